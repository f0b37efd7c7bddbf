namespace FentaTra
{
    partial class frmTdrCable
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
            this.lblHdr = new System.Windows.Forms.Label();
            this.dgvTdrCable = new System.Windows.Forms.DataGridView();
            this.colDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGauge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVOP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTdrCable)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHdr
            // 
            this.lblHdr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHdr.Location = new System.Drawing.Point(0, 0);
            this.lblHdr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHdr.Name = "lblHdr";
            this.lblHdr.Size = new System.Drawing.Size(700, 32);
            this.lblHdr.TabIndex = 1;
            this.lblHdr.Text = "lblHdr";
            this.lblHdr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // dgvTdrCable
            // 
            this.dgvTdrCable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTdrCable.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvTdrCable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTdrCable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTdrCable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTdrCable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDesc,
            this.colGauge,
            this.colVOP});
            this.dgvTdrCable.Location = new System.Drawing.Point(15, 50);
            this.dgvTdrCable.Margin = new System.Windows.Forms.Padding(4);
            this.dgvTdrCable.Name = "dgvTdrCable";
            this.dgvTdrCable.RowTemplate.Height = 24;
            this.dgvTdrCable.Size = new System.Drawing.Size(500, 350);
            this.dgvTdrCable.TabIndex = 2;
            this.dgvTdrCable.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvTdrCable_CellBeginEdit);
            this.dgvTdrCable.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvTdrCable_UserDeletedRow);
            this.dgvTdrCable.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvTdrCable_CellValidating);
            // 
            // colDesc
            // 
            this.colDesc.HeaderText = "colDesc";
            this.colDesc.Name = "colDesc";
            this.colDesc.Width = 175;
            // 
            // colGauge
            // 
            this.colGauge.HeaderText = "colGauge";
            this.colGauge.Name = "colGauge";
            this.colGauge.Width = 150;
            // 
            // colVOP
            // 
            this.colVOP.HeaderText = "colVOP";
            this.colVOP.Name = "colVOP";
            // 
            // frmTdrCable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.ControlBox = false;
            this.Controls.Add(this.dgvTdrCable);
            this.Controls.Add(this.lblHdr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTdrCable";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "frmTdrCable";
            this.Load += new System.EventHandler(this.frmTdrCable_Load);
            this.VisibleChanged += new System.EventHandler(this.frmTdrCable_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTdrCable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblHdr;
        private System.Windows.Forms.DataGridView dgvTdrCable;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGauge;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVOP;
    }
}
