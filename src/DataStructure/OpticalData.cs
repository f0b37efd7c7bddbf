/*
 * Stores optical power meter and light source settings and reads or writes them as six consecutive
 * 4-byte little-endian values through BinaryReader and BinaryWriter. Read and Write use the same
 * field order: meter wavelength, power range, display unit, source wavelength, source modulation
 * and source level. A 24-byte record written by Write therefore reads back to equal values. Equals
 * compares all six values, and GetHashCode combines the same six.
 */
using System;
using System.IO;

namespace FentaTra.DataStructure
{
    public class OpticalData : IReadWrite
    {
        /// <summary>
        /// Members take the values 0 to 7 in declaration order, and that number is what Read and
        /// Write store, so reordering the members changes the meaning of saved data.
        /// </summary>
        public enum OpticalPowerRangeUnit
        {
            PwrAuto,
            PwrHold,
            PwrPlus3dBm,
            PwrNeg10dBm,
            PwrNeg20dBm,
            PwrNeg30dBm,
            PwrNeg40dBm,
            PwrNeg50dBm
        }

        public enum OpticalDisplayUnit
        {
            OpticaldBm = 0,
            OpticaldB = 1,
            OpticalmW = 2
        }

        public UInt32 MeterWavelength { get; set; }
        public OpticalPowerRangeUnit PowerRangeUnit { get; set; }
        public OpticalDisplayUnit DisplayUnit { get; set; }
        public UInt32 SourceWaveLength { get; set; }
        public UInt32 SourceModulation { get; set; }
        public UInt32 SourceLevel { get; set; }

        public OpticalData()
        {
        }

        public OpticalData(Stream input) : this()
        {
            // A null stream leaves every property at its default instead of reading.
            if (input != null) Read(input);
        }

        public void Read(Stream input)
        {
            // The reader is not disposed, so the stream stays open for the caller.
            BinaryReader reader = new BinaryReader(input);
            this.MeterWavelength = reader.ReadUInt32();
            // Enum values are cast without a range check, so an unknown number becomes an unnamed
            // value of the enum.
            this.PowerRangeUnit = (OpticalPowerRangeUnit) reader.ReadInt32();
            this.DisplayUnit = (OpticalDisplayUnit) reader.ReadInt32();
            this.SourceWaveLength = reader.ReadUInt32();
            this.SourceModulation = reader.ReadUInt32();
            this.SourceLevel = reader.ReadUInt32();
        }

        public void Write(Stream output)
        {
            BinaryWriter writer = new BinaryWriter(output);
            writer.Write(this.MeterWavelength);
            writer.Write((Int32) this.PowerRangeUnit);
            writer.Write((Int32) this.DisplayUnit);
            writer.Write(this.SourceWaveLength);
            writer.Write(this.SourceModulation);
            writer.Write(this.SourceLevel);
        }

        public override bool Equals(object other)
        {
            // Only exact OpticalData instances can be equal; an instance of a derived type is
            // rejected here.
            if (other == null || other.GetType() != typeof (OpticalData))
            {
                return false;
            }

            if (Object.ReferenceEquals(other, this))
            {
                return true;
            }

            return this.Equals(other as OpticalData);
        }

        public bool Equals(OpticalData other)
        {
            if (this.MeterWavelength != other.MeterWavelength)
            {
                return false;
            }

            if (this.PowerRangeUnit != other.PowerRangeUnit)
            {
                return false;
            }

            if (this.DisplayUnit != other.DisplayUnit)
            {
                return false;
            }

            if (this.SourceWaveLength != other.SourceWaveLength)
            {
                return false;
            }

            if (this.SourceModulation != other.SourceModulation)
            {
                return false;
            }

            if (this.SourceLevel != other.SourceLevel)
            {
                return false;
            }

            return true;
        }

        public override Int32 GetHashCode()
        {
            return
                this.MeterWavelength.GetHashCode() ^ this.PowerRangeUnit.GetHashCode() ^ this.DisplayUnit.GetHashCode() ^
                this.SourceWaveLength.GetHashCode() ^ this.SourceModulation.GetHashCode() ^ this.SourceLevel.GetHashCode();
        }
    }
}
