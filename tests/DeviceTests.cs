/*
 * Checks the device-facing behavior of the preview, samples, downloads and tutorial screens:
 * dialogs, camera picks, sharing, saving, URLs and timed animations. Platform, network
 * reachability and screen size are set on Application and Screen before Engine.Start, because the
 * scene reads them when it starts. Text commands go through Program.Run, and the test then reads
 * the effects from the shared log and from scene objects. Some tests clear the log partway through
 * or count matching lines before and after a step, so that only the step under test is measured.
 */
using System.Linq;
using ixbeZa;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DeviceTests : AppTest
{
    /// <summary>
    /// Shorthand so the tests can send text commands such as click, call, answer, touch and camera.
    /// </summary>
    static void Run(string command) { Program.Run(command); }

    [Fact]
    public void RatePromptShowsEveryThirdVisitUntilRated()
    {
        // Four starts of the preview log the rate prompt twice. After the RATED answer, three more
        // starts add no prompt of any kind, so the total stays at two.
        for (int visit = 1; visit <= 4; visit++) Engine.Start("RomeCustomizer");
        Assert.Equal(2, log.Count(l => l.StartsWith("Rate us: Rate the Valdalor app")));
        Run("answer RATED");
        for (int visit = 5; visit <= 7; visit++) Engine.Start("RomeCustomizer");
        Assert.Equal(2, log.Count(l => l.StartsWith("Rate us:")));
    }

    [Fact]
    public void LeavingThePreviewAsksFirstAndLoadsOnlyOnYes()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.Start("RomeCustomizer");
        // Each navigation from the preview shows a lose-progress dialog. NO keeps RomeCustomizer
        // loaded, and YES loads the target on the next frame. The color advisor target reloads
        // RomeCustomizer itself.
        Run("call DrawLine.loadLevelHome");
        Assert.True(Logged("Dialog: Warning: You will lose your progress. Continue? [YES: Confirm] [NO: Cancel]"));
        Run("answer NO");
        Engine.Frame();
        Assert.Equal("RomeCustomizer", Application.loadedLevelName);
        foreach (var (method, scene) in new[] { ("loadLevelHome", "Home2"), ("loadLevelStoreLocator", "StoreLocator"), ("loadLevelColorAdvisor", "RomeCustomizer"),
                                                ("loadLevelDownloads", "Download"), ("loadLeveltutorial", "tutorial") })
        {
            Engine.Start("RomeCustomizer");
            Run("call DrawLine." + method);
            Run("answer YES");
            Engine.Frame();
            Assert.Equal(scene, Application.loadedLevelName);
        }
        Engine.Start("RomeCustomizer");
        // The loaded-scene and dialog counts are taken before the call, so the check can show that
        // loadLevelColorAdvisorBack reloads the scene once and shows no dialog.
        int loads = log.Count(l => l == "Scene loaded: RomeCustomizer"), dialogs = log.Count(l => l.StartsWith("Dialog:"));
        Run("call DrawLine.loadLevelColorAdvisorBack");
        Engine.Frame();
        Assert.Equal(loads + 1, log.Count(l => l == "Scene loaded: RomeCustomizer"));
        Assert.Equal(dialogs, log.Count(l => l.StartsWith("Dialog:")));
    }

    [Fact]
    public void ExteriorPaletteInThePreviewOpensTheExteriorSamples()
    {
        Engine.Start("RomeCustomizer");
        // The preview scene already holds a pass object. After switching to exterior and loading
        // samples, the same instance is found and it is the only one, so the load neither destroys
        // nor duplicates it.
        var pass = Obj("pass");
        Run("call ColorsType.SetColorsTypeToExterior");
        Run("call DrawLine.loadLevelSamples");
        Engine.Frame();
        Assert.Equal("samples", Application.loadedLevelName);
        Assert.Same(pass, GameObject.Find("pass"));
        Assert.Single(All("pass"));
        // With the exterior choice carried over, the Villa room is shown and the Living Room
        // hidden 0.6 s after the load.
        Engine.Run(0.6f);
        Assert.True(Obj("Villa").activeSelf);
        Assert.False(Obj("Living Room").activeSelf);
    }

    [Fact]
    public void PreviewScreenControls()
    {
        // On Android at the default screen, only the Android download button shows, the tutorial
        // overlay and both blockers are off, and the disclaimer is on until it is hidden. The
        // status bar offset is -45.2.
        Application.platform = RuntimePlatform.Android;
        Engine.Start("RomeCustomizer");
        var draw = Find<DrawLine>();
        Engine.Frame();
        Assert.False(draw.IosDownload.activeSelf);
        Assert.True(draw.AndroidDownload.activeSelf);
        Assert.False(Obj("tut 1").activeSelf || draw.blocker1.activeSelf || draw.blocker2.activeSelf);
        Assert.True(Obj("disclaimer").activeSelf);
        Obj("disclaimer").SetActive(false);
        Engine.Frame();
        Assert.False(Obj("disclaimer").activeSelf);
        Assert.Equal(-45.2f, draw.status.offsetMin.y);
        Assert.False(draw.mySingleColor1.activeSelf);

        // previewImageOn hides the plane and makes the image opaque white. previewImageOff
        // restores the plane with the image at 0.4 alpha.
        draw.previewImageOn();
        Assert.False(draw.myPlane.activeSelf);
        Assert.Equal(Color.white, draw.rawImage.color);
        draw.previewImageOff();
        Assert.True(draw.myPlane.activeSelf);
        Assert.Equal(0.4f, draw.rawImage.color.a);
        // The slider value maps over 0–255, so 128 gives 128/255 ≈ 0.502 for the green channel,
        // compared to three decimals.
        draw.LightSlide(128);
        Assert.Equal(0.502f, draw.rawImage.color.g, 3);
        draw.ColorsMenuOff();
        Assert.Equal(2, Obj("Colors Menu from DB").GetComponent<Animator>().GetInteger("on"));
        draw.openWebPage();
        Assert.True(Logged("URL opened: http://www.valdalor.example/me/en/b2c/TermsandconditionsB2C.aspx"));

        // On iPhone at 1024x768, the checks flip: only the iOS download button shows, the status
        // offset becomes 0.7598877, and mySingleColor1 is active.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Screen.width = 1024;
        Screen.height = 768;
        Engine.Start("RomeCustomizer");
        Engine.Frame();
        draw = Find<DrawLine>();
        Assert.True(draw.IosDownload.activeSelf);
        Assert.False(draw.AndroidDownload.activeSelf);
        Assert.Equal(0.7598877f, draw.status.offsetMin.y);
        Assert.True(draw.mySingleColor1.activeSelf);
    }

    [Fact]
    public void AdvisorMenuGoesToSamplesOrClosesForCameraAndGallery()
    {
        Engine.Start("RomeCustomizer");
        var manager = Find<ColorsManager>();
        // samples() starts the "out" animation on the next panel and logs the preloader message
        // for loading samples.
        manager.samples();
        Assert.True(manager.next.GetComponent<Animator>().GetBool("out"));
        Assert.True(Logged("Preloader on: Loading Samples"));
        // The next panel is switched back on first, so the check below shows that the
        // camera-and-gallery out animation is what turns it off. The menu panel is still up at 0.1
        // s and gone by 0.25 s.
        manager.next.SetActive(true);
        manager.SetCamAndGalleryOutAnim();
        Engine.Run(0.1f);
        Assert.True(Obj("Menu Panel").activeSelf);
        Engine.Run(0.15f);
        Assert.False(Obj("Menu Panel").activeSelf);
        Assert.False(manager.next.activeSelf);
    }

    [Fact]
    public void PaintingTools()
    {
        Engine.Start("RomeCustomizer");
        var painter = Find<OverWriteMobilePaint>();
        Engine.Frame();
        // The slider value is truncated, not rounded, so 7.9 gives a brush size of 7.
        painter.SetBrushSizeFromSlide(7.9f);
        Assert.Equal(7, painter.brushSize);
        painter.SetFloodfFillthresHold(200);
        Assert.Equal(200, painter.paintThreshold);
        // One pixel is altered, and then the clear button sets its red channel back to 255. The
        // start-color swatch ends up showing paintColor.
        painter.pixels[5] = new Color32(1, 2, 3, 255);
        Run("click ClearButton");
        Assert.Equal(255, painter.pixels[5].r);
        Assert.Equal(painter.paintColor, Obj("GetStartColor").GetComponent<GUITexture>().color);

        // Opening the palette dialog shows the modal background and moves the painter to layer 2.
        // The first close click disables the close texture.
        Run("click PaletteDialog");
        Assert.True(Obj("Modal Background").activeSelf);
        Assert.Equal(2, painter.gameObject.layer);
        Run("click CloseColorDialog");
        var close = Obj("CloseColorDialog").GetComponent<GUITexture>();
        Assert.False(close.enabled);
        Run("click CloseColorDialog");
        // After the second close click the modal is still up at 0.35 s and gone by 0.45 s. By then
        // the painter is back on layer 0 and the close texture is enabled again.
        Engine.Run(0.35f);
        Assert.True(Obj("Modal Background").activeSelf);
        Engine.Run(0.1f);
        Assert.False(Obj("Modal Background").activeSelf);
        Assert.Equal(0, painter.gameObject.layer);
        Assert.True(close.enabled);
    }

    [Fact]
    public void ClickPicksOnlyThePolyObjUnderThePointer()
    {
        Engine.Start("RomeCustomizer");
        // A box collider placed in front of polyObj on the click path takes the hit, so no mesh is
        // selected. After the wall is destroyed and a frame passes, the same click selects polyObj
        // and reads its color.
        var wall = new GameObject("wall");
        wall.transform.position = new Vector3(0, 640, 5);
        wall.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
        Run("click polyObj");
        Assert.Null(Find<MeshSettings>().myMesh);
        Object.Destroy(wall);
        Engine.Frame();
        Run("click polyObj");
        Assert.Equal(Obj("polyObj"), Find<MeshSettings>().myMesh);
        Assert.Equal(new Color(0.8f, 0.5f, 0.3f), Find<MeshSettings>().MeshColor);
    }

    [Fact]
    public void PhotoFromTheCameraShowsInTheImage()
    {
        Engine.Start("RomeCustomizer");
        Engine.Frame();
        // A camera result logs the success message and loads the picture, whose texture takes the
        // file path as its name.
        Run("camera /sdcard/DCIM/room.jpg");
        Assert.True(Logged("Message: Image Pick Rsult: Succeeded, path: /sdcard/DCIM/room.jpg"));
        Assert.Equal("/sdcard/DCIM/room.jpg", Find<test>().img.texture.name);
        // A cancel with no pick in progress logs no failure. Once AddPic starts a pick, a cancel
        // logs exactly one failure message.
        Run("camera cancel");
        Assert.False(Logged("Failed"));
        Find<test>().AddPic();
        Run("camera cancel");
        Assert.Single(log, l => l == "Message: Image Pick Rsult: Failed");
    }

    [Fact]
    public void DownloadsScreenOpensDocumentsAndNavigates()
    {
        Engine.Start("Download");
        var pdfs = Find<PDFs>();
        // Local notifications are cancelled as soon as the Download scene starts, before the first
        // frame.
        Assert.True(Logged("Local notifications cancelled"));
        Engine.Frame();
        // After a frame, every object named Text uses size 11 and myFont, while myText and
        // myTitle1 keep sizes 19 and 17.
        Assert.All(All("Text"), g => Assert.Equal(11, g.GetComponent<Text>().fontSize));
        Assert.Equal(pdfs.myFont, All("Text")[0].GetComponent<Text>().font);
        Assert.Equal(19, pdfs.myText.fontSize);
        Assert.Equal(17, pdfs.myTitle1.fontSize);
        // Each of download1 to download13 opens one document URL with the shared prefix, and the
        // last one opens doc13.
        for (int i = 1; i <= 13; i++) Run("call PDFs.download" + i);
        Assert.Equal(13, log.Count(l => l.StartsWith("URL opened: http://docs.example/catalog/doc")));
        Assert.True(Logged("doc13.php"));
        foreach (var (method, scene) in new[] { ("loadLevelHome", "Home2"), ("loadLevelSamples", "samples"), ("loadLevelStoreLocator", "StoreLocator"), ("loadLevelColorAdvisor", "RomeCustomizer"), ("loadLevelDownloads", "Download") })
        {
            Engine.Start("Download");
            Run("call PDFs." + method);
            Engine.Frame();
            Assert.Equal(scene, Application.loadedLevelName);
        }
    }

    [Fact]
    public void TutorialPlaysAndAsksToWatchAgain()
    {
        Engine.Start("tutorial");
        Engine.Frame();
        // Starting the tutorial plays the video and sets tutOn to 1, which the home menu reads to
        // skip the tutorial later.
        Assert.True(Logged("Movie played: tut.mp4"));
        Assert.Equal(1, PlayerPrefs.GetInt("tutOn"));
        // After StopVid the dialog is not shown on the next frame, only on the one after that.
        Find<playscript>().StopVid();
        Engine.Frame();
        Assert.False(Logged("Dialog:"));
        Engine.Frame();
        // The dialog's YES button is labelled No and its NO button Watch again. So answering NO
        // stays in the tutorial, and answering YES after the next stop loads RomeCustomizer.
        Assert.True(Logged("Dialog: Alert: Would you like to watch the tutorial again? [YES: No] [NO: Watch again]"));
        Run("answer NO");
        Engine.Frame();
        Assert.Equal("tutorial", Application.loadedLevelName);
        Find<playscript>().StopVid();
        Engine.Run(0.1f);
        Run("answer YES");
        Engine.Frame();
        Assert.Equal("RomeCustomizer", Application.loadedLevelName);
    }

    [Fact]
    public void TutorialVideoTurnsItselfOffAfter55Seconds()
    {
        Engine.Start("tutorial");
        var p = Find<play>();
        Assert.False(p.vieoTut.activeSelf || p.btn.activeSelf);
        // Activation shows the video and its button and turns the camera object off. The object
        // stays active at 54.9 s and at 55.1 s has switched itself, the video and the button off
        // and the camera back on.
        Run("call play.SetActive true");
        Assert.True(p.vieoTut.activeSelf && p.btn.activeSelf);
        Assert.False(p.cam.activeSelf);
        Engine.Run(54.9f);
        Assert.True(p.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.False(p.gameObject.activeSelf || p.btn.activeSelf || p.vieoTut.activeSelf);
        Assert.True(p.cam.activeSelf);
    }

    [Fact]
    public void CaptureCardWithOnePick()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Application.platform = RuntimePlatform.IPhonePlayer;
        Engine.Start("samples");
        var manager = Find<sampleManager>();
        // A share before the room shows, with a second UI group to hide: no card, and all UI back.
        manager.uiToHide.Add(Obj("Colors Menu from DB"));
        // The share is requested before the 0.6 s room reveal. Both cards and the extra UI group
        // hide for one frame and come back by 0.1 s, with no save panel or MNP left showing.
        Engine.Frame();
        Run("call sampleManager.MyGetScreenshot");
        Engine.Frame();
        Assert.False(manager.ColorsFinal[0].activeSelf || manager.ColorsFinal[1].activeSelf || Obj("Colors Menu from DB").activeSelf);
        Engine.Run(0.1f);
        Assert.True(Obj("Samples UI").activeSelf && Obj("Colors Menu from DB").activeSelf);
        Assert.False(MNP.Showing || manager.FinalSave.activeSelf);
        // The log is cleared so the share checked later is the only one it holds.
        log.Clear();
        Engine.Run(0.5f);
        // With the iPhone platform and no pass object, the iOS download button and the Living Room
        // are shown.
        Assert.True(manager.IosDownload.activeSelf);
        Assert.False(manager.AndroidDownload.activeSelf);
        Assert.True(Obj("Living Room").activeSelf);
        Assert.False(Obj("Villa").activeSelf);

        // One swatch painted on one surface fills only the first card with that swatch's name,
        // code and color. The second card stays hidden while the drum color and the save panel
        // show.
        Run("click \"swatch 2\"");
        Run("click Colorable");
        Run("call sampleManager.MyGetScreenshot");
        Engine.Frame();
        var cards = manager.ColorsFinal;
        Assert.Equal("Persian Khaki", cards[0].transform.FindChild("Color Name").GetComponent<Text>().text);
        Assert.Equal("1623", cards[0].transform.FindChild("Color Code").GetComponent<Text>().text);
        Assert.Equal((Color)new Color32(0xae, 0xa1, 0x91, 255), cards[0].GetComponent<RawImage>().color);
        Assert.False(cards[1].activeSelf);
        Assert.True(manager.drumColor.activeSelf && manager.FinalSave.activeSelf);
        Assert.False(manager.lady.activeSelf || Obj("Samples UI").activeSelf);
        // The share is logged one frame after the capture, with a 1920x1080 image. On the next
        // frame the second card and the samples UI are back and the save panel is hidden.
        Engine.Frame();
        Assert.True(Logged("Share: My Valdalor: Look what I did with valdalor app you can do it too (image 1920x1080)"));
        Engine.Frame();
        Assert.True(cards[1].activeSelf && Obj("Samples UI").activeSelf);
        Assert.False(manager.FinalSave.activeSelf || MNP.Showing);
    }

    [Fact]
    public void TexturePickShowsTheLadyAndThePlusSlotPaintsNothing()
    {
        SeedLocal();
        Engine.Start("samples");
        var manager = Find<sampleManager>();
        // The run waits 0.6 s for the room before the texture swatch is applied to the surface.
        Engine.Run(0.6f);
        Run("click \"swatch 4\"");
        Run("click Colorable");
        Run("click \"slot 1\"");
        Run("click Colorable");
        // A slot emptied with its trash is the plus slot again, though still tagged AddColor.
        Run("click \"color item(Clone)\"");
        Run("click trash");
        Run("click \"slot 1\"");
        Run("click Colorable");
        Run("call sampleManager.MyGetScreenshot");
        Engine.Frame();
        // The card still shows the texture swatch (Cherry Rouge with Texture2) and the lady image
        // instead of the drum color, because the emptied slot painted nothing over it.
        Assert.Equal("Cherry Rouge", manager.ColorsFinal[0].transform.FindChild("Color Name").GetComponent<Text>().text);
        Assert.Equal(Find<ColorsType>().Texture2, manager.ColorsFinal[0].GetComponent<RawImage>().texture);
        Assert.True(manager.lady.activeSelf);
        Assert.False(manager.drumColor.activeSelf);
    }

    [Fact]
    public void CaptureCardWithTwoPicksSavesToTheGallery()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Application.platform = RuntimePlatform.Android;
        var pass = new GameObject("pass");
        pass.AddComponent<passData>().InteriorOrExterior = 2;
        Object.DontDestroyOnLoad(pass);
        Engine.Start("samples");
        var manager = Find<sampleManager>();
        manager.uiToHide.Add(Obj("Colors Menu from DB"));
        Engine.Frame();
        // On Android, the second capture method saves to the gallery instead of sharing. Even with
        // nothing picked, the saved message is the last log line and the UI is back within 0.1 s.
        Run("call sampleManager.MyGetScreenshot2");
        Engine.Run(0.1f);
        Assert.True(Obj("Samples UI").activeSelf && Obj("Colors Menu from DB").activeSelf);
        Assert.Equal("Message: : Saved to your gallery", log.Last());
        log.Clear();
        Engine.Run(0.5f);
        Assert.False(manager.IosDownload.activeSelf);
        // Swatches 2 and 6 are applied to the first and second surfaces, so both cards are filled.
        // Here swatch 2 is Deep Emerald, where the one-pick test with no pass object got Persian
        // Khaki.
        Run("click \"swatch 2\"");
        Run("click Colorable 1");
        Run("click \"swatch 6\"");
        Run("click Colorable 2");
        Run("call sampleManager.MyGetScreenshot2");
        Engine.Frame();
        Assert.Equal("Deep Emerald", manager.ColorsFinal[0].transform.FindChild("Color Name").GetComponent<Text>().text);
        Assert.Equal("2785", manager.ColorsFinal[1].transform.FindChild("Color Code").GetComponent<Text>().text);
        Assert.True(manager.drumColor.activeSelf && manager.ColorsFinal[1].activeSelf);
        Assert.False(manager.lady.activeSelf);
        // The 1920x1080 image reaches the gallery within 0.1 s, and the saved message is logged
        // after it.
        Engine.Run(0.1f);
        Assert.True(Logged("Saved to gallery: image 1920x1080"));
        Assert.Equal("Message: : Saved to your gallery", log.Last());
    }

    [Fact]
    public void TouchMenuAndSmallControls()
    {
        Engine.Start("RomeCustomizer");
        Engine.Frame();
        var side = Obj("Side Menu");
        // Touch down plays the menu clip and touch up plays "menu out". ToggoleGameobject flips
        // the side menu on and then off.
        Run("touch down");
        Assert.Equal("menu", side.GetComponent<Animation>().lastPlayed);
        Run("touch up");
        Assert.Equal("menu out", side.GetComponent<Animation>().lastPlayed);
        Find<MyEventsSystem>().ToggoleGameobject();
        Assert.True(side.activeSelf);
        Find<MyEventsSystem>().ToggoleGameobject();
        Assert.False(side.activeSelf);

        var button = Find<mybutton>();
        // Button() sets a light gray background (222/255) with black text, and Button2() turns the
        // text white.
        button.Button();
        Assert.Equal(new Color(222 / 255f, 222 / 255f, 222 / 255f), button.GetComponent<Image>().color);
        Assert.Equal(Color.black, button.transform.FindChild("Text").GetComponent<Text>().color);
        button.Button2();
        Assert.Equal(Color.white, button.transform.FindChild("Text").GetComponent<Text>().color);

        // Pressing the settings button sets only its own icon to the pressed sprite. The paint
        // button keeps its normal icon.
        Find<ButtonSetting>().MyOnMouseDown();
        Assert.Equal("pressed", Obj("ButtonSetting").transform.FindChild("icon").GetComponent<Image>().sprite.name);
        Assert.Equal("Paint Button icon", Obj("Paint Button").transform.FindChild("icon").GetComponent<Image>().sprite.name);

        // The plane's z scale is 1280 / 10.6 ≈ 120.75, and x and y are 100 and 1.
        Assert.Equal(new Vector3(100, 1, 1280 / 10.6f), Obj("Plane").transform.localScale);
        Find<sideMenuScript>().StoreLocator();
        Engine.Frame();
        Assert.Equal("StoreLocator", Application.loadedLevelName);
        Engine.Start("RomeCustomizer");
        Find<sideMenuScript>().RoomCustomizer();
        Engine.Frame();
        // Three RomeCustomizer loads are expected: the first start, the restart after
        // StoreLocator, and the reload from RoomCustomizer.
        Assert.Equal(3, log.Count(l => l == "Scene loaded: RomeCustomizer"));
        Engine.Start("Home2");
        // Starting Home2 leaves the screen out of full-screen mode, and the samples background is
        // sized 1000x700.
        Assert.False(Screen.fullScreen);
        Engine.Start("samples");
        Engine.Frame();
        Assert.Equal(new Vector2(1000, 700), ((RectTransform)Find<sampleImageManager>().background2.transform).sizeDelta);
    }
}
