/*
 * Rescales this object every frame so its X and Z match the canvas width and height, divided by
 * the plane sizes.
 */
using UnityEngine;

public class planeSize : MonoBehaviour {

    public Canvas Canvas;
    public float WUnityPlaneSize = 10.6f, HUnityPlaneSize = 10.6f;
    // Update is called once per frame
    void Update()
    {
        var H = Canvas.GetComponent<RectTransform>().rect.height;
        var W = Canvas.GetComponent<RectTransform>().rect.width;
        transform.localScale = new Vector3(W / WUnityPlaneSize, 1.0f, H / HUnityPlaneSize);
    }
}
