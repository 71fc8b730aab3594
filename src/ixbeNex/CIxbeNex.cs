/*
 * Serves this class as a single remote object over XML-RPC on HTTP port 7003 and answers status
 * queries through a static delegate. The delegate m_pApi is shared by all instances and must be
 * set before a status check arrives. Init, uninit and reset calls do nothing and report 1.
 */
using System;
using System.Runtime.Remoting;

using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels;
using System.Threading;
using CookComputing.XmlRpc;

namespace ixbeNex {
    public class CIxbeNex : MarshalByRefObject, IIxbeNex
    {

        /// <summary>
        /// CC_hs_statusCheck invokes this without a null check, so it must be assigned first.
        /// </summary>
        public static delApi m_pApi;

        /// <summary> HTTP포트를 7003으로 변경
        /// xmlrpc를 이용한 remoting예제
        /// </summary>
        public void runIxbeNex() {
            System.Collections.Hashtable properties = null;
            HttpChannel channel = null;

            properties = new System.Collections.Hashtable();
            properties.Add("name", "lannevanHttpChannel");
            properties.Add("port", (int)7003);

            // The server-side XML-RPC formatter decodes incoming HTTP requests into calls on the
            // registered object.
            channel = new HttpChannel(properties, null, new XmlRpcServerFormatterSinkProvider());

            ChannelServices.RegisterChannel(channel, false);
            // Singleton mode means one instance serves every client call.
            RemotingConfiguration.RegisterWellKnownServiceType(
                typeof(CIxbeNex), "lannevanHSsvc", WellKnownObjectMode.Singleton);

            // Blocks the calling thread forever so the process keeps serving, and the method never
            // returns.
            Thread.Sleep(Timeout.Infinite);
        }

        public virtual int CC_hs_init(int iDummyVar) {

            iDummyVar = 0;

            //초기화하는 코드가 별도로 필요없으므로 1을 리턴한다.
            int iRVal = 1;

            return iRVal;
        }

        public virtual int CC_hs_unInit(int iDummyVar) {

            iDummyVar = 0;

            //초기화했던 코드가 별도로 필요없으므로 1을 리턴한다.
            int iRVal = 1;

            return iRVal;
        }

        public virtual int CC_hs_reset(int iDummyVar) {

            iDummyVar = 0;

            //초기화된 값이 없으므로 1을 리턴한다.
            int iRVal = 1;

            return iRVal;
        }

        public virtual int CC_hs_statusCheck(int iDummyVar) {
            int iRes = 0;

            iDummyVar = 0;

            iRes = m_pApi();
            // Maps codes 0 to 1, 1 to 2, 2 to 3, and 3 or 4 to 4; any other value, such as 7, is
            // returned unchanged.
            switch (iRes) {
                case 0:
                    iRes = 1;
                    break;
                case 1:
                    iRes = 2;
                    break;
                case 2:
                    iRes = 3;
                    break;
                case 3:
                case 4:
                    iRes = 4;
                    break;
            }
            return iRes;
        }
    }
}
