using SmartLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the Home scene in Start, so this scene is replaced on its first frame.
/// </summary>
public class splashRedirect : MonoBehaviour {
    // Start is called before the first frame update
    void Start() {
        SceneManager.LoadScene("Home");

    }

    // Update is called once per frame
    void Update()
    {
        

    }
}
