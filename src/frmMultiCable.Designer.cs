namespace FentaTra
{
    partial class frmMultiCable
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
            this.dgvMultiCable = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCable = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblHdr = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMultiCable)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvMultiCable
            // 
            this.dgvMultiCable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvMultiCable.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvMultiCable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMultiCable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMultiCable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMultiCable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colCable,
            this.colLength});
            this.dgvMultiCable.Location = new System.Drawing.Point(15, 60);
            this.dgvMultiCable.Margin = new System.Windows.Forms.Padding(4);
            this.dgvMultiCable.Name = "dgvMultiCable";
            this.dgvMultiCable.RowTemplate.Height = 24;
            this.dgvMultiCable.Size = new System.Drawing.Size(950, 700);
            this.dgvMultiCable.TabIndex = 4;
            this.dgvMultiCable.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvMultiCable_CellBeginEdit);
            this.dgvMultiCable.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvMultiCable_CellValidating);
            this.dgvMultiCable.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMultiCable_CellEndEdit);
            this.dgvMultiCable.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvMultiCable_UserDeletedRow);
            // 
            // colName
            // 
            this.colName.HeaderText = "colName";
            this.colName.Name = "colName";
            this.colName.Width = 200;
            // 
            // colCable
            // 
            this.colCable.HeaderText = "colCable";
            this.colCable.Name = "colCable";
            this.colCable.Width = 300;
            // 
            // colLength
            // 
            this.colLength.HeaderText = "colLength";
            this.colLength.Name = "colLength";
            this.colLength.Width = 120;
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
            // frmMultiCable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1050, 800);
            this.ControlBox = false;
            this.Controls.Add(this.dgvMultiCable);
            this.Controls.Add(this.lblHdr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMultiCable";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "frmMultiCable";
            this.Load += new System.EventHandler(this.frmMultiCable_Load);
            this.VisibleChanged += new System.EventHandler(this.frmMultiCable_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMultiCable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvMultiCable;
        private System.Windows.Forms.Label lblHdr;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewComboBoxColumn colCable;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLength;
    }
}
