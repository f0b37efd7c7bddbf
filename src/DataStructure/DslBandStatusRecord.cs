/*
 * Holds one band's name and four measurements (line attenuation, signal attenuation, SNR margin
 * and transmit power), moved through a fixed binary layout with BinaryReader and BinaryWriter.
 * Version 1 of the layout has a 12-character name field and an extra 32-bit value before the
 * doubles. Version 2, which Read and Write use, has a 10-character name followed directly by the
 * four doubles. Equality and hashing cover all five properties.
 */
using System;
using System.IO;

namespace FentaTra.DataStructure {
    public class DslBandStatusRecord : IReadWrite {
        private const int DSL_BAND_NAME_MAX_LEN = 10;
        public String  BandName {
            get;
            set;
        }
        public double  LineAttenuation {
            get;
            set;
        }
        public double  SignalAttenuation {
            get;
            set;
        }
        public double  SnrMargin {
            get;
            set;
        }
        public double  TxPower {
            get;
            set;
        }

        public DslBandStatusRecord() {
			
        }
        /// <summary>
        /// Version 1 selects the older layout. Every other number, including 0 or a negative value,
        /// falls through to ReadV2.
        /// </summary>
        public DslBandStatusRecord(int version, Stream input) {

            switch (version) {
                case 1:
                    ReadV1(input);
                    break;
                default:
                    ReadV2(input);
                    break;
            }
        }
        public void Read(Stream input) {
            ReadV2(input);
        }
        public void ReadV1(Stream input) {
            // The reader is left undisposed, because disposing a BinaryReader would close the
            // caller's stream.
            BinaryReader reader = new BinaryReader(input);

            BandName = Extensions.ReadString(reader, 12);
            // Consumes the 32-bit value that the version 1 layout holds between the name and the
            // doubles; the value is discarded.
            reader.ReadInt32();
            LineAttenuation = reader.ReadDouble();
            SignalAttenuation = reader.ReadDouble();
            SnrMargin = reader.ReadDouble();
            TxPower = reader.ReadDouble();
        }

        public void ReadV2(Stream input) {
            BinaryReader reader = new BinaryReader(input);

            BandName = Extensions.ReadString(reader, DSL_BAND_NAME_MAX_LEN);
            // Each ReadDouble takes 8 little-endian bytes, in the same order Write emits them.
            LineAttenuation = reader.ReadDouble();
            SignalAttenuation = reader.ReadDouble();
            SnrMargin = reader.ReadDouble();
            TxPower = reader.ReadDouble();
        }
        public void Write(Stream output) {
            // Writes only the version 2 layout, so a record read through ReadV1 goes back out in
            // the newer shape. The writer stays undisposed so the output stream remains open.
            BinaryWriter writer = new BinaryWriter(output);

            Extensions.Write(writer, BandName, DSL_BAND_NAME_MAX_LEN);
            writer.Write(LineAttenuation);
            writer.Write(SignalAttenuation);
            writer.Write(SnrMargin);
            writer.Write(TxPower);
        }

        public override Boolean Equals(object other) {
            if (other == null || other.GetType() != typeof(DslBandStatusRecord)) {
                return false;
            }
            if (Object.ReferenceEquals(other, this)) {
                return true;
            }
            return Equals(other as DslBandStatusRecord);
        }
        public Boolean Equals(DslBandStatusRecord other) {
            if (BandName != other.BandName) {
                return false;
            }
            if (LineAttenuation != other.LineAttenuation) {
                return false;
            }
            if (SignalAttenuation != other.SignalAttenuation) {
                return false;
            }
            if (SnrMargin != other.SnrMargin) {
                return false;
            }
            if (TxPower != other.TxPower) {
                return false;
            }
            return true;
        }
        public override int GetHashCode() {
            // A null BandName, as after the default constructor, hashes as 0.
            return (BandName == null ? 0 : BandName.GetHashCode()) ^ 
                LineAttenuation.GetHashCode() ^ SignalAttenuation.GetHashCode() ^ 
                SnrMargin.GetHashCode()       ^ TxPower.GetHashCode();
        }
    }
}
