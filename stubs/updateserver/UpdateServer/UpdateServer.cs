// Stand-in for the HeadSetup update server: a small HTTP server on localhost that serves files
// from the folders it is given: the first folder holding the file under its path, or else under its
// name alone, wins (so a build folder can serve the setup stand-in). The update URL (registry
// HKLM\SOFTWARE\Fenlanix Communications\HeadSetup\Configs, value HSUUpdateURL) points at it, e.g.
// http://localhost:8931/update/$File/ ; a "$File" segment of a path is the placeholder of the
// server's URLs and is skipped, so /update/$File/x and /images/$File/x are update/x and images/x.
//   mono UpdateServer.exe [-p:<port>] [-r:<bytes per second>] <folder> [<folder>...]
// -r slows the answers down so that a download takes a while (its progress can be watched).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace UpdateServerStandIn
{
    public class CUpdateServer : IDisposable
    {
        private readonly HttpListener m_hListener;
        private readonly List<string> m_hLstFolders;
        private readonly int m_nBytesPerSecond;

        public CUpdateServer(int f_nPort, int f_nBytesPerSecond, params string[] f_hStrFolders)
        {
            m_hLstFolders = new List<string>(f_hStrFolders);
            m_nBytesPerSecond = f_nBytesPerSecond;
            m_hListener = new HttpListener();
            m_hListener.Prefixes.Add(string.Format("http://localhost:{0}/", f_nPort));
            m_hListener.Start();
            new Thread(serve) { IsBackground = true, Name = "update server" }.Start();
        }

        public static void Main(string[] f_hStrArgs)
        {
            int nPort = 8931;
            int nRate = 0;
            List<string> hLstFolders = new List<string>();
            foreach (string hStrArg in f_hStrArgs)
            {
                if (hStrArg.StartsWith("-p:"))
                {
                    nPort = int.Parse(hStrArg.Substring(3));
                }
                else if (hStrArg.StartsWith("-r:"))
                {
                    nRate = int.Parse(hStrArg.Substring(3));
                }
                else
                {
                    hLstFolders.Add(Path.GetFullPath(hStrArg));
                }
            }
            if (0 == hLstFolders.Count)
            {
                Console.Error.WriteLine("usage: UpdateServer.exe [-p:<port>] [-r:<bytes per second>] <folder> [<folder>...]");
                Environment.Exit(2);
            }
            using (new CUpdateServer(nPort, nRate, hLstFolders.ToArray()))
            {
                Console.WriteLine("serving http://localhost:{0}/ from {1}", nPort, string.Join(", ", hLstFolders));
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            m_hListener.Close();
        }

        /// <summary>
        /// The file a request path names, or null.
        /// </summary>
        public string findFile(string f_hStrUrlPath)
        {
            List<string> hLstParts = new List<string>();
            foreach (string hStrPart in Uri.UnescapeDataString(f_hStrUrlPath).Split('/', '\\'))
            {
                if (0 == hStrPart.Length || "$File" == hStrPart || "." == hStrPart || ".." == hStrPart)
                {
                    continue;
                }
                hLstParts.Add(hStrPart);
            }
            if (0 == hLstParts.Count)
            {
                return null;
            }
            foreach (string hStrFolder in m_hLstFolders)
            {
                string hStrPath = Path.Combine(hStrFolder, string.Join(Path.DirectorySeparatorChar.ToString(), hLstParts));
                if (File.Exists(hStrPath))
                {
                    return hStrPath;
                }
                hStrPath = Path.Combine(hStrFolder, hLstParts[hLstParts.Count - 1]);
                if (File.Exists(hStrPath))
                {
                    return hStrPath;
                }
            }
            return null;
        }

        private void serve()
        {
            while (m_hListener.IsListening)
            {
                HttpListenerContext hContext;
                try
                {
                    hContext = m_hListener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(answer, hContext);
            }
        }

        private void answer(object f_hObjContext)
        {
            HttpListenerContext hContext = (HttpListenerContext)f_hObjContext;
            HttpListenerResponse hResponse = hContext.Response;
            string hStrFile = findFile(hContext.Request.Url.AbsolutePath);
            Console.WriteLine("{0} {1} -> {2}", hContext.Request.HttpMethod, hContext.Request.Url.AbsolutePath, hStrFile ?? "404");
            try
            {
                if (null == hStrFile)
                {
                    hResponse.StatusCode = 404;
                    return;
                }
                byte[] hData = File.ReadAllBytes(hStrFile);
                hResponse.ContentType = "application/octet-stream";
                hResponse.ContentLength64 = hData.Length;
                if ("HEAD" == hContext.Request.HttpMethod)
                {
                    return;
                }
                int nChunk = (0 < m_nBytesPerSecond) ? Math.Max(1, m_nBytesPerSecond / 10) : hData.Length;
                for (int nOffset = 0; nOffset < hData.Length; nOffset += nChunk)
                {
                    hResponse.OutputStream.Write(hData, nOffset, Math.Min(nChunk, hData.Length - nOffset));
                    hResponse.OutputStream.Flush();
                    if (0 < m_nBytesPerSecond)
                    {
                        Thread.Sleep(100);
                    }
                }
            }
            catch (Exception hException)
            {
                Console.WriteLine("  {0}", hException.Message);
            }
            finally
            {
                try
                {
                    hResponse.Close();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
