// Stand-in for the Chartboost SDK: a rewarded video always stands ready and plays through, raising
// didCompleteRewardedVideo; an interstitial prints that it showed.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public static class Chartboost
	{
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static bool hasRewardedVideo(CBLocation location)
		{
			return true;
		}

		public static void showRewardedVideo(CBLocation location)
		{
			Console.WriteLine("Chartboost: rewarded video played at " + location);
			if (didCompleteRewardedVideo != null)
				didCompleteRewardedVideo(location, 0);
		}

		public static void showInterstitial(CBLocation location)
		{
			Console.WriteLine("Chartboost: interstitial shown at " + location);
		}
	}
}
