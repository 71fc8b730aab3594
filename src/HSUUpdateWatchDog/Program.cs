using System;
using System.Windows.Forms;

namespace HSUUpdateWatchDog
{
    static class Program
    {
        /// <summary>
        /// HSUWatchDog.exe [language]: the hidden watchdog form and its thread.
        /// </summary>
        [STAThread]
        static void Main(string[] f_hStrArgs)
        {
            Application.Run(new CFrmHSUUpdateWatchDog(f_hStrArgs));
        }
    }
}
