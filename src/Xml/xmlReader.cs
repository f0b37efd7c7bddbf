using System.IO;
using System.Xml;

namespace FentaTra.Xml
{
    /// <summary>
    /// Forward-only reader over the elements of an xml file, in document order.
    /// </summary>
    public class xmlReader
    {
        private XmlReader _reader;

        public xmlReader()
        {
        }

        public void open(string strPath)
        {
            close();
            // Opened as a stream: a path taken as a URI would fail on some characters.
            _reader = XmlReader.Create(File.OpenRead(strPath), new XmlReaderSettings { CloseInput = true });
        }

        public void close()
        {
            if (_reader != null)
            {
                _reader.Close();
                _reader = null;
            }
        }

        /// <summary>
        /// Moves to the next element, at any depth; false at the end of the file.
        /// </summary>
        public bool readElement()
        {
            while (_reader != null && _reader.Read())
            {
                if (_reader.NodeType == XmlNodeType.Element)
                {
                    return true;
                }
            }
            return false;
        }

        public string getName()
        {
            return _reader.Name;
        }

        public string getAttribute(string strName)
        {
            return _reader.GetAttribute(strName);
        }

        /// <summary>
        /// Text of the current element, which must hold text only; whitespace is kept.
        /// </summary>
        public string readText()
        {
            string strText = "";
            if (_reader.IsEmptyElement)
            {
                return strText;
            }
            while (_reader.Read() && (_reader.NodeType == XmlNodeType.Text || _reader.NodeType == XmlNodeType.CDATA ||
                _reader.NodeType == XmlNodeType.Whitespace || _reader.NodeType == XmlNodeType.SignificantWhitespace))
            {
                strText += _reader.Value;
            }
            return strText;
        }
    }
}
