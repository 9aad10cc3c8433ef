/*
 * A click toggles the modal background and moves the canvas between layers 0 and 2, which is
 * Unity's Ignore Raycast layer.
 */
using UnityEngine;

public class PaletteDialog : MonoBehaviour
{
	
	public GameObject modalBackground;
	public GameObject canvas;

	void OnMouseDown(){
		OpenPalette();
	}

	void OpenPalette(){
		ToggleModalBackground();
	}

	void ClosePalette(){
		ToggleModalBackground();
	}

	public void ToggleModalBackground(){
		// Any layer other than 0 becomes 0.
		canvas.layer = canvas.layer == 0 ? 2 : 0;
		modalBackground.SetActive(!modalBackground.activeSelf);
	}
}
