/*
 * Resolves the fixed ids in selectedIDs. The condition is satisfied when one of them is a
 * CelestialBody with a trade route whose isActive flag is set.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when a moon in selectedIDs has an active trade route.
    /// </summary>
    [Serializable]
    public class TriggerConditionMoonTradeRoute : TriggerCondition
    {
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    // Objects that are not a CelestialBody are passed over. Because the body's
                    // update sets isActive each frame, this tests the route's state at this
                    // moment.
                    if (index != -1 && game.ActiveObjects[index] is CelestialBody)
                    {
                        CelestialBody moon = (CelestialBody)game.ActiveObjects[index];
                        for (int j = 0; j < moon.tradeRoutes.Count; j++)
                        {
                            if (moon.tradeRoutes[j].isActive)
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
}
