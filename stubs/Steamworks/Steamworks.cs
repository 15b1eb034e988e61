// Stands in for Steamworks.NET (namespace Steamworks): only the members the game calls, for its stats
// and achievements. No Steam client can run here: this stand-in takes its place in the process, so
// SteamAPI reports it running, SteamUserStats keeps the stats and achievements in memory for the
// running process, and no callback is ever raised.

using System;
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamAPI
    {
        public static bool Init()
        {
            return true;
        }

        public static void Shutdown()
        {
        }

        public static bool IsSteamRunning()
        {
            return true;
        }
    }

    public struct AppId_t
    {
        public uint m_AppId;

        public AppId_t(uint value)
        {
            m_AppId = value;
        }
    }

    public static class SteamUtils
    {
        /// <summary>
        /// No Steam client gives an app ID, so it is the invalid ID 0.
        /// </summary>
        public static AppId_t GetAppID()
        {
            return new AppId_t(0);
        }
    }

    public struct CGameID
    {
        public ulong m_GameID;

        public CGameID(AppId_t nAppID)
        {
            m_GameID = nAppID.m_AppId;
        }

        public static explicit operator ulong(CGameID that)
        {
            return that.m_GameID;
        }
    }

    public enum EResult
    {
        k_EResultOK = 1,
        k_EResultFail = 2,
        k_EResultInvalidParam = 8,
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
    }

    /// <summary>
    /// Holds a callback registration. Nothing posts callbacks here, so the handler is only kept.
    /// </summary>
    public sealed class Callback<T>
    {
        public delegate void DispatchDelegate(T param);

        private readonly DispatchDelegate m_Func;

        private Callback(DispatchDelegate func)
        {
            m_Func = func;
        }

        public static Callback<T> Create(DispatchDelegate func)
        {
            return new Callback<T>(func);
        }
    }

    /// <summary>
    /// Stats and achievements kept in memory, by API name.
    /// </summary>
    public static class SteamUserStats
    {
        private static readonly Dictionary<string, int> intStats = new Dictionary<string, int>();
        private static readonly Dictionary<string, float> floatStats = new Dictionary<string, float>();
        private static readonly Dictionary<string, bool> achievements = new Dictionary<string, bool>();

        public static bool RequestCurrentStats()
        {
            return true;
        }

        public static bool GetStat(string pchName, out int pData)
        {
            return intStats.TryGetValue(pchName, out pData);
        }

        public static bool GetStat(string pchName, out float pData)
        {
            return floatStats.TryGetValue(pchName, out pData);
        }

        public static bool SetStat(string pchName, int nData)
        {
            intStats[pchName] = nData;
            return true;
        }

        public static bool SetStat(string pchName, float fData)
        {
            floatStats[pchName] = fData;
            return true;
        }

        /// <summary>
        /// There is nowhere further to send the values, so storing always succeeds.
        /// </summary>
        public static bool StoreStats()
        {
            return true;
        }

        public static bool SetAchievement(string pchName)
        {
            achievements[pchName] = true;
            return true;
        }

        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            achievements.TryGetValue(pchName, out pbAchieved);
            return true;
        }

        /// <summary>
        /// No achievement texts are held: "name" gives the API name, any other key an empty string.
        /// </summary>
        public static string GetAchievementDisplayAttribute(string pchName, string pchKey)
        {
            return pchKey == "name" ? pchName : "";
        }
    }
}
