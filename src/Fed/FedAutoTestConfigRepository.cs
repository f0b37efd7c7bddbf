/*
 * Loads a binary auto-test configuration file into a FedAutoTestConfigActive entity and exposes,
 * as bindable flags, which test sections the file switches on. The constructor stores the path,
 * creates the entity and lists, then calls ParseFedConfigFile. That method reads the whole file,
 * decodes the 72-byte header through ReadHeader and walks the remaining sections in one fixed
 * order with a shared byte cursor. Each section parser reads an Int32 inclusion flag, keeps it as
 * a bool, and reads that section's values only when the flag equals 1. Parsing stops quietly at
 * end of file or on any exception, leaving whatever was filled so far.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZENVATRO.PM.SK_6200.Repository;

namespace FentaTra.Fed
{
    /// <summary>
    /// This is a wrapper for FedAutoTestConfig data view
    /// The wrapper consists of FedAutoTestConfig object and file name
    /// </summary>
    public class FedAutoTestConfigRepository : ViewModelBase
    {
        #region Private Fields
        private const int FEDAUTOTESTSCRIPT_VERSION_1 = 1;
        private const int CURRENTFEDAUTOTESTSCRIPT_VERSION_1 = FEDAUTOTESTSCRIPT_VERSION_1;
        #endregion

        #region Public Fields
        public const float DATA_NA = -5e6f;
        #endregion

        #region Private Fields
        /// <summary>
        /// Configuration entity filled in place by ReadHeader and the section parsers; the Entity
        /// setter can replace it with another object after loading.
        /// </summary>
        private FedAutoTestConfigActive p_Entity;
        private ObservableCollection<FedAutoTestConfigModel> p_FedConfigList;
        private ObservableCollection<HeaderModel> p_FedHeadList;
        private FedAutoTestConfigModelView modelView;
        private bool isReady;
        #endregion

        #region Public Properties
        private string _filePath = null;
        public string FilePath
        {
            set
            {
                _filePath = value;
                RaisePropertyChangedEvent("FilePath");
            }
            get
            {
                return _filePath;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Construct from file path
        /// </summary>
        /// <param name="filePath"></param>
        public FedAutoTestConfigRepository(String filePath, FedAutoTestConfigModelView fedModelView)
        {
            // The path is stored through the backing field, so no FilePath notification fires
            // during construction.
            _filePath = filePath;
            modelView = fedModelView;
            // The entity must exist before parsing, because ReadHeader and every parser write
            // straight into its sub-objects.
            p_Entity = new FedAutoTestConfigActive();
            p_FedConfigList = new ObservableCollection<FedAutoTestConfigModel>();
            p_FedHeadList = new ObservableCollection<HeaderModel>();
            // Parsing runs synchronously inside the constructor; a missing or unreadable file does
            // not throw out of here, since ParseFedConfigFile catches every exception, and the
            // entity keeps whatever values it already had.
            ParseFedConfigFile(filePath);        
        }
        #endregion

        #region Property
        /// <summary>
        /// Return Entity of this Repository
        /// </summary>
        public FedAutoTestConfigActive Entity
        {
            set
            {
                p_Entity = value;
                RaisePropertyChangedEvent("Entity");
            }
            get
            {
                return p_Entity;
            }
        }
        #endregion

        /// <summary>
        /// Inclusion flags are written by the parsers through these backing fields, so loading a
        /// file raises no change notification for them; only assignments through the public
        /// properties notify.
        /// </summary>
        private bool isLineInActive;
        private bool isVoltageIncluded;
        private bool isPiIncluded;
        private bool isResBalIncluded;
        private bool isNoiseIncluded;
        private bool isLossIncluded;
        private bool isNoiseBalIncluded;
        private bool isLongBalIncluded;
        private bool isCapBalIncluded;
        private bool isLenIncluded;
        private bool isResIncluded;
        private bool isLCIncluded;
        private bool isLoopResIncluded;
        private bool isWideBandIncluded;
        private bool isImpulseNoiseIncluded;
        /// <summary>
        /// GetReady writes the backing field directly, so only assignments through this property
        /// raise IsReady.
        /// </summary>
        public bool IsReady
        {
            set
            {
                isReady = value;
                RaisePropertyChangedEvent("IsReady");
            }
            get
            {
                return isReady;
            }
        }

        /// <summary>
        /// Mirrors the header's inactive-line Int32; it is true only when that value equals 1.
        /// </summary>
        public bool IsLineInActive
        {
            set
            {
                isLineInActive = value;
                RaisePropertyChangedEvent("IsLineInActive");
            }
            get
            {
                return isLineInActive;
            }
        }

        public bool IsVoltageIncluded
        {
            set
            {
                isVoltageIncluded = value;
                RaisePropertyChangedEvent("IsVoltageIncluded");
            }
            get
            {
                return isVoltageIncluded;
            }
        }

        public bool IsResIncluded
        {
            set
            {
                isResIncluded = value;
                RaisePropertyChangedEvent("IsResIncluded");
            }
            get
            {
                return isResIncluded;
            }
        }

        public bool IsLenIncluded
        {
            set
            {
                isLenIncluded = value;
                RaisePropertyChangedEvent("IsLenIncluded");
            }
            get
            {
                return isLenIncluded;
            }
        }

        public bool IsCapBalIncluded
        {
            set
            {
                isCapBalIncluded = value;
                RaisePropertyChangedEvent(" IsCapBalIncluded");
            }
            get
            {
                return isCapBalIncluded;
            }
        }

        public bool IsLongBalIncluded
        {
            set
            {
                isLongBalIncluded = value;
                RaisePropertyChangedEvent(" IslongBalIncluded");
            }
            get
            {
                return isLongBalIncluded;
            }
        }

        public bool IsLossIncluded
        {
            set
            {
                isLossIncluded = value;
                RaisePropertyChangedEvent(" IsLossIncluded");
            }
            get
            {
                return isLossIncluded;
            }
        }

        public bool IsNoiseIncluded
        {
            set
            {
                isNoiseIncluded = value;
                RaisePropertyChangedEvent(" IsNoiseIncluded");
            }
            get
            {
                return isNoiseIncluded;
            }
        }

        public bool IsLCIncluded
        {
            set
            {
                isLCIncluded = value;
                RaisePropertyChangedEvent(" IsLCIncluded");
            }
            get
            {
                return isLCIncluded;
            }
        }

        public bool IsPiIncluded
        {
            set
            {
                isPiIncluded = value;
                RaisePropertyChangedEvent(" IsPiIncluded");
            }
            get
            {
                return isPiIncluded;
            }
        }

        public bool IsNoiseBalIncluded
        {
            set
            {
                isNoiseBalIncluded = value;
                RaisePropertyChangedEvent(" IsNoiseBalIncluded");
            }
            get
            {
                return isNoiseBalIncluded;
            }
        }

        public bool IsResBalIncluded
        {
            set
            {
                isResBalIncluded = value;
                RaisePropertyChangedEvent(" IsResBalIncluded");
            }
            get
            {
                return isResBalIncluded;
            }
        }

        public bool IsLoopResIncluded
        {
            set
            {
                isLoopResIncluded = value;
                RaisePropertyChangedEvent(" IsLoopResIncluded");
            }
            get
            {
                return isLoopResIncluded;
            }
        }

        public bool IsWideBandIncluded
        {
            set
            {
                isWideBandIncluded = value;
                RaisePropertyChangedEvent(" IsWideBandIncluded");
            }
            get
            {
                return isWideBandIncluded;
            }
        }

        public bool IsImpulseNoiseIncluded
        {
            set
            {
                isImpulseNoiseIncluded = value;
                RaisePropertyChangedEvent("IsImpulseNoiseIncluded");
            }
            get
            {
                return isImpulseNoiseIncluded;
            }
        }

        /// <summary>
        /// Load Auto test Config models in list of this list
        /// </summary>
        public ObservableCollection<FedAutoTestConfigModel> FedConfigList
        {
            set
            {
                p_FedConfigList = value;
                RaisePropertyChangedEvent("FedConfigList");
            }
            get
            {
                return p_FedConfigList;
            }
        }
        /// <summary>
        /// Load Auto Test Header models in List
        /// </summary>
        public ObservableCollection<HeaderModel> FedConfigHeader
        {
            set
            {
                p_FedHeadList = value;
                RaisePropertyChangedEvent("FedConfigHeader");
            }
            get
            {
                return p_FedHeadList;
            }
        }
        /// <summary>
        /// Byte length of the file last opened by ParseFedConfigFile; HasNext compares the cursor
        /// against it.
        /// </summary>
        private int dataLen;


        /// <summary>
        /// Get the ready Status
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool GetReady(String fileName)
        {
            // Checks existence only; the file is neither opened nor parsed here.
            var fInfo = new FileInfo(fileName);
            if (!fInfo.Exists)
            {
                isReady = false;
                return IsReady;
            }
            // A found path replaces the stored one through the backing field, so FilePath raises
            // no notification and the entity is not reloaded from the new file.
            _filePath = fileName;
            return isReady = true;
        }
        /// <summary>
        /// Parse the file
        /// </summary>
        /// <param name="fileName"></param>
        public void ParseFedConfigFile(String fileName)
        {
            try
            {
                // FileMode.Open throws for a missing file; that and any other exception below end
                // in the empty catch blocks, leaving the entity partly filled.
                using (FileStream fStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    // The cast to int caps the usable file size at int.MaxValue bytes.
                    dataLen = (int)fStream.Length;
                    using (BinaryReader binaryReader = new BinaryReader(fStream))
                    {
                        // The whole file is copied into data so the section parsers can index it
                        // by absolute offset from the start of the file.
                        byte[] data = new byte[fStream.Length];
                        binaryReader.Read(data, 0, (int)fStream.Length);
                        // Rewinding lets the header be read a second time from offset 0 into its
                        // own 72-byte buffer.
                        binaryReader.BaseStream.Position = 0;
                        // A file shorter than 72 bytes yields a shorter buffer, so ReadHeader's
                        // fixed indexing throws and parsing ends in the catch.
                        byte[] tmpBuffer = binaryReader.ReadBytes(72);
                        ReadHeader(tmpBuffer);

                        // Sections start right after the header; currLocation is the shared cursor
                        // passed by reference to every parser, so the call order below has to
                        // match the file layout exactly.
                        int currLocation = 72;
                        ParseVoltageData(data, ref currLocation);
                        // Each check stops once the cursor reaches the file length, so a file may
                        // end after any section; for example, if the cursor equals dataLen after
                        // the voltage section, HasNext(dataLen, dataLen) is false and resistance
                        // and every later section are left untouched.
                        if (!HasNext(dataLen, currLocation)) { return; }
                        ParseResistance(data, ref currLocation);
                        if (!HasNext(dataLen, currLocation)) { return; }
                        ParseLenData(data, ref currLocation);
                        if (!HasNext(dataLen, currLocation)) { return; }
                        ParseCapBalData(data, ref currLocation);
                        if (!HasNext(dataLen, currLocation)) { return; }
                        ParseLongBalData(data, ref currLocation);
                        if (!HasNext(dataLen, currLocation)) { return; }
                        ParseLossData(data, ref currLocation);
                        if (!HasNext(dataLen, currLocation)) { return; }
                        ParseNoiseData(data, ref currLocation);
                        if (!HasNext(dataLen, currLocation)) { return; }
                        ParsePiData(data, ref currLocation);
                        if (!HasNext(dataLen, currLocation)) { return; }
                        ParseNoiseBalanceData(data, ref currLocation);
                        if (!HasNext(dataLen, currLocation)) { return; }
                        ParseLCData(data, ref currLocation);
                        if (!HasNext(dataLen, currLocation)) { return; }
                        ParseLoopResData(data, ref currLocation);
                        if (!HasNext(dataLen, currLocation)) { return; }
                        ParseResBalanceData(data, ref currLocation);
                        if (!HasNext(dataLen, currLocation)) { return; }
                        ParseWbLossData(data, ref currLocation);
                        if (!HasNext(dataLen, currLocation)) { return; }
                        // Impulse noise is the last section, so no check follows it.
                        ParseImpulseNoiseData(data, ref currLocation);
                    }
                }

            }
            catch (IOException)
            {
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Decodes the fixed header layout: name in bytes 0–31, date and time in 32–63, version
        /// Int32 in 64–67 and inactive-line Int32 in 68–71.
        /// </summary>
        public void ReadHeader(byte[] data)
        {
            //Name
            p_Entity._Header._name = Utility.GetStringFromBytes(data, 0, 32);
            p_Entity._Header._dateTime = Utility.GetDateTimeFromBytes(data, 32, 32);
            // Each four-byte slice is copied out and decoded with BitConverter, which uses the
            // machine's byte order.
            byte[] b32 = new byte[sizeof(Int32)];
            byte[] b64 = new byte[sizeof(Int32)];
            for (int i = 0; i < sizeof(Int32); ++i)
                b32[i] = data[32 + 32 + i];
            p_Entity._Header._version = BitConverter.ToInt32(b32, 0);
            for (int i = 0; i < sizeof(Int32); ++i)
                b64[i] = data[ 4 + 32 + 32 + i];
            p_Entity._Header._isInactiveLine = BitConverter.ToInt32(b64, 0);
            // Only the value 1 marks the line inactive; 0, 2 or -1 all give false.
            isLineInActive = ConvertIntToBool(p_Entity._Header._isInactiveLine);
        }

        /// <summary>
        /// Voltage section: an Int32 flag, then twelve floats in file order, AC hazard for TR, TG
        /// and RG, AC pass for the same three, then DC lower and upper limits for TR, TG and RG.
        /// </summary>
        public void ParseVoltageData(byte[] data, ref int pos)
        {
            int iVoltage = (Int32)Utility.ReadInt(data, ref pos);
            // Unlike the later sections, the raw flag is not stored on the entity, only the bool.
            isVoltageIncluded = ConvertIntToBool(iVoltage);
            // When the flag is not 1, none of the twelve floats are consumed and the cursor stays
            // just after the flag, where the next section's flag is read.
            if (isVoltageIncluded)
            {
                p_Entity._TRVoltage.AcHazard = Utility.ReadFloat(data, ref pos);
                p_Entity._TGVoltage.AcHazard = Utility.ReadFloat(data, ref pos);
                p_Entity._RGVoltage.AcHazard = Utility.ReadFloat(data, ref pos);
                p_Entity._TRVoltage.AcPass = Utility.ReadFloat(data, ref pos);
                p_Entity._TGVoltage.AcPass = Utility.ReadFloat(data, ref pos);
                p_Entity._RGVoltage.AcPass = Utility.ReadFloat(data, ref pos);
                p_Entity._TRVoltage.DcPass_Lo = Utility.ReadFloat(data, ref pos);
                p_Entity._TRVoltage.DcPass_Up = Utility.ReadFloat(data, ref pos);
                p_Entity._TGVoltage.DcPass_Lo = Utility.ReadFloat(data, ref pos);
                p_Entity._TGVoltage.DcPass_Up = Utility.ReadFloat(data, ref pos);
                p_Entity._RGVoltage.DcPass_Lo = Utility.ReadFloat(data, ref pos);
                p_Entity._RGVoltage.DcPass_Up = Utility.ReadFloat(data, ref pos);
            }
        }
        /// <summary>
        /// Resistance section: the flag is kept on the entity, then TR, TG and RG pass values
        /// follow when included.
        /// </summary>
        public void ParseResistance(byte[] data, ref int pos)
        {
            p_Entity._Resistance.Included = Utility.ReadInt(data, ref pos);
            isResIncluded = ConvertIntToBool(p_Entity._Resistance.Included);
            if (isResIncluded)
            {
                p_Entity._Resistance.PassTR = Utility.ReadFloat(data, ref pos);
                p_Entity._Resistance.PassTG = Utility.ReadFloat(data, ref pos);
                p_Entity._Resistance.PassRG = Utility.ReadFloat(data, ref pos);
            }
        }
        /// <summary>
        /// Length section: Good then Marginal limits for TR, TG and RG, six floats in that
        /// interleaved order.
        /// </summary>
        public void ParseLenData(byte[] data, ref int pos)
        {
            p_Entity._LengthTest.Included = Utility.ReadInt(data, ref pos);
            isLenIncluded = ConvertIntToBool(p_Entity._LengthTest.Included);
            if (isLenIncluded)
            {
                p_Entity._LengthTest.PassTR_Good = Utility.ReadFloat(data, ref pos);
                p_Entity._LengthTest.PassTR_Marginal = Utility.ReadFloat(data, ref pos);
                p_Entity._LengthTest.PassTG_Good = Utility.ReadFloat(data, ref pos);
                p_Entity._LengthTest.PassTG_Marginal = Utility.ReadFloat(data, ref pos);
                p_Entity._LengthTest.PassRG_Good = Utility.ReadFloat(data, ref pos);
                p_Entity._LengthTest.PassRG_Marginal = Utility.ReadFloat(data, ref pos);
            }
        }
        /// <summary>
        /// Capacitance balance: one chained assignment stores the flag on the entity and in the
        /// local, then a single pass float follows when included.
        /// </summary>
        public void ParseCapBalData(byte[] data, ref int pos)
        {
            Int32 iCapBianlce = p_Entity._CapBalance._Included = Utility.ReadInt(data, ref pos);
            isCapBalIncluded = ConvertIntToBool(iCapBianlce);
            if (isCapBalIncluded)
            {
                p_Entity._CapBalance.Pass = Utility.ReadFloat(data, ref pos);
            }

        }
        /// <summary>
        /// Same layout as the capacitance balance section: flag, then one pass float.
        /// </summary>
        public void ParseLongBalData(byte[] data, ref int pos)
        {
            Int32 ilongBalance = p_Entity._LongBalance._Included = Utility.ReadInt(data, ref pos);
            isLongBalIncluded = ConvertIntToBool(ilongBalance);
            if (isLongBalIncluded)
            {
                p_Entity._LongBalance.Pass = Utility.ReadFloat(data, ref pos);
            }

        }
        /// <summary>
        /// Loss section: flag, then one pass float.
        /// </summary>
        public void ParseLossData(byte[] data, ref int pos)
        {
            Int32 iloss = p_Entity._Loss._Included = Utility.ReadInt(data, ref pos);
            isLossIncluded = ConvertIntToBool(iloss);
            if (isLossIncluded)
            {
                p_Entity._Loss.Pass = Utility.ReadFloat(data, ref pos);
            }
        }
        /// <summary>
        /// Noise section: two Int32s cast to FilterTypeTag and FedTerminationMode, then pass and
        /// marginal floats; the casts accept any integer, including ones outside the enums' named
        /// values.
        /// </summary>
        public void ParseNoiseData(byte[] data, ref int pos)
        {
            Int32 iNoice = p_Entity._Noise.isIncluded = Utility.ReadInt(data, ref pos);
            isNoiseIncluded = ConvertIntToBool(iNoice);
            if (isNoiseIncluded)
            {
                p_Entity._Noise.FilterType = (FilterTypeTag)Utility.ReadInt(data, ref pos);
                p_Entity._Noise.TermMode = (FedTerminationMode)Utility.ReadInt(data, ref pos);
                p_Entity._Noise.pass = Utility.ReadFloat(data, ref pos);
                p_Entity._Noise.passMarginal = Utility.ReadFloat(data, ref pos);
            }
        }
        /// <summary>
        /// Same layout as ParseNoiseData, written to the _PI entry instead.
        /// </summary>
        public void ParsePiData(byte[] data, ref int pos)
        {
            Int32 iPI = p_Entity._PI.isIncluded = Utility.ReadInt(data, ref pos);
            isPiIncluded = ConvertIntToBool(iPI);
            if (isPiIncluded)
            {
                p_Entity._PI.FilterType = (FilterTypeTag)Utility.ReadInt(data, ref pos);
                p_Entity._PI.TermMode = (FedTerminationMode)Utility.ReadInt(data, ref pos);
                p_Entity._PI.pass = Utility.ReadFloat(data, ref pos);
                p_Entity._PI.passMarginal = Utility.ReadFloat(data, ref pos);
            }
        }
        /// <summary>
        /// Noise balance: flag, then pass and marginal floats in that order.
        /// </summary>
        public void ParseNoiseBalanceData(byte[] data, ref int pos)
        {
            Int32 iNoiseBalance = p_Entity._NoiseBalance.Included = Utility.ReadInt(data, ref pos);
            isNoiseBalIncluded = ConvertIntToBool(iNoiseBalance);
            if (isNoiseBalIncluded)
            {
                p_Entity._NoiseBalance.Pass = Utility.ReadFloat(data, ref pos);
                p_Entity._NoiseBalance.PassMarginal = Utility.ReadFloat(data, ref pos);
            }
        }
        /// <summary>
        /// Load-coil section: flag, then one pass float.
        /// </summary>
        public void ParseLCData(byte[] data, ref int pos)
        {
            Int32 ilc = p_Entity._LC._Included = Utility.ReadInt(data, ref pos);
            isLCIncluded = ConvertIntToBool(ilc);
            if (isLCIncluded)
            {
                p_Entity._LC.Pass = Utility.ReadFloat(data, ref pos);
            }
        }
        /// <summary>
        /// Loop resistance: flag, then one pass float.
        /// </summary>
        public void ParseLoopResData(byte[] data, ref int pos)
        {
            Int32 iLoopRes = p_Entity._LoopRes._Included = Utility.ReadInt(data, ref pos);
            isLoopResIncluded = ConvertIntToBool(iLoopRes);
            if (isLoopResIncluded)
            {
                p_Entity._LoopRes.Pass = Utility.ReadFloat(data, ref pos);
            }
        }
        /// <summary>
        /// Resistance balance: flag, then RG, TG and the overall pass value, in that file order.
        /// </summary>
        public void ParseResBalanceData(byte[] data, ref int pos)
        {
            Int32 iResBalance = p_Entity._ResBalance.Included = Utility.ReadInt(data, ref pos);
            isResBalIncluded = ConvertIntToBool(iResBalance);
            if (isResBalIncluded)
            {
                p_Entity._ResBalance.PassRG = Utility.ReadFloat(data, ref pos);
                p_Entity._ResBalance.PassTG = Utility.ReadFloat(data, ref pos);
                p_Entity._ResBalance.pass = Utility.ReadFloat(data, ref pos);
            }
        }
        /// <summary>
        /// Wideband loss: flag, then one pass float; its bool is kept in isWideBandIncluded.
        /// </summary>
        public void ParseWbLossData(byte[] data, ref int pos)
        {
            Int32 iwbLoss = p_Entity._wiLoss._Included = Utility.ReadInt(data, ref pos);
            isWideBandIncluded = ConvertIntToBool(iwbLoss);
            if (isWideBandIncluded)
            {
                p_Entity._wiLoss.Pass = Utility.ReadFloat(data, ref pos);
            }
        }
        /// <summary>
        /// Impulse noise: all eight values are read as Int32, five plain integers and then three
        /// cast to enums, so this section reads no floats.
        /// </summary>
        public void ParseImpulseNoiseData(byte[] data, ref int pos)
        {
            Int32 iImpulseNoise = p_Entity._ImpulseNoise.Included = Utility.ReadInt(data, ref pos);
            isImpulseNoiseIncluded = ConvertIntToBool(iImpulseNoise);
            if (isImpulseNoiseIncluded)
            {
                p_Entity._ImpulseNoise.Thresh = Utility.ReadInt(data, ref pos);
                p_Entity._ImpulseNoise.ThreshMarginal = Utility.ReadInt(data, ref pos);
                p_Entity._ImpulseNoise.Pass = Utility.ReadInt(data, ref pos);
                p_Entity._ImpulseNoise.PassMarginal = Utility.ReadInt(data, ref pos);
                p_Entity._ImpulseNoise.Duration = Utility.ReadInt(data, ref pos);
                p_Entity._ImpulseNoise.Filter = (FilterTypeTag)Utility.ReadInt(data, ref pos);
                p_Entity._ImpulseNoise.TermMode = (FedTerminationMode)Utility.ReadInt(data, ref pos);
                p_Entity._ImpulseNoise.BlankingTime = (ImpBlankingTime)Utility.ReadInt(data, ref pos);

            }
        }
        /// <summary>
        /// True while at least one byte remains: HasNext(100, 99) is true and HasNext(100, 100) is
        /// false.
        /// </summary>
        private bool HasNext(int length, int loc)
        {
            if (loc >= length) { return false; }
            return true;
        }
        /// <summary>
        /// Maps true to 1 and false to 0, the only values ConvertIntToBool tells apart as included
        /// or not.
        /// </summary>
        public int ConvertBoolToInt(bool b)
        {
            if (b == true)
                return 1;
            else return 0;
        }
        /// <summary>
        /// Strict test: only exactly 1 is true, so a flag stored as 2 or -1 reads as not included.
        /// </summary>
        public bool ConvertIntToBool(int i32)
        {
            if (i32 == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Pads with spaces up to length and ASCII-encodes; for example "AB" with length 4 gives
        /// the bytes of "AB  ". A longer string is not shortened, and characters outside ASCII
        /// encode as '?'.
        /// </summary>
        public byte[] StringToByteArray(string str, int length)
        {
            ASCIIEncoding ae = new ASCIIEncoding();
            return ae.GetBytes(str.PadRight(length, ' '));
        }

    }


}
