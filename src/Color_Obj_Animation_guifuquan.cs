/*
 * Loops an idle clip on obj and restores its tag whenever nothing is playing; a click whose ray
 * hits obj or a child while that tag is set plays the action clip, plays the dj sound, and retags
 * obj so repeat clicks are ignored.
 */
using UnityEngine;

public class Color_Obj_Animation_guifuquan : MonoBehaviour {

	public GameObject obj ;
	public AudioClip dj ;

	void Start () {
	
	}
	
	void Update () {
		
		if(!obj.animation.isPlaying)
		{
			obj.animation.Play ("guifuqian151-294") ;
			obj.tag = "guifuquan" ;
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit)&&hit.transform.IsChildOf(obj.transform)&&(obj.tag =="guifuquan"))
			{
				obj.animation.Play ("guifuquan1-150");
				audio.PlayOneShot(dj);
				obj.tag = "Player" ;
			}
		}
	}
}
