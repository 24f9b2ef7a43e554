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
			// The ray follows the touch point: a hit on obj counts, and the tag gates the tap.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)&&hit.transform.IsChildOf(obj.transform)&&(obj.tag =="qie"))
			{
				obj.animation.Play ("qie30-310");
				BingKuai.animation.Play("bingkuai45-300");
			}
		}
	}
}
