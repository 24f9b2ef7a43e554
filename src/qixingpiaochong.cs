/*
 * Handles the qixingpiaochong reveal. Update checks imesh and four is_render cubes every frame:
 * the red plane shows once when a cube is undrawn, and the green plane shows once when all are
 * drawn, which also starts wait. After 0.8 s wait captures the screen into a texture with an MVP
 * matrix for the OpenGL object, then wait01 swaps the cameras for obj 0.4 s later. pd01 and pd02
 * latch the branches, and again() reopens them.
 */
using UnityEngine;
using System.Collections;

public class qixingpiaochong : MonoBehaviour
{
	public GameObject OpenGL ;
	public GameObject obj ;
	public GameObject color_obj;
	public GameObject ImageTarget ;
	public GameObject plane_red ;
	public GameObject plane_green ;
	private Texture2D tex ;
	public GameObject cube01 ;
	public GameObject cube02 ;
	public GameObject cube03 ;
	public GameObject cube04 ;
	
	private Vuforia.DefaultTrackableEventHandler c ;
	private is_render cu1;
	private is_render cu2;
	private is_render cu3;
	private is_render cu4;
	
	private bool pd01 ;
	private bool pd02 ;
	private bool pd ;
	public GameObject cameras ;
	
	public AudioClip DjAudio ;
	
	void Start () 
	{
		pd02 = true ;
		pd01 = true ;
		c = ImageTarget.GetComponent<Vuforia.DefaultTrackableEventHandler>() ;
		cu1 = cube01.GetComponent<is_render>() ;
		cu2 = cube02.GetComponent<is_render>() ;
		cu3 = cube03.GetComponent<is_render>() ;
		cu4 = cube04.GetComponent<is_render>() ;
	}
	
	void Update () 
	{
		// This reset requires obj to still be hidden, so a revealed creature stays up until
		// again() is called.
		if(!c.imesh && !obj.activeSelf)
		{
			pd01 = true ;
			pd02 = true ;
			pd = true ;
			cameras.SetActive (true);
			plane_green.SetActive (false);
			plane_red.SetActive (false);
			obj.SetActive (false);
		}
		// Starting wait here is guarded by pd01, so only one capture runs per round.
		if(c.imesh && cu1.isRendering&&cu2.isRendering&&cu3.isRendering&&cu4.isRendering&&pd01)
		{		
			plane_green.SetActive (true);
			plane_red.SetActive (false);
			pd01 = false ;
			pd02 = false ;
			StartCoroutine(wait ()) ;
		}
		// The red plane is shown at most once per round, and not at all after the green branch has
		// cleared pd02.
		if((!cu1.isRendering||!cu2.isRendering||!cu3.isRendering||!cu4.isRendering))
		{
			if(pd02){
			plane_red.SetActive (true);
			plane_green.SetActive (false);
			pd02 = false ;
			}
		}
		// Each restart of the idle clip reapplies the qixingpiaochong tag, which is what
		// re-enables the tap branch.
		if(!obj.animation.isPlaying)
		{
			obj.animation.Play ("qixingpiaochong0-30") ;
			obj.tag = "qixingpiaochong" ;
		}
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit)&&hit.transform.IsChildOf(obj.transform)&&(obj.tag =="qixingpiaochong"))
			{
				obj.animation.Play ("qixingpiaochong30-152");
				audio.PlayOneShot(DjAudio);
				obj.tag = "Player" ;
			}
		}
	}
	public void again()
	{
			pd01 = true ;
			pd02 = true ;
			pd = true ;
			color_obj.tag = "qixingpiaochong" ;
			cameras.SetActive (true);
			plane_green.SetActive (false);
			plane_red.SetActive (false);
			obj.SetActive (false);
	}
	
	
	
	IEnumerator wait()
	{
	yield return new WaitForSeconds(0.8f); 
    plane_green.SetActive (false);
    plane_red.SetActive (false);	
		
    yield return new WaitForEndOfFrame(); 
    int width = Screen.width;
    int height = Screen.height;
    // The old texture is destroyed before the new full-screen one is made, so rounds do not pile
    // up snapshots of several megabytes each.
    if(tex != null) Destroy(tex);
    tex = new Texture2D(width, height, TextureFormat.RGB24, false);
 
    tex.ReadPixels(new Rect(0, 0, width, height), 0, 0, true); 
    tex.Apply();
	
	// The model, view and projection are read at the same moment as the pixels, so the matrix and
	// the snapshot match.
	Matrix4x4 P = GL.GetGPUProjectionMatrix(Camera.main.projectionMatrix,false) ;
 	Matrix4x4 V = Camera.main.worldToCameraMatrix ;
	Matrix4x4 M = OpenGL.GetComponent<Renderer>().localToWorldMatrix ;
	Matrix4x4 MVP = P * V * M ;
	OpenGL.renderer.material.SetMatrix("_MATRIX_MVP" ,MVP );
 	OpenGL.renderer.material.mainTexture = tex ;
	OpenGL.SetActive (true) ;

	StartCoroutine(wait01()) ;

	}
	IEnumerator wait01()
	{
		yield return new WaitForSeconds(0.4f);
		cameras.SetActive (false);
		obj.SetActive (true);
	}
}
