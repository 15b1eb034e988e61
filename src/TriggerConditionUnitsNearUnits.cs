/*
 * Each update, until satisfied, can re-pick the watched units and then searches around each living
 * one for another unit that is close enough. Other units must be alive, not celestial bodies, in
 * the same system and, with matchOwner, owned by unitsOwner. The search runs over either the whole
 * active object list or the watched unit's nearbyObjects list.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when a unit (of unitsOwner when matchOwner is set) comes within radius of any
    /// living unit in selectedIDs. With useUnitNearbyObjects only the picked unit's own list of
    /// nearby objects is searched.
    /// </summary>
    [Serializable]
    public class TriggerConditionUnitsNearUnits : TriggerCondition
    {
        public string unitsOwner = "player";
        public bool matchOwner;
        public float radius;
        public bool useUnitNearbyObjects;
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                if (updateSelectedIDs)
                {
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    // Missing or dead watched units are skipped, so once all of them are gone the
                    // condition cannot be met.
                    if (index == -1 || game.ActiveObjects[index].currentHealth <= 0)
                    {
                        continue;
                    }
                    GameObject unit = game.ActiveObjects[index];
                    // By default every active object is tested against the watched unit.
                    List<GameObject> others = game.ActiveObjects;
                    if (useUnitNearbyObjects)
                    {
                        // Only objects in the unit's own nearbyObjects list are seen; a unit
                        // within radius but absent from that list is missed.
                        others = unit.nearbyObjects;
                    }
                    for (int j = 0; j < others.Count; j++)
                    {
                        // The same-system test compares currentSystem references. The test against
                        // the unit itself keeps a unit from finding itself at distance 0.
                        if (others[j] != unit && others[j].currentHealth > 0 && !others[j].isCelestialBody && others[j].currentSystem == unit.currentSystem)
                        {
                            // With matchOwner false any owner qualifies, including the unit's own
                            // side and other watched units.
                            if (!matchOwner || others[j].owner == unitsOwner)
                            {
                                // The comparison is strict: with radius 1000, a distance of
                                // exactly 1000 does not satisfy.
                                if (Vector3.Distance(others[j].position, unit.position) < radius)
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
}
