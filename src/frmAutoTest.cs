/*
 * Displays one automated line-test record as an on-screen grid with two TDR trace plots, and
 * renders the same record as a printed report or a BMP file. PopulateAutoTest, or the form
 * becoming visible, runs three steps in order: InitializeStrings for localized text and the
 * pass/fail words, FillAutoTestDisplay for the measured values, and CalculateGraphAndLength for
 * the length rows and the plots. All three share curRecord, which is read throughout and written
 * back with the Vp and capacitances from the user panel. Printing and bitmap export redraw header,
 * summary and table with GDI+ through DrawHeader, DrawSummary, DrawDataGrid and FillGrid, and the
 * bitmap copies the trace panels directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FentaTra
{
    public partial class frmAutoTest : Form
    {
        private const float DATA_NA = -5000000.0f;
        /// <summary>
        /// Number of equal horizontal bands that DrawDataGrid divides the printed table into: the
        /// header takes the top band, the 31 data rows take the next 31, and the last band stays
        /// empty.
        /// </summary>
        const int rowCnt = 33;		// ** CHANGEME ** if adding rows to the grid.
        /// <summary>
        /// Width in pixels of the printed status column. Only the print layout in DrawDataGrid and
        /// DrawDataRow uses it.
        /// </summary>
        private const int col4Width = 100;
        /// <summary>
        /// Width of the printed value column. InitializeComponent also uses it as the width of the
        /// on-screen status column.
        /// </summary>
        private const int col3Width = 75;
        /// <summary>
        /// Width of the printed pair column. InitializeComponent also uses it as the width of the
        /// on-screen test-name column, and SaveAsBitmap uses it as the Y where the first trace
        /// panel starts.
        /// </summary>
        private const int col2Width = 150;

        AutoTestData[] arr = new AutoTestData[23];  // **** BT **** INCREMENT ARR BY 3 for BT

        // **** BT **** INCREMENT BY 2 for each set of logic added for BT traces
        private int TdrPlotShortIndex = -1;
        /// <summary>
        /// This field and the short-trace field above hold the values returned by AddData on each
        /// plot control. Both stay -1 until a trace has been plotted.
        /// </summary>
        private int TdrPlotLongIndex = -1;

        /// <summary>
        /// Page of the current print job that the next PrintPage call renders: 1 is the summary and
        /// table, 2 the short trace, 3 the long trace. It persists between calls and goes back to 1
        /// when the job's last page is done.
        /// </summary>
        int printPage = 1;
        /// <summary>
        /// The record on display. PopulateAutoTest stores the caller's own object here, so the Vp
        /// and capacitance values written by this form also change the caller's record.
        /// </summary>
        private AutoTestRecord curRecord = null;
        /// <summary>
        /// Localized pass, fail and marginal words loaded by InitializeStrings. Both StatusString
        /// overloads return these fields, so they must be loaded before any row is filled or
        /// printed.
        /// </summary>
        string passText;
        string failText;
        string marginalText;

        // The following indecies must be cleared and set every time the
        // tabular window of rows is cleared and recreated. See InitializeDataRows().
        int ACV_TR;
        int ACV_TG;
        int ACV_RG;
        int DCV_TR;
        int DCV_TG;
        int DCV_RG;
        int STRESS;
        int LKG_TR;
        int LKG_TR_R;
        int LKG_TG;
        int LKG_TG_R;
        int LKG_RG;
        int LKG_RG_R;
        int RES_TR;
        int RES_TG;
        int RES_RG;
        int LEN_TR;
        int LEN_TG;
        int LEN_RG;
        int LEN_CAPBAL;
        int CUR_TR;
        int CUR_TG;
        int CUR_RG;
        int LC;
        int LOSS;
        int PI;
        int NOISE;
        int LONGBAL;
        int IMPNOISE;
        int IMPNOISE_M;
        int BRIDGETAP;          // **** BT ****    NEW LIVE HERE

        /// <summary>
        /// InitializeComponent must run first so the grid exists before rows are added. With
        /// TopLevel false the form can be placed inside another container as a child control, and
        /// Dock Fill makes it fill that container.
        /// </summary>
        public frmAutoTest()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            TopLevel = false;

            InitializeDataRows();
        }

        private void frmAutoTest_Load(object sender, EventArgs e)
        {
            // The localized labels are set as soon as the form loads, even before any record is
            // given.
            InitializeStrings();

            // The grid has no scrollbars, so it grows to show every row at 24 pixels each. With 31
            // rows that is 744, which reaches the 700 threshold, so the designer height of 710
            // becomes 744; below 700 the designer height stays.
            int rc = dataGridView1.RowCount;
            int gh = rc * 24;
            if (gh >= 700) {
                dataGridView1.Height = gh;
            }

        }

        /// <summary>
        /// Each time the form is shown again, this handler reruns the whole refresh. Strings come
        /// first so the pass and fail words exist, then values, then lengths and plots.
        /// FillAutoTestDisplay derives Vp from the record again, so a Vp typed in the user panel is
        /// replaced.
        /// </summary>
        private void frmAutoTest_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible) {
                // No need to repopulate if we are made invisible.
                InitializeStrings();
                FillAutoTestDisplay();
                CalculateGraphAndLength();
            }
        }

        /// <summary>
        /// Appends one row per measurement and keeps each row's index in the matching field. The
        /// constructor calls it once; a second call would append another 31 rows and point the
        /// fields at the new ones.
        /// </summary>
        void InitializeDataRows()
        {
            // THIS HAS TO BE DYNAMIC, BECAUSE WHEN WE CHANGE THE STRINGS, WE ALSO HAVE TO NUKE AND REINITED THE GRID.
            // THE ROW INDEXES BELOW MUST BE CLEARED AND SET HERE EVERY TIME THE GRID IS CLEARED AND RECREATED.
            ACV_TR = dataGridView1.Rows.Add();
            // The grid starts empty and does not allow user-added rows, so ACV_TR above receives 0
            // and each following field receives the next number in this order, up to 30 for
            // BRIDGETAP. InitializeStrings writes labels to these positions by literal index, so
            // both methods must be changed together.
            ACV_TG = dataGridView1.Rows.Add();
            ACV_RG = dataGridView1.Rows.Add();
            DCV_TR = dataGridView1.Rows.Add();
            DCV_TG = dataGridView1.Rows.Add();
            DCV_RG = dataGridView1.Rows.Add();
            STRESS = dataGridView1.Rows.Add();
            LKG_TR = dataGridView1.Rows.Add();
            LKG_TR_R = dataGridView1.Rows.Add();
            LKG_TG = dataGridView1.Rows.Add();
            LKG_TG_R = dataGridView1.Rows.Add();
            LKG_RG = dataGridView1.Rows.Add();
            LKG_RG_R = dataGridView1.Rows.Add();
            RES_TR = dataGridView1.Rows.Add();
            RES_TG = dataGridView1.Rows.Add();
            RES_RG = dataGridView1.Rows.Add();
            LEN_TR = dataGridView1.Rows.Add();
            LEN_TG = dataGridView1.Rows.Add();
            LEN_RG = dataGridView1.Rows.Add();
            LEN_CAPBAL = dataGridView1.Rows.Add();
            CUR_TR = dataGridView1.Rows.Add();
            CUR_TG = dataGridView1.Rows.Add();
            CUR_RG = dataGridView1.Rows.Add();
            LC = dataGridView1.Rows.Add();
            LOSS = dataGridView1.Rows.Add();
            PI = dataGridView1.Rows.Add();
            NOISE = dataGridView1.Rows.Add();
            LONGBAL = dataGridView1.Rows.Add();
            IMPNOISE = dataGridView1.Rows.Add();
            IMPNOISE_M = dataGridView1.Rows.Add();
            BRIDGETAP = dataGridView1.Rows.Add();

            // Highlight numeric entries for easier reading.
            dataGridView1.Rows[DCV_TR].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[DCV_TG].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[DCV_RG].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[LKG_TR].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[LKG_TR_R].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[LKG_TG].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[LKG_TG_R].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[LKG_RG].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[LKG_RG_R].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[LEN_TR].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[LEN_TG].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[LEN_RG].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[LEN_CAPBAL].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[LC].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[PI].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[IMPNOISE].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridView1.Rows[IMPNOISE_M].DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
        }

        /// <summary>
        /// Writes a value into column 2 of the given row and a colored status word into column 3.
        /// This float overload formats with "F", which gives two decimals, so 3.14159 shows as
        /// "3.14" with the current culture's separator. An exception here leaves the row's old text
        /// in place.
        /// </summary>
        private void FillRow(int row, float value, AutoTestState status)
        {
            try {
                dataGridView1.Rows[row].Cells[2].Value = value.ToString("F");

                // The cell is passed by ref only so that StatusString can set its Style.ForeColor.
                // The returned word is then stored as the value of the same cell.
                var dataGridViewCell = dataGridView1.Rows[row].Cells[3];
                dataGridView1.Rows[row].Cells[3].Value = StatusString(status, ref dataGridViewCell);
            }
            catch (Exception) {
                // When we are testing, we are often running a frmAdvTesting window on
                // top of the main frmAutoTest. Sliding the frmAdvTesting in the way of
                // Windows messages being directed to frmAutoTest causes a lot of exceptions.
                // We can suppress here, and it will not really be a problem. Gets rid of
                // the annoying exception dialog boxes.
            }
        }

        /// <summary>
        /// The "F" format on an int also appends two decimals, so 5 shows as "5.00".
        /// </summary>
        private void FillRow(int row, int value, AutoTestState status)
        {
            try {
                dataGridView1.Rows[row].Cells[2].Value = value.ToString("F");
                var dataGridViewCell = dataGridView1.Rows[row].Cells[3];
                dataGridView1.Rows[row].Cells[3].Value = StatusString(status, ref dataGridViewCell);
            }
            catch (Exception) {
                // When we are testing, we are often running a frmAdvTesting window on
                // top of the main frmAutoTest. Sliding the frmAdvTesting in the way of
                // Windows messages being directed to frmAutoTest causes a lot of exceptions.
                // We can suppress here, and it will not really be a problem. Gets rid of
                // the annoying exception dialog boxes.
            }
        }

        /// <summary>
        /// Writes the text unchanged. This overload serves values that the record has already
        /// formatted, such as the GetValueString, leakage, resistance, length and bridge-tap
        /// strings.
        /// </summary>
        private void FillRow(int row, string value, AutoTestState status)
        {
            try {
                dataGridView1.Rows[row].Cells[2].Value = value;
                var dataGridViewCell = dataGridView1.Rows[row].Cells[3];
                dataGridView1.Rows[row].Cells[3].Value = StatusString(status, ref dataGridViewCell);
            }
            catch (Exception) {
                // When we are testing, we are often running a frmAdvTesting window on
                // top of the main frmAutoTest. Sliding the frmAdvTesting in the way of
                // Windows messages being directed to frmAutoTest causes a lot of exceptions.
                // We can suppress here, and it will not really be a problem. Gets rid of
                // the annoying exception dialog boxes.
            }
        }

        /// <summary>
        /// Maps a state to a word and a color: TestPassed gives green passText, TestFailed gives
        /// red failText, and TestMarginal gives orange marginalText. Any other state returns an
        /// empty string and leaves the cell's color as it was.
        /// </summary>
        string StatusString(AutoTestState status, ref DataGridViewCell c)
        {
            if (status == AutoTestState.TestPassed) {
                c.Style.ForeColor = System.Drawing.Color.Green;
                return passText;
            } else if (status == AutoTestState.TestFailed) {
                c.Style.ForeColor = System.Drawing.Color.Red;
                return failText;
            } else if (status == AutoTestState.TestMarginal) {
                c.Style.ForeColor = System.Drawing.Color.Orange;
                return marginalText;
            } else
                return "";
        }

        /// <summary>
        /// Print-side version with the same mapping, writing the color into a variable the caller
        /// holds. For other states c is left unchanged, so in FillGrid the previous row's color
        /// carries over. That carried color is never seen, because DrawDataRow skips an empty
        /// status.
        /// </summary>
        string StatusString(AutoTestState status, ref System.Drawing.Color c)
        {
            if (status == AutoTestState.TestPassed) {
                c = System.Drawing.Color.Green;
                return passText;
            } else if (status == AutoTestState.TestFailed) {
                c = System.Drawing.Color.Red;
                return failText;
            } else if (status == AutoTestState.TestMarginal) {
                c = System.Drawing.Color.Orange;
                return marginalText;
            } else
                return "";
        }

        /// <summary>
        /// Returns the reference stored by PopulateAutoTest. It is null until a record has been
        /// given.
        /// </summary>
        public AutoTestRecord CurrentRecord
        {
            get { return curRecord; }
        }

        /// <summary>
        /// Converts a propagation velocity between units with a switch on the source unit and then
        /// on the destination unit; an unlisted pair returns the input unchanged. PercentC values
        /// are fractions of c, as shown by the 0.70 default and the 0.10–0.99 validation. The
        /// constants take c as 300 km/ms and 3.2736 feet per metre: 982.08 = 300 × 3.2736, and
        /// 0.305474… = 1 / 3.2736.
        /// </summary>
        double ConvertCableVp(double srcCableVp, VpUnit srcVpUnit, VpUnit dstVpUnit)
        {
            switch (srcVpUnit) {
            case VpUnit.PercentC:
                switch (dstVpUnit) {
                case VpUnit.PercentC:
                    return (srcCableVp);
                case VpUnit.KmPerMSec:
                    // Example: 0.70 of c gives 0.70 × 300 = 210 km/ms.
                    return (srcCableVp * 300);
                case VpUnit.MetersPerMSec:
                    return (srcCableVp * 300000);
                case VpUnit.KFtPerMSec:
                    return (srcCableVp * 982.08);
                case VpUnit.FeetPerMSec:
                    // Example: 0.70 of c gives 0.70 × 982080 = 687,456 ft/ms.
                    return (srcCableVp * 982080);
                case VpUnit.mPerUSecDiv2:
                    // mPerUSecDiv2 is half of the km/ms figure, which equals m/µs. Example: 0.70
                    // gives 210 / 2 = 105.
                    return ((srcCableVp * 300) / 2);
                case VpUnit.FtPerUSec:
                    return (srcCableVp * 982.08);
                }
                break;
            case VpUnit.KmPerMSec:
                switch (dstVpUnit) {
                case VpUnit.PercentC:
                    return (srcCableVp / 300);
                case VpUnit.KmPerMSec:
                    return (srcCableVp);
                case VpUnit.MetersPerMSec:
                    return (srcCableVp * 1000);
                case VpUnit.KFtPerMSec:
                    return (srcCableVp * 3.2736);
                case VpUnit.FeetPerMSec:
                    return (srcCableVp * 3273.6);
                case VpUnit.mPerUSecDiv2:
                    return ((srcCableVp * 1) / 2);
                case VpUnit.FtPerUSec:
                    return (srcCableVp * 3.2736);
                }
                break;
            case VpUnit.MetersPerMSec:
                switch (dstVpUnit) {
                case VpUnit.PercentC:
                    return (srcCableVp / 300000);
                case VpUnit.KmPerMSec:
                    return (srcCableVp / 1000);
                case VpUnit.MetersPerMSec:
                    return (srcCableVp);
                case VpUnit.KFtPerMSec:
                    return (srcCableVp * 0.0032736);
                case VpUnit.FeetPerMSec:
                    return (srcCableVp * 3.2736);
                case VpUnit.mPerUSecDiv2:
                    return (srcCableVp / 1000) / 2;
                case VpUnit.FtPerUSec:
                    return (srcCableVp * 0.0032736);
                }
                break;
            case VpUnit.KFtPerMSec:
                switch (dstVpUnit) {
                case VpUnit.PercentC:
                    return (srcCableVp / 982.08);
                case VpUnit.KmPerMSec:
                    return (srcCableVp * 0.30547409579667645);
                case VpUnit.MetersPerMSec:
                    return (srcCableVp * 305.4740957966764);
                case VpUnit.KFtPerMSec:
                    // A thousand feet per millisecond equals one foot per microsecond, so
                    // KFtPerMSec and FtPerUSec convert with factor 1.
                    return (srcCableVp * 1);
                case VpUnit.FeetPerMSec:
                    return (srcCableVp * 1000);
                case VpUnit.mPerUSecDiv2:
                    return (srcCableVp * 0.30547409579667645) / 2;
                case VpUnit.FtPerUSec:
                    return (srcCableVp * 1);
                }
                break;
            case VpUnit.FeetPerMSec:
                switch (dstVpUnit) {
                case VpUnit.PercentC:
                    return (srcCableVp / 982080);
                case VpUnit.KmPerMSec:
                    return (srcCableVp * 0.00030547409579667644);
                case VpUnit.MetersPerMSec:
                    return (srcCableVp * 0.30547409579667645);
                case VpUnit.KFtPerMSec:
                    return (srcCableVp / 1000);
                case VpUnit.FeetPerMSec:
                    return (srcCableVp);
                case VpUnit.FtPerUSec:
                    return (srcCableVp / 1000);
                case VpUnit.mPerUSecDiv2:
                    return (srcCableVp * 0.00030547409579667644) / 2;
                }
                break;
            case VpUnit.FtPerUSec:
                switch (dstVpUnit) {
                case VpUnit.PercentC:
                    return (srcCableVp / 982.08);
                case VpUnit.KmPerMSec:
                    return (srcCableVp * 0.30547409579667645);
                case VpUnit.MetersPerMSec:
                    return (srcCableVp * 305.47409579667647);
                case VpUnit.KFtPerMSec:
                    return (srcCableVp * 1);
                case VpUnit.FeetPerMSec:
                    return (srcCableVp * 1000);
                case VpUnit.FtPerUSec:
                    return (srcCableVp * 1);
                case VpUnit.mPerUSecDiv2:
                    return (srcCableVp * 0.30547409579667645) / 2;
                }
                break;
            case VpUnit.mPerUSecDiv2:
                // Doubling undoes the halving and gives m/µs, which is numerically km/ms; the
                // other units are derived from that. Example: 105 becomes 210, and 210 / 300 gives
                // 0.70 of c.
                double uD2 = srcCableVp * 2;

                switch (dstVpUnit) {
                case VpUnit.PercentC:
                    return (uD2 / 300);
                case VpUnit.KmPerMSec:
                    return (uD2);
                case VpUnit.MetersPerMSec:
                    return (uD2 * 1000);
                case VpUnit.KFtPerMSec:
                    return (uD2 * 3273.6);
                case VpUnit.FeetPerMSec:
                    return (uD2 * 3273600);
                case VpUnit.mPerUSecDiv2:
                    return (srcCableVp);
                case VpUnit.FtPerUSec:
                    return (uD2 * 3.2736);
                }
                break;
            }

            // Reached after any inner break, that is, when the destination unit is not listed for
            // the source unit.
            return (srcCableVp);
        }

        // *** But don't CalculateGraphAndLength() here. ***
        public void FillAutoTestDisplay()
        {
            // Without a record nothing is written, and the grid keeps whatever text it had.
            if (curRecord == null) return;

            // If the vp for the current record is valid. use it, otherwise use the default.
            if (curRecord.TdrLongState > 0) {
                // A state above zero selects the Vp stored with that trace. The long TDR trace
                // takes priority over the bridge tap, and 0.70 of c is used when neither has a
                // usable state.
                curRecord.Vp = curRecord.TdrLongVp;
            }
            else if (curRecord.BridgeTapState > 0)
            {
                curRecord.Vp = curRecord.BridgeTapVp;
            }
            else
            {
                curRecord.Vp = 0.70f;
            }

            // Make sure the display shows the correct measurement unit.
            double algoVp = ConvertCableVp(curRecord.Vp, VpUnit.PercentC, SidekickDesktopSettings.DefaultVpUnit);
            // From here until CalculateGraphAndLength runs, curRecord.Vp holds the value in the
            // display unit rather than a fraction of c. CalculateGraphAndLength converts the box
            // text back, so the two methods must run in this order, as PopulateAutoTest and the
            // VisibleChanged handler do. Example: with KmPerMSec as the default unit, 0.70 becomes
            // 210.
            curRecord.Vp = algoVp;
            tbVp.Text = SidekickDesktopSettings.DisplayVp(curRecord.Vp);

            // The capacitances go into the text boxes because CalculateGraphAndLength reads them
            // back from there.
            tbTRCap.Text = curRecord.TRCapacitance.ToString();
            tbTGRGCap.Text = curRecord.TGRGCapacitance.ToString();

            // Each call uses a row index saved by InitializeDataRows, so the order of these calls
            // does not have to follow the grid's row order.
            FillRow(ACV_TR, curRecord.GetValueString(curRecord.ACV_TR), curRecord.AC_TR_Passed);
            FillRow(ACV_TG, curRecord.GetValueString(curRecord.ACV_TG), curRecord.AC_TG_Passed);
            FillRow(ACV_RG, curRecord.GetValueString(curRecord.ACV_RG), curRecord.AC_RG_Passed);
            FillRow(DCV_TR, curRecord.GetValueString(curRecord.DCV_TR), curRecord.DC_TR_Passed);
            FillRow(DCV_TG, curRecord.GetValueString(curRecord.DCV_TG), curRecord.DC_TG_Passed);
            FillRow(DCV_RG, curRecord.GetValueString(curRecord.DCV_RG), curRecord.DC_RG_Passed);
            FillRow(STRESS, curRecord.GetValueString(curRecord.Stress), curRecord.Stress_Passed);

            FillRow(LKG_TR, curRecord.GetLeakgeNormal_TR(), curRecord.Leakage_TR_Passed);
            FillRow(LKG_TR_R, curRecord.GetLeakgeReversed_TR(), curRecord.LeakageRev_TR_Passed);
            FillRow(LKG_TG, curRecord.GetLeakgeNormal_TG(), curRecord.Leakage_TG_Passed);
            FillRow(LKG_TG_R, curRecord.GetLeakgeReversed_TG(), curRecord.LeakageRev_TG_Passed);
            FillRow(LKG_RG, curRecord.GetLeakgeNormal_RG(), curRecord.Leakage_RG_Passed);
            FillRow(LKG_RG_R, curRecord.GetLeakgeReversed_RG(), curRecord.LeakageRev_RG_Passed);
            FillRow(RES_TR, curRecord.GetResistance_TR(), curRecord.Resistance_TR_Passed);
            FillRow(RES_TG, curRecord.GetResistance_TG(), curRecord.Resistance_TG_Passed);
            FillRow(RES_RG, curRecord.GetResistance_RG(), curRecord.Resistance_RG_Passed);

            // Length cannot be populated until we recalc.

            FillRow(LEN_CAPBAL, curRecord.GetValueString(curRecord.Length_CapBal), curRecord.Length_CapBal_Passed);
            FillRow(CUR_TR, curRecord.GetValueString(curRecord.Current_TR), curRecord.Current_TR_Passed);
            FillRow(CUR_TG, curRecord.GetValueString(curRecord.Current_TG), curRecord.Current_TG_Passed);
            FillRow(CUR_RG, curRecord.GetValueString(curRecord.Current_RG), curRecord.Current_RG_Passed);
            FillRow(LC, curRecord.GetValueString(curRecord.NumberOfCoils), curRecord.LoadCoil_Passed);
            FillRow(LOSS, curRecord.GetValueString(curRecord.Loss), curRecord.Loss_Passed);
            FillRow(PI, curRecord.GetValueString(curRecord.PowerInfluence), curRecord.PowerInfluence_Passed);
            FillRow(NOISE, curRecord.GetValueString(curRecord.Noise), curRecord.Noise_Passed);
            // When Noise is negative, this row shows the PowerInfluence value instead of LongBal,
            // while its status still comes from LongBal_Passed. The printed report always shows
            // LongBal.
            FillRow(LONGBAL, curRecord.GetValueString(curRecord.Noise < 0 ? curRecord.PowerInfluence : curRecord.LongBal), curRecord.LongBal_Passed);
            FillRow(IMPNOISE, curRecord.GetValueString(curRecord.NumImpulses), curRecord.ImpNoise_Passed);
            FillRow(IMPNOISE_M, curRecord.GetValueString(curRecord.NumImpulsesMarginal), curRecord.ImpNoise_PassedMarginal);

            lblConfigVal.Text = curRecord.ScriptName;

            lblNameVal.Text = curRecord.TestId;
            // Date and time use the current culture's short formats.
            lblDateVal.Text = curRecord.TestDate.ToShortDateString() + " " + curRecord.TestDate.ToShortTimeString();

            // OverallTestStatus is a bool, so the overall label shows only pass or fail, never
            // marginal.
            if (curRecord.OverallTestStatus) {
                lblOverallStatus.Text = passText;
                lblOverallStatus.ForeColor = System.Drawing.Color.Green;
            } else {
                lblOverallStatus.Text = failText;
                lblOverallStatus.ForeColor = System.Drawing.Color.Red;
            }
        }

        // this is the mail method use to display itself.
        public void PopulateAutoTest(ref AutoTestRecord record)
        {
            // A null record blanks the value and status cells but leaves curRecord pointing at the
            // previous record, so a later visibility change shows that old record again. The
            // method never reassigns the ref parameter.
            if (record == null) {
                Clear();
                return;
            }

            // Strings are loaded before the values because FillRow and the overall label use
            // passText and failText.
            InitializeStrings();

            curRecord = new AutoTestRecord();
            // The caller's object is kept by reference, so later Vp and capacitance writes land in
            // it.
            curRecord = record;
            FillAutoTestDisplay();
            CalculateGraphAndLength();
        }

        private void ClearRow(int row)
        {
            // Only the value and status cells are blanked. Test and pair names, cell colors,
            // header labels and the plots stay as they are.
            dataGridView1.Rows[row].Cells[2].Value = "";
            dataGridView1.Rows[row].Cells[3].Value = "";
        }

        public void Clear()
        {
            // The loop walks every row by position, so the row-index fields play no part in
            // clearing.
            for (int i = 0; i < dataGridView1.Rows.Count; i++) {
                // Need to clear values in all the cells.
                ClearRow(i);
            }
        }

        /// <summary>
        /// Shows the caller's print dialog and prints with the chosen printer; Cancel stops before
        /// anything is printed. Each page comes from one call of Sidekick_PrintAutotest.
        /// </summary>
        public void PrintAutotestRecord(ref PrintDialog prnDlg)
        {
            if (prnDlg.ShowDialog(this) == DialogResult.Cancel)
                return;

            try {
                System.Drawing.Printing.PrintDocument prnDoc = new System.Drawing.Printing.PrintDocument();
                prnDoc.PrinterSettings = prnDlg.PrinterSettings;

                // The handler is attached to a new document on each print, so exactly one handler
                // serves each job.
                prnDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(Sidekick_PrintAutotest);

                // Print raises PrintPage once per page until the handler sets HasMorePages to
                // false. Any exception from the print call is caught by the empty catch and
                // produces no message.
                prnDoc.Print();
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Renders the page selected by printPage: page 1 is header, summary and table, page 2 the
        /// short TDR plot, page 3 the long one. Example: short hidden, long shown — page 1 sets
        /// printPage to 2, the step below raises it to 3, and the next call prints the long plot.
        /// DrawSummary and FillGrid read curRecord, so a record must be set.
        /// </summary>
        void Sidekick_PrintAutotest(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            var g = ev.Graphics;
            var r = ev.MarginBounds;
            Rectangle rPlot = new Rectangle();
            int SummaryHeight = 0;
            string s;

            switch (printPage) {
                case 1:
                    { // first page
                        // DrawHeader first fills the whole margin area with white, so it must run
                        // before anything else is drawn on the page.
                        DrawHeader(g, r);
                        DrawSummary(g, r, ref SummaryHeight);
                        DrawDataGrid(g, r, SummaryHeight);

                        // Only setup Multipage if the other two plots are visible
                        ev.HasMorePages = plotTdrShort.Visible || plotTdrLong.Visible;
                        // Setting 2 here lets the increment at the end land on 3, which jumps
                        // straight to the long-plot page.
                        if (!plotTdrShort.Visible)
                            printPage = 2;
                        // Landscape is set after the first page and switched back at the end of
                        // the job.
                        ev.PageSettings.Landscape = true;
                        break;
                    }
                case 2:
                    { // second page
                        // The plot is moved down by its Top offset and shortened by the same
                        // amount, so its bottom stays at the bottom margin.
                        rPlot.Location = new Point(r.X, r.Y + (plotTdrShort.Top - ClientRectangle.Top));
                        rPlot.Size = new Size(r.Width, r.Height - (plotTdrShort.Top - ClientRectangle.Top));

                        plotTdrShort.PrintTheTrace(g, rPlot);

                        s = tdrShortLabel.Text;
                        plotTdrShort.DrawTitleLabel(g, rPlot, s);

                        // Only setup Multipage if the other two plots are visible
                        ev.HasMorePages = plotTdrLong.Visible;
                        break;
                    }
                case 3:
                    { // third page
                        // ClientRectangle.Top is 0 for a control, and the long plot's Top is 3 in
                        // InitializeComponent. It therefore starts 3 pixels below the top margin
                        // and is 3 pixels shorter.
                        rPlot.Location = new Point(r.X, r.Y + (plotTdrLong.Top - ClientRectangle.Top));
                        rPlot.Size = new Size(r.Width, r.Height - (plotTdrLong.Top - ClientRectangle.Top));

                        plotTdrLong.PrintTheTrace(g, rPlot);

                        s = tdrLongLabel.Text;
                        plotTdrLong.DrawTitleLabel(g, rPlot, s);

                        ev.HasMorePages = false;
                        break;
                    }
            }

            // The increment is what moves the next call to the following page. When the job ends,
            // the page number and orientation are put back so the next job starts at page 1 in
            // portrait.
            if (ev.HasMorePages) {
                printPage++;
            } else {
                // Restore the default for printing.
                printPage = 1;
                ev.PageSettings.Landscape = false;
            }
        }

        public void SaveAsBitmap(string fileName)
        {
            // Width is 700 for the table, plus a panel's width and a 50-pixel gap when a plot is
            // visible. With the 463-pixel panels from InitializeComponent that is 1213, and panels
            // drawn at x 750 end exactly at 1213.
            int w = 0, h = 0, SummaryHeight = 0;
            if (plotTdrShort.Visible)
                w = tdrShortPanel.Width;
            // When both plots are visible the long panel's size is used; both panels are 463 × 265
            // in InitializeComponent, so the result is the same.
            if (plotTdrLong.Visible)
                w = tdrLongPanel.Width;
            if (w > 0)
                w += 50;
            w += 700;

            if (plotTdrShort.Visible)
                h = tdrShortPanel.Height;
            if (plotTdrLong.Visible)
                h = tdrLongPanel.Height;
            // Height is one panel's height plus 200, so 265 + 200 = 465, which is then raised to
            // the 800-pixel minimum.
            if (h > 0)
                h += 200;
            if (h < 800)
                h = 800;

            Rectangle r = new Rectangle(0, 0, w, h);
            Rectangle rGrid = new Rectangle(0, 0, 700, h);
            Bitmap acBitmap = new Bitmap(w, h);
            Graphics g = Graphics.FromImage(acBitmap);

            DrawHeader(g, r);
            DrawSummary(g, r, ref SummaryHeight);
            // The table is kept to the left 700 pixels, while the header and summary span the full
            // bitmap width.
            DrawDataGrid(g, rGrid, SummaryHeight);

            // Draw the trace panels individually by positioning them
            // at the right place on the bitmap
            int drawPosInBitmap = col2Width;
            if (plotTdrShort.Visible) {
                Rectangle rPlot = new Rectangle(750, drawPosInBitmap, tdrShortPanel.Width, tdrShortPanel.Height);
                tdrShortPanel.DrawToBitmap(acBitmap, rPlot);
                drawPosInBitmap += 50 + tdrShortPanel.Height; // pixels between the trace panels.
            }

            if (plotTdrLong.Visible) {
                Rectangle rPlot = new Rectangle(750, drawPosInBitmap, tdrLongPanel.Width, tdrLongPanel.Height);
                tdrLongPanel.DrawToBitmap(acBitmap, rPlot);
            }

            // The file is written in BMP format whatever extension fileName carries.
            acBitmap.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
        }

        /// <summary>
        /// Tries bold sizes from 320 down to 10 points and keeps the first whose measured width is
        /// less than the rectangle's height. If none fits, the 10-point font from the last try is
        /// used. The text is centred on r.
        /// </summary>
        void DrawWatermarkText(Graphics g, Rectangle r)
        {
            string drawString = "Ö";
            int[] fontSize = new int[] { 320, 72, 48, 20, 16, 12, 10 };
            Font drawFont = null;
            SizeF sf = new SizeF();
            int i;

            for (i = 0; i < 7; i++) {
                drawFont = new System.Drawing.Font("symbol", fontSize[i], FontStyle.Bold);
                // Measure string.
                sf = g.MeasureString(drawString, drawFont);
                if (sf.Width < r.Height)
                    break;
            }

            PointF drawPoint = new PointF();
            drawPoint.X = (float)(r.Left + r.Width / 2) - sf.Width / 2;
            drawPoint.Y = (float)(r.Top + r.Height / 2) - sf.Height / 2;

            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = StringAlignment.Center;

            // drop shadow
            SolidBrush shadowBrush = new SolidBrush(Color.FromArgb(128, 0, 0, 0));
            // The text is drawn twice at the same point: first with a half-transparent black
            // brush, then with a mostly opaque white one.
            g.DrawString(drawString, drawFont, shadowBrush, drawPoint, sFormat);

            // Draw string to screen.
            SolidBrush drawBrush = new SolidBrush(Color.FromArgb(218, 255, 255, 255));
            g.DrawString(drawString, drawFont, drawBrush, drawPoint, sFormat);
        }

        void DrawWaterMarkImage(Graphics g, Rectangle r)
        {
            // *** GIMP 2.2 assumed PowerPoint 2000 assumed semi-transparent alpha-channeled '.png'. World would be better off supporting only alpha-channeled '.png's. ****
            System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes();
            // The matrix keeps the color channels and scales alpha by 0.3, so the image is drawn
            // faint and the report shows through.
            attributes.SetColorMatrix(
                new System.Drawing.Imaging.ColorMatrix(new float[][]{new float[]{1,0,0,0,0}, // ColorMatrix(bitmap blue, green, red, alpha,   diagnostic insert to use to aide in correcting color mapping errors.)
                                                                    new float[]{0,1,0,0,0},  
                                                                    new float[]{0,0,1,0,0},
                                                                    new float[]{0,0,0,.3f,0},
                                                                    new float[]{0,0,0,0,1}}),
                System.Drawing.Imaging.ColorMatrixFlag.Default, 
                System.Drawing.Imaging.ColorAdjustType.Bitmap);

            System.Drawing.Image drawImage = Properties.Resources.Milalio_Com;
            int xAxisWide = drawImage.Width;
            int yAxisWide = drawImage.Height;

            PointF drawPoint = new PointF();
            // Centres the image on r and moves it 50 pixels left, using integer division. Example:
            // left 100, width 650 and a 200-pixel-wide image give 100 + 325 − 100 − 50 = 275.
            drawPoint.X = r.Left + r.Width / 2 - drawImage.Width / 2 - 50;
            drawPoint.Y = r.Top + r.Height / 2 - drawImage.Height / 2;

            // The image is drawn at its own pixel size, not scaled to r.
            g.DrawImage(
                (System.Drawing.Image)drawImage,
                new System.Drawing.Rectangle((int)drawPoint.X, (int)drawPoint.Y, xAxisWide, yAxisWide),
                0, 0, xAxisWide, yAxisWide,
                GraphicsUnit.Pixel,
                attributes);
        }

        /// <summary>
        /// Clears r to white, outlines it, centres the localized title in red 5 pixels below the
        /// top, and then lays the watermark image over the area. Anything drawn later on the same
        /// Graphics appears on top of the watermark.
        /// </summary>
        void DrawHeader(Graphics g, Rectangle r)
        {
            using (Pen borderPen = new Pen(Brushes.Black)) {
                g.FillRectangle(Brushes.White, r);

                // Create rectangle to be drawn.
                Size s = r.Size;
                // Shrinking the size by one pixel keeps the right and bottom border lines inside
                // r, because DrawRectangle covers one pixel beyond Width and Height.
                s.Width = s.Width - 1;
                s.Height = s.Height - 1;
                Rectangle drawRect = new Rectangle(r.Location, s);

                // Outline the rectangle
                g.DrawRectangle(borderPen, drawRect);
            }

            // Draw page wide title
            using (Font hdrFont = new Font("Arial", 16, FontStyle.Underline)) {
                string s = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_AUTOTEST_RESULT");
                SizeF size = g.MeasureString(s, hdrFont);
                PointF location = new PointF();
                location.X = r.Left + r.Width / 2 - size.Width / 2;
                location.Y = (float)(r.Top + 5);
                g.DrawString(s, hdrFont, Brushes.Red, location);
            }

            // DRAW SOME MARKS OVER THE REPORT
            DrawWaterMarkImage(g, r);
        }

        /// <summary>
        /// Draws four lines of label and value pairs at 45, 65, 85 and 105 pixels below r.Top in
        /// two columns, then a separator line. The separator's Y is returned through SummaryHeight
        /// as the top of the table. Labels end at a quarter and at three quarters of the width, and
        /// values start 2 pixels after.
        /// </summary>
        void DrawSummary(Graphics g, Rectangle r, ref int SummaryHeight)
        {
            using (Font bodyFont = new Font("Arial", 10, FontStyle.Regular)) {
                // r.Width / 4 uses integer division. Example: left 100 and width 650 give 650 / 4
                // = 162, so LabelLine is 261 and LabelLine2 is 100 + 486 − 1 = 585.
                float LabelLine = (float)r.Left + r.Width / 4 - 1;
                float ValueLine = LabelLine + 2;
                float LabelLine2 = (float)r.Left + r.Width / 4 * 3 - 1;
                float ValueLine2 = LabelLine2 + 2;

                // Draw name label
                string s = StringManager.GetStringWithColon("IDS_NAME");
                SizeF size = g.MeasureString(s, bodyFont);
                PointF location = new PointF();
                // Subtracting the measured width right-aligns each label on its line, so labels of
                // any length end at the same X.
                location.X = LabelLine - size.Width;
                location.Y = (float)(r.Top + 45);
                g.DrawString(s, bodyFont, Brushes.Black, location);

                // Draw Name Result
                s = curRecord.TestId;
                size = g.MeasureString(s, bodyFont);
                location.X = ValueLine;
                g.DrawString(s, bodyFont, Brushes.Navy, location);

                // Draw result label
                s = StringManager.GetStringWithColon("IDS_SD_OVERALL_STATUS");
                size = g.MeasureString(s, bodyFont);
                location.X = LabelLine2 - size.Width;
                g.DrawString(s, bodyFont, Brushes.Black, location);

                // Draw pass/fail result
                s = curRecord.OverallStatusText();
                using (Font statusFont = new Font("Arial", 12, FontStyle.Bold)) {
                    size = g.MeasureString(s, statusFont);
                    location.X = ValueLine2;
                    // Only pass in green and fail in red are told apart; the words themselves come
                    // from OverallStatusText.
                    if (curRecord.OverallTestStatus) {
                        g.DrawString(s, statusFont, Brushes.Green, location);
                    } else {
                        g.DrawString(s, statusFont, Brushes.Red, location);
                    }
                }

                // Draw Configuration label
                s = StringManager.GetStringWithColon("IDS_CONFIG");
                size = g.MeasureString(s, bodyFont);
                location.X = LabelLine - size.Width;
                location.Y = (float)(r.Top + 65);
                g.DrawString(s, bodyFont, Brushes.Black, location);

                // Draw configuration name
                s = curRecord.ScriptName;
                size = g.MeasureString(s, bodyFont);
                location.X = ValueLine;
                g.DrawString(s, bodyFont, Brushes.Navy, location);

                // Draw Test Date label
                s = StringManager.GetStringWithColon("IDS_SD_TESTDATE");
                size = g.MeasureString(s, bodyFont);
                location.X = LabelLine2 - size.Width;
                g.DrawString(s, bodyFont, Brushes.Black, location);

                // Draw Test Date
                s = curRecord.TestDate.ToShortDateString() + " " + curRecord.TestDate.ToShortTimeString();
                size = g.MeasureString(s, bodyFont);
                location.X = ValueLine2;
                g.DrawString(s, bodyFont, Brushes.Navy, location);

                // Draw Vp label
                s = StringManager.GetStringWithColon("IDS_VP");
                size = g.MeasureString(s, bodyFont);
                location.X = LabelLine - size.Width;
                location.Y = (float)(r.Top + 85);
                g.DrawString(s, bodyFont, Brushes.Black, location);

                // Draw Vp
                s = SidekickDesktopSettings.DisplayVp(curRecord.Vp);
                size = g.MeasureString(s, bodyFont);
                location.X = ValueLine;
                g.DrawString(s, bodyFont, Brushes.Navy, location);

                // Draw Capacitance labels
                s = StringManager.GetString("IDS_CAPACITANCE") + ": " + StringManager.GetTelcoPairStr("IDS_TR") + ": ";
                size = g.MeasureString(s, bodyFont);
                location.X = LabelLine - size.Width;
                location.Y = (float)(r.Top + 105);
                g.DrawString(s, bodyFont, Brushes.Black, location);

                // Draw Capacitance
                double cap = curRecord.TRCapacitance;
                s = cap.ToString() + " " + StringManager.GetCapacitanceUnit();
                size = g.MeasureString(s, bodyFont);
                location.X = ValueLine;
                g.DrawString(s, bodyFont, Brushes.Navy, location);

                // Draw Capacitance labels
                s = StringManager.GetString("IDS_TG") + "/" + StringManager.GetTelcoPairStr("IDS_RG") + ": ";
                size = g.MeasureString(s, bodyFont);
                location.X = LabelLine2 - size.Width;
                g.DrawString(s, bodyFont, Brushes.Black, location);

                // Draw Capacitance
                double tgcap = curRecord.TGRGCapacitance;
                s = tgcap.ToString() + " " + StringManager.GetCapacitanceUnit();
                size = g.MeasureString(s, bodyFont);
                location.X = ValueLine2;
                g.DrawString(s, bodyFont, Brushes.Navy, location);

                // Draw line to provide area after header
                Point start = new Point(), end = new Point();
                start.X = r.Left;
                end.X = r.Right;
                // location and size still belong to the last string drawn, the TG/RG capacitance
                // value, so the line sits 5 pixels below the fourth row of text.
                start.Y = end.Y = (int)(location.Y + size.Height + 5);
                using (Pen p = new Pen(Brushes.Black)) {
                    g.DrawLine(p, start, end);
                }

                // Callers pass this Y on to DrawDataGrid as the top of the table.
                SummaryHeight = start.Y;
            }
        }

        /// <summary>
        /// Uses the area from pos down to the bottom of rPlot, splits it into rowCnt equal bands,
        /// and draws three column separators measured from the right edge before FillGrid writes
        /// the text. Example: height 660 gives bands of 20; a right edge at 750 puts separators at
        /// 650, 575 and 425, leaving the test-name column left of 425.
        /// </summary>
        void DrawDataGrid(Graphics g, Rectangle rPlot, int pos)
        {
            Rectangle r = new Rectangle();
            r.X = rPlot.X;
            r.Y = pos;
            r.Width = rPlot.Width;
            r.Height = rPlot.Bottom - pos;

            // yPos[i] holds the Y of the i-th horizontal line. Index 0 is never set; FillGrid uses
            // r.Top as the header's upper edge instead.
            float[] yPos = new float[rowCnt];

            // Draw the horizontal grid
            using (Pen penHorz = new Pen(Brushes.LightGray)) {
                PointF pt1 = new PointF(), pt2 = new PointF();
                pt1.X = r.Left + 1;
                pt2.X = r.Right - 1;

                float height = r.Height / (float)rowCnt;
                for (int i = 1; i < rowCnt; i++) {
                    pt1.Y = pt2.Y = r.Top + i * height;
                    yPos[i] = pt1.Y;
                    if (i == 1) {
                        using (Pen penDark = new Pen(Brushes.Black)) {
                            g.DrawLine(penDark, pt1, pt2);
                        }
                    } else
                        g.DrawLine(penHorz, pt1, pt2);
                }

                // Draw the vertical grid
                pt1.Y = r.Top + 1;
                pt2.Y = r.Bottom - 1;
                // The separators sit at col4Width, col4Width + col3Width and col4Width + col3Width
                // + col2Width from the right edge.
                pt2.X = pt1.X = r.Right - col4Width;
                g.DrawLine(penHorz, pt1, pt2);
                pt2.X = pt1.X = (r.Right - col4Width - col3Width);
                g.DrawLine(penHorz, pt1, pt2);
                pt2.X = pt1.X = (r.Right - col4Width - col3Width - col2Width);
                g.DrawLine(penHorz, pt1, pt2);

                FillGrid(g, r, yPos);
            }
        }

        /// <summary>
        /// Draws the header and 31 data rows, the n-th row between yPos[n] and yPos[n+1]. A test
        /// name appears only on the first row of its group, and empty strings are not drawn. The
        /// printed order differs from the grid: the three normal leakage rows come before the three
        /// reversed ones, and current comes before length. Length values are formatted here
        /// straight from the record.
        /// </summary>
        void FillGrid(Graphics g, Rectangle r, float[] yPos)
        {
            // Draw headers
            var stsColor = Color.Black;

            // Draw column headers
            DrawDataRow(g, r, yPos[1], r.Top, StringManager.GetString("IDS_TEST_TYPE"), "Test Pair", "Value", StringManager.GetString("IDS_HDR_STATUS"), Color.Black);
            string verb, noun, val, sts;

            // fill AC V
            verb = StringManager.GetString("IDS_SCRIPT_ACVOLTS");
            noun = StringManager.GetTelcoPairStr("IDS_TR");
            val = curRecord.GetValueString(curRecord.ACV_TR);
            // stsColor is passed by ref and keeps the last color that StatusString set.
            sts = StatusString(curRecord.AC_TR_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[2], yPos[1], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetTelcoPairStr("IDS_TG");
            val = curRecord.GetValueString(curRecord.ACV_TG);
            sts = StatusString(curRecord.AC_TG_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[3], yPos[2], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetTelcoPairStr("IDS_RG");
            val = curRecord.GetValueString(curRecord.ACV_RG);
            sts = StatusString(curRecord.AC_RG_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[4], yPos[3], verb, noun, val, sts, stsColor);

            // fill DC V
            verb = StringManager.GetString("IDS_SCRIPT_DCVOLTS");
            noun = StringManager.GetTelcoPairStr("IDS_TR");
            val = curRecord.GetValueString(curRecord.DCV_TR);
            sts = StatusString(curRecord.DC_TR_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[5], yPos[4], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetTelcoPairStr("IDS_TG");
            val = curRecord.GetValueString(curRecord.DCV_TG);
            sts = StatusString(curRecord.DC_TG_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[6], yPos[5], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetTelcoPairStr("IDS_RG");
            val = curRecord.GetValueString(curRecord.DCV_RG);
            sts = StatusString(curRecord.DC_RG_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[7], yPos[6], verb, noun, val, sts, stsColor);

            // Fill stress
            verb = StringManager.GetString("IDS_SCRIPT_STRESS");
            noun = "";
            val = curRecord.GetValueString(curRecord.Stress);
            sts = StatusString(curRecord.Stress_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[8], yPos[7], verb, noun, val, sts, stsColor);

            // fill LKG
            verb = StringManager.GetString("IDS_AT_LKG");
            noun = StringManager.GetTelcoPairStr("IDS_TR");
            val = curRecord.GetLeakgeNormal_TR();
            sts = StatusString(curRecord.Leakage_TR_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[9], yPos[8], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetTelcoPairStr("IDS_TG");
            val = curRecord.GetLeakgeNormal_TG();
            sts = StatusString(curRecord.Leakage_TG_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[10], yPos[9], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetTelcoPairStr("IDS_RG");
            val = curRecord.GetLeakgeNormal_RG();
            sts = StatusString(curRecord.Leakage_RG_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[11], yPos[10], verb, noun, val, sts, stsColor);

            verb = StringManager.GetString("IDS_AT_LKG") + " - " + StringManager.GetString("IDS_RES_REV");
            noun = StringManager.GetTelcoPairStr("IDS_TR");
            val = curRecord.GetLeakgeReversed_TR();
            sts = StatusString(curRecord.LeakageRev_TR_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[12], yPos[11], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetTelcoPairStr("IDS_TG");
            val = curRecord.GetLeakgeReversed_TG();
            sts = StatusString(curRecord.LeakageRev_TG_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[13], yPos[12], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetTelcoPairStr("IDS_RG");
            val = curRecord.GetLeakgeReversed_RG();
            sts = StatusString(curRecord.LeakageRev_RG_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[14], yPos[13], verb, noun, val, sts, stsColor);

            // fill resistance
            verb = StringManager.GetString("IDS_RESISTANCE");
            noun = StringManager.GetTelcoPairStr("IDS_TR");
            val = curRecord.GetResistance_TR();
            sts = StatusString(curRecord.Resistance_TR_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[15], yPos[14], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetTelcoPairStr("IDS_TG");
            val = curRecord.GetResistance_TG();
            sts = StatusString(curRecord.Resistance_TG_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[16], yPos[15], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetTelcoPairStr("IDS_RG");
            val = curRecord.GetResistance_RG();
            sts = StatusString(curRecord.Resistance_RG_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[17], yPos[16], verb, noun, val, sts, stsColor);

            // fill current
            verb = StringManager.GetString("IDS_SCRIPT_CURRENT");
            noun = StringManager.GetTelcoPairStr("IDS_TR");
            val = curRecord.GetValueString(curRecord.Current_TR);
            sts = StatusString(curRecord.Current_TR_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[18], yPos[17], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetTelcoPairStr("IDS_TG");
            val = curRecord.GetValueString(curRecord.Current_TG);
            sts = StatusString(curRecord.Current_TG_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[19], yPos[18], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetTelcoPairStr("IDS_RG");
            val = curRecord.GetValueString(curRecord.Current_RG);
            sts = StatusString(curRecord.Current_RG_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[20], yPos[19], verb, noun, val, sts, stsColor);

            // fill length
            verb = StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")";
            noun = StringManager.GetTelcoPairStr("IDS_TR");
            // These length strings are formatted with the record's current Vp and capacitances,
            // the ones CalculateGraphAndLength last stored.
            val = curRecord.GetTRLengthString(curRecord.Length_TR,true);
            sts = StatusString(curRecord.Length_TR_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[21], yPos[20], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetTelcoPairStr("IDS_TG");
            val = curRecord.GetTGRGLengthString(curRecord.Length_TG,true);
            sts = StatusString(curRecord.Length_TG_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[22], yPos[21], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetTelcoPairStr("IDS_RG");
            val = curRecord.GetTGRGLengthString(curRecord.Length_RG,true);
            sts = StatusString(curRecord.Length_RG_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[23], yPos[22], verb, noun, val, sts, stsColor);

            // fill capbal
            verb = StringManager.GetString("IDS_SCRIPT_CAPBAL");
            noun = "";
            val = curRecord.GetValueString(curRecord.Length_CapBal);
            sts = StatusString(curRecord.Length_CapBal_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[24], yPos[23], verb, noun, val, sts, stsColor);

            // Fill LC
            verb = StringManager.GetString("IDS_AT_LC");
            noun = "";
            val = curRecord.GetValueString(curRecord.NumberOfCoils);
            sts = StatusString(curRecord.LoadCoil_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[25], yPos[24], verb, noun, val, sts, stsColor);

            // Fill Loss
            verb = StringManager.GetString("IDS_SCRIPT_LOSS");
            noun = "";
            val = curRecord.GetValueString(curRecord.Loss);
            sts = StatusString(curRecord.Loss_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[26], yPos[25], verb, noun, val, sts, stsColor);

            // Fill PI
            verb = StringManager.GetString("IDS_SCRIPT_PI");
            noun = "";
            val = curRecord.GetValueString(curRecord.PowerInfluence);
            sts = StatusString(curRecord.PowerInfluence_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[27], yPos[26], verb, noun, val, sts, stsColor);

            // Fill noise
            verb = StringManager.GetString("IDS_SCRIPT_NOISE");
            noun = "";
            val = curRecord.GetValueString(curRecord.Noise);
            sts = StatusString(curRecord.Noise_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[28], yPos[27], verb, noun, val, sts, stsColor);

            // Fill longbal
            verb = StringManager.GetString("IDS_SCRIPT_LONGBAL");
            noun = "";
            val = curRecord.GetValueString(curRecord.LongBal);
            sts = StatusString(curRecord.LongBal_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[29], yPos[28], verb, noun, val, sts, stsColor);

            // Fill impulse noise
            verb = StringManager.GetString("IDS_IMP_NSE_ABBR");
            noun = StringManager.GetString("IDS_GOOD_TXT");
            val = curRecord.GetValueString(curRecord.NumImpulses);
            sts = StatusString(curRecord.ImpNoise_Passed, ref stsColor);
            DrawDataRow(g, r, yPos[30], yPos[29], verb, noun, val, sts, stsColor);

            verb = "";
            noun = StringManager.GetString("IDS_MARGINAL");
            val = curRecord.GetValueString(curRecord.NumImpulsesMarginal);
            sts = StatusString(curRecord.ImpNoise_PassedMarginal, ref stsColor);
            DrawDataRow(g, r, yPos[31], yPos[30], verb, noun, val, sts, stsColor);

            verb = StringManager.GetString("IDS_BRIDGE_TAP");
            noun = "";
            val = curRecord.GetBridgeTapLengthString();
            // The bridge-tap status uses BridgeTapState, the same state CalculateGraphAndLength
            // passes for the on-screen row.
            sts = StatusString(curRecord.BridgeTapState, ref stsColor);
            DrawDataRow(g, r, yPos[32], yPos[31], verb, noun, val, sts, stsColor);
        }

        /// <summary>
        /// Centres the text vertically on the midpoint of pos1 and pos2 and places each non-empty
        /// column. The status is centred in the rightmost col4Width, the value in the col3Width
        /// column, the pair text at col4Width + 2 × col3Width from the right, and the test name 5
        /// pixels in from the left. Example, right edge 750: status centred at 700, value at 750 −
        /// 100 − 37 = 613, pair at 500.
        /// </summary>
        void DrawDataRow(Graphics g, Rectangle r, float pos1, float pos2, string s1, string s2, string s3, string s4, Color c)
        {
            using (Font drawFont = new Font("Atrial", 10, FontStyle.Bold)) {
                float h = (float)(pos1 + pos2) / 2;
                SizeF size;
                string s;

                PointF location = new PointF();
                size = g.MeasureString(s3, drawFont);
                // The Y comes from the value string's measured height and is reused for all four
                // strings in the row.
                location.Y = (float)h - size.Height / 2;

                if (s4 != null && s4.Length > 0) {
                    s = s4;
                    size = g.MeasureString(s, drawFont);
                    // col4Width / 2 is integer division, 50 here, so the status is centred 50
                    // pixels in from the right edge.
                    location.X = (float)(r.Right - col4Width / 2 - size.Width / 2);
                    g.DrawString(s, drawFont, new SolidBrush(c), location);
                }

                if (s3 != null && s3.Length > 0) {
                    s = s3;
                    size = g.MeasureString(s, drawFont);
                    location.X = (float)(r.Right - col4Width - col3Width / 2 - size.Width / 2);
                    g.DrawString(s, drawFont, Brushes.Black, location);
                }

                if (s2 != null && s2.Length > 0) {
                    s = s2;
                    size = g.MeasureString(s, drawFont);
                    // With col3Width 75 and col2Width 150, the offset 100 + 75 + 75 = 250 is the
                    // centre of the pair column, which spans 175 to 325 from the right. The pair
                    // text stays centred only while col2Width is twice col3Width.
                    location.X = (float)(r.Right - col4Width - col3Width - col3Width - size.Width / 2);
                    g.DrawString(s, drawFont, Brushes.Black, location);
                }

                if (s1 != null && s1.Length > 0) {
                    s = s1;
                    size = g.MeasureString(s, drawFont);
                    location.X = (float)(r.Left + 5);
                    g.DrawString(s, drawFont, Brushes.Black, location);
                }
            }
        }

        /// <summary>
        /// Loads all localized text: grid headers, labels, user-panel captions, the
        /// pass/fail/marginal words, and the fixed names in columns 0 and 1 of each row. It reads
        /// the current length and Vp units, so running it again picks up unit changes. Row numbers
        /// here are literal and follow the order of InitializeDataRows; a row with only column 1
        /// set continues the group above.
        /// </summary>
        public void InitializeStrings()
        {
            lblHdr.Text = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_AUTOTEST_RESULT");

            colTest.HeaderText = StringManager.GetString("IDS_HDR_TEST");
            colType.HeaderText = StringManager.GetString("IDS_TEST_TYPE");
            colVal.HeaderText = StringManager.GetString("IDS_HDR_VAL");
            colStatus.HeaderText = StringManager.GetString("IDS_HDR_STATUS");

            lblOverallTxt.Text = StringManager.GetStringWithColon("IDS_SD_OVERALL_STATUS");

            // empty out the title lables
            tdrShortLabel.Text = "";
            // The plot titles are blanked here; CalculateGraphAndLength writes the range text when
            // a trace is plotted.
            tdrLongLabel.Text = "";

            lblTRTGCapUnit.Text = StringManager.GetCapacitanceUnit();
            lblTRCapUnit.Text = StringManager.GetCapacitanceUnit();

            // User Configuration Block
            lblUserHeader.Text = StringManager.GetString("IDS_SD_USER_CONFIG");
            // Set initial values, if current record exists.
            if (curRecord != null) {
                tbTGRGCap.Text = curRecord.TGRGCapacitance.ToString();
                tbTRCap.Text = curRecord.TRCapacitance.ToString();
                // tbVp receives curRecord.Vp as it stands, without conversion. In the shown call
                // paths FillAutoTestDisplay overwrites it right afterwards with the display-unit
                // value.
                tbVp.Text = SidekickDesktopSettings.DisplayVp(curRecord.Vp);
            }
            labelTRCap.Text = StringManager.GetTelcoPairStr("IDS_TR") + " " + StringManager.GetString("IDS_CAPACITANCE") + ": ";
            labelTGRGCap.Text = StringManager.GetTelcoPairStr("IDS_TG") + "/" + StringManager.GetTelcoPairStr("IDS_RG") + " " + StringManager.GetString("IDS_CAPACITANCE") + ": ";
            buttonRecalculate.Text = StringManager.GetString("IDS_SD_RECALCULATE");
            labelVp.Text = StringManager.GetStringWithColon("IDS_VP");
            lblVpUnit.Text = SidekickDesktopSettings.GetDefaultVpUnit();

            lblConfigTxt.Text = StringManager.GetStringWithColon("IDS_SD_AUTOTEST_CONFIG");
            lblNameTxt.Text = StringManager.GetStringWithColon("IDS_NAME");
            lblDateTxt.Text = StringManager.GetStringWithColon("IDS_SD_TESTDATE");

            // These three fields must be set before any FillRow or printing, because StatusString
            // returns them.
            passText = StringManager.GetString("IDS_SCRIPT_PASS");
            failText = StringManager.GetString("IDS_SD_FAIL");
            marginalText = StringManager.GetString("IDS_MARGINAL");

            dataGridView1.Rows[0].Cells[0].Value = StringManager.GetString("IDS_SCRIPT_ACVOLTS");
            dataGridView1.Rows[0].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            dataGridView1.Rows[1].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TG");
            dataGridView1.Rows[2].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_RG");
            dataGridView1.Rows[3].Cells[0].Value = StringManager.GetString("IDS_SCRIPT_DCVOLTS");
            dataGridView1.Rows[3].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            dataGridView1.Rows[4].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TG");
            dataGridView1.Rows[5].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_RG");
            dataGridView1.Rows[6].Cells[0].Value = StringManager.GetString("IDS_SCRIPT_STRESS");
            dataGridView1.Rows[7].Cells[0].Value = StringManager.GetString("IDS_AT_LKG");
            dataGridView1.Rows[7].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            // Row 8 is LKG_TR_R: each normal leakage row is followed by its reversed row.
            dataGridView1.Rows[8].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR") + " - " + StringManager.GetString("IDS_RES_REV");
            dataGridView1.Rows[9].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TG");
            dataGridView1.Rows[10].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TG") + " - " + StringManager.GetString("IDS_RES_REV");
            dataGridView1.Rows[11].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_RG");
            dataGridView1.Rows[12].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_RG") + " - " + StringManager.GetString("IDS_RES_REV");
            dataGridView1.Rows[13].Cells[0].Value = StringManager.GetString("IDS_RESISTANCE");
            dataGridView1.Rows[13].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            dataGridView1.Rows[14].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TG");
            dataGridView1.Rows[15].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_RG");
            // The length heading carries the unit, so it is rebuilt with the current default
            // length unit each time.
            dataGridView1.Rows[16].Cells[0].Value = StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")";
            dataGridView1.Rows[16].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            dataGridView1.Rows[17].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TG");
            dataGridView1.Rows[18].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_RG");
            dataGridView1.Rows[19].Cells[0].Value = StringManager.GetString("IDS_SCRIPT_CAPBAL");
            dataGridView1.Rows[20].Cells[0].Value = StringManager.GetString("IDS_SCRIPT_CURRENT");
            dataGridView1.Rows[20].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            dataGridView1.Rows[21].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TG");
            dataGridView1.Rows[22].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_RG");
            dataGridView1.Rows[23].Cells[0].Value = StringManager.GetString("IDS_AT_LC");
            dataGridView1.Rows[24].Cells[0].Value = StringManager.GetString("IDS_SCRIPT_LOSS");
            dataGridView1.Rows[25].Cells[0].Value = StringManager.GetString("IDS_SCRIPT_PI");
            dataGridView1.Rows[26].Cells[0].Value = StringManager.GetString("IDS_SCRIPT_NOISE");
            dataGridView1.Rows[27].Cells[0].Value = StringManager.GetString("IDS_SCRIPT_LONGBAL");
            dataGridView1.Rows[28].Cells[0].Value = StringManager.GetString("IDS_IMP_NSE_ABBR");
            dataGridView1.Rows[28].Cells[1].Value = StringManager.GetString("IDS_GOOD_TXT");
            dataGridView1.Rows[29].Cells[1].Value = StringManager.GetString("IDS_MARGINAL");
            dataGridView1.Rows[30].Cells[0].Value = StringManager.GetString("IDS_BRIDGE_TAP");
        }

        private void buttonRecalculate_Click(object sender, EventArgs e)
        {
            // Recomputes lengths and plots from the current user-panel text; the other rows are
            // not refilled.
            CalculateGraphAndLength();
        }

        private void CalculateGraphAndLength()
        {
            // Without a record, the plots and length rows are left untouched.
            if (curRecord == null) return;

            // The return value of DisplayVp() includes a suffix of %C
            double algoVp = ConvertCableVp(Convert.ToDouble(tbVp.Text), SidekickDesktopSettings.DefaultVpUnit, VpUnit.PercentC);

            // Make sure we update lengths according to new vp.
            curRecord.TRCapacitance = Convert.ToDouble(tbTRCap.Text);
            curRecord.TGRGCapacitance = Convert.ToDouble(tbTGRGCap.Text);
            // Vp goes back to a fraction of c here. Example: 210 typed with KmPerMSec as the
            // default unit becomes 0.70.
            curRecord.Vp = algoVp; // VP is always stored/displayed in Velocity of C

            // The record's Vp and capacitances are updated before the length strings are built
            // from it.
            FillRow(LEN_TR, curRecord.GetTRLengthString(curRecord.Length_TR,true), curRecord.Length_TR_Passed);
            FillRow(LEN_TG, curRecord.GetTGRGLengthString(curRecord.Length_TG,true), curRecord.Length_TG_Passed);
            FillRow(LEN_RG, curRecord.GetTGRGLengthString(curRecord.Length_RG,true), curRecord.Length_RG_Passed);
            FillRow(BRIDGETAP, curRecord.GetBridgeTapLengthString(), curRecord.BridgeTapState); // **** BT ****

            // Plot the data
            if (curRecord.TdrShortState == AutoTestState.TestPassed) {
                // In (Version == 3), trace data (plot points) are in nanoseconds. 
                // In (Version < 3), trace data (plot points) are in plot coordinates.
                // Hence, distance calculation is performed below, switching curRecord.Vp used.

                // The value of Max and Min in the graph is calculated in current measurement unit.
                plotTdrShort.HorizontalUnitText = SidekickDesktopSettings.GetDefaultLengthUnit();
                plotTdrShort.ClearData();
                MilalioPlotData plotData = new MilalioPlotData();

                float XMin=0;
                float XMax=0;

                // For version 3, vpRatio × TdrShortVp equals curRecord.Vp, so ConvertNsToDist
                // receives the user's Vp. Older versions scale a stored length by Vp / TdrShortVp.
                // Example: trace Vp 0.66, user Vp 0.70 and a converted maximum of 1000 give an
                // XMax of about 1061.
                if (curRecord.Version == 3) {
                        // Vp values must be in % of c.
                        double traceNsMaxDelta = curRecord.TdrShortMinX;
                        double traceNsMaxDist = curRecord.TdrShortMaxX;
                        double vpRatio = curRecord.Vp / curRecord.TdrShortVp;
                        double currentVp = curRecord.TdrShortVp * vpRatio;

                        XMin = (float)SidekickDesktopSettings.ConvertNsToDist(traceNsMaxDelta, currentVp, SidekickDesktopSettings.DefaultLengthUnit);
                        XMax = (float)SidekickDesktopSettings.ConvertNsToDist(traceNsMaxDist, currentVp, SidekickDesktopSettings.DefaultLengthUnit);
                } else {
                        // calculate the real length for plotting 
                        // data is still in data point coordinate not in length unit
                        XMin = (float)(SidekickDesktopSettings.ConvertFromLength(curRecord.TdrShortMinX, curRecord.TdrShortUnit) * curRecord.Vp / curRecord.TdrShortVp);
                        XMax = (float)(SidekickDesktopSettings.ConvertFromLength(curRecord.TdrShortMaxX, curRecord.TdrShortUnit) * curRecord.Vp / curRecord.TdrShortVp);
                }

                float[] tdrShortData = null;
                // The bridge-tap trace replaces the pulse trace only for records older than
                // version 3 that have one, and the label then names a step TDR instead of a pulse
                // TDR.
                if ((curRecord.BridgeTapTraceAvailable == 1) && (curRecord.Version != 3)) {
                    tdrShortLabel.Text = StringManager.GetString("IDS_STEP") + " " +
                        StringManager.GetString("IDS_TDR") + " (" + XMin.ToString("0") + "-" + XMax.ToString("0") + " " +
                        SidekickDesktopSettings.GetDefaultLengthUnit() + ")";

                    // Copies exactly TraceSize points, so the source array must hold at least that
                    // many.
                    tdrShortData = new float[(int)curRecord.BridgeTapTraceSize];
                    for (int i = 0; i < curRecord.BridgeTapTraceSize; i++) {
                        tdrShortData[i] = curRecord.BridgeTapData[i];
                    }
                } else {
                    // The label shows the X range rounded to whole units, e.g. "0-1061" followed
                    // by the length unit.
                    tdrShortLabel.Text = StringManager.GetString("IDS_PULSE") + " " +
                        StringManager.GetString("IDS_TDR") + " (" + XMin.ToString("0") + "-" + XMax.ToString("0") + " " +
                        SidekickDesktopSettings.GetDefaultLengthUnit() + ")";

                    tdrShortData = new float[(int)curRecord.TdrShortTraceSize];
                    for (int i = 0; i < curRecord.TdrShortTraceSize; i++) {
                        tdrShortData[i] = curRecord.TdrShortData[i];
                    }
                }

                plotData.XMin = XMin;
                // The plot receives a start and a span, e.g. 0 and 1061 for the example above.
                plotData.DataRange = (XMax - XMin);
                plotData.Data = tdrShortData;

                // ClearData runs before AddData on every recalculation, and the returned value is
                // kept in the index field.
                TdrPlotShortIndex = plotTdrShort.AddData(plotData);

                if (curRecord.Version == 3) {
                    // Version 3 traces get a Y axis of −32767 to 32767, the signed 16-bit range;
                    // older traces get 0 to 1200.
                    plotTdrShort.SetYAxisRange(-32767,32767);
                } else {
                    plotTdrShort.SetYAxisRange(0, 1200);
                }
                plotTdrShort.DrawFullTrace();
                // Visible is what printing and SaveAsBitmap check to include or skip this plot.
                plotTdrShort.Visible = true;
            } else {
                // A trace whose state is not TestPassed hides its plot and blanks the label, so
                // printing and bitmap export leave it out.
                tdrShortLabel.Text = "";
                plotTdrShort.Visible = false;
            }

            // Works like the short trace, except that it always uses the pulse data and the label
            // is written after the trace is drawn.
            if (curRecord.TdrLongState == AutoTestState.TestPassed) {
                plotTdrLong.HorizontalUnitText = SidekickDesktopSettings.GetDefaultLengthUnit();
                float[] tdrLongData = new float[(int)curRecord.TdrLongTraceSize];
                for (int i = 0; i < curRecord.TdrLongTraceSize; i++) {
                    tdrLongData[i] = curRecord.TdrLongData[i];
                }

                plotTdrLong.ClearData();
                MilalioPlotData plotData = new MilalioPlotData();

                float XMin=0;
                float XMax=0;

                if (curRecord.Version == 3) {
                    // tdrLongTraceData is commited with the native Sidekick TDR subsystem (Aka "Algorithm == 3)

                    // Vp values must be in % of c.
                    double traceNsMaxDelta = curRecord.TdrLongMinX;
                    double traceNsMaxDist = curRecord.TdrLongMaxX;
                    double vpRatio = curRecord.Vp / curRecord.TdrLongVp;
                    // As for the short trace, this product equals curRecord.Vp, so the long
                    // trace's range follows the user's Vp.
                    double currentVp = curRecord.TdrLongVp * vpRatio;

                    XMin = (float)SidekickDesktopSettings.ConvertNsToDist(traceNsMaxDelta, currentVp, SidekickDesktopSettings.DefaultLengthUnit);
                    XMax = (float)SidekickDesktopSettings.ConvertNsToDist(traceNsMaxDist, currentVp, SidekickDesktopSettings.DefaultLengthUnit);
                } else { // use algorithm 1 or 2
                    XMin = (float)(SidekickDesktopSettings.ConvertFromLength(curRecord.TdrLongMinX, curRecord.TdrLongUnit) * curRecord.Vp / curRecord.TdrLongVp);
                    XMax = (float)(SidekickDesktopSettings.ConvertFromLength(curRecord.TdrLongMaxX, curRecord.TdrLongUnit) * curRecord.Vp / curRecord.TdrLongVp);
                }
                
                plotData.XMin = XMin;
                plotData.DataRange = (XMax - XMin);
                plotData.Data = tdrLongData;

                // The long plot is cleared above and then gets this single trace.
                TdrPlotLongIndex = plotTdrLong.AddData(plotData);

                if (curRecord.Version == 3) {
                    plotTdrLong.SetYAxisRange(-32767, 32767);
                } else {
                    plotTdrLong.SetYAxisRange(0, 1200);
                }
 
                plotTdrLong.DrawFullTrace();
                tdrLongLabel.Text = StringManager.GetString("IDS_PULSE") + " " +
                    StringManager.GetString("IDS_TDR") + " (" + XMin.ToString("0") + "-" + XMax.ToString("0") + " " +
                    SidekickDesktopSettings.GetDefaultLengthUnit() + ")";

                plotTdrLong.Visible = true;
            } else {
                tdrLongLabel.Text = "";
                plotTdrLong.Visible = false;
            }

            // Refresh repaints the form and its child controls at once, so the new rows and plots
            // show immediately.
            Refresh();
        }

        /// <summary>
        /// Accepts text that parses as a double, using the current culture, within [min, max]
        /// inclusive. Otherwise it shows a warning built from the localized range message and
        /// returns false. A literal backslash-n followed by %d becomes {0}, the minimum, and every
        /// remaining %d becomes {1}, the maximum. A template without that backslash-n sequence
        /// would show the maximum in every slot.
        /// </summary>
        private bool ValidateRange(string titleBar, string input, double min, double max)
        {
            double dVal;
            if (!double.TryParse(input, out dVal) ||
                dVal < min || dVal > max) {
                string msg = StringManager.GetString("IDS_CHOOSE_INT_RANGE");
                msg = msg.Replace("\\n%d", "{0}");
                msg = msg.Replace("%d", "{1}");
                // min and max are formatted with their default ToString, so 0.1 and 250 appear as
                // "0.1" and "250".
                var result = string.Format(msg, min, max);
                MessageBox.Show(result, titleBar, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        private void tbVp_Validating(object sender, CancelEventArgs e)
        {
            // The bounds are the fractions 0.10 and 0.99 of c, passed through ConvertFromVp before
            // the typed text is compared with them. Setting e.Cancel keeps focus in the box until
            // the text is accepted.
            if (!ValidateRange(StringManager.GetString("IDS_CHNG_VP"),
                    tbVp.Text.ToString(), SidekickDesktopSettings.ConvertFromVp(0.10, VpUnit.PercentC), SidekickDesktopSettings.ConvertFromVp(0.99, VpUnit.PercentC)))
                e.Cancel = true;
        }

        private void tbTRCap_Validating(object sender, CancelEventArgs e)
        {
            // Accepts 0 to 250 inclusive, in the unit named by the label beside the box.
            if (!ValidateRange(StringManager.GetString("IDS_CHNG_CP"),
                tbTRCap.Text.ToString(), 0, 250))
                e.Cancel = true;
        }

        private void tbTGRGCap_Validating(object sender, CancelEventArgs e)
        {
            // Same 0 to 250 rule as the TR capacitance box.
            if (!ValidateRange(StringManager.GetString("IDS_CHNG_CP"),
                tbTGRGCap.Text.ToString(), 0, 250))
                e.Cancel = true;
        }

        private void plotTdrShort_Load(object sender, EventArgs e)
        {
        }

        private void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
            var msgBox = MessageBox.Show("ani");
        }

    }
}
