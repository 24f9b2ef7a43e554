using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene of the example as a new launch would (fresh data folder, no network, the server
// stand-in on this machine) and drives it with the example's actions.
static class App
{
	public const string Stand_in = "http://127.0.0.1:18481", OldVersion = "http://127.0.0.1:18482", Silent = "http://127.0.0.1:18489";
	static StringWriter output;

	static App()
	{
		Server.Start(Stand_in + "/", 2, "http://127.0.0.1:8081/colour.apk");
		Server.Start(OldVersion + "/", 1, "http://127.0.0.1:8081/colour.apk");
	}

	public static void Start (int scene, string data = null, string server = Stand_in)
	{
		Application.persistentDataPath = data ?? Directory.CreateTempSubdirectory().FullName;
		Application.internetReachability = NetworkReachability.NotReachable;
		WWW.server = server;
		Loading.requestStr = null;
		EasyCodeScanner1.requestStr = null;
		output = new StringWriter();
		Console.SetOut(output);
		Host.Start(scene);
	}

	public static void Do (params string[] lines) { foreach (string line in lines) Host.Do(line); }
	public static GameObject Get (string name) { return Host.Get(name); }
	public static bool Shown (string name) { return Host.Get(name).activeInHierarchy; }
	public static string Out { get { return output.ToString(); } }

	// A test's own server on this machine: one fixed reply, and the bodies it was sent.
	public static List<string> Answering (string prefix, string reply)
	{
		List<string> bodies = new List<string>();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(prefix + "/");
		listener.Start();
		new Thread(() =>
		{
			for (;;)
			{
				HttpListenerContext context = listener.GetContext();
				lock (bodies) bodies.Add(context.Request.Url.AbsolutePath + " " + new StreamReader(context.Request.InputStream).ReadToEnd());
				byte[] bytes = Encoding.UTF8.GetBytes(reply);
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return bodies;
	}
}
