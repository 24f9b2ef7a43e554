// The host's part, since Unity can't run here: it loads a scene of Scenes, runs the frame loop and
// takes the user's actions, one a line, from standard input (see README).
// Run: dotnet run --project example -- N   (N, the scene to start at, is 0 by default)
using System;
using UnityEngine;
using Vuforia;

public static class Host
{
	public static void Main (string[] args)
	{
		// The starting scene comes from the first argument, or 0 without one; a non-number there
		// throws before the loop, outside the per-line error handling.
		Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		// Reading stops at end of input, where ReadLine gives null, or once Engine.quit is set,
		// for example by Application.Quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "") continue;
			// A failing action, such as an unknown object name, a missing argument or a bad
			// number, is printed and the next line is still read.
			try { Do(line.Trim()); }
			catch (Exception e) { Console.WriteLine("can't do '" + line.Trim() + "': " + e.Message); }
		}
	}

	public static void Start (int level)
	{
		Engine.scenes = Scenes.Get;
		// Quit is cleared before the load so that Start can be called again after a quit; one
		// frame then follows the load.
		Engine.quit = false;
		Engine.Load(level);
		Engine.Frame();
	}

	// One action; each but wait, pinch, net, view and print is followed by one frame.
	public static void Do (string line)
	{
		string[] a = line.Split(' ');
		switch (a[0])
		{
		case "wait":
			// Seconds become a frame count by rounding against Engine.frameTime, so 0.5 at a frame
			// time of 0.1 gives 5 frames; the loop stops early once a frame quits, and no extra
			// frame follows.
			for (int i = (int)Math.Round(float.Parse(a[1]) / Engine.frameTime); i > 0 && !Engine.quit; i--) Engine.Frame();
			return;
		case "click":
			GameObject button = Get(a[1]);
			// Only an active object gets OnClick; a hidden one is reported instead, and either way
			// the frame after the switch runs because this case breaks rather than returns.
			if (button.activeInHierarchy) button.SendMessage("OnClick");
			else Console.WriteLine(a[1] + " is not shown");
			break;
		case "tap":
			// Without a name the tap lands at the screen centre, (640, 360) at 1280x720 with
			// integer division; with a name it lands where the main camera projects that object.
			Vector3 at = a.Length > 1 ? OnScreen(Get(a[1])) : new Vector3(Screen.width / 2, Screen.height / 2, 0);
			// The same tap feeds every input path at once (mouse state, a Began touch and a GUI
			// down/up pair), so scripts reading any of them see it in the next frame.
			Input.mouseButtonDown = true;
			Input.mousePosition = at;
			Input.touches.Add(new Touch { position = new Vector2(at.x, at.y), phase = TouchPhase.Began });
			Gui(EventType.MouseDown, at.x);
			Gui(EventType.MouseUp, at.x);
			break;
		case "swipe":
			// Down at the first x, a frame, a drag to the second x, another frame, then up; with
			// the trailing frame a swipe takes three frames.
			Gui(EventType.MouseDown, float.Parse(a[1]));
			Engine.Frame();
			Gui(EventType.MouseDrag, float.Parse(a[2]));
			Engine.Frame();
			Gui(EventType.MouseUp, float.Parse(a[2]));
			break;
		case "pinch":
			for (int i = 0; i <= 5; i++)
			{
				// Finger distance moves linearly from the first value to the second in six steps
				// of one frame each: 100 to 300 gives 100, 140, 180, 220, 260, 300.
				float d = float.Parse(a[1]) + (float.Parse(a[2]) - float.Parse(a[1])) * i / 5;
				TouchPhase phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved;
				// The two fingers sit at mid-height, symmetric about the centre, so at d = 100
				// they are at x 590 and 690; only the first step is Began.
				Input.touches.Add(new Touch { position = new Vector2(Screen.width / 2 - d / 2, Screen.height / 2), phase = phase });
				Input.touches.Add(new Touch { position = new Vector2(Screen.width / 2 + d / 2, Screen.height / 2), phase = phase });
				Engine.Frame();
			}
			return;
		case "key":
			Input.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), a[1]));
			break;
		case "found":
		case "lost":
			// The target is matched by TrackableName, not by object name; found reports TRACKED
			// and lost reports NOT_FOUND.
			Target(a[1]).ReportStatus(a[0] == "found" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
			break;
		case "view":
			// This only sets the object's inView flag; no frame runs until the next action.
			Get(a[1]).inView = a[2] == "on";
			return;
		case "scan":
			EasyCodeScanner.Read(a[1]);
			break;
		case "net":
			// Any word but wifi or carrier means no network.
			Application.internetReachability = a[1] == "wifi" ? NetworkReachability.ReachableViaLocalAreaNetwork
				: a[1] == "carrier" ? NetworkReachability.ReachableViaCarrierDataNetwork : NetworkReachability.NotReachable;
			return;
		case "print":
			Console.WriteLine(Describe(Get(a[1])));
			return;
		default:
			Console.WriteLine("unknown action " + a[0]);
			return;
		}
		// Skipped when the action itself quit, so no frame runs after Application.Quit.
		if (!Engine.quit) Engine.Frame();
	}

	static void Gui (EventType type, float x)
	{
		// GUI events carry only an x; y is always the middle of the screen.
		Engine.events.Add(new Event { type = type, mousePosition = new Vector2(x, Screen.height / 2) });
	}

	// Where the main camera shows the object, in pixels from the bottom left.
	static Vector3 OnScreen (GameObject go)
	{
		// The position is treated as a point with w = 1 and multiplied by projection times view,
		// then divided by w and mapped from -1..1 to pixels, so a clip x of 0 lands at 640;
		// without an enabled MainCamera, Camera.main is null and this throws.
		Matrix4x4 m = Camera.main.projectionMatrix * Camera.main.worldToCameraMatrix;
		Vector3 p = go.transform.position;
		float[] clip = new float[4];
		for (int r = 0; r < 4; r++) clip[r] = m[r, 0] * p.x + m[r, 1] * p.y + m[r, 2] * p.z + m[r, 3];
		return new Vector3((clip[0] / clip[3] + 1) * Screen.width / 2, (clip[1] / clip[3] + 1) * Screen.height / 2, 0);
	}

	public static GameObject Get (string name)
	{
		// The first object in Engine.objects with that name wins.
		foreach (GameObject go in Engine.objects)
			if (go.name == name) return go;
		throw new ArgumentException("no object " + name);
	}

	static TrackableBehaviour Target (string name)
	{
		foreach (GameObject go in Engine.objects)
		{
			TrackableBehaviour target = go.GetComponent<TrackableBehaviour>();
			if (target && target.TrackableName == name) return target;
		}
		throw new ArgumentException("no target " + name);
	}

	public static string Describe (GameObject go)
	{
		// A UITexture's texture is used first, then the renderer's material texture, and otherwise
		// null.
		Texture texture = go.GetComponent<UITexture>() ? go.GetComponent<UITexture>().mainTexture : go.renderer ? go.renderer.material.mainTexture : null;
		// The clip shown is the last one played, even after its length has passed.
		return go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", tag " + go.tag
			+ ", clip " + (go.animation ? go.animation.current : null) + ", texture " + texture
			+ ", rotation " + go.transform.eulerAngles + ", scale " + go.transform.localScale;
	}
}
