/*
 * Places units into this solar system when a campaign or skirmish battle starts, and sets up a
 * split skirmish map. Escort fleets are rebuilt from quest data stored in the campaign. Each saved
 * unit becomes a live object with its saved health, upgrades and position, and it is either put on
 * this system's grid or held in a fleet that lives in the first solar system. Starting units give
 * an empire player an MCS and a union player a command ship that at once builds one structure.
 * Each unit spawned here takes an id from FindNextNewIndex and is added to ActiveObjects and to
 * one object grid.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// Rebuilds the escort fleet that the campaign's quests saved for inOwner, and places it
        /// near inPos. The steps run in this order: pick the fleet data, reset that owner's
        /// resources, create a Fleet in the first solar system and its portal here at inPortalPos,
        /// work out the drop centre, scatter the units around it, then build each unit from its
        /// saved type and state. inAngle is the default heading for units with no saved rotation.
        /// </summary>
        public void AddRogueFleetEscortUnits(string inOwner, Vector3 inPos,Vector3 inPortalPos, Single inAngle)
        {
            // Always true here, so the portal is created and the drop centre is moved away from it
            // when the two are close.
            Boolean addPortal = true;

            // Starts as a new empty object rather than null. If no quest matches, the loop leaves
            // it as it is and the rest of the method runs on it.
            CampaignFleetData customUnitData = new CampaignFleetData();
            // A quest counts when it unloads at every node or lists the current campaign node.
            // Among the quests that count, the last escortingPlayers entry whose owner equals
            // inOwner wins, so a later quest overrides an earlier one.
            for (int i = 0; i < systemGame.campaignData.quests.Count; i++)
            {
                bool currentNode = false;
                if (systemGame.campaignData.quests[i].unloadAtEveryNode)
                {
                    currentNode = true;
                }
                // Every listed node is checked, and a match anywhere marks the quest as active at
                // the current node.
                for (int j = 0; j < systemGame.campaignData.quests[i].unloadAtNodes.Count; j++)
                {
                    if (systemGame.campaignData.quests[i].unloadAtNodes[j] == systemGame.campaignData.currentNode)
                    {
                        currentNode = true;
                    }
                }
                if (currentNode)
                {
                    for (int j = 0; j < systemGame.campaignData.quests[i].escortingPlayers.Count; j++)
                    {
                        if (systemGame.campaignData.quests[i].escortingPlayers[j].owner == inOwner)
                        {
                            customUnitData = systemGame.campaignData.quests[i].escortingPlayers[j];
                        }
                    }
                }

            }
            if (customUnitData != null)
            {
                // Escort data saved for player2 is spawned under the owner name player. The
                // resource reset, the fleet, the portal and the single-object units below all use
                // the renamed owner.
                if (customUnitData.owner == "player2")
                {
                    customUnitData.owner = "player";
                }

                // Every player whose faction name equals the owner has ore, credits and tech level
                // replaced with the saved starting values, not added to them.
                for (int i = 0; i < systemGame.level1.players.Count; i++)
                {
                    if (systemGame.level1.players[i].factionName == customUnitData.owner)
                    {
                        systemGame.level1.players[i].metal = customUnitData.startingOre;
                        systemGame.level1.players[i].credits = customUnitData.startingCredits;
                        systemGame.level1.players[i].techLevel = customUnitData.startingTechLevel;

                    }
                }
                // The fleet is placed in solarSystems[0] at inPos, while the portal and the units
                // on the map go into this system. Units held by the fleet are put on that first
                // system's grid.
                Fleet newFleet = new Fleet();
                newFleet.owner = customUnitData.owner;
                newFleet.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, inPos, new Vector3(0, 1.57075f, 0), systemGame.FindNextNewIndex());
                newFleet.currentSystem = systemGame.level1.solarSystems[0];
                systemGame.ActiveObjects.Add(newFleet);
                systemGame.level1.solarSystems[0].objectGrid.AddID(newFleet);
                FleetPortal newFleetPortal;
                // The portal is linked to the fleet through parentFleet and shares its owner. Its
                // entranceTimer comes from the current map node's portalRetreatTime, and its
                // selection size is cut to three quarters.
                if (addPortal)
                {
                    newFleetPortal = new FleetPortal();
                    newFleetPortal.owner = newFleet.owner;
                    newFleetPortal.parentFleet = newFleet;
                    newFleetPortal.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, inPortalPos, new Vector3(0, 1.57075f, 0), systemGame.FindNextNewIndex());
                    newFleetPortal.selectionSize *= 0.75f;
                    newFleetPortal.entranceTimer = systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].portalRetreatTime;
                    systemGame.ActiveObjects.Add((GameObject)newFleetPortal);
                    newFleetPortal.currentSystem = this;
                    objectGrid.AddID(newFleetPortal);
                }


                // The drop centre defaults to inPos. If the portal lies closer than 150000, the
                // centre moves to a point 150000 beyond the portal, on the line from inPos through
                // it. Example: inPos (0,0,0) and portal (100000,0,0) give a centre of
                // (250000,0,0). At a distance of 150000 or more the centre stays at inPos.
                Vector3 realFleetPos = inPos;
                if (addPortal)
                {
                    if (((inPortalPos - inPos).Length() < 150000))
                    {
                        realFleetPos = inPortalPos - inPos;
                        // When inPos and the portal coincide, the difference is a zero vector and
                        // cannot be normalized, so another direction is used: from inPos toward
                        // the origin. If both points are the origin, the direction is negative Z,
                        // which gives a centre of (0,0,-150000).
                        if (realFleetPos.Length() == 0)
                        {
                            if (inPos.Length() > 0)
                            {
                                realFleetPos = -inPos;

                            }
                            else if (inPortalPos.Length() > 0)
                            {
                                realFleetPos = -inPortalPos;
                            }
                            else
                            {
                                realFleetPos.Z = -1;
                            }
                        }
                        realFleetPos.Normalize();
                        realFleetPos *= 150000;
                        realFleetPos += inPortalPos;
                    }
                }


                Vector3 dropPos = new Vector3(0, 0, 0);
                Vector3 dropRot = new Vector3(0, inAngle, 0);
                // fleetSize is the half-width of the square that units are scattered over. Each
                // unit other than CommandShip, CommandCenter and mcs adds the square of 25 times
                // its campaign credit cost, plus a fixed 200000000. fleetSize is the integer
                // square root of 0.9069 times that sum. Example: one unit costing 100 gives 2500²
                // + 200000000 = 206250000. Times 0.9069 that is about 187048000, so fleetSize is
                // 13676.
                int fleetSize = 0;
                Single fleetPower = 0;
                for (int i = 0; i < customUnitData.fleetUnits.Count; i++)
                {
                    if (customUnitData.fleetUnits[i].type != "CommandShip" && customUnitData.fleetUnits[i].type != "CommandCenter" && customUnitData.fleetUnits[i].type != "mcs")
                    {
                        fleetPower += systemGame.LookupUnitTypeInfo(customUnitData.fleetUnits[i].type).baseCostCreditsCampaign * 25f * (systemGame.LookupUnitTypeInfo(customUnitData.fleetUnits[i].type).baseCostCreditsCampaign * 25f) * 1f;
                        fleetPower += 200000000;
                    }
                }
                // If no unit is counted, the sum stays 0 and so does fleetSize. rand.Next(0, 0)
                // then returns 0, so units without a special position land exactly on the drop
                // centre.
                if (fleetPower > 0)
                {
                    fleetSize = (int)Math.Sqrt(fleetPower * 0.9069);
                }
                // Seeded from systemGame.RandomSeed, so the scatter repeats whenever that seed
                // does. Offsets from Next(-fleetSize, fleetSize) fall in [-fleetSize, fleetSize)
                // and are applied on X and Z only.
                Random rand = new Random(systemGame.RandomSeed());
                for (int i = 0; i < customUnitData.fleetUnits.Count; i++)
                {
                    // Both random numbers are drawn for every unit, even when a special start
                    // position replaces the result. The numbers that later units get therefore do
                    // not depend on which units carry a special position.
                    dropPos = realFleetPos + new Vector3(rand.Next(-fleetSize, fleetSize), 0, rand.Next(-fleetSize, fleetSize));
                    if (customUnitData.fleetUnits[i].hasSpecialStartPos)
                    {
                        // A saved start position replaces the scattered point entirely, so it is
                        // an absolute position, not one relative to the drop centre.
                        dropPos = customUnitData.fleetUnits[i].specialStartPos;
                    }
                    dropRot = new Vector3(0, inAngle, 0);
                    // A saved start rotation replaces only the Y component; X and Z stay zero.
                    if (customUnitData.fleetUnits[i].hasSpecialStartRot)
                    {
                        dropRot.Y = customUnitData.fleetUnits[i].specialStartRot;
                    }

                    // Units with no saved child objects take this branch and may be any supported
                    // type. Units with saved children take the group branch further down, which
                    // knows only fighter and frigate groups.
                    if (customUnitData.fleetUnits[i].selectionObjects.Count == 0)
                    {

                        // goodMake marks a recognised type. noFighters is set for any class that
                        // the current map node forbids, whether cruisers, fighters or frigates,
                        // and it sends the unit into the fleet instead of onto the map. canUnload
                        // marks the command types, which always appear in this system and also
                        // stay listed in the fleet.
                        Boolean goodMake = true;
                        Boolean noFighters = false;
                        Boolean canUnload = false;
                        GameObject newObject;

                        // CommandShip, CommandCenter and mcs set canUnload and are never limited
                        // by the map node's allow flags.
                        if (customUnitData.fleetUnits[i].type == "CommandShip")
                        {
                            newObject = new CommandShip();
                            canUnload = true;
                        }
                        else if (customUnitData.fleetUnits[i].type == "defensePlatform1")
                        {
                            newObject = new DefensePlatform1();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowCruisers)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "uCruiser1")
                        {
                            newObject = new UCruiser1();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowCruisers)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "uArtilleryCruiser")
                        {
                            newObject = new UArtilleryCruiser();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowCruisers)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "uAssaultCruiser")
                        {
                            newObject = new UAssaultCruiser();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowCruisers)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "UFighterGroup")
                        {
                            newObject = new UFighterGroup();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "UHeavyFighterGroup")
                        {
                            newObject = new UHeavyFighterGroup();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "UAdvancedFighterGroup1")
                        {
                            newObject = new UAdvancedFighterGroup1();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "frigate1GroupU")
                        {
                            newObject = new Frigate1GroupU();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "frigate3GroupU")
                        {
                            newObject = new Frigate3GroupU();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "frigate4GroupU")
                        {
                            newObject = new Frigate4GroupU();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "CommandCenter")
                        {
                            newObject = new CommandCenter();
                            canUnload = true;
                        }
                        else if (customUnitData.fleetUnits[i].type == "mcs")
                        {
                            newObject = new MCS();
                            canUnload = true;
                        }
                        else if (customUnitData.fleetUnits[i].type == "cruiser1")
                        {
                            newObject = new Cruiser1();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowCruisers)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "frigate5Group")
                        {
                            newObject = new Frigate5Group();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "frigate2Group")
                        {
                            newObject = new Frigate2Group();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "fighterGroup")
                        {
                            newObject = new FighterGroup();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "heavyFighterGroup")
                        {
                            newObject = new HeavyFighterGroup();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "advancedFighterGroup1")
                        {
                            newObject = new AdvancedFighterGroup1();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "frigate1Group")
                        {
                            newObject = new Frigate1Group();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "frigate3Group")
                        {
                            newObject = new Frigate3Group();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "frigate4Group")
                        {
                            newObject = new Frigate4Group();

                            if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                            {
                                noFighters = true;
                            }
                        }
                        else if (customUnitData.fleetUnits[i].type == "planetCannon")
                        {
                            // The eight building types are first created as free objects. After
                            // initialization they may be rebuilt on a named celestial body further
                            // down.
                            newObject = new BuildingPlanetCannon();
                        }
                        else if (customUnitData.fleetUnits[i].type == "mine")
                        {
                            newObject = new BuildingMine();
                        }
                        else if (customUnitData.fleetUnits[i].type == "atmosphereFactory")
                        {
                            newObject = new BuildingAtmosphereFactory();
                        }
                        else if (customUnitData.fleetUnits[i].type == "tradeStation")
                        {
                            newObject = new BuildingTradeStation();
                        }
                        else if (customUnitData.fleetUnits[i].type == "planetCannonU")
                        {
                            newObject = new BuildingPlanetCannonU();
                        }
                        else if (customUnitData.fleetUnits[i].type == "mineU")
                        {
                            newObject = new BuildingMineU();
                        }
                        else if (customUnitData.fleetUnits[i].type == "atmosphereFactoryU")
                        {
                            newObject = new BuildingAtmosphereFactoryU();
                        }
                        else if (customUnitData.fleetUnits[i].type == "tradeStationU")
                        {
                            newObject = new BuildingTradeStationU();
                        }
                        else if (customUnitData.fleetUnits[i].type == "tradeShip")
                        {
                            newObject = new TradeShip();
                        }
                        else if (customUnitData.fleetUnits[i].type == "colonyShip1")
                        {
                            newObject = new ColonyShip();
                        }
                        else if (customUnitData.fleetUnits[i].type == "colonyShip2")
                        {
                            newObject = new ColonyShip2();
                        }
                        else if (customUnitData.fleetUnits[i].type == "colonyShip3")
                        {
                            newObject = new ColonyShip3();
                        }
                        else if (customUnitData.fleetUnits[i].type == "colonyShip4")
                        {
                            newObject = new ColonyShip4();
                        }
                        else if (customUnitData.fleetUnits[i].type == "UColonyShip1")
                        {
                            newObject = new UColonyShip();
                        }
                        else if (customUnitData.fleetUnits[i].type == "UColonyShip2")
                        {
                            newObject = new UColonyShip2();
                        }
                        else if (customUnitData.fleetUnits[i].type == "UColonyShip3")
                        {
                            newObject = new UColonyShip3();
                        }
                        else if (customUnitData.fleetUnits[i].type == "UColonyShip4")
                        {
                            newObject = new UColonyShip4();
                        }
                        else if (customUnitData.fleetUnits[i].type == "capScrapTurret")
                        {
                            newObject = new CapScrapTurret();

                        }
                        else
                        {
                            // An unknown type string builds a GameObject that is never initialized
                            // or added, so that saved unit produces nothing.
                            newObject = new GameObject();
                            goodMake = false;
                        }
                        if (goodMake)
                        {
                            // Owner, veterancy and currentSystem are assigned before Initialize.
                            // The saved id can only be copied back after Initialize has handed out
                            // a new one.
                            newObject.owner = customUnitData.owner;
                            newObject.veterancyExp = customUnitData.fleetUnits[i].veterancyExp;
                            newObject.currentSystem = this;
                            newObject.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, dropPos, dropRot, systemGame.FindNextNewIndex());
                            newObject.frontRotationOffset = customUnitData.fleetUnits[i].frontRotationOffset;
                            // Each saved upgrade is replayed. The node is picked by its saved
                            // index into shipUpgradeNodes, instant building is switched on for the
                            // call to UpgradeWeaponNode, and then it is switched off again. The
                            // last entry in that node's building queue then gets the saved
                            // progress: buildTime 60 with percentDone 50 gives currentBuildTime
                            // 30. Last() throws on an empty queue, so UpgradeWeaponNode has to
                            // leave an entry there.
                            for (int k = 0; k < customUnitData.fleetUnits[i].unitUpgrades.Count; k++)
                            {
                                newObject.upgradeWith = customUnitData.fleetUnits[i].unitUpgrades[k].upgradeType;
                                newObject.activeUpgradeNode = newObject.shipUpgradeNodes[customUnitData.fleetUnits[i].unitUpgrades[k].nodeIndex];
                                newObject.buildsUpgradesInstantly = true;
                                newObject.UpgradeWeaponNode();
                                newObject.buildsUpgradesInstantly = false;
                                newObject.activeUpgradeNode.productionNode.buildingQueue.Last().currentBuildTime = newObject.activeUpgradeNode.productionNode.buildingQueue.Last().buildTime * (customUnitData.fleetUnits[i].unitUpgrades[k].percentDone / 100f);
                            }


                            // The saved unit's id now holds the new object's id, which ties the
                            // fleet data to the live object.
                            newObject.isFromFleet = true;
                            customUnitData.fleetUnits[i].id = newObject.id;
                            // Health is overwritten only for units saved as damaged. Full-health
                            // units keep the health that Initialize gave them.
                            if (!customUnitData.fleetUnits[i].fullHealth)
                            {
                                newObject.currentHealth = customUnitData.fleetUnits[i].currentHealth;
                            }
                            // A building whose health is above zero is rebuilt through the first
                            // celestial body that has the saved name and has upgrade nodes. The
                            // body is updated, given the owner, and asked to build the type at the
                            // node closest to the offset. The offset is taken as absolute or as
                            // relative to the body's position. The free object then gets zero
                            // health with its explosion turned off. That zero also fails the
                            // health test for any later body with the same name, so at most one
                            // body builds. If no body matches, the free building stays as spawned.
                            if (customUnitData.fleetUnits[i].type == "planetCannon" || customUnitData.fleetUnits[i].type == "mine" || customUnitData.fleetUnits[i].type == "atmosphereFactory" || customUnitData.fleetUnits[i].type == "tradeStation" ||
                                  customUnitData.fleetUnits[i].type == "planetCannonU" || customUnitData.fleetUnits[i].type == "mineU" || customUnitData.fleetUnits[i].type == "atmosphereFactoryU" || customUnitData.fleetUnits[i].type == "tradeStationU")
                            {
                                for (int j = 0; j < celestialBodies.Count; j++)
                                {
                                    if (newObject.currentHealth > 0 && celestialBodies[j].objectName == customUnitData.fleetUnits[i].celestialBodyName && celestialBodies[j].upgradeNodes.Count > 0)
                                    {

                                        celestialBodies[j].Update(systemGame.time);
                                        celestialBodies[j].owner = customUnitData.owner;
                                        if (customUnitData.fleetUnits[i].CBBuildOffsetAbsolute)
                                        {
                                            celestialBodies[j].BuildAtClosestNode(customUnitData.fleetUnits[i].type, customUnitData.fleetUnits[i].celestialBodyBuildOffset, -1);
                                        }
                                        else
                                        {
                                            celestialBodies[j].BuildAtClosestNode(customUnitData.fleetUnits[i].type, celestialBodies[j].position + customUnitData.fleetUnits[i].celestialBodyBuildOffset, -1);
                                        }
                                        newObject.currentHealth = 0;
                                        newObject.causeExplosion = false;
                                    }
                                }
                            }
                            // A trade ship is aimed at the nearest trade station module on a body
                            // that matches. closestTradeIndex of -1 means no candidate has been
                            // found yet, so the first station is always taken. If several bodies
                            // match, a later one with a station replaces the target. With no
                            // station at all, the target is left untouched.
                            if (customUnitData.fleetUnits[i].type == "tradeShip")
                            {
                                for (int j = 0; j < celestialBodies.Count; j++)
                                {
                                    if (newObject.currentHealth > 0 && celestialBodies[j].objectName == customUnitData.fleetUnits[i].celestialBodyName && celestialBodies[j].upgradeNodes.Count > 0)
                                    {
                                        int closestTradeIndex = -1;
                                        float currentDistance = -1;
                                        for (int l = 0; l < celestialBodies[j].upgradeConnectingModules.Count; l++)
                                        {
                                            if (celestialBodies[j].upgradeConnectingModules[l].typeOfObject == "tradeStation" || celestialBodies[j].upgradeConnectingModules[l].typeOfObject == "tradeStationU")
                                            {
                                                float currentComDis = Vector3.Distance(celestialBodies[j].upgradeConnectingModules[l].position, newObject.position);
                                                if (closestTradeIndex == -1 || currentComDis < currentDistance)
                                                {
                                                    closestTradeIndex = l;
                                                    currentDistance = currentComDis;
                                                }
                                            }
                                        }
                                        if (closestTradeIndex != -1)
                                        {
                                            ((TradeShip)newObject).targetStation = celestialBodies[j].upgradeConnectingModules[closestTradeIndex];
                                        }
                                    }
                                }
                            }
                            // On easy difficulty, units whose owner is not reported as allied with
                            // player get a damage debuff with no end time. Its strength is the
                            // tempEasyDamageDebuff field.
                            if (systemGame.campaignData.difficulty == "easy" && systemGame.level1.getPlayersRelationship("player", customUnitData.owner) != "allies")
                            {
                                Buff newBuff = new Buff();
                                newBuff.type = "damageDebuff";
                                newBuff.infiniteTime = true;
                                newBuff.strength = tempEasyDamageDebuff;
                                newObject.buffs.Add(newBuff);
                            }

                            customUnitData.fleetUnits[i].id = newObject.id;
                            systemGame.ActiveObjects.Add((GameObject)newObject);
                            // Ordinary units go onto this system's grid unless they were saved as
                            // starting in the fleet portal or the map node bars them. In those
                            // cases they are put in the first solar system and listed in the
                            // fleet's containedObjectIDs. Command types always go onto this grid,
                            // but they are still listed in the fleet and given parentFleet.
                            if (!canUnload)
                            {
                                if (!customUnitData.fleetUnits[i].startInFleetPortal && !noFighters)
                                {
                                    newObject.currentSystem = this;
                                    objectGrid.AddID(newObject);
                                }
                                else
                                {
                                    newObject.currentSystem = systemGame.level1.solarSystems[0];
                                    systemGame.level1.solarSystems[0].objectGrid.AddID(newObject);
                                    newFleet.containedObjectIDs.Add(newObject.id);
                                }
                            }
                            else
                            {
                                newObject.currentSystem = this;
                                objectGrid.AddID(newObject);
                                newObject.parentFleet = newFleet;
                                newFleet.containedObjectIDs.Add(newObject.id);

                                if (customUnitData.fleetUnits[i].type == "CommandShip")
                                {
                                    CommandShip loadedShip = (CommandShip)newObject;

                                    // A saved station layout is rebuilt only when the list is not
                                    // empty. Before BuildPresetStation runs, the code makes sure
                                    // the first entry has the ship's own type, inserting one at
                                    // the front if it does not.
                                    if (customUnitData.fleetUnits[i].subSystemBuildings.Count > 0)
                                    {
                                        if (customUnitData.fleetUnits[i].subSystemBuildings[0].type != "CommandShip")
                                        {
                                            SubSystemBuilding newSubModule1 = new SubSystemBuilding();
                                            newSubModule1.type = "CommandShip";
                                            customUnitData.fleetUnits[i].subSystemBuildings.Insert(0, newSubModule1);
                                        }
                                        loadedShip.BuildPresetStation(customUnitData.fleetUnits[i].subSystemBuildings,1);
                                    }
                                }
                                // A command center is handled the same way, and it is also marked
                                // fully built before its layout is applied. With an empty list it
                                // keeps whatever percentBuilt Initialize set.
                                if (customUnitData.fleetUnits[i].type == "CommandCenter")
                                {
                                    if (customUnitData.fleetUnits[i].subSystemBuildings.Count > 0)
                                    {
                                        if (customUnitData.fleetUnits[i].subSystemBuildings[0].type != "CommandCenter")
                                        {
                                            SubSystemBuilding newSubModule1 = new SubSystemBuilding();
                                            newSubModule1.type = "CommandCenter";
                                            customUnitData.fleetUnits[i].subSystemBuildings.Insert(0, newSubModule1);
                                        }
                                        CommandCenter loadedCC = (CommandCenter)newObject;
                                        loadedCC.percentBuilt = 100;
                                        loadedCC.BuildPresetStation(customUnitData.fleetUnits[i].subSystemBuildings);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                            // Units saved with child objects are rebuilt as groups. No upgrades,
                            // rotation offset or whole-unit health are restored in this branch,
                            // only per-child health and, for fighters, child positions.
                            Boolean goodMake = true;
                            Boolean noFighters = false;
                            GameObject newObject;

                            // The type strings here match those of the single-unit branch.
                            // Command, building, cruiser and colony types fall through to the else
                            // and are skipped.
                            if (customUnitData.fleetUnits[i].type == "UFighterGroup")
                            {
                                newObject = new UFighterGroup();
                                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters)
                                {
                                    noFighters = true;
                                }
                            }
                            else if (customUnitData.fleetUnits[i].type == "UHeavyFighterGroup")
                            {
                                newObject = new UHeavyFighterGroup();
                                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters)
                                {
                                    noFighters = true;
                                }
                            }
                            else if (customUnitData.fleetUnits[i].type == "UAdvancedFighterGroup1")
                            {
                                newObject = new UAdvancedFighterGroup1();
                                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters)
                                {
                                    noFighters = true;
                                }
                            }
                            else if (customUnitData.fleetUnits[i].type == "frigate1GroupU")
                            {
                                newObject = new Frigate1GroupU();
                                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                                {
                                    noFighters = true;
                                }
                            }
                            else if (customUnitData.fleetUnits[i].type == "frigate3GroupU")
                            {
                                newObject = new Frigate3GroupU();
                                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                                {
                                    noFighters = true;
                                }
                            }
                            else if (customUnitData.fleetUnits[i].type == "frigate4GroupU")
                            {
                                newObject = new Frigate4GroupU();
                                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                                {
                                    noFighters = true;
                                }
                            }
                            else if (customUnitData.fleetUnits[i].type == "fighterGroup")
                            {
                                newObject = new FighterGroup();
                                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters)
                                {
                                    noFighters = true;
                                }
                            }
                            else if (customUnitData.fleetUnits[i].type == "heavyFighterGroup")
                            {
                                newObject = new HeavyFighterGroup();
                                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters)
                                {
                                    noFighters = true;
                                }
                            }
                            else if (customUnitData.fleetUnits[i].type == "advancedFighterGroup1")
                            {
                                newObject = new AdvancedFighterGroup1();
                                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFighters)
                                {
                                    noFighters = true;
                                }
                            }
                            else if (customUnitData.fleetUnits[i].type == "frigate1Group")
                            {
                                newObject = new Frigate1Group();
                                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                                {
                                    noFighters = true;
                                }
                            }
                            else if (customUnitData.fleetUnits[i].type == "frigate3Group")
                            {
                                newObject = new Frigate3Group();
                                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                                {
                                    noFighters = true;
                                }
                            }
                            else if (customUnitData.fleetUnits[i].type == "frigate4Group")
                            {
                                newObject = new Frigate4Group();
                                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                                {
                                    noFighters = true;
                                }
                            }
                            else if (customUnitData.fleetUnits[i].type == "frigate2Group")
                            {
                                newObject = new Frigate2Group();
                                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                                {
                                    noFighters = true;
                                }
                            }
                            else if (customUnitData.fleetUnits[i].type == "frigate5Group")
                            {
                                newObject = new Frigate5Group();
                                if (!systemGame.campaignData.campaignMapData.mapNodes[systemGame.campaignData.currentNode].allowFrigates)
                                {
                                    noFighters = true;
                                }
                            }
                            else
                            {
                                newObject = new GameObject();
                                goodMake = false;
                            }
                        if (goodMake)
                        {
                            // Owner comes straight from inOwner here, not from the fleet data that
                            // the other branch uses.
                            newObject.owner = inOwner;
                            newObject.veterancyExp = customUnitData.fleetUnits[i].veterancyExp;
                            newObject.currentSystem = this;
                            newObject.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, dropPos, dropRot, systemGame.FindNextNewIndex());
                            newObject.isFromFleet = true;
                            customUnitData.fleetUnits[i].id = newObject.id;

                            // Children are matched to saved children by index. Walking from the
                            // end, any child beyond the saved count gets zero health with no
                            // explosion, which trims the group: six spawned children with four
                            // saved leave indices 4 and 5 at zero. Damaged saved children get
                            // their saved health back.
                            Vector3 changeChildPosition = new Vector3(0, 0, 0);
                            for (int j = newObject.selectionObjects.Count - 1; j >= 0; j--)
                            {
                                if (j < customUnitData.fleetUnits[i].selectionObjects.Count)
                                {
                                    if (!customUnitData.fleetUnits[i].selectionObjects[j].fullHealth)
                                    {
                                        newObject.selectionObjects[j].currentHealth = customUnitData.fleetUnits[i].selectionObjects[j].currentHealth;
                                    }
                                    // Fighter children are also moved by a random amount up to
                                    // modelRadius on X and Z around the place they spawned, and
                                    // lastPosition is set to the moved position as well. Y never
                                    // changes. A radius below 1 truncates to a zero range, so Next
                                    // returns 0 and the child does not move.
                                    if (newObject.typeOfObject == "fighterGroup" || newObject.typeOfObject == "heavyFighterGroup" || newObject.typeOfObject == "UFighterGroup" || newObject.typeOfObject == "UHeavyFighterGroup" || newObject.typeOfObject == "advancedFighterGroup1" || newObject.typeOfObject == "UAdvancedFighterGroup1")
                                    {
                                        changeChildPosition.X = rand.Next((Int32)(-(newObject.modelRadius / 1f)), (Int32)(newObject.modelRadius / 1f));
                                        changeChildPosition.Z = rand.Next((Int32)(-(newObject.modelRadius / 2f)), (Int32)(newObject.modelRadius / 2f));
                                        changeChildPosition.Z = rand.Next((Int32)(-(newObject.modelRadius / 1f)), (Int32)(newObject.modelRadius / 1f));
                                        newObject.selectionObjects[j].position += changeChildPosition;
                                        newObject.selectionObjects[j].lastPosition = newObject.selectionObjects[j].position; 
                                    }
                                }
                                else
                                {
                                    newObject.selectionObjects[j].causeExplosion = false;
                                    newObject.selectionObjects[j].currentHealth = 0;
                                }
                            }
                            // The same easy-difficulty debuff as for single units.
                            if (systemGame.campaignData.difficulty == "easy" && systemGame.level1.getPlayersRelationship("player", customUnitData.owner) != "allies")
                            {
                                Buff newBuff = new Buff();
                                newBuff.type = "damageDebuff";
                                newBuff.infiniteTime = true;
                                newBuff.strength = tempEasyDamageDebuff;
                                newObject.buffs.Add(newBuff);
                            }
                            systemGame.ActiveObjects.Add(newObject);

                            // Placement follows the same rule as for non-command single units.
                            // Group units are never given parentFleet.
                            if (!customUnitData.fleetUnits[i].startInFleetPortal && !noFighters)
                            {
                                newObject.currentSystem = this;
                                objectGrid.AddID(newObject);
                            }
                            else
                            {
                                newObject.currentSystem = systemGame.level1.solarSystems[0];
                                systemGame.level1.solarSystems[0].objectGrid.AddID(newObject);
                                newFleet.containedObjectIDs.Add(newObject.id);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives a new player one starting unit at inPos facing inAngle: an MCS for empire and a
        /// command ship for union. Other faction types get nothing.
        /// </summary>
        public void AddStartingUnits(PlayerData inPlayer, Vector3 inPos, Single inAngle)
        {
            if (inPlayer.factionType == "empire")
            {
                // The MCS is initialized with a fresh id and registered both in ActiveObjects and
                // on this system's grid.
                MCS newMcs = new MCS();
                newMcs.owner = inPlayer.factionName;
                newMcs.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, inPos, new Vector3(0, inAngle, 0), systemGame.FindNextNewIndex());
                systemGame.ActiveObjects.Add(newMcs);
                newMcs.currentSystem = this;
                objectGrid.AddID(newMcs);
            }
            if (inPlayer.factionType == "union")
            {
                CommandShip newMcs = new CommandShip();
                newMcs.owner = inPlayer.factionName;
                newMcs.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, inPos, new Vector3(0, inAngle, 0), systemGame.FindNextNewIndex());
                systemGame.ActiveObjects.Add(newMcs);
                newMcs.currentSystem = this;
                objectGrid.AddID(newMcs);
                // The command ship builds its first structure on the spot. Instant building and
                // tech level 2 are switched on, an SCruiserShipyard is requested at a point 1000
                // units along negative Z from the ship, and a single Update with buildAI set
                // places it. Update runs only after the ship is initialized and registered. Tech
                // level and instant building are restored afterwards, so the player keeps their
                // own tech level, but buildAI is left on.
                newMcs.buildsInstantly = true;
                int oldTL = inPlayer.techLevel;
                inPlayer.techLevel = 2;
                newMcs.objectToBuild = "SCruiserShipyard";
                newMcs.objectToBuildChanged = true;
                newMcs.cursorPos = newMcs.position + new Vector3(0, 0, -1000);
                newMcs.buildAI = true;
                newMcs.Update(systemGame.time);
                inPlayer.techLevel = oldTL;
                newMcs.buildsInstantly = false;
            }
        }

        /// <summary>
        /// Sets this system up as a split map: two extra regions on positive and negative Z, a sun
        /// with lighting scaled to the system width, three asteroid layers, tech level 1 for
        /// players, and each playing faction placed on a ring.
        /// </summary>
        public void InitCampaignSkirmishSplitFleet1(Game1 game1, String owner)
        {
            Vector3 startpos = new Vector3(1500000, 0, 1500000);
            Int32 oWidth = 1500000;
            Int32 oLength = 1500000;
            
            // The first extra region is centred at +systemLength/3.25 on Z and measures
            // systemWidth/1.1 by systemLength/2.6. With systemLength 2600000 it is centred at
            // 800000 and is 1000000 long, covering Z 300000 to 1300000. The mirror region covers
            // -1300000 to -300000, leaving a 600000 band in the middle that is outside both.
            startpos = new Vector3(0, 0, (systemLength / 3.25f));
            oWidth = (Int32)((systemWidth / 1.1f));
            oLength = (Int32)((systemLength / 2.6f));

            // Each region gets a quad tree and a grid quad tree built from half extents, plus an
            // object grid of full extent, all offset to the region centre. The same 16 and 8 are
            // passed to SetupTree and Initialize for both regions.
            ObjectQuadTree newTree = new ObjectQuadTree();
            newTree.Init(game1.Content, (Int32)(oWidth / 2), (Int32)(oLength / 2), startpos, null);
            extraObjectQuadTrees.Add(newTree);
            ObjectGridQuadTree subtree = new ObjectGridQuadTree();
            subtree.globalOffset = startpos;
            subtree.extraIndex = 0;
            subtree.Init(game1, game1.Content, (Int32)(oWidth / 2), (Int32)(oLength / 2), startpos, null);
            subtree.SetupTree(game1, 16, 8, oWidth, oLength);
            extraObjectGridQuadTrees.Add(subtree);

            ObjectGrid newObjectGrid = new ObjectGrid();
            newObjectGrid.offsetPosition = startpos;
            newObjectGrid.OGSystemID = this.systemID;
            // extraIndex is 0 here and 1 below, following the order in which the two regions are
            // appended to the extra lists.
            newObjectGrid.extraIndex = 0;
            newObjectGrid.Initialize(game1, 16, 8, oWidth, oLength);
            extraObjectGrids.Add(newObjectGrid);

            // The mirror region on negative Z has the same size and uses index 1.
            startpos = new Vector3(0, 0, -(systemLength / 3.25f));
            oWidth = (Int32)((systemWidth / 1.1f));
            oLength = (Int32)((systemLength / 2.6f));

            newTree = new ObjectQuadTree();
            newTree.Init(game1.Content, (Int32)(oWidth / 2), (Int32)(oLength / 2), startpos, null);
            extraObjectQuadTrees.Add(newTree);
            subtree = new ObjectGridQuadTree();
            subtree.globalOffset = startpos;
            subtree.extraIndex = 1;
            subtree.Init(game1, game1.Content, (Int32)(oWidth / 2), (Int32)(oLength / 2), startpos, null);
            subtree.SetupTree(game1, 16, 8, oWidth, oLength);
            extraObjectGridQuadTrees.Add(subtree);

            newObjectGrid = new ObjectGrid();
            newObjectGrid.offsetPosition = startpos;
            newObjectGrid.OGSystemID = this.systemID;
            newObjectGrid.extraIndex = 1;
            newObjectGrid.Initialize(game1, 16, 8, oWidth, oLength);
            extraObjectGrids.Add(newObjectGrid);
            
            // The sun sits 150000000 units out along the normalized direction (0.8, 0.05, -0.5).
            // Its size argument is 5000000000 × 2000 / 150000000, about 66667. The first
            // SunBillboardEffect is replaced at once by the second.
            distanceToSun = 150000000;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), (5000000000 / distanceToSun), 0);
            Vector3 offsetSun = new Vector3(0.8f, 0.05f, -0.5f);
            offsetSun.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * offsetSun, (5000000000f) * (2000f / distanceToSun), 0);
            // Light scales with systemWidth×2 / 15000000, capped at 1. Example: a width of 3000000
            // gives 0.4, so systemLight is (0.43, 0.41, 0.35) and the ambient systemLightA is 0.14
            // on each channel. From a width of 7500000 upward they stay at (0.745, 0.71, 0.575)
            // and 0.2.
            float sizeFactor = (systemWidth*2) / (distanceToSun * .1f);
            if (sizeFactor > 1.0f)
            {
                sizeFactor = 1.0f;
            }
            systemLight = new Vector3(.525f, .5f, .375f) * sizeFactor + new Vector3(.22f, .21f, .2f);
            systemLightA = new Vector3(.1f, .1f, .1f) * sizeFactor + new Vector3(.1f, .1f, .1f);

            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.02f, 10000f, 5, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10000f, 10, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.002f, 10000f, 20, this);


            // Every player except those named neutral starts at tech level 1, and observers are
            // included.
            for (Int32 i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }
            Random rand = new Random(game1.RandomSeed());
            Vector3 playerBasePos = new Vector3(1250000, 0, 0);
            float playerBaseAngle = (float)Math.PI * 0.25f;
            // players starts as the full count of the list, neutral included. It drops by one only
            // when the entry at index 1 is an observer, and it sets the angle step below.
            Int32 players = game1.level1.players.Count;
            for (Int32 i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    players -= 1;
                }
            }
            // Each playing faction is placed on a ring of radius systemWidth/3, truncated to an
            // integer, starting at 45 degrees. The same point is passed as both positions to
            // AddRogueFleetUnits. The angle then advances by 2π/(players-1). Example: with three
            // entries, neutral and two factions, the step is π, so the factions sit at 45 and 225
            // degrees.
            for (Int32 i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    // Cos and sin already give a unit vector, so Normalize changes it at most by
                    // rounding before it is scaled to the ring radius.
                    playerBasePos.X = 1 * (Single)Math.Cos(playerBaseAngle);
                    playerBasePos.Y = 0;
                    playerBasePos.Z = 1 * (Single)Math.Sin(playerBaseAngle);
                    playerBasePos.Normalize();
                    playerBasePos *= (Int32)(systemWidth / 3);
                    AddRogueFleetUnits(game1.level1.players[i], playerBasePos, playerBasePos, playerBaseAngle);
                    if ((game1.level1.players.Count - 1) != 0)
                    {
                        playerBaseAngle += (MathHelper.Pi * 2) / ((float)(players - 1));
                    }
                }
            }
        }
    }
}
