using Xunit;

/// <summary>
/// A registered message has the same id in every program that registers its name.
/// </summary>
public class WindowMessageTests
{
    [Fact]
    public void RegisteredMessagesHaveOneIdPerName()
    {
        int nFirst = 0, nSecond = 0, nOther = 0;
        CCommonUtilities.registerWindowsMessage("exitHeadSetup", ref nFirst);
        CCommonUtilities.registerWindowsMessage("exitHeadSetup", ref nSecond);
        CCommonUtilities.registerWindowsMessage("PeltezaSFSDK_HSU_StartedMesg", ref nOther);
        Assert.Equal(nFirst, nSecond);
        Assert.NotEqual(nFirst, nOther);
        Assert.InRange(nFirst, 0xC000, 0xFFFF);
    }
}
