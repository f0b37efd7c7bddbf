/*
 * Holds wideband noise settings and moves them in and out of a fixed binary layout. Populate reads
 * them from a byte buffer at a running index, and Load and Save use a BinaryReader and
 * BinaryWriter in the same field order. The first class has three 4-byte enum fields (12 bytes);
 * the V6 class adds four 2-byte values after them (20 bytes). Both AreEqual methods compare only
 * Filter, TermMode and Unit. Populate, Load and Save must keep the same field order for a saved
 * record to read back.
 */
using System;
using System.IO;


namespace FentaTra.DataStructure
{
    // Wideband Specific Parameters
    // NOTE: This match the DLL's Wideband Struct.  Changing the order on this structure also requires a change to the DLL.
    public class WbNoiseParameter
    {
        /// <summary>
        /// These defaults apply until a buffer or stream overwrites them; unit starts at the WbUnit
        /// zero value.
        /// </summary>
        private Filter filter = FentaTra.Filter.Filter_C;
        private TerminationMode termMode = TerminationMode.TermMode_600_Ohms;
        private WbUnit unit;

        /// <summary>
        /// Each 4-byte value is read in the machine's byte order, and index moves past it so the
        /// caller can keep parsing after this record. Reaching the buffer end stops early and
        /// leaves the later fields unchanged: with an 8-byte buffer and index 0, filter and
        /// termMode are read, index ends at 8 and unit keeps its old value.
        /// </summary>
        public void PopulateWbNoiseParameter(ref byte[] outBuf, ref int index)
        {
            this.filter = (Filter)BitConverter.ToInt32(outBuf, index);
            if ((index += 4) == outBuf.Length)
                return;

            this.termMode = (TerminationMode)BitConverter.ToInt32(outBuf, index);
            if ((index += 4) == outBuf.Length)
                return;

            this.unit = (WbUnit)BitConverter.ToInt32(outBuf, index);
            index += 4;
        }

        /// <summary>
        /// Any read failure, such as the stream ending, is swallowed. Fields read before it keep
        /// their new values and the rest keep their old ones.
        /// </summary>
        public void LoadWbNoiseParameter(BinaryReader br)
        {
            try
            {
                this.filter = (Filter)br.ReadInt32();
                this.termMode = (TerminationMode)br.ReadInt32();
                this.unit = (WbUnit)br.ReadInt32();
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Two nulls count as equal, and exactly one null counts as unequal.
        /// </summary>
        public static bool AreEqual(WbNoiseParameter x, WbNoiseParameter y)
        {
            if (x == null)
            {
                return (y == null);
            }

            // If parameter y is null, return false.
            if (y == null)
            {
                return false;
            }

            if (x.Filter != y.Filter)
                return false;

            if (x.TermMode != y.TermMode)
                return false;

            if (x.Unit != y.Unit)
                return false;

            return true;
        }

        /// <summary>
        /// The three enums are written as 4-byte ints in the order Populate and Load read them;
        /// write errors are swallowed.
        /// </summary>
        public void SaveWbNoiseParameter(BinaryWriter bw)
        {
            try
            {
                bw.Write((int)this.filter);
                bw.Write((int)this.termMode);
                bw.Write((int)this.unit);
            }
            catch (Exception)
            { }
        }

        public Filter Filter
        {
            get
            {
                return this.filter;
            }
            set
            {
                this.filter = value;
            }
        }

        public TerminationMode TermMode
        {
            get
            {
                return this.termMode;
            }
            set
            {
                this.termMode = value;
            }
        }

        public WbUnit Unit
        {
            get
            {
                return this.unit;
            }
            set
            {
                this.unit = value;
            }
        }

    } // END

    // Wideband Specific Parameters
    // NOTE: This match the DLL's Wideband Struct.  Changing the order on this structure also requires a change to the DLL.
    public class WbNoiseParameterV6
    {
        /// <summary>
        /// Filter and TermMode get the same defaults as the first class; Unit is set to dBm, Gain
        /// and Averages to 1, and Attenuation and AdcRange to 0.
        /// </summary>
        public WbNoiseParameterV6()
	    {
            this.Filter = FentaTra.Filter.Filter_C;
            this.TermMode = TerminationMode.TermMode_600_Ohms;
            this.Unit = WbUnit.WbUnit_dBm;
            this.Gain = 1;
            this.Averages = 1;
            this.Attenuation = 0;
            this.AdcRange = 0;
	    }


        /// <summary>
        /// Uses the same running-index scheme as the first class over 20 bytes. Offsets 0, 4 and 8
        /// hold 4-byte enums, and offsets 12, 14, 16 and 18 hold 2-byte values. Gain is read as
        /// signed and the others as unsigned, each widened to its 32-bit property. A 14-byte buffer
        /// read from index 0 fills Filter, TermMode, Unit and Gain and returns with index 14.
        /// </summary>
        public void PopulateWbNoiseParameter(ref byte[] outBuf, ref int index)
        {
            this.Filter = (Filter)BitConverter.ToInt32(outBuf, index);
            if ((index += 4) == outBuf.Length)
                return;

            this.TermMode = (TerminationMode)BitConverter.ToInt32(outBuf, index);
            if ((index += 4) == outBuf.Length)
                return;

            this.Unit = (WbUnit)BitConverter.ToInt32(outBuf, index);
            if ((index += 4) == outBuf.Length)
                return;

            this.Gain = BitConverter.ToInt16(outBuf, index);
            if ((index += 2) == outBuf.Length)
                return;

            this.Averages = BitConverter.ToUInt16(outBuf, index);
            if ((index += 2) == outBuf.Length)
                return;

            this.Attenuation = BitConverter.ToUInt16(outBuf, index);
            if ((index += 2) == outBuf.Length)
                return;

            this.AdcRange = BitConverter.ToUInt16(outBuf, index);
            index += 2;
        }

        /// <summary>
        /// Reads the same seven values in the same widths as Populate. A failure partway through is
        /// swallowed and leaves the later properties at their prior values.
        /// </summary>
        public void LoadWbNoiseParameter(BinaryReader br)
        {
            try
            {
                this.Filter = (Filter)br.ReadInt32();
                this.TermMode = (TerminationMode)br.ReadInt32();
                this.Unit = (WbUnit)br.ReadInt32();
                this.Gain = br.ReadInt16();
                this.Averages = br.ReadUInt16();
                this.Attenuation = br.ReadUInt16();
                this.AdcRange = br.ReadUInt16();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Gain, Averages, Attenuation and AdcRange are not compared, so two objects that differ
        /// only in those are reported equal.
        /// </summary>
        public static bool AreEqual(WbNoiseParameterV6 x, WbNoiseParameterV6 y)
        {
            if (x == null)
            {
                return (y == null);
            }

            // If parameter y is null, return false.
            if (y == null)
            {
                return false;
            }

            if (x.Filter != y.Filter)
                return false;

            if (x.TermMode != y.TermMode)
                return false;

            if (x.Unit != y.Unit)
                return false;

            return true;
        }

        /// <summary>
        /// The last four values are cast to 16 bits before writing, so a value outside 16-bit range
        /// reads back as its low 16 bits only.
        /// </summary>
        public void SaveWbNoiseParameter(BinaryWriter bw)
        {
            try
            {
                bw.Write((int)this.Filter);
                bw.Write((int)this.TermMode);
                bw.Write((int)this.Unit);
                bw.Write((Int16)this.Gain);
                bw.Write((UInt16)this.Averages);
                bw.Write((UInt16)this.Attenuation);
                bw.Write((UInt16)this.AdcRange);
            }
            catch (Exception)
            { }
        }
        public Filter Filter { get; set; }

        public TerminationMode TermMode { get; set; }

        public WbUnit Unit { get; set; }

        public Int32 Gain { get; set; }

        public System.UInt32 Averages { get; set; }

        public System.UInt32 Attenuation { get; set; }
       
        public System.UInt32 AdcRange { get; set; }

    } // END
}
