// Stand-in for the EasyTouch plug-in: the person's touches (from the host) raise its static events.
using System;
using UnityEngine;

public class Gesture
{
    public Vector2 position;
}

public static class EasyTouch
{
    public static event Action<Gesture> On_TouchDown, On_TouchUp, On_SwipeEnd;

    /// <summary>A touch by the person: down, up, or the end of a swipe.</summary>
    public static void Touch(string what)
    {
        var g = new Gesture { position = Input.mousePosition };
        if (what == "down") On_TouchDown?.Invoke(g);
        else if (what == "up") On_TouchUp?.Invoke(g);
        else On_SwipeEnd?.Invoke(g);
    }
}
