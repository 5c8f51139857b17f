// Plain stand-ins for the services the game talks to: Unity Ads (an ad that ends at once), Unity
// Analytics, and the Android plug-in's Play Games sign-in, local notifications and push service.
// No server or device is reached; each call prints what it would do.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static bool isShowing { get; private set; }

		public static void Initialize (string appId, bool testMode)
		{
			initialized = true;
			Console.WriteLine ("[ads] initialized " + appId);
		}

		public static bool isReady () { return initialized; }

		/// <summary>The ad is watched to its end at once.</summary>
		public static void Show ()
		{
			Console.WriteLine ("[ads] ad shown");
			isShowing = false;
		}
	}
}

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static void StartSDK (string appId) { Console.WriteLine ("[analytics] started " + appId); }
	}
}

/// <summary>The plug-in's managers live on one GameObject each that survives level loads.</summary>
public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	static T _instance;

	public static T instance {
		get {
			if (!_instance) {
				var go = new GameObject (typeof (T).Name);
				DontDestroyOnLoad (go);
				_instance = go.AddComponent<T> ();
			}
			return _instance;
		}
	}
}

/// <summary>The not-connected state comes first, so the default means not connected.</summary>
public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	public static GPConnectionState state;

	public void connect ()
	{
		Console.WriteLine ("[play games] connected");
		state = GPConnectionState.STATE_CONNECTED;
		SA_Singleton<GooglePlayManager>.instance.player.icon = new Texture2D (96, 96) { name = "player icon" };
	}
}

public class GooglePlayer
{
	public Texture2D icon;
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public readonly GooglePlayer player = new GooglePlayer ();

	public void ShowAchievementsUI () { Console.WriteLine ("[play games] achievements shown"); }

	public void submitScoreById (string leaderboardId, int score)
	{
		Console.WriteLine ("[play games] score " + score + " submitted to " + leaderboardId);
	}
}

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager>
{
	public class Notification
	{
		public int id, seconds;
		public string title, message;
	}

	int lastId;
	public readonly List<Notification> scheduled = new List<Notification> ();

	public void CancelAllLocalNotifications ()
	{
		scheduled.Clear ();
		Console.WriteLine ("[notifications] all cancelled");
	}

	public int ScheduleLocalNotification (string title, string message, int seconds)
	{
		var n = new Notification { id = ++lastId, title = title, message = message, seconds = seconds };
		scheduled.Add (n);
		Console.WriteLine ("[notifications] #" + n.id + " in " + seconds + " s: " + title + " " + message);
		return n.id;
	}
}

public class GoogleCloudMessageService : SA_Singleton<GoogleCloudMessageService>
{
	public void InitOneSignalNotifications () { Console.WriteLine ("[push] notifications set up"); }

	public void RgisterDevice () { Console.WriteLine ("[push] device registered"); }
}
