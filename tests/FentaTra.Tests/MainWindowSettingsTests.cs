/*
 * Drives the main window through each settings editor: a test writes a settings file into the
 * window's folder, opens it with SelectLocal or a simulated file drop, changes values through the
 * child editor's named controls, then runs the window's private handlers through Call and checks
 * what reached the disk. The helpers share nothing but the window passed to them. WriteDsl builds
 * xDSL XML with the record's own writer and can turn it into a profile, and Ping reads one value
 * back out of that XML. Dialog answers go in as DialogResult arguments to Call and SelectLocal,
 * and the texts of the prompts shown are collected in w.Dialogs, which lets a test count the
 * prompts or match their text.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using FentaTra.DataStructure;
using FentaTra.Forms;
using Xunit;

namespace FentaTra.Tests
{
    /// <summary>
    /// The settings editors of the main window: each file is opened from the Local PC tree (or
    /// dropped on the window), edited through the editor's controls and saved from the window.
    /// </summary>
    public class MainWindowSettingsTests
    {
        /// <summary>
        /// Creates or overwrites the file inside w.Folder, where the Local PC tree looks for it,
        /// and returns the full path so the test can read the file back after saving.
        /// </summary>
        private static string Write(MainWindow w, string name, string text)
        {
            string path = Path.Combine(w.Folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Simulates typing into a cell. The cell is made current and BeginEdit opens an editing
        /// control, without which EditingControl is null. EndEdit then commits the text, so the
        /// grid's own parsing and validation run as they would for a keystroke edit.
        /// </summary>
        private static void Type(DataGridView grid, int row, int col, string text)
        {
            grid.Focus();
            grid.CurrentCell = grid.Rows[row].Cells[col];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>
        /// Searches every descendant of the form for the name, keeps only controls of type T and
        /// returns the first visible one, so a hidden control with the same name is skipped. First
        /// throws if nothing matches.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : Control
        {
            return form.Controls.Find(name, true).OfType<T>().First(c => c.Visible);
        }

        /// <summary>
        /// Runs the File, Save handler without giving any dialog answer, so it only suits editors
        /// whose save asks nothing.
        /// </summary>
        private static void Save(MainWindow w)
        {
            w.Call("mnuFileSave_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// An xDSL configuration written by the record's own writer; a profile also carries the
        /// locked, name and type elements that mark it.
        /// </summary>
        private static string WriteDsl(MainWindow w, string name, string locked)
        {
            // Every address, URL and credential of both the ADSL and VDSL parts is set empty
            // before writing, so ping_address starts blank and the tests' later checks can only
            // see what the editor wrote.
            var config = new xDslConfig();
            foreach (DslConfig c in new[] { config.AdslConfig, config.VdslConfig })
            {
                c.PingAddress = c.TraceAddress = c.HttpUrl = c.FtpUrl = "";
                c.PPPConfig.Username = c.PPPConfig.Password = c.IPoEConfig.IpAddress = c.IPoEConfig.NetMask = c.BridgeConfig.IpAddress = c.BridgeConfig.NetMask = "";
            }
            string path = Path.Combine(w.Folder, name);
            using (FileStream fs = File.Create(path))
                config.Write(fs);
            // With locked null the file stays a plain configuration. Otherwise locked, name and
            // type are inserted as the root's first children, and the type element carries
            // d="VDSL". Later tests read Root.Element("locked") from this file.
            if (locked != null)
            {
                XDocument doc = XDocument.Load(path);
                doc.Root.AddFirst(new XElement("locked", locked), new XElement("name", "00"), new XElement("type", new XAttribute("d", "VDSL"), "00"));
                doc.Save(path);
            }
            return path;
        }

        /// <summary>
        /// Finds the first CoreXMLStruct whose n attribute equals type, such as "ADSL" or "VDSL",
        /// and returns the text of its ping_address. Callers pass the result through
        /// Utility.XmlToString before comparing it.
        /// </summary>
        private static string Ping(string path, string type)
        {
            return XDocument.Load(path).Descendants("CoreXMLStruct").First(e => (string)e.Attribute("n") == type).Element("ping_address").Value;
        }

        [Fact]
        public void PhoneBookIsEditedAndSaved()
        {
            using (var w = new MainWindow())
            {
                // Each line holds one entry as name,number. Row 1, column 1 is Lab's number, so
                // the save rewrites only the second line.
                string file = Write(w, "PhoneBook.txt", "Office,5551234\r\nLab,5559876\r\n");
                w.SelectLocal(file);
                Type(Find<DataGridView>(w.Child, "dgvPhoneBook"), 1, 1, "5550000");
                Save(w);
                Assert.Equal(new[] { "Office,5551234", "Lab,5550000" }, File.ReadAllLines(file));

                // the window reuses the editor: a book left unsaved for a profile (which asks
                // nothing) does not make the next book look edited when it is left in turn
                Type(Find<DataGridView>(w.Child, "dgvPhoneBook"), 0, 1, "1");
                // Leaves the edited book for a profile, then for another book, then returns. The
                // empty Dialogs list shows that no save prompt appeared at any of these steps.
                w.SelectLocal(WriteDsl(w, "Profile1.xml", "false"));
                w.SelectLocal(Write(w, "Other_PhoneBook.txt", "Lab,5559876\r\n"));
                w.SelectLocal(file);
                Assert.Empty(w.Dialogs);

                // the comma separates the fields, so a name holding one is refused
                Type(Find<DataGridView>(w.Child, "dgvPhoneBook"), 0, 0, "Smith, John");
                Save(w);
                // The refused edit leaves the first line exactly as the earlier save wrote it.
                Assert.Equal("Office,5551234", File.ReadAllLines(file)[0]);
            }
        }

        [Fact]
        public void SystemSettingsAreEditedAndSaved()
        {
            using (var w = new MainWindow())
            {
                string file = Path.Combine(w.Folder, "Unit.sks");
                // The record is written with its own binary writer, with OpticalData set first, so
                // the editor opens a file in the format SaveSystemSetting produces.
                SidekickSystemSetting written = SystemSettingFactory.Create(null);
                written.OpticalData = new OpticalData();
                using (FileStream fs = File.Create(file))
                    written.SaveSystemSetting(new BinaryWriter(fs));
                w.SelectLocal(file);
                Find<NumericUpDown>(w.Child, "IdleTimer").Value = 33;
                // the impulse noise filter sets the termination it needs
                ComboBox filter = Find<ComboBox>(w.Child, "ImplNoiseParam.FilterV2");
                // Only the filter is chosen here. The read-back below also expects
                // TermMode_135_Ohms, a termination the test never set itself.
                filter.SelectedIndex = filter.FindStringExact("E");
                Save(w);

                // Reads the file back through LoadSystemSetting, the way the record's own reader
                // does, and does not depend on the editor's view of the values.
                SidekickSystemSetting read = SystemSettingFactory.Create(null);
                using (FileStream fs = File.OpenRead(file))
                    read.LoadSystemSetting(new BinaryReader(fs));
                Assert.Equal(33, read.IdleTimer);
                Assert.Equal((FilterV2.Filter_E, TerminationMode.TermMode_135_Ohms), (read.ImplNoiseParam.FilterV2, read.ImplNoiseParam.TermMode));
            }
        }

        [Fact]
        public void TdrCablesAreEditedAndSavedWithTheCustomCableLast()
        {
            // With Vp shown as a fraction of c, the stored "0.680" comes back as "0.68" after
            // saving. The trailing zero is lost to number formatting, not to the edit.
            SettingsTests.UseUnits(VpUnit.PercentC);
            using (var w = new MainWindow())
            {
                string file = Write(w, "TdrCable_A", "Drop wire,22-Gauge,0.680\r\nCustom Cable,26-Gauge,0.650\r\n");
                w.SelectLocal(file);
                DataGridView grid = Find<DataGridView>(w.Child, "dgvTdrCable");
                Assert.Equal(2, grid.Rows.Count);
                Type(grid, 0, 0, "Aerial");
                Save(w);
                // Custom Cable stays on the last line even though only row 0 was edited.
                Assert.Equal(new[] { "Aerial,22-Gauge,0.68", "Custom Cable,26-Gauge,0.65" }, File.ReadAllLines(file));

                // the comma separates the fields, so a gauge holding one is refused
                Type(grid, 0, 1, "22,Gauge");
                Save(w);
                Assert.Equal("Aerial,22-Gauge,0.68", File.ReadAllLines(file)[0]);
            }
        }

        [Fact]
        public void SingleCablesAreEditedAndSaved()
        {
            SettingsTests.UseUnits(VpUnit.PercentC);
            using (var w = new MainWindow())
            {
                // A single cable line holds eleven comma-separated fields. Column 1 is the gauge,
                // "24AWG".
                string file = Write(w, "SingleCable_A", "Pair,24AWG,Cu,26.344,Ohm/kft,68,Fahrenheit,0.002183,0.66,%c,2\r\n");
                w.SelectLocal(file);
                Type(Find<DataGridView>(w.Child, "dgvSingleCable"), 0, 1, "22AWG");
                Save(w);
                Assert.Equal(new[] { "Pair,22AWG,Cu,26.344,Ohm/kft,68,Fahrenheit,0.002183,0.66,%c,2" }, File.ReadAllLines(file));

                // the comma separates the fields, so a name holding one is refused
                Type(Find<DataGridView>(w.Child, "dgvSingleCable"), 0, 0, "Pair, twisted");
                Save(w);
                // After the refused edit, the whole file, including the earlier gauge change, is
                // unchanged.
                Assert.Equal(new[] { "Pair,22AWG,Cu,26.344,Ohm/kft,68,Fahrenheit,0.002183,0.66,%c,2" }, File.ReadAllLines(file));
            }
        }

        [Fact]
        public void MultiCablesAreEditedWithTheirSingleCableListAndSaved()
        {
            SettingsTests.UseUnits(VpUnit.PercentC, len: LengthUnit.Ft);
            using (var w = new MainWindow())
            {
                // The single cable list is written first because the multi-cable editor builds its
                // cable choices from it.
                Write(w, "SingleCable_A", "Pair,24AWG,Cu,26.344,Ohm/kft,68,Fahrenheit,0.002183,0.66,%c\r\nPair,26AWG,Cu,41.5,Ohm/kft,68,Fahrenheit,0.002183,0.64,%c\r\n");
                string file = Write(w, "MultiCable_A", "Route 1,24AWG Cu Pair,1200,ft\r\nRoute 1,26AWG Cu Pair,800.5,ft\r\n");
                w.SelectLocal(file);
                DataGridView grid = Find<DataGridView>(w.Child, "dgvMultiCable");
                // Each choice joins a single cable's gauge, material and name. For example,
                // "Pair,24AWG,Cu,..." gives "24AWG Cu Pair".
                Assert.Equal(new[] { "24AWG Cu Pair", "26AWG Cu Pair" }, ((DataGridViewComboBoxColumn)grid.Columns[1]).Items.Cast<string>());
                Type(grid, 1, 2, "950");
                // the lengths follow the desktop length unit, and come back as they were
                foreach (LengthUnit unit in new[] { LengthUnit.Mt, LengthUnit.Ft })
                {
                    // Changes the desktop length unit and accepts the desktop dialog with OK. In
                    // metres, 1200 ft is shown as 1200 × 0.3048 = 365.76, rounded to "365.8".
                    // Switching back to feet restores "1200" exactly.
                    SettingsTests.UseUnits(VpUnit.PercentC, len: unit);
                    w.Call("mnuConfigDesktop_Click", DialogResult.OK, null, EventArgs.Empty);
                    Assert.Equal(unit == LengthUnit.Mt ? "365.8" : "1200", grid.Rows[0].Cells[2].Value);
                }
                Save(w);
                // The file stays in feet with an "ft" unit field, and the typed 950 is written as
                // "950".
                Assert.Equal(new[] { "Route 1,24AWG Cu Pair,1200,ft", "Route 1,26AWG Cu Pair,950,ft" }, File.ReadAllLines(file));
            }
        }

        [Fact]
        public void DslConfigOpensInItsEditorAndIsSaved()
        {
            using (var w = new MainWindow())
            {
                // Passing null leaves out the profile elements, so the file is a plain DSL
                // configuration.
                string file = WriteDsl(w, "DSLConfig.xml", null);
                // a profile opened before must not make DSLConfig.xml open as a profile
                w.SelectLocal(WriteDsl(w, "Profile1.xml", "false"));
                // opened as File, Open and a drop open it: the tree opens no xml but a profile
                w.Call("frmDesktopUtility_DragDrop", w.Form, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.IsType<frmDslConfiguration>(w.Child);
                Find<TextBox>(w.Child, "ping").Text = "10.1.2.3";
                Save(w);
                Assert.Equal("10.1.2.3", Utility.XmlToString(Ping(file, "ADSL")));
                // The save adds no profile marks to the file.
                Assert.False(XmlOptions.IsXdslProfile(file));
            }
        }

        [Fact]
        public void DslConfigKeepsWhatItCannotParseOrLocked()
        {
            using (var w = new MainWindow())
            {
                string profile = WriteDsl(w, "Profile1.xml", "true");
                w.SelectLocal(profile);
                // a file that does not parse is never saved over
                string file = WriteDsl(w, "DSLConfig.xml", null);
                XDocument doc = XDocument.Load(file);
                // Makes one vpi value non-numeric, so the configuration no longer parses.
                doc.Descendants("vpi").First().Value = "zz";
                doc.Save(file);
                string text = File.ReadAllText(file);
                // The OK answer is given to any dialog the drop raises. The editor still opens,
                // but the saved text must match the captured text exactly.
                w.Call("frmDesktopUtility_DragDrop", DialogResult.OK, w.Form, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.IsType<frmDslConfiguration>(w.Child);
                Save(w);
                Assert.Equal(text, File.ReadAllText(file));

                // a profile outside the profiles folder keeps its lock when the editor saves it
                using (var host = new Form())
                {
                    // The editor is hosted in a plain Form outside the main window. LoadFromFile
                    // and SaveToFile are then called on it directly, with no menu involved.
                    var editor = new frmDslConfiguration();
                    host.Controls.Add(editor);
                    host.Show();
                    editor.Show();
                    editor.LoadFromFile(profile);
                    editor.SaveToFile();
                }
                Assert.Equal("true", XDocument.Load(profile).Root.Element("locked").Value);
            }
        }

        [Fact]
        public void XdslProfileIsEditedAndSaved()
        {
            using (var w = new MainWindow())
            {
                string file = WriteDsl(w, "Profile1.xml", "false");
                w.SelectLocal(file);
                Assert.IsType<FrmXdslConfig>(w.Child);
                Find<TextBox>(w.Child, "ping").Text = "10.1.2.3";
                // File, Save asks where to save the profile: Cancel writes nothing
                byte[] before = File.ReadAllBytes(file);
                w.Call("mnuFileSave_Click", DialogResult.Cancel, null, EventArgs.Empty);
                Assert.Equal(before, File.ReadAllBytes(file));
                // Saves again, this time with a dialog answer built by the file-test helpers from
                // the profile's path.
                MainWindowFileTests.Call(w, "mnuFileSave_Click", MainWindowFileTests.Type(file, "Save"), null, EventArgs.Empty);
                Assert.Equal("10.1.2.3", Utility.XmlToString(Ping(file, "VDSL")));
                // Saving the edited profile keeps its locked value of "false".
                Assert.Equal("false", XDocument.Load(file).Root.Element("locked").Value);
            }
        }

        [Fact]
        public void LeavingAnEditedFileAsksToSaveIt()
        {
            using (var w = new MainWindow())
            {
                string book = Write(w, "PhoneBook.txt", "Office,5551234\r\n");
                string other = Write(w, "TdrCable_A", "Custom Cable,24-Gauge,0.700\r\n");
                w.SelectLocal(book);
                Type(Find<DataGridView>(w.Child, "dgvPhoneBook"), 0, 1, "1");
                // The Yes answer to the leave prompt saves the book before the TDR cable file
                // opens.
                w.SelectLocal(other, DialogResult.Yes);
                Assert.StartsWith(StringManager.GetString("IDS_PHONEBOOK") + " " + StringManager.GetString("IDS_SD_MODIFIED"), Assert.Single(w.Dialogs));
                // The number typed in the first edit is on disk.
                Assert.Equal("Office,1", File.ReadAllText(book).Trim());

                w.SelectLocal(book);
                Type(Find<DataGridView>(w.Child, "dgvPhoneBook"), 0, 1, "2");
                // The No answer discards the second edit, so the file still holds the first saved
                // value.
                w.SelectLocal(other, DialogResult.No);
                Assert.Equal("Office,1", File.ReadAllText(book).Trim());

                // leaving a profile in the results folder saves it in place, never over the next file
                string profile = WriteDsl(w, "Profile1.xml", "false");
                w.SelectLocal(profile);
                Find<TextBox>(w.Child, "ping").Text = "10.1.2.3";
                w.SelectLocal(book);
                // two prompts in all: none for a file left unedited, none for the profile
                Assert.Equal(2, w.Dialogs.Count);
                Assert.Equal("10.1.2.3", Utility.XmlToString(Ping(profile, "VDSL")));
                Assert.Equal("Office,1", File.ReadAllText(book).Trim());
            }
        }

        [Fact]
        public void ALockedProfileStaysLockedWithoutThePassword()
        {
            using (var w = new MainWindow())
            {
                string file = WriteDsl(w, "Profile1.xml", "false");
                w.SelectLocal(file);
                // On an unlocked profile only the Locked menu item is offered.
                Assert.True(w.Get<ToolStripMenuItem>("cmnuLocalPC_Locked").Available);
                Assert.False(w.Get<ToolStripMenuItem>("cmnuLocalPC_UnLocked").Available);

                // Locking writes "true" into the profile's locked element. It also swaps the
                // offered item to UnLocked and hides Save.
                w.Call("cmnuLocalPCLockedToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("true", XDocument.Load(file).Root.Element("locked").Value);
                Assert.True(w.Get<ToolStripMenuItem>("cmnuLocalPC_UnLocked").Available);
                Assert.False(w.Get<ToolStripMenuItem>("cmnuLocalPC_Save").Available);

                // Unlocking asks for the password. Cancelling that prompt keeps the file locked
                // and leaves the private isProfileLocked field at 1.
                w.Call("cmnuLocalPCUnLockedToolStripMenuItem_Click", DialogResult.Cancel, null, EventArgs.Empty);
                Assert.Contains(w.Dialogs, d => d.StartsWith(StringManager.GetString("IDS_SD_PASSWORD_VERIFY")));
                Assert.Equal("true", XDocument.Load(file).Root.Element("locked").Value);
                Assert.Equal(1, w.Get<int>("isProfileLocked"));
            }
        }

        [Fact]
        public void GetPasswordRefusesAWrongPasswordAndKeepsTheAdminItemsHidden()
        {
            using (var w = new MainWindow())
            {
                string status = null;
                // The password dialog is modal, so Invoke does not return until it closes. This
                // Windows Forms timer ticks on the UI thread while the dialog runs its message
                // loop, every 100 ms until the dialog exists.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.OfType<PasswordVerification>().FirstOrDefault();
                    if (dialog == null)
                        return;
                    // Stops the timer first so no later tick acts on the dialog again. The tick
                    // then types a wrong password, presses OK, reads the status label, and closes
                    // the dialog by setting its DialogResult.
                    timer.Stop();
                    Find<TextBox>(dialog, "txtPassword").Text = "not-the-password";
                    Find<Button>(dialog, "btnOK").PerformClick();
                    status = Find<Label>(dialog, "lblStatus").Text;
                    dialog.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                // The handler is private, so it is found by reflection and invoked on the window's
                // form.
                typeof(frmDesktopUtility).GetMethod("tbGetPassword_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w.Form, new object[] { null, EventArgs.Empty });
                timer.Dispose();

                // The wrong password leaves the status text showing the invalid-password message
                // and leaves the password unverified.
                Assert.Equal(StringManager.GetString("IDS_SD_PASSWORD_INVALID"), status);
                Assert.False(Utility.PasswordVerified());
                Assert.False(w.Get<ToolStripMenuItem>("tbConfigPassword").Available);
                Assert.False(w.Get<ToolStripButton>("tbChangePassword").Available);
                // Only the Get Password button stays available, and the configuration and
                // change-password items stay hidden.
                Assert.True(w.Get<ToolStripButton>("tbGetPassword").Available);
            }
        }
    }
}
