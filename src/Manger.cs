/*
 * Drives ten image targets from one selected name. receive stores the name, and each frame Update
 * walks indices 0 to 9, where each index is tied to one name and one target script type. For the
 * selected index, a press plays the click sound, and the handler's imesh flag decides whether the
 * matching in-camera object is shown or hidden. Every other index is hidden, has its target audio
 * stopped and has its script's again() called. The three arrays must hold at least ten entries in
 * the same order.
 */
using UnityEngine;

public class Manger : MonoBehaviour {
	/// <summary>
	/// This stays null until receive is called, so at first no name matches and all ten targets are
	/// reset on every frame.
	/// </summary>
	private string receive_name;
	
	/// <summary>
	/// objs[i] gates whether objs_inARcamera[i] may be shown; only its activeSelf is read here.
	/// </summary>
	public GameObject[] objs;
	public GameObject[] imagtargets;
	public GameObject[] objs_inARcamera;
	private int[] conts;
	
	public AudioClip bj;
	// Update is called once per frame
	void Update () {
		// This block repeats for each index below; only the index, the name and the script type
		// change.
		Vuforia.DefaultTrackableEventHandler c0 = imagtargets[0].GetComponent<Vuforia.DefaultTrackableEventHandler>();
		if(receive_name == "denglongyu"){
			if(Input.GetMouseButtonDown(0)){
				audio.PlayOneShot(bj);
			}
			// While imesh is false, the target script's coroutines are stopped. This cancels a
			// pending capture sequence in that script (wait, then wait01) before it finishes.
			if(c0.imesh ==false){
				
				imagtargets[0].GetComponent<denglongyu>().StopAllCoroutines();
				
				// The in-camera copy appears only if the target's own object is already active,
				// for example after a finished capture; otherwise it is left as it was.
				if(objs[0].activeSelf){
					objs_inARcamera[0].SetActive(true);
				}
				
			}
			else{
				
				// When imesh is true, the in-camera copy is hidden.
				objs_inARcamera[0].SetActive(false);
				
			}
			
		}
		// This runs every frame for each unselected name, so again() keeps resetting that target's
		// flags, planes and object for as long as another name is selected.
		if(receive_name != "denglongyu"){
			objs_inARcamera[0].SetActive(false);
			imagtargets[0].audio.Stop();
		
			imagtargets[0].GetComponent<denglongyu>().again();
		}
		
		
		
		Vuforia.DefaultTrackableEventHandler c1 = imagtargets[1].GetComponent<Vuforia.DefaultTrackableEventHandler>();
		if(receive_name == "gongji"){
			if(Input.GetMouseButtonDown(0)){
				audio.PlayOneShot(bj);
			}
			if(c1.imesh ==false){
				
				imagtargets[1].GetComponent<gongji>().StopAllCoroutines();
				
				if(objs[1].activeSelf){
					objs_inARcamera[1].SetActive(true);
				}
				
			}
			else{
				
				objs_inARcamera[1].SetActive(false);
				
			}
			
		}
		if(receive_name != "gongji"){
			objs_inARcamera[1].SetActive(false);
			imagtargets[1].GetComponent<gongji>().again();
			imagtargets[1].audio.Stop();
			
		}
		
		Vuforia.DefaultTrackableEventHandler c2 = imagtargets[2].GetComponent<Vuforia.DefaultTrackableEventHandler>();
		if(receive_name == "songshu"){
			if(Input.GetMouseButtonDown(0)){
				audio.PlayOneShot(bj);
			}
			if(c2.imesh ==false){
				
				imagtargets[2].GetComponent<songshu>().StopAllCoroutines();
				
				if(objs[2].activeSelf){
					objs_inARcamera[2].SetActive(true);
				}
				
			}
			else{
				
				objs_inARcamera[2].SetActive(false);
				
			}
			
		}
		if(receive_name != "songshu"){
			objs_inARcamera[2].SetActive(false);
			imagtargets[2].GetComponent<songshu>().again();
			imagtargets[2].audio.Stop();
			
		}
		
		Vuforia.DefaultTrackableEventHandler c3 = imagtargets[3].GetComponent<Vuforia.DefaultTrackableEventHandler>();
		if(receive_name == "qie"){
			if(Input.GetMouseButtonDown(0)){
				audio.PlayOneShot(bj);
			}
			if(c3.imesh ==false){
				
				imagtargets[3].GetComponent<qie>().StopAllCoroutines();
				
				if(objs[3].activeSelf){
					objs_inARcamera[3].SetActive(true);
				}
				
			}
			else{
				
				objs_inARcamera[3].SetActive(false);
				
			}
			
		}
		if(receive_name != "qie"){
			objs_inARcamera[3].SetActive(false);
			imagtargets[3].GetComponent<qie>().again();
			imagtargets[3].audio.Stop();
			
		}
		
		Vuforia.DefaultTrackableEventHandler c4 = imagtargets[4].GetComponent<Vuforia.DefaultTrackableEventHandler>();
		if(receive_name == "qixingpiaochong"){
			if(Input.GetMouseButtonDown(0)){
				audio.PlayOneShot(bj);
			}
			if(c4.imesh ==false){
				
				imagtargets[4].GetComponent<qixingpiaochong>().StopAllCoroutines();
				
				if(objs[4].activeSelf){
					objs_inARcamera[4].SetActive(true);
				}
				
			}
			else{
				
				objs_inARcamera[4].SetActive(false);
				
			}
			
		}
		if(receive_name != "qixingpiaochong"){
			objs_inARcamera[4].SetActive(false);
			imagtargets[4].GetComponent<qixingpiaochong>().again();
			imagtargets[4].audio.Stop();
			
		}
		
		Vuforia.DefaultTrackableEventHandler c5 = imagtargets[5].GetComponent<Vuforia.DefaultTrackableEventHandler>();
		if(receive_name == "yezhu"){
			if(Input.GetMouseButtonDown(0)){
				audio.PlayOneShot(bj);
			}
			if(c5.imesh ==false){
				
				imagtargets[5].GetComponent<yezhu>().StopAllCoroutines();
				
				if(objs[5].activeSelf){
					objs_inARcamera[5].SetActive(true);
				}
				
			}
			else{
				
				objs_inARcamera[5].SetActive(false);
				
			}
			
		}
		if(receive_name != "yezhu"){
			objs_inARcamera[5].SetActive(false);
			imagtargets[5].GetComponent<yezhu>().again();
			imagtargets[5].audio.Stop();
			
		}
		
		Vuforia.DefaultTrackableEventHandler c6 = imagtargets[6].GetComponent<Vuforia.DefaultTrackableEventHandler>();
		if(receive_name == "maomaochong"){
			if(Input.GetMouseButtonDown(0)){
				audio.PlayOneShot(bj);
			}
			if(c6.imesh ==false){
				
				imagtargets[6].GetComponent<maomaochong>().StopAllCoroutines();
				
				if(objs[6].activeSelf){
					objs_inARcamera[6].SetActive(true);
				}
				
			}
			else{
				
				objs_inARcamera[6].SetActive(false);
				
			}
			
		}
		if(receive_name != "maomaochong"){
			objs_inARcamera[6].SetActive(false);
			imagtargets[6].GetComponent<maomaochong>().again();
			imagtargets[6].audio.Stop();
			
		}
		
		Vuforia.DefaultTrackableEventHandler c7 = imagtargets[7].GetComponent<Vuforia.DefaultTrackableEventHandler>();
		if(receive_name == "guifuquan"){
			if(Input.GetMouseButtonDown(0)){
				audio.PlayOneShot(bj);
			}
			if(c7.imesh ==false){
				
				imagtargets[7].GetComponent<guifuquan>().StopAllCoroutines();
				
				if(objs[7].activeSelf){
					objs_inARcamera[7].SetActive(true);
				}
				
			}
			else{
				
				objs_inARcamera[7].SetActive(false);
				
			}
			
		}
		if(receive_name != "guifuquan"){
			objs_inARcamera[7].SetActive(false);
			imagtargets[7].GetComponent<guifuquan>().again();
			imagtargets[7].audio.Stop();
		}
		
		Vuforia.DefaultTrackableEventHandler c8 = imagtargets[8].GetComponent<Vuforia.DefaultTrackableEventHandler>();
		if(receive_name == "xiaolongxia"){
			if(Input.GetMouseButtonDown(0)){
				audio.PlayOneShot(bj);
			}
			if(c8.imesh ==false){
				
				imagtargets[8].GetComponent<xiaolongxia>().StopAllCoroutines();
				
				if(objs[8].activeSelf){
					objs_inARcamera[8].SetActive(true);
				}
				
			}
			else{
				
				objs_inARcamera[8].SetActive(false);
				
			}
			
		}
		if(receive_name != "xiaolongxia"){
			objs_inARcamera[8].SetActive(false);
			imagtargets[8].GetComponent<xiaolongxia>().again();
			imagtargets[8].audio.Stop();
			
		}
		
		Vuforia.DefaultTrackableEventHandler c9 = imagtargets[9].GetComponent<Vuforia.DefaultTrackableEventHandler>();
		if(receive_name == "eyu"){
			if(Input.GetMouseButtonDown(0)){
				audio.PlayOneShot(bj);
			}
			if(c9.imesh ==false){
				
				imagtargets[9].GetComponent<eyu>().StopAllCoroutines();
				
				if(objs[9].activeSelf){
					objs_inARcamera[9].SetActive(true);
				}
				
			}
			else{
				
				objs_inARcamera[9].SetActive(false);
				
			}
			
		}
		// Index 9 is the last one read, so imagtargets and objs_inARcamera need at least ten
		// entries, and objs at least as many as any index selected by name.
		if(receive_name !=  "eyu"){
			objs_inARcamera[9].SetActive(false);
			imagtargets[9].GetComponent<eyu>().again();
			imagtargets[9].audio.Stop();
			
		}
		
	}
	
	
	/// <summary>
	/// Stores the name that later Update passes compare against. Any value outside the ten names
	/// deselects and resets every target.
	/// </summary>
	public void receive(string str){
		receive_name = str;
	}
}
