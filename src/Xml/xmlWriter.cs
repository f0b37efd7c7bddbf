using System;
using System.IO;
using System.Text;

namespace FentaTra.Xml
{
    /// <summary>
    /// Text writer for the hand-written xml files (UTF-8, two spaces per indentation level).
    /// Nothing is written before open or after close, so close is safe in a finally block even
    /// when open failed.
    /// </summary>
    public class xmlWriter
    {
        private StreamWriter _writer;
        private int _nIndent;

        public xmlWriter()
        {
        }

        public void open(string strPath)
        {
            close();
            _writer = new StreamWriter(strPath, false, new UTF8Encoding(false));
            _nIndent = 0;
            _writer.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            newLine();
        }

        public void close()
        {
            if (_writer != null)
            {
                _writer.Close();
                _writer = null;
            }
        }

        public void write(string strText, bool bIndent)
        {
            if (_writer == null)
            {
                return;
            }
            if (bIndent)
            {
                _writer.Write(new string(' ', 2 * _nIndent));
            }
            _writer.Write(strText);
        }

        public void newLine()
        {
            if (_writer != null)
            {
                _writer.Write("\r\n");
            }
        }

        public void indent(int nLevels)
        {
            _nIndent = Math.Max(0, _nIndent + nLevels);
        }
    }
}
