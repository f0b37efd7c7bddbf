/*
 * Parses a binary auto-test result file into a FedAutoTestRecord, a list of display rows and a
 * wideband loss chart. GetDataByteFromFilePath loads the whole file, decodes a 96-byte header,
 * then passes one shared offset through the section readers in a fixed order. Most readers take a
 * 4-byte int state and read a 4-byte float value only when the state is above TestFailed, so the
 * file's length depends on its states. Each reader stores raw values on the record and appends
 * formatted FedAutoTestModel rows, often an "NA" row when no value was recorded. Later readers
 * stop early once the offset reaches the file length, and helpers turn values into unit strings
 * and states into pass/fail text.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;

namespace FentaTra.Fed
{
    /// <summary>
    /// Rows and chart points accumulate: no method here clears the collections, so each parse on
    /// the same instance appends to the results of earlier parses.
    /// </summary>
    public class FedAutoTestRepository : ObservableObject
    {
        /// <summary>
        /// Upper bound on wideband points read per file: WidebandLoss caps the stored count at this
        /// value and fills this many placeholder points when there is no result. ReadHeader also
        /// uses the value 32 as a header field offset and width.
        /// </summary>
        public const int MAX_WIDEBAND_MEASUREMENTS = 32;
        public const int MAX_3M_WIDEBAND_MEASUREMENTS = 17;

        /// <summary>
        /// Sentinel that ReadFloat returns when the offset is already past the data.
        /// GetLengthString matches it exactly, which works because -5000000 is exactly
        /// representable as a float.
        /// </summary>
        private const float DATA_NA = -5000000.000F;
        /// <summary>
        /// Byte length of the loaded file; HasNext compares offsets against it so readers can stop
        /// when the data ends.
        /// </summary>
        private int _dataLength;
        /// <summary>
        /// Path stored at construction; GetDataByteFromFilePath reads from its own argument, not
        /// from this field.
        /// </summary>
        private string _filePath;
        
        /// <summary>
        /// Wideband loss keyed by frequency in kHz; a repeated frequency makes Dictionary.Add
        /// throw.
        /// </summary>
        Dictionary<float, float> chartData;

        Dictionary<string, float> lengthValue;

        /// <summary>
        /// Record filled in place by the section readers and exposed as FedData.
        /// </summary>
        private FedAutoTestRecord entity;
        /// <summary>
        /// Raw length-test values for the three pairs. LengthCap writes the backing fields
        /// directly, so parsing raises no change event for these properties.
        /// </summary>
        public float TRNanoFarad { get { return _TRNanofarad; } set { _TRNanofarad = value; RaisePropertyChangedEvent("TRNanoFarad"); }}
        public float TGNanoFarad { get { return _TGNanofarad; } set { _TGNanofarad = value; RaisePropertyChangedEvent("TGNanoFarad"); } }
        public float RGNanoFarad { get { return _RGNanofarad; } set { _RGNanofarad = value; RaisePropertyChangedEvent("RGNanoFarad"); } }

        private FedAutoTestModelView modelView;
        /// <summary>
        /// Creates empty collections and a fresh record; nothing is read until
        /// GetDataByteFromFilePath is called.
        /// </summary>
        public FedAutoTestRepository(string filePath, FedAutoTestModelView modelView)
        {
            _filePath = filePath;
            this.modelView = modelView;
            entity = new FedAutoTestRecord();
            chartData = new Dictionary<float, float>();
            lengthValue = new Dictionary<string, float>();
            p_FedRecordList = new ObservableCollection<FedAutoTestModel>();
            p_FedWidebandList = new ObservableCollection<FedWideBandModel>();
            _FedLengthModel = new FedLengthModel();
        }

        private FedLengthModel _FedLengthModel;
        /// <summary>
        /// Receives the raw TR, TG and RG length-test values from LengthCap, before any unit
        /// conversion.
        /// </summary>
        public FedLengthModel FedLengthModel
        {
            get { return _FedLengthModel; }
            set
            {
                _FedLengthModel = value;
                RaisePropertyChangedEvent("FedLengthModel");
            }
        }

        /// <summary>
        /// The setter raises a change event, but GetDataByteFromFilePath assigns the backing field
        /// directly.
        /// </summary>
        public int DataLength
        {
            get { return _dataLength; }
            set { _dataLength = value; RaisePropertyChangedEvent("DataLength"); }
        }

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; RaisePropertyChangedEvent("FilePath"); }
        }

        /// <summary>
        /// Same dictionary that WidebandLoss fills; replacing it through the setter makes later
        /// parses write into the new dictionary.
        /// </summary>
        public Dictionary<float, float> FedDataForGraph
        {
            get { return chartData; }
            set { chartData = value; RaisePropertyChangedEvent("FedDataForGraph"); }
        }

        private ObservableCollection<FedAutoTestModel> p_FedRecordList;
        /// <summary>
        /// One display row per parsed measurement, in the order the readers run.
        /// </summary>
        public ObservableCollection<FedAutoTestModel> FedRecords
        {
            get { return p_FedRecordList; }
            set
            {
                p_FedRecordList = value;
                RaisePropertyChangedEvent("FedRecords");
            }
        }

        private ObservableCollection<FedWideBandModel> p_FedWidebandList;
        /// <summary>
        /// One entry per wideband point actually read. Placeholder points for a wideband test with
        /// no result go only to the chart dictionary.
        /// </summary>
        public ObservableCollection<FedWideBandModel> FedWidebandList
        {
            get { return p_FedWidebandList; }
            set
            {
                p_FedWidebandList = value;
                RaisePropertyChangedEvent("FedWidebandList");
            }
        }

        /// <summary>
        /// The setter is private; parsing changes the existing record in place instead of replacing
        /// it.
        /// </summary>
        public FedAutoTestRecord FedData
        {
            get { return entity; }
            private set
            {
                entity = value;
                RaisePropertyChangedEvent("FedData");
            }
        }
        private float _TRNanofarad;
        private float _TGNanofarad;
        private float _RGNanofarad;
        /// <summary>
        /// Loads the file and runs the section readers. The order of the calls is the file layout:
        /// each reader advances loc past what it consumed, so reordering or dropping one shifts
        /// every later read. Any exception, such as a missing file, a value cut off by the end of
        /// data or a repeated wideband frequency, is written to the console and ends parsing, and
        /// rows already added stay in place.
        /// </summary>
        public void GetDataByteFromFilePath(string fileName)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    // The int cast limits the file size to the int range; this same length bounds
                    // every HasNext check.
                    int length = (int)fs.Length;
                    _dataLength = length;

                    byte[] data = new byte[fs.Length];
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // The whole file goes into data. The reader is then rewound so the header
                        // can be read again from position 0, which means the header bytes are also
                        // at the start of data.
                        br.Read(data, 0, (int)fs.Length);

                        br.BaseStream.Position = 0;

                        // The header is a fixed 96 bytes made of three 32-byte fields.
                        byte[] header = br.ReadBytes(96);
                        ReadHeader(header);

                        // Section data starts right after the header.
                        int loc = 96;
                        ACDCVoltage(data, ref loc);
                        Resistance(data, ref loc);
                        LengthCap(data, ref loc);

                        // From here on, the readers use HasNext so that a shorter file ends the
                        // list early.
                        CapBal(data, ref loc);

                        LongBal(data, ref loc);
                        CircuitLoss(data, ref loc);
                        Noise(data, ref loc);
                        PI(data, ref loc);
                        NoiseBalance(data, ref loc);
                        LoadCoil(data, ref loc);

                        LoopRes(data, ref loc);

                        ResBal(data, ref loc);
                        WidebandLoss(data, ref loc);

                        // Neither of these values is preceded by a state int.
                        GetFedTypeAndServiceType(data, ref loc);
                        GetImpulseNoiseData(data, ref loc);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Splits the header into an ID at offset 0, a date at offset 32 and a script name at
        /// offset 64, each 32 bytes wide.
        /// </summary>
        public void ReadHeader(byte[] data)
        {
            int strNameSize = MAX_WIDEBAND_MEASUREMENTS;
            if (data.Length > 0)
            {
                entity.DeviceHeader.TestId = Utility.GetStringFromBytes(data, 0, strNameSize);
                entity.DeviceHeader.TestDate = Utility.GetDateTimeFromBytes(data, MAX_WIDEBAND_MEASUREMENTS, strNameSize);
                entity.DeviceHeader.ScriptName = Utility.GetStringFromBytes(data, 64, strNameSize);
                
            }
        }
        /// <summary>
        /// Reads six state/value pairs in order: AC for TR, TG and RG, then DC for TR, TG and RG. A
        /// row is added only when the state is above TestFailed; unlike the other readers, no NA
        /// row is added otherwise. Values show with one decimal, so 48.27 becomes 48.3.
        /// </summary>
        public void ACDCVoltage(byte[] byData, ref int loc)
        {
            entity.TR._ACVolts._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.TR._ACVolts._State > AutoTestState.TestFailed)
            {
                entity.TR._ACVolts._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_SCRIPT_ACVOLTS"),
                    StringManager.GetTelcoPairStr("IDS_TR"), $"{ entity.TR._ACVolts._Value:0.0}", GetStatus(entity.TR._ACVolts._State)));
            }

            entity.TG._ACVolts._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.TG._ACVolts._State > AutoTestState.TestFailed)
            {
                entity.TG._ACVolts._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_SCRIPT_ACVOLTS"),
                    StringManager.GetTelcoPairStr("IDS_TG"), $"{ entity.TG._ACVolts._Value:0.0}", GetStatus(entity.TG._ACVolts._State)));
            }

            entity.RG._ACVolts._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.RG._ACVolts._State > AutoTestState.TestFailed)
            {
                entity.RG._ACVolts._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_SCRIPT_ACVOLTS"),
                     StringManager.GetTelcoPairStr("IDS_RG"), $"{ entity.RG._ACVolts._Value:0.0}", GetStatus(entity.RG._ACVolts._State)));
            }

            entity.TR._DCVolts._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.TR._DCVolts._State > AutoTestState.TestFailed)
            {
                entity.TR._DCVolts._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_SCRIPT_DCVOLTS"),
                    StringManager.GetTelcoPairStr("IDS_TR"), $"{ entity.TR._DCVolts._Value:0.0}", GetStatus(entity.TR._DCVolts._State)));
            }

            entity.TG._DCVolts._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.TG._DCVolts._State > AutoTestState.TestFailed)
            {
                entity.TG._DCVolts._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_SCRIPT_DCVOLTS"),
                    StringManager.GetTelcoPairStr("IDS_TG"), $"{ entity.TG._DCVolts._Value:0.0}", GetStatus(entity.TG._DCVolts._State)));
            }

            entity.RG._DCVolts._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.RG._DCVolts._State > AutoTestState.TestFailed)
            {
                entity.RG._DCVolts._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_SCRIPT_DCVOLTS"),
                     StringManager.GetTelcoPairStr("IDS_RG"), $"{ entity.RG._DCVolts._Value:0.0}", GetStatus(entity.RG._DCVolts._State)));
            }
        }

        /// <summary>
        /// Reads leakage resistance for TR, TG and RG. testName "1" makes
        /// GetDisplayStringForResistance show small readings as "&lt;10 kΩ". A state at or below
        /// TestFailed gives an NA row with a blank status and consumes no value bytes.
        /// </summary>
        public void Resistance(byte[] byData, ref int loc)
        {
            string testName = "1";
            entity.ResistanceTR._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.ResistanceTR._State > AutoTestState.TestFailed)
            {
                entity.ResistanceTR._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_AT_LKG") + " (MΩ)",
                 StringManager.GetTelcoPairStr("IDS_TR"), GetDisplayStringForResistance(entity.ResistanceTR._Value, testName),
                     GetStatus(entity.ResistanceTR._State)));
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_AT_LKG") + " (MΩ)", StringManager.GetTelcoPairStr("IDS_TR"), "NA", ""));
            }

            entity.ResistanceTG._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.ResistanceTG._State > AutoTestState.TestFailed)
            {
                entity.ResistanceTG._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_AT_LKG") + " (MΩ)",
                   StringManager.GetTelcoPairStr("IDS_TG"), GetDisplayStringForResistance(entity.ResistanceTG._Value, testName),
                       GetStatus(entity.ResistanceTG._State)));
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_AT_LKG") + " (MΩ)", StringManager.GetTelcoPairStr("IDS_TG"), "NA", ""));
            }


            entity.ResistanceRG._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.ResistanceRG._State > AutoTestState.TestFailed)
            {
                entity.ResistanceRG._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_AT_LKG") + " (MΩ)",
                 StringManager.GetTelcoPairStr("IDS_RG"), GetDisplayStringForResistance(entity.ResistanceRG._Value, testName),
                     GetStatus(entity.ResistanceRG._State)));
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_AT_LKG") + " (MΩ)", StringManager.GetTelcoPairStr("IDS_RG"), "NA", ""));
            }
        }

        /// <summary>
        /// Reads the TR, TG and RG length tests. Each raw value goes to the record, to its
        /// nanofarad field and to FedLengthModel. It is then passed with a per-pair constant to
        /// ConversionModel, and the result is treated as feet by the display code.
        /// </summary>
        public void LengthCap(byte[] byData, ref int loc)
        {
            /* Get values TR, TG, RG */
            float TRCap = 83.0F;
            float TGRGCap = 112.3F;

            /* TR LENGTH  */
            entity.LengthTR._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.LengthTR._State > AutoTestState.TestFailed)
            {
                _TRNanofarad = entity.LengthTR._Value = ReadFloat(byData, ref loc);
                _FedLengthModel.TRLength = entity.LengthTR._Value;

                float trcapLength = ConversionModel.SetTRLengthInFeet(entity.LengthTR._Value, TRCap);
                string unit = SidekickDesktopSettings.GetDefaultLengthUnit();
                string trLengthDetails = string.Empty;

                // This is a case-insensitive substring test on the unit name. Any name without an
                // "m" gets GetDisplayForLength's Ft/Kft text instead of ConvertDistance.
                if (unit.ToLower().Contains("m"))
                {
                    trLengthDetails = SidekickDesktopSettings.ConvertDistance(trcapLength, LengthUnit.Ft);
                }
                else
                {
                    trLengthDetails = GetDisplayForLength(trcapLength);
                }

                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_AT_LEN"),
                    StringManager.GetTelcoPairStr("IDS_TR"), trLengthDetails, GetStatus(entity.LengthTR._State)));
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_AT_LEN"), StringManager.GetTelcoPairStr("IDS_TR"), "NA", ""));
            }

            /* TG LENGTH  */
            entity.LengthTG._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.LengthTG._State > AutoTestState.TestFailed)
            {
                _TGNanofarad = entity.LengthTG._Value = ReadFloat(byData, ref loc);
                // TG and RG share TGRGCap; only TR uses TRCap.
                float tgcapLength = ConversionModel.SetTGRGLengthInFeet(entity.LengthTG._Value, TGRGCap);

                _FedLengthModel.TGLength = entity.LengthTG._Value;

                string unit = SidekickDesktopSettings.GetDefaultLengthUnit();
                string tgLengthDetails = string.Empty;

                if (unit.ToLower().Contains("m"))
                {
                    tgLengthDetails = SidekickDesktopSettings.ConvertDistance(tgcapLength, LengthUnit.Ft);
                }
                else
                {
                    tgLengthDetails = GetDisplayForLength(tgcapLength);
                }

                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_AT_LEN"),
                     StringManager.GetTelcoPairStr("IDS_TG"), tgLengthDetails, GetStatus(entity.LengthTG._State)));
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_AT_LEN"), StringManager.GetTelcoPairStr("IDS_TG"), "NA", ""));
            }

            /* RG LENGTH  */
            entity.LengthRG._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.LengthRG._State > AutoTestState.TestFailed)
            {
                _RGNanofarad = entity.LengthRG._Value = ReadFloat(byData, ref loc);
                _FedLengthModel.RGLength = entity.LengthRG._Value;

                string unit = SidekickDesktopSettings.GetDefaultLengthUnit();
                string rgLengthDetails = string.Empty;
                float rgcapLength = ConversionModel.SetTGRGLengthInFeet(entity.LengthRG._Value, TGRGCap);
                if (unit.ToLower().Contains("m"))
                {
                    rgLengthDetails = SidekickDesktopSettings.ConvertDistance(rgcapLength, LengthUnit.Ft);
                }
                else
                {
                    rgLengthDetails = GetDisplayForLength(rgcapLength);
                }

                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_AT_LEN"),
                     StringManager.GetTelcoPairStr("IDS_RG"), rgLengthDetails, GetStatus(entity.LengthRG._State)));
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_AT_LEN"), StringManager.GetTelcoPairStr("IDS_RG"), "NA", ""));
            }


        }

        /// <summary>
        /// Reads the state first and then returns without adding a row if the offset has reached
        /// the end of data. Otherwise a state above TestFailed reads a float shown with one
        /// decimal, and any other state shows NA.
        /// </summary>
        public void CapBal(byte[] byData, ref int loc)
        {
            entity.CapBal._State = (AutoTestState)ReadInt(byData, ref loc);
            if (!HasNext(_dataLength, loc))
                return;
            if (entity.CapBal._State > AutoTestState.TestFailed)
            {
                entity.CapBal._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_SCRIPT_CAPBAL") ?? "",
                     " ", $"{ entity.CapBal._Value:0.0}", GetStatus(entity.CapBal._State)));
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_SCRIPT_CAPBAL"), " ", "NA", ""));
            }
        }

        /// <summary>
        /// Same layout and early-return rule as CapBal; the label is prefixed with a literal "Long
        /// ".
        /// </summary>
        public void LongBal(byte[] byData, ref int loc)
        {
            entity.LongBal._State = (AutoTestState)ReadInt(byData, ref loc);
            if (!HasNext(_dataLength, loc))
                return;

            if (entity.LongBal._State > AutoTestState.TestFailed)
            {
                entity.LongBal._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel("Long " + StringManager.GetString("IDS_SCRIPT_LONGBAL"),
                     " ", $"{ entity.LongBal._Value:0.0}", GetStatus(entity.LongBal._State)));
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel("Long " + StringManager.GetString("IDS_SCRIPT_LONGBAL"),
                     " ", "NA", ""));
            }
        }

        /// <summary>
        /// Same state-then-HasNext pattern as CapBal; the loss value is shown with one decimal.
        /// </summary>
        public void CircuitLoss(byte[] byData, ref int loc)
        {
            entity.CircuitLoss._State = (AutoTestState)ReadInt(byData, ref loc);
            if (!HasNext(_dataLength, loc))
                return;
            if (entity.CircuitLoss._State > AutoTestState.TestFailed)
            {
                entity.CircuitLoss._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_SCRIPT_LOSS"),
                     " ", $"{ entity.CircuitLoss._Value:0.0}", GetStatus(entity.CircuitLoss._State)));
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_SCRIPT_LOSS"), " ", "NA", ""));
            }
        }

        /// <summary>
        /// Checks HasNext before reading the state, unlike the three readers before it. The row
        /// shows the value offset by -90, so a stored 25.0 displays as -65.0, while the record
        /// keeps 25.0.
        /// </summary>
        public void Noise(byte[] byData, ref int loc)
        {
            if (!HasNext(_dataLength, loc))
                return;
            entity.Noise._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.Noise._State > AutoTestState.TestFailed)
            {
                entity.Noise._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_NOISE"),
                     " ", $"{ -90 + (entity.Noise._Value):0.0}", GetStatus(entity.Noise._State)));
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_NOISE"), " ", "NA", " "));
            }
        }

        /// <summary>
        /// Uses the CapBal pattern with the same -90 display offset as Noise, so 40.0 displays as
        /// -50.0. The NA row still shows GetStatus of the state, so a TestFailed state shows FAIL
        /// next to NA.
        /// </summary>
        public void PI(byte[] byData, ref int loc)
        {
            entity.PowerInfluence._State = (AutoTestState)ReadInt(byData, ref loc);
            if (!HasNext(_dataLength, loc))
                return;
            if (entity.PowerInfluence._State > AutoTestState.TestFailed)
            {
                entity.PowerInfluence._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel("Longitudinal " + StringManager.GetString("IDS_NS_TXT"),
                     " ", $"{ -90 + (entity.PowerInfluence._Value):0.0}", GetStatus(entity.PowerInfluence._State)));
                if (!HasNext(_dataLength, loc))
                    return;
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel("Longitudinal " + StringManager.GetString("IDS_NS_TXT"),
                     " ", "NA", GetStatus(entity.PowerInfluence._State)));
            }
        }

        /// <summary>
        /// A row with a value is labelled with IDS_SCRIPT_LONGBAL alone, while the NA row puts
        /// IDS_NOISE in front of it. The value is shown without any offset.
        /// </summary>
        public void NoiseBalance(byte[] byData, ref int loc)
        {
            if (!HasNext(_dataLength, loc))
                return;
            entity.NoiseBalance._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.NoiseBalance._State > AutoTestState.TestFailed)
            {
                entity.NoiseBalance._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_SCRIPT_LONGBAL"),
                     " ", $"{ entity.NoiseBalance._Value:0.0}", GetStatus(entity.NoiseBalance._State)));
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_NOISE") + " " +
                    StringManager.GetString("IDS_SCRIPT_LONGBAL"), " ", "NA", ""));
            }
        }

        /// <summary>
        /// Reads the load coil state and, when it is above TestFailed, a float shown with one
        /// decimal.
        /// </summary>
        public void LoadCoil(byte[] byData, ref int loc)
        {
            if (!HasNext(_dataLength, loc))
                return;
            entity.LoadCoil._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.LoadCoil._State > AutoTestState.TestFailed)
            {
                entity.LoadCoil._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_AT_LC"), " ", $"{ entity.LoadCoil._Value:0.0}", GetStatus(entity.LoadCoil._State)));
                if (!HasNext(_dataLength, loc))
                    return;
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_AT_LC"), " ", "NA", " "));
            }
        }

        /// <summary>
        /// Reads loop resistance for TR, TG and RG into three record fields. HasNext is checked
        /// before each state, so a file cut short keeps the earlier rows. testName "2" skips the
        /// level-1 floor, so a value of 5.5 displays as "5.5 Ω".
        /// </summary>
        public void LoopRes(byte[] byData, ref int loc)
        {
            const string testName = "2";
            if (!HasNext(_dataLength, loc))
                return;
            //Read the TR value
            entity.LoopRes._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.LoopRes._State > AutoTestState.TestFailed)
            {
                entity.LoopRes._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_LOOPRES_TR"),
                    StringManager.GetTelcoPairStr("IDS_TR"),
                     GetDisplayStringForResistance(entity.LoopRes._Value, testName),
                     GetStatus(entity.LoopRes._State)));
                if (!HasNext(_dataLength, loc))
                    return;
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_LOOPRES_TR"),
                    StringManager.GetTelcoPairStr("IDS_TR"),
                     "NA", " "));
            }

            //Read the TG value
            if (!HasNext(_dataLength, loc))
                return;
            entity.LoopResTG._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.LoopResTG._State > AutoTestState.TestFailed)
            {
                entity.LoopResTG._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_LOOPRES_TG"),
                     StringManager.GetTelcoPairStr("IDS_TG"),
                     GetDisplayStringForResistance(entity.LoopResTG._Value, testName),
                     GetStatus(entity.LoopResTG._State)));
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_LOOPRES_TG"),
                     StringManager.GetTelcoPairStr("IDS_TG"),
                     "NA", ""));
            }
            
            //Read the RG value
            if (!HasNext(_dataLength, loc))
                return;
            entity.LoopResRG._State = (AutoTestState)ReadInt(byData, ref loc);
            // If the file ends right after the RG state, that state is kept on the record but no
            // row is added.
            if (!HasNext(_dataLength, loc))
                return;
            if (entity.LoopResRG._State > AutoTestState.TestFailed)
            {
                entity.LoopResRG._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_LOOPRES_RG"),
                     StringManager.GetTelcoPairStr("IDS_RG"),
                     GetDisplayStringForResistance(entity.LoopResRG._Value, testName),
                     GetStatus(entity.LoopResRG._State)));
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_LOOPRES_RG"),
                     StringManager.GetTelcoPairStr("IDS_RG"),
                     "NA", ""));
            }
        }

        /// <summary>
        /// Formats the balance with GetDisplayStringForResBalance, which adds no unit suffix.
        /// </summary>
        public void ResBal(byte[] byData, ref int loc)
        {
            if (!HasNext(_dataLength, loc))
                return;
            entity.ResBal._State = (AutoTestState)ReadInt(byData, ref loc);
            if (entity.ResBal._State > AutoTestState.TestFailed)
            {
                entity.ResBal._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_RES_BALANCE"), "", GetDisplayStringForResBalance(entity.ResBal._Value), GetStatus(entity.ResBal._State)));
            }
            else
            {
                p_FedRecordList.Add(new FedAutoTestModel(StringManager.GetString("IDS_RES_BALANCE"), " ", "NA", " "));
            }
        }

        /// <summary>
        /// Reads a state, then, when it is above TestFailed, a point count followed by that many
        /// loss/frequency float pairs, loss first. A count of zero or less reads no points. Each
        /// point goes to chartData, keyed by frequency, and to FedWidebandList.
        /// </summary>
        public void WidebandLoss(byte[] byData, ref int loc)
        {
            if (!HasNext(_dataLength, loc))
                return;
            entity.WidebandLoss._State = (AutoTestState)ReadInt(byData, ref loc);

            if (entity.WidebandLoss._State > AutoTestState.TestFailed)
            {
                //Get the number of freq
                entity.WidebandLoss._NumLossFreqResult = ReadInt(byData, ref loc);

                // The cap limits how many pairs are read: a stored 40 reads 32 pairs, and any
                // further pairs are left for the readers that follow to consume.
                if (entity.WidebandLoss._NumLossFreqResult > FedAutoTestRepository.MAX_WIDEBAND_MEASUREMENTS)
                    entity.WidebandLoss._NumLossFreqResult = FedAutoTestRepository.MAX_WIDEBAND_MEASUREMENTS;

                for (int i = 0; i < entity.WidebandLoss._NumLossFreqResult; i++)
                {
                    // If the file ends in the middle of the list, the method stops and keeps the
                    // points already added.
                    if (!HasNext(_dataLength, loc))
                        return;
                    entity.WidebandLoss._Loss = ReadFloat(byData, ref loc);
                    // The stored frequency is divided by 1000, so 2000000 becomes 2000; loss is
                    // kept as read.
                    entity.WidebandLoss._Freq = ReadFloat(byData, ref loc) / 1000; //in KHz
                    // Dictionary.Add throws on a frequency already present, and
                    // GetDataByteFromFilePath's catch then ends the whole parse.
                    chartData.Add(entity.WidebandLoss._Freq, entity.WidebandLoss._Loss);
                    p_FedWidebandList.Add(new FedWideBandModel(entity.WidebandLoss._Freq, entity.WidebandLoss._Loss));
                }
            }
            else
            {
                // Without a result, the chart gets MAX_WIDEBAND_MEASUREMENTS placeholder points
                // with keys 0 to 31 and zero loss, and FedWidebandList stays empty. No bytes
                // beyond the state are consumed.
                entity.WidebandLoss._NumLossFreqResult = 0;
                for (int i = 0; i < MAX_WIDEBAND_MEASUREMENTS; i++)
                {
                    entity.WidebandLoss._Loss = -0.00F;
                    entity.WidebandLoss._Freq = i;
                    chartData.Add(entity.WidebandLoss._Freq, entity.WidebandLoss._Loss);
                }
            }
        }

        /// <summary>
        /// Reads two ints and casts them to FedType and ServiceType, adding a row with the enum
        /// name after each. Enum.GetName returns null for a number with no named member, which
        /// leaves the row's value null.
        /// </summary>
        public void GetFedTypeAndServiceType(byte[] byData, ref int loc)
        {
            if (!HasNext(_dataLength, loc))
                return;

            entity.FedType = (FedType)ReadInt(byData, ref loc);
            p_FedRecordList.Add(new FedAutoTestModel("FED " + StringManager.GetString("IDS_SD_TYPE"),
                 "" + "", Enum.GetName(typeof(FedType), entity.FedType), ""));
            
            if (!HasNext(_dataLength, loc))
                return;

            entity.ServiceType = (ServiceType)ReadInt(byData, ref loc);
            p_FedRecordList.Add(new FedAutoTestModel("SERVICE  " + StringManager.GetString("IDS_SD_TYPE"),
                 "" + "", Enum.GetName(typeof(ServiceType), entity.ServiceType), ""));
        }

        /// <summary>
        /// Reads two state/value entries, impulse noise good and then margin, each guarded by
        /// HasNext and labelled with literal English text. A state above TestFailed reads a float
        /// shown with one decimal.
        /// </summary>
        public void GetImpulseNoiseData(byte[] byData, ref int loc)
        {
            if (!HasNext(_dataLength, loc))
                return;

            entity.ImpulseNoiseGood._State = (AutoTestState)ReadInt(byData, ref loc);

            if (entity.ImpulseNoiseGood._State > AutoTestState.TestFailed)
            {
                entity.ImpulseNoiseGood._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel("Impulse Noise Good", "",  $"{ entity.ImpulseNoiseGood._Value:0.0}", GetStatus(entity.ImpulseNoiseGood._State)));
            }
            else
                p_FedRecordList.Add(new FedAutoTestModel("Impulse Noise Good", " ", "NA", " "));

            if (!HasNext(_dataLength, loc))
                return;

            entity.ImpulseNoiseMargin._State = (AutoTestState)ReadInt(byData, ref loc);

            if (entity.ImpulseNoiseMargin._State > AutoTestState.TestFailed)
            {
                entity.ImpulseNoiseMargin._Value = ReadFloat(byData, ref loc);
                p_FedRecordList.Add(new FedAutoTestModel("Impulse Noise Margin", "",  $"{ entity.ImpulseNoiseMargin._Value:0.0}", GetStatus(entity.ImpulseNoiseMargin._State)));
            }
            else
                p_FedRecordList.Add(new FedAutoTestModel("Impulse Noise Margin",  " ", "NA", " "));


        }

        /// <summary>
        /// True while loc is before length; it does not check that a whole 4-byte value still fits.
        /// </summary>
        private bool HasNext(int length, int loc)
        {
            if (loc >= length)
                return false;
            return true;
        }

        /// <summary>
        /// Reads a 4-byte float in the machine's byte order through BitConverter and moves position
        /// forward by 4. At or past the end it returns DATA_NA without moving, but a position
        /// inside the last three bytes makes BitConverter throw.
        /// </summary>
        public float ReadFloat(byte[] data, ref int position)
        {
            if (position >= data.Length)
                return DATA_NA;

            Single value = BitConverter.ToSingle(data, position);
            position += 4;
            return value;
        }

        /// <summary>
        /// Works like ReadFloat but returns 0 past the end, so a missing state becomes
        /// AutoTestState 0 and a missing count reads no points.
        /// </summary>
        public int ReadInt(byte[] data, ref int position)
        {
            if (position >= data.Length)
                return 0;
            Int32 value = BitConverter.ToInt32(data, position);
            position += 4;
            return value;
        }

        #region Ignore
        /// <summary>
        /// Divides by 1000 while the value is above 1000 and picks a format by how many divisions
        /// were made, with no unit. For example, 850 gives "850", 2500 gives "2.5", 3000000 is
        /// raised to "10", and 2000000000 gives " &gt; 999". Values that need four or more
        /// divisions match no branch and return an empty string.
        /// </summary>
        private string GetDisplayStringForResBalance(float value)
        {
            int unitIndex = 0;            
            String stringValue = String.Empty;
            String sign = "";
            float holdValue = value;
            while (holdValue > 1000.0F)
            {
                unitIndex += 1;
                holdValue /= 1000.0F;
            }
            if (unitIndex == 0)
            {
                stringValue = string.Format("{0:0.#}", holdValue);
            }
            else if (unitIndex == 1)
            {
                stringValue = string.Format("{0:0.#}", holdValue);
            }
            else if (unitIndex == 2)
            {
                if (holdValue < 10.0F)
                {
                    holdValue = 10.0F;
                }
                stringValue = string.Format("{0:0.#}", holdValue);
            }
            else if (unitIndex == 3)
            {
                holdValue = 999.0F;
                sign = " > ";
                stringValue = string.Format("{0}{1:0.#}", sign, holdValue);
            }
            return stringValue;
        }

        /// <summary>
        /// Scales by 1000 up to GΩ and appends the unit for the final index. With testName "1", 7
        /// and 6000 both give "&lt;10 kΩ", 470 gives "470 Ω" and 25000 gives "25 kΩ". With any
        /// testName, 4000000 gives " &lt; 10 MΩ" and 5000000000 gives " &gt; 999 MΩ".
        /// </summary>
        private string GetDisplayStringForResistance(float value, string testName)
        {
            String[] units = { " Ω", " kΩ", " MΩ", " GΩ" };
            int unitIndex = 0;
            String stringValue = String.Empty;
            String sign = "";
            float holdValue = value;
            // The index cap keeps units in range, so every value that reaches the GΩ step, however
            // large, is shown as " > 999 MΩ".
            while (holdValue > 1000.0F && unitIndex < units.Length - 1)
            {
                unitIndex += 1;
                holdValue /= 1000.0F;
            }
            if (unitIndex == 0)
            {
                if (testName.Equals("1") && holdValue <= 10.0F)
                {
                    //At Level-1, when value <= 10, set holdvalue=10 and add "<"
                    //for TR TG and RG
                    holdValue = 10.0F;
                    sign = "<";
                    //Set unitIndex to 1, so that OHM is not displayed
                    //kOHM must be displayed
                    unitIndex = 1;
                }
                stringValue = string.Format("{0}{1:0.##}", sign, holdValue);
            }
            else if (unitIndex == 1)
            {
                if (testName.Equals("1") && holdValue <= 10.0F)
                {
                    //At Level-1, when value <= 10, set holdvalue=10 and add "<"
                    holdValue = 10.0F;
                    sign = "<";
                }
                stringValue = string.Format("{0}{1:0.##}", sign, holdValue);
            }
            else if (unitIndex == 2)
            {
                if (holdValue < 10.0F)
                {
                    holdValue = 10.0F;
                    sign = " < ";
                }
                stringValue = string.Format("{0}{1:0.##}", sign, holdValue);
            }
            else if (unitIndex == 3)
            {
                holdValue = 999.0F;
                sign = " > ";
                stringValue = string.Format("{0}{1:0.##}", sign, holdValue);
                // Stepping back one unit pairs the 999 cap with the MΩ suffix instead of GΩ.
                unitIndex--;
            }
            stringValue += units[unitIndex];
            return stringValue;
        }

        /// <summary>
        /// Shows feet with one decimal and switches to Kft above 1000, so 2500 gives "2.5 Kft"
        /// while exactly 1000 gives "1000.0 Ft". Any exception returns an empty string.
        /// </summary>
        private string GetDisplayForLength(float value)
        {
            string displayValue = "";
            try
            {
                if (value > 1000)
                {
                    value = (float)value / 1000;
                    displayValue = string.Format("{0:0.0}", value);
                    return displayValue + " Kft";
                }
                else
                {
                    displayValue = string.Format("{0:0.0}", value);
                    return displayValue + " Ft";
                }
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }
        /// <summary>
        /// Scales by 1000 and appends a space and the unit; every branch uses the same format. For
        /// example, 2500000 gives "2.5 MHz" and 850 gives "850 Hz".
        /// </summary>
        private string GetDisplayStringForFrequecy(float value)
        {
            String[] units = { "Hz", "kHz", "MHz", "GHz" };
            int unitIndex = 0;
            String stringValue = String.Empty;
            String sign = "";
            float holdValue = value;
            while (holdValue > 1000.0F)
            {
                unitIndex += 1;
                holdValue /= 1000.0F;
            }
            if (unitIndex == 0)
            {
                stringValue = string.Format("{0}{1:0.##}", sign, holdValue);
            }
            else if (unitIndex == 1)
            {
                stringValue = string.Format("{0}{1:0.##}", sign, holdValue);
            }
            else if (unitIndex == 2)
            {
                stringValue = string.Format("{0}{1:0.##}", sign, holdValue);
            }
            else
            {
                stringValue = string.Format("{0}{1:0.##}", sign, holdValue);
            }
            stringValue += " " + units[unitIndex];
            return stringValue;
        }
        #endregion

        #region Status
        /// <summary>
        /// Maps TestFailed to a literal FAIL, TestPassed to the localized pass string and any other
        /// state to an empty string, which shows as a blank status.
        /// </summary>
        public string GetStatus(AutoTestState state)
        {
            if (state == AutoTestState.TestFailed)
                return "FAIL";
            if (state == AutoTestState.TestPassed)
                return StringManager.GetString("IDS_SCRIPT_PASS");
            return string.Empty;
        }
        #endregion

        #region AccurateLengthCapacitanceCalculation
        /// <summary>
        /// The sentinel checks use exact float equality, which matches DATA_NA because ReadFloat
        /// returns that same constant. Any other value is treated as feet: AppendUnits selects
        /// ConvertDistance's string, and otherwise ConvertToLength's result is formatted as a whole
        /// number.
        /// </summary>
        public string GetLengthString(float v, float CapPerMile,bool AppendUnits)
        {
            String s = "";
            /* Check for special values: not available, voltage, fault */
            if (v == DATA_NA)
            {
                s = StringManager.GetString("IDS_BAT_CHARGE_NA");
            }
            else if (v == -1.0f)
            {
                s = StringManager.GetString("IDS_VOLTS_TXT");
            }
            else if (v == -2.0f)
            {
                s = StringManager.GetString("IDS_R_FAULT");
            }
            else if (AppendUnits)
            {
                s = SidekickDesktopSettings.ConvertDistance(v, LengthUnit.Ft);
            }
            else
            {
                s = SidekickDesktopSettings.ConvertToLength(v, LengthUnit.Ft).ToString("0");
            }

            return s;
        }

        /// <summary>
        /// float.Parse uses the current culture and throws on null or non-numeric text.
        /// </summary>
        private void ConvertFloatFromString(string TRCap, out float trcapLength)
        {
            trcapLength = float.Parse(TRCap);
        }

        #endregion
    }
}
