/*
 * Edits the desktop settings through six drop-down lists. On Load, the lists are filled from the
 * string table and enum descriptions, and then each selection is set from SidekickDesktopSettings.
 * On OK, each index is turned back into its enum value and written to the settings, the settings
 * are saved, and the display language is switched. Every list except Vp relies on its item order
 * matching its enum's numbering; Vp goes through the vpUnits array instead.
 */
namespace FentaTra
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Desktop settings: language, length and temperature units, tip/ring or A/B pair names, Vp
    /// unit and dB reference. OK stores them in the desktop settings file and switches the
    /// display language.
    /// </summary>
    public class SidekickDesktopConfig : Form
    {
        // Vp units offered, in list order; the other language, length, temperature, pair and dB
        // lists follow their enums' order.
        private static readonly VpUnit[] vpUnits = new VpUnit[] { VpUnit.PercentC, VpUnit.FeetPerMSec, VpUnit.KFtPerMSec, VpUnit.KmPerMSec, VpUnit.MetersPerMSec };

        private Label lblLanguage;
        private ComboBox cbLanguage;
        private Label lblLengthUnit;
        private ComboBox cbLengthUnit;
        private Label lblTempUnit;
        private ComboBox cbTempUnit;
        private Label lblTelcoType;
        private ComboBox cbTelcoType;
        private Label lblVpUnit;
        private ComboBox cbVpUnit;
        private Label lblDBUnit;
        private ComboBox cbDBUnit;
        private Button btnOK;
        private Button btnCancel;

        public SidekickDesktopConfig()
        {
            this.InitializeComponent();
        }

        private void SidekickDesktopConfig_Load(object sender, EventArgs e)
        {
            // Must run first, because setting SelectedIndex on a list without items throws
            // ArgumentOutOfRangeException.
            this.InitializeString();

            this.cbLanguage.SelectedIndex = (int)SidekickDesktopSettings.DefaultLanguage;
            this.cbLengthUnit.SelectedIndex = (int)SidekickDesktopSettings.DefaultLengthUnit;
            this.cbTempUnit.SelectedIndex = (int)SidekickDesktopSettings.DefaultTempUnit;
            this.cbTelcoType.SelectedIndex = (int)SidekickDesktopSettings.DefaultTelcoType;
            // vpUnits lacks mPerUSecDiv2 and FtPerUSec, so for those IndexOf gives -1 and Math.Max
            // selects 0, PercentC. Pressing OK then saves PercentC.
            this.cbVpUnit.SelectedIndex = Math.Max(0, Array.IndexOf(vpUnits, SidekickDesktopSettings.DefaultVpUnit));
            this.cbDBUnit.SelectedIndex = (int)SidekickDesktopSettings.DefaultDBUnit;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The setters keep the previous values, which the open editors use to convert their
            // cells to the new units.
            Language lang = (Language)this.cbLanguage.SelectedIndex;
            SidekickDesktopSettings.DefaultLanguage = lang;
            SidekickDesktopSettings.DefaultLengthUnit = (LengthUnit)this.cbLengthUnit.SelectedIndex;
            SidekickDesktopSettings.DefaultTempUnit = (TempUnit)this.cbTempUnit.SelectedIndex;
            SidekickDesktopSettings.DefaultTelcoType = (Telco_type_pair)this.cbTelcoType.SelectedIndex;
            // Load always leaves an index from 0 to 4, and the DropDownList style allows no typed
            // text, so the index stays within vpUnits.
            SidekickDesktopSettings.DefaultVpUnit = vpUnits[this.cbVpUnit.SelectedIndex];
            SidekickDesktopSettings.DefaultDBUnit = (dBUnit)this.cbDBUnit.SelectedIndex;
            // Called after all six setters, so the file receives the full set at once.
            SidekickDesktopSettings.Save();

            StringManager.SetCurrentLanguageDisplay(lang);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Refills a list while keeping its selected position. On the first fill the index is -1,
        /// which clears the selection, and Load sets the real index afterwards. Because the index
        /// carries over by position, the new list must be at least as long as the old one.
        /// </summary>
        private static void SetItems(ComboBox cb, params string[] items)
        {
            int index = cb.SelectedIndex;
            cb.Items.Clear();
            cb.Items.AddRange(items);
            cb.SelectedIndex = index;
        }

        private void AddRow(Label lbl, ComboBox cb, string name, int row)
        {
            // Rows sit 30 pixels apart starting at y=15, so row 5 is at y=165, above the buttons
            // at 200. The combo box starts at x=168, six pixels to the right of the 150-wide
            // label.
            lbl.Location = new Point(12, 15 + row * 30);
            lbl.Name = "lbl" + name;
            lbl.Size = new Size(150, 21);
            lbl.TextAlign = ContentAlignment.MiddleRight;

            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cb.Location = new Point(168, 15 + row * 30);
            cb.Name = "cb" + name;
            cb.Size = new Size(150, 21);
            // Tab order follows the row, with OK and Cancel at 6 and 7 after the last row.
            cb.TabIndex = row;

            base.Controls.Add(lbl);
            base.Controls.Add(cb);
        }

        private void InitializeComponent()
        {
            this.lblLanguage = new Label();
            this.cbLanguage = new ComboBox();
            this.lblLengthUnit = new Label();
            this.cbLengthUnit = new ComboBox();
            this.lblTempUnit = new Label();
            this.cbTempUnit = new ComboBox();
            this.lblTelcoType = new Label();
            this.cbTelcoType = new ComboBox();
            this.lblVpUnit = new Label();
            this.cbVpUnit = new ComboBox();
            this.lblDBUnit = new Label();
            this.cbDBUnit = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            base.SuspendLayout();

            this.AddRow(this.lblLanguage, this.cbLanguage, "Language", 0);
            this.AddRow(this.lblLengthUnit, this.cbLengthUnit, "LengthUnit", 1);
            this.AddRow(this.lblTempUnit, this.cbTempUnit, "TempUnit", 2);
            this.AddRow(this.lblTelcoType, this.cbTelcoType, "TelcoType", 3);
            this.AddRow(this.lblVpUnit, this.cbVpUnit, "VpUnit", 4);
            this.AddRow(this.lblDBUnit, this.cbDBUnit, "DBUnit", 5);

            this.btnOK.Location = new Point(162, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(243, 200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "btnCancel";

            base.AcceptButton = this.btnOK;
            base.CancelButton = this.btnCancel;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(330, 237);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "SidekickDesktopConfig";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SidekickDesktopConfig";
            base.Load += new EventHandler(this.SidekickDesktopConfig_Load);
            base.ResumeLayout(false);
        }

        private void InitializeString()
        {
            this.Text = StringManager.GetString("IDS_SD_CONFIGURE") + " " + StringManager.GetString("IDS_SD_PROGRAMNAME");
            this.lblLanguage.Text = StringManager.GetStringWithColon("IDS_LANG");
            this.lblLengthUnit.Text = StringManager.GetStringWithColon("IDS_LEN_UNIT");
            this.lblTempUnit.Text = StringManager.GetStringWithColon("IDS_TMP_UNIT");
            this.lblTelcoType.Text = StringManager.GetStringWithColon("IDS_TELCO_TYPE");
            this.lblVpUnit.Text = StringManager.GetStringWithColon("IDS_VP");
            this.lblDBUnit.Text = StringManager.GetStringWithColon("IDS_DB_SELECT");
            this.btnOK.Text = StringManager.GetString("IDS_SD_OK");
            this.btnCancel.Text = StringManager.GetString("IDS_CANCEL");

            SetItems(this.cbLanguage, StringManager.GetString("IDS_ENGLISH"), StringManager.GetString("IDS_SPANISH"),
                     StringManager.GetString("IDS_FRENCH"), StringManager.GetString("IDS_GERMAN"),
                     StringManager.GetString("IDS_RUSSIAN"), StringManager.GetString("IDS_ITALIAN"));
            SetItems(this.cbLengthUnit, StringManager.GetString("IDS_UNIT_FT"), StringManager.GetString("IDS_UNIT_METER"));
            SetItems(this.cbTempUnit, StringManager.GetString("IDS_BTN_TXT_F"), StringManager.GetString("IDS_BTN_TXT_C"));
            SetItems(this.cbTelcoType, StringManager.GetString("IDS_TR"), StringManager.GetString("IDS_AB"));
            // The Vp and dB items come from enum descriptions rather than the string table, so
            // they stay the same in every language.
            SetItems(this.cbVpUnit, Array.ConvertAll(vpUnits, u => EnumDescription.GetDescription(u)));
            SetItems(this.cbDBUnit, EnumDescription.GetDescription(dBUnit.dbUnit_dBm), EnumDescription.GetDescription(dBUnit.dbUnit_dBrn));
        }
    }
}
