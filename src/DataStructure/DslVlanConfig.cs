/*
 * Reads and writes a VLAN setting (an enabled flag, an id and a priority) as a small XML element
 * named CoreXMLStruct. Read walks the reader's nodes, fills each property from the text of its
 * child element and stops at the closing CoreXMLStruct tag. Write builds the same element as one
 * string and writes it to the stream as UTF-8. Equals and GetHashCode both work from the same
 * three properties.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Globalization;

using FentaTra.Interop;

namespace FentaTra.DataStructure
{
    public class DslVlanConfig : IReadWrite
    {
        private const int MaxChars = 16;

        public Boolean Enabled { get; set; }
        public Int32 Id { get; set; }
        public Int32 Priority { get; set; }

        public DslVlanConfig(){}
        public DslVlanConfig(Stream input) { Read(input); }

        public void Read(Stream input)
        {
            XmlTextReader reader = new XmlTextReader(input);
            // Setting the resolver to null stops the reader from fetching external DTDs or
            // entities that the input refers to.
            reader.XmlResolver = null;
            this.Read(reader);
        }

        public void Read(XmlTextReader reader)
        {
            // Child elements are matched by name wherever they appear, so their order does not
            // matter, and a property whose element is missing keeps its current value.
            while(reader.Read())
            {
                if(reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "CoreXMLStruct":
                            reader.MoveToContent();
                            reader.MoveToAttribute("name");
                            if (reader.ReadAttributeValue() == true && reader.Value != "VlanConfig")
                                break;
                            break;

                        case "id":
                            // Read moves onto the element's text node, and that text is parsed as
                            // hexadecimal, so "00000064" becomes 100.
                            if (reader.Read() == true)
                                Id = UInt16.Parse(reader.Value, NumberStyles.HexNumber);
                            break;

                        case "priority":
                            if (reader.Read() == true)
                                Priority = UInt16.Parse(reader.Value, NumberStyles.HexNumber);
                            break;

                        case "enabled":
                            // Only the exact text "true" sets the flag; "True", "1" or an empty
                            // element all give false.
                            if (reader.Read() == true && reader.Value == "true")
                                this.Enabled = true;
                            else
                                this.Enabled = false;
                            break;
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "CoreXMLStruct")
                    break;
            }
        }

        public void Write(Stream output)
        {
            // Numbers are written in upper-case hex with no prefix, which matches the hex parsing
            // in Read: Id 100 gives "00000064" and Priority 5 gives "05".
            String fileString =
                "<CoreXMLStruct name=\"VlanConfig\" sn=\"T_vlan_cfg\" ver=\"1.0\" n=\"vlan\">" +
                    String.Format("<enabled l=\"1\" t=\"bool\">{0}</enabled>", Enabled == true ? "true" : "false") +
                    String.Format("<id l=\"1\" t=\"word\">{0}</id>", Id.ToString("X8")) +
                    String.Format("<priority l=\"1\" t=\"cBuff\">{0}</priority>", Priority.ToString("X2")) +
                "</CoreXMLStruct>";

            Byte[] buffer = Encoding.UTF8.GetBytes(fileString);
            output.Write(buffer, 0, buffer.Length);
        }

        public override bool Equals(object other)
        {
            // The exact type check means that an instance of a derived type never equals a
            // DslVlanConfig.
            if (other == null || other.GetType() != typeof(DslVlanConfig))
                return false;
            if (Object.ReferenceEquals(other, this))
                return true;
            return this.Equals(other as DslVlanConfig);
        }

        public bool Equals(DslVlanConfig other)
        {
            if (this.Enabled != other.Enabled)
                return false;
            if (this.Id != other.Id)
                return false;
            if (this.Priority != other.Priority)
                return false;
            return true;
        }

        public override Int32 GetHashCode()
        {
            // This is the XOR of the three property hashes, and Equals compares the same three
            // values, so equal objects always produce equal hashes.
            return Enabled.GetHashCode() ^ Id.GetHashCode() ^ Priority.GetHashCode();
        }
    }
}
