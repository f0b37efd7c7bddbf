/*
 * Shows and edits a list of single-cable entries in a grid that is embedded in another window, and
 * writes the list back to a comma-separated text file. LoadSingleCable or LoadData parses each
 * line into a SingleCableEntry and fills one grid row, converting resistivity, temperature,
 * coefficient and Vp into the units currently chosen for display. SaveSingleCable reverses this:
 * it writes each complete row in the current units, using the file name remembered by the last
 * LoadSingleCable. Changing the resistivity unit or the temperature or Vp settings re-expresses
 * the values already in the grid. TDR and RFL selections are mirrored as bits in a hidden flags
 * column, and those bits are what get saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace FentaTra
{
    public partial class frmSingleCable : Form
    {
        /// <summary>
        /// Set only when LoadSingleCable finds an existing file; while it is null, SaveSingleCable
        /// writes nothing.
        /// </summary>
        private String singleCableFileName = null;
        /// <summary>
        /// The unit of the values in column 3. It is read as an index of cbResistivityUnit, so the
        /// enum order must match the order of the combo box items.
        /// </summary>
        private ResistivityUnit DefaultResistivityUnit;

        /// <summary>
        /// Sets up the combo lists and makes the form a fill-docked child instead of a top-level
        /// window, so it can be placed inside another container.
        /// </summary>
        public frmSingleCable()
        {
            InitializeComponent();

            this.colMaterial.Items.Clear();
            // The material column offers exactly these four descriptions, and LoadData writes the
            // same description text into column 2, so loaded values match an item.
            this.colMaterial.Items.AddRange(new object[] { EnumDescription.GetDescription(CableMaterial.Copper_Cu),
                                                           EnumDescription.GetDescription(CableMaterial.Aluminum_Al),
                                                           EnumDescription.GetDescription(CableMaterial.Silver_Ag),
                                                           EnumDescription.GetDescription(CableMaterial.Gold_Au) });
            this.colMaterial.MaxDropDownItems = 4;

            // set default flag as 0
            colFlag.DefaultCellStyle.NullValue = 0;

            this.cbResistivityUnit.Items.Clear();
            this.cbResistivityUnit.Items.AddRange(new object[] { "Ω/Kft", "Ω/Km", "ft/Ω", "m/Ω" });
            this.cbResistivityUnit.MaxDropDownItems = 4;
            // The field has not been assigned yet, so this selects the item at the enum's default
            // value. Because the handler is already attached, it fires here on an empty grid and
            // simply stores that unit.
            this.cbResistivityUnit.SelectedIndex = (int)DefaultResistivityUnit;

            this.TopLevel = false;
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Only the grid becomes read-only; the resistivity unit combo stays usable.
        /// </summary>
        public void EnableAllControls(bool state)
        {
            this.dgvSingleCable.ReadOnly = !state;
        }

        private void frmSingleCable_Load(object sender, EventArgs e)
        {
            this.InitializeStrings();
        }

        /// <summary>
        /// Runs each time the form is shown. It refreshes the header texts, which contain the
        /// current temperature and Vp units, and then converts the values already in the grid.
        /// </summary>
        private void frmSingleCable_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                InitializeStrings();

                // For columns 4 to 6 the value is treated as being in the previous temperature or
                // Vp unit and is converted using that unit. Commas become dots before an invariant
                // parse, so "20,5" is read as 20.5.
                for (int row = 0; row < this.dgvSingleCable.Rows.Count; row++)
                {
                    DataGridViewCell cell = dgvSingleCable.Rows[row].Cells[4];
                    if (cell.Value != null && cell.Value.ToString().Length > 0)
                    {
                        cell.Value = SidekickDesktopSettings.ConvertFromTemperature((double)Convert.ToDouble(cell.Value.ToString().Replace(",", "."), CultureInfo.InvariantCulture.NumberFormat), SidekickDesktopSettings.DefaultTempUnitPrev).ToString("0.#");
                    }

                    cell = dgvSingleCable.Rows[row].Cells[5];
                    if (cell.Value != null && cell.Value.ToString().Length > 0)
                    {
                        cell.Value = SidekickDesktopSettings.ConvertFromResistivityCoefficient((double)Convert.ToDouble(cell.Value.ToString().Replace(",", "."), CultureInfo.InvariantCulture.NumberFormat), SidekickDesktopSettings.DefaultTempUnitPrev).ToString("0.######");
                    }

                    cell = dgvSingleCable.Rows[row].Cells[6];
                    if (cell.Value != null && cell.Value.ToString().Length > 0)
                    {
                        cell.Value = SidekickDesktopSettings.ConvertFromVpStr((double)Convert.ToDouble(cell.Value.ToString().Replace(",", "."), CultureInfo.InvariantCulture.NumberFormat), SidekickDesktopSettings.DefaultVpUnitPrev);
                    }
                }

              
            }

        }

        /// <summary>
        /// Builds every visible caption from the string table. Temperature and Vp headers also show
        /// the current unit in brackets, which is why this runs again when the form becomes
        /// visible.
        /// </summary>
        private void InitializeStrings()
        {
            this.lblHdr.Text = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_CABLE_PROP");
            this.lblResistivityUnit.Text = StringManager.GetStringWithColon("IDS_SD_RESISTIVITY_UNIT");

            this.colDesc.HeaderText = StringManager.GetString("IDS_SD_DESCRIPTION");
            this.colGauge.HeaderText = StringManager.GetString("IDS_CABLE_CG");
            this.colMaterial.HeaderText = StringManager.GetString("IDS_SD_MATERIAL");
            this.colResistivity.HeaderText = StringManager.GetString("IDS_RESISTIVITY");
            this.colTemp.HeaderText = StringManager.GetString("IDS_TEMPERATURE") + " (" + SidekickDesktopSettings.GetDefaultTempUnit() + ")";
            this.colTempCoeff.HeaderText = StringManager.GetString("IDS_SD_TEMP_COEF");
            this.colVOP.HeaderText = StringManager.GetString("IDS_VP") + " (" + SidekickDesktopSettings.GetDefaultVpUnit() + ")";
            this.colTDRDefault.HeaderText = StringManager.GetString("IDS_SD_DEFAULT_TDR") + "?";
            this.colRFLDefault.HeaderText = StringManager.GetString("IDS_SD_DEFAULT_RFL") + "?";
            this.colFlag.HeaderText = StringManager.GetString("IDS_SD_FLAG");
        }

        /// <summary>
        /// Replaces the grid contents with entries parsed from text held in memory, in the same way
        /// as LoadSingleCable does from a file. Lines without a comma, including blank ones, are
        /// skipped.
        /// </summary>
        public void LoadData(String sData)
        {
            this.dgvSingleCable.Rows.Clear();

            String[] sLines = sData.Split('\n');
            foreach (String line in sLines)
            {
                // Removes a trailing carriage return left by Windows line endings after splitting
                // on '\n'.
                String sLine = line.Trim(new Char[] { '\r', '\n' });
                if (sLine.Contains(","))
                {
                    SingleCableEntry entry = new SingleCableEntry(sLine);

                    // add row
                    int rowIndex = this.dgvSingleCable.Rows.Add();

                    // set values
                    this.dgvSingleCable.Rows[rowIndex].Cells[0].Value = entry.CableName;
                    // Columns 0 to 9 hold name, diameter, material, resistivity, temperature,
                    // coefficient, Vp, TDR check, RFL check and hidden flags. SaveSingleCable
                    // reads them back by these same indices.
                    this.dgvSingleCable.Rows[rowIndex].Cells[1].Value = entry.CableDia;
                    this.dgvSingleCable.Rows[rowIndex].Cells[2].Value = EnumDescription.GetDescription(entry.CableMaterial);
                    // Stored resistivity is converted into the unit chosen in the combo box and
                    // kept as text with up to three decimals.
                    this.dgvSingleCable.Rows[rowIndex].Cells[3].Value = entry.ConvertCableResistivity(DefaultResistivityUnit).ToString("0.###");
                    this.dgvSingleCable.Rows[rowIndex].Cells[4].Value = SidekickDesktopSettings.ConvertFromTemperature((double)entry.CableResistivityTemp, entry.CableResistivityTempUnit).ToString("0.#");
                    this.dgvSingleCable.Rows[rowIndex].Cells[5].Value = SidekickDesktopSettings.ConvertFromResistivityCoefficient((double)entry.CableResistivityCoefficient, entry.CableResistivityTempUnit).ToString("0.######");
                    // Temperature and coefficient are converted from the entry's own temperature
                    // unit, and Vp from its own Vp unit, so files written with other settings
                    // still show in the current units.
                    this.dgvSingleCable.Rows[rowIndex].Cells[6].Value = (SidekickDesktopSettings.ConvertFromVpStr((double)entry.CableVp, entry.CableVpUnit));
                    this.dgvSingleCable.Rows[rowIndex].Cells[7].Value = entry.IsTdrSelected();
                    this.dgvSingleCable.Rows[rowIndex].Cells[8].Value = entry.IsRflSelected();
                    this.dgvSingleCable.Rows[rowIndex].Cells[9].Value = entry.CableSelectionFlag;
                }
            }
        }

        /// <summary>
        /// Clears the grid and the remembered file name before anything else. If the file is
        /// missing, the grid stays empty and later saves do nothing.
        /// </summary>
        public void LoadSingleCable(String fileName)
        {
            try
            {
                this.dgvSingleCable.Rows.Clear();
                this.singleCableFileName = null;

                FileInfo file = new FileInfo(fileName);
                if (!file.Exists)
                {
                    return; // file doesn't exist yet
                }

                // The name is remembered before reading, so it stays set even if parsing then
                // fails part-way.
                this.singleCableFileName = fileName;

                FileStream fs = new FileStream(fileName, FileMode.Open, System.IO.FileAccess.Read);
                StreamReader reader = new StreamReader(fs);
                if (reader != null)
                {
                    while (!reader.EndOfStream)
                    {
                        String line = reader.ReadLine();
                        String trimmedLine = line.Trim(new Char[] { '\r', '\n' });
                        // Only lines containing a comma are treated as entries; each one fills a
                        // row in the same column layout as LoadData.
                        if (trimmedLine.Contains(","))
                        {
                            SingleCableEntry entry = new SingleCableEntry(trimmedLine);

                            // add row
                            int rowIndex = this.dgvSingleCable.Rows.Add();

                            // set values
                            this.dgvSingleCable.Rows[rowIndex].Cells[0].Value = entry.CableName;
                            this.dgvSingleCable.Rows[rowIndex].Cells[1].Value = entry.CableDia;
                            this.dgvSingleCable.Rows[rowIndex].Cells[2].Value = EnumDescription.GetDescription(entry.CableMaterial);
                            this.dgvSingleCable.Rows[rowIndex].Cells[3].Value = entry.ConvertCableResistivity(DefaultResistivityUnit).ToString("0.###");
                            this.dgvSingleCable.Rows[rowIndex].Cells[4].Value = SidekickDesktopSettings.ConvertFromTemperature((double)entry.CableResistivityTemp, entry.CableResistivityTempUnit).ToString("0.#");
                            this.dgvSingleCable.Rows[rowIndex].Cells[5].Value = SidekickDesktopSettings.ConvertFromResistivityCoefficient((double)entry.CableResistivityCoefficient, entry.CableResistivityTempUnit).ToString("0.######");
                            this.dgvSingleCable.Rows[rowIndex].Cells[6].Value = (SidekickDesktopSettings.ConvertFromVpStr((double)entry.CableVp, entry.CableVpUnit));
                            this.dgvSingleCable.Rows[rowIndex].Cells[7].Value = entry.IsTdrSelected();
                            this.dgvSingleCable.Rows[rowIndex].Cells[8].Value = entry.IsRflSelected();
                            this.dgvSingleCable.Rows[rowIndex].Cells[9].Value = entry.CableSelectionFlag;
                        }
                    }

                    reader.Close();
                    fs.Close();
                }
            }
            catch (Exception)
            {
                // bury exceptions
            }
        }

        /// <summary>
        /// Rebuilds the whole file from the grid. A row is written only if its first seven columns
        /// all have text, so partly filled rows and the empty new-row line are dropped.
        /// </summary>
        public void SaveSingleCable()
        {
            try
            {
                // make sure any edits are saved; while a cell refuses its value, nothing is saved
                if (!this.dgvSingleCable.EndEdit())
                    return;

                // Nothing is written unless LoadSingleCable has found an existing file.
                if (singleCableFileName == null || singleCableFileName.Length == 0)
                {
                    return;
                }

                // The rows that pass the checks below are gathered in memory first and then fully
                // replace the stored list in a single write.
                StringWriter writer = new StringWriter();
                if (writer != null)
                {
                    // load each row and verify each column
                    int rowCount = this.dgvSingleCable.Rows.Count;
                    for (int row = 0; row < rowCount; row++)
                    {
                        // EditedFormattedValue is the text as the grid displays it. A null or
                        // empty value in any required column skips the whole row.
                        if (dgvSingleCable.Rows[row].Cells[0].EditedFormattedValue == null)
                        {
                            continue;
                        }
                        String sCableCommonName = dgvSingleCable.Rows[row].Cells[0].EditedFormattedValue.ToString();
                        if (sCableCommonName.Length == 0)
                        {
                            continue;
                        }

                        if (dgvSingleCable.Rows[row].Cells[1].EditedFormattedValue == null)
                        {
                            continue;
                        }
                        String sCableDia = dgvSingleCable.Rows[row].Cells[1].EditedFormattedValue.ToString();
                        if (sCableDia.Length == 0)
                        {
                            continue;
                        }

                        if (dgvSingleCable.Rows[row].Cells[2].EditedFormattedValue == null)
                        {
                            continue;
                        }
                        String sCableMaterial = dgvSingleCable.Rows[row].Cells[2].EditedFormattedValue.ToString();
                        if (sCableMaterial.Length == 0)
                        {
                            continue;
                        }

                        if (dgvSingleCable.Rows[row].Cells[3].EditedFormattedValue == null)
                        {
                            continue;
                        }
                        // Commas are turned into dots so the file always uses a dot as the decimal
                        // mark; this also keeps the comma free to separate fields.
                        String sCableResistivity = dgvSingleCable.Rows[row].Cells[3].EditedFormattedValue.ToString().Replace(",", ".");
                        if (sCableResistivity.Length == 0)
                        {
                            continue;
                        }
                        // Resistivity is written in the unit currently selected, together with
                        // that unit's description, so the line names its own unit when it is read
                        // back.
                        String sCableResistivityUnit = EnumDescription.GetDescription(DefaultResistivityUnit);

                        if (dgvSingleCable.Rows[row].Cells[4].EditedFormattedValue == null)
                        {
                            continue;
                        }
                        String sCableResistivityTemp = dgvSingleCable.Rows[row].Cells[4].EditedFormattedValue.ToString().Replace(",", ".");
                        if (sCableResistivityTemp.Length == 0)
                        {
                            continue;
                        }
                        // Temperature and coefficient are both written in the current default
                        // temperature unit, and Vp in the current Vp unit.
                        String sCableResistivityTempUnit = EnumDescription.GetDescription(SidekickDesktopSettings.DefaultTempUnit);

                        if (dgvSingleCable.Rows[row].Cells[5].EditedFormattedValue == null)
                        {
                            continue;
                        }
                        String sCableResistivityCoef = dgvSingleCable.Rows[row].Cells[5].EditedFormattedValue.ToString().Replace(",", ".");
                        if (sCableResistivityCoef.Length == 0)
                        {
                            continue;
                        }

                        if (dgvSingleCable.Rows[row].Cells[6].EditedFormattedValue == null)
                        {
                            continue;
                        }
                        String sCableVp = dgvSingleCable.Rows[row].Cells[6].EditedFormattedValue.ToString().Replace(",", ".");
                        if (sCableVp.Length == 0)
                        {
                            continue;
                        }
                        String sCableVpUnit = SidekickDesktopSettings.GetDefaultVpUnit();

                        // The TDR and RFL check boxes are not written. Their state survives only
                        // through the select bits in this flags value.
                        int flags = (dgvSingleCable.Rows[row].Cells[9].Value == null) ? 0 : (int)dgvSingleCable.Rows[row].Cells[9].Value; // get cell 9 (hidden flags) and don't lose any custom values

                        // A row produces
                        // name,dia,material,resistivity,unit,temp,tempunit,coef,vp,vpunit, and a
                        // flags field is added only when flags is above 0. With flags 0 the line
                        // has ten fields.
                        String sCableLine = sCableCommonName + "," +
                                            sCableDia + "," +
                                            sCableMaterial + "," +
                                            sCableResistivity + "," +
                                            sCableResistivityUnit + "," +
                                            sCableResistivityTemp + "," +
                                            sCableResistivityTempUnit + "," +
                                            sCableResistivityCoef + "," +
                                            sCableVp + "," +
                                            sCableVpUnit +
                                            ((flags > 0) ? "," + flags.ToString(): "");

                        writer.WriteLine(sCableLine);
                    }

                    // Replaces the file in one call, and the modified mark is cleared only when
                    // this succeeds.
                    File.WriteAllText(singleCableFileName, writer.ToString());
                    writer.Close();

                    dataModified = false;
                }
            }
            catch (Exception)
            {
                // bury exceptions
            }
        }

        /// <summary>
        /// Converts every resistivity cell from the old unit to the newly chosen one. The old unit
        /// is captured first because the field is overwritten on the next line.
        /// </summary>
        private void cbResistivityUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            ResistivityUnit PreviousResistivityUnit = this.DefaultResistivityUnit;
            this.DefaultResistivityUnit = (ResistivityUnit)this.cbResistivityUnit.SelectedIndex;

            for (int row = 0; row < this.dgvSingleCable.Rows.Count; row++)
            {
                DataGridViewCell cell = dgvSingleCable.Rows[row].Cells[3];
                if (cell.Value != null && cell.Value.ToString().Length > 0)
                {
                    // Each conversion rounds to three decimals, so switching units back and forth
                    // passes the value through this rounding each time.
                    cell.Value = SingleCableEntry.ConvertCableResistivity((float)Convert.ToDouble(cell.Value.ToString().Replace(",", "."), CultureInfo.InvariantCulture.NumberFormat), PreviousResistivityUnit, this.DefaultResistivityUnit).ToString("0.###");
                }
            }
        }

        /// <summary>
        /// Marks the list as changed and tells CellValidating that the user is really editing, so
        /// the Vp range check does not run when the focus merely passes through a cell.
        /// </summary>
        private void dgvSingleCable_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            this.dataModified = true;
            editingCell = true;
        }

        /// <summary>
        /// Lets the host read whether the grid was edited since the last save, and reset that mark.
        /// </summary>
        public Boolean CableListModified
        {
            get {  return dataModified; }
            set {  dataModified = value; }
        }

        private Boolean dataModified;
        private Boolean editingCell;

        /// <summary>
        /// The TDR and RFL columns are read-only, so clicking a check box does not toggle it; this
        /// handler sets the values itself. A click makes the clicked row the only selected one in
        /// that column.
        /// </summary>
        private void dgvSingleCable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // only one can be selected!
            if (e.ColumnIndex == 7 || e.ColumnIndex == 8)
            {
                // The last row is left out because it is the grid's empty new-row line.
                int rowCount = this.dgvSingleCable.Rows.Count - 1;
                for (int row = 0; row < rowCount; row++)
                {
                    this.dgvSingleCable.Rows[row].Cells[e.ColumnIndex].Value = false;

                    int cellValue = (this.dgvSingleCable.Rows[row].Cells[9].Value != null) ? (int)this.dgvSingleCable.Rows[row].Cells[9].Value : 0;
                    // Clears only the matching select bit and keeps any other flag bits. For
                    // example, if flags holds both select bits and TDR is clicked elsewhere, only
                    // the TDR bit is removed.
                    this.dgvSingleCable.Rows[row].Cells[9].Value = cellValue & ((e.ColumnIndex == 7) ? ~SingleCableEntry.flagSelectTDR : ~SingleCableEntry.flagSelectRFL);
                }

                this.dgvSingleCable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = true;
                // Reads cell 9 as an int, treating an empty cell (a row added in the grid) as 0.
                this.dgvSingleCable.Rows[e.RowIndex].Cells[9].Value = ((this.dgvSingleCable.Rows[e.RowIndex].Cells[9].Value != null) ? (int)this.dgvSingleCable.Rows[e.RowIndex].Cells[9].Value : 0) | ((e.ColumnIndex == 7) ? SingleCableEntry.flagSelectTDR : SingleCableEntry.flagSelectRFL);
            }
        }

        /// <summary>
        /// A row flagged as custom TDR cannot be deleted. If the deleted row held the TDR or RFL
        /// selection, the selection passes to the first row, or to the second row when the first
        /// row is the one being deleted.
        /// </summary>
        private void dgvSingleCable_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            int defaultRow = (e.Row.Index == 0) ? 1 : 0;
            int rowFlags = (this.dgvSingleCable.Rows[e.Row.Index].Cells[9].Value != null) ? (int)this.dgvSingleCable.Rows[e.Row.Index].Cells[9].Value : 0;

            if ((rowFlags & SingleCableEntry.flagCustomTDR) == SingleCableEntry.flagCustomTDR)
            {
                MessageBox.Show("Cannot delete TDR custom row");
                e.Cancel = true;
                return;
            }

            if ((rowFlags & SingleCableEntry.flagSelectTDR) == SingleCableEntry.flagSelectTDR)
            {
                this.dgvSingleCable.Rows[defaultRow].Cells[7].Value = true;
                this.dgvSingleCable.Rows[defaultRow].Cells[9].Value = (int)this.dgvSingleCable.Rows[defaultRow].Cells[9].Value | SingleCableEntry.flagSelectTDR;
            }

            if ((rowFlags & SingleCableEntry.flagSelectRFL) == SingleCableEntry.flagSelectRFL)
            {
                this.dgvSingleCable.Rows[defaultRow].Cells[8].Value = true;
                this.dgvSingleCable.Rows[defaultRow].Cells[9].Value = (int)this.dgvSingleCable.Rows[defaultRow].Cells[9].Value | SingleCableEntry.flagSelectRFL;
            }

            this.dataModified = true;
        }

        /// <summary>
        /// Parses with the current culture and shows a localized warning when the value is not a
        /// number or lies outside min to max.
        /// </summary>
        private Boolean ValidateRange(String titleBar, String input, Double min, Double max)
        {
            double result;
            if (!Double.TryParse(input, out result) || (result < min) || (result > max))
            {
                String otherStr = StringManager.GetString("IDS_CHOOSE_INT_RANGE");
                // Turns the printf-style markers of the resource string into .NET placeholders.
                // The marker after a literal backslash-n becomes the minimum and any other becomes
                // the maximum, so "from \n%d to %d" becomes "from {0} to {1}".
                otherStr = otherStr.Replace("\\n%d", "{0}");
                otherStr = otherStr.Replace("%d", "{1}");
                String str = String.Format(otherStr, min, max);
                MessageBox.Show(str, titleBar, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            return true;
        }

        private void dgvSingleCable_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // A comma separates the fields in the file, so the name and diameter may not hold one.
            dgvSingleCable.Rows[e.RowIndex].ErrorText = "";
            // Only the first two columns, name and diameter, are checked for commas. Cancelling
            // keeps the user in the cell until the comma is removed.
            if (e.ColumnIndex < 2 && e.FormattedValue.ToString().Contains(","))
            {
                e.Cancel = true;
                dgvSingleCable.Rows[e.RowIndex].ErrorText = "A comma cannot be used here.";
            }

            // validate vp
            if (e.ColumnIndex == 6 && editingCell)
            {
                // The allowed Vp range runs from 0.1 to 0.99 in the PercentC unit, converted into
                // the Vp unit used for display so that it matches what the user types.
                if (!ValidateRange(StringManager.GetString("IDS_CHNG_VP"),
                                   e.FormattedValue.ToString(),
                                   SidekickDesktopSettings.ConvertFromVp(0.1, VpUnit.PercentC),
                                   SidekickDesktopSettings.ConvertFromVp(0.99, VpUnit.PercentC)))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Clears the editing mark set in CellBeginEdit, so later validation passes over column 6
        /// without a warning until the next edit starts.
        /// </summary>
        private void dgvSingleCable_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // editing has finished, reset editingCell
            editingCell = false;
        }
    }
}
