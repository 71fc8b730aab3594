// Stand-in for the XML-RPC library (CookComputing.XmlRpc), which no package registry serves here.
// It holds the two members the status server uses: the method-name attribute and a server formatter
// sink provider for .NET Remoting that reads an XML-RPC methodCall, calls the published object's
// method of that name and writes the methodResponse.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Xml;

namespace CookComputing.XmlRpc
{
    /// <summary>
    /// Names the XML-RPC method that a .NET method answers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class XmlRpcMethodAttribute : Attribute
    {
        public XmlRpcMethodAttribute(string method)
        {
            Method = method;
        }

        public string Method { get; private set; }
    }

    /// <summary>
    /// Server formatter sink provider: puts the XML-RPC formatter in the channel's sink chain.
    /// </summary>
    public class XmlRpcServerFormatterSinkProvider : IServerChannelSinkProvider
    {
        public IServerChannelSinkProvider Next { get; set; }

        public void GetChannelData(IChannelDataStore channelData)
        {
        }

        public IServerChannelSink CreateSink(IChannelReceiver channel)
        {
            IServerChannelSink hNext = (null == Next) ? null : Next.CreateSink(channel);
            return new XmlRpcServerFormatterSink(hNext);
        }
    }

    /// <summary>
    /// Turns an XML-RPC request into a remoting method call and its return value into the response.
    /// </summary>
    public class XmlRpcServerFormatterSink : IServerChannelSink
    {
        private readonly IServerChannelSink m_hNext;

        public XmlRpcServerFormatterSink(IServerChannelSink f_hNext)
        {
            m_hNext = f_hNext;
        }

        public IServerChannelSink NextChannelSink
        {
            get { return m_hNext; }
        }

        public IDictionary Properties
        {
            get { return null; }
        }

        public ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, IMessage requestMsg,
            ITransportHeaders requestHeaders, Stream requestStream, out IMessage responseMsg,
            out ITransportHeaders responseHeaders, out Stream responseStream)
        {
            XmlDocument hRequest = new XmlDocument();
            hRequest.Load(requestStream);
            string strMethodName = hRequest.SelectSingleNode("/methodCall/methodName").InnerText.Trim();
            string strUri = (string)requestHeaders["__RequestUri"];
            Type hType = RemotingServices.GetServerTypeForUri(strUri);
            MethodInfo hMethod = findMethod(hType, strMethodName);
            string strResponse;
            if (null == hMethod)
            {
                strResponse = fault(1, "unknown method " + strMethodName);
            }
            else
            {
                XmlNodeList hValues = hRequest.SelectNodes("/methodCall/params/param/value");
                ParameterInfo[] hParams = hMethod.GetParameters();
                object[] hArgs = new object[hParams.Length];
                for (int i = 0; i < hParams.Length; i++)
                {
                    hArgs[i] = (i < hValues.Count) ? readValue(hValues[i], hParams[i].ParameterType) : null;
                }
                Header[] hHeaders = new Header[]
                {
                    new Header("__Uri", strUri),
                    new Header("__MethodName", hMethod.Name),
                    new Header("__TypeName", hType.AssemblyQualifiedName),
                    new Header("__MethodSignature", Array.ConvertAll(hParams, p => p.ParameterType)),
                    new Header("__Args", hArgs)
                };
                IMessage hReturn;
                ITransportHeaders hIgnoredHeaders;
                Stream hIgnoredStream;
                m_hNext.ProcessMessage(sinkStack, new MethodCall(hHeaders), requestHeaders, null,
                                       out hReturn, out hIgnoredHeaders, out hIgnoredStream);
                IMethodReturnMessage hResult = (IMethodReturnMessage)hReturn;
                strResponse = (null != hResult.Exception)
                    ? fault(2, hResult.Exception.Message)
                    : "<methodResponse><params><param>" + writeValue(hResult.ReturnValue) + "</param></params></methodResponse>";
            }
            responseMsg = null;
            responseHeaders = new TransportHeaders();
            responseHeaders["Content-Type"] = "text/xml";
            responseStream = new MemoryStream(Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?>" + strResponse));
            return ServerProcessing.Complete;
        }

        public void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg,
            ITransportHeaders headers, Stream stream)
        {
        }

        public Stream GetResponseStream(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg,
            ITransportHeaders headers)
        {
            return null;
        }

        private static MethodInfo findMethod(Type f_hType, string f_strName)
        {
            if (null == f_hType)
            {
                return null;
            }
            foreach (Type hInterface in f_hType.GetInterfaces())
            {
                foreach (MethodInfo hMethod in hInterface.GetMethods())
                {
                    XmlRpcMethodAttribute hAttr = (XmlRpcMethodAttribute)Attribute.GetCustomAttribute(hMethod, typeof(XmlRpcMethodAttribute));
                    if (null != hAttr && hAttr.Method == f_strName)
                    {
                        return f_hType.GetMethod(hMethod.Name, Array.ConvertAll(hMethod.GetParameters(), p => p.ParameterType));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// This stub reads only the text of the value's first element, or the value's own text, and
        /// converts it with Convert.ChangeType, so array and struct parameters are not taken apart.
        /// XML-RPC.NET deserializes them into their .NET types.
        /// </summary>
        private static object readValue(XmlNode f_hValue, Type f_hType)
        {
            XmlNode hTyped = f_hValue.FirstChild as XmlElement;
            string strText = (null == hTyped) ? f_hValue.InnerText : hTyped.InnerText;
            if (typeof(bool) == f_hType)
            {
                return "1" == strText.Trim();
            }
            return Convert.ChangeType(strText.Trim(), f_hType, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Only int and bool get their own XML-RPC types in this stub. Any other return value,
        /// including double, DateTime, arrays and structs, is written as an escaped string, whereas
        /// XML-RPC.NET writes double, dateTime.iso8601, array and struct values.
        /// </summary>
        private static string writeValue(object f_hValue)
        {
            if (f_hValue is int)
            {
                return "<value><i4>" + ((int)f_hValue).ToString(CultureInfo.InvariantCulture) + "</i4></value>";
            }
            if (f_hValue is bool)
            {
                return "<value><boolean>" + ((bool)f_hValue ? "1" : "0") + "</boolean></value>";
            }
            return "<value><string>" + System.Security.SecurityElement.Escape(Convert.ToString(f_hValue, CultureInfo.InvariantCulture)) + "</string></value>";
        }

        private static string fault(int f_nCode, string f_strText)
        {
            return "<methodResponse><fault><value><struct><member><name>faultCode</name>" + writeValue(f_nCode)
                 + "</member><member><name>faultString</name>" + writeValue(f_strText) + "</member></struct></value></fault></methodResponse>";
        }
    }
}
