/*
 * Shows one DslRecord on a form that can be hosted inside another control, and prints the same
 * data on two pages. The constructor creates fixed grid rows and records their indexes by RowId.
 * The Load event then fills localized labels, the showtime, line-failure and band-status grids,
 * and four DslPlot graphs from Record, so Record must be set before the form loads. Print runs a
 * PrintDocument whose per-page handler draws everything directly with GDI+, moving a ref Rectangle
 * down the page as each section is drawn. The tables are drawn by DrawDataGrid, which draws the
 * lines and then calls a FillGrid delegate to place the text.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;

using FentaTra.DataStructure;


namespace FentaTra.Forms
{
    ///<summary>
    ///This is a form for displaying DSL data.
    ///</summary>
    public class frmDsl : Form
    {
        /// <summary>
        /// One-based number of the page the PrintPage handler will draw next. Print resets it to 1
        /// before each job, and the handler post-increments it.
        /// </summary>
        int printingPage;


        /// <summary>
        /// Data shown and printed by this form. SetControlValues, InitializeGraphs and every print
        /// routine dereference it without a null check.
        /// </summary>
        public DslRecord Record
        {
            get; set;
        }

        /// <summary>
        /// Title used both for the on-screen header label and for the printed page header: a
        /// localized string followed by " - DSL".
        /// </summary>
        private string HeaderText
        {
            get
            {
                return StringManager.GetString("IDS_SD_SIDEKICK") + " - DSL";
            }
        }
        /// <summary>
        /// One enum covers the rows of all three grids. Row indexes are looked up through rowIds
        /// rather than taken from the enum value. Band1 to Band8 must stay consecutive because
        /// SetControlValues reaches band rows by adding an offset to Band1.
        /// </summary>
        enum RowId
        {
            LinkRate, MaxRate, Cap, Snr, Power, Attn, Inp, Delay, 
            Fec, Crc, Es, Uas, Los, Lof,
            Band1, Band2, Band3, Band4, Band5, Band6, Band7, Band8
        }

        /// <summary>
        /// Cast to int, these values are column indexes, so their order must match the column order
        /// added to showTimeGrid and lineFailureGrid in InitializeComponent.
        /// </summary>
        enum ColId
        {
            Desc, UpStream, DownStream
        }

        /// <summary>
        /// Cast to int, these values are bandStatusGrid column indexes, matching colBand, colLATN,
        /// colSATN, colSNR, colPower in that order.
        /// </summary>
        enum BandColId
        {
            Band, LATN, SATN, SNR, Power
        }

        /// <summary>
        /// Maps each RowId to the row index returned by Rows.Add in its own grid. Every FillCell
        /// overload reads this map, so a RowId with no entry throws KeyNotFoundException.
        /// </summary>
        private Dictionary<RowId, int> rowIds = new Dictionary<RowId, int>();
        public frmDsl()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
			// A non-top-level form can be added as a child control of another container, which
			// Dock = Fill then sizes to its parent.
			TopLevel = false;
            // Must follow InitializeComponent, because the grids it adds rows to are created
            // there.
            InitializeTableRows();
        }

        // Create rows of the form grids in advance.
        // The labels and data are set on demand depending on the state of the data received.
        private void InitializeTableRows()
        {
            // Rows.Add returns the new row's index. The designer disables user-added rows, so each
            // grid starts empty and these indexes run from 0 in call order; the order of these
            // calls is the display order.
            rowIds[RowId.LinkRate] = showTimeGrid.Rows.Add();
            rowIds[RowId.MaxRate] = showTimeGrid.Rows.Add();
            rowIds[RowId.Cap] = showTimeGrid.Rows.Add();
            rowIds[RowId.Snr] = showTimeGrid.Rows.Add();
            rowIds[RowId.Power] = showTimeGrid.Rows.Add();
            rowIds[RowId.Attn] = showTimeGrid.Rows.Add();
            rowIds[RowId.Inp] = showTimeGrid.Rows.Add();
            rowIds[RowId.Delay] = showTimeGrid.Rows.Add();

            rowIds[RowId.Fec] = lineFailureGrid.Rows.Add();
            rowIds[RowId.Crc] = lineFailureGrid.Rows.Add();
            rowIds[RowId.Es] = lineFailureGrid.Rows.Add();
            rowIds[RowId.Uas] = lineFailureGrid.Rows.Add();
            rowIds[RowId.Los] = lineFailureGrid.Rows.Add();
            rowIds[RowId.Lof] = lineFailureGrid.Rows.Add();

            // Eight band rows are created whatever the record holds, so at most eight bands can be
            // shown. Rows beyond BandStatusCount stay as they are.
            rowIds[RowId.Band1] = bandStatusGrid.Rows.Add();
            rowIds[RowId.Band2] = bandStatusGrid.Rows.Add();
            rowIds[RowId.Band3] = bandStatusGrid.Rows.Add();
            rowIds[RowId.Band4] = bandStatusGrid.Rows.Add();
            rowIds[RowId.Band5] = bandStatusGrid.Rows.Add();
            rowIds[RowId.Band6] = bandStatusGrid.Rows.Add();
            rowIds[RowId.Band7] = bandStatusGrid.Rows.Add();
            rowIds[RowId.Band8] = bandStatusGrid.Rows.Add();
        }

        // Labels and centered text columns are localized here.
        // Data is set in SetControlValues().
        public void InitDslForm()
        {
            // Labels and description cells are filled before the data cells, and the graphs last.
            // The method is public, so it can be called again to overwrite everything from the
            // current Record.
            InitializeLabels();
            InitializeTableColumnHeaders();
            InitializeTableLabels();

            SetControlValues();

            InitializeGraphs();
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so the form fills itself the first time it is
        /// shown.
        /// </summary>
        private void frmDsl_Load(object sender, EventArgs e)
        {
            InitDslForm();
        }

        private void InitializeLabels()
        {
            // Labels ending in a colon use GetStringWithColon. Section titles use the plain
            // string.
            lblHdr.Text = HeaderText;
            lblDateTxt.Text = StringManager.GetStringWithColon("IDS_SD_DATE");
            lblNameTxt.Text = StringManager.GetStringWithColon("IDS_NAME");
            lblTypeTxt.Text = StringManager.GetStringWithColon("IDS_DSL_TYPE");
            lblProfileTxt.Text = StringManager.GetStringWithColon("IDS_DSL_PROFILE");
            lblModemVerTxt.Text = StringManager.GetStringWithColon("IDS_DSL_MODEM_VERSION");
            lblVendorIdTxt.Text = StringManager.GetStringWithColon("IDS_DSL_VENDOR_ID");

            lblShowtime.Text = StringManager.GetString("IDS_DSL_SHOWTIME");
            lblLineFailure.Text = StringManager.GetString("IDS_DSL_LINE_FAILURE");
            lblBandStatus.Text = StringManager.GetString("IDS_DSL_BAND_STATUS");
        }

        private void InitializeTableColumnHeaders()
        {
            // Both up/down grids share the same three localized headers. The LATN and SATN headers
            // are fixed text and are not localized.
            colDesc.HeaderText = StringManager.GetString("IDS_DSL_TEST");
            colUp.HeaderText = StringManager.GetString("IDS_DSL_UP");
            colDown.HeaderText = StringManager.GetString("IDS_DSL_DOWN");

            colDescLF.HeaderText = StringManager.GetString("IDS_DSL_TEST");
            colUpLF.HeaderText = StringManager.GetString("IDS_DSL_UP");
            colDownLF.HeaderText = StringManager.GetString("IDS_DSL_DOWN");

            colBand.HeaderText = StringManager.GetString("IDS_DSL_BAND");
            colLATN.HeaderText = "LATN";
            colSATN.HeaderText = "SATN";
            colSNR.HeaderText = StringManager.GetString("IDS_DSL_SNR_MARGIN");
            colPower.HeaderText = StringManager.GetString("IDS_DSL_POWER");
        }

        // Fill in description column of form tables
        private void InitializeTableLabels()
        {
            // Only the description column is filled here. The up and down columns are written in
            // SetControlValues.
            FillCell(showTimeGrid, RowId.LinkRate, ColId.Desc, StringManager.GetString("IDS_DSL_LINK_RATE"));
            FillCell(showTimeGrid, RowId.MaxRate, ColId.Desc, StringManager.GetString("IDS_DSL_MAX_RATE"));
            FillCell(showTimeGrid, RowId.Cap, ColId.Desc, StringManager.GetString("IDS_DSL_CAPACITY"));
            FillCell(showTimeGrid, RowId.Snr, ColId.Desc, StringManager.GetString("IDS_DSL_SNR_MARGIN"));
            FillCell(showTimeGrid, RowId.Power, ColId.Desc, StringManager.GetString("IDS_DSL_POWER"));
            FillCell(showTimeGrid, RowId.Attn, ColId.Desc, StringManager.GetString("IDS_DSL_ATTENUATION"));
            FillCell(showTimeGrid, RowId.Inp, ColId.Desc, StringManager.GetString("IDS_DSL_INP"));
            FillCell(showTimeGrid, RowId.Delay, ColId.Desc, StringManager.GetString("IDS_DSL_INT_DELAY"));

            // The line-failure counter names are fixed abbreviations and are not looked up in
            // StringManager.
            FillCell(lineFailureGrid, RowId.Fec, ColId.Desc, "FEC");
            FillCell(lineFailureGrid, RowId.Crc, ColId.Desc, "CRC");
            FillCell(lineFailureGrid, RowId.Es, ColId.Desc, "ES");
            FillCell(lineFailureGrid, RowId.Uas, ColId.Desc, "UAS");
            FillCell(lineFailureGrid, RowId.Los, ColId.Desc, "LOS");
            FillCell(lineFailureGrid, RowId.Lof, ColId.Desc, "LOF");
        }

        private void SetControlValues()
        {
            // Header labels take Record values directly. Type is shown by its enum name.
            lblNameVal.Text = Record.Name;
            lblDateVal.Text = Record.DateTime.ToString();
            lblTypeVal.Text = Record.Type.ToString();
            // The profile caption is hidden only when Profile is exactly the empty string.
            // lblProfileVal is still assigned, so it shows the same empty value.
            lblProfileTxt.Visible = Record.Profile != "";
            lblProfileVal.Text = Record.Profile;
            lblModemVerVal.Text = Record.ModemVersion;
            lblVendorIdVal.Text = Record.VendorId;

            // Capacity, SNR margin, power, attenuation and INP go through the double overload and
            // are shown with "F" formatting. Link rate, max rate and delay keep whatever type the
            // ulong or double overload resolves to.
            FillCell(showTimeGrid, RowId.LinkRate, ColId.UpStream, Record.UpStreamShowtime.LinkRate);
            FillCell(showTimeGrid, RowId.MaxRate, ColId.UpStream, Record.UpStreamShowtime.MaxRate);
            FillCell(showTimeGrid, RowId.Cap, ColId.UpStream, Record.UpStreamShowtime.Capacity);
            FillCell(showTimeGrid, RowId.Snr, ColId.UpStream, Record.UpStreamShowtime.SnrMargin);
            FillCell(showTimeGrid, RowId.Power, ColId.UpStream, Record.UpStreamShowtime.Power);
            FillCell(showTimeGrid, RowId.Attn, ColId.UpStream, Record.UpStreamShowtime.Attenuation);
            FillCell(showTimeGrid, RowId.Inp, ColId.UpStream, Record.UpStreamShowtime.Inp);
            FillCell(showTimeGrid, RowId.Delay, ColId.UpStream, Record.UpStreamShowtime.IntDelay);

            FillCell(showTimeGrid, RowId.LinkRate, ColId.DownStream, Record.DownStreamShowtime.LinkRate);
            FillCell(showTimeGrid, RowId.MaxRate, ColId.DownStream, Record.DownStreamShowtime.MaxRate);
            FillCell(showTimeGrid, RowId.Cap, ColId.DownStream, Record.DownStreamShowtime.Capacity);
            FillCell(showTimeGrid, RowId.Snr, ColId.DownStream, Record.DownStreamShowtime.SnrMargin);
            FillCell(showTimeGrid, RowId.Power, ColId.DownStream, Record.DownStreamShowtime.Power);
            FillCell(showTimeGrid, RowId.Attn, ColId.DownStream, Record.DownStreamShowtime.Attenuation);
            FillCell(showTimeGrid, RowId.Inp, ColId.DownStream, Record.DownStreamShowtime.Inp);
            FillCell(showTimeGrid, RowId.Delay, ColId.DownStream, Record.DownStreamShowtime.IntDelay);

            // Line-failure counters are written the same way, up and down each in their own column
            // of lineFailureGrid.
            FillCell(lineFailureGrid, RowId.Fec, ColId.UpStream, Record.UpLineFailure.Fec);
            FillCell(lineFailureGrid, RowId.Crc, ColId.UpStream, Record.UpLineFailure.Crc);
            FillCell(lineFailureGrid, RowId.Es, ColId.UpStream, Record.UpLineFailure.Es);
            FillCell(lineFailureGrid, RowId.Uas, ColId.UpStream, Record.UpLineFailure.Uas);
            FillCell(lineFailureGrid, RowId.Los, ColId.UpStream, Record.UpLineFailure.Los);
            FillCell(lineFailureGrid, RowId.Lof, ColId.UpStream, Record.UpLineFailure.Lof);

            FillCell(lineFailureGrid, RowId.Fec, ColId.DownStream, Record.DownLineFailure.Fec);
            FillCell(lineFailureGrid, RowId.Crc, ColId.DownStream, Record.DownLineFailure.Crc);
            FillCell(lineFailureGrid, RowId.Es, ColId.DownStream, Record.DownLineFailure.Es);
            FillCell(lineFailureGrid, RowId.Uas, ColId.DownStream, Record.DownLineFailure.Uas);
            FillCell(lineFailureGrid, RowId.Los, ColId.DownStream, Record.DownLineFailure.Los);
            FillCell(lineFailureGrid, RowId.Lof, ColId.DownStream, Record.DownLineFailure.Lof);

            // ADSL records have no band table: the whole band-status group is hidden and no band
            // rows are touched.
            if (DslRecord.ModemType.ADSL == Record.Type)
            {
                groupBox1.Visible = false;
            }
            else
            {
                groupBox1.Visible = true;
                // BandStatusCount must not exceed 8. A larger value yields a RowId with no entry
                // in rowIds.
                int count = Record.BandStatusCount;
                for (int i = 0; i < count; i++)
                {
                    // Enum arithmetic picks the row. For example, i = 2 gives Band1 + 2, which is
                    // Band3, the third band row.
                    RowId rowId = (RowId)(RowId.Band1 + i);
                    var bandRec = Record[i];

                    FillCell(bandStatusGrid, rowId, BandColId.Band, bandRec.BandName);
                    FillCell(bandStatusGrid, rowId, BandColId.LATN, bandRec.LineAttenuation);
                    FillCell(bandStatusGrid, rowId, BandColId.SATN, bandRec.SignalAttenuation);
                    FillCell(bandStatusGrid, rowId, BandColId.SNR, bandRec.SnrMargin);
                    FillCell(bandStatusGrid, rowId, BandColId.Power, bandRec.TxPower);
                }
            }

            // string.Format with "{0}" turns a null argument into an empty string instead of
            // assigning null.
            lblPhyValue.Text = string.Format("{0}", Record.PhyVer);
            lblLengthValue.Text = string.Format("{0}", Record.MeasureLengthString);
            lblLapseTimeValue.Text = string.Format("{0}", Record.LapseTime);
        }

        /// <summary>
        /// Stores the number itself in the cell, so the grid formats it for display.
        /// </summary>
        private void FillCell(DataGridView grid, RowId rowId, ColId colId, ulong data)
        {
            int row = rowIds[rowId];
            int col = (int)colId;
            grid.Rows[row].Cells[col].Value = data;
        }

        /// <summary>
        /// Column index comes from the ColId value, row index from rowIds. Shared by the text and
        /// double overloads.
        /// </summary>
        private void FillCell(DataGridView grid, RowId rowId, ColId colId, string data)
        {
            int row = rowIds[rowId];
            int col = (int)colId;

            grid.Rows[row].Cells[col].Value = data;
        }

        /// <summary>
        /// Same as the ColId version but indexed for the five band columns.
        /// </summary>
        private void FillCell(DataGridView grid, RowId rowId, BandColId colId, string data)
        {
            int row = rowIds[rowId];
            int col = (int)colId;

            grid.Rows[row].Cells[col].Value = data;
        }

        /// <summary>
        /// "F" gives fixed-point text with the current culture's default number of decimals. With
        /// two decimals, 3.14159 becomes "3.14".
        /// </summary>
        private void FillCell(DataGridView grid, RowId rowId, BandColId colId, double data)
        {
            FillCell(grid, rowId, colId, data.ToString("F"));
        }

        /// <summary>
        /// Doubles in the two up/down grids are turned into "F" text before storage, so those cells
        /// hold strings rather than numbers.
        /// </summary>
        private void FillCell(DataGridView grid, RowId rowId, ColId colId, double data)
        {
            FillCell(grid, rowId, colId, data.ToString("F"));
        }

        // hlog, bits, qln, snr
        private void InitializeGraphs()
        {
            // Each plot gets a fixed, non-localized caption and its data series from Record.
            hlogPlot.SetHeaderText("HLOG");
            hlogPlot.SetData(Record.Hlog);
            bitsPlot.SetHeaderText("Bits per Tone");
            bitsPlot.SetData(Record.BitsPerTone);
            snrPlot.SetHeaderText("SNR");
            snrPlot.SetData(Record.Snr);
            qlnPlot.SetHeaderText("QLN");
            qlnPlot.SetData(Record.Qln);
        }

        #region Printing

        /// <summary>
        /// Shows the caller's dialog first. Any result other than Cancel goes on to print with the
        /// printer settings chosen there.
        /// </summary>
        public void Print(ref PrintDialog prnDlg)
        {
            if (prnDlg.ShowDialog(this) == DialogResult.Cancel)
            {
                return;
            }
            try
            {
                // A new PrintDocument is built for each job, so the handler is attached only once
                // per document.
                var doc = new PrintDocument();
                doc.PrinterSettings = prnDlg.PrinterSettings;
                doc.PrintPage +=
                        new PrintPageEventHandler(dsl_Print);
                // Resetting the counter before Print makes each job start with the page-one
                // layout.
                printingPage = 1;
                // Exceptions thrown while setting up or printing are caught below and are not
                // passed to the caller.
                doc.Print();
            }
            catch (Exception)
            {
                // do nothing
            }
        }

        /// <summary>
        /// This is the event handler triggered for each printed page.
        /// This function will do the actual printing.
        /// </summary>
        private void dsl_Print(object sender, PrintPageEventArgs ev)
        {
            // Drawing happens inside the page margins. r is moved down and shrunk by each section
            // as it is drawn.
            Graphics g = ev.Graphics;
            Rectangle r = ev.MarginBounds;

            // The switch sees the value before the increment, so the first call draws page 1 and
            // the next draws page 2.
            switch (printingPage++)
            {
                case 1:
                    // Non-ADSL pages get 10 extra units after the header and after the summary,
                    // plus the band table drawn below.
                    bool isAdsl = true;
                    int verticalOffset = 0;
                    if (Record.Type != DslRecord.ModemType.ADSL)
                    {
                        isAdsl = false;
                        verticalOffset = 10;
                    }

                    DrawHeader(g, ref r);
                    r.Y += verticalOffset;
                    DrawSummary(g, ref r);
                    r.Y += verticalOffset;

                    // Showtime and line-failure tables sit side by side and do not move r. The
                    // fixed 170 below reserves their height.
                    DrawShowtime(g, ref r);
                    DrawLineFailure(g, ref r);

                    r.Y += 170;
                    r.Height -= 170;
                    if (!isAdsl)
                    { 
                        // DrawBandStatus moves r down a further 170, so on non-ADSL pages the HLOG
                        // plot starts below the band table.
                        DrawBandStatus(g, ref r);
                    }

                    // The plot receives a copy of the remaining area, so whatever its Print does
                    // to the rectangle does not reach r.
                    var hlogRect = new Rectangle(r.Location, r.Size);
                    hlogPlot.Print(g, ref hlogRect);

                    // A second page always follows page one.
                    ev.HasMorePages = true;
                    break;
                case 2:
                    DrawHeader(g, ref r);
                    DrawSummary(g, ref r);

                    var otherPlotRect = new Rectangle(r.Location, r.Size);
                    // The remaining height is split into three plots with a 3-unit allowance each.
                    // For example, 600 left gives plots of 197.
                    int plotHeight = otherPlotRect.Height / 3 - 3;
                    otherPlotRect.Height = plotHeight;
                    bitsPlot.Print(g, ref otherPlotRect);
                    // The 5-unit gap is added to whatever Y the previous plot's Print leaves in
                    // the shared ref rectangle.
                    otherPlotRect.Y += 5;
                    otherPlotRect.Height = plotHeight;
                    snrPlot.Print(g, ref otherPlotRect);
                    otherPlotRect.Y += 5;
                    otherPlotRect.Height = plotHeight;
                    qlnPlot.Print(g, ref otherPlotRect);

                    ev.HasMorePages = false;
                    break;
                // Any extra call after page two ends the job without drawing.
                default:
                    ev.HasMorePages = false;
                    break;
            }
        }

        /// <summary>
        /// Fills the whole remaining rectangle white and outlines it, centres the red underlined
        /// title 5 units below its top, then moves r down 55 for the next section.
        /// </summary>
        private void DrawHeader(Graphics g, ref Rectangle r)
        {
            // Draw outline
            using (var p = new Pen(Brushes.Black))
            {
                g.FillRectangle(Brushes.White, r);

                // The outline is one unit narrower and shorter so its right and bottom edges fall
                // inside the filled area.
                Size newSize = r.Size;
                newSize.Width -= 1;
                newSize.Height -= 1;
                Rectangle newRect = new Rectangle(r.Location, newSize);
                g.DrawRectangle(p, newRect);
            }

            using (var font = new Font("Arial", 16, FontStyle.Underline))
            {
                string text = HeaderText;
                SizeF stringSize = g.MeasureString(text, font);
                PointF point = new PointF();
                // Centre the title: the midpoint of r minus half the measured text width.
                point.X = r.Left + r.Width / 2 - stringSize.Width / 2;
                point.Y = r.Top + 5;
                g.DrawString(text, font, Brushes.Red, point);
            }

            r.Y += 55;
            r.Height -= 55;
        }

        private void DrawSummary(Graphics g, ref Rectangle r)
        {
            using (var font = new Font("Arial", 9, FontStyle.Regular))
            {
                // The six x positions come from r.Width alone and are not offset by r.Left.
                // r.Width / 6 is integer division. For example, with a width of 650, 650 / 6 =
                // 108, so col1 = 208, col3 = 354, col5 = 640.
                float col1 = r.Width / 6 + 100;
                float col2 = col1 + 2;
                float col3 = r.Width / 6 * 3 + 30;
                float col4 = col3 + 2;
                float col5 = r.Width / 6 * 5 + 100;
                float col6 = col5 + 2;

                string text;
                SizeF stringSize;

                // Name
                text = StringManager.GetStringWithColon("IDS_NAME");
                stringSize = g.MeasureString(text, font);
                PointF point = new PointF();
                // Captions end at col1, col3 or col5 (right-aligned by subtracting their width).
                // Values start 2 units to the right of that column.
                point.X = col1 - stringSize.Width;
                point.Y = r.Top;
                g.DrawString(text, font, Brushes.Black, point);

                text = Record.Name;
                stringSize = g.MeasureString(text, font);
                point.X = col2;
                g.DrawString(text, font, Brushes.Navy, point);

                // Date
                text = StringManager.GetStringWithColon("IDS_SD_DATE");
                stringSize = g.MeasureString(text, font);
                point.X = col3 - stringSize.Width;
                g.DrawString(text, font, Brushes.Black, point);

                // The date is printed as short date, short time and the abbreviation returned by
                // Utility.GetTimeZoneAbrev.
                text = Record.DateTime.ToShortDateString() + " " +
                            Record.DateTime.ToShortTimeString() + " " + Utility.GetTimeZoneAbrev();
                stringSize = g.MeasureString(text, font);
                point.X = col4;
                g.DrawString(text, font, Brushes.Navy, point);

                // Connection Info
                text = "Connection Info:";
                stringSize = g.MeasureString(text, font);
                point.X = col5 - stringSize.Width;
                // The "Connection Info:" heading sits 15 units above the first summary row, in the
                // right-hand column.
                point.Y = r.Top - 15;
                g.DrawString(text, font, Brushes.DarkCyan, point);

                // Vendor ID
                text = StringManager.GetStringWithColon("IDS_DSL_VENDOR_ID");
                stringSize = g.MeasureString(text, font);
                point.X = col5 - stringSize.Width;
                point.Y = r.Top;
                g.DrawString(text, font, Brushes.Black, point);

                text = Record.VendorId;
                stringSize = g.MeasureString(text, font);
                point.X = col6;
                g.DrawString(text, font, Brushes.Navy, point);
                // Each summary row is 20 units high. r is moved down after each of the three rows.
                r.Y += 20;
                r.Height -= 20;

                // Type
                text = StringManager.GetStringWithColon("IDS_DSL_TYPE");
                stringSize = g.MeasureString(text, font);
                point.X = col1 - stringSize.Width;
                point.Y = r.Top;
                g.DrawString(text, font, Brushes.Black, point);

                text = Record.Type.ToString();
                stringSize = g.MeasureString(text, font);
                point.X = col2;
                g.DrawString(text, font, Brushes.Navy, point);

                // The profile pair is printed only when Profile is not the empty string, matching
                // the on-screen visibility rule.
                if (Record.Profile != "")
                {
                    // Profile
                    text = StringManager.GetStringWithColon("IDS_DSL_PROFILE");
                    stringSize = g.MeasureString(text, font);
                    point.X = col3 - stringSize.Width;
                    g.DrawString(text, font, Brushes.Black, point);

                    text = Record.Profile;
                    stringSize = g.MeasureString(text, font);
                    point.X = col4;
                    g.DrawString(text, font, Brushes.Navy, point);
                }

                // Length
                text = "Length:";
                stringSize = g.MeasureString(text, font);
                point.X = col5 - stringSize.Width;
                g.DrawString(text, font, Brushes.Black, point);

                text = Record.MeasureLengthString.ToString();
                stringSize = g.MeasureString(text, font);
                point.X = col6;
                g.DrawString(text, font, Brushes.Navy, point);
                r.Y += 20;
                r.Height -= 20;

                // Modem Version.
                text = StringManager.GetStringWithColon("IDS_DSL_MODEM_VERSION");
                stringSize = g.MeasureString(text, font);
                point.X = col1 - stringSize.Width;
                point.Y = r.Top;
                g.DrawString(text, font, Brushes.Black, point);

                text = Record.ModemVersion;
                stringSize = g.MeasureString(text, font);
                point.X = col2;
                g.DrawString(text, font, Brushes.Navy, point);

                // Phy Version
                text = "Phy Ver:";
                stringSize = g.MeasureString(text, font);
                point.X = col3 - stringSize.Width;
                g.DrawString(text, font, Brushes.Black, point);
                
                text = "Phy Ver:";
                stringSize = g.MeasureString(text, font);
                point.X = col3 - stringSize.Width;
                g.DrawString(text, font, Brushes.Black, point);

                text = Record.PhyVer;
                stringSize = g.MeasureString(text, font);
                point.X = col4;
                g.DrawString(text, font, Brushes.Navy, point);

                // Lapse Time
                text = "Lapse Time:";
                stringSize = g.MeasureString(text, font);
                point.X = col5 - stringSize.Width;
                g.DrawString(text, font, Brushes.Black, point);

                text = Record.LapseTime.ToString();
                stringSize = g.MeasureString(text, font);
                point.X = col6;
                g.DrawString(text, font, Brushes.Navy, point);
                r.Y += 20;
                r.Height -= 20;

                // An extra 20-unit gap after the last row, so the summary consumes 80 units in
                // total.
                r.Y += 20;
                r.Height -= 20;

            }
        }

        /// <summary>
        /// Draws the showtime title and table in the left half of r. It does not move r itself, so
        /// the caller advances past the table.
        /// </summary>
        private void DrawShowtime(Graphics g, ref Rectangle r)
        {
            Rectangle newRect = new Rectangle(r.X, r.Y, r.Width, r.Height);
            newRect.X += 60;
            // The table starts 60 units in from r.X and stops 10 units short of the centre. For
            // example, with r.X = 100 and a width of 650, it runs from 160 to 415, while the
            // centre is 425.
            newRect.Width = r.Width / 2  +r.X - newRect.X - 10;

            using (var font = new Font("Arial", 14, FontStyle.Regular))
            {
                string text = StringManager.GetString("IDS_DSL_SHOWTIME");
                var stringSize = g.MeasureString(text, font);
                PointF point = new PointF();
                point.X = newRect.Left + newRect.Width / 2 - stringSize.Width / 2;
                point.Y = newRect.Top + 5;
                g.DrawString(text, font, Brushes.Black, point);
                // The table is drawn 2 units below the measured height of the title.
                newRect.Y += (int)stringSize.Height + 2;
            }

            // Widths are listed left to right. The first column has width 0 because it takes
            // whatever space the fixed up and down columns leave.
            int[] colWidths = { 0, 75, 75 };
            // 10 horizontal lines make 9 rows: one header and eight showtime values.
            DrawDataGrid(g, ref newRect, 10, colWidths, FillShowtimeGrid);
        }

        private void DrawLineFailure(Graphics g, ref Rectangle r)
        {
            Rectangle newRect = new Rectangle(r.X, r.Y, r.Width, r.Height);
            // Mirror of DrawShowtime: the table starts 10 units past the centre and ends 60 units
            // before r's right edge. The example r gives 435 to 690.
            newRect.X = newRect.Width / 2 + r.X + 10;
            newRect.Width = r.Width + r.X - newRect.X - 60;

            using (var font = new Font("Arial", 14, FontStyle.Regular))
            {
                string text = StringManager.GetString("IDS_DSL_LINE_FAILURE");
                var stringSize = g.MeasureString(text, font);
                PointF point = new PointF();
                point.X = newRect.Left + newRect.Width / 2 - stringSize.Width / 2;
                point.Y = newRect.Top + 5;
                g.DrawString(text, font, Brushes.Black, point);
                newRect.Y += (int)stringSize.Height + 2;
            }

            int[] colWidths = { 0, 75, 75 };
            // 8 lines give a header plus the six failure counters.
            DrawDataGrid(g, ref newRect, 8, colWidths, FillLineFailureGrid);
        }

        private void DrawBandStatus(Graphics g, ref Rectangle r)
        {
            Rectangle newRect = new Rectangle(r.X, r.Y, r.Width, r.Height);
            // The band table is centred, a quarter of the width in from each side.
            newRect.X += newRect.Width / 4;
            newRect.Width = newRect.Width / 2;

            using (var font = new Font("Arial", 14, FontStyle.Regular))
            {
                string text = StringManager.GetString("IDS_DSL_BAND_STATUS");
                var stringSize = g.MeasureString(text, font);
                PointF point = new PointF();
                point.X = newRect.Left + newRect.Width / 2 - stringSize.Width / 2;
                point.Y = newRect.Top + 5;
                g.DrawString(text, font, Brushes.Black, point);
                newRect.Y += (int)stringSize.Height + 2;
            }

            // Five columns: a flexible band-name column followed by four fixed value columns.
            int[] colWidths = { 0, 50, 50, 100, 75};
            // One line more than rows: one header row plus a row per band.
            DrawDataGrid(g, ref newRect, Record.BandStatusCount + 2, colWidths, FillBandStatusGrid);

            // Unlike the other two tables, this one advances the caller's r by its reserved
            // height.
            r.Y += 170;
            r.Height -= 170;
        }

        /// <summary>
        /// Draws rowCnt horizontal rules 15 units apart, the outer vertical borders and the column
        /// separators, then hands the row positions to fillGrid to draw the text. r is shortened to
        /// the drawn table height.
        /// </summary>
        private void DrawDataGrid(Graphics g, ref Rectangle r, int rowCnt, int[] colWidths, FillGrid fillGrid)
        {
            // yPos[i] is just below the i-th rule. Row k of text lies between yPos[k] and yPos[k +
            // 1], so fill methods must stay below rowCnt.
            float[] yPos = new float[rowCnt];

            using (var pen = new Pen(Brushes.LightGray))
            {
                PointF start = new PointF();
                PointF end = new PointF();
                start.X = r.Left;
                end.X = r.Right;
                float rowHeight = 15;

                //
                // Draw the grid.
                //
                for (int i = 0; i < rowCnt; i++)
                {
                    // Rules are placed from r.Top in steps of rowHeight. For example, rule 3 is at
                    // r.Top + 45.
                    yPos[i] = start.Y = end.Y = r.Top + i * rowHeight;
                    yPos[i]++;      // Set the y-offset to the next row below the row boundary.
                    // The top rule, the rule under the header row and the bottom rule are black.
                    // Inner rules use the light grey pen.
                    if (i <= 1 || i == rowCnt - 1)
                    {
                        using (var p = new Pen(Brushes.Black))
                        {
                            g.DrawLine(p, start, end);
                        }
                    }
                    else
                    {
                        g.DrawLine(pen, start, end);
                    }
                }

                // After the loop, start.Y holds the last rule's position. This sets the table
                // height, which the vertical lines below use through r.Bottom.
                r.Height = (int)start.Y - r.Top;
                start.Y = r.Top;
                end.Y = r.Bottom;

                using (var p = new Pen(Brushes.Black))
                {
                    end.X = start.X = r.Right;
                    g.DrawLine(p, start, end);

                    end.X = start.X = r.Left;
                    g.DrawLine(p, start, end);
                }

                // Column separators are inset one unit so they stop inside the black top and
                // bottom rules.
                start.Y += 1;
                end.Y -= 1;

                // i=0 for the first column which is the leftmost; it is wider than the other cols.
                int x = r.Right;
                // Walks from the right edge subtracting widths. For {0, 75, 75} this draws lines
                // at Right-75 and twice at Right-150, the second marking where the description
                // column ends.
                for (int i = colWidths.Length - 1; i >= 0; i--)
                {
                    x -= colWidths[i];
                    end.X = start.X = x;
                    g.DrawLine(pen, start, end);
                }

                // Fill methods get the resized r and the rule positions, and place text relative
                // to r.Right exactly as the separators were placed.
                fillGrid(g, r, yPos, colWidths);
            }
        }

        /// <summary>
        /// Add the showtime data to the grid.
        /// </summary>
        private void FillShowtimeGrid(Graphics g, Rectangle r, float[] yPos, int[] colWidths)
        {
            // Header text is drawn between r.Top and yPos[1]. Each data row is drawn between the
            // two rule positions around it. yPos needs at least 10 entries.
            Color c = Color.Black;
            string[] rowData =  new string[]
            {
                StringManager.GetString("IDS_DSL_TEST"),
                StringManager.GetString("IDS_DSL_UP"), 
                StringManager.GetString("IDS_DSL_DOWN"),
            };

            DrawDataRow(g, r, yPos[1], r.Top, rowData, colWidths, Color.Black);

            string text = StringManager.GetString("IDS_DSL_LINK_RATE");
            string linkRateUp = Record.UpStreamShowtime.LinkRate.ToString();
            string linkRateDown = Record.DownStreamShowtime.LinkRate.ToString();
            rowData = new string[]
            {
                text, linkRateUp, linkRateDown,
            };

            DrawDataRow(g, r, yPos[2], yPos[1], rowData, colWidths, c);

            text = StringManager.GetString("IDS_DSL_MAX_RATE");
            string maxRateUp = Record.UpStreamShowtime.MaxRate.ToString();
            string maxRateDown = Record.DownStreamShowtime.MaxRate.ToString();
            rowData = new string[]
            {
                text, maxRateUp, maxRateDown,
            };

            DrawDataRow(g, r, yPos[3], yPos[2], rowData, colWidths, c);

            text = StringManager.GetString("IDS_DSL_CAPACITY");
            // Doubles are printed with "F", matching how the on-screen grid formats them. Rates
            // and delay use their default ToString.
            string capUp = Record.UpStreamShowtime.Capacity.ToString("F");
            string capDown = Record.DownStreamShowtime.Capacity.ToString("F");
            rowData = new string[]
            {
                text, capUp, capDown,
            };

            DrawDataRow(g, r, yPos[4], yPos[3], rowData, colWidths, c);

            text = StringManager.GetString("IDS_DSL_SNR_MARGIN");
            string snrUp = Record.UpStreamShowtime.SnrMargin.ToString("F");
            string snrDown = Record.DownStreamShowtime.SnrMargin.ToString("F");
            rowData = new string[]
            {
                text, snrUp, snrDown,
            };

            DrawDataRow(g, r, yPos[5], yPos[4], rowData, colWidths, c);

            text = StringManager.GetString("IDS_DSL_POWER");
            string powerUp = Record.UpStreamShowtime.Power.ToString("F");
            string powerDown = Record.DownStreamShowtime.Power.ToString("F");
            rowData = new string[]
            {
                text, powerUp, powerDown,
            };

            DrawDataRow(g, r, yPos[6], yPos[5], rowData, colWidths, c);

            text = StringManager.GetString("IDS_DSL_ATTENUATION");
            string attnUp = Record.UpStreamShowtime.Attenuation.ToString("F");
            string attnDown = Record.DownStreamShowtime.Attenuation.ToString("F");
            rowData = new string[]
            {
                text, attnUp, attnDown,
            };

            DrawDataRow(g, r, yPos[7], yPos[6], rowData, colWidths, c);

            text = StringManager.GetString("IDS_DSL_INP");
            string inpUp = Record.UpStreamShowtime.Inp.ToString("F");
            string inpDown = Record.DownStreamShowtime.Inp.ToString("F");
            rowData = new string[]
            {
                text, inpUp, inpDown,
            };

            DrawDataRow(g, r, yPos[8], yPos[7], rowData, colWidths, c);

            text = StringManager.GetString("IDS_DSL_INT_DELAY");
            string intUp = Record.UpStreamShowtime.IntDelay.ToString();
            string intDown = Record.DownStreamShowtime.IntDelay.ToString();
            rowData = new string[]
            {
                text, intUp, intDown,
            };

            DrawDataRow(g, r, yPos[9], yPos[8], rowData, colWidths, c);
        }

        /// <summary>
        /// Add the Line Failure data to the grid.
        /// </summary>
        private void FillLineFailureGrid(Graphics g, Rectangle r, float[] yPos, int[] colWidths)
        {
            // Same layout as the showtime table, with six counters, so yPos needs at least 8
            // entries.
            Color c = Color.Black;
            string[] rowData = new string[]
            {
                StringManager.GetString("IDS_DSL_TEST"),
                StringManager.GetString("IDS_DSL_UP"), 
                StringManager.GetString("IDS_DSL_DOWN"),
            };

            DrawDataRow(g, r, yPos[1], r.Top, rowData, colWidths, Color.Black);

            string text = "FEC";
            // Counters print with their default ToString.
            string fecUp = Record.UpLineFailure.Fec.ToString();
            string fecDown = Record.DownLineFailure.Fec.ToString();
            rowData = new string[]
            {
                text, fecUp, fecDown,
            };

            DrawDataRow(g, r, yPos[2], yPos[1], rowData, colWidths, c);

            text = "CRC";
            string crcUp = Record.UpLineFailure.Crc.ToString();
            string crcDown = Record.DownLineFailure.Crc.ToString();
            rowData = new string[]
            {
                text, crcUp, crcDown,
            };

            DrawDataRow(g, r, yPos[3], yPos[2], rowData, colWidths, c);

            text = "ES";
            string esUp = Record.UpLineFailure.Es.ToString();
            string esDown = Record.DownLineFailure.Es.ToString();
            rowData = new string[]
            {
                text, esUp, esDown,
            };

            DrawDataRow(g, r, yPos[4], yPos[3], rowData, colWidths, c);

            text = "UAS";
            string uasUp = Record.UpLineFailure.Uas.ToString();
            string uasDown = Record.DownLineFailure.Uas.ToString();
            rowData = new string[]
            {
                text, uasUp, uasDown,
            };

            DrawDataRow(g, r, yPos[5], yPos[4], rowData, colWidths, c);

            text = "LOS";
            string losUp = Record.UpLineFailure.Los.ToString();
            string losDown = Record.DownLineFailure.Los.ToString();
            rowData = new string[]
            {
                text, losUp, losDown,
            };

            DrawDataRow(g, r, yPos[6], yPos[5], rowData, colWidths, c);

            text = "LOF";
            string lofUp = Record.UpLineFailure.Lof.ToString();
            string lofDown = Record.DownLineFailure.Lof.ToString();
            rowData = new string[]
            {
                text, lofUp, lofDown,
            };

            DrawDataRow(g, r, yPos[7], yPos[6], rowData, colWidths, c);
        }

        /// <summary>
        /// Add the Band Status data to the grid.
        /// </summary>
        private void FillBandStatusGrid(Graphics g, Rectangle r, float[] yPos, int[] colWidths)
        {
            Color c = Color.Black;
            // The printed band header repeats the on-screen column names, including the fixed LATN
            // and SATN text.
            var rowData = new string[]
            {
                StringManager.GetString("IDS_DSL_BAND"),
                "LATN", "SATN", StringManager.GetString("IDS_DSL_SNR_MARGIN"), StringManager.GetString("IDS_DSL_POWER"),
            };

            DrawDataRow(g, r, yPos[1], r.Top, rowData, colWidths, Color.Black);

            // One row per band record, with no eight-row cap as on screen. yPos must have
            // BandStatusCount + 2 entries, as DrawBandStatus passes.
            int cnt = Record.BandStatusCount;
            for (int i = 0; i < cnt; i++)
            {
                var rec = Record[i];
                var bandName = rec.BandName;
                var latn = rec.LineAttenuation.ToString("F");
                var satn = rec.SignalAttenuation.ToString("F");
                var snr = rec.SnrMargin.ToString("F");
                var power = rec.TxPower.ToString("F");
                rowData = new string[]
                {
                    bandName, latn, satn, snr, power,
                };

                // Band i is drawn between the rule below the header row offset by i, and the one
                // after it.
                DrawDataRow(g, r, yPos[i + 2], yPos[i + 1], rowData, colWidths, c);
            }
        }

        /// <summary>
        /// Draw a row of displayable data.
        /// </summary>
        private void DrawDataRow(Graphics g, Rectangle r, float pos1, float pos2, string[] colValues, int[] colWidths, Color c)
        {
            // Text is vertically centred between pos1 and pos2 using the first value's height.
            // colValues needs at least as many entries as colWidths.
            using (var font = new Font("Arial", 10, FontStyle.Regular))
            {
                PointF xy = new PointF();
                SizeF size = g.MeasureString(colValues[0], font);
                xy.Y = (pos1 + pos2) / 2 - size.Height / 2;

                int colWidth = 0;
                // Columns are placed from the right. colWidth accumulates the widths already
                // passed, so each value is centred in its own slot.
                for (int j = colWidths.Length - 1; j >= 0; j--)
                {
                    if (colWidths.Length > 0)
                    {
                        string item = colValues[j];
                        size = g.MeasureString(item, font);
                        if (j > 0)
                        {
                            // For r.Right = 500 and widths {0, 75, 75}: column 2 is centred at
                            // 462.5, then column 1 at 387.5.
                            xy.X = r.Right - colWidth - colWidths[j] / 2 - size.Width / 2;
                            colWidth += colWidths[j];
                        }
                        else
                        {
                            // The first column is left-aligned 5 units inside the table instead of
                            // centred.
                            xy.X = r.Left + 5;
                        }

                        g.DrawString(item, font, Brushes.Black, xy);
                    }
                }
            }
        }

        /// <summary>
        /// Callback that DrawDataGrid uses to write cell text once the grid lines and yPos are
        /// known.
        /// </summary>
        private delegate void FillGrid(Graphics g, Rectangle r, float[] yPos, int[] colWidths);

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for components created by the designer. It is disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases designer components when disposing explicitly, then lets Form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the screen layout. The grids are read-only with user row add/delete disabled, so
        /// their only rows are those from InitializeTableRows. Column AddRange order defines the
        /// indexes ColId and BandColId rely on. Load is wired to frmDsl_Load at the end.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            this.lblHdr = new Label();
            this.showTimeGrid = new DataGridView();
            this.colDesc = new DataGridViewTextBoxColumn();
            this.colUp = new DataGridViewTextBoxColumn();
            this.colDown = new DataGridViewTextBoxColumn();
            this.panel1 = new Panel();
            this.groupBox3 = new GroupBox();
            this.lblLapseTimeTxt = new Label();
            this.lblLapseTimeValue = new Label();
            this.label1 = new Label();
            this.lblLengthValue = new Label();
            this.lblVendorIdTxt = new Label();
            this.lblVendorIdVal = new Label();
            this.lblPhyVer = new Label();
            this.lblModemVerVal = new Label();
            this.lblPhyValue = new Label();
            this.lblModemVerTxt = new Label();
            this.lblProfileVal = new Label();
            this.lblProfileTxt = new Label();
            this.lblTypeVal = new Label();
            this.lblTypeTxt = new Label();
            this.lblDateVal = new Label();
            this.lblDateTxt = new Label();
            this.lblNameVal = new Label();
            this.lblNameTxt = new Label();
            this.lineFailureGrid = new DataGridView();
            this.colDescLF = new DataGridViewTextBoxColumn();
            this.colUpLF = new DataGridViewTextBoxColumn();
            this.colDownLF = new DataGridViewTextBoxColumn();
            this.lblShowtime = new Label();
            this.lblLineFailure = new Label();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.hlogPlot = new FentaTra.UserControls.DslPlot();
            this.qlnPlot = new FentaTra.UserControls.DslPlot();
            this.bitsPlot = new FentaTra.UserControls.DslPlot();
            this.snrPlot = new FentaTra.UserControls.DslPlot();
            this.groupBox2 = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.bandStatusGrid = new DataGridView();
            this.colBand = new DataGridViewTextBoxColumn();
            this.colLATN = new DataGridViewTextBoxColumn();
            this.colSATN = new DataGridViewTextBoxColumn();
            this.colSNR = new DataGridViewTextBoxColumn();
            this.colPower = new DataGridViewTextBoxColumn();
            this.lblBandStatus = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.showTimeGrid)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineFailureGrid)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bandStatusGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHdr
            // 
            this.lblHdr.BackColor = Color.White;
            this.lblHdr.Font = new Font("Arial", 16.2F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHdr.Location = new Point(272, 4);
            this.lblHdr.Name = "lblHdr";
            this.lblHdr.Size = new Size(600, 32);
            this.lblHdr.TabIndex = 18;
            this.lblHdr.Text = "lblHdr";
            this.lblHdr.TextAlign = ContentAlignment.TopCenter;
            // 
            // showTimeGrid
            // 
            this.showTimeGrid.AllowUserToAddRows = false;
            this.showTimeGrid.AllowUserToDeleteRows = false;
            this.showTimeGrid.AllowUserToResizeRows = false;
            this.showTimeGrid.BackgroundColor = SystemColors.Window;
            this.showTimeGrid.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.showTimeGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.showTimeGrid.ColumnHeadersHeight = 25;
            this.showTimeGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.showTimeGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.colDesc,
            this.colUp,
            this.colDown});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.showTimeGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.showTimeGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.showTimeGrid.Location = new Point(0, 49);
            this.showTimeGrid.Margin = new Padding(5);
            this.showTimeGrid.MultiSelect = false;
            this.showTimeGrid.Name = "showTimeGrid";
            this.showTimeGrid.ReadOnly = true;
            this.showTimeGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.showTimeGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.showTimeGrid.RowHeadersWidth = 6;
            this.showTimeGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.showTimeGrid.RowTemplate.Height = 24;
            this.showTimeGrid.ScrollBars = ScrollBars.None;
            this.showTimeGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.showTimeGrid.Size = new Size(312, 230);
            this.showTimeGrid.TabIndex = 28;
            // 
            // colDesc
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.colDesc.DefaultCellStyle = dataGridViewCellStyle4;
            this.colDesc.HeaderText = "colDesc";
            this.colDesc.Name = "colDesc";
            this.colDesc.ReadOnly = true;
            this.colDesc.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colUp
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.colUp.DefaultCellStyle = dataGridViewCellStyle5;
            this.colUp.HeaderText = "colUp";
            this.colUp.Name = "colUp";
            this.colUp.ReadOnly = true;
            this.colUp.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colDown
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.colDown.DefaultCellStyle = dataGridViewCellStyle6;
            this.colDown.HeaderText = "colDown";
            this.colDown.Name = "colDown";
            this.colDown.ReadOnly = true;
            this.colDown.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.lblPhyVer);
            this.panel1.Controls.Add(this.lblModemVerVal);
            this.panel1.Controls.Add(this.lblHdr);
            this.panel1.Controls.Add(this.lblPhyValue);
            this.panel1.Controls.Add(this.lblModemVerTxt);
            this.panel1.Controls.Add(this.lblProfileVal);
            this.panel1.Controls.Add(this.lblProfileTxt);
            this.panel1.Controls.Add(this.lblTypeVal);
            this.panel1.Controls.Add(this.lblTypeTxt);
            this.panel1.Controls.Add(this.lblDateVal);
            this.panel1.Controls.Add(this.lblDateTxt);
            this.panel1.Controls.Add(this.lblNameVal);
            this.panel1.Controls.Add(this.lblNameTxt);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1218, 189);
            this.panel1.TabIndex = 29;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblLapseTimeTxt);
            this.groupBox3.Controls.Add(this.lblLapseTimeValue);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.lblLengthValue);
            this.groupBox3.Controls.Add(this.lblVendorIdTxt);
            this.groupBox3.Controls.Add(this.lblVendorIdVal);
            this.groupBox3.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new Point(709, 39);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(359, 123);
            this.groupBox3.TabIndex = 38;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Connection Info";
            // 
            // lblLapseTimeTxt
            // 
            this.lblLapseTimeTxt.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblLapseTimeTxt.Location = new Point(47, 77);
            this.lblLapseTimeTxt.Name = "lblLapseTimeTxt";
            this.lblLapseTimeTxt.Size = new Size(102, 20);
            this.lblLapseTimeTxt.TabIndex = 33;
            this.lblLapseTimeTxt.Text = "Lapse Time:";
            this.lblLapseTimeTxt.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblLapseTimeValue
            // 
            this.lblLapseTimeValue.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLapseTimeValue.Location = new Point(162, 77);
            this.lblLapseTimeValue.Name = "lblLapseTimeValue";
            this.lblLapseTimeValue.Size = new Size(164, 20);
            this.lblLapseTimeValue.TabIndex = 32;
            this.lblLapseTimeValue.Text = "lapseTime";
            this.lblLapseTimeValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label1.Location = new Point(47, 52);
            this.label1.Name = "label1";
            this.label1.Size = new Size(102, 20);
            this.label1.TabIndex = 31;
            this.label1.Text = "Length:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblLengthValue
            // 
            this.lblLengthValue.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLengthValue.ImageAlign = ContentAlignment.TopLeft;
            this.lblLengthValue.Location = new Point(167, 52);
            this.lblLengthValue.Name = "lblLengthValue";
            this.lblLengthValue.Size = new Size(116, 17);
            this.lblLengthValue.TabIndex = 30;
            this.lblLengthValue.Text = "Length";
            this.lblLengthValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblVendorIdTxt
            // 
            this.lblVendorIdTxt.BackColor = Color.Transparent;
            this.lblVendorIdTxt.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblVendorIdTxt.Location = new Point(10, 30);
            this.lblVendorIdTxt.Name = "lblVendorIdTxt";
            this.lblVendorIdTxt.Size = new Size(150, 19);
            this.lblVendorIdTxt.TabIndex = 28;
            this.lblVendorIdTxt.Text = "lblTermModeTxt";
            this.lblVendorIdTxt.TextAlign = ContentAlignment.TopRight;
            // 
            // lblVendorIdVal
            // 
            this.lblVendorIdVal.BackColor = Color.Transparent;
            this.lblVendorIdVal.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblVendorIdVal.ForeColor = SystemColors.MenuHighlight;
            this.lblVendorIdVal.Location = new Point(162, 30);
            this.lblVendorIdVal.Name = "lblVendorIdVal";
            this.lblVendorIdVal.Size = new Size(163, 20);
            this.lblVendorIdVal.TabIndex = 29;
            this.lblVendorIdVal.Text = "lblTermModeVal";
            this.lblVendorIdVal.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblPhyVer
            // 
            this.lblPhyVer.AutoSize = true;
            this.lblPhyVer.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblPhyVer.Location = new Point(382, 141);
            this.lblPhyVer.Name = "lblPhyVer";
            this.lblPhyVer.Size = new Size(87, 18);
            this.lblPhyVer.TabIndex = 28;
            this.lblPhyVer.Text = "Phy Version";
            this.lblPhyVer.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblModemVerVal
            // 
            this.lblModemVerVal.BackColor = Color.Transparent;
            this.lblModemVerVal.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblModemVerVal.ForeColor = SystemColors.MenuHighlight;
            this.lblModemVerVal.Location = new Point(174, 143);
            this.lblModemVerVal.Name = "lblModemVerVal";
            this.lblModemVerVal.Size = new Size(150, 19);
            this.lblModemVerVal.TabIndex = 27;
            this.lblModemVerVal.Text = "lblProfileVal";
            this.lblModemVerVal.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblPhyValue
            // 
            this.lblPhyValue.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblPhyValue.ForeColor = SystemColors.Highlight;
            this.lblPhyValue.Location = new Point(488, 138);
            this.lblPhyValue.Name = "lblPhyValue";
            this.lblPhyValue.Size = new Size(183, 24);
            this.lblPhyValue.TabIndex = 0;
            this.lblPhyValue.Text = "label1";
            this.lblPhyValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblModemVerTxt
            // 
            this.lblModemVerTxt.BackColor = Color.Transparent;
            this.lblModemVerTxt.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblModemVerTxt.Location = new Point(7, 143);
            this.lblModemVerTxt.Name = "lblModemVerTxt";
            this.lblModemVerTxt.Size = new Size(150, 19);
            this.lblModemVerTxt.TabIndex = 26;
            this.lblModemVerTxt.Text = "lblProfileTxt";
            this.lblModemVerTxt.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblProfileVal
            // 
            this.lblProfileVal.BackColor = Color.Transparent;
            this.lblProfileVal.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblProfileVal.ForeColor = SystemColors.MenuHighlight;
            this.lblProfileVal.Location = new Point(488, 109);
            this.lblProfileVal.Name = "lblProfileVal";
            this.lblProfileVal.Size = new Size(183, 19);
            this.lblProfileVal.TabIndex = 25;
            this.lblProfileVal.Text = "lblTermModeVal";
            this.lblProfileVal.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblProfileTxt
            // 
            this.lblProfileTxt.BackColor = Color.Transparent;
            this.lblProfileTxt.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblProfileTxt.Location = new Point(319, 108);
            this.lblProfileTxt.Name = "lblProfileTxt";
            this.lblProfileTxt.Size = new Size(150, 19);
            this.lblProfileTxt.TabIndex = 24;
            this.lblProfileTxt.Text = "lblTermModeTxt";
            this.lblProfileTxt.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTypeVal
            // 
            this.lblTypeVal.BackColor = Color.Transparent;
            this.lblTypeVal.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTypeVal.ForeColor = SystemColors.MenuHighlight;
            this.lblTypeVal.Location = new Point(174, 109);
            this.lblTypeVal.Name = "lblTypeVal";
            this.lblTypeVal.Size = new Size(150, 19);
            this.lblTypeVal.TabIndex = 23;
            this.lblTypeVal.Text = "lblProfileVal";
            this.lblTypeVal.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTypeTxt
            // 
            this.lblTypeTxt.BackColor = Color.Transparent;
            this.lblTypeTxt.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTypeTxt.Location = new Point(7, 109);
            this.lblTypeTxt.Name = "lblTypeTxt";
            this.lblTypeTxt.Size = new Size(150, 19);
            this.lblTypeTxt.TabIndex = 22;
            this.lblTypeTxt.Text = "lblProfileTxt";
            this.lblTypeTxt.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblDateVal
            // 
            this.lblDateVal.BackColor = Color.Transparent;
            this.lblDateVal.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDateVal.ForeColor = SystemColors.MenuHighlight;
            this.lblDateVal.Location = new Point(487, 80);
            this.lblDateVal.Name = "lblDateVal";
            this.lblDateVal.Size = new Size(199, 18);
            this.lblDateVal.TabIndex = 21;
            this.lblDateVal.Text = "lblDateVal";
            this.lblDateVal.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDateTxt
            // 
            this.lblDateTxt.BackColor = Color.Transparent;
            this.lblDateTxt.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDateTxt.Location = new Point(319, 80);
            this.lblDateTxt.Name = "lblDateTxt";
            this.lblDateTxt.Size = new Size(150, 18);
            this.lblDateTxt.TabIndex = 20;
            this.lblDateTxt.Text = "lblDateTxt";
            this.lblDateTxt.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblNameVal
            // 
            this.lblNameVal.BackColor = Color.Transparent;
            this.lblNameVal.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblNameVal.ForeColor = SystemColors.MenuHighlight;
            this.lblNameVal.Location = new Point(174, 80);
            this.lblNameVal.Name = "lblNameVal";
            this.lblNameVal.Size = new Size(150, 18);
            this.lblNameVal.TabIndex = 19;
            this.lblNameVal.Text = "lblNameVal";
            this.lblNameVal.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblNameTxt
            // 
            this.lblNameTxt.BackColor = Color.Transparent;
            this.lblNameTxt.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblNameTxt.Location = new Point(7, 80);
            this.lblNameTxt.Name = "lblNameTxt";
            this.lblNameTxt.Size = new Size(150, 18);
            this.lblNameTxt.TabIndex = 18;
            this.lblNameTxt.Text = "lblNameTxt";
            this.lblNameTxt.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lineFailureGrid
            // 
            this.lineFailureGrid.AllowUserToAddRows = false;
            this.lineFailureGrid.AllowUserToDeleteRows = false;
            this.lineFailureGrid.AllowUserToResizeRows = false;
            this.lineFailureGrid.BackgroundColor = SystemColors.Window;
            this.lineFailureGrid.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = SystemColors.Control;
            dataGridViewCellStyle7.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            dataGridViewCellStyle7.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.True;
            this.lineFailureGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.lineFailureGrid.ColumnHeadersHeight = 25;
            this.lineFailureGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.lineFailureGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.colDescLF,
            this.colUpLF,
            this.colDownLF});
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = SystemColors.Window;
            dataGridViewCellStyle8.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.False;
            this.lineFailureGrid.DefaultCellStyle = dataGridViewCellStyle8;
            this.lineFailureGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.lineFailureGrid.Location = new Point(351, 49);
            this.lineFailureGrid.Name = "lineFailureGrid";
            this.lineFailureGrid.ReadOnly = true;
            this.lineFailureGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = SystemColors.Control;
            dataGridViewCellStyle9.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.True;
            this.lineFailureGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.lineFailureGrid.RowHeadersWidth = 6;
            this.lineFailureGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.lineFailureGrid.RowTemplate.Height = 24;
            this.lineFailureGrid.ScrollBars = ScrollBars.None;
            this.lineFailureGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.lineFailureGrid.Size = new Size(300, 230);
            this.lineFailureGrid.TabIndex = 30;
            // 
            // colDescLF
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.colDescLF.DefaultCellStyle = dataGridViewCellStyle10;
            this.colDescLF.HeaderText = "colDescLF";
            this.colDescLF.Name = "colDescLF";
            this.colDescLF.ReadOnly = true;
            this.colDescLF.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colUpLF
            // 
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.colUpLF.DefaultCellStyle = dataGridViewCellStyle11;
            this.colUpLF.HeaderText = "colUpLF";
            this.colUpLF.Name = "colUpLF";
            this.colUpLF.ReadOnly = true;
            this.colUpLF.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colDownLF
            // 
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.colDownLF.DefaultCellStyle = dataGridViewCellStyle12;
            this.colDownLF.HeaderText = "colDownLF";
            this.colDownLF.Name = "colDownLF";
            this.colDownLF.ReadOnly = true;
            this.colDownLF.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // lblShowtime
            // 
            this.lblShowtime.BackColor = Color.Transparent;
            this.lblShowtime.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblShowtime.Location = new Point(82, 18);
            this.lblShowtime.Name = "lblShowtime";
            this.lblShowtime.Size = new Size(150, 30);
            this.lblShowtime.TabIndex = 31;
            this.lblShowtime.Text = "lblProfileTxt";
            this.lblShowtime.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblLineFailure
            // 
            this.lblLineFailure.BackColor = Color.Transparent;
            this.lblLineFailure.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLineFailure.Location = new Point(431, 14);
            this.lblLineFailure.Name = "lblLineFailure";
            this.lblLineFailure.Size = new Size(150, 30);
            this.lblLineFailure.TabIndex = 32;
            this.lblLineFailure.Text = "lblProfileTxt";
            this.lblLineFailure.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 189);
            this.panel2.Margin = new Padding(5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1218, 2500);
            this.panel2.TabIndex = 33;
            // 
            // panel3
            // 
            this.panel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel3.Controls.Add(this.hlogPlot);
            this.panel3.Controls.Add(this.qlnPlot);
            this.panel3.Controls.Add(this.bitsPlot);
            this.panel3.Controls.Add(this.snrPlot);
            this.panel3.Location = new Point(0, 344);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1059, 2500);
            this.panel3.TabIndex = 38;
            // 
            // hlogPlot
            // 
            this.hlogPlot.IsBondedModem = false;
            this.hlogPlot.IsSelected = false;
            this.hlogPlot.Location = new Point(20, 43);
            this.hlogPlot.Name = "hlogPlot";
            this.hlogPlot.PlotIndex = 0;
            this.hlogPlot.Size = new Size(900, 500);
            this.hlogPlot.TabIndex = 34;
            // 
            // qlnPlot
            // 
            this.qlnPlot.IsBondedModem = false;
            this.qlnPlot.IsSelected = false;
            this.qlnPlot.Location = new Point(20, 1679);
            this.qlnPlot.Name = "qlnPlot";
            this.qlnPlot.PlotIndex = 0;
            this.qlnPlot.Size = new Size(900, 500);
            this.qlnPlot.TabIndex = 37;
            // 
            // bitsPlot
            // 
            this.bitsPlot.IsBondedModem = false;
            this.bitsPlot.IsSelected = false;
            this.bitsPlot.Location = new Point(20, 584);
            this.bitsPlot.Name = "bitsPlot";
            this.bitsPlot.PlotIndex = 0;
            this.bitsPlot.Size = new Size(900, 500);
            this.bitsPlot.TabIndex = 35;
            // 
            // snrPlot
            // 
            this.snrPlot.IsBondedModem = false;
            this.snrPlot.IsSelected = false;
            this.snrPlot.Location = new Point(4, 1142);
            this.snrPlot.Name = "snrPlot";
            this.snrPlot.PlotIndex = 0;
            this.snrPlot.Size = new Size(900, 500);
            this.snrPlot.TabIndex = 36;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblShowtime);
            this.groupBox2.Controls.Add(this.lineFailureGrid);
            this.groupBox2.Controls.Add(this.showTimeGrid);
            this.groupBox2.Controls.Add(this.lblLineFailure);
            this.groupBox2.Location = new Point(10, 13);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(676, 309);
            this.groupBox2.TabIndex = 38;
            this.groupBox2.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.bandStatusGrid);
            this.groupBox1.Controls.Add(this.lblBandStatus);
            this.groupBox1.Location = new Point(692, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(367, 309);
            this.groupBox1.TabIndex = 35;
            this.groupBox1.TabStop = false;
            // 
            // bandStatusGrid
            // 
            this.bandStatusGrid.AllowUserToAddRows = false;
            this.bandStatusGrid.AllowUserToDeleteRows = false;
            this.bandStatusGrid.AllowUserToResizeRows = false;
            this.bandStatusGrid.BackgroundColor = SystemColors.Window;
            this.bandStatusGrid.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.BackColor = SystemColors.Control;
            dataGridViewCellStyle13.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = DataGridViewTriState.True;
            this.bandStatusGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.bandStatusGrid.ColumnHeadersHeight = 25;
            this.bandStatusGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.bandStatusGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.colBand,
            this.colLATN,
            this.colSATN,
            this.colSNR,
            this.colPower});
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = SystemColors.Window;
            dataGridViewCellStyle14.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle14.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = DataGridViewTriState.False;
            this.bandStatusGrid.DefaultCellStyle = dataGridViewCellStyle14;
            this.bandStatusGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.bandStatusGrid.Location = new Point(6, 47);
            this.bandStatusGrid.Name = "bandStatusGrid";
            this.bandStatusGrid.ReadOnly = true;
            this.bandStatusGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = SystemColors.Control;
            dataGridViewCellStyle15.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = DataGridViewTriState.True;
            this.bandStatusGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.bandStatusGrid.RowHeadersWidth = 6;
            this.bandStatusGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.bandStatusGrid.RowTemplate.Height = 24;
            this.bandStatusGrid.ScrollBars = ScrollBars.None;
            this.bandStatusGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.bandStatusGrid.Size = new Size(355, 256);
            this.bandStatusGrid.TabIndex = 34;
            // 
            // colBand
            // 
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.colBand.DefaultCellStyle = dataGridViewCellStyle16;
            this.colBand.FillWeight = 70F;
            this.colBand.HeaderText = "colBand";
            this.colBand.Name = "colBand";
            this.colBand.ReadOnly = true;
            this.colBand.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colBand.Width = 70;
            // 
            // colLATN
            // 
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.colLATN.DefaultCellStyle = dataGridViewCellStyle17;
            this.colLATN.FillWeight = 70F;
            this.colLATN.HeaderText = "colLATN";
            this.colLATN.Name = "colLATN";
            this.colLATN.ReadOnly = true;
            this.colLATN.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colLATN.Width = 75;
            // 
            // colSATN
            // 
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.colSATN.DefaultCellStyle = dataGridViewCellStyle18;
            this.colSATN.HeaderText = "colSATN";
            this.colSATN.Name = "colSATN";
            this.colSATN.ReadOnly = true;
            this.colSATN.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colSATN.Width = 70;
            // 
            // colSNR
            // 
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle19.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.colSNR.DefaultCellStyle = dataGridViewCellStyle19;
            this.colSNR.HeaderText = "colSNR";
            this.colSNR.Name = "colSNR";
            this.colSNR.ReadOnly = true;
            this.colSNR.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colSNR.Width = 70;
            // 
            // colPower
            // 
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.colPower.DefaultCellStyle = dataGridViewCellStyle20;
            this.colPower.HeaderText = "colPower";
            this.colPower.Name = "colPower";
            this.colPower.ReadOnly = true;
            this.colPower.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colPower.Width = 70;
            // 
            // lblBandStatus
            // 
            this.lblBandStatus.BackColor = Color.Transparent;
            this.lblBandStatus.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblBandStatus.Location = new Point(120, 14);
            this.lblBandStatus.Name = "lblBandStatus";
            this.lblBandStatus.Size = new Size(150, 30);
            this.lblBandStatus.TabIndex = 33;
            this.lblBandStatus.Text = "lblBandStatus";
            this.lblBandStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // frmDsl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(1238, 1090);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "frmDsl";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Load += new EventHandler(this.frmDsl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.showTimeGrid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lineFailureGrid)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bandStatusGrid)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Controls created in InitializeComponent. The code above reads or writes the labels,
        /// grids and columns by these names.
        /// </summary>
        private Label lblHdr;
        private DataGridView showTimeGrid;
        private Panel panel1;
        private Label lblProfileVal;
        private Label lblProfileTxt;
        private Label lblTypeVal;
        private Label lblTypeTxt;
        private Label lblDateVal;
        private Label lblDateTxt;
        private Label lblNameVal;
        private Label lblNameTxt;
        private Label lblVendorIdVal;
        private Label lblVendorIdTxt;
        private Label lblModemVerVal;
        private Label lblModemVerTxt;
        private DataGridView lineFailureGrid;
        private Label lblShowtime;
        private Label lblLineFailure;
        private Panel panel2;
        /// <summary>
        /// The four plots that InitializeGraphs fills. HLOG prints on page one, the others on page
        /// two.
        /// </summary>
        private FentaTra.UserControls.DslPlot hlogPlot;
        private FentaTra.UserControls.DslPlot bitsPlot;
        private FentaTra.UserControls.DslPlot snrPlot;
        private FentaTra.UserControls.DslPlot qlnPlot;
        private DataGridView bandStatusGrid;
        private Label lblBandStatus;
        /// <summary>
        /// Holds the band-status grid. SetControlValues hides it for ADSL records.
        /// </summary>
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label lblLapseTimeTxt;
        private Label lblLapseTimeValue;
        private Label label1;
        private Label lblLengthValue;
        private Label lblPhyVer;
        private Label lblPhyValue;
        private Panel panel3;
        private DataGridViewTextBoxColumn colDesc;
        private DataGridViewTextBoxColumn colUp;
        private DataGridViewTextBoxColumn colDown;
        private DataGridViewTextBoxColumn colDescLF;
        private DataGridViewTextBoxColumn colUpLF;
        private DataGridViewTextBoxColumn colDownLF;
        private DataGridViewTextBoxColumn colBand;
        private DataGridViewTextBoxColumn colLATN;
        private DataGridViewTextBoxColumn colSATN;
        private DataGridViewTextBoxColumn colSNR;
        private DataGridViewTextBoxColumn colPower;

        #endregion
    }
}
