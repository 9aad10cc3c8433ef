/*
 * Carries a single public integer set in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class passData : MonoBehaviour
{
    public int InteriorOrExterior;
}
