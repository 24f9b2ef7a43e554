// Stand-in for ScreenshotManager, which saves the screen to the phone's album: the picture goes to a
// file under the data folder, and its path goes back to the scene object named listener by a
// "recody" message, as the phone's side does.
using System.Collections;
using System.IO;
using UnityEngine;

public static class ScreenshotManager
{
	public static string listener = "demo1";

	public static IEnumerator Save (string fileName, string albumName, bool callback)
	{
		yield return new WaitForEndOfFrame();
		Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		tex.Apply();
		string folder = Path.Combine(Application.persistentDataPath, "album", albumName);
		Directory.CreateDirectory(folder);
		string path = Path.Combine(folder, fileName + "_" + Time.frameCount + ".png");
		File.WriteAllBytes(path, tex.EncodeToPNG());
		Engine.Show("picture saved to " + path);
		GameObject.Find(listener).SendMessage("recody", path);
	}
}
