/*
 * Holds the settings for an impulse noise test and moves them between memory and a fixed binary
 * record. The record stores, in this order: filter, termination mode, duration, display mode, test
 * time, three count thresholds and blanking time. PopulateImpNoiseParameter reads the record from
 * a byte array at a moving index, LoadImpNoiseParameter reads it from a BinaryReader, and
 * SaveImpNoiseParameter writes it. The oldFilterEnum flag chooses whether the filter is stored as
 * the older Filter enum, converted by the two ConvertFilter overloads, or as FilterV2 directly.
 */
using System;

using FentaTra.Interop;


namespace FentaTra.DataStructure
{
    public class ImpNoiseParameter
    {
        private const int MaxImpNoiseThresholds = 3;

        private ImpNoiseDuration duration;
        /// <summary>
        /// Each threshold defaults to -40. AreEqual and the binary methods index slots 0 to 2, so
        /// any array assigned through CntThreshold needs at least three entries.
        /// </summary>
        private short[] cntThreshold;
        private FilterV2 filter = FentaTra.FilterV2.Filter_V17;
        private TerminationMode termMode = TerminationMode.TermMode_100_Ohms;
        private ImpDisplayMode displayMode = ImpDisplayMode.ImpDisplay_Count;
        private UInt16 testTime = 5;
        private ImpBlankingTime deadTime = ImpBlankingTime.ImpBlanking_125ms;

        public ImpNoiseParameter()
        {
            this.cntThreshold = new short[MaxImpNoiseThresholds];
            this.cntThreshold[0] = -40;
            this.cntThreshold[1] = -40;
            this.cntThreshold[2] = -40;
        }

        /// <summary>
        /// Reads the record starting at index and moves index past each field, so the caller can
        /// carry on reading the buffer afterwards. After most fields the method stops if index has
        /// reached the end of the buffer, which leaves later fields at their current values. If the
        /// buffer ends partway through a field, BitConverter throws.
        /// </summary>
        public void PopulateImpNoiseParameter(ref Byte[] outBuf, ref Int32 index, bool oldFilterEnum)
        {
            Int32 tmp = 0;
            tmp = BitConverter.ToInt32(outBuf, index);
            index += 4;
            if (index == outBuf.Length)
                return;

            if(oldFilterEnum == true)
                this.filter = ConvertFilter((Filter)tmp);
            else 
                this.filter = (FilterV2)tmp;

            this.termMode = (TerminationMode)BitConverter.ToInt32(outBuf, index);
            index += 4;
            if (index == outBuf.Length)
                return;

            this.duration = (ImpNoiseDuration)BitConverter.ToInt32(outBuf, index);
            index += 4;
            if (index == outBuf.Length)
                return;

            this.displayMode = (ImpDisplayMode)BitConverter.ToInt32(outBuf, index);
            index += 4;
            if (index == outBuf.Length)
                return;

            this.testTime = BitConverter.ToUInt16(outBuf, index);
            index += 2;
            if (index == outBuf.Length)
                return;

            this.cntThreshold[0] = BitConverter.ToInt16(outBuf, index);
            index += 2;
            if (index == outBuf.Length)
                return;

            this.cntThreshold[1] = BitConverter.ToInt16(outBuf, index);
            index += 2;
            if (index == outBuf.Length)
                return;

            this.cntThreshold[2] = BitConverter.ToInt16(outBuf, index);
            index += 2;
            if (index == outBuf.Length)
                return;

            this.deadTime = (ImpBlankingTime)BitConverter.ToInt32(outBuf, index);
            index += 4;
        }

        /// <summary>
        /// Reads the same 28-byte layout as PopulateImpNoiseParameter. Any exception, such as
        /// running past the end of the stream, is caught and dropped: fields read before it keep
        /// their new values and the rest keep their previous ones.
        /// </summary>
        public void LoadImpNoiseParameter(System.IO.BinaryReader br, bool oldFilterEnum)
        {
            try
            {
                Int32 tmp = 0;
                tmp = br.ReadInt32();

                if(oldFilterEnum == true)
                    this.filter = ConvertFilter((Filter)tmp);
                else
                    this.filter = (FilterV2)tmp;

                this.termMode = (TerminationMode)br.ReadInt32();
                this.duration = (ImpNoiseDuration)br.ReadInt32();
                this.displayMode = (ImpDisplayMode)br.ReadInt32();
                this.testTime = br.ReadUInt16();

                this.cntThreshold[0] = br.ReadInt16();
                this.cntThreshold[1] = br.ReadInt16();
                this.cntThreshold[2] = br.ReadInt16();

                this.deadTime = (ImpBlankingTime)br.ReadInt32();
            }
            catch (Exception)
            {
            }

            return;
        }

        /// <summary>
        /// Old values that match no case fall back to Filter_V17, the same result as Filter_V.
        /// </summary>
        private FilterV2 ConvertFilter(Filter oldFilterValue)
        {
            switch (oldFilterValue)
            {
                case Filter.Filter_C:
                    return FentaTra.FilterV2.Filter_C;
                case Filter.Filter_E:
                    return FentaTra.FilterV2.Filter_E;
                case Filter.Filter_F:
                    return FentaTra.FilterV2.Filter_F;
                case Filter.Filter_G:
                    return FentaTra.FilterV2.Filter_G;
                case Filter.Filter_V:
                    return FentaTra.FilterV2.Filter_V17;
            }
            return FentaTra.FilterV2.Filter_V17;
        }

        /// <summary>
        /// Several FilterV2 values share one old value, so a save and load through the old enum can
        /// change the filter. Filter_V9 is written as Filter_V and read back as Filter_V17, and
        /// Filter_G2 comes back as Filter_G.
        /// </summary>
        private Filter ConvertFilter(FilterV2 filterValue)
        {
            switch (filterValue)
            {
                case FentaTra.FilterV2.Filter_C:
                    return Filter.Filter_C;
                case FentaTra.FilterV2.Filter_E:
                    return Filter.Filter_E;
                case FentaTra.FilterV2.Filter_F:
                    return Filter.Filter_F;
                case FentaTra.FilterV2.Filter_G:
                case FentaTra.FilterV2.Filter_G2:

                    return Filter.Filter_G;
                case FentaTra.FilterV2.Filter_V9:
                case FentaTra.FilterV2.Filter_V17:
                case FentaTra.FilterV2.Filter_V35:

                    return Filter.Filter_V;
            }

            return Filter.Filter_V;
        }

        /// <summary>
        /// A null argument equals only another null. The thresholds, blanking time, duration,
        /// filter, termination mode and test time are compared, but DisplayMode is not, so two
        /// objects that differ only in display mode count as equal.
        /// </summary>
        public static bool AreEqual(ImpNoiseParameter x, ImpNoiseParameter y)
        {
            if (x == null)
                return y == null;

            if (y == null)
                return false;

            if (x.CntThreshold[0] != y.CntThreshold[0])
                return false;

            if (x.CntThreshold[1] != y.CntThreshold[1])
                return false;

            if (x.CntThreshold[2] != y.CntThreshold[2])
                return false;

            if (x.DeadTime != y.DeadTime)
                return false;

            if (x.Duration != y.Duration)
                return false;

            if (x.FilterV2 != y.FilterV2)
                return false;

            if (x.TermMode != y.TermMode)
                return false;

            if (x.TestTime != y.TestTime)
                return false;

            return true;
        }

        /// <summary>
        /// Writes 26 bytes: four Int32s, a UInt16, three Int16s and an Int32. Write failures are
        /// passed on to the caller and can leave a partial record.
        /// </summary>
        public void SaveImpNoiseParameter(System.IO.BinaryWriter bw, bool oldFilterEnum)
        {
            // The order of writes has to match the read order in PopulateImpNoiseParameter and
            // LoadImpNoiseParameter, and the record totals 28 bytes.
            try
            {
                if(oldFilterEnum == true)
                    bw.Write((Int32)ConvertFilter(this.filter));
                else
                    bw.Write((Int32)this.filter);

                bw.Write((Int32)this.termMode);
                bw.Write((Int32)this.duration);
                bw.Write((Int32)this.displayMode);
                // testTime is a UInt16, so this overload writes 2 bytes, and each Int16 threshold
                // after it writes 2 more.
                bw.Write(this.testTime);

                bw.Write(this.cntThreshold[0]);
                bw.Write(this.cntThreshold[1]);
                bw.Write(this.cntThreshold[2]);

                bw.Write((Int32)this.deadTime);
            }
            catch (Exception)
            {
                throw;
            }

            return;
        }

        public FilterV2 FilterV2
        {
            get { return this.filter; }
            set { this.filter = value; }
        }
        public TerminationMode TermMode
        {
            get { return this.termMode; }
            set{ this.termMode = value; }
        }
        public ImpNoiseDuration Duration
        {
            get { return this.duration; }
            set { this.duration = value; }
        }
        public ImpDisplayMode DisplayMode
        {
            get { return this.displayMode; }
            set { this.displayMode = value; }
        }
        public UInt16 TestTime
        {
            get { return this.testTime; }
            set { this.testTime = value; }
        }
        public Int16[] CntThreshold
        {
            get { return this.cntThreshold; }
            set { this.cntThreshold = value; }
        }
        public ImpBlankingTime DeadTime
        {
            get{ return this.deadTime; }
            set{ this.deadTime = value; }
        }
    }
}
