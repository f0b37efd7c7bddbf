/*
 * Hosts the main desktop window. A left navigation pane switches between a Local PC results tree,
 * a device-information view and an autotest-configuration tree, while pnlChild shows one viewer or
 * editor form at a time. Selecting a tree node, opening a file or dropping one leads to
 * OpenSidekickDataFile or the autotest opener, which pick a form by file extension or name, load
 * it into pnlChild and then set menu and toolbar visibility through EnableFileMenu. Shared fields
 * such as fileName, currentForm, curSelNode, isProfile, isProfileLocked and the static fedtype
 * carry state from the opening methods to the save, print, delete, download and lock handlers.
 * Device manager events reach the UI through GuiCall.
 */
namespace FentaTra {
    using MT.WindowsUI;
    using MT.WindowsUI.NavigationPane;
    using MXLib.Devices.RAPI;
    using OVT.DeviceMgr;
    using FentaTra.DataStructure;
    using FentaTra.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Resources;
    using System.Text;
    using System.Threading;
    using System.Windows.Controls.DataVisualization;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;
    using System.Xml.Linq;

    public class frmDesktopUtility : Form
    {
        /// <summary>
        /// Type of the form most recently placed in pnlChild. Reused forms are re-added to the
        /// panel only when this differs from their type. The print, save and delete paths set it to
        /// null so that the next open re-adds the form.
        /// </summary>
        private Type currentForm;
        /// <summary>
        /// Cached child forms, one per viewer or editor. The empty, DATU, load coil, phone book,
        /// TDR cable, multi cable, system setting and TV220 list forms are reused across opens. The
        /// rest are rebuilt by their open methods. The print and save handlers call methods on
        /// these fields, picked by the class name of the control in pnlChild.
        /// </summary>
        private frmEmpty m_emptyFrm;
        private frmAutoTest m_autoTestFrm;
        private frmDATUTest m_datuTestFrm;
        private frmTdrTrace m_tdrPlotFrm;
        private frmImpNoise m_impNseFrm;
        private frmSkplus m_SkPlusFrm;
        private frmAutotestScript m_atScriptFrm;
        private frmPhoneBook m_phoneBookFrm;
        private frmSystemSetting m_sysSettingFrm;
        private frmSpectralTrace m_spectralFrm;
        private frmTdrCable m_cableEditorFrm;
        private frmSingleCable m_singleCableEditorFrm;
        private frmMultiCable m_multiCableEditorFrm;
        private frmLoadCoil m_loadCoilFrm;
        private frmTV220CableList m_TV220CableListFrm;
        private frmDsl m_DslFrm;
        private frmBondedModem m_bondedModemFrm;
        private frmDslConfiguration m_DslConfigFrm;
        private FrmXdslConfig m_XdslConfigFrm;
        /// <summary>
        /// Device manager created in the constructor. Its connection events are handled through
        /// GuiCall, which marshals onto the UI thread when needed. ConnectionState is read at each
        /// open to decide whether download actions are offered.
        /// </summary>
        private DeviceManager dMgr;
        /// <summary>
        /// UpdateNavigationBar and the save, print, delete and download handlers compare
        /// outlookNavigatePane.SelectedButton against these references to decide which pane a
        /// command applies to.
        /// </summary>
        private NavigateBarButton nvbLocalPC;
        private NavigateBarButton nvbSidekick;
        private NavigateBarButton nvbAutotestConfig;
        private NavigateBar outlookNavigatePane;
        private MTSplitter splitterNavigateMenu;
        /// <summary>
        /// File trees for the Local PC results folder and the autotest configuration folder. They
        /// are built in InitNavigateBar and refreshed after saves, deletes and pane switches.
        /// </summary>
        private MilalioTree tvLocalPC;
        private MilalioTree tvAutoScript;
        /// <summary>
        /// Local PC node that was selected when the last file was opened from the tree. The save,
        /// save-as, delete, download and lock handlers put it back as the tree selection after
        /// refreshing.
        /// </summary>
        private TreeNode curSelNode;
        // Not typed: a field of a WPF type stops Mono from loading this form's class.
        private dynamic m_FedRecordView;
        private dynamic m_FedAutoTestConfigView;
        private dynamic m_ElementHost;
        /// <summary>
        /// Static marker of which WPF view the ElementHost in pnlChild holds: -1 is set in the
        /// constructor, 1 after OpenFedTestFile and 2 after OpenFedConfigFile. The save, save-as
        /// and print handlers test it to choose between m_FedRecordView and
        /// m_FedAutoTestConfigView. No shown code resets it when another form replaces the host.
        /// </summary>
        private static int fedtype;
        /// <summary>
        /// True while the open file is an xDSL profile. EnableFileMenu reads it to decide whether
        /// the Lock and Unlock items appear, and OpenDSLConfig reads it to pick the profile form
        /// over the DSL configuration form, so it has to be set before either runs.
        /// </summary>
        private bool isProfile;
        /// <summary>
        /// Full path of the file last opened or saved as. The lock and unlock handlers, the xDSL
        /// save paths, the download fallback and the delete fallback act on this path rather than
        /// on the tree selection.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Lines of the large DSL file shown in the bonded-modem view, filled by OpenBondedModem
        /// from the record's DslRecorLines.
        /// </summary>
        private List<DslRecord> dslList;
        /// <summary>
        /// Printing state shared with Sidekick_PrintPage. The print methods set both fields before
        /// PrintDocument.Print, and each page event reads further lines from streamToPrint with
        /// printFont, so the reader's position carries over from page to page.
        /// </summary>
        private Font printFont;
        private StreamReader streamToPrint;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSave;
        private System.Windows.Forms.ToolStripMenuItem mnuFileClose;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStrip mainToolBar;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripButton tbSave;
        private System.Windows.Forms.ToolStripButton tbPrint;
        private System.Windows.Forms.ToolStripButton tbSidekick;
        private System.Windows.Forms.ToolStripButton tbSidekickClock;
        private System.Windows.Forms.ToolStripButton tbAbout;
        private System.Windows.Forms.ToolStripSeparator tbSep1;
        private System.Windows.Forms.ToolStripSeparator tbSep2;
        private System.Windows.Forms.ToolStripButton tbTools;
        private System.Windows.Forms.ToolStripSeparator tbSep3;
        private System.Windows.Forms.ToolStripButton tbDelete;
        private System.Windows.Forms.ToolStripButton tbChangePassword;
        private System.Windows.Forms.ToolStripButton tbGetPassword;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpSkPlus;
        private System.Windows.Forms.ToolStripMenuItem mnuSkPlusClock;
        private System.Windows.Forms.ToolStripSeparator mnuHelpSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem mnuConfig;
        private System.Windows.Forms.ToolStripMenuItem tbConfigDesktop;
        private System.Windows.Forms.ToolStripMenuItem tbConfigPassword;
        private System.Windows.Forms.ToolStripMenuItem tbGetPasswordMenu;
        private System.Windows.Forms.ToolStripSeparator mnuFileSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuFilePrint;
        private System.Windows.Forms.ToolStripSeparator mnuFileSep2;
        private System.Windows.Forms.ImageList trImages;
        private System.Windows.Forms.Panel pnlChild;
        private System.Windows.Forms.ContextMenuStrip cmnuLocalPC;
        private System.Windows.Forms.ToolStripMenuItem cmnuLocalPC_saveAs;
        private System.Windows.Forms.ToolStripMenuItem cmnuLocalPC_print;
        private System.Windows.Forms.ToolStripSeparator cmnuLocalPC_Seperator1;
        private System.Windows.Forms.ToolStripSeparator cmnuLocalPC_Seperator2;
        private System.Windows.Forms.ToolStripMenuItem cmnuLocalPC_delete;
        private System.Windows.Forms.ToolStripSeparator mnuFileSep3;
        private System.Windows.Forms.ToolStripMenuItem mnuFileDelete;
        private System.Windows.Forms.ToolStripButton tbNew;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNew;
        private System.Windows.Forms.SaveFileDialog fileSaveDlg;
        private System.Windows.Forms.PrintDialog printRecord;
        private System.Windows.Forms.ContextMenuStrip cmnuConfig;
        private System.Windows.Forms.ToolStripMenuItem cmnuScriptSave;
        private System.Windows.Forms.ToolStripSeparator cmnuScriptSep1;
        private System.Windows.Forms.ToolStripMenuItem cmnuScriptPrint;
        private System.Windows.Forms.ToolStripSeparator cmnuScriptSep2;
        private System.Windows.Forms.ToolStripMenuItem cmnuScriptDelete;
        private System.Windows.Forms.ToolStripMenuItem cmnuScriptSaveAs;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSaveAs;
        private System.Windows.Forms.ToolStripMenuItem cmnuScriptDownload;
        private System.Windows.Forms.ToolStripButton tbDownload;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
        private System.Windows.Forms.ToolStripSeparator mnuFileSep4;
        private System.Windows.Forms.ToolStripButton tbOpen;
        private System.Windows.Forms.OpenFileDialog openSkData;
        private System.Windows.Forms.ToolStripStatusLabel statusBar_Message;
        private System.Windows.Forms.ToolStripSeparator cmnuLocalPC_Seperator3;
        private System.Windows.Forms.ToolStripMenuItem cmnuLocalPC_ScriptDownload;
        private System.Windows.Forms.ToolStripMenuItem tbShowAllStringsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator cmnuLocalPC_Seperator4;
        private System.Windows.Forms.ToolStripMenuItem cmnuLocalPC_ScriptRestore;
        private System.Windows.Forms.ToolStripMenuItem cmnuLocalPC_Locked;
        private System.Windows.Forms.ToolStripMenuItem cmnuLocalPC_UnLocked;
        private System.Windows.Forms.ToolStripMenuItem cmnuLocalPC_Save;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton refreshButton;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelFileName;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;

        /// <summary>
        /// Device information control shown by the nvbSidekick navigation button. Its SidekickInfo
        /// is pushed from dMgr on connect, disconnect, unsupported devices and pane switches.
        /// </summary>
        private SkInfo skpInfo = new SkInfo();
        /// <summary>
        /// Lock state of the open xDSL profile as the code uses it: -1 means not a profile or
        /// unknown, 0 unlocked, 1 locked. It is set from tvLocalPC.ProcessProfileLocked when a
        /// profile is selected and by the lock and unlock handlers. EnableFileMenu and
        /// OpenDSLConfig branch on it.
        /// </summary>
        private int isProfileLocked = -1;

        /// <summary>
        /// Parameterless delegate nested in this class. Inside the class the bare name Action means
        /// this type, so GuiCall(Action) takes it. Action&lt;string&gt; still resolves to the
        /// generic System delegate, because only that one takes a type argument.
        /// </summary>
        public delegate void Action();

        /// <summary>
        /// Builds the window in a fixed order. The device manager and string language come first,
        /// then the designer controls, then the navigation pane, which needs trImages from
        /// InitializeComponent. Device listening starts last, so device events find nvbSidekick and
        /// skpInfo already created. Any exception inside the try is swallowed, so a failing step
        /// skips the steps after it while the form is still constructed.
        /// </summary>
        public frmDesktopUtility()
        {
            try {
                this.dMgr = new DeviceManager();
                StringManager.startupPath = Application.StartupPath;
                StringManager.SetCurrentLanguageDisplay(SidekickDesktopSettings.DefaultLanguage);
                this.InitializeComponent();
                this.InitNavigateBar();
                this.InitializeRapi();
                // Signals the splash screen once the main controls exist.
                CloseSplashScreen();
                // No WPF view has been opened yet.
                frmDesktopUtility.fedtype = -1;
            }
            catch {
            }

            // The designer leaves the string-test menu item visible; it is hidden here at start.
            this.tbShowAllStringsToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// Subscribes to the three connection events before StartListening, so an event raised as
        /// soon as listening begins already has its handler.
        /// </summary>
        private void InitializeRapi()
        {
            dMgr.SidekickConnecting += this.DeviceManager_SidekickConnecting;
            dMgr.SidekickConnected += this.DeviceManager_SidekickConnected;
            dMgr.SidekickDisconnected += this.DeviceManager_SidekickDisconnected;
            this.dMgr.StartListening();
        }

        /// <summary>
        /// Runs after construction. It applies localised texts, then subscribes to status messages,
        /// so status text sent before the form loads is not shown. Clicks on the toolbar strip and
        /// on the File menu both feed mainToolBar_Click.
        /// </summary>
        private void frmDesktopUtility_Load(object sender, EventArgs e)
        {
            InitializeStrings();

            this.dMgr.SidekickStatusChange += new SidekickDeviceStatus(Devicemanager_SidekickStatusChange);

            this.mainToolBar.Click += new EventHandler(mainToolBar_Click);
            this.mnuFile.Click += new EventHandler(mainToolBar_Click);
        }

        /// <summary>
        /// When the TV220 cable list form is the current form, a click on the toolbar strip or the
        /// File menu calls its CableListChanged. The same call runs when the window closes.
        /// </summary>
        private void mainToolBar_Click(object sender, EventArgs e)
        {
            if (this.m_TV220CableListFrm != null && this.currentForm == m_TV220CableListFrm.GetType()) {
                this.m_TV220CableListFrm.CableListChanged();
            }
        }

        /// <summary>
        /// Sets the named manual-reset event that the splash side waits on, creating it if absent.
        /// Disposing the last handle removes a named event, so the signal only reaches a waiter
        /// that already holds a handle to the same name.
        /// </summary>
        private void CloseSplashScreen()
        {
            using (EventWaitHandle ewh = new EventWaitHandle(false, EventResetMode.ManualReset, "CloseSplashScreenEventFentaTra")) {
                ewh.Set();
            }
        }

        /// <summary>
        /// Writes a status message. Callers that may be off the UI thread reach it through GuiCall.
        /// </summary>
        private void ChangeStatus(string s)
        {
            this.statusBar_Message.Text = s;
        }

        /// <summary>
        /// Status callback from the device manager, forwarded to ChangeStatus on the UI thread
        /// through the string overload of GuiCall.
        /// </summary>
        private void Devicemanager_SidekickStatusChange(string s)
        {
            GuiCall(new Action<string>(ChangeStatus), s);
        }

        /// <summary>
        /// Initialize the outlook style navigate pane.
        /// </summary>
        public void InitNavigateBar()
        {
            // Both file trees are built first, because the navigation buttons take them as
            // RelatedControl. The Local PC tree is rooted at the test results folder and the
            // script tree at the configuration folder, and both draw icons from trImages.
            this.tvLocalPC = new MilalioTree(Utility.GetTestResultsDirSK(), "", StringManager.GetString("IDS_SD_LOCALPC"), this.trImages, false);
            this.tvAutoScript = new MilalioTree(Utility.GetConfigDir(), "", StringManager.GetString("IDS_SD_AUTOTEST_CONFIGS"), this.trImages, true);
            this.outlookNavigatePane = new NavigateBar();
            this.outlookNavigatePane.SaveAndRestoreSettings = true;
            this.outlookNavigatePane.Dock = DockStyle.Left;
            this.outlookNavigatePane.IsShowCollapsibleScreen = true;
            this.outlookNavigatePane.CollapsedScreenWidth = 285;
            this.outlookNavigatePane.CollapsibleWidth = 32;
            this.outlookNavigatePane.Width = 285;
            this.outlookNavigatePane.IsCollapsible = true;
            this.outlookNavigatePane.DisplayedButtonCount = 3;
            this.outlookNavigatePane.NavigateBarDisplayedButtonCount = 5;
            // Selecting a navigation button rebuilds pnlChild through UpdateNavigationBar. A
            // colour change restyles the splitter to match.
            this.outlookNavigatePane.OnNavigateBarButtonSelected += this.outlookNavigatePane_OnNavigateBarButtonSelected;
            this.outlookNavigatePane.OnNavigateBarColorChanged += this.outlookNavigatePane_OnNavigateBarColorChanged;
            this.nvbLocalPC = new NavigateBarButton();
            this.nvbLocalPC.IsShowCaption = false;
            this.nvbLocalPC.IsShowCaptionDescription = true;
            this.nvbLocalPC.Image = FentaTra.Properties.Resources.localpc;
            this.nvbLocalPC.RelatedControl = this.tvLocalPC;
            // Key strings identify the buttons inside the navigation control. This form itself
            // compares button references, not keys.
            this.nvbLocalPC.Key = "LocalPC";
            this.nvbLocalPC.IsAlwaysDisplayed = true;
            this.nvbLocalPC.CollapsedScreenWidth = 240;
            this.nvbLocalPC.IsShowCaptionImage = false;
            this.nvbLocalPC.IsShowCollapseScreenCaption = false;
            this.nvbLocalPC.ForeColor = Color.Red;
            this.nvbLocalPC.Caption = StringManager.GetString("IDS_SD_LOCALPC");
            this.nvbSidekick = new NavigateBarButton();
            this.nvbSidekick.IsShowCaption = false;
            this.nvbSidekick.IsShowCaptionDescription = true;
            this.nvbSidekick.Image = FentaTra.Properties.Resources.Milalio_Com;
            this.nvbSidekick.RelatedControl = this.skpInfo;
            this.nvbSidekick.Key = "SIDEKICK";
            this.nvbSidekick.IsAlwaysDisplayed = true;
            this.nvbSidekick.CollapsedScreenWidth = 240;
            this.nvbSidekick.Font = new Font("Tahoma", 10F, (FontStyle.Bold | FontStyle.Italic));
            this.nvbSidekick.Caption = StringManager.GetString("IDS_SD_SIDEKICK_DEVICE");
            this.nvbAutotestConfig = new NavigateBarButton();
            this.nvbAutotestConfig.IsShowCaption = false;
            this.nvbAutotestConfig.IsShowCaptionDescription = true;
            this.nvbAutotestConfig.Image = FentaTra.Properties.Resources.sm_atConfig;
            this.nvbAutotestConfig.RelatedControl = this.tvAutoScript;
            this.nvbAutotestConfig.Key = "AUTOTESTSCRIPT";
            this.nvbAutotestConfig.IsAlwaysDisplayed = true;
            this.nvbAutotestConfig.CollapsedScreenWidth = 240;
            this.nvbAutotestConfig.Caption = StringManager.GetString("IDS_SD_AUTOTEST_CONFIGS");
            // Clears any buttons the control already holds before adding the three in display
            // order: Local PC, device, autotest configurations.
            this.outlookNavigatePane.NavigateBarButtons.Clear();
            this.outlookNavigatePane.NavigateBarButtons.AddRange(new NavigateBarButton[] { this.nvbLocalPC, this.nvbSidekick, this.nvbAutotestConfig });
            // Tree selection events drive file opening: the Local PC tree through
            // tvLocalPC_TreeSelection and the script tree through tvAutoScript_TreeSelection.
            this.tvLocalPC.TreeSelection += this.tvLocalPC_TreeSelection;
            this.tvAutoScript.TreeSelection += this.tvAutoScript_TreeSelection;
            this.splitterNavigateMenu = new MTSplitter();
            this.splitterNavigateMenu.Size = new Size(7, 100);
            this.splitterNavigateMenu.SplitterPointCount = 10;
            this.splitterNavigateMenu.SplitterPaintAngle = 360F;
            this.splitterNavigateMenu.Dock = DockStyle.Left;
            // Adds the splitter and pane to the form alongside the designer-created strips.
            // pnlChild, docked Fill, takes the space left over.
            this.Controls.AddRange(new Control[] { this.splitterNavigateMenu, this.outlookNavigatePane, this.mainToolBar, this.statusStrip1, this.mnuMain });
        }

        /// <summary>
        /// Enable or Disable File Menu Items
        /// </summary>
        private void EnableFileMenu(bool bSave, bool bPrint, bool bDelete, bool overrideScript, bool bChildMenu, bool downloadEnabled)
        {
            // Lock and Unlock start hidden on every call; only the isProfile branch at the end
            // shows them.
            this.cmnuLocalPC_Locked.Visible = false;
            this.cmnuLocalPC_UnLocked.Visible = false;

            // bSave, bPrint and bDelete each drive a File menu item, its separator and the
            // matching toolbar button. Save As and the download button are hidden on every call,
            // so callers that want tbDownload must show it again after calling this.
            this.mnuFileSave.Visible = bSave;
            this.mnuFileSep1.Visible = bSave;
            this.mnuFilePrint.Visible = bPrint;
            this.mnuFileSep2.Visible = bPrint;
            this.mnuFileDelete.Visible = bDelete;
            this.mnuFileSep3.Visible = bDelete;
            this.tbSave.Visible = bSave;
            this.tbPrint.Visible = bPrint;
            this.tbDelete.Visible = bDelete;
            // The toolbar separator stays while at least one of the three buttons is visible.
            this.tbSep1.Visible = bSave | bPrint | bDelete;
            this.mnuFileSaveAs.Visible = false;
            this.tbDownload.Visible = false;

            // Context Menu
            this.cmnuLocalPC_Seperator1.Visible = bSave;
            // overrideScript shows the context menu's Save As, and downloadEnabled shows its
            // download item and separator. The context Delete item is changed only in the profile
            // branch below.
            this.cmnuLocalPC_Save.Visible = bSave;
            this.cmnuLocalPC_saveAs.Visible = overrideScript;
            this.cmnuLocalPC_Seperator2.Visible = bPrint;
            this.cmnuLocalPC_print.Visible = bPrint;
            this.cmnuLocalPC_Seperator3.Visible = downloadEnabled;
            this.cmnuLocalPC_ScriptDownload.Visible = downloadEnabled;

            // When any file action is available, the Local PC tree gets the context menu, and
            // bChildMenu decides whether right-clicking the hosted form offers it too.
            if (bSave | bPrint | bDelete) {
                this.tvLocalPC.ContextMenuStrip = cmnuLocalPC;
                if (bChildMenu) {
                    this.pnlChild.ContextMenuStrip = this.cmnuLocalPC;
                }
                else {
                    this.pnlChild.ContextMenuStrip = null;
                }
            }
            else {
                // With no file action, both context menus are removed. The exception is when the
                // autotest script form is hosted and overrideScript is false: then whatever menu
                // the script path attached is kept.
                if (!overrideScript && this.m_atScriptFrm != null && this.pnlChild.Controls.Contains(this.m_atScriptFrm)) {
                    // do nothing!
                }
                else {
                    this.tvLocalPC.ContextMenuStrip = null;
                    this.pnlChild.ContextMenuStrip = null;
                }
            }

            // For profiles the lock state overrides the items above. Unknown (-1) hides both lock
            // items. Unlocked (0) offers Lock, download, delete and save. Locked (1) offers
            // Unlock, hides Save and Delete, and leaves download to downloadEnabled. Example: a
            // locked profile opened with bSave true still ends with cmnuLocalPC_Save hidden.
            if (isProfile) {
                this.cmnuLocalPC_Locked.Visible = true;
                this.cmnuLocalPC_UnLocked.Visible = true;
                if (isProfileLocked == -1) {
                    this.cmnuLocalPC_Locked.Visible = false;
                    this.cmnuLocalPC_UnLocked.Visible = false;
                    return;
                }

                if (isProfileLocked == 0) {
                    this.cmnuLocalPC_Locked.Visible = true;
                    this.cmnuLocalPC_UnLocked.Visible = false;
                    this.cmnuLocalPC_ScriptDownload.Visible = true;
                    this.cmnuLocalPC_Seperator1.Visible = bSave;
                    this.cmnuLocalPC_Save.Visible = bSave;
                    this.cmnuLocalPC_saveAs.Visible = overrideScript;
                    this.cmnuLocalPC_delete.Visible = true;
                    return;
                }

                if (isProfileLocked == 1) {
                    this.cmnuLocalPC_Locked.Visible = false;
                    this.cmnuLocalPC_UnLocked.Visible = true;
                    cmnuLocalPC_ScriptDownload.Visible = downloadEnabled;
                    this.cmnuLocalPC_saveAs.Visible = overrideScript;
                    this.cmnuLocalPC_delete.Visible = false;
                    this.cmnuLocalPC_Save.Visible = false;
                    return;
                }
            }
        }

        /// <summary>
        /// User select file from local file explore in treeview.
        /// </summary>
        private System.IO.Stream OpenRecordFile(string filePath)
        {
            // Returns null for a missing file instead of throwing. Otherwise it returns a
            // read-only stream that the caller owns and disposes through its using block.
            FileInfo fi = new FileInfo(filePath);
            if (!fi.Exists) {
                return null;
            }

            return new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
        }

        /// <summary>
        /// User select empty directory or unknown file from local file explore in treeview.
        /// </summary>
        private void OpenEmtpyForm()
        {
            // One empty form is kept for the window's lifetime. It is re-added to pnlChild only
            // when another form type was current or the empty form is hidden, so repeated folder
            // selections do not clear the panel each time.
            if (this.m_emptyFrm == null) {
                this.m_emptyFrm = new frmEmpty();
            }

            if (this.currentForm != this.m_emptyFrm.GetType() || this.m_emptyFrm.Visible == false) {
                this.currentForm = this.m_emptyFrm.GetType();
                this.pnlChild.Controls.Clear();
                this.pnlChild.Controls.Add(this.m_emptyFrm);
            }

            this.m_emptyFrm.Show();
        }

        /// <summary>
        /// Get the DSL record object from the file stream.
        /// </summary>
        private DslRecord GetDslRecord(string fileName)
        {
            DslRecord newRecord = null;
            // The stream is closed when the using block ends, so whatever DslRecord needs from the
            // file has to be read inside its constructor. A missing file passes a null stream. The
            // record name is the file name without extension, for example line7 for
            // C:\dsl\line7.dsl.
            using (Stream hRecordFile = OpenRecordFile(fileName))
            {
                newRecord = new DslRecord(hRecordFile, Path.GetFileNameWithoutExtension(fileName));
            }
            return newRecord;
        }

        /// <summary>
        /// Get the DSL collection from the file stream.
        /// </summary>
        private List<DslRecord> GetDslCollection(DslRecord dslrecord)
        {
            List<DslRecord> dslcollection = new List<DslRecord>();
            dslcollection = dslrecord.DslRecorLines;
            return dslcollection;
        }

        /// <summary>
        /// open DSL Graph  file
        /// </summary>
        private void OpenBondedModem(string fileName)
        {
            // Chosen for .dsl files over 200000 bytes. The outer stream stays open for the whole
            // method while GetDslRecord opens a second read-only stream on the same file; this
            // works because a read-only FileStream lets other readers in. A null record or a null
            // line list returns with pnlChild unchanged.
            using (Stream hRecordFile = OpenRecordFile(fileName))
            {
                DslRecord newDslRecord = GetDslRecord(fileName);
                if (newDslRecord == null)
                {
                    return;
                }
                dslList = GetDslCollection(newDslRecord);
                if (dslList == null)
                {
                    return;
                }

                if (m_bondedModemFrm != null)
                {
                    m_bondedModemFrm = null;
                }
                // A new form is built from the line list on each open. DslGraphs runs after the
                // form is in pnlChild. The menus then allow print and delete but not save or
                // download.
                this.m_bondedModemFrm = new Forms.frmBondedModem(dslList);

                currentForm = this.m_bondedModemFrm.GetType();
                this.pnlChild.Controls.Clear();
                this.pnlChild.Controls.Add(this.m_bondedModemFrm);
                this.m_bondedModemFrm.DslGraphs();
                this.m_bondedModemFrm.Show();
                EnableFileMenu(false, true, true, false, true, false);
            }
        }

        /// <summary>
        /// open DSL  file
        /// </summary>
        private void OpenDSL(string fileName)
        {
            // Used for .dsl files up to 200000 bytes. Record is assigned before Show and
            // InitDslForm runs after it, so the visible form is initialised from the new record.
            // Save, Print and Delete are offered; download is not.
            using (Stream hRecordFile = OpenRecordFile(fileName)) {
                DslRecord newDslRecord = new DslRecord(hRecordFile, Path.GetFileNameWithoutExtension(fileName));
                if (m_DslFrm != null) {
                    m_DslFrm = null;
                }

                this.m_DslFrm = new Forms.frmDsl();
                currentForm = this.m_DslFrm.GetType();
                this.pnlChild.Controls.Clear();
                this.pnlChild.Controls.Add(this.m_DslFrm);
                this.m_DslFrm.Record = newDslRecord;
                this.m_DslFrm.Show();
                this.m_DslFrm.InitDslForm();
                EnableFileMenu(true, true, true, false, true, false);
            }
        }

        /// <summary>
        /// open Dsl Config file
        /// </summary>
        private void OpenDSLConfig(string fileName)
        {
            // The path is stored first so that the save and lock handlers act on this file.
            this.fileName = fileName;
            // Profiles load in the xDSL profile form, the unit's DSLConfig.xml in the DSL
            // configuration form.
            if (isProfile) {
                if (m_XdslConfigFrm != null) {
                    m_XdslConfigFrm = null;
                }
                this.m_XdslConfigFrm = new FrmXdslConfig();
                currentForm = this.m_XdslConfigFrm.GetType();
                this.pnlChild.Controls.Clear();
                this.pnlChild.Controls.Add(this.m_XdslConfigFrm);
                this.m_XdslConfigFrm.Show();
                this.m_XdslConfigFrm.LoadFromFile(fileName);
                // The lock state picks the label and the menus. Locked keeps Save but drops Delete
                // and download. Unlocked adds Delete and offers download when a device is
                // connected. In the unknown state (-1) both labels are hidden and the menus keep
                // whatever the caller set.
                if (isProfileLocked == 1) {
                    this.m_XdslConfigFrm.lblLockedStatus.Visible = true;
                    this.m_XdslConfigFrm.lblUnlockedStatus.Visible = false;
                    EnableFileMenu(true, false, false, true, true, false);
                }
                else if (isProfileLocked == 0) {
                    this.m_XdslConfigFrm.lblLockedStatus.Visible = false;
                    this.m_XdslConfigFrm.lblUnlockedStatus.Visible = true;
                    EnableFileMenu(true, false, true, true, true, (this.dMgr.ConnectionState == SkConnectionState.SkConnected));
                }
                else {
                    this.m_XdslConfigFrm.lblLockedStatus.Visible = false;
                    this.m_XdslConfigFrm.lblUnlockedStatus.Visible = false;
                }
            }
            else {
                // A new configuration form is built on each open; menus are left as the caller set
                // them.
                this.m_DslConfigFrm = new frmDslConfiguration();
                currentForm = this.m_DslConfigFrm.GetType();
                this.pnlChild.Controls.Clear();
                this.pnlChild.Controls.Add(this.m_DslConfigFrm);
                this.m_DslConfigFrm.Show();
                this.m_DslConfigFrm.LoadFromFile(fileName);
            }
        }

        /// <summary>
        /// open Impulse Noise  file
        /// </summary>
        private void OpenImpulseNoiseData(string fileName)
        {
            // The panel is cleared before the file is read. A null record still yields an empty
            // impulse-noise form, because the data is applied only when present. Menus are set
            // before the form enters pnlChild and offer download when a device is connected.
            this.pnlChild.Controls.Clear();
            ImpulseNoiseRecord newRecord = ImpulseNoiseRecord.ReadImpulseNoiseDataFromFile(fileName);
            if (m_impNseFrm != null) {
                m_impNseFrm = null;
            }

            this.m_impNseFrm = new frmImpNoise();
            if (newRecord != null) {
                m_impNseFrm.SetImpulseNoiseData(ref newRecord);
            }
            EnableFileMenu(true, true, true, true, true, (this.dMgr.ConnectionState == SkConnectionState.SkConnected));
            this.m_impNseFrm.Show();
            currentForm = this.m_impNseFrm.GetType();
            this.pnlChild.Controls.Clear();
            this.pnlChild.Controls.Add(this.m_impNseFrm);
        }

        /// <summary>
        /// open Autotest File file
        /// </summary>
        private void OpenAutoTestFile(string fileName)
        {
            // The form is replaced even when the file fails to parse, but only a parsed record is
            // put into pnlChild. With a null record the previous panel content stays while the
            // menus below still change. bChildMenu is false, so the hosted form gets no context
            // menu.
            if (m_autoTestFrm != null) {
                m_autoTestFrm = null;
            }
            this.m_autoTestFrm = new frmAutoTest();
            AutoTestRecord newRecord = AutoTestRecord.ReadAutotestRecordFromFile(fileName);
            if (newRecord != null) {
                this.m_autoTestFrm.PopulateAutoTest(ref newRecord);
                this.m_autoTestFrm.Show();
                currentForm = this.m_autoTestFrm.GetType();
                this.pnlChild.Controls.Clear();
                this.pnlChild.Controls.Add(this.m_autoTestFrm);
            }
            EnableFileMenu(true, true, true, false, false, (this.dMgr.ConnectionState == SkConnectionState.SkConnected));
        }

        /// <summary>
        /// open DATU Test File file
        /// </summary>
        private void OpenDATUTestFile(string fileName)
        {
            // Reads the file before touching the form. The single DATU form is reused, and a null
            // record skips PopulateDATUTest on it.
            DATUTestRecord newRecord = DATUTestRecord.ReadDATUTestRecordFromFile(fileName);
            if (m_datuTestFrm == null) {
                this.m_datuTestFrm = new frmDATUTest();
            }
            if (newRecord != null) {
                m_datuTestFrm.PopulateDATUTest(ref newRecord);
            }
            EnableFileMenu(true, true, true, false, true, (this.dMgr.ConnectionState == SkConnectionState.SkConnected));
            this.m_datuTestFrm.Show();
            currentForm = this.m_datuTestFrm.GetType();
            this.pnlChild.Controls.Clear();
            this.pnlChild.Controls.Add(this.m_datuTestFrm);
        }

        /// <summary>
        /// open Tdr Trace file
        /// </summary>
        private void OpenTdrFile(string fileName)
        {
            // CurrentRecord is set before Show and InitTDRForm, so the plot initialises from the
            // new trace; with a null record the fresh form initialises without one.
            // SaveCurrentTestRecord later reads CurrentRecord.Version from this form to pick the
            // native extension.
            this.pnlChild.Controls.Clear();
            TdrRecord newRecord = TdrRecord.ReadTdrTraceFromFile(fileName);
            if (m_tdrPlotFrm != null) {
                m_tdrPlotFrm = null;
            }
            this.m_tdrPlotFrm = new frmTdrTrace();
            if (newRecord != null) {
                this.m_tdrPlotFrm.CurrentRecord = newRecord;
            }
            this.m_tdrPlotFrm.Show();
            this.m_tdrPlotFrm.InitTDRForm();
            currentForm = this.m_tdrPlotFrm.GetType();
            this.pnlChild.Controls.Clear();
            this.pnlChild.Controls.Add(this.m_tdrPlotFrm);
            EnableFileMenu(true, true, true, false, true, (this.dMgr.ConnectionState == SkConnectionState.SkConnected));
        }

        /// <summary>
        /// open Spectrum Data file
        /// </summary>
        private void OpenSpectrumData(string fileName)
        {
            // The spectral form loads the file itself after Show. This method leaves the menu
            // state to the caller.
            if (m_spectralFrm != null) {
                m_spectralFrm = null;
            }
            this.m_spectralFrm = new frmSpectralTrace();
            this.m_spectralFrm.Show();
            this.m_spectralFrm.LoadSpectral(fileName);
            this.currentForm = this.m_spectralFrm.GetType();
            this.pnlChild.Controls.Clear();
            this.pnlChild.Controls.Add(this.m_spectralFrm);
        }

        /// <summary>
        /// open Load Coil file
        /// </summary>
        private void OpenLoadCoil(string fileName)
        {
            // Same reuse pattern as the DATU form: parse the file, reuse or create the form, apply
            // a non-null record, then run InitLoadCoilForm after Show.
            LoadCoilRecord newRecord = LoadCoilRecord.ReadLoadCoilFromFile(fileName);
            if (m_loadCoilFrm == null) {
                this.m_loadCoilFrm = new frmLoadCoil();
            }
            if (newRecord != null) {
                this.m_loadCoilFrm.SetLoadCoil(ref newRecord);
            }
            this.m_loadCoilFrm.Show();
            this.m_loadCoilFrm.InitLoadCoilForm();
            this.currentForm = this.m_loadCoilFrm.GetType();
            this.pnlChild.Controls.Clear();
            this.pnlChild.Controls.Add(this.m_loadCoilFrm);
        }

        /// <summary>
        /// open PhoneBook file
        /// </summary>
        private void OpenPhoneBook(string fileName)
        {
            // The phone book editor loads its own file. tbDownload is shown after loading. The
            // tree handler calls EnableFileMenu, which hides that button, before it calls here, so
            // the setting made here survives.
            if (m_phoneBookFrm == null) {
                this.m_phoneBookFrm = new frmPhoneBook();
            }

            this.m_phoneBookFrm.Show();
            this.m_phoneBookFrm.LoadTextFile(fileName);
            this.currentForm = this.m_phoneBookFrm.GetType();
            this.pnlChild.Controls.Clear();
            this.pnlChild.Controls.Add(this.m_phoneBookFrm);

            if ((this.dMgr.ConnectionState == SkConnectionState.SkConnected)) {
                this.tbDownload.Visible = true;
            }
        }

        /// <summary>
        /// open tdr cable file
        /// </summary>
        private void OpenTdrCable(string fileName)
        {
            // The editor is added to pnlChild before LoadTdrCable runs, while the phone book loads
            // before it is added.
            if (m_cableEditorFrm == null) {
                this.m_cableEditorFrm = new frmTdrCable();
            }

            this.m_cableEditorFrm.Show();
            this.currentForm = this.m_cableEditorFrm.GetType();
            this.pnlChild.Controls.Clear();
            this.pnlChild.Controls.Add(this.m_cableEditorFrm);
            this.m_cableEditorFrm.LoadTdrCable(fileName);

            if ((this.dMgr.ConnectionState == SkConnectionState.SkConnected)) {
                this.tbDownload.Visible = true;
            }
        }

        /// <summary>
        /// open single cable file
        /// </summary>
        private void OpenSingleCable(string fileName)
        {
            // A fresh editor is built for each file. Download is offered only while a device is
            // connected.
            if (m_singleCableEditorFrm != null) {
                m_singleCableEditorFrm = null;
            }
            this.m_singleCableEditorFrm = new frmSingleCable();
            this.m_singleCableEditorFrm.Show();
            this.currentForm = this.m_singleCableEditorFrm.GetType();
            this.pnlChild.Controls.Clear();
            this.pnlChild.Controls.Add(this.m_singleCableEditorFrm);
            this.m_singleCableEditorFrm.LoadSingleCable(fileName);

            if ((this.dMgr.ConnectionState == SkConnectionState.SkConnected)) {
                this.tbDownload.Visible = true;
            }
        }

        /// <summary>
        /// open multi cable file
        /// </summary>
        private void OpenMultiCable(string fileName)
        {
            // Derives the companion single-cable file by replacing the case-sensitive prefix; for
            // example, C:\cables\MultiCable_3.dat becomes C:\cables\SingleCable_3.dat. A name such
            // as multicable_3.dat matches in OpenSidekickDataFile but is not replaced here. Both
            // names then stay equal, so the editor's controls are disabled before LoadMultiCable
            // runs.
            string singleCableFileName = fileName.Replace("MultiCable_", "SingleCable_");
            if (m_multiCableEditorFrm == null) {
                this.m_multiCableEditorFrm = new frmMultiCable();
            }
            this.m_multiCableEditorFrm.Show();
            this.currentForm = this.m_multiCableEditorFrm.GetType();
            this.pnlChild.Controls.Clear();
            this.pnlChild.Controls.Add(this.m_multiCableEditorFrm);
            if (singleCableFileName != fileName) {
                this.m_multiCableEditorFrm.LoadSingleCable(singleCableFileName);
            }
            else {  // There is no file
                this.m_multiCableEditorFrm.EnableAllControls(false);
            }
            this.m_multiCableEditorFrm.LoadMultiCable(fileName);

            if ((this.dMgr.ConnectionState == SkConnectionState.SkConnected)) {
                this.tbDownload.Visible = true;
            }
        }

        /// <summary>
        /// open sidekick setup file
        /// </summary>
        private void OpenSidekickSetup(string fileName)
        {
            if (this.m_sysSettingFrm == null) {
                this.m_sysSettingFrm = new frmSystemSetting();
            }
            this.m_sysSettingFrm.Show();
            this.currentForm = this.m_sysSettingFrm.GetType();
            this.pnlChild.Controls.Clear();
            this.pnlChild.Controls.Add(this.m_sysSettingFrm);

            // get system info
            String unitPath = Path.GetDirectoryName(Path.GetDirectoryName(fileName));
            this.m_sysSettingFrm.LoadSystemSetting(fileName, DeviceManager.GetDeviceInfo(unitPath));
            if (this.dMgr.ConnectionState == SkConnectionState.SkConnected) {
                this.tbDownload.Visible = true;
            }
        }

        /// <summary>
        /// Load Autotest XML configuration into the Script Editor frame.
        /// </summary>
        private void OpenAutoTestConfigFile(String fileName, bool editable)
        {
            // editable sets Save, Delete, their separators and their toolbar buttons first.
            // EnableFileMenu is then called with Save and Delete true for both script files and
            // .spfv files, so afterwards editable only decides ReadOnly, the New command and
            // download.
            this.mnuFileSave.Visible = editable;
            this.mnuFileDelete.Visible = editable;
            this.mnuFileSep2.Visible = editable;
            this.tbSave.Visible = editable;
            this.tbDelete.Visible = editable;
            this.tbSep1.Visible = editable;

            if (fileName.ToLower().EndsWith(".spc") || fileName.ToLower().EndsWith(".spcv")) {
                // A new script form is built for each script file and loaded before it is shown.
                if (this.m_atScriptFrm != null) {
                    this.m_atScriptFrm = null;
                }
                this.m_atScriptFrm = new frmAutotestScript();
                this.m_atScriptFrm.LoadScript(fileName);
                this.m_atScriptFrm.Show();
                this.pnlChild.Controls.Clear();
                this.pnlChild.Controls.Add(this.m_atScriptFrm);
                this.EnableFileMenu(true, true, true, true, true, (this.dMgr.ConnectionState == SkConnectionState.SkConnected));
                // The configuration context menu replaces any menu on the script tree and on the
                // hosted form.
                this.tvAutoScript.ContextMenuStrip = this.cmnuConfig;
                this.pnlChild.ContextMenuStrip = this.cmnuConfig;
                if (editable) {
                    this.m_atScriptFrm.ReadOnly = false;
                    this.mnuFileNew.Visible = true;
                    this.mnuFileSep1.Visible = true;
                    this.tbNew.Visible = true;
                    if ((this.dMgr.ConnectionState == SkConnectionState.SkConnected)) {
                        this.tbDownload.Visible = true;
                    }
                }
                else {
                    this.m_atScriptFrm.ReadOnly = true;
                }
            }
            else if (fileName.ToLower().EndsWith(".spfv")) {
                // A .spfv file goes to the WPF configuration view with editing on, whatever
                // editable is.
                OpenFedConfigFile(fileName, true);
            }
        }

        /// <summary>
        /// open TV220 cable list
        /// </summary>
        private void OpenTV220CableList(string fileName)
        {
            // One list form is reused and is re-added to pnlChild only when another form type was
            // current. LoadCableList runs on every call, so the chosen list file replaces the one
            // on display.
            if (this.m_TV220CableListFrm == null) {
                this.m_TV220CableListFrm = new frmTV220CableList();
            }

            this.m_TV220CableListFrm.Show();
            if (this.currentForm != this.m_TV220CableListFrm.GetType()) {
                this.currentForm = this.m_TV220CableListFrm.GetType();
                this.pnlChild.Controls.Clear();
                this.pnlChild.Controls.Add(this.m_TV220CableListFrm);
            }
            this.m_TV220CableListFrm.LoadCableList(fileName);
            this.EnableFileMenu(true, true, true, false, false, (this.dMgr.ConnectionState == SkConnectionState.SkConnected));

            if (this.dMgr.ConnectionState == SkConnectionState.SkConnected) {
                this.tbDownload.Visible = true;
            }
        }

        /// <summary>
        /// This method decide which kind of data user select, then display it in the frame
        /// </summary>
        /// <param name="fileName">full path</param>
        private void OpenSidekickDataFile(string fileName)
        {
            // Missing paths return before fileName changes, so the save and lock handlers keep
            // acting on the previous file.
            FileInfo fi = new FileInfo(fileName);
            if (!fi.Exists) {
                return;
            }
            this.fileName = fileName;

            // Dispatch order matters because names are tested by suffix first and by substring
            // later. For example, a file called TdrCable_1.tdr opens as a TDR trace, not in the
            // cable editor. Any exception from an opener is swallowed, leaving pnlChild and the
            // menus in whatever state that opener reached.
            try {
                if (fileName.ToLower().EndsWith(".imp")) {
                    OpenImpulseNoiseData(fileName);
                }
                else if (fileName.ToLower().EndsWith(".atr") || fileName.ToLower().EndsWith(".atrv") || fileName.ToLower().EndsWith(".atrv3") || fileName.ToLower().EndsWith(".fatrv")) {
                    // .fatrv results go to the WPF record view; .atr, .atrv and .atrv3 go to the
                    // autotest form.
                    if (fileName.ToLower().EndsWith(".fatrv")) {
                        OpenFedTestFile(fileName);
                    }
                    else {
                        OpenAutoTestFile(fileName);
                    }
                }
                else if (fileName.ToLower().EndsWith(".d2rv")) {
                    OpenDATUTestFile(fileName);
                }
                else if (fileName.ToLower().EndsWith(".tdr") || fileName.ToLower().EndsWith(".tdrv")) {
                    OpenTdrFile(fileName);
                }
                else if (fileName.ToLower().Contains("phonebook.txt")) {
                    // This is a substring test, so any path containing phonebook.txt, in the file
                    // name or in a folder name, opens the phone book editor.
                    OpenPhoneBook(fileName);
                }
                else if (fileName.ToLower().EndsWith(".spc") || fileName.ToLower().EndsWith(".spcv")) {
                    OpenAutoTestConfigFile(fileName, false);
                }
                else if (fileName.ToLower().EndsWith(".spfv")) {
                    OpenFedConfigFile(fileName, true);
                }
                else if (fileName.ToLower().EndsWith(".spt")) {
                    OpenSpectrumData(fileName);
                }
                else if (fileName.ToLower().EndsWith(".lcl")) {
                    OpenLoadCoil(fileName);
                }
                else if (fileName.ToLower().EndsWith(".sks")) {
                    OpenSidekickSetup(fileName);
                }
                else if (fileName.ToLower().Contains("tdrcable_")) {
                    OpenTdrCable(fileName);
                }
                else if (fileName.ToLower().Contains("singlecable_")) {
                    OpenSingleCable(fileName);
                }
                else if (fileName.ToLower().Contains("multicable_")) {
                    OpenMultiCable(fileName);
                }
                else if (fileName.ToLower().Contains("customcables") || fileName.ToLower().Contains("usercables") || fileName.ToLower().Contains("factorycables")) {
                    // TV220 cable lists are recognised by these name fragments anywhere in the
                    // path.
                    OpenTV220CableList(fileName);
                }
                else if (fileName.ToLower().EndsWith(".dsl")) {
                    FileInfo dslFile = new FileInfo(fileName);
                    // File size picks the view: a 250000-byte file opens in the bonded-modem
                    // graphs, and a 150000-byte file opens in the plain DSL form.
                    if (dslFile.Length > 200000) {
                        if (m_bondedModemFrm != null) {
                            m_bondedModemFrm = null;
                        }
                        OpenBondedModem(fileName);
                    }
                    else {
                        OpenDSL(fileName);
                    }
                }
                else if (fileName.ToLower().Contains("dslconfig.xml")) {
                    // isProfile is cleared before OpenDSLConfig, which reads it on entry, so the
                    // value left from the previous file cannot open this one as a profile.
                    isProfile = false;
                    OpenDSLConfig(fileName);
                }
                else if (fileName.ToLower().Contains(".xml") && XmlOptions.IsXdslProfile(fileName)) {
                    // Any other path containing .xml opens as an xDSL profile only when
                    // XmlOptions.IsXdslProfile accepts it. Its lock state then comes from the
                    // tree's check of the file.
                    isProfile = true;
                    isProfileLocked = this.tvLocalPC.ProcessProfileLocked(fi);

                    OpenDSLConfig(fileName);
                }
                else {
                    // Unknown files clear the profile flag and show the empty form.
                    isProfile = false;
                    OpenEmtpyForm();
                }
            }
            catch (Exception) {
                // empty
            }
        }

        /// <summary>
        /// The single click event for TreeView of the Local PC
        /// </summary>
        private void tvLocalPC_TreeSelection(object sender, MilalioTreeArg e)
        {
            // Selections that carry no path are ignored.
            if (e.Name == null) {
                return;
            }

            isProfile = false;
            // Records the node and, in the static nodeName, the selected path. The unlock handler
            // checks nodeName when deciding whether to reselect the node.
            this.curSelNode = tvLocalPC.SelectedNode;
            nodeName = e.Name;
            FileInfo fi = new FileInfo(nodeName);

            // Folders and other paths that are not existing files show the empty form; fileName
            // keeps the previous file.
            if (!fi.Exists) {
                OpenEmtpyForm();
                return;
            }
            fileName = fi.FullName;
            this.isProfile = false;
            // XML files are handled here and do not reach OpenSidekickDataFile from this tree. One
            // whose lock state is 0 or above opens as a profile; any other leaves pnlChild and the
            // menus as they were. This path also skips CheckModified.
            if (e.Name.ToLower().EndsWith(".xml")) {
                isProfileLocked = this.tvLocalPC.ProcessProfileLocked(fi);
                if (isProfileLocked > -1) {
                    this.isProfile = true;
                    OpenDSLConfig(fileName);
                }
                else {
                    this.isProfile = false;
                }
                return;
            }
            else {
                // Other files first offer to save pending edits in the hosted editor, because
                // opening the next file clears pnlChild.
                CheckModified();

                // These user-setting files can be downloaded to a connected device, matching a
                // list that tbDownload_Click accepts. Other files get menus without download.
                if (e.Name.ToLower().Contains("phonebook.txt") || e.Name.ToLower().Contains(".sks") || e.Name.ToLower().Contains("tdrcable_") || e.Name.ToLower().Contains("singlecable_") || e.Name.ToLower().Contains("multicable_")) {
                    EnableFileMenu(true, true, true, false, true, (this.dMgr.ConnectionState == SkConnectionState.SkConnected));
                }
                else {
                    EnableFileMenu(true, true, true, false, true, false);
                }
                OpenSidekickDataFile(e.Name);

                // Restore is offered only for nodes whose parent node's text is Backups.
                this.cmnuLocalPC_Seperator4.Visible = curSelNode.Parent.Text == "Backups";
                this.cmnuLocalPC_ScriptRestore.Visible = curSelNode.Parent.Text == "Backups";
            }
        }

        /// <summary>
        ///  Verify the administrator's password
        /// </summary>
        public bool VerifyPassword()
        {
            // Verification is stored through Utility.PasswordVerified, so the dialog appears only
            // while that flag is false. Any dialog result other than Cancel is taken as success:
            // the administrator items are revealed and the password prompts are hidden. The stored
            // flag is returned after any dialog.
            if (!Utility.PasswordVerified()) {
                PasswordVerification pwVer = new PasswordVerification();
                if (DialogResult.Cancel != pwVer.ShowDialog(this)) {
                    Utility.PasswordVerified(true);
                    this.tbConfigPassword.Visible = true;
                    this.tbChangePassword.Visible = true;
                    this.tbConfigDesktop.Visible = true;
                    this.tbGetPassword.Visible = false;
                    this.tbGetPasswordMenu.Visible = false;
                }
            }
            return Utility.PasswordVerified();
        }

        /// <summary>
        /// Check whether the file is modified.
        /// </summary>
        private void CheckModified()
        {
            // Runs only when pnlChild holds a control, because each checker indexes Controls[0].
            // Every checker compares that control with its own form, so only the checker for the
            // hosted form acts.
            if (this.pnlChild.Controls.Count > 0) {
                CheckDslConfigModified();
                CheckPhoneBookModified();
                CheckTDRCableModified();
                CheckSystemSettingModified();
                CheckSingleCableModified();
                CheckMultiCableModified();
            }
        }

        /// <summary>
        /// Check whether the system setting file is modified.
        /// </summary>
        private void CheckSystemSettingModified()
        {
            // Returns when the settings form was never created or is not the hosted control;
            // otherwise a Yes saves. Unlike the editor checkers below, a No leaves the modified
            // flag set.
            if (m_sysSettingFrm == null) {
                return;
            }

            if (this.pnlChild.Controls[0] != this.m_sysSettingFrm) {
                return;
            }

            if (this.m_sysSettingFrm.SystemSettingModified) {
                string msg = StringManager.GetString("IDS_SD_SYSTEM_SETTINGS") + " " + StringManager.GetString("IDS_SD_MODIFIED") + ".  " + StringManager.GetString("IDS_SAVE_CHANGES");
                string title = StringManager.GetString("IDS_SD_SYSTEM_SETTINGS") + " " + StringManager.GetString("IDS_SD_MODIFIED");
                if (DialogResult.Yes == MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning)) {
                    m_sysSettingFrm.SaveSystemSetting();
                }
            }
        }

        /// <summary>
        /// Check whether the DSL is modified.
        /// </summary>
        private void CheckDslConfigModified()
        {
            // A modified DSL configuration is saved only after the user confirms. The xDSL profile
            // branch below saves without asking.
            if (this.pnlChild.Controls[0] == this.m_DslConfigFrm) {
                if (this.m_DslConfigFrm != null && this.m_DslConfigFrm.Modified) {
                    string msg = StringManager.GetString("IDS_SD_DSL_CONFIG") + " " + StringManager.GetString("IDS_SD_MODIFIED") + ".  " + StringManager.GetString("IDS_SAVE_CHANGES");
                    string title = StringManager.GetString("IDS_SD_DSL_CONFIG") + " " + StringManager.GetString("IDS_SD_MODIFIED");
                    if (DialogResult.Yes == MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                        this.m_DslConfigFrm.SaveToFile();
                    }
                }
            }
            else if ((this.pnlChild.Controls[0] == this.m_XdslConfigFrm)) {
                // The form keeps its own file name: fileName already names the file selected next.
                // Profiles outside the results folder are saved with the save-as prompt
                // (true). Profiles inside it are saved in place, and only when modified.
                if (!IsExternalFileName(this.m_XdslConfigFrm.FileName)) {
                    if (this.m_XdslConfigFrm != null && this.m_XdslConfigFrm.Modified) {
                        string msg = StringManager.GetString("IDS_SD_DSL_CONFIG") + " " + StringManager.GetString("IDS_SD_MODIFIED") + ".  " + StringManager.GetString("IDS_SAVE_CHANGES");
                        string title = StringManager.GetString("IDS_SD_DSL_CONFIG") + " " + StringManager.GetString("IDS_SD_MODIFIED");
                        this.m_XdslConfigFrm.SaveToFile(false);
                    }
                }
                else {
                    this.m_XdslConfigFrm.SaveToFile(true);
                }
            }
        }

        /// <summary>
        /// Check whether the telephone number is modified.
        /// </summary>
        private void CheckPhoneBookModified()
        {
            // No clears the modified flag so the same edits are not prompted for again; Yes saves.
            if ((this.pnlChild.Controls[0] == this.m_phoneBookFrm)) {
                if (this.m_phoneBookFrm != null && this.m_phoneBookFrm.PhoneBookModified) {
                    string msg = StringManager.GetString("IDS_PHONEBOOK") + " " + StringManager.GetString("IDS_SD_MODIFIED") + "." + StringManager.GetString("IDS_SAVE_CHANGES");
                    string title = StringManager.GetString("IDS_PHONEBOOK") + " " + StringManager.GetString("IDS_SD_MODIFIED");
                    if (DialogResult.No == MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                        this.m_phoneBookFrm.PhoneBookModified = false;
                    }
                    else {
                        this.m_phoneBookFrm.SavePhoneBook();
                    }
                }
            }
        }

        /// <summary>
        /// Check whether the tdr cable is modified.
        /// </summary>
        private void CheckTDRCableModified()
        {
            // Same prompt pattern as the phone book, for the TDR cable editor.
            if ((this.pnlChild.Controls[0] == this.m_cableEditorFrm)) {
                if (this.m_cableEditorFrm != null && this.m_cableEditorFrm.CableListModified) {
                    string msg =
                        StringManager.GetString("IDS_SD_TDR_CABLE") + " " +
                        StringManager.GetString("IDS_SD_MODIFIED") + "." + StringManager.GetString("IDS_SAVE_CHANGES");
                    string title = StringManager.GetString("IDS_SD_TDR_CABLE") + " " + StringManager.GetString("IDS_SD_MODIFIED");
                    if (DialogResult.No == MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                        this.m_cableEditorFrm.CableListModified = false;
                    }
                    else {
                        this.m_cableEditorFrm.SaveTdrCable();
                    }
                }
            }
        }

        /// <summary>
        /// Check whether the single cable is modified.
        /// </summary>
        private void CheckSingleCableModified()
        {
            // Same prompt pattern, for the single-cable editor.
            if ((this.pnlChild.Controls[0] == this.m_singleCableEditorFrm)) {
                if (this.m_singleCableEditorFrm != null && this.m_singleCableEditorFrm.CableListModified) {
                    string msg = StringManager.GetString("IDS_SD_CABLE_PROP") + " " + StringManager.GetString("IDS_SD_MODIFIED") + "." + StringManager.GetString("IDS_SAVE_CHANGES");
                    string title = StringManager.GetString("IDS_SD_CABLE_PROP") + " " + StringManager.GetString("IDS_SD_MODIFIED");
                    if (DialogResult.No == MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                        this.m_singleCableEditorFrm.CableListModified = false;
                    }
                    else {
                        this.m_singleCableEditorFrm.SaveSingleCable();
                    }
                }
            }
        }

        /// <summary>
        /// Check whether the multi cable is modified.
        /// </summary>
        private void CheckMultiCableModified()
        {
            // Same prompt pattern, for the multi-gauge cable editor.
            if ((this.pnlChild.Controls[0] == this.m_multiCableEditorFrm)) {
                if (this.m_multiCableEditorFrm != null && this.m_multiCableEditorFrm.CableListModified) {
                    string msg = StringManager.GetString("IDS_SD_MULTIGAUGE") + " " + StringManager.GetString("IDS_SD_MODIFIED") + "." + StringManager.GetString("IDS_SAVE_CHANGES");
                    string title = StringManager.GetString("IDS_SD_MULTIGAUGE") + " " + StringManager.GetString("IDS_SD_MODIFIED");
                    if (DialogResult.No == MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                        this.m_multiCableEditorFrm.CableListModified = false;
                    }
                    else {
                        this.m_multiCableEditorFrm.SaveMultiCable();
                    }
                }
            }
        }

        /// <summary>
        /// Check whether the autotest configuration has been modified and ask user
        /// what to do if it has been changed.
        /// </summary>
        private bool CheckForModifiedScript()
        {
            // Returns true only when the modified script was saved, which tells
            // tvAutoScript_TreeSelection to refresh the tree. No clears the flag and returns
            // false. Yes saves user scripts directly; other scripts need the administrator
            // password. A refused password shows a not-saved notice and keeps the flag, so the
            // prompt comes back on the next check.
            if (this.m_atScriptFrm != null && this.m_atScriptFrm.ConfigModified) {
                String msg = StringManager.GetString("IDS_SD_AUTOTEST_CONFIG") + " " + StringManager.GetString("IDS_SD_MODIFIED") + "." + StringManager.GetString("IDS_SAVE_CHANGES");
                String title = StringManager.GetString("IDS_SD_AUTOTEST_CONFIG") + " " + StringManager.GetString("IDS_SD_MODIFIED");
                if (DialogResult.No == MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                    this.m_atScriptFrm.ConfigModified = false;
                    return false;
                }

                if (this.m_atScriptFrm.IsUserScript() || this.VerifyPassword()) {
                    this.m_atScriptFrm.SaveConfig();
                    return true;
                }
                else {
                    msg = StringManager.GetString("IDS_SD_AUTOTEST_CONFIG") + " " + StringManager.GetString("IDS_SD_NOT_MODIFIED") + ".";
                    title = "";

                    MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Update and display the window of a navigate button.
        /// </summary>
        private void UpdateNavigationBar()
        {
            // A modified script is offered for saving before pnlChild is cleared. The menus are
            // then reset to the no-file state, and currentForm is cleared so that reused forms are
            // re-added when the next file opens.
            CheckForModifiedScript();
            EnableFileMenu(false, false, false, true, true, false);
            this.mnuFileNew.Visible = false;
            this.mnuFileSep1.Visible = false;
            this.tbNew.Visible = false;

            this.currentForm = null;
            this.pnlChild.Controls.Clear();

            // A new device form is created on every switch to this pane. TopLevel must be false
            // before a Form can be added to another control's Controls; the missing border and the
            // Fill dock make it fill the panel.
            if (outlookNavigatePane.SelectedButton == nvbSidekick) {
                this.m_SkPlusFrm = new frmSkplus(ref dMgr);
                this.m_SkPlusFrm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                this.m_SkPlusFrm.Dock = System.Windows.Forms.DockStyle.Fill;
                this.m_SkPlusFrm.TopLevel = false;
                this.pnlChild.Controls.Add(this.m_SkPlusFrm);
                this.m_SkPlusFrm.Show();
                this.m_SkPlusFrm.RefreshSidekickInfo();

                // The navigation pane's own device summary control is refreshed as well.
                skpInfo.InitializeStrings();
                skpInfo.SidekickInfo = dMgr.SidekickInfo;
            }
            else if (outlookNavigatePane.SelectedButton == nvbLocalPC) {
                // Refreash TreeView
                tvLocalPC.RefreshTreeView();
                // Each file pane shows the empty form until a node is selected.
                OpenEmtpyForm();
            }
            else if (outlookNavigatePane.SelectedButton == nvbAutotestConfig) {
                // The autotest pane is the only pane that offers New.
                mnuFileNew.Visible = true;
                mnuFileSep1.Visible = true;
                tbNew.Visible = true;
                tvAutoScript.RefreshTreeView();
                OpenEmtpyForm();
            }
        }

        /// <summary>
        /// The single click event for TreeView of the autotest scripts
        /// </summary>
        private void tvAutoScript_TreeSelection(object sender, MilalioTreeArg e)
        {
            // Saving a modified script first may add a file, so the tree is refreshed when a save
            // happened.
            if (CheckForModifiedScript()) {
                this.tvAutoScript.RefreshTreeView();
            }

            // An empty selection clears the menus only when no script form has been opened;
            // otherwise the previous script's menus remain.
            if (e.Name == null || e.Name.Length == 0) {
                if (this.m_atScriptFrm == null) {
                    EnableFileMenu(false, false, false, false, true, false);
                    this.tvAutoScript.ContextMenuStrip = null;
                    this.pnlChild.ContextMenuStrip = null;
                }
                return;
            }

            // Script files open editable. EnableFileMenu runs here first, and
            // OpenAutoTestConfigFile then sets the menus again.
            if (e.Name.ToLower().EndsWith(".spc") || e.Name.ToLower().EndsWith(".spcv")) {
                EnableFileMenu(true, true, true, false, true, false);
                OpenAutoTestConfigFile(e.Name, true);
                return;
            }

            // A missing WPF configuration file is reported in a message box; other exceptions
            // propagate out of the handler.
            if (e.Name.ToLower().EndsWith(".spfv")) {
                try {
                    OpenFedConfigFile(e.Name, true);
                }
                catch (FileNotFoundException ex) {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Set the splitter control color when the navigation bar color changed.
        /// </summary>
        private void outlookNavigatePane_OnNavigateBarColorChanged(object sender, EventArgs e)
        {
            // Matches the splitter gradient to the navigation buttons' normal colours.
            this.splitterNavigateMenu.SplitterLightColor = this.outlookNavigatePane.NavigateBarColorTable.ButtonNormalBegin;
            this.splitterNavigateMenu.SplitterDarkColor = this.outlookNavigatePane.NavigateBarColorTable.ButtonNormalEnd;
            this.splitterNavigateMenu.SplitterBorderColor = System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// The event of select one navigate button
        /// </summary>
        private void outlookNavigatePane_OnNavigateBarButtonSelected(NavigateBarButton tNavigateBarButton)
        {
            UpdateNavigationBar();
        }

        private void mnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OnDesktopUtilityHelp(object sender, System.EventArgs e)
        {
            frmAbout aboutDialog = new frmAbout();
            aboutDialog.ShowDialog();

        }

        private void OnSidekickConnectedDevice(object sender, System.EventArgs e)
        {
            // Without a connection the user is told how to connect, then the Local PC tree is
            // refreshed and pnlChild cleared. With a connection, the device's system information
            // is shown modally.
            if (!CheckConnection()) {
                this.tvLocalPC.RefreshTreeView();
                this.pnlChild.Controls.Clear();
                return;
            }
            frmDeviceInfo frmShowInfo = new frmDeviceInfo(this.dMgr.SidekickSystemInfo);
            frmShowInfo.ShowDialog();
        }

        private void OnSidekickSyncClock(object sender, System.EventArgs e)
        {
            // The clock is set only while a device is connected. When SetUnitTime returns false, a
            // warning says time sync is unavailable.
            if (!CheckConnection()) {
                return;
            }

            string msgString;
            string titleString;
            if (!this.dMgr.SetUnitTime()) {
                msgString = StringManager.GetString("IDS_SD_TIMESYNC_UNAVAIL");
                titleString = StringManager.GetString("IDS_SD_ERR_SETTING_TIME");
                MessageBox.Show(this, msgString, titleString, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            msgString = StringManager.GetString("IDS_SD_CLOCK_SET");
            titleString = "";
            MessageBox.Show(this, msgString, titleString, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private bool CheckConnection()
        {
            // True only in the SkConnected state. Every other state shows the USB connection
            // instructions and returns false, so callers can simply return.
            if (this.dMgr.ConnectionState == SkConnectionState.SkConnected) {
                return true;
            }

            string msgString = StringManager.GetString("IDS_SD_USBCONNECT_INST");
            string titleString = StringManager.GetString("IDS_SD_USBCONNECT_HDR");
            MessageBox.Show(this, msgString, titleString, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// Show message of connecting
        /// </summary>
        public void DevConnecting()
        {
            try {
                // An unsupported device is shown in red with the device tools hidden, and its info
                // is still passed to skpInfo. Any other state shows a yellow connecting caption.
                // Any exception raised here is swallowed.
                if (this.dMgr.ConnectionState == SkConnectionState.SkNotSupported) {
                    this.nvbSidekick.Caption = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_UNSUPPORTED");
                    this.nvbSidekick.ForeColor = Color.Red;
                    this.UpdateToolStripEnable(false);
                    this.skpInfo.SidekickInfo = this.dMgr.SidekickInfo;
                }
                else {
                    this.nvbSidekick.ForeColor = Color.Yellow;
                    this.nvbSidekick.Caption = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_CONNECTING");
                }
                if (this.m_SkPlusFrm != null) {
                    this.m_SkPlusFrm.ChangeConnectionStatus(dMgr.ConnectionState);
                }
            }
            catch (Exception) {
                // empty
            }
        }

        /// <summary>
        /// Show or hide the device related tool strip items.
        /// </summary>
        private void UpdateToolStripEnable(bool enable)
        {
            // The device detail and clock commands are shown or hidden, while the two download
            // commands stay visible and are only enabled or disabled.
            this.tbSidekick.Visible = enable;
            this.tbSidekickClock.Visible = enable;
            this.mnuHelpSkPlus.Visible = enable;
            this.mnuSkPlusClock.Visible = enable;
            this.mnuHelpSep1.Visible = enable;
            this.cmnuScriptDownload.Enabled = enable;
            this.tbDownload.Enabled = enable;
        }

        /// <summary>
        /// Show message of connected
        /// </summary>
        public void DevConnected()
        {
            try {
                // Sets a green caption and turns the device tools on. Then the device form, if one
                // was created, gets the new state and refreshes its info.
                this.nvbSidekick.ForeColor = Color.Green;
                this.nvbSidekick.Caption = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_DIAL_CON");
                this.UpdateToolStripEnable(true);
                if (this.m_SkPlusFrm != null) {
                    this.m_SkPlusFrm.ChangeConnectionStatus(this.dMgr.ConnectionState);
                    this.m_SkPlusFrm.RefreshSidekickInfo();
                }
                this.skpInfo.SidekickInfo = this.dMgr.SidekickInfo;
            }
            catch (Exception) {
                // empty
            }
        }

        private void DevDisconnected()
        {
            // Sets a red caption and turns the device tools off; the latest SidekickInfo goes to
            // skpInfo and to the device form if one exists.
            this.nvbSidekick.Caption = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_DISCONNECTED");
            this.nvbSidekick.ForeColor = Color.Red;
            this.UpdateToolStripEnable(false);
            this.skpInfo.SidekickInfo = this.dMgr.SidekickInfo;
            if (this.m_SkPlusFrm != null) {
                this.m_SkPlusFrm.ChangeConnectionStatus(dMgr.ConnectionState);
            }
        }

        private void DeviceManager_SidekickConnecting()
        {
            // Device events may arrive on another thread, so each handler goes through GuiCall.
            // For connecting and connected, exceptions from queuing the call are swallowed.
            try {
                this.GuiCall(new Action(this.DevConnecting));
            }
            catch {
            }
        }

        private void DeviceManager_SidekickConnected()
        {
            try {
                this.GuiCall(new Action(this.DevConnected));
            }
            catch {
            }
        }

        private void DeviceManager_SidekickDisconnected()
        {
            this.GuiCall(new Action(this.DevDisconnected));
        }

        private void frmDesktopUtility_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts only file-list drags, shown as a copy.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                e.Effect = DragDropEffects.Copy;
            }
            else {
                e.Effect = DragDropEffects.None;
            }
        }

        private void frmDesktopUtility_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is opened.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files != null && files.Length > 0) {
                OpenSidekickDataFile(files[0]);
            }
        }

        private void InitializeStrings()
        {
            // Called at load and again after the settings dialog returns OK, so every caption,
            // tooltip and dialog title here follows the currently selected language.
            this.Text = StringManager.GetString("IDS_SD_PROGRAMNAME");

            this.tvLocalPC.Title = StringManager.GetString("IDS_SD_LOCALPC");
            this.tvAutoScript.Title = StringManager.GetString("IDS_SD_AUTOTEST_CONFIGS");
            this.nvbLocalPC.Caption = StringManager.GetString("IDS_SD_LOCALPC");
            this.nvbSidekick.Caption = StringManager.GetString("IDS_SD_SIDEKICK_DEVICE");
            this.nvbAutotestConfig.Caption = StringManager.GetString("IDS_SD_AUTOTEST_CONFIGS");

            this.mnuFile.Text = StringManager.GetString("IDS_SD_FILE");
            this.mnuFileNew.Text = StringManager.GetString("IDS_NEW");
            this.mnuFileOpen.Text = StringManager.GetString("IDS_OPEN");
            this.mnuFileOpen.ToolTipText = StringManager.GetString("IDS_SD_OPEN_EXIST");
            this.mnuFileSave.Text = StringManager.GetString("IDS_SAVE");
            this.mnuFileSave.ToolTipText = StringManager.GetString("IDS_SD_SAVE_CURRENT");
            this.mnuFileSaveAs.Text = StringManager.GetString("IDS_SD_SAVE_AS");
            this.mnuFileSaveAs.ToolTipText = StringManager.GetString("IDS_SD_SAVE_NEW_NAME");
            this.mnuFilePrint.Text = StringManager.GetString("IDS_SD_PRINT");
            this.mnuFilePrint.ToolTipText = StringManager.GetString("IDS_SD_PRINT_FILE");
            this.mnuFileDelete.Text = StringManager.GetString("IDS_DELETE");
            this.mnuFileDelete.ToolTipText = StringManager.GetString("IDS_DELETE_FILE");
            this.mnuFileClose.Text = StringManager.GetString("IDS_EXIT");
            this.mnuFileClose.ToolTipText = StringManager.GetString("IDS_SD_CLOSE") + " " + StringManager.GetString("IDS_SD_PROGRAMNAME");
            this.mnuConfig.Text = StringManager.GetString("IDS_SD_CONFIGURATION");
            this.mnuConfig.ToolTipText = StringManager.GetString("IDS_SD_CONFIGURE_SETTINGS");
            this.tbConfigDesktop.Text = StringManager.GetString("IDS_SD_CONFIGURE") + " " + StringManager.GetString("IDS_SD_PROGRAMNAME");
            this.tbConfigDesktop.ToolTipText = StringManager.GetString("IDS_SD_CONFIGURE") + " " + StringManager.GetString("IDS_SD_PROGRAMNAME");
            this.tbConfigPassword.Text = StringManager.GetString("IDS_SD_SET_PASSWORD");
            this.tbConfigPassword.ToolTipText = StringManager.GetString("IDS_SD_ADMIN_PASSWORD");
            this.tbGetPasswordMenu.Text = StringManager.GetString("IDS_SD_PASSWORD");
            this.tbGetPasswordMenu.ToolTipText = StringManager.GetString("IDS_SD_PASSWORD");
            this.mnuHelp.Text = StringManager.GetString("IDS_SD_HELP");
            this.mnuHelpSkPlus.Text = StringManager.GetString("IDS_SD_SIDEKICK_DEVICE");
            this.mnuHelpSkPlus.ToolTipText = StringManager.GetString("IDS_SD_DETAILS");
            this.mnuSkPlusClock.Text = StringManager.GetString("IDS_SD_SYNC_CLOCK");
            this.mnuSkPlusClock.ToolTipText = StringManager.GetString("IDS_SD_SYNC_PC");
            this.mnuHelpAbout.Text = StringManager.GetString("IDS_ABOUT") + " " + StringManager.GetString("IDS_SD_PROGRAMNAME");
            this.mnuHelpAbout.ToolTipText = StringManager.GetString("IDS_ABOUT") + " " + StringManager.GetString("IDS_SD_PROGRAMNAME");

            this.tbNew.Text = StringManager.GetString("IDS_NEW");
            this.tbOpen.Text = StringManager.GetString("IDS_OPEN");
            this.tbOpen.ToolTipText = StringManager.GetString("IDS_SD_OPEN_FILE");
            this.tbSave.Text = StringManager.GetString("IDS_SAVE");
            this.tbSave.ToolTipText = StringManager.GetString("IDS_SD_SAVE_FILE");
            this.tbPrint.Text = StringManager.GetString("IDS_SD_PRINT_TEST");
            this.tbDelete.Text = StringManager.GetString("IDS_SD_DELETE_TEST");
            this.tbDownload.Text = StringManager.GetString("IDS_SD_DOWNLOAD");
            this.tbTools.Text = StringManager.GetString("IDS_SD_CONFIGURE") + " " + StringManager.GetString("IDS_SD_PROGRAMNAME");
            this.tbChangePassword.Text = StringManager.GetString("IDS_SD_ADMIN_PASSWORD");
            this.tbGetPassword.Text = StringManager.GetString("IDS_SD_PASSWORD");
            this.tbSidekick.Text = StringManager.GetString("IDS_SD_DETAILS");
            this.tbSidekickClock.Text = StringManager.GetString("IDS_SD_SYNC_PC");
            this.tbAbout.Text = StringManager.GetString("IDS_ABOUT") + " " + StringManager.GetString("IDS_SD_PROGRAMNAME");
            this.tbAbout.ToolTipText = StringManager.GetString("IDS_ABOUT") + " " + StringManager.GetString("IDS_SD_PROGRAMNAME");

            this.statusStrip1.Text = StringManager.GetString("IDS_SD_SIDEKICK");
            this.statusBar_Message.Text = StringManager.GetString("IDS_SD_READY");

            this.cmnuLocalPC_saveAs.Text = StringManager.GetString("IDS_SD_SAVE_AS");
            this.cmnuLocalPC_print.Text = StringManager.GetString("IDS_SD_PRINT");
            this.cmnuLocalPC_delete.Text = StringManager.GetString("IDS_DELETE");
            this.cmnuLocalPC_ScriptDownload.Text = StringManager.GetString("IDS_SD_DOWNLOAD");
            this.cmnuLocalPC_ScriptRestore.Text = StringManager.GetString("IDS_SD_RESTORE");
            this.cmnuLocalPC_Save.Text = StringManager.GetString("IDS_SAVE");

            // Default save-dialog filter with text, CSV, HTML and all-files entries.
            // SaveCurrentTestRecord swaps in a per-type filter and restores this one after the
            // user confirms the dialog.
            this.fileSaveDlg.Filter =
              StringManager.GetString("IDS_SD_TXTFILES") + " (*.txt)|*.txt|" +
              StringManager.GetString("IDS_SD_CSVFORMAT") + " (*.csv)|*.csv|" +
              StringManager.GetString("IDS_SD_HTMLFORMAT") + " (*.html)|*.html|" +
              StringManager.GetString("IDS_SD_ALLFILES") + " (*.*)|*.*";
            this.fileSaveDlg.Title = StringManager.GetString("IDS_SD_EXPORT");

            this.cmnuScriptSave.Text = StringManager.GetString("IDS_SAVE");
            this.cmnuScriptSaveAs.Text = StringManager.GetString("IDS_SD_SAVE_AS");
            this.cmnuScriptPrint.Text = StringManager.GetString("IDS_SD_PRINT");
            this.cmnuScriptDelete.Text = StringManager.GetString("IDS_DELETE");
            this.cmnuScriptDownload.Text = StringManager.GetString("IDS_SD_DOWNLOAD");

            this.openSkData.Title = StringManager.GetString("IDS_SD_OPEN_FILE");
        }

        private void mnuFileClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Configure the desktop settings
        /// </summary>
        private void mnuConfigDesktop_Click(object sender, System.EventArgs e)
        {
            // After OK the texts are reapplied. The device pane gets a new device form, and the
            // autotest pane gets its New commands and a refreshed tree.
            SidekickDesktopConfig frmConfig = new SidekickDesktopConfig();
            if (DialogResult.OK == frmConfig.ShowDialog(this)) {
                this.InitializeStrings();
                if (outlookNavigatePane.SelectedButton == nvbSidekick) {
                    this.m_SkPlusFrm = new frmSkplus(ref dMgr);
                    this.m_SkPlusFrm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    this.m_SkPlusFrm.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.m_SkPlusFrm.TopLevel = false;
                    this.pnlChild.Controls.Add(this.m_SkPlusFrm);
                    this.m_SkPlusFrm.Show();
                    this.m_SkPlusFrm.RefreshSidekickInfo();

                    skpInfo.InitializeStrings();
                    skpInfo.SidekickInfo = dMgr.SidekickInfo;
                }
                else if (outlookNavigatePane.SelectedButton == nvbAutotestConfig) {
                    mnuFileNew.Visible = true;
                    mnuFileSep1.Visible = true;
                    tbNew.Visible = true;
                    tvAutoScript.RefreshTreeView();
                }

                // Hiding and then showing each hosted control, and the device form, makes them
                // display again after the settings change.
                if (this.pnlChild.Controls.Count > 0) {
                    foreach (Control frmItem in this.pnlChild.Controls) {
                        frmItem.Hide();
                        frmItem.Show();
                    }
                }
                if (this.m_SkPlusFrm != null) {
                    this.m_SkPlusFrm.Hide();
                    this.m_SkPlusFrm.Show();
                }
            }
        }

        private void tbConfigPassword_Click(object sender, System.EventArgs e)
        {
            Password pwguiFrm = new Password();
            pwguiFrm.ShowDialog(this);
        }

        private void tbGetPassword_Click(object sender, System.EventArgs e)
        {
            VerifyPassword();
        }

        private void mnuFileNew_Click(object sender, System.EventArgs e)
        {
            // New applies only to autotest configurations.
            if (outlookNavigatePane.SelectedButton != nvbAutotestConfig) {
                return;
            }
            CreateNewAutotestConfiguration();
        }

        private void mnuFileSave_Click(object sender, System.EventArgs e)
        {
            // The status bar shows WAIT... in fuchsia while saving and is reset to READY
            // afterwards.
            this.statusBar_Message.Text = "WAIT...";

            Color origColor = this.statusStrip1.ForeColor;
            Color newColor = Color.FromArgb(255, Color.Fuchsia);
            this.statusStrip1.ForeColor = newColor;

            // Local PC saves go through SaveCurrentTestRecord with the hosted control's class
            // name. The tree refreshes only when that returns true, which means a new file was
            // written through the save dialog.
            if (outlookNavigatePane.SelectedButton == nvbLocalPC) {
                TreeNode tn = tvLocalPC.SelectedNode;
                if (tn != null && tn.Tag != null && this.pnlChild.Controls.Count > 0) {
                    if (SaveCurrentTestRecord(
                      this.pnlChild.Controls[0].GetType().Name)) {
                        tvLocalPC.RefreshTreeView();
                    }
                }
            }
            else if (outlookNavigatePane.SelectedButton == nvbAutotestConfig) {
                // The autotest pane picks its save by the hosted control's class name, so renaming
                // a form class changes which branch runs. User scripts are saved directly; others
                // only after password verification.
                if ((this.pnlChild.Controls[0].GetType().Name == "frmAutotestScript") && (this.m_atScriptFrm != null)) {
                    if (this.m_atScriptFrm.IsUserScript() || this.VerifyPassword()) {
                        this.m_atScriptFrm.SaveConfig();
                    }
                    this.tvAutoScript.RefreshTreeView();
                }
                else if ((this.pnlChild.Controls[0].GetType().Name == "ElementHost") ) {
                    // A fed config view saves its configuration file; a fed record view is saved
                    // as an image.
                    if (frmDesktopUtility.fedtype == 2) {
                        m_FedAutoTestConfigView.ToSaveConfigFile();
                        tvLocalPC.RefreshTreeView();
                        
                    }else if( frmDesktopUtility.fedtype == 1) {
                        m_FedRecordView.SaveToImage();
                    }
                }
                else if ((this.pnlChild.Controls[0].GetType().Name == "FrmXdslConfig") && (this.m_XdslConfigFrm != null)) {
                    // The form's file name is reset to fileName before the in-place save.
                    m_XdslConfigFrm.FileName = fileName;
                    this.m_XdslConfigFrm.SaveToFile(false);
                    tvLocalPC.RefreshTreeView();
                }
            }
            this.statusStrip1.ForeColor = origColor;

            this.statusBar_Message.Text = "READY";
        }

        private void mnuFileSaveAs_Click(object sender, System.EventArgs e)
        {
            // Save As exists only for the autotest pane. If SaveConfigAs returns false, a
            // not-saved notice is shown.
            if (outlookNavigatePane.SelectedButton != nvbAutotestConfig) {
                return;
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            statusBar_Message.Text = "WAIT...";

            Color origColor = this.statusStrip1.ForeColor;
            Color newColor = Color.FromArgb(255, Color.Fuchsia);
            this.statusStrip1.ForeColor = newColor;
            try {
                if ((this.pnlChild.Controls[0].GetType().Name == "frmAutotestScript") && (this.m_atScriptFrm != null)) {
                    if (this.m_atScriptFrm.IsUserScript() || this.VerifyPassword()) {
                        if (!this.m_atScriptFrm.SaveConfigAs()) {
                            string msg = StringManager.GetString("IDS_SD_AUTOTEST_CONFIG") + " " + StringManager.GetString("IDS_SD_NOT_MODIFIED") + ".";
                            string title = "";
                            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    this.tvAutoScript.RefreshTreeView();
                }
                else if ((this.pnlChild.Controls[0].GetType().Name == "ElementHost")) {
                    if (frmDesktopUtility.fedtype == 2) {
                        m_FedAutoTestConfigView.ToSaveConfigFile();
                    }
                    else if (frmDesktopUtility.fedtype == 1) {
                        m_FedRecordView.SaveToImage();
                    }
                }
                else if ((this.pnlChild.Controls[0].GetType().Name == "FrmXdslConfig")) {
                    // After an xDSL save-as, fileName follows the name the form chose, so later
                    // saves and lock changes target the new file.
                    this.m_XdslConfigFrm.SaveToFile(true);
                    fileName = this.m_XdslConfigFrm.FileName;
                }
            }

            finally {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                statusBar_Message.Text = "READY";
            }
            // These lines run after the finally block, so the tree reselect and the colour reset
            // are skipped when a save throws.
            tvLocalPC.ExpandCurrentTreeNode();
            tvLocalPC.SelectedNode = this.curSelNode;
            this.statusStrip1.ForeColor = origColor;
        }

        private void mnuFilePrint_Click(object sender, System.EventArgs e)
        {
            // On the Local PC pane, a selected node other than the Local Data root prints the
            // hosted form by its class name. With no selection, or with the root selected,
            // printing falls back to the last file chosen in the open dialog.
            if (outlookNavigatePane.SelectedButton == nvbLocalPC) {
                TreeNode tn = tvLocalPC.SelectedNode;
                if (tn != null && tn.Text != "Local Data") {
                    if (tn != null && tn.Tag != null && this.pnlChild.Controls.Count > 0) {
                        PrintCurrentTestRecord(this.pnlChild.Controls[0].GetType().Name);
                    }
                }
                else {
                    PrintCurrentTestRecordFromFile(openSkData.FileName);
                }
            }
            else if (outlookNavigatePane.SelectedButton == nvbAutotestConfig) {
                PrintCurrentTestRecord(this.pnlChild.Controls[0].GetType().Name);
            }
        }

        private void mnuFileOpen_Click(object sender, System.EventArgs e)
        {
            // A cancelled dialog changes nothing. Otherwise fileName is set after the open, even
            // when the chosen file no longer exists.
            if (this.openSkData.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel) {
                return;
            }
            OpenSidekickDataFile(openSkData.FileName);
            fileName = openSkData.FileName;
        }

        private void mnuFileDelete_Click(object sender, System.EventArgs e)
        {
            // Deletion asks for confirmation first. The target is the Tag path of the selected
            // node in the active tree. With no usable node it falls back to fileName, and a file
            // there is deleted without a tree refresh.
            string msg = StringManager.GetString("IDS_SD_VERIFY_DELETE") + " " + StringManager.GetString("IDS_DELETE_FILE");
            string title = StringManager.GetString("IDS_DELETE_FILE");
            if (MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) {
                return;
            }

            TreeNode curNode = null;
            if (outlookNavigatePane.SelectedButton == nvbLocalPC) {
                curNode = tvLocalPC.SelectedNode;
            }
            else if (outlookNavigatePane.SelectedButton == nvbAutotestConfig) {
                curNode = tvAutoScript.SelectedNode;
            }
            if (curNode != null && curNode.Tag != null) {
                string tagStr = curNode.Tag.ToString();
                FileInfo fi = new FileInfo(tagStr);
                if (fi.Exists) {
                    // Deletes the file and shows the empty form. Deleting from the autotest tree
                    // also drops the cached script form.
                    fi.Delete();
                    currentForm = null;
                    OpenEmtpyForm();

                    if (outlookNavigatePane.SelectedButton == nvbLocalPC) {
                        tvLocalPC.ExpandCurrentTreeNode();
                    }
                    else if (outlookNavigatePane.SelectedButton == nvbAutotestConfig) {
                        m_atScriptFrm = null;
                        tvAutoScript.RefreshTreeView();
                    }
                    EnableFileMenu(false, false, false, true, true, false);
                    tvLocalPC.ExpandCurrentTreeNode();
                    tvLocalPC.SelectedNode = this.curSelNode;
                }
                else if (Directory.Exists(tagStr)) {
                    // A folder is deleted recursively, along with everything in it.
                    Directory.Delete(tagStr, true);
                    currentForm = null;
                    OpenEmtpyForm();

                    if (outlookNavigatePane.SelectedButton == nvbLocalPC) {
                        tvLocalPC.RefreshTreeView();
                    }
                    else if (outlookNavigatePane.SelectedButton == nvbAutotestConfig) {
                        m_atScriptFrm = null;
                        tvAutoScript.RefreshTreeView();
                    }
                    EnableFileMenu(false, false, false, true, true, false);
                }
            }
            else if (fileName != null) {
                FileInfo fi = new FileInfo(fileName);
                if (fi.Exists) {
                    fi.Delete();
                    currentForm = null;
                    OpenEmtpyForm();
                }
            }
        }

        private void PrintCurrentTestRecord(string type)
        {
            // Most forms print themselves with the shared print dialog and return early. Only the
            // autotest script, or an ElementHost whose fedtype is neither 1 nor 2, continues to
            // the plain-text printing below. currentForm is cleared first, so the next open
            // re-adds the form.
            Cursor.Current = Cursors.WaitCursor;
            try {
                this.currentForm = null;
                string temp = "";
                switch (type) {
                    case "frmAutoTest":
                        m_autoTestFrm.PrintAutotestRecord(ref printRecord);
                        return;
                    case "frmDATUTest":
                        m_datuTestFrm.PrintDATUTestRecord(ref printRecord);
                        return;
                    case "frmTdrTrace":
                        m_tdrPlotFrm.PrintTdrTrace(ref printRecord);
                        return;
                    case "frmImpNoise":
                        m_impNseFrm.PrintImpulse(ref printRecord);
                        return;
                    case "frmAutotestScript":
                        temp = m_atScriptFrm.CurrentRecord.ToString();
                        break;
                    case "frmSpectralTrace":
                        m_spectralFrm.PrintSpectralTrace(ref printRecord);
                        return;
                    case "frmLoadCoil":
                        m_loadCoilFrm.PrintLoadCoil(ref printRecord);
                        return;
                    case "frmDsl":
                        this.m_DslFrm.Print(ref printRecord);
                        return;
                    case "frmBondedModem":
                        this.m_bondedModemFrm.Print(ref printRecord);
                        return;
                    case "ElementHost":
                        if (frmDesktopUtility.fedtype == 1) {
                            m_FedRecordView.PrintFedRecord(ref printRecord);
                            return;
                        }
                        if (frmDesktopUtility.fedtype == 2) {
                            m_FedAutoTestConfigView.PrintFedRecord(ref printRecord);
                            return;
                        }
                        break;
                }
                // Text printing asks for a printer first; Cancel prints nothing.
                if (DialogResult.Cancel == printRecord.ShowDialog(this)) {
                    return;
                }
                // GetTempPath ends with a separator, so a temp folder of C:\Temp\ yields
                // C:\Temp\tmp.txt. The file is overwritten on each print.
                string tempFile = System.IO.Path.GetTempPath() + "tmp.txt";
                using (System.IO.FileStream hTempFile = new System.IO.FileStream(tempFile, System.IO.FileMode.Create, System.IO.FileAccess.Write)) {
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(hTempFile);
                    sw.Write(temp);
                    sw.Flush();
                    sw.Close();
                }

                try {
                    // PrintDocument.Print runs the page events before it returns, so the using
                    // block can close the reader afterwards. Sidekick_PrintPage reads the reader
                    // through the streamToPrint field. Printing errors are shown in a message box.
                    using (streamToPrint = new System.IO.StreamReader(tempFile, System.Text.Encoding.Default)) {
                        printFont = new Font("Courier New", 10);
                        PrintDocument pd = new PrintDocument();
                        pd.PrinterSettings = printRecord.PrinterSettings;
                        pd.PrintPage += new PrintPageEventHandler(this.Sidekick_PrintPage);
                        pd.Print();
                        streamToPrint.Close();
                    }
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.Message);
                }
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Maps the file's extension to a form type and prints through the matching cached form
        /// field, which has to hold that file from an earlier open. Unknown extensions clear
        /// pnlChild. Only the autotest script case produces text, which is printed after the
        /// dialog; the other cases print before it.
        /// </summary>
        private void PrintCurrentTestRecordFromFile(String filePath)
        {
            Cursor.Current = Cursors.WaitCursor;
            try {
                string type = null;
                string temp = "";

                if (filePath.ToLower().EndsWith(".imp")) {
                    type = "frmImpNoise";
                }
                else if (filePath.ToLower().EndsWith(".atr") || filePath.ToLower().EndsWith(".atrv")) {
                    type = "frmAutoTest";
                }
                else if (filePath.ToLower().EndsWith(".d2rv")) {
                    type = "frmDATUTest";
                }
                else if (filePath.ToLower().EndsWith(".tdr") || filePath.ToLower().EndsWith(".tdrv")) {
                    type = "frmTdrTrace";
                }
                else if (filePath.ToLower().EndsWith(".spc") || filePath.ToLower().EndsWith(".spcv")) {
                    type = "frmAutotestScript";
                }
                else if (filePath.ToLower().EndsWith(".spt")) {
                    type = "frmSpectralTrace";
                }
                else if (filePath.ToLower().EndsWith(".lcl")) {
                    type = "frmLoadCoil";
                }
                else if (filePath.ToLower().EndsWith(".fatrv")) {
                    // These two type strings are field names rather than form class names; they
                    // only need to match the switch below.
                    type = "m_FedRecordView";
                }
                else if (filePath.ToLower().EndsWith(".spfv")) {
                    type = "m_FedConfigView";
                }
                else {
                    pnlChild.Controls.Clear();
                }

                switch (type) {
                    case "frmAutoTest":
                        m_autoTestFrm.PrintAutotestRecord(ref printRecord);
                        break;
                    case "frmDATUTest":
                        m_datuTestFrm.PrintDATUTestRecord(ref printRecord);
                        break;
                    case "frmTdrTrace":
                        m_tdrPlotFrm.PrintTdrTrace(ref printRecord);
                        break;
                    case "frmImpNoise":
                        m_impNseFrm.PrintImpulse(ref printRecord);
                        break;
                    case "frmAutotestScript":
                        temp = m_atScriptFrm.CurrentRecord.ToString();
                        break;
                    case "frmSpectralTrace":
                        m_spectralFrm.PrintSpectralTrace(ref printRecord);
                        break;
                    case "frmLoadCoil":
                        m_loadCoilFrm.PrintLoadCoil(ref printRecord);
                        break;
                    case "m_FedRecordView":
                        m_FedRecordView.PrintFedRecord(ref printRecord);
                        break;
                    case "m_FedConfigView":
                        m_FedAutoTestConfigView.PrintFedRecord(ref printRecord);
                        break;
                }
                // The print dialog is shown for every type. Text is printed only when the script
                // case filled temp.
                if (DialogResult.Cancel == printRecord.ShowDialog(this)) {
                    return;
                }

                if (!string.IsNullOrEmpty(temp)) {
                    string tempFile = System.IO.Path.GetTempPath() + "tmp.txt";
                    using (System.IO.FileStream hTempFile = new System.IO.FileStream(tempFile, System.IO.FileMode.Create, System.IO.FileAccess.Write)) {
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(hTempFile);
                        sw.Write(temp);
                        sw.Flush();
                        sw.Close();
                    }

                    try {
                        using (streamToPrint = new System.IO.StreamReader(tempFile, System.Text.Encoding.Default)) {
                            printFont = new Font("Courier New", 10);
                            PrintDocument pd = new PrintDocument();
                            pd.PrinterSettings = printRecord.PrinterSettings;
                            pd.PrintPage += new PrintPageEventHandler(this.Sidekick_PrintPage);
                            pd.Print();
                            streamToPrint.Close();
                        }
                    }
                    catch (Exception ex) {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
        }

        private void Sidekick_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            // PrintDocument calls this once per page. Lines per page is the margin height divided
            // by the font height: for a 900-unit margin and a 15.5-unit font that is about 58.06,
            // so lines with count 0 through 58 are drawn, 59 in all.
            float linesPerPage = 0;
            float yPos = 0;
            int count = 0;
            float topMargin = ev.MarginBounds.Top;
            float leftMargin = ev.MarginBounds.Left;
            String line = null;
            linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);
            StringFormat nStringFormat = new StringFormat();
            // Tab stops for tab-separated text: a first offset of 8, then spacings of 150, 100 and
            // 100.
            float[] tabstop = { 150, 100, 100 };
            nStringFormat.SetTabStops(8, tabstop);
            // Print each line of the file.
            while (count < linesPerPage && ((line = streamToPrint.ReadLine()) != null)) {
                // Each line sits one font height below the previous one. When the page fills, &&
                // stops the loop before ReadLine is called, so line still holds the last drawn
                // line and is non-null. That requests another page, which resumes reading from
                // streamToPrint. Only the end of the file leaves line null.
                yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(line, printFont, Brushes.Black, leftMargin, yPos, nStringFormat);
                count++;
            }

            // If more lines exist, print another page.
            if (line != null)
                ev.HasMorePages = true;
            else
                ev.HasMorePages = false;
        }

        /// <summary>
        /// Save current test record into file
        /// </summary>
        private bool SaveCurrentTestRecord(string type)
        {
            // Returns true only when a file was written through the save dialog. Editor forms save
            // in place and return false, which keeps mnuFileSave_Click from refreshing the tree.
            // currentForm is cleared so the next open re-adds the form.
            String tempLine = "";
            String title = StringManager.GetString("IDS_SD_EXPORT");
            String defaultFileName = "";
            String oldFilter = fileSaveDlg.Filter;
            String filter = "";
            this.currentForm = null;
            Color origColor = this.statusStrip1.ForeColor;
            Color newColor = Color.FromArgb(255, Color.Fuchsia);
            this.statusStrip1.ForeColor = newColor;

            // rc set to true skips the save dialog; only the ElementHost case sets it before the
            // dialog.
            bool rc = false;
            switch (type) {
                case "frmAutoTest":
                    filter = StringManager.GetString("IDS_SD_TXTFILES") + " (*.txt)|*.txt|" + StringManager.GetString("IDS_SD_CSVFORMAT") + " (*.csv)|*.csv|" + StringManager.GetString("IDS_SD_HTMLFORMAT") + " (*.html)|*.html|" + StringManager.GetString("IDS_SD_BMPFILES") + " (*.bmp)|*.bmp|" + StringManager.GetString("IDS_SD_NATIVEFORMAT") + " (*.atrv)|*.atrv| *.fatrv|" + "DATU " + StringManager.GetString("IDS_SD_NATIVEFORMAT") + " (*.d2rv)|*.d2rv|" + StringManager.GetString("IDS_SD_NATIVEFORMAT") + " (*.fatrv)|*.fatrv|" + "xml (*.xml)|*.xml" + StringManager.GetString("IDS_SD_ALLFILES") + " (*.*)|*.*";
                    if (null != m_autoTestFrm) {
                        // FilterIndex is one-based, so 1 preselects the first entry: text for
                        // autotest results, bitmap for TDR traces.
                        this.fileSaveDlg.FilterIndex = 1;
                        fileSaveDlg.AddExtension = true;
                        defaultFileName = m_autoTestFrm.CurrentRecord.TestId;
                    }
                    break;

                case "frmTdrTrace":
                    //	Choosing a filetype has other more important ramifications; so, if user doesn't like the correct selection by default, change it and try it again!
                    //	.tdr is the old original format; and will cause us to save a file that looks corrupt when we open it again unless it's version #5
                    filter = StringManager.GetString("IDS_SD_BMPFILES") + " (*.bmp)|*.bmp|" + StringManager.GetString("IDS_SD_TXTFILES") + " (*.txt)|*.txt|" + StringManager.GetString("IDS_SD_CSVFORMAT") + " (*.csv)|*.csv|" + StringManager.GetString("IDS_SD_HTMLFORMAT") + " (*.html)|*.html|" + StringManager.GetString("IDS_SD_NATIVEFORMAT") + ((this.m_tdrPlotFrm.CurrentRecord.Version != 5) ? " (*.tdrv)|*.tdrv|" : " (*.tdr)|*.tdr|") + StringManager.GetString("IDS_SD_ALLFILES") + " (*.*)|*.*";
                    // The native entry depends on the trace version: version 5 offers *.tdr, and
                    // any other version offers *.tdrv.
                    if (null != m_tdrPlotFrm) {
                        this.fileSaveDlg.FilterIndex = 1;
                        fileSaveDlg.AddExtension = true;
                        defaultFileName = m_tdrPlotFrm.CurrentRecord.TestId;
                    }
                    break;

                case "frmImpNoise":
                    filter = StringManager.GetString("IDS_SD_TXTFILES") + " (*.txt)|*.txt|" +
                    StringManager.GetString("IDS_SD_CSVFORMAT") + " (*.csv)|*.csv|" +
                    StringManager.GetString("IDS_SD_BMPFILES") + " (*.bmp)|*.bmp|" +
                    StringManager.GetString("IDS_SD_ALLFILES") + " (*.*)|*.*";
                    if (null != m_impNseFrm) {
                        this.fileSaveDlg.FilterIndex = 1;
                        fileSaveDlg.AddExtension = true;
                        defaultFileName = m_impNseFrm.CurrentRecord.TestId;
                    }
                    break;

                case "frmSpectralTrace":
                    filter = StringManager.GetString("IDS_SD_TXTFILES") + " (*.txt)|*.txt|" +
                    StringManager.GetString("IDS_SD_CSVFORMAT") + " (*.csv)|*.csv|" +
                    StringManager.GetString("IDS_SD_BMPFILES") + " (*.bmp)|*.bmp|" +
                    StringManager.GetString("IDS_SD_ALLFILES") + " (*.*)|*.*";
                    if (null != m_spectralFrm) {
                        this.fileSaveDlg.FilterIndex = 1;
                        fileSaveDlg.AddExtension = true;
                        defaultFileName = m_spectralFrm.CurrentRecord.TestId;
                    }
                    break;
                case "frmLoadCoil":
                    filter = StringManager.GetString("IDS_SD_TXTFILES") + " (*.txt)|*.txt|" +
                    StringManager.GetString("IDS_SD_CSVFORMAT") + " (*.csv)|*.csv|" +
                    StringManager.GetString("IDS_SD_BMPFILES") + " (*.bmp)|*.bmp|" +
                    StringManager.GetString("IDS_SD_ALLFILES") + " (*.*)|*.*";
                    if (null != m_loadCoilFrm) {
                        this.fileSaveDlg.FilterIndex = 1;
                        fileSaveDlg.AddExtension = true;
                        defaultFileName = m_loadCoilFrm.CurrentRecord.TestId;
                    }
                    break;

                // Editor forms save to their own file in place and restore the tree selection; no
                // dialog is shown.
                case "frmTextEditor":
                    if (m_phoneBookFrm != null) {
                        this.m_phoneBookFrm.SavePhoneBook();
                    }
                    this.tvLocalPC.ExpandCurrentTreeNode();
                    this.tvLocalPC.SelectedNode = this.curSelNode;
                    this.statusStrip1.ForeColor = origColor;
                    return false;

                case "frmTdrCable":
                    if (this.m_cableEditorFrm != null) {
                        this.m_cableEditorFrm.SaveTdrCable();
                    }
                    this.tvLocalPC.ExpandCurrentTreeNode();
                    this.tvLocalPC.SelectedNode = this.curSelNode;
                    this.statusStrip1.ForeColor = origColor;
                    return false;

                case "frmSingleCable":
                    if (this.m_singleCableEditorFrm != null)
                        this.m_singleCableEditorFrm.SaveSingleCable();
                    this.tvLocalPC.ExpandCurrentTreeNode();
                    this.tvLocalPC.SelectedNode = this.curSelNode;
                    this.statusStrip1.ForeColor = origColor;
                    return false;

                case "frmMultiCable":
                    if (this.m_multiCableEditorFrm != null)
                        this.m_multiCableEditorFrm.SaveMultiCable();
                    this.tvLocalPC.ExpandCurrentTreeNode();
                    this.tvLocalPC.SelectedNode = this.curSelNode;
                    this.statusStrip1.ForeColor = origColor;
                    return false;

                case "frmSystemSetting":
                    if (this.m_sysSettingFrm != null) {
                        this.m_sysSettingFrm.SaveSystemSetting();
                    }
                    this.tvLocalPC.ExpandCurrentTreeNode();
                    this.tvLocalPC.SelectedNode = this.curSelNode;
                    this.statusStrip1.ForeColor = origColor;
                    return false;

                case "frmDslConfiguration":
                    if (this.m_DslConfigFrm != null) {
                        this.m_DslConfigFrm.SaveToFile();
                        this.tvLocalPC.ExpandCurrentTreeNode();
                        this.tvLocalPC.SelectedNode = this.curSelNode;
                    }
                    this.statusStrip1.ForeColor = origColor;
                    return false;

                // An xDSL profile takes fileName as its file name and saves with the save-as
                // prompt (true).
                case "FrmXdslConfig":
                    if (this.m_XdslConfigFrm != null) {
                        this.m_XdslConfigFrm.FileName = fileName;
                        this.m_XdslConfigFrm.SaveToFile(true);
                        this.tvLocalPC.ExpandCurrentTreeNode();
                        this.tvLocalPC.SelectedNode = this.curSelNode;
                    }
                    this.statusStrip1.ForeColor = origColor;
                    return false;

                case "frmPhoneBook":
                    if (this.m_phoneBookFrm != null) {
                        this.m_phoneBookFrm.SavePhoneBook();
                    }
                    this.tvLocalPC.ExpandCurrentTreeNode();
                    this.tvLocalPC.SelectedNode = this.curSelNode;
                    this.statusStrip1.ForeColor = origColor;
                    return false;

                case "frmTV220CableList":
                    if (this.m_TV220CableListFrm != null) {
                        this.m_TV220CableListFrm.SaveCableList();
                    }
                    this.tvLocalPC.ExpandCurrentTreeNode();
                    this.tvLocalPC.SelectedNode = this.curSelNode;
                    this.statusStrip1.ForeColor = origColor;
                    return false;

                // A fed record view saves as an image, and a fed config view saves its config file
                // under fileName; both skip the dialog.
                case "ElementHost":
                    rc = true;
                    if (frmDesktopUtility.fedtype == 1) {
                        if (m_FedRecordView != null) {
                            this.m_FedRecordView.SaveToImage();
                            this.tvLocalPC.ExpandCurrentTreeNode();
                            this.tvLocalPC.SelectedNode = this.curSelNode;
                        }
                        this.statusStrip1.ForeColor = origColor;
                        return false;
                    }
                    else if (frmDesktopUtility.fedtype == 2) {
                        this.m_FedAutoTestConfigView.FileName = this.fileName;
                        this.m_FedAutoTestConfigView.ToSaveConfigFile();
                        this.tvLocalPC.ExpandCurrentTreeNode();
                        this.tvLocalPC.SelectedNode = this.curSelNode;
                        this.statusStrip1.ForeColor = origColor;
                        return false;
                    }

                    this.tvLocalPC.ExpandCurrentTreeNode();
                    this.tvLocalPC.SelectedNode = this.curSelNode;

                    break;

                default:
                    break;
            }
            // The dialog uses the per-type filter and asks before creating or overwriting a file.
            // The default filter is restored once the user confirms; Cancel returns false.
            if (!rc) {
                try {
                    this.fileSaveDlg.Title = title;
                    this.fileSaveDlg.FileName = defaultFileName;
                    this.fileSaveDlg.ShowHelp = true;
                    this.fileSaveDlg.CreatePrompt = true;
                    this.fileSaveDlg.OverwritePrompt = true;
                    if (null != filter && filter.Length > 0) {
                        this.fileSaveDlg.Filter = filter;
                    }
                    if (this.fileSaveDlg.ShowDialog(this) == DialogResult.Cancel) {
                        this.statusStrip1.ForeColor = origColor;
                        return false;
                    }
                    this.fileSaveDlg.Filter = oldFilter;

                    // The chosen name picks the output by substring, checked in this order: .txt,
                    // .csv, .html, native autotest, DATU, TDR, then .bmp. For example, trace.tdrv
                    // matches the TDR branch and is written natively, while report.txt.bmp matches
                    // .txt first.
                    if (fileSaveDlg.FileName.Contains(".txt")) {
                        switch (type) {
                            case "frmAutoTest":
                                tempLine = m_autoTestFrm.CurrentRecord.ToString();
                                break;
                            case "frmTdrTrace":
                                tempLine = m_tdrPlotFrm.CurrentRecord.ToString();
                                break;
                            case "frmImpNoise":
                                tempLine = m_impNseFrm.CurrentRecord.ToString();
                                break;
                            case "frmSpectralTrace":
                                tempLine = m_spectralFrm.CurrentRecord.ToString();
                                break;
                            case "frmLoadCoil":
                                tempLine = m_loadCoilFrm.CurrentRecord.ToString();
                                break;
                            case "frmTV220CableList":
                                tempLine = m_TV220CableListFrm.RcdCurrentList.ToString();
                                break;
                        }
                    }
                    else if (fileSaveDlg.FileName.Contains(".csv")) {
                        switch (type) {
                            case "frmAutoTest":
                                tempLine = m_autoTestFrm.CurrentRecord.CsvString();
                                break;
                            case "frmTdrTrace":
                                tempLine = m_tdrPlotFrm.CurrentRecord.CsvString();
                                break;
                            case "frmImpNoise":
                                tempLine = m_impNseFrm.CurrentRecord.CsvString();
                                break;
                            case "frmSpectralTrace":
                                tempLine = m_spectralFrm.CurrentRecord.CsvString();
                                break;
                            case "frmLoadCoil":
                                tempLine = m_loadCoilFrm.CurrentRecord.CsvString();
                                break;
                            case "frmTV220CableList":
                                tempLine = m_TV220CableListFrm.RcdCurrentList.ToCsvString();
                                break;
                        }
                    }
                    else if (fileSaveDlg.FileName.Contains(".html")) {
                        switch (type) {
                            case "frmAutoTest":
                                tempLine = m_autoTestFrm.CurrentRecord.HtmlString();
                                break;
                            case "frmTdrTrace":
                                tempLine = m_tdrPlotFrm.TDRHtmlString(fileSaveDlg.FileName);
                                break;
                        }
                    }
                    else if (fileSaveDlg.FileName.Contains(".atrv") || fileSaveDlg.FileName.Contains(".fatrv")) {
                        switch (type) {
                            case "frmAutoTest":
                                // Native and bitmap outputs are written by the record or form and
                                // return true at once. Text outputs fall through to SaveRecord.
                                m_autoTestFrm.CurrentRecord.WriteAutotestRecordToFile(fileSaveDlg.FileName);
                                this.statusStrip1.ForeColor = origColor;
                                rc = true;
                                return rc;
                        }
                    }
                    else if (fileSaveDlg.FileName.Contains(".d2rv")) {
                        switch (type) {
                            case "frmDATUTest":
                                m_datuTestFrm.CurrentRecord.WriteDATUTestRecordToFile(fileSaveDlg.FileName);
                                this.statusStrip1.ForeColor = origColor;
                                rc = true;
                                return rc;
                        }
                    }
                    else if (fileSaveDlg.FileName.Contains(".tdrv") || fileSaveDlg.FileName.Contains(".tdr")) {
                        switch (type) {
                            case "frmTdrTrace":
                                m_tdrPlotFrm.CurrentRecord.WriteTdrRecordToFile(fileSaveDlg.FileName);
                                this.statusStrip1.ForeColor = origColor;
                                rc = true;
                                return rc;
                        }
                    }
                    else if (fileSaveDlg.FileName.Contains(".bmp")) {
                        switch (type) {
                            case "frmAutoTest":
                                m_autoTestFrm.SaveAsBitmap(fileSaveDlg.FileName);
                                this.statusStrip1.ForeColor = origColor;
                                rc = true;
                                return rc;
                            case "frmTdrTrace":
                                m_tdrPlotFrm.SaveAsBmpFile(fileSaveDlg.FileName);
                                rc = true;
                                return rc;
                            case "frmImpNoise":
                                m_impNseFrm.SaveAsBmpFile(fileSaveDlg.FileName);
                                this.statusStrip1.ForeColor = origColor;
                                rc = true;
                                return rc;
                            case "frmSpectralTrace":
                                m_spectralFrm.SaveAsBmpFile(fileSaveDlg.FileName);
                                this.statusStrip1.ForeColor = origColor;
                                rc = true;
                                return rc;
                            case "frmLoadCoil":
                                m_loadCoilFrm.SaveAsBmpFile(fileSaveDlg.FileName);
                                this.statusStrip1.ForeColor = origColor;
                                rc = true;
                                return rc;
                        }
                    }
                }

                catch (Exception ex) {
                    // Errors are shown in full, and the method then goes on to SaveRecord with
                    // whatever text was produced.
                    MessageBox.Show(ex.ToString());
                    this.statusStrip1.ForeColor = origColor;
                }
            }
            this.statusStrip1.ForeColor = origColor;
            // An empty tempLine, from a type or format that has no text branch, makes SaveRecord
            // return false.
            return SaveRecord(tempLine);
        }

        /// <summary>
        /// Save current test record into file
        /// </summary>
        private bool SaveRecord(String s)
        {
            // Writes s to the file last chosen in fileSaveDlg, replacing any existing file. Null
            // or empty text returns false without touching the disk, and write errors are
            // swallowed and reported as false.
            if (s == null || s.Length == 0) {
                return false;
            }

            try {
                using (System.IO.FileStream hTempFile = new System.IO.FileStream(fileSaveDlg.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write)) {
                    System.IO.StreamWriter sw = new System.IO.StreamWriter(hTempFile);
                    sw.Write(s);
                    sw.Close();
                    hTempFile.Close();
                }
                return true;
            }
            catch (Exception) {
                // empty
            }
            return false;
        }

        /// <summary>
        /// Create a new autotest configuration and show it in the script editor.
        /// </summary>
        private void CreateNewAutotestConfiguration()
        {
            // Builds an empty configuration, shows it in the script form and has the user save it
            // under a new name at once. After the tree refresh, the same configuration object is
            // loaded into the form again.
            Cursor.Current = Cursors.WaitCursor;

            // Menus are set before the form is built and offer download when a device is
            // connected.
            EnableFileMenu(true, true, true, false, true, (this.dMgr.ConnectionState == SkConnectionState.SkConnected));

            try {
                AutoTestConfig nConfig = new AutoTestConfig();
                if (this.m_atScriptFrm == null) {
                    this.m_atScriptFrm = new frmAutotestScript();
                }
                this.pnlChild.Controls.Clear();
                this.pnlChild.Controls.Add(this.m_atScriptFrm);
                this.m_atScriptFrm.Show();
                this.m_atScriptFrm.LoadScript(ref nConfig);
                this.m_atScriptFrm.SaveConfigAs();
                this.tvAutoScript.RefreshTreeView();
                this.m_atScriptFrm.LoadScript(ref nConfig);
            }
            finally {
                Cursor.Current = Cursors.Default;
            }
        }

        private void tbDownload_Click(object sender, System.EventArgs e)
        {
            // Requires a connection, then runs CheckModified so pending editor changes are offered
            // for saving before anything is sent. The autotest pane downloads the selected script
            // by its Tag path.
            if (!CheckConnection()) {
                return;
            }

            CheckModified();

            Cursor.Current = Cursors.WaitCursor;
            statusBar_Message.Text = "WAIT...";

            Color origColor = this.statusStrip1.ForeColor;
            Color newColor = Color.FromArgb(255, Color.Fuchsia);
            this.statusStrip1.ForeColor = newColor;

            String fullPathFileName = null;
            if (outlookNavigatePane.SelectedButton == nvbAutotestConfig) {
                TreeNode curNode = tvAutoScript.SelectedNode;
                if (curNode != null && curNode.Tag != null) {
                    string nameIn = curNode.Tag.ToString();
                    dMgr.DownloadAutototestScript(nameIn);
                }
            }
            else if (outlookNavigatePane.SelectedButton == nvbLocalPC) {
                // Puts curSelNode back as the tree selection and uses it. With no tagged node, the
                // last opened file is sent instead; an empty path ends the command.
                TreeNode curNode = this.tvLocalPC.SelectedNode = this.curSelNode;
                if (curNode != null && curNode.Tag != null) {
                    fullPathFileName = curNode.Tag.ToString();
                }
                else {
                    fullPathFileName = fileName;
                }
                if (String.IsNullOrEmpty(fullPathFileName)) {
                    return;
                }

                // The device's SystemInfo.Name decides what may be sent. For the first name
                // checked, only CustomCables.lst and UserCables.lst are sent. For the two names
                // checked next, user-setting files, .spfv scripts and xDSL profile paths are sent.
                if (this.dMgr.SidekickInfo.SystemInfo.Name == "CableScoutTV220") {
                    if (fullPathFileName.Contains("CustomCables.lst") || fullPathFileName.Contains("UserCables.lst")) {
                        dMgr.DownloadTV220File(fullPathFileName);
                        return;
                    }
                }
                else if (this.dMgr.SidekickInfo.SystemInfo.Name.ToLower() == "sidekickplus" || this.dMgr.SidekickInfo.SystemInfo.Name.ToLower() == "sidekick") {
                    if (fullPathFileName.ToLower().Contains("phonebook.txt") || fullPathFileName.ToLower().Contains(".sks") || fullPathFileName.ToLower().Contains("tdrcable_") || fullPathFileName.ToLower().Contains("singlecable_") || fullPathFileName.ToLower().Contains("multicable_") || fullPathFileName.ToLower().Contains("dslconfig.xml")) {
                        dMgr.DownloadUserSettingFile(fullPathFileName);
                    }
                    else if (fullPathFileName.ToLower().EndsWith(".spfv")) {
                        this.dMgr.DownloadAutototestScript(fullPathFileName);
                    }
                    else if (fullPathFileName.ToLower().Contains("xdsl_profiles")) {
                        var displayNmae = this.m_XdslConfigFrm?.lblFileName.Text;
                        // A single xDSL profile is uploaded only when the selected path matches the
                        // file name shown in the open profile form, which stops a different profile
                        // from being sent by mistake; a selected folder is sent whole. On a mismatch
                        // the status bar and cursor are reset before returning, because the finally
                        // block below does not cover this path.
                        if (!System.IO.Directory.Exists(fullPathFileName) && System.IO.Path.GetFileName(fullPathFileName).ToLower() != displayNmae?.ToLower()) {
                            System.Windows.Forms.MessageBox.Show(StringManager.GetString("IDS_SD_COPY_FAILED"), StringManager.GetString("IDS_SD_COPY_FAILED"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            statusBar_Message.Text = "READY";
                            statusStrip1.ForeColor = origColor;
                            return;
                        }
                        try {
                            // A selected folder uploads each .xml file directly inside it, not in
                            // subfolders; a single file is uploaded on its own.
                            System.IO.FileAttributes attr = System.IO.File.GetAttributes(fullPathFileName);
                            if ((attr & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory) {
                                System.IO.DirectoryInfo DI = new System.IO.DirectoryInfo(fullPathFileName);
                                System.IO.FileInfo[] files = DI.GetFiles();
                                foreach (var fiItem in files) {
                                    if (fiItem.FullName.ToLower().EndsWith(".xml")) {
                                        this.dMgr.UploadxDSLProfile(fiItem.FullName);
                                    }
                                }
                            }
                            else {
                                this.dMgr.UploadxDSLProfile(fullPathFileName);
                            }
                        }
                        catch (System.IO.IOException ioex) {
                            System.Windows.Forms.MessageBox.Show(ioex.Message);
                        }
                        catch (System.Exception ex) {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }
                        finally {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                            statusBar_Message.Text = "READY";
                            statusStrip1.ForeColor = origColor;
                        }
                    }
                }
            }
        }

        private void tbShowAllStringsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmTestStrings frmTest = new frmTestStrings();
            frmTest.ShowDialog(this);
        }

        /// <summary>
        /// When focus leaves the panel and the TV220 list form has flagged UpdateSelection, the
        /// flag is cleared first. The selected node is then reselected through
        /// tvLocalPC_TreeSelection, which reloads the list from its file.
        /// </summary>
        private void pnlChild_Leave(object sender, EventArgs e)
        {
            if (this.m_TV220CableListFrm != null && currentForm == m_TV220CableListFrm.GetType() && m_TV220CableListFrm.UpdateSelection) {
                this.m_TV220CableListFrm.UpdateSelection = false;
                TreeNode curNode = tvLocalPC.SelectedNode;
                MilalioTreeArg arg = new MilalioTreeArg((String)curNode.Tag);
                tvLocalPC_TreeSelection(this, arg);
            }
        }

        private void frmDesktopUtility_ResizeBegin(object sender, EventArgs e)
        {
        }

        private void frmDesktopUtility_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Gives the TV220 list form a last CableListChanged call when it is the current form
            // at close.
            if (this.m_TV220CableListFrm != null && currentForm == m_TV220CableListFrm.GetType()) {
                this.m_TV220CableListFrm.CableListChanged();
            }
        }

        protected void GuiCall(Action action)
        {
            // From another thread, the action is queued with BeginInvoke and the caller returns
            // before it runs. On the UI thread, or when no window handle exists yet so
            // InvokeRequired is false, it runs at once on the calling thread.
            if (this.InvokeRequired) {
                this.BeginInvoke(action);
                return;
            }

            action();
        }

        protected void GuiCall(Action<string> action, string param)
        {
            // Same dispatch, for an action taking one string argument.
            if (this.InvokeRequired) {
                this.BeginInvoke(action, param);
                return;
            }

            action(param);
        }

        /// <summary>
        /// Static, so it is shared by all instances. It holds the last path selected in the Local
        /// PC tree; the unlock handler tests it, while the lock handler tests fileName.
        /// </summary>
        private static string nodeName = string.Empty;
        private void cmnuLocalPC_ScriptRestore_Click(object sender, EventArgs e)
        {
            // Needs a connection and first offers to save pending edits. Restore acts only for the
            // first device name checked below. If the unit already holds files, the user must
            // agree to overwrite before the selected node's path is restored to it.
            if (!CheckConnection()) {
                return;
            }

            CheckModified();
            if (outlookNavigatePane.SelectedButton == nvbLocalPC) {
                this.Cursor = Cursors.WaitCursor;
                statusBar_Message.Text = "WAIT...";
                TreeNode curNode = tvLocalPC.SelectedNode;
                if (curNode != null && curNode.Tag != null) {
                    string pathName = curNode.Tag.ToString();
                    if (this.dMgr.SidekickInfo.SystemInfo.Name == "CableScoutTV220") {
                        bool restore = true;
                        if (this.dMgr.IsDeviceEmpty() == false) {
                            DialogResult dr = MessageBox.Show(StringManager.GetString("IDS_SD_OVERWRITE_FILE"), StringManager.GetString("IDS_SD_FILE_EXISTS"), MessageBoxButtons.YesNo);
                            restore = dr == DialogResult.Yes;
                        }
                        if (restore) {
                            dMgr.RestoreDevice(pathName);
                        }
                    }
                }
                this.Cursor = Cursors.Default;
                statusBar_Message.Text = "READY";
            }
        }

        private void cmnuLocalPCLockedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs a stored file path. Locking writes locked=true into the profile's root element
            // and, unlike unlocking, asks for no password. XmlOptions.FullPathFileName is set
            // first; SetValueForRootElement receives only the loaded document, not a path.
            if (String.IsNullOrEmpty(fileName)) {
                return;
            }

            FileInfo fi = new FileInfo(fileName);
            try {
                XmlOptions.FullPathFileName = fi.FullName;
                XDocument xdoc = XDocument.Load(fi.FullName);
                XmlOptions.SetValueForRootElement(xdoc, "locked", "true");

                // After a successful write, the menus switch to the locked state and the open
                // profile form shows the locked label. Any failure returns before the tree
                // reselect.
                isProfileLocked = 1;
                EnableFileMenu(false, false, false, true, true, false);
                if (this.m_XdslConfigFrm != null) {
                    this.m_XdslConfigFrm.lblUnlockedStatus.Visible = false;
                    this.m_XdslConfigFrm.lblLockedStatus.Visible = true;
                }
            }
            catch {
                return;
            }

            // For profiles under an xdsl_profiles folder, the tree node is expanded and
            // reselected.
            if (fileName.ToLower().Contains("xdsl_profiles")) {
                this.tvLocalPC.ExpandCurrentTreeNode();
                this.tvLocalPC.SelectedNode = this.curSelNode;
            }
        }

        private void cmnuLocalPCUnLockedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(fileName)) {
                return;
            }

            // The password is asked for before the file check, and a missing file ends the
            // command. With a valid password, locked=false is written, the state becomes 0 and the
            // profile reopens unlocked, offering download when a device is connected.
            bool pwvalid = this.VerifyPassword();

            FileInfo fi = new FileInfo(fileName);
            if (!fi.Exists) { 
                return;
            }

            if (pwvalid) {
                XmlOptions.FullPathFileName = fi.FullName;
                XDocument xdoc = XDocument.Load(fi.FullName);
                try {
                    XmlOptions.SetValueForRootElement(xdoc, "locked", "false");
                    isProfileLocked = 0;
                    OpenDSLConfig(fileName);
                    EnableFileMenu(true, false, true, true, true, (this.dMgr.ConnectionState == SkConnectionState.SkConnected));
                    if (this.m_XdslConfigFrm != null) {
                        this.m_XdslConfigFrm.lblUnlockedStatus.Visible = true;
                        this.m_XdslConfigFrm.lblLockedStatus.Visible = false;
                    }
                }
                catch {
                    return;
                }
            }
            else {
                // Without a valid password the profile is reopened and kept locked. OpenDSLConfig
                // runs before isProfileLocked is set to 1, but EnableFileMenu shows Unlock only
                // when the state is already 1, so the form opens with the locked label.
                OpenDSLConfig(fileName);
                isProfileLocked = 1;
                EnableFileMenu(false, false, false, true, true, false);
            }

            // Uses the static nodeName, the last tree selection, where the lock handler uses
            // fileName.
            if (nodeName.ToLower().Contains("xdsl_profiles")) { 
                this.tvLocalPC.ExpandCurrentTreeNode();
                this.tvLocalPC.SelectedNode = this.curSelNode;
            }
        }

        private void OpenFedTestFile(string fileName)
        {
            // Marks the panel as holding a record view (fedtype 1) and hosts a new WPF view in a
            // new ElementHost that fills pnlChild. The view lives in a dynamic field, so its
            // members are bound at run time. ProcessView reads the file before FileName is
            // assigned.
            Cursor.Current = Cursors.WaitCursor;
            statusBar_Message.Text = "WAIT...";
            frmDesktopUtility.fedtype = 1;
            try {
                if (null != this.m_ElementHost) {
                    this.m_ElementHost = null;
                }
                this.m_ElementHost =
                new System.Windows.Forms.Integration.ElementHost();
                this.m_ElementHost.Dock = DockStyle.Fill;
                this.pnlChild.Controls.Clear();
                this.pnlChild.Controls.Add(this.m_ElementHost);

                if (null != this.m_FedRecordView) {
                    this.m_FedRecordView = null;
                }
                this.m_FedRecordView = new FedRecordView();
                this.m_FedRecordView.ProcessView(fileName);
                this.m_FedRecordView.FileName = fileName;
                Telco_type_pair SkDefaultType = SidekickDesktopSettings.DefaultTelcoType;
                // The view becomes the host's child only after it has processed the file.
                this.m_ElementHost.Child = this.m_FedRecordView;
            }
            finally {
                this.Cursor = Cursors.Default;
                statusBar_Message.Text = "READY";
            }
        }

        private void OpenFedAutotestFile(string fileName)
        {
            // Opens only .fatrv names, through OpenFedTestFile. It then offers save, print and
            // delete without download, even when the name did not match.
            Cursor.Current = Cursors.WaitCursor;
            statusBar_Message.Text = "WAIT...";
            try {
                if (fileName.ToLower().EndsWith(".fatrv")) {
                    OpenFedTestFile(fileName);
                }
            }
            finally {
                Cursor.Current = Cursors.Default;
                statusBar_Message.Text = "READY";
            }
            EnableFileMenu(true, true, true, false, true, false);
        }

        private void OpenFedConfigFile(String file, bool editable)
        {
            // Marks the panel as holding a config view (fedtype 2) and hosts a new WPF config view
            // in a fresh ElementHost. The status text turns dark cyan while loading and black
            // afterwards.
            Cursor.Current = Cursors.WaitCursor;
            statusBar_Message.Text = "WAIT...";
            this.statusStrip1.ForeColor = Color.FromArgb(255, Color.DarkCyan);
            try {
                frmDesktopUtility.fedtype = 2;
                if (null != this.m_ElementHost) {
                    this.m_ElementHost = null;
                }
                if (null != this.m_FedAutoTestConfigView) {
                    this.m_FedAutoTestConfigView = null;
                }
                this.m_ElementHost =
                new System.Windows.Forms.Integration.ElementHost();
                this.m_ElementHost.Dock = DockStyle.Fill;
                this.pnlChild.Controls.Clear();
                this.pnlChild.Controls.Add(this.m_ElementHost);
                if (null != this.m_FedAutoTestConfigView) {
                    this.m_FedAutoTestConfigView = null;
                }
                this.m_FedAutoTestConfigView = new FedAutoTestConfigView();

                this.m_FedAutoTestConfigView.ProcessView(file);
                this.m_ElementHost.Child = this.m_FedAutoTestConfigView;
                // Hides the configuration context menu's second entry, its Save As item, for these
                // views.
                this.cmnuConfig.Items[1].Visible = false;
                // Menus offer download when a device is connected.
                EnableFileMenu(true, true, true, false, true, (this.dMgr.ConnectionState == SkConnectionState.SkConnected));
            }
            finally {
                Cursor.Current = Cursors.Default;
                statusBar_Message.Text = "READY";
                this.statusStrip1.ForeColor = Color.FromArgb(255, Color.Black);
            }
        }

        private void cmnuLocalPC_Save_Click(object sender, EventArgs e)
        {
            // Context-menu save for profiles and WPF views. An xDSL profile saves in place under
            // the form's own file name, which this handler does not reset to fileName. A fed
            // config view saves its file, and a fed record view saves an image.
            Cursor.Current = Cursors.WaitCursor;
            statusBar_Message.Text = "WAIT...";

            var backColor = Color.FromArgb(255, Color.DarkCyan);
            this.statusStrip1.ForeColor = backColor;


            try {

                if ((this.pnlChild.Controls[0].GetType().Name == "FrmXdslConfig")) {
                    this.m_XdslConfigFrm.SaveToFile(false);
                }
                else if ((this.pnlChild.Controls[0].GetType().Name == "ElementHost")) {
                    if (frmDesktopUtility.fedtype == 2) {
                        m_FedAutoTestConfigView.ToSaveConfigFile();
                    }
                    else if (frmDesktopUtility.fedtype == 1) {
                        m_FedRecordView.SaveToImage();
                    }
                }
            }

            finally {
                Thread.Sleep(100);
                Cursor.Current = Cursors.Default;
                statusBar_Message.Text = "READY";
                this.statusStrip1.ForeColor = Color.FromArgb(255, Color.Black);
            }
            // After saving, the current tree node is expanded and reselected.
            tvLocalPC.ExpandCurrentTreeNode();
            tvLocalPC.SelectedNode = this.curSelNode;
        }


        private void cmnuLocalPC_saveAs_Click(object sender, EventArgs e)
        {
            // Context-menu Save As. Fed views save as in the plain save, and an xDSL profile saves
            // with the save-as prompt (true). Unlike the File menu Save As, fileName is not
            // updated afterwards.
            Cursor.Current = Cursors.WaitCursor;
            statusBar_Message.Text = "WAIT...";
            var backColor = Color.FromArgb(255, Color.DarkCyan);
            this.statusStrip1.ForeColor = backColor;

            try {
                if ((this.pnlChild.Controls[0].GetType().Name == "ElementHost")) {
                    if (frmDesktopUtility.fedtype == 2) {
                        m_FedAutoTestConfigView.ToSaveConfigFile();
                    }
                    else if (frmDesktopUtility.fedtype == 1) {
                        m_FedRecordView.SaveToImage();
                    }
                }
                else if ((this.pnlChild.Controls[0].GetType().Name == "FrmXdslConfig")) {
                    this.m_XdslConfigFrm.SaveToFile(true);
                }
                tvLocalPC.ExpandCurrentTreeNode();
                tvLocalPC.SelectedNode = this.curSelNode;
                Thread.Sleep(100);
            }
            finally {
                Cursor.Current = Cursors.Default;
                statusBar_Message.Text = "READY";
                this.statusStrip1.ForeColor = Color.FromArgb(255, Color.Black);
            }
        }

        /// <summary>
        /// This returns true when the path does not contain the results folder (the Local PC
        /// root). The comparison is case-sensitive, so a differently cased path counts as external.
        /// </summary>
        private bool IsExternalFileName(string fileName)
        {
            // Both paths are normalised with GetFullPath before the substring test. With a results
            // folder of C:\Data\Results, C:\Data\Results\xdsl_profiles\a.xml is internal and
            // D:\Profiles\a.xml is external.
            string excludeFileName1 = Path.GetFullPath(Utility.GetTestResultsDirSK());
            if (!Path.GetFullPath(fileName).Contains(excludeFileName1)) { return true; }

            return false;
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            // Shows the empty form before rebuilding the Local PC tree, so no view of an outdated
            // file stays open.
            OpenEmtpyForm();
            this.tvLocalPC.RefreshTreeView();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container and the components registered with it: the image
            // list and both context menus.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout of the menus, toolbar, status strip, pnlChild, context menus and
        /// dialogs, with each command wired to its handler. Context items reuse the File menu
        /// handlers for print, delete and download. Several items start hidden and are revealed by
        /// EnableFileMenu, VerifyPassword or the connection handlers. AllowDrop enables the drag
        /// handlers, and pnlChild's Leave event drives the TV220 reselect. Most captions set here
        /// are overwritten by InitializeStrings at load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDesktopUtility));
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tbConfigDesktop = new System.Windows.Forms.ToolStripMenuItem();
            this.tbConfigPassword = new System.Windows.Forms.ToolStripMenuItem();
            this.tbGetPasswordMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tbShowAllStringsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpSkPlus = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSkPlusClock = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mainToolBar = new System.Windows.Forms.ToolStrip();
            this.tbNew = new System.Windows.Forms.ToolStripButton();
            this.tbOpen = new System.Windows.Forms.ToolStripButton();
            this.tbSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbSave = new System.Windows.Forms.ToolStripButton();
            this.tbPrint = new System.Windows.Forms.ToolStripButton();
            this.tbDelete = new System.Windows.Forms.ToolStripButton();
            this.tbDownload = new System.Windows.Forms.ToolStripButton();
            this.tbSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbTools = new System.Windows.Forms.ToolStripButton();
            this.tbChangePassword = new System.Windows.Forms.ToolStripButton();
            this.tbGetPassword = new System.Windows.Forms.ToolStripButton();
            this.tbSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbSidekick = new System.Windows.Forms.ToolStripButton();
            this.tbSidekickClock = new System.Windows.Forms.ToolStripButton();
            this.tbAbout = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusBar_Message = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelFileName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.trImages = new System.Windows.Forms.ImageList(this.components);
            this.pnlChild = new System.Windows.Forms.Panel();
            this.cmnuLocalPC = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuLocalPC_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuLocalPC_saveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuLocalPC_Seperator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuLocalPC_print = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuLocalPC_Seperator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuLocalPC_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuLocalPC_Seperator3 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuLocalPC_ScriptDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuLocalPC_Seperator4 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuLocalPC_ScriptRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuLocalPC_Locked = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuLocalPC_UnLocked = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSaveDlg = new System.Windows.Forms.SaveFileDialog();
            this.printRecord = new System.Windows.Forms.PrintDialog();
            this.cmnuConfig = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuScriptSave = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuScriptSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuScriptSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuScriptPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuScriptDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuScriptSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmnuScriptDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.openSkData = new System.Windows.Forms.OpenFileDialog();
            this.mnuMain.SuspendLayout();
            this.mainToolBar.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.cmnuLocalPC.SuspendLayout();
            this.cmnuConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuConfig,
            this.mnuHelp});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.mnuMain.Size = new System.Drawing.Size(1351, 26);
            this.mnuMain.TabIndex = 0;
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNew,
            this.mnuFileSep1,
            this.mnuFileOpen,
            this.mnuFileSep4,
            this.mnuFileSave,
            this.mnuFileSaveAs,
            this.mnuFileSep2,
            this.mnuFilePrint,
            this.mnuFileDelete,
            this.mnuFileSep3,
            this.mnuFileClose});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(69, 22);
            this.mnuFile.Text = "mnuFile";
            // 
            // mnuFileNew
            // 
            this.mnuFileNew.Image = FentaTra.Properties.Resources.Copy;
            this.mnuFileNew.Name = "mnuFileNew";
            this.mnuFileNew.Size = new System.Drawing.Size(173, 22);
            this.mnuFileNew.Text = "mnuFileNew";
            this.mnuFileNew.Visible = false;
            this.mnuFileNew.Click += new System.EventHandler(this.mnuFileNew_Click);
            // 
            // mnuFileSep1
            // 
            this.mnuFileSep1.Name = "mnuFileSep1";
            this.mnuFileSep1.Size = new System.Drawing.Size(170, 6);
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.Image = FentaTra.Properties.Resources.Open;
            this.mnuFileOpen.Name = "mnuFileOpen";
            this.mnuFileOpen.Size = new System.Drawing.Size(173, 22);
            this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
            // 
            // mnuFileSep4
            // 
            this.mnuFileSep4.Name = "mnuFileSep4";
            this.mnuFileSep4.Size = new System.Drawing.Size(170, 6);
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.Image = FentaTra.Properties.Resources.Save;
            this.mnuFileSave.Name = "mnuFileSave";
            this.mnuFileSave.Size = new System.Drawing.Size(173, 22);
            this.mnuFileSave.Text = "mnuFileSave";
            this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
            // 
            // mnuFileSaveAs
            // 
            this.mnuFileSaveAs.Name = "mnuFileSaveAs";
            this.mnuFileSaveAs.Size = new System.Drawing.Size(173, 22);
            this.mnuFileSaveAs.Text = "mnuFileSaveAs";
            this.mnuFileSaveAs.Visible = false;
            this.mnuFileSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
            // 
            // mnuFileSep2
            // 
            this.mnuFileSep2.Name = "mnuFileSep2";
            this.mnuFileSep2.Size = new System.Drawing.Size(170, 6);
            // 
            // mnuFilePrint
            // 
            this.mnuFilePrint.Image = FentaTra.Properties.Resources.Print;
            this.mnuFilePrint.Name = "mnuFilePrint";
            this.mnuFilePrint.Size = new System.Drawing.Size(173, 22);
            this.mnuFilePrint.Text = "mnuFilePrint";
            this.mnuFilePrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
            // 
            // mnuFileDelete
            // 
            this.mnuFileDelete.Image = FentaTra.Properties.Resources.delete_16x;
            this.mnuFileDelete.Name = "mnuFileDelete";
            this.mnuFileDelete.Size = new System.Drawing.Size(173, 22);
            this.mnuFileDelete.Text = "mnuFileDelete";
            this.mnuFileDelete.Click += new System.EventHandler(this.mnuFileDelete_Click);
            // 
            // mnuFileSep3
            // 
            this.mnuFileSep3.Name = "mnuFileSep3";
            this.mnuFileSep3.Size = new System.Drawing.Size(170, 6);
            // 
            // mnuFileClose
            // 
            this.mnuFileClose.Name = "mnuFileClose";
            this.mnuFileClose.Size = new System.Drawing.Size(173, 22);
            this.mnuFileClose.Text = "mnuFileClose";
            this.mnuFileClose.Click += new System.EventHandler(this.mnuFileClose_Click);
            // 
            // mnuConfig
            // 
            this.mnuConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbConfigDesktop,
            this.tbConfigPassword,
            this.tbGetPasswordMenu,
            this.tbShowAllStringsToolStripMenuItem});
            this.mnuConfig.Name = "mnuConfig";
            this.mnuConfig.Size = new System.Drawing.Size(89, 22);
            this.mnuConfig.Text = "mnuConfig";
            // 
            // tbConfigDesktop
            // 
            this.tbConfigDesktop.Image = FentaTra.Properties.Resources.repair;
            this.tbConfigDesktop.Name = "tbConfigDesktop";
            this.tbConfigDesktop.Size = new System.Drawing.Size(209, 22);
            this.tbConfigDesktop.Text = "tbConfigDesktop";
            this.tbConfigDesktop.Click += new System.EventHandler(this.mnuConfigDesktop_Click);
            // 
            // tbConfigPassword
            // 
            this.tbConfigPassword.Image = FentaTra.Properties.Resources.keys;
            this.tbConfigPassword.Name = "tbConfigPassword";
            this.tbConfigPassword.Size = new System.Drawing.Size(209, 22);
            this.tbConfigPassword.Text = "tbConfigPassword";
            this.tbConfigPassword.Visible = false;
            this.tbConfigPassword.Click += new System.EventHandler(this.tbConfigPassword_Click);
            // 
            // tbGetPasswordMenu
            // 
            this.tbGetPasswordMenu.Image = FentaTra.Properties.Resources.Security;
            this.tbGetPasswordMenu.Name = "tbGetPasswordMenu";
            this.tbGetPasswordMenu.Size = new System.Drawing.Size(209, 22);
            this.tbGetPasswordMenu.Text = "tbGetPasswordMenu";
            this.tbGetPasswordMenu.Click += new System.EventHandler(this.tbGetPassword_Click);
            // 
            // tbShowAllStringsToolStripMenuItem
            // 
            this.tbShowAllStringsToolStripMenuItem.Name = "tbShowAllStringsToolStripMenuItem";
            this.tbShowAllStringsToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.tbShowAllStringsToolStripMenuItem.Text = "Show All Strings";
            this.tbShowAllStringsToolStripMenuItem.Click += new System.EventHandler(this.tbShowAllStringsToolStripMenuItem_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpSkPlus,
            this.mnuSkPlusClock,
            this.mnuHelpSep1,
            this.mnuHelpAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(77, 22);
            this.mnuHelp.Text = "mnuHelp";
            // 
            // mnuHelpSkPlus
            // 
            this.mnuHelpSkPlus.Image = FentaTra.Properties.Resources.Sk;
            this.mnuHelpSkPlus.Name = "mnuHelpSkPlus";
            this.mnuHelpSkPlus.Size = new System.Drawing.Size(178, 22);
            this.mnuHelpSkPlus.Text = "mnuHelpSkPlus";
            this.mnuHelpSkPlus.Visible = false;
            this.mnuHelpSkPlus.Click += new System.EventHandler(this.OnSidekickConnectedDevice);
            // 
            // mnuSkPlusClock
            // 
            this.mnuSkPlusClock.Image = FentaTra.Properties.Resources.clock;
            this.mnuSkPlusClock.Name = "mnuSkPlusClock";
            this.mnuSkPlusClock.Size = new System.Drawing.Size(178, 22);
            this.mnuSkPlusClock.Text = "mnuSkPlusClock";
            this.mnuSkPlusClock.Visible = false;
            this.mnuSkPlusClock.Click += new System.EventHandler(this.OnSidekickSyncClock);
            // 
            // mnuHelpSep1
            // 
            this.mnuHelpSep1.Name = "mnuHelpSep1";
            this.mnuHelpSep1.Size = new System.Drawing.Size(175, 6);
            this.mnuHelpSep1.Visible = false;
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Image = FentaTra.Properties.Resources.question;
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Size = new System.Drawing.Size(178, 22);
            this.mnuHelpAbout.Text = "mnuHelpAbout";
            this.mnuHelpAbout.Click += new System.EventHandler(this.OnDesktopUtilityHelp);
            // 
            // mainToolBar
            // 
            this.mainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbNew,
            this.tbOpen,
            this.tbSep3,
            this.tbSave,
            this.tbPrint,
            this.tbDelete,
            this.tbDownload,
            this.tbSep1,
            this.tbTools,
            this.tbChangePassword,
            this.tbGetPassword,
            this.tbSep2,
            this.tbSidekick,
            this.tbSidekickClock,
            this.tbAbout,
            this.toolStripSeparator1,
            this.refreshButton});
            this.mainToolBar.Location = new System.Drawing.Point(0, 26);
            this.mainToolBar.Name = "mainToolBar";
            this.mainToolBar.Size = new System.Drawing.Size(1351, 25);
            this.mainToolBar.TabIndex = 1;
            this.mainToolBar.Text = "mainToolBar";
            // 
            // tbNew
            // 
            this.tbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbNew.Image = FentaTra.Properties.Resources.Copy;
            this.tbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbNew.Name = "tbNew";
            this.tbNew.Size = new System.Drawing.Size(23, 22);
            this.tbNew.Text = "tbNew";
            this.tbNew.Visible = false;
            this.tbNew.Click += new System.EventHandler(this.mnuFileNew_Click);
            // 
            // tbOpen
            // 
            this.tbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbOpen.Image = FentaTra.Properties.Resources.Open;
            this.tbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbOpen.Name = "tbOpen";
            this.tbOpen.Size = new System.Drawing.Size(23, 22);
            this.tbOpen.Text = "tbOpen";
            this.tbOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
            // 
            // tbSep3
            // 
            this.tbSep3.Name = "tbSep3";
            this.tbSep3.Size = new System.Drawing.Size(6, 25);
            // 
            // tbSave
            // 
            this.tbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbSave.Image = FentaTra.Properties.Resources.Save;
            this.tbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSave.Name = "tbSave";
            this.tbSave.Size = new System.Drawing.Size(23, 22);
            this.tbSave.Text = "tbSave";
            this.tbSave.Click += new System.EventHandler(this.mnuFileSave_Click);
            // 
            // tbPrint
            // 
            this.tbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbPrint.Image = FentaTra.Properties.Resources.Print;
            this.tbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbPrint.Name = "tbPrint";
            this.tbPrint.Size = new System.Drawing.Size(23, 22);
            this.tbPrint.Text = "tbPrint";
            this.tbPrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
            // 
            // tbDelete
            // 
            this.tbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbDelete.Image = FentaTra.Properties.Resources.delete_16x;
            this.tbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDelete.Name = "tbDelete";
            this.tbDelete.Size = new System.Drawing.Size(23, 22);
            this.tbDelete.Text = "tbDelete";
            this.tbDelete.Click += new System.EventHandler(this.mnuFileDelete_Click);
            // 
            // tbDownload
            // 
            this.tbDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbDownload.Image = FentaTra.Properties.Resources.vpnnetres;
            this.tbDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbDownload.Name = "tbDownload";
            this.tbDownload.Size = new System.Drawing.Size(23, 22);
            this.tbDownload.Text = "tbDownload";
            this.tbDownload.Click += new System.EventHandler(this.tbDownload_Click);
            // 
            // tbSep1
            // 
            this.tbSep1.Name = "tbSep1";
            this.tbSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbTools
            // 
            this.tbTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbTools.Image = FentaTra.Properties.Resources.repair;
            this.tbTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbTools.Name = "tbTools";
            this.tbTools.Size = new System.Drawing.Size(23, 22);
            this.tbTools.Text = "tbTools";
            this.tbTools.Click += new System.EventHandler(this.mnuConfigDesktop_Click);
            // 
            // tbChangePassword
            // 
            this.tbChangePassword.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbChangePassword.Image = FentaTra.Properties.Resources.keys;
            this.tbChangePassword.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbChangePassword.Name = "tbChangePassword";
            this.tbChangePassword.Size = new System.Drawing.Size(23, 22);
            this.tbChangePassword.Text = "tbChangePassword";
            this.tbChangePassword.Visible = false;
            this.tbChangePassword.Click += new System.EventHandler(this.tbConfigPassword_Click);
            // 
            // tbGetPassword
            // 
            this.tbGetPassword.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbGetPassword.Image = FentaTra.Properties.Resources.Security;
            this.tbGetPassword.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbGetPassword.Name = "tbGetPassword";
            this.tbGetPassword.Size = new System.Drawing.Size(23, 22);
            this.tbGetPassword.Text = "tbGetPassword";
            this.tbGetPassword.Click += new System.EventHandler(this.tbGetPassword_Click);
            // 
            // tbSep2
            // 
            this.tbSep2.Name = "tbSep2";
            this.tbSep2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbSidekick
            // 
            this.tbSidekick.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbSidekick.Image = FentaTra.Properties.Resources.Milalio_Com;
            this.tbSidekick.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSidekick.Name = "tbSidekick";
            this.tbSidekick.Size = new System.Drawing.Size(23, 22);
            this.tbSidekick.Text = "tbSidekick";
            this.tbSidekick.Visible = false;
            this.tbSidekick.Click += new System.EventHandler(this.OnSidekickConnectedDevice);
            // 
            // tbSidekickClock
            // 
            this.tbSidekickClock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbSidekickClock.Image = FentaTra.Properties.Resources.clock;
            this.tbSidekickClock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSidekickClock.Name = "tbSidekickClock";
            this.tbSidekickClock.Size = new System.Drawing.Size(23, 22);
            this.tbSidekickClock.Text = "tbSidekickClock";
            this.tbSidekickClock.Visible = false;
            this.tbSidekickClock.Click += new System.EventHandler(this.OnSidekickSyncClock);
            // 
            // tbAbout
            // 
            this.tbAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbAbout.Image = FentaTra.Properties.Resources.question;
            this.tbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(23, 22);
            this.tbAbout.Text = "tbAbout";
            this.tbAbout.Click += new System.EventHandler(this.OnDesktopUtilityHelp);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // refreshButton
            // 
            this.refreshButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.refreshButton.Image = ((System.Drawing.Image)(resources.GetObject("refreshButton.Image")));
            this.refreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.RightToLeftAutoMirrorImage = true;
            this.refreshButton.Size = new System.Drawing.Size(23, 22);
            this.refreshButton.Text = "refresh";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBar_Message,
            this.toolStripStatusLabelFileName,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 877);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1351, 26);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusBar_Message
            // 
            this.statusBar_Message.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusBar_Message.Name = "statusBar_Message";
            this.statusBar_Message.Size = new System.Drawing.Size(177, 21);
            this.statusBar_Message.Text = "statusBar_Message";
            // 
            // toolStripStatusLabelFileName
            // 
            this.toolStripStatusLabelFileName.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripStatusLabelFileName.Name = "toolStripStatusLabelFileName";
            this.toolStripStatusLabelFileName.Padding = new System.Windows.Forms.Padding(5);
            this.toolStripStatusLabelFileName.Size = new System.Drawing.Size(10, 21);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 21);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel2.Font = new System.Drawing.Font("Times New Roman", 8.400001F, System.Drawing.FontStyle.Bold);
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 21);
            // 
            // trImages
            // 
            this.trImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("trImages.ImageStream")));
            this.trImages.TransparentColor = System.Drawing.Color.Transparent;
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
            this.trImages.Images.SetKeyName(12, "security.ico");
            this.trImages.Images.SetKeyName(13, "security-u.ico");
            // 
            // pnlChild
            // 
            this.pnlChild.AutoScroll = true;
            this.pnlChild.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlChild.BackColor = System.Drawing.Color.Transparent;
            this.pnlChild.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlChild.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChild.Location = new System.Drawing.Point(0, 51);
            this.pnlChild.Margin = new System.Windows.Forms.Padding(4);
            this.pnlChild.Name = "pnlChild";
            this.pnlChild.Size = new System.Drawing.Size(1351, 826);
            this.pnlChild.TabIndex = 4;
            this.pnlChild.Text = "pnlChild";
            this.pnlChild.Leave += new System.EventHandler(this.pnlChild_Leave);
            // 
            // cmnuLocalPC
            // 
            this.cmnuLocalPC.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuLocalPC_Save,
            this.cmnuLocalPC_saveAs,
            this.cmnuLocalPC_Seperator1,
            this.cmnuLocalPC_print,
            this.cmnuLocalPC_Seperator2,
            this.cmnuLocalPC_delete,
            this.cmnuLocalPC_Seperator3,
            this.cmnuLocalPC_ScriptDownload,
            this.cmnuLocalPC_Seperator4,
            this.cmnuLocalPC_ScriptRestore,
            this.cmnuLocalPC_Locked,
            this.cmnuLocalPC_UnLocked});
            this.cmnuLocalPC.Name = "cmnuLocalPC";
            this.cmnuLocalPC.Size = new System.Drawing.Size(267, 204);
            this.cmnuLocalPC.Text = "cmnuLocalPC";
            // 
            // cmnuLocalPC_Save
            // 
            this.cmnuLocalPC_Save.Image = FentaTra.Properties.Resources.Save;
            this.cmnuLocalPC_Save.Name = "cmnuLocalPC_Save";
            this.cmnuLocalPC_Save.Size = new System.Drawing.Size(266, 22);
            this.cmnuLocalPC_Save.Text = "cmnuLocalPC_Save";
            this.cmnuLocalPC_Save.Click += new System.EventHandler(this.cmnuLocalPC_Save_Click);
            // 
            // cmnuLocalPC_saveAs
            // 
            this.cmnuLocalPC_saveAs.Image = FentaTra.Properties.Resources.Save;
            this.cmnuLocalPC_saveAs.Name = "cmnuLocalPC_saveAs";
            this.cmnuLocalPC_saveAs.Size = new System.Drawing.Size(266, 22);
            this.cmnuLocalPC_saveAs.Text = "cmnuLocalPC_saveAs";
            this.cmnuLocalPC_saveAs.Click += new System.EventHandler(this.cmnuLocalPC_saveAs_Click);
            // 
            // cmnuLocalPC_Seperator1
            // 
            this.cmnuLocalPC_Seperator1.Name = "cmnuLocalPC_Seperator1";
            this.cmnuLocalPC_Seperator1.Size = new System.Drawing.Size(263, 6);
            // 
            // cmnuLocalPC_print
            // 
            this.cmnuLocalPC_print.Image = FentaTra.Properties.Resources.Print;
            this.cmnuLocalPC_print.Name = "cmnuLocalPC_print";
            this.cmnuLocalPC_print.Size = new System.Drawing.Size(266, 22);
            this.cmnuLocalPC_print.Text = "cmnuLocalPC_print";
            this.cmnuLocalPC_print.Click += new System.EventHandler(this.mnuFilePrint_Click);
            // 
            // cmnuLocalPC_Seperator2
            // 
            this.cmnuLocalPC_Seperator2.Name = "cmnuLocalPC_Seperator2";
            this.cmnuLocalPC_Seperator2.Size = new System.Drawing.Size(263, 6);
            // 
            // cmnuLocalPC_delete
            // 
            this.cmnuLocalPC_delete.Image = FentaTra.Properties.Resources.delete_16x;
            this.cmnuLocalPC_delete.Name = "cmnuLocalPC_delete";
            this.cmnuLocalPC_delete.Size = new System.Drawing.Size(266, 22);
            this.cmnuLocalPC_delete.Text = "cmnuLocalPC_delete";
            this.cmnuLocalPC_delete.Click += new System.EventHandler(this.mnuFileDelete_Click);
            // 
            // cmnuLocalPC_Seperator3
            // 
            this.cmnuLocalPC_Seperator3.Name = "cmnuLocalPC_Seperator3";
            this.cmnuLocalPC_Seperator3.Size = new System.Drawing.Size(263, 6);
            this.cmnuLocalPC_Seperator3.Visible = false;
            // 
            // cmnuLocalPC_ScriptDownload
            // 
            this.cmnuLocalPC_ScriptDownload.Image = FentaTra.Properties.Resources.vpnnetres;
            this.cmnuLocalPC_ScriptDownload.Name = "cmnuLocalPC_ScriptDownload";
            this.cmnuLocalPC_ScriptDownload.Size = new System.Drawing.Size(266, 22);
            this.cmnuLocalPC_ScriptDownload.Text = "cmnuLocalPC_ScriptDownload";
            this.cmnuLocalPC_ScriptDownload.Visible = false;
            this.cmnuLocalPC_ScriptDownload.Click += new System.EventHandler(this.tbDownload_Click);
            // 
            // cmnuLocalPC_Seperator4
            // 
            this.cmnuLocalPC_Seperator4.Name = "cmnuLocalPC_Seperator4";
            this.cmnuLocalPC_Seperator4.Size = new System.Drawing.Size(263, 6);
            // 
            // cmnuLocalPC_ScriptRestore
            // 
            this.cmnuLocalPC_ScriptRestore.Name = "cmnuLocalPC_ScriptRestore";
            this.cmnuLocalPC_ScriptRestore.Size = new System.Drawing.Size(266, 22);
            this.cmnuLocalPC_ScriptRestore.Text = "cmnuLocalPC_ScriptRestore";
            this.cmnuLocalPC_ScriptRestore.Click += new System.EventHandler(this.cmnuLocalPC_ScriptRestore_Click);
            // 
            // cmnuLocalPC_Locked
            // 
            this.cmnuLocalPC_Locked.Image = FentaTra.Properties.Resources.Security;
            this.cmnuLocalPC_Locked.Name = "cmnuLocalPC_Locked";
            this.cmnuLocalPC_Locked.Size = new System.Drawing.Size(266, 22);
            this.cmnuLocalPC_Locked.Text = "Lock";
            this.cmnuLocalPC_Locked.Click += new System.EventHandler(this.cmnuLocalPCLockedToolStripMenuItem_Click);
            // 
            // cmnuLocalPC_UnLocked
            // 
            this.cmnuLocalPC_UnLocked.Image = ((System.Drawing.Image)(resources.GetObject("cmnuLocalPC_UnLocked.Image")));
            this.cmnuLocalPC_UnLocked.Name = "cmnuLocalPC_UnLocked";
            this.cmnuLocalPC_UnLocked.Size = new System.Drawing.Size(266, 22);
            this.cmnuLocalPC_UnLocked.Text = "Unlock";
            this.cmnuLocalPC_UnLocked.Click += new System.EventHandler(this.cmnuLocalPCUnLockedToolStripMenuItem_Click);
            // 
            // fileSaveDlg
            // 
            this.fileSaveDlg.DefaultExt = "*.txt";
            this.fileSaveDlg.Title = "fileSaveDlg";
            // 
            // printRecord
            // 
            this.printRecord.UseEXDialog = true;
            // 
            // cmnuConfig
            // 
            this.cmnuConfig.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuScriptSave,
            this.cmnuScriptSaveAs,
            this.cmnuScriptSep1,
            this.cmnuScriptPrint,
            this.cmnuScriptDelete,
            this.cmnuScriptSep2,
            this.cmnuScriptDownload});
            this.cmnuConfig.Name = "cmnuLocalPC";
            this.cmnuConfig.Size = new System.Drawing.Size(210, 148);
            // 
            // cmnuScriptSave
            // 
            this.cmnuScriptSave.Image = FentaTra.Properties.Resources.Save;
            this.cmnuScriptSave.Name = "cmnuScriptSave";
            this.cmnuScriptSave.Size = new System.Drawing.Size(209, 22);
            this.cmnuScriptSave.Text = "cmnuScriptSave";
            this.cmnuScriptSave.Click += new System.EventHandler(this.mnuFileSave_Click);
            // 
            // cmnuScriptSaveAs
            // 
            this.cmnuScriptSaveAs.Name = "cmnuScriptSaveAs";
            this.cmnuScriptSaveAs.Size = new System.Drawing.Size(209, 22);
            this.cmnuScriptSaveAs.Text = "cmnuScriptSaveAs";
            this.cmnuScriptSaveAs.Click += new System.EventHandler(this.mnuFileSaveAs_Click);
            // 
            // cmnuScriptSep1
            // 
            this.cmnuScriptSep1.Name = "cmnuScriptSep1";
            this.cmnuScriptSep1.Size = new System.Drawing.Size(206, 6);
            // 
            // cmnuScriptPrint
            // 
            this.cmnuScriptPrint.Image = FentaTra.Properties.Resources.Print;
            this.cmnuScriptPrint.Name = "cmnuScriptPrint";
            this.cmnuScriptPrint.Size = new System.Drawing.Size(209, 22);
            this.cmnuScriptPrint.Text = "cmnuScriptPrint";
            this.cmnuScriptPrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
            // 
            // cmnuScriptDelete
            // 
            this.cmnuScriptDelete.Image = FentaTra.Properties.Resources.delete_16x;
            this.cmnuScriptDelete.Name = "cmnuScriptDelete";
            this.cmnuScriptDelete.Size = new System.Drawing.Size(209, 22);
            this.cmnuScriptDelete.Text = "cmnuScriptDelete";
            this.cmnuScriptDelete.Click += new System.EventHandler(this.mnuFileDelete_Click);
            // 
            // cmnuScriptSep2
            // 
            this.cmnuScriptSep2.Name = "cmnuScriptSep2";
            this.cmnuScriptSep2.Size = new System.Drawing.Size(206, 6);
            // 
            // cmnuScriptDownload
            // 
            this.cmnuScriptDownload.Enabled = false;
            this.cmnuScriptDownload.Image = FentaTra.Properties.Resources.vpnnetres;
            this.cmnuScriptDownload.Name = "cmnuScriptDownload";
            this.cmnuScriptDownload.Size = new System.Drawing.Size(209, 22);
            this.cmnuScriptDownload.Text = "cmnuScriptDownload";
            this.cmnuScriptDownload.Click += new System.EventHandler(this.tbDownload_Click);
            // 
            // openSkData
            // 
            this.openSkData.DefaultExt = "atr";
            this.openSkData.Filter = resources.GetString("openSkData.Filter");
            this.openSkData.Title = "openSkData";
            // 
            // frmDesktopUtility
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ClientSize = new System.Drawing.Size(1351, 903);
            this.Controls.Add(this.pnlChild);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mainToolBar);
            this.Controls.Add(this.mnuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(600, 500);
            this.Name = "frmDesktopUtility";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmDesktopUtility";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDesktopUtility_FormClosing);
            this.Load += new System.EventHandler(this.frmDesktopUtility_Load);
            this.ResizeBegin += new System.EventHandler(this.frmDesktopUtility_ResizeBegin);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmDesktopUtility_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.frmDesktopUtility_DragEnter);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.mainToolBar.ResumeLayout(false);
            this.mainToolBar.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.cmnuLocalPC.ResumeLayout(false);
            this.cmnuConfig.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
