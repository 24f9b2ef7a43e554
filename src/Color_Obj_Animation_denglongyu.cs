using UnityEngine;

/// <summary>
/// Loops the idle clip and lets a click play the action clip once. The tag works as the state:
/// "denglongyu" means idle, "Player" means the action is playing.
/// </summary>
public class Color_Obj_Animation_denglongyu : MonoBehaviour {
	public GameObject obj;
	public AudioClip dj;
	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(obj.animation.isPlaying == false){
			
			obj.animation.Play("denglongyu0-50");
			obj.tag = "denglongyu";
		}
		
		
		if(Input.GetMouseButtonDown(0)){
		
				
				// The ray goes from the camera through the touch point. Only a hit on obj counts.
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				RaycastHit hit;
				
				if(Physics.Raycast(ray,out hit)&&hit.transform.IsChildOf(obj.transform)){
					if(obj.tag == "denglongyu"  ){
					
						obj.animation.Play("denglongyu50-380");
						
						audio.PlayOneShot(dj);
						
						obj.tag = "Player";
					}	
				}
				
				
		}
		
		
	}
}
