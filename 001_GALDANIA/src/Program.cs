using System;
using System.Windows.Forms;

namespace GALDANIA
{
    static class Program
    {
        /// <summary>
        /// The first argument, when given, is the language name (zh_CN or en_US).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
                GlobalManagercs.languageName = args[0];
            Application.Run(new Form1());
        }
    }
}
