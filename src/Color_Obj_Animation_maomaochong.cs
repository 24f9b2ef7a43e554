using UnityEngine;

/// <summary>
/// Loops the idle clip and plays the tap clip, with no sound or tag latch here.
/// </summary>
public class Color_Obj_Animation_maomaochong : MonoBehaviour {

	public GameObject obj ;

	void Start () {
	
	}
	
	void Update () {
		
		if(!obj.animation.isPlaying)
		{
			obj.animation.Play ("maomaochong0-80") ;
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			// The ray follows the touch point: a hit on obj counts, and the tag gates the tap.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)&&hit.transform.IsChildOf(obj.transform)&&(obj.tag =="maomaochong"))
			{
				obj.animation.Play ("maomaochong81-446");
			}
		}
	}
}
