// Helper of the stand-ins below stubs/ (no stand-in itself): follows the control file a tester
// appends commands to, one a line.
using System;
using System.IO;
using System.Text;
using System.Threading;

internal static class ControlFile
{
    /// <summary>Runs the lines appended to the file from the given position on, for ever; a file
    /// rewritten from the start is read anew. A line "wait <ms>" pauses before the next.</summary>
    internal static void follow(string f_hStrFile, long f_lPosition, Action<string> f_hRunCommand)
    {
        long lPosition = f_lPosition;
        string hStrPending = string.Empty;
        while (true)
        {
            Thread.Sleep(100);
            try
            {
                if (!File.Exists(f_hStrFile))
                {
                    continue;
                }
                string hStrNew;
                using (FileStream hStream = new FileStream(f_hStrFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    if (hStream.Length < lPosition)
                    {
                        // Rewritten from the start.
                        lPosition = 0;
                        hStrPending = string.Empty;
                    }
                    hStream.Seek(lPosition, SeekOrigin.Begin);
                    byte[] abNew = new byte[hStream.Length - lPosition];
                    int nRead = hStream.Read(abNew, 0, abNew.Length);
                    lPosition += nRead;
                    hStrNew = hStrPending + Encoding.UTF8.GetString(abNew, 0, nRead);
                }
                int nEnd = hStrNew.LastIndexOf('\n');
                hStrPending = hStrNew.Substring(nEnd + 1);
                if (nEnd >= 0)
                {
                    foreach (string hStrLine in hStrNew.Substring(0, nEnd).Split('\n'))
                    {
                        // "wait <ms>" pauses before the next line, for every stand-in.
                        string[] ahStrWords = hStrLine.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        int nMilliseconds;
                        if ((2 == ahStrWords.Length) && ("wait" == ahStrWords[0].ToLowerInvariant()) && int.TryParse(ahStrWords[1], out nMilliseconds))
                        {
                            Thread.Sleep(nMilliseconds);
                            continue;
                        }
                        f_hRunCommand(hStrLine);
                    }
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
