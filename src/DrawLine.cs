/*
 * Runs a customizer screen. Awake clears pending local notifications and may show a rate-app
 * prompt, counted through PlayerPrefs. Start finds scene objects by name or tag, fits the camera
 * to the UI canvas, hides tutorial overlays and lays out the colour panel for the screen's aspect
 * ratio. Navigation methods either load a scene directly or first open a localized warning dialog,
 * whose YES result loads the target scene. Other members toggle a preview by switching myPlane and
 * the raw image's alpha, tint the image grey from a slider value, and open a disclaimer the first
 * time myPlane is active.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using SmartLocalization;
using UnityEngine;

using System;
using System.IO.IsolatedStorage;

using System.Xml.Serialization;
using DateTime = System.DateTime;
using Random = System.Random;
using UnityEngine.SceneManagement;

public class DrawLine : MonoBehaviour
{

    public GameObject IosDownload;
    public GameObject AndroidDownload;
    public GameObject lastClicked;
    int UserDidRating;
    
    private GameObject VectorCanvasObject;
    private GameObject maskCanvas;
    public GameObject SingleGameObject;
    /// <summary>
    /// Y position of the UI canvas, captured on the first ResizeScreen call; zero means not yet
    /// captured. Once set, it serves as both the camera's Y and its orthographic size.
    /// </summary>
    private float oHeight;
    /// <summary>
    /// Replaced in Start with every active object tagged tut, so tutorialOff can deactivate them
    /// all.
    /// </summary>
    public List<GameObject> tuts;
    int tutorialCheck;

    /// <summary>
    /// Counts how many times Awake has run the rating check while the user has not rated. It
    /// persists under the ratePop key.
    /// </summary>
    private int ratePop;
    private bool disclaimerShown;


    void Awake()
    { SA.Pattern.Singleton<UM_NotificationController>.instance.CancelAllLocalNotifications();
      
       
      // Seeding the key with 0 on first launch makes the first run fall into the prompt branch
      // below.
      if (!PlayerPrefs.HasKey("ratePop"))
        {
            PlayerPrefs.SetInt("ratePop", 0);
        }

        ratePop = PlayerPrefs.GetInt("ratePop");
        // Once a RATED result has stored UserDidRating, this whole block is skipped and the
        // counter stops moving.
        if (!PlayerPrefs.HasKey("UserDidRating"))
        {

            // The prompt shows at counts 0, 3, 6, 9 and 12, which are the 1st, 4th, 7th, 10th and
            // 13th times this object wakes unrated. From count 13 on, no value matches, so it no
            // longer appears.
            if (ratePop == 0 || ratePop == 3 || ratePop == 6 || ratePop == 9 || ratePop == 12)
            {
                MobileNativeRateUs rateUsPopUp;

                rateUsPopUp = new MobileNativeRateUs(LanguageManager.Instance.GetTextValue("RateMyValdalorApp"), string.Empty, LanguageManager.Instance.GetTextValue("Rate"), LanguageManager.Instance.GetTextValue("Later"), LanguageManager.Instance.GetTextValue("cancel"));
				rateUsPopUp.SetAppleId("YOUR_APP_ID");
                rateUsPopUp.SetAndroidAppUrl("YOUR_APP_ID");


                rateUsPopUp.Start();
                rateUsPopUp.OnComplete += OnRatePopUpClose;

            }

            // The counter advances on every unrated wake, whether or not the prompt was shown this
            // time.
            PlayerPrefs.SetInt("ratePop", ratePop + 1);
        }
    }

    /// <summary>
    /// The order here matters. ColorMenu must be found before its Animator is read, thisCamera must
    /// be set before ResizeScreen uses it, and tuts must be filled before tutorialOff walks it.
    /// </summary>
    void Start()
    {
        // On platforms other than Android and iPhone, both download buttons stay visible.
        if ( Application.platform == RuntimePlatform.Android) {
            IosDownload.SetActive(false);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer )
        {
            AndroidDownload.SetActive(false);

        }
        tutorialCheck = PlayerPrefs.GetInt("tutorialOn");
        tuts = new List<GameObject>();
        // FindObjectsOfType returns only active objects. If none is named exactly this, ColorMenu
        // stays null and the GetComponent call below throws.
        foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
        {
            if (go.name == "Colors Menu from DB")
            {
                ColorMenu = go;
            }
        }
        animColorsMenu = ColorMenu.GetComponent<Animator>();
        animColorsMenu = ColorMenu.GetComponent<Animator>();
        thisCamera = Camera.main;
        ResizeScreen();
        foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
        {
            if (go.tag == "tut")
            {
                tuts.Add(go);
            }
        }
        // The disclaimer is found by name and hidden at once; disclaimerON shows it again later.
        foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
        {
            if (go.name == "disclaimer")
            {
                disclaimer = go;
                disclaimer.SetActive(false);
            }
        }
        tutorialOff();
        // At aspects of 1.5 or more, for example 16:9 at about 1.78, both branches do the same
        // thing. They lower status's bottom offset to -45.2, make myColors 50 units taller than
        // status, and hide the four single-colour objects. Narrower screens restore the other
        // offset, match status's height and show the four objects.
        if (Camera.main.aspect >= 1.7f)
        {
            status.offsetMin = new Vector2(status.offsetMin.x, -45.2f);

            myColors.sizeDelta = new Vector2(status.sizeDelta.x, status.sizeDelta.y + 50f);
            myColors.offsetMin = new Vector2(status.offsetMin.x, 0);


            // Only mySingleColor1's state is checked, and the other three follow it;
            // mySingleColor5 is not touched here.
            if (mySingleColor1.activeSelf)
            {
                mySingleColor1.SetActive(false);
                mySingleColor2.SetActive(false);
                mySingleColor3.SetActive(false);
                mySingleColor4.SetActive(false);
            }
        }
        else if (Camera.main.aspect >= 1.5f)
        {
            status.offsetMin = new Vector2(status.offsetMin.x, -45.2f);

            myColors.sizeDelta = new Vector2(status.sizeDelta.x, status.sizeDelta.y + 50f);
            myColors.offsetMin = new Vector2(status.offsetMin.x, 0);


            myColors.sizeDelta = new Vector2(status.sizeDelta.x,status.sizeDelta.y + 50f);
            myColors.offsetMin = new Vector2(status.offsetMin.x, 0);
            if (mySingleColor1.activeSelf)
            {
                mySingleColor1.SetActive(false);
                mySingleColor2.SetActive(false);
                mySingleColor3.SetActive(false);
                mySingleColor4.SetActive(false);
            }
           
        }
        else
        {
            status.offsetMin = new Vector2(status.offsetMin.x, 0.7598877f);
            myColors.sizeDelta = new Vector2(status.sizeDelta.x, status.sizeDelta.y);
            myColors.offsetMin = new Vector2(status.offsetMin.x, 0);
            if (!mySingleColor1.activeSelf)
            {
                mySingleColor1.SetActive(true);
                mySingleColor2.SetActive(true);
                mySingleColor3.SetActive(true);
                mySingleColor4.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Only RATED is stored. REMIND and DECLINED leave UserDidRating unset, so Awake keeps
    /// counting, and later matching counts prompt again.
    /// </summary>
    void OnRatePopUpClose(MNDialogResult result){
        switch (result)
        {
            case MNDialogResult.RATED:
                PlayerPrefs.SetInt("UserDidRating", 1);
                break;
            case MNDialogResult.REMIND:

                break;
            case MNDialogResult.DECLINED:

                break;


        }


    }


    public void ColorsMenuOff() {

        // Sets the Animator's integer parameter on to 2. Which state that reaches depends on the
        // controller's transitions.
        animColorsMenu.SetInteger("on",2);
    }
    /// <summary>
    /// Looks up the objects named UI and mask Canvas on each call, and does nothing if UI is
    /// missing. Otherwise the mask canvas copies UI's size, and the camera is centred on UI's x at
    /// z -200 and at the first-captured height, which also becomes its orthographic size.
    /// Orthographic size is half the visible height, so for a canvas at y 540 the camera sits at y
    /// 540 and shows 1080 units vertically.
    /// </summary>
    private void ResizeScreen()
    {
        VectorCanvasObject = GameObject.Find("UI");
        maskCanvas = GameObject.Find("mask Canvas");
        if (VectorCanvasObject) {
            // Capturing only once keeps the first height even after the camera or canvas moves.
            if (oHeight == 0) {
                oHeight = VectorCanvasObject.transform.position.y;
            }
            VectorCanvas = VectorCanvasObject.GetComponent<Canvas>();
            VectorCanvas2 = VectorCanvasObject.GetComponent<Canvas>();
            VectorCanvasObject.transform.position = new Vector3(VectorCanvasObject.transform.position.x, VectorCanvasObject.transform.position.y, VectorCanvasObject.transform.position.z);
            maskCanvas.GetComponent<RectTransform>().sizeDelta = VectorCanvasObject.GetComponent<RectTransform>().sizeDelta;
            thisCamera.transform.position = new Vector3(VectorCanvasObject.transform.position.x, oHeight, -200);
            thisCamera.orthographicSize = oHeight;
        }

    }

    public void disclaimerON() {
        disclaimer.SetActive(true);
    
    }



    /// <summary>
    /// YES loads Home2. NO or any other result leaves the current scene as it is; the other
    /// OnDialogClose handlers below follow the same pattern for their own scenes.
    /// </summary>
    void OnDialogCloseSamplesHome(MNDialogResult result) {
        //parsing result
        switch (result)
        {
            case MNDialogResult.YES:

               SceneManager.LoadScene("Home2");

                break;
            case MNDialogResult.NO:

                break;
        }
    }

    void OnDialogCloseSamplesDownloads(MNDialogResult result) {
        //parsing result
        switch (result)
        {
            case MNDialogResult.YES:

                SceneManager.LoadScene("Download");

                break;
            case MNDialogResult.NO:

                break;
        }
    }
    void OnDialogClosetutorial(MNDialogResult result)
    {
        //parsing result
        switch (result)
        {
            case MNDialogResult.YES:

                SceneManager.LoadScene("tutorial");

                break;
            case MNDialogResult.NO:

                break;
        }
    }

    void OnDialogCloseSamplesStoreLocator(MNDialogResult result) {
        //parsing result
        switch (result) {
            case MNDialogResult.YES:
                SceneManager.LoadScene("StoreLocator");

                break;
            case MNDialogResult.NO:

                break;
        }
    }

    void OnDialogCloseSamplesColorAdvisor(MNDialogResult result) {
        //parsing result
        switch (result) {
            case MNDialogResult.YES:
                SceneManager.LoadScene("RomeCustomizer");

                break;
            case MNDialogResult.NO:

                break;
        }
    }

    
    public GameObject KeepAlive;

    /// <summary>
    /// KeepAlive is marked to survive the scene change, so it is carried into the samples scene.
    /// </summary>
    public void loadLevelSamples()
    {
        DontDestroyOnLoad(KeepAlive);
        SceneManager.LoadScene("samples");
    }
    /// <summary>
    /// myPlane is destroyed along with this component rather than left behind.
    /// </summary>
    private void OnDestroy()
    {

        GameObject.Destroy(myPlane);

    }



    public GameObject loader;

    
    /// <summary>
    /// Opens the localized Warning/loseYourProgress confirm dialog and returns. The scene change
    /// happens only later, in OnDialogCloseSamplesHome, on a YES result.
    /// </summary>
    public void loadLevelHome() {
        MobileNativeDialog dialog = new MobileNativeDialog(LanguageManager.Instance.GetTextValue("Warning"), LanguageManager.Instance.GetTextValue("loseYourProgress"),
            LanguageManager.Instance.GetTextValue("Confierm"),
            LanguageManager.Instance.GetTextValue("cancel")  );
        dialog.OnComplete += OnDialogCloseSamplesHome;
    }
    public void loadLevelStoreLocator() {
        MobileNativeDialog dialog = new MobileNativeDialog(LanguageManager.Instance.GetTextValue("Warning"), LanguageManager.Instance.GetTextValue("loseYourProgress"),
            LanguageManager.Instance.GetTextValue("Confierm"),
            LanguageManager.Instance.GetTextValue("cancel"));
        dialog.OnComplete += OnDialogCloseSamplesStoreLocator;
    }
    public void loadLevelColorAdvisor() {
        MobileNativeDialog dialog = new MobileNativeDialog(LanguageManager.Instance.GetTextValue("Warning"), LanguageManager.Instance.GetTextValue("loseYourProgress"),
            LanguageManager.Instance.GetTextValue("Confierm"),
            LanguageManager.Instance.GetTextValue("cancel"));
        dialog.OnComplete += OnDialogCloseSamplesColorAdvisor;
    }

    /// <summary>
    /// Unlike loadLevelColorAdvisor, this loads RomeCustomizer directly with no confirmation.
    /// </summary>
    public void loadLevelColorAdvisorBack() {
        SceneManager.LoadScene("RomeCustomizer");
    }


    public void loadLevelDownloads() {
        MobileNativeDialog dialog = new MobileNativeDialog(LanguageManager.Instance.GetTextValue("Warning"), LanguageManager.Instance.GetTextValue("loseYourProgress"),
            LanguageManager.Instance.GetTextValue("Confierm"),
            LanguageManager.Instance.GetTextValue("cancel"));
        dialog.OnComplete += OnDialogCloseSamplesDownloads;
    }
    public void loadLeveltutorial()
    {
        MobileNativeDialog dialog = new MobileNativeDialog(LanguageManager.Instance.GetTextValue("Warning"), LanguageManager.Instance.GetTextValue("loseYourProgress"),
            LanguageManager.Instance.GetTextValue("Confierm"),
            LanguageManager.Instance.GetTextValue("cancel"));
        dialog.OnComplete += OnDialogClosetutorial;
    }
 public void openWebPage()
    {
        Application.OpenURL("http://www.valdalor.example/me/en/b2c/TermsandconditionsB2C.aspx");
    }

    public GameObject myPlane;

    public Camera thisCamera;
    Canvas VectorCanvas;
    Canvas VectorCanvas2;
    public RawImage rawImage;

    /// <summary>
    /// Hides myPlane and makes the raw image opaque. The colour is rebuilt from the material's
    /// colour, so any tint from LightSlide on rawImage.color is replaced.
    /// </summary>
    public void previewImageOn()
    {
        myPlane.SetActive(false);
        Color newColor = rawImage.material.color;
        newColor.a = 1f;
        rawImage.color = newColor;
    }
    /// <summary>
    /// Shows myPlane again and keeps the image's current colour at 40 percent opacity, so it
    /// appears partly see-through.
    /// </summary>
    public void previewImageOff()
    {
        myPlane.SetActive(true);
        Color newColor = rawImage.color;
        newColor.a = 0.4f;
        rawImage.color = newColor;
    }
    public GameObject UI;

    public void tutorialOff()
    {
        // Walks every collected tutorial object. The two blockers must be assigned in the
        // inspector, or the calls after the loop throw.
        for (int i = 0; i <= tuts.Count -1; i++) {

        tuts[i].SetActive(false);
        }
        blocker1.SetActive(false);
        blocker2.SetActive(false);
    } public void tutorialOn()
    {
    }


    /// <summary>
    /// Writes the same value into red, green and blue, giving a grey tint, while alpha is kept. For
    /// example, a slider value of 128 gives about 0.502 per channel, and 255 gives full white.
    /// </summary>
    public void LightSlide(float slidNum) {
        Color nCol = rawImage.color;
        nCol.r = slidNum / 255f;
        nCol.g = slidNum / 255f;
        nCol.b = slidNum / 255f;
        Debug.Log(nCol);
        rawImage.color = nCol;
        Debug.Log(slidNum);
    }
    /// <summary>
    /// Found by name in Start rather than assigned in the inspector, as are animColorsMenu and
    /// disclaimer.
    /// </summary>
    GameObject ColorMenu;
    Animator animColorsMenu;
    public GameObject colorInitAnim;
    public RectTransform status;
    public RectTransform myColors;
    public GameObject mySingleColor1;
    public GameObject mySingleColor2;
    public GameObject mySingleColor3;
    public GameObject mySingleColor4;
    public GameObject mySingleColor5;
    GameObject disclaimer;
    public GameObject removeTuts;
    public GameObject blocker1;
    public GameObject blocker2;
    /// <summary>
    /// The disclaimer opens once, on the first frame myPlane is active. disclaimerShown is never
    /// reset, so closing the disclaimer keeps it closed for the life of this object.
    /// </summary>
    void Update()
    {
        if (myPlane.activeSelf)
        {
            if (!disclaimerShown) {
                disclaimerON();
                disclaimerShown = true;
            }
        }
    }
}
