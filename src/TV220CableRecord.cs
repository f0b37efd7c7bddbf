/*
 * Keeps a list of cables and moves it to and from a flat binary layout of 76-byte records. Each
 * record is a 64-byte name of 32 UTF-16 characters padded with NULs, a 4-byte cable type, then Vp
 * and loss as 4-byte floats. Records can be read from a file or a byte buffer and written to a
 * file, and the list can be shown as a text table or CSV. Saving makes sure an entry named "<
 * Current Settings >" is in the file, and both loads remove it from the list again. Loads append
 * to the existing list rather than replace it.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;
using System.Windows;

namespace FentaTra
{
    public class TV220CableRecord
    {

        // *******************************************************************
        //  CLASS MEMBER
        // *******************************************************************
        private List<TV220Cable> cableList = new List<TV220Cable>();
        private bool recordDirty = false;

        public List<TV220Cable> CableList
        {
            get
            {
                return cableList;
            }
            set
            {
                cableList = value;
            }
        }

        public bool RecordDirty
        {
            get
            {
                return recordDirty;
            }
            set
            {
                recordDirty = value;
            }
        }

        public int NumCables
        {
            get
            {
                return CableList.Count;
            }
        }


        // *******************************************************************
        //  CONSTRUCTOR
        // *******************************************************************
        public TV220CableRecord()
            : base()
        { }

        // *******************************************************************
        //  CLASS METHODS
        // *******************************************************************
        public bool LoadCableRecord(string fileName)
        {
            // Returns false only when the file does not exist; any other failure is swallowed and
            // the method still returns true.
            const int BUF_SIZE = 64;

            try
            {
                FileInfo fileInfo = new FileInfo(fileName);
                if (fileInfo.Exists == false)
                    return false;

                FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(fileStream);

                if (reader == null)
                    return false;

                BinaryReader br = new BinaryReader(fileStream, Encoding.ASCII);

                if (br == null)
                    return false;

                try
                {
                    byte[] charBuf;
                    float cableVp;
                    float cableLoss;
                    TV220CableType cableType = TV220CableType.GENERIC_CABLE_TYPE;
                    string cableName = "";
                    UnicodeEncoding uEncoding = new UnicodeEncoding();
                    
                    // Reads records until the stream runs out. At the end, ReadBytes returns a
                    // short or empty name buffer without throwing, and the next ReadInt32 throws
                    // EndOfStreamException, so a trailing partial record is dropped.
                    while (true)
                    {
                        charBuf = br.ReadBytes(BUF_SIZE);
                        cableType = (TV220CableType)br.ReadInt32();
                        cableVp = br.ReadSingle();
                        cableLoss = br.ReadSingle();

                        if (charBuf.GetLength(0) != 0)
                        {
                            cableName = uEncoding.GetString(charBuf);
                        }
                        // The name is cut at the first NUL; a name filling all 32 chars has no NUL
                        // and is kept whole.
                        CableList.Add( new TV220Cable(cableName.Split('\0')[0], cableType, cableVp, cableLoss) );
                    }
                }
                catch (EndOfStreamException)
                {
                    // Only the end-of-stream path removes the entry, and Find returns the first
                    // match, so at most one such entry is removed.
                    TV220Cable cableToRemove = CableList.Find(delegate(TV220Cable cable)
                    {
                        return (cable.CableName == "< Current Settings >");
                    });

                    if (cableToRemove != null)
                        CableList.Remove(cableToRemove);
                }
                catch (Exception)
                {
                }

                // Other errors inside the loop keep the records read so far and still reach these
                // closes.
                br.Close();
                fileStream.Close();
            }

            catch (Exception)
            {
            }

            return true;
        }

        /// <summary>
        /// Parses the same 76-byte records from a buffer, starting at index 0 and stopping when the
        /// index lands exactly on data.Length; a 152-byte buffer yields two records. A buffer that
        /// ends right after a name, type or Vp drops that record. A tail shorter than the next
        /// field makes Array.Copy or BitConverter throw, which is swallowed and skips the removal
        /// of "&lt; Current Settings &gt;".
        /// </summary>
        public void LoadCableRecord(ref byte[] data)
        {
            const int BUF_SIZE = 64;

            try
            {
                byte[] charBuf = new byte[BUF_SIZE];
                float cableVp;
                float cableLoss;
                TV220CableType cableType = TV220CableType.GENERIC_CABLE_TYPE;
                string cableName = "";
                int nextIndex = 0;
                
                do
                {
                    Array.Copy(data, nextIndex, charBuf, 0, BUF_SIZE);

                    if ((nextIndex += BUF_SIZE) == data.Length)
                        break;

                    cableType = (TV220CableType)BitConverter.ToInt32(data, nextIndex);

                    if ((nextIndex += 4) == data.Length)
                        break;

                    cableVp = BitConverter.ToSingle(data, nextIndex);
                    
                    if ((nextIndex += 4) == data.Length)
                        break;

                    cableLoss = BitConverter.ToSingle(data, nextIndex);

                    UnicodeEncoding uEncoding = new UnicodeEncoding();
                    if (charBuf.GetLength(0) != 0)
                    {
                        cableName = uEncoding.GetString(charBuf);
                    }
                    CableList.Add(new TV220Cable(cableName.Split('\0')[0], cableType, cableVp, cableLoss));

                    // Steps past cableLoss to the start of the next record.
                    nextIndex+=4;

                } while (nextIndex != data.Length);

                TV220Cable cableToRemove = CableList.Find(delegate(TV220Cable cable)
                {
                    return (cable.CableName == "< Current Settings >");
                });

                if (cableToRemove != null)
                    CableList.Remove(cableToRemove);
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The file is opened outside the try, so a failure to create it reaches the caller;
        /// FileMode.Create replaces any existing file.
        /// </summary>
        public void SaveCableRecord(string fileName)
        {
            FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            BinaryWriter bw = new BinaryWriter(fileStream);

            try
            {
                UnicodeEncoding uEncoding = new UnicodeEncoding();

                // Make sure that an entry "< Current Settings >" is written
                TV220Cable cableToSave = CableList.Find(delegate(TV220Cable cable)
                {
                    return (cable.CableName == "< Current Settings >");
                });

                // If the list has no such entry, a placeholder record is written first with that
                // name, type 0, and Vp and loss of 0.
                if (cableToSave == null)
                {
                    // 32 NUL characters encode to 64 bytes, so the name overwrites the start and
                    // the rest stays NUL; this 20-character name fills 40 bytes.
                    byte[] charBuf = uEncoding.GetBytes(new string('\0', 32));
                    string cableName = "< Current Settings >";
                    int nCharSize = uEncoding.GetByteCount(cableName);
                    uEncoding.GetBytes(cableName, 0, cableName.Length, charBuf, 0);
                        
                    bw.Write(charBuf);
                    bw.Write(0);
                    bw.Write(0.0f);
                    bw.Write(0.0f);
                }
                
                for (int i = 0; i < this.CableList.Count; i++)
                {
                    byte[] charBuf = uEncoding.GetBytes(new string('\0', 32));
                    int nCharSize = uEncoding.GetByteCount(CableList[i].CableName);
                    // A name longer than 32 chars is cut to 32 so it fits the 64-byte buffer.
                    uEncoding.GetBytes(CableList[i].CableName, 0, Math.Min(CableList[i].CableName.Length, 32), charBuf, 0);

                    bw.Write(charBuf);
                    // The fields follow the name in the order the loads read them: type, Vp, loss.
                    bw.Write((int)CableList[i].CableType);
                    bw.Write((float)CableList[i].CableVp);
                    bw.Write((float)CableList[i].CableLoss);
                }

                bw.Flush();
                fileStream.Close();
            }
            catch (Exception)
            {
                // Errors while writing are swallowed after a flush and close, leaving whatever was
                // already written in the file.
                bw.Flush();
                fileStream.Close();
            }
        }

        /// <summary>
        /// Builds a fixed-width table: the name is padded to 35 characters, the type description to
        /// 20, and Vp and loss are right-aligned in 10 with two decimals.
        /// </summary>
        public override string ToString()
        {
            StringBuilder output = new StringBuilder();

            output.AppendFormat("{0,-30}\r\n", StringManager.GetString("IDS_SD_TV220_CABLE_LIST"));
            output.Append("\r\n");
            output.Append("===============================================================================\r\n");
            output.AppendFormat("{0,-35} {1,-20} {2,10} {3,10}\r\n", StringManager.GetString("IDS_SD_TV220_CABLE_NAME"), StringManager.GetString("IDS_SD_TV220_CABLE_TYPE"), StringManager.GetString("IDS_SD_TV220_CABLE_VP"), StringManager.GetString("IDS_SD_TV220_CABLE_LOSS"));
            output.Append("-------------------------------------------------------------------------------\r\n");

            for (int cableCount = 0; cableCount < this.CableList.Count; cableCount++)
                output.AppendFormat("{0,-35} {1,-20} {2,10:0.00} {3,10:0.00}\r\n", CableList[cableCount].CableName, EnumDescription.GetDescription(CableList[cableCount].CableType), CableList[cableCount].CableVp, CableList[cableCount].CableLoss);
            output.Append("===============================================================================\r\n");

            return output.ToString();
        }

        /// <summary>
        /// Uses the same columns as ToString without padding; the title row and the closing row
        /// carry three extra commas so they span four columns.
        /// </summary>
        public string ToCsvString()
        {
            StringBuilder output = new StringBuilder();

            output.Append(StringManager.GetString("IDS_SD_TV220_CABLE_LIST") + ",,,\r\n");
            output.AppendFormat("{0},{1},{2},{3}\r\n", StringManager.GetString("IDS_SD_TV220_CABLE_NAME"), StringManager.GetString("IDS_SD_TV220_CABLE_TYPE"), StringManager.GetString("IDS_SD_TV220_CABLE_VP"), StringManager.GetString("IDS_SD_TV220_CABLE_LOSS"));

            for (int cableCount = 0; cableCount < this.CableList.Count; cableCount++)
                output.AppendFormat("{0},{1},{2:0.00},{3:0.00}\r\n", CableList[cableCount].CableName, EnumDescription.GetDescription(CableList[cableCount].CableType), CableList[cableCount].CableVp, CableList[cableCount].CableLoss);
            output.Append(",,,\r\n");
            return output.ToString();
        }
    }
}
