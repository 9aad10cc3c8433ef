/*
 * Stores, in a static shared by all instances, the first instance's GameObject.
 */
using UnityEngine;

public class LayerScript : MonoBehaviour
{

    public static GameObject lastClicked;
    public void OnMouseDown()
    {
    }
    void Start()
    {
    if (lastClicked == null) {
            lastClicked = this.gameObject;
        }
    }


}
