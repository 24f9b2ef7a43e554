/*
 * Runs the scene's button bar through NGUI listeners wired in Start: taking and previewing a
 * photo, sharing it through ShareSDK, returning to scene 0 and resetting all ten image targets.
 * get_pic starts the screenshot save and yc_show side by side, so the preview fills after a fixed
 * delay. Update closes the share menu on Escape and requests Vuforia continuous autofocus when a
 * first touch begins.
 */
using UnityEngine;
using System.Collections;
using cn.sharesdk.unity3d;

public class demo1 : MonoBehaviour {
	
	public UITexture pic;
	private int i=0;
	public AudioSource audio_pic;
	public GameObject paizhao_but;
	public GameObject guanbi_but;
	public GameObject fenxiang_but;
	public GameObject fanhui_but;
	public GameObject congxinshibie_but;
	public GameObject pic_sence;
	public GameObject pic_forward;
	public GameObject picshot;
	public string path_android;
	/// <summary>
	/// imagetarger, color_OBJ and obj are indexed 0 to 9 in the same order as the target script
	/// types in congxinshibie_void.
	/// </summary>
	public GameObject[] imagetarger;
	public GameObject[] color_OBJ ;
	
	public GameObject[] obj;
	public AudioClip paizhao;
	
	// Use this for initialization
	void Start () {
           UIEventListener.Get(paizhao_but).onClick = get_pic_void;
           UIEventListener.Get(fenxiang_but).onClick = share_void;
           UIEventListener.Get(guanbi_but).onClick = close_void;
           UIEventListener.Get(fanhui_but).onClick = fanhui_void;
           UIEventListener.Get(congxinshibie_but).onClick = congxinshibie_void;
           // The preview panel starts hidden until a photo has been taken.
           pic_sence.SetActive(false);

	}
	
	void get_pic_void(GameObject but){
		StartCoroutine(get_pic());
		
		
		// Plays the separate audio_pic source at once, while the coroutine's shutter clip plays on
		// this object's own AudioSource.
		audio_pic.audio.Play();
		
		pic_forward.SetActive(false);
		
	}
	IEnumerator get_pic(){
		
		audio.PlayOneShot(paizhao);
		
		yield return new WaitForSeconds(0.1f);
		// The save is started, not awaited: yc_show begins on the same frame, so its 1 second
		// delay is the only thing ordering the preview after the save.
		StartCoroutine(ScreenshotManager.Save("screenshots", "都香涂涂画画", false));
		StartCoroutine(yc_show());
		
	}
	IEnumerator yc_show(){
		
		yield return new WaitForSeconds(1f);
		// Copies whatever texture picshot's material holds one second after capture into the
		// preview.
		pic.mainTexture = picshot.renderer.material.mainTexture;
		
		
		pic_sence.SetActive(true);
		
		
		pic_forward.SetActive(false);
		
		
	}
	
	/// <summary>
	/// Called from outside this class. The stored path becomes the "image" entry when sharing, and
	/// the field keeps its inspector value until this is called.
	/// </summary>
	public void recody ( string str){
		
		
		path_android = str;
		
		
	}
	
	//////////分享
	
	
	 void share_void(GameObject but){
		pic_forward.SetActive(true);
		
		pic_sence.SetActive(false);
		
		pic_forward.SetActive(true);
		
		
		// The entries are keyed by names that ShareSDK reads; the text fields share one fixed
		// caption, and url and siteUrl hold the same address.
		Hashtable content = new Hashtable();
		content["content"] = "都香涂涂画画";
		content["image"] =  path_android;
		content["title"] = "都香涂涂画画";
		content["description"] = "都香涂涂画画";
		content["url"] = "http://www.pelveto.com/";
		content["type"] = System.Convert.ToString(2);
		
		content["siteUrl"] = "http://www.pelveto.com/";
		content["site"] = "都香涂涂画画";
		content["disableSSOWhenAuthorize"] = false;
		content["shareTheme"] = "classic";
        
        cn.sharesdk.unity3d.ShareResultEvent result = new cn.sharesdk.unity3d.ShareResultEvent(ShareResultHandler);
        // The result arrives later through ShareResultHandler, which only logs it.
        ShareSDK.showShareMenu(null, content, 100, 100, MenuArrowDirection.MenuArrowDirectionUp, result);
		
	}
	
	void fanhui_void(GameObject but){
		
		// Reloads the scene at build index 0, dropping all state held in this one.
		Application.LoadLevel(0);
		
	}
void congxinshibie_void(GameObject but){
		
		// Each target is reset the same way: its script's again() clears its flags and hides its
		// object, then color_OBJ and obj are hidden.
		imagetarger[0].GetComponent<denglongyu>().again();
		color_OBJ[0].SetActive( false );	
		obj[0].SetActive(false);
		
		imagetarger[1].GetComponent<gongji>().again();
		color_OBJ[1].SetActive( false );	
		obj[1].SetActive(false);
		
		imagetarger[2].GetComponent<songshu>().again();
		color_OBJ[2].SetActive( false );	
		obj[2].SetActive(false);
		
		imagetarger[3].GetComponent<qie>().again();
		color_OBJ[3].SetActive( false );	
		obj[3].SetActive(false);
		
		imagetarger[4].GetComponent<qixingpiaochong>().again();
		color_OBJ[4].SetActive( false );	
		obj[4].SetActive(false);
		
		imagetarger[5].GetComponent<yezhu>().again();
		color_OBJ[5].SetActive( false );	
		obj[5].SetActive(false);
		
		imagetarger[6].GetComponent<maomaochong>().again();
		color_OBJ[6].SetActive( false );	
		obj[6].SetActive(false);
		
		imagetarger[7].GetComponent<guifuquan>().again();
		color_OBJ[7].SetActive( false );	
		obj[7].SetActive(false);
		
		imagetarger[8].GetComponent<xiaolongxia>().again();
		color_OBJ[8].SetActive( false );	
		obj[8].SetActive(false);
		
		imagetarger[9].GetComponent<eyu>().again();
		color_OBJ[9].SetActive( false );	
		obj[9].SetActive(false);
		
		imagetarger[0].audio.Stop();
		imagetarger[1].audio.Stop();
		imagetarger[2].audio.Stop();
		imagetarger[3].audio.Stop();
		imagetarger[4].audio.Stop();
		imagetarger[5].audio.Stop();
		imagetarger[6].audio.Stop();
		imagetarger[7].audio.Stop();
		imagetarger[8].audio.Stop();
		imagetarger[9].audio.Stop();
		
	}
	void close_void(GameObject but){
		
		
		pic_sence.SetActive(false);
		pic_forward.SetActive(true);
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			// Escape, which Unity also reports for the Android back key, dismisses any open share
			// menu.
			cn.sharesdk.unity3d.ShareSDK.close();
		}
		
		if(Input.touchCount>0){
			// Only a touch that begins on this frame refocuses, so a held finger does not call
			// SetFocusMode on every frame.
			if(Input.GetTouch(0).phase == TouchPhase.Began){
			
				Vuforia.CameraDevice.Instance.SetFocusMode(Vuforia.CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
			}
		}
	}
	
	
	 /// <summary>
	 /// On failure this prints error_code and error_msg from the error table; the other result
	 /// handlers below follow the same pattern.
	 /// </summary>
	 void AuthResultHandler(ResponseState state, PlatformType type, Hashtable error)
    {
        if (state == ResponseState.Success)
        {
            print("success !");
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"]
                + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print ("cancel !");
        }
    }
    
    void GetUserInfoResultHandler(ResponseState state, PlatformType type, Hashtable user, Hashtable error)
    {
        if (state == ResponseState.Success)
        {
            print ("get user result :");
            print (MiniJSON.jsonEncode(user));
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"]
                + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print ("cancel !");
        }
    }

    /// <summary>
    /// On success, prints the share info encoded as JSON.
    /// </summary>
    void ShareResultHandler(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end)
    {		
        if (state == ResponseState.Success)
        {
            print ("share result :");
            print (MiniJSON.jsonEncode(shareInfo));
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"]
                + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print ("cancel !");
        }
    }
    
    void GetFriendsResultHandler(ResponseState state, PlatformType type, ArrayList friends, Hashtable error)
    {
        if (state == ResponseState.Success)
        {
            print ("share result :");
            print (MiniJSON.jsonEncode(friends));
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"]
                + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print ("cancel !");
        }
    }
	
    
    void GetTokenResultHandler(ResponseState state, PlatformType type, Hashtable credential, Hashtable error)
    {
        if (state == ResponseState.Success)
        {
            print ("share result :");
            print (MiniJSON.jsonEncode(credential));
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"]
                + "; error msg = " + error["error_msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print ("cancel !");
        }
    }
}
