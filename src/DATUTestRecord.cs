/*
 * Holds the settings and results of one DATU test sequence in public fields that start at the
 * DATA_NA sentinel (-5000000) or at TestNotPerformed, and renders them as CSV, aligned text or an
 * HTML page. SaveData packs the fields into a binary record: ten 32-character text blocks, fifteen
 * 4-byte header values, then for each test an Included flag. A non-zero flag brings that test's
 * limits and states, and mostly brings its readings only for states above zero.
 * PopulateDATUTestFields walks a byte buffer in the same order and stops where the buffer ends.
 * ReadDATUTestRecordFromFile feeds it a whole file, while LoadData reads a BinaryReader and takes
 * text fields through ReadString. OverallTestStatus drives every overall-status line.
 */
using System;
using System.Windows;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Xps.Packaging;

namespace FentaTra
{
	/// <summary>
	/// This class holds all the Test values in One Test Sequence and populates the Variables
	/// </summary>

	public class DATUTestRecord
	{
		/// <summary>
		/// Backing value for Vp, held in the unit that VpUnit.PercentC names. The float literal
		/// 0.7f widens to about 0.69999999 when stored as a double. SaveData and the loaders never
		/// touch it, so it keeps its current value across a save and a load.
		/// </summary>
		private double VpPercent = 0.7f;
		/// <summary>
		/// Every read converts VpPercent out through ConvertFromVp and every write converts it in
		/// through ConvertToVp, both with VpUnit.PercentC. A set followed by a get therefore
		/// returns the written number only as far as those two conversions invert each other.
		/// </summary>
		public double Vp
		{
			get
			{
				return SidekickDesktopSettings.ConvertFromVp(VpPercent, VpUnit.PercentC);
			}
			set
			{
				VpPercent = SidekickDesktopSettings.ConvertToVp(value, VpUnit.PercentC);
			}
		}

		/// <summary>
		/// Per-mile divisor that GetTGRGLengthString uses to turn a TG or RG reading into feet. It
		/// starts at 125, and LoadData and PopulateDATUTestFields replace it from NFKGND once they
		/// reach that field.
		/// </summary>
		private double TGRGCapPerMile = 125;		// capacitance/mile
		/// <summary>
		/// Unit-aware view of TGRGCapPerMile for callers. The length formatters in this class read
		/// the field directly, so changing the default length unit changes what this property shows
		/// but not the divisor used for lengths.
		/// </summary>
		public double TGRGCapacitance
		{
			get
			{
				// Outside feet the stored per-mile figure is converted to per-km. Callers
				// therefore see a different number when the default unit changes, although the
				// stored value does not change.
				return SidekickDesktopSettings.DefaultLengthUnit != LengthUnit.Ft ? SidekickDesktopSettings.ConvertCapPerMileToPerKm(TGRGCapPerMile) : TGRGCapPerMile;
			}
			set
			{
				// When the default unit is not feet, the incoming value is taken as per kilometre
				// and converted back. The field therefore stays per mile whichever unit was active
				// when the value was set.
				TGRGCapPerMile = SidekickDesktopSettings.DefaultLengthUnit == LengthUnit.Ft ? value : SidekickDesktopSettings.ConvertCapPerKmToPerMile(value);
			}
		}

		/// <summary>
		/// Per-mile divisor for TR lengths, default 83. LoadData and PopulateDATUTestFields
		/// overwrite it from NFKTR once that value and MetricFlag have been read.
		/// </summary>
		private double TRCapPerMile = 83;			// capacitance/mile
		/// <summary>
		/// Mirrors TGRGCapacitance for the TR pair: the stored per-mile figure is shown per km
		/// unless the default unit is feet, and values set in km are converted back to per mile.
		/// </summary>
		public double TRCapacitance
		{
			get
			{
				// Same test on SidekickDesktopSettings.DefaultLengthUnit as the TG/RG getter, so
				// the two properties always report in the same unit.
				return SidekickDesktopSettings.DefaultLengthUnit != LengthUnit.Ft ? SidekickDesktopSettings.ConvertCapPerMileToPerKm(TRCapPerMile) : TRCapPerMile;
			}
			set
			{
				// The value is converted back to per mile unless the default unit is feet.
				TRCapPerMile = SidekickDesktopSettings.DefaultLengthUnit == LengthUnit.Ft ? value : SidekickDesktopSettings.ConvertCapPerKmToPerMile(value);
			}
		}

		/// <summary>
		/// Calculate Capacitance ratio and return it as a percentage
		/// </summary>
		private const float DATA_NA = -5000000;
		/// <summary>
		/// Returns the TG/RG imbalance as a percentage. It writes no field, so LengthCBALValue
		/// changes only if a caller assigns the result to it.
		/// </summary>
		public float CalculateCBAL()
		{
			// The TG and RG readings get the same scale: 0.3048 when metricFlag is set and 1
			// otherwise, times 1000, divided by NFKGND. That factor cancels in the ratio but
			// decides the 50 threshold below. An NFKGND of zero gives infinities instead of an
			// exception, because this is float arithmetic.
			float tgLen = LengthTGValue * (metricFlag ? 0.3048f : 1f) * 1000 / NFKGND;
			float rgLen = LengthRGValue * (metricFlag ? 0.3048f : 1f) * 1000 / NFKGND;

			// Starting at DATA_NA means every path that does not compute a ratio returns the
			// sentinel, which GetPercentageString then prints as N/A.
			float cBal = DATA_NA;

			// With a positive NFKGND, a reading still at DATA_NA scales to a large negative
			// length. A missing TG or RG measurement therefore fails this test and the sentinel
			// comes back.
			if (tgLen >= 0 && rgLen >= 0)
			{
				// A scaled length under 50 on either side also yields DATA_NA. For example, a TG
				// reading of 40 with NFKGND 1000 and metricFlag clear scales to 40 and is
				// rejected.
				if (tgLen < 50 || rgLen < 50)
				{
					cBal = DATA_NA;
				}
				else
				{
					// Dividing the smaller length by the larger keeps the ratio at or below 1, so
					// the result runs from 0 for equal lengths up toward 100. For example, TG 200
					// and RG 250 with NFKGND 1000 and metricFlag clear give lengths 200 and 250,
					// ratio 0.8, and result 100 - 80 = 20.
					cBal = 100 - (tgLen < rgLen ? (tgLen / rgLen) * 100 : (rgLen / tgLen) * 100);
				}
			}
			return cBal;
		}

		#region Property and variables

		/// <summary>
		/// Written as the first 32-character block of the binary record and shown in Name, in every
		/// report header and in the HTML summary. It starts empty rather than null, so the padding
		/// helper in SaveData can convert it.
		/// </summary>
		private string testId = "";
		/// <summary>
		/// Stays at DateTime's default, year 1, until TestDate or a loader sets it.
		/// ConvertDateTo32Chars writes such a year as one digit followed by NULs in the three
		/// remaining year slots.
		/// </summary>
		private DateTime dateTime;
		private string scriptName = "";
		private string serialNumber = "";
		/// <summary>
		/// customerName, loginTime, callerID, technicianID, f1Gauge and f2Gauge start null, unlike
		/// testId, scriptName and serialNumber. SaveData passes each of them to
		/// ConvertStringTo32Chars, whose ToCharArray call throws on null, and the catch in SaveData
		/// turns that into a false return.
		/// </summary>
		private string customerName;
		private string loginTime;
		private string callerID;
		private string technicianID;
		private string f1Gauge;
		private string f2Gauge;
		/// <summary>
		/// Besides being stored, this flag picks the scale factor in CalculateCBAL. It also picks
		/// the multiplier, 1.6 or 5.28, that both loaders apply to NFKTR and NFKGND to derive the
		/// per-mile divisors.
		/// </summary>
		private bool metricFlag;
		private bool fiftyHzFlag;
		private float nmbf;
		private float nlbf;
		private float nfkmut;
		private float nfktr;
		/// <summary>
		/// Serves as the divisor in CalculateCBAL and, after loading, as the source of
		/// TGRGCapPerMile.
		/// </summary>
		private float nfkgnd;
		private float mixcab;
		private float f1dpo;
		private float f2dpo;
		private float f1vprop;
		private float f2vprop;
		private float capm;
		private float capg;
		private bool milliwattTones;

		/// <summary>
		/// Joins testId and dateTime with " - ", formatting the date with the current culture's
		/// default pattern.
		/// </summary>
		public string Name { get { return testId + " - " + dateTime.ToString(); } }
		public string TestId { get { return testId; } set { testId = value; } }
		public DateTime TestDate { get { return dateTime; } set { dateTime = value; } }
		public string ScriptName { get { return scriptName; } set { scriptName = value; } }
		public string SerialNumber { get { return serialNumber; } set { serialNumber = value; } }
		public string CustomerName { get { return customerName; } set { customerName = value; } }
		public string LoginTime { get { return loginTime; } set { loginTime = value; } }
		public string CallerID { get { return callerID; } set { callerID = value; } }
		public string TechnicianID { get { return technicianID; } set { technicianID = value; } }
		public string F1Gauge { get { return f1Gauge; } set { f1Gauge = value; } }
		public string F2Gauge { get { return f2Gauge; } set { f2Gauge = value; } }
		public bool MetricFlag { get { return metricFlag; } set { metricFlag = value; } }
		public bool FiftyHzFlag { get { return fiftyHzFlag; } set { fiftyHzFlag = value; } }
		public float NMBF { get { return nmbf; } set { nmbf = value; } }
		public float NLBF { get { return nlbf; } set { nlbf = value; } }
		public float NFKMUT { get { return nfkmut; } set { nfkmut = value; } }
		public float NFKTR { get { return nfktr; } set { nfktr = value; } }
		public float NFKGND { get { return nfkgnd; } set { nfkgnd = value; } }
		public float MIXCAB { get { return mixcab; } set { mixcab = value; } }
		public float F1DPO { get { return f1dpo; } set { f1dpo = value; } }
		public float F2DPO { get { return f2dpo; } set { f2dpo = value; } }
		public float F1VPROP { get { return f1vprop; } set { f1vprop = value; } }
		public float F2VPROP { get { return f2vprop; } set { f2vprop = value; } }
		public float CAPM { get { return capm; } set { capm = value; } }
		public float CAPG { get { return capg; } set { capg = value; } }
		public bool MilliwattTones { get { return milliwattTones; } set { milliwattTones = value; } }

		// PRETEST
		public int PretestACVoltsIncluded = 0;
		/// <summary>
		/// Limits and readings default to DATA_NA, so the renderers show N/A for readings and blank
		/// limit cells until real numbers arrive. The Included flag just above decides whether this
		/// group appears in the binary record at all.
		/// </summary>
		public float PretestACVoltsHazard = DATA_NA;
		public float PretestACVoltsPass = DATA_NA;
		/// <summary>
		/// Pretest AC states and readings come in TR, TG and RG pairs. In the binary record each
		/// state is an Int32, and its reading follows only when that state compares greater than
		/// zero.
		/// </summary>
		public AutoTestState PretestACVoltsTRState = AutoTestState.TestNotPerformed;
		public float PretestACVoltsTRValue = DATA_NA;
		public AutoTestState PretestACVoltsTGState = AutoTestState.TestNotPerformed;
		public float PretestACVoltsTGValue = DATA_NA;
		public AutoTestState PretestACVoltsRGState = AutoTestState.TestNotPerformed;
		public float PretestACVoltsRGValue = DATA_NA;
		/// <summary>
		/// Pretest DC mirrors the AC group field for field. The renderers pair it with DATUADNF, so
		/// its limits print with the |≥ prefix and a closing bar.
		/// </summary>
		public int PretestDCVoltsIncluded = 0;
		public float PretestDCVoltsHazard = DATA_NA;
		public float PretestDCVoltsPass = DATA_NA;
		public AutoTestState PretestDCVoltsTRState = AutoTestState.TestNotPerformed;
		public float PretestDCVoltsTRValue = DATA_NA;
		public AutoTestState PretestDCVoltsTGState = AutoTestState.TestNotPerformed;
		public float PretestDCVoltsTGValue = DATA_NA;
		public AutoTestState PretestDCVoltsRGState = AutoTestState.TestNotPerformed;
		public float PretestDCVoltsRGValue = DATA_NA;
		public int PretestLoopCurrentIncluded = 0;
		/// <summary>
		/// The pretest loop-current group has a pass and a marginal limit but no hazard limit, and
		/// only a TR reading. The reports print it under the second header row, whose last column
		/// is the marginal limit.
		/// </summary>
		public float PretestLoopCurrentPassTR = DATA_NA;
		public float PretestLoopCurrentMarginalTR = DATA_NA;
		public AutoTestState PretestLoopCurrentTRState = AutoTestState.TestNotPerformed;
		public float PretestLoopCurrentTRValue = DATA_NA;

		//AC VOLTAGE
		public int ACVoltsIncluded = 0;
		/// <summary>
		/// Each test's Analysis picks the comparison sign printed before its pass and marginal
		/// limits (see GetValueString with an analysis). It is saved and restored as an Int32.
		/// </summary>
		public DATUAnalysis ACVoltsAnalysis = DATUAnalysis.DATUTUPF;
		/// <summary>
		/// Durations, default 2500, are only carried through the binary record; no rendering in
		/// this class prints them.
		/// </summary>
		public float ACVoltsDuration = 2500;
		/// <summary>
		/// ACVoltsHazard is saved and loaded with the group, but the AC volts report rows take
		/// their limit columns from ACVoltsPass and ACVoltsMarginal.
		/// </summary>
		public float ACVoltsHazard = DATA_NA;
		public float ACVoltsPass = DATA_NA;
		public float ACVoltsMarginal = DATA_NA;
		public AutoTestState ACVoltsTRState = AutoTestState.TestNotPerformed;
		public float ACVoltsTRValue = DATA_NA;
		public AutoTestState ACVoltsTGState = AutoTestState.TestNotPerformed;
		public float ACVoltsTGValue = DATA_NA;
		public AutoTestState ACVoltsRGState = AutoTestState.TestNotPerformed;
		public float ACVoltsRGValue = DATA_NA;

		//DC VOLTAGE
		public int DCVoltsIncluded = 0;
		/// <summary>
		/// DC volts defaults to DATUADNF, so its limits print inside |≥ … | bars unless a loaded
		/// record replaces the analysis.
		/// </summary>
		public DATUAnalysis DCVoltsAnalysis = DATUAnalysis.DATUADNF;
		public float DCVoltsDuration = 2500;
		public float DCVoltsHazard = DATA_NA;
		public float DCVoltsPass = DATA_NA;
		public float DCVoltsMarginal = DATA_NA;
		public AutoTestState DCVoltsTRState = AutoTestState.TestNotPerformed;
		public float DCVoltsTRValue = DATA_NA;
		public AutoTestState DCVoltsTGState = AutoTestState.TestNotPerformed;
		public float DCVoltsTGValue = DATA_NA;
		public AutoTestState DCVoltsRGState = AutoTestState.TestNotPerformed;
		public float DCVoltsRGValue = DATA_NA;

		//LOOP CURRENT
		public int LoopCurrentIncluded = 0;
		/// <summary>
		/// Loop current has a single TR state and reading. Its rows appear after the second header,
		/// so the last column shows LoopCurrentMarginal.
		/// </summary>
		public DATUAnalysis LoopCurrentAnalysis = DATUAnalysis.DATUADNF;
		public float LoopCurrentDuration = 2500;
		public float LoopCurrentPass = DATA_NA;
		public float LoopCurrentMarginal = DATA_NA;
		public AutoTestState LoopCurrentTRState = AutoTestState.TestNotPerformed;
		public float LoopCurrentTRValue = DATA_NA;

		//LEAKAGE RESISTANCE
		public int LeakageIncluded = 0;
		/// <summary>
		/// Leakage defaults to DATUTDNF, the only analysis whose prefix is a bare ≥ with no bars.
		/// </summary>
		public DATUAnalysis LeakageAnalysis = DATUAnalysis.DATUTDNF;
		public float LeakageDuration = 2500;
		public float LeakagePass = DATA_NA;
		public float LeakageMarginal = DATA_NA;
		/// <summary>
		/// Leakage has a normal and a reverse reading for each of TR, TG and RG, all sharing
		/// LeakagePass and LeakageMarginal. The reports format every one of them through
		/// GetLeakage, which rounds to the nearest 10 K.
		/// </summary>
		public AutoTestState LeakageTRNormalState = AutoTestState.TestNotPerformed;
		public float LeakageTRNormalValue = DATA_NA;
		public AutoTestState LeakageTRReverseState = AutoTestState.TestNotPerformed;
		public float LeakageTRReverseValue = DATA_NA;
		public AutoTestState LeakageTGNormalState = AutoTestState.TestNotPerformed;
		public float LeakageTGNormalValue = DATA_NA;
		public AutoTestState LeakageTGReverseState = AutoTestState.TestNotPerformed;
		public float LeakageTGReverseValue = DATA_NA;
		public AutoTestState LeakageRGNormalState = AutoTestState.TestNotPerformed;
		public float LeakageRGNormalValue = DATA_NA;
		public AutoTestState LeakageRGReverseState = AutoTestState.TestNotPerformed;
		public float LeakageRGReverseValue = DATA_NA;

		//LOOP RESISTANCE
		public int LoopResistanceIncluded = 0;
		/// <summary>
		/// Loop resistance is rendered through GetResistance, so its cell shows scaled ohms text
		/// instead of the plain two-decimal number the volts rows use.
		/// </summary>
		public DATUAnalysis LoopResistanceAnalysis = DATUAnalysis.DATULOD;
		public float LoopResistanceDuration = 2500;
		public float LoopResistancePass = DATA_NA;
		public float LoopResistanceMarginal = DATA_NA;
		public AutoTestState LoopResistanceTRState = AutoTestState.TestNotPerformed;
		public float LoopResistanceTRValue = DATA_NA;

		//GND RESISTANCE
		public int GndResistanceIncluded = 0;
		/// <summary>
		/// When this is DATUSPLC, the reports take state and limits off the TG and RG rows and put
		/// them on the difference row, which then uses the GndResistanceSPLC fields.
		/// </summary>
		public DATUAnalysis GndResistanceAnalysis = DATUAnalysis.DATULOD;
		public float GndResistanceDuration = 2500;
		public float GndResistancePass = DATA_NA;
		public float GndResistanceMarginal = DATA_NA;
		/// <summary>
		/// Unlike most groups, the TG and RG readings here are written and read whether or not
		/// their states are above zero.
		/// </summary>
		public AutoTestState GndResistanceTGState = AutoTestState.TestNotPerformed;
		public float GndResistanceTGValue = DATA_NA;
		public AutoTestState GndResistanceRGState = AutoTestState.TestNotPerformed;
		public float GndResistanceRGValue = DATA_NA;

		//LENGTH
		public int LengthIncluded = 0;
		/// <summary>
		/// When this is DATUCBAL, the three length rows lose their state and limits and the
		/// capacitance-balance row takes the LengthCBAL state and limits. Otherwise the length rows
		/// keep their own and the balance row shows only its value.
		/// </summary>
		public DATUAnalysis LengthAnalysis = DATUAnalysis.DATULOD;
		public float LengthDuration = 2500;
		public float LengthPass = DATA_NA;
		public float LengthMarginal = DATA_NA;
		public AutoTestState LengthTRState = AutoTestState.TestNotPerformed;
		/// <summary>
		/// Length readings are stored raw and become distances only at render time, through the TR
		/// or TG/RG per-mile divisor. The values -1 and -2 print as the IDS_VOLTS_TXT and
		/// IDS_R_FAULT texts instead of lengths.
		/// </summary>
		public float LengthTRValue = DATA_NA;
		public AutoTestState LengthTGState = AutoTestState.TestNotPerformed;
		public float LengthTGValue = DATA_NA;
		public AutoTestState LengthRGState = AutoTestState.TestNotPerformed;
		public float LengthRGValue = DATA_NA;

		//CIRCUIT LOSS
		public int CircuitLossIncluded = 0;
		public DATUAnalysis CircuitLossAnalysis = DATUAnalysis.DATULOSS;
		public float CircuitLossDuration = 2500;
		public float CircuitLossPass = DATA_NA;
		public float CircuitLossMarginal = DATA_NA;
		/// <summary>
		/// Filter and termination mode of each circuit and channel test are only persisted as Int32
		/// values; the reports do not print them.
		/// </summary>
		public TestParams.Filter CircuitLossFilter = TestParams.Filter.Filter_C;
		public TestParams.TerminationMode CircuitLossTermMode = TestParams.TerminationMode.TermMode_600_Ohms;
		public AutoTestState CircuitLossState = AutoTestState.TestNotPerformed;
		public float CircuitLossValue = DATA_NA;

		//CIRCUIT NOISE
		public int CircuitNoiseIncluded = 0;
		public DATUAnalysis CircuitNoiseAnalysis = DATUAnalysis.DATUTUPF;
		public float CircuitNoiseDuration = 2500;
		public float CircuitNoisePass = DATA_NA;
		public float CircuitNoiseMarginal = DATA_NA;
		public TestParams.Filter CircuitNoiseFilter = TestParams.Filter.Filter_C;
		public TestParams.TerminationMode CircuitNoiseTermMode = TestParams.TerminationMode.TermMode_600_Ohms;
		public AutoTestState CircuitNoiseState = AutoTestState.TestNotPerformed;
		public float CircuitNoiseValue = DATA_NA;

		//CIRCUIT PI
		public int CircuitPIIncluded = 0;
		public DATUAnalysis CircuitPIAnalysis = DATUAnalysis.DATUTUPF;
		public float CircuitPIDuration = 2500;
		public float CircuitPIPass = DATA_NA;
		public float CircuitPIMarginal = DATA_NA;
		public TestParams.Filter CircuitPIFilter = TestParams.Filter.Filter_C;
		public TestParams.TerminationMode CircuitPITermMode = TestParams.TerminationMode.TermMode_600_Ohms;
		public AutoTestState CircuitPIState = AutoTestState.TestNotPerformed;
		public float CircuitPIValue = DATA_NA;

		//CIRCUIT LONG BAL
		public int CircuitLongBalIncluded = 0;
		public DATUAnalysis CircuitLongBalAnalysis = DATUAnalysis.DATUTUPF;
		public float CircuitLongBalDuration = 2500;
		public float CircuitLongBalPass = DATA_NA;
		public float CircuitLongBalMarginal = DATA_NA;
		public TestParams.Filter CircuitLongBalFilter = TestParams.Filter.Filter_C;
		public TestParams.TerminationMode CircuitLongBalTermMode = TestParams.TerminationMode.TermMode_600_Ohms;
		public AutoTestState CircuitLongBalState = AutoTestState.TestNotPerformed;
		public float CircuitLongBalValue = DATA_NA;

		//SOAK
		public int SoakIncluded = 0;
		/// <summary>
		/// Soak and load coil rows have an empty pair column. HtmlString turns that empty cell into
		/// a non-breaking space.
		/// </summary>
		public DATUAnalysis SoakAnalysis = DATUAnalysis.DATUTUPF;
		public float SoakDuration = 2500;
		public float SoakPass = DATA_NA;
		public float SoakMarginal = DATA_NA;
		public AutoTestState SoakState = AutoTestState.TestNotPerformed;
		public float SoakValue = DATA_NA;

		//LOAD COIL
		public int LoadCoilIncluded = 0;
		public DATUAnalysis LoadCoilAnalysis = DATUAnalysis.DATUTUPF;
		public float LoadCoilDuration = 2500;
		public float LoadCoilPass = DATA_NA;
		public float LoadCoilMarginal = DATA_NA;
		public AutoTestState LoadCoilState = AutoTestState.TestNotPerformed;
		/// <summary>
		/// Held as an int, so it is saved with the Int32 overload and rendered through the int
		/// overloads. (int)DATA_NA is exactly -5000000, so comparisons with the float sentinel
		/// still match.
		/// </summary>
		public int LoadCoilValue = (int)DATA_NA;

		//CHANNEL LOSS
		public int ChannelLossIncluded = 0;
		public DATUAnalysis ChannelLossAnalysis = DATUAnalysis.DATULOSS;
		public float ChannelLossDuration = 2500;
		public float ChannelLossPass = DATA_NA;
		public float ChannelLossMarginal = DATA_NA;
		public TestParams.Filter ChannelLossFilter = TestParams.Filter.Filter_C;
		public TestParams.TerminationMode ChannelLossTermMode = TestParams.TerminationMode.TermMode_600_Ohms;
		public AutoTestState ChannelLossState = AutoTestState.TestNotPerformed;
		public float ChannelLossValue = DATA_NA;

		//CHANNEL NOISE
		public int ChannelNoiseIncluded = 0;
		public DATUAnalysis ChannelNoiseAnalysis = DATUAnalysis.DATUTUPF;
		public float ChannelNoiseDuration = 2500;
		public float ChannelNoisePass = DATA_NA;
		public float ChannelNoiseMarginal = DATA_NA;
		public TestParams.Filter ChannelNoiseFilter = TestParams.Filter.Filter_C;
		public TestParams.TerminationMode ChannelNoiseTermMode = TestParams.TerminationMode.TermMode_600_Ohms;
		public AutoTestState ChannelNoiseState = AutoTestState.TestNotPerformed;
		public float ChannelNoiseValue = DATA_NA;

		//CHANNEL PI
		public int ChannelPIIncluded = 0;
		public DATUAnalysis ChannelPIAnalysis = DATUAnalysis.DATUTUPF;
		public float ChannelPIDuration = 2500;
		public float ChannelPIPass = DATA_NA;
		public float ChannelPIMarginal = DATA_NA;
		public TestParams.Filter ChannelPIFilter = TestParams.Filter.Filter_C;
		public TestParams.TerminationMode ChannelPITermMode = TestParams.TerminationMode.TermMode_600_Ohms;
		public AutoTestState ChannelPIState = AutoTestState.TestNotPerformed;
		public float ChannelPIValue = DATA_NA;

		//CHANNEL LONG BAL
		public int ChannelLongBalIncluded = 0;
		public DATUAnalysis ChannelLongBalAnalysis = DATUAnalysis.DATUTUPF;
		public float ChannelLongBalDuration = 2500;
		public float ChannelLongBalPass = DATA_NA;
		public float ChannelLongBalMarginal = DATA_NA;
		public TestParams.Filter ChannelLongBalFilter = TestParams.Filter.Filter_C;
		public TestParams.TerminationMode ChannelLongBalTermMode = TestParams.TerminationMode.TermMode_600_Ohms;
		public AutoTestState ChannelLongBalState = AutoTestState.TestNotPerformed;
		public float ChannelLongBalValue = DATA_NA;

		//CHANNEL LONG CONV LOSS
		public int ChannelLongConvLossIncluded = 0;
		/// <summary>
		/// The channel conversion-loss group defaults to DATULOSS. It appears in every report under
		/// the fixed English title "Channel Conversion Loss".
		/// </summary>
		public DATUAnalysis ChannelLongConvLossAnalysis = DATUAnalysis.DATULOSS;
		public float ChannelLongConvLossDuration = 2500;
		public float ChannelLongConvLossPass = DATA_NA;
		public float ChannelLongConvLossMarginal = DATA_NA;
		public TestParams.Filter ChannelLongConvLossFilter = TestParams.Filter.Filter_C;
		public TestParams.TerminationMode ChannelLongConvLossTermMode = TestParams.TerminationMode.TermMode_600_Ohms;
		public AutoTestState ChannelLongConvLossState = AutoTestState.TestNotPerformed;
		public float ChannelLongConvLossValue = DATA_NA;

		//CHANNEL LOSS FREQS
		public int ChannelLoss2204Included = 0;
		/// <summary>
		/// The 2204, 404 and 2804 groups are three separate channel-loss tests. The reports print
		/// their frequency labels in the pair column.
		/// </summary>
		public DATUAnalysis ChannelLoss2204Analysis = DATUAnalysis.DATULOSS;
		public float ChannelLoss2204Duration = 2500;
		public float ChannelLoss2204Pass = DATA_NA;
		public float ChannelLoss2204Marginal = DATA_NA;
		public TestParams.Filter ChannelLoss2204Filter = TestParams.Filter.Filter_C;
		public TestParams.TerminationMode ChannelLoss2204TermMode = TestParams.TerminationMode.TermMode_600_Ohms;
		public AutoTestState ChannelLoss2204State = AutoTestState.TestNotPerformed;
		public float ChannelLoss2204Value = DATA_NA;

		public int ChannelLoss404Included = 0;
		public DATUAnalysis ChannelLoss404Analysis = DATUAnalysis.DATULOSS;
		public float ChannelLoss404Duration = 2500;
		public float ChannelLoss404Pass = DATA_NA;
		public float ChannelLoss404Marginal = DATA_NA;
		public TestParams.Filter ChannelLoss404Filter = TestParams.Filter.Filter_C;
		public TestParams.TerminationMode ChannelLoss404TermMode = TestParams.TerminationMode.TermMode_600_Ohms;
		public AutoTestState ChannelLoss404State = AutoTestState.TestNotPerformed;
		public float ChannelLoss404Value = DATA_NA;
		/// <summary>
		/// Saved and loaded right after ChannelLoss404Value, and only under the same state
		/// condition. The reports show it on a difference row with DATUNONE and DATA_NA limits, so
		/// its limit cells stay empty.
		/// </summary>
		public float ChannelLoss404Deviation = DATA_NA;

		public int ChannelLoss2804Included = 0;
		public DATUAnalysis ChannelLoss2804Analysis = DATUAnalysis.DATULOSS;
		public float ChannelLoss2804Duration = 2500;
		public float ChannelLoss2804Pass = DATA_NA;
		public float ChannelLoss2804Marginal = DATA_NA;
		public TestParams.Filter ChannelLoss2804Filter = TestParams.Filter.Filter_C;
		public TestParams.TerminationMode ChannelLoss2804TermMode = TestParams.TerminationMode.TermMode_600_Ohms;
		public AutoTestState ChannelLoss2804State = AutoTestState.TestNotPerformed;
		public float ChannelLoss2804Value = DATA_NA;
		/// <summary>
		/// Paired with ChannelLoss2804Value in the record the same way the 404 Hz deviation is
		/// paired with its reading.
		/// </summary>
		public float ChannelLoss2804Deviation = DATA_NA;

		//INFO PARM RECEIVED BACK
		public int AnalysisIncluded = 0;
		/// <summary>
		/// Free text that the reports print only when AnalysisIncluded is non-zero, showing the
		/// localised N/A otherwise. SaveData stores it as 81 characters, truncated or NUL-padded.
		/// </summary>
		public string AnalysisValue;
		public int ActionIncluded = 0;
		/// <summary>
		/// Stored as 41 characters under the same Included rule as AnalysisValue.
		/// </summary>
		public string ActionValue;

		/// <summary>
		/// Has no Included flag: SaveData always writes its state after the channel-loss groups,
		/// followed by the int reading when the state is above zero. It counts toward
		/// OverallTestStatus, but no report row shows it.
		/// </summary>
		public AutoTestState DATUCommState = AutoTestState.TestNotPerformed;
		public int DATUCommValue = (int)DATA_NA;

		//GND RESIST SPLIT
		public int GndResistanceSPLCIncluded = 0;
		/// <summary>
		/// The split ground-resistance group is saved after the info strings. Its state and limits
		/// appear on the difference row only when GndResistanceAnalysis is DATUSPLC.
		/// </summary>
		public float GndResistanceSPLCPass = DATA_NA;
		public float GndResistanceSPLCMarginal = DATA_NA;
		public DATUAnalysis GndResistanceSPLCAnalysis = DATUAnalysis.DATUSPLC;
		public float GndResistanceSPLCDuration = 2500;
		public AutoTestState GndResistanceSPLCState = AutoTestState.TestNotPerformed;
		public float GndResistanceSPLCValue = DATA_NA;

		//LENGTH CBAL
		public int LengthCBALIncluded = 0;
		/// <summary>
		/// LengthCBALPass and LengthCBALMarginal print with the ≤ prefix and % suffix that DATUCBAL
		/// selects.
		/// </summary>
		public float LengthCBALPass = DATA_NA;
		public float LengthCBALMarginal = DATA_NA;
		public DATUAnalysis LengthCBALAnalysis = DATUAnalysis.DATUCBAL;
		public float LengthCBALDuration = 2500;
		public AutoTestState LengthCBALState = AutoTestState.TestNotPerformed;
		/// <summary>
		/// Holds a float percentage. GetPercentageString prints it with two decimals and a % sign,
		/// or N/A at DATA_NA.
		/// </summary>
		public float LengthCBALValue = DATA_NA;	//results - (string in percentage)

		//ISOLATOR
		public int IsolatorIncluded;
		/// <summary>
		/// Saved as 5 characters when IsolatorIncluded is non-zero. The Included fields in this
		/// block have no initialiser but still start at 0, as int fields do.
		/// </summary>
		public string IsolatorValue;

		//RINGER
		public int RingersIncluded;
		/// <summary>
		/// Ringers, like Isolator, occupies 5 characters in the record.
		/// </summary>
		public string RingersValue;

		//VER CODE
		public int VERCodeIncluded;
		/// <summary>
		/// Saved as 3 characters when VERCodeIncluded is non-zero.
		/// </summary>
		public string VERCodeValue;

		//DATU ERROR CODE
		public int DATUErrorCodeIncluded;
		/// <summary>
		/// Saved as 4 characters when DATUErrorCodeIncluded is non-zero.
		/// </summary>
		public string DATUErrorCodeValue;

		//LINETYPE
		public int LineTypeIncluded = 0;
		/// <summary>
		/// Saved as an Int32 when LineTypeIncluded is non-zero. The reports print the enum's
		/// description through EnumDescription.GetDescription, not its number.
		/// </summary>
		public LineTypeEnum LineTypeValue = LineTypeEnum.eUnknownLineType;

		#endregion Property and variables

		#region Methods
		/// <summary>
		/// given a float number return %value string
		/// When '-5000000' (DATA_NA) appears, return "N/A" in the local language
		/// </summary>
		public string GetPercentageString(float v)
		{
			string str = "";
			// Only an exact match with the sentinel prints N/A; any other value, negative ones
			// included, is formatted as a number.
			if (v == DATA_NA)
			{
				str = StringManager.GetString("IDS_BAT_CHARGE_NA");
			}
			else
			{
				// "F" gives the current culture's fixed-point form with two decimals, so 20
				// becomes "20.00%" and 12.5 becomes "12.50%".
				str = string.Format("{0}", v.ToString("F") + "%");
			}
			return str;
		}

		/// <summary>
		/// given a float number return value string in units
		/// When '-5000000' (DATA_NA) appears, return "N/A" in the local language
		/// </summary>
		public string GetValueString(float v)
		{
			string str = "";
			if (v == DATA_NA)
			{
				str = StringManager.GetString("IDS_BAT_CHARGE_NA");
			}
			else
			{
				// Same two-decimal "F" format, so 3 prints as "3.00". The reports use this for
				// volts, current, loss and other plain float readings.
				str = v.ToString("F");
			}
			return str;
		}

		/// <summary>
		/// given an integer return value string in units
		/// When '-5000000' (DATA_NA) appears, return "N/A" in the local language
		/// </summary>
		public string GetValueString(int v)
		{
			string str = "";
			// The int is promoted to float for the comparison, so (int)DATA_NA still matches.
			// Other ints print with default formatting, so 3 gives "3".
			if (v == DATA_NA)
			{
				str = StringManager.GetString("IDS_BAT_CHARGE_NA");
			}
			else
			{
				str = v.ToString();
			}
			return str;
		}

		/// <summary>
		/// Given a float number and analysis type, convert the number to a string with the appropriate sign
		/// When '-5000000' (DATA_NA) appears, return an empty string
		/// </summary>
		public string GetValueString(float v, DATUAnalysis analysis)
		{
			if (v == DATA_NA)
			{
				return "";
			}
			// "?" remains for any analysis the switch does not list, such as DATUNONE. The
			// difference rows pass DATUNONE only with DATA_NA limits, so the marker never reaches
			// them.
			string sign = "?";
			string suffix = "";

			switch (analysis)
			{
				case DATUAnalysis.DATULOSS:
					// DATULOSS wraps the limit in bars with ≤ inside, so 3 becomes "|≤3.00|".
					sign = "|\u2264";
					suffix = "|";
					break;

				// DATUTDNF gives a bare ≥ prefix, for example "≥1.00".
				case DATUAnalysis.DATUTDNF:
					sign = "\u2265";
					break;

				// These three analyses share the bare ≤ prefix, for example "≤5.00".
				case DATUAnalysis.DATUTUPF:
				case DATUAnalysis.DATULOD:
				case DATUAnalysis.DATUSPLC:
					sign = "\u2264";
					break;

				// DATUCBAL adds a percent suffix, so a limit of 10 prints as "≤10.00%".
				case DATUAnalysis.DATUCBAL:
					sign = "\u2264";
					suffix = "%";
					break;

				// DATUADNF mirrors DATULOSS with ≥, so 20 becomes "|≥20.00|".
				case DATUAnalysis.DATUADNF:
					sign = "|\u2265";
					suffix = "|";
					break;
			}
			// The number comes from the plain float overload, so it carries two decimals in the
			// current culture.
			return sign + GetValueString(v) + suffix;
		}

		/// <summary>
		/// Given an integer and analysis type, convert the number to a string with the appropriate sign
		/// When '-5000000' (DATA_NA) appears, return an empty string
		/// </summary>
		public string GetValueString(int v, DATUAnalysis analysis)
		{
			// Same sign table as the float version, for int values. Ints print without decimals,
			// so a DATULOSS limit of 3 gives "|≤3|".
			if (v == DATA_NA)
			{
				return "";
			}
			string sign = "?";
			string suffix = "";

			switch (analysis)
			{
				case DATUAnalysis.DATULOSS:
					sign = "|\u2264";
					suffix = "|";
					break;

				case DATUAnalysis.DATUTDNF:
					sign = "\u2265";
					break;

				case DATUAnalysis.DATUTUPF:
				case DATUAnalysis.DATULOD:
				case DATUAnalysis.DATUSPLC:
					sign = "\u2264";
					break;

				case DATUAnalysis.DATUCBAL:
					sign = "\u2264";
					suffix = "%";
					break;

				case DATUAnalysis.DATUADNF:
					sign = "|\u2265";
					suffix = "|";
					break;
			}
			return sign + GetValueString(v) + suffix;
		}

		//title, freq, value, state, pass, marginal, analysis
		private string GetTestString_csv(string s, string pair, float v, AutoTestState p, float fPass,
			float fMarginal, DATUAnalysis analysis)
		{
			// Builds one CSV row of six columns: title, pair or frequency label, reading (N/A at
			// DATA_NA), state text, pass limit, and marginal or hazard limit. Each limit gets its
			// analysis sign; the analysis itself is not a column.
			return string.Format("{0},{1},{2},{3},{4},{5}\r\n", s, pair, GetValueString(v), GetStatusString(p),
				GetValueString(fPass, analysis), GetValueString(fMarginal, analysis));
		}

		//title, freq, value, state, pass, marginal, analysis
		private string GetTestString_csv(string s, string pair, int v, AutoTestState p, float fPass,
			float fMarginal, DATUAnalysis analysis)
		{
			// Int variant for LoadCoilValue: the reading goes through the int formatter and the
			// limits through the float one.
			return string.Format("{0},{1},{2},{3},{4},{5}\r\n", s, pair, GetValueString(v), GetStatusString(p),
							GetValueString(fPass, analysis), GetValueString(fMarginal, analysis));

		}

		//title, freq, value, state, pass, marginal, analysis
		private string GetTestString_csv(string s, string pair, string v, AutoTestState p, float fPass,
			float fMarginal, DATUAnalysis analysis)
		{
			// Takes a reading already formatted by GetLeakage, GetResistance, the length
			// formatters or GetPercentageString, and inserts it unchanged.
			return string.Format("{0},{1},{2},{3},{4},{5}\r\n", s, pair, v, GetStatusString(p),
							GetValueString(fPass, analysis), GetValueString(fMarginal, analysis));
		}

		// Title, Freq, Val, Status, Pass Limit, Marginal Limit
		// For text format
		private string GetTestString_txt(string s, string s2, string s3, string s4, string s5, string s6)
		{
			// Fixed-width layout: a 40-character left-aligned title, then five 10-character
			// right-aligned columns. Longer texts are not cut and push the following columns to
			// the right.
			return string.Format("{0,-40} {1,10} {2,10} {3,10} {4,10} {5,10}\r\n", s, s2, s3, s4, s5, s6);
		}


		//title, freq, value, state, pass, marginal, analysis
		private string GetTestString_txt(string s, string pair, float v, AutoTestState p, float fPass,
			float fMarginal, DATUAnalysis analysis)
		{
			// Text counterpart of the float CSV row, feeding the same six values into the aligned
			// layout.
			return string.Format("{0,-40} {1,10} {2,10} {3,10} {4,10} {5,10}\r\n", s, pair, GetValueString(v),
				GetStatusString(p), GetValueString(fPass, analysis), GetValueString(fMarginal, analysis));
		}

		//title, freq, value, state, pass, marginal, analysis
		private string GetTestString_txt(string s, string pair, int v, AutoTestState p, float fPass,
			float fMarginal, DATUAnalysis analysis)
		{
			// Int variant, used for the load-coil row.
			return string.Format("{0,-40} {1,10} {2,10} {3,10} {4,10} {5,10}\r\n", s, pair, GetValueString(v),
				GetStatusString(p), GetValueString(fPass, analysis), GetValueString(fMarginal, analysis));
		}

		//title, freq, value, state, pass, marginal, analysis
		private string GetTestString_txt(string s, string pair, string v, AutoTestState p, float fPass,
			float fMarginal, DATUAnalysis analysis)
		{
			// Pre-formatted reading variant, used for the leakage, resistance, length and balance
			// rows.
			return string.Format("{0,-40} {1,10} {2,10} {3,10} {4,10} {5,10}\r\n", s, pair, v,
				GetStatusString(p), GetValueString(fPass, analysis), GetValueString(fMarginal, analysis));
		}

		/// <summary>
		/// Given a float number and analysis type, convert the number to an HTML string with the appropriate sign
		/// When '-5000000' (DATA_NA) appears, return an empty string
		/// </summary>
		private string GetHTMLValue(float v, DATUAnalysis analysis)
		{
			// HTML limit formatter. DATA_NA still gives an empty string, but the signs are HTML
			// entities, and the number comes from the plain float formatter.
			if (v == DATA_NA)
			{
				return "";
			}
			string sign = "?";
			string suffix = "";

			switch (analysis)
			{
				case DATUAnalysis.DATULOSS:
					// For DATULOSS both bars come before the number, so a limit of 3 renders as
					// "|&le;|3.00" with no closing bar.
					sign = "|&le;|";
					break;

				case DATUAnalysis.DATUTDNF:
					sign = "&ge;";
					break;

				case DATUAnalysis.DATUTUPF:
				case DATUAnalysis.DATULOD:
				case DATUAnalysis.DATUSPLC:
					sign = "&le;";
					break;

				case DATUAnalysis.DATUCBAL:
					sign = "&le;";
					// &#37; is the percent sign written as a character reference.
					suffix = "&#37;";
					break;

				// DATUADNF likewise puts both bars before the number, for example "|&ge;|20.00".
				case DATUAnalysis.DATUADNF:
					sign = "|&ge;|";
					break;
			}
			return sign + GetValueString(v) + suffix;
		}

		// Title, Freq, Val, Status, Pass Limit, Marginal Limit
		// For html format
		private string GetHtmlLine(string n, string p, string v, AutoTestState s, float fPass,
			float fMarginal, DATUAnalysis analysis)
		{
			//handling of null strings when rendering as html string
			if (n == null || n.Length == 0)
				n = "&nbsp;";

			// An empty or null title or pair becomes &nbsp; so the cell is not empty. The reading
			// text v is inserted exactly as given, with no such substitution.
			if (p == null || p.Length == 0)
				p = "&nbsp;";

			//HTML string
			string str = string.Format("<tr>\r\n<td>{0}</td>\r\n<td align=\"center\">{1}</td>\r\n" +
				"<td align=\"center\">{2}</td><td align=\"center\">{3}</td><td align=\"center\">{4}</td>" +
				"<td align=\"center\">{5}</td>\r\n",
				n, p, v, GetHtmlStatusString(s), GetHTMLValue(fPass, analysis), GetHTMLValue(fMarginal, analysis));
			// The status cell markup, including its own cell tags, comes from GetHtmlStatusString.
			// The limit cells come from GetHTMLValue.
			return str;
		}

		// Title, Freq, Val, Status, Pass Limit, Marginal Limit
		// For html format
		private string GetHtmlLine(string n, string p, int v, AutoTestState s, float fPass,
			float fMarginal, DATUAnalysis analysis)
		{
			//handling of null strings when rendering as html string
			if (n == null || n.Length == 0)
				n = "&nbsp;";

			// Same empty-to-&nbsp; rule as the string row variant.
			if (p == null || p.Length == 0)
				p = "&nbsp;";

			// The int reading is inserted raw, so the sentinel is checked here: DATA_NA becomes
			// the localised N/A text, and other values print with default int formatting.
			if (v == DATA_NA)
			{
				//HTML string
				string str = string.Format("<tr>\r\n<td>{0}</td>\r\n<td align=\"center\">{1}</td>\r\n" +
					"<td align=\"center\">{2}</td><td align=\"center\">{3}</td><td align=\"center\">{4}</td>" +
					"<td align=\"center\">{5}</td>\r\n",
					n, p, StringManager.GetString("IDS_BAT_CHARGE_NA"), GetHtmlStatusString(s), GetHTMLValue(fPass, analysis), GetHTMLValue(fMarginal, analysis));
				return str;
			}
			else
			{
				//HTML string
				string str = string.Format("<tr>\r\n<td>{0}</td>\r\n<td align=\"center\">{1}</td>\r\n" +
				"<td align=\"center\">{2}</td><td align=\"center\">{3}</td><td align=\"center\">{4}</td>" +
				"<td align=\"center\">{5}</td>\r\n",
				n, p, v, GetHtmlStatusString(s), GetHTMLValue(fPass, analysis), GetHTMLValue(fMarginal, analysis));
				return str;
			}
		}

		// Title, Freq, Val, Status, Pass Limit, Marginal Limit
		// For html format
		private string GetHtmlLine(string n, string p, float v, AutoTestState s, float fPass,
			float fMarginal, DATUAnalysis analysis)
		{
			//handling of null strings when rendering as html string
			if (n == null || n.Length == 0)
				n = "&nbsp;";

			if (p == null || p.Length == 0)
				p = "&nbsp;";

			// Float rows show DATA_NA as the localised N/A text and every other value through
			// "0.##". So 12 prints as "12" and 12.346 as "12.35", unlike the two-decimal "F"
			// format used in the CSV and text reports.
			if (v == DATA_NA)
			{
				//HTML string
				string str = string.Format("<tr>\r\n<td>{0}</td>\r\n<td align=\"center\">{1}</td>\r\n" +
					"<td align=\"center\">{2}</td><td align=\"center\">{3}</td><td align=\"center\">{4}</td>" +
					"<td align=\"center\">{5}</td>\r\n",
					n, p, StringManager.GetString("IDS_BAT_CHARGE_NA"), GetHtmlStatusString(s), GetHTMLValue(fPass, analysis), GetHTMLValue(fMarginal, analysis));
				return str;
			}
			else
			{
				//HTML string
				string str = string.Format("<tr>\r\n<td>{0}</td>\r\n<td align=\"center\">{1}</td>\r\n" +
				"<td align=\"center\">{2}</td><td align=\"center\">{3}</td><td align=\"center\">{4}</td>" +
				"<td align=\"center\">{5}</td>\r\n",
				n, p, v.ToString("0.##"), GetHtmlStatusString(s), GetHTMLValue(fPass, analysis), GetHTMLValue(fMarginal, analysis));
				return str;
			}
		}

		public string GetStatusString(AutoTestState p)
		{
			// Delegates to Utility.AutoTestStateText, so the CSV and text reports, and the
			// coloured HTML cells, all share one wording for each state.
			return Utility.AutoTestStateText(p);
		}

		private string GetMonthOfYear(int month)
		{
			// Maps 1 to 12 onto the IDS_SD_MONTH_1 to IDS_SD_MONTH_12 resource keys. Any other
			// number, 0 included, returns the IDS_SD_INVALID text.
			switch (month)
			{
				case 1:
					return StringManager.GetString("IDS_SD_MONTH_1");
				case 2:
					return StringManager.GetString("IDS_SD_MONTH_2");
				case 3:
					return StringManager.GetString("IDS_SD_MONTH_3");
				case 4:
					return StringManager.GetString("IDS_SD_MONTH_4");
				case 5:
					return StringManager.GetString("IDS_SD_MONTH_5");
				case 6:
					return StringManager.GetString("IDS_SD_MONTH_6");
				case 7:
					return StringManager.GetString("IDS_SD_MONTH_7");
				case 8:
					return StringManager.GetString("IDS_SD_MONTH_8");
				case 9:
					return StringManager.GetString("IDS_SD_MONTH_9");
				case 10:
					return StringManager.GetString("IDS_SD_MONTH_10");
				case 11:
					return StringManager.GetString("IDS_SD_MONTH_11");
				case 12:
					return StringManager.GetString("IDS_SD_MONTH_12");
				default:
					return StringManager.GetString("IDS_SD_INVALID");
			}
		}

		/// <summary>
		/// Returns the Test data header and values in CSV format
		/// </summary>
		public string CsvString()
		{
			// Builds the CSV in three parts: label,value rows padded to four columns, two results
			// tables each under its own header row, and a closing overall-status row. Row order
			// and branch choices match ToString and HtmlString, so a change to one report needs
			// the same change in the other two.
			StringBuilder sb = new StringBuilder();

			#region CSV headers

			// Header rows put a label and a value in the first two columns and pad with two empty
			// columns. The date and time come from dateTime in the current culture's short
			// formats.
			sb.Append(StringManager.GetString("IDS_HDR_TEST") + " ," + testId + ",,\r\n");
			sb.Append(StringManager.GetString("IDS_SD_SCRIPT_NAME") + " ," + scriptName + ",,\r\n");
			sb.Append(StringManager.GetString("IDS_SD_DATE") + " ," + dateTime.ToShortDateString() + ",,\r\n");
			sb.Append(StringManager.GetString("IDS_SD_TIME") + " ," + dateTime.ToShortTimeString() + ",,\r\n");
			// From here several labels are fixed English text rather than resource keys. Values
			// are concatenated as they are, so a null string gives an empty cell and bools print
			// as True or False.
			sb.Append("Customer Name" + " ," + CustomerName + ",,\r\n");
			sb.Append("Login Time" + " ," + LoginTime + ",,\r\n");
			sb.Append("Caller ID" + " ," + CallerID + ",,\r\n");
			sb.Append("Technician ID" + " ," + TechnicianID + ",,\r\n");
			sb.Append("F1 Gauge" + " ," + F1Gauge + ",,\r\n");
			sb.Append("F2 Gauge" + " ," + F2Gauge + ",,\r\n");
			sb.Append("Metric?" + " ," + MetricFlag + ",,\r\n");
			sb.Append("50Hz?" + " ," + FiftyHzFlag + ",,\r\n");
			sb.Append("NMBF" + " ," + NMBF + ",,\r\n");
			sb.Append("NLBF" + " ," + NLBF + ",,\r\n");
			sb.Append("NFKMUT" + " ," + NFKMUT + ",,\r\n");
			sb.Append("NFKTR" + " ," + NFKTR + ",,\r\n");
			sb.Append("NFKGND" + " ," + NFKGND + ",,\r\n");
			sb.Append("MAXCAB" + " ," + MIXCAB + ",,\r\n");
			sb.Append("F1DPO" + " ," + F1DPO + ",,\r\n");
			sb.Append("F2DPO" + " ," + F2DPO + ",,\r\n");
			sb.Append("F1VPROP" + " ," + F1VPROP + ",,\r\n");
			sb.Append("F2VPROP" + " ," + F2VPROP + ",,\r\n");
			sb.Append("CAPM" + " ," + CAPM + ",,\r\n");
			sb.Append("CAPG" + " ," + CAPG + ",,\r\n");
			sb.Append("0dBm Tones?" + " ," + MilliwattTones + ",,\r\n");
			// Each optional info string prints the localised N/A when its Included flag is 0, and
			// its stored text otherwise.
			sb.Append("Analysis" + " ," + (AnalysisIncluded == 0 ? StringManager.GetString("IDS_BAT_CHARGE_NA") : AnalysisValue) + ",,\r\n");
			sb.Append("Action" + " ," + (ActionIncluded == 0 ? StringManager.GetString("IDS_BAT_CHARGE_NA") : ActionValue) + ",,\r\n");
			sb.Append("Isolator" + " ," + (IsolatorIncluded == 0 ? StringManager.GetString("IDS_BAT_CHARGE_NA") : IsolatorValue) + ",,\r\n");
			sb.Append("Ringers" + " ," + (RingersIncluded == 0 ? StringManager.GetString("IDS_BAT_CHARGE_NA") : RingersValue) + ",,\r\n");
			sb.Append("VER Code" + " ," + (VERCodeIncluded == 0 ? StringManager.GetString("IDS_BAT_CHARGE_NA") : VERCodeValue) + ",,\r\n");
			sb.Append("DATU Error Code" + " ," + (DATUErrorCodeIncluded == 0 ? StringManager.GetString("IDS_BAT_CHARGE_NA") : DATUErrorCodeValue) + ",,\r\n");
			// The line type prints the enum's description text rather than its numeric value.
			sb.Append("Line Type" + " ," + (LineTypeIncluded == 0 ? StringManager.GetString("IDS_BAT_CHARGE_NA") : EnumDescription.GetDescription(LineTypeValue) ) + ",,\r\n");

			// The first table's last column is headed with the hazard label, because the six
			// pretest volts rows pass their hazard limit in the marginal slot.
			sb.Append(StringManager.GetString("IDS_HDR_TEST") + "," + StringManager.GetString("IDS_TEST_PAIR") + "," + StringManager.GetString("IDS_HDR_VAL") +
					"," + StringManager.GetString("IDS_HDR_STATUS") + "," + StringManager.GetString("IDS_SCRIPT_PASS") + "," + 
					StringManager.GetString("IDS_SCRIPT_HAZARD") + "\r\n");

			#endregion

			// Pretest AC rows use the fixed DATUTUPF analysis rather than a stored one, so their
			// limits print with a bare ≤.
			sb.Append(GetTestString_csv("Pretest " + StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"),
				PretestACVoltsTRValue, PretestACVoltsTRState, PretestACVoltsPass, PretestACVoltsHazard,
				DATUAnalysis.DATUTUPF));
			sb.Append(GetTestString_csv("Pretest " + StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"),
				PretestACVoltsTGValue, PretestACVoltsTGState, PretestACVoltsPass, PretestACVoltsHazard,
				DATUAnalysis.DATUTUPF));
			sb.Append(GetTestString_csv("Pretest " + StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"),
				PretestACVoltsRGValue, PretestACVoltsRGState, PretestACVoltsPass, PretestACVoltsHazard,
				DATUAnalysis.DATUTUPF));
			// Pretest DC rows use the fixed DATUADNF analysis, so their limits print inside |≥ … |
			// bars.
			sb.Append(GetTestString_csv("Pretest " + StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"),
				PretestDCVoltsTRValue, PretestDCVoltsTRState, PretestDCVoltsPass, PretestDCVoltsHazard,
				DATUAnalysis.DATUADNF));
			sb.Append(GetTestString_csv("Pretest " + StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"),
				PretestDCVoltsTGValue, PretestDCVoltsTGState, PretestDCVoltsPass, PretestDCVoltsHazard,
				DATUAnalysis.DATUADNF));
			sb.Append(GetTestString_csv("Pretest " + StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"),
				PretestDCVoltsRGValue, PretestDCVoltsRGState, PretestDCVoltsPass, PretestDCVoltsHazard,
				DATUAnalysis.DATUADNF));

			// Second header row: from here on, the last column holds the marginal limit.
			sb.Append(StringManager.GetString("IDS_HDR_TEST") + "," + StringManager.GetString("IDS_TEST_PAIR") + "," + StringManager.GetString("IDS_HDR_VAL") +
					"," + StringManager.GetString("IDS_HDR_STATUS") + "," + StringManager.GetString("IDS_SCRIPT_PASS") + "," + 
					StringManager.GetString("IDS_MARGINAL") + "\r\n");

			// The pretest loop-current row also uses a fixed DATUADNF analysis. The rows after it
			// take each test's stored analysis field.
			sb.Append(GetTestString_csv("Pretest " + StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_TR"),
				PretestLoopCurrentTRValue, PretestLoopCurrentTRState, PretestLoopCurrentPassTR, PretestLoopCurrentMarginalTR,
				DATUAnalysis.DATUADNF));
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"),
				ACVoltsTRValue, ACVoltsTRState, ACVoltsPass, ACVoltsMarginal, ACVoltsAnalysis));
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"),
				ACVoltsTGValue, ACVoltsTGState, ACVoltsPass, ACVoltsMarginal, ACVoltsAnalysis));
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"),
				ACVoltsRGValue, ACVoltsRGState, ACVoltsPass, ACVoltsMarginal, ACVoltsAnalysis));
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"),
				DCVoltsTRValue, DCVoltsTRState, DCVoltsPass, DCVoltsMarginal, DCVoltsAnalysis));
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"),
				DCVoltsTGValue, DCVoltsTGState, DCVoltsPass, DCVoltsMarginal, DCVoltsAnalysis));
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"),
				DCVoltsRGValue, DCVoltsRGState, DCVoltsPass, DCVoltsMarginal, DCVoltsAnalysis));
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_TR"),
				LoopCurrentTRValue, LoopCurrentTRState, LoopCurrentPass, LoopCurrentMarginal, LoopCurrentAnalysis));

			// Leakage readings go through GetLeakage with isCsv set to true, so the unit is the
			// localised IDS_SD_OHMS word rather than Ω. ToString and HtmlString pass true as well.
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_TR"),
				GetLeakage(LeakageTRNormalValue, true), LeakageTRNormalState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_TR"),
				GetLeakage(LeakageTRReverseValue, true), LeakageTRReverseState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_TG"),
				GetLeakage(LeakageTGNormalValue, true), LeakageTGNormalState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_TG"),
				GetLeakage(LeakageTGReverseValue, true), LeakageTGReverseState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_RG"),
				GetLeakage(LeakageRGNormalValue, true), LeakageRGNormalState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_RG"),
				GetLeakage(LeakageRGReverseValue, true), LeakageRGReverseState, LeakagePass, LeakageMarginal, LeakageAnalysis));

			// Resistance readings are formatted by GetResistance with the same localised unit
			// word.
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TR"),
				GetResistance(LoopResistanceTRValue, true), LoopResistanceTRState, LoopResistancePass, LoopResistanceMarginal, LoopResistanceAnalysis));
			// With a split analysis, the TG and RG rows show only readings, with state
			// TestNotPerformed and blank limits. The difference row carries the GndResistanceSPLC
			// state and limits.
			if (GndResistanceAnalysis == DATUAnalysis.DATUSPLC)
			{
				sb.Append(GetTestString_csv(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TG"),
					GetResistance(GndResistanceTGValue, true), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, GndResistanceAnalysis));
				sb.Append(GetTestString_csv(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_RG"),
					GetResistance(GndResistanceRGValue, true), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, GndResistanceAnalysis));
				sb.Append(GetTestString_csv(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetString("IDS_DIFF"),
					GetResistance(GndResistanceSPLCValue, true), GndResistanceSPLCState, GndResistanceSPLCPass, GndResistanceSPLCMarginal, GndResistanceSPLCAnalysis));
			}
			else
			{
				// Otherwise the TG and RG rows carry their own states and the shared ground
				// limits, and the difference row shows only the split reading.
				sb.Append(GetTestString_csv(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TG"),
					GetResistance(GndResistanceTGValue, true), GndResistanceTGState, GndResistancePass, GndResistanceMarginal, GndResistanceAnalysis));
				sb.Append(GetTestString_csv(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_RG"),
					GetResistance(GndResistanceRGValue, true), GndResistanceRGState, GndResistancePass, GndResistanceMarginal, GndResistanceAnalysis));
				sb.Append(GetTestString_csv(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetString("IDS_DIFF"),
					GetResistance(GndResistanceSPLCValue, true), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, GndResistanceAnalysis));
			}

			// Under DATUCBAL the three length rows show only distances, and the
			// capacitance-balance row carries the LengthCBAL state and limits. Each length title
			// appends the default length unit from SidekickDesktopSettings.
			if (LengthAnalysis == DATUAnalysis.DATUCBAL)
			{
				// TR divides by TRCapPerMile and TG/RG by TGRGCapPerMile. AppendUnits is false, so
				// each cell is a whole number in the default unit, with the unit shown only in the
				// title.
				sb.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TR"),
					GetTRLengthString(LengthTRValue, false), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, LengthAnalysis));
				sb.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TG"),
					GetTGRGLengthString(LengthTGValue, false), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, LengthAnalysis));
				sb.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_RG"),
					GetTGRGLengthString(LengthRGValue, false), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, LengthAnalysis));
				// The balance row has no pair label, and its percentage comes from
				// GetPercentageString.
				sb.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_CAPBAL"), "",
					GetPercentageString(LengthCBALValue), LengthCBALState, LengthCBALPass, LengthCBALMarginal, LengthCBALAnalysis));
			}
			else
			{
				// Without DATUCBAL the length rows take LengthTRState, LengthTGState,
				// LengthRGState and the length limits. The balance row then shows only the stored
				// percentage, and its DATA_NA limits print empty.
				sb.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TR"),
					GetTRLengthString(LengthTRValue, false), LengthTRState, LengthPass, LengthMarginal, LengthAnalysis));
				sb.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TG"),
					GetTGRGLengthString(LengthTGValue, false), LengthTGState, LengthPass, LengthMarginal, LengthAnalysis));
				sb.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_RG"),
					GetTGRGLengthString(LengthRGValue, false), LengthRGState, LengthPass, LengthMarginal, LengthAnalysis));
				sb.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_CAPBAL"), "",
					GetPercentageString(LengthCBALValue), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, LengthAnalysis));
			}

			// Circuit and channel rows have no pair label. Their readings are plain floats,
			// printed with two decimals or as N/A.
			sb.Append(GetTestString_csv("Circuit " + StringManager.GetString("IDS_SCRIPT_LOSS"), "",
				CircuitLossValue, CircuitLossState, CircuitLossPass, CircuitLossMarginal, CircuitLossAnalysis));
			sb.Append(GetTestString_csv("Circuit " + StringManager.GetString("IDS_SCRIPT_NOISE"), "",
				CircuitNoiseValue, CircuitNoiseState, CircuitNoisePass, CircuitNoiseMarginal, CircuitNoiseAnalysis));
			sb.Append(GetTestString_csv("Circuit " + StringManager.GetString("IDS_SCRIPT_PI"), "",
				CircuitPIValue, CircuitPIState, CircuitPIPass, CircuitPIMarginal, CircuitPIAnalysis));
			sb.Append(GetTestString_csv("Circuit " + StringManager.GetString("IDS_SCRIPT_LONGBAL"), "",
				CircuitLongBalValue, CircuitLongBalState, CircuitLongBalPass, CircuitLongBalMarginal, CircuitLongBalAnalysis));
			// "Soak" is a fixed English title, not a resource key.
			sb.Append(GetTestString_csv("Soak", "", SoakValue, SoakState, SoakPass, SoakMarginal, SoakAnalysis));
			// LoadCoilValue is an int, so this row goes through the int overload.
			sb.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LC"), "", LoadCoilValue, LoadCoilState, LoadCoilPass, LoadCoilMarginal, LoadCoilAnalysis));
			sb.Append(GetTestString_csv("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), "", ChannelLossValue, ChannelLossState,
				ChannelLossPass, ChannelLossMarginal, ChannelLossAnalysis));
			sb.Append(GetTestString_csv("Channel " + StringManager.GetString("IDS_SCRIPT_NOISE"), "", ChannelNoiseValue, ChannelNoiseState,
				ChannelNoisePass, ChannelNoiseMarginal, ChannelNoiseAnalysis));
			sb.Append(GetTestString_csv("Channel " + StringManager.GetString("IDS_SCRIPT_PI"), "", ChannelPIValue, ChannelPIState,
				ChannelPIPass, ChannelPIMarginal, ChannelPIAnalysis));
			sb.Append(GetTestString_csv("Channel " + StringManager.GetString("IDS_SCRIPT_LONGBAL"), "", ChannelLongBalValue, ChannelLongBalState,
				ChannelLongBalPass, ChannelLongBalMarginal, ChannelLongBalAnalysis));
			sb.Append(GetTestString_csv("Channel Conversion Loss", "", ChannelLongConvLossValue, ChannelLongConvLossState, ChannelLongConvLossPass,
				ChannelLongConvLossMarginal, ChannelLongConvLossAnalysis));

			// The frequency labels 2204Hz, 404Hz and 2804Hz go in the pair column.
			sb.Append(GetTestString_csv("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), "2204Hz", ChannelLoss2204Value, 
				ChannelLoss2204State, ChannelLoss2204Pass, ChannelLoss2204Marginal, ChannelLoss2204Analysis));
			sb.Append(GetTestString_csv("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), "404Hz", ChannelLoss404Value, ChannelLoss404State,
				ChannelLoss404Pass, ChannelLoss404Marginal, ChannelLoss404Analysis));
			// Deviation rows carry no state and no limits. DATUNONE does no harm here because both
			// limits are DATA_NA and print as empty strings.
			sb.Append(GetTestString_csv("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), StringManager.GetString("IDS_DIFF"),
				ChannelLoss404Deviation, AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, DATUAnalysis.DATUNONE));
			sb.Append(GetTestString_csv("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), "2804Hz", ChannelLoss2804Value,
				ChannelLoss2804State, ChannelLoss2804Pass, ChannelLoss2804Marginal, ChannelLoss2804Analysis));
			sb.Append(GetTestString_csv("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), StringManager.GetString("IDS_DIFF"),
				ChannelLoss2804Deviation, AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, DATUAnalysis.DATUNONE));

			// An empty row separates the results from the overall status, which then sits in the
			// fourth, status, column.
			sb.Append(",,,\r\n");
			sb.Append(StringManager.GetString("IDS_SD_OVERALL_STATUS") + ",,," + OverallStatusText() + "\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// Returns the AUTOTEST Results in a format easy to read
		/// </summary>
		public override string ToString()
		{
			// Plain-text report: a block of 30-column label/value lines, then the same two results
			// tables as CsvString in the fixed-width layout, and finally the overall status
			// between rule lines.
			StringBuilder sb = new StringBuilder();
			sb.Append("\r\n");
			sb.Append("=========================================================================\r\n");
			sb.Append(StringManager.GetString("IDS_SD_AUTOTEST_RESULT") + " :\r\n");
			// Localised labels come from GetStringWithColon. The fixed English labels carry their
			// own colon, except a few that have none.
			sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_HDR_TEST"), testId));
			sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_SCRIPT_NAME"), scriptName));
			// The date line prints the full dateTime, unlike CsvString's short date; the next line
			// repeats the time in short form.
			sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_DATE"), dateTime.ToString()));
			sb.Append(string.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_TIME"), dateTime.ToShortTimeString()));
			sb.Append(string.Format("{0,-30} {1}\r\n", "Customer Name", CustomerName));
			sb.Append(string.Format("{0,-30} {1}\r\n", "Login Time:", LoginTime));
			sb.Append(string.Format("{0,-30} {1}\r\n", "Caller ID:", CallerID));
			sb.Append(string.Format("{0,-30} {1}\r\n", "Technician ID:", TechnicianID));
			sb.Append(string.Format("{0,-30} {1}\r\n", "F1 Gauge:", F1Gauge));
			sb.Append(string.Format("{0,-30} {1}\r\n", "F2 Gauge:", F2Gauge));
			sb.Append(string.Format("{0,-30} {1}\r\n", "Metric?:", MetricFlag));
			sb.Append(string.Format("{0,-30} {1}\r\n", "50Hz?:", FiftyHzFlag));
			sb.Append(string.Format("{0,-30} {1}\r\n", "NMBF:", NMBF));
			sb.Append(string.Format("{0,-30} {1}\r\n", "NLBF:", NLBF));
			sb.Append(string.Format("{0,-30} {1}\r\n", "NFKMUT:", NFKMUT));
			sb.Append(string.Format("{0,-30} {1}\r\n", "NFKTR:", NFKTR));
			sb.Append(string.Format("{0,-30} {1}\r\n", "NFKGND:", NFKGND));
			sb.Append(string.Format("{0,-30} {1}\r\n", "MIXCAB:", MIXCAB));
			sb.Append(string.Format("{0,-30} {1}\r\n", "F1DPO:", F1DPO));
			sb.Append(string.Format("{0,-30} {1}\r\n", "F2DPO:", F2DPO));
			sb.Append(string.Format("{0,-30} {1}\r\n", "F1VPROP:", F1VPROP));
			sb.Append(string.Format("{0,-30} {1}\r\n", "F2VPROP:", F2VPROP));
			sb.Append(string.Format("{0,-30} {1}\r\n", "CAPM:", CAPM));
			sb.Append(string.Format("{0,-30} {1}\r\n", "CAPG:", CAPG));
			sb.Append(string.Format("{0,-30} {1}\r\n", "0dBm Tones?:", MilliwattTones));

			// The optional info lines follow the same N/A-when-not-included rule as CsvString.
			sb.Append(string.Format("{0,-30} {1}\r\n", "Analysis", (AnalysisIncluded == 0 ? StringManager.GetString("IDS_BAT_CHARGE_NA") : AnalysisValue)));
			sb.Append(string.Format("{0,-30} {1}\r\n", "Action", (ActionIncluded == 0 ? StringManager.GetString("IDS_BAT_CHARGE_NA") : ActionValue)));
			sb.Append(string.Format("{0,-30} {1}\r\n", "Isolator", (IsolatorIncluded == 0 ? StringManager.GetString("IDS_BAT_CHARGE_NA") : IsolatorValue)));
			sb.Append(string.Format("{0,-30} {1}\r\n", "Ringers", (RingersIncluded == 0 ? StringManager.GetString("IDS_BAT_CHARGE_NA") : RingersValue)));
			sb.Append(string.Format("{0,-30} {1}\r\n", "VER Code", (VERCodeIncluded == 0 ? StringManager.GetString("IDS_BAT_CHARGE_NA") : VERCodeValue)));
			sb.Append(string.Format("{0,-30} {1}\r\n", "DATU Error Code", (DATUErrorCodeIncluded == 0 ? StringManager.GetString("IDS_BAT_CHARGE_NA") : DATUErrorCodeValue)));
			sb.Append(string.Format("{0,-30} {1}\r\n", "Line Type", (LineTypeIncluded == 0 ? StringManager.GetString("IDS_BAT_CHARGE_NA") : EnumDescription.GetDescription(LineTypeValue))));

			sb.Append("-------------------------------------------------------------------------\r\n");

			//headers for pretest values
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_HDR_TEST"), StringManager.GetString("IDS_TEST_PAIR"), StringManager.GetString("IDS_HDR_VAL"),
				StringManager.GetString("IDS_HDR_STATUS"), StringManager.GetString("IDS_SCRIPT_PASS"), StringManager.GetString("IDS_SCRIPT_HAZARD")));
			sb.Append("\r\n");

			//Pretest section
			sb.Append(GetTestString_txt("Pretest " + StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"), 
				PretestACVoltsTRValue, PretestACVoltsTRState, PretestACVoltsPass, PretestACVoltsHazard, DATUAnalysis.DATUTUPF));
			sb.Append(GetTestString_txt("Pretest " + StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"),
				PretestACVoltsTGValue, PretestACVoltsTGState, PretestACVoltsPass, PretestACVoltsHazard, DATUAnalysis.DATUTUPF));
			sb.Append(GetTestString_txt("Pretest " + StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"),
				PretestACVoltsRGValue, PretestACVoltsRGState, PretestACVoltsPass, PretestACVoltsHazard, DATUAnalysis.DATUTUPF));
			sb.Append(GetTestString_txt("Pretest " + StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"),
				PretestDCVoltsTRValue, PretestDCVoltsTRState, PretestDCVoltsPass, PretestDCVoltsHazard, DATUAnalysis.DATUADNF));
			sb.Append(GetTestString_txt("Pretest " + StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"),
				PretestDCVoltsTGValue, PretestDCVoltsTGState, PretestDCVoltsPass, PretestDCVoltsHazard, DATUAnalysis.DATUADNF));
			sb.Append(GetTestString_txt("Pretest " + StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"),
				PretestDCVoltsRGValue, PretestDCVoltsRGState, PretestDCVoltsPass, PretestDCVoltsHazard, DATUAnalysis.DATUADNF));
			sb.Append("\r\n");
			// The second header switches the last column to the marginal label, as in CsvString.
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_HDR_TEST"), StringManager.GetString("IDS_TEST_PAIR"), StringManager.GetString("IDS_HDR_VAL"),
				StringManager.GetString("IDS_HDR_STATUS"), StringManager.GetString("IDS_SCRIPT_PASS"), StringManager.GetString("IDS_MARGINAL")));
			sb.Append(GetTestString_txt("Pretest " + StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_TR"),
				PretestLoopCurrentTRValue, PretestLoopCurrentTRState, PretestLoopCurrentPassTR, PretestLoopCurrentMarginalTR, DATUAnalysis.DATUADNF));

			//AC Voltage section
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"), 
				ACVoltsTRValue, ACVoltsTRState, ACVoltsPass, ACVoltsMarginal, ACVoltsAnalysis));
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"),
				ACVoltsTGValue, ACVoltsTGState, ACVoltsPass, ACVoltsMarginal, ACVoltsAnalysis));
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"),
				ACVoltsRGValue, ACVoltsRGState, ACVoltsPass, ACVoltsMarginal, ACVoltsAnalysis));

			// DC Voltage section
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"),
				DCVoltsTRValue, DCVoltsTRState, DCVoltsPass, DCVoltsMarginal, DCVoltsAnalysis));
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"),
				DCVoltsTGValue, DCVoltsTGState, DCVoltsPass, DCVoltsMarginal, DCVoltsAnalysis));
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"),
				DCVoltsRGValue, DCVoltsRGState, DCVoltsPass, DCVoltsMarginal, DCVoltsAnalysis));
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_TR"),
				LoopCurrentTRValue, LoopCurrentTRState, LoopCurrentPass, LoopCurrentMarginal, LoopCurrentAnalysis));

			// Leakage and resistance rows use the pre-formatted string overload; the branches
			// below repeat CsvString's structure exactly.
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_TR"),
				GetLeakage(LeakageTRNormalValue, true), LeakageTRNormalState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_TR"),
				GetLeakage(LeakageTRReverseValue, true), LeakageTRReverseState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_TG"),
				GetLeakage(LeakageTGNormalValue, true), LeakageTGNormalState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_TG"),
				GetLeakage(LeakageTGReverseValue, true), LeakageTGReverseState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_RG"),
				GetLeakage(LeakageRGNormalValue, true), LeakageRGNormalState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_RG"),
				GetLeakage(LeakageRGReverseValue, true), LeakageRGReverseState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TR"),
				GetResistance(LoopResistanceTRValue, true), LoopResistanceTRState, LoopResistancePass, LoopResistanceMarginal, LoopResistanceAnalysis));
			// Same split-ground branching as CsvString: the analysis decides which rows carry a
			// state and limits.
			if (GndResistanceAnalysis == DATUAnalysis.DATUSPLC)
			{
				sb.Append(GetTestString_txt(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TG"), GetResistance(GndResistanceTGValue, true),
					AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, GndResistanceAnalysis));
				sb.Append(GetTestString_txt(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_RG"), GetResistance(GndResistanceRGValue, true),
					AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, GndResistanceAnalysis));
				sb.Append(GetTestString_txt(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetString("IDS_DIFF"),
					GetResistance(GndResistanceSPLCValue, true), GndResistanceSPLCState, GndResistanceSPLCPass, GndResistanceSPLCMarginal, GndResistanceSPLCAnalysis));
			}
			else
			{
				sb.Append(GetTestString_txt(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TG"), 
					GetResistance(GndResistanceTGValue, true), GndResistanceTGState, GndResistancePass, GndResistanceMarginal, GndResistanceAnalysis));
				sb.Append(GetTestString_txt(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_RG"), 
					GetResistance(GndResistanceRGValue, true), GndResistanceRGState, GndResistancePass, GndResistanceMarginal, GndResistanceAnalysis));
				sb.Append(GetTestString_txt(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetString("IDS_DIFF"),
					GetResistance(GndResistanceSPLCValue, true), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, GndResistanceAnalysis));
			}
			// Same capacitance-balance branching as CsvString.
			if (LengthAnalysis == DATUAnalysis.DATUCBAL)
			{
				sb.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TR"),
					GetTRLengthString(LengthTRValue, false), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, LengthAnalysis));
				sb.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TG"),
					GetTGRGLengthString(LengthTGValue, false), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, LengthAnalysis));
				sb.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_RG"),
					GetTGRGLengthString(LengthRGValue, false), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, LengthAnalysis));
				sb.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_CAPBAL"), "",
					GetPercentageString(LengthCBALValue), LengthCBALState, LengthCBALPass, LengthCBALMarginal, LengthCBALAnalysis));
			}
			else
			{
				sb.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TR"),
					GetTRLengthString(LengthTRValue, false), LengthTRState, LengthPass, LengthMarginal, LengthAnalysis));
				sb.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TG"),
					GetTGRGLengthString(LengthTGValue, false), LengthTGState, LengthPass, LengthMarginal, LengthAnalysis));
				sb.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_RG"),
					GetTGRGLengthString(LengthRGValue, false), LengthRGState, LengthPass, LengthMarginal, LengthAnalysis));
				sb.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_CAPBAL"), "",
					GetPercentageString(LengthCBALValue), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, LengthAnalysis));
			}

			sb.Append(GetTestString_txt("Circuit " + StringManager.GetString("IDS_SCRIPT_LOSS"), "",
				CircuitLossValue, CircuitLossState, CircuitLossPass, CircuitLossMarginal, CircuitLossAnalysis));
			sb.Append(GetTestString_txt("Circuit " + StringManager.GetString("IDS_SCRIPT_NOISE"), "",
				CircuitNoiseValue, CircuitNoiseState, CircuitNoisePass, CircuitNoiseMarginal, CircuitNoiseAnalysis));
			sb.Append(GetTestString_txt("Circuit " + StringManager.GetString("IDS_SCRIPT_PI"), "",
				CircuitPIValue, CircuitPIState, CircuitPIPass, CircuitPIMarginal, CircuitPIAnalysis));
			sb.Append(GetTestString_txt("Circuit " + StringManager.GetString("IDS_SCRIPT_LONGBAL"), "",
				CircuitLongBalValue, CircuitLongBalState, CircuitLongBalPass, CircuitLongBalMarginal, CircuitLongBalAnalysis));
			sb.Append(GetTestString_txt("Soak", "", SoakValue, SoakState, SoakPass, SoakMarginal, SoakAnalysis));
			sb.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LC"), "", LoadCoilValue, LoadCoilState, LoadCoilPass, LoadCoilMarginal, LoadCoilAnalysis));
			sb.Append(GetTestString_txt("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), "", ChannelLossValue, ChannelLossState,
				ChannelLossPass, ChannelLossMarginal, ChannelLossAnalysis));
			sb.Append(GetTestString_txt("Channel " + StringManager.GetString("IDS_SCRIPT_NOISE"), "", ChannelNoiseValue, ChannelNoiseState,
				ChannelNoisePass, ChannelNoiseMarginal, ChannelNoiseAnalysis));
			sb.Append(GetTestString_txt("Channel " + StringManager.GetString("IDS_SCRIPT_PI"), "", ChannelPIValue, ChannelPIState,
				ChannelPIPass, ChannelPIMarginal, ChannelPIAnalysis));
			sb.Append(GetTestString_txt("Channel " + StringManager.GetString("IDS_SCRIPT_LONGBAL"), "", ChannelLongBalValue, ChannelLongBalState,
				ChannelLongBalPass, ChannelLongBalMarginal, ChannelLongBalAnalysis));
			sb.Append(GetTestString_txt("Channel Conversion Loss", "", ChannelLongConvLossValue, ChannelLongConvLossState, ChannelLongConvLossPass,
				ChannelLongConvLossMarginal, ChannelLongConvLossAnalysis));

			sb.Append(GetTestString_txt("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), "2204Hz", ChannelLoss2204Value, 
				ChannelLoss2204State, ChannelLoss2204Pass, ChannelLoss2204Marginal, ChannelLoss2204Analysis));
			sb.Append(GetTestString_txt("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), "404Hz", ChannelLoss404Value, ChannelLoss404State,
				ChannelLoss404Pass, ChannelLoss404Marginal, ChannelLoss404Analysis));
			// Deviation row with DATUNONE and empty limits, as in CsvString.
			sb.Append(GetTestString_txt("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), StringManager.GetString("IDS_DIFF"),
							ChannelLoss404Deviation, AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, DATUAnalysis.DATUNONE));
			sb.Append(GetTestString_txt("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), "2804Hz", ChannelLoss2804Value, ChannelLoss2804State,
				ChannelLoss2804Pass, ChannelLoss2804Marginal, ChannelLoss2804Analysis));
			sb.Append(GetTestString_txt("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), StringManager.GetString("IDS_DIFF"),
				ChannelLoss2804Deviation, AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, DATUAnalysis.DATUNONE));

			sb.Append("\r\n");
			sb.Append("-------------------------------------------------------------------------\r\n");
			// The overall status comes from OverallTestStatus through OverallStatusText.
			sb.Append(StringManager.GetStringWithColon("IDS_SD_OVERALL_STATUS") + " " + OverallStatusText() + "\r\n");

			sb.Append("=========================================================================\r\n\r\n");

			return sb.ToString();
		}

		/// <summary>
		/// Returns the Test data header and values in Html format
		/// </summary>
		public string HtmlString()
		{
			// HTML page: GetHtmlHeader opens the document and a summary table, then a bordered
			// results table follows. Its rows come from GetHtmlLine in the same order and with the
			// same branches as CsvString.
			StringBuilder sb = new StringBuilder();

			#region HTML headers

			sb.Append(GetHtmlHeader());
			sb.Append("<table border=\"4\" align=\"center\" bordercolor=\"Blue\">\r\n");
			sb.Append("<tr>\r\n");
			// Header cells use fixed widths: 150 for the test column and 100 for each other
			// column.
			sb.Append("<th width=150>" + StringManager.GetString("IDS_HDR_TEST") + "</th>\r\n");
			sb.Append("<th width=100>" + StringManager.GetString("IDS_TEST_PAIR") + "</th>\r\n");
			sb.Append("<th width=100>" + StringManager.GetString("IDS_HDR_VAL") + "</th>\r\n");
			sb.Append("<th width=100>" + StringManager.GetString("IDS_HDR_STATUS") + "</th>\r\n");
			sb.Append("<th width=100>" + StringManager.GetString("IDS_SCRIPT_PASS") + "</th>\r\n");
			sb.Append("<th width=100>" + StringManager.GetString("IDS_SCRIPT_HAZARD") + "</th>\r\n");
			sb.Append("</tr>\r\n");

			#endregion

			sb.Append(GetHtmlLine("Pretest " + StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"),
				PretestACVoltsTRValue, PretestACVoltsTRState, PretestACVoltsPass, PretestACVoltsHazard, DATUAnalysis.DATUTUPF));
			sb.Append(GetHtmlLine("Pretest " + StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"),
				PretestACVoltsTGValue, PretestACVoltsTGState, PretestACVoltsPass, PretestACVoltsHazard, DATUAnalysis.DATUTUPF));
			sb.Append(GetHtmlLine("Pretest " + StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"),
				PretestACVoltsRGValue, PretestACVoltsRGState, PretestACVoltsPass, PretestACVoltsHazard, DATUAnalysis.DATUTUPF));
			sb.Append(GetHtmlLine("Pretest " + StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"),
				PretestDCVoltsTRValue, PretestDCVoltsTRState, PretestDCVoltsPass, PretestDCVoltsHazard, DATUAnalysis.DATUADNF));
			sb.Append(GetHtmlLine("Pretest " + StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"),
				PretestDCVoltsTGValue, PretestDCVoltsTGState, PretestDCVoltsPass, PretestDCVoltsHazard, DATUAnalysis.DATUADNF));
			sb.Append(GetHtmlLine("Pretest " + StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"),
				PretestDCVoltsRGValue, PretestDCVoltsRGState, PretestDCVoltsPass, PretestDCVoltsHazard, DATUAnalysis.DATUADNF));

			// A second header row sits between the pretest volts rows and the rest, as in the
			// other reports.
			sb.Append("<tr>\r\n");
			sb.Append("<th width=150>" + StringManager.GetString("IDS_HDR_TEST") + "</th>\r\n");
			sb.Append("<th width=100>" + StringManager.GetString("IDS_TEST_PAIR") + "</th>\r\n");
			sb.Append("<th width=100>" + StringManager.GetString("IDS_HDR_VAL") + "</th>\r\n");
			sb.Append("<th width=100>" + StringManager.GetString("IDS_HDR_STATUS") + "</th>\r\n");
			sb.Append("<th width=100>" + StringManager.GetString("IDS_SCRIPT_PASS") + "</th>\r\n");
			// This header uses the IDS_SCRIPT_MARGINAL key, where CsvString and ToString use
			// IDS_MARGINAL.
			sb.Append("<th width=100>" + StringManager.GetString("IDS_SCRIPT_MARGINAL") + "</th>\r\n");
			sb.Append("</tr>\r\n");

			// The GetHtmlLine overload is chosen by reading type: float readings print with
			// "0.##", the int load-coil reading prints raw, and pre-formatted strings are inserted
			// as given.
			sb.Append(GetHtmlLine("Pretest " + StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_TR"),
				PretestLoopCurrentTRValue, PretestLoopCurrentTRState, PretestLoopCurrentPassTR, PretestLoopCurrentMarginalTR, DATUAnalysis.DATUADNF));
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"),
				ACVoltsTRValue, ACVoltsTRState, ACVoltsPass, ACVoltsMarginal, ACVoltsAnalysis));
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"),
				ACVoltsTGValue, ACVoltsTGState, ACVoltsPass, ACVoltsMarginal, ACVoltsAnalysis));
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"),
				ACVoltsRGValue, ACVoltsRGState, ACVoltsPass, ACVoltsMarginal, ACVoltsAnalysis));
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"),
				DCVoltsTRValue, DCVoltsTRState, DCVoltsPass, DCVoltsMarginal, DCVoltsAnalysis));
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"),
				DCVoltsTGValue, DCVoltsTGState, DCVoltsPass, DCVoltsMarginal, DCVoltsAnalysis));
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"),
				DCVoltsRGValue, DCVoltsRGState, DCVoltsPass, DCVoltsMarginal, DCVoltsAnalysis));
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_TR"),
				LoopCurrentTRValue, LoopCurrentTRState, LoopCurrentPass, LoopCurrentMarginal, LoopCurrentAnalysis));

			// Leakage text from GetLeakage goes into the cell as is; with isCsv true, the unit is
			// the localised word.
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_TR"),
				GetLeakage(LeakageTRNormalValue, true), LeakageTRNormalState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_TR"),
				GetLeakage(LeakageTRReverseValue, true), LeakageTRReverseState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_TG"),
				GetLeakage(LeakageTGNormalValue, true), LeakageTGNormalState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_TG"),
				GetLeakage(LeakageTGReverseValue, true), LeakageTGReverseState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_RG"),
				GetLeakage(LeakageRGNormalValue, true), LeakageRGNormalState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_RG"),
				GetLeakage(LeakageRGReverseValue, true), LeakageRGReverseState, LeakagePass, LeakageMarginal, LeakageAnalysis));
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TR"),
				GetResistance(LoopResistanceTRValue, true), LoopResistanceTRState, LoopResistancePass, LoopResistanceMarginal, LoopResistanceAnalysis));
			// Split-ground branching as in CsvString.
			if (GndResistanceAnalysis == DATUAnalysis.DATUSPLC)
			{
				sb.Append(GetHtmlLine(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TG"),
					GetResistance(GndResistanceTGValue, true), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, GndResistanceAnalysis));
				sb.Append(GetHtmlLine(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_RG"), 
					GetResistance(GndResistanceRGValue, true), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, GndResistanceAnalysis));
				sb.Append(GetHtmlLine(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetString("IDS_DIFF"),
					GetResistance(GndResistanceSPLCValue, true), GndResistanceSPLCState, GndResistanceSPLCPass, GndResistanceSPLCMarginal, GndResistanceSPLCAnalysis));
			}
			else
			{
				sb.Append(GetHtmlLine(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TG"),
					GetResistance(GndResistanceTGValue, true), GndResistanceTGState, GndResistancePass, GndResistanceMarginal, GndResistanceAnalysis));
				sb.Append(GetHtmlLine(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_RG"),
					GetResistance(GndResistanceRGValue, true), GndResistanceRGState, GndResistancePass, GndResistanceMarginal, GndResistanceAnalysis));
				sb.Append(GetHtmlLine(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetString("IDS_DIFF"),
					GetResistance(GndResistanceSPLCValue, true), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, GndResistanceAnalysis));
			}

			// Balance branching as in CsvString.
			if (LengthAnalysis == DATUAnalysis.DATUCBAL)
			{
				sb.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LEN")+ " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", 
					StringManager.GetTelcoPairStr("IDS_TR"),
					GetTRLengthString(LengthTRValue, false), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, LengthAnalysis));
				sb.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", 
					StringManager.GetTelcoPairStr("IDS_TG"),
					GetTGRGLengthString(LengthTGValue, false), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, LengthAnalysis));
				sb.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", 
					StringManager.GetTelcoPairStr("IDS_RG"),
					GetTGRGLengthString(LengthRGValue, false), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, LengthAnalysis));
				sb.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_CAPBAL"), "",
					GetPercentageString(LengthCBALValue), LengthCBALState, LengthCBALPass, LengthCBALMarginal, LengthCBALAnalysis));
			}
			else
			{
				sb.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TR"),
					GetTRLengthString(LengthTRValue, false), LengthTRState, LengthPass, LengthMarginal, LengthAnalysis));
				sb.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TG"),
					GetTGRGLengthString(LengthTGValue, false), LengthTGState, LengthPass, LengthMarginal, LengthAnalysis));
				sb.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_RG"),
					GetTGRGLengthString(LengthRGValue, false), LengthRGState, LengthPass, LengthMarginal, LengthAnalysis));
				sb.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_CAPBAL"), "",
					GetPercentageString(LengthCBALValue), AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, LengthAnalysis));
			}

			sb.Append(GetHtmlLine("Circuit " + StringManager.GetString("IDS_SCRIPT_LOSS"), "", CircuitLossValue, CircuitLossState,
				CircuitLossPass, CircuitLossMarginal, CircuitLossAnalysis));
			sb.Append(GetHtmlLine("Circuit " + StringManager.GetString("IDS_SCRIPT_NOISE"), "", CircuitNoiseValue, CircuitNoiseState,
				CircuitNoisePass, CircuitNoiseMarginal, CircuitNoiseAnalysis));
			sb.Append(GetHtmlLine("Circuit " + StringManager.GetString("IDS_SCRIPT_PI"), "", CircuitPIValue, CircuitPIState,
				CircuitPIPass, CircuitPIMarginal, CircuitPIAnalysis));
			sb.Append(GetHtmlLine("Circuit " + StringManager.GetString("IDS_SCRIPT_LONGBAL"), "", CircuitLongBalValue, CircuitLongBalState,
				CircuitLongBalPass, CircuitLongBalMarginal, CircuitLongBalAnalysis));
			sb.Append(GetHtmlLine("Soak", "", SoakValue, SoakState, SoakPass, SoakMarginal, SoakAnalysis));
			// Int row: a load-coil reading at DATA_NA becomes the localised N/A text.
			sb.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LC"), "", LoadCoilValue, LoadCoilState, LoadCoilPass, LoadCoilMarginal, LoadCoilAnalysis));
			sb.Append(GetHtmlLine("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), "", ChannelLossValue, ChannelLossState,
				ChannelLossPass, ChannelLossMarginal, ChannelLossAnalysis));
			sb.Append(GetHtmlLine("Channel " + StringManager.GetString("IDS_SCRIPT_NOISE"), "", ChannelNoiseValue, ChannelNoiseState,
				ChannelNoisePass, ChannelNoiseMarginal, ChannelNoiseAnalysis));
			sb.Append(GetHtmlLine("Channel " + StringManager.GetString("IDS_SCRIPT_PI"), "", ChannelPIValue, ChannelPIState,
				ChannelPIPass, ChannelPIMarginal, ChannelPIAnalysis));
			sb.Append(GetHtmlLine("Channel " + StringManager.GetString("IDS_SCRIPT_LONGBAL"), "", ChannelLongBalValue, ChannelLongBalState,
				ChannelLongBalPass, ChannelLongBalMarginal, ChannelLongBalAnalysis));
			sb.Append(GetHtmlLine("Channel Conversion Loss", "", ChannelLongConvLossValue, ChannelLongConvLossState, ChannelLongConvLossPass,
				ChannelLongConvLossMarginal, ChannelLongConvLossAnalysis));

			sb.Append(GetHtmlLine("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), "2204Hz", ChannelLoss2204Value, ChannelLoss2204State,
				ChannelLoss2204Pass, ChannelLoss2204Marginal, ChannelLoss2204Analysis));
			sb.Append(GetHtmlLine("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), "404Hz", ChannelLoss404Value, ChannelLoss404State,
				ChannelLoss404Pass, ChannelLoss404Marginal, ChannelLoss404Analysis));
			sb.Append(GetHtmlLine("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), StringManager.GetString("IDS_DIFF"),
				ChannelLoss404Deviation, AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, DATUAnalysis.DATUNONE));
			sb.Append(GetHtmlLine("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), "2804Hz", ChannelLoss2804Value, ChannelLoss2804State,
				ChannelLoss2804Pass, ChannelLoss2804Marginal, ChannelLoss2804Analysis));
			sb.Append(GetHtmlLine("Channel " + StringManager.GetString("IDS_SCRIPT_LOSS"), StringManager.GetString("IDS_DIFF"),
				ChannelLoss2804Deviation, AutoTestState.TestNotPerformed, DATA_NA, DATA_NA, DATUAnalysis.DATUNONE));

			sb.Append("</tr>\r\n");

			// Closes the body and html elements that GetHtmlHeader opened.
			sb.Append("</body>\r\n</html>");

			return sb.ToString();
		}

		private string GetHtmlHeader()
		{
			// Builds a composite format string first, so the localised labels become part of the
			// format itself. A brace in any of those strings would make the string.Format call at
			// the end throw.
			string str = "<html>\r\n" +
"<header><title>Sidekick&#174; Plus - " + StringManager.GetString("IDS_SD_AUTOTEST_RESULT") + "</title>\r\n" +
"</header><body bgcolor=\"white\"  align=\"center\"><h2 align=\"center\"> <u>" + StringManager.GetString("IDS_SD_AUTOTEST_RESULT") + "</u></h2>\r\n" +
"<table border=\"0\" align=\"center\">\r\n" +
"<tr>\r\n" +
"<th width=150>&nbsp;</th> \r\n" +
"<th width=100>&nbsp;</th> \r\n" +
"<th width=100>&nbsp;</th> \r\n" +
"<th width=100>&nbsp;</th> \r\n" +
"<th width=150>&nbsp;</th> \r\n" +
"</tr> \r\n" +
"<tr> \r\n" +
"<td align=\"right\">" + StringManager.GetString("IDS_HDR_TEST") + ":</td> \r\n" +
"<td align=left><b>{0}</b></td> \r\n" +
"<td>&nbsp;</td> \r\n" +
"<td align=\"right\">" + StringManager.GetString("IDS_SD_DATE") + " : </td> \r\n" +
"<td><b>{1}</b> </td> \r\n" +
"</tr> \r\n" +
"<tr> \r\n" +
"<td align=\"right\">" + StringManager.GetString("IDS_SD_SCRIPT_NAME") + " :</td> \r\n" +
"<td align=left><b>{2}</b></td> \r\n" +
"<td>&nbsp;</td> \r\n" +
"<td align=\"right\">" + StringManager.GetString("IDS_SD_OVERALL_STATUS") + " : </td> \r\n";
			// The status cell colour follows OverallTestStatus: green when no checked state
			// failed, red otherwise. The text itself comes from OverallStatusText.
			if (OverallTestStatus) str += "<td style=\"color:green\"><b>{3}</b> </td> \r\n</tr> \r\n</table> \r\n<p> </p>";
			else str += "<td style=\"color:red\"><b>{3}</b> </td> \r\n</tr> \r\n</table> \r\n<p> </p>";

			// Fills {0} with the test id, {1} with the date in the current culture's full format,
			// {2} with the script name and {3} with the overall status. OverallTestStatus is
			// evaluated a second time through OverallStatusText.
			string a = string.Format(str, testId, dateTime.ToString(), scriptName, OverallStatusText());

			return a;
		}

		public string GetHtmlStatusString(AutoTestState p)
		{
			// Coloured status cell: orange for marginal, red for failed, green for passed. The
			// returned markup ends with "<tr>".
			switch (p)
			{
				case AutoTestState.TestMarginal:
					return "<td align=\"center\"  style=\"color:orange\">" + GetStatusString(p) + "</td><tr>";

				case AutoTestState.TestFailed:
					return "<td align=\"center\"  style=\"color:red\">" + GetStatusString(p) + "</td><tr>";

				case AutoTestState.TestPassed:
					return "<td align=\"center\"  style=\"color:green\">" + GetStatusString(p) + "</td><tr>";
			}
			// Every other state, TestNotPerformed included, gets an empty cell instead of its
			// status text, unlike the CSV and text reports.
			return "<td align=\"center\">&nbsp;</td><tr>";
		}

		private string GetHtmlEmptyLine()
		{
			// Four blank cells. string.Format with no arguments only processes braces, and there
			// are none, so the text comes back as written.
			string str = string.Format("<tr>\r\n<td>&nbsp;</td>\r\n<td>&nbsp;</td>\r\n<td>&nbsp;</td>\r\n<td>&nbsp;</td><tr>");
			return str;
		}

		public string OverallStatusText()
		{
			// Picks between the IDS_SCRIPT_PASS and IDS_SD_FAIL resource texts according to
			// OverallTestStatus.
			return StringManager.GetString(OverallTestStatus ? "IDS_SCRIPT_PASS" : "IDS_SD_FAIL");
		}

		public bool OverallTestStatus
		{
			get
			{
				// Recomputed on each read: any listed state equal to TestFailed fails the whole
				// sequence, while marginal and not-performed states do not. GndResistanceSPLCState
				// and LengthCBALState are not in the list, while DATUCommState is.
				if (
				PretestACVoltsTRState == AutoTestState.TestFailed ||
				PretestACVoltsTGState == AutoTestState.TestFailed ||
				PretestACVoltsRGState == AutoTestState.TestFailed ||
				PretestDCVoltsTRState == AutoTestState.TestFailed ||
				PretestDCVoltsTGState == AutoTestState.TestFailed ||
				PretestDCVoltsRGState == AutoTestState.TestFailed ||
				PretestLoopCurrentTRState == AutoTestState.TestFailed ||

				ACVoltsTRState == AutoTestState.TestFailed ||
				ACVoltsTGState == AutoTestState.TestFailed ||
				ACVoltsRGState == AutoTestState.TestFailed ||
				DCVoltsTRState == AutoTestState.TestFailed ||
				DCVoltsTGState == AutoTestState.TestFailed ||
				DCVoltsRGState == AutoTestState.TestFailed ||
				LoopCurrentTRState == AutoTestState.TestFailed ||
				LeakageTRNormalState == AutoTestState.TestFailed ||
				LeakageTRReverseState == AutoTestState.TestFailed ||
				LeakageTGNormalState == AutoTestState.TestFailed ||
				LeakageTGReverseState == AutoTestState.TestFailed ||
				LeakageRGNormalState == AutoTestState.TestFailed ||
				LeakageRGReverseState == AutoTestState.TestFailed ||
				LoopResistanceTRState == AutoTestState.TestFailed ||
				GndResistanceTGState == AutoTestState.TestFailed ||
				GndResistanceRGState == AutoTestState.TestFailed ||
				LengthTRState == AutoTestState.TestFailed ||
				LengthTGState == AutoTestState.TestFailed ||
				LengthRGState == AutoTestState.TestFailed ||
				CircuitLossState == AutoTestState.TestFailed ||
				CircuitNoiseState == AutoTestState.TestFailed ||
				CircuitPIState == AutoTestState.TestFailed ||
				CircuitLongBalState == AutoTestState.TestFailed ||
				SoakState == AutoTestState.TestFailed ||
				LoadCoilState == AutoTestState.TestFailed ||
				ChannelLossState == AutoTestState.TestFailed ||
				ChannelNoiseState == AutoTestState.TestFailed ||
				ChannelPIState == AutoTestState.TestFailed ||
				ChannelLongBalState == AutoTestState.TestFailed ||
				ChannelLongConvLossState == AutoTestState.TestFailed ||
				ChannelLoss2204State == AutoTestState.TestFailed ||
				ChannelLoss404State == AutoTestState.TestFailed ||
				ChannelLoss2804State == AutoTestState.TestFailed ||
				DATUCommState == AutoTestState.TestFailed)
				{
					return false;
				}

				return true;
			}
		}

		//given fValue return "N/A" or the value rounded to 10 KOhms, e.g. "340 KOhm"
		//Values below 10 KOhms => "<10 KOhm"
		//Values from 1000 KOhms become MOhms
		//Values from 100 MOhms => ">100 MOhm"

		public string GetLeakage(float fValue, bool isCsv)
		{
			string str;
			// The unit text is the localised IDS_SD_OHMS string when isCsv is true and the Ω sign
			// otherwise. Every report in this class passes true.
			string Ohms =  isCsv ? StringManager.GetString("IDS_SD_OHMS") : "\u03a9";

			// The sentinel short-circuits to the localised N/A text before any rounding.
			if (fValue == DATA_NA)
			{
				return StringManager.GetString("IDS_BAT_CHARGE_NA");
			}

			// Adding 5000 before dividing by 10000 rounds to the nearest 10 000 ohms, and
			// multiplying by 10 expresses that in K. For example, 336 000 gives floor(34.1) = 34,
			// then 340.
			int iValue = (int)Math.Floor((fValue + 5000) / 10000);
			iValue *= 10;

			// Below 1000 K the result stays in K. Anything that rounds below 10 K prints as "<10",
			// negative readings other than the sentinel included: 4000 ohms floors to 0 and prints
			// "<10 K" plus the unit.
			if (iValue < 1000)
			{
				str = string.Format("{0} K{1}", iValue < 10 ? "<10" : iValue.ToString(), Ohms);
			}
			else
			{
				// From 1000 K the rounded value becomes M. For example, 3 404 000 ohms rounds to
				// 3400 K and prints as "3.4 M", because the ".##" format drops trailing zeros.
				fValue = iValue / 1000.0f;
				if (fValue < 100)
				{
					str = string.Format("{0:.##} M{1}", fValue, Ohms);
				}
				else
				{
					// Values that round to 100 M or more print as ">100 M". For example, 99 996
					// 000 ohms rounds to 100 000 K, which is 100 M.
					str = ">100 M" + Ohms;
				}
			}

			return str;
		}

		/// <summary>
		/// Given a float number and analysis type, convert the number to a string with the appropriate sign
		/// </summary>
		public string GetLeakage(float fValue, DATUAnalysis analysis)
		{
			// Same sign table as GetValueString, with the reading formatted using the Ω sign.
			// DATA_NA gets no special case here, so it prints as the prefix followed by the N/A
			// text.
			string sign = "?";
			string suffix = "";

			switch (analysis)
			{
				case DATUAnalysis.DATULOSS:
					sign = "|\u2264";
					suffix = "|";
					break;

				case DATUAnalysis.DATUTDNF:
					sign = "\u2265";
					break;

				case DATUAnalysis.DATUTUPF:
				case DATUAnalysis.DATULOD:
				case DATUAnalysis.DATUSPLC:
					sign = "\u2264";
					break;

				case DATUAnalysis.DATUCBAL:
					sign = "\u2264";
					suffix = "%";
					break;

				case DATUAnalysis.DATUADNF:
					sign = "|\u2265";
					suffix = "|";
					break;
			}
			return sign + GetLeakage(fValue, false) + suffix;
		}

		//given fValue return "N/A" or something like "341 Ohm"
		//Values from 1000 become KOhms, values from 1000000 become MOhms
		public string GetResistance(float fValue, bool isCsv)
		{
			string str;
			string Ohms = isCsv ? StringManager.GetString("IDS_SD_OHMS") : "\u03a9";

			if (fValue == DATA_NA)
			{
				return StringManager.GetString("IDS_BAT_CHARGE_NA");
			}

			// Zero and negative readings, other than the sentinel, print as "0" plus the unit.
			if (fValue <= 0)
			{
				str = "0 " + Ohms;
			}
			else if (fValue == 1)
			{
				str = string.Format("{0:.#} {1}", fValue, Ohms);
			}
			else if (fValue >= 0 && fValue < 10)
			{
				// Everything above 0 and below 1000 uses ".#": at most one decimal and no leading
				// zero. So 0.5 prints ".5", 1 prints "1" and 12.34 prints "12.3".
				str = string.Format("{0:.#} {1}", fValue, Ohms);
			}
			else if (fValue >= 10 && fValue < 100)
			{
				str = string.Format("{0:.#} {1}", fValue, Ohms);
			}
			else if (fValue >= 100 && fValue < 1000)
			{
				str = string.Format("{0:.#} {1}", fValue, Ohms);
			}
			else if (fValue >= 1000 && fValue < 10000)
			{
				// From 1000 the value switches to K, with fewer decimals as it grows. For example,
				// 2345 gives "2.345 K", 34 567 gives "34.57 K" and 456 789 gives "456.8 K", each
				// followed by the unit.
				fValue /= 1000;
				str = string.Format("{0:.###} K{1}", fValue, Ohms);
			}
			else if (fValue >= 10000 && fValue < 100000)
			{
				fValue /= 1000;
				str = string.Format("{0:.##} K{1}", fValue, Ohms);
			}
			else if (fValue >= 100000 && fValue < 1000000)
			{
				fValue /= 1000;
				str = string.Format("{0:.#} K{1}", fValue, Ohms);
			}
			else if (fValue >= 1000000 && fValue < 10000000)
			{
				fValue /= 1000000;
				// From 1 000 000 the value is in M. For example, 3 456 789 gives "3.457 M" and 34
				// 567 890 gives "34.57 M".
				str = string.Format("{0:.###} M{1}", fValue, Ohms);
			}
			else if (fValue >= 10000000 && fValue < 100000000)
			{
				fValue /= 1000000;
				str = string.Format("{0:.##} M{1}", fValue, Ohms);
			}
			else
			{
				// 100 000 000 and above print as ">100 M". A NaN reading fails every comparison
				// above and also ends up here.
				str = ">100 M" + Ohms;
			}
			//Return string
			return str;
		}

		/// <summary>
		/// Given a float number and analysis type, convert the number to a string with the appropriate sign
		/// </summary>
		public string GetResistance(float fValue, DATUAnalysis analysis)
		{
			string sign = "?";
			string suffix = "";

			switch (analysis)
			{
				case DATUAnalysis.DATULOSS:
					sign = "|\u2264";
					suffix = "|";
					break;

				case DATUAnalysis.DATUTDNF:
					sign = "\u2265";
					break;

				case DATUAnalysis.DATUTUPF:
				case DATUAnalysis.DATULOD:
				case DATUAnalysis.DATUSPLC:
					sign = "\u2264";
					break;

				case DATUAnalysis.DATUCBAL:
					sign = "\u2264";
					suffix = "%";
					break;

				case DATUAnalysis.DATUADNF:
					sign = "|\u2265";
					suffix = "|";
					break;
			}
			// Same sign table as the leakage overload. The reading uses the Ω sign, and DATA_NA
			// prints as the prefix plus N/A.
			return sign + GetResistance(fValue, false) + suffix;
		}

		private string GetLengthString(float v, float CapPerMile, bool AppendUnits)
		{
			string str = "";
			// Three reserved readings print as text instead of a length: DATA_NA as N/A, -1 as the
			// IDS_VOLTS_TXT string and -2 as the IDS_R_FAULT string.
			if (v == DATA_NA)
			{
				str = StringManager.GetString("IDS_BAT_CHARGE_NA");
			}
			else if (v == -1)
			{
				str = StringManager.GetString("IDS_VOLTS_TXT");
			}
			else if (v == -2)
			{
				str = StringManager.GetString("IDS_R_FAULT");
			}
			else
			{
				//  length in feet  = 5280 x value / capacitance per mile
				float vTemp = v * 5280.0f / CapPerMile;
                // The reading is first turned into feet; for example, 41.5 with a divisor of 83
                // gives 41.5 × 5280 / 83 = 2640 ft. A zero divisor gives an infinite float rather
                // than an exception.
                if (AppendUnits)
                {
                    // With AppendUnits, SidekickDesktopSettings.ConvertDistance is given the feet
                    // value and a space separator, and it produces the converted text.
                    str = SidekickDesktopSettings.ConvertDistance(vTemp, LengthUnit.Ft, " ");
                }
                else
                {
                    // Without units, the value returned by ConvertToLength is rounded to a whole
                    // number by the "0" format, so 2640.4 prints as "2640".
                    str = SidekickDesktopSettings.ConvertToLength(vTemp, LengthUnit.Ft).ToString("0");
                }
			}
			return str;
		}

		public string GetTRLengthString(float v, bool AppendUnits)
		{
			// Uses the stored per-mile field rather than the TRCapacitance property, so the
			// default length unit does not affect the divisor.
			return GetLengthString(v, (float)TRCapPerMile, AppendUnits);
		}

		public string GetTGRGLengthString(float v, bool AppendUnits)
		{
			// TG and RG share the TGRGCapPerMile divisor.
			return GetLengthString(v, (float)TGRGCapPerMile, AppendUnits);
		}

		public string GetTRLengthString(float v, bool AppendUnits, DATUAnalysis analysis)
		{
			string sign = "?";
			string suffix = "";

			switch (analysis)
			{
				case DATUAnalysis.DATULOSS:
					sign = "|\u2264";
					suffix = "|";
					break;

				case DATUAnalysis.DATUTDNF:
					sign = "\u2265";
					break;

				case DATUAnalysis.DATUTUPF:
				case DATUAnalysis.DATULOD:
				case DATUAnalysis.DATUSPLC:
					sign = "\u2264";
					break;

				case DATUAnalysis.DATUCBAL:
					sign = "\u2264";
					suffix = "%";
					// A balance limit is a percentage, not a length, so it skips conversion and
					// prints with default float formatting; 12.5 becomes "≤12.5%".
					return sign + v.ToString() + suffix;

				case DATUAnalysis.DATUADNF:
					sign = "|\u2265";
					suffix = "|";
					break;
			}
			// An analysis outside the switch keeps the "?" prefix.
			return sign + GetLengthString(v, (float)TRCapPerMile, AppendUnits) + suffix;
		}

		public string GetTGRGLengthString(float v, bool AppendUnits, DATUAnalysis analysis)
		{
			string sign = "?";
			string suffix = "";

			switch (analysis)
			{
				case DATUAnalysis.DATULOSS:
					sign = "|\u2264";
					suffix = "|";
					break;

				case DATUAnalysis.DATUTDNF:
					sign = "\u2265";
					break;

				case DATUAnalysis.DATUTUPF:
				case DATUAnalysis.DATULOD:
				case DATUAnalysis.DATUSPLC:
					sign = "\u2264";
					break;

				case DATUAnalysis.DATUCBAL:
					sign = "\u2264";
					suffix = "%";
					return sign + v.ToString() + suffix;

				case DATUAnalysis.DATUADNF:
					sign = "|\u2265";
					suffix = "|";
					break;
			}
			// Same structure as the TR version, dividing by TGRGCapPerMile.
			return sign + GetLengthString(v, (float)TGRGCapPerMile, AppendUnits) + suffix;
		}

		/// <summary>
		/// Converts the passed string into a 32 character length string.
		/// If the string is shorter than 32 chars, the remainder is filled with empty chars.
		/// If the string is longer than 32 chars, the string is truncated.
		/// </summary>
		/// <param name="inputString"></param>
		/// <returns>32 char string</returns>
		private char[] ConvertStringTo32Chars(string inputString)
		{
			// Fixed-size block for the binary record: at most 32 characters are copied and the
			// rest are NUL. So "ABC" becomes A, B, C and 29 NULs, and longer strings are cut at
			// 32.
			char[] outputArray = new char[32];
			// A null input throws here, and SaveData's catch turns that into a false return.
			char[] inputString32 = inputString.ToCharArray();

			int i;
			for (i = 0; i < inputString32.Length && i < 32; i++)
			{
				outputArray[i] = (char)inputString32[i];
			}

			for (; i < 32; i++)
			{
				outputArray[i] = (char)'\0';  // Intentional null terminating char
			}

			return outputArray;
		}
		private char[] ConvertStringToNumChars(string inputString, int numChars)
		{
			// General form of the 32-character helper, used for the 81, 41, 5, 3 and 4 character
			// widths, with the same truncation and NUL padding.
			char[] outputArray = new char[numChars];
			char[] inputStringArray = inputString.ToCharArray();

			int i;
			for (i = 0; i < inputStringArray.Length && i < numChars; i++)
			{
				outputArray[i] = (char)inputStringArray[i];
			}

			for (; i < numChars; i++)
			{
				outputArray[i] = (char)'\0';  // Intentional null terminating char
			}

			return outputArray;
		}
		/// <summary>
		/// Lays the timestamp out as yyyyMMdd_HHmmss in the first 15 characters of a 32-character
		/// block. The other 17 stay NUL because a new char array starts zeroed.
		/// </summary>
		private char[] ConvertDateTo32Chars(DateTime dt)
		{
			string dateString = "_";
			char[] outputArray = new char[32];
			char[] charArray;

			// The year is copied unpadded into four slots. A four-digit year fills them, while a
			// shorter year leaves NULs after its digits.
			charArray = dt.Year.ToString().ToCharArray();
			charArray.CopyTo(outputArray, 0);

			charArray = dt.Month.ToString("00").ToCharArray();
			charArray.CopyTo(outputArray, 4);

			charArray = dt.Day.ToString("00").ToCharArray();
			charArray.CopyTo(outputArray, 6);

			// Underscore separator at index 8, between the date and the time.
			charArray = dateString.ToString().ToCharArray();
			charArray.CopyTo(outputArray, 8);

			charArray = dt.Hour.ToString("00").ToCharArray();
			charArray.CopyTo(outputArray, 9);

			charArray = dt.Minute.ToString("00").ToCharArray();
			charArray.CopyTo(outputArray, 11);

			charArray = dt.Second.ToString("00").ToCharArray();
			charArray.CopyTo(outputArray, 13);

			return outputArray;
		}

		/// <summary>
		/// Writes fields in exactly the order PopulateDATUTestFields and LoadData read them. Any
		/// field added, removed or reordered here must change in both readers too.
		/// </summary>
		public bool SaveData(ref BinaryWriter bw)
		{
			// Any exception from the writer or the padding helpers sets this to false. Bytes
			// already written stay in the stream.
			bool successfulStore = true;

			try
			{
				// The ten text blocks come first. BinaryWriter's default UTF-8 encoding makes each
				// block 32 bytes when every character is single-byte, giving a 320-byte text
				// header and putting MetricFlag at offset 320.
				bw.Write(ConvertStringTo32Chars(testId));						//32 chars
				bw.Write(ConvertDateTo32Chars(dateTime));						//32 chars
				bw.Write(ConvertStringTo32Chars(scriptName));					//32 chars
				bw.Write(ConvertStringTo32Chars(customerName));					//32 chars
				bw.Write(ConvertStringTo32Chars(loginTime));					//32 chars
				bw.Write(ConvertStringTo32Chars(callerID));						//32 chars
				bw.Write(ConvertStringTo32Chars(technicianID));					//32 chars
				bw.Write(ConvertStringTo32Chars(serialNumber));					//32 chars
				bw.Write(ConvertStringTo32Chars(f1Gauge));						//32 chars
				bw.Write(ConvertStringTo32Chars(f2Gauge));						//32 chars
				// Bools go out as Int32 1 or 0, so each takes 4 bytes.
				bw.Write(MetricFlag ? 1 : 0);									//4 chars
				bw.Write(FiftyHzFlag ? 1 : 0);									//4 chars
				// Twelve 4-byte floats follow, with NFKTR at offset 340 and NFKGND at 344.
				// MilliwattTones comes after them at 376.
				bw.Write(NMBF);													//4 chars
				bw.Write(NLBF);													//4 chars
				bw.Write(NFKMUT);												//4 chars
				bw.Write(NFKTR);												//4 chars
				bw.Write(NFKGND);												//4 chars
				bw.Write(MIXCAB);												//4 chars
				bw.Write(F1DPO);												//4 chars
				bw.Write(F2DPO);												//4 chars
				bw.Write(F1VPROP);												//4 chars
				bw.Write(F2VPROP);												//4 chars
				bw.Write(CAPM);													//4 chars
				bw.Write(CAPG);													//4 chars
				bw.Write(MilliwattTones ? 1 : 0);								//4 chars
				// Each test group starts with its Included Int32, the first one at offset 380.
				// When the flag is 0 nothing else of the group is written, and the readers keep
				// that group's existing values.
				bw.Write(PretestACVoltsIncluded);								//4 chars
				if (PretestACVoltsIncluded != 0)
				{
					bw.Write(PretestACVoltsHazard);								//4 chars
					bw.Write(PretestACVoltsPass);								//4 chars
					bw.Write((Int32)PretestACVoltsTRState);						//4 chars 
					// States are compared as integers with zero, and only a state above zero
					// brings its reading. The pretest AC group therefore spans 24 to 36 bytes,
					// flag included.
					if (PretestACVoltsTRState > 0)
						bw.Write(PretestACVoltsTRValue);						//4 chars
					bw.Write((Int32)PretestACVoltsTGState);						//4 chars 
					if (PretestACVoltsTGState > 0)
						bw.Write(PretestACVoltsTGValue);						//4 chars
					bw.Write((Int32)PretestACVoltsRGState);						//4 chars 
					if (PretestACVoltsRGState > 0)
						bw.Write(PretestACVoltsRGValue);						//4 chars
				}
				// Pretest DC has the same shape and the same 24 to 36 byte range as pretest AC.
				bw.Write(PretestDCVoltsIncluded);								//4 chars
				if (PretestDCVoltsIncluded != 0)
				{
					bw.Write(PretestDCVoltsHazard);								//4 chars
					bw.Write(PretestDCVoltsPass);								//4 chars
					bw.Write((Int32)PretestDCVoltsTRState);						//4 chars 
					if (PretestDCVoltsTRState > 0)
						bw.Write(PretestDCVoltsTRValue);						//4 chars
					bw.Write((Int32)PretestDCVoltsTGState);						//4 chars 
					if (PretestDCVoltsTGState > 0)
						bw.Write(PretestDCVoltsTGValue);						//4 chars
					bw.Write((Int32)PretestDCVoltsRGState);						//4 chars 
					if (PretestDCVoltsRGState > 0)
						bw.Write(PretestDCVoltsRGValue);						//4 chars
				}
				// The pretest loop-current group takes 16 bytes for flag, pass, marginal and
				// state, plus 4 for a reading.
				bw.Write(PretestLoopCurrentIncluded);							//4 chars
				if (PretestLoopCurrentIncluded != 0)
				{
					bw.Write(PretestLoopCurrentPassTR);							//4 chars
					bw.Write(PretestLoopCurrentMarginalTR);						//4 chars
					bw.Write((Int32)PretestLoopCurrentTRState);					//4 chars 
					if (PretestLoopCurrentTRState > 0)
						bw.Write(PretestLoopCurrentTRValue);					//4 chars 
				}
				// The AC and DC volts groups write analysis, duration, hazard, pass and marginal
				// before three state/reading pairs, which makes 36 to 48 bytes each with the flag.
				bw.Write(ACVoltsIncluded);										//4 chars
				if (ACVoltsIncluded != 0)
				{
					bw.Write((Int32)ACVoltsAnalysis);							//4 chars
					bw.Write(ACVoltsDuration);									//4 chars
					bw.Write(ACVoltsHazard);									//4 chars
					bw.Write(ACVoltsPass);										//4 chars
					bw.Write(ACVoltsMarginal);									//4 chars
					bw.Write((Int32)ACVoltsTRState);							//4 chars 
					if (ACVoltsTRState > 0)
						bw.Write(ACVoltsTRValue);								//4 chars
					bw.Write((Int32)ACVoltsTGState);							//4 chars 
					if (ACVoltsTGState > 0)
						bw.Write(ACVoltsTGValue);								//4 chars
					bw.Write((Int32)ACVoltsRGState);							//4 chars 
					if (ACVoltsRGState > 0)
						bw.Write(ACVoltsRGValue);								//4 chars				
				}
				bw.Write(DCVoltsIncluded);										//4 chars
				if (DCVoltsIncluded != 0)
				{
					bw.Write((Int32)DCVoltsAnalysis);							//4 chars
					bw.Write(DCVoltsDuration);									//4 chars
					bw.Write(DCVoltsHazard);									//4 chars
					bw.Write(DCVoltsPass);										//4 chars
					bw.Write(DCVoltsMarginal);									//4 chars
					bw.Write((Int32)DCVoltsTRState);							//4 chars 
					if (DCVoltsTRState > 0)
						bw.Write(DCVoltsTRValue);								//4 chars
					bw.Write((Int32)DCVoltsTGState);							//4 chars 
					if (DCVoltsTGState > 0)
						bw.Write(DCVoltsTGValue);								//4 chars
					bw.Write((Int32)DCVoltsRGState);							//4 chars 
					if (DCVoltsRGState > 0)
						bw.Write(DCVoltsRGValue);								//4 chars
				}
				// Loop current has one TR pair: 24 or 28 bytes with the flag.
				bw.Write(LoopCurrentIncluded);									//4 chars
				if (LoopCurrentIncluded != 0)
				{
					bw.Write((Int32)LoopCurrentAnalysis);						//4 chars
					bw.Write(LoopCurrentDuration);								//4 chars	
					bw.Write(LoopCurrentPass);									//4 chars
					bw.Write(LoopCurrentMarginal);								//4 chars
					bw.Write((Int32)LoopCurrentTRState);						//4 chars 
					if (LoopCurrentTRState > 0)
						bw.Write(LoopCurrentTRValue);							//4 chars
				}
				// Leakage carries six state/reading pairs, normal and reverse for each pair, which
				// makes 44 to 68 bytes with the flag.
				bw.Write(LeakageIncluded);										//4 chars
				if (LeakageIncluded != 0)
				{
					bw.Write((Int32)LeakageAnalysis);							//4 chars
					bw.Write(LeakageDuration);									//4 chars
					bw.Write(LeakagePass);										//4 chars
					bw.Write(LeakageMarginal);									//4 chars
					bw.Write((Int32)LeakageTRNormalState);						//4 chars 
					if (LeakageTRNormalState > 0)
						bw.Write(LeakageTRNormalValue);							//4 chars
					bw.Write((Int32)LeakageTRReverseState);						//4 chars 
					if (LeakageTRReverseState > 0)
						bw.Write(LeakageTRReverseValue);						//4 chars
					bw.Write((Int32)LeakageTGNormalState);						//4 chars 
					if (LeakageTGNormalState > 0)
						bw.Write(LeakageTGNormalValue);							//4 chars
					bw.Write((Int32)LeakageTGReverseState);						//4 chars 
					if (LeakageTGReverseState > 0)
						bw.Write(LeakageTGReverseValue);						//4 chars
					bw.Write((Int32)LeakageRGNormalState);						//4 chars 
					if (LeakageRGNormalState > 0)
						bw.Write(LeakageRGNormalValue);							//4 chars
					bw.Write((Int32)LeakageRGReverseState);						//4 chars 
					if (LeakageRGReverseState > 0)
						bw.Write(LeakageRGReverseValue);						//4 chars
				}
				bw.Write(LoopResistanceIncluded);								//4 chars
				if (LoopResistanceIncluded != 0)
				{
					bw.Write((Int32)LoopResistanceAnalysis);					//4 chars
					bw.Write(LoopResistanceDuration);							//4 chars
					bw.Write(LoopResistancePass);								//4 chars
					bw.Write(LoopResistanceMarginal);							//4 chars
					bw.Write((Int32)LoopResistanceTRState);						//4 chars 
					if (LoopResistanceTRState > 0)
						bw.Write(LoopResistanceTRValue);						//4 chars
				}
				// Ground resistance writes both readings unconditionally, so the group is a fixed
				// 36 bytes when included.
				bw.Write(GndResistanceIncluded);								//4 chars
				if (GndResistanceIncluded != 0)
				{
					bw.Write((Int32)GndResistanceAnalysis);						//4 chars
					bw.Write(GndResistanceDuration);							//4 chars
					bw.Write(GndResistancePass);								//4 chars
					bw.Write(GndResistanceMarginal);							//4 chars
					bw.Write((Int32)GndResistanceTGState);						//4 chars 
					bw.Write(GndResistanceTGValue);								//4 chars
					bw.Write((Int32)GndResistanceRGState);						//4 chars 
					bw.Write(GndResistanceRGValue);								//4 chars
				}
				// Length readings are also unconditional: analysis, duration, limits and three
				// state/reading pairs make 44 bytes with the flag.
				bw.Write(LengthIncluded);										//4 chars
				if (LengthIncluded != 0)
				{
					bw.Write((Int32)LengthAnalysis);							//4 chars
					bw.Write(LengthDuration);									//4 chars
					bw.Write(LengthPass);										//4 chars
					bw.Write(LengthMarginal);									//4 chars
					bw.Write((Int32)LengthTRState);								//4 chars
					bw.Write(LengthTRValue);									//4 chars
					bw.Write((Int32)LengthTGState);								//4 chars
					bw.Write(LengthTGValue);									//4 chars
					bw.Write((Int32)LengthRGState);								//4 chars
					bw.Write(LengthRGValue);									//4 chars
				}
				// Circuit and channel groups add filter and termination mode as Int32 values
				// before the state, which makes 32 or 36 bytes each with the flag.
				bw.Write(CircuitLossIncluded);									//4 chars
				if (CircuitLossIncluded != 0)
				{
					bw.Write((Int32)CircuitLossAnalysis);						//4 chars
					bw.Write(CircuitLossDuration);								//4 chars
					bw.Write(CircuitLossPass);									//4 chars
					bw.Write(CircuitLossMarginal);								//4 chars
					bw.Write((Int32)CircuitLossFilter);							//4 chars								
					bw.Write((Int32)CircuitLossTermMode);						//4 chars								
					bw.Write((Int32)CircuitLossState);							//4 chars
					if (CircuitLossState > 0)
						bw.Write(CircuitLossValue);								//4 chars
				}
				bw.Write(CircuitNoiseIncluded);									//4 chars
				if (CircuitNoiseIncluded != 0)
				{
					bw.Write((Int32)CircuitNoiseAnalysis);						//4 chars
					bw.Write(CircuitNoiseDuration);								//4 chars
					bw.Write(CircuitNoisePass);									//4 chars
					bw.Write(CircuitNoiseMarginal);								//4 chars
					bw.Write((Int32)CircuitNoiseFilter);						//4 chars								
					bw.Write((Int32)CircuitNoiseTermMode);						//4 chars								
					bw.Write((Int32)CircuitNoiseState);							//4 chars
					if (CircuitNoiseState > 0)
						bw.Write(CircuitNoiseValue);							//4 chars
				}
				bw.Write(CircuitPIIncluded);									//4 chars
				if (CircuitPIIncluded != 0)
				{
					bw.Write((Int32)CircuitPIAnalysis);							//4 chars
					bw.Write(CircuitPIDuration);								//4 chars
					bw.Write(CircuitPIPass);									//4 chars
					bw.Write(CircuitPIMarginal);								//4 chars
					bw.Write((Int32)CircuitPIFilter);							//4 chars								
					bw.Write((Int32)CircuitPITermMode);							//4 chars								
					bw.Write((Int32)CircuitPIState);							//4 chars
					if (CircuitPIState > 0)
						bw.Write(CircuitPIValue);								//4 chars
				}
				bw.Write(CircuitLongBalIncluded);								//4 chars
				if (CircuitLongBalIncluded != 0)
				{
					bw.Write((Int32)CircuitLongBalAnalysis);					//4 chars
					bw.Write(CircuitLongBalDuration);							//4 chars
					bw.Write(CircuitLongBalPass);								//4 chars
					bw.Write(CircuitLongBalMarginal);							//4 chars
					bw.Write((Int32)CircuitLongBalFilter);						//4 chars								
					bw.Write((Int32)CircuitLongBalTermMode);					//4 chars								
					bw.Write((Int32)CircuitLongBalState);						//4 chars
					if (CircuitLongBalState > 0)
						bw.Write(CircuitLongBalValue);							//4 chars
				}
				// Soak: 24 or 28 bytes with the flag.
				bw.Write(SoakIncluded);											//4 chars
				if (SoakIncluded != 0)
				{
					bw.Write((Int32)SoakAnalysis);								//4 chars
					bw.Write(SoakDuration);										//4 chars
					bw.Write(SoakPass);											//4 chars
					bw.Write(SoakMarginal);										//4 chars
					bw.Write((Int32)SoakState);									//4 chars
					if (SoakState > 0)
						bw.Write(SoakValue);									//4 chars
				}
				bw.Write(LoadCoilIncluded);										//4 chars
				if (LoadCoilIncluded != 0)
				{
					bw.Write((Int32)LoadCoilAnalysis);							//4 chars
					bw.Write(LoadCoilDuration);									//4 chars
					bw.Write(LoadCoilPass);										//4 chars
					bw.Write(LoadCoilMarginal);									//4 chars
					bw.Write((Int32)LoadCoilState);								//4 chars
					// The load-coil reading is an int and goes out through the Int32 overload; it
					// still takes 4 bytes.
					if (LoadCoilState > 0)
						bw.Write(LoadCoilValue);								//4 chars
				}
				bw.Write(ChannelLossIncluded);									//4 chars
				if (ChannelLossIncluded != 0)
				{
					bw.Write((Int32)ChannelLossAnalysis);						//4 chars
					bw.Write(ChannelLossDuration);								//4 chars
					bw.Write(ChannelLossPass);									//4 chars
					bw.Write(ChannelLossMarginal);								//4 chars
					bw.Write((Int32)ChannelLossFilter);							//4 chars
					bw.Write((Int32)ChannelLossTermMode);						//4 chars
					bw.Write((Int32)ChannelLossState);							//4 chars
					if (ChannelLossState > 0)
						bw.Write(ChannelLossValue);								//4 chars
				}
				bw.Write(ChannelNoiseIncluded);									//4 chars
				if (ChannelNoiseIncluded != 0)
				{
					bw.Write((Int32)ChannelNoiseAnalysis);						//4 chars
					bw.Write(ChannelNoiseDuration);								//4 chars
					bw.Write(ChannelNoisePass);									//4 chars
					bw.Write(ChannelNoiseMarginal);								//4 chars
					bw.Write((Int32)ChannelNoiseFilter);						//4 chars
					bw.Write((Int32)ChannelNoiseTermMode);						//4 chars
					bw.Write((Int32)ChannelNoiseState);							//4 chars
					if (ChannelNoiseState > 0)
						bw.Write(ChannelNoiseValue);							//4 chars
				}
				bw.Write(ChannelPIIncluded);									//4 chars
				if (ChannelPIIncluded != 0)
				{
					bw.Write((Int32)ChannelPIAnalysis);							//4 chars
					bw.Write(ChannelPIDuration);								//4 chars
					bw.Write(ChannelPIPass);									//4 chars
					bw.Write(ChannelPIMarginal);								//4 chars
					bw.Write((Int32)ChannelPIFilter);							//4 chars
					bw.Write((Int32)ChannelPITermMode);							//4 chars
					bw.Write((Int32)ChannelPIState);							//4 chars
					if (ChannelPIState > 0)
						bw.Write(ChannelPIValue);								//4 chars
				}
				bw.Write(ChannelLongBalIncluded);								//4 chars
				if (ChannelLongBalIncluded != 0)
				{
					bw.Write((Int32)ChannelLongBalAnalysis);					//4 chars
					bw.Write(ChannelLongBalDuration);							//4 chars
					bw.Write(ChannelLongBalPass);								//4 chars
					bw.Write(ChannelLongBalMarginal);							//4 chars
					bw.Write((Int32)ChannelLongBalFilter);						//4 chars
					bw.Write((Int32)ChannelLongBalTermMode);					//4 chars
					bw.Write((Int32)ChannelLongBalState);						//4 chars
					if (ChannelLongBalState > 0)
						bw.Write(ChannelLongBalValue);							//4 chars
				}
				bw.Write(ChannelLongConvLossIncluded);							//4 chars
				if (ChannelLongConvLossIncluded != 0)
				{
					bw.Write((Int32)ChannelLongConvLossAnalysis);				//4 chars
					bw.Write(ChannelLongConvLossDuration);						//4 chars
					bw.Write(ChannelLongConvLossPass);							//4 chars
					bw.Write(ChannelLongConvLossMarginal);						//4 chars
					bw.Write((Int32)ChannelLongConvLossFilter);					//4 chars
					bw.Write((Int32)ChannelLongConvLossTermMode);				//4 chars
					bw.Write((Int32)ChannelLongConvLossState);					//4 chars
					if (ChannelLongConvLossState > 0)
						bw.Write(ChannelLongConvLossValue);						//4 chars
				}
				bw.Write(ChannelLoss2204Included);								//4 chars
				if (ChannelLoss2204Included != 0)
				{
					bw.Write((Int32)ChannelLoss2204Analysis);					//4 chars
					bw.Write(ChannelLoss2204Duration);							//4 chars
					bw.Write(ChannelLoss2204Pass);								//4 chars
					bw.Write(ChannelLoss2204Marginal);							//4 chars
					bw.Write((Int32)ChannelLoss2204Filter);						//4 chars
					bw.Write((Int32)ChannelLoss2204TermMode);					//4 chars
					bw.Write((Int32)ChannelLoss2204State);						//4 chars
					if (ChannelLoss2204State > 0)
						bw.Write(ChannelLoss2204Value);							//4 chars
				}
				// The 404 Hz and 2804 Hz groups write the reading and its deviation together when
				// the state is above zero, which makes 32 or 40 bytes with the flag.
				bw.Write(ChannelLoss404Included);								//4 chars
				if (ChannelLoss404Included != 0)
				{
					bw.Write((Int32)ChannelLoss404Analysis);					//4 chars
					bw.Write(ChannelLoss404Duration);							//4 chars
					bw.Write(ChannelLoss404Pass);								//4 chars
					bw.Write(ChannelLoss404Marginal);							//4 chars
					bw.Write((Int32)ChannelLoss404Filter);						//4 chars
					bw.Write((Int32)ChannelLoss404TermMode);					//4 chars
					bw.Write((Int32)ChannelLoss404State);						//4 chars
					if (ChannelLoss404State > 0)
					{
						bw.Write(ChannelLoss404Value);							//4 chars
						bw.Write(ChannelLoss404Deviation);						//4 chars
					}
				}
				bw.Write(ChannelLoss2804Included);								//4 chars
				if (ChannelLoss2804Included != 0)
				{
					bw.Write((Int32)ChannelLoss2804Analysis);					//4 chars
					bw.Write(ChannelLoss2804Duration);							//4 chars
					bw.Write(ChannelLoss2804Pass);								//4 chars
					bw.Write(ChannelLoss2804Marginal);							//4 chars
					bw.Write((Int32)ChannelLoss2804Filter);						//4 chars
					bw.Write((Int32)ChannelLoss2804TermMode);					//4 chars
					bw.Write((Int32)ChannelLoss2804State);						//4 chars
					if (ChannelLoss2804State > 0)
					{
						bw.Write(ChannelLoss2804Value);							//4 chars
						bw.Write(ChannelLoss2804Deviation);						//4 chars
					}
				}
				// The DATU comm state has no Included flag, so these 4 bytes are always present.
				// An int reading follows when the state is above zero.
				bw.Write((Int32)DATUCommState);									//4 chars 
				if (DATUCommState > 0)
					bw.Write(DATUCommValue);									//4 chars
				bw.Write(AnalysisIncluded);										//4 chars
				if (AnalysisIncluded != 0)
				{
					// A fixed 81-character block. When the analysis text is not included, only its
					// 4-byte flag is written.
					bw.Write(ConvertStringToNumChars(AnalysisValue, 81));
				}
				bw.Write(ActionIncluded);										//4 chars
				if (ActionIncluded != 0)
				{
					// A fixed 41 characters for the action text.
					bw.Write(ConvertStringToNumChars(ActionValue, 41));
				}
				// The split ground-resistance and balance groups come after the text fields: 4
				// bytes each when excluded, 24 or 28 when included.
				bw.Write(GndResistanceSPLCIncluded);							//4 chars
				if (GndResistanceSPLCIncluded != 0)
				{
					bw.Write((Int32)GndResistanceSPLCAnalysis);					//4 chars
					bw.Write(GndResistanceSPLCDuration);						//4 chars
					bw.Write(GndResistanceSPLCPass);							//4 chars
					bw.Write(GndResistanceSPLCMarginal);						//4 chars
					bw.Write((Int32)GndResistanceSPLCState);					//4 chars
					if (GndResistanceSPLCState > 0)
						bw.Write(GndResistanceSPLCValue);						//4 chars
				}
				bw.Write(LengthCBALIncluded);									//4 chars
				if (LengthCBALIncluded != 0)
				{
					bw.Write((Int32)LengthCBALAnalysis);						//4 chars
					bw.Write(LengthCBALDuration);								//4 chars
					bw.Write(LengthCBALPass);									//4 chars
					bw.Write(LengthCBALMarginal);								//4 chars
					bw.Write((Int32)LengthCBALState);							//4 chars
					if (LengthCBALState > 0)
						bw.Write(LengthCBALValue);								//4 chars
				}
				// The remaining info strings take 5, 5, 3 and 4 characters, and the line type
				// closes the record as an Int32. With every group excluded, no state above zero
				// and single-byte text, the record is 516 bytes.
				bw.Write(IsolatorIncluded);										//4 chars
				if (IsolatorIncluded != 0)
				{
					bw.Write(ConvertStringToNumChars(IsolatorValue, 5));		//5 chars
				}
				bw.Write(RingersIncluded);										//4 chars
				if (RingersIncluded != 0)
				{
					bw.Write(ConvertStringToNumChars(RingersValue, 5));			//5 chars
				}
				bw.Write(VERCodeIncluded);										//4 chars
				if (VERCodeIncluded != 0)
				{
					bw.Write(ConvertStringToNumChars(VERCodeValue, 3));			//3 chars
				}
				bw.Write(DATUErrorCodeIncluded);								//4 chars
				if (DATUErrorCodeIncluded != 0)
				{
					bw.Write(ConvertStringToNumChars(DATUErrorCodeValue, 4));	//4 chars
				}
				bw.Write(LineTypeIncluded);										//4 chars
				if (LineTypeIncluded != 0)
				{
					bw.Write((Int32)LineTypeValue);							//4 chars
				}
			}
			catch (Exception )
			{
				// The exception itself is discarded; the caller learns only that the store failed.
				successfulStore = false;
			}
			return successfulStore;

		}

		/// <summary>
		/// Reads a record in SaveData's field order. It takes each text field as a length-prefixed
		/// BinaryReader string and parses the timestamp from text with Convert.ToDateTime under the
		/// current culture.
		/// </summary>
		public bool LoadData(ref BinaryReader br)
		{
			// Set to false after any read or parse failure. Fields assigned before the failure
			// keep their new values, so the object can be left partly loaded.
			bool successfulStore = true;

			try
			{
				// ReadString expects a 7-bit encoded length before the characters.
				testId = br.ReadString();
				string strDate = br.ReadString();
				// Convert.ToDateTime throws FormatException on text it cannot parse, and the catch
				// reports that as false.
				dateTime = Convert.ToDateTime(strDate);
				scriptName = br.ReadString();
				customerName = br.ReadString();
				loginTime = br.ReadString();
				callerID = br.ReadString();
				technicianID = br.ReadString();
				serialNumber = br.ReadString();
				f1Gauge = br.ReadString();
				f2Gauge = br.ReadString();
				// Any non-zero Int32 means true.
				MetricFlag = br.ReadInt32() != 0 ? true : false;								//4 chars
				FiftyHzFlag = br.ReadInt32() != 0 ? true : false;								//4 chars
				NMBF = br.ReadSingle();															//4 chars
				NLBF = br.ReadSingle();															//4 chars
				NFKMUT = br.ReadSingle();														//4 chars
				NFKTR = br.ReadSingle();														//4 chars
				// Derived rather than read, right after NFKTR and with MetricFlag already known:
				// 1.6 times NFKTR when metric, 5.28 times otherwise. An NFKTR of 15 in the
				// non-metric case gives 79.2.
				TRCapPerMile = MetricFlag ? NFKTR * 1.6 : NFKTR * 5.28;
				NFKGND = br.ReadSingle();														//4 chars
				// TGRGCapPerMile follows the same rule from NFKGND; an NFKGND of 20 in the
				// non-metric case gives 105.6.
				TGRGCapPerMile = MetricFlag ? NFKGND * 1.6 : NFKGND * 5.28;
				MIXCAB = br.ReadSingle();														//4 chars
				F1DPO = br.ReadSingle();														//4 chars
				F2DPO = br.ReadSingle();														//4 chars
				F1VPROP = br.ReadSingle();														//4 chars
				F2VPROP = br.ReadSingle();														//4 chars
				CAPM = br.ReadSingle();															//4 chars
				CAPG = br.ReadSingle();															//4 chars								
				MilliwattTones = br.ReadInt32() != 0 ? true : false;							//4 chars
				// When an Included flag reads 0, the group is skipped and its fields keep their
				// earlier values. On a fresh object those are the DATA_NA and TestNotPerformed
				// defaults.
				PretestACVoltsIncluded = br.ReadInt32();										//4 chars 
				if (PretestACVoltsIncluded != 0)
				{
					PretestACVoltsHazard = br.ReadSingle();										//4 chars
					PretestACVoltsPass = br.ReadSingle();										//4 chars
					PretestACVoltsTRState = (AutoTestState)br.ReadInt32();						//4 chars 
					// A state at or below zero means no reading follows, so the reading field
					// keeps its previous value.
					if (PretestACVoltsTRState > 0)
						PretestACVoltsTRValue = br.ReadSingle();								//4 chars
					PretestACVoltsTGState = (AutoTestState)br.ReadInt32();						//4 chars 
					if (PretestACVoltsTGState > 0)
						PretestACVoltsTGValue = br.ReadSingle();								//4 chars
					PretestACVoltsRGState = (AutoTestState)br.ReadInt32();						//4 chars 
					if (PretestACVoltsRGState > 0)
						PretestACVoltsRGValue = br.ReadSingle();								//4 chars
				}
				PretestDCVoltsIncluded = br.ReadInt32();										//4 chars								
				if (PretestDCVoltsIncluded != 0)
				{
					PretestDCVoltsHazard = br.ReadSingle();										//4 chars
					PretestDCVoltsPass = br.ReadSingle();										//4 chars
					PretestDCVoltsTRState = (AutoTestState)br.ReadInt32();						//4 chars 
					if (PretestDCVoltsTRState > 0)
						PretestDCVoltsTRValue = br.ReadSingle();								//4 chars
					PretestDCVoltsTGState = (AutoTestState)br.ReadInt32();						//4 chars 
					if (PretestDCVoltsTGState > 0)
						PretestDCVoltsTGValue = br.ReadSingle();								//4 chars
					PretestDCVoltsRGState = (AutoTestState)br.ReadInt32();						//4 chars 
					if (PretestDCVoltsRGState > 0)
						PretestDCVoltsRGValue = br.ReadSingle();								//4 chars
				}
				PretestLoopCurrentIncluded = br.ReadInt32();									//4 chars								
				if (PretestLoopCurrentIncluded != 0)
				{
					PretestLoopCurrentPassTR = br.ReadSingle();									//4 chars
					PretestLoopCurrentMarginalTR = br.ReadSingle();								//4 chars
					PretestLoopCurrentTRState = (AutoTestState)br.ReadInt32();					//4 chars
					if (PretestLoopCurrentTRState > 0)
						PretestLoopCurrentTRValue = br.ReadSingle();							//4 chars
				}
				ACVoltsIncluded = br.ReadInt32();												//4 chars 								
				if (ACVoltsIncluded != 0)
				{
					ACVoltsAnalysis = (DATUAnalysis)br.ReadInt32();								//4 chars
					ACVoltsDuration = br.ReadSingle();											//4 chars
					ACVoltsHazard = br.ReadSingle();											//4 chars
					ACVoltsPass = br.ReadSingle();												//4 chars
					ACVoltsMarginal = br.ReadSingle();											//4 chars
					ACVoltsTRState = (AutoTestState)br.ReadInt32();								//4 chars 
					if (ACVoltsTRState > 0)
						ACVoltsTRValue = br.ReadSingle();										//4 chars
					ACVoltsTGState = (AutoTestState)br.ReadInt32();								//4 chars 
					if (ACVoltsTGState > 0)
						ACVoltsTGValue = br.ReadSingle();										//4 chars
					ACVoltsRGState = (AutoTestState)br.ReadInt32();								//4 chars 
					if (ACVoltsRGState > 0)
						ACVoltsRGValue = br.ReadSingle();										//4 chars
				}
				DCVoltsIncluded = br.ReadInt32();												//4 chars 
				if (DCVoltsIncluded != 0)
				{
					DCVoltsAnalysis = (DATUAnalysis)br.ReadInt32();								//4 chars
					DCVoltsDuration = br.ReadSingle();											//4 chars
					DCVoltsHazard = br.ReadSingle();											//4 chars
					DCVoltsPass = br.ReadSingle();												//4 chars
					DCVoltsMarginal = br.ReadSingle();											//4 chars
					DCVoltsTRState = (AutoTestState)br.ReadInt32();								//4 chars 
					if (DCVoltsTRState > 0)
						DCVoltsTRValue = br.ReadSingle();										//4 chars
					DCVoltsTGState = (AutoTestState)br.ReadInt32();								//4 chars 
					if (DCVoltsTGState > 0)
						DCVoltsTGValue = br.ReadSingle();										//4 chars
					DCVoltsRGState = (AutoTestState)br.ReadInt32();								//4 chars 
					if (DCVoltsRGState > 0)
						DCVoltsRGValue = br.ReadSingle();										//4 chars
				}
				LoopCurrentIncluded = br.ReadInt32();											//4 chars								
				if (LoopCurrentIncluded != 0)
				{
					LoopCurrentAnalysis = (DATUAnalysis)br.ReadInt32();							//4 chars
					LoopCurrentDuration = br.ReadSingle();										//4 chars
					LoopCurrentPass = br.ReadSingle();											//4 chars
					LoopCurrentMarginal = br.ReadSingle();										//4 chars
					LoopCurrentTRState = (AutoTestState)br.ReadInt32();							//4 chars 
					if (LoopCurrentTRState > 0)
						LoopCurrentTRValue = br.ReadSingle();									//4 chars
				}
				LeakageIncluded = br.ReadInt32();												//4 chars								
				if (LeakageIncluded != 0)
				{
					LeakageAnalysis = (DATUAnalysis)br.ReadInt32();								//4 chars
					LeakageDuration = br.ReadSingle();											//4 chars
					LeakagePass = br.ReadSingle();												//4 chars
					LeakageMarginal = br.ReadSingle();											//4 chars
					LeakageTRNormalState = (AutoTestState)br.ReadInt32();						//4 chars 
					if (LeakageTRNormalState > 0)
						LeakageTRNormalValue = br.ReadSingle();									//4 chars
					LeakageTRReverseState = (AutoTestState)br.ReadInt32();						//4 chars 
					if (LeakageTRReverseState > 0)
						LeakageTRReverseValue = br.ReadSingle();								//4 chars
					LeakageTGNormalState = (AutoTestState)br.ReadInt32();						//4 chars 
					if (LeakageTGNormalState > 0)
						LeakageTGNormalValue = br.ReadSingle();									//4 chars
					LeakageTGReverseState = (AutoTestState)br.ReadInt32();						//4 chars 
					if (LeakageTGReverseState > 0)
						LeakageTGReverseValue = br.ReadSingle();								//4 chars
					LeakageRGNormalState = (AutoTestState)br.ReadInt32();						//4 chars 
					if (LeakageRGNormalState > 0)
						LeakageRGNormalValue = br.ReadSingle();									//4 chars
					LeakageRGReverseState = (AutoTestState)br.ReadInt32();						//4 chars 
					if (LeakageRGReverseState > 0)
						LeakageRGReverseValue = br.ReadSingle();								//4 chars
				}
				LoopResistanceIncluded = br.ReadInt32();										//4 chars								
				if (LoopResistanceIncluded != 0)
				{
					LoopResistanceAnalysis = (DATUAnalysis)br.ReadInt32();						//4 chars
					LoopResistanceDuration = br.ReadSingle();									//4 chars
					LoopResistancePass = br.ReadSingle();										//4 chars
					LoopResistanceMarginal = br.ReadSingle();									//4 chars
					LoopResistanceTRState = (AutoTestState)br.ReadInt32();						//4 chars 
					if (LoopResistanceTRState > 0)
						LoopResistanceTRValue = br.ReadSingle();								//4 chars
				}
				GndResistanceIncluded = br.ReadInt32();											//4 chars								
				if (GndResistanceIncluded != 0)
				{
					GndResistanceAnalysis = (DATUAnalysis)br.ReadInt32();						//4 chars
					GndResistanceDuration = br.ReadSingle();									//4 chars
					GndResistancePass = br.ReadSingle();										//4 chars
					GndResistanceMarginal = br.ReadSingle();									//4 chars
					GndResistanceTGState = (AutoTestState)br.ReadInt32();						//4 chars 
					// Ground resistance readings are read unconditionally, matching SaveData.
					GndResistanceTGValue = br.ReadSingle();										//4 chars
					GndResistanceRGState = (AutoTestState)br.ReadInt32();						//4 chars 
					GndResistanceRGValue = br.ReadSingle();										//4 chars
				}
				LengthIncluded = br.ReadInt32();												//4 chars 								
				if (LengthIncluded != 0)
				{
					LengthAnalysis = (DATUAnalysis)br.ReadInt32();								//4 chars
					LengthDuration = br.ReadSingle();											//4 chars
					LengthPass = br.ReadSingle();												//4 chars
					LengthMarginal = br.ReadSingle();											//4 chars
					LengthTRState = (AutoTestState)br.ReadInt32();								//4 chars 
					// Length readings are also read regardless of state.
					LengthTRValue = br.ReadSingle();											//4 chars
					LengthTGState = (AutoTestState)br.ReadInt32();								//4 chars 
					LengthTGValue = br.ReadSingle();											//4 chars
					LengthRGState = (AutoTestState)br.ReadInt32();								//4 chars 
					LengthRGValue = br.ReadSingle();											//4 chars
				}
				CircuitLossIncluded = br.ReadInt32();											//4 chars								
				if (CircuitLossIncluded != 0)
				{
					CircuitLossAnalysis = (DATUAnalysis)br.ReadInt32();							//4 chars
					CircuitLossDuration = br.ReadSingle();										//4 chars
					CircuitLossPass = br.ReadSingle();											//4 chars
					CircuitLossMarginal = br.ReadSingle();										//4 chars
					CircuitLossFilter = (TestParams.Filter)br.ReadInt32();						//4 chars 								
					CircuitLossTermMode = (TestParams.TerminationMode)br.ReadInt32();			//4 chars 							
					CircuitLossState = (AutoTestState)br.ReadInt32();							//4 chars 
					if (CircuitLossState > 0)
						CircuitLossValue = br.ReadSingle();										//4 chars
				}
				CircuitNoiseIncluded = br.ReadInt32();											//4 chars								
				if (CircuitNoiseIncluded != 0)
				{
					CircuitNoiseAnalysis = (DATUAnalysis)br.ReadInt32();						//4 chars
					CircuitNoiseDuration = br.ReadSingle();										//4 chars
					CircuitNoisePass = br.ReadSingle();											//4 chars
					CircuitNoiseMarginal = br.ReadSingle();										//4 chars
					CircuitNoiseFilter = (TestParams.Filter)br.ReadInt32();						//4 chars 								
					CircuitNoiseTermMode = (TestParams.TerminationMode)br.ReadInt32();			//4 chars 							
					CircuitNoiseState = (AutoTestState)br.ReadInt32();							//4 chars 
					if (CircuitNoiseState > 0)
						CircuitNoiseValue = br.ReadSingle();									//4 chars
				}
				CircuitPIIncluded = br.ReadInt32();												//4 chars								
				if (CircuitPIIncluded != 0)
				{
					CircuitPIAnalysis = (DATUAnalysis)br.ReadInt32();							//4 chars
					CircuitPIDuration = br.ReadSingle();										//4 chars
					CircuitPIPass = br.ReadSingle();											//4 chars
					CircuitPIMarginal = br.ReadSingle();										//4 chars
					CircuitPIFilter = (TestParams.Filter)br.ReadInt32();						//4 chars 								
					CircuitPITermMode = (TestParams.TerminationMode)br.ReadInt32();				//4 chars 							
					CircuitPIState = (AutoTestState)br.ReadInt32();								//4 chars 
					if (CircuitPIState > 0)
						CircuitPIValue = br.ReadSingle();										//4 chars
				}
				CircuitLongBalIncluded = br.ReadInt32();										//4 chars								
				if (CircuitLongBalIncluded != 0)
				{
					CircuitLongBalAnalysis = (DATUAnalysis)br.ReadInt32();						//4 chars
					CircuitLongBalDuration = br.ReadSingle();									//4 chars
					CircuitLongBalPass = br.ReadSingle();										//4 chars
					CircuitLongBalMarginal = br.ReadSingle();									//4 chars
					CircuitLongBalFilter = (TestParams.Filter)br.ReadInt32();					//4 chars 								
					CircuitLongBalTermMode = (TestParams.TerminationMode)br.ReadInt32();		//4 chars 							
					CircuitLongBalState = (AutoTestState)br.ReadInt32();						//4 chars 
					if (CircuitLongBalState > 0)
						CircuitLongBalValue = br.ReadSingle();									//4 chars
				}
				SoakIncluded = br.ReadInt32();													//4 chars								
				if (SoakIncluded != 0)
				{
					SoakAnalysis = (DATUAnalysis)br.ReadInt32();								//4 chars
					SoakDuration = br.ReadSingle();												//4 chars
					SoakPass = br.ReadSingle();													//4 chars
					SoakMarginal = br.ReadSingle();												//4 chars
					SoakState = (AutoTestState)br.ReadInt32();									//4 chars 								
					if (SoakState > 0)
						SoakValue = br.ReadSingle();											//4 chars
				}
				LoadCoilIncluded = br.ReadInt32();												//4 chars								
				if (LoadCoilIncluded != 0)
				{
					LoadCoilAnalysis = (DATUAnalysis)br.ReadInt32();							//4 chars
					LoadCoilDuration = br.ReadSingle();											//4 chars
					LoadCoilPass = br.ReadSingle();												//4 chars
					LoadCoilMarginal = br.ReadSingle();											//4 chars
					LoadCoilState = (AutoTestState)br.ReadInt32();								//4 chars 
					// The load-coil reading is read as an Int32.
					if (LoadCoilState > 0)
						LoadCoilValue = br.ReadInt32();											//4 chars
				}
				ChannelLossIncluded = br.ReadInt32();											//4 chars								
				if (ChannelLossIncluded != 0)
				{
					ChannelLossAnalysis = (DATUAnalysis)br.ReadInt32();							//4 chars
					ChannelLossDuration = br.ReadSingle();										//4 chars
					ChannelLossPass = br.ReadSingle();											//4 chars
					ChannelLossMarginal = br.ReadSingle();										//4 chars
					ChannelLossFilter = (TestParams.Filter)br.ReadInt32();						//4 chars 								
					ChannelLossTermMode = (TestParams.TerminationMode)br.ReadInt32();			//4 chars 							
					ChannelLossState = (AutoTestState)br.ReadInt32();							//4 chars 
					if (ChannelLossState > 0)
						ChannelLossValue = br.ReadSingle();										//4 chars
				}
				ChannelNoiseIncluded = br.ReadInt32();											//4 chars								
				if (ChannelNoiseIncluded != 0)
				{
					ChannelNoiseAnalysis = (DATUAnalysis)br.ReadInt32();						//4 chars
					ChannelNoiseDuration = br.ReadSingle();										//4 chars
					ChannelNoisePass = br.ReadSingle();											//4 chars
					ChannelNoiseMarginal = br.ReadSingle();										//4 chars
					ChannelNoiseFilter = (TestParams.Filter)br.ReadInt32();						//4 chars 								
					ChannelNoiseTermMode = (TestParams.TerminationMode)br.ReadInt32();			//4 chars 							
					ChannelNoiseState = (AutoTestState)br.ReadInt32();							//4 chars 
					if (ChannelNoiseState > 0)
						ChannelNoiseValue = br.ReadSingle();									//4 chars
				}
				ChannelPIIncluded = br.ReadInt32();												//4 chars								
				if (ChannelPIIncluded != 0)
				{
					ChannelPIAnalysis = (DATUAnalysis)br.ReadInt32();							//4 chars
					ChannelPIDuration = br.ReadSingle();										//4 chars
					ChannelPIPass = br.ReadSingle();											//4 chars
					ChannelPIMarginal = br.ReadSingle();										//4 chars
					ChannelPIFilter = (TestParams.Filter)br.ReadInt32();						//4 chars 								
					ChannelPITermMode = (TestParams.TerminationMode)br.ReadInt32();				//4 chars 							
					ChannelPIState = (AutoTestState)br.ReadInt32();								//4 chars 
					if (ChannelPIState > 0)
						ChannelPIValue = br.ReadSingle();										//4 chars
				}
				ChannelLongBalIncluded = br.ReadInt32();										//4 chars								
				if (ChannelLongBalIncluded != 0)
				{
					ChannelLongBalAnalysis = (DATUAnalysis)br.ReadInt32();						//4 chars
					ChannelLongBalDuration = br.ReadSingle();									//4 chars
					ChannelLongBalPass = br.ReadSingle();										//4 chars
					ChannelLongBalMarginal = br.ReadSingle();									//4 chars
					ChannelLongBalFilter = (TestParams.Filter)br.ReadInt32();					//4 chars 								
					ChannelLongBalTermMode = (TestParams.TerminationMode)br.ReadInt32();		//4 chars 							
					ChannelLongBalState = (AutoTestState)br.ReadInt32();						//4 chars 
					if (ChannelLongBalState > 0)
						ChannelLongBalValue = br.ReadSingle();									//4 chars
				}
				ChannelLongConvLossIncluded = br.ReadInt32();									//4 chars								
				if (ChannelLongConvLossIncluded != 0)
				{
					ChannelLongConvLossAnalysis = (DATUAnalysis)br.ReadInt32();					//4 chars
					ChannelLongConvLossDuration = br.ReadSingle();								//4 chars
					ChannelLongConvLossPass = br.ReadSingle();									//4 chars
					ChannelLongConvLossMarginal = br.ReadSingle();								//4 chars
					ChannelLongConvLossFilter = (TestParams.Filter)br.ReadInt32();				//4 chars 								
					ChannelLongConvLossTermMode = (TestParams.TerminationMode)br.ReadInt32();	//4 chars 							
					ChannelLongConvLossState = (AutoTestState)br.ReadInt32();					//4 chars 									
					if (ChannelLongConvLossState > 0)
						ChannelLongConvLossValue = br.ReadSingle();								//4 chars
				}
				ChannelLoss2204Included = br.ReadInt32();										//4 chars								
				if (ChannelLoss2204Included != 0)
				{
					ChannelLoss2204Analysis = (DATUAnalysis)br.ReadInt32();						//4 chars
					ChannelLoss2204Duration = br.ReadSingle();									//4 chars
					ChannelLoss2204Pass = br.ReadSingle();										//4 chars
					ChannelLoss2204Marginal = br.ReadSingle();									//4 chars
					ChannelLoss2204Filter = (TestParams.Filter)br.ReadInt32();					//4 chars 								
					ChannelLoss2204TermMode = (TestParams.TerminationMode)br.ReadInt32();		//4 chars 							
					ChannelLoss2204State = (AutoTestState)br.ReadInt32();						//4 chars 									
					if (ChannelLoss2204State > 0)
						ChannelLoss2204Value = br.ReadSingle();									//4 chars
				}
				ChannelLoss404Included = br.ReadInt32();										//4 chars								
				if (ChannelLoss404Included != 0)
				{
					ChannelLoss404Analysis = (DATUAnalysis)br.ReadInt32();						//4 chars
					ChannelLoss404Duration = br.ReadSingle();									//4 chars
					ChannelLoss404Pass = br.ReadSingle();										//4 chars
					ChannelLoss404Marginal = br.ReadSingle();									//4 chars
					ChannelLoss404Filter = (TestParams.Filter)br.ReadInt32();					//4 chars 								
					ChannelLoss404TermMode = (TestParams.TerminationMode)br.ReadInt32();		//4 chars 							
					ChannelLoss404State = (AutoTestState)br.ReadInt32();						//4 chars 								
					if (ChannelLoss404State > 0)
					{
						ChannelLoss404Value = br.ReadSingle();									//4 chars
						// The deviation is read only together with the 404 Hz reading.
						ChannelLoss404Deviation = br.ReadSingle();								//4 chars
					}
				}
				ChannelLoss2804Included = br.ReadInt32();										//4 chars								
				if (ChannelLoss2804Included != 0)
				{
					ChannelLoss2804Analysis = (DATUAnalysis)br.ReadInt32();						//4 chars
					ChannelLoss2804Duration = br.ReadSingle();									//4 chars
					ChannelLoss2804Pass = br.ReadSingle();										//4 chars
					ChannelLoss2804Marginal = br.ReadSingle();									//4 chars
					ChannelLoss2804Filter = (TestParams.Filter)br.ReadInt32();					//4 chars 								
					ChannelLoss2804TermMode = (TestParams.TerminationMode)br.ReadInt32();		//4 chars 							
					ChannelLoss2804State = (AutoTestState)br.ReadInt32();						//4 chars 					
					if (ChannelLoss2804State > 0)
					{
						ChannelLoss2804Value = br.ReadSingle();									//4 chars
						ChannelLoss2804Deviation = br.ReadSingle();								//4 chars
					}
				}
				// The comm state is read without an Included flag, as SaveData writes it.
				DATUCommState = (AutoTestState)br.ReadInt32();									//4 chars
				if (DATUCommState > 0)
					DATUCommValue = br.ReadInt32();												//4 chars
				AnalysisIncluded = br.ReadInt32();												//4 chars								
				if (AnalysisIncluded != 0)
				{
					// The info strings are read as length-prefixed strings, so the fixed widths
					// SaveData uses do not limit what is read here.
					AnalysisValue = br.ReadString();
				}
				ActionIncluded = br.ReadInt32();												//4 chars								
				if (ActionIncluded != 0)
				{
					ActionValue = br.ReadString();
				}
				GndResistanceSPLCIncluded = br.ReadInt32();										//4 chars								
				if (GndResistanceSPLCIncluded != 0)
				{
					GndResistanceSPLCAnalysis = (DATUAnalysis)br.ReadInt32();					//4 chars
					GndResistanceSPLCDuration = br.ReadSingle();								//4 chars
					GndResistanceSPLCPass = br.ReadSingle();									//4 chars
					GndResistanceSPLCMarginal = br.ReadSingle();								//4 chars
					GndResistanceSPLCState = (AutoTestState)br.ReadInt32();						//4 chars 						
					if (GndResistanceSPLCState > 0)
					GndResistanceSPLCValue = br.ReadSingle();									//4 chars

				}
				LengthCBALIncluded = br.ReadInt32();											//4 chars								
				if (LengthCBALIncluded != 0)
				{
					LengthCBALAnalysis = (DATUAnalysis)br.ReadInt32();							//4 chars
					LengthCBALDuration = br.ReadSingle();										//4 chars
					LengthCBALPass = br.ReadSingle();											//4 chars
					LengthCBALMarginal = br.ReadSingle();										//4 chars
					LengthCBALState = (AutoTestState)br.ReadInt32();							//4 chars 					
					if (LengthCBALState > 0)
						LengthCBALValue = br.ReadSingle();										//4 chars
				}
				IsolatorIncluded = br.ReadInt32();												//4 chars								
				if (IsolatorIncluded != 0)
				{
					IsolatorValue = br.ReadString();
				}
				RingersIncluded = br.ReadInt32();												//4 chars								
				if (RingersIncluded != 0)
				{
					RingersValue = br.ReadString();
				}
				VERCodeIncluded = br.ReadInt32();												//4 chars							
				if (VERCodeIncluded != 0)
				{
					VERCodeValue = br.ReadString();
				}
				DATUErrorCodeIncluded = br.ReadInt32();											//4 chars							
				if (DATUErrorCodeIncluded != 0)
				{
					DATUErrorCodeValue = br.ReadString();
				}
				LineTypeIncluded = br.ReadInt32();												//4 chars								
				if (LineTypeIncluded != 0)
				{
					// Last field of the record; nothing is read after it.
					LineTypeValue = (LineTypeEnum)br.ReadInt32();								//4 chars
				}
			}
			catch (Exception )
			{
				successfulStore = false;
			}
			return successfulStore;
		}

		/// <summary>
		/// Reads a File and extracts the DATUTestRecord from there
		/// </summary>
		/// <param name="name">Name and Path of the file to process</param>
		/// <returns>The DATUTestRecord found</returns>
		public static DATUTestRecord ReadDATUTestRecordFromFile(string name)
		{
			// Returns null when the file does not exist, so a caller must check the result before
			// using it.
			DATUTestRecord docDATUTestRecord = null;

			string fullFileName = name;
			FileInfo fi = new System.IO.FileInfo(fullFileName);
			if (!fi.Exists)
				return docDATUTestRecord;

			// Opened for reading only. Errors such as a locked file or missing permission come out
			// of this constructor as exceptions.
			FileStream fileIO = new FileStream(fullFileName, FileMode.Open, FileAccess.Read);
			if (fileIO == null)
				return docDATUTestRecord;

			BinaryReader br = new BinaryReader(fileIO);
			if (br == null)
				return docDATUTestRecord;

			docDATUTestRecord = new DATUTestRecord();

			// The whole file is read into one buffer sized from the stream length. The cast to int
			// limits this to files under 2 GB.
			byte[] inBuf = new byte[fileIO.Length];
			br.Read(inBuf, 0, (int)fileIO.Length);
			// The reader and the stream are closed before parsing, so parsing works only on the
			// in-memory copy.
			br.Close();
			fileIO.Close();

			// Exceptions from the parser, for example from a file that ends partway through a
			// field, are not caught here and reach the caller.
			docDATUTestRecord.PopulateDATUTestFields(ref inBuf);

			return docDATUTestRecord;
		}

		/// <summary>
		/// Writes the AUTOTEST Results or Current DATU Test Options (Pre-Test) to a File
		/// </summary>
		/// <param name="fileName">Name and Path to the Filename to be Stored</param>
		public void WriteDATUTestRecordToFile(string fileName)
		{
			// A failed write, or a SaveData that fails, is passed on to the caller.
			// FileMode.Create truncates an existing file before writing.
			FileStream fileIO = new FileStream(fileName, FileMode.Create, FileAccess.Write);
			// BinaryWriter encodes the char arrays from SaveData with its default UTF-8 encoding.
			BinaryWriter bw = new BinaryWriter(fileIO);

			// The exception message carries only the file name.
			if (!SaveData(ref bw))
				throw new IOException(fileName);

			// Flushing before closing pushes any buffered bytes to the file.
			bw.Flush();
			fileIO.Close();
		}

		public void PopulateDATUTestFields(ref byte[] outBuf)
		{
			// Byte position in the buffer, advanced by each field's size. Reaching exactly the
			// buffer length ends parsing and leaves the remaining fields untouched.
			int indexOffset = 0;
			string str;
			DateTime dt;

			// An empty buffer leaves every field at its current value.
			if (outBuf.Length == 0) return;

			// Each of the ten text blocks is read as 32 bytes, matching the 32 characters SaveData
			// writes when they are single-byte.
			str = Utility.GetStringFromBytes(outBuf, indexOffset, 32);
			// Exact-end checks let a record that stops after a whole field load without error. A
			// buffer that ends partway through a field makes the next read throw, and nothing here
			// catches it.
			if ((indexOffset += 32) == outBuf.Length) return;
			this.testId = str;
			// Utility.GetDateTimeFromBytes decodes the timestamp from the 32 bytes that
			// ConvertDateTo32Chars lays out.
			dt = Utility.GetDateTimeFromBytes(outBuf, indexOffset, 32);
			if ((indexOffset += 32) == outBuf.Length) return;
			this.dateTime = dt;
			str = Utility.GetStringFromBytes(outBuf, indexOffset, 32);
			if ((indexOffset += 32) == outBuf.Length) return;
			this.scriptName = str;
			str = Utility.GetStringFromBytes(outBuf, indexOffset, 32);
			if ((indexOffset += 32) == outBuf.Length) return;
			this.customerName = str;
			str = Utility.GetStringFromBytes(outBuf, indexOffset, 32);
			if ((indexOffset += 32) == outBuf.Length) return;
			this.loginTime = str;
			str = Utility.GetStringFromBytes(outBuf, indexOffset, 32);
			if ((indexOffset += 32) == outBuf.Length) return;
			this.callerID = str;
			str = Utility.GetStringFromBytes(outBuf, indexOffset, 32);
			if ((indexOffset += 32) == outBuf.Length) return;
			this.technicianID = str;
			str = Utility.GetStringFromBytes(outBuf, indexOffset, 32);
			if ((indexOffset += 32) == outBuf.Length) return;
			this.serialNumber = str;
			str = Utility.GetStringFromBytes(outBuf, indexOffset, 32);
			if ((indexOffset += 32) == outBuf.Length) return;
			this.f1Gauge = str;
			str = Utility.GetStringFromBytes(outBuf, indexOffset, 32);
			if ((indexOffset += 32) == outBuf.Length) return;
			this.f2Gauge = str;
			// Numeric fields come through BitConverter, which reads in the machine's byte order.
			// MetricFlag starts at offset 320.
			this.MetricFlag = BitConverter.ToInt32(outBuf, indexOffset) != 0 ? true : false;
			if ((indexOffset += 4) == outBuf.Length) return;
			this.FiftyHzFlag = BitConverter.ToInt32(outBuf, indexOffset) != 0 ? true : false;
			if ((indexOffset += 4) == outBuf.Length) return;
			this.NMBF = BitConverter.ToSingle(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;
			this.NLBF = BitConverter.ToSingle(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;
			this.NFKMUT = BitConverter.ToSingle(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;
			this.NFKTR = BitConverter.ToSingle(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;
			// Derived as in LoadData and placed after the end check, so a buffer that ends right
			// after NFKTR leaves TRCapPerMile at its previous value.
			this.TRCapPerMile = MetricFlag ? NFKTR * 1.6 : NFKTR * 5.28; 
			this.NFKGND = BitConverter.ToSingle(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;
			// TGRGCapPerMile comes from NFKGND with the same 1.6 or 5.28 multiplier.
			this.TGRGCapPerMile = MetricFlag ? NFKGND * 1.6 : NFKGND * 5.28; 
			this.MIXCAB = BitConverter.ToSingle(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;
			this.F1DPO = BitConverter.ToSingle(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;
			this.F2DPO = BitConverter.ToSingle(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;
			this.F1VPROP = BitConverter.ToSingle(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;
			this.F2VPROP = BitConverter.ToSingle(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;
			this.CAPM = BitConverter.ToSingle(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;
			this.CAPG = BitConverter.ToSingle(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;
			this.MilliwattTones = BitConverter.ToInt32(outBuf, indexOffset) != 0 ? true : false;
			if ((indexOffset += 4) == outBuf.Length) return;
			// First Included flag, at offset 380. From here on, offsets depend on which groups and
			// readings the record contains.
			this.PretestACVoltsIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;
														 
			// The group's fields are read only when the flag is non-zero, mirroring SaveData.
			if (PretestACVoltsIncluded != 0)
			{
				this.PretestACVoltsHazard = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.PretestACVoltsPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.PretestACVoltsTRState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				// A reading follows only when the state just read is above zero.
				if (PretestACVoltsTRState > 0)
				{
					this.PretestACVoltsTRValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
				this.PretestACVoltsTGState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (PretestACVoltsTGState > 0)
				{
					this.PretestACVoltsTGValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
				this.PretestACVoltsRGState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (PretestACVoltsRGState > 0)
				{
					this.PretestACVoltsRGValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			PretestDCVoltsIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (PretestDCVoltsIncluded != 0)
			{
				this.PretestDCVoltsHazard = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.PretestDCVoltsPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.PretestDCVoltsTRState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (PretestDCVoltsTRState > 0)
				{
					this.PretestDCVoltsTRValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
				this.PretestDCVoltsTGState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (PretestDCVoltsTGState > 0)
				{
					this.PretestDCVoltsTGValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
				this.PretestDCVoltsRGState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (PretestDCVoltsRGState > 0)
				{
					this.PretestDCVoltsRGValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			PretestLoopCurrentIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (PretestLoopCurrentIncluded != 0)
			{
				this.PretestLoopCurrentPassTR = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.PretestLoopCurrentMarginalTR = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.PretestLoopCurrentTRState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (PretestLoopCurrentTRState > 0)
				{
					this.PretestLoopCurrentTRValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			// AC volts: analysis, duration, hazard, pass and marginal, then three state/reading
			// pairs.
			ACVoltsIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (ACVoltsIncluded != 0)
			{
				this.ACVoltsAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ACVoltsDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ACVoltsHazard = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ACVoltsPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ACVoltsMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ACVoltsTRState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (ACVoltsTRState > 0)
				{
					this.ACVoltsTRValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
				this.ACVoltsTGState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (ACVoltsTGState > 0)
				{
					this.ACVoltsTGValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
				this.ACVoltsRGState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (ACVoltsRGState > 0)
				{
					this.ACVoltsRGValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			DCVoltsIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (DCVoltsIncluded != 0)
			{
				this.DCVoltsAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.DCVoltsDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.DCVoltsHazard = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.DCVoltsPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.DCVoltsMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.DCVoltsTRState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (DCVoltsTRState > 0)
				{
					this.DCVoltsTRValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
				this.DCVoltsTGState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (DCVoltsTGState > 0)
				{
					this.DCVoltsTGValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
				this.DCVoltsRGState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (DCVoltsRGState > 0)
				{
					this.DCVoltsRGValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			LoopCurrentIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (LoopCurrentIncluded != 0)
			{
				this.LoopCurrentAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LoopCurrentDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LoopCurrentPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LoopCurrentMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LoopCurrentTRState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (LoopCurrentTRState > 0)
				{
					this.LoopCurrentTRValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			LeakageIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (LeakageIncluded != 0)
			{
				this.LeakageAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LeakageDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LeakagePass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LeakageMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LeakageTRNormalState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (LeakageTRNormalState > 0)
				{
					this.LeakageTRNormalValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
				this.LeakageTRReverseState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (LeakageTRReverseState > 0)
				{
					this.LeakageTRReverseValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
				this.LeakageTGNormalState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (LeakageTGNormalState > 0)
				{
					this.LeakageTGNormalValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
				this.LeakageTGReverseState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (LeakageTGReverseState > 0)
				{
					this.LeakageTGReverseValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
				this.LeakageRGNormalState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (LeakageRGNormalState > 0)
				{
					this.LeakageRGNormalValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
				this.LeakageRGReverseState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (LeakageRGReverseState > 0)
				{
					this.LeakageRGReverseValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			LoopResistanceIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (LoopResistanceIncluded != 0)
			{
				this.LoopResistanceAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LoopResistanceDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LoopResistancePass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LoopResistanceMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LoopResistanceTRState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (LoopResistanceTRState > 0)
				{
					this.LoopResistanceTRValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			GndResistanceIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (GndResistanceIncluded != 0)
			{
				this.GndResistanceAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.GndResistanceDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.GndResistancePass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.GndResistanceMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.GndResistanceTGState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				// Ground resistance readings are read unconditionally, matching SaveData.
				this.GndResistanceTGValue = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.GndResistanceRGState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.GndResistanceRGValue = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
			}

			LengthIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (LengthIncluded != 0)
			{
				this.LengthAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LengthDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LengthPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LengthMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LengthTRState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				// Length readings are also unconditional.
				this.LengthTRValue = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LengthTGState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LengthTGValue = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LengthRGState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LengthRGValue = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
			}

			this.CircuitLossIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (CircuitLossIncluded != 0)
			{
				this.CircuitLossAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitLossDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitLossPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitLossMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				// Filter and termination mode are read as Int32 and cast straight to their enums.
				this.CircuitLossFilter = (TestParams.Filter)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitLossTermMode = (TestParams.TerminationMode)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitLossState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (CircuitLossState > 0)
				{
					this.CircuitLossValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			CircuitNoiseIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (CircuitNoiseIncluded != 0)
			{
				this.CircuitNoiseAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitNoiseDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitNoisePass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitNoiseMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitNoiseFilter = (TestParams.Filter)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitNoiseTermMode = (TestParams.TerminationMode)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitNoiseState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (CircuitNoiseState > 0)
				{
					this.CircuitNoiseValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			CircuitPIIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (CircuitPIIncluded != 0)
			{
				this.CircuitPIAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitPIDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitPIPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitPIMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitPIFilter = (TestParams.Filter)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitPITermMode = (TestParams.TerminationMode)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitPIState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (CircuitPIState > 0)
				{
					this.CircuitPIValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			CircuitLongBalIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (CircuitLongBalIncluded != 0)
			{
				this.CircuitLongBalAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitLongBalDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitLongBalPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitLongBalMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitLongBalFilter = (TestParams.Filter)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitLongBalTermMode = (TestParams.TerminationMode)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.CircuitLongBalState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (CircuitLongBalState > 0)
				{
					this.CircuitLongBalValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			SoakIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (SoakIncluded != 0)
			{
				this.SoakAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.SoakDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.SoakPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.SoakMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.SoakState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (SoakState > 0)
				{
					this.SoakValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			LoadCoilIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (LoadCoilIncluded != 0)
			{
				this.LoadCoilAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LoadCoilDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LoadCoilPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LoadCoilMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LoadCoilState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (LoadCoilState > 0)
				{
					// The load-coil reading is read as an Int32.
					this.LoadCoilValue = BitConverter.ToInt32(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			ChannelLossIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (ChannelLossIncluded != 0)
			{
				this.ChannelLossAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLossDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLossPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLossMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLossFilter = (TestParams.Filter)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLossTermMode = (TestParams.TerminationMode)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLossState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (ChannelLossState > 0)
				{
					this.ChannelLossValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			ChannelNoiseIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (ChannelNoiseIncluded != 0)
			{
				this.ChannelNoiseAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelNoiseDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelNoisePass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelNoiseMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelNoiseFilter = (TestParams.Filter)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelNoiseTermMode = (TestParams.TerminationMode)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelNoiseState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (ChannelNoiseState > 0)
				{
					this.ChannelNoiseValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			ChannelPIIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (ChannelPIIncluded != 0)
			{
				this.ChannelPIAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelPIDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelPIPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelPIMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelPIFilter = (TestParams.Filter)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelPITermMode = (TestParams.TerminationMode)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelPIState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (ChannelPIState > 0)
				{
					this.ChannelPIValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			ChannelLongBalIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (ChannelLongBalIncluded != 0)
			{
				this.ChannelLongBalAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLongBalDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLongBalPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLongBalMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLongBalFilter = (TestParams.Filter)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLongBalTermMode = (TestParams.TerminationMode)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLongBalState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (ChannelLongBalState > 0)
				{
					this.ChannelLongBalValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			ChannelLongConvLossIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (ChannelLongConvLossIncluded != 0)
			{
				this.ChannelLongConvLossAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLongConvLossDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLongConvLossPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLongConvLossMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLongConvLossFilter = (TestParams.Filter)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLongConvLossTermMode = (TestParams.TerminationMode)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLongConvLossState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (ChannelLongConvLossState > 0)
				{
					this.ChannelLongConvLossValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			ChannelLoss2204Included = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (ChannelLoss2204Included != 0)
			{
				this.ChannelLoss2204Analysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss2204Duration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss2204Pass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss2204Marginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss2204Filter = (TestParams.Filter)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss2204TermMode = (TestParams.TerminationMode)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss2204State = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (ChannelLoss2204State > 0)
				{
					this.ChannelLoss2204Value = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			ChannelLoss404Included = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (ChannelLoss404Included != 0)
			{
				this.ChannelLoss404Analysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss404Duration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss404Pass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss404Marginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss404Filter = (TestParams.Filter)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss404TermMode = (TestParams.TerminationMode)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss404State = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (ChannelLoss404State > 0)
				{
					this.ChannelLoss404Value = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
					// The deviation is read only together with its 404 Hz reading.
					this.ChannelLoss404Deviation = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}
			
			ChannelLoss2804Included = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (ChannelLoss2804Included != 0)
			{
				this.ChannelLoss2804Analysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss2804Duration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss2804Pass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss2804Marginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss2804Filter = (TestParams.Filter)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss2804TermMode = (TestParams.TerminationMode)(BitConverter.ToInt32(outBuf, indexOffset));
				if ((indexOffset += 4) == outBuf.Length) return;
				this.ChannelLoss2804State = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (ChannelLoss2804State > 0)
				{
					this.ChannelLoss2804Value = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
					this.ChannelLoss2804Deviation = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			// The DATU comm state is read unconditionally, then its int reading when the state is
			// above zero.
			this.DATUCommState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;
			if (DATUCommState > 0)
			{
				this.DATUCommValue = BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
			}
			this.AnalysisIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (AnalysisIncluded != 0)
			{
				// The analysis text occupies 81 bytes and is decoded by
				// Utility.GetStringFromBytes.
				str = Utility.GetStringFromBytes(outBuf, indexOffset, 81);
				if ((indexOffset += 81) == outBuf.Length) return;
				this.AnalysisValue = str;
			}
			this.ActionIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (ActionIncluded != 0)
			{
				// The action text occupies 41 bytes.
				str = Utility.GetStringFromBytes(outBuf, indexOffset, 41);
				if ((indexOffset += 41) == outBuf.Length) return;
				this.ActionValue = str;
			}
			this.GndResistanceSPLCIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (GndResistanceSPLCIncluded != 0)
			{
				this.GndResistanceSPLCAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.GndResistanceSPLCDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.GndResistanceSPLCPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.GndResistanceSPLCMarginal = BitConverter.ToSingle(outBuf, indexOffset); 
				if ((indexOffset += 4) == outBuf.Length) return;
				this.GndResistanceSPLCState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (GndResistanceSPLCState > 0)
				{
					this.GndResistanceSPLCValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}

			LengthCBALIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (LengthCBALIncluded != 0)
			{
				this.LengthCBALAnalysis = (DATUAnalysis)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LengthCBALDuration = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LengthCBALPass = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LengthCBALMarginal = BitConverter.ToSingle(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				this.LengthCBALState = (AutoTestState)BitConverter.ToInt32(outBuf, indexOffset);
				if ((indexOffset += 4) == outBuf.Length) return;
				if (LengthCBALState > 0)
				{
					this.LengthCBALValue = BitConverter.ToSingle(outBuf, indexOffset);
					if ((indexOffset += 4) == outBuf.Length) return;
				}
			}
			// Isolator and Ringers texts are 5 bytes each.
			IsolatorIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (IsolatorIncluded != 0)
			{
				str = Utility.GetStringFromBytes(outBuf, indexOffset, 5);
				if ((indexOffset += 5) == outBuf.Length) return;
				this.IsolatorValue = str;
			}
			RingersIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (RingersIncluded != 0)
			{
				str = Utility.GetStringFromBytes(outBuf, indexOffset, 5);
				if ((indexOffset += 5) == outBuf.Length) return;
				this.RingersValue = str;
			}
			VERCodeIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (VERCodeIncluded != 0)
			{
				// The VER code is 3 bytes.
				str = Utility.GetStringFromBytes(outBuf, indexOffset, 3);
				if ((indexOffset += 3) == outBuf.Length) return;
				this.VERCodeValue = str;
			}
			DATUErrorCodeIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (DATUErrorCodeIncluded != 0)
			{
				str = Utility.GetStringFromBytes(outBuf, indexOffset, 4); 
				if ((indexOffset += 3) == outBuf.Length) return;
				this.DATUErrorCodeValue = str;
			}
			// The line type is the last field of the record.
			LineTypeIncluded = BitConverter.ToInt32(outBuf, indexOffset);
			if ((indexOffset += 4) == outBuf.Length) return;

			if (LineTypeIncluded != 0)
			{
				this.LineTypeValue = (LineTypeEnum)BitConverter.ToInt32(outBuf, indexOffset);
				// This final advance has no end check because no field follows it.
				indexOffset += 4;
			}
		}
		#endregion
	}
}
