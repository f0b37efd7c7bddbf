/*
 * Builds the display rows for a FED automatic-test configuration and writes that configuration out
 * as a binary file. The constructor hands the file path to a FedAutoTestConfigRepository, takes
 * its Entity as the active record, then ProcessView turns that record into a header list and one
 * ObservableCollection of rows per test group, each row made from strings such as a group title, a
 * pair label, a level label, a comparison sign and a value. The per-test Included flags are copied
 * from the repository when the rows are built. The Pi, Noise and impulse-noise filter, termination
 * and blanking properties read and write the active record directly, and matching Process*Update
 * methods swap the shown row in place. Both SaveConfigFile overloads serialize a record as header
 * bytes followed by a fixed sequence of sections, each with an Int32 presence flag and its limits.
 */
using System;
using System.Text;
using System.IO;
using System.Windows;
using System.ComponentModel;
using System.Collections.ObjectModel;


namespace FentaTra.Fed
{
    /// <summary>
    /// Implements INotifyPropertyChanged by hand: each public property setter raises
    /// PropertyChanged under its own name, and a property change on any voltage row is re-raised as
    /// a change of FedAutoTestConfigModelItems, so bindings on that list refresh when a row's
    /// contents change.
    /// </summary>
    public class FedAutoTestConfigModelView : INotifyPropertyChanged
    {
        #region[private data members]

        /// <summary>
        /// Header lines shown above the tables; ProcessDataHeader appends four rows to it: script
        /// name, date and time, version, and one row with empty text.
        /// </summary>
        private ObservableCollection<HeaderModel> _FedHeaderList;
        /// <summary>
        /// Voltage rows. This is the only list whose CollectionChanged is handled, so it is the
        /// only one whose rows' own property changes reach listeners of this class.
        /// </summary>
        private ObservableCollection<FedAutoTestConfigModel> _FedAutoTestConfigModelItems;
        /// <summary>
        /// One list per test group, each created empty in the constructor and filled by the
        /// matching Process*View method; the group properties below expose them for binding.
        /// </summary>
        private ObservableCollection<FedAutoTestConfigModel> _ResItems, _LenItems, _CapBalItems, _LongBalItems, _LossItems;
        private ObservableCollection<FedAutoTestConfigModel> _NoiseItems, _PiItems, _NoiseBalItems, _LCItems, _LoopResItems;
        private ObservableCollection<FedAutoTestConfigModel> _ResBalItems, _WLossItems, _ImpulseNoiseItems;
        /// <summary>
        /// Created from the constructor's file path with this instance passed in; it supplies the
        /// active record through Entity, the per-test Included flags, IsReady for PowerOnOff, and
        /// the StringToByteArray helper used when saving.
        /// </summary>
        private FedAutoTestConfigRepository _repository;
        /// <summary>
        /// The record every row is built from. After construction it is whatever the repository's
        /// Entity returned, so writes through the Pi, Noise and impulse-noise properties change
        /// that shared object.
        /// </summary>
        private FedAutoTestConfigActive _activeRecord;
        /// <summary>
        /// Points at the same record as _activeRecord after the constructor, and again once
        /// SaveConfigFile() starts. Inside the two-argument SaveConfigFile a parameter of the same
        /// name hides this field.
        /// </summary>
        public FedAutoTestConfigActive p_Entity;
        /// <summary>
        /// Only read and written through FilePath; it is separate from _fileName, which the save
        /// dialog uses.
        /// </summary>
        private string _filePath;
        /// <summary>
        /// Copied from the repository by ProcessVoltageView; unlike the other flags, its property
        /// setter also writes the new value back to the repository.
        /// </summary>
        private bool isVoltageIncluded;
        /// <summary>
        /// Per-test flags copied from the repository (the LC flag from the record) when the rows
        /// are built. Their setters only change these fields; neither save method reads them, since
        /// both test the record's own Included values.
        /// </summary>
        private bool isPiIncluded, isResBalIncluded, isNoiseIncluded, isLossIncluded, isNoiseBalIncluded;
        private bool isLongBalIncluded, isCapBalIncluded, isLenIncluded, isResIncluded, isLCIncluded, isLoopResIncluded;
        private bool isWLossIncluded, isImpulseNoiseIncluded;
        public static bool isPiDirty, isNoiseDirty;
        /// <summary>
        /// Starts as the constructor's path, becomes the starting file of the save dialog, and is
        /// replaced by whatever path the user confirms there.
        /// </summary>
        public string _fileName;

        #endregion[private data members]

        #region[constructor]

        /// <summary>
        /// Order matters here: the repository must exist before its Entity is read, the collections
        /// must exist and the voltage-list handler must be attached before ProcessView adds rows,
        /// and _activeRecord must be set before ProcessView reads from it.
        /// </summary>
        public FedAutoTestConfigModelView(string filePath)
        {
            _fileName = filePath;
            _repository = new FedAutoTestConfigRepository(filePath, this);
            p_Entity = new FedAutoTestConfigActive();
            _FedAutoTestConfigModelItems = new ObservableCollection<FedAutoTestConfigModel>();
            // Attached before ProcessView so each voltage row added during construction is hooked
            // at the moment it is added.
            _FedAutoTestConfigModelItems.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(_FedAutoTestConfigModelItems_CollectionChanged);
            _FedHeaderList = new ObservableCollection<HeaderModel>();
            _ResItems = new ObservableCollection<FedAutoTestConfigModel>();
            _LenItems = new ObservableCollection<FedAutoTestConfigModel>();
            _CapBalItems = new ObservableCollection<FedAutoTestConfigModel>();
            _LossItems = new ObservableCollection<FedAutoTestConfigModel>();
            _LongBalItems = new ObservableCollection<FedAutoTestConfigModel>();
            _NoiseItems = new ObservableCollection<FedAutoTestConfigModel>();
            _PiItems = new ObservableCollection<FedAutoTestConfigModel>();
            _NoiseBalItems = new ObservableCollection<FedAutoTestConfigModel>();
            _LCItems = new ObservableCollection<FedAutoTestConfigModel>();
            _LoopResItems = new ObservableCollection<FedAutoTestConfigModel>();
            _ResBalItems = new ObservableCollection<FedAutoTestConfigModel>();
            _WLossItems = new ObservableCollection<FedAutoTestConfigModel>();
            _ImpulseNoiseItems = new ObservableCollection<FedAutoTestConfigModel>();
            _activeRecord = new FedAutoTestConfigActive();
            // All rows built below are read from this object, so the repository must have loaded
            // its Entity by the time its constructor returns.
            _activeRecord = _repository.Entity;
            // p_Entity shares this reference, so a change made through either field is seen
            // through the other.
            p_Entity = _activeRecord;
            // Must come last because it reads _activeRecord and the repository's Included flags
            // and adds to the collections created above.
            ProcessView();
        }

        /// <summary>
        /// Rows added to the voltage list get the handler and rows removed lose it. A Reset, as
        /// raised by Clear, carries no OldItems, so rows cleared that way keep their handler.
        /// </summary>
        private void _FedAutoTestConfigModelItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // NewItems is null for Remove and Reset actions, hence the check.
            if (e.NewItems != null)
            {
                // The foreach casts each added item to INotifyPropertyChanged; an item whose type
                // lacks that interface would throw InvalidCastException here.
                foreach (INotifyPropertyChanged item in e.NewItems)
                    item.PropertyChanged += new PropertyChangedEventHandler(FedAutoTestConfigModelView_PropertyChanged);
            }
            if (e.OldItems != null)
            {
                // A fresh delegate still removes the earlier one, because delegate removal matches
                // on target and method rather than on the delegate instance.
                foreach (INotifyPropertyChanged item in e.OldItems)
                    item.PropertyChanged -= new PropertyChangedEventHandler(FedAutoTestConfigModelView_PropertyChanged);
            }
        }

        /// <summary>
        /// Any property of any hooked row maps to one notification for the whole list property; the
        /// sender and the row's own property name are not passed on.
        /// </summary>
        private void FedAutoTestConfigModelView_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("FedAutoTestConfigModelItems");
        }

        #endregion[constructor]

        #region[public fun]

        /// <summary>
        /// Runs every builder once in a fixed order. Noise, Pi and impulse-noise clear their lists
        /// first, but the header, voltage and other group builders append, so a repeat call adds
        /// another full set of those rows.
        /// </summary>
        public void ProcessView()
        {
            // Each builder writes only its own list and flag, so the order of these calls does not
            // change the result.
            ProcessDataHeader();
            ProcessVoltageView();
            ProcessResView();
            ProcessLenView();
            ProcessCapBalView();
            ProcessLongBalView();
            ProcessLossView();
            ProcessNoiseView();
            ProcessPiView();
            ProcessNoiseBalView();
            ProcessLCView();
            ProcessloopResView();
            ProcessResBalView();
            ProcessWLossView();
            ProcessImpulseNoiseView();
        }

        #endregion[public func]

        #region[public property]
        /// <summary>
        /// Replacing the record raises ActiveRecord but rebuilds no rows: the lists keep showing
        /// the old record's values while the Pi, Noise and impulse-noise properties read the new
        /// one. SaveConfigFile() picks up the new record because it copies _activeRecord into
        /// p_Entity first.
        /// </summary>
        public FedAutoTestConfigActive ActiveRecord
        {
            get { return _activeRecord; }
            set
            {
                _activeRecord = value;
                OnPropertyChanged("ActiveRecord");
            }

        }

        /// <summary>
        /// ProcessDataHeader adds through both this property and its field; they reach the same
        /// list unless a new one is assigned here in between.
        /// </summary>
        public ObservableCollection<HeaderModel> FedHeaderList
        {
            set
            {
                _FedHeaderList = value;
                OnPropertyChanged("FedHeaderList");
            }
            get
            {
                return _FedHeaderList;
            }
        }

        /// <summary>
        /// A setter call swaps the list without moving the CollectionChanged handler, so rows in a
        /// list assigned this way are not watched for property changes.
        /// </summary>
        public ObservableCollection<FedAutoTestConfigModel> FedAutoTestConfigModelItems
        {
            set
            {
                _FedAutoTestConfigModelItems = value;
                OnPropertyChanged("FedAutoTestConfigModelItems");
            }

            get
            {
                return _FedAutoTestConfigModelItems;
            }
        }

        /// <summary>
        /// Each group property returns the list held in its field. Because the builders and
        /// Process*Update methods write to the field, a list assigned through a setter is the one
        /// they fill and edit next.
        /// </summary>
        public ObservableCollection<FedAutoTestConfigModel> LenItems
        {
            get { return _LenItems; }
            set
            {
                _LenItems = value;
                OnPropertyChanged("LenItems");
            }
        }

        public ObservableCollection<FedAutoTestConfigModel> ResItems
        {
            get { return _ResItems; }
            set
            {
                _ResItems = value;
                OnPropertyChanged("ResItems");
            }
        }

        public ObservableCollection<FedAutoTestConfigModel> CapBalItems
        {
            get { return _CapBalItems; }
            set
            {
                _CapBalItems = value;
                OnPropertyChanged("CapBalItems");
            }
        }
        public ObservableCollection<FedAutoTestConfigModel> LongBalItems
        {
            get { return _LongBalItems; }
            set
            {
                _LongBalItems = value;
                OnPropertyChanged("LongBalItems");
            }
        }
        public ObservableCollection<FedAutoTestConfigModel> LossItems
        {
            get { return _LossItems; }
            set
            {
                _LossItems = value;
                OnPropertyChanged("LossItems");
            }
        }
        public ObservableCollection<FedAutoTestConfigModel> NoiseItems
        {
            get { return _NoiseItems; }
            set
            {
                _NoiseItems = value;
                OnPropertyChanged("NoiseItems");
            }
        }
        public ObservableCollection<FedAutoTestConfigModel> PiItems
        {
            get { return _PiItems; }
            set
            {
                _PiItems = value;
                OnPropertyChanged("PiItems");
            }
        }
        public ObservableCollection<FedAutoTestConfigModel> NoiseBalItems
        {
            get { return _NoiseBalItems; }
            set
            {
                _NoiseBalItems = value;
                OnPropertyChanged("NoiseBalItems");
            }
        }
        public ObservableCollection<FedAutoTestConfigModel> LCItems
        {
            get { return _LCItems; }
            set
            {
                _LCItems = value;
                OnPropertyChanged("LCItems");
            }
        }
        public ObservableCollection<FedAutoTestConfigModel> LoopResItems
        {
            get { return _LoopResItems; }
            set
            {
                _LoopResItems = value;
                OnPropertyChanged("LoopResItems");
            }
        }
        public ObservableCollection<FedAutoTestConfigModel> ResBalItems
        {
            get { return _ResBalItems; }
            set
            {
                _ResBalItems = value;
                OnPropertyChanged("ResBalItems");
            }
        }
        public ObservableCollection<FedAutoTestConfigModel> WLossItems
        {
            get { return _WLossItems; }
            set
            {
                _WLossItems = value;
                OnPropertyChanged("WLossItems");
            }
        }
        public ObservableCollection<FedAutoTestConfigModel> ImpulseNoiseItems
        {
            get { return _ImpulseNoiseItems; }
            set
            {
                _ImpulseNoiseItems = value;
                OnPropertyChanged("ImpulseNoiseItems");
            }
        }

        /// <summary>
        /// A plain bindable path with no link to the file the repository loaded or to where
        /// SaveConfigFile() writes.
        /// </summary>
        public string FilePath
        {
            set
            {
                _filePath = value;
                OnPropertyChanged("FilePath");
            }

            get
            {
                return _filePath;
            }
        }
        /// <summary>
        /// The only Included flag whose setter also pushes the value into the repository.
        /// </summary>
        public bool IsVoltageIncluded
        {
            get
            {
                return isVoltageIncluded;
            }

            set
            {
                isVoltageIncluded = value;
                _repository.IsVoltageIncluded = value;
                OnPropertyChanged("IsVoltageIncluded");
            }
        }

        /// <summary>
        /// This and the Included properties below only store the flag and notify; which sections
        /// get saved is decided by the record's Included fields, not by these.
        /// </summary>
        public bool IsResIncluded
        {
            get
            {
                return isResIncluded;
            }

            set
            {
                isResIncluded = value;
                OnPropertyChanged("IsResIncluded");
            }
        }

        /// <summary>
        /// Its field is seeded from the record's _LC._Included through Utility.ConvertIntToBool
        /// rather than from a repository flag.
        /// </summary>
        public bool IsLCIncluded
        {
            get
            {
                return isLCIncluded;
            }

            set
            {
                isLCIncluded = value;
                OnPropertyChanged("IsLCIncluded");
            }
        }

        public bool IsLenIncluded
        {
            get
            {
                return isLenIncluded;
            }

            set
            {
                isLenIncluded = value;
                OnPropertyChanged("IsLenIncluded");
            }
        }

        public bool IsCapBalIncluded
        {
            get
            {
                return isCapBalIncluded;
            }

            set
            {
                isCapBalIncluded = value;
                OnPropertyChanged("IsCapBalIncluded");
            }
        }

        public bool IsLongBalIncluded
        {
            get
            {
                return isLongBalIncluded;
            }

            set
            {
                isLongBalIncluded = value;
                OnPropertyChanged("IsLongBalIncluded");
            }
        }

        public bool IsLossIncluded
        {
            get
            {
                return isLossIncluded;
            }

            set
            {
                isLossIncluded = value;
                OnPropertyChanged("IsLossIncluded");
            }
        }

        public bool IsNoiseIncluded
        {
            get
            {
                return isNoiseIncluded;
            }

            set
            {
                isNoiseIncluded = value;
                OnPropertyChanged("IsNoiseIncluded");
            }
        }

        public bool IsPiIncluded
        {
            get
            {
                return isPiIncluded;
            }

            set
            {
                isPiIncluded = value;
                OnPropertyChanged("IsPiIncluded");
            }
        }
        public bool IsNoiseBalIncluded
        {
            get
            {
                return isNoiseBalIncluded;
            }
            set
            {
                isNoiseBalIncluded = value;
                OnPropertyChanged("IsNoiseBalIncluded");
            }
        }
        public bool IsResBalIncluded
        {
            get
            {
                return isResBalIncluded;
            }
            set
            {
                isResBalIncluded = value;
                OnPropertyChanged("IsResBalIncluded");
            }
        }
        public bool IsLoopResIncluded
        {
            get
            {
                return isLoopResIncluded;
            }
            set
            {
                isLoopResIncluded = value;
                OnPropertyChanged("IsLoopResIncluded");
            }
        }
        public bool IsWLossIncluded
        {
            get
            {
                return isWLossIncluded;
            }
            set
            {
                isWLossIncluded = value;
                OnPropertyChanged("IsWLossIncluded");
            }
        }
        public bool IsImpulseNoiseIncluded
        {
            get
            {
                return isImpulseNoiseIncluded;
            }
            set
            {
                isImpulseNoiseIncluded = value;
                OnPropertyChanged("IsImpulseNoiseIncluded");
            }
        }
        /// <summary>
        /// Reads and writes the termination mode on the active record's Pi block. Setting it leaves
        /// PiItems alone; ProcessPITerminatorUpdate replaces the shown row.
        /// </summary>
        public FedTerminationMode PiFedTerminationMode
        {
            get
            {
                return _activeRecord._PI.TermMode;
            }
            set
            {
                _activeRecord._PI.TermMode = value;
                OnPropertyChanged("PiFedTerminationMode");
            }
        }
        /// <summary>
        /// Same pattern for the Pi filter; ProcessPIFilterUpdate refreshes row 2 of PiItems.
        /// </summary>
        public FilterTypeTag PiFedFilterTypeTag
        {
            get
            {
                return _activeRecord._PI.FilterType;
            }
            set
            {
                _activeRecord._PI.FilterType = value;
                OnPropertyChanged("PiFedFilterTypeTag");
            }
        }
        /// <summary>
        /// Noise termination mode on the active record; ProcessNoiseTerminatorUpdate refreshes row
        /// 3 of NoiseItems.
        /// </summary>
        public FedTerminationMode NoiseFedTerminationMode
        {
            get
            {
                return _activeRecord._Noise.TermMode;
            }
            set
            {
                _activeRecord._Noise.TermMode = value;
                OnPropertyChanged("NoiseFedTerminationMode");
            }
        }
        /// <summary>
        /// Noise filter on the active record; ProcessNoiseFilterUpdate refreshes row 2 of
        /// NoiseItems.
        /// </summary>
        public FilterTypeTag NoiseFedFilterTypeTag
        {
            get
            {
                return _activeRecord._Noise.FilterType;
            }
            set
            {
                _activeRecord._Noise.FilterType = value;
                OnPropertyChanged("NoiseFedFilterTypeTag");
            }
        }
        /// <summary>
        /// Impulse-noise termination mode; its row is index 6 of ImpulseNoiseItems, refreshed by
        /// ProcessImpulseTerminatorUpdate.
        /// </summary>
        public FedTerminationMode ImpulseNoiseFedTerminationMode
        {
            get
            {
                return _activeRecord._ImpulseNoise.TermMode;
            }
            set
            {
                _activeRecord._ImpulseNoise.TermMode = value;
                OnPropertyChanged("ImpulseNoiseFedTerminationMode");
            }
        }
        /// <summary>
        /// Maps to the impulse-noise block's Filter member, not FilterType as in the Pi and Noise
        /// blocks; its row is index 5, refreshed by ProcessImpulseNoiseFilterUpdate.
        /// </summary>
        public FilterTypeTag ImpulseNoiseFedFilterTypeTag
        {
            get
            {
                return _activeRecord._ImpulseNoise.Filter;
            }
            set
            {
                _activeRecord._ImpulseNoise.Filter = value;
                OnPropertyChanged("ImpulseNoiseFedFilterTypeTag");
            }
        }
        /// <summary>
        /// Blanking time exists only on the impulse-noise block; its row is index 7, refreshed by
        /// ProcessImpulseBlankingTimeUpdate.
        /// </summary>
        public ImpBlankingTime ImpulseNoiseFedBlankingTime
        {
            get
            {
                return _activeRecord._ImpulseNoise.BlankingTime;
            }
            set
            {
                _activeRecord._ImpulseNoise.BlankingTime = value;
                OnPropertyChanged("ImpulseNoiseFedBlankingTime");
            }
        }
        #endregion[public get/set methods]

        /// <summary>
        /// Appends four header rows built from localized labels and the record's header fields.
        /// </summary>
        public void ProcessDataHeader()
        {
            var name = String.Empty;
            // The format string adds a trailing space, so for a script named Line1 the text ends
            // in ": Line1 ".
            name = string.Format("{0} ", StringManager.GetString("IDS_SD_SCRIPT_NAME") + " : " + _activeRecord._Header._name);
            FedHeaderList.Add(new HeaderModel(name));
            // Short date and time text follows the current culture, so the same record can read
            // differently on another machine.
            string eDate = _activeRecord._Header._dateTime.ToShortDateString();
            string eTime = _activeRecord._Header._dateTime.ToShortTimeString();
            // Date and time share one row, separated by a tab, each label followed by a colon with
            // no space.
            string dateTime = string.Format("{0}", StringManager.GetString("IDS_SD_DATE") + ":" + eDate + "\t" + StringManager.GetString("IDS_SD_TIME") + ":" + eTime);
            FedHeaderList.Add(new HeaderModel(dateTime));
            var version = string.Format("{0}", StringManager.GetString("IDS_SD_VERSION") + ":" + _activeRecord._Header._version);
            _FedHeaderList.Add(new HeaderModel(version));
            // The fourth row is given empty text.
            name = "";
            _FedHeaderList.Add(new HeaderModel(name));
        }
        /// <summary>
        /// Adds twelve voltage rows: AC hazard and pass for each of the TR, TG and RG pairs, then
        /// DC low and high for each pair. Hazard and low rows compare with "&gt;=", pass and high
        /// rows with "&lt;=".
        /// </summary>
        public void ProcessVoltageView()
        {
            // Sets the field, not IsVoltageIncluded, so no notification is raised and nothing is
            // written back to the repository.
            isVoltageIncluded = _repository.IsVoltageIncluded;
            // Only the first AC row and the first DC row carry the group title; continuation rows
            // pass blank or empty text in that slot.
            _FedAutoTestConfigModelItems.Add(new FedAutoTestConfigModel(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"), StringManager.GetString("IDS_SCRIPT_HAZARD"), ">=", string.Format("{0}", _activeRecord._TRVoltage.AcHazard)));
            _FedAutoTestConfigModelItems.Add(new FedAutoTestConfigModel(" ", StringManager.GetTelcoPairStr("IDS_TR"), StringManager.GetString("IDS_SCRIPT_PASS"), "<=", string.Format("{0}", _activeRecord._TRVoltage.AcPass)));
            _FedAutoTestConfigModelItems.Add(new FedAutoTestConfigModel("", StringManager.GetTelcoPairStr("IDS_TG"), StringManager.GetString("IDS_SCRIPT_HAZARD"), ">=", string.Format("{0}", _activeRecord._TGVoltage.AcHazard)));
            _FedAutoTestConfigModelItems.Add(new FedAutoTestConfigModel("", StringManager.GetTelcoPairStr("IDS_TG"), StringManager.GetString("IDS_SCRIPT_PASS"), "<=", string.Format("{0}", _activeRecord._TGVoltage.AcPass)));
            _FedAutoTestConfigModelItems.Add(new FedAutoTestConfigModel("", StringManager.GetTelcoPairStr("IDS_RG"), StringManager.GetString("IDS_SCRIPT_HAZARD"), ">=", string.Format("{0}", _activeRecord._RGVoltage.AcHazard)));
            _FedAutoTestConfigModelItems.Add(new FedAutoTestConfigModel("", StringManager.GetTelcoPairStr("IDS_RG"), StringManager.GetString("IDS_SCRIPT_PASS"), "<=", string.Format("{0}", _activeRecord._RGVoltage.AcPass)));
            // The DC level labels are literal text, while the AC ones come from StringManager.
            _FedAutoTestConfigModelItems.Add(new FedAutoTestConfigModel(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"), "Pass Low", ">=", string.Format("{0}", _activeRecord._TRVoltage.DcPass_Lo)));
            _FedAutoTestConfigModelItems.Add(new FedAutoTestConfigModel("", StringManager.GetTelcoPairStr("IDS_TR"), "Pass High", "<=", string.Format("{0}", _activeRecord._TRVoltage.DcPass_Up)));
            // ToString() and string.Format("{0}") both use the current culture, so these rows
            // format the same way as their neighbours.
            _FedAutoTestConfigModelItems.Add(new FedAutoTestConfigModel(" ", StringManager.GetTelcoPairStr("IDS_TG"), "Pass Low", ">=", _activeRecord._TGVoltage.DcPass_Lo.ToString()));
            _FedAutoTestConfigModelItems.Add(new FedAutoTestConfigModel(" ", StringManager.GetTelcoPairStr("IDS_TG"), "Pass High", "<=", _activeRecord._TGVoltage.DcPass_Up.ToString()));
            _FedAutoTestConfigModelItems.Add(new FedAutoTestConfigModel(" ", StringManager.GetTelcoPairStr("IDS_RG"), "Pass Low", ">=", string.Format("{0}", _activeRecord._RGVoltage.DcPass_Lo)));
            _FedAutoTestConfigModelItems.Add(new FedAutoTestConfigModel(" ", StringManager.GetTelcoPairStr("IDS_RG"), "Pass High", "<=", string.Format("{0}", _activeRecord._RGVoltage.DcPass_Up)));
        }
        /// <summary>
        /// Adds three rows, one per pair, each compared with "&gt;=" against the record's
        /// _Resistance limit for that pair.
        /// </summary>
        public void ProcessResView()
        {
            isResIncluded = _repository.IsResIncluded;
            // The title and its unit are literal text rather than a StringManager lookup.
            _ResItems.Add(new FedAutoTestConfigModel("Leakage (MΩ)", StringManager.GetTelcoPairStr("IDS_TR"), "", ">=", string.Format("{0}", _activeRecord._Resistance.PassTR)));
            _ResItems.Add(new FedAutoTestConfigModel(" ", StringManager.GetTelcoPairStr("IDS_TG"), "", ">=", string.Format("{0}", _activeRecord._Resistance.PassTG)));
            _ResItems.Add(new FedAutoTestConfigModel(" ", StringManager.GetTelcoPairStr("IDS_RG"), "", ">=", string.Format("{0}", _activeRecord._Resistance.PassRG)));
        }

        /// <summary>
        /// Adds good and marginal rows for each pair, six in all, each compared with "&lt;=".
        /// </summary>
        public void ProcessLenView()
        {
            isLenIncluded = _repository.IsLenIncluded;
            // The title is the localized length label, a space, and the unit from the desktop
            // settings in parentheses; the unit is read only when the rows are built.
            string h1 = StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")";

            _LenItems.Add(new FedAutoTestConfigModel(h1, StringManager.GetTelcoPairStr("IDS_TR"), StringManager.GetString("IDS_GOOD_TXT"), "<=", string.Format("{0}", _activeRecord._LengthTest.PassTR_Good)));
            _LenItems.Add(new FedAutoTestConfigModel("", StringManager.GetTelcoPairStr("IDS_TR"), StringManager.GetString("IDS_MARGINAL"), "<=", string.Format("{0}", _activeRecord._LengthTest.PassTR_Marginal)));
            _LenItems.Add(new FedAutoTestConfigModel(" ", StringManager.GetTelcoPairStr("IDS_TG"), StringManager.GetString("IDS_GOOD_TXT"), "<=", string.Format("{0}", _activeRecord._LengthTest.PassTG_Good)));
            _LenItems.Add(new FedAutoTestConfigModel(" ", StringManager.GetTelcoPairStr("IDS_TG"), StringManager.GetString("IDS_MARGINAL"), "<=", string.Format("{0}", _activeRecord._LengthTest.PassTG_Marginal)));
            _LenItems.Add(new FedAutoTestConfigModel(" ", StringManager.GetTelcoPairStr("IDS_RG"), StringManager.GetString("IDS_GOOD_TXT"), "<=", string.Format("{0}", _activeRecord._LengthTest.PassRG_Good)));
            _LenItems.Add(new FedAutoTestConfigModel(" ", StringManager.GetTelcoPairStr("IDS_RG"), StringManager.GetString("IDS_MARGINAL"), "<=", string.Format("{0}", _activeRecord._LengthTest.PassRG_Marginal)));
        }

        /// <summary>
        /// One row with empty pair and level columns, compared with "&gt;=" against the record's
        /// _CapBalance.Pass.
        /// </summary>
        public void ProcessCapBalView()
        {
            isCapBalIncluded = _repository.IsCapBalIncluded;
            _CapBalItems.Add(new FedAutoTestConfigModel(StringManager.GetString("IDS_SCRIPT_CAPBAL"), "", "", ">=", string.Format("{0}", _activeRecord._CapBalance.Pass)));
        }

        /// <summary>
        /// One row whose title is the literal "LONG " followed by the localized label.
        /// </summary>
        public void ProcessLongBalView()
        {
            isLongBalIncluded = _repository.IsLongBalIncluded;
            _LongBalItems.Add(new FedAutoTestConfigModel("LONG " + StringManager.GetString("IDS_SCRIPT_LONGBAL"), "", StringManager.GetString("IDS_GOOD_TXT"), ">=", string.Format("{0}", _activeRecord._LongBalance.Pass)));
        }

        /// <summary>
        /// Uses the six-argument row constructor, handing the repository's loss flag in as its
        /// first value; most other rows use the five-string form.
        /// </summary>
        public void ProcessLossView()
        {
            isLossIncluded = _repository.IsLossIncluded;
            _LossItems.Add(new FedAutoTestConfigModel(_repository.IsLossIncluded, StringManager.GetString("IDS_SCRIPT_LOSS") + " (dB)", "", "", ">=", string.Format("{0}", _activeRecord._Loss.Pass)));
        }

        /// <summary>
        /// Rebuilds NoiseItems into four rows in a fixed order: good, marginal, filter,
        /// termination. The two update methods below depend on the filter row being index 2 and the
        /// termination row index 3.
        /// </summary>
        public void ProcessNoiseView()
        {
            isNoiseIncluded = _repository.IsNoiseIncluded;
            string t1 = string.Format("{0}", StringManager.GetString("IDS_SCRIPT_NOISE"));
            // Descriptions are read before the list is cleared, so if a lookup throws, the
            // existing rows stay in place.
            string t4 = EnumDescription.GetDescription(_activeRecord._Noise.FilterType);
            string t5 = EnumDescription.GetDescription(_activeRecord._Noise.TermMode);
            _NoiseItems.Clear();
            _NoiseItems.Add(new FedAutoTestConfigModel(t1, "", StringManager.GetString("IDS_GOOD_TXT"), "<=", string.Format("{0}", _activeRecord._Noise.pass)));
            _NoiseItems.Add(new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_MARGINAL"), "<=", string.Format("{0}", _activeRecord._Noise.passMarginal)));
            // For the filter and termination rows the comparison slot holds the enum member name
            // and the value slot its description text.
            _NoiseItems.Add(new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_SCRIPT_IMP_FILTER"), _activeRecord._Noise.FilterType.ToString(), t4));
            _NoiseItems.Add(new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE"), _activeRecord._Noise.TermMode.ToString(), t5));
        }

        /// <summary>
        /// Replaces row 2 with one built from the argument rather than from the record, so
        /// NoiseFedFilterTypeTag has to be set as well for the record to hold the same value.
        /// </summary>
        public void ProcessNoiseFilterUpdate(FilterTypeTag filtertag)
        {
            string t1 = EnumDescription.GetDescription(filtertag);
            // If the list holds fewer than three rows, RemoveAt(2) throws
            // ArgumentOutOfRangeException, which nothing here catches. Remove then Insert raises
            // two collection notifications and puts the new row back at the same index, keeping
            // the order the other update relies on.
            _NoiseItems.RemoveAt(2);
            _NoiseItems.Insert(2, new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_SCRIPT_IMP_FILTER"), filtertag.ToString(), t1));
        }

        /// <summary>
        /// Same as the filter update but for row 3; a list of fewer than four rows makes
        /// RemoveAt(3) throw.
        /// </summary>
        public void ProcessNoiseTerminatorUpdate(FedTerminationMode terminator)
        {
            string t1 = EnumDescription.GetDescription(terminator);
            _NoiseItems.RemoveAt(3);
            _NoiseItems.Insert(3, new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE"), terminator.ToString(), t1));
        }
        /// <summary>
        /// Mirrors ProcessNoiseView for the Pi block: filter row at index 2 and termination row at
        /// index 3.
        /// </summary>
        public void ProcessPiView()
        {
            isPiIncluded = _repository.IsPiIncluded;
            string t1 = string.Format("{0}", StringManager.GetString("IDS_SCRIPT_PI"));
            string t4 = EnumDescription.GetDescription(_activeRecord._PI.FilterType);
            string t5 = EnumDescription.GetDescription(_activeRecord._PI.TermMode);
            // Clearing first lets the view be rebuilt without stacking a second set of rows.
            _PiItems.Clear();
            _PiItems.Add(new FedAutoTestConfigModel(t1, "", StringManager.GetString("IDS_GOOD_TXT"), "<=", string.Format("{0}", _activeRecord._PI.pass)));
            _PiItems.Add(new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_MARGINAL"), "<=", string.Format("{0}", _activeRecord._PI.passMarginal)));
            _PiItems.Add(new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_SCRIPT_IMP_FILTER"), _activeRecord._PI.FilterType.ToString(), t4));
            _PiItems.Add(new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE"), _activeRecord._PI.TermMode.ToString(), t5));
        }

        /// <summary>
        /// Swaps row 2 of PiItems for a filter row built from the argument; the record keeps its
        /// own value until PiFedFilterTypeTag is set.
        /// </summary>
        public void ProcessPIFilterUpdate(FilterTypeTag filtertag)
        {
            string t1 = EnumDescription.GetDescription(filtertag);
            _PiItems.RemoveAt(2);
            _PiItems.Insert(2, new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_SCRIPT_IMP_FILTER"), filtertag.ToString(), t1));
        }

        /// <summary>
        /// Swaps row 3 of PiItems for a termination row built from the argument; fewer than four
        /// rows makes RemoveAt(3) throw.
        /// </summary>
        public void ProcessPITerminatorUpdate(FedTerminationMode terminator)
        {
            string t1 = EnumDescription.GetDescription(terminator);
            _PiItems.RemoveAt(3);
            _PiItems.Insert(3, new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE"), terminator.ToString(), t1));
        }
        /// <summary>
        /// Two rows, good then marginal, from the record's _NoiseBalance limits.
        /// </summary>
        public void ProcessNoiseBalView()
        {
            isNoiseBalIncluded = _repository.IsNoiseBalIncluded;
            // The title joins the two localized strings with nothing between them. This row's
            // comparison slot is empty, while the marginal row shows "<=".
            _NoiseBalItems.Add(new FedAutoTestConfigModel(StringManager.GetString("IDS_BALANCE") + StringManager.GetString("IDS_SCRIPT_NOISE"), " ", StringManager.GetString("IDS_GOOD_TXT"), "", string.Format("{0}", _activeRecord._NoiseBalance.Pass)));
            _NoiseBalItems.Add(new FedAutoTestConfigModel("", " ", StringManager.GetString("IDS_MARGINAL"), "<=", string.Format("{0}", _activeRecord._NoiseBalance.PassMarginal)));
        }
        /// <summary>
        /// One row compared against the record's _LC.Pass; the comparison text carries a leading
        /// space.
        /// </summary>
        public void ProcessLCView()
        {
            // Unlike the other builders, the flag comes from the record, converted from its
            // integer form.
            isLCIncluded = Utility.ConvertIntToBool(_activeRecord._LC._Included);
            _LCItems.Add(new FedAutoTestConfigModel(StringManager.GetString("IDS_AT_LC"), " ", StringManager.GetString("IDS_GOOD_TXT"), " <=", string.Format("{0}", _activeRecord._LC.Pass)));
        }
        /// <summary>
        /// One row whose title has "(Ω)" appended with no space and whose comparison text carries
        /// spaces on both sides.
        /// </summary>
        public void ProcessloopResView()
        {
            isLoopResIncluded = _repository.IsLoopResIncluded;
            _LoopResItems.Add(new FedAutoTestConfigModel(StringManager.GetString("IDS_LOOPRES") + "(Ω)", " ", StringManager.GetString("IDS_GOOD_TXT"), " <= ", string.Format("{0}", _activeRecord._LoopRes.Pass)));
        }
        /// <summary>
        /// Three rows: the RG and TG limits, each titled with the localized label plus " (%)", then
        /// an overall pass row compared with a strict "&lt;".
        /// </summary>
        public void ProcessResBalView()
        {
            isResBalIncluded = _repository.IsResBalIncluded;
            _ResBalItems.Add(new FedAutoTestConfigModel(StringManager.GetString("IDS_RES_BALANCE") + " (%)", StringManager.GetTelcoPairStr("IDS_RG"), " ", "<=", string.Format("{0}", _activeRecord._ResBalance.PassRG)));
            _ResBalItems.Add(new FedAutoTestConfigModel(StringManager.GetString("IDS_RES_BALANCE") + " (%)", StringManager.GetTelcoPairStr("IDS_TG"), "", "<=", string.Format("{0}", _activeRecord._ResBalance.PassTG)));
            _ResBalItems.Add(new FedAutoTestConfigModel("( Pass (%) )", " ", "", "<", _activeRecord._ResBalance.pass.ToString()));
        }
        /// <summary>
        /// One row holding the wide-band loss limit.
        /// </summary>
        public void ProcessWLossView()
        {
            // The flag comes from the repository's IsWideBandIncluded.
            isWLossIncluded = _repository.IsWideBandIncluded;
            // Formats with exactly one decimal place and keeps the sign, so 12 shows as "12.0" and
            // -3.14 as "-3.1".
            var SignedMaxHarmLoss = String.Format("{0:0.0}", _activeRecord._wiLoss.Pass);
            _WLossItems.Add(new FedAutoTestConfigModel(StringManager.GetString("IDS_WIDEBAND_LOSS"), "", "", ">=", SignedMaxHarmLoss));
        }
        /// <summary>
        /// Builds eight rows in a fixed order: threshold good and marginal, pass good and marginal,
        /// test duration, filter, termination and blanking time. The three update methods below
        /// depend on the last three sitting at indices 5, 6 and 7.
        /// </summary>
        public void ProcessImpulseNoiseView()
        {
            // Clearing before adding means a full rebuild leaves eight rows, not sixteen.
            _ImpulseNoiseItems.Clear();
            isImpulseNoiseIncluded = _repository.IsImpulseNoiseIncluded;
            // Value columns use ToString() with no format, so each number shows its default
            // current-culture text.
            _ImpulseNoiseItems.Add(new FedAutoTestConfigModel(StringManager.GetString("IDS_IMPULSE"), string.Empty, StringManager.GetString("IDS_GOOD_TXT"), "<=", _activeRecord._ImpulseNoise.Thresh.ToString()));
            _ImpulseNoiseItems.Add(new FedAutoTestConfigModel("", string.Empty, StringManager.GetString("IDS_MARGINAL"), "<=", _activeRecord._ImpulseNoise.ThreshMarginal.ToString()));
            _ImpulseNoiseItems.Add(new FedAutoTestConfigModel("", string.Empty, StringManager.GetString("IDS_GOOD_TXT"), "<=", _activeRecord._ImpulseNoise.Pass.ToString()));
            _ImpulseNoiseItems.Add(new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_MARGINAL"), "<=", _activeRecord._ImpulseNoise.PassMarginal.ToString()));
            // The duration row compares with "=" and uses a literal label instead of a localized
            // one.
            _ImpulseNoiseItems.Add(new FedAutoTestConfigModel("", " ", "TestTime (minutes) ", "=", _activeRecord._ImpulseNoise.Duration.ToString()));
            // Each description lookup runs just before its row is added, so a failing lookup
            // leaves the list holding only the rows added so far.
            string t1 = EnumDescription.GetDescription(_activeRecord._ImpulseNoise.Filter);
            _ImpulseNoiseItems.Add(new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_SCRIPT_IMP_FILTER"), _activeRecord._ImpulseNoise.Filter.ToString(), t1));
            string t2 = EnumDescription.GetDescription(_activeRecord._ImpulseNoise.TermMode);
            _ImpulseNoiseItems.Add(new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE"), _activeRecord._ImpulseNoise.TermMode.ToString(), t2));
            string t8 = EnumDescription.GetDescription(_activeRecord._ImpulseNoise.BlankingTime);
            _ImpulseNoiseItems.Add(new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_SCRIPT_IMP_BLANKTIME"), _activeRecord._ImpulseNoise.BlankingTime.ToString(), t8));
        }
        /// <summary>
        /// Replaces row 5 with a filter row built from the argument.
        /// </summary>
        public void ProcessImpulseNoiseFilterUpdate(FilterTypeTag filtertag)
        {
            // Any exception inside, including ArgumentOutOfRangeException when the list has fewer
            // than six rows, is caught and ignored, so the caller gets no sign that the row was
            // not replaced.
            try
            {
                string t1 = EnumDescription.GetDescription(filtertag);
                _ImpulseNoiseItems.RemoveAt(5);
                _ImpulseNoiseItems.Insert(5, new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_SCRIPT_IMP_FILTER"), filtertag.ToString(), t1));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces row 6 with a termination row built from the argument; failures are caught and
        /// ignored as in the filter update.
        /// </summary>
        public void ProcessImpulseTerminatorUpdate(FedTerminationMode terminator)
        {
            try
            {
                string t1 = EnumDescription.GetDescription(terminator);
                _ImpulseNoiseItems.RemoveAt(6);
                _ImpulseNoiseItems.Insert(6, new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_SCRIPT_IMP_TERMMODE"), terminator.ToString(), t1));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces row 7 with a blanking-time row built from the argument; fewer than eight rows
        /// makes RemoveAt(7) throw, which is caught and ignored.
        /// </summary>
        public void ProcessImpulseBlankingTimeUpdate(ImpBlankingTime blankingTime)
        {
            try
            {
                string t1 = EnumDescription.GetDescription(blankingTime);
                _ImpulseNoiseItems.RemoveAt(7);
                _ImpulseNoiseItems.Insert(7, new FedAutoTestConfigModel("", "", StringManager.GetString("IDS_SCRIPT_IMP_BLANKTIME"), blankingTime.ToString(), t1));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Appends to the wide-band loss list rather than a list of its own, so each call adds one
        /// more row after the limit row. The text is the localized power-off label when IsReady is
        /// true, otherwise the literal "POWER ON".
        /// </summary>
        public void PowerOnOff()
        {
            if (_repository.IsReady == true)
                _WLossItems.Add(new FedAutoTestConfigModel(_repository.IsReady, StringManager.GetString("IDS_POWEROFF_FED")));
            else
                _WLossItems.Add(new FedAutoTestConfigModel(!_repository.IsReady, "POWER ON"));
        }
        private int ConvertBoolToInt(bool b)
        {
            if (b == true)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Writes the record passed in, not necessarily the active one, to fileName in the same
        /// layout SaveConfigFile() uses; no dialog is shown and nothing in this view model changes.
        /// </summary>
        public void SaveConfigFile(string fileName, FedAutoTestConfigActive p_Entity)
        {
            try
            {
                // FileMode.Create makes a new file or truncates an existing one, so a failure
                // after this point leaves a short or empty file in place of the old one.
                using (FileStream file = File.Open(fileName, FileMode.Create))
                {
                    try
                    {
                        // BinaryWriter writes numbers little-endian: each int and each float takes
                        // four bytes.
                        using (BinaryWriter wfile = new BinaryWriter(file))
                        {
                            byte[] nameBytes = new byte[32];
                            byte[] dateBytes = new byte[32];
                            byte[] versionBytes = new byte[32];
                            byte[] InactiveBytes = new byte[32];
                            // The name and the date text are each handed to StringToByteArray with
                            // a width of 32; the date string comes from DateTime.ToString(), so
                            // its wording follows the current culture.
                            nameBytes = _repository.StringToByteArray(p_Entity._Header._name, 32);
                            dateBytes = _repository.StringToByteArray(p_Entity._Header._dateTime.ToString(), 32);
                            // BitConverter.GetBytes returns as many bytes as the field's type is
                            // wide, in machine byte order, so the header's total size depends on
                            // the types of _version and _isInactiveLine.
                            versionBytes = BitConverter.GetBytes(p_Entity._Header._version);
                            InactiveBytes = BitConverter.GetBytes(p_Entity._Header._isInactiveLine);
                            wfile.Write(nameBytes);
                            wfile.Write(dateBytes);
                            wfile.Write(versionBytes);
                            wfile.Write(InactiveBytes);
                            // The voltage section's presence flag is always 1; the literal is an
                            // int, so it takes four bytes like every other flag.
                            wfile.Write(1);
                            // Twelve floats follow: the three AC hazard limits, the three AC pass
                            // limits, then low and high DC limits pair by pair. This order differs
                            // from the row order in ProcessVoltageView. The section is 4 + 12 × 4
                            // = 52 bytes.
                            wfile.Write((float)p_Entity._TRVoltage.AcHazard);
                            wfile.Write((float)p_Entity._TGVoltage.AcHazard);
                            wfile.Write((float)p_Entity._RGVoltage.AcHazard);
                            wfile.Write((float)p_Entity._TRVoltage.AcPass);            // AC voltage limits
                            wfile.Write((float)p_Entity._TGVoltage.AcPass);
                            wfile.Write((float)p_Entity._RGVoltage.AcPass);
                            wfile.Write((float)p_Entity._TRVoltage.DcPass_Lo);
                            wfile.Write((float)p_Entity._TRVoltage.DcPass_Up);
                            wfile.Write((float)p_Entity._TGVoltage.DcPass_Lo);
                            wfile.Write((float)p_Entity._TGVoltage.DcPass_Up);
                            wfile.Write((float)p_Entity._RGVoltage.DcPass_Lo);
                            wfile.Write((float)p_Entity._RGVoltage.DcPass_Up);
                            // Each optional section follows one rule: a 4-byte 1 and its limits
                            // when the record's Included value is above zero, else a lone 4-byte
                            // 0. For resistance that is 16 bytes when included and 4 when not, so
                            // a reader has to test each flag before it can find the next section.
                            if (p_Entity._Resistance.Included > 0)
                            {
                                wfile.Write(1);
                                // Casting to float narrows each limit to single precision, so a
                                // value with more digits than a float holds is stored rounded to
                                // the nearest float.
                                wfile.Write((float)p_Entity._Resistance.PassTR);
                                wfile.Write((float)p_Entity._Resistance.PassTG);
                                wfile.Write((float)p_Entity._Resistance.PassRG);
                            }
                            else
                                wfile.Write(0);
                            // Six floats in pair order, good before marginal: 4 + 24 = 28 bytes
                            // when included.
                            if (p_Entity._LengthTest.Included > 0)
                            {
                                wfile.Write(1);
                                wfile.Write((float)p_Entity._LengthTest.PassTR_Good);
                                wfile.Write((float)p_Entity._LengthTest.PassTR_Marginal);
                                wfile.Write((float)p_Entity._LengthTest.PassTG_Good);
                                wfile.Write((float)p_Entity._LengthTest.PassTG_Marginal);
                                wfile.Write((float)p_Entity._LengthTest.PassRG_Good);
                                wfile.Write((float)p_Entity._LengthTest.PassRG_Marginal);
                            }
                            else
                                wfile.Write(0);
                            // Blocks name their flag _Included, Included or isIncluded; each is
                            // compared with zero the same way.
                            if (p_Entity._CapBalance._Included > 0)
                            {
                                wfile.Write(1);
                                wfile.Write((float)p_Entity._CapBalance.Pass);
                            }
                            else
                                wfile.Write(0);
                            if (p_Entity._LongBalance._Included > 0)
                            {
                                wfile.Write(1);
                                wfile.Write((float)p_Entity._LongBalance.Pass);
                            }
                            else
                                wfile.Write(0);
                            // No cast on the loss limit, so BinaryWriter picks the overload for
                            // its declared type and the width follows that type.
                            if (p_Entity._Loss._Included > 0)
                            {
                                wfile.Write(1);
                                wfile.Write(p_Entity._Loss.Pass);
                            }
                            else
                                wfile.Write(0);
                            // The two enum values go first as 4-byte ints, then the good and
                            // marginal limits, 20 bytes in all with the flag. The numeric values
                            // are stored, not the names, so renumbering either enum changes what
                            // existing files mean.
                            if (p_Entity._Noise.isIncluded > 0)
                            {
                                wfile.Write(1);
                                wfile.Write((int)p_Entity._Noise.FilterType);
                                wfile.Write((int)p_Entity._Noise.TermMode);
                                wfile.Write((float)p_Entity._Noise.pass);
                                wfile.Write((float)p_Entity._Noise.passMarginal);
                            }
                            else
                                wfile.Write(0);
                            // Pi uses the same 20-byte layout as the noise section.
                            if (p_Entity._PI.isIncluded > 0)
                            {
                                wfile.Write(1);
                                wfile.Write((int)p_Entity._PI.FilterType);
                                wfile.Write((int)p_Entity._PI.TermMode);
                                wfile.Write((float)p_Entity._PI.pass);
                                wfile.Write((float)p_Entity._PI.passMarginal);
                            }
                            else
                                wfile.Write(0);
                            // Good then marginal limit, 12 bytes with the flag.
                            if (p_Entity._NoiseBalance.Included > 0)
                            {
                                wfile.Write(1);
                                wfile.Write((float)p_Entity._NoiseBalance.Pass);
                                wfile.Write((float)p_Entity._NoiseBalance.PassMarginal);
                            }
                            else
                                wfile.Write(0);
                            if (p_Entity._LC._Included > 0)
                            {
                                wfile.Write(1);
                                wfile.Write((float)p_Entity._LC.Pass);
                            }
                            else
                                wfile.Write(0);
                            if (p_Entity._LoopRes._Included > 0)
                            {
                                wfile.Write(1);
                                wfile.Write((float)p_Entity._LoopRes.Pass);
                            }
                            else
                                wfile.Write(0);
                            // Three floats: the RG limit, the TG limit, then the overall pass
                            // limit, the same order ProcessResBalView shows them in.
                            if (p_Entity._ResBalance.Included > 0)
                            {
                                wfile.Write(1);
                                wfile.Write((float)p_Entity._ResBalance.PassRG);
                                wfile.Write((float)p_Entity._ResBalance.PassTG);
                                wfile.Write((float)p_Entity._ResBalance.pass);
                            }
                            else
                                wfile.Write(0);
                            if (p_Entity._wiLoss._Included > 0)
                            {
                                wfile.Write(1);
                                wfile.Write((float)p_Entity._wiLoss.Pass);
                            }
                            else
                                wfile.Write(0);
                            // The five limit and duration values are written without casts, so
                            // their widths follow their declared types; the three enums after them
                            // take four bytes each.
                            if (p_Entity._ImpulseNoise.Included > 0)
                            {
                                wfile.Write(1);
                                wfile.Write(p_Entity._ImpulseNoise.Thresh);
                                wfile.Write(p_Entity._ImpulseNoise.ThreshMarginal);
                                wfile.Write(p_Entity._ImpulseNoise.Pass);
                                wfile.Write(p_Entity._ImpulseNoise.PassMarginal);
                                wfile.Write(p_Entity._ImpulseNoise.Duration);
                                // Enum order in the file is filter, termination, blanking time,
                                // matching the row order in ProcessImpulseNoiseView.
                                wfile.Write((int)p_Entity._ImpulseNoise.Filter);
                                wfile.Write((int)p_Entity._ImpulseNoise.TermMode);
                                wfile.Write((int)p_Entity._ImpulseNoise.BlankingTime);
                            }
                            else
                                wfile.Write(0);
                            // Pushes the writer's buffer to the stream before it is closed.
                            wfile.Flush();
                            wfile.Close();
                        }
                    }
                    finally
                    {
                        file.Close();
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, from opening the file to the last write, is shown as the full
                // exception text in a message box, and the method then returns normally.
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Saves the active record after asking the user for a path. Cancelling the dialog changes
        /// nothing; confirming updates _fileName and the header name before writing.
        /// </summary>
        public void SaveConfigFile()
        {
            // Re-syncs the field with the active record, in case ActiveRecord was assigned since
            // construction.
            p_Entity = _activeRecord;
            // With no active record there is nothing to save, so the dialog is not shown.
            if (p_Entity == null)
                return;
            // Uses the Windows Forms dialog; ShowDialog blocks until the user closes it.
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            FileInfo fileinfo = new FileInfo(_fileName);
            // FileInfo turns the stored path into a full path, so the dialog opens on the last
            // used file and folder; a relative path resolves against the current directory.
            dlg.FileName = fileinfo.FullName;
            // A name typed without an extension gets ".spfv" added, and the filter lists only
            // .spfv files.
            dlg.DefaultExt = ".spfv"; // Default file extension
            dlg.Filter = "FED CustomConfig (*.spfv)|*.spfv"; // Filter files by extension
            // The process's current directory is put back when the dialog closes, so the user's
            // browsing does not move relative paths used elsewhere.
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The chosen path becomes the starting file for the next save.
                _fileName = dlg.FileName;
                var temp = new FileInfo(_fileName);
                var tempStr = temp.Name;
                // FileInfo.Name keeps the extension, so for a path ending in line1.spfv the header
                // name becomes "line1.spfv". This changes the shared record before the write and
                // stays changed if the write fails; FedHeaderList is not rebuilt, so its name row
                // still shows the earlier name.
                p_Entity._Header._name = tempStr;
                try
                {
                    // From here the bytes written match the two-argument overload field for field,
                    // so a layout change has to be made in both places for files from both paths
                    // to stay alike.
                    using (FileStream file = File.Open(_fileName, FileMode.Create))
                    {
                        try
                        {
                            using (BinaryWriter wfile = new BinaryWriter(file))
                            {
                                byte[] nameBytes = new byte[32];
                                byte[] dateBytes = new byte[32];
                                byte[] versionBytes = new byte[32];
                                byte[] InactiveBytes = new byte[32];
                                nameBytes = _repository.StringToByteArray(p_Entity._Header._name, 32);
                                dateBytes = _repository.StringToByteArray(p_Entity._Header._dateTime.ToString(), 32);
                                versionBytes = BitConverter.GetBytes(p_Entity._Header._version);
                                InactiveBytes = BitConverter.GetBytes(p_Entity._Header._isInactiveLine);
                                wfile.Write(nameBytes);
                                wfile.Write(dateBytes);
                                wfile.Write(versionBytes);
                                wfile.Write(InactiveBytes);
                                wfile.Write(1);
                                wfile.Write((float)p_Entity._TRVoltage.AcHazard);
                                wfile.Write((float)p_Entity._TGVoltage.AcHazard);
                                wfile.Write((float)p_Entity._RGVoltage.AcHazard);
                                wfile.Write((float)p_Entity._TRVoltage.AcPass);            // AC voltage limits
                                wfile.Write((float)p_Entity._TGVoltage.AcPass);
                                wfile.Write((float)p_Entity._RGVoltage.AcPass);
                                wfile.Write((float)p_Entity._TRVoltage.DcPass_Lo);
                                wfile.Write((float)p_Entity._TRVoltage.DcPass_Up);
                                wfile.Write((float)p_Entity._TGVoltage.DcPass_Lo);
                                wfile.Write((float)p_Entity._TGVoltage.DcPass_Up);
                                wfile.Write((float)p_Entity._RGVoltage.DcPass_Lo);
                                wfile.Write((float)p_Entity._RGVoltage.DcPass_Up);
                                if (p_Entity._Resistance.Included > 0)
                                {
                                    wfile.Write(1);
                                    wfile.Write((float)p_Entity._Resistance.PassTR);
                                    wfile.Write((float)p_Entity._Resistance.PassTG);
                                    wfile.Write((float)p_Entity._Resistance.PassRG);
                                }
                                else
                                    wfile.Write(0);
                                if (p_Entity._LengthTest.Included > 0)
                                {
                                    wfile.Write(1);
                                    wfile.Write((float)p_Entity._LengthTest.PassTR_Good);
                                    wfile.Write((float)p_Entity._LengthTest.PassTR_Marginal);
                                    wfile.Write((float)p_Entity._LengthTest.PassTG_Good);
                                    wfile.Write((float)p_Entity._LengthTest.PassTG_Marginal);
                                    wfile.Write((float)p_Entity._LengthTest.PassRG_Good);
                                    wfile.Write((float)p_Entity._LengthTest.PassRG_Marginal);
                                }
                                else
                                    wfile.Write(0);
                                if (p_Entity._CapBalance._Included > 0)
                                {
                                    wfile.Write(1);
                                    wfile.Write((float)p_Entity._CapBalance.Pass);
                                }
                                else
                                    wfile.Write(0);
                                if (p_Entity._LongBalance._Included > 0)
                                {
                                    wfile.Write(1);
                                    wfile.Write((float)p_Entity._LongBalance.Pass);
                                }
                                else
                                    wfile.Write(0);
                                if (p_Entity._Loss._Included > 0)
                                {
                                    wfile.Write(1);
                                    wfile.Write(p_Entity._Loss.Pass);
                                }
                                else
                                    wfile.Write(0);
                                // The noise and Pi sections put their two enums ahead of their
                                // limits, the reverse of the impulse-noise section, where the
                                // enums come last.
                                if (p_Entity._Noise.isIncluded > 0)
                                {
                                    wfile.Write(1);
                                    wfile.Write((int)p_Entity._Noise.FilterType);
                                    wfile.Write((int)p_Entity._Noise.TermMode);
                                    wfile.Write((float)p_Entity._Noise.pass);
                                    wfile.Write((float)p_Entity._Noise.passMarginal);
                                }
                                else
                                    wfile.Write(0);
                                if (p_Entity._PI.isIncluded > 0)
                                {
                                    wfile.Write(1);
                                    wfile.Write((int)p_Entity._PI.FilterType);
                                    wfile.Write((int)p_Entity._PI.TermMode);
                                    wfile.Write((float)p_Entity._PI.pass);
                                    wfile.Write((float)p_Entity._PI.passMarginal);
                                }
                                else
                                    wfile.Write(0);
                                if (p_Entity._NoiseBalance.Included > 0)
                                {
                                    wfile.Write(1);
                                    wfile.Write((float)p_Entity._NoiseBalance.Pass);
                                    wfile.Write((float)p_Entity._NoiseBalance.PassMarginal);
                                }
                                else
                                    wfile.Write(0);
                                if (p_Entity._LC._Included > 0)
                                {
                                    wfile.Write(1);
                                    wfile.Write((float)p_Entity._LC.Pass);
                                }
                                else
                                    wfile.Write(0);
                                if (p_Entity._LoopRes._Included > 0)
                                {
                                    wfile.Write(1);
                                    wfile.Write((float)p_Entity._LoopRes.Pass);
                                }
                                else
                                    wfile.Write(0);
                                if (p_Entity._ResBalance.Included > 0)
                                {
                                    wfile.Write(1);
                                    // RG is written before TG here. Keep this write order fixed
                                    // regardless of how the rows read.
                                    wfile.Write((float)p_Entity._ResBalance.PassRG);
                                    wfile.Write((float)p_Entity._ResBalance.PassTG);
                                    wfile.Write((float)p_Entity._ResBalance.pass);
                                }
                                else
                                    wfile.Write(0);
                                if (p_Entity._wiLoss._Included > 0)
                                {
                                    wfile.Write(1);
                                    wfile.Write((float)p_Entity._wiLoss.Pass);
                                }
                                else
                                    wfile.Write(0);
                                // Five uncast numbers, then three 4-byte enum ints, as in the
                                // other overload.
                                if (p_Entity._ImpulseNoise.Included > 0)
                                {
                                    wfile.Write(1);
                                    wfile.Write(p_Entity._ImpulseNoise.Thresh);
                                    wfile.Write(p_Entity._ImpulseNoise.ThreshMarginal);
                                    wfile.Write(p_Entity._ImpulseNoise.Pass);
                                    wfile.Write(p_Entity._ImpulseNoise.PassMarginal);
                                    wfile.Write(p_Entity._ImpulseNoise.Duration);
                                    wfile.Write((int)p_Entity._ImpulseNoise.Filter);
                                    wfile.Write((int)p_Entity._ImpulseNoise.TermMode);
                                    wfile.Write((int)p_Entity._ImpulseNoise.BlankingTime);
                                }
                                else
                                    wfile.Write(0);
                                // No explicit Close follows here; leaving the using block disposes
                                // the writer, and the finally closes the file.
                                wfile.Flush();
                            }
                        }
                        finally
                        {
                            file.Close();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // By the time an error is shown, _fileName and the header name have already
                    // been changed.
                    MessageBox.Show(ex.ToString());
                }
            }
        }
        #region [propert change]

        /// <summary>
        /// Raised by every property setter of this class and for any property change on a voltage
        /// row.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Protected, so a derived class can raise notifications under its own property names.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so a listener removing itself on another
            // thread between the null test and the call cannot make the call throw
            // NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }

}
