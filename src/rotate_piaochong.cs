/*
 * Lets the player turn and resize collider. OnGUI turns collider about z in 2-degree steps as a
 * drag moves sideways, and Update scales it in 0.05 steps on a two-finger pinch. The limit flags
 * latch a pinch's baseline distance and the grow and shrink stops until the fingers hold still.
 */
using UnityEngine;

public class rotate_piaochong : MonoBehaviour {
	
    [SerializeField] 
    private GameObject collider;
	
 	private float first_touchpos ;
 	private	float last_touchpos ;
 	private bool limit_big ;
	private bool limit_small ;
	private bool limit_first ;
	
    private Vector2 first;
    private Vector2 second;

    void Start()
    {
        limit_big = true;
		limit_first = true ;
		limit_small = true ;
    }

    void OnGUI()
    {
        if (Event.current.type == EventType.MouseDown)
        {
            first.x = Event.current.mousePosition.x;
        }

        if (Event.current.type == EventType.MouseDrag)
        {

            second.x = Event.current.mousePosition.x;
            
            // Each drag event turns collider 2 degrees about z: +2 when the pointer moved left, -2
            // otherwise, including no horizontal change.
            if(first.x > second.x)
            {
               Debug.Log("left");
               collider.transform.Rotate(0,0,2);
            }
            else
            {
               Debug.Log("right");
               collider.transform.Rotate(0,0,-2);
            }
            first = second;
        }
    }
	
	void Update () {
		if(Input.touchCount > 1)
		{	
			if (limit_first)
			{
				// The baseline distance is taken only on the first two-finger frame of a gesture,
				// while limit_first is true.
				first_touchpos = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
				limit_first =false ;
			}
				
				if (Input.GetTouch(0).phase == TouchPhase.Moved 
				|| Input.GetTouch(1).phase == TouchPhase.Moved)
				{
				last_touchpos = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
												
				// Distances are compared with that baseline, not the previous frame: starting at
				// 200 px and held at 250 px, every frame with a moving finger adds 0.05 while x is
				// below 0.5.
				if (last_touchpos > first_touchpos)
				{
					if(collider.transform.localScale.x < 0.5f && limit_big )
					{
						collider.transform.localScale += new Vector3(0.05f, 0.05f, 0.05f);
						if(collider.transform.localScale.x > 1)
						{ limit_big = false ;}
					}
				}
 
				if (last_touchpos < first_touchpos)
				{					
					// Shrinking goes on in 0.05 steps until the scale reaches the 0.15 floor.
					if(collider.transform.localScale.x > 0.15f && limit_small)
					{
						collider.transform.localScale -= new Vector3(0.05f, 0.05f, 0.05f);
						if(collider.transform.localScale.x <= 0.15f)
						{limit_small = false ;}
					}
				}
				}
				else{
					// A two-finger frame with no movement clears all three flags, so the next
					// moving frame takes a fresh baseline; lifting a finger leaves them unchanged.
					limit_big = true ;
					limit_first = true ;
					limit_small = true ;
				}
		}
	}
}
