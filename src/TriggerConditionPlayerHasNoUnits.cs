/*
 * Trigger condition that is satisfied in any update where playerName owns no countable unit among
 * the game's active objects. Celestial bodies, fleets and fleet portals never count; once set,
 * this code does not clear the satisfied flag.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerConditionPlayerHasNoUnits : TriggerCondition
    {
        public string playerName = "null";
        public bool includesEmptySystem;
        public bool includeCapturableBuildings = true;

        public override void Update(Game1 game)
        {
            bool unitFound = false;
            for (int i = 0; i < game.ActiveObjects.Count; i++)
            {
                if (game.ActiveObjects[i].owner == playerName)
                {
                    if (game.ActiveObjects[i].isCelestialBody == false)
                    {
                        if (game.ActiveObjects[i].typeOfObject != "fleet" && game.ActiveObjects[i].typeOfObject != "fleetPortal")
                        {
                            // For the owner "player", objects in the system with ID 0 are ignored
                            // unless includesEmptySystem is set; any other owner's objects count
                            // in every system.
                            if (((game.ActiveObjects[i].currentSystem.systemID != 0) || (includesEmptySystem == true)) || (game.ActiveObjects[i].owner != "player"))
                            {
                                // Capturable objects count only when includeCapturableBuildings is
                                // true.
                                if ((includeCapturableBuildings == true) || (game.ActiveObjects[i].isCapturable == false))
                                {
                                    unitFound = true;
                                    // Setting i to Count ends the scan at the first match.
                                    i = game.ActiveObjects.Count;
                                }
                            }
                        }
                    }
                }
            }
            if (unitFound == false)
            {
                satisfied = true;
                state = "satisfied";
            }
        }
    }


}
