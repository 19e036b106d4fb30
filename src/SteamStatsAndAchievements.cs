/*
 * Unlocks Steam achievements from per-achievement flags saved in PlayerPrefs. Start registers
 * three Steam callbacks, and Update keeps asking Steam for the current user's stats until the
 * request is accepted. Once OnUserStatsReceived has marked the stats valid and loaded each
 * achievement's unlocked state, Update checks every still-locked entry of m_Achievements against
 * its PlayerPrefs key. UnlockAchievement flags the entry, tells Steam, and requests a store, which
 * Update performs with one StoreStats call at the end of the frame. OnUserStatsStored reloads from
 * Steam when a store is rejected with an invalid-parameter result, and OnAchievementStored only
 * logs.
 */
using UnityEngine;
using Steamworks;

//
// Reads the achievement flags stored in PlayerPrefs and unlocks the matching Steam achievements.
//
class SteamStatsAndAchievements : MonoBehaviour
{

    /// <summary>
    /// Each member's name, turned into a string by ToString(), is the API name sent to Steam in
    /// SetAchievement, GetAchievement and GetAchievementDisplayAttribute, so renaming a member
    /// points it at a different Steam achievement.
    /// </summary>
    private enum Achievement : int
    {
        ACH_01,
        ACH_02,
        ACH_03,
        ACH_04,
        ACH_05,
        ACH_06,
        ACH_07,
        ACH_08,
        ACH_09,
        ACH_10,
        ACH_11,
        ACH_12,
        ACH_13,
        ACH_14,
        ACH_15,
        ACH_16,
        ACH_17,
        ACH_18,
        ACH_19,
        ACH_20,
        ACH_21,
        ACH_22,
        ACH_23,
        ACH_24,
        ACH_25,
        ACH_26,
        ACH_27,
        ACH_28,
        ACH_29,
        ACH_30,
        ACH_31,
        ACH_32,
        ACH_33,
        ACH_34,
        ACH_35,
        ACH_36,
    };

    /// <summary>
    /// Holds one entry per enum member, each starting with an empty name and description;
    /// OnUserStatsReceived replaces both with Steam's display text when its lookup succeeds. An
    /// achievement is only checked in Update if it has an entry here and a case in the switch.
    /// </summary>
    private Achievement_t[] m_Achievements = new Achievement_t[] {
        new Achievement_t(Achievement.ACH_01, "", ""),
		new Achievement_t(Achievement.ACH_02, "", ""),
		new Achievement_t(Achievement.ACH_03, "", ""),
		new Achievement_t(Achievement.ACH_04, "", ""),
		new Achievement_t(Achievement.ACH_05, "", ""),
		new Achievement_t(Achievement.ACH_06, "", ""),
		new Achievement_t(Achievement.ACH_07, "", ""),
		new Achievement_t(Achievement.ACH_08, "", ""),
		new Achievement_t(Achievement.ACH_09, "", ""),
		new Achievement_t(Achievement.ACH_10, "", ""),
        new Achievement_t(Achievement.ACH_11, "", ""),
		new Achievement_t(Achievement.ACH_12, "", ""),
		new Achievement_t(Achievement.ACH_13, "", ""),
		new Achievement_t(Achievement.ACH_14, "", ""),
		new Achievement_t(Achievement.ACH_15, "", ""),
		new Achievement_t(Achievement.ACH_16, "", ""),
		new Achievement_t(Achievement.ACH_17, "", ""),
		new Achievement_t(Achievement.ACH_18, "", ""),
		new Achievement_t(Achievement.ACH_19, "", ""),
		new Achievement_t(Achievement.ACH_20, "", ""),
        new Achievement_t(Achievement.ACH_21, "", ""),
		new Achievement_t(Achievement.ACH_22, "", ""),
		new Achievement_t(Achievement.ACH_23, "", ""),
		new Achievement_t(Achievement.ACH_24, "", ""),
		new Achievement_t(Achievement.ACH_25, "", ""),
		new Achievement_t(Achievement.ACH_26, "", ""),
		new Achievement_t(Achievement.ACH_27, "", ""),
		new Achievement_t(Achievement.ACH_28, "", ""),
		new Achievement_t(Achievement.ACH_29, "", ""),
		new Achievement_t(Achievement.ACH_30, "", ""),
        new Achievement_t(Achievement.ACH_31, "", ""),
		new Achievement_t(Achievement.ACH_32, "", ""),
		new Achievement_t(Achievement.ACH_33, "", ""),
		new Achievement_t(Achievement.ACH_34, "", ""),
        new Achievement_t(Achievement.ACH_35, "", ""),
		new Achievement_t(Achievement.ACH_36, "", ""),
	};

    // Our GameID
    CGameID m_GameID;

    // Did we get the stats from Steam?
    bool m_bRequestedStats;
    /// <summary>
    /// Becomes true only in OnUserStatsReceived after a successful result for this game; until then
    /// Update returns before touching any achievement.
    /// </summary>
    bool m_bStatsValid;

    // Should we store stats this frame?
    bool m_bStoreStats;

    // Current Stat details
    float m_flGameFeetTraveled;
    float m_ulTickCountGameStart;
    double m_flGameDurationSeconds;

    int m_nTotalGamesPlayed;
    int m_nTotalNumWins;
    int m_nTotalNumLosses;
    float m_flTotalFeetTraveled;
    float m_flMaxFeetTraveled;
    float m_flAverageSpeed;

    /// <summary>
    /// Hold the handlers registered in Start; Steam delivers the results of RequestCurrentStats,
    /// StoreStats and each stored achievement through them.
    /// </summary>
    protected Callback<UserStatsReceived_t> m_UserStatsReceived;
    protected Callback<UserStatsStored_t> m_UserStatsStored;
    protected Callback<UserAchievementStored_t> m_UserAchievementStored;

    /// <summary>
    /// Mutable record for one achievement. Because it is a class, the foreach variables in Update
    /// and OnUserStatsReceived refer to the array's own objects, so setting m_bAchieved there
    /// changes the stored entry, and GetAchievement can write into the field through out.
    /// </summary>
    private class Achievement_t
    {
        public Achievement m_eAchievementID;
        public string m_strName;
        public string m_strDescription;
        public bool m_bAchieved;


        /// <summary>
        /// Creates an Achievement. You must also mirror the data provided here in https://partner.steamgames.com/apps/achievements/yourappid
        /// </summary>
        /// <param name="achievementID">The "API Name Progress Stat" used to uniquely identify the achievement.</param>
        /// <param name="name">The "Display Name" that will be shown to players in game and on the Steam Community.</param>
        /// <param name="desc">The "Description" that will be shown to players in game and on the Steam Community.</param>
        public Achievement_t(Achievement achievementID, string name, string desc)
        {
            m_eAchievementID = achievementID;
            m_strName = name;
            m_strDescription = desc;
            // Every entry starts locked, so nothing counts as unlocked until Steam's state has
            // been loaded.
            m_bAchieved = false;
        }
    }

    private void Start()
    {
        // Without an initialized Steam, no callbacks are registered and m_GameID keeps its
        // default; Update returns on the same check, so the component does nothing.
        if (!SteamManager.Initialized)
            return;

        // The app ID wrapped as a game ID; each callback compares its 64-bit value with the
        // callback's m_nGameID to drop results for other games.
        m_GameID = new CGameID(SteamUtils.GetAppID());

        m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
        m_UserStatsStored = Callback<UserStatsStored_t>.Create(OnUserStatsStored);
        m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);

        // Resets both flags so the first Update issues the stats request and skips achievements
        // until the reply arrives.
        m_bRequestedStats = false;
        m_bStatsValid = false;
    }

    /// <summary>
    /// Runs every frame in two phases: keep requesting stats until RequestCurrentStats reports
    /// success, then, once the stats are valid, check the locked achievements and send any unlocks
    /// with StoreStats.
    /// </summary>
    private void Update()
    {
        if (!SteamManager.Initialized)
            return;

        // Get info from Steam
        if (!m_bRequestedStats)
        {
            // Is Steam Loaded? if no, can't get stats, done
            if (!SteamManager.Initialized)
            {
                m_bRequestedStats = true;
                return;
            }

            // If yes, request our stats
            bool bSuccess = SteamUserStats.RequestCurrentStats();

            // This function should only return false if we weren't logged in, and we already checked that.
            // But handle it being false again anyway, just ask again later.
            m_bRequestedStats = bSuccess;

        }

        // A successful request is not enough: the stats arrive later through OnUserStatsReceived,
        // so every frame between the request and that callback stops here.
        if (!m_bStatsValid)
            return;

        // Achievements

        foreach (var achievement in m_Achievements)
        {
            // Already got it? get out
            if (achievement.m_bAchieved)
                continue;

            // For each achievement, check our condition
            switch (achievement.m_eAchievementID)
            {
                // Each case reads key AchNN for member ACH_NN; PlayerPrefs.GetInt returns 0 for a
                // missing key, so only a stored value above zero unlocks. For example, Ach01 = 1
                // unlocks ACH_01, while 0, a negative value or no key leaves it locked, and it is
                // checked again next frame.
                case Achievement.ACH_01:
                    if (PlayerPrefs.GetInt("Ach01") > 0)
                    {
                        // Sets m_bAchieved, so from the next frame the check above the switch
                        // skips this entry before PlayerPrefs is read again.
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_02:
                    if (PlayerPrefs.GetInt("Ach02") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_03:
                    if (PlayerPrefs.GetInt("Ach03") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_04:
                    if (PlayerPrefs.GetInt("Ach04") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_05:
                    if (PlayerPrefs.GetInt("Ach05") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;
                // If several keys are positive in the same frame, each is unlocked here in array
                // order and all of them share the single StoreStats call after the loop.
                case Achievement.ACH_06:
                    if (PlayerPrefs.GetInt("Ach06") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_07:
                    if (PlayerPrefs.GetInt("Ach07") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_08:
                    if (PlayerPrefs.GetInt("Ach08") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_09:
                    if (PlayerPrefs.GetInt("Ach09") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;
                // An entry already unlocked on Steam arrives with m_bAchieved true from
                // OnUserStatsReceived and never reaches this switch, whatever its PlayerPrefs
                // value.
                case Achievement.ACH_10:
                    if (PlayerPrefs.GetInt("Ach10") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_11:
                    if (PlayerPrefs.GetInt("Ach11") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_12:
                    if (PlayerPrefs.GetInt("Ach12") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_13:
                    if (PlayerPrefs.GetInt("Ach13") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_14:
                    if (PlayerPrefs.GetInt("Ach14") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_15:
                    if (PlayerPrefs.GetInt("Ach15") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_16:
                    if (PlayerPrefs.GetInt("Ach16") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_17:
                    if (PlayerPrefs.GetInt("Ach17") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_18:
                    if (PlayerPrefs.GetInt("Ach18") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_19:
                    if (PlayerPrefs.GetInt("Ach19") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_20:
                    if (PlayerPrefs.GetInt("Ach20") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                // The keys are only read here; nothing in this class writes PlayerPrefs, so the
                // flags must be set by other code.
                case Achievement.ACH_21:
                    if (PlayerPrefs.GetInt("Ach21") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_22:
                    if (PlayerPrefs.GetInt("Ach22") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_23:
                    if (PlayerPrefs.GetInt("Ach23") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_24:
                    if (PlayerPrefs.GetInt("Ach24") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_25:
                    if (PlayerPrefs.GetInt("Ach25") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_26:
                    if (PlayerPrefs.GetInt("Ach26") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_27:
                    if (PlayerPrefs.GetInt("Ach27") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_28:
                    if (PlayerPrefs.GetInt("Ach28") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_29:
                    if (PlayerPrefs.GetInt("Ach29") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_30:
                    if (PlayerPrefs.GetInt("Ach30") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_31:
                    if (PlayerPrefs.GetInt("Ach31") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_32:
                    if (PlayerPrefs.GetInt("Ach32") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_33:
                    if (PlayerPrefs.GetInt("Ach33") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_34:
                    if (PlayerPrefs.GetInt("Ach34") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_35:
                    if (PlayerPrefs.GetInt("Ach35") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    break;

                case Achievement.ACH_36:
                    if (PlayerPrefs.GetInt("Ach36") > 0)
                    {
                        UnlockAchievement(achievement);
                    }
                    // There is no default branch, so an enum member added without a case here is
                    // never unlocked.
                    break;
            }
        }

        //Store stats in the Steam database if necessary
        if (m_bStoreStats)
        {
            // already set any achievements in UnlockAchievement

            bool bSuccess = SteamUserStats.StoreStats();
            // If this failed, we never sent anything to the server, try
            // again later.
            m_bStoreStats = !bSuccess;
        }
    }

    //-----------------------------------------------------------------------------
    // Purpose: Unlock this achievement
    //-----------------------------------------------------------------------------
    private void UnlockAchievement(Achievement_t achievement)
    {
        // The entry is flagged locally before Steam is told, so later frames skip it.
        // SetAchievement receives the enum name as the API name, and m_bStoreStats defers the
        // actual upload to the single StoreStats call at the end of Update.
        achievement.m_bAchieved = true;

        // mark it down
        SteamUserStats.SetAchievement(achievement.m_eAchievementID.ToString());

        // Store stats end of frame
        m_bStoreStats = true;
    }

    //-----------------------------------------------------------------------------
    // Purpose: We have stats data from Steam. It is authoritative, so update
    //			our data with those results now.
    //-----------------------------------------------------------------------------
    private void OnUserStatsReceived(UserStatsReceived_t pCallback)
    {
        // This handler can be reached directly from OnUserStatsStored as well as from Steam, so it
        // repeats the initialization check.
        if (!SteamManager.Initialized)
            return;

        // we may get callbacks for other games' stats arriving, ignore them
        if ((ulong)m_GameID == pCallback.m_nGameID)
        {
            // Only a successful result loads state. Any other result is logged and m_bStatsValid
            // keeps its value, and because m_bRequestedStats is already true, Update does not
            // issue a new request.
            if (EResult.k_EResultOK == pCallback.m_eResult)
            {
                Debug.Log("Received stats and achievements from Steam\n");

                // Set before the loop, but the loop runs within this same call, so Update never
                // sees valid stats with unloaded flags.
                m_bStatsValid = true;

                // load achievements
                foreach (Achievement_t ach in m_Achievements)
                {
                    // Overwrites m_bAchieved with Steam's value for that API name, which also
                    // undoes a local unlock that Steam has reverted.
                    bool ret = SteamUserStats.GetAchievement(ach.m_eAchievementID.ToString(), out ach.m_bAchieved);
                    if (ret)
                    {
                        // Display text is fetched only when the lookup succeeded; otherwise the
                        // empty strings from m_Achievements remain.
                        ach.m_strName = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "name");
                        ach.m_strDescription = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "desc");
                    }
                    else
                    {
                        Debug.LogWarning("SteamUserStats.GetAchievement failed for Achievement " + ach.m_eAchievementID + "\nIs it registered in the Steam Partner site?");
                    }
                }
            }
            else
            {
                Debug.Log("RequestStats - failed, " + pCallback.m_eResult);
            }
        }
    }

    //-----------------------------------------------------------------------------
    // Purpose: Our stats data was stored!
    //-----------------------------------------------------------------------------
    private void OnUserStatsStored(UserStatsStored_t pCallback)
    {
        // we may get callbacks for other games' stats arriving, ignore them
        if ((ulong)m_GameID == pCallback.m_nGameID)
        {
            if (EResult.k_EResultOK == pCallback.m_eResult)
            {
                Debug.Log("StoreStats - success");
            }
            else if (EResult.k_EResultInvalidParam == pCallback.m_eResult)
            {
                // One or more stats we set broke a constraint. They've been reverted,
                // and we should re-iterate the values now to keep in sync.
                Debug.Log("StoreStats - some failed to validate");
                // Fake up a callback here so that we re-load the values.
                UserStatsReceived_t callback = new UserStatsReceived_t();
                // A synthetic OK result carrying this game's ID passes both checks in
                // OnUserStatsReceived, so that handler reloads every achievement's state from
                // Steam as if a new stats reply had arrived.
                callback.m_eResult = EResult.k_EResultOK;
                callback.m_nGameID = (ulong)m_GameID;
                // After the reload, any achievement Steam reverted is locked again locally, so
                // Update unlocks it again next frame if its PlayerPrefs key is still above zero.
                OnUserStatsReceived(callback);
            }
            else
            {
                Debug.Log("StoreStats - failed, " + pCallback.m_eResult);
            }
        }
    }

    //-----------------------------------------------------------------------------
    // Purpose: An achievement was stored
    //-----------------------------------------------------------------------------
    private void OnAchievementStored(UserAchievementStored_t pCallback)
    {
        // we may get callbacks for other games' stats arriving, ignore them
        if ((ulong)m_GameID == pCallback.m_nGameID)
        {
            // A maximum progress of 0 marks a full unlock; otherwise the callback reports
            // progress, for example current 3 and maximum 10 logs (3,10).
            if (0 == pCallback.m_nMaxProgress)
            {
                Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' unlocked!");
            }
            else
            {
                Debug.Log("Achievement '" + pCallback.m_rgchAchievementName + "' progress callback, (" + pCallback.m_nCurProgress + "," + pCallback.m_nMaxProgress + ")");
            }
        }
    }
}
