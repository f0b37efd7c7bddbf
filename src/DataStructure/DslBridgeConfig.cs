/*
 * Holds a DSL link's bridge settings (a mode plus IP address and netmask strings) and converts
 * them to and from a CoreXMLStruct element named BridgeConfig. Read scans an XmlTextReader up to
 * the first closing CoreXMLStruct tag. It decodes ip and netmask through Utility.XmlToString and
 * maps the mode code to an enum value. Write builds the matching element text and writes it to the
 * stream as UTF-8 bytes, and equality and hashing use all three properties.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace FentaTra.DataStructure {
    public class DslBridgeConfig : IReadWrite {
        /// <summary>
        /// The limit passed to Utility.StringToXml for both address fields, equal to the l="16"
        /// attribute written beside them.
        /// </summary>
        private const int MaxChars = 16;

        public BridgeMode Mode {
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

        public DslBridgeConfig() {
        }
        public DslBridgeConfig(Stream input) {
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
			// The loop returns at the first CoreXMLStruct end tag. When DslConfig.Read passes in
			// its reader, this loop therefore consumes the bridge struct's own end tag, and the
			// outer loop carries on.
			while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Element) {
                    switch (reader.Name) {
                        case "CoreXMLStruct":
                            reader.MoveToContent();
                            reader.MoveToAttribute("name"); reader.ReadAttributeValue();
                            if (reader.Value != "BridgeConfig") {
                                continue;
                            }
                            break;
                        case "ip":
                            // The node after the start tag is the text content, which
                            // Utility.XmlToString decodes into the property.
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
                                // Codes 00, 01 and 02 select None, DhcpServer and StaticIp; any
                                // other text falls back to None.
                                switch (value) {
                                    case "00":
                                        Mode = BridgeMode.None;
                                        break;
                                    case "01":
                                        Mode = BridgeMode.DhcpServer;
                                        break;
                                    case "02":
                                        Mode = BridgeMode.StaticIp;
                                        break;
                                    default:
                                        Mode = BridgeMode.None;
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
        /// Gives the label for the d attribute. A Mode outside the three cases gets an empty label,
        /// and Read never looks at this label.
        /// </summary>
        String ModeToString() {
            switch(Mode) {
                case BridgeMode.None:
                    return "UNDEFINED_BRIDGE_MODE";
                case BridgeMode.DhcpServer:
                    return "BRIDGE_MODE_DHCP_SERVER";
                case BridgeMode.StaticIp:
                    return "BRIDGE_MODE_STATIC_IP";
            }
            return "";
		}
        // Write data to stream
        public void Write(Stream output) {
            String data;
            byte[] array;

            // The mode text is the enum's numeric value padded by D2. Read's codes 00 to 02 map
            // back only while None, DhcpServer and StaticIp keep the values 0, 1 and 2.
            data = "<CoreXMLStruct name=\"BridgeConfig\" sn=\"T_bridge_cfg\" ver=\"1.0\" n=\"bridge\">" 
                + String.Format("<mode d=\"{0}\" t=\"xml\">{1}</mode>", ModeToString(), ((int)Mode).ToString("D2"))
                + String.Format("<ip l=\"16\" t=\"cBuff\">{0}</ip>", Utility.StringToXml(IpAddress, MaxChars))
                + String.Format("<netmask l=\"16\" t=\"cBuff\">{0}</netmask>", Utility.StringToXml(NetMask, MaxChars))
                + "</CoreXMLStruct>";

            // No byte-order mark is added, so the element can sit in the middle of DslConfig's
            // output.
            array = Encoding.UTF8.GetBytes(data);
            output.Write(array, 0, array.Length);
        }
        // Equality
        public override Boolean Equals(object other) {
            if (other == null || other.GetType() != typeof(DslBridgeConfig)) {
                return false;
            }
            if (Object.ReferenceEquals(other, this)) {
                return true;
            }
            return Equals(other as DslBridgeConfig);
        }
        /// <summary>
        /// The string comparisons are ordinal, and two null strings count as equal, so two default
        /// instances compare equal.
        /// </summary>
        public Boolean Equals(DslBridgeConfig other) {
            if (Mode != other.Mode) {
                return false;
            }
            if (IpAddress != other.IpAddress) {
                return false;
            }
            if (NetMask != other.NetMask) {
                return false;
            }
            return true;
        }
        public override int GetHashCode() {
            // A null IpAddress or NetMask hashes as zero. Neither is set by the default
            // constructor.
            return Mode.GetHashCode() ^ (IpAddress == null ? 0 : IpAddress.GetHashCode()) ^ (NetMask == null ? 0 : NetMask.GetHashCode());
        }
    }
}
