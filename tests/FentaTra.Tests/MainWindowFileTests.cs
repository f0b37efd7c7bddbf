/*
 * Drives the main window's Autotest script tree and File menu through its private handlers, then
 * checks the files those handlers leave on disk. Each test builds a MainWindow and, for scripts,
 * switches to the Autotest Configurations pane first. It invokes handlers by name and reads the
 * saved script or record back from disk. Modal dialogs are closed either by the DialogResult given
 * to w.Call or by the timer-driven answer routine in Call. The assertions count them through
 * w.Dialogs. Every script path gets this instance's id suffix and goes into a list, and Dispose
 * deletes the listed paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MT.WindowsUI.NavigationPane;
using Xunit;

namespace FentaTra.Tests
{
    /// <summary>
    /// Autotest scripts in the Autotest Configurations pane, and the File menu on an open record.
    /// </summary>
    public class MainWindowFileTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own eight hex characters
        /// and its own file names.
        /// </summary>
        private readonly string id = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Holds every path ScriptPath hands out, including files a handler was only expected to
        /// create; File.Delete does nothing for a path that does not exist.
        /// </summary>
        private readonly List<string> files = new List<string>();

        public void Dispose()
        {
            foreach (string f in files)
                File.Delete(f);
        }

        /// <summary>
        /// The path a script of this name has in the scripts folder; removed afterwards.
        /// </summary>
        private string ScriptPath(string name)
        {
            // The path is listed before any file exists, so a script first written by Save As or
            // New is removed too.
            files.Add(Path.Combine(Utility.GetConfigDir(), name + ".spcv"));
            return files.Last();
        }

        /// <summary>
        /// Writes a script whose stress threshold is the value the editor grid later shows, such as
        /// 33 appearing as the cell text "33".
        /// </summary>
        private string Script(string name, float stress)
        {
            string path = ScriptPath(name);
            new AutoTestConfig { ScriptName = name, StressThreshold = stress, PIFilterV2 = FilterV2.Filter_G, NoiseFilterV2 = FilterV2.Filter_E }.SaveConfig(path);
            return path;
        }

        /// <summary>
        /// Loads a fresh config from disk, so an assertion sees what the handler wrote and not the
        /// record held by the view.
        /// </summary>
        private static AutoTestConfig Saved(string path)
        {
            var config = new AutoTestConfig();
            config.LoadConfig(path);
            return config;
        }

        private static void ShowScripts(MainWindow w)
        {
            // Selecting this navigation button switches the window to the Autotest Configurations
            // pane, and the script handlers are called after it.
            w.Get<NavigateBar>("outlookNavigatePane").SelectedButton = w.Get<NavigateBarButton>("nvbAutotestConfig");
        }

        private static void ClickScript(MainWindow w, string path, DialogResult answer = DialogResult.Cancel)
        {
            // Selects the script's node in tvAutoScript and raises the selection handler with it;
            // answer closes the dialog the selection opens, Cancel unless a save prompt is to be
            // accepted with Yes.
            w.Call("tvAutoScript_TreeSelection", answer, w, new MilalioTreeArg(MainWindow.Select(w.Get<MilalioTree>("tvAutoScript"), path)));
        }

        /// <summary>
        /// Prints into a file that cannot be written, which keeps any installed printer out of the
        /// tests.
        /// </summary>
        private static void NoPrinter(MainWindow w)
        {
            PrinterSettings printer = w.Get<PrintDialog>("printRecord").PrinterSettings;
            printer.PrintToFile = true;
            printer.PrintFileName = Path.Combine(w.Folder, "none", "x.ps");
        }

        /// <summary>
        /// Types a value into the script editor's cell that shows the given one.
        /// </summary>
        private static void EditCell(MainWindow w, string shown, string value)
        {
            // Searches the child view recursively; if no script editor is showing, indexing the
            // empty result throws.
            var grid = (DataGridView)w.Child.Controls.Find("dgvScript", true)[0];
            // Single needs exactly one cell whose text equals shown, so a second cell showing the
            // same text makes it throw.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Single(c => shown.Equals(c.Value?.ToString()));
            // BeginEdit creates the editing control, and EndEdit commits its new text as a user's
            // typing would.
            grid.BeginEdit(true);
            grid.EditingControl.Text = value;
            grid.EndEdit();
        }

        /// <summary>
        /// Calls a handler of the window; each modal dialog it opens is handed to answer, which
        /// closes it as a user would.
        /// </summary>
        internal static void Call(MainWindow w, string method, Action<Form> answer, params object[] args)
        {
            // a dialog still open a second after its answer (it was not ready yet) is answered again
            var answered = new Dictionary<Form, DateTime>();
            // A Windows Forms timer ticks on the UI thread even while a handler's modal dialog
            // runs its own message loop, so each tick can find and close that dialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The main form is left out, and ToList takes a snapshot because answering closes
                // forms and changes OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != w.Form && f.Modal).ToList())
                {
                    // A form seen for the first time is recorded once by its type name; a form
                    // already answered is skipped for one second and then answered again without a
                    // new record.
                    if (!answered.TryGetValue(f, out DateTime at))
                        w.Dialogs.Add(f.GetType().Name);
                    else if (DateTime.Now - at < TimeSpan.FromSeconds(1))
                        continue;
                    // For example, a dialog answered at time t and still open half a second later
                    // is skipped; at t plus 1.05 seconds it is answered again.
                    answered[f] = DateTime.Now;
                    answer(f);
                }
            };
            timer.Start();
            try
            {
                // Looks up a non-public instance method by name; an exception thrown by the
                // handler comes out wrapped in a TargetInvocationException.
                typeof(frmDesktopUtility).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w.Form, args);
            }
            finally
            {
                // Disposing in finally stops the ticks even when the handler throws, so no later
                // test gets its dialogs answered by this routine.
                timer.Dispose();
                MainWindow.Pump();
            }
        }

        /// <summary>
        /// Types the text into the box that has the focus and presses the dialog's OK button (the
        /// one named by button where the dialog has no default); message boxes are answered OK.
        /// </summary>
        internal static Action<Form> Type(string text, string button = null)
        {
            return f =>
            {
                // The default button is preferred; without one, the button whose text equals
                // button is taken, and a form with neither is treated as a message box.
                Button ok = f.AcceptButton as Button ?? f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == button);
                if (ok == null)
                {
                    // Setting DialogResult on a modal form closes it with that result.
                    f.DialogResult = DialogResult.OK;
                    return;
                }
                // ActiveControl is expected to be the text box that has the focus.
                f.ActiveControl.Text = text;
                // clicked after the timer's tick, so that it answers the dialogs the click opens
                f.BeginInvoke((Action)ok.PerformClick);
            };
        }

        [Fact]
        public void ScriptIsShownEditedSavedSavedAsAndPrinted()
        {
            // The script starts with threshold 33, the value EditCell looks for.
            string path = Script("usrA" + id, 33);
            string copy = ScriptPath("usrB" + id);
            using (var w = new MainWindow())
            {
                ShowScripts(w);
                ClickScript(w, path);
                // The child view has to be the script editor, with the clicked script loaded as
                // its current record.
                Assert.Equal("usrA" + id, Assert.IsType<frmAutotestScript>(w.Child).CurrentRecord.ScriptName);

                EditCell(w, "33", "55");
                w.Call("mnuFileSave_Click", w, EventArgs.Empty);
                Assert.Equal(55f, Saved(path).StressThreshold);
                Assert.Equal("usrA" + id, Saved(path).ScriptName);

                // The name typed is B plus id, while the copy is expected at the path for usrB
                // plus id, so the handler puts usr in front of the typed name.
                Call(w, "mnuFileSaveAs_Click", Type("B" + id), w, EventArgs.Empty);
                Assert.Equal(55f, Saved(copy).StressThreshold);
                // The new script appears under the tree's first root node, labelled with its file
                // name and extension.
                Assert.Contains(w.Get<MilalioTree>("tvAutoScript").Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text == Path.GetFileName(copy));

                // the script's text is what goes to the printer
                NoPrinter(w);
                // DialogResult.OK answers the print dialog, and NoPrinter keeps the output away
                // from any real printer.
                w.Call("mnuFilePrint_Click", DialogResult.OK, w, EventArgs.Empty);
                // The handler writes the text it prints to tmp.txt in the temp folder, which is
                // what is read here.
                string text = File.ReadAllText(Path.Combine(Path.GetTempPath(), "tmp.txt"));
                Assert.Contains("usrB" + id, text);
                Assert.Contains("55", text);
                // the power influence, noise and impulse noise filters a version 6 script keeps,
                // and the impulse noise blanking time as the grid shows it
                Assert.Matches(@"(?s) G\r\n.* E\r\n.* V35\r\n.* 125ms\r\n", text);
            }
        }

        [Fact]
        public void NewScriptIsNamedSavedAndDeleted()
        {
            string path = ScriptPath("usrN" + id);
            using (var w = new MainWindow())
            {
                ShowScripts(w);
                // The name dialog is answered with N plus id, and the new script is expected on
                // disk under usrN plus id, holding a default config's threshold.
                Call(w, "mnuFileNew_Click", Type("N" + id), w, EventArgs.Empty);
                Assert.Equal(new AutoTestConfig().StressThreshold, Saved(path).StressThreshold);
                Assert.Equal("usrN" + id, Assert.IsType<frmAutotestScript>(w.Child).CurrentRecord.ScriptName);

                // The node is selected so that Delete acts on this script; Yes answers its
                // confirmation.
                MainWindow.Select(w.Get<MilalioTree>("tvAutoScript"), path);
                w.Call("mnuFileDelete_Click", DialogResult.Yes, w, EventArgs.Empty);
                Assert.False(File.Exists(path));
                Assert.IsType<frmEmpty>(w.Child);
            }
        }

        [Fact]
        public void LeavingAnEditedScriptOffersToSaveIt()
        {
            string path = Script("usrE" + id, 33);
            string other = Script("usrF" + id, 20);
            using (var w = new MainWindow())
            {
                ShowScripts(w);
                ClickScript(w, path);
                EditCell(w, "33", "44");
                // Moving to another script after an edit opens one prompt; Yes saves the edit, so
                // 44 is on disk.
                ClickScript(w, other, DialogResult.Yes);
                Assert.Single(w.Dialogs);
                Assert.Equal(44f, Saved(path).StressThreshold);
            }
        }

        [Fact]
        public void FactoryScriptIsNotSavedWithoutThePassword()
        {
            // The name below does not start with usr, and the password is marked as not verified.
            Utility.PasswordVerified(false);
            string path = Script("G" + id, 33);
            using (var w = new MainWindow())
            {
                ShowScripts(w);
                ClickScript(w, path);
                EditCell(w, "33", "55");
                // Save opens exactly one dialog, answered Cancel, and the file keeps 33.
                w.Call("mnuFileSave_Click", DialogResult.Cancel, w, EventArgs.Empty);
                Assert.Single(w.Dialogs);
                Assert.Equal(33f, Saved(path).StressThreshold);
            }
        }

        [Fact]
        public void SaveAsRefusesANameThatIsNoFileName()
        {
            string path = Script("usrH" + id, 33);
            // The question mark cannot appear in a Windows file name; the path is still listed so
            // it would be removed if created.
            string refused = ScriptPath("usra?" + id);
            bool stayed = false;
            using (var w = new MainWindow())
            {
                ShowScripts(w);
                ClickScript(w, path);
                Call(w, "mnuFileSaveAs_Click", f =>
                {
                    // Dialogs other than the name dialog, such as the message the refused name
                    // brings up, are closed with OK.
                    if (!(f is frmScriptName))
                    {
                        f.DialogResult = DialogResult.OK;
                        return;
                    }
                    f.ActiveControl.Text = "a?" + id;
                    f.BeginInvoke((Action)((Button)f.AcceptButton).PerformClick);
                    // Queued after the OK click, this records whether the name dialog was still
                    // visible, then closes it with Cancel.
                    f.BeginInvoke((Action)(() => { stayed = f.Visible; ((Button)f.CancelButton).PerformClick(); }));
                }, w, EventArgs.Empty);
                Assert.True(stayed);
                // Two dialogs are recorded: the name dialog and the one opened by the refusal.
                Assert.Equal(2, w.Dialogs.Count);
                Assert.False(File.Exists(refused));
            }
        }

        [Fact]
        public void FileMenuOpensDropsSavesPrintsAndDeletesARecord()
        {
            using (var w = new MainWindow())
            {
                string path = Path.Combine(w.Folder, "R" + id + ".atrv");
                string other = Path.Combine(w.Folder, "D" + id + ".atrv");
                // Both records go through the record writer into the window's folder, each with
                // its own test id.
                new AutoTestRecord { TestId = "R" + id, TestDate = DateTime.Today, ScriptName = "S" }.WriteAutotestRecordToFile(path);
                new AutoTestRecord { TestId = "D" + id, TestDate = DateTime.Today, ScriptName = "S" }.WriteAutotestRecordToFile(other);

                // Mono's dialog otherwise starts in the folder it last used, which may be gone
                w.Get<OpenFileDialog>("openSkData").InitialDirectory = w.Folder;
                // The Open dialog has no default button, so Type presses the button labelled Open
                // after typing the full path.
                Call(w, "mnuFileOpen_Click", Type(path, "Open"), w, EventArgs.Empty);
                Assert.Equal("R" + id, Assert.IsType<frmAutoTest>(w.Child).CurrentRecord.TestId);

                // Nothing is selected in the tree, so Print takes the file chosen in the Open dialog.
                NoPrinter(w);
                w.Call("mnuFilePrint_Click", DialogResult.OK, w, EventArgs.Empty);
                // The print path goes through two dialogs whose recorded names begin with Print:.
                Assert.Equal(2, w.Dialogs.Count(d => d.StartsWith("Print:")));

                // A file-drop payload holding the other record; DragEnter has to answer Copy
                // before DragDrop opens it.
                var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { other }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                w.Call("frmDesktopUtility_DragEnter", w, drop);
                Assert.Equal(DragDropEffects.Copy, drop.Effect);
                w.Call("frmDesktopUtility_DragDrop", w, drop);
                Assert.Equal("D" + id, Assert.IsType<frmAutoTest>(w.Child).CurrentRecord.TestId);
                // Plain text naming the same file is refused with None.
                var text = new DragEventArgs(new DataObject(DataFormats.Text, other), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                w.Call("frmDesktopUtility_DragEnter", w, text);
                Assert.Equal(DragDropEffects.None, text.Effect);

                w.SelectLocal(path);
                string export = Path.Combine(w.Folder, "R.txt");
                // Save on a record brings up a save dialog; the typed path gets a text export that
                // contains the record's id.
                Call(w, "mnuFileSave_Click", Type(export, "Save"), w, EventArgs.Empty);
                Assert.Contains("R" + id, File.ReadAllText(export));

                // No keeps the file; Yes deletes it and the window falls back to the empty view.
                w.Call("mnuFileDelete_Click", DialogResult.No, w, EventArgs.Empty);
                Assert.True(File.Exists(path));
                w.Call("mnuFileDelete_Click", DialogResult.Yes, w, EventArgs.Empty);
                Assert.False(File.Exists(path));
                Assert.IsType<frmEmpty>(w.Child);
            }
        }
    }
}
