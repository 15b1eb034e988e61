/*
 * Spawns one faction's campaign fleet into this solar system when a level starts. The fleet comes
 * from the player's saved fleet or from the current map node's matching enemy entry, and node and
 * fleet overrides decide the spawn and portal positions. It first sets the faction's starting
 * metal, credits and tech level, then creates a container Fleet in solarSystems[0] with portals
 * here, then the flagship with its modules, then the remaining units. Each spawned object goes
 * into this system's objectGrid or is parked in solarSystems[0] and listed in a fleet's
 * containedObjectIDs. Its new id is written back into the fleet data, which the control-group
 * rebuild and the shield setup near the end rely on.
 */
#region Using Statements
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
#endregion

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// inPos is the centre the fleet objects and units spawn around, inPortalPos is where the
        /// main portal goes, and inAngle is the default yaw given to every unit. For the player
        /// these may be replaced by map-node and fleet overrides before anything is created. Escort
        /// fleets from quests are spawned through AddRogueFleetEscortUnits before this fleet's own
        /// objects, using the positions as resolved at that point.
        /// </summary>
        public void AddRogueFleetUnits(PlayerData inPlayer, Vector3 inPos, Vector3 inPortalPos, float inAngle)
        {
            // Becomes true only when the map node supplies its own spawn position. In that case
            // the look-at calculation further down is skipped, so the camera and the random spawn
            // square stay centred on inPos instead of being pushed past the portal.
            bool inPortalPosChanges = false;
            // Starts true. The player branch clears it when the node has no fleet portal, and the
            // enemy branch copies it from the matching enemy entry. It controls both the main
            // portal and the look-at calculation.
            bool placePortal = true;
            // If no enemy entry matches the faction below, this fresh instance is what the rest of
            // the method reads and spawns from.
            CampaignFleetData fleetData = new CampaignFleetData();

            if (inPlayer.factionName == "player")
            {
                // This takes a reference to the campaign fleet data itself, so the later writes to
                // owner, unit ids and subSystemBuildings change the saved campaign fleet and not a
                // copy.
                fleetData = systemGame.campaignData.campaignFleetData;
                // The fleet's own custom portal position is applied first, so a node-level portal
                // position checked next replaces it.
                if (fleetData.hasCustomPortalPosition)
                {
                    inPortalPos = fleetData.customPortalPosition;
                }
                
                if (systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].hasCustomPortalPosition)
                {
                    // A node portal position moves both the portal and the spawn centre to the
                    // same point. If the node also has a custom spawn position, the next check
                    // moves inPos away again while the portal stays here.
                    inPortalPos = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].portalPosition;
                    inPos = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].portalPosition;
                }
                
                if (systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].hasCustomSpawnPosition)
                {
                    // The spawn position set here wins over the node portal position for inPos.
                    // Flagging inPortalPosChanges keeps the look-at step from recentring the spawn
                    // on the portal.
                    inPos = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].spawnPosition;
                    inPortalPosChanges = true;
                }
                
                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].hasFleetPortal)
                {
                    placePortal = false;
                }
                
                // Escort fleets are spawned only on nodes that allow them. Every escortingPlayers
                // entry of every quest gets its own call, keyed by that entry's owner faction.
                if (systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowEscortFleets)
                {
                    for (int i = 0; i < systemGame.campaignData.quests.Count; i++)
                    {
                        for (int j = 0; j < systemGame.campaignData.quests[i].escortingPlayers.Count; j++)
                        {
                            AddRogueFleetEscortUnits(systemGame.campaignData.quests[i].escortingPlayers[j].owner, inPos, inPortalPos, inAngle);
                        }
                    }
                }
            }
            else
            {
                // Scans the node's enemy entries for the one whose owner equals this faction. If
                // several match, the last one wins for both the fleet data and the portal flag.
                // Map-node portal and spawn overrides are not applied to enemies, only the fleet's
                // own custom portal below.
                for (int i = 0; i < systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].enemyPlayers.Count; i++)
                {
                    if (systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].enemyPlayers[i].owner == inPlayer.factionName)
                    {
                        fleetData = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].enemyPlayers[i];
                        placePortal = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].enemyPlayers[i].hasFleetPortal;
                    }
                }
                if (fleetData.hasCustomPortalPosition)
                {
                    inPortalPos = fleetData.customPortalPosition;
                }
            }


            if (fleetData != null)
            {
                //Set starting ore and credits
                for (int i = 0; i < systemGame.level1.players.Count; i++)
                {
                    // Finds the level player whose faction equals the fleet owner. This runs
                    // before a "player2" owner is renamed below, so a "player2" fleet still sets
                    // the resources of the level player named "player2".
                    if (systemGame.level1.players[i].factionName == fleetData.owner)
                    {
                        //Initial player metal
                        if (fleetData.owner == "player")
                        {
                            // The player's starting stock is the node's level amount plus what the
                            // fleet carries. For example, levelStartingOre 500 with startingOre
                            // 200 gives metal 700. Enemies get only their fleet values, and both
                            // get the fleet's tech level.
                            systemGame.level1.players[i].metal = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].levelStartingOre + fleetData.startingOre;
                            systemGame.level1.players[i].credits = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].levelStartingCredits + fleetData.startingCredits;
                        }
                        else
                        {
                            systemGame.level1.players[i].metal = fleetData.startingOre;
                            systemGame.level1.players[i].credits = fleetData.startingCredits;
                        }
                        systemGame.level1.players[i].techLevel = fleetData.startingTechLevel;
                    }
                }

                //Create fleet portal
                bool forcePlayerNode2 = false;
                // A "player2" fleet is rewritten to "player" on the fleet data object itself.
                // forcePlayerNode2 then exempts it from the chosen-unit filters and forces group
                // units to the "player" owner.
                if (fleetData.owner == "player2")
                {
                    fleetData.owner = "player";
                    forcePlayerNode2 = true;
                }
                // This Fleet is the container that portal-bound units join through
                // containedObjectIDs. It lives in solarSystems[0], not in this system, and
                // portalToStartIn 0 refers to it.
                Fleet newFleet = new Fleet();
                newFleet.owner = fleetData.owner;
                // FindNextNewIndex is called for every object created in this method, and its
                // result becomes the id that is later written back into the fleet data.
                newFleet.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, inPos, new Vector3(0, 1.57075f, 0), systemGame.FindNextNewIndex());
                newFleet.currentSystem = systemGame.level1.solarSystems[0];
                systemGame.ActiveObjects.Add(newFleet);
                systemGame.level1.solarSystems[0].objectGrid.AddID(newFleet);

                // The main portal is placed in this system at inPortalPos and linked to the main
                // container through parentFleet. Its entranceTimer comes from the node's
                // portalRetreatTime for the player and from the fleet data for any other owner.
                if (placePortal)
                {
                    FleetPortal newPortal = new FleetPortal();
                    newPortal.owner = newFleet.owner;
                    newPortal.parentFleet = newFleet;
                    newPortal.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, inPortalPos, new Vector3(0, 1.57075f, 0), systemGame.FindNextNewIndex());
                    // Every portal made in this method gets the same 0.75 scale on selectionSize.
                    newPortal.selectionSize *= 0.75f;
                    if (fleetData.owner == "player")
                    {
                        newPortal.entranceTimer = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].portalRetreatTime;
                    }
                    else
                    {
                        newPortal.entranceTimer = fleetData.portalRetreatTime;
                    }
                    systemGame.ActiveObjects.Add(newPortal);
                    newPortal.currentSystem = this;
                    objectGrid.AddID(newPortal);
                }

                // Additional node portals are created only for a fleet owned by "player", which
                // includes a renamed "player2" fleet. All of them point back to the same main
                // container, and each takes its entranceTimer from its own position entry.
                if (systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].hasExtraFleetPortals && (fleetData.owner == "player"))
                {
                    for (int i = 0; i < systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].extraFleetPortalPositions.Count; i++)
                    {
                        FleetPortal newPortal = new FleetPortal();
                        newPortal.owner = newFleet.owner;
                        newPortal.parentFleet = newFleet;
                        newPortal.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].extraFleetPortalPositions[i].position, new Vector3(0, 1.57075f, 0), systemGame.FindNextNewIndex());
                        newPortal.selectionSize *= 0.75f;
                        if (fleetData.owner == "player")
                        {
                            newPortal.entranceTimer = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].extraFleetPortalPositions[i].portalRetreatTime;
                        }
                        systemGame.ActiveObjects.Add(newPortal);
                        newPortal.currentSystem = this;
                        objectGrid.AddID(newPortal);
                    }
                }

                //Add a fleet or two per additional portals, containing the flagship and it's retreat time
                List<Fleet> extraFleets = new List<Fleet>();
                // Each extraPortals entry gets its own container Fleet at inPos and its own portal
                // at the entry's position. extraFleets keeps them in the same order, so
                // portalToStartIn n (n ≥ 1) later selects extraFleets[n - 1]. For example,
                // portalToStartIn 2 selects the container of the second extra portal.
                for (int i = 0; i < fleetData.extraPortals.Count; i++)
                {
                    Fleet newFleet2 = new Fleet();
                    newFleet2.owner = fleetData.owner;
                    newFleet2.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, inPos, new Vector3(0, 1.57075f, 0), systemGame.FindNextNewIndex());
                    newFleet2.currentSystem = systemGame.level1.solarSystems[0];
                    systemGame.ActiveObjects.Add(newFleet2);
                    systemGame.level1.solarSystems[0].objectGrid.AddID(newFleet2);
                    extraFleets.Add(newFleet2);

                    FleetPortal newPortal = new FleetPortal();
                    newPortal.owner = newFleet2.owner;
                    newPortal.parentFleet = newFleet2;
                    newPortal.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, fleetData.extraPortals[i].position, new Vector3(0, 1.57075f, 0), systemGame.FindNextNewIndex());
                    newPortal.selectionSize *= 0.75f;
                    // Extra portals take their entranceTimer from the entry's retreatTime,
                    // regardless of owner.
                    newPortal.entranceTimer = fleetData.extraPortals[i].retreatTime;
                    systemGame.ActiveObjects.Add(newPortal);
                    newPortal.currentSystem = this;
                    objectGrid.AddID(newPortal);
                }


                // newLookAt becomes both the player camera target and the centre of the random
                // spawn square. It stays at inPos unless a portal is placed, the node set no spawn
                // position, and the portal lies within 150000 of inPos.
                Vector3 newLookAt = inPos;
                if (placePortal)
                {
                    if (!inPortalPosChanges)
                    {
                        if ((inPortalPos - inPos).Length() < 150000)
                        {
                            // Takes the direction from inPos towards the portal and places the
                            // look-at point 150000 beyond the portal along it. For example, inPos
                            // (0,0,0) and portal (100000,0,0) give direction (1,0,0) and a look-at
                            // point of (250000,0,0).
                            newLookAt = inPortalPos - inPos;
                            if (newLookAt.Length() == 0)
                            {
                                // When the portal and inPos coincide, the direction is zero and
                                // cannot be normalised. The code then points away from inPos, and
                                // with everything at the origin it uses (0,0,-1). That gives a
                                // look-at point of (0,0,-150000) for a portal at the origin.
                                if (inPos.Length() > 0)
                                {
                                    newLookAt = -inPos;
                                }
                                else
                                {
                                    if (inPortalPos.Length() > 0)
                                    {
                                        newLookAt = -inPortalPos;
                                    }
                                    else
                                    {
                                        newLookAt.Z = -1;
                                    }
                                }
                            }
                            newLookAt.Normalize();
                            newLookAt *= 150000;
                            newLookAt += inPortalPos;
                        }
                    }
                }
                // Only the player's fleet moves the camera, and it always resets the zoom to the
                // same fixed offset.
                if (inPlayer.factionName == "player")
                {
                    systemGame.lookAtPoint = newLookAt;
                    systemGame.cameraZoom = new Vector3(0, 200000, -200000);
                }

                Vector3 spawnPos = new Vector3(0, 0, 0);
                Vector3 spawnRot = new Vector3(0, inAngle, 0);

                // spawnRadius is half the side of the square that units are scattered in around
                // newLookAt. quickDefense is set when no unit counts towards the radius, and it
                // later lets exactly one command-type unit appear in the system for the player.
                int spawnRadius = 0;
                float totalUnitCost = 0;
                bool quickDefense = false;
                for (int i = 0; i < fleetData.fleetUnits.Count; i++)
                {
                    if (fleetData.fleetUnits[i].type != "CommandShip" && fleetData.fleetUnits[i].type != "CommandCenter" && fleetData.fleetUnits[i].type != "mcs")
                    {
                        // Each unit other than CommandShip, CommandCenter and mcs adds the square
                        // of 25 times its campaign credit cost plus a fixed 200000000. Flagship
                        // modules are counted too. For example, a single unit costing 100 adds
                        // 6250000 + 200000000 = 206250000. Multiplied by 0.9069 and square-rooted,
                        // that gives a spawnRadius of 13676.
                        totalUnitCost += systemGame.LookupUnitTypeInfo(fleetData.fleetUnits[i].type).baseCostCreditsCampaign * 25 * (systemGame.LookupUnitTypeInfo(fleetData.fleetUnits[i].type).baseCostCreditsCampaign * 25) * 1;
                        totalUnitCost += 200000000;
                    }
                }
                // With no counted units the radius stays 0. Random.Next(0, 0) then returns 0, so
                // every unit spawns exactly on newLookAt.
                if (totalUnitCost > 0) spawnRadius = (int)Math.Sqrt(totalUnitCost * 0.9069);
                else quickDefense = true;

                // One generator serves the flagship position, every unit position and the fighter
                // scatter. Adding or reordering draws therefore shifts the layout of every object
                // spawned after that point.
                Random spawnRnd = new Random(systemGame.RandomSeed());
                // A flagship with no health left is not spawned at all, and the flagship modules
                // handled inside this block are skipped with it.
                if (fleetData.flagship.currentHealth > 0)
                {
                    // The offset is drawn within [-spawnRadius, spawnRadius) on X and Z, with Y
                    // unchanged. After that, the last player extra spawn position marked
                    // includesFlagship, and then the flagship's own special start position, each
                    // replace it in turn.
                    spawnPos = newLookAt + new Vector3(spawnRnd.Next(-spawnRadius, spawnRadius), 0, spawnRnd.Next(-spawnRadius, spawnRadius));
                    if (systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].hasExtraSpawnPositions && fleetData.owner == "player")
                    {
                        for (int j = 0; j < systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].extraSpawnPositions.Count; j++)
                        {
                            if (systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].extraSpawnPositions[j].includesFlagship)
                            {
                                spawnPos = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].extraSpawnPositions[j].position;
                            }
                        }
                    }
                    if (fleetData.flagship.hasSpecialStartPos)
                    {
                        spawnPos = fleetData.flagship.specialStartPos;
                    }
                    spawnRot = new Vector3(0, inAngle, 0);
                    if (fleetData.flagship.hasSpecialStartRot)
                    {
                        spawnRot.Y = fleetData.flagship.specialStartRot;
                    }

                    // This path runs only for flagship data without saved selectionObjects.
                    if (fleetData.flagship.selectionObjects.Count == 0)
                    {
                        bool spawnFlagship = true;
                        bool hideUnit = false;
                        bool addToFleetAlways = false;
                        Flagship newFlagship = new Flagship();
                        newFlagship.flagshipType = fleetData.flagship.flagshipType;
                        newFlagship.isDisplayModel = false;
                        if (spawnFlagship)
                        {
                            newFlagship.owner = fleetData.owner;
                            newFlagship.veterancyExp = fleetData.flagship.veterancyExp;
                            newFlagship.currentSystem = this;
                            // A node that disallows flagships moves the flagship to
                            // solarSystems[0] before Initialize runs, and the placement step
                            // further down keeps it there.
                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFlagship)
                            {
                                newFlagship.currentSystem = systemGame.level1.solarSystems[0];
                            }
                            newFlagship.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, spawnPos, spawnRot, systemGame.FindNextNewIndex());
                            newFlagship.frontRotationOffset = fleetData.flagship.frontRotationOffset;
                            newFlagship.percentBuilt = fleetData.flagship.percentBuilt;
                            fleetData.flagship.id = newFlagship.id;
                            // Replays each saved upgrade by selecting the node by nodeIndex and
                            // building the upgrade with instant building switched on. The newest
                            // queue entry of that node then has its currentBuildTime set to
                            // buildTime scaled by percentDone / 100. Last() throws on an empty
                            // queue, so UpgradeWeaponNode must leave an entry behind.
                            for (int j = 0; j < fleetData.flagship.unitUpgrades.Count; j++)
                            {
                                newFlagship.upgradeWith = fleetData.flagship.unitUpgrades[j].upgradeType;
                                newFlagship.activeUpgradeNode = newFlagship.shipUpgradeNodes[fleetData.flagship.unitUpgrades[j].nodeIndex];
                                newFlagship.buildsUpgradesInstantly = true;
                                newFlagship.UpgradeWeaponNode();
                                newFlagship.buildsUpgradesInstantly = false;
                                newFlagship.activeUpgradeNode.productionNode.buildingQueue.Last().currentBuildTime = newFlagship.activeUpgradeNode.productionNode.buildingQueue.Last().buildTime * (fleetData.flagship.unitUpgrades[j].percentDone / 100);
                            }

                            // Speed and turning speed are stored here, and the ship is made
                            // immovable with zero speed while modules are built. The Update calls
                            // below then cannot move it, and the values are restored after the
                            // loop.
                            float baseSpeed = newFlagship.baseSpeed;
                            float baseTurningSpeed = newFlagship.baseTurningSpeed;

                            for (int j = 0; j < fleetData.fleetUnits.Count; j++)
                            {
                                // Handles modules that are both attached to the flagship and
                                // flagged as flagship modules. The four listed weapon types are
                                // placed as weapons and every other type as a non-weapon building.
                                if (fleetData.fleetUnits[j].isAttachedToFlagship && fleetData.fleetUnits[j].isFlagshipModule)
                                {
                                    if (fleetData.fleetUnits[j].type == "FWShotgun1" || fleetData.fleetUnits[j].type == "FWPlasma1" || fleetData.fleetUnits[j].type == "FWShotgun2" || fleetData.fleetUnits[j].type == "FWPlasma2")
                                    {
                                        newFlagship.isPlacingWeapon = true;
                                    }
                                    else
                                    {
                                        newFlagship.isPlacingWeapon = false;
                                    }
                                    newFlagship.objectToBuild = fleetData.fleetUnits[j].type;
                                    newFlagship.objectToBuildChanged = true;
                                    // The module's saved node positions are recorded on the
                                    // flagship, and the build cursor is set to their average,
                                    // offset from the flagship position. For example, nodes
                                    // (10,0,0) and (30,0,20) average to (20,0,10). The average
                                    // assumes at least one saved node position.
                                    Vector3 averageNodePos = new Vector3(0, 0, 0);
                                    for (int k = 0; k < fleetData.fleetUnits[j].moduleNodePositions.Count; k++)
                                    {
                                        averageNodePos += fleetData.fleetUnits[j].moduleNodePositions[k];
                                        newFlagship.savedNodePositions.Add(fleetData.fleetUnits[j].moduleNodePositions[k]);
                                    }
                                    averageNodePos /= fleetData.fleetUnits[j].moduleNodePositions.Count;
                                    newFlagship.cursorPos = newFlagship.position + averageNodePos;
                                    newFlagship.buildAI = true;
                                    newFlagship.movable = false;
                                    newFlagship.baseSpeed = 0;
                                    newFlagship.baseTurningSpeed = 0;
                                    // One Update with buildAI set carries out the build request.
                                    // The code then treats the newest shipBuildingModules entry as
                                    // the module just built, for both its health and its id.
                                    newFlagship.Update(systemGame.time);
                                    if (!fleetData.fleetUnits[j].fullHealth)
                                    {
                                        if (newFlagship.shipBuildingModules.Count > 0)
                                        {
                                            newFlagship.shipBuildingModules.Last().currentHealth = fleetData.fleetUnits[j].currentHealth;
                                        }
                                    }
                                    if (inPlayer.factionName == "player")
                                    {
                                        if (newFlagship.shipBuildingModules.Count > 0)
                                        {
                                            // For the player the module's own id goes into the
                                            // campaign fleet entry. For other owners the entry
                                            // receives the flagship's id instead.
                                            systemGame.campaignData.campaignFleetData.fleetUnits[j].id = newFlagship.shipBuildingModules.Last().id;
                                        }
                                    }
                                    else
                                    {
                                        fleetData.fleetUnits[j].id = newFlagship.id;
                                    }
                                }
                                else if (fleetData.fleetUnits[j].isFlagshipModule)
                                {
                                    // A flagship module not attached to the flagship is spawned as
                                    // a plain GameObject at the flagship's spawn point. It replays
                                    // its own upgrades, copies id, health and veterancy, and is
                                    // finally parked in solarSystems[0] instead of this system.
                                    GameObject newUnit = new GameObject();
                                    if (spawnFlagship)
                                    {
                                        newUnit.owner = fleetData.owner;
                                        newUnit.veterancyExp = fleetData.fleetUnits[j].veterancyExp;
                                        newUnit.currentSystem = newFlagship.currentSystem;
                                        newUnit.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, spawnPos, spawnRot, systemGame.FindNextNewIndex());
                                        newUnit.frontRotationOffset = fleetData.fleetUnits[j].frontRotationOffset;
                                        newUnit.percentBuilt = fleetData.fleetUnits[j].percentBuilt;
                                        for (int k = 0; k < fleetData.fleetUnits[j].unitUpgrades.Count; k++)
                                        {
                                            newUnit.upgradeWith = fleetData.fleetUnits[j].unitUpgrades[k].upgradeType;
                                            newUnit.activeUpgradeNode = newUnit.shipUpgradeNodes[fleetData.fleetUnits[j].unitUpgrades[k].nodeIndex];
                                            newUnit.buildsUpgradesInstantly = true;
                                            newUnit.UpgradeWeaponNode();
                                            newUnit.buildsUpgradesInstantly = false;
                                            newUnit.activeUpgradeNode.productionNode.buildingQueue.Last().currentBuildTime = newUnit.activeUpgradeNode.productionNode.buildingQueue.Last().buildTime * (fleetData.fleetUnits[j].unitUpgrades[k].percentDone / 100);
                                        }
                                        if (fleetData.owner == inPlayer.factionName) newUnit.isFromFleet = true;
                                        if (inPlayer.factionName == "player")
                                        {
                                            systemGame.campaignData.campaignFleetData.fleetUnits[j].id = newUnit.id;
                                        }
                                        else
                                        {
                                            fleetData.fleetUnits[j].id = newUnit.id;
                                        }
                                        if (!fleetData.fleetUnits[j].fullHealth)
                                        {
                                            newUnit.currentHealth = fleetData.fleetUnits[j].currentHealth;
                                        }
                                        fleetData.fleetUnits[j].id = newUnit.id;
                                        systemGame.ActiveObjects.Add(newUnit);
                                        newUnit.currentSystem = systemGame.level1.solarSystems[0];
                                        systemGame.level1.solarSystems[0].objectGrid.AddID(newUnit);
                                    }
                                }
                            }
                            // Restores the movement values saved before the module loop.
                            // lastPosition is reset to the current position, so the flagship
                            // starts without a leftover movement step.
                            newFlagship.movable = true;
                            newFlagship.baseSpeed = baseSpeed;
                            newFlagship.baseTurningSpeed = baseTurningSpeed;
                            newFlagship.lastPosition = newFlagship.position;
                            if (fleetData.owner == inPlayer.factionName) newFlagship.isFromFleet = true;
                            if (inPlayer.factionName == "player")
                            {
                                systemGame.campaignData.campaignFleetData.flagship.id = newFlagship.id;
                            }
                            else
                            {
                                fleetData.flagship.id = newFlagship.id;
                            }
                            // Health is copied only when the saved data says the flagship was
                            // damaged. Otherwise whatever Initialize set is kept.
                            if (!fleetData.flagship.fullHealth) newFlagship.currentHealth = fleetData.flagship.currentHealth;

                            //Add damage debuff for flagship
                            if (systemGame.campaignData.difficulty == "easy" && systemGame.level1.getPlayersRelationship("player", fleetData.owner) != "allies")
                            {
                                Buff tempBuff = new Buff();
                                tempBuff.type = "damageDebuff";
                                tempBuff.infiniteTime = true;
                                // On easy difficulty, flagships of factions that are not allied
                                // with the player get a permanent damage debuff whose strength is
                                // the shared tempEasyDamageDebuff value.
                                tempBuff.strength = tempEasyDamageDebuff;
                                newFlagship.buffs.Add(tempBuff);
                            }

                            fleetData.flagship.id = newFlagship.id;
                            // The flagship enters ActiveObjects before its system is decided.
                            // Without startInFleetPortal it appears here, or in solarSystems[0]
                            // when the node disallows flagships. With startInFleetPortal it is
                            // parked in solarSystems[0] inside the chosen container.
                            systemGame.ActiveObjects.Add(newFlagship);

                            if (!addToFleetAlways)
                            {
                                if (!fleetData.flagship.startInFleetPortal)
                                {
                                    if (!hideUnit)
                                    {
                                        if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFlagship)
                                        {
                                            newFlagship.currentSystem = systemGame.level1.solarSystems[0];
                                            systemGame.level1.solarSystems[0].objectGrid.AddID(newFlagship);
                                        }
                                        else
                                        {
                                            newFlagship.currentSystem = this;
                                            objectGrid.AddID(newFlagship);
                                        }
                                    }
                                }
                                else
                                {
                                    newFlagship.currentSystem = systemGame.level1.solarSystems[0];
                                    systemGame.level1.solarSystems[0].objectGrid.AddID(newFlagship);
                                    if (fleetData.flagship.portalToStartIn == 0)
                                    {
                                        newFleet.containedObjectIDs.Add(newFlagship.id);
                                    }
                                    else
                                    {
                                        // portalToStartIn must not exceed the number of
                                        // extraPortals entries. The List indexer throws for a
                                        // value past the end.
                                        extraFleets[fleetData.flagship.portalToStartIn - 1].containedObjectIDs.Add(newFlagship.id);
                                    }
                                }
                            }
                        }
                    }
                }

                // The cap is measured in campaign credit cost and only grows for "player" units
                // other than CommandShip, so other owners never reach it. It is tested before a
                // unit's cost is added. With 6900 used, a unit costing 300 still enters and brings
                // the total to 7200, and every later unit goes into a portal container.
                float supplyUsed = 0;
                float maxSupply = 7000;

                for (int i = 0; i < fleetData.fleetUnits.Count; i++)
                {
                    // Flagship modules were already handled with the flagship, so they are skipped
                    // here even when the flagship was not spawned.
                    if (!fleetData.fleetUnits[i].isFlagshipModule)
                    {
                        // Each unit gets a fresh random offset in the same square as the flagship.
                        // For the player, an extra spawn position listing the unit's id replaces
                        // it, and the unit's special start position wins over both. The id
                        // compared here is still the one saved earlier, because the new id is
                        // written further down.
                        spawnPos = newLookAt + new Vector3(spawnRnd.Next(-spawnRadius, spawnRadius), 0, spawnRnd.Next(-spawnRadius, spawnRadius));
                        if (systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].hasExtraSpawnPositions && fleetData.owner == "player")
                        {
                            for (int j = 0; j < systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].extraSpawnPositions.Count; j++)
                            {
                                for (int k = 0; k < systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].extraSpawnPositions[j].unitIDs.Count; k++)
                                {
                                    if (systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].extraSpawnPositions[j].unitIDs[k] == fleetData.fleetUnits[i].id)
                                    {
                                        spawnPos = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].extraSpawnPositions[j].position;
                                    }
                                }
                            }
                        }
                        if (fleetData.fleetUnits[i].hasSpecialStartPos)
                        {
                            spawnPos = fleetData.fleetUnits[i].specialStartPos;
                        }
                        spawnRot = new Vector3(0, inAngle, 0);
                        if (fleetData.fleetUnits[i].hasSpecialStartRot)
                        {
                            spawnRot.Y = fleetData.fleetUnits[i].specialStartRot;
                        }

                        bool spawnFlagship = true;
                        bool hideUnit = false;
                        bool addToFleetAlways = false;
                        //Spawn in the datafleets

                        if (fleetData.fleetUnits[i].selectionObjects.Count == 0)
                        {
                            GameObject newUnit;
                            // Maps the saved type string to a concrete unit class. Cruiser,
                            // fighter and frigate types are hidden when the node disallows their
                            // class, and the four command types always join the main container. A
                            // type not listed leaves spawnFlagship false, so nothing is
                            // initialised or added for that entry.
                            if (fleetData.fleetUnits[i].type == "CommandShip") { newUnit = new CommandShip(); addToFleetAlways = true; }
                            else if (fleetData.fleetUnits[i].type == "defensePlatform1") { newUnit = new DefensePlatform1(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowCruisers) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "uCruiser1") { newUnit = new UCruiser1(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowCruisers) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "uArtilleryCruiser") { newUnit = new UArtilleryCruiser(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowCruisers) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "uAssaultCruiser") { newUnit = new UAssaultCruiser(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowCruisers) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "UFighterGroup") { newUnit = new UFighterGroup(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "UHeavyFighterGroup") { newUnit = new UHeavyFighterGroup(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "UAdvancedFighterGroup1") { newUnit = new UAdvancedFighterGroup1(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate1GroupU") { newUnit = new Frigate1GroupU(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate3GroupU") { newUnit = new Frigate3GroupU(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate4GroupU") { newUnit = new Frigate4GroupU(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "CommandCenter") { newUnit = new CommandCenter(); addToFleetAlways = true; }
                            else if (fleetData.fleetUnits[i].type == "CommandOutpost") { newUnit = new CommandOutpost(); addToFleetAlways = true; }
                            else if (fleetData.fleetUnits[i].type == "mcs") { newUnit = new MCS(); addToFleetAlways = true; }
                            else if (fleetData.fleetUnits[i].type == "cruiser1") { newUnit = new Cruiser1(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowCruisers) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate5Group") { newUnit = new Frigate5Group(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate2Group") { newUnit = new Frigate2Group(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "fighterGroup") { newUnit = new FighterGroup(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "heavyFighterGroup") { newUnit = new HeavyFighterGroup(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "advancedFighterGroup1") { newUnit = new AdvancedFighterGroup1(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate1Group") { newUnit = new Frigate1Group(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate3Group") { newUnit = new Frigate3Group(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate4Group") { newUnit = new Frigate4Group(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit = true; } }
                            else if (fleetData.fleetUnits[i].type == "planetCannon") { newUnit = new BuildingPlanetCannon(); }
                            else if (fleetData.fleetUnits[i].type == "mine") { newUnit = new BuildingMine(); }
                            else if (fleetData.fleetUnits[i].type == "atmosphereFactory") { newUnit = new BuildingAtmosphereFactory(); }
                            else if (fleetData.fleetUnits[i].type == "tradeStation") { newUnit = new BuildingTradeStation(); }
                            else if (fleetData.fleetUnits[i].type == "planetCannonU") { newUnit = new BuildingPlanetCannonU(); }
                            else if (fleetData.fleetUnits[i].type == "mineU") { newUnit = new BuildingMineU(); }
                            else if (fleetData.fleetUnits[i].type == "atmosphereFactoryU") { newUnit = new BuildingAtmosphereFactoryU(); }
                            else if (fleetData.fleetUnits[i].type == "tradeStationU") { newUnit = new BuildingTradeStationU(); }
                            else if (fleetData.fleetUnits[i].type == "tradeShip") { newUnit = new TradeShip(); }
                            else if (fleetData.fleetUnits[i].type == "colonyShip1") { newUnit = new ColonyShip(); }
                            else if (fleetData.fleetUnits[i].type == "colonyShip2") { newUnit = new ColonyShip2(); }
                            else if (fleetData.fleetUnits[i].type == "colonyShip3") { newUnit = new ColonyShip3(); }
                            else if (fleetData.fleetUnits[i].type == "colonyShip4") { newUnit = new ColonyShip4(); }
                            else if (fleetData.fleetUnits[i].type == "UColonyShip1") { newUnit = new UColonyShip(); }
                            else if (fleetData.fleetUnits[i].type == "UColonyShip2") { newUnit = new UColonyShip2(); }
                            else if (fleetData.fleetUnits[i].type == "UColonyShip3") { newUnit = new UColonyShip3(); }
                            else if (fleetData.fleetUnits[i].type == "UColonyShip4") { newUnit = new UColonyShip4(); }
                            else if (fleetData.fleetUnits[i].type == "capScrapTurret") { newUnit = new CapScrapTurret(); }
                            else if (fleetData.fleetUnits[i].type == "flagship") { newUnit = new Flagship(); }
                            else { newUnit = new GameObject(); spawnFlagship = false; }

                            //Only let if it's in the limited supply lost system
                            if (fleetData.owner == "player" && (!forcePlayerNode2))
                            {
                                // On nodes with a limited supply amount or unit count, a "player"
                                // unit not originally "player2" is hidden unless its saved id
                                // appears in chosenUnits. Hidden units are still created, but they
                                // go into a portal container instead of this system.
                                if (systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].hasLimitedSupplyAmount || systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].hasLimitedUnitCount)
                                {
                                    bool containsUnit = false;
                                    for (int j = 0; j < systemGame.campaignData.chosenUnits.Count; j++)
                                    {
                                        if (fleetData.fleetUnits[i].id == systemGame.campaignData.chosenUnits[j])
                                        {
                                            containsUnit = true;
                                        }
                                    }
                                    if (!containsUnit)
                                    {
                                        hideUnit = true;
                                    }
                                }
                            }
                            // A forced unit set applies the same chosenUnits test independently,
                            // so either condition alone can hide the unit.
                            if (fleetData.owner == "player" && systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].hasForcedUnitSet && (!forcePlayerNode2))
                            {
                                bool containsUnit = false;
                                for (int j = 0; j < systemGame.campaignData.chosenUnits.Count; j++)
                                {
                                    if (fleetData.fleetUnits[i].id == systemGame.campaignData.chosenUnits[j])
                                    {
                                        containsUnit = true;
                                    }
                                }
                                if (!containsUnit)
                                {
                                    hideUnit = true;
                                }
                            }
                            if (spawnFlagship)
                            {
                                if (fleetData.fleetUnits[i].type == "flagship")
                                {
                                    // For a unit whose type is "flagship", the flagship type is
                                    // read from the entry's celestialBodyName. It is set before
                                    // Initialize runs.
                                    Flagship newUFlagship = (Flagship)newUnit;
                                    newUFlagship.flagshipType = fleetData.fleetUnits[i].celestialBodyName;
                                }
                                newUnit.owner = fleetData.owner;
                                newUnit.veterancyExp = fleetData.fleetUnits[i].veterancyExp;
                                newUnit.currentSystem = this;
                                newUnit.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, spawnPos, spawnRot, systemGame.FindNextNewIndex());
                                newUnit.frontRotationOffset = fleetData.fleetUnits[i].frontRotationOffset;
                                newUnit.percentBuilt = fleetData.fleetUnits[i].percentBuilt;
                                // Saved special buffs are added through CopyObject, one call per
                                // buff, before upgrades are replayed.
                                for (int j = 0; j < fleetData.fleetUnits[i].specialBuffs.Count; j++)
                                {
                                    newUnit.buffs.Add(fleetData.fleetUnits[i].specialBuffs[j].CopyObject());
                                }
                                for (int j = 0; j < fleetData.fleetUnits[i].unitUpgrades.Count; j++)
                                {
                                    newUnit.upgradeWith = fleetData.fleetUnits[i].unitUpgrades[j].upgradeType;
                                    newUnit.activeUpgradeNode = newUnit.shipUpgradeNodes[fleetData.fleetUnits[i].unitUpgrades[j].nodeIndex];
                                    newUnit.buildsUpgradesInstantly = true;
                                    newUnit.UpgradeWeaponNode();
                                    newUnit.buildsUpgradesInstantly = false;
                                    newUnit.activeUpgradeNode.productionNode.buildingQueue.Last().currentBuildTime = newUnit.activeUpgradeNode.productionNode.buildingQueue.Last().buildTime * (fleetData.fleetUnits[i].unitUpgrades[j].percentDone / 100);
                                }
                                // Rebuilds a flagship unit's subsystems entry by entry. An entry
                                // without fModuleOffsets claims every free node of the matching
                                // kind (weapon node when isUnit is set). Otherwise, for each
                                // offset, the nearest free matching node not yet saved is claimed.
                                // savedNodePositions accumulates across entries, so a later entry
                                // cannot take a node claimed earlier.
                                if (fleetData.fleetUnits[i].type == "flagship")
                                {
                                    Flagship newUFlagship = (Flagship)newUnit;
                                    for (int j = 0; j < fleetData.fleetUnits[i].subSystemBuildings.Count; j++)
                                    {
                                        if (fleetData.fleetUnits[i].subSystemBuildings[j].fModuleOffsets.Count == 0)
                                        {
                                            int numberOfModulesSet = 0;
                                            for (int k = 0; k < newUFlagship.activeNodes.Count; k++)
                                            {
                                                if ((!newUFlagship.activeNodes[k].occupied) && (newUFlagship.activeNodes[k].isWeaponNode == fleetData.fleetUnits[i].subSystemBuildings[j].isUnit))
                                                {
                                                    newUFlagship.savedNodePositions.Add(newUFlagship.activeNodes[k].offsetPosition);
                                                    numberOfModulesSet += 1;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int k = 0; k < fleetData.fleetUnits[i].subSystemBuildings[j].fModuleOffsets.Count; k++)
                                            {
                                                int closestNode = -1;
                                                float closestDist = -1;
                                                for (int l = 0; l < newUFlagship.activeNodes.Count; l++)
                                                {
                                                    bool set = false;
                                                    for (int m = 0; m < newUFlagship.savedNodePositions.Count; m++)
                                                    {
                                                        // Counts a node as already claimed when any saved
                                                        // position lies within 1 unit of it.
                                                        if (Vector3.Distance(newUFlagship.activeNodes[l].offsetPosition, newUFlagship.savedNodePositions[m]) < 1)
                                                        {
                                                            set = true;
                                                        }
                                                    }
                                                    if ((!newUFlagship.activeNodes[l].occupied) && (newUFlagship.activeNodes[l].isWeaponNode == fleetData.fleetUnits[i].subSystemBuildings[j].isUnit) && (!set))
                                                    {
                                                        // Keeps the closest eligible node to the saved
                                                        // offset. For example, offset (5,0,0) with free
                                                        // nodes at (4,0,0) and (20,0,0) picks the first,
                                                        // unless it is already claimed, in which case the
                                                        // second is picked. When no node qualifies, nothing
                                                        // is added for that offset.
                                                        float dist = Vector3.Distance(newUFlagship.activeNodes[l].offsetPosition, fleetData.fleetUnits[i].subSystemBuildings[j].fModuleOffsets[k]);
                                                        if ((closestNode == -1) || (dist < closestDist))
                                                        {
                                                            closestNode = l;
                                                            closestDist = dist;
                                                        }
                                                    }
                                                }
                                                if (closestNode != -1)
                                                {
                                                    newUFlagship.savedNodePositions.Add(newUFlagship.activeNodes[closestNode].offsetPosition);
                                                }
                                            }
                                        }
                                        // After the nodes are chosen, each subsystem is built like
                                        // the flagship modules above: a build request with buildAI
                                        // set, the cursor at the entry's offset from the flagship,
                                        // and one Update to carry it out.
                                        newUFlagship.isPlacingWeapon = fleetData.fleetUnits[i].subSystemBuildings[j].isUnit;
                                        newUFlagship.objectToBuild = fleetData.fleetUnits[i].subSystemBuildings[j].type;
                                        newUFlagship.objectToBuildChanged = true;
                                        newUFlagship.cursorPos = newUFlagship.position + fleetData.fleetUnits[i].subSystemBuildings[j].offset;
                                        newUFlagship.buildAI = true;
                                        newUFlagship.Update(systemGame.time);
                                    }
                                }
                                // isFromFleet is set only when the fleet owner equals the faction
                                // being spawned.
                                if (fleetData.owner == inPlayer.factionName) newUnit.isFromFleet = true;
                                // The player's new id goes into the campaign fleet entry and any
                                // other owner's into its own fleet data. The assignment just after
                                // the debuff step writes it into fleetData again in either case.
                                if (inPlayer.factionName == "player")
                                {
                                    systemGame.campaignData.campaignFleetData.fleetUnits[i].id = newUnit.id;
                                }
                                else
                                {
                                    fleetData.fleetUnits[i].id = newUnit.id;
                                }
                                // Units of type "flagship" keep their initial health even when the
                                // saved data says they were damaged.
                                if (!fleetData.fleetUnits[i].fullHealth)
                                {
                                    if (fleetData.fleetUnits[i].type != "flagship")
                                    {
                                        newUnit.currentHealth = fleetData.fleetUnits[i].currentHealth;
                                    }
                                }
                                //Last checks to be done
                                if (fleetData.fleetUnits[i].type == "planetCannon" || fleetData.fleetUnits[i].type == "mine" || fleetData.fleetUnits[i].type == "atmosphereFactory" || fleetData.fleetUnits[i].type == "tradeStation"
                                    || fleetData.fleetUnits[i].type == "planetCannonU" || fleetData.fleetUnits[i].type == "mineU" || fleetData.fleetUnits[i].type == "atmosphereFactoryU" || fleetData.fleetUnits[i].type == "tradeStationU")
                                {
                                    // A planet building is turned into a building on the named
                                    // celestial body, using the body's closest node to the saved
                                    // offset. The offset is absolute when CBBuildOffsetAbsolute is
                                    // set and relative to the body otherwise. The body is updated
                                    // first and takes the fleet's owner. The standalone unit is
                                    // then given zero health without an explosion, which also
                                    // stops later bodies with the same name from being used.
                                    for (int j = 0; j < celestialBodies.Count; j++)
                                    {
                                        if (newUnit.currentHealth > 0 && celestialBodies[j].objectName == fleetData.fleetUnits[i].celestialBodyName && celestialBodies[j].upgradeNodes.Count > 0)
                                        {
                                            celestialBodies[j].Update(systemGame.time);
                                            celestialBodies[j].owner = fleetData.owner;
                                            if (fleetData.fleetUnits[i].CBBuildOffsetAbsolute)
                                            {
                                                celestialBodies[j].BuildAtClosestNode(fleetData.fleetUnits[i].type, fleetData.fleetUnits[i].celestialBodyBuildOffset, -1);
                                            }
                                            else
                                            {
                                                celestialBodies[j].BuildAtClosestNode(fleetData.fleetUnits[i].type, celestialBodies[j].position + fleetData.fleetUnits[i].celestialBodyBuildOffset, -1);
                                            }
                                            newUnit.currentHealth = 0;
                                            newUnit.causeExplosion = false;
                                        }
                                    }
                                }
                                // A trade ship is pointed at the nearest trade station among the
                                // named body's connecting modules. It is left without a target
                                // when the body has none.
                                if (fleetData.fleetUnits[i].type == "tradeShip")
                                {
                                    for (int j = 0; j < celestialBodies.Count; j++)
                                    {
                                        if (newUnit.currentHealth > 0 && celestialBodies[j].objectName == fleetData.fleetUnits[i].celestialBodyName && celestialBodies[j].upgradeNodes.Count > 0)
                                        {
                                            int closestNode = -1;
                                            float closestDist = -1;
                                            for (int k = 0; k < celestialBodies[j].upgradeConnectingModules.Count; k++)
                                            {
                                                if ((celestialBodies[j].upgradeConnectingModules[k]).typeOfObject == "tradeStation" || (celestialBodies[j].upgradeConnectingModules[k]).typeOfObject == "tradeStationU")
                                                {
                                                    float distance = Vector3.Distance(celestialBodies[j].upgradeConnectingModules[k].position, newUnit.position);
                                                    if ((closestNode == -1) || (distance < closestDist))
                                                    {
                                                        closestNode = k;
                                                        closestDist = distance;
                                                    }
                                                }
                                            }
                                            if (closestNode != -1)
                                            {
                                                TradeShip newNode = (TradeShip)newUnit;
                                                newNode.targetStation = celestialBodies[j].upgradeConnectingModules[closestNode];
                                            }
                                        }
                                    }
                                }

                                //Add damage debuff for portal units
                                if (systemGame.campaignData.difficulty == "easy" && systemGame.level1.getPlayersRelationship("player", fleetData.owner) != "allies")
                                {
                                    // The same easy-difficulty debuff used for the flagship is
                                    // applied to every single unit of a non-allied faction.
                                    Buff tempBuff = new Buff();
                                    tempBuff.type = "damageDebuff";
                                    tempBuff.infiniteTime = true;
                                    tempBuff.strength = tempEasyDamageDebuff;
                                    newUnit.buffs.Add(tempBuff);
                                }
                                //End last checks

                                fleetData.fleetUnits[i].id = newUnit.id;
                                // The unit joins ActiveObjects in every case. The branches below
                                // only decide its system, its grid and whether it sits inside a
                                // portal container.
                                systemGame.ActiveObjects.Add(newUnit);
                                if (!addToFleetAlways)
                                {
                                    // A normal unit is placed in this system only when it does not
                                    // start in a portal, is not hidden and the supply cap has not
                                    // been reached. In every other case it is parked in
                                    // solarSystems[0] and added to the container selected by
                                    // portalToStartIn.
                                    if (!fleetData.fleetUnits[i].startInFleetPortal && !hideUnit && supplyUsed < maxSupply)
                                    {
                                        if (fleetData.owner == "player" && fleetData.fleetUnits[i].type != "CommandShip")
                                        {
                                            supplyUsed += systemGame.LookupUnitTypeInfo(fleetData.fleetUnits[i].type).baseCostCreditsCampaign;
                                        }
                                        newUnit.currentSystem = this;
                                        objectGrid.AddID(newUnit);
                                    }
                                    else
                                    {
                                        newUnit.currentSystem = systemGame.level1.solarSystems[0];
                                        systemGame.level1.solarSystems[0].objectGrid.AddID(newUnit);
                                        if (fleetData.fleetUnits[i].portalToStartIn == 0)
                                        {
                                            newFleet.containedObjectIDs.Add(newUnit.id);
                                        }
                                        else
                                        {
                                            extraFleets[fleetData.fleetUnits[i].portalToStartIn - 1].containedObjectIDs.Add(newUnit.id);
                                        }
                                    }
                                }
                                else
                                {
                                    // Command-type units always join the main container and get it
                                    // as parentFleet. For the player, only the first one appears
                                    // in this system, and only when quickDefense was set. Others
                                    // are parked in solarSystems[0]. Other owners always get them
                                    // placed here.
                                    if (inPlayer.factionName == "player")
                                    {
                                        if (quickDefense)
                                        {
                                            newUnit.currentSystem = this;
                                            objectGrid.AddID(newUnit);
                                            quickDefense = false;
                                        }
                                        else
                                        {
                                            newUnit.currentSystem = systemGame.level1.solarSystems[0];
                                            systemGame.level1.solarSystems[0].objectGrid.AddID(newUnit);
                                        }
                                    }
                                    else
                                    {
                                        newUnit.currentSystem = this;
                                        objectGrid.AddID(newUnit);
                                    }
                                    newUnit.parentFleet = newFleet;
                                    newFleet.containedObjectIDs.Add(newUnit.id);
                                    // The station's building list must begin with an entry of the
                                    // unit's own type, so one is inserted at the front when
                                    // missing. The insert changes the stored fleet data, so a
                                    // later spawn finds the entry already present. A CommandShip
                                    // with an empty list builds nothing.
                                    if (fleetData.fleetUnits[i].type == "CommandShip")
                                    {
                                        CommandShip newCommandShip = (CommandShip)newUnit;
                                        if (fleetData.fleetUnits[i].subSystemBuildings.Count != 0)
                                        {
                                            if (fleetData.fleetUnits[i].subSystemBuildings[0].type != "CommandShip")
                                            {
                                                SubSystemBuilding newBuilding = new SubSystemBuilding();
                                                newBuilding.type = "CommandShip";
                                                fleetData.fleetUnits[i].subSystemBuildings.Insert(0, newBuilding);
                                            }
                                            newCommandShip.BuildPresetStation(fleetData.fleetUnits[i].subSystemBuildings, 1);
                                        }
                                    }
                                    if (fleetData.fleetUnits[i].type == "CommandCenter" && fleetData.fleetUnits[i].subSystemBuildings.Count > 0)
                                    {
                                        if (fleetData.fleetUnits[i].subSystemBuildings[0].type != "CommandCenter")
                                        {
                                            SubSystemBuilding newBuilding = new SubSystemBuilding();
                                            newBuilding.type = "CommandCenter";
                                            fleetData.fleetUnits[i].subSystemBuildings.Insert(0, newBuilding);
                                        }
                                        CommandCenter newCommandCenter = (CommandCenter)newUnit;
                                        // Command centres and outposts are marked fully built
                                        // before their preset station is built, and only when they
                                        // have saved buildings.
                                        newCommandCenter.percentBuilt = 100;
                                        newCommandCenter.BuildPresetStation(fleetData.fleetUnits[i].subSystemBuildings);
                                    }
                                    if (fleetData.fleetUnits[i].type == "CommandOutpost" && fleetData.fleetUnits[i].subSystemBuildings.Count > 0)
                                    {
                                        if (fleetData.fleetUnits[i].subSystemBuildings[0].type != "CommandOutpost")
                                        {
                                            SubSystemBuilding newBuilding = new SubSystemBuilding();
                                            newBuilding.type = "CommandOutpost";
                                            fleetData.fleetUnits[i].subSystemBuildings.Insert(0, newBuilding);
                                        }
                                        CommandOutpost newCommandOutpost = (CommandOutpost)newUnit;
                                        newCommandOutpost.percentBuilt = 100;
                                        newCommandOutpost.BuildPresetStation(fleetData.fleetUnits[i].subSystemBuildings);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Group path: only fighter and frigate group types are recognised
                            // here, with the same node class checks. Any other type leaves
                            // spawnUnit false and the entry is skipped.
                            bool spawnUnit = true;
                            bool hideUnit2 = false;
                            GameObject groupUnit;
                            if (fleetData.fleetUnits[i].type == "UFighterGroup") { groupUnit = new UFighterGroup(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters) { hideUnit2 = true; } }
                            else if (fleetData.fleetUnits[i].type == "UHeavyFighterGroup") { groupUnit = new UHeavyFighterGroup(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters) { hideUnit2 = true; } }
                            else if (fleetData.fleetUnits[i].type == "UAdvancedFighterGroup1") { groupUnit = new UAdvancedFighterGroup1(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters) { hideUnit2 = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate1GroupU") { groupUnit = new Frigate1GroupU(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit2 = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate3GroupU") { groupUnit = new Frigate3GroupU(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit2 = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate4GroupU") { groupUnit = new Frigate4GroupU(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit2 = true; } }
                            else if (fleetData.fleetUnits[i].type == "fighterGroup") { groupUnit = new FighterGroup(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters) { hideUnit2 = true; } }
                            else if (fleetData.fleetUnits[i].type == "advancedFighterGroup1") { groupUnit = new AdvancedFighterGroup1(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters) { hideUnit2 = true; } }
                            else if (fleetData.fleetUnits[i].type == "heavyFighterGroup") { groupUnit = new HeavyFighterGroup(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters) { hideUnit2 = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate1Group") { groupUnit = new Frigate1Group(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit2 = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate3Group") { groupUnit = new Frigate3Group(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit2 = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate4Group") { groupUnit = new Frigate4Group(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit2 = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate2Group") { groupUnit = new Frigate2Group(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit2 = true; } }
                            else if (fleetData.fleetUnits[i].type == "frigate5Group") { groupUnit = new Frigate5Group(); if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates) { hideUnit2 = true; } }
                            else { groupUnit = new GameObject(); spawnUnit = false; }

                            //Only let if it's in the limited supply lost system
                            if (fleetData.owner == "player" && (!forcePlayerNode2))
                            {
                                // The same chosenUnits tests as for single units decide whether
                                // the group is hidden.
                                if (systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].hasLimitedSupplyAmount || systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].hasLimitedUnitCount)
                                {
                                    bool containsUnit = false;
                                    for (int j = 0; j < systemGame.campaignData.chosenUnits.Count; j++)
                                    {
                                        if (fleetData.fleetUnits[i].id == systemGame.campaignData.chosenUnits[j])
                                        {
                                            containsUnit = true;
                                        }
                                    }
                                    if (!containsUnit)
                                    {
                                        hideUnit2 = true;
                                    }
                                }
                            }
                            if (fleetData.owner == "player" && systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].hasForcedUnitSet && (!forcePlayerNode2))
                            {
                                bool containsUnit = false;
                                for (int j = 0; j < systemGame.campaignData.chosenUnits.Count; j++)
                                {
                                    if (fleetData.fleetUnits[i].id == systemGame.campaignData.chosenUnits[j])
                                    {
                                        containsUnit = true;
                                    }
                                }
                                if (!containsUnit)
                                {
                                    hideUnit2 = true;
                                }
                            }
                            if (spawnUnit)
                            {
                                // Unlike single units, a group's owner comes from the faction
                                // being spawned, and it is forced to "player" when the fleet was
                                // "player2".
                                groupUnit.owner = inPlayer.factionName;
                                if (forcePlayerNode2) groupUnit.owner = "player";
                                groupUnit.veterancyExp = fleetData.fleetUnits[i].veterancyExp;
                                groupUnit.currentSystem = this;
                                groupUnit.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, spawnPos, spawnRot, systemGame.FindNextNewIndex());
                                for (int j = 0; j < fleetData.fleetUnits[i].specialBuffs.Count; j++)
                                {
                                    groupUnit.buffs.Add(fleetData.fleetUnits[i].specialBuffs[j].CopyObject());
                                }
                                if (fleetData.owner == inPlayer.factionName) groupUnit.isFromFleet = true;
                                // A renamed "player2" fleet writes the new id into its own fleet
                                // data rather than the campaign fleet.
                                if (inPlayer.factionName == "player" && (!forcePlayerNode2))
                                {
                                    systemGame.campaignData.campaignFleetData.fleetUnits[i].id = groupUnit.id;
                                }
                                else
                                {
                                    fleetData.fleetUnits[i].id = groupUnit.id;
                                }

                                Vector3 stupidOffset = new Vector3(0, 0, 0);
                                // Walks the members the group created. Members that have a saved
                                // counterpart take its health when damaged, and fighter members
                                // are scattered by a random offset within modelRadius. Members
                                // beyond the saved count are removed with zero health and no
                                // explosion. For example, five members against three saved entries
                                // removes members 4 and 3.
                                for (int j = groupUnit.selectionObjects.Count - 1; j >= 0; j--)
                                {
                                    if (j < fleetData.fleetUnits[i].selectionObjects.Count)
                                    {
                                        if (!fleetData.fleetUnits[i].selectionObjects[j].fullHealth)
                                        {
                                            groupUnit.selectionObjects[j].currentHealth = fleetData.fleetUnits[i].selectionObjects[j].currentHealth;
                                        }
                                        if ((groupUnit).typeOfObject == "fighterGroup" || (groupUnit).typeOfObject == "heavyFighterGroup" || (groupUnit).typeOfObject == "UFighterGroup" || (groupUnit).typeOfObject == "UHeavyFighterGroup" || (groupUnit).typeOfObject == "advancedFighterGroup1" || (groupUnit).typeOfObject == "UAdvancedFighterGroup1")
                                        {
                                            stupidOffset.X = spawnRnd.Next(-(int)(groupUnit.modelRadius / 1), (int)(groupUnit.modelRadius / 1));
                                            stupidOffset.Z = spawnRnd.Next(-(int)(groupUnit.modelRadius / 2), (int)(groupUnit.modelRadius / 2));
                                            stupidOffset.Z = spawnRnd.Next(-(int)(groupUnit.modelRadius / 1), (int)(groupUnit.modelRadius / 1));
                                            groupUnit.selectionObjects[j].position += stupidOffset;
                                            // lastPosition is moved with the scatter so the member
                                            // does not start with a step from its old position.
                                            groupUnit.selectionObjects[j].lastPosition = groupUnit.selectionObjects[j].position;
                                        }
                                    }
                                    else
                                    {
                                        groupUnit.selectionObjects[j].causeExplosion = false;
                                        groupUnit.selectionObjects[j].currentHealth = 0;
                                    }
                                }
                                
                                //Add damage debuff for portal units
                                if (systemGame.campaignData.difficulty == "easy" && systemGame.level1.getPlayersRelationship("player", fleetData.owner) != "allies")
                                {
                                    Buff tempBuff = new Buff();
                                    tempBuff.type = "damageDebuff";
                                    tempBuff.infiniteTime = true;
                                    tempBuff.strength = tempEasyDamageDebuff;
                                    groupUnit.buffs.Add(tempBuff);
                                }

                                // Groups are placed by the same rule as single units: here when
                                // not in a portal, not hidden and under the supply cap, otherwise
                                // in solarSystems[0] inside the container chosen by
                                // portalToStartIn.
                                systemGame.ActiveObjects.Add(groupUnit);
                                if (!fleetData.fleetUnits[i].startInFleetPortal && !hideUnit2 && supplyUsed < maxSupply)
                                {
                                    if (fleetData.owner == "player" && fleetData.fleetUnits[i].type != "CommandShip")
                                    {
                                        supplyUsed += systemGame.LookupUnitTypeInfo(fleetData.fleetUnits[i].type).baseCostCreditsCampaign;
                                    }
                                    groupUnit.currentSystem = this;
                                    objectGrid.AddID(groupUnit);
                                }
                                else
                                {
                                    groupUnit.currentSystem = systemGame.level1.solarSystems[0];
                                    systemGame.level1.solarSystems[0].objectGrid.AddID(groupUnit);
                                    if (fleetData.fleetUnits[i].portalToStartIn == 0)
                                    {
                                        newFleet.containedObjectIDs.Add(groupUnit.id);
                                    }
                                    else
                                    {
                                        extraFleets[fleetData.fleetUnits[i].portalToStartIn - 1].containedObjectIDs.Add(groupUnit.id);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Rebuilds the player's live control groups from the saved ones. Each live group is
            // cleared, then a saved entry of -1 adds the flagship's id, and a saved entry l adds
            // fleetUnits[l].id. For example, saved units [-1, 3] in group 2 give live group 2 the
            // flagship and the fourth fleet unit. This depends on the ids written during spawning
            // above.
            if (inPlayer.factionName == "player")
            {
                for (int i = 0; i < systemGame.controlGroups.Count; i++)
                {
                    systemGame.controlGroups[i].units.Clear();
                }
                for (int i = 0; i < systemGame.campaignData.controlGroups.Count; i++)
                {
                    for (int j = 0; j < systemGame.campaignData.controlGroups[i].units.Count; j++)
                    {
                        for (int k = 0; k < systemGame.controlGroups.Count; k++)
                        {
                            // Saved and live groups are matched by their index field, not by list
                            // position.
                            if (systemGame.campaignData.controlGroups[i].index == systemGame.controlGroups[k].index)
                            {
                                if (systemGame.campaignData.controlGroups[i].units[j] == -1)
                                {
                                    systemGame.controlGroups[k].units.Add(systemGame.campaignData.campaignFleetData.flagship.id);
                                }
                                for (int l = 0; l < systemGame.campaignData.campaignFleetData.fleetUnits.Count; l++)
                                {
                                    if (systemGame.campaignData.controlGroups[i].units[j] == l)
                                    {
                                        systemGame.controlGroups[k].units.Add(systemGame.campaignData.campaignFleetData.fleetUnits[l].id);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Shields are set on every active object owned by this faction, including ones that
            // existed before this call, and on each member of group objects. Enemies of the player
            // start at 0, or at half on hard.
            if (systemGame.level1.getPlayersRelationship("player", inPlayer.factionName) == "enemies")
            {
                for (int i = 0; i < systemGame.ActiveObjects.Count; i++)
                {
                    if (systemGame.ActiveObjects[i].owner == inPlayer.factionName)
                    {
                        float shieldAmount = 0;
                        if (systemGame.campaignData.difficulty == "normal")
                        {
                            shieldAmount = 0;
                        }
                        if (systemGame.campaignData.difficulty == "hard")
                        {
                            shieldAmount = 0.5f;
                        }
                        systemGame.ActiveObjects[i].currentShields = systemGame.ActiveObjects[i].maxShields * shieldAmount;
                        if (systemGame.ActiveObjects[i].isGroup)
                        {
                            for (int j = 0; j < systemGame.ActiveObjects[i].selectionObjects.Count; j++)
                            {
                                systemGame.ActiveObjects[i].selectionObjects[j].currentShields = systemGame.ActiveObjects[i].selectionObjects[j].maxShields * shieldAmount;
                            }
                        }
                    }
                }
            }
            else
            {
                // The player's own objects start with full shields, 0.75 on normal and 0.25 on
                // hard. For example, maxShields 400 on hard gives 100.
                if (inPlayer.factionName == "player")
                {
                    for (int i = 0; i < systemGame.ActiveObjects.Count; i++)
                    {
                        if (systemGame.ActiveObjects[i].owner == inPlayer.factionName)
                        {
                            float shieldAmount = 1;
                            if (systemGame.campaignData.difficulty == "normal")
                            {
                                shieldAmount = 0.75f;
                            }
                            if (systemGame.campaignData.difficulty == "hard")
                            {
                                shieldAmount = 0.25f;
                            }
                            systemGame.ActiveObjects[i].currentShields = systemGame.ActiveObjects[i].maxShields * shieldAmount;
                            if (systemGame.ActiveObjects[i].isGroup)
                            {
                                for (int j = 0; j < systemGame.ActiveObjects[i].selectionObjects.Count; j++)
                                {
                                    systemGame.ActiveObjects[i].selectionObjects[j].currentShields = systemGame.ActiveObjects[i].selectionObjects[j].maxShields * shieldAmount;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Factions that are neither the player nor the player's enemies always start
                    // with empty shields.
                    for (int i = 0; i < systemGame.ActiveObjects.Count; i++)
                    {
                        if (systemGame.ActiveObjects[i].owner == inPlayer.factionName)
                        {
                            float shieldAmount = 0;
                            systemGame.ActiveObjects[i].currentShields = systemGame.ActiveObjects[i].maxShields * shieldAmount;
                            if (systemGame.ActiveObjects[i].isGroup)
                            {
                                for (int j = 0; j < systemGame.ActiveObjects[i].selectionObjects.Count; j++)
                                {
                                    systemGame.ActiveObjects[i].selectionObjects[j].currentShields = systemGame.ActiveObjects[i].selectionObjects[j].maxShields * shieldAmount;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
