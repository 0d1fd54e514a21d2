// Stand-in for the Unity Ads SDK: a video always stands ready, and showing it prints that it played.
// How the viewer ends it (finished, skipped or failed) is set by the host's `ad` command.
using System;

namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady()
		{
			return true;
		}

		public static void Show()
		{
			Console.WriteLine("Unity Ads: video played");
		}

		public static void Show(ShowOptions options)
		{
			Show();
			options.resultCallback(result);
		}
	}
}
