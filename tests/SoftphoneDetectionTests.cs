/*
 * Checks that softphone detection follows keys under the local machine registry hive: each test
 * creates or deletes a key, calls the detection in CCommonUtilities and deletes the key again in a
 * finally block. It also checks that a softphone's id is looked up by its name.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using ZaldaLin;
using Xunit;

/// <summary>
/// The softphones the registry shows installed, and Lync or Skype for Business.
/// </summary>
public class SoftphoneDetectionTests
{
    [Fact]
    public void InstalledSoftphonesComeFromTheirRegistryKeys()
    {
        List<string> hlstNames = null, hlstIds = null, hlstSupported = null;
        // The false argument lets the delete pass when the key is absent, so the not-installed
        // case holds whatever earlier runs left.
        Registry.LocalMachine.DeleteSubKeyTree(CSoftPhoneStrings.CIPC_INSTALLED_REGISTRY_KEY, false);
        CCommonUtilities.getListOfInstalledSoftphones(ref hlstNames, ref hlstIds, ref hlstSupported);
        Assert.DoesNotContain(CHeadSetupStrings.SF_CISCO_ID, hlstIds);
        // The supported list holds SF_CISCO_ID even when the installed ids do not.
        Assert.Contains(CHeadSetupStrings.SF_CISCO_ID, hlstSupported);

        // An empty key is enough to count as installed.
        Registry.LocalMachine.CreateSubKey(CSoftPhoneStrings.CIPC_INSTALLED_REGISTRY_KEY).Close();
        try
        {
            CCommonUtilities.getListOfInstalledSoftphones(ref hlstNames, ref hlstIds, ref hlstSupported);
            Assert.Contains(CHeadSetupStrings.SF_CISCO_ID, hlstIds);
            Assert.Contains(CSoftPhoneStrings.SF_CIPC_DISPLAY_STR, hlstNames);
        }
        finally
        {
            Registry.LocalMachine.DeleteSubKeyTree(CSoftPhoneStrings.CIPC_INSTALLED_REGISTRY_KEY, false);
        }
    }

    [Fact]
    public void SkypeForBusinessWinsOverLync()
    {
        Registry.LocalMachine.CreateSubKey(CHeadSetupStrings.MSOL_REGISTRY_KEY_LYNC_13).Close();
        try
        {
            Assert.Equal(CHeadSetupStrings.NUM_SF_MS_LYNC_ID, CCommonUtilities.isMSOCInstalled());
            Registry.LocalMachine.CreateSubKey(CHeadSetupStrings.MSOL_REGISTRY_KEY_SFB_16).Close();
            // Once both keys exist, the SFB_16 id is returned rather than the Lync one.
            Assert.Equal(CHeadSetupStrings.NUM_SF_MS_SFB_ID, CCommonUtilities.isMSOCInstalled());
        }
        finally
        {
            Registry.LocalMachine.DeleteSubKeyTree(CHeadSetupStrings.MSOL_REGISTRY_KEY_LYNC_13, false);
            Registry.LocalMachine.DeleteSubKeyTree(CHeadSetupStrings.MSOL_REGISTRY_KEY_SFB_16, false);
        }
        // This runs after the finally block, so both keys are gone and 0 stands for none found.
        Assert.Equal(0, CCommonUtilities.isMSOCInstalled());
    }

    [Fact]
    public void TheIdOfTheSoftphoneFoundByNameReachesTheCaller()
    {
        DorlaVel.CSoftphoneInfo hSkype = new DorlaVel.CSoftphoneInfo(CHeadSetupStrings.SF_SKYPE_ID);
        hSkype.setSoftphoneDetails("Skype", "");
        string hStrId = null;
        // A return of 0 comes with the matching id written through the ref argument.
        Assert.Equal(0, CCommonUtilities.getSFIDofSoftphone(new List<DorlaVel.CSoftphoneInfo> { hSkype }, "Skype", ref hStrId));
        Assert.Equal(CHeadSetupStrings.SF_SKYPE_ID, hStrId);
    }
}
