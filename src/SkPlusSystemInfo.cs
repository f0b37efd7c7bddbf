/*
 * Serializable holder for a device's name, serial number, version strings and three unsigned
 * version numbers, each exposed as a plain get/set property with no validation. CsvString and
 * ToString render the same seven values in the same order: name, serial number, platform,
 * software, firmware, CPLD and SIM version. The other stored versions and PlatName appear in
 * neither output. Captions come from StringManager, so the text follows the current language.
 * Unset strings print as empty text, and the uint fields print "0".
 */
using System;
using System.Text;

namespace FentaTra
{
    /// <summary>
    /// Serialization stores the private fields, so renaming or retyping them changes the serialized
    /// form.
    /// </summary>
    [Serializable]
    public class SkPlusSystemInfo
    {
        private string name;
        private string serNum;
        private string swVer;
        private string fwVer;
        /// <summary>
        /// These three fields are numeric, unlike the other versions, and are formatted as decimal
        /// integers in both outputs.
        /// </summary>
        private uint   platVer;
        private uint   cpldVer;
        private uint   simVer;
        private string appVer;
        private string bspVer;
        private string dspVer;
        private string fpgaVer;
        private string picVer;
        private string platName;

        //
        // constructor
        // 
        public SkPlusSystemInfo()
        {
        }

        //
        // destructor
        //
        ~SkPlusSystemInfo()
        {
        }

        public string Name
		{
			get {return name;}
			set {name = value;}
		}
        public string SerialNumber
		{
			get {return serNum;}
			set {serNum = value;}
		}
        public string SoftwareVersion
		{
			get {return swVer;}
			set {swVer = value;}
		}
        public string FirmwareVersion
		{
			get {return fwVer;}
			set {fwVer = value;}
		}
        public uint PlatformVersion
		{
			get {return platVer;}
			set {platVer = value;}
		}
        public uint CpldVersion
		{
			get {return cpldVer;}
			set {cpldVer = value;}
		}
        public uint SimVersion
		{
			get {return simVer;}
			set {simVer = value;}
		}
        public string ApplicationVersion
		{
			get {return appVer;}
			set {appVer = value;}
		}
        public string BSPVersion
		{
			get {return bspVer;}
			set {bspVer = value;}
		}
        public string DSPVersion
		{
			get {return dspVer;}
			set {dspVer = value;}
		}
        public string FPGAVersion
		{
			get {return fpgaVer;}
			set {fpgaVer = value;}
		}
        public string PICVersion
		{
			get {return picVer;}
			set {picVer = value;}
		}
        public string PlatName
		{
			get {return platName;}
			set {platName = value;}
		}
        /// <summary>
        /// Builds one "caption,value" line per field, each ended by CRLF. Values are not quoted, so
        /// a comma inside the name or serial number splits that line into an extra column.
        /// </summary>
        public string CsvString()
		{
			StringBuilder outString = new StringBuilder();

			outString.Append(String.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_NAME"), name));
			outString.Append(String.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SN_TXT"), serNum));
			// The platform version is placed third, between the serial number and the software
			// version, and ToString follows the same order.
			outString.Append(String.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_PL_TXT"), platVer));
			outString.Append(String.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SW_TXT"), swVer));
			outString.Append(String.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_FW_TXT"), fwVer));
			outString.Append(String.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_CP_TXT"), cpldVer));
			outString.Append(String.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_IM_TXT"), simVer));

			return(outString.ToString());
		}
		/// <summary>
		/// Converts SystemInfo contents to a viewable string
		/// </summary>
		/// <returns>String of fields and values</returns>
		public override string ToString()
		{
			StringBuilder outString = new StringBuilder();
			
			// The block starts with a blank line and sits between two ruler lines, so it stands
			// apart when appended to other text.
			outString.Append("\r\n");
			outString.Append(@"=========================================================================" + "\r\n");
			// {0,-30} left-aligns the caption in 30 characters. For example, a 12-character
			// caption gets 18 spaces before the separator space. A caption longer than 30 is not
			// cut, so its value shifts right.
			outString.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_NAME"), name));
			outString.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SN_TXT"), serNum));
			outString.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_PL_TXT"), platVer));
			outString.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SW_TXT"), swVer));
			outString.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_FW_TXT"), fwVer));
			outString.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_CP_TXT"), cpldVer));
			outString.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_IM_TXT"), simVer));
			outString.Append(@"=========================================================================" + "\r\n");
			
			return(outString.ToString());
		}

    }
}
