using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace FentaTra
{
    /// <summary>
    /// Editor of a MultiCable_ file: multi-gauge cables made of sections, each section a cable of
    /// the SingleCable_ list with the same suffix and its length. One line per section:
    /// "cable name,section cable,length,length unit"; the lines of one cable name, in file order,
    /// are its sections. The section cable is the single cable's full name (CableFullName).
    /// </summary>
    public partial class frmMultiCable : Form
    {
        private String multiCableFileName = null;
        // unit the length column holds, so a unit change converts the cells once
        private LengthUnit shownLengthUnit;
        private Boolean dataModified;
        private Boolean editingCell;

        public frmMultiCable()
        {
            InitializeComponent();

            this.shownLengthUnit = SidekickDesktopSettings.DefaultLengthUnit;

            // TopLevel is false so the form can be embedded as a child control inside another
            // container.
            this.TopLevel = false;
            this.Dock = DockStyle.Fill;
        }

        public void EnableAllControls(bool state)
        {
            this.dgvMultiCable.ReadOnly = !state;
            this.dgvMultiCable.AllowUserToAddRows = state;
            this.dgvMultiCable.AllowUserToDeleteRows = state;
        }

        public Boolean CableListModified
        {
            get { return dataModified; }
            set { dataModified = value; }
        }

        private void frmMultiCable_Load(object sender, EventArgs e)
        {
            this.InitializeStrings();
        }

        private void frmMultiCable_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                InitializeStrings();

                // lengths follow the desktop length unit
                LengthUnit unit = SidekickDesktopSettings.DefaultLengthUnit;
                if (unit != this.shownLengthUnit)
                {
                    for (int row = 0; row < this.dgvMultiCable.Rows.Count; row++)
                    {
                        DataGridViewCell cell = dgvMultiCable.Rows[row].Cells[2];
                        double length;
                        // the unrounded length while the cell still shows it, else the typed text
                        if (cell.Tag is double && cell.Value != null && ((double)cell.Tag).ToString("0.#", CultureInfo.InvariantCulture) == cell.Value.ToString())
                            length = (double)cell.Tag;
                        else if (cell.Value == null || !ParseNumber(cell.Value.ToString(), out length))
                            continue;
                        length = SidekickDesktopSettings.ConvertFromLength(length, this.shownLengthUnit);
                        cell.Tag = length;
                        cell.Value = length.ToString("0.#", CultureInfo.InvariantCulture);
                    }
                    this.shownLengthUnit = unit;
                }
            }
        }

        private void InitializeStrings()
        {
            this.lblHdr.Text = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_MULTIGAUGE");
            this.colName.HeaderText = StringManager.GetString("IDS_SD_CABLE_NAME");
            this.colCable.HeaderText = StringManager.GetString("IDS_SECTION");
            this.colLength.HeaderText = StringManager.GetString("IDS_LENGTH") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")";
        }

        /// <summary>
        /// Reads the single cable list whose cables the sections are chosen from. Opening a list
        /// with its catalogue makes the editor editable again.
        /// </summary>
        public void LoadSingleCable(String singleCableFileName)
        {
            this.dgvMultiCable.Rows.Clear();
            this.colCable.Items.Clear();
            EnableAllControls(true);

            try
            {
                if (!File.Exists(singleCableFileName))
                {
                    return;
                }

                foreach (String line in File.ReadAllLines(singleCableFileName))
                {
                    String trimmedLine = line.Trim(new Char[] { '\r', '\n' });
                    if (trimmedLine.Contains(","))
                    {
                        AddCableChoice(new SingleCableEntry(trimmedLine).CableFullName());
                    }
                }
            }
            catch (Exception)
            {
                // bury exceptions
            }
        }

        public void LoadMultiCable(String fileName)
        {
            try
            {
                this.dgvMultiCable.Rows.Clear();
                if (!File.Exists(fileName))
                {
                    return; // file doesn't exist yet
                }

                // recorded only when the file exists; SaveMultiCable writes back to it
                this.multiCableFileName = fileName;
                // a file just read has no changes, whatever the grid reported while it was set up
                this.dataModified = false;
                LoadData(File.ReadAllText(fileName));
            }
            catch (Exception)
            {
                // bury exceptions
            }
        }

        /// <summary>
        /// Fills the grid from the text of a multi cable file. Lines without a comma are ignored;
        /// a section cable missing from the single list is still shown.
        /// </summary>
        public void LoadData(String sData)
        {
            this.dgvMultiCable.Rows.Clear();
            this.shownLengthUnit = SidekickDesktopSettings.DefaultLengthUnit;

            foreach (String line in sData.Split('\n'))
            {
                String sLine = line.Trim(new Char[] { '\r', '\n' });
                if (!sLine.Contains(","))
                {
                    continue;
                }

                String[] fields = sLine.Split(',');
                for (int i = 0; i < fields.Length; i++)
                {
                    fields[i] = fields[i].Trim();
                }

                String length = "";
                double value = 0;
                if (fields.Length > 2 && ParseNumber(fields[2], out value))
                {
                    LengthUnit unit = (fields.Length > 3 && fields[3].Equals(EnumDescription.GetDescription(LengthUnit.Mt), StringComparison.InvariantCultureIgnoreCase)) ? LengthUnit.Mt : LengthUnit.Ft;
                    value = SidekickDesktopSettings.ConvertFromLength(value, unit);
                    length = value.ToString("0.#", CultureInfo.InvariantCulture);
                }

                int rowIndex = this.dgvMultiCable.Rows.Add();
                this.dgvMultiCable.Rows[rowIndex].Cells[0].Value = fields[0];
                if (fields[1].Length > 0)
                {
                    AddCableChoice(fields[1]);
                    this.dgvMultiCable.Rows[rowIndex].Cells[1].Value = fields[1];
                }
                this.dgvMultiCable.Rows[rowIndex].Cells[2].Value = length;
                // the unrounded length, which a change of the length unit converts
                this.dgvMultiCable.Rows[rowIndex].Cells[2].Tag = value;
            }
        }

        public void SaveMultiCable()
        {
            try
            {
                // make sure any edits are saved
                this.dgvMultiCable.EndEdit();

                // nothing to write for a list without a file or shown read-only
                if (String.IsNullOrEmpty(multiCableFileName) || this.dgvMultiCable.ReadOnly)
                {
                    return;
                }

                StringBuilder sb = new StringBuilder();
                String unit = EnumDescription.GetDescription(this.shownLengthUnit);
                // rows with an empty cell are not saved
                foreach (DataGridViewRow row in this.dgvMultiCable.Rows)
                {
                    if (row.IsNewRow)
                    {
                        continue;
                    }

                    String name = CellText(row.Cells[0]);
                    String cable = CellText(row.Cells[1]);
                    double length;
                    if (name.Length == 0 || cable.Length == 0 || !ParseNumber(CellText(row.Cells[2]), out length))
                    {
                        continue;
                    }

                    sb.AppendLine(name + "," + cable + "," + length.ToString(CultureInfo.InvariantCulture) + "," + unit);
                }

                File.WriteAllText(multiCableFileName, sb.ToString());

                // cleared only after the file has been written
                dataModified = false;
            }
            catch (Exception)
            {
                // bury exceptions
            }
        }

        private void AddCableChoice(String cable)
        {
            if (!this.colCable.Items.Contains(cable))
            {
                this.colCable.Items.Add(cable);
            }
        }

        private static String CellText(DataGridViewCell cell)
        {
            // commas would split the field when the file is read back
            return (cell.EditedFormattedValue == null) ? "" : cell.EditedFormattedValue.ToString().Replace(",", "").Trim();
        }

        /// <summary>
        /// "20,5" and "20.5" both read as 20.5, whatever the system locale.
        /// </summary>
        private static bool ParseNumber(String text, out double value)
        {
            return Double.TryParse(text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private void dgvMultiCable_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            this.dataModified = true;
            editingCell = true;
        }

        private void dgvMultiCable_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            editingCell = false;
        }

        private void dgvMultiCable_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            this.dataModified = true;
        }

        private void dgvMultiCable_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // a section length must be a positive number
            double length;
            if (e.ColumnIndex == 2 && editingCell && e.FormattedValue.ToString().Length > 0 &&
                (!ParseNumber(e.FormattedValue.ToString(), out length) || length <= 0))
            {
                MessageBox.Show(StringManager.GetString("IDS_SD_INVALID") + ": " + e.FormattedValue.ToString(),
                                this.colLength.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }
    }
}
