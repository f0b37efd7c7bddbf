/*
 * Blank placeholder form that is hosted as a child filling its container and shows a centered
 * background image from the project resources on the window color.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FentaTra.Properties;

namespace FentaTra
{
    public class frmEmpty : Form
    {
        private System.ComponentModel.IContainer components;

        public frmEmpty()
        {
            InitializeComponent();

            // Without TopLevel false, the form could not be added to another control's Controls
            // collection.
            this.Dock = DockStyle.Fill;
            this.TopLevel = false;
        }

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
            this.SuspendLayout();
            // 
            // frmEmpty
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = global::FentaTra.Properties.Resources.Milalio_jpg1;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(999, 833);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmEmpty";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmEmpty";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
