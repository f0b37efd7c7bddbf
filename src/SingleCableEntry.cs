/*
 * Holds one cable's properties (name, diameter, material, resistivity with its unit, reference
 * temperature with its unit, resistivity coefficient, propagation velocity with its unit, and a
 * selection bit mask), fills them from one comma separated line and writes them back out in the
 * same order. The string constructor starts from the default values and overwrites fields by
 * position. ToString emits the same positions, so its output can be fed back into the string
 * constructor. ConvertCableResistivity re-expresses a resistivity in any of four units, and
 * IsRflSelected and IsTdrSelected test single bits of the selection mask.
 */
using System;
using System.Globalization;

namespace FentaTra
{
    /////////////////////////////////////////////////////////////////////
    //
    //  Class: SingleCableEntry implementation
    //
    /////////////////////////////////////////////////////////////////////
	public class SingleCableEntry
    {
        /// <summary>
        /// One foot expressed in meters. It converts between per-foot and per-meter resistivity
        /// units in ConvertCableResistivity.
        /// </summary>
        private static float FT_METER_CONVERSION_FACTOR = 0.3048f;  /* value in meters */

        private string cableName;
        private string cableDia;
        private CableMaterial cableMaterial;
        private float cableResistivity;
        private ResistivityUnit cableResistivityUnit;
        private float cableResistivityTemp;
        private TempUnit cableResistivityTempUnit;
        private float cableResistivityCoefficient;
        private float cableVp;
        private VpUnit cableVpUnit;
        /// <summary>
        /// A bit mask built from the flag constants below. A value of 0 means no bit is set, and
        /// ToString then leaves the field out.
        /// </summary>
        private int cableSelectionFlag;

        /// <summary>
        /// The flags are distinct powers of two so they can be combined with OR. For example 1 | 2
        /// = 3 marks both RFL and TDR, and either test below then returns true.
        /// </summary>
        public static int flagSelectRFL = 1;
        public static int flagSelectTDR = 2;
        public static int flagCustomTDR = 4;
        public static int flagSelectRDC = 8;
        public static int flagSelectMultiCable = 16;

        /////////////////////////////////////////////////////////////////////
        //  Construction/Destruction
        /////////////////////////////////////////////////////////////////////
        public SingleCableEntry()
        {
            // Defaults stay in effect for any field a parsed line leaves out, because the string
            // constructor only overwrites fields it finds. The string constructor chains to this
            // one to get them.
            cableName = StringManager.GetString("IDS_SD_UNKNOWN");
            cableDia = StringManager.GetString("IDS_SD_UNKNOWN");
            cableMaterial = CableMaterial.Copper_Cu;
            cableResistivity = 26.344f;
            cableResistivityUnit = ResistivityUnit.OhmsPerKFt;
            cableResistivityTemp = 68.0f;
            cableResistivityTempUnit = TempUnit.Fahrenheit;
            cableResistivityCoefficient = 0.002183f;
            cableVp = 0.7f;
            cableVpUnit = VpUnit.PercentC;
            cableSelectionFlag = 0;
        }

        /////////////////////////////////////////////////////////////////////
        /////////////////////////////////////////////////////////////////////
        public string CableFullName()
        {
            // Joins diameter, material description and name with single spaces, in that order.
            return cableDia + " " + EnumDescription.GetDescription(cableMaterial) + " " + cableName;
        }

        public string CableName
        {
            get { return cableName; }
            set { cableName = value; }
        }

        public string CableDia
        {
            get { return cableDia; }
            set { cableDia = value; }
        }

        public CableMaterial CableMaterial
        {
            get { return cableMaterial; }
            set { cableMaterial = value; }
        }

        public float CableResistivity
        {
            get { return cableResistivity; }
            set { cableResistivity = value; }
        }
        /// <summary>
        /// Converts in two kinds of step. Ohms-per-length and length-per-ohm units are reciprocals,
        /// with a factor of 1000 between the per-kilo and per-unit forms. Feet and meters differ by
        /// the conversion factor. For example, 26.344 Ohms/kft becomes 26.344 / 0.3048 ≈ 86.43
        /// Ohms/km, or 1000 / 26.344 ≈ 37.96 ft/Ohm.
        /// </summary>
        public static float ConvertCableResistivity(float srcCableResistivity, ResistivityUnit srcResistivityUnit, ResistivityUnit dstResistivityUnit ) 
        {
            // Zero and negative values skip every conversion and come back unchanged, so the
            // reciprocal branches never divide by zero.
            if (srcCableResistivity > 0)
            {
                switch (srcResistivityUnit)
                {
                    case ResistivityUnit.OhmsPerKFt:
                        switch (dstResistivityUnit)
                        {
                            case ResistivityUnit.OhmsPerKFt:
                                return (srcCableResistivity);
                            case ResistivityUnit.OhmsPerKm:
                                // A kilometer holds 1 / 0.3048 ≈ 3.28 kilofeet, so the resistance
                                // per kilometer is larger by that factor.
                                return (srcCableResistivity/FT_METER_CONVERSION_FACTOR);
                            case ResistivityUnit.FtPerOhms:
                                return ((1.0f / srcCableResistivity) * 1000);
                            case ResistivityUnit.MPerOhms:
                                // 1000 / R gives feet per ohm, and the multiplication turns feet
                                // into meters.
                                return ((1.0f / srcCableResistivity) * 1000 * FT_METER_CONVERSION_FACTOR);
                        }
                        break;
                    case ResistivityUnit.OhmsPerKm:
                        switch (dstResistivityUnit)
                        {
                            case ResistivityUnit.OhmsPerKFt:
                                return (srcCableResistivity * FT_METER_CONVERSION_FACTOR);
                            case ResistivityUnit.OhmsPerKm:
                                return (srcCableResistivity);
                            case ResistivityUnit.FtPerOhms:
                                return ((1.0f / srcCableResistivity) * 1000 / FT_METER_CONVERSION_FACTOR);
                            case ResistivityUnit.MPerOhms:
                                return ((1.0f / srcCableResistivity) * 1000);
                        }
                        break;
                    case ResistivityUnit.FtPerOhms:
                        switch (dstResistivityUnit)
                        {
                            case ResistivityUnit.OhmsPerKFt:
                                return ((1.0f / srcCableResistivity) * 1000);
                            case ResistivityUnit.OhmsPerKm:
                                return ((1.0f / srcCableResistivity) * 1000 / FT_METER_CONVERSION_FACTOR);
                            case ResistivityUnit.FtPerOhms:
                                return (srcCableResistivity);
                            case ResistivityUnit.MPerOhms:
                                // Both units are already length per ohm, so only the foot-to-meter
                                // factor applies.
                                return ((srcCableResistivity * FT_METER_CONVERSION_FACTOR));
                        }
                        break;
                    case ResistivityUnit.MPerOhms:
                        switch (dstResistivityUnit)
                        {
                            case ResistivityUnit.OhmsPerKFt:
                                return ((1.0f / srcCableResistivity) * 1000 * FT_METER_CONVERSION_FACTOR);
                            case ResistivityUnit.OhmsPerKm:
                                return ((1.0f / srcCableResistivity) * 1000);
                            case ResistivityUnit.FtPerOhms:
                                return ((srcCableResistivity / FT_METER_CONVERSION_FACTOR));
                            case ResistivityUnit.MPerOhms:
                                return (srcCableResistivity);
                        }
                        break;
                }
            }
            // Also reached when no case matches the source and destination pair, in which case the
            // input is returned as given.
            return srcCableResistivity;
        }

        
        /// <summary>
        /// Converts from the unit stored in this entry. The stored value and unit are left
        /// unchanged.
        /// </summary>
        public float ConvertCableResistivity(ResistivityUnit dstResistivityUnit)
        {
            return ConvertCableResistivity(cableResistivity, cableResistivityUnit, dstResistivityUnit);
        }
        
        public ResistivityUnit CableResistivityUnit
        {
            get { return cableResistivityUnit; }
            set { cableResistivityUnit = value; }
        }

        public float CableResistivityTemp
        {
            get { return cableResistivityTemp; }
            set { cableResistivityTemp = value; }
        }

        public TempUnit CableResistivityTempUnit
        {
            get { return cableResistivityTempUnit; }
            set { cableResistivityTempUnit = value; }
        }

        public float CableResistivityCoefficient
        {
            get { return cableResistivityCoefficient; }
            set { cableResistivityCoefficient = value; }
        }

        public float CableVp
        {
            get { return cableVp; }
            set { cableVp = value; }
        }

        public VpUnit CableVpUnit
        {
            get { return cableVpUnit; }
            set { cableVpUnit = value; }
        }

        public int CableSelectionFlag
        {
            get { return cableSelectionFlag; }
            set { cableSelectionFlag = value; }
        }

        public bool IsRflSelected()
        { 
            // Masks out every other bit, so the result depends only on the RFL bit, whatever else
            // the mask holds.
            return (cableSelectionFlag & flagSelectRFL) == flagSelectRFL;
        }
        public bool IsTdrSelected()
        {
            return (cableSelectionFlag & flagSelectTDR) == flagSelectTDR;  
        } 

        /////////////////////////////////////////////////////////////////////
        //  Construction from a comma separated line
        /////////////////////////////////////////////////////////////////////
        public SingleCableEntry(String data) : this()
        {
            // The line is split on every comma with no quoting, so a name or diameter cannot
            // itself contain a comma. Field i maps to position i in the order ToString writes.
            char[] splitChar = { ',' };
            string[] tmparray;

            tmparray = data.Split(splitChar);
            if (tmparray != null)
            {
                for (int i = 0; i < tmparray.Length; i++)
                {
                    // Trimming lets text fields such as " Cu " still match the enum descriptions,
                    // and lets numbers with spaces around them be parsed.
                    tmparray[i] = tmparray[i].Trim();
                }

                if (tmparray.Length > 0)
                {   // cable name
                    // An empty input string splits into one empty element, so the name becomes
                    // empty while every other field keeps its default.
                    cableName = tmparray[0];
                }
                if (tmparray.Length > 1)
                {   // cable dia
                    cableDia = tmparray[1];
                }
                if (tmparray.Length > 2)
                {   // cable material
                    // Each description is compared case-insensitively. If nothing matches, the
                    // material stays at its default (copper), so an unknown material does not
                    // raise an error.
                    if (tmparray[2].Equals(EnumDescription.GetDescription(CableMaterial.Copper_Cu), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableMaterial = CableMaterial.Copper_Cu;
                    }
                    if (tmparray[2].Equals(EnumDescription.GetDescription(CableMaterial.Aluminum_Al), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableMaterial = CableMaterial.Aluminum_Al;
                    }
                    if (tmparray[2].Equals(EnumDescription.GetDescription(CableMaterial.Gold_Au), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableMaterial = CableMaterial.Gold_Au;
                    }
                    if (tmparray[2].Equals(EnumDescription.GetDescription(CableMaterial.Silver_Ag), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableMaterial = CableMaterial.Silver_Ag;
                    }
                }
                if (tmparray.Length > 3)
                {   // cable resistivity
                    // Parsed with the invariant culture, so the decimal mark must be '.'. An empty
                    // or non-numeric field makes Convert.ToSingle throw, and the exception leaves
                    // the constructor.
                    cableResistivity = Convert.ToSingle(tmparray[3], CultureInfo.InvariantCulture.NumberFormat);
                }
                if (tmparray.Length > 4)
                {   // cable resistivity unit
                    // The same matching rule as for material applies. Unmatched text keeps
                    // OhmsPerKFt.
                    if (tmparray[4].Equals(EnumDescription.GetDescription(ResistivityUnit.FtPerOhms), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableResistivityUnit = ResistivityUnit.FtPerOhms;
                    }
                    if (tmparray[4].Equals(EnumDescription.GetDescription(ResistivityUnit.MPerOhms), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableResistivityUnit = ResistivityUnit.MPerOhms;
                    }
                    if (tmparray[4].Equals(EnumDescription.GetDescription(ResistivityUnit.OhmsPerKFt), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableResistivityUnit = ResistivityUnit.OhmsPerKFt;
                    }
                    if (tmparray[4].Equals(EnumDescription.GetDescription(ResistivityUnit.OhmsPerKm), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableResistivityUnit = ResistivityUnit.OhmsPerKm;
                    }
                }
                if (tmparray.Length > 5)
                {   // cable resistivity temp
                    cableResistivityTemp = Convert.ToSingle(tmparray[5], CultureInfo.InvariantCulture.NumberFormat);
                }
                if (tmparray.Length > 6)
                {   // cable resistivity temp unit
                    // Only the Fahrenheit and Celcius descriptions are recognized. Anything else
                    // keeps Fahrenheit.
                    if (tmparray[6].Equals(EnumDescription.GetDescription(TempUnit.Fahrenheit), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableResistivityTempUnit = TempUnit.Fahrenheit;
                    }
                    if (tmparray[6].Equals(EnumDescription.GetDescription(TempUnit.Celcius), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableResistivityTempUnit = TempUnit.Celcius;
                    }
                }
                if (tmparray.Length > 7)
                {   // cable resistivity coefficient
                    cableResistivityCoefficient = Convert.ToSingle(tmparray[7], CultureInfo.InvariantCulture.NumberFormat);
                }
                if (tmparray.Length > 8)
                {   // cable Vp
                    cableVp = Convert.ToSingle(tmparray[8], CultureInfo.InvariantCulture.NumberFormat);
                }
                if (tmparray.Length > 9)
                {   // cable Vp Unit
                    // Five Vp units are checked. Unmatched text keeps PercentC.
                    if (tmparray[9].Equals(EnumDescription.GetDescription(VpUnit.PercentC), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableVpUnit = VpUnit.PercentC;
                    }
                    if (tmparray[9].Equals(EnumDescription.GetDescription(VpUnit.FeetPerMSec), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableVpUnit = VpUnit.FeetPerMSec;
                    }
                    if (tmparray[9].Equals(EnumDescription.GetDescription(VpUnit.KFtPerMSec), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableVpUnit = VpUnit.KFtPerMSec;
                    }
                    if (tmparray[9].Equals(EnumDescription.GetDescription(VpUnit.KmPerMSec), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableVpUnit = VpUnit.KmPerMSec;
                    }
                    if (tmparray[9].Equals(EnumDescription.GetDescription(VpUnit.MetersPerMSec), StringComparison.InvariantCultureIgnoreCase))
                    {
                        cableVpUnit = VpUnit.MetersPerMSec;
                    }
                }
                if (tmparray.Length > 10)
                {   // cable selection flag
                    // Unlike the float fields, this is parsed without a culture argument. A line
                    // with only ten fields never reaches here, so the mask stays 0.
                    cableSelectionFlag = Convert.ToInt32(tmparray[10]);
                }
            }
        }

        /////////////////////////////////////////////////////////////////////
        //  Public Methods
        /////////////////////////////////////////////////////////////////////
        public override string ToString()
        {
            // Numbers are written with the invariant culture to match the parsing above. The mask
            // is appended only when it is positive, so a default entry yields ten fields, and
            // parsing those ten fields back gives a mask of 0 again.
            return cableName + "," + cableDia + "," + EnumDescription.GetDescription(cableMaterial) + "," +
                cableResistivity.ToString(CultureInfo.InvariantCulture.NumberFormat) + "," +
                EnumDescription.GetDescription(cableResistivityUnit) + "," +
                cableResistivityTemp.ToString(CultureInfo.InvariantCulture.NumberFormat) + "," +
                EnumDescription.GetDescription(cableResistivityTempUnit) + "," +
                cableResistivityCoefficient.ToString(CultureInfo.InvariantCulture.NumberFormat) + "," +
                cableVp.ToString(CultureInfo.InvariantCulture.NumberFormat) + "," +
                EnumDescription.GetDescription(cableVpUnit) +
                (cableSelectionFlag > 0 ? "," + cableSelectionFlag.ToString() : "");
        }
    }   // class SingleCableEntry
} //namespace FentaTra
