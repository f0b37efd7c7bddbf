/*
 * Holds a name, a string value and an integer type tag for one entry; setKeyValue sets all three
 * together, and a fresh instance has empty strings and type 0.
 */
using System.Xml;

namespace FentaTra.Xml
{
    public class keyValue
    {
        private int _nType;
        private string _strName = "";
        private string _strValue = "";

        public keyValue()
        {
        }

        public void setKeyValue(string strName, string strValue, int nType)
        {
            _strName = strName;
            _strValue = strValue;
            _nType = nType;
        }
        public string getName()
        {
            return _strName;
        }

        public string getValue()
        {
            return _strValue;
        }
        public int getType()
        {
            return _nType;
        }
    }
}
