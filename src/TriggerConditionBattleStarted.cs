/*
 * Scans every solar system's battles for one held at a selected site. The condition is satisfied
 * when that battle's players, countdown and finished flag all match. With updateSelectedIDs the
 * sites are re-picked first on each update.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when a battle has begun at a battle marker or planet in selectedIDs: its battle
    /// countdown has run out (or not, without waitForCountdown), every player in includesPlayers
    /// takes part, and with battleFinished the battle must also be over.
    /// </summary>
    [Serializable]
    public class TriggerConditionBattleStarted : TriggerCondition
    {
        public bool battleFinished;
        public bool waitForCountdown = true;
        public List<string> includesPlayers = new List<string>();
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                if (updateSelectedIDs)
                {
                    // The picker's list is cleared, re-filled and then copied, so selectedIDs
                    // holds only this frame's picks and none from earlier frames.
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < game.level1.solarSystems.Count; i++)
                {
                    // This is a copy of the system's battle list, so adding the current battle
                    // below does not change the system's own list.
                    List<BattleEvent> battles = new List<BattleEvent>(game.level1.solarSystems[i].battleEvents);
                    if (game.level1.solarSystems[i].currentBattle != null)
                    {
                        battles.Add(game.level1.solarSystems[i].currentBattle);
                    }
                    for (int j = 0; j < battles.Count; j++)
                    {
                        BattleEvent battle = battles[j];
                        // A battle is keyed by its marker's id when it is at a battle marker, and
                        // otherwise by its celestial body's id.
                        int siteID = battle.isBattleMarker ? battle.battleMarker.id : battle.celestialBody.id;
                        if (!selectedIDs.Contains(siteID))
                        {
                            continue;
                        }
                        bool playersMatch = true;
                        // An empty includesPlayers leaves playersMatch true, so any set of players
                        // passes.
                        for (int k = 0; k < includesPlayers.Count; k++)
                        {
                            if (!battle.players.Contains(includesPlayers[k]))
                            {
                                playersMatch = false;
                            }
                        }
                        // Example: with waitForCountdown set and a countdown of 3.5, this fails
                        // until the timer reaches 0. With battleFinished false, the battle need
                        // not be over.
                        if (playersMatch && (!waitForCountdown || battle.battleCountdownTimer <= 0) && (!battleFinished || battle.battleFinished))
                        {
                            satisfied = true;
                            state = "satisfied";
                        }
                    }
                }
            }
        }
    }
}
