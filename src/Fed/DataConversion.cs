/*
 * Converts a cable velocity of propagation between the VpUnit units with fixed factors, and maps
 * three measured readings to localized verdict strings by threshold bands. The factors are built
 * from 300 km per ms for the speed of light and 3.2736 feet per metre. 982.08 is 300 * 3.2736, and
 * 0.30547409579667645 is 1 / 3.2736, so a conversion and its reverse use matching factors. The
 * verdict methods test bands in ascending order and return the first match, and each reads its
 * text through StringManager.
 */
namespace FentaTra.Fed
{
    public static class DataConversion
    {
        /// <summary>
        /// A nested switch picks the factor from the source unit, then from the destination unit.
        /// Example: 0.63 PercentC gives 189 KmPerMSec, 618710.4 FeetPerMSec or 94.5 mPerUSecDiv2.
        /// The same unit on both sides returns the input unchanged.
        /// </summary>
        public static double ConvertCableVp(double srcCableVp, VpUnit srcVpUnit, VpUnit dstVpUnit)
        {
            // Any source or destination not named in these cases breaks out of the switch and
            // falls through to the final return, which hands back the input unconverted.
            switch (srcVpUnit)
            {
                case VpUnit.PercentC:
                {
                    switch (dstVpUnit)
                    {
                        case VpUnit.PercentC:
                            return srcCableVp;
                        case VpUnit.KmPerMSec:
                            return 300.0 * srcCableVp;
                        case VpUnit.MetersPerMSec:
                            return 300000.0 * srcCableVp;
                        case VpUnit.KFtPerMSec:
                            return 982.08 * srcCableVp;
                        case VpUnit.FeetPerMSec:
                            return 982080.0 * srcCableVp;
                        case VpUnit.mPerUSecDiv2:
                            // mPerUSecDiv2 is always half of the KmPerMSec figure, because 1 km
                            // per ms equals 1 m per µs. So 0.63 gives 189 / 2 = 94.5.
                            return 300.0 * srcCableVp / 2.0;
                        case VpUnit.FtPerUSec:
                            return 982.08 * srcCableVp;
                    }
                    break;
                }
                case VpUnit.KmPerMSec:
                {
                    switch (dstVpUnit)
                    {
                        case VpUnit.PercentC:
                            return srcCableVp / 300.0;
                        case VpUnit.KmPerMSec:
                            return srcCableVp;
                        case VpUnit.MetersPerMSec:
                            return srcCableVp * 1000.0;
                        case VpUnit.KFtPerMSec:
                            // KFtPerMSec and FtPerUSec are numerically the same unit, because 1000
                            // ft per 1000 µs is 1 ft per µs. Both therefore take the same 3.2736
                            // factor.
                            return 3.2736 * srcCableVp;
                        case VpUnit.FeetPerMSec:
                            return 3273.6 * srcCableVp;
                        case VpUnit.mPerUSecDiv2:
                            return srcCableVp / 2.0;
                        case VpUnit.FtPerUSec:
                            return 3.2736 * srcCableVp;
                    }
                    break;
                }
                case VpUnit.MetersPerMSec:
                {
                    switch (dstVpUnit)
                    {
                        case VpUnit.PercentC:
                            return srcCableVp / 300000.0;
                        case VpUnit.KmPerMSec:
                            return srcCableVp / 1000.0;
                        case VpUnit.MetersPerMSec:
                            return srcCableVp;
                        case VpUnit.KFtPerMSec:
                            return 0.0032736 * srcCableVp;
                        case VpUnit.FeetPerMSec:
                            return 3.2736 * srcCableVp;
                        case VpUnit.mPerUSecDiv2:
                            return srcCableVp / 1000.0 / 2.0;
                        case VpUnit.FtPerUSec:
                            return 0.0032736 * srcCableVp;
                    }
                    break;
                }
                case VpUnit.KFtPerMSec:
                {
                    switch (dstVpUnit)
                    {
                        case VpUnit.PercentC:
                            return srcCableVp / 982.08;
                        case VpUnit.KmPerMSec:
                            // Dividing by 3.2736 turns thousands of feet into kilometres. Example:
                            // 618.71 KFtPerMSec becomes about 189 KmPerMSec.
                            return 0.30547409579667645 * srcCableVp;
                        case VpUnit.MetersPerMSec:
                            return 305.4740957966764 * srcCableVp;
                        case VpUnit.KFtPerMSec:
                            return srcCableVp;
                        case VpUnit.FeetPerMSec:
                            return srcCableVp * 1000.0;
                        case VpUnit.mPerUSecDiv2:
                            return 0.30547409579667645 * srcCableVp / 2.0;
                        case VpUnit.FtPerUSec:
                            // The input passes through unchanged because a thousand feet per
                            // millisecond is the same rate as a foot per microsecond.
                            return srcCableVp;
                    }
                    break;
                }
                case VpUnit.FeetPerMSec:
                {
                    switch (dstVpUnit)
                    {
                        case VpUnit.PercentC:
                            return srcCableVp / 982080.0;
                        case VpUnit.KmPerMSec:
                            return 0.00030547409579667644 * srcCableVp;
                        case VpUnit.MetersPerMSec:
                            return 0.30547409579667645 * srcCableVp;
                        case VpUnit.KFtPerMSec:
                            return srcCableVp / 1000.0;
                        case VpUnit.FeetPerMSec:
                            return srcCableVp;
                        case VpUnit.FtPerUSec:
                            return srcCableVp / 1000.0;
                        case VpUnit.mPerUSecDiv2:
                            return 0.00030547409579667644 * srcCableVp / 2.0;
                    }
                    break;
                }
                case VpUnit.FtPerUSec:
                {
                    switch (dstVpUnit)
                    {
                        case VpUnit.PercentC:
                            return srcCableVp / 982.08;
                        case VpUnit.KmPerMSec:
                            return 0.30547409579667645 * srcCableVp;
                        case VpUnit.MetersPerMSec:
                            return 305.47409579667647 * srcCableVp;
                        case VpUnit.KFtPerMSec:
                            return srcCableVp;
                        case VpUnit.FeetPerMSec:
                            return srcCableVp * 1000.0;
                        case VpUnit.FtPerUSec:
                            return srcCableVp;
                        case VpUnit.mPerUSecDiv2:
                            return 0.30547409579667645 * srcCableVp / 2.0;
                    }
                    break;
                }
                case VpUnit.mPerUSecDiv2:
                {
                    // The halved unit is doubled once here to get back to the km-per-ms rate.
                    // Every destination below then scales that figure, except the identity case,
                    // which returns the original input.
                    double vpx2 = srcCableVp * 2.0;
                    switch (dstVpUnit)
                    {
                        case VpUnit.PercentC:
                            return vpx2 / 300.0;
                        case VpUnit.KmPerMSec:
                            return vpx2;
                        case VpUnit.MetersPerMSec:
                            return vpx2 * 1000.0;
                        case VpUnit.KFtPerMSec:
                            return 3.2736 * vpx2;
                        case VpUnit.FeetPerMSec:
                            return 3273.6 * vpx2;
                        case VpUnit.mPerUSecDiv2:
                            return srcCableVp;
                        case VpUnit.FtPerUSec:
                            return 3.2736 * vpx2;
                    }
                    break;
                }
            }
            // This is reached only when a unit pair has no case above. The caller gets the source
            // value back, with no error.
            return srcCableVp;
        }

        /// <summary>
        /// The bands are closed at the top: 14 falls in the first band and 44 in the second. A
        /// negative value lands in the first band. Anything above 95, or NaN, fails every test and
        /// returns the fail text.
        /// </summary>
        public static string VipDcv_TR_Txt(float fValue)
        {
            // The later lower-bound checks repeat what the earlier returns already guarantee. They
            // only make each band read as a full range.
            if (fValue <= 14)
                return StringManager.GetString("IDS_SD_CROSSED_BATTERY");
            if ((fValue > 14) && (fValue <= 44))
                return StringManager.GetString("IDS_SD_GOOD_BATTERY");
            if ((fValue > 44) && (fValue <= 55))
                return StringManager.GetString("IDS_SD_CROSS_REG_BATT");
            if ((fValue > 55) && (fValue <= 70))
                return StringManager.GetString("IDS_SD_POSS_REG_PAIR");
            if ((fValue > 70) && (fValue <= 95))
                return StringManager.GetString("IDS_SD_DSL_ALERT");

            return StringManager.GetString("IDS_SD_FAIL");
        }

        /// <summary>
        /// Only values at or below 14 fail. Every other value, including NaN, because NaN &lt;= 14
        /// is false, returns the pass text.
        /// </summary>
        public static string VipDcv_TG_Txt(float fValue)
        {
            if (fValue <= 14)
            {
                return StringManager.GetString("IDS_SD_FAILED_CROSS_BATT");
            }
            return StringManager.GetString("IDS_SCRIPT_PASS");
        }

        /// <summary>
        /// This follows the same band scheme as the TR reading, but the second band ends at 45, not
        /// 44. So 44.5 counts as good here, while the TR method calls it a cross-reg result.
        /// </summary>
        public static string VipDcv_RG_Txt(float fValue)
        {
            if (fValue <= 14)
                return StringManager.GetString("IDS_SD_IPR_FAIL_WPR_GOOD");
            if ((fValue > 14) && (fValue <= 45))
                return StringManager.GetString("IDS_SD_GOOD_BATTERY");
            if ((fValue > 45) && (fValue <= 55))
                return StringManager.GetString("IDS_SD_CROSS_REG_FAULT");
            if ((fValue > 55) && (fValue <= 70))
                return StringManager.GetString("IDS_SD_POSS_REG_PAIR");
            if ((fValue > 70) && (fValue <= 95))
                return StringManager.GetString("IDS_SD_DSL_ALERT");

            return StringManager.GetString("IDS_SD_FAIL");
        }
    }
}
