namespace FentaTra
{
    partial class frmSingleCable
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvSingleCable = new System.Windows.Forms.DataGridView();
            this.colDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGauge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaterial = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colResistivity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTempCoeff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVOP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTDRDefault = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colRFLDefault = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblHdr = new System.Windows.Forms.Label();
            this.cbResistivityUnit = new System.Windows.Forms.ComboBox();
            this.lblResistivityUnit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSingleCable)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSingleCable
            // 
            this.dgvSingleCable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvSingleCable.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSingleCable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSingleCable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSingleCable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSingleCable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDesc,
            this.colGauge,
            this.colMaterial,
            this.colResistivity,
            this.colTemp,
            this.colTempCoeff,
            this.colVOP,
            this.colTDRDefault,
            this.colRFLDefault,
            this.colFlag});
            this.dgvSingleCable.Location = new System.Drawing.Point(15, 100);
            this.dgvSingleCable.Margin = new System.Windows.Forms.Padding(4);
            this.dgvSingleCable.Name = "dgvSingleCable";
            this.dgvSingleCable.RowTemplate.Height = 24;
            this.dgvSingleCable.Size = new System.Drawing.Size(950, 700);
            this.dgvSingleCable.TabIndex = 4;
            this.dgvSingleCable.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvSingleCable_CellBeginEdit);
            this.dgvSingleCable.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvSingleCable_CellValidating);
            this.dgvSingleCable.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSingleCable_CellEndEdit);
            this.dgvSingleCable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSingleCable_CellContentClick);
            this.dgvSingleCable.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvSingleCable_UserDeletingRow);
            // 
            // colDesc
            // 
            this.colDesc.HeaderText = "colDesc";
            this.colDesc.Name = "colDesc";
            this.colDesc.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDesc.Width = 150;
            // 
            // colGauge
            // 
            this.colGauge.HeaderText = "colGauge";
            this.colGauge.Name = "colGauge";
            // 
            // colMaterial
            // 
            this.colMaterial.HeaderText = "colMaterial";
            this.colMaterial.Name = "colMaterial";
            this.colMaterial.Width = 75;
            // 
            // colResistivity
            // 
            this.colResistivity.HeaderText = "colResistivity";
            this.colResistivity.Name = "colResistivity";
            this.colResistivity.Width = 75;
            // 
            // colTemp
            // 
            dataGridViewCellStyle2.Format = "N0";
            dataGridViewCellStyle2.NullValue = null;
            this.colTemp.DefaultCellStyle = dataGridViewCellStyle2;
            this.colTemp.HeaderText = "colTemp";
            this.colTemp.Name = "colTemp";
            // 
            // colTempCoeff
            // 
            this.colTempCoeff.HeaderText = "colTempCoeff";
            this.colTempCoeff.Name = "colTempCoeff";
            // 
            // colVOP
            // 
            dataGridViewCellStyle3.NullValue = null;
            this.colVOP.DefaultCellStyle = dataGridViewCellStyle3;
            this.colVOP.HeaderText = "colVOP";
            this.colVOP.Name = "colVOP";
            // 
            // colTDRDefault
            // 
            this.colTDRDefault.HeaderText = "colTDRDefault";
            this.colTDRDefault.Name = "colTDRDefault";
            this.colTDRDefault.ReadOnly = true;
            this.colTDRDefault.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colTDRDefault.Width = 75;
            // 
            // colRFLDefault
            // 
            this.colRFLDefault.HeaderText = "colRFLDefault";
            this.colRFLDefault.Name = "colRFLDefault";
            this.colRFLDefault.ReadOnly = true;
            this.colRFLDefault.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colRFLDefault.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colRFLDefault.Width = 75;
            // 
            // colFlag
            // 
            this.colFlag.HeaderText = "colFlag";
            this.colFlag.Name = "colFlag";
            this.colFlag.Visible = false;
            // 
            // lblHdr
            // 
            this.lblHdr.BackColor = System.Drawing.SystemColors.Window;
            this.lblHdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHdr.Location = new System.Drawing.Point(0, 0);
            this.lblHdr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHdr.Name = "lblHdr";
            this.lblHdr.Size = new System.Drawing.Size(1050, 32);
            this.lblHdr.TabIndex = 3;
            this.lblHdr.Text = "lblHdr";
            this.lblHdr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cbResistivityUnit
            // 
            this.cbResistivityUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResistivityUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbResistivityUnit.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.cbResistivityUnit.FormattingEnabled = true;
            this.cbResistivityUnit.Location = new System.Drawing.Point(165, 37);
            this.cbResistivityUnit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cbResistivityUnit.Name = "cbResistivityUnit";
            this.cbResistivityUnit.Size = new System.Drawing.Size(190, 26);
            this.cbResistivityUnit.TabIndex = 5;
            this.cbResistivityUnit.SelectedIndexChanged += new System.EventHandler(this.cbResistivityUnit_SelectedIndexChanged);
            // 
            // lblResistivityUnit
            // 
            this.lblResistivityUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResistivityUnit.Location = new System.Drawing.Point(15, 40);
            this.lblResistivityUnit.Name = "lblResistivityUnit";
            this.lblResistivityUnit.Size = new System.Drawing.Size(150, 19);
            this.lblResistivityUnit.TabIndex = 6;
            this.lblResistivityUnit.Text = "lblResistivityUnit";
            this.lblResistivityUnit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // frmSingleCable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1050, 800);
            this.ControlBox = false;
            this.Controls.Add(this.lblResistivityUnit);
            this.Controls.Add(this.cbResistivityUnit);
            this.Controls.Add(this.dgvSingleCable);
            this.Controls.Add(this.lblHdr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSingleCable";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "frmSingleCable";
            this.Load += new System.EventHandler(this.frmSingleCable_Load);
            this.VisibleChanged += new System.EventHandler(this.frmSingleCable_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSingleCable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvSingleCable;
        private System.Windows.Forms.Label lblHdr;
        private System.Windows.Forms.ComboBox cbResistivityUnit;
        private System.Windows.Forms.Label lblResistivityUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGauge;
        private System.Windows.Forms.DataGridViewComboBoxColumn colMaterial;
        private System.Windows.Forms.DataGridViewTextBoxColumn colResistivity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTemp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTempCoeff;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVOP;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colTDRDefault;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colRFLDefault;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFlag;
    }
}
