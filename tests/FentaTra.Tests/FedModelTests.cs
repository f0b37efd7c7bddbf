using System;
using System.IO;
using System.Linq;
using System.Text;
using FentaTra.Fed;
using Xunit;

namespace FentaTra.Tests
{
    // Both FED files are written here in the layout their repositories read: fixed-width ASCII
    // header fields, then little-endian Int32 flags or states, each followed by its values.
    public class FedModelTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fed-" + Guid.NewGuid().ToString("N"));

        public FedModelTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static void Text(BinaryWriter w, string s)
        {
            w.Write(Encoding.ASCII.GetBytes(s.PadRight(32, '\0')));
        }

        private string Write(string name, Action<BinaryWriter> body)
        {
            string path = Path.Combine(dir, name);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                body(w);
            }
            return path;
        }

        [Fact]
        public void TestRecordFillsHeaderRecordAndWidebandLists()
        {
            string path = Write("line1.fatrv", w =>
            {
                Text(w, "T-17");
                Text(w, "20240115_103000");
                Text(w, "Script A");
                w.Write(1); w.Write(48f);                        // TR AC volts, passed
                w.Write(0);                                      // TG AC volts, failed: no value
                w.Write(2); w.Write(3f);                         // RG AC volts, marginal
                for (int i = 0; i < 3; i++) w.Write(0);          // the DC voltages
                for (int i = 0; i < 17; i++) w.Write(0);         // resistance .. resistive balance
                w.Write(1); w.Write(2);                          // wideband loss: passed, 2 pairs
                w.Write(-3f); w.Write(100000f);
                w.Write(-6f); w.Write(200000f);
                w.Write(0); w.Write(0);                          // FED type, service type
                w.Write(0); w.Write(0);                          // impulse noise good, margin
            });

            FedAutoTestModelView model = new FedAutoTestModelView(path);
            model.DisplayHeader();
            model.DisplayFedAutoTest();

            Assert.Equal(3, model.FedHeaderList.Count);
            Assert.Contains("T-17", model.FedHeaderList[0].FedTestName);
            Assert.Contains("Script A", model.FedHeaderList[1].FedTestName);
            Assert.Equal(48f.ToString("0.0"), model.FedRecordList[0].FedTestValue);
            // a failed reading has no value and no row
            Assert.Equal(3f.ToString("0.0"), model.FedRecordList[1].FedTestValue);
            Assert.Equal(23, model.FedRecordList.Count);
            Assert.Equal(new[] { 100f, 200f }, model.WidebandList.Select(m => m.Frequency));
            Assert.Equal(new[] { -3f, -6f }, model.WidebandList.Select(m => m.Loss));
        }

        [Fact]
        public void ConfigFileFillsTheListsTheViewBinds()
        {
            string path = Write("custom.spfv", w =>
            {
                Text(w, "Custom A");
                Text(w, "20240115_103000");
                w.Write(1); w.Write(0);                          // version, inactive line
                w.Write(1);                                      // voltage: 12 limits
                for (int i = 1; i <= 12; i++) w.Write((float)i);
                w.Write(1); w.Write(10f); w.Write(20f); w.Write(30f); // resistance TR, TG, RG
                w.Write(1);                                      // length: 6 limits
                for (int i = 1; i <= 6; i++) w.Write((float)i);
                w.Write(0);                                      // capacitive balance
                w.Write(1); w.Write(45f);                        // longitudinal balance
                w.Write(1); w.Write(-3f);                        // loss
                w.Write(1); w.Write((int)FilterTypeTag.Filter_G2);
                w.Write((int)FedTerminationMode.TermMode_600_Ohms);
                w.Write(20f); w.Write(30f);                      // noise
                for (int i = 0; i < 7; i++) w.Write(0);          // PI .. impulse noise
            });

            FedAutoTestConfigModelView model = new FedAutoTestConfigModelView(path);

            Assert.Contains("Custom A", model.FedHeaderList[0].HeaderString);
            Assert.Equal((new DateTime(2024, 1, 15, 10, 30, 0), 1, 0), (model.p_Entity._Header._dateTime, model.p_Entity._Header._version, model.p_Entity._Header._isInactiveLine));
            Assert.Equal((1, 5f), (model.p_Entity._LengthTest.Included, model.p_Entity._LengthTest.PassRG_Good));
            // The file holds AC hazard TR, TG, RG then AC pass TR, TG, RG; the grid shows them per pair.
            Assert.Equal(new[] { "1", "4", "2", "5", "3", "6", "7", "8", "9", "10", "11", "12" }, model.FedAutoTestConfigModelItems.Select(m => m.MaxValue));
            Assert.Equal(new[] { "10", "20", "30" }, model.ResItems.Select(m => m.MaxValue));
            Assert.Equal("45", model.LongBalItems[0].MaxValue);
            Assert.Equal("-3", model.LossItems[0].MaxValue);
            Assert.Equal("TermMode_600_Ohms", model.NoiseItems[3].MinValue);
            Assert.True(model.IsNoiseIncluded);
            Assert.False(model.IsPiIncluded);
        }
    }
}
