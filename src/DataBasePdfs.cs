/*
 * Downloads every object of the Parse class "Pdfs" when the component starts and inserts its
 * nameEn, nameAR, img, link and interior strings into the local SQLite Pdfs table through
 * SimpleSQL, then hides the preloader. The rest repeats the colour-menu logic of DataBase: it
 * clears tab buttons by their clone name, builds one tab per ColorsCategories row and, on a click,
 * replaces the tiles under ColorMenusHolder with that category's colours. Start must run before
 * the other methods, because it sets Instance, creates the lists and starts the download
 * coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Parse;
using System.Threading.Tasks;
using System;

public class DataBasePdfs : MonoBehaviour
{
    public SimpleSQL.SimpleSQLManager dbManager;

    public static DataBasePdfs Instance;

    Colors _Colors;
    ColorsCategories _ColorsCategories;
    ColorType _ColorsType;
    StoreLocator _StoreLocator;
    ColorByCat _ColorByCat;
    public GameObject prefab;

    List<Colors> _ColorsData;
    List<ColorsCategories> _CategoryData;
    List<ColorType> _TypeData;
    List<StoreLocator> _StoresLocator;
    List<ColorByCat> _ColorsByCat;
    public GameObject ColorMenusHolder, ColorMenusHolderParent, tabsPrefab, TabsHolder;
    
    int intOrExt;

    /// <summary>
    /// Nothing in this class adds to these lists, so ClearColorsTabsExt's loops over them only
    /// affect objects placed here by other means.
    /// </summary>
    List<GameObject> TextureItem = new List<GameObject>();
    List<GameObject> TextureTab = new List<GameObject>();
    void Start()
    {

        Instance = this;
        _ColorsData = new List<Colors>();
        _CategoryData = new List<ColorsCategories>();
        _TypeData = new List<ColorType>();
        _StoresLocator = new List<StoreLocator>();
        _ColorsByCat = new List<ColorByCat>();
        // The download runs in the background while the scene keeps running; nothing in this class
        // waits for it.
        StartCoroutine(PdfsDataFromCloud());
    }

    /// <summary>
    /// Unlike DataBase's version, this one only destroys the tab clones and shows no texture
    /// objects.
    /// </summary>
    public void ClearColorsTabsInt()
    {
        foreach (GameObject currentGameObject in GameObject.FindObjectsOfType(typeof(GameObject)))
        {
            if (currentGameObject.name == "Tab(Clone)")
            {
                Destroy(currentGameObject);
            }
        }
    }
    public void ClearColorsTabsExt()
    {
        foreach (var tx in TextureItem)
        {
            tx.SetActive(false);
        }

        foreach (var tx in TextureTab)
        {
            tx.SetActive(false);
        }

        foreach (GameObject currentGameObject in GameObject.FindObjectsOfType(typeof(GameObject)))
        {
            if (currentGameObject.name == "Tab(Clone)")
            {
                Destroy(currentGameObject);
            }
        }
    }

    /// <summary>
    /// DbAddNewPdfs has parameters with these same names that hide them inside it, so inserting
    /// rows never sets these properties.
    /// </summary>
    public string nameEn { get; set; }
    public string nameAR { get; set; }
    public string img { get; set; }
    public string link { get; set; }
    public string interior { get; set; }
    IEnumerator PdfsDataFromCloud()
    {
        ParseQuery<ParseObject> cloudQuery = new ParseQuery<ParseObject>("Pdfs");
        Task<IEnumerable<ParseObject>> queryTask = cloudQuery.FindAsync();

        // The task is checked once per frame. IsCompleted becomes true on success, fault or
        // cancellation, so the loop ends whenever the task ends.
        while (!queryTask.IsCompleted)
        {
            yield return null;
        }

        // Each fetched object becomes one new local row. Each start inserts all of them again.
        if (!queryTask.IsFaulted)
        {
            IEnumerable<ParseObject> results = queryTask.Result;

            foreach (var item in results)
            {
                DbAddNewPdfs
                    (         
                    item.Get<string>("nameEn"),
                    item.Get<string>("nameAR"),
                    item.Get<string>("img"),
                    item.Get<string>("link"),
                    item.Get<string>("interior")
                    );            
            }
        }

        // After the wait loop this is always true, so the preloader is hidden on success and
        // failure alike; the fault branch below hides it a second time.
        if (queryTask.IsCompleted)
        {
            MNP.HidePreloader();
        }

        if (queryTask.IsFaulted)
        {

            new MobileNativeMessage("Warning", "Failed Loading Data From Server");
            Debug.Log("Failed Loading Data From Server");
            MNP.HidePreloader();
        }

    }
    /// <summary>
    /// Builds tabs like DataBase.GetColorsByCategory, but does not order by CatOrder and loads no
    /// default tiles afterwards. Exceptions from the query or UI lookups are printed and swallowed.
    /// </summary>
    void GetColorsByCategory(string IntOrExt)
    {

        string table = "SELECT * FROM sqlite_master WHERE type = 'table' AND name = 'Pdfs'";
        try
        {
            string query = "SELECT * FROM ColorsCategories where CatType = ?  group by CatID ";
            _CategoryData = dbManager.Query<ColorsCategories>(query, IntOrExt);


            foreach (var item in _CategoryData)
            {
                GameObject myTab = Instantiate(tabsPrefab);
                myTab.transform.SetParent(TabsHolder.transform, false);

                Debug.Log(_CategoryData.Count + "fad");

                myTab.transform.FindChild("tab Name").gameObject.GetComponent<UnityEngine.UI.Text>().text = item.CatName;
                // This is a per-iteration copy, so each listener keeps its own category id.
                string mycat = item.CatID.ToString();
                myTab.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
                myTab.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
                {
                    // Old tiles are destroyed (deferred to frame end) and texture items hidden
                    // before the new category's tiles are added.
                    foreach (Transform child in ColorMenusHolder.transform)
                    {
                        if (child.name == "color item(Clone)")
                        {
                            Destroy(child.gameObject);
                        }
                        if (child.name == "Texture Item")
                        {
                            child.gameObject.SetActive(false);
                        }
                    }
                    GetColorsFromCategory(mycat);


                    // The tiles are already instantiated, so clearing the list does not remove
                    // them.
                    _ColorsData.Clear();

                    foreach (Transform child in TabsHolder.transform)
                    {
                        if (child.gameObject.name == "Tab(Clone)")
                        {
                            child.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(71 / 255f, 71 / 255f, 71 / 255f);
                            child.gameObject.transform.FindChild("tab Name").gameObject.GetComponent<UnityEngine.UI.Text>().color = Color.white;
                        }
                    }

                    // The selected tab becomes light grey, 227/255 or about 0.89 per channel, with
                    // alpha 225/255 or about 0.88. The others stay dark grey at about 0.28.
                    myTab.GetComponent<UnityEngine.UI.Image>().color = new Color(227 / 255f, 227 / 255f, 227 / 255f, 225 / 255f);
                    myTab.transform.FindChild("tab Name").gameObject.GetComponent<UnityEngine.UI.Text>().color = Color.black;
                });
            }
        }
        catch (Exception e)
        {
            print("error : " + e.Message);

        }

    }


    void GetColorsFromCategory(string catId)
    {
        // group by ColorCode keeps one tile per colour code within the category.
        string query = "SELECT *  FROM Colors where  ColorCat = ? group by ColorCode ";
        _ColorsData = dbManager.Query<Colors>(query, catId);

        foreach (var item in _ColorsData)
        {
            GameObject mycolor = Instantiate(prefab);
            mycolor.transform.SetParent(ColorMenusHolder.transform, false);
            mycolor.transform.FindChild("Color name").gameObject.GetComponent<UnityEngine.UI.Text>().text = item.ColorName;
            mycolor.transform.FindChild("Color Code").gameObject.GetComponent<UnityEngine.UI.Text>().text = item.ColorCode;
            // Each channel string in 0–255 is divided by 255; for example "71" gives about 0.28.
            mycolor.GetComponent<RawImage>().color = (new Color(float.Parse(item.r) / 255f, float.Parse(item.g) / 255f, float.Parse(item.b) / 255f, float.Parse("2")));
        }

        Debug.Log(_ColorsData.Count);
    }


    void InitGetColorsFromCategory(string tp)
    {
        // Only "1" selects category 1 of type 1. Any other value selects category 3 of type 2.
        if (tp == "1")
        {
            string query = "SELECT *  FROM Colors where  ColorCat = '1' and ColorType = '1' group by ColorCode ";
            _ColorsData = dbManager.Query<Colors>(query);
        }
        else
        {
            string query = "SELECT *  FROM Colors where  ColorCat = '3' and ColorType = '2' group by ColorCode ";
            _ColorsData = dbManager.Query<Colors>(query);
        }

        foreach (var item in _ColorsData)
        {
            GameObject mycolor = Instantiate(prefab);
            mycolor.transform.SetParent(ColorMenusHolder.transform, false);
            mycolor.transform.FindChild("Color name").gameObject.GetComponent<UnityEngine.UI.Text>().text = item.ColorName;
            mycolor.transform.FindChild("Color Code").gameObject.GetComponent<UnityEngine.UI.Text>().text = item.ColorCode;
            mycolor.GetComponent<RawImage>().color = (new Color(float.Parse(item.r) / 255f, float.Parse(item.g) / 255f, float.Parse(item.b) / 255f, float.Parse("2")));
        }
    }
    void DbAddNewPdfs(string nameEn, string nameAR, string img, string link, string interior)
    {


        // The five values are bound by position to the ? placeholders, so quotes in the text are
        // stored as they are and are not read as SQL.
        dbManager.Execute("INSERT INTO Pdfs (nameEn, nameAR , img, link, interior) VALUES (?, ?, ?, ?, ?)", nameEn, nameAR, img, link, interior);
    }
}
