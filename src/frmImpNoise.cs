/*
 * Shows one impulse noise record as a borderless child form: four label pairs for name, date,
 * filter and termination mode, plus a bar chart with one series per threshold. SetImpulseNoiseData
 * stores the record, fills the labels and rebuilds the chart series, and the VisibleChanged
 * handler re-applies localized text and rewrites the series legends whenever the form is shown.
 * PrintImpulse and SaveAsBmpFile both draw the same header and summary through DrawHeader and
 * DrawSummary, then place the chart image below them. DrawSummary reads the stored record, so a
 * record must be set before printing or saving. ClearTrace drops the record and empties the chart.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;


namespace FentaTra
{
    public partial class frmImpNoise : System.Windows.Forms.Form
    {

        #region Class Level Declarations
        /// <summary>
        /// The record last passed to SetImpulseNoiseData. It is null before that call and after
        /// ClearTrace, and it is read by the legend rebuild and by DrawSummary.
        /// </summary>
        ImpulseNoiseRecord rcd;
        public frmImpNoise()
        {
            InitializeComponent();
            // Filling the parent and turning off TopLevel lets this Form be added as a child
            // control inside another container.
            Dock = DockStyle.Fill;
            TopLevel = false;
        }
        public ImpulseNoiseRecord CurrentRecord
        {
            get
            {
                return rcd;
            }
        }
        /// <summary>
        /// Series colors indexed by threshold position n, so only thresholds 0 to 2 have a color.
        /// </summary>
        Color[] crThresBrush = { Color.MediumSlateBlue, Color.MediumSpringGreen, Color.Khaki };
        MilalioBarCtrl barImp;
        #endregion

        #region Init Methods
        //----------------------------------------------------------------------
        // FUNCTION:	Dispose
        // DESCRIPTION:	Override dispose to clean up component list.
        //----------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        void InitializeStrings()
        {
            // The same header text is built again in DrawHeader for printed and saved output.
            lblHdr.Text = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_IMP_NOISE_DATA");
            lblTermModeTxt.Text = StringManager.GetStringWithColon("IDS_IMP_TERM_MODE");
            lblFilterTxt.Text = StringManager.GetStringWithColon("IDS_SCRIPT_IMP_FILTER");
            lblDateTxt.Text = StringManager.GetStringWithColon("IDS_SD_DATE");
            lblNameTxt.Text = StringManager.GetStringWithColon("IDS_NAME");
            barImp.VerticalUnitText = StringManager.GetString("IDS_IMPULSES");
            barImp.HorizontalUnitText = StringManager.GetString("IDS_SECONDS_ABBR");
        }
        #endregion
        private void frmImpNoise_Load(object sender, EventArgs e)
        {
           InitializeStrings();
        }
        private void frmImpNoise_VisibleChanged(object sender, EventArgs e)
        {
            // Text is re-applied every time the form becomes visible, not only at Load.
            if (this.Visible)
            {
                InitializeStrings();
                if (barImp != null && rcd != null)
                {

                    // Series i is matched to threshold i because SetImpulseNoiseData adds the
                    // series in threshold order.
                    int nThresholdMadeValue = 0;
                    
                    foreach (DataSeries dsImp in barImp.dsList)
                    {
                        // The legend is the threshold plus 90 when the default unit is dBuV, then
                        // the unit text, then " : " and that threshold's total. For example,
                        // threshold -40 with total 12 under dBuV gives "50" + unit + " : 12".
                        dsImp.Legend = string.Format("{0}{1}", rcd.ThresholdValues[nThresholdMadeValue] + ((SidekickDesktopSettings.DefaultDBUnit == DBUnitValues.DefaultdBUv) ? 90 : 0), SidekickDesktopSettings.GetDefaultDBUnit()) + " : " + rcd.Items[nThresholdMadeValue].Total;
                        nThresholdMadeValue += 1;
                    }
                }
            }
        }
        
        #region CommandAction
        public void SetImpulseNoiseData(ref ImpulseNoiseRecord r)
        {
            rcd = new ImpulseNoiseRecord();
            // The new object is discarded, so rcd refers to the caller's record itself, not a
            // copy.
            rcd = r;
            this.lblNameVal.Text = rcd.TestId;
            this.lblDateVal.Text = rcd.TestDate.ToShortDateString() + " " + rcd.TestDate.ToShortTimeString();
            // Version 2 data uses FilterV2Text and any other version uses FilterText. DrawSummary
            // makes the same choice.
            if (rcd.DataVersion == 2)
            {
                lblFilterVal.Text = rcd.FilterV2Text();
            }
            else
            {
                lblFilterVal.Text = rcd.FilterText();    
            }
            
            this.lblTermModeVal.Text = rcd.TerminationModeText(false);
            
            // Clearing first keeps series from earlier records from piling up across calls.
            barImp.ClearData(); // Remove all previous records
            for (int n = 0; n < rcd.ThresholdsCount; n++)
            {
                DataSeries dsImp = new DataSeries();
                // Length sets the number of buckets, while Size counts the stored items. Each
                // item's X_Data, truncated to int, picks its bucket, which must lie in
                // 0..Length-1. Unset buckets stay 0, and a later item with the same index
                // overwrites an earlier one. For example, Length 5 with items (1, 3) and (4, 7)
                // gives [0, 3, 0, 0, 7].
                int[] arrItems = new int[rcd.Items[n].Length];
                for (int k = 0; k < rcd.Items[n].Size; k++)
                {
                    int nIndex = (int)rcd.Items[n].Items[k].X_Data;
                    arrItems[nIndex] = rcd.Items[n].Items[k].ImpulseValue;
                }

                dsImp.Items = arrItems;
                dsImp.Color = crThresBrush[n];
                // Same legend format as the VisibleChanged rebuild.
                dsImp.Legend = string.Format("{0}{1}", rcd.ThresholdValues[n] + ((SidekickDesktopSettings.DefaultDBUnit == DBUnitValues.DefaultdBUv) ? 90 : 0), SidekickDesktopSettings.GetDefaultDBUnit()) + " : " + rcd.Items[n].Total;
                barImp.AddDataSeries(dsImp);
            }
            barImp.VerticalUnitText = StringManager.GetString("IDS_IMPULSES");
            barImp.HorizontalUnitText = StringManager.GetString("IDS_SECONDS_ABBR");
            // The chart is plotted once, after all series and axis texts are in place.
            barImp.PlotBarGraph();
        }

        public void ClearTrace()
        {
            // With rcd null, the VisibleChanged handler skips the legend rebuild.
            rcd = null;
            barImp.ClearBarGraph();
        }
        #endregion // End command actions

        #region Printing Support
        public void PrintImpulse(ref PrintDialog prnDlg)
        {
            // Only Cancel stops here, and any other dialog result goes on to print.
            if (prnDlg.ShowDialog(this) == DialogResult.Cancel) {
                return;
            }

            // Any exception raised while printing, including one from the page handler, ends
            // printing without reaching the caller.
            try
            {
                PrintDocument prn = new PrintDocument();
                prn.PrinterSettings = prnDlg.PrinterSettings;
                prn.PrintPage += new PrintPageEventHandler(Sidekick_PrintImpulse);
                prn.Print();
            }
            catch (Exception) {
            }
        }
        //---
        void Sidekick_PrintImpulse(object sender, PrintPageEventArgs ev)
        {
            var g = ev.Graphics;
            Rectangle rcPage = ev.MarginBounds;
            Rectangle rcTrace = new Rectangle();

            DrawHeader(g, rcPage);
            DrawSummary(g, rcPage);

            // The chart keeps the vertical offset it has on screen. With barImp.Top 115 and a top
            // margin of 100, it starts at 215 and its height is the margin height minus 115.
            rcTrace.Location = new Point(rcPage.X, rcPage.Y + (barImp.Top - this.ClientRectangle.Top));
            rcTrace.Size = new Size(rcPage.Width, rcPage.Height - (barImp.Top - this.ClientRectangle.Top));
            barImp.PrintTheTrace(g, rcTrace);

            // All output fits on a single page.
            ev.HasMorePages = false;
        }
        //---
        public void SaveAsBmpFile(string fileName)
        {
            Rectangle rect = this.ClientRectangle;
            // The bitmap matches the form's client area, so header, summary and chart land at
            // their on-screen positions.
            Bitmap bmp = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
            var g = Graphics.FromImage(bmp);

            Bitmap bmpTrace = barImp.GetTraceBitmap();
            DrawHeader(g, rect);
            DrawSummary(g, rect);

            // The chart bitmap is drawn at barImp's location on the form, using barImp's client
            // rectangle as the source region.
            g.DrawImage(bmpTrace, barImp.Left, barImp.Top, barImp.ClientRectangle, GraphicsUnit.Pixel);
            bmp.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);

            g.Dispose();
        }
        //---
        void DrawHeader(Graphics g, Rectangle r)
        {
            using (var pen = new Pen(Brushes.Black))
            {
                g.FillRectangle(Brushes.White, r);
                Size innerSize = r.Size;
                // DrawRectangle with a one-pixel pen draws the right and bottom edges at X+Width
                // and Y+Height. Shrinking by one keeps those edges inside r.
                innerSize.Width -= 1;
                innerSize.Height -= 1;

                var innerRect = new Rectangle(r.Location, innerSize);
                g.DrawRectangle(pen, innerRect);
            }

            using (var font = new Font("Arial", 16, FontStyle.Underline))
            {
                var strHdr = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_IMP_NOISE_DATA");
                var sizeF = g.MeasureString(strHdr, font);
                PointF pt = new PointF();
                // Centers the text horizontally, with integer division on r.Width. For example,
                // Left 0, Width 732 and text width 300 give X = 366 - 150 = 216.
                pt.X = r.Left + r.Width / 2 - sizeF.Width / 2;
                pt.Y = r.Top + 5;
                g.DrawString(strHdr, font, Brushes.Red, pt);
            }
        }
        //---
        void DrawSummary(Graphics g, Rectangle r)
        {
            using (var font = new Font("Arial", 10, FontStyle.Regular))
            {
                // Captions end at left_x or right_x and values start 2 pixels to their right.
                // Positions use r.Width alone and do not add r.Left. For width 732, left_x is 182
                // and right_x is 732/4*3-1 = 548.
                float left_x = r.Width / 4 - 1;   // Margin 1 pixel
                float left_val_x = left_x + 2;     // Margin 1 pixel

                float right_x = r.Width / 4 * 3 - 1; // Margin 1 pixel
                float right_val_x = right_x + 2;   // Margin 1 pixel

                string strOut;
                SizeF szF;
                PointF pt = new PointF();

                // Row 1, cell 1
                strOut = StringManager.GetStringWithColon("IDS_NAME");
                szF = g.MeasureString(strOut, font);
                pt.X = left_x - szF.Width;
                // Rows sit at r.Top + 45, 65 and 85, 20 pixels apart.
                pt.Y = r.Top + 45;
                g.DrawString(strOut, font, System.Drawing.Brushes.Black, pt);

                strOut = rcd.TestId;
                szF = g.MeasureString(strOut, font);
                pt.X = left_val_x;
                g.DrawString(strOut, font, System.Drawing.Brushes.Navy, pt);


                // Row 1, cell 2
                strOut = StringManager.GetStringWithColon("IDS_SD_TESTDATE");
                szF = g.MeasureString(strOut, font);
                pt.X = right_x - szF.Width;
                g.DrawString(strOut, font, Brushes.Black, pt);

                strOut = rcd.TestDate.ToShortDateString() + " " + rcd.TestDate.ToShortTimeString();
                szF = g.MeasureString(strOut, font);
                pt.X = right_val_x;
                g.DrawString(strOut, font, Brushes.Navy, pt);


                // Row 2, cell 1
                strOut = StringManager.GetStringWithColon("IDS_SCRIPT_IMP_FILTER");
                szF = g.MeasureString(strOut, font);
                pt.X = left_x - szF.Width;
                pt.Y = r.Top + 65;
                g.DrawString(strOut, font, Brushes.Black, pt);

                strOut = (rcd.DataVersion == 2) ? rcd.FilterV2Text() : rcd.FilterText();
                szF = g.MeasureString(strOut, font);
                pt.X = left_val_x;
                g.DrawString(strOut, font, Brushes.Navy, pt);


                // Row 2, cell 2
                strOut = StringManager.GetStringWithColon("IDS_IMP_TERM_MODE");
                szF = g.MeasureString(strOut, font);
                pt.X = right_x - szF.Width;
                g.DrawString(strOut, font, Brushes.Black, pt);

                strOut = rcd.TerminationModeText(false);
                szF = g.MeasureString(strOut, font);
                pt.X = right_val_x;
                g.DrawString(strOut, font, Brushes.Navy, pt);


                // Row 3, cell 1
                strOut = StringManager.GetStringWithColon("IDS_SD_TOTAL_IM");
                szF = g.MeasureString(strOut, font);
                pt.X = left_x - szF.Width;
                pt.Y = r.Top + 85;
                g.DrawString(strOut, font, Brushes.Black, pt);

                // The total impulse count appears only in printed and saved output, not in the
                // on-screen labels.
                strOut = rcd.TotalImpulseCount.ToString();
                szF = g.MeasureString(strOut, font);
                pt.X = left_val_x;
                g.DrawString(strOut, font, Brushes.Navy, pt);
            }
        }
        #endregion // End of printing support
    }
}
