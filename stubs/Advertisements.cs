// Stand-in for Unity Ads (UnityEngine.Advertisements): no network. Ads are ready once initialized
// with a game id; showing one prints it and a finished video reports so on a later frame.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static string gameId;

		public static void Initialize(string appId) => gameId = appId;
		public static bool IsReady() => !string.IsNullOrEmpty(gameId);
		public static bool IsReady(string placementId) => IsReady();
		public static void Show() => Show("video", null);

		public static void Show(string placementId, ShowOptions options)
		{
			bool ready = IsReady(placementId);
			if (ready)
				Engine.Say("[unityads] " + placementId + " shown");
			if (options?.resultCallback != null)
				Engine.Later(() => options.resultCallback(ready ? ShowResult.Finished : ShowResult.Failed));
		}
	}
}
