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
    /// Paints the surface with the swatch last chosen; the empty add slot (a white swatch showing its
    /// plusTexture, fresh or emptied with its trash) and an untagged swatch change nothing.
    /// </summary>
    void OnMouseDown()
    {
        GameObject swatch = mySingleColorScript.Instance.gameObject;
        if (swatch.GetComponent<RawImage>().color == Color.white && swatch.GetComponent<RawImage>().mainTexture == mySingleColorScript.Instance.plusTexture) {
            return;
        }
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
