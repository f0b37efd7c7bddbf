/*
 * Shows identification details for a connected handheld unit in a fixed dialog with a logo beside
 * six caption and value label pairs. The constructor builds the controls, reads the unit's model
 * name from the device registry, and copies the fields that model uses out of the supplied
 * system-info object. On Load, localized captions are applied and the stored values are written
 * into the value labels. Both the caption set and the value mapping differ between "Sidekick" and
 * every other model. Captions are applied again whenever the form becomes visible.
 */
namespace FentaTra
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using FentaTra.ActiveSync;

    public class frmDeviceInfo : Form
    {
        /// <summary>
        /// Stays null unless GetDeviceName matches one of its three known names. A null value takes
        /// the non-Sidekick branch everywhere.
        /// </summary>
        public string deviceName;
        private Label lblCpldVer;
        private Label lblCpldVerTxt;
        private Label lblFirmVer;
        private Label lblFirmVerTxt;
        private Label lblPlatVer;
        private Label lblPlatVerTxt;
        private Label lblSerNum;
        private Label lblSerNumTxt;
        private Label lblSimVersionTxt;
        private Label lblSimVersionValue;
        private Label lblSoftVer;
        private Label lblSoftVerTxt;
        private PictureBox pbLogo;
        /// <summary>
        /// Numeric fields are filled only for "Sidekick". plVer2, dspVer, fpgaVer and picVer are
        /// filled only for other models. Fields a model does not use keep their defaults of 0 or
        /// null.
        /// </summary>
        private string picVer;
        private IContainer components;
        private uint cpldVer;
        private string dspVer;
        private string fpgaVer;
        private string fwVer;
        private uint plVer;
        private string plVer2;
        private string sNum;
        private uint simVer;
        private string swVer;

        public frmDeviceInfo(SkPlusSystemInfo sysInfo)
        {
            // InitializeComponent runs first so the Load and VisibleChanged handlers are wired.
            // GetDeviceName must finish before the branch below reads deviceName.
            this.InitializeComponent();
            this.GetDeviceName();
            if (this.deviceName == "Sidekick")
            {
                this.sNum = sysInfo.SerialNumber;
                this.fwVer = sysInfo.FirmwareVersion;
                this.swVer = sysInfo.SoftwareVersion;
                this.plVer = sysInfo.PlatformVersion;
                this.cpldVer = sysInfo.CpldVersion;
                this.simVer = sysInfo.SimVersion;
            }
            else if (this.deviceName == "SidekickPlus")
            {
                this.sNum = sysInfo.SerialNumber;
                this.fwVer = sysInfo.FirmwareVersion;
                this.swVer = sysInfo.SoftwareVersion;
                this.plVer2 = sysInfo.BSPVersion;
                this.dspVer = sysInfo.DSPVersion;
                this.fpgaVer = sysInfo.FPGAVersion;
                this.picVer = sysInfo.PICVersion;
            }
            else
            {
                // Covers "CableScoutTV220" and an unidentified or unreachable device, copying the
                // same fields as SidekickPlus.
                this.sNum = sysInfo.SerialNumber;
                this.fwVer = sysInfo.FirmwareVersion;
                this.swVer = sysInfo.SoftwareVersion;
                this.plVer2 = sysInfo.BSPVersion;
                this.dspVer = sysInfo.DSPVersion;
                this.fpgaVer = sysInfo.FPGAVersion;
                this.picVer = sysInfo.PICVersion;
            }
        }

        private void DeviceInfo_Load(object sender, EventArgs e)
        {
            this.InitializeString();
            if (this.deviceName == "Sidekick")
            {
                this.lblSerNum.Text = this.sNum;
                this.lblPlatVer.Text = this.plVer.ToString();
                this.lblSoftVer.Text = this.swVer;
                this.lblFirmVer.Text = this.fwVer;
                this.lblCpldVer.Text = this.cpldVer.ToString();
                // Shown as uppercase hex without prefix, so 26 appears as "1A".
                this.lblSimVersionValue.Text = this.simVer.ToString("X");
            }
            else
            {
                // For other models the rows are reused: the firmware row shows the DSP version,
                // the CPLD row the FPGA version, and the SIM row the PIC version, matching the
                // captions InitializeString chooses.
                this.lblSerNum.Text = this.sNum;
                this.lblPlatVer.Text = this.plVer2;
                this.lblSoftVer.Text = this.swVer;
                this.lblCpldVer.Text = this.cpldVer.ToString();
                this.lblFirmVer.Text = this.dspVer;
                this.lblCpldVer.Text = this.fpgaVer;
                this.lblSimVersionValue.Text = this.picVer;
            }
        }

        private void DeviceInfo_VisibleChanged(object sender, EventArgs e)
        {
            // Captions are re-read from StringManager each time the form is shown, so a reused
            // instance displays the current strings.
            if (this.Visible)
            {
                this.InitializeString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads the string value Name under the Ident key on the device through Rapi. It stores
        /// the result in deviceName only if it equals one of three known names. If the key cannot
        /// be opened, the query fails or the name is unknown, deviceName and the return value keep
        /// their previous value.
        /// </summary>
        public string GetDeviceName()
        {
            string lpSubKey = @"Ident";
            SkInfo info = new SkInfo();
            uint phkResult = 0;
            int length = 1;
            byte[] lpData = new byte[0x80];
            Encoding unicode = Encoding.Unicode;
            Rapi.CeRapiInit();
            if (Rapi.RegOpenKeyEx(0x80000002, lpSubKey, 0, 0, ref phkResult) == 0)
            {
                // Allows 127 of the 128 buffer bytes, so the last byte always stays zero.
                int cbData = 0x7f;
                Array.Clear(lpData, 0, lpData.Length);
                if (Rapi.RegQueryValueEx(phkResult, @"Name", 0, ref length, lpData, ref cbData) == 0)
                {
                    // The buffer is decoded as UTF-16 in full: "Sidekick" fills 16 bytes and the
                    // zero padding decodes to NUL characters, which Trim removes before the
                    // comparisons below.
                    info.Name = unicode.GetString(lpData).Trim(new char[] { '\0' });
                }
                if (info.Name == "Sidekick")
                {
                    this.deviceName = "Sidekick";
                    return this.deviceName;
                }
                if (info.Name == "CableScoutTV220")
                {
                    this.deviceName = "CableScoutTV220";
                    return this.deviceName;
                }
                if (info.Name == "SidekickPlus")
                {
                    this.deviceName = "SidekickPlus";
                    return this.deviceName;
                }
            }
            return this.deviceName;
        }

        /// <summary>
        /// Creates the logo and twelve 149×23 labels. Captions are right-aligned at x=286 and
        /// values left-aligned at x=439, in rows at y=12, 42, 73, 103, 135 and 166 for serial,
        /// software, firmware, CPLD, platform and SIM.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbLogo = new PictureBox();
            this.lblSerNumTxt = new Label();
            this.lblSerNum = new Label();
            this.lblPlatVer = new Label();
            this.lblPlatVerTxt = new Label();
            this.lblSoftVer = new Label();
            this.lblSoftVerTxt = new Label();
            this.lblFirmVer = new Label();
            this.lblFirmVerTxt = new Label();
            this.lblCpldVer = new Label();
            this.lblCpldVerTxt = new Label();
            this.lblSimVersionValue = new Label();
            this.lblSimVersionTxt = new Label();
            ((ISupportInitialize)this.pbLogo).BeginInit();
            base.SuspendLayout();

            this.pbLogo.Image = FentaTra.Properties.Resources.Milalio_jpg1;
            this.pbLogo.Location = new Point(12, 12);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new Size(268, 184);
            this.pbLogo.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbLogo.TabIndex = 0;
            this.pbLogo.TabStop = false;

            this.lblSerNumTxt.BackColor = Color.Transparent;
            this.lblSerNumTxt.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblSerNumTxt.Location = new Point(0x11e, 12);
            this.lblSerNumTxt.Name = "lblSerNumTxt";
            this.lblSerNumTxt.Size = new Size(0x95, 0x17);
            this.lblSerNumTxt.TabIndex = 1;
            this.lblSerNumTxt.Text = "lblSerNumTxt";
            this.lblSerNumTxt.TextAlign = ContentAlignment.MiddleRight;

            this.lblSerNum.BackColor = Color.Transparent;
            this.lblSerNum.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblSerNum.ForeColor = SystemColors.MenuHighlight;
            this.lblSerNum.Location = new Point(0x1b7, 12);
            this.lblSerNum.Name = "lblSerNum";
            this.lblSerNum.Size = new Size(0x95, 0x17);
            this.lblSerNum.TabIndex = 2;
            this.lblSerNum.Text = "lblSerNum";
            this.lblSerNum.TextAlign = ContentAlignment.MiddleLeft;

            this.lblPlatVer.BackColor = Color.Transparent;
            this.lblPlatVer.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblPlatVer.ForeColor = SystemColors.MenuHighlight;
            this.lblPlatVer.Location = new Point(0x1b7, 0x87);
            this.lblPlatVer.Name = "lblPlatVer";
            this.lblPlatVer.Size = new Size(0x95, 0x17);
            this.lblPlatVer.TabIndex = 4;
            this.lblPlatVer.Text = "lblPlatVer";
            this.lblPlatVer.TextAlign = ContentAlignment.MiddleLeft;

            this.lblPlatVerTxt.BackColor = Color.Transparent;
            this.lblPlatVerTxt.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblPlatVerTxt.Location = new Point(0x11e, 0x87);
            this.lblPlatVerTxt.Name = "lblPlatVerTxt";
            this.lblPlatVerTxt.Size = new Size(0x95, 0x17);
            this.lblPlatVerTxt.TabIndex = 3;
            this.lblPlatVerTxt.Text = "lblPlatVerTxt";
            this.lblPlatVerTxt.TextAlign = ContentAlignment.MiddleRight;

            this.lblSoftVer.BackColor = Color.Transparent;
            this.lblSoftVer.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblSoftVer.ForeColor = SystemColors.MenuHighlight;
            this.lblSoftVer.Location = new Point(0x1b7, 0x2a);
            this.lblSoftVer.Name = "lblSoftVer";
            this.lblSoftVer.Size = new Size(0x95, 0x17);
            this.lblSoftVer.TabIndex = 6;
            this.lblSoftVer.Text = "lblSoftVer";
            this.lblSoftVer.TextAlign = ContentAlignment.MiddleLeft;

            this.lblSoftVerTxt.BackColor = Color.Transparent;
            this.lblSoftVerTxt.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblSoftVerTxt.Location = new Point(0x11e, 0x2a);
            this.lblSoftVerTxt.Name = "lblSoftVerTxt";
            this.lblSoftVerTxt.Size = new Size(0x95, 0x17);
            this.lblSoftVerTxt.TabIndex = 5;
            this.lblSoftVerTxt.Text = "lblSoftVerTxt";
            this.lblSoftVerTxt.TextAlign = ContentAlignment.MiddleRight;

            this.lblFirmVer.BackColor = Color.Transparent;
            this.lblFirmVer.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblFirmVer.ForeColor = SystemColors.MenuHighlight;
            this.lblFirmVer.Location = new Point(0x1b7, 0x49);
            this.lblFirmVer.Name = "lblFirmVer";
            this.lblFirmVer.Size = new Size(0x95, 0x17);
            this.lblFirmVer.TabIndex = 8;
            this.lblFirmVer.Text = "lblFirmVer";
            this.lblFirmVer.TextAlign = ContentAlignment.MiddleLeft;

            this.lblFirmVerTxt.BackColor = Color.Transparent;
            this.lblFirmVerTxt.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblFirmVerTxt.Location = new Point(0x11e, 0x49);
            this.lblFirmVerTxt.Name = "lblFirmVerTxt";
            this.lblFirmVerTxt.Size = new Size(0x95, 0x17);
            this.lblFirmVerTxt.TabIndex = 7;
            this.lblFirmVerTxt.Text = "lblFirmVerTxt";
            this.lblFirmVerTxt.TextAlign = ContentAlignment.MiddleRight;

            this.lblCpldVer.BackColor = Color.Transparent;
            this.lblCpldVer.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblCpldVer.ForeColor = SystemColors.MenuHighlight;
            this.lblCpldVer.Location = new Point(0x1b7, 0x67);
            this.lblCpldVer.Name = "lblCpldVer";
            this.lblCpldVer.Size = new Size(0x95, 0x17);
            this.lblCpldVer.TabIndex = 10;
            this.lblCpldVer.Text = "lblCpldVer";
            this.lblCpldVer.TextAlign = ContentAlignment.MiddleLeft;

            this.lblCpldVerTxt.BackColor = Color.Transparent;
            this.lblCpldVerTxt.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblCpldVerTxt.Location = new Point(0x11e, 0x67);
            this.lblCpldVerTxt.Name = "lblCpldVerTxt";
            this.lblCpldVerTxt.Size = new Size(0x95, 0x17);
            this.lblCpldVerTxt.TabIndex = 9;
            this.lblCpldVerTxt.Text = "lblCpldVerTxt";
            this.lblCpldVerTxt.TextAlign = ContentAlignment.MiddleRight;

            this.lblSimVersionValue.BackColor = Color.Transparent;
            this.lblSimVersionValue.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblSimVersionValue.ForeColor = SystemColors.MenuHighlight;
            this.lblSimVersionValue.Location = new Point(0x1b7, 0xa6);
            this.lblSimVersionValue.Name = "lblSimVersionValue";
            this.lblSimVersionValue.Size = new Size(0x95, 0x17);
            this.lblSimVersionValue.TabIndex = 12;
            this.lblSimVersionValue.Text = "lblSimVersionValue";
            this.lblSimVersionValue.TextAlign = ContentAlignment.MiddleLeft;

            this.lblSimVersionTxt.BackColor = Color.Transparent;
            this.lblSimVersionTxt.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblSimVersionTxt.Location = new Point(0x11e, 0xa6);
            this.lblSimVersionTxt.Name = "lblSimVersionTxt";
            this.lblSimVersionTxt.Size = new Size(0x95, 0x17);
            this.lblSimVersionTxt.TabIndex = 11;
            this.lblSimVersionTxt.Text = "lblSimVersionTxt";
            this.lblSimVersionTxt.TextAlign = ContentAlignment.MiddleRight;

            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            base.ClientSize = new Size(0x256, 0xe0);
            base.Controls.Add(this.lblSimVersionValue);
            base.Controls.Add(this.lblSimVersionTxt);
            base.Controls.Add(this.lblCpldVer);
            base.Controls.Add(this.lblCpldVerTxt);
            base.Controls.Add(this.lblFirmVer);
            base.Controls.Add(this.lblFirmVerTxt);
            base.Controls.Add(this.lblSoftVer);
            base.Controls.Add(this.lblSoftVerTxt);
            base.Controls.Add(this.lblPlatVer);
            base.Controls.Add(this.lblPlatVerTxt);
            base.Controls.Add(this.lblSerNum);
            base.Controls.Add(this.lblSerNumTxt);
            base.Controls.Add(this.pbLogo);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "frmDeviceInfo";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmDeviceInfo";
            base.Load += new EventHandler(this.DeviceInfo_Load);
            base.VisibleChanged += new EventHandler(this.DeviceInfo_VisibleChanged);
            ((ISupportInitialize)this.pbLogo).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Sets the window title and the six captions. Sidekick and all other models use different
        /// caption IDs for the same rows, in step with the values DeviceInfo_Load writes.
        /// </summary>
        private void InitializeString()
        {
            this.Text = StringManager.GetString("IDS_SD_SIDEKICK_INFO");
            if (this.deviceName == "Sidekick")
            {
                this.lblSerNumTxt.Text = StringManager.GetStringWithColon("IDS_SN_TXT");
                this.lblPlatVerTxt.Text = StringManager.GetStringWithColon("IDS_PL_TXT");
                this.lblSoftVerTxt.Text = StringManager.GetStringWithColon("IDS_SW_TXT");
                this.lblFirmVerTxt.Text = StringManager.GetStringWithColon("IDS_FW_TXT");
                this.lblCpldVerTxt.Text = StringManager.GetStringWithColon("IDS_CP_TXT");
                this.lblSimVersionTxt.Text = StringManager.GetStringWithColon("IDS_IM_TXT");
            }
            else
            {
                this.lblSerNumTxt.Text = StringManager.GetStringWithColon("IDS_SN_TXT");
                this.lblPlatVerTxt.Text = StringManager.GetStringWithColon("IDS_BSP_NO");
                this.lblSoftVerTxt.Text = StringManager.GetStringWithColon("IDS_APP_VER");
                this.lblFirmVerTxt.Text = StringManager.GetStringWithColon("IDS_DSP_VER");
                this.lblCpldVerTxt.Text = StringManager.GetStringWithColon("IDS_FPGA_VER");
                this.lblSimVersionTxt.Text = StringManager.GetStringWithColon("IDS_PIC_VER");
            }
        }
    }
}
