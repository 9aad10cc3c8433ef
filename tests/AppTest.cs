/*
 * Gives every xUnit test its own simulated device: a unique temp folder holds the preferences file
 * and local database, the engine is reset and its output captured in log, and platform, language,
 * network, screen, culture and popup state are set to known defaults before the app's scenes are
 * registered. Because the engine, preferences and environment are process-wide static state, the
 * assembly turns off parallel test runs so tests cannot disturb each other. Helpers locate objects
 * and components, step frames until a condition holds and write a small catalogue straight into
 * the local database; Dispose resets the engine and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SimpleSQL;
using SmartLocalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh device for each test: new engine world, preferences file and local database; the app's scenes registered.</summary>
public abstract class AppTest : IDisposable
{
    /// <summary>
    /// Every line the engine outputs lands here; Logged searches it by substring, and tests clear
    /// it to look only at later output.
    /// </summary>
    protected readonly List<string> log = new List<string>();
    /// <summary>
    /// A fresh Guid per test instance keeps each test's database and preferences apart from any
    /// other run.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "valdalor-test-" + Guid.NewGuid().ToString("N"));

    protected AppTest()
    {
        Directory.CreateDirectory(dir);
        Engine.Reset();
        Engine.Output = log.Add;
        // Frames run without waiting; only RunUntil slows them so real network answers can arrive
        // between frames.
        Engine.FrameDelayMs = 0;
        PlayerPrefs.FilePath = Path.Combine(dir, "prefs.txt");
        Scenes.DbPath = Path.Combine(dir, "local.db");
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.systemLanguage = SystemLanguage.English;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Screen.width = 1920;
        Screen.height = 1080;
        Screen.fullScreen = true;
        Input.location = new LocationService();
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        LanguageManager.Instance.ChangeLanguage("en");
        MNP.Showing = false;
        MNPopup.Open = null;
        // Clears the camera singleton's private static _instance by reflection so an instance from
        // an earlier test is not reused. If that field were renamed, GetField would give null and
        // this line would throw.
        typeof(SA.Pattern.Singleton<AndroidCamera>).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        // Registration comes last, after the database path and device settings it may read are in
        // place.
        Scenes.RegisterAll();
    }

    public void Dispose()
    {
        Engine.Reset();
        // Output goes back to the console so engine messages arriving after the test are not added
        // to a finished test's list.
        Engine.Output = Console.WriteLine;
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Unlike All, this also matches inactive objects, and First throws when no object has the
    /// name.
    /// </summary>
    protected static GameObject Obj(string name) { return Engine.All().First(g => g.name == name); }
    protected static List<GameObject> All(string name) { return Engine.All().Where(g => g.name == name && g.activeInHierarchy).ToList(); }
    /// <summary>
    /// Returns the first component of type T on any object and throws when there is none.
    /// </summary>
    protected static T Find<T>() where T : Component { return Engine.All().SelectMany(g => g.GetComponents<T>()).First(); }
    protected bool Logged(string text) { return log.Any(l => l.Contains(text)); }

    /// <summary>Runs frames until the condition holds (answers from the cloud arrive in real time).</summary>
    protected void RunUntil(Func<bool> condition, float maxSeconds = 20)
    {
        Engine.FrameDelayMs = 3;
        // Time is counted in simulated seconds, Engine.Step per frame, so the loop runs at most
        // maxSeconds / Step frames, each with a 3 ms pause.
        for (float t = 0; t < maxSeconds && !condition(); t += Engine.Step) Engine.Frame();
        Engine.FrameDelayMs = 0;
        // The condition is checked once more so a timeout fails with the whole log in the message.
        Assert.True(condition(), "condition not met; log:\n" + string.Join("\n", log));
    }

    /// <summary>The local catalogue, as a sync from the cloud would leave it.</summary>
    protected static void SeedLocal()
    {
        var db = new GameObject("seed").AddComponent<SimpleSQLManager>();
        db.databaseFile = Scenes.DbPath;
        foreach (var c in new object[][] { new object[] { 1, "Whites", "1", 2 }, new object[] { 2, "Warm Neutrals", "1", 1 }, new object[] { 3, "Stone", "2", 1 } })
            db.Execute("INSERT INTO ColorsCategories (CatID, CatName, CatType, CatOrder) VALUES (?, ?, ?, ?)", c);
        foreach (var c in new[] { new[] { "Pure White", "1001", "1", "1", "250", "250", "247" }, new[] { "Chalk", "1004", "2", "1", "232", "230", "224" },
                                  new[] { "Caramel", "2102", "1", "2", "176", "128", "80" }, new[] { "Granite", "3002", "2", "3", "110", "110", "112" } })
            db.Execute("INSERT INTO Colors (ColorName, ColorCode, ColorType, ColorCat, r, g, b) VALUES (?, ?, ?, ?, ?, ?, ?)", c);
        // Resetting drops the helper object, and re-registering gives the test a clean set of
        // scenes over the seeded file.
        Engine.Reset();
        Scenes.RegisterAll();
    }

    protected static List<string> Texts(string name)
    {
        // Only active objects count, and each must carry a Text component.
        return All(name).Select(g => g.GetComponent<UnityEngine.UI.Text>().text).ToList();
    }
}
