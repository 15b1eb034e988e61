using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when at least number units of type (owned by player when matchPlayer is set, in
    /// system systemID when matchSystem is set) are within radius of position, or anywhere with
    /// entireMap.
    /// </summary>
    [Serializable]
    public class TriggerConditionUnitTypeInArea : TriggerCondition
    {
        public string type = "";
        public int number = 1;
        public string player = "player";
        public bool matchPlayer;
        public int systemID;
        public bool matchSystem;
        public Vector3 position = new Vector3(0, 0, 0);
        public float radius;
        public bool entireMap;

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                int count = 0;
                for (int i = 0; i < game.ActiveObjects.Count; i++)
                {
                    GameObject unit = game.ActiveObjects[i];
                    if (unit.typeOfObject == type && unit.currentHealth > 0)
                    {
                        if ((!matchPlayer || unit.owner == player) && (!matchSystem || unit.currentSystem.systemID == systemID))
                        {
                            if (entireMap || Vector3.Distance(unit.position, position) < radius)
                            {
                                count++;
                            }
                        }
                    }
                }
                if (count >= number)
                {
                    satisfied = true;
                    state = "satisfied";
                }
            }
        }
    }
}
