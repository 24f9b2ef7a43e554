using UnityEngine;

/// <summary>
/// Cycles imgs on obj's UITexture at eight frames per second of game time; imgs must hold at least
/// one texture, since the index is taken modulo its length.
/// </summary>
public class Ani : MonoBehaviour {
		public Texture2D[] imgs;
		public int index;
		public GameObject obj;
		
		
		// Use this for initialization
		void Start () 
		{
		 
		}
		
		// Update is called once per frame
		void Update () 
		{
		// For example, at Time.time 1.3 with five images: (int)10.4 is 10, and 10 % 5 gives frame
		// 0.
		index = (int)(Time.time*8) % imgs.Length;  
		obj.GetComponent<UITexture>().mainTexture = imgs[index];
		}
}
