/*
 * Sets up a documents screen. Awake cancels pending local notifications. Start resizes the status
 * bar and text by screen aspect, then restyles every GameObject named Text. Public button handlers
 * either open a fixed document URL or load a scene by name.
 */
using UnityEngine;
using UnityEngine.UI;
using SA.Common.Animation;

public class PDFs : MonoBehaviour {
	public RectTransform status;

	public Text myText;

	public Text myTitle1;
	public Text myTitle2;

	public Font myFont;

	void Start () 
	{
		ResizeUI ();
		
		// FindObjectsOfType returns only active objects, so a Text object activated later keeps
		// its own style. Every match gets size 11, overflowing vertical wrap and myFont.
		foreach (GameObject g in FindObjectsOfType(typeof(GameObject)))
		{
			if(g.name == "Text")
			{
				g.GetComponent<Text>().fontSize = 11;
				g.GetComponent<Text>().verticalOverflow = VerticalWrapMode.Overflow; 
				g.GetComponent<Text>().font = myFont;
			}
		}
	}

	void Awake()
	{
		SA.Pattern.Singleton<UM_NotificationController>.instance.CancelAllLocalNotifications ();
	}

	void ResizeUI()
	{
		int x = myText.fontSize;
		int j = myTitle1.fontSize;
		int k = myTitle2.fontSize;
		
		// At aspect 1.5 or more, body text grows by 5 and both titles by 3. For example, on a 1.78
		// screen body size 30 becomes 35 and titles of 20 become 23. Every branch sets the status
		// offset to -17.
		if (Camera.main.aspect >= 1.7)
		{
			status.offsetMin = new Vector2(status.offsetMin.x, -17f);
			myText.fontSize = x + 5;
			myTitle1.fontSize = j + 3;
			myTitle2.fontSize = k + 3;
		}
		else if (Camera.main.aspect >= 1.5)
		{
			status.offsetMin = new Vector2(status.offsetMin.x, -17f);
			myText.fontSize = x + 5;
			myTitle1.fontSize = j + 3;
			myTitle2.fontSize = k + 3;
		}
		else
		{
			status.offsetMin = new Vector2(status.offsetMin.x, -17f);
			myText.fontSize = x;
			myTitle1.fontSize = j;
			myTitle2.fontSize = k;
		}
	}
	
	public void loadlv()
	{
		// Loads the same scene as loadLevelHome, through the older Application.LoadLevel API by
		// name.
		Application.LoadLevel("Home2");
	}
	
	
	/// <summary>
	/// Each downloadN hands one fixed document URL to the OS; the methods differ only in the
	/// document number.
	/// </summary>
	public void download1()
	{
		Application.OpenURL("http://docs.example/catalog/doc1.php");
	}
	
	public void download2()
	{
		Application.OpenURL("http://docs.example/catalog/doc2.php");
	}
	
	public void download3()
	{
		Application.OpenURL("http://docs.example/catalog/doc3.php");
	}
	
	public void download4()
	{
		Application.OpenURL("http://docs.example/catalog/doc4.php");
	}

	public void download5()
	{
		Application.OpenURL("http://docs.example/catalog/doc5.php");
	}
	
	public void download6()
	{
		Application.OpenURL("http://docs.example/catalog/doc6.php");
	}
	
	public void download7()
	{
		Application.OpenURL("http://docs.example/catalog/doc7.php");
	}
	
	public void download8()
	{
		Application.OpenURL("http://docs.example/catalog/doc8.php");
	}
	
	public void download9()
	{
		Application.OpenURL("http://docs.example/catalog/doc9.php");
	}
	
	public void download10()
	{
		Application.OpenURL("http://docs.example/catalog/doc10.php");
	}
	public void download11()
	{
		Application.OpenURL("http://docs.example/catalog/doc11.php");
	}
	public void download12()
	{
		Application.OpenURL("http://docs.example/catalog/doc12.php");
	}
	
	public void download13()
	{
		Application.OpenURL("http://docs.example/catalog/doc13.php");
	}
	
	void Update () {
	
	}
	
	
	
	//LoadLocations / buttons /
	
	public void loadLevelHome()
	{
		Application.LoadLevel("Home2");
	}
	
	public void loadLevelSamples()
	{
		// Only this class loads the samples scene; the other loaders match the scene names used in
		// MyMarkersEvents.
		Application.LoadLevel("samples");
	}
	
	public void loadLevelStoreLocator()
	{
		Application.LoadLevel("StoreLocator");
	}
	
	public void loadLevelColorAdvisor()
	{
		Application.LoadLevel("RomeCustomizer");
	}

	public void loadLevelDownloads()
	{
		Application.LoadLevel("Download");
	}
	
}
