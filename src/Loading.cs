/*
 * Runs the same scan-and-verify flow as EasyCodeScanner1, keyed on the saved value "dx_color" (3
 * accepted, 1 rejected) and a different endpoint. A single button either loads scene 1 or starts
 * the scanner. Update posts a scanned code once per arming through pd_one and is_once, and post
 * clears dataStr and maps the reply to panels. OnGUI prints dataStr, the step marker s and the
 * last reply.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class Loading : MonoBehaviour {
	private AsyncOperation async;
	private uint _nowprocess = 0;
	
	//按钮
	public GameObject but;
	public GameObject load_ui;
	public GameObject luobutou_ui;
	
	private int i;
	
	//发送
	public static string dataStr;
	public static string jsonStr;
	
	public static string requestStr;
	
	private int dx_color;
	
	public GameObject activation_aready;
	public GameObject activation_noexit;
	public GameObject activation_limt;
	public GameObject activation_success;
	public GameObject network_ui;
	
	public bool is_net ;
	public bool is_once ;
	/// <summary>
	/// pd_one and is_once together gate post. The first frame with a code sets is_once, Update
	/// starts post and clears it, and only the limit and unknown-code replies set both back.
	/// </summary>
	private bool pd_one = true;
	public GameObject enter_but;
	
	
	void Start () {
		
		//扫描，验证 
		EasyCodeScanner.Initialize();
		EasyCodeScanner.OnScannerMessage += onScannerMessage ; 
		EasyCodeScanner.OnScannerEvent += onScannerEvent ; 
		EasyCodeScanner.OnDecoderMessage += onDecoderMessage; 
		
		//扫描，验证 
		is_net = true;
		is_once = true;
		
		dataStr=null;
		UIEventListener.Get(but).onClick = but_void;			
		UIEventListener.Get(enter_but).onClick = enter_void;
	}
	
	private void enter_void(GameObject but)
	{
		activation_success.SetActive(false);
		activation_aready.SetActive(false);
		activation_limt.SetActive(false);
		activation_noexit.SetActive(false);
		network_ui.SetActive(false);
		enter_but.SetActive(false);
	}
	
	private void but_void(GameObject but)
	{
		 // 3 means a code was accepted earlier, so the scene opens in the background without
		 // scanning.
		 if(dx_color==3)
		 {
		 	is_net= false;
			i = 1;
			load_ui.SetActive(true);
			luobutou_ui.SetActive(false);
			StartCoroutine(loadScene());
		 }
		 
		 
		if(is_net)
		{
		 	if(Application.internetReachability == NetworkReachability.NotReachable)
		 	{
		 		enter_but.SetActive(true);
		      		network_ui.SetActive(true);
		    }
		     
		    if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		    {
				EasyCodeScanner.launchScanner( true , "请对准实体产品内的激活码，进行验证激活..." );
			 	is_net= false;
			}
		   
		    if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		    {
    				EasyCodeScanner.launchScanner( true , "请对准实体产品内的激活码，进行验证激活..." );
   				is_net= false;
			}
		}
	}
	
	string s;

	void Update () {
		
        dx_color = PlayerPrefs.GetInt("dx_color");
        
        
        //向服务器发送数据
        JsonData json = new JsonData();
		// Unlike EasyCodeScanner1, this request carries no type field.
		json["code"] = dataStr;
		json["imei"] = SystemInfo.deviceUniqueIdentifier;
		jsonStr = json.ToJson();
	
		// With no code pending, scanning is allowed again every frame.
		if(dataStr==null)
		{
		 	is_net = true;	
		}

		if(dataStr!=null)
		{
			if(pd_one)
			{
				pd_one = false;
				is_once = true;
			}
			// s records how far post has got and is shown by OnGUI.
			s="xxxx";
			if(is_once)
			{
			s="xxxxx";
			StartCoroutine(post());
			is_once = false;
			}
		}
		
		if (async == null)
			return;
		
		Debug.Log(async.progress*100);
		// A held load reports at most 0.9, which maps to 100. The counter adds one per frame, so
		// at least 100 frames pass before activation.
		uint progress= async.progress < 0.9f ? (uint)(async.progress * 100) : 100;
		if (_nowprocess < progress)
			_nowprocess++;
		if (_nowprocess == 100)
			async.allowSceneActivation = true;
	}
	
	

	
	IEnumerator post()
	{  
		s="1";
		yield return new WaitForSeconds(1);
		s="2";
		string URL = "http://203.0.113.32:8081/ArServer/user/arCheckOfColour";  
		byte[] date = System.Text.Encoding.UTF8.GetBytes(jsonStr); 
		Hashtable head = new Hashtable();
		s="3";
		head.Add("Content-Type", "application/json");
		s="4";
		WWW www = new WWW(URL,date,head);
		s="5";
		yield return www;
		s="6";
		if(www.error!=null)
		{ 
			Debug.Log(www.error); 
		}else{
		   	requestStr = www.text ;
			Debug.Log( www.text ) ; 
		}
		// Cleared after the reply, so Update sees no pending code.
		dataStr = null;
				
		if(requestStr.Contains("已验证过"))  
		{  
		    Debug.Log("已验证过");
		    PlayerPrefs.SetInt("dx_color",3);
			activation_aready.SetActive(true); 
			enter_but.SetActive(true);
		}  
		
		if(requestStr.Contains("验证成功"))  
		{  
	        Debug.Log("验证成功");
	        PlayerPrefs.SetInt("dx_color",3);
			activation_success.SetActive(true) ; 
			enter_but.SetActive(true);
		}  
		
		if(requestStr.Contains("该验证码已到达验证上限"))  
		{  
		    Debug.Log("该验证码已到达验证上限");
		    // A rejected code stores 1 and re-arms all three flags, so the next scan is posted.
		    PlayerPrefs.SetInt("dx_color",1);
		 	activation_limt.SetActive(true) ;
			enter_but.SetActive(true);
		 	is_once =true;
		 	is_net =true;
		 	pd_one = true;
		}  
		
		if(requestStr.Contains("无此验证码"))  
		{  
		    Debug.Log("无此验证码");
		    PlayerPrefs.SetInt("dx_color",1);
			activation_noexit.SetActive(true) ; 
			enter_but.SetActive(true);
		 	is_once =true;
		 	pd_one = true;
		 	is_net =true;
		}  

	}
	
	IEnumerator loadScene()
  	{
    		async = Application.LoadLevelAsync(i);
    		async.allowSceneActivation = false;
    		yield return async; 
  	}
  	

	
	//扫描，验证 

	void OnDestroy() {
		// The static scanner events would otherwise keep calling this destroyed component.
		EasyCodeScanner.OnScannerMessage -= onScannerMessage ; 
		EasyCodeScanner.OnScannerEvent -= onScannerEvent ; 
		EasyCodeScanner.OnDecoderMessage -= onDecoderMessage; 		
	}
	
	void onScannerMessage( string data ) { 
		Debug.Log ( "EasyCodeScannerExample - onScannerMessage data=:" + data);  
		dataStr = data ;
	}
	
	void onScannerEvent( string eventStr ) { 
		Debug.Log ( "EasyCodeScannerExample - onScannerEvent:" + eventStr ); 
	}
	
	void onDecoderMessage ( string data ) { 
		Debug.Log( "EasyCodeScannerExample - onDecoderMessage data:" + data ) ; 
		dataStr = data ;
	} 
	
	/// <summary>
	/// On-screen debug output of the pending code, the post step and the last reply.
	/// </summary>
	void OnGUI()
	{
		GUILayout.Label(dataStr);
		GUILayout.Label(s);
		GUILayout.Label(requestStr);
	}
}
