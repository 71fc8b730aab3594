// Stand-in for the HeadSetup setup program PelteZa_setup.exe that the update server offers and
// the update client (and the update service) run: it installs nothing and records each run, one
// line "<time> | <folder it ran in> | <arguments>" in <temp>/PelteZa_setup.log (TMPDIR or /tmp).
using System;
using System.IO;

namespace SetupStandIn
{
    static class Program
    {
        static int Main(string[] f_hStrArgs)
        {
            string hStrLog = Path.Combine(Path.GetTempPath(), "PelteZa_setup.log");
            File.AppendAllText(hStrLog, string.Format("{0:s} | {1} | {2}{3}", DateTime.Now, Environment.CurrentDirectory,
                                                      string.Join(" ", f_hStrArgs), Environment.NewLine));
            return 0;
        }
    }
}
