// Stand-in for EasyCodeScanner, the phone camera's code scanner: launchScanner prints its prompt and
// opens the scanner; the code that the camera reads (Read, given by the host) goes to OnScannerMessage.
using System;
using UnityEngine;

public static class EasyCodeScanner
{
	public static event Action<string> OnScannerMessage, OnScannerEvent, OnDecoderMessage;
	static bool open;

	public static void Initialize () {}

	public static void launchScanner (bool showUI, string text)
	{
		open = true;
		Engine.Show("scanner open: " + text);
	}

	public static void Read (string code)
	{
		if (!open) { Engine.Show("the scanner is not open"); return; }
		open = false;
		Engine.Show("scanner read " + code);
		if (OnScannerMessage != null) OnScannerMessage(code);
	}
}
