/*
 * Reads and writes simple settings in XML files whose root element holds one child per setting.
 * Most methods work on the file named by the shared static FullPathFileName, which must be set
 * before GetElementValue, UpdateElementValue or SetValueForRootElement runs. The XDocument helpers
 * take an already loaded document but still save to that path. Most read and save errors are shown
 * in a message box rather than thrown.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;


namespace FentaTra
{
    public static class XmlOptions
    {
        private static string fullPathFileName = String.Empty;
        public static string FullPathFileName
        {
            get { return fullPathFileName; }
            set { fullPathFileName = value; }
        }

        /// <summary>
        /// Streams the file and returns the text following the first element named element. If the
        /// root is CoreXMLStruct and its name attribute is not "xDSLConfig", it returns empty
        /// without searching further; on any error it shows the message and returns empty.
        /// </summary>
        public static string GetElementValue(string element)
        {
            string rs = String.Empty;
            try
            {
                // Get name from xml
                using (XmlTextReader reader = new XmlTextReader(FullPathFileName))
                {
                    // With no resolver, external DTDs and entities are not fetched while reading.
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        // if node value is the element you are looking for
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            switch (reader.Name)
                            {
                                case "CoreXMLStruct":
                                    // "CoreXMLStruct"

                                    reader.MoveToContent();
                                    reader.MoveToAttribute("name");
                                    if (reader.ReadAttributeValue())
                                    {
                                        if (reader.Value != "xDSLConfig")
                                            return String.Empty;
                                    }

                                    break;
                                // reader.Read moves to the element's first child node, so for an
                                // element holding only text that text is returned; an element with
                                // child elements yields that node's value, often whitespace.
                                default:
                                    //you found the element, now read to the value

                                    if (reader.Name == element && reader.Read())
                                        return reader.Value;
                                    break;
                            }
                        }
                    }
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return rs;
        }

        /// <summary>
        /// Sets the text of /CoreXMLStruct/element, or appends a new element with that text to the
        /// document root when there is no match. It then rewrites the whole file as UTF-8 without a
        /// byte order mark. Only XmlException is caught here, so a missing file or other I/O errors
        /// reach the caller.
        /// </summary>
        public static void UpdateElementValue(string element, string value)
        {
            try
            {
                // Load the XmlDocument with the XML.
                var doc2 = new XmlDocument();
                doc2.XmlResolver = null;
                doc2.Load(FullPathFileName);

                // Get element to update
                var doc2Node
                    = doc2.SelectSingleNode("/CoreXMLStruct/" + element);

                if (doc2Node != null)
                {
                    // Update the node
                    doc2Node.InnerText = value;
                }
                else
                {
                    // Create a new element and add it to the document.
                    XmlNode root2 = doc2.DocumentElement;
                    var elem = doc2.CreateElement(element);

                    // Create the text node with a value and add it to the element.
                    elem.InnerText = value;

                    //  Add a new child node
                    root2.AppendChild(elem);
                }

                // Save the modified XML file.
                using (StreamWriter sw = new StreamWriter(FullPathFileName, false, new UTF8Encoding(false)))
                {
                    try
                    {
                        doc2.Save(sw);
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    finally
                    {
                        sw.Close();
                        doc2 = null;
                    }
                }
            }
            catch (XmlException e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Returns the container's first direct child with this name, adding an empty one when
        /// absent, so the caller always gets an element to write into.
        /// </summary>
        private static XElement GetOrCreateElement(XContainer container, string name)
        {
            var element = container.Element(name);
            if (element == null)
            {
                element = new XElement(name);
                container.Add(element);
            }
            return element;
        }

        /// <summary>
        /// Looks only at direct children of the root and returns the element's concatenated text,
        /// or null when it is absent.
        /// </summary>
        public static string GetValueOfRootElement(XDocument xdoc, string elementName)
        {
            XElement element = xdoc.Root.Element(elementName);
            if (element != null)
            {
                return element.Value;
            }
            return null;
        }

        /// <summary>
        /// Updates the in-memory document and saves it to FullPathFileName, not necessarily where
        /// xdoc was loaded from; xdoc.Root must exist.
        /// </summary>
        public static void SetValueForRootElement(XDocument xdoc, string elementName, string value)
        {
            XElement element = xdoc.Root.Element(elementName);

            if (element != null)
                element.Value = value;
            else
                xdoc.Root.Add(new XElement(elementName, value));

            // Save the modified XML file.
            using (StreamWriter sw = new StreamWriter(FullPathFileName, false, new UTF8Encoding(false)))
            {
                try
                {
                    xdoc.Save(sw);
                }
                catch (UnauthorizedAccessException ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    sw.Close();
                    xdoc = null;
                }
            }
        }

        /// <summary>
        /// Returns null when the element is missing or lacks the attribute; the explicit string
        /// cast turns a null XAttribute into null.
        /// </summary>
        public static string GetValueOfAttribute(XDocument doc, string element, string attr)
        {
            string attrValue = null;

            XElement ele = doc.Root.Element(element);
            if (ele != null)
            {
                string ss = (string)doc.Root.Element(element).Attribute(attr);
                attrValue = ss;
            }
            else
                return null;
            return attrValue;
        }

        /// <summary>
        /// Convert  a string to a byte[]
        /// </summary>
        /// <returns> Byte[] </returns>
        public static byte[] GetBytesFromString(string s)
        {
            // convert string to byte[] using the system default encoding
            byte[] bytes = Encoding.Default.GetBytes(s);
            return bytes;
        }

        /// <summary>
        /// Convert filename in byte[] to hex file name string
        /// </summary>
        /// <returns> hex string </returns>
        public static string HexFileNameString(byte[] ba)
        {
            // BitConverter gives "41-42"; replacing the dashes gives "41,42", the same list format
            // StringToXml writes.
            string hex = BitConverter.ToString(ba);
            hex = hex.Replace("-", ",");
            return hex;
        }

        /// <summary>
        /// True only when the root has a direct child named locked; load or parse errors propagate
        /// rather than giving false.
        /// </summary>
        public static bool IsXdslProfile(string fileName)
        {
            XDocument doc = XDocument.Load(fileName);
            XElement ele = doc.Root.Element("locked");
            if (ele == null)
                return false;

            return true;
        }
    }
}
