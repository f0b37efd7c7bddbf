/*
 * About box: shows the logo, the program name and the version, with the texts taken from the
 * string table when the form loads.
 */
namespace FentaTra
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Help - About: the program's name, its version and the logo.
    /// </summary>
    public class frmAbout : Form
    {
        private PictureBox pbLogo;
        private Label lblProgramName;
        private Label lblVersionTxt;
        private Label lblVersion;
        private Button btnOK;

        public frmAbout()
        {
            this.InitializeComponent();
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            this.InitializeString();
            // The version is read from the assembly, so it matches the running build.
            this.lblVersion.Text = typeof(frmAbout).Assembly.GetName().Version.ToString();
        }

        private void InitializeComponent()
        {
            this.pbLogo = new PictureBox();
            this.lblProgramName = new Label();
            this.lblVersionTxt = new Label();
            this.lblVersion = new Label();
            this.btnOK = new Button();
            ((ISupportInitialize)this.pbLogo).BeginInit();
            base.SuspendLayout();

            this.pbLogo.Image = FentaTra.Properties.Resources.Milalio_jpg1;
            this.pbLogo.Location = new Point(12, 12);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new Size(268, 184);
            this.pbLogo.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbLogo.TabIndex = 0;
            this.pbLogo.TabStop = false;

            this.lblProgramName.BackColor = Color.Transparent;
            this.lblProgramName.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblProgramName.Location = new Point(0x11e, 12);
            this.lblProgramName.Name = "lblProgramName";
            this.lblProgramName.Size = new Size(0x12a, 0x30);
            this.lblProgramName.TabIndex = 1;
            this.lblProgramName.Text = "lblProgramName";
            this.lblProgramName.TextAlign = ContentAlignment.MiddleLeft;

            this.lblVersionTxt.BackColor = Color.Transparent;
            this.lblVersionTxt.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblVersionTxt.Location = new Point(0x11e, 0x49);
            this.lblVersionTxt.Name = "lblVersionTxt";
            this.lblVersionTxt.Size = new Size(0x95, 0x17);
            this.lblVersionTxt.TabIndex = 2;
            this.lblVersionTxt.Text = "lblVersionTxt";
            this.lblVersionTxt.TextAlign = ContentAlignment.MiddleRight;

            this.lblVersion.BackColor = Color.Transparent;
            this.lblVersion.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblVersion.ForeColor = SystemColors.MenuHighlight;
            this.lblVersion.Location = new Point(0x1b7, 0x49);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(0x95, 0x17);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.Text = "lblVersion";
            this.lblVersion.TextAlign = ContentAlignment.MiddleLeft;

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(0x1f9, 0xad);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "btnOK";

            base.AcceptButton = this.btnOK;
            base.CancelButton = this.btnOK;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            base.ClientSize = new Size(0x256, 0xd0);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.lblVersion);
            base.Controls.Add(this.lblVersionTxt);
            base.Controls.Add(this.lblProgramName);
            base.Controls.Add(this.pbLogo);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmAbout";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmAbout";
            base.Load += new EventHandler(this.frmAbout_Load);
            ((ISupportInitialize)this.pbLogo).EndInit();
            base.ResumeLayout(false);
        }

        private void InitializeString()
        {
            // The title joins the about text and the program name with a space.
            this.Text = StringManager.GetString("IDS_ABOUT") + " " + StringManager.GetString("IDS_SD_PROGRAMNAME");
            this.lblProgramName.Text = StringManager.GetString("IDS_SD_PROGRAMNAME");
            this.lblVersionTxt.Text = StringManager.GetStringWithColon("IDS_SD_VERSION");
            this.btnOK.Text = StringManager.GetString("IDS_SD_OK");
        }
    }
}
