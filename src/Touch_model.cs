using UnityEngine;

/// <summary>
/// Turns collider about its y axis by a fixed 2 degrees per press and release, read from GUI mouse
/// events. A release left of the press point turns it +2; any other release, including one at the
/// same x, turns it -2, whatever the drag length.
/// </summary>
public class Touch_model : MonoBehaviour {
	[SerializeField]
	private GameObject collider;
	private float first_touchpos;
	private float last_touchpos;
	
	private bool limit_big = false;
	private bool limit_small = false;
	private bool limit_first = false;
	
	private Vector2 first;
	private Vector2 second;
	// Use this for initialization
	void Start () {
		 limit_big = true;
		 limit_first = true;
		 limit_small = true;
	}
	
	void OnGUI(){
		if(Event.current.type==EventType.MouseDown){
			 first.x =  Event.current.mousePosition.x;
		}
		if(Event.current.type ==  EventType.MouseUp){
			  second.x = Event.current.mousePosition.x;
			if(first.x > second.x){
				Debug.Log("left");
				collider.transform.Rotate(0,2,0);
				
			}
			else{	
				Debug.Log("right");
				collider.transform.Rotate(0,-2,0);
			}
			 first = second;
			
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
