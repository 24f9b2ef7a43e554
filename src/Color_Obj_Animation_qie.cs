using UnityEngine;

/// <summary>
/// Plays matching clips on two objects so the second stays in step with the main model.
/// </summary>
public class Color_Obj_Animation_qie : MonoBehaviour {

	public GameObject obj ;
	public GameObject BingKuai;

	void Start () {
	
	}
	
	void Update () {
		
		if(!obj.animation.isPlaying)
		{
			obj.animation.Play ("qie0-30") ;
			BingKuai.animation.Play("bingkuai0-30");
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			// Only the tag gates the tap; the ray does not follow the touch point.
			Ray ray = new Ray(Vector3.zero,transform.position);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)&&(obj.tag =="qie"))
			{
				obj.animation.Play ("qie30-310");
				BingKuai.animation.Play("bingkuai45-300");
			}
		}
	}
}
