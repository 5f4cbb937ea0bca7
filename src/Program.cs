/*
 * Entry point: enables visual styles, then runs FormNest01 on an STA thread until the form closes.
 */
using System;
using System.Windows.Forms;

namespace MelroVan
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FormNest01());
        }
    }
}
