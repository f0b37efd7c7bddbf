/*
 * Round-trip tests for the binary, text and XML record classes. Each test fills a record and
 * writes it with the record's own writer, or builds the bytes by hand with BinaryWriter in the
 * layout the reader expects. It then reads the data back and compares fields and the CSV and text
 * exports. TempFile creates unique paths under the temp folder and lists them. xUnit makes a new
 * instance per test and calls Dispose after it, which deletes that test's files. Test
 * parallelization is disabled for the whole assembly, and several tests here set shared state such
 * as the unit settings and the thread culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using FentaTra;
using FentaTra.DataStructure;
using FentaTra.TV220Record;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FentaTra.Tests
{
    /// <summary>
    /// Each test writes a file in the record's own format, with the record's writer where it has
    /// one, and checks what the record's reader gives back.
    /// </summary>
    public class RecordTests : IDisposable
    {
        /// <summary>
        /// Paths to delete in Dispose. File.Delete ignores a path that does not exist, so a listed
        /// file that was never created is harmless.
        /// </summary>
        private readonly List<string> files = new List<string>();
        /// <summary>
        /// The same moment that the hand-built headers spell as the text field "20210304_050607",
        /// so both kinds of timestamp compare against it.
        /// </summary>
        private static readonly DateTime When = new DateTime(2021, 3, 4, 5, 6, 7);

        private string TempFile(string ext)
        {
            // The "N" format gives 32 hex digits without hyphens, so every call yields a fresh
            // name in the temp folder.
            string name = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);
            files.Add(name);
            return name;
        }

        public void Dispose()
        {
            foreach (string f in files)
                File.Delete(f);
        }

        /// <summary>
        /// A fixed 32-byte ASCII field padded with zero bytes. A string longer than 32 bytes makes
        /// CopyTo throw.
        /// </summary>
        private static byte[] Text32(string s)
        {
            byte[] b = new byte[32];
            Encoding.ASCII.GetBytes(s).CopyTo(b, 0);
            return b;
        }

        [Fact]
        public void AutoTestRecordRoundTripsStatesAndValues()
        {
            var rec = new AutoTestRecord { TestId = "AT1", TestDate = When, ScriptName = "Std" };
            rec.AC_TR_Passed = AutoTestState.TestPassed; rec.ACV_TR = 1.5f;
            rec.AC_TG_Passed = AutoTestState.TestFailed; rec.ACV_TG = 80f;
            rec.LoadCoil_Passed = AutoTestState.TestFailed; rec.NumberOfCoils = 2;
            rec.ImpNoise_Passed = AutoTestState.TestMarginal; rec.NumImpulses = 7;
            rec.BridgeTapState = AutoTestState.TestPassed;
            rec.BridgeTapValue = AutoTestRecord.BridgeTapResult.BridgeTapFound;
            rec.BridgeTapDistance = 1000f;
            // the traces as a saved .atrv holds them
            rec.TdrShortState = rec.TdrLongState = AutoTestState.TestPassed;
            rec.TdrShortVp = 0.66f; rec.TdrShortData[319] = 1234; rec.TdrLongData[5] = 77;
            rec.BridgeTapVp = 0.65f; rec.BridgeTapTraceAvailable = 1; rec.BridgeTapData[3999] = 42;
            string file = TempFile(".atrv");
            // The record's trace buffers are filled at a few indexes, and reading back checks that
            // those indexes land in place.
            rec.WriteAutotestRecordToFile(file);
            // a save that cannot be written is reported
            Assert.ThrowsAny<IOException>(() => rec.WriteAutotestRecordToFile(Path.Combine(file + ".missing", "a.atrv")));

            AutoTestRecord back = AutoTestRecord.ReadAutotestRecordFromFile(file);

            Assert.Equal(("AT1", When, "Std"), (back.TestId, back.TestDate, back.ScriptName));
            Assert.Equal((AutoTestState.TestPassed, 1.5f), (back.AC_TR_Passed, back.ACV_TR));
            Assert.Equal((AutoTestState.TestFailed, 80f), (back.AC_TG_Passed, back.ACV_TG));
            // AC_RG was never set, so it reads back as not performed.
            Assert.Equal(AutoTestState.TestNotPerformed, back.AC_RG_Passed);
            Assert.Equal(2, back.NumberOfCoils);
            Assert.Equal((AutoTestState.TestMarginal, 7), (back.ImpNoise_Passed, back.NumImpulses));
            Assert.Equal(AutoTestRecord.BridgeTapResult.BridgeTapFound, back.BridgeTapValue);
            Assert.Equal(1000f, back.BridgeTapDistance);
            Assert.Equal((0.66f, 1234, 77), (back.TdrShortVp, back.TdrShortData[319], back.TdrLongData[5]));
            Assert.Equal((0.65f, 42), (back.BridgeTapVp, back.BridgeTapData[3999]));
            // With failed states present, the overall status reads false.
            Assert.False(back.OverallTestStatus);
        }

        [Fact]
        public void DatuTestRecordRoundTripsHeaderAndIncludedBlock()
        {
            var rec = new DATUTestRecord { TestId = "D1", TestDate = When, CustomerName = "ACME", MetricFlag = true, NMBF = 0.25f };
            // These string fields are emptied before writing.
            rec.LoginTime = rec.CallerID = rec.TechnicianID = rec.F1Gauge = rec.F2Gauge = "";
            rec.LoopCurrentIncluded = 1;
            rec.LoopCurrentPass = 20f;
            rec.LoopCurrentTRState = AutoTestState.TestPassed;
            rec.LoopCurrentTRValue = 31.5f;
            rec.LeakageIncluded = 1;
            rec.LeakageTRNormalState = AutoTestState.TestFailed;
            rec.LeakageTRNormalValue = 9f;
            rec.LeakageRGReverseState = AutoTestState.TestMarginal;
            rec.LeakageRGReverseValue = 4.5f;
            string file = TempFile(".d2rv");
            rec.WriteDATUTestRecordToFile(file);

            DATUTestRecord back = DATUTestRecord.ReadDATUTestRecordFromFile(file);

            Assert.Equal(("D1", When, "ACME", true, 0.25f), (back.TestId, back.TestDate, back.CustomerName, back.MetricFlag, back.NMBF));
            Assert.Equal((1, 20f, 31.5f), (back.LoopCurrentIncluded, back.LoopCurrentPass, back.LoopCurrentTRValue));
            // A failed state stores no value, so the value stays "not available" (DATA_NA).
            Assert.Equal(AutoTestState.TestFailed, back.LeakageTRNormalState);
            Assert.Equal(-5000000f, back.LeakageTRNormalValue);
            // A marginal state keeps its stored value, unlike the failed state above.
            Assert.Equal((AutoTestState.TestMarginal, 4.5f), (back.LeakageRGReverseState, back.LeakageRGReverseValue));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(2)]
        public void TdrRecordRoundTripsStepTraceWithEvents(int numTraces)
        {
            var rec = new TdrRecord { Version = TdrRecord.TDR_TRACE_VERSION_4, TestId = "T1", TestDate = When, VelocityOfPropagation = 0.66f, X_MaxValue = 3000f, NumTraces = (ushort)numTraces, Num4KTraces = 1, NumTraceEvents = 1 };
            rec.DataUnit = LengthUnit.Mt;
            // The 4K trace is passed as raw bytes, two per point. Byte 20 is the low byte of point
            // 10, so GetData4KPoints(0)[10] reads back 7.
            byte[] trace = new byte[TdrRecord.TdrTrace4KDataPoints * 2];
            trace[20] = 7;
            rec.Set4KDataPoints(0, ref trace);
            // a main trace and one supplementary trace before the 4K trace
            byte[] main = new byte[TdrRecord.TdrTraceDataPoints * 2];
            // Byte 6 is the low byte of point 3, which the exports show as the pair 3 and 99.
            main[6] = 99;
            byte[] sup = new byte[TdrRecord.TdrTraceDataPoints * 2];
            rec.SetDataPoints(ref main);
            rec.SetDataPointsSup1(ref sup);
            rec.DataEvents[0] = new TraceEvents { EventType = TraceEventType.TE_Open, EventLocation = 812.5f };
            string file = TempFile(".tdrv");
            rec.WriteTdrRecordToFile(file);

            TdrRecord back = TdrRecord.ReadTdrTraceFromFile(file);

            Assert.Equal(("T1", When, 0.66f, 3000f, LengthUnit.Mt), (back.TestId, back.TestDate, back.VelocityOfPropagation, back.X_MaxValue, back.DataUnit));
            Assert.Equal(7, back.GetData4KPoints(0)[10]);
            Assert.Equal(1, back.NumTraceEvents);
            Assert.Equal((TraceEventType.TE_Open, 812.5f), (back.DataEvents[0].EventType, back.DataEvents[0].EventLocation));
            // With zero traces the main trace is not part of the exports, so only the two-trace
            // case checks them.
            if (numTraces > 0)
            {
                Assert.Contains("\r\n3,99\r\n", back.CsvString());
                Assert.Matches(@"\n +3 +99\r\n", back.ToString());
            }
        }

        [Fact]
        public void Tv220TdrRecordKeepsItsIPowerAndExportsTheReturnLossInTenths()
        {
            string file = TempFile(".tdrv");
            // The TV220 record comes from the main-window record tests and is written with the
            // same TdrRecord writer.
            MainWindowRecordTests.Tv220Record().WriteTdrRecordToFile(file);

            TdrRecord back = TdrRecord.ReadTdrTraceFromFile(file);

            Assert.Equal(20000f, back.IPower);
            // the splice's stored 235 is 23.5 dB
            Assert.Contains("23.50", back.ToString());
            string csv = back.CsvString();
            Assert.Contains(",23.5\r\n", csv);
            // the event dB limit and the event count each in two cells
            Assert.Matches(@",12\r\n[^\r\n]*,2\r\n", csv);
        }

        [Fact]
        public void SpectralRecordReadsVersion2Header()
        {
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            // Version-2 header: a ushort version, then three 32-byte texts for id, timestamp and
            // serial.
            bw.Write((ushort)2); bw.Write(Text32("SP1")); bw.Write(Text32("20210304_050607")); bw.Write(Text32("SN9"));
            // The test, filter and termination enums, each written as an int.
            bw.Write((int)SkTest.SkSpectralNoise); bw.Write((int)FilterV2.Filter_G2); bw.Write((int)TerminationMode.TermMode_600_Ohms);
            // Two ushort counts followed by further header fields, laid out as the reader expects.
            bw.Write((ushort)2); bw.Write((ushort)2); bw.Write(8000f); bw.Write(4f); bw.Write(4u);
            // The first two floats become Data and the last two become PeakData.
            foreach (float f in new[] { 1f, -80.25f, 3f, 4f }) bw.Write(f);
            string file = TempFile(".spt");
            File.WriteAllBytes(file, ms.ToArray());

            var rec = new SpectralRecord();
            Assert.True(rec.LoadRecord(file));

            Assert.Equal(("SP1", When, "SN9"), (rec.TestId, rec.TestDate, rec.SerialNumber));
            Assert.Equal(("G2", TerminationMode.TermMode_600_Ohms), (rec.FilterV2Text(), rec.TerminationMode));
            Assert.Equal(new[] { 1f, -80.25f }, rec.Data);
            Assert.Equal(new[] { 3f, 4f }, rec.PeakData);
            // the exports list the values the record holds, and its version-2 filter
            Assert.EndsWith("\r\n1,-80.25\r\n", rec.CsvString());
            // The text export right-aligns the values in columns and ends with a rule of '='
            // signs.
            Assert.Matches(@"\r\n {9}1 {5}-80\.25\r\n=+\r\n$", rec.ToString());
            Assert.All(new[] { rec.CsvString(), rec.ToString() }, s => Assert.Matches(@"[ ,]G2\r\n", s));

            // a record cut short in its peak data does not load
            byte[] cut = ms.ToArray();
            // Dropping two bytes cuts into the last peak float. The byte-array overload then
            // returns false instead of throwing.
            Array.Resize(ref cut, cut.Length - 2);
            Assert.False(new SpectralRecord().LoadRecord(cut));
        }

        [Fact]
        public void LoadCoilRecordReadsFixedLayout()
        {
            // The layout is 98 header bytes: texts at offsets 0, 32 and 64, then a ushort coil
            // count at 96. After that come 280 ushort points, the last one at 98 + 279 × 2 = 656.
            byte[] data = new byte[98 + 280 * 2];
            Text32("LC1").CopyTo(data, 0);
            Text32("20210304_050607").CopyTo(data, 32);
            Text32("SN1").CopyTo(data, 64);
            BitConverter.GetBytes((ushort)3).CopyTo(data, 96);
            BitConverter.GetBytes((ushort)4321).CopyTo(data, 98 + 279 * 2);
            string file = TempFile(".lcl");
            File.WriteAllBytes(file, data);

            LoadCoilRecord rec = LoadCoilRecord.ReadLoadCoilFromFile(file);

            Assert.Equal(("LC1", When, "SN1", 3), (rec.TestId, rec.TestDate, rec.SerialNumber, (int)rec.NumCoils));
            Assert.Equal(280, rec.DataPoints.Length);
            Assert.Equal(4321, rec.DataPoints[279]);

            // SaveData writes the same layout back, and LoadData reads it
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            Assert.True(rec.SaveData(ref bw));
            // SaveData must reproduce the hand-built layout byte for byte.
            Assert.Equal(data, ms.ToArray());
            var br = new BinaryReader(new MemoryStream(data));
            var loaded = new LoadCoilRecord();
            Assert.True(loaded.LoadData(ref br));
            Assert.Equal(("LC1", When, "SN1", 4321), (loaded.TestId, loaded.TestDate, loaded.SerialNumber, (int)loaded.DataPoints[279]));
        }

        [Fact]
        public void ImpulseNoiseRecordReadsThresholdsAndPoints()
        {
            SettingsTests.UseUnits(VpUnit.PercentC, dBUnit.dbUnit_dBrn);
            var ms = new MemoryStream();
            var bw = new BinaryWriter(ms);
            // Header: version 2, id, timestamp, then the filter, termination and total impulse
            // count 12 as ints.
            bw.Write((ushort)2); bw.Write(Text32("IMP1")); bw.Write(Text32("20210304_050607"));
            bw.Write((int)FilterV2.Filter_E); bw.Write((int)TerminationMode.TermMode_135_Ohms); bw.Write(12);
            // Threshold count. Each threshold writes a short level, a ushort length, a ushort
            // point count and an int total, then that many pairs of ushort x and int value.
            bw.Write((ushort)2);
            bw.Write((short)-30); bw.Write((ushort)5); bw.Write((ushort)2); bw.Write(12);
            // The two points of the first threshold, (1, 9) and (4, 3). The second threshold, at
            // -20, has none.
            bw.Write((ushort)1); bw.Write(9); bw.Write((ushort)4); bw.Write(3);
            bw.Write((short)-20); bw.Write((ushort)5); bw.Write((ushort)0); bw.Write(0);
            byte[] data = ms.ToArray();
            string file = TempFile(".imp");
            File.WriteAllBytes(file, data);

            ImpulseNoiseRecord rec = ImpulseNoiseRecord.ReadImpulseNoiseDataFromFile(file);

            Assert.Equal(("IMP1", When, 2, 12), (rec.TestId, rec.TestDate, (int)rec.DataVersion, rec.TotalImpulseCount));
            Assert.Equal(("E", "135Ω"), (rec.FilterV2Text(), rec.TerminationModeText(false)));
            Assert.Equal(new short[] { -30, -20 }, rec.ThresholdValues);
            ImpulseNoiseItem first = rec.Items[0];
            Assert.Equal((5, 2, 12), ((int)first.Length, (int)first.Size, first.Total));
            Assert.Equal((4, 3), ((int)first.Items[1].X_Data, first.Items[1].ImpulseValue));
            Assert.Empty(rec.Items[1].Items);
            // Thresholds are shown in dBrn as dBm + 90, as on screen.
            Assert.Contains(",60dBrn\r\n", rec.CsvString());

            // One byte short of the last total, the reader returns null instead of a partial
            // record.
            Array.Resize(ref data, data.Length - 1);
            File.WriteAllBytes(file, data);
            Assert.Null(ImpulseNoiseRecord.ReadImpulseNoiseDataFromFile(file));
        }

        [Fact]
        public void DslRecordRoundTripsSingleRecordWithTrailingFields()
        {
            var rec = new DslRecord { Version = 4, Type = DslRecord.ModemType.ADSL, DateTime = new DateTime(2020, 5, 6, 7, 8, 9, DateTimeKind.Local) };
            rec.BitsPerTone = new double[] { 1, 2, 3 };
            rec.Snr = new double[] { 4, 5, 6 };
            rec.Hlog = new double[] { -7, -8, -9 };
            rec.Qln = new double[] { -10, -11, -12 };
            rec.UpStreamShowtime.LinkRate = 1024;
            rec.DownLineFailure.Crc = 3;
            rec.ModemVersion = "MV1"; rec.VendorId = "VEND"; rec.ModemStatus = "Showtime"; rec.Profile = "17a";
            // The indexer sets each band status slot from 0 up to BandStatusCount.
            for (int i = 0; i < rec.BandStatusCount; i++)
                rec[i] = new DslBandStatusRecord { BandName = "U" + i, SnrMargin = i };
            string file = TempFile(".dsl");
            using (var fs = File.Create(file))
                rec.Write(fs);

            DslRecord back;
            using (var fs = File.OpenRead(file))
                back = new DslRecord(fs, "line");

            // Equals and GetHashCode must agree for the record written and the record read.
            Assert.True(rec.Equals(back));
            Assert.Equal(rec.GetHashCode(), back.GetHashCode());
            Assert.Equal(("Showtime", "17a"), (back.ModemStatus, back.Profile));
            back.ModemStatus = null;
            // Runs GetHashCode with a null ModemStatus to check that it completes without
            // throwing.
            back.GetHashCode();
        }

        [Fact]
        public void Tv220CableRecordRoundTripsCablesAndHidesCurrentSettings()
        {
            var rec = new TV220CableRecord();
            rec.CableList.Add(new TV220Cable("PE 0.4", TV220CableType.GENERIC_CABLE_TYPE, 0.66f, 1.5f));
            rec.CableList.Add(new TV220Cable("Coax", TV220CableType.Coaxial_PE_Foam, 0.82f, 0.25f));
            // a name filling all 32 characters has no terminating NUL
            string fullName = new string('N', 32);
            rec.CableList.Add(new TV220Cable(fullName, TV220CableType.GENERIC_CABLE_TYPE, 0.7f, 1f));
            string file = TempFile(".lst");
            rec.SaveCableRecord(file);

            var back = new TV220CableRecord();
            Assert.True(back.LoadCableRecord(file));
            var fromBytes = new TV220CableRecord();
            byte[] data = File.ReadAllBytes(file);
            // The byte-array overload is checked through the same assertions as the file loader.
            fromBytes.LoadCableRecord(ref data);

            foreach (TV220CableRecord r in new[] { back, fromBytes })
            {
                Assert.Equal(3, r.NumCables);
                TV220Cable c = r.CableList[1];
                Assert.Equal(("Coax", TV220CableType.Coaxial_PE_Foam, 0.82f, 0.25f), (c.CableName, c.CableType, c.CableVp, c.CableLoss));
                Assert.Equal(fullName, r.CableList[2].CableName);
            }
        }

        [Fact]
        public void Tv220EventRepositoryReadsEventsBackUnderAnyCulture()
        {
            string file = TempFile(".xml");
            // Written under the current culture with unit key "U1", then read back under German,
            // whose decimal separator is a comma, so 12.5 must not be read differently.
            new TV220EventRepository(file).Insert(new TV220Event { EventType = TV220EventType.TE_OPEN, EventLocation = 12.5f, ReturnLoss = 3, EventReturnLoss = 4 }, "U1");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var repo = new TV220EventRepository(file);
                TV220Event e = Assert.Single(repo.GetList(null, "U1"));
                Assert.Equal((TV220EventType.TE_OPEN, 12.5f, 3, 4), (e.EventType, e.EventLocation, (int)e.ReturnLoss, (int)e.EventReturnLoss));
                // Looks up 12.7 and finds the event stored at 12.5, so the lookup matches near
                // locations and not only exact values.
                Assert.True(repo.GetEventByLocation(12.7f, "U1"));
                Assert.Empty(repo.GetList(null, "U2"));
                // Unit keys are matched whole: "U" does not find events stored under "U1".
                Assert.Empty(repo.GetList(null, "U"));

                // a marker of the other unit near it is kept
                repo.Insert(new TV220Event { EventLocation = 100f }, "Ft");
                repo.Insert(new TV220Event { EventLocation = 100.2f }, "Mt");
                // Deleting near 100.2 in "Mt" removes only that marker, and the nearby "Ft" one at
                // 100 is kept.
                repo.Delete(100.2f, "Mt");
                Assert.Empty(repo.GetList(null, "Mt"));
                Assert.Single(repo.GetList(null, "Ft"));
            }
            finally
            {
                // Restores the culture even when an assertion fails, so later tests run under the
                // original culture.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SidekickSystemSettingRoundTripsVersion8()
        {
            var set = new SidekickSystemSetting(8) { Volume = 70, SidekickLengthUnit = LengthUnit.Mt, CurPhoneNumber = "5551234", VpUnit = VpUnit.KFtPerMSec };
            set.ImplNoiseParam.CntThreshold[1] = -25;
            set.SystemSettingsV8.LengthMutualCap = 52.5f;
            string file = TempFile(".sks");
            using (var fs = File.Create(file))
                set.SaveSystemSetting(new BinaryWriter(fs));
            // The same bytes feed both readers, the array-based PopulateSystemSetting and the
            // stream-based LoadSystemSetting.
            byte[] data = File.ReadAllBytes(file);

            var fromBytes = new SidekickSystemSetting(8);
            fromBytes.PopulateSystemSetting(ref data);
            var fromStream = new SidekickSystemSetting(8);
            using (var fs = File.OpenRead(file))
                fromStream.LoadSystemSetting(new BinaryReader(fs));

            foreach (SidekickSystemSetting s in new[] { fromBytes, fromStream })
            {
                Assert.True(SidekickSystemSetting.AreEqual(set, s));
                Assert.Equal((70, LengthUnit.Mt, "5551234", VpUnit.KFtPerMSec), ((int)s.Volume, s.SidekickLengthUnit, s.CurPhoneNumber, s.VpUnit));
                Assert.Equal(-25, s.ImplNoiseParam.CntThreshold[1]);
                Assert.Equal(52.5f, s.SystemSettingsV8.LengthMutualCap);
            }
        }

        [Theory]
        [InlineData(".spcv")]
        [InlineData(".spc")]
        public void AutoTestConfigRoundTripsBothLayouts(string ext)
        {
            var cfg = new AutoTestConfig { ScriptName = "Std", StressIncludedInAutotest = true, StressThreshold = 12.5f, ImpNoiseIncludedInAutotest = true, ImpNoiseThresh = -35, ImpNoisePass = 4, AC_PassTR = 1, AC_PassTG = 2, AC_PassRG = 3 };
            string file = TempFile(ext);
            // The path with "2" appended is also listed, so Dispose removes it too if the save
            // left one there.
            files.Add(file + "2");
            cfg.SaveConfig(file);

            var back = new AutoTestConfig();
            // Each run saves and loads the same path, so the extension alone decides which layout
            // is exercised.
            back.LoadConfig(file);

            Assert.True(cfg.Equals(back));
            Assert.Equal(("Std", 12.5f, -35, 4), (back.ScriptName, back.StressThreshold, back.ImpNoiseThresh, back.ImpNoisePass));
            Assert.Equal((1f, 2f, 3f), (back.AC_PassTR, back.AC_PassTG, back.AC_PassRG));
        }
    }
}
