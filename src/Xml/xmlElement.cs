using System.Collections.Generic;
using System.Security;
using System.Text;

namespace FentaTra.Xml
{
    /// <summary>
    /// One element written by hand to an xmlWriter: first the opening tag with its attributes,
    /// later the closing tag. The indent argument moves the writer's indentation, after the
    /// opening tag for a positive value and before the closing tag for a negative one.
    /// </summary>
    public class xmlElement
    {
        private string _strName;
        private string _strText = "";
        private List<KeyValuePair<string, string>> _attributes = new List<KeyValuePair<string, string>>();

        public xmlElement(string strName)
        {
            _strName = strName;
        }

        public void addAttribute(string strName, string strValue)
        {
            _attributes.Add(new KeyValuePair<string, string>(strName, strValue));
        }

        public void setText(string strText)
        {
            _strText = strText ?? "";
        }

        /// <summary>
        /// Writes the opening tag. With bClose the text and the closing tag follow on the same
        /// line, so the element is complete.
        /// </summary>
        public void write(xmlWriter writer, int nIndent, bool bClose, bool bNewLine)
        {
            StringBuilder tag = new StringBuilder("<" + _strName);
            foreach (KeyValuePair<string, string> attr in _attributes)
            {
                tag.Append(" " + attr.Key + "=\"" + SecurityElement.Escape(attr.Value) + "\"");
            }
            tag.Append(">");
            if (bClose)
            {
                tag.Append(SecurityElement.Escape(_strText) + "</" + _strName + ">");
            }

            writer.write(tag.ToString(), true);
            if (bNewLine)
            {
                writer.newLine();
            }
            writer.indent(nIndent);
        }

        /// <summary>
        /// Writes the closing tag; bInline leaves out the indentation, for a tag that follows
        /// text on the same line.
        /// </summary>
        public void writeClosingTag(xmlWriter writer, int nIndent, bool bInline, bool bNewLine)
        {
            writer.indent(nIndent);
            writer.write("</" + _strName + ">", !bInline);
            if (bNewLine)
            {
                writer.newLine();
            }
        }
    }
}
