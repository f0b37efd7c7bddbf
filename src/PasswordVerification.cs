/*
 * Checks a typed administrator password by encrypting it with RijndaelSimple and handing the
 * result to Utility.CheckPassword. OK carries no DialogResult, so its click handler alone decides
 * whether the dialog closes.
 */
namespace FentaTra
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the administrator password. The result is OK only when the password matches the
    /// stored one; closing or cancelling gives Cancel. A wrong password is reported in the dialog,
    /// which stays open for another try.
    /// </summary>
    public class PasswordVerification : Form
    {
        private Label lblPassword;
        private TextBox txtPassword;
        private Label lblStatus;
        private Button btnOK;
        private Button btnCancel;

        public PasswordVerification()
        {
            this.InitializeComponent();
        }

        private void PasswordVerification_Load(object sender, EventArgs e)
        {
            this.InitializeString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            bool valid;
            // Comparing encrypted forms works only while Encrypt gives the same output for the
            // same text, which holds here because Password stores the result of the same call.
            try
            {
                // the store holds the password encrypted
                valid = Utility.CheckPassword(RijndaelSimple.Encrypt(this.txtPassword.Text));
            }
            catch (Exception)
            {
                // An exception from encryption or from the check counts as a wrong password rather
                // than escaping the handler.
                valid = false;
            }

            if (valid)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            this.lblStatus.Text = StringManager.GetString("IDS_SD_PASSWORD_INVALID");
            // Cleared so the next attempt starts with an empty field.
            this.txtPassword.Clear();
            this.txtPassword.Focus();
        }

        private void InitializeComponent()
        {
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.lblStatus = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();

            this.lblPassword.Location = new Point(12, 15);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(300, 20);
            this.lblPassword.Text = "lblPassword";

            this.txtPassword.Location = new Point(12, 38);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(300, 20);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.UseSystemPasswordChar = true;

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
            base.Controls.Add(this.lblPassword);
            base.Controls.Add(this.txtPassword);
            base.Controls.Add(this.lblStatus);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "PasswordVerification";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PasswordVerification";
            base.Load += new EventHandler(this.PasswordVerification_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void InitializeString()
        {
            this.Text = StringManager.GetString("IDS_SD_PASSWORD_VERIFY");
            this.lblPassword.Text = StringManager.GetStringWithColon("IDS_SD_PASSWORD_ENTER");
            this.btnOK.Text = StringManager.GetString("IDS_SD_OK");
            this.btnCancel.Text = StringManager.GetString("IDS_CANCEL");
        }
    }
}
