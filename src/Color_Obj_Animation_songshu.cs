/*
 * Loops an idle clip on obj and plays the longer clip when a click's ray hits obj or a child while
 * obj carries the songshu tag; nothing in this file sets that tag.
 */
using UnityEngine;

public class Color_Obj_Animation_songshu : MonoBehaviour {

	public GameObject obj ;

	void Start () {
	
	}
	
	void Update () {
		
		if(!obj.animation.isPlaying)
		{
			obj.animation.Play ("songshu0-36") ;
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)&&hit.transform.IsChildOf(obj.transform)&&(obj.tag =="songshu"))
			{
				obj.animation.Play ("songshu36-200");
			}
		}
	}
}
