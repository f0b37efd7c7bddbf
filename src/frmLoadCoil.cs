/*
 * Shows one load-coil test record in a borderless child form: a header, name, date and coil-count
 * labels, and a plot of the record's data points. The same layout can also be printed or saved as
 * a bitmap. SetLoadCoil stores the record and fills the labels and plot. Printing and bitmap
 * export redraw the header and summary with GDI+ on their own surface, then place the plot below
 * them at its on-screen offset. The stored record is shared by every drawing path, and the label
 * captions are reloaded from StringManager each time the form loads or becomes visible.
 */
namespace FentaTra
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using FentaTra.DataStructure;

	public class frmLoadCoil : System.Windows.Forms.Form
	{
		/// <summary>
		/// Record being shown; null until SetLoadCoil is called and again after ClearLoadCoil.
		/// RefreshLoadCoil, DrawSummary and CurrentRecord all read it.
		/// </summary>
		LoadCoilRecord trace;
		private MilalioPlotCtrl plotLoadCoil;
		private System.Windows.Forms.Label lblHdr;
		private System.Windows.Forms.Label lblNameTxt;
		private System.Windows.Forms.Label lblNameVal;
		private System.Windows.Forms.Label lblDateVal;
		private System.Windows.Forms.Label lblDateTxt;
		private System.Windows.Forms.Label lblNumCoilsVal;
		private System.Windows.Forms.Label lblNumCoilsTxt;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmLoadCoil()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Set Form behavior to be docked and child window
			//
			this.Dock = DockStyle.Fill;
			// A form must have TopLevel false before it can be added to another control's Controls
			// collection, as frmPopupContainer does; Dock Fill then makes it fill that parent.
			this.TopLevel = false;
		}

		public LoadCoilRecord CurrentRecord
		{
			get
			{
				return this.trace;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeStrings()
		{
			// These captions replace the placeholder texts set in InitializeComponent, and the
			// header joins two resource strings with " - ".
			this.lblHdr.Text = StringManager.GetString("IDS_SD_SIDEKICK")+" - "+StringManager.GetString("IDS_SD_LC_SUMMARY");
			this.lblNameTxt.Text = StringManager.GetStringWithColon("IDS_NAME");
			this.lblDateTxt.Text = StringManager.GetStringWithColon("IDS_SD_DATE");
			this.lblNumCoilsTxt.Text = StringManager.GetStringWithColon("IDS_SD_NUMBER_COILS");
		}

		private void frmLoadCoil_Load(object sender, System.EventArgs e)
		{
			this.InitializeStrings();
		}

		private void frmLoadCoil_VisibleChanged(object sender, System.EventArgs e)
		{
			// Captions are reloaded only when the form becomes visible, not when it is hidden.
			if (this.Visible)
			{
				InitLoadCoilForm();
			}
		}

		public void InitLoadCoilForm()
		{
			this.InitializeStrings();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblHdr = new System.Windows.Forms.Label();
			this.lblNameTxt = new System.Windows.Forms.Label();
			this.lblNameVal = new System.Windows.Forms.Label();
			this.lblDateVal = new System.Windows.Forms.Label();
			this.lblDateTxt = new System.Windows.Forms.Label();
			this.lblNumCoilsVal = new System.Windows.Forms.Label();
			this.lblNumCoilsTxt = new System.Windows.Forms.Label();
			this.plotLoadCoil = new MilalioPlotCtrl();
			this.SuspendLayout();
			//
			// lblHdr
			//
			this.lblHdr.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right);
			this.lblHdr.Font = new System.Drawing.Font("Arial", 16.2F, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHdr.Location = new System.Drawing.Point(0, 0);
			this.lblHdr.Name = "lblHdr";
			this.lblHdr.Size = new System.Drawing.Size(700, 32);
			this.lblHdr.TabIndex = 1;
			this.lblHdr.Text = "lblHdr";
			this.lblHdr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// lblNameTxt
			//
			this.lblNameTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNameTxt.Location = new System.Drawing.Point(15, 40);
			this.lblNameTxt.Name = "lblNameTxt";
			this.lblNameTxt.Size = new System.Drawing.Size(150, 19);
			this.lblNameTxt.TabIndex = 2;
			this.lblNameTxt.Text = "lblNameTxt";
			this.lblNameTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// lblNameVal
			//
			this.lblNameVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNameVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.lblNameVal.Location = new System.Drawing.Point(165, 40);
			this.lblNameVal.Name = "lblNameVal";
			this.lblNameVal.Size = new System.Drawing.Size(150, 19);
			this.lblNameVal.TabIndex = 3;
			this.lblNameVal.Text = "lblNameVal";
			this.lblNameVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// lblDateVal
			//
			this.lblDateVal.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
			this.lblDateVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDateVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.lblDateVal.Location = new System.Drawing.Point(515, 40);
			this.lblDateVal.Name = "lblDateVal";
			this.lblDateVal.Size = new System.Drawing.Size(150, 19);
			this.lblDateVal.TabIndex = 5;
			this.lblDateVal.Text = "lblDateVal";
			this.lblDateVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// lblDateTxt
			//
			this.lblDateTxt.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
			this.lblDateTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDateTxt.Location = new System.Drawing.Point(365, 40);
			this.lblDateTxt.Name = "lblDateTxt";
			this.lblDateTxt.Size = new System.Drawing.Size(150, 19);
			this.lblDateTxt.TabIndex = 4;
			this.lblDateTxt.Text = "lblDateTxt";
			this.lblDateTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// lblNumCoilsVal
			//
			this.lblNumCoilsVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNumCoilsVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.lblNumCoilsVal.Location = new System.Drawing.Point(165, 65);
			this.lblNumCoilsVal.Name = "lblNumCoilsVal";
			this.lblNumCoilsVal.Size = new System.Drawing.Size(150, 19);
			this.lblNumCoilsVal.TabIndex = 7;
			this.lblNumCoilsVal.Text = "lblNumCoilsVal";
			this.lblNumCoilsVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// lblNumCoilsTxt
			//
			this.lblNumCoilsTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNumCoilsTxt.Location = new System.Drawing.Point(15, 65);
			this.lblNumCoilsTxt.Name = "lblNumCoilsTxt";
			this.lblNumCoilsTxt.Size = new System.Drawing.Size(150, 19);
			this.lblNumCoilsTxt.TabIndex = 6;
			this.lblNumCoilsTxt.Text = "lblNumCoilsTxt";
			this.lblNumCoilsTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// plotLoadCoil
			//
			this.plotLoadCoil.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
				| (AnchorStyles.Left | AnchorStyles.Right));
			this.plotLoadCoil.HorizontalGridCount = 8;
			this.plotLoadCoil.HorizontalUnitText = null;
			this.plotLoadCoil.Location = new System.Drawing.Point(0, 115);
			this.plotLoadCoil.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.plotLoadCoil.Name = "plotLoadCoil";
			this.plotLoadCoil.Size = new System.Drawing.Size(700, 285);
			this.plotLoadCoil.TabIndex = 0;
			this.plotLoadCoil.VerticalGridCount = 9;
			this.plotLoadCoil.VerticalUnitText = null;
			//
			// frmLoadCoil
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(700, 400);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblNumCoilsVal,
																		  this.lblNumCoilsTxt,
																		  this.lblDateVal,
																		  this.lblDateTxt,
																		  this.lblNameVal,
																		  this.lblNameTxt,
																		  this.lblHdr,
																		  this.plotLoadCoil});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmLoadCoil";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmLoadCoil_Load);
			this.VisibleChanged += new System.EventHandler(this.frmLoadCoil_VisibleChanged);
			this.ResumeLayout(false);

		}
		#endregion

		public void SetLoadCoil(ref LoadCoilRecord tr)
		{
			trace = new LoadCoilRecord();
			// Only the caller's reference is stored, so the form and the caller share one record
			// object.
			trace = tr;
			RefreshLoadCoil();
		}

		private void RefreshLoadCoil()
		{
			// With no record the labels and plot keep whatever they last showed.
			if (trace != null)
			{
				lblNameVal.Text = trace.TestId;
				lblDateVal.Text = trace.TestDate.ToShortDateString()+" "+trace.TestDate.ToShortTimeString();
				// The "0" format writes the count with no decimal places.
				lblNumCoilsVal.Text = trace.NumCoils.ToString("0");

				/////////////////////////////////////////////
				// plotLoadCoil stuff
				float[] data = new float[trace.DataPoints.Length];
				// The plot takes floats, so each data point is converted one by one; an empty
				// DataPoints array gives an empty plot series.
				for (int j = 0; j < trace.DataPoints.Length; j++)
				{
					data[j] = (float)trace.DataPoints[j];
				}

				// The plot is cleared before adding, so it shows only this record's series.
				this.plotLoadCoil.ClearData();

				MilalioPlotData lcdata = new MilalioPlotData();
				// The range equals the point count, so 500 points give a range of 500.
				lcdata.DataRange = trace.DataPoints.Length;
				lcdata.Data = data;
				this.plotLoadCoil.AddData(lcdata);

				// The Y axis is fixed at 0 to 3000 rather than scaled to the data.
				this.plotLoadCoil.SetYAxisRange(0, 3000);
				this.plotLoadCoil.DrawFullTrace();
			}
		}

		/// <summary>
		/// This clears only the record reference. The labels and plot keep their old content, and
		/// printing or saving afterwards leaves out the summary.
		/// </summary>
		public void ClearLoadCoil()
		{
			trace = null;
			this.Refresh();
		}

		public void PrintLoadCoil(ref PrintDialog prnDlg)
		{
			// A cancelled dialog returns without printing anything.
			if(prnDlg.ShowDialog(this)==DialogResult.Cancel)
			{
				return;
			}

			try
			{
				PrintDocument prtDoc=new PrintDocument();
				prtDoc.PrinterSettings = prnDlg.PrinterSettings;
				// The handler draws the whole page, and HasMorePages is set false, so exactly one
				// page is printed.
				prtDoc.PrintPage+=new PrintPageEventHandler(this.Sidekick_PrintLoadCoil);
				prtDoc.Print();
			}
			catch (System.Exception)
			{
			}
		}

		private void Sidekick_PrintLoadCoil(object sender, PrintPageEventArgs ev)
		{
			Graphics g=ev.Graphics;
			Rectangle bounds=ev.MarginBounds;

			Rectangle bottomPortion = new Rectangle();

			DrawHeader(g, bounds);
			DrawSummary(g, bounds);
			// The plot's distance below the client top (115 in the designer layout) is added to
			// the margin top, so the plot lands under the header and summary. For example, a
			// margin top of 100 puts it at 215 and shortens its height by 115.
			bottomPortion.Location = new Point(bounds.X, bounds.Y + (this.plotLoadCoil.Top - this.ClientRectangle.Top));
			bottomPortion.Size = new Size(bounds.Width, bounds.Height - (this.plotLoadCoil.Top - this.ClientRectangle.Top));
			this.plotLoadCoil.PrintTheTrace(g, bottomPortion);
			ev.HasMorePages=false;
		}

		public void SaveAsBmpFile(string fileName)
		{
			Rectangle canvas = this.ClientRectangle;
			// The bitmap matches the form's client area, 700 by 400 in the designer layout.
			Bitmap bmp=new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
			Graphics gs = Graphics.FromImage(bmp);
			Bitmap plotImg = plotLoadCoil.GetTraceBitmap();

			DrawHeader(gs, canvas);
			DrawSummary(gs, canvas);
			// The plot image is copied pixel for pixel to the plot's own position on the form,
			// over the header and summary already drawn.
			gs.DrawImage(plotImg, plotLoadCoil.Left, plotLoadCoil.Top, plotLoadCoil.ClientRectangle, GraphicsUnit.Pixel);
	
			// The image is always written in BMP format, whatever extension fileName has.
			bmp.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
			gs.Dispose();
		}

		private void DrawHeader(Graphics g, Rectangle r)
		{
			using (Pen bPen = new Pen(Brushes.Black))
			{
				// The whole rectangle is painted white first, so the summary and plot are drawn on
				// a blank surface.
				g.FillRectangle(Brushes.White, r);
				Size borderSize = r.Size;
				// DrawRectangle draws one pixel past width and height, so shrinking each by 1
				// keeps the right and bottom edges inside r.
				borderSize.Width -= 1;
				borderSize.Height -= 1;
				Rectangle border = new Rectangle(r.Location, borderSize);
				g.DrawRectangle(bPen, border);
			}

			using (Font titleFont = new Font("Arial", 16, FontStyle.Underline))
			{
				string titleString = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_AT_LC");
				SizeF titleStringSize = g.MeasureString(titleString, titleFont);
				// Centres the title and places it 5 units below the top. For example, a left of 0,
				// a width of 700 and a text width of 300 give x = 350 - 150 = 200.
				PointF titleStringPoint = new PointF(r.Left + r.Width/2 - titleStringSize.Width/2, r.Top + 5);
				g.DrawString(titleString, titleFont, Brushes.Red, titleStringPoint);
			}
		}

		/// <summary>
		/// Lays out two columns that meet at one quarter and three quarters of the width. Each
		/// label is right-aligned just left of its column point, and each value starts two units to
		/// the right of it. For example, a width of 800 puts the labels at 199 and the values at
		/// 201. Rows sit at fixed offsets of 45 and 65 below the top. With no record nothing is drawn.
		/// </summary>
		private void DrawSummary(Graphics g, Rectangle r)
		{
			if (this.trace == null)
				return;
			Font bFont = new Font("Arial", 10, FontStyle.Regular);
			// r.Width/4 is integer division before the float conversion. For example, a width of
			// 802 gives 200 - 1 = 199 here and 200*3 - 1 = 599 for the second column.
			float firstColLabel = r.Width/4 - 1;
			float firstColValue = firstColLabel + 2;
			float secondColLabel = r.Width/4*3 - 1;
			float secondColValue = secondColLabel + 2;

			using (bFont)
			{
				string tString;
				SizeF strSize;
				PointF strPoint;

				tString = StringManager.GetStringWithColon("IDS_NAME");
				strSize = g.MeasureString(tString, bFont);
				strPoint = new PointF(firstColLabel - strSize.Width, r.Top + 45);
				g.DrawString(tString, bFont, Brushes.Black, strPoint);

				tString = this.trace.TestId;
				strSize = g.MeasureString(tString, bFont);
				strPoint = new PointF(firstColValue , r.Top + 45);
				g.DrawString(tString, bFont, Brushes.Navy, strPoint);

				tString = StringManager.GetStringWithColon("IDS_SD_TESTDATE");
				strSize = g.MeasureString(tString, bFont);
				strPoint = new PointF(secondColLabel - strSize.Width, r.Top + 45);
				g.DrawString(tString, bFont, Brushes.Black, strPoint);

				tString = this.trace.TestDate.ToShortDateString()+" "+this.trace.TestDate.ToShortTimeString();
				strSize = g.MeasureString(tString, bFont);
				strPoint = new PointF(secondColValue , r.Top + 45);
				g.DrawString(tString, bFont, Brushes.Navy, strPoint);

				tString = StringManager.GetStringWithColon("IDS_SD_NUMBER_COILS");
				strSize = g.MeasureString(tString, bFont);
				strPoint = new PointF(firstColLabel - strSize.Width, r.Top + 65);
				g.DrawString(tString, bFont, Brushes.Black, strPoint);

				tString = this.trace.NumCoils.ToString("0");
				strSize = g.MeasureString(tString, bFont);
				strPoint = new PointF(firstColValue , r.Top + 65);
				g.DrawString(tString, bFont, Brushes.Navy, strPoint);
			}
		}
	}
}
