/*
 * A click calls ClearImage on the painter object's MobilePaint component.
 */
namespace ixbeZa{
	using UnityEngine; 
	
	public class ClearButton: MonoBehaviour { 
	 
		public GameObject painter;

		void OnMouseDown(){ 
			painter.GetComponent<MobilePaint>().ClearImage(); 
		}

	} 
} 
