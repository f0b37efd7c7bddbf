/*
 * Presents one auto-test result for display: the constructor creates a FedAutoTestRepository for
 * the path, asks it to load the file's bytes and keeps the repository's FedData record as the
 * active record. DisplayHeader turns the record's device header into three localized text lines,
 * and DisplayFedAutoTest copies the repository's result rows and chart points into bindable
 * collections, takes the record's service type and, for ADSL, adds a fixed reference curve.
 * GetMidValue and Calculate derive values from the repository's wideband and length data.
 * FedAutoTestRecord groups the results of one run, and ImpulseNoiseEntry holds impulse-noise
 * settings.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls.DataVisualization.Charting;
using ZENVATRO.PM.SK_6200.Repository;


namespace FentaTra.Fed
{
    public class FedAutoTestModelView : ViewModelBase
    {
        #region Private Fields
        /// <summary>
        /// Created anew by each DisplayHeader call and null until the first one.
        /// </summary>
        private ObservableCollection<FedAutoTestModel> p_FedHeaderList;
        private ObservableCollection<FedAutoTestModel> p_FedRecordList;
        private ObservableCollection<FedAutoTestModel> p_WidebandList;
        /// <summary>
        /// Chart points copied from the repository's graph data by GetDataForChart.
        /// </summary>
        private ObservableCollection<KeyValuePair<float, float>> _KeyValuePairList;
        /// <summary>
        /// Reference curve points, added only when the record's service type is ADSL.
        /// </summary>
        private ObservableCollection<KeyValuePair<float, float>> _AdslRefKeyValueList;
        private FedAutoTestRepository repository;
        private FedAutoTestRecord activeRecord;
        private double xvalue;
        #endregion

        #region Public Properties
        public RelayCommand TRCapUserCommand { get; set; }
        #endregion

        #region Constructor

        private string m_FilePath = string.Empty;


        public FedAutoTestModelView(string filePath)
        {
            m_FilePath = filePath;
            // The repository receives this view model and loads the file before FedData is read,
            // so the record taken below reflects the loaded data.
            repository = new FedAutoTestRepository(filePath, this);
            repository.GetDataByteFromFilePath(filePath);
            activeRecord = new FedAutoTestRecord();
            // activeRecord refers to the repository's own record object rather than a separate
            // copy.
            activeRecord = repository.FedData;

            // Record and chart collections start empty, while the header list stays null until
            // DisplayHeader runs.
            p_FedRecordList = new ObservableCollection<FedAutoTestModel>();
            _KeyValuePairList = new ObservableCollection<KeyValuePair<float, float>>();
            _AdslRefKeyValueList = new ObservableCollection<KeyValuePair<float, float>>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Stays ADSL until DisplayFedAutoTest copies the record's service type; the property has
        /// no setter and raises no change notification.
        /// </summary>
        private ServiceType _service = ServiceType.ADSL;
        public ServiceType ModemServiceType
        {
            get
            {
                return _service;
            }
        }
        public string FilePath
        {
            get
            {
                return m_FilePath;
            }
            // Only updates the stored path; the repository and record already loaded are not
            // rebuilt.
            set
            {
                m_FilePath = value;
            }
        }
        public double XAxis
        {
            set
            {
                xvalue = value;
                RaisePropertyChangedEvent("XAxis");
            }
            get
            {
                return xvalue;
            }
        }
        public ObservableCollection<FedAutoTestModel> FedHeaderList
        {
            set
            {
                p_FedHeaderList = value;
                RaisePropertyChangedEvent("FedHeaderList");
            }
            get
            {
                return p_FedHeaderList;
            }
        }

        public ObservableCollection<FedAutoTestModel> FedRecordList
        {
            set
            {
                p_FedRecordList = value;
                RaisePropertyChangedEvent("FedRecordList");
            }
            get
            {
                return p_FedRecordList;
            }
        }

        public ObservableCollection<KeyValuePair<float, float>> KeyValuePairList
        {
            set
            {
                _KeyValuePairList = value;
                RaisePropertyChangedEvent("KeyValuePairList");
            }
            get
            {
                return _KeyValuePairList;
            }
        }
        public ObservableCollection<KeyValuePair<float, float>> AdslRefKeyValueList
        {
            set
            {
                _AdslRefKeyValueList = value;
                RaisePropertyChangedEvent("AdslRefKeyValueList");
            }
            get
            {
                return _AdslRefKeyValueList;
            }
        }
        /// <summary>
        /// Reads through to the repository's list on every get.
        /// </summary>
        public ObservableCollection<FedWideBandModel> WidebandList
        {
            get
            {
                return repository.FedWidebandList;
            }
        }

        /// <summary>
        /// Holds the last result of GetMidValue.
        /// </summary>
        public float CurrentXValue { get; set; }
        #endregion

        /// <summary>
        /// Displays the header values
        /// </summary>
        public void DisplayHeader()
        {
            // Without a record nothing is built and FedHeaderList keeps its previous value.
            if (activeRecord == null)
                return;
            DateTime dTime = activeRecord.DeviceHeader.TestDate;
            // The new collection goes into the backing field, so no FedHeaderList change
            // notification is raised for it; each call starts a fresh list of three lines.
            p_FedHeaderList = new ObservableCollection<FedAutoTestModel>();
            FedHeaderList.Add(new FedAutoTestModel(string.Format("{0} ", StringManager.GetString("IDS_HDR_TEST") + " : " + activeRecord.DeviceHeader.TestId)));
            FedHeaderList.Add(new FedAutoTestModel(string.Format("{0} ", StringManager.GetString("IDS_SD_SCRIPT_NAME") + " : " + activeRecord.DeviceHeader.ScriptName)));
            // Date and time come from the same DateTime, formatted with the current culture's
            // short forms and separated by a tab.
            FedHeaderList.Add(new FedAutoTestModel(string.Format("{0}", StringManager.GetString("IDS_SD_DATE") + ":" + dTime.ToShortDateString() + "\t" + StringManager.GetString("IDS_SD_TIME") + ":" + dTime.ToShortTimeString())));
        }

        /// <summary>
        /// Displays the Details of the Auto Test
        /// </summary>
        public void DisplayFedAutoTest()
        {
            GetFedRecordList();
            GetDataForChart();
            // The service type is read from the record at this point, so ModemServiceType reports
            // ADSL until this method has run.
            _service = this.activeRecord.ServiceType;
            if (_service == ServiceType.ADSL)
                GetAdslRefLine();
        }
        /// <summary>
        /// Gets the list of Values corresponding to the results
        /// </summary>
        public void GetFedRecordList()
        {
            // Appends without clearing, so each call adds the repository's records again after any
            // already listed.
            foreach (FedAutoTestModel fedModel in repository.FedRecords)
            {
                p_FedRecordList.Add(fedModel);
            }

        }
        private void GetDataForChart()
        {
            if (repository.FedDataForGraph.Count <= 0)
                return;
            // Points are appended in the repository's order without clearing earlier ones.
            foreach (KeyValuePair<float, float> kpv in repository.FedDataForGraph)
            {

                _KeyValuePairList.Add(kpv);
            }
        }
        private void GetAdslRefLine()
        {
            // Eighteen fixed points in ascending x order; like the other fill methods this
            // appends, so a second call repeats them.
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(20, -30.2f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(30, -33.5f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(40, -35.9f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(50, -37.8f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(69, -40.9f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(90, -43.3f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(100, -44.3f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(110, -44.9f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(138, -46));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(200, -52));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(276, -55.3f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(300, -55.9f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(400, -57.5f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(500, -64f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(600, -66.9f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(800, -70.8f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(1000, -73.8f));
            _AdslRefKeyValueList.Add(new KeyValuePair<float, float>(1100, -75));
        }

       public float GetMidValue()
        {
            int widebandSize = repository.FedWidebandList.Count;
            // Midpoint of the first and last entries as stored, not of the minimum and maximum;
            // for example 25 and 1105 give 565. An empty list throws because index 0 does not
            // exist.
            CurrentXValue = (repository.FedWidebandList[0].Frequency + repository.FedWidebandList[widebandSize - 1].Frequency) / 2;
           return CurrentXValue;
        }



       /// <summary>
       /// Returns three strings in TR, TG, RG order; TR uses capTRVal while TG and RG share
       /// capTGRGVal, each passed with the repository's stored length for that pair and true.
       /// </summary>
       public string[] Calculate(float capTRVal, float capTGRGVal)
       {
           string[] calVal = new string[3];
           var length = repository.FedLengthModel;
           calVal[0] = repository.GetLengthString(repository.FedLengthModel.TRLength, capTRVal, true);
           calVal[1] = repository.GetLengthString(repository.FedLengthModel.TGLength, capTGRGVal, true);
           calVal[2] = repository.GetLengthString(repository.FedLengthModel.RGLength, capTGRGVal, true);
           return calVal;
       }
    }

    /// <summary>
    /// Holds every result of one test run as public fields and properties, with no change
    /// notification.
    /// </summary>
    public class FedAutoTestRecord
    {
        #region Private Fields
        private DeviceInformation _DeviceHeader = null;
        private ImpulseNoiseEntry _ImpulseNoiseEntry = null;
        private List<WidebandLossFreq> _WideBandLossDataList = null;
        #endregion
        #region Public Properties
        public FedType FedType { get; set; }
        public ServiceType ServiceType { get; set; }
        public VoltageRecord TR;
        public VoltageRecord TG;
        public VoltageRecord RG;
        public TestRecord ResistanceTR;
        public TestRecord ResistanceTG;
        public TestRecord ResistanceRG;
        public TestRecord LengthTR;
        public TestRecord LengthTG;
        public TestRecord LengthRG;
        public TestRecord CapBal;
        public TestRecord CircuitLoss;
        public TestRecord Noise;
        public TestRecord PowerInfluence;
        public TestRecord LongBal;
        public TestRecord NoiseBalance;
        public TestRecord LoadCoil;
        public TestRecord LoopRes;
        public TestRecord LoopResTG;
        public TestRecord LoopResRG;
        public TestRecord ResBal;
        public WidebandLossFreq WidebandLoss;
        public FedAutotestConfig FedAutoTestType;
        public TestRecord ImpulseNoiseGood;
        public TestRecord ImpulseNoiseMargin;
        public DeviceInformation DeviceHeader
        {
            set
            {
                _DeviceHeader = value;
            }
            get
            {
                return _DeviceHeader;
            }
        }
        public List<WidebandLossFreq> WideBandLossDataList
        {
            set
            {
                _WideBandLossDataList = value;
            }
            get
            {
                return _WideBandLossDataList;
            }
        }
        #endregion

        /// <summary>
        /// Allocates the record objects up front, so after construction every field except
        /// ImpulseNoiseGood and ImpulseNoiseMargin is non-null; those two stay null.
        /// </summary>
        public FedAutoTestRecord()
        {
            _WideBandLossDataList = new List<WidebandLossFreq>();
            _DeviceHeader = new DeviceInformation();
            _ImpulseNoiseEntry = new ImpulseNoiseEntry();

            TR = new VoltageRecord();
            TG = new VoltageRecord();
            RG = new VoltageRecord();
            ResistanceRG = new TestRecord();
            ResistanceTG = new TestRecord();
            ResistanceTR = new TestRecord();
            LengthTR = new TestRecord();
            LengthTG = new TestRecord();
            LengthRG = new TestRecord();
            CapBal = new TestRecord();
            CircuitLoss = new TestRecord();
            Noise = new TestRecord();
            PowerInfluence = new TestRecord();
            LongBal = new TestRecord();
            NoiseBalance = new TestRecord();
            LoadCoil = new TestRecord();
            ResBal = new TestRecord();
            LoopRes = new TestRecord();
            LoopResTG = new TestRecord();
            LoopResRG = new TestRecord();
            WidebandLoss = new WidebandLossFreq();
            FedAutoTestType = new FedAutotestConfig();
        }
    }
    /// <summary>
    /// Plain property bag for impulse-noise settings, with no change notification on any member.
    /// </summary>
    public class ImpulseNoiseEntry
    {
        public AutoTestState Included { get; set; }
        public Int32 Thresh { get; set; }
        public Int32 ThreshMarginal { get; set; }
        public Int32 Pass { get; set; }
        public Int32 PassMarginal { get; set; }
        public Int32 Duration { get; set; }
        public FilterTypeTag Filter { get; set; }
        public TerminationMode TermMode { get; set; }
        public ImpBlankingTime BlankingTime { get; set; }
    }
}
