/*
 * Checks a server for a newer app version. Start builds a JSON body (vcode 1, type "colour",
 * iosAudit "false"), then a coroutine waits one second, POSTs it and keeps the reply text in
 * resquet and its url field in update_url. Update scans resquet every frame and shows Update_obj
 * when the reply contains "第一版本". The yes button opens update_url.
 */
using UnityEngine;
using System.Collections;
using LitJson;//解数据
public class IsUpdate : MonoBehaviour {
	string jsonStr;
	string update_url;
	public string resquet;
	public GameObject Update_obj;//进入该页面跳出判断是否有新版本、没新版本飘"无新版本"看log查看具体返回值
	public GameObject yes_but;
	public GameObject no_but;

	// Use this for initialization
	void Start () {
	
	JsonData data = new JsonData();
	data["vcode"] = 1;//版本号：数字
	data["type"] = "colour";//类型：fashion/brick/car/colour
	data["iosAudit"] = "false";//IOS请填写：false；
	jsonStr=data.ToJson();
		StartCoroutine(wait_update());


		UIEventListener.Get(yes_but).onClick=yes_void;
		UIEventListener.Get(no_but).onClick=no_void;
	}
	
	void yes_void(GameObject but){
		Application.OpenURL(update_url);
	}

	void no_void(GameObject but){
		Update_obj.SetActive(false);
		// Clearing resquet stops Update from turning the panel back on in the next frame.
		resquet = string.Empty;
	}

	
	IEnumerator  wait_update () { 
		
		yield return new WaitForSeconds (1f);
		string URL = "http://203.0.113.10:8081/ArServer/user/getVersionInfoOfColour";
		byte[] date = System.Text.Encoding.UTF8.GetBytes(jsonStr);
		Hashtable head = new Hashtable();
		head.Add("Content-Type", "application/json");
		
		WWW www = new WWW(URL, date, head);
		yield return www;
		if(www.error !=null){
			Debug.Log(www.error);
		}else{
			JsonData js=JsonMapper.ToObject(www.text);
			update_url=(string)js["url"];//下载地址
					Debug.Log(www.text);
			resquet=www.text;
		}
	}



	void Update () {

		if(resquet.Contains("无新版本")){
			Debug.Log("未更新");
		}
		
			if(resquet.Contains("第一版本")){
			Update_obj.SetActive(true);
			}
		
	}
}
