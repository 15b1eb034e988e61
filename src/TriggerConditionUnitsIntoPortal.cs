using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when a unit of owner goes into its fleet portal to leave the sector.
    /// </summary>
    [Serializable]
    public class TriggerConditionUnitsIntoPortal : TriggerCondition
    {
        public string owner = "player";

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                for (int i = 0; i < game.ActiveObjects.Count; i++)
                {
                    if (game.ActiveObjects[i].owner == owner && game.ActiveObjects[i].fleetWarpActive)
                    {
                        satisfied = true;
                        state = "satisfied";
                    }
                }
            }
        }
    }
}
