/*
 * Opens the Android camera when the scene starts, and again each time AddPic is called. The picked
 * image is shown in the RawImage, and a popup reports whether the pick succeeded and gives its
 * path.
 */
using UnityEngine;
using UnityEngine.UI;

public class test : MonoBehaviour
{
    public RawImage img;
    void Start()
    {
        AndroidCamera.instance.OnImagePicked += OnImagePicked;
        AndroidCamera.instance.GetImageFromCamera();
    }

    public void AddPic()
    {
        AndroidCamera.instance.OnImagePicked += OnImagePicked;
        AndroidCamera.instance.GetImageFromCamera();
    }
    private void OnImagePicked(AndroidImagePickResult result)
    {
        Debug.Log("OnImagePicked");
        if (result.IsSucceeded)
        {

            AN_PoupsProxy.showMessage("Image Pick Rsult", "Succeeded, path: " + result.ImagePath, AndroidDialogTheme.ThemeDeviceDefaultDark);
            img.texture = result.Image;
        }
        else
        {
            AN_PoupsProxy.showMessage("Image Pick Rsult", "Failed", AndroidDialogTheme.ThemeDeviceDefaultDark);
        }

        // The handler removes itself, so each subscription from Start or AddPic handles a single
        // pick result.
        AndroidCamera.instance.OnImagePicked -= OnImagePicked;
    }

}
