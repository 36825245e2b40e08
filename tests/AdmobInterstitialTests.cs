/*
 * One second on the mission select must print its AdMob interstitial exactly once.
 */
using Xunit;

public class AdmobInterstitialTests
{
    [Fact]
    public void MissionSelectShowsItsInterstitialOnce()
    {
        string output = Game.Play(0, "wait 1");
        Assert.Equal(1, Game.Count(output, "AdMob interstitial shown: " + AdmobInterstitial.InterUnit_Id));
    }
}
