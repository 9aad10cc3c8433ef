/*
 * Drives the home menu, the color catalogue and the ready-made palette screens by starting scenes
 * with Engine.Start, advancing time with Engine.Frame or Engine.Run, and checking objects found by
 * name or type. Many effects only show after a frame or a timed run, so each assertion follows the
 * advance that lets the scene react. PlayerPrefs values, Screen size and objects marked
 * DontDestroyOnLoad carry over into the next Engine.Start within the same test, and several tests
 * set them before starting a scene to pick a branch. The SlotExtensions helper collects the slot
 * scripts under a parent so slot state can be read by index.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoreTests : AppTest
{
    [Fact]
    public void HomeMenuPlaysTheClipsThenLoadsEachScene()
    {
        // Button1 plays its pressed clip at once. By 0.3 s Button3 has played its clip while Home2
        // is still loaded, and by 0.4 s the tutorial scene has replaced it, so the load happens
        // between those two points.
        Engine.Start("Home2");
        var menu = Find<AddImage>();
        menu.LoadLevelColorAdvisor();
        Assert.Equal("colorPressed", menu.Button1.GetComponent<Animation>().lastPlayed);
        Engine.Run(0.3f);
        Assert.Equal("Store Locator", menu.Button3.GetComponent<Animation>().lastPlayed);
        Assert.Equal("Home2", Application.loadedLevelName);
        Engine.Run(0.1f);
        Assert.Equal("tutorial", Application.loadedLevelName);

        // With tutOn set to 1 the same advisor call skips the tutorial and loads RomeCustomizer
        // within 0.4 s.
        PlayerPrefs.SetInt("tutOn", 1);
        Engine.Start("Home2");
        Find<AddImage>().LoadLevelColorAdvisor();
        Engine.Run(0.4f);
        Assert.Equal("RomeCustomizer", Application.loadedLevelName);

        Engine.Start("Home2");
        Find<AddImage>().LoadLevelDownloads();
        Engine.Run(0.4f);
        Assert.Equal("Download", Application.loadedLevelName);

        // The store locator path is slower than the other two: Home2 is still loaded after 1 s and
        // StoreLocator only appears within the next 0.1 s.
        Engine.Start("Home2");
        Find<AddImage>().LoadLevelStoreLocator();
        Engine.Run(1f);
        Assert.Equal("Home2", Application.loadedLevelName);
        Engine.Run(0.1f);
        Assert.Equal("StoreLocator", Application.loadedLevelName);
    }

    [Fact]
    public void HomeButtonsFollowTheAspectAndHomeinAlternates()
    {
        Engine.Start("Home2");
        var menu = Find<AddImage>();
        // A frame must pass before the aspect-based scale applies: the default screen gives
        // Button3 a scale of 1.3, and 1024x768 gives 1.
        Engine.Frame();
        Assert.Equal(1.3f, menu.Button3.transform.localScale.x);
        Screen.width = 1024;
        Screen.height = 768;
        Engine.Frame();
        Assert.Equal(1f, menu.Button3.transform.localScale.x);
        // Homein alternates between its two clips, homein on the first call and homeOut on the
        // second.
        menu.Homein();
        Assert.Equal("homein", menu.Button1.GetComponent<Animation>().lastPlayed);
        menu.Homein();
        Assert.Equal("homeOut", menu.Button1.GetComponent<Animation>().lastPlayed);
    }

    [Fact]
    public void CatalogueTabsAndTilesComeFromTheLocalDatabase()
    {
        SeedLocal();
        Engine.Start("RomeCustomizer");
        var manager = Find<ColorsManager>();
        // The animated object starts inactive on the first frame and is switched on by 0.2 s.
        Engine.Frame();
        Assert.False(manager.anim.gameObject.activeSelf);
        Engine.Run(0.2f);
        Assert.True(manager.anim.gameObject.activeSelf);

        manager.SetInterior();
        Engine.Frame();
        // The first tab name is skipped, so only the tabs after it are compared with the expected
        // names.
        Assert.Equal(new[] { "Warm Neutrals", "Whites" }, Texts("tab Name").Skip(1));
        Assert.True(Obj("TextureTab").activeSelf);
        // setDrumInt is 1 after SetInterior and 0 after SetExterior.
        Assert.Equal(1, PlayerPrefs.GetInt("setDrumInt"));
        var tile = All("color item(Clone)").Single();
        Assert.Equal("Pure White", tile.transform.FindChild("Color name").GetComponent<Text>().text);
        // The expected alpha is 2, so the tile color is compared with an unclamped alpha above 1.
        Assert.Equal(new Color(250 / 255f, 250 / 255f, 247 / 255f, 2), tile.GetComponent<RawImage>().color);

        var tabs = All("Tab(Clone)");
        // Selecting the second tab fills the tile list with that category's two colors, turns the
        // selected tab's label black and gives the other tab a gray background (71/255 per
        // channel).
        Engine.Click(tabs[1]);
        Engine.Frame();
        Assert.Equal(new[] { "Pure White", "Chalk" }, Texts("Color name"));
        Assert.Equal(Color.black, tabs[1].transform.FindChild("tab Name").GetComponent<Text>().color);
        Assert.Equal(new Color(71 / 255f, 71 / 255f, 71 / 255f), tabs[0].GetComponent<Image>().color);

        manager.SetExterior();
        Engine.Frame();
        Assert.Equal(new[] { "Stone" }, Texts("tab Name"));
        Assert.Equal(new[] { "Granite" }, Texts("Color name"));
        Assert.Equal(0, PlayerPrefs.GetInt("setDrumInt"));

        // TextureInt swaps the color tiles for two texture items, and a later SetInterior swaps
        // them back, so only one kind of item is present at a time.
        DataBase.Instance.TextureInt();
        Engine.Frame();
        Assert.Empty(All("color item(Clone)"));
        Assert.Equal(2, All("Texture Item").Count);
        manager.SetInterior();
        Engine.Frame();
        Assert.Empty(All("Texture Item"));
        Assert.Equal(new[] { "Pure White" }, Texts("Color name"));
    }

    [Fact]
    public void CatalogueWithoutItsTablePrintsTheError()
    {
        Engine.Start("RomeCustomizer");
        Engine.Frame();
        // The table is dropped after the first frame, once the scene has started, so that the next
        // SetInterior hits the missing table and logs the SQL error.
        Find<DataBase>().dbManager.Execute("DROP TABLE ColorsCategories");
        Find<ColorsManager>().SetInterior();
        Assert.True(Logged("error : no such table: ColorsCategories"));
    }

    [Fact]
    public void ReadyMadePalettesFollowThePassObject()
    {
        var pass = new GameObject("pass");
        pass.AddComponent<passData>().InteriorOrExterior = 2;
        // DontDestroyOnLoad keeps the pass object alive through the scene load, so ColorsType sees
        // InteriorOrExterior = 2 and shows that palette. Reading the value back shows the samples
        // scene leaves it unchanged.
        Object.DontDestroyOnLoad(pass);
        Engine.Start("samples");
        var type = Find<ColorsType>();
        Assert.Equal(new Color(242 / 255f, 191 / 255f, 85 / 255f), type.myColorsList[0].GetComponent<RawImage>().color);
        Assert.Equal(2, pass.GetComponent<passData>().InteriorOrExterior);

        // Without the pass object and at 1024x768, the default palette mixes colors and textures.
        // Index 3 is tagged AddTexture, index 4 shows Texture3, and index 11 has an empty name.
        Object.Destroy(pass);
        Screen.width = 1024;
        Screen.height = 768;
        Engine.Start("samples");
        type = Find<ColorsType>();
        Assert.Equal("Rustic Terracotta", type.myColorsList[0].transform.FindChild("Color Name").GetComponent<Text>().text);
        Assert.Equal("AddTexture", type.myColorsList[3].tag);
        Assert.Equal(type.Texture3, type.myColorsList[4].GetComponent<RawImage>().texture);
        Assert.Equal("Green Marble", type.myColorsList[10].transform.FindChild("Color Name").GetComponent<Text>().text);
        Assert.Equal(string.Empty, type.myColorsList[11].transform.FindChild("Color Name").GetComponent<Text>().text);
    }

    [Fact]
    public void WideScreensBlankTheLastSevenSwatches()
    {
        // At the default screen size, index 6 still holds a named color, while index 7 is blank:
        // white, with an empty code.
        Engine.Start("samples");
        var type = Find<ColorsType>();
        Assert.Equal("Pilaster Blue", type.myColorsList[6].transform.FindChild("Color Name").GetComponent<Text>().text);
        Assert.Equal(Color.white, type.myColorsList[7].GetComponent<RawImage>().color);
        Assert.Equal(string.Empty, type.myColorsList[7].transform.FindChild("Color code").GetComponent<Text>().text);
    }

    [Fact]
    public void MyColorsSlotsTakeTilesAndTextures()
    {
        SeedLocal();
        Engine.Start("RomeCustomizer");
        Engine.Frame();
        // slots is indexed in the order returned by the Slots helper, and the assertions below
        // rely on that order.
        var slots = Obj("My Colors").Slots();
        var menu = Obj("Colors Menu from DB").GetComponent<Animator>();
        // Tapping slot 1 sets the menu animator's "on" to 1. Tapping slot 2 next collapses slot 1,
        // which clears its expand flag and plays "collaps".
        Program.Run("click \"slot 1\"");
        Assert.Equal(1, menu.GetInteger("on"));
        Program.Run("click \"slot 2\"");
        Assert.False(slots[0].expand);
        Assert.Equal("collaps", slots[0].GetComponent<Animator>().lastPlayed);

        // The second tab, then its second tile (Chalk), fill the slot opened last (slots[1]) with
        // the tile's name, code, color and the AddColor tag.
        Program.Run("call ColorsManager.SetInterior");
        Engine.Frame();
        Program.Run("click \"Tab(Clone)\" 2");
        Engine.Frame();
        Program.Run("click \"color item(Clone)\" 2");
        Engine.Frame();
        Assert.Equal("Chalk", slots[1].transform.FindChild("Color Name").GetComponent<Text>().text);
        Assert.Equal("1004", slots[1].transform.FindChild("Color code").GetComponent<Text>().text);
        Assert.Equal(new Color(232 / 255f, 230 / 255f, 224 / 255f, 2), slots[1].GetComponent<RawImage>().color);
        Assert.Equal("AddColor", slots[1].tag);
        Assert.Equal(Color.black, slots[1].transform.FindChild("Color code").GetComponent<Text>().color);

        // The code text follows the brightness of the slot color. It is black on the light Chalk
        // color and turns white one frame after the color is set to 0.2 gray.
        slots[1].GetComponent<RawImage>().color = new Color(0.2f, 0.2f, 0.2f);
        Engine.Frame();
        Assert.Equal(Color.white, slots[1].transform.FindChild("Color code").GetComponent<Text>().color);

        // The trash button returns the slot to its plus texture, with only the child named
        // RawImage left active.
        Program.Run("click trash");
        Engine.Frame();
        Assert.Equal(slots[1].plusTexture, slots[1].GetComponent<RawImage>().mainTexture);
        Assert.Equal(new[] { "RawImage" }, slots[1].transform.Cast<Transform>().Where(c => c.gameObject.activeSelf).Select(c => c.name));

        // Picking a texture instead sets the slot's texture to that item's texture with a white
        // tint, tags it AddTexture and shows the texture's code.
        Program.Run("click TextureTab");
        Program.Run("click \"slot 2\"");
        Program.Run("click \"Texture Item\" 2");
        Assert.Equal(All("Texture Item")[1].GetComponent<RawImage>().texture, slots[1].GetComponent<RawImage>().texture);
        Assert.Equal(Color.white, slots[1].GetComponent<RawImage>().color);
        Assert.Equal("AddTexture", slots[1].tag);
        Assert.Equal("10829", slots[1].transform.FindChild("Color code").GetComponent<Text>().text);
    }

    [Fact]
    public void CatalogueTilesHideOffScreen()
    {
        SeedLocal();
        Engine.Start("RomeCustomizer");
        Engine.Frame();
        Find<ColorsManager>().SetInterior();
        var tile = All("color item(Clone)")[0];
        Engine.Frame();
        Assert.Equal(Color.black, tile.transform.FindChild("Color name").GetComponent<Text>().color);
        // The tile's image and name are hidden at y = 3000 and at y = -600, and shown again at y =
        // 0. Each position change needs a frame before the check.
        tile.transform.position = new Vector3(0, 3000, 0);
        Engine.Frame();
        Assert.False(tile.GetComponent<RawImage>().enabled);
        Assert.False(tile.transform.FindChild("Color name").gameObject.activeSelf);
        tile.transform.position = new Vector3(0, -600, 0);
        Engine.Frame();
        Assert.False(tile.GetComponent<RawImage>().enabled);
        tile.transform.position = Vector3.zero;
        Engine.Frame();
        Assert.True(tile.GetComponent<RawImage>().enabled);
    }

    [Fact]
    public void EverySceneLoadsWithoutAnException()
    {
        // Offline reachability is set first so that every scene starts on its no-network branch.
        // Each scene then runs for 1 s, and the shared log must not contain "Exception"
        // afterwards.
        Application.internetReachability = NetworkReachability.NotReachable;
        foreach (var scene in new[] { "Splash", "Home", "Home2", "tutorial", "RomeCustomizer", "samples", "Download", "StoreLocator" })
        {
            Engine.Start(scene);
            Engine.Run(1);
        }
        Assert.DoesNotContain(log, l => l.Contains("Exception"));
    }
}

static class SlotExtensions
{
    /// <summary>
    /// Returns the mySingleColorScript of each direct child of parent, in the order Engine.All
    /// yields them. A child without that component gives a null entry, not a skipped one.
    /// </summary>
    public static mySingleColorScript[] Slots(this GameObject parent)
    {
        return Engine.All().Where(g => g.transform.parent == parent.transform).Select(g => g.GetComponent<mySingleColorScript>()).ToArray();
    }
}
