using UnityEngine;

public class MyStatusBar : MonoBehaviour
{
    void Awake()
    {
        // Turning fullscreen off keeps the device status bar visible on mobile.
        Screen.fullScreen = false;
    }

    // Update is called once per frame
    void Update()
    {
    }

}
