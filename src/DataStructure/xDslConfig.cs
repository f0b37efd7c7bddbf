/*
 * Reads and writes an xDSL configuration as XML. Read scans a stream for elements, passes each
 * CoreXMLStruct section to the profile, VDSL or ADSL object it names, and copies the locked, type,
 * name and bonding_mode values into a shared extension object. Write rebuilds the XML, letting the
 * three section objects write straight into the same output stream between lines from its own
 * StreamWriter. Two private flags record whether locked and bonding_mode were seen, so Write emits
 * those header lines only for content that had them. Equality and hashing use only the three
 * section objects.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Windows;
using System.Xml.Linq;

namespace FentaTra.DataStructure
{
    /// <summary>
    /// XDsl Xml data CLASS
    /// </summary>
    public class xDslConfig : IReadWrite
    {
        /// <summary>
        /// unlock item, or normal status
        /// </summary>
        private bool isProfile { get; set; }

        /// <summary>
        /// true includes isolated setting. false not-include isolated.
        /// </summary>
        private bool isBondedMode { get; set; }

        /// <summary>
        /// All four parts are created up front so Read can fill them directly and Write can always
        /// call them.
        /// </summary>
        public xDslConfig()
        {
            this.ProfileConfig = new DslProfileConfig();
            this.VdslConfig = new DslConfig(DslType.VDSL);
            this.AdslConfig = new DslConfig(DslType.ADSL);
            this.DslExtenstion = new xDslExtension();            
        }

        void InitDslExtension()
        {           
        }

        /// <summary>
        /// Builds the defaults first, then overwrites them from the stream.
        /// </summary>
        public xDslConfig(Stream input):this()
        {
            this.Read(input);
        }

        /// <summary>
        /// A null stream leaves the object as constructed. Each call clears both flags first, so
        /// they reflect only the stream just read.
        /// </summary>
        public void Read(Stream input)
        {
            if (null == input)
                return;

            //To indicate if lock and isolate item exist
            this.isProfile = false;
            this.isBondedMode = false;
            
            XmlTextReader reader = new XmlTextReader(input);
            // Stops the reader from resolving external resources, such as DTDs, that the document
            // refers to.
            reader.XmlResolver = null;
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                    continue;

                switch (reader.Name)
                {
                    // Only sections whose name attribute can be read are handled. The outer
                    // section that Write emits has a name that matches no case here and is passed
                    // over.
                    case "CoreXMLStruct":
                        reader.MoveToContent();
                        reader.MoveToAttribute("name");
                        if (!reader.ReadAttributeValue())
                            break;

                        switch (reader.Value)
                        {
                            case "DSLProfileConfig":
                                this.ProfileConfig.Read(reader);
                                break;
                            case "DSLConfig":
                                // The n attribute picks the target. For AUTO, the same section is
                                // handed to both the VDSL and ADSL objects and the type is set to
                                // AUTO.
                                reader.MoveToAttribute("n");
                                if (!reader.ReadAttributeValue())
                                    break;

                                switch (reader.Value)
                                {
                                    case "VDSL":
                                        {
                                            VdslConfig.Read(reader);
                                            this.xDslType = DslType.VDSL;
                                            break;
                                        }
                                    case "ADSL":
                                        {
                                            AdslConfig.Read(reader);
                                            this.xDslType = DslType.ADSL;
                                            break;
                                        }
                                    case "AUTO":
                                        {
                                            VdslConfig.Read(reader);
                                            AdslConfig.Read(reader);
                                            this.xDslType = DslType.AUTO; 
                                            break;
                                        }
                                    default:
                                        break;
                                }
                                break;
                            default:
                                break;
                        }
                        break;

                    // Seeing this element marks the data as a profile, which makes Write emit the
                    // locked, name and type lines.
                    case "locked":
                        // The text content of the element is read as the lock value.
                        this.DslExtenstion.LockValue = reader.ReadString();
                        this.isProfile = true;
                        break;
                    case "type":
                        this.DslExtenstion.DslTypeString = reader.GetAttribute("d");
                        this.DslExtenstion.DslTypeValue = reader.ReadString();
                        break;
                    case "name":
                        // Trim removes the space Write puts before the closing tag, so a name
                        // comes through a write and a read unchanged.
                        this.DslExtenstion.CBuffer = reader.ReadString().Trim();
                        break;
                    //to deal with isolated setting
                    case "bonding_mode":
                        // The flag is set only when this element is present, so Write emits it
                        // again only in that case.
                        this.isBondedMode = true;
                        this.DslExtenstion.BondedType_d = reader.GetAttribute("d");
                        this.DslExtenstion.BondedTypeValueAttr = reader.ReadString();
                        break;                    
                    
                }//end of switch

            }
        }

        /// <summary>
        /// The StreamWriter and the section objects share one output stream, so each Flush before a
        /// section write pushes the buffered text out first and keeps the XML in order. Disposing
        /// the StreamWriter at the end of the using block also closes output.
        /// </summary>
        public void Write(Stream output)
        {
            using (StreamWriter sw = new StreamWriter(output))
            {
                sw.WriteLine("<CoreXMLStruct name=\"xDSLConfig\" sn=\"T_xdsl_config\" ver=\"1.0\">");
                sw.Flush();
                
                if (this.isProfile)
                {
                    // A missing lock value is written as true.
                    if (string.IsNullOrEmpty(this.DslExtenstion.LockValue))
                        this.DslExtenstion.LockValue = "true";
                    sw.WriteLine("<locked l=\"1\" t=\"bool\">" + string.Format("{0}</locked>", this.DslExtenstion.LockValue));
                    
                    //To include isolated setting 
                    if (isBondedMode)
                        sw.WriteLine("<bonding_mode d=\"" + this.DslExtenstion.BondedType_d + "\""
                        +string.Format(" t=\"xml\">{0}</bonding_mode>", this.DslExtenstion.BondedTypeValueAttr));

                    sw.WriteLine("<name l=\"200\" t=\"cBuff\">" + string.Format("{0} </name>", DslExtenstion.CBuffer));
                    sw.WriteLine("<type d=\"" + this.DslExtenstion.DslTypeString + "\"" + string.Format(" t=\"xml\">{0}</type>", this.DslExtenstion.DslTypeValue));
                    sw.Flush();
                }
                
                ProfileConfig.Write(output);
                VdslConfig.Write(output);                    
                AdslConfig.Write(output);

                sw.WriteLine("<unique_id l=\"1\" t=\"int\">0BADC0DE</unique_id>");

                sw.WriteLine("</CoreXMLStruct>");
                sw.Flush();
                // need to wait a moment otherwise can't write all datas into file.
                System.Threading.Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Returns false for a null argument or an argument of another type.
        /// </summary>
        public override bool Equals(object other)
        {
            // The exact type check rejects subclasses, and it runs before the reference check.
            if (other == null || other.GetType() != typeof(xDslConfig))
                return false;
            if (Object.ReferenceEquals(other, this))
                return true;

            return this.Equals(other as xDslConfig);
        }

        /// <summary>
        /// Only ProfileConfig, VdslConfig and AdslConfig are compared; DslExtenstion and xDslType
        /// are ignored.
        /// </summary>
        public bool Equals(xDslConfig other)
        {
            if (!this.ProfileConfig.Equals(other.ProfileConfig))
                return false;

            if (!this.VdslConfig.Equals(other.VdslConfig))
                return false;

            if (!this.AdslConfig.Equals(other.AdslConfig))
                return false;

            return true;
        }

        /// <summary>
        /// XORs the hashes of the same three parts that Equals compares, so equal objects get equal
        /// hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ProfileConfig.GetHashCode() ^ this.VdslConfig.GetHashCode() ^ this.AdslConfig.GetHashCode();
        }

        public DslProfileConfig ProfileConfig
        {
            get;
            set;
        }

        public DslConfig VdslConfig
        {
            get;
            set;
        }

        public DslConfig AdslConfig
        {
            get;
            set;
        }

        public xDslExtension DslExtenstion
        {
            get;
            set;
        }

        public DslType xDslType
        {
            get;
            set;
        }

        public BondedMode xBondedMode
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Holds text values for the header lines that Read collects and Write emits. CBuffer holds a
    /// name as 200 comma-separated two-digit hex entries.
    /// </summary>
    public class xDslExtension
    {
        /// <summary>
        /// constructor
        /// </summary>
        public xDslExtension()
        {
            initialCBuff();
        }

        /// <summary>
        /// Fills CBuffer with 200 "00" entries, giving "00,00,...,00", which is 599 characters once
        /// the trailing comma is trimmed.
        /// </summary>
        void initialCBuff()
        {
            StringBuilder tmpBuff = new StringBuilder();
            for (int i = 0; i < 200; i++)
            {
                tmpBuff.Append("00,");
            }
            CBuffer = tmpBuff.ToString();
            CBuffer = CBuffer.TrimEnd(',');
        }
      

        public string CBuffer
        {
            get;
            set;
        }

        public string DslTypeString
        {
            get;
            set;
        }

        public string LockValue
        {
            get;
            set;
        }

        public string DslTypeValue
        {
            get;
            set;
        }

        public string BondedType_d
        {
            get;
            set;
        }

        public string BondedTypeValueAttr
        {
            get;
            set;
        }

        /// <summary>
        /// Drops the last four characters of fileName, so it must be at least four long. The rest
        /// is turned into bytes, formatted as hex joined by commas, and padded with "00" entries up
        /// to 200. Bytes 0x41 and 0x42 give "41,42" followed by 198 ",00" entries. With 200 or more
        /// bytes nothing is appended, and CBuffer becomes empty.
        /// </summary>
        public void HexStringName(string fileName)
        {
            byte[] bBuffer = XmlOptions.GetBytesFromString(fileName.Substring(0, fileName.Length - 4));
            string hexString = BitConverter.ToString(bBuffer);
            hexString = hexString.Replace("-", ",");

            int len = bBuffer.Length;
            StringBuilder sBuilder = new StringBuilder();
            if (len < 200)
            {
                sBuilder.Append(hexString);
                for (int i = len; i < 200; i++)
                {
                    if (!sBuilder.ToString().EndsWith(","))
                        sBuilder.Append(",");
                    sBuilder.Append("00");
                }
            }
            this.CBuffer = sBuilder.ToString();
        }
  
        /// <summary>
        /// Get value from the Xml file by elment name
        /// </summary>
        /// <param name="doc">Xml document</param>
        /// <param name="element">Elment name</param>
        /// <returns></returns>
        private string GetValueFromRootElment(XDocument doc, string element)
        {
            // Root.Element returns null when no child has that name, so the element must exist.
            var query = doc.Root.Element(element).Value;
            return query;
        }
    }

}
