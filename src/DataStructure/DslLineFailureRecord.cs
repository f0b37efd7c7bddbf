/*
 * Holds six line error counters and stores them as a binary record of six unsigned 32-bit values,
 * read and written in the same order: Fec, Crc, Es, Uas, Los, Lof. The properties are 64-bit, but
 * only 32 bits of each pass through the stream. Equality and hashing cover all six counters.
 */
using System;
using System.IO;

namespace FentaTra.DataStructure {
    public class DslLineFailureRecord : IReadWrite {
        public UInt64 Fec {
			get;
			set;
		}
        public UInt64 Crc {
			get;
			set;
		}
        public UInt64 Es {
			get;
			set;
		}
        public UInt64 Uas {
			get;
			set;
		}
        public UInt64 Los {
			get;
			set;
		}
        public UInt64 Lof {
			get;
			set;
		}

        public DslLineFailureRecord() {
        }
        public DslLineFailureRecord(Stream input) {
            Read(input);
        }

        // Get data from stream
        public void Read(Stream input) {
            // Each ReadUInt32 takes 4 little-endian bytes, so one record is 24 bytes. Each value
            // widens to UInt64 with no loss.
            BinaryReader reader = new BinaryReader(input);
            Fec = reader.ReadUInt32();
            Crc = reader.ReadUInt32();
            Es = reader.ReadUInt32();
            Uas = reader.ReadUInt32();
            Los = reader.ReadUInt32();
            Lof = reader.ReadUInt32();
        }

        // Write data to stream
        public void Write(Stream output) {
            BinaryWriter writer = new BinaryWriter(output);
            // In an unchecked context the cast keeps only the low 32 bits. A counter of 4294967296
            // is written as 0 and reads back as 0.
            writer.Write((UInt32)Fec);
            writer.Write((UInt32)Crc);
            writer.Write((UInt32)Es);
            writer.Write((UInt32)Uas);
            writer.Write((UInt32)Los);
            writer.Write((UInt32)Lof);
        }

        // Equality
        public override Boolean Equals(object other) {
            if (other == null || other.GetType() != typeof(DslLineFailureRecord)) {
                return false;
            }
            if (Object.ReferenceEquals(other, this)) {
                return true;
            }
            return Equals(other as DslLineFailureRecord);
        }
        public Boolean Equals(DslLineFailureRecord other) {
            if (Fec != other.Fec) {
                return false;
            }
            if (Crc != other.Crc) {
                return false;
            }
            if (Es != other.Es) {
                return false;
            }
            if (Uas != other.Uas) {
                return false;
            }
            if (Los != other.Los) {
                return false;
            }
            if (Lof != other.Lof) {
                return false;
            }
            return true;
        }
        public override int GetHashCode() {
            return Fec.GetHashCode() ^ Crc.GetHashCode() ^ Es.GetHashCode() ^ 
                Uas.GetHashCode() ^ Los.GetHashCode() ^ Lof.GetHashCode();
        }
    }
}
