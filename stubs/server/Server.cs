// Stand-in for the activation and version server that the start scenes post to, on this machine.
// It is a licence server, so it refuses every code (无此验证码); the version reply compares the posted
// vcode with the newest version it was started with.
// Run: dotnet run --project stubs/server -- NEWEST DOWNLOAD_URL [PREFIX, default http://127.0.0.1:8081/]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using LitJson;

public static class Server
{
	public static void Main (string[] args)
	{
		string prefix = args.Length > 2 ? args[2] : "http://127.0.0.1:8081/";
		Start(prefix, int.Parse(args[0]), args[1]);
		Console.WriteLine("server stand-in on " + prefix + ", newest version " + args[0]);
		Thread.Sleep(Timeout.Infinite);
	}

	public static HttpListener Start (string prefix, int newest, string url)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		listener.Start();
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
				string reply = null;
				try { reply = Answer(context.Request.Url.AbsolutePath, body, newest, url); }
				catch (Exception) {}
				context.Response.StatusCode = reply == null ? 400 : 200;
				byte[] bytes = Encoding.UTF8.GetBytes(reply ?? "bad request");
				context.Response.ContentType = "application/json; charset=utf-8";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	// Written by hand, since the app looks for the words themselves and LitJson would escape them.
	static string Answer (string path, string body, int newest, string url)
	{
		if (path == "/ArServer/user/arCheck" || path == "/ArServer/user/arCheckOfColour")
			return "{\"msg\":\"无此验证码\"}";
		if (path != "/ArServer/user/getVersionInfoOfColour") return null;
		if ((int)JsonMapper.ToObject(body)["vcode"] < newest)
			return "{\"url\":\"" + url + "\",\"msg\":\"第一版本，可更新到版本" + newest + "\"}";
		return "{\"url\":\"\",\"msg\":\"无新版本\"}";
	}
}
