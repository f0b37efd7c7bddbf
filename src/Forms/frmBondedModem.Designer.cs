namespace FentaTra.Forms
{
    partial class frmBondedModem
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblGroupShowTime = new System.Windows.Forms.Label();
            this.dg_GroupShowTime = new System.Windows.Forms.DataGridView();
            this.dg_GroupLineFailure = new System.Windows.Forms.DataGridView();
            this.lblGroupLineFailure = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.GridLineFailure2 = new System.Windows.Forms.DataGridView();
            this.GridLineFailure1 = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.GridBandStatus1 = new System.Windows.Forms.DataGridView();
            this.GridBandStatus2 = new System.Windows.Forms.DataGridView();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.collapsiblePanel0 = new OVT.CustomControls.CollapsiblePanel();
            this.button1 = new System.Windows.Forms.Button();
            this.collapsiblePanel1 = new OVT.CustomControls.CollapsiblePanel();
            this.button2 = new System.Windows.Forms.Button();
            this.collapsiblePanel2 = new OVT.CustomControls.CollapsiblePanel();
            this.button3 = new System.Windows.Forms.Button();
            this.collapsiblePanel4 = new OVT.CustomControls.CollapsiblePanel();
            this.button4 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblNameTxt = new System.Windows.Forms.Label();
            this.lblPhyValue = new System.Windows.Forms.Label();
            this.tblTypeTxt = new System.Windows.Forms.Label();
            this.lblPhyText = new System.Windows.Forms.Label();
            this.lblModemVerTxt = new System.Windows.Forms.Label();
            this.lblModemVerVal = new System.Windows.Forms.Label();
            this.lblTypeVal = new System.Windows.Forms.Label();
            this.lblDateTxt = new System.Windows.Forms.Label();
            this.lblNameVal = new System.Windows.Forms.Label();
            this.lblProfileVal = new System.Windows.Forms.Label();
            this.lblDateVal = new System.Windows.Forms.Label();
            this.lblProfileTxt = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblLength = new System.Windows.Forms.Label();
            this.lblVendorIdTxt = new System.Windows.Forms.Label();
            this.lblVendorIdVal = new System.Windows.Forms.Label();
            this.lblLapseTime = new System.Windows.Forms.Label();
            this.lblLapseTimeValue = new System.Windows.Forms.Label();
            this.lblHdr = new System.Windows.Forms.Label();
            this.ShowTime = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.GridShowTimeLine2 = new System.Windows.Forms.DataGridView();
            this.GridShowTimeLine1 = new System.Windows.Forms.DataGridView();
            this.colDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDown = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLFDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLFUp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLFDown = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDesc2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUp2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDown2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Band = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LATN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SATN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Power = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_GrouplLineFailureTest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_GroupLineFailureUp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_GroupLineFailureDown = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColShowTimeId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShowTimeUp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colShowTimeDown = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLFDesc2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLFUp2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLFDown2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hlogPlot1 = new FentaTra.UserControls.DslPlot();
            this.bitsPerPlot1 = new FentaTra.UserControls.DslPlot();
            this.snrPlot1 = new FentaTra.UserControls.DslPlot();
            this.qlnPlot1 = new FentaTra.UserControls.DslPlot();
            this.Band2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LATN2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SATN2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SNR2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Power2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dg_GroupShowTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg_GroupLineFailure)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridLineFailure2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLineFailure1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridBandStatus1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridBandStatus2)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.collapsiblePanel0.SuspendLayout();
            this.collapsiblePanel1.SuspendLayout();
            this.collapsiblePanel2.SuspendLayout();
            this.collapsiblePanel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.ShowTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridShowTimeLine2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridShowTimeLine1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblGroupShowTime
            // 
            this.lblGroupShowTime.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGroupShowTime.AutoSize = true;
            this.lblGroupShowTime.BackColor = System.Drawing.SystemColors.Window;
            this.lblGroupShowTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupShowTime.Location = new System.Drawing.Point(194, 223);
            this.lblGroupShowTime.Margin = new System.Windows.Forms.Padding(3);
            this.lblGroupShowTime.Name = "lblGroupShowTime";
            this.lblGroupShowTime.Size = new System.Drawing.Size(173, 24);
            this.lblGroupShowTime.TabIndex = 2;
            this.lblGroupShowTime.Text = "Group ShowTime";
            this.lblGroupShowTime.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // dg_GroupShowTime
            // 
            this.dg_GroupShowTime.AllowUserToAddRows = false;
            this.dg_GroupShowTime.AllowUserToDeleteRows = false;
            this.dg_GroupShowTime.AllowUserToResizeColumns = false;
            this.dg_GroupShowTime.AllowUserToResizeRows = false;
            this.dg_GroupShowTime.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_GroupShowTime.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg_GroupShowTime.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dg_GroupShowTime.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColShowTimeId,
            this.colShowTimeUp,
            this.colShowTimeDown});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg_GroupShowTime.DefaultCellStyle = dataGridViewCellStyle2;
            this.dg_GroupShowTime.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dg_GroupShowTime.GridColor = System.Drawing.Color.Gray;
            this.dg_GroupShowTime.Location = new System.Drawing.Point(123, 253);
            this.dg_GroupShowTime.Name = "dg_GroupShowTime";
            this.dg_GroupShowTime.ReadOnly = true;
            this.dg_GroupShowTime.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_GroupShowTime.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dg_GroupShowTime.RowHeadersWidth = 6;
            this.dg_GroupShowTime.RowTemplate.Height = 24;
            this.dg_GroupShowTime.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dg_GroupShowTime.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg_GroupShowTime.ShowCellErrors = false;
            this.dg_GroupShowTime.ShowCellToolTips = false;
            this.dg_GroupShowTime.ShowEditingIcon = false;
            this.dg_GroupShowTime.ShowRowErrors = false;
            this.dg_GroupShowTime.Size = new System.Drawing.Size(327, 146);
            this.dg_GroupShowTime.TabIndex = 0;
            // 
            // dg_GroupLineFailure
            // 
            this.dg_GroupLineFailure.AllowUserToAddRows = false;
            this.dg_GroupLineFailure.AllowUserToDeleteRows = false;
            this.dg_GroupLineFailure.AllowUserToResizeColumns = false;
            this.dg_GroupLineFailure.AllowUserToResizeRows = false;
            this.dg_GroupLineFailure.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_GroupLineFailure.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dg_GroupLineFailure.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dg_GroupLineFailure.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_GrouplLineFailureTest,
            this.Col_GroupLineFailureUp,
            this.Col_GroupLineFailureDown});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg_GroupLineFailure.DefaultCellStyle = dataGridViewCellStyle5;
            this.dg_GroupLineFailure.GridColor = System.Drawing.Color.Gray;
            this.dg_GroupLineFailure.Location = new System.Drawing.Point(538, 253);
            this.dg_GroupLineFailure.Name = "dg_GroupLineFailure";
            this.dg_GroupLineFailure.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg_GroupLineFailure.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dg_GroupLineFailure.RowHeadersWidth = 6;
            this.dg_GroupLineFailure.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dg_GroupLineFailure.RowTemplate.Height = 24;
            this.dg_GroupLineFailure.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dg_GroupLineFailure.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg_GroupLineFailure.Size = new System.Drawing.Size(329, 146);
            this.dg_GroupLineFailure.TabIndex = 1;
            // 
            // lblGroupLineFailure
            // 
            this.lblGroupLineFailure.AutoSize = true;
            this.lblGroupLineFailure.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupLineFailure.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblGroupLineFailure.Location = new System.Drawing.Point(628, 223);
            this.lblGroupLineFailure.Margin = new System.Windows.Forms.Padding(3);
            this.lblGroupLineFailure.Name = "lblGroupLineFailure";
            this.lblGroupLineFailure.Size = new System.Drawing.Size(185, 24);
            this.lblGroupLineFailure.TabIndex = 3;
            this.lblGroupLineFailure.Text = "Group Line Failure";
            this.lblGroupLineFailure.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // panel1
            // 
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.ShowTime);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1220, 3500);
            this.panel1.TabIndex = 4;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.GridLineFailure2);
            this.groupBox3.Controls.Add(this.GridLineFailure1);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(27, 759);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(672, 297);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Line Failure";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label4.Location = new System.Drawing.Point(459, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 20);
            this.label4.TabIndex = 3;
            this.label4.Text = "Line 2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label3.Location = new System.Drawing.Point(123, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 20);
            this.label3.TabIndex = 2;
            this.label3.Text = "Line 1";
            // 
            // GridLineFailure2
            // 
            this.GridLineFailure2.AllowUserToAddRows = false;
            this.GridLineFailure2.AllowUserToDeleteRows = false;
            this.GridLineFailure2.AllowUserToResizeColumns = false;
            this.GridLineFailure2.AllowUserToResizeRows = false;
            this.GridLineFailure2.BackgroundColor = System.Drawing.SystemColors.Window;
            this.GridLineFailure2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridLineFailure2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLFDesc2,
            this.colLFUp2,
            this.colLFDown2});
            this.GridLineFailure2.Cursor = System.Windows.Forms.Cursors.No;
            this.GridLineFailure2.EnableHeadersVisualStyles = false;
            this.GridLineFailure2.GridColor = System.Drawing.SystemColors.Highlight;
            this.GridLineFailure2.Location = new System.Drawing.Point(356, 51);
            this.GridLineFailure2.Name = "GridLineFailure2";
            this.GridLineFailure2.ReadOnly = true;
            this.GridLineFailure2.RowHeadersWidth = 10;
            this.GridLineFailure2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.GridLineFailure2.RowTemplate.Height = 23;
            this.GridLineFailure2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.GridLineFailure2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridLineFailure2.Size = new System.Drawing.Size(316, 234);
            this.GridLineFailure2.TabIndex = 1;
            // 
            // GridLineFailure1
            // 
            this.GridLineFailure1.AllowUserToAddRows = false;
            this.GridLineFailure1.AllowUserToDeleteRows = false;
            this.GridLineFailure1.AllowUserToResizeColumns = false;
            this.GridLineFailure1.AllowUserToResizeRows = false;
            this.GridLineFailure1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.GridLineFailure1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.GridLineFailure1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridLineFailure1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLFDesc,
            this.colLFUp,
            this.colLFDown});
            this.GridLineFailure1.GridColor = System.Drawing.SystemColors.ControlText;
            this.GridLineFailure1.Location = new System.Drawing.Point(28, 50);
            this.GridLineFailure1.Name = "GridLineFailure1";
            this.GridLineFailure1.ReadOnly = true;
            this.GridLineFailure1.RowHeadersWidth = 10;
            this.GridLineFailure1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.GridLineFailure1.RowTemplate.Height = 24;
            this.GridLineFailure1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.GridLineFailure1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridLineFailure1.Size = new System.Drawing.Size(316, 234);
            this.GridLineFailure1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.GridBandStatus1);
            this.groupBox1.Controls.Add(this.GridBandStatus2);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(726, 464);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(370, 592);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "BAND";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(148, 313);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 18);
            this.label6.TabIndex = 21;
            this.label6.Text = "Line 2";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(148, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 18);
            this.label5.TabIndex = 20;
            this.label5.Text = "Line 1";
            // 
            // GridBandStatus1
            // 
            this.GridBandStatus1.AllowUserToAddRows = false;
            this.GridBandStatus1.AllowUserToDeleteRows = false;
            this.GridBandStatus1.AllowUserToResizeColumns = false;
            this.GridBandStatus1.AllowUserToResizeRows = false;
            this.GridBandStatus1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.GridBandStatus1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridBandStatus1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Band,
            this.LATN,
            this.SATN,
            this.SNR,
            this.Power});
            this.GridBandStatus1.Location = new System.Drawing.Point(7, 39);
            this.GridBandStatus1.Name = "GridBandStatus1";
            this.GridBandStatus1.ReadOnly = true;
            this.GridBandStatus1.RowHeadersWidth = 10;
            this.GridBandStatus1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.GridBandStatus1.RowTemplate.Height = 24;
            this.GridBandStatus1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.GridBandStatus1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridBandStatus1.Size = new System.Drawing.Size(350, 251);
            this.GridBandStatus1.TabIndex = 18;
            // 
            // GridBandStatus2
            // 
            this.GridBandStatus2.AllowUserToAddRows = false;
            this.GridBandStatus2.AllowUserToDeleteRows = false;
            this.GridBandStatus2.AllowUserToResizeColumns = false;
            this.GridBandStatus2.AllowUserToResizeRows = false;
            this.GridBandStatus2.BackgroundColor = System.Drawing.SystemColors.Window;
            this.GridBandStatus2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridBandStatus2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Band2,
            this.LATN2,
            this.SATN2,
            this.SNR2,
            this.Power2});
            this.GridBandStatus2.Location = new System.Drawing.Point(6, 335);
            this.GridBandStatus2.Name = "GridBandStatus2";
            this.GridBandStatus2.ReadOnly = true;
            this.GridBandStatus2.RowHeadersWidth = 10;
            this.GridBandStatus2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.GridBandStatus2.RowTemplate.Height = 24;
            this.GridBandStatus2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.GridBandStatus2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridBandStatus2.Size = new System.Drawing.Size(350, 251);
            this.GridBandStatus2.TabIndex = 19;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.collapsiblePanel0);
            this.flowLayoutPanel1.Controls.Add(this.collapsiblePanel1);
            this.flowLayoutPanel1.Controls.Add(this.collapsiblePanel2);
            this.flowLayoutPanel1.Controls.Add(this.collapsiblePanel4);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 1178);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(10);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1220, 2322);
            this.flowLayoutPanel1.TabIndex = 15;
            // 
            // collapsiblePanel0
            // 
            this.collapsiblePanel0.AnimationInterval = 5;
            this.collapsiblePanel0.BackColor = System.Drawing.Color.Transparent;
            this.collapsiblePanel0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.collapsiblePanel0.Controls.Add(this.button1);
            this.collapsiblePanel0.Controls.Add(this.hlogPlot1);
            this.collapsiblePanel0.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            this.collapsiblePanel0.HeaderImage = null;
            this.collapsiblePanel0.HeaderText = "HLOG";
            this.collapsiblePanel0.HeaderTextColor = System.Drawing.Color.DimGray;
            this.collapsiblePanel0.Location = new System.Drawing.Point(10, 10);
            this.collapsiblePanel0.Margin = new System.Windows.Forms.Padding(10);
            this.collapsiblePanel0.Name = "collapsiblePanel0";
            this.collapsiblePanel0.Size = new System.Drawing.Size(1016, 550);
            this.collapsiblePanel0.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(911, 107);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 44);
            this.button1.TabIndex = 2;
            this.button1.Text = "Line2";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // collapsiblePanel1
            // 
            this.collapsiblePanel1.AnimationInterval = 5;
            this.collapsiblePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.collapsiblePanel1.BackColor = System.Drawing.Color.Transparent;
            this.collapsiblePanel1.Controls.Add(this.button2);
            this.collapsiblePanel1.Controls.Add(this.bitsPerPlot1);
            this.collapsiblePanel1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            this.collapsiblePanel1.HeaderImage = null;
            this.collapsiblePanel1.HeaderText = "Bits Per ";
            this.collapsiblePanel1.HeaderTextColor = System.Drawing.Color.Black;
            this.collapsiblePanel1.Location = new System.Drawing.Point(10, 580);
            this.collapsiblePanel1.Margin = new System.Windows.Forms.Padding(10);
            this.collapsiblePanel1.Name = "collapsiblePanel1";
            this.collapsiblePanel1.Size = new System.Drawing.Size(1014, 550);
            this.collapsiblePanel1.TabIndex = 1;
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new System.Drawing.Point(913, 110);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 44);
            this.button2.TabIndex = 2;
            this.button2.Text = "Line2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // collapsiblePanel2
            // 
            this.collapsiblePanel2.AnimationInterval = 1;
            this.collapsiblePanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.collapsiblePanel2.BackColor = System.Drawing.Color.Transparent;
            this.collapsiblePanel2.Controls.Add(this.button3);
            this.collapsiblePanel2.Controls.Add(this.snrPlot1);
            this.flowLayoutPanel1.SetFlowBreak(this.collapsiblePanel2, true);
            this.collapsiblePanel2.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.collapsiblePanel2.HeaderImage = null;
            this.collapsiblePanel2.HeaderText = "SNR";
            this.collapsiblePanel2.HeaderTextColor = System.Drawing.Color.Gray;
            this.collapsiblePanel2.Location = new System.Drawing.Point(10, 1150);
            this.collapsiblePanel2.Margin = new System.Windows.Forms.Padding(10);
            this.collapsiblePanel2.Name = "collapsiblePanel2";
            this.collapsiblePanel2.Size = new System.Drawing.Size(1014, 550);
            this.collapsiblePanel2.TabIndex = 0;
            // 
            // button3
            // 
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.Location = new System.Drawing.Point(913, 112);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 44);
            this.button3.TabIndex = 2;
            this.button3.Text = "Line2";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // collapsiblePanel4
            // 
            this.collapsiblePanel4.AnimationInterval = 5;
            this.collapsiblePanel4.BackColor = System.Drawing.Color.Transparent;
            this.collapsiblePanel4.Controls.Add(this.button4);
            this.collapsiblePanel4.Controls.Add(this.qlnPlot1);
            this.flowLayoutPanel1.SetFlowBreak(this.collapsiblePanel4, true);
            this.collapsiblePanel4.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            this.collapsiblePanel4.HeaderImage = null;
            this.collapsiblePanel4.HeaderText = "QLN";
            this.collapsiblePanel4.HeaderTextColor = System.Drawing.Color.DarkSlateGray;
            this.collapsiblePanel4.Location = new System.Drawing.Point(10, 1720);
            this.collapsiblePanel4.Margin = new System.Windows.Forms.Padding(10);
            this.collapsiblePanel4.Name = "collapsiblePanel4";
            this.collapsiblePanel4.Size = new System.Drawing.Size(1014, 550);
            this.collapsiblePanel4.TabIndex = 3;
            // 
            // button4
            // 
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.Location = new System.Drawing.Point(913, 114);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 44);
            this.button4.TabIndex = 2;
            this.button4.Text = "Line2";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // panel2
            // 
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.groupBox4);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.lblHdr);
            this.panel2.Controls.Add(this.lblGroupLineFailure);
            this.panel2.Controls.Add(this.dg_GroupLineFailure);
            this.panel2.Controls.Add(this.dg_GroupShowTime);
            this.panel2.Controls.Add(this.lblGroupShowTime);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1220, 426);
            this.panel2.TabIndex = 12;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lblNameTxt);
            this.groupBox4.Controls.Add(this.lblPhyValue);
            this.groupBox4.Controls.Add(this.tblTypeTxt);
            this.groupBox4.Controls.Add(this.lblPhyText);
            this.groupBox4.Controls.Add(this.lblModemVerTxt);
            this.groupBox4.Controls.Add(this.lblModemVerVal);
            this.groupBox4.Controls.Add(this.lblTypeVal);
            this.groupBox4.Controls.Add(this.lblDateTxt);
            this.groupBox4.Controls.Add(this.lblNameVal);
            this.groupBox4.Controls.Add(this.lblProfileVal);
            this.groupBox4.Controls.Add(this.lblDateVal);
            this.groupBox4.Controls.Add(this.lblProfileTxt);
            this.groupBox4.Location = new System.Drawing.Point(54, 49);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(589, 152);
            this.groupBox4.TabIndex = 27;
            this.groupBox4.TabStop = false;
            // 
            // lblNameTxt
            // 
            this.lblNameTxt.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblNameTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNameTxt.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblNameTxt.Location = new System.Drawing.Point(29, 30);
            this.lblNameTxt.Margin = new System.Windows.Forms.Padding(3);
            this.lblNameTxt.Name = "lblNameTxt";
            this.lblNameTxt.Size = new System.Drawing.Size(100, 20);
            this.lblNameTxt.TabIndex = 12;
            this.lblNameTxt.Text = "lblNameTxt";
            this.lblNameTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPhyValue
            // 
            this.lblPhyValue.AutoSize = true;
            this.lblPhyValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhyValue.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblPhyValue.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPhyValue.Location = new System.Drawing.Point(413, 97);
            this.lblPhyValue.Name = "lblPhyValue";
            this.lblPhyValue.Size = new System.Drawing.Size(53, 20);
            this.lblPhyValue.TabIndex = 26;
            this.lblPhyValue.Text = "label7";
            // 
            // tblTypeTxt
            // 
            this.tblTypeTxt.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tblTypeTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tblTypeTxt.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tblTypeTxt.Location = new System.Drawing.Point(29, 65);
            this.tblTypeTxt.Margin = new System.Windows.Forms.Padding(3);
            this.tblTypeTxt.Name = "tblTypeTxt";
            this.tblTypeTxt.Size = new System.Drawing.Size(100, 20);
            this.tblTypeTxt.TabIndex = 13;
            this.tblTypeTxt.Text = "lblType";
            this.tblTypeTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPhyText
            // 
            this.lblPhyText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhyText.Location = new System.Drawing.Point(308, 100);
            this.lblPhyText.Name = "lblPhyText";
            this.lblPhyText.Size = new System.Drawing.Size(79, 20);
            this.lblPhyText.TabIndex = 25;
            this.lblPhyText.Text = "Phy Ver:";
            this.lblPhyText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblModemVerTxt
            // 
            this.lblModemVerTxt.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblModemVerTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModemVerTxt.Location = new System.Drawing.Point(29, 101);
            this.lblModemVerTxt.Margin = new System.Windows.Forms.Padding(3);
            this.lblModemVerTxt.Name = "lblModemVerTxt";
            this.lblModemVerTxt.Size = new System.Drawing.Size(136, 20);
            this.lblModemVerTxt.TabIndex = 14;
            this.lblModemVerTxt.Text = "lblModernVersionTxt";
            this.lblModemVerTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblModemVerVal
            // 
            this.lblModemVerVal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblModemVerVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModemVerVal.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblModemVerVal.Location = new System.Drawing.Point(172, 103);
            this.lblModemVerVal.Name = "lblModemVerVal";
            this.lblModemVerVal.Size = new System.Drawing.Size(135, 20);
            this.lblModemVerVal.TabIndex = 17;
            this.lblModemVerVal.Text = "label6";
            this.lblModemVerVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTypeVal
            // 
            this.lblTypeVal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTypeVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTypeVal.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTypeVal.Location = new System.Drawing.Point(172, 65);
            this.lblTypeVal.Margin = new System.Windows.Forms.Padding(5);
            this.lblTypeVal.Name = "lblTypeVal";
            this.lblTypeVal.Size = new System.Drawing.Size(135, 20);
            this.lblTypeVal.TabIndex = 16;
            this.lblTypeVal.Text = "label5";
            // 
            // lblDateTxt
            // 
            this.lblDateTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateTxt.Location = new System.Drawing.Point(287, 30);
            this.lblDateTxt.Margin = new System.Windows.Forms.Padding(5);
            this.lblDateTxt.Name = "lblDateTxt";
            this.lblDateTxt.Size = new System.Drawing.Size(100, 17);
            this.lblDateTxt.TabIndex = 18;
            this.lblDateTxt.Text = "label7";
            this.lblDateTxt.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblNameVal
            // 
            this.lblNameVal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNameVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNameVal.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNameVal.Location = new System.Drawing.Point(169, 30);
            this.lblNameVal.Name = "lblNameVal";
            this.lblNameVal.Size = new System.Drawing.Size(138, 20);
            this.lblNameVal.TabIndex = 15;
            this.lblNameVal.Text = "label4";
            // 
            // lblProfileVal
            // 
            this.lblProfileVal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProfileVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProfileVal.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblProfileVal.Location = new System.Drawing.Point(413, 65);
            this.lblProfileVal.Name = "lblProfileVal";
            this.lblProfileVal.Size = new System.Drawing.Size(150, 20);
            this.lblProfileVal.TabIndex = 22;
            this.lblProfileVal.Text = "label11";
            // 
            // lblDateVal
            // 
            this.lblDateVal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDateVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateVal.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblDateVal.Location = new System.Drawing.Point(413, 30);
            this.lblDateVal.Margin = new System.Windows.Forms.Padding(5);
            this.lblDateVal.Name = "lblDateVal";
            this.lblDateVal.Size = new System.Drawing.Size(150, 20);
            this.lblDateVal.TabIndex = 21;
            this.lblDateVal.Text = "label10";
            // 
            // lblProfileTxt
            // 
            this.lblProfileTxt.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblProfileTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProfileTxt.Location = new System.Drawing.Point(287, 65);
            this.lblProfileTxt.Name = "lblProfileTxt";
            this.lblProfileTxt.Size = new System.Drawing.Size(100, 20);
            this.lblProfileTxt.TabIndex = 19;
            this.lblProfileTxt.Text = "label8";
            this.lblProfileTxt.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblLength);
            this.groupBox2.Controls.Add(this.lblVendorIdTxt);
            this.groupBox2.Controls.Add(this.lblVendorIdVal);
            this.groupBox2.Controls.Add(this.lblLapseTime);
            this.groupBox2.Controls.Add(this.lblLapseTimeValue);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupBox2.Location = new System.Drawing.Point(662, 49);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(307, 152);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Connection Info";
            // 
            // lblLength
            // 
            this.lblLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLength.Location = new System.Drawing.Point(64, 97);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(215, 23);
            this.lblLength.TabIndex = 19;
            this.lblLength.Text = "Length";
            // 
            // lblVendorIdTxt
            // 
            this.lblVendorIdTxt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVendorIdTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVendorIdTxt.Location = new System.Drawing.Point(54, 30);
            this.lblVendorIdTxt.Name = "lblVendorIdTxt";
            this.lblVendorIdTxt.Size = new System.Drawing.Size(80, 20);
            this.lblVendorIdTxt.TabIndex = 20;
            this.lblVendorIdTxt.Text = "label9";
            this.lblVendorIdTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVendorIdVal
            // 
            this.lblVendorIdVal.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVendorIdVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVendorIdVal.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblVendorIdVal.Location = new System.Drawing.Point(140, 30);
            this.lblVendorIdVal.Margin = new System.Windows.Forms.Padding(3);
            this.lblVendorIdVal.Name = "lblVendorIdVal";
            this.lblVendorIdVal.Size = new System.Drawing.Size(154, 20);
            this.lblVendorIdVal.TabIndex = 23;
            this.lblVendorIdVal.Text = "label12";
            this.lblVendorIdVal.UseMnemonic = false;
            // 
            // lblLapseTime
            // 
            this.lblLapseTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLapseTime.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblLapseTime.Location = new System.Drawing.Point(30, 62);
            this.lblLapseTime.Name = "lblLapseTime";
            this.lblLapseTime.Size = new System.Drawing.Size(100, 23);
            this.lblLapseTime.TabIndex = 16;
            this.lblLapseTime.Text = "LapseTime:";
            this.lblLapseTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLapseTimeValue
            // 
            this.lblLapseTimeValue.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLapseTimeValue.Location = new System.Drawing.Point(136, 62);
            this.lblLapseTimeValue.Name = "lblLapseTimeValue";
            this.lblLapseTimeValue.Size = new System.Drawing.Size(164, 23);
            this.lblLapseTimeValue.TabIndex = 17;
            this.lblLapseTimeValue.Text = "lapseTime";
            // 
            // lblHdr
            // 
            this.lblHdr.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblHdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHdr.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblHdr.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblHdr.Location = new System.Drawing.Point(312, 8);
            this.lblHdr.Name = "lblHdr";
            this.lblHdr.Size = new System.Drawing.Size(500, 38);
            this.lblHdr.TabIndex = 0;
            this.lblHdr.Text = "lblHdr";
            this.lblHdr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ShowTime
            // 
            this.ShowTime.Controls.Add(this.label2);
            this.ShowTime.Controls.Add(this.label1);
            this.ShowTime.Controls.Add(this.GridShowTimeLine2);
            this.ShowTime.Controls.Add(this.GridShowTimeLine1);
            this.ShowTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowTime.Font = new System.Drawing.Font("Lucida Sans", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ShowTime.Location = new System.Drawing.Point(27, 464);
            this.ShowTime.Name = "ShowTime";
            this.ShowTime.Size = new System.Drawing.Size(678, 281);
            this.ShowTime.TabIndex = 1;
            this.ShowTime.TabStop = false;
            this.ShowTime.Text = "Show Time";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Lucida Sans", 10.2F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label2.Location = new System.Drawing.Point(474, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 19);
            this.label2.TabIndex = 3;
            this.label2.Text = "Line 2";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Lucida Sans", 10.2F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Location = new System.Drawing.Point(137, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "Line 1";
            // 
            // GridShowTimeLine2
            // 
            this.GridShowTimeLine2.AllowUserToAddRows = false;
            this.GridShowTimeLine2.AllowUserToDeleteRows = false;
            this.GridShowTimeLine2.AllowUserToResizeColumns = false;
            this.GridShowTimeLine2.AllowUserToResizeRows = false;
            this.GridShowTimeLine2.BackgroundColor = System.Drawing.SystemColors.Window;
            this.GridShowTimeLine2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridShowTimeLine2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDesc2,
            this.colUp2,
            this.colDown2});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Lucida Sans", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridShowTimeLine2.DefaultCellStyle = dataGridViewCellStyle7;
            this.GridShowTimeLine2.GridColor = System.Drawing.SystemColors.WindowText;
            this.GridShowTimeLine2.Location = new System.Drawing.Point(356, 39);
            this.GridShowTimeLine2.Name = "GridShowTimeLine2";
            this.GridShowTimeLine2.ReadOnly = true;
            this.GridShowTimeLine2.RowHeadersWidth = 10;
            this.GridShowTimeLine2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.GridShowTimeLine2.RowTemplate.Height = 24;
            this.GridShowTimeLine2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.GridShowTimeLine2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridShowTimeLine2.Size = new System.Drawing.Size(316, 234);
            this.GridShowTimeLine2.TabIndex = 1;
            // 
            // GridShowTimeLine1
            // 
            this.GridShowTimeLine1.AllowUserToAddRows = false;
            this.GridShowTimeLine1.AllowUserToDeleteRows = false;
            this.GridShowTimeLine1.AllowUserToResizeColumns = false;
            this.GridShowTimeLine1.AllowUserToResizeRows = false;
            this.GridShowTimeLine1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.GridShowTimeLine1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.GridShowTimeLine1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDesc,
            this.colUp,
            this.colDown});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Lucida Sans", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridShowTimeLine1.DefaultCellStyle = dataGridViewCellStyle8;
            this.GridShowTimeLine1.GridColor = System.Drawing.SystemColors.WindowText;
            this.GridShowTimeLine1.Location = new System.Drawing.Point(26, 39);
            this.GridShowTimeLine1.Name = "GridShowTimeLine1";
            this.GridShowTimeLine1.ReadOnly = true;
            this.GridShowTimeLine1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.GridShowTimeLine1.RowHeadersWidth = 10;
            this.GridShowTimeLine1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.GridShowTimeLine1.RowTemplate.Height = 24;
            this.GridShowTimeLine1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.GridShowTimeLine1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GridShowTimeLine1.Size = new System.Drawing.Size(316, 234);
            this.GridShowTimeLine1.TabIndex = 0;
            // 
            // colDesc
            // 
            this.colDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.NullValue = "0";
            this.colDesc.DefaultCellStyle = dataGridViewCellStyle9;
            this.colDesc.HeaderText = "Test";
            this.colDesc.Name = "colDesc";
            this.colDesc.ReadOnly = true;
            this.colDesc.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDesc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colUp
            // 
            this.colUp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colUp.DefaultCellStyle = dataGridViewCellStyle10;
            this.colUp.HeaderText = "Up";
            this.colUp.Name = "colUp";
            this.colUp.ReadOnly = true;
            this.colUp.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colUp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDown
            // 
            this.colDown.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colDown.DefaultCellStyle = dataGridViewCellStyle11;
            this.colDown.DividerWidth = 1;
            this.colDown.HeaderText = "Down";
            this.colDown.Name = "colDown";
            this.colDown.ReadOnly = true;
            this.colDown.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDown.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colLFDesc
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colLFDesc.DefaultCellStyle = dataGridViewCellStyle12;
            this.colLFDesc.HeaderText = "colLFDesc";
            this.colLFDesc.Name = "colLFDesc";
            this.colLFDesc.ReadOnly = true;
            this.colLFDesc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colLFUp
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colLFUp.DefaultCellStyle = dataGridViewCellStyle13;
            this.colLFUp.HeaderText = "colLFUp";
            this.colLFUp.Name = "colLFUp";
            this.colLFUp.ReadOnly = true;
            this.colLFUp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colLFDown
            // 
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colLFDown.DefaultCellStyle = dataGridViewCellStyle14;
            this.colLFDown.HeaderText = "colLFDown";
            this.colLFDown.Name = "colLFDown";
            this.colLFDown.ReadOnly = true;
            this.colLFDown.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDesc2
            // 
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Lucida Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.NullValue = "0";
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colDesc2.DefaultCellStyle = dataGridViewCellStyle15;
            this.colDesc2.HeaderText = "colDesc2";
            this.colDesc2.Name = "colDesc2";
            this.colDesc2.ReadOnly = true;
            this.colDesc2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDesc2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colUp2
            // 
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colUp2.DefaultCellStyle = dataGridViewCellStyle16;
            this.colUp2.HeaderText = "colUp2";
            this.colUp2.Name = "colUp2";
            this.colUp2.ReadOnly = true;
            this.colUp2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colUp2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDown2
            // 
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colDown2.DefaultCellStyle = dataGridViewCellStyle17;
            this.colDown2.HeaderText = "colDown2";
            this.colDown2.Name = "colDown2";
            this.colDown2.ReadOnly = true;
            this.colDown2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDown2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Band
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Band.DefaultCellStyle = dataGridViewCellStyle18;
            this.Band.HeaderText = "Band";
            this.Band.Name = "Band";
            this.Band.ReadOnly = true;
            this.Band.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Band.Width = 80;
            // 
            // LATN
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LATN.DefaultCellStyle = dataGridViewCellStyle19;
            this.LATN.HeaderText = "LATN";
            this.LATN.Name = "LATN";
            this.LATN.ReadOnly = true;
            this.LATN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LATN.Width = 60;
            // 
            // SATN
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SATN.DefaultCellStyle = dataGridViewCellStyle20;
            this.SATN.HeaderText = "SATN";
            this.SATN.Name = "SATN";
            this.SATN.ReadOnly = true;
            this.SATN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SATN.Width = 60;
            // 
            // SNR
            // 
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SNR.DefaultCellStyle = dataGridViewCellStyle21;
            this.SNR.HeaderText = "SNR";
            this.SNR.Name = "SNR";
            this.SNR.ReadOnly = true;
            this.SNR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SNR.Width = 60;
            // 
            // Power
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Power.DefaultCellStyle = dataGridViewCellStyle22;
            this.Power.HeaderText = "Power";
            this.Power.Name = "Power";
            this.Power.ReadOnly = true;
            this.Power.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Power.Width = 60;
            // 
            // Col_GrouplLineFailureTest
            // 
            this.Col_GrouplLineFailureTest.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Col_GrouplLineFailureTest.DefaultCellStyle = dataGridViewCellStyle23;
            this.Col_GrouplLineFailureTest.DividerWidth = 1;
            this.Col_GrouplLineFailureTest.FillWeight = 146.9891F;
            this.Col_GrouplLineFailureTest.HeaderText = "Test";
            this.Col_GrouplLineFailureTest.MaxInputLength = 100;
            this.Col_GrouplLineFailureTest.Name = "Col_GrouplLineFailureTest";
            this.Col_GrouplLineFailureTest.ReadOnly = true;
            this.Col_GrouplLineFailureTest.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_GrouplLineFailureTest.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col_GrouplLineFailureTest.Width = 120;
            // 
            // Col_GroupLineFailureUp
            // 
            this.Col_GroupLineFailureUp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Col_GroupLineFailureUp.DefaultCellStyle = dataGridViewCellStyle24;
            this.Col_GroupLineFailureUp.DividerWidth = 1;
            this.Col_GroupLineFailureUp.FillWeight = 100.9826F;
            this.Col_GroupLineFailureUp.HeaderText = "Up";
            this.Col_GroupLineFailureUp.MaxInputLength = 10;
            this.Col_GroupLineFailureUp.Name = "Col_GroupLineFailureUp";
            this.Col_GroupLineFailureUp.ReadOnly = true;
            this.Col_GroupLineFailureUp.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_GroupLineFailureUp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_GroupLineFailureDown
            // 
            this.Col_GroupLineFailureDown.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Col_GroupLineFailureDown.DefaultCellStyle = dataGridViewCellStyle25;
            this.Col_GroupLineFailureDown.DividerWidth = 1;
            this.Col_GroupLineFailureDown.FillWeight = 100.744F;
            this.Col_GroupLineFailureDown.HeaderText = "Down";
            this.Col_GroupLineFailureDown.MaxInputLength = 10;
            this.Col_GroupLineFailureDown.Name = "Col_GroupLineFailureDown";
            this.Col_GroupLineFailureDown.ReadOnly = true;
            this.Col_GroupLineFailureDown.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Col_GroupLineFailureDown.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColShowTimeId
            // 
            this.ColShowTimeId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ColShowTimeId.DefaultCellStyle = dataGridViewCellStyle26;
            this.ColShowTimeId.DividerWidth = 1;
            this.ColShowTimeId.FillWeight = 14.43298F;
            this.ColShowTimeId.HeaderText = "Test";
            this.ColShowTimeId.Name = "ColShowTimeId";
            this.ColShowTimeId.ReadOnly = true;
            this.ColShowTimeId.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColShowTimeId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColShowTimeId.Width = 120;
            // 
            // colShowTimeUp
            // 
            this.colShowTimeUp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle27.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colShowTimeUp.DefaultCellStyle = dataGridViewCellStyle27;
            this.colShowTimeUp.DividerWidth = 1;
            this.colShowTimeUp.HeaderText = "Up";
            this.colShowTimeUp.Name = "colShowTimeUp";
            this.colShowTimeUp.ReadOnly = true;
            this.colShowTimeUp.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colShowTimeUp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colShowTimeDown
            // 
            this.colShowTimeDown.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle28.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colShowTimeDown.DefaultCellStyle = dataGridViewCellStyle28;
            this.colShowTimeDown.DividerWidth = 1;
            this.colShowTimeDown.FillWeight = 265.567F;
            this.colShowTimeDown.HeaderText = "Down";
            this.colShowTimeDown.Name = "colShowTimeDown";
            this.colShowTimeDown.ReadOnly = true;
            this.colShowTimeDown.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colShowTimeDown.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colLFDesc2
            // 
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle29.Font = new System.Drawing.Font("Lucida Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle29.NullValue = "0";
            this.colLFDesc2.DefaultCellStyle = dataGridViewCellStyle29;
            this.colLFDesc2.HeaderText = "colLFDesc2";
            this.colLFDesc2.Name = "colLFDesc2";
            this.colLFDesc2.ReadOnly = true;
            this.colLFDesc2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colLFUp2
            // 
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle30.Font = new System.Drawing.Font("Lucida Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle30.NullValue = "0";
            this.colLFUp2.DefaultCellStyle = dataGridViewCellStyle30;
            this.colLFUp2.HeaderText = "colLFUp2";
            this.colLFUp2.Name = "colLFUp2";
            this.colLFUp2.ReadOnly = true;
            this.colLFUp2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colLFDown2
            // 
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle31.Font = new System.Drawing.Font("Lucida Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colLFDown2.DefaultCellStyle = dataGridViewCellStyle31;
            this.colLFDown2.HeaderText = "colLFDown2";
            this.colLFDown2.Name = "colLFDown2";
            this.colLFDown2.ReadOnly = true;
            this.colLFDown2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // hlogPlot1
            // 
            this.hlogPlot1.IsBondedModem = false;
            this.hlogPlot1.IsSelected = false;
            this.hlogPlot1.Location = new System.Drawing.Point(-2, 29);
            this.hlogPlot1.Name = "hlogPlot1";
            this.hlogPlot1.PlotIndex = 0;
            this.hlogPlot1.Size = new System.Drawing.Size(890, 500);
            this.hlogPlot1.TabIndex = 1;
            // 
            // bitsPerPlot1
            // 
            this.bitsPerPlot1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bitsPerPlot1.IsBondedModem = false;
            this.bitsPerPlot1.IsSelected = false;
            this.bitsPerPlot1.Location = new System.Drawing.Point(4, 30);
            this.bitsPerPlot1.Name = "bitsPerPlot1";
            this.bitsPerPlot1.PlotIndex = 0;
            this.bitsPerPlot1.Size = new System.Drawing.Size(890, 500);
            this.bitsPerPlot1.TabIndex = 1;
            // 
            // snrPlot1
            // 
            this.snrPlot1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.snrPlot1.IsBondedModem = false;
            this.snrPlot1.IsSelected = false;
            this.snrPlot1.Location = new System.Drawing.Point(4, 36);
            this.snrPlot1.Name = "snrPlot1";
            this.snrPlot1.PlotIndex = 0;
            this.snrPlot1.Size = new System.Drawing.Size(890, 500);
            this.snrPlot1.TabIndex = 1;
            // 
            // qlnPlot1
            // 
            this.qlnPlot1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.qlnPlot1.BackColor = System.Drawing.Color.GhostWhite;
            this.qlnPlot1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.qlnPlot1.IsBondedModem = false;
            this.qlnPlot1.IsSelected = false;
            this.qlnPlot1.Location = new System.Drawing.Point(4, 40);
            this.qlnPlot1.Name = "qlnPlot1";
            this.qlnPlot1.PlotIndex = 0;
            this.qlnPlot1.Size = new System.Drawing.Size(890, 500);
            this.qlnPlot1.TabIndex = 1;
            // 
            // Band2
            // 
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle32.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Band2.DefaultCellStyle = dataGridViewCellStyle32;
            this.Band2.HeaderText = "Band";
            this.Band2.Name = "Band2";
            this.Band2.ReadOnly = true;
            this.Band2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Band2.Width = 80;
            // 
            // LATN2
            // 
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle33.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LATN2.DefaultCellStyle = dataGridViewCellStyle33;
            this.LATN2.HeaderText = "LATN2";
            this.LATN2.Name = "LATN2";
            this.LATN2.ReadOnly = true;
            this.LATN2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LATN2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LATN2.Width = 60;
            // 
            // SATN2
            // 
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle34.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SATN2.DefaultCellStyle = dataGridViewCellStyle34;
            this.SATN2.HeaderText = "SATN";
            this.SATN2.Name = "SATN2";
            this.SATN2.ReadOnly = true;
            this.SATN2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SATN2.Width = 60;
            // 
            // SNR2
            // 
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle35.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SNR2.DefaultCellStyle = dataGridViewCellStyle35;
            this.SNR2.HeaderText = "SNR";
            this.SNR2.Name = "SNR2";
            this.SNR2.ReadOnly = true;
            this.SNR2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SNR2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SNR2.Width = 60;
            // 
            // Power2
            // 
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle36.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Power2.DefaultCellStyle = dataGridViewCellStyle36;
            this.Power2.HeaderText = "Power";
            this.Power2.Name = "Power2";
            this.Power2.ReadOnly = true;
            this.Power2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Power2.Width = 60;
            // 
            // frmBondedModem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1240, 1092);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBondedModem";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmBondedModem";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmBondedModem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg_GroupShowTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dg_GroupLineFailure)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridLineFailure2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLineFailure1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridBandStatus1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridBandStatus2)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.collapsiblePanel0.ResumeLayout(false);
            this.collapsiblePanel1.ResumeLayout(false);
            this.collapsiblePanel2.ResumeLayout(false);
            this.collapsiblePanel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ShowTime.ResumeLayout(false);
            this.ShowTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridShowTimeLine2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridShowTimeLine1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dg_GroupShowTime;
        private System.Windows.Forms.DataGridView dg_GroupLineFailure;
        private System.Windows.Forms.Label lblGroupShowTime;
        private System.Windows.Forms.Label lblGroupLineFailure;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblHdr;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblDateTxt;
        private System.Windows.Forms.Label lblVendorIdVal;
        private System.Windows.Forms.Label lblModemVerTxt;
        private System.Windows.Forms.Label lblVendorIdTxt;
        private System.Windows.Forms.Label lblModemVerVal;
        private System.Windows.Forms.Label tblTypeTxt;
        private System.Windows.Forms.Label lblTypeVal;
        private System.Windows.Forms.Label lblNameTxt;
        private System.Windows.Forms.Label lblProfileTxt;
        private System.Windows.Forms.Label lblProfileVal;
        private System.Windows.Forms.Label lblNameVal;
        private System.Windows.Forms.Label lblDateVal;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private OVT.CustomControls.CollapsiblePanel collapsiblePanel2;
        private OVT.CustomControls.CollapsiblePanel collapsiblePanel1;
        private OVT.CustomControls.CollapsiblePanel collapsiblePanel0;
        private OVT.CustomControls.CollapsiblePanel collapsiblePanel4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView GridLineFailure2;
        private System.Windows.Forms.DataGridView GridLineFailure1;
        private System.Windows.Forms.GroupBox ShowTime;
        private System.Windows.Forms.DataGridView GridShowTimeLine2;
        private System.Windows.Forms.DataGridView GridShowTimeLine1;
        private System.Windows.Forms.Label lblLapseTimeValue;
        private System.Windows.Forms.Label lblLapseTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView GridBandStatus1;
        private System.Windows.Forms.DataGridView GridBandStatus2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDown;
        private FentaTra.UserControls.DslPlot hlogPlot1;
        private FentaTra.UserControls.DslPlot bitsPerPlot1;
        private FentaTra.UserControls.DslPlot snrPlot1;
        private FentaTra.UserControls.DslPlot qlnPlot1;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Label lblPhyValue;
        private System.Windows.Forms.Label lblPhyText;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLFDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLFUp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLFDown;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDesc2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUp2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDown2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColShowTimeId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShowTimeUp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colShowTimeDown;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_GrouplLineFailureTest;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_GroupLineFailureUp;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_GroupLineFailureDown;
        private System.Windows.Forms.DataGridViewTextBoxColumn Band;
        private System.Windows.Forms.DataGridViewTextBoxColumn LATN;
        private System.Windows.Forms.DataGridViewTextBoxColumn SATN;
        private System.Windows.Forms.DataGridViewTextBoxColumn SNR;
        private System.Windows.Forms.DataGridViewTextBoxColumn Power;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLFDesc2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLFUp2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLFDown2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Band2;
        private System.Windows.Forms.DataGridViewTextBoxColumn LATN2;
        private System.Windows.Forms.DataGridViewTextBoxColumn SATN2;
        private System.Windows.Forms.DataGridViewTextBoxColumn SNR2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Power2;
    }
}
