/*
 * Shows or hides a target GameObject, tracking the state with its own flag. While enabled, it
 * plays the target's "menu" animation on an EasyTouch touch-down and "menu out" on touch-up.
 * Handlers are added in OnEnable and removed in OnDisable and OnDestroy, so the static EasyTouch
 * events stop calling this component once it is disabled.
 */
using UnityEngine;

public class MyEventsSystem : MonoBehaviour {

    public GameObject  myGameObject ;

    bool active;
    /// <summary>
    /// The private flag is used instead of activeSelf, so the first call always activates the
    /// target, even if it was already active.
    /// </summary>
    public void ToggoleGameobject()
    {
        
        if(!active)
        {
            myGameObject.SetActive(true);
            active = true;
        }
        else
        {
            myGameObject.SetActive(false);
            active = false;
        }
        
    }



    void OnEnable()
    {
        // Subscribe to the touch events
        EasyTouch.On_TouchDown += On_TouchDown;
        EasyTouch.On_TouchUp += On_TouchUp;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
    }

    void OnDisable()
    {
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    void UnsubscribeEvent()
    {
        EasyTouch.On_TouchDown -= On_TouchDown;
        EasyTouch.On_TouchUp -= On_TouchUp;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
    }


    // At the touch down
    public void On_TouchDown(Gesture gesture)
    {
        // Needs an Animation component on the target with a clip named "menu", and "menu out" for
        // touch-up.
        myGameObject.transform.GetComponent<Animation>().Play("menu");       
     
        
    }



    // At the touch up
    public void On_TouchUp(Gesture gesture)
    {
        myGameObject.transform.GetComponent<Animation>().Play("menu out");   
       
    }


    public void On_SwipeEnd(Gesture gesture)
    {
        
       
    }
}
