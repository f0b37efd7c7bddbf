using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace FentaTra.Tests
{
    /// <summary>
    /// Drives the main window as its menus, trees and panes do: it shows the window, calls its
    /// handlers by name and answers the modal dialogs they open.
    /// </summary>
    internal sealed class MainWindow : IDisposable
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public readonly frmDesktopUtility Form;

        /// <summary>
        /// A folder of its own under the Local PC tree's root, removed on Dispose.
        /// </summary>
        public readonly string Folder = Path.Combine(Utility.GetTestResultsDirSK(), "test-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The texts of the dialogs answered so far.
        /// </summary>
        public readonly List<string> Dialogs = new List<string>();

        public MainWindow()
        {
            StringManager.startupPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
            Directory.CreateDirectory(Folder);
            Form = new frmDesktopUtility();
            Form.Show();
            Pump();
        }

        public void Dispose()
        {
            Form.Dispose();
            Pump();
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }

        public static void Pump(int milliseconds = 300)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public T Get<T>(string field)
        {
            return (T)typeof(frmDesktopUtility).GetField(field, All).GetValue(Form);
        }

        /// <summary>
        /// Calls a handler or method of the window; every modal dialog it opens meanwhile is
        /// closed with the given answer, and its text is kept in Dialogs.
        /// </summary>
        public object Call(string method, DialogResult answer, params object[] args)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f != Form && f.Modal)
                    {
                        Dialogs.Add(f.Text + ": " + string.Join(" ", Texts(f)));
                        f.DialogResult = answer;
                    }
                }
            };
            timer.Start();
            try
            {
                MethodInfo m = typeof(frmDesktopUtility).GetMethods(All).First(x => x.Name == method && x.GetParameters().Length == args.Length);
                return m.Invoke(Form, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
                Pump();
            }
        }

        public object Call(string method, params object[] args)
        {
            return Call(method, DialogResult.Cancel, args);
        }

        /// <summary>
        /// Clicks a file or folder in the Local PC tree.
        /// </summary>
        public void SelectLocal(string path, DialogResult answer = DialogResult.Cancel)
        {
            Call("tvLocalPC_TreeSelection", answer, this, new MilalioTreeArg(Select(Get<MilalioTree>("tvLocalPC"), path)));
        }

        /// <summary>
        /// Selects the node of the path and gives the path as the tree reports it.
        /// </summary>
        public static string Select(MilalioTree tree, string path)
        {
            tree.RefreshTreeView();
            tree.SelectedNode = Find(tree.Nodes, path);
            return tree.SelectedNode?.Tag as string ?? path;
        }

        private static TreeNode Find(TreeNodeCollection nodes, string path)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag is string tag && Path.GetFullPath(tag) == Path.GetFullPath(path))
                    return node;
                node.Expand();
                TreeNode found = Find(node.Nodes, path);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The form now shown in the window's right-hand panel.
        /// </summary>
        public Control Child
        {
            get
            {
                Panel panel = Get<Panel>("pnlChild");
                return panel.Controls.Count > 0 ? panel.Controls[0] : null;
            }
        }

        /// <summary>
        /// Every text shown by a control and the controls inside it.
        /// </summary>
        public static IEnumerable<string> Texts(Control control)
        {
            if (!string.IsNullOrEmpty(control.Text))
                yield return control.Text;
            if (control is DataGridView grid)
            {
                foreach (DataGridViewRow row in grid.Rows)
                    foreach (DataGridViewCell cell in row.Cells)
                        if (cell.Value != null)
                            yield return cell.Value.ToString();
            }
            foreach (Control child in control.Controls)
                foreach (string text in Texts(child))
                    yield return text;
        }
    }
}
