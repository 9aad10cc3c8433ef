/*
 * Integration tests that drive the app against a local Parse server on port 1337: catalogue sync
 * at startup, offline and failed-server messages, the documents download, saving sample picks, and
 * the store locator map. Rows reads the app's local database through a throwaway manager, Analysed
 * asks the server directly what was saved, and WithCloudStopped points the client elsewhere for
 * one test. Waits on the server go through RunUntil, since answers arrive in real time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using SimpleSQL;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Against the cloud that stubs/parse/start.sh runs.</summary>
public class CloudTests : AppTest
{
    /// <summary>
    /// Each call opens its own manager on a new object and destroys it afterwards. A query on a
    /// table the app has not created yet gives an empty list instead of throwing, which lets
    /// RunUntil poll before the sync runs.
    /// </summary>
    static List<T> Rows<T>(string sql) where T : new()
    {
        var db = new GameObject("reader").AddComponent<SimpleSQLManager>();
        db.databaseFile = Scenes.DbPath;
        try { return db.Query<T>(sql); }
        catch (SQLite.SQLiteException) { return new List<T>(); }
        finally { UnityEngine.Object.Destroy(db.gameObject); }
    }

    static void WithCloudStopped(Action test)
    {
        // Port 9 replaces the local server for the duration of the test. Setting null in finally
        // removes the variable, so later tests fall back to the default address.
        Environment.SetEnvironmentVariable("PARSE_SERVER_URL", "http://localhost:9/parse");
        try { test(); }
        finally { Environment.SetEnvironmentVariable("PARSE_SERVER_URL", null); }
    }

    /// <summary>
    /// This queries the server with its own HttpClient, bypassing the app's reachability check, so
    /// it still works while the simulated device is offline. ColorCode "2771" and Section "Sample"
    /// are fixed; only the name varies.
    /// </summary>
    static int Analysed(string colorName)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, "http://localhost:1337/parse/classes/ColorsAnalysis?where=" +
            Uri.EscapeDataString(JsonSerializer.Serialize(new { ColorName = colorName, ColorCode = "2771", Section = "Sample" })));
        request.Headers.Add("X-Parse-Application-Id", "valdalor");
        var json = JsonDocument.Parse(new HttpClient().Send(request).Content.ReadAsStringAsync().Result);
        return json.RootElement.GetProperty("results").GetArrayLength();
    }

    [Fact]
    public void StartupSyncFillsTheLocalCatalogueWhenTheVersionDiffers()
    {
        // The app closed mid-download keeps the old version, so the next start downloads again.
        Engine.Start("Home");
        // The first start is cut off once the update preloader appears, and the reset acts as
        // closing the app mid-download.
        RunUntil(() => Logged("Preloader on: Updating"));
        Engine.Reset();
        Scenes.RegisterAll();
        // The version is still 0 because the interrupted download never stored one.
        Assert.Equal(0, PlayerPrefs.GetInt("Version"));
        // Clearing the log leaves only the second start's messages for the checks below.
        log.Clear();

        Engine.Start("Home");
        Assert.True(Logged("Analytics tracking started") && Logged("Immersive mode on"));
        Engine.Frame();
        Assert.True(Logged("Push service started"));
        Assert.Equal(LocationServiceStatus.Running, Input.location.status);
        // The test waits for 2 colour types, 5 categories and 15 colours, with the preloader
        // hidden.
        RunUntil(() => Rows<ColorType>("SELECT * FROM ColorType").Count == 2 && Rows<ColorsCategories>("SELECT * FROM ColorsCategories").Count == 5
                       && Rows<Colors>("SELECT * FROM Colors").Count == 15 && !MNP.Showing);
        Assert.True(Logged("Preloader on: Updating the colour catalogue..."));
        Assert.Equal(3, PlayerPrefs.GetInt("Version"));
        Assert.Equal(1, Rows<ColorsCategories>("SELECT * FROM ColorsCategories WHERE CatName = 'Warm Neutrals'")[0].CatOrder);

        Engine.Start("RomeCustomizer");
        Engine.Frame();
        Find<ColorsManager>().SetInterior();
        // Tabs are expected in this order, and the Colours list shows the names that belong to the
        // first tab.
        Assert.Equal(new[] { "Textures", "Warm Neutrals", "Whites", "Blues" }, Texts("tab Name"));
        Assert.Equal(new[] { "Pure White", "Ivory Silk", "Cotton" }, Texts("Color name"));

        // The colours are emptied locally while the stored version now equals the server's.
        Find<DataBase>().dbManager.Execute("DELETE FROM Colors");
        Engine.Start("Home");
        Engine.FrameDelayMs = 10;
        Engine.Run(2);
        // With the versions equal, the restart must not download: exactly one Updating line in the
        // log, from the earlier run, and the table stays empty after 2 seconds of 10 ms frames.
        Assert.Single(log, l => l.StartsWith("Preloader on: Updating"));
        Assert.Empty(Rows<Colors>("SELECT * FROM Colors"));
    }

    [Fact]
    public void OfflineStartShowsTheWifiMessageAndHidesThePreloaderBy40Seconds()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.Start("Home");
        Engine.Frame();
        Assert.True(Logged("Message: Alert: No internet connection"));
        MNP.ShowPreloader(string.Empty, "loading");
        // At 39.9 seconds the preloader is still shown, and by 40.1 it is hidden, so the timeout
        // falls between the two.
        Engine.Run(39.9f);
        Assert.True(MNP.Showing);
        Engine.Run(0.2f);
        Assert.False(MNP.Showing);
    }

    [Fact]
    public void CloudFailureShowsTheFailedLoadingMessage()
    {
        WithCloudStopped(() =>
        {
            Engine.Start("Home");
            RunUntil(() => Logged("Message: Alert: Failed loading data from the server"));
            Engine.Start("StoreLocator");
            // The store screen adds a second identical message to the one from Home, giving a
            // count of 2.
            RunUntil(() => log.Count(l => l == "Message: Alert: Failed loading data from the server") == 2);
            Engine.Start("Download");
            RunUntil(() => Logged("Message: Warning: Failed Loading Data From Server"));
        });
        // None of the three failures may surface an exception in the log.
        Assert.DoesNotContain(log, l => l.Contains("Exception"));
    }

    [Fact]
    public void DownloadsScreenCopiesTheCloudDocuments()
    {
        Engine.Start("Download");
        MNP.ShowPreloader(string.Empty, "loading");
        RunUntil(() => Rows<Pdf>("SELECT * FROM Pdfs").Count == 3 && !MNP.Showing);
        // The test checks the link stored for the document named Exterior catalogue.
        Assert.Equal("http://docs.example/catalog/doc2.php", Rows<Pdf>("SELECT * FROM Pdfs WHERE nameEn = 'Exterior catalogue'")[0].link);
    }

    /// <summary>
    /// Property names match the column names Query maps onto; only these two columns are read.
    /// </summary>
    public class Pdf
    {
        public string nameEn { get; set; }
        public string link { get; set; }
    }

    /// <summary>The person taps the swatch, here carrying a name of the test's own, then the surface.</summary>
    static void Paint(string swatch, string colorName)
    {
        // The unique name replaces the swatch label, so the saved row identifies this test's pick.
        Obj(swatch).transform.FindChild("Color Name").GetComponent<Text>().text = colorName;
        Program.Run("click \"" + swatch + "\"");
        Program.Run("click Colorable");
    }

    [Fact]
    public void SamplePicksAreSavedToTheCloudOnlyOnline()
    {
        // Fresh Guids keep rows left on the server by earlier runs from being counted.
        string online = Guid.NewGuid().ToString(), offline = Guid.NewGuid().ToString();
        Engine.Start("samples");
        Engine.Run(0.6f);
        Paint("swatch 1", online);
        Find<sampleManager>().MyGetScreenshot();
        Engine.Run(0.2f);
        // The online pick must produce exactly one row on the server.
        RunUntil(() => Analysed(online) == 1);

        Application.internetReachability = NetworkReachability.NotReachable;
        Paint("swatch 1", offline);
        Find<sampleManager>().MyGetScreenshot2();
        Engine.FrameDelayMs = 10;
        Engine.Run(1);
        // After a second of 10 ms frames offline, no row exists for the second pick.
        Assert.Equal(0, Analysed(offline));
    }

    [Fact]
    public void StoreLocatorMarksTheNearestStoresAndOpensDirections()
    {
        // A device whose culture writes decimals with a comma; its location service starts here.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Input.location.device = new LocationInfo(25.2f, 55.27f);
        Engine.Start("StoreLocator");
        // The map must hold 6 markers, and two named stores are expected to be left out.
        RunUntil(() => OnlineMaps.instance.markers.Length == 6);
        Assert.True(Logged("Message: Alert: Showing the nearest Valdalor stores"));
        Assert.DoesNotContain(OnlineMaps.instance.markers, m => m.label == "Valdalor Abu Dhabi" || m.label == "Valdalor Al Ain");
        var jumeirah = OnlineMaps.instance.markers.Single(m => m.label == "Valdalor Jumeirah");
        // Marker positions are (longitude, latitude), while the directions URL below writes
        // latitude first with dot decimals, even under the comma culture.
        Assert.Equal(new Vector2(55.25f, 25.21f), jumeirah.position);
        // The marker command takes the marker's index in the array.
        Program.Run("marker " + Array.IndexOf(OnlineMaps.instance.markers, jumeirah));
        Assert.Single(log, l => l.StartsWith("URL opened:"));
        Assert.Equal("URL opened: http://maps.google.com/maps?saddr=&daddr=25.21,55.25&directionsmode=driving", log.Last());

        Application.platform = RuntimePlatform.IPhonePlayer;
        var events = Find<MyMarkersEvents>();
        Assert.False(events.GotherePanel.activeSelf);
        // On the iPhone platform a marker tap opens a panel instead of a URL, and the MapsLoc
        // button opens the maps link and closes the panel.
        Program.Run("marker 0");
        Assert.True(events.GotherePanel.activeSelf);
        Program.Run("click MapsLoc");
        Assert.StartsWith("URL opened: http://maps.apple.com/?saddr=&daddr=", log.Last());
        Assert.False(events.GotherePanel.activeSelf);
    }

    [Fact]
    public void StoreScreenSearchMapTypesDropdownsAndAddresses()
    {
        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.Start("StoreLocator");
        Engine.Frame();
        var events = Find<MyMarkersEvents>();
        Program.Run("type nameInputField Dubai");
        Program.Run("click submitButton");
        Engine.Frame();
        Assert.Equal(new Vector2(55.2708f, 25.2048f), OnlineMaps.instance.position);
        Program.Run("type nameInputField Atlantis");
        Program.Run("click submitButton");
        Engine.Frame();
        // A name that finds no place leaves the map where the previous search put it.
        Assert.Equal(new Vector2(55.2708f, 25.2048f), OnlineMaps.instance.position);

        events.MapTypeSatlit();
        // MapTypeSatlit sets type 2 and MapTypeTerrain sets type 0.
        Assert.Equal(2, OnlineMaps.instance.type);
        events.MapTypeTerrain();
        Assert.Equal(0, OnlineMaps.instance.type);
        events.CityDropDownSwitch();
        events.StoreAddressDropDownSwitch();
        // Opening the city list and then the address list leaves both closed; a further city tap
        // opens the city list.
        Assert.False(events.DropDwon.activeSelf || events.DropDwon2.activeSelf);
        events.CityDropDownSwitch();
        Assert.True(events.DropDwon.activeSelf);

        events.dbManager.Execute("DROP TABLE StoreLocator");
        // CountDb gives 0 with the table dropped, and after the insert it counts the one row.
        Assert.Equal(0, events.CountDb());
        events.dbManager.Execute("INSERT INTO StoreLocator (StoreName, Phone) VALUES (?, ?)", "Valdalor Deira", "+971 4 200 0001");
        Assert.Equal(1, events.CountDb());

        Program.Run("type AdressesList Anna B");
        Engine.Frame();
        // Typing a prefix fills the autocomplete field with the matching full entry from the
        // address list.
        Assert.Equal("Anna Becker", Find<AdressesList>().textAutocomplete.text);
    }
}
