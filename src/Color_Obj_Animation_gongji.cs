using UnityEngine;

/// <summary>
/// The tap loop for gongji: the idle clip 0-24 repeats, and a ray hit while idle plays 24-299 with
/// sound. Tagging "Player" blocks repeat taps until the clip ends.
/// </summary>
public class Color_Obj_Animation_gongji : MonoBehaviour {
	public GameObject obj;
	
	public AudioClip dj;
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(obj.animation.isPlaying == false){	
			obj.animation.Play("gongji0-24");
			obj.tag = "gongji";
		}
		
		
		if(Input.GetMouseButtonDown(0)){
		
				
				// The ray goes from the camera through the touch point. Only a hit on obj counts.
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				RaycastHit hit;
				
				if(Physics.Raycast(ray,out hit)&&hit.transform.IsChildOf(obj.transform)){
					if(obj.tag == "gongji"  ){
					
						obj.animation.Play("gongji24-299");
						
						audio.PlayOneShot(dj);
						
						obj.tag = "Player";
					}	
				}
				
				
		}
	}
}
