/*
 * Sets up a celestial trade base building and the subsystem buildings and units that surround it
 * once it is finished. Initialize fixes its stats, starts it at 0% built and runs
 * SetupSubSystemBase. That method picks an empire or non-empire layout from the owning player's
 * factionType. Each layout stays empty until the base is fully built, then grows cumulatively with
 * celestialBaseLevel. Update rebuilds the layout whenever the list is empty and the base is built,
 * and refreshes nodes while a mouse button is held. SpawnUnit charges the owning player credits
 * and queues frigate groups on buildingQueue.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class CelestialModuleTrade : BuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, 
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // game must be set before SetupSubSystemBase runs below, because that method reads
            // game.level1.players. Since percentBuilt is 0 at that point, the call leaves
            // subSystemBuildings as an empty list.
            game = game1;

            //start unbuilt.
            percentBuilt = 0.0f;

            //setup subsystem.
            SetupSubSystemBase();

            //stats.
            valueIP = 1000;
            // The base generates no power and draws 5, and the current figures match the base
            // figures from the start.
            powerGenerated = 0.0f;
            powerNeeded = 5.0f;
            currentPowerGenerated = 0.0f;
            currentPowerNeeded = 5.0f;
            isBuilding = true;
            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>("M\\celestialBaseT");
            maxHealth = 40000;
            currentHealth = 40000;
            speed = 1.00f;
            size = 20.0f;
            modelRadius = 8000;
            selectionSize = 0.1f;
            healthBarSize = 1.5f;
            healthBarVisible = false;
            // The rally point sits 50000 units along -Z from the spawn position, and destination
            // starts there.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "CBTrade";
            causeExplosion = false;
            hasRangeCircle = false;
            destination = rallyPoint;

            //initialize.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void SetupSubSystemBase()
        {
            // Every player whose factionName equals owner triggers a layout rebuild. If several
            // match, the last one's factionType wins; if none match, subSystemBuildings is left as
            // it was.
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == owner)
                {
                    // Only the exact string "empire" selects the E layout; any other faction type
                    // gets the U layout.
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

        public void SetupSubSystemBaseE()
        {
            // The list is replaced before the build check, so an unfinished base ends up with an
            // empty list rather than an old layout.
            subSystemBuildings = new List<SubSystemBuilding>();

            //exit if not built.
            if (percentBuilt < 100)
            { return; }

            //level 0 stuff.
            if (celestialBaseLevel >= 1)
            {
                //command center.
                SubSystemBuilding tempBuilding = new SubSystemBuilding();
                // Levels are cumulative: at celestialBaseLevel 3 all three blocks run, giving 3 +
                // 3 + 5 = 11 entries, and below 1 the list stays empty.
                tempBuilding.type = "CommandCenter";
                tempBuilding.offset = new Vector3(0, 0, 0);
                subSystemBuildings.Add(tempBuilding);

                //reactor.
                tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "reactor";
                tempBuilding.offset = new Vector3(0, 0, -50000);
                subSystemBuildings.Add(tempBuilding);

                //refinery.
                tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "refinery";
                tempBuilding.offset = new Vector3(50000, 0, 0);
                // A rotation of Pi/3 radians turns the refinery 60 degrees.
                tempBuilding.rotation = MathHelper.Pi / 3;
                subSystemBuildings.Add(tempBuilding);
            }

            //level 1 stuff.
            if (celestialBaseLevel >= 2)
            {
                //reactor.
                SubSystemBuilding tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "reactor";
                tempBuilding.offset = new Vector3(-50000, 0, 0);
                subSystemBuildings.Add(tempBuilding);

                //colony station.
                tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "colonyStation";
                tempBuilding.offset = new Vector3(50000, 0, 0);
                tempBuilding.rotation = MathHelper.Pi / 3;
                subSystemBuildings.Add(tempBuilding);

                // This loop makes one pass, so one harvester is added; the loop bound sets the
                // count.
                for (int i = 0; i < 1; i++)
                {
                    //spawn harvester.
                    tempBuilding = new SubSystemBuilding();
                    // isUnit is set only on the harvester and colony ship entries in both layouts,
                    // marking them apart from the buildings.
                    tempBuilding.isUnit = true;
                    tempBuilding.type = "harvester";
                    // Unit offsets center on (100000, 0, 0), with x and z each shifted by
                    // unitRand.Next(-50000, 50000) and y kept at 0, so units scatter across a flat
                    // square around that point.
                    tempBuilding.offset = new Vector3(100000, 0, 0) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(tempBuilding);
                }
            }

            //level 2 stuff.
            if (celestialBaseLevel >= 3)
            {
                //reactor.
                SubSystemBuilding tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "reactor";
                tempBuilding.offset = new Vector3(-50000, 0, 0);
                subSystemBuildings.Add(tempBuilding);

                //repair bay.
                tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "repairBay";
                tempBuilding.offset = new Vector3(100, 0, -50000);
                subSystemBuildings.Add(tempBuilding);

                for (int i = 0; i < 1; i++)
                {
                    //spawn harvester.
                    tempBuilding = new SubSystemBuilding();
                    tempBuilding.isUnit = true;
                    tempBuilding.type = "harvester";
                    tempBuilding.offset = new Vector3(100000, 0, 0) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(tempBuilding);
                }
                // Level 3 adds two colony ships, each drawing its own random offset.
                for (int i = 0; i < 2; i++)
                {
                    //spawn colony ship.
                    tempBuilding = new SubSystemBuilding();
                    tempBuilding.isUnit = true;
                    tempBuilding.type = "colonyShip4";
                    tempBuilding.offset = new Vector3(100000, 0, 0) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(tempBuilding);
                }
            }
        }

        public void SetupSubSystemBaseU()
        {
            // This layout follows the same rules as the E layout: reset first, empty until fully
            // built, and cumulative by level, giving 3 + 2 + 5 = 10 entries at level 3.
            subSystemBuildings = new List<SubSystemBuilding>();

            //exit if not built.
            if (percentBuilt < 100)
            { return; }

            //level 0 stuff.
            if (celestialBaseLevel >= 1)
            {
                //command center.
                SubSystemBuilding tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "CommandShip";
                tempBuilding.offset = new Vector3(0, 0, 0);
                subSystemBuildings.Add(tempBuilding);

                //shipyard.
                tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "SCruiserShipyard";
                tempBuilding.offset = new Vector3(-50000, 0, 0);
                subSystemBuildings.Add(tempBuilding);

                //refinery.
                tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "SRefinery";
                tempBuilding.offset = new Vector3(50000, 0, 50000);
                subSystemBuildings.Add(tempBuilding);
            }

            //level 1 stuff.
            if (celestialBaseLevel >= 2)
            {
                //colony station.
                SubSystemBuilding tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "SColonyStation";
                tempBuilding.offset = new Vector3(50000, 0, 50000);
                tempBuilding.rotation = MathHelper.Pi / 3;
                subSystemBuildings.Add(tempBuilding);

                for (int i = 0; i < 1; i++)
                {
                    //spawn harvester.
                    tempBuilding = new SubSystemBuilding();
                    tempBuilding.isUnit = true;
                    tempBuilding.type = "UHarvester";
                    tempBuilding.offset = new Vector3(100000, 0, 0) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(tempBuilding);
                }
            }

            //level 2 stuff.
            if (celestialBaseLevel >= 3)
            {
                //command center.
                SubSystemBuilding tempBuilding = new SubSystemBuilding();
                // Level 3 adds a second CommandShip entry at the same zero offset as the level 1
                // entry.
                tempBuilding.type = "CommandShip";
                tempBuilding.offset = new Vector3(0, 0, 0);
                subSystemBuildings.Add(tempBuilding);

                //weapon platform.
                tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "defensePlatform1";
                tempBuilding.offset = new Vector3(-50000, 0, 0);
                subSystemBuildings.Add(tempBuilding);

                for (int i = 0; i < 1; i++)
                {
                    //spawn harvester.
                    tempBuilding = new SubSystemBuilding();
                    tempBuilding.isUnit = true;
                    tempBuilding.type = "UHarvester";
                    tempBuilding.offset = new Vector3(100000, 0, 0) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(tempBuilding);
                }
                for (int i = 0; i < 2; i++)
                {
                    //spawn colony ship.
                    tempBuilding = new SubSystemBuilding();
                    tempBuilding.isUnit = true;
                    tempBuilding.type = "UColonyShip4";
                    tempBuilding.offset = new Vector3(100000, 0, 0) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(tempBuilding);
                }
            }
        }

        public override void SpawnUnit(int uType)
        {
            //must have finished building to spawn.
            if (percentBuilt == 100)
            {
                // Spawning requires percentBuilt to be exactly 100, and spawnAsset turns true only
                // if the owner can cover all three costs.
                bool spawnAsset = false;

                // Costs reset to zero first. As a result, uType 0, or any value outside 1 to 5,
                // charges nothing and later queues nothing.
                requiredMetal = 0.0f;
                requiredCredits = 0.0f;
                requiredIP = 0.0f;
                if (uType == 0)
                {
                    requiredMetal = 0.0f;
                }
                if (uType == 1)//EFrigate1
                {
                    requiredMetal = 0.0f;
                    // Only credits are charged: 15000 for types 1 and 2, 12500 for types 3 and 4,
                    // and 20000 for type 5.
                    requiredCredits = 15000.0f;
                    requiredIP = 0.0f;
                }
                if (uType == 2)//EBFrigate
                {
                    requiredMetal = 0.0f;
                    requiredCredits = 15000.0f;
                    requiredIP = 0.0f;
                }
                if (uType == 3)//EFrigate3
                {
                    requiredMetal = 0.0f;
                    requiredCredits = 12500.0f;
                    requiredIP = 0.0f;
                }
                if (uType == 4)//EFrigate4
                {
                    requiredMetal = 0.0f;
                    requiredCredits = 12500.0f;
                    requiredIP = 0.0f;
                }
                if (uType == 5)//EFrigate5
                {
                    requiredMetal = 0.0f;
                    requiredCredits = 20000.0f;
                    requiredIP = 0.0f;
                }

                //check assets.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    // spawnAsset is set if any player named owner has at least the required metal,
                    // credits and influence points.
                    if (game.level1.players[i].factionName == owner)
                    {
                        if (game.level1.players[i].factionName == owner && 
                            game.level1.players[i].metal >= requiredMetal)
                        {
                            if (game.level1.players[i].factionName == owner && 
                                game.level1.players[i].credits >= requiredCredits)
                            {
                                if (game.level1.players[i].factionName == owner && 
                                    game.level1.players[i].influencePoints >= requiredIP)
                                {
                                    spawnAsset = true;
                                }
                            }
                        }
                    }
                }


                //if have assets.
                if (spawnAsset)
                {
                    //remove assets.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        // Costs are taken from every player named owner. For example, uType 3
                        // against 20000 credits leaves 7500 and queues a frigate3Group.
                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].metal -= requiredMetal;
                            game.level1.players[i].credits -= requiredCredits;
                            game.level1.players[i].influencePoints -= requiredIP;
                        }
                    }

                    //check validity.
                    game.FindNextNewIndex();

                    //spawn costs + requirements.
                    if (uType == 1)//EFrigate1
                    {
                        // Each type adds one UnitQueueObject to buildingQueue, holding its group
                        // object, type string and a buildTime of 5; no unit is placed in the world
                        // here.
                        UnitQueueObject tempUnit = new UnitQueueObject();
                        tempUnit.gameObject = new Frigate1Group();
                        tempUnit.objectType = "frigate1Group";
                        tempUnit.buildTime = 5;
                        buildingQueue.Add(tempUnit);
                    }
                    if (uType == 2)//EBFrigate
                    {
                        UnitQueueObject tempUnit = new UnitQueueObject();
                        tempUnit.gameObject = new BombFrigate();
                        tempUnit.objectType = "bombFrigate";
                        tempUnit.buildTime = 5;
                        buildingQueue.Add(tempUnit);
                    }
                    if (uType == 3)//EFrigate3
                    {
                        UnitQueueObject tempUnit = new UnitQueueObject();
                        tempUnit.gameObject = new Frigate3Group();
                        tempUnit.objectType = "frigate3Group";
                        tempUnit.buildTime = 5;
                        buildingQueue.Add(tempUnit);
                    }
                    if (uType == 4)//EFrigate4
                    {
                        UnitQueueObject tempUnit = new UnitQueueObject();
                        tempUnit.gameObject = new Frigate4Group();
                        tempUnit.objectType = "frigate4Group";
                        tempUnit.buildTime = 5;
                        buildingQueue.Add(tempUnit);
                    }
                    if (uType == 5)//EFrigate5
                    {
                        UnitQueueObject tempUnit = new UnitQueueObject();
                        tempUnit.gameObject = new Frigate5Group();
                        tempUnit.objectType = "frigate5Group";
                        tempUnit.buildTime = 5;
                        buildingQueue.Add(tempUnit);
                    }
                }
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            //reset subsystem.
            if (subSystemBuildings.Count == 0 && percentBuilt >= 100)
            {
                // With celestialBaseLevel below 1 the layout stays empty, so this call repeats on
                // every update while the base is built.
                SetupSubSystemBase();
            }

            // The mouse is read directly on each update, so holding either button calls
            // UpdateNodes on every frame that it stays down.
            MouseState mouseState = Mouse.GetState();
            if (mouseState.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                UpdateNodes();
            }

            // base.Update runs after the layout check and the node refresh.
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
