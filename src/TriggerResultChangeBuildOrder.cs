using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultChangeBuildOrder : TriggerResult
    {
        public string owner = "enemy1";
        public bool clearAllBuildOrders;
        public List<CompBuildOrderObject> modulesToAddInitial = new List<CompBuildOrderObject>();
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
            base.Update(game);
        }
    }
}
