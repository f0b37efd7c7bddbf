/*
 * Shows the files held on a connected handheld device as a tree grouped by file group, and lets
 * the user copy, delete, refresh or back them up through a shared DeviceManager. The owner reports
 * connection changes through ChangeConnectionStatus, which calls UpdateStatus to set the header
 * label and image and to enable or clear the tree. RefreshSidekickInfo rebuilds the tree from
 * dMgr.SkPlusFileList under a single root node, creating group nodes on demand and tagging each
 * file node with its DeviceFileInfo. trView_AfterSelect attaches either the group menu or the file
 * menu, and the menu handlers read the selected node's Tag to decide what to hand to the device
 * manager.
 */
using System;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using FentaTra.Forms;
using OVT.DeviceMgr;

namespace FentaTra
{
    public class frmSkplus : Form
    {
        /// <summary>
        /// Device manager passed in by the owner; the file list, deletes, copies, refreshes and
        /// backups all go through it.
        /// </summary>
        private DeviceManager dMgr;
        private IContainer components;
        private ImageList trImages;
        private TreeView trView;
        private ComponentResourceManager resources;
        private TreeNode treeNode1;
        private PictureBox pbSkPlus;
        private PictureBox pbPC;
        private PictureBox pbStatus;
        private Label lbStatus;
        private ImageList imgState;
        private ContextMenuStrip cmnuFiles;
        private ToolStripMenuItem cmnuCopyRecord;
        private ToolStripMenuItem cmnuDeleteRecord;
        private ImageList imgCmnu;
        private ContextMenuStrip cmnuGroup;
        private ToolStripMenuItem cmnuCopyAll;
        private ToolStripMenuItem cmnuDeleteAll;
        private Label lblMsg;
        private Panel pnlHdr;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem backupToolStripMenuItem;
        /// <summary>
        /// Cached connection state that UpdateStatus and RefreshSidekickInfo read; it changes only
        /// in the constructor and ChangeConnectionStatus, not when dMgr's own state changes.
        /// </summary>
        private SkConnectionState connstatus = SkConnectionState.SkDisconnected;

        /// <summary>
        /// connstatus is copied before dMgr is stored, and the strings, status and tree are not
        /// filled until the Load or VisibleChanged handlers run InitializeStrings.
        /// </summary>
        public frmSkplus(ref DeviceManager dev)
        {
            InitializeComponent();
            connstatus = dev.ConnectionState;
            trView.ExpandAll();
            dMgr = dev;
        }

        /// <summary>
        /// Called whenever the connection state changes
        /// </summary>
        /// <param name="connected"></param>
        public void ChangeConnectionStatus(SkConnectionState connected)
        {
            connstatus = connected;
            // Redraws the header and, for every state except connected, empties the tree; it does
            // not fill the tree, which is left to RefreshSidekickInfo.
            UpdateStatus();
        }

        /// <summary>
        /// Each of the four states sets label text, colour and arrow image; connecting,
        /// disconnected and not supported also clear and disable the tree, while connected only
        /// enables it.
        /// </summary>
        private void UpdateStatus()
        {
            // Update connection status graphics
            switch (connstatus)
            {
                case SkConnectionState.SkConnecting:
                    lbStatus.Text = StringManager.GetString("IDS_SD_CONNECTING");
                    lbStatus.ForeColor = Color.DarkGoldenrod;
                    pbStatus.Image = Properties.Resources.Arrows;
                    ClearTree();
                    trView.Enabled = false;
                    break;
                case SkConnectionState.SkConnected:
                    lbStatus.Text = StringManager.GetString("IDS_DIAL_CON");
                    lbStatus.ForeColor = Color.Green;
                    pbStatus.Image = Properties.Resources.Arrows;
                    trView.Enabled = true;
                    break;
                case SkConnectionState.SkDisconnected:
                    lbStatus.Text = StringManager.GetString("IDS_SD_DISCONNECTED");
                    lbStatus.ForeColor = Color.Red;
                    pbStatus.Image = Properties.Resources.No_Arrows;
                    ClearTree();
                    trView.Enabled = false;
                    break;
                case SkConnectionState.SkNotSupported:
                    lbStatus.Text = StringManager.GetString("IDS_SD_UNSUPPORTED");
                    lbStatus.ForeColor = Color.Red;
                    pbStatus.Image = Properties.Resources.No_Arrows;
                    ClearTree();
                    trView.Enabled = false;                                                                    
                    break;
            }

            // Update device name in tree view
            treeNode1.Text = StringManager.GetString("IDS_SD_SIDEKICK");
            // The root first gets the generic label and is renamed only when connected and the
            // reported system name matches; for example "Sidekick" or "SidekickPlus" gives
            // IDS_SD_SKPLUS_DEVICE, "CableScoutTV220" gives IDS_SD_TV220_DEVICE, and any other
            // name keeps the generic label.
            if (connstatus == SkConnectionState.SkConnected)
            {
                if ((dMgr.SidekickInfo.SystemInfo.Name == "SidekickPlus") || 
                    (dMgr.SidekickInfo.SystemInfo.Name == "Sidekick"))
                {
                    treeNode1.Text = StringManager.GetString("IDS_SD_SKPLUS_DEVICE");
                }
                else if (dMgr.SidekickInfo.SystemInfo.Name == "CableScoutTV220")
                {
                    treeNode1.Text = StringManager.GetString("IDS_SD_TV220_DEVICE");
                }
            }

            // Forces the form to repaint after the header controls change.
            this.Invalidate();
        }

        /// <summary>
        /// Load and VisibleChanged both run InitializeStrings, so each time the form is shown or
        /// hidden the strings are reloaded and the tree is rebuilt.
        /// </summary>
        private void frmSkplus_Load(object sender, EventArgs e)
        {
            InitializeStrings();
        }

        private void frmSkplus_VisibleChanged(object sender, EventArgs e)
        {
            InitializeStrings();
        }

        private void InitializeStrings()
        {
            // Context menu strings
            treeNode1.Text = StringManager.GetString("IDS_SD_SIDEKICK");
            cmnuCopyRecord.Text = StringManager.GetString("IDS_SD_COPY_RECORD_PC");
            cmnuDeleteRecord.Text = StringManager.GetString("IDS_SD_DELETE_RECORD");
            cmnuCopyAll.Text = StringManager.GetString("IDS_SD_COPY_ALL");
            cmnuDeleteAll.Text = StringManager.GetString("IDS_SD_DELETE_ALL");
            refreshToolStripMenuItem.Text = StringManager.GetString("IDS_SD_REFRESH");
            lblMsg.Text = StringManager.GetString("IDS_SD_COPY_TEST");

            // UpdateStatus runs after the menu texts are set and replaces the generic root text
            // set above with the device-specific one; it may also clear the tree, so
            // RefreshSidekickInfo must come after it.
            this.UpdateStatus();
            this.RefreshSidekickInfo();
        }

        /// <summary>
        /// Removes only the group and file nodes; the root node from InitializeComponent stays, so
        /// Nodes[0] is always present.
        /// </summary>
        public void ClearTree()
        {
            this.trView.Nodes[0].Nodes.Clear();
        }

        /// <summary>
        /// The text depends only on the group flag: true gives the copy-all string, false the
        /// single-record string.
        /// </summary>
        private string GetCopyMenuText(string node, bool group)
        {
            string cmnu = group ? "IDS_SD_COPY_ALL" : "IDS_SD_COPY_RECORD_PC";
            return StringManager.GetString(cmnu);
        }

        private string GetDeleteMenuText(string node, bool group)
        {
            string cmnu = group ? "IDS_SD_DELETE_ALL" : "IDS_SD_DELETE_RECORD";
            return StringManager.GetString(cmnu);
        }

        /// <summary>
        /// The backup item and its separator are hidden on every selection and shown again only for
        /// a TV220 root, so they never linger after another node is picked.
        /// </summary>
        private void trView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // We need the file information to delete file - retrieve from the file tree
            toolStripSeparator1.Visible = false;
            backupToolStripMenuItem.Visible = false;
            DeviceFileInfo skFile = null;
            if (e.Node == this.trView.Nodes[0])
            {
                // The device node is selected
                cmnuCopyAll.Text = StringManager.GetString("IDS_SD_COPY_ALL");
                cmnuDeleteAll.Text = StringManager.GetString("IDS_SD_DELETE_ALL");

                // Relies on the root text set by UpdateStatus; the backup entry appears only when
                // that localized device label contains "TV220".
                if (e.Node.Text.Contains("TV220"))
                {
                    toolStripSeparator1.Visible = true;
                    backupToolStripMenuItem.Visible = true;
                    backupToolStripMenuItem.Text = StringManager.GetString("IDS_SD_BACKUP");
                }

                // show group context menu
                this.trView.ContextMenuStrip = cmnuGroup;
                // Returns early so the root is never treated as a file node, even if its Tag were
                // set.
                return;

            }

            try
            {
                if (e.Node.Tag != null)
                {
                    // The as-cast gives null for group nodes, whose Tag is the group name string,
                    // so they fall into the group-menu branch below.
                    skFile = e.Node.Tag as DeviceFileInfo;
                }
            }
            catch (System.Exception)
            {
                skFile = null;
            }

            if (skFile == null)
            {
                cmnuCopyAll.Text = GetCopyMenuText(e.Node.Text, true);
                cmnuDeleteAll.Text = GetDeleteMenuText(e.Node.Text, true);
                // show group context menu
                this.trView.ContextMenuStrip = cmnuGroup;
            }

            else
            {
                cmnuCopyRecord.Text = GetCopyMenuText(e.Node.Text, false);
                cmnuDeleteRecord.Text = GetDeleteMenuText(e.Node.Text, false);
                // show file context menu
                this.trView.ContextMenuStrip = cmnuFiles;
            }
        }

        /// <summary>
        /// Copy the test result of the right-clicked item
        /// </summary>
        /// 
        private void cmnuCopyRecord_Click(object sender, EventArgs e)
        {
            // Get the item and copy the test(s)
            TreeNode node = this.trView.SelectedNode;
            // With no selection the handler exits before the wait cursor is set, so the cursor is
            // never left in the wait state.
            if (node == null) return;
            this.Cursor = Cursors.WaitCursor; // showing the user that something is happening

            DeviceFileInfo file = null;
            try
            {
                // The file menu is attached only to nodes whose Tag is a DeviceFileInfo (see
                // trView_AfterSelect), so the cast normally succeeds; a failed cast leaves file as
                // null, which is still passed to CopyTestRecords.
                file = (DeviceFileInfo)node.Tag;
            }

            catch (System.Exception)
            {
                file = null;
            }

            dMgr.CopyTestRecords(file);
            this.Cursor = Cursors.Arrow;      // Everything's done, bring cursor back!
        }

        /// <summary>
        /// Copy all test results from the right-clicked group
        /// </summary>
        /// 
        private void cmnuCopyAll_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor; // showing the user that something is happening

            TreeNode parent = trView.SelectedNode;        // Node that was clicked
            // Passes the node's displayed text as the group name; for group nodes this is the raw
            // group name set in GetParentNode, and for the root it is the device label.
            dMgr.CopyAllRecords(trView.SelectedNode.Text);
            
            this.Cursor = Cursors.Arrow;      // Everything's done, bring cursor back!
        }

        /// <summary>
        /// Deletefile from sidekickplus
        /// </summary>
        private void cmnuDeleteRecord_Click(object sender, EventArgs e)
        {
            TreeNode node = this.trView.SelectedNode;
            if (node == null) return;
            this.Cursor = Cursors.WaitCursor; // showing the user that something is happening

            // A null Tag skips the delete, but the tree is still rebuilt below.
            if (node.Tag != null)
            { 
                DeviceFileInfo file = (DeviceFileInfo)node.Tag;
                // Deletes one file; the delete-all loop passes false for this flag and instead
                // refreshes the device manager once after the loop.
                dMgr.DeleteSidekickFile(file, true);
            }

            this.RefreshSidekickInfo();         // refresh the sk plus info!
            this.Cursor = Cursors.Arrow;      // Everything's done, bring cursor back!
        }

        /// <summary>
        /// Delete all files in the right-clicked group
        /// Takens the parent node of the selected position 
        /// as the group for all files to be deleted
        /// </summary>
        private void cmnuDeleteAll_Click(object sender, EventArgs e)
        {
            TreeNode parent = this.trView.SelectedNode;
            if (parent == null)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // The group menu is attached only to the root and to group nodes, so the else branch
            // runs for a group and deletes each file node under it.
            if (parent == this.trView.Nodes[0])         // The root node is selected
            {
                dMgr.DeleteAllSidekickFiles();
            }
            else
            {
                // The loop never removes tree nodes, so the indices stay valid while deleting; the
                // tree is rebuilt only after the loop.
                for (int i = 0; i < parent.Nodes.Count; i++)
                {
                    System.Windows.Forms.TreeNode node = parent.Nodes[i];

                    if (node.Tag != null)
                    { 
                        DeviceFileInfo file = null;
                        try
                        {
                            file = (DeviceFileInfo)node.Tag;
                        }
                        catch (System.Exception)
                        {
                            file = null;
                        }

                        if (file != null)
                        {
                            dMgr.DeleteSidekickFile(file, false);
                        }
                    }
                }
            }

            // The device manager's list is refreshed first so that the tree rebuilt on the next
            // line reflects the deletions.
            dMgr.RefreshSidekickInfo();        // refresh the sk plus info!
            this.RefreshSidekickInfo();        // refresh the tree info!
            this.Cursor = Cursors.Arrow;      // Everything's done, bring cursor back!
        }
        
        /// <summary>
        /// Level 0 is the root and level 1 a group, so only file nodes at level 2 get past the
        /// first check.
        /// </summary>
        private void trView_DoubleClick(object sender, EventArgs e)
        {

            if (trView.SelectedNode == null || trView.SelectedNode.Level < 2) return;

            //Get the current node
            string recordName = trView.SelectedNode.Text;

            // Get the tag, which is the file information
            if (trView.SelectedNode.Tag == null) return;

            DeviceFileInfo file = null;
            try
            {
                file = (DeviceFileInfo)trView.SelectedNode.Tag;
            }
            catch (System.Exception)
            {
                file = null;
            }

            if (file == null) 
                return;

            // Show the record
            MessageBox.Show("Save Record To Local Data For Viewing",
                recordName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Maps a group name to an index in trImages; for example "TDR Traces" gives 7 (SmTdr.ico),
        /// and any unlisted group gives 0 (localpc.ico). The numbers must follow the key order set
        /// in InitializeComponent.
        /// </summary>
        private Int32 GetIconIndex(string group)
        {
            Int32 index = 0;
            switch (group)
            {
                case "AutoTest": index = 3; break;
                case "TDR Traces": index = 7; break;
                case "Impulse Noise": index = 4; break;
                case "Spectrum Traces": index = 10; break;
                case "AutoTest Scripts": index = 5; break;
                case "User Settings": index = 8; break;
                case "Load Coils": index = 11; break;
            }
            return index;
        }

        /// <summary>
        /// Returns the localized label for a known group name and the name itself for any other
        /// group.
        /// </summary>
        private string GetGroupDescriptor(string group)
        {
            string strRet = group;
            switch (group)
            {
                case "AutoTest": strRet = StringManager.GetString("IDS_HDR_AUTO"); break;
                case "TDR Traces": strRet = StringManager.GetString("IDS_SD_TDR_TRACES"); break;
                case "Impulse Noise": strRet = StringManager.GetString("IDS_SD_IMPULSE_NOISE"); break;
                case "Spectrum Traces": strRet = StringManager.GetString("IDS_SD_SPECTRAL"); break;
                case "AutoTest Scripts": strRet = StringManager.GetString("IDS_SD_AUTOTEST_CONFIGS"); break;
                case "User Settings": strRet = StringManager.GetString("IDS_SD_USER_SETTINGS"); break;
                case "Load Coils": strRet = StringManager.GetString("IDS_AT_LC"); break;
            }
            return strRet;
        }

        /// <summary>
        /// Finds a root child by exact text match, or appends a new group node; for example, the
        /// first "AutoTest" file creates a group node with icon 3 and Tag "AutoTest", and later
        /// AutoTest files reuse it.
        /// </summary>
        private TreeNode GetParentNode(string groupName)
        {
            TreeNode root = this.trView.Nodes[0];
            TreeNode groupNode = null;
            for (int i = 0; i < root.Nodes.Count; i++)
            {
                if (root.Nodes[i].Text == groupName)
                {
                    groupNode = root.Nodes[i];
                    break;
                }
            }

            // We haven't found the Node with the group, make it
            if (groupNode == null)
            {
                Int32 index = GetIconIndex(groupName);
                groupNode = new TreeNode(groupName, index, index);
                // A string Tag marks this as a group node, which trView_AfterSelect's as-cast and
                // the delete handlers rely on.
                groupNode.Tag = groupName;
                root.Nodes.Add(groupNode);
            }
            return groupNode;
        }

        /// <summary>
        /// Clears and repopulates the tree, so any expansion or selection made by the user is lost.
        /// </summary>
        public void RefreshSidekickInfo()
        {
            ClearTree();

            // When not connected the tree is left empty after ClearTree.
            if (connstatus == SkConnectionState.SkConnected)
            {
                // Get all the SkPlus files
                foreach (DeviceFileInfo file in
                    dMgr.SkPlusFileList.Distinct().ToList())
                {
                    // Get the group node
                    TreeNode groupNode = GetParentNode(file.GroupName);

                    // Create this file
                    int index = GetIconIndex(file.GroupName);

                    // File nodes reuse their group's icon index and keep the DeviceFileInfo in Tag
                    // for the copy, delete and double-click handlers.
                    TreeNode fileNode = new TreeNode(file.Name, index, index);
                    fileNode.Tag = file;
                    groupNode.Nodes.Add(fileNode);
                }

                // Expand the nodes
                this.trView.ExpandAll();
            }
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checks dMgr's live state rather than the cached connstatus; when not connected the
            // click does nothing.
            if (dMgr.ConnectionState == SkConnectionState.SkConnected)
            {
                this.Cursor = Cursors.WaitCursor;
                // The device manager updates its information first, then the tree is rebuilt from
                // its file list.
                dMgr.UpdateSidekickInfo();
                this.RefreshSidekickInfo();
                this.Cursor = Cursors.Arrow;
            }
        }

        private void backupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool doit = true;
            // A null or empty serial number opens a dialog; OK stores the entered serial on the
            // device info, and any other result cancels the backup.
            if (dMgr.SidekickInfo.SystemInfo.SerialNumber == null ||
                dMgr.SidekickInfo.SystemInfo.SerialNumber.Length == 0)
            {
                EnterSerialNumber esn = new EnterSerialNumber();
                DialogResult dr = esn.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    doit = true;
                    dMgr.SidekickInfo.SystemInfo.SerialNumber = esn.SerialNumber;
                }
                else
                {
                    doit = false;
                }
            }

            // The backup item is shown only when the root is selected, so this passes the root's
            // device label.
            if (doit)
                dMgr.BackupDevice(trView.SelectedNode.Text);
        }

        /// <summary>
        /// Disposes the designer container, which owns the image lists and context menus created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a header panel with status images and labels above a tree whose
        /// single root is treeNode1. The trImages key order must match GetIconIndex, and cmnuGroup
        /// holds copy-all, delete-all, refresh and backup, while cmnuFiles holds the single-record
        /// items.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.trImages = new ImageList(this.components);
            this.trView = new TreeView();
            this.resources = new ComponentResourceManager(typeof(frmSkplus));
            this.treeNode1 = new TreeNode("treeNode1", 6, 6);
            this.pbSkPlus = new PictureBox();
            this.pbPC = new PictureBox();
            this.pbStatus = new PictureBox();
            this.lbStatus = new Label();
            this.imgState = new ImageList(this.components);
            this.cmnuFiles = new ContextMenuStrip(this.components);
            this.cmnuCopyRecord = new ToolStripMenuItem();
            this.cmnuDeleteRecord = new ToolStripMenuItem();
            this.imgCmnu = new ImageList(this.components);
            this.cmnuGroup = new ContextMenuStrip(this.components);
            this.cmnuCopyAll = new ToolStripMenuItem();
            this.cmnuDeleteAll = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.refreshToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.backupToolStripMenuItem = new ToolStripMenuItem();
            this.lblMsg = new Label();
            this.pnlHdr = new Panel();
            ((ISupportInitialize)(this.pbSkPlus)).BeginInit();
            ((ISupportInitialize)(this.pbPC)).BeginInit();
            ((ISupportInitialize)(this.pbStatus)).BeginInit();
            this.cmnuFiles.SuspendLayout();
            this.cmnuGroup.SuspendLayout();
            this.pnlHdr.SuspendLayout();
            this.SuspendLayout();
            // 
            // trImages
            // 
            this.trImages.ImageStream = ((ImageListStreamer)(this.resources.GetObject("trImages.ImageStream")));
            this.trImages.TransparentColor = Color.Transparent;
            this.trImages.Images.SetKeyName(0, "localpc.ico");
            this.trImages.Images.SetKeyName(1, "Open.ico");
            this.trImages.Images.SetKeyName(2, "folderclosed.ico");
            this.trImages.Images.SetKeyName(3, "SmAutoTest.ico");
            this.trImages.Images.SetKeyName(4, "SmImpulseNoise.ico");
            this.trImages.Images.SetKeyName(5, "sm_atConfig.ico");
            this.trImages.Images.SetKeyName(6, "Milalio_Com.ico");
            this.trImages.Images.SetKeyName(7, "SmTdr.ico");
            this.trImages.Images.SetKeyName(8, "UserSetting.ico");
            this.trImages.Images.SetKeyName(9, "textdoc.ico");
            this.trImages.Images.SetKeyName(10, "Spectral.ico");
            this.trImages.Images.SetKeyName(11, "LoadCoil.ico");
            // 
            // trView
            // 
            this.trView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.trView.BackColor = Color.White;
            this.trView.BorderStyle = BorderStyle.None;
            this.trView.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.trView.ImageIndex = 6;
            this.trView.ImageList = this.trImages;
            this.trView.Location = new Point(0, 143);
            this.trView.Margin = new Padding(4);
            this.trView.Name = "trView";
            this.treeNode1.ForeColor = Color.Blue;
            this.treeNode1.ImageIndex = 6;
            this.treeNode1.Name = "treeNode1";
            this.treeNode1.SelectedImageIndex = 6;
            this.treeNode1.Text = "treeNode1";
            this.trView.Nodes.AddRange(new TreeNode[] {
            this.treeNode1});
            this.trView.SelectedImageIndex = 6;
            this.trView.Size = new Size(784, 524);
            this.trView.TabIndex = 0;
            this.trView.DoubleClick += new EventHandler(this.trView_DoubleClick);
            this.trView.AfterSelect += new TreeViewEventHandler(this.trView_AfterSelect);
            // 
            // pbSkPlus
            // 
            this.pbSkPlus.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.pbSkPlus.Image = Properties.Resources.Sk;
            this.pbSkPlus.Location = new Point(728, 11);
            this.pbSkPlus.Margin = new Padding(4);
            this.pbSkPlus.Name = "pbSkPlus";
            this.pbSkPlus.Size = new Size(40, 39);
            this.pbSkPlus.TabIndex = 1;
            this.pbSkPlus.TabStop = false;
            // 
            // pbPC
            // 
            this.pbPC.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.pbPC.BackColor = Color.Transparent;
            this.pbPC.Image = Properties.Resources.pcimage;
            this.pbPC.Location = new Point(553, 0);
            this.pbPC.Margin = new Padding(4);
            this.pbPC.Name = "pbPC";
            this.pbPC.Size = new Size(88, 55);
            this.pbPC.TabIndex = 2;
            this.pbPC.TabStop = false;
            // 
            // pbStatus
            // 
            this.pbStatus.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.pbStatus.Image = Properties.Resources.No_Arrows;
            this.pbStatus.Location = new Point(644, 11);
            this.pbStatus.Margin = new Padding(4);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new Size(56, 32);
            this.pbStatus.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pbStatus.TabIndex = 3;
            this.pbStatus.TabStop = false;
            // 
            // lbStatus
            // 
            this.lbStatus.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lbStatus.Font = new Font("Verdana", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbStatus.Location = new Point(553, 59);
            this.lbStatus.Margin = new Padding(4, 0, 4, 0);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new Size(215, 58);
            this.lbStatus.TabIndex = 4;
            this.lbStatus.Text = "lbStatus";
            this.lbStatus.TextAlign = ContentAlignment.TopCenter;
            // 
            // imgState
            // 
            this.imgState.ColorDepth = ColorDepth.Depth8Bit;
            this.imgState.ImageSize = new Size(56, 32);
            this.imgState.TransparentColor = Color.Transparent;
            // 
            // cmnuFiles
            // 
            this.cmnuFiles.Items.AddRange(new ToolStripItem[] {
            this.cmnuCopyRecord,
            this.cmnuDeleteRecord});
            this.cmnuFiles.Name = "cmnuFiles";
            this.cmnuFiles.Size = new Size(206, 52);
            // 
            // cmnuCopyRecord
            // 
            this.cmnuCopyRecord.Image = Properties.Resources.Copy;
            this.cmnuCopyRecord.Name = "cmnuCopyRecord";
            this.cmnuCopyRecord.Size = new Size(205, 24);
            this.cmnuCopyRecord.Text = "cmnuCopyRecord";
            this.cmnuCopyRecord.Click += new EventHandler(this.cmnuCopyRecord_Click);
            // 
            // cmnuDeleteRecord
            // 
            this.cmnuDeleteRecord.Image = Properties.Resources.delete_16x;
            this.cmnuDeleteRecord.Name = "cmnuDeleteRecord";
            this.cmnuDeleteRecord.Size = new Size(205, 24);
            this.cmnuDeleteRecord.Text = "cmnuDeleteRecord";
            this.cmnuDeleteRecord.Click += new EventHandler(this.cmnuDeleteRecord_Click);
            // 
            // imgCmnu
            // 
            this.imgCmnu.ImageStream = ((ImageListStreamer)(this.resources.GetObject("imgCmnu.ImageStream")));
            this.imgCmnu.TransparentColor = Color.Transparent;
            this.imgCmnu.Images.SetKeyName(0, "Copy.ico");
            this.imgCmnu.Images.SetKeyName(1, "delete_16x.ico");
            // 
            // cmnuGroup
            // 
            this.cmnuGroup.Items.AddRange(new ToolStripItem[] {
            this.cmnuCopyAll,
            this.cmnuDeleteAll,
            this.toolStripMenuItem1,
            this.refreshToolStripMenuItem,
            this.toolStripSeparator1,
            this.backupToolStripMenuItem});
            this.cmnuGroup.Name = "cmnuFiles";
            this.cmnuGroup.Size = new Size(255, 134);
            // 
            // cmnuCopyAll
            // 
            this.cmnuCopyAll.Image = Properties.Resources.Copy;
            this.cmnuCopyAll.Name = "cmnuCopyAll";
            this.cmnuCopyAll.Size = new Size(254, 24);
            this.cmnuCopyAll.Text = "cmnuCopyAll";
            this.cmnuCopyAll.Click += new EventHandler(this.cmnuCopyAll_Click);
            // 
            // cmnuDeleteAll
            // 
            this.cmnuDeleteAll.Image = Properties.Resources.delete_16x;
            this.cmnuDeleteAll.Name = "cmnuDeleteAll";
            this.cmnuDeleteAll.Size = new Size(254, 24);
            this.cmnuDeleteAll.Text = "cmnuDeleteAll";
            this.cmnuDeleteAll.Click += new EventHandler(this.cmnuDeleteAll_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(251, 6);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new Size(254, 24);
            this.refreshToolStripMenuItem.Text = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Click += new EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(251, 6);
            // 
            // backupToolStripMenuItem
            // 
            this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            this.backupToolStripMenuItem.Size = new Size(254, 24);
            this.backupToolStripMenuItem.Text = "backupToolStripMenuItem";
            this.backupToolStripMenuItem.Click += new EventHandler(this.backupToolStripMenuItem_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.lblMsg.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.ForeColor = Color.Navy;
            this.lblMsg.Location = new Point(16, 11);
            this.lblMsg.Margin = new Padding(4, 0, 4, 0);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new Size(509, 96);
            this.lblMsg.TabIndex = 5;
            this.lblMsg.Text = "lblMsg";
            // 
            // pnlHdr
            // 
            this.pnlHdr.BackColor = Color.White;
            this.pnlHdr.Controls.Add(this.pbPC);
            this.pnlHdr.Controls.Add(this.lblMsg);
            this.pnlHdr.Controls.Add(this.pbSkPlus);
            this.pnlHdr.Controls.Add(this.pbStatus);
            this.pnlHdr.Controls.Add(this.lbStatus);
            this.pnlHdr.Dock = DockStyle.Top;
            this.pnlHdr.Location = new Point(0, 0);
            this.pnlHdr.Margin = new Padding(4);
            this.pnlHdr.Name = "pnlHdr";
            this.pnlHdr.Size = new Size(784, 129);
            this.pnlHdr.TabIndex = 6;
            // 
            // frmSkplus
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(784, 700);
            this.ControlBox = false;
            this.Controls.Add(this.pnlHdr);
            this.Controls.Add(this.trView);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSkplus";
            this.ShowInTaskbar = false;
            this.Text = "frmSkplus";
            this.Load += new EventHandler(this.frmSkplus_Load);
            this.VisibleChanged += new EventHandler(this.frmSkplus_VisibleChanged);
            ((ISupportInitialize)(this.pbSkPlus)).EndInit();
            ((ISupportInitialize)(this.pbPC)).EndInit();
            ((ISupportInitialize)(this.pbStatus)).EndInit();
            this.cmnuFiles.ResumeLayout(false);
            this.cmnuGroup.ResumeLayout(false);
            this.pnlHdr.ResumeLayout(false);
            this.pnlHdr.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
