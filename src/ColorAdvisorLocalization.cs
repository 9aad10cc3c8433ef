/*
 * Replaces the scene's UI labels with Arabic values when the device's system language is Arabic
 * and the "ar" culture actually loaded. Each label is fetched by key from LanguageManager and
 * passed through RTL.Convert before it is assigned, and two text blocks are switched to right
 * alignment. Four dialog strings are kept as plain fields instead. Awake applies all of this once,
 * and Update repeats the same steps every frame. For any other system language neither method
 * touches anything, so the labels keep whatever the scene holds.
 */
using UnityEngine;
using SmartLocalization;
using RTLService;
using UnityEngine.UI;
public class ColorAdvisorLocalization : MonoBehaviour {
    /// <summary>
    /// Labels assigned in the Inspector; each one must be set, because the Arabic branch writes to
    /// all of them without null checks.
    /// </summary>
    public Text SelectExerior;
    public Text SelectInterior;
    public Text SelectCamera;
    public Text SelectGallery;
    public Text SelectSample;
    public Text Reset;
    public Text MyColors;
    public Text TermsAndConditions;
    public Text Disclaimer;
    public Text loading;

    /// <summary>
    /// Dialog strings stored raw from GetTextValue, with no RTL.Convert, for other code to read.
    /// Outside Arabic they keep their Inspector values.
    /// </summary>
    public string loseYourProgress;
    public string Warning;
    public string Confierm;
    public string cancel;
    public Text ok;
    public Text Back;
    public Text Back2;
    public Text HomeLink;
    public Text ColorAdviser;
    public Text Download;
    public Text StoreLocator;
    public Text About;
    public Text tut;
    public Font MyFont;
    /// <summary>
    /// Runs before any Start, so the Arabic labels are already in place when other scripts start.
    /// </summary>
    void Awake()
    {
        // Only the device setting decides; there is no user choice of language here.
        if (Application.systemLanguage == SystemLanguage.Arabic)
        {
            LanguageManager.Instance.ChangeLanguage("ar");
            // Guards against a failed switch. If the "ar" culture did not load, the labels stay
            // untouched rather than being filled with whatever GetTextValue returns.
            if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "ar")
            {
                // Right alignment suits right-to-left reading for these two text blocks.
                Disclaimer.alignment = TextAnchor.MiddleRight;
                TermsAndConditions.alignment = TextAnchor.MiddleRight;
                // Key strings must match the language file entries exactly as written, including
                // "Gallery", "colorAdvisor" and "storeLocaor".
                SelectExerior.text = RTL.Convert(LanguageManager.Instance.GetTextValue("EXTERIOR"), RTL.NumberFormat.VisuallyCorrect, false);
                SelectInterior.text = RTL.Convert(LanguageManager.Instance.GetTextValue("INTERIOR"), RTL.NumberFormat.VisuallyCorrect, false);
                SelectCamera.text = RTL.Convert(LanguageManager.Instance.GetTextValue("CAMERA"), RTL.NumberFormat.VisuallyCorrect, false);
                SelectGallery.text = RTL.Convert(LanguageManager.Instance.GetTextValue("Gallery"), RTL.NumberFormat.VisuallyCorrect, false);
                SelectSample.text = RTL.Convert(LanguageManager.Instance.GetTextValue("SAMPLE"), RTL.NumberFormat.VisuallyCorrect, false);
                Reset.text = RTL.Convert(LanguageManager.Instance.GetTextValue("Reset"), RTL.NumberFormat.VisuallyCorrect, false);
                MyColors.text = RTL.Convert(LanguageManager.Instance.GetTextValue("MyColors"), RTL.NumberFormat.VisuallyCorrect, false);
                // The Arabic MyColors label is pinned to 40 points, with best-fit growth capped at
                // the same size.
                MyColors.fontSize = 40;
                MyColors.resizeTextMaxSize = 40;
                TermsAndConditions.text = RTL.Convert(LanguageManager.Instance.GetTextValue("TermsAndConditions"), RTL.NumberFormat.VisuallyCorrect, false);
                Disclaimer.text = RTL.Convert(LanguageManager.Instance.GetTextValue("Disclaimer"), RTL.NumberFormat.VisuallyCorrect, false);
                // These four lines skip RTL.Convert, unlike every Text assignment around them.
                loseYourProgress = LanguageManager.Instance.GetTextValue("loseYourProgress");
                Warning = LanguageManager.Instance.GetTextValue("Warning");
                Confierm = LanguageManager.Instance.GetTextValue("Confierm");
                cancel = LanguageManager.Instance.GetTextValue("cancel");
                ok.text = RTL.Convert(LanguageManager.Instance.GetTextValue("ok"), RTL.NumberFormat.VisuallyCorrect, false);
                Back.text = RTL.Convert(LanguageManager.Instance.GetTextValue("Back"), RTL.NumberFormat.VisuallyCorrect, false);
                // Back2 reuses the "Back" key with a smaller size of 35.
                Back2.text = RTL.Convert(LanguageManager.Instance.GetTextValue("Back"), RTL.NumberFormat.VisuallyCorrect, false);
                Back2.fontSize = 35;
                HomeLink.text = RTL.Convert(LanguageManager.Instance.GetTextValue("HomeLink"), RTL.NumberFormat.VisuallyCorrect, false);
                ColorAdviser.text = RTL.Convert(LanguageManager.Instance.GetTextValue("colorAdvisor"), RTL.NumberFormat.VisuallyCorrect, false);
                Download.text = RTL.Convert(LanguageManager.Instance.GetTextValue("Download"), RTL.NumberFormat.VisuallyCorrect, false);
                StoreLocator.text = RTL.Convert(LanguageManager.Instance.GetTextValue("storeLocaor"), RTL.NumberFormat.VisuallyCorrect, false);
                About.text = RTL.Convert(LanguageManager.Instance.GetTextValue("About"), RTL.NumberFormat.VisuallyCorrect, false);
                tut.text = RTL.Convert(LanguageManager.Instance.GetTextValue("tut"), RTL.NumberFormat.VisuallyCorrect, false);
                loading.text = RTL.Convert(LanguageManager.Instance.GetTextValue("loading"), RTL.NumberFormat.VisuallyCorrect, false);
            }
        }
    }
    /// <summary>
    /// Same work as Awake, repeated every frame: ChangeLanguage is called again and every label is
    /// rewritten. Any text another script writes to these fields is overwritten on the next frame
    /// while the system language is Arabic. A change to one block must be copied to the other.
    /// </summary>
    void Update()
    {
        // Each frame this calls ChangeLanguage before checking the loaded culture.
        if (Application.systemLanguage == SystemLanguage.Arabic)
        {
            LanguageManager.Instance.ChangeLanguage("ar");
            if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "ar")
            {

                Disclaimer.alignment = TextAnchor.MiddleRight;
                TermsAndConditions.alignment = TextAnchor.MiddleRight;
                SelectExerior.text = RTL.Convert(LanguageManager.Instance.GetTextValue("EXTERIOR"), RTL.NumberFormat.VisuallyCorrect, false);
                SelectInterior.text = RTL.Convert(LanguageManager.Instance.GetTextValue("INTERIOR"), RTL.NumberFormat.VisuallyCorrect, false);
                SelectCamera.text = RTL.Convert(LanguageManager.Instance.GetTextValue("CAMERA"), RTL.NumberFormat.VisuallyCorrect, false);
                SelectGallery.text = RTL.Convert(LanguageManager.Instance.GetTextValue("Gallery"), RTL.NumberFormat.VisuallyCorrect, false);
                SelectSample.text = RTL.Convert(LanguageManager.Instance.GetTextValue("SAMPLE"), RTL.NumberFormat.VisuallyCorrect, false);
                Reset.text = RTL.Convert(LanguageManager.Instance.GetTextValue("Reset"), RTL.NumberFormat.VisuallyCorrect, false);
                MyColors.text = RTL.Convert(LanguageManager.Instance.GetTextValue("MyColors"), RTL.NumberFormat.VisuallyCorrect, false);
                MyColors.fontSize = 40;
                MyColors.resizeTextMaxSize = 40;
                TermsAndConditions.text = RTL.Convert(LanguageManager.Instance.GetTextValue("TermsAndConditions"), RTL.NumberFormat.VisuallyCorrect, false);
                Disclaimer.text = RTL.Convert(LanguageManager.Instance.GetTextValue("Disclaimer"), RTL.NumberFormat.VisuallyCorrect, false);
                loseYourProgress = LanguageManager.Instance.GetTextValue("loseYourProgress");
                Warning = LanguageManager.Instance.GetTextValue("Warning");
                Confierm = LanguageManager.Instance.GetTextValue("Confierm");
                cancel = LanguageManager.Instance.GetTextValue("cancel");
                ok.text = RTL.Convert(LanguageManager.Instance.GetTextValue("ok"), RTL.NumberFormat.VisuallyCorrect, false);
                Back.text = RTL.Convert(LanguageManager.Instance.GetTextValue("Back"), RTL.NumberFormat.VisuallyCorrect, false);
                Back2.text = RTL.Convert(LanguageManager.Instance.GetTextValue("Back"), RTL.NumberFormat.VisuallyCorrect, false);
                Back2.fontSize = 35;
                HomeLink.text = RTL.Convert(LanguageManager.Instance.GetTextValue("HomeLink"), RTL.NumberFormat.VisuallyCorrect, false);
                ColorAdviser.text = RTL.Convert(LanguageManager.Instance.GetTextValue("colorAdvisor"), RTL.NumberFormat.VisuallyCorrect, false);
                Download.text = RTL.Convert(LanguageManager.Instance.GetTextValue("Download"), RTL.NumberFormat.VisuallyCorrect, false);
                StoreLocator.text = RTL.Convert(LanguageManager.Instance.GetTextValue("storeLocaor"), RTL.NumberFormat.VisuallyCorrect, false);
                About.text = RTL.Convert(LanguageManager.Instance.GetTextValue("About"), RTL.NumberFormat.VisuallyCorrect, false);
                tut.text = RTL.Convert(LanguageManager.Instance.GetTextValue("tut"), RTL.NumberFormat.VisuallyCorrect, false);
                loading.text = RTL.Convert(LanguageManager.Instance.GetTextValue("loading"), RTL.NumberFormat.VisuallyCorrect, false);
            }
        }
    }
}
