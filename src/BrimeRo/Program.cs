using System;
using System.Linq;
using System.Windows.Forms;

namespace BrimeRo
{
    static class Program
    {
        /// <summary>
        /// start the program: /debug sets the debug mode, /auto is the start with windows
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Global.DebugMode = args.Contains("/debug");

            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
