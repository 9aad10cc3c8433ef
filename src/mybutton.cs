/*
 * Two handlers switch a button between light grey with black text and black with white text; each
 * needs a child named Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class mybutton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    
    public void Button()
    {
        GetComponent<Image>().color = new Color(222.0f/255.0f, 222.0f/255.0f, 222.0f/255.0f);
        transform.FindChild("Text").GetComponent<Text>().color = Color.black;
    }

    public void Button2()
    {
        GetComponent<Image>().color = Color.black;
        transform.FindChild("Text").GetComponent<Text>().color = Color.white;
    }


    // Update is called once per frame
    void Update()
    {

    }
}
