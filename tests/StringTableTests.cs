using ZaldaLin;
using Xunit;

/// <summary>
/// The texts of the window come from the string table the program carries.
/// </summary>
public class StringTableTests
{
    [Fact]
    public void KnownKeysGiveTheirTextAndUnknownKeysThemselves()
    {
        Assert.Equal("HeadSetup", BririRel.frmStringRes.getFormStringLiteral("ALDEZA_CALL_APPLICATION_NAME_STR", CAppLanguages.GERMAN_LANGUAGE));
        Assert.Equal("Skype", CCommonUtilities.getSupportedSFName(CHeadSetupStrings.SF_SKYPE_ID, CAppLanguages.ENGLISH_LANGUAGE));
        Assert.Equal("NO_SUCH_KEY_STR", CStringResources.getLanguageString("NO_SUCH_KEY_STR", CAppLanguages.ENGLISH_LANGUAGE));
    }
}
