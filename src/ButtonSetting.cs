/*
 * Swaps icon sprites on click: every object tagged UIButton gets its own Button's pressedSprite on
 * its "icon" child, then this object's icon takes PressedState last.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSetting : MonoBehaviour {
    GameObject resize;
    public Sprite NormalState;
    public Sprite PressedState;
    // Use this for initialization
    void Start()
    {

    }
	


    public void MyOnMouseDown()
    {
        GameObject[] buttons = GameObject.FindGameObjectsWithTag("UIButton");
        foreach(GameObject button in buttons)
        {
            button.transform.FindChild("icon").gameObject.GetComponent<Image>().sprite = button.GetComponent<Button>().spriteState.pressedSprite;
        }
        transform.FindChild("icon").gameObject.GetComponent<Image>().sprite = PressedState;

    }

}
