// Stand-in for Steamworks.NET and the Steam client (namespace Steamworks): the app's achievements
// are kept in memory, and every result reaches the game only through the registered callbacks, run
// when SteamAPI.RunCallbacks is called (SteamManager does it each frame).
using System;
using System.Collections.Generic;

namespace Steamworks
{
	public enum EResult
	{
		k_EResultOK = 1,
		k_EResultInvalidParam = 8,
	}

	public struct AppId_t
	{
		public uint m_AppId;

		public AppId_t(uint value) { m_AppId = value; }
	}

	public struct CGameID
	{
		public ulong m_GameID;

		public CGameID(AppId_t nAppID) { m_GameID = nAppID.m_AppId; }

		public static explicit operator ulong(CGameID that) { return that.m_GameID; }
	}

	public struct UserStatsReceived_t
	{
		public ulong m_nGameID;
		public EResult m_eResult;
	}

	public struct UserStatsStored_t
	{
		public ulong m_nGameID;
		public EResult m_eResult;
	}

	public struct UserAchievementStored_t
	{
		public ulong m_nGameID;
		public string m_rgchAchievementName;
		public uint m_nCurProgress;
		public uint m_nMaxProgress;
	}

	public struct GameOverlayActivated_t
	{
		public byte m_bActive;
	}

	public sealed class Callback<T>
	{
		public delegate void DispatchDelegate(T param);

		internal static readonly List<Callback<T>> registered = new List<Callback<T>>();
		readonly DispatchDelegate handler;

		Callback(DispatchDelegate handler) { this.handler = handler; }

		public static Callback<T> Create(DispatchDelegate func)
		{
			Callback<T> callback = new Callback<T>(func);
			registered.Add(callback);
			SteamAPI.resets.Add(() => registered.Clear());
			return callback;
		}

		/// <summary>
		/// Queues the result for the handlers registered when the callbacks next run; a handler whose
		/// script's object has been destroyed is dropped.
		/// </summary>
		internal static void Post(T result)
		{
			SteamAPI.pending.Enqueue(() =>
			{
				registered.RemoveAll(callback => callback.handler.Target is UnityEngine.Object script && script == null);
				foreach (Callback<T> callback in registered.ToArray()) callback.handler(result);
			});
		}
	}

	public static class SteamAPI
	{
		internal static readonly Queue<Action> pending = new Queue<Action>();
		internal static readonly List<Action> resets = new List<Action>();
		internal static bool started;

		/// <summary>Starts the stand-in client.</summary>
		public static bool Init()
		{
			started = true;
			return true;
		}

		public static void RunCallbacks()
		{
			while (pending.Count > 0) pending.Dequeue()();
		}
	}

	public static class SteamUtils
	{
		public static AppId_t GetAppID() { return new AppId_t(SteamStandIn.AppId); }
	}

	public static class SteamUserStats
	{
		static ulong GameID { get { return (ulong)new CGameID(SteamUtils.GetAppID()); } }

		public static bool RequestCurrentStats()
		{
			if (!SteamAPI.started) return false;
			Callback<UserStatsReceived_t>.Post(new UserStatsReceived_t { m_nGameID = GameID, m_eResult = EResult.k_EResultOK });
			return true;
		}

		/// <summary>False for an achievement the app has not registered.</summary>
		public static bool GetAchievement(string pchName, out bool pbAchieved)
		{
			pbAchieved = SteamStandIn.achievements.TryGetValue(pchName, out SteamStandIn.Achievement a) && a.unlocked;
			return a != null;
		}

		public static string GetAchievementDisplayAttribute(string pchName, string pchKey)
		{
			if (!SteamStandIn.achievements.TryGetValue(pchName, out SteamStandIn.Achievement a)) return "";
			return pchKey == "name" ? a.displayName : (pchKey == "desc" ? a.description : "");
		}

		public static bool SetAchievement(string pchName)
		{
			if (!SteamStandIn.achievements.TryGetValue(pchName, out SteamStandIn.Achievement a)) return false;
			if (!a.unlocked)
			{
				a.unlocked = true;
				SteamStandIn.unstored.Add(pchName);
			}
			return true;
		}

		/// <summary>Answers with UserStatsStored_t, and UserAchievementStored_t for each new unlock.</summary>
		public static bool StoreStats()
		{
			if (!SteamAPI.started) return false;
			Callback<UserStatsStored_t>.Post(new UserStatsStored_t { m_nGameID = GameID, m_eResult = EResult.k_EResultOK });
			foreach (string name in SteamStandIn.unstored)
			{
				Callback<UserAchievementStored_t>.Post(new UserAchievementStored_t { m_nGameID = GameID, m_rgchAchievementName = name });
			}
			SteamStandIn.unstored.Clear();
			return true;
		}
	}

	/// <summary>What the host sets up in the stand-in client: the app, its achievements and the overlay.</summary>
	public static class SteamStandIn
	{
		internal class Achievement
		{
			internal string displayName;
			internal string description;
			internal bool unlocked;
		}

		internal static readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();
		internal static readonly List<string> unstored = new List<string>();

		public static uint AppId = 1;

		public static void RegisterAchievement(string apiName, string displayName, string description)
		{
			achievements[apiName] = new Achievement { displayName = displayName, description = description };
		}

		/// <summary>The player opens or closes the overlay.</summary>
		public static void RaiseOverlay(bool active)
		{
			Callback<GameOverlayActivated_t>.Post(new GameOverlayActivated_t { m_bActive = (byte)(active ? 1 : 0) });
		}

		/// <summary>Stops the client and forgets the app's achievements and the handlers.</summary>
		public static void Reset()
		{
			SteamAPI.started = false;
			SteamAPI.pending.Clear();
			foreach (Action reset in SteamAPI.resets) reset();
			achievements.Clear();
			unstored.Clear();
		}
	}
}
