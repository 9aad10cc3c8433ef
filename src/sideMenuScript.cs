using UnityEngine;

/// <summary>
/// Side-menu buttons that load other scenes by name.
/// </summary>
public class sideMenuScript : MonoBehaviour {



    public void RoomCustomizer()
    {
        // The scene name must match the build settings entry exactly.
        Application.LoadLevel("RomeCustomizer");
    }

    public void StoreLocator()
    {
        Application.LoadLevel("StoreLocator");

    }
    

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
