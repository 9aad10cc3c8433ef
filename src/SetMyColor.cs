using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on a sample-room surface named "Colorable" and names the colour painted on it.
/// </summary>
public class SetMyColor : MonoBehaviour
{
    public string ColorName;
    public string ColorCode;

    /// <summary>
    /// Paints the surface with the swatch last chosen; an untagged swatch (the empty plus slot) changes nothing.
    /// </summary>
    void OnMouseDown()
    {
        GameObject swatch = mySingleColorScript.Instance.gameObject;
        if (swatch.tag == "AddColor") {
            GetComponent<RawImage>().color = swatch.GetComponent<RawImage>().color;
        } else if (swatch.tag == "AddTexture") {
            GetComponent<RawImage>().texture = swatch.GetComponent<RawImage>().mainTexture;
            // A white tint is how sampleManager tells a textured pick.
            GetComponent<RawImage>().color = Color.white;
        } else {
            return;
        }
        ColorName = swatch.transform.FindChild("Color Name").gameObject.GetComponent<Text>().text;
        ColorCode = swatch.transform.FindChild("Color code").gameObject.GetComponent<Text>().text;
    }
}
