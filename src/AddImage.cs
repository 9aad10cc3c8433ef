/*
 * Drives a three-button menu: each frame it scales the buttons to fit the main camera's aspect
 * ratio, and Homein toggles an in/out animation on the first button. Each public Load method
 * starts a coroutine that plays the pressed button's clip first and the other two after short
 * waits. The scene loads only after the last wait, so the clips have time to start. The
 * colour-advisor route picks its scene from the stored tutOn flag.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AddImage : MonoBehaviour {


    public GameObject Button1;
    public GameObject Button2;
    public GameObject Button3;
    /// <summary>
    /// Remembers which Homein clip ran last: false means the next call plays homein, true means it
    /// plays homeOut.
    /// </summary>
    bool isrun;
	void Start () {

    }

    public void TakePicture()
    {
    }

    void Update() {

        // Aspect is width over height, so a 1920x1080 screen gives about 1.78 and takes this
        // branch, while a 4:3 screen gives 1.33 and falls to scale 1. The first two branches set
        // the same 1.3, so any aspect of 1.5 or more ends at 1.3. Because this runs every frame,
        // any other code that sets these scales is overwritten.
        if (Camera.main.aspect >= 1.7f)
        {
            Button1.transform.localScale = new Vector3(1.3f, 1.3f, Button1.transform.localScale.z);
            Button2.transform.localScale = new Vector3(1.3f, 1.3f, Button1.transform.localScale.z);
            Button3.transform.localScale = new Vector3(1.3f, 1.3f, Button1.transform.localScale.z);


        }
        else if (Camera.main.aspect >= 1.5f)
        {
            Button1.transform.localScale = new Vector3(1.3f, 1.3f, Button1.transform.localScale.z);
            Button2.transform.localScale = new Vector3(1.3f, 1.3f, Button1.transform.localScale.z);
            Button3.transform.localScale = new Vector3(1.3f, 1.3f, Button1.transform.localScale.z);


        } else {
         
            Button1.transform.localScale = new Vector3(1f, 1f, Button1.transform.localScale.z);
            Button2.transform.localScale = new Vector3(1f, 1f, Button1.transform.localScale.z);
            Button3.transform.localScale = new Vector3(1f, 1f, Button1.transform.localScale.z);
           
        }

    }
    public void Homein()
    {

        if (!isrun)
        {

            Button1.transform.GetComponent<Animation>().Play("homein");
            isrun = true;
        }
        else
        {

            Button1.transform.GetComponent<Animation>().Play("homeOut");
            isrun = false;
        }


    }

    IEnumerator myWaitForSeconds()
    {

        Button1.transform.GetComponent<Animation>().Play("colorPressed");
        
        yield return new WaitForSeconds(0.01f);
       
        Button2.transform.GetComponent<Animation>().Play("Download");
        yield return new WaitForSeconds(0.04f);
        Button3.transform.GetComponent<Animation>().Play("Store Locator");
        yield return new WaitForSeconds(0.3f);
        // PlayerPrefs.GetInt returns 0 for a missing key. So only a stored 1 goes straight to
        // RomeCustomizer, and a first run or any other value sends the user to the tutorial scene.
        if (PlayerPrefs.GetInt("tutOn") == 1)
        {
            SceneManager.LoadScene("RomeCustomizer");
        }
        else
        {
            SceneManager.LoadScene("tutorial");

        }
    }
    IEnumerator myWaitForSeconds2()
    {

        Button2.transform.GetComponent<Animation>().Play("Download");

        yield return new WaitForSeconds(0.01f);
  

        Button1.transform.GetComponent<Animation>().Play("colorPressed");
        yield return new WaitForSeconds(0.04f);
        Button3.transform.GetComponent<Animation>().Play("Store Locator");
        yield return new WaitForSeconds(0.3f);

        SceneManager.LoadScene("Download");
    }
    IEnumerator myWaitForSeconds3()
    {
        Button3.transform.GetComponent<Animation>().Play("Store Locator");
       
        yield return new WaitForSeconds(0.01f);
      
        Button2.transform.GetComponent<Animation>().Play("Download");
        yield return new WaitForSeconds(0.02f);

        Button1.transform.GetComponent<Animation>().Play("colorPressed");
        // This route waits a full second after the last clip before loading, much longer than the
        // 0.3 seconds the other two use.
        yield return new WaitForSeconds(1f);

        SceneManager.LoadScene("StoreLocator");
    }

    /// <summary>
    /// Each call starts a new coroutine. Calling it again before the scene loads runs a second
    /// sequence alongside the first.
    /// </summary>
    public void LoadLevelColorAdvisor()
    {
        StartCoroutine(myWaitForSeconds());

    }
    public void LoadLevelDownloads()
    {

        StartCoroutine(myWaitForSeconds2());
    }
    public void LoadLevelStoreLocator()
    {
        StartCoroutine(myWaitForSeconds3());
    }

}
