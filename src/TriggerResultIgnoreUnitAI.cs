/*
 * In a single update, adds or removes each selected unit's id in the ignore lists of its owner's
 * solar system AI and subsystem AI. The owner is matched to players by faction name, and every
 * matching player is handled. Afterwards the result is marked satisfied, so it acts once per
 * trigger run.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Takes the units in selectedIDs out of their owner's computer control (ignoreUnit), so only trigger orders move them, or hands them back.
    /// </summary>
    [Serializable]
    public class TriggerResultIgnoreUnitAI : TriggerResult
    {
        public bool ignoreUnit = true;
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                if (updateSelectedIDs)
                {
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    // The helper's list is cleared, rebuilt and then copied, so selectedIDs is a
                    // separate list.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index != -1)
                    {
                        GameObject unit = game.ActiveObjects[index];
                        // A unit whose owner matches no player's factionName is left untouched.
                        for (int j = 0; j < game.level1.players.Count; j++)
                        {
                            if (game.level1.players[j].factionName == unit.owner)
                            {
                                List<CompAI> ais = new List<CompAI>();
                                ais.Add(game.level1.players[j].solarSystemAI);
                                ais.Add(game.level1.players[j].subSystemAI);
                                for (int k = 0; k < ais.Count; k++)
                                {
                                    // A player can lack either AI, and a null one is skipped.
                                    if (ais[k] != null)
                                    {
                                        // The Contains check keeps an id from being listed twice
                                        // when the result runs again. Removing an id that isn't
                                        // listed does nothing, so handing units back can be
                                        // repeated.
                                        if (ignoreUnit && !ais[k].ignoreFromAIList.Contains(unit.id))
                                        {
                                            ais[k].ignoreFromAIList.Add(unit.id);
                                        }
                                        if (!ignoreUnit)
                                        {
                                            ais[k].ignoreFromAIList.Remove(unit.id);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                state = "satisfied";
            }
            base.Update(game);
        }
    }
}
