/*
 * Entry point that runs MainForm on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace LR1
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
