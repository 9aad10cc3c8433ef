/*
 * On Awake, colors every child Text black when the RawImage tint's grayscale exceeds 0.5 (50 after
 * scaling) and white otherwise, keeping labels readable; every child needs a Text.
 */
using UnityEngine;

public class saveImageItem : MonoBehaviour {

    Color color;

    private void Awake()
    {
        color = GetComponent<UnityEngine.UI.RawImage>().color;
        float GrayValue = color.grayscale * 100;
        
        if (GrayValue > 50)
        {
            foreach (Transform child in this.transform)
            {
                child.GetComponent<UnityEngine.UI.Text>().color = Color.black;
            }
        }
        else
        {
            foreach (Transform child in this.transform)
            {
                child.GetComponent<UnityEngine.UI.Text>().color = Color.white;

            }
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
