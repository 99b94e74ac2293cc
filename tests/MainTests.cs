/*
 * Plays the home scene through the host's commands and checks what it leaves in player prefs,
 * object states, static fields and the printed output. Lines such as [sound], [url], [android] and
 * [scene] in that output record each effect the code sends outward. Most tests first wait 4
 * seconds, so the home scene has started and its intro scroll, which settles by 3.6 s, is over.
 * Restarting with Host.Start on the same data folder keeps the prefs, which is how later launches
 * are played.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainTests : Play
{
    /// <summary>
    /// Quoted scrollbar path, used both as the drag target and as the argument the BtnK handlers
    /// receive.
    /// </summary>
    const string Scroll = "\"Characters/Holder/ScrollRect/Scrollbar\"";

    static bool Active(string path) { return Obj(path).activeInHierarchy; }

    static float ScrollValue { get { return Get<Scrollbar>("Characters/Holder/ScrollRect/Scrollbar").value; } }

    /// <summary>
    /// Counts exact matches across the whole output; the tests use it to tally click sounds.
    /// </summary>
    static int Count(string line) { return Engine.Lines.Count(l => l == line); }

    [Fact]
    public void LanguageIsStoredAndTheHomeTextsComeFromItsFileOrEnglish()
    {
        // local_ar is stored under jezik at once, yet the dialog texts below still come out in
        // English while the 3D button text comes out reversed.
        Run("send Splash Lokalizacija local_ar");
        Assert.Equal("local_ar", PlayerPrefs.GetString("jezik"));
        Run("wait 4");
        Assert.Equal("Do you really want to quit?", Get<Text>("QuitDialog/QuitText").text);
        Assert.Equal("Rate us", Get<Text>("RateDialog/RateText").text);
        Assert.Equal("pU sserD", Get<TextMesh>("Canvas/Buttons/DressUpText").text);
        // GetLanguage puts jezik back to local_en.
        Run("send Komunikacija GetLanguage");
        Assert.Equal("local_en", PlayerPrefs.GetString("jezik"));
        NoErrors();
    }

    [Fact]
    public void MusicAndSoundButtonsSwitchTheirPrefsAndTheHomeMusic()
    {
        Run("wait 4");
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("zvuk"), PlayerPrefs.GetInt("sound")));
        Assert.True(Active("btnMusicON") && Active("btnSoundON") && Get<AudioSource>("HomeMusic").isPlaying);
        Run("tap btnMusicON");
        Assert.Equal(0, PlayerPrefs.GetInt("zvuk"));
        Assert.True(Active("btnMusicOFF") && !Active("btnMusicON") && !Get<AudioSource>("HomeMusic").isPlaying);
        Run("tap btnMusicOFF");
        Assert.Equal(1, PlayerPrefs.GetInt("zvuk"));
        Assert.True(Get<AudioSource>("HomeMusic").isPlaying);
        // Two music taps with sound on give two clicks.
        Assert.Equal(2, Count("[sound] Click click"));

        Run("tap btnSoundON");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Run("tap btnSoundOFF");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(Active("btnSoundON"));
        // Only one of the two sound taps adds a click, so the tally goes from 2 to 3.
        Assert.Equal(3, Count("[sound] Click click"));

        // After a restart with both switched off, turning music on plays the home music even
        // though sound stays off.
        Run("tap btnMusicON", "tap btnSoundON");
        Host.Start(Data);
        Run("wait 4", "tap btnMusicOFF");
        Assert.True(Get<AudioSource>("HomeMusic").isPlaying);
        NoErrors();
    }

    [Fact]
    public void SettingsMoveTheSideButtonsAndTheDialogSwitchesSoundMusicAndVolume()
    {
        Run("wait 4", "tap btnSettings");
        foreach (string b in new[] { "btnMusic", "btnSound", "btnAbout" })
            Assert.Equal("trigger", Get<Animator>("Canvas/Buttons/DugmiciDesno/" + b).lastTrigger);
        Run("tap btnSettings");
        Assert.Equal("triggerDesno", Get<Animator>("Canvas/Buttons/DugmiciDesno/btnSound").lastTrigger);

        // Each control flips its pref from 1 to 0. With sound off, Image4's volume is 0; turning
        // sound on again sets Button2's volume to 0.9.
        Run("send SettingsDialog SetActive true", "send SettingsDialog MusicControl", "send SettingsDialog SoundControl");
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("zvuk"), PlayerPrefs.GetInt("sound")));
        Assert.False(Active("HomeMusic"));
        Assert.Equal(0f, Get<AudioSource>("Characters/Holder/ScrollRect/Holder/Image4").volume);
        Run("send SettingsDialog SoundControl");
        Assert.Equal(0.9f, Get<AudioSource>("Characters/Holder/ScrollRect/Holder/Button2").volume);
        // ChangeVolume copies the dragged 0.4 into AudioListener.volume.
        Run("drag SettingsDialog/Slider 0.4", "send SettingsDialog ChangeVolume SettingsDialog/Slider", "send SettingsDialog CloseDialog");
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.False(Active("SettingsDialog"));
        NoErrors();
    }

    [Fact]
    public void AboutTurnsTheButtonsOffUntilItClosesAndLinksOut()
    {
        Run("wait 4", "tap btnAbout");
        Assert.True(Active("AboutDialog"));
        // While About is open, the share collider, the Characters raycaster and the banner flag
        // are all off.
        Assert.False(Get<BoxCollider>("btnShare").enabled || Get<GraphicRaycaster>("Characters").enabled || AD_tools2.canShowBanner);
        Run("send GlavnaBiranje btnSite", "send GlavnaBiranje btnFacebook");
        Assert.True(Printed("[url] " + GlavnaBiranje.linkSite) && Printed("[android] FaceLike " + GlavnaBiranje.linkFB));

        // Escape hides About at once, but those three come back only after 0.5 s.
        Run("key Escape");
        Assert.False(Active("AboutDialog") || Get<BoxCollider>("btnShare").enabled);
        Run("wait 0.5");
        Assert.True(Get<BoxCollider>("btnShare").enabled && Get<GraphicRaycaster>("Characters").enabled && AD_tools2.canShowBanner);

        Run("tap btnAbout", "send GlavnaBiranje CloseDialogEvent AboutDialog", "wait 0.5");
        Assert.False(Active("AboutDialog"));
        Assert.True(Get<BoxCollider>("btnAbout").enabled);
        NoErrors();
    }

    [Fact]
    public void RateMoreGamesAndShareOpenTheirLinks()
    {
        Run("wait 4", "tap btnRateMain", "tap btnMoreGames", "tap btnShare");
        Assert.True(Printed("[url] market://details?id=com.example.wedding"));
        Assert.True(Printed("[url] market://search?q=pub:ExampleGamesStudio"));
        Assert.True(Printed("[android] Share"));
        Run("send RateDialog SetActive true", "send GlavnaBiranje btnRateUs true");
        Assert.False(Active("RateDialog"));
        NoErrors();
    }

    [Fact]
    public void EscapeClosesTheOpenDialogsInOrderThenAsksToQuit()
    {
        // Escape closes ShopDialog first, then RateDialog, and shows QuitDialog only when neither
        // is open. QuitDialog turns the Characters raycaster off until a fourth press closes it.
        Run("wait 4", "send RateDialog SetActive true", "send ShopDialog SetActive true", "key Escape");
        Assert.True(!Active("ShopDialog") && Active("RateDialog"));
        Run("key Escape");
        Assert.False(Active("RateDialog") || Active("QuitDialog"));
        Run("key Escape");
        Assert.True(Active("QuitDialog"));
        Assert.False(Get<GraphicRaycaster>("Characters").enabled);
        Run("key Escape");
        Assert.False(Active("QuitDialog"));
        Run("send GlavnaBiranje QuitGame");
        Assert.True(Printed("[quit]") && Engine.QuitRequested);
        NoErrors();
    }

    [Fact]
    public void ScrollerRunsItsIntroThenPagesByDots()
    {
        // At 3.4 s the intro scroll is still moving and Button1's audio is off. By 3.6 s the
        // scroll rests at 0, with Krug1, the raycaster and the character components on.
        Run("wait 3.4");
        Assert.InRange(ScrollValue, 0.01f, 0.99f);
        Assert.False(Get<AudioSource>("Characters/Holder/ScrollRect/Holder/Button1").enabled);
        Run("wait 0.2");
        Assert.Equal(0f, ScrollValue);
        Assert.True(Active("Characters/Kruzici/Krug1") && Get<GraphicRaycaster>("Characters").enabled);
        Assert.True(Get<AudioSource>("Characters/Holder/ScrollRect/Holder/Button1").enabled && Get<Animator>("Characters/Holder/ScrollRect/Holder/Button4").enabled);

        // A dot sets its page and lights only its own circle: BtnK3 gives 0.66 and BtnK4 gives 1.
        Run("send GlavnaBiranje BtnK3 " + Scroll);
        Assert.Equal(0.66f, ScrollValue);
        Assert.True(Active("Characters/Kruzici/Krug3") && !Active("Characters/Kruzici/Krug1"));
        Run("send GlavnaBiranje BtnK4 " + Scroll);
        Assert.Equal(1f, ScrollValue);

        // OnSliderChange picks the circle from the current value, so 0.33 lights Krug2.
        Run("drag " + Scroll + " 0.33", "send GlavnaBiranje IntroduceDinah", "send GlavnaBiranje OnSliderChange");
        Assert.True(Active("Characters/Kruzici/Krug2") && !Active("Characters/Kruzici/Krug4"));
        Assert.False(Get<AudioSource>("Characters/Holder/ScrollRect/Holder/Button1").isPlaying);
        NoErrors();
    }

    [Fact]
    public void SwipeSnapsAValueNearAPageOnly()
    {
        Run("wait 4");
        foreach (float near in new[] { 0.31f, 0.68f, 0.98f, 0.02f })
        {
            // Pressing at x 500 and releasing at x 300 makes a 200 pixel swipe, after which a
            // value near a page snaps to it: 0.31 to 0.33, 0.68 to 0.66, 0.98 to 1 and 0.02 to 0.
            Run("press 500 300", "drag " + Scroll + " " + near.ToString(CultureInfo.InvariantCulture), "release 300 300", "wait 1");
            Assert.Equal(near < 0.5f ? (near < 0.1f ? 0f : 0.33f) : (near < 0.9f ? 0.66f : 1f), ScrollValue);
        }
        // A one pixel move between press and release snaps nothing, so the later drag to 0.31
        // stays where it is.
        Run("press 300 300", "drag " + Scroll + " 0.5", "release 301 300", "wait 0.5", "drag " + Scroll + " 0.31", "wait 0.5");
        Assert.Equal(0.31f, ScrollValue);
        NoErrors();
    }

    [Fact]
    public void IntroductionsPlayTheirClipsOnlyWithSoundOn()
    {
        Run("wait 4", "send GlavnaBiranje IntroduceAria", "send GlavnaBiranje IntroducePhilip", "send GlavnaBiranje IntroduceCharacter4");
        Assert.True(Printed("[sound] Button2 introduceAria") && Printed("[sound] Button3 introducePhilip") && Printed("[sound] Button4 introduceCharacter4"));
        // With sound at 0 the clip is still set on Button1, but nothing is printed.
        PlayerPrefs.SetInt("sound", 0);
        Run("send GlavnaBiranje IntroduceDinah", "wait 2");
        Assert.Equal("introduceDinah", Get<AudioSource>("Characters/Holder/ScrollRect/Holder/Button1").clip.name);
        Assert.False(Printed("[sound] Button1 introduceDinah"));
        Assert.False(Active("RateDialog"));
        NoErrors();
    }

    [Fact]
    public void RateDialogOpensAfterDinahOnTheThirdLaunchOnly()
    {
        // Each pass restarts on the same data folder, so the count in brUlaza keeps growing: four
        // starts in all, counting the constructor's. Only the third pass opens RateDialog.
        for (int launch = 1; launch <= 3; launch++)
        {
            Host.Start(Data);
            Run("wait 4", "send GlavnaBiranje IntroduceDinah", "wait 2");
            Assert.Equal(launch == 3, Active("RateDialog"));
        }
        Assert.True(Printed("[sound] Button1 introduceDinah"));
        Assert.Equal(4, PlayerPrefs.GetInt("brUlaza"));
        Assert.False(Get<GraphicRaycaster>("Characters").enabled);
        NoErrors();
    }

    [Fact]
    public void ChoosingACharacterShowsAnAdAndLoadsThePlayScene()
    {
        // Character2Click stores index 1 and shows an interstitial. Loading follows between 0.9
        // and 1.1 s later and ScenaPlay within 2 s more, with Scena2 shown and Scena1 hidden.
        Run("wait 4", "send GlavnaBiranje Character2Click");
        Assert.Equal(1, ButtonManager.redBrojLika);
        Assert.True(Printed("[android] EclipseInterstitialAd mainmenu"));
        Run("wait 0.9");
        Assert.False(Printed("[scene] Loading"));
        Run("wait 0.2");
        Assert.True(Printed("[scene] Loading"));
        Run("wait 2");
        Assert.True(Printed("[scene] ScenaPlay"));
        Assert.True(Obj("Scena2").activeSelf && !Obj("Scena1").activeSelf);
        Assert.Equal("ScenaMain", GlavnaBiranje.loadingScene);
        NoErrors();
    }

    [Fact]
    public void PurchaseRepliesUnlockTheCharacters()
    {
        // ZakljucajSve clears the unlocks, and reply Kupljen n stores aaaaa under Otkljucan n + 1.
        // Kupljen2 activates btnUnlockAll again, while Kupljen1 leaves it off.
        Run("wait 4", "send GlavnaBiranje ZakljucajSve");
        Assert.Equal("", PlayerPrefs.GetString("Otkljucan4"));
        Assert.False(GlavnaBiranje.unlocked2 || GlavnaBiranje.unlocked3);
        Run("send Canvas/Buttons/btnUnlockAll SetActive false", "send Komunikacija Kupljen1 x");
        Assert.Equal("aaaaa", PlayerPrefs.GetString("Otkljucan2"));
        Assert.False(Active("btnUnlockAll"));
        Run("send Komunikacija Kupljen2 x");
        Assert.Equal("aaaaa", PlayerPrefs.GetString("Otkljucan3"));
        Assert.True(Active("btnUnlockAll"));
        // ZakljucajSve undoes the earlier unlocks, so after Kupljen3 only Otkljucan4 is set.
        Run("send GlavnaBiranje ZakljucajSve", "send Komunikacija Kupljen3 x");
        Assert.Equal(("aaaaa", ""), (PlayerPrefs.GetString("Otkljucan4"), PlayerPrefs.GetString("Otkljucan2")));
        Run("send GlavnaBiranje ZakljucajSve", "send Komunikacija OtkljucajSve x");
        Assert.True(new[] { "2", "3", "4" }.All(n => PlayerPrefs.GetString("Otkljucan" + n) == "aaaaa"));
        NoErrors();
    }

    [Fact]
    public void ButtonClicksGoToAnalytics()
    {
        // ButtonClick passes its name to the analytics call and prints it as well.
        Run("wait 4", "send DugmiciKomunikacija ButtonClick ScenaBiranje***btnTest");
        Assert.True(Printed("[android] callFlurry ScenaBiranje***btnTest") && Printed("ScenaBiranje***btnTest"));
        NoErrors();
    }
}
