using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace FentaTra
{
    /// <summary>
    /// Names the file or folder clicked in a MilalioTree: its full path, or null/empty when the
    /// click selected nothing that can be opened.
    /// </summary>
    public class MilalioTreeArg : EventArgs
    {
        private string name;

        public MilalioTreeArg(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }

    /// <summary>
    /// Folder tree of the PC side (local data, autotest scripts). Nodes are read from disk; each
    /// folder and file node holds its full path in Tag, while the root node has no Tag.
    /// </summary>
    public class MilalioTree : TreeView
    {
        public delegate void TreeSelectionHandler(object sender, MilalioTreeArg e);
        public event TreeSelectionHandler TreeSelection;

        // Indexes in the main window's tree image list.
        private const int IconLocalPC = 0;
        private const int IconFolderOpen = 1;
        private const int IconFolder = 2;
        private const int IconAutoTest = 3;
        private const int IconImpulseNoise = 4;
        private const int IconScript = 5;
        private const int IconTdr = 7;
        private const int IconUserSetting = 8;
        private const int IconText = 9;
        private const int IconSpectral = 10;
        private const int IconLoadCoil = 11;
        private const int IconLocked = 12;
        private const int IconUnlocked = 13;

        private string rootDir;
        private string searchPattern;
        private string title;
        private bool scriptTree;

        /// <param name="rootDir">folder shown by the tree</param>
        /// <param name="searchPattern">file pattern such as "*.xml"; empty lists every file</param>
        /// <param name="title">the tree's title; the script tree shows it as its root</param>
        /// <param name="images">the image list the icon indexes refer to</param>
        /// <param name="scriptTree">true lists autotest scripts only</param>
        public MilalioTree(string rootDir, string searchPattern, string title, ImageList images, bool scriptTree)
        {
            this.rootDir = rootDir;
            this.searchPattern = String.IsNullOrEmpty(searchPattern) ? "*" : searchPattern;
            this.title = title;
            this.scriptTree = scriptTree;

            this.ImageList = images;
            this.HideSelection = false;
            this.Dock = DockStyle.Fill;
            this.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.MilalioTree_NodeMouseClick);
            this.AfterExpand += new TreeViewEventHandler(this.MilalioTree_AfterExpand);
            this.AfterCollapse += new TreeViewEventHandler(this.MilalioTree_AfterCollapse);

            RefreshTreeView();
        }

        /// <summary>
        /// The local tree's root is always "Local Data" (the main window compares with that text);
        /// the script tree's root shows the title.
        /// </summary>
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                if (scriptTree && this.Nodes.Count > 0)
                {
                    this.Nodes[0].Text = value;
                }
            }
        }

        /// <summary>
        /// Re-reads the whole tree from disk. Nodes that still exist are kept, so the selection
        /// and the expanded folders stay as they were.
        /// </summary>
        public void RefreshTreeView()
        {
            if (this.Nodes.Count == 0)
            {
                int icon = scriptTree ? IconScript : IconLocalPC;
                TreeNode root = new TreeNode(scriptTree ? title : "Local Data", icon, icon);
                this.Nodes.Add(root);
                root.Expand();
            }

            this.BeginUpdate();
            SyncFolder(this.Nodes[0], rootDir);
            this.EndUpdate();
        }

        /// <summary>
        /// Re-reads the folder of the selected node (the node itself when it is a folder) after a
        /// file in it was saved or deleted, and expands it.
        /// </summary>
        public void ExpandCurrentTreeNode()
        {
            TreeNode node = this.SelectedNode;
            if (node != null && node.Tag != null && !Directory.Exists(node.Tag.ToString()))
            {
                node = node.Parent;
            }

            if (node == null || node.Tag == null)
            {
                RefreshTreeView();
                return;
            }

            this.BeginUpdate();
            SyncFolder(node, node.Tag.ToString());
            this.EndUpdate();
            node.Expand();
        }

        /// <summary>
        /// Lock state of an xDSL profile: -1 when the file is not a profile (no root "locked"
        /// element) or cannot be read, 0 when unlocked, 1 when locked. The file's node gets the
        /// matching icon.
        /// </summary>
        public int ProcessProfileLocked(FileInfo fi)
        {
            int state = ReadLockState(fi.FullName);

            TreeNode node = FindNode(this.Nodes, fi.FullName);
            if (node != null)
            {
                SetIcon(node, FileIcon(fi.Name, state));
            }
            return state;
        }

        private static int ReadLockState(string fileName)
        {
            try
            {
                XDocument xdoc = XDocument.Load(fileName);
                string value = XmlOptions.GetValueOfRootElement(xdoc, "locked");
                if (value == null)
                {
                    return -1;
                }
                return value.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Brings the children of a folder node in line with the disk: folders first, then files,
        /// each by name. Nodes of entries that are gone are removed and new entries are inserted in
        /// place, so the nodes that remain are the same objects as before.
        /// </summary>
        private void SyncFolder(TreeNode folderNode, string dir)
        {
            List<FileSystemInfo> entries = new List<FileSystemInfo>();
            try
            {
                DirectoryInfo di = new DirectoryInfo(dir);
                DirectoryInfo[] dirs = di.GetDirectories();
                Array.Sort(dirs, (a, b) => StringComparer.OrdinalIgnoreCase.Compare(a.Name, b.Name));
                entries.AddRange(dirs);

                FileInfo[] files = di.GetFiles(searchPattern);
                Array.Sort(files, (a, b) => StringComparer.OrdinalIgnoreCase.Compare(a.Name, b.Name));
                foreach (FileInfo fi in files)
                {
                    if (!scriptTree || IsScript(fi.Name))
                    {
                        entries.Add(fi);
                    }
                }
            }
            catch (Exception)
            {
                // an unreadable folder shows as empty
            }

            HashSet<string> paths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (FileSystemInfo entry in entries)
            {
                paths.Add(entry.FullName);
            }
            for (int i = folderNode.Nodes.Count - 1; i >= 0; i--)
            {
                if (!paths.Contains(folderNode.Nodes[i].Tag.ToString()))
                {
                    folderNode.Nodes.RemoveAt(i);
                }
            }

            // The kept nodes are already in this order, so each entry either matches the node at
            // its index or is new.
            for (int i = 0; i < entries.Count; i++)
            {
                FileSystemInfo entry = entries[i];
                TreeNode node;
                if (i < folderNode.Nodes.Count && String.Equals(folderNode.Nodes[i].Tag.ToString(), entry.FullName, StringComparison.OrdinalIgnoreCase))
                {
                    node = folderNode.Nodes[i];
                }
                else
                {
                    node = new TreeNode(entry.Name);
                    node.Tag = entry.FullName;
                    folderNode.Nodes.Insert(i, node);
                }

                if (entry is DirectoryInfo)
                {
                    SetIcon(node, node.IsExpanded ? IconFolderOpen : IconFolder);
                    SyncFolder(node, entry.FullName);
                }
                else
                {
                    int lockState = entry.Name.ToLower().EndsWith(".xml") ? ReadLockState(entry.FullName) : -1;
                    SetIcon(node, FileIcon(entry.Name, lockState));
                }
            }
        }

        private static bool IsScript(string name)
        {
            string lower = name.ToLower();
            return lower.EndsWith(".spc") || lower.EndsWith(".spcv") || lower.EndsWith(".spfv");
        }

        /// <summary>
        /// Icon by file kind, as the device view groups them.
        /// </summary>
        private static int FileIcon(string name, int lockState)
        {
            string lower = name.ToLower();
            if (lockState == 1)
                return IconLocked;
            if (lockState == 0)
                return IconUnlocked;
            if (IsScript(lower))
                return IconScript;
            if (lower.EndsWith(".atr") || lower.EndsWith(".atrv") || lower.EndsWith(".atrv3") || lower.EndsWith(".fatrv") || lower.EndsWith(".d2rv"))
                return IconAutoTest;
            if (lower.EndsWith(".tdr") || lower.EndsWith(".tdrv"))
                return IconTdr;
            if (lower.EndsWith(".imp"))
                return IconImpulseNoise;
            if (lower.EndsWith(".spt"))
                return IconSpectral;
            if (lower.EndsWith(".lcl"))
                return IconLoadCoil;
            if (lower.EndsWith(".sks") || lower.Contains("phonebook.txt") || lower.Contains("cable_") || lower.Contains("cables"))
                return IconUserSetting;
            return IconText;
        }

        private static void SetIcon(TreeNode node, int index)
        {
            node.ImageIndex = index;
            node.SelectedImageIndex = index;
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, string fullName)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag != null && String.Equals(new FileInfo(node.Tag.ToString()).FullName, fullName, StringComparison.OrdinalIgnoreCase))
                {
                    return node;
                }
                TreeNode found = FindNode(node.Nodes, fullName);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private void MilalioTree_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                SetIcon(e.Node, IconFolderOpen);
            }
        }

        private void MilalioTree_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag != null)
            {
                SetIcon(e.Node, IconFolder);
            }
        }

        /// <summary>
        /// Any click on a node selects it (a right click too, so the context menu acts on it) and
        /// reports its path. The root reports null; in the script tree a folder reports "".
        /// </summary>
        private void MilalioTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.SelectedNode = e.Node;
            if (TreeSelection == null)
            {
                return;
            }

            string name = (e.Node.Tag == null) ? null : e.Node.Tag.ToString();
            if (scriptTree && name != null && Directory.Exists(name))
            {
                name = "";
            }
            TreeSelection(this, new MilalioTreeArg(name));
        }
    }
}
