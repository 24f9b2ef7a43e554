/*
 * Runs one image target's capture and animation cycle, driven by the handler's imesh flag and four
 * is_render cubes. When all of them are ready, a green plane shows, then wait() captures the
 * screen onto OpenGL with a fixed MVP matrix and wait01() swaps the cameras object for obj. pd01
 * and pd02 keep each plane from firing more than once per reset. obj loops "eyu0-40" and plays
 * "eyu40-205" when tapped.
 */
using UnityEngine;
using System.Collections;

public class eyu : MonoBehaviour {
	
	public GameObject OpenGL;
	
	public GameObject obj;
	public GameObject color_obj;
	
	private Texture2D tex;
	
	public GameObject ImageTarget;
	
	public GameObject cube01;
	public GameObject cube02;
	public GameObject cube03;
	public GameObject cube04;
	
	
	
	private Vuforia.DefaultTrackableEventHandler c;
	
	private is_render  cu1;
	private is_render cu2;
	private is_render cu3;
	private is_render cu4;
	
	
	
	public GameObject plane_red;
	public GameObject plane_green;
	
	
	private bool pd01;
	private bool pd02;
	
	private  bool pd;
	
	public GameObject cameras;
	// Use this for initialization
	void Start () {
		pd02 = true;
		pd01 = true;
		
		c = ImageTarget.GetComponent<Vuforia.DefaultTrackableEventHandler>();
		
		
		cu1= cube01.GetComponent<is_render>();
		cu2 = cube02.GetComponent<is_render>();
		cu3 = cube03.GetComponent<is_render>();
		cu4 = cube04.GetComponent<is_render>();
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// This resets only while obj is hidden; a shown obj stays up after the target is lost,
		// until again() is called.
		if(c.imesh == false && !obj.activeSelf){

			pd01 = true;
			pd02= true;
			pd=true;
			
			cameras.SetActive(true);
			
			plane_green.SetActive(false);
			plane_red.SetActive(false);
			obj.SetActive(false);
		}
		
		
		if(c.imesh == true && cu1.isRendering && cu2.isRendering && cu3.isRendering && cu4.isRendering && pd01){	
			
			plane_green.SetActive(true);
			plane_red.SetActive(false);
			
			
			pd01 = false;
			pd02 = false;
			StartCoroutine(wait());
			
		}
		
		// The red plane shows once per reset, because pd02 is cleared here and by the capture
		// branch.
		if(cu1.isRendering == false || cu2.isRendering == false || cu3.isRendering == false  || cu4.isRendering == false){
			if(pd02 == true){
		
			
			plane_red.SetActive(true);
			plane_green.SetActive(false);
			
			
			pd02 = false;
			
		}
		}
		
		
		if(obj.animation.isPlaying == false){
			
			obj.animation.Play("eyu0-40");
			obj.tag = "eyu";
		}
		
		
		if(Input.GetMouseButtonDown(0)){
		
				
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				RaycastHit hit;
				
				if(Physics.Raycast(ray,out hit)&&hit.transform.IsChildOf(obj.transform)){
					if(obj.tag == "eyu"  ){
					
						obj.animation.Play("eyu40-205");
						
						// The "Player" tag ignores taps until the clip ends and the idle branch
						// restores "eyu".
						obj.tag = "Player";
					}
				}
				
				
		}
	}
	
	
	public void again (){
	
	
		pd01 = true;
		pd02= true;
		pd=true;
		
		color_obj.tag = "eyu";
		
		cameras.SetActive(true);
		
		plane_green.SetActive(false);
		plane_red.SetActive(false);
		obj.SetActive(false);
		
	}
	
	
	
	IEnumerator wait(){
		
		yield return new WaitForSeconds(0.8f);
		
		plane_green.SetActive(false);
		plane_red.SetActive(false);
		
		
		// ReadPixels needs the finished frame, with the planes already hidden.
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		
		if(tex != null) Destroy(tex);
		tex = new Texture2D(width, height, TextureFormat.RGB24,false);
		tex.ReadPixels(new Rect(0,0,width,height),0,0,true);
		tex.Apply();
		
		Matrix4x4 P = GL.GetGPUProjectionMatrix(Camera.main.projectionMatrix , false);
		Matrix4x4 V = Camera.main.worldToCameraMatrix;
		Matrix4x4 M = OpenGL.GetComponent<Renderer>().localToWorldMatrix;
		
		// The model, view and projection order maps OpenGL's local vertices to clip space at the
		// camera pose of the capture, so the matrix stays fixed afterwards.
		Matrix4x4 MVP = P * V * M;
		
		OpenGL.renderer.material.SetMatrix("_MATRIX_MVP" , MVP);
		OpenGL.renderer.material.mainTexture = tex;
		
		OpenGL.SetActive(true);
	
		
		
		StartCoroutine(wait01());
		
		
	}
	
	
	IEnumerator wait01(){
		
		yield return new WaitForSeconds(0.4f);
		cameras.SetActive(false);
		obj.SetActive(true);
		
	}
}
