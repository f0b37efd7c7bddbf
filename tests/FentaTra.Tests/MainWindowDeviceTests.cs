/*
 * These tests drive the main window through the MainWindow helper, with a unit simulated by a
 * temporary folder that RAPI_DEVICE_DIR names. Dock writes the unit's registry and record files.
 * Started waits until the Sidekick pane caption reports a connection. Page switches to the device
 * page and selects a tree node. Invoke calls a handler by reflection while a UI timer fills in and
 * accepts the modal dialog the handler opens. The tests cover device info, clock sync, the record
 * listing, copy, delete, refresh, TV220 backup and restore, downloads of each file kind, and
 * redrawing after the desktop settings change. Dispose clears the variable and deletes the unit
 * folder, the unit's results folder and the script files.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using FentaTra.DataStructure;
using FentaTra.TV220Record;
using MT.WindowsUI.NavigationPane;
using Xunit;

namespace FentaTra.Tests
{
    /// <summary>
    /// The device jobs of the main window and of its device page, with the unit served from a
    /// temporary folder named by RAPI_DEVICE_DIR; and the desktop settings as the window applies them.
    /// </summary>
    public class MainWindowDeviceTests : IDisposable
    {
        /// <summary>
        /// Static is left out, so Invoke finds only instance handlers.
        /// </summary>
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private readonly string device = Path.Combine(Path.GetTempPath(), "unit-" + Guid.NewGuid().ToString("N"));
        private readonly string serial = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// The script is written under the config directory with a unique name. Dispose removes it
        /// and its "2" companion.
        /// </summary>
        private readonly string script = Path.Combine(Utility.GetConfigDir(), "dl-" + Guid.NewGuid().ToString("N") + ".spcv");

        public MainWindowDeviceTests()
        {
            // The variable is set before any window exists, so the unit is looked up in this
            // folder from the start.
            Environment.SetEnvironmentVariable("RAPI_DEVICE_DIR", device);
            UseStrings(Language.English);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("RAPI_DEVICE_DIR", null);
            foreach (string dir in new[] { device, UnitDir })
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            // File.Delete does nothing for a missing file, so tests that never save the script
            // still clean up without error.
            File.Delete(script);
            File.Delete(script + "2");
        }

        /// <summary>
        /// Loads a string table from beside the program (the window looks for it beside the test host).
        /// </summary>
        private static void UseStrings(Language language)
        {
            // The base directory, stripped of its trailing separator, becomes the folder the
            // string table is loaded from.
            StringManager.startupPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            StringManager.SetCurrentLanguageDisplay(language);
        }

        private string UnitDir
        {
            get { return Path.Combine(Utility.GetTestResultsDirSK(), serial); }
        }

        private string OnUnit(string path)
        {
            return Path.Combine(device, "files", path);
        }

        /// <summary>
        /// Docks a unit of the given name holding the given records (each file holds its own path).
        /// </summary>
        private void Dock(string name, bool withSerial, params string[] files)
        {
            // Calling Dock again overwrites registry.txt but keeps the files already on the unit,
            // and the refresh test relies on that. Without withSerial there is no SerialNumber
            // value. The version values and the Contrast dword are what the info and restore tests
            // look for.
            Directory.CreateDirectory(Path.Combine(device, "files"));
            File.WriteAllText(Path.Combine(device, "registry.txt"), "[HKEY_LOCAL_MACHINE\\Ident]\n\"Name\"=\"" + name + "\"\n" +
                (withSerial ? "\"SerialNumber\"=\"" + serial + "\"\n" : "") +
                "[HKEY_LOCAL_MACHINE\\SOFTWARE\\Milalio\\Version]\n\"AppVersion\"=\"8.0.3\"\n\"DSPVersion\"=\"2.4\"\n" +
                "[HKEY_CURRENT_USER\\ControlPanel\\Contrast]\n\"Contrast\"=dword:0000000c\n");
            foreach (string file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(OnUnit(file)));
                File.WriteAllText(OnUnit(file), file);
            }
        }

        private static void Until(Func<bool> done)
        {
            // This polls up to 50 times, pumping 200 ms each, about 10 s in all, and then asserts
            // the condition.
            for (int i = 0; i < 50 && !done(); i++)
                MainWindow.Pump(200);
            Assert.True(done());
        }

        /// <summary>
        /// Starts the window with the unit docked: the notifier reports the unit once the window
        /// runs, and the pane caption then says it is connected.
        /// </summary>
        private static MainWindow Started()
        {
            // Dock must run before this, since the window picks up the unit only once it is
            // running.
            var w = new MainWindow();
            NavigateBarButton pane = w.Get<NavigateBarButton>("nvbSidekick");
            Until(() => pane.Caption == StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_DIAL_CON"));
            return w;
        }

        private static void Show(MainWindow w, string button)
        {
            // Selecting a navigation button swaps the form in the right-hand panel; Pump lets that
            // happen.
            w.Get<NavigateBar>("outlookNavigatePane").SelectedButton = w.Get<NavigateBarButton>(button);
            MainWindow.Pump();
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Calls a handler of the window or of its device page; the modal dialog it opens is filled
        /// in and accepted.
        /// </summary>
        private static void Invoke(object target, string handler, Action<Form> fill = null)
        {
            // A WinForms timer ticks on the UI thread, and the modal dialog's own message loop
            // keeps it running. The tick finds the first modal form and stops the timer, so only
            // one dialog is answered. It then lets `fill` set fields and presses the accept
            // button.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog != null)
                {
                    timer.Stop();
                    fill(dialog);
                    ((IButtonControl)dialog.AcceptButton).PerformClick();
                }
            };
            timer.Start();
            try
            {
                // Handlers are called as events would call them, with a null sender and
                // EventArgs.Empty.
                target.GetType().GetMethod(handler, All).Invoke(target, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                // Pump afterwards lets the window finish the updates the handler queued.
                timer.Dispose();
                MainWindow.Pump();
            }
        }

        /// <summary>
        /// Shows the device page and clicks the node of the given text (the unit's node when null).
        /// </summary>
        private static frmSkplus Page(MainWindow w, string node)
        {
            // The pane is switched only when the device page is not already shown.
            if (!(w.Child is frmSkplus))
                Show(w, "nvbSidekick");
            TreeView tree = Find<TreeView>(w.Child, "trView");
            // Single throws if no node, or more than one node, anywhere in the tree has that text.
            tree.SelectedNode = node == null ? tree.Nodes[0] : Nodes(tree.Nodes).Single(n => n.Text == node);
            return (frmSkplus)w.Child;
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            // This flattens the tree depth-first, with each node listed before its descendants.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        private static string[] Listed(MainWindow w)
        {
            // Level-2 nodes under the unit's root are the records, shown as "group/name" in sorted
            // order, such as "TDR Traces/b.tdr".
            return Nodes(Find<TreeView>(w.Child, "trView").Nodes[0].Nodes).Where(n => n.Level == 2).Select(n => n.Parent.Text + "/" + n.Text).OrderBy(s => s).ToArray();
        }

        private string[] Copied()
        {
            // These are paths relative to UnitDir. SystemInfo.xml is excluded, so only record
            // files are counted.
            return Directory.GetFiles(UnitDir, "*", SearchOption.AllDirectories).Select(f => f.Substring(UnitDir.Length + 1))
                .Where(f => f != "SystemInfo.xml").OrderBy(f => f).ToArray();
        }

        [Fact]
        public void PaneCaptionAndToolbarFollowTheUnit()
        {
            using (var w = new MainWindow())
            {
                NavigateBarButton pane = w.Get<NavigateBarButton>("nvbSidekick");
                ToolStripButton info = w.Get<ToolStripButton>("tbSidekick");
                // With no unit docked, the info button starts hidden.
                Assert.False(info.Visible);

                // The unit is docked while the window already runs, so the caption has to follow
                // the change.
                Dock("SidekickPlus", true);
                Until(() => pane.Caption == StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_DIAL_CON"));
                Assert.True(info.Visible && w.Get<ToolStripButton>("tbSidekickClock").Visible);

                // Removing the folder makes the unit disappear, which hides both toolbar buttons
                // again.
                Directory.Delete(device, true);
                Until(() => pane.Caption.EndsWith(StringManager.GetString("IDS_SD_DISCONNECTED")));
                Assert.False(info.Visible || w.Get<ToolStripButton>("tbSidekickClock").Visible);
            }
        }

        [Fact]
        public void DeviceInfoShowsTheUnitsVersions()
        {
            Dock("SidekickPlus", true);
            using (var w = Started())
            {
                // The info dialog is closed with Cancel by Call, and its text is kept in Dialogs.
                w.Call("OnSidekickConnectedDevice", null, EventArgs.Empty);
                string shown = Assert.Single(w.Dialogs);
                Assert.Contains(serial, shown);
                Assert.Contains("8.0.3", shown);
                Assert.Contains("2.4", shown);
            }
        }

        [Fact]
        public void SyncClockSetsTheUnitsClock()
        {
            Dock("SidekickPlus", true);
            using (var w = Started())
            {
                w.Call("OnSidekickSyncClock", null, EventArgs.Empty);
                Assert.DoesNotContain(StringManager.GetString("IDS_SD_ERR_SETTING_TIME"), Assert.Single(w.Dialogs));
                // Only the year is compared, so the check does not depend on when the clock was
                // written.
                Assert.Contains("LocalTime=" + DateTime.Now.Year, File.ReadAllText(Path.Combine(device, "clock.txt")));
            }
        }

        [Fact]
        public void DevicePageListsTheUnitsRecords()
        {
            Dock("SidekickPlus", true, "AutoTest/a.atrv", "TDR/b.tdr", "Settings/PhoneBook.txt");
            using (var w = Started())
            {
                Page(w, null);
                Assert.Equal(StringManager.GetString("IDS_SD_SKPLUS_DEVICE"), Find<TreeView>(w.Child, "trView").Nodes[0].Text);
                // Files under Settings are grouped as "User Settings".
                Assert.Equal(new[] { "AutoTest/a.atrv", "TDR Traces/b.tdr", "User Settings/PhoneBook.txt" }, Listed(w));
            }
        }

        [Fact]
        public void RecordsCopyToThePcOneAGroupOrAll()
        {
            Dock("SidekickPlus", true, "AutoTest/a.atr", "AutoTest/b.atr", "TDR/c.tdr");
            using (var w = Started())
            {
                Invoke(Page(w, "a.atr"), "cmnuCopyRecord_Click");
                // Copying one record leaves exactly that record in UnitDir.
                Assert.Equal(new[] { Path.Combine("AutoTest", "a.atr") }, Copied());

                Invoke(Page(w, "AutoTest"), "cmnuCopyAll_Click");
                // The group node copies both AutoTest records. a.atr is already there, so the
                // total is 2.
                Assert.Equal(2, Copied().Length);

                Invoke(Page(w, null), "cmnuCopyAll_Click");
                // The root node copies everything, and each record lands in a folder named after
                // its group.
                Assert.Equal("TDR/c.tdr", File.ReadAllText(Path.Combine(UnitDir, "TDR Traces", "c.tdr")));
                Assert.Equal(3, Copied().Length);
            }
        }

        [Fact]
        public void DeleteOnTheUnitLeavesThePageWithoutTheRecord()
        {
            Dock("SidekickPlus", true, "TDR/t.tdr", "TDR/u.tdr");
            using (var w = Started())
            {
                Invoke(Page(w, "t.tdr"), "cmnuDeleteRecord_Click");
                // Only u.tdr stays on the unit, and the page no longer lists t.tdr.
                Assert.Equal(new[] { "u.tdr" }, Directory.GetFiles(OnUnit("TDR")).Select(Path.GetFileName));
                Assert.Equal(new[] { "TDR Traces/u.tdr" }, Listed(w));
            }
        }

        [Fact]
        public void RefreshListsRecordsNewOnTheUnit()
        {
            Dock("SidekickPlus", true, "AutoTest/a.atr");
            using (var w = Started())
            {
                Page(w, null);
                // Docking again adds s.spt while a.atr stays, so the refresh must pick up the new
                // record.
                Dock("SidekickPlus", true, "Spectrum/s.spt");
                Invoke(w.Child, "refreshToolStripMenuItem_Click");
                Assert.Equal(new[] { "AutoTest/a.atr", "Spectrum Traces/s.spt" }, Listed(w));
            }
        }

        [Fact]
        public void Tv220BackupAsksForTheSerialAndRestores()
        {
            Dock("CableScoutTV220", false, "Cables/UserCables.lst");
            using (var w = Started())
            {
                // The TV220 has no serial, so the backup dialog asks for one, and the serial is
                // typed in before OK.
                Invoke(Page(w, null), "backupToolStripMenuItem_Click", d => Find<TextBox>(d, "txtSerialNumber").Text = serial);
                string backup = Path.Combine(UnitDir, "Backups", "UserCables.lst");
                Assert.True(File.Exists(backup));

                File.Delete(OnUnit("Cables/UserCables.lst"));
                // The unit loses the cable file and most of its registry, so the restore has to
                // bring both back.
                File.WriteAllText(Path.Combine(device, "registry.txt"), "[HKEY_LOCAL_MACHINE\\Ident]\n\"Name\"=\"CableScoutTV220\"\n");
                Show(w, "nvbLocalPC");
                w.SelectLocal(Path.GetFullPath(backup));
                // Available shows that the restore entry is offered for this backup file.
                Assert.True(w.Get<ToolStripMenuItem>("cmnuLocalPC_ScriptRestore").Available);
                w.Call("cmnuLocalPC_ScriptRestore_Click", null, EventArgs.Empty);

                Assert.Empty(w.Dialogs);
                Assert.Equal("Cables/UserCables.lst", File.ReadAllText(OnUnit("Cables/UserCables.lst")));
                // The Contrast value comes back from the backup's registry data.
                Assert.Contains("\"Contrast\"=dword:0000000c", File.ReadAllText(Path.Combine(device, "registry.txt")));

                // a backup whose registry file cannot be written says so
                File.Delete(Path.Combine(UnitDir, "Backups", "registry.xml"));
                // A directory with the file's name makes writing registry.xml fail, and the status
                // bar then shows the copy-failed string.
                Directory.CreateDirectory(Path.Combine(UnitDir, "Backups", "registry.xml"));
                Invoke(Page(w, null), "backupToolStripMenuItem_Click", d => Find<TextBox>(d, "txtSerialNumber").Text = serial);
                Assert.Equal(StringManager.GetString("IDS_SD_COPY_FAILED"), w.Get<ToolStripStatusLabel>("statusBar_Message").Text);
            }
        }

        [Fact]
        public void DownloadsSendScriptSettingsProfileAndCableList()
        {
            Dock("SidekickPlus", true);
            using (var w = Started())
            {
                // The saved config is selected in the AutoTest pane, and download sends it to the
                // unit's Scripts folder.
                new AutoTestConfig { ScriptName = "S" }.SaveConfig(script);
                Show(w, "nvbAutotestConfig");
                MainWindow.Select(w.Get<MilalioTree>("tvAutoScript"), script);
                w.Call("tbDownload_Click", null, EventArgs.Empty);

                Show(w, "nvbLocalPC");
                string book = Path.Combine(w.Folder, "PhoneBook.txt");
                // A phone book selected in the Local PC tree downloads to the unit's Settings
                // folder.
                File.WriteAllText(book, "Office,5551234\r\n");
                w.SelectLocal(Path.GetFullPath(book));
                w.Call("tbDownload_Click", null, EventArgs.Empty);

                var config = new xDslConfig();
                foreach (DslConfig c in new[] { config.AdslConfig, config.VdslConfig })
                {
                    // The address, URL and login fields of both DSL configs are emptied before the
                    // profile is written.
                    c.PingAddress = c.TraceAddress = c.HttpUrl = c.FtpUrl = "";
                    c.PPPConfig.Username = c.PPPConfig.Password = c.IPoEConfig.IpAddress = c.IPoEConfig.NetMask = c.BridgeConfig.IpAddress = c.BridgeConfig.NetMask = "";
                }
                string profile = Path.Combine(w.Folder, "xDSL_Profiles", "P.xml");
                Directory.CreateDirectory(Path.GetDirectoryName(profile));
                using (FileStream fs = File.Create(profile))
                    config.Write(fs);
                XDocument doc = XDocument.Load(profile);
                // locked, name and type (with d="VDSL") are inserted as the root's first children.
                // The unit then receives the file unchanged, as the assert checks.
                doc.Root.AddFirst(new XElement("locked", "false"), new XElement("name", "00"), new XElement("type", new XAttribute("d", "VDSL"), "00"));
                doc.Save(profile);
                w.SelectLocal(Path.GetFullPath(profile));
                w.Call("tbDownload_Click", null, EventArgs.Empty);

                Assert.Empty(w.Dialogs);
                Assert.True(File.Exists(OnUnit("Scripts/" + Path.GetFileName(script))));
                Assert.Equal(File.ReadAllText(book), File.ReadAllText(OnUnit("Settings/PhoneBook.txt")));
                Assert.Equal(File.ReadAllText(profile), File.ReadAllText(OnUnit("xDSL Profile/P.xml")));

                // a selected profile folder sends each profile in it
                File.Copy(profile, Path.Combine(Path.GetDirectoryName(profile), "Q.xml"));
                w.SelectLocal(Path.GetFullPath(Path.GetDirectoryName(profile)));
                w.Call("tbDownload_Click", null, EventArgs.Empty);
                Assert.Empty(w.Dialogs);
                Assert.Equal(File.ReadAllText(profile), File.ReadAllText(OnUnit("xDSL Profile/Q.xml")));

                // a cable list goes to a TV220
                Directory.Delete(device, true);
                Until(() => !w.Get<ToolStripButton>("tbSidekick").Visible);
                Dock("CableScoutTV220", true);
                Until(() => w.Get<ToolStripButton>("tbSidekick").Visible);
                string list = Path.Combine(w.Folder, "UserCables.lst");
                var cables = new TV220CableRecord();
                cables.CableList.Add(new TV220Cable("PE 0.4", TV220CableType.GENERIC_CABLE_TYPE, 0.66f, 1.5f));
                cables.SaveCableRecord(list);
                w.SelectLocal(Path.GetFullPath(list));
                Assert.True(w.Get<ToolStripButton>("tbDownload").Visible);
                w.Call("tbDownload_Click", null, EventArgs.Empty);
                // The cable list reaches the unit's Cables folder byte for byte.
                Assert.Equal(File.ReadAllBytes(list), File.ReadAllBytes(OnUnit("Cables/UserCables.lst")));
            }
        }

        [Fact]
        public void DownloadWithNoUnitAsksToConnectIt()
        {
            using (var w = new MainWindow())
            {
                w.Call("tbDownload_Click", null, EventArgs.Empty);
                // With no unit, the only dialog starts with the USB-connect header followed by a
                // colon, and the status returns to ready.
                Assert.StartsWith(StringManager.GetString("IDS_SD_USBCONNECT_HDR") + ":", Assert.Single(w.Dialogs));
                Assert.Equal(StringManager.GetString("IDS_SD_READY"), w.Get<ToolStripStatusLabel>("statusBar_Message").Text);
            }
        }

        [Fact]
        public void DesktopConfigRedrawsTheOpenViewInTheNewLanguageAndUnits()
        {
            string settings = Utility.GetSettingsDir() + "\\settings.xml";
            // The settings file, default language and length unit are saved here and restored in
            // finally.
            byte[] kept = File.Exists(settings) ? File.ReadAllBytes(settings) : null;
            Language language = SidekickDesktopSettings.DefaultLanguage;
            LengthUnit length = SidekickDesktopSettings.DefaultLengthUnit;
            try
            {
                SidekickDesktopSettings.DefaultLanguage = Language.English;
                SidekickDesktopSettings.DefaultLengthUnit = LengthUnit.Ft;
                using (var w = new MainWindow())
                {
                    string file = Path.Combine(w.Folder, "t.tdrv");
                    // The trace holds one 4K trace spanning 3000 ft and no events.
                    var trace = new TdrRecord { Version = TdrRecord.TDR_TRACE_VERSION_4, TestId = "T1", TestDate = DateTime.Now, VelocityOfPropagation = 0.66f, X_MaxValue = 3000f, NumTraces = 0, Num4KTraces = 1, NumTraceEvents = 0, DataUnit = LengthUnit.Ft };
                    // Each data point takes two bytes; the all-zero points are enough to draw the
                    // range.
                    byte[] points = new byte[TdrRecord.TdrTrace4KDataPoints * 2];
                    trace.Set4KDataPoints(0, ref points);
                    trace.WriteTdrRecordToFile(file);
                    w.SelectLocal(Path.GetFullPath(file));
                    MilalioPlotCtrl plot = Find<MilalioPlotCtrl>(w.Child, "plotTdr");
                    Assert.Equal("ft", plot.HorizontalUnitText);
                    // The plot shows the trace in feet, with a range of 3000 to one decimal place.
                    Assert.Equal(3000, plot.GetData(0).DataRange, 1);

                    Invoke(w.Form, "mnuConfigDesktop_Click", d =>
                    {
                        Find<ComboBox>(d, "cbLanguage").SelectedIndex = (int)Language.Spanish;
                        Find<ComboBox>(d, "cbLengthUnit").SelectedIndex = (int)LengthUnit.Mt;
                        // OK loads the new table from the program's folder
                        StringManager.startupPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
                    });

                    Assert.Equal("m", plot.HorizontalUnitText);
                    // The range is converted when the view redraws: 3000 ft × 0.3048 = 914.4 m.
                    Assert.Equal(914.4, plot.GetData(0).DataRange, 1);
                    // The menu and pane caption now come from the Spanish table.
                    Assert.Equal("Archivo", w.Get<ToolStripMenuItem>("mnuFile").Text);
                    Assert.Equal("Dispositivo Sidekick", w.Get<NavigateBarButton>("nvbSidekick").Caption);
                }
            }
            finally
            {
                // The defaults and strings are put back, and the settings file is restored, or
                // deleted if none existed before.
                SidekickDesktopSettings.DefaultLanguage = language;
                SidekickDesktopSettings.DefaultLengthUnit = length;
                UseStrings(language);
                if (kept != null)
                    File.WriteAllBytes(settings, kept);
                else
                    File.Delete(settings);
            }
        }
    }
}
