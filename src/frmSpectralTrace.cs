/*
 * Shows one spectral test record as a child form that fills its host: header labels for name,
 * date, filter and trace type above a plot. A record arrives through either LoadSpectral overload
 * and is kept in rcd. RefreshTrace then copies it into the labels and plot series, choosing the
 * scale from the dB unit setting and the test type. Printing and bitmap export redraw the header
 * and summary with GDI and reuse the plot control's own rendering for the trace. Localized text is
 * fetched again on load and each time the form becomes visible.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace FentaTra
{
  public partial class frmSpectralTrace : Form
  {
    /// <summary>
    /// Null until a record is loaded, or after a file fails to load; RefreshTrace then leaves the
    /// labels and plot as they were.
    /// </summary>
    private SpectralRecord rcd;

    public frmSpectralTrace()
    {
      this.InitializeComponent();

      // With TopLevel off the form can be added to another control's Controls, and Dock Fill makes
      // it take that host's whole client area.
      TopLevel = false;
      Dock = DockStyle.Fill;

    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    public SpectralRecord CurrentRecord
    {
      get
      {
        return rcd;
      }
    }

    /// <summary>
    /// The on-screen header uses the summary string, while the printed header in DrawHeader uses a
    /// different key.
    /// </summary>
    private void InitializeStrings()
    {
      this.lblHdr.Text = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_SPECTRAL_SUMMARY");
      this.lblFilterTxt.Text = StringManager.GetStringWithColon("IDS_SCRIPT_IMP_FILTER");
      this.lblDateTxt.Text = StringManager.GetStringWithColon("IDS_SD_DATE");
      this.lblNameTxt.Text = StringManager.GetStringWithColon("IDS_NAME");
      this.lblTraceType.Text = StringManager.GetStringWithColon("IDS_SD_TRACE_TYPE");
      this.plotSpectral.HorizontalUnitText = StringManager.GetString("IDS_HERTZ_ABBR");
    }

    private void frmSpectralTrace_Load(object sender, EventArgs e)
    {
      this.InitializeStrings();      
    }

    /// <summary>
    /// Runs only on becoming visible, so a language or dB unit change made while the form was
    /// hidden is picked up before the trace is redrawn.
    /// </summary>
    private void frmSpectralTrace_VisibleChanged(object sender, EventArgs e)
    {
      if (this.Visible)
      {
        this.InitializeStrings();
        this.RefreshTrace();
      }
    }

    /// <summary>
    /// A failed LoadRecord discards the new record, so RefreshTrace does nothing and the previous
    /// display stays on screen.
    /// </summary>
    public void LoadSpectral(String fileName)
    {
      rcd = new SpectralRecord();
      if (!rcd.LoadRecord(fileName))
      {
        rcd = null;
      }
      this.RefreshTrace();
    }

    private void RefreshTrace()
    {
      Int32 i;

      if (rcd != null)
      {
        lblNameVal.Text = rcd.TestId;
        lblDateVal.Text = rcd.TestDate.ToShortDateString() + " " + rcd.TestDate.ToShortTimeString();
        // Version 2 records describe their filter through FilterV2Text; every other version uses
        // FilterText.
        if (rcd.DataVersion == 2)
        {
          this.lblFilterVal.Text = rcd.FilterV2Text();
        }
        else
        {
          this.lblFilterVal.Text = rcd.FilterText();
        }
        this.lblTraceTypeVal.Text = rcd.TestTypeText();
        // For dBmV the samples are copied and shifted up by 90, so a stored -40 plots as 50.
        // Working on a copy keeps rcd.Data unchanged, so repeated refreshes never stack the
        // offset.
        if ((DBUnitType)SidekickDesktopSettings.DefaultDBUnit == DBUnitType.DBMV)
        {
          Single[] tmpData;
          tmpData = new Single[rcd.Data.Length];
          // BlockCopy takes a byte count, hence the element count times sizeof(Single).
          Buffer.BlockCopy(rcd.Data, 0, tmpData, 0, rcd.Data.Length * sizeof(Single));
          for (i = 0; i < tmpData.Length; i++)
          {
            tmpData[i] += 90.0F;
          }
          this.plotSpectral.ClearData();
          MilalioPlotData pd;
          pd = new MilalioPlotData();
          pd.DataRange = rcd.SamplingFrequency;
          pd.Data = tmpData;
          this.plotSpectral.AddData(pd);
          // A second series is added only for version 2 records with ArrayCnt of 2. It is drawn in
          // turquoise over the main trace.
          if (rcd.DataVersion == 2)
          {
            if (rcd.ArrayCnt == 2)
            {
              MilalioPlotData pdPeak;
              pdPeak = new MilalioPlotData();
              pdPeak.DataRange = rcd.SamplingFrequency;
              Single[] tmpPeak = new Single[rcd.PeakData.Length];
              Buffer.BlockCopy(rcd.PeakData, 0, tmpPeak, 0, rcd.PeakData.Length * sizeof(Single));
              for (i = 0; i < tmpPeak.Length; i++)
              {
                tmpPeak[i] += 90.0F;
              }
              pdPeak.Data = tmpPeak;
              pdPeak.PenColor = Color.Turquoise;
              this.plotSpectral.AddData(pdPeak);
            }
          }
          // These ranges are the non-dBmV ranges below moved up by the same 90 offset, e.g. noise
          // -90..0 becomes 0..90 and power influence -60..30 becomes 30..120. Unknown test types
          // fall through to the noise range.
          switch (rcd.TestType)
          {
            case SkTest.SkPowerInfluence:
            case SkTest.SkSpectralPI:
              {
                this.plotSpectral.SetYAxisRange(30.0F, 120.0F);
                break;
              }
            case SkTest.SkStress:
            case SkTest.SkSpectralStress:
              {
                this.plotSpectral.SetYAxisRange(-10.0F, 90.0F);
                break;
              }
            case SkTest.SkNoise:
            case SkTest.SkSpectralNoise:
            default:
              {
                this.plotSpectral.SetYAxisRange(0.0F, 90.0F);
                break;
              }
          }
        }
        else
        {
          // Other units plot the record's arrays directly, with no copy or offset.
          this.plotSpectral.ClearData();
          MilalioPlotData pd;
          pd = new MilalioPlotData();
          pd.DataRange = rcd.SamplingFrequency;
          pd.Data = rcd.Data;
          this.plotSpectral.AddData(pd);
          if (rcd.DataVersion == 2)
          {
            if (rcd.ArrayCnt == 2)
            {
              MilalioPlotData pdPeak;
              pdPeak = new MilalioPlotData();
              pdPeak.DataRange = rcd.SamplingFrequency;
              pdPeak.Data = rcd.PeakData;
              pdPeak.PenColor = Color.Turquoise;
              this.plotSpectral.AddData(pdPeak);
            }
          }
          switch (rcd.TestType)
          {
            case SkTest.SkPowerInfluence:
            case SkTest.SkSpectralPI:
              {
                this.plotSpectral.SetYAxisRange(-60, 30.0F);
                break;
              }
            case SkTest.SkStress:
            case SkTest.SkSpectralStress:
              {
                this.plotSpectral.SetYAxisRange(-100.0F, 0.0F);
                break;
              }
            case SkTest.SkNoise:
            case SkTest.SkSpectralNoise:
            default:
              {
                this.plotSpectral.SetYAxisRange(-90.0F, 0.0F);
                break;
              }
          }
        }
        // The axis caption is the description of the chosen unit. DrawFullTrace comes last, after
        // every series and the Y range are set.
        this.plotSpectral.VerticalUnitText = EnumDescription.GetDescription((DBUnitType)SidekickDesktopSettings.DefaultDBUnit);
        plotSpectral.DrawFullTrace();
      }
    }

    /// <summary>
    /// Takes a record that is already loaded. Passing null leaves the display unchanged, as with a
    /// failed file load.
    /// </summary>
    public void LoadSpectral(SpectralRecord record)
    {
      this.rcd = record;
      this.RefreshTrace();
    }

    /// <summary>
    /// Cancelling the dialog returns before any document is created. Exceptions raised while
    /// printing are caught and dropped here.
    /// </summary>
    public void PrintSpectralTrace(ref PrintDialog prnDlg)
    {
      if (prnDlg.ShowDialog(this) == DialogResult.Cancel)
      {
        return;
      }
      try
      {
        System.Drawing.Printing.PrintDocument pd;
        pd = new System.Drawing.Printing.PrintDocument();
        pd.PrinterSettings = prnDlg.PrinterSettings;
        pd.PrintPage +=  new System.Drawing.Printing.PrintPageEventHandler(this.Sidekick_PrintSpectral);
        pd.Print();
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Lays out a single page. Header and summary go at the top of the margin bounds, and the plot
    /// starts at its on-screen offset below them. With the designer's plot at Top 93, the plot
    /// rectangle begins 93 units below the top margin and is 93 units shorter.
    /// </summary>
    private void Sidekick_PrintSpectral(object sender, System.Drawing.Printing.PrintPageEventArgs ev) 
    {
      Graphics g;
      Rectangle r;
      Rectangle rPlot;

      rPlot = new Rectangle();

      g = ev.Graphics;
      r = ev.MarginBounds;

      DrawHeader(g, r);
      DrawSummary(g, r);
      rPlot.Location = new Point(r.X, r.Y + (plotSpectral.Top - this.ClientRectangle.Top));
      rPlot.Size = new Size(r.Width, r.Height - (plotSpectral.Top - this.ClientRectangle.Top));
      this.plotSpectral.PrintTheTrace(g, rPlot);

      ev.HasMorePages = false;
    }

    /// <summary>
    /// Composes an image of the client area's size. The header and summary are painted directly,
    /// then the plot control's bitmap is copied at the plot's on-screen position.
    /// </summary>
    public void SaveAsBmpFile(String fileName)
    {
      Rectangle r;

      r = this.ClientRectangle;
      Bitmap nbmp = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
      Graphics graphics = Graphics.FromImage(nbmp);
      Bitmap plotBmp;
      plotBmp = plotSpectral.GetTraceBitmap();

      DrawHeader(graphics, r);
      DrawSummary(graphics, r);
      graphics.DrawImage(plotBmp, plotSpectral.Left, plotSpectral.Top, plotSpectral.ClientRectangle, GraphicsUnit.Pixel);

      nbmp.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
      graphics.Dispose();
    }

    /// <summary>
    /// Fills the whole rectangle white and draws a border one pixel smaller so the right and bottom
    /// edges fall inside r. The title is centred as left + width/2 - textWidth/2, five units below
    /// the top.
    /// </summary>
    private void DrawHeader(Graphics g, Rectangle r)
    {
      using (Pen p = new Pen(Brushes.Black))
      {
        g.FillRectangle(Brushes.White, r);
        Size s = r.Size;
        s.Width = s.Width - 1;
        s.Height = s.Height - 1;
        Rectangle tmpR = new Rectangle(r.Location, s);
        g.DrawRectangle(p, tmpR);
      }
      using (Font ft = new Font("Arial", 16.00F, FontStyle.Underline))
      {
        String ht = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_SPECTRAL");
        SizeF ms = g.MeasureString(ht, ft);
        PointF tmpPt = new PointF();
        tmpPt.X = r.Left + ((r.Width / 2) - (ms.Width / 2));
        tmpPt.Y = r.Top + 5;
        g.DrawString(ht, ft, Brushes.Red, tmpPt);
      }
    }

    /// <summary>
    /// Draws two rows, 45 and 65 below the top. Labels are right-aligned to col1 and col3 by
    /// subtracting their measured width, and values start two units to the right at col2 and col4.
    /// For a width of 623, integer division gives 155, so col1 is 154, col2 156, col3 464 and col4
    /// 466.
    /// </summary>
    private void DrawSummary(Graphics g, Rectangle r)
    {
      using (Font f = new Font("Arial", 10.0F, FontStyle.Regular))
      {
        Single col1 = (r.Width / 4) - 1;
        Single col2 = col1 + 2;
        Single col3 = ((r.Width / 4) * 3) - 1;
        Single col4 = col3 + 2;
        String s;
        SizeF ms;
        PointF cPt = new PointF();
        s = StringManager.GetStringWithColon("IDS_NAME");
        ms = g.MeasureString(s, f);
        cPt.X = col1 - ms.Width;
        cPt.Y = r.Top + 45;
        g.DrawString(s, f, Brushes.Black, cPt);
        s = rcd.TestId;
        ms = g.MeasureString(s, f);
        cPt.X = col2;
        g.DrawString(s, f, Brushes.Navy, cPt);
        s = StringManager.GetStringWithColon("IDS_SD_TESTDATE");
        ms = g.MeasureString(s, f);
        cPt.X = col3 - ms.Width;
        g.DrawString(s, f, Brushes.Black, cPt);
        s = rcd.TestDate.ToShortDateString() + " " + rcd.TestDate.ToShortTimeString();
        ms = g.MeasureString(s, f);
        cPt.X = col4;
        g.DrawString(s, f, Brushes.Navy, cPt);
        s = StringManager.GetStringWithColon("IDS_SCRIPT_IMP_FILTER");
        ms = g.MeasureString(s, f);
        cPt.X = col1 - ms.Width;
        cPt.Y = r.Top + 65;
        g.DrawString(s, f, Brushes.Black, cPt);
        s = rcd.DataVersion == 2 ? rcd.FilterV2Text() : rcd.FilterText();
        ms = g.MeasureString(s, f);
        cPt.X = col2;
        g.DrawString(s, f, Brushes.Navy, cPt);
        s = StringManager.GetStringWithColon("IDS_TEST_TYPE");
        ms = g.MeasureString(s, f);
        cPt.X = col3 - ms.Width;
        g.DrawString(s, f, Brushes.Black, cPt);
        s = rcd.TestTypeText();
        ms = g.MeasureString(s, f);
        cPt.X = col4;
        g.DrawString(s, f, Brushes.Navy, cPt);
      }
    }
  }
}
