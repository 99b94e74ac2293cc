/*
 * Drives the splash, ad and loading scenes with scripted waits and sent messages, then checks
 * PlayerPrefs values, object scales, printed lines and the loaded level, ending each test with
 * NoErrors.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void SplashCountsLaunchesScalesTheImageAndGoesHomeAfterTwoSeconds()
    {
        // 1.9 seconds is just under the two-second delay, so the count and scale are already set
        // but no scene change is printed; the extra 0.2 crosses it.
        Run("wait 1.9");
        Assert.Equal(1, PlayerPrefs.GetInt("brUlaza"));
        Assert.Equal("Yes", PlayerPrefs.GetString("PrviUlazReklama"));
        Assert.Equal(new Vector3(1.47f, 1.47f, 1f), Obj("Splash/image").transform.localScale);
        Assert.False(Printed("[scene] ScenaMain"));
        Run("wait 0.2");
        Assert.True(Printed("[scene] ScenaMain"));
        Assert.Equal("ScenaMain", Application.loadedLevelName);

        // A second start with 768 and 1024 counts another launch and yields scale 1.95 rather than
        // 1.47.
        Host.Start(Data, 768, 1024);
        Run("wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("brUlaza"));
        Assert.Equal(new Vector3(1.95f, 1.95f, 1f), Obj("Splash/image").transform.localScale);
        NoErrors();
    }

    [Fact]
    public void AdsCallTheActivityAndKeepTheLastVideoAnswer()
    {
        Run("wait 0.1");
        AD_tools2.aktivan_deo_igre = "igra";
        AD_tools2.showInterstitial("Ulaz");
        Assert.True(Printed("[android] EclipseInterstitialAd igra"));

        Run("send Chartboost IZ_AS_DaLiImaVideo ima");
        Assert.True(AD_tools2.DaLiImaVideo());
        Assert.True(Printed("[android] ImaLiVideoReward igra"));
        // Each message replaces the stored answer, so "nema" turns the earlier true into false.
        Run("send Chartboost IZ_AS_DaLiImaVideo nema");
        Assert.False(AD_tools2.DaLiImaVideo());

        Run("send Chartboost PrikaziRewardVideo");
        Assert.True(Printed("[android] EclipseRewardVideo igra"));
        NoErrors();
    }

    [Fact]
    public void LoadingThatNoChoiceStartedGoesHome()
    {
        // Set true first so the check after loading shows that Loading cleared it.
        AD_tools2.canShowBanner = true;
        Application.LoadLevel("Loading");
        Run("wait 0.1");
        Assert.False(AD_tools2.canShowBanner);
        Assert.Equal(new Vector3(1.47f, 1.47f, 1f), Obj("Background/LOADING").transform.localScale);
        Run("wait 2");
        Assert.True(Printed("[scene] ScenaMain"));
        NoErrors();
    }
}
