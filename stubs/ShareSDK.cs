// Stand-in for ShareSDK: the share menu prints what is shared and answers the result handler with
// Success and the content; MiniJSON hands on to LitJson.
using System.Collections;
using LitJson;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
	public enum ResponseState { Success = 1, Fail, Cancel }

	public enum PlatformType { Any = 0 }

	public enum MenuArrowDirection { MenuArrowDirectionUp = 1 }

	public delegate void ShareResultEvent (ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end);

	public static class ShareSDK
	{
		static bool open;

		public static void showShareMenu (PlatformType[] platforms, Hashtable content, int x, int y, MenuArrowDirection direction, ShareResultEvent resultHandler)
		{
			open = true;
			Engine.Show("share menu at " + x + "," + y + " shares " + MiniJSON.jsonEncode(content));
			resultHandler(ResponseState.Success, PlatformType.Any, content, null, true);
		}

		public static void close ()
		{
			if (open) Engine.Show("share menu closed");
			open = false;
		}
	}

	public static class MiniJSON
	{
		public static string jsonEncode (object json) { return JsonMapper.ToJson(json); }
	}
}
