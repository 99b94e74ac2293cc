/*
 * The home scene: the character scroller, the right-hand buttons, the dialogs and the scripts
 * behind them, wired as the inspector would.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Makes a right-hand toggle holder at x 4.5 and the given y under DugmiciDesno; an ON and an
    /// OFF button are later hung on it at (0, 0), so the pair sits exactly on the holder and moves
    /// with it.
    /// </summary>
    static GameObject Toggle(string name, GameObject buttons, float y)
    {
        GameObject holder = Obj(name, buttons, 4.5f, y);
        // Besides the triggers below, the holder carries an Animation with the DugmeAnim clip;
        // show reports its last played clip, or none until something plays one.
        holder.AddComponent<Animation>().AddClip("DugmeAnim");
        // Trigger names pair with state names, trigger with NAME_levo and triggerDesno with
        // NAME_desno, so btnMusic gets btnMusic_levo and btnMusic_desno; btnAbout gets the same
        // pattern below.
        Animated(holder, "trigger", name + "_levo", "triggerDesno", name + "_desno");
        return holder;
    }

    /// <summary>
    /// Objects are made before the script fields that point at them, and the Komunikacija component
    /// waits until GlavnaBiranje exists because its Glavni field needs that object.
    /// </summary>
    static void ScenaMain()
    {
        // At 720x1280, size 10 shows y -10 to 10 and about x -5.6 to 5.6 (10 × 720 / 1280), so the
        // button columns at x ±4.5 stay on screen.
        MainCamera(10f);
        Obj("Background").AddComponent<SpriteRenderer>();

        GameObject buttons = Obj("Buttons", Obj("Canvas"));
        GameObject desno = Obj("DugmiciDesno", buttons);
        // Right column from the top: btnMusic at y 7, btnSound at 5, btnAbout at 3; the left
        // column mirrors it at x -4.5, and the top row at y 9 holds btnShare, btnSoundSettings and
        // btnSettings.
        GameObject music = Toggle("btnMusic", desno, 7f), sound = Toggle("btnSound", desno, 5f);
        GameObject about = Button("btnAbout", desno, 4.5f, 3f);
        Animated(about, "trigger", "btnAbout_levo", "triggerDesno", "btnAbout_desno");
        GameObject musicON = Button("btnMusicON", music, 0f, 0f), musicOFF = Button("btnMusicOFF", music, 0f, 0f);
        GameObject soundON = Button("btnSoundON", sound, 0f, 0f), soundOFF = Button("btnSoundOFF", sound, 0f, 0f);
        Button("btnSettings", buttons, 4.5f, 9f);
        Button("btnSoundSettings", buttons, 2.5f, 9f);
        Button("btnShare", buttons, -4.5f, 9f);
        Button("btnRateMain", buttons, -4.5f, 7f);
        Button("btnMoreGames", buttons, -4.5f, 5f);
        GameObject unlockAll = Button("btnUnlockAll", buttons, -4.5f, 3f);
        // btnUnlockAll starts inactive, and GlavnaBiranje holds it as unlockAllDugme.
        unlockAll.SetActive(false);

        GameObject characters = Obj("Characters");
        // A GraphicRaycaster, not a Collider, is what fills GlavnaBiranje's charactersCollider.
        GraphicRaycaster raycaster = characters.AddComponent<GraphicRaycaster>();
        GameObject scrollRect = Obj("ScrollRect", Obj("Holder", characters));
        Obj("Scrollbar", scrollRect, 0f, -8f).AddComponent<Scrollbar>().value = 1f;
        GameObject holder = Obj("Holder", scrollRect);
        // Even slots hold each character button's own source with no clip, odd slots the Image's
        // storyN source; i = 2 fills stories[4] from Button3 and stories[5] with story3.
        AudioSource[] stories = new AudioSource[8];
        GameObject[] kruzici = new GameObject[4];
        GameObject dots = Obj("Kruzici", characters, 0f, -9f);
        for (int i = 0; i < 4; i++)
        {
            // Four columns at x -3, -1, 1 and 3 (−3 + 2i): buttons at y -2, their images at y 1,
            // and the dots under Kruzici at x -1.5 to 1.5, one apart.
            GameObject button = Obj("Button" + (i + 1), holder, -3f + 2f * i, -2f);
            stories[2 * i] = Audio(button, null, 0f);
            button.AddComponent<Animator>();
            stories[2 * i + 1] = Audio(Obj("Image" + (i + 1), holder, -3f + 2f * i, 1f), "story" + (i + 1), 3f);
            kruzici[i] = Obj("Krug" + (i + 1), dots, -1.5f + i, 0f);
            kruzici[i].SetActive(false);
        }

        // Extra arguments to Dialog name buttons inside it, so only ShopDialog gets a close button
        // here.
        GameObject quit = Dialog("QuitDialog"), aboutDialog = Dialog("AboutDialog"), shop = Dialog("ShopDialog", "btnCloseShop");
        GameObject rate = Dialog("RateDialog"), settings = Dialog("SettingsDialog");
        Text quitText = Obj("QuitText", quit).AddComponent<Text>(), rateText = Obj("RateText", rate).AddComponent<Text>();
        Text getAll = Obj("GetAllText", shop).AddComponent<Text>(), fullVersion = Obj("FullVersionText", shop).AddComponent<Text>();
        Slider slider = Obj("Slider", settings, 2.8f, 0f).AddComponent<Slider>();
        // The slider starts at 1, and SettingMenu receives its Transform, not the Slider itself.
        slider.value = 1f;

        GameObject komunikacija = Obj("Komunikacija");
        DugmiciKomunikacija flurry = Obj("DugmiciKomunikacija").AddComponent<DugmiciKomunikacija>();

        GameObject soundObj = Obj("Sound");
        Sound soundHome = soundObj.AddComponent<Sound>();
        soundHome.click = Audio(Obj("Click", soundObj), "click", 0.2f);
        soundHome.introduceDinah = new AudioClip("introduceDinah", 2f);
        soundHome.introduceAria = new AudioClip("introduceAria", 2f);
        soundHome.introducePhilip = new AudioClip("introducePhilip", 2f);
        soundHome.introduceCharacter4 = new AudioClip("introduceCharacter4", 2f);

        GlavnaBiranje glavna = Obj("GlavnaBiranje").AddComponent<GlavnaBiranje>();
        glavna.quitDialog = quit;
        glavna.shopDialog = shop;
        glavna.aboutDialog = aboutDialog;
        glavna.rateDialog = rate;
        glavna.soundHome = soundHome;
        glavna.allButtons = buttons;
        glavna.buttonsFlurry = flurry;
        glavna.komunikacija = komunikacija;
        // Locks exist only for the second and third characters; they sit under ScrollRect's
        // Holder, so the name Holder occurs twice on the path Characters/Holder/ScrollRect/Holder.
        glavna.katanac2 = Obj("Katanac2", holder);
        glavna.katanac3 = Obj("Katanac3", holder);
        glavna.unlockAllDugme = unlockAll;
        // GlavnaBiranje gets just the even, clipless button sources, while SettingMenu below gets
        // all eight.
        glavna.prica1 = stories[0];
        glavna.prica2 = stories[2];
        glavna.prica3 = stories[4];
        glavna.prica4 = stories[6];
        glavna.kruzici = kruzici;
        glavna.musicON = musicON;
        glavna.musicOFF = musicOFF;
        glavna.soundON = soundON;
        glavna.soundOFF = soundOFF;
        glavna.charactersCollider = raycaster;

        Komunikacija kom = komunikacija.AddComponent<Komunikacija>();
        kom.Glavni = glavna.gameObject;

        // SettingMenu lives on SettingsDialog itself and gets both halves of every story pair, the
        // same toggle buttons as GlavnaBiranje and the same Sound.
        SettingMenu menu = settings.AddComponent<SettingMenu>();
        menu.buttonKomunikacija = flurry.gameObject;
        menu.settingDialog = settings;
        menu.slider = slider.transform;
        menu.voice = soundHome;
        menu.prica11 = stories[0];
        menu.prica12 = stories[1];
        menu.prica21 = stories[2];
        menu.prica22 = stories[3];
        menu.prica31 = stories[4];
        menu.prica32 = stories[5];
        menu.prica41 = stories[6];
        menu.prica42 = stories[7];
        menu.musicON = musicON;
        menu.musicOFF = musicOFF;
        menu.soundON = soundON;
        menu.soundOFF = soundOFF;

        LokalizacijaHome lokalizacija = Obj("LokalizacijaHome").AddComponent<LokalizacijaHome>();
        // Two TextMesh labels, one under Buttons and one under Characters; Dress Up and Choose are
        // what show prints until something replaces them.
        lokalizacija.Tekstovi = new[] { Label("DressUpText", buttons, 0f, 8f), Label("ChooseText", characters, 0f, 5f) };
        lokalizacija.Tekstovi[0].text = "Dress Up";
        lokalizacija.Tekstovi[1].text = "Choose";
        lokalizacija.quitText = quitText;
        lokalizacija.getAllText = getAll;
        lokalizacija.fullVersionText = fullVersion;
        lokalizacija.rateText = rateText;

        // Made after GlavnaBiranje, whose Awake turns it off before its music would start.
        AudioSource homeMusic = Audio(Obj("HomeMusic"), "home", 60f);
        homeMusic.playOnAwake = true;
        // GlavnaBiranje and SettingMenu receive the HomeMusic object, Sound the AudioSource
        // itself.
        glavna.homeSound = homeMusic.gameObject;
        soundHome.homeScena = homeMusic;
        menu.homeSound = homeMusic.gameObject;
    }
}
