/*
 * Holds the settings of one test script (section on/off flags and pass thresholds) and converts
 * them to bytes, files and text. A file name ending in "v" selects one binary file whose optional
 * blocks appear only when their flag is set. Any other name selects a fixed legacy file plus a
 * companion file named with "2" appended. Each writer runs twice through the AddDataInBuffer
 * overloads, first counting bytes and then filling an array of that size. Each reader walks the
 * same order through the GetDataFromBuffer overloads, so writer and reader must change together.
 * CsvString and ToString render enabled sections as text, and Equals compares only enabled
 * sections.
 */
using System;
using System.Text;

namespace FentaTra
{
    /// <summary>
    /// All state lives in the private fields at the end, mirrored one-to-one by the public
    /// properties. The binary writers and readers, Equals, GetHashCode, CsvString and ToString each
    /// list the settings by hand. A new setting therefore needs an entry in every one of them, and
    /// the new-format writer and reader must place it at the same position.
    /// </summary>
    public class AutoTestConfig
    {
        /// <summary>
        /// Sets the defaults for a new script. Version starts at 6, which makes the new-format
        /// writer, the reader's branches, Equals and the text output use the FilterV2 fields rather
        /// than the Filter fields. Both kinds are still given values here, so the legacy writer,
        /// which only stores Filter values, also finds them set.
        /// </summary>
        public AutoTestConfig()
        {
            name = "CustomScript";
            // Stamps creation time as the current culture's short date, a space, and a 24-hour
            // time. The string is later saved in a 32-byte ASCII slot, so any part beyond 32 bytes
            // would be cut off on save.
            dt = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToString("HH:mm:ss");

            voltageIn = true;
            // The chained assignment gives all three hazard values 50, and the next line gives all
            // three AC pass values 5.
            acHazard_TR = acHazard_TG = acHazard_RG = 50;
            acPassRG = acPassTG = acPassTR = 5;
            // Each DC pair has a low and a high limit. Here every pair gets the range -0.5 to 0.5,
            // and the text outputs print them as min and max.
            dcPassTR_lo = -0.5f;
            dcPassTR_hi = 0.5f;
            dcPassTG_lo = -0.5f;
            dcPassTG_hi = 0.5f;
            dcPassRG_lo = -0.5f;
            dcPassRG_hi = 0.5f;

            stressIn = true;
            stressPassTh = 20;

            lkgIn = true;
            lkgPassTh_TR = 10;
            lkgPassTh_TG = 10;
            lkgPassTh_RG = 10;

            resIn = true;
            resPassTh_TR = 10;
            resPassTh_TG = 10;
            resPassTh_RG = 10;

            lenIn = true;
            // Good and marginal length limits start equal at 200000 for every pair. CsvString and
            // ToString print only the marginal ones, so a change to a good value is visible only
            // through the properties, Equals and the files.
            lenPassTR_Good = 200000;
            lenPassTR_Marginal = 200000;
            lenPassTG_Good = 200000;
            lenPassTG_Marginal = 200000;
            lenPassRG_Good = 200000;
            lenPassRG_Marginal = 200000;

            curIn = true;
            curPassTh_TR_lo = -0.2f;
            curPassTh_TR_hi = 0.2f;
            curPassTh_TG_lo = -0.2f;
            curPassTh_TG_hi = 0.2f;
            curPassTh_RG_lo = -0.2f;
            curPassTh_RG_hi = 0.2f;

            // The load coil threshold is an int, unlike most thresholds here. The new layout
            // stores it as an int, while the legacy layout converts it to a float.
            lcIn = true;
            lcPassTh = 0;

            // Loss starts switched off. In the new layout a switched-off section costs only its
            // 4-byte flag, so this default adds 4 bytes rather than 8.
            lossIn = false;
            lossPassTh = -10;

            piIn = true;
            piPassTh = 80;
            piPassMarginalTh = 90;
            // Both the Filter and FilterV2 values are set for PI. Which one is saved, compared and
            // printed depends on version being 6, while the termination mode is used either way.
            piFilter = Filter.Filter_C;
            piFilterV2 = FilterV2.Filter_C;
            piTermMode = TerminationMode.TermMode_600_Ohms;

            noiseIn = true;
            noisePassTh = 20;
            noisePassMarginalTh = 30;
            noiseFilter = Filter.Filter_C;
            noiseFilterV2 = FilterV2.Filter_C;
            noiseTermMode = TerminationMode.TermMode_600_Ohms;

            // longBal starts switched off. The legacy main file has no place for it, so the legacy
            // pair carries it in the companion file.
            longBalIn = false;
            longBalPassTh = 60;
            longBalPassMarginalTh = 50;

            // Version 6 is the only value that the writers, readers, Equals and text output test.
            // Every other value takes the Filter branches.
            version = 6;

            impNoiseIncluded = true;
            impNoiseThresh = -47;
            impNoiseThreshMarginal = -50;
            impNoisePass = 1;
            impNoisePassMarginal = 5;
            impNoiseDuration = 5;
            // Impulse noise gets its own filter, termination and blanking defaults, separate from
            // the PI and noise sections. These defaults apply even though the section's thresholds
            // are ints rather than floats.
            impNoiseFilter = Filter.Filter_V;
            impNoiseFilterV2 = FilterV2.Filter_V35;
            impNoiseTermMode = TerminationMode.TermMode_100_Ohms;
            impNoiseBlankingTime = ImpBlankingTime.ImpBlanking_125ms;

            // Any nonzero isInactiveLine is shown as "yes" by CsvString and ToString. The default
            // of 1 therefore reads as yes.
            isInactiveLine = 1;

            // These assignments replace the 300 given by the field initializers, because
            // initializers run before the constructor body. Short distance ends at 100 and long
            // distance at 5000.
            tdrShortIncluded = false;
            tdrShortDistance = 100;
            tdrLongIncluded = false;
            tdrLongDistance = 5000;

            bridgeTapIncluded = false;
            bridgeTapPass = 0;

            // Cap balance starts on with a pass value of 95. In the new layout this value is
            // written both inside the length block and in its own block at the end.
            capBalanceIncluded = true;
            capBalancePass = 95;
        }

        /// <summary>
        /// Picks the layout from the file name. A name ending in 'v' gets the single-file new
        /// format. Any other name gets the legacy pair: the main file plus a companion file named
        /// with "2" appended. Any exception is passed on to the caller.
        /// </summary>
        public void
        SaveConfig(string fileName)
        {
            // The catch only rethrows, so a failed create or write reaches the caller unchanged.
            // In the legacy branch the main file is written before the companion, so a failure on
            // the companion can leave the main file already replaced.
            try
            {
                // A 1-byte placeholder is enough for the counting pass. With bSizeOnly true the
                // AddDataInBuffer overloads never touch the array; they only add up sizes.
                byte[] byData = new byte[1];
                // String.EndsWith is case-sensitive here, so a name ending in an uppercase "V"
                // takes the legacy branch.
                if (fileName.EndsWith("v") == true) // new version
                {
                    // The counting pass returns the total byte length. For a freshly constructed
                    // object this is 336: a 72-byte header, then each section's 4-byte flag plus,
                    // when enabled, its 4-byte values.
                    int nLen = SaveConfigToBinaryData(ref byData, true); // get size of the data
                    byte[] newData = new byte[nLen];

                    // The second pass walks the same sequence with the same flags, so it ends at
                    // exactly nLen. The new array is zero-filled, so the unused tail of each
                    // 32-byte string slot stays zero.
                    SaveConfigToBinaryData(ref newData, false); // write data to the the array

                // FileMode.Create truncates an existing file. A shorter script therefore leaves no
                // old bytes after its end, which matters because the reader consumes bytes until
                // the buffer ends.
                using (System.IO.FileStream newFile = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    System.IO.BinaryWriter newFileWriter = new System.IO.BinaryWriter(newFile);
                    newFileWriter.Write(newData, 0, nLen);
                    newFileWriter.Flush();
                    newFile.Close();
                }
                }
                else  // for backward compatible
                {
                    // The legacy main layout has no conditional fields. Its size is always 220
                    // bytes, whatever the flags hold.
                    int nLen = GetBinaryDataOrig(ref byData, true);
                    byte[] newData = new byte[nLen];

                    GetBinaryDataOrig(ref newData, false);

                using (System.IO.FileStream newFile = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    System.IO.BinaryWriter newFileWriter = new System.IO.BinaryWriter(newFile);
                    newFileWriter.Write(newData, 0, nLen);
                    newFileWriter.Flush();
                    newFile.Close();
                }

                // The companion name is the full main name with "2" appended. For example,
                // "test.abc" pairs with "test.abc2", and LoadConfig builds the same name.
                string fileName2 = fileName + "2";
                // The companion layout is also unconditional. It is always 104 bytes.
                nLen = GetBinaryDataSup(ref byData, true);
                byte[] newData2 = new byte[nLen];

                GetBinaryDataSup(ref newData2, false);

                using (System.IO.FileStream newFile = new System.IO.FileStream(fileName2, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    System.IO.BinaryWriter newFileWriter = new System.IO.BinaryWriter(newFile);
                    newFileWriter.Write(newData2, 0, nLen);
                    newFileWriter.Flush();
                    newFile.Close();
                }
                }
            }
            catch (Exception)
            { throw; }
        }

        /// <summary>
        /// Writes the single-file layout, or only measures it when bSizeOnly is true, and returns
        /// the number of bytes covered. The header is name and dt in 32-byte slots, then version
        /// and isInactiveLine as 4-byte ints. Each section follows as a 4-byte flag and, only when
        /// the flag is true, its values. Nothing in the bytes marks where a field starts, so
        /// LoadConfigFromBinaryArray must read this exact order.
        /// </summary>
        public int SaveConfigToBinaryData(ref byte[] byData, bool bSizeOnly)
        {
            int startOffset = 0;
            startOffset = AddDataInBuffer(ref byData, startOffset, name, 32, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, dt, 32, bSizeOnly);
            // The Int32 casts pick the int overload, so each field takes 4 bytes. version must
            // come before any filter field, because the reader tests the version it has already
            // read to choose between Filter and FilterV2.
            startOffset = AddDataInBuffer(ref byData, startOffset, (Int32)version, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, (Int32)isInactiveLine, bSizeOnly);

            startOffset = AddDataInBuffer(ref byData, startOffset, voltageIn, bSizeOnly);
            // Every section follows this pattern: the flag is always written, the body only when
            // the flag is true. For voltage that means 4 + 12 × 4 = 52 bytes when on, and just 4
            // bytes when off.
            if (this.voltageIn == true)
            {
                startOffset = AddDataInBuffer(ref byData, startOffset, acHazard_TR, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, acHazard_TG, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, acHazard_RG, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, acPassTR, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, acPassTG, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, acPassRG, bSizeOnly);

                startOffset = AddDataInBuffer(ref byData, startOffset, dcPassTR_lo, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, dcPassTR_hi, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, dcPassTG_lo, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, dcPassTG_hi, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, dcPassRG_lo, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, dcPassRG_hi, bSizeOnly);
            }

            startOffset = AddDataInBuffer(ref byData, startOffset, stressIn, bSizeOnly);
            if (this.stressIn == true)
            {
                startOffset = AddDataInBuffer(ref byData, startOffset, stressPassTh, bSizeOnly);
            }

            startOffset = AddDataInBuffer(ref byData, startOffset, lkgIn, bSizeOnly);
            if (this.lkgIn == true)
            {
                startOffset = AddDataInBuffer(ref byData, startOffset, lkgPassTh_TR, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, lkgPassTh_TG, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, lkgPassTh_RG, bSizeOnly);
            }

            startOffset = AddDataInBuffer(ref byData, startOffset, resIn, bSizeOnly);
            if (this.resIn == true)
            {
                startOffset = AddDataInBuffer(ref byData, startOffset, resPassTh_TR, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, resPassTh_TG, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, resPassTh_RG, bSizeOnly);
            }

            startOffset = AddDataInBuffer(ref byData, startOffset, lenIn, bSizeOnly);
            if (this.lenIn == true)
            {
                startOffset = AddDataInBuffer(ref byData, startOffset, lenPassTR_Good, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, lenPassTR_Marginal, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, lenPassTG_Good, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, lenPassTG_Marginal, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, lenPassRG_Good, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, lenPassRG_Marginal, bSizeOnly);
                // capBalancePass is written here inside the length block and again in the
                // cap-balance block at the end. The reader assigns both copies, so when both
                // blocks are present the later copy is the one that stays.
                startOffset = AddDataInBuffer(ref byData, startOffset, this.capBalancePass, bSizeOnly);
            }

            startOffset = AddDataInBuffer(ref byData, startOffset, curIn, bSizeOnly);
            if (this.curIn == true)
            {
                startOffset = AddDataInBuffer(ref byData, startOffset, curPassTh_TR_lo, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, curPassTh_TR_hi, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, curPassTh_TG_lo, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, curPassTh_TG_hi, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, curPassTh_RG_lo, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, curPassTh_RG_hi, bSizeOnly);
            }

            startOffset = AddDataInBuffer(ref byData, startOffset, lcIn, bSizeOnly);
            if (this.lcIn == true)
            {
                // lcPassTh is an int field, so overload resolution picks the int writer. The
                // legacy writer stores the same value as a float.
                startOffset = AddDataInBuffer(ref byData, startOffset, lcPassTh, bSizeOnly);
            }

            startOffset = AddDataInBuffer(ref byData, startOffset, lossIn, bSizeOnly);
            if (this.lossIn == true)
            {
                startOffset = AddDataInBuffer(ref byData, startOffset, lossPassTh, bSizeOnly);
            }

            startOffset = AddDataInBuffer(ref byData, startOffset, piIn, bSizeOnly);
            if (this.piIn == true)
            {
                // version picks which filter enum goes to the file, and the termination mode
                // follows in both branches. The reader makes the same choice from the version it
                // has read, so both sides must test the same condition.
                if (version == 6)
                {
                    startOffset = AddDataInBuffer(ref byData, startOffset, piFilterV2, bSizeOnly);
                    startOffset = AddDataInBuffer(ref byData, startOffset, piTermMode, bSizeOnly);
                }
                else
                {
                    startOffset = AddDataInBuffer(ref byData, startOffset, piFilter, bSizeOnly);
                    startOffset = AddDataInBuffer(ref byData, startOffset, piTermMode, bSizeOnly);
                }
                startOffset = AddDataInBuffer(ref byData, startOffset, piPassTh, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, piPassMarginalTh, bSizeOnly);
            }

            startOffset = AddDataInBuffer(ref byData, startOffset, noiseIn, bSizeOnly);
            if (this.noiseIn == true)
            {
                if (version == 6)
                {
                    startOffset = AddDataInBuffer(ref byData, startOffset, noiseFilterV2, bSizeOnly);
                    startOffset = AddDataInBuffer(ref byData, startOffset, noiseTermMode, bSizeOnly);
                }
                else
                {
                    startOffset = AddDataInBuffer(ref byData, startOffset, noiseFilter, bSizeOnly);
                    startOffset = AddDataInBuffer(ref byData, startOffset, noiseTermMode, bSizeOnly);
                }
                startOffset = AddDataInBuffer(ref byData, startOffset, noisePassTh, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, noisePassMarginalTh, bSizeOnly);
            }

            startOffset = AddDataInBuffer(ref byData, startOffset, longBalIn, bSizeOnly);
            if (this.longBalIn == true)
            {
                startOffset = AddDataInBuffer(ref byData, startOffset, longBalPassTh, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, longBalPassMarginalTh, bSizeOnly);
            }

            startOffset = AddDataInBuffer(ref byData, startOffset, impNoiseIncluded, bSizeOnly);
            if (this.impNoiseIncluded == true)
            {
                startOffset = AddDataInBuffer(ref byData, startOffset, impNoiseThresh, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, impNoiseThreshMarginal, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, impNoisePass, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, impNoisePassMarginal, bSizeOnly);
                startOffset = AddDataInBuffer(ref byData, startOffset, impNoiseDuration, bSizeOnly);
                // The same version test as in PI and noise decides the impulse filter field. The
                // blanking time is written after either branch, so the block is 36 bytes whenever
                // it is included.
                if (version == 6)
                {
                    startOffset = AddDataInBuffer(ref byData, startOffset, impNoiseFilterV2, bSizeOnly);
                    startOffset = AddDataInBuffer(ref byData, startOffset, impNoiseTermMode, bSizeOnly);
                }
                else
                {
                    startOffset = AddDataInBuffer(ref byData, startOffset, impNoiseFilter, bSizeOnly);
                    startOffset = AddDataInBuffer(ref byData, startOffset, impNoiseTermMode, bSizeOnly);
                }
                startOffset = AddDataInBuffer(ref byData, startOffset, impNoiseBlankingTime, bSizeOnly);
            }

            // The TDR short and long parts are two independent sections. Each has its own flag and
            // a single distance.
            startOffset = AddDataInBuffer(ref byData, startOffset, tdrShortIncluded, bSizeOnly);
            if (this.tdrShortIncluded == true)
            {
                startOffset = AddDataInBuffer(ref byData, startOffset, tdrShortDistance, bSizeOnly);
            }
            startOffset = AddDataInBuffer(ref byData, startOffset, tdrLongIncluded, bSizeOnly);
            if (this.tdrLongIncluded == true)
            {
                startOffset = AddDataInBuffer(ref byData, startOffset, tdrLongDistance, bSizeOnly);
            }

            startOffset = AddDataInBuffer(ref byData, startOffset, bridgeTapIncluded, bSizeOnly);
            if (this.bridgeTapIncluded == true)
            {
                startOffset = AddDataInBuffer(ref byData, startOffset, bridgeTapPass, bSizeOnly);
            }

            // The cap-balance block closes the layout. With the defaults it starts at offset 328
            // and ends at 336, the value returned below.
            startOffset = AddDataInBuffer(ref byData, startOffset, capBalanceIncluded, bSizeOnly);
            if (this.capBalanceIncluded == true)
            {
                startOffset = AddDataInBuffer(ref byData, startOffset, capBalancePass, bSizeOnly);
            }

            // The final offset equals the total byte count. In the counting pass this is what
            // SaveConfig uses to size the array.
            return startOffset;
        }

        /// <summary>
        /// Builds the legacy main file. It holds the same early settings as the new layout, but
        /// every flag and value is unconditional, there is no version or isInactiveLine, and pi and
        /// noise keep only their first threshold. The size is fixed at 64 bytes of strings plus 39
        /// four-byte fields, which is 220.
        /// </summary>
        private int GetBinaryDataOrig(ref byte[] byData, bool bSizeOnly)
        {
            int startOffset = 0;
            startOffset = AddDataInBuffer(ref byData, startOffset, name, 32, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, dt, 32, bSizeOnly);

            // In the legacy layout the AC and DC values are stored without a voltage flag, so they
            // are always present. LoadConfigFromBinaryArrayOrig accordingly never changes
            // voltageIn.
            startOffset = AddDataInBuffer(ref byData, startOffset, acHazard_TR, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, acHazard_TG, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, acHazard_RG, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, acPassTR, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, acPassTG, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, acPassRG, bSizeOnly);

            startOffset = AddDataInBuffer(ref byData, startOffset, dcPassTR_lo, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, dcPassTR_hi, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, dcPassTG_lo, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, dcPassTG_hi, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, dcPassRG_lo, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, dcPassRG_hi, bSizeOnly);

            startOffset = AddDataInBuffer(ref byData, startOffset, stressIn, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, stressPassTh, bSizeOnly);

            startOffset = AddDataInBuffer(ref byData, startOffset, lkgIn, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, lkgPassTh_TR, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, lkgPassTh_TG, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, lkgPassTh_RG, bSizeOnly);

            startOffset = AddDataInBuffer(ref byData, startOffset, resIn, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, resPassTh_TR, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, resPassTh_TG, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, resPassTh_RG, bSizeOnly);

            startOffset = AddDataInBuffer(ref byData, startOffset, lenIn, bSizeOnly);
            // In this layout the length flag is followed only by capBalancePass. The six length
            // limits go into the companion file.
            startOffset = AddDataInBuffer(ref byData, startOffset, capBalancePass, bSizeOnly);

            startOffset = AddDataInBuffer(ref byData, startOffset, curIn, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, curPassTh_TR_lo, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, curPassTh_TR_hi, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, curPassTh_TG_lo, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, curPassTh_TG_hi, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, curPassTh_RG_lo, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, curPassTh_RG_hi, bSizeOnly);

            // The legacy layout holds the load coil threshold as a 4-byte float. The int is copied
            // into a float so that the float overload writes it.
            float temp = lcPassTh;
            startOffset = AddDataInBuffer(ref byData, startOffset, lcIn, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, temp, bSizeOnly);
            lcPassTh = (int)temp;

            startOffset = AddDataInBuffer(ref byData, startOffset, lossIn, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, lossPassTh, bSizeOnly);

            startOffset = AddDataInBuffer(ref byData, startOffset, piIn, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, piPassTh, bSizeOnly);

            startOffset = AddDataInBuffer(ref byData, startOffset, noiseIn, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, noisePassTh, bSizeOnly);

            return startOffset;
        }

        /// <summary>
        /// Builds the companion file of the legacy pair, holding settings the main file lacks. It
        /// opens with a 4-byte int marker of 3. Most integer and enum values pass through the float
        /// temp, which LoadConfigFromBinaryArraySup turns back with _ftoi or an int cast. There are
        /// 26 unconditional four-byte fields, so the file is always 104 bytes.
        /// </summary>
        private int GetBinaryDataSup(ref byte[] byData, bool bSizeOnly)
        {
            int startOffset = 0;
            int nVersion = 3;  // file version
            float temp = 0;
            startOffset = AddDataInBuffer(ref byData, startOffset, nVersion, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, impNoiseIncluded, bSizeOnly);
            // Each line copies one setting into temp before writing, so the float overload is
            // chosen. For example, impNoiseThresh -47 is stored as the single -47.0f.
            temp = this.impNoiseThresh;                         startOffset = AddDataInBuffer(ref byData, startOffset, temp, bSizeOnly);
            temp = this.impNoiseThreshMarginal;                 startOffset = AddDataInBuffer(ref byData, startOffset, temp, bSizeOnly);
            temp = this.impNoisePass;                           startOffset = AddDataInBuffer(ref byData, startOffset, temp, bSizeOnly);
            temp = this.impNoisePassMarginal;                   startOffset = AddDataInBuffer(ref byData, startOffset, temp, bSizeOnly);
            temp = this.impNoiseDuration;                       startOffset = AddDataInBuffer(ref byData, startOffset, temp, bSizeOnly);
            // The (int) cast turns the enum into its numeric value, which the float then holds.
            // For example, an enum value of 2 is written as 2.0f.
            temp = (int)this.impNoiseFilter;                    startOffset = AddDataInBuffer(ref byData, startOffset, temp, bSizeOnly);
            temp = (int)this.impNoiseTermMode;                  startOffset = AddDataInBuffer(ref byData, startOffset, temp, bSizeOnly);
            temp = (int)this.impNoiseBlankingTime;              startOffset = AddDataInBuffer(ref byData, startOffset, temp, bSizeOnly);

            startOffset = AddDataInBuffer(ref byData, startOffset, this.lenPassTR_Good, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, this.lenPassTR_Marginal, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, this.lenPassTG_Good, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, this.lenPassTG_Marginal, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, this.lenPassRG_Good, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, this.lenPassRG_Marginal, bSizeOnly);
            // isInactiveLine is an int and goes through the int overload directly. Its 4 bytes are
            // therefore an Int32, not a float, and the reader reads it as one.
            startOffset = AddDataInBuffer(ref byData, startOffset, this.isInactiveLine, bSizeOnly);
            // Only the older Filter fields are saved here. The legacy pair has no place for the
            // FilterV2 fields or for version.
            temp = (int)this.piFilter;                          startOffset = AddDataInBuffer(ref byData, startOffset, temp, bSizeOnly);
            temp = (int)this.piTermMode;                        startOffset = AddDataInBuffer(ref byData, startOffset, temp, bSizeOnly);
            temp = (int)this.noiseFilter;                       startOffset = AddDataInBuffer(ref byData, startOffset, temp, bSizeOnly);
            temp = (int)this.noiseTermMode;                     startOffset = AddDataInBuffer(ref byData, startOffset, temp, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, this.longBalIn, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, this.longBalPassTh, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, this.longBalPassMarginalTh, bSizeOnly);

            // The marginal PI and noise thresholds close the companion file, because the main file
            // keeps only their first thresholds.
            startOffset = AddDataInBuffer(ref byData, startOffset, this.piPassMarginalTh, bSizeOnly);
            startOffset = AddDataInBuffer(ref byData, startOffset, this.noisePassMarginalTh, bSizeOnly);

            return startOffset;
        }

        /// <summary>
        /// This is the basic writer. It converts the int to BitConverter's 4 bytes in host byte
        /// order, copies them at startOffset unless it is only measuring, and returns the offset
        /// after them. The copy runs only when startOffset lies inside the array; the two-pass
        /// callers size the array so every write lands inside it.
        /// </summary>
        private int AddDataInBuffer(ref byte[] byData, int startOffset, int data, bool bSizeOnly)
        {
            byte[] s_bytes = BitConverter.GetBytes(data);
            int dataSize = s_bytes.Length;
            if (bSizeOnly == false && byData.Length > startOffset)
            {
                Buffer.BlockCopy(s_bytes, 0, byData, startOffset, dataSize);
            }
            // The offset advances even when nothing is copied. That is what lets the counting pass
            // and the writing pass reach the same total.
            startOffset += dataSize;
            return startOffset;
        }

        /// <summary>
        /// true is stored as 1 and false as 0, each as a 4-byte int. The reader treats any nonzero
        /// value as true.
        /// </summary>
        private int AddDataInBuffer(ref byte[] byData, int startOffset, bool data, bool bSizeOnly)
        {
            int intData = data ? 1 : 0;
            return AddDataInBuffer(ref byData, startOffset, intData, bSizeOnly);
        }

        /// <summary>
        /// Enums are stored as their underlying int value. Renumbering enum members would change
        /// what existing files mean.
        /// </summary>
        private int AddDataInBuffer(ref byte[] byData, int startOffset, Filter data, bool bSizeOnly)
        {
            return AddDataInBuffer(ref byData, startOffset, (int)data, bSizeOnly);
        }

        private int AddDataInBuffer(ref byte[] byData, int startOffset, FilterV2 data, bool bSizeOnly)
        {
            return AddDataInBuffer(ref byData, startOffset, (int)data, bSizeOnly);
        }

        private int AddDataInBuffer(ref byte[] byData, int startOffset, TerminationMode data, bool bSizeOnly)
        {
            return AddDataInBuffer(ref byData, startOffset, (int)data, bSizeOnly);
        }

        private int AddDataInBuffer(ref byte[] byData, int startOffset, TerminationModeV2 data, bool bSizeOnly)
        {
            return AddDataInBuffer(ref byData, startOffset, (int)data, bSizeOnly);
        }

        private int AddDataInBuffer(ref byte[] byData, int startOffset, ImpBlankingTime data, bool bSizeOnly)
        {
            return AddDataInBuffer(ref byData, startOffset, (int)data, bSizeOnly);
        }

        /// <summary>
        /// A float is stored as a 4-byte IEEE single. The copy guard and the offset advance are the
        /// same as in the int writer.
        /// </summary>
        private int AddDataInBuffer(ref byte[] byData, int startOffset, float data, bool bSizeOnly)
        {
            byte[] s_bytes = BitConverter.GetBytes(data);
            int dataSize = s_bytes.Length;
            if (bSizeOnly == false && byData.Length > startOffset)
            {
                Buffer.BlockCopy(s_bytes, 0, byData, startOffset, dataSize);
            }
            startOffset += dataSize;
            return startOffset;
        }

        /// <summary>
        /// Writes a fixed-width text slot: the string's ASCII bytes, at most 32 of them, and then
        /// always advances by maxLen. With maxLen 32, "CustomScript" copies 12 bytes and moves the
        /// offset by 32. The remaining 20 bytes are left as they were, which is zero in
        /// SaveConfig's new arrays. ASCIIEncoding turns non-ASCII characters into '?'. A null name
        /// or dt makes ToCharArray throw.
        /// </summary>
        private int AddDataInBuffer(ref byte[] byData, int startOffset, string data, int maxLen, bool bSizeOnly)
        {
            char[] y = data.ToCharArray();

            ASCIIEncoding ascii = new ASCIIEncoding();
            byte[] s_bytes = ascii.GetBytes(y);
            int dataSize = s_bytes.Length;
            // The cap is a literal 32 rather than maxLen. Every caller passes 32, so the copy
            // length and the slot width agree.
            if (dataSize > 32)
            {
                dataSize = 32;
            }
            if (bSizeOnly == false && byData.Length > startOffset)
            {
                Buffer.BlockCopy(s_bytes, 0, byData, startOffset, dataSize);
            }
            startOffset += maxLen;
            return startOffset;
        }

        /// <summary>
        /// Mirrors SaveConfig: the same trailing-"v" test picks the single-file reader or the
        /// legacy pair. Every exception is caught and dropped, including a missing file or a file
        /// that ends in the middle of a field, so the caller gets no signal. Fields parsed before a
        /// failure keep their new values, and the rest keep their old ones.
        /// </summary>
        public void
        LoadConfig(string fileName)
        {
            try
            {
                if (fileName.EndsWith("v") == true) // new version
                {
                    byte[] byData = new byte [1];
                    using (System.IO.FileStream newFile = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        System.IO.BinaryReader newFileReader = new System.IO.BinaryReader (newFile);
                        int nLen = (int)newFile.Length;
                        // An empty file skips parsing entirely and leaves every field unchanged.
                        if (nLen > 0)
                        {
                            byData = new byte[nLen];
                            byData = newFileReader.ReadBytes(nLen);
                            newFile.Close();
                            LoadConfigFromBinaryArray(ref byData);
                        }
                    }
                }
                else  // for the old file format
                {
                    using (System.IO.FileStream newFile = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        System.IO.BinaryReader newFileReader = new System.IO.BinaryReader(newFile);
                        int nLen = (int)newFile.Length;
                        if (nLen > 0)
                        {
                            byte[] byData = new byte[nLen];
                            byData = newFileReader.ReadBytes(nLen);
                            newFile.Close();
                            // The main legacy file is applied first. LoadConfigFromBinaryArrayOrig
                            // switches several sections off, and the companion read below then
                            // sets impNoiseIncluded and longBalIn again from its own data.
                            LoadConfigFromBinaryArrayOrig(ref byData);
                        }
                    }

                    // If the companion file is absent, the FileStream constructor throws and the
                    // catch below swallows it. The main-file values and the switched-off sections
                    // then stay as they are.
                    string fileName2 = fileName + "2";
                    using (System.IO.FileStream newFile = new System.IO.FileStream(fileName2, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                    {
                        System.IO.BinaryReader newFileReader = new System.IO.BinaryReader(newFile);
                        int nLen = (int)newFile.Length;
                        if (nLen > 0)
                        {
                            byte[] byData2 = new byte[nLen];
                            byData2 = newFileReader.ReadBytes(nLen);
                            newFile.Close();
                            LoadConfigFromBinaryArraySup(ref byData2);
                        }
                    }
                }
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Reads the single-file layout in the order SaveConfigToBinaryData writes it. Each flag is
        /// assigned before its block is read, so the flag from the data, not the old field value,
        /// decides whether the block's bytes are consumed. Once an offset reaches the end of byData
        /// the helpers return -1, and every later call leaves its field untouched. The array can
        /// also come straight from SaveConfigToBinaryData without a file.
        /// </summary>
        public void LoadConfigFromBinaryArray(ref byte[] byData)
        {
            int startOffset = 0;
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref name, 32);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref dt, 32);
            // version is read before any filter field. The version == 6 tests further down use
            // this value from the data.
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref version);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref isInactiveLine);

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref voltageIn);
            if (this.voltageIn == true)
            {
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref acHazard_TR);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref acHazard_TG);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref acHazard_RG);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref acPassTR);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref acPassTG);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref acPassRG);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref dcPassTR_lo);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref dcPassTR_hi);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref dcPassTG_lo);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref dcPassTG_hi);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref dcPassRG_lo);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref dcPassRG_hi);
            }

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref stressIn);
            if (this.stressIn == true)
            {
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref stressPassTh);
            }

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lkgIn);
            if (this.lkgIn == true)
            {
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref lkgPassTh_TR);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref lkgPassTh_TG);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref lkgPassTh_RG);
            }

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref resIn);
            if (this.resIn == true)
            {
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref resPassTh_TR);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref resPassTh_TG);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref resPassTh_RG);
            }

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lenIn);
            if (this.lenIn == true)
            {
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref lenPassTR_Good);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref lenPassTR_Marginal);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref lenPassTG_Good);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref lenPassTG_Marginal);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref lenPassRG_Good);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref lenPassRG_Marginal);
                // This is the first of two reads of capBalancePass. The read in the cap-balance
                // block at the end overwrites it when that block is present.
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref capBalancePass);
            }

            // The cap-balance flag first takes the value of the length flag. The flag read near
            // the end replaces it, so this value survives only when the offset has already become
            // -1 before that read.
            capBalanceIncluded = lenIn;

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref curIn);
            if (this.curIn == true)
            {
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref curPassTh_TR_lo);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref curPassTh_TR_hi);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref curPassTh_TG_lo);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref curPassTh_TG_hi);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref curPassTh_RG_lo);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref curPassTh_RG_hi);
            }

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lcIn);
            if (this.lcIn == true)
            {
                // lcPassTh is read with the int overload, matching the int the new-format writer
                // stored.
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref lcPassTh);
            }

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lossIn);
            if (this.lossIn == true)
            {
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref lossPassTh);
            }

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref piIn);
            if (this.piIn == true)
            {
                // This branch uses the version read from the data, so files from other versions
                // fill the Filter field and leave the FilterV2 field as it was.
                if (version == 6)
                {
                    startOffset = GetDataFromBuffer(ref byData, startOffset, ref piFilterV2);
                    startOffset = GetDataFromBuffer(ref byData, startOffset, ref piTermMode);
                }
                else
                {
                    startOffset = GetDataFromBuffer(ref byData, startOffset, ref piFilter);
                    startOffset = GetDataFromBuffer(ref byData, startOffset, ref piTermMode);
                }
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref piPassTh);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref piPassMarginalTh);
            }

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref noiseIn);
            if (this.noiseIn == true)
            {
                if (version == 6)
                {
                    startOffset = GetDataFromBuffer(ref byData, startOffset, ref noiseFilterV2);
                    startOffset = GetDataFromBuffer(ref byData, startOffset, ref noiseTermMode);
                }
                else
                {
                    startOffset = GetDataFromBuffer(ref byData, startOffset, ref noiseFilter);
                    startOffset = GetDataFromBuffer(ref byData, startOffset, ref noiseTermMode);
                }
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref noisePassTh);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref noisePassMarginalTh);
            }

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref longBalIn);
            if (this.longBalIn == true)
            {
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref longBalPassTh);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref longBalPassMarginalTh);
            }

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref impNoiseIncluded);
            if (this.impNoiseIncluded == true)
            {
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref impNoiseThresh);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref impNoiseThreshMarginal);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref impNoisePass);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref impNoisePassMarginal);
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref impNoiseDuration);
                if (version == 6)
                {
                    startOffset = GetDataFromBuffer(ref byData, startOffset, ref impNoiseFilterV2);
                    startOffset = GetDataFromBuffer(ref byData, startOffset, ref impNoiseTermMode);
                }
                else
                {
                    startOffset = GetDataFromBuffer(ref byData, startOffset, ref impNoiseFilter);
                    startOffset = GetDataFromBuffer(ref byData, startOffset, ref impNoiseTermMode);
                }
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref impNoiseBlankingTime);
            }

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref tdrShortIncluded);
            if (this.tdrShortIncluded == true)
            {
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref tdrShortDistance);
            }

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref tdrLongIncluded);
            if (this.tdrLongIncluded == true)
            {
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref tdrLongDistance);
            }

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref bridgeTapIncluded);
            if (this.bridgeTapIncluded == true)
            {
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref bridgeTapPass);
            }

            // These are the last reads of the layout. In a 336-byte default file, capBalancePass
            // is read at offset 332: the value is assigned, 336 is not below the length, so -1
            // comes back. No read follows, so the -1 affects nothing.
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref capBalanceIncluded);
            if (this.capBalanceIncluded == true)
            {
                startOffset = GetDataFromBuffer(ref byData, startOffset, ref capBalancePass);
            }
        }

        /// <summary>
        /// Reads the 220-byte legacy main file: unconditional fields in GetBinaryDataOrig order.
        /// version and isInactiveLine are not part of this layout. They keep whatever the object
        /// held, which is 6 and 1 on a fresh instance.
        /// </summary>
        public void LoadConfigFromBinaryArrayOrig(ref byte[] byData)
        {
            int startOffset = 0;
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref name, 32);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref dt, 32);

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref acHazard_TR);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref acHazard_TG);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref acHazard_RG);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref acPassTR);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref acPassTG);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref acPassRG);

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref dcPassTR_lo);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref dcPassTR_hi);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref dcPassTG_lo);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref dcPassTG_hi);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref dcPassRG_lo);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref dcPassRG_hi);

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref stressIn);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref stressPassTh);

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lkgIn);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lkgPassTh_TR);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lkgPassTh_TG);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lkgPassTh_RG);

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref resIn);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref resPassTh_TR);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref resPassTh_TG);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref resPassTh_RG);

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lenIn);
            // The value right after the length flag is capBalancePass. The length limits come
            // later from the companion file.
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref capBalancePass);

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref curIn);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref curPassTh_TR_lo);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref curPassTh_TR_hi);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref curPassTh_TG_lo);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref curPassTh_TG_hi);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref curPassTh_RG_lo);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref curPassTh_RG_hi);

            // The load coil threshold is stored as a float here. It is read into temp and cast to
            // int, which drops any fraction toward zero, so 3.9 becomes 3.
            float temp = 0;
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lcIn);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref temp);
            this.lcPassTh = (int)temp;

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lossIn);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lossPassTh);

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref piIn);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref piPassTh);

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref noiseIn);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref noisePassTh);

            // Sections absent from the legacy main file are switched off. The companion reader
            // later sets impNoiseIncluded and longBalIn again, while TDR and bridge tap stay off.
            // capBalanceIncluded follows the length flag, because this layout has no flag of its
            // own for it.
            impNoiseIncluded = false;
            longBalIn = false;
            tdrShortIncluded = false;
            tdrLongIncluded = false;
            bridgeTapIncluded = false;
            capBalanceIncluded = lenIn;
        }

        /// <summary>
        /// Reads the 104-byte companion file in GetBinaryDataSup order. Integer settings stored as
        /// floats are rounded back with _ftoi. Enum values stored as floats are truncated by (int)
        /// before the cast to the enum type.
        /// </summary>
        public void LoadConfigFromBinaryArraySup(ref byte[] byData)
        {
            int startOffset = 0;
            int nVersion = 3;
            // The leading 4-byte marker is read into a local, which moves the offset past it to
            // the first setting.
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref nVersion); 
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref impNoiseIncluded);
            float temp = 0;
            // _ftoi rounds to the nearest integer. A stored 4.9999 therefore still gives 5, where
            // a plain cast would give 4, and -47.0 gives -47.
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref temp); impNoiseThresh = _ftoi(temp);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref temp); impNoiseThreshMarginal = _ftoi(temp);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref temp); impNoisePass = _ftoi(temp);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref temp); impNoisePassMarginal = _ftoi(temp);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref temp); impNoiseDuration = _ftoi(temp);
            // (int)temp truncates toward zero, so an enum stored as 2.0 comes back as 2. The enum
            // cast accepts any number, including one with no named member.
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref temp); impNoiseFilter = (Filter)(int)temp;
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref temp); impNoiseTermMode = (TerminationMode)(int)temp;
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref temp); impNoiseBlankingTime = (ImpBlankingTime)(int)temp;
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lenPassTR_Good);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lenPassTR_Marginal);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lenPassTG_Good);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lenPassTG_Marginal);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lenPassRG_Good);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref lenPassRG_Marginal);
            // isInactiveLine was written as an Int32 and is read back with the int overload.
            // Reading it as a float would misread its bytes.
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref isInactiveLine);
            // Only the Filter fields are restored here. The FilterV2 fields keep their prior
            // values.
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref temp); piFilter = (Filter)(int)temp;
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref temp); piTermMode = (TerminationMode)(int)temp;
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref temp); noiseFilter = (Filter)(int)temp;
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref temp); noiseTermMode = (TerminationMode)(int)temp;
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref longBalIn);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref longBalPassTh);
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref longBalPassMarginalTh);

            startOffset = GetDataFromBuffer(ref byData, startOffset, ref piPassMarginalTh);
            // This is the last field. At offset 100 of a 104-byte buffer it is assigned, and the
            // helper returns -1.
            startOffset = GetDataFromBuffer(ref byData, startOffset, ref noisePassMarginalTh);
        }

        /// <summary>
        /// This is the core reader. It takes 4 bytes at startIndex as an Int32 in host byte order
        /// and returns the next offset, or -1. An incoming -1 returns at once without touching
        /// data, which is how one end-of-buffer hit stops every later read in a sequence.
        /// </summary>
        private int GetDataFromBuffer(ref byte[] byData, int startIndex, ref int data)
        {
            if (startIndex == -1)
            {
                return -1;
            }

            // If fewer than 4 bytes remain at startIndex, BitConverter throws. LoadConfig's catch
            // absorbs that exception.
            data = BitConverter.ToInt32(byData, startIndex);
            startIndex += 4;
            // Reaching the exact end still returns -1, after data has been assigned. For example,
            // a 104-byte buffer read at 100 sets data, computes 104 and returns -1.
            if (startIndex >= byData.Length)
            {
                return (-1);
            }
            return (startIndex);
        }

        /// <summary>
        /// The bool reader uses the int reader, so any nonzero value gives true. A -1 offset passes
        /// through and leaves data false, because iTemp stays 0.
        /// </summary>
        private int GetDataFromBuffer(ref byte[] byData, int startIndex, ref bool data)
        {
            int iTemp = 0;
            int nextIndex = GetDataFromBuffer(ref byData, startIndex, ref iTemp);
            data = (iTemp == 0) ? false : true;
            return (nextIndex);
        }

        /// <summary>
        /// The enum readers go through the int reader. When the offset is already -1, iTemp stays 0
        /// and the field is set to the member with value 0 rather than left alone.
        /// </summary>
        private int GetDataFromBuffer(ref byte[] byData, int startIndex, ref Filter data)
        {
            int iTemp = 0;
            int nextIndex = GetDataFromBuffer(ref byData, startIndex, ref iTemp);
            data = (Filter)iTemp;
            return (nextIndex);
        }

        private int GetDataFromBuffer(ref byte[] byData, int startIndex, ref FilterV2 data)
        {
            int iTemp = 0;
            int nextIndex = GetDataFromBuffer(ref byData, startIndex, ref iTemp);
            data = (FilterV2)iTemp;
            return (nextIndex);
        }

        private int GetDataFromBuffer(ref byte[] byData, int startIndex, ref TerminationMode data)
        {
            int iTemp = 0;
            int nextIndex = GetDataFromBuffer(ref byData, startIndex, ref iTemp);
            data = (TerminationMode)iTemp;
            return (nextIndex);
        }

        private int GetDataFromBuffer(ref byte[] byData, int startIndex, ref TerminationModeV2 data)
        {
            int iTemp = 0;
            int nextIndex = GetDataFromBuffer(ref byData, startIndex, ref iTemp);
            data = (TerminationModeV2)iTemp;
            return (nextIndex);
        }

        private int GetDataFromBuffer(ref byte[] byData, int startIndex, ref ImpBlankingTime data)
        {
            int iTemp = 0;
            int nextIndex = GetDataFromBuffer(ref byData, startIndex, ref iTemp);
            data = (ImpBlankingTime)iTemp;
            return (nextIndex);
        }

        /// <summary>
        /// A float is read as a 4-byte IEEE single. It follows the same -1 rules as the int reader.
        /// </summary>
        private int GetDataFromBuffer(ref byte[] byData, int startIndex, ref float data)
        {
            if (startIndex == -1)
            {
                return (-1);
            }

            data = BitConverter.ToSingle(byData, startIndex);

            startIndex += 4;
            if (startIndex >= byData.Length)
            {
                return (-1);
            }
            return (startIndex);
        }

        /// <summary>
        /// Decodes a 32-byte ASCII slot. Zero padding becomes spaces and trailing whitespace is
        /// trimmed, so "CustomScript" plus 20 zero bytes reads back as "CustomScript". Spaces that
        /// really ended the saved string are lost the same way, while leading and inner spaces are
        /// kept.
        /// </summary>
        private int GetDataFromBuffer(ref byte[] byData, int startIndex, ref string data, int maxLen)
        {
            if (startIndex == -1)
            {
                return (-1);
            }
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            char[] chArr = new char[maxLen];
            // The byte count is a literal 32, while the offset below advances by maxLen. Every
            // caller passes 32. Fewer than 32 remaining bytes makes GetChars throw.
            chArr = ascii.GetChars(byData, startIndex, 32);
            data = new string(chArr);
            data = data.Replace('\0', ' ');
            data = data.TrimEnd();

            startIndex += maxLen;
            if (startIndex >= byData.Length) return (-1);
            else return(startIndex);
        }

        /// <summary>
        /// Loads szNewFile and saves to szOrgFile on a fresh instance. The file names alone pick
        /// each format, so the output is the legacy pair only when szOrgFile does not end in "v".
        /// Because LoadConfig swallows errors, an unreadable source still produces output holding
        /// the constructor defaults or a partial load. Save errors do propagate.
        /// </summary>
        public static void
        ConvertFileToOldFormat(string szNewFile, string szOrgFile)
        {
            AutoTestConfig newFile = new AutoTestConfig();
            newFile.LoadConfig(szNewFile);
            newFile.SaveConfig(szOrgFile);
        }

        /// <summary>
        /// Builds a comma-separated report of the header and each enabled section, one record per
        /// row ending in CR LF. The columns are test, sub-item, pair, min and max. A row fills only
        /// the columns it needs and leaves the others empty or as a single space. Labels are looked
        /// up through StringManager by key.
        /// </summary>
        public string CsvString()
        {
            StringBuilder b = new StringBuilder();

            b.Append($"{StringManager.GetStringWithColon("IDS_SD_SCRIPT_NAME")},{name}\r\n");
            b.Append($"{StringManager.GetStringWithColon("IDS_SD_LAST_MODIFIED")},{LastModifiedDate}\r\n");
            b.Append($"{StringManager.GetStringWithColon("IDS_SD_VERSION")},{version.ToString()}\r\n");
            // isInactiveLine is printed as a yes/no label, with 0 as no and every other value as
            // yes.
            b.Append($"{StringManager.GetStringWithColon("IDS_SD_INACTIVE_SCRIPT")},{StringManager.GetString(isInactiveLine == 0 ? "IDS_NO" : "IDS_YES")}\r\n");
            b.Append("\r\n");
            // The ",10" alignment pads these header labels with leading spaces to 10 characters
            // inside their CSV fields.
            b.Append($"{StringManager.GetString("IDS_HDR_TEST")},,{StringManager.GetString("IDS_TEST_PAIR"),10},{StringManager.GetString("IDS_MIN"),10},{StringManager.GetString("IDS_MAX"),10}\r\n");
            if (voltageIn)
            {
                b.Append($"{StringManager.GetString("IDS_SCRIPT_ACVOLTS")},{StringManager.GetString("IDS_SCRIPT_HAZARD")},{StringManager.GetTelcoPairStr("IDS_TR")}, ,{acHazard_TR.ToString()}\r\n");
                b.Append($" ,{StringManager.GetString("IDS_SCRIPT_PASS")}, , ,{acPassTR.ToString()}\r\n");
                b.Append($" ,{StringManager.GetString("IDS_SCRIPT_HAZARD")},{StringManager.GetTelcoPairStr("IDS_TG")}, ,{acHazard_TG.ToString()}\r\n");
                b.Append($" ,{StringManager.GetString("IDS_SCRIPT_PASS")}, , ,{acPassTG.ToString()}\r\n");
                b.Append($" ,{StringManager.GetString("IDS_SCRIPT_HAZARD")},{StringManager.GetTelcoPairStr("IDS_RG")}, ,{acHazard_RG.ToString()}\r\n");
                b.Append($" ,{StringManager.GetString("IDS_SCRIPT_PASS")}, , ,{acPassRG.ToString()}\r\n");
                b.Append($"{StringManager.GetString("IDS_SCRIPT_DCVOLTS")},,{StringManager.GetTelcoPairStr("IDS_TR")},{dcPassTR_lo.ToString()},{dcPassTR_hi.ToString()}\r\n");
                b.Append($" ,,{StringManager.GetTelcoPairStr("IDS_TG")},{dcPassTG_lo.ToString()},{dcPassTG_hi.ToString()}\r\n");
                b.Append($" ,,{StringManager.GetTelcoPairStr("IDS_RG")},{dcPassRG_lo.ToString()},{dcPassRG_hi.ToString()}\r\n");
            }

            if (stressIn)
            {
                b.Append($"{StringManager.GetString("IDS_SCRIPT_STRESS")},, , ,{stressPassTh.ToString()}\r\n");
            }

            if (lkgIn)
            {
                // The " (MΩ)" unit text is appended to the label before interpolation. This text
                // never reaches the binary files, whose strings are ASCII only.
                b.Append($"{StringManager.GetString("IDS_AT_LKG") + " (MΩ)"},,{StringManager.GetTelcoPairStr("IDS_TR")},{lkgPassTh_TR.ToString()}, \r\n");
                b.Append($" ,,{StringManager.GetTelcoPairStr("IDS_TG")},{lkgPassTh_TG.ToString()}, \r\n");
                b.Append($" ,,{StringManager.GetTelcoPairStr("IDS_RG")},{lkgPassTh_RG.ToString()}, \r\n");
            }

            if (resIn)
            {
                b.Append($"{StringManager.GetString("IDS_RESISTANCE") + " (MΩ)"},,{StringManager.GetTelcoPairStr("IDS_TR")},{resPassTh_TR.ToString()}, \r\n");
                b.Append($" ,,{StringManager.GetTelcoPairStr("IDS_TG")},{resPassTh_TG.ToString()}, \r\n");
                b.Append($" ,,{StringManager.GetTelcoPairStr("IDS_RG")},{resPassTh_RG.ToString()}, \r\n");
            }

            if (curIn)
            {
                b.Append($"{StringManager.GetString("IDS_SCRIPT_CURRENT")},,{StringManager.GetTelcoPairStr("IDS_TR")},{curPassTh_TR_lo.ToString()},{curPassTh_TR_hi.ToString()}\r\n");
                b.Append($" ,,{StringManager.GetTelcoPairStr("IDS_TG")},{curPassTh_TG_lo.ToString()},{curPassTh_TG_hi.ToString()}\r\n");
                b.Append($" ,,{StringManager.GetTelcoPairStr("IDS_RG")},{curPassTh_RG_lo.ToString()},{curPassTh_RG_hi.ToString()}\r\n");
            }

            // Only the marginal length limits are printed. Each is passed with LengthUnit.Ft to
            // SidekickDesktopSettings.ConvertFromLength, and the unit label comes from
            // GetDefaultLengthUnit. The "#" format rounds to a whole number and prints nothing for
            // zero, so 1234.6 shows as "1235".
            if (lenIn)
            {
                b.Append($"{StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit()  + ")"},,{StringManager.GetTelcoPairStr("IDS_TR")}, ,{SidekickDesktopSettings.ConvertFromLength(lenPassTR_Marginal, LengthUnit.Ft).ToString("#")}\r\n");
                b.Append($" ,,{StringManager.GetTelcoPairStr("IDS_TG")}, ,{SidekickDesktopSettings.ConvertFromLength(lenPassTG_Marginal, LengthUnit.Ft).ToString("#")}\r\n");
                b.Append($" ,,{StringManager.GetTelcoPairStr("IDS_RG")}, ,{SidekickDesktopSettings.ConvertFromLength(lenPassRG_Marginal, LengthUnit.Ft).ToString("#")}\r\n");
                // The cap balance row is tied to the length flag here, not to capBalanceIncluded.
                b.Append($"{StringManager.GetString("IDS_SCRIPT_CAPBAL")},, ,{capBalancePass.ToString()}, \r\n");
            }

            if (lcIn)
            {
                b.Append($"{StringManager.GetString("IDS_AT_LC")},, , ,{lcPassTh.ToString()}\r\n");
            }

            if (lossIn)
            {
                b.Append($"{StringManager.GetString("IDS_SCRIPT_LOSS")},, ,{lossPassTh.ToString()}, \r\n");
            }

            if (piIn)
            {
                b.Append($"{StringManager.GetString("IDS_SCRIPT_PI")},{StringManager.GetString("IDS_GOOD_TXT")},,,{piPassTh.ToString()}\r\n");
                b.Append($",{StringManager.GetString("IDS_MARGINAL")},,,{piPassMarginalTh.ToString()}\r\n");
                // version 6 shows the FilterV2 description and any other version the Filter one.
                // The cast to Enum gives both branches of the conditional a common type.
                b.Append($",{StringManager.GetString("IDS_SCRIPT_IMP_FILTER")},,,{EnumDescription.GetDescription(version == 6 ? (Enum)piFilterV2 : piFilter)}\r\n");
                // TerminationModeText is called with true in this CSV output and with false in
                // ToString.
                b.Append($",{StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE")},,,{Utility.TerminationModeText(piTermMode, true)}\r\n");
            }

            if (noiseIn)
            {
                b.Append($"{StringManager.GetString("IDS_SCRIPT_NOISE")},{StringManager.GetString("IDS_GOOD_TXT")},,,{noisePassTh.ToString()}\r\n");
                b.Append($",{StringManager.GetString("IDS_MARGINAL")},,,{noisePassMarginalTh.ToString()}\r\n");
                b.Append($",{StringManager.GetString("IDS_SCRIPT_IMP_FILTER")},,,{EnumDescription.GetDescription(version == 6 ? (Enum)noiseFilterV2 : noiseFilter)}\r\n");
                b.Append($",{StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE")},,,{Utility.TerminationModeText(noiseTermMode, true)}\r\n");
            }

            if (longBalIn)
            {
                // The dashed line is emitted as its own CSV record before the longBal rows.
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_SCRIPT_LONGBAL")},{StringManager.GetString("IDS_GOOD_TXT")},,,{longBalPassTh.ToString()}\r\n");
                b.Append($",{StringManager.GetString("IDS_MARGINAL")},,,{longBalPassMarginalTh.ToString()}\r\n");
            }

            if (impNoiseIncluded)
            {
                b.Append($"{StringManager.GetString("IDS_IMP_NSE_ABBR")},{StringManager.GetString("IDS_GOOD_TXT")},,,{impNoiseThresh.ToString()}\r\n");
                b.Append($",{StringManager.GetString("IDS_MARGINAL")},,,{impNoiseThreshMarginal.ToString()}\r\n");
                b.Append($"{StringManager.GetString("IDS_IMPULSES")},{StringManager.GetString("IDS_GOOD_TXT")},,,{impNoisePass.ToString()}\r\n");
                b.Append($",{StringManager.GetString("IDS_MARGINAL")},,,{impNoisePassMarginal.ToString()}\r\n");
                b.Append($",{StringManager.GetString("IDS_SCRIPT_IMP_TIME")},,,{impNoiseDuration.ToString()}\r\n");
                b.Append($",{StringManager.GetString("IDS_SCRIPT_IMP_FILTER")},,,{ EnumDescription.GetDescription(version == 6 ? (Enum)impNoiseFilterV2 : impNoiseFilter)}\r\n");
                b.Append($",{StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE")},,,{Utility.TerminationModeText(impNoiseTermMode, true) }\r\n");
                // The blanking time is printed with the enum's ToString, which gives the member
                // name. ToString prints it through EnumDescription instead.
                b.Append($",{StringManager.GetString("IDS_SCRIPT_IMP_BLANKTIME")},,,{impNoiseBlankingTime.ToString()}\r\n");
            }

            if (tdrShortIncluded)
            {
                // The short and long TDR rows share the same label and format. Only the distance
                // value differs, converted and rounded as the length rows are.
                b.Append($"{StringManager.GetString("IDS_TDR") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")"},,,,{SidekickDesktopSettings.ConvertFromLength(tdrShortDistance, LengthUnit.Ft).ToString("#")}\r\n");
            }

            if (tdrLongIncluded)
            {
                b.Append($"{StringManager.GetString("IDS_TDR") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")"},,,,{SidekickDesktopSettings.ConvertFromLength(tdrLongDistance, LengthUnit.Ft).ToString("#")}\r\n");
            }

            if (bridgeTapIncluded)
            {
                b.Append($"{StringManager.GetString("IDS_BRIDGE_TAP")},,,,{bridgeTapPass.ToString()}\r\n");
            }

            return b.ToString();
        }

        /// <summary>
        /// Produces a fixed-width text table of the same content as CsvString, framed by "=" lines
        /// with "-" lines between sections. A negative alignment such as ",-40" left-aligns in 40
        /// characters, and a positive ",10" right-aligns in 10. Longer values are not cut, so they
        /// push later columns to the right.
        /// </summary>
        public override string ToString()
        {
            StringBuilder b = new StringBuilder();

            b.Append("\r\n");
            b.Append("=========================================================================\r\n");
            b.Append($"{StringManager.GetStringWithColon("IDS_SD_SCRIPT_NAME"),-30} {name}\r\n");
            b.Append($"{StringManager.GetStringWithColon("IDS_SD_LAST_MODIFIED"),-30} {LastModifiedDate}\r\n");
            b.Append($"{StringManager.GetStringWithColon("IDS_SD_VERSION"),-30} {version.ToString()}\r\n");
            b.Append($"{StringManager.GetStringWithColon("IDS_SD_INACTIVE_SCRIPT"),-30} {StringManager.GetString(isInactiveLine == 0 ? "IDS_NO" : "IDS_YES")}\r\n");

            b.Append("-------------------------------------------------------------------------\r\n");
            // The 40-wide first column equals the 24-wide name, one space and the 15-wide sub-item
            // used by the AC, PI, noise and impulse rows. Both row styles therefore line up under
            // the same header.
            b.Append($"{StringManager.GetString("IDS_HDR_TEST"),-40} {StringManager.GetString("IDS_TEST_PAIR"),10} {StringManager.GetString("IDS_MIN"),10} {StringManager.GetString("IDS_MAX"),10}\r\n");
            if (voltageIn)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_SCRIPT_ACVOLTS"),-24} {StringManager.GetString("IDS_SCRIPT_HAZARD"),15} {StringManager.GetTelcoPairStr("IDS_TR"),10} {" ",10} {acHazard_TR.ToString(),10}\r\n");
                b.Append($"{" ",-24} {StringManager.GetString("IDS_SCRIPT_PASS"),15} {" ",10} {" ",10} {acPassTR.ToString(),10}\r\n");
                b.Append($"{" ",-24} {StringManager.GetString("IDS_SCRIPT_HAZARD"),15} {StringManager.GetTelcoPairStr("IDS_TG"),10} {" ",10} {acHazard_TG.ToString(),10}\r\n");
                b.Append($"{" ",-24} {StringManager.GetString("IDS_SCRIPT_PASS"),15} {" ",10} {" ",10} {acPassTG.ToString(),10}\r\n");
                b.Append($"{" ",-24} {StringManager.GetString("IDS_SCRIPT_HAZARD"),15} {StringManager.GetTelcoPairStr("IDS_RG"),10} {" ",10} {acHazard_RG.ToString(),10}\r\n");
                b.Append($"{" ",-24} {StringManager.GetString("IDS_SCRIPT_PASS"),15} {" ",10} {" ",10} {acPassRG.ToString(),10}\r\n");
                b.Append("-------------------------------------------------------------------------\r\n");

                b.Append($"{StringManager.GetString("IDS_SCRIPT_DCVOLTS"),-40} {StringManager.GetTelcoPairStr("IDS_TR"),10} {dcPassTR_lo.ToString(),10} {dcPassTR_hi.ToString(),10}\r\n");
                b.Append($"{" ",-40} {StringManager.GetTelcoPairStr("IDS_TG"),10} {dcPassTG_lo.ToString(),10} {dcPassTG_hi.ToString(),10}\r\n");
                b.Append($"{" ",-40} {StringManager.GetTelcoPairStr("IDS_RG"),10} {dcPassRG_lo.ToString(),10} {dcPassRG_hi.ToString(),10}\r\n");
            }

            if (stressIn)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_SCRIPT_STRESS"),-40} {" ",10} {" ",10} {stressPassTh.ToString(),10}\r\n");
            }

            if (lkgIn)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_AT_LKG") + " (MΩ)",-40} {StringManager.GetTelcoPairStr("IDS_TR"),10} {lkgPassTh_TR.ToString(),10} {" ",10}\r\n");
                b.Append($"{" ",-40} {StringManager.GetTelcoPairStr("IDS_TG"),10} {lkgPassTh_TG.ToString(),10} {" ",10}\r\n");
                b.Append($"{" ",-40} {StringManager.GetTelcoPairStr("IDS_RG"),10} {lkgPassTh_RG.ToString(),10} {" ",10}\r\n");
            }

            if (resIn)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_RESISTANCE") + " (MΩ)",-40} {StringManager.GetTelcoPairStr("IDS_TR"),10} {resPassTh_TR.ToString(),10} {" ",10}\r\n");
                b.Append($"{" ",-40} {StringManager.GetTelcoPairStr("IDS_TG"),10} {resPassTh_TG.ToString(),10} {" ",10}\r\n");
                b.Append($"{" ",-40} {StringManager.GetTelcoPairStr("IDS_RG"),10} {resPassTh_RG.ToString(),10} {" ",10}\r\n");
            }

            if (curIn)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_SCRIPT_CURRENT"),-40} {StringManager.GetTelcoPairStr("IDS_TR"),10} {curPassTh_TR_lo.ToString(),10} {curPassTh_TR_hi.ToString(),10}\r\n");
                b.Append($"{" ",-40} {StringManager.GetTelcoPairStr("IDS_TG"),10} {curPassTh_TG_lo.ToString(),10} {curPassTh_TG_hi.ToString(),10}\r\n");
                b.Append($"{" ",-40} {StringManager.GetTelcoPairStr("IDS_RG"),10} {curPassTh_RG_lo.ToString(),10} {curPassTh_RG_hi.ToString(),10}\r\n");
            }

            if (lenIn)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                // Like the CSV, this prints only the marginal length limits after
                // ConvertFromLength with LengthUnit.Ft, and the cap balance row sits under the
                // length flag.
                b.Append($"{StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")",-40} {StringManager.GetTelcoPairStr("IDS_TR"),10} {" ",10} {SidekickDesktopSettings.ConvertFromLength(lenPassTR_Marginal, LengthUnit.Ft).ToString("#"),10}\r\n");
                b.Append($"{" ",-40} {StringManager.GetTelcoPairStr("IDS_TG"),10} {" ",10} {SidekickDesktopSettings.ConvertFromLength(lenPassTG_Marginal, LengthUnit.Ft).ToString("#"),10}\r\n");
                b.Append($"{" ",-40} {StringManager.GetTelcoPairStr("IDS_RG"),10} {" ",10} {SidekickDesktopSettings.ConvertFromLength(lenPassRG_Marginal, LengthUnit.Ft).ToString("#"),10}\r\n");
                b.Append($"{StringManager.GetString("IDS_SCRIPT_CAPBAL"),-40} {" ",10} {capBalancePass.ToString(),10} {" ",10}\r\n");
            }

            if (lcIn)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_AT_LC"),-40} {" ",10} {" ",10} {lcPassTh.ToString(),10}\r\n");
            }

            if (lossIn)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_SCRIPT_LOSS"),-40} {" ",10} {lossPassTh.ToString(),10} {" ",10}\r\n");
            }

            if (piIn)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_SCRIPT_PI"),-24} {StringManager.GetString("IDS_GOOD_TXT"),15} {"",10} {"",10} {piPassTh.ToString(),10}\r\n");
                b.Append($"{"",-24} {StringManager.GetString("IDS_MARGINAL"),15} {"",10} {"",10} {piPassMarginalTh.ToString(),10}\r\n");
                // An empty string padded to 10 produces ten spaces, keeping the filter description
                // in the max column.
                b.Append($"{"",-24} {StringManager.GetString("IDS_SCRIPT_IMP_FILTER"),15} {"",10} {"",10} {EnumDescription.GetDescription(version == 6 ? (Enum)piFilterV2 : piFilter),10}\r\n");
                b.Append($"{"",-24} {StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE"),15} {"",10} {"",10} {Utility.TerminationModeText(piTermMode, false),10}\r\n");
            }

            if (noiseIn)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_SCRIPT_NOISE"),-24} {StringManager.GetString("IDS_GOOD_TXT"),15} {"",10} {"",10} {noisePassTh.ToString(),10}\r\n");
                b.Append($"{"",-24} {StringManager.GetString("IDS_MARGINAL"),15} {"",10} {"",10} {noisePassMarginalTh.ToString(),10}\r\n");
                b.Append($"{"",-24} {StringManager.GetString("IDS_SCRIPT_IMP_FILTER"),15} {"",10} {"",10} {EnumDescription.GetDescription(version == 6 ? (Enum)noiseFilterV2 : noiseFilter),10}\r\n");
                b.Append($"{"",-24} {StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE"),15} {"",10} {"",10} {Utility.TerminationModeText(noiseTermMode, false), 10}\r\n");
            }

            if (longBalIn)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_SCRIPT_LONGBAL"),-24} {StringManager.GetString("IDS_GOOD_TXT"),15} {"",10} {"",10} {longBalPassTh.ToString(), 10}\r\n");
                b.Append($"{"",-24} {StringManager.GetString("IDS_MARGINAL"),15} {"",10} {"",10} {longBalPassMarginalTh.ToString(), 10}\r\n");
            }

            if (impNoiseIncluded)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_IMP_NSE_ABBR"),-24} {StringManager.GetString("IDS_GOOD_TXT"),15} {"",10} {"",10} {impNoiseThresh.ToString(),10}\r\n");
                b.Append($"{"",-24} {StringManager.GetString("IDS_MARGINAL"),15} {"",10} {"",10} {impNoiseThreshMarginal.ToString(),10}\r\n");
                b.Append($"{StringManager.GetString("IDS_IMPULSES"),-24} {StringManager.GetString("IDS_GOOD_TXT"),15} {"",10} {"",10} {impNoisePass.ToString(),10}\r\n");
                b.Append($"{"",-24} {StringManager.GetString("IDS_MARGINAL"),15} {"",10} {"",10} {impNoisePassMarginal.ToString(),10}\r\n");
                b.Append($"{"",-24} {StringManager.GetString("IDS_SCRIPT_IMP_TIME"),15} {"",10} {"",10} {impNoiseDuration.ToString(),10}\r\n");
                b.Append($"{"",-24} {StringManager.GetString("IDS_SCRIPT_IMP_FILTER"),15} {"",10} {"",10} {EnumDescription.GetDescription(version == 6 ? (Enum)impNoiseFilterV2 : impNoiseFilter),10}\r\n");
                b.Append($"{"",-24} {StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE"),15} {"",10} {"",10} {Utility.TerminationModeText(impNoiseTermMode, false), 10}\r\n");
                // The blanking time goes through EnumDescription here, unlike the CSV, which
                // prints the member name.
                b.Append($"{"",-24} {StringManager.GetString("IDS_SCRIPT_IMP_BLANKTIME"),15} {"",10} {"",10} {EnumDescription.GetDescription(impNoiseBlankingTime), 10}\r\n");
            }

            if (tdrShortIncluded)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_TDR") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")",-40} {"",10} {"",10} {SidekickDesktopSettings.ConvertFromLength(tdrShortDistance, LengthUnit.Ft).ToString("#"), 10}\r\n");
            }

            if (tdrLongIncluded)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_TDR") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")",-40} {"",10} {"",10} {SidekickDesktopSettings.ConvertFromLength(tdrLongDistance, LengthUnit.Ft).ToString("#"), 10}\r\n");
            }

            if (bridgeTapIncluded)
            {
                b.Append("-------------------------------------------------------------------------\r\n");
                b.Append($"{StringManager.GetString("IDS_BRIDGE_TAP"),-40} {"",10} {"",10} {bridgeTapPass.ToString(), 10}\r\n");
            }

            b.Append("=========================================================================\r\n");

            return b.ToString();
        }

        /// <summary>
        /// Requires an exact type match, so an instance of a derived type never equals an
        /// AutoTestConfig. Null is rejected here, before the typed overload reads properties of its
        /// argument.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other == null || other.GetType() != typeof(AutoTestConfig))
            {
                return(false);
            }
            // The same instance is equal to itself without the field-by-field walk below.
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            return Equals(other as AutoTestConfig);
        }

        /// <summary>
        /// Compares the header fields, then for each section the flag and, only when the flag is
        /// on, the section's values. The flags are already known to be equal at that point. Two
        /// scripts that differ only inside a switched-off section are therefore equal. Floats are
        /// compared exactly, and this overload reads other's properties without a null check.
        /// </summary>
        public bool Equals(AutoTestConfig other)
        {
            // String != is an ordinal, case-sensitive comparison.
            if (this.ScriptName != other.ScriptName)
            {
                return false;
            }
            // LastModifiedDate is part of equality, so identical settings stamped at different
            // times are not equal.
            if (this.LastModifiedDate != other.LastModifiedDate)
            {
                return false;
            }
            if (this.Version != other.Version)
            {
                return false;
            }
            if (this.IsInactiveLine != other.IsInactiveLine)
            {
                return false;
            }
            if (this.VoltageIn != other.VoltageIn)
            {
                return false;
            }

            if (this.VoltageIn)
            {
                if (this.AC_Hazard_RG != other.AC_Hazard_RG)
                {
                    return false;
                }
                if (this.AC_Hazard_TG != other.AC_Hazard_TG)
                {
                    return false;
                }
                if (this.AC_Hazard_TR != other.AC_Hazard_TR)
                {
                    return false;
                }
                if (this.AC_PassRG != other.AC_PassRG)
                {
                    return false;
                }
                if (this.AC_PassTG != other.AC_PassTG)
                {
                    return false;
                }
                if (this.AC_PassTR != other.AC_PassTR)
                {
                    return false;
                }
                if (this.DC_PassRG_High != other.DC_PassRG_High)
                {
                    return false;
                }
                if (this.DC_PassRG_Low != other.DC_PassRG_Low)
                {
                    return false;
                }
                if (this.DC_PassTG_High != other.DC_PassTG_High)
                {
                    return false;
                }
                if (this.DC_PassTG_Low != other.DC_PassTG_Low)
                {
                    return false;
                }
                if (this.DC_PassTR_High != other.DC_PassTR_High)
                {
                    return false;
                }
                if (this.DC_PassTR_Low != other.DC_PassTR_Low)
                {
                    return false;
                }
            }

            if (this.StressIncludedInAutotest != other.StressIncludedInAutotest)
            {
                return false;
            }
            if (this.StressIncludedInAutotest)
            {
                if (this.StressThreshold != other.StressThreshold)
                {
                    return false;
                }
            }

            if (this.LeakageIncludedInAutotest != other.LeakageIncludedInAutotest)
            {
                return false;
            }
            if (this.LeakageIncludedInAutotest)
            {
                if (this.LeakageThreshold_RG != other.LeakageThreshold_RG)
                {
                    return false;
                }
                if (this.LeakageThreshold_TG != other.LeakageThreshold_TG)
                {
                    return false;
                }
                if (this.LeakageThreshold_TR != other.LeakageThreshold_TR)
                {
                    return false;
                }
            }
            if (this.ResistanceIncludedInAutotest != other.ResistanceIncludedInAutotest)
            {
                return false;
            }
            if (this.ResistanceIncludedInAutotest)
            {
                if (this.ResistanceThreshold_RG != other.ResistanceThreshold_RG)
                {
                    return false;
                }
                if (this.ResistanceThreshold_TG != other.ResistanceThreshold_TG)
                {
                    return false;
                }
                if (this.ResistanceThreshold_TR != other.ResistanceThreshold_TR)
                {
                    return false;
                }
            }

            if (this.LengthIncludedInAutotest != other.LengthIncludedInAutotest)
            {
                return false;
            }
            if (this.LengthIncludedInAutotest)
            {
                // The length block compares the six limits but not CapBalancePass. That value is
                // checked at the end under CapBalanceIncluded.
                if (this.LenPassRG_Good != other.LenPassRG_Good)
                {
                    return false;
                }
                if (this.LenPassRG_Marginal != other.LenPassRG_Marginal)
                {
                    return false;
                }
                if (this.LenPassTG_Good != other.LenPassTG_Good)
                {
                    return false;
                }
                if (this.LenPassTG_Marginal != other.LenPassTG_Marginal)
                {
                    return false;
                }
                if (this.LenPassTR_Good != other.LenPassTR_Good)
                {
                    return false;
                }
                if (this.LenPassTR_Marginal != other.LenPassTR_Marginal)
                {
                    return false;
                }
            }

            if (this.CurrentIncludedInAutotest != other.CurrentIncludedInAutotest)
            {
                return false;
            }
            if (this.CurrentIncludedInAutotest)
            {
                if (this.CurrentThreshold_RG_High != other.CurrentThreshold_RG_High)
                {
                    return false;
                }
                if (this.CurrentThreshold_RG_Low != other.CurrentThreshold_RG_Low)
                {
                    return false;
                }
                if (this.CurrentThreshold_TG_High != other.CurrentThreshold_TG_High)
                {
                    return false;
                }
                if (this.CurrentThreshold_TG_Low != other.CurrentThreshold_TG_Low)
                {
                    return false;
                }
                if (this.CurrentThreshold_TR_High != other.CurrentThreshold_TR_High)
                {
                    return false;
                }
                if (this.CurrentThreshold_TR_Low != other.CurrentThreshold_TR_Low)
                {
                    return false;
                }
            }

            if (this.LoadCoilIncludedInAutotest != other.LoadCoilIncludedInAutotest)
            {
                return false;
            }
            if (this.LoadCoilIncludedInAutotest && this.LoadCoilThreshold != other.LoadCoilThreshold)
            {
                return false;
            }

            if (this.LossIncludedInAutotest != other.LossIncludedInAutotest)
            {
                return false;
            }
            if (this.LossIncludedInAutotest && this.LossThreshold != other.LossThreshold)
            {
                return false;
            }

            if (this.PowerInflIncludedInAutotest != other.PowerInflIncludedInAutotest)
            {
                return false;
            }
            if (this.PowerInflIncludedInAutotest)
            {
                // Version has already matched above, so testing this.Version alone picks the same
                // filter field for both objects.
                if (this.Version == 6)
                {
                    if (this.PIFilterV2 != other.PIFilterV2)
                    {
                        return false;
                    }
                }
                else
                {
                    if (this.PIFilter != other.PIFilter)
                    {
                        return false;
                    }
                }
                // The termination mode is compared whatever the version, because both branches of
                // the writer store it.
                if (this.PITermMode != other.PITermMode)
                {
                    return false;
                }
                if (this.PowerInflMarginalThreshold != other.PowerInflMarginalThreshold)
                {
                    return false;
                }
                if (this.PowerInflThreshold != other.PowerInflThreshold)
                {
                    return false;
                }
            }

            if (this.NoiseIncludedInAutotest != other.NoiseIncludedInAutotest)
            {
                return false;
            }
            if (this.NoiseIncludedInAutotest)
            {
                if (this.Version == 6)
                {
                    if (this.NoiseFilterV2 != other.NoiseFilterV2)
                    {
                        return false;
                    }
                }
                else
                {
                    if (this.NoiseFilter != other.NoiseFilter)
                    {
                        return false;
                    }
                }
                if (this.NoiseMarginalThreshold != other.NoiseMarginalThreshold)
                {
                    return false;
                }
                if (this.NoiseTermMode != other.NoiseTermMode)
                {
                    return false;
                }
                if (this.NoiseThreshold != other.NoiseThreshold)
                {
                    return false;
                }
            }

            if (this.LongBalIncludedInAutotest != other.LongBalIncludedInAutotest)
            {
                return false;
            }
            if (this.LongBalIncludedInAutotest)
            {
                if (this.LongBalMarginalThreshold != other.LongBalMarginalThreshold)
                {
                    return false;
                }
                if (this.LongBalThreshold != other.LongBalThreshold)
                {
                    return false;
                }
            }

            if (this.ImpNoiseIncludedInAutotest != other.ImpNoiseIncludedInAutotest)
            {
                return false;
            }
            if (this.ImpNoiseIncludedInAutotest)
            {
                if (this.Version == 6)
                {
                    if (this.ImpNoiseFilterV2 != other.ImpNoiseFilterV2)
                    {
                        return false;
                    }
                }
                else
                {
                    if (this.ImpNoiseFilter != other.ImpNoiseFilter)
                    {
                        return false;
                    }
                }
                if (this.ImpNoiseBlankingTime != other.ImpNoiseBlankingTime)
                {
                    return false;
                }
                if (this.ImpNoiseDuration != other.ImpNoiseDuration)
                {
                    return false;
                }
                if (this.ImpNoisePass != other.ImpNoisePass)
                {
                    return false;
                }
                if (this.ImpNoisePassMarginal != other.ImpNoisePassMarginal)
                {
                    return false;
                }
                if (this.ImpNoiseTermMode != other.ImpNoiseTermMode)
                {
                    return false;
                }
                if (this.ImpNoiseThresh != other.ImpNoiseThresh)
                {
                    return false;
                }
                if (this.ImpNoiseThreshMarginal != other.ImpNoiseThreshMarginal)
                {
                    return false;
                }
            }

            if (this.TdrShortIncluded != other.TdrShortIncluded)
            {
                return false;
            }
            if (this.TdrShortIncluded && this.TdrShortDistance != other.TdrShortDistance)
            {
                return false;
            }
            if (this.TdrLongIncluded != other.TdrLongIncluded)
            {
                return false;
            }
            if (this.TdrLongIncluded && this.TdrLongDistance != other.TdrLongDistance)
            {
                return false;
            }

            if (this.BridgeTapIncluded != other.BridgeTapIncluded)
            {
                return false;
            }
            if (this.BridgeTapIncluded && this.BridgeTapPass != other.BridgeTapPass)
            {
                return false;
            }
            // Cap balance is compared by its own flag. This matches the new layout, where it has
            // its own block.
            if (this.CapBalanceIncluded != other.CapBalanceIncluded)
            {
                return false;
            }
            if (this.CapBalanceIncluded && this.CapBalancePass != other.CapBalancePass)
            {
                return false;
            }

            return true;
        }

        public override Int32 GetHashCode()
        {
            // Combines the hash of every property with XOR, so the order of the terms does not
            // change the result. It reads all sections whether or not they are switched on.
            // ScriptName or LastModifiedDate being null would make this call throw.
            return (AC_Hazard_RG.GetHashCode() ^
                    AC_Hazard_TG.GetHashCode() ^
                    AC_Hazard_TR.GetHashCode() ^
                    AC_PassRG.GetHashCode() ^
                    AC_PassTG.GetHashCode() ^
                    AC_PassTR.GetHashCode() ^
                    BridgeTapIncluded.GetHashCode() ^
                    BridgeTapPass.GetHashCode() ^
                    CapBalanceIncluded.GetHashCode() ^
                    CapBalancePass.GetHashCode() ^
                    CurrentIncludedInAutotest.GetHashCode() ^
                    CurrentThreshold_RG_High.GetHashCode() ^
                    CurrentThreshold_RG_Low.GetHashCode() ^
                    CurrentThreshold_TG_High.GetHashCode() ^
                    CurrentThreshold_TG_Low.GetHashCode() ^
                    CurrentThreshold_TR_High.GetHashCode() ^
                    CurrentThreshold_TR_Low.GetHashCode() ^
                    DC_PassRG_High.GetHashCode() ^
                    DC_PassRG_Low.GetHashCode() ^
                    DC_PassTG_High.GetHashCode() ^
                    DC_PassTG_Low.GetHashCode() ^
                    DC_PassTR_High.GetHashCode() ^
                    DC_PassTR_Low.GetHashCode() ^
                    ImpNoiseBlankingTime.GetHashCode() ^
                    ImpNoiseDuration.GetHashCode() ^
                    ImpNoiseFilter.GetHashCode() ^
                    ImpNoiseFilterV2.GetHashCode() ^
                    ImpNoiseIncludedInAutotest.GetHashCode() ^
                    ImpNoisePass.GetHashCode() ^
                    ImpNoisePassMarginal.GetHashCode() ^
                    ImpNoiseTermMode.GetHashCode() ^
                    ImpNoiseThresh.GetHashCode() ^
                    ImpNoiseThreshMarginal.GetHashCode() ^
                    IsInactiveLine.GetHashCode() ^
                    LastModifiedDate.GetHashCode() ^
                    LeakageIncludedInAutotest.GetHashCode() ^
                    LeakageThreshold_RG.GetHashCode() ^
                    LeakageThreshold_TG.GetHashCode() ^
                    LeakageThreshold_TR.GetHashCode() ^
                    LeakageThreshold_RG.GetHashCode() ^
                    LeakageThreshold_TG.GetHashCode() ^
                    LeakageIncludedInAutotest.GetHashCode() ^
                    LengthIncludedInAutotest.GetHashCode() ^
                    LenPassRG_Good.GetHashCode() ^
                    LenPassRG_Marginal.GetHashCode() ^
                    LenPassTG_Good.GetHashCode() ^
                    LenPassTG_Marginal.GetHashCode() ^
                    LenPassTR_Good.GetHashCode() ^
                    LenPassTR_Marginal.GetHashCode() ^
                    LoadCoilIncludedInAutotest.GetHashCode() ^
                    LoadCoilThreshold.GetHashCode() ^
                    LongBalIncludedInAutotest.GetHashCode() ^
                    LongBalMarginalThreshold.GetHashCode() ^
                    LongBalThreshold.GetHashCode() ^
                    LossIncludedInAutotest.GetHashCode() ^
                    LossThreshold.GetHashCode() ^
                    NoiseIncludedInAutotest.GetHashCode() ^
                    NoiseFilter.GetHashCode() ^
                    NoiseFilterV2.GetHashCode() ^
                    NoiseMarginalThreshold.GetHashCode() ^
                    NoiseTermMode.GetHashCode() ^
                    NoiseThreshold.GetHashCode() ^
                    PowerInflIncludedInAutotest.GetHashCode() ^
                    PIFilter.GetHashCode() ^
                    PIFilterV2.GetHashCode() ^
                    PITermMode.GetHashCode() ^
                    PowerInflMarginalThreshold.GetHashCode() ^
                    PowerInflThreshold.GetHashCode() ^
                    ResistanceIncludedInAutotest.GetHashCode() ^
                    ResistanceThreshold_RG.GetHashCode() ^
                    ResistanceThreshold_TG.GetHashCode() ^
                    ResistanceThreshold_TR.GetHashCode() ^
                    ScriptName.GetHashCode() ^
                    StressIncludedInAutotest.GetHashCode() ^
                    StressThreshold.GetHashCode() ^
                    TdrLongIncluded.GetHashCode() ^
                    TdrLongDistance.GetHashCode() ^
                    TdrShortIncluded.GetHashCode() ^
                    TdrShortDistance.GetHashCode() ^
                    Version.GetHashCode());
        }

        /// <summary>
        /// Rounds to the nearest int with halves away from zero, because a plain cast truncates
        /// toward zero. So 2.5 gives (int)3.0 = 3, -2.5 gives (int)-3.0 = -3, and -2.4 gives
        /// (int)-2.9 = -2.
        /// </summary>
        private int _ftoi(float x)
        {
            return ((int)(x < 0 ? (x -0.5f) : (x+0.5f)));
        }
        private const int StrSize = 32;

#region NotcsLike
        /// <summary>
        /// Saved in a 32-byte ASCII slot: at most 32 characters survive, non-ASCII characters
        /// become '?', and trailing spaces are trimmed on load.
        /// </summary>
        public string ScriptName
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// Only the constructor stamps this value. SaveConfig writes whatever it holds without
        /// updating it, and Equals treats it as part of identity.
        /// </summary>
        public string LastModifiedDate
        {
            set
            {
                dt = value;
            }
            get
            {
                return dt;
            }
        }
        /// <summary>
        /// The value 6 makes the binary writer, reader, Equals and text output use the FilterV2
        /// fields; other values use Filter. The legacy file pair does not store it.
        /// </summary>
        public int Version
        {
            set
            {
                version = value;
            }
            get
            {
                return version;
            }
        }

        /// <summary>
        /// This is an int used as a flag: 0 prints as no and any other value as yes. Both file
        /// formats store it, the legacy pair in the companion file.
        /// </summary>
        public int IsInactiveLine
        {
            set
            {
                isInactiveLine = value;
            }
            get
            {
                return isInactiveLine;
            }
        }
        /// <summary>
        /// In the new layout, Equals and the text output, this flag gates all twelve AC and DC
        /// values. The legacy layout always stores those values and leaves this flag untouched on
        /// load.
        /// </summary>
        public bool VoltageIn
        {
            set
            {
                voltageIn = value;
            }
            get
            {
                return voltageIn;
            }
        }
        public float AC_Hazard_TR
        {
            set
            {
                acHazard_TR = value;
            }
            get
            {
                return acHazard_TR;
            }
        }
        public float AC_Hazard_TG
        {
            set
            {
                acHazard_TG = value;
            }
            get
            {
                return acHazard_TG;
            }
        }
        public float AC_Hazard_RG
        {
            set
            {
                acHazard_RG = value;
            }
            get
            {
                return acHazard_RG;
            }
        }
        public float AC_PassTR
        {
            set
            {
                acPassTR = value;
            }
            get
            {
                return acPassTR;
            }
        }
        public float AC_PassTG
        {
            set
            {
                acPassTG = value;
            }
            get
            {
                return acPassTG;
            }
        }
        public float AC_PassRG
        {
            set
            {
                acPassRG = value;
            }
            get
            {
                return acPassRG;
            }
        }

        public float DC_PassTR_Low
        {
            set
            {
                dcPassTR_lo = value;
            }
            get
            {
                return dcPassTR_lo;
            }
        }
        public float DC_PassTR_High
        {
            set
            {
                dcPassTR_hi = value;
            }
            get
            {
                return dcPassTR_hi;
            }
        }
        public float DC_PassTG_Low
        {
            set
            {
                dcPassTG_lo = value;
            }
            get
            {
                return dcPassTG_lo;
            }
        }
        public float DC_PassTG_High
        {
            set
            {
                dcPassTG_hi = value;
            }
            get
            {
                return dcPassTG_hi;
            }
        }
        public float DC_PassRG_Low
        {
            set
            {
                dcPassRG_lo = value;
            }
            get
            {
                return dcPassRG_lo;
            }
        }
        public float DC_PassRG_High
        {
            set
            {
                dcPassRG_hi = value;
            }
            get
            {
                return dcPassRG_hi;
            }
        }

        public bool StressIncludedInAutotest
        {
            set
            {
                stressIn = value;
            }
            get
            {
                return stressIn;
            }
        }
        public float StressThreshold
        {
            set
            {
                stressPassTh = value;
            }
            get
            {
                return stressPassTh;
            }
        }

        public float LeakageThreshold_TR
        {
            set
            {
                lkgPassTh_TR = value;
            }
            get
            {
                return lkgPassTh_TR;
            }
        }

        public bool LeakageIncludedInAutotest
        {
            set
            {
                lkgIn = value;
            }
            get
            {
                return lkgIn;
            }
        }
        public float LeakageThreshold_TG
        {
            set
            {
                lkgPassTh_TG = value;
            }
            get
            {
                return lkgPassTh_TG;
            }
        }
        public float LeakageThreshold_RG
        {
            set
            {
                lkgPassTh_RG = value;
            }
            get
            {
                return lkgPassTh_RG;
            }
        }
        public float ResistanceThreshold_TR
        {
            set
            {
                resPassTh_TR = value;
            }
            get
            {
                return resPassTh_TR;
            }
        }

        public bool ResistanceIncludedInAutotest
        {
            set
            {
                resIn = value;
            }
            get
            {
                return resIn;
            }
        }
        public float ResistanceThreshold_TG
        {
            set
            {
                resPassTh_TG = value;
            }
            get
            {
                return resPassTh_TG;
            }
        }
        public float ResistanceThreshold_RG
        {
            set
            {
                resPassTh_RG = value;
            }
            get
            {
                return resPassTh_RG;
            }
        }

        public bool CurrentIncludedInAutotest
        {
            set
            {
                curIn = value;
            }
            get
            {
                return curIn;
            }
        }
        public float CurrentThreshold_TR_Low
        {
            set
            {
                curPassTh_TR_lo = value;
            }
            get
            {
                return curPassTh_TR_lo;
            }
        }
        public float CurrentThreshold_TR_High
        {
            set
            {
                curPassTh_TR_hi = value;
            }
            get
            {
                return curPassTh_TR_hi;
            }
        }
        public float CurrentThreshold_TG_Low
        {
            set
            {
                curPassTh_TG_lo = value;
            }
            get
            {
                return curPassTh_TG_lo;
            }
        }
        public float CurrentThreshold_TG_High
        {
            set
            {
                curPassTh_TG_hi = value;
            }
            get
            {
                return curPassTh_TG_hi;
            }
        }
        public float CurrentThreshold_RG_Low
        {
            set
            {
                curPassTh_RG_lo = value;
            }
            get
            {
                return curPassTh_RG_lo;
            }
        }
        public float CurrentThreshold_RG_High
        {
            set
            {
                curPassTh_RG_hi = value;
            }
            get
            {
                return curPassTh_RG_hi;
            }
        }

        /// <summary>
        /// In the new layout this flag gates the six length limits plus a copy of capBalancePass. A
        /// legacy load also copies it into capBalanceIncluded.
        /// </summary>
        public bool LengthIncludedInAutotest
        {
            set
            {
                lenIn = value;
            }
            get
            {
                return lenIn;
            }
        }
        public float LenPassTR_Good
        {
            set
            {
                lenPassTR_Good = value;
            }
            get
            {
                return lenPassTR_Good;
            }
        }
        public float LenPassTR_Marginal
        {
            set
            {
                lenPassTR_Marginal = value;
            }
            get
            {
                return lenPassTR_Marginal;
            }
        }
        public float LenPassTG_Good
        {
            set
            {
                lenPassTG_Good = value;
            }
            get
            {
                return lenPassTG_Good;
            }
        }
        public float LenPassTG_Marginal
        {
            set
            {
                lenPassTG_Marginal = value;
            }
            get
            {
                return lenPassTG_Marginal;
            }
        }
        public float LenPassRG_Good
        {
            set
            {
                lenPassRG_Good = value;
            }
            get
            {
                return lenPassRG_Good;
            }
        }
        public float LenPassRG_Marginal
        {
            set
            {
                lenPassRG_Marginal = value;
            }
            get
            {
                return lenPassRG_Marginal;
            }
        }

        /// <summary>
        /// A new-format load reads this flag from its own block. A legacy load sets it from the
        /// length flag.
        /// </summary>
        public bool CapBalanceIncluded
        {
            set
            {
                capBalanceIncluded = value;
            }
            get
            {
                return capBalanceIncluded;
            }
        }
        /// <summary>
        /// The new layout writes this value twice, in the length block and in the cap-balance
        /// block. The legacy main file stores it right after the length flag.
        /// </summary>
        public float CapBalancePass
        {
            set
            {
                capBalancePass = value;
            }
            get
            {
                return capBalancePass;
            }
        }

        public bool LoadCoilIncludedInAutotest
        {
            set
            {
                lcIn = value;
            }
            get
            {
                return lcIn;
            }
        }
        /// <summary>
        /// Stored as an int in the new layout and as a float in the legacy main file. It is
        /// truncated back to int on a legacy load.
        /// </summary>
        public int LoadCoilThreshold
        {
            set
            {
                lcPassTh = value;
            }
            get
            {
                return lcPassTh;
            }
        }

        public bool LossIncludedInAutotest
        {
            set
            {
                lossIn = value;
            }
            get
            {
                return lossIn;
            }
        }
        public float LossThreshold
        {
            set
            {
                lossPassTh = value;
            }
            get
            {
                return lossPassTh;
            }
        }

        public bool PowerInflIncludedInAutotest
        {
            set
            {
                piIn = value;
            }
            get
            {
                return piIn;
            }
        }
        public float PowerInflThreshold
        {
            set
            {
                piPassTh = value;
            }
            get
            {
                return piPassTh;
            }
        }
        public float PowerInflMarginalThreshold
        {
            set
            {
                piPassMarginalTh = value;
            }
            get
            {
                return piPassMarginalTh;
            }
        }
        /// <summary>
        /// Used when Version is not 6, and always in the legacy pair, where it travels as a float
        /// in the companion file.
        /// </summary>
        public Filter PIFilter
        {
            set
            {
                piFilter = value;
            }
            get
            {
                return piFilter;
            }
        }
        /// <summary>
        /// Stored only by the new layout and only when Version is 6.
        /// </summary>
        public FilterV2 PIFilterV2
        {
            set
            {
                piFilterV2 = value;
            }
            get
            {
                return piFilterV2;
            }
        }
        public TerminationMode PITermMode
        {
            set
            {
                piTermMode = value;
            }
            get
            {
                return piTermMode;
            }
        }

        public bool NoiseIncludedInAutotest
        {
            set
            {
                noiseIn = value;
            }
            get
            {
                return noiseIn;
            }
        }
        public float NoiseThreshold
        {
            set
            {
                noisePassTh = value;
            }
            get
            {
                return noisePassTh;
            }
        }
        public float NoiseMarginalThreshold
        {
            set
            {
                noisePassMarginalTh = value;
            }
            get
            {
                return noisePassMarginalTh;
            }
        }
        public Filter NoiseFilter
        {
            set
            {
                noiseFilter = value;
            }
            get
            {
                return noiseFilter;
            }
        }
        public FilterV2 NoiseFilterV2
        {
            set
            {
                noiseFilterV2 = value;
            }
            get
            {
                return noiseFilterV2;
            }
        }
        public TerminationMode NoiseTermMode
        {
            set
            {
                noiseTermMode = value;
            }
            get
            {
                return noiseTermMode;
            }
        }
        public bool LongBalIncludedInAutotest
        {
            set
            {
                longBalIn = value;
            }
            get
            {
                return longBalIn;
            }
        }
        public float LongBalThreshold
        {
            set
            {
                longBalPassTh = value;
            }
            get
            {
                return longBalPassTh;
            }
        }
        public float LongBalMarginalThreshold
        {
            set
            {
                longBalPassMarginalTh = value;
            }
            get
            {
                return longBalPassMarginalTh;
            }
        }
        public bool ImpNoiseIncludedInAutotest
        {
            set
            {
                impNoiseIncluded = value;
            }
            get
            {
                return impNoiseIncluded;
            }
        }
        /// <summary>
        /// Stored as an int in the new layout. The legacy companion file stores it as a float that
        /// _ftoi rounds back.
        /// </summary>
        public int ImpNoiseThresh
        {
            set
            {
                impNoiseThresh = value;
            }
            get
            {
                return impNoiseThresh;
            }
        }
        public int ImpNoiseThreshMarginal
        {
            set
            {
                impNoiseThreshMarginal = value;
            }
            get
            {
                return impNoiseThreshMarginal;
            }
        }
        public int ImpNoisePass
        {
            set
            {
                impNoisePass = value;
            }
            get
            {
                return impNoisePass;
            }
        }
        public int ImpNoisePassMarginal
        {
            set
            {
                impNoisePassMarginal = value;
            }
            get
            {
                return impNoisePassMarginal;
            }
        }
        public int ImpNoiseDuration
        {
            set
            {
                impNoiseDuration = value;
            }
            get
            {
                return impNoiseDuration;
            }
        }
        public Filter ImpNoiseFilter
        {
            set
            {
                impNoiseFilter = value;
            }
            get
            {
                return impNoiseFilter;
            }
        }
        public FilterV2 ImpNoiseFilterV2
        {
            set
            {
                impNoiseFilterV2 = value;
            }
            get
            {
                return impNoiseFilterV2;
            }
        }
        public TerminationMode ImpNoiseTermMode
        {
            set
            {
                impNoiseTermMode = value;
            }
            get
            {
                return impNoiseTermMode;
            }
        }

        public ImpBlankingTime ImpNoiseBlankingTime
        {
            set
            {
                impNoiseBlankingTime = value;
            }
            get
            {
                return impNoiseBlankingTime;
            }
        }

        /// <summary>
        /// The legacy pair has no place for this flag, and a legacy load sets it to false.
        /// </summary>
        public bool TdrShortIncluded
        {
            set
            {
                tdrShortIncluded = value;
            }
            get
            {
                return tdrShortIncluded;
            }
        }
        /// <summary>
        /// Written only when TdrShortIncluded is true. It starts at 100 from the constructor.
        /// </summary>
        public float TdrShortDistance
        {
            set
            {
                tdrShortDistance = value;
            }
            get
            {
                return tdrShortDistance;
            }
        }
        public bool TdrLongIncluded
        {
            set
            {
                tdrLongIncluded = value;
            }
            get
            {
                return tdrLongIncluded;
            }
        }
        public float TdrLongDistance
        {
            set
            {
                tdrLongDistance = value;
            }
            get
            {
                return tdrLongDistance;
            }
        }

        /// <summary>
        /// Like the TDR flags, this flag exists only in the new layout and is set false by a legacy
        /// load.
        /// </summary>
        public bool BridgeTapIncluded
        {
            set
            {
                bridgeTapIncluded = value;
            }
            get
            {
                return bridgeTapIncluded;
            }
        }
        public int BridgeTapPass
        {
            set
            {
                bridgeTapPass = value;
            }
            get
            {
                return bridgeTapPass;
            }
        }

        #endregion NotcsLike

        #region MemberVariable
        /// <summary>
        /// Backing field of ScriptName. The constructor sets it, and null would make saving and
        /// GetHashCode throw.
        /// </summary>
        private string name;
        /// <summary>
        /// Backing field of LastModifiedDate, kept as free text rather than a parsed date. It fills
        /// the second 32-byte slot in both file formats.
        /// </summary>
        private string dt;
        private int version;
        private int isInactiveLine;
        private bool voltageIn;
        private float acHazard_TR;
        private float acHazard_TG;
        private float acHazard_RG;
        private float acPassTR;
        private float acPassTG;
        private float acPassRG;
        private float dcPassTR_lo;
        private float dcPassTR_hi;
        private float dcPassTG_lo;
        private float dcPassTG_hi;
        private float dcPassRG_lo;
        private float dcPassRG_hi;
        private bool stressIn;
        private float stressPassTh;
        private float lkgPassTh_TR;
        private bool lkgIn;
        private float lkgPassTh_TG;
        private float lkgPassTh_RG;
        private float resPassTh_TR;
        private bool resIn;
        private float resPassTh_TG;
        private float resPassTh_RG;
        private bool curIn;
        private float curPassTh_TR_lo;
        private float curPassTh_TR_hi;
        private float curPassTh_TG_lo;
        private float curPassTh_TG_hi;
        private float curPassTh_RG_lo;
        private float curPassTh_RG_hi;
        private bool lenIn;
        private float lenPassTR_Good;
        private float lenPassTR_Marginal;
        private float lenPassTG_Good;
        private float lenPassTG_Marginal;
        private float lenPassRG_Good;
        private float lenPassRG_Marginal;
        private bool capBalanceIncluded;
        private float capBalancePass;
        private bool lcIn;
        /// <summary>
        /// This is the only int among the section thresholds that the new layout writes through the
        /// int overload while the legacy layout writes it through a float.
        /// </summary>
        private int lcPassTh;
        private bool lossIn;
        private float lossPassTh;
        private bool piIn;
        private float piPassTh;
        private float piPassMarginalTh;
        private Filter piFilter;
        private FilterV2 piFilterV2;
        private TerminationMode piTermMode;
        private bool noiseIn;
        private float noisePassTh;
        private float noisePassMarginalTh;
        private Filter noiseFilter;
        private FilterV2 noiseFilterV2;
        private TerminationMode noiseTermMode;
        private bool longBalIn;
        private float longBalPassTh;
        private float longBalPassMarginalTh;
        private bool impNoiseIncluded;
        /// <summary>
        /// The impulse noise values are ints. The new layout writes them as Int32, and the legacy
        /// companion file writes them as floats.
        /// </summary>
        private int impNoiseThresh;
        private int impNoiseThreshMarginal;
        private int impNoisePass;
        private int impNoisePassMarginal;
        private int impNoiseDuration;
        private Filter impNoiseFilter;
        private FilterV2 impNoiseFilterV2;
        private TerminationMode impNoiseTermMode;
        private ImpBlankingTime impNoiseBlankingTime;
        private bool tdrShortIncluded;
        /// <summary>
        /// This initializer runs before the constructor, which overwrites the value with 100. The
        /// long distance below is likewise overwritten with 5000.
        /// </summary>
        private float tdrShortDistance = 300;
        private bool tdrLongIncluded;
        private float tdrLongDistance = 300;
        private bool bridgeTapIncluded;
        private int bridgeTapPass;
        #endregion MemberVariable
    }
}
