/*
 * Publishes the most recently started instance statically and sets its colour to white with 0.9
 * alpha.
 */
using UnityEngine;

public class MeshManager : MonoBehaviour
{
    public static MeshManager Instance;
    public Color myColor;

    private void Start()
    {
        Instance = this;
        myColor = Color.white;
            myColor.a = 0.9f;

    }

    public string myName;
}
