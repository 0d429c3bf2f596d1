using Xunit;

public class StartupTests
{
    [Fact]
    public void SignsInAppliesRemoteSettingsAndReachesTheMenu()
    {
        Play.ToMenu();
        Assert.Equal(30, typeof(GirlGameConfigs).GetField("AdtoAdDealy").GetValue(GirlGameConfigs.mee));
        Assert.True(NewUI.needSocial);
        Assert.Contains("sound: BgSound", Engine());
        Play.NoExceptions();
    }

    static System.Collections.Generic.List<string> Engine() { return UnityEngine.Engine.Output; }
}
