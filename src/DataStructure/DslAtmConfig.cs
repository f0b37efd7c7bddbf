/*
 * Holds one ATM virtual circuit's VPI, VCI and multiplexing mode, and converts them to and from a
 * CoreXMLStruct element named AtmPvc. Read walks an XmlTextReader node by node, parsing vpi and
 * vci as hexadecimal text and mapping the multiplexing code. It stops at the closing CoreXMLStruct
 * tag, so it works on its own stream or on a reader shared with an enclosing struct. Write puts
 * the same element on the stream as UTF-8 bytes, and equality and hashing cover all three
 * properties.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace FentaTra.DataStructure {
    public class DslAtmConfig : IReadWrite {
        public UInt16 Vpi {
            set;
            get;
        }
        public UInt32 Vci {
            set;
            get;
        }
        /// <summary>
        /// Read maps code 02 to Llc, and code 01 or any other text to VcMux.
        /// </summary>
        public AtmMultiplexing Mulitplexing {
            set;
            get;
        }

        public DslAtmConfig() {
        }
        public DslAtmConfig(Stream input) {
            Read(input);
        }

        // Get data from stream
        public void Read(Stream input) {
            // The reader is never closed here, so the caller's stream stays open after reading.
            XmlTextReader reader;
            reader = new XmlTextReader(input);
            Read(reader);
        }

        public void Read(XmlTextReader reader) {
            String value;
			// When DslConfig.Read hands over its reader, the reader sits on the name attribute of
			// the AtmPvc start tag. The first Read therefore moves into the children, and the loop
			// ends on this struct's own end tag, so the caller's loop resumes after it.
			while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Element) {
                    switch (reader.Name) {
                        case "CoreXMLStruct":
                            reader.MoveToContent();
                            reader.MoveToAttribute("name");
                            // If the name attribute reads as anything other than AtmPvc, Read
                            // returns at once and leaves every property unchanged.
                            if (reader.ReadAttributeValue() && reader.Value != "AtmPvc") {
                                return;
                            }
                            break;
                        case "vpi":
                            // The next node is the element's text, so vpi text "0A" parses to 10.
                            // An empty element yields the end-tag node, whose Value is empty, and
                            // the parse then throws a FormatException.
                            if (reader.Read()) {
                                Vpi = UInt16.Parse(reader.Value, System.Globalization.NumberStyles.HexNumber);
                            }
                            break;
                        case "vci":
                            if (reader.Read()) {
                                Vci = UInt32.Parse(reader.Value, System.Globalization.NumberStyles.HexNumber);
                            }
                            break;
                        case "multiplexing":
                            if (reader.Read()) {
                                value = reader.Value;
                                switch (value) {
                                    case "01":
                                        Mulitplexing = AtmMultiplexing.VcMux;
                                        break;
                                    case "02":
                                        Mulitplexing = AtmMultiplexing.Llc;
                                        break;
                                    default:
                                        Mulitplexing = AtmMultiplexing.VcMux;
                                        break;
                                }
                            }
                            break;
                    }
                } else if (reader.NodeType == XmlNodeType.EndElement) {
                    if (reader.Name == "CoreXMLStruct") {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Gives the label for the d attribute. The result starts as the LLC label, which is kept
        /// for any value that matches neither case.
        /// </summary>
        String MuxToString() {
            String result = "MULTIPLEXING_LLC";
            switch (Mulitplexing) {
                case AtmMultiplexing.Llc:
                    result = "MULTIPLEXING_LLC";
                    break;
                case AtmMultiplexing.VcMux:
                    result = "MULTIPLEXING_VCMUX";
                    break;
            }
        return result;
		}
        // Write data to stream
        public void Write(Stream output) {
            String vpi,vci,data;
            int   mux;
            byte[] array;

            // X2 pads to at least two hex digits. Vpi 10 gives "0A" and 256 gives "100", and
            // Read's hex parse turns both back into the same number.
            vpi = Vpi.ToString("X2");
            vci = Vci.ToString("X2");
            // Mirrors Read: 2 for Llc and 1 for everything else, written as "01" or "02" by D2.
            mux = 1;
            if (Mulitplexing == AtmMultiplexing.Llc) {
                mux = 2;
            }

            data = "<CoreXMLStruct name=\"AtmPvc\" sn=\"T_atm_setup\" ver=\"1.0\" n=\"atm\">"
                + String.Format("<vpi l=\"1\" t=\"word\">{0}</vpi>", vpi)
                + String.Format("<vci l=\"1\" t=\"int\">{0}</vci>", vci)
                + String.Format("<multiplexing d=\"{0}\" t=\"xml\">{1}</multiplexing>", MuxToString(), mux.ToString("D2"))
                + "</CoreXMLStruct>";

            // Encoding.UTF8.GetBytes adds no byte-order mark, so DslConfig.Write can place these
            // bytes in the middle of its own output.
            array = Encoding.UTF8.GetBytes(data);
            output.Write(array, 0, array.Length);
        }

        // Equality
        public override Boolean Equals(object other) {
            // Note that the type check runs before the reference check.
            if (other == null || other.GetType() != typeof(DslAtmConfig)) {
                return false;
            }
            if (Object.ReferenceEquals(other, this)) {
                return true;
            }
            return Equals(other as DslAtmConfig);
        }
        /// <summary>
        /// Compares Vpi, Vci and Mulitplexing in turn. The object overload calls this only after
        /// its type check has passed.
        /// </summary>
        public Boolean Equals(DslAtmConfig other) {
            if (Vpi!=other.Vpi) {
                return false;
            }
            if (Vci!=other.Vci) {
                return false;
            }
            if (Mulitplexing!=other.Mulitplexing) {
                return false;
            }
            return true;
        }
        public override int GetHashCode() {
            return Vpi.GetHashCode() ^ Vci.GetHashCode() ^ Mulitplexing.GetHashCode();
        }
    }
}
