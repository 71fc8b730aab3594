// Stand-in for the API side of the "Galdevia" one-X Communicator, which the one-X adapter reaches
// over TCP on 127.0.0.1:6225: it answers the adapter's requests with the XML of the one-X response classes
// and raises its session events, each message followed by a zero byte as the adapter sends its own.
// A test drives it through its methods; as a program (mono OneXStandIn.exe [-p:port] [-d:folder]) it
// marks one-X installed in the registry and reads commands appended to <folder>/control (default
// $TMPDIR/onex): incoming <number>, dial <number>, answer, hold, unhold, hangup, missed, shutdown,
// quit. Every request it receives is appended to <folder>/record ("AcceptSessionRequest conn-1").
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using GaldeviaOneXMessageClasses;
using Microsoft.Win32;

namespace OneXStandIn
{
    public class COneXStandIn : IDisposable
    {
        /// <summary>The port the adapter connects to.</summary>
        public const int ONEX_PORT = 6225;
        public const string CLIENT_ID = "onex-client-1";
        private const string ENDPOINT_NAMESPACE = "http://xml.galdevia.com/endpointAPI";

        private readonly TcpListener m_hListener;
        private readonly string m_hStrRecordFile;
        private readonly object m_hLock = new object();
        private readonly List<string> m_hlstRequests = new List<string>();
        private readonly List<string> m_hlstRequestIds = new List<string>();
        private Socket m_hClient;
        private int m_nNextConnection = 1;
        private bool m_boClosed;

        /// <summary>Connection id of the call the control commands act on (the last one created).</summary>
        public string CurrentCall { get; private set; }

        public COneXStandIn(int f_nPort = ONEX_PORT, string f_hStrRecordFile = null)
        {
            m_hStrRecordFile = f_hStrRecordFile;
            m_hListener = new TcpListener(IPAddress.Loopback, f_nPort);
            m_hListener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            m_hListener.Start();
            new Thread(accept) { IsBackground = true, Name = "one-X stand-in" }.Start();
        }

        /// <summary>True while an adapter is connected and registered.</summary>
        public bool Registered { get; private set; }

        /// <summary>The requests received so far: element name and connection id.</summary>
        public List<string> Requests
        {
            get { lock (m_hLock) { return new List<string>(m_hlstRequests); } }
        }

        /// <summary>The request ids received so far, in order.</summary>
        public List<string> RequestIds
        {
            get { lock (m_hLock) { return new List<string>(m_hlstRequestIds); } }
        }

        #region Events raised towards the adapter
        /// <summary>An audio call from f_hStrFrom rings in; gives its connection id.</summary>
        public string offerCall(string f_hStrFrom)
        {
            CIncomingSessionEvent hEvent = new CIncomingSessionEvent();
            hEvent.m_hStrConnectionId = newConnection();
            hEvent.m_hStrMediaType = "audio";
            hEvent.m_hStrCallRecvdFrom = f_hStrFrom;
            hEvent.m_hStrRemoteUserName = f_hStrFrom;
            send(hEvent);
            return hEvent.m_hStrConnectionId;
        }

        /// <summary>The user dials f_hStrTo in one-X itself; gives the connection id.</summary>
        public string dial(string f_hStrTo)
        {
            CSessionCreatedEvent hEvent = new CSessionCreatedEvent();
            hEvent.m_hStrConnectionId = newConnection();
            hEvent.m_hStrMediaType = "audio";
            hEvent.m_hStrRemoteAddress = f_hStrTo;
            hEvent.m_boOutgoing = true;
            send(hEvent);
            return hEvent.m_hStrConnectionId;
        }

        /// <summary>The far end answers an outgoing call.</summary>
        public void answer(string f_hStrConnection)
        {
            CEstablishedEvent hEvent = new CEstablishedEvent();
            hEvent.m_hStrConnectionId = f_hStrConnection;
            send(hEvent);
        }

        /// <summary>The call is held (true) or taken back (false) in one-X.</summary>
        public void hold(string f_hStrConnection, bool f_boHold)
        {
            if (f_boHold)
            {
                send(new CHeldEvent { m_hStrConnectionId = f_hStrConnection });
            }
            else
            {
                send(new CUnheldEvent { m_hStrConnectionId = f_hStrConnection });
            }
        }

        /// <summary>The call ends in one-X (the far end hung up, or the caller gave up: missed).</summary>
        public void endSession(string f_hStrConnection, bool f_boMissed)
        {
            send(new CSessionEndedEvent { m_hStrConnectionId = f_hStrConnection, m_boMissedCall = f_boMissed });
        }

        /// <summary>one-X is closing: it asks its applications to let go.</summary>
        public void shutdown()
        {
            sendText(string.Format("<ShutdownRequest xmlns=\"{0}\"></ShutdownRequest>", ENDPOINT_NAMESPACE));
        }
        #endregion

        #region Requests from the adapter
        private void handle(string f_hStrMessage)
        {
            XmlDocument hDocument = new XmlDocument();
            hDocument.XmlResolver = null;
            try
            {
                hDocument.LoadXml(f_hStrMessage);
            }
            catch (XmlException hEx)
            {
                record("Unreadable " + hEx.Message);
                return;
            }
            string hStrName = hDocument.DocumentElement.LocalName;
            string hStrRequestId = value(hDocument, "requestId");
            string hStrConnection = value(hDocument, "connectionId");
            lock (m_hLock)
            {
                m_hlstRequestIds.Add(hStrRequestId);
            }

            // A request is recorded once its answers are sent, so events raised after it follow them.
            switch (hStrName)
            {
                case "RegisterApplicationRequest":
                    send(new CRegisterApplicationResponse { m_hStrClientId = CLIENT_ID, m_hStrRequestId = hStrRequestId, m_hStrStatusCode = "0", m_hStrReason = "" });
                    Registered = true;
                    break;

                case "UnregisterApplicationRequest":
                    send(new CUnregisterApplicationResponse { m_hStrClientId = CLIENT_ID, m_hStrRequestId = hStrRequestId, m_hStrStatusCode = "0" });
                    Registered = false;
                    break;

                case "AcceptSessionRequest":
                    send(new CAcceptSessionResponse { m_hStrClientId = CLIENT_ID, m_hStrRequestId = hStrRequestId, m_hStrStatusCode = "0", m_hStrReason = "", m_hStrConnectionID = hStrConnection });
                    answer(hStrConnection);
                    break;

                case "DenySessionRequest":
                    send(new CDenySessionResponse { m_hStrClientId = CLIENT_ID, m_hStrRequestId = hStrRequestId, m_hStrStatusCode = "0", m_hStrConnectionId = hStrConnection });
                    endSession(hStrConnection, false);
                    break;

                case "EndSessionRequest":
                    send(new CEndSessionResponse { m_hStrClientId = CLIENT_ID, m_hStrRequestId = hStrRequestId, m_hStrStatusCode = "0", m_hStrReason = "", m_hStrConnectionId = hStrConnection });
                    endSession(hStrConnection, false);
                    break;

                // A call is placed (a number) or one-X goes off hook (no number): the session is
                // created and rings at the far end until answer().
                case "CreateSessionRequest":
                    string hStrTo = value(hDocument, "remoteAddress");
                    CCreateSessionResponse hResponse = new CCreateSessionResponse();
                    hResponse.m_hStrClientId = CLIENT_ID;
                    hResponse.m_hStrRequestId = hStrRequestId;
                    hResponse.m_hStrStatusCode = "0";
                    hResponse.m_hStrConnectionId = newConnection();
                    hResponse.m_hStrCallPlacedTo = hStrTo;
                    send(hResponse);
                    hStrConnection = hResponse.m_hStrConnectionId + " " + hStrTo;
                    break;

                default:
                    break;
            }
            record(hStrName + " " + hStrConnection);
        }

        private static string value(XmlDocument f_hDocument, string f_hStrElement)
        {
            foreach (XmlNode hNode in f_hDocument.DocumentElement.ChildNodes)
            {
                if (hNode.LocalName == f_hStrElement)
                {
                    return hNode.InnerText;
                }
            }
            return "";
        }
        #endregion

        #region Connection
        private string newConnection()
        {
            lock (m_hLock)
            {
                CurrentCall = "conn-" + m_nNextConnection++;
                return CurrentCall;
            }
        }

        private void accept()
        {
            while (!m_boClosed)
            {
                Socket hClient;
                try
                {
                    hClient = m_hListener.AcceptSocket();
                }
                catch (Exception)
                {
                    return;
                }
                // one adapter at a time: another one (e.g. of a second program) is turned away.
                if (null != m_hClient)
                {
                    hClient.Close();
                    continue;
                }
                m_hClient = hClient;
                new Thread(() => read(hClient)) { IsBackground = true, Name = "one-X stand-in reader" }.Start();
            }
        }

        /// <summary>Messages come in zero-terminated; a message may span several reads.</summary>
        private void read(Socket f_hClient)
        {
            byte[] abBuffer = new byte[4096];
            List<byte> hlstMessage = new List<byte>();
            try
            {
                int nRead;
                while (0 < (nRead = f_hClient.Receive(abBuffer)))
                {
                    for (int i = 0; i < nRead; i++)
                    {
                        if (0 != abBuffer[i])
                        {
                            hlstMessage.Add(abBuffer[i]);
                        }
                        else if (0 < hlstMessage.Count)
                        {
                            handle(Encoding.UTF8.GetString(hlstMessage.ToArray()));
                            hlstMessage.Clear();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            if (m_hClient == f_hClient)
            {
                m_hClient = null;
                Registered = false;
            }
            f_hClient.Close();
        }

        private void send(object f_hMessage)
        {
            MemoryStream hStream = CGaldeviaOneXUtilities.serializeObject(f_hMessage, f_hMessage.GetType());
            sendText(Encoding.UTF8.GetString(hStream.ToArray()));
        }

        private void sendText(string f_hStrMessage)
        {
            byte[] abMessage = Encoding.UTF8.GetBytes(f_hStrMessage + "\0");
            Socket hClient = m_hClient;
            if (null == hClient)
            {
                return;
            }
            lock (m_hLock)
            {
                try
                {
                    hClient.Send(abMessage);
                }
                catch (Exception)
                {
                }
            }
        }

        private void record(string f_hStrLine)
        {
            lock (m_hLock)
            {
                m_hlstRequests.Add(f_hStrLine.Trim());
                if (null != m_hStrRecordFile)
                {
                    File.AppendAllText(m_hStrRecordFile, f_hStrLine.Trim() + Environment.NewLine);
                }
            }
        }

        /// <summary>one-X goes away: the adapter's connection is closed.</summary>
        public void drop()
        {
            Socket hClient = m_hClient;
            m_hClient = null;
            Registered = false;
            if (null != hClient)
            {
                try
                {
                    hClient.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                }
                hClient.Close();
            }
        }

        public void Dispose()
        {
            m_boClosed = true;
            m_hListener.Stop();
            drop();
        }
        #endregion

        #region Program
        /// <summary>
        /// Carries out one control line; false for quit.
        /// </summary>
        public bool command(string f_hStrLine)
        {
            string[] ahStrWords = f_hStrLine.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (0 == ahStrWords.Length)
            {
                return true;
            }
            switch (ahStrWords[0])
            {
                case "incoming": offerCall((2 == ahStrWords.Length) ? ahStrWords[1] : "100"); break;
                case "dial": dial((2 == ahStrWords.Length) ? ahStrWords[1] : "100"); break;
                case "answer": answer(CurrentCall); break;
                case "hold": hold(CurrentCall, true); break;
                case "unhold": hold(CurrentCall, false); break;
                case "hangup": endSession(CurrentCall, false); break;
                case "missed": endSession(CurrentCall, true); break;
                case "shutdown": shutdown(); break;
                case "quit": return false;
                default: record("Unknown command " + f_hStrLine); break;
            }
            return true;
        }

        /// <summary>
        /// Marks one-X installed the way its setup does (install path and SIP signalling), then serves
        /// until the control file says quit.
        /// </summary>
        public static void Main(string[] f_hStrArgs)
        {
            int nPort = ONEX_PORT;
            string hStrFolder = Path.Combine(Path.GetTempPath(), "onex");
            foreach (string hStrArg in f_hStrArgs)
            {
                if (hStrArg.StartsWith("-p:"))
                {
                    nPort = int.Parse(hStrArg.Substring(3));
                }
                else if (hStrArg.StartsWith("-d:"))
                {
                    hStrFolder = hStrArg.Substring(3);
                }
            }
            Directory.CreateDirectory(hStrFolder);
            string hStrControl = Path.Combine(hStrFolder, "control");
            File.WriteAllText(hStrControl, "");
            using (RegistryKey hKey = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Galdevia\Galdevia one-X Communicator\Settings"))
            {
                hKey.SetValue("InstallPath", AppDomain.CurrentDomain.BaseDirectory);
                hKey.SetValue("SignalProtocol", "0");
            }

            using (COneXStandIn hServer = new COneXStandIn(nPort, Path.Combine(hStrFolder, "record")))
            {
                Console.WriteLine("one-X stand-in on 127.0.0.1:{0}, control file {1}", nPort, hStrControl);
                long lRead = 0;
                bool boRun = true;
                while (boRun)
                {
                    Thread.Sleep(100);
                    string hStrText;
                    using (FileStream hFile = new FileStream(hStrControl, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        if (hFile.Length <= lRead)
                        {
                            continue;
                        }
                        hFile.Seek(lRead, SeekOrigin.Begin);
                        byte[] abText = new byte[hFile.Length - lRead];
                        int nRead = hFile.Read(abText, 0, abText.Length);
                        int nEnd = Array.LastIndexOf(abText, (byte)'\n', nRead - 1);
                        if (nEnd < 0)
                        {
                            continue;
                        }
                        lRead += nEnd + 1;
                        hStrText = Encoding.UTF8.GetString(abText, 0, nEnd + 1);
                    }
                    foreach (string hStrLine in hStrText.Split('\n'))
                    {
                        boRun = boRun && hServer.command(hStrLine);
                    }
                }
            }
        }
        #endregion
    }
}
