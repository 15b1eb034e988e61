/*
 * Runs once per trigger. On the first Update it optionally refreshes selectedIDs, then makes
 * upgradeCount passes for each id that still has an active object. Each pass finds the free node
 * closest to a target point and either queues a structure on a planet or installs a weapon module
 * on a ship. Afterwards the state becomes satisfied, so later calls only reach the base Update.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Upgrades the units in selectedIDs upgradeCount times. Ships get weapon module
    /// upgradeType on their free upgrade nodes nearest upgradePosition (an offset from the ship
    /// with usesOffsetPos); planets build the base upgradeString on their free building node
    /// nearest upgradePosition. With buildsInstantly the upgrade is done at once and free.
    /// </summary>
    [Serializable]
    public class TriggerResultUpgradeUnits : TriggerResult
    {
        public int upgradeType = 1;
        public string upgradeString = "";
        public int upgradeCount = 1;
        public Vector3 upgradePosition = new Vector3(0, 0, 0);
        public bool usesOffsetPos = true;
        public bool buildsInstantly;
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
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index == -1)
                    {
                        continue;
                    }
                    GameObject unit = game.ActiveObjects[index];
                    // Without usesOffsetPos, upgradePosition is an absolute point. With it, a unit
                    // at (1000,0,0) and an upgradePosition of (0,0,500) give a target of
                    // (1000,0,500).
                    Vector3 target = upgradePosition;
                    if (usesOffsetPos)
                    {
                        target = unit.position + upgradePosition;
                    }
                    // Every pass repeats the nearest-free-node search from scratch; an
                    // upgradeCount of zero or less does nothing for the unit.
                    for (int n = 0; n < upgradeCount; n++)
                    {
                        // A CelestialBody with an empty upgradeString falls through to the ship
                        // branch and searches its shipUpgradeNodes instead.
                        if (upgradeString != "" && unit is CelestialBody)
                        {
                            CelestialBody planet = (CelestialBody)unit;
                            int nearestNode = -1;
                            for (int j = 0; j < planet.buildingNodes.Count; j++)
                            {
                                // Occupied nodes are never chosen, and the strict < keeps the
                                // lower index when two free nodes are equally close.
                                if (!planet.buildingNodes[j].occupied && (nearestNode == -1 || Vector3.Distance(planet.buildingNodes[j].position, target) < Vector3.Distance(planet.buildingNodes[nearestNode].position, target)))
                                {
                                    nearestNode = j;
                                }
                            }
                            // If no node is free, nothing is built on this pass.
                            if (nearestNode != -1)
                            {
                                // As SolarSystem builds a ready-made shipyard base on a home planet.
                                planet.objectToBuild = upgradeString;
                                planet.BuildStructure(planet.buildingNodes[nearestNode]);
                                // The last queue entry is treated as the one just queued, and the
                                // Count check keeps an empty queue from being indexed. Zeroing the
                                // cooldown, the build time and all cost fields makes it finish at
                                // once at no cost.
                                if (buildsInstantly && planet.buildingQueue.Count > 0)
                                {
                                    planet.buildingMaxCooldown = 0;
                                    UnitQueueObject queued = planet.buildingQueue[planet.buildingQueue.Count - 1];
                                    queued.buildTime = 0;
                                    queued.initialCostIP = 0;
                                    queued.remainingCostIP = 0;
                                    queued.remainingCostIPInt = 0;
                                }
                            }
                        }
                        else
                        {
                            int nearestNode = -1;
                            for (int j = 0; j < unit.shipUpgradeNodes.Count; j++)
                            {
                                // A node's position is the unit's position plus the raw
                                // offsetPosition, with no rotation applied. For example, a unit at
                                // (1000,0,0) with an offset of (-9000,1875,0) gives
                                // (-8000,1875,0).
                                if (!unit.shipUpgradeNodes[j].occupied && (nearestNode == -1 || Vector3.Distance(unit.position + unit.shipUpgradeNodes[j].offsetPosition, target) < Vector3.Distance(unit.position + unit.shipUpgradeNodes[nearestNode].offsetPosition, target)))
                                {
                                    nearestNode = j;
                                }
                            }
                            if (nearestNode != -1)
                            {
                                // As a saved fleet unit gets its upgrades back when it is spawned.
                                unit.upgradeWith = upgradeType;
                                unit.activeUpgradeNode = unit.shipUpgradeNodes[nearestNode];
                                unit.buildsUpgradesInstantly = buildsInstantly;
                                unit.UpgradeWeaponNode();
                                // The flag is set only for this one call and is then set to false,
                                // whatever it held before.
                                unit.buildsUpgradesInstantly = false;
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
