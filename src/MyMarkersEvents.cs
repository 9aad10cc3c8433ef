/*
 * Runs a store-locator map scene. Start launches StoresDataFromCloud, which waits for the device
 * location, asks a Parse class for up to six stores near it, and adds an OnlineMaps marker for
 * each store. Clicking a marker opens directions in a maps app. OnEnable runs before that
 * coroutine: it sets the language, shows a notice, cancels local notifications, sizes the status
 * UI and wires the search button to geocode typed text and move the map. The remaining members
 * toggle menus, load scenes, switch map types, and provide a local SimpleSQL path (addMarkers,
 * CountDb) that reads the StoreLocator table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Linq;
using System.Globalization;
using SimpleSQL;
using SmartLocalization;
using RTLService;
using Parse;
using SA.Common.Animation;

public class MyMarkersEvents : MonoBehaviour
{
	static ILogger logger = Debug.logger;
	static string tag = "MyMapsTag";

	#region Variables

    /// <summary>
    /// Used by addMarkers and CountDb.
    /// </summary>
    public SimpleSQL.SimpleSQLManager dbManager;
	private StoreLocator _StoreLocator;
	public Texture2D myMarker;
	public Texture2D myMarker2;

    public bool tashkeel = true;
    public bool hinduNumbers = true;

	public Text StoreName;
	public Text StoreAddress;
	public GameObject mylabel;
	public GameObject CallButton;
	public GameObject GoThere;
    public GameObject ListPrefab;
	public GameObject parent;

	public RectTransform status;

	public Text myText;

	public InputField newClientName;
	public GameObject ui;
	public static MyMarkersEvents Instance;

	private OnlineMaps api;

	public string text;

	private GUIStyle rowStyle;

	public InputField nameInputField;
	public Button submitButton;

	private float Lat;
	private float Long;

	private bool isRun;
	/// <summary>
	/// addMarkers fills this with one slot per row. The cloud loop instead reallocates it to two
	/// slots for each result and writes slot 0, so after the loop it holds only the last cloud
	/// marker.
	/// </summary>
	private OnlineMapsMarker[] dynamicMarker;

	public Animation citiesMenuAnim;
	/// <summary>
	/// Records which clip CitiesMenuAnimOn played last; it starts false, so the first call opens
	/// the menu.
	/// </summary>
	private bool ClickedCitiesMenuOn;

	public GameObject DropDwon;
	public GameObject DropDwon2;

	public GameObject CitiesDropDownPrefab;
	public GameObject CitiesDropDownPrefabParent;

	public GameObject CitiesDropDownPrefab2;
	public GameObject CitiesDropDownPrefabParent2;

	private GameObject Address;

    #endregion
    #region function

    public void CitiesMenuAnimOn()
	{
		if (!ClickedCitiesMenuOn)
		{
			citiesMenuAnim.Play("cities menu");
			ClickedCitiesMenuOn = true;

		}
		else
		{
			citiesMenuAnim.Play("cities menu Close");
			ClickedCitiesMenuOn = false;
		}
	}

	void Start()
	{
		// Unity calls OnEnable before Start, so the search button, language and api are set up
		// before this load begins.
		StartCoroutine(StoresDataFromCloud());
	}

	IEnumerator StoresDataFromCloud()
	{
		// The preloader is hidden after the first result is placed, after the query finishes, or
		// by ClospopUp after four seconds, whichever comes first.
		MNP.ShowPreloader(LanguageManager.Instance.GetTextValue("Alert"),LanguageManager.Instance.GetTextValue("loadingData"));
		Input.location.Start();
		api = OnlineMaps.instance;
		
		// lastData holds a fix only once the service has left Initializing.
		while (Input.location.status == LocationServiceStatus.Initializing)
		{
			yield return null;
		}
		// The wait loop exits on any status other than Initializing, so lastData is read here
		// whether the service is Running, Failed or Stopped.
		ParseGeoPoint point = new ParseGeoPoint(Input.location.lastData.latitude, Input.location.lastData.longitude);
		// Create a query for places that are near the user's current location.
		ParseQuery<ParseObject> cloudQuery = ParseObject.GetQuery("StoreLocatore");
		     // Interested in locations near user.
	                               cloudQuery = cloudQuery.WhereNear("location", point)       // Limit what could be a lot of points.
		                              .Limit(6);
		// FindAsync returns a task; polling IsCompleted once per frame keeps the coroutine from
		// blocking the main thread.
		var queryTask = cloudQuery.FindAsync();
		while (!queryTask.IsCompleted)
		{
			yield return null;
		}
		List<StoreLocator> _StoresLocatorData = new List<StoreLocator>();
		// Reading Result on a faulted task would throw, so a fault yields an empty list and the
		// failure message below is shown instead.
		IEnumerable<ParseObject> results = queryTask.IsFaulted ? new List<ParseObject>() : queryTask.Result;
		foreach (ParseObject result in results)
		{

			string StoreName = result.Get<string>("StoreName");
			string StoreAddress = result.Get<string>("StoreAddress");
			string Phone = result.Get<string>("Phone");
			string city = result.Get<string>("country");
			string Latitude = result.Get<string>("Latitude");
			string Longitude = result.Get<string>("Longitude");

			int x = 0;
			dynamicMarker = new OnlineMapsMarker[2];

			// Coordinates arrive as strings; text that cannot be parsed becomes 0, so such a store
			// is placed at (0, 0).
			float Latitude1 = GetFloat(Latitude, 0);
			float Longitude1 = GetFloat(Longitude, 0);

			dynamicMarker[x] = api.AddMarker(new Vector2(Longitude1, Latitude1), myMarker, StoreName, Phone);
			// Every marker shares OnMarkerClick, which uses only the marker's position.
			dynamicMarker[x].OnClick += OnMarkerClick;
			x++;



			MNP.HidePreloader();
		}
		if (queryTask.IsFaulted)
		{


			new MobileNativeMessage(LanguageManager.Instance.GetTextValue("Alert"),LanguageManager.Instance.GetTextValue("FailedLoading"));


		}
		// Always true at this point, because the wait loop above exits only once the task has
		// completed.
		if (queryTask.IsCompleted)
		{
			MNP.HidePreloader();
			yield return new WaitForEndOfFrame();
		}
	}


	void OnDestroy()
	{
	}

	void OnMessageClose()
	{
	}

	/// <summary>
	/// Dialog callback: YES starts the location service, and NO leaves it off.
	/// </summary>
	void StartLocationServices(MNDialogResult result)
	{
		switch (result)
		{
		case MNDialogResult.YES:
			Input.location.Start();
			break;

		case MNDialogResult.NO:

			break;
		}
	}

void OnEnable()
		{
		// Switches SmartLocalization to Arabic before the text lookups below when the device's
		// system language is Arabic.
		if (Application.systemLanguage == SystemLanguage.Arabic)
		{
			SmartLocalization.LanguageManager.Instance.ChangeLanguage ("ar");

		}
		// Starts the four-second timer that hides the preloader even while the cloud load is still
		// waiting for location.
		StartCoroutine(ClospopUp());
		// Reads OnlineMaps from this GameObject; StoresDataFromCloud later replaces it with
		// OnlineMaps.instance.
		api = GetComponent<OnlineMaps>();
		Instance = this;

				new MobileNativeMessage(LanguageManager.Instance.GetTextValue("Alert"),LanguageManager.Instance.GetTextValue("NearestValdalorStores"));

		SA.Pattern.Singleton<UM_NotificationController>.instance.CancelAllLocalNotifications();

		// Writes 0 only on first run; an existing MapsVersion value is kept.
		if (!PlayerPrefs.HasKey("MapsVersion"))
		{
			PlayerPrefs.SetInt("MapsVersion", 0);
		}
		//
		ResizeUI();


		// Clearing the listeners first means repeated enables do not stack duplicate search
		// handlers on the button.
		submitButton.onClick.RemoveAllListeners();









		submitButton.onClick.AddListener(delegate
		                                 {
			// The typed text goes through RTL.Convert with Eastern digits before the geocoding
			// request, and the response string arrives in OnComplete.
			OnlineMapsFindLocation.Find(RTL.Convert(nameInputField.text,RTL.NumberFormat.Eastern), null).OnComplete += delegate (string s)
			                                                                                                   {
				try
				{
					// A zero vector means no coordinates were found, so the map stays where it is
					// and the raw response is logged. A parsing exception is logged the same way.
					Vector2 vec = OnlineMapsFindLocation.GetCoordinatesFromResult(s);
					if (vec != Vector2.zero)
					{
						OnlineMaps.instance.position = vec;
					}
					else
					{
						Debug.Log (s);
					}
				}
				catch
				{
					Debug.Log (s);
				}


			};
		}
		                                 );
	}

	private IEnumerator ClospopUp()
	{
		yield return new WaitForSeconds(4);

		MNP.HidePreloader();
	}

	void addMarkers()
	{
		/////  database
		///   do query to get marker data from database
		   
		List<StoreLocator> StoreLocatorData = new List<StoreLocator>();
		// GROUP BY Phone returns one row per distinct phone number, so stores that share a phone
		// get a single marker.
		string query = "SELECT * FROM StoreLocator Group by Phone";
		StoreLocatorData = dbManager.Query<StoreLocator>(query);

		// Sized to the row count, so x indexes exactly one slot per row; an empty table gives an
		// empty array and no markers.
		dynamicMarker = new OnlineMapsMarker[StoreLocatorData.Count];

		api = OnlineMaps.instance;

		int x = 0;

		foreach (StoreLocator item in StoreLocatorData)
		{
			float Latitude1 = GetFloat(item.Latitude, 0);
			float Longitude1 = GetFloat(item.Longitude, 0);


			dynamicMarker[x] = api.AddMarker(new Vector2(Longitude1, Latitude1), myMarker, item.StoreName, item.Phone);
			dynamicMarker[x].OnClick += OnMarkerClick;
			x++;

		}
	}

	void CheckLocationServices()
	{
		if (Application.platform == RuntimePlatform.Android)
			if ((Input.location.status == LocationServiceStatus.Running))
			{
				new MobileNativeMessage(
					LanguageManager.Instance.GetTextValue("Alert"), 
					LanguageManager.Instance.GetTextValue("Pleaseenablelocation")
					);
			}
	}

	/// <summary>
	/// Reads the current font size, so each call on a screen with aspect 1.5 or more adds another
	/// 5. For example, 20 becomes 25 on the first OnEnable and 30 on the second.
	/// </summary>
	void ResizeUI()
	{
		int x = myText.fontSize;
		if (Camera.main.aspect >= 1.7)
		{
			// Screens at 1.5 or wider, such as a 1.78 phone, pull the status bar's bottom offset
			// down to -46.46; narrower screens use 0.7598877 and keep the font size.
			status.offsetMin = new Vector2(status.offsetMin.x, -46.46f);
			myText.fontSize = x + 5;
		}
		else  if (Camera.main.aspect >= 1.5)
		{
			status.offsetMin = new Vector2(status.offsetMin.x, -46.46f);
			myText.fontSize = x + 5;
		}
		else
		{
			status.offsetMin = new Vector2(status.offsetMin.x, 0.7598877f);
			myText.fontSize = x;
		}
	}

	/// <summary>
	/// Dialog callback: YES opens Apple Maps directions to Lat,Long, and NO opens the Google Maps
	/// app URL scheme with driving mode.
	/// </summary>
	void GoThereIOS(MNDialogResult result)
	{
		switch (result)
		{
		case MNDialogResult.YES:
			Application.OpenURL("http://maps.apple.com/?saddr=&daddr=" + Lat + "," + Long + "");
			break;

		case MNDialogResult.NO:
			Application.OpenURL("comgooglemaps://?saddr=&daddr=" + Lat + "," + Long +
			                    "&directionsmode=driving");
			break;
		}
	}

	string PNumber;

	/// <summary>
	/// Dialog callback: YES dials PNumber through a tel: URL, and NO does nothing.
	/// </summary>
	void PCall(MNDialogResult result)
	{
		switch (result)
		{
		case MNDialogResult.YES:
			Application.OpenURL("tel://" + PNumber + "");
			break;

		case MNDialogResult.NO:

			break;
		}
	}


    public GameObject GotherePanel;
    public Button MapsLoc;
    public Button GoogleMapsLoc;


    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    string LongAddress(string Long)
    {
        return Long;
    }

    /// <summary>
    /// On iPhone, shows a panel with two buttons whose handlers capture this marker's coordinates.
    /// Other platforms open Google Maps web directions directly.
    /// </summary>
    void OnMarkerClick(OnlineMapsMarkerBase marker)
    {
        // marker.position.y is latitude and .x is longitude, because markers are created as
        // (lon, lat); the URLs take dot decimals whatever the device culture.
        string latLon = marker.position.y.ToString(CultureInfo.InvariantCulture) + "," + marker.position.x.ToString(CultureInfo.InvariantCulture);
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            GotherePanel.SetActive(true);

            // Listeners from an earlier marker are removed first, so a button opens only the
            // latest destination instead of one per click so far.
            MapsLoc.onClick.RemoveAllListeners();
            GoogleMapsLoc.onClick.RemoveAllListeners();


            MapsLoc.onClick.AddListener(delegate
            {
                Application.OpenURL("http://maps.apple.com/?saddr=&daddr=" + latLon + "");
                // Hides the panel after handing the URL to the OS, so the next marker click starts
                // from a closed panel.
                GotherePanel.SetActive(false);
            });

            GoogleMapsLoc.onClick.AddListener(delegate
            {

                Application.OpenURL("comgooglemaps://?saddr=&daddr=" + latLon +
                                   "&directionsmode=driving");
                GotherePanel.SetActive(false);
           });
            

        }
        else
        {
            Application.OpenURL("http://maps.google.com/maps?saddr=&daddr=" + latLon + "&directionsmode=driving");
		}
	}

    /// <summary>
    /// Returns defaultValue on null, empty or unparsable text; the cloud's dot-decimal text is parsed
    /// the same on every device culture.
    /// </summary>
    float GetFloat(string stringValue, float defaultValue)
	{
		float returnValue = defaultValue;
		float parsedValue;
		// For example, "24.7136" parses to 24.7136f, while "abc", "" or null leave defaultValue.
		if (float.TryParse(stringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out parsedValue)) returnValue = parsedValue;
		return returnValue;
	}
	///for dropDown menu in navigation bar
	public void CityDropDownSwitch()
	{
		// Flips DropDwon from its current activeSelf, so it also follows state changed elsewhere;
		// the else-if branch always holds when it is reached.
		if (!DropDwon.activeSelf)
		{
			DropDwon.SetActive(true);
		}
		else if (DropDwon.activeSelf)
		{
			DropDwon.SetActive(false);
		}
	}

	public void StoreAddressDropDownSwitch()
	{
		// Same toggle as CityDropDownSwitch, applied to DropDwon2.
		if (!DropDwon2.activeSelf)
		{
			DropDwon2.SetActive(true);
		}
		else if (DropDwon2.activeSelf)
		{
			DropDwon2.SetActive(false);
		}
	}




	public void loadLevelHome()
	{
		// Each loader opens a scene by name, and the name must be in the build's scene list.
		SceneManager.LoadScene("Home2");
	}

	public void loadLevelStoreLocator()
	{
		SceneManager.LoadScene("StoreLocator");
	}

	public void loadLevelColorAdvisor()
	{
		SceneManager.LoadScene("RomeCustomizer");
	}

	public void loadLevelDownloads()
	{
		SceneManager.LoadScene("Download");
	}


	public void MapTypeTerrain()
	{
		// Sets the map type index on api, which OnEnable and StoresDataFromCloud assign.
		api.type = 0;
	}

	public void MapTypeSatlit()
	{
		api.type = 2;
	}

	public int CountDb()
	{
		// Ensures the StoreLocator table exists before querying. The result counts every row, with
		// only StoreName selected.
		dbManager.CreateTable<StoreLocator>();

		string query = "SELECT StoreName FROM StoreLocator ";

		List<StoreLocator> StoreLocatorData = new List<StoreLocator>();
		StoreLocatorData = dbManager.Query<StoreLocator>(query);
		return StoreLocatorData.Count;
	}


    #endregion
}
