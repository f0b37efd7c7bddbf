/*
 * Draws one or more data traces on a gridded plot with axis labels, a draggable vertical cursor
 * and placed markers, and lets the user zoom with a rubber-band drag or the mouse wheel. Traces
 * live in plotData, and the first visible one is the reference trace: its data, XMin, DataRange
 * and HzPerPoint fix the sample window startIndex..endIndex and the x limits that every drawing
 * step reads. Painting is layered: the background and grid go into baseDrawing, which is copied
 * into bmpMemory with labels and traces on top, and the cursor and markers are drawn straight onto
 * the target. Because bmpMemory never holds the cursor, RefreshCursor can redraw just the cursor
 * by blitting bmpMemory again. DrawLabel_X computes pixelPerDataPoint and PlotTrace computes
 * fYScaleFactor, so both must run before DrawCursor and DrawMarker, which raise IdentityUpdated
 * with the cursor reading.
 */
using System;
using System.Text;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace FentaTra
{
    /// <summary>
    /// Raises PropertyChanged only for MarkerLocation, and only when that property's setter is
    /// used.
    /// </summary>
    public class MilalioPlotCtrl : System.Windows.Forms.UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// ChangeIndexDelegateHandler has this signature.
        /// </summary>
        public delegate int ChangeIndexDelegate(int x);
        /// <summary>
        /// Signature of IdentityUpdated; the UserMarkerUpdate passed in carries the cursor's x
        /// value, y sample, sample index and label text.
        /// </summary>
        public delegate void IdentityUpdateHandler(object sender, UserMarkerUpdate e);
        /// <summary>
        /// Takes the cursor's x value and the reference sample at that index and returns the label
        /// text; when set through FormatCursorLabel it replaces the built-in label format in
        /// DrawCursor.
        /// </summary>
        public delegate string CursorLabel(float x, float y);
        /// <summary>
        /// Fires on every successful cursor draw: each paint, each drag step, arrow-key step, each
        /// of the five mouse-wheel animation frames, printing and GetTraceBitmap, so handlers
        /// should be cheap.
        /// </summary>
        public event IdentityUpdateHandler IdentityUpdated;
        /// <summary>
        /// Width in pixels of rCursor, the hit box around the cursor line; DrawCursor centres it by
        /// starting 12 pixels left of the line, and MouseDown starts a cursor drag when the pointer
        /// lands inside it.
        /// </summary>
        private const int cursorWidth = 25;
        /// <summary>
        /// Width in pixels of a marker triangle; DrawMarker starts the box 7 pixels left of the
        /// marker position so the triangle's tip sits on it.
        /// </summary>
        private const int markerWidth = 15;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// One-shot timer: ZoominTrace enables it for 1000 ms so the zoom hint text stays on screen
        /// for a second, and the tick disables it and calls RefreshCursor, which paints bmpMemory
        /// over the hint.
        /// </summary>
        private System.Windows.Forms.Timer timerMsg;

        // This flag keeps track of the plotting region.
        private float xCurLoc = -1;
        /// <summary>
        /// Sample index of the cursor in the reference trace; drag and arrow keys keep it within
        /// startIndex..endIndex, and a full trace or a zoom resets it to the window's middle.
        /// </summary>
        private int cursorIndex = -1;
        /// <summary>
        /// Compared with each MarkerInfo.MarkerIndex; the marker that matches is drawn blue instead
        /// of red.
        /// </summary>
        private int selectedMarker = -1;
        /// <summary>
        /// Plot area in pixels, rebuilt by every DrawBaseDrawing from the rectangle it is given;
        /// mouse mapping, labels, traces and cursor all read the last value, so printing leaves the
        /// printer layout here until the next paint.
        /// </summary>
        private RectangleF rPlot = new RectangleF();
        /// <summary>
        /// Filled in by DrawCursor; when the cursor is off the window it keeps its last position,
        /// so a press there can still start a drag.
        /// </summary>
        private Rectangle rCursor = new Rectangle();
        private Rectangle[] rLegend = new Rectangle[3];
        /// <summary>
        /// Holds background, grid, labels and traces but no cursor or markers; RefreshCursor, the
        /// wheel animation and GetTraceBitmap all blit from it.
        /// </summary>
        private Bitmap bmpMemory;
        /// <summary>
        /// Background and grid only. Both bitmaps are created at client size on the first paint
        /// after they are null, and Resize disposes them so they are re-created at the new size.
        /// </summary>
        private Bitmap baseDrawing;
        // Scaling factors
        private float fHorzScale, fVertScale, fYScaleFactor, pixelPerDataPoint, range;

        // For setup of the trace
        private float fXmax;
        /// <summary>
        /// fXmin and fXmax are the x values at the window's left and right edges, and range is
        /// their difference; DrawLabel_X spaces its labels and fHorzScale from these.
        /// </summary>
        private float fXmin;
        /// <summary>
        /// Current vertical limits used for labels, trace mapping and the cursor tick; zooming only
        /// narrows them.
        /// </summary>
        private float fYmax;
        private float fYmin;
        /// <summary>
        /// The limits given to SetYAxisRange, restored by every full-trace call.
        /// </summary>
        private float fYmaxOrg;
        private float fYminOrg;
        /// <summary>
        /// Number of vertical grid divisions; it also sets the x label spacing and the smallest
        /// sample span a zoom accepts.
        /// </summary>
        private int xGridCnt = 8;
        /// <summary>
        /// Number of horizontal grid divisions and Y axis label steps.
        /// </summary>
        private int yGridCnt = 9;
        /// <summary>
        /// startIndex and endIndex form the inclusive window of reference-trace samples shown
        /// across the plot width.
        /// </summary>
        private int startIndex;
        private int endIndex;

        // For mouse handling
        private bool mouseDown = false;
        /// <summary>
        /// Set on the first move of a left-button drag; MouseUp only zooms when it is true, so a
        /// click without a move never zooms.
        /// </summary>
        private bool mouseMoving = false;
        /// <summary>
        /// Set after every mouse-up, leave or double-click; a right click in the plot while it is
        /// true clears it and invalidates the control.
        /// </summary>
        private bool haveRect = false;
        /// <summary>
        /// XDown and YDown are the drag's start corner in client pixels; ZoomTrace also writes the
        /// top of its wheel box into YDown so CalculatedBRange can read it.
        /// </summary>
        private int XDown;
        private int YDown;
        /// <summary>
        /// oldX and oldY hold the last corner passed to RubberRectangle; the next move, the
        /// mouse-up and the leave handler pass it again before anything else.
        /// </summary>
        private int oldX;
        private int oldY;
        /// <summary>
        /// Also written directly by DrawCursor and DrawMarker without raising PropertyChanged;
        /// since markers are drawn after the cursor, it ends on the last marker's index when any
        /// marker gets past DrawMarker's first checks.
        /// </summary>
        private int markerLocation;
        /// <summary>
        /// Read only by DrawBaseDrawing, which draws a one-pixel black outline when it is set.
        /// </summary>
        private bool hasBorder = false;
        /// <summary>
        /// Turns on Y axis labels and the "value unit @ x" cursor label format.
        /// </summary>
        private bool hasYLabel = false;
        private string yUnitText;
        /// <summary>
        /// Turns on X axis labels; DrawLabel_X is the only place pixelPerDataPoint is computed, so
        /// without an x unit text it stays zero and the cursor and markers are not drawn.
        /// </summary>
        private bool hasXLabel = false;
        private string xUnitText;
        /// <summary>
        /// MarkerInfo entries in insertion order; the index AddMarker returns is the list position,
        /// which shifts down when an earlier entry is removed.
        /// </summary>
        private ArrayList markerData = new ArrayList();
        /// <summary>
        /// MilalioPlotData entries; order matters, because the first visible entry is the reference
        /// trace for the window, cursor and zoom.
        /// </summary>
        private ArrayList plotData = new ArrayList();

        // For cursor dragging
        private bool drag = false;


        /// <summary>
        /// MouseWheel is attached here; the other handlers are attached in InitializeComponent. A
        /// null FormatCursorLabel selects the built-in cursor label.
        /// </summary>
        public MilalioPlotCtrl()
        {
            InitializeComponent();
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(MilalioPlot_MouseWheel);
            FormatCursorLabel = null;
        }

        /// <summary>
        /// Setting it does not repaint; the new selection shows on the next cursor draw.
        /// </summary>
        public int SelectedMarker
        {
            get { return selectedMarker; }
            set { selectedMarker = value;}
        }

        /// <summary>
        /// Only this setter raises PropertyChanged; DrawCursor, DrawMarker and
        /// ChangeIndexDelegateHandler write the field directly.
        /// </summary>
        public int MarkerLocation
        {
            get { return markerLocation; }
            set 
            { 
                markerLocation = value;
                OnPropertyChanged(MarkerLocation);
            }
        }

        /// <summary>
        /// Write-only; the border appears on the next DrawBaseDrawing.
        /// </summary>
        public bool Border
        {
            set { hasBorder = value; }
        }

        public int XYIndex
        {
            get;
            set;
        }

        public bool IsBondedModem
        {
            get;
            set;
        }

        /// <summary>
        /// Raised by OnPropertyChanged with the name "MarkerLocation".
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Releases the two cached bitmaps and the container that owns timerMsg before the base
        /// class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearMemory();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Disposes and nulls both bitmaps; a null baseDrawing makes the next Paint re-create them
        /// at the current client size and makes RefreshCursor do nothing until then.
        /// </summary>
        private void ClearMemory()
        {
            if (baseDrawing != null)
            {
                baseDrawing.Dispose();
                baseDrawing = null;
            }

            if (bmpMemory != null)
            {
                bmpMemory.Dispose();
                bmpMemory = null;
            }
        }

        /// <summary>
        /// Sets the current and the saved limits together, so later full-trace calls return to this
        /// range; it does not repaint.
        /// </summary>
        public void SetYAxisRange(float yMin, float yMax)
        {
            fYmax = fYmaxOrg = yMax;
            fYmin = fYminOrg = yMin;
        }

        /// <summary>
        /// Takes effect on the next paint; changing it also changes the smallest sample span a drag
        /// or wheel zoom accepts.
        /// </summary>
        public int HorizontalGridCount
        {
            get { return xGridCnt; }
            set { xGridCnt = value; }
        }

        public int VerticalGridCount
        {
            get { return yGridCnt; }
            set { yGridCnt = value; }
        }

        /// <summary>
        /// Null turns off the Y axis labels and the y value in the cursor label; an empty string
        /// still counts as a label.
        /// </summary>
        public string VerticalUnitText
        {
            get { return yUnitText; }
            set 
            { 
                yUnitText = value;
                if (yUnitText == null)
                    hasYLabel = false;
                else
                    hasYLabel = true;
            }
        }

        /// <summary>
        /// Null turns off the X axis labels and, with them, the computation of pixelPerDataPoint
        /// that the cursor and markers need.
        /// </summary>
        public string HorizontalUnitText
        {
            get { return xUnitText; }
            set
            {
                xUnitText = value;
                if (xUnitText == null)
                    hasXLabel = false;
                else
                    hasXLabel = true;
            }
        }

        /// <summary>
        /// Widens the window to the whole reference trace and restores the saved y limits, without
        /// repainting; for example 1001 samples give endIndex 1000 and cursorIndex 500, with x
        /// limits XMin..XMin+DataRange.
        /// </summary>
        private void SetFullTraceParameters()
        {
            startIndex = 0;
            if (XYData == null)
                endIndex = 0;
            else
                endIndex = XYData.Length - 1;

            cursorIndex = (startIndex + endIndex) / 2;

            fXmin = XMin;
            fXmax = XMin + DataRange;
            range = fXmax - fXmin;
            fYmin = fYminOrg;
            fYmax = fYmaxOrg;
        }

        /// <summary>
        /// Refresh paints synchronously, so the reset window is on screen when this returns.
        /// </summary>
        public void DrawFullTrace()
        {
            SetFullTraceParameters();
            Refresh();
        }

        public void DisplayFullTraceByIndex(int line) 
        {
            startIndex = 0;
            MilalioPlotData tempData = new MilalioPlotData();
            // The reference trace changes only if no earlier entry in plotData was already
            // visible.
            ShowData(line, true);
            if (XYData == null)
                endIndex = 0;
            else
                endIndex = XYData.Length - 1;

            if (line == 0)
            {
                cursorIndex = (startIndex + endIndex) / 2;
            }
            else if (line == 1)
            {
                cursorIndex = (startIndex + endIndex) / (2*2);
            } 

             fXmin = XMin;
             fXmax = XMin + DataRange;
             range = fXmax - fXmin;
             fYmin = fYminOrg;
             fYmax = fYmaxOrg;

        }

        /// <summary>
        /// Removes every trace and marker; with XYData null, the repaint shows only the background
        /// and grid.
        /// </summary>
        public void ClearTrace()
        {
            ClearData();
            Refresh();            
        }

        /// <summary>
        /// Returns the ArrayList position of the new marker; it is drawn on the next cursor draw.
        /// </summary>
        public int AddMarker(MarkerInfo entry)
        {
            return markerData.Add(entry);
        }

        /// <summary>
        /// Later markers move down one position, so indexes returned by AddMarker shift.
        /// </summary>
        public void RemoveMarker(int entry)
        {
            markerData.RemoveAt(entry);
        }

        public void ClearMarker()
        {
            markerData.Clear();
        }

        /// <summary>
        /// The returned position is the index later passed to ShowData, ToggleShowData, RemoveData
        /// and GetData; nothing is repainted.
        /// </summary>
        public int AddData(MilalioPlotData entry)
        {
            return plotData.Add(entry);
        }

        public void RemoveData(int entry)
        {
            plotData.RemoveAt(entry);
        }

        /// <summary>
        /// The plotData indexer throws for an out-of-range entry; a null entry is ignored. The
        /// change appears on the next paint.
        /// </summary>
        public void ShowData(int entry, bool visible)
        {
            MilalioPlotData data1 = (MilalioPlotData)plotData[entry];
            if (data1 != null)
                data1.Visible = visible;
        }

        /// <summary>
        /// Flips visibility; hiding the first visible trace moves the reference to the next visible
        /// one.
        /// </summary>
        public void ToggleShowData(int entry)
        {
            MilalioPlotData data1 = (MilalioPlotData)plotData[entry];
            if (data1 != null)
                data1.Visible = !data1.Visible;
        }

        /// <summary>
        /// Markers are cleared together with the traces.
        /// </summary>
        public void ClearData()
        {
            plotData.Clear();
            markerData.Clear();
        }

        /// <summary>
        /// Returns null for an out-of-range index instead of throwing, unlike ShowData and
        /// ToggleShowData.
        /// </summary>
        public MilalioPlotData GetData(int entry)
        {
            if (entry < 0 || plotData.Count <= entry)
                return null;

            // The exact type is compared, so a subclass of MilalioPlotData returns null.
            if (plotData[entry].GetType() != System.Type.GetType("FentaTra.MilalioPlotData"))
                return null;

            return ((MilalioPlotData)plotData[entry]);
        }

        public float[] XYDataFoatArray { get; set; }

        /// <summary>
        /// Data of the first visible trace, or null when none is visible; most index arithmetic in
        /// the control is against this array.
        /// </summary>
        public float[] XYData
        {
            get 
            {
                for (int cnt = 0; cnt < plotData.Count; cnt++)
                {
                    MilalioPlotData data1 = (MilalioPlotData)plotData[cnt];
                    if (data1.Visible)
                        return data1.Data;
                }

                return null;
            }
        }

        /// <summary>
        /// Same search as XYData but from the end, so it returns the last visible trace's data.
        /// </summary>
        public float[] XYDataL
        {
            get
            {
                for (int cnt = plotData.Count-1 ; cnt >=0 ; cnt--)
                {
                    MilalioPlotData data1 = (MilalioPlotData)plotData[cnt];
                    if (data1.Visible)
                        return data1.Data;
                }

                return null;
            }
        }

        /// <summary>
        /// Same first-visible rule as XYData so the x mapping matches the reference data; 0 when no
        /// trace is visible.
        /// </summary>
        public float XMin
        {
            get
            {
                for (int cnt = 0; cnt < plotData.Count; cnt++)
                {
                    MilalioPlotData data1 = (MilalioPlotData)plotData[cnt];
                    if (data1.Visible)
                        return data1.XMin;
                }

                return 0;
            }
        }

        /// <summary>
        /// x span of the reference trace; SetFullTraceParameters uses it to set fXmax = XMin +
        /// DataRange.
        /// </summary>
        public float DataRange
        {
            get
            {
                for (int cnt = 0; cnt < plotData.Count; cnt++)
                {
                    MilalioPlotData data1 = (MilalioPlotData)plotData[cnt];
                    if (data1.Visible)
                        return data1.DataRange;
                }

                return 0;
            }
        }

        /// <summary>
        /// x step between reference samples, so sample i sits at XMin + i * HzPerPoint; 0 when no
        /// trace is visible, which DrawMarker checks before dividing by it.
        /// </summary>
        public float HzPerPoint
        {
            get
            {
                for (int cnt = 0; cnt < plotData.Count; cnt++)
                {
                    MilalioPlotData data1 = (MilalioPlotData)plotData[cnt];
                    if (data1.Visible)
                        return data1.HzPerPoint;
                }

                return 0;
            }
        }
        /// <summary>
        /// Backing field for FormatCursorLabel; DrawCursor calls it when it is not null.
        /// </summary>
        CursorLabel FormatCursorLabelMethod;
        /// <summary>
        /// Setting it changes the label on the next cursor draw; null restores the built-in format.
        /// </summary>
        public CursorLabel FormatCursorLabel 
        {
            set { FormatCursorLabelMethod = value; }
            get { return FormatCursorLabelMethod; }
        }

        private void MilalioPlotCtrl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Re-renders the whole plot on every paint rather than reusing baseDrawing, so a change to
        /// rPlot, limits or data is always picked up here.
        /// </summary>
        private void MilalioPlotCtrl_Paint(object sender, PaintEventArgs e)
        {
            if (baseDrawing == null)
            {
                // Bitmaps are sized once here; after a resize they are re-created at the new size
                // because Resize calls ClearMemory.
                baseDrawing = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
                bmpMemory = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
            }

            Graphics bufferGraphics = Graphics.FromImage(baseDrawing);
            DrawBaseDrawing(bufferGraphics, ClientRectangle);

            Graphics memoryGraphics = Graphics.FromImage(bmpMemory);
            memoryGraphics.DrawImage(baseDrawing, 0, 0, ClientRectangle, GraphicsUnit.Pixel);

            // Labels come first because DrawLabel_X sets pixelPerDataPoint, and PlotTrace sets
            // fYScaleFactor; DrawCursor below relies on both.
            if (XYData != null)
            {
                DrawLabel(memoryGraphics);
                PlotTrace(memoryGraphics);
            }
            e.Graphics.DrawImage(bmpMemory, 0, 0, ClientRectangle, GraphicsUnit.Pixel);

            // The cursor goes straight to the screen, not into bmpMemory, so bmpMemory stays
            // cursor-free for RefreshCursor.
            DrawCursor(e.Graphics);
        }

        /// <summary>
        /// Fills the target area, optionally outlines it, paints the gradient and derives rPlot. A
        /// 600 by 400 area at the origin gives rPlot at (65, 35) sized 510 by 330: 65 pixels on the
        /// left for the Y labels, 25 on the right and 35 above and below.
        /// </summary>
        private void DrawBaseDrawing(Graphics g, Rectangle r)
        {
            g.FillRectangle(Brushes.White, r);
            if (hasBorder)
            {
                using (Pen p = new Pen(Brushes.Black))
                {
                    Rectangle rBorder = new Rectangle(r.Location, new Size(r.Size.Width - 1, r.Height - 1));
                    g.DrawRectangle(p, rBorder);
                }
            }

            using (Brush brushBackground = new SolidBrush(BackColor))
            {
                using (Pen penGray = new Pen(Color.Navy, 1f))
                {
                    using (Pen pen = new Pen(Color.Black, 1f))
                    {
                        using (Pen penTraceBorder = new Pen(Color.Black, 2f))
                        {
                            //Set and fill the background
                            g.SmoothingMode = SmoothingMode.HighQuality;
                            GradientFill(g, r);

                            // Shrinks by 45 on each side and 35 top and bottom, then shifts right
                            // by 20 so the left margin is wider for the vertical labels.
                            r.Inflate(-45, -35);
                            r.Offset(20, 0);

                            //Save the plot area
                            rPlot = new Rectangle(r.Location, new Size(r.Width, r.Height));

                            //Plot Background
                            g.DrawRectangle(pen, rPlot.Left, rPlot.Top, rPlot.Width, rPlot.Height);
                            g.FillRectangle(Brushes.White, rPlot);

                            // The grid is drawn into the base image, under the traces.
                            DrawGrid(g);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the rectangle with a path gradient from white at the centre to light blue at the
        /// edges; the 0.8 focus scales keep the inner 80% white.
        /// </summary>
        private void GradientFill(Graphics g, Rectangle r)
        {

            using (GraphicsPath myPath = new GraphicsPath())
            {
                myPath.AddRectangle(r);
                using (PathGradientBrush pgb = new PathGradientBrush(myPath))
                {
                    pgb.CenterColor = Color.White;
                    pgb.SurroundColors = new Color[] { Color.FromArgb(255, 174, 209, 244) };
                    pgb.FocusScales = new PointF(0.8f, 0.8f);
                    g.FillPath(pgb, myPath);
                }
            }
        }

        private void DrawRoundRect(Graphics g, Pen p, float X, float Y, float width, float height, float radius, bool backFill)
        {
            using (GraphicsPath gp = new GraphicsPath())
            {
                gp.AddLine(X + radius, Y, X + width - (radius * 2), Y);
                gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
                gp.AddLine(X + width, Y + radius, X + width, Y + height - (radius * 2));
                gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
                gp.AddLine(X + width - (radius * 2), Y + height, X + radius, Y + height);
                gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
                gp.AddLine(X, Y + height - (radius * 2), X, Y + radius);
                gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
                gp.CloseFigure();
                g.DrawPath(p, gp);
                if (backFill)
                {
                    using (PathGradientBrush pgb = new PathGradientBrush(gp))
                    {
                        pgb.CenterColor = Color.White;
                        pgb.SurroundColors = new Color[] { Color.FromArgb(255, 232, 255, 245) };
                        pgb.FocusScales = new PointF(0.8f, 0.8f);
                        g.FillPath(pgb, gp);
                    }
                }
            }
        }


        /// <summary>
        /// Each axis is drawn independently, depending on whether its unit text is set.
        /// </summary>
        private void DrawLabel(Graphics g)
        {
            if (hasXLabel == true)
                DrawLabel_X(g);

            if (hasYLabel == true)
                DrawLabel_Y(g);
        }

        /// <summary>
        /// Draws yGridCnt + 1 ticks and value labels up the left edge, from fYmin at the bottom to
        /// fYmax at the top. With fYmin -90, fYmax 0 and yGridCnt 9, labels step by 10 from -90 to
        /// 0, and a 330-pixel plot puts them about 36.7 pixels apart.
        /// </summary>
        private void DrawLabel_Y(Graphics g)
        {
            RectangleF rPlot = this.rPlot;
            Pen penBlack = new Pen(Color.Black, 1f);
            Font lblFont = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel);
            int i;
            float span = rPlot.Height / yGridCnt;
            float ySpan = (fYmax - fYmin) / yGridCnt;
            fVertScale = rPlot.Height / (fYmax - fYmin);
            for (i = 0; i <= yGridCnt; i++)
            {
                Point pLeftTick = new Point();
                Point pRightTick = new Point();

                pLeftTick.X = (int)(rPlot.Left - 2f);
                pLeftTick.Y = (int)(rPlot.Bottom - i * span);
                pRightTick.X = pLeftTick.X - 4;
                pRightTick.Y = pLeftTick.Y;
                g.DrawLine(penBlack, pLeftTick, pRightTick);

                // "0.#" shows at most one decimal place.
                String szLabel = string.Format("{0:0.#}", (fYmin + ySpan * i));
                SizeF sfSize = g.MeasureString(szLabel, lblFont);
                PointF pLabel = new PointF();
                pLabel.X = pRightTick.X - sfSize.Width - 2;
                pLabel.Y = pRightTick.Y - sfSize.Height / 2;
                g.DrawString(szLabel, lblFont, Brushes.Black, pLabel);
            }

            // Draw Vertical Label
            StringFormat strFormatVert = new StringFormat(StringFormatFlags.DirectionVertical);
            // MeasureString measures the text unrotated, so its width is the length that runs down
            // the axis when drawn vertically; the position centres that length on the plot and
            // sets the text 40 pixels left of the plot.
            String szVertTxt1 = yUnitText; ;
            lblFont = new Font("Arial", 16, FontStyle.Regular, GraphicsUnit.Pixel);
            SizeF sfVertSize = g.MeasureString(szVertTxt1, lblFont);
            PointF pVertPt = new PointF();
            pVertPt.X = rPlot.Left - 40 - sfVertSize.Height;
            pVertPt.Y = rPlot.Top + (rPlot.Height/2) - (sfVertSize.Width / 2);

            g.DrawString(szVertTxt1, lblFont, Brushes.Black, pVertPt, strFormatVert);

            penBlack.Dispose();
            lblFont.Dispose();
        }

        /// <summary>
        /// Applies the same inset and offset as DrawBaseDrawing, so the title is centred over the
        /// plot width and ends 1 pixel above the plot's bottom edge; an empty title draws nothing.
        /// </summary>
        public void DrawTitleLabel(Graphics g, Rectangle r, String szTitle)
        {
            if (szTitle.Length == 0)
                return;

            r.Inflate(-45, -35);
            r.Offset(20, 0);
 
            Pen penBlack = new Pen(Color.Black, 1f);

            Font lblFont = new Font("Arial", 24, FontStyle.Regular, GraphicsUnit.Pixel);

            PointF pHorzPt = new PointF();

            SizeF sfHorzSize = g.MeasureString(szTitle, lblFont);
            pHorzPt.X = r.X + (r.Width - sfHorzSize.ToPointF().X) / 2;
            pHorzPt.Y = r.Bottom - sfHorzSize.ToPointF().Y - 1;
            

            g.DrawString(szTitle, lblFont, Brushes.Black, pHorzPt);
            penBlack.Dispose();
            lblFont.Dispose();
        }

        /// <summary>
        /// Scales by thousands: values under 1000 print as is, 1000 to under a million are divided
        /// by 1000 with a "K" prefix, and up to a billion by a million with "M". For example 1500
        /// gives "1.5 K" plus the unit text; values of a billion or more return an empty string,
        /// which DrawLabel_X skips.
        /// </summary>
        string GetFormattedHorizontalText(float val)
        {
            String szHorzTxt = "";
            if (val < 1000.0)
            {
                szHorzTxt = string.Format("{0:.#} {1}", val, xUnitText);
            }
            else if (val >= 1000.0 && val < 1000000.0)
            {
                szHorzTxt = string.Format("{0:.###} K{1}", val / 1000.0, xUnitText);
            }
            else if (val >= 1000000.0 && val < 1000000000.0)
            {
                szHorzTxt = string.Format("{0:.###} M{1}", val / 1000000.0, xUnitText);
            }
 
            return szHorzTxt;
        }

        /// <summary>
        /// Draws xGridCnt ticks above the plot's top edge and labels every second one with the x
        /// value there. With fXmin 0, range 1000 and 8 divisions, labels appear at 250, 500, 750
        /// and 1000. It also sets pixelPerDataPoint, for example 510 / 1001 ≈ 0.51 pixels per
        /// sample for a full 1001-sample window.
        /// </summary>
        private void DrawLabel_X(Graphics g)
        {
            RectangleF rPlot = this.rPlot;
            Pen penBlack = new Pen(Color.Black, 1f);
            Font lblFont = new Font("Arial", 11, FontStyle.Regular, GraphicsUnit.Pixel);

            int i;
            float span = rPlot.Width / xGridCnt;
            float xSpan = range / xGridCnt;
            fHorzScale = rPlot.Width / range;
            pixelPerDataPoint = rPlot.Width / (endIndex - startIndex + 1);
            for (i = 1; i <= xGridCnt; i++)
            {
                Point pTopTick = new Point();
                Point pBottomTick = new Point();

                pTopTick.X = (int)(rPlot.Left + i * span);
                pTopTick.Y = (int)rPlot.Top;
                pBottomTick.X = pTopTick.X;
                pBottomTick.Y = pTopTick.Y - 4;
                g.DrawLine(penBlack, pTopTick, pBottomTick);
                if (i % 2 == 0)
                {
                    float xLabelVal = fXmin + xSpan * i;
                    String szLabel = GetFormattedHorizontalText(xLabelVal);
                    if (szLabel.Length > 0)
                    {
                        SizeF sfSize = g.MeasureString(szLabel, lblFont);
                        PointF pLabel = new PointF();
                        pLabel.X = pBottomTick.X - sfSize.Width / 2;
                        pLabel.Y = pBottomTick.Y - sfSize.Height;
                        g.DrawString(szLabel, lblFont, Brushes.Black, pLabel);
                    }
                }
            }
            penBlack.Dispose();
            lblFont.Dispose();
        }

        /// <summary>
        /// Draws dash-dot light gray lines dividing the plot into xGridCnt by yGridCnt cells.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            RectangleF rPlot = this.rPlot;
            Pen penGray = new Pen(Color.LightGray, 1f);
            int i;
            float xspan, yspan;

            using (penGray)
            {
                penGray.DashStyle = DashStyle.DashDot;

                // draw horizontal lines
                xspan = rPlot.Width / (float)xGridCnt;
                yspan = rPlot.Height / (float)yGridCnt;
                // Rows start at the top edge and stop one short of yGridCnt, so the bottom edge
                // gets no grid line.
                for (i = 0; i < yGridCnt; i++)
                {
                    Point pL = new Point();
                    Point pR = new Point();

                    // Left end of line
                    pL.X = (int)rPlot.Left;
                    pL.Y = (int)(rPlot.Top + i * yspan);

                    // Right end of line
                    pR.X = (int)rPlot.Right;
                    pR.Y = pL.Y;

                    // draw it
                    g.DrawLine(penGray, pL, pR);
                }

                // Draw the vertical lines
                for (i = 1; i < xGridCnt + 1; i++)
                {
                    Point pL = new Point();
                    Point pR = new Point();

                    // Left end of line
                    pL.X = (int)(rPlot.Left + i * xspan);
                    pL.Y = (int)rPlot.Top;

                    // Right end of line
                    pR.X = pL.X;
                    pR.Y = (int)rPlot.Bottom;

                    g.DrawLine(penGray, pL, pR);
                }

            }
        }

        /// <summary>
        /// Draws each visible trace across the current window. Each trace is asked for its own
        /// indices at the window's start and end x values, so traces with a different HzPerPoint
        /// line up by x value. y values map to pixels as Bottom - (y - fYmin) * fYScaleFactor; with
        /// fYmin -90, fYmax 0 and a 330-pixel height the factor is about 3.67, so y = -45 lands 165
        /// pixels above the bottom.
        /// </summary>
        private void PlotTrace(Graphics g)
        {
            RectangleF rPlot = this.rPlot;
            if (XYData == null)
                return;

            foreach (MilalioPlotData data in plotData)
            {
                // Hidden traces and traces with no samples are skipped.
                if (data.Visible == false || data.Data.Length == 0)
                    continue;

                int sIdx = data.GetIndex(XMin + startIndex * HzPerPoint);
                int eIdx = data.GetIndex(XMin + endIndex * HzPerPoint);

                Pen penPlotColor = new Pen(data.PenColor, 2f);

                
                // A window that maps to a single sample of this trace is skipped, since a polyline
                // needs at least two points.
                if (sIdx  == eIdx)
                    continue;

                int cnt;
                PointF[] point = new PointF[eIdx-sIdx + 1];
                Region rgn = g.Clip;
                // Drawing is clipped to rPlot so segments beyond the plot are cut off.
                g.IntersectClip(rPlot);

                float defaultLeft = rPlot.Left;

                float defaultHeight = rPlot.Height;   // we need a legit height
                float defaultBottom = rPlot.Bottom;

                // Equal limits would divide by zero, so the factor falls back to 1.
                if (fYmax == fYmin) fYScaleFactor = 1; else
                    fYScaleFactor = defaultHeight / (fYmax - fYmin); // remembered height of the data plot region

                point[0] = new PointF(defaultLeft, defaultBottom);

                int pt = 0;
                                                  
                // Pixels per sample of this trace. With reference HzPerPoint 10, a trace
                // HzPerPoint of 20, 1001 window samples and a 510-pixel width, it is 510 * 20 /
                // (10 * 1001) ≈ 1.02, twice the reference spacing.
                float deltaX = (float)rPlot.Width  * data.HzPerPoint / (HzPerPoint * (endIndex - startIndex +1));
                for (cnt = sIdx; cnt <= eIdx; cnt++ )
                {
                    // The x position counts samples from the window's start, not from the start of
                    // the data.
                    float xData = pt; // the x data is basically the index           
                    float yData = data.Data[cnt]; // the y data is the amplitude

                    float xDisplay = defaultLeft + xData * deltaX; // the pixel to use to display this data
                    float yDisplay = defaultBottom - (yData - fYmin) * fYScaleFactor; // map y data to display range in a transparent way
                    point[pt] = new PointF(xDisplay, yDisplay);
                    pt++;
                }
                g.DrawLines(penPlotColor, point);

                // When the polyline stops short of the right edge and fewer points were drawn than
                // the reference trace holds, the last value is carried flat to the right edge.
                if (pt < XYData.Length)
                {
                    if (point[pt - 1].X < rPlot.Right)
                    {
                        g.DrawLine(penPlotColor, point[pt - 1].X, point[pt - 1].Y, rPlot.Right, point[pt - 1].Y);
                    }
                }
                g.IntersectClip(rgn);
            }

        }

        /// <summary>
        /// Draws one marker triangle and its label at x value xVal. The value is turned into a
        /// reference index and skipped when it falls outside the plot width. When the first visible
        /// trace's sample there is above the middle of the y range, the marker sits near the bottom
        /// and points up with the text below it; otherwise it sits near the top and points down
        /// with the text above.
        /// </summary>
        private void DrawMarker(Graphics g, float xVal, String szTxt, bool selected)
        {     
            if (pixelPerDataPoint == 0)
                return;
            if (HzPerPoint == 0)
                return;
            // Convert.ToInt32 rounds halves to even: with XMin 0 and HzPerPoint 10, xVal 2505
            // gives 250.5 and then index 250.
            int x = Convert.ToInt32((xVal - XMin) / HzPerPoint);
            markerLocation = x;
            // Uses pixelPerDataPoint from the last DrawLabel_X, so a marker is positioned for the
            // window that was last labelled.
            if (rPlot.X + pixelPerDataPoint * (x - startIndex) < rPlot.Left || rPlot.X + pixelPerDataPoint * (x - startIndex) > rPlot.Right)
                return;

            try
            {
                RectangleF rPlot = this.rPlot;
                using (Pen penRed = new Pen(selected ? Color.Blue : Color.Red, 1f))
                {
                    Rectangle r = new Rectangle();
                    bool HighRange = true;
                    r.X = (int)((rPlot.X + pixelPerDataPoint * (x - startIndex)) - 7);
                    r.Y = (int)rPlot.Top;

                    foreach (MilalioPlotData data in plotData)
                    {
                        if (data.Visible)
                        {
                            // Only the first visible trace decides the placement. An index past
                            // that trace's end throws, and the catch below swallows it, so that
                            // marker is not drawn.
                            HighRange = (data.Data[x] > (fYmax - fYmin) / 2 + fYmin);
                            if (HighRange)
                                r.Y = (int)(rPlot.Bottom - ((fYmax - fYmin) * 0.125) * fYScaleFactor - 10);
                            else
                                r.Y = (int)(rPlot.Bottom - ((fYmax - fYmin) * 0.875) * fYScaleFactor + 10);
                            break;
                        }
                    }
                    r.Width = markerWidth;
                    r.Height = (int)rPlot.Height;

                    Point[] p = new Point[4];
                    if (HighRange == true)
                    {
                        // upside down stop sign (thin is down, wide is up)
                        p[0] = new Point();
                        p[0].X = r.X;
                        p[0].Y = r.Y + 12;
                        p[1] = new Point();
                        p[1].X = r.X + r.Width;
                        p[1].Y = r.Y + 12;
                        p[2] = new Point();
                        p[2].X = r.X + r.Width / 2;
                        p[2].Y = r.Y + 2;
                        p[3] = new Point();
                        p[3].X = r.X;
                        p[3].Y = r.Y + 12;
                    }
                    else
                    {
                        // normal stop sign (thin is up, wide is down)
                        p[0] = new Point();
                        p[0].X = r.X;
                        p[0].Y = r.Y - 12;
                        p[1] = new Point();
                        p[1].X = r.X + r.Width;
                        p[1].Y = r.Y - 12;
                        p[2] = new Point();
                        p[2].X = r.X + r.Width / 2;
                        p[2].Y = r.Y - 2;
                        p[3] = new Point();
                        p[3].X = r.X;
                        p[3].Y = r.Y - 12;
                    }

                    using (GraphicsPath gp = new GraphicsPath())
                    {
                        gp.AddPolygon(p);
                        g.DrawPath(penRed, gp);

                        using (PathGradientBrush pgb = new PathGradientBrush(gp))
                        {
                            pgb.CenterColor = Color.White;
                            pgb.SurroundColors = new Color[] { selected ? Color.Blue : Color.Tomato };
                            g.FillPath(pgb, gp);
                        }
                        // Draw text
                        if (szTxt.Length > 0) szTxt += ":";
                        szTxt += GetFormattedHorizontalText(xVal);
                        Font fontDataPoint = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point);
                        SizeF size = g.MeasureString(szTxt, fontDataPoint);
                        Point P = new Point();
                        P.X = (int)(r.X + r.Width / 2) - (int)(size.Width / 2);
                        if (HighRange == true)
                            P.Y = (int)(r.Y) + 12;
                        else
                            P.Y = (int)(r.Y) - 12 - (int)size.Height;

                        g.DrawString(szTxt, fontDataPoint, Brushes.Black, P);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Draws the cursor line, its boxed label and a short horizontal tick at the sample's
        /// value, raises IdentityUpdated, then draws the markers. It returns before doing anything
        /// when pixelPerDataPoint is zero or the cursor is outside the window, and in those cases
        /// the markers are not drawn either.
        /// </summary>
        private void DrawCursor(Graphics g)
        {
            if (pixelPerDataPoint == 0)
                return;
            int x = cursorIndex;
            
            if (x < startIndex || x > endIndex)
                return;
            try
            {
                Pen penDrk = new Pen(Color.Red, 1f);
                Pen penY = new Pen(Color.DarkRed, 2f);
                using (penDrk)
                {
                    // With rPlot.X 65, about 0.51 pixels per sample, cursorIndex 500 and
                    // startIndex 0, the line is at about 320 and the hit box spans 307 to 332.
                    xCurLoc = (rPlot.X + pixelPerDataPoint * (cursorIndex - startIndex));
                    if (xCurLoc < rPlot.Left || xCurLoc > rPlot.Right)
                        return;
                    rCursor.X = (int)(xCurLoc - 12);
                    rCursor.Y = (int)rPlot.Top;
                    rCursor.Width = cursorWidth;
                    rCursor.Height = (int)rPlot.Height;
                    PointF[] p = new PointF[2];
                    p[0] = new PointF();
                    p[0].X = rCursor.X + rCursor.Width / 2;
                    p[0].Y = rCursor.Y + 10;
                    p[1] = new PointF();
                    p[1].X = rCursor.X + rCursor.Width / 2;
                    p[1].Y = rCursor.Bottom - 10;
                    g.DrawLine(penDrk, p[0], p[1]);

                    float yVal;

                    // With XMin 0 and HzPerPoint 10, index 500 gives x value 5000, formatted as "5
                    // K" plus the unit text.
                    float xVal = XMin + x * HzPerPoint;
                    markerLocation = x;

                    // The cursor index is absolute in the reference trace, not relative to the
                    // window.
                    yVal = XYData[x];

                    String szXLabel = GetFormattedHorizontalText(xVal);
                    String szLabel;
                    // A custom formatter takes precedence; otherwise the label shows the value
                    // with its unit and the x text when a y unit is set, or only the x text.
                    if (FormatCursorLabel != null)
                        szLabel = FormatCursorLabelMethod(xVal, yVal);
                    else
                        if (hasYLabel)
                        szLabel = string.Format("{0:.#0}{1} @ {2}", yVal, yUnitText, szXLabel);
                    else
                        szLabel = string.Format("{0}", szXLabel);

                    Font fontDataPoint = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular, GraphicsUnit.Point);
                    using (fontDataPoint)
                    {
                        PointF pLabel = new PointF();
                        RectangleF r = new RectangleF();
                        SizeF sfSize = g.MeasureString(szLabel, fontDataPoint);
                        r.Size = new Size((int)sfSize.Width + 4, 20);
                        // The label box flips to the left of the line when it would run past the
                        // plot's right edge.
                        if (p[0].X + sfSize.Width + 2 < rPlot.Right)
                            r.Location = new PointF(p[0].X, p[0].Y);
                        else
                            r.Location = new PointF(p[0].X - sfSize.Width - 4, p[0].Y);

                        pLabel.X = r.Left;
                        pLabel.Y = p[0].Y;
                        g.DrawString(szLabel, fontDataPoint, Brushes.Black, pLabel);
                        g.DrawRectangle(penDrk, r.X, r.Y, r.Width, r.Height);
                    }
                    //Display Horizontal cursor line and value
                    yVal = XYData[x];
                    float yLoc = rPlot.Bottom - (((yVal) - fYmin) * fYScaleFactor);
                    // The tick is drawn only when the sample lies inside the current vertical
                    // limits, which may not hold after a Y zoom.
                    if (yLoc >= rPlot.Top && yLoc <= rPlot.Bottom)
                    {
                        // Both points start on the cursor line, so the tick reaches 4 pixels to
                        // each side, 8 pixels wide.
                        p[0].X -= 4;
                        p[0].Y = yLoc;
                        p[1].X += 4;
                        p[1].Y = yLoc;
                        g.DrawLine(penY, p[0], p[1]);
                    }

                    // Send Index info to all users
                    UserMarkerUpdate updateMaker1 = new UserMarkerUpdate(
                        xVal,
                        yVal,
                        x,
                        szLabel);
                    IdentityUpdated(this, updateMaker1);
                }
            }
            catch (Exception) { }

            // Markers are drawn after the cursor; SelectedMarker decides which one gets the blue
            // colour.
            foreach (MarkerInfo data in markerData)
            {
                DrawMarker(g, data.XValue, data.MarkerDesc, data.MarkerIndex == SelectedMarker ? true : false);
            }
        }

        /// <summary>
        /// Redraws only the cursor layer: bmpMemory goes to the screen, then the cursor and markers
        /// on top. Traces are not re-rendered, and nothing happens before the first paint or after
        /// a resize until the next paint.
        /// </summary>
        public void RefreshCursor()
        {
            if (baseDrawing != null)
            {
                Graphics memGraphics = CreateGraphics();
                memGraphics.DrawImage(bmpMemory, 0, 0, ClientRectangle, GraphicsUnit.Pixel);
                DrawCursor(memGraphics);
                memGraphics.Dispose();
            }
        }

        private void SetYRangeZoomState()
        {
            float ymin = 0;
            float ymax = -90;
            for (int i = startIndex; i <= endIndex; i++)
            {
                float data = XYData[i];
                if (data < ymin)
                    ymin = data;
                if (data > ymax)
                    ymax = data;
            }

            fYmax = ymax + 2;
            fYmin = ymin - 2;
        }

        /// <summary>
        /// Maps a client x pixel to a reference index: with rPlot.Left 65 and about 0.51 pixels per
        /// sample, pixel 320 gives 0 + 255 / 0.51 ≈ 500. The result is clamped to the data's
        /// bounds, not to the window, so callers clamp to the window themselves; zero pixels per
        /// sample returns 0.
        /// </summary>
        private int GetPositionIndex(float x)
        {
            if (pixelPerDataPoint == 0)
                return 0;
            int index = startIndex + (int)((x - rPlot.Left) / pixelPerDataPoint);
            if (index < 0)
                index = 0;
            if (index >= XYData.Length)
                index = XYData.Length - 1;

            return index;
        }

        /// <summary>
        /// Turns pixel rows pt and YDown into y values under the current limits and narrows fYmin
        /// and fYmax to them. With limits 0 and -90, height 330, top 35, YDown 101 and pt 200, the
        /// values are -18 and -45, swapped into min -45 and max -18. A span under 2 units returns
        /// false and leaves the limits unchanged; each limit is replaced only when the new one lies
        /// inside the current range.
        /// </summary>
        private bool CalculatedBRange(float pt)
        {
            float newMax = fYmax - ((fYmax - fYmin) / rPlot.Height * ((pt) - rPlot.Top));
            float newMin = fYmax - ((fYmax - fYmin) / rPlot.Height * (YDown - rPlot.Top));

            if (Math.Abs(newMax - newMin) < 2f) // Cannot zoom into an area less then 2f.
                return false;

            if (newMax < newMin)
            {
                float Temp;
                Temp = newMax;
                newMax = newMin;
                newMin = Temp;
            }

            if (newMin > fYmin)
                fYmin = newMin;

            if (newMax < fYmax)
                fYmax = newMax;

            return true;
        }

        /// <summary>
        /// Zooms to the dragged rectangle. The release point is clamped into the plot and both
        /// corners become reference indices. The zoom is rejected when both corners give the same
        /// index, when the span is under xGridCnt samples, or when CalculatedBRange refuses the y
        /// span. On success it re-renders straight to the window and shows the hint text for a
        /// second.
        /// </summary>
        private void ZoominTrace(PointF p)
        {
            if (p.X < rPlot.Left)
                p.X = rPlot.Left;
            if (p.X > rPlot.Right)
                p.X = rPlot.Right;
            if (p.Y < rPlot.Top)
                p.Y = rPlot.Top;
            if (p.Y > rPlot.Bottom)
                p.Y = rPlot.Bottom;


            int X2 = GetPositionIndex(p.X);
            int X1 = GetPositionIndex(XDown);

            if (X1 == X2)
                return;

            if (Math.Abs(p.Y - YDown) == 5)
                return;

            if (X1 > X2)
            {
                int Temp;

                Temp = X1;
                X1 = X2;
                X2 = Temp;
            }

            // Prevent zooming if pointer is working the scroll bar
            if ((X2 - X1) < xGridCnt)
                return;

            // Saved so a rejected y span can put the window back exactly.
            int tempStartIndex = startIndex;
            int tempEndIndex = endIndex;
            float tempRange = range;
            endIndex = X2;
            startIndex = X1;

            // The window and X limits are restored when the Y check rejects the zoom.
            float tempfXmax = fXmax;
            float tempfXmin = fXmin;
            // With XMin 0, HzPerPoint 10 and indices 200 and 400, the x limits become 2000 and
            // 4000 and the range becomes 2000.
            fXmin = (XMin + startIndex * HzPerPoint);
            fXmax = (XMin + endIndex * HzPerPoint);
            range = fXmax - fXmin;

            if (CalculatedBRange(p.Y) == false)
            {
                fXmax = tempfXmax;
                fXmin = tempfXmin;
                startIndex = tempStartIndex;
                endIndex = tempEndIndex;
                range = tempRange;
                return;
            }

            // The cursor moves to the middle of the new window so it stays visible.
            cursorIndex = (startIndex + endIndex) / 2;
            Graphics bufferGraphics = Graphics.FromImage(baseDrawing);
            DrawBaseDrawing(bufferGraphics, ClientRectangle);

            Graphics memoryGraphics = Graphics.FromImage(bmpMemory);
            memoryGraphics.DrawImage(baseDrawing, 0, 0, ClientRectangle, GraphicsUnit.Pixel);

            if (XYData != null)
            {
                DrawLabel(memoryGraphics);
                PlotTrace(memoryGraphics);
            }

            // Drawn directly on the window instead of through Paint, so the hint text below is not
            // part of bmpMemory and disappears at the next RefreshCursor or paint.
            Graphics graph = Graphics.FromHwnd(Handle);
            graph.DrawImage(bmpMemory, 0, 0, ClientRectangle, GraphicsUnit.Pixel);

            DrawCursor(graph);

            using (Font font = new Font("Arial", 16, FontStyle.Regular))
            {
                PointF p2 = new Point();
                // StringManager looks the hint text up by key; the text is centred in the plot in
                // red.
                string szTxt = StringManager.GetString("IDS_SD_DOUBLECLICK_TO_RETURN");
                SizeF s2 = graph.MeasureString(szTxt, font);
                p2.X = rPlot.Left + rPlot.Width / 2 - s2.Width / 2;
                p2.Y = rPlot.Top + rPlot.Height / 2 - s2.Height / 2;
                graph.DrawString(szTxt, font, Brushes.Red, p2);
            }
            timerMsg.Interval = 1000;
            timerMsg.Enabled = true;
        }

        /// <summary>
        /// Animates the wheel box for five frames 200 ms apart, which blocks the UI thread for
        /// about a second, then zooms. Zooming in draws arms growing from 8 to 16 pixels, zooming
        /// out shrinks them from 8 to 0.
        /// </summary>
        private void MilalioPlot_MouseWheel(object sender, MouseEventArgs e)
        {

            Graphics g = Graphics.FromHwnd(Handle);
            float delta = 8;

            for (int i = 8; i >= 0; i -= 2)
            {
                // Each frame restores the plot from bmpMemory first so the previous box is
                // covered.
                g.DrawImage(bmpMemory, 0, 0, ClientRectangle, GraphicsUnit.Pixel);
                DrawCursor(g);

                DrawMouseWheelBox(g, e.Delta, e.Location, delta);
                if (e.Delta > 0)
                    delta += 2;
                else
                    delta -= 2;
                Thread.Sleep(200);
            }

            ZoomTrace(e.Location, e.Delta);
        }

        /// <summary>
        /// Clamps a point into rPlot, the same clamping ZoominTrace applies inline.
        /// </summary>
        private PointF NormalizePoint(PointF q)
        {
            PointF p = new PointF();
            p = q;
            if (p.X < rPlot.Left)
                p.X = rPlot.Left;
            if (p.X > rPlot.Right)
                p.X = rPlot.Right;
            if (p.Y < rPlot.Top)
                p.Y = rPlot.Top;
            if (p.Y > rPlot.Bottom)
                p.Y = rPlot.Bottom;
            return p;
        }

        /// <summary>
        /// A negative wheel delta returns to the full trace in one step rather than zooming out
        /// gradually. A positive delta zooms to a box one grid cell either side of the pointer,
        /// clamped into the plot. A 510 by 330 plot with 8 by 9 cells gives ±63.75 by ±36.7 pixels,
        /// about 250 samples wide at 0.51 pixels per sample. Unlike ZoominTrace it shows no hint
        /// text.
        /// </summary>
        private void ZoomTrace(PointF p, int delta)
        {
            if (delta < 0)
            {
                DrawFullTrace();
                return;
            }

            float x = rPlot.Width / xGridCnt;
            float y = rPlot.Height / yGridCnt;

            PointF p1 = new PointF((float)(p.X - x), (float)(p.Y - y));
            PointF p2 = new PointF((float)(p.X + x), (float)(p.Y + y));

            p1 = NormalizePoint(p1);
            p2 = NormalizePoint(p2);

            int X2 = GetPositionIndex(p2.X);
            int X1 = GetPositionIndex(p1.X);

            if (X1 == X2)
                return;

            if (X1 > X2)
            {
                int Temp;

                Temp = X1;
                X1 = X2;
                X2 = Temp;
            }

            // Prevent zooming if pointer is working the scroll bar
            if ((X2 - X1) < xGridCnt)
                return;

            // CalculatedBRange reads its second row from YDown, so the box's top is stored there
            // and its bottom is passed in.
            YDown = (int)p1.Y;

            int tempStartIndex = startIndex;
            int tempEndIndex = endIndex;
            float tempRange = range;
            endIndex = X2;
            startIndex = X1;

            float tempfXmax = fXmax;
            float tempfXmin = fXmin;
            fXmin = (XMin + startIndex * HzPerPoint);
            fXmax = (XMin + endIndex * HzPerPoint);
            range = fXmax - fXmin;

            if (CalculatedBRange(p2.Y) == false)
            {
                fXmax = tempfXmax;
                fXmin = tempfXmin;
                startIndex = tempStartIndex;
                endIndex = tempEndIndex;
                range = tempRange;
                return;
            }

            cursorIndex = (startIndex + endIndex) / 2;
            Graphics bufferGraphics = Graphics.FromImage(baseDrawing);
            DrawBaseDrawing(bufferGraphics, ClientRectangle);

            Graphics memoryGraphics = Graphics.FromImage(bmpMemory);
            memoryGraphics.DrawImage(baseDrawing, 0, 0, ClientRectangle, GraphicsUnit.Pixel);

            if (XYData != null)
            {
                DrawLabel(memoryGraphics);
                PlotTrace(memoryGraphics);
            }

            Graphics graph = Graphics.FromHwnd(Handle);
            graph.DrawImage(bmpMemory, 0, 0, ClientRectangle, GraphicsUnit.Pixel);

            DrawCursor(graph);
        }

        /// <summary>
        /// Draws four red corner brackets half a grid cell from the pointer, only while the pointer
        /// is in the plot. For zooming in the arms point outward from each corner; for zooming out
        /// they point inward. length sets the arm length.
        /// </summary>
        private void DrawMouseWheelBox(Graphics g, int delta, Point p, float length)
        {
            if (!rPlot.Contains(p))
                return;

            Pen penRed = new Pen(Color.Red, 2f);
            float xSpan = rPlot.Width / (2 * xGridCnt);
            float ySpan = rPlot.Height / (2 * yGridCnt);
            PointF[] p2 = new PointF[3];
            if (delta > 0)
            {
                p2[0].X = p.X - xSpan - length;
                p2[0].Y = p.Y - ySpan;

                p2[1].X = p.X - xSpan;
                p2[1].Y = p.Y - ySpan;

                p2[2].X = p.X - xSpan;
                p2[2].Y = p.Y - ySpan - length;

                g.DrawLines(penRed, p2);

                p2[0].X = p.X + xSpan + length;
                p2[0].Y = p.Y - ySpan;

                p2[1].X = p.X + xSpan;
                p2[1].Y = p.Y - ySpan;

                p2[2].X = p.X + xSpan;
                p2[2].Y = p.Y - ySpan - length;

                g.DrawLines(penRed, p2);

                p2[0].X = p.X + xSpan + length;
                p2[0].Y = p.Y + ySpan;

                p2[1].X = p.X + xSpan;
                p2[1].Y = p.Y + ySpan;

                p2[2].X = p.X + xSpan;
                p2[2].Y = p.Y + ySpan + length;

                g.DrawLines(penRed, p2);

                p2[0].X = p.X - xSpan - length;
                p2[0].Y = p.Y + ySpan;

                p2[1].X = p.X - xSpan;
                p2[1].Y = p.Y + ySpan;

                p2[2].X = p.X - xSpan;
                p2[2].Y = p.Y + ySpan + length;

                g.DrawLines(penRed, p2);
            }
            else
            {
                p2[0].X = p.X - xSpan;
                p2[0].Y = p.Y - ySpan + length;

                p2[1].X = p.X - xSpan;
                p2[1].Y = p.Y - ySpan;

                p2[2].X = p.X - xSpan + length;
                p2[2].Y = p.Y - ySpan;

                g.DrawLines(penRed, p2);

                p2[0].X = p.X + xSpan - length;
                p2[0].Y = p.Y - ySpan;

                p2[1].X = p.X + xSpan;
                p2[1].Y = p.Y - ySpan;

                p2[2].X = p.X + xSpan;
                p2[2].Y = p.Y - ySpan + length;

                g.DrawLines(penRed, p2);

                p2[0].X = p.X + xSpan;
                p2[0].Y = p.Y + ySpan - length;

                p2[1].X = p.X + xSpan;
                p2[1].Y = p.Y + ySpan;

                p2[2].X = p.X + xSpan - length;
                p2[2].Y = p.Y + ySpan;

                g.DrawLines(penRed, p2);

                p2[0].X = p.X - xSpan + length;
                p2[0].Y = p.Y + ySpan;

                p2[1].X = p.X - xSpan;
                p2[1].Y = p.Y + ySpan;

                p2[2].X = p.X - xSpan;
                p2[2].Y = p.Y + ySpan - length;

                g.DrawLines(penRed, p2);
            }
            penRed.Dispose();
        }

        /// <summary>
        /// A press on the cursor's hit box starts a drag and takes precedence over zooming. A left
        /// press elsewhere in the plot records the start corner for a rubber-band zoom, and a right
        /// press clears haveRect and repaints. Capture keeps mouse events coming if the pointer
        /// leaves the control.
        /// </summary>
        private void MilalioPlot_MouseDown(object sender, MouseEventArgs e)
        {

            if (rCursor.Contains(e.Location))
            {
                drag = true;
                Capture = true;
                return;
            }

            if (rPlot.Contains(e.Location))
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    mouseDown = true;

                    XDown = e.X;
                    YDown = e.Y;
                    mouseMoving = false;
                    Capture = true;
                }
                else if (e.Button == MouseButtons.Right)
                {
                    if (haveRect != false)
                    {
                        haveRect = false;
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Ends a cursor drag with a final cursor redraw, or finishes a rubber-band drag by passing
        /// the last rectangle to RubberRectangle and zooming to the release point. All drag state
        /// is reset afterwards either way.
        /// </summary>
        private void MilalioPlot_MouseUp(object sender, MouseEventArgs e)
        {

            if (drag == true)
            {
                drag = false;
                RefreshCursor();
                Capture = false;
            }
            else if (mouseMoving)
            {
                Graphics g = Graphics.FromHwnd(Handle);
                // Passed the same corners as the last MouseMove call before the zoom redraws the
                // plot.
                RubberbandRectangle.RubberRectangle(g, XDown, YDown, oldX, oldY);

                ZoominTrace(e.Location);
                Capture = true;
            }

            mouseDown = false;
            mouseMoving = false;
            haveRect = true;
            drag = false;
        }

        /// <summary>
        /// While the left button is down it updates the rubber band, passing the previous corner
        /// and then the new one. Outside the plot the new corner is clamped to the plot's edge.
        /// Without a press it switches the pointer shape over the cursor's hit box and, during a
        /// cursor drag, moves the cursor to the pointer's sample.
        /// </summary>
        private void MilalioPlot_MouseMove(object sender, MouseEventArgs e)
        {

            if (mouseDown)
            {
                Graphics g;

                if (rPlot.Contains(e.Location))
                { // Mouse Moving withing plot area
                    g = Graphics.FromHwnd(Handle);
                    if (mouseMoving)
                        RubberbandRectangle.RubberRectangle(g, XDown, YDown, oldX, oldY);

                    RubberbandRectangle.RubberRectangle(g, XDown, YDown, e.X, e.Y);

                    mouseMoving = true;
                    oldX = e.X;
                    oldY = e.Y;
                }
                else
                { // Mouse Moving Outside plot area              
                    g = Graphics.FromHwnd(Handle);
                    RubberbandRectangle.RubberRectangle(g, XDown, YDown, oldX, oldY);

                    if (rPlot.Contains(e.Location))
                    {
                        RubberbandRectangle.RubberRectangle(g, XDown, YDown, e.X, e.Y);

                        mouseMoving = true;
                        oldX = e.X;
                        oldY = e.Y;
                    }
                    else  // Stop drawing once we move the pointer outside of the graphing area
                    {
                        PointF newPoint = (PointF)e.Location;
                        if (newPoint.X < rPlot.Left)
                            newPoint.X = rPlot.Left;
                        if (newPoint.X > rPlot.Right)
                            newPoint.X = rPlot.Right;
                        if (newPoint.Y < rPlot.Top)
                            newPoint.Y = rPlot.Top;
                        if (newPoint.Y > rPlot.Bottom)
                            newPoint.Y = rPlot.Bottom;

                        RubberbandRectangle.RubberRectangle(g, XDown, YDown, (int)newPoint.X, (int)newPoint.Y);

                        mouseMoving = true;
                        oldX = (int)newPoint.X;
                        oldY = (int)newPoint.Y;
                    }
                }
                g.Dispose();
            }
            else
            {
                // Set the cursor to a left/right arrow if we're near the cursor
                // marker
                if (rCursor.Contains(e.Location))
                    Cursor = Cursors.NoMoveHoriz;
                else
                    Cursor = Cursors.Arrow;

                if (drag == true)
                {
                    // Scrub the cursor back and forth along the trace

                    Point p = e.Location; 

                    // disallow noise lying outside of drag 
                    if (p.X > rPlot.Left + 2 && e.Location.X < rPlot.Right - 2)
                    {
                        // but if there is a legit x position get it's index
                        cursorIndex = GetPositionIndex(e.X);


                        // just in case the index is some error
                        if (cursorIndex < startIndex)
                            cursorIndex = startIndex;
                        if (cursorIndex > endIndex)
                            cursorIndex = endIndex;


                        // Refresh the cursor by blitting the saved bitmap as a background, then
                        // drawing the cursor
                        RefreshCursor();
                    }
                }
            }
        }

        /// <summary>
        /// Leaving the control ends a cursor drag, or ends a rubber band without zooming.
        /// </summary>
        private void MilalioPlot_MouseLeave(object sender, EventArgs e)
        {

            if (drag)
            {
                drag = false;
                RefreshCursor();
                Capture = false;
                return;
            }

            if (mouseMoving)
            {
                Graphics g = Graphics.FromHwnd(Handle);
                RubberbandRectangle.RubberRectangle(g, XDown, YDown, oldX, oldY);

                mouseDown = false;
                mouseMoving = false;
                haveRect = true;
            }
        }

        /// <summary>
        /// The null bitmaps make the repaint re-create them at the new client size.
        /// </summary>
        private void MilalioPlot_Resize(object sender, EventArgs e)
        {
            ClearMemory();
            Refresh();
        }

        private void MilalioPlot_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Taking focus lets PreviewKeyDown receive the arrow keys.
        /// </summary>
        private void MilalioPlot_Click(object sender, EventArgs e)
        {
            Focus();
        }

        private void MilalioPlot_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Left and Right step the cursor one sample within the window and redraw only the cursor
        /// layer; Up and Down do nothing.
        /// </summary>
        private void MilalioPlot_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Right:
                    if (cursorIndex < endIndex)
                    {
                        cursorIndex++;
                        RefreshCursor();
                    }
                    break;

                case Keys.Left:
                    if (cursorIndex > startIndex)
                    {
                        cursorIndex--;
                        RefreshCursor();
                    }
                    break;

                case Keys.Up:
                    break;

                case Keys.Down:
                    break;
            }

        }

        /// <summary>
        /// Returns to the full trace, the action the zoom hint text refers to.
        /// </summary>
        private void MilalioPlot_DoubleClick(object sender, EventArgs e)
        {
            mouseDown = false;
            mouseMoving = false;
            haveRect = true;
            DrawFullTrace();
        }
        /// <summary>
        /// Stops the one-shot timer and covers the hint text by redrawing from bmpMemory.
        /// </summary>
        private void timerMsg_Tick(object sender, System.EventArgs e)
        {
            timerMsg.Enabled = false;
            RefreshCursor();
        }

        /// <summary>
        /// Renders the whole plot onto a printer Graphics inside r, shrunk by one pixel. Because
        /// DrawBaseDrawing recomputes rPlot from r, mouse mapping uses the printer layout until the
        /// control paints again. ResetClip clears the clipping PlotTrace applies.
        /// </summary>
        public void PrintTheTrace(Graphics gPrinter, Rectangle r)
        {
            r.Inflate(-1, -1);
            DrawBaseDrawing(gPrinter, r);
            if (XYData != null)
            {
                DrawLabel(gPrinter);
                PlotTrace(gPrinter);
            }
            DrawCursor(gPrinter);
            gPrinter.ResetClip();
        }

        /// <summary>
        /// Returns a new bitmap, which the caller owns, holding bmpMemory plus the cursor and
        /// markers; it needs a prior paint, since bmpMemory is created there.
        /// </summary>
        public Bitmap GetTraceBitmap()
        {
            Rectangle r = ClientRectangle;
            Bitmap image = new Bitmap(r.Width, ClientRectangle.Height);
            Graphics memoryGraphics = Graphics.FromImage(image);
            memoryGraphics.DrawImage(bmpMemory, 0, 0, ClientRectangle, GraphicsUnit.Pixel);
            DrawCursor(memoryGraphics);
            memoryGraphics.Dispose();

            return image;
        }

        /// <summary>
        /// Sets the backing field directly, so unlike the MarkerLocation setter it raises no
        /// PropertyChanged.
        /// </summary>
        public int ChangeIndexDelegateHandler(int x)
        {
            markerLocation = x;
            return markerLocation;
        }

        /// <summary>
        /// The argument is not used; the event always names "MarkerLocation".
        /// </summary>
        protected void OnPropertyChanged(int markerLocation)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("MarkerLocation"));
        }

        /// <summary>
        /// Creates the timer disabled, so it only runs after ZoominTrace enables it, and attaches
        /// every mouse, key, paint and resize handler except MouseWheel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerMsg = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerMsg
            // 
            this.timerMsg.Tick += new System.EventHandler(this.timerMsg_Tick);
            // 
            // MilalioPlotCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MilalioPlotCtrl";
            this.DoubleClick += new System.EventHandler(this.MilalioPlot_DoubleClick);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.MilalioPlot_PreviewKeyDown);
            this.Load += new System.EventHandler(this.MilalioPlotCtrl_Load);
            this.Click += new System.EventHandler(this.MilalioPlot_Click);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MilalioPlot_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MilalioPlot_MouseMove);
            this.Resize += new System.EventHandler(this.MilalioPlot_Resize);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MilalioPlot_KeyPress);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MilalioPlotCtrl_Paint);
            this.MouseLeave += new System.EventHandler(this.MilalioPlot_MouseLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MilalioPlot_MouseUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MilalioPlot_KeyDown);
            this.ResumeLayout(false);
        }

    }
}
