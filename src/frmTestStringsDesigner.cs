/*
 * Builds the form's only control, a grid with a Name column 175 wide and a Text column 400 wide.
 * It also wires Load and VisibleChanged to the handlers that fill that grid.
 */
namespace FentaTra
{
    partial class frmTestStrings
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
            this.dgvStrings = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStrings)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvStrings
            // 
            this.dgvStrings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStrings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colText});
            this.dgvStrings.Location = new System.Drawing.Point(13, 13);
            this.dgvStrings.Name = "dgvStrings";
            this.dgvStrings.RowTemplate.Height = 24;
            this.dgvStrings.Size = new System.Drawing.Size(618, 614);
            this.dgvStrings.TabIndex = 0;
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.Width = 175;
            // 
            // colText
            // 
            this.colText.HeaderText = "Text";
            this.colText.Name = "colText";
            this.colText.Width = 400;
            // 
            // frmTestStrings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 639);
            this.Controls.Add(this.dgvStrings);
            this.Name = "frmTestStrings";
            this.Text = "List of Strings";
            this.Load += new System.EventHandler(this.frmTestStrings_Load);
            this.VisibleChanged += new System.EventHandler(this.frmTestStrings_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStrings)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// AddString's Cells[0] and Cells[1] refer to colName and colText, following the order in
        /// which Columns.AddRange adds them.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvStrings;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colText;
    }
}
