/*
 * While this object is enabled, it shows the video tutorial and its button and hides the camera;
 * disabling it reverses that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class play : MonoBehaviour
{
    public GameObject vieoTut;
    public GameObject btn;
    public GameObject cam;

    void OnEnable()
    {

        StartCoroutine(myWaitForSeconds());
        vieoTut.SetActive(true);
        btn.SetActive(true);
        cam.SetActive(false);

    }

    void OnDisable()
    {
        btn.SetActive(false);
        cam.SetActive(true);
        vieoTut.SetActive(false);

    }


    // Use this for initialization
    void Start()
    {




    }

    // Update is called once per frame
    void Update()
    {

    }



    IEnumerator myWaitForSeconds()
    {
        // After 55 seconds it hides the tutorial and disables this object, which also runs
        // OnDisable and turns the camera back on.
        yield return new WaitForSeconds(55f);
        btn.SetActive(false);
        vieoTut.SetActive(false);
        gameObject.SetActive(false);
    }
  

}
