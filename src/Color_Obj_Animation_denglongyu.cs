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
		
				
				// The ray goes from the world origin through this object's position, not from the
				// touch point. Any collider on that line counts as a hit.
				Ray ray = new Ray(Vector3.zero, transform.position);
				
				RaycastHit hit;
				
				if(Physics.Raycast(ray,out hit)){
					if(obj.tag == "denglongyu"  ){
					
						obj.animation.Play("denglongyu50-380");
						
						audio.PlayOneShot(dj);
						
						obj.tag = "Player";
					}	
				}
				
				
		}
		
		
	}
}
