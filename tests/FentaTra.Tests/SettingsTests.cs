using System;
using FentaTra;
using Xunit;

namespace FentaTra.Tests
{
    /// <summary>
    /// The unit rules the records are shown with. The defaults come from the user's settings file,
    /// so each test sets the ones it depends on.
    /// </summary>
    public class SettingsTests
    {
        internal static void UseUnits(VpUnit vp, dBUnit db = dBUnit.dbUnit_dBm, LengthUnit len = LengthUnit.Ft)
        {
            // The first read loads the settings file; setting afterwards keeps it from overriding.
            _ = SidekickDesktopSettings.DefaultVpUnit;
            SidekickDesktopSettings.DefaultVpUnit = vp;
            SidekickDesktopSettings.DefaultDBUnit = db;
            SidekickDesktopSettings.DefaultLengthUnit = len;
            SidekickDesktopSettings.DefaultTempUnit = TempUnit.Fahrenheit;
        }

        [Theory]
        [InlineData(VpUnit.PercentC)]
        [InlineData(VpUnit.KmPerMSec)]
        [InlineData(VpUnit.FeetPerMSec)]
        [InlineData(VpUnit.mPerUSecDiv2)]
        public void BridgeTapLengthDoesNotDependOnTheVpUnit(VpUnit unit)
        {
            UseUnits(VpUnit.PercentC);
            var rec = new AutoTestRecord { Vp = 0.66, BridgeTapVp = 0.70f, BridgeTapDistance = 1000f, BridgeTapValue = AutoTestRecord.BridgeTapResult.BridgeTapFound };
            UseUnits(unit);

            // Measured at 0.70, shown at 0.66: 1000 / 0.70 * 0.66 = 943 ft.
            Assert.StartsWith("943 ", rec.GetBridgeTapLengthString());
        }

        [Fact]
        public void LengthAndTemperatureFollowTheDefaultUnits()
        {
            UseUnits(VpUnit.PercentC, len: LengthUnit.Mt);

            Assert.Equal(762, SidekickDesktopSettings.ConvertFromLength(2500, LengthUnit.Ft), 6);
            Assert.StartsWith("2.50", SidekickDesktopSettings.ConvertDistance(2500.0, LengthUnit.Mt, " "));
            Assert.Equal(1.0 / 0.3048, SidekickDesktopSettings.ConvertMeterToFeet(1.0), 9);
            Assert.Equal(100, SidekickDesktopSettings.ConvertToTemperature(212.0, TempUnit.Celcius), 9);
            Assert.Equal(-40, SidekickDesktopSettings.ConvertFromTemperature(-40.0, TempUnit.Celcius), 9);
            // 20 F is about -6.7 C, which a uint cannot hold
            Assert.Throws<OverflowException>(() => SidekickDesktopSettings.ConvertToTemperature(20u, TempUnit.Celcius));
            // Distances in ns at 0.66 of c: 100 ns gives 19.79 m.
            Assert.Equal(19.786, SidekickDesktopSettings.ConvertNsToDist(100, 0.66, LengthUnit.Mt), 3);
        }

        [Theory]
        [InlineData(AutoTestState.TestNotPerformed, null)]
        [InlineData(AutoTestState.UndefinedState, null)]
        [InlineData(AutoTestState.TestPassed, "IDS_SCRIPT_PASS")]
        [InlineData(AutoTestState.TestFailed, "IDS_SD_FAIL")]
        [InlineData(AutoTestState.TestMarginal, "IDS_MARGINAL")]
        [InlineData((AutoTestState)7, "IDS_SD_UNKNOWN")]
        public void AutoTestStateTextComesFromItsStringId(AutoTestState state, string id)
        {
            Assert.Equal(id == null ? "" : StringManager.GetString(id), Utility.AutoTestStateText(state));
        }
    }
}
