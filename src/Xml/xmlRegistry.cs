/*
 * Copies registry keys of the connected device to and from xml through the Rapi registry calls.
 * Saving opens one key, writes its element with the requested or all values turned into text by
 * toKeyValue, and closes the handle whatever happens. Loading walks the file's elements in order,
 * creates each key and writes every value that follows it, turned back into bytes by toBytes.
 * splitKey maps the leading root name to a Rapi root handle for both openKey and createKey, so a
 * path under any other root is neither saved nor loaded. Every handle opened here is closed before
 * the method that opened it returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using FentaTra.ActiveSync;

namespace FentaTra.Xml
{
    /// <summary>
    /// Saves keys of the device registry to xml and loads them back, through the Rapi registry
    /// calls. Key paths start with the root name, e.g. HKEY_LOCAL_MACHINE\SOFTWARE\Milalio. Each
    /// key becomes
    /// &lt;key name="HKEY_...\..."&gt;&lt;value name="Contrast" type="4"&gt;12&lt;/value&gt;&lt;/key&gt;,
    /// with REG_SZ as text, REG_DWORD as a decimal number and any other type as hex bytes.
    /// </summary>
    public class xmlRegistry
    {
        /// <summary>
        /// The Windows registry type numbers for a string and a 32-bit value; every other type is
        /// handled as raw bytes.
        /// </summary>
        private const int REG_SZ = 1;
        private const int REG_DWORD = 4;

        public xmlRegistry()
        {
        }

        /// <summary>
        /// Opens the key only to test it and closes it at once; the result is also false for a path
        /// whose root splitKey does not know.
        /// </summary>
        public static bool keyExists(string strKey)
        {
            uint hKey;
            if (!openKey(strKey, out hKey))
            {
                return false;
            }
            Rapi.RegCloseKey(hKey);
            return true;
        }

        /// <summary>
        /// Saves one value of strKey, or every value when strValue is empty.
        /// </summary>
        public void saveAsXml(xmlWriter writer, bool bSubKeys, string strKey, string strValue)
        {
            // An empty or null name becomes null, which the other overload reads as every value of
            // the key.
            saveAsXml(writer, bSubKeys, strKey, String.IsNullOrEmpty(strValue) ? null : new string[] { strValue });
        }

        /// <summary>
        /// Saves the named values of strKey (those that exist), or every value when values is
        /// null.
        /// </summary>
        public void saveAsXml(xmlWriter writer, bool bSubKeys, string strKey, string[] values)
        {
            uint hKey;
            // A key that is missing or under an unknown root writes nothing at all, not even an
            // empty key element.
            if (!openKey(strKey, out hKey))
            {
                return;
            }

            try
            {
                xmlElement key = new xmlElement("key");
                key.addAttribute("name", strKey);
                key.write(writer, 1, false, true);
                // Distinct keeps a name asked for twice from being written twice; names that do
                // not exist are dropped by readValues.
                foreach (keyValue kv in (values == null ? readAllValues(hKey) : readValues(hKey, values.Distinct())))
                {
                    xmlElement value = new xmlElement("value");
                    value.addAttribute("name", kv.getName());
                    value.addAttribute("type", kv.getType().ToString(CultureInfo.InvariantCulture));
                    value.setText(kv.getValue());
                    value.write(writer, 0, true, true);
                }
                // The closing tag comes after all values, so each value element stays inside its
                // key element.
                key.writeClosingTag(writer, -1, false, true);
            }
            finally
            {
                // Closed in finally so that a write that throws still releases the device handle.
                Rapi.RegCloseKey(hKey);
            }
        }

        /// <summary>
        /// Creates every key in the file that is missing and sets its values.
        /// </summary>
        public void loadAsXml(xmlReader reader, string strFile)
        {
            uint hKey = 0;
            bool bOpen = false;
            reader.open(strFile);
            try
            {
                // Elements are taken in file order: a value belongs to the latest key element
                // before it.
                while (reader.readElement())
                {
                    if (reader.getName() == "key")
                    {
                        if (bOpen)
                        {
                            // The previous key's handle is closed before the next key is created,
                            // so at most one handle is open at a time.
                            Rapi.RegCloseKey(hKey);
                        }
                        // If the key cannot be created, or has no name, bOpen stays false and the
                        // values after it are skipped until the next key element.
                        bOpen = createKey(reader.getAttribute("name"), out hKey);
                    }
                    else if (reader.getName() == "value" && bOpen)
                    {
                        keyValue kv = new keyValue();
                        // The name and type attributes are taken before the element text is read;
                        // a value without a name attribute is written under the empty name, and a
                        // type that is missing or not a number throws, which ends the load through
                        // the finally below.
                        kv.setKeyValue(reader.getAttribute("name") ?? "", "", Int32.Parse(reader.getAttribute("type"), CultureInfo.InvariantCulture));
                        // Keeps the name and type just stored and adds the element text as the
                        // value.
                        kv.setKeyValue(kv.getName(), reader.readText(), kv.getType());
                        byte[] data = toBytes(kv);
                        Rapi.RegSetValueEx(hKey, kv.getName(), 0, kv.getType(), data, data.Length);
                    }
                }
            }
            finally
            {
                // Closes the last key's handle and the reader even when a value fails to parse.
                if (bOpen)
                {
                    Rapi.RegCloseKey(hKey);
                }
                reader.close();
            }
        }

        private static bool splitKey(string strKey, out uint hRoot, out string strSubKey)
        {
            // Example: HKEY_LOCAL_MACHINE\SOFTWARE\X gives the local machine root and sub key
            // SOFTWARE\X; a bare root name gives an empty sub key.
            int nSep = strKey.IndexOf('\\');
            string strRoot = nSep < 0 ? strKey : strKey.Substring(0, nSep);
            strSubKey = nSep < 0 ? "" : strKey.Substring(nSep + 1);
            // The root name is matched without regard to case, and only these two roots are
            // accepted.
            switch (strRoot.ToUpperInvariant())
            {
                case "HKEY_CURRENT_USER": hRoot = Rapi.HKEY_CURRENT_USER; return true;
                case "HKEY_LOCAL_MACHINE": hRoot = Rapi.HKEY_LOCAL_MACHINE; return true;
            }
            hRoot = 0;
            return false;
        }

        private static bool openKey(string strKey, out uint hKey)
        {
            uint hRoot;
            string strSubKey;
            hKey = 0;
            // RegOpenKeyEx is only called when the root is known; hKey stays 0 when either step
            // fails.
            return splitKey(strKey, out hRoot, out strSubKey) &&
                Rapi.RegOpenKeyEx(hRoot, strSubKey, 0, 0, ref hKey) == Rapi.ERROR_SUCCESS;
        }

        private static bool createKey(string strKey, out uint hKey)
        {
            uint hRoot, dwDisposition;
            string strSubKey;
            hKey = 0;
            // RegCreateKeyEx also opens a key that already exists, so loading into an existing key
            // just sets its values.
            return strKey != null && splitKey(strKey, out hRoot, out strSubKey) &&
                Rapi.RegCreateKeyEx(hRoot, strSubKey, 0, null, 0, 0, 0, out hKey, out dwDisposition) == Rapi.ERROR_SUCCESS;
        }

        private static List<keyValue> readAllValues(uint hKey)
        {
            List<keyValue> list = new List<keyValue>();
            uint cbClass = 0, cSubKeys = 0, cbMaxSubKey = 0, cbMaxClass = 0, cValues = 0, cbMaxName = 0, cbMaxValue = 0, cbSecurity = 0;
            System.Runtime.InteropServices.ComTypes.FILETIME ft = new System.Runtime.InteropServices.ComTypes.FILETIME();
            // One query gives the number of values and the longest name and data, so each buffer
            // below fits any value of the key; if the query fails the list is empty.
            if (Rapi.RegQueryInfoKey(hKey, null, ref cbClass, 0, ref cSubKeys, ref cbMaxSubKey, ref cbMaxClass, ref cValues,
                ref cbMaxName, ref cbMaxValue, ref cbSecurity, ref ft) != Rapi.ERROR_SUCCESS)
            {
                return list;
            }

            for (uint i = 0; i < cValues; i++)
            {
                // One character more than the longest name, for the terminating zero.
                StringBuilder name = new StringBuilder((int)cbMaxName + 1);
                // cchName and cbData are set afresh on every pass because RegEnumValue replaces
                // them with the lengths it returned; cbData is at least 1 so a key whose values
                // are all empty still gets a buffer.
                uint cchName = cbMaxName + 1, dwType = 0, cbData = Math.Max(cbMaxValue, 1);
                byte[] data = new byte[cbData];
                if (Rapi.RegEnumValue(hKey, i, name, ref cchName, 0, ref dwType, data, ref cbData) == Rapi.ERROR_SUCCESS)
                {
                    // A value that cannot be read is skipped, so the list can be shorter than
                    // cValues.
                    list.Add(toKeyValue(name.ToString(), (int)dwType, data, (int)cbData));
                }
            }
            return list;
        }

        private static List<keyValue> readValues(uint hKey, IEnumerable<string> names)
        {
            List<keyValue> list = new List<keyValue>();
            foreach (string name in names)
            {
                int dwType = 0, cbData = 0;
                // The first call passes no buffer and only asks for the type and size; a name that
                // does not exist is skipped.
                if (Rapi.RegQueryValueEx(hKey, name, 0, ref dwType, null, ref cbData) != Rapi.ERROR_SUCCESS)
                {
                    continue;
                }
                // At least one byte, so an empty value still gets a buffer for the second call.
                byte[] data = new byte[Math.Max(cbData, 1)];
                if (Rapi.RegQueryValueEx(hKey, name, 0, ref dwType, data, ref cbData) == Rapi.ERROR_SUCCESS)
                {
                    list.Add(toKeyValue(name, dwType, data, cbData));
                }
            }
            return list;
        }

        private static keyValue toKeyValue(string strName, int nType, byte[] data, int cbData)
        {
            string strValue;
            if (nType == REG_SZ)
            {
                // String data are UTF-16 with a terminating zero, which is trimmed off.
                strValue = Encoding.Unicode.GetString(data, 0, cbData).TrimEnd('\0');
            }
            else if (nType == REG_DWORD && cbData == 4)
            {
                // Example: the bytes 0C 00 00 00 read as "12".
                strValue = BitConverter.ToUInt32(data, 0).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // Any other type, and a DWORD that is not 4 bytes long, becomes hex with no
                // separators: the bytes 01 AB give "01AB".
                strValue = BitConverter.ToString(data, 0, cbData).Replace("-", "");
            }
            keyValue kv = new keyValue();
            kv.setKeyValue(strName, strValue, nType);
            return kv;
        }

        private static byte[] toBytes(keyValue kv)
        {
            // Only the DWORD and hex cases use the trimmed text; a string value is stored exactly
            // as read, with a zero appended.
            string strValue = kv.getValue().Trim();
            if (kv.getType() == REG_SZ)
            {
                return Encoding.Unicode.GetBytes(kv.getValue() + "\0");
            }
            if (kv.getType() == REG_DWORD)
            {
                // The reverse of toKeyValue: "12" gives the 4 bytes 0C 00 00 00.
                return BitConverter.GetBytes(UInt32.Parse(strValue, CultureInfo.InvariantCulture));
            }
            // Two hex digits make one byte, so "01AB" gives 01 AB; a last single digit is left
            // out.
            byte[] data = new byte[strValue.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = Byte.Parse(strValue.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return data;
        }
    }
}
