/*
 * Builds the main window and checks what its constructor sets up: the tree image list, the
 * open-dialog filter, the three-button navigation pane with the local PC button selected, and a
 * local data tree that lists the results folder. A second test writes two dates into the file the
 * trial check reads and expects the check to refuse.
 */
using System;
using System.IO;
using System.Linq;
using MT.WindowsUI.NavigationPane;
using Xunit;

namespace FentaTra.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartShowsThePanesAndTheResultsFolder()
        {
            // Controls are fetched by their field names through Get, and the using block disposes
            // the window when the checks end.
            using (var w = new MainWindow())
            {
                // The constructor swallows its errors: a missing resource would leave these unset.
                Assert.Equal(14, w.Get<System.Windows.Forms.ImageList>("trImages").Images.Count);
                Assert.Contains("*.atr", w.Get<System.Windows.Forms.OpenFileDialog>("openSkData").Filter);
                NavigateBar pane = w.Get<NavigateBar>("outlookNavigatePane");
                Assert.Equal(3, pane.NavigateBarButtons.Count);
                Assert.Same(w.Get<NavigateBarButton>("nvbLocalPC"), pane.SelectedButton);

                MilalioTree tree = w.Get<MilalioTree>("tvLocalPC");
                // The tree is rebuilt before reading it, so the root "Local Data" node and its
                // children reflect the folders on disk, one of which must carry the last segment
                // of w.Folder.
                tree.RefreshTreeView();
                Assert.Equal("Local Data", tree.Nodes[0].Text);
                Assert.Contains(Path.GetFileName(w.Folder), tree.Nodes[0].Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void TrialCheckRefusesOnceThirtyDaysHavePassed()
        {
            string path = "/TrinityLongHorn.dll";
            // Any existing file at this fixed path is held in memory and put back in finally; if
            // there was none, the file written here is deleted, so the disk is left as it was
            // found.
            byte[] kept = File.Exists(path) ? File.ReadAllBytes(path) : null;
            try
            {
                using (var w = new BinaryWriter(File.Create(path)))
                {
                    // BinaryWriter stores each as a length-prefixed string in the current
                    // culture's short date format: first the day 31 days back, then today, a gap
                    // one day past thirty.
                    w.Write(DateTime.Today.AddDays(-31).ToShortDateString());
                    w.Write(DateTime.Today.ToShortDateString());
                }
                Assert.False(ValidateDemo.IsValidDemo());
            }
            finally
            {
                if (kept != null) File.WriteAllBytes(path, kept); else File.Delete(path);
            }
        }
    }
}
