/*
 * Builds a colour-picker menu from a local SQLite database through SimpleSQL. setInt or setExt
 * clears the old tab buttons, then GetColorsByCategory makes one tab per category of that type and
 * fills ColorMenusHolder with a default set of colour tiles. Clicking a tab replaces the tiles
 * with that category's colours and highlights the tab. Start must run first, since it creates the
 * lists and records the scene objects that the clear and texture methods later show or hide.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
public class DataBase : MonoBehaviour 
{
    public SimpleSQL.SimpleSQLManager dbManager;
	
	public static DataBase Instance;

	Colors _Colors;
	ColorsCategories _ColorsCategories;
	ColorType _ColorsType;
	StoreLocator _StoreLocator;
	ColorByCat _ColorByCat;
	public GameObject prefab;
	
	List<Colors> _ColorsData ;
	List<ColorsCategories> _CategoryData ;
	List<ColorType> _TypeData;
	List<StoreLocator> _StoresLocator;
	List<ColorByCat> _ColorsByCat;
	public GameObject ColorMenusHolder, ColorMenusHolderParent, tabsPrefab, TabsHolder;
	
	int intOrExt;
	
	/// <summary>
	/// Filled once in Start. The references are kept because inactive objects are not returned by
	/// later FindObjectsOfType calls, so these lists are the only way to show them again.
	/// </summary>
	List<GameObject> TextureItem = new List<GameObject> ();
	List<GameObject> TextureTab = new List<GameObject> ();
	void Start ()
	{
		
		Instance = this;
		_ColorsData = new List<Colors>();
		_CategoryData = new List<ColorsCategories>();
		_TypeData = new List<ColorType>();
		_StoresLocator = new List<StoreLocator>();
		_ColorsByCat = new List<ColorByCat>();
		
		// Only active objects are scanned. Each match is recorded and then deactivated, so both
		// groups start hidden.
		foreach (GameObject currentGameObject in GameObject.FindObjectsOfType(typeof(GameObject))) {
			if (currentGameObject.name == "Texture Item") {
				TextureItem.Add (currentGameObject);
				currentGameObject.SetActive (false);
			}
			if (currentGameObject.name == "TextureTab") {
				TextureTab.Add (currentGameObject);
				currentGameObject.SetActive (false);
			}
		}
	}
	
	
	/// <summary>
	/// Destroy takes effect at the end of the frame, so tabs rebuilt in the same call sit beside
	/// the old ones until then.
	/// </summary>
	public void ClearColorsTabsInt ()
	{
		foreach (GameObject currentGameObject in GameObject.FindObjectsOfType(typeof(GameObject))) {
			if (currentGameObject.name == "Tab(Clone)") {
				Destroy (currentGameObject);
			}
		} 
		
		foreach (var tx in TextureTab) {
			tx.SetActive (true);
		}
	}
	public void ClearColorsTabsExt ()
	{
		foreach (var tx in TextureItem) {
			tx.SetActive (false);
		}
		
		foreach (var tx in TextureTab) {
			tx.SetActive (false);
		}
		
		foreach (GameObject currentGameObject in GameObject.FindObjectsOfType(typeof(GameObject))) {
			if (currentGameObject.name == "Tab(Clone)") {
				Destroy (currentGameObject);
			}
		} 
	}
	
	
	/// <summary>
	/// CatType is bound to the ? parameter, and the query keeps one row per CatID, ordered by
	/// CatOrder. Example: setExt passes "2", so tabs come from categories with CatType 2 and the
	/// default tiles from InitGetColorsFromCategory's else branch. Any exception from the query,
	/// the UI lookups or tile building is printed and swallowed, and tabs made so far stay.
	/// </summary>
	void GetColorsByCategory (string CatType)
	{
		
		string table = "SELECT * FROM sqlite_master WHERE type = 'table' AND name = 'Colors'";
		try {
			string query = "SELECT * FROM ColorsCategories where CatType = ?  group by CatID order by CatOrder ";
			_CategoryData = dbManager.Query<ColorsCategories> (query, CatType);
			
			
			foreach (var item in _CategoryData) {
				GameObject myTab = Instantiate (tabsPrefab); 
				myTab.transform.SetParent (TabsHolder.transform, false);
				Debug.Log (_CategoryData.Count + "fad");
				
				myTab.transform.FindChild ("tab Name").gameObject.GetComponent < UnityEngine.UI.Text > ().text = item.CatName;
				// This is a per-iteration local, so each tab's listener loads its own category
				// rather than the last one.
				string mycat = item.CatID.ToString (); 
				myTab.GetComponent < UnityEngine.UI.Button > ().onClick.RemoveAllListeners ();
				myTab.GetComponent < UnityEngine.UI.Button > ().onClick.AddListener (() => {
					ClearColorTiles ();
					GetColorsFromCategory (mycat);
					
					
					// The tiles are already built, so clearing the list drops only the query
					// results, not the shown colours.
					_ColorsData.Clear ();
					
					// Every tab is reset to dark grey (71/255, about 0.28 per channel) with white
					// text before the clicked tab turns light grey with black text, so only the
					// clicked tab looks selected.
					foreach (Transform child in TabsHolder.transform) {
						if (child.gameObject.name == "Tab(Clone)") {
							child.gameObject.GetComponent < UnityEngine.UI.Image > ().color = new Color (71 / 255f, 71 / 255f, 71 / 255f);
							child.gameObject.transform.FindChild ("tab Name").gameObject.GetComponent < UnityEngine.UI.Text > ().color = Color.white;
						}
					}
					
					myTab.GetComponent < UnityEngine.UI.Image > ().color = new Color (227 / 255f, 227 / 255f, 227 / 255f, 225 / 255f);
					myTab.transform.FindChild ("tab Name").gameObject.GetComponent < UnityEngine.UI.Text > ().color = Color.black;
				});
			}
			ClearColorTiles ();
			InitGetColorsFromCategory (CatType);  
		}
		catch (Exception e) {
			print ("error : " + e.Message);
			
		}
		
	} 
	
	
	/// <summary>
	/// Removes the colour tiles and hides the texture items in the colour menu.
	/// </summary>
	void ClearColorTiles ()
	{
		// Destroying children inside this loop works because Destroy is deferred to the end of the
		// frame.
		foreach (Transform child in ColorMenusHolder.transform) {
			if (child.name == "color item(Clone)") {
				Destroy (child.gameObject);
			}
			if (child.name == "Texture Item") {
				child.gameObject.SetActive (false);
			}
		}
	}
	
	void GetColorsFromCategory (string catId)
	{
		string query = "SELECT *  FROM Colors where  ColorCat = ? group by ColorCode ";
		_ColorsData = dbManager.Query<Colors> (query, catId);
		
		foreach (var item in _ColorsData) {
			GameObject mycolor = Instantiate (prefab);
			mycolor.transform.SetParent (ColorMenusHolder.transform, false);
			mycolor.transform.FindChild ("Color name").gameObject.GetComponent < UnityEngine.UI.Text > ().text = item.ColorName;
			mycolor.transform.FindChild ("Color Code").gameObject.GetComponent < UnityEngine.UI.Text > ().text = item.ColorCode;
			// Channels are stored as 0–255 strings and scaled to Unity's 0–1 range; for example
			// "255" gives 1.0 and "128" about 0.50. A value that is not a number makes float.Parse
			// throw.
			mycolor.GetComponent < RawImage > ().color = (new Color (float.Parse (item.r) / 255f, float.Parse (item.g) / 255f, float.Parse (item.b) / 255f, float.Parse ("2")));
		}
		
		Debug.Log (_ColorsData.Count);
	}
	
	void InitGetColorsFromCategory (string tp)
	{
		// Only "1" selects category 1 of type 1. Every other value, including "2", shows category
		// 3 of type 2.
		if (tp == "1") {
			string query = "SELECT *  FROM Colors where  ColorCat = '1' and ColorType = '1' group by ColorCode ";
			_ColorsData = dbManager.Query<Colors> (query);
		} else {
			string query = "SELECT *  FROM Colors where  ColorCat = '3' and ColorType = '2' group by ColorCode ";
			_ColorsData = dbManager.Query<Colors> (query);
		}
		
		foreach (var item in _ColorsData) {
			GameObject mycolor = Instantiate (prefab);
			mycolor.transform.SetParent (ColorMenusHolder.transform, false);
			mycolor.transform.FindChild ("Color name").gameObject.GetComponent < UnityEngine.UI.Text > ().text = item.ColorName;
			mycolor.transform.FindChild ("Color Code").gameObject.GetComponent < UnityEngine.UI.Text > ().text = item.ColorCode;
			mycolor.GetComponent < RawImage > ().color = (new Color (float.Parse (item.r) / 255f, float.Parse (item.g) / 255f, float.Parse (item.b) / 255f, float.Parse ("2")));
		}
	}
    
	/// <summary>
	/// Destroys every colour tile in the scene, not only those under ColorMenusHolder.
	/// </summary>
	public void TextureInt ()
	{
		foreach (var tx in TextureItem) {
			tx.SetActive (true);
		}
		
		foreach (GameObject currentGameObject in GameObject.FindObjectsOfType(typeof(GameObject))) {
			if (currentGameObject.name == "color item(Clone)") {
				Destroy (currentGameObject);
			}
		}
	}
	
	
	public void setInt ()
	{
		intOrExt = 1;
		ClearColorsTabsInt ();
		GetColorsByCategory (intOrExt.ToString ());
	}
	public void setExt ()
	{
		intOrExt = 2;
		ClearColorsTabsExt ();
		GetColorsByCategory (intOrExt.ToString ());
	}
    
	public void Updates ()
	{
	}
}
