using System;
using System.IO;
using System.Windows.Forms;
using FentaTra;
using FentaTra.DataStructure;
using Xunit;

namespace FentaTra.Tests
{
    public class SystemSettingFormTests
    {
        [Fact]
        public void EditorSavesAChangedSettingBackToTheFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "sks-" + Guid.NewGuid().ToString("N") + ".sks");
            SkPlusSystemInfo unit = new SkPlusSystemInfo();
            unit.Name = "SidekickPlus";
            SidekickSystemSetting written = SystemSettingFactory.Create(unit);
            written.IdleTimer = 12;
            written.OpticalData = new OpticalData();
            using (FileStream fs = File.Create(file))
            {
                written.SaveSystemSetting(new BinaryWriter(fs));
            }

            try
            {
                using (Form host = new Form())
                {
                    frmSystemSetting editor = new frmSystemSetting();
                    host.Controls.Add(editor);
                    editor.Show();
                    host.Show();
                    editor.LoadSystemSetting(file, unit);
                    Assert.False(editor.SystemSettingModified);

                    ((NumericUpDown)editor.Controls.Find("IdleTimer", true)[0]).Value = 33;
                    ComboBox filter = (ComboBox)editor.Controls.Find("ImplNoiseParam.FilterV2", true)[0];
                    filter.SelectedIndex = filter.FindStringExact("E");
                    Assert.True(editor.SystemSettingModified);

                    editor.SaveSystemSetting();
                    Assert.False(editor.SystemSettingModified);
                }

                SidekickSystemSetting read = SystemSettingFactory.Create(unit);
                using (FileStream fs = File.OpenRead(file))
                {
                    read.LoadSystemSetting(new BinaryReader(fs));
                }
                Assert.Equal(8, read.NVersionId);
                Assert.Equal(33, read.IdleTimer);
                Assert.Equal(FilterV2.Filter_E, read.ImplNoiseParam.FilterV2);
                Assert.Equal(TerminationMode.TermMode_135_Ohms, read.ImplNoiseParam.TermMode);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
