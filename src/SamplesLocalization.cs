/*
 * Localizes a samples screen into Arabic when the device's system language is Arabic. In Awake and
 * on every Update, it switches SmartLocalization to "ar". Once that culture is loaded, it fills
 * the labels with RTL-converted text using Eastern digits and stores four dialog strings in the
 * public string fields. On any other system language nothing changes, so the labels keep their
 * inspector text and the string fields keep their serialized values.
 */
using UnityEngine;
using UnityEngine.UI;
using RTLService;
using SA.Common.Animation;
public class SamplesLocalization : MonoBehaviour
{
    public Text ChangeToInt;
    public Text ChangeToExt;

    public Text MyColors;

    public string loseYourProgress;
    public string Warning;
    public string Confierm;
    public string cancel;
    public Text ok;
    public Text Back;


    public Text HomeLink;


    public Text ColorAdviser;
    public Text Download;
    public Text StoreLocator;

    void Awake()
    {

        // Checks the device's system language, not the language SmartLocalization currently has
        // loaded; that language is set from it here.
        if (Application.systemLanguage == SystemLanguage.Arabic)
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("ar");

            // Labels are rewritten only if the loaded culture's code is exactly "ar" after the
            // switch.
            if(SmartLocalization.LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "ar")
            {          

                    // RTL.Convert prepares each looked-up value for right-to-left display with
                    // Eastern digits, and only the converted text is assigned to the label.
                    ChangeToInt.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("ChangeToInt"), RTL.NumberFormat.Eastern);
                    ChangeToExt.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("ChangeToExt"), RTL.NumberFormat.Eastern);
                    MyColors.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("MyColors"), RTL.NumberFormat.Eastern);
                    // Setting both the size and the Best Fit maximum to 40 keeps this label at 40
                    // whether or not Best Fit is on.
                    MyColors.fontSize = 40;
                    MyColors.resizeTextMaxSize = 40;

                    // These four strings are stored without RTL.Convert, unlike the label texts,
                    // so whatever displays them receives the plain localized values.
                    loseYourProgress = SmartLocalization.LanguageManager.Instance.GetTextValue("loseYourProgress");
                    Warning = SmartLocalization.LanguageManager.Instance.GetTextValue("Warning");
                    Confierm = SmartLocalization.LanguageManager.Instance.GetTextValue("Confierm");
                    cancel = SmartLocalization.LanguageManager.Instance.GetTextValue("cancel");
                    Back.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("Back"), RTL.NumberFormat.Eastern);
                    HomeLink.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("HomeLink"), RTL.NumberFormat.Eastern);
                    ok.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("ok"), RTL.NumberFormat.Eastern);

                    ColorAdviser.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("colorAdvisor"), RTL.NumberFormat.Eastern);
                    Download.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("Download"), RTL.NumberFormat.Eastern);
                    // The lookup keys "colorAdvisor" and "storeLocaor" differ from the field
                    // names, and the localization data must use these exact spellings.
                    StoreLocator.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("storeLocaor"), RTL.NumberFormat.Eastern);

            }


        }

    }
	// Update is called once per frame
	void Update () {
        // Repeats all of Awake's work every frame while the system language is Arabic, so any
        // change made elsewhere to these labels or strings is overwritten on the next frame.
        if (Application.systemLanguage == SystemLanguage.Arabic)
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("ar");

            if (SmartLocalization.LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "ar")
            {

                ChangeToInt.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("ChangeToInt"), RTL.NumberFormat.Eastern);
                ChangeToExt.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("ChangeToExt"), RTL.NumberFormat.Eastern);
                MyColors.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("MyColors"), RTL.NumberFormat.Eastern);
                // Because this is reapplied every frame, another script cannot keep a different
                // size on MyColors while Arabic is active.
                MyColors.fontSize = 40;
                MyColors.resizeTextMaxSize = 40;

                loseYourProgress = SmartLocalization.LanguageManager.Instance.GetTextValue("loseYourProgress");
                Warning = SmartLocalization.LanguageManager.Instance.GetTextValue("Warning");
                Confierm = SmartLocalization.LanguageManager.Instance.GetTextValue("Confierm");
                cancel = SmartLocalization.LanguageManager.Instance.GetTextValue("cancel");
                Back.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("Back"), RTL.NumberFormat.Eastern);
                HomeLink.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("HomeLink"), RTL.NumberFormat.Eastern);
                ok.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("ok"), RTL.NumberFormat.Eastern);


                ColorAdviser.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("colorAdvisor"), RTL.NumberFormat.Eastern);
                Download.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("Download"), RTL.NumberFormat.Eastern);
                // As in Awake, any label field left unassigned in the inspector stops the
                // remaining assignments for that call.
                StoreLocator.text = RTL.Convert(SmartLocalization.LanguageManager.Instance.GetTextValue("storeLocaor"), RTL.NumberFormat.Eastern);

            }


        }


    }
}
