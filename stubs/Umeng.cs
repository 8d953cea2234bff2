// Stand-in for the Umeng SDK (analytics and online parameters), which can't be had here: only the
// members that the scripts call. Nothing is sent: each call is kept in Record with its values, and
// the online parameters are what a test or a try puts in OnlineConfig, as the Umeng console would.
using System.Collections.Generic;

namespace Umeng
{
	public static class Analytics
	{
		/// <summary>Each call made, as "method(value, value)".</summary>
		public static readonly List<string> Record = new List<string>();
		public static readonly Dictionary<string, string> OnlineConfig = new Dictionary<string, string>();
		/// <summary>The app key and channel of the session, handed to onResume.</summary>
		public static string AppKey = string.Empty;
		public static string ChannelId = string.Empty;

		internal static void Log(string method, params object[] values)
		{
			Record.Add(method + "(" + string.Join(", ", values) + ")");
		}

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			AppKey = appKey;
			ChannelId = channelId;
			Log("StartWithAppKeyAndChannelId", appKey, channelId);
		}

		public static void UpdateOnlineConfig()
		{
			Log("UpdateOnlineConfig");
		}

		/// <summary>The parameter, or an empty string where it is missing.</summary>
		public static string GetConfigParamForKey(string key)
		{
			string value;
			return OnlineConfig.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static void Event(string eventId)
		{
			Log("Event", eventId);
		}

		public static void Event(string eventId, string label)
		{
			Log("Event", eventId, label);
		}

		public static void onResume(string appKey, string channelId)
		{
			Log("onResume", appKey, channelId);
		}

		public static void onPause()
		{
			Log("onPause");
		}

		public static void onKillProcess()
		{
			Log("onKillProcess");
		}
	}

	public static class GA
	{
		public static void StartLevel(string level)
		{
			Analytics.Log("StartLevel", level);
		}

		public static void FinishLevel(string level)
		{
			Analytics.Log("FinishLevel", level);
		}

		public static void FailLevel(string level)
		{
			Analytics.Log("FailLevel", level);
		}

		public static void Use(string item, int amount, float price)
		{
			Analytics.Log("Use", item, amount, price);
		}

		public static void Buy(string item, int amount, double price)
		{
			Analytics.Log("Buy", item, amount, price);
		}
	}
}
