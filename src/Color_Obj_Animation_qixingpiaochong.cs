/*
 * Keeps obj in its idle clip and sets its tag each time the clip restarts; a click ray hitting obj
 * or any child while tagged plays the longer clip, sounds dj once, and retags obj to "Player"
 * until idle resumes.
 */
using UnityEngine;

public class Color_Obj_Animation_qixingpiaochong : MonoBehaviour {

	public GameObject obj ;
	public AudioClip dj ;

	void Start () {
	
	}
	
	void Update () {
		
		if(!obj.animation.isPlaying)
		{
			obj.animation.Play ("qixingpiaochong0-30") ;
			obj.tag = "qixingpiaochong" ;
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)&&hit.transform.IsChildOf(obj.transform)&&(obj.tag =="qixingpiaochong"))
			{
				obj.animation.Play ("qixingpiaochong30-152");
				audio.PlayOneShot(dj);
				obj.tag = "Player" ;
			}
		}
	}
}
