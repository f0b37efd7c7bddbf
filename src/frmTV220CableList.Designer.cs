namespace FentaTra
{
    partial class frmTV220CableList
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
            this.dgvCableList = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colVp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLoss = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonFactoryCables = new System.Windows.Forms.Button();
            this.buttonUserList = new System.Windows.Forms.Button();
            this.buttonCustomList = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCableList)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvCableList
            // 
            this.dgvCableList.AllowUserToResizeRows = false;
            this.dgvCableList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvCableList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCableList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCableList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colType,
            this.colVp,
            this.colLoss});
            this.dgvCableList.Location = new System.Drawing.Point(9, 148);
            this.dgvCableList.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dgvCableList.Name = "dgvCableList";
            this.dgvCableList.Size = new System.Drawing.Size(1032, 599);
            this.dgvCableList.TabIndex = 0;
            this.dgvCableList.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvCableList_CellBeginEdit);
            this.dgvCableList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCableList_CellEndEdit);
            this.dgvCableList.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvCableList_CellValidating);
            this.dgvCableList.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvCableList_DefaultValuesNeeded);
            this.dgvCableList.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgvCableList_UserDeletingRow);
            // 
            // colName
            // 
            this.colName.FillWeight = 60F;
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colType
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colType.DefaultCellStyle = dataGridViewCellStyle1;
            this.colType.FillWeight = 30F;
            this.colType.HeaderText = "Type";
            this.colType.Name = "colType";
            this.colType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colVp
            // 
            dataGridViewCellStyle2.Format = "0.00";
            dataGridViewCellStyle2.NullValue = null;
            this.colVp.DefaultCellStyle = dataGridViewCellStyle2;
            this.colVp.FillWeight = 10F;
            this.colVp.HeaderText = "Vp";
            this.colVp.Name = "colVp";
            this.colVp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colLoss
            // 
            dataGridViewCellStyle3.Format = "0.#0";
            dataGridViewCellStyle3.NullValue = null;
            this.colLoss.DefaultCellStyle = dataGridViewCellStyle3;
            this.colLoss.FillWeight = 10F;
            this.colLoss.HeaderText = "Loss";
            this.colLoss.Name = "colLoss";
            this.colLoss.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // buttonFactoryCables
            // 
            this.buttonFactoryCables.Location = new System.Drawing.Point(265, 74);
            this.buttonFactoryCables.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonFactoryCables.Name = "buttonFactoryCables";
            this.buttonFactoryCables.Size = new System.Drawing.Size(156, 44);
            this.buttonFactoryCables.TabIndex = 1;
            this.buttonFactoryCables.Text = "Load Factory Cables";
            this.buttonFactoryCables.UseVisualStyleBackColor = true;
            this.buttonFactoryCables.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonFactoryCables_MouseClick);
            // 
            // buttonUserList
            // 
            this.buttonUserList.Location = new System.Drawing.Point(439, 74);
            this.buttonUserList.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonUserList.Name = "buttonUserList";
            this.buttonUserList.Size = new System.Drawing.Size(156, 44);
            this.buttonUserList.TabIndex = 2;
            this.buttonUserList.Text = "Copy to User List";
            this.buttonUserList.UseVisualStyleBackColor = true;
            this.buttonUserList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttonUserList_MouseClick);
            // 
            // buttonCustomList
            // 
            this.buttonCustomList.Location = new System.Drawing.Point(612, 74);
            this.buttonCustomList.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonCustomList.Name = "buttonCustomList";
            this.buttonCustomList.Size = new System.Drawing.Size(156, 44);
            this.buttonCustomList.TabIndex = 3;
            this.buttonCustomList.Text = "Copy to Custom List";
            this.buttonCustomList.UseVisualStyleBackColor = true;
            this.buttonCustomList.Click += new System.EventHandler(this.buttonCustomList_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(224, 15);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(584, 44);
            this.labelTitle.TabIndex = 4;
            this.labelTitle.Text = "Factory Cable List";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel1.Controls.Add(this.labelTitle);
            this.panel1.Controls.Add(this.buttonCustomList);
            this.panel1.Controls.Add(this.buttonUserList);
            this.panel1.Controls.Add(this.buttonFactoryCables);
            this.panel1.Location = new System.Drawing.Point(8, 7);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1032, 133);
            this.panel1.TabIndex = 5;
            // 
            // frmTV220CableList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1051, 767);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dgvCableList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTV220CableList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "frmTV220CableList";
            this.Leave += new System.EventHandler(this.frmTV220CableList_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCableList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvCableList;
        private System.Windows.Forms.Button buttonFactoryCables;
        private System.Windows.Forms.Button buttonUserList;
        private System.Windows.Forms.Button buttonCustomList;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewComboBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLoss;
    }
}
