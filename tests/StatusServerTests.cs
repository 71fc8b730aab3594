/*
 * Checks the XML-RPC status server in two ways. The first test writes a PDS file through a data
 * manager under a temp XDG_DATA_HOME, restores the variable, adds EnableSENTAF set to Yes, then
 * starts the program on that folder and posts calls over HTTP. The second calls the server class
 * in process, with its static m_pApi replaced by a lambda that returns each headset state in turn.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Xml;
using ZaldaLin;
using Xunit;

/// <summary>
/// With the PDS setting EnableSENTAF on, the program answers XML-RPC status calls on port 7003.
/// </summary>
public class StatusServerTests
{
    /// <summary>
    /// Posts a methodCall with one i4 parameter, 0, and returns the raw response body for substring
    /// checks.
    /// </summary>
    private static string call(string f_hStrMethod)
    {
        using (WebClient hClient = new WebClient())
        {
            hClient.Headers[HttpRequestHeader.ContentType] = "text/xml";
            return hClient.UploadString("http://127.0.0.1:7003/lannevanHSsvc", "<?xml version=\"1.0\"?><methodCall><methodName>" + f_hStrMethod
                + "</methodName><params><param><value><i4>0</i4></value></param></params></methodCall>");
        }
    }

    [Fact]
    public void StatusCallsAreAnsweredWhenTheSettingIsOn()
    {
        string hStrHome = Path.Combine(Path.GetTempPath(), "hsu-rpc-" + Guid.NewGuid().ToString("N"));
        string hStrOldHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", hStrHome);
        SettingsTests.newDataManager();
        string hStrPDS = CCommonUtilities.getConfigurablesFolder() + "\\" + CAppPDSDataStrings.PDSFILENAME;
        // Restored right after the file path is known, so other tests in this process see the old
        // value.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", hStrOldHome);
        XmlDocument hDocument = new XmlDocument();
        hDocument.Load(hStrPDS);
        hDocument.DocumentElement.AppendChild(hDocument.CreateElement("EnableSENTAF")).InnerText = "Yes";
        hDocument.Save(hStrPDS);

        using (Process hProgram = AppTests.startProgram(hStrHome))
        {
            try
            {
                // No headset: the headset state 0 is reported as 1.
                Assert.Contains("<i4>1</i4>", call("CC_hs_statusCheck"));
                Assert.Contains("<i4>1</i4>", call("CC_hs_reset"));
                // An unknown method name gets a fault response rather than an HTTP error.
                Assert.Contains("<fault>", call("CC_hs_noSuchMethod"));
            }
            finally
            {
                AppTests.endProgram(hProgram);
            }
        }
    }

    [Fact]
    public void HeadsetStatesMapToTheClientsCodes()
    {
        ixbeNex.CIxbeNex hServer = new ixbeNex.CIxbeNex();
        int[] nStates = { 0, 1, 2, 3, 4, 7 };
        // Expected codes by position: states 0 to 3 give state plus 1, so 3 and 4 both give 4, and
        // 7 stays 7.
        int[] nCodes = { 1, 2, 3, 4, 4, 7 };
        for (int i = 0; i < nStates.Length; ++i)
        {
            int nState = nStates[i];
            // nState is declared inside the loop, so each lambda returns its own iteration's
            // state.
            ixbeNex.CIxbeNex.m_pApi = () => nState;
            Assert.Equal(nCodes[i], hServer.CC_hs_statusCheck(0));
        }
    }
}
