/*
 * Fills a fixed grid of UI colour swatches with one of two palettes, interior or exterior, and
 * then blanks a few trailing swatches depending on the screen aspect ratio. On enable it finds the
 * scene objects named "pass" and "Colorstype" and reads the interior/exterior choice from the pass
 * object's passData component. Each palette setter writes tint, texture, name, code and tag into
 * the first fourteen entries of myColorsList. It then records the choice in PlayerPrefs and
 * passData, and calls OverwriteColors. That final pass blanks the last swatches under every object
 * named "colors", so the screen's width decides how many trailing cells end up empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CameraShot;

/// <summary>
/// Exposes its most recently enabled instance through a static field so other scripts can call the
/// palette setters without a scene search.
/// </summary>
public class ColorsType : MonoBehaviour {
	/// <summary>
	/// Reassigned in every OnEnable, so when several instances exist the last one enabled wins.
	/// </summary>
	public static ColorsType Instance;
	/// <summary>
	/// 1 means interior and 2 means exterior, as written by the two setters. SetSamplesInit treats
	/// any value other than 1, including the default 0, as exterior.
	/// </summary>
	public int intOrExt;
	/// <summary>
	/// Assigned from the name scan in OnEnable. If no object is called "Colorstype" it keeps its
	/// previous or inspector value.
	/// </summary>
	public GameObject Loaded;
	public GameObject Pass;
	/// <summary>
	/// Default texture for every plain-colour swatch. The RawImage tint supplies the visible colour
	/// on top of it.
	/// </summary>
	public Texture2D oldTexture;
	/// <summary>
	/// Texture2 and Texture3 are placed on swatches 3 and 4 of the interior palette, but only in
	/// the "samples" scene.
	/// </summary>
	public Texture2D Texture1,Texture2,Texture3;

	/// <summary>
	/// Runs each time the component is enabled, not once, so the scene scan and palette setup
	/// repeat on every re-enable.
	/// </summary>
	void OnEnable () {
		Instance = this;

		// FindObjectsOfType returns only active objects, so an inactive "pass" object leaves Pass
		// null. When names repeat, the last match in the iteration wins.
		foreach(GameObject obj in FindObjectsOfType(typeof(GameObject))){
			if(obj.name == "Colorstype"){Loaded = obj;}
			if(obj.name == "pass"){Pass = obj;}
		}

		// Pass is expected to carry a passData component. Its InteriorOrExterior value chooses the
		// palette, and 1 selects interior while any other value selects exterior.
		if(Pass != null){
		intOrExt = Pass.GetComponent<passData>().InteriorOrExterior;
		if(intOrExt == 1){SetColorsTypeToInterior();}else{SetColorsTypeToExterior();}
		}else{
		// Without a pass object the interior palette is the default.
		SetColorsTypeToInterior();
		}
	}

	/// <summary>
	/// Reapplies whichever palette intOrExt currently records. Both setters also reset intOrExt to
	/// 1 or 2, so repeated calls give the same result.
	/// </summary>
	public void SetSamplesInit(){
		if(intOrExt == 1){SetColorsTypeToInterior();}else{SetColorsTypeToExterior();}	
	}

	/// <summary>
	/// Reads only the first six characters as two-digit hex pairs for red, green and blue. Any
	/// further characters are ignored, so "FFFFFFFF" gives r=g=b=255. A string shorter than six
	/// characters makes Substring throw, and a non-hex pair makes byte.Parse throw.
	/// </summary>
	Color HexToColor(string hex)
	{
		byte r = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);	
		// Alpha is always 255, so swatches are never transparent whatever the input string holds.
		return new Color32(r,g,b, 255);
	}

	/// <summary>
	/// Must hold at least fourteen entries (indices 0 to 13). Each entry needs a RawImage and
	/// children named exactly "Color Name" and "Color code" that carry Text components, otherwise
	/// the setters fail on a null reference.
	/// </summary>
	public List<GameObject> myColorsList;
	public List<GameObject> myColorsListOverwrite;
	/// <summary>
	/// Writes the interior palette into slots 0 to 13. Slots 3 to 5 depend on the loaded scene
	/// name, and the rest are fixed. Each slot gets a tint, a texture, a name label, a code label
	/// and a tag.
	/// </summary>
	public void SetColorsTypeToInterior(){
		// The stored flag is 1 for interior and 0 for exterior, while intOrExt uses 1 and 2, so
		// the two values are not interchangeable.
		PlayerPrefs.SetInt("setDrumInt",1);
		intOrExt = 1;
		// Keeps passData in step with this component, so a later OnEnable reads back the same
		// palette.
		if(Pass != null){Pass.GetComponent<passData>().InteriorOrExterior = 1;}

		myColorsList[0].GetComponent<RawImage>().color = HexToColor("9f7d6a");
		myColorsList[0].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[0].tag = "AddColor";
		myColorsList[0].transform.FindChild("Color Name").GetComponent<Text>().text = "Rustic Terracotta";
		myColorsList[0].transform.FindChild("Color code").GetComponent<Text>().text = "2771";

		myColorsList[1].GetComponent<RawImage>().color = HexToColor("aea191");
		myColorsList[1].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[1].transform.FindChild("Color Name").GetComponent<Text>().text = "Persian Khaki";
		myColorsList[1].transform.FindChild("Color code").GetComponent<Text>().text = "1623";
		myColorsList[1].tag = "AddColor";

		myColorsList[2].GetComponent<RawImage>().color = HexToColor("667078");
		myColorsList[2].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[2].transform.FindChild("Color Name").GetComponent<Text>().text = "Elegant Blue";
		myColorsList[2].transform.FindChild("Color code").GetComponent<Text>().text = "4638";
		myColorsList[2].tag = "AddColor";
		// In the "samples" scene, slots 3 and 4 show textures instead of flat colours. Slot 5 also
		// gets a different colour there.
		if(Application.loadedLevelName == "samples"){
			// A white tint leaves the texture's own colours unchanged, because RawImage multiplies
			// the tint into the texture.
			myColorsList[3].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			myColorsList[3].GetComponent<RawImage>().texture = Texture2;
			myColorsList[3].transform.FindChild("Color Name").GetComponent<Text>().text = "Cherry Rouge";
			myColorsList[3].transform.FindChild("Color code").GetComponent<Text>().text = "3338";
			// The "AddTexture" tag, versus "AddColor" on the other slots, marks this swatch as a
			// texture choice. Assigning a tag that is not defined in the project's tag list throws
			// at runtime.
			myColorsList[3].tag = "AddTexture";

			myColorsList[4].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			myColorsList[4].GetComponent<RawImage>().texture = Texture3;
			myColorsList[4].transform.FindChild("Color Name").GetComponent<Text>().text = "Thahabi";
			myColorsList[4].transform.FindChild("Color code").GetComponent<Text>().text = "10829";
			myColorsList[4].tag = "AddTexture";

			myColorsList[5].GetComponent<RawImage>().color = HexToColor("454a4d");
			myColorsList[5].GetComponent<RawImage>().texture = oldTexture;
			myColorsList[5].transform.FindChild("Color Name").GetComponent<Text>().text = "Sophisticated Blue";
			myColorsList[5].transform.FindChild("Color code").GetComponent<Text>().text = "4744";
			myColorsList[5].tag = "AddColor";
		}else{
			myColorsList[3].GetComponent<RawImage>().color = HexToColor("3b434e");
			myColorsList[3].GetComponent<RawImage>().texture = oldTexture;
			myColorsList[3].transform.FindChild("Color Name").GetComponent<Text>().text = "Deco Blue";
			myColorsList[3].transform.FindChild("Color code").GetComponent<Text>().text = "4477";
			myColorsList[3].tag = "AddColor";

			myColorsList[4].GetComponent<RawImage>().color = HexToColor("cfc5b4");
			myColorsList[4].GetComponent<RawImage>().texture = oldTexture;
			myColorsList[4].transform.FindChild("Color Name").GetComponent<Text>().text = "Sand";
			myColorsList[4].transform.FindChild("Color code").GetComponent<Text>().text = "1140";
			myColorsList[4].tag = "AddColor";

			myColorsList[5].GetComponent<RawImage>().color = HexToColor("8a8774");
			myColorsList[5].GetComponent<RawImage>().texture = oldTexture;
			myColorsList[5].transform.FindChild("Color Name").GetComponent<Text>().text = "Green Leaf";
			myColorsList[5].transform.FindChild("Color code").GetComponent<Text>().text = "8469";
			myColorsList[5].tag = "AddColor";
		}
		myColorsList[6].GetComponent<RawImage>().color = HexToColor("9caab2");
		myColorsList[6].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[6].transform.FindChild("Color Name").GetComponent<Text>().text = "Pilaster Blue";
		myColorsList[6].transform.FindChild("Color code").GetComponent<Text>().text = "4017";
		myColorsList[6].tag = "AddColor";

		myColorsList[7].GetComponent<RawImage>().color = HexToColor("f2f1e8");
		myColorsList[7].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[7].transform.FindChild("Color Name").GetComponent<Text>().text = "Skylight";
		myColorsList[7].transform.FindChild("Color code").GetComponent<Text>().text = "1624";
		myColorsList[7].tag = "AddColor";

		myColorsList[8].GetComponent<RawImage>().color = HexToColor("b19c80");
		myColorsList[8].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[8].transform.FindChild("Color Name").GetComponent<Text>().text = "Cashmere";
		myColorsList[8].transform.FindChild("Color code").GetComponent<Text>().text = "10683";
		myColorsList[8].tag = "AddColor";

		myColorsList[9].GetComponent<RawImage>().color = HexToColor("d6cfbf");
		myColorsList[9].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[9].transform.FindChild("Color Name").GetComponent<Text>().text = "Space";
		myColorsList[9].transform.FindChild("Color code").GetComponent<Text>().text = "10678";
		myColorsList[9].tag = "AddColor";

		myColorsList[10].GetComponent<RawImage>().color = HexToColor("68665c");
		myColorsList[10].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[10].transform.FindChild("Color Name").GetComponent<Text>().text = "Green Marble";
		myColorsList[10].transform.FindChild("Color code").GetComponent<Text>().text = "8422";
		myColorsList[10].tag = "AddColor";

		myColorsList[11].GetComponent<RawImage>().color = HexToColor("cecbc0");
		myColorsList[11].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[11].transform.FindChild("Color Name").GetComponent<Text>().text = "Smooth White";
		myColorsList[11].transform.FindChild("Color code").GetComponent<Text>().text = "8470";
		myColorsList[11].tag = "AddColor";

		myColorsList[12].GetComponent<RawImage>().color = HexToColor("ab8073");
		myColorsList[12].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[12].transform.FindChild("Color Name").GetComponent<Text>().text = "Warm Blush";
		myColorsList[12].transform.FindChild("Color code").GetComponent<Text>().text = "2856";
		myColorsList[12].tag = "AddColor";

		// The last slot is reset to white with both labels cleared, so it shows as an empty
		// swatch.
		myColorsList[13].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
		myColorsList[13].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[13].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
		myColorsList[13].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
		myColorsList[13].tag = "AddColor";
		// Called last, so the blanking it does overrides any palette values written above to the
		// same swatch objects.
		OverwriteColors();
	}


	/// <summary>
	/// Writes the exterior palette into the same fourteen slots with fixed values. No branch
	/// depends on the scene here, and every slot uses oldTexture with the "AddColor" tag.
	/// </summary>
	public void SetColorsTypeToExterior(){
		// Stores 0 for exterior while intOrExt becomes 2, so code reading the PlayerPrefs key must
		// test for 0, not 2.
		PlayerPrefs.SetInt("setDrumInt",0);
		intOrExt = 2;
		if(Pass != null){Pass.GetComponent<passData>().InteriorOrExterior = 2;}

		// Eight-character strings are accepted because HexToColor reads only the first six
		// characters. Here F2, BF and 55 become the red, green and blue bytes.
		myColorsList[0].GetComponent<RawImage>().color = HexToColor("F2BF55FF");
		myColorsList[0].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[0].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
		myColorsList[0].transform.FindChild("Color code").GetComponent<Text>().text = "7068";
		myColorsList[0].tag = "AddColor";

		myColorsList[1].GetComponent<RawImage>().color = HexToColor("F4BE93FF");
		myColorsList[1].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[1].transform.FindChild("Color Name").GetComponent<Text>().text = "Deep Emerald";
		myColorsList[1].transform.FindChild("Color code").GetComponent<Text>().text = "6029";
		myColorsList[1].tag = "AddColor";

		myColorsList[2].GetComponent<RawImage>().color = HexToColor("EEDFC6FF");
		myColorsList[2].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[2].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
		myColorsList[2].transform.FindChild("Color code").GetComponent<Text>().text = "583";
		myColorsList[2].tag = "AddColor";

		myColorsList[3].GetComponent<RawImage>().color = HexToColor("574840FF");
		myColorsList[3].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[3].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
		myColorsList[3].transform.FindChild("Color code").GetComponent<Text>().text = "7061";
		myColorsList[3].tag = "AddColor";

		myColorsList[4].GetComponent<RawImage>().color = HexToColor("37566BFF");
		myColorsList[4].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[4].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
		myColorsList[4].transform.FindChild("Color code").GetComponent<Text>().text = "6033";
		myColorsList[4].tag = "AddColor";

		myColorsList[5].GetComponent<RawImage>().color = HexToColor("488B9BFF");
		myColorsList[5].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[5].transform.FindChild("Color Name").GetComponent<Text>().text = "Bright Coral";
		myColorsList[5].transform.FindChild("Color code").GetComponent<Text>().text = "2785";
		myColorsList[5].tag = "AddColor";

		myColorsList[6].GetComponent<RawImage>().color = HexToColor("DCE8E6FF");
		myColorsList[6].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[6].transform.FindChild("Color Name").GetComponent<Text>().text = "Shadow purple";
		myColorsList[6].transform.FindChild("Color code").GetComponent<Text>().text = "3047";
		myColorsList[6].tag = "AddColor";

		myColorsList[7].GetComponent<RawImage>().color = HexToColor("F2F0CFFF");
		myColorsList[7].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[7].transform.FindChild("Color Name").GetComponent<Text>().text = "Bright spring";
		myColorsList[7].transform.FindChild("Color code").GetComponent<Text>().text = "8065";
		myColorsList[7].tag = "AddColor";

		myColorsList[8].GetComponent<RawImage>().color = HexToColor("F9E0C6FF");
		myColorsList[8].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[8].transform.FindChild("Color Name").GetComponent<Text>().text = "Day break";
		myColorsList[8].transform.FindChild("Color code").GetComponent<Text>().text = "1194";
		myColorsList[8].tag = "AddColor";

		myColorsList[9].GetComponent<RawImage>().color = HexToColor("EEC88CFF");
		myColorsList[9].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[9].transform.FindChild("Color Name").GetComponent<Text>().text = "Petals";
		myColorsList[9].transform.FindChild("Color code").GetComponent<Text>().text = "1156";
		myColorsList[9].tag = "AddColor";

		myColorsList[10].GetComponent<RawImage>().color = HexToColor("9F6E8FFF");
		myColorsList[10].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[10].transform.FindChild("Color Name").GetComponent<Text>().text = "-";
		myColorsList[10].transform.FindChild("Color code").GetComponent<Text>().text = "2093";
		myColorsList[10].tag = "AddColor";

		myColorsList[11].GetComponent<RawImage>().color = HexToColor("6A89A0FF");
		myColorsList[11].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[11].transform.FindChild("Color Name").GetComponent<Text>().text = "-";
		myColorsList[11].transform.FindChild("Color code").GetComponent<Text>().text = "4241";
		myColorsList[11].tag = "AddColor";

		myColorsList[12].GetComponent<RawImage>().color = HexToColor("488B9BFF");
		myColorsList[12].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[12].transform.FindChild("Color Name").GetComponent<Text>().text = "-";
		myColorsList[12].transform.FindChild("Color code").GetComponent<Text>().text = "583";
		myColorsList[12].tag = "AddColor";

		myColorsList[13].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
		myColorsList[13].GetComponent<RawImage>().texture = oldTexture;
		myColorsList[13].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
		myColorsList[13].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
		myColorsList[13].tag = "AddColor";
		OverwriteColors();
	}

	/// <summary>
	/// Collects the direct children of every active object named "colors", in hierarchy order. It
	/// then resets a number of the last children to a blank white swatch, and the count depends on
	/// Camera.main.aspect.
	/// </summary>
	void OverwriteColors(){
		List<GameObject> list = new List<GameObject>();
		// When several objects are named "colors", their children are appended one after another,
		// so the indices counted from the end refer to the last such object found.
		foreach(GameObject obj in FindObjectsOfType(typeof(GameObject))){
			if(obj.name == "colors"){foreach(Transform childTransform in obj.transform){list.Add(childTransform.gameObject);}}
		}

		// The aspect is width over height. A 16:9 screen (about 1.78) takes this branch and blanks
		// the last seven children, so the list must have at least seven entries. Camera.main must
		// exist, or this line throws.
		if(Camera.main.aspect >= 1.7){
			list[list.Count - 7].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 7].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 7].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 7].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 7].tag = "AddColor";

			list[list.Count - 6].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 6].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 6].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 6].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 6].tag = "AddColor";
		
			list[list.Count - 5].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 5].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 5].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 5].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 5].tag = "AddColor";

			list[list.Count - 4].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 4].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 4].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 4].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 4].tag = "AddColor";

			list[list.Count - 3].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 3].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 3].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 3].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 3].tag = "AddColor";

			list[list.Count - 2].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 2].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 2].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 2].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 2].tag = "AddColor";

			list[list.Count - 1].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 1].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 1].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 1].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 1].tag = "AddColor";
		}else if(Camera.main.aspect >= 1.5){
			list[list.Count - 7].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 7].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 7].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 7].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 7].tag = "AddColor";

			list[list.Count - 6].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 6].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 6].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 6].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 6].tag = "AddColor";
		
			list[list.Count - 5].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 5].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 5].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 5].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 5].tag = "AddColor";

			list[list.Count - 4].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 4].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 4].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 4].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 4].tag = "AddColor";

			list[list.Count - 3].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 3].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 3].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 3].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 3].tag = "AddColor";

			list[list.Count - 2].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 2].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 2].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 2].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 2].tag = "AddColor";

			list[list.Count - 1].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 1].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 1].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 1].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 1].tag = "AddColor";
		}else{
			list[list.Count - 3].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 3].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 3].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 3].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 3].tag = "AddColor";

			list[list.Count - 2].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 2].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 2].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 2].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 2].tag = "AddColor";

			list[list.Count - 1].GetComponent<RawImage>().color = HexToColor("FFFFFFFF");
			list[list.Count - 1].GetComponent<RawImage>().texture = oldTexture;
			list[list.Count - 1].transform.FindChild("Color Name").GetComponent<Text>().text = string.Empty;
			list[list.Count - 1].transform.FindChild("Color code").GetComponent<Text>().text = string.Empty;
			list[list.Count - 1].tag = "AddColor";
		}
	}

	/// <summary>
	/// Empty, so all setup happens in OnEnable.
	/// </summary>
	void Awake(){
	}
}
