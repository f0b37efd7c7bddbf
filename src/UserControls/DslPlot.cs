/*
 * Wraps a header label and a MilalioPlotCtrl in one control that shows one or more traces of
 * double samples. Each load method clears the plot and turns every input array into a
 * MilalioPlotData with float samples, XMin 0 and a horizontal span of 4312.5 per point. It adds
 * that entry to the plot and to dataList, sets a padded y-axis range and redraws. DisplayTraceData
 * later clears the plot and re-adds one stored trace or all of them from dataList, after which
 * DrawTraces recolours and rescales the plot's entries. Print lays the header and trace out on a
 * page and moves the caller's rectangle past them.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FentaTra.UserControls
{
    public class DslPlot : UserControl
    {
        /// <summary>
        /// Holds the traces last loaded; it is created in the constructor and after that only
        /// cleared and refilled, and DisplayTraceData indexes into it.
        /// </summary>
        List<MilalioPlotData> dataList;

        public List<MilalioPlotData> MilaLioPlotDataList
        {
            get
            {
                return dataList;
            }
        }
        /// <summary>
        /// Set to the chosen index by DisplayTraceData for a single trace, and to 0 by
        /// SetDataToList.
        /// </summary>
        public int PlotIndex { get; set; }

        public bool IsBondedModem { get; set; }

        public bool IsSelected { get; set; }

        public DslPlot()
        {
            InitializeComponent();
            dataList = new List<MilalioPlotData>();
        }

        public void SetHeaderText(string t)
        {
            lblHeaderTxt.Text = t;
        }

        /// <summary>
        /// This shows a single trace in non-bonded mode. dataList is reset to hold just this trace,
        /// so DrawTraces matches what the plot holds.
        /// </summary>
        public void SetData(double[] data)
        {
            plot.IsBondedModem = false;
            plot.ClearData();
            plot.VerticalUnitText = "";
            plot.HorizontalUnitText = StringManager.GetString("IDS_HERTZ_ABBR");
            MilalioPlotData tempData = new MilalioPlotData();
            tempData.XMin = 0;
            // The span grows linearly with the sample count: 100 points give 431250 on the
            // horizontal axis.
            tempData.DataRange = data.Length * 4312.5f;
            float[] newData = new float[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                newData[i] = (float)data[i];
            }
            tempData.Data = newData;

            plot.AddData(tempData);
            dataList.Clear();
            dataList.Add(tempData);
            // Padding is uneven, 5% below and 20% above: with min 10 and max 30 the difference is
            // 20, so the axis runs from 9 to 34. If all samples are equal the difference is 0 and
            // the range collapses to that one value.
            float yMin = (float)Utility.ArrayMin(data);
            float yMax = (float)Utility.ArrayMax(data);
            float yDif = yMax - yMin;
            yMin -= yDif * .05F;
            yMax += yDif * .2F;
            plot.SetYAxisRange(yMin, yMax);
            plot.DrawFullTrace();
        }

        /// <summary>
        /// Puts the plot in bonded mode with the same unit labels as SetData and clears its traces,
        /// without loading any data.
        /// </summary>
        public void SetPlotHeader()
        {
            plot.IsBondedModem = true;
            plot.ClearData();
            plot.VerticalUnitText = "";
            plot.HorizontalUnitText = StringManager.GetString("IDS_HERTZ_ABBR");
        }

        /// <summary>
        /// Loads every array like SetDataToList but walks them from last to first, so dataList[0]
        /// holds the last input array, while each trace keeps the colour of its input position. It
        /// does not set IsBondedModem or PlotIndex.
        /// </summary>
        public void ToggleDataToList(List<double[]> data)
        {
            
            plot.ClearData();
            int count = data.Count;

            dataList.Clear();
            try
            {
                for (int p = (count-1); p >=0; p--)
                {
                    MilalioPlotData tempData = new MilalioPlotData();
                    tempData.XMin = 0;
                    tempData.DataRange = data[p].Length * 4312.5f;
                    float[] newData = new float[data[p].Length];
                    for (int i = 0; i < data[p].Length; i++)
                    {
                        newData[i] = (float)data[p][i];
                    }
                    tempData.Data = newData;
                    tempData.PenColor = GetColor(p);

                    plot.AddData(tempData);
                    dataList.Add(tempData);

                    // The axis range comes from data[0], not from the trace just added, and it is
                    // reapplied and the plot redrawn after each trace.
                    float yMin = (float)Utility.ArrayMin(data[0]);
                    float yMax = (float)Utility.ArrayMax(data[0]);
                    float yDif = yMax - yMin;
                    yMin -= yDif * .05F;
                    yMax += yDif * .2F;
                    plot.SetYAxisRange(yMin, yMax);
                    plot.DrawFullTrace();
                }
            }
            catch (Exception ex) 
            {
                // On any exception the message goes to the console, and the plot and dataList keep
                // only the traces added before the failure; an empty input leaves both empty.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Loads the arrays in input order for bonded mode; trace p is drawn in GetColor(p), so the
        /// first is blue, the second green and any later one blue again.
        /// </summary>
        public void SetDataToList(List<double[]> data)
        {
            plot.ClearData();
            dataList.Clear();
            plot.IsBondedModem = true;
            PlotIndex = 0;
            int count = data.Count;
            try
            {
                for (int p = 0; p < count; p++)
                {
                    MilalioPlotData tempData = new MilalioPlotData();
                    tempData.XMin = 0;
                    tempData.DataRange = data[p].Length * 4312.5f;
                    float[] newData = new float[data[p].Length];
                    for (int i = 0; i < data[p].Length; i++)
                    {
                        newData[i] = (float)data[p][i];
                    }
                    tempData.Data = newData;
                    tempData.PenColor = GetColor(p);

                    plot.AddData(tempData);
                    dataList.Add(tempData);

                    float yMin = (float)Utility.ArrayMin(data[0]);
                    float yMax = (float)Utility.ArrayMax(data[0]);
                    float yDif = yMax - yMin;
                    yMin -= yDif * .05F;
                    yMax += yDif * .2F;
                    plot.SetYAxisRange(yMin, yMax);
                    plot.DrawFullTrace();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Walks plot entries 0 to dataList.Count - 1, so the plot must hold at least as many
        /// entries as dataList, as it does after DisplayTraceData re-adds them. Each entry gets
        /// XMin 0, a span recomputed from its length and a GetColor pen. The y-axis is then set
        /// from that entry and the plot redrawn, so the range left in place is the last entry's.
        /// </summary>
        public void DrawTraces()
        {
            if (dataList == null)
                return;
           
            for (int i = 0; i < dataList.Count; i++)
            {
                plot.GetData(i).XMin = 0;
                plot.GetData(i).DataRange = plot.GetData(i).Data.Length * 4312.5f;

                float yMin = (float)Utility.ArrayMin(plot.GetData(i).Data);
                float yMax = (float)Utility.ArrayMax(plot.GetData(i).Data);
                float yDif = yMax - yMin;
                yMin -= yDif * .05F;
                // Unlike SetData, the top padding here is 5%: min 10 and max 30 give 9 to 31.
                yMax += yDif * .05F;
                plot.SetYAxisRange(yMin, yMax);
                plot.GetData(i).PenColor = GetColor(i);
                plot.DrawFullTrace();
            }
        }

        /// <summary>
        /// An index of 2 means show every trace. Any other value picks one entry and must be below
        /// the number of entries in dataList.
        /// </summary>
        public void DisplayTraceData(int index)
        {
            // The plot is cleared and then refilled from dataList.
            plot.ClearData();
            // With index 2 every stored trace is re-added and drawn through DrawTraces, and
            // PlotIndex is left unchanged.
            if (index == 2)
            {
                foreach (MilalioPlotData d in dataList)
                    plot.AddData(d);
                DrawTraces();
            }
            else
            {
                PlotIndex = index;
                MilalioPlotData tempData = new MilalioPlotData();
                tempData.PenColor = GetColor(index);
                // This overrides the colour from GetColor, so a single trace is always drawn in
                // crimson.
                tempData.PenColor = Color.Crimson;
                tempData.Data = dataList[index].Data;
                tempData.XMin = 0;
                tempData.DataRange = tempData.Data.Length * 4312.5f;
                plot.AddData(tempData);
                float yMin = Utility.ArrayMin(tempData.Data);
                float yMax = Utility.ArrayMax(tempData.Data);
                float yDif = yMax - yMin;
                yMin -= yDif * .05F;
                yMax += yDif * .05F;
                plot.SetYAxisRange(yMin, yMax);
                plot.DrawFullTrace();
            }
           
        }

        /// <summary>
        /// Maps index 0 to blue, 1 to green and every other index, negatives included, to blue.
        /// </summary>
        private Color GetColor(int index)
        {
            Color tempColor = Color.Tomato;
            switch (index)
            {
                case 0:
                    tempColor = Color.Blue;
                    break;
                case 1:
                    tempColor = Color.Green;
                    break;
                default:
                    tempColor = Color.Blue;
                    break;
            }
            return tempColor;
        }

        /// <summary>
        /// These accessors return one field of a MilalioPlotData unchanged.
        /// </summary>
        private float[] XYDataDisplay(MilalioPlotData plotD)
        {
           
            return plotD.Data ;

        }
        private float GetXMin(MilalioPlotData plot)
        {
            return plot.XMin;
        }
        private float GetDataRange(MilalioPlotData plot)
        {
            return plot.DataRange;
        }
        private float GetHzPerPoint(MilalioPlotData plot)
        {
            return plot.HzPerPoint;
        }

        #region printing
        /// <summary>
        /// Draws the header, then the trace in what is left of r, and leaves r starting just below
        /// the area used. With r.Y 100 and r.Height 400, the header makes them 130 and 370, and the
        /// last step sets r.Y to 500 with the height still 370.
        /// </summary>
        public void Print(Graphics g, ref Rectangle r)
        {
            PrintHeader(g, ref r);
            plot.PrintTheTrace(g, r);
            r.Y += r.Height;
        }
        private void PrintHeader(Graphics g, ref Rectangle r)
        {
            using (Font hdrFont = new Font("Arial", 16, FontStyle.Regular))
            {
                string s = lblHeaderTxt.Text;
                SizeF sz = g.MeasureString(s, hdrFont);
                PointF pt = new PointF();
                // Centres the text horizontally in r: a string 100 wide in a rectangle 640 wide at
                // Left 0 starts at x 270.
                pt.X = (r.Left + (r.Width / 2)) - (sz.Width / 2);
                pt.Y = r.Top + 5;
                g.DrawString(s, hdrFont, Brushes.Black, pt);
            }
            // A fixed 30 units are reserved for the header, whatever its measured height.
            r.Y += 30;
            r.Height -= 30;
        }

        #endregion

        #region Designer Code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when one exists, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeaderTxt = new System.Windows.Forms.Label();
            this.plot = new FentaTra.MilalioPlotCtrl();
            this.SuspendLayout();
            // 
            // lblHeaderTxt
            // 
            this.lblHeaderTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeaderTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblHeaderTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderTxt.Location = new System.Drawing.Point(0, 0);
            this.lblHeaderTxt.Name = "lblHeaderTxt";
            this.lblHeaderTxt.Size = new System.Drawing.Size(640, 32);
            this.lblHeaderTxt.TabIndex = 1;
            this.lblHeaderTxt.Text = "lblHeaderTxt";
            this.lblHeaderTxt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plot
            // 
            this.plot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plot.HorizontalGridCount = 8;
            this.plot.HorizontalUnitText = null;
            this.plot.Location = new System.Drawing.Point(0, 36);
            this.plot.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.plot.Name = "plot";
            this.plot.Padding = new System.Windows.Forms.Padding(8);
            this.plot.SelectedMarker = -1;
            this.plot.Size = new System.Drawing.Size(640, 462);
            this.plot.TabIndex = 2;
            this.plot.VerticalGridCount = 9;
            this.plot.VerticalUnitText = null;
            // 
            // DslPlot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblHeaderTxt);
            this.Controls.Add(this.plot);
            this.Name = "DslPlot";
            this.Size = new System.Drawing.Size(640, 498);
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// The header label's text is also what PrintHeader draws, and plot is the control every
        /// method draws into.
        /// </summary>
        private System.Windows.Forms.Label lblHeaderTxt;
        private MilalioPlotCtrl plot;
        #endregion
    }
}
