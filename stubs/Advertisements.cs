// Stand-in for the Unity Ads SDK: no ad network is reached; showing a video prints one line.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		private static bool initialized;

		public static bool isSupported { get { return true; } }

		public static void Initialize (string gameId)
		{
			initialized = true;
		}

		public static bool IsReady ()
		{
			return initialized;
		}

		public static void Show ()
		{
			Console.WriteLine ("ad: Unity Ads video");
		}
	}
}
