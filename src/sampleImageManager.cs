/*
 * Once at start, copies this object's RectTransform size, scale and local position onto both
 * backgrounds, so they cover it exactly when they share its parent.
 */
using UnityEngine;

public class sampleImageManager : MonoBehaviour {

    public GameObject background;
    public GameObject background2;

	// Use this for initialization
	void Start () {
        // sizeDelta equals the visible size only when the anchors are not stretched.
        background.GetComponent<RectTransform>().sizeDelta = GetComponent<RectTransform>().sizeDelta;
        background2.GetComponent<RectTransform>().sizeDelta = GetComponent<RectTransform>().sizeDelta;
        background.GetComponent<RectTransform>().localScale = GetComponent<RectTransform>().localScale;
        background2.GetComponent<RectTransform>().localScale = GetComponent<RectTransform>().localScale;
        background.GetComponent<RectTransform>().localPosition = GetComponent<RectTransform>().localPosition;
        background2.GetComponent<RectTransform>().localPosition = GetComponent<RectTransform>().localPosition;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
