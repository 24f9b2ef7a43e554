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
			// Only the tag gates the tap; the ray does not follow the touch point.
			Ray ray = new Ray(Vector3.zero,transform.position);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)&&(obj.tag =="maomaochong"))
			{
				obj.animation.Play ("maomaochong81-446");
			}
		}
	}
}
