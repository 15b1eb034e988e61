/*
 * Tracks Steam achievements and a matching stat for each one through the Steamworks user-stats
 * API. Game code passes an achievement's enum name as a string to UpdateAchievements. That method
 * starts the stats request on first use, unlocks the entry in m_Achievements whose name matches,
 * sets the matching Stat_ field to 1, and asks Steam to store the result. m_bStoreStats carries a
 * pending store across calls, so a store that fails to send is attempted again on a later update.
 * When Steam answers, OnUserStatsReceived overwrites the local achieved flags, display text and
 * stat fields with Steam's values, and OnUserStatsStored runs that reload again if Steam rejects a
 * stored value.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using System.Runtime.InteropServices;
using System.Xml.Serialization;

using Microsoft.Xna.Framework.Storage;
using Steamworks;

namespace EmpyreanFrontier
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>

    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        // Steam stats and achievements. While isSteamRunning is false, the achievement code below
        // stays off.
        public bool isSteamRunning;
        /// <summary>
        /// Cast to ulong and compared with the game ID in each stats callback, so that results for
        /// other games are dropped. OnUserStatsStored also copies it into the callback it builds.
        /// </summary>
        private CGameID m_GameID;
        /// <summary>
        /// Steamworks callback objects for the stats-received, stats-stored and achievement-stored
        /// events. The three handlers below take these same result structs.
        /// </summary>
        protected Callback<UserStatsReceived_t> m_UserStatsReceived;
        protected Callback<UserStatsStored_t> m_UserStatsStored;
        protected Callback<UserAchievementStored_t> m_UserAchievementStored;
        /// <summary>
        /// Holds the return value of RequestCurrentStats. If the request fails to start, this stays
        /// false and UpdateAchievements asks again on its next call.
        /// </summary>
        private bool m_bRequestedStats;
        /// <summary>
        /// Set to true once Steam returns this game's stats with an OK result. Nothing in this file
        /// sets it back to false.
        /// </summary>
        private bool m_bStatsValid;
        /// <summary>
        /// Pending-store flag. UnlockAchievement sets it, and it is cleared only when StoreStats
        /// succeeds. A failed store is therefore tried again on the next UpdateAchievements call,
        /// even if that call unlocks nothing.
        /// </summary>
        private bool m_bStoreStats;
        /// <summary>
        /// Running total fed by AddDistanceTraveled.
        /// </summary>
        private float m_flGameFeetTraveled;

        // One entry per Achievement member; the names and descriptions are replaced by Steam's
        // when the stats arrive.
        private Achievement_t[] m_Achievements = new Achievement_t[]
        {
            new Achievement_t(Achievement.NEW_ACHIEVEMENT_1_0, "NEW_ACHIEVEMENT_1_0", ""),
            new Achievement_t(Achievement.Achievement_Campaign_Training, "Campaign Training", ""),
            new Achievement_t(Achievement.Achievement_Campaign_Zone_Complete_1, "Campaign Zone Complete 1", ""),
            new Achievement_t(Achievement.Achievement_Campaign_Zone_Complete_2, "Campaign Zone Complete 2", ""),
            new Achievement_t(Achievement.Achievement_Campaign_Zone_Complete_3, "Campaign Zone Complete 3", ""),
            new Achievement_t(Achievement.Achievement_Campaign_Zone_Complete_4, "Campaign Zone Complete 4", ""),
            new Achievement_t(Achievement.Achievement_Campaign_Zone_Complete_5, "Campaign Zone Complete 5", ""),
            new Achievement_t(Achievement.Achievement_Campaign_Easy, "Campaign Easy", ""),
            new Achievement_t(Achievement.Achievement_Campaign_Normal, "Campaign Normal", ""),
            new Achievement_t(Achievement.Achievement_Campaign_Hard, "Campaign Hard", ""),
            new Achievement_t(Achievement.Achievement_The_Bastion, "The Bastion", ""),
            new Achievement_t(Achievement.Achievement_The_Phoenix, "The Phoenix", ""),
            new Achievement_t(Achievement.Achievement_The_Reclaimer, "The Reclaimer", ""),
            new Achievement_t(Achievement.Achievement_The_Regent, "The Regent", ""),
            new Achievement_t(Achievement.Achievement_Mining_Boss, "Mining Boss", ""),
            new Achievement_t(Achievement.Achievement_Shipyard_Boss, "Shipyard Boss", ""),
            new Achievement_t(Achievement.Achievement_Tech_Boss, "Tech Boss", ""),
            new Achievement_t(Achievement.Achievement_Blockade_Runner, "Blockade Runner", ""),
            new Achievement_t(Achievement.Achievement_Springing_The_Trap, "Springing The Trap", ""),
            new Achievement_t(Achievement.Achievement_Best_Offense, "Best Offense", ""),
            new Achievement_t(Achievement.Achievement_Not_A_Moon, "Not A Moon", ""),
            new Achievement_t(Achievement.Achievement_Ultimate_Warship, "Ultimate Warship", ""),
            new Achievement_t(Achievement.Achievement_Veteran_Fleet, "Veteran Fleet", ""),
        };

        // Local copies of the Steam stats, one per achievement, set to 1 on unlock.
        private int Stat_Campaign_Training;
        private int Stat_Campaign_Zone_Complete_1;
        private int Stat_Campaign_Zone_Complete_2;
        private int Stat_Campaign_Zone_Complete_3;
        private int Stat_Campaign_Zone_Complete_4;
        private int Stat_Campaign_Zone_Complete_5;
        private int Stat_Campaign_Easy;
        private int Stat_Campaign_Normal;
        private int Stat_Campaign_Hard;
        private int Stat_The_Bastion;
        private int Stat_The_Phoenix;
        private int Stat_The_Reclaimer;
        private int Stat_The_Regent;
        private int Stat_Mining_Boss;
        private int Stat_Shipyard_Boss;
        private int Stat_Tech_Boss;
        private int Stat_Blockade_Runner;
        private int Stat_Springing_The_Trap;
        private int Stat_Best_Offense;
        private int Stat_Not_A_Moon;
        private int Stat_Ultimate_Warship;
        private int Stat_Veteran_Fleet;

        /// <summary>
        /// Plain value struct holding a flag, two hotspot coordinates and two native handles stored
        /// as IntPtr.
        /// </summary>
        public struct IconInfo
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }

        /// <summary>
        /// Sequential layout keeps the name and time fields in their declared order when the struct
        /// is marshalled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct fileTimeStruct
        {
            public string nameFTS;
            public DateTime timeFTS;
        }

        /// <summary>
        /// The member names, obtained through ToString, are both the API names sent to Steam and
        /// the strings callers pass to UpdateAchievements. Renaming a member therefore changes
        /// which Steam achievement it addresses. Lookups go by name, not by these numeric values.
        /// </summary>
        private enum Achievement : int
        {
            /// <summary>
            /// This member has an entry in m_Achievements, so UpdateAchievements can unlock it, but
            /// it has no Stat_ field and no SetStat branch.
            /// </summary>
            NEW_ACHIEVEMENT_1_0 = 0,
            Achievement_Campaign_Training = 1,
            Achievement_Campaign_Zone_Complete_1 = 2,
            Achievement_Campaign_Zone_Complete_2 = 3,
            Achievement_Campaign_Zone_Complete_3 = 4,
            Achievement_Campaign_Zone_Complete_4 = 5,
            Achievement_Campaign_Zone_Complete_5 = 6,
            Achievement_Campaign_Easy = 7,
            Achievement_Campaign_Normal = 8,
            Achievement_Campaign_Hard = 9,
            Achievement_The_Bastion = 10,
            Achievement_The_Phoenix = 11,
            Achievement_The_Reclaimer = 12,
            Achievement_The_Regent = 13,
            Achievement_Mining_Boss = 14,
            Achievement_Shipyard_Boss = 15,
            Achievement_Tech_Boss = 16,
            Achievement_Blockade_Runner = 17,
            Achievement_Springing_The_Trap = 18,
            Achievement_Best_Offense = 19,
            Achievement_Not_A_Moon = 20,
            Achievement_Ultimate_Warship = 21,
            Achievement_Veteran_Fleet = 22,
        };

        /// <summary>
        /// Example: passing "Achievement_Tech_Boss" matches Achievement.Achievement_Tech_Boss,
        /// whose ToString gives the same text, so UnlockAchievement marks it and sets
        /// m_bStoreStats. The store block then sets Stat_Tech_Boss to 1, sends it as
        /// "Stat_Tech_Boss" and calls StoreStats. A null, empty or unknown name matches nothing,
        /// because string == is ordinal and returns false for null. In that case the call only
        /// retries a store that is still pending.
        /// </summary>
        public void UpdateAchievements(string inAchivementToUnlock)
        {
            // While Steam is not running, nothing is requested, unlocked or stored, and
            // m_bStoreStats keeps whatever value it had.
            if (!isSteamRunning)
            {
                return;
            }

            // The first call with Steam running starts the asynchronous stats request. Its results
            // arrive later through OnUserStatsReceived, not during this call.
            if (!m_bRequestedStats)
            {

                // Is Steam loaded? If not we can't get stats.
                if (!isSteamRunning)
                {
                    m_bRequestedStats = true;
                    return;
                }

                // Request user stats.
                m_bRequestedStats = SteamUserStats.RequestCurrentStats();
            }

            //
            // Unlock achievements as required.

            foreach (Achievement_t ach in m_Achievements)
            {
                // Case-sensitive, ordinal comparison against the enum member name. The names are
                // distinct, so at most one entry matches.
                if (inAchivementToUnlock == ach.m_eAchievementID.ToString() )
                {
                    // Runs even if the entry is already marked achieved. It sets m_bStoreStats, so
                    // the store block below runs in this same call.
                    UnlockAchievement(ach);
                }
            }

            //
            // Increment stats and check for unlock 
            // conditions.
            //

            if (m_bStoreStats)
            {

                // Each branch finds the stat for an achievement by swapping the Achievement_
                // prefix for Stat_ and sets it to 1. The stat names written here must match the
                // names read back in OnUserStatsReceived, or the two sides drift apart.
                if(inAchivementToUnlock == "Achievement_Campaign_Training")
                {
                    Stat_Campaign_Training = 1;
                    SteamUserStats.SetStat("Stat_Campaign_Training", Stat_Campaign_Training);
                }

                if (inAchivementToUnlock == "Achievement_Campaign_Zone_Complete_1")
                {
                    Stat_Campaign_Zone_Complete_1 = 1;
                    SteamUserStats.SetStat("Stat_Campaign_Zone_Complete_1", Stat_Campaign_Zone_Complete_1);
                }

                if (inAchivementToUnlock == "Achievement_Campaign_Zone_Complete_2")
                {
                    Stat_Campaign_Zone_Complete_2 = 1;
                    SteamUserStats.SetStat("Stat_Campaign_Zone_Complete_2", Stat_Campaign_Zone_Complete_2);
                }

                if (inAchivementToUnlock == "Achievement_Campaign_Zone_Complete_3")
                {
                    Stat_Campaign_Zone_Complete_3 = 1;
                    SteamUserStats.SetStat("Stat_Campaign_Zone_Complete_3", Stat_Campaign_Zone_Complete_3);
                }

                if (inAchivementToUnlock == "Achievement_Campaign_Zone_Complete_4")
                {
                    Stat_Campaign_Zone_Complete_4 = 1;
                    SteamUserStats.SetStat("Stat_Campaign_Zone_Complete_4", Stat_Campaign_Zone_Complete_4);
                }

                if (inAchivementToUnlock == "Achievement_Campaign_Zone_Complete_5")
                {
                    Stat_Campaign_Zone_Complete_5 = 1;
                    SteamUserStats.SetStat("Stat_Campaign_Zone_Complete_5", Stat_Campaign_Zone_Complete_5);
                }

                if(inAchivementToUnlock == "Achievement_Campaign_Easy")
                {
                    Stat_Campaign_Easy = 1;
                    SteamUserStats.SetStat("Stat_Campaign_Easy", Stat_Campaign_Easy);
                }

                if (inAchivementToUnlock == "Achievement_Campaign_Normal")
                {
                    Stat_Campaign_Normal = 1;
                    SteamUserStats.SetStat("Stat_Campaign_Normal", Stat_Campaign_Normal);
                }

                if(inAchivementToUnlock == "Achievement_Campaign_Hard")
                {
                    Stat_Campaign_Hard = 1;
                    SteamUserStats.SetStat("Stat_Campaign_Hard", Stat_Campaign_Hard);
                }

                if(inAchivementToUnlock == "Achievement_The_Bastion")
                {
                    Stat_The_Bastion = 1;
                    SteamUserStats.SetStat("Stat_The_Bastion", Stat_The_Bastion);
                }

                if(inAchivementToUnlock == "Achievement_The_Phoenix")
                {
                    Stat_The_Phoenix = 1;
                    SteamUserStats.SetStat("Stat_The_Phoenix", Stat_The_Phoenix);
                }

                if(inAchivementToUnlock == "Achievement_The_Reclaimer")
                {
                    Stat_The_Reclaimer = 1;
                    SteamUserStats.SetStat("Stat_The_Reclaimer", Stat_The_Reclaimer);
                }

                if(inAchivementToUnlock == "Achievement_The_Regent")
                {
                    Stat_The_Regent = 1;
                    SteamUserStats.SetStat("Stat_The_Regent", Stat_The_Regent);
                }

                if(inAchivementToUnlock == "Achievement_Mining_Boss")
                {
                    Stat_Mining_Boss = 1;
                    SteamUserStats.SetStat("Stat_Mining_Boss", Stat_Mining_Boss);
                }

                if(inAchivementToUnlock == "Achievement_Shipyard_Boss")
                {
                    Stat_Shipyard_Boss = 1;
                    SteamUserStats.SetStat("Stat_Shipyard_Boss", Stat_Shipyard_Boss);
                }

                if(inAchivementToUnlock == "Achievement_Tech_Boss")
                {
                    Stat_Tech_Boss = 1;
                    SteamUserStats.SetStat("Stat_Tech_Boss", Stat_Tech_Boss);
                }

                if(inAchivementToUnlock == "Achievement_Blockade_Runner")
                {
                    Stat_Blockade_Runner = 1;
                    SteamUserStats.SetStat("Stat_Blockade_Runner", Stat_Blockade_Runner);
                }

                if(inAchivementToUnlock == "Achievement_Springing_The_Trap")
                {
                    Stat_Springing_The_Trap = 1;
                    SteamUserStats.SetStat("Stat_Springing_The_Trap", Stat_Springing_The_Trap);
                }

                if(inAchivementToUnlock == "Achievement_Best_Offense")
                {
                    Stat_Best_Offense = 1;
                    SteamUserStats.SetStat("Stat_Best_Offense", Stat_Best_Offense);
                }

                if(inAchivementToUnlock == "Achievement_Not_A_Moon")
                {
                    Stat_Not_A_Moon = 1;
                    SteamUserStats.SetStat("Stat_Not_A_Moon", Stat_Not_A_Moon);
                }

                if(inAchivementToUnlock == "Achievement_Ultimate_Warship")
                {
                    Stat_Ultimate_Warship = 1;
                    SteamUserStats.SetStat("Stat_Ultimate_Warship", Stat_Ultimate_Warship);
                }

                if(inAchivementToUnlock == "Achievement_Veteran_Fleet")
                {
                    Stat_Veteran_Fleet = 1;
                    SteamUserStats.SetStat("Stat_Veteran_Fleet", Stat_Veteran_Fleet);
                }



                // StoreStats returns false when the store cannot be sent. That leaves
                // m_bStoreStats true, so the next UpdateAchievements call tries again. The actual
                // outcome of the save arrives later in OnUserStatsStored.
                m_bStoreStats = !SteamUserStats.StoreStats();
            }
        }

        /// <summary>
        /// Adds to the running total with no bounds check. A negative distance lowers the total,
        /// and single-precision floats lose small increments once the total is large.
        /// </summary>
        public void AddDistanceTraveled(float flDistance)
        {
            m_flGameFeetTraveled += flDistance;
        }

        /// <summary>
        /// Achievement_t is a class, so setting the flag changes the shared entry in
        /// m_Achievements. This method only records the unlock with Steam and flags a store; the
        /// stat writes and the StoreStats call happen afterwards in UpdateAchievements.
        /// </summary>
        private void UnlockAchievement(Achievement_t achievement)
        {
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
            // The synthetic callback built in OnUserStatsStored also passes through this guard.
            if (!isSteamRunning)
            {
                return;
            }

            // we may get callbacks for other games' stats arriving, ignore them
            if ((ulong)m_GameID == pCallback.m_nGameID)
            {
                // Any other result leaves the local flags, display text, stats and m_bStatsValid
                // exactly as they were.
                if (EResult.k_EResultOK == pCallback.m_eResult)
                {
                    m_bStatsValid = true;

                    // load achievements
                    foreach (Achievement_t ach in m_Achievements)
                    {
                        // Passing the entry's field as out works because Achievement_t is a class.
                        // A struct element taken from foreach could not be written this way. When
                        // the call returns false, the flag keeps whatever value GetAchievement
                        // left in it, while the name and description from the m_Achievements
                        // initializer are kept.
                        bool ret = SteamUserStats.GetAchievement(ach.m_eAchievementID.ToString(), out ach.m_bAchieved);
                        if (ret)
                        {
                            // "name" and "desc" are Steam's display attribute keys. They replace
                            // the local text placed in m_Achievements, which starts with an empty
                            // description.
                            ach.m_strName = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "name");
                            ach.m_strDescription = SteamUserStats.GetAchievementDisplayAttribute(ach.m_eAchievementID.ToString(), "desc");
                        }
                    }

                    // Stat_Campaign_Training
                    SteamUserStats.GetStat("Stat_Campaign_Training", out Stat_Campaign_Training);

                    // Stat_Campaign_Zone_Complete_1
                    SteamUserStats.GetStat("Stat_Campaign_Zone_Complete_1", out Stat_Campaign_Zone_Complete_1);

                    // Stat_Campaign_Zone_Complete_2
                    SteamUserStats.GetStat("Stat_Campaign_Zone_Complete_2", out Stat_Campaign_Zone_Complete_2);

                    // Stat_Campaign_Zone_Complete_3
                    SteamUserStats.GetStat("Stat_Campaign_Zone_Complete_3", out Stat_Campaign_Zone_Complete_3);

                    // Stat_Campaign_Zone_Complete_4
                    SteamUserStats.GetStat("Stat_Campaign_Zone_Complete_4", out Stat_Campaign_Zone_Complete_4);

                    // Stat_Campaign_Zone_Complete_5
                    SteamUserStats.GetStat("Stat_Campaign_Zone_Complete_5", out Stat_Campaign_Zone_Complete_5);

                    // Stat_Campaign_Easy
                    SteamUserStats.GetStat("Stat_Campaign_Easy", out Stat_Campaign_Easy);

                    // Stat_Campaign_Normal
                    SteamUserStats.GetStat("Stat_Campaign_Normal", out Stat_Campaign_Normal);

                    // Stat_Campaign_Hard
                    SteamUserStats.GetStat("Stat_Campaign_Hard", out Stat_Campaign_Hard);

                    // Stat_The_Bastion
                    SteamUserStats.GetStat("Stat_The_Bastion", out Stat_The_Bastion);

                    // Stat_The_Phoenix
                    SteamUserStats.GetStat("Stat_The_Phoenix", out Stat_The_Phoenix);

                    // Stat_The_Reclaimer
                    SteamUserStats.GetStat("Stat_The_Reclaimer", out Stat_The_Reclaimer);

                    // Stat_The_Regent
                    SteamUserStats.GetStat("Stat_The_Regent", out Stat_The_Regent);

                    // Stat_Mining_Boss
                    SteamUserStats.GetStat("Stat_Mining_Boss", out Stat_Mining_Boss);

                    // Stat_Shipyard_Boss
                    SteamUserStats.GetStat("Stat_Shipyard_Boss", out Stat_Shipyard_Boss);

                    // Stat_Tech_Boss
                    SteamUserStats.GetStat("Stat_Tech_Boss", out Stat_Tech_Boss);

                    // Stat_Blockade_Runner
                    SteamUserStats.GetStat("Stat_Blockade_Runner", out Stat_Blockade_Runner);

                    // Stat_Springing_The_Trap
                    SteamUserStats.GetStat("Stat_Springing_The_Trap", out Stat_Springing_The_Trap);

                    // Stat_Best_Offense
                    SteamUserStats.GetStat("Stat_Best_Offense", out Stat_Best_Offense);

                    // Stat_Not_A_Moon
                    SteamUserStats.GetStat("Stat_Not_A_Moon", out Stat_Not_A_Moon);

                    // Stat_Ultimate_Warship
                    SteamUserStats.GetStat("Stat_Ultimate_Warship", out Stat_Ultimate_Warship);

                    // Stat_Veteran_Fleet
                    SteamUserStats.GetStat("Stat_Veteran_Fleet", out Stat_Veteran_Fleet);
                }
            }
        }
        #region STEAM_RELATED_CALLBACK_STUFF

        //-----------------------------------------------------------------------------
        // Purpose: Our stats data was stored!
        //-----------------------------------------------------------------------------
        private void OnUserStatsStored(UserStatsStored_t pCallback)
        {
            // we may get callbacks for other games' stats arriving, ignore them
            if ((ulong)m_GameID == pCallback.m_nGameID)
            {
                // A successful store needs no further work. Results other than OK and InvalidParam
                // fall through both branches and are ignored.
                if (EResult.k_EResultOK == pCallback.m_eResult)
                {
                    return;
                }
                else if (EResult.k_EResultInvalidParam == pCallback.m_eResult)
                {
                    // One or more stats we set broke a constraint. They've been reverted,
                    // and we should re-iterate the values now to keep in sync.

                    // Fake up a callback here so that we re-load the values.
                    UserStatsReceived_t callback = new UserStatsReceived_t();
                    // Setting an OK result and this game's ID lets the synthetic callback pass
                    // both checks in OnUserStatsReceived. Every achievement flag and stat is then
                    // reloaded from Steam's reverted values.
                    callback.m_eResult = EResult.k_EResultOK;
                    callback.m_nGameID = (ulong)m_GameID;
                    OnUserStatsReceived(callback);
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
            }
        }
        #endregion STEAM_RELATED_CALLBACK_STUFF


        /// <summary>
        /// Mutable reference type. The foreach loops in UpdateAchievements and OnUserStatsReceived
        /// write to its fields in place through the array entries.
        /// </summary>
        private class Achievement_t
        {
            /// <summary>
            /// Its ToString result is the Steam API name used in every SetAchievement,
            /// GetAchievement and GetAchievementDisplayAttribute call.
            /// </summary>
            public Achievement m_eAchievementID;
            public string m_strName;
            public string m_strDescription;
            /// <summary>
            /// Mirrors Steam's unlocked state. UnlockAchievement sets it to true, and
            /// GetAchievement overwrites it when stats arrive.
            /// </summary>
            public bool m_bAchieved;

            /// <summary>
            /// Creates an Achievement. You must also mirror the data provided here in https://partner.steamgames.com/apps/achievements/yourappid
            /// </summary>
            /// <param name="achievementID">The "API Name Progress Stat" used to uniquely identify the achievement.</param>
            /// <param name="name">The "Display Name" that will be shown to players in game and on the Steam Community.</param>
            /// <param name="desc">The "Description" that will be shown to players in game and on the Steam Community.</param>
            public Achievement_t(Achievement achievementID, string name, string desc)
            {
                // Each entry starts as not achieved, with the initializer's name and description.
                // These stay until an unlock or Steam's stats replace them.
                m_eAchievementID = achievementID;
                m_strName = name;
                m_strDescription = desc;
                m_bAchieved = false;
            }
        }

    }
}
