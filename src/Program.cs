using System;
using System.Windows.Forms;

namespace MergePdfFile
{
    static class Program
    {
        /// <summary>
        /// Main - The main entry point for the application.
        /// </summary>
        [STAThread]      
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before the first form is created, or it throws InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMergePdf());
        }
    }
}
