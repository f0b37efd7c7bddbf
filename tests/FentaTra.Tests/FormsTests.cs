/*
 * These tests build desktop WinForms views directly and check what they read or write. The load
 * coil view saves a bitmap with no record loaded. The multi-cable editor reads a single and a
 * multi cable list, then writes the routes back. The settings dialog stores the chosen units in
 * settings.xml. MilalioTree lists a folder and reads a profile's lock flag. The constructor
 * creates a unique temporary folder for each test instance, and Dispose deletes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FentaTra;
using Xunit;

namespace FentaTra.Tests
{
    public class FormsTests : IDisposable
    {
        /// <summary>
        /// The folder name is unique, so tests running side by side do not share files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "forms-" + Guid.NewGuid().ToString("N"));

        public FormsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Controls.Find with true also searches nested controls. Indexing [0] throws if no control
        /// has the name.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void LoadCoilViewWithNoRecordSavesItsBitmap()
        {
            using (var host = new Form())
            {
                // the view the window shows when the first load coil file it opens cannot be read
                var view = new frmLoadCoil();
                // The view sits in a shown host form, and Pump then runs pending window messages
                // so layout and painting happen before saving.
                host.Controls.Add(view);
                host.Show();
                view.Show();
                view.InitLoadCoilForm();
                MainWindow.Pump();
                string file = Path.Combine(dir, "lc.bmp");
                view.SaveAsBmpFile(file);
                Assert.True(File.Exists(file));
            }
        }

        [Fact]
        public void MultiCableEditorLoadsSingleAndMultiListsAndSaves()
        {
            string single = Path.Combine(dir, "SingleCable_t.txt");
            string multi = Path.Combine(dir, "MultiCable_t.txt");
            File.WriteAllText(single, "Pair,24AWG,Cu,26.344,Ohm/kft,68,Fahrenheit,0.002183,0.67,%c\n");
            // Only the two "Route" lines come back after saving; the line in between yields no
            // cable.
            File.WriteAllText(multi, "Route,24AWG Cu Pair,1000,ft\nno sections here\nRoute,22AWG Al Drop,100,m\n");

            frmMultiCable editor = new frmMultiCable();
            editor.LoadSingleCable(single);
            editor.LoadMultiCable(multi);
            // Setting the flag marks pending changes. The assert after saving shows that
            // SaveMultiCable clears it.
            editor.CableListModified = true;
            editor.SaveMultiCable();

            Assert.False(editor.CableListModified);
            string[][] lines = File.ReadAllLines(multi).Select(l => l.Split(',')).ToArray();
            Assert.Equal(new[] { "24AWG Cu Pair", "22AWG Al Drop" }, lines.Select(l => l[1]));
            // lengths come back in the desktop unit, so compare them in metres
            double[] metres = lines.Select(l => double.Parse(l[2], System.Globalization.CultureInfo.InvariantCulture) * (l[3] == "m" ? 1 : 0.3048)).ToArray();
            Assert.InRange(metres[0], 304.7, 304.9);
            Assert.InRange(metres[1], 99.9, 100.1);
        }

        // Sets the units in the desktop settings dialog and presses OK; returns the units it showed.
        private static int[] ChooseUnits(params int[] choice)
        {
            // The order of these names matches the order of the `choice` values: length,
            // temperature, Vp, dB.
            string[] combos = { "cbLengthUnit", "cbTempUnit", "cbVpUnit", "cbDBUnit" };
            using (SidekickDesktopConfig dialog = new SidekickDesktopConfig())
            {
                dialog.Show();
                // The indices are read before any change, so the caller can put the previous units
                // back.
                int[] shown = combos.Select(c => Find<ComboBox>(dialog, c).SelectedIndex).ToArray();
                for (int i = 0; i < combos.Length; i++)
                {
                    Find<ComboBox>(dialog, combos[i]).SelectedIndex = choice[i];
                }
                ((IButtonControl)dialog.AcceptButton).PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                return shown;
            }
        }

        [Fact]
        public void DesktopConfigOkSavesChosenUnits()
        {
            // Utility is reached through reflection on the assembly of MilalioTree.
            Type utility = typeof(MilalioTree).Assembly.GetType("FentaTra.Utility");
            string settings = (string)utility.GetMethod("GetSettingsDir").Invoke(null, null) + "\\settings.xml";
            bool existed = File.Exists(settings);

            // According to the asserts below, the indices 1, 1, 4, 1 are metres, Celsius, m/ms and
            // dBrn.
            int[] before = ChooseUnits(1, 1, 4, 1);
            string xml = File.ReadAllText(settings);
            // The XML is read first, then the earlier units are saved again. A settings file the
            // test created is deleted.
            ChooseUnits(before);
            if (!existed)
            {
                File.Delete(settings);
            }

            Assert.Contains("<LengthUnit>m</LengthUnit>", xml);
            Assert.Contains("<TemperatureUnit>Celsius</TemperatureUnit>", xml);
            Assert.Contains("<VpUnit>m/ms</VpUnit>", xml);
            Assert.Contains("<dBUnit>dBrn</dBUnit>", xml);
        }

        [Fact]
        public void TreeListsFolderAndReadsProfileLock()
        {
            Directory.CreateDirectory(Path.Combine(dir, "Backups"));
            File.WriteAllText(Path.Combine(dir, "Backups", "b.tdr"), "");
            File.WriteAllText(Path.Combine(dir, "p.xml"), "<CoreXMLStruct><locked>true</locked></CoreXMLStruct>");
            File.WriteAllText(Path.Combine(dir, "q.xml"), "<Settings />");

            // The first constructor argument is the folder the tree lists, and the root node is
            // titled "Local Data".
            MilalioTree tree = new MilalioTree(dir, "", "Local PC", new ImageList(), false);

            TreeNode root = tree.Nodes[0];
            Assert.Equal("Local Data", root.Text);
            // The subfolder comes before the files. A file node inside a folder carries its full
            // path as Tag.
            Assert.Equal(new[] { "Backups", "p.xml", "q.xml" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(Path.Combine(dir, "Backups", "b.tdr"), root.Nodes[0].Nodes[0].Tag);
            // The result is 1 for a profile whose locked element is true, and -1 for an XML file
            // without that structure.
            Assert.Equal(1, tree.ProcessProfileLocked(new FileInfo(Path.Combine(dir, "p.xml"))));
            Assert.Equal(-1, tree.ProcessProfileLocked(new FileInfo(Path.Combine(dir, "q.xml"))));
        }
    }
}
