using System;
using System.IO;
using System.Text;


namespace FentaTra
{
    /// <summary>
    /// Impulse noise counts at one threshold: one slot per second of the test, of which only
    /// the Size slots in Items hold impulses.
    /// </summary>
    public struct ImpulseNoiseItem
    {
        public ushort              Length;
        public ushort              Size;
        public int                 Total;
        public ImpulseNoisePoint[] Items;
    }

    public struct ImpulseNoisePoint
    {
        public ushort X_Data;
        public int    ImpulseValue;
    }

    /// <summary>
    /// This file reads a Sidekick "Impulse Noise Record" (.imp) format file.
    /// All values are little-endian:
    ///  File offset
    ///  (bytes)     Description
    ///    0         16-bit word containing Data version (2: the filter is a FilterV2 value)
    ///    2         32-byte char array containing Test id
    ///   34         32-byte char array containing Timestamp
    ///   66         enum defining filter type (Filter, or FilterV2 for version 2)
    ///   70         enum defining termination mode
    ///   74         32-bit int containing the total impulse count
    ///   78         16-bit word containing the number of thresholds (0 to 3)
    ///   80+        per threshold: 16-bit signed threshold in dBm, 16-bit slot count (Length),
    ///              16-bit point count (Size), 32-bit int total, then Size points of a 16-bit
    ///              slot index (below Length) and a 32-bit int impulse count
    /// </summary>
    public class ImpulseNoiseRecord
    {
#region Private Vars

        private const int MaxThresholds = 3;

        private ushort version;
        private string testId = "";
        private DateTime dt;
        private Filter filter = Filter.Filter_V;
        private FilterV2 filterV2 = FilterV2.Filter_V17;
        private TerminationMode termMode = TerminationMode.TermMode_100_Ohms;
        private int totalCount;
        private short[] thresholds = new short[0];
        private ImpulseNoiseItem[] items = new ImpulseNoiseItem[0];

#endregion

#region Public Properties
        public ushort DataVersion
        {
            get { return version; }
        }

        public string TestId
        {
            get { return testId; }
        }

        public DateTime TestDate
        {
            get { return dt; }
        }

        public int TotalImpulseCount
        {
            get { return totalCount; }
        }

        public int ThresholdsCount
        {
            get { return thresholds.Length; }
        }

        /// <summary>
        /// Thresholds in dBm, in the order of Items.
        /// </summary>
        public short[] ThresholdValues
        {
            get { return thresholds; }
        }

        public ImpulseNoiseItem[] Items
        {
            get { return items; }
        }

        public string FilterText()
        {
            return EnumDescription.GetDescription(filter);
        }

        public string FilterV2Text()
        {
            return EnumDescription.GetDescription(filterV2);
        }

        public string TerminationModeText(bool useOhmsText)
        {
            return Utility.TerminationModeText(termMode, useOhmsText);
        }
#endregion

#region Public Methods
        public string CsvString()
        {
            return Format(true);
        }

        public override string ToString()
        {
            return Format(false);
        }
#endregion

#region File Methods
        /// <summary>
        /// Returns null when the file does not exist or does not parse.
        /// </summary>
        public static ImpulseNoiseRecord ReadImpulseNoiseDataFromFile(string name)
        {
            if (!File.Exists(name))
                return null;

            byte[] data = File.ReadAllBytes(name);
            ImpulseNoiseRecord rec = new ImpulseNoiseRecord();
            return rec.PopulateImpulseNoise(ref data) ? rec : null;
        }

        /// <summary>
        /// Parses a whole record; a short or inconsistent buffer returns false and leaves the
        /// record unchanged.
        /// </summary>
        public bool PopulateImpulseNoise(ref byte[] data)
        {
            if (data == null)
                return false;

            try
            {
                BinaryReader br = new BinaryReader(new MemoryStream(data));
                ushort ver = br.ReadUInt16();
                string id = Utility.GetStringFromBytes(br.ReadBytes(32), 0, 32);
                DateTime date = Utility.GetDateTimeFromBytes(br.ReadBytes(32), 0, 32);
                int flt = br.ReadInt32();
                TerminationMode tm = (TerminationMode)br.ReadInt32();
                int total = br.ReadInt32();
                int count = br.ReadUInt16();
                if (count > MaxThresholds)
                    return false;

                short[] thr = new short[count];
                ImpulseNoiseItem[] itm = new ImpulseNoiseItem[count];
                for (int n = 0; n < count; n++)
                {
                    thr[n] = br.ReadInt16();
                    itm[n].Length = br.ReadUInt16();
                    itm[n].Size = br.ReadUInt16();
                    itm[n].Total = br.ReadInt32();
                    itm[n].Items = new ImpulseNoisePoint[itm[n].Size];
                    for (int k = 0; k < itm[n].Size; k++)
                    {
                        itm[n].Items[k].X_Data = br.ReadUInt16();
                        itm[n].Items[k].ImpulseValue = br.ReadInt32();
                        if (itm[n].Items[k].X_Data >= itm[n].Length)
                            return false;
                    }
                }

                version = ver;
                testId = id;
                dt = date;
                if (ver == 2)
                    filterV2 = (FilterV2)flt;
                else
                    filter = (Filter)flt;
                termMode = tm;
                totalCount = total;
                thresholds = thr;
                items = itm;
                return true;
            }
            catch (EndOfStreamException)
            {
                return false;
            }
        }
#endregion

#region Private Methods
        /// <summary>
        /// CSV rows are "label,value"; the text form pads labels to 30 columns. Thresholds are
        /// shown as on screen: shifted by 90 when the default unit is dBrn.
        /// </summary>
        private string Format(bool csv)
        {
            string row = csv ? "{0},{1}\r\n" : "{0,-30} {1}\r\n";
            string point = csv ? "{0},{1}\r\n" : "{0,10} {1,10}\r\n";
            string rule = csv ? "\r\n" : "-------------------------------------------------------------------------\r\n";
            string edge = csv ? "" : "=========================================================================\r\n";
            int shift = (SidekickDesktopSettings.DefaultDBUnit == DBUnitValues.DefaultdBUv) ? 90 : 0;

            StringBuilder sb = new StringBuilder(csv ? "" : "\r\n");
            sb.Append(edge);
            sb.Append(string.Format(row, StringManager.GetStringWithColon("IDS_HDR_TEST"), testId));
            sb.Append(string.Format(row, StringManager.GetStringWithColon("IDS_SD_DATE"), dt.ToShortDateString()));
            sb.Append(string.Format(row, StringManager.GetStringWithColon("IDS_SD_TIME"), dt.ToShortTimeString()));
            sb.Append(string.Format(row, StringManager.GetStringWithColon("IDS_SCRIPT_IMP_FILTER"), (version == 2) ? FilterV2Text() : FilterText()));
            sb.Append(string.Format(row, StringManager.GetStringWithColon("IDS_IMP_TERM_MODE"), TerminationModeText(true)));
            sb.Append(string.Format(row, StringManager.GetStringWithColon("IDS_SD_TOTAL_IM"), totalCount));

            for (int n = 0; n < thresholds.Length; n++)
            {
                sb.Append(rule);
                sb.Append(string.Format(row, StringManager.GetStringWithColon("IDS_IMP_THRESH_" + (n + 1)),
                    (thresholds[n] + shift) + SidekickDesktopSettings.GetDefaultDBUnit()));
                sb.Append(string.Format(row, StringManager.GetStringWithColon("IDS_SD_TOTAL_IM"), items[n].Total));
                sb.Append(string.Format(point, StringManager.GetString("IDS_SECONDS_ABBR"), StringManager.GetString("IDS_IMPULSES")));
                foreach (ImpulseNoisePoint p in items[n].Items)
                {
                    sb.Append(string.Format(point, p.X_Data, p.ImpulseValue));
                }
            }
            sb.Append(edge);
            return sb.ToString();
        }
#endregion
    }
}
