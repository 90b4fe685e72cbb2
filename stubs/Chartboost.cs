// Stand-in for the Chartboost SDK (ChartboostSDK): no network. A cached interstitial is there from the
// next frame; showing one prints it and uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public static class CBLocation
	{
		public const string Default = "Default";
	}

	public static class Chartboost
	{
		static HashSet<string> cached = new HashSet<string>();

		public static void cacheInterstitial(string location) => Engine.Later(() => cached.Add(location));
		public static bool hasInterstitial(string location) => cached.Contains(location);

		public static void showInterstitial(string location)
		{
			if (cached.Remove(location))
				Engine.Say("[chartboost] interstitial shown at " + location);
		}
	}
}
