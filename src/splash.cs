/*
 * Downloads the color tables from Parse into the local SQLite database through SimpleSQL, when the
 * saved data version differs from the cloud one. Start runs ClospopUp, which starts
 * CheckDatabaseVersion when the device is online. A version mismatch calls GetAllDataFromCloud,
 * which rebuilds three tables and starts one download coroutine per table. Each coroutine reports
 * to DownloadFinished, which counts down in downloadsLeft and saves newVersion to PlayerPrefs.
 * Awake starts analytics tracking and immersive mode before any of this.
 */
using System.Collections;
using System.Collections.Generic;
using Parse;
using SmartLocalization;
using System;
using SimpleSQL;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using SA.Pattern;


public class splash : MonoBehaviour {


    public SimpleSQLManager dbManager;
    // The cloud version being downloaded, stored once all three downloads have succeeded.
    int newVersion;
    /// <summary>
    /// Number of table downloads that still have to succeed; GetAllDataFromCloud sets it to 3, and
    /// DownloadFinished lowers it only after a success.
    /// </summary>
    int downloadsLeft;
    // Use this for initialization

    void Awake() {
        //Enable immersive mode

        AndroidGoogleAnalytics.instance.StartTracking();
        ImmersiveMode.instance.EnableImmersiveMode();

    }

    void Start() {
        Singleton<GoogleCloudMessageService>.Instance.Init();

        Debug.Log(LanguageManager.Instance.GetTextValue("loadUpdate"));
        StartCoroutine(ClospopUp());
    }





    /// <summary>
    /// Downloads all data again when a cloud appDbVersion row's Version differs from the one saved
    /// in PlayerPrefs; a failed or interrupted download leaves the old one saved, so the next start
    /// downloads again.
    /// </summary>
    IEnumerator CheckDatabaseVersion() {

        var cloudQuery = new ParseQuery<ParseObject>("appDbVersion");

        var queryTask = cloudQuery.FindAsync();

        // Polling the task once per frame waits for Parse without blocking Unity's main thread.
        while (!queryTask.IsCompleted) {
            yield return null;
        }

        // A faulted query becomes an empty list, so the loop does nothing and only the alert below
        // is shown.
        var results = queryTask.IsFaulted ? new List<ParseObject>() : queryTask.Result;

        foreach (var result in results) {

            int Version = result.Get<int>("Version");
            // With the first-run default of 0 saved and a cloud Version of 5, this starts a full
            // download; with 5 already saved, nothing happens.
            if (PlayerPrefs.GetInt("Version") != Version) {
                newVersion = Version;
                GetAllDataFromCloud();
            }
        }

        if (queryTask.IsFaulted) {
            new MobileNativeMessage(LanguageManager.Instance.GetTextValue("Alert"), LanguageManager.Instance.GetTextValue("FailedLoading"));
        } else if (queryTask.IsCanceled) {
            new MobileNativeMessage(LanguageManager.Instance.GetTextValue("Alert"), "Canceled");
        }
    }


    /// <summary>
    /// Tables are dropped and recreated first so each download fills an empty table. The three
    /// coroutines then run at the same time, one per table, and the last to succeed saves the version.
    /// </summary>
    void GetAllDataFromCloud() {

        MNP.ShowPreloader(string.Empty, LanguageManager.Instance.GetTextValue("loadUpdate"));
        // Dropping first clears rows from the previous version, and CreateTable then rebuilds each
        // table from its class.
        DropTables();
        dbManager.CreateTable<Colors>();
        dbManager.CreateTable<ColorsCategories>();
        dbManager.CreateTable<ColorType>();

        // Set before any coroutine starts, because each coroutine decrements it when it finishes.
        downloadsLeft = 3;
        StartCoroutine(ColorsDataFromCloud());
        StartCoroutine(CategoriesDataFromCloud());
        StartCoroutine(TypesDataFromCloud());



    }








    IEnumerator ClospopUp() {
        // A first run stores 0, so any cloud Version other than 0 starts a download.
        if (!PlayerPrefs.HasKey("Version")) {
            PlayerPrefs.SetInt("Version", 0);
        }


        // Only a carrier or local-network connection counts as online; without one, the alert is
        // shown and the existing local data stays in place.
        if ((Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) || (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)) {


            StartCoroutine(CheckDatabaseVersion());




        } else {
            new MobileNativeMessage(LanguageManager.Instance.GetTextValue("Alert"), LanguageManager.Instance.GetTextValue("wifi"));
        }

        Input.location.Start();

        // The preloader is hidden after 40 seconds whether or not the downloads have finished.
        yield return new WaitForSeconds(40);

        MNP.HidePreloader();
    }








    IEnumerator ColorsDataFromCloud() {



        var cloudQuery = new ParseQuery<ParseObject>("Colors")

            .Limit(650);


        // Initiate the query
        var queryTask = cloudQuery.FindAsync();

        // Wait until the task is completed
        while (!queryTask.IsCompleted)
            yield return null;

        // Access the results
        var results = queryTask.IsFaulted ? new List<ParseObject>() : queryTask.Result;

        foreach (var result in results) {
            DbAddNewColor(
result.Get<string>("ColorName"),
                result.Get<string>("ColorCode"),
                result.Get<string>("ColorType"),
                result.Get<string>("ColorCat"),
                result.Get<string>("r"),
                result.Get<string>("g"),
                result.Get<string>("b"));


        }
        // A faulted query passes true here, so it does not count down and the version is not
        // saved.
        DownloadFinished(queryTask.IsFaulted);
        // This is always true after the wait loop, so the preloader is hidden as soon as the
        // Colors download ends, even while the other two are still running.
        if (queryTask.IsCompleted) {
            MNP.HidePreloader();
        }

        if (queryTask.IsFaulted) {
            new MobileNativeMessage(LanguageManager.Instance.GetTextValue("Alert"), LanguageManager.Instance.GetTextValue("FailedLoading"));

            Debug.Log("Failed Loading Data From Server");
            MNP.HidePreloader();
        }


    }





    IEnumerator CategoriesDataFromCloud() {

        var cloudQuery = new ParseQuery<ParseObject>("ColorsCategories");

        var queryTask = cloudQuery.FindAsync();

        while (!queryTask.IsCompleted) {
            yield return null;
        }

        var results = queryTask.IsFaulted ? new List<ParseObject>() : queryTask.Result;
        foreach (var result in results) {
            int CatID = result.Get<int>("CatID");
            string CatName = result.Get<string>("CatName");
            string CatType = result.Get<string>("CatType");
            // The cloud field "Order" is stored in the local CatOrder column.
            int CatOrder = result.Get<int>("Order");
            DbAddNewColorCategory(CatID, CatName, CatType, CatOrder);

        }
        DownloadFinished(queryTask.IsFaulted);

        if (queryTask.IsFaulted) {
            new MobileNativeMessage(LanguageManager.Instance.GetTextValue("Alert"), LanguageManager.Instance.GetTextValue("FailedLoading"));

            Debug.Log("Failed Loading Data From Server");
        }
        if (queryTask.IsCompleted) {
        }

    }





    IEnumerator TypesDataFromCloud() {

        var cloudQuery = new ParseQuery<ParseObject>("ColorType");

        var queryTask = cloudQuery.FindAsync();

        while (!queryTask.IsCompleted) {
            yield return null;
        }

        var results = queryTask.IsFaulted ? new List<ParseObject>() : queryTask.Result;
        foreach (var result in results) {
            int TypeID = result.Get<int>("TypeID");
            string TypeName = result.Get<string>("TypeName");
            AddNewColorType(TypeID, TypeName);

        }
        DownloadFinished(queryTask.IsFaulted);

        if (queryTask.IsFaulted) {
            new MobileNativeMessage(LanguageManager.Instance.GetTextValue("Alert"), LanguageManager.Instance.GetTextValue("FailedLoading"));
        }
        if (queryTask.IsCompleted) {
        }

    }





    /// <summary>
    /// The last of the three downloads to succeed saves the cloud version.
    /// </summary>
    void DownloadFinished(bool failed) {
        // Because of the short-circuit, a failure skips the decrement. If all three succeed, the
        // count goes 3, 2, 1, 0 and the version is saved. If one fails, it stops at 1 and the old
        // version remains.
        if (!failed && --downloadsLeft == 0) {
            PlayerPrefs.SetInt("Version", newVersion);
        }
    }

    void DbAddNewColor(string ColorName, string ColorCode, string ColorType, string ColorCat, string r, string g, string b) {

        // Each ? placeholder takes the next argument in order, so names that contain quotes need
        // no escaping.
        dbManager.Execute("INSERT INTO Colors (ColorName,ColorCode ,ColorType,ColorCat, r,g,b ) VALUES (?, ?, ?, ?, ?,?,?)",
            ColorName, ColorCode, ColorType, ColorCat, r, g, b);



    }

    void DbAddNewColorCategory(int CatID, string CatName, string CatType, int CatOrder) {
        dbManager.Execute("INSERT INTO ColorsCategories (CatID, CatName, CatType, CatOrder) VALUES (?, ?, ?, ?)",
            CatID, CatName, CatType, CatOrder);


    }

    void AddNewColorType(int TypeID, string TypeName) {
        dbManager.Execute("INSERT INTO ColorType (TypeID,TypeName) VALUES (?, ?)",
            TypeID, TypeName);


    }

    void DbAddStore(string StoreName, string Phone, string Latitude, string Longitude, string country, string StoreAddress) {
        dbManager.Execute("INSERT INTO StoreLocator (StoreName, Phone, Latitude, Longitude, country, StoreAddress) VALUES (?, ?, ?, ?,?,?)",
            StoreName, Phone, Latitude, Longitude, country, StoreAddress);


    }

    void DbDeleteContent() {

        dbManager.Execute("DELETE  FROM ColorType");
        dbManager.Execute("DELETE  FROM ColorsCategories");

        dbManager.Execute("DELETE  FROM Colors");

    }

    void DropTables() {
        // IF EXISTS lets this run when a table has not yet been created, for example on the first
        // download.
        string SQL = "DROP TABLE IF EXISTS  \"Colors\"";
        dbManager.Execute(SQL);

        SQL = "DROP TABLE IF EXISTS  \"ColorsCategories\"";
        dbManager.Execute(SQL);
        SQL = "DROP TABLE IF EXISTS  \"ColorType\"";
        dbManager.Execute(SQL);
    }


}
