/*
 * Handles the end of the tutorial video with a native two-button dialog whose strings come from
 * SmartLocalization. StopVid sets the tutOn preference and opens the dialog two frames later. The
 * answer then loads either the RomeCustomizer scene or the tutorial scene. Update switches to
 * Arabic when the device language is Arabic and copies the localised strings into the four Text
 * fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using SmartLocalization;

public class playscript : MonoBehaviour {


    public UnityEngine.UI.Text Alert;
    public UnityEngine.UI.Text watch_again;
    public UnityEngine.UI.Text no;
    public UnityEngine.UI.Text watch_again_desc;

    string movPath = "tut.mp4";

    // Use this for initialization
    void Start () {
        PlayerPrefs.SetInt("tutOn", 1);
        
    }
	
    public void StopVid()
    {
        PlayerPrefs.SetInt("tutOn", 1);
        StartCoroutine(PlayStreamingVideo());
    }

    IEnumerator PlayStreamingVideo()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        MobileNativeDialog dialog = new MobileNativeDialog(SmartLocalization.LanguageManager.Instance.GetTextValue("Alert"), SmartLocalization.LanguageManager.Instance.GetTextValue("watch_again_desc"), SmartLocalization.LanguageManager.Instance.GetTextValue("no"), SmartLocalization.LanguageManager.Instance.GetTextValue("watch_again"));
        dialog.OnComplete += OnDialogCloseSamplesHome;
    }

    void OnDialogCloseSamplesHome(MNDialogResult result)
    {
        //parsing result
        switch (result)
        {
            case MNDialogResult.YES:
                SceneManager.LoadScene("RomeCustomizer");
                break;
            // A result other than YES or NO loads no scene, because the switch has no default.
            case MNDialogResult.NO:
                SceneManager.LoadScene("tutorial");
                break;
        }

    }

   


    
    // Update is called once per frame
    void Update () {
        // This runs every frame, so ChangeLanguage repeats each frame on an Arabic device; the
        // texts are filled only once the loaded culture reports code ar.
        if (Application.systemLanguage == SystemLanguage.Arabic)
        {
            SmartLocalization.LanguageManager.Instance.ChangeLanguage("ar");
            if (SmartLocalization.LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "ar")
            {
                Alert.text = SmartLocalization.LanguageManager.Instance.GetTextValue("Alert");
                watch_again.text = SmartLocalization.LanguageManager.Instance.GetTextValue("watch_again");
                no.text = SmartLocalization.LanguageManager.Instance.GetTextValue("no");
                watch_again_desc.text = SmartLocalization.LanguageManager.Instance.GetTextValue("watch_again_desc");

            }
        }
    }
}
