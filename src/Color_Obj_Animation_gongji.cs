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
		
				
				// The ray comes from the world origin toward this object, so where the touch lands
				// does not matter.
				Ray ray = new Ray(Vector3.zero, transform.position);
				
				RaycastHit hit;
				
				if(Physics.Raycast(ray,out hit)){
					if(obj.tag == "gongji"  ){
					
						obj.animation.Play("gongji24-299");
						
						audio.PlayOneShot(dj);
						
						obj.tag = "Player";
					}	
				}
				
				
		}
	}
}
