/*
 * Plays narrator voice lines with cooldowns so announcements don't pile up. Update advances two
 * timers while the visible solar system has run for more than one second, and resets them
 * otherwise. It also scans the player's buildings in that system to trigger the "base under
 * attack" line. The Set methods are called from elsewhere to play event lines. Four of them share
 * the construction timer as a single cooldown, and the two mission lines play with no cooldown.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class NarratorController
    {

        /// <summary>
        /// Cooldown in seconds shared by the construction, researching, research-complete and
        /// cancelled announcements.
        /// </summary>
        public float constructionCompleteTimerMax = 1f;
        public float constructionCompleteTimer = 0f;

        /// <summary>
        /// Minimum seconds between "base under attack" announcements.
        /// </summary>
        public float baseUnderAttackTimerMax = 10f;
        public float baseUnderAttackTimer = 0f;

        public void Initialize(Game1 inGame)
        {
            

        }
        public void Update(Game1 inGame)
        {
            // The system counts as playable only when the visible system resolves to a valid index
            // and its systemTime is over one second, so lines stay quiet just after a system
            // loads.
            bool inPlayableSystem = false;
            int visSolarSystemIndex = inGame.FindSolarSystemWithIndex(inGame.level1.visibleSystem);
            if (visSolarSystemIndex != -1)
            {
                if (visSolarSystemIndex < inGame.level1.solarSystems.Count)
                {
                    if (inGame.level1.solarSystems[inGame.FindSolarSystemWithIndex(inGame.level1.visibleSystem)].systemTime > 1f)
                    {
                        inPlayableSystem = true;
                    }
                }
            }
            if (inPlayableSystem)
            {
                if (constructionCompleteTimer < constructionCompleteTimerMax)
                {
                    // Timers advance by real elapsed time from originalTime and stop growing once
                    // they reach their maximum. A 16 ms frame adds 0.016.
                    constructionCompleteTimer += (float)inGame.originalTime.ElapsedGameTime.TotalMilliseconds / 1000f;
                }
                if (baseUnderAttackTimer < baseUnderAttackTimerMax)
                {
                    baseUnderAttackTimer += (float)inGame.originalTime.ElapsedGameTime.TotalMilliseconds / 1000f;
                }
            }
            else
            { 
                // Leaving or not yet settling into a playable system zeroes both timers, so the
                // full cooldown must pass before any line plays there.
                constructionCompleteTimer = 0; 
                baseUnderAttackTimer = 0;
            }

            // deteremine if base under attack

            bool underAttack;
            // Only player-owned buildings in the visible system are considered.
            for (int i = 0; i < inGame.ActiveObjects.Count; i++)
            {
                if (inGame.ActiveObjects[i].currentSystem != null && inGame.ActiveObjects[i].owner == "player" && inGame.ActiveObjects[i].isBuilding && inGame.ActiveObjects[i].currentSystem.systemID == inGame.level1.visibleSystem)
                {
                    underAttack = false;
                    // A flagship, or a building whose command ship is a flagship, never triggers
                    // the alert.
                    if (inGame.ActiveObjects[i].typeOfObject == "flagship")
                    {
                        underAttack = true;
                    }
                    if (inGame.ActiveObjects[i].ownerCommandShip != null)
                    {
                        if (inGame.ActiveObjects[i].ownerCommandShip.typeOfObject == "flagship")
                        {
                            underAttack = true;
                        }
                    }

                    // Planet-based structures, in both the plain and "U" forms, are also excluded.
                    // An alert needs a building with attackedTimer above zero and an elapsed
                    // cooldown.
                    if (
                    (inGame.ActiveObjects[i].typeOfObject != "mine") &&
                    (inGame.ActiveObjects[i].typeOfObject != "planetCannon") && (inGame.ActiveObjects[i].typeOfObject != "atmosphereFactory") &&
                    (inGame.ActiveObjects[i].typeOfObject != "tradeStation") && (inGame.ActiveObjects[i].typeOfObject != "mineU") &&
                    (inGame.ActiveObjects[i].typeOfObject != "planetCannonU") && (inGame.ActiveObjects[i].typeOfObject != "atmosphereFactoryU") &&
                    (inGame.ActiveObjects[i].typeOfObject != "tradeStationU") && (!underAttack) &&
                    (inGame.ActiveObjects[i].attackedTimer > 0f) && (baseUnderAttackTimer >= baseUnderAttackTimerMax))
                    {
                        // During active pause the sound is skipped, but the timer is still reset
                        // below, so that attack is not announced later.
                        if (!inGame.activePauseActive)
                        {
                            inGame.soundController.PlaySoundEffect("Sounds\\VE\\N\\baseUnderAttack", inGame.cameraPosition, 1, 0, 12, true);
                        }
                        // Resetting here means later buildings in the same loop fail the cooldown
                        // check, so at most one alert plays per frame.
                        baseUnderAttackTimer = 0f;
                    }
                }
            }
        }

        /// <summary>
        /// Plays only when the shared cooldown has elapsed, then restarts it. Any of the four
        /// guarded lines blocks the others for one second.
        /// </summary>
        public void SetConstructionComplete(Game1 inGame)
        {
            if (constructionCompleteTimer >= constructionCompleteTimerMax)
            {
                inGame.soundController.PlaySoundEffect("Sounds\\VE\\N\\constructionComplete", inGame.cameraPosition, 1, 0, 12, true);
                constructionCompleteTimer = 0f;
            }
        }
        public void SetResearching(Game1 inGame)
        {
            if (constructionCompleteTimer >= constructionCompleteTimerMax)
            {
                inGame.soundController.PlaySoundEffect("Sounds\\VE\\N\\researching", inGame.cameraPosition, 1, 0, 12, true);
                constructionCompleteTimer = 0f;
            }
        }
        public void SetResearchComplete(Game1 inGame)
        {
            if (constructionCompleteTimer >= constructionCompleteTimerMax)
            {
                inGame.soundController.PlaySoundEffect("Sounds\\VE\\N\\researchComplete", inGame.cameraPosition, 1, 0, 12, true);
                constructionCompleteTimer = 0f;
            }
        }
        public void SetCancelled(Game1 inGame)
        {
            if (constructionCompleteTimer >= constructionCompleteTimerMax)
            {
                inGame.soundController.PlaySoundEffect("Sounds\\VE\\N\\cancelled", inGame.cameraPosition, 1, 0, 12, true);
                constructionCompleteTimer = 0f;
            }
        }
        /// <summary>
        /// Has no cooldown check, so it plays on every call.
        /// </summary>
        public void SetMissionAccomplished(Game1 inGame)
        {
            inGame.soundController.PlaySoundEffect("Sounds\\VE\\N\\missionAccomplished", inGame.cameraPosition, 1, 0, 12, true);
        }
        public void SetMissionFailure(Game1 inGame)
        {
            inGame.soundController.PlaySoundEffect("Sounds\\VE\\N\\missionFailure", inGame.cameraPosition, 1, 0, 12, true);
        }
    }
}
