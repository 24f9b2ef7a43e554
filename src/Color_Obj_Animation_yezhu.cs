/*
 * Loops an idle clip on obj and, on a left click whose ray hits obj or any child, plays a longer
 * clip once with the dj sound. The tag carries the state: the idle tag allows the click, Player
 * blocks it until the idle clip restarts.
 */
using UnityEngine;

public class Color_Obj_Animation_yezhu : MonoBehaviour {
	
	public GameObject obj;
	public AudioClip dj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//动画播放窗口为空，则自动播放动画
		if(!obj.animation.isPlaying)
		{
			obj.animation.Play("yezhu0-32");
			obj.tag="yezhu";
		}
		//如果单击鼠标左键
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			//判断是否单击了模型，如果单击模型则播放动画
			if (Physics.Raycast(ray, out hit) && hit.transform.IsChildOf(obj.transform)) {
				// Clicks during the long clip are ignored because the tag is Player until the idle
				// branch runs again.
				if(obj.tag=="yezhu"){
				obj.animation.Play("yezhu32-132");
				audio.PlayOneShot(dj);
				obj.tag="Player";
				}
			}
		}
	}
}
