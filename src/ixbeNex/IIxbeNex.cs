/*
 * XML-RPC proxy contract whose four calls take an unused int and return an int status; each
 * attribute binds the method to the remote name shown.
 */
#pragma warning disable 1591

namespace ixbeNex
{
    using System.Runtime.Remoting.Services;
    using System.Runtime.Remoting;
    using CookComputing.XmlRpc;
    
	public  interface IIxbeNex
    {
        [XmlRpcMethodAttribute("CC_hs_init")]
		int CC_hs_init(int iDummyVar);
		
        [XmlRpcMethodAttribute("CC_hs_unInit")]
        int CC_hs_unInit(int iDummyVar);
		
        [XmlRpcMethodAttribute("CC_hs_reset")]
        int CC_hs_reset(int iDummyVar);

        [XmlRpcMethodAttribute("CC_hs_statusCheck")]
        int CC_hs_statusCheck(int iDummyVar);
	}

	/// <summary>
	/// Matches a parameterless call returning an int status.
	/// </summary>
	public delegate int delApi();
}
#pragma warning restore 1591
