/*
 * Declares the enums and constants shared by the forms, records and device code, plus an attribute
 * that attaches display text to enum members. GetDescription reads that attribute through
 * reflection and falls back to the member name. Most enums are numbered implicitly from zero in
 * declaration order, and several are cast to and from list indices or stored numbers, so inserting
 * or reordering a member shifts every later value. The two Flags enums hold one bit per member and
 * are combined with bitwise OR.
 */
using System;
using System.Reflection;

namespace FentaTra
{
    /// <summary>
    /// Text attached to an enum member; shown, saved and matched back on load.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDescription : Attribute
    {
        public string Text { get; private set; }

        public EnumDescription(string text)
        {
            Text = text;
        }

        /// <summary>
        /// The member's description, or its name when it has none.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            // For a number with no member, such as (TempUnit)5, ToString gives "5". For a Flags
            // combination such as Profile8a | Profile8b it gives "Profile8a, Profile8b". Neither
            // string names a field, so GetField returns null and that text is returned as is.
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name);
            if (field != null)
            {
                // AttributeUsage leaves AllowMultiple unset, so a field carries at most one
                // description, read from index 0.
                EnumDescription[] attrs = (EnumDescription[])field.GetCustomAttributes(typeof(EnumDescription), false);
                if (attrs.Length > 0)
                    return attrs[0].Text;
            }
            return name;
        }
    }

    /// <summary>
    /// Failed is zero and passed one; a value is stored only for states above not-performed.
    /// </summary>
    public enum AutoTestState
    {
        UndefinedState = -2,
        TestNotPerformed = -1,
        TestFailed = 0,
        TestPassed = 1,
        TestMarginal = 2
    }

    public enum DATUAnalysis
    {
        /// <summary>
        /// Numbered 0 to 7 in order, with DATUNONE as 0, which is also the default of an unset
        /// field of this type.
        /// </summary>
        DATUNONE,
        DATULOSS,
        DATUTDNF,
        DATUTUPF,
        DATULOD,
        DATUSPLC,
        DATUCBAL,
        DATUADNF
    }

    public enum TempUnit
    {
        /// <summary>
        /// Fahrenheit is 0 and Celcius is 1. The desktop settings dialog casts its list index
        /// straight to this type, so this order must match that list. GetDescription returns
        /// Celsius, while ToString returns the member name Celcius.
        /// </summary>
        [EnumDescription("Fahrenheit")]
        Fahrenheit,
        [EnumDescription("Celsius")]
        Celcius
    }

    public enum VpUnit
    {
        /// <summary>
        /// Numbered 0 to 6 in declaration order. The desktop settings dialog offers five of these
        /// in its own order through an array, so its list index is not this value.
        /// </summary>
        [EnumDescription("%c")]
        PercentC,
        [EnumDescription("km/ms")]
        KmPerMSec,
        [EnumDescription("m/ms")]
        MetersPerMSec,
        [EnumDescription("kft/ms")]
        KFtPerMSec,
        [EnumDescription("ft/ms")]
        FeetPerMSec,
        [EnumDescription("m/us/2")]
        mPerUSecDiv2,
        [EnumDescription("ft/us")]
        FtPerUSec
    }

    /// <summary>
    /// Stored as 0 for feet and 1 for metres in records and device settings.
    /// </summary>
    public enum LengthUnit
    {
        [EnumDescription("ft")]
        Ft = 0,
        [EnumDescription("m")]
        Mt = 1
    }

    public enum TerminationMode
    {
        /// <summary>
        /// Numbered 0 to 5. These values do not line up with TerminationModeV2, where 0 is
        /// TermMode_R100K, so the two cannot be converted by number.
        /// </summary>
        TermMode_Bridge,
        TermMode_135_Ohms,
        TermMode_120_Ohms,
        TermMode_100_Ohms,
        TermMode_75_Ohms,
        TermMode_600_Ohms
    }

    public enum TerminationModeV2
    {
        TermMode_R100K,
        TermMode_R10M,
        TermMode_R135,
        TermMode_R600,
        TermMode_Z100,
        TermMode_Z120,
        TermMode_Z135,
        TermMode_Z75
    }

    public enum Filter
    {
        [EnumDescription("C")]
        Filter_C,
        [EnumDescription("E")]
        Filter_E,
        [EnumDescription("F")]
        Filter_F,
        [EnumDescription("G")]
        Filter_G,
        [EnumDescription("V")]
        Filter_V
    }

    public enum FilterV2
    {
        /// <summary>
        /// Filter_None8K takes 0 and pushes every later member up by one against Filter, so a
        /// conversion by number is off by one: Filter.Filter_E is 1, which is FilterV2.Filter_C.
        /// </summary>
        [EnumDescription("None8K")]
        Filter_None8K,
        [EnumDescription("C")]
        Filter_C,
        [EnumDescription("E")]
        Filter_E,
        [EnumDescription("F")]
        Filter_F,
        [EnumDescription("G")]
        Filter_G,
        [EnumDescription("V9")]
        Filter_V9,
        [EnumDescription("V17")]
        Filter_V17,
        [EnumDescription("V35")]
        Filter_V35,
        [EnumDescription("V35M")]
        Filter_None35M,
        [EnumDescription("Noise2GND")]
        Filter_Noise2GND,
        [EnumDescription("G2")]
        Filter_G2
    }

    /// <summary>
    /// The index of the resistivity unit combo box is cast to and from this enum.
    /// </summary>
    public enum ResistivityUnit
    {
        [EnumDescription("Ohm/kft")]
        OhmsPerKFt = 0,
        [EnumDescription("Ohm/km")]
        OhmsPerKm = 1,
        [EnumDescription("ft/Ohm")]
        FtPerOhms = 2,
        [EnumDescription("m/Ohm")]
        MPerOhms = 3
    }

    public enum DslType
    {
        VDSL,
        ADSL,
        AUTO
    }

    public enum Language
    {
        [EnumDescription("English")]
        English,
        [EnumDescription("Spanish")]
        Spanish,
        [EnumDescription("French")]
        French,
        [EnumDescription("German")]
        German,
        [EnumDescription("Russian")]
        Russian,
        [EnumDescription("Italian")]
        Italian
    }

    public enum dBUnit
    {
        /// <summary>
        /// dBm is 0 and dBrn is 1. The desktop settings dialog builds its list from these
        /// descriptions in this order and casts the selected index back.
        /// </summary>
        [EnumDescription("dBm")]
        dbUnit_dBm,
        [EnumDescription("dBrn")]
        dbUnit_dBrn
    }

    /// <summary>
    /// Converted by number from dBUnit; DBMV shares dbUnit_dBrn's number.
    /// </summary>
    public enum DBUnitType
    {
        /// <summary>
        /// This is the only member, so converting dbUnit_dBm, which is 0, gives a value with no
        /// name, and GetDescription on it returns "0".
        /// </summary>
        [EnumDescription("dBmV")]
        DBMV = 1
    }

    public static class DBUnitValues
    {
        /// <summary>
        /// Declared as a const, so its value is compiled into each place that uses it.
        /// </summary>
        public const dBUnit DefaultdBUv = dBUnit.dbUnit_dBrn;
    }

    public enum Telco_type_pair
    {
        [EnumDescription("Tip/Ring")]
        TipRing,
        [EnumDescription("A/B")]
        A_B
    }

    public enum TV220CableType
    {
        [EnumDescription("Generic")]
        GENERIC_CABLE_TYPE,
        [EnumDescription("Coaxial PE Foam")]
        Coaxial_PE_Foam,
        [EnumDescription("Coaxial PE Air")]
        Coaxial_PE_Air,
        [EnumDescription("Coaxial PE Solid")]
        Coaxial_PE_Solid
    }

    /// <summary>
    /// The member names are written to and parsed from the event files; the descriptions are
    /// string table keys.
    /// </summary>
    public enum TV220EventType
    {
        /// <summary>
        /// TE_UNKNOWN is 11 here but TraceEventType.TE_Unknown is 7, because the rising and falling
        /// members come before it, so the two enums cannot be converted by number.
        /// </summary>
        [EnumDescription("IDS_SD_NONE")]
        TE_NONE,
        [EnumDescription("IDS_BRIDGE_TAP")]
        TE_BRIDGETAP,
        [EnumDescription("IDS_OPEN")]
        TE_OPEN,
        [EnumDescription("IDS_SD_SHORT_CIRCUIT")]
        TE_SHORT,
        [EnumDescription("IDS_AT_LC")]
        TE_LOADCOIL,
        [EnumDescription("IDS_SD_SPLICE")]
        TE_SPLICE,
        [EnumDescription("IDS_SD_SPLIT")]
        TE_SPLIT,
        [EnumDescription("IDS_TE_RISING")]
        TE_RISING,
        [EnumDescription("IDS_TE_FALLING")]
        TE_FALLING,
        [EnumDescription("IDS_TE_RISINGECHO")]
        TE_RISINGECHO,
        [EnumDescription("IDS_TE_FALLINGECHO")]
        TE_FALLINGECHO,
        [EnumDescription("IDS_SD_UNKNOWN")]
        TE_UNKNOWN
    }

    /// <summary>
    /// Column indices of the cable grid (name, type, Vp, loss).
    /// </summary>
    public enum TV220CableEditIndex
    {
        CABLE_NAME = 0,
        /// <summary>
        /// Skips 1, the type column, which has no member here.
        /// </summary>
        CABLE_VP = 2,
        CABLE_LOSS = 3
    }

    public enum WireGauge
    {
        WG_19,
        WG_22,
        WG_24,
        WG_26,
        Dot32MM_CU,
        Dot40MM_CU,
        Dot50MM_CU,
        Dot60MM_CU,
        Dot63MM_CU,
        Dot65MM_CU,
        Dot80MM_CU,
        Dot90MM_CU,
        Dot50MM_AL,
        Dot60MM_AL,
        Dot70MM_AL,
        Dot80MM_AL
    }

    public enum WbUnit
    {
        WbUnit_dBm
    }

    /// <summary>
    /// Device event codes 0 to 7.
    /// </summary>
    public enum TraceEventType
    {
        TE_None = 0,
        TE_BridgeTap = 1,
        TE_Open = 2,
        TE_Short = 3,
        TE_LoadCoil = 4,
        TE_Splice = 5,
        TE_Split = 6,
        TE_Unknown = 7
    }

    public enum TdrTestType
    {
        Tdr_TestPair,
        Tdr_TestRefPair,
        Tdr_TestDiffRefPair,
        Tdr_TestMinusRef,
        Tdr_TestIntermittent,
        Tdr_RefPair,
        APC,
        FullF
    }

    /// <summary>
    /// Trace format versions, compared with the record's ushort version field.
    /// </summary>
    public static class TdrVersion
    {
        /// <summary>
        /// These are plain int constants rather than enum members, so they compare with the ushort
        /// Version after its implicit widening, with no cast.
        /// </summary>
        public const int TDR_32K = 0;
        public const int TV220_PULSES = 5;
        public const int TDR_131K = 6;
    }

    /// <summary>
    /// Pulse widths in nanoseconds.
    /// </summary>
    public enum TdrPulseWidth
    {
        /// <summary>
        /// Each value is the width itself, so (int)PW_25_NANO is 25, whereas
        /// TdrPulseWidthIndex.PW_25_NANO is 2; converting between the two needs a lookup, not a
        /// cast.
        /// </summary>
        PW_1_NANO = 1,
        PW_5_NANO = 5,
        PW_25_NANO = 25
    }

    /// <summary>
    /// Index into SidekickInfo.SqrtValue; must stay within 0 to 3.
    /// </summary>
    public enum TdrPulseWidthIndex
    {
        PW_1_NANO = 0,
        PW_5_NANO = 1,
        PW_25_NANO = 2,
        PW_100_NANO = 3
    }

    public enum TransactionType
    {
        TDR,
        TV220,
        NoNum,
        Step,
        Vetoed
    }

    public enum WanMode
    {
        PPPoA,
        PPPoE,
        Bridge,
        IPoE
    }

    public enum DslTermination
    {
        PTM,
        ATM
    }

    public enum IPoEMode
    {
        /// <summary>
        /// IPoEMode and BridgeMode share None at 0 and StaticIp at 2, but differ at 1.
        /// </summary>
        None = 0,
        DhcpClient = 1,
        StaticIp = 2
    }

    public enum BridgeMode
    {
        None = 0,
        DhcpServer = 1,
        StaticIp = 2
    }

    public enum Authentication
    {
        Auto = 0,
        Chap = 1,
        Pap = 2,
        MsChap = 3
    }

    public enum AtmMultiplexing
    {
        VcMux = 0,
        Llc = 1
    }

    [Flags]
    public enum VdslProfile
    {
        /// <summary>
        /// One bit per profile, so a set of profiles is their sum; for example, Profile8a |
        /// Profile17a is 65. Because ProfileNone is 0, HasFlag(ProfileNone) is true for every
        /// value.
        /// </summary>
        ProfileNone = 0,
        Profile8a = 1,
        Profile8b = 2,
        Profile8c = 4,
        Profile8d = 8,
        Profile12a = 16,
        Profile12b = 32,
        Profile17a = 64,
        Profile30a = 128
    }

    [Flags]
    public enum AdslModulation
    {
        /// <summary>
        /// Bits work as in VdslProfile, so ModulationADSL2 | ModulationADSL2Plus is 24.
        /// </summary>
        ModulationNone = 0,
        ModulationGDMT = 1,
        ModulationGLite = 2,
        ModulationT1413 = 4,
        ModulationADSL2 = 8,
        ModulationADSL2Plus = 16,
        ModulationAnnexM = 32
    }

    public enum BondedMode
    {
    }

    public enum TestImpCode
    {
        R10M
    }

    public enum MainsFrequency
    {
    }

    public enum DateFormat
    {
    }

    public enum CableType
    {
    }

    public enum BacklightState
    {
        eBacklightAuto
    }

    /// <summary>
    /// Each spectral test follows its plain test, so a version 2 code plus one gives the
    /// spectral member.
    /// </summary>
    public enum SkTest
    {
        /// <summary>
        /// Plain tests sit at the even values 0, 2 and 4, and spectral tests at the odd values 1, 3
        /// and 5. For example, SkPowerInfluence is 2, and 2 plus one is SkSpectralPI at 3.
        /// Inserting a member breaks this pairing.
        /// </summary>
        SkNoise,
        SkSpectralNoise,
        SkPowerInfluence,
        SkSpectralPI,
        SkStress,
        SkSpectralStress
    }

    public enum CableMaterial
    {
        [EnumDescription("Cu")]
        Copper_Cu,
        [EnumDescription("Al")]
        Aluminum_Al,
        [EnumDescription("Ag")]
        Silver_Ag,
        [EnumDescription("Au")]
        Gold_Au
    }

    public enum LineTypeEnum
    {
        [EnumDescription("Unknown")]
        eUnknownLineType
    }

    public class TestParams
    {
        /// <summary>
        /// These nested types are distinct from FentaTra.Filter and FentaTra.TerminationMode, and
        /// inside TestParams the short names resolve to them.
        /// </summary>
        public enum Filter
        {
            Filter_C
        }

        public enum TerminationMode
        {
            /// <summary>
            /// This member is 0 here, while FentaTra.TerminationMode.TermMode_600_Ohms is 5.
            /// </summary>
            TermMode_600_Ohms
        }
    }

    public interface IFileExporter
    {
    }
}

namespace FentaTra.SKDevices
{
    /// <summary>
    /// Script format versions; version 6 keeps the filters in the V2 fields.
    /// </summary>
    public enum SKVersion
    {
        SK15Version = 5,
        SK20Version = 6
    }
}

namespace FentaTra.Interop
{
    public enum ImpNoiseDuration
    {
    }

    public enum ImpDisplayMode
    {
        ImpDisplay_Count
    }
}
