using System.IO;

namespace FentaTra {
    /// <summary>
    /// Data structure that defines a single spectral record to be used when saving to file.
    /// The structure has a 126-byte header followed by an array of floating point values.
    /// The bytes order is defined in the below table:
    ///  File offset
    ///  (bytes)     Description
    ///    0         16-bit word containing Data version
    ///      2       32-byte char array containing Test id
    ///      34      32-byte char array containing Timestamp
    ///      66      32-byte char array containing Serial number
    ///      98      enum defining test type (noise, stress)
    ///     102      enum defining filter type (VF, no filter)
    ///     106      enum defining termination mode (Rt100, Rt600)
    ///     110      16-bit word containing number of data points in each buffer
    ///     112      16-bit word containing number of buffers in record
    ///     114      32-bit floating point value containing sampling frequency
    ///     118      32-bit floating point value containing preamp gain
    ///     122      32-bit int value containing length of data buffer
    ///     126+     32-bit floating point value containing data
    /// </summary>
    public class SpectralRecord {
        /// <summary>
        /// Values below stay in place until a load overwrites them, so a record whose load stops
        /// early keeps these defaults or its earlier values.
        /// </summary>
        private ushort version;
        private string testId = "";
        private System.DateTime dt;
        private string serNum = "";
        private SkTest testType;

        /// <summary>
        /// Only one of the two filter fields is filled by a load: version 2 records set filterV2,
        /// and all others set filter.
        /// </summary>
        private Filter filter = Filter.Filter_V;
        private FilterV2 filterV2 = FilterV2.Filter_V17;

        private TerminationMode termMode = TerminationMode.TermMode_100_Ohms;

        private ushort dpCnt;
        private ushort arrayCnt;
        private float sampleFrq;
        private float gain;
        private uint length;
        private float[] fData;
        private float[] fPeakData;

        public SpectralRecord() {
        }

        /// <value>
        /// Value that denotes the data version
        /// For use in data storage in the "future-proof" event it is encessary to 
        /// distinguish different stored data.
        /// </value>
        public ushort DataVersion {
            get { return version; }
            set { version = value; }
        }

        public string Name {
            // The date part uses DateTime.ToString with the current thread culture, which
            // StringManager may change, so the same record can give a different Name after a
            // language switch.
            get { return testId + " - " + dt.ToString(); }
        }

        /// <value>
        /// Date and time of the test as a DateTime type.
        /// </value>
        public System.DateTime TestDate {
            get { return dt; }
            set { dt = value; }
        }

        /// <value>
        /// String value that contains the user-defined name for the test.
        /// </value>
        public string TestId {
            get { return testId; }
            set { testId = value; }
        }

      
        /// <value>
        /// String value that contains the serial number of the device that the test was performed with.
        /// </value>
        public string SerialNumber {
            get { return serNum; }
            set { serNum = value; }
        }

        /// <value>
        /// Enumerator value that defines the filter that was used for the test.
        /// </value>
        public Filter Filter {
            get { return filter; }
            set { filter = value; }
        }

        public string FilterText() {
            return EnumDescription.GetDescription(filter);
        }

        public static string FilterText(Filter f) {
            return EnumDescription.GetDescription(f);
        }

        public FilterV2 FilterV2 {
            get { return filterV2; }
            set { filterV2 = value; }
        }

        public string FilterV2Text() {
            return EnumDescription.GetDescription(filterV2);
        }

        public static string FilterText(FilterV2 f) {
            return EnumDescription.GetDescription(f);
        }

        /// <value>
        /// Enumerator value that defines the termination mode that was used for the test.
        /// </value>
        public TerminationMode TerminationMode {
            get { return termMode; }
            set { termMode = value; }
        }

        /// <summary>
        /// Returns a string that identifies the termination mode of the spectral record.
        /// </summary>
        public string TerminationModeText(bool useOhmsText) {
            return Utility.TerminationModeText(this.TerminationMode, useOhmsText);
        }

        /// <value>
        /// Enumerator value that defines the test type performed.
        /// Currently defined test types are Noise and Stress.
        /// </value>
        public SkTest TestType {
            get { return testType; }
            set { testType = value; }
        }

        /// <summary>
        /// Returns the display string for the Test type
        /// </summary>
        /// <returns>Test type display string</returns>
        public string TestTypeText() {
            string result = "";

            SkTest t = this.testType;
            // To keep the display consisten, map V2 NOS to V1 NOS.
            if (DataVersion == 2) t = t + 1;
            switch (t) {
                case SkTest.SkSpectralNoise:
                    result = StringManager.GetString("IDS_NOISE");
                    break;
                case SkTest.SkSpectralPI:
                    result = StringManager.GetString("IDS_SD_POWER_INFLUENCE");
                    break;
                case SkTest.SkSpectralStress:
                    result = StringManager.GetString("IDS_AT_STRESS");
                    break;
            }
            return result;
        }

        /// <value>
        /// Unsigned 16-bit integer value which contains the number of data points in each data buffer.
        /// </value>
        public ushort DataPointCount {
            get { return dpCnt; }
            set { dpCnt = value; }
        }

        /// <value>
        /// Unsigned 16-bit integer value which contains the number of individual data buffers
        /// that were collected in the test.
        /// </value>
        public ushort ArrayCnt {
            get { return arrayCnt; }
            set { arrayCnt = value; }
        }
        /// <value>
        /// Floating point value that defines the sampling frequency the test was performed at.
        /// </value>
        public float SamplingFrequency {
            get { return sampleFrq; }
            set { sampleFrq = value; }
        }
        public string SamplingFrequencyText() {
            // The frequency uses the current culture's number format, so a decimal separator can
            // be a comma, e.g. "1,5 Hz" under de-DE.
            return string.Format("{0} {1}", sampleFrq, StringManager.GetString("IDS_HERTZ_ABBR"));
        }
        /// <value>
        /// Floating point value that defines the preamp gain the test was performed at.
        /// </value>
        public float Gain {
            get { return gain; }
            set { gain = value; }
        }

        /// <summary>
        /// Returns the gain in string format. It is stored internally as a float with X at the end
        /// to be more compatible with legacy stream processing.
        /// </summary>
        /// <returns>A string representing the gain, 1x - 8x, in integer values.</returns>
        public string GainText() {
            // The float is formatted with the current culture, e.g. gain 4 gives "4X" and gain 2.5
            // gives "2.5X" or "2,5X".
            string a = string.Format("{0}X", gain);
            return a;
        }


        /// <value>
        /// Unsigned 32-bit integer value defining the length of the data array.
        /// </value>
        public uint Length {
            get { return length; }
            set { length = value; }
        }

        /// <value>
        /// Single-dimensional array of floating point values that defines
        /// the data buffer.
        /// </value>
        public float[] Data {
            get { return fData; }
            set { fData = value; }
        }

        public float[] PeakData {
            get { return fPeakData; }
            set { fPeakData = value; }
        }

        /// <summary>
        /// Returns false when the file does not exist or its record does not parse in full. A
        /// failure to open the file throws from the FileStream constructor instead of returning
        /// false.
        /// </summary>
        public bool LoadRecord(string fileName) {
            System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
            if (!fi.Exists) {
                return false;
            }
            System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            if (fs == null) {
                return false;
            }
            System.IO.BinaryReader br = new System.IO.BinaryReader(fs, System.Text.Encoding.ASCII);
            if (br == null) {
                return false;
            }
            bool loaded = LoadRecord(br);
            br.Close();
            fs.Close();

            return loaded;

        }

        /// <summary>
        /// Loads the object from a buffer containing a stored binary file.
        /// Used when loading a stored test from an unit.
        /// </summary>
        /// <param name="rcdBuf">A byte buffer containing a stored binary file</param>
        /// <returns> True if the buffer was successfully parsed, false if parsing did not occur </returns>
        public bool LoadRecord(byte[] rcdBuf) {
            // A null or empty buffer returns false, and so does a record that does not parse in
            // full.
            if (rcdBuf == null || rcdBuf.Length == 0) return false;
            System.IO.MemoryStream ms = new System.IO.MemoryStream(rcdBuf);
            System.IO.BinaryReader br = new System.IO.BinaryReader(ms, System.Text.Encoding.ASCII);
            if (br == null) {
                return false;
            }
            bool loaded = LoadRecord(br);
            br.Close();
            ms.Close();
            return loaded;
        }

        /// <summary>
        /// Fields are read strictly in the header table's order and sizes, so reordering any read
        /// shifts every later field. Each enum takes 4 bytes and the strings take 32 bytes each.
        /// Fields read before a failure keep their new values and later ones keep their previous
        /// values; a failure returns false.
        /// </summary>
        private bool LoadRecord(System.IO.BinaryReader br) {
            try {
                byte[] buffer = new byte[32];

                // file parsing code
                version = br.ReadUInt16();
                buffer = br.ReadBytes(32);
                testId = Utility.GetStringFromBytes(buffer, 0, 32);
                buffer = br.ReadBytes(32);
                dt = Utility.GetDateTimeFromBytes(buffer, 0, 32);
                buffer = br.ReadBytes(32);
                serNum = Utility.GetStringFromBytes(buffer, 0, 32);
                testType = (SkTest)br.ReadInt32();
                // Version 2 stores its filter in FilterV2 and leaves Filter untouched.
                if (DataVersion == 2) { 
                    this.FilterV2 = (FilterV2)br.ReadInt32();
                } else {
                    filter = (Filter)br.ReadInt32();
                }
                termMode = (TerminationMode)br.ReadInt32();
                dpCnt = br.ReadUInt16();
                arrayCnt = br.ReadUInt16();
                sampleFrq = br.ReadSingle();
                gain = br.ReadSingle();
                length = br.ReadUInt32();

                // Version 2 processes length for unpacking the data below. 
                // Unpacked array needs to be the full length of all the arrays 
                // concatenated. 
                uint dataArrayLength = length;
                if (version == 2) {
                    // A zero buffer count would divide by zero, so the load stops here with Data
                    // and PeakData unchanged.
                    if (arrayCnt == 0) {
                        return false;
                    }
                    dataArrayLength = dataArrayLength / arrayCnt;
                }

                // The data points must actually be present in the remaining input.
                long remaining = br.BaseStream.Length - br.BaseStream.Position;
                if (remaining < 0 || dataArrayLength > remaining / sizeof(float)) {
                    return false;
                }

                fData = new float[dataArrayLength];
                for (int x = 0; x < dataArrayLength; x++)
                    fData[x] = br.ReadSingle();

                // The peak buffer is read only when there are exactly two buffers. Its size is not
                // checked against the remaining input, so a short stream throws, the catch below
                // ends the load with false, and PeakData is left partly filled.
                if (version == 2 && arrayCnt == 2) {
                    fPeakData = new float[dataArrayLength];
                    for (int x = 0; x < dataArrayLength; x++)
                        fPeakData[x] = br.ReadSingle();
                }
            } catch (System.Exception) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a string formatted such that it can be inserted into a CSV file.
        /// </summary>
        /// <returns> The values of the spectral record in a string format </returns>
        public string CsvString() {
            // Rows are CRLF-separated "label,value" pairs. The index rows run over the values Data
            // holds (Length / ArrayCount of them for version 2). Values use
            // the ".##" format, e.g. 0.456 gives ".46" and 12 gives "12".
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(
                string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_HDR_TEST"), testId));
            sb.Append(
                string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SD_DATE"), dt.ToShortDateString()));
            sb.Append(
                string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SD_TIME"), dt.ToShortTimeString()));
            sb.Append(
                string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SN_TXT"), serNum));
            sb.Append("\r\n");
            sb.Append(string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_TEST_TYPE"), TestTypeText()));
            sb.Append(string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SCRIPT_IMP_FILTER"), DataVersion == 2 ? FilterV2Text() : FilterText()));
            sb.Append(
                string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_IMP_TERM_MODE"), TerminationModeText(true)));
            sb.Append(
                string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_FRQ_TXT"), SamplingFrequencyText()));
            sb.Append(
                string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_GAIN_LEFT1"), GainText()));
            sb.Append(
                string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SD_NUMBER_DATAPOINTS"), length));
            sb.Append("\r\n");
            sb.Append(
                string.Format("{0},{1}\r\n", StringManager.GetString("IDS_SD_INDEX"), StringManager.GetString("IDS_HDR_VAL")));
            for (int i = 0; i < fData.Length; i++) {
                sb.Append(
                    string.Format("{0},{1:.##}\r\n", i, fData[i]));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Returns a string formatted such that it can be inserted into a relatively readable text file.
        /// </summary>
        /// <returns> The values of the spectral record in a string format </returns>
        public override string ToString() {
            // Same content as CsvString laid out as fixed-width text, with labels left-aligned in
            // 30 columns.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("\r\n");
            sb.Append("=========================================================================\r\n");
            sb.Append(
                string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_HDR_TEST"), testId));
            sb.Append(
                string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_DATE"), dt.ToShortDateString()));
            sb.Append(
                string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_TIME"), dt.ToShortTimeString()));
            sb.Append(
                string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SN_TXT"), serNum));
            sb.Append("-------------------------------------------------------------------------\r\n");
            sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_TEST_TYPE"), TestTypeText()));
            sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SCRIPT_IMP_FILTER"), DataVersion == 2 ? FilterV2Text() : FilterText()));
            sb.Append(
                string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_IMP_TERM_MODE"), TerminationModeText(true)));
            sb.Append(
                string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_FRQ_TXT"), SamplingFrequencyText()));
            sb.Append(
                string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_GAIN_LEFT1"), GainText()));
            sb.Append(
                string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_NUMBER_DATAPOINTS"), length));
            sb.Append("-------------------------------------------------------------------------\r\n");
            sb.Append(
                string.Format("{0,10} {1,10}\r\n", StringManager.GetString("IDS_SD_INDEX"), StringManager.GetString("IDS_HDR_VAL")));
            for (int i = 0; i < fData.Length; i++) {
                sb.Append(
                    string.Format("{0,10} {1,10:.##}\r\n", i, fData[i]));
            }
            sb.Append("=========================================================================\r\n");
            return sb.ToString();
        }
    }
}
