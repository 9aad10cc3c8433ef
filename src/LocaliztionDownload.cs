/*
 * For an Arabic device language, loads the ar culture and writes right-to-left converted strings
 * into this screen's labels. It also sets DownloadT's font sizing and right-aligns the Interior
 * and Exterior labels. Awake does this once and Update repeats it every frame, so the Arabic text
 * and layout are put back each frame.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class LocaliztionDownload : MonoBehaviour {
  
    public Text HomeLink;
    public Text ColorAdviser;
    public Text Download;
    public Text DownloadT;
    public Text StoreLocator;
    public Text Interior;
    public Text Exterior;


    void Awake()
    {

        // On any other system language, nothing here is touched and the labels keep their scene
        // text.
        if (Application.systemLanguage == SystemLanguage.Arabic)
        {
            LanguageManager.Instance.ChangeLanguage("ar");
            if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "ar")
            {


                HomeLink.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("HomeLink"));
                ColorAdviser.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("colorAdvisor"));
                Download.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Download"));
                // DownloadT shows the same key as Download. It also gets a base font size of 30
                // and, for best-fit resizing, a range of 25 to 45.
                DownloadT.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Download"));
                DownloadT.fontSize = 30;
                DownloadT.resizeTextMinSize = 25;
                DownloadT.resizeTextMaxSize = 45;
                StoreLocator.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("storeLocaor"));
                Interior.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("INTERIOR"));
                Exterior.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("EXTERIOR"));

                // Right alignment suits right-to-left text; only these two labels are realigned.
                Interior.alignment = TextAnchor.MiddleRight;
                Exterior.alignment = TextAnchor.MiddleRight;

            }
        }
    }

    /// <summary>
    /// Checks the system language again each frame and rewrites every label, font setting and
    /// alignment.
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
                DownloadT.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("Download"));
                DownloadT.fontSize = 30;
                DownloadT.resizeTextMinSize = 25;
                DownloadT.resizeTextMaxSize = 45;
                StoreLocator.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("storeLocaor"));
                Interior.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("INTERIOR"));
                Exterior.text = RTLService.RTL.Convert(LanguageManager.Instance.GetTextValue("EXTERIOR"));

                Interior.alignment = TextAnchor.MiddleRight;
                Exterior.alignment = TextAnchor.MiddleRight;

            }
        }
    }
}
