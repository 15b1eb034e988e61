/*
 * Scans every active object and marks the condition satisfied when the named player owns no
 * counted building. An object counts if it is a building or of type "mcs", is neither a colony nor
 * a celestial body, and is a "capScrapTurret" only when includeCapturableBuildings is set. There
 * is no early return on state, so the scan repeats on every update, and nothing here sets the
 * condition back to unsatisfied.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerConditionPlayerHasNoBuildings : TriggerCondition
    {
        public string playerName = "null";
        public bool includeCapturableBuildings = false;

        public override void Update(Game1 game)
        {
            bool hasBaseOrCapturableBuilding = false;
            for (int i = 0; i < game.ActiveObjects.Count; i++)
            {
                if (game.ActiveObjects[i].isBuilding || game.ActiveObjects[i].typeOfObject == "mcs")
                {
                    //exclude celestial bodies
                    if (!game.ActiveObjects[i].isColony && !game.ActiveObjects[i].isCelestialBody)
                    {
                        //will count capturable as a building only if desired
                        if (game.ActiveObjects[i].typeOfObject != "capScrapTurret" || this.includeCapturableBuildings)
                        {
                            // Owner is matched by exact string equality with playerName.
                            if (game.ActiveObjects[i].owner == playerName)
                            {
                                hasBaseOrCapturableBuilding = true;
                                // Setting i to Count ends the loop after the first match.
                                i = game.ActiveObjects.Count;
                            }
                        }
                    }
                }
            }
            // An empty object list also satisfies.
            if (!hasBaseOrCapturableBuilding)
            {
                this.satisfied = true;
                this.state = "satisfied";
            }
        }
    }
}
