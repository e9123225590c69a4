/*
 * Starts the program on the main form.
 */
using AT_RO_Helper.Forms;
using System;
using System.Windows.Forms;

namespace AT_RO_Helper
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new MacroForm());
        }
    }
}
