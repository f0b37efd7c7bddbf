/*
 * Defines the data shapes for automatic test configuration and results. Plain holders carry
 * per-frequency loss and per-test thresholds. An aggregate creates every sub-entry when it is
 * built. Two observable classes notify bound views whenever a property is set.
 * FedAutoTestConfigModel is one editable row: its constructors fill backing fields directly and
 * raise no notifications, while each property setter stores the value and then raises a change
 * event named after that property. Its StringValue setter accepts only signed decimal text and
 * otherwise keeps the old value.
 */
namespace FentaTra.Fed
{    
    public class WidebandLossFreq
    {
        public AutoTestState _State { get; set; }
        public int _NumLossFreqResult { get; set; }
        public float _Loss { get; set; }
        public float _Freq { get; set; }
    }

    #region FedAutotestConfig.cs
    public class FedAutotestConfig : ViewModelBase
    {
        byte _FedType ;
        public byte FedType { get; set; }

        byte _WidebandLossTest;
        /// <summary>
        /// The change event is raised on every assignment, even when the new value equals the old
        /// one.
        /// </summary>
        public byte WidebandLossTest
        {
            get { return _WidebandLossTest; }
            set 
            {
                _WidebandLossTest = value;
                RaisePropertyChangedEvent("WidebandLossTest");
            }
        }
    }
    #endregion

    #region  FedAutoTestConfig.cs
    /// <summary>
    /// These are public fields rather than properties, so edits to them raise no change
    /// notifications.
    /// </summary>
    public class NoiseBalEntry
    {
        public int Included;
        public float Pass;
        public float PassMarginal;
    }

    public class LongBalanceEntry
    {
        public int Included;
        public float pass;
        public float passMarginal;
    }


    public class FedAutoTestConfigActive
    {
        #region Feild -- Required

        public Header _Header;
        public VoltageEntry _TRVoltage;
        public VoltageEntry _TGVoltage;
        public VoltageEntry _RGVoltage;
        public CableTestEntry _Resistance;
        public LengthTestEntry _LengthTest;
        public TestIncludedEntry _CapBalance;
        public TestIncludedEntry _LongBalance;
        public TestIncludedEntry _Loss;
        public NoisePiEntry _Noise;
        public NoiseBalEntry _NoiseBalance;
        public NoisePiEntry _PI;
        public TestIncludedEntry _LC;
        public TestIncludedEntry _LoopRes;
        public ResBalanceEntry _ResBalance;
        public TestIncludedEntry _wiLoss;
        public ImpNoiseEntry _ImpulseNoise;
        #endregion
        
        /// <summary>
        /// Every entry is created here, so code that reads a freshly built instance can reach each
        /// sub-entry without null checks. Their numeric members start at their default of zero.
        /// </summary>
        public FedAutoTestConfigActive()
        {
            _Header = new Header();
            _TRVoltage = new VoltageEntry();
            _TGVoltage = new VoltageEntry();
            _RGVoltage = new VoltageEntry();
            _Resistance = new CableTestEntry();
            _LengthTest = new LengthTestEntry();
            _CapBalance = new TestIncludedEntry();
            _LongBalance = new TestIncludedEntry();
            _Loss = new TestIncludedEntry();
            _Noise = new NoisePiEntry();
            _PI = new NoisePiEntry();
            _NoiseBalance = new NoiseBalEntry();
            _LC = new TestIncludedEntry();
            _LoopRes = new TestIncludedEntry();
            _ResBalance = new ResBalanceEntry();
            _wiLoss = new TestIncludedEntry();
            _ImpulseNoise = new ImpNoiseEntry();
        }
    }
    #endregion

    #region FedAutoTestConfigModel.cs
    public class FedAutoTestConfigModel : ObservableObject
    {
        /// <summary>
        /// None of the constructors raise change events. Fields a constructor does not set keep
        /// their initializers: empty strings, false, and "0.0" for MaxValue.
        /// </summary>
        public FedAutoTestConfigModel() { }
        public FedAutoTestConfigModel(bool ischecked)
        {
            _isChecked = ischecked;
        }
        public FedAutoTestConfigModel(string name)
        {
            _TestName = name;
        }
        public FedAutoTestConfigModel(bool isChecked, string name)
        {
            _isChecked = isChecked;
            _TestName = name;
        }
        public FedAutoTestConfigModel(string testName, string testType, string value)
        {
            _TestName = testName;
            _TestType = testType;
            _value = value;
        }
        public FedAutoTestConfigModel(bool isCheck, string testName, string testType, string value, string minValue, string maxValue)
        {
            _isChecked = isCheck;
            _TestName = testName;
            _TestType = testType;
            _value = value;
            _MinValue = minValue;
            _MaxValue = maxValue;
        }

        public FedAutoTestConfigModel(string testName, string testType, string value, string minValue, string maxValue)
        {
            _TestName = testName;
            _TestType = testType;
            _value = value;
            _MinValue = minValue;
            _MaxValue = maxValue;
        }

        /// <summary>
        /// This overload takes an integer in place of a maximum, so MaxValue stays at its "0.0"
        /// default.
        /// </summary>
        public FedAutoTestConfigModel(string testName, string testType, string value, string minValue, int intValue)
        {
            _TestName = testName;
            _TestType = testType;
            _value = value;
            _MinValue = minValue;
            _IntValue = intValue;
        }



        bool _isChecked = false;
        public bool IsChecked {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChangedEvent("IsChecked");
            }
        }

        string _TestName = string.Empty;
        public string TestName
        {
            get { return _TestName; }
            set
            {
                _TestName = value;
                RaisePropertyChangedEvent("TestName");
            }
        }
        string _TestType = string.Empty;
        public string TestType
        {
            get { return _TestType; }
            set
            {
                _TestType = value;
                RaisePropertyChangedEvent("TestType");
            }
        }
        string _value = string.Empty;
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChangedEvent("Value");
            }
        }
        string _MinValue = string.Empty;
        public string MinValue
        {
            get { return _MinValue; }
            set
            {
                _MinValue = value;
                RaisePropertyChangedEvent("MinValue");
            }
        }
        /// <summary>
        /// Unlike the other text fields, this one starts as "0.0" rather than empty, so ToString
        /// never shows a blank maximum.
        /// </summary>
        string _MaxValue = "0.0";
        public string MaxValue
        {
            get { return _MaxValue; }
            set
            {
                _MaxValue = value;
                RaisePropertyChangedEvent("MaxValue");
            }
        }
        string _strValue = string.Empty;
        /// <summary>
        /// The pattern matches an optional minus sign, digits, and an optional fraction with at
        /// least one digit. "12.5" and "-3" pass. "1.", ".5", "+2", "1e3" and "" are rejected.
        /// </summary>
        string _match = @"^-?\d+(\.\d+)?$";

        public string StringValue
        {
            get { return _strValue; }
            set
            {
                string preStr = _strValue;
                // Regex.IsMatch throws ArgumentNullException for a null value, so assigning null
                // raises an exception instead of being rejected quietly.
                if (System.Text.RegularExpressions.Regex.IsMatch(value, _match))
                {
                    _strValue = value;
                    RaisePropertyChangedEvent("StringValue");
                }
                else
                {
                    // On rejection the stored text stays as it was and no change event is raised,
                    // so a bound view keeps showing its own input.
                    _strValue = preStr;
                }
            }
        }
        int _IntValue;
        public int IntValue
        {
            get { return _IntValue; }
            set
            {
                _IntValue = value;
                RaisePropertyChangedEvent("IntValue");
            }
        }
        /// <summary>
        /// This writes the six fields in a fixed order, with the bool as True or False; for example
        /// "True,Loss,dB,3.5,0,10". StringValue and IntValue are not included.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0},{1},{2},{3},{4},{5}", IsChecked, TestName, TestType, Value, MinValue, MaxValue);
        }
    }
    #endregion

}
