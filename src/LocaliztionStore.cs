/*
 * For an Arabic device language, loads the ar culture and fills the store-locator screen's labels,
 * including the map and navigation controls, with right-to-left converted strings. Awake does this
 * once and Update repeats it every frame, so changes to these labels from elsewhere are
 * overwritten while the language is Arabic. Unlike the download screen, no font sizes or
 * alignments are changed here.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class LocaliztionStore :MonoBehaviour {

    public Text HomeLink;
    public Text ColorAdviser;
    public Text Download;
    public Text StoreLocator;
    public Text StoreLocator2;
    public Text Satellite;
    public Text Terrain;
    public Text Gothere;
    public Text Maps;
    public Text Google;
    public Text Cancel;
    public Text Refresh;

    void Awake()
    {

        // On any other system language, nothing here is touched and the labels keep their scene
        // text.
        if (Application.systemLanguage == SystemLanguage.Arabic)
        {
            LanguageManager.Instance.ChangeLanguage("ar");
            // The writes happen only if switching to ar actually left the ar culture loaded.
            if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "ar")
            {


                HomeLink.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("HomeLink"));
                ColorAdviser.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("colorAdvisor"));
                Download.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Download"));
                StoreLocator.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("storeLocaor"));

                // StoreLocator2 is given the same key as StoreLocator, so both show identical
                // text.
                StoreLocator2.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("storeLocaor"));
                Satellite.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Satellite"));
                Terrain.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Terrain"));
                Gothere.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Gothere"));
                Maps.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Maps"));
                Google.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Google"));
                // Uses the lowercase cancel key, the same key the DrawLine dialogs use for their
                // cancel button.
                Cancel.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("cancel"));
                Refresh.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Refresh"));
            }
        }
    }

    /// <summary>
    /// Repeats Awake's work every frame, including a language change call, while the system
    /// language is Arabic.
    /// </summary>
    void Update()
    {
        if (Application.systemLanguage == SystemLanguage.Arabic)
        {
            LanguageManager.Instance.ChangeLanguage("ar");
            if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "ar")
            {


                HomeLink.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("HomeLink"));
                ColorAdviser.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("colorAdvisor"));
                Download.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Download"));
                StoreLocator.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("storeLocaor"));

                StoreLocator2.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("storeLocaor"));
                Satellite.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Satellite"));
                Terrain.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Terrain"));
                Gothere.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Gothere"));
                Maps.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Maps"));
                Google.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Google"));
                Cancel.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("cancel"));
                Refresh.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Refresh"));
            }
        }
    }
}
