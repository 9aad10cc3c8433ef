/*
 * At start, tints this GUITexture with the paint color of the canvas's MobilePaint component.
 */
namespace ixbeZa{
	using UnityEngine; 
	
	public class GetStartColor: MonoBehaviour { 
	 
		public GameObject canvas;
	 
		// Use this for initialization 
		void Start () { 
			GetComponent<GUITexture>().color = canvas.GetComponent<MobilePaint>().paintColor;
		} 
	} 
} 
