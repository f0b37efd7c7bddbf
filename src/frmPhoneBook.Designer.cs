namespace FentaTra
{
    partial class frmPhoneBook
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblHdr = new System.Windows.Forms.Label();
            this.dgvPhoneBook = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPhoneBook)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHdr
            // 
            this.lblHdr.Font = new System.Drawing.Font("Arial", 16.2F, System.Drawing.FontStyle.Bold);
            this.lblHdr.Location = new System.Drawing.Point(0, 0);
            this.lblHdr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblHdr.Name = "lblHdr";
            this.lblHdr.Size = new System.Drawing.Size(700, 32);
            this.lblHdr.TabIndex = 1;
            this.lblHdr.Text = "lblHdr";
            this.lblHdr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // dgvPhoneBook
            // 
            this.dgvPhoneBook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvPhoneBook.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvPhoneBook.BorderStyle = System.Windows.Forms.BorderStyle.None;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPhoneBook.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvPhoneBook.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPhoneBook.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colNumber});
            this.dgvPhoneBook.Location = new System.Drawing.Point(15, 50);
            this.dgvPhoneBook.Margin = new System.Windows.Forms.Padding(4);
            this.dgvPhoneBook.Name = "dgvPhoneBook";
            this.dgvPhoneBook.RowTemplate.Height = 24;
            this.dgvPhoneBook.Size = new System.Drawing.Size(500, 350);
            this.dgvPhoneBook.TabIndex = 2;
            this.dgvPhoneBook.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvPhoneBook_CellBeginEdit);
            this.dgvPhoneBook.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvPhoneBook_UserDeletedRow);
            this.dgvPhoneBook.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvPhoneBook_CellValidating);
            // 
            // colName
            // 
            this.colName.HeaderText = "colName";
            this.colName.Name = "colName";
            this.colName.Width = 250;
            // 
            // colNumber
            // 
            this.colNumber.HeaderText = "colNumber";
            this.colNumber.Name = "colNumber";
            this.colNumber.Width = 175;
            // 
            // frmPhoneBook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.ControlBox = false;
            this.Controls.Add(this.dgvPhoneBook);
            this.Controls.Add(this.lblHdr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPhoneBook";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "frmPhoneBook";
            this.Load += new System.EventHandler(this.frmPhoneBook_Load);
            this.VisibleChanged += new System.EventHandler(this.frmPhoneBook_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPhoneBook)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblHdr;
        private System.Windows.Forms.DataGridView dgvPhoneBook;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
    }
}
