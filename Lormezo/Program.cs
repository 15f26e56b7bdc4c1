using System;
using System.Windows.Forms;

namespace Lormezo
{
    static class Program
    {
        // A collection file named on the command line is opened at start; "/blank" opens none.
        public static string OpenFilename = null;
        public static bool OpenBlank = false;

        [STAThread]
        static void Main(string[] args)
        {
            foreach (string arg in args)
            {
                if (arg == "/blank" || arg == "-blank")
                    OpenBlank = true;
                else
                    OpenFilename = arg;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
