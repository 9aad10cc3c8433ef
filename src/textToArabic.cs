using RTLService;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the parent InputField's text right-to-left in this object's Text, using noNumberChange for
/// digits.
/// </summary>
public class textToArabic : MonoBehaviour {
    // Start is called before the first frame update
    

    void Start() {
    }

    string val;
    // Update is called once per frame
    void Update() {

        // Needs an InputField on the parent and a Text on this object.
        val = transform.parent.GetComponent<InputField>().text;

        GetComponent<Text>().text = RTL.Convert(val, RTL.NumberFormat.noNumberChange, false);
    }
}
