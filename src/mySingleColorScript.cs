/*
 * Drives one colour slot among sibling slots. A slot is empty when its RawImage is white with the
 * plus texture, and filled otherwise. Start caches this slot's Animator and the Animator of the
 * scene object named "Colors Menu from DB", and opens the slot at once if expand is already set.
 * Each frame, Update reads the slot's colour to choose black or white for its child labels and
 * icons, then shows or hides children according to expand and the empty state. Click opens this
 * slot and collapses any open sibling; addColor and removeColor lead into and out of that state.
 */
using UnityEngine;
using UnityEngine.UI;


public class mySingleColorScript : MonoBehaviour
{
    /// <summary>
    /// Static handle to the slot that last ran Start, addColor or removeColor; each of those calls
    /// overwrites it.
    /// </summary>
    public static mySingleColorScript Instance;
    /// <summary>
    /// True while the slot is open; Update bases child visibility on it and replays the Pressed
    /// clip every frame while it holds.
    /// </summary>
    public bool expand;
    private Animator anim;
    private Animator animColorsMenu;
    private GameObject colorMenu;
    public Texture plusTexture;
    private Color color;

    void Start()
    {

        Instance = this;
        anim = GetComponent<Animator>();

        foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
        {
            if (go.name == "Colors Menu from DB")
            {
                colorMenu = go;
            }
        }
        animColorsMenu = colorMenu.GetComponent<Animator>();



        if (Instance.expand)
        {

            Click();
        }

    }

    void Update()
    {
        color = GetComponent<RawImage>().color;
        // Unity's luminance scaled to 0..100: white gives 100 and so black children, while pure
        // red gives about 29.9 and so white children.
        float grayScale = color.grayscale * 100;

        if (grayScale > 50)
        {
            foreach (Transform child in transform)
            {
                // Every child other than RawImage, trash and tut must carry a Text component for
                // this lookup.
                if (child.name != "RawImage" && child.name != "trash" && child.name != "tut")
                    child.GetComponent<Text>().color = Color.black;
                if (child.name == "RawImage" || child.name == "trash")
                    child.GetComponent<Image>().color = Color.black;
            }
        }
        else
        {
            foreach (Transform child in transform)
            {
                if (child.name != "RawImage" && child.name != "trash" && child.name != "tut")
                    child.GetComponent<Text>().color = Color.white;
                if (child.name == "RawImage" || child.name == "trash")
                    child.GetComponent<Image>().color = Color.white;
            }
        }

        if (!expand)
        {
            if (GetComponent<RawImage>().color == Color.white && GetComponent<RawImage>().mainTexture == plusTexture)
            {
                foreach (Transform child in transform)
                {
                    if (child.name != "RawImage")
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                foreach (Transform child in transform)
                {
                    child.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            anim.Play("Pressed");

            if (GetComponent<RawImage>().color == Color.white && GetComponent<RawImage>().mainTexture == plusTexture)
            {
                foreach (Transform child in transform)
                {
                    if (child.name != "RawImage")
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                foreach (Transform child in transform)
                {
                    if (child.name != "RawImage")
                    {
                        child.gameObject.SetActive(true);
                    }
                    else
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }
        }
    }


    public void addColor()
    {
        Instance = this;

        // Only an empty slot opens the colours menu, by setting that Animator's on parameter to 1;
        // a filled slot just expands.
        if (GetComponent<RawImage>().color == Color.white && GetComponent<RawImage>().mainTexture == plusTexture)
        {
            animColorsMenu.SetInteger("on", 1);
        }
        Click();
    }

    public void removeColor()
    {
        Instance = this;

        // Restores the empty state that Update and addColor test for: a white tint with the plus
        // texture.
        GetComponent<RawImage>().color = Color.white;
        GetComponent<RawImage>().texture = Instance.plusTexture;
        expand = false;
        anim.Play("collaps");
    }

    public void Click()
    {
        foreach (Transform children in gameObject.transform.parent)
        {
            if (children.GetComponent<mySingleColorScript>().expand && children != transform)
            {
                children.GetComponent<mySingleColorScript>().expand = false;
                children.GetComponent<Animator>().Play("collaps");
            }
        }

        // Shows all children at once; the next Update trims them to match the empty or filled
        // state.
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(true);
        }
        anim.Play("Pressed");
        expand = true;
    }
}
