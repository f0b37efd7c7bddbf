/*
 * Models DSL line settings and measurements and moves them between objects and streams.
 * DslProfileConfig turns a CoreXMLStruct XML element of boolean children into two flag sets, VDSL
 * profiles and ADSL modulations, and writes the same fourteen children back. DslRecord reads
 * binary records whose first UInt16 picks the layout: single-record layouts fill the object
 * itself, while the 0x103 and 0x105 layouts fill up to two child records kept in DslRecorLines.
 * Every layout stores four tone arrays in fixed 5000-double slots, which are trimmed to the stored
 * tone count, and embeds DslShowtimeRecord blocks for each direction. Equals and GetHashCode in
 * each type compare field values rather than references.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Windows.Forms;



namespace FentaTra.DataStructure
{
    /// <summary>
    /// Holds which VDSL profiles and ADSL modulations are enabled, as two flag enums, and converts
    /// them to and from the XML element form.
    /// </summary>
    public class DslProfileConfig : IReadWrite
    {
        /// <summary>
        /// Read sets this to ProfileNone and then adds one flag for each vdsl child whose text is
        /// true; Write emits one child per profile whether or not its flag is set.
        /// </summary>
        public VdslProfile Vdsl { get; set; }
        public AdslModulation Adsl { get; set; }

        public DslProfileConfig()
        {
        }

        /// <summary>
        /// Parses at once, so on return the object reflects the first CoreXMLStruct element found
        /// in the stream.
        /// </summary>
        public DslProfileConfig(Stream input) 
        {
            Read(input);
        }

        /// <summary>
        /// Wraps the stream in an XmlTextReader and delegates, so reading begins at the stream's
        /// current position.
        /// </summary>
        public void Read(Stream input)
        {
            var reader = new XmlTextReader(input);
            Read(reader);
        }

        /// <summary>
        /// Walks nodes until the closing CoreXMLStruct tag or the end of input. Flags are collected
        /// in locals and stored only after the loop, so any flag missing from the XML ends cleared
        /// rather than keeping an earlier value.
        /// </summary>
        public void Read(XmlTextReader reader)
        {
            VdslProfile vdsl = VdslProfile.ProfileNone;
            AdslModulation adsl = AdslModulation.ModulationNone;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.Name)
                    {
                        case "CoreXMLStruct":
                        {
                            reader.MoveToContent();
                            reader.MoveToAttribute("name");
                            reader.ReadAttributeValue();
                        }
                        break;

                        // Inside a flag element, reader.Read() moves to its content node, and the
                        // flag is added only when that node's value is the text true. For 8a, 8b
                        // and 8c the match is case-sensitive, while 8d onward and every adsl flag
                        // accept any casing: "True" sets vdsl_8d but not vdsl_8a.
                        case "vdsl_8a":
                        {
                            if (reader.Read() && reader.Value == "true")
                                FlagsHelper.Set(ref vdsl, VdslProfile.Profile8a);
                        }
                        break;

                        case "vdsl_8b":
                        {
                            if (reader.Read() && reader.Value == "true")
                                FlagsHelper.Set(ref vdsl, VdslProfile.Profile8b);
                        }
                        break;

                        case "vdsl_8c":
                        {
                            if (reader.Read() && reader.Value == "true") 
                                FlagsHelper.Set(ref vdsl, VdslProfile.Profile8c);
                        }
                        break;

                        case "vdsl_8d":
                        {
                            if (reader.Read() && string.Compare(reader.Value, "true", true) == 0)
                                FlagsHelper.Set(ref vdsl, VdslProfile.Profile8d);
                        }
                        break;

                        case "vdsl_12a":
                        {
                            if (reader.Read() && string.Compare(reader.Value, "true", true) == 0)
                                FlagsHelper.Set(ref vdsl, VdslProfile.Profile12a);
                        }
                        break;

                        case "vdsl_12b":
                        {
                            if (reader.Read() && string.Compare(reader.Value, "true", true) == 0)
                                FlagsHelper.Set(ref vdsl, VdslProfile.Profile12b);
                        }
                        break;

                        case "vdsl_17a":
                        {
                            if (reader.Read() && string.Compare(reader.Value, "true", true) == 0)
                                FlagsHelper.Set(ref vdsl, VdslProfile.Profile17a);
                        }
                        break;

                        case "vdsl_30a":
                        {
                            if (reader.Read() && string.Compare(reader.Value, "true", true) == 0)
                                FlagsHelper.Set(ref vdsl, VdslProfile.Profile30a);
                        }
                        break;

                    // ADSL
                    
                        case "adsl_GDMT":
                        {
                            if (reader.Read() && string.Compare(reader.Value, "true", true) == 0)
                                FlagsHelper.Set(ref adsl, AdslModulation.ModulationGDMT);
                        }
                        break;

                        case "adsl_GLite":
                        {
                            if (reader.Read() && string.Compare(reader.Value, "true", true) == 0)
                                FlagsHelper.Set(ref adsl, AdslModulation.ModulationGLite);
                        }
                        break;

                        case "adsl_T1413":
                        {
                            if (reader.Read() && string.Compare(reader.Value, "true", true) == 0)
                                FlagsHelper.Set(ref adsl, AdslModulation.ModulationT1413);
                        }
                        break;

                        case "adsl_ADSL2":
                        {
                            if (reader.Read() && string.Compare(reader.Value, "true", true) == 0)
                                FlagsHelper.Set(ref adsl, AdslModulation.ModulationADSL2);
                        }
                        break;

                        case "adsl_ADSL2Plus":
                        {
                            if (reader.Read() && string.Compare(reader.Value, "true", true) == 0)
                                FlagsHelper.Set(ref adsl, AdslModulation.ModulationADSL2Plus);
                        }
                        break;

                        case "adsl_AnnexM":
                        {
                            if (reader.Read() && string.Compare(reader.Value, "true", true) == 0)
                                FlagsHelper.Set(ref adsl, AdslModulation.ModulationAnnexM);
                        }
                        break;

                     }
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    // Stops at the first closing CoreXMLStruct, so a caller's reader is left just
                    // past this element; elements with other names are ignored by the switch.
                    if (reader.Name == "CoreXMLStruct")
                    {
                        break;
                    }
                }
            }

            // For example, if only vdsl_17a and adsl_ADSL2Plus held true, Vdsl becomes Profile17a
            // and Adsl becomes ModulationADSL2Plus.
            Vdsl = vdsl;
            Adsl = adsl;
        }

        private string boolToString(bool val)
        {
            return val ? "true" : "false";
        }

        /// <summary>
        /// Writes one CoreXMLStruct element with fixed name, sn, ver and n attributes and all
        /// fourteen children in a fixed order. Each child is marked l="1" t="bool" and holds
        /// lowercase true or false, a form that Read parses back to the same flags.
        /// </summary>
        public void Write(Stream output)
        {
            var xml = @"<CoreXMLStruct name=""DSLProfileConfig"" sn=""T_xdsl_profile_config"" ver=""1.0"" n=""Profile"">" +
                       string.Format(@"<vdsl_8a l=""1"" t=""bool"">{0}</vdsl_8a>", boolToString(FlagsHelper.IsSet(Vdsl, VdslProfile.Profile8a))) +
                       string.Format(@"<vdsl_8b l=""1"" t=""bool"">{0}</vdsl_8b>", boolToString(FlagsHelper.IsSet(Vdsl, VdslProfile.Profile8b))) +
                       string.Format(@"<vdsl_8c l=""1"" t=""bool"">{0}</vdsl_8c>", boolToString(FlagsHelper.IsSet(Vdsl, VdslProfile.Profile8c))) +
                       string.Format(@"<vdsl_8d l=""1"" t=""bool"">{0}</vdsl_8d>", boolToString(FlagsHelper.IsSet(Vdsl, VdslProfile.Profile8d))) +
                       string.Format(@"<vdsl_12a l=""1"" t=""bool"">{0}</vdsl_12a>", boolToString(FlagsHelper.IsSet(Vdsl, VdslProfile.Profile12a))) +
                       string.Format(@"<vdsl_12b l=""1"" t=""bool"">{0}</vdsl_12b>", boolToString(FlagsHelper.IsSet(Vdsl, VdslProfile.Profile12b))) +
                       string.Format(@"<vdsl_17a l=""1"" t=""bool"">{0}</vdsl_17a>", boolToString(FlagsHelper.IsSet(Vdsl, VdslProfile.Profile17a))) +
                       string.Format(@"<vdsl_30a l=""1"" t=""bool"">{0}</vdsl_30a>", boolToString(FlagsHelper.IsSet(Vdsl, VdslProfile.Profile30a))) +
                       string.Format(@"<adsl_GDMT l=""1"" t=""bool"">{0}</adsl_GDMT>", boolToString(FlagsHelper.IsSet(Adsl, AdslModulation.ModulationGDMT))) +
                       string.Format(@"<adsl_GLite l=""1"" t=""bool"">{0}</adsl_GLite>", boolToString(FlagsHelper.IsSet(Adsl, AdslModulation.ModulationGLite))) +
                       string.Format(@"<adsl_T1413 l=""1"" t=""bool"">{0}</adsl_T1413>", boolToString(FlagsHelper.IsSet(Adsl, AdslModulation.ModulationT1413))) +
                       string.Format(@"<adsl_ADSL2 l=""1"" t=""bool"">{0}</adsl_ADSL2>", boolToString(FlagsHelper.IsSet(Adsl, AdslModulation.ModulationADSL2))) +
                       string.Format(@"<adsl_ADSL2Plus l=""1"" t=""bool"">{0}</adsl_ADSL2Plus>", boolToString(FlagsHelper.IsSet(Adsl, AdslModulation.ModulationADSL2Plus))) +
                       string.Format(@"<adsl_AnnexM l=""1"" t=""bool"">{0}</adsl_AnnexM>", boolToString(FlagsHelper.IsSet(Adsl, AdslModulation.ModulationAnnexM))) +
                       @"</CoreXMLStruct>";

            // Encoding.UTF8.GetBytes adds no byte-order mark; the bytes go to the stream's current
            // position and the stream is left open.
            var buffer = System.Text.Encoding.UTF8.GetBytes(xml);
            output.Write(buffer, 0, buffer.Length);
        }
        
        /// <summary>
        /// Requires the exact runtime type DslProfileConfig, so a derived instance never equals a
        /// base one, even with the same flags.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other == null || other.GetType() != typeof(DslProfileConfig))
                return false;

            if (object.ReferenceEquals(other, this))
                return true;

            return Equals(other as DslProfileConfig);
        }

        /// <summary>
        /// Two configs are equal when both flag sets match bit for bit.
        /// </summary>
        public bool Equals(DslProfileConfig other)
        {
            if (Vdsl != other.Vdsl)
                return false;
            if (Adsl != other.Adsl)
                return false;

            return true;
        }

        /// <summary>
        /// XORs the two enum hashes, so configs that are equal under Equals share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Vdsl.GetHashCode() ^ Adsl.GetHashCode();
        }
    }
    
    /// <summary>
    /// One DSL measurement snapshot: line type, timestamp, showtime and failure data per direction,
    /// per-tone arrays, modem strings and band status entries. It can be read from several binary
    /// layouts, chosen by a leading version number.
    /// </summary>
    public class DslRecord : IReadWrite
    {
        public enum ModemType
        {
            VDSL = 0,
            ADSL = 1,
            AUTO = 2
        }


        /// <summary>
        /// Byte widths passed to the fixed-width string reads and writes; each string field takes
        /// exactly this many bytes in the stream, whatever its text.
        /// </summary>
        private const int RecordIdLength = 32;
        private const int ModemStatusLength = 21;
        /// <summary>
        /// Number of double slots each tone array takes on disk: 5000 doubles, or 40000 bytes, per
        /// array. The four arrays therefore always take 160000 bytes, whatever tone count is
        /// stored.
        /// </summary>
        private const int DataLength = 5000;
        private const int ModemVersionLength = 32;
        private const int VendorIdLength = 32;
        private const int ProfileLength = 12;
        private const int MeasureLength = 16;
        /// <summary>
        /// Sized from NumBandStatus at construction, which gives 8 entries. Only the first
        /// BandStatusCount entries are filled by a Read and written by Write, and entries stay null
        /// until a Read creates them.
        /// </summary>
        public DslBandStatusRecord[] bandStatus;


        public DslBandStatusRecord BandStatusRecord { get; set; }

        public string Name { get; set; }

        public UInt16 Version { get; set; }

        public ModemType Type { get; set; }

        public DateTime DateTime { get; set; }

        public DslShowtimeRecord UpStreamShowtime { get; set; }

        public DslShowtimeRecord DownStreamShowtime { get; set; }

        public DslLineFailureRecord UpLineFailure { get; set; }

        public DslLineFailureRecord DownLineFailure { get; set; }



        /// <summary>
        /// Count of band status entries read and written. Read resets it to 7 and raises it to 8
        /// for versions 4, 5 and 0x105; it must not exceed bandStatus.Length.
        /// </summary>
        private int NumBandStatus = 8;

        /**************   FOR VERSION 261 RECORD TYPE **********/
        private List<DslRecord> recordLines;

        /// <summary>
        /// Set true only by the 0x103 and 0x105 paths, whose data is held in DslRecorLines rather
        /// than in this object's own fields.
        /// </summary>
        private bool isBondedModem = false;

        public bool IsBondedModem
        {
            get { return isBondedModem; }
            set { isBondedModem = value; }
        }
        
        public double[] BitsPerTone { get; set; }

        public double[] Snr { get; set; }

        public double[] Hlog { get; set; }

        public double[] Qln { get; set; }

        public string ModemVersion { get; set; }

        public string VendorId { get; set; }

        /// <summary>
        /// Reports how many band status entries the last Read used, 7 or 8, which can be fewer than
        /// the array behind the indexer holds.
        /// </summary>
        public int BandStatusCount
        {
            get { return NumBandStatus; }
        }

        /// <summary>
        /// Indexes bandStatus directly, so the valid range is the array's length (8 after
        /// construction), not BandStatusCount; an entry beyond the count read may be null.
        /// </summary>
        public DslBandStatusRecord this[int index]
        {
            get
            {
                return bandStatus[index];
            }
            set
            {
                bandStatus[index] = value;
            }
        }

        public DslBandStatusRecord[] DslBandStatus
        {
            get { return bandStatus; }
            set { bandStatus = value; }
        }


        public string PhyVer { get; set; }
        
        public int Length { get; set; }
    

        public string MeasureLengthString { get; set; }

        /// <summary>
        /// Time in seconds since modem startup or last data clear.
        /// </summary>
        public int LapseTime { get; set; }

        /// <summary>
        /// Child records filled by the 0x103 and 0x105 layouts. Read clears the list before filling
        /// it, so it holds at most the two records of the last such read.
        /// </summary>
        public List<DslRecord> DslRecorLines
        {
            get { return recordLines; }
            set { recordLines = value; }
        }

        public string Profile { get; set; }

        public string ModemStatus { get; set; }

        /// <summary>
        /// Allocates every tone array at the full DataLength and creates empty showtime and failure
        /// records, so a fresh record has 5000 zero tones per array; band status entries stay null
        /// until read.
        /// </summary>
        public DslRecord()
        {
            UpStreamShowtime = new DslShowtimeRecord();
            DownStreamShowtime = new DslShowtimeRecord();
            UpLineFailure = new DslLineFailureRecord();
            DownLineFailure = new DslLineFailureRecord();

            BitsPerTone = new double[DataLength];
            Snr = new double[DataLength];
            Hlog = new double[DataLength];
            Qln = new double[DataLength];
            bandStatus = new DslBandStatusRecord[NumBandStatus];

            recordLines = new List<DslRecord>();
        }

        /// <summary>
        /// Name is set before Read so that the first bonded child can copy it; a null stream leaves
        /// the default empty record.
        /// </summary>
        public DslRecord(Stream input, string name)
            : this()
        {
            Name = name;

            if (input != null)
                Read(input);
        }

        /// <summary>
        /// Reads the first UInt16 as the version and dispatches on it. Versions 3, 4 and 5 rewind
        /// and read a single record; 0x103 and 0x105 rewind and read up to two child records; 1
        /// reads the older padded layout; any other value continues after the version with ReadV2.
        /// NumBandStatus is reset to 7 first so that a previous read does not carry over.
        /// </summary>
        public void Read(Stream input)
        {
            NumBandStatus = 7;
            // The full stream length is taken here and later compared with the position to decide
            // whether a second child record follows, so the stream must support Length.
            int totalLength = (int)input.Length;
            isBondedModem = false;

            var reader = new BinaryReader(input);
            
            // The value is little-endian: first bytes 05 01 give 0x105 (261), and 03 01 give 0x103
            // (259).
            Version = reader.ReadUInt16();

            if (Version == 3)
            {
                // The single-record reader reads the version again itself, so the stream goes back
                // to offset 0; version 3 keeps 7 band status entries.
                input.Seek(0, SeekOrigin.Begin);
                ReadSingleRecord(input, reader);
                return;
            }

            if (Version == 0x105 /* 261 */)
            {
                // This layout carries 8 band status entries per child, and ReadV3 uses this
                // object's count for each child it fills.
                NumBandStatus = 8;  
                DslRecorLines.Clear();
                // The first child inherits Name and the bonded flag; the second child created
                // below gets neither.
                DslRecord record = new DslRecord();
                record.Name = Name;
                record.IsBondedModem = true;
                int currentPos = 0;
                isBondedModem = true;

                input.Seek(0, SeekOrigin.Begin);
                // Rewinding lets ReadV3 read the version again into the child; on success the
                // child is appended to DslRecorLines.
                ReadV3(input, currentPos, reader, record);
                currentPos = (int)input.Position;

                // A second child is read only if bytes remain after the first. Anything after a
                // second child is left unread, so at most two children result.
                if (totalLength - currentPos > 0)
                {
                    input.Seek(0,SeekOrigin.Current);
                    DslRecord record1 = new DslRecord();
                    ReadV3(input, currentPos, reader, record1);
                }
            }
            else if (Version == 0x103 /* 259 */)
            {
                // Same steps as the 0x105 path, but each child keeps 7 band status entries.
                DslRecorLines.Clear();
                DslRecord record = new DslRecord();
                record.Name = Name;
                record.IsBondedModem = true;
                int currentPos = 0;
                isBondedModem = true;

                input.Seek(0, SeekOrigin.Begin);
                ReadV3(input, currentPos, reader, record);
                currentPos = (int)input.Position;

                if (totalLength - currentPos > 0)
                {
                    input.Seek(0, SeekOrigin.Current);
                    DslRecord record1 = new DslRecord();
                    ReadV3(input, currentPos, reader, record1);
                }
            }
            else if (Version == 1)
            {
                // ReadV1 continues from the current position, just after the version, using its
                // own reader on the same stream.
                ReadV1(input);

            }
            else if (Version == 4 || Version == 5 /* Single Record */)
            {
                // Versions 4 and 5 carry 8 band status entries; version 3 above uses 7.
                NumBandStatus = 8; 
                input.Seek(0, SeekOrigin.Begin);
                ReadSingleRecord(input, reader);

            }
            else
            {
                // Any other version, including 0 and 2, is read as the layout that directly
                // follows the version, with 7 band status entries; ReadV2 does not catch its
                // exceptions.
                ReadV2(input, reader);
            }
        }

        /// <summary>
        /// Layout 1 differs from ReadV2 in three ways: a 4-byte pad after each showtime record,
        /// band status entries built as version 1 with a fixed count of 7, and a type correction at
        /// the end. Exceptions, such as a bad tone count, propagate to the caller.
        /// </summary>
        private void ReadV1(Stream input)
        {
            var reader = new BinaryReader(input);

            Type = (ModemType)reader.ReadInt32();
            // The 8 bytes are a Windows file time, which FromFileTime converts to local time.
            var buffer = reader.ReadBytes(8);
            var val = BitConverter.ToInt64(buffer, 0);
            DateTime = DateTime.FromFileTime(val);

            // read showtime records
            UpStreamShowtime = new DslShowtimeRecord(input);
            // Layout 1 stores 4 extra bytes after each showtime record; they are read and
            // discarded here.
            reader.ReadUInt32(); // padding

            DownStreamShowtime = new DslShowtimeRecord(input);
            reader.ReadUInt32(); // padding

            UpLineFailure = new DslLineFailureRecord(input);
            DownLineFailure = new DslLineFailureRecord(input);

            // line records
            var num = CheckToneCount(reader.ReadInt32());
            // Arrays are sized to the checked tone count; for example, 512 tones gives four
            // 512-element arrays.
            BitsPerTone = new double[num];
            Snr = new double[num];
            Hlog = new double[num];
            Qln = new double[num];

            // All 5000 slots are read even when fewer tones are stored, so the stream lands on the
            // next field. Only the first num values are kept: for 512 tones, 4488 values per array
            // are read and dropped.
            var tempBits = new double[DataLength];
            for (int i = 0; i < DataLength; ++i)
                tempBits[i] = reader.ReadDouble();
            Array.Copy(tempBits, 0, BitsPerTone, 0, num);

            for (int i = 0; i < DataLength; ++i)
                tempBits[i] = reader.ReadDouble();
            Array.Copy(tempBits, 0, Snr, 0, num);

            for (int i = 0; i < DataLength; ++i)
                tempBits[i] = reader.ReadDouble();
            Array.Copy(tempBits, 0, Hlog, 0, num);

            for (int i = 0; i < DataLength; ++i)
                tempBits[i] = reader.ReadDouble();
            Array.Copy(tempBits, 0, Qln, 0, num);

            // read modem info
            ModemVersion = reader.ReadString(ModemVersionLength);
            VendorId = reader.ReadString(32);

            int end = 7;

            // The entries are built as version 1, whatever version was read.
            for (var i = 0; i < end; ++i)
                bandStatus[i] = new DslBandStatusRecord(1, input);

            ModemStatus = reader.ReadString(ModemStatusLength);
            Profile = reader.ReadString(ProfileLength);

            // Runs last because the correction depends on the tone array length set above.
            FixVersion1Record();
        }

        /// <summary>
        /// Reads the layout that directly follows the version field into this object's own fields,
        /// creating NumBandStatus band entries with this record's version.
        /// </summary>
        private void ReadV2(Stream input, BinaryReader reader)
        {
            Type = (ModemType)reader.ReadInt32();
            var buffer = reader.ReadBytes(8);
            var val = BitConverter.ToInt64(buffer, 0);
            DateTime = DateTime.FromFileTime(val);

            // read showtime records
            UpStreamShowtime = new DslShowtimeRecord(input);
            DownStreamShowtime = new DslShowtimeRecord(input);

            UpLineFailure = new DslLineFailureRecord(input);
            DownLineFailure = new DslLineFailureRecord(input);

            // line records
            var num = CheckToneCount(reader.ReadInt32());
            BitsPerTone = new double[num];
            Snr = new double[num];
            Hlog = new double[num];
            Qln = new double[num];

            var tempBits = new double[DataLength];
            for (int i = 0; i < DataLength; ++i)
                tempBits[i] = reader.ReadDouble();
            Array.Copy(tempBits, 0, BitsPerTone, 0, num);

            for (int i = 0; i < DataLength; ++i)
                tempBits[i] = reader.ReadDouble();
            Array.Copy(tempBits, 0, Snr, 0, num);

            for (int i = 0; i < DataLength; ++i)
                tempBits[i] = reader.ReadDouble();
            Array.Copy(tempBits, 0, Hlog, 0, num);

            for (int i = 0; i < DataLength; ++i)
                tempBits[i] = reader.ReadDouble();
            Array.Copy(tempBits, 0, Qln, 0, num);

            // read modem info
            ModemVersion = reader.ReadString(ModemVersionLength);
            VendorId = reader.ReadString(VendorIdLength);

            // NumBandStatus is 7 on this path, as set by Read.
            for (int i = 0; i < NumBandStatus; ++i)
            {
                bandStatus[i] = new DslBandStatusRecord((int)Version, input);
            }
            
            ModemStatus = reader.ReadString(ModemStatusLength);
            Profile = reader.ReadString(ProfileLength);
        }

        /// <summary>
        /// Reads one record from the stream start, including the version. The trailing fields were
        /// added in later layouts and are read only while the stream has bytes left. Any exception,
        /// including an out-of-range tone count, is reported in a message box and leaves the fields
        /// read so far in place.
        /// </summary>
        private void ReadSingleRecord(Stream input, BinaryReader reader)
        {
            try
            {
                // Reads the version again because the caller rewound the stream to offset 0.
                Version = reader.ReadUInt16();
                Type = (ModemType)reader.ReadInt32();
                var buffer = reader.ReadBytes(8);
                var val = BitConverter.ToInt64(buffer, 0);
                DateTime = DateTime.FromFileTime(val);

                // read showtime records
                UpStreamShowtime = new DslShowtimeRecord(input);
                DownStreamShowtime = new DslShowtimeRecord(input);

                UpLineFailure = new DslLineFailureRecord(input);
                DownLineFailure = new DslLineFailureRecord(input);

                // line records
                var num = CheckToneCount(reader.ReadInt32());
                BitsPerTone = new double[num];
                Snr = new double[num];
                Hlog = new double[num];
                Qln = new double[num];

                var tempBits = new double[DataLength];
                for (int i = 0; i < DataLength; ++i)
                    tempBits[i] = reader.ReadDouble();
                Array.Copy(tempBits, 0, BitsPerTone, 0, num);

                for (int i = 0; i < DataLength; ++i)
                    tempBits[i] = reader.ReadDouble();
                Array.Copy(tempBits, 0, Snr, 0, num);

                for (int i = 0; i < DataLength; ++i)
                    tempBits[i] = reader.ReadDouble();
                Array.Copy(tempBits, 0, Hlog, 0, num);

                for (int i = 0; i < DataLength; ++i)
                    tempBits[i] = reader.ReadDouble();
                Array.Copy(tempBits, 0, Qln, 0, num);

                // read modem info
                ModemVersion = reader.ReadString(ModemVersionLength);
                VendorId = reader.ReadString(VendorIdLength);

                // The count comes from the caller: 7 for version 3, and 8 for versions 4 and 5.
                for (var i = 0; i < NumBandStatus; ++i)
                {
                    bandStatus[i] = new DslBandStatusRecord((int)Version, input);
                }

                // Each trailing field is checked on its own, so if the stream ends after any of
                // them, the later fields keep the values they had before this read.
                if (input.Length - input.Position > 0)
                {
                    ModemStatus = reader.ReadString(ModemStatusLength);
                }

                if (input.Length - input.Position > 0)
                {
                    Profile = reader.ReadString(ProfileLength);
                }

                if (input.Length - input.Position > 0)
                {
                    PhyVer = reader.ReadString(RecordIdLength);
                }

                if (input.Length - input.Position > 0)
                {
                    MeasureLengthString = reader.ReadString(MeasureLength);
                }

                if (input.Length - input.Position > 0)
                {
                    LapseTime = reader.ReadInt32();
                }
            }

            catch (Exception)
            {
                MessageBox.Show("Error in Parse Data");
            }
        }

        /// <summary>
        /// Fills the given child record, not this object, from the current stream position, and
        /// returns whether parsing finished without an exception. Unlike ReadSingleRecord,
        /// ModemStatus and Profile are read without a length check, so a child cut short before
        /// them fails.
        /// </summary>
        private bool ReadV3(Stream input, int currentPos, BinaryReader reader, DslRecord record)
        {
            bool success = true;
            try
            {
                record.Version = reader.ReadUInt16();
                record.Type = (ModemType)reader.ReadInt32();
                var buffer = reader.ReadBytes(8);
                var val = BitConverter.ToInt64(buffer, 0);
                record.DateTime = DateTime.FromFileTime(val);

                // read showtime records
                record.UpStreamShowtime = new DslShowtimeRecord(input);
                record.DownStreamShowtime = new DslShowtimeRecord(input);

                record.UpLineFailure = new DslLineFailureRecord(input);
                record.DownLineFailure = new DslLineFailureRecord(input);

                // line records
                var num = CheckToneCount(reader.ReadInt32());
                record.BitsPerTone = new double[num];
                record.Snr = new double[num];
                record.Hlog = new double[num];
                record.Qln = new double[num];

                var tempBits = new double[DataLength];
                for (int i = 0; i < DataLength; ++i)
                    tempBits[i] = reader.ReadDouble();
                Array.Copy(tempBits, 0, record.BitsPerTone, 0, num);

                for (int i = 0; i < DataLength; ++i)
                    tempBits[i] = reader.ReadDouble();
                Array.Copy(tempBits, 0, record.Snr, 0, num);

                for (int i = 0; i < DataLength; ++i)
                    tempBits[i] = reader.ReadDouble();
                Array.Copy(tempBits, 0, record.Hlog, 0, num);

                for (int i = 0; i < DataLength; ++i)
                    tempBits[i] = reader.ReadDouble();
                Array.Copy(tempBits, 0, record.Qln, 0, num);

                // read modem info
                record.ModemVersion = reader.ReadString(ModemVersionLength);
                record.VendorId = reader.ReadString(VendorIdLength);

                for (int i = 0; i < NumBandStatus; ++i)
                {
                    // The band entries use this object's Version (the value in the stream's first
                    // two bytes) and this object's NumBandStatus, not the child's own fields.
                    record.bandStatus[i] = new DslBandStatusRecord((int)Version, input);
                }

                record.ModemStatus = reader.ReadString(ModemStatusLength);
                record.Profile = reader.ReadString(ProfileLength);

                
                // Only these last three fields are optional. The check looks at the whole stream,
                // so for a first child it is true whenever more data follows, whether that data is
                // these fields or a second child.
                if (input.Length - input.Position > 0)
                {
                    record.PhyVer = reader.ReadString(RecordIdLength); 
                }
                
                if (input.Length - input.Position > 0)
                {
                    record.MeasureLengthString = reader.ReadString(MeasureLength);
                }

                if (input.Length - input.Position > 0)
                {
                    record.LapseTime = reader.ReadInt32(); 
                }
            }

            catch (Exception)
            {
                success = false;
                MessageBox.Show("Error in Parse Data");
            }

            // A failed child is dropped rather than added half-filled, so DslRecorLines holds only
            // fully parsed records.
            if (success)
            {
                recordLines.Add(record);
            }
            return success;
        }

        /// <summary>
        /// Writes the single-record form in this order: version, type, file time, the four
        /// direction records, tone count, the four arrays each zero-padded to DataLength, the modem
        /// strings, NumBandStatus band entries, ModemStatus and Profile, then 1024 zero bytes.
        /// PhyVer, MeasureLengthString, LapseTime and child records are not written, and each band
        /// entry up to BandStatusCount must be non-null.
        /// </summary>
        public void Write(Stream output)
        {
            var writer = new BinaryWriter(output);
            writer.Write(Version);
            // Type is written as four unsigned bytes; the readers take the same four bytes as a
            // signed Int32, so values 0 to 2 read back unchanged.
            writer.Write((UInt32)Type);
            // Stored as a Windows file time produced by ToFileTimeUtc.
            writer.Write(DateTime.ToFileTimeUtc());
            UpStreamShowtime.Write(output);
            DownStreamShowtime.Write(output);
            UpLineFailure.Write(output);
            DownLineFailure.Write(output);

            // The stored count is the length of BitsPerTone. Snr, Hlog and Qln are each padded
            // from their own length, and readers size all four arrays from this one count.
            writer.Write(BitsPerTone.Length);

            foreach (var val in BitsPerTone)
            {
                double value = (double)val;
                writer.Write(value);
            }
            // Pads each array to DataLength so it fills its fixed slot; for example, 512 tones are
            // followed by 4488 zero doubles.
            for (int i = 0; i < DataLength - BitsPerTone.Length; ++i)
                writer.Write(0.0);

            foreach (var val in Snr)
            {
                double value = (double)val;
                writer.Write(value);
            }
            for (int i = 0; i < DataLength - Snr.Length; ++i)
                writer.Write(0.0);

            foreach (var val in Hlog)
            {
                double value = (double)val;
                writer.Write(value);
            }
            for (int i = 0; i < DataLength - Hlog.Length; ++i)
                writer.Write(0.0);

            foreach (var val in Qln)
            {
                double value = (double)val;
                writer.Write(value);
            }
            for (int i = 0; i < DataLength - Qln.Length; ++i)
                writer.Write(0.0);

            writer.Write(ModemVersion, ModemVersionLength);
            writer.Write(VendorId, VendorIdLength);

            for (int i = 0; i < NumBandStatus; ++i)
            {
                bandStatus[i].Write(output);
            }
            writer.Write(ModemStatus, ModemStatusLength);
            writer.Write(Profile, ProfileLength);
            // Ends the record with 256 zero UInt32 values, which is 1024 bytes.
            for (int i = 0; i < (256); ++i)
            {
                writer.Write((UInt32)(0));
            }
        }

        /// <summary>
        /// Requires the exact runtime type DslRecord, then defers to the typed overload.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other == null || other.GetType() != typeof(DslRecord))
                return false;

            if (object.ReferenceEquals(other, this)) 
                return true;

            return Equals(other as DslRecord);
        }

        /// <summary>
        /// Compares the header, the four direction records, each tone array element by element, the
        /// modem strings and the band status entries in order. Name, PhyVer, MeasureLengthString,
        /// LapseTime, IsBondedModem and the child records are not compared.
        /// </summary>
        public bool Equals(DslRecord other)
        {
            if (Version != other.Version)
                return false;
            if (DateTime != other.DateTime)
                return false;
            if (Type != other.Type)
                return false;
            if (ModemStatus != other.ModemStatus)
                return false;
            if (!UpStreamShowtime.Equals(other.UpStreamShowtime))
                return false;
            if (!DownStreamShowtime.Equals(other.DownStreamShowtime))
                return false;
            if (!UpLineFailure.Equals(other.UpLineFailure))
                return false;
            if (!DownLineFailure.Equals(other.DownLineFailure))
                return false;
            if (!BitsPerTone.SequenceEqual(other.BitsPerTone))
                return false;
            if (!Snr.SequenceEqual(other.Snr))
                return false;
            if (!Hlog.SequenceEqual(other.Hlog))
                return false;
            if (!Qln.SequenceEqual(other.Qln))
                return false;
            if (ModemVersion != other.ModemVersion)
                return false;
            if (VendorId != other.VendorId)
                return false;
            if (!bandStatus.SequenceEqual(other.bandStatus))
                return false;
            if (Profile != other.Profile)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            // The arrays hash by content and a null string as 0, as Equals compares them.
            System.Collections.IEqualityComparer content = System.Collections.StructuralComparisons.StructuralEqualityComparer;
            // XORs a hash of each field that Equals compares, and of no others, so records that
            // are equal under Equals share a hash.
            return Version.GetHashCode() ^ DateTime.GetHashCode() ^ Type.GetHashCode() ^ content.GetHashCode(ModemStatus) ^ UpStreamShowtime.GetHashCode() ^ DownStreamShowtime.GetHashCode() ^
                UpLineFailure.GetHashCode() ^ DownLineFailure.GetHashCode() ^ content.GetHashCode(BitsPerTone) ^ content.GetHashCode(Snr) ^ content.GetHashCode(Hlog) ^ content.GetHashCode(Qln) ^ content.GetHashCode(ModemVersion) ^
                content.GetHashCode(VendorId) ^ content.GetHashCode(bandStatus) ^ content.GetHashCode(Profile);
        }

        /// <summary>
        /// Accepts 0 to DataLength inclusive: 5000 passes, while 5001 or -1 throws
        /// InvalidDataException, before any array is sized or copied from the count.
        /// </summary>
        private static int CheckToneCount(int num)
        {
            if (num < 0 || num > DataLength)
                throw new InvalidDataException("Invalid tone count.");
            return num;
        }

        /// <summary>
        /// Called only from ReadV1. For example, a VDSL record with 512 tones becomes ADSL, while
        /// one with 513 tones stays VDSL; ADSL and AUTO records are left as they are.
        /// </summary>
        private void FixVersion1Record()
        {   
            // Record type 0 with at most 512 bins is really ADSL
            if (Type == ModemType.VDSL && BitsPerTone.Length <= 512)
                Type = ModemType.ADSL;
        }
    }



    /// <summary>
    /// Rates, line quality figures and delay for one direction of a showtime, stored as a 52-byte
    /// block: two UInt32 rates, five doubles and a UInt32 delay.
    /// </summary>
    public class DslShowtimeRecord : IReadWrite
    {
        /// <summary>
        /// unit: bytes/sec
        /// </summary>
        public UInt64 LinkRate { get; set; }

        /// <summary>
        /// theoretical max rate
        /// unit: bytes/sec
        /// </summary>
        public UInt64 MaxRate { get; set; }

        public double Capacity { get; set; }

        public double SnrMargin { get; set; }

        public double Power { get; set; }

        public double Attenuation { get; set; }

        public double Inp { get; set; }

        public UInt64 IntDelay { get; set; }

        /// <summary>
        /// Leaves every field at zero.
        /// </summary>
        public DslShowtimeRecord()
        {
        }

        public DslShowtimeRecord(Stream input) 
        {
            Read(input);
        }

        /// <summary>
        /// Reads the 52-byte block from the current position. The three UInt64 fields are filled
        /// from 32-bit values, so after a read they never exceed uint.MaxValue.
        /// </summary>
        public void Read(Stream input)
        {
            var reader = new BinaryReader(input);
            LinkRate = reader.ReadUInt32();
            MaxRate = reader.ReadUInt32();
            Capacity = reader.ReadDouble();
            SnrMargin = reader.ReadDouble();
            Power = reader.ReadDouble();
            Attenuation = reader.ReadDouble();
            Inp = reader.ReadDouble();
            IntDelay = reader.ReadUInt32();
        }

        public void Write(Stream output)
        {
            var writer = new BinaryWriter(output);
            // Each UInt64 field is cast to UInt32 and written as 4 bytes, the same width Read
            // takes.
            writer.Write((UInt32)LinkRate);
            writer.Write((UInt32)MaxRate);
            writer.Write(Capacity);
            writer.Write(SnrMargin);
            writer.Write(Power);
            writer.Write(Attenuation);
            writer.Write(Inp);
            writer.Write((UInt32)IntDelay);
        }

        /// <summary>
        /// Requires the exact runtime type DslShowtimeRecord, then compares field by field.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other == null || other.GetType() != typeof(DslShowtimeRecord))
                return false;

            if (object.ReferenceEquals(other, this))
                return true;

            return Equals(other as DslShowtimeRecord);
        }

        /// <summary>
        /// Uses plain equality on each field, so the doubles must match exactly.
        /// </summary>
        public bool Equals(DslShowtimeRecord other)
        {
            if (LinkRate != other.LinkRate)
                return false;
            if (MaxRate != other.MaxRate)
                return false;
            if (Capacity != other.Capacity)
                return false;
            if (SnrMargin != other.SnrMargin)
                return false;
            if (Power != other.Power)
                return false;
            if (Attenuation != other.Attenuation)
                return false;
            if (Inp != other.Inp)
                return false;
            if (IntDelay != other.IntDelay)
                return false;

            return true;
        }

        /// <summary>
        /// XORs the hashes of all eight fields, the same ones that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            var val = LinkRate;
            return val.GetHashCode() ^ MaxRate.GetHashCode() ^ Capacity.GetHashCode() ^ SnrMargin.GetHashCode() ^
                Power.GetHashCode() ^ Attenuation.GetHashCode() ^ Inp.GetHashCode() ^ IntDelay.GetHashCode();
        }
    }
}
