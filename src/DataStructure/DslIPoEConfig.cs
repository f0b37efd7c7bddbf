/*
 * Holds IPoE settings (a mode plus IP address and netmask strings) and reads and writes them as a
 * CoreXMLStruct element named IPoEConfig. Read steps through an XmlTextReader, stores the decoded
 * text of ip and netmask, maps the mode code, and returns at the first closing CoreXMLStruct tag.
 * Write joins the element text, with a d label and numeric code for mode, and sends it to the
 * stream as UTF-8. Equals and GetHashCode use the same three properties.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace FentaTra.DataStructure {
    public class DslIPoEConfig : IReadWrite {
        /// <summary>
        /// The limit handed to Utility.StringToXml for ip and netmask, matching their l="16"
        /// attribute.
        /// </summary>
        private const int MaxChars = 16;

        public IPoEMode Mode {
            set;
            get;
        }
        public String IpAddress {
            set;
            get;
        }
        public String NetMask {
            set;
            get;
        }

        public DslIPoEConfig() {
        }
        public DslIPoEConfig(Stream input) {
            Read(input);
        }

        // Get data from stream
        public void Read(Stream input) {
            XmlTextReader reader;
            reader = new XmlTextReader(input);
            Read(reader);
        }

        public void Read(XmlTextReader reader) {
            String value;
			// Returning at the first CoreXMLStruct end tag lets DslConfig.Read pass in its own
			// reader. This struct's children and end tag are consumed here, and the outer loop
			// resumes after them.
			while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Element) {
                    switch (reader.Name) {
                        case "CoreXMLStruct":
                            reader.MoveToContent();
                            reader.MoveToAttribute("name"); reader.ReadAttributeValue();
                            if (reader.Value != "IPoEConfig") {
                                continue;
                            }
                            break;
                        case "ip":
                            // The following node is the text content. For an empty element it is
                            // the end tag instead, whose Value is an empty string.
                            if (reader.Read()) {
                                IpAddress = Utility.XmlToString(reader.Value);
                            }
                            break;
                        case "netmask":
                            if (reader.Read()) {
                                NetMask = Utility.XmlToString(reader.Value);
                            }
                            break;
                        case "mode":
                            if (reader.Read()) {
                                value = reader.Value;
                                // 00 selects None, 01 DhcpClient and 02 StaticIp; any other text
                                // gives None.
                                switch (value) {
                                    case "00":
                                        Mode = IPoEMode.None;
                                        break;
                                    case "01":
                                        Mode = IPoEMode.DhcpClient;
                                        break;
                                    case "02":
                                        Mode = IPoEMode.StaticIp;
                                        break;
                                    default:
                                        Mode = IPoEMode.None;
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
        /// The label for mode's d attribute. Read ignores this label and uses only the element
        /// text.
        /// </summary>
        String ModeToString() {
            switch(Mode) {
                case IPoEMode.None:
                    return "UNDEFINED_IPOE_MODE";
                case IPoEMode.DhcpClient:
                    return "IPOE_MODE_DHCP_CLIENT";
                case IPoEMode.StaticIp:
                    return "IPOE_MODE_STATIC_IP";
            }
            return "";
		}
        // Write data to stream
        public void Write(Stream output) {
            String data;
            byte[] array;

            // The numeric code comes from casting Mode. Read can map it back only while None,
            // DhcpClient and StaticIp keep the values 0, 1 and 2.
            data = "<CoreXMLStruct name=\"IPoEConfig\" sn=\"T_ipoe_cfg\" ver=\"1.0\" n=\"ipoe\">" 
                + String.Format("<mode d=\"{0}\" t=\"xml\">{1}</mode>", ModeToString(), ((int)Mode).ToString("D2"))
                + String.Format("<ip l=\"16\" t=\"cBuff\">{0}</ip>", Utility.StringToXml(IpAddress, MaxChars))
                + String.Format("<netmask l=\"16\" t=\"cBuff\">{0}</netmask>", Utility.StringToXml(NetMask, MaxChars))
                + "</CoreXMLStruct>";

            // Written with no byte-order mark or XML declaration, which lets DslConfig.Write place
            // it between other elements.
            array = Encoding.UTF8.GetBytes(data);
            output.Write(array, 0, array.Length);
        }
        // Equality
        public override Boolean Equals(object other) {
            if (other == null || other.GetType() != typeof(DslIPoEConfig)) {
                return false;
            }
            if (Object.ReferenceEquals(other, this)) {
                return true;
            }
            return Equals(other as DslIPoEConfig);
        }
        public Boolean Equals(DslIPoEConfig other) {
            // String comparison here is ordinal and treats two nulls as equal, so two default
            // instances are equal.
            if ((Mode != other.Mode) || 
                (IpAddress != other.IpAddress) || 
                (NetMask != other.NetMask)) {
                return false;
            }
            return true;
        }
        public override int GetHashCode() {
            // A null IpAddress or NetMask, as after the default constructor, hashes as 0.
            return Mode.GetHashCode() ^ (IpAddress == null ? 0 : IpAddress.GetHashCode()) ^ (NetMask == null ? 0 : NetMask.GetHashCode());
        }
    }
}
