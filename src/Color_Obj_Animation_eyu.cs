/*
 * Loops obj's "eyu0-40" clip whenever nothing is playing, and plays "eyu40-205" when a click ray
 * hits obj or one of its children while obj is tagged "eyu". This class never sets that tag
 * itself.
 */
using UnityEngine;

public class Color_Obj_Animation_eyu : MonoBehaviour{
	public GameObject obj;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(obj.animation.isPlaying == false){
			
			obj.animation.Play("eyu0-40");
		}
		
		
		if(Input.GetMouseButtonDown(0)){
		
				
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				RaycastHit hit;
				
				if(Physics.Raycast(ray,out hit)&&hit.transform.IsChildOf(obj.transform)){
					if(obj.tag == "eyu"  ){
					
						obj.animation.Play("eyu40-205");
					}	
				}
				
				
		}
	}
}
