using System;
using System.Windows.Forms;

namespace FentaTra
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. The trial period is checked before the
        /// main window is opened.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!ValidateDemo.IsValidDemo())
            {
                MessageBox.Show("The trial period of this program has expired.", StringManager.GetString("IDS_SD_PROGRAMNAME"),
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            Application.Run(new frmDesktopUtility());
        }
    }
}
