namespace FentaTra
{
	public partial class frmImpNoise
	{
		private System.Windows.Forms.Label lblTermModeVal;
		private System.Windows.Forms.Label lblTermModeTxt;
		private System.Windows.Forms.Label lblFilterVal;
		private System.Windows.Forms.Label lblFilterTxt;
		private System.Windows.Forms.Label lblDateVal;
		private System.Windows.Forms.Label lblDateTxt;
		private System.Windows.Forms.Label lblNameVal;
		private System.Windows.Forms.Label lblNameTxt;
		private System.Windows.Forms.Label lblHdr;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			this.lblTermModeVal = new System.Windows.Forms.Label();
			this.lblTermModeTxt = new System.Windows.Forms.Label();
			this.lblFilterVal = new System.Windows.Forms.Label();
			this.lblFilterTxt = new System.Windows.Forms.Label();
			this.lblDateVal = new System.Windows.Forms.Label();
			this.lblDateTxt = new System.Windows.Forms.Label();
			this.lblNameVal = new System.Windows.Forms.Label();
			this.lblNameTxt = new System.Windows.Forms.Label();
			this.lblHdr = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.barImp = new MilalioBarCtrl();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			//
			//lblTermModeVal
			//
			this.lblTermModeVal.BackColor = System.Drawing.Color.Transparent;
			this.lblTermModeVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTermModeVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.lblTermModeVal.Location = new System.Drawing.Point(592, 36);
			this.lblTermModeVal.Name = "lblTermModeVal";
			this.lblTermModeVal.Size = new System.Drawing.Size(150, 19);
			this.lblTermModeVal.TabIndex = 25;
			this.lblTermModeVal.Text = "lblTermModeVal";
			this.lblTermModeVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//lblTermModeTxt
			//
			this.lblTermModeTxt.BackColor = System.Drawing.Color.Transparent;
			this.lblTermModeTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblTermModeTxt.Location = new System.Drawing.Point(442, 36);
			this.lblTermModeTxt.Name = "lblTermModeTxt";
			this.lblTermModeTxt.Size = new System.Drawing.Size(150, 19);
			this.lblTermModeTxt.TabIndex = 24;
			this.lblTermModeTxt.Text = "lblTermModeTxt";
			this.lblTermModeTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//lblFilterVal
			//
			this.lblFilterVal.BackColor = System.Drawing.Color.Transparent;
			this.lblFilterVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblFilterVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.lblFilterVal.Location = new System.Drawing.Point(252, 36);
			this.lblFilterVal.Name = "lblFilterVal";
			this.lblFilterVal.Size = new System.Drawing.Size(150, 19);
			this.lblFilterVal.TabIndex = 23;
			this.lblFilterVal.Text = "lblFilterVal";
			this.lblFilterVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//lblFilterTxt
			//
			this.lblFilterTxt.BackColor = System.Drawing.Color.Transparent;
			this.lblFilterTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblFilterTxt.Location = new System.Drawing.Point(102, 36);
			this.lblFilterTxt.Name = "lblFilterTxt";
			this.lblFilterTxt.Size = new System.Drawing.Size(150, 19);
			this.lblFilterTxt.TabIndex = 22;
			this.lblFilterTxt.Text = "lblFilterTxt";
			this.lblFilterTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//lblDateVal
			//
			this.lblDateVal.BackColor = System.Drawing.Color.Transparent;
			this.lblDateVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblDateVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.lblDateVal.Location = new System.Drawing.Point(592, 12);
			this.lblDateVal.Name = "lblDateVal";
			this.lblDateVal.Size = new System.Drawing.Size(150, 18);
			this.lblDateVal.TabIndex = 21;
			this.lblDateVal.Text = "lblDateVal";
			this.lblDateVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//lblDateTxt
			//
			this.lblDateTxt.BackColor = System.Drawing.Color.Transparent;
			this.lblDateTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblDateTxt.Location = new System.Drawing.Point(442, 12);
			this.lblDateTxt.Name = "lblDateTxt";
			this.lblDateTxt.Size = new System.Drawing.Size(150, 18);
			this.lblDateTxt.TabIndex = 20;
			this.lblDateTxt.Text = "lblDateTxt";
			this.lblDateTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//lblNameVal
			//
			this.lblNameVal.BackColor = System.Drawing.Color.Transparent;
			this.lblNameVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblNameVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.lblNameVal.Location = new System.Drawing.Point(252, 12);
			this.lblNameVal.Name = "lblNameVal";
			this.lblNameVal.Size = new System.Drawing.Size(150, 18);
			this.lblNameVal.TabIndex = 19;
			this.lblNameVal.Text = "lblNameVal";
			this.lblNameVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//lblNameTxt
			//
			this.lblNameTxt.BackColor = System.Drawing.Color.Transparent;
			this.lblNameTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblNameTxt.Location = new System.Drawing.Point(102, 12);
			this.lblNameTxt.Name = "lblNameTxt";
			this.lblNameTxt.Size = new System.Drawing.Size(150, 18);
			this.lblNameTxt.TabIndex = 18;
			this.lblNameTxt.Text = "lblNameTxt";
			this.lblNameTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//lblHdr
			//
			this.lblHdr.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblHdr.BackColor = System.Drawing.Color.Transparent;
			this.lblHdr.Font = new System.Drawing.Font("Arial", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblHdr.Location = new System.Drawing.Point(-55, 0);
			this.lblHdr.Name = "lblHdr";
			this.lblHdr.Size = new System.Drawing.Size(842, 32);
			this.lblHdr.TabIndex = 17;
			this.lblHdr.Text = "lblHdr";
			this.lblHdr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			//panel1
			//
			this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.panel1.Controls.Add(this.lblTermModeVal);
			this.panel1.Controls.Add(this.lblTermModeTxt);
			this.panel1.Controls.Add(this.lblFilterVal);
			this.panel1.Controls.Add(this.lblFilterTxt);
			this.panel1.Controls.Add(this.lblDateVal);
			this.panel1.Controls.Add(this.lblDateTxt);
			this.panel1.Controls.Add(this.lblNameVal);
			this.panel1.Controls.Add(this.lblNameTxt);
			this.panel1.Location = new System.Drawing.Point(-55, 38);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(842, 77);
			this.panel1.TabIndex = 26;
			//
			//barImp
			//
			this.barImp.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.barImp.DataLength = 0;
			this.barImp.HorizontalUnitText = null;
			this.barImp.Location = new System.Drawing.Point(0, 115);
			this.barImp.Margin = new System.Windows.Forms.Padding(8);
			this.barImp.Name = "barImp";
			this.barImp.Size = new System.Drawing.Size(732, 265);
			this.barImp.TabIndex = 0;
			this.barImp.VerticalUnitText = null;
			//
			//frmImpNoise
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(732, 400);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblHdr);
			this.Controls.Add(this.barImp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmImpNoise";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmImpNoise_Load);
			this.VisibleChanged += new System.EventHandler(this.frmImpNoise_VisibleChanged);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
