/*
 * Edits the production settings of the AI controllers of every player whose faction name equals
 * owner, then marks the result satisfied so it acts once. For each such player, the solar-system
 * AI and the subsystem AI, when present, pass their productionAI to ChangeProduction. That method
 * finds the build order whose ID matches currentBuildOrder, or creates and adds an empty one if
 * none matches. It then optionally clears that order, appends modulesToAddInitial, and copies over
 * each limit whose change flag is set.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Changes what the computer opponent owner builds: empties its current build order
    /// (clearAllBuildOrders), adds modulesToAddInitial to it, and sets its limits on refineries,
    /// shipyards and the defensive build override when the matching change flag is set.
    /// </summary>
    [Serializable]
    public class TriggerResultChangeBuildOrder : TriggerResult
    {
        public string owner = "enemy1";
        /// <summary>
        /// When set, both the initial and the secondary lists of the current build order are
        /// emptied before the new modules are appended.
        /// </summary>
        public bool clearAllBuildOrders;
        public List<CompBuildOrderObject> modulesToAddInitial = new List<CompBuildOrderObject>();
        /// <summary>
        /// Each change flag guards the value after it; with the flag false, the production AI keeps
        /// its existing limit.
        /// </summary>
        public bool changeMaxRefs;
        public int maxRefs;
        public bool changeMaxFighterShipyards;
        public int maxFighterShipyards;
        public bool changeMaxFrigateShipyards;
        public int maxFrigateShipyards;
        public bool changeMaxCruiserShipyards;
        public int maxCruiserShipyards;
        public bool changeAllowDefensiveBuildOverride;
        public bool allowDefensiveBuildOverride;

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner)
                    {
                        if (game.level1.players[i].solarSystemAI != null)
                        {
                            ChangeProduction(game.level1.players[i].solarSystemAI.productionAI);
                        }
                        if (game.level1.players[i].subSystemAI != null)
                        {
                            ChangeProduction(game.level1.players[i].subSystemAI.productionAI);
                        }
                    }
                }
                // The state is set after the loop, so the result completes in one Update even if
                // no player's faction name matches owner.
                state = "satisfied";
            }
            base.Update(game);
        }

        private void ChangeProduction(CompProductionAI production)
        {
            CompBuildOrder current = null;
            // The loop does not stop at the first match, so if several build orders share the ID,
            // the last one is edited.
            for (int i = 0; i < production.buildOrders.Count; i++)
            {
                if (production.buildOrders[i].buildOrderID == production.currentBuildOrder)
                {
                    current = production.buildOrders[i];
                }
            }
            if (current == null)
            {
                current = new CompBuildOrder();
                current.buildOrderID = production.currentBuildOrder;
                production.buildOrders.Add(current);
            }
            if (clearAllBuildOrders)
            {
                current.initialBuildOrder.Clear();
                current.secondaryBuildOrder.Clear();
            }
            // Entries are appended after whatever the order already holds; earlier additions are
            // removed only when clearAllBuildOrders is set.
            current.initialBuildOrder.AddRange(modulesToAddInitial);
            if (changeMaxRefs)
            {
                production.maxRefs = maxRefs;
            }
            if (changeMaxFighterShipyards)
            {
                production.maxFighterShipyards = maxFighterShipyards;
            }
            if (changeMaxFrigateShipyards)
            {
                production.maxFrigateShipyards = maxFrigateShipyards;
            }
            if (changeMaxCruiserShipyards)
            {
                production.maxCruiserShipyards = maxCruiserShipyards;
            }
            if (changeAllowDefensiveBuildOverride)
            {
                production.allowDefensiveBuildOverride = allowDefensiveBuildOverride;
            }
        }
    }
}
