/*
 * Sets a swatch's text and icon contrast from the brightness of its RawImage colour, then hides or
 * shows the swatch each frame by its screen height. Start runs once, so the chosen label colours
 * stay fixed even if the swatch colour changes later. Update only toggles visibility: it disables
 * the RawImage and deactivates every child outside a vertical band. Children are hidden and
 * reactivated together.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckColor : MonoBehaviour {
    Color color;
    Vector2 pos;
	// Use this for initialization
	void Start () {
        color = this.GetComponent<RawImage>().color;
        // Grayscale in 0..1 is scaled to 0..100, so 0.6 gives 60, above 50, and the labels turn
        // black; exactly 50 falls to the else branch and gets white. Every child not named "Add"
        // needs a Text component, and "Add" needs an "Image" child with an Image.
        float lum = color.grayscale * 100;
        if (lum > 50)
        {
            foreach (Transform child in transform)
            {
                if (child.name != "Add")
                    child.GetComponent<Text>().color = Color.black;
                if (child.name == "Add")
                    child.transform.FindChild("Image").GetComponent<Image>().color = Color.black;

            }
        }
        else
        {
            foreach (Transform child in transform)
            {
                if (child.name != "Add")
                    child.GetComponent<Text>().color = Color.white;
                if (child.name == "Add")
                    child.transform.FindChild("Image").GetComponent<Image>().color = Color.white;
            }
        }
    }

    // Update is called once per frame
    void Update () {

        // Screen y outside the band from -100 to 1200 pixels hides the swatch, for example y 1250
        // or y -150.
        pos = Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
        if (pos.y > 1200)
        {
            this.gameObject.GetComponent<RawImage>().enabled = false;
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(false);
            }
        }
        else if (pos.y < -100)
        {
            this.gameObject.GetComponent<RawImage>().enabled = false;
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(false);
            }
        }
        else
        {
            this.gameObject.GetComponent<RawImage>().enabled = true;
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(true);
            }
        }
    }
}
