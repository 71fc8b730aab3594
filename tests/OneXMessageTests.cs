/*
 * Checks the XmlSerializer mapping of the accept-session messages. Response elements fill the
 * m_hStr fields, and of the two codes tried, requestSucceeded is true only for status "0". A
 * request writes its root element, namespace, connection id and request id as the elements shown.
 */
using System.IO;
using System.Xml.Serialization;
using GaldeviaOneXMessageClasses;
using Xunit;

public class OneXMessageTests
{
    /// <summary>
    /// Only the status code varies; the other fields are fixed so tests can compare against c7, 4
    /// and conn-9.
    /// </summary>
    static CAcceptSessionResponse read(string statusCode)
    {
        string xml = "<AcceptSessionResponse xmlns=\"http://xml.galdevia.com/endpointAPI\">"
                   + "<clientId>c7</clientId><requestId>4</requestId><statusCode>" + statusCode + "</statusCode>"
                   + "<reason>r</reason><connectionId>conn-9</connectionId></AcceptSessionResponse>";
        return (CAcceptSessionResponse)new XmlSerializer(typeof(CAcceptSessionResponse)).Deserialize(new StringReader(xml));
    }

    [Fact]
    public void PeerResponseIsReadAndOnlyStatusZeroSucceeds()
    {
        CAcceptSessionResponse ok = read("0");
        Assert.Equal("conn-9", ok.m_hStrConnectionID);
        Assert.Equal("4", ok.m_hStrRequestId);
        Assert.True(ok.requestSucceeded());
        // Any status code other than "0" tried here, such as "1", counts as failure.
        Assert.False(read("1").requestSucceeded());
    }

    [Fact]
    public void RequestWritesTheElementsThePeerReads()
    {
        CAcceptSessionRequest request = new CAcceptSessionRequest();
        request.setClientID("c7");
        request.setRequestID("5");
        request.setConnectionID("conn-9");
        StringWriter text = new StringWriter();
        new XmlSerializer(typeof(CAcceptSessionRequest)).Serialize(text, request);
        string xml = text.ToString();
        Assert.Contains("<AcceptSessionRequest", xml);
        Assert.Contains("xmlns=\"http://xml.galdevia.com/endpointAPI\"", xml);
        Assert.Contains("<connectionId>conn-9</connectionId>", xml);
        Assert.Contains("<requestId>5</requestId>", xml);
    }
}
