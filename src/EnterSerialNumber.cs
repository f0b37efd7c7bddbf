/*
 * A modal prompt that returns a typed serial number. OK stays disabled until the trimmed text is
 * non-empty, and both OK and Cancel close the dialog through their DialogResult values, so the
 * caller reads SerialNumber after ShowDialog returns OK. Captions are taken from the string table
 * on Load.
 */
namespace FentaTra
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the serial number of a device that reports none, before it is backed up.
    /// </summary>
    public class EnterSerialNumber : Form
    {
        private Label lblSerialNumber;
        private TextBox txtSerialNumber;
        private Button btnOK;
        private Button btnCancel;

        public EnterSerialNumber()
        {
            this.InitializeComponent();
        }

        public string SerialNumber
        {
            // Trimmed on every read, so "  A12 " yields "A12", and text of only spaces yields an
            // empty string, which keeps OK disabled.
            get { return this.txtSerialNumber.Text.Trim(); }
        }

        private void EnterSerialNumber_Load(object sender, EventArgs e)
        {
            this.InitializeString();
        }

        private void txtSerialNumber_TextChanged(object sender, EventArgs e)
        {
            this.btnOK.Enabled = this.SerialNumber.Length > 0;
        }

        private void InitializeComponent()
        {
            this.lblSerialNumber = new Label();
            this.txtSerialNumber = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();

            this.lblSerialNumber.Location = new Point(12, 15);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new Size(300, 20);
            this.lblSerialNumber.Text = "lblSerialNumber";

            this.txtSerialNumber.Location = new Point(12, 38);
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.Size = new Size(300, 20);
            this.txtSerialNumber.TabIndex = 0;
            this.txtSerialNumber.TextChanged += new EventHandler(this.txtSerialNumber_TextChanged);

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new Point(156, 70);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "btnOK";

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(237, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnCancel";

            base.AcceptButton = this.btnOK;
            base.CancelButton = this.btnCancel;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(324, 107);
            base.Controls.Add(this.lblSerialNumber);
            base.Controls.Add(this.txtSerialNumber);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "EnterSerialNumber";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "EnterSerialNumber";
            base.Load += new EventHandler(this.EnterSerialNumber_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void InitializeString()
        {
            this.Text = StringManager.GetString("IDS_SD_SERIAL_NO");
            this.lblSerialNumber.Text = StringManager.GetStringWithColon("IDS_SD_SERIAL_NO");
            this.btnOK.Text = StringManager.GetString("IDS_SD_OK");
            this.btnCancel.Text = StringManager.GetString("IDS_CANCEL");
        }
    }
}
