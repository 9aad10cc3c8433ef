// Stand-in for Unity's UI components (UnityEngine.UI), events (UnityEngine.Events), scene loading (UnityEngine.SceneManagement) and UnityEngine.EventSystems: plain state, no drawing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
        /// <summary>The copy an instantiated clone gets: its own list, a listener bound to an object inside the clone bound to its copy.</summary>
        internal UnityEvent Copy(Dictionary<Object, Object> map)
        {
            var e = (UnityEvent)MemberwiseClone();
            // Unity's Instantiate carries over only listeners set up in the Inspector, so a Unity
            // clone starts without the ones added by AddListener. This stub copies them all and
            // rebinds the ones aimed at cloned objects.
            e.listeners = listeners.Select(l => l.Target is Object o && map.TryGetValue(o, out var to) ? (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), to, l.Method) : l).ToList();
            return e;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material = new Material();
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public int fontSize = 14;
        public Font font;
        public TextAnchor alignment;
        public int resizeTextMinSize = 10, resizeTextMaxSize = 40;
        public VerticalWrapMode verticalOverflow;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
        public Texture mainTexture { get { return texture == null ? Texture2D.whiteTexture : texture; } }
    }

    public struct SpriteState
    {
        public Sprite pressedSprite;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public SpriteState spriteState;
    }

    public class InputField : Behaviour
    {
        public string text = string.Empty;
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize = new Vector2(100, 100);
    }
}
