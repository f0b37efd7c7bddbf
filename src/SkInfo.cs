/*
 * Shows a header and seven caption/value label pairs: a serial number and six counts.
 * InitializeStrings fills the captions from StringManager and resets every value label to the
 * placeholder text in naText. It runs on Load and again each time the control becomes visible. The
 * write-only SidekickInfo property then fills the value labels, or resets them when given null.
 * Because becoming visible resets the values, assign SidekickInfo after the control is shown, or
 * the numbers are replaced by the placeholder. The Paint handler draws a white-to-light-blue
 * gradient behind the transparent labels.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Drawing2D;
using System.Text;

namespace FentaTra
{
	/// <summary>
	/// Summary description for SkInfo.
	/// </summary>
	public class SkInfo : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Placeholder for every value label. It is set here so the SidekickInfo setter has text
		/// even before Load, and InitializeStrings reloads it so it follows the current language.
		/// </summary>
		private string naText = StringManager.GetString("IDS_BAT_CHARGE_NA");
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label hdrLabel;
        private System.Windows.Forms.Label serNumTxt;
        private System.Windows.Forms.Label serNumVal;
        private System.Windows.Forms.Label atCntVal;
        private System.Windows.Forms.Label atCntTxt;
        private System.Windows.Forms.Label tdrCntVal;
        private System.Windows.Forms.Label tdrCntTxt;
        private System.Windows.Forms.Label impCntVal;
        private System.Windows.Forms.Label impCntTxt;
        private System.Windows.Forms.Label spcCntVal;
        private System.Windows.Forms.Label spcCntTxt;
        private System.Windows.Forms.Label lclCntVal;
        private System.Windows.Forms.Label lclCntTxt;
        private System.Windows.Forms.Label dslCntVal;
        private System.Windows.Forms.Label dslCntTxt;


		/// <summary>
		/// Constructor
		/// </summary>
		public SkInfo()
		{
			InitializeComponent();
		}

		/// <summary>
		/// SkInfo_Load
		/// called when the control is "loaded"
		/// </summary>
		private void SkInfo_Load(object sender, System.EventArgs e)
		{
			InitializeStrings();
		}

		/// <summary>
		/// SkInfo_VisibleChanged
		/// intercepts VisibleChanged event to update field values
		/// </summary>
		private void SkInfo_VisibleChanged(object sender, System.EventArgs e)
		{
			// Only the switch to visible refreshes. Hiding leaves the labels unchanged. Each
			// refresh also discards values shown earlier.
			if (Visible == true)
			{
				InitializeStrings();
			}
		}

		private void SkInfo_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The gradient is laid out over the whole client area, so each repaint draws the same
			// gradient, and the graphics clip limits drawing to the invalidated region.
			Rectangle rect = this.ClientRectangle; 
			// A zero-width or zero-height control has nothing to paint, so it returns before any
			// path or brush is built.
			if ( rect.IsEmpty )
			{
				return;
			}
			
			GraphicsPath graphicsPath = new GraphicsPath(); 				// Create graphics paths for the gradient brushes. 
			graphicsPath.AddRectangle(rect); 
			PathGradientBrush pathGradientBrush1 = new PathGradientBrush(graphicsPath); 	// Create a path gradient brush for brushing. 
			using ( pathGradientBrush1 )
			{
				pathGradientBrush1.CenterColor = Color.White; 			// Set the color at the center of the path to white. 
				// A one-element SurroundColors array applies that colour to every boundary point,
				// so all four edges shade alike toward the white centre.
				pathGradientBrush1.SurroundColors = new Color[] 	 		// Set the color along the entire boundary of the path to a light blue. 
				{ 
					Color.FromArgb(255, 234, 235, 255) 
				}; 
				e.Graphics.FillPath(pathGradientBrush1, graphicsPath); 	// Draw the background gradient
			} 
		}
		/// <summary>
		/// InitializeStrings
		/// Loads text based on the current language selected
		/// </summary>
		public void InitializeStrings()
		{
			// Reloaded first because the value assignments below copy naText, and they must get
			// the text for the current language.
			naText = StringManager.GetString("IDS_BAT_CHARGE_NA");

            hdrLabel.Text = StringManager.GetString("IDS_SD_SIDEKICK_INFO");
			
			serNumTxt.Text = StringManager.GetStringWithColon("IDS_SN_TXT");
			serNumVal.Text = naText;

            atCntTxt.Text = StringManager.GetStringWithColon("IDS_HDR_AUTO");
            atCntVal.Text = naText;

            tdrCntTxt.Text = StringManager.GetStringWithColon("IDS_SD_TDR_TRACES");
            tdrCntVal.Text = naText;

            impCntTxt.Text = StringManager.GetStringWithColon("IDS_SD_IMPULSE_NOISE");
            impCntVal.Text = naText;

            spcCntTxt.Text = StringManager.GetStringWithColon("IDS_SD_SPECTRAL");
            spcCntVal.Text = naText;

            lclCntTxt.Text = StringManager.GetStringWithColon("IDS_AT_LC");
            lclCntVal.Text = naText;

            dslCntTxt.Text = "xDSL:";     // no localization necessary 
            dslCntVal.Text = naText;
		}		

		#region PublicProperties
		/// <summary>
		/// SidekickInfo
		/// Sidekick Info property
		/// </summary>
		public SidekickInfo SidekickInfo
		{
			// Setter only: the control keeps no reference to the object, and callers must assign
			// it again to refresh the display.
			set
			{
				if (value == null)
				{
                    serNumVal.Text  = naText;
                    atCntVal.Text   = naText;
                    tdrCntVal.Text  = naText;
                    impCntVal.Text  = naText;
                    spcCntVal.Text  = naText;
                    lclCntVal.Text  = naText;
                    dslCntVal.Text  = naText;
				}
				else
				{
                    // A null or empty serial number shows the placeholder. The counts below have
                    // no such check, so a count of 0 appears as "0", not as the placeholder.
                    if (value.SystemInfo.SerialNumber == null || 
                        value.SystemInfo.SerialNumber.Length == 0)
                    {
                        serNumVal.Text  = naText;
                    }
                    else
                    {
                        serNumVal.Text  = value.SystemInfo.SerialNumber;
                    }

                    atCntVal.Text   = value.AutotestCount.ToString();
                    tdrCntVal.Text  = value.TdrTraceCount.ToString();
                    impCntVal.Text  = value.ImpulseNoiseCount.ToString();
                    spcCntVal.Text  = value.SpectralCount.ToString();
                    lclCntVal.Text  = value.LoadCoilCount.ToString();
                    dslCntVal.Text  = value.DslCount.ToString();
				}
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose call, not from
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.hdrLabel = new System.Windows.Forms.Label();
            this.serNumTxt = new System.Windows.Forms.Label();
            this.serNumVal = new System.Windows.Forms.Label();
            this.atCntVal = new System.Windows.Forms.Label();
            this.atCntTxt = new System.Windows.Forms.Label();
            this.tdrCntVal = new System.Windows.Forms.Label();
            this.tdrCntTxt = new System.Windows.Forms.Label();
            this.impCntVal = new System.Windows.Forms.Label();
            this.impCntTxt = new System.Windows.Forms.Label();
            this.spcCntVal = new System.Windows.Forms.Label();
            this.spcCntTxt = new System.Windows.Forms.Label();
            this.lclCntVal = new System.Windows.Forms.Label();
            this.lclCntTxt = new System.Windows.Forms.Label();
            this.dslCntVal = new System.Windows.Forms.Label();
            this.dslCntTxt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // hdrLabel
            // 
            this.hdrLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.hdrLabel.BackColor = System.Drawing.Color.Transparent;
            this.hdrLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hdrLabel.Location = new System.Drawing.Point(8, 16);
            this.hdrLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.hdrLabel.Name = "hdrLabel";
            this.hdrLabel.Size = new System.Drawing.Size(254, 25);
            this.hdrLabel.TabIndex = 0;
            this.hdrLabel.Text = "hdrLabel";
            this.hdrLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // serNumTxt
            // 
            this.serNumTxt.BackColor = System.Drawing.Color.Transparent;
            this.serNumTxt.Location = new System.Drawing.Point(4, 65);
            this.serNumTxt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.serNumTxt.Name = "serNumTxt";
            this.serNumTxt.Size = new System.Drawing.Size(177, 28);
            this.serNumTxt.TabIndex = 1;
            this.serNumTxt.Text = "serNumTxt";
            this.serNumTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // serNumVal
            // 
            this.serNumVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.serNumVal.BackColor = System.Drawing.Color.Transparent;
            this.serNumVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serNumVal.ForeColor = System.Drawing.Color.Navy;
            this.serNumVal.Location = new System.Drawing.Point(189, 65);
            this.serNumVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.serNumVal.Name = "serNumVal";
            this.serNumVal.Size = new System.Drawing.Size(73, 28);
            this.serNumVal.TabIndex = 2;
            this.serNumVal.Text = "serNumVal";
            this.serNumVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // atCntVal
            // 
            this.atCntVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.atCntVal.BackColor = System.Drawing.Color.Transparent;
            this.atCntVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.atCntVal.ForeColor = System.Drawing.Color.Navy;
            this.atCntVal.Location = new System.Drawing.Point(189, 102);
            this.atCntVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.atCntVal.Name = "atCntVal";
            this.atCntVal.Size = new System.Drawing.Size(73, 28);
            this.atCntVal.TabIndex = 4;
            this.atCntVal.Text = "atCntVal";
            this.atCntVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // atCntTxt
            // 
            this.atCntTxt.BackColor = System.Drawing.Color.Transparent;
            this.atCntTxt.Location = new System.Drawing.Point(4, 102);
            this.atCntTxt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.atCntTxt.Name = "atCntTxt";
            this.atCntTxt.Size = new System.Drawing.Size(177, 28);
            this.atCntTxt.TabIndex = 3;
            this.atCntTxt.Text = "atCntTxt";
            this.atCntTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tdrCntVal
            // 
            this.tdrCntVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tdrCntVal.BackColor = System.Drawing.Color.Transparent;
            this.tdrCntVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tdrCntVal.ForeColor = System.Drawing.Color.Navy;
            this.tdrCntVal.Location = new System.Drawing.Point(189, 139);
            this.tdrCntVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tdrCntVal.Name = "tdrCntVal";
            this.tdrCntVal.Size = new System.Drawing.Size(73, 28);
            this.tdrCntVal.TabIndex = 6;
            this.tdrCntVal.Text = "tdrCntVal";
            this.tdrCntVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tdrCntTxt
            // 
            this.tdrCntTxt.BackColor = System.Drawing.Color.Transparent;
            this.tdrCntTxt.Location = new System.Drawing.Point(4, 139);
            this.tdrCntTxt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.tdrCntTxt.Name = "tdrCntTxt";
            this.tdrCntTxt.Size = new System.Drawing.Size(177, 28);
            this.tdrCntTxt.TabIndex = 5;
            this.tdrCntTxt.Text = "tdrCntTxt";
            this.tdrCntTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // impCntVal
            // 
            this.impCntVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.impCntVal.BackColor = System.Drawing.Color.Transparent;
            this.impCntVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.impCntVal.ForeColor = System.Drawing.Color.Navy;
            this.impCntVal.Location = new System.Drawing.Point(189, 176);
            this.impCntVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.impCntVal.Name = "impCntVal";
            this.impCntVal.Size = new System.Drawing.Size(73, 28);
            this.impCntVal.TabIndex = 8;
            this.impCntVal.Text = "impCntVal";
            this.impCntVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // impCntTxt
            // 
            this.impCntTxt.BackColor = System.Drawing.Color.Transparent;
            this.impCntTxt.Location = new System.Drawing.Point(4, 176);
            this.impCntTxt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.impCntTxt.Name = "impCntTxt";
            this.impCntTxt.Size = new System.Drawing.Size(177, 28);
            this.impCntTxt.TabIndex = 7;
            this.impCntTxt.Text = "impCntTxt";
            this.impCntTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // spcCntVal
            // 
            this.spcCntVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.spcCntVal.BackColor = System.Drawing.Color.Transparent;
            this.spcCntVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spcCntVal.ForeColor = System.Drawing.Color.Navy;
            this.spcCntVal.Location = new System.Drawing.Point(189, 213);
            this.spcCntVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.spcCntVal.Name = "spcCntVal";
            this.spcCntVal.Size = new System.Drawing.Size(73, 28);
            this.spcCntVal.TabIndex = 10;
            this.spcCntVal.Text = "spcCntVal";
            this.spcCntVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // spcCntTxt
            // 
            this.spcCntTxt.BackColor = System.Drawing.Color.Transparent;
            this.spcCntTxt.Location = new System.Drawing.Point(4, 213);
            this.spcCntTxt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.spcCntTxt.Name = "spcCntTxt";
            this.spcCntTxt.Size = new System.Drawing.Size(177, 28);
            this.spcCntTxt.TabIndex = 9;
            this.spcCntTxt.Text = "spcCntTxt";
            this.spcCntTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lclCntVal
            // 
            this.lclCntVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lclCntVal.BackColor = System.Drawing.Color.Transparent;
            this.lclCntVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lclCntVal.ForeColor = System.Drawing.Color.Navy;
            this.lclCntVal.Location = new System.Drawing.Point(189, 250);
            this.lclCntVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lclCntVal.Name = "lclCntVal";
            this.lclCntVal.Size = new System.Drawing.Size(73, 28);
            this.lclCntVal.TabIndex = 12;
            this.lclCntVal.Text = "lclCntVal";
            this.lclCntVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lclCntTxt
            // 
            this.lclCntTxt.BackColor = System.Drawing.Color.Transparent;
            this.lclCntTxt.Location = new System.Drawing.Point(4, 251);
            this.lclCntTxt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lclCntTxt.Name = "lclCntTxt";
            this.lclCntTxt.Size = new System.Drawing.Size(177, 28);
            this.lclCntTxt.TabIndex = 11;
            this.lclCntTxt.Text = "lclCntTxt";
            this.lclCntTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dslCntVal
            // 
            this.dslCntVal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dslCntVal.BackColor = System.Drawing.Color.Transparent;
            this.dslCntVal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dslCntVal.ForeColor = System.Drawing.Color.Navy;
            this.dslCntVal.Location = new System.Drawing.Point(189, 284);
            this.dslCntVal.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.dslCntVal.Name = "dslCntVal";
            this.dslCntVal.Size = new System.Drawing.Size(73, 28);
            this.dslCntVal.TabIndex = 14;
            this.dslCntVal.Text = "dslCnt";
            this.dslCntVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // dslCntTxt
            // 
            this.dslCntTxt.BackColor = System.Drawing.Color.Transparent;
            this.dslCntTxt.Location = new System.Drawing.Point(4, 285);
            this.dslCntTxt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.dslCntTxt.Name = "dslCntTxt";
            this.dslCntTxt.Size = new System.Drawing.Size(177, 28);
            this.dslCntTxt.TabIndex = 13;
            this.dslCntTxt.Text = "dslCntTxt";
            this.dslCntTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SkInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.dslCntVal);
            this.Controls.Add(this.dslCntTxt);
            this.Controls.Add(this.lclCntVal);
            this.Controls.Add(this.lclCntTxt);
            this.Controls.Add(this.spcCntVal);
            this.Controls.Add(this.spcCntTxt);
            this.Controls.Add(this.impCntVal);
            this.Controls.Add(this.impCntTxt);
            this.Controls.Add(this.tdrCntVal);
            this.Controls.Add(this.tdrCntTxt);
            this.Controls.Add(this.atCntVal);
            this.Controls.Add(this.atCntTxt);
            this.Controls.Add(this.serNumVal);
            this.Controls.Add(this.serNumTxt);
            this.Controls.Add(this.hdrLabel);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SkInfo";
            this.Size = new System.Drawing.Size(267, 334);
            this.Load += new System.EventHandler(this.SkInfo_Load);
            this.VisibleChanged += new System.EventHandler(this.SkInfo_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SkInfo_Paint);
            this.ResumeLayout(false);

		}

        #endregion
    }

}
