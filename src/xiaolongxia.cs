/*
 * Runs a scan-then-reveal flow: when c.imesh is true and all four cube is_render components report
 * rendering, it shows a green plane, captures the screen into a texture for the OpenGL object,
 * then hides cameras and shows obj. If any cube is not rendering first, a red plane shows instead.
 * pd01 and pd02 let each plane step run once until Update's reset branch or again() restores them.
 * Once obj is shown it loops an idle clip and plays a second clip with DjAudio on a click that
 * hits it.
 */
using UnityEngine;
using System.Collections;
using Vuforia;

public class xiaolongxia : MonoBehaviour {

	public GameObject OpenGL;
	public GameObject obj;
	public GameObject color_obj;
	public GameObject ImageTarget;
	
	public GameObject plane_red;
	public GameObject plane_green;
	/// <summary>
	/// Screen capture from the latest reveal; the previous one is destroyed before each new
	/// capture.
	/// </summary>
	Texture2D tex;
	public GameObject cube01;
	public GameObject cube02;
	public GameObject cube03;
	public GameObject cube04;
	
	/// <summary>
	/// Handler on ImageTarget whose imesh flag gates both the reset branch and the reveal.
	/// </summary>
	DefaultTrackableEventHandler c;
	/// <summary>
	/// The reveal needs all four of these to report isRendering in the same frame.
	/// </summary>
	is_render cu1;
	is_render cu2;
	is_render cu3;
	is_render cu4;
	
	/// <summary>
	/// Gate for the green reveal step: true allows it, and it is cleared as soon as the step
	/// starts.
	/// </summary>
	bool pd01;
	/// <summary>
	/// Gate for the red plane: it shows at most once per reset, and the reveal also clears it so
	/// red cannot follow green.
	/// </summary>
	bool pd02;
	bool pd;
	
	public GameObject cameras;
	
	/// <summary>
	/// Played once through this object's audio source each time a click starts the second clip.
	/// </summary>
	public AudioClip DjAudio;
	
	//找到物体，通过判断确定camera是否丢失，camera状态与模型状态之间的转换
	// Use this for initialization
	void Start () {
		pd02 = true;
		pd01 = true;
		c = ImageTarget.GetComponent<DefaultTrackableEventHandler>();
			
		cu1=cube01.GetComponent<is_render>();
		cu2=cube02.GetComponent<is_render>();
		cu3=cube03.GetComponent<is_render>();
		cu4=cube04.GetComponent<is_render>();
	}
	// Update is called once per frame
	void Update () {
		// Resets only while obj is hidden, so after wait01 shows obj this branch stops running;
		// again() hides obj so it can run again.
		if(c.imesh==false&&obj.activeSelf==false)
		{
			pd01=true;
			pd02=true;
			pd=true;
			
			cameras.SetActive(true);
			
			plane_green.SetActive(false);
			
			plane_red.SetActive(false);

			obj.SetActive(false);
			//如果丢失camera则初始化参数，以便下次检测
		}
		// Fires in the first frame where all conditions hold; clearing pd01 keeps wait() from
		// starting again every frame while they stay true.
		if (c.imesh == true&&cu1.isRendering==true&&cu2.isRendering==true&&cu3.isRendering==true&&cu4.isRendering==true&&pd01==true) {
			
			plane_green.SetActive (true);
			
			plane_red.SetActive (false);
			
			pd01=false;
			
			pd02=false;

			
			//如果camera在4个cube面内则隐藏camera,显示绿色平面；if成功则只判断一次，防止重复执行if。没有鼠标的情况下，不会让if重复执行。
			
			
			StartCoroutine(wait());
			//等待函数

		}
		
		
		
		// Any one cube not rendering shows red, but only while pd02 is still set.
		if (cu1.isRendering == false || cu2.isRendering == false || cu3.isRendering == false || cu4.isRendering == false) {
		
			if(pd02){
				plane_red.SetActive(true);
				
				plane_green.SetActive(false);
				pd02=false;
			}
			//如果用户只要有一个camera没有进入面里，则显示红色平面
		}
		
		
		//动画播放窗口为空，则自动播放动画
		if(!obj.animation.isPlaying)
		{
			// Restarts the idle clip whenever nothing is playing and re-tags obj, which re-arms
			// the click once the click clip ends.
			obj.animation.Play("xiaolongxia0-130");
			obj.tag="xiaolongxia";
		}
 	 	//播放动画
		//如果单击鼠标左键
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			//判断是否单击了模型，如果单击模型则播放动画
			if (Physics.Raycast(ray, out hit) && hit.transform.IsChildOf(obj.transform)) {
				// The tag check lets a click start the second clip and sound only from the idle
				// state; Player blocks repeats until it finishes.
				if(obj.tag=="xiaolongxia"){
				obj.animation.Play("xiaolongxia130-520");
				audio.PlayOneShot(DjAudio);
				obj.tag="Player";
				}
			}
		}
	}
	//again
	public void again()
	{
		// Restores both gates and the pre-scan scene; hiding obj lets the reset branch in Update
		// run again while c.imesh is false.
		pd01 = true;
		
		pd02 = true;
		
		pd = true;
		//很多部件中，初始化重新检测，本部件没有注释的按钮，所以color_obj.tag属性的初始化被放在这个函数里执行。以防想检测时不让检测的问题。
		color_obj.tag = "xiaolongxia";
		
		cameras.SetActive(true);
		
		plane_green.SetActive(false);
		
		plane_red.SetActive(false);
		
		
		
		obj.SetActive(false);
	}
	
	/// <summary>
	/// Starts when the green plane appears and continues about 0.8 s later.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds(0.8f);
		//书块关闭
		plane_green.SetActive(false);
		plane_red.SetActive(false);
		// Both planes were just hidden, and ReadPixels needs the finished frame, so the capture
		// waits for end of frame and the planes stay out of the image.
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		//书页展开
		if(tex != null) Destroy(tex);
		// Full-screen RGB24 texture without mipmaps, sized to the current screen, for example 1920
		// by 1080.
		tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		
		// Copies the whole screen from the bottom-left corner; Apply uploads the pixels to the
		// GPU.
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0,true);
		tex.Apply();
		
		Matrix4x4 P = GL.GetGPUProjectionMatrix(Camera.main.projectionMatrix , false);
		Matrix4x4 V = Camera.main.worldToCameraMatrix;
		Matrix4x4 M = OpenGL.GetComponent<Renderer>().localToWorldMatrix;
		// Projection times view times model takes OpenGL's local vertices to clip space as the
		// main camera sees them at capture time.
		Matrix4x4 MVP = P * V * M;
		//重新定位相机角度，防止camera原先角度过大，就会有问题，等比较好的展开效果
		OpenGL.renderer.material.SetMatrix ("_MATRIX_MVP", MVP);
		OpenGL.renderer.material.mainTexture = tex;
		
		// OpenGL is shown only after its material holds both the matrix and the screenshot.
		OpenGL.SetActive (true);
		
		StartCoroutine(wait01());
		//这里如果不加等待函数直接隐藏camera，camera响应的速度很快，所以还是OpenGL没来得及展开，camera就已经消失了，
		//而且相机响应非常灵敏，只要露出camera一点点，就会触发相机，所以给个等待函数
	}
	/// <summary>
	/// After 0.4 s more, swaps cameras for obj, so obj appears about 1.2 s plus one frame after the
	/// green step.
	/// </summary>
	IEnumerator wait01()
	{
		yield return new WaitForSeconds(0.4f);
		cameras.SetActive(false);
		obj.SetActive(true);
	}
}
