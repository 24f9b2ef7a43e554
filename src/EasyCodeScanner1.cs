/*
 * Runs an activation screen. If the saved value "B_i" is not 2, the buttons launch the
 * EasyCodeScanner camera to read an activation code; otherwise they open a scene. Scanner
 * callbacks store the decoded text in dataStr. Update packs it with the device identifier into
 * jsonStr every frame and starts post when armed. post sends it and turns the reply text into a
 * result panel and a new "B_i" value. Update also paces the background scene loads started by
 * loadScene, and handles a press-twice Escape to quit.
 */
using UnityEngine;
using System.Collections;
using LitJson;
 

public class EasyCodeScanner1 : MonoBehaviour {
	//按钮
	public static string dataStr;
	public GameObject help_but;
	public GameObject close_but;
	public GameObject doublecard_bud;
	public GameObject singlecard_but;
	public GameObject freecard_but;
	public GameObject quit_but;
	public GameObject Enter_but;
	public GameObject openurl;
	
	//界面
	public GameObject load_ui;
	public GameObject wait_load;
	public GameObject activation_aready;
	public GameObject activation_noexit;
	public GameObject activation_limt;
	public GameObject activation_success;
	public GameObject network_ui;
	public GameObject help_ui;
	public GameObject wel_ui;
	public GameObject text_ani;
			
	//发送
	public static string jsonStr;
	public static string requestStr;
	
	//bool 判断
	public bool is_net;
	/// <summary>
	/// Update sends a scanned code only while this is true and clears it when it starts post. post
	/// sets it again only for the limit and unknown-code replies, so each arming sends one request.
	/// </summary>
	public bool is_activate;
	private bool pd;
	/// <summary>
	/// While true, Update keeps second_log1 at the current clock second. The Escape branch clears
	/// it to freeze that second for the double-press check in quit.
	/// </summary>
	private bool pd_time;
	
	private int i;
	private int x;
	private float second_log;
	private float second_log1;
	
	//提示字体
	public UILabel text;
	private Color color_text;
public static string requestStr1;
	void Start () 
	{
		pd_time = true;
		pd = false;
		
		color_text = text.gradientBottom;
		
		dataStr=null;
		// 创建一个委托或点击回调方式,把控件注册进去，并指定执行的回调函数
		UIEventListener.Get( doublecard_bud ).onClick = doublevoid;
		UIEventListener.Get( singlecard_but ).onClick = singlevoid;
		UIEventListener.Get( Enter_but ).onClick = entervoid;
		UIEventListener.Get( help_but ).onClick = helpvoid;
		UIEventListener.Get( close_but ).onClick = closevoid;
		UIEventListener.Get( freecard_but ).onClick = freevoid;
		UIEventListener.Get( quit_but ).onClick = quitvoid;
		UIEventListener.Get( openurl ).onClick = URL;
		
		
		//扫描，验证
		
		EasyCodeScanner.Initialize();
		EasyCodeScanner.OnScannerMessage += onScannerMessage ; 
		EasyCodeScanner.OnScannerEvent += onScannerEvent ; 
		
		EasyCodeScanner.OnDecoderMessage += onDecoderMessage; 
	}
	
	void Update () {
		// Saved activation state: 0 if never stored, 1 after a rejected code, 2 after an accepted
		// one. It is reread every frame, so a value written by post takes effect at once.
		i = PlayerPrefs.GetInt("B_i");
		
		JsonData json = new JsonData();
		json["code"] = dataStr;
		json["imei"] = SystemInfo.deviceUniqueIdentifier;
		json["type"] = "B_android";
		jsonStr = json.ToJson();
		
		if(i==0 || i==1)
		{
			is_net = true;
		}
		
		if(dataStr!=null && is_activate)
		{
			wait_load.SetActive(true);
			StartCoroutine(post());
			is_activate = false;
		}
		
		if(pd)
		{
			// At 0.009 per frame the label goes from alpha 1 to invisible in about 111 frames,
			// near two seconds at 60 frames per second, which is the length of wait.
			color_text.a -= 0.009f;
			text.gradientTop = color_text;
			text.gradientBottom = color_text;
		}
		
		if(pd_time)
		{
			second_log1 = System.DateTime.Now.Second;
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			quit();
			pd_time = false;
		}
  

	  if (async == null)
        return;
    Debug.Log(async.progress*100);
    // A held load reports at most 0.9, so 0.9 and above maps to 100. _nowprocess climbs one per
    // frame toward that value, so going from 0 to 100 takes at least 100 frames before the scene
    // is allowed in.
    uint progress= async.progress < 0.9f ? (uint)(async.progress * 100) : 100;
    if (_nowprocess < progress)
      _nowprocess++;
    if (_nowprocess == 100)
      async.allowSceneActivation = true;
	}

	/// <summary>
	/// On the first press second_log1 was just set to the current second, so the two match and the
	/// hint shows for two seconds. A later press in a different second, with second_log1 frozen,
	/// quits. A press within the same clock second only shows the hint again.
	/// </summary>
	private void quit()
	{
		second_log = System.DateTime.Now.Second;
		if(second_log!=second_log1)
		{
			Application.Quit() ;
		}else{
			text_ani.SetActive(true);
			text_ani.animation.Play("tishi");
			pd = true;
			StartCoroutine(wait());
		}
	}
	
	
	private IEnumerator wait()
	{
		yield return new WaitForSeconds(2);
		
		pd = false;
		pd_time = true;
		text_ani.SetActive(false);
		color_text.a = 1;
	}
	
	
	//精准点击事件
	private void doublevoid(GameObject but)
	{
		 // Already activated: skip scanning and load scene 9 in the background.
		 if(i==2)
		 {
		 	is_net= false;
		 	x = 9;
			StartCoroutine(loadScene());
			load_ui.SetActive(true); 
		 }
	
		 
		if(is_net)
		{
	     	// Only mobile data or a local network launches the scanner; no connection shows
	     	// network_ui instead.
	     	if(Application.internetReachability == NetworkReachability.NotReachable)
		 	{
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
	
	//单卡点击事件
	private void singlevoid(GameObject but)
	{
	  	if(i==2)
		{
	  		is_net= false;
	  		Application.LoadLevel(1);
		 }
		 
		if(is_net)
		{
		 	if(Application.internetReachability == NetworkReachability.NotReachable)
		 	{
				network_ui.SetActive(true);
				Enter_but.SetActive(true);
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
	
	//Enter确定事件
	private void entervoid(GameObject but)
	{
		Enter_but.SetActive(false);
		activation_aready.SetActive(false);
		activation_limt.SetActive(false);
		activation_noexit.SetActive(false);
		network_ui.SetActive(false);
		activation_success.SetActive(false);
		requestStr = null ;
	}
	
	
	//限时点击事件
	private void freevoid(GameObject but)
	{
		x = 7;
		StartCoroutine(loadScene());
		load_ui.SetActive(true);
	}
	
	
	private AsyncOperation async  ;
	IEnumerator loadScene()
  	{
    		// Holding activation back lets Update pace the progress and decide when the scene
    		// appears.
    		async = Application.LoadLevelAsync(x);
    		async.allowSceneActivation = false;
    		yield return async; 
  	}
	  
	//退出事件
	private void quitvoid(GameObject but)
	{
		Application.Quit();
	}
	
	//URL
	private void URL(GameObject but)
	{
		Application.OpenURL("http://ar-portal.example/ar/two.jsp");
	}
	
	//open help界面
	private void helpvoid(GameObject but)
	{
		help_ui.SetActive(true);
		wel_ui.SetActive(false);
	}
	
	//close help界面
	private void closevoid(GameObject but)
	{
		help_ui.SetActive(false);
		wel_ui.SetActive(true);
	}
	
	
	
	private uint _nowprocess = 0;

	
	IEnumerator post()
	{
		yield return new WaitForSeconds(1.5f);
		string URL = "http://203.0.113.38:8081/ArServer/user/arCheck";  
		byte[] date = System.Text.Encoding.UTF8.GetBytes(jsonStr); 

		Hashtable head = new Hashtable();
		head.Add("Content-Type", "application/json");

		WWW www = new WWW(URL,date,head);
		yield return www;
		// Cleared before the reply is checked, so Update does not start another post for the same
		// scan.
		dataStr = null ;
		if(www.error!=null)
		{ 
			Debug.Log(www.error); 
		}else{
			requestStr1 = www.text ;
			requestStr = requestStr1;
		}
		
		
		// The reply is matched by substring. "Already verified" and "verified" store 2, so the
		// buttons skip scanning from then on. "Limit reached" and "no such code" store 1 and
		// re-arm is_activate and is_net for another scan.
		if(requestStr.Contains("已验证过"))  
		{  
			wait_load.SetActive(false);
			Enter_but.SetActive(true);
			activation_aready.SetActive(true);
			PlayerPrefs.SetInt("B_i",2);
		}
		
		if(requestStr.Contains("验证成功"))  
		{  
	   		wait_load.SetActive(false);
			Enter_but.SetActive(true);
			activation_success.SetActive(true);
			PlayerPrefs.SetInt("B_i",2);
		}  
		
		if(requestStr.Contains("该验证码已到达验证上限"))  
		{  
		    wait_load.SetActive(false);
		 	activation_limt.SetActive(true) ;
		 	Enter_but.SetActive(true);
			PlayerPrefs.SetInt("B_i",1);
		 	is_activate = true;
			is_net = true;
		}  
		
		if(requestStr.Contains("无此验证码"))  
		{  
		    wait_load.SetActive(false);
			Enter_but.SetActive(true);
			activation_noexit.SetActive(true);
			PlayerPrefs.SetInt("B_i",1);
		 	is_activate = true;
			is_net = true;
		}  
	}
	
	
	
	//扫描，验证 

	void OnDestroy() {
		// The scanner events are static, so unsubscribing stops them calling into a destroyed
		// component.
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



}
