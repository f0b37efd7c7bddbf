/*
 * Dialog that asks for an autotest script name and closes with OK only when the trimmed name could
 * serve as a file name; the caller reads the name from AutotestScriptName.
 */
namespace FentaTra
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the name an autotest script is saved under. The name becomes the file name, so
    /// only names that are valid file names close the dialog with OK.
    /// </summary>
    public class frmScriptName : Form
    {
        private Label lblName;
        private TextBox txtName;
        private Label lblStatus;
        private Button btnOK;
        private Button btnCancel;

        public frmScriptName()
        {
            this.InitializeComponent();
        }

        public string AutotestScriptName
        {
            // Trimmed, so leading and trailing spaces never reach the file name, and btnOK_Click
            // checks the same text the caller gets.
            get { return this.txtName.Text.Trim(); }
        }

        private void frmScriptName_Load(object sender, EventArgs e)
        {
            this.InitializeString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = this.AutotestScriptName;
            // the names Windows refuses are refused on every system, as the file may be sent there
            if (name.Length == 0 || name.EndsWith(".") ||
                name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 ||
                name.IndexOfAny("\\/:*?\"<>|".ToCharArray()) >= 0)
            {
                // DialogResult is left unset, so the dialog stays open with the message shown.
                this.lblStatus.Text = StringManager.GetString("IDS_SD_INVALID");
                this.txtName.Focus();
                return;
            }
            // btnOK has no DialogResult of its own, so only this line closes the dialog with OK.
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblStatus = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();

            this.lblName.Location = new Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(300, 20);
            this.lblName.Text = "lblName";

            this.txtName.Location = new Point(12, 38);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(300, 20);
            this.txtName.TabIndex = 0;

            this.lblStatus.ForeColor = Color.Red;
            this.lblStatus.Location = new Point(12, 66);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(300, 20);

            this.btnOK.Location = new Point(156, 94);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(237, 94);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnCancel";

            base.AcceptButton = this.btnOK;
            base.CancelButton = this.btnCancel;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(324, 131);
            base.Controls.Add(this.lblName);
            base.Controls.Add(this.txtName);
            base.Controls.Add(this.lblStatus);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmScriptName";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmScriptName";
            base.Load += new EventHandler(this.frmScriptName_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void InitializeString()
        {
            this.Text = StringManager.GetString("IDS_SD_SCRIPT_NAME");
            this.lblName.Text = StringManager.GetStringWithColon("IDS_SD_NAME_AUTOTEST");
            this.btnOK.Text = StringManager.GetString("IDS_SD_OK");
            this.btnCancel.Text = StringManager.GetString("IDS_CANCEL");
        }
    }
}
