using UnityEngine;

/// <summary>
/// Sits on a sample-room surface named "Colorable" and names the colour painted on it.
/// </summary>
public class SetMyColor : MonoBehaviour
{
    public string ColorName;
    public string ColorCode;
}
