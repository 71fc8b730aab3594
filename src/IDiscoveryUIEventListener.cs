/// <summary>
/// Callbacks for a discovery UI: discover, remember a list index, pair by name and address, and
/// read the language.
/// </summary>
interface IDiscoveryUIEventListener
{
    void discoverBTHeadsets();
    void rememberAsToPairHeadset(int f_nToPairHSIndexInList);
    void pairHeadsetToApp(string f_hStrPairName, byte[] f_hpbBDAddress);
    void getCurrentLanguage(ref string f_hStrLanguage);
}
