/*
 * Copies this swatch's look and labels onto the shared slot reached through
 * mySingleColorScript.Instance, then tags that slot with which method filled it.
 * addColorToColorManager shows the slot's plus texture tinted with this swatch's color.
 * addTextureToColorManager shows this swatch's own texture untinted. Both copy the name and code
 * texts from child objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddColor : MonoBehaviour {

	public void addColorToColorManager(){
		mySingleColorScript.Instance.gameObject.GetComponent<RawImage>().texture = mySingleColorScript.Instance.plusTexture;
		// The slot's plus texture is multiplied by this swatch's tint, so it appears in the chosen
		// color.
		mySingleColorScript.Instance.gameObject.GetComponent<RawImage>().color = GetComponent<RawImage> ().color;
		// Child names are looked up as written, and the casing differs: "Color Name" and "Color
		// code" on the slot, "Color name" and "Color Code" here.
		mySingleColorScript.Instance.gameObject.transform.FindChild ("Color Name").gameObject.GetComponent<Text> ().text = transform.FindChild ("Color name").gameObject.GetComponent<Text> ().text;
		mySingleColorScript.Instance.gameObject.transform.FindChild ("Color code").gameObject.GetComponent<Text> ().text = transform.FindChild ("Color Code").gameObject.GetComponent<Text> ().text;
		mySingleColorScript.Instance.gameObject.tag = "AddColor";
	}

	public void addTextureToColorManager(){
		mySingleColorScript.Instance.gameObject.GetComponent<RawImage>().texture = GetComponent<RawImage> ().mainTexture;
		// White multiplies every channel by 1, so the texture keeps its own colors.
		mySingleColorScript.Instance.gameObject.GetComponent<RawImage>().color = Color.white;
		mySingleColorScript.Instance.gameObject.transform.FindChild ("Color Name").gameObject.GetComponent<Text> ().text = transform.FindChild ("Color name").gameObject.GetComponent<Text> ().text;
		mySingleColorScript.Instance.gameObject.transform.FindChild ("Color code").gameObject.GetComponent<Text> ().text = transform.FindChild ("Color Code").gameObject.GetComponent<Text> ().text;
		mySingleColorScript.Instance.gameObject.tag = "AddTexture";
	}
}
