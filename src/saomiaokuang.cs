/*
 * Shows the frame object kuang only while none of the first ten entries of obj and color_obj is
 * active, and hides it as soon as any one of the twenty is. The check runs every frame, so kuang
 * follows those objects with at most one frame of delay.
 */
using UnityEngine;

//给识别框
public class saomiaokuang : MonoBehaviour {
	/// <summary>
	/// Both arrays need at least ten entries, or the indexing in Update throws.
	/// </summary>
	public GameObject[] obj;
	public GameObject[] color_obj;
	public GameObject kuang;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		//如果有生物出现，则隐藏识别框
		if(obj[0].activeSelf==true||color_obj[0].activeSelf==true
			 ||obj[1].activeSelf==true||color_obj[1].activeSelf==true
			 ||obj[2].activeSelf==true||color_obj[2].activeSelf==true
			 ||obj[3].activeSelf==true||color_obj[3].activeSelf==true
			 ||obj[4].activeSelf==true||color_obj[4].activeSelf==true
			 ||obj[5].activeSelf==true||color_obj[5].activeSelf==true
			 ||obj[6].activeSelf==true||color_obj[6].activeSelf==true
			 ||obj[7].activeSelf==true||color_obj[7].activeSelf==true
			 ||obj[8].activeSelf==true||color_obj[8].activeSelf==true
			 ||obj[9].activeSelf==true||color_obj[9].activeSelf==true)
		{
			kuang.SetActive(false);
		}
		else{//没有生物出现的情况下，显示识别框
			kuang.SetActive(true);
		}
	}
}
