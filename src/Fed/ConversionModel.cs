/*
 * Holds process-wide cable constants and turns a value read from a file into a length in feet: the
 * value is divided by a capacitance per mile and multiplied by 5280 feet per mile. The
 * one-argument length methods read the static per-mile fields, so setting TRCapacitance or
 * TGRGCapacitance changes every later result. The two-argument overloads take the per-mile figure
 * from the caller instead.
 */
namespace FentaTra.Fed
{
    public class ConversionModel
    {
        private static double _TGRGCapPerMile = 112.0;
        private static double _VpPercent = 0.6299999952316284;
        private static double _TRCapPerMile = 83.0;

        public static double Vp
        {
            get { return SidekickDesktopSettings.ConvertFromVp(_VpPercent, VpUnit.PercentC); }
            set { _VpPercent = SidekickDesktopSettings.ConvertToVp(value, VpUnit.PercentC); }
        }
        public static double TGRGCapacitance
        {
            get { return _TGRGCapPerMile; }
            set 
            {
                _TGRGCapPerMile = value; 
            } 
        }

        public static double TRCapacitance
        {
            get { return _TRCapPerMile; }
            set
            {
                _TRCapPerMile = value;
            }
        }

        public static float SetTRLengthInFeet(float valueFromFile)
        {
            // Example: a value of 41.5 with the default 83 per mile gives 41.5 * 5280 / 83 = 2640
            // feet. A per-mile value of zero gives infinity or NaN in float arithmetic, not an
            // exception.
            return (valueFromFile * 5280) / (float)_TRCapPerMile;
        }

        public static float SetTGRGLengthInFeet(float valueFromFile)
        {
            return (valueFromFile * 5280) / (float)_TGRGCapPerMile;
        }


        public static float SetTRLengthInFeet(float valueFromFile,float trCapPerMile)
        {
            return (valueFromFile * 5280) / (float)trCapPerMile;
        }

        public static float SetTGRGLengthInFeet(float valueFromFile,float tgrgCapPerMile)
        {
            return (valueFromFile * 5280) / (float)tgrgCapPerMile;
        }
    }
}
