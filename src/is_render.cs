/*
 * Sets isRendering when OnWillRenderObject stamped a new time since the previous Update.
 */
using UnityEngine;

public class is_render : MonoBehaviour 
{
	public bool isRendering;
	private float lastTime;
	private float curtTime;
	
	void Update()
	{
		isRendering = (curtTime != lastTime)? true:false;
		lastTime = curtTime;
	}
	
	void OnWillRenderObject()
	{
		curtTime = Time.time;
	}
}
