/*
 * Holds a whole DSL line configuration: line type, termination, WAN mode, four address strings and
 * nested ATM, PPP, IPoE, bridge and VLAN settings objects. Read walks one XmlTextReader over a
 * DSLConfig CoreXMLStruct. When a nested CoreXMLStruct names a known child, Read hands the same
 * reader to that child. The ATM, PPP, IPoE and bridge readers stop at their own end tag, so the
 * outer loop returns at DSLConfig's closing tag. Write emits the header, the child structs, the
 * address fields, the VLAN struct and the closing tag onto one stream, flushing its text writer
 * before each child writes.
 */
using System;
using System.IO;
using System.Xml;

namespace FentaTra.DataStructure {
    public class DslConfig : IReadWrite {
        /// <summary>
        /// Character limits passed to Utility.StringToXml for the four address strings. Each equals
        /// the l attribute Write puts beside it: 50, 50, 50 and 100.
        /// </summary>
        const int MaxPingAddrLen = 50;
        const int MaxTraceAddrLen = 50;
        const int MaxHttpUrlLen = 50;
        const int MaxFtpUrlLen = 100;
        public DslType Type {
            get;
            set;
        }
        public DslTermination Termination {
            get;
            set;
        }
        public WanMode WanMode {
            get;
            set;
        }
        public DslAtmConfig AtmConfig {
            get;
            set;
        }
        public DslPPPConfig PPPConfig {
            get;
            set;
        }
        public DslIPoEConfig IPoEConfig {
            get;
            set;
        }
        public DslBridgeConfig BridgeConfig {
            get;
            set;
        }
        public String PingAddress {
            get;
            set;
        }
        public String TraceAddress {
            get;
            set;
        }
        public String HttpUrl {
            get;
            set;
        }
        public String FtpUrl {
            get;
            set;
        }
        public DslVlanConfig VlanConfig {
            get;
            set;
        }

        // Constructor
        public DslConfig(DslType type) {
            Type = type;
            AtmConfig = new DslAtmConfig();
            PPPConfig = new DslPPPConfig();
            IPoEConfig = new DslIPoEConfig();
            BridgeConfig = new DslBridgeConfig();
            VlanConfig = new DslVlanConfig();
            VlanConfig.Enabled = false;
            VlanConfig.Id = 0;
            VlanConfig.Priority = 0;
        }
        /// <summary>
        /// Defaults the type to ADSL, which a DSLConfig n attribute later replaces. A null stream
        /// gives a default configuration and skips reading.
        /// </summary>
        public DslConfig(Stream input) : this(DslType.ADSL) {
            if (input!=null) {
                Read(input);
            }
        }

        // Get data from stream
        public void Read(Stream input) {
            XmlTextReader reader;
            reader = new XmlTextReader(input);
            Read(reader);
        }

        public void Read(XmlTextReader reader) {
            String value;
			// Elements inside the ATM, PPP, IPoE and bridge structs never reach this switch,
			// because each child's Read consumes them before control returns here.
			while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Element) {
                    switch (reader.Name) {
                        case "CoreXMLStruct":
                            reader.MoveToContent();
                            reader.MoveToAttribute("name"); 
                            if (reader.ReadAttributeValue()) {
                                switch (reader.Value) {
                                    case "DSLConfig":
                                        // The n attribute carries the type name that Write
                                        // produced from the enum. VDSL and ADSL map back directly,
                                        // and any other text gives AUTO.
                                        reader.MoveToAttribute("n"); 
                                        if (reader.ReadAttributeValue()) {
                                            if (reader.Value == "VDSL") {
                                                Type = DslType.VDSL;
                                            } else if (reader.Value == "ADSL") {
                                                Type = DslType.ADSL;
                                            } else {
                                                Type = DslType.AUTO;
                                            }
                                        }
                                        break;
                                    case "AtmPvc":
                                        // The reader still sits on the name attribute of the
                                        // child's start tag. The child's loop moves on from there
                                        // and returns after the child's end tag.
                                        AtmConfig.Read(reader);
                                        break;
                                    case "PPPPvc":
                                        PPPConfig.Read(reader);
                                        break;
                                    case "IPoEConfig":
                                        IPoEConfig.Read(reader);
                                        break;
                                    case "BridgeConfig":
                                        BridgeConfig.Read(reader);
                                        break;
                                    case "VlanConfig":
                                        VlanConfig.Read(reader);
                                        break;
                                }
                            }
                            break;
                        case "termination":
                            if (reader.Read()) {
                                value = reader.Value;
                                // Codes 01 and 02 give PTM and ATM. Any other code leaves
                                // Termination as it was, unlike the other fields, which fall back
                                // to a default.
                                switch (value) {
                                    case "01":
                                        Termination = DslTermination.PTM;
                                        break;
                                    case "02":
                                        Termination = DslTermination.ATM;
                                        break;
                                }
                            }
                            break;
                        case "wan_mode":
                            if (reader.Read()) {
                                value = reader.Value;
                                // Codes 01 to 04 give PPPoA, PPPoE, Bridge and IPoE; unknown text
                                // falls back to PPPoA.
                                switch (value) {
                                    case "01": WanMode = WanMode.PPPoA; break;
                                    case "02": WanMode = WanMode.PPPoE; break;
                                    case "03": WanMode = WanMode.Bridge; break;
                                    case "04": WanMode = WanMode.IPoE; break;
                                    default:
                                        WanMode = WanMode.PPPoA;
                                        break;
                                }
                            }
                            break;

                        case "ping_address":
                            if (reader.Read()) {
                                PingAddress = Utility.XmlToString(reader.Value);
                            }
                            break;
                        case "trace_address":
                            if (reader.Read()) {
                                TraceAddress = Utility.XmlToString(reader.Value);
                            }
                            break;
                        case "http_url":
                            if (reader.Read()) {
                                HttpUrl = Utility.XmlToString(reader.Value);
                            }
                            break;
                        case "ftp_url":
                            if (reader.Read()) {
                                FtpUrl = Utility.XmlToString(reader.Value);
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
        /// Label for the d attribute only. A Termination outside ATM and PTM gives an empty label.
        /// </summary>
        String TermToString() {
            switch(Termination) {
                case DslTermination.ATM:
                    return "ATM_TERMINATION";
                case DslTermination.PTM:
                    return "PTM_TERMINATION";
            }
            return "";
		}
        /// <summary>
        /// The inverse of the wan_mode codes Read accepts. A value matching none of the four gives
        /// 0, which is written as "00", and Read turns that into PPPoA.
        /// </summary>
        Int32 ToWanMode(WanMode wanMode) {
            int mode = 0;
            if (wanMode == WanMode.PPPoA) {
                mode = 1;
			} else if (wanMode==WanMode.PPPoE) {
                mode = 2;
            } else if (wanMode==WanMode.Bridge) {
                mode = 3;
            } else if (wanMode==WanMode.IPoE) {
                mode = 4;
            }
            return mode;
        }
        String ModeToString() {
            switch(WanMode) {
                case WanMode.Bridge:
                    return "WAN_BRIDGE";
                case WanMode.IPoE:
                    return "WAN_IPoE";
                case WanMode.PPPoA:
                    return "WAN_PPPoA";
                case WanMode.PPPoE:
                    return "WAN_PPPoE";
            }
            return "";
		}
        // Write data to stream
        public void Write(Stream output) {
            Int32 val;

            // Anything other than PTM is written as code 02, so Read brings it back as ATM.
            if (Termination == DslTermination.PTM) {
                val = 1;
            } else {
                val = 2;
            }
 
            // StreamWriter(Stream) encodes UTF-8 without a byte-order mark. The writer is flushed
            // but never disposed, so output stays open after Write returns.
            StreamWriter writer = new StreamWriter(output);
            // Type is formatted with the enum member's name, e.g. DslType.VDSL gives n="VDSL",
            // which Read matches.
            writer.WriteLine(String.Format("<CoreXMLStruct name=\"DSLConfig\" sn=\"T_dsl_config\" ver=\"1.0\" n=\"{0}\">", Type));
            writer.WriteLine(String.Format("<termination d=\"{0}\" t=\"xml\">{1}</termination>", TermToString(), val.ToString("D2")));
            writer.WriteLine(String.Format("<wan_mode d=\"{0}\" t=\"xml\">{1}</wan_mode>", ModeToString(), ToWanMode(WanMode).ToString("D2")));
            // This flush must come before the children write, because they put their bytes
            // straight on output. Without it, the buffered header would land after the child
            // elements.
            writer.Flush();
            AtmConfig.Write(output);
            PPPConfig.Write(output);
            IPoEConfig.Write(output);
            BridgeConfig.Write(output);
            writer.WriteLine(
                String.Format("<ping_address l=\"50\" t=\"cBuff\">{0}</ping_address>", Utility.StringToXml(PingAddress, MaxPingAddrLen)));
            writer.WriteLine(
                String.Format("<trace_address l=\"50\" t=\"cBuff\">{0}</trace_address>", Utility.StringToXml(TraceAddress, MaxTraceAddrLen)));
            writer.WriteLine(
                String.Format("<http_url l=\"50\" t=\"cBuff\">{0}</http_url>", Utility.StringToXml(HttpUrl, MaxHttpUrlLen)));
            writer.WriteLine(
                String.Format("<ftp_url l=\"100\" t=\"cBuff\">{0}</ftp_url>", Utility.StringToXml(FtpUrl, MaxFtpUrlLen)));
            // The same flush again, so the four address fields reach the stream before the VLAN
            // struct.
            writer.Flush();
            VlanConfig.Write(output);
            
            // Closing tag
            writer.WriteLine("</CoreXMLStruct>");
            // The final flush pushes the closing tag out of the writer's buffer, since the writer
            // is never disposed.
            writer.Flush();
        }
        // Equality
        public override Boolean Equals(object other) {
            if (other == null || other.GetType() != typeof(DslConfig)) {
                return false;
            }
            if (Object.ReferenceEquals(other, this)) {
                return true;
            }
            return Equals(other as DslConfig);
        }
        /// <summary>
        /// Compares the scalar and string properties, then calls each child's typed Equals. The
        /// child objects must be non-null, as both constructors leave them.
        /// </summary>
        public Boolean Equals(DslConfig other) {
            if (Type != other.Type) {
                return false;
            }
            if (Termination != other.Termination) {
                return false;
            }
            if (WanMode != other.WanMode) {
                return false;
            }
            if (AtmConfig.Equals(other.AtmConfig)==false) {
                return false;
            }
            if (PPPConfig.Equals(other.PPPConfig)==false) {
                return false;
            }
            if (IPoEConfig.Equals(other.IPoEConfig)==false) {
                return false;
            }
            if (BridgeConfig.Equals(other.BridgeConfig)==false) {
                return false;
            }
            if (PingAddress != other.PingAddress) {
                return false;
            }
            if (TraceAddress != other.TraceAddress) {
                return false;
            }
            if (HttpUrl != other.HttpUrl) {
                return false;
            }
            if (FtpUrl != other.FtpUrl) {
                return false;
            }
            if (VlanConfig.Equals(other.VlanConfig)==false) {
                return false;
            }
            return true;
        }

        public override int GetHashCode() {
            // A null address string hashes as 0. Because XOR is used, equal pairs of field
            // hashes cancel each other out.
            return Type.GetHashCode() ^ Termination.GetHashCode() ^ WanMode.GetHashCode() ^ 
                AtmConfig.GetHashCode() ^ PPPConfig.GetHashCode() ^ IPoEConfig.GetHashCode() ^ BridgeConfig.GetHashCode() ^
                (PingAddress == null ? 0 : PingAddress.GetHashCode()) ^ (TraceAddress == null ? 0 : TraceAddress.GetHashCode()) ^
                (HttpUrl == null ? 0 : HttpUrl.GetHashCode()) ^ (FtpUrl == null ? 0 : FtpUrl.GetHashCode()) ^ VlanConfig.GetHashCode();
        }
    }
}
