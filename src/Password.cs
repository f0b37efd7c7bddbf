/*
 * Sets a new administrator password from two masked entries. OK has no DialogResult of its own.
 * Its click handler checks that the first entry is non-empty and equal to the second, encrypts it,
 * stores it through Utility.StorePassword, and only then sets DialogResult to OK. Every failure
 * therefore leaves the dialog open with a red status message, while Cancel closes it through its
 * DialogResult.
 */
namespace FentaTra
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Sets a new administrator password: typed twice, both the same and not empty, then stored
    /// encrypted. Shown only once the current password has been verified.
    /// </summary>
    public class Password : Form
    {
        private Label lblNew;
        private TextBox txtNew;
        private Label lblConfirm;
        private TextBox txtConfirm;
        private Label lblStatus;
        private Button btnOK;
        private Button btnCancel;

        public Password()
        {
            this.InitializeComponent();
        }

        private void Password_Load(object sender, EventArgs e)
        {
            this.InitializeString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checked before the match test, because two empty entries would otherwise compare
            // equal.
            if (this.txtNew.Text.Length == 0)
            {
                this.lblStatus.Text = StringManager.GetString("IDS_SD_PASSWORD_LENGTH");
                return;
            }
            // An ordinal comparison, so case and spaces count. Only the confirmation box is
            // cleared, so the user retypes just that entry.
            if (this.txtNew.Text != this.txtConfirm.Text)
            {
                this.lblStatus.Text = StringManager.GetString("IDS_SD_PASSWORD_MISMATCH");
                this.txtConfirm.Clear();
                this.txtConfirm.Focus();
                return;
            }

            try
            {
                // Any exception from encryption or storage is caught below and shown, and
                // DialogResult stays unset.
                Utility.StorePassword(RijndaelSimple.Encrypt(this.txtNew.Text));
            }
            catch (Exception)
            {
                this.lblStatus.Text = StringManager.GetString("IDS_SD_PASSWORD_NOT_SAVED");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblNew = new Label();
            this.txtNew = new TextBox();
            this.lblConfirm = new Label();
            this.txtConfirm = new TextBox();
            this.lblStatus = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();

            this.lblNew.Location = new Point(12, 15);
            this.lblNew.Name = "lblNew";
            this.lblNew.Size = new Size(300, 20);
            this.lblNew.Text = "lblNew";

            this.txtNew.Location = new Point(12, 38);
            this.txtNew.Name = "txtNew";
            this.txtNew.Size = new Size(300, 20);
            this.txtNew.TabIndex = 0;
            this.txtNew.UseSystemPasswordChar = true;

            this.lblConfirm.Location = new Point(12, 66);
            this.lblConfirm.Name = "lblConfirm";
            this.lblConfirm.Size = new Size(300, 20);
            this.lblConfirm.Text = "lblConfirm";

            this.txtConfirm.Location = new Point(12, 89);
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.Size = new Size(300, 20);
            this.txtConfirm.TabIndex = 1;
            this.txtConfirm.UseSystemPasswordChar = true;

            this.lblStatus.ForeColor = Color.Red;
            this.lblStatus.Location = new Point(12, 117);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(300, 20);

            this.btnOK.Location = new Point(156, 145);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(237, 145);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "btnCancel";

            base.AcceptButton = this.btnOK;
            base.CancelButton = this.btnCancel;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(324, 182);
            base.Controls.Add(this.lblNew);
            base.Controls.Add(this.txtNew);
            base.Controls.Add(this.lblConfirm);
            base.Controls.Add(this.txtConfirm);
            base.Controls.Add(this.lblStatus);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Password";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Password";
            base.Load += new EventHandler(this.Password_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void InitializeString()
        {
            this.Text = StringManager.GetString("IDS_SD_ADMIN_PASSWORD");
            this.lblNew.Text = StringManager.GetStringWithColon("IDS_SD_PASSWORD_NEW");
            this.lblConfirm.Text = StringManager.GetStringWithColon("IDS_SD_PASSWORD_CONFIRM");
            this.btnOK.Text = StringManager.GetString("IDS_SD_OK");
            this.btnCancel.Text = StringManager.GetString("IDS_CANCEL");
        }
    }
}
