/*
 * Drives the opening choice between exterior and interior. Start publishes the static Instance and
 * starts a delayed reveal of the animated chooser. The chooser's buttons record the choice, tell
 * DataBase which set to use, play an "out" animation and swap to the next panel. Other handlers
 * animate that panel out, and one also closes its parent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ColorsManager : MonoBehaviour 
{

    public static ColorsManager Instance;
    DataBase mydb;
    public Color myColor;
    public Texture2D myTexture;
    public string myName;
    public bool Interior;

    public Animator anim;
    public GameObject next;
    List<ColorByCat> thisColors;
    void Start () 
	{
        // Instance is assigned in Start, so code reading it earlier gets null.
        Instance = this;
        myColor = Color.white;
		// Load DB
        mydb = new DataBase();
        // White with alpha 0.9 gives (1, 1, 1, 0.9).
        myColor.a = 0.9f;
        StartCoroutine(waitInit());
        thisColors = new List<ColorByCat>();
    }

    IEnumerator waitInit()
    {
        yield return new WaitForSeconds(0.2f);
        anim.gameObject.SetActive(true);
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.1f);
        anim.gameObject.SetActive(false);
        next.SetActive(true);
    }

    IEnumerator waitThenClose()
    {
        yield return new WaitForSeconds(0.2f);
        if (anim.gameObject.activeSelf)
        {
            anim.gameObject.SetActive(false);

        }
        if (next.activeSelf)
        {
            next.SetActive(false);
        }
        // Closes the whole container after 0.2 s, not just the two panels.
        next.transform.parent.gameObject.SetActive(false);
    }

    public void SetExterior()
    {
        Interior = false;
        anim.SetBool("out", true);
        StartCoroutine(wait());
        DataBase.Instance.setExt();
        // The choice persists in PlayerPrefs as "setDrumInt": 0 for exterior, 1 for interior.
        PlayerPrefs.SetInt("setDrumInt", 0);
    }
    public void SetInterior()
    {
        Interior = true;
        anim.SetBool("out", true);
        StartCoroutine(wait());
        DataBase.Instance.setInt();
        PlayerPrefs.SetInt("setDrumInt", 1);
    }

    public void samples()
    {
        next.GetComponent<Animator>().SetBool("out", true);
        MNP.ShowPreloader("Loading Samples", string.Empty);
    }

    public void SetCamAndGalleryOutAnim()
    {
        next.GetComponent<Animator>().SetBool("out", true);
        StartCoroutine(waitThenClose());
    }
        
}
