using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using FentaTra.TV220Record;

namespace FentaTra
{
    /// <summary>
    /// Prints a grid across pages; each PrintPage call draws the page number, then the title or
    /// details, then rows, carrying its position between calls in CurrentY, CurrentRow and
    /// mColumnPoint.
    /// </summary>
    public class DataGridViewPrinter
    {
        private DataGridView TheDataGridView; // the DataGridView to be printed
        private PrintDocument ThePrintDocument; // a PrintDocument that contains the DataGridView to be printed
        private bool IsCenterOnPage { get; set; } // determines if the report is to be centered on the Page or not
        private bool IsWithTitle { get; set; } // determines if the printouts will have titles or not
        private string TheTitleText { get; set; } // the Title text of the report
        private Font TheTitleFont { get; set; } // the Font of the Title text of the report
        private Color TheTitleColor { get; set; } // the Color of the Title text of the report
        private bool IsWithPaging; // determines if paging is Enabled or not
        /// <summary>
        /// Static, so it is shared by every printer instance; a second printer built mid-job resets
        /// it to 0 in its constructor.
        /// </summary>
        public static int CurrentRow; // a static variable that will hold the latest printed row index 
        /// <summary>
        /// Static and never reset, so it keeps growing each time the header is drawn.
        /// </summary>
        private static int TotalWidth; // the total width of the grid columns
        private float RowHeaderHeight; // The height of the Grid's column headers
        private List<float> RowsHeight; // A list contains all the rows heights, in pixel units
        private List<float> ColumnsWidth; // A list contains all the columns widths, in pixel units
        private float TheDataGridViewWidth; // the total width of the DataGridView
        private List<int[]> mColumnPoints; // the point where the DataGridView should be divided (List of int[])
        private List<float> mColumnPointsWidth; // the width of the DataGridView at those points
        private int mColumnPoint; // point where Columns are being split in current printing 
        public int PageNumber { get; set; } // a variable that contains a value represents the pages number
        public int PageWidth { get; set; } // the pages width ie. pintdoc.DefaultPageSettings.PaperSize.Width
        public int PageHeight { get; set; } // the pages height ie. pintdoc.DefaultPageSettings.PaperSize.Height
        public int LeftMargin { get; set; } // the pages left margin ie. pintdoc.DefaultPageSettings.Margins.Left
        public int TopMargin { get; set; } // the pages top margin ie. pintdoc.DefaultPageSettings.Margins.Top
        public int RightMargin { get; set; } // the pages right margin ie. pintdoc.DefaultPageSettings.Margins.Right
        public int BottomMargin { get; set; } // the pages bottom ie. pintdoc.DefaultPageSettings.Margins.Bottom
        public float CurrentY { get; set; } // a variable holding a value represent the latest Y value that was printed (vertically) 
        public float CurrentX { get; set; } // A variable holding a value represent the latest X value that was printed (horizontally)
        public bool IsNextPageForTextBox { get; set; } // A variable holding information if next page contains text should be printing
        public bool IsNextPageForDataGridView { get; set; } // A variable holding information if next page contains datagrid view should be printing


		// The class constructor
        //
        public DataGridViewPrinter(DataGridView aDataGridView,
                                                        PrintDocument aPrintDocument,
                                                        bool WithPaging)
        {
            TheDataGridView = aDataGridView;
            ThePrintDocument = aPrintDocument;
            IsWithPaging = WithPaging;
            RowsHeight = new List<float>();
            ColumnsWidth = new List<float>();
            mColumnPoints = new List<int[]>();
            mColumnPointsWidth = new List<float>();

            // In landscape the paper's width and height are swapped so PageWidth always means the
            // horizontal extent on the printed page.
            if (!ThePrintDocument.DefaultPageSettings.Landscape)
            {
                PageWidth = ThePrintDocument.DefaultPageSettings.PaperSize.Width;
                PageHeight = ThePrintDocument.DefaultPageSettings.PaperSize.Height;
            }
            else
            {
                PageHeight = ThePrintDocument.DefaultPageSettings.PaperSize.Width;
                PageWidth = ThePrintDocument.DefaultPageSettings.PaperSize.Height;
            }
            LeftMargin = ThePrintDocument.DefaultPageSettings.Margins.Left;
            TopMargin = ThePrintDocument.DefaultPageSettings.Margins.Top;
            RightMargin = ThePrintDocument.DefaultPageSettings.Margins.Right;
            BottomMargin = ThePrintDocument.DefaultPageSettings.Margins.Bottom;
            CurrentX = LeftMargin;
            // Restarts row printing for this document; because CurrentRow is static this also
            // affects any other instance.
            CurrentRow = 0;
        }


        // The method that calculates the height of each row (including the header row), 
        // and the width of each column based on its contents,
        // the total width of the DataGridView
        // It also determines the column and row indexes where the DataGridiew should be split 
        // if it does not fit in one page.
        // This method is to be called ONLY ONCE when PageNum == 1 otherwise it gives
        // wrong calculatiosn for the rows and columns widths and heights
        //
        private void Calculate(Graphics g)
        {
            // Runs only on page 1 because the lists below are appended to, not cleared; running
            // again would double RowsHeight and ColumnsWidth and add duplicate column points.
            if (PageNumber == 1)
            {
                SizeF PaperSize = new SizeF();
                // Starts from the printable width, so the visible column widths are added on top
                // of it, not onto zero.
                TheDataGridViewWidth = PageWidth - (LeftMargin + RightMargin);

                foreach (DataGridViewColumn GridCol in TheDataGridView.Columns)
                {
                    Font f = TheDataGridView.ColumnHeadersDefaultCellStyle.Font;

                    if (f == null)
                    {
                        f = TheDataGridView.DefaultCellStyle.Font;
                    }

                    PaperSize = g.MeasureString(GridCol.HeaderText, f);
                    // Overwritten per column, so it holds the height of the last column's header
                    // text.
                    RowHeaderHeight = PaperSize.Height;
                    float MaxWidth = PaperSize.Width;

                    for (int j = 0; j < TheDataGridView.Rows.Count; j++)
                    {
                        f = TheDataGridView.Rows[j].DefaultCellStyle.Font;

                        if (f == null)
                        {
                            f = TheDataGridView.DefaultCellStyle.Font;
                        }

                        PaperSize = g.MeasureString("Anything", f);
                        // Adds one height per row for every column, so the list has rows × columns
                        // entries; lookups by row index only use the first column's pass.
                        RowsHeight.Add(PaperSize.Height);
                        // Measures the text as displayed, including an uncommitted edit, so the
                        // width matches what DrawRows prints.
                        PaperSize = g.MeasureString(TheDataGridView.Rows[j].Cells[GridCol.Index].EditedFormattedValue.ToString(), f);

                        if (PaperSize.Width > MaxWidth)
                        {
                            MaxWidth = PaperSize.Width;
                        }
                    }
                    if (TheDataGridView.Columns[GridCol.Index].Visible)
                    {
                        TheDataGridViewWidth += MaxWidth;
                    }
                    // Added for hidden columns too, so ColumnsWidth stays indexed by column index.
                    ColumnsWidth.Add(MaxWidth);
                }

                int k;
                int TempWidth = 0;
                int TempWidth2 = 0;

                // Finds the first visible column; if none are visible, the start stays 0.
                for (k = 0; k < TheDataGridView.Columns.Count; k++)
                {
                    if (TheDataGridView.Columns[k].Visible)
                    {
                        TempWidth = k;
                        break;
                    }
                }

                TempWidth2 = TheDataGridView.Columns.Count;

                // Finds one past the last visible column; with none visible the end stays the
                // column count.
                for (k = TheDataGridView.Columns.Count - 1; k >= 0; k--)
                {
                    if (TheDataGridView.Columns[k].Visible)
                    {
                        TempWidth2 = k + 1;
                        break;
                    }
                }

                float TempTheDataGridViewWidth = TheDataGridViewWidth;
                float TempTheDataGridViewWidth2 = (float)PageWidth - (float)LeftMargin - RightMargin;

                // Only splits when the summed width exceeds the printable width; e.g. printable
                // 700 and visible widths 300, 300, 200 give the column ranges [0,2) and [2,3).
                if (TheDataGridViewWidth > TempTheDataGridViewWidth2)
                {
                    TempTheDataGridViewWidth = 0;
                    for (k = 0; k < TheDataGridView.Columns.Count; k++)
                    {
                        if (TheDataGridView.Columns[k].Visible)
                        {
                            TempTheDataGridViewWidth += ColumnsWidth[k];
                            if (TempTheDataGridViewWidth > TempTheDataGridViewWidth2)
                            {
                                TempTheDataGridViewWidth -= ColumnsWidth[k];
                                // Closes the current range before column k, which then starts the
                                // next range with its own width.
                                mColumnPoints.Add(new int[] { TempWidth, TempWidth2 });
                                mColumnPointsWidth.Add(TempTheDataGridViewWidth);
                                TempWidth = k;
                                TempTheDataGridViewWidth = ColumnsWidth[k];
                            }
                        }
                        TempWidth2 = k + 1;
                    }
                }
                // Adds the final range, or the single range when everything fits on one page.
                mColumnPoints.Add(new int[] { TempWidth, TempWidth2 });
                mColumnPointsWidth.Add(TempTheDataGridViewWidth);
                mColumnPoint = 0;

            }
        }

        // The method that prints the page numbers
        //
        public void DrawPageNumber(Graphics g)
        {        
            // Every page starts at the top margin, so this must be called before the title,
            // details or rows on each page.
            CurrentY = TopMargin;
            if (IsWithPaging)
            {
                // The counter advances only when paging is on; without paging it stays 0 and
                // Calculate never runs.
                PageNumber += 1;
                string PageString = "Page " + PageNumber.ToString();
                StringFormat SF = new StringFormat();
                SF.Trimming = StringTrimming.Word;
                SF.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
                SF.Alignment = StringAlignment.Far;
                Font p_font = new Font("Tahoma", 8, FontStyle.Regular, GraphicsUnit.Point);
                RectangleF rp = new RectangleF(LeftMargin, CurrentY, PageWidth - RightMargin - LeftMargin, g.MeasureString(PageString, p_font).Height);
                g.DrawString(PageString, p_font, new SolidBrush(Color.Black), rp, SF);
                CurrentY += g.MeasureString(PageString, p_font).Height;
            }
        }
        // The method that prints the Title
        //
        public void DrawTitle(Graphics g, string title)
        {
            using (Font titleFont = new Font("Arial", 16, FontStyle.Underline))
            {
                StringFormat sf = new StringFormat();
                sf.Trimming = StringTrimming.Word;
                sf.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
                sf.Alignment = StringAlignment.Center;
                RectangleF rt = new RectangleF(LeftMargin, CurrentY, PageWidth - RightMargin - LeftMargin, g.MeasureString(title, titleFont).Height);
                g.DrawString(title, titleFont, new SolidBrush(Color.Black), rt, sf);
                CurrentY += g.MeasureString(title, titleFont).Height;
            }
            // Fixed gap between the title and what follows.
            CurrentY += 20;
        }

        // The method that prints the test information of a trace in two columns
        //
        public void DrawTV220ViewInfo(Graphics g, ITdrRecord trace)
        {
            Font infoFont = new Font("Arial", 10, FontStyle.Regular);
            StringFormat SF = new StringFormat();
            SF.Trimming = StringTrimming.Word;
            SF.FormatFlags = StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            SF.Alignment = StringAlignment.Near;
            float printWidth = PageWidth - LeftMargin - RightMargin;
            float leftX = LeftMargin + 50;
            // The second column starts half the printable width to the right of the first, e.g.
            // printable 700 and left margin 50 gives 100 and 450.
            float rightX = leftX + printWidth / 2;

            string serialText = StringManager.GetStringWithColon("IDS_SD_SERIAL_NO") + trace.SerialNumber.ToString();
            string nameText = StringManager.GetStringWithColon("IDS_NAME") + trace.TestId;
            string dateText = StringManager.GetStringWithColon("IDS_SD_TESTDATE") + trace.TestDate.ToShortDateString() + " " + trace.TestDate.ToShortTimeString() + " " + Utility.GetTimeZoneAbrev();
            string vpText = StringManager.GetStringWithColon("IDS_VP") + SidekickDesktopSettings.ConvertFromVpStr((double)trace.VelocityOfPropagation, VpUnit.PercentC);
            string testTypeText = StringManager.GetStringWithColon("IDS_TEST_TYPE") + trace.TdrTestTypeText();
            string cableTypeText = StringManager.GetStringWithColon("IDS_CABLE_TYPE1") + trace.CableDia;
            string cableNameText = "Cable Name :" + trace.CableName;
            string gainText = StringManager.GetStringWithColon("IDS_GAIN_LEFT1") + trace.GainLevel.ToString();
            string pulseWidthText = "PulseWidth : " + trace.PulseWidth + " ns";
            string dbLimitText = StringManager.GetStringWithColon("IDS_SD_TV220_EVTDBLIMIT") + trace.EventdBLimit.ToString();

            using (infoFont)
            {
                // The two texts of a pair share one CurrentY, and the line advance uses only one
                // of their heights, so a wrapped right-hand text can overlap the next line.
                DrawInfoText(g, serialText, infoFont, SF, rightX, printWidth);
                DrawInfoText(g, nameText, infoFont, SF, leftX, printWidth);
                CurrentY += g.MeasureString(nameText, infoFont).Height;

                DrawInfoText(g, dateText, infoFont, SF, rightX, printWidth);
                DrawInfoText(g, vpText, infoFont, SF, leftX, printWidth);
                CurrentY += g.MeasureString(vpText, infoFont).Height;

                DrawInfoText(g, testTypeText, infoFont, SF, rightX, printWidth);
                DrawInfoText(g, cableTypeText, infoFont, SF, leftX, printWidth);
                CurrentY += g.MeasureString(cableTypeText, infoFont).Height;

                DrawInfoText(g, cableNameText, infoFont, SF, leftX, printWidth);
                DrawInfoText(g, gainText, infoFont, SF, rightX, printWidth);
                CurrentY += g.MeasureString(gainText, infoFont).Height;

                DrawInfoText(g, pulseWidthText, infoFont, SF, leftX, printWidth);
                DrawInfoText(g, dbLimitText, infoFont, SF, rightX, printWidth);
                CurrentY += g.MeasureString(gainText, infoFont).Height;
            }
            // Fixed gap between the details block and the grid.
            CurrentY += 100;
        }

        // Draws one line of the test information at the current vertical position
        //
        private void DrawInfoText(Graphics g, string text, Font font, StringFormat sf, float x, float width)
        {
            RectangleF rect = new RectangleF(x, CurrentY, width, g.MeasureString(text, font).Height);
            g.DrawString(text, font, new SolidBrush(Color.Navy), rect, sf);
        }
        
        // The method that returns a string array represent the lines inside a TextBox
        //
        public string[] TextBoxArray(TextBox textBox1)
        {
            // Null for empty text, so callers must check before iterating.
            if (String.IsNullOrEmpty(textBox1.Text))
            {
                return null;
            }
            // Splits only on the platform newline; a lone line feed stays inside a line, and empty
            // lines are kept.
            return textBox1.Text.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
            
        }

        // A method that determines if the next needed or not
        //
        public bool IsNextPage()
        {
            // Compares against the page height less both margins while CurrentY itself starts at
            // the top margin; when exceeded it resets CurrentY to the top, as a side effect,
            // before returning true.
            if((int)CurrentY > (PageHeight - TopMargin - BottomMargin))
            {
                CurrentY = TopMargin;
                return true;
            }
            
            return false;
        }

        // The main method that does all the printing tasks:
        // It consists of a series of calls to other methods
        //
        public bool DrawDataGridView(Graphics g)
        {
            try
            {
                Calculate(g);
                bool bContinue = DrawRows(g);
                return bContinue;
            }
            catch (Exception exc)
            {
                // Any failure is shown to the user and ends printing by reporting no further
                // pages.
                MessageBox.Show("Operation failed: " + exc.Message.ToString(), Application.ProductName + " - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        // The method that calculates the total width of the DataGridView
        //
        private int GetTotalWidthOfColumns()
        {
            // TotalWidth accumulates on each call because it is static and never cleared.
            if (TheDataGridView.ColumnCount > 0)
            {
                foreach (DataGridViewColumn GridCol in TheDataGridView.Columns)
                {
                    TotalWidth += GridCol.Width;
                }
                return TotalWidth;
            }
            else
            {
                return 0;
            }
        }

        // The method that prints the DataGridView header.
        // Returns the width of a column
        //
        private int DrawHeader(Font boldFont,  Graphics g)
        {
            GetTotalWidthOfColumns();
            Pen gridLinePen = new Pen(Color.Navy);
            StringFormat SF1 = new StringFormat();
            SF1.Trimming = StringTrimming.Word;
            SF1.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;

            DataGridViewRow HeaderRow = new DataGridViewRow();
            // Takes row 0's height for the header, so the grid must have at least one row or this
            // throws.
            HeaderRow = TheDataGridView.Rows[0];

            int RowHeight = HeaderRow.Height + 5;
            float PX = LeftMargin + 1;
            // Leaves one row height of space above the header text, and another below it.
            CurrentY += RowHeight;
            // Splits the full page width, not the printable width, evenly into column count plus
            // one slots. Hidden columns count in that width, but, as in DrawRows, only the visible
            // columns of the current range are drawn and take a slot.
            float ColumnWidth = (float)PageWidth / (TheDataGridView.Columns.Count + 1);

            for (int Col = mColumnPoints[mColumnPoint][0]; Col < mColumnPoints[mColumnPoint][1]; Col++)
            {
                DataGridViewColumn GridCol = TheDataGridView.Columns[Col];
                if (!GridCol.Visible)
                    continue;
                g.DrawString(GridCol.HeaderText, boldFont, Brushes.Black, PX, CurrentY);
                PX += ColumnWidth;
            }
            CurrentY += RowHeight;
            return (int)ColumnWidth;
        }

        // The method that prints the DataGridView rows
        //
        private bool DrawRows(Graphics g)
        {
            Pen gridLinePen = new Pen(TheDataGridView.GridColor, 1f);
            StringFormat SF = new StringFormat();
            SF.Trimming = StringTrimming.Word;
            SF.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;

            float PX = LeftMargin;
            // Rows are drawn with this even width, not the measured ColumnsWidth, so header and
            // cell positions line up.
            int ColumnWidth = DrawHeader(new Font("Tahoma", 8, FontStyle.Bold), g);
            // Resumes from the static CurrentRow, which keeps its value across PrintPage calls.
            for (; CurrentRow < TheDataGridView.Rows.Count; CurrentRow++)
            {
                if (TheDataGridView.Rows[CurrentRow].Visible)
                {
                    Font rowFont = TheDataGridView.Rows[CurrentRow].DefaultCellStyle.Font;
                    if (rowFont == null)
                    {
                        rowFont = TheDataGridView.DefaultCellStyle.Font;
                    }

                    Color cf = TheDataGridView.Rows[CurrentRow].DefaultCellStyle.ForeColor;
                    if (cf.IsEmpty)
                    {
                        cf = TheDataGridView.DefaultCellStyle.ForeColor;
                    }
                    SolidBrush CellForeBrush = new SolidBrush(cf);
                    Color cb = TheDataGridView.Rows[CurrentRow].DefaultCellStyle.BackColor;
                    SolidBrush CellBackBrush1, CellBackBrush2;
                    if (cb.IsEmpty)
                    {
                        CellBackBrush1 = new SolidBrush(TheDataGridView.DefaultCellStyle.BackColor);
                        CellBackBrush2 = new SolidBrush(TheDataGridView.AlternatingRowsDefaultCellStyle.BackColor);
                    }
                    else
                    {
                        CellBackBrush1 = new SolidBrush(cb);
                        CellBackBrush2 = new SolidBrush(cb);
                    }

                    PX = LeftMargin;

                    // Fills the background using the measured width of the current column range
                    // even though cells use the even ColumnWidth.
                    RectangleF RowRec = new RectangleF(PX, CurrentY, mColumnPointsWidth[mColumnPoint], RowsHeight[CurrentRow]);
                    // Alternates background by row index, counting hidden rows, so stripes can
                    // repeat after a hidden row.
                    if (CurrentRow % 2 == 0)
                    {
                        g.FillRectangle(CellBackBrush1, RowRec);
                    }
                    else
                    {
                        g.FillRectangle(CellBackBrush2, RowRec);
                    }

                    for (int Col = (int)mColumnPoints[mColumnPoint].GetValue(0); Col < (int)mColumnPoints[mColumnPoint].GetValue(1); Col++)
                    {
                        if (TheDataGridView.Columns[Col].Visible)
                        {
                            // Matches the alignment name text, so any Top, Middle or Bottom
                            // variant of Right or Center is covered.
                            if (TheDataGridView.Columns[Col].DefaultCellStyle.Alignment.ToString().Contains("Right"))
                            {
                                SF.Alignment = StringAlignment.Far;
                            }
                            else if (TheDataGridView.Columns[Col].DefaultCellStyle.Alignment.ToString().Contains("Center"))
                            {
                                SF.Alignment = StringAlignment.Center;
                            }
                            else
                            {
                                SF.Alignment = StringAlignment.Near;
                            }

                            RectangleF CellRec = new RectangleF(PX, CurrentY, ColumnWidth, RowsHeight[CurrentRow]);
                            g.DrawString(TheDataGridView.Rows[CurrentRow].Cells[Col].EditedFormattedValue.ToString(), rowFont, CellForeBrush, CellRec, SF);
                            
                            if (TheDataGridView.CellBorderStyle != DataGridViewCellBorderStyle.None)
                            {
                                g.DrawRectangle(gridLinePen, PX, CurrentY, ColumnWidth, RowsHeight[CurrentRow]);
                            }
                            PX += ColumnWidth;
                        }
                    }
                    CurrentY += RowsHeight[CurrentRow];
                    if (IsNextPage())
                    {
                        IsNextPageForDataGridView = true;
                        // Advances before returning because the loop increment is skipped, so the
                        // next page starts at the next row.
                        CurrentRow++;
                        return true;
                    }
                    else IsNextPageForDataGridView = false;
                }                
            }

            // All rows of this column range are done; restart rows for the next range.
            CurrentRow = 0;
            mColumnPoint++;
            // When the last range is done, reset the range index and report no more pages.
            if (mColumnPoint == mColumnPoints.Count)
            {
                mColumnPoint = 0;
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
