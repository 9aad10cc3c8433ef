/*
 * When the device language is Arabic, switches SmartLocalization to ar and fills three menu labels
 * with right-to-left converted strings. It also stores loadUpdate unconverted. The same work runs
 * once in Awake and again every frame in Update.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class Localiztion : MonoBehaviour {
    /// <summary>
    /// Set in Awake to whichever instance woke last.
    /// </summary>
    public static Localiztion Instance;
    public Text colorAdvisor;
    public Text Downloads;
    public Text StoreLocator;
    public string loadUpdate;


    void Awake() {

        Instance = this;
        if (Application.systemLanguage == SystemLanguage.Arabic)
        {
            LanguageManager.Instance.ChangeLanguage("ar");
            // The labels are written only if the ar culture actually loaded; otherwise they keep
            // their existing text.
            if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "ar")
            {


                colorAdvisor.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("colorAdvisor"));
                Downloads.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("dwonloads"));
                StoreLocator.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("storeLocaor"));
                loadUpdate = LanguageManager.Instance.GetTextValue("loadUpdate");


            }
        }
        }

    /// <summary>
    /// Repeating the work every frame overwrites any other change to these labels while the
    /// language is Arabic.
    /// </summary>
    void Update() {
        if (Application.systemLanguage == SystemLanguage.Arabic)
        {
            LanguageManager.Instance.ChangeLanguage("ar");
            if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "ar")
            {


                colorAdvisor.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("colorAdvisor"));
                Downloads.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("dwonloads"));
                StoreLocator.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("storeLocaor"));
                loadUpdate = LanguageManager.Instance.GetTextValue("loadUpdate");


            }
        }
    }
}
