/*
 * Holds a Vp value and two capacitances in fixed internal units: Vp as a percent and each
 * capacitance per mile. Each get and set converts to or from the user's display units through
 * SidekickDesktopSettings. It also formats a resistance with a suffix from Ω to GΩ.
 */
using System;

namespace FentaTra.Fed
{
    public class WirePropertyComputation : ViewModelBase
    {
        public const float DATA_NA = -5000000.0f;

        private double VpPercent = 0.70f;
        private double TGRGCapPerMile = 125.0f;
        private double TRCapPerMile = 83.0f;

        public double Vp
        {
            get
            {
                return SidekickDesktopSettings.ConvertFromVp(VpPercent, VpUnit.PercentC);
            }
            set
            {
                VpPercent = SidekickDesktopSettings.ConvertToVp(value, VpUnit.PercentC);
                RaisePropertyChangedEvent("Vp");
            }
        }

        public double TGRGCapacitance
        {
            get
            {
                // The per-mile value is returned as is when the default length unit is feet and
                // converted to per km for any other unit. The setter does the reverse, so the
                // stored value stays per mile.
                if (SidekickDesktopSettings.DefaultLengthUnit != LengthUnit.Ft)
                {
                    return SidekickDesktopSettings.ConvertCapPerMileToPerKm(TGRGCapPerMile);
                }
                else
                {
                    return TGRGCapPerMile;
                }
            }
            // Neither capacitance setter raises PropertyChanged.
            set
            {
                TGRGCapPerMile = SidekickDesktopSettings.DefaultLengthUnit == LengthUnit.Ft ? value : SidekickDesktopSettings.ConvertCapPerKmToPerMile(value);
            }
        }

        public double TRCapacitance
        {
            get
            {
                if (SidekickDesktopSettings.DefaultLengthUnit != LengthUnit.Ft)
                {
                    return SidekickDesktopSettings.ConvertCapPerMileToPerKm(TRCapPerMile);
                }
                else
                {
                    return TRCapPerMile;
                }
            }
            set
            {
                TRCapPerMile = SidekickDesktopSettings.DefaultLengthUnit == LengthUnit.Ft ? value : SidekickDesktopSettings.ConvertCapPerKmToPerMile(value);
            }
        }

        /// <summary>
        /// Capacitance arguments are stored as per mile, matching the PerMile names, whatever the
        /// default length unit.
        /// </summary>
        public WirePropertyComputation(double vp, double tgrgCapPerMile, double trCapPerMile)
        {
            // vp is stored directly as the internal percent value, without the conversion the Vp
            // setter applies.
            this.VpPercent = vp;
            this.TGRGCapPerMile = tgrgCapPerMile;
            this.TRCapPerMile = trCapPerMile;
        }

        /// <summary>
        /// Divides by 1000 while the value exceeds 1000, stopping at GΩ, and picks the suffix from
        /// the number of divisions. 2,500,000 becomes 2.5 after two divisions, giving "2.5 MΩ".
        /// Exactly 1000 is not divided and gives "1000.0 Ω", and zero or negative values stay in Ω.
        /// </summary>
        public string GetDisplayStringForResistance(float value)
        {
            String[] suffix = { "Ω", "kΩ", "MΩ", "GΩ" };
            int magnitude = 0;
            string rtnVal = string.Empty;

            string leadingString = "";
            float f = value;

            while (f > 1000 && magnitude < suffix.Length - 1)
            {
                magnitude++;
                f /= 1000;
            }

            if (magnitude == 0) rtnVal = string.Format("{0}{1:0.0}", leadingString, f);
            else if (magnitude == 1) rtnVal = string.Format("{0}{1:#}", leadingString, f);
            else if (magnitude == 2) rtnVal = string.Format("{0}{1:0.0}", leadingString, f);
            else rtnVal = string.Format("{0}{1:0.0}", leadingString, f);

            // Values of 1000 GΩ or more stay at magnitude 3 and are shown in GΩ.
            rtnVal += " " + suffix[magnitude];
            return rtnVal;
        }
    }
}
