/*
 * Hosts a single xDslConfig in two tabs, each with a ctlDslConfiguration: one for the ADSL part
 * and one for the VDSL part, with both sharing the profile settings. Loading parses a file into
 * the record, and the Record setter pushes its parts into both controls. Saving copies both
 * controls back into the record, writes it over the file, and then re-adds the locked, name and
 * type root elements when the loaded file carried them. LoadFromFile must run before SaveToFile,
 * because it sets the save target and the locked flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Threading;
using System.Xml.Linq;

using FentaTra.DataStructure;


namespace FentaTra.Forms
{
    public class frmDslConfiguration : Form
    {
        private xDslConfig record;
        /// <summary>
        /// Setting the record refreshes both tab controls at once, so any caller that replaces it
        /// also replaces what the form shows.
        /// </summary>
        public xDslConfig Record { get { return record; } set { record = value; AdslConfiguration.SetData(record.ProfileConfig, record.AdslConfig); VdslConfiguration.SetData(record.ProfileConfig, record.VdslConfig); } }
        string fileName;
        private bool hasLockedElement;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private ctlDslConfiguration AdslConfiguration;
        private ctlDslConfiguration VdslConfiguration;

        public bool HasLockElement
        {
            get { return hasLockedElement; }
        }
        public bool Modified
        {
            get
            {
                // Modified fills a fresh default record from the controls and compares it with the
                // stored record, so edits are seen without any change tracking.
                xDslConfig cr = new xDslConfig();
                CopyFormTo(ref cr);
                return !cr.Equals(record);
            }
        }

        public frmDslConfiguration()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            // TopLevel is false so the form can be placed inside another control as a child; Dock
            // makes it fill that host.
            TopLevel = false;
            InitializeStrings();
        }

        public void EnableAllControls( bool state )        {
            // Each tab page's direct children are toggled, which here is the one configuration
            // control on each page.
            foreach ( Control ctl in tabPage1.Controls )
            { ctl.Enabled = state; }

            foreach ( Control ctl in tabPage2.Controls )
            { ctl.Enabled = state; }
        }


        void InitializeStrings()
        {
            // These captions replace the designer texts each time the tab control becomes visible.
            tabPage1.Text = "ADSL";
            tabPage2.Text = "VDSL";
        }

        public void InitForm()
        {
            AdslConfiguration.InitForm();
            VdslConfiguration.InitForm();
        }

        private void CopyFormTo(ref xDslConfig config)
        {
            // Both controls receive the same profile object, and the VDSL call runs second.
            DslProfileConfig Dsl = config.ProfileConfig;
            DslConfig cfg = config.AdslConfig;
          
            
            AdslConfiguration.CopyFormTo(ref Dsl, ref cfg);
            
            cfg = config.VdslConfig;
            VdslConfiguration.CopyFormTo(ref Dsl, ref cfg);
        }
       
        public void LoadFromFile(string fileName)
        {
            try
            {
                FileInfo fi = new FileInfo(fileName);

                // A missing file returns at once, so InitForm is not called and the previous state
                // stays.
                if (fi.Exists == false)
                    return;

                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    // The name test comes first, so a file whose name matches is marked locked
                    // without being parsed as XML.
                    if (fileName.ToLower().Contains( "xdsl_profiles" ) || IsXdslProfile(fileName))
                    { hasLockedElement = true; }
                    else { hasLockedElement = false; }
                    
                    Record = new xDslConfig(fs);

                    fs.Close();
                }
                // Stored only after the parse, so a file that does not parse is never the save
                // target.
                this.fileName = fileName;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            // This runs after the catch as well, so the controls are refreshed even when the load
            // failed.
            InitForm();
        }

        private static XDocument LoadXml(string fileName)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are parsed, but with no XmlResolver no external resource is fetched.
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            settings.IgnoreWhitespace = true;
            using (XmlReader reader = XmlReader.Create(fileName, settings))
            {
                return XDocument.Load(reader);
            }
        }

        public bool IsXdslProfile(string fileName)
        {
            XDocument doc = LoadXml(fileName);
            // Only a direct child of the root named "locked" counts, not a deeper one.
            XElement sampleElement = doc.Root.Element("locked");

            if (sampleElement == null)
            {
                return false;
            }
            return true;
        }

        public void SaveToFile()
        {
            string dsltype = string.Empty;
            string lockValue = null;
            string cBuff = null;
            
            try
            {
                if (this.fileName == null || fileName.Length == 0)
                    return;

                // Locked, name and type are read before FileMode.Create truncates the file,
                // because record.Write does not keep them. The load marked the file as one that
                // holds them; other files leave these values null, so no profile elements are
                // added to them.
                if (hasLockedElement)
                {
                    XDocument doc = LoadXml(fileName);
                    String attribute = "locked";
                     lockValue = XmlOptions.GetValueOfRootElement(doc, attribute);
                     cBuff = XmlOptions.GetValueOfRootElement(doc, "name");
                     dsltype = XmlOptions.GetValueOfRootElement(doc, "type");
                }

                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    CopyFormTo(ref record);

                    record.Write(fs);

                    fs.Close();
                }
               
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return;
            }
            // A 200 ms pause comes before the written file is loaded again.
            Thread.Sleep(200);
            // The extra elements are added only when both locked and name were read as non-null; a
            // failed write returns before this point.
            if (lockValue != null && cBuff != null)
            {
                CreateDslExtensionElementFromRoot(fileName, lockValue, cBuff, dsltype);
            }
        }

        private void tabControl_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
                InitializeStrings();
        }

        private void CreateDslExtensionElementFromRoot(string fileName, string lockValue, string cBuff, string dsltype)
        {
            XDocument doc = LoadXml(fileName);

            doc.Root.Add(new XElement("locked",
             new XAttribute("l", 1),
             new XAttribute("t", "bool")));
            // The value is set after the element is added, so Element("locked") finds it.
            doc.Root.Element("locked").Value = lockValue;

            doc.Root.Add(new XElement("name",
               new XAttribute("l", 200),
               new XAttribute("t", "cBuff")));
            doc.Root.Element("name").Value = cBuff;

            // Any type value that contains "00" anywhere, for example "1007", gets d="VDSL"; every
            // other value gets d="ADSL".
            if (dsltype.Contains("00"))
            {
                doc.Root.Add(new XElement("type",
                new XAttribute("d", "VDSL"),
                new XAttribute("t", "xml")));
                doc.Root.Element("type").Value = dsltype;
            }
            else
            {
                doc.Root.Add(new XElement("type",
                new XAttribute("d", "ADSL"),
                new XAttribute("t", "xml")));
                doc.Root.Element("type").Value = dsltype;
            }
            
            // This overwrites the file that record.Write just produced, with the three elements
            // appended to the root.
            doc.Save(fileName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.AdslConfiguration = new ctlDslConfiguration();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.VdslConfiguration = new ctlDslConfiguration();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(971, 459);
            this.tabControl.TabIndex = 0;
            this.tabControl.VisibleChanged += new System.EventHandler(this.tabControl_VisibleChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.AdslConfiguration);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(963, 430);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabADSL";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // AdslConfiguration
            // 
            this.AdslConfiguration.Location = new System.Drawing.Point(0, 0);
            this.AdslConfiguration.Name = "AdslConfiguration";
            this.AdslConfiguration.Size = new System.Drawing.Size(987, 328);
            this.AdslConfiguration.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.VdslConfiguration);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(963, 430);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabVDSL";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // VdslConfiguration
            // 
            this.VdslConfiguration.Location = new System.Drawing.Point(0, 0);
            this.VdslConfiguration.Name = "VdslConfiguration";
            this.VdslConfiguration.Size = new System.Drawing.Size(916, 328);
            this.VdslConfiguration.TabIndex = 0;
            // 
            // frmDslConfiguration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(911, 553);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmDslConfiguration";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
