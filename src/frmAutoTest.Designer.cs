using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FentaTra
{
    public partial class frmAutoTest : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTest;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.Label lblConfigTxt;
        private System.Windows.Forms.Label lblOverallTxt;
        private System.Windows.Forms.ImageList statusIL;
        private System.Windows.Forms.Label lblOverallStatus;
        private System.Windows.Forms.Label lblConfigVal;
        private System.Windows.Forms.Label lblDateVal;
        private System.Windows.Forms.Label lblNameVal;
        private System.Windows.Forms.Label lblHdr;
        private System.Windows.Forms.Label lblNameTxt;
        private System.Windows.Forms.Label lblDateTxt;
        private System.Windows.Forms.Panel tdrShortPanel;
        private System.Windows.Forms.Label tdrShortLabel;
        private FentaTra.MilalioPlotCtrl plotTdrShort;
        private System.Windows.Forms.Panel tdrLongPanel;
        private System.Windows.Forms.Label tdrLongLabel;
        private FentaTra.MilalioPlotCtrl plotTdrLong;
        private System.Windows.Forms.Panel UserPanel;
        private System.Windows.Forms.Label lblVpUnit;
        private System.Windows.Forms.Label lblTRTGCapUnit;
        private System.Windows.Forms.Label lblTRCapUnit;
        private System.Windows.Forms.Label lblUserHeader;
        private System.Windows.Forms.MaskedTextBox tbTGRGCap;
        private System.Windows.Forms.MaskedTextBox tbTRCap;
        private System.Windows.Forms.Label labelTGRGCap;
        private System.Windows.Forms.Label labelTRCap;
        private System.Windows.Forms.Button buttonRecalculate;
        private System.Windows.Forms.MaskedTextBox tbVp;
        private System.Windows.Forms.Label labelVp;
        private System.Windows.Forms.Panel panel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAutoTest));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colTest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblConfigTxt = new System.Windows.Forms.Label();
            this.lblOverallTxt = new System.Windows.Forms.Label();
            this.statusIL = new System.Windows.Forms.ImageList(this.components);
            this.lblOverallStatus = new System.Windows.Forms.Label();
            this.lblConfigVal = new System.Windows.Forms.Label();
            this.lblDateVal = new System.Windows.Forms.Label();
            this.lblNameVal = new System.Windows.Forms.Label();
            this.lblHdr = new System.Windows.Forms.Label();
            this.lblNameTxt = new System.Windows.Forms.Label();
            this.lblDateTxt = new System.Windows.Forms.Label();
            this.tdrShortPanel = new System.Windows.Forms.Panel();
            this.tdrShortLabel = new System.Windows.Forms.Label();
            this.plotTdrShort = new FentaTra.MilalioPlotCtrl();
            this.tdrLongPanel = new System.Windows.Forms.Panel();
            this.tdrLongLabel = new System.Windows.Forms.Label();
            this.plotTdrLong = new FentaTra.MilalioPlotCtrl();
            this.UserPanel = new System.Windows.Forms.Panel();
            this.lblVpUnit = new System.Windows.Forms.Label();
            this.lblTRTGCapUnit = new System.Windows.Forms.Label();
            this.lblTRCapUnit = new System.Windows.Forms.Label();
            this.lblUserHeader = new System.Windows.Forms.Label();
            this.tbTGRGCap = new System.Windows.Forms.MaskedTextBox();
            this.tbTRCap = new System.Windows.Forms.MaskedTextBox();
            this.labelTGRGCap = new System.Windows.Forms.Label();
            this.labelTRCap = new System.Windows.Forms.Label();
            this.buttonRecalculate = new System.Windows.Forms.Button();
            this.tbVp = new System.Windows.Forms.MaskedTextBox();
            this.labelVp = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tdrShortPanel.SuspendLayout();
            this.tdrLongPanel.SuspendLayout();
            this.UserPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeight = 25;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTest,
            this.colType,
            this.colVal,
            this.colStatus});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView1.Location = new System.Drawing.Point(12, 86);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView1.RowHeadersWidth = 6;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(474, 710);
            this.dataGridView1.TabIndex = 19;
            this.dataGridView1.Text = "dgvStrings";
            this.dataGridView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView1_DataBindingComplete);
            // 
            // colTest
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colTest.DefaultCellStyle = dataGridViewCellStyle5;
            this.colTest.HeaderText = "colTest";
            this.colTest.Name = "colTest";
            this.colTest.ReadOnly = true;
            this.colTest.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colTest.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTest.Width = col2Width;
            // 
            // colType
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colType.DefaultCellStyle = dataGridViewCellStyle6;
            this.colType.HeaderText = "colType";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colType.Width = 140;
            // 
            // colVal
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colVal.DefaultCellStyle = dataGridViewCellStyle7;
            this.colVal.HeaderText = "colVal";
            this.colVal.Name = "colVal";
            this.colVal.ReadOnly = true;
            this.colVal.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colVal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colStatus
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colStatus.DefaultCellStyle = dataGridViewCellStyle3;
            this.colStatus.HeaderText = "colStatus";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colStatus.Width = col3Width;
            // 
            // lblConfigTxt
            // 
            this.lblConfigTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblConfigTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigTxt.Location = new System.Drawing.Point(100, 29);
            this.lblConfigTxt.Name = "lblConfigTxt";
            this.lblConfigTxt.Size = new System.Drawing.Size(125, 17);
            this.lblConfigTxt.TabIndex = 6;
            this.lblConfigTxt.Text = "lblConfigTxt";
            this.lblConfigTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOverallTxt
            // 
            this.lblOverallTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblOverallTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOverallTxt.Location = new System.Drawing.Point(564, 10);
            this.lblOverallTxt.Name = "lblOverallTxt";
            this.lblOverallTxt.Size = new System.Drawing.Size(125, 16);
            this.lblOverallTxt.TabIndex = 3;
            this.lblOverallTxt.Text = "lblOverallTxt";
            this.lblOverallTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // statusIL
            // 
            this.statusIL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("statusIL.ImageStream")));
            this.statusIL.TransparentColor = System.Drawing.Color.Transparent;
            this.statusIL.Images.SetKeyName(0, "NA.ico.ico");
            this.statusIL.Images.SetKeyName(1, "Pass.ico.ICO");
            this.statusIL.Images.SetKeyName(2, "Fail.ico.ico");
            // 
            // lblOverallStatus
            // 
            this.lblOverallStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblOverallStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOverallStatus.Location = new System.Drawing.Point(689, 1);
            this.lblOverallStatus.Name = "lblOverallStatus";
            this.lblOverallStatus.Size = new System.Drawing.Size(166, 26);
            this.lblOverallStatus.TabIndex = 0;
            this.lblOverallStatus.Text = "lblOverallStatus";
            this.lblOverallStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblConfigVal
            // 
            this.lblConfigVal.BackColor = System.Drawing.Color.Transparent;
            this.lblConfigVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lblConfigVal.Location = new System.Drawing.Point(225, 29);
            this.lblConfigVal.Name = "lblConfigVal";
            this.lblConfigVal.Size = new System.Drawing.Size(125, 17);
            this.lblConfigVal.TabIndex = 4;
            this.lblConfigVal.Text = "lblConfigVal";
            this.lblConfigVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDateVal
            // 
            this.lblDateVal.BackColor = System.Drawing.Color.Transparent;
            this.lblDateVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lblDateVal.Location = new System.Drawing.Point(689, 31);
            this.lblDateVal.Name = "lblDateVal";
            this.lblDateVal.Size = new System.Drawing.Size(125, 17);
            this.lblDateVal.TabIndex = 1;
            this.lblDateVal.Text = "lblDateVal";
            this.lblDateVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNameVal
            // 
            this.lblNameVal.BackColor = System.Drawing.Color.Transparent;
            this.lblNameVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNameVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lblNameVal.Location = new System.Drawing.Point(225, 8);
            this.lblNameVal.Name = "lblNameVal";
            this.lblNameVal.Size = new System.Drawing.Size(125, 16);
            this.lblNameVal.TabIndex = 5;
            this.lblNameVal.Text = "lblNameVal";
            this.lblNameVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHdr
            // 
            this.lblHdr.BackColor = System.Drawing.Color.Transparent;
            this.lblHdr.Font = new System.Drawing.Font("Arial", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHdr.Location = new System.Drawing.Point(12, 0);
            this.lblHdr.Name = "lblHdr";
            this.lblHdr.Size = new System.Drawing.Size(954, 28);
            this.lblHdr.TabIndex = 8;
            this.lblHdr.Text = "lblHdr";
            this.lblHdr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNameTxt
            // 
            this.lblNameTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblNameTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNameTxt.Location = new System.Drawing.Point(100, 8);
            this.lblNameTxt.Name = "lblNameTxt";
            this.lblNameTxt.Size = new System.Drawing.Size(125, 16);
            this.lblNameTxt.TabIndex = 7;
            this.lblNameTxt.Text = "lblNameTxt";
            this.lblNameTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDateTxt
            // 
            this.lblDateTxt.BackColor = System.Drawing.Color.Transparent;
            this.lblDateTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateTxt.Location = new System.Drawing.Point(564, 31);
            this.lblDateTxt.Name = "lblDateTxt";
            this.lblDateTxt.Size = new System.Drawing.Size(125, 17);
            this.lblDateTxt.TabIndex = 2;
            this.lblDateTxt.Text = "lblDateTxt";
            this.lblDateTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tdrShortPanel
            // 
            this.tdrShortPanel.Controls.Add(this.tdrShortLabel);
            this.tdrShortPanel.Controls.Add(this.plotTdrShort);
            this.tdrShortPanel.Location = new System.Drawing.Point(502, 86);
            this.tdrShortPanel.Name = "tdrShortPanel";
            this.tdrShortPanel.Size = new System.Drawing.Size(463, 265);
            this.tdrShortPanel.TabIndex = 30;
            this.tdrShortPanel.Text = "tdrShortPanel";
            // 
            // tdrShortLabel
            // 
            this.tdrShortLabel.AutoSize = true;
            this.tdrShortLabel.BackColor = System.Drawing.Color.Transparent;
            this.tdrShortLabel.Font = new System.Drawing.Font("Arial", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tdrShortLabel.Location = new System.Drawing.Point(58, 234);
            this.tdrShortLabel.MinimumSize = new System.Drawing.Size(375, 20);
            this.tdrShortLabel.Name = "tdrShortLabel";
            this.tdrShortLabel.Size = new System.Drawing.Size(375, 20);
            this.tdrShortLabel.TabIndex = 1;
            this.tdrShortLabel.Text = "tdrShortLabel";
            this.tdrShortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plotTdrShort
            // 
            this.plotTdrShort.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plotTdrShort.HorizontalGridCount = 8;
            this.plotTdrShort.HorizontalUnitText = null;
            this.plotTdrShort.Location = new System.Drawing.Point(4, 0);
            this.plotTdrShort.Margin = new System.Windows.Forms.Padding(4);
            this.plotTdrShort.Name = "plotTdrShort";
            this.plotTdrShort.Size = new System.Drawing.Size(455, 258);
            this.plotTdrShort.TabIndex = 0;
            this.plotTdrShort.VerticalGridCount = 9;
            this.plotTdrShort.VerticalUnitText = null;
            // 
            // tdrLongPanel
            // 
            this.tdrLongPanel.Controls.Add(this.tdrLongLabel);
            this.tdrLongPanel.Controls.Add(this.plotTdrLong);
            this.tdrLongPanel.Location = new System.Drawing.Point(502, 363);
            this.tdrLongPanel.Name = "tdrLongPanel";
            this.tdrLongPanel.Size = new System.Drawing.Size(463, 265);
            this.tdrLongPanel.TabIndex = 31;
            this.tdrLongPanel.Text = "tdrLongPanel";
            // 
            // tdrLongLabel
            // 
            this.tdrLongLabel.AutoSize = true;
            this.tdrLongLabel.BackColor = System.Drawing.Color.Transparent;
            this.tdrLongLabel.Font = new System.Drawing.Font("Arial", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tdrLongLabel.Location = new System.Drawing.Point(58, 234);
            this.tdrLongLabel.MinimumSize = new System.Drawing.Size(375, 20);
            this.tdrLongLabel.Name = "tdrLongLabel";
            this.tdrLongLabel.Size = new System.Drawing.Size(375, 20);
            this.tdrLongLabel.TabIndex = 2;
            this.tdrLongLabel.Text = "tdrLongLabel";
            this.tdrLongLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plotTdrLong
            // 
            this.plotTdrLong.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plotTdrLong.HorizontalGridCount = 8;
            this.plotTdrLong.HorizontalUnitText = null;
            this.plotTdrLong.Location = new System.Drawing.Point(4, 3);
            this.plotTdrLong.Margin = new System.Windows.Forms.Padding(4);
            this.plotTdrLong.Name = "plotTdrLong";
            this.plotTdrLong.Size = new System.Drawing.Size(455, 258);
            this.plotTdrLong.TabIndex = 0;
            this.plotTdrLong.VerticalGridCount = 9;
            this.plotTdrLong.VerticalUnitText = null;
            // 
            // UserPanel
            // 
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
            this.UserPanel.Location = new System.Drawing.Point(502, 634);
            this.UserPanel.Name = "UserPanel";
            this.UserPanel.Size = new System.Drawing.Size(393, 152);
            this.UserPanel.TabIndex = 32;
            this.UserPanel.Text = "UserPanel";
            // 
            // lblVpUnit
            // 
            this.lblVpUnit.AutoSize = true;
            this.lblVpUnit.Location = new System.Drawing.Point(197, 31);
            this.lblVpUnit.Name = "lblVpUnit";
            this.lblVpUnit.Size = new System.Drawing.Size(49, 13);
            this.lblVpUnit.TabIndex = 10;
            this.lblVpUnit.Text = "lblVpUnit";
            // 
            // lblTRTGCapUnit
            // 
            this.lblTRTGCapUnit.AutoSize = true;
            this.lblTRTGCapUnit.Location = new System.Drawing.Point(197, 99);
            this.lblTRTGCapUnit.Name = "lblTRTGCapUnit";
            this.lblTRTGCapUnit.Size = new System.Drawing.Size(85, 13);
            this.lblTRTGCapUnit.TabIndex = 9;
            this.lblTRTGCapUnit.Text = "lblTRTGCapUnit";
            // 
            // lblTRCapUnit
            // 
            this.lblTRCapUnit.AutoSize = true;
            this.lblTRCapUnit.Location = new System.Drawing.Point(197, 65);
            this.lblTRCapUnit.Name = "lblTRCapUnit";
            this.lblTRCapUnit.Size = new System.Drawing.Size(70, 13);
            this.lblTRCapUnit.TabIndex = 8;
            this.lblTRCapUnit.Text = "lblTRCapUnit";
            // 
            // lblUserHeader
            // 
            this.lblUserHeader.AutoSize = true;
            this.lblUserHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserHeader.Location = new System.Drawing.Point(87, 3);
            this.lblUserHeader.Name = "lblUserHeader";
            this.lblUserHeader.Size = new System.Drawing.Size(112, 17);
            this.lblUserHeader.TabIndex = 7;
            this.lblUserHeader.Text = "lblUserHeader";
            // 
            // tbTGRGCap
            // 
            this.tbTGRGCap.HidePromptOnLeave = true;
            this.tbTGRGCap.Location = new System.Drawing.Point(152, 96);
            this.tbTGRGCap.Name = "tbTGRGCap";
            this.tbTGRGCap.Size = new System.Drawing.Size(44, 20);
            this.tbTGRGCap.TabIndex = 6;
            this.tbTGRGCap.Text = "tbTGRGCap";
            this.tbTGRGCap.Validating += new System.ComponentModel.CancelEventHandler(this.tbTGRGCap_Validating);
            // 
            // tbTRCap
            // 
            this.tbTRCap.HidePromptOnLeave = true;
            this.tbTRCap.Location = new System.Drawing.Point(152, 62);
            this.tbTRCap.Name = "tbTRCap";
            this.tbTRCap.Size = new System.Drawing.Size(44, 20);
            this.tbTRCap.TabIndex = 5;
            this.tbTRCap.Text = "tbTRCap";
            this.tbTRCap.Validating += new System.ComponentModel.CancelEventHandler(this.tbTRCap_Validating);
            // 
            // labelTGRGCap
            // 
            this.labelTGRGCap.AutoSize = true;
            this.labelTGRGCap.Location = new System.Drawing.Point(12, 99);
            this.labelTGRGCap.Name = "labelTGRGCap";
            this.labelTGRGCap.Size = new System.Drawing.Size(79, 13);
            this.labelTGRGCap.TabIndex = 4;
            this.labelTGRGCap.Text = "labelTGRGCap";
            // 
            // labelTRCap
            // 
            this.labelTRCap.AutoSize = true;
            this.labelTRCap.Location = new System.Drawing.Point(12, 65);
            this.labelTRCap.Name = "labelTRCap";
            this.labelTRCap.Size = new System.Drawing.Size(63, 13);
            this.labelTRCap.TabIndex = 3;
            this.labelTRCap.Text = "labelTRCap";
            // 
            // buttonRecalculate
            // 
            this.buttonRecalculate.BackColor = System.Drawing.Color.Silver;
            this.buttonRecalculate.Location = new System.Drawing.Point(305, 118);
            this.buttonRecalculate.Name = "buttonRecalculate";
            this.buttonRecalculate.Size = new System.Drawing.Size(86, 31);
            this.buttonRecalculate.TabIndex = 2;
            this.buttonRecalculate.Text = "buttonRecalculate";
            this.buttonRecalculate.UseVisualStyleBackColor = false;
            this.buttonRecalculate.Click += new System.EventHandler(this.buttonRecalculate_Click);
            // 
            // tbVp
            // 
            this.tbVp.HidePromptOnLeave = true;
            this.tbVp.Location = new System.Drawing.Point(152, 29);
            this.tbVp.Name = "tbVp";
            this.tbVp.Size = new System.Drawing.Size(44, 20);
            this.tbVp.TabIndex = 1;
            this.tbVp.Text = "tbVp";
            this.tbVp.Validating += new System.ComponentModel.CancelEventHandler(this.tbVp_Validating);
            // 
            // labelVp
            // 
            this.labelVp.AutoSize = true;
            this.labelVp.Location = new System.Drawing.Point(12, 31);
            this.labelVp.Name = "labelVp";
            this.labelVp.Size = new System.Drawing.Size(42, 13);
            this.labelVp.TabIndex = 0;
            this.labelVp.Text = "labelVp";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblOverallStatus);
            this.panel1.Controls.Add(this.lblConfigVal);
            this.panel1.Controls.Add(this.lblDateVal);
            this.panel1.Controls.Add(this.lblNameVal);
            this.panel1.Controls.Add(this.lblNameTxt);
            this.panel1.Controls.Add(this.lblDateTxt);
            this.panel1.Controls.Add(this.lblConfigTxt);
            this.panel1.Controls.Add(this.lblOverallTxt);
            this.panel1.Location = new System.Drawing.Point(13, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(954, 55);
            this.panel1.TabIndex = 0;
            // 
            // frmAutoTest
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(978, 812);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblHdr);
            this.Controls.Add(this.UserPanel);
            this.Controls.Add(this.tdrLongPanel);
            this.Controls.Add(this.tdrShortPanel);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmAutoTest";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmAutoTest";
            this.Load += new System.EventHandler(this.frmAutoTest_Load);
            this.VisibleChanged += new System.EventHandler(this.frmAutoTest_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tdrShortPanel.ResumeLayout(false);
            this.tdrShortPanel.PerformLayout();
            this.tdrLongPanel.ResumeLayout(false);
            this.tdrLongPanel.PerformLayout();
            this.UserPanel.ResumeLayout(false);
            this.UserPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
