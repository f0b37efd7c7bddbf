using System;
using System.IO;
using System.Linq;
using System.Text;

namespace FentaTra
{
    /// <summary>
    /// The trace arrays stay null until a Set method or a loader assigns them; the other fields
    /// have usable defaults. One instance can be loaded more than once, and each load overwrites
    /// only the fields its layout carries, so a string whose stored length is zero keeps its
    /// earlier value.
    /// </summary>
    public class TdrRecord : ITdrRecord
    {
        #region constants
        /// <summary>
        /// Fixed length of the main and supplementary traces in every reader that stores no point
        /// count: 320 points of two bytes, so each trace block is 640 bytes. Only the version 5/6
        /// reader takes the length from the file.
        /// </summary>
        public const int TdrTraceDataPoints = 320;	//Always 320 (640 bytes)
        /// <summary>
        /// Length of each step trace when read from file: 4000 points, an 8000-byte block; the
        /// writers emit whatever length the array holds.
        /// </summary>
        public const int TdrTrace4KDataPoints = 4000;	//Always 4000 (8000 bytes)
        /// <summary>
        /// Also sizes the dataEvents table, so at most ten trace events fit; LoadData rejects a
        /// larger stored count and PopulateTdrFields caps it.
        /// </summary>
        public const int STEPTDR_EVENTSZ = 10;		//Number of bytes for each event (2+4+4).
        /// <summary>
        /// In the older layout version 1 has no step-trace block, version 2 adds it and version 3
        /// and later add trace events. Versions 5 and 6 use the newer layout, and only version 5
        /// carries the TV220 event table and the optional iPower tail.
        /// </summary>
        public const int TDR_TRACE_VERSION_1 = 1;
        public const int TDR_TRACE_VERSION_2 = 2;
        public const int TDR_TRACE_VERSION_3 = 3;
        public const int TDR_TRACE_VERSION_4 = 4;
        public const int TDR_TRACE_VERSION_5 = 5;
        public const int TDR_TRACE_VERSION_6 = 6;

        public const int TDR_TRACE_VERSION_CURRENT = 4;
        /// <summary>
        /// Fixed width of each text field in the layout written by SaveDataOrig and read by
        /// LoadDataOrig and PopulateTdrFieldsOrig; shorter text is padded with NULs.
        /// </summary>
        public const int SKPLUS_STR_SIZE = 32;
        /// <summary>
        /// Fixed width of the cable name and diameter fields in the companion layout used by
        /// SaveDataSup, LoadDataSup and PopulateTdrFieldsSup.
        /// </summary>
        public const int MAX_PATH = 260;
        #endregion

        /// <summary>
        /// Stored only in the version 5 tail, directly after iPower; it is read only when exactly
        /// four bytes remain after iPower, and otherwise keeps its previous value.
        /// </summary>
        private float locationIDX = 0;
        /// <summary>
        /// -1 means the record has no iPower. SaveData writes iPower and locationIDX only when the
        /// value is above -1, and PopulateTdrFieldsVer5 restores -1 when the buffer ends right
        /// after the event table.
        /// </summary>
        private float iPower = -1;
        /// <summary>
        /// Test time shown in the CSV and the report. PopulateTdrFieldsVer5 converts it to local
        /// time, while dt0 keeps the decoded value; the older layout saves this field as text.
        /// </summary>
        private DateTime dt;
        /// <summary>
        /// Assigned only by PopulateTdrFieldsVer5, then read by Name and written by SaveData in the
        /// version 5/6 layout; records from other readers keep the default DateTime here.
        /// </summary>
        private DateTime dt0;
        /// <summary>
        /// Start and stop positions in the unit given by xunit. The older layouts store them
        /// directly, while the version 5 reader derives them from the nanosecond range and the
        /// propagation velocity.
        /// </summary>
        private float xMinVal;
        private float xMaxVal;
        /// <summary>
        /// Nanosecond range carried only by the version 5/6 layout; the view pair is loaded and
        /// saved but not otherwise used in this class.
        /// </summary>
        private float xMinValNs;
        private float xMaxValNs;
        private float xViewMaxValNs;
        private float xViewMinValNs;
        /// <summary>
        /// vertOffset and cableLoss are stored only in the version 5/6 layout, between the velocity
        /// and the unit word.
        /// </summary>
        private float vertOffset;
        private float cableLoss;
        private ushort traceAvgs;
        private ushort pulseWidth;
        /// <summary>
        /// Written right after the version word in the version 5/6 layout, where tdrTestType is not
        /// stored at all.
        /// </summary>
        private ushort TV220TestType;
        private string testId = "";
        private string serNum = "";
        /// <summary>
        /// Velocity of propagation as a fraction, 0.667 until a loader overwrites it; the exports
        /// show it through ConvertFromVpStr with VpUnit.PercentC.
        /// </summary>
        private float fvop = 0.667f;
        private string cableName = "";
        private string cableDia = "";
        /// <summary>
        /// 1 reads as metres, and any other value as feet, through DataUnit.
        /// </summary>
        private ushort xunit;
        private ushort version;
        private ushort tdrTestType;
        private ushort gainLevel;
        /// <summary>
        /// Supplementary traces besides the main one, 0 to 2; the older-layout loaders set it to
        /// numTraces - 1, and the companion loaders read it directly.
        /// </summary>
        private ushort numSupTraces; // 0 based
        /// <summary>
        /// Counts the main trace as well, so after the older-layout loaders it equals numSupTraces
        /// + 1; a new record starts at 1.
        /// </summary>
        private ushort numTraces = 1; // 1 based main trace(1) + sup traces(0,1,or 2)
        private ushort num4KTraces;
        private ushort numTraceEvents;
        /// <summary>
        /// Each trace array stays null until a Set method or a loader assigns it, and the exports
        /// and writers read its Length without checking for null.
        /// </summary>
        private short[] dataPoints = null;
        private short[] dataPointsSup1 = null;
        private short[] dataPointsSup2 = null;
        /// <summary>
        /// Three slots for step traces; Num4KTraces tells how many are filled, and no loader fills
        /// more than these three.
        /// </summary>
        private short[][] data4K = new short[3][];
        /// <summary>
        /// Ten slots (STEPTDR_EVENTSZ), each null until a loader creates its entry.
        /// </summary>
        private TraceEvents[] dataEvents = new TraceEvents[STEPTDR_EVENTSZ];
        private ushort numTV220Events;
        /// <summary>
        /// Written after the trace data in the version 5/6 layout, for version 6 too, although only
        /// version 5 follows it with an event table.
        /// </summary>
        private ushort eventdBLimit;
        /// <summary>
        /// Sixteen slots; the version 5 reader throws InvalidDataException for a larger stored
        /// count, and its own catch block absorbs that, leaving numTV220Events unchanged.
        /// </summary>
        private TV220Event[] tdrTV220Events = new TV220Event[16];

        #region Parameterless Constructor
        /// <summary>
        /// Leaves every field at its declared default; callers fill the record through properties,
        /// Set methods or a loader.
        /// </summary>
        public TdrRecord()
        {
        }
        #endregion
        public float IPower { get { return iPower; } set { iPower = value; } }
        public float LocationIDX { get { return locationIDX; } set { locationIDX = value; } }
        /// <summary>
        /// Formats one main-trace point; it throws when dataPoints is still null or i is outside 0
        /// to Length - 1.
        /// </summary>
        public string GetDataPoints(int i)
        {
            string s;
            s = dataPoints[i].ToString();
            return s;
        }

        /// <summary>
        /// Builds comma-separated export text: label and value pairs for the header, the version 5
        /// TV220 block, then one index and value section per trace present and finally the trace
        /// event table. Rows end in CR LF and sections are separated by blank lines. Labels come
        /// from StringManager, so the text follows the current language.
        /// </summary>
        public string CsvString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_HDR_TEST"), testId));
            sb.Append(string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SD_DATE"), dt.ToShortDateString()));
            sb.Append(string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SD_TIME"), dt.ToShortTimeString()));
            sb.Append(string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SN_TXT"), serNum));
            sb.Append("\r\n");
            sb.Append(string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_TEST_TYPE"), TdrTestTypeText()));
            sb.Append(string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_GAIN_LEFT1"), GainLevel));
            sb.Append(string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_CABLE_TYPE1"), CableName));
            sb.Append(string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_DIAMETER"), CableDia));
            sb.Append(string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_VP"), SidekickDesktopSettings.ConvertFromVpStr(VelocityOfPropagation, VpUnit.PercentC)));
            // Start and stop are converted from DataUnit to the display unit and formatted with
            // "#", which rounds to a whole number: 12.6 prints as 13 and 0 prints as an empty
            // string.
            sb.Append(string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_START"), SidekickDesktopSettings.ConvertFromLength(X_MinValue, DataUnit).ToString("#") + " " + SidekickDesktopSettings.GetDefaultLengthUnit()));
            sb.Append(string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_STOP"), SidekickDesktopSettings.ConvertFromLength(X_MaxValue, DataUnit).ToString("#") + " " + SidekickDesktopSettings.GetDefaultLengthUnit()));
            // Only version 5 records print the dB limit and the TV220 table; version 6 records
            // carry the limit but it is not exported.
            if(version == TDR_TRACE_VERSION_5)
            {
                sb.AppendFormat("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SD_TV220_EVTDBLIMIT"), EventdBLimit);
                sb.AppendFormat("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SD_TV220_EVENTS"), NumTV220Events);
                sb.Append("\r\n");
                if (NumTV220Events > 0)
                {
                    sb.AppendFormat("{0},{1},{2},{3}\r\n", StringManager.GetString("IDS_SD_TV220_EVT_INDEX"), StringManager.GetString("IDS_SD_TV220_EVT_LOC"), StringManager.GetString("IDS_SD_TV220_EVT_TYPE"), StringManager.GetString("IDS_SD_TV220_EVT_LOSS"));
                    // The index column here starts at 0, while the trace event table further down
                    // numbers its rows from 1.
                    for (int i = 0; i < NumTV220Events; i++)
                    {
                        // The return loss is stored in tenths of a dB: a stored 125 is exported as 12.5.
                        sb.AppendFormat("{0},{1},{2},{3}\r\n", i, TdrTV220Events[i].EventLocation, TdrTV220Events[i].EventType.ToString(), (TdrTV220Events[i].ReturnLoss / 10.0F));
                    }
                }
                sb.Append("\r\n");
            }

            // Main trace
            if (NumTraces >= 1)
            {
                sb.Append(StringManager.GetString("IDS_SD_TRACE") + " 1\r\n");
                sb.Append(string.Format("{0},{1}\r\n", StringManager.GetString("IDS_SD_INDEX"), StringManager.GetString("IDS_HDR_VAL")));
                // The loop runs over the array length, not a stored count, so a trace of any
                // length is exported in full.
                int cnt = dataPoints.Length;
                for (int i = 0; i < cnt; i++)
                {
                    sb.Append(string.Format("{0},{1}\r\n", i, dataPoints[i]));
                }
                sb.Append("\r\n\r\n");
            }

            // Sup trace 1
            if (NumSupTraces > 0)
            {
                sb.Append(StringManager.GetString("IDS_SD_TRACE") + " 2\r\n");
                sb.Append(string.Format("{0},{1}\r\n", StringManager.GetString("IDS_SD_INDEX"), StringManager.GetString("IDS_HDR_VAL")));
                // Supplementary sections follow NumSupTraces: 1 prints trace 2, and 2 prints
                // traces 2 and 3; the matching arrays must be filled.
                int cnt = DataPointsSup1.Length;
                for (int i = 0; i < cnt; i++)
                {
                    sb.Append(string.Format("{0},{1}\r\n", i, DataPointsSup1[i]));
                }
                sb.Append("\r\n\r\n");
            }

            // Sup trace 2
            if (NumSupTraces > 1)
            {
                sb.Append(StringManager.GetString("IDS_SD_TRACE") + " 3\r\n");
                sb.Append(string.Format("{0},{1}\r\n", StringManager.GetString("IDS_SD_INDEX"), StringManager.GetString("IDS_HDR_VAL")));
                int cnt = DataPointsSup2.Length;
                for (int i = 0; i < cnt; i++)
                {
                    sb.Append(string.Format("{0},{1}\r\n", i, DataPointsSup2[i]));
                }
                sb.Append("\r\n\r\n");
            }

            // 4K traces
            if (Num4KTraces > 0)
            {
                // Step traces are numbered from 1 in their section headers while their rows index
                // from 0.
                for (ushort j = 0; j < Num4KTraces; j++)
                {
                    sb.Append(StringManager.GetString("IDS_STEP") + " " + StringManager.GetString("IDS_SD_TRACE") + " " + (j + 1).ToString() + "\r\n");
                    sb.Append(string.Format("{0},{1}\r\n", StringManager.GetString("IDS_SD_INDEX"), StringManager.GetString("IDS_HDR_VAL")));
                    int cnt = data4K[j].Length;
                    for (int i = 0; i < cnt; i++)
                    {
                        sb.Append(string.Format("{0},{1}\r\n", i, data4K[j][i]));
                    }
                    sb.Append("\r\n\r\n");
                }
            }

            // Events
            if (NumTraceEvents > 0)
            {
                sb.Append(StringManager.GetString("IDS_EVENT_DETECTION") + "\r\n");
                sb.Append(string.Format("{0},{1},{2}\r\n",
                    StringManager.GetString("IDS_SD_EVENT"),
                    StringManager.GetString("IDS_SD_TYPE"),
                    StringManager.GetString("IDS_SD_LOCATION")));
                // Each row shows the type name from Utility.TraceEventTypeText and the stored
                // location as it is, with no unit conversion.
                for (ushort j = 0; j < NumTraceEvents; j++)
                {
                    sb.Append(string.Format("{0},{1},{2}\r\n",
                        j + 1,
                        Utility.TraceEventTypeText(dataEvents[j].EventType),
                        dataEvents[j].EventLocation));
                }
                sb.Append("\r\n");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Same content and order as CsvString, laid out as a fixed-width text report between rule
        /// lines: labels are left-aligned in 30 columns and trace rows are right-aligned in two
        /// 10-column fields.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("\r\n");
            sb.Append("=========================================================================\r\n");
            sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_HDR_TEST"), testId));
            sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_DATE"), dt.ToShortDateString()));
            sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_TIME"), dt.ToShortTimeString()));
            sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SN_TXT"), serNum));
            sb.Append("-------------------------------------------------------------------------\r\n");
            sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_TEST_TYPE"), TdrTestTypeText()));
            sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_GAIN_LEFT1"), GainLevel));
            sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_CABLE_TYPE1"), CableName));
            sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_DIAMETER"), CableDia));
            sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_VP"), SidekickDesktopSettings.ConvertFromVpStr(VelocityOfPropagation, VpUnit.PercentC)));
            sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_START"), SidekickDesktopSettings.ConvertFromLength(X_MinValue, DataUnit).ToString("#") + " " + SidekickDesktopSettings.GetDefaultLengthUnit()));
            sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_STOP"), SidekickDesktopSettings.ConvertFromLength(X_MaxValue, DataUnit).ToString("#") + " " + SidekickDesktopSettings.GetDefaultLengthUnit()));
            if (version == TDR_TRACE_VERSION_5)
            {
                sb.AppendFormat("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_TV220_EVTDBLIMIT"), EventdBLimit);
                sb.AppendFormat("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_TV220_EVENTS"), NumTV220Events);
                if (NumTV220Events > 0)
                {
                    sb.Append("-------------------------------------------------------------------------\r\n");
                    // In this header row the arguments are strings, so the format specifiers have
                    // no effect and only the widths and alignment apply; "Event" is prefixed to
                    // the loss heading.
                    sb.AppendFormat("{0,-15}  {1,16:0.00}  {2,-16:}  {3,12}\r\n", StringManager.GetString("IDS_SD_TV220_EVT_INDEX"), StringManager.GetString("IDS_SD_TV220_EVT_LOC"), StringManager.GetString("IDS_SD_TV220_EVT_TYPE"), "Event" + StringManager.GetString("IDS_SD_TV220_EVT_LOSS"));
                    sb.Append("-------------------------------------------------------------------------\r\n");
                    for (int i = 0; i < NumTV220Events; i++)
                    {
                        // Rows pad the index to two digits and the location to four decimals, and
                        // show the loss in dB: index 3 with a stored loss of 125 prints as 03 and
                        // 12.50.
                        sb.AppendFormat("{0,-15:00}  {1,16:0.0000}  {2,-16}  {3,12:#0.00}\r\n", i, TdrTV220Events[i].EventLocation, TdrTV220Events[i].EventType.ToString(), (TdrTV220Events[i].ReturnLoss / 10.0F));
                    }
                }
            }
            // This rule line closes the header part for every version, whether or not a TV220
            // table was printed.
            sb.Append("-------------------------------------------------------------------------\r\n");
            // Main trace
            if (NumTraces >= 1)
            {
                sb.Append(StringManager.GetString("IDS_SD_TRACE") + " 1\r\n");
                sb.Append(string.Format("{0,10} {1,10}\r\n",
                    StringManager.GetString("IDS_SD_INDEX"),
                    StringManager.GetString("IDS_HDR_VAL")));
                int cnt = dataPoints.Length;
                for (int i = 0; i < cnt; i++)
                {
                    sb.Append(string.Format("{0,10} {1,10}\r\n", i, dataPoints[i]));
                }
                sb.Append("\r\n\r\n");
            }

            // Sup trace 1
            if (NumSupTraces > 0)
            {
                sb.Append(StringManager.GetString("IDS_SD_TRACE") + " 2\r\n");
                sb.Append(string.Format("{0,10} {1,10}\r\n",
                    StringManager.GetString("IDS_SD_INDEX"),
                    StringManager.GetString("IDS_HDR_VAL")));
                int cnt = DataPointsSup1.Length;
                for (int i = 0; i < cnt; i++)
                {
                    sb.Append(string.Format("{0,10} {1,10}\r\n", i, DataPointsSup1[i]));
                }
                sb.Append("\r\n\r\n");
            }

            // Sup trace 2
            if (NumSupTraces > 1)
            {
                sb.Append(StringManager.GetString("IDS_SD_TRACE") + " 3\r\n");
                sb.Append(string.Format("{0,10} {1,10}\r\n",
                    StringManager.GetString("IDS_SD_INDEX"),
                    StringManager.GetString("IDS_HDR_VAL")));
                int cnt = DataPointsSup2.Length;
                for (int i = 0; i < cnt; i++)
                {
                    sb.Append(string.Format("{0,10} {1,10}\r\n", i, DataPointsSup2[i]));
                }
                sb.Append("\r\n\r\n");
            }

            // 4K traces
            if (Num4KTraces > 0)
            {
                for (ushort j = 0; j < Num4KTraces; j++)
                {
                    sb.Append(StringManager.GetString("IDS_STEP") + " " + StringManager.GetString("IDS_SD_TRACE") + " " + (j + 1).ToString() + "\r\n");
                    sb.Append(string.Format("{0,10} {1,10}\r\n",
                        StringManager.GetString("IDS_SD_INDEX"),
                        StringManager.GetString("IDS_HDR_VAL")));
                    int cnt = data4K[j].Length;
                    for (int i = 0; i < cnt; i++)
                    {
                        sb.Append(string.Format("{0,10} {1,10}\r\n", i, data4K[j][i]));
                    }
                    sb.Append("\r\n\r\n");
                }
            }

            // Events
            if (NumTraceEvents > 0)
            {
                sb.Append(StringManager.GetString("IDS_EVENT_DETECTION") + "\r\n");
                sb.Append(string.Format("{0,10} {1,20} {2,10}\r\n",
                        StringManager.GetString("IDS_SD_EVENT"),
                        StringManager.GetString("IDS_SD_TYPE"),
                        StringManager.GetString("IDS_SD_LOCATION")));

                for (ushort j = 0; j < NumTraceEvents; j++)
                {
                    sb.Append(string.Format("{0,10} {1,20} {2,10}\r\n",
                        (j + 1),
                        Utility.TraceEventTypeText(dataEvents[j].EventType),
                        dataEvents[j].EventLocation));
                }
                sb.Append("\r\n");
            }
            sb.Append("=========================================================================\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Joins the test id with dt0; since only PopulateTdrFieldsVer5 sets dt0, records from
        /// other readers show the default DateTime here.
        /// </summary>
        public string Name
        {
            get { return testId + " - " + dt0.ToString(); }
        }

        public DateTime TestDate
        {
            get { return dt; }
            set { dt = value; }
        }

        public string TestId
        {
            get { return testId; }
            set { testId = value; }
        }

        public string SerialNumber
        {
            get { return serNum; }
            set { serNum = value; }
        }

        public ushort PulseWidth
        {
            get { return pulseWidth; }
            set { pulseWidth = value; }
        }

        public float VelocityOfPropagation
        {
            get { return fvop; }
            set { fvop = value; }
        }

        public float X_MinValue
        {
            get { return xMinVal; }
            set { xMinVal = value; }
        }

        public float X_MaxValue
        {
            get { return xMaxVal; }
            set { xMaxVal = value; }
        }
        public float X_MinValueNs
        {
            get { return xMinValNs; }
            set { xMinValNs = value; }
        }

        public float X_MaxValueNs
        {
            get { return xMaxValNs; }
            set { xMaxValNs = value; }
        }

        public float CableLoss
        {
            get { return cableLoss; }
            set { cableLoss = value; }
        }
        /// <summary>
        /// Maps the stored word to a unit: 1 reads as metres and every other value as feet; setting
        /// metres stores 1 and any other unit stores 0.
        /// </summary>
        public LengthUnit DataUnit
        {
            get { if (xunit == 1) { return LengthUnit.Mt; } else { return LengthUnit.Ft; } }
            set { if (value == LengthUnit.Mt) { xunit = 1; } else { xunit = 0; } }
        }

        /// <summary>
        /// Stores the raw word with no mapping, so a value such as 2 is kept and written to file as
        /// it is, while DataUnit reads it as feet.
        /// </summary>
        public void SetLengthUnit(ushort u)
        {
            xunit = u;
        }

        public ushort Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// Casts the stored word to and from TdrTestType, so a value outside the enum is kept and
        /// returned unchanged.
        /// </summary>
        public TdrTestType TestType
        {
            get { return GetTestType(); }
            set { SetTestType((ushort)value); }
        }
        private TdrTestType GetTestType()
        {
            return (TdrTestType)tdrTestType;
        }
        private void SetTestType(ushort testType)
        {
            tdrTestType = testType;
        }

        public string TdrTestTypeText()
        {
            return Utility.TdrTestTypeText(GetTestType());
        }

        public string CableName
        {
            get { return cableName; }
            set { cableName = value; }
        }

        public string CableDia
        {
            get { return cableDia; }
            set { cableDia = value; }
        }

        public ushort GainLevel
        {
            get { return gainLevel; }
            set { gainLevel = value; }
        }

        public ushort NumSupTraces
        {
            get { return numSupTraces; }
            set { numSupTraces = value; }
        }

        public ushort NumTraces
        {
            get { return numTraces; }
            set { numTraces = value; }
        }

        public ushort Num4KTraces
        {
            get { return num4KTraces; }
            set { num4KTraces = value; }
        }

        public ushort NumTraceEvents
        {
            get { return numTraceEvents; }
            set { numTraceEvents = value; }
        }

        /// <summary>
        /// Reinterprets the bytes as 16-bit samples in the machine's byte order: 640 bytes give 320
        /// points. An odd byte count makes Buffer.BlockCopy throw, because the new array holds one
        /// byte fewer than the source. The samples are copied into a new array, so later changes to
        /// data do not reach the trace.
        /// </summary>
        public void SetDataPoints(ref byte[] data)
        {
            int numBytes = data.Length;
            int num = numBytes / (int)sizeof(short);
            dataPoints = new short[num];
            Buffer.BlockCopy(data, 0, dataPoints, 0, numBytes);
        }

        /// <summary>
        /// Returns the field itself, so changes made through it alter the record and what the
        /// writers and exports emit.
        /// </summary>
        public short[] DataPoints
        {
            get { return dataPoints; }
        }

        /// <summary>
        /// Same conversion as SetDataPoints, into the first supplementary trace; NumSupTraces is
        /// not changed here.
        /// </summary>
        public void SetDataPointsSup1(ref byte[] data)
        {
            int numBytes = data.Length;
            int num = numBytes / (int)sizeof(short);
            dataPointsSup1 = new short[num];
            Buffer.BlockCopy(data, 0, dataPointsSup1, 0, numBytes);
        }

        public short[] DataPointsSup1
        {
            get { return dataPointsSup1; }
        }

        /// <summary>
        /// Same conversion as SetDataPoints, into the second supplementary trace; NumSupTraces is
        /// not changed here.
        /// </summary>
        public void SetDataPointsSup2(ref byte[] data)
        {
            int numBytes = data.Length;
            int num = numBytes / (int)sizeof(short);
            dataPointsSup2 = new short[num];
            Buffer.BlockCopy(data, 0, dataPointsSup2, 0, numBytes);
        }

        public short[] DataPointsSup2
        {
            get { return dataPointsSup2; }
        }

        /// <summary>
        /// index must be 0, 1 or 2, the three data4K slots; Num4KTraces is not updated, so the
        /// caller sets it to match the slots filled.
        /// </summary>
        public void Set4KDataPoints(int index, ref byte[] data)
        {
            int numBytes = data.Length;
            int num = numBytes / (int)sizeof(short);
            data4K[index] = new short[num];
            Buffer.BlockCopy(data, 0, data4K[index], 0, numBytes);
        }

        /// <summary>
        /// Returns the stored array itself, or null for a slot never filled.
        /// </summary>
        public short[] GetData4KPoints(int index)
        {
            return data4K[index];
        }

        /// <summary>
        /// The setter replaces the whole table, and the loaders check counts against the length of
        /// whichever array is assigned, so a shorter array lowers the count LoadData accepts.
        /// </summary>
        public TraceEvents[] DataEvents
        {
            get { return dataEvents; }
            set { dataEvents = value; }
        }

        public ushort NumTV220Events
        {
            get { return numTV220Events; }
            set { numTV220Events = value; }
        }

        public ushort EventdBLimit
        {
            get { return eventdBLimit; }
            set { eventdBLimit = value; }
        }

        /// <summary>
        /// As with DataEvents, the version 5 reader checks the stored count against the length of
        /// the array assigned here.
        /// </summary>
        public TV220Event[] TdrTV220Events
        {
            get { return tdrTV220Events; }
            set { tdrTV220Events = value; }
        }

        /// <summary>
        /// Creates or overwrites the file. A failure, including one from opening the file, is
        /// passed on to the caller.
        /// </summary>
        public void WriteTdrRecordToFile(string fileName)
        {
            // FileMode.Create truncates an existing file before anything is written.
            FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            BinaryWriter w = new BinaryWriter(fs);
            // SaveData catches its own exceptions and reports false; this turns that into an
            // IOException whose message is the file name, and Flush and Close run only after a
            // successful save.
            if (!SaveData(ref w))
                throw new IOException(fileName);
            w.Flush();
            fs.Close();
        }

        /// <summary>
        /// Writes year, month, day, hour, minute and second, with every part except the year
        /// zero-padded to two digits; a four-digit year gives 19 characters. The older-layout
        /// readers parse this text back through Utility.GetDateTimeFromBytes.
        /// </summary>
        private string ConvertDateToString(DateTime dt)
        {
            return dt.Year.ToString() + "-" + dt.Month.ToString("00") + "-" + dt.Day.ToString("00") + " " + dt.Hour.ToString("00") + ":" + dt.Minute.ToString("00") + ":" + dt.Second.ToString("00");
        }

        /// <summary>
        /// Serializes the record in one of two layouts chosen by version: 5 and 6 get the layout
        /// read by PopulateTdrFieldsVer5, and every other value the older layout read by LoadData
        /// and PopulateTdrFields. Any exception is caught and reported as false, and bytes already
        /// written stay in the writer.
        /// </summary>
        public bool SaveData(ref BinaryWriter bw)
        {
            bool flag = true;
            ushort u;
            // NUL character written after each non-empty string; the readers skip size + 1 bytes
            // to step over it, and an empty string gets only its zero length word.
            char c = new char();
            try
            {
                bw.Write(version);
                if (version == TDR_TRACE_VERSION_5 || version == TDR_TRACE_VERSION_6)
                {
                    bw.Write(TV220TestType);
                    // Each string is stored as a 16-bit character count, the characters and a NUL;
                    // the count is cast to ushort.
                    u = (ushort)(testId.Length);
                    bw.Write(u);
                    if (u > 0)
                    {
                        bw.Write(testId.ToCharArray(), 0, u);
                        bw.Write(c);
                    }
                    u = (ushort)(serNum.Length);
                    bw.Write(u);
                    if (u > 0)
                    {
                        bw.Write(serNum.ToCharArray(), 0, u);
                        bw.Write(c);
                    }
                    u = (ushort)(cableName.Length);
                    bw.Write(u);
                    if (u > 0)
                    {
                        bw.Write(cableName.ToCharArray(), 0, u);
                        bw.Write(c);
                    }
                    u = (ushort)(cableDia.Length);
                    bw.Write(u);
                    if (u > 0)
                    {
                        bw.Write(cableDia.ToCharArray(), 0, u);
                        bw.Write(c);
                    }
                    // The time is an 8-byte UTC file time with no length word, taken from dt0, the
                    // value PopulateTdrFieldsVer5 kept before converting dt to local time.
                    bw.Write(dt0.ToFileTimeUtc());
                    bw.Write(xMinValNs);
                    bw.Write(xMaxValNs);
                    bw.Write(xViewMinValNs);
                    bw.Write(xViewMaxValNs);
                    bw.Write(fvop);
                    bw.Write(vertOffset);
                    bw.Write(cableLoss);
                    bw.Write(xunit);
                    bw.Write(gainLevel);
                    bw.Write(traceAvgs);
                    bw.Write(pulseWidth);
                    // numTraces is written, but only the main trace follows it, preceded by its
                    // own point count; the supplementary arrays are not part of this layout.
                    bw.Write(numTraces);
                    if (numTraces >= 1)
                    {
                        u = (ushort)(dataPoints.Length);
                        bw.Write(u);
                        for (int i = 0; i < u; i++)
                        {
                            bw.Write(dataPoints[i]);
                        }
                    }
                    bw.Write(eventdBLimit);
                    // Only version 5 adds the event table: a count word, then per entry the type
                    // as a 16-bit value, ReturnLoss and the float location.
                    if (version == TDR_TRACE_VERSION_5)
                    {
                        bw.Write(numTV220Events);
                        for (int i = 0; i < numTV220Events; i++)
                        {
                            bw.Write((short)tdrTV220Events[i].EventType);
                            bw.Write(tdrTV220Events[i].ReturnLoss);
                            bw.Write(tdrTV220Events[i].EventLocation);
                        }
                        // iPower and then locationIDX follow the table only when the record has
                        // an iPower; the reader marks a missing one with -1.
                        if (iPower > -1)
                        {
                            bw.Write(iPower);
                            bw.Write(locationIDX);
                        }
                    }
                }
                else
                {
                    u = (ushort)(testId.Length);
                    bw.Write(u);
                    if (u > 0)
                    {
                        bw.Write(testId.ToCharArray(), 0, u);
                        bw.Write(c);
                    }
                    // The older layout stores the test time as text from ConvertDateToString,
                    // built once for its length and again for its characters.
                    u = (ushort)(ConvertDateToString(dt).Length);
                    bw.Write(u);
                    if (u > 0)
                    {
                        bw.Write(ConvertDateToString(dt).ToCharArray(), 0, u);
                        bw.Write(c);
                    }
                    u = (ushort)(serNum.Length);
                    bw.Write(u);
                    if (u > 0)
                    {
                        bw.Write(serNum.ToCharArray(), 0, u);
                        bw.Write(c);
                    }
                    u = (ushort)(cableName.Length);
                    bw.Write(u);
                    if (u > 0)
                    {
                        bw.Write(cableName.ToCharArray(), 0, u);
                        bw.Write(c);
                    }
                    u = (ushort)(cableDia.Length);
                    bw.Write(u);
                    if (u > 0)
                    {
                        bw.Write(cableDia.ToCharArray(), 0, u);
                        bw.Write(c);
                    }
                    // From here the older layout stores the distances directly and keeps
                    // tdrTestType, which the version 5/6 layout does not store.
                    bw.Write(xMinVal);
                    bw.Write(xMaxVal);
                    bw.Write(fvop);
                    bw.Write(xunit);
                    bw.Write(tdrTestType);
                    bw.Write(gainLevel);
                    // Trace blocks follow numTraces: 1 writes the main trace, 2 adds Sup1 and 3
                    // adds Sup2. Each block is written at its array length with no length word,
                    // and the readers of this layout take 320 points per block.
                    bw.Write((ushort)numTraces);
                    if (numTraces >= 1)
                    {
                        int cnt = dataPoints.Length;
                        for (int i = 0; i < cnt; i++)
                        {
                            bw.Write(dataPoints[i]);
                        }
                    }
                    if (numTraces >= 2)
                    {
                        int cnt = dataPointsSup1.Length;
                        for (int i = 0; i < cnt; i++)
                        {
                            bw.Write(dataPointsSup1[i]);
                        }
                    }
                    if (numTraces >= 3)
                    {
                        int cnt = dataPointsSup2.Length;
                        for (int i = 0; i < cnt; i++)
                        {
                            bw.Write(dataPointsSup2[i]);
                        }
                    }
                    // Step traces are present from version 2: a count word, then each array's
                    // points with no per-trace length.
                    if (version > TDR_TRACE_VERSION_1)
                    {
                        bw.Write(num4KTraces);
                        for (int i = 0; i < num4KTraces; i++)
                        {
                            int cnt = data4K[i].Length;
                            for (int j = 0; j < cnt; j++)
                            {
                                bw.Write(data4K[i][j]);
                            }
                        }
                    }
                    // From version 3 the events follow: a count word, then per event a 4-byte type
                    // and a float location, 8 bytes each.
                    if (version > TDR_TRACE_VERSION_2)
                    {
                        bw.Write(numTraceEvents);
                        for (ushort i = 0; i < numTraceEvents; i++)
                        {
                            bw.Write((int)dataEvents[i].EventType);
                            bw.Write(dataEvents[i].EventLocation);
                        }
                    }
                }
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Writes the fixed-width layout read by LoadDataOrig and PopulateTdrFieldsOrig: three
        /// NUL-padded 32-character strings, the three floats, the unit word, a 4-byte point count
        /// and the main trace. PadRight never shortens a string, but only its first 32 characters
        /// are written, so longer text is cut off.
        /// </summary>
        public bool SaveDataOrig(ref BinaryWriter bw)
        {
            bool flag = true;
            try
            {
                bw.Write(testId.PadRight(SKPLUS_STR_SIZE, '\0').ToCharArray(), 0, SKPLUS_STR_SIZE);
                bw.Write(dt.ToString().PadRight(SKPLUS_STR_SIZE, '\0').ToCharArray(), 0, SKPLUS_STR_SIZE);
                bw.Write(serNum.PadRight(SKPLUS_STR_SIZE, '\0').ToCharArray(), 0, SKPLUS_STR_SIZE);
                bw.Write(xMinVal);
                bw.Write(xMaxVal);
                bw.Write(fvop);
                bw.Write(xunit);
                int dataSize = dataPoints.Length;
                bw.Write(dataSize);
                for (int i = 0; i < dataSize; i++)
                {
                    bw.Write(dataPoints[i]);
                }
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// Writes the companion layout read by LoadDataSup and PopulateTdrFieldsSup: version, test
        /// type, two NUL-padded 260-character fields, gain and the supplementary count, then Sup1
        /// when the count is at least 1 and Sup2 only when it equals 2.
        /// </summary>
        public bool SaveDataSup(ref BinaryWriter bw)
        {
            bool flag = true;
            try
            {
                bw.Write(version);
                bw.Write(tdrTestType);
                bw.Write(cableName.PadRight(MAX_PATH, '\0').ToCharArray(), 0, MAX_PATH);
                bw.Write(cableDia.PadRight(MAX_PATH, '\0').ToCharArray(), 0, MAX_PATH);
                bw.Write(gainLevel);
                bw.Write(numSupTraces);
                if (numSupTraces >= 1)
                {
                    int cnt = dataPointsSup1.Length;
                    for (int i = 0; i < cnt; i++)
                    {
                        bw.Write(dataPointsSup1[i]);
                    }
                }
                if (numSupTraces == 2)
                {
                    int cnt = dataPointsSup2.Length;
                    for (int i = 0; i < cnt; i++)
                    {
                        bw.Write(dataPointsSup2[i]);
                    }
                }
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Reads the older length-prefixed layout from the reader's current position. Fields are
        /// assigned as they are read, so a failure part-way leaves the earlier fields updated and
        /// returns false, and a string whose length word is zero keeps its previous value.
        /// </summary>
        public bool LoadData(ref BinaryReader br)
        {
            bool flag = true;
            try
            {
                byte[] bArray = new byte[MAX_PATH];
                version = br.ReadUInt16();
                ushort size = br.ReadUInt16();
                if (size > 0)
                {
                    bArray = br.ReadBytes((int)size + 1); // add 1 for missed null character
                    testId = Utility.GetStringFromBytes(bArray, 0, size + 1);
                }
                size = br.ReadUInt16();
                if (size > 0)
                {
                    bArray = br.ReadBytes((int)size + 1);
                    dt = Utility.GetDateTimeFromBytes(bArray, 0, size + 1);
                }
                size = br.ReadUInt16();
                if (size > 0)
                {
                    bArray = br.ReadBytes((int)size + 1);
                    serNum = Utility.GetStringFromBytes(bArray, 0, size + 1);
                }
                size = br.ReadUInt16();
                if (size > 0)
                {
                    bArray = br.ReadBytes((int)size + 1);
                    cableName = Utility.GetStringFromBytes(bArray, 0, size + 1);
                }
                size = br.ReadUInt16();
                if (size > 0)
                {
                    bArray = br.ReadBytes((int)size + 1);
                    cableDia = Utility.GetStringFromBytes(bArray, 0, size + 1);
                }
                xMinVal = br.ReadSingle();
                xMaxVal = br.ReadSingle();
                fvop = br.ReadSingle();
                xunit = br.ReadUInt16();
                tdrTestType = br.ReadUInt16();
                // Version 3 files that store APC are loaded as FullF, as in PopulateTdrFields;
                // SaveData writes the type back as loaded.
                if (version == TDR_TRACE_VERSION_3)
                {
                    if (tdrTestType == (ushort)TdrTestType.APC)
                    {
                        tdrTestType = (ushort)TdrTestType.FullF;
                    }
                }
                gainLevel = br.ReadUInt16();
                numTraces = br.ReadUInt16();
                // Derives the supplementary count: 3 stored traces give 2, 2 give 1, and 1 or 0
                // give 0.
                if (numTraces > 1)
                {
                    numSupTraces = (ushort)(numTraces - 1);
                }
                else
                {
                    numSupTraces = 0;
                }
                // Each trace present is read as exactly 320 points, whatever length it had when
                // written.
                if (numTraces >= 1)
                {
                    dataPoints = new short[TdrTraceDataPoints];
                    for (int i = 0; i < TdrTraceDataPoints; i++)
                    {
                        dataPoints[i] = br.ReadInt16();
                    }
                }
                if (numTraces >= 2)
                {
                    dataPointsSup1 = new short[TdrTraceDataPoints];
                    for (int i = 0; i < TdrTraceDataPoints; i++)
                    {
                        dataPointsSup1[i] = br.ReadInt16();
                    }
                }
                if (numTraces >= 3)
                {
                    dataPointsSup2 = new short[TdrTraceDataPoints];
                    for (int i = 0; i < TdrTraceDataPoints; i++)
                    {
                        dataPointsSup2[i] = br.ReadInt16();
                    }
                }

                if (version > TDR_TRACE_VERSION_1)
                {
                    ushort count4K = br.ReadUInt16();
                    // A count above the three data4K slots ends the load through the catch below,
                    // before num4KTraces is changed.
                    if (count4K > data4K.Length)
                    {
                        throw new InvalidDataException("Too many 4K traces.");
                    }
                    num4KTraces = count4K;
                    for (int i = 0; i < num4KTraces; i++)
                    {
                        data4K[i] = new short[TdrTrace4KDataPoints];
                        for (int j = 0; j < TdrTrace4KDataPoints; j++)
                        {
                            data4K[i][j] = br.ReadInt16();
                        }
                    }
                }
                if (version > TDR_TRACE_VERSION_2)
                {
                    ushort countEvents = br.ReadUInt16();
                    // A count above the ten dataEvents slots ends the load the same way, with
                    // numTraceEvents left as it was.
                    if (countEvents > dataEvents.Length)
                    {
                        throw new InvalidDataException("Too many trace events.");
                    }
                    numTraceEvents = countEvents;
                    for (int i = 0; i < numTraceEvents; i++)
                    {
                        // Each event gets a new entry, replacing that slot from any earlier load;
                        // slots past the count keep what they held.
                        dataEvents[i] = new TraceEvents();
                        dataEvents[i].EventType = (TraceEventType)br.ReadInt32();
                        dataEvents[i].EventLocation = br.ReadSingle();
                    }
                }
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Reads the layout written by SaveDataOrig: three 32-byte text fields, the floats and the
        /// unit word, then the stored 4-byte count, which is read to keep the position in step
        /// while exactly 320 points are taken. Version, counts and cable fields are left untouched.
        /// </summary>
        public bool LoadDataOrig(ref BinaryReader br)
        {
            bool flag = true;
            try
            {
                byte[] bArray = new byte[SKPLUS_STR_SIZE];
                bArray = br.ReadBytes(SKPLUS_STR_SIZE);
                testId = Utility.GetStringFromBytes(bArray, 0, SKPLUS_STR_SIZE);
                bArray = br.ReadBytes(SKPLUS_STR_SIZE);
                dt = Utility.GetDateTimeFromBytes(bArray, 0, SKPLUS_STR_SIZE);
                bArray = br.ReadBytes(SKPLUS_STR_SIZE);
                serNum = Utility.GetStringFromBytes(bArray, 0, SKPLUS_STR_SIZE);
                xMinVal = br.ReadSingle();
                xMaxVal = br.ReadSingle();
                fvop = br.ReadSingle();
                xunit = br.ReadUInt16();
                int size = br.ReadInt32();
                size = TdrTraceDataPoints;
                dataPoints = new short[size];
                for (int i = 0; i < size; i++)
                {
                    dataPoints[i] = br.ReadInt16();
                }

            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Reads the companion layout from SaveDataSup. Both supplementary arrays are allocated as
        /// 320 zeros before the count is checked, so after a successful load they are never null,
        /// even for a count of 0, and only numSupTraces tells which ones hold data.
        /// </summary>
        public bool LoadDataSup(ref BinaryReader br)
        {
            bool flag = true;
            try
            {
                byte[] bArray = new byte[MAX_PATH];
                version = br.ReadUInt16();
                tdrTestType = br.ReadUInt16();
                bArray = br.ReadBytes(MAX_PATH);
                cableName = Utility.GetStringFromBytes(bArray, 0, MAX_PATH);
                bArray = br.ReadBytes(MAX_PATH);
                cableDia = Utility.GetStringFromBytes(bArray, 0, MAX_PATH);
                gainLevel = br.ReadUInt16();
                numSupTraces = br.ReadUInt16();
                int size = TdrTraceDataPoints;
                dataPointsSup1 = new short[size];
                if (numSupTraces >= 1)
                {
                    for (int i = 0; i < size; i++)
                    {
                        dataPointsSup1[i] = br.ReadInt16();
                    }
                }
                dataPointsSup2 = new short[size];
                if (numSupTraces == 2)
                {
                    for (int i = 0; i < size; i++)
                    {
                        dataPointsSup2[i] = br.ReadInt16();
                    }
                }
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Returns null when the file does not exist, otherwise a new record decoded from the whole
        /// file read into memory. The first two bytes, read as a 16-bit word, choose the layout: 5
        /// or 6 goes to PopulateTdrFieldsVer5, any other value to the older layout named by the
        /// file name. Exceptions from opening or decoding reach the caller, except those caught
        /// inside PopulateTdrFieldsVer5.
        /// </summary>
        public static TdrRecord ReadTdrTraceFromFile(string name)
        {
            TdrRecord trace = null;
            string path = name;
            FileInfo fi = new FileInfo(path);
            if (!fi.Exists)
            {
                return trace;
            }
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            if (fs == null)
            {
                return trace;
            }
            BinaryReader br = new BinaryReader(fs);
            if (br == null)
            {
                return trace;
            }
            trace = new TdrRecord();
            byte[] tBuf = new byte[fs.Length];
            br.Read(tBuf, 0, (int)fs.Length);
            br.Close();
            fs.Close();
            // The test is on the last character of the name and is case-sensitive: a name ending
            // in "v" is decoded as the length-prefixed layout, and any other name as the
            // fixed-width layout with an optional companion.
            if (name.EndsWith("v"))
            {
                int test = System.BitConverter.ToUInt16(tBuf, 0);
                if (test == TDR_TRACE_VERSION_5 || test == TDR_TRACE_VERSION_6)
                {
                    trace.PopulateTdrFieldsVer5(ref tBuf);
                }
                else
                {
                    trace.PopulateTdrFields(ref tBuf);
                }
            }
            else
            {
                int test = System.BitConverter.ToUInt16(tBuf, 0);
                if (test == TDR_TRACE_VERSION_5 || test == TDR_TRACE_VERSION_6)
                {
                    trace.PopulateTdrFieldsVer5(ref tBuf);
                }
                else
                {
                    trace.PopulateTdrFieldsOrig(ref tBuf);
                    // The companion file is the same path with "2" appended, so abc pairs with
                    // abc2; when it is missing, the record is returned with only the main-file
                    // fields set.
                    string supName = name + "2";
                    FileInfo fiSup = new FileInfo(supName);
                    if (!fiSup.Exists)
                    {
                        return trace;
                    }
                    FileStream fsSup = new FileStream(supName, FileMode.Open, FileAccess.Read);
                    if (fsSup == null)
                    {
                        return trace;
                    }
                    BinaryReader brSup = new BinaryReader(fsSup);
                    if (brSup == null)
                    {
                        return trace;
                    }
                    byte[] tBufSup = new byte[fsSup.Length];
                    brSup.Read(tBufSup, 0, (int)fsSup.Length);
                    brSup.Close();
                    fsSup.Close();

                    // This sets version, test type, the cable fields and the supplementary traces,
                    // which the fixed-width main file does not carry.
                    trace.PopulateTdrFieldsSup(ref tBufSup);
                }
            }
            return trace;
        }

        /// <summary>
        /// Decodes the older length-prefixed layout from a whole-file buffer, moving an offset
        /// through the fields in the order SaveData writes them. Each string is read by its length
        /// word and then skipped together with its NUL: a 5-character id moves the offset from 4 to
        /// 10. A buffer shorter than the fields it announces makes BitConverter or Buffer.BlockCopy
        /// throw to the caller.
        /// </summary>
        public void PopulateTdrFields(ref byte[] outBuf)
        {
            int offset = 0;
            ushort size = 0;

            version = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            size = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            if (size > 0)
            {
                testId = Utility.GetStringFromBytes(outBuf, offset, size);
                offset += size + 1;
            }
            size = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            if (size > 0)
            {
                dt = Utility.GetDateTimeFromBytes(outBuf, offset, size);
                offset += size + 1;
            }
            size = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            if (size > 0)
            {
                serNum = Utility.GetStringFromBytes(outBuf, offset, size);
                offset += size + 1;
            }
            size = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            if (size > 0)
            {
                cableName = Utility.GetStringFromBytes(outBuf, offset, size);
                offset += size + 1;
            }
            size = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            if (size > 0)
            {
                cableDia = Utility.GetStringFromBytes(outBuf, offset, size);
                offset += size + 1;
            }
            xMinVal = System.BitConverter.ToSingle(outBuf, offset);
            offset += (int)sizeof(float);
            xMaxVal = System.BitConverter.ToSingle(outBuf, offset);
            offset += (int)sizeof(float);
            fvop = System.BitConverter.ToSingle(outBuf, offset);
            offset += (int)sizeof(float);
            xunit = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            tdrTestType = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            // Same version 3 remap as LoadData.
            if (version == TDR_TRACE_VERSION_3)
            {
                if (tdrTestType == (ushort)TdrTestType.APC)
                {
                    tdrTestType = (ushort)TdrTestType.FullF;
                }
            }
            gainLevel = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            numTraces = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            if (numTraces > 1)
            {
                numSupTraces = (ushort)(numTraces - 1);
            }
            else
            {
                numSupTraces = 0;
            }
            // Fixed 320-point blocks are copied straight from the buffer in the machine's byte
            // order, 640 bytes each.
            if (numTraces >= 1)
            {
                dataPoints = new short[TdrTraceDataPoints];
                Buffer.BlockCopy(outBuf, offset, dataPoints, 0, TdrTraceDataPoints * sizeof(short));
                offset += (int)(TdrTraceDataPoints * sizeof(short));
            }
            if (numTraces >= 2)
            {
                dataPointsSup1 = new short[TdrTraceDataPoints];
                Buffer.BlockCopy(outBuf, offset, dataPointsSup1, 0, TdrTraceDataPoints * sizeof(short));
                offset += (int)(TdrTraceDataPoints * sizeof(short));
            }
            if (numTraces >= 3)
            {
                dataPointsSup2 = new short[TdrTraceDataPoints];
                Buffer.BlockCopy(outBuf, offset, dataPointsSup2, 0, TdrTraceDataPoints * sizeof(short));
                offset += (int)(TdrTraceDataPoints * sizeof(short));
            }
            // The 4K traces and events follow the trace blocks, gated by version as in LoadData.
            if (version > TDR_TRACE_VERSION_1)
            {
                // Unlike LoadData, a stored count above the three data4K slots is capped here
                // instead of rejected.
                num4KTraces = (ushort)Math.Min((int)System.BitConverter.ToUInt16(outBuf, offset), data4K.Length);
                offset += (int)sizeof(ushort);
                if (num4KTraces != 0)
                {
                    for (int i = 0; i < num4KTraces; i++)
                    {
                        data4K[i] = new short[TdrTrace4KDataPoints];
                        Buffer.BlockCopy(outBuf, offset, data4K[i], 0, TdrTrace4KDataPoints * sizeof(short));
                        offset += (int)(TdrTrace4KDataPoints * sizeof(short));
                    }
                }
                if (version > TDR_TRACE_VERSION_2)
                {
                    // The event count is likewise capped at the ten dataEvents slots.
                    numTraceEvents = (ushort)Math.Min((int)System.BitConverter.ToUInt16(outBuf, offset), dataEvents.Length);
                    offset += (int)sizeof(ushort);
                    for (int i = 0; i < numTraceEvents; i++)
                    {
                        dataEvents[i] = new TraceEvents();
                        uint eventType = System.BitConverter.ToUInt32(outBuf, offset);
                        offset += (int)sizeof(uint);
                        float eventLocation = System.BitConverter.ToSingle(outBuf, offset);
                        offset += (int)sizeof(float);
                        // Stored values 0 to 7 map to the named event types, and any other value
                        // becomes TE_None; LoadData, by contrast, casts the stored value directly.
                        switch (eventType)
                        {
                            case 0:
                                dataEvents[i].EventType = TraceEventType.TE_None;
                                break;
                            case 1:
                                dataEvents[i].EventType = TraceEventType.TE_BridgeTap;
                                break;
                            case 2:
                                dataEvents[i].EventType = TraceEventType.TE_Open;
                                break;
                            case 3:
                                dataEvents[i].EventType = TraceEventType.TE_Short;
                                break;
                            case 4:
                                dataEvents[i].EventType = TraceEventType.TE_LoadCoil;
                                break;
                            case 5:
                                dataEvents[i].EventType = TraceEventType.TE_Splice;
                                break;
                            case 6:
                                dataEvents[i].EventType = TraceEventType.TE_Split;
                                break;
                            case 7:
                                dataEvents[i].EventType = TraceEventType.TE_Unknown;
                                break;
                            default:
                                dataEvents[i].EventType = TraceEventType.TE_None;
                                break;
                        }
                        dataEvents[i].EventLocation = eventLocation;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the fixed-width layout at set offsets: text at 0, 32 and 64, xMin at 96, xMax at
        /// 100, velocity at 104, the unit word at 108 and the 4-byte count at 110 (3 x 32 = 96; 96
        /// + 12 = 108; + 2 = 110; + 4 = 114). The 320 points fill bytes 114 to 753, so the buffer
        /// must hold at least 754 bytes.
        /// </summary>
        public void PopulateTdrFieldsOrig(ref byte[] outBuf)
        {
            System.DateTime date;
            string testName = Utility.GetStringFromBytes(outBuf, 0, SKPLUS_STR_SIZE);
            date = Utility.GetDateTimeFromBytes(outBuf, SKPLUS_STR_SIZE, SKPLUS_STR_SIZE);
            testId = testName;
            dt = date;
            serNum = Utility.GetStringFromBytes(outBuf, 64, SKPLUS_STR_SIZE); ;
            xMinVal = System.BitConverter.ToSingle(outBuf, 96);
            xMaxVal = System.BitConverter.ToSingle(outBuf, 100);
            fvop = System.BitConverter.ToSingle(outBuf, 104);
            xunit = System.BitConverter.ToUInt16(outBuf, 108);
            uint pc = System.BitConverter.ToUInt32(outBuf, 110);

            dataPoints = new short[TdrTraceDataPoints];
            Buffer.BlockCopy(outBuf, 114, dataPoints, 0, TdrTraceDataPoints * sizeof(short));
        }

        /// <summary>
        /// Reads the companion layout: version and test type words, two 260-byte text fields, then
        /// gain and count words, 528 bytes in all, followed by two 640-byte trace blocks. The
        /// offset moves past each block whether or not it is copied, because the blocks sit at set
        /// places; with a count of 1 only Sup1 is filled and Sup2 stays as 320 zeros.
        /// </summary>
        public void PopulateTdrFieldsSup(ref byte[] outBuf)
        {
            int offset = 0;
            version = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            tdrTestType = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            cableName = Utility.GetStringFromBytes(outBuf, offset, MAX_PATH);
            offset += MAX_PATH;
            cableDia = Utility.GetStringFromBytes(outBuf, offset, MAX_PATH);
            offset += MAX_PATH;
            gainLevel = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            numSupTraces = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            dataPointsSup1 = new short[TdrTraceDataPoints];
            if (numSupTraces >= 1)
            {
                Buffer.BlockCopy(outBuf, offset, dataPointsSup1, 0, TdrTraceDataPoints * sizeof(short));
            }
            offset += (int)(TdrTraceDataPoints * sizeof(short));
            dataPointsSup2 = new short[TdrTraceDataPoints];
            if (numSupTraces >= 2)
            {
                Buffer.BlockCopy(outBuf, offset, dataPointsSup2, 0, TdrTraceDataPoints * sizeof(short));
            }
            offset += (int)(TdrTraceDataPoints * sizeof(short));
        }

        /// <summary>
        /// Reads the version 5/6 layout in the order SaveData's first branch writes it. Exceptions
        /// from the header and trace part reach the caller, while the version 5 event table and the
        /// optional tail sit in a try block whose errors are only written to the console, keeping
        /// the fields read so far.
        /// </summary>
        public void PopulateTdrFieldsVer5(ref byte[] outBuf)
        {
            int offset = 0;
            ushort size = 0;

            version = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            TV220TestType = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);

            #region read test id
            size = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            if (size > 0)
            {
                testId = Utility.GetStringFromBytes(outBuf, offset, size);
                offset += size + 1;
            }
            #endregion

            #region read serial number
            size = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            if (size > 0)
            {
                serNum = Utility.GetStringFromBytes(outBuf, offset, size);
                offset += size + 1;
            }
            #endregion

            #region read cable name
            size = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            if (size > 0)
            {
                cableName = Utility.GetStringFromBytes(outBuf, offset, size);
                offset += size + 1;
            }
            #endregion

            #region cable diameter
            size = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            if (size > 0)
            {
                cableDia = Utility.GetStringFromBytes(outBuf, offset, size);
                offset += size + 1;
            }
            #endregion

            #region datetime
            // The time has no length word: the first two bytes of the 8-byte value are examined in
            // place, and when they are non-zero all eight are decoded as a file time and skipped.
            size = System.BitConverter.ToUInt16(outBuf, offset);
            if (size > 0)
            {
                dt = Utility.GetDateTimeFromBytesFileTime(outBuf, offset, 8);
                offset += 8;
            }
            // dt0 keeps the decoded time for Name and SaveData, while dt becomes local time for
            // the CSV and the report.
            dt0 = dt;
            dt = dt.ToLocalTime();
            #endregion

            xMinValNs = System.BitConverter.ToSingle(outBuf, offset);
            offset += (int)sizeof(float);
            xMaxValNs = System.BitConverter.ToSingle(outBuf, offset);
            offset += (int)sizeof(float);

            xViewMinValNs = System.BitConverter.ToSingle(outBuf, offset);
            offset += (int)sizeof(float);
            xViewMaxValNs = System.BitConverter.ToSingle(outBuf, offset);
            offset += (int)sizeof(float);
            fvop = System.BitConverter.ToSingle(outBuf, offset);
            offset += (int)sizeof(float);
            vertOffset = System.BitConverter.ToSingle(outBuf, offset);
            offset += (int)sizeof(float);
            cableLoss = System.BitConverter.ToSingle(outBuf, offset);
            offset += (int)sizeof(float);
            xunit = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            // The distances in the record's unit are derived from the nanosecond range and the
            // velocity just read, so fvop and xunit must be decoded first; the exports print these
            // derived values.
            xMinVal = (float)SidekickDesktopSettings.ConvertNsToDist(xMinValNs, fvop, (LengthUnit)xunit);
            xMaxVal = (float)SidekickDesktopSettings.ConvertNsToDist(xMaxValNs, fvop, (LengthUnit)xunit);

            gainLevel = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            traceAvgs = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            pulseWidth = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);

            #region Data points
            // The trace block is a count word and one shared point-length word, then count blocks
            // of that many 16-bit points; each pass assigns dataPoints, so it ends up holding the
            // last block read. One trace of 320 points takes 4 + 640 bytes.
            numTraces = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            ushort lenDataPoints = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            for (int i = 0; i < numTraces; i++)
            {
                dataPoints = new short[lenDataPoints];
                Buffer.BlockCopy(outBuf, offset, dataPoints, 0, lenDataPoints * 2);
                offset += lenDataPoints * 2;
            }
            #endregion

            #region read event dB limit; version 5 (TV220) and later
            // Present for version 6 as well, directly after the traces.
            eventdBLimit = System.BitConverter.ToUInt16(outBuf, offset);
            offset += (int)sizeof(ushort);
            #endregion

            #region read TV220 info for version 5 and later
            try
            {
                // Only version 5 has the TV220 table and tail; a version 6 record ends after the
                // dB limit.
                if (version == TDR_TRACE_VERSION_5)
                {
                    ushort countTV220 = System.BitConverter.ToUInt16(outBuf, offset);
                    if (countTV220 > tdrTV220Events.Length)
                    {
                        throw new InvalidDataException("Too many TV220 events.");
                    }
                    numTV220Events = countTV220;
                    offset += (int)sizeof(ushort);
                    for (int i = 0; i < numTV220Events; i++)
                    {
                        tdrTV220Events[i] = new TV220Event();
                        // Each entry is 8 bytes: a 16-bit type, a 16-bit return loss in tenths of
                        // a dB and a float location.
                        tdrTV220Events[i].EventType = (TV220EventType)System.BitConverter.ToUInt16(outBuf, offset); offset += (int)sizeof(ushort);
                        tdrTV220Events[i].ReturnLoss = System.BitConverter.ToUInt16(outBuf, offset); offset += (int)sizeof(ushort);
                        tdrTV220Events[i].EventLocation = System.BitConverter.ToSingle(outBuf, offset); offset += (int)sizeof(float);
                    }
                    #region iPower is optional so we need to check if any more data is left to read
                    // The bytes left decide the tail: 0 means no iPower, stored as -1; 4 gives
                    // iPower only; 8 gives iPower and locationIDX; with 6 left, iPower is read and
                    // locationIDX keeps its previous value.
                    if (outBuf.Length == offset)
                    {
                        iPower = -1;
                        return;
                    }
                    float iP = System.BitConverter.ToSingle(outBuf, offset);
                    offset += (int)sizeof(float);
                    iPower = iP;
                    #endregion

                    #region locationIDX
                    if ((outBuf.Length - offset) != 4)
                    {
                        return; // backward compatibility - if length is different then no need to read further
                    }
                    float lI = System.BitConverter.ToSingle(outBuf, offset);
                    offset += (int)sizeof(float);
                    locationIDX = lI;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // The method then returns normally, so ReadTdrTraceFromFile still returns the
                // record with whatever was decoded.
                Console.WriteLine(ex.Message);
            }
            #endregion
        }
    }
}
