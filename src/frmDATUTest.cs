/*
 * Shows the results held in one DATUTestRecord in a borderless form that sits inside another
 * control, both as an on-screen DataGridView and as a GDI+ drawing that is printed or saved as a
 * bitmap. PopulateDATUTest stores the record in curRecord. FillDATUTestDisplay then writes value,
 * status and threshold cells into 42 rows whose indices InitializeDataRows fixed once.
 * CalculateGraphAndLength parses the user's Vp and capacitance boxes back into the record and
 * rewrites the three length rows. InitializeStrings must run before either fill, because it loads
 * the pass, fail and marginal words that the status cells use. Printing and SaveAsBitmap draw a
 * header, a summary and a 44-band table from the same record.
 */
namespace FentaTra
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// The class holds two renderings of the same record. One is the DataGridView, filled through
    /// the FillRow overloads. The other is the printed table built by FillGrid, which reads
    /// curRecord directly. The two keep separate row lists, so a row added, removed or reordered in
    /// one must be mirrored by hand in the other. They also differ in order: the screen runs
    /// Circuit Loss, Noise, PI, LongBal, while the printout runs Loss, PI, Noise, LongBal.
    /// </summary>
    public class frmDATUTest : Form
    {
        /// <summary>
        /// The threshold overloads of FillRow compare fPass and fMarginal against this value,
        /// written there as the literal -5000000f. A threshold exactly equal to it leaves the Pass
        /// or Marginal cell empty instead of showing a formatted number.
        /// </summary>
        private const float DATA_NA = -5000000f;
        /// <summary>
        /// 44 is the number of equal horizontal bands DrawDataGrid splits the printed table into:
        /// one header band, 42 data bands and one band left blank at the bottom.
        /// </summary>
        private const int rowCnt = 0x2c;
        /// <summary>
        /// The record on display; it stays null until PopulateDATUTest receives a non-null record.
        /// Every fill, print and recalculate path reads it, and CalculateGraphAndLength writes the
        /// user's capacitance and Vp entries back into it. FillDATUTestDisplay and
        /// CalculateGraphAndLength check it for null. DrawSummary and FillGrid read its members
        /// without a check, so printing and SaveAsBitmap need a record to be loaded first.
        /// </summary>
        private DATUTestRecord curRecord;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn colMarginal;
        private DataGridViewTextBoxColumn colPass;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colTest;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colVal;
        private IContainer components;
        /// <summary>
        /// Each int from PretestACVoltsTR through DATUComm holds the grid row index that Rows.Add
        /// returned in InitializeDataRows. InitializeStrings, FillDATUTestDisplay and
        /// CalculateGraphAndLength reach rows only through these fields. Reordering the Add calls
        /// therefore reorders the screen grid without touching those methods, but it does not
        /// change the printed order in FillGrid.
        /// </summary>
        private int PretestACVoltsTR;
        private int PretestACVoltsTG;
        private int PretestACVoltsRG;
        private int PretestDCVoltsTR;
        private int PretestDCVoltsTG;
        private int PretestDCVoltsRG;
        private int PretestLoopCurrentTR;
        private int ACVoltsTR;
        private int ACVoltsTG;
        private int ACVoltsRG;
        private int DCVoltsTR;
        private int DCVoltsTG;
        private int DCVoltsRG;
        private int LoopCurrentTR;
        private int LeakageTR;
        private int LeakageTG;
        private int LeakageRG;
        private int LoopResistanceTR;
        private int GndResistanceTG;
        private int GndResistanceRG;
        private int GndResistanceSPLC;
        private int LengthTR;
        private int LengthTG;
        private int LengthRG;
        private int LengthCBAL;
        private int CircuitLoss;
        private int CircuitNoise;
        private int CircuitPI;
        private int CircuitLongBal;
        private int Soak;
        private int LoadCoil;
        private int ChannelLoss;
        private int ChannelNoise;
        private int ChannelPI;
        private int ChannelLongBal;
        private int ChannelLongConvLoss;
        private int ChannelLoss2204;
        private int ChannelLoss404;
        private int ChannelLoss404Dev;
        private int ChannelLoss2804;
        private int ChannelLoss2804Dev;
        private int DATUComm;
        /// <summary>
        /// passText, failText and marginalText are null until InitializeStrings loads them. Both
        /// StatusString overloads return them, so a status filled before that call shows an empty
        /// cell.
        /// </summary>
        private string passText;
        private Label lblConfigTxt;
        private Label lblNameTxt;
        private Label lblDateTxt;
        private Label lblOverallTxt;
        private Label lblHdr;
        private Label lblNameVal;
        private Label lblDateVal;
        private Label lblOverallStatus;
        private Label lblConfigVal;
        private string failText;
        private Panel UserPanel;
        /// <summary>
        /// tbVp, tbTRCap and tbTGRGCap are the editable inputs in UserPanel.
        /// CalculateGraphAndLength parses their text into curRecord, and InitializeStrings and
        /// FillDATUTestDisplay overwrite them from the record.
        /// </summary>
        private MaskedTextBox tbVp;
        private Label labelVp;
        private Button buttonRecalculate;
        private Label labelTGRGCap;
        private Label labelTRCap;
        private MaskedTextBox tbTGRGCap;
        private MaskedTextBox tbTRCap;
        private Label lblUserHeader;
        private Label lblTRCapUnit;
        private Label lblTRTGCapUnit;
        private string marginalText;
        private ImageList statusIL;
        private Label lblVpUnit;
        /// <summary>
        /// Page counter for the PrintPage handler. It returns to 1 once the last page has printed,
        /// so each new job starts on page 1.
        /// </summary>
        private int printPage = 1;
        /// <summary>
        /// Printed widths of the Test, Pair, Value, Status, Pass and Marginal columns, laid out
        /// leftward from the right edge. With a right edge of 700, the dividers land at 600, 500,
        /// 400, 325 and 175. The first width is never subtracted, so the test-name column takes
        /// whatever space is left on the left.
        /// </summary>
        private int[] colWidth = new int[] { 100, 150, 0x4b, 100, 100, 100 };
        /// <summary>
        /// Text colour of each printed column, read by DrawDataRow. Only index 3 ever changes:
        /// StatusString writes green, red or orange into it. That colour carries over to later rows
        /// and later print jobs, because only the header row in FillGrid resets it to black.
        /// </summary>
        private Color[] rowColor = new Color[] { Color.Black, Color.Black, Color.Black, Color.Black, Color.Black, Color.Black };

        /// <summary>
        /// Builds the designer controls and then the 42 grid rows. The row index fields are valid
        /// only after InitializeDataRows, so InitializeStrings (run from Load) and every fill
        /// depend on this order. Setting TopLevel to false and DockStyle to Fill lets the form be
        /// added to another control's Controls and fill that container.
        /// </summary>
        public frmDATUTest()
        {
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.TopLevel = false;
            this.InitializeDataRows();
        }

        /// <summary>
        /// Disposes the designer container, which owns statusIL because the ImageList was created
        /// with it, then lets the base form release its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Loads the localised texts the first time the form loads. The row labels it writes need
        /// the rows that the constructor has already added.
        /// </summary>
        private void frmDATUTest_Load(object sender, EventArgs e)
        {
            this.InitializeStrings();
        }

        /// <summary>
        /// Each time the form becomes visible, the whole display is rebuilt from curRecord.
        /// Becoming hidden does nothing.
        /// </summary>
        private void frmDATUTest_VisibleChanged(object sender, EventArgs e)
        {
            if (base.Visible)
            {
                // InitializeStrings must come first, because the status cells written by
                // FillDATUTestDisplay use the pass, fail and marginal words it loads.
                // CalculateGraphAndLength must come last, because it rewrites the length rows the
                // fill has just written and parses the input boxes the fill has just set. Swapping
                // the last two calls would leave the fill's length values on screen.
                this.InitializeStrings();
                this.FillDATUTestDisplay();
                this.CalculateGraphAndLength();
            }
        }

        /// <summary>
        /// Designer layout. It creates a read-only six-column grid that cannot add, delete, resize
        /// or sort rows, the header and summary labels, a three-icon status image list loaded from
        /// the form's resources, and UserPanel with the three masked input boxes and the
        /// Recalculate button. The placeholder Text values set here are replaced by
        /// InitializeStrings. The Recalculate click, Load and VisibleChanged handlers are wired
        /// near the end, before layout resumes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            DataGridViewCellStyle style6 = new DataGridViewCellStyle();
            DataGridViewCellStyle style7 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDATUTest));
            this.dataGridView1 = new DataGridView();
            this.colTest = new DataGridViewTextBoxColumn();
            this.colType = new DataGridViewTextBoxColumn();
            this.colVal = new DataGridViewTextBoxColumn();
            this.colStatus = new DataGridViewTextBoxColumn();
            this.colPass = new DataGridViewTextBoxColumn();
            this.colMarginal = new DataGridViewTextBoxColumn();
            this.lblConfigTxt = new Label();
            this.lblOverallTxt = new Label();
            this.statusIL = new ImageList(this.components);
            this.lblOverallStatus = new Label();
            this.lblConfigVal = new Label();
            this.lblDateVal = new Label();
            this.lblNameVal = new Label();
            this.lblHdr = new Label();
            this.lblNameTxt = new Label();
            this.lblDateTxt = new Label();
            this.UserPanel = new Panel();
            this.lblVpUnit = new Label();
            this.lblTRTGCapUnit = new Label();
            this.lblTRCapUnit = new Label();
            this.lblUserHeader = new Label();
            this.tbTGRGCap = new MaskedTextBox();
            this.tbTRCap = new MaskedTextBox();
            this.labelTGRGCap = new Label();
            this.labelTRCap = new Label();
            this.buttonRecalculate = new Button();
            this.tbVp = new MaskedTextBox();
            this.labelVp = new Label();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.UserPanel.SuspendLayout();
            base.SuspendLayout();
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = SystemColors.Window;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style.BackColor = SystemColors.GradientActiveCaption;
            style.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            style.ForeColor = SystemColors.WindowText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = style;
            this.dataGridView1.ColumnHeadersHeight = 0x19;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.colTest, this.colType, this.colVal, this.colStatus, this.colPass, this.colMarginal });
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = SystemColors.Window;
            style2.Font = new Font("Microsoft Sans Serif", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style2.ForeColor = SystemColors.ControlText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = style2;
            this.dataGridView1.Location = new Point(15, 0x63);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = SystemColors.Window;
            style3.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            style3.ForeColor = SystemColors.WindowText;
            style3.SelectionBackColor = SystemColors.Highlight;
            style3.SelectionForeColor = SystemColors.HighlightText;
            style3.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = style3;
            this.dataGridView1.RowHeadersWidth = 6;
            this.dataGridView1.RowTemplate.Height = 0x18;
            this.dataGridView1.ScrollBars = ScrollBars.Vertical;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new Size(0x2d5, 0x226);
            this.dataGridView1.TabIndex = 0x13;
            this.dataGridView1.Text = "dgvStrings";
            style4.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.colTest.DefaultCellStyle = style4;
            this.colTest.HeaderText = "colTest";
            this.colTest.Name = "colTest";
            this.colTest.ReadOnly = true;
            this.colTest.Resizable = DataGridViewTriState.False;
            this.colTest.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colTest.Width = 150;
            style5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colType.DefaultCellStyle = style5;
            this.colType.HeaderText = "colType";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.Resizable = DataGridViewTriState.False;
            this.colType.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colType.Width = 140;
            style6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colVal.DefaultCellStyle = style6;
            this.colVal.HeaderText = "colVal";
            this.colVal.Name = "colVal";
            this.colVal.ReadOnly = true;
            this.colVal.Resizable = DataGridViewTriState.False;
            this.colVal.SortMode = DataGridViewColumnSortMode.NotSortable;
            style7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style7.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.colStatus.DefaultCellStyle = style7;
            this.colStatus.HeaderText = "colStatus";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Resizable = DataGridViewTriState.False;
            this.colStatus.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colStatus.Width = 0x4b;
            this.colPass.DefaultCellStyle = style6;
            this.colPass.HeaderText = "colPass";
            this.colPass.Name = "colPass";
            this.colPass.ReadOnly = true;
            this.colPass.Resizable = DataGridViewTriState.False;
            this.colPass.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colMarginal.DefaultCellStyle = style6;
            this.colMarginal.HeaderText = "colMarginal";
            this.colMarginal.Name = "colMarginal";
            this.colMarginal.ReadOnly = true;
            this.colMarginal.Resizable = DataGridViewTriState.False;
            this.colMarginal.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.lblConfigTxt.BackColor = Color.Transparent;
            this.lblConfigTxt.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblConfigTxt.Location = new Point(15, 0x41);
            this.lblConfigTxt.Name = "lblConfigTxt";
            this.lblConfigTxt.Size = new Size(150, 0x13);
            this.lblConfigTxt.TabIndex = 6;
            this.lblConfigTxt.Text = "lblConfigTxt";
            this.lblConfigTxt.TextAlign = ContentAlignment.MiddleRight;
            this.lblOverallTxt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblOverallTxt.BackColor = Color.Transparent;
            this.lblOverallTxt.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblOverallTxt.Location = new Point(0x121, 40);
            this.lblOverallTxt.Name = "lblOverallTxt";
            this.lblOverallTxt.Size = new Size(150, 0x13);
            this.lblOverallTxt.TabIndex = 3;
            this.lblOverallTxt.Text = "lblOverallTxt";
            this.lblOverallTxt.TextAlign = ContentAlignment.MiddleRight;
            this.statusIL.ImageStream = (ImageListStreamer)resources.GetObject("statusIL.ImageStream");
            this.statusIL.TransparentColor = Color.Transparent;
            this.statusIL.Images.SetKeyName(0, "NA.ico.ico");
            this.statusIL.Images.SetKeyName(1, "Pass.ico.ICO");
            this.statusIL.Images.SetKeyName(2, "Fail.ico.ico");
            this.lblOverallStatus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblOverallStatus.BackColor = Color.Transparent;
            this.lblOverallStatus.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblOverallStatus.Location = new Point(0x1b7, 30);
            this.lblOverallStatus.Name = "lblOverallStatus";
            this.lblOverallStatus.Size = new Size(200, 30);
            this.lblOverallStatus.TabIndex = 0;
            this.lblOverallStatus.Text = "lblOverallStatus";
            this.lblOverallStatus.TextAlign = ContentAlignment.MiddleLeft;
            this.lblConfigVal.BackColor = Color.Transparent;
            this.lblConfigVal.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblConfigVal.ForeColor = SystemColors.MenuHighlight;
            this.lblConfigVal.Location = new Point(0xa5, 0x41);
            this.lblConfigVal.Name = "lblConfigVal";
            this.lblConfigVal.Size = new Size(150, 0x13);
            this.lblConfigVal.TabIndex = 4;
            this.lblConfigVal.Text = "lblConfigVal";
            this.lblConfigVal.TextAlign = ContentAlignment.MiddleLeft;
            this.lblDateVal.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblDateVal.BackColor = Color.Transparent;
            this.lblDateVal.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblDateVal.ForeColor = SystemColors.MenuHighlight;
            this.lblDateVal.Location = new Point(0x1b7, 0x41);
            this.lblDateVal.Name = "lblDateVal";
            this.lblDateVal.Size = new Size(150, 0x13);
            this.lblDateVal.TabIndex = 1;
            this.lblDateVal.Text = "lblDateVal";
            this.lblDateVal.TextAlign = ContentAlignment.MiddleLeft;
            this.lblNameVal.BackColor = Color.Transparent;
            this.lblNameVal.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblNameVal.ForeColor = SystemColors.MenuHighlight;
            this.lblNameVal.Location = new Point(0xa5, 40);
            this.lblNameVal.Name = "lblNameVal";
            this.lblNameVal.Size = new Size(150, 0x13);
            this.lblNameVal.TabIndex = 5;
            this.lblNameVal.Text = "lblNameVal";
            this.lblNameVal.TextAlign = ContentAlignment.MiddleLeft;
            this.lblHdr.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblHdr.BackColor = Color.Transparent;
            this.lblHdr.Font = new Font("Arial", 16.2f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblHdr.Location = new Point(0, 0);
            this.lblHdr.Name = "lblHdr";
            this.lblHdr.Size = new Size(0x2b1, 0x20);
            this.lblHdr.TabIndex = 8;
            this.lblHdr.Text = "lblHdr";
            this.lblHdr.TextAlign = ContentAlignment.MiddleCenter;
            this.lblNameTxt.BackColor = Color.Transparent;
            this.lblNameTxt.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblNameTxt.Location = new Point(15, 40);
            this.lblNameTxt.Name = "lblNameTxt";
            this.lblNameTxt.Size = new Size(150, 0x13);
            this.lblNameTxt.TabIndex = 7;
            this.lblNameTxt.Text = "lblNameTxt";
            this.lblNameTxt.TextAlign = ContentAlignment.MiddleRight;
            this.lblDateTxt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblDateTxt.BackColor = Color.Transparent;
            this.lblDateTxt.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblDateTxt.Location = new Point(0x121, 0x41);
            this.lblDateTxt.Name = "lblDateTxt";
            this.lblDateTxt.Size = new Size(150, 0x13);
            this.lblDateTxt.TabIndex = 2;
            this.lblDateTxt.Text = "lblDateTxt";
            this.lblDateTxt.TextAlign = ContentAlignment.MiddleRight;
            this.UserPanel.Controls.Add(this.lblVpUnit);
            this.UserPanel.Controls.Add(this.lblTRTGCapUnit);
            this.UserPanel.Controls.Add(this.lblTRCapUnit);
            this.UserPanel.Controls.Add(this.lblUserHeader);
            this.UserPanel.Controls.Add(this.tbTGRGCap);
            this.UserPanel.Controls.Add(this.tbTRCap);
            this.UserPanel.Controls.Add(this.labelTGRGCap);
            this.UserPanel.Controls.Add(this.labelTRCap);
            this.UserPanel.Controls.Add(this.buttonRecalculate);
            this.UserPanel.Controls.Add(this.tbVp);
            this.UserPanel.Controls.Add(this.labelVp);
            this.UserPanel.Location = new Point(15, 0x2dc);
            this.UserPanel.Name = "UserPanel";
            this.UserPanel.Size = new Size(0x1d8, 0xaf);
            this.UserPanel.TabIndex = 0x20;
            this.UserPanel.Text = "UserPanel";
            this.lblVpUnit.AutoSize = true;
            this.lblVpUnit.Location = new Point(0xec, 0x24);
            this.lblVpUnit.Name = "lblVpUnit";
            this.lblVpUnit.Size = new Size(0x40, 0x11);
            this.lblVpUnit.TabIndex = 10;
            this.lblVpUnit.Text = "lblVpUnit";
            this.lblTRTGCapUnit.AutoSize = true;
            this.lblTRTGCapUnit.Location = new Point(0xec, 0x72);
            this.lblTRTGCapUnit.Name = "lblTRTGCapUnit";
            this.lblTRTGCapUnit.Size = new Size(0x6f, 0x11);
            this.lblTRTGCapUnit.TabIndex = 9;
            this.lblTRTGCapUnit.Text = "lblTRTGCapUnit";
            this.lblTRCapUnit.AutoSize = true;
            this.lblTRCapUnit.Location = new Point(0xec, 0x4b);
            this.lblTRCapUnit.Name = "lblTRCapUnit";
            this.lblTRCapUnit.Size = new Size(0x5b, 0x11);
            this.lblTRCapUnit.TabIndex = 8;
            this.lblTRCapUnit.Text = "lblTRCapUnit";
            this.lblUserHeader.AutoSize = true;
            this.lblUserHeader.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblUserHeader.Location = new Point(0x68, 3);
            this.lblUserHeader.Name = "lblUserHeader";
            this.lblUserHeader.Size = new Size(0x82, 20);
            this.lblUserHeader.TabIndex = 7;
            this.lblUserHeader.Text = "lblUserHeader";
            this.tbTGRGCap.HidePromptOnLeave = true;
            this.tbTGRGCap.Location = new Point(0xb6, 0x6f);
            this.tbTGRGCap.Name = "tbTGRGCap";
            this.tbTGRGCap.Size = new Size(0x35, 0x16);
            this.tbTGRGCap.TabIndex = 6;
            this.tbTGRGCap.Text = "tbTGRGCap";
            this.tbTRCap.HidePromptOnLeave = true;
            this.tbTRCap.Location = new Point(0xb6, 0x48);
            this.tbTRCap.Name = "tbTRCap";
            this.tbTRCap.Size = new Size(0x35, 0x16);
            this.tbTRCap.TabIndex = 5;
            this.tbTRCap.Text = "tbTRCap";
            this.labelTGRGCap.AutoSize = true;
            this.labelTGRGCap.Location = new Point(14, 0x72);
            this.labelTGRGCap.Name = "labelTGRGCap";
            this.labelTGRGCap.Size = new Size(0x68, 0x11);
            this.labelTGRGCap.TabIndex = 4;
            this.labelTGRGCap.Text = "labelTGRGCap";
            this.labelTRCap.AutoSize = true;
            this.labelTRCap.Location = new Point(14, 0x4b);
            this.labelTRCap.Name = "labelTRCap";
            this.labelTRCap.Size = new Size(0x52, 0x11);
            this.labelTRCap.TabIndex = 3;
            this.labelTRCap.Text = "labelTRCap";
            this.buttonRecalculate.BackColor = Color.Silver;
            this.buttonRecalculate.Location = new Point(0x16e, 0x88);
            this.buttonRecalculate.Name = "buttonRecalculate";
            this.buttonRecalculate.Size = new Size(0x67, 0x24);
            this.buttonRecalculate.TabIndex = 2;
            this.buttonRecalculate.Text = "buttonRecalculate";
            this.buttonRecalculate.UseVisualStyleBackColor = false;
            this.buttonRecalculate.Click += new EventHandler(this.buttonRecalculate_Click);
            this.tbVp.HidePromptOnLeave = true;
            this.tbVp.Location = new Point(0xb6, 0x21);
            this.tbVp.Name = "tbVp";
            this.tbVp.Size = new Size(0x35, 0x16);
            this.tbVp.TabIndex = 1;
            this.tbVp.Text = "tbVp";
            this.labelVp.AutoSize = true;
            this.labelVp.Location = new Point(14, 0x24);
            this.labelVp.Name = "labelVp";
            this.labelVp.Size = new Size(0x37, 0x11);
            this.labelVp.TabIndex = 0;
            this.labelVp.Text = "labelVp";
            base.AutoScaleBaseSize = new Size(6, 15);
            base.AutoScroll = true;
            this.BackColor = SystemColors.Window;
            base.ClientSize = new Size(0x41a, 0x32c);
            base.ControlBox = false;
            base.Controls.Add(this.lblOverallStatus);
            base.Controls.Add(this.lblConfigVal);
            base.Controls.Add(this.lblDateVal);
            base.Controls.Add(this.lblNameVal);
            base.Controls.Add(this.lblHdr);
            base.Controls.Add(this.lblNameTxt);
            base.Controls.Add(this.lblDateTxt);
            base.Controls.Add(this.lblConfigTxt);
            base.Controls.Add(this.lblOverallTxt);
            base.Controls.Add(this.UserPanel);
            base.Controls.Add(this.dataGridView1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "frmDATUTest";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "frmDATUTest";
            base.Load += new EventHandler(this.frmDATUTest_Load);
            base.VisibleChanged += new EventHandler(this.frmDATUTest_VisibleChanged);
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.UserPanel.ResumeLayout(false);
            this.UserPanel.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Adds the 42 display rows once and stores each index that Rows.Add returns into its
        /// field. In call order the indices run from 0 for PretestACVoltsTR to 41 for DATUComm. A
        /// second call would append another 42 rows and repoint the fields at them, leaving the
        /// first set in the grid with nothing referring to it.
        /// </summary>
        private void InitializeDataRows()
        {
            this.PretestACVoltsTR = this.dataGridView1.Rows.Add();
            this.PretestACVoltsTG = this.dataGridView1.Rows.Add();
            this.PretestACVoltsRG = this.dataGridView1.Rows.Add();
            this.PretestDCVoltsTR = this.dataGridView1.Rows.Add();
            this.PretestDCVoltsTG = this.dataGridView1.Rows.Add();
            this.PretestDCVoltsRG = this.dataGridView1.Rows.Add();
            this.PretestLoopCurrentTR = this.dataGridView1.Rows.Add();
            this.ACVoltsTR = this.dataGridView1.Rows.Add();
            this.ACVoltsTG = this.dataGridView1.Rows.Add();
            this.ACVoltsRG = this.dataGridView1.Rows.Add();
            this.DCVoltsTR = this.dataGridView1.Rows.Add();
            this.DCVoltsTG = this.dataGridView1.Rows.Add();
            this.DCVoltsRG = this.dataGridView1.Rows.Add();
            this.LoopCurrentTR = this.dataGridView1.Rows.Add();
            this.LeakageTR = this.dataGridView1.Rows.Add();
            this.LeakageTG = this.dataGridView1.Rows.Add();
            this.LeakageRG = this.dataGridView1.Rows.Add();
            this.LoopResistanceTR = this.dataGridView1.Rows.Add();
            this.GndResistanceTG = this.dataGridView1.Rows.Add();
            this.GndResistanceRG = this.dataGridView1.Rows.Add();
            this.GndResistanceSPLC = this.dataGridView1.Rows.Add();
            this.LengthTR = this.dataGridView1.Rows.Add();
            this.LengthTG = this.dataGridView1.Rows.Add();
            this.LengthRG = this.dataGridView1.Rows.Add();
            this.LengthCBAL = this.dataGridView1.Rows.Add();
            this.CircuitLoss = this.dataGridView1.Rows.Add();
            this.CircuitNoise = this.dataGridView1.Rows.Add();
            this.CircuitPI = this.dataGridView1.Rows.Add();
            this.CircuitLongBal = this.dataGridView1.Rows.Add();
            this.Soak = this.dataGridView1.Rows.Add();
            this.LoadCoil = this.dataGridView1.Rows.Add();
            this.ChannelLoss = this.dataGridView1.Rows.Add();
            this.ChannelNoise = this.dataGridView1.Rows.Add();
            this.ChannelPI = this.dataGridView1.Rows.Add();
            this.ChannelLongBal = this.dataGridView1.Rows.Add();
            this.ChannelLongConvLoss = this.dataGridView1.Rows.Add();
            this.ChannelLoss2204 = this.dataGridView1.Rows.Add();
            this.ChannelLoss404 = this.dataGridView1.Rows.Add();
            this.ChannelLoss404Dev = this.dataGridView1.Rows.Add();
            this.ChannelLoss2804 = this.dataGridView1.Rows.Add();
            this.ChannelLoss2804Dev = this.dataGridView1.Rows.Add();
            this.DATUComm = this.dataGridView1.Rows.Add();
            // Shades whole test groups in ControlLight, alternating with unshaded groups. Shaded
            // are the Pretest AC rows, Pretest loop current, the DC rows, the leakage rows, the
            // three ground-resistance rows, Circuit Loss, Circuit PI, Soak, Channel Loss, Channel
            // PI, the conversion-loss row, the 404Hz loss with its Diff row, and DATU comms. Each
            // group of pair rows, or a test with its Diff row, therefore reads as one band against
            // its neighbours.
            this.dataGridView1.Rows[this.PretestACVoltsTR].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.PretestACVoltsTG].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.PretestACVoltsRG].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.PretestLoopCurrentTR].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.DCVoltsTR].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.DCVoltsTG].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.DCVoltsRG].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.LeakageTR].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.LeakageTG].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.LeakageRG].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.GndResistanceTG].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.GndResistanceRG].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.GndResistanceSPLC].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.CircuitLoss].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.CircuitPI].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.Soak].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.ChannelLoss].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.ChannelPI].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.ChannelLongConvLoss].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.ChannelLoss404].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.ChannelLoss404Dev].DefaultCellStyle.BackColor = SystemColors.ControlLight;
            this.dataGridView1.Rows[this.DATUComm].DefaultCellStyle.BackColor = SystemColors.ControlLight;
        }

        /// <summary>
        /// Writes a float value into column 2 and a status into column 3, and leaves every other
        /// cell untouched, including Pass and Marginal. An invalid row index throws inside the try
        /// and the exception is dropped, so the row keeps what it had.
        /// </summary>
        private void FillRow(int row, float value, AutoTestState status)
        {
            try
            {
                // The F format uses the current culture's default number of decimals; with two,
                // 3.456f shows as 3.46.
                this.dataGridView1.Rows[row].Cells[2].Value = value.ToString("F");
                // The status cell is handed to StatusString so that it can recolour the cell in
                // the same step that returns the text.
                DataGridViewCell c = this.dataGridView1.Rows[row].Cells[3];
                this.dataGridView1.Rows[row].Cells[3].Value = this.StatusString(status, ref c);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Integer counterpart. F on an int still appends decimals, so 12 shows as 12.00 in a
        /// culture with two default digits.
        /// </summary>
        private void FillRow(int row, int value, AutoTestState status)
        {
            try
            {
                this.dataGridView1.Rows[row].Cells[2].Value = value.ToString("F");
                DataGridViewCell c = this.dataGridView1.Rows[row].Cells[3];
                this.dataGridView1.Rows[row].Cells[3].Value = this.StatusString(status, ref c);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// String counterpart, for values the record has already formatted; the text is stored
        /// exactly as given.
        /// </summary>
        private void FillRow(int row, string value, AutoTestState status)
        {
            try
            {
                this.dataGridView1.Rows[row].Cells[2].Value = value;
                DataGridViewCell c = this.dataGridView1.Rows[row].Cells[3];
                this.dataGridView1.Rows[row].Cells[3].Value = this.StatusString(status, ref c);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Full row fill: value, status, and the Pass and Marginal thresholds wrapped in the
        /// comparison that the DATUAnalysis names. The same switch is repeated in the other three
        /// threshold overloads. A new analysis kind must be added to all four, or those rows show
        /// the ? prefix.
        /// </summary>
        private void FillRow(int row, float value, AutoTestState status, float fPass, float fMarginal, DATUAnalysis analysis)
        {
            try
            {
                string str = "?";
                string str2 = "";
                // Prefix and suffix per analysis, with a threshold of 3.5: DATULOSS gives |≤3.50|,
                // DATUTDNF gives ≥3.50, DATUTUPF, DATUSPLC and DATULOD give ≤3.50, DATUCBAL gives
                // ≤3.50%, and DATUADNF gives |≥3.50|. Any other analysis keeps ? and no suffix,
                // giving ?3.50.
                switch (analysis)
                {
                    case DATUAnalysis.DATULOSS:
                        str = "|≤";
                        str2 = "|";
                        break;

                    case DATUAnalysis.DATUTDNF:
                        str = "≥";
                        break;

                    case DATUAnalysis.DATUTUPF:
                    case DATUAnalysis.DATUSPLC:
                    case DATUAnalysis.DATULOD:
                        str = "≤";
                        break;

                    case DATUAnalysis.DATUCBAL:
                        str = "≤";
                        str2 = "%";
                        break;

                    case DATUAnalysis.DATUADNF:
                        str = "|≥";
                        str2 = "|";
                        break;
                }
                this.dataGridView1.Rows[row].Cells[2].Value = value.ToString("F");
                DataGridViewCell c = this.dataGridView1.Rows[row].Cells[3];
                this.dataGridView1.Rows[row].Cells[3].Value = this.StatusString(status, ref c);
                // A Pass threshold exactly equal to -5000000 leaves the cell empty. Every other
                // value, 0 included, is written with the analysis prefix and suffix.
                this.dataGridView1.Rows[row].Cells[4].Value = (fPass == -5000000f) ? "" : (str + fPass.ToString("F") + str2);
                // The Marginal cell is checked on its own, so a row can show a Pass limit beside
                // an empty Marginal cell, or the reverse.
                this.dataGridView1.Rows[row].Cells[5].Value = (fMarginal == -5000000f) ? "" : (str + fMarginal.ToString("F") + str2);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Integer-value counterpart. Only the formatting of the value differs; the thresholds are
        /// still floats checked against the same -5000000 value.
        /// </summary>
        private void FillRow(int row, int value, AutoTestState status, float fPass, float fMarginal, DATUAnalysis analysis)
        {
            try
            {
                string str = "?";
                string str2 = "";
                switch (analysis)
                {
                    case DATUAnalysis.DATULOSS:
                        str = "|≤";
                        str2 = "|";
                        break;

                    case DATUAnalysis.DATUTDNF:
                        str = "≥";
                        break;

                    case DATUAnalysis.DATUTUPF:
                    case DATUAnalysis.DATUSPLC:
                    case DATUAnalysis.DATULOD:
                        str = "≤";
                        break;

                    case DATUAnalysis.DATUCBAL:
                        str = "≤";
                        str2 = "%";
                        break;

                    case DATUAnalysis.DATUADNF:
                        str = "|≥";
                        str2 = "|";
                        break;
                }
                this.dataGridView1.Rows[row].Cells[2].Value = value.ToString("F");
                DataGridViewCell c = this.dataGridView1.Rows[row].Cells[3];
                this.dataGridView1.Rows[row].Cells[3].Value = this.StatusString(status, ref c);
                this.dataGridView1.Rows[row].Cells[4].Value = (fPass == -5000000f) ? "" : (str + fPass.ToString("F") + str2);
                this.dataGridView1.Rows[row].Cells[5].Value = (fMarginal == -5000000f) ? "" : (str + fMarginal.ToString("F") + str2);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// String-value counterpart. FillDATUTestDisplay reaches it when the record supplies a
        /// preformatted value together with float thresholds.
        /// </summary>
        private void FillRow(int row, string value, AutoTestState status, float fPass, float fMarginal, DATUAnalysis analysis)
        {
            try
            {
                string str = "?";
                string str2 = "";
                switch (analysis)
                {
                    case DATUAnalysis.DATULOSS:
                        str = "|≤";
                        str2 = "|";
                        break;

                    case DATUAnalysis.DATUTDNF:
                        str = "≥";
                        break;

                    case DATUAnalysis.DATUTUPF:
                    case DATUAnalysis.DATUSPLC:
                    case DATUAnalysis.DATULOD:
                        str = "≤";
                        break;

                    case DATUAnalysis.DATUCBAL:
                        str = "≤";
                        str2 = "%";
                        break;

                    case DATUAnalysis.DATUADNF:
                        str = "|≥";
                        str2 = "|";
                        break;
                }
                this.dataGridView1.Rows[row].Cells[2].Value = value;
                DataGridViewCell c = this.dataGridView1.Rows[row].Cells[3];
                this.dataGridView1.Rows[row].Cells[3].Value = this.StatusString(status, ref c);
                this.dataGridView1.Rows[row].Cells[4].Value = (fPass == -5000000f) ? "" : (str + fPass.ToString("F") + str2);
                this.dataGridView1.Rows[row].Cells[5].Value = (fMarginal == -5000000f) ? "" : (str + fMarginal.ToString("F") + str2);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Counterpart for preformatted thresholds. Here an empty string, not -5000000, is what
        /// blanks the Pass or Marginal cell.
        /// </summary>
        private void FillRow(int row, string value, AutoTestState status, string szPass, string szMarginal, DATUAnalysis analysis)
        {
            try
            {
                string str = "?";
                string str2 = "";
                switch (analysis)
                {
                    case DATUAnalysis.DATULOSS:
                        str = "|≤";
                        str2 = "|";
                        break;

                    case DATUAnalysis.DATUTDNF:
                        str = "≥";
                        break;

                    case DATUAnalysis.DATUTUPF:
                    case DATUAnalysis.DATUSPLC:
                    case DATUAnalysis.DATULOD:
                        str = "≤";
                        break;

                    case DATUAnalysis.DATUCBAL:
                        str = "≤";
                        str2 = "%";
                        break;

                    case DATUAnalysis.DATUADNF:
                        str = "|≥";
                        str2 = "|";
                        break;
                }
                this.dataGridView1.Rows[row].Cells[2].Value = value;
                DataGridViewCell c = this.dataGridView1.Rows[row].Cells[3];
                this.dataGridView1.Rows[row].Cells[3].Value = this.StatusString(status, ref c);
                // Only an exact empty string blanks the cell. A null threshold concatenates as
                // nothing, so under DATULOSS it would show just |≤|.
                this.dataGridView1.Rows[row].Cells[4].Value = (szPass == "") ? "" : (str + szPass + str2);
                this.dataGridView1.Rows[row].Cells[5].Value = (szMarginal == "") ? "" : (str + szMarginal + str2);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps a test state to its display word and colours the given cell: passed is green,
        /// failed is red, marginal is orange. Any other state, such as TestNotPerformed, returns an
        /// empty string and leaves the cell's existing fore colour as it was.
        /// </summary>
        private string StatusString(AutoTestState status, ref DataGridViewCell c)
        {
            if (status == AutoTestState.TestPassed)
            {
                c.Style.ForeColor = Color.Green;
                return this.passText;
            }
            if (status == AutoTestState.TestFailed)
            {
                c.Style.ForeColor = Color.Red;
                return this.failText;
            }
            if (status == AutoTestState.TestMarginal)
            {
                c.Style.ForeColor = Color.Orange;
                return this.marginalText;
            }
            return "";
        }

        /// <summary>
        /// Same mapping for the printed table, but it sets a Color variable instead of a cell
        /// style. FillGrid passes rowColor[3], and DrawDataRow then draws the status text in that
        /// colour. Other states return an empty string and leave the colour unchanged.
        /// </summary>
        private string StatusString(AutoTestState status, ref Color c)
        {
            if (status == AutoTestState.TestPassed)
            {
                c = Color.Green;
                return this.passText;
            }
            if (status == AutoTestState.TestFailed)
            {
                c = Color.Red;
                return this.failText;
            }
            if (status == AutoTestState.TestMarginal)
            {
                c = Color.Orange;
                return this.marginalText;
            }
            return "";
        }

        /// <summary>
        /// The record on display, or null before any record has been populated. Its capacitances
        /// and Vp may already have been changed by CalculateGraphAndLength.
        /// </summary>
        public DATUTestRecord CurrentRecord
        {
            get
            {
                return this.curRecord;
            }
        }

        /// <summary>
        /// Copies curRecord into every grid row, the header labels and the overall status, and does
        /// nothing when no record is set. A group's lead row goes through a six-argument FillRow
        /// with thresholds. Companion rows such as TG and RG use the three-argument overloads,
        /// which leave their Pass and Marginal cells as they were.
        /// </summary>
        public void FillDATUTestDisplay()
        {
            if (this.curRecord != null)
            {
                // Vp is reset from F1VPROP on every fill and clamped to the range 0.1 to 0.99: 1.2
                // becomes 0.99, 0.05 becomes 0.1, and 0.66 stays. A Vp entered through Recalculate
                // therefore lasts only until the next fill. The capacitances entered there are not
                // reset here and persist.
                this.curRecord.Vp = this.curRecord.F1VPROP;
                if (this.curRecord.Vp < 0.1)
                {
                    this.curRecord.Vp = 0.1;
                }
                if (this.curRecord.Vp > 0.99)
                {
                    this.curRecord.Vp = 0.99;
                }
                // The input boxes are seeded from the record. The CalculateGraphAndLength call
                // that usually follows then parses these values back rather than older text.
                this.tbVp.Text = SidekickDesktopSettings.DisplayVp(this.curRecord.Vp);
                this.tbTRCap.Text = this.curRecord.TRCapacitance.ToString();
                this.tbTGRGCap.Text = this.curRecord.TGRGCapacitance.ToString();
                // The Pretest AC row passes PretestACVoltsPass as both Pass and Marginal, so both
                // columns show the same DATUTUPF limit. The Pretest DC row does the same with
                // PretestDCVoltsPass and a fixed DATUADNF.
                this.FillRow(this.PretestACVoltsTR, this.curRecord.GetValueString(this.curRecord.PretestACVoltsTRValue), this.curRecord.PretestACVoltsTRState, this.curRecord.PretestACVoltsPass, this.curRecord.PretestACVoltsPass, DATUAnalysis.DATUTUPF);
                // TG and RG rows carry only a value and a status; the group's limits appear only
                // on its TR row.
                this.FillRow(this.PretestACVoltsTG, this.curRecord.GetValueString(this.curRecord.PretestACVoltsTGValue), this.curRecord.PretestACVoltsTGState);
                this.FillRow(this.PretestACVoltsRG, this.curRecord.GetValueString(this.curRecord.PretestACVoltsRGValue), this.curRecord.PretestACVoltsRGState);
                this.FillRow(this.PretestDCVoltsTR, this.curRecord.GetValueString(this.curRecord.PretestDCVoltsTRValue), this.curRecord.PretestDCVoltsTRState, this.curRecord.PretestDCVoltsPass, this.curRecord.PretestDCVoltsPass, DATUAnalysis.DATUADNF);
                this.FillRow(this.PretestDCVoltsTG, this.curRecord.GetValueString(this.curRecord.PretestDCVoltsTGValue), this.curRecord.PretestDCVoltsTGState);
                this.FillRow(this.PretestDCVoltsRG, this.curRecord.GetValueString(this.curRecord.PretestDCVoltsRGValue), this.curRecord.PretestDCVoltsRGState);
                this.FillRow(this.PretestLoopCurrentTR, this.curRecord.GetValueString(this.curRecord.PretestLoopCurrentTRValue), this.curRecord.PretestLoopCurrentTRState, this.curRecord.PretestLoopCurrentPassTR, this.curRecord.PretestLoopCurrentMarginalTR, DATUAnalysis.DATUADNF);
                this.FillRow(this.ACVoltsTR, this.curRecord.GetValueString(this.curRecord.ACVoltsTRValue), this.curRecord.ACVoltsTRState, this.curRecord.ACVoltsPass, this.curRecord.ACVoltsMarginal, this.curRecord.ACVoltsAnalysis);
                this.FillRow(this.ACVoltsTG, this.curRecord.GetValueString(this.curRecord.ACVoltsTGValue), this.curRecord.ACVoltsTGState);
                this.FillRow(this.ACVoltsRG, this.curRecord.GetValueString(this.curRecord.ACVoltsRGValue), this.curRecord.ACVoltsRGState);
                this.FillRow(this.DCVoltsTR, this.curRecord.GetValueString(this.curRecord.DCVoltsTRValue), this.curRecord.DCVoltsTRState, this.curRecord.DCVoltsPass, this.curRecord.DCVoltsMarginal, this.curRecord.DCVoltsAnalysis);
                this.FillRow(this.DCVoltsTG, this.curRecord.GetValueString(this.curRecord.DCVoltsTGValue), this.curRecord.DCVoltsTGState);
                this.FillRow(this.DCVoltsRG, this.curRecord.GetValueString(this.curRecord.DCVoltsRGValue), this.curRecord.DCVoltsRGState);
                this.FillRow(this.LoopCurrentTR, this.curRecord.GetValueString(this.curRecord.LoopCurrentTRValue), this.curRecord.LoopCurrentTRState, this.curRecord.LoopCurrentPass, this.curRecord.LoopCurrentMarginal, this.curRecord.LoopCurrentAnalysis);
                // The leakage value and both of its limits are passed through GetLeakage before
                // display, instead of GetValueString.
                this.FillRow(this.LeakageTR, this.curRecord.GetLeakage(this.curRecord.LeakageTRNormalValue, false), this.curRecord.LeakageTRNormalState, this.curRecord.GetLeakage(this.curRecord.LeakagePass, false), this.curRecord.GetLeakage(this.curRecord.LeakageMarginal, false), this.curRecord.LeakageAnalysis);
                this.FillRow(this.LeakageTG, this.curRecord.GetLeakage(this.curRecord.LeakageTGNormalValue, false), this.curRecord.LeakageTGNormalState);
                this.FillRow(this.LeakageRG, this.curRecord.GetLeakage(this.curRecord.LeakageRGNormalValue, false), this.curRecord.LeakageRGNormalState);
                this.FillRow(this.LoopResistanceTR, this.curRecord.GetValueString(this.curRecord.LoopResistanceTRValue), this.curRecord.LoopResistanceTRState, this.curRecord.LoopResistancePass, this.curRecord.LoopResistanceMarginal, this.curRecord.LoopResistanceAnalysis);
                // Under DATUSPLC the ground rows swap roles. TG and RG show bare values with
                // TestNotPerformed, which writes an empty status, and the Diff row carries the
                // state and the SPLC limits. Otherwise the TG row carries GndResistancePass and
                // GndResistanceMarginal, and Diff shows only its value.
                if (this.curRecord.GndResistanceAnalysis == DATUAnalysis.DATUSPLC)
                {
                    this.FillRow(this.GndResistanceTG, this.curRecord.GetResistance(this.curRecord.GndResistanceTGValue, false), AutoTestState.TestNotPerformed);
                    this.FillRow(this.GndResistanceRG, this.curRecord.GetResistance(this.curRecord.GndResistanceRGValue, false), AutoTestState.TestNotPerformed);
                    this.FillRow(this.GndResistanceSPLC, this.curRecord.GetResistance(this.curRecord.GndResistanceSPLCValue, false), this.curRecord.GndResistanceSPLCState, this.curRecord.GetResistance(this.curRecord.GndResistanceSPLCPass, false), this.curRecord.GetResistance(this.curRecord.GndResistanceSPLCMarginal, false), this.curRecord.GndResistanceAnalysis);
                }
                else
                {
                    this.FillRow(this.GndResistanceTG, this.curRecord.GetResistance(this.curRecord.GndResistanceTGValue, false), this.curRecord.GndResistanceTGState, this.curRecord.GetResistance(this.curRecord.GndResistancePass, false), this.curRecord.GetResistance(this.curRecord.GndResistanceMarginal, false), this.curRecord.GndResistanceAnalysis);
                    this.FillRow(this.GndResistanceRG, this.curRecord.GetResistance(this.curRecord.GndResistanceRGValue, false), this.curRecord.GndResistanceRGState);
                    this.FillRow(this.GndResistanceSPLC, this.curRecord.GetResistance(this.curRecord.GndResistanceSPLCValue, false), AutoTestState.TestNotPerformed);
                }
                // The length rows swap roles the same way. Under DATUCBAL the balance row carries
                // its own state and limits, and the TR, TG and RG lengths show bare values.
                // Otherwise the TR row carries LengthPass, LengthMarginal and LengthAnalysis, and
                // the balance row shows only its value.
                if (this.curRecord.LengthAnalysis == DATUAnalysis.DATUCBAL)
                {
                    this.FillRow(this.LengthTR, this.curRecord.GetValueString(this.curRecord.LengthTRValue), AutoTestState.TestNotPerformed);
                    this.FillRow(this.LengthTG, this.curRecord.GetValueString(this.curRecord.LengthTGValue), AutoTestState.TestNotPerformed);
                    this.FillRow(this.LengthRG, this.curRecord.GetValueString(this.curRecord.LengthRGValue), AutoTestState.TestNotPerformed);
                    this.FillRow(this.LengthCBAL, this.curRecord.GetValueString(this.curRecord.LengthCBALValue), this.curRecord.LengthCBALState, this.curRecord.LengthCBALPass, this.curRecord.LengthCBALMarginal, this.curRecord.LengthCBALAnalysis);
                }
                else
                {
                    this.FillRow(this.LengthTR, this.curRecord.GetValueString(this.curRecord.LengthTRValue), this.curRecord.LengthTRState, this.curRecord.LengthPass, this.curRecord.LengthMarginal, this.curRecord.LengthAnalysis);
                    this.FillRow(this.LengthTG, this.curRecord.GetValueString(this.curRecord.LengthTGValue), this.curRecord.LengthTGState);
                    this.FillRow(this.LengthRG, this.curRecord.GetValueString(this.curRecord.LengthRGValue), this.curRecord.LengthRGState);
                    this.FillRow(this.LengthCBAL, this.curRecord.GetValueString(this.curRecord.LengthCBALValue), AutoTestState.TestNotPerformed);
                }
                // On screen the circuit tests run Loss, Noise, PI, LongBal, following the row
                // order set in InitializeDataRows rather than the printed order.
                this.FillRow(this.CircuitLoss, this.curRecord.GetValueString(this.curRecord.CircuitLossValue), this.curRecord.CircuitLossState, this.curRecord.CircuitLossPass, this.curRecord.CircuitLossMarginal, this.curRecord.CircuitLossAnalysis);
                this.FillRow(this.CircuitNoise, this.curRecord.GetValueString(this.curRecord.CircuitNoiseValue), this.curRecord.CircuitNoiseState, this.curRecord.CircuitNoisePass, this.curRecord.CircuitNoiseMarginal, this.curRecord.CircuitNoiseAnalysis);
                this.FillRow(this.CircuitPI, this.curRecord.GetValueString(this.curRecord.CircuitPIValue), this.curRecord.CircuitPIState, this.curRecord.CircuitPIPass, this.curRecord.CircuitPIMarginal, this.curRecord.CircuitPIAnalysis);
                this.FillRow(this.CircuitLongBal, this.curRecord.GetValueString(this.curRecord.CircuitLongBalValue), this.curRecord.CircuitLongBalState, this.curRecord.CircuitLongBalPass, this.curRecord.CircuitLongBalMarginal, this.curRecord.CircuitLongBalAnalysis);
                this.FillRow(this.Soak, this.curRecord.GetValueString(this.curRecord.SoakValue), this.curRecord.SoakState, this.curRecord.SoakPass, this.curRecord.SoakMarginal, this.curRecord.SoakAnalysis);
                this.FillRow(this.LoadCoil, this.curRecord.GetValueString(this.curRecord.LoadCoilValue), this.curRecord.LoadCoilState, this.curRecord.LoadCoilPass, this.curRecord.LoadCoilMarginal, this.curRecord.LoadCoilAnalysis);
                this.FillRow(this.ChannelLoss, this.curRecord.GetValueString(this.curRecord.ChannelLossValue), this.curRecord.ChannelLossState, this.curRecord.ChannelLossPass, this.curRecord.ChannelLossMarginal, this.curRecord.ChannelLossAnalysis);
                this.FillRow(this.ChannelNoise, this.curRecord.GetValueString(this.curRecord.ChannelNoiseValue), this.curRecord.ChannelNoiseState, this.curRecord.ChannelNoisePass, this.curRecord.ChannelNoiseMarginal, this.curRecord.ChannelNoiseAnalysis);
                this.FillRow(this.ChannelPI, this.curRecord.GetValueString(this.curRecord.ChannelPIValue), this.curRecord.ChannelPIState, this.curRecord.ChannelPIPass, this.curRecord.ChannelPIMarginal, this.curRecord.ChannelPIAnalysis);
                this.FillRow(this.ChannelLongBal, this.curRecord.GetValueString(this.curRecord.ChannelLongBalValue), this.curRecord.ChannelLongBalState, this.curRecord.ChannelLongBalPass, this.curRecord.ChannelLongBalMarginal, this.curRecord.ChannelLongBalAnalysis);
                this.FillRow(this.ChannelLongConvLoss, this.curRecord.GetValueString(this.curRecord.ChannelLongConvLossValue), this.curRecord.ChannelLongConvLossState, this.curRecord.ChannelLongConvLossPass, this.curRecord.ChannelLongConvLossMarginal, this.curRecord.ChannelLongConvLossAnalysis);
                this.FillRow(this.ChannelLoss2204, this.curRecord.GetValueString(this.curRecord.ChannelLoss2204Value), this.curRecord.ChannelLoss2204State, this.curRecord.ChannelLoss2204Pass, this.curRecord.ChannelLoss2204Marginal, this.curRecord.ChannelLoss2204Analysis);
                this.FillRow(this.ChannelLoss404, this.curRecord.GetValueString(this.curRecord.ChannelLoss404Value), this.curRecord.ChannelLoss404State, this.curRecord.ChannelLoss404Pass, this.curRecord.ChannelLoss404Marginal, this.curRecord.ChannelLoss404Analysis);
                // The 404Hz and 2804Hz deviation rows show only a value; TestNotPerformed gives
                // them an empty status.
                this.FillRow(this.ChannelLoss404Dev, this.curRecord.GetValueString(this.curRecord.ChannelLoss404Deviation), AutoTestState.TestNotPerformed);
                this.FillRow(this.ChannelLoss2804, this.curRecord.GetValueString(this.curRecord.ChannelLoss2804Value), this.curRecord.ChannelLoss2804State, this.curRecord.ChannelLoss2804Pass, this.curRecord.ChannelLoss2804Marginal, this.curRecord.ChannelLoss2804Analysis);
                this.FillRow(this.ChannelLoss2804Dev, this.curRecord.GetValueString(this.curRecord.ChannelLoss2804Deviation), AutoTestState.TestNotPerformed);
                this.FillRow(this.DATUComm, this.curRecord.GetValueString(this.curRecord.DATUCommValue), this.curRecord.DATUCommState);
                this.lblConfigVal.Text = this.curRecord.ScriptName;
                this.lblNameVal.Text = this.curRecord.TestId;
                // The date and the time use the current culture's short formats, joined by a
                // single space.
                this.lblDateVal.Text = this.curRecord.TestDate.ToShortDateString() + " " + this.curRecord.TestDate.ToShortTimeString();
                // The overall label shows only the pass or fail word, chosen by a boolean; there
                // is no marginal overall state.
                if (this.curRecord.OverallTestStatus)
                {
                    this.lblOverallStatus.Text = this.passText;
                    this.lblOverallStatus.ForeColor = Color.Green;
                }
                else
                {
                    this.lblOverallStatus.Text = this.failText;
                    this.lblOverallStatus.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Entry point for loading a record. Null clears the value and status cells; anything else
        /// becomes curRecord and is displayed. The texts load first because the fill uses them. The
        /// length recalculation runs last, so the length rows end up with values derived from the
        /// input boxes the fill has just seeded.
        /// </summary>
        public void PopulateDATUTest(ref DATUTestRecord record)
        {
            if (record == null)
            {
                this.Clear();
            }
            else
            {
                this.InitializeStrings();
                this.curRecord = new DATUTestRecord();
                this.curRecord = record;
                this.FillDATUTestDisplay();
                this.CalculateGraphAndLength();
            }
        }

        /// <summary>
        /// Blanks only the value and status cells of a row. The test name, pair label, Pass and
        /// Marginal cells stay.
        /// </summary>
        private void ClearRow(int row)
        {
            this.dataGridView1.Rows[row].Cells[2].Value = "";
            this.dataGridView1.Rows[row].Cells[3].Value = "";
        }

        /// <summary>
        /// Clears the values of every row but keeps curRecord. The next VisibleChanged therefore
        /// refills the grid from the record loaded before.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                this.ClearRow(i);
            }
        }

        /// <summary>
        /// Asks for printer settings and prints one job with them. Any dialog result other than
        /// Cancel, such as OK, proceeds. Any exception raised while building or printing the
        /// document is caught and dropped, so the call returns without a message.
        /// </summary>
        public void PrintDATUTestRecord(ref PrintDialog prnDlg)
        {
            if (prnDlg.ShowDialog(this) != DialogResult.Cancel)
            {
                try
                {
                    PrintDocument document = new PrintDocument();
                    document.PrinterSettings = prnDlg.PrinterSettings;
                    // A fresh PrintDocument is created on each call, so the page handler is
                    // attached exactly once per job.
                    document.PrintPage += new PrintPageEventHandler(this.Sidekick_PrintDATUTest);
                    document.Print();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Lays out page 1. DrawHeader fills and frames the margin bounds, DrawSummary draws below
        /// the title, and DrawDataGrid fills from the summary's separator line down to the bottom
        /// margin. Only page 1 draws anything, and it always ends the job.
        /// </summary>
        private void Sidekick_PrintDATUTest(object sender, PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Rectangle bounds = ev.MarginBounds;
            int pos = 0;
            switch (this.printPage)
            {
                case 1:
                    this.DrawHeader(g, bounds);
                    this.DrawSummary(g, bounds, ref pos);
                    this.DrawDataGrid(g, bounds, pos);
                    ev.HasMorePages = false;
                    break;
            }
            // After the last page, the counter returns to 1 and the event's page settings are set
            // to portrait.
            if (ev.HasMorePages)
            {
                this.printPage++;
            }
            else
            {
                this.printPage = 1;
                ev.PageSettings.Landscape = false;
            }
        }

        /// <summary>
        /// Draws the same header, summary and table into an in-memory bitmap and saves it to
        /// fileName. Width and height start at 0, so the padding branches are skipped, and the
        /// image is always 700 by 800 with the table rectangle of the same size. There is no catch
        /// here, so drawing or saving errors reach the caller.
        /// </summary>
        public void SaveAsBitmap(string fileName)
        {
            int width = 0;
            if (width > 0)
            {
                width += 50;
            }
            width += 0x2bc;
            int height = 0;
            if (height > 0)
            {
                height += 200;
            }
            if (height < 800)
            {
                height = 800;
            }
            Rectangle r = new Rectangle(0, 0, width, height);
            Rectangle rect2 = new Rectangle(0, 0, 700, height);
            Bitmap image = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(image);
            // pos receives the separator's y from DrawSummary and becomes the top of the table.
            int pos = 0;
            this.DrawHeader(g, r);
            this.DrawSummary(g, r, ref pos);
            this.DrawDataGrid(g, rect2, pos);
            image.Save(fileName);
        }

        /// <summary>
        /// Draws a one-character watermark in the symbol font near the middle of r, using the
        /// largest size from a fixed list that passes the fit test.
        /// </summary>
        private void DrawWatermarkText(Graphics g, Rectangle r)
        {
            string s = "Ö";
            int[] numArray = new int[] { 0x140, 0x48, 0x30, 20, 0x10, 12, 10 };
            Font font = null;
            int i;
            SizeF ef = new SizeF();
            // Tries 320, 72, 48, 20, 16, 12 and 10 points in turn. It stops at the first size
            // whose measured width, truncated to ushort, is less than r.Height. If none passes,
            // the 10-point font and its measured size from the last try are used.
            for (i = 0; i < 7; i++)
            {
                font = new Font("symbol", (float)numArray[i], FontStyle.Bold);
                ef = g.MeasureString(s, font);
                if (((ushort)ef.Width) < ((ushort)r.Height))
                {
                    break;
                }
            }
            // Top-left point of a box of the measured size centred on r.
            PointF p = new PointF();
            p.X = (r.Left + (r.Width / 2)) - (ef.Width / 2f);
            p.Y = (r.Top + (r.Height / 2)) - (ef.Height / 2f);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            // Draws a half-transparent black pass (alpha 128), then a mostly opaque white pass
            // (alpha 218) at the same point, so the white lies over most of the black.
            SolidBrush brush = new SolidBrush(Color.FromArgb(0x80, 0, 0, 0));
            g.DrawString(s, font, brush, p, format);
            SolidBrush brush2 = new SolidBrush(Color.FromArgb(0xda, 0xff, 0xff, 0xff));
            g.DrawString(s, font, brush2, p, format);
        }

        /// <summary>
        /// Draws an embedded resource image over the page at 30 percent of its own opacity,
        /// slightly left of centre.
        /// </summary>
        private void DrawWaterMarkImage(Graphics g, Rectangle r)
        {
            ImageAttributes attributes = new ImageAttributes();
            float[][] newColorMatrix = new float[5][];
            float[] numArray = new float[5];
            numArray[0] = 1f;
            newColorMatrix[0] = numArray;
            float[] numArray2 = new float[5];
            numArray2[1] = 1f;
            newColorMatrix[1] = numArray2;
            float[] numArray3 = new float[5];
            numArray3[2] = 1f;
            newColorMatrix[2] = numArray3;
            float[] numArray4 = new float[5];
            // The matrix is the identity except for an alpha scale of 0.3. Colours are unchanged
            // and each pixel's alpha is multiplied, so a fully opaque 255 becomes about 76.
            numArray4[3] = 0.3f;
            newColorMatrix[3] = numArray4;
            float[] numArray5 = new float[5];
            numArray5[4] = 1f;
            newColorMatrix[4] = numArray5;
            ColorMatrix colorMatrix = new ColorMatrix(newColorMatrix);
            attributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            Image img = FentaTra.Properties.Resources.Milalio_Com;
            int width = img.Width;
            int height = img.Height;
            Point point = new Point();
            // The image is centred on r and then shifted 50 pixels left. For r spanning 0 to 700
            // and a 200-wide image, X is 350 − 100 − 50 = 200.
            point.X = (r.Left + (r.Width / 2)) - (img.Width / 2) - 50;
            point.Y = (r.Top + (r.Height / 2)) - (img.Height / 2);
            g.DrawImage(img, new Rectangle(point.X, point.Y, width, height), 0, 0, width, height, GraphicsUnit.Pixel, attributes);
        }

        /// <summary>
        /// Clears the whole rectangle to white, frames it, writes the title and lays the faded
        /// image on top. It must run before DrawSummary and DrawDataGrid, because its white fill
        /// would cover anything drawn earlier.
        /// </summary>
        private void DrawHeader(Graphics g, Rectangle r)
        {
            using (Pen pen = new Pen(Brushes.Black))
            {
                g.FillRectangle(Brushes.White, r);
                Size size = r.Size;
                // DrawRectangle with a one-pixel pen covers width+1 by height+1 pixels. Shrinking
                // the size by one keeps the right and bottom edges inside r.
                size.Width--;
                size.Height--;
                Rectangle rect = new Rectangle(r.Location, size);
                g.DrawRectangle(pen, rect);
            }
            using (Font font = new Font("Arial", 16f, FontStyle.Underline))
            {
                string s = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_AUTOTEST_RESULT");
                SizeF ef = g.MeasureString(s, font);
                PointF f = new PointF();
                // Centres the title using the integer half-width of r. For r 700 wide and a title
                // 300 wide, X is r.Left + 350 − 150, and the title sits 5 units below the top.
                f.X = (r.Left + (r.Width / 2)) - (ef.Width / 2f);
                f.Y = r.Top + 5;
                g.DrawString(s, font, Brushes.Red, f);
            }
            // Drawn after the title, so the faded image lies over it. The summary and table text
            // drawn later lie over the image.
            this.DrawWaterMarkImage(g, r);
        }

        /// <summary>
        /// Draws four lines of label and value pairs and a separator line. SummaryHeight receives
        /// the separator's absolute y, which callers pass to DrawDataGrid as the table's top.
        /// Labels come from StringManager and values straight from curRecord.
        /// </summary>
        private void DrawSummary(Graphics g, Rectangle r, ref int SummaryHeight)
        {
            using (Font font = new Font("Arial", 10f, FontStyle.Regular))
            {
                SolidBrush brush = new SolidBrush(Color.Black);
                SolidBrush brush2 = new SolidBrush(Color.Navy);
                // Column anchors are computed from r.Width alone, in integer quarters, without
                // adding r.Left. Labels are right-aligned to num or num3 and values start 2 units
                // after. For a width of 700, labels end at 174 and 524 and values start at 176 and
                // 526.
                float num = (r.Width / 4) - 1;
                float x = num + 2f;
                float num3 = ((r.Width / 4) * 3) - 1;
                float num4 = num3 + 2f;
                string str = StringManager.GetStringWithColon("IDS_NAME");
                SizeF ef = g.MeasureString(str, font);
                PointF p = new PointF();
                p.X = num - (ef.Width + 0);
                // The four lines sit at r.Top + 45, 65, 85 and 105. Name and overall status share
                // the first line, configuration and date the second, Vp the third, and the two
                // capacitances the fourth.
                p.Y = r.Top + 45;
                g.DrawString(str, font, brush, p);
                str = this.curRecord.TestId;
                ef = g.MeasureString(str, font);
                p.X = x;
                g.DrawString(str, font, brush2, p);
                str = StringManager.GetStringWithColon("IDS_SD_OVERALL_STATUS");
                ef = g.MeasureString(str, font);
                p.X = num3 - ef.Width;
                g.DrawString(str, font, brush, p);
                str = this.curRecord.OverallStatusText();
                using (Font font2 = new Font("Arial", 12f, FontStyle.Bold))
                {
                    ef = g.MeasureString(str, font2);
                    p.X = num4;
                    // The overall status uses a larger bold font, green when OverallTestStatus is
                    // true and red otherwise.
                    if (this.curRecord.OverallTestStatus)
                    {
                        g.DrawString(str, font2, Brushes.Green, p);
                    }
                    else
                    {
                        g.DrawString(str, font2, Brushes.Red, p);
                    }
                }
                str = StringManager.GetStringWithColon("IDS_CONFIG");
                ef = g.MeasureString(str, font);
                p.X = num - ef.Width;
                p.Y = r.Top + 0x41;
                g.DrawString(str, font, brush, p);
                str = this.curRecord.ScriptName;
                ef = g.MeasureString(str, font);
                p.X = x;
                g.DrawString(str, font, brush2, p);
                str = StringManager.GetStringWithColon("IDS_SD_TESTDATE");
                ef = g.MeasureString(str, font);
                p.X = num3 - ef.Width;
                g.DrawString(str, font, brush, p);
                str = this.curRecord.TestDate.ToShortDateString() + " " + this.curRecord.TestDate.ToShortTimeString();
                ef = g.MeasureString(str, font);
                p.X = num4;
                g.DrawString(str, font, brush2, p);
                str = StringManager.GetStringWithColon("IDS_VP");
                ef = g.MeasureString(str, font);
                p.X = num - ef.Width;
                p.Y = r.Top + 0x55;
                g.DrawString(str, font, brush, p);
                str = SidekickDesktopSettings.DisplayVp(this.curRecord.Vp);
                ef = g.MeasureString(str, font);
                p.X = x;
                g.DrawString(str, font, brush2, p);
                str = StringManager.GetString("IDS_CAPACITANCE") + ": " + StringManager.GetTelcoPairStr("IDS_TR") + ": ";
                ef = g.MeasureString(str, font);
                p.X = num - ef.Width;
                p.Y = r.Top + 0x69;
                g.DrawString(str, font, brush, p);
                str = this.curRecord.TRCapacitance.ToString() + " " + StringManager.GetCapacitanceUnit();
                ef = g.MeasureString(str, font);
                p.X = x;
                g.DrawString(str, font, brush2, p);
                str = StringManager.GetString("IDS_TG") + "/" + StringManager.GetTelcoPairStr("IDS_RG") + ": ";
                ef = g.MeasureString(str, font);
                p.X = num3 - ef.Width;
                g.DrawString(str, font, brush, p);
                str = this.curRecord.TGRGCapacitance.ToString() + " " + StringManager.GetCapacitanceUnit();
                ef = g.MeasureString(str, font);
                p.X = num4;
                g.DrawString(str, font, brush2, p);
                Point point = new Point();
                Point point2 = new Point();
                point.X = r.Left;
                // The separator goes 5 units below the last line, using the height measured for
                // the TG/RG capacitance value. With text 16 high, it lies at r.Top + 126.
                point.Y = point2.Y = (int)(p.Y + ef.Height + 5f);
                point2.X = r.Right;
                using (Pen pen = new Pen(Brushes.Black))
                {
                    g.DrawLine(pen, point, point2);
                }
                // This is an absolute y, not a height measured from r.Top.
                SummaryHeight = point.Y;
            }
        }

        /// <summary>
        /// Draws the table's ruling from pos down to the bottom of rPlot, then fills the cells. The
        /// area is split into 44 equal bands, and yPos records the top of each band so that
        /// FillGrid can place rows without recomputing.
        /// </summary>
        private void DrawDataGrid(Graphics g, Rectangle rPlot, int pos)
        {
            Rectangle r = new Rectangle();
            r.X = rPlot.X;
            r.Y = pos;
            r.Width = rPlot.Width;
            r.Height = rPlot.Bottom - pos;
            // One entry per band top, 0 through 43.
            float[] yPos = new float[0x2c];
            using (Pen pen = new Pen(Brushes.LightGray))
            {
                PointF p = new PointF();
                PointF tf2 = new PointF();
                p.X = r.Left + 1;
                tf2.X = r.Right - 1;
                // Band height is the area height divided by 44. With pos 140 and a bottom of 800,
                // each band is 15 high, yPos[5] is 215, and yPos[43] is 785, which leaves the band
                // from 785 to 800 empty.
                float num = ((float)r.Height) / ((float)44f);
                yPos[0] = p.Y = tf2.Y = r.Top;
                for (int i = 1; i < 0x2c; i++)
                {
                    yPos[i] = p.Y = tf2.Y = r.Top + (i * num);
                    // The line under the header band is black; the other 42 row lines are light
                    // grey.
                    if (i == 1)
                    {
                        using (Pen pen2 = new Pen(Brushes.Black))
                        {
                            g.DrawLine(pen2, p, tf2);
                        }
                    }
                    else
                    {
                        g.DrawLine(pen, p, tf2);
                    }
                }
                p.Y = r.Top + 1;
                tf2.Y = r.Bottom - 1;
                tf2.X = p.X = r.Right;
                // Column dividers are drawn leftward from the right edge, stepping by colWidth[5]
                // down to colWidth[1]. colWidth[0] is never used here, so no line is drawn at the
                // table's left edge.
                for (int j = this.colWidth.Length - 1; j > 0; j--)
                {
                    tf2.X -= this.colWidth[j];
                    p.X -= this.colWidth[j];
                    g.DrawLine(pen, p, tf2);
                }
                this.FillGrid(g, r, yPos);
            }
        }

        /// <summary>
        /// Writes the header and the 42 data rows into the bands in a fixed order, coded separately
        /// from the screen grid. Each row's values come straight from curRecord. DrawDataRow is
        /// called with the band's bottom first and its top second.
        /// </summary>
        private void FillGrid(Graphics g, Rectangle r, float[] yPos)
        {
            // One six-entry buffer is reused for every row, so each row must set all six entries
            // or it inherits the previous row's text.
            string[] rowData = new string[] { "", "", "", "", "", "" };
            rowData[0] = StringManager.GetString("IDS_TEST_TYPE");
            // Test Pair and Value are fixed English; the other headings come from StringManager.
            rowData[1] = "Test Pair";
            rowData[2] = "Value";
            rowData[3] = StringManager.GetString("IDS_HDR_STATUS");
            // Resets the status colour so the header's Status heading is black, not the colour
            // left by the previous print.
            this.rowColor[3] = Color.Black;
            rowData[4] = StringManager.GetString("IDS_SCRIPT_PASS");
            rowData[5] = StringManager.GetString("IDS_MARGINAL");
            this.DrawDataRow(g, r, yPos[1], yPos[0], rowData);
            rowData[0] = "Pretest " + StringManager.GetString("IDS_SCRIPT_ACVOLTS");
            rowData[1] = StringManager.GetTelcoPairStr("IDS_TR");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.PretestACVoltsTRValue);
            // StatusString writes the row's colour into rowColor[3], which DrawDataRow then uses
            // for the status text. An empty status leaves the previous colour in place but draws
            // no text.
            rowData[3] = this.StatusString(this.curRecord.PretestACVoltsTRState, ref this.rowColor[3]);
            // Pretest rows pass a fixed analysis rather than one stored on the record: DATUTUPF
            // here, DATUADNF for the DC and loop current rows. The printed Pretest AC Marginal
            // cell stays empty.
            rowData[4] = this.curRecord.GetValueString(this.curRecord.PretestACVoltsPass, DATUAnalysis.DATUTUPF);
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[2], yPos[1], rowData);
            rowData[0] = "";
            rowData[1] = StringManager.GetTelcoPairStr("IDS_TG");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.PretestACVoltsTGValue);
            rowData[3] = this.StatusString(this.curRecord.PretestACVoltsTGState, ref this.rowColor[3]);
            rowData[4] = "";
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[3], yPos[2], rowData);
            rowData[0] = "";
            rowData[1] = StringManager.GetTelcoPairStr("IDS_RG");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.PretestACVoltsRGValue);
            rowData[3] = this.StatusString(this.curRecord.PretestACVoltsRGState, ref this.rowColor[3]);
            rowData[4] = "";
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[4], yPos[3], rowData);
            rowData[0] = "Pretest " + StringManager.GetString("IDS_SCRIPT_DCVOLTS");
            rowData[1] = StringManager.GetTelcoPairStr("IDS_TR");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.PretestDCVoltsTRValue);
            rowData[3] = this.StatusString(this.curRecord.PretestDCVoltsTRState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.PretestDCVoltsPass, DATUAnalysis.DATUADNF);
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[5], yPos[4], rowData);
            rowData[0] = "";
            rowData[1] = StringManager.GetTelcoPairStr("IDS_TG");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.PretestDCVoltsTGValue);
            rowData[3] = this.StatusString(this.curRecord.PretestDCVoltsTGState, ref this.rowColor[3]);
            rowData[4] = "";
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[6], yPos[5], rowData);
            rowData[0] = "";
            rowData[1] = StringManager.GetTelcoPairStr("IDS_RG");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.PretestDCVoltsRGValue);
            rowData[3] = this.StatusString(this.curRecord.PretestDCVoltsRGState, ref this.rowColor[3]);
            rowData[4] = "";
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[7], yPos[6], rowData);
            rowData[0] = "Pretest " + StringManager.GetString("IDS_SCRIPT_CURRENT");
            rowData[1] = StringManager.GetTelcoPairStr("IDS_TR");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.PretestLoopCurrentTRValue);
            rowData[3] = this.StatusString(this.curRecord.PretestLoopCurrentTRState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.PretestLoopCurrentPassTR, DATUAnalysis.DATUADNF);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.PretestLoopCurrentMarginalTR, DATUAnalysis.DATUADNF);
            this.DrawDataRow(g, r, yPos[8], yPos[7], rowData);
            rowData[0] = StringManager.GetString("IDS_SCRIPT_ACVOLTS");
            rowData[1] = StringManager.GetTelcoPairStr("IDS_TR");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.ACVoltsTRValue);
            rowData[3] = this.StatusString(this.curRecord.ACVoltsTRState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.ACVoltsPass, this.curRecord.ACVoltsAnalysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.ACVoltsMarginal, this.curRecord.ACVoltsAnalysis);
            this.DrawDataRow(g, r, yPos[9], yPos[8], rowData);
            rowData[0] = "";
            rowData[1] = StringManager.GetTelcoPairStr("IDS_TG");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.ACVoltsTGValue);
            rowData[3] = this.StatusString(this.curRecord.ACVoltsTGState, ref this.rowColor[3]);
            rowData[4] = "";
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[10], yPos[9], rowData);
            rowData[0] = "";
            rowData[1] = StringManager.GetTelcoPairStr("IDS_RG");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.ACVoltsRGValue);
            rowData[3] = this.StatusString(this.curRecord.ACVoltsRGState, ref this.rowColor[3]);
            rowData[4] = "";
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[11], yPos[10], rowData);
            rowData[0] = StringManager.GetString("IDS_SCRIPT_DCVOLTS");
            rowData[1] = StringManager.GetTelcoPairStr("IDS_TR");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.DCVoltsTRValue);
            rowData[3] = this.StatusString(this.curRecord.DCVoltsTRState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.DCVoltsPass, this.curRecord.DCVoltsAnalysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.DCVoltsMarginal, this.curRecord.DCVoltsAnalysis);
            this.DrawDataRow(g, r, yPos[12], yPos[11], rowData);
            rowData[0] = "";
            rowData[1] = StringManager.GetTelcoPairStr("IDS_TG");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.DCVoltsTGValue);
            rowData[3] = this.StatusString(this.curRecord.DCVoltsTGState, ref this.rowColor[3]);
            rowData[4] = "";
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[13], yPos[12], rowData);
            rowData[0] = "";
            rowData[1] = StringManager.GetTelcoPairStr("IDS_RG");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.DCVoltsRGValue);
            rowData[3] = this.StatusString(this.curRecord.DCVoltsRGState, ref this.rowColor[3]);
            rowData[4] = "";
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[14], yPos[13], rowData);
            rowData[0] = StringManager.GetString("IDS_SCRIPT_CURRENT");
            rowData[1] = StringManager.GetTelcoPairStr("IDS_TR");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.LoopCurrentTRValue);
            rowData[3] = this.StatusString(this.curRecord.LoopCurrentTRState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.LoopCurrentPass, this.curRecord.LoopCurrentAnalysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.LoopCurrentMarginal, this.curRecord.LoopCurrentAnalysis);
            this.DrawDataRow(g, r, yPos[15], yPos[14], rowData);
            rowData[0] = StringManager.GetString("IDS_AT_LKG");
            rowData[1] = StringManager.GetTelcoPairStr("IDS_TR");
            // Leakage values go through GetLeakage, and the resistances below through
            // GetResistance, instead of GetValueString.
            rowData[2] = this.curRecord.GetLeakage(this.curRecord.LeakageTRNormalValue, false);
            rowData[3] = this.StatusString(this.curRecord.LeakageTRNormalState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetLeakage(this.curRecord.LeakagePass, this.curRecord.LeakageAnalysis);
            rowData[5] = this.curRecord.GetLeakage(this.curRecord.LeakageMarginal, this.curRecord.LeakageAnalysis);
            this.DrawDataRow(g, r, yPos[0x10], yPos[15], rowData);
            rowData[0] = "";
            rowData[1] = StringManager.GetTelcoPairStr("IDS_TG");
            rowData[2] = this.curRecord.GetLeakage(this.curRecord.LeakageTGNormalValue, false);
            rowData[3] = this.StatusString(this.curRecord.LeakageTGNormalState, ref this.rowColor[3]);
            rowData[4] = "";
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[0x11], yPos[0x10], rowData);
            rowData[0] = "";
            rowData[1] = StringManager.GetTelcoPairStr("IDS_RG");
            rowData[2] = this.curRecord.GetLeakage(this.curRecord.LeakageRGNormalValue, false);
            rowData[3] = this.StatusString(this.curRecord.LeakageRGNormalState, ref this.rowColor[3]);
            rowData[4] = "";
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[0x12], yPos[0x11], rowData);
            rowData[0] = "Loop " + StringManager.GetString("IDS_RESISTANCE");
            rowData[1] = StringManager.GetTelcoPairStr("IDS_TR");
            rowData[2] = this.curRecord.GetResistance(this.curRecord.LoopResistanceTRValue, false);
            rowData[3] = this.StatusString(this.curRecord.LoopResistanceTRState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetResistance(this.curRecord.LoopResistancePass, this.curRecord.LoopResistanceAnalysis);
            rowData[5] = this.curRecord.GetResistance(this.curRecord.LoopResistanceMarginal, this.curRecord.LoopResistanceAnalysis);
            this.DrawDataRow(g, r, yPos[0x13], yPos[0x12], rowData);
            // The ground rows follow the same DATUSPLC swap as on screen: status and limits sit on
            // the Diff row under DATUSPLC and on the TG row otherwise. The Diff label is fixed
            // text in this branch and localised in the other.
            if (this.curRecord.GndResistanceAnalysis == DATUAnalysis.DATUSPLC)
            {
                rowData[0] = "Gnd " + StringManager.GetString("IDS_RESISTANCE");
                rowData[1] = StringManager.GetTelcoPairStr("IDS_TG");
                rowData[2] = this.curRecord.GetResistance(this.curRecord.GndResistanceTGValue, false);
                rowData[3] = "";
                rowData[4] = "";
                rowData[5] = "";
                this.DrawDataRow(g, r, yPos[0x14], yPos[0x13], rowData);
                rowData[0] = "";
                rowData[1] = StringManager.GetTelcoPairStr("IDS_RG");
                rowData[2] = this.curRecord.GetResistance(this.curRecord.GndResistanceRGValue, false);
                rowData[3] = "";
                rowData[4] = "";
                rowData[5] = "";
                this.DrawDataRow(g, r, yPos[0x15], yPos[20], rowData);
                rowData[0] = "";
                rowData[1] = "Diff";
                rowData[2] = this.curRecord.GetResistance(this.curRecord.GndResistanceSPLCValue, false);
                rowData[3] = this.StatusString(this.curRecord.GndResistanceSPLCState, ref this.rowColor[3]);
                rowData[4] = this.curRecord.GetResistance(this.curRecord.GndResistanceSPLCPass, this.curRecord.GndResistanceAnalysis);
                rowData[5] = this.curRecord.GetResistance(this.curRecord.GndResistanceSPLCMarginal, this.curRecord.GndResistanceAnalysis);
                this.DrawDataRow(g, r, yPos[0x16], yPos[0x15], rowData);
            }
            else
            {
                rowData[0] = "Gnd " + StringManager.GetString("IDS_RESISTANCE");
                rowData[1] = StringManager.GetTelcoPairStr("IDS_TG");
                rowData[2] = this.curRecord.GetResistance(this.curRecord.GndResistanceTGValue, false);
                rowData[3] = this.StatusString(this.curRecord.GndResistanceTGState, ref this.rowColor[3]);
                rowData[4] = this.curRecord.GetResistance(this.curRecord.GndResistancePass, this.curRecord.GndResistanceAnalysis);
                rowData[5] = this.curRecord.GetResistance(this.curRecord.GndResistanceMarginal, this.curRecord.GndResistanceAnalysis);
                this.DrawDataRow(g, r, yPos[20], yPos[0x13], rowData);
                rowData[0] = "";
                rowData[1] = StringManager.GetTelcoPairStr("IDS_RG");
                rowData[2] = this.curRecord.GetResistance(this.curRecord.GndResistanceRGValue, false);
                rowData[3] = this.StatusString(this.curRecord.GndResistanceRGState, ref this.rowColor[3]);
                rowData[4] = "";
                rowData[5] = "";
                this.DrawDataRow(g, r, yPos[0x15], yPos[20], rowData);
                rowData[0] = "";
                rowData[1] = StringManager.GetString("IDS_DIFF");
                rowData[2] = this.curRecord.GetResistance(this.curRecord.GndResistanceSPLCValue, false);
                rowData[3] = "";
                rowData[4] = "";
                rowData[5] = "";
                this.DrawDataRow(g, r, yPos[0x16], yPos[0x15], rowData);
            }
            // The length rows follow the DATUCBAL swap. TR lengths are formatted with
            // GetTRLengthString, TG and RG with GetTGRGLengthString, and the balance value as a
            // percentage.
            if (this.curRecord.LengthAnalysis == DATUAnalysis.DATUCBAL)
            {
                rowData[0] = StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")";
                rowData[1] = StringManager.GetTelcoPairStr("IDS_TR");
                rowData[2] = this.curRecord.GetTRLengthString(this.curRecord.LengthTRValue, false);
                rowData[3] = "";
                rowData[4] = "";
                rowData[5] = "";
                this.DrawDataRow(g, r, yPos[0x17], yPos[0x16], rowData);
                rowData[0] = "";
                rowData[1] = StringManager.GetTelcoPairStr("IDS_TG");
                rowData[2] = this.curRecord.GetTGRGLengthString(this.curRecord.LengthTGValue, false);
                rowData[3] = "";
                rowData[4] = "";
                rowData[5] = "";
                this.DrawDataRow(g, r, yPos[0x18], yPos[0x17], rowData);
                rowData[0] = "";
                rowData[1] = StringManager.GetTelcoPairStr("IDS_RG");
                rowData[2] = this.curRecord.GetTGRGLengthString(this.curRecord.LengthRGValue, false);
                rowData[3] = "";
                rowData[4] = "";
                rowData[5] = "";
                this.DrawDataRow(g, r, yPos[0x19], yPos[0x18], rowData);
                rowData[0] = StringManager.GetString("IDS_SCRIPT_CAPBAL");
                rowData[1] = "";
                rowData[2] = this.curRecord.GetPercentageString(this.curRecord.LengthCBALValue);
                rowData[3] = this.StatusString(this.curRecord.LengthCBALState, ref this.rowColor[3]);
                rowData[4] = this.curRecord.GetTRLengthString(this.curRecord.LengthCBALPass, true, this.curRecord.LengthCBALAnalysis);
                rowData[5] = this.curRecord.GetTRLengthString(this.curRecord.LengthCBALMarginal, true, this.curRecord.LengthCBALAnalysis);
                this.DrawDataRow(g, r, yPos[0x1a], yPos[0x19], rowData);
            }
            else
            {
                rowData[0] = StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")";
                rowData[1] = StringManager.GetTelcoPairStr("IDS_TR");
                rowData[2] = this.curRecord.GetTRLengthString(this.curRecord.LengthTRValue, false);
                rowData[3] = this.StatusString(this.curRecord.LengthTRState, ref this.rowColor[3]);
                rowData[4] = this.curRecord.GetTRLengthString(this.curRecord.LengthPass, true, this.curRecord.LengthAnalysis);
                rowData[5] = this.curRecord.GetTRLengthString(this.curRecord.LengthMarginal, true, this.curRecord.LengthAnalysis);
                this.DrawDataRow(g, r, yPos[0x17], yPos[0x16], rowData);
                rowData[0] = "";
                rowData[1] = StringManager.GetTelcoPairStr("IDS_TG");
                rowData[2] = this.curRecord.GetTGRGLengthString(this.curRecord.LengthTGValue, false);
                rowData[3] = this.StatusString(this.curRecord.LengthTGState, ref this.rowColor[3]);
                rowData[4] = "";
                rowData[5] = "";
                this.DrawDataRow(g, r, yPos[0x18], yPos[0x17], rowData);
                rowData[0] = "";
                rowData[1] = StringManager.GetTelcoPairStr("IDS_RG");
                rowData[2] = this.curRecord.GetTGRGLengthString(this.curRecord.LengthRGValue, false);
                rowData[3] = this.StatusString(this.curRecord.LengthRGState, ref this.rowColor[3]);
                rowData[4] = "";
                rowData[5] = "";
                this.DrawDataRow(g, r, yPos[0x19], yPos[0x18], rowData);
                rowData[0] = StringManager.GetString("IDS_SCRIPT_CAPBAL");
                rowData[1] = "";
                rowData[2] = this.curRecord.GetPercentageString(this.curRecord.LengthCBALValue);
                rowData[3] = "";
                rowData[4] = "";
                rowData[5] = "";
                this.DrawDataRow(g, r, yPos[0x1a], yPos[0x19], rowData);
            }
            rowData[0] = "Circuit " + StringManager.GetString("IDS_SCRIPT_LOSS");
            rowData[1] = "";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.CircuitLossValue);
            rowData[3] = this.StatusString(this.curRecord.CircuitLossState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.CircuitLossPass, this.curRecord.CircuitLossAnalysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.CircuitLossMarginal, this.curRecord.CircuitLossAnalysis);
            this.DrawDataRow(g, r, yPos[0x1b], yPos[0x1a], rowData);
            // The printed circuit order is Loss, PI, Noise, LongBal, and the channel rows below
            // follow the same pattern, unlike the screen grid.
            rowData[0] = "Circuit " + StringManager.GetString("IDS_SCRIPT_PI");
            rowData[1] = "";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.CircuitPIValue);
            rowData[3] = this.StatusString(this.curRecord.CircuitPIState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.CircuitPIPass, this.curRecord.CircuitPIAnalysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.CircuitPIMarginal, this.curRecord.CircuitPIAnalysis);
            this.DrawDataRow(g, r, yPos[0x1c], yPos[0x1b], rowData);
            rowData[0] = "Circuit " + StringManager.GetString("IDS_SCRIPT_NOISE");
            rowData[1] = "";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.CircuitNoiseValue);
            rowData[3] = this.StatusString(this.curRecord.CircuitNoiseState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.CircuitNoisePass, this.curRecord.CircuitNoiseAnalysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.CircuitNoiseMarginal, this.curRecord.CircuitNoiseAnalysis);
            this.DrawDataRow(g, r, yPos[0x1d], yPos[0x1c], rowData);
            rowData[0] = "Circuit " + StringManager.GetString("IDS_SCRIPT_LONGBAL");
            rowData[1] = "";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.CircuitLongBalValue);
            rowData[3] = this.StatusString(this.curRecord.CircuitLongBalState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.CircuitLongBalPass, this.curRecord.CircuitLongBalAnalysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.CircuitLongBalMarginal, this.curRecord.CircuitLongBalAnalysis);
            this.DrawDataRow(g, r, yPos[30], yPos[0x1d], rowData);
            rowData[0] = "Soak";
            rowData[1] = "";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.SoakValue);
            rowData[3] = this.StatusString(this.curRecord.SoakState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.SoakPass, this.curRecord.SoakAnalysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.SoakMarginal, this.curRecord.SoakAnalysis);
            this.DrawDataRow(g, r, yPos[0x1f], yPos[30], rowData);
            rowData[0] = StringManager.GetString("IDS_AT_LC");
            rowData[1] = "";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.LoadCoilValue);
            rowData[3] = this.StatusString(this.curRecord.LoadCoilState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.LoadCoilPass, this.curRecord.LoadCoilAnalysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.LoadCoilMarginal, this.curRecord.LoadCoilAnalysis);
            this.DrawDataRow(g, r, yPos[0x20], yPos[0x1f], rowData);
            rowData[0] = "Channel " + StringManager.GetString("IDS_SCRIPT_LOSS");
            rowData[1] = "";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.ChannelLossValue);
            rowData[3] = this.StatusString(this.curRecord.ChannelLossState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.ChannelLossPass, this.curRecord.ChannelLossAnalysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.ChannelLossMarginal, this.curRecord.ChannelLossAnalysis);
            this.DrawDataRow(g, r, yPos[0x21], yPos[0x20], rowData);
            rowData[0] = "Channel " + StringManager.GetString("IDS_SCRIPT_PI");
            rowData[1] = "";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.ChannelPIValue);
            rowData[3] = this.StatusString(this.curRecord.ChannelPIState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.ChannelPIPass, this.curRecord.ChannelPIAnalysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.ChannelPIMarginal, this.curRecord.ChannelPIAnalysis);
            this.DrawDataRow(g, r, yPos[0x22], yPos[0x21], rowData);
            rowData[0] = "Channel " + StringManager.GetString("IDS_SCRIPT_NOISE");
            rowData[1] = "";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.ChannelNoiseValue);
            rowData[3] = this.StatusString(this.curRecord.ChannelNoiseState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.ChannelNoisePass, this.curRecord.ChannelNoiseAnalysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.ChannelNoiseMarginal, this.curRecord.ChannelNoiseAnalysis);
            this.DrawDataRow(g, r, yPos[0x23], yPos[0x22], rowData);
            rowData[0] = "Channel " + StringManager.GetString("IDS_SCRIPT_LONGBAL");
            rowData[1] = "";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.ChannelLongBalValue);
            rowData[3] = this.StatusString(this.curRecord.ChannelLongBalState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.ChannelLongBalPass, this.curRecord.ChannelLongBalAnalysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.ChannelLongBalMarginal, this.curRecord.ChannelLongBalAnalysis);
            this.DrawDataRow(g, r, yPos[0x24], yPos[0x23], rowData);
            rowData[0] = "Channel Conv Loss";
            rowData[1] = "";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.ChannelLongConvLossValue);
            rowData[3] = this.StatusString(this.curRecord.ChannelLongConvLossState, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.ChannelLongConvLossPass, this.curRecord.ChannelLongConvLossAnalysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.ChannelLongConvLossMarginal, this.curRecord.ChannelLongConvLossAnalysis);
            this.DrawDataRow(g, r, yPos[0x25], yPos[0x24], rowData);
            rowData[0] = "Channel " + StringManager.GetString("IDS_SCRIPT_LOSS");
            rowData[1] = "2204Hz";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.ChannelLoss2204Value);
            rowData[3] = this.StatusString(this.curRecord.ChannelLoss2204State, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.ChannelLoss2204Pass, this.curRecord.ChannelLoss2204Analysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.ChannelLoss2204Marginal, this.curRecord.ChannelLoss2204Analysis);
            this.DrawDataRow(g, r, yPos[0x26], yPos[0x25], rowData);
            rowData[0] = "Channel " + StringManager.GetString("IDS_SCRIPT_LOSS");
            rowData[1] = "404Hz";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.ChannelLoss404Value);
            rowData[3] = this.StatusString(this.curRecord.ChannelLoss404State, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.ChannelLoss404Pass, this.curRecord.ChannelLoss404Analysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.ChannelLoss404Marginal, this.curRecord.ChannelLoss404Analysis);
            this.DrawDataRow(g, r, yPos[0x27], yPos[0x26], rowData);
            rowData[0] = "";
            rowData[1] = StringManager.GetString("IDS_DIFF");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.ChannelLoss404Deviation);
            rowData[3] = "";
            rowData[4] = "";
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[40], yPos[0x27], rowData);
            rowData[0] = "Channel " + StringManager.GetString("IDS_SCRIPT_LOSS");
            rowData[1] = "2804Hz";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.ChannelLoss2804Value);
            rowData[3] = this.StatusString(this.curRecord.ChannelLoss2804State, ref this.rowColor[3]);
            rowData[4] = this.curRecord.GetValueString(this.curRecord.ChannelLoss2804Pass, this.curRecord.ChannelLoss2804Analysis);
            rowData[5] = this.curRecord.GetValueString(this.curRecord.ChannelLoss2804Marginal, this.curRecord.ChannelLoss2804Analysis);
            this.DrawDataRow(g, r, yPos[0x29], yPos[40], rowData);
            rowData[0] = "";
            rowData[1] = StringManager.GetString("IDS_DIFF");
            rowData[2] = this.curRecord.GetValueString(this.curRecord.ChannelLoss2804Deviation);
            rowData[3] = "";
            rowData[4] = "";
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[0x2a], yPos[0x29], rowData);
            // The last data row fills band 42, between yPos[42] and yPos[43]; band 43 is left
            // blank.
            rowData[0] = "DATU Comms";
            rowData[1] = "";
            rowData[2] = this.curRecord.GetValueString(this.curRecord.DATUCommValue);
            rowData[3] = this.StatusString(this.curRecord.DATUCommState, ref this.rowColor[3]);
            rowData[4] = "";
            rowData[5] = "";
            this.DrawDataRow(g, r, yPos[0x2b], yPos[0x2a], rowData);
        }

        /// <summary>
        /// Draws one row's texts into the band between pos2 (top) and pos1 (bottom). Columns 1 to 5
        /// are centred in their colWidth slots measured from the right edge, and column 0 is
        /// left-aligned. Null or empty entries are skipped. Each entry is drawn in its column's
        /// rowColor.
        /// </summary>
        private void DrawDataRow(Graphics g, Rectangle r, float pos1, float pos2, string[] rowData)
        {
            using (Font font = new Font("Arial", 10f, FontStyle.Bold))
            {
                SizeF ef = g.MeasureString("I", font);
                PointF p = new PointF();
                // The vertical position uses the height of a single I, so every column in the row
                // shares one y. For a band from 200 to 215 and a text height of 16, Y is 207.5 − 8
                // = 199.5.
                p.Y = ((pos1 + pos2) / 2f) - (ef.Height / 2f);
                // Column i is centred at r.Right − colWidth[i]/2 − the widths of all columns to
                // its right. For the Value column, with r.Right 700 and text 40 wide, X = 700 − 37
                // − 300 − 20 = 343, which centres the text in 325..400.
                for (int i = rowData.Length - 1; i > 0; i--)
                {
                    string s = rowData[i];
                    if ((s != null) && (s.Length > 0))
                    {
                        ef = g.MeasureString(s, font);
                        p.X = r.Right - (ef.Width / 2f);
                        p.X -= this.colWidth[i] / 2;
                        for (int j = i + 1; j < rowData.Length; j++)
                        {
                            p.X -= this.colWidth[j];
                        }
                        g.DrawString(s, font, new SolidBrush(this.rowColor[i]), p);
                    }
                }
                // The test name is drawn 5 units from the left edge, independent of colWidth[0].
                string str2 = rowData[0];
                if ((str2 != null) && (str2.Length > 0))
                {
                    ef = g.MeasureString(str2, font);
                    p.X = r.Left + 5;
                    g.DrawString(str2, font, new SolidBrush(this.rowColor[0]), p);
                }
            }
        }

        /// <summary>
        /// Loads every display text from StringManager: the header, column headings, labels, the
        /// pass, fail and marginal words, and the test and pair names in columns 0 and 1 of each
        /// row. Rows are addressed through the index fields, so InitializeDataRows must already
        /// have run.
        /// </summary>
        public void InitializeStrings()
        {
            this.lblHdr.Text = StringManager.GetString("IDS_SD_SIDEKICK") + " - " + StringManager.GetString("IDS_SD_AUTOTEST_RESULT");
            this.colTest.HeaderText = StringManager.GetString("IDS_HDR_TEST");
            this.colType.HeaderText = StringManager.GetString("IDS_TEST_TYPE");
            this.colVal.HeaderText = StringManager.GetString("IDS_HDR_VAL");
            this.colStatus.HeaderText = StringManager.GetString("IDS_HDR_STATUS");
            this.colPass.HeaderText = StringManager.GetString("IDS_SCRIPT_PASS");
            this.colMarginal.HeaderText = StringManager.GetString("IDS_MARGINAL");
            this.lblOverallTxt.Text = StringManager.GetStringWithColon("IDS_SD_OVERALL_STATUS");
            this.lblTRTGCapUnit.Text = StringManager.GetCapacitanceUnit();
            this.lblTRCapUnit.Text = StringManager.GetCapacitanceUnit();
            this.lblUserHeader.Text = StringManager.GetString("IDS_SD_USER_CONFIG");
            // When a record is set, the three input boxes are reset to its values, which discards
            // edits not yet applied with Recalculate.
            if (this.curRecord != null)
            {
                this.tbTGRGCap.Text = this.curRecord.TGRGCapacitance.ToString();
                this.tbTRCap.Text = this.curRecord.TRCapacitance.ToString();
                this.tbVp.Text = SidekickDesktopSettings.DisplayVp(this.curRecord.Vp);
            }
            this.labelTRCap.Text = StringManager.GetTelcoPairStr("IDS_TR") + " " + StringManager.GetString("IDS_CAPACITANCE") + ": ";
            this.labelTGRGCap.Text = StringManager.GetTelcoPairStr("IDS_TG") + "/" + StringManager.GetTelcoPairStr("IDS_RG") + " " + StringManager.GetString("IDS_CAPACITANCE") + ": ";
            this.buttonRecalculate.Text = StringManager.GetString("IDS_SD_RECALCULATE");
            this.labelVp.Text = StringManager.GetStringWithColon("IDS_VP");
            this.lblVpUnit.Text = SidekickDesktopSettings.GetDefaultVpUnit();
            this.lblConfigTxt.Text = StringManager.GetStringWithColon("IDS_SD_AUTOTEST_CONFIG");
            this.lblNameTxt.Text = StringManager.GetStringWithColon("IDS_NAME");
            this.lblDateTxt.Text = StringManager.GetStringWithColon("IDS_SD_TESTDATE");
            // These three words are what both StatusString overloads return, so any fill must come
            // after this point to show status text.
            this.passText = StringManager.GetString("IDS_SCRIPT_PASS");
            this.failText = StringManager.GetString("IDS_SD_FAIL");
            this.marginalText = StringManager.GetString("IDS_MARGINAL");
            // Column 0 holds a group's test name only on its first row; the following rows of the
            // group get an empty name and only a pair label in column 1.
            this.dataGridView1.Rows[this.PretestACVoltsTR].Cells[0].Value = "Pretest " + StringManager.GetString("IDS_SCRIPT_ACVOLTS");
            this.dataGridView1.Rows[this.PretestACVoltsTR].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            this.dataGridView1.Rows[this.PretestACVoltsTG].Cells[0].Value = "";
            this.dataGridView1.Rows[this.PretestACVoltsTG].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TG");
            this.dataGridView1.Rows[this.PretestACVoltsRG].Cells[0].Value = "";
            this.dataGridView1.Rows[this.PretestACVoltsRG].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_RG");
            this.dataGridView1.Rows[this.PretestDCVoltsTR].Cells[0].Value = "Pretest " + StringManager.GetString("IDS_SCRIPT_DCVOLTS");
            this.dataGridView1.Rows[this.PretestDCVoltsTR].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            this.dataGridView1.Rows[this.PretestDCVoltsTG].Cells[0].Value = "";
            this.dataGridView1.Rows[this.PretestDCVoltsTG].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TG");
            this.dataGridView1.Rows[this.PretestDCVoltsRG].Cells[0].Value = "";
            this.dataGridView1.Rows[this.PretestDCVoltsRG].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_RG");
            this.dataGridView1.Rows[this.PretestLoopCurrentTR].Cells[0].Value = "Pretest " + StringManager.GetString("IDS_SCRIPT_CURRENT");
            this.dataGridView1.Rows[this.PretestLoopCurrentTR].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            this.dataGridView1.Rows[this.ACVoltsTR].Cells[0].Value = StringManager.GetString("IDS_SCRIPT_ACVOLTS");
            this.dataGridView1.Rows[this.ACVoltsTR].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            this.dataGridView1.Rows[this.ACVoltsTG].Cells[0].Value = "";
            this.dataGridView1.Rows[this.ACVoltsTG].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TG");
            this.dataGridView1.Rows[this.ACVoltsRG].Cells[0].Value = "";
            this.dataGridView1.Rows[this.ACVoltsRG].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_RG");
            this.dataGridView1.Rows[this.DCVoltsTR].Cells[0].Value = StringManager.GetString("IDS_SCRIPT_DCVOLTS");
            this.dataGridView1.Rows[this.DCVoltsTR].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            this.dataGridView1.Rows[this.DCVoltsTG].Cells[0].Value = "";
            this.dataGridView1.Rows[this.DCVoltsTG].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TG");
            this.dataGridView1.Rows[this.DCVoltsRG].Cells[0].Value = "";
            this.dataGridView1.Rows[this.DCVoltsRG].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_RG");
            this.dataGridView1.Rows[this.LoopCurrentTR].Cells[0].Value = StringManager.GetString("IDS_SCRIPT_CURRENT");
            this.dataGridView1.Rows[this.LoopCurrentTR].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            this.dataGridView1.Rows[this.LeakageTR].Cells[0].Value = StringManager.GetString("IDS_AT_LKG");
            this.dataGridView1.Rows[this.LeakageTR].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            this.dataGridView1.Rows[this.LeakageTG].Cells[0].Value = "";
            this.dataGridView1.Rows[this.LeakageTG].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TG");
            this.dataGridView1.Rows[this.LeakageRG].Cells[0].Value = "";
            this.dataGridView1.Rows[this.LeakageRG].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_RG");
            this.dataGridView1.Rows[this.LoopResistanceTR].Cells[0].Value = "Loop " + StringManager.GetString("IDS_RESISTANCE");
            this.dataGridView1.Rows[this.LoopResistanceTR].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            this.dataGridView1.Rows[this.GndResistanceTG].Cells[0].Value = "Gnd " + StringManager.GetString("IDS_RESISTANCE");
            this.dataGridView1.Rows[this.GndResistanceTG].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TG");
            this.dataGridView1.Rows[this.GndResistanceRG].Cells[0].Value = "";
            this.dataGridView1.Rows[this.GndResistanceRG].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_RG");
            this.dataGridView1.Rows[this.GndResistanceSPLC].Cells[0].Value = "";
            this.dataGridView1.Rows[this.GndResistanceSPLC].Cells[1].Value = StringManager.GetString("IDS_DIFF");
            this.dataGridView1.Rows[this.LengthTR].Cells[0].Value = StringManager.GetString("IDS_AT_LEN") + " (" + SidekickDesktopSettings.GetDefaultLengthUnit() + ")";
            this.dataGridView1.Rows[this.LengthTR].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TR");
            this.dataGridView1.Rows[this.LengthTG].Cells[0].Value = "";
            this.dataGridView1.Rows[this.LengthTG].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_TG");
            this.dataGridView1.Rows[this.LengthRG].Cells[0].Value = "";
            this.dataGridView1.Rows[this.LengthRG].Cells[1].Value = StringManager.GetTelcoPairStr("IDS_RG");
            this.dataGridView1.Rows[this.LengthCBAL].Cells[0].Value = StringManager.GetString("IDS_SCRIPT_CAPBAL");
            this.dataGridView1.Rows[this.LengthCBAL].Cells[1].Value = "";
            this.dataGridView1.Rows[this.CircuitLoss].Cells[0].Value = "Circuit " + StringManager.GetString("IDS_SCRIPT_LOSS");
            this.dataGridView1.Rows[this.CircuitLoss].Cells[1].Value = "";
            this.dataGridView1.Rows[this.CircuitPI].Cells[0].Value = "Circuit " + StringManager.GetString("IDS_SCRIPT_PI");
            this.dataGridView1.Rows[this.CircuitPI].Cells[1].Value = "";
            this.dataGridView1.Rows[this.CircuitNoise].Cells[0].Value = "Circuit " + StringManager.GetString("IDS_SCRIPT_NOISE");
            this.dataGridView1.Rows[this.CircuitNoise].Cells[1].Value = "";
            this.dataGridView1.Rows[this.CircuitLongBal].Cells[0].Value = "Circuit " + StringManager.GetString("IDS_SCRIPT_LONGBAL");
            this.dataGridView1.Rows[this.CircuitLongBal].Cells[1].Value = "";
            this.dataGridView1.Rows[this.Soak].Cells[0].Value = "Soak";
            this.dataGridView1.Rows[this.Soak].Cells[1].Value = "";
            this.dataGridView1.Rows[this.LoadCoil].Cells[0].Value = StringManager.GetString("IDS_AT_LC");
            this.dataGridView1.Rows[this.LoadCoil].Cells[1].Value = "";
            this.dataGridView1.Rows[this.ChannelLoss].Cells[0].Value = "Channel " + StringManager.GetString("IDS_SCRIPT_LOSS");
            this.dataGridView1.Rows[this.ChannelLoss].Cells[1].Value = "";
            this.dataGridView1.Rows[this.ChannelNoise].Cells[0].Value = "Channel " + StringManager.GetString("IDS_SCRIPT_NOISE");
            this.dataGridView1.Rows[this.ChannelNoise].Cells[1].Value = "";
            this.dataGridView1.Rows[this.ChannelPI].Cells[0].Value = "Channel " + StringManager.GetString("IDS_SCRIPT_PI");
            this.dataGridView1.Rows[this.ChannelPI].Cells[1].Value = "";
            this.dataGridView1.Rows[this.ChannelLongBal].Cells[0].Value = "Channel " + StringManager.GetString("IDS_SCRIPT_LONGBAL");
            this.dataGridView1.Rows[this.ChannelLongBal].Cells[1].Value = "";
            this.dataGridView1.Rows[this.ChannelLongConvLoss].Cells[0].Value = "Channel Conv Loss";
            this.dataGridView1.Rows[this.ChannelLongConvLoss].Cells[1].Value = "";
            this.dataGridView1.Rows[this.ChannelLoss2204].Cells[0].Value = "Channel " + StringManager.GetString("IDS_SCRIPT_LOSS");
            this.dataGridView1.Rows[this.ChannelLoss2204].Cells[1].Value = "2204Hz";
            this.dataGridView1.Rows[this.ChannelLoss404].Cells[0].Value = "Channel " + StringManager.GetString("IDS_SCRIPT_LOSS");
            this.dataGridView1.Rows[this.ChannelLoss404].Cells[1].Value = "404Hz";
            this.dataGridView1.Rows[this.ChannelLoss404Dev].Cells[0].Value = "";
            this.dataGridView1.Rows[this.ChannelLoss404Dev].Cells[1].Value = StringManager.GetString("IDS_DIFF");
            this.dataGridView1.Rows[this.ChannelLoss2804].Cells[0].Value = "Channel " + StringManager.GetString("IDS_SCRIPT_LOSS") + " 2804Hz";
            this.dataGridView1.Rows[this.ChannelLoss2804].Cells[1].Value = "2804Hz";
            this.dataGridView1.Rows[this.ChannelLoss2804Dev].Cells[0].Value = "";
            this.dataGridView1.Rows[this.ChannelLoss2804Dev].Cells[1].Value = StringManager.GetString("IDS_DIFF");
            this.dataGridView1.Rows[this.DATUComm].Cells[0].Value = "DATU Comms";
            this.dataGridView1.Rows[this.DATUComm].Cells[1].Value = "";
        }

        /// <summary>
        /// Applies the user's Vp and capacitance entries and refreshes the length rows, without
        /// reloading the record.
        /// </summary>
        private void buttonRecalculate_Click(object sender, EventArgs e)
        {
            this.CalculateGraphAndLength();
        }

        /// <summary>
        /// Parses the three input boxes into curRecord and refills the TR, TG and RG length rows
        /// with values derived from them. Nothing happens when no record is set.
        /// </summary>
        private void CalculateGraphAndLength()
        {
            if (this.curRecord != null)
            {
                double parsed;
                // Each box that fails to parse under the current culture keeps the record's value:
                // TRCapacitance 15 with the text abc stays 15, while the text 16.5 sets 16.5. Vp
                // is stored as parsed, without the 0.1 to 0.99 clamp that FillDATUTestDisplay
                // applies.
                this.curRecord.TRCapacitance = double.TryParse(this.tbTRCap.Text, out parsed) ? parsed : this.curRecord.TRCapacitance;
                this.curRecord.TGRGCapacitance = double.TryParse(this.tbTGRGCap.Text, out parsed) ? parsed : this.curRecord.TGRGCapacitance;
                this.curRecord.Vp = double.TryParse(this.tbVp.Text, out parsed) ? parsed : this.curRecord.Vp;
                // Uses the three-argument FillRow, so Pass and Marginal stay as the full fill left
                // them. Each row gets its own state even under DATUCBAL, replacing the empty
                // status that branch wrote. LengthCBAL is not refilled.
                this.FillRow(this.LengthTR, this.curRecord.GetTRLengthString(this.curRecord.LengthTRValue, true), this.curRecord.LengthTRState);
                this.FillRow(this.LengthTG, this.curRecord.GetTGRGLengthString(this.curRecord.LengthTGValue, true), this.curRecord.LengthTGState);
                this.FillRow(this.LengthRG, this.curRecord.GetTGRGLengthString(this.curRecord.LengthRGValue, true), this.curRecord.LengthRGState);
                // Repaints the form and its children so the new lengths show at once.
                base.Refresh();
            }
        }
    }
}
