/*
 * Runs a celestial base shipyard that, once fully built, lays out subsystem buildings and unit
 * groups around itself by faction and base level, and queues ships or whole fleets for its owner.
 * Initialize stores game first, because SetupSubSystemBase reads game.level1.players, and sets
 * percentBuilt to 0 so the first layout is empty. Update rebuilds the layout once construction
 * reaches 100 and the list is empty, refreshes currentFleetCost and calls UpdateNodes while a
 * mouse button is held. SpawnUnit charges the owner and queues one unit; ConstructFleet queues a
 * fleet priced by CalculateFleetCost.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class CelestialModuleShipyard : BuildingModule
    {
        /// <summary>
        /// Last total from CalculateFleetCost, refreshed by Update every frame.
        /// </summary>
        public float currentFleetCost = 0;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // Must be set before SetupSubSystemBase, which finds the owner through
            // game.level1.players.
            game = game1;
            this.percentBuilt = 0;
            // With percentBuilt at 0, the faction layout methods return right after creating an
            // empty list, and Update fills it in later.
            this.SetupSubSystemBase();

            valueIP = 1000;
            powerGenerated = 0;
            powerNeeded = 5;

            currentPowerGenerated = 0;
            currentPowerNeeded = 5;

            isBuilding = true;
            isSelectable = true;
            this.canBuild = true;
            this.objectModel = content.Load<Model>("M\\celestialBaseS");
            maxHealth = 40000;
            currentHealth = 40000;
            speed = 1;
            size = 20f;
            modelRadius = 8000f;
            selectionSize = 0.1f;
            healthBarSize = 1.5f;

            healthBarVisible = false;
            // The 50000-unit offset toward -Z is not multiplied by size.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);

            typeOfObject = "CBShipyard";
            causeExplosion = false;
            hasRangeCircle = false;
            destination = rallyPoint;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// Chooses the layout by the factionType of each player whose factionName equals owner:
        /// "empire" gives the E layout and any other type gives the U layout. If no player matches,
        /// subSystemBuildings is left as it was; if several match, each call replaces the list and
        /// the last match decides.
        /// </summary>
        public override void SetupSubSystemBase()
        {
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == this.owner)
                {
                    if (game.level1.players[i].factionType == "empire")
                    {
                        SetupSubSystemBaseE();
                    }
                    else
                    {
                        SetupSubSystemBaseU();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the empire layout. Levels add up, so a level-3 base gets the level 1, 2 and 3
        /// entries, giving 6, 11 and 15 entries in total for levels 1, 2 and 3. A level of 0 or
        /// below, or an unfinished base, leaves the list empty.
        /// </summary>
        public void SetupSubSystemBaseE()
        {
            // A fresh list on every call, so rebuilding never stacks new entries onto old ones.
            subSystemBuildings = new List<SubSystemBuilding>();
            // Only a base at 100 percent or more gets subsystems.
            if (percentBuilt < 100)
            {
                return;
            }
            if (celestialBaseLevel >= 1)
            {
                SubSystemBuilding subSystemBuilding1 = new SubSystemBuilding();
                subSystemBuilding1.type = "CommandCenter";
                subSystemBuilding1.offset = new Vector3(0, 0, 0);
                subSystemBuildings.Add(subSystemBuilding1);

                SubSystemBuilding subSystemBuilding2 = new SubSystemBuilding();
                subSystemBuilding2.type = "reactor";
                subSystemBuilding2.offset = new Vector3(0, 0, -50000);
                subSystemBuildings.Add(subSystemBuilding2);

                SubSystemBuilding subSystemBuilding3 = new SubSystemBuilding();
                subSystemBuilding3.type = "fighterShipyard";
                subSystemBuilding3.offset = new Vector3(50000, 0, 0);
                // π/3 radians is a 60-degree turn.
                subSystemBuilding3.rotation = (float)Math.PI / 3;
                subSystemBuildings.Add(subSystemBuilding3);

                for (int i = 0; i < 3; i++)
                {
                    SubSystemBuilding subSystemBuilding4 = new SubSystemBuilding();
                    subSystemBuilding4.isUnit = true;
                    subSystemBuilding4.type = "fighterGroup";
                    // Random.Next excludes its upper bound, so each group lands with X in [50000,
                    // 150000) and Z in [-50000, 50000) relative to the shipyard.
                    subSystemBuilding4.offset = new Vector3(100000, 0, 0) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(subSystemBuilding4);
                }
            }

            if (celestialBaseLevel >= 2)
            {
                // Levels 2 and 3 each add another reactor at the same (0, 0, -50000) offset, so a
                // level-3 base holds three reactor entries at one spot.
                SubSystemBuilding subSystemBuilding2 = new SubSystemBuilding();
                subSystemBuilding2.type = "reactor";
                subSystemBuilding2.offset = new Vector3(0, 0, -50000);
                subSystemBuildings.Add(subSystemBuilding2);

                SubSystemBuilding subSystemBuilding5 = new SubSystemBuilding();
                subSystemBuilding5.type = "frigateShipyard";
                subSystemBuilding5.offset = new Vector3(-50000, 0, 0);
                subSystemBuildings.Add(subSystemBuilding5);

                for (int i = 0; i < 3; i++)
                {
                    SubSystemBuilding subSystemBuilding6 = new SubSystemBuilding();
                    subSystemBuilding6.isUnit = true;
                    subSystemBuilding6.type = "frigate1Group";
                    // Centred on (-100000, 0, 0), so X falls in [-150000, -50000) and Z in
                    // [-50000, 50000).
                    subSystemBuilding6.offset = new Vector3(-100000, 0, 0) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(subSystemBuilding6);
                }
            }

            if (celestialBaseLevel >= 3)
            {
                SubSystemBuilding subSystemBuilding2 = new SubSystemBuilding();
                subSystemBuilding2.type = "reactor";
                subSystemBuilding2.offset = new Vector3(0, 0, -50000);
                subSystemBuildings.Add(subSystemBuilding2);

                SubSystemBuilding subSystemBuilding7 = new SubSystemBuilding();
                subSystemBuilding7.type = "cruiserShipyard";
                subSystemBuilding7.offset = new Vector3(0, 0, 50000);
                subSystemBuilding7.rotation = (float)Math.PI / 3;
                subSystemBuildings.Add(subSystemBuilding7);

                for (int i = 0; i < 2; i++)
                {
                    SubSystemBuilding subSystemBuilding8 = new SubSystemBuilding();
                    subSystemBuilding8.isUnit = true;
                    subSystemBuilding8.type = "frigate2Group";
                    // Centred on (-100000, 0, -50000), so X falls in [-150000, -50000) and Z in
                    // [-100000, 0).
                    subSystemBuilding8.offset = new Vector3(-100000, 0, -50000) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(subSystemBuilding8);
                }
            }
        }

        /// <summary>
        /// Builds the union layout under the same empty and cumulative rules as the empire one;
        /// levels 1, 2 and 3 give 6, 10 and 13 entries in total.
        /// </summary>
        public void SetupSubSystemBaseU()
        {
            subSystemBuildings = new List<SubSystemBuilding>();
            if (percentBuilt < 100)
            {
                return;
            }
            if (celestialBaseLevel >= 1)
            {
                SubSystemBuilding subSystemBuilding1 = new SubSystemBuilding();
                subSystemBuilding1.type = "CommandShip";
                subSystemBuilding1.offset = new Vector3(0, 0, 0);
                subSystemBuildings.Add(subSystemBuilding1);

                SubSystemBuilding subSystemBuilding3 = new SubSystemBuilding();
                subSystemBuilding3.type = "SCruiserShipyard";
                subSystemBuilding3.offset = new Vector3(-50000, 0, 0);
                subSystemBuildings.Add(subSystemBuilding3);

                SubSystemBuilding subSystemBuilding4 = new SubSystemBuilding();
                subSystemBuilding4.type = "SFighterShipyard";
                subSystemBuilding4.offset = new Vector3(-50000, 0, 50000);
                subSystemBuildings.Add(subSystemBuilding4);

                for (int i = 0; i < 3; i++)
                {
                    SubSystemBuilding subSystemBuilding5 = new SubSystemBuilding();
                    subSystemBuilding5.isUnit = true;
                    subSystemBuilding5.type = "UFighterGroup";
                    subSystemBuilding5.offset = new Vector3(100000, 0, 0) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(subSystemBuilding5);
                }
            }

            if (celestialBaseLevel >= 2)
            {
                SubSystemBuilding subSystemBuilding6 = new SubSystemBuilding();
                // Shares the (-50000, 0, 0) offset with the level-1 SCruiserShipyard.
                subSystemBuilding6.type = "SFrigateShipyard";
                subSystemBuilding6.offset = new Vector3(-50000, 0, 0);
                subSystemBuildings.Add(subSystemBuilding6);

                for (int i = 0; i < 3; i++)
                {
                    SubSystemBuilding subSystemBuilding7 = new SubSystemBuilding();
                    subSystemBuilding7.isUnit = true;
                    subSystemBuilding7.type = "frigate1GroupU";
                    subSystemBuilding7.offset = new Vector3(-100000, 0, 0) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(subSystemBuilding7);
                }
            }

            if (celestialBaseLevel >= 3)
            {
                // A second CommandShip entry at the origin, on top of the level-1 one.
                SubSystemBuilding subSystemBuilding1 = new SubSystemBuilding();
                subSystemBuilding1.type = "CommandShip";
                subSystemBuilding1.offset = new Vector3(0, 0, 0);
                subSystemBuildings.Add(subSystemBuilding1);

                for (int i = 0; i < 2; i++)
                {
                    SubSystemBuilding subSystemBuilding8 = new SubSystemBuilding();
                    subSystemBuilding8.isUnit = true;
                    subSystemBuilding8.type = "uAssaultCruiser";
                    subSystemBuilding8.offset = new Vector3(-100000, 0, -50000) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(subSystemBuilding8);
                }
            }
        }

        /// <summary>
        /// Acts only when percentBuilt is exactly 100, so a value above 100 does nothing here. It
        /// sets the cost from uType and checks it against the owner's metal, credits and influence
        /// points. It then deducts the cost and adds a buildingQueue entry with a buildTime of 5.
        /// </summary>
        public override void SpawnUnit(int uType)
        {
            if (percentBuilt == 100)
            {
                bool hasResources = false;

                // The costs are reset on each call, so a uType outside 0 to 5 costs nothing.
                requiredMetal = 0;
                requiredCredits = 0;
                requiredIP = 0;
                // uType 0 costs nothing and has no queue branch below, so it queues nothing, yet
                // FindNextNewIndex still runs.
                if (uType == 0)
                {//Empire MCS
                    requiredMetal = 0;
                }
                if (uType == 1)
                {//E1 Frigate
                    requiredMetal = 0;
                    requiredCredits = 15000;
                    requiredIP = 0;
                }
                if (uType == 2)
                {//E2 Frigate
                    requiredMetal = 0;
                    requiredCredits = 15000;
                    requiredIP = 0;
                }
                if (uType == 3)
                {//E3 Frigate
                    requiredMetal = 0;
                    requiredCredits = 12500;
                    requiredIP = 0;
                }
                if (uType == 4)
                {//E4 Frigate
                    requiredMetal = 0;
                    requiredCredits = 12500;
                    requiredIP = 0;
                }
                if (uType == 5)
                {//E5 Frigate
                    requiredMetal = 0;
                    requiredCredits = 20000;
                    requiredIP = 0;
                }
                //check for resources
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == this.owner)//if player
                    {
                        if (game.level1.players[i].factionName == this.owner && game.level1.players[i].metal >= requiredMetal)
                        {
                            if (game.level1.players[i].factionName == this.owner && game.level1.players[i].credits >= requiredCredits)
                            {
                                if (game.level1.players[i].factionName == this.owner && game.level1.players[i].influencePoints >= requiredIP)
                                { 
                                    hasResources = true;
                                }
                            }
                        }
                    }
                }
                //if resources available, spend them and build
                if (hasResources == true)
                {
                    // Deducts from every player whose factionName matches, not only the one that
                    // passed the check.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == this.owner)//if player
                        {
                            game.level1.players[i].metal -= requiredMetal;
                            game.level1.players[i].credits -= requiredCredits;
                            game.level1.players[i].influencePoints -= requiredIP;
                        }
                    }
                    // Runs once per charged call, before any queue entry is created.
                    game.FindNextNewIndex();
                    if (uType == 1)
                    {
                        UnitQueueObject queueObj = new UnitQueueObject();
                        queueObj.gameObject = new Frigate1Group();
                        queueObj.objectType = "frigate1Group";
                        queueObj.buildTime = 5;
                        buildingQueue.Add(queueObj);
                    }
                    if (uType == 2)
                    {
                        UnitQueueObject queueObj = new UnitQueueObject();
                        queueObj.gameObject = new BombFrigate();
                        queueObj.objectType = "bombFrigate";
                        queueObj.buildTime = 5;
                        buildingQueue.Add(queueObj);
                    }
                    if (uType == 3)
                    {
                        UnitQueueObject queueObj = new UnitQueueObject();
                        queueObj.gameObject = new Frigate3Group();
                        queueObj.objectType = "frigate3Group";
                        queueObj.buildTime = 5;
                        buildingQueue.Add(queueObj);
                    }
                    if (uType == 4)
                    {
                        UnitQueueObject queueObj = new UnitQueueObject();
                        queueObj.gameObject = new Frigate4Group();
                        queueObj.objectType = "frigate4Group";
                        queueObj.buildTime = 5;
                        buildingQueue.Add(queueObj);
                    }
                    if (uType == 5)
                    {
                        UnitQueueObject queueObj = new UnitQueueObject();
                        queueObj.gameObject = new Frigate5Group();
                        queueObj.objectType = "frigate5Group";
                        queueObj.buildTime = 5;
                        buildingQueue.Add(queueObj);
                    }
                }
            }
        }

        /// <summary>
        /// Queues a fleet made from the shipyard's fleetShipyardShipsToBuild names; its IP cost
        /// comes from CalculateFleetCost and is fixed at this call.
        /// </summary>
        public void ConstructFleet()
        {
            UnitQueueObject queueObj = new UnitQueueObject();
            queueObj.gameObject = new Fleet();
            queueObj.objectType = "fleet";
            queueObj.buildTime = 1;
            queueObj.initialCostIP = 200;

            queueObj.fleetShipyardShipsToBuild.Clear();
            for (int i = 0; i < fleetShipyardShipsToBuild.Count; i++)
            {
                queueObj.fleetShipyardShipsToBuild.Add(fleetShipyardShipsToBuild[i]);
            }            

            // Replaces the 200 set above with the full total, which already includes that 200
            // base.
            queueObj.initialCostIP = CalculateFleetCost();

            queueObj.remainingCostIP = queueObj.initialCostIP;
            // Every price in CalculateFleetCost is a whole number, so the cast to int loses
            // nothing; a total of 1750 stays 1750.
            queueObj.remainingCostIPInt = (int)queueObj.initialCostIP;
            buildingQueue.Add(queueObj);
        }

        /// <summary>
        /// Starts from a base of 200 and adds a fixed price for each listed ship name, pricing the
        /// empire and union names in one pair alike; unknown names add nothing. For example, mcs,
        /// fighterGroup and frigate2Group total 200 + 1000 + 100 + 450 = 1750. The total is stored
        /// in currentFleetCost and also returned.
        /// </summary>
        public float CalculateFleetCost()
        {
            currentFleetCost = 200;
            for (int i = 0; i < fleetShipyardShipsToBuild.Count; i++)
            {
                if (fleetShipyardShipsToBuild[i] == "mcs" || fleetShipyardShipsToBuild[i] == "CommandShip")
                {
                    currentFleetCost += 1000;
                }
                else if (fleetShipyardShipsToBuild[i] == "fighterGroup" || fleetShipyardShipsToBuild[i] == "UFighterGroup")
                {
                    currentFleetCost += 100;
                }
                else if (fleetShipyardShipsToBuild[i] == "heavyFighterGroup" || fleetShipyardShipsToBuild[i] == "UHeavyFighterGroup")
                {
                    currentFleetCost += 150;
                }
                else if (fleetShipyardShipsToBuild[i] == "advancedFighterGroup1" || fleetShipyardShipsToBuild[i] == "UAdvancedFighterGroup1")
                {
                    currentFleetCost += 250;
                }
                else if (fleetShipyardShipsToBuild[i] == "frigate1Group" || fleetShipyardShipsToBuild[i] == "frigate1GroupU") { currentFleetCost += 250; }
                else if (fleetShipyardShipsToBuild[i] == "frigate3Group" || fleetShipyardShipsToBuild[i] == "frigate3GroupU") { currentFleetCost += 250; }            //Universal Cost
                else if (fleetShipyardShipsToBuild[i] == "frigate4Group" || fleetShipyardShipsToBuild[i] == "frigate4GroupU") { currentFleetCost += 250; }
                else if (fleetShipyardShipsToBuild[i] == "frigate2Group") { currentFleetCost += 450; }
                else if (fleetShipyardShipsToBuild[i] == "frigate5Group") { currentFleetCost += 500; }
                else if (fleetShipyardShipsToBuild[i] == "uArtilleryCruiser") { currentFleetCost += 500; }
                else if (fleetShipyardShipsToBuild[i] == "uAssaultCruiser") { currentFleetCost += 500; }
                else if (fleetShipyardShipsToBuild[i] == "cruiser1") { currentFleetCost += 1250; }
                else if (fleetShipyardShipsToBuild[i] == "uCruiser1") { currentFleetCost += 1500; }
            }
            return currentFleetCost;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Builds the layout once the base is complete. If the level yields no entries, the
            // list stays empty and this call repeats every frame.
            if (subSystemBuildings.Count == 0 && percentBuilt >= 100)
            {
                SetupSubSystemBase();
            }
            // Called only to keep currentFleetCost in step with fleetShipyardShipsToBuild; the
            // return value is not needed here.
            CalculateFleetCost();
            MouseState mouseCurrent = Mouse.GetState();
            // Tests whether a button is held, not newly clicked, so UpdateNodes runs on every
            // frame that either mouse button stays down.
            if (mouseCurrent.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                UpdateNodes();
            }

            // The base update runs after the layout and the fleet cost have been refreshed.
            base.Update(gameTime);
        }


        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
            
        }


    }
}
