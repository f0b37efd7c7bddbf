/*
 * Holds PPP login settings (an authentication method, a username and a password) and converts them
 * to and from a CoreXMLStruct element named PPPPvc. Read moves through an XmlTextReader, decoding
 * username and password with Utility.XmlToString and mapping the authentication code. It stops at
 * the first closing CoreXMLStruct tag, which lets DslConfig share one reader across its nested
 * structs. Write builds the element text and writes it as UTF-8 bytes, and equality and hashing
 * use all three properties.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace FentaTra.DataStructure {
    public class DslPPPConfig : IReadWrite {
        /// <summary>
        /// The limit given to Utility.StringToXml for username and password, the same as the l="50"
        /// attribute beside them.
        /// </summary>
        private const int MaxChars = 50;
        public Authentication Authentication {
            get;
            set;
        }
        public String Username {
            get;
            set;
        }
        public String Password {
            get;
            set;
        }

        public DslPPPConfig() {
        }
        public DslPPPConfig(Stream input) {
            Read(input);
        }

        // Get data from stream
        public void Read(Stream input) {
            XmlTextReader reader;
            reader = new XmlTextReader(input);
            // With no resolver, the reader does not fetch external DTDs or entities named in the
            // input. Only this stream overload sets it; a reader passed in by a caller keeps its
            // own setting.
            reader.XmlResolver = null;
            Read(reader);
        }

        public void Read(XmlTextReader reader) {
            String value;
			while (reader.Read()) {
                if (reader.NodeType == XmlNodeType.Element) {
                    switch (reader.Name) {
                        case "CoreXMLStruct":
                            reader.MoveToContent();
                            reader.MoveToAttribute("name"); reader.ReadAttributeValue();
                            if (reader.Value != "PPPPvc") {
                                continue;
                            }
                            break;
                        case "username":
                            // The next node is the element's text, decoded by Utility.XmlToString.
                            // For an empty element it is the end tag, whose Value is an empty
                            // string.
                            if (reader.Read()) {
                                Username = Utility.XmlToString(reader.Value);
                            }
                            break;
                        case "password":
                            if (reader.Read()) {
                                Password = Utility.XmlToString(reader.Value);
                            }
                            break;
                        case "authentication":
                            if (reader.Read()) {
                                value = reader.Value;
                                // Codes 00 to 03 choose Auto, Chap, Pap and MsChap; any other text
                                // falls back to Auto.
                                switch (value) {
                                    case "00":
                                        Authentication = Authentication.Auto;
                                        break;
                                    case "01":
                                        Authentication = Authentication.Chap;
                                        break;
                                    case "02":
                                        Authentication = Authentication.Pap;
                                        break;
                                    case "03":
                                        Authentication = Authentication.MsChap;
                                        break;
                                    default:
                                        Authentication = Authentication.Auto;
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
        /// The label for the d attribute, which Read never looks at. A value outside the four cases
        /// yields an empty label.
        /// </summary>
        String AuthToString() {
            switch(Authentication) {
                case Authentication.Auto:
                    return "PPP_AUTHENTICATION_AUTO";
                case Authentication.Chap:
                    return "PPP_AUTHENTICATION_CHAP";
                case Authentication.Pap:
                    return "PPP_AUTHENTICATION_PAP";
                case Authentication.MsChap:
                    return "PPP_AUTHENTICATION_MSCHAP";
            }
            return "";
		}
        // Write data to stream
        public void Write(Stream output) {
            String data;
            byte[] array;

            // The code text is (int)Authentication padded to two digits, e.g. 3 gives "03". Read's
            // mapping holds only while Auto, Chap, Pap and MsChap keep the values 0 to 3 in that
            // order.
            data = "<CoreXMLStruct name=\"PPPPvc\" sn=\"T_ppp_pvc\" ver=\"1.0\" n=\"ppp\">" 
                + String.Format("<authentication d=\"{0}\" t=\"xml\">{1}</authentication>", AuthToString(), ((int)Authentication).ToString("D2"))
                + String.Format("<username l=\"50\" t=\"cBuff\">{0}</username>", Utility.StringToXml(Username, MaxChars))
                + String.Format("<password l=\"50\" t=\"cBuff\">{0}</password>", Utility.StringToXml(Password, MaxChars))
                + "</CoreXMLStruct>";

            // UTF-8 bytes with no byte-order mark, so the element can be appended inside
            // DslConfig's output.
            array = Encoding.UTF8.GetBytes(data);
            output.Write(array, 0, array.Length);
        }
        // Equality
        public override Boolean Equals(object other) {
            if (other == null || other.GetType() != typeof(DslPPPConfig)) {
                return false;
            }
            if (Object.ReferenceEquals(other, this)) {
                return true;
            }
            return Equals(other as DslPPPConfig);
        }
        /// <summary>
        /// Compares the method, then username and password by ordinal value. Null equals null here
        /// but does not equal an empty string.
        /// </summary>
        public Boolean Equals(DslPPPConfig other) {
            if (Authentication != other.Authentication) {
                return false;
            }
            if (Username != other.Username) {
                return false;
            }
            if (Password != other.Password) {
                return false;
            }
            return true;
        }
        public override int GetHashCode() {
            // Username or Password is null after the default constructor and hashes as 0.
            return Authentication.GetHashCode() ^ (Username == null ? 0 : Username.GetHashCode()) ^ (Password == null ? 0 : Password.GetHashCode());
        }
    }
}
