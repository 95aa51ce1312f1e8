/*
 * Joins the command-line arguments into the shared static field, then shows the Start_Program form
 * only if its checkAttivazione call returns true.
 */
using System;

using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public static class Program
    {
        public static string arguments;

        [STAThread]
        static void Main(string[] args)
        {
            // For example, args ITEM1 and ITEM2 become "ITEM1 ITEM2".
            arguments = String.Join(" ", args);
            Start_Program start = new Start_Program();
            if (start.checkAttivazione())
                Application.Run(start);
        }
    }
}
