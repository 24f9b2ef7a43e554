using UnityEngine;
using LitJson;

public class First_show : MonoBehaviour {
	public GameObject show;//默认显示签名页面
	int s;
	public GameObject but;


	// Use this for initialization
	void Start () {
		UIEventListener.Get(but).onClick=close_void;
		// A stored value of 2 means the help page was already dismissed, so Update hides it every
		// frame.
		s=PlayerPrefs.GetInt("dx_help");
			
	}
	// Update is called once per frame
	void Update () {
		if(s==2){
			show.SetActive(false);
		}
	}

	void close_void(GameObject but){
		show.SetActive(false);
		Application.OpenURL("http://www.pelveto.com/ar/auditofcolour.jsp");
		// Storing 2 keeps the page hidden on later launches.
		PlayerPrefs.SetInt("dx_help",2);
	}
}
