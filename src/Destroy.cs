using UnityEngine;

public class Destroy : MonoBehaviour
{
    void Start()
    {

    }
    private void OnDestroy()
    {
        Destroy(gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
