/*
 * The play scene: the four characters (one shown), their clothing holders, the category and
 * element buttons, backgrounds, menus and dialogs, voices, localized texts, effects and the
 * layout helpers, wired as the inspector would. The camera (size 14) spans x -7.9 to 7.9 and
 * y -14 to 14; the buttons lie in front of the characters (z -4) and a dialog's buttons in
 * front of its Zatamni (z -7 and -6); the photo menu's and the finish screen's buttons lie at
 * z -8, in front of the shared Zatamni (z -7).
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Objects come before the fields that point at them, and the four Scena objects, MenuSlikanje
    /// and ZadnjiEkran are set inactive only after their scripts are added and filled.
    /// </summary>
    static void ScenaPlay()
    {
        // Makes an object that is inactive from the start; BackMusic and the six poz objects begin
        // this way even though their AudioSources have playOnAwake set.
        GameObject Plain(string name, GameObject parent = null)
        {
            GameObject go = Obj(name, parent);
            go.SetActive(false);
            return go;
        }

        MainCamera(14f);
        // The same three Sprite objects go to all four MenjajTeksturu and to MakeUpTeksture;
        // normalno is also every category button's starting sprite and ButtonManager's imgNormal,
        // while imgActive is a separate kategorijaAktivna sprite.
        Sprite aktivno = new Sprite("aktivno"), normalno = new Sprite("normalno"), prazno = new Sprite("prazno");

        // MainScena: background, curtain, background extras; the buttons (ButtonManager.dugmiciSvi)
        // rest at (0, -25, -3), so their holders sit 25 up.
        GameObject mainScena = Obj("MainScena");
        // Depth from back to front: Background at z 10, Maska 9.5, Pozadine 9, SlikaKamera 8, the
        // characters at 0, and Loading at -8.
        SpriteRenderer pozadina = Obj("Background", mainScena, 0f, 0f, 10f).AddComponent<SpriteRenderer>();
        GameObject loading = Obj("Loading", mainScena, 0f, 0f, -8f);
        Animated(loading, "otvori", "otvoreno", "zatvori", "zatvoreno");
        GameObject pozadine = Obj("Pozadine", mainScena, 0f, 0f, 9f);
        // poz[0] is poz1 with clip pozadina1, up to poz6; PromeniPozadinu gets them in that order,
        // and btnPoz1 to btnPoz6 lie at x -5 to 5, two apart, at y -11.
        GameObject[] poz = Enumerable.Range(1, 6).Select(i =>
        {
            GameObject p = Plain("poz" + i, pozadine);
            Audio(p, "pozadina" + i, 10f).playOnAwake = true;
            return p;
        }).ToArray();

        // With the holders 25 up, a button's own y is its world y: btnSettings ends at (6.5,
        // 12.5), inside the camera's ±14.
        GameObject buttons = Obj("Buttons", mainScena, 0f, -25f, -3f);
        GameObject desno = Obj("DugmiciDesno", buttons, 0f, 25f);
        Button("btnSettings", desno, 6.5f, 12.5f);
        GameObject[] strane = new[] { "btnMusic", "btnSound", "btnAbout" }.Select((n, i) =>
        {
            // btnMusic at y 11, btnSound at 9.5 and btnAbout at 8 (11 − 1.5i), each with the
            // trigger pair the home scene also uses.
            GameObject b = Button(n, desno, 6.5f, 11f - 1.5f * i);
            Animated(b, "trigger", n + "_levo", "triggerDesno", n + "_desno");
            return b;
        }).ToArray();
        // ON and OFF buttons share their holder's origin, 0.5 in front of it; Glavna and
        // ButtonManager both receive these same four objects.
        GameObject musicON = Button("btnMusicON", strane[0], 0f, 0f, -0.5f), musicOFF = Button("btnMusicOFF", strane[0], 0f, 0f, -0.5f);
        GameObject soundON = Button("btnSoundON", strane[1], 0f, 0f, -0.5f), soundOFF = Button("btnSoundOFF", strane[1], 0f, 0f, -0.5f);

        GameObject btnDesno = Obj("btnDesno", buttons, 0f, 25f);
        Button("btnMenu", btnDesno, -6.5f, 12.5f);
        GameObject ostali = Obj("ostliHolder", btnDesno);
        // The menu column, btnHome to btnMoreGames at x -6.5 from y 11 down to 5, shows and hides
        // as one animated group.
        Animated(ostali, "show", "show", "hide", "hide");
        string[] meni = { "btnHome", "btnPozadina", "btnRate", "btnShareGame", "btnMoreGames" };
        for (int i = 0; i < meni.Length; i++) Button(meni[i], ostali, -6.5f, 11f - 1.5f * i);

        GameObject dole = Obj("Dole", buttons, 0f, 25f);
        Button("btnShuffle", dole, -6.5f, -9f);
        Button("btnFinish", dole, 6.5f, -6f);
        Button("btnSave", dole, 6.5f, -7.5f);
        Button("btnKamera", dole, 6.5f, -9f);
        Button("btnCloseMoreGames", dole, 0f, 12.5f);
        for (int i = 1; i <= 6; i++) Button("btnPoz" + i, dole, -7f + 2f * i, -11f);

        // The category and element panel (UI: no colliders; its buttons take send).
        GameObject panel = Obj("Panel", Obj("Canvas"), 0f, -12.5f);
        GameObject scroll = Obj("Scroll View", panel);
        // Two objects here are named Scrollbar, under Scroll View and under ScrollViewElementi;
        // only the second goes to ButtonManager, as scrollbarElem.
        Obj("Scrollbar", scroll).AddComponent<Scrollbar>();
        GameObject categories = Obj("CategoryHolder", scroll);
        // Fourteen category buttons, the same count as each character's Holder renderers;
        // ButtonManager reaches them through categoryHolder.
        for (int i = 1; i <= 14; i++) Obj("Button" + i, categories).AddComponent<Image>().sprite = normalno;
        GameObject elementiView = Obj("ScrollViewElementi", panel, 0f, 2f);
        Scrollbar scrollbarElem = Obj("Scrollbar", elementiView).AddComponent<Scrollbar>();
        GameObject elementi = Plain("Elementi", elementiView);
        // Element buttons Button0 to Button3 at x -3, -1, 1 and 3 each get an Image and a child
        // Image; the array keeps only the buttons' own Images and is shared by all four
        // MenjajTeksturu.
        Image[] dugmici = Enumerable.Range(0, 4).Select(i =>
        {
            GameObject b = Obj("Button" + i, elementi, -3f + 2f * i, 0f);
            Obj("Image" + i, b).AddComponent<Image>();
            return b.AddComponent<Image>();
        }).ToArray();
        // One lock Image, inactive at first, goes to ShopItemsScript as katanc and to
        // ButtonManager as a Transform.
        GameObject katanac = Plain("Katanac", elementiView);
        katanac.AddComponent<Image>();

        // The four characters: hidden until ButtonManager shows the chosen one.
        GameObject[] scene = new GameObject[4];
        MenjajTeksturu[] odeca = new MenjajTeksturu[4];
        for (int n = 0; n < 4; n++)
        {
            GameObject scena = scene[n] = Obj("Scena" + (n + 1));
            scena.AddComponent<Animator>();
            // A 4×10×1 BoxCollider per character; tap ScenaN aims at its center, and the bodies
            // array later hands these same colliders to SlikanjeSkripta and UcitajSliku.
            scena.AddComponent<BoxCollider>().size = new Vector3(4f, 10f, 1f);
            GameObject character = Obj("Character" + (n + 1), scena);
            Audio(character, null, 0f);
            // Layers along z: krila at 0.1 behind the body, Odeca at -0.05 in front of it, and
            // kosa at -0.1 in front of kosa_def inside the head under glava_pivot at y 3.5.
            GameObject glava = Obj("glava", Obj("glava_pivot", character, 0f, 3.5f));
            Obj("kosa_def", glava).AddComponent<SpriteRenderer>();
            GameObject kosa = Obj("kosa", glava, 0f, 0f, -0.1f);
            kosa.AddComponent<SpriteRenderer>();
            kosa.AddComponent<KosaAnimSkripta>();
            GameObject krila = Obj("krila", character, 0f, 1f, 0.1f);
            krila.AddComponent<SpriteRenderer>();
            krila.AddComponent<KrilaAnimScipta>();
            GameObject holders = Obj("Odeca", character, 0f, 0f, -0.05f);
            MenjajTeksturu m = odeca[n] = holders.AddComponent<MenjajTeksturu>();
            // Each character gets its own Holder0 to Holder13, so a name such as Holder3 occurs
            // under every Odeca and again under MakeUpTeksture.
            m.deloviHolder = Enumerable.Range(0, 14).Select(k => Obj("Holder" + k, holders).AddComponent<SpriteRenderer>()).ToArray();
            m.dressUpElementi = dugmici;
            m.activeSprite = aktivno;
            m.normalSprite = normalno;
            m.prazna = prazno;
            scena.SetActive(false);
        }

        GameObject makeUpObj = Obj("MakeUpTeksture");
        MakeUpTeksture makeUp = makeUpObj.AddComponent<MakeUpTeksture>();
        // MakeUpTeksture is tied to the first character's MenjajTeksturu only, with seven holders
        // and six Dugme images of its own.
        makeUp.menjajTeksturu = odeca[0];
        makeUp.deloviHolder = Enumerable.Range(0, 7).Select(k => Obj("Holder" + k, makeUpObj).AddComponent<SpriteRenderer>()).ToArray();
        makeUp.makeUpElementi = Enumerable.Range(1, 6).Select(k => Obj("Dugme" + k, makeUpObj).AddComponent<Image>()).ToArray();
        makeUp.activeSprite = aktivno;
        makeUp.normalSprite = normalno;
        makeUp.prazna = prazno;

        PromeniPozadinu promeni = Obj("PromeniPozadinu").AddComponent<PromeniPozadinu>();
        promeni.pozadinaSprite = pozadina;
        promeni.poz1 = poz[0];
        promeni.poz2 = poz[1];
        promeni.poz3 = poz[2];
        promeni.poz4 = poz[3];
        promeni.poz5 = poz[4];
        promeni.poz6 = poz[5];

        GameObject voiceObj = Obj("Voice");
        Voice voice = voiceObj.AddComponent<Voice>();
        // Three clips per character, so Clips("aria") yields aria1, aria2 and aria3.
        AudioClip[] Clips(string name) { return Enumerable.Range(1, 3).Select(i => new AudioClip(name + i, 2f)).ToArray(); }
        voice.dinahVoices = Clips("dinah");
        voice.ariaVoices = Clips("aria");
        voice.philipVoices = Clips("philip");
        voice.character4Voices = Clips("character4");
        // Each sound sits on a child of Voice with its own AudioSource; the same Voice goes to
        // SlikanjeSkripta, ZadnjiEkran and ButtonManager.
        voice.kamera = Audio(Obj("Kamera", voiceObj), "kamera", 0.5f);
        voice.klik = Audio(Obj("Klik", voiceObj), "klik", 0.2f);
        voice.loading = Audio(Obj("ZvukLoading", voiceObj), "loading", 3f);
        voice.klikPostavljanjeOdece = Audio(Obj("PostaviOdecu", voiceObj), "odeca", 0.3f);
        voice.klikSwipe = Audio(Obj("Swipe", voiceObj), "swipe", 0.3f);

        GameObject backMusic = Plain("BackMusic");
        Audio(backMusic, "muzika", 60f).playOnAwake = true;

        // Glavna is made before the photo and finish scripts because they take its GameObject; its
        // parser is filled near the end, once Lokalizacija exists.
        Glavna glavna = Obj("GlavnaSkripta").AddComponent<Glavna>();
        glavna.scena1 = scene[0];
        glavna.scena2 = scene[1];
        glavna.scena3 = scene[2];
        glavna.scena4 = scene[3];
        glavna.musicON = musicON;
        glavna.musicOFF = musicOFF;
        glavna.soundON = soundON;
        glavna.soundOFF = soundOFF;
        glavna.backMusic = backMusic;
        glavna.panelBottom = panel.transform;

        // Dialogs and menus.
        GameObject about = Dialog("AboutDialog", "btnCloseAbout");
        GameObject shop = Dialog("ShopDialog", "btnCloseShopDialogSP");
        // Dialog's extra names become that dialog's buttons, so MenuChoose has three; its
        // LoadingMain sits 2 in front of it.
        GameObject menuChoose = Dialog("MenuChoose", "btnTakePhoto", "btnLoadPhoto", "btnCloseMenuChoose");
        Animated(Obj("LoadingMain", menuChoose, 0f, 0f, -2f), "otvori", "otvoreno", "zatvori", "zatvoreno");

        Obj("ShopItemsScript").AddComponent<ShopItemsScript>().katanc = katanac;
        GameObject dugmiciKomunikacija = Obj("DugmiciKomunikacija");
        // This one object serves as buttonKomunikacija for the camera, gallery and finish scripts
        // and for ButtonManager.
        dugmiciKomunikacija.AddComponent<DugmiciKomunikacija>();
        GameObject komunikacijaObj = Obj("Komunikacija");
        Komunikacija komunikacija = komunikacijaObj.AddComponent<Komunikacija>();
        // UcitavanjeGame is set only after UcitajSliku is made below.
        komunikacija.Glavni = glavna.gameObject;

        // The photo: the camera's or the gallery's picture behind the character, the photo menu
        // (its buttons in front of the shared Zatamni), and the finish screen (Dialog first).
        GameObject zatamni = Button("Zatamni", null, 0f, 0f, -7f, 16f, 28f), zatamniGlavni = Plain("ZatamniGlavni");
        zatamni.SetActive(false);
        GameObject maska = Obj("Maska", mainScena, 0f, 0f, 9.5f);
        // TestText at y 13 is the test label of both SlikanjeSkripta and PomerajLika.
        TextMesh test = Label("TestText", null, 0f, 13f);
        GameObject slikaKamera = Plain("SlikaKamera");
        slikaKamera.transform.localPosition = new Vector3(0f, 0f, 8f);
        GameObject slikaPrava = Obj("SlikaPrava", slikaKamera);
        // This one Material is the Slika of both the camera and the gallery script, so both work
        // on the same surface.
        Material slika = slikaPrava.AddComponent<Renderer>().material;
        GameObject menuSlikanje = Obj("MenuSlikanje", null, 0f, 0f, -8f);
        string[] photoButtons = { "btnCancelSlike", "btnRetake", "btnTake", "btnDone", "btnFrontKamera", "btnSlikaj" };
        // The first five lie at x -6 to 6, three apart, at y -11, and btnSlikaj alone at (0, -13);
        // pb[1] is btnRetake, pb[2] btnTake, pb[3] btnDone, pb[4] btnFrontKamera.
        GameObject[] pb = photoButtons.Select((n, i) => Button(n, menuSlikanje, i < 5 ? -6f + 3f * i : 0f, i < 5 ? -11f : -13f)).ToArray();
        GameObject zadnjiEkran = Obj("ZadnjiEkran", null, 0f, 0f, -8f);
        GameObject dialogSlika = Plain("Dialog", zadnjiEkran);
        // Under ZadnjiEkran at z -8, Dialog ends at world z -7.5 and Ram at -7.4, both in front of
        // Zatamni at -7.
        dialogSlika.transform.localPosition = new Vector3(0f, 1f, 0.5f);
        dialogSlika.AddComponent<Renderer>();
        GameObject ram = Plain("Ram", zadnjiEkran);
        ram.transform.localPosition = new Vector3(0f, 1f, 0.6f);
        ram.AddComponent<Renderer>();
        GameObject btnHolder = Plain("BtnHolder", zadnjiEkran);
        string[] zeButtons = { "btnShareFBZE", "btnWallpaper", "btnSaveToGallery", "btnShareZE", "btnRestartZE", "btnHomeZE", "btnMoreGamesZE", "btnRateZE" };
        // Rows at y 6, 3, 0 and -3 (6 − 3 × (i % 4)), the first four buttons at x -6.5 and the
        // rest at 6.5; btnHomeZE, i = 5, lands at (6.5, 3).
        for (int i = 0; i < zeButtons.Length; i++) Button(zeButtons[i], btnHolder, i < 4 ? -6.5f : 6.5f, 6f - 3f * (i % 4));
        GameObject ucitavanje = Plain("UcitavanjeSlike", zadnjiEkran);
        GameObject loadingImage = Obj("LoadingImage", ucitavanje);
        Collider[] bodies = scene.Select(g => g.GetComponent<Collider>()).ToArray();

        GameObject slikanje = Plain("Slikanje", menuSlikanje);
        // SlikanjeSkripta lives on the inactive Slikanje and gets the main camera's object, the
        // four Scena objects and their colliders.
        SlikanjeSkripta kamera = slikanje.AddComponent<SlikanjeSkripta>();
        kamera.buttonKomunikacija = dugmiciKomunikacija;
        kamera.Glavna = glavna.gameObject;
        kamera.Zatamni = zatamni;
        kamera.SlikaPrava = slikaPrava;
        kamera.Dugmici = buttons;
        kamera.ZadnjiMeni = zadnjiEkran;
        kamera.SlicicaTake = pb[2];
        kamera.SlicicaRetake = pb[1];
        kamera.btnDone = pb[3];
        kamera.Slika = slika;
        kamera.SlikaGame = slikaKamera;
        kamera.SwitchCameraDugme = pb[4];
        kamera.mainCamera = Camera.main.gameObject;
        kamera.sounds = voice;
        (kamera.collider1, kamera.collider2, kamera.collider3, kamera.collider4) = (bodies[0], bodies[1], bodies[2], bodies[3]);
        (kamera.scena1, kamera.scena2, kamera.scena3, kamera.scena4) = (scene[0], scene[1], scene[2], scene[3]);
        kamera.test = test;
        kamera.buttonsCategories = panel;
        kamera.maskBackground = maska;
        kamera.menuSlikanje = menuSlikanje;

        GameObject ucitajSliku = Plain("UcitajSliku", menuSlikanje);
        // Wired like the camera script, but it takes the colliders as character1 to character4 and
        // also holds Komunikacija.
        UcitajSliku galerija = ucitajSliku.AddComponent<UcitajSliku>();
        galerija.buttonKomunikacija = dugmiciKomunikacija;
        galerija.Glavna = glavna.gameObject;
        galerija.Zatamni = zatamni;
        galerija.ZadnjiMeni = zadnjiEkran;
        galerija.SlicicaTake = pb[2];
        galerija.SlicicaRetake = pb[1];
        galerija.Slika = slika;
        galerija.SlikaGame = slikaKamera;
        galerija.SlikaPrava = slikaPrava;
        galerija.SwitchCameraDugme = pb[4];
        galerija.Komunikacija = komunikacijaObj;
        galerija.Dugmici = buttons;
        (galerija.scena1, galerija.scena2, galerija.scena3, galerija.scena4) = (scene[0], scene[1], scene[2], scene[3]);
        (galerija.character1, galerija.character2, galerija.character3, galerija.character4) = (bodies[0], bodies[1], bodies[2], bodies[3]);
        galerija.buttonsCategories = panel;
        galerija.maskBackground = maska;
        galerija.btnDone = pb[3];
        komunikacija.UcitavanjeGame = ucitajSliku;
        // MenuSlikanje goes off only after both scripts under it are made and filled.
        menuSlikanje.SetActive(false);

        ZadnjiEkran kraj = zadnjiEkran.AddComponent<ZadnjiEkran>();
        kraj.buttonKomunikacija = dugmiciKomunikacija;
        kraj.characters = scene;
        kraj.Glavna = glavna.gameObject;
        kraj.Komunikacija = komunikacijaObj;
        kraj.Dugmici = buttons;
        kraj.BtnHolder = btnHolder;
        kraj.sounds = voice;
        kraj.Zatamni = zatamni;
        kraj.zatamniGlavni = zatamniGlavni;
        kraj.ram = ram;
        kraj.buttonsCategories = panel;
        kraj.menuSlike = menuSlikanje;
        kraj.loading = ucitavanje;
        kraj.loadingImage = loadingImage;
        // A new 512 by 128 ARGB32 texture without mipmaps; nothing in this scene writes its
        // pixels.
        kraj.watermark = new Texture2D(512, 128, TextureFormat.ARGB32, false);
        zadnjiEkran.SetActive(false);

        PomerajLika pomeraj = Obj("PomerajLika").AddComponent<PomerajLika>();
        pomeraj.test = test;
        (pomeraj.scena1, pomeraj.scena2, pomeraj.scena3, pomeraj.scena4) = (scene[0].transform, scene[1].transform, scene[2].transform, scene[3].transform);

        // The particle effect that shuffle plays.
        GameObject efekat = Obj("Efekti", null, 0f, 0f, -2f);
        ParticleSystem efekti = efekat.AddComponent<ParticleSystem>();
        // Kept from playing on awake; ButtonManager holds the system directly and Efekti holds it
        // in a one-item array.
        efekti.playOnAwake = false;
        efekat.AddComponent<Renderer>();
        efekat.AddComponent<Efekti>().efekti = new[] { efekti };

        // Made last among the main scripts since it references most of what came before: the
        // loading curtain, the menus and dialogs, all four MenjajTeksturu and the panel's parts.
        ButtonManager bm = Obj("ButtonManager").AddComponent<ButtonManager>();
        bm.komunikacija = komunikacijaObj;
        bm.buttonKomunikacija = dugmiciKomunikacija;
        bm.mainCamera = Camera.main.gameObject;
        bm.menjajPozadinu = promeni;
        bm.efekti = efekti;
        bm.voice = voice;
        bm.loading = loading;
        bm.ZadnjiEkran = zadnjiEkran;
        bm.menuSlikanje = menuSlikanje;
        bm.MenuChoose = menuChoose;
        bm.slikanje = slikanje;
        bm.ucitajSliku = ucitajSliku;
        bm.aboutDialog = about;
        bm.dugmiciSvi = buttons;
        bm.dressUpTeksture = odeca;
        bm.shopDialog = shop;
        bm.buttonsCategories = panel;
        bm.imgActive = new Sprite("kategorijaAktivna");
        bm.imgNormal = normalno;
        bm.musicON = musicON;
        bm.musicOFF = musicOFF;
        bm.soundON = soundON;
        bm.soundOFF = soundOFF;
        bm.backMusic = backMusic;
        bm.elementi = elementi.transform;
        bm.katanac = katanac.transform;
        bm.categoryHolder = categories.transform;
        bm.scrollbarElem = scrollbarElem;

        // Texts: 13 labels (Tekstovi) and the five watch-video texts.
        GameObject lokalizacija = Obj("Lokalizacija");
        Lokalizacija lok = lokalizacija.AddComponent<Lokalizacija>();
        // Thirteen labels, Tekst0 to Tekst12, all at Lokalizacija's origin; WatchVideo0 to
        // WatchVideo4 fill the five watch fields in that order.
        lok.Tekstovi = Enumerable.Range(0, 13).Select(i => Label("Tekst" + i, lokalizacija, 0f, 0f)).ToArray();
        Text[] watch = Enumerable.Range(0, 5).Select(i => Obj("WatchVideo" + i, lokalizacija).AddComponent<Text>()).ToArray();
        lok.watchVideoText = watch[0];
        lok.watchVideo = watch[1];
        lok.watchVi = watch[2];
        lok.watchVid = watch[3];
        lok.watchVide = watch[4];
        // Glavna's parser gets the Lokalizacija GameObject, not its component.
        glavna.parser = lokalizacija;

        // Sorting, the effect scripts and the layout scripts, each on a small object of its own.
        GameObject ispred = Obj("ForsirajIspred");
        ispred.AddComponent<SpriteRenderer>();
        // Each sorting script points at the very object it sits on, which also carries the
        // SpriteRenderer.
        ispred.AddComponent<ForsirajIspred>().obj = ispred;
        GameObject ispred2 = Obj("ForsirajIspred_2");
        ispred2.AddComponent<SpriteRenderer>();
        ispred2.AddComponent<ForsirajIspred_2>().obj = ispred2;

        GameObject cfx = Obj("CFX3_Efekat", null, 0f, 0f, 2f);
        cfx.AddComponent<ParticleSystem>();
        cfx.AddComponent<CFX3_AutoStopLoopedEffect>().effectDuration = 1f;
        cfx.AddComponent<CFX3_Demo_Translate>().speed = 2f;
        // CFX3_Efekat, at z 2 behind the characters, gets OnlyDeactivate set; Shuriken keeps the
        // component's default.
        cfx.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        GameObject shuriken = Obj("Shuriken", Obj("CFX_Holder"));
        shuriken.AddComponent<ParticleSystem>();
        shuriken.AddComponent<CFX3_AutoStopLoopedEffect>().effectDuration = 1.5f;
        shuriken.AddComponent<CFX_AutoDestructShuriken>();
        // This script goes on CFX_Holder, the parent of Shuriken, not on Shuriken itself.
        shuriken.transform.parent.gameObject.AddComponent<CFX_AutodestructWhenNoChildren>();
        GameObject centar = Obj("CFX_Centar", null, 0f, 0f, 5f);
        CFX_Demo_RotateCamera orbit = Obj("CFX_Kamera", null, 3f, 0f, 5f).AddComponent<CFX_Demo_RotateCamera>();
        // The orbiting object starts three units along x from CFX_Centar at (0, 0, 5), its
        // rotationCenter.
        orbit.rotationCenter = centar.transform;

        // The three alignment scripts sit on empty objects of their own and get no fields here.
        Obj("PoravnajDesnoDole").AddComponent<PoravnajDesnoDole>();
        Obj("PoravnajLevoDole").AddComponent<PoravnajLevoDole>();
        Obj("PoravnajLevoGore").AddComponent<PoravnajLevoGore>();
    }
}
