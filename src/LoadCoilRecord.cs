/*
 * Holds one load coil trace (test id, timestamp, unit serial number, coil count and an array of
 * 16-bit points) and moves it between memory, binary files and text. Records come in through
 * LoadData from an open BinaryReader, or through ReadLoadCoilFromFile, which reads the whole file
 * and hands the bytes to PopulateLoadCoilFields to slice at fixed offsets. SaveData writes the
 * same fixed layout back. CsvString and ToString render the same fields for export and display.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;


namespace FentaTra
{
    /// <summary>
    /// This file reads or writes a Sidekick "Load Coil Record" 
    /// format file.
    /// </summary>
    public class LoadCoilRecord
    {
#region Private Vars

        string testId = "";
        DateTime dt;
        string serNum = "";
        ushort numCoils;
        /// <summary>
        /// Null until SetDataPoints, LoadData or PopulateLoadCoilFields assigns an array;
        /// CsvString, ToString and SaveData all read its Length, so one of these must run first.
        /// </summary>
        ushort[] dataPoints;

#endregion

#region CTOR
        public LoadCoilRecord()
        {
        }
#endregion

#region Public Methods
        /// <summary>
        /// Emits five label,value header rows, a blank line, a column header row, then one
        /// index,value row per point starting at index 0, each ending in CRLF. Date and time use
        /// the current culture's short formats, so the text varies by locale.
        /// </summary>
        public string CsvString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append( string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_HDR_TEST"), testId ));
            sb.Append( string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SD_DATE"), dt.ToShortDateString()));
            sb.Append( string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SD_TIME"), dt.ToShortTimeString() ));
            sb.Append( string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SN_TXT"), serNum ));
            sb.Append( string.Format("{0},{1}\r\n", StringManager.GetStringWithColon("IDS_SD_NUMBER_COILS"), numCoils ));
            sb.Append("\r\n");
            sb.Append( string.Format("{0},{1}\r\n", StringManager.GetString("IDS_SD_INDEX"), StringManager.GetString("IDS_HDR_VAL")) );

            int len = dataPoints.Length;

            for (int i = 0; i < len; i++)
            {
                sb.Append( string.Format("{0},{1}\r\n", i, dataPoints[i] ));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Same content as CsvString as a fixed-width report: labels are left-aligned in 30
        /// characters, and index and value are right-aligned in 10-character columns.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append( "\r\n" );
            sb.Append( "=========================================================================\r\n" );

            sb.Append( string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_HDR_TEST"), testId ));
            sb.Append( string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_DATE"), dt.ToShortDateString() ));
            sb.Append( string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_TIME"), dt.ToShortTimeString() ));
            sb.Append( string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SN_TXT"), serNum ));
            sb.Append( string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_NUMBER_COILS"), numCoils ));
            sb.Append( "-------------------------------------------------------------------------\r\n" );

            sb.Append( string.Format("{0,10} {1,10}\r\n", StringManager.GetString("IDS_SD_INDEX"), StringManager.GetString("IDS_HDR_VAL") ));
            sb.Append( "---------- ----------\r\n" );

            int len = dataPoints.Length;

            for ( int i = 0; i < len; i++ )
            {
                sb.Append( string.Format("{0,10} {1,10}\r\n", i, dataPoints[i] ));
            }

            sb.Append( "=========================================================================\r\n" );

            return sb.ToString();
        }
#endregion

#region Public Properties
        public string Name
        {
            get
            {
                return ( testId + " - " + dt.ToString() );
            }
        }
        /// <summary>
        /// The Test Date of the Load Coil Trace
        /// </summary>
        public System.DateTime TestDate
        {
            get { return dt; }
            set { dt = value; }
        }

        /// <summary>
        /// The Test ID (name) of the Load Coil
        /// </summary>
        public string TestId
        {
            get { return testId; }
            set { testId = value; }
        }

        /// <summary>
        /// The Serial Number of the Sidekick unit
        /// </summary>
        public string SerialNumber
        {
            get { return serNum; }
            set { serNum = value; }
        }

        /// <summary>
        /// The Number of Sensed Coils in the Load Coil Trace
        /// </summary>
        public UInt16 NumCoils
        {
            get { return numCoils; }
            set { numCoils = value; }
        }

        /// <summary>
        /// Half the byte count gives the number of points. BlockCopy copies the raw bytes into the
        /// ushort array in machine byte order, so 560 bytes yield 280 points. The previous array is
        /// replaced, not extended.
        /// </summary>
        public void SetDataPoints( ref byte[] data )
        {
            int len = data.Length / 2; // Number of UInt16 points

            dataPoints = new UInt16[len];

            Buffer.BlockCopy( data, 0, dataPoints, 0, data.Length );

        }

        /// <summary>
        /// The Data Points of the Load Coil Trace
        /// </summary>
        public UInt16[] DataPoints
        {
            get { return dataPoints; }
        }
#endregion

#region File Methods
        /// <summary>
        /// Stores a Load Coil in a file
        /// </summary>
        public bool SaveData( ref BinaryWriter bw )
        {
            // Any exception, including one from a null dataPoints, is reported only as false;
            // bytes already written stay in the stream.
            bool retVal = true;

            try 
            {
                // The fixed layout that LoadData reads: 32-byte test name, 32-byte
                // "yyyyMMdd_HHmmss" date, 32-byte serial, the coil count, then the points.
                bw.Write( Encoding.ASCII.GetBytes( (testId + new string('\0', 32)).Substring(0, 32) ) );
                // The date uses invariant culture so the stored text does not depend on locale.
                // Padding with NULs and cutting to 32 truncates long values and fills short ones,
                // and ASCII encoding turns non-ASCII characters into '?', keeping each field at 32
                // bytes.
                bw.Write( Encoding.ASCII.GetBytes( (dt.ToString("yyyyMMdd_HHmmss", System.Globalization.CultureInfo.InvariantCulture) + new string('\0', 32)).Substring(0, 32) ) );
                bw.Write( Encoding.ASCII.GetBytes( (serNum + new string('\0', 32)).Substring(0, 32) ) );
                // The count and each point take two little-endian bytes, so a record is 98 + 2 ×
                // points bytes long.
                bw.Write( numCoils );

                int len = dataPoints.Length;

                for ( int i = 0; i < len; i++ )
                {
                    bw.Write(dataPoints[i]);
                }
            }
            catch(System.Exception)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Loads a Load Coil trace from a file
        /// </summary>
        public bool LoadData( ref BinaryReader br )
        {
            // Reads the same layout, but always reads 280 points regardless of numCoils. The
            // reader must be positioned at a record start. A stream that ends early makes
            // ReadUInt16 throw, which yields false.
            bool retVal = true;

            try
            {
                byte[] testName = new byte[ 32 ];
                testName = br.ReadBytes( 32 );

                testId = Utility.GetStringFromBytes( testName, 0, 32);

                byte[] testDate = new byte[32];
                testDate = br.ReadBytes(32);
                dt = Utility.GetDateTimeFromBytes(testDate, 0, 32);

                byte[] serNumber = new byte[32];
                serNumber = br.ReadBytes(32);

                serNum = Utility.GetStringFromBytes(serNumber, 0, 32);

                numCoils = br.ReadUInt16();

                int len = 140 * 2;

                dataPoints = new UInt16[len];

                for ( int i = 0; i < len; i++ )
                {
                    dataPoints[i] = br.ReadUInt16();
                }
            }
            catch(System.Exception)
            {
                // Fields assigned before the exception keep their new values, so a failed load can
                // leave the record partly overwritten.
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Returns null only when the file does not exist. Otherwise it reads the whole file into
        /// memory and parses it with PopulateLoadCoilFields, letting open and parse exceptions
        /// propagate.
        /// </summary>
        public static LoadCoilRecord ReadLoadCoilFromFile(string name)
        {
            LoadCoilRecord LC = null;

            string sName = name;
            FileInfo m_fi = new FileInfo(sName);
            if (!m_fi.Exists)
            {
                return LC;
            }

            FileStream fs = new FileStream(sName, FileMode.Open, FileAccess.Read);

            if (fs == null) return LC;

            BinaryReader reader = new BinaryReader(fs);

            if (reader == null) return LC;

            LC = new LoadCoilRecord();
            byte[] outBuf = new byte[fs.Length];
            
            reader.Read(outBuf, 0, (int)fs.Length);
            LC.PopulateLoadCoilFields(ref outBuf);

            reader.Close();

            fs.Close();

            return LC;
        }

        /// <summary>
        /// Offsets are test id 0, date 32, serial 64, coil count 96 and points from 98. The buffer
        /// must hold at least 658 bytes (98 + 280 × 2) or BlockCopy throws, and later bytes are
        /// ignored.
        /// </summary>
        public void PopulateLoadCoilFields( ref byte[] outBuf )
        {
            String TestNameStr = Utility.GetStringFromBytes(outBuf, 0, 32);
            DateTime timeStamp = Utility.GetDateTimeFromBytes(outBuf, 32, 32);

            this.TestId = TestNameStr;
            this.TestDate = timeStamp;
            this.SerialNumber = Utility.GetStringFromBytes(outBuf, 64, 32);
            this.NumCoils = BitConverter.ToUInt16(outBuf, 96);

            this.dataPoints = new ushort[140 * 2];

            Buffer.BlockCopy( outBuf, 98, this.dataPoints, 0, (140 * 2 * 2) );

        }
#endregion
    }
}
