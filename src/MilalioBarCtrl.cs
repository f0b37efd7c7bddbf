/*
 * Draws a stacked bar chart of one or more DataSeries, summing each series' items into xCnt equal
 * buckets over the visible index range [startIndex, endIndex). Painting goes through two cached
 * bitmaps. baseDrawing holds the background, plot frame and grid. bmpMemory is a copy of it with
 * bars, axis labels and legend added. The red cursor and its value readout are drawn only on
 * screen, so cursor moves and the hint-message timer repaint cheaply from bmpMemory. Callers add
 * series and then call PlotBarGraph; left-dragging in the plot zooms the index range, double-click
 * restores it, and a resize drops the bitmaps so the next Paint rebuilds them at the new size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace FentaTra
{
	public class MilalioBarCtrl : UserControl
	{
		#region Member Variables

		//-----------------------
		// Dimensions
		//-----------------------
		private const int xCnt = 10;	// no. of x-axis cnts
		/// <summary>
		/// Number of horizontal grid rows; y tick labels step by fYmax / yCnt.
		/// </summary>
		private const int yCnt = 10;	// no. of y-axis cnts

		//-----------------------
		// Cursor
		//-----------------------
		private const int cursorWidth = 25;			// arbitrary
		/// <summary>
		/// Data index under the cursor, -1 until a range is set; drag and arrow keys keep it within
		/// [startIndex, endIndex].
		/// </summary>
		private int cursorIndex = -1;

		//-----------------------
		// internal memory
		//-----------------------
		private Bitmap bmpMemory = null;
		/// <summary>
		/// Created lazily in Paint at client size; null means both bitmaps must be rebuilt before
		/// use.
		/// </summary>
		private Bitmap baseDrawing = null;
		/// <summary>
		/// Data items per bar bucket, ceil(range / xCnt); recomputed by each method that reads it.
		/// </summary>
		private int oneGridCnt = 0;

		//-----------------------
		// Data points
		//-----------------------
		private float range;
		private float xMin;
		private float xMax;
		/// <summary>
		/// Set by PlotTrace and read by DrawLabel_Y, so y labels reflect the most recent PlotTrace.
		/// </summary>
		private float fYmax;
		private float fHorzScale;
		/// <summary>
		/// startIndex is inclusive and endIndex exclusive when PlotTrace sums items.
		/// </summary>
		private int startIndex = 0;
		private int endIndex = 0;
		/// <summary>
		/// Plot area set by DrawBaseDrawing; all hit tests and pixel mappings are relative to it.
		/// </summary>
		private RectangleF rPlot = new RectangleF();
		/// <summary>
		/// Hit box of the cursor, updated on every DrawCursor; spans the full plot height so the
		/// cursor can be grabbed anywhere in its column.
		/// </summary>
		private Rectangle rCursor = new Rectangle();
		private bool drag = false;
		/// <summary>
		/// Read only by DrawLabel_Y; it does not change which items are plotted.
		/// </summary>
		private int dataLength = 0;

		/// <summary>
		/// Legend layout has three slots, and DrawLegend uses slot i for series i, so it expects no
		/// more than three series.
		/// </summary>
		private Rectangle[]	rLegend = new Rectangle[3];

		//-----------------------
		// Annotations
		//-----------------------
		private bool hasYLabel = false;
		private string yUnitText = null;
		private bool hasXLabel = false;
		private string xUnitText = null;

		//-----------------------
		// Zoom
		//-----------------------
		private bool mouseDown = false;
		private bool mouseMoving = false;
		private bool haveRect = false;
		/// <summary>
		/// Anchor corner of the rubber-band rectangle, in client pixels.
		/// </summary>
		private int XDown = 0;
		private int YDown = 0;
		/// <summary>
		/// Last corner passed to RubberbandRectangle; the same corners are passed again before a
		/// new rectangle or at the end of the drag.
		/// </summary>
		private int oldX = 0;
		private int oldY = 0;

		//-----------------------
		// Components
		//-----------------------
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// One-shot timer that clears the zoom hint message after it has been shown.
		/// </summary>
		private System.Windows.Forms.Timer timerMsg;

		//-----------------------
		// data series
		//-----------------------
		public List<DataSeries> dsList = new List<DataSeries>();

		#endregion Member variables

		#region PublicMethods

		/// <summary>
		/// Does not repaint; call PlotBarGraph afterwards.
		/// </summary>
		public void AddDataSeries(DataSeries data)
		{
			dsList.Add(data);
		}

		public void ClearData()
		{
			dsList.Clear();
		}

		/// <summary>
		/// Resets to the full range taken from the first series' length, with the cursor in the
		/// middle (95 items gives endIndex 95 and cursor 47). PlotTrace reads every series at the
		/// same indices, so all series need at least that many items. Nothing happens when no
		/// series is present.
		/// </summary>
		public void PlotBarGraph()
		{
			DataSeries[] dsArray = dsList.ToArray();
			if (dsArray.Length > 0)
			{
				startIndex = 0;
				endIndex = dsArray[0].Items.Length;
				cursorIndex = (startIndex + endIndex) / 2;
				this.Refresh();
			}
		}

		/// <summary>
		/// After clearing, Refresh paints only the background and grid, because Paint, DrawCursor
		/// and the label methods all skip drawing when dsList is empty.
		/// </summary>
		public void ClearBarGraph()
		{
			ClearData();
			ClearMemory();
			this.Refresh();
		}

		#endregion PublicMethods

		#region Properties
		/// <summary>
		/// Only DrawLabel_Y reads this value.
		/// </summary>
		public int DataLength
		{
			get { return dataLength; }
			set { dataLength = value; }
		}

		public string VerticalUnitText
		{
			get { return yUnitText; }
			set
			{
				yUnitText = value;
				hasYLabel = (yUnitText != null);
			}
		}

		public string HorizontalUnitText
		{
			get { return xUnitText; }
			set
			{
				xUnitText = value;
				hasXLabel = (xUnitText != null);
			}
		}
		
		#endregion Properties

		#region MilalioBarCtrl
		public MilalioBarCtrl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Releases both cached bitmaps before the component container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ClearMemory();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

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
			// MilalioBarCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "MilalioBarCtrl";
			this.DoubleClick += new System.EventHandler(this.MilalioBar_DoubleClick);
			this.MouseLeave += new System.EventHandler(this.MilalioBar_MouseLeave);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MilalioBarCtrl_Paint);
			this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.MilalioBar_PreviewKeyDown);
			this.Click += new System.EventHandler(this.MilalioBar_Click);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MilalioBar_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MilalioBar_MouseDown);
			this.Resize += new System.EventHandler(this.MilalioBar_Resize);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MilalioBar_KeyPress);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MilalioBar_MouseUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MilalioBar_KeyDown);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.MilalioBarCtrl_MouseWheel);
			this.ResumeLayout(false);
		}
		#endregion MilalioBarCtrl

		#region DeviceDependentRenderingFunctions

		/// <summary>
		/// Setting the fields to null is what makes the next Paint recreate the bitmaps at the
		/// current client size.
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

		#endregion DeviceDependentFunctions

		#region DeviceIndependentFunctions
		/// <summary>
		/// A zero-sized client area (for example while minimized) is skipped because a Bitmap
		/// cannot have a zero dimension.
		/// </summary>
		private void MilalioBarCtrl_Paint(object sender, PaintEventArgs e)
		{
			if (this.ClientRectangle.Width <= 0 || this.ClientRectangle.Height <= 0)
				return;

			if (baseDrawing == null)
			{
				baseDrawing = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
				bmpMemory = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
			}

			Graphics g;
			Graphics gMemory;

			try
			{
				// The base layer is redrawn on every paint, which also recomputes rPlot and
				// rLegend before anything reads them.
				g = Graphics.FromImage(baseDrawing);
				this.DrawBaseDrawing(g, ClientRectangle);

				gMemory = Graphics.FromImage(bmpMemory);
				gMemory.DrawImage(baseDrawing, 0, 0, this.ClientRectangle, GraphicsUnit.Pixel);

				if ((dsList != null) && (dsList.Count > 0))
				{
					// PlotTrace must come before DrawLabel because it sets fYmax, which
					// DrawLabel_Y uses.
					this.PlotTrace(gMemory);
					this.DrawLabel(gMemory);
					this.DrawLegend(gMemory);
				}

				e.Graphics.DrawImage(bmpMemory, 0, 0, this.ClientRectangle, GraphicsUnit.Pixel);

				// The cursor goes only to the screen, so bmpMemory keeps a cursor-free chart that
				// RefreshCursor and GetTraceBitmap draw over.
				this.DrawCursor(e.Graphics);
			}
			catch (Exception x)
			{
				MessageBox.Show(x.Message);
			}
		}

		/// <summary>
		/// Besides painting the background, frame and grid, this sets rPlot and rLegend as side
		/// effects. r is passed by value, so shrinking it here leaves the caller's rectangle
		/// unchanged.
		/// </summary>
		private void DrawBaseDrawing(Graphics g, Rectangle r)
		{
			if (r.IsEmpty)
				return;

			try
			{
				Brush backBrush = new SolidBrush(this.BackColor);
				Pen boundaryPen = new Pen(Color.Navy, 1);
				Pen linePen = new Pen(Color.Black, 1);

				//-----------
				// Back Drawing
				//-----------
				Pen borderPen = new Pen(Color.Black, 2);
				int width = (int)r.Size.Width;
				int height = r.Height;
				RectangleF recBk = new RectangleF(r.Left, r.Top, r.Size.Width, r.Size.Height);

				g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

				// fill with a gradient
				this.GradientFill(g, r);

				// Insets 45 px horizontally and 35 px vertically, then shifts right by cursorWidth
				// to leave room for y labels. A 600x400 client gives rPlot (70,35) sized 510x330,
				// with 70 px on the left and 20 px on the right.
				r.Inflate(-45, -35);
				r.Offset(cursorWidth, 0);

				rPlot = new Rectangle(r.Location, new Size(r.Width, r.Height));

				g.DrawRectangle(linePen, rPlot.Left, rPlot.Top, rPlot.Width, rPlot.Height);
				g.FillRectangle(Brushes.White, rPlot);

				int X = r.X + 5;
				// The legend row sits 8 px below the plot.
				int Y = (int)(rPlot.Bottom + 8);
				int w = (int)rPlot.Bottom - Y;
				int h = 20;
				// Each legend slot is a third of the plot width less 10 (510 gives 166). Slot 0
				// starts 5 px in, slot 1 follows it, and slot 2 is right-aligned 5 px from the
				// right edge.
				int gripWidth = (int)((rPlot.Width - 10) / 3);
				rLegend[0] = new Rectangle(X, Y, gripWidth, h);
				rLegend[1] = new Rectangle(X + gripWidth, Y, gripWidth, h);
				rLegend[2] = new Rectangle(r.Right - 5 - gripWidth, Y, gripWidth, h);

				//-----------
				// Draw Grid
				//-----------
				this.DrawGrid(g);

				backBrush.Dispose();
				boundaryPen.Dispose();
				linePen.Dispose();
				borderPen.Dispose();
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message);
			}
		}

		/// <summary>
		/// A path gradient runs from a white centre to the surround colour at the edges;
		/// FocusScales 0.8 keeps a white core scaled to 80% of the rectangle.
		/// </summary>
		private void GradientFill(Graphics g, Rectangle r)
		{
			using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
			{
				path.AddRectangle(r);
				using (System.Drawing.Drawing2D.PathGradientBrush brush = new System.Drawing.Drawing2D.PathGradientBrush(path))
				{
					brush.CenterColor = Color.White;
					brush.SurroundColors = new Color[]{
						Color.FromArgb(255, 174, 209, 244)};
					brush.FocusScales = new PointF(0.8f, 0.8f);
					g.FillPath(brush, path);
				}
			}
		}


		/// <summary>
		/// Builds a closed outline from four straight edges and four quarter arcs, each arc in a
		/// 2*radius square, starting at 270, 0, 90 and 180 degrees. It strokes the outline, then
		/// fills it with a white-centred gradient when backFill is set.
		/// </summary>
		public void DrawRoundRect(Graphics g, Pen p, float X, float Y, float width, float height, float radius, bool backFill)
		{
			using (System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath())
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
					using (System.Drawing.Drawing2D.PathGradientBrush brush = new System.Drawing.Drawing2D.PathGradientBrush(gp))
					{
						brush.CenterColor = Color.White;
						brush.SurroundColors = new Color[]{	Color.FromArgb(255, 232, 255, 245)};
						brush.FocusScales = new PointF(0.8f, 0.8f);
						g.FillPath(brush, gp);
					}
				}
			}
		}

		private void DrawCursor(Graphics g)
		{
			if ((dsList == null) || (dsList.Count == 0))
				return;

			// An empty range would give zero item slots, so nothing is drawn.
			if (endIndex == startIndex)
				return;

			try
			{
				Pen linePen = new Pen(Color.Red, 2);

				using (linePen)
				{
					this.range = endIndex - startIndex;
					this.oneGridCnt = (int)Math.Ceiling(range / (double)xCnt);

					// The pixel step uses the padded slot count oneGridCnt * xCnt, not range, so
					// the cursor lines up with the bars. With range 95: oneGridCnt 10, 100 slots,
					// width 510, pix 5.1, and cursor 47 sits 239.7 px from the left.
					float pix = rPlot.Width / (oneGridCnt * xCnt);
					float lf = rPlot.Left + (cursorIndex - startIndex) * pix;

					rCursor.X = (int)(lf - (cursorWidth / 2));
					rCursor.Y = (int)rPlot.Top;
					rCursor.Width = cursorWidth;
					rCursor.Height = (int)rPlot.Height;

					// Triangle with its top edge 2 px below the plot top and its apex cursorWidth
					// px down at the centre; the fourth point repeats the first to close it.
					Point[] p = new Point[4];
					p[0] = new Point();
					p[0].X = rCursor.X;
					p[0].Y = rCursor.Y + 2;
					p[1] = new Point();
					p[1].X = rCursor.X + rCursor.Width;
					p[1].Y = rCursor.Y + 2;
					p[2] = new Point();
					p[2].X = rCursor.X + rCursor.Width / 2;
					p[2].Y = rCursor.Y + cursorWidth;
					p[3] = new Point();
					p[3].X = rCursor.X;
					p[3].Y = rCursor.Y + 2;

					using (System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath())
					{
						gp.AddPolygon(p);

						g.DrawPath(linePen, gp);

						using (System.Drawing.Drawing2D.PathGradientBrush brush = new System.Drawing.Drawing2D.PathGradientBrush(gp))
						{
							brush.CenterColor = Color.White;
							brush.SurroundColors = new Color[] { Color.Tomato };
							g.FillPath(brush, gp);
						}
					}

					// The readout is drawn on the same surface as the cursor, so it is also absent
					// from bmpMemory.
					this.DrawCurrentInfo(g, cursorIndex);
				}
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message);
			}
		}

		private void DrawLabel(Graphics g)
		{
			this.DrawLabel_X(g);
			this.DrawLabel_Y(g);
		}

		/// <summary>
		/// Draws y tick marks and values just left of the plot, plus the vertical unit text. Ticks
		/// run from 1 to yCnt-1, so 0 and fYmax have no labels; fYmax 30 gives 3, 6 … 27.
		/// </summary>
		private void DrawLabel_Y(Graphics g)
		{
			if ((dsList == null) || (dsList.Count == 0))
				return;

			RectangleF rect = rPlot;

			Pen pen = new Pen(Color.Black, 1);
			Font font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Pixel);

			// range set here is recomputed from the indices by DrawCursor before that method reads
			// it.
			xMin = 0;
			xMax = dataLength;
			range = xMax - xMin;
			float wGrid = (float)(rect.Width / xCnt);	// 수평방향 grid 크기
			float hGrid = (float)(rect.Height / yCnt);	// 수직방향 grid 크기

			float Yvalue = fYmax / yCnt;
			float Yscale = rPlot.Height / fYmax;

			//--------
			// y축에 스케일 표시
			//--------
			for (int i = 1; i < yCnt; i++)
			{
				Point p1 = new Point();
				Point p2 = new Point();
				p1.X = (int)(rect.Left - 2);
				p1.Y = (int)(rect.Bottom - i * hGrid);
				p2.X = p1.X - 4;
				p2.Y = p1.Y;

				g.DrawLine(pen, p1, p2);

				// y축 스케일 텍스트(왼쪽 세로축 값) 표시

				string str = string.Format("{0}", Yvalue * i);
				SizeF szStr = g.MeasureString(str, font);

				PointF pt = new PointF();
				pt.X = p2.X - szStr.Width - 2;
				pt.Y = p2.Y - szStr.Height / 2;

				g.DrawString(str, font, Brushes.Black, pt);
			}

			//--------
			// 세로축(y) 레이블 표시
			//--------
			StringFormat fmt = new StringFormat(StringFormatFlags.DirectionVertical);

			string label = yUnitText;
			font = new Font("Arial", 16, FontStyle.Regular,GraphicsUnit.Pixel);
			SizeF szLabel = g.MeasureString(label, font);

			PointF ptLabel = new PointF();
			// The text is rotated by DirectionVertical, so its measured height is its horizontal
			// extent and its width is used to centre it vertically.
			ptLabel.X = rPlot.Left - 40 - szLabel.Height;
			ptLabel.Y = rect.Top + rect.Height / 2 - szLabel.Width / 2;

			g.DrawString(label, font, Brushes.Black, ptLabel, fmt);

			pen.Dispose();
			font.Dispose();

			pen.Dispose();
			font.Dispose();
		}

		/// <summary>
		/// Tick marks point 4 px up from the plot's top edge, and only odd ticks get a value. The
		/// value is the first data index of that bucket: startIndex 0 with oneGridCnt 10 gives 10,
		/// 30, 50, 70, 90.
		/// </summary>
		private void DrawLabel_X(Graphics g)
		{
			if ((dsList == null) || (dsList.Count == 0))
				return;

			RectangleF rect = rPlot;

			Pen pen = new Pen(Color.Black, 1);
			Font font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Pixel);

			range = endIndex - startIndex;
			oneGridCnt = (int)Math.Ceiling(range / (double)xCnt);

			//--------
			// x축에 스케일 표시
			//--------
			float wGrid = (float)(rect.Width / xCnt);	// 수평방향 grid 크기
			float Xvalue = range / xCnt;		// 한 grid에 해당하는 값
			fHorzScale = rPlot.Width / range;

			Point p1 = new Point(), p2 = new Point();
			PointF pt = new PointF();

			for (int i = 1; i < xCnt; i++)
			{
				p1.X = (int)(rect.Left + i * wGrid);
				p1.Y = (int)rect.Top;
				p2.X = p1.X;
				p2.Y = p1.Y - 4;

				g.DrawLine(pen, p1, p2);

				// x축 스케일 값 그리기

				if (i % 2 != 0)
				{
					string str = string.Format("{0}", startIndex + oneGridCnt * i);
					SizeF szStr = g.MeasureString(str, font);
					pt.X = p2.X - szStr.Width / 2;	// 가운데 정렬 대신 왼쪽 오른쪽을 맞추려면 comment out
					pt.Y = p2.Y - szStr.Height;

					g.DrawString(str, font, Brushes.Black, pt);
				}
			}

			//--------
			// x축 레이블 표시
			//--------
			string label = xUnitText;
			font = new Font("Arial", 16, FontStyle.Regular,GraphicsUnit.Pixel);
			SizeF szLabel = g.MeasureString(label, font);

			// pt.Y is left over from the last labelled tick (i = 9), so the unit text sits above
			// the top edge, centred on the plot's right edge.
			pt.X = rPlot.Right - szLabel.Width/2;
			g.DrawString(label, font, Brushes.Black, pt);


			pen.Dispose();
			font.Dispose();
		}

		/// <summary>
		/// Uses the same inset as DrawBaseDrawing but a 20 px shift, centres the title horizontally
		/// and places its bottom 1 px above the inset bottom. An empty title draws nothing, and a
		/// null title throws on Length.
		/// </summary>
		public void DrawTitleLabel(Graphics g, Rectangle r, string szTitle)
		{
			if (szTitle.Length == 0)
				return;
			r.Inflate(-45, -35);
			r.Offset(20, 0);

			Pen pen = new Pen(Color.Black, 1);
			Font font = new Font("Arial", 24, FontStyle.Regular,GraphicsUnit.Pixel);
			PointF pt = new PointF();
			pt = new PointF();
			SizeF str = g.MeasureString(szTitle, font);
			pt.X = r.X + (r.Width - str.ToPointF().X) / 2;
			pt.Y = r.Bottom - str.ToPointF().Y - 1;

			g.DrawString(szTitle, font, Brushes.Black, pt);

			pen.Dispose();
			font.Dispose();
			return;
		}


		/// <summary>
		/// Draws dash-dot lines. Horizontal lines run for rows 0..yCnt-1 from the top, so the
		/// bottom edge gets none. Vertical lines run for 1..xCnt, so the right edge gets one and
		/// the left edge does not.
		/// </summary>
		private void DrawGrid(Graphics g)
		{
			RectangleF rect = rPlot;
			Pen pen = new Pen(Color.LightGray,1);

			// Draw grid

			using (pen)
			{
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
				float wGrid = (float)(rect.Width / (float)xCnt);	// 수평방향 grid 크기
				float hGrid = (float)(rect.Height / (float)yCnt);	// 수직방향 grid 크기

				for (int i = 0; i < yCnt; i++)	// 수평방향
				{
					Point p1 = new Point(), p2 = new Point();
					p1.X = (int)rect.Left;
					p1.Y = (int)(rect.Top + i * hGrid);
					p2.X = (int)rect.Right;
					p2.Y = p1.Y;

					g.DrawLine(pen, p1, p2);
				}

				for (int i = 1; i <= xCnt; i++)	// 수직방향
				{
					Point p1 = new Point(), p2 = new Point();
					p1.X = (int)(rect.Left + i * wGrid);
					p1.Y = (int)rect.Top;
					p2.X = p1.X;
					p2.Y = (int)rect.Bottom;

					g.DrawLine(pen, p1, p2);
				}
			}
		}

		/// <summary>
		/// Sums each series into xCnt buckets, picks a rounded y maximum from the tallest stack,
		/// and draws stacked bars, with series 0 at the bottom.
		/// </summary>
		private void PlotTrace(Graphics g)
		{
			new SolidBrush(Color.White);
			Pen labelPen = new Pen(Color.Black, 2);
			new Pen(Color.Blue, 2);

			RectangleF rect = rPlot;

			if ((dsList == null) || (dsList.Count == 0))
				return;

			// Y축 최소값은 0으로, 최대값은 구간별 합계의 최대값을 5의 배수로 올려서 결정한다.
			float Ymin = 0;

			range = endIndex - startIndex;
			// When range is 0, oneGridCnt is 0, but the summing loop below then runs no
			// iterations, so nothing is divided by it.
			oneGridCnt = (int)Math.Ceiling(range / (double)xCnt);

			DataSeries[] dsArray = dsList.ToArray();

			int[,] dPoints = new int[dsArray.Length, xCnt];
			for (int i = 0; i < dsArray.Length; i++)
			{
				for (int j = 0, n = (endIndex - startIndex); j < n; j++)
				{
					// Since j < range and oneGridCnt >= range / xCnt, the bucket stays below xCnt.
					// With range 95 and oneGridCnt 10, items 0–9 go to bucket 0 and the last
					// bucket holds only items 90–94.
					int index = j / oneGridCnt;
					dPoints[i, index] += dsArray[i].Items[startIndex + j];
				}
			}

			// x축을 xCnt만큼의 개구간으로 나누어 구한 값 중에서 최대값을 찾는다.
			int yCntMax = 0;
			for (int j = 0; j < xCnt; j++)
			{
				int yCntSum = 0;
				for (int i = 0; i < dsArray.Length; i++)
					yCntSum = yCntSum + dPoints[i, j];

				if (yCntMax < yCntSum) yCntMax = yCntSum;
			}

			// y축의 최대값을 적당한 근방값으로 설정
			if (yCntMax % 5 != 0)
			{
				yCntMax = (yCntMax / 5 + 1) * 5;
				fYmax = yCntMax;
			}
			else
				fYmax = yCntMax + 5;

			if (fYmax < 10)
				fYmax = 10;

			float xWidthInPixel = (float)rect.Width / xCnt;			// x축 방향(도메인)으로 픽셀단위 한 구간의 너비
			float YstepValueInPixel = (float)rPlot.Height / (fYmax - Ymin);	// Y축 방향으로 픽셀단위로 한 스텝당 증분

			for (int j = 0; j < xCnt; j++)
			{
				float xWidth = xWidthInPixel;
				float x, y;
				float Yvalue;
				// Each bucket's stack starts at the plot bottom; after each segment, baseYvalue
				// moves to that segment's top so the next series stacks above it.
				float baseYvalue = (int)rPlot.Bottom;
				x = (float)rPlot.Left + xWidthInPixel * j;

				for (int i = 0; i < dsArray.Length; i++)
				{
					Yvalue = YstepValueInPixel * dPoints[i, j];
					// Empty or negative bucket sums draw no segment and leave the stack base where
					// it is.
					if (Yvalue <= 0)
						continue;
					y = baseYvalue - Yvalue;

					// 1 is added to give an offset
					g.DrawRectangle(labelPen, x + 1, y, xWidth - 1, Yvalue);

					try
					{
						using (System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath())
						{
							RectangleF path = new RectangleF(x + 1, y, xWidth - 1, Yvalue);
							gp.AddRectangle(path);

							using (System.Drawing.Drawing2D.PathGradientBrush brush = new System.Drawing.Drawing2D.PathGradientBrush(gp))
							{
								// The fill is a horizontal linear gradient from the series colour
								// to LightBlue across the segment.
								System.Drawing.Drawing2D.LinearGradientBrush b3 = new System.Drawing.Drawing2D.LinearGradientBrush(path, dsArray[i].Color, Color.LightBlue, 0.0f, false);

								brush.CenterColor = Color.White;
								brush.SurroundColors = new Color[] { dsArray[i].Color };
								g.FillPath(b3, gp);
							}
						}
					}
					catch (Exception err)
					{
						MessageBox.Show(err.Message);
					}
					baseYvalue = y;
				}
			}
		}

		private void DrawCurrentInfo(Graphics g, int index)
		{
			try
			{
				string text = null;
				DataSeries[] dsArray = dsList.ToArray();
				if (dsArray.Length == 0)
					return;

				for (int i = 0; i < dsArray.Length; i++)
				{
					if (dsArray[i].Items.Length <= index)
						text += "0 ";
					else
						text += dsArray[i].Items[index] + " ";
				}

				text += "@" + index.ToString();

				Brush backBrush = new SolidBrush(this.BackColor);
				Pen linePen = new Pen(Color.Black, 1);
				Font font = new Font("Tahoma", 12, FontStyle.Bold, GraphicsUnit.Pixel);
				SizeF size = g.MeasureString(text, font);

				PointF p = new PointF();
				p.X = rPlot.Right - size.Width;
				p.Y = rPlot.Top + 10;

				g.DrawString(text, font, Brushes.Black, p);

				backBrush.Dispose();
				linePen.Dispose();
				font.Dispose();
			}
			catch (System.Exception)
			{

			}
		}

		/// <summary>
		/// Draws a 16x16 gradient swatch in each series' colour at its rLegend slot, with the
		/// series' legend text 5 px to its right.
		/// </summary>
		private void DrawLegend(Graphics g)
		{
			try
			{
				Rectangle r = new Rectangle();
				DataSeries[] dsArray = dsList.ToArray();
				for (int i = 0; i < dsArray.Length; i++)
				{
					using (System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath())
					{
						r.X = rLegend[i].X;
						r.Y = rLegend[i].Y;
						r.Height = 16;
						r.Width = 16;
						gp.AddRectangle(r);

						using (System.Drawing.Drawing2D.PathGradientBrush brush = new System.Drawing.Drawing2D.PathGradientBrush(gp))
						{
							brush.CenterColor = Color.White;
							brush.SurroundColors = new Color[] { dsArray[i].Color };
							g.FillPath(brush, gp);
						}

						Font font = new Font("Tahoma", 12, FontStyle.Bold, GraphicsUnit.Pixel);

						using (font)
						{
							Point p = new Point();
							p.X = r.X + r.Width + 5;
							p.Y = r.Y;
							string legend = dsArray[i].Legend;
							g.DrawString(legend, font, Brushes.Black, p);
						}
					}
				}
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message);
			}
		}

		/// <summary>
		/// Redraws the cached cursor-free chart straight to the window and draws the cursor on top,
		/// without rebuilding the chart. This erases the old cursor and any hint message, and needs
		/// bmpMemory to have been created by a Paint.
		/// </summary>
		private void RefreshCursor()
		{
			Graphics g = Graphics.FromHwnd(this.Handle);
			g.DrawImage(bmpMemory, 0, 0, this.ClientRectangle, GraphicsUnit.Pixel);
			this.DrawCursor(g);
			g.Dispose();
		}

		/// <summary>
		/// Inverse of the DrawCursor mapping: x at plot left + 240 with pix 5.1 gives startIndex +
		/// 47. The result is not clamped, so callers bound it themselves.
		/// </summary>
		private int GetPositionIndex(float x)
		{
			this.range = endIndex - startIndex;
			this.oneGridCnt = (int)Math.Ceiling(range / (double)xCnt);

			float pix = rPlot.Width / (oneGridCnt * xCnt);
			int index = startIndex + (int)((x - rPlot.Left) / pix);

			return index;
		}

		/// <summary>
		/// A press on the cursor starts a cursor drag before any zoom handling. A left press
		/// elsewhere in the plot anchors a rubber band, and a right press clears haveRect and
		/// repaints.
		/// </summary>
		private void MilalioBar_MouseDown(object sender, MouseEventArgs e)
		{
			if (rCursor.Contains(e.Location))
			{
				drag = true;
				this.Capture = true;
			}
			else
			{
				if (rPlot.Contains(e.Location))
				{
					if (e.Button == MouseButtons.Left)
					{
						mouseDown = true;
						XDown = e.X;
						YDown = e.Y;
						mouseMoving = false;

						this.Capture = true;
					}
					else if (e.Button == MouseButtons.Right)
					{
						if (haveRect)
						{
							haveRect = false;
							this.Invalidate();
						}
					}
				}
			}
		}

		/// <summary>
		/// After a rubber-band drag, the last rectangle is passed again with the same corners, and
		/// then the release point sets the zoom. All drag flags are reset afterwards in every case.
		/// </summary>
		private void MilalioBar_MouseUp(object sender, MouseEventArgs e)
		{
			if (drag == true)
			{
				drag = false;
				this.Capture = false;
			}
			else if (mouseMoving)
			{
				Graphics g = Graphics.FromHwnd(this.Handle);
				RubberbandRectangle.RubberRectangle(g, XDown, YDown, oldX, oldY);
				this.ZoominTrace(e.Location);
				this.Capture = true;
			}

			mouseDown = false;
			mouseMoving = false;
			haveRect = true;
			drag = false;
		}

		/// <summary>
		/// Clamps the release point into the plot, maps both x positions to indices and orders
		/// them. It then makes the span at least 10 and a multiple of 10, so each bucket covers a
		/// whole number of items. The chart is then re-rendered exactly as in Paint.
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

			int to = this.GetPositionIndex(p.X);
			int from = this.GetPositionIndex(XDown);
			if (from > to)
			{
				int temp = from;
				from = to;
				to = temp;
			}

			// 오른쪽과 왼쪽 사이에 10포인트 이상이 나타나게 보정
			if (to - from < 10)
				to = from + 10;

			// With from 23 and to 47 the span 24 gives adj 6, so to becomes 53, span 30,
			// oneGridCnt 3 and cursor 38; the outer % 10 leaves an exact multiple such as 30
			// unchanged.
			int adj = (10 - (to - from) % 10) % 10;	// 새로 계산된 from과 to 사이의 값이 10의 배수가 되도록 끝쪽값을 보정해줌. 즉 from은 그대로 두고 to를 보정함.
			to += adj;

			endIndex = to;
			startIndex = from;
			cursorIndex = (startIndex + endIndex) / 2;

			// 잠시 후 원상회복을 위하여 현재 화면을 백업.
			Graphics backupGraphics = Graphics.FromImage(baseDrawing);
			this.DrawBaseDrawing(backupGraphics, ClientRectangle);

			Graphics tempMemory = Graphics.FromImage(bmpMemory);
			tempMemory.DrawImage(baseDrawing, 0, 0,
				this.ClientRectangle, GraphicsUnit.Pixel);

			if ((dsList != null) && (dsList.Count > 0))
			{
				this.PlotTrace(tempMemory);
				this.DrawLabel(tempMemory);
				this.DrawLegend(tempMemory);
			}

			Graphics g = Graphics.FromHwnd(this.Handle);
			g.DrawImage(bmpMemory, 0, 0, this.ClientRectangle, GraphicsUnit.Pixel);
			this.DrawCursor(g);

			// draw double-click message

			using (Font f = new Font("Arial", 16, FontStyle.Regular))
			{
				PointF ptMsg = new PointF();
				// The message text is fetched from StringManager by key and centred in the plot.
				// It is drawn only on screen, never into bmpMemory.
				ptMsg.X = rPlot.Left + rPlot.Width / 2 - g.MeasureString(StringManager.GetString("IDS_SD_DOUBLECLICK_TO_RETURN"), f).Width / 2;
				ptMsg.Y = rPlot.Top + rPlot.Height / 2 - g.MeasureString(StringManager.GetString("IDS_SD_DOUBLECLICK_TO_RETURN"), f).Height / 2;
				g.DrawString(StringManager.GetString("IDS_SD_DOUBLECLICK_TO_RETURN"), f, Brushes.Red, ptMsg);
			}
			timerMsg.Interval = 1000;	// show a double-click message for a moment
			timerMsg.Enabled = true;
		}

		/// <summary>
		/// Disabling first makes the timer fire once; RefreshCursor then repaints from bmpMemory,
		/// which never held the message.
		/// </summary>
		private void timerMsg_Tick(object sender, EventArgs e)
		{
			timerMsg.Enabled = false;
			this.RefreshCursor();	// refresh chart (delete helping message)
		}

		/// <summary>
		/// While a rubber band is active, the previous rectangle is passed again, then a new one is
		/// drawn to the pointer, with the pointer clamped to the plot edges when it is outside.
		/// Otherwise this sets the pointer shape over the cursor and, during a cursor drag, moves
		/// the cursor.
		/// </summary>
		private void MilalioBar_MouseMove(object sender, MouseEventArgs e)
		{
			if (mouseDown == true)
			{
				if (rPlot.Contains(e.Location))
				{
					Graphics g = Graphics.FromHwnd(this.Handle);
					if (mouseMoving == true)
					{
						RubberbandRectangle.RubberRectangle(g, XDown, YDown, oldX, oldY);
					}

					RubberbandRectangle.RubberRectangle(g, XDown, YDown, e.X, e.Y);
					mouseMoving = true;

					oldX = e.X;
					oldY = e.Y;
					g.Dispose();
				}
				else
				{
					Graphics g = Graphics.FromHwnd(this.Handle);
					RubberbandRectangle.RubberRectangle(g, XDown, YDown, oldX, oldY);
					if (rPlot.Contains(e.Location))
					{
						RubberbandRectangle.RubberRectangle(g, XDown, YDown, e.X, e.Y);
						mouseMoving = true;

						oldX = e.X;
						oldY = e.Y;
					}
					else
					{
						PointF ptNew = e.Location;
						if (ptNew.X < rPlot.Left)
							ptNew.X = rPlot.Left;

						if (ptNew.X > rPlot.Right)
							ptNew.X = rPlot.Right;

						if (ptNew.Y < rPlot.Top)
							ptNew.Y = rPlot.Top;

						if (ptNew.Y > rPlot.Bottom)
							ptNew.Y = rPlot.Bottom;

						RubberbandRectangle.RubberRectangle(g, XDown, YDown, (int)ptNew.X, (int)ptNew.Y);
						mouseMoving = true;

						oldX = (int)ptNew.X;
						oldY = (int)ptNew.Y;
					}
					g.Dispose();
				}
			}
			else
			{
				if(rCursor.Contains(e.Location))
					this.Cursor = Cursors.NoMoveHoriz;
				else
					this.Cursor = Cursors.Arrow;

				if (drag == true)
				{
					Point p = e.Location;

					// Pointer positions within 2 px of the plot edges are ignored during a cursor
					// drag.
					if ((p.X <= rPlot.Left + 2) || (e.Location.X >= rPlot.Right - 2))
						return;

					this.cursorIndex = this.GetPositionIndex(e.X);

					// Clamps to [startIndex, endIndex], because GetPositionIndex can return
					// indices outside the range.
					if (cursorIndex < startIndex)
						cursorIndex = startIndex;

					if (cursorIndex > endIndex)
						cursorIndex = endIndex;

					this.RefreshCursor();
				}
			}
		}

		/// <summary>
		/// Leaving the control ends a cursor drag. A rubber band in progress has its last rectangle
		/// passed again and is abandoned without zooming.
		/// </summary>
		private void MilalioBar_MouseLeave(object sender, EventArgs e)
		{
			if (drag == true)
			{
				drag = false;
				this.Capture = false;
			}
			else if (mouseMoving)
			{
				Graphics g = Graphics.FromHwnd(this.Handle);
				RubberbandRectangle.RubberRectangle(g, XDown, YDown, oldX, oldY);

				mouseDown = false;
				mouseMoving = false;
				haveRect = true;
			}

		}

		/// <summary>
		/// The bitmaps are sized to the old client area, so they are dropped and Refresh rebuilds
		/// them.
		/// </summary>
		private void MilalioBar_Resize(object sender, EventArgs e)
		{
			this.ClearMemory();
			this.Refresh();
		}

		private void MilalioBar_KeyDown(object sender, KeyEventArgs e)
		{
		}

		private void MilalioBar_Click(object sender, EventArgs e)
		{
			// Taking focus on click lets PreviewKeyDown receive the arrow keys.
			this.Focus();
		}

		private void MilalioBar_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// Left and Right move the cursor one item at a time within [startIndex, endIndex] and
		/// redraw only the cursor layer.
		/// </summary>
		private void MilalioBar_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Right:
					if (this.cursorIndex < endIndex)
					{
						this.cursorIndex++;
						this.RefreshCursor();
					}
					break;

				case Keys.Left:
					if (this.cursorIndex > startIndex)
					{
						this.cursorIndex--;
						this.RefreshCursor();
					}
					break;
			}
		}

		/// <summary>
		/// Clears rubber-band state and restores the full range, exactly as PlotBarGraph does.
		/// </summary>
		private void MilalioBar_DoubleClick(object sender, EventArgs e)
		{
			mouseDown = false;
			mouseMoving = false;
			haveRect = true;

			DataSeries[] dsArray = dsList.ToArray();
			if (dsArray.Length > 0)
			{
				startIndex = 0;
				endIndex = dsArray[0].Items.Length;
				cursorIndex = (startIndex + endIndex) / 2;
				this.Refresh();
			}
		}
		#endregion DeviceIndependentFunctions

		#region Printing

		/// <summary>
		/// Renders straight onto the given Graphics, without the cached bitmaps, inside a 1 px
		/// inset. DrawBaseDrawing overwrites rPlot and rLegend with this rectangle's layout, and
		/// the screen hit tests use them until the next Paint. DrawLabel runs before PlotTrace
		/// here, so the y labels use the fYmax from the previous PlotTrace.
		/// </summary>
		public void PrintTheTrace(Graphics gPrinter, Rectangle r)
		{
			r.Inflate(-1, -1);
			this.DrawBaseDrawing(gPrinter, r);

			if ((dsList != null) && (dsList.Count > 0))
			{
				this.DrawLabel(gPrinter);
				this.PlotTrace(gPrinter);
				this.DrawLegend(gPrinter);
			}

			this.DrawCursor(gPrinter);
		}

		#endregion Printing
		#region Report Image

		// 현재 그리고 있는 Trace를 bitmap으로 만들어 돌려준다
		public Bitmap GetTraceBitmap()
		{
			// Returns a new bitmap that the caller owns and must dispose: a copy of bmpMemory with
			// the cursor drawn on it. A Paint must have created bmpMemory first.
			Bitmap cloneBitmap;
			Graphics g;
			Rectangle r = this.ClientRectangle;
			cloneBitmap = new Bitmap(r.Width, this.ClientRectangle.Height);
			g = Graphics.FromImage(cloneBitmap);
			g.DrawImage(bmpMemory, 0, 0, this.ClientRectangle, GraphicsUnit.Pixel);
			this.DrawCursor(g);
			g.Dispose();

			return cloneBitmap;
		}
		#endregion Report Image

		private void MilalioBarCtrl_MouseWheel(object sender, MouseEventArgs e)
		{

		}
	}
}
