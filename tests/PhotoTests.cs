/*
 * Runs the play scene's touch handling and photo flow. Scena loads ScenaPlay and waits out its
 * category bar; then touches, taps and keys move through the camera, gallery and finish screens.
 * The tests check the Scena1 transform, the texture on SlikaKamera/SlikaPrava, the PNG files
 * written under the data folder, and the android calls and lines printed.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PhotoTests : Play
{
    // The play scene with Dinah (Scena1 at screen (360, 686)) after its category bar has run.
    static void Scena()
    {
        Application.LoadLevel("ScenaPlay");
        Run("wait 1.5");
    }

    static bool Active(string path) { return Obj(path).activeInHierarchy; }

    static Material Photo { get { return Get<Renderer>("SlikaKamera/SlikaPrava").material; } }

    /// <summary>
    /// Searches all subfolders for Photo0n.png and gives null when the file is absent.
    /// </summary>
    string PhotoFile(int n) { return Directory.GetFiles(Data, "Photo0" + n + ".png", SearchOption.AllDirectories).SingleOrDefault(); }

    /// <summary>
    /// What every exit from the photo menus must restore, including the buttons back at (0, -25,
    /// -3).
    /// </summary>
    static void AssertBackToDressing()
    {
        Assert.False(Active("MenuSlikanje") || Active("/Zatamni") || Active("SlikaKamera"));
        Assert.True(Active("Canvas/Panel") && Active("MainScena/Maska") && Get<Collider>("Scena1").enabled);
        Assert.Equal(new Vector3(0f, -25f, -3f), Obj("MainScena/Buttons").transform.localPosition);
    }

    [Fact]
    public void FingersDragScaleAndTurnTheCharacterUntilLifted()
    {
        Scena();
        Run("touch 360 686", "move 460 686");
        // A 100 pixel drag moves Scena1 from x 0 to 2.1875, since the 15.75 unit view spans 720
        // pixels.
        Assert.Equal(new Vector3(2.1875f, 1f, 0f), Obj("Scena1").transform.position);
        // A touch at x 300 misses the character, which now sits at screen x 460, so it moves
        // nothing.
        Run("lift", "touch 300 686", "move 200 686", "lift");
        Assert.Equal(new Vector3(2.1875f, 1f, 0f), Obj("Scena1").transform.position);

        // Spreading the fingers from 120 to 240 pixels apart doubles the scale; standing the pair
        // upright then turns the character 90 degrees.
        Run("touch 400 686 520 686", "move 340 686 580 686");
        Assert.Equal(2f, Obj("Scena1").transform.localScale.x, 3);
        Run("move 460 566 460 806");
        Assert.Equal(90f, Obj("Scena1").transform.rotation.eulerAngles.z, 2);
        // A 10 pixel gap would shrink it far below 0.5, but the scale stops at 0.5.
        Run("move 455 686 465 686");
        Assert.Equal(new Vector3(0.5f, 0.5f, 1f), Obj("Scena1").transform.localScale);
        Run("move 455 686", "move 300 686", "lift");
        Assert.Equal(new Vector3(0.5f, 0.5f, 1f), Obj("Scena1").transform.localScale);
        NoErrors();
    }

    [Fact]
    public void CameraPhotoRunsFromTheMenuToTheFinishScreen()
    {
        Scena();
        Run("tap btnKamera");
        Assert.True(Active("MenuChoose"));
        Run("tap btnTakePhoto");
        WebCamTexture camera = (WebCamTexture)Photo.mainTexture;
        Assert.True(camera.isPlaying);
        // The live camera is 640 by 480, so x is 22 * 640 / 480, about 29.33. The front camera
        // mirrors this to -29.33.
        Assert.Equal(new Vector3(22f * 640 / 480, 22f, 1f), Obj("SlikaKamera/SlikaPrava").transform.localScale);
        Assert.False(Active("MenuChoose") || Get<Collider>("Scena1").enabled);

        // Taking a photo stops the camera and swaps btnTake for btnRetake and btnDone.
        Run("tap btnTake");
        Assert.False(camera.isPlaying || Active("btnTake"));
        Assert.True(Active("btnRetake") && Active("btnDone"));
        Run("tap btnFrontKamera");
        Assert.Equal("Front Camera", ((WebCamTexture)Photo.mainTexture).deviceName);
        Assert.Equal(-22f * 640 / 480, Obj("SlikaKamera/SlikaPrava").transform.localScale.x, 3);

        // Done writes Photo01.png and opens the finish dialog; a second round writes Photo02.png.
        Run("tap btnDone", "wait 1.5");
        Assert.NotNull(PhotoFile(1));
        Assert.True(Active("ZadnjiEkran/Dialog") && !Active("MenuSlikanje") && !Active("SlikaKamera"));
        Run("tap btnRestartZE", "tap btnKamera", "tap btnTakePhoto", "tap btnTake", "tap btnDone", "wait 1.5");
        Assert.NotNull(PhotoFile(2));
        NoErrors();
    }

    [Fact]
    public void CancelAndEscapePutEveryObjectBack()
    {
        Scena();
        // Cancel and Escape are each tried on both the camera path and the gallery path.
        Run("tap btnKamera", "tap btnTakePhoto", "tap btnCancelSlike");
        AssertBackToDressing();
        Assert.False(((WebCamTexture)Photo.mainTexture).isPlaying);
        Run("tap btnKamera", "tap btnTakePhoto", "key Escape");
        AssertBackToDressing();
        Run("tap btnKamera", "tap btnLoadPhoto", "key Escape");
        AssertBackToDressing();
        Assert.Equal(new Vector3(0f, 1f, 0f), Obj("Scena1").transform.position);
        Run("tap btnKamera", "tap btnLoadPhoto", "tap btnCancelSlike");
        AssertBackToDressing();
        // With no camera devices, TakePhoto changes nothing.
        WebCamTexture.devices = new WebCamDevice[0];
        Run("tap btnKamera", "tap btnTakePhoto");
        AssertBackToDressing();
        NoErrors();
    }

    [Fact]
    public void GalleryPhotoAsksThePhoneAndShowsThePickedPicture()
    {
        Texture2D picture = new Texture2D(30, 20, TextureFormat.ARGB32, false);
        string file = Path.Combine(Data, "my picture.png");
        File.WriteAllBytes(file, picture.EncodeToPNG());
        Scena();
        Run("tap btnKamera", "tap btnLoadPhoto");
        Assert.True(Printed("[android] pickImage"));
        Assert.True(Active("/Zatamni") && Active("btnDone") && !Active("btnFrontKamera"));
        // PutanjaSlike carries the picked file's path; 0.1 s later the quad shows a texture of the
        // file's 30 by 20 size.
        Run("send Komunikacija PutanjaSlike " + file, "wait 0.1");
        Assert.True(Active("SlikaKamera"));
        Assert.Equal((30, 20), (Photo.mainTexture.width, Photo.mainTexture.height));

        // On the gallery path, Retake asks the phone for another image.
        Run("tap btnRetake");
        Assert.Equal(2, Engine.AndroidCalls.Count(c => c == "pickImage"));
        Run("tap btnDone", "wait 1.5");
        Assert.NotNull(PhotoFile(1));
        Assert.True(Active("ZadnjiEkran/BtnHolder") && Get<Collider>("Scena1").enabled);
        NoErrors();
    }

    [Fact]
    public void FinishScreenSavesTheWatermarkedPhotoAndSharesIt()
    {
        Scena();
        Run("tap btnSave", "wait 1.5");
        string photo = PhotoFile(1);
        Assert.Equal(1, PlayerPrefs.GetInt("brojka"));
        Texture2D saved = new Texture2D(2, 2, TextureFormat.ARGB32, false);
        saved.LoadImage(File.ReadAllBytes(photo));
        Color[] pixels = saved.GetPixels();
        // Rows are 720 pixels wide, so row * 720 + 400 reads column 400: red is 0.3 on row 179 and
        // 0 on row 180.
        Assert.Equal(0.3f, pixels[179 * 720 + 400].r, 2);
        Assert.Equal(0f, pixels[180 * 720 + 400].r);
        // The dialog is 14 * 0.5625 wide by 14 tall, the aspect of the 15.75 by 28 view.
        Assert.Equal(new Vector3(14f * 0.5625f, 14f, 0.1f), Obj("ZadnjiEkran/Dialog").transform.localScale);
        Assert.Equal(720, Get<Renderer>("ZadnjiEkran/Dialog").material.mainTexture.width);
        Assert.True(Active("ZadnjiEkran/Ram") && Active("ZadnjiEkran/BtnHolder") && !Active("Scena1"));
        // After Save the interstitial comes after the camera-off line; after btnFinish below, it
        // comes before it.
        int picture = Engine.Lines.IndexOf("Ugasio kameru i zatamni");
        Assert.True(Engine.Lines.IndexOf("[android] EclipseInterstitialAd igra") > picture);

        Run("tap btnShareFBZE", "tap btnWallpaper", "tap btnSaveToGallery", "tap btnMoreGamesZE", "tap btnRateZE", "tap btnShareZE");
        // With analytics, ad and ImaLi calls removed, the sharing taps leave their calls in order,
        // the first three carrying the saved path. More games and rate open URLs instead.
        Assert.Equal(new[] { "SharePhoto " + photo, "Wallpaper " + photo, "SaveToGallery " + photo, "Share" },
            Engine.AndroidCalls.Where(c => !c.StartsWith("callFlurry") && !c.StartsWith("Eclipse") && !c.StartsWith("ImaLi")));
        Assert.True(Printed("[url] " + GlavnaBiranje.linkMoreGames) && Printed("[url] " + GlavnaBiranje.linkRateUs));
        Run("tap btnRestartZE");
        Assert.False(Active("ZadnjiEkran"));
        Assert.Equal(new Vector3(0f, 1f, 0f), Obj("Scena1").transform.position);

        // Clearing the output limits the index comparison to the btnFinish run.
        Engine.Lines.Clear();
        Run("tap btnFinish", "wait 1.5", "key Escape");
        Assert.NotNull(PhotoFile(2));
        Assert.True(Engine.Lines.IndexOf("[android] EclipseInterstitialAd igra") < Engine.Lines.IndexOf("Ugasio kameru i zatamni"));
        Assert.True(Active("Scena1") && !Active("ZadnjiEkran"));
        Run("tap btnSave", "wait 1.5", "tap btnHomeZE");
        Assert.True(Active("Scena1") && !Active("ZadnjiEkran"));
        NoErrors();
    }

    [Fact]
    public void PhotoNumbersSkipFilesThatAlreadyExist()
    {
        // With brojka at 1, the first save writes Photo02.png. A copy named Photo03.png then makes
        // the next save skip to Photo04.png and set brojka to 4.
        PlayerPrefs.SetInt("brojka", 1);
        Scena();
        Run("tap btnSave", "wait 1.5", "tap btnRestartZE");
        File.Copy(PhotoFile(2), Path.Combine(Path.GetDirectoryName(PhotoFile(2)), "Photo03.png"));
        Run("tap btnSave", "wait 1.5");
        Assert.NotNull(PhotoFile(4));
        Assert.Equal(4, PlayerPrefs.GetInt("brojka"));
        NoErrors();
    }
}
