/*
 * Starts the Windows Forms app with visual styles, then runs the message loop with frmMain as main
 * window until it closes.
 */
using System;
using System.Windows.Forms;

namespace NTRU.GUI
{
    static class Program
    {
        /// <summary>
        /// Glavna ulazna točka aplikacije
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
