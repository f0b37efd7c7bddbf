/*
 * Shows and edits a list of TDR cables (description, gauge, velocity of propagation) in a grid on
 * a form that is hosted inside another control. LoadTdrCable or LoadData fills the grid, keeping
 * only lines with all three fields non-empty. VOP is stored in PercentC and shown in the default
 * Vp unit, and the last loaded cable is moved out of the grid into CustomGauge/CustomVOP.
 * SaveTdrCable writes the grid rows back to the file remembered by LoadTdrCable and then appends
 * that custom cable as the final line. Editing and row deletion set the modified flag, which
 * loading a file and saving clear. TdrCableEntry splits one line into its three text fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace FentaTra
{
    public partial class frmTdrCable : Form
    {
        /// <summary>
        /// Set only by LoadTdrCable, and only when the file exists. While it is null, SaveTdrCable
        /// writes nothing.
        /// </summary>
        private string tdrCableFileName;
        private bool dataModified = false;
        /// <summary>
        /// The custom cable values that SaveTdrCable writes if no load has replaced them.
        /// </summary>
        private string customGauge = "24-Gauge";
        private string customVOP = SidekickDesktopSettings.ConvertFromVpStr(0.7, VpUnit.PercentC);

        public frmTdrCable()
        {
            InitializeComponent();
            // A non-top-level form can be added to another control's Controls. Filling the parent
            // sizes the form to the host.
            TopLevel = false;
            Dock = DockStyle.Fill;
        }

        public void EnableAllControls(bool state)
        {
            // Only blocks editing in the grid. The form and grid stay visible.
            dgvTdrCable.ReadOnly = !state;
        }
        private void InitializeStrings()
        {
            lblHdr.Text = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_TDR_CABLE");
            colDesc.HeaderText = StringManager.GetString("IDS_SD_DESCRIPTION");
            colGauge.HeaderText = StringManager.GetString("IDS_SD_GAUGE");
            // The header names the current default Vp unit, so it is rebuilt each time the form
            // becomes visible.
            colVOP.HeaderText = StringManager.GetString("IDS_VP") + " (" + SidekickDesktopSettings.GetDefaultVpUnit() + ")";

            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            VpUnit unit = SidekickDesktopSettings.DefaultVpUnit;
            if (unit == VpUnit.PercentC)
            {
                // PercentC values are fractions, so they show three decimals, for example 0.700.
                // Other units show whole numbers.
                cellStyle.Format = "0.000";
            }
            else
            {
                cellStyle.Format = "0"; 
            }
            // Cells with no value display the default velocity of 0.7 PercentC, converted to the
            // current unit.
            cellStyle.NullValue = SidekickDesktopSettings.DisplayVp(SidekickDesktopSettings.ConvertFromVp(0.7, VpUnit.PercentC));
            colVOP.DefaultCellStyle = cellStyle;
        }

        /////////////////////////////////////////////////////////////////////
        //  Form Event Handler
        /////////////////////////////////////////////////////////////////////
        private void frmTdrCable_Load(object sender, EventArgs e)
        {
            InitializeStrings();
        }
        private void frmTdrCable_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            { // update strings if needed
                // Because strings and formats are rebuilt here, a language or unit change made
                // while the form was hidden shows up when it is displayed again.
                InitializeStrings();

                // update VP format/unit if needed
                for (int i=0; i<dgvTdrCable.Rows.Count; i++)
                {
                    if (dgvTdrCable.Rows[i].Cells[2].Value != null && dgvTdrCable.Rows[i].Cells[2].Value.ToString().Length > 0)
                    {
                        // Each non-empty VOP cell is passed through ConvertFromVpStr with
                        // DefaultVpUnitPrev, so the shown values follow a change of default unit.
                        // The cell text is parsed with the current culture.
                        dgvTdrCable.Rows[i].Cells[2].Value = SidekickDesktopSettings.ConvertFromVpStr(Convert.ToDouble(dgvTdrCable.Rows[i].Cells[2].Value.ToString()), SidekickDesktopSettings.DefaultVpUnitPrev);
                    }
                }
                
                Invalidate();
            }
        }

        /// <summary>
        /// Parses the same line format as LoadTdrCable, but from a string. It splits on '\n' and
        /// strips any '\r', so both LF and CRLF line endings work.
        /// </summary>
        public void LoadData( string sData )
        {
            dgvTdrCable.Rows.Clear();
            String[] tmparray = sData.Split( '\n' );
            foreach(string row in tmparray)
            {
                String sRow = row.Trim(new char[] { '\r', '\n' });

                // Lines without a comma cannot hold all three fields and are skipped before
                // parsing.
                if (sRow.Contains(","))
                {
                    TdrCableEntry entry = new TdrCableEntry(sRow);
                    // A row is added only when all three fields are non-empty. For example, "Cable
                    // A,24-Gauge" has no VOP and is dropped.
                    if (entry.Description != null && entry.Gauge != null && entry.VOP != null && entry.Description != "" && entry.Gauge != "" && entry.VOP != "")
                    {
                        int newrow = dgvTdrCable.Rows.Add();
                        dgvTdrCable.Rows[newrow].Cells[0].Value = entry.Description;
                        dgvTdrCable.Rows[newrow].Cells[1].Value = entry.Gauge;
                        dgvTdrCable.Rows[newrow].Cells[2].Value = SidekickDesktopSettings.ConvertFromVpStr(entry.VOP, VpUnit.PercentC);
                    }
                }
            }
            if (dgvTdrCable.Rows.Count > 1)
            {
                // The last data row is the reserved custom cable that SaveTdrCable appends. It is
                // taken into CustomGauge/CustomVOP and removed from the grid. The -2 assumes the
                // grid's trailing new-entry row is the last row.
                int customRow = dgvTdrCable.Rows.Count - 2;
                CustomGauge = dgvTdrCable.Rows[customRow].Cells[1].Value.ToString();
                CustomVOP = dgvTdrCable.Rows[customRow].Cells[2].Value.ToString();
                dgvTdrCable.Rows.RemoveAt(customRow);
            }
        }

        /// <summary>
        /// The grid and file name are cleared first, so a missing file leaves an empty grid and
        /// turns SaveTdrCable into a no-op.
        /// </summary>
        public void LoadTdrCable(string fileName)
        {
            try
            {
                dgvTdrCable.Rows.Clear();
                tdrCableFileName = null;

                FileInfo fi1 = new FileInfo(fileName);
                if (!fi1.Exists)
                {   // file doesn't exist yet
                    return;
                }
                tdrCableFileName = fileName;
                // a file just read has no changes, whatever the grid reported while it was set up
                dataModified = false;

                FileStream fsFile = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                // Assign the FileStream object to the StreamReader
                StreamReader readFile= new StreamReader(fsFile);
                if( readFile == null)
                {
                    return;
                }

                // Loop through the file
                while      (!readFile.EndOfStream)
                {
                    // Read the next line
                    string line1 = readFile.ReadLine();
                    // Unlike LoadData, lines without a comma are not filtered first. They still
                    // fail the three-field check below.
                    TdrCableEntry entry = new TdrCableEntry(line1);
                    if (entry.Description != null && entry.Gauge != null && entry.VOP != null && entry.Description != "" && entry.Gauge != "" && entry.VOP != "")
                    {
                        int newrow = dgvTdrCable.Rows.Add();
                        dgvTdrCable.Rows[newrow].Cells[0].Value = entry.Description;
                        dgvTdrCable.Rows[newrow].Cells[1].Value = entry.Gauge;
                        dgvTdrCable.Rows[newrow].Cells[2].Value = SidekickDesktopSettings.ConvertFromVpStr(entry.VOP, VpUnit.PercentC);
                    }
                }
                // Any exception raised in the try block is swallowed by the empty catch. Rows
                // added before it stay in the grid.
                if (dgvTdrCable.Rows.Count > 1)
                {
                    int customRow = dgvTdrCable.Rows.Count - 2;
                    CustomGauge = dgvTdrCable.Rows[customRow].Cells[1].Value.ToString();
                    CustomVOP = dgvTdrCable.Rows[customRow].Cells[2].Value.ToString();
                    dgvTdrCable.Rows.RemoveAt(customRow);
                }
                readFile.Close();
                fsFile.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes one line per grid row that has all three fields. VOP is converted back to
        /// PercentC, and any ',' is replaced with '.' so a culture's decimal comma cannot add an
        /// extra field.
        /// </summary>
        public void SaveTdrCable()
        {
            try
            {
                // Commits any in-progress cell edit so the value being typed is included in the
                // save; while its cell refuses the value, nothing is saved.
                if (!dgvTdrCable.EndEdit())
                    return;

                if (tdrCableFileName == null || tdrCableFileName.Length == 0)
                {   // file doesn't exist yet
                    return;
                }

                // FileMode.Create truncates the existing file, so rows that fail the checks below
                // are lost from it.
                FileStream writeFs = new FileStream(tdrCableFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                StreamWriter writeFile = new StreamWriter(writeFs );
                if( writeFile == null)
                {
                    return;
                }

                int rowCount = dgvTdrCable.Rows.Count;
                // The count includes the grid's new-entry row. Its empty cells fail the check
                // below, so it is not written.
                for (int i = 0; i < rowCount; i++)
                {
                    string tmpDesc = null;
                    string tmpGauge = null;
                    string tmpVOP = null;
                    if (dgvTdrCable.Rows[i].Cells[0].EditedFormattedValue != null)
                    {
                        tmpDesc = dgvTdrCable.Rows[i].Cells[0].EditedFormattedValue.ToString();
                    }
                    if (dgvTdrCable.Rows[i].Cells[1].EditedFormattedValue != null)
                    {
                        tmpGauge = dgvTdrCable.Rows[i].Cells[1].EditedFormattedValue.ToString();
                    }
                    // The 'as string' cast yields null for a value that is not a string, and such
                    // a row is then skipped.
                    if (!string.IsNullOrEmpty(dgvTdrCable.Rows[i].Cells[2].EditedFormattedValue as string))
                    {
                        tmpVOP = SidekickDesktopSettings.ConvertToVpStr(dgvTdrCable.Rows[i].Cells[2].EditedFormattedValue.ToString(), VpUnit.PercentC).Replace( ",", "." );
                    }

                    if (tmpDesc != null && tmpGauge != null && tmpVOP != null && tmpDesc != "" && tmpGauge != "" && tmpVOP != "")
                    {
                        string row = string.Format("{0},{1},{2}", tmpDesc, tmpGauge, tmpVOP);
                        writeFile.WriteLine(row);
                    }
                }
                // Always written, even when the grid is empty. LoadTdrCable later takes this last
                // line back into CustomGauge/CustomVOP.
                string represervedRow = string.Format("Custom Cable,{0},{1}", customGauge, SidekickDesktopSettings.ConvertToVpStr(customVOP, VpUnit.PercentC).Replace( ",", "." ));
                writeFile.WriteLine(represervedRow);

                writeFile.Close();
                writeFs.Close();
                // Reached only after a complete write. If writing throws, the modified flag stays
                // set.
                dataModified = false;
            }
            catch (Exception)
            {
            }
        }

        private void dgvTdrCable_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Starting an edit counts as a change even if the value ends up the same.
            dataModified = true;
        }

        public bool CableListModified
        {
            get { return dataModified; }
            set { dataModified = value; }
        }

        public String CustomGauge
        {
            get { return customGauge; }
            set { customGauge = value; }
        }

        public String CustomVOP
        {
            get { return customVOP; }
            set { customVOP = value; }
        }

        private void dgvTdrCable_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Clears any earlier error, so the row shows only the result of this validation.
            dgvTdrCable.Rows[e.RowIndex].ErrorText = "";

            // The new-entry row is not validated, so leaving it empty does not block the grid.
            if (dgvTdrCable.Rows[e.RowIndex].IsNewRow) { return; }

            // A comma separates the fields in the file, so the description and gauge may not hold one.
            if (e.ColumnIndex < 2 && e.FormattedValue.ToString().Contains(","))
            {
                e.Cancel = true;
                dgvTdrCable.Rows[e.RowIndex].ErrorText = "A comma cannot be used here.";
            }

            if (e.ColumnIndex == 2)
            {
                float vop;
                bool tmpIsValid = float.TryParse(e.FormattedValue.ToString(), out vop);
                // The value is parsed with the current culture and must lie between 0.1 and 0.99
                // PercentC, both converted to the current unit. Cancelling keeps focus in the
                // cell, which also makes EndEdit in SaveTdrCable fail.
                if (!tmpIsValid || vop < SidekickDesktopSettings.ConvertFromVp(0.1, VpUnit.PercentC) || vop > SidekickDesktopSettings.ConvertFromVp( 0.99, VpUnit.PercentC ) )
                {
                    e.Cancel = true;
                    dgvTdrCable.Rows[e.RowIndex].ErrorText = StringManager.GetString("IDS_SD_VALID_VALUES") + ": " + SidekickDesktopSettings.ConvertFromVpStr(0.1, VpUnit.PercentC) + " - " + SidekickDesktopSettings.ConvertFromVpStr(0.99, VpUnit.PercentC);
                }
            }
        }

        private void dgvTdrCable_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            dataModified = true;
        }
   } // public partial class frmTdrCable : Form


    /////////////////////////////////////////////////////////////////////
    //
    //  Class: TdrCableEntry
    //
    /////////////////////////////////////////////////////////////////////
    public class TdrCableEntry
    {
        private string description;
        private string gauge;
        private string vop;

        /// <summary>
        /// The three fields are taken by position and are not trimmed. Extra fields are ignored and
        /// missing ones stay null, so "A,B" leaves VOP null.
        /// </summary>
        public TdrCableEntry(String data)
        {
            char[] splitChar = { ',' };
            string[] tmparray;

            tmparray = data.Split(splitChar);
            if (tmparray != null && tmparray.Length > 0)
            {
                description = tmparray[0];
                if (tmparray.Length > 1)
                {   // gauge
                    gauge = tmparray[1];
                }
                if (tmparray.Length > 2)
                {   // vop
                    vop = tmparray[2];
                }
            }
        }

        /// <summary>
        /// The float is formatted with the current culture and commas are turned into dots. For
        /// example, "0,7" becomes "0.7", matching the file format.
        /// </summary>
        public TdrCableEntry(String tmpDesc, String tmpGauge, float tmpVOP)
        {
            description = tmpDesc;
            gauge = tmpGauge;
            vop = tmpVOP.ToString().Replace(",", ".");
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Gauge
        {
            get { return gauge; }
            set { gauge = value; }
        }

        public string VOP
        {
            get { return vop; }
            set { vop = value; }
        }
    } // class TdrCableEntry
} // namespace FentaTra
