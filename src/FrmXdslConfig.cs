/*
 * Edits one xDSL XML configuration file inside another window, using two ctlDslConfiguration
 * controls (one for ADSL, one for VDSL) whose visibility and layout follow the selected DSL type.
 * LoadFromFile first reads the root elements locked, name, type and bonding_mode into private
 * string fields when the file has a locked element. It then parses the stream into an xDslConfig
 * record, pushes those strings onto the record's DslExtenstion and lays out the controls. Toolbar
 * and bonding combo changes update the same fields, and SaveToFile writes them back before copying
 * the active control's values into the record and writing it out. LoadFromFile must run first,
 * since saving, Modified and bonding changes all use fileName and record.
 */
#region Namespaces
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Linq;
using System.Windows.Forms;
using FentaTra.DataStructure;
using MessageBox = System.Windows.Forms.MessageBox;
using DialogResult = System.Windows.Forms.DialogResult;
using FentaTra.Forms;
using System.Drawing;
#endregion

namespace FentaTra
{
    /// <summary>
    /// Implements INotifyPropertyChanged so a host can observe FileName and Record. The constructor
    /// sets TopLevel to false, so the form must be added to a parent container rather than shown as
    /// its own window.
    /// </summary>
    public class FrmXdslConfig : Form, INotifyPropertyChanged
    {

        #region INotifyPropertyChanged

        /// <summary>
        /// Raised only by the FileName and Record setters. LoadFromFile and SaveToFile assign the
        /// fileName field directly, so a file change made there raises no FileName notification.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChangedEvent(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, e);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Assigning this property raises PropertyChanged. Code inside the class writes the backing
        /// field instead, so those writes raise nothing.
        /// </summary>
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
                RaisePropertyChangedEvent("FileName");
            }
        }

        /// <summary>
        /// The setter hands the profile and the ADSL and VDSL sub-configs to both controls before
        /// notifying listeners, so listeners see controls that already hold the new data. Assigning
        /// null throws NullReferenceException at record.ProfileConfig.
        /// </summary>
        public FentaTra.DataStructure.xDslConfig Record
        {
            get
            {
                return record;
            }
            set
            {
                record = value;
                AdslConfig.SetData(record.ProfileConfig, record.AdslConfig);
                VdslConfig.SetData(record.ProfileConfig, record.VdslConfig);
                RaisePropertyChangedEvent("Record");
            }
        }

        /// <summary>
        /// Set by LoadFromFile from etype and by the toolbar combo. The AUTO branch of
        /// SetxDslVisual passes this property, not its own argument, to SetAutoMode.
        /// </summary>
        public DslType xDslType { get; set; }

        /// <summary>
        /// True when the last loaded file's root has a direct child named locked, whatever that
        /// child's value is.
        /// </summary>
        public bool IsProfile
        {
            get { return isProfile; }
        }

        /// <summary>
        /// Builds a fresh xDslConfig, fills it through CopyFormTo and compares it with record
        /// through xDslConfig.Equals. CopyFormTo also calls the controls' SetFormToConfig, so
        /// reading this property does more than compare. Before any SetxDslVisual call both bAdsl
        /// and bVdsl are false, and the fresh config is compared unfilled.
        /// </summary>
        public bool Modified
        {
            get
            {
                FentaTra.DataStructure.xDslConfig conf = new FentaTra.DataStructure.xDslConfig();
                CopyFormTo(ref conf);
                return !conf.Equals(record);
            }
        }
        #endregion

        #region Private Attributes / Helpers

        /// <summary>
        /// -1 means no bonding choice has been made. It becomes 0, 1 or 2 from a control's bonding
        /// combo or from the file's bonding_mode text.
        /// </summary>
        private int indexBonded = -1;
        private string fileName;
        /// <summary>
        /// etype holds the type element's d attribute from the file, or ADSL, VDSL or AUTO from the
        /// toolbar combo. etypeValue holds the matching element text or code.
        /// </summary>
        private string etype;
        private string ename;
        /// <summary>
        /// Raw text of the file's locked element. SaveToFile looks for the substring true in it,
        /// ignoring case.
        /// </summary>
        private string elock;
        private string etypeValue;
        /// <summary>
        /// eBondedValue is the bonding_mode d attribute (BONDING_ENABLED or BONDING_DISABLED when
        /// set from a combo), and eBondedAttValue is its element text. The two are always assigned
        /// together.
        /// </summary>
        private string eBondedValue;
        private string eBondedAttValue;
        private bool isBondedMode;
        /// <summary>
        /// After any SetxDslVisual call exactly one of these is true. CopyFormTo uses it to pick
        /// which control is the source of the shared settings.
        /// </summary>
        private bool bAdsl;
        private bool bVdsl;
        private bool isProfile;
        private DisplayTypeMode cb;
        private delegate void DisplayTypeMode(string dsltype);
        private FentaTra.DataStructure.xDslConfig record;

        #endregion

        #region Constructor

        /// <summary>
        /// Dock Fill and TopLevel false let the form fill the container it is placed in. Both
        /// controls' bonding combo events are routed to one handler, so either control can change
        /// the bonding choice.
        /// </summary>
        public FrmXdslConfig()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            TopLevel = false;
            AdslConfig.OnComboIndexChangedEvent += new Forms.ComboIndexChangedEventHandler(AdslConfig_OnComboIndexChangedEvent);
            VdslConfig.OnComboIndexChangedEvent += new Forms.ComboIndexChangedEventHandler(VdslConfig_OnComboIndexChangedEvent);
        }

        void VdslConfig_OnComboIndexChangedEvent(object selectedValue)
        {
            BondedItemFromComboBox(selectedValue);
        }

        void AdslConfig_OnComboIndexChangedEvent(object selectedValue)
        {
            BondedItemFromComboBox(selectedValue);
        }

        #endregion

        #region Method

        /// <summary>
        /// Maps the combo index to the file's codes: 1 gives text 00 with BONDING_ENABLED, and 0 or
        /// any other index gives 01 with BONDING_DISABLED (for example, 2 gives 01).
        /// Convert.ToInt32 throws when the value cannot be converted to an integer. When
        /// selectedValue is null, the previously stored pair is written again. Writing through
        /// Record requires a loaded record.
        /// </summary>
        private void BondedItemFromComboBox(object selectedValue)
        {
            if (selectedValue != null)
            {
                indexBonded = Convert.ToInt32(selectedValue);
                if (indexBonded == 0)
                {
                    eBondedAttValue = "01";
                    eBondedValue = "BONDING_DISABLED";
                }
                else if (indexBonded == 1)
                {
                    eBondedAttValue = "00";
                    eBondedValue = "BONDING_ENABLED";
                }
                else
                {
                    eBondedAttValue = "01";
                    eBondedValue = "BONDING_DISABLED";
                }
            }
            Record.DslExtenstion.BondedTypeValueAttr = eBondedAttValue;
            Record.DslExtenstion.BondedType_d = eBondedValue;
        }
        /// <summary>
        /// Order matters here: the extension fields are read from the XML first, then the record is
        /// parsed and the fields override its DslExtenstion values, and only then is the form laid
        /// out and the bonding combo and status label set.
        /// </summary>
        public void LoadFromFile(string fileName)
        {
            this.fileName = fileName;
            // Loads the whole XML a second time just to test for the locked element. A missing or
            // malformed file throws here, outside any catch.
            isProfile = IsXdslProfile(fileName);
            isBondedMode = false;
            if (isProfile)
            {
                InitDslType(fileName);
            }
            else
            {
                // A file without a locked element clears every extension field, so values from a
                // previously loaded file are not carried into this one.
                elock = null;
                etype = null;
                ename = null;
                etypeValue = null;
                eBondedValue = null;
                eBondedAttValue = null;
                indexBonded = -1;
            }
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    // Going through the property setter pushes the parsed data into both controls
                    // before the extension overrides are applied.
                    Record = new FentaTra.DataStructure.xDslConfig(fileStream);
                    if (!string.IsNullOrEmpty(elock))
                    {
                        Record.DslExtenstion.LockValue = this.elock;
                    }

                    if (!string.IsNullOrEmpty(etype))
                    {
                        Record.DslExtenstion.DslTypeString = this.etype;
                    }
                    // Any etype other than AUTO or ADSL, including null or empty for a non-profile
                    // file, selects VDSL.
                    if ("AUTO".Equals(etype))
                    {
                        xDslType = DslType.AUTO;
                    }
                    else if ("ADSL".Equals(etype))
                    {
                        xDslType = DslType.ADSL;
                    }
                    else
                    {
                        xDslType = DslType.VDSL;
                    }
                    if (!string.IsNullOrEmpty(etypeValue))
                    {
                        Record.DslExtenstion.DslTypeValue = this.etypeValue;
                    }

                    if (!string.IsNullOrEmpty(ename))
                    {
                        Record.DslExtenstion.CBuffer = this.ename;
                    }
                    if (!string.IsNullOrEmpty(eBondedValue))
                    {
                        Record.DslExtenstion.BondedTypeValueAttr = eBondedAttValue;
                        isBondedMode = true;
                    }
                    if (!string.IsNullOrEmpty(eBondedAttValue))
                    {
                        Record.DslExtenstion.BondedType_d = eBondedValue;
                    }
                }
                catch (Exception ex)
                {
                    //load from fail
                    MessageBox.Show(ex.Message);
                    // On any parse error the message is shown and an empty xDslConfig replaces the
                    // record, so loading continues with defaults instead of throwing.
                    Record = new FentaTra.DataStructure.xDslConfig();
                }
                finally
                {
                    fileStream.Close();
                }
            }
            // Runs after the try block, so the chosen type is also stored on the fallback empty
            // record.
            record.xDslType = this.xDslType;
            InitForm();

            // Invoking these delegates runs the methods synchronously on this thread, exactly like
            // direct calls.
            cb = new DisplayTypeMode(this.method_SetBondedModeComboBox);
            cb.Invoke(this.eBondedValue);
            cb = new DisplayTypeMode(this.method_SetStatus);
            cb.Invoke(fileName);
        }

        /// <summary>
        /// Without isSaveAs the file is overwritten in place, and the lock check is skipped. If the
        /// save dialog is cancelled, nothing is written.
        /// </summary>
        public void SaveToFile(bool isSaveAs = false)
        {
            // The default target is the current file. FileInfo throws on a null fileName, so
            // LoadFromFile must have run first.
            string saveFileName = fileName;
            System.IO.FileInfo info = new System.IO.FileInfo(fileName);
            var fullPath = info.FullName;
            if (isSaveAs)
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.FileName = fullPath;
                saveFileDialog1.DefaultExt = ".xml";
                saveFileDialog1.Filter = "xDSL (*.xml)|*.xml";
                saveFileDialog1.RestoreDirectory = true;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    saveFileName = saveFileDialog1.FileName;
                    // Example: elock is True and the dialog returns the current full path, so the
                    // message is shown and the method returns with fileName unchanged. Choosing
                    // another path, or having no true in elock, passes this check.
                    if (!string.IsNullOrEmpty(elock) && elock.ToLower().Contains("true") && saveFileName.Equals(fullPath))//locked file
                    {
                        MessageBox.Show("File is locked. Save file to different name");
                        return;
                    }
                    // Updated only after the lock check passes, so later plain saves go to the new
                    // file. The status label is not refreshed here.
                    fileName = saveFileName;
                }
                else
                    return;
            }
            System.IO.FileInfo info_save = new System.IO.FileInfo(saveFileName);
            // These fields overwrite whatever the record holds, including nulls when the loaded
            // file had no locked element.
            Record.DslExtenstion.DslTypeString = this.etype;
            Record.DslExtenstion.DslTypeValue = this.etypeValue;
            Record.DslExtenstion.LockValue = this.elock;
            Record.DslExtenstion.BondedTypeValueAttr = this.eBondedAttValue;
            Record.DslExtenstion.BondedType_d = this.eBondedValue;
            // Receives only the file name, without its directory.
            Record.DslExtenstion.HexStringName(info_save.Name);

            // FileMode.Create empties or creates the target when the stream opens, before the form
            // is copied into the record and written.
            using (FileStream fileStream = new FileStream(saveFileName, FileMode.Create, FileAccess.Write))
            {
                try
                {
                    CopyFormTo(ref record);
                    record.Write(fileStream);
                }
                catch (UnauthorizedAccessException ua)
                {
                    // After a save-as, fileName already names the new target, so the message shows
                    // the path that failed.
                    MessageBox.Show(ua.Message + Environment.NewLine + fileName + Environment.NewLine + "Please Ask admin for security right to access to folder");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                }
                finally
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Both controls are reset before SetxDslVisual, so the layout for the current type is
        /// applied to freshly initialised controls.
        /// </summary>
        public void InitForm()
        {
            AdslConfig.InitForm();
            VdslConfig.InitForm();
            SetxDslVisual(xDslType);
        }

        /// <summary>
        /// Parses the file on every call. Load errors propagate to the caller.
        /// </summary>
        public bool IsXdslProfile(string fileName)
        {
            XDocument document = XDocument.Load(fileName);
            XElement element = document.Root.Element("locked");
            if (element == null)
            {
                return false;
            }
            return true;
        }

        private string GetValueFromAttribute(XDocument doc, string elemnt, string attr)
        {
            string value = string.Empty;
            if (doc.Root.Element(elemnt) != null || doc.Root.Element(elemnt).Attribute(attr) != null)
            {
                value = doc.Root.Element(elemnt).Attribute(attr).Value;
            }
            return value;
        }

        private void SetElementValueToRoot(XDocument doc, string element, string value)
        {
            if (doc.Root.Element(element) != null)
            {
                doc.Root.Element(element).SetValue(value);
            }
        }

        private string GetValueFromRootElment(XDocument doc, string element)
        {
            if (doc.Root.Element(element) != null)
            {
                return doc.Root.Element(element).Value;
            }
            return string.Empty;
        }

        /// <summary>
        /// Each missing root element yields an empty string, except bonding_mode, which clears both
        /// bonding fields to null. LoadFromFile treats the two cases alike through IsNullOrEmpty.
        /// Errors are only shown in a message box; a type element without a d attribute throws
        /// after etypeValue is set, leaving etype and the bonding fields as they were before.
        /// </summary>
        private void InitDslType(string fileName)
        {
            isBondedMode = false;
            try
            {
                XDocument document = XDocument.Load(fileName);

                XElement element_lock = document.Root.Element("locked");
                if (element_lock != null)
                {
                    elock = document.Root.Element("locked").Value;
                }
                else
                {
                    elock = string.Empty;
                }

                XElement element_name = document.Root.Element("name");
                if (element_name != null)
                {
                    ename = element_name.Value;
                }
                else
                {
                    ename = string.Empty;
                }
                XElement element_type = document.Root.Element("type");
                if (element_type != null)
                {
                    etypeValue = element_type.Value;
                    etype = document.Root.Element("type").Attribute("d").Value;
                }
                else
                {
                    etype = string.Empty;
                    etypeValue = string.Empty;
                }
                XElement element_bonded = document.Root.Element("bonding_mode");
                if (element_bonded != null)
                {
                    isBondedMode = true;
                    eBondedAttValue = element_bonded.Value;
                    eBondedValue = document.Root.Element("bonding_mode").Attribute("d").Value;
                    // Same code table as BondedItemFromComboBox, reversed: text 01 gives index 0,
                    // 00 gives 1, and any other text gives 2.
                    if (eBondedAttValue == "01")
                    {
                        indexBonded = 0;
                    }
                    else if (eBondedAttValue == "00")
                    {
                        indexBonded = 1;
                    }
                    else
                    {
                        indexBonded = 2;
                    }
                }
                else
                {
                    isBondedMode = false;
                    eBondedValue = null;
                    eBondedAttValue = null;
                }
            }
            catch (ArgumentException AEx)
            {
                MessageBox.Show(AEx.Message + " FrmXdslConfig-IniDslType Null");
            }
            catch (NullReferenceException NEx)
            {
                MessageBox.Show(NEx.Message + " FrmXdslConfig-IniDslType Null");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " FrmXdslConfig-IniDslType Method ");
            }
        }

        /// <summary>
        /// Returns early when the argument is null or empty. Otherwise it tests the eBondedValue
        /// field, which LoadFromFile passes in, so the two agree. Any value other than
        /// BONDING_ENABLED sets both controls to index 0, and both controls always receive the same
        /// index.
        /// </summary>
        void method_SetBondedModeComboBox(string bondedMode)
        {
            if (string.IsNullOrEmpty(bondedMode))
            {
                return;
            }
            if (eBondedValue == "BONDING_ENABLED")
            {
                AdslConfig.cb_BondedMode.SelectedIndex = 1;
                AdslConfig.IndexFromBondedMode = 1;
                VdslConfig.cb_BondedMode.SelectedIndex = 1;
                VdslConfig.IndexFromBondedMode = 1;
            }
            else
            {
                AdslConfig.cb_BondedMode.SelectedIndex = 0;
                AdslConfig.IndexFromBondedMode = 0;
                VdslConfig.cb_BondedMode.SelectedIndex = 0;
                VdslConfig.IndexFromBondedMode = 0;
            }
            AdslConfig.Refresh();
            VdslConfig.Refresh();
        }

        /// <summary>
        /// Shows only the file-name part of the fileName field, without its directory.
        /// </summary>
        void method_SetStatus(string filename)
        {
            lblFileName.Text = Path.GetFileName(fileName);
            toolStrip1.Refresh();
        }
        #endregion

        #region Methods

        private void CopyAdslDslProfileTo(DataStructure.xDslConfig config)
        {
            var profile = config.ProfileConfig;
            AdslConfig.CopyFormTo(ref profile);
        }

        private void CopyVdslDslProfileTo(DataStructure.xDslConfig config)
        {
            var profile = config.ProfileConfig;
            VdslConfig.CopyFormTo(ref profile);
        }

        private void CopyAdslConfigFormTo(ref DataStructure.xDslConfig config)
        {
            var xAdslConfig = config.AdslConfig;
            AdslConfig.CopyFormTo(ref xAdslConfig);
        }

        private void CopyVdslConfigFormTo(ref FentaTra.DataStructure.xDslConfig config)
        {
            var xVdslconfig = config.AdslConfig;
            VdslConfig.CopyFormTo(ref xVdslconfig);
        }

        /// <summary>
        /// The visible control named by bAdsl or bVdsl writes the profile and its own sub-config.
        /// The shared WAN settings (ATM, WAN mode, bridge, IPoE, PPP, termination, VLAN) are then
        /// mirrored into the other sub-config and pushed into both controls. The locals refer to
        /// config's objects, so changes reach config only through those objects; if a control's
        /// CopyFormTo assigns a new object to its ref argument, only the local changes, not
        /// config's property. When both flags are false nothing is copied.
        /// </summary>
        private void CopyFormTo(ref DataStructure.xDslConfig config)
        {
            var profileConfig = config.ProfileConfig;
            var xVdslconfig = config.VdslConfig;
            var xAdslConfig = config.AdslConfig;
            if (bAdsl)
            {
                AdslConfig.CopyFormTo(ref profileConfig);
                AdslConfig.CopyFormTo(ref xAdslConfig);
                // The ATM settings come from the ADSL control's own property, not from the
                // sub-config just filled.
                xVdslconfig.AtmConfig = AdslConfig.xDslAtmConfig;
                xVdslconfig.WanMode = xAdslConfig.WanMode;
                xVdslconfig.BridgeConfig = xAdslConfig.BridgeConfig;
                xVdslconfig.IPoEConfig.Mode = xAdslConfig.IPoEConfig.Mode;
                xVdslconfig.IPoEConfig.IpAddress = xAdslConfig.IPoEConfig.IpAddress;
                xVdslconfig.IPoEConfig.NetMask = xAdslConfig.IPoEConfig.NetMask;
                xVdslconfig.PPPConfig.Authentication = xAdslConfig.PPPConfig.Authentication;
                xVdslconfig.PPPConfig.Password = xAdslConfig.PPPConfig.Password;
                xVdslconfig.PPPConfig.Username = xAdslConfig.PPPConfig.Username;
                xVdslconfig.Termination = xAdslConfig.Termination;
                xVdslconfig.VlanConfig.Enabled = xAdslConfig.VlanConfig.Enabled;
                xVdslconfig.VlanConfig.Id = xAdslConfig.VlanConfig.Id;
                xVdslconfig.VlanConfig.Priority = xAdslConfig.VlanConfig.Priority;
                // The VDSL control receives the mirrored values and is then read back into
                // xVdslconfig, so the VDSL sub-config matches what that control now holds.
                VdslConfig.SetFormToConfig(xVdslconfig);
                VdslConfig.CopyFormTo(ref xVdslconfig);
                AdslConfig.SetFormToConfig(xAdslConfig);
            }
            if (bVdsl)
            {
                VdslConfig.CopyFormTo(ref profileConfig);
                VdslConfig.CopyFormTo(ref xVdslconfig);
                xAdslConfig.AtmConfig = VdslConfig.xDslAtmConfig;
                xAdslConfig.WanMode = xVdslconfig.WanMode;
                xAdslConfig.IPoEConfig.Mode = xVdslconfig.IPoEConfig.Mode;
                xAdslConfig.IPoEConfig.IpAddress = xVdslconfig.IPoEConfig.IpAddress;
                xAdslConfig.IPoEConfig.NetMask = xVdslconfig.IPoEConfig.NetMask;
                xAdslConfig.BridgeConfig = xVdslconfig.BridgeConfig;
                xAdslConfig.PPPConfig.Authentication = xVdslconfig.PPPConfig.Authentication;
                xAdslConfig.PPPConfig.Password = xVdslconfig.PPPConfig.Password;
                xAdslConfig.PPPConfig.Username = xVdslconfig.PPPConfig.Username;
                xAdslConfig.Termination = xVdslconfig.Termination;
                xAdslConfig.VlanConfig.Enabled = xVdslconfig.VlanConfig.Enabled;
                xAdslConfig.VlanConfig.Id = xVdslconfig.VlanConfig.Id;
                xAdslConfig.VlanConfig.Priority = xVdslconfig.VlanConfig.Priority;
                AdslConfig.SetFormToConfig(xAdslConfig);
                VdslConfig.SetFormToConfig(xVdslconfig);
                AdslConfig.CopyFormTo(ref xAdslConfig);
            }
        }

        /// <summary>
        /// BeginInvoke defers the work until the current event has finished. SetxDslVisual itself
        /// sets SelectedIndex, and when that changes the index during LoadFromFile, the queued call
        /// later replaces etype and etypeValue with the codes mapped below.
        /// </summary>
        private void xdslCombox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(GetXdslTypeFromComboBox));
        }

        /// <summary>
        /// Index 0 gives ADSL with code 01, index 1 gives VDSL with 00, and any other index,
        /// including -1, gives AUTO with 02. etype gets the constant ADSL, not the item text with
        /// its trailing space, so it matches LoadFromFile's comparison.
        /// </summary>
        private void GetXdslTypeFromComboBox()
        {
            string value;
            int index = xdslCombox.ComboBox.SelectedIndex;
            if (index == 0)
            {
                value = "ADSL";
                etypeValue = "01";
                xDslType = DslType.ADSL;
            }
            else if (index == 1)
            {
                value = "VDSL";
                etypeValue = "00";
                xDslType = DslType.VDSL;
            }
            else
            {
                value = "AUTO";
                etypeValue = "02";
                xDslType = DslType.AUTO;
            }
            etype = value;
            SetxDslVisual(xDslType);
        }

        /// <summary>
        /// Clears both flags and resets the label texts, then sets exactly one flag and positions
        /// the controls for the type. The combo index set in each branch matches the mapping in
        /// GetXdslTypeFromComboBox.
        /// </summary>
        private void SetxDslVisual(DslType xdsltype)
        {
            bAdsl = false;
            bVdsl = false;
            Point xy = new Point(0, 0);
            Point vd_xy = new Point(0, 0);

            AdslConfig.lblProfile.Text = "Modem Profile";
            VdslConfig.lblProfile.Text = "Modem Profile";

            AdslConfig.lblAdslProfile.Text = "Profile" + Environment.NewLine + "Standard";
            VdslConfig.lblAdslProfile.Text = "Profile" + Environment.NewLine + "Standard";
            // ADSL places both controls at (0,40) and shows only the ADSL control, with the
            // standard check list visible and the profile list hidden.
            if (xdsltype == DslType.ADSL)
            {
                bAdsl = true;
                xdslCombox.ComboBox.SelectedIndex = 0;
                xy.X = 0;
                xy.Y = 0;

                AdslConfig.lblAdslProfile.Text = "Profile" + Environment.NewLine + "Standard";
                VdslConfig.lblAdslProfile.Text = "Profile" + Environment.NewLine + "Standard";
                AdslConfig.lblProfile.Text = "Profile" + Environment.NewLine + "Standard";
                VdslConfig.lblProfile.Text = "Profile" + Environment.NewLine + "Standard";

                vd_xy.X = 0; vd_xy.Y = 40;
                VdslConfig.Location = vd_xy;
                AdslConfig.Location = vd_xy;
                VdslConfig.Visible = false;
                AdslConfig.Visible = true;
                Point panel = new Point(160, 28);

                AdslConfig.panel1.Location = panel;
                VdslConfig.panel1.Location = panel;
                AdslConfig.lblAdslProfile.Location = xy;
                VdslConfig.lblAdslProfile.Location = xy;
                AdslConfig.lblProfile.Location = xy;
                VdslConfig.lblProfile.Location = xy;
                AdslConfig.lblAdslProfile.Visible = true;
                VdslConfig.lblAdslProfile.Visible = true;
                VdslConfig.lblProfile.Visible = false;
                AdslConfig.lblProfile.Visible = false;
                VdslConfig.profileList.Visible = false;
                AdslConfig.profileList.Visible = false;
                VdslConfig.xAdslAutoCheckListBox.Location = vd_xy;
                AdslConfig.xAdslAutoCheckListBox.Location = vd_xy;
                VdslConfig.xAdslAutoCheckListBox.Visible = true;
                AdslConfig.xAdslAutoCheckListBox.Visible = true;
            }
            else if (xdsltype == DslType.VDSL)
            {
                bVdsl = true;
                bAdsl = false;
                Point panel = new Point(160, 28);// mode config  
                AdslConfig.panel1.Location = panel;
                VdslConfig.panel1.Location = panel;
                vd_xy.X = 0; vd_xy.Y = 40;
                VdslConfig.Location = vd_xy; //xDsl Select
                AdslConfig.Visible = false;
                VdslConfig.Visible = true;
                VdslConfig.lblProfile.Visible = false;
                VdslConfig.profileList.Visible = true;
                VdslConfig.xAdslAutoCheckListBox.Visible = false;

                xdslCombox.ComboBox.SelectedIndex = 1;
                xy.X = 0;
                xy.Y = 0;

                AdslConfig.lblAdslProfile.Text = "Modem Profile";
                VdslConfig.lblAdslProfile.Text = "Modem Profile";
                AdslConfig.lblProfile.Text = "Modem Profile";
                VdslConfig.lblProfile.Text = "Modem Profile";

                AdslConfig.lblAdslProfile.Location = xy;
                VdslConfig.lblAdslProfile.Location = xy;
                AdslConfig.lblProfile.Location = xy;
                VdslConfig.lblProfile.Location = xy;
            }
            else
            {
                xdsltype = DslType.AUTO;
                bVdsl = false; bAdsl = false;
                xdslCombox.SelectedIndex = 2;
                xy = new Point(0, 40);
                vd_xy = new Point(0, 40);
                AdslConfig.Location = vd_xy;
                VdslConfig.Location = vd_xy;
                
                Point panel = new Point(290, 28);// mode config  
                AdslConfig.panel1.Location = panel;
                VdslConfig.panel1.Location = panel;

                xy.X = 0;
                xy.Y = 0;
                vd_xy.X = 140;
                vd_xy.Y = 0;

                AdslConfig.lblAdslProfile.Text = "Profile" + Environment.NewLine + "Standard";
                VdslConfig.lblAdslProfile.Text = "Profile" + Environment.NewLine + "Standard";
                AdslConfig.lblProfile.Text = "Modem Profile";
                VdslConfig.lblProfile.Text = "Modem Profile";
                AdslConfig.lblAdslProfile.Location = vd_xy;
                VdslConfig.lblAdslProfile.Location = vd_xy;
                AdslConfig.lblProfile.Location = xy;
                VdslConfig.lblProfile.Location = xy;

                // The chosen branch sets the flag for the visible control, so CopyFormTo reads
                // from the control the user sees.
                if (AdslConfig.Visible)
                {
                    bVdsl = false;
                    bAdsl = true;
                    AdslConfig.SetAutoMode(xDslType);
                    Point profieLocation = new Point(5, 40);
                    AdslConfig.profileList.Location = profieLocation;
                    AdslConfig.profileList.Visible = true;
                    Point autoListLocation = new Point(140, 40);
                    AdslConfig.xAdslAutoCheckListBox.Visible = true;
                    AdslConfig.xAdslAutoCheckListBox.Location = autoListLocation;
                    AdslConfig.lblProfile.Visible = true;
                }
                else
                {
                    bVdsl = true;
                    bAdsl = false;
                    VdslConfig.SetAutoMode(xDslType);
                    Point profieLocation = new Point(5, 40);
                    VdslConfig.profileList.Location = profieLocation;
                    VdslConfig.profileList.Visible = true;
                    Point autoListLocation = new Point(140, 40);
                    VdslConfig.xAdslAutoCheckListBox.Location = autoListLocation;
                    VdslConfig.xAdslAutoCheckListBox.Visible = true;
                    VdslConfig.lblProfile.Visible = true;
                }
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Holds designer-created components. Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripComboBox xdslCombox;
        private FentaTra.Forms.ctlDslConfiguration AdslConfig;
        private FentaTra.Forms.ctlDslConfiguration VdslConfig;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        public System.Windows.Forms.StatusStrip statusStrip1;
        public System.Windows.Forms.ToolStripStatusLabel lblLockedStatus;
        public System.Windows.Forms.ToolStripStatusLabel lblUnlockedStatus;
        /// <summary>
        /// Text set by method_SetStatus to the loaded file's name.
        /// </summary>
        public System.Windows.Forms.ToolStripStatusLabel lblFileName;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo items ADSL, VDSL and Auto appear in the order that GetXdslTypeFromComboBox and
        /// SetxDslVisual map to indexes 0, 1 and 2. VdslConfig starts hidden and AdslConfig
        /// visible, which decides the AUTO layout's first control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmXdslConfig));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.xdslCombox = new System.Windows.Forms.ToolStripComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblLockedStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblUnlockedStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblFileName = new System.Windows.Forms.ToolStripStatusLabel();
            this.VdslConfig = new FentaTra.Forms.ctlDslConfiguration();
            this.AdslConfig = new FentaTra.Forms.ctlDslConfiguration();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xdslCombox});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(949, 41);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // xdslCombox
            // 
            this.xdslCombox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.xdslCombox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.xdslCombox.Font = new System.Drawing.Font("Tahoma", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xdslCombox.Items.AddRange(new object[] {
            "ADSL ",
            "VDSL",
            "Auto"});
            this.xdslCombox.Margin = new System.Windows.Forms.Padding(5);
            this.xdslCombox.MaxDropDownItems = 3;
            this.xdslCombox.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.xdslCombox.Name = "xdslCombox";
            this.xdslCombox.Size = new System.Drawing.Size(121, 31);
            this.xdslCombox.SelectedIndexChanged += new System.EventHandler(this.xdslCombox_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblLockedStatus,
            this.lblUnlockedStatus,
            this.lblFileName});
            this.statusStrip1.Location = new System.Drawing.Point(0, 756);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(949, 44);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblLockedStatus
            // 
            this.lblLockedStatus.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.lblLockedStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lblLockedStatus.Image = global::FentaTra.Properties.Resources.Security;
            this.lblLockedStatus.Margin = new System.Windows.Forms.Padding(3);
            this.lblLockedStatus.Name = "lblLockedStatus";
            this.lblLockedStatus.Size = new System.Drawing.Size(32, 38);
            // 
            // lblUnlockedStatus
            // 
            this.lblUnlockedStatus.BackColor = System.Drawing.Color.Ivory;
            this.lblUnlockedStatus.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.lblUnlockedStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lblUnlockedStatus.Image = ((System.Drawing.Image)(resources.GetObject("lblUnlockedStatus.Image")));
            this.lblUnlockedStatus.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblUnlockedStatus.Margin = new System.Windows.Forms.Padding(3);
            this.lblUnlockedStatus.Name = "lblUnlockedStatus";
            this.lblUnlockedStatus.Size = new System.Drawing.Size(32, 38);
            // 
            // lblFileName
            // 
            this.lblFileName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblFileName.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.lblFileName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblFileName.Font = new System.Drawing.Font("Times New Roman", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileName.Margin = new System.Windows.Forms.Padding(3);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(65, 38);
            this.lblFileName.Text = "File Name";
            this.lblFileName.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // VdslConfig
            // 
            this.VdslConfig.BackColor = System.Drawing.SystemColors.Control;
            this.VdslConfig.Dock = System.Windows.Forms.DockStyle.Top;
            this.VdslConfig.IndexFromBondedMode = -1;
            this.VdslConfig.Location = new System.Drawing.Point(0, 41);
            this.VdslConfig.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.VdslConfig.Name = "VdslConfig";
            this.VdslConfig.Size = new System.Drawing.Size(949, 642);
            this.VdslConfig.TabIndex = 0;
            this.VdslConfig.Visible = false;
            this.VdslConfig.xDslConfig = null;
            this.VdslConfig.xDslprofile = null;
            // 
            // AdslConfig
            // 
            this.AdslConfig.BackColor = System.Drawing.SystemColors.ControlLight;
            this.AdslConfig.IndexFromBondedMode = -1;
            this.AdslConfig.Location = new System.Drawing.Point(0, 45);
            this.AdslConfig.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.AdslConfig.Name = "AdslConfig";
            this.AdslConfig.Size = new System.Drawing.Size(940, 620);
            this.AdslConfig.TabIndex = 1;
            this.AdslConfig.xDslConfig = null;
            this.AdslConfig.xDslprofile = null;
            // 
            // FrmXdslConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(949, 800);
            this.ControlBox = false;
            this.Controls.Add(this.VdslConfig);
            this.Controls.Add(this.AdslConfig);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmXdslConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
