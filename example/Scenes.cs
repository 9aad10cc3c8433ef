/*
 * Builds each of the app's scenes from code by registering a builder per scene name with Engine,
 * so a scene change runs the matching builder. Each builder creates the GameObjects and components
 * that the scene's scripts look up or bind, links the references between them and finally calls
 * Fill. Fill gives every still-empty public object field of the app's scripts a new object named
 * after the field, and Text fields get their English string from Resources/Language.json. Shared
 * pieces such as the colour catalogue, the My Colors slots, the palette, the pass object and the
 * database managers are built by helpers that several scenes reuse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using ixbeZa;
using SimpleSQL;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The app's scenes, built as their scene files would be: only the objects that the scripts look up or bind.
/// Public object fields left unset get new objects named after the field, as the inspector's references would.
/// </summary>
public static class Scenes
{
    /// <summary>The local database file (setting: VALDALOR_DB).</summary>
    public static string DbPath = Environment.GetEnvironmentVariable("VALDALOR_DB") ?? "valdalor.db";

    /// <summary>
    /// Field name to English text, read from Language.json on the first Fill and reused by every
    /// later Fill.
    /// </summary>
    static Dictionary<string, string> english;

    /// <summary>
    /// Home and Home2 share one builder and differ only in whether the splash object with its
    /// database is added.
    /// </summary>
    public static void RegisterAll()
    {
        Engine.Register("Splash", Splash);
        Engine.Register("Home", () => Home(true));
        Engine.Register("Home2", () => Home(false));
        Engine.Register("tutorial", Tutorial);
        Engine.Register("RomeCustomizer", RomeCustomizer);
        Engine.Register("samples", Samples);
        Engine.Register("Download", Download);
        Engine.Register("StoreLocator", StoreLocator);
    }

    /// <summary>
    /// SetParent with false keeps the local position; inactive objects are switched off only after
    /// the tag is set.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform, false);
        if (tag != null) g.tag = tag;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Each component gets its own new, active object of the given name.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new() { return Obj(name, parent).AddComponent<T>(); }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>
    /// The MainCamera tag is what Camera.main finds, which Program uses to place clicks. An
    /// orthographic size of 640 shows 1280 units of height, centred at y 640, which matches the
    /// 1280-tall UI canvas in RomeCustomizer.
    /// </summary>
    static void MainCamera()
    {
        var cam = Add<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.orthographicSize = 640;
        cam.transform.position = new Vector3(0, 640, -200);
    }

    /// <summary>What the inspector would have bound: every unset public object field of the scene's scripts.</summary>
    static void Fill()
    {
        // The file is read relative to the program's folder, and only once.
        if (english == null) english = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Language.json")));
        // Takes a snapshot of the app's own components first, since the loop creates new
        // GameObjects. DeclaredOnly leaves out fields that are inherited.
        foreach (var c in Engine.All().SelectMany(g => g.GetComponents<Component>()).Where(c => c.GetType().Assembly == typeof(DrawLine).Assembly).ToList())
            foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                // Fields that already hold an object are kept, so builders must set their own
                // references before calling Fill.
                if (f.GetValue(c) is UnityEngine.Object o && o != null) continue;
                Type t = f.FieldType;
                object value = null;
                // Field types that no branch below handles, such as strings, numbers and lists,
                // keep their value.
                if (t == typeof(GameObject)) value = new GameObject(f.Name);
                else if (t == typeof(RectTransform) || t == typeof(Transform)) value = new GameObject(f.Name).transform;
                else if (typeof(Texture).IsAssignableFrom(t)) value = new Texture2D(4, 4) { name = f.Name };
                else if (t == typeof(Sprite) || t == typeof(Font)) value = Activator.CreateInstance(t);
                else if (typeof(Component).IsAssignableFrom(t))
                {
                    // The generic AddComponent is called through reflection because the component
                    // type is only known at run time.
                    value = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(new GameObject(f.Name), null);
                    // A Text field shows the English string keyed by the field's name, or the name
                    // itself when the key is missing.
                    if (value is Text text) text.text = english.TryGetValue(f.Name, out var s) ? s : f.Name;
                    if (value is SimpleSQLManager db) db.databaseFile = DbPath;
                }
                if (value != null) f.SetValue(c, value);
            }
    }

    /// <summary>
    /// Each call adds a separate manager to the given object, all pointing at the same DbPath file.
    /// </summary>
    static SimpleSQLManager Db(GameObject g)
    {
        var db = g.AddComponent<SimpleSQLManager>();
        db.databaseFile = DbPath;
        return db;
    }

    static void Splash()
    {
        Add<MyStatusBar>("MyStatusBar");
        Add<splashRedirect>("splashRedirect");
    }

    /// <summary>
    /// When Home is built as the first scene (withSplash), the splash script gets its own database
    /// manager.
    /// </summary>
    static void Home(bool withSplash)
    {
        MainCamera();
        if (withSplash)
        {
            var s = Add<splash>("splash");
            s.dbManager = Db(s.gameObject);
        }
        var menu = Add<AddImage>("AddImage");
        menu.Button1 = Obj("Color Advisor Button", menu.gameObject);
        menu.Button2 = Obj("Downloads Button", menu.gameObject);
        menu.Button3 = Obj("Store Locator Button", menu.gameObject);
        // Each menu button gets an Animation for the menu's scripts to play.
        foreach (var b in new[] { menu.Button1, menu.Button2, menu.Button3 }) b.AddComponent<Animation>();
        Add<Localiztion>("Localiztion");
        Add<MyStatusBar>("MyStatusBar");
        Fill();
    }

    static void Tutorial()
    {
        MainCamera();
        Add<playscript>("playscript");
        Add<Playscript2>("Playscript2");
        var p = Obj("play", active: false).AddComponent<play>();
        // This relies on MainCamera having been called first in this builder.
        p.cam = GameObject.Find("Main Camera");
        p.vieoTut = Obj("vieoTut", active: false);
        p.btn = Obj("btn", active: false);
        Fill();
    }

    /// <summary>The colour catalogue: DataBase with its prefabs, tab and tile holders, and texture items and tabs.</summary>
    static void Catalogue(GameObject menu)
    {
        // The catalogue's holders sit under the menu object that is passed in; "container" gets a
        // grid layout.
        var db = Add<DataBase>("DataBase");
        db.dbManager = Db(db.gameObject);
        db.TabsHolder = Obj("Tabs", menu);
        db.ColorMenusHolder = Obj("container", menu);
        db.ColorMenusHolder.AddComponent<GridLayoutGroup>();
        db.ColorMenusHolderParent = menu;

        // The colour item prefab: its button calls its own AddColor.addColorToColorManager, and it
        // has child labels "Color name" and "Color Code" plus an "Add" image.
        db.prefab = Engine.Asset("color item");
        db.prefab.AddComponent<RawImage>();
        db.prefab.AddComponent<Button>().onClick.AddListener(db.prefab.AddComponent<AddColor>().addColorToColorManager);
        db.prefab.AddComponent<CheckColor>();
        Label("Color name", db.prefab);
        Label("Color Code", db.prefab);
        Add<Image>("Image", Obj("Add", db.prefab));

        db.tabsPrefab = Engine.Asset("Tab");
        db.tabsPrefab.AddComponent<Button>();
        db.tabsPrefab.AddComponent<Image>();
        Label("tab Name", db.tabsPrefab);

        // Two texture items are made ready in the grid: item 1 is "Cherry Rouge", code 3338, and
        // item 2 is "Thahabi", code 10829. Clicking one runs addTextureToColorManager.
        for (int i = 1; i <= 2; i++)
        {
            var item = Obj("Texture Item", db.ColorMenusHolder);
            item.AddComponent<RawImage>().texture = new Texture2D(64, 64) { name = "texture " + i };
            item.AddComponent<Button>().onClick.AddListener(item.AddComponent<AddColor>().addTextureToColorManager);
            Label("Color name", item, i == 1 ? "Cherry Rouge" : "Thahabi");
            Label("Color Code", item, i == 1 ? "3338" : "10829");
        }
        var tab = Obj("TextureTab", db.TabsHolder);
        // The Textures tab's button calls DataBase.TextureInt.
        tab.AddComponent<Button>().onClick.AddListener(db.TextureInt);
        tab.AddComponent<Image>();
        Label("tab Name", tab, "Textures");
    }

    /// <summary>
    /// Reuses an object named "pass" if one is found; only a new one gets InteriorOrExterior set to
    /// 1.
    /// </summary>
    static GameObject Pass()
    {
        var pass = GameObject.Find("pass");
        if (pass == null)
        {
            pass = Obj("pass");
            pass.AddComponent<passData>().InteriorOrExterior = 1;
        }
        return pass;
    }

    static void RomeCustomizer()
    {
        MainCamera();
        var ui = Add<Canvas>("UI").gameObject;
        // The canvas is centred at y 640 with size 1060x1280, matching the camera's view.
        ui.transform.position = new Vector3(0, 640, 0);
        ((RectTransform)ui.transform).sizeDelta = new Vector2(1060, 1280);
        // These objects have no components; scripts only look them up by name or by the "tut" tag.
        Obj("mask Canvas");
        Obj("disclaimer");
        Obj("tut 1", tag: "tut");
        Obj("tut 2", tag: "tut");

        var colorsMenu = Obj("Colors Menu from DB");
        colorsMenu.AddComponent<Animator>();
        Catalogue(colorsMenu);

        var manager = Add<ColorsManager>("ColorsManager");
        var panel = Obj("Menu Panel");
        // Choose Menu and Next Menu start inactive under Menu Panel, each with the Animator the
        // manager drives.
        manager.anim = Obj("Choose Menu", panel, active: false).AddComponent<Animator>();
        manager.next = Obj("Next Menu", panel, active: false);
        manager.next.AddComponent<Animator>();

        var draw = Add<DrawLine>("DrawLine");
        draw.KeepAlive = Pass();
        // MyColors and then Palette build the two swatch groups that DrawLine and ColorsType use.
        draw.myColors = MyColors();
        Palette();
        draw.myPlane = Obj("Plane");
        draw.myPlane.AddComponent<LayerScript>();
        draw.myPlane.AddComponent<planeSize>().Canvas = ui.GetComponent<Canvas>();

        Add<ColorAdvisorLocalization>("ColorAdvisorLocalization");

        // One Painter object is shared as the canvas by ClearButton, GetStartColor and
        // PaletteDialog.
        var painter = Add<OverWriteMobilePaint>("Painter").gameObject;
        Add<ClearButton>("ClearButton").painter = painter;
        var start = Obj("GetStartColor");
        start.AddComponent<GUITexture>();
        start.AddComponent<GetStartColor>().canvas = painter;
        var palette = Add<PaletteDialog>("PaletteDialog");
        palette.canvas = painter;
        palette.modalBackground = Obj("Modal Background", active: false);
        var close = Obj("CloseColorDialog");
        close.AddComponent<GUITexture>();
        close.AddComponent<CloseColorDialog>().paletteButton = palette.gameObject;

        Add<MeshManager>("MeshManager");
        var poly = Obj("polyObj");
        // Placed at the centre of the view with a 400x400 collider, so a click on polyObj lands
        // inside it.
        poly.transform.position = new Vector3(0, 640, 10);
        poly.AddComponent<BoxCollider>().size = new Vector3(400, 400, 1);
        poly.AddComponent<MeshRenderer>().material.color = new Color(0.8f, 0.5f, 0.3f);
        var mesh = poly.AddComponent<MeshSettings>();

        Add<test>("test");
        var side = Obj("Side Menu", active: false);
        side.AddComponent<Animation>();
        side.AddComponent<sideMenuScript>();
        Add<MyEventsSystem>("MyEventsSystem").myGameObject = side;

        var reset = Add<Image>("mybutton").gameObject;
        reset.AddComponent<mybutton>();
        Label("Text", reset, "Reset");
        var pressed = new Sprite { name = "pressed" };
        // Each of the three UIButton-tagged buttons has a pressed sprite named "<name> icon" and a
        // child "icon" image.
        foreach (var name in new[] { "ButtonSetting", "Paint Button", "Palette Button" })
        {
            var b = Obj(name, tag: "UIButton");
            b.AddComponent<Button>().spriteState = new SpriteState { pressedSprite = new Sprite { name = name + " icon" } };
            Add<Image>("icon", b);
        }
        // ButtonSetting also gets the shared "pressed" sprite as its PressedState.
        GameObject.Find("ButtonSetting").AddComponent<ButtonSetting>().PressedState = pressed;

        var field = Add<InputField>("Search Field").gameObject;
        // textToArabic sits on a child of Search Field that has its own Text.
        Add<textToArabic>("textToArabic", field).gameObject.AddComponent<Text>();
        var save = Add<RawImage>("saveImageItem").gameObject;
        Label("Saved Color Name", save, "My colour");
        save.AddComponent<saveImageItem>();
        Fill();
        // This is cleared after Fill, so whatever Fill put in myMesh is dropped and the field
        // starts empty.
        mesh.myMesh = null;
    }

    static void Samples()
    {
        MainCamera();
        var pass = Pass();
        var ui = Obj("Samples UI");
        var colorsMenu = Obj("Colors Menu from DB");
        colorsMenu.AddComponent<Animator>();
        Catalogue(colorsMenu);
        Obj("Texture Tab");

        var manager = Add<sampleManager>("sampleManager");
        // The Samples UI object is listed in uiToHide for the sample manager to hide.
        manager.uiToHide.Add(ui);
        manager.imageSrc = Add<RawImage>("imageSrc").gameObject;
        for (int i = 1; i <= 2; i++)
        {
            // Two result cards, each with "Color Name" and "Color Code" labels, make up
            // ColorsFinal in this order.
            var card = Add<RawImage>("Card " + i).gameObject;
            Label("Color Name", card);
            Label("Color Code", card);
            manager.ColorsFinal.Add(card);
        }

        manager.myColors = MyColors();
        Palette();

        Add<SamplesLocalization>("SamplesLocalization");
        var image = Add<sampleImageManager>("sampleImageManager");
        ((RectTransform)image.transform).sizeDelta = new Vector2(1000, 700);

        // Living Room is tagged Interior and has one colourable surface; Villa is tagged Exterior
        // and has two. SetMyColor on each surface paints the RawImage added next to it.
        foreach (var (set, surfaces) in new[] { ("Living Room", 1), ("Villa", 2) })
        {
            var g = Obj(set, tag: set == "Villa" ? "Exterior" : "Interior");
            for (int i = 0; i < surfaces; i++) Add<SetMyColor>("Colorable", g).gameObject.AddComponent<RawImage>();
        }
        Fill();
    }

    /// <summary>The "My Colors" slots: the empty plus slot, bound to addColor, and its trash to removeColor.</summary>
    static RectTransform MyColors()
    {
        // One plus texture serves as both the shown texture and the plusTexture of all five slots.
        // SetMyColor treats a white swatch showing its plusTexture as empty.
        var plus = new Texture2D(64, 64) { name = "plus" };
        var myColors = Obj("My Colors");
        for (int i = 1; i <= 5; i++)
        {
            var slot = Swatch("slot " + i, myColors);
            slot.GetComponent<RawImage>().texture = plus;
            slot.plusTexture = plus;
            Add<Image>("RawImage", slot.gameObject);
            // The slot's trash button calls removeColor on that slot.
            Add<Image>("trash", slot.gameObject).gameObject.AddComponent<Button>().onClick.AddListener(slot.removeColor);
        }
        return (RectTransform)myColors.transform;
    }

    /// <summary>The ready-made palette: ColorsType and its 14 swatches under "colors", palette swatches like the My Colors slots.</summary>
    static void Palette()
    {
        // The 14 swatches sit under a "colors" child and are listed in myColorsList in order 1 to
        // 14.
        var swatches = Obj("ColorsType");
        var colors = Obj("colors", swatches);
        var type = swatches.AddComponent<ColorsType>();
        type.myColorsList = new List<GameObject>();
        for (int i = 1; i <= 14; i++) type.myColorsList.Add(Swatch("swatch " + i, colors).gameObject);
        // The two palette textures are named after the catalogue's two texture items.
        type.Texture2 = new Texture2D(64, 64) { name = "Cherry Rouge texture" };
        type.Texture3 = new Texture2D(64, 64) { name = "Thahabi texture" };
    }

    /// <summary>A palette swatch: its colour, the "Color Name" and "Color code" labels, and a button → addColor.</summary>
    static mySingleColorScript Swatch(string name, GameObject parent)
    {
        // Each swatch gets a RawImage for its colour and an Animator, and its button calls
        // addColor.
        var s = Add<RawImage>(name, parent).gameObject;
        s.AddComponent<Animator>();
        var script = s.AddComponent<mySingleColorScript>();
        s.AddComponent<Button>().onClick.AddListener(script.addColor);
        // SetMyColor finds these labels by the exact names "Color Name" and "Color code", so the
        // spelling and case matter.
        Label("Color Name", s);
        Label("Color code", s);
        return script;
    }

    static void Download()
    {
        MainCamera();
        Add<PDFs>("PDFs");
        Add<LocaliztionDownload>("LocaliztionDownload");
        var pdfs = Add<DataBasePdfs>("DataBasePdfs");
        pdfs.dbManager = Db(pdfs.gameObject);
        foreach (var doc in new[] { "Interior catalogue", "Exterior catalogue", "Textures" })
            Label("Text", Add<Button>(doc + " Button").gameObject, doc);
        Fill();
    }

    static void StoreLocator()
    {
        MainCamera();
        var map = Obj("MyMarkersEvents");
        // OnlineMaps is added before MyMarkersEvents, and its Awake sets OnlineMaps.instance,
        // which the marker command uses.
        map.AddComponent<OnlineMaps>();
        var events = map.AddComponent<MyMarkersEvents>();
        events.dbManager = Db(map);
        // The directions panel starts inactive and holds the two map buttons.
        events.GotherePanel = Obj("GotherePanel", active: false);
        events.MapsLoc = Add<Button>("MapsLoc", events.GotherePanel);
        events.GoogleMapsLoc = Add<Button>("GoogleMapsLoc", events.GotherePanel);
        Add<LocaliztionStore>("LocaliztionStore");
        Add<AdressesList>("AdressesList");
        Fill();
    }
}
