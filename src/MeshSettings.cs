/*
 * When this object is clicked, a ray is cast from the main camera through the pointer. If it hits
 * an object named polyObj, that object is stored in myMesh and its renderer's material colour is
 * copied into MeshColor. Start publishes the instance statically.
 */
using UnityEngine;
using UnityEngine.UI;

public class MeshSettings : MonoBehaviour
{
    public static MeshSettings Instance;
    public Color MeshColor = Color.white;
    public Texture MeshTexture;
    public string type;
    public GameObject myMesh;

    void Start()
    {
        Instance = this;
    }

    Ray ray;
    RaycastHit rayHit;

    void OnMouseDown()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out rayHit))
        {

            // Hits on any other object leave myMesh and MeshColor as they were.
            if (rayHit.collider.gameObject.name == "polyObj")
            {
                myMesh = null;
                myMesh = rayHit.collider.gameObject;
                MeshColor = myMesh.GetComponent<MeshRenderer>().material.color;
              
                

                Debug.Log(myMesh);
            }
        }
    }


}
