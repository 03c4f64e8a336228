// Stand-in for Unity's ad service (UnityEngine.Advertisements) and Unity Analytics. No network: a
// rewarded video is ready unless a test says otherwise, answers with `result`, and every ad shown
// and event sent is kept.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool videoReady = true;
		public static ShowResult result = ShowResult.Finished;
		/// <summary>The placements shown, newest last; the plain ad is "video".</summary>
		public static readonly List<string> shown = new List<string>();
		public static bool bannerHidden;

		public static bool IsReady(string placementId) { return videoReady; }
		public static void Show() { shown.Add("video"); }
		public static void Show(string placementId, ShowOptions options)
		{
			shown.Add(placementId);
			options?.resultCallback?.Invoke(result);
		}

		public static class Banner
		{
			public static void Hide() { bannerHidden = true; }
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		/// <summary>The custom events sent, newest last.</summary>
		public static readonly List<(string name, IDictionary<string, object> data)> events = new List<(string, IDictionary<string, object>)>();
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) { events.Add((customEventName, eventData)); }
	}
}
