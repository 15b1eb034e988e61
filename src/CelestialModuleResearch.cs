/*
 * Defines a celestial base research module whose layout of sub-buildings and units depends on the
 * owning faction and on celestialBaseLevel. Initialize stores the game and sets percentBuilt to 0
 * before calling SetupSubSystemBase, and both layout builders produce an empty list while the base
 * is unfinished. Update rebuilds the layout once construction reaches 100 percent and the list is
 * still empty. SpawnUnit checks and charges the owning player's metal, credits and influence, then
 * queues one of five frigate group types on buildingQueue, while Draw defers to BuildingModule.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Collections.Generic;

namespace EmpyreanFrontier
{
    public class CelestialModuleResearch : BuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // game must be set before SetupSubSystemBase, which reads game.level1.players to find
            // the owner's faction.
            game = game1;
            percentBuilt = 0;
            SetupSubSystemBase();
            // Costs 1000 influence points, generates no power and needs 5, with a 40000 health
            // pool and a hidden health bar.
            valueIP = 1000;
            powerGenerated = 0;
            powerNeeded = 5;
            currentPowerGenerated = 0;
            currentPowerNeeded = 5;
            isBuilding = true;
            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>("M\\celestialBaseR");
            maxHealth = 40000;
            currentHealth = 40000;
            speed = 1;
            size = 20f;
            modelRadius = 8000;
            selectionSize = 0.1f;
            healthBarSize = 1.5f;
            healthBarVisible = false;
            // The rally point and destination sit 50000 units along negative Z from the spawn
            // position.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);

            typeOfObject = "CBResearch";

            causeExplosion = false;
            hasRangeCircle = false;

            destination = rallyPoint;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// Initializes the subsystem parts of the base according to the owning player's faction type.
        /// </summary>
        public override void SetupSubSystemBase()
        {
            // Every player whose factionName equals owner triggers a rebuild, with factionType
            // "empire" picking the E layout and any other value the U layout. Each rebuild
            // replaces subSystemBuildings, so if several players match, the last one's layout
            // stays.
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == owner)
                {
                    if (game.level1.players[i].factionType == "empire")
                        SetupSubSystemBaseE();
                    else
                        SetupSubSystemBaseU();
                }
            }
        }

        /// <summary>
        /// Initializes the subsystem parts of the base, creating buildings for each level
        /// </summary>
        public void SetupSubSystemBaseE()
        {
            // The list is replaced before the build check, so an unfinished base ends up with an
            // empty layout rather than a stale one.
            subSystemBuildings = new List<SubSystemBuilding>();

            if (percentBuilt < 100)
                return;

            // Levels are cumulative: each block runs for its own level and every level above.
            // Level 3 therefore yields three, then two, then two buildings plus two colony ships,
            // nine entries in all.
            if (celestialBaseLevel >= 1)
            {
                SubSystemBuilding tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "CommandCenter";
                tempBuilding.offset = new Vector3(0, 0, 0);
                subSystemBuildings.Add(tempBuilding);

                tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "reactor";
                tempBuilding.offset = new Vector3(0, 0, -50000);
                subSystemBuildings.Add(tempBuilding);

                tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "refinery";
                tempBuilding.offset = new Vector3(50000, 0, 0);
                // TwoPi times one sixth is a 60 degree turn in radians, about 1.047.
                tempBuilding.rotation = (float)(MathHelper.TwoPi * (1.0f / 6.0f));
                subSystemBuildings.Add(tempBuilding);
            }

            if (celestialBaseLevel >= 2)
            {
                SubSystemBuilding tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "reactor";
                tempBuilding.offset = new Vector3(-50000, 0, 0);
                subSystemBuildings.Add(tempBuilding);

                tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "repairBay";
                tempBuilding.offset = new Vector3(-50000, 0, 0);
                subSystemBuildings.Add(tempBuilding);
            }

            if (celestialBaseLevel >= 3)
            {
                SubSystemBuilding tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "reactor";
                tempBuilding.offset = new Vector3(-50000, 0, 0);
                subSystemBuildings.Add(tempBuilding);

                tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "colonyStation";
                tempBuilding.offset = new Vector3(100, 0, -50000);
                subSystemBuildings.Add(tempBuilding);

                // Two colony ships are added with isUnit set, unlike the buildings in the same
                // list.
                for (int i = 0; i < 2; i++)
                {
                    tempBuilding = new SubSystemBuilding();
                    tempBuilding.isUnit = true;
                    tempBuilding.type = "colonyShip2";
                    // unitRand.Next(-50000, 50000) gives -50000 up to 49999, so each colony ship
                    // lands with X from 50000 to 149999 and Z from -50000 to 49999 relative to the
                    // base.
                    tempBuilding.offset = new Vector3(100000, 0, 0) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(tempBuilding);
                }
            }
        }

        public void SetupSubSystemBaseU()
        {
            // Follows the same flow as the E layout with the union building types. At level 3 it
            // yields three, one, then two buildings plus two colony ships, eight entries in all.
            subSystemBuildings = new List<SubSystemBuilding>();

            if (percentBuilt < 100)
                return;

            if (celestialBaseLevel >= 1)
            {
                SubSystemBuilding tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "CommandShip";
                tempBuilding.offset = new Vector3(0, 0, 0);
                subSystemBuildings.Add(tempBuilding);

                tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "SCruiserShipyard";
                tempBuilding.offset = new Vector3(-50000, 0, 0);
                subSystemBuildings.Add(tempBuilding);

                tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "SRefinery";
                tempBuilding.offset = new Vector3(50000, 0, 50000);
                subSystemBuildings.Add(tempBuilding);
            }

            if (celestialBaseLevel >= 2)
            {
                SubSystemBuilding tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "defensePlatform1";
                tempBuilding.offset = new Vector3(-50000, 0, 0);
                subSystemBuildings.Add(tempBuilding);
            }

            if (celestialBaseLevel >= 3)
            {
                SubSystemBuilding tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "CommandShip";
                tempBuilding.offset = new Vector3(0, 0, 0);
                subSystemBuildings.Add(tempBuilding);

                tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "SColonyStation";
                tempBuilding.offset = new Vector3(50000, 0, 50000);
                tempBuilding.rotation = (float)(MathHelper.TwoPi * (1.0f / 6.0f));
                subSystemBuildings.Add(tempBuilding);

                for (int i = 0; i < 2; i++)
                {
                    tempBuilding = new SubSystemBuilding();
                    tempBuilding.isUnit = true;
                    tempBuilding.type = "UColonyShip2";
                    tempBuilding.offset = new Vector3(100000, 0, 0) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(tempBuilding);
                }
            }
        }

        /// <summary>
        /// Runs only when percentBuilt is exactly 100. uType sets the cost: 1 and 2 cost 15000
        /// credits, 3 and 4 cost 12500, and 5 costs 20000, with no type costing metal. requiredIP
        /// is charged on top for every type.
        /// </summary>
        public override void SpawnUnit(int uType)
        {
            if (percentBuilt == 100)
            {
                bool spawn = false;

                float metalCost = 0, creditsCost = 0;

                if (uType == 0) //Colony ship
                {
                    metalCost = 0;
                }
                if (uType == 1) //Frigate
                {
                    metalCost = 0;
                    creditsCost = 15000;
                }
                if (uType == 2) //Frigate
                {
                    metalCost = 0;
                    creditsCost = 15000;
                }
                if (uType == 3) //Frigate
                {
                    metalCost = 0;
                    creditsCost = 12500;
                }
                if (uType == 4) //Frigate
                {
                    metalCost = 0;
                    creditsCost = 12500;
                }
                if (uType == 5) //Frigate
                {
                    metalCost = 0;
                    creditsCost = 20000;
                }
                // spawn becomes true if a player whose factionName equals owner can cover metal,
                // credits and requiredIP at once. Each resource is compared with >=, so exact
                // amounts are enough.
                for (int l = 0; l < game.level1.players.Count; l++)
                {
                    if (game.level1.players[l].factionName == owner)
                    {
                        if (game.level1.players[l].factionName == owner &&
                            game.level1.players[l].metal >= metalCost &&
                            game.level1.players[l].factionName == owner &&
                            game.level1.players[l].credits >= creditsCost &&
                            game.level1.players[l].factionName == owner &&
                            game.level1.players[l].influencePoints >= requiredIP)
                            spawn = true;
                    }
                }


                if (spawn)
                {
                    // Costs are taken from every player matching owner, so a player with 25000
                    // credits who orders type 5 is left with 5000.
                    for (int l = 0; l < game.level1.players.Count; l++)
                    {
                        if (game.level1.players[l].factionName == owner)
                        {
                            game.level1.players[l].metal -= metalCost;
                            game.level1.players[l].credits -= creditsCost;
                            game.level1.players[l].influencePoints -= requiredIP;
                        }
                    }

                    // FindNextNewIndex is called once per paid order, before the queue entry for
                    // the chosen type is made.
                    game.FindNextNewIndex();

                    // Each type from 1 to 5 adds one UnitQueueObject with its unit group, a
                    // matching type string and a buildTime of 5.0. A uType outside 1 to 5 adds no
                    // entry.
                    if (uType == 1)
                    {
                        UnitQueueObject newObject = new UnitQueueObject();
                        newObject.gameObject = new Frigate1Group();
                        newObject.objectType = "frigate1Group";
                        newObject.buildTime = 5.0f;
                        buildingQueue.Add(newObject);
                    }
                    if (uType == 2)
                    {
                        UnitQueueObject newObject = new UnitQueueObject();
                        newObject.gameObject = new BombFrigate();
                        newObject.objectType = "bombFrigate";
                        newObject.buildTime = 5.0f;
                        buildingQueue.Add(newObject);
                    }

                    if (uType == 3)
                    {
                        UnitQueueObject newObject = new UnitQueueObject();
                        newObject.gameObject = new Frigate3Group();
                        newObject.objectType = "frigate3Group";
                        newObject.buildTime = 5.0f;
                        buildingQueue.Add(newObject);
                    }

                    if (uType == 4)
                    {
                        UnitQueueObject newObject = new UnitQueueObject();
                        newObject.gameObject = new Frigate4Group();
                        newObject.objectType = "frigate4Group";
                        newObject.buildTime = 5.0f;
                        buildingQueue.Add(newObject);
                    }

                    if (uType == 5)
                    {
                        UnitQueueObject newObject = new UnitQueueObject();
                        newObject.gameObject = new Frigate5Group();
                        newObject.objectType = "frigate5Group";
                        newObject.buildTime = 5.0f;
                        buildingQueue.Add(newObject);
                    }
                }
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Rebuilds the layout once construction is complete and the list is still empty, which
            // covers the empty list made in Initialize when percentBuilt was 0.
            if (subSystemBuildings.Count == 0 && percentBuilt >= 100)
                SetupSubSystemBase();

            // UpdateNodes runs only on frames where the left or right mouse button is down, before
            // the base update.
            MouseState aMouseState = Mouse.GetState();
            if (aMouseState.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                UpdateNodes();
            }
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
