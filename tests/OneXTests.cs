/*
 * Tests CGaldeviaOneXImpl against COneXStandIn. A registry entry lets getInstance find one-X, and
 * one flow then registers, offers, answers, holds, resumes, ends, redials and drops the
 * connection. Each step is checked through the events the Listener recorded and the requests
 * COneXStandIn logged. Separate tests check CGaldeviaOneXUtilities: each request begins with its
 * root element and declares a single, unprefixed namespace, and sendObject writes a message
 * followed by exactly one zero byte and fails on a null socket.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using CalraLor;
using GaldeviaOneXMessageClasses;
using Microsoft.Win32;
using OneXStandIn;
using SeldeTo;
using ZaldaLin;
using Xunit;

/// <summary>
/// The one-X adapter against the one-X stand-in on 127.0.0.1:6225 (registers, calls ring,
/// are answered, held, ended and redialled, logs out when one-X goes); the message rules it rests
/// on (XML names, request ids, the zero byte after each message).
/// </summary>
public class OneXTests
{
    internal const string ONEX_KEY = @"SOFTWARE\Galdevia\Galdevia one-X Communicator";

    /// <summary>
    /// Unlike the Cisco tests' listener, this one keeps the ICall itself, so the test can call
    /// acceptCall and endCall on the reported call.
    /// </summary>
    private class Listener : ISFEventListener
    {
        public readonly List<SFEvents> m_hlstSFEvents = new List<SFEvents>();
        public readonly List<Tuple<SFCallEvents, ICall>> m_hlstCallEvents = new List<Tuple<SFCallEvents, ICall>>();

        public void handleSFEvents(SFEvents f_eSFEvent, string f_hStrSoftPhone) { m_hlstSFEvents.Add(f_eSFEvent); }
        public void insertAzureTableData(bool f_boExpEnabled, string f_hStrMethodName, string f_hStrMessage) { }
        public void setHSStatusOnActiveDeviceChanged(int f_hboHSStaus) { }
        public void handleCallEvents(SFCallEvents f_eCallEvent, ICall f_hCallObject) { m_hlstCallEvents.Add(Tuple.Create(f_eCallEvent, f_hCallObject)); }
        public void setDNDStatus(bool f_bDNDStatus) { }
        public bool getDNDStatus() { return false; }
        public void SaveLastHeldCallID(int callId) { }
        public int getCallCount() { return m_hlstCallEvents.Count; }

        /// <summary>
        /// False on an empty list; only the event of the latest entry is compared, not the call
        /// state.
        /// </summary>
        public bool last(SFCallEvents f_eCallEvent) { return (0 < m_hlstCallEvents.Count) && (f_eCallEvent == m_hlstCallEvents[m_hlstCallEvents.Count - 1].Item1); }
    }

    private static bool pump(Func<bool> f_hCondition)
    {
        return AppTests.pump(f_hCondition, 10);
    }

    [Fact]
    public void TheAdapterRegistersTakesCallsRedialsAndLogsOutWhenOneXGoes()
    {
        // InstallPath is written under Settings before getInstance; the finally block below
        // removes the whole key even if getInstance throws.
        using (RegistryKey hKey = Registry.LocalMachine.CreateSubKey(ONEX_KEY + @"\Settings"))
        {
            hKey.SetValue("InstallPath", "/opt/onex");
        }
        Listener hListener = new Listener();
        using (COneXStandIn hOneX = new COneXStandIn())
        {
            CGaldeviaOneXImpl hAdapter = null;
            try
            {
                hAdapter = CGaldeviaOneXImpl.getInstance(hListener, CHeadSetupStrings.SF_AVAYAONEX_ID);
            }
            finally
            {
                // The adapter has read it; other programs on this machine are not to see one-X.
                Registry.LocalMachine.DeleteSubKeyTree(ONEX_KEY, false);
            }
            try
            {
                // Registration with COneXStandIn is shown by an SF_ONLINE event.
                Assert.True(pump(() => hListener.m_hlstSFEvents.Contains(SFEvents.SF_ONLINE)));

                // The returned connection id is what the logged requests are matched against.
                string hStrConnection = hOneX.offerCall("4711");
                Assert.True(pump(() => hListener.last(SFCallEvents.CALL_INCOMING)));
                ICall hCall = hListener.m_hlstCallEvents.Last().Item2;
                Assert.Equal(CallState.CALL_RINGING_STATE, hCall.getCallState());
                Assert.True(hCall.acceptCall());
                Assert.True(pump(() => hOneX.Requests.Contains("AcceptSessionRequest " + hStrConnection)));

                // Hold true and false are expected to surface as CALL_HOLD and CALL_ACTIVE.
                hOneX.hold(hStrConnection, true);
                Assert.True(pump(() => hListener.last(SFCallEvents.CALL_HOLD)));
                hOneX.hold(hStrConnection, false);
                Assert.True(pump(() => hListener.last(SFCallEvents.CALL_ACTIVE)));
                Assert.True(hCall.endCall());
                Assert.True(pump(() => hListener.last(SFCallEvents.SFCALLEVENT_CALL_ENDED)));
                Assert.Contains("EndSessionRequest " + hStrConnection, hOneX.Requests);

                string hStrRedialUser = null;
                // With no outgoing call made yet, redial fails; after "0815" is dialled and ended
                // unanswered, redial succeeds and returns that number through the ref argument.
                Assert.False(hAdapter.redial(ref hStrRedialUser));
                hOneX.endSession(hOneX.dial("0815"), false);
                Assert.True(pump(() => hListener.last(SFCallEvents.SFCALLEVENT_CALL_CANCELED)));
                Assert.True(hAdapter.redial(ref hStrRedialUser));
                Assert.Equal("0815", hStrRedialUser);
                Assert.True(pump(() => hListener.last(SFCallEvents.CALL_OUTGOING)));
                Assert.Contains("CreateSessionRequest " + hOneX.CurrentCall + " 0815", hOneX.Requests);

                // Every request carries an id of its own.
                Assert.Equal(hOneX.RequestIds.Count, hOneX.RequestIds.Distinct().Count());

                // Losing one-X must take the softphone offline, and the last call event must still
                // be the earlier end.
                hOneX.drop();
                Assert.True(pump(() => hListener.m_hlstSFEvents.Contains(SFEvents.SF_OFFLINE)));
                Assert.True(hListener.last(SFCallEvents.SFCALLEVENT_CALL_ENDED));
            }
            finally
            {
                hAdapter.Dispose();
            }
        }
    }

    [Theory]
    [InlineData(typeof(CAcceptSessionRequest), "<AcceptSessionRequest xmlns=\"http://xml.galdevia.com/endpointAPI\"")]
    [InlineData(typeof(CEndSessionRequest), "<EndSessionRequest xmlns=\"http://xml.galdevia.com/endpointAPI\"")]
    [InlineData(typeof(CRegisterApplicationRequest), "<RegisterApplicationRequest xmlns=\"http://www.galdevia.com/schemas/UISchema.xsd\"")]
    public void RequestsStartWithTheirMessageNameAndOnlyTheirNamespace(Type f_hType, string f_hStrStart)
    {
        // A default instance is enough, since only the root element and its namespace declarations
        // are checked.
        MemoryStream hStream = CGaldeviaOneXUtilities.serializeObject(Activator.CreateInstance(f_hType), f_hType);
        string hStrXml = Encoding.UTF8.GetString(hStream.ToArray());
        Assert.StartsWith(f_hStrStart, hStrXml);
        // No "xmlns:" means no prefixed namespace declarations, such as the xsi and xsd ones that
        // XmlSerializer adds by default.
        Assert.DoesNotContain("xmlns:", hStrXml);
    }

    [Fact]
    public void EachMessageGoesOutFollowedByOneZeroByteAndNothingGoesOutOnALostSocket()
    {
        CEndSessionRequest hRequest = new CEndSessionRequest();
        hRequest.setConnectionID("conn-9");
        string hStrMessage = "";
        // Port 0 lets the system pick a free port, read back from LocalEndpoint after Start.
        TcpListener hListener = new TcpListener(IPAddress.Loopback, 0);
        hListener.Start();
        using (Socket hSender = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
        {
            hSender.Connect((IPEndPoint)hListener.LocalEndpoint);
            using (Socket hReceiver = hListener.AcceptSocket())
            {
                Assert.True(CGaldeviaOneXUtilities.sendObject(hSender, hRequest, typeof(CEndSessionRequest), ref hStrMessage));
                // Shutting down the send side makes Receive return 0 after the last byte, which
                // ends the read loop.
                hSender.Shutdown(SocketShutdown.Send);
                List<byte> hlstBytes = new List<byte>();
                byte[] abBuffer = new byte[1024];
                int nRead;
                while (0 < (nRead = hReceiver.Receive(abBuffer)))
                {
                    hlstBytes.AddRange(abBuffer.Take(nRead));
                }
                Assert.Equal(0, hlstBytes.Last());
                Assert.Equal(1, hlstBytes.Count(b => 0 == b));
                // The reported count excludes the terminator: 120 bytes received give "Bytes sent:
                // 119".
                Assert.Equal(string.Format("Bytes sent: {0}", hlstBytes.Count - 1), hStrMessage);
                // The trailing zero byte is dropped before the bytes are deserialized.
                CEndSessionRequest hRead = (CEndSessionRequest)new XmlSerializer(typeof(CEndSessionRequest)).Deserialize(new MemoryStream(hlstBytes.Take(hlstBytes.Count - 1).ToArray()));
                Assert.Equal("conn-9", hRead.m_hStrConnectionID);
            }
        }
        hListener.Stop();
        // A null socket makes sendObject return false and set its message.
        Assert.False(CGaldeviaOneXUtilities.sendObject(null, hRequest, typeof(CEndSessionRequest), ref hStrMessage));
        Assert.Equal("Ending as Port is invalid.", hStrMessage);
    }
}
