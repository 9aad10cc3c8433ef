// Replacement for the MobilePaint plug-in's painter component: its own pixel canvas, paint colour, brush size and flood-fill threshold.
using UnityEngine;

namespace ixbeZa
{
    public class MobilePaint : MonoBehaviour
    {
        public Color paintColor = new Color(1, 0, 0, 1);
        public Color32 clearColor = new Color32(255, 255, 255, 255);
        public byte paintThreshold = 128;
        public int brushSize = 24;
        public int texWidth = 64, texHeight = 64;
        public Color32[] pixels;

        void Awake() { ClearImage(); }

        public void SetBrushSize(int size) { brushSize = size; }

        public void ClearImage()
        {
            pixels = new Color32[texWidth * texHeight];
            for (int i = 0; i < pixels.Length; i++) pixels[i] = clearColor;
        }
    }
}
