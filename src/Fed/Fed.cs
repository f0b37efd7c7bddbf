/*
 * Defines the value types shared by the FED test code. These are per-test settings structs that
 * pair an Included field with pass limits, enums whose members carry EnumDescription labels,
 * service and device type enums, result records, two event delegates, and the exporter and update
 * interfaces. The structs hold data only and contain no logic.
 */
using System;

namespace FentaTra.Fed
{
    //structures -------------------------------------------------------

    public struct LengthTestEntry
    {
        public int   Included;
        public float PassTR_Good;
        public float PassTR_Marginal;
        public float PassTG_Good;
        public float PassTG_Marginal;
        public float PassRG_Good;
        public float PassRG_Marginal;
    }

    public struct TestIncludedEntry
    {
        public int   _Included;
        public float Pass;
    }
    
    public struct ResBalanceEntry
    {
        public int   Included;
        public float PassTG;
        public float PassRG;
        public float pass;
    }

    /// <summary>
    /// Lo and Up bound an accepted range for each pair instead of giving a single pass limit.
    /// </summary>
    public struct CurrentTestEntry
    {
        public int   _Included;
        public float PassTR_Lo;
        public float PassTR_Up;
        public float PassTG_Lo;
        public float PassTG_Up;
        public float PassRG_Lo;
        public float PassRG_Up;
    }

    /// <summary>
    /// Numbering starts at 1, so a default ImpNoiseEntry holds 0 for BlankingTime, which names no
    /// member.
    /// </summary>
    public enum ImpBlankingTime
    {
        [EnumDescription("10ms")]
        ImpBlanking_10ms  = 1,
        [EnumDescription("125ms")]
        ImpBlanking_125ms = 2,
        [EnumDescription("1s")]
        ImpBlanking_1000ms = 3
    }

    /// <summary>
    /// Thresh and Pass each have a marginal counterpart, and Filter, TermMode and BlankingTime take
    /// the enums in this file.
    /// </summary>
    public struct ImpNoiseEntry
    {
        public int                Included;
        public int                Thresh;
        public int                ThreshMarginal;
        public int                Pass;
        public int                PassMarginal;
        public int                Duration;
        public FilterTypeTag      Filter;
        public FedTerminationMode TermMode;
        public ImpBlankingTime    BlankingTime;
    }

    /// <summary>
    /// Values start at 0, so Filter_None8K is the default; Filter_None35M carries the label V35M.
    /// </summary>
    public enum FilterTypeTag
    {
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
    /// TermMode_Bridge is 0 and so is the default for TermMode fields.
    /// </summary>
    public enum FedTerminationMode
    {
        [EnumDescription("Bridge")]
        TermMode_Bridge,
        [EnumDescription("135_Ohms")]
        TermMode_135_Ohms,
        [EnumDescription("120_Ohms")]
        TermMode_120_Ohms,
        [EnumDescription("100_Ohms")]
        TermMode_100_Ohms,
        [EnumDescription("75_Ohms")]
        TermMode_75_Ohms,
        [EnumDescription("600_Ohms")]
        TermMode_600_Ohms,
        /// <summary>
        /// Marks no selection in the views; never stored.
        /// </summary>
        INVALIDVAL = -1
    }

    public enum ImageFormat
    {
        JPG,
        BMP,
        PNG,
        GIF,
        TIF
    }
    
    /// <summary>
    /// Only the first member is numbered and the rest count up, so ADSL is 6, ADSL2_JDSU is 10 and
    /// VDSL2_JDSU_FULL_RANGE is 17.
    /// </summary>
    public enum ServiceType
    {
        SERVICE_POTS = 1,
        SERVICE_56K,
        SERVICE_64K,
        SERVICE_ISDN,
        SERVICE_HDSL,
        ADSL,
        SERVICE_T1,
        SERVICE_E1,
        ADSL2,
        ADSL2_JDSU,
        VDSL2_JDSU,
        ADSL2_JDSU_LOW_TONE_AUTOTEST,
        ADSL2_JDSU_HI_TONE_AUTOTEST,
        VDSL2_JDSU_LOW_TONE_AUTOTEST,
        VDSL2_JDSU_HI_TONE_AUTOTEST,
        ADSL2_JDSU_FULL_RANGE,
        VDSL2_JDSU_FULL_RANGE
    }
    
    /// <summary>
    /// 10 to 13 overlap ServiceType, where the same numbers mean ADSL2_JDSU through
    /// ADSL2_JDSU_HI_TONE_AUTOTEST, so a stored number alone does not say which enum applies.
    /// </summary>
    public enum ServiceTypeFED3M_III
    {
        VDSL2_8  = 10,
        VDSL2_12 = 11,
        VDSL2_17 = 12,
        VDSL2_30 = 13
    }

    /// <summary>
    /// FedNone is 0, so an unset FedType reads as FedNone.
    /// </summary>
    public enum FedType
    {
        FedNone,
        FedMilalio,
        Fed3M_II,
        FedJDSU_IIB,
        Fed3M_III
    }

    public struct Header
    {
        public int      _isInactiveLine;
        public string   _name;
        public int      _version;
        public DateTime _dateTime;
    }

    public struct VoltageEntry
    {
        public int   Included;
        public float AcHazard;
        public float AcPass;
        public float DcPass_Lo;
        public float DcPass_Up;
    }

    public struct NoisePiEntry
    {
        public int                isIncluded;
        public FilterTypeTag      FilterType;
        public FedTerminationMode TermMode;
        public float              pass;
        public float              passMarginal;
    }

    public struct CableTestEntry
    {
        public int   Included;
        public float PassTR;
        public float PassTG;
        public float PassRG;
    }

    /// <summary>
    /// Pairs a measured value with its AutoTestState.
    /// </summary>
    public struct TestRecord
    {
        public AutoTestState _State;
        public float         _Value;
    }

    /// <summary>
    /// Holds one TestRecord for the AC reading and one for the DC reading.
    /// </summary>
    public struct VoltageRecord
    {
        public TestRecord _ACVolts;
        public TestRecord _DCVolts;
    }

    /// <summary>
    /// Starts at 1, so default(TestTypeCode) names no member.
    /// </summary>
    public enum TestTypeCode
    {
        AC = 1,
        DC = 2,
        Reverse = 3,
        Normal = 4,
        V_Comp = 5
    }

    public delegate void CancelCommandEventHandler(object sender, CancelCommandEventArgs args);

    public delegate void CommandEventHandler(object sender, CommandEventArgs args);

    /// <summary>
    /// Columns are added one call at a time as floats or Included values, then Export takes the
    /// target path and returns a string.
    /// </summary>
    public interface IBinaryExporter : IFileExporter
    {
        void AddColumnFloat(float value);
        void AddIncluded(int include);
        string Export(string exportPath);
    }

    /// <summary>
    /// Same pattern for text: columns and line breaks are appended in order before Export.
    /// </summary>
    public interface ICSVExporter : IFileExporter
    {
        void AddColumn(string value);
        void AddLineBreak();
        string Export(string exportPath);
    }

    public interface IUpdate
    {
        void Update();
    }
}
