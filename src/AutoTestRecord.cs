/*
 * Holds the results of one automated line-test run and turns them into reports and binary record
 * files. Each measurement is a value paired with an AutoTestState. Most values start at the
 * DATA_NA sentinel and every state starts at TestNotPerformed. CsvString, ToString, HtmlString and
 * VipCsvString print the sentinel as a not-available string. SaveData, LoadData and
 * PopulateAutoTestFields store a value only when its state is greater than TestNotPerformed, while
 * SaveDataOrig/LoadDataOrig and SaveDataSup/LoadDataSup always store both as fixed pairs.
 * ReadAutotestRecordFromFile chooses a parser from how the file name ends. Length, leakage,
 * resistance and bridge-tap text goes through SidekickDesktopSettings conversions, so the same
 * record prints differently when the default units change.
 */
namespace FentaTra
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.IO;

  /// <summary>
  /// A plain mutable holder: no setter validates or links a value to its state. Every report method
  /// reads the fields at call time, so a record can be reformatted after the unit settings change
  /// without being reloaded.
  /// </summary>
  public class AutoTestRecord
    {
        /// <summary>
        /// GetBridgeTapLengthString prints the "no" text for BridgeTapNotFound. BridgeTapFound
        /// gives a distance after a plain space, and any other value gives a distance after "? ".
        /// The result is stored as an int in the binary layouts, so the member order fixes the file
        /// values 0, 1 and 2.
        /// </summary>
        public enum BridgeTapResult
        {
            BridgeTapNotFound,
            BridgeTapFound,
            BridgeTapPossible,
        }

        /// <summary>
        /// Sentinel for "no value". Float comparisons against it are exact because -5,000,000 fits
        /// a float without rounding. The int fields start at (int)DATA_NA, so the int overloads can
        /// test for the same number.
        /// </summary>
        private const float DATA_NA = -5000000;
        /// <summary>
        /// Holds whatever ConvertToVp returns for VpUnit.PercentC and is read only through the Vp
        /// property. It is a double set from a float literal, so it starts at 0.7f widened (about
        /// 0.699999988), not at exactly 0.7.
        /// </summary>
        double VpPercent = 0.7f;
        /// <summary>
        /// Per-mile figure for tip-ground and ring-ground length. It stays in per-mile form
        /// whatever the display unit, because TGRGCapacitance converts on the way in and out.
        /// GetTGRGLengthString divides by it, so it must not be zero.
        /// </summary>
        double TGRGCapPerMile = 125;
        /// <summary>
        /// Per-mile figure that GetTRLengthString divides by. It is kept per mile just like
        /// TGRGCapPerMile, and TRCapacitance does the per-km conversion.
        /// </summary>
        double TRCapPerMile = 83;

        /// <summary>
        /// Set to 3 or 0 only by PopulateAutoTestFields, which then tests it to choose the v3 trace
        /// layout. No saver writes it, so a record built in memory keeps 0.
        /// </summary>
        int version;
        string testId = "";
        /// <summary>
        /// Stays DateTime.MinValue until TestDate is set or a loader fills it. Every report prints
        /// whatever it holds.
        /// </summary>
        DateTime dt;
        string scriptName = "";
        /// <summary>
        /// Printed only by VipCsvString. It stays null until ModuleSerialNumber is set, and string
        /// concatenation then yields "Module S/N " with nothing after it.
        /// </summary>
        string serNum;
        float fAcvTR = DATA_NA;
        float fAcvTG = DATA_NA;
        float fAcvRG = DATA_NA;
        AutoTestState acTR_Passed = AutoTestState.TestNotPerformed;
        AutoTestState acTG_Passed = AutoTestState.TestNotPerformed;
        AutoTestState acRG_Passed = AutoTestState.TestNotPerformed;
        float fDcvTR = DATA_NA;
        float fDcvTG = DATA_NA;
        float fDcvRG = DATA_NA;
        AutoTestState dcTR_Passed = AutoTestState.TestNotPerformed;
        AutoTestState dcTG_Passed = AutoTestState.TestNotPerformed;
        AutoTestState dcRG_Passed = AutoTestState.TestNotPerformed;
        float fCurTR = DATA_NA;
        float fCurTG = DATA_NA;
        float fCurRG = DATA_NA;
        AutoTestState curTR_Passed = AutoTestState.TestNotPerformed;
        AutoTestState curTG_Passed = AutoTestState.TestNotPerformed;
        AutoTestState curRG_Passed = AutoTestState.TestNotPerformed;
        /// <summary>
        /// Raw length readings that GetLengthString turns into distance. Besides DATA_NA, the
        /// values -1 and -2 are reserved codes shown as the IDS_VOLTS_TXT and IDS_R_FAULT texts
        /// instead of a length.
        /// </summary>
        float fLenTR = DATA_NA;
        float fLenTG = DATA_NA;
        float fLenRG = DATA_NA;
        AutoTestState lenTR_Passed = AutoTestState.TestNotPerformed;
        AutoTestState lenTG_Passed = AutoTestState.TestNotPerformed;
        AutoTestState lenRG_Passed = AutoTestState.TestNotPerformed;
        /// <summary>
        /// Capacitance-balance value. It is printed in every report, but OverallTestStatus does not
        /// read lenCapBal_Passed.
        /// </summary>
        float fLenCapBal = DATA_NA;
        AutoTestState lenCapBal_Passed = AutoTestState.TestNotPerformed;
        /// <summary>
        /// GetResistance treats these as ohms: it divides by 1000 for the K range and by 1,000,000
        /// for the M range.
        /// </summary>
        float fResTR = DATA_NA;
        float fResTG = DATA_NA;
        float fResRG = DATA_NA;
        AutoTestState resTR_Passed = AutoTestState.TestNotPerformed;
        AutoTestState resTG_Passed = AutoTestState.TestNotPerformed;
        AutoTestState resRG_Passed = AutoTestState.TestNotPerformed;
        /// <summary>
        /// Leakage readings, _N normal and _R reversed, each with its own state. GetLeakage rounds
        /// them to the nearest 10 K before printing.
        /// </summary>
        float fLkgTR_N = DATA_NA;
        float fLkgTG_N = DATA_NA;
        float fLkgRG_N = DATA_NA;
        float fLkgTR_R = DATA_NA;
        float fLkgTG_R = DATA_NA;
        float fLkgRG_R = DATA_NA;
        AutoTestState lkgTR_Passed = AutoTestState.TestNotPerformed;
        AutoTestState lkgTG_Passed = AutoTestState.TestNotPerformed;
        AutoTestState lkgRG_Passed = AutoTestState.TestNotPerformed;
        AutoTestState lkgRevTR_Passed = AutoTestState.TestNotPerformed;
        AutoTestState lkgRevTG_Passed = AutoTestState.TestNotPerformed;
        AutoTestState lkgRevRG_Passed = AutoTestState.TestNotPerformed;
        float fStress = DATA_NA;
        AutoTestState stressPassed = AutoTestState.TestNotPerformed;
        /// <summary>
        /// Int copy of the sentinel. SaveData and PopulateAutoTestFields store this count as an
        /// int, while SaveDataOrig and PopulateAutoTestFieldsOrig store it as a float.
        /// </summary>
        int numOfCoils = (int)DATA_NA;
        AutoTestState lc_Passed = AutoTestState.TestNotPerformed;
        float fPI = DATA_NA;
        AutoTestState pi_Passed = AutoTestState.TestNotPerformed;
        float fNoise = DATA_NA;
        AutoTestState noise_Passed = AutoTestState.TestNotPerformed;
        float fLongBal = DATA_NA;
        AutoTestState longBal_Passed = AutoTestState.TestNotPerformed;
        float fLoss = DATA_NA;
        AutoTestState loss_Passed = AutoTestState.TestNotPerformed;
        /// <summary>
        /// Impulse counts share the int sentinel. PopulateAutoTestFieldsSup sets them to 0, not the
        /// sentinel, when its buffer ends before their pair.
        /// </summary>
        int numImpulses = (int)DATA_NA;
        AutoTestState impNoise_Passed = AutoTestState.TestNotPerformed;
        int numImpulsesMarginal = (int)DATA_NA;
        AutoTestState impNoise_PassedMarginal = AutoTestState.TestNotPerformed;

        /// <summary>
        /// Short-range TDR trace: axis limits, Vp, unit and samples. SaveData, LoadData and
        /// PopulateAutoTestFields handle these only when tdrShortState is greater than
        /// TestNotPerformed.
        /// </summary>
        AutoTestState tdrShortState = AutoTestState.TestNotPerformed;
        float tdrShortMinX, tdrShortMaxX;
        float tdrShortVp = 0.7f;
        LengthUnit tdrShortUnit;
        /// <summary>
        /// Set only by PopulateAutoTestFields. It holds 320 for non-v3 data, or the count stored in
        /// the file for v3, capped at the buffer length. SaveData ignores it and always writes 320
        /// samples.
        /// </summary>
        UInt16 tdrShortTraceSize;
        /// <summary>
        /// The buffer has a fixed 4096 entries. SaveData writes the first 320, while the loaders fill
        /// only as many as the file holds and leave the rest as they were.
        /// </summary>
        int[] tdrShortData = new int[4096];

        AutoTestState tdrLongState = AutoTestState.TestNotPerformed;
        float tdrLongMinX, tdrLongMaxX;
        float tdrLongVp = 0.7f;
        LengthUnit tdrLongUnit;
        UInt16 tdrLongTraceSize;
        /// <summary>
        /// Same 4096-entry layout and rules as tdrShortData, for the long-range trace.
        /// </summary>
        int[] tdrLongData = new int[4096];

        AutoTestState bridgeTapState = AutoTestState.TestNotPerformed;
        BridgeTapResult bridgeTapValue;
        float bridgeTapVp = 0.7f;
        float bridgeTapDistance = DATA_NA;
        float bridgeTapCableLength = DATA_NA;
        /// <summary>
        /// Only the value 1 makes SaveData, LoadData and the non-v3 PopulateAutoTestFields include
        /// the sample trace. Any other number leaves it out.
        /// </summary>
        int bridgeTapTraceAvailable;
        /// <summary>
        /// PopulateAutoTestFields sets this to 4000 when it reads a non-v3 trace. Nothing else in
        /// the class reads it.
        /// </summary>
        UInt16 bridgeTapTraceSize;
        /// <summary>
        /// SaveData writes the first 4000 of these 4096 entries when the trace flag is 1, so any
        /// array put here through BridgeTapData needs at least 4000 entries.
        /// </summary>
        int[] bridgeTapData = new int[4096];

        /// <summary>
        /// Both accessors go through SidekickDesktopSettings with VpUnit.PercentC, so callers see
        /// the converted figure while VpPercent keeps the stored form. A set followed by a get
        /// returns the same number only if ConvertToVp and ConvertFromVp invert each other.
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
        /// Per-mile when DefaultLengthUnit is Ft and per-km otherwise, while the backing field
        /// always stays per mile. Changing DefaultLengthUnit between a set and a get changes what
        /// the getter reports without touching the stored value.
        /// </summary>
        public double TGRGCapacitance
        {
            get
            {
                if (SidekickDesktopSettings.DefaultLengthUnit == LengthUnit.Ft)
                    return TGRGCapPerMile;
                else
                    return SidekickDesktopSettings.ConvertCapPerMileToPerKm(TGRGCapPerMile);
            }
            set
            {
                if (SidekickDesktopSettings.DefaultLengthUnit == LengthUnit.Ft)
                    TGRGCapPerMile = value;
                else
                    TGRGCapPerMile = SidekickDesktopSettings.ConvertCapPerKmToPerMile(value);
            }
        }

        /// <summary>
        /// Same unit switch as TGRGCapacitance, applied to the tip-ring figure that
        /// GetTRLengthString divides by.
        /// </summary>
        public double TRCapacitance
        {
            get
            {
                if (SidekickDesktopSettings.DefaultLengthUnit == LengthUnit.Ft)
                    return TRCapPerMile;
                else
                    return SidekickDesktopSettings.ConvertCapPerMileToPerKm(TRCapPerMile);
            }
            set
            {
                if (SidekickDesktopSettings.DefaultLengthUnit == LengthUnit.Ft)
                    TRCapPerMile = value;
                else
                    TRCapPerMile = SidekickDesktopSettings.ConvertCapPerKmToPerMile(value);
            }
        }

        /// <summary>
        /// Label built from testId and dt.ToString(), so its date part follows the current culture.
        /// A record that was never given a date shows DateTime.MinValue.
        /// </summary>
        public string Name
        {
            get
            {
                return testId + " - " + dt.ToString();
            }
        }

        public int Version
        {
            get { return version; }
            set { version = value; }
        }

        public DateTime TestDate
        {
            get { return dt; }
            set { dt = value; }
        }

        public string TestId
        {
            get { return testId; }
            set { testId = value; }
        }

        public string ScriptName
        {
            get { return scriptName; }
            set { scriptName = value; }
        }

        public string ModuleSerialNumber
        {
            get { return serNum; }
            set { serNum = value; }
        }

        /// <summary>
        /// Checks the distance before the result, so a DATA_NA distance gives the not-available
        /// text even when no tap was found. Otherwise it gives the "no" text for BridgeTapNotFound,
        /// or a distance rescaled from the Vp it was measured with to the current Vp. Example: 700
        /// measured at bridgeTapVp 0.7, with the current Vp giving 0.65 in PercentC, becomes 700 /
        /// 0.7 * 0.65 = 650 ft before ConvertDistance shows it in the default unit.
        /// </summary>
        public string GetBridgeTapLengthString()
        {
            float fValue = BridgeTapDistance;
            BridgeTapResult result = BridgeTapValue;
            float vp = BridgeTapVp;

            // Vp is in the default unit; the distance is scaled by it as a fraction of c.
            double newVp = ConvertCableVp(Vp, SidekickDesktopSettings.DefaultVpUnit, VpUnit.PercentC);
            string prefix = "";
            string lenString = "";
            if (fValue == DATA_NA)
                lenString = StringManager.GetString("IDS_BAT_CHARGE_NA");
            else
                if (result == BridgeTapResult.BridgeTapNotFound)
                    lenString = StringManager.GetString("IDS_NO");
                else
                {
                    // Dividing by the stored Vp removes the Vp from the measured figure and
                    // multiplying by newVp applies the current one. Both must be in the same
                    // PercentC scale for the ratio to mean anything.
                    double newDist = (fValue / vp) * newVp;
                    // Only BridgeTapFound gets the plain space. BridgeTapPossible, or any cast
                    // integer other than the first two values, gets "? ", which marks the distance
                    // as uncertain in every report that calls this.
                    prefix = (result == BridgeTapResult.BridgeTapFound) ? " " : "? ";

                    // newDist is treated as feet whatever the display unit. ConvertDistance then
                    // shows it in the default unit with the prefix in front.
                    lenString = SidekickDesktopSettings.ConvertDistance(newDist, LengthUnit.Ft, prefix);
                }
                return lenString;
        }

        /// <summary>
        /// Converts a Vp figure between the seven VpUnit forms, switching first on the source unit
        /// and then on the destination. PercentC scales by the Cc300 constants. Metric-to-imperial
        /// steps use CfKmToKFt, which also serves for m-to-ft because the ratio is the same.
        /// Factors of 1000 move between km, m, kft and ft. Any pair not listed, including a source
        /// unit outside the seven, falls to the final return and comes back unchanged.
        /// </summary>
        private double ConvertCableVp(double srcCableVp, VpUnit srcVpUnit, VpUnit dstVpUnit)
        {
            switch (srcVpUnit)
            {
                case VpUnit.PercentC:
                    switch (dstVpUnit)
                    {
                        case VpUnit.PercentC:
                            return (double)srcCableVp;
                        case VpUnit.KmPerMSec:
                            return (double)srcCableVp * SidekickDesktopSettings.Cc300KmPerMSec;
                        case VpUnit.MetersPerMSec:
                            return (double)srcCableVp * SidekickDesktopSettings.Cc300MPerMSec;
                        case VpUnit.KFtPerMSec:
                            return (double)srcCableVp * SidekickDesktopSettings.Cc300KFtPerMSec;
                        case VpUnit.FeetPerMSec:
                            return (double)srcCableVp * SidekickDesktopSettings.Cc300FtPerMSec;
                        // 1 m/µs equals 1 km/ms, so the half-speed form is the km/ms figure
                        // divided by 2.
                        case VpUnit.mPerUSecDiv2:
                            return (double)srcCableVp * SidekickDesktopSettings.Cc300KmPerMSec / 2;
                        // 1 ft/µs equals 1 kft/ms, so FtPerUSec uses the same factor as KFtPerMSec
                        // throughout this method.
                        case VpUnit.FtPerUSec:
                            return (double)srcCableVp * SidekickDesktopSettings.Cc300KFtPerMSec;
                    }
                    break;

                // From km/ms, metric targets need only powers of 1000. Imperial targets go through
                // CfKmToKFt, and the half form halves the number.
                case VpUnit.KmPerMSec:
                    switch (dstVpUnit)
                    {
                        case VpUnit.PercentC:
                            return (double)srcCableVp / SidekickDesktopSettings.Cc300KmPerMSec;
                        case VpUnit.KmPerMSec:
                            return (double)srcCableVp;
                        case VpUnit.MetersPerMSec:
                            return (double)srcCableVp * 1000.0f;
                        case VpUnit.KFtPerMSec:
                            return (double)srcCableVp * SidekickDesktopSettings.CfKmToKFt;
                        case VpUnit.FeetPerMSec:
                            // km/ms to ft/ms: the length ratio gives kft/ms, then 1000 ft per kft.
                            return (double)srcCableVp * SidekickDesktopSettings.CfKmToKFt * 1000.0f;
                        case VpUnit.mPerUSecDiv2:
                            return (double)srcCableVp / 2.0f;
                        case VpUnit.FtPerUSec:
                            return (double)srcCableVp * SidekickDesktopSettings.CfKmToKFt;
                    }
                    break;

                case VpUnit.MetersPerMSec:
                    switch (dstVpUnit)
                    {
                        case VpUnit.PercentC:
                            return (double)srcCableVp / SidekickDesktopSettings.Cc300MPerMSec;
                        case VpUnit.KmPerMSec:
                            return (double)srcCableVp / 1000.0f;
                        case VpUnit.MetersPerMSec:
                            return (double)srcCableVp;
                        case VpUnit.KFtPerMSec:
                            return (double)srcCableVp / 1000.0f * SidekickDesktopSettings.CfKmToKFt;
                        case VpUnit.FeetPerMSec:
                            // m/ms to ft/ms needs only the length ratio, which is the same number
                            // as the km-to-kft one, so no factor of 1000 appears.
                            return (double)srcCableVp * SidekickDesktopSettings.CfKmToKFt;
                        case VpUnit.mPerUSecDiv2:
                            return (double)srcCableVp / 1000.0f / 2.0f;
                        case VpUnit.FtPerUSec:
                            return (double)srcCableVp / 1000.0f * SidekickDesktopSettings.CfKmToKFt;
                    }
                    break;

                case VpUnit.KFtPerMSec:
                    switch (dstVpUnit)
                    {
                        case VpUnit.PercentC:
                            return (double)srcCableVp / SidekickDesktopSettings.Cc300KFtPerMSec;
                        case VpUnit.KmPerMSec:
                            return (double)srcCableVp / SidekickDesktopSettings.CfKmToKFt;
                        case VpUnit.MetersPerMSec:
                            return (double)srcCableVp / SidekickDesktopSettings.CfKmToKFt * 1000.0f;
                        case VpUnit.KFtPerMSec:
                            return (double)srcCableVp;
                        case VpUnit.FeetPerMSec:
                            return (double)srcCableVp * 1000.0f;
                        case VpUnit.mPerUSecDiv2:
                            // kft/ms to the half form: back to km/ms by the length ratio, which
                            // equals m/µs, then halved.
                            return (double)srcCableVp / SidekickDesktopSettings.CfKmToKFt / 2.0f;
                        case VpUnit.FtPerUSec:
                            return (double)srcCableVp;
                    }
                    break;

                case VpUnit.FeetPerMSec:
                    switch (dstVpUnit)
                    {
                        case VpUnit.PercentC:
                            return (double)srcCableVp / SidekickDesktopSettings.Cc300FtPerMSec;
                        case VpUnit.KmPerMSec:
                            return (double)srcCableVp / SidekickDesktopSettings.CfKmToKFt / 1000.0f;
                        case VpUnit.MetersPerMSec:
                            return (double)srcCableVp / SidekickDesktopSettings.CfKmToKFt;
                        case VpUnit.KFtPerMSec:
                            return (double)srcCableVp / 1000.0f;
                        case VpUnit.FeetPerMSec:
                            return (double)srcCableVp;
                        case VpUnit.FtPerUSec:
                            return (double)srcCableVp / 1000.0f;
                        case VpUnit.mPerUSecDiv2:
                            // ft/ms to the half form: ft to m by the length ratio, m/ms to km/ms
                            // by 1000, then halved.
                            return (double)srcCableVp / SidekickDesktopSettings.CfKmToKFt / 1000.0f / 2.0f;
                    }
                    break;

                case VpUnit.FtPerUSec:
                    switch (dstVpUnit)
                    {
                        case VpUnit.PercentC:
                            return (double)srcCableVp / SidekickDesktopSettings.Cc300KFtPerMSec;
                        case VpUnit.KmPerMSec:
                            return (double)srcCableVp / SidekickDesktopSettings.CfKmToKFt;
                        case VpUnit.MetersPerMSec:
                            return (double)srcCableVp / SidekickDesktopSettings.CfKmToKFt * 1000.0f;
                        case VpUnit.KFtPerMSec:
                            return (double)srcCableVp;
                        case VpUnit.FeetPerMSec:
                            return (double)srcCableVp * 1000.0f;
                        case VpUnit.FtPerUSec:
                            return (double)srcCableVp;
                        case VpUnit.mPerUSecDiv2:
                            return (double)srcCableVp / SidekickDesktopSettings.CfKmToKFt / 2.0f;
                    }
                    break;

                // The half-speed form is doubled once, so each branch below can treat newCableVp
                // as km/ms. Example: 0.1 becomes 0.2 km/ms, which gives 200 m/ms. The identity
                // case returns srcCableVp undoubled.
                case VpUnit.mPerUSecDiv2:
                    {
                        double newCableVp = srcCableVp * 2;
                        switch (dstVpUnit)
                        {
                            case VpUnit.PercentC:
                                return (double)newCableVp / SidekickDesktopSettings.Cc300KmPerMSec;
                            case VpUnit.KmPerMSec:
                                return (double)newCableVp;
                            case VpUnit.MetersPerMSec:
                                return (double)newCableVp * 1000.0f;
                            case VpUnit.KFtPerMSec:
                                return (double)newCableVp * SidekickDesktopSettings.CfKmToKFt;
                            case VpUnit.FeetPerMSec:
                                return (double)newCableVp * SidekickDesktopSettings.CfKmToKFt * 1000.0f;
                            case VpUnit.mPerUSecDiv2:
                                return (double)srcCableVp;
                            case VpUnit.FtPerUSec:
                                return (double)newCableVp * SidekickDesktopSettings.CfKmToKFt;
                        }
                    }
                    break;
            }
            // Reached when the inner switch has no case for the destination, or the outer one none
            // for the source. The caller then gets the input back as if no conversion were needed.
            return (double)srcCableVp;
        }


        /// <summary>
        /// "F" gives the current culture's default two decimals, e.g. 48.1f becomes "48.10". Where
        /// the culture uses a comma as the decimal separator, that comma lands inside a CSV field.
        /// </summary>
        public string GetValueString(float v)
        {
            string fStr = "";
            if (v == DATA_NA)
                fStr = StringManager.GetString("IDS_BAT_CHARGE_NA");
            else
                fStr = v.ToString("F");

            return fStr;
        }

        /// <summary>
        /// The casts leave v unchanged. Only -5,000,000 maps to the not-available text, and every
        /// other int, negative ones included, is printed as a plain number.
        /// </summary>
        public string GetValueString(int v)
        {
            string fStr = "";
            if ((int)v == (int)DATA_NA)
                fStr = StringManager.GetString("IDS_BAT_CHARGE_NA");
            else
                fStr = ((int)v).ToString();

            return fStr;
        }

        /// <summary>
        /// Builds one four-column VIP row: label, value (or the not-available text), criterion and
        /// status text. The float criterion is formatted by String.Format with the current culture
        /// and no fixed precision.
        /// </summary>
        private string GetTestString_csvVIP(string s, float v, float cr, AutoTestState p)
        {
            string fStr = GetValueString(v);
            string nStr = GetStatusString(p);
            return String.Format("{0},{1},{2},{3}\r\n", s, fStr, cr, nStr);
        }

        /// <summary>
        /// Same row as the float overload but with an int criterion. The value still goes through
        /// the float GetValueString.
        /// </summary>
        private string GetTestString_csvVIP(string s, float v, int cr, AutoTestState p)
        {
            string fStr = GetValueString(v);
            string nStr = GetStatusString(p);
            return String.Format("{0},{1},{2},{3}\r\n", s, fStr, cr, nStr);
        }

        /// <summary>
        /// Variant for a value already turned into text by the caller, so no sentinel check happens
        /// here.
        /// </summary>
        private string GetTestString_csvVIP(string s, string value, int cr, AutoTestState p)
        {
            string nStr = GetStatusString(p);
            return String.Format("{0},{1},{2},{3}\r\n", s, value, cr, nStr);
        }

        /// <summary>
        /// One four-column row of the full CSV. The value goes through GetValueString, so DATA_NA
        /// becomes the not-available text.
        /// </summary>
        private string GetTestString_csv(string s, string pair, float v, AutoTestState p)
        {
            string fStr = GetValueString(v);
            string nStr = GetStatusString(p);
            return String.Format("{0},{1},{2},{3}\r\n", s, pair, fStr, nStr);
        }

        /// <summary>
        /// Unlike the float overload, this one prints v as it is, so an int still at (int)DATA_NA
        /// shows as -5000000. CsvString sends NumberOfCoils and both impulse counts through here.
        /// </summary>
        private string GetTestString_csv(string s, string pair, int v, AutoTestState p)
        {
            string fStr = GetStatusString(p);
            return String.Format("{0},{1},{2},{3}\r\n", s, pair, v, fStr);
        }

        /// <summary>
        /// For cells the caller formats itself, such as leakage, resistance, length and bridge tap.
        /// Those formatters already handle DATA_NA.
        /// </summary>
        private string GetTestString_csv(string s, string pair, string value, AutoTestState p)
        {
            string nStr = GetStatusString(p);
            return String.Format("{0},{1},{2},{3}\r\n", s, pair, value, nStr);
        }

        /// <summary>
        /// {0,-40} pads the label to 40 characters, left-aligned. The other three columns are
        /// right-aligned in 10 characters. Longer text is not cut, so it pushes the later columns
        /// to the right.
        /// </summary>
        private string GetTestString_txt(string s, string s2, string s3, string s4)
        {
            return String.Format("{0,-40} {1,10} {2,10} {3,10}\r\n", s, s2, s3, s4);
        }

        /// <summary>
        /// Text-report counterpart of the float CSV overload. DATA_NA becomes the not-available
        /// text before padding.
        /// </summary>
        private string GetTestString_txt(string s, string s2, float v, AutoTestState p)
        {
            string fStr = GetValueString(v);
            string nStr = GetStatusString(p);
            return String.Format("{0,-40} {1,10} {2,10} {3,10}\r\n", s, s2, fStr, nStr);
        }

        /// <summary>
        /// Like the int CSV overload, it prints v raw, so an unset count appears as -5000000 in the
        /// text report.
        /// </summary>
        private string GetTestString_txt(string s, string s2, int v, AutoTestState p)
        {
            string nStr = GetStatusString(p);
            return String.Format("{0,-40} {1,10} {2,10} {3,10}\r\n", s, s2, v, nStr);
        }

        private string GetTestString_txt(string s, string s2, string value, AutoTestState p)
        {
            string nStr = GetStatusString(p);
            return String.Format("{0,-40} {1,10} {2,10} {3,10}\r\n", s, s2, value, nStr);
        }

        /// <summary>
        /// Every report's status column goes through here, so text for a new AutoTestState value
        /// has to come from Utility.AutoTestStateText.
        /// </summary>
        public string GetStatusString(AutoTestState p)
        {
            return Utility.AutoTestStateText(p);
        }

        /// <summary>
        /// Returns the localized month name for 1 to 12. dt.Month is always in that range, so the
        /// invalid text appears only when the method is called with some other int.
        /// </summary>
        private string GetMonthOfYear(int month)
        {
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
        /// Maps a tip-ring DC reading to a text through bands that include their upper bound: up to
        /// 14, 44, 55, 70, 95, and anything above. Example: 50 falls in (44, 55] and gets
        /// IDS_SD_CROSS_REG_BATT. The lower-bound tests repeat what the earlier else already
        /// excluded. NaN fails every comparison and ends at IDS_SD_FAIL.
        /// </summary>
        private string VipDcv_TR_Txt(float fValue)
        {
            if (fValue <= 14.0f)
                return StringManager.GetString("IDS_SD_CROSSED_BATTERY");
            else if ((fValue > 14.0f) && (fValue <= 44.0f))
                return StringManager.GetString("IDS_SD_GOOD_BATTERY");
            else if ((fValue > 44.0f) && (fValue <= 55.0f))
                return StringManager.GetString("IDS_SD_CROSS_REG_BATT");
            else if ((fValue > 55.0f) && (fValue <= 70.0f))
                return StringManager.GetString("IDS_SD_POSS_REG_PAIR");
            else if ((fValue > 70.0f) && (fValue <= 95.0f))
                return StringManager.GetString("IDS_SD_DSL_ALERT");
            else
                return StringManager.GetString("IDS_SD_FAIL");
        }

        /// <summary>
        /// Two bands only: 14 or below gives the failed text, and anything above gives the pass
        /// text, DATA_NA included because it is below 14.
        /// </summary>
        private string VipDcv_TG_Txt(float fValue)
        {
            if (fValue <= 14.0f)
                return StringManager.GetString("IDS_SD_FAILED_CROSS_BATT");
            else
                return StringManager.GetString("IDS_SCRIPT_PASS");
        }

        /// <summary>
        /// Same band pattern as the tip-ring mapper, except the good band ends at 45 rather than 44
        /// and the lowest band has its own text.
        /// </summary>
        private string VipDcv_RG_Txt(float fValue)
        {
            if (fValue <= 14.0f)
                return StringManager.GetString("IDS_SD_IPR_FAIL_WPR_GOOD");
            else if ((fValue > 14.0f) && (fValue <= 45.0f))
                return StringManager.GetString("IDS_SD_GOOD_BATTERY");
            else if ((fValue > 45.0f) && (fValue <= 55.0f))
                return StringManager.GetString("IDS_SD_CROSS_REG_FAULT");
            else if ((fValue > 55.0f) && (fValue <= 70.0f))
                return StringManager.GetString("IDS_SD_POSS_REG_PAIR");
            else if ((fValue > 70.0f) && (fValue <= 95.0f))
                return StringManager.GetString("IDS_SD_DSL_ALERT");
            else
                return StringManager.GetString("IDS_SD_FAIL");
        }

        /// <summary>
        /// Builds a short CSV from six stored values and thresholds taken from vipConfig. The
        /// stored AutoTestState fields are ignored: each row's state is recomputed by comparing the
        /// value with its threshold. The ref parameter is only read.
        /// </summary>
        public string VipCsvString(ref AutoTestConfig vipConfig)
        {
            float fPassAC_TR = vipConfig.AC_PassTR;
            float fPassDC_TR = vipConfig.DC_PassTR_High;
            float fPassDC_TG = vipConfig.DC_PassTG_High;
            float fPassDC_RG = vipConfig.DC_PassRG_High;
            float fPassStress = vipConfig.StressThreshold;
            float fCurrent_TR = vipConfig.CurrentThreshold_TR_High;

            //Date
            string overallStr = "PASS";
            StringBuilder stringBuilder = new StringBuilder();
            // The date is assembled by hand. DayOfWeek prints its enum name, the month comes from
            // GetMonthOfYear, and hour and minute are not zero-padded, so 09:05 prints as "9:5".
            stringBuilder.Append(dt.DayOfWeek + " " + GetMonthOfYear(dt.Month) + " " + dt.Day.ToString() + " " + dt.Year.ToString() + " " + dt.Hour.ToString() + ":" + dt.Minute.ToString() + "\r\n");
            //Module Serial Number
            stringBuilder.Append("Module S/N " + serNum + "\r\n\r\n");
            // Each measured row below casts 1 when its value is under the criterion and -1
            // otherwise to AutoTestState, and GetStatusString supplies the text. A DATA_NA value
            // is under any criterion above -5,000,000, so it takes the 1 state.
            stringBuilder.Append("TEST,VALUE,CRITERIA,RESULT\r\n");

            //AC
            stringBuilder.Append(GetTestString_csvVIP("AC Volts", fAcvTR, fPassAC_TR, (AutoTestState)((fAcvTR < fPassAC_TR) ? 1 : -1)));
            //DC
            stringBuilder.Append(GetTestString_csvVIP("DC Volts", fDcvTR, fPassDC_TR, (AutoTestState)((fDcvTR < fPassDC_TR) ? 1 : -1)));
            stringBuilder.Append(GetTestString_csvVIP("  TIP-GND", fDcvTG, fPassDC_TG, (AutoTestState)((fDcvTG < fPassDC_TG) ? 1 : -1)));
            stringBuilder.Append(GetTestString_csvVIP("  RING-GND", fDcvRG, fPassDC_RG, (AutoTestState)((fDcvRG < fPassDC_RG) ? 1 : -1)));

            //Stress
            stringBuilder.Append(GetTestString_csvVIP("Stress Test", fStress, fPassStress, (AutoTestState)((fStress < fPassStress) ? 1 : -1)));

            //Leakage
            stringBuilder.Append("Leakage Mohm,,,\r\n");
            stringBuilder.Append("  TIP-GND Mohm,,,\r\n");
            stringBuilder.Append("  RING-GND Mohm,,,\r\n");
            //Resistance
            stringBuilder.Append("Resistance Kohm,,,\r\n");
            stringBuilder.Append("  TIP-GND Kohm,,,\r\n");
            stringBuilder.Append("  RING-GND Kohm,,,\r\n");

            // These open-meter rows, like the leakage and resistance rows before them, are labels
            // followed by three empty columns. No record values go into them.
            stringBuilder.Append("Open Meter (Mutual),,,\r\n");
            stringBuilder.Append("  TIP-GND (Shield),,,\r\n");
            stringBuilder.Append("  RING-GND (Shield),,,\r\n");

            //Current
            stringBuilder.Append(GetTestString_csvVIP("Loop Current mA", fCurTR, fCurrent_TR, (AutoTestState)((fCurTR < fCurrent_TR) ? 1 : -1)));
            // Write Overall Status String at end
            stringBuilder.Append(",,,\r\n");
            // FAIL needs a value strictly above its criterion. A value equal to it leaves PASS.
            // DATA_NA values cannot trip it unless a criterion is below -5,000,000.
            if (fAcvTR > fPassAC_TR || fDcvTR > fPassDC_TR || fDcvTG > fPassDC_TG || fDcvRG > fPassDC_RG || fStress > fPassStress || fCurTR > fCurrent_TR)
                overallStr = "FAIL";
                
            stringBuilder.Append("FINAL RESULT,,," + overallStr + "\r\n");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Full CSV report: four header rows (id, script, short date, short time), a column header,
        /// one row per measurement in a fixed order, a blank row, then the overall status. Leakage,
        /// resistance, length and bridge tap arrive as preformatted strings. Length rows pass
        /// AppendUnits=false, so the cell holds a bare number and the unit goes into the label.
        /// testId and scriptName are inserted without quoting.
        /// </summary>
        public string CsvString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Header values follow "label ," with two trailing empty columns, so every line keeps
            // four fields like the result rows.
            stringBuilder.Append(StringManager.GetString("IDS_HDR_TEST") + " ," + testId + ",,\r\n");
            stringBuilder.Append(StringManager.GetString("IDS_SD_SCRIPT_NAME") + " ," + scriptName + ",,\r\n");
            stringBuilder.Append(StringManager.GetString("IDS_SD_DATE") + " ," + dt.ToShortDateString() + ",,\r\n");
            stringBuilder.Append(StringManager.GetString("IDS_SD_TIME") + " ," + dt.ToShortTimeString() + ",,\r\n");
            stringBuilder.Append(StringManager.GetString("IDS_HDR_TEST") + "," + StringManager.GetString("IDS_TEST_PAIR") + "," + StringManager.GetString("IDS_HDR_VAL") + "," + StringManager.GetString("IDS_HDR_STATUS") + "\r\n");

            //AC
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"), fAcvTR, acTR_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"), fAcvTG, acTG_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"), fAcvRG, acRG_Passed));
            //DC
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"), fDcvTR, dcTR_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"), fDcvTG, dcTG_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"), fDcvRG, dcRG_Passed));
            //Stress
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_STRESS"), "", fStress, stressPassed));
            //Leakage
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_TR"), GetLeakage(fLkgTR_N, true), lkgTR_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_TR"), GetLeakage(fLkgTR_R, true), lkgRevTR_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_TG"), GetLeakage(fLkgTG_N, true), lkgTG_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_TG"), GetLeakage(fLkgTG_R, true), lkgRevTG_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_RG"), GetLeakage(fLkgRG_N, true), lkgRG_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_RG"), GetLeakage(fLkgRG_R, true), lkgRevRG_Passed));
            //Resistance
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TR"), GetResistance(fResTR, true), resTR_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TG"), GetResistance(fResTG, true), resTG_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_RG"), GetResistance(fResRG, true), resRG_Passed));
            //Current
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_TR"), fCurTR, curTR_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_TG"), fCurTG, curTG_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_RG"), fCurRG, curRG_Passed));
            //Length
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TR"), GetTRLengthString(fLenTR, false), lenTR_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TG"), GetTGRGLengthString(fLenTG, false), lenTG_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_RG"), GetTGRGLengthString(fLenRG, false), lenRG_Passed));
            //Cap Bal
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_CAPBAL"), "", fLenCapBal, lenCapBal_Passed));
            // NumberOfCoils is an int and so goes through the overload that prints the number
            // without a sentinel check.
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_AT_LC"), "", NumberOfCoils, lc_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_LOSS"), "", fLoss, loss_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_PI"), "", fPI, pi_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_NOISE"), "", fNoise, noise_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_SCRIPT_LONGBAL"), "", fLongBal, longBal_Passed));
            // Impulse noise takes two rows, one for the good count and one for the marginal count,
            // each with its own state. Only the good-count state takes part in OverallTestStatus.
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_IMP_NSE_ABBR"), StringManager.GetString("IDS_GOOD_TXT"), NumImpulses, impNoise_Passed));
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_IMP_NSE_ABBR"), StringManager.GetString("IDS_MARGINAL"), NumImpulsesMarginal, impNoise_PassedMarginal));
            // Bridge Tap
            stringBuilder.Append(GetTestString_csv(StringManager.GetString("IDS_BRIDGE_TAP") + "(" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", "", GetBridgeTapLengthString(), bridgeTapState));
            // Write Overall Status String at end
            stringBuilder.Append(",,,\r\n");
            // OverallStatusText reads OverallTestStatus, so this line and the HTML header's status
            // agree for the same record.
            stringBuilder.Append(StringManager.GetString("IDS_SD_OVERALL_STATUS") + ",,," + OverallStatusText() + "\r\n");

            return stringBuilder.ToString();
        }

        
        /// <summary>
        /// Fixed-width text report with the same rows and order as CsvString, blank lines between
        /// groups, and ruled lines at the top and bottom. Leakage and resistance here pass
        /// isCsv=false, so their unit is the Ω character instead of the IDS_SD_OHMS text.
        /// </summary>
        public override string ToString()
        {

            //Overall String
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("\r\n");
            stringBuilder.Append("=========================================================================\r\n");
            stringBuilder.Append(StringManager.GetString("IDS_SD_AUTOTEST_RESULT") + " :\r\n");
            stringBuilder.Append(String.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_HDR_TEST"), testId));
            stringBuilder.Append(String.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_SCRIPT_NAME"), scriptName));
            // The date row prints the full dt.ToString(), which already includes the time that the
            // next row prints again in short form.
            stringBuilder.Append(String.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_DATE"), dt.ToString()));
            stringBuilder.Append(String.Format("{0,-30} {1}\r\n", StringManager.GetStringWithColon("IDS_SD_TIME"), dt.ToShortTimeString()));
            stringBuilder.Append("-------------------------------------------------------------------------\r\n");

            // Column headings use the same widths as the result rows: 40 for the test name and 10
            // for each of the other three.
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_HDR_TEST"), StringManager.GetString("IDS_TEST_PAIR"), StringManager.GetString("IDS_HDR_VAL"), StringManager.GetString("IDS_HDR_STATUS")));
            stringBuilder.Append("\r\n");

            //AC
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"), fAcvTR, acTR_Passed));
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"), fAcvTG, acTG_Passed));
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"), fAcvRG, acRG_Passed));
            stringBuilder.Append("\r\n");
            //DC
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"), fDcvTR, dcTR_Passed));
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"), fDcvTG, dcTG_Passed));
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"), fDcvRG, dcRG_Passed));
            stringBuilder.Append("\r\n");
            //Stress
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_STRESS"), "", fStress, stressPassed));
            stringBuilder.Append("\r\n");
            //Leakage
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_TR"), GetLeakage(fLkgTR_N, false), lkgTR_Passed));
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_TR"), GetLeakage(fLkgTR_R, false), lkgRevTR_Passed));
            stringBuilder.Append("\r\n");
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_TG"), GetLeakage(fLkgTG_N, false), lkgTG_Passed));
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_TG"), GetLeakage(fLkgTG_R, false), lkgRevTG_Passed));
            stringBuilder.Append("\r\n");
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_RG"), GetLeakage(fLkgRG_N, false), lkgRG_Passed));
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_RG"), GetLeakage(fLkgRG_R, false), lkgRevRG_Passed));
            stringBuilder.Append("\r\n");
            //Resistance
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TR"), GetResistance(fResTR, false), resTR_Passed));
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TG"), GetResistance(fResTG, false), resTG_Passed));
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_RG"), GetResistance(fResRG, false), resRG_Passed));
            stringBuilder.Append("\r\n");
            //Current
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_TR"), fCurTR, curTR_Passed));
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_TG"), fCurTG, curTG_Passed));
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_RG"), fCurRG, curRG_Passed));
            stringBuilder.Append("\r\n");
            //Length
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TR"), GetTRLengthString(fLenTR, false), lenTR_Passed));
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TG"), GetTGRGLengthString(fLenTG, false), lenTG_Passed));
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_RG"), GetTGRGLengthString(fLenRG, false), lenRG_Passed));
            //Cap Bal
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_CAPBAL"), "", fLenCapBal, lenCapBal_Passed));
            stringBuilder.Append("\r\n");
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_AT_LC"), "", NumberOfCoils, lc_Passed));
            stringBuilder.Append("\r\n");
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_LOSS"), "", fLoss, loss_Passed));
            stringBuilder.Append("\r\n");
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_PI"), "", fPI, pi_Passed));
            stringBuilder.Append("\r\n");
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_NOISE"), "", fNoise, noise_Passed));
            stringBuilder.Append("\r\n");
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_SCRIPT_LONGBAL"), "", fLongBal, longBal_Passed));
            stringBuilder.Append("\r\n");
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_IMP_NSE_ABBR"), StringManager.GetString("IDS_GOOD_TXT"), NumImpulses, impNoise_Passed));
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_IMP_NSE_ABBR"), StringManager.GetString("IDS_MARGINAL"), NumImpulsesMarginal, impNoise_PassedMarginal));
            stringBuilder.Append("\r\n");
            // Bridge Tap
            stringBuilder.Append(GetTestString_txt(StringManager.GetString("IDS_BRIDGE_TAP") + "(" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", "", GetBridgeTapLengthString(), bridgeTapState));
            stringBuilder.Append("\r\n");
            // Write Overall Status String at end
            stringBuilder.Append("-------------------------------------------------------------------------\r\n");
            stringBuilder.Append(StringManager.GetStringWithColon("IDS_SD_OVERALL_STATUS") + " " + OverallStatusText() + "\r\n");
            stringBuilder.Append("=========================================================================\r\n\r\n");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// HTML page made of GetHtmlHeader (title and summary table) followed by a bordered results
        /// table. Each row comes from a GetHtmlLine overload and groups are split by
        /// GetHtmlEmptyLine. Row order matches CsvString and ToString. Localized strings and record
        /// text go in as they are, with no HTML encoding.
        /// </summary>
        public string HtmlString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(GetHtmlHeader());

            stringBuilder.Append("<table border=\"4\" align=\"center\" bordercolor=\"Blue\">\r\n");
            
            // Header line
            stringBuilder.Append("<tr>\r\n");
            stringBuilder.Append("<th width=150>" + StringManager.GetString("IDS_HDR_TEST") + "</th>\r\n");
            stringBuilder.Append("<th width=100>" + StringManager.GetString("IDS_TEST_PAIR") + "</th>\r\n");
            stringBuilder.Append("<th width=100>" + StringManager.GetString("IDS_HDR_VAL") + "</th>\r\n");
            stringBuilder.Append("<th width=100>" + StringManager.GetString("IDS_HDR_STATUS") + "</th>\r\n");
            stringBuilder.Append("</tr>\r\n");


            //AC
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"), fAcvTR, acTR_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"), fAcvTG, acTG_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_ACVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"), fAcvRG, acRG_Passed));
            stringBuilder.Append(GetHtmlEmptyLine());
            //DC
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TR"), fDcvTR, dcTR_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_TG"), fDcvTG, dcTG_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_DCVOLTS"), StringManager.GetTelcoPairStr("IDS_RG"), fDcvRG, dcRG_Passed));
            stringBuilder.Append(GetHtmlEmptyLine());
            //Stress
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_STRESS"), "", fStress, stressPassed));
            stringBuilder.Append(GetHtmlEmptyLine());
            //Leakage
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_TR"), GetLeakage(fLkgTR_N, true), lkgTR_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_TR"), GetLeakage(fLkgTR_R, true), lkgRevTR_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_TG"), GetLeakage(fLkgTG_N, true), lkgTG_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_TG"), GetLeakage(fLkgTG_R, true), lkgRevTG_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LKG"), StringManager.GetTelcoPairStr("IDS_RG"), GetLeakage(fLkgRG_N, true), lkgRG_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV"), StringManager.GetTelcoPairStr("IDS_RG"), GetLeakage(fLkgRG_R, true), lkgRevRG_Passed));
            stringBuilder.Append(GetHtmlEmptyLine());
            //Resistance
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TR"), GetResistance(fResTR, true), resTR_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_TG"), GetResistance(fResTG, true), resTG_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_RESISTANCE"), StringManager.GetTelcoPairStr("IDS_RG"), GetResistance(fResRG, true), resRG_Passed));
            stringBuilder.Append(GetHtmlEmptyLine());
            //Current
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_TR"), fCurTR, curTR_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_TG"), fCurTG, curTG_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_CURRENT"), StringManager.GetTelcoPairStr("IDS_RG"), fCurRG, curRG_Passed));
            stringBuilder.Append(GetHtmlEmptyLine());
            //Length
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TR"), GetTRLengthString(fLenTR, false), lenTR_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_TG"), GetTGRGLengthString(fLenTG, false), lenTG_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", StringManager.GetTelcoPairStr("IDS_RG"), GetTGRGLengthString(fLenRG, false), lenRG_Passed));
            //Cap Bal
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_CAPBAL"), "", fLenCapBal, lenCapBal_Passed));
            stringBuilder.Append(GetHtmlEmptyLine());
            // The int overload of GetHtmlLine handles NumberOfCoils and shows the not-available
            // text when the count is still the sentinel.
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_AT_LC"), "", NumberOfCoils, lc_Passed));
            stringBuilder.Append(GetHtmlEmptyLine());
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_LOSS"), "", fLoss, loss_Passed));
            stringBuilder.Append(GetHtmlEmptyLine());
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_PI"), "", fPI, pi_Passed));
            stringBuilder.Append(GetHtmlEmptyLine());
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_NOISE"), "", fNoise, noise_Passed));
            stringBuilder.Append(GetHtmlEmptyLine());
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_SCRIPT_LONGBAL"), "", fLongBal, longBal_Passed));
            stringBuilder.Append(GetHtmlEmptyLine());
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_IMP_NSE_ABBR"), StringManager.GetString("IDS_GOOD_TXT"), NumImpulses, impNoise_Passed));
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_IMP_NSE_ABBR"), StringManager.GetString("IDS_MARGINAL"), NumImpulsesMarginal, impNoise_PassedMarginal));
            stringBuilder.Append(GetHtmlEmptyLine());
            // Bridge Tap
            stringBuilder.Append(GetHtmlLine(StringManager.GetString("IDS_BRIDGE_TAP") + "(" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")", "", GetBridgeTapLengthString(), bridgeTapState));

            stringBuilder.Append("</tr>\r\n");
            stringBuilder.Append("</body>\r\n");
            stringBuilder.Append("</html>");
            string htmlResults = stringBuilder.ToString();
            return htmlResults;
        }

        /// <summary>
        /// Builds a template with slots {0} to {3} and fills them in one String.Format with testId,
        /// dt, scriptName and OverallStatusText. The localized strings are joined into the template
        /// before formatting, so a brace inside any of them would be read as a format item.
        /// </summary>
        private string GetHtmlHeader()
        {
            string s;
            // &#174; is the HTML entity for the registered-trademark sign. The page title reuses
            // the IDS_SD_AUTOTEST_RESULT string that also heads the page.
            s = "<html>\r\n<header><title>Sidekick&#174; Plus - " + StringManager.GetString("IDS_SD_AUTOTEST_RESULT") + "</title>\r\n</header>";
            s += "<body bgcolor=\"white\"  align=\"center\"><h2 align=\"center\"> <u>" + StringManager.GetString("IDS_SD_AUTOTEST_RESULT") + "</u></h2>\r\n";
            s += "<table border=\"0\" align=\"center\">\r\n";
            s += "<tr>\r\n";
            // Five header cells holding only &nbsp; give the summary table its column widths
            // without any visible text.
            s += "<th width=150>&nbsp;</th> \r\n";
            s += "<th width=100>&nbsp;</th> \r\n";
            s += "<th width=100>&nbsp;</th> \r\n";
            s += "<th width=100>&nbsp;</th> \r\n";
            s += "<th width=150>&nbsp;</th> \r\n";
            s += "</tr> \r\n";
            s += "<tr> \r\n";
            s += "<td align=\"right\">" + StringManager.GetString("IDS_HDR_TEST") + ":</td> \r\n";
            s += "<td align=left><b>{0}</b></td> \r\n";
            s += "<td>&nbsp;</td> \r\n";
            s += "<td align=\"right\">" + StringManager.GetString("IDS_SD_DATE") + " : </td> \r\n";
            s += "<td><b>{1}</b> </td> \r\n";
            s += "</tr> \r\n";
            s += "<tr> \r\n";
            s += "<td align=\"right\">" + StringManager.GetString("IDS_SD_SCRIPT_NAME") + " :</td> \r\n";
            s += "<td align=left><b>{2}</b></td> \r\n";
            s += "<td>&nbsp;</td> \r\n";
            s += "<td align=\"right\">" + StringManager.GetString("IDS_SD_OVERALL_STATUS") + " : </td> \r\n";
            // The colour comes from OverallTestStatus, the same property OverallStatusText reads
            // for {3}, so a green cell always shows the pass text.
            if (OverallTestStatus == true)
            {
                s += "<td style=\"color:green\"><b>{3}</b> </td> \r\n";
            }
            else
            {
                s += "<td style=\"color:red\"><b>{3}</b> </td> \r\n";
            }
            s += "</tr> \r\n";
            s += "</table> \r\n";
            s += "<p> </p>";
            string ret = String.Format(s, testId, dt.ToString(), scriptName, OverallStatusText());
            return ret;
        }

        /// <summary>
        /// Orange for marginal, red for failed, green for passed. Every other state,
        /// TestNotPerformed included, gives an empty centred cell. The returned markup ends each
        /// result row.
        /// </summary>
        public string GetHtmlStatusString(AutoTestState p)
        {
            switch (p)
            {
                case AutoTestState.TestMarginal:
                    return "<td align=\"center\"  style=\"color:orange\">" + GetStatusString(p) + "</td><tr>";
                case AutoTestState.TestFailed:
                    return "<td align=\"center\"  style=\"color:red\">" + GetStatusString(p) + "</td><tr>";
                case AutoTestState.TestPassed:
                    return "<td align=\"center\"  style=\"color:green\">" + GetStatusString(p) + "</td><tr>";
                default:
                    return "<td align=\"center\">&nbsp;</td><tr>";
            }
        }

        /// <summary>
        /// A null or empty label or pair becomes &amp;nbsp; so the cell still renders. The value is
        /// inserted exactly as given, which is how the leakage, resistance, length and bridge-tap
        /// strings arrive.
        /// </summary>
        private string GetHtmlLine(string n, string p, string v, AutoTestState s)
        {
            if ((n == null) || (n.Length == 0))
                n = "&nbsp;";
            if ((p == null) || (p.Length == 0))
                p = "&nbsp;";
            string line = String.Format("<tr>\r\n<td>{0}</td>\r\n", n);
            line += String.Format("<td align=\"center\">{0}</td>\r\n", p);
            line += String.Format("<td align=\"center\">{0}</td>\r\n", v);
            line += GetHtmlStatusString(s);
            return line;
        }

        /// <summary>
        /// v is converted to float for the comparison. -5,000,000 is exact in float, so
        /// (int)DATA_NA matches, and the row is re-sent through the string overload with the
        /// not-available text.
        /// </summary>
        private string GetHtmlLine(string n, string p, int v, AutoTestState s)
        {
            if (v == DATA_NA)
                return GetHtmlLine(n, p, StringManager.GetString("IDS_BAT_CHARGE_NA"), s);

            if ((n == null) || (n.Length == 0))
                n = "&nbsp;";
            if ((p == null) || (p.Length == 0))
                p = "&nbsp;";
            string line = String.Format("<tr>\r\n<td>{0}</td>\r\n", n);
            line += String.Format("<td align=\"center\">{0}</td>\r\n", p);
            line += String.Format("<td align=\"center\">{0}</td>\r\n", v);
            line += GetHtmlStatusString(s);
            return line;
        }

        /// <summary>
        /// "0.##" keeps at most two decimals and drops trailing zeros, so 48.1f prints "48.1" and
        /// 3f prints "3". A DATA_NA value is re-sent through the string overload first.
        /// </summary>
        private string GetHtmlLine(string n, string p, float v, AutoTestState s)
        {
            if (v == DATA_NA)
                return GetHtmlLine(n, p, StringManager.GetString("IDS_BAT_CHARGE_NA"), s);

            if ((n == null) || (n.Length == 0))
                n = "&nbsp;";
            if ((p == null) || (p.Length == 0))
                p = "&nbsp;";
            string line = String.Format("<tr>\r\n<td>{0}</td>\r\n", n);
            line += String.Format("<td align=\"center\">{0}</td>\r\n", p);
            line += String.Format("<td align=\"center\">{0}</td>\r\n", v.ToString("0.##"));
            line += GetHtmlStatusString(s);
            return line;
        }

        /// <summary>
        /// Four cells holding only &amp;nbsp; give a spacer row between groups in the results
        /// table.
        /// </summary>
        private string GetHtmlEmptyLine()
        {
            string line = String.Format("<tr>\r\n<td>&nbsp;</td>\r\n<td>&nbsp;</td>\r\n<td>&nbsp;</td>\r\n<td>&nbsp;</td><tr>");
            return line;
        }

        /// <summary>
        /// The only texts are the pass and fail strings. A record with every test left at
        /// TestNotPerformed reports pass.
        /// </summary>
        public string OverallStatusText()
        {
            if (OverallTestStatus == true)
                return StringManager.GetString("IDS_SCRIPT_PASS");
            else
                return StringManager.GetString("IDS_SD_FAIL");
        }

        /// <summary>
        /// False as soon as any listed state is TestFailed. Marginal and not-performed states never
        /// lower it. Capacitance balance, longitudinal balance, the marginal impulse count and both
        /// TDR states are not consulted, so a failure there does not change the overall result.
        /// </summary>
        public bool OverallTestStatus
        {
            get
            {
                if ((acTR_Passed == AutoTestState.TestFailed) ||
                    (acTG_Passed == AutoTestState.TestFailed) ||
                    (acRG_Passed == AutoTestState.TestFailed) ||
                    (dcTR_Passed == AutoTestState.TestFailed) ||
                    (dcTG_Passed == AutoTestState.TestFailed) ||
                    (dcRG_Passed == AutoTestState.TestFailed) ||
                    (stressPassed == AutoTestState.TestFailed) ||
                    (lkgTR_Passed == AutoTestState.TestFailed) ||
                    (lkgTG_Passed == AutoTestState.TestFailed) ||
                    (lkgRG_Passed == AutoTestState.TestFailed) ||
                    (lkgRevTR_Passed == AutoTestState.TestFailed) ||
                    (lkgRevTG_Passed == AutoTestState.TestFailed) ||
                    (lkgRevRG_Passed == AutoTestState.TestFailed) ||
                    (resTR_Passed == AutoTestState.TestFailed) ||
                    (resTG_Passed == AutoTestState.TestFailed) ||
                    (resRG_Passed == AutoTestState.TestFailed) ||
                    (lenTR_Passed == AutoTestState.TestFailed) ||
                    (lenTG_Passed == AutoTestState.TestFailed) ||
                    (lenRG_Passed == AutoTestState.TestFailed) ||
                    (curTR_Passed == AutoTestState.TestFailed) ||
                    (curTG_Passed == AutoTestState.TestFailed) ||
                    (curRG_Passed == AutoTestState.TestFailed) ||
                    (lc_Passed == AutoTestState.TestFailed) ||
                    (loss_Passed == AutoTestState.TestFailed) ||
                    (pi_Passed == AutoTestState.TestFailed) ||
                    (noise_Passed == AutoTestState.TestFailed) ||
                    (impNoise_Passed == AutoTestState.TestFailed) ||
                    (bridgeTapState == AutoTestState.TestFailed))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Rounds ohms to the nearest 10 K and prints it in K below 1000 K, in M up to 100 M, and
        /// as "&gt;100 M" beyond that. With isCsv the unit is the IDS_SD_OHMS text, otherwise the Ω
        /// character.
        /// </summary>
        private string GetLeakage(float fValue, bool isCsv)
        {
            string strValue;
            string strUnits = isCsv ? StringManager.GetString("IDS_SD_OHMS") : "\u03A9";
            if (fValue == DATA_NA)
                return StringManager.GetString("IDS_BAT_CHARGE_NA");

            // Adding 5000 before flooring by 10000 rounds to the nearest 10 K step, and
            // multiplying by 10 turns steps into K. Example: 2,345,000 gives floor(2,350,000 /
            // 10000) = 235, then 2350 K.
            int iValue = (int)Math.Floor((fValue + 5000) / (float)10000);
            iValue *= 10;
            // Below 1000 K the K figure is printed directly. A result of 0, from anything under
            // 5000 ohms including negatives down to -5000, prints as "<10 K".
            if (iValue < 1000)
                strValue = String.Format("{0} K{1}", (iValue < 10) ? "<10" : iValue.ToString(), strUnits);
            else
            {
                // Continuing the example, 2350 / 1000 = 2.35, and "{0:.##}" prints "2.35 M". A
                // value that reaches 100 M or more takes the ">100 M" text.
                fValue = (float)iValue / 1000;
                if (fValue < 100)
                    strValue = String.Format("{0:.##} M{1}", fValue, strUnits);
                else
                    strValue = ">100 M" + strUnits;
            }

            return strValue;
        }

        /// <summary>
        /// Picks a scale by magnitude: ohms below 1000, K from 1000, M from 1,000,000, and "&gt;100
        /// M" from 100,000,000. NaN fails every range test and also lands there. The
        /// ".#"/".##"/".###" patterns keep fewer decimals as the scaled number grows. Examples:
        /// 1500 gives "1.5 K", 47000 gives "47 K", and 2,345,678 gives "2.346 M".
        /// </summary>
        private string GetResistance(float fValue, bool isCsv)
        {
            string strValue;
            string strUnits = isCsv ? StringManager.GetString("IDS_SD_OHMS") : "\u03A9";


            if (fValue == DATA_NA)
                return StringManager.GetString("IDS_BAT_CHARGE_NA");

            // Zero and negative values print as "0" with the unit rather than as a signed number.
            if (fValue <= 0.0f)
                strValue = "0 " + strUnits;
            else if (fValue == 1.0f)
                strValue = String.Format("{0:.#} {1}", fValue, strUnits);
            else if ((fValue >= 0.0f) && (fValue < 10))
                strValue = String.Format("{0:.#} {1}", fValue, strUnits);
            else if ((fValue >= 10.0f) && (fValue < 100))
                strValue = String.Format("{0:.#} {1}", fValue, strUnits);
            else if ((fValue >= 100) && (fValue < 1000))
                strValue = String.Format("{0:.#} {1}", fValue, strUnits);
            else if ((fValue >= 1000) && (fValue < 10000))
            {
                // Dividing by 1000 moves to K. "{0:.###}" keeps up to three decimals, so 1234
                // becomes "1.234 K".
                fValue = (float)fValue / 1000;
                strValue = String.Format("{0:.###} K{1}", fValue, strUnits);
            }
            else if ((fValue >= 10000) && (fValue < 100000))
            {
                fValue = (float)fValue / 1000;
                strValue = String.Format("{0:.##} K{1}", fValue, strUnits);
            }
            else if ((fValue >= 100000) && (fValue < 1000000))
            {
                fValue = (float)fValue / 1000;
                strValue = String.Format("{0:.#} K{1}", fValue, strUnits);
            }
            else if ((fValue >= 1000000) && (fValue < 10000000))
            {
                // Dividing by 1,000,000 moves to M. Example: 2,345,678 becomes 2.345678 and prints
                // as "2.346 M".
                fValue = (float)fValue / 1000000;
                strValue = String.Format("{0:.###} M{1}", fValue, strUnits);
            }
            else if ((fValue >= 10000000) && (fValue < 100000000))
            {
                fValue = (float)fValue / 1000000;
                strValue = String.Format("{0:.##} M{1}", fValue, strUnits);
            }
            else
                strValue = ">100 M" + strUnits;

            return strValue;
        }

        /// <summary>
        /// Converts a raw reading to a distance: divide by the per-mile figure and multiply by 5280
        /// ft per mile. The sentinel and the reserved codes -1 and -2 become texts instead.
        /// Example: v = 25 with the default TR figure 83 gives 25 * 5280 / 83 ≈ 1590 ft before
        /// conversion to the default unit.
        /// </summary>
        private string GetLengthString(float v, float CapPerMile, bool AppendUnits)
        {
            string fStr = "";

            if (v == DATA_NA)
                fStr = StringManager.GetString("IDS_BAT_CHARGE_NA");
            else if (v == -1)
                fStr = StringManager.GetString("IDS_VOLTS_TXT");
            else if (v == -2)
                fStr = StringManager.GetString("IDS_R_FAULT");
            else
            {
                // The result is in feet, and both branches below state LengthUnit.Ft so the
                // settings layer converts from feet.
                float fValue = (v * 5280) / CapPerMile;
                // With units, ConvertDistance returns text with a space before the unit. Without,
                // ConvertToLength gives a number that "0" rounds to a whole value, which the
                // reports need because their labels already carry the unit.
                if (AppendUnits == true)
                    fStr = SidekickDesktopSettings.ConvertDistance(fValue, LengthUnit.Ft, " ");
                else
                    fStr = SidekickDesktopSettings.ConvertToLength(fValue, LengthUnit.Ft).ToString("0");
            }
            return fStr;
        }

        /// <summary>
        /// Uses the tip-ring per-mile figure, narrowed to float for GetLengthString.
        /// </summary>
        public string GetTRLengthString(float v, bool AppendUnits)
        {
            return GetLengthString(v, (float)TRCapPerMile, AppendUnits);
        }

        /// <summary>
        /// Tip-ground and ring-ground lengths share one per-mile figure.
        /// </summary>
        public string GetTGRGLengthString(float v, bool AppendUnits)
        {
            return GetLengthString(v, (float)TGRGCapPerMile, AppendUnits);
        }

        /// <summary>
        /// Value setters never touch the matching state. A caller that stores a value must also set
        /// the state above TestNotPerformed, or SaveData leaves the value out of the file.
        /// </summary>
        public float ACV_TR
        {
            get { return fAcvTR; }
            set { fAcvTR = value; }
        }

        public float ACV_TG
        {
            get { return fAcvTG; }
            set { fAcvTG = value; }
        }

        public float ACV_RG
        {
            get { return fAcvRG; }
            set { fAcvRG = value; }
        }

        /// <summary>
        /// Only TestFailed in any of these three states makes OverallTestStatus false.
        /// </summary>
        public AutoTestState AC_TR_Passed
        {
            get { return acTR_Passed; }
            set { acTR_Passed = value; }
        }

        public AutoTestState AC_TG_Passed
        {
            get { return acTG_Passed; }
            set { acTG_Passed = value; }
        }

        public AutoTestState AC_RG_Passed
        {
            get { return acRG_Passed; }
            set { acRG_Passed = value; }
        }

        public float DCV_TR
        {
            get { return fDcvTR; }
            set { fDcvTR = value; }
        }

        public float DCV_TG
        {
            get { return fDcvTG; }
            set { fDcvTG = value; }
        }

        public float DCV_RG
        {
            get { return fDcvRG; }
            set { fDcvRG = value; }
        }

        public AutoTestState DC_TR_Passed
        {
            get { return dcTR_Passed; }
            set { dcTR_Passed = value; }
        }

        public AutoTestState DC_TG_Passed
        {
            get { return dcTG_Passed; }
            set { dcTG_Passed = value; }
        }

        public AutoTestState DC_RG_Passed
        {
            get { return dcRG_Passed; }
            set { dcRG_Passed = value; }
        }


        /// <summary>
        /// VipCsvString compares this one with the config's CurrentThreshold_TR_High. The
        /// tip-ground and ring-ground currents appear only in the full reports.
        /// </summary>
        public float Current_TR
        {
            get { return fCurTR; }
            set { fCurTR = value; }
        }

        public float Current_TG
        {
            get { return fCurTG; }
            set { fCurTG = value; }
        }

        public float Current_RG
        {
            get { return fCurRG; }
            set { fCurRG = value; }
        }


        public AutoTestState Current_TR_Passed
        {
            get { return curTR_Passed; }
            set { curTR_Passed = value; }
        }

        public AutoTestState Current_TG_Passed
        {
            get { return curTG_Passed; }
            set { curTG_Passed = value; }
        }

        public AutoTestState Current_RG_Passed
        {
            get { return curRG_Passed; }
            set { curRG_Passed = value; }
        }

        /// <summary>
        /// Besides real readings, -1 and -2 are reserved codes that the length formatters print as
        /// texts.
        /// </summary>
        public float Length_TR
        {
            get { return fLenTR; }
            set { fLenTR = value; }
        }

        public float Length_TG
        {
            get { return fLenTG; }
            set { fLenTG = value; }
        }

        public float Length_RG
        {
            get { return fLenRG; }
            set { fLenRG = value; }
        }


        public AutoTestState Length_TR_Passed
        {
            get { return lenTR_Passed; }
            set { lenTR_Passed = value; }
        }

        public AutoTestState Length_TG_Passed
        {
            get { return lenTG_Passed; }
            set { lenTG_Passed = value; }
        }

        public AutoTestState Length_RG_Passed
        {
            get { return lenRG_Passed; }
            set { lenRG_Passed = value; }
        }

        /// <summary>
        /// Printed in every report and stored by SaveData, SaveDataSup and the loaders, but not
        /// consulted by OverallTestStatus.
        /// </summary>
        public float Length_CapBal
        {
            get { return fLenCapBal; }
            set { fLenCapBal = value; }
        }
        public AutoTestState Length_CapBal_Passed
        {
            get { return lenCapBal_Passed; }
            set { lenCapBal_Passed = value; }
        }

        public float Resistance_TR
        {
            get { return fResTR; }
            set { fResTR = value; }
        }

        public float Resistance_TG
        {
            get { return fResTG; }
            set { fResTG = value; }
        }

        public float Resistance_RG
        {
            get { return fResRG; }
            set { fResRG = value; }
        }

        /// <summary>
        /// Uses isCsv=false, so the unit is the Ω character, the same text as ToString.
        /// </summary>
        public string GetResistance_TR()
        {
            return GetResistance(fResTR, false);
        }

        public string GetResistance_TG()
        {
            return GetResistance(fResTG, false);
        }

        public string GetResistance_RG()
        {
            return GetResistance(fResRG, false);
        }

        public AutoTestState Resistance_TR_Passed
        {
            get { return resTR_Passed; }
            set { resTR_Passed = value; }
        }

        public AutoTestState Resistance_TG_Passed
        {
            get { return resTG_Passed; }
            set { resTG_Passed = value; }
        }

        public AutoTestState Resistance_RG_Passed
        {
            get { return resRG_Passed; }
            set { resRG_Passed = value; }
        }



        /// <summary>
        /// These six getters format with isCsv=false, giving the Ω character and the same 10 K
        /// rounding as the reports.
        /// </summary>
        public string GetLeakgeNormal_TR()
        {
            return GetLeakage(fLkgTR_N, false);
        }

        public string GetLeakgeNormal_TG()
        {
            return GetLeakage(fLkgTG_N, false);
        }

        public string GetLeakgeNormal_RG()
        {
            return GetLeakage(fLkgRG_N, false);
        }

        /// <summary>
        /// The reversed readings are formatted the same way as the normal ones. Only the field read
        /// differs.
        /// </summary>
        public string GetLeakgeReversed_TR()
        {
            return GetLeakage(fLkgTR_R, false);
        }

        public string GetLeakgeReversed_TG()
        {
            return GetLeakage(fLkgTG_R, false);
        }

        public string GetLeakgeReversed_RG()
        {
            return GetLeakage(fLkgRG_R, false);
        }


        public float LeakageNormal_TR
        {
            get { return fLkgTR_N; }
            set { fLkgTR_N = value; }
        }

        public float LeakageNormal_TG
        {
            get { return fLkgTG_N; }
            set { fLkgTG_N = value; }
        }

        public float LeakageNormal_RG
        {
            get { return fLkgRG_N; }
            set { fLkgRG_N = value; }
        }

        public float LeakageReversed_TR
        {
            get { return fLkgTR_R; }
            set { fLkgTR_R = value; }
        }

        public float LeakageReversed_TG
        {
            get { return fLkgTG_R; }
            set { fLkgTG_R = value; }
        }

        public float LeakageReversed_RG
        {
            get { return fLkgRG_R; }
            set { fLkgRG_R = value; }
        }

        public AutoTestState Leakage_TR_Passed
        {
            get { return lkgTR_Passed; }
            set { lkgTR_Passed = value; }
        }

        public AutoTestState Leakage_TG_Passed
        {
            get { return lkgTG_Passed; }
            set { lkgTG_Passed = value; }
        }

        public AutoTestState Leakage_RG_Passed
        {
            get { return lkgRG_Passed; }
            set { lkgRG_Passed = value; }
        }

        public AutoTestState LeakageRev_TR_Passed
        {
            get { return lkgRevTR_Passed; }
            set { lkgRevTR_Passed = value; }
        }

        public AutoTestState LeakageRev_TG_Passed
        {
            get { return lkgRevTG_Passed; }
            set { lkgRevTG_Passed = value; }
        }

        public AutoTestState LeakageRev_RG_Passed
        {
            get { return lkgRevRG_Passed; }
            set { lkgRevRG_Passed = value; }
        }


        public float Stress
        {
            get { return fStress; }
            set { fStress = value; }
        }

        public AutoTestState Stress_Passed
        {
            get { return stressPassed; }
            set { stressPassed = value; }
        }


        /// <summary>
        /// The sentinel here is (int)DATA_NA. The text and CSV int paths print it as a number,
        /// while HtmlString shows the not-available text.
        /// </summary>
        public int NumberOfCoils
        {
            get { return numOfCoils; }
            set { numOfCoils = value; }
        }

        public AutoTestState LoadCoil_Passed
        {
            get { return lc_Passed; }
            set { lc_Passed = value; }
        }

        public float PowerInfluence
        {
            get { return fPI; }
            set { fPI = value; }
        }

        public AutoTestState PowerInfluence_Passed
        {
            get { return pi_Passed; }
            set { pi_Passed = value; }
        }

        public float Noise
        {
            get { return fNoise; }
            set { fNoise = value; }
        }

        public AutoTestState Noise_Passed
        {
            get { return noise_Passed; }
            set { noise_Passed = value; }
        }


        /// <summary>
        /// Longitudinal balance is reported and stored but not part of OverallTestStatus.
        /// </summary>
        public float LongBal
        {
            get { return fLongBal; }
            set { fLongBal = value; }
        }

        public AutoTestState LongBal_Passed
        {
            get { return longBal_Passed; }
            set { longBal_Passed = value; }
        }

        public float Loss
        {
            get { return fLoss; }
            set { fLoss = value; }
        }

        public AutoTestState Loss_Passed
        {
            get { return loss_Passed; }
            set { loss_Passed = value; }
        }

        public int NumImpulses
        {
            get { return numImpulses; }
            set { numImpulses = value; }
        }

        public AutoTestState ImpNoise_Passed
        {
            get { return impNoise_Passed; }
            set { impNoise_Passed = value; }
        }

        /// <summary>
        /// SaveData writes it as an int and SaveDataSup as a float, and each reader converts back
        /// accordingly.
        /// </summary>
        public int NumImpulsesMarginal
        {
            get { return numImpulsesMarginal; }
            set{ numImpulsesMarginal = value; }
        }

        public AutoTestState ImpNoise_PassedMarginal
        {
            get { return impNoise_PassedMarginal; }
            set { impNoise_PassedMarginal = value; }
        }



        /// <summary>
        /// Gates all short-TDR fields in SaveData, LoadData and PopulateAutoTestFields. Only a
        /// state greater than TestNotPerformed makes them part of the record.
        /// </summary>
        public AutoTestState TdrShortState
        {
            get { return tdrShortState; }
            set { tdrShortState = value; }
        }

        public float TdrShortMinX
        {
            get { return tdrShortMinX; }
            set { tdrShortMinX = value; }
        }

        public float TdrShortMaxX
        {
            get { return tdrShortMaxX; }
            set { tdrShortMaxX = value; }
        }

        public float TdrShortVp
        {
            get { return tdrShortVp; }
            set { tdrShortVp = value; }
        }

        public LengthUnit TdrShortUnit
        {
            get { return tdrShortUnit; }
            set { tdrShortUnit = value; }
        }

        /// <summary>
        /// Only PopulateAutoTestFields assigns it. SaveData writes 320 samples whatever this holds.
        /// </summary>
        public UInt16 TdrShortTraceSize
        {
            get { return tdrShortTraceSize; }
            set { tdrShortTraceSize = value; }
        }

        /// <summary>
        /// Replaces the whole buffer. SaveData reads indexes 0 to 319, so an array shorter than 320
        /// makes SaveData catch the index error and return false.
        /// </summary>
        public int[] TdrShortData
        {
            get { return tdrShortData; }
            set { tdrShortData = value; }
        }


        public AutoTestState TdrLongState
        {
            get { return tdrLongState; }
            set { tdrLongState = value; }
        }

        public float TdrLongMinX
        {
            get { return tdrLongMinX; }
            set { tdrLongMinX = value; }
        }

        public float TdrLongMaxX
        {
            get { return tdrLongMaxX; }
            set { tdrLongMaxX = value; }
        }

        public float TdrLongVp
        {
            get { return tdrLongVp; }
            set { tdrLongVp = value; }
        }

        public LengthUnit TdrLongUnit
        {
            get { return tdrLongUnit; }
            set { tdrLongUnit = value; }
        }

        public UInt16 TdrLongTraceSize
        {
            get { return tdrLongTraceSize; }
            set { tdrLongTraceSize = value; }
        }

        /// <summary>
        /// Same rule as TdrShortData: at least 320 entries for SaveData.
        /// </summary>
        public int[] TdrLongData
        {
            get { return tdrLongData; }
            set { tdrLongData = value; }
        }

        public AutoTestState BridgeTapState
        {
            get { return bridgeTapState; }
            set { bridgeTapState = value; }
        }

        public BridgeTapResult BridgeTapValue
        {
            get { return bridgeTapValue; }
            set { bridgeTapValue = value; }
        }

        public float BridgeTapVp
        {
            get { return bridgeTapVp; }
            set { bridgeTapVp = value; }
        }

        public float BridgeTapDistance
        {
            get { return bridgeTapDistance; }
            set { bridgeTapDistance = value; }
        }

        public float BridgeTapCableLength
        {
            get { return bridgeTapCableLength; }
            set { bridgeTapCableLength = value; }
        }

        /// <summary>
        /// Only 1 means a trace follows in the file. Any other number leaves the trace out.
        /// </summary>
        public int BridgeTapTraceAvailable
        {
            get { return bridgeTapTraceAvailable; }
            set { bridgeTapTraceAvailable = value; }
        }

        public UInt16 BridgeTapTraceSize
        {
            get { return bridgeTapTraceSize; }
            set { bridgeTapTraceSize = value; }
        }

        /// <summary>
        /// Needs at least 4000 entries whenever BridgeTapTraceAvailable is 1, or SaveData stops and
        /// returns false.
        /// </summary>
        public int[] BridgeTapData
        {
            get { return bridgeTapData; }
            set { bridgeTapData = value; }
        }

        /// <summary>
        /// Truncates or zero-pads to exactly 32 chars. Example: "ABC" becomes 'A', 'B', 'C' and 29
        /// '\0'. A 40-char id keeps only its first 32. A null string throws, which SaveData
        /// catches.
        /// </summary>
        char[] ConvertStringTo32Chars(string inputString)
        {
            char[] data = new char[32];
            char[] chrArray = inputString.ToCharArray();
            int index = 0;
            // The copy stops at whichever ends first, the input or the 32-slot array.
            while (index < chrArray.Length && index < 32)
            {
                data[index] = chrArray[index];
                ++index;
            }
            // Filling the rest with '\0' gives the fixed width the 32-byte readers skip over.
            while (index < 32)
            {
                data[index] = '\0';
                ++index;
            }
            return data;
        }

        /// <summary>
        /// Lays the date out as yyyyMMdd_HHmmss in positions 0 to 14: year at 0, month at 4, day at
        /// 6, '_' at 8, hour at 9, minute at 11, second at 13. The remaining 17 chars keep the
        /// array's default '\0'.
        /// </summary>
        char[] ConvertDateTo32Chars(DateTime dt)
        {
            // A one-character separator written at position 8, between the date digits and the
            // time digits.
            String format = "_";
            char[] data = new char[32];
            char[] chr;
            int year = dt.Year;
            chr = year.ToString().ToCharArray();
            chr.CopyTo(data, 0);

            int month = dt.Month;
            chr = month.ToString("00").ToCharArray();
            chr.CopyTo(data, 4);

            int day = dt.Day;
            chr = day.ToString("00").ToCharArray();
            chr.CopyTo(data, 6);

            // The separator is copied after the day digits fill 6 and 7 and before the hour digits
            // start at 9.
            chr = format.ToString().ToCharArray();
            chr.CopyTo(data, 8);

            int hour = dt.Hour;
            chr = hour.ToString("00").ToCharArray();
            chr.CopyTo(data, 9);

            int min = dt.Minute;
            chr = min.ToString("00").ToCharArray();
            chr.CopyTo(data, 11);

            int sec = dt.Second;
            chr = sec.ToString("00").ToCharArray();
            chr.CopyTo(data, 13);

            return data;
        }

        /// <summary>
        /// Writes the layout PopulateAutoTestFields reads with version3 false: three 32-char header
        /// fields, then per test an int state followed by its value only when the state is greater
        /// than TestNotPerformed. TDR and bridge-tap blocks come last. The field order must match
        /// the reader exactly. Any exception returns false with part of the record already written.
        /// </summary>
        public bool SaveData(ref BinaryWriter bw)
        {
            bool ret = true;
            try
            {
                // Write(char[]) encodes through the writer's encoding, UTF-8 unless the
                // BinaryWriter was built otherwise. Each header is therefore 32 bytes only when
                // every char encodes to one byte.
                bw.Write(ConvertStringTo32Chars(testId));
                bw.Write(ConvertDateTo32Chars(dt));
                bw.Write(ConvertStringTo32Chars(scriptName));

                bw.Write((int)acTR_Passed);
                // This state-then-value test repeats for every measurement. A reader must apply
                // the same > TestNotPerformed test, or every later field shifts.
                if (acTR_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fAcvTR);

                bw.Write((int)acTG_Passed);
                if (acTG_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fAcvTG);

                bw.Write((int)acRG_Passed);
                if (acRG_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fAcvRG);

                bw.Write((int)dcTR_Passed);
                if (dcTR_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fDcvTR);

                bw.Write((int)dcTG_Passed);
                if (dcTG_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fDcvTG);

                bw.Write((int)dcRG_Passed);
                if (dcRG_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fDcvRG);

                bw.Write((int)stressPassed);
                if (stressPassed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fStress);

                bw.Write((int)lkgTR_Passed);
                if (lkgTR_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fLkgTR_N);

                bw.Write((int)lkgRevTR_Passed);
                if (lkgRevTR_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fLkgTR_R);

                bw.Write((int)lkgTG_Passed);
                if (lkgTG_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fLkgTG_N);

                bw.Write((int)lkgRevTG_Passed);
                if (lkgRevTG_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fLkgTG_R);

                bw.Write((int)lkgRG_Passed);
                if (lkgRG_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fLkgRG_N);

                bw.Write((int)lkgRevRG_Passed);
                if (lkgRevRG_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fLkgRG_R);

                bw.Write((int)resTR_Passed);
                if (resTR_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fResTR);

                bw.Write((int)resTG_Passed);
                if (resTG_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fResTG);

                bw.Write((int)resRG_Passed);
                if (resRG_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fResRG);

                bw.Write((int)lenTR_Passed);
                if (lenTR_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fLenTR);

                bw.Write((int)lenTG_Passed);
                if (lenTG_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fLenTG);

                bw.Write((int)lenRG_Passed);
                if (lenRG_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fLenRG);

                bw.Write((int)curTR_Passed);
                if (curTR_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fCurTR);

                bw.Write((int)curTG_Passed);
                if (curTG_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fCurTG);

                bw.Write((int)curRG_Passed);
                if (curRG_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fCurRG);

                bw.Write((int)lc_Passed);
                // The coil count is written as a 4-byte int here, not a float, and
                // PopulateAutoTestFields reads it back with ToInt32.
                if (lc_Passed > AutoTestState.TestNotPerformed)
                    bw.Write(numOfCoils);

                bw.Write((int)loss_Passed);
                if (loss_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fLoss);

                bw.Write((int)pi_Passed);
                if (pi_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fPI);

                bw.Write((int)noise_Passed);
                if (noise_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fNoise);

                bw.Write((int)longBal_Passed);
                if (longBal_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fLongBal);

                bw.Write((int)impNoise_Passed);
                if (impNoise_Passed > AutoTestState.TestNotPerformed)
                    bw.Write(numImpulses);

                bw.Write((int)impNoise_PassedMarginal);
                if (impNoise_PassedMarginal > AutoTestState.TestNotPerformed)
                    bw.Write(numImpulsesMarginal);

                bw.Write((int)lenCapBal_Passed);
                if (lenCapBal_Passed > AutoTestState.TestNotPerformed)
                    bw.Write((float)fLenCapBal);

                // short TDR trace
                bw.Write((int)tdrShortState);
                if (tdrShortState > AutoTestState.TestNotPerformed)
                {
                    bw.Write((float)tdrShortMinX);
                    bw.Write((float)tdrShortMaxX);
                    bw.Write((float)tdrShortVp);
                    // The unit enum is narrowed to two bytes, matching the ToUInt16 read in the
                    // loaders.
                    bw.Write((short)((int)tdrShortUnit));
                    // 320 unsigned 16-bit samples, as the reader of this layout takes them.
                    for (int i = 0; i < 320; i++)
                        bw.Write((ushort)tdrShortData[i]);
                }

                // long TDR trace
                bw.Write((int)tdrLongState);
                if (tdrLongState > AutoTestState.TestNotPerformed)
                {
                    bw.Write((float)tdrLongMinX);
                    bw.Write((float)tdrLongMaxX);
                    bw.Write((float)tdrLongVp);
                    // No trace count is written after the unit, so the block has the non-v3 shape
                    // PopulateAutoTestFields expects when version3 is false.
                    bw.Write((short)((int)tdrLongUnit));
                    for (int i = 0; i < 320; i++)
                        bw.Write((ushort)tdrLongData[i]);
                }

                // Bridge Tap
                bw.Write((int)bridgeTapState);
                if (bridgeTapState > AutoTestState.TestNotPerformed)
                {
                    // After the state come the result as int, then Vp, distance and cable length
                    // as floats, then the trace flag. Readers take them in the same order.
                    bw.Write((int)bridgeTapValue);
                    bw.Write((float)bridgeTapVp);
                    bw.Write((float)bridgeTapDistance);
                    bw.Write((float)bridgeTapCableLength);
                    bw.Write((int)bridgeTapTraceAvailable);

                    if (bridgeTapTraceAvailable == 1)
                    {
                        // Each sample is cast to ushort, so only its low 16 bits reach the file.
                        for (int i = 0; i < 4000; i++)
                            bw.Write((ushort)bridgeTapData[i]);
                    }
                }
            }
            catch (System.Exception)
            {
                // A write exception ends here and returns false. Bytes already written stay in the
                // stream, so the caller decides what to do with the partial file.
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Writes value-then-state pairs for every measurement, with no state test, after three
        /// length-prefixed strings. LoadDataOrig reads exactly this order. The later measurements
        /// are written by SaveDataSup instead.
        /// </summary>
        public bool SaveDataOrig(ref BinaryWriter bw)
        {
            bool ret = true;
            try
            {
                bw.Write(testId);
                // The date is stored as culture-dependent text, and LoadDataOrig parses it back
                // with Convert.ToDateTime under the current culture.
                bw.Write(dt.ToString());
                bw.Write(scriptName);

                bw.Write(fAcvTR);
                bw.Write((int)acTR_Passed);

                bw.Write(fAcvTG);
                bw.Write((int)acTG_Passed);

                bw.Write(fAcvRG);
                bw.Write((int)acRG_Passed);

                bw.Write(fDcvTR);
                bw.Write((int)dcTR_Passed);

                bw.Write(fDcvTG);
                bw.Write((int)dcTG_Passed);

                bw.Write(fDcvRG);
                bw.Write((int)dcRG_Passed);

                //stress
                bw.Write(fStress);
                bw.Write((int)stressPassed);


                bw.Write(fLkgTR_N);
                bw.Write((int)lkgTR_Passed);

                bw.Write(fLkgTR_R);
                bw.Write((int)lkgRevTR_Passed);

                bw.Write(fLkgTG_N);
                bw.Write((int)lkgTG_Passed);

                bw.Write(fLkgTG_R);
                bw.Write((int)lkgRevTG_Passed);

                bw.Write(fLkgRG_N);
                bw.Write((int)lkgRG_Passed);

                bw.Write(fLkgRG_R);
                bw.Write((int)lkgRevRG_Passed);


                bw.Write(fResTR);
                bw.Write((int)resTR_Passed);

                bw.Write(fResTG);
                bw.Write((int)resTG_Passed);

                bw.Write(fResRG);
                bw.Write((int)resRG_Passed);


                bw.Write(fLenTR);
                bw.Write((int)lenTR_Passed);

                bw.Write(fLenTG);
                bw.Write((int)lenTG_Passed);

                bw.Write(fLenRG);
                bw.Write((int)lenRG_Passed);


                bw.Write(fCurTR);
                bw.Write((int)curTR_Passed);

                bw.Write(fCurTG);
                bw.Write((int)curTG_Passed);

                bw.Write(fCurRG);
                bw.Write((int)curRG_Passed);


                // The coil count is written as a float here, and LoadDataOrig truncates it back to
                // int.
                bw.Write((float)numOfCoils);
                bw.Write((int)lc_Passed);
                bw.Write(fLoss);
                bw.Write((int)loss_Passed);
                bw.Write(fPI);
                bw.Write((int)pi_Passed);
                bw.Write(fNoise);
                bw.Write((int)noise_Passed);
            }
            catch (System.Exception)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Writes the second block in its own fixed order: longitudinal balance, good and marginal
        /// impulse counts as floats, and capacitance balance, each followed by its state.
        /// LoadDataSup and PopulateAutoTestFieldsSup read this order.
        /// </summary>
        public bool SaveDataSup(ref BinaryWriter bw)
        {
            bool ret = true;
            try
            {
                bw.Write(fLongBal);
                bw.Write((int)longBal_Passed);
                // The counts go out as floats, so the readers cast back to int. Counts up to
                // 16,777,216 pass through a float unchanged.
                bw.Write((float)numImpulses);
                bw.Write((int)impNoise_Passed);
                bw.Write((float)numImpulsesMarginal);
                bw.Write((int)impNoise_PassedMarginal);
                bw.Write(fLenCapBal);
                bw.Write((int)lenCapBal_Passed);
            }
            catch (System.Exception)
            {
                ret = false;
            }

            return ret;
        }


        /// <summary>
        /// Reads three length-prefixed strings and a culture-parsed date, then the same state-gated
        /// sequence as SaveData. It finishes with the TDR blocks and bridge-tap block. Any
        /// exception returns false, and fields assigned before it keep their new values.
        /// </summary>
        public bool LoadData(ref BinaryReader br)
        {
            bool ret = true;
            try
            {
                testId = br.ReadString();
                string date = br.ReadString();
                // Convert.ToDateTime uses the current culture. A text it cannot parse throws
                // FormatException, caught below.
                dt = Convert.ToDateTime(date);
                scriptName = br.ReadString();

                acTR_Passed = (AutoTestState)br.ReadInt32();
                if (acTR_Passed > AutoTestState.TestNotPerformed)
                    fAcvTR = br.ReadSingle();

                acTG_Passed = (AutoTestState)br.ReadInt32();
                if (acTG_Passed > AutoTestState.TestNotPerformed)
                    fAcvTG = br.ReadSingle();

                acRG_Passed = (AutoTestState)br.ReadInt32();
                if (acRG_Passed > AutoTestState.TestNotPerformed)
                    fAcvRG = br.ReadSingle();

                dcTR_Passed = (AutoTestState)br.ReadInt32();
                if (dcTR_Passed > AutoTestState.TestNotPerformed)
                    fDcvTR = br.ReadSingle();

                dcTG_Passed = (AutoTestState)br.ReadInt32();
                if (dcTG_Passed > AutoTestState.TestNotPerformed)
                    fDcvTG = br.ReadSingle();

                dcRG_Passed = (AutoTestState)br.ReadInt32();
                if (dcRG_Passed > AutoTestState.TestNotPerformed)
                    fDcvRG = br.ReadSingle();

                stressPassed = (AutoTestState)br.ReadInt32();
                if (stressPassed > AutoTestState.TestNotPerformed)
                    fStress = br.ReadSingle();

                lkgTR_Passed = (AutoTestState)br.ReadInt32();
                if (lkgTR_Passed > AutoTestState.TestNotPerformed)
                    fLkgTR_N = br.ReadSingle();

                lkgRevTR_Passed = (AutoTestState)br.ReadInt32();
                if (lkgRevTR_Passed > AutoTestState.TestNotPerformed)
                    fLkgTR_R = br.ReadSingle();

                lkgTG_Passed = (AutoTestState)br.ReadInt32();
                if (lkgTG_Passed > AutoTestState.TestNotPerformed)
                    fLkgTG_N = br.ReadSingle();

                lkgRevTG_Passed = (AutoTestState)br.ReadInt32();
                if (lkgRevTG_Passed > AutoTestState.TestNotPerformed)
                    fLkgTG_R = br.ReadSingle();

                lkgRG_Passed = (AutoTestState)br.ReadInt32();
                if (lkgRG_Passed > AutoTestState.TestNotPerformed)
                    fLkgRG_N = br.ReadSingle();

                lkgRevRG_Passed = (AutoTestState)br.ReadInt32();
                if (lkgRevRG_Passed > AutoTestState.TestNotPerformed)
                    fLkgRG_R = br.ReadSingle();


                resTR_Passed = (AutoTestState)br.ReadInt32();
                if (resTR_Passed > AutoTestState.TestNotPerformed)
                    fResTR = br.ReadSingle();

                resTG_Passed = (AutoTestState)br.ReadInt32();
                if (resTG_Passed > AutoTestState.TestNotPerformed)
                    fResTG = br.ReadSingle();

                resRG_Passed = (AutoTestState)br.ReadInt32();
                if (resRG_Passed > AutoTestState.TestNotPerformed)
                    fResRG = br.ReadSingle();

                lenTR_Passed = (AutoTestState)br.ReadInt32();
                if (lenTR_Passed > AutoTestState.TestNotPerformed)
                    fLenTR = br.ReadSingle();

                lenTG_Passed = (AutoTestState)br.ReadInt32();
                if (lenTG_Passed > AutoTestState.TestNotPerformed)
                    fLenTG = br.ReadSingle();

                lenRG_Passed = (AutoTestState)br.ReadInt32();
                if (lenRG_Passed > AutoTestState.TestNotPerformed)
                    fLenRG = br.ReadSingle();

                curTR_Passed = (AutoTestState)br.ReadInt32();
                if (curTR_Passed > AutoTestState.TestNotPerformed)
                    fCurTR = br.ReadSingle();

                curTG_Passed = (AutoTestState)br.ReadInt32();
                if (curTG_Passed > AutoTestState.TestNotPerformed)
                    fCurTG = br.ReadSingle();

                curRG_Passed = (AutoTestState)br.ReadInt32();
                if (curRG_Passed > AutoTestState.TestNotPerformed)
                    fCurRG = br.ReadSingle();

                lc_Passed = (AutoTestState)br.ReadInt32();
                if (lc_Passed > AutoTestState.TestNotPerformed)
                    numOfCoils = br.ReadInt32();

                loss_Passed = (AutoTestState)br.ReadInt32();
                if (loss_Passed > AutoTestState.TestNotPerformed)
                    fLoss = br.ReadSingle();

                pi_Passed = (AutoTestState)br.ReadInt32();
                if (pi_Passed > AutoTestState.TestNotPerformed)
                    fPI = br.ReadSingle();

                noise_Passed = (AutoTestState)br.ReadInt32();
                if (noise_Passed > AutoTestState.TestNotPerformed)
                    fNoise = br.ReadSingle();

                longBal_Passed = (AutoTestState)br.ReadInt32();
                if (longBal_Passed > AutoTestState.TestNotPerformed)
                    fLongBal = br.ReadSingle();
                
                impNoise_Passed = (AutoTestState)br.ReadInt32();
                if (impNoise_Passed > AutoTestState.TestNotPerformed)
                    numImpulses = br.ReadInt32();

                impNoise_PassedMarginal = (AutoTestState)br.ReadInt32();
                if (impNoise_PassedMarginal > AutoTestState.TestNotPerformed)
                    numImpulsesMarginal = br.ReadInt32();

                lenCapBal_Passed = (AutoTestState)br.ReadInt32();
                if (lenCapBal_Passed > AutoTestState.TestNotPerformed)
                    fLenCapBal = br.ReadSingle();

                // short TDR trace
                tdrShortState = (AutoTestState)br.ReadInt32();
                if (tdrShortState > AutoTestState.TestNotPerformed)
                {
                    tdrShortMinX = br.ReadSingle();
                    tdrShortMaxX = br.ReadSingle();
                    tdrShortVp = br.ReadSingle();
                    // The unit is read as two bytes and cast to LengthUnit without a range check.
                    tdrShortUnit = (LengthUnit)br.ReadUInt16();
                    // Reads one signed Int16 per buffer entry, 4096 for this trace. A sample
                    // stored above 32767 comes back negative.
                    for (int i = 0; i < tdrShortData.Length; i++)
                        tdrShortData[i] = (int)br.ReadInt16();
                }

                // long TDR trace
                tdrLongState = (AutoTestState)br.ReadInt32();
                if (tdrLongState > AutoTestState.TestNotPerformed)
                {
                    tdrLongMinX = br.ReadSingle();
                    tdrLongMaxX = br.ReadSingle();
                    tdrLongVp = br.ReadSingle();
                    tdrLongUnit = (LengthUnit)br.ReadUInt16();
                    for (int i = 0; i < tdrShortData.Length; i++)
                        tdrLongData[i] = (int)br.ReadInt16();
                }

                // Bridge Tap
                bridgeTapState = (AutoTestState)br.ReadInt32();
                if (bridgeTapState > AutoTestState.TestNotPerformed)
                {
                    bridgeTapValue = (BridgeTapResult)br.ReadInt32();
                    bridgeTapVp = br.ReadSingle();
                    bridgeTapDistance = br.ReadSingle();
                    bridgeTapCableLength = br.ReadSingle();
                    bridgeTapTraceAvailable = br.ReadInt32();
                    if (bridgeTapTraceAvailable == 1)
                    {
                        // Reads one signed Int16 for every one of the 4096 buffer entries when the
                        // trace flag is 1.
                        for (int i = 0; i < bridgeTapData.Length; i++)
                            bridgeTapData[i] = (int)br.ReadInt16();
                    }
                }
            }
            catch (System.Exception)
            {
                // Any read error, end of stream included, ends loading here. Fields already read
                // keep their new values.
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Mirrors SaveDataOrig: three length-prefixed strings, then value-then-state pairs with no
        /// gating. A failure returns false with earlier fields already updated.
        /// </summary>
        public bool LoadDataOrig(ref BinaryReader br)
        {
            bool ret = true;
            try
            {
                testId = br.ReadString();
                string date = br.ReadString();
                dt = Convert.ToDateTime(date);
                scriptName = br.ReadString();

                fAcvTR = br.ReadSingle();
                acTR_Passed = (AutoTestState)br.ReadInt32();

                fAcvTG = br.ReadSingle();
                acTG_Passed = (AutoTestState)br.ReadInt32();

                fAcvRG = br.ReadSingle();
                acRG_Passed = (AutoTestState)br.ReadInt32();

                fDcvTR = br.ReadSingle();
                dcTR_Passed = (AutoTestState)br.ReadInt32();

                fDcvTG = br.ReadSingle();
                dcTG_Passed = (AutoTestState)br.ReadInt32();

                fDcvRG = br.ReadSingle();
                dcRG_Passed = (AutoTestState)br.ReadInt32();

                //stress
                fStress = br.ReadSingle();
                stressPassed = (AutoTestState)br.ReadInt32();


                fLkgTR_N = br.ReadSingle();
                lkgTR_Passed = (AutoTestState)br.ReadInt32();

                fLkgTR_R = br.ReadSingle();
                lkgRevTR_Passed = (AutoTestState)br.ReadInt32();

                fLkgTG_N = br.ReadSingle();
                lkgTG_Passed = (AutoTestState)br.ReadInt32();

                fLkgTG_R = br.ReadSingle();
                lkgRevTG_Passed = (AutoTestState)br.ReadInt32();

                fLkgRG_N = br.ReadSingle();
                lkgRG_Passed = (AutoTestState)br.ReadInt32();

                fLkgRG_R = br.ReadSingle();
                lkgRevRG_Passed = (AutoTestState)br.ReadInt32();


                fResTR = br.ReadSingle();
                resTR_Passed = (AutoTestState)br.ReadInt32();

                fResTG = br.ReadSingle();
                resTG_Passed = (AutoTestState)br.ReadInt32();

                fResRG = br.ReadSingle();
                resRG_Passed = (AutoTestState)br.ReadInt32();

                fLenTR = br.ReadSingle();
                lenTR_Passed = (AutoTestState)br.ReadInt32();

                fLenTG = br.ReadSingle();
                lenTG_Passed = (AutoTestState)br.ReadInt32();

                fLenRG = br.ReadSingle();
                lenRG_Passed = (AutoTestState)br.ReadInt32();


                fCurTR = br.ReadSingle();
                curTR_Passed = (AutoTestState)br.ReadInt32();

                fCurTG = br.ReadSingle();
                curTG_Passed = (AutoTestState)br.ReadInt32();

                fCurRG = br.ReadSingle();
                curRG_Passed = (AutoTestState)br.ReadInt32();

                // The stored float is truncated toward zero, so 2.9 becomes 2 coils.
                numOfCoils = (int)br.ReadSingle();
                lc_Passed = (AutoTestState)br.ReadInt32();

                fLoss = br.ReadSingle();
                loss_Passed = (AutoTestState)br.ReadInt32();

                fPI = br.ReadSingle();
                pi_Passed = (AutoTestState)br.ReadInt32();
                fNoise = br.ReadSingle();
                noise_Passed = (AutoTestState)br.ReadInt32();
            }
            catch (System.Exception)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Mirrors SaveDataSup. The counts are stored as floats and truncated to int.
        /// </summary>
        public bool LoadDataSup(ref BinaryReader br)
        {
            bool ret = true;
            try
            {
                fLongBal = br.ReadSingle();
                longBal_Passed = (AutoTestState)br.ReadInt32();
                numImpulses = (int) br.ReadSingle();
                impNoise_Passed = (AutoTestState)br.ReadInt32();
                numImpulsesMarginal = (int)br.ReadSingle();
                impNoise_PassedMarginal = (AutoTestState)br.ReadInt32();
                fLenCapBal = br.ReadSingle();
                lenCapBal_Passed = (AutoTestState)br.ReadInt32();
            }
            catch (System.Exception)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Returns null when the file is missing; otherwise returns a record even if parsing
        /// stopped early. A name ending in "v" or "v3" selects PopulateAutoTestFields. Any other
        /// name selects PopulateAutoTestFieldsOrig and, if present, a companion file for the second
        /// block.
        /// </summary>
        public static AutoTestRecord ReadAutotestRecordFromFile(string name)
        {
            AutoTestRecord ret = null;

            bool version3 = false;

            FileInfo fi = new FileInfo(name);
            if (fi.Exists == false)
                return ret;

            byte[] outBuf;
            using (FileStream fs = new FileStream(name, FileMode.Open, FileAccess.Read))
            {
                if (fs == null)
                    return ret;

                BinaryReader br = new BinaryReader(fs);
                if (br == null)
                    return ret;

                ret = new AutoTestRecord();

                // Reads the whole file into memory. The length is cast to int for Read, so the
                // file must fit in an int-sized byte array.
                outBuf = new byte[fs.Length];
                br.Read(outBuf, 0, (int)fs.Length);
                br.Close();
                fs.Close();
            }

            // The test is case-sensitive and looks only at the last characters. "abc.v3" ends with
            // "v3" but not with "v", which is why both are checked.
            if (name.EndsWith("v") || name.EndsWith("v3"))
            {
                // Example: "abc.v3" sets version3 true, and "abc.v" sets it false, giving the
                // non-v3 trace layout.
                version3 = name.EndsWith("v3") ? true : false;
                ret.PopulateAutoTestFields(ref outBuf, version3);
            }
            else
            {
                ret.PopulateAutoTestFieldsOrig(ref outBuf);

                //Load the supplementary (v2) data
                string fn = name + "2";
                // Example: "abc.dat" looks for "abc.dat2". If it is missing, the record is
                // returned with the second-block fields still at their defaults.
                fi = new FileInfo(fn);
                if (fi.Exists == false)
                    return ret;

                using (FileStream fs2 = new FileStream(fn, FileMode.Open, FileAccess.Read))
                {
                    if (fs2 == null)
                        return ret;

                    BinaryReader br2 = new BinaryReader(fs2);
                    if (br2 == null)
                        return ret;

                    outBuf = new byte[fs2.Length];
                    br2.Read(outBuf, 0, (int)fs2.Length);
                    br2.Close();
                    fs2.Close();
                }

                // The companion bytes fill longitudinal balance, the impulse counts and
                // capacitance balance on the same record.
                ret.PopulateAutoTestFieldsSup(ref outBuf);
            }

            return ret;
        }

        /// <summary>
        /// FileMode.Create replaces any existing file. A failure is passed on to the caller. The
        /// stream is closed only on success.
        /// </summary>
        public void WriteAutotestRecordToFile(string fileName)
        {
            FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
            BinaryWriter bw = new BinaryWriter(fs);

            if (!SaveData(ref bw))
                throw new IOException(fileName);

            // Flush pushes anything the writer holds into the stream before the stream closes. The
            // writer itself is not closed.
            bw.Flush();
            fs.Close();
        }

        /// <summary>
        /// Walks outBuf with a running index, using the SaveData field order plus the v3
        /// differences. After each field it returns if the index has reached the end exactly, so a
        /// short file leaves later fields at their defaults. Version 3 adds a trace count after
        /// each TDR unit, uses signed samples, and has no bridge-tap trace.
        /// </summary>
        public void PopulateAutoTestFields(ref byte[] outBuf, bool version3)
        {
            if (outBuf.Length == 0)
                return;

            // Version is set before any field is read, because the TDR blocks below test it to
            // choose their layout.
            Version = version3 ? 3 : 0;

            int index = 0;
            // Each header field is 32 bytes. The stepwise length checks mean a buffer of 96 bytes
            // or fewer returns before any header field is assigned.
            string testId = Utility.GetStringFromBytes(outBuf, index, 32); index += 32; if (index == outBuf.Length) return;
            DateTime dt = Utility.GetDateTimeFromBytes(outBuf, index, 32); index += 32; if (index == outBuf.Length) return;
            string scriptName = Utility.GetStringFromBytes(outBuf, index, 32); index += 32; if (index == outBuf.Length) return;

            // Assigned only after all three have been read, so the header is applied either
            // completely or not at all.
            this.testId = testId;
            this.dt = dt;
            this.scriptName = scriptName;

            // Each state is read as a 4-byte int. A value follows only when the state is greater
            // than TestNotPerformed, matching the test SaveData used.
            acTR_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (acTR_Passed > AutoTestState.TestNotPerformed)
            {
                fAcvTR = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            acTG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (acTG_Passed > AutoTestState.TestNotPerformed)
            {
                fAcvTG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            acRG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (acRG_Passed > AutoTestState.TestNotPerformed)
            {
                fAcvRG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }

            dcTR_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (dcTR_Passed > AutoTestState.TestNotPerformed)
            {
                fDcvTR = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            dcTG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (dcTG_Passed > AutoTestState.TestNotPerformed)
            {
                fDcvTG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            dcRG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (dcRG_Passed > AutoTestState.TestNotPerformed)
            {
                fDcvRG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }

            stressPassed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (stressPassed > AutoTestState.TestNotPerformed)
            {
                fStress = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }

            lkgTR_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (lkgTR_Passed > AutoTestState.TestNotPerformed)
            {
                fLkgTR_N = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            lkgRevTR_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (lkgRevTR_Passed > AutoTestState.TestNotPerformed)
            {
                fLkgTR_R = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            lkgTG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (lkgTG_Passed > AutoTestState.TestNotPerformed)
            {
                fLkgTG_N = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            lkgRevTG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (lkgRevTG_Passed > AutoTestState.TestNotPerformed)
            {
                fLkgTG_R = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            lkgRG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (lkgRG_Passed > AutoTestState.TestNotPerformed)
            {
                fLkgRG_N = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            lkgRevRG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (lkgRevRG_Passed > AutoTestState.TestNotPerformed)
            {
                fLkgRG_R = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }


            resTR_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (resTR_Passed > AutoTestState.TestNotPerformed)
            {
                fResTR = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            resTG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (resTG_Passed > AutoTestState.TestNotPerformed)
            {
                fResTG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            resRG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (resRG_Passed > AutoTestState.TestNotPerformed)
            {
                fResRG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }

            lenTR_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (lenTR_Passed > AutoTestState.TestNotPerformed)
            {
                fLenTR = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            lenTG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (lenTG_Passed > AutoTestState.TestNotPerformed)
            {
                fLenTG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            lenRG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (lenRG_Passed > AutoTestState.TestNotPerformed)
            {
                fLenRG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }

            curTR_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (curTR_Passed > AutoTestState.TestNotPerformed)
            {
                fCurTR = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            curTG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (curTG_Passed > AutoTestState.TestNotPerformed)
            {
                fCurTG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            curRG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (curRG_Passed > AutoTestState.TestNotPerformed)
            {
                fCurRG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }

            lc_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (lc_Passed > AutoTestState.TestNotPerformed)
            {
                // The coil count is read as an int, the way SaveData writes it.
                // PopulateAutoTestFieldsOrig reads a float.
                numOfCoils = BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            loss_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (loss_Passed > AutoTestState.TestNotPerformed)
            {
                fLoss = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            pi_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (pi_Passed > AutoTestState.TestNotPerformed)
            {
                fPI = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            noise_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (noise_Passed > AutoTestState.TestNotPerformed)
            {
                fNoise = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }
            longBal_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (longBal_Passed > AutoTestState.TestNotPerformed)
            {
                fLongBal = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }

            impNoise_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (impNoise_Passed > AutoTestState.TestNotPerformed)
            {
                numImpulses = BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }

            impNoise_PassedMarginal = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (impNoise_PassedMarginal > AutoTestState.TestNotPerformed)
            {
                numImpulsesMarginal = BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }

            lenCapBal_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (lenCapBal_Passed > AutoTestState.TestNotPerformed)
            {
                fLenCapBal = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            }

            // short TDR trace
            tdrShortState = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (tdrShortState > AutoTestState.TestNotPerformed)
            {
                tdrShortMinX = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
                tdrShortMaxX = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
                tdrShortVp = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
                tdrShortUnit = (LengthUnit)BitConverter.ToUInt16(outBuf, index); index += 2; if (index == outBuf.Length) return;

                // Non-v3 data has no count field and always carries 320 samples.
                TdrShortTraceSize = 320;
                if (Version == 3)
                {
                    TdrShortTraceSize = (UInt16)BitConverter.ToUInt16(outBuf, index);
                    index += 2; if (index == outBuf.Length) return;
                }
                // shortSamples keeps the full stored count so every sample is consumed and the
                // index stays aligned. TdrShortTraceSize is capped at the buffer length. Example:
                // a count of 5000 reads 5000 samples, stores the first 4096, and leaves the size
                // at 4096.
                int shortSamples = TdrShortTraceSize;
                if (TdrShortTraceSize > tdrShortData.Length)
                    TdrShortTraceSize = (UInt16)tdrShortData.Length;
                for (int i = 0; i < shortSamples; i++)
                {
                    if (Version == 3)
                    {
                        // v3 samples are signed 16-bit, non-v3 samples unsigned. A stored 0xFFFF
                        // becomes -1 in v3 and 65535 otherwise.
                        int sample = (int)BitConverter.ToInt16(outBuf, index);
                        if (i < tdrShortData.Length)
                            tdrShortData[i] = sample;
                        // The loop uses >= rather than ==, so a trace running past the end of the
                        // buffer stops the parse instead of reading further.
                        index += 2; if (index >= outBuf.Length) return;
                    }
                    else
                    {
                        int sample = (int)BitConverter.ToUInt16(outBuf, index); index += 2;
                        if (i < tdrShortData.Length)
                            tdrShortData[i] = sample;
                        if (index >= outBuf.Length) return;
                    }
                }
            }

            // long TDR trace
            tdrLongState = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (tdrLongState > AutoTestState.TestNotPerformed)
            {
                tdrLongMinX = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
                tdrLongMaxX = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
                tdrLongVp = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
                tdrLongUnit = (LengthUnit)BitConverter.ToUInt16(outBuf, index); index += 2; if (index == outBuf.Length) return;

                // Same count-and-cap handling as the short trace: 320 by default, the stored count
                // for v3, with the size capped at the buffer length.
                TdrLongTraceSize = 320;
                if (Version == 3)
                {
                    TdrLongTraceSize = BitConverter.ToUInt16(outBuf, index); index += 2; if (index == outBuf.Length) return;
                }

                int longSamples = TdrLongTraceSize;
                if (TdrLongTraceSize > tdrLongData.Length)
                    TdrLongTraceSize = (UInt16)tdrLongData.Length;
                for (int i = 0; i < longSamples; i++)
                {
                    if (Version == 3)
                    {
                        int sample = (int)BitConverter.ToInt16(outBuf, index); index += 2;
                        if (i < tdrLongData.Length)
                            tdrLongData[i] = sample;
                        if (index >= outBuf.Length) return;
                    }
                    else
                    {
                        int sample = (int)BitConverter.ToUInt16(outBuf, index); index += 2;
                        if (i < tdrLongData.Length)
                            tdrLongData[i] = sample;
                        if (index >= outBuf.Length) return;
                    }
                }
            }

            // Bridge Tap
            bridgeTapState = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            if (bridgeTapState > AutoTestState.TestNotPerformed)
            {
                bridgeTapValue = (BridgeTapResult)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
                bridgeTapVp = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
                bridgeTapDistance = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
                bridgeTapCableLength = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
                bridgeTapTraceAvailable = BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

                // A v3 file carries no bridge-tap trace even when the flag is 1. Only non-v3 data
                // reads the 4000 unsigned samples.
                if ((bridgeTapTraceAvailable == 1) && (Version != 3))
                {
                    BridgeTapTraceSize = 4000;
                    // The loop also stops at the buffer length, so a replaced array shorter than
                    // 4000 takes only what fits.
                    for (int i = 0; i < BridgeTapTraceSize && i < bridgeTapData.Length; i++)
                    {
                        bridgeTapData[i] = BitConverter.ToUInt16(outBuf, index);
                        index += 2; if (index >= outBuf.Length) return;
                    }
                }
            }
        }

        /// <summary>
        /// Reads 32-byte header fields, then value-then-state pairs of 4 bytes each with no gating,
        /// in the same measurement order as SaveDataOrig. It returns early whenever the index
        /// reaches the buffer's end exactly.
        /// </summary>
        public void PopulateAutoTestFieldsOrig(ref byte[] outBuf)
        {
            if (outBuf.Length == 0)
                return;

            int index = 0;

            string testId = Utility.GetStringFromBytes(outBuf, index, 32); index += 32; if (index == outBuf.Length) return;
            // Utility.GetDateTimeFromBytes decodes the 32 bytes after the test id, and the header
            // is applied only if all three fields fit.
            DateTime dt = Utility.GetDateTimeFromBytes(outBuf, index, 32); index += 32; if (index == outBuf.Length) return;
            string scriptName = Utility.GetStringFromBytes(outBuf, index, 32); index += 32; if (index == outBuf.Length) return;

            this.testId = testId;
            this.dt = dt;
            this.scriptName = scriptName;


            fAcvTR = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            acTR_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fAcvTG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            acTG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fAcvRG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            acRG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;



            fDcvTR = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            dcTR_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fDcvTG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            dcTG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fDcvRG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            dcRG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;


            fStress = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            stressPassed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;



            fLkgTR_N = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            lkgTR_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            fLkgTR_R = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            lkgRevTR_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fLkgTG_N = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            lkgTG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            fLkgTG_R = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            lkgRevTG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fLkgRG_N = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            lkgRG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
            fLkgRG_R = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            lkgRevRG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;



            fResTR = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            resTR_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fResTG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            resTG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fResRG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            resRG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;


            fLenTR = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            lenTR_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fLenTG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            lenTG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fLenRG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            lenRG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;



            fCurTR = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            curTR_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fCurTG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            curTG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fCurRG = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            curRG_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            // Here the coil count is a float truncated toward zero, unlike the int read in
            // PopulateAutoTestFields.
            numOfCoils = (int)BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            lc_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fLoss = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            loss_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fPI = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            pi_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;

            fNoise = BitConverter.ToSingle(outBuf, index); index += 4; if (index == outBuf.Length) return;
            noise_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4; if (index == outBuf.Length) return;
        }

        /// <summary>
        /// Reads the second-block pairs in SaveDataSup order, 8 bytes per pair. Before each pair it
        /// checks whether any bytes remain. If none do, it sets that pair and every later one to
        /// not-performed defaults: DATA_NA for the float values, 0 for the counts.
        /// </summary>
        public void PopulateAutoTestFieldsSup(ref byte[] outBuf)
        {
            if (outBuf.Length == 0)
                return;

            int index = 0;
            if (outBuf.Length <= index)
            {
                fLongBal = DATA_NA;
                longBal_Passed = AutoTestState.TestNotPerformed;
            }
            else
            {
                // Each pair is a float value followed by an int state, and the index moves 8 bytes
                // per pair.
                fLongBal = BitConverter.ToSingle(outBuf, index); index += 4;
                longBal_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4;
            }

            // Here a missing pair gives a count of 0 rather than the int sentinel, and its state
            // becomes TestNotPerformed.
            if (outBuf.Length <= index)
            {
                numImpulses = 0;
                impNoise_Passed = AutoTestState.TestNotPerformed;
            }
            else
            {
                // The count is stored as a float and truncated to int, the same as LoadDataSup
                // does.
                numImpulses = (int)BitConverter.ToSingle(outBuf, index); index += 4;
                impNoise_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4;
            }

            if (outBuf.Length <= index)
            {
                numImpulsesMarginal = 0;
                impNoise_PassedMarginal = AutoTestState.TestNotPerformed;
            }
            else
            {
                numImpulsesMarginal = (int)BitConverter.ToSingle(outBuf, index); index += 4;
                impNoise_PassedMarginal = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4;
            }

            // Capacitance balance is the last pair, so running out here only resets it before
            // returning.
            if (outBuf.Length <= index)
            {
                fLenCapBal = DATA_NA;
                lenCapBal_Passed = AutoTestState.TestNotPerformed;
                // Nothing follows capacitance balance in this block, so this return ends the parse
                // the same way falling through would.
                return;
            }
            else
            {
                fLenCapBal = BitConverter.ToSingle(outBuf, index); index += 4;
                lenCapBal_Passed = (AutoTestState)BitConverter.ToInt32(outBuf, index); index += 4;
            }
        }
    }
}
