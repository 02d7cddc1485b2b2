using System;
using System.Windows.Forms;

namespace SKUTool
{
    public class Program
    {
        /// <summary>
        /// The main window joins every job, so the program only has to run it.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
