// Stand-in for the Unity Ads SDK: a video always stands ready, and showing it prints that it played.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady()
		{
			return true;
		}

		public static void Show()
		{
			Console.WriteLine("Unity Ads: video played");
		}
	}
}
