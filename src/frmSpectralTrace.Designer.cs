namespace FentaTra
{
  partial class frmSpectralTrace
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.lblFilterVal = new System.Windows.Forms.Label();
      this.lblFilterTxt = new System.Windows.Forms.Label();
      this.lblDateVal = new System.Windows.Forms.Label();
      this.lblDateTxt = new System.Windows.Forms.Label();
      this.lblNameVal = new System.Windows.Forms.Label();
      this.lblNameTxt = new System.Windows.Forms.Label();
      this.lblHdr = new System.Windows.Forms.Label();
      this.lblTraceTypeVal = new System.Windows.Forms.Label();
      this.lblTraceType = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.plotSpectral = new MilalioPlotCtrl();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblFilterVal
      // 
      this.lblFilterVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblFilterVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
      this.lblFilterVal.Location = new System.Drawing.Point(160, 30);
      this.lblFilterVal.Name = "lblFilterVal";
      this.lblFilterVal.Size = new System.Drawing.Size(112, 15);
      this.lblFilterVal.TabIndex = 14;
      this.lblFilterVal.Text = "lblFilterVal";
      this.lblFilterVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblFilterTxt
      // 
      this.lblFilterTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblFilterTxt.Location = new System.Drawing.Point(47, 30);
      this.lblFilterTxt.Name = "lblFilterTxt";
      this.lblFilterTxt.Size = new System.Drawing.Size(112, 15);
      this.lblFilterTxt.TabIndex = 13;
      this.lblFilterTxt.Text = "lblFilterTxt";
      this.lblFilterTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblDateVal
      // 
      this.lblDateVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDateVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
      this.lblDateVal.Location = new System.Drawing.Point(446, 9);
      this.lblDateVal.Name = "lblDateVal";
      this.lblDateVal.Size = new System.Drawing.Size(135, 15);
      this.lblDateVal.TabIndex = 12;
      this.lblDateVal.Text = "lblDateVal";
      this.lblDateVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblDateTxt
      // 
      this.lblDateTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDateTxt.Location = new System.Drawing.Point(333, 9);
      this.lblDateTxt.Name = "lblDateTxt";
      this.lblDateTxt.Size = new System.Drawing.Size(112, 15);
      this.lblDateTxt.TabIndex = 11;
      this.lblDateTxt.Text = "lblDateTxt";
      this.lblDateTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblNameVal
      // 
      this.lblNameVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblNameVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
      this.lblNameVal.Location = new System.Drawing.Point(160, 9);
      this.lblNameVal.Name = "lblNameVal";
      this.lblNameVal.Size = new System.Drawing.Size(112, 15);
      this.lblNameVal.TabIndex = 10;
      this.lblNameVal.Text = "lblNameVal";
      this.lblNameVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblNameTxt
      // 
      this.lblNameTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblNameTxt.Location = new System.Drawing.Point(47, 9);
      this.lblNameTxt.Name = "lblNameTxt";
      this.lblNameTxt.Size = new System.Drawing.Size(112, 15);
      this.lblNameTxt.TabIndex = 9;
      this.lblNameTxt.Text = "lblNameTxt";
      this.lblNameTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblHdr
      // 
      this.lblHdr.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.lblHdr.Font = new System.Drawing.Font("Arial", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblHdr.Location = new System.Drawing.Point(0, 0);
      this.lblHdr.Name = "lblHdr";
      this.lblHdr.Size = new System.Drawing.Size(623, 26);
      this.lblHdr.TabIndex = 8;
      this.lblHdr.Text = "lblHdr";
      this.lblHdr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // lblTraceTypeVal
      // 
      this.lblTraceTypeVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTraceTypeVal.ForeColor = System.Drawing.SystemColors.MenuHighlight;
      this.lblTraceTypeVal.Location = new System.Drawing.Point(446, 30);
      this.lblTraceTypeVal.Name = "lblTraceTypeVal";
      this.lblTraceTypeVal.Size = new System.Drawing.Size(135, 15);
      this.lblTraceTypeVal.TabIndex = 16;
      this.lblTraceTypeVal.Text = "lblTraceTypeVal";
      this.lblTraceTypeVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblTraceType
      // 
      this.lblTraceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTraceType.Location = new System.Drawing.Point(333, 30);
      this.lblTraceType.Name = "lblTraceType";
      this.lblTraceType.Size = new System.Drawing.Size(112, 15);
      this.lblTraceType.TabIndex = 15;
      this.lblTraceType.Text = "lblTraceType";
      this.lblTraceType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // panel1
      // 
      this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
      this.panel1.Controls.Add(this.lblTraceTypeVal);
      this.panel1.Controls.Add(this.lblTraceType);
      this.panel1.Controls.Add(this.lblFilterVal);
      this.panel1.Controls.Add(this.lblFilterTxt);
      this.panel1.Controls.Add(this.lblDateVal);
      this.panel1.Controls.Add(this.lblDateTxt);
      this.panel1.Controls.Add(this.lblNameVal);
      this.panel1.Controls.Add(this.lblNameTxt);
      this.panel1.Location = new System.Drawing.Point(0, 29);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(623, 64);
      this.panel1.TabIndex = 17;
      // 
      // plotSpectral
      // 
      this.plotSpectral.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.plotSpectral.HorizontalGridCount = 8;
      this.plotSpectral.HorizontalUnitText = null;
      this.plotSpectral.Location = new System.Drawing.Point(0, 93);
      this.plotSpectral.Margin = new System.Windows.Forms.Padding(4);
      this.plotSpectral.Name = "plotSpectral";
      this.plotSpectral.Size = new System.Drawing.Size(623, 365);
      this.plotSpectral.TabIndex = 0;
      this.plotSpectral.VerticalGridCount = 9;
      this.plotSpectral.VerticalUnitText = null;
      // 
      // frmSpectralTrace
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.ClientSize = new System.Drawing.Size(623, 458);
      this.ControlBox = false;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.lblHdr);
      this.Controls.Add(this.plotSpectral);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmSpectralTrace";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Text = "frmSpectralTrace";
      this.Load += new System.EventHandler(this.frmSpectralTrace_Load);
      this.VisibleChanged += new System.EventHandler(this.frmSpectralTrace_VisibleChanged);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    private MilalioPlotCtrl plotSpectral;
    private System.Windows.Forms.Label lblFilterVal;
    private System.Windows.Forms.Label lblFilterTxt;
    private System.Windows.Forms.Label lblDateVal;
    private System.Windows.Forms.Label lblDateTxt;
    private System.Windows.Forms.Label lblNameVal;
    private System.Windows.Forms.Label lblNameTxt;
    private System.Windows.Forms.Label lblHdr;
    private System.Windows.Forms.Label lblTraceTypeVal;
    private System.Windows.Forms.Label lblTraceType;
    private System.Windows.Forms.Panel panel1;
  }
}
