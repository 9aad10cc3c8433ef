/*
 * Drives the samples screen: on start it fits the layout to the screen's aspect ratio, gathers
 * scene objects by name or tag, and half a second later shows either the exterior or the interior
 * sample set according to the passData value on the object named "pass". SetExterior and
 * SetInterior swap the two sample sets and the texture tabs. The two screenshot coroutines copy up
 * to two surfaces named "Colorable" into the ColorsFinal cards, log each shown color to Parse,
 * capture the whole screen, then share the image or save it to the gallery and restore the hidden
 * UI.
 */
using System.Collections;
using System.Collections.Generic;
using Parse;
using SmartLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class sampleManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null for any caller that runs before this object's Start, and
    /// it points at the last copy started.
    /// </summary>
    public static sampleManager Instance;
    public bool Interior;
    private Vector2 mousePos;
    public RectTransform status;
    public RectTransform myColors;
    public GameObject lastClicked;
    public Text ColorName;
    public Text ColorCode;
    public GameObject mySingleColor1;
    public GameObject mySingleColor2;
    public GameObject mySingleColor3;
    public GameObject mySingleColor4;
    public GameObject mySingleColor5;
    public GameObject Pass;
    public GameObject lady;
    public GameObject drumColor;
    /// <summary>
    /// Filled by InitExterior with every active object tagged Exterior; SetExterior and SetInterior
    /// switch its members on and off.
    /// </summary>
    private List<GameObject> ExteriorsSamples;
    /// <summary>
    /// Filled by InitInterior with every active object tagged Interior, toggled opposite to the
    /// exterior list.
    /// </summary>
    private List<GameObject> InteriorsSamples;
    private GameObject ColorsController;
    public GameObject imageSrc;
    public GameObject FinalSave;
    public GameObject IosDownload;
    public GameObject AndroidDownload;

    /// <summary>
    /// Objects named "Texture Tab", found in Start; shown only in interior mode.
    /// </summary>
    List<GameObject> TextureTab = new List<GameObject>();
    /// <summary>
    /// Needs at least two entries, because the screenshot coroutines index cards 0 and 1 directly.
    /// </summary>
    public List<GameObject> ColorsFinal = new List<GameObject>();
    /// <summary>
    /// UI switched off during a capture so it stays out of the image, and switched back on
    /// afterwards.
    /// </summary>
    public List<GameObject> uiToHide = new List<GameObject>();

    /// <summary>
    /// Scratch list shared by both screenshot coroutines; each run fills it and clears it before
    /// reading the screen.
    /// </summary>
    List<GameObject> ColorsItems = new List<GameObject>();
    
    

    // Use this for initialization
    private void Start()
    {
        // Only one store button is left on a phone; on any other platform, such as the editor,
        // both stay active.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AndroidDownload.SetActive(false);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            IosDownload.SetActive(false);
        }
        
        ExteriorsSamples = new List<GameObject>();
        InteriorsSamples = new List<GameObject>();
        Instance = this;
        
        ResizeUI();
        
        MNP.HidePreloader();

        // FindObjectsOfType returns only active objects, so every name and tag search in Start
        // sees only what is active at that moment, and the order of the searches decides what each
        // one can still find.
        foreach (GameObject g in FindObjectsOfType(typeof(GameObject)))
        {
            if (g.name == "Texture Tab")
            {
                TextureTab.Add(g);
            }
        }

        foreach (GameObject g in FindObjectsOfType(typeof(GameObject)))
        {
            // If several objects are named "pass", the last one found wins; with none, Pass keeps
            // its Inspector value.
            if (g.name == "pass")
            {
                Pass = g;
            }
        }
        
        if (Pass != null)
        {
            // Value 2 marks exterior mode; any other value is handled as interior, here and in
            // wait.
            if (Pass.GetComponent<passData>().InteriorOrExterior == 2)
            {
                foreach (var item in ExteriorsSamples)
                {
                    item.SetActive(false);
                }
            }
            else
            {
                foreach (var item in InteriorsSamples)
                {
                    item.SetActive(false);
                }
                
            }
        }
        else
        {
            foreach (var item in InteriorsSamples)
            {
                item.SetActive(false);
            }
            
        }

        foreach (GameObject g in FindObjectsOfType(typeof(GameObject)))
        {
            if (g.name == "ColorsType")
            {
                // Switching it off and on again makes Unity run the object's OnDisable and
                // OnEnable handlers once more.
                ColorsController = g;
                ColorsController.SetActive(false);
                ColorsController.SetActive(true);
            }
        }

        
        // Both calls deactivate every object they collect, so after Start no tagged sample is
        // visible until wait shows one set.
        InitInterior(InteriorsSamples, Interior);
        InitExterior(ExteriorsSamples, Interior);

        // wait runs half a second later and picks which set becomes visible.
        StartCoroutine(wait());
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(.5f);
        // After the delay, passData decides the mode: 2 shows exterior and stores setDrumInt 0 in
        // PlayerPrefs, any other value shows interior and stores 1; Pass must be set by now or
        // this read throws.
        if (Pass.GetComponent<passData>().InteriorOrExterior == 2)
        {
            SetExterior();
            
            PlayerPrefs.SetInt("setDrumInt",0);
        }
        else
        {
            SetInterior();
            
            PlayerPrefs.SetInt("setDrumInt",1);
        }
    }

    private void Update()
    {
    }
    public void setToInterior()
    {
        
    }
    public void setToExterior()
    {
        
    }
    /// <summary>
    /// Appends every active object tagged Exterior to myList and hides it; a second call finds
    /// nothing new, because the first one hid everything it added.
    /// </summary>
    public void InitExterior(List<GameObject> myList, bool Interior)
    {
        foreach (GameObject g in FindObjectsOfType(typeof(GameObject)))
        {
            if (g.tag == "Exterior")
            {
                myList.Add(g);
                g.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same as InitExterior, for the Interior tag.
    /// </summary>
    public void InitInterior(List<GameObject> myList, bool Interior)
    {
        foreach (GameObject g in FindObjectsOfType(typeof(GameObject)))
        {
            if (g.tag == "Interior")
            {
                myList.Add(g);
                g.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Stores mode 2 in passData before toggling, so later readers of passData see exterior;
    /// texture tabs and interior samples are hidden, exterior samples shown.
    /// </summary>
    public void SetExterior()
    {
        Pass.GetComponent<passData>().InteriorOrExterior = 2;
        DataBase.Instance.setExt();

        foreach (GameObject i in TextureTab)
        {
            i.SetActive(false);
        }

        foreach (GameObject i in ExteriorsSamples)
        {
            i.SetActive(true);
            if (i.tag == "Colorable")
            {
            }
        }
        foreach (GameObject i in InteriorsSamples)
        {
            i.SetActive(false);
        }
    }

    /// <summary>
    /// Mirror of SetExterior: mode 1 is stored, texture tabs and interior samples are shown,
    /// exterior samples hidden.
    /// </summary>
    public void SetInterior()
    {
        Pass.GetComponent<passData>().InteriorOrExterior = 1;
        DataBase.Instance.setInt();

        foreach (GameObject i in TextureTab)
        {
            i.SetActive(true);
        }

        foreach (GameObject i in InteriorsSamples)
        {
            i.SetActive(true);
        }
        foreach (GameObject i in ExteriorsSamples)
        {
            i.SetActive(false);
        }
    }

    /// <summary>
    /// Three layouts by Camera.main.aspect, width over height: 1920x1080 gives about 1.78 and takes
    /// the first branch, 1280x800 gives 1.6 and takes the second, 1024x768 gives about 1.33 and
    /// falls to the last. Both wide branches move the status panel's bottom edge to -42.2, make
    /// myColors 30 units taller than status, hide the five single-color slots and enlarge grids and
    /// text; they differ only in the color code's maximum text size, 32 against 38.
    /// </summary>
    void ResizeUI()
    {
		if (Camera.main.aspect >= 1.7f)
        {
            
            status.offsetMin = new Vector2(status.offsetMin.x, -42.2f);
            myColors.sizeDelta = new Vector2(status.sizeDelta.x, status.sizeDelta.y + 30);
            myColors.offsetMin = new Vector2(status.offsetMin.x, 0);

            if (mySingleColor1.activeSelf)
            {
                mySingleColor1.SetActive(false);
                mySingleColor2.SetActive(false);
                mySingleColor3.SetActive(false);
                mySingleColor4.SetActive(false);
                mySingleColor5.SetActive(false);
            }

            foreach (GameObject g in FindObjectsOfType(typeof(GameObject)))
            {
                if (g.name == "container")
                    g.GetComponent<GridLayoutGroup>().cellSize = new Vector2(g.GetComponent<GridLayoutGroup>().cellSize.x + 150, g.GetComponent<GridLayoutGroup>().cellSize.y + 85);

                if (g.name == "color item")
                {
                    g.transform.FindChild("Color name").GetComponent<Text>().resizeTextMaxSize = 38;
                    g.transform.FindChild("Color Code").GetComponent<Text>().resizeTextMaxSize = 32;
                }
            }
		}
		else if (Camera.main.aspect >= 1.5f)
		{
            
			status.offsetMin = new Vector2(status.offsetMin.x, -42.2f);
			myColors.sizeDelta = new Vector2(status.sizeDelta.x, status.sizeDelta.y + 30);
			myColors.offsetMin = new Vector2(status.offsetMin.x, 0);

			if (mySingleColor1.activeSelf)
			{
				mySingleColor1.SetActive(false);
				mySingleColor2.SetActive(false);
				mySingleColor3.SetActive(false);
				mySingleColor4.SetActive(false);
				mySingleColor5.SetActive(false);
			}

			foreach (GameObject g in FindObjectsOfType(typeof(GameObject)))
			{
				if (g.name == "container")
					g.GetComponent<GridLayoutGroup>().cellSize = new Vector2(g.GetComponent<GridLayoutGroup>().cellSize.x + 150, g.GetComponent<GridLayoutGroup>().cellSize.y + 85);

				if (g.name == "color item")
				{
					g.transform.FindChild("Color name").GetComponent<Text>().resizeTextMaxSize = 38;
					g.transform.FindChild("Color Code").GetComponent<Text>().resizeTextMaxSize = 38;
				}
			}
		}
		else
		{
            status.offsetMin = new Vector2(status.offsetMin.x, 0);
            myColors.sizeDelta = new Vector2(status.sizeDelta.x, status.sizeDelta.y);
            myColors.offsetMin = new Vector2(status.offsetMin.x, 0);

            // The narrow layout brings the five slots back and sets text caps to 20 and 25; the
            // grid cell size is written back unchanged.
            if (!mySingleColor1.activeSelf)
            {
                mySingleColor1.SetActive(true);
                mySingleColor2.SetActive(true);
                mySingleColor3.SetActive(true);
                mySingleColor4.SetActive(true);
                mySingleColor5.SetActive(true);
            }

            foreach (GameObject g in FindObjectsOfType(typeof(GameObject)))
            {
                if (g.name == "container")
                    g.GetComponent<GridLayoutGroup>().cellSize = new Vector2(g.GetComponent<GridLayoutGroup>().cellSize.x, g.GetComponent<GridLayoutGroup>().cellSize.y);

                if (g.name == "color item")
                {
                    g.transform.FindChild("Color name").GetComponent<Text>().resizeTextMaxSize = 20;
                    g.transform.FindChild("Color Code").GetComponent<Text>().resizeTextMaxSize = 25;
                }
            }
        }
		
	}
    /// <summary>
    /// Each loader replaces the current scene by name; the name must be in the build's scene list.
    /// </summary>
    public void loadLevelHome()
    {
        SceneManager.LoadScene("Home2");
    }

    public void loadLevelSamples()
    {
        SceneManager.LoadScene("samples");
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

    /// <summary>
    /// Hides the UI, fills the result cards, waits a frame so they draw, reads the whole screen
    /// into a new texture, shows it in imageSrc and hands it to the native share sheet, then
    /// restores the UI. Each yield waits for end of frame, where ReadPixels sees the finished
    /// frame.
    /// </summary>
    private IEnumerator TakeScreenshot()  {
        MNP.ShowPreloader(string.Empty, LanguageManager.Instance.GetTextValue("loading"));
        yield return new WaitForEndOfFrame();
        foreach (var myUiStuff in uiToHide)
        {
            myUiStuff.SetActive(false);
        }
        // Surfaces are matched by the name "Colorable", not by tag, and only active ones are
        // found; with more than two, only the first two found reach the cards.
        foreach (GameObject g in FindObjectsOfType(typeof(GameObject)))
        {
            if (g.name == "Colorable")
            {
                ColorsItems.Add(g);
            }
        }
        lady.SetActive(false);
        drumColor.SetActive(false);
        // No surface showing yet (the sample set appears half a second after Start) hides both
        // cards; one pick fills only the first card and hides the second; any other count fills both.
        if (ColorsItems.Count == 0)
        {
            ColorsFinal[0].SetActive(false);
            ColorsFinal[1].SetActive(false);
        }
        else if (ColorsItems.Count == 1)
        {
            ColorsFinal[0].transform.FindChild("Color Name").gameObject.GetComponent<Text>().text = ColorsItems[0].GetComponent<SetMyColor>().ColorName;
            ColorsFinal[0].transform.FindChild("Color Code").gameObject.GetComponent<Text>().text = ColorsItems[0].GetComponent<SetMyColor>().ColorCode;

            Debug.Log(ColorsItems[0].GetComponent<SetMyColor>().ColorName);
            // A white tint means the surface shows a texture rather than a flat color, so the
            // texture is copied too; lady is then shown for a textured card and drumColor for a
            // plain one.
            if (ColorsItems[0].GetComponent<RawImage>().color == Color.white)
            {
                ColorsFinal[0].GetComponent<RawImage>().texture = ColorsItems[0].GetComponent<RawImage>().texture;
            }
            ColorsFinal[0].GetComponent<RawImage>().color = ColorsItems[0].GetComponent<RawImage>().color;
            ColorsFinal[0].SetActive(true);
            if (ColorsFinal[0].GetComponent<RawImage>().color == Color.white)
            {
                lady.SetActive(true);
            }
            else
            {
                drumColor.SetActive(true);
            }
            // One Parse record is sent for each color placed on a card.
            SaveToCloud(ColorsItems[0].GetComponent<SetMyColor>().ColorCode, ColorsItems[0].GetComponent<SetMyColor>().ColorName);
            ColorsFinal[1].SetActive(false);
        }
        else
        {
            // With two or more surfaces both cards are filled, and lady and drumColor can both end
            // up shown when one card is textured and the other plain.
            ColorsFinal[0].transform.FindChild("Color Name").gameObject.GetComponent<Text>().text = ColorsItems[0].GetComponent<SetMyColor>().ColorName;
            ColorsFinal[0].transform.FindChild("Color Code").gameObject.GetComponent<Text>().text = ColorsItems[0].GetComponent<SetMyColor>().ColorCode;
            if (ColorsItems[0].GetComponent<RawImage>().color == Color.white)
            {
                ColorsFinal[0].GetComponent<RawImage>().texture = ColorsItems[0].GetComponent<RawImage>().texture;
            }
            ColorsFinal[0].GetComponent<RawImage>().color = ColorsItems[0].GetComponent<RawImage>().color;
            ColorsFinal[0].SetActive(true);
            ColorsFinal[1].transform.FindChild("Color Name").gameObject.GetComponent<Text>().text = ColorsItems[1].GetComponent<SetMyColor>().ColorName;
            ColorsFinal[1].transform.FindChild("Color Code").gameObject.GetComponent<Text>().text = ColorsItems[1].GetComponent<SetMyColor>().ColorCode;
            SaveToCloud(ColorsItems[0].GetComponent<SetMyColor>().ColorCode, ColorsItems[0].GetComponent<SetMyColor>().ColorName);
            SaveToCloud(ColorsItems[1].GetComponent<SetMyColor>().ColorCode, ColorsItems[1].GetComponent<SetMyColor>().ColorName);
            if (ColorsItems[1].GetComponent<RawImage>().color == Color.white)
            {
                ColorsFinal[1].GetComponent<RawImage>().texture = ColorsItems[1].GetComponent<RawImage>().texture;
            }
            if (ColorsFinal[0].GetComponent<RawImage>().color == Color.white)
            {
                lady.SetActive(true);
            }
            else
            {
                drumColor.SetActive(true);
            }
            ColorsFinal[1].GetComponent<RawImage>().color = ColorsItems[1].GetComponent<RawImage>().color;
            ColorsFinal[1].SetActive(true);
            if (ColorsFinal[1].GetComponent<RawImage>().color == Color.white)
            {
                lady.SetActive(true);
            }
            else
            {
                drumColor.SetActive(true);
            }
        }

        FinalSave.SetActive(true);
        // Cleared now so the next capture starts from an empty list.
        ColorsItems.Clear();
        
        // Lets this frame finish drawing the cards and FinalSave before the pixels are read.
        yield return new WaitForEndOfFrame();

        // Take screenshot
        int width = Screen.width;
        int height = Screen.height;
        // Full-screen RGB24 texture without mipmaps; ReadPixels copies from the current render
        // target starting at the bottom-left corner.
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        // The previous texture in imageSrc is destroyed before being replaced, so repeated
        // captures do not keep old screen-sized textures alive.
        Destroy(imageSrc.GetComponent<RawImage>().texture);
        imageSrc.GetComponent<RawImage>().texture = tex;
        string Title = "My Valdalor";
        string Message = "Look what I did with valdalor app you can do it too";
        UM_ShareUtility.ShareMedia(Title, Message, tex);

        yield return new WaitForEndOfFrame();
        // After sharing, the hidden UI comes back, both cards drop their copied textures and card
        // 1 is made active again for the next run.
        foreach (var myUiStuff in uiToHide)
        {
            myUiStuff.SetActive(true);
        }

        FinalSave.SetActive(false);
        ColorsFinal[0].GetComponent<RawImage>().texture = null;
        ColorsFinal[1].GetComponent<RawImage>().texture = null;
        ColorsFinal[1].SetActive(true);
        MNP.HidePreloader();
    }

    /// <summary>
    /// Same sequence as TakeScreenshot with a saving caption; the capture goes to the device
    /// gallery instead of the share sheet, and a native message reports completion after the
    /// preloader closes.
    /// </summary>
    private IEnumerator TakeScreenshot2()
    {
        MNP.ShowPreloader(string.Empty, LanguageManager.Instance.GetTextValue("Saving"));
        yield return new WaitForEndOfFrame();
        foreach (var myUiStuff in uiToHide)
        {
            myUiStuff.SetActive(false);
        }
        foreach (GameObject g in FindObjectsOfType(typeof(GameObject)))
        {
            if (g.name == "Colorable")
            {
                ColorsItems.Add(g);
            }
        }
        lady.SetActive(false);
        drumColor.SetActive(false);
        if (ColorsItems.Count == 0)
        {
            ColorsFinal[0].SetActive(false);
            ColorsFinal[1].SetActive(false);
        }
        else if (ColorsItems.Count == 1)
        {
            ColorsFinal[0].transform.FindChild("Color Name").gameObject.GetComponent<Text>().text = ColorsItems[0].GetComponent<SetMyColor>().ColorName;
            ColorsFinal[0].transform.FindChild("Color Code").gameObject.GetComponent<Text>().text = ColorsItems[0].GetComponent<SetMyColor>().ColorCode;

            Debug.Log(ColorsItems[0].GetComponent<SetMyColor>().ColorName);
            if (ColorsItems[0].GetComponent<RawImage>().color == Color.white)
            {
                ColorsFinal[0].GetComponent<RawImage>().texture = ColorsItems[0].GetComponent<RawImage>().texture;
            }
            ColorsFinal[0].GetComponent<RawImage>().color = ColorsItems[0].GetComponent<RawImage>().color;
            ColorsFinal[0].SetActive(true);
            if (ColorsFinal[0].GetComponent<RawImage>().color == Color.white)
            {
                lady.SetActive(true);
            }
            else
            {
                drumColor.SetActive(true);
            }
            SaveToCloud(ColorsItems[0].GetComponent<SetMyColor>().ColorCode, ColorsItems[0].GetComponent<SetMyColor>().ColorName);
            ColorsFinal[1].SetActive(false);
        }
        else
        {
            ColorsFinal[0].transform.FindChild("Color Name").gameObject.GetComponent<Text>().text = ColorsItems[0].GetComponent<SetMyColor>().ColorName;
            ColorsFinal[0].transform.FindChild("Color Code").gameObject.GetComponent<Text>().text = ColorsItems[0].GetComponent<SetMyColor>().ColorCode;
            if (ColorsItems[0].GetComponent<RawImage>().color == Color.white)
            {
                ColorsFinal[0].GetComponent<RawImage>().texture = ColorsItems[0].GetComponent<RawImage>().texture;
            }
            ColorsFinal[0].GetComponent<RawImage>().color = ColorsItems[0].GetComponent<RawImage>().color;
            ColorsFinal[0].SetActive(true);
            ColorsFinal[1].transform.FindChild("Color Name").gameObject.GetComponent<Text>().text = ColorsItems[1].GetComponent<SetMyColor>().ColorName;
            ColorsFinal[1].transform.FindChild("Color Code").gameObject.GetComponent<Text>().text = ColorsItems[1].GetComponent<SetMyColor>().ColorCode;
            SaveToCloud(ColorsItems[0].GetComponent<SetMyColor>().ColorCode, ColorsItems[0].GetComponent<SetMyColor>().ColorName);
            SaveToCloud(ColorsItems[1].GetComponent<SetMyColor>().ColorCode, ColorsItems[1].GetComponent<SetMyColor>().ColorName);
            if (ColorsItems[1].GetComponent<RawImage>().color == Color.white)
            {
                ColorsFinal[1].GetComponent<RawImage>().texture = ColorsItems[1].GetComponent<RawImage>().texture;
            }
            if (ColorsFinal[0].GetComponent<RawImage>().color == Color.white)
            {
                lady.SetActive(true);
            }
            else
            {
                drumColor.SetActive(true);
            }
            ColorsFinal[1].GetComponent<RawImage>().color = ColorsItems[1].GetComponent<RawImage>().color;
            ColorsFinal[1].SetActive(true);
            if (ColorsFinal[1].GetComponent<RawImage>().color == Color.white)
            {
                lady.SetActive(true);
            }
            else
            {
                drumColor.SetActive(true);
            }
        }

        FinalSave.SetActive(true);
        ColorsItems.Clear();
        
        yield return new WaitForEndOfFrame();

        // Take screenshot
        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        Destroy(imageSrc.GetComponent<RawImage>().texture);
        imageSrc.GetComponent<RawImage>().texture = tex;
        SA.Pattern.Singleton<UM_Camera>.instance.SaveImageToGalalry(tex);

        yield return new WaitForEndOfFrame();
        foreach (var myUiStuff in uiToHide)
        {
            myUiStuff.SetActive(true);
        }

        FinalSave.SetActive(false);
        ColorsFinal[0].GetComponent<RawImage>().texture = null;
        ColorsFinal[1].GetComponent<RawImage>().texture = null;
        ColorsFinal[1].SetActive(true);
        MNP.HidePreloader();
        new MobileNativeMessage(string.Empty, LanguageManager.Instance.GetTextValue("SavingDone"));
    }

    /// <summary>
    /// Button entry points; each press starts a new coroutine, and two running at once would share
    /// ColorsItems.
    /// </summary>
    public void MyGetScreenshot()
    {
        StartCoroutine(TakeScreenshot());
    }
    public void MyGetScreenshot2()
    {
        StartCoroutine(TakeScreenshot2());
    }

    /// <summary>
    /// Sends only when the device reports carrier or local network reachability, so picks made
    /// offline are not stored or queued. SaveAsync is not awaited, and its result is not checked
    /// here.
    /// </summary>
    private void SaveToCloud(string ColorCode, string ColorName)
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            ParseObject colorsAnalysis = new ParseObject("ColorsAnalysis");
            colorsAnalysis["ColorCode"] = ColorCode;
            colorsAnalysis["ColorName"] = ColorName;
            colorsAnalysis["Section"] = "Sample";
            colorsAnalysis.SaveAsync();
        }
    }
}
