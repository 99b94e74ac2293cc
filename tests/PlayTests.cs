/*
 * Exercises the play scene loaded straight from a started game. Scena stores the character index
 * in ButtonManager.redBrojLika, loads ScenaPlay and waits 0.1 s; the tests then send messages, tap
 * buttons and wait. Index 0 shows Scena1 and dresses with Odeca/Character1 art, and index 1 shows
 * Scena2, so object and art numbers run one higher than the index. Sprite paths read through Art
 * are the main evidence: holders, element buttons, the background and the category buttons each
 * show which art or state sprite they were given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : Play
{
    /// <summary>
    /// Item folder for each category index: category and holder k use Folders[k], as the shuffle
    /// and covering tests check.
    /// </summary>
    static readonly string[] Folders = { "Haljine", "Majice", "Suknje", "Pantalone", "Rukavice", "Narukvice", "Cipele", "Dodaci", "Ukrasi za kosu", "Kosa", "Oci", "Naocare", "Usne", "Ogrlice" };
    const string Buttons = "MainScena/Buttons/", Elementi = "Canvas/Panel/ScrollViewElementi/Elementi", Katanac = "Canvas/Panel/ScrollViewElementi/Katanac";

    // The play scene with the chosen character, loaded from the started game (Chartboost comes from Splash).
    static void Scena(int lik)
    {
        // The play scene picks the character from this static, so it is set before LoadLevel.
        ButtonManager.redBrojLika = lik;
        Application.LoadLevel("ScenaPlay");
        Run("wait 0.1");
    }

    /// <summary>
    /// Holders 0 to 13 on Scena1's body, one per category.
    /// </summary>
    static SpriteRenderer Holder(int k) { return Get<SpriteRenderer>("Scena1/Character1/Odeca/Holder" + k); }

    static string Art(string path)
    {
        // Takes a SpriteRenderer's sprite, or else an Image's, and gives null when the object has
        // neither or no sprite is set.
        Sprite s = Obj(path).GetComponent<SpriteRenderer>()?.sprite ?? Obj(path).GetComponent<Image>()?.sprite;
        return s == null ? null : s.path;
    }

    /// <summary>
    /// Uses activeSelf, unlike the other test classes, so an object under a hidden parent still
    /// counts as active.
    /// </summary>
    static bool Active(string path) { return Obj(path).activeSelf; }

    /// <summary>
    /// Category buttons are numbered from 1, so Category(n) shows category index n - 1.
    /// </summary>
    static string Category(int n) { return Art("Canvas/Panel/Scroll View/CategoryHolder/Button" + n); }

    [Fact]
    public void StartShowsTheChosenCharacterOnTheNextBackgroundAndRunsTheCategoryBar()
    {
        PlayerPrefs.SetInt("zvuk", 1);
        Scena(1);
        // With zvuk at 1, the music ON button shows and BackMusic plays, while sound shows its OFF
        // button.
        Assert.Equal(new Vector3(1.55f, 1.55f, 1f), Obj("MainScena/Background").transform.localScale);
        Assert.True(Active(Buttons + "DugmiciDesno/btnMusic/btnMusicON") && Get<AudioSource>("BackMusic").isPlaying);
        Assert.False(Active(Buttons + "DugmiciDesno/btnMusic/btnMusicOFF"));
        Assert.True(Active(Buttons + "DugmiciDesno/btnSound/btnSoundOFF"));
        Assert.False(Active(Buttons + "DugmiciDesno/btnSound/btnSoundON"));
        // Character index 1 shows Scena2 at (0, 1, 0) with the other three hidden.
        Assert.True(Active("Scena2"));
        Assert.Equal(new Vector3(0f, 1f, 0f), Obj("Scena2").transform.position);
        Assert.False(Active("Scena1") || Active("Scena3") || Active("Scena4"));
        Assert.Equal("Pozadine/1", Art("MainScena/Background"));
        Scrollbar bar = Get<Scrollbar>("Canvas/Panel/Scroll View/Scrollbar");
        // The category bar starts partway along and settles at 0 within 1.3 s more.
        Assert.InRange(bar.value, 0.5f, 0.99f);
        Run("wait 1.3");
        Assert.Equal(0f, bar.value);
        NoErrors();
    }

    [Fact]
    public void DressingPutsTheItemOnItsHolderAndTheSameItemTakesItOff()
    {
        Scena(0);
        // Category index 0 marks button 1 active, and element button i shows icon i + 1.
        Run("send ButtonManager onBtnCategoryClick 0");
        Assert.Equal("kategorijaAktivna", Category(1));
        Assert.Equal("normalno", Category(2));
        Assert.True(Active(Elementi));
        for (int i = 0; i < 4; i++) Assert.Equal("Ikone/Character0/Haljine/" + (i + 1), Art(Elementi + "/Button" + i + "/Image" + i));

        // Element 1 puts item 2 on holder 0, blanks holders 1 to 3 and reports elem02; clicking it
        // again takes the item off.
        Run("send ButtonManager onBtnElemClick 1");
        Assert.Equal("Odeca/Character1/Haljine/2", Holder(0).sprite.path);
        Assert.All(new[] { 1, 2, 3 }, k => Assert.Equal("prazno", Holder(k).sprite.path));
        Assert.Equal("aktivno", Art(Elementi + "/Button1"));
        Assert.True(Printed("[android] callFlurry Scenaplay***elem02"));
        Run("send ButtonManager onBtnElemClick 1");
        Assert.Equal("prazno", Holder(0).sprite.path);
        Assert.Equal("normalno", Art(Elementi + "/Button1"));

        // Category 9 items hide kosa_def, and taking the item off shows it again.
        SpriteRenderer kosaDef = Get<SpriteRenderer>("Scena1/Character1/glava_pivot/glava/kosa_def");
        Run("send ButtonManager onBtnCategoryClick 9", "send ButtonManager onBtnElemClick 0");
        Assert.Equal("Odeca/Character1/Kosa/1", Holder(9).sprite.path);
        Assert.False(kosaDef.enabled);
        Run("send ButtonManager onBtnElemClick 0");
        Assert.True(kosaDef.enabled);
        NoErrors();
    }

    [Fact]
    public void AVideoShowsTheLockUntilTheCategoryIsBoughtAndUnlockAllAsksForTheVideo()
    {
        Scena(2);
        // No lock shows before a video is offered. After IZ_AS_DaLiImaVideo ima, the lock shows
        // for category 4, which character 2 has not bought.
        Run("send ButtonManager onBtnCategoryClick 3");
        Assert.False(Active(Katanac));
        Run("send Chartboost IZ_AS_DaLiImaVideo ima", "send ButtonManager onBtnCategoryClick 4");
        Assert.True(Active(Katanac));
        // NastaviKlik buys the open category for the shown character, storing 1 under character
        // index, item and category index, here 2item4.
        Run("send ButtonManager NastaviKlik");
        Assert.Equal(1, PlayerPrefs.GetInt("2item4"));
        Assert.False(Active(Katanac));

        // Unlock all asks whether a reward video is there and also asks for the video.
        Run("send ButtonManager btnClickUnlockAll");
        Assert.True(Printed("[android] ImaLiVideoReward igra"));
        Assert.True(Printed("[android] EclipseRewardVideo igra"));
        NoErrors();
    }

    [Fact]
    public void BackgroundsComeFromTheirIconsButtonsAndMenu()
    {
        Scena(0);
        // ClickChangeBackground fills the element buttons with background icons 1 to 4.
        Run("send ButtonManager ClickChangeBackground");
        for (int i = 0; i < 4; i++) Assert.Equal("Ikone/Pozadine/" + (i + 1), Art(Elementi + "/Button" + i + "/Image" + i));
        Run("send ButtonManager onBtnElemClick 3");
        Assert.Equal("Pozadine/3", Art("MainScena/Background"));
        Assert.Equal("aktivno", Art(Elementi + "/Button3"));
        for (int i = 1; i <= 6; i++)
        {
            // Each btnPoz i sets Pozadine/i.
            Run("tap btnPoz" + i);
            Assert.Equal("Pozadine/" + i, Art("MainScena/Background"));
        }

        // btnPozadina leaves background 6 the first time. After btnMusicOFF and btnMenu it sets
        // Pozadine/2, with poz1 active and poz6's audio on.
        Run("tap btnPozadina");
        Assert.Equal("Pozadine/6", Art("MainScena/Background"));
        Run("tap btnMusicOFF", "tap btnMenu", "tap btnPozadina");
        Assert.Equal("Pozadine/2", Art("MainScena/Background"));
        Assert.True(Active("MainScena/Pozadine/poz1"));
        Assert.True(Get<AudioSource>("MainScena/Pozadine/poz6").enabled);

        // UgasiZvukPozadine disables all six background sources; ResetPozadine hides all six and
        // clears the background sprite.
        Run("send PromeniPozadinu UgasiZvukPozadine");
        Assert.All(Enumerable.Range(1, 6), i => Assert.False(Get<AudioSource>("MainScena/Pozadine/poz" + i).enabled));
        Run("send PromeniPozadinu ResetPozadine");
        Assert.All(Enumerable.Range(1, 6), i => Assert.False(Active("MainScena/Pozadine/poz" + i)));
        Assert.Null(Art("MainScena/Background"));
        NoErrors();
    }

    [Fact]
    public void ShuffleDressesTheOpenCategoriesOneByOneLeavesTheOthersAndSetsTheBackground()
    {
        Scena(0);
        // Shuffle starts the Efekti particles and dresses holder 0 at once; holder 4 gets nothing
        // until the rest follow within a second.
        Run("tap btnPoz3", "tap btnShuffle");
        Assert.True(Get<ParticleSystem>("Efekti").isPlaying);
        Assert.Matches("^Odeca/Character1/Haljine/[123]$", Holder(0).sprite.path);
        Assert.Null(Holder(4).sprite);
        Run("wait 1");
        // After a second, the listed categories hold item 1, 2 or 3 of their folder and the others
        // stay empty. The background is one of 1 to 5, even though btnPoz3 was set first.
        foreach (int k in new[] { 1, 2, 4, 5, 6, 9, 11 })
            Assert.Matches("^Odeca/Character1/" + Folders[k] + "/[123]$", Holder(k).sprite.path);
        foreach (int k in new[] { 3, 7, 8, 10, 12, 13 })
            Assert.True(Holder(k).sprite == null || Holder(k).sprite.path == "prazno", "holder " + k);
        Assert.Matches("^Pozadine/[1-5]$", Art("MainScena/Background"));
        NoErrors();
    }

    [Fact]
    public void MakeUpPutsItsItemOnItsHolderAndClearsWhatItCovers()
    {
        Scena(0);
        // MakeUp's second number picks the holder under MakeUpTeksture and its third the item and
        // Dugme button, so 2 and 3 give Oci/3 on Holder2.
        Run("send MakeUpTeksture MakeUp 0 2 3 false");
        Assert.Equal("Odeca/Character1/Oci/3", Art("MakeUpTeksture/Holder2"));
        Assert.Equal("aktivno", Art("MakeUpTeksture/Dugme3"));
        // The same call again takes the item off.
        Run("send MakeUpTeksture MakeUp 0 2 3 false");
        Assert.Equal("prazno", Art("MakeUpTeksture/Holder2"));
        Assert.Equal("normalno", Art("MakeUpTeksture/Dugme3"));

        // Holder1 takes Kosa art and also hides kosa_def.
        Run("send MakeUpTeksture MakeUp 0 1 2 false");
        Assert.Equal("Odeca/Character1/Kosa/2", Art("MakeUpTeksture/Holder1"));
        Assert.False(Get<SpriteRenderer>("Scena1/Character1/glava_pivot/glava/kosa_def").enabled);

        // Face Paint on Holder5 blanks dress holders 0 to 3, which the dress just chosen had set.
        Run("send ButtonManager onBtnCategoryClick 0", "send ButtonManager onBtnElemClick 0", "send MakeUpTeksture MakeUp 0 5 1 false");
        Assert.All(new[] { 0, 1, 2, 3 }, k => Assert.Equal("prazno", Holder(k).sprite.path));
        Assert.Equal("Odeca/Character1/Face Paint/1", Art("MakeUpTeksture/Holder5"));
        // Pocetak blanks all seven make-up holders.
        Run("send MakeUpTeksture Pocetak");
        Assert.All(Enumerable.Range(0, 7), k => Assert.Equal("prazno", Art("MakeUpTeksture/Holder" + k)));
        NoErrors();
    }

    [Fact]
    public void MenusAndDialogsAnswerTheirButtonsAndEscapeClosesTheTopOneFirst()
    {
        Scena(0);
        // btnMenu alternates show and hide on ostliHolder, and btnSettings alternates trigger and
        // triggerDesno on the side buttons.
        Animator ostali = Get<Animator>(Buttons + "btnDesno/ostliHolder");
        Run("tap btnMenu");
        Assert.Equal("show", ostali.lastTrigger);
        Run("tap btnMenu");
        Assert.Equal("hide", ostali.lastTrigger);
        string[] strane = { "btnMusic", "btnSound", "btnAbout" };
        Run("tap btnSettings");
        Assert.All(strane, n => Assert.Equal("trigger", Get<Animator>(Buttons + "DugmiciDesno/" + n).lastTrigger));
        Run("tap btnSettings");
        Assert.All(strane, n => Assert.Equal("triggerDesno", Get<Animator>(Buttons + "DugmiciDesno/" + n).lastTrigger));

        // Each button switches to its opposite: MusicOFF sets zvuk to 1 and activates BackMusic,
        // and MusicON turns both off again.
        Run("tap btnMusicOFF");
        Assert.Equal(1, PlayerPrefs.GetInt("zvuk"));
        Assert.True(Active(Buttons + "DugmiciDesno/btnMusic/btnMusicON") && Active("BackMusic"));
        Run("tap btnMusicON");
        Assert.Equal(0, PlayerPrefs.GetInt("zvuk"));
        Assert.False(Active(Buttons + "DugmiciDesno/btnMusic/btnMusicON") || Active("BackMusic"));
        Run("tap btnSoundOFF");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(Active(Buttons + "DugmiciDesno/btnSound/btnSoundON"));
        // SoundControl and MusicControl flip the prefs the same way the buttons do: sound from 1
        // to 0 and zvuk from 0 to 1.
        Run("send GlavnaSkripta SoundControl", "send GlavnaSkripta MusicControl");
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("zvuk")));
        Assert.True(Active(Buttons + "DugmiciDesno/btnSound/btnSoundOFF") && Active(Buttons + "DugmiciDesno/btnMusic/btnMusicON"));

        BoxCollider settings = Get<BoxCollider>(Buttons + "DugmiciDesno/btnSettings");
        // About disables the settings collider. Escape or btnCloseAbout closes the dialog, and the
        // collider is back by the following wait.
        Run("tap btnAbout", "wait 0.4");
        Assert.True(Active("AboutDialog"));
        Assert.False(settings.enabled);
        Run("key Escape", "wait 0.4");
        Assert.False(Active("AboutDialog"));
        Assert.True(settings.enabled);
        Run("tap btnAbout", "wait 0.5", "tap btnCloseAbout", "wait 0.5");
        Assert.False(Active("AboutDialog"));
        Assert.True(settings.enabled);

        Run("tap btnRate", "tap btnMoreGames", "tap btnShareGame");
        Assert.True(Printed("[url] market://details?id=com.example.wedding"));
        Assert.True(Printed("[url] market://search?q=pub:ExampleGamesStudio"));
        Assert.True(Printed("[android] Share"));

        // The camera menu hides the dressing panel; Escape restores it and puts the buttons back
        // at (0, -25, -3).
        Run("tap btnKamera");
        Assert.True(Active("MenuChoose"));
        Assert.False(Active("Canvas/Panel"));
        Run("key Escape");
        Assert.False(Active("MenuChoose"));
        Assert.True(Active("Canvas/Panel"));
        Assert.Equal(new Vector3(0f, -25f, -3f), Obj("MainScena/Buttons").transform.localPosition);
        // Escape with ShopDialog open only closes the dialog, so the scene is still ScenaPlay 1.2
        // s later.
        Run("send ShopDialog SetActive true", "key Escape");
        Assert.False(Active("ShopDialog"));
        Run("wait 1.2");
        Assert.Equal("ScenaPlay", Application.loadedLevelName);
        NoErrors();
    }

    [Fact]
    public void HomeButtonAndEscapeGoHomeThroughLoading()
    {
        Scena(0);
        // Home loads Loading between 0.9 and 1.1 s and ScenaMain within 2.1 s more; Escape with
        // nothing open goes the same way.
        Run("tap btnHome", "wait 0.9");
        Assert.False(Printed("[scene] Loading"));
        Run("wait 0.2");
        Assert.True(Printed("[scene] Loading"));
        Run("wait 2.1");
        Assert.True(Printed("[scene] ScenaMain"));

        Scena(0);
        Run("key Escape", "wait 1.1");
        Assert.Equal("Loading", Application.loadedLevelName);
        NoErrors();
    }

    [Fact]
    public void VoicesCycleOnTheShownCharacterAndSoundsPlayOnlyWhileSoundIsOn()
    {
        Scena(1);
        AudioSource aria = Get<AudioSource>("Scena2/Character2");
        // Sound is off here, so the first AriaTalk only sets clip aria1.
        Run("send ButtonManager AriaTalk");
        Assert.Equal("aria1", aria.clip.name);
        Assert.False(aria.isPlaying);
        Run("tap btnSoundOFF", "send ButtonManager AriaTalk", "send ButtonManager AriaTalk", "send ButtonManager AriaTalk");
        // With sound on, the clips cycle aria2, aria3, then wrap back to aria1.
        Assert.Equal(new[] { "[sound] Character2 aria2", "[sound] Character2 aria3", "[sound] Character2 aria1" }, Engine.Lines.Where(l => l.StartsWith("[sound] Character2")));

        // Each Voice method plays its own clip, and the loading sound keeps playing until
        // UgasiSoundLoading.
        string[] zvuci = { "send Voice PlaySoundKlik", "send Voice PlaySoundKamera", "send Voice PlaySwipe", "send Voice PlayPostaviOdecu", "send Voice PlaySoundLoading" };
        Run(zvuci);
        Assert.True(Printed("[sound] Klik klik") && Printed("[sound] Kamera kamera") && Printed("[sound] Swipe swipe") && Printed("[sound] PostaviOdecu odeca"));
        Assert.True(Get<AudioSource>("Voice/ZvukLoading").isPlaying);
        Run("send Voice UgasiSoundLoading");
        Assert.False(Get<AudioSource>("Voice/ZvukLoading").isPlaying);

        // With sound off again, neither these sounds nor AriaTalk print a line.
        Run("tap btnSoundON");
        int sounds = Engine.Lines.Count(l => l.StartsWith("[sound]"));
        Run(zvuci);
        Run("send ButtonManager AriaTalk");
        Assert.Equal(sounds, Engine.Lines.Count(l => l.StartsWith("[sound]")));
        NoErrors();
    }

    [Fact]
    public void HairAndWingsCycleTheirFramesAndSwitchFolders()
    {
        Scena(0);
        string kosa = "Scena1/Character1/glava_pivot/glava/kosa", krila = "Scena1/Character1/krila";
        List<string> hair = new List<string>(), wings = new List<string>();
        // Samples both sprites every 0.034 s for 3.4 s, keeping only changes, so each list holds
        // the frame order.
        for (int i = 0; i < 100; i++)
        {
            foreach ((List<string> seen, string path) in new[] { (hair, kosa), (wings, krila) })
                if (Art(path) != null && (seen.Count == 0 || seen[seen.Count - 1] != Art(path))) seen.Add(Art(path));
            Run("wait 0.034");
        }
        Assert.All(hair, p => Assert.StartsWith("Odeca/Dinah/Kosa/1/", p));
        // Frames run 1, 2, 3, 2, 1 and repeat, going back and forth.
        Assert.StartsWith("1,2,3,2,1,2,3,2,1", string.Join(",", hair.Select(p => p.Substring(p.Length - 1))));
        Assert.All(wings, p => Assert.StartsWith("Odeca/Dinah/Cipele/1/", p));
        Assert.StartsWith("1,2,3,2,1,2,3,2", string.Join(",", wings.Select(p => p.Substring(p.Length - 1))));

        // ChangeHair and ChangeWings switch the folder the frames come from.
        Run("send " + kosa + " ChangeHair Odeca/Aria/Kosa/1", "send " + krila + " ChangeWings Odeca/Philip/Cipele/1", "wait 0.2");
        Assert.StartsWith("Odeca/Aria/Kosa/1/", Art(kosa));
        Assert.StartsWith("Odeca/Philip/Cipele/1/", Art(krila));
        NoErrors();
    }

    [Fact]
    public void LoadingMenuSetsTheCurtainTriggers()
    {
        Scena(0);
        Run("tap btnKamera");
        Animator main = Get<Animator>("MenuChoose/LoadingMain"), scena = Get<Animator>("MainScena/Loading");
        // The four LoadingMenu methods set otvori or zatvori on the two animators, even when
        // called on separate new instances.
        new LoadingMenu().MainOtvoriiZavesu();
        new LoadingMenu().ScenaZatvoriZavesu();
        Assert.Equal(("otvori", "zatvori"), (main.lastTrigger, scena.lastTrigger));
        new LoadingMenu().MainZatvoriZavesu();
        new LoadingMenu().ScenaOtvoriZavesu();
        Assert.Equal(("zatvori", "otvori"), (main.lastTrigger, scena.lastTrigger));
        NoErrors();
    }

    [Fact]
    public void EffectsSortTheirRenderersStopMoveOrbitAndClearThemselves()
    {
        Scena(0);
        // Each sorting script puts its renderer on its own layer: text, text and dugmici.
        Assert.Equal("text", Get<Renderer>("Efekti").sortingLayerName);
        Assert.Equal("text", Get<Renderer>("ForsirajIspred").sortingLayerName);
        Assert.Equal("dugmici", Get<Renderer>("ForsirajIspred_2").sortingLayerName);

        Transform efekat = Obj("CFX3_Efekat").transform, orbit = Obj("CFX_Kamera").transform;
        Vector3 centar = Obj("CFX_Centar").transform.position, start = efekat.position, from = orbit.position - centar;
        // In 0.5 s the effect moves 1 unit along its forward axis, which is 2 units a second.
        Run("wait 0.5");
        Assert.Equal(start + efekat.rotation * Vector3.forward * 1f, efekat.position);
        Assert.True(Get<ParticleSystem>("CFX3_Efekat").isPlaying);
        // By 1 s the effect has stopped and its translate script is off. The camera has orbited
        // the centre at radius 3, and the atan2 angle of z over x has dropped by 30 degrees.
        Run("wait 0.5");
        Assert.False(Get<ParticleSystem>("CFX3_Efekat").isPlaying);
        Assert.False(Get<CFX3_Demo_Translate>("CFX3_Efekat").enabled);
        Vector3 stopped = efekat.position;
        Vector3 to = orbit.position - centar;
        Assert.Equal(3f, to.magnitude, 3);
        Assert.Equal(30f, (Mathf.Atan2(from.z, from.x) - Mathf.Atan2(to.z, to.x)) * 180f / Mathf.PI, 0);

        // The effect is hidden at 1.6 s without having moved, and CFX_Holder is gone by 2.2 s.
        Run("wait 0.6");
        Assert.False(Active("CFX3_Efekat"));
        Assert.Equal(stopped, efekat.position);
        Run("wait 0.6");
        Assert.Null(Obj("CFX_Holder/Shuriken"));
        Assert.Null(Obj("CFX_Holder"));

        // Clearing the static rotating flag stops the orbit.
        CFX_Demo_RotateCamera.rotating = false;
        Vector3 held = orbit.position;
        Run("wait 0.5");
        Assert.Equal(held, orbit.position);
        NoErrors();
    }

    [Fact]
    public void LayoutScriptsPutTheirObjectsAtTheirViewportPoints()
    {
        Scena(0);
        // The camera (size 14, at z -10) spans 15.75 by 28 units: a quarter of the width is 3.94, 0.3 of the height 8.4.
        Assert.Equal(new Vector3(3.9375f, -8.4f, 0f), Obj("PoravnajDesnoDole").transform.position);
        // The left-hand objects mirror x, and the top one mirrors y.
        Assert.Equal(new Vector3(-3.9375f, -8.4f, 0f), Obj("PoravnajLevoDole").transform.position);
        Assert.Equal(new Vector3(-3.9375f, 8.4f, 0f), Obj("PoravnajLevoGore").transform.position);
        NoErrors();
    }

    [Fact]
    public void PlayTextsComeFromTheLanguageFileReversedForArabic()
    {
        // Under local_ar, Tekst10 shows the reverse of the English text checked below as child 10.
        Run("send Splash Lokalizacija local_ar");
        Scena(0);
        Assert.Equal("!boJ taerG", Get<TextMesh>("Lokalizacija/Tekst10").text);

        Run("send Komunikacija GetLanguage");
        Assert.Equal("local_en", PlayerPrefs.GetString("jezik"));
        Scena(0);
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(Resources.Load("Lokalizacija/local_en").ToString());
        XmlNodeList texts = xml.FirstChild.ChildNodes;
        // Pairs of text object number and child index in the English file; for example, Tekst4
        // takes child 27 and Tekst12 takes child 29.
        int[,] map = { { 0, 0 }, { 3, 1 }, { 4, 27 }, { 5, 5 }, { 6, 6 }, { 7, 7 }, { 9, 9 }, { 10, 10 }, { 11, 11 }, { 12, 29 } };
        for (int i = 0; i < map.GetLength(0); i++)
            Assert.Equal(texts[map[i, 1]].InnerText, Get<TextMesh>("Lokalizacija/Tekst" + map[i, 0]).text);
        // WatchVideo0 to 4 take children 30 to 34.
        for (int i = 0; i < 5; i++) Assert.Equal(texts[30 + i].InnerText, Get<Text>("Lokalizacija/WatchVideo" + i).text);
        Assert.Equal(("Great Job!", "Continue"), (texts[10].InnerText, texts[29].InnerText));
        NoErrors();
    }

    [Fact]
    public void EachCategoryBlanksTheHoldersItCoversAndAnItemComesOffAlone()
    {
        Scena(0);
        // For each category index, the holders its item 1 blanks; category 4 blanks none.
        Dictionary<int, int[]> covers = new Dictionary<int, int[]> { { 0, new[] { 1, 2, 3 } }, { 1, new[] { 0 } }, { 2, new[] { 0, 3 } }, { 3, new[] { 0, 2, 3 } }, { 4, new int[0] } };
        Sprite znak = new Sprite("znak");
        foreach (KeyValuePair<int, int[]> rule in covers)
        {
            // Every holder gets a marker sprite first, so any holder left alone still shows znak.
            for (int k = 0; k < 14; k++) Holder(k).sprite = znak;
            Run("send ButtonManager onBtnCategoryClick " + rule.Key, "send ButtonManager onBtnElemClick 0");
            for (int k = 0; k < 14; k++)
                Assert.Equal(k == rule.Key ? "Odeca/Character1/" + Folders[k] + "/1" : rule.Value.Contains(k) ? "prazno" : "znak", Holder(k).sprite.path);
        }

        // Category 4 is still open: element 2 takes the active mark from button 0, and clicking it
        // again clears holder 4 while holder 5 keeps znak.
        Run("send ButtonManager onBtnElemClick 2");
        Assert.Equal("Odeca/Character1/Rukavice/3", Holder(4).sprite.path);
        Assert.Equal(("normalno", "aktivno"), (Art(Elementi + "/Button0"), Art(Elementi + "/Button2")));
        Run("send ButtonManager onBtnElemClick 2");
        Assert.Equal("prazno", Holder(4).sprite.path);
        Assert.Equal("normalno", Art(Elementi + "/Button2"));
        Assert.Equal("znak", Holder(5).sprite.path);
        NoErrors();
    }

    [Fact]
    public void ElementsHideFiveSecondsAfterAMenuClickUnlessAnElementIsChosen()
    {
        Scena(0);
        // After a category click, the elements and Katanac stay up for 4.8 s and are gone by 5.1
        // s, with the category button back to normalno.
        Run("send Chartboost IZ_AS_DaLiImaVideo ima", "send ButtonManager onBtnCategoryClick 1", "wait 4.8");
        Assert.True(Active(Elementi) && Active(Katanac));
        Assert.Equal("kategorijaAktivna", Category(2));
        Run("wait 0.3");
        Assert.False(Active(Elementi) || Active(Katanac));
        Assert.Equal("normalno", Category(2));

        // Choosing an element keeps the elements up past 5.5 s, and clicking the open category
        // again hides them.
        Run("send ButtonManager onBtnCategoryClick 1", "send ButtonManager onBtnElemClick 0", "wait 5.5");
        Assert.True(Active(Elementi));
        Run("send ButtonManager onBtnCategoryClick 1");
        Assert.False(Active(Elementi));

        // The background menu hides after the same delay.
        Run("send ButtonManager ClickChangeBackground", "wait 4.8");
        Assert.True(Active(Elementi));
        Run("wait 0.3");
        Assert.False(Active(Elementi));
        NoErrors();
    }

    [Fact]
    public void LockShowsOnlyForACategoryNotBoughtForThatCharacterWhileAVideoIsOffered()
    {
        // 0item5 buys category 5 for character 0 only. So there is no lock there, but a lock shows
        // for category 6 and for character 1's category 5; the background menu shows none.
        PlayerPrefs.SetInt("0item5", 1);
        Scena(0);
        Run("send Chartboost IZ_AS_DaLiImaVideo ima", "send ButtonManager onBtnCategoryClick 5");
        Assert.False(Active(Katanac));
        Run("send ButtonManager onBtnCategoryClick 6");
        Assert.True(Active(Katanac));
        Run("send ButtonManager ClickChangeBackground");
        Assert.False(Active(Katanac));

        Scena(1);
        Run("send ButtonManager onBtnCategoryClick 5");
        Assert.True(Active(Katanac));
        // IZ_AS_DaLiImaVideo nema withdraws the video, so no lock shows.
        Run("send Chartboost IZ_AS_DaLiImaVideo nema", "send ButtonManager onBtnCategoryClick 6");
        Assert.False(Active(Katanac));
        NoErrors();
    }
}
