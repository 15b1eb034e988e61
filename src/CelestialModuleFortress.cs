/*
 * Defines a fortress building module whose sub-system layout depends on two things: the owning
 * player's faction type and celestialBaseLevel. Initialize calls SetupSubSystemBase while
 * percentBuilt is 0, so a matching faction's layout method leaves the list empty. Update rebuilds
 * the list on the first update after construction reaches 100 percent. SpawnUnit checks and
 * deducts the owning player's resources, then queues one of five unit types. Draw is empty, so the
 * module renders nothing itself.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class CelestialModuleFortress : BuildingModule
    {
        /// <summary>
        /// game must be assigned before SetupSubSystemBase runs, because that method reads
        /// game.level1.players. owner must already be set by the caller, or no player's faction
        /// will match.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            game = game1;

            // Forcing percentBuilt to 0 makes the setup call below return an empty list, which
            // Update later uses as its cue to build the real layout.
            percentBuilt = 0;

            SetupSubSystemBase();

            valueIP = 1000;
            powerGenerated = 0;
            powerNeeded = 0;
            currentPowerGenerated = 0;
            currentPowerNeeded = 0;

            isBuilding = true;
            isSelectable = true;
            canBuild = true;

            objectModel = content.Load<Model>("M\\celestialBaseF");
            maxHealth = 40000;
            currentHealth = maxHealth;
            speed = 1.0f;
            size = 20;
            modelRadius = 8000;
            selectionSize = 0.1f;
            healthBarSize = 1.5f;
            healthBarVisible = false;

            // For example, a fortress created at (0, 0, 0) gets a rally point of (0, 0, -50000),
            // and the destination is set to the same point below.
            rallyPoint = initPosition + new Vector3(0f, 0f, -50000f);

            typeOfObject = "CBFortress";

            causeExplosion = false;

            hasRangeCircle = false;

            destination = rallyPoint;
            

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// Checks every player and calls the empire layout for a matching faction whose factionType
        /// is "empire", and the other layout for any other type. If several players share the
        /// owner's faction name, each match rebuilds the list and the last one wins. With no match,
        /// the list keeps whatever it held before.
        /// </summary>
        public override void SetupSubSystemBase()
        {
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == owner)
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
        /// Builds a new list on each call, so earlier entries are discarded. Levels add up: each
        /// level block also runs for every higher level. For example, level 2 gives the 6 level-1
        /// entries plus 6 structures and 1 unit, 13 in all. Level 3 adds 4 structures and 1 unit,
        /// 18 in all. A level of 0 or below leaves the list empty.
        /// </summary>
        public void SetupSubSystemBaseE()
        {
            subSystemBuildings = new List<SubSystemBuilding>();

            // The return comes after the new empty list is assigned, so an unfinished base always
            // has zero entries, which is what Update checks for.
            if (percentBuilt < 100)
            {
                return;
            }

            // Level 1 places the command center at offset zero. Both reactors share (-50000, 0,
            // 0), and all three gatling turrets share (50000, 0, 0).
            if (celestialBaseLevel >= 1)
            {
                SubSystemBuilding celestialOne = new SubSystemBuilding();
                celestialOne.type = "CommandCenter";
                celestialOne.offset = new Vector3(0f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "reactor";
                celestialOne.offset = new Vector3(-50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "reactor";
                celestialOne.offset = new Vector3(-50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "gatlingTurret";
                celestialOne.offset = new Vector3(50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "gatlingTurret";
                celestialOne.offset = new Vector3(50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "gatlingTurret";
                celestialOne.offset = new Vector3(50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);
            }

            // Level 2 adds two more reactors at the same reactor offset. Its four plasma turrets
            // are split into two pairs, one at Z +50000 and one at Z -50000.
            if (celestialBaseLevel >= 2)
            {
                SubSystemBuilding celestialOne = new SubSystemBuilding();
                celestialOne.type = "reactor";
                celestialOne.offset = new Vector3(-50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "reactor";
                celestialOne.offset = new Vector3(-50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "plasmaTurret";
                celestialOne.offset = new Vector3(-100f, 0f, 50000f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "plasmaTurret";
                celestialOne.offset = new Vector3(-100f, 0f, 50000f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "plasmaTurret";
                celestialOne.offset = new Vector3(-100f, 0f, -50000f);
                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "plasmaTurret";
                celestialOne.offset = new Vector3(-100f, 0f, -50000f);
                subSystemBuildings.Add(celestialOne);

                // The loop body runs exactly once, adding a single entry that isUnit marks as a
                // unit rather than a structure.
                for (int i = 0; i < 1; i++)
                {
                    celestialOne = new SubSystemBuilding();
                    celestialOne.isUnit = true;
                    celestialOne.type = "colonyShip3";
                    // A random X and Z offset from unitRand, with bounds -50000 and 50000, is
                    // added to (100000, 0, 0). The position is drawn again each time the list is
                    // rebuilt.
                    celestialOne.offset = new Vector3(100000f, 0f, 0f) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(celestialOne);
                    
                }
            }

            // Level 3 puts its second reactor further out, at (-150000, 0, 0). It also places one
            // wave turret on each side along Z.
            if (celestialBaseLevel >= 3)
            {
                SubSystemBuilding celestialOne = new SubSystemBuilding();
                celestialOne.type = "reactor";
                celestialOne.offset = new Vector3(-50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "reactor";
                celestialOne.offset = new Vector3(-150000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "waveTurret";
                celestialOne.offset = new Vector3(100f, 0f, 50000f);
                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "waveTurret";
                celestialOne.offset = new Vector3(100f, 0f, -50000f);
                subSystemBuildings.Add(celestialOne);

                for (int i = 0; i < 1; i++)
                {
                    celestialOne = new SubSystemBuilding();
                    celestialOne.isUnit = true;
                    celestialOne.type = "colonyShip3";
                    celestialOne.offset = new Vector3(100000f, 0f, 0f) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(celestialOne);

                }
            }
        }

        /// <summary>
        /// The non-empire layout works the same way: it resets the list, returns early while
        /// unbuilt and stacks the levels. For example, level 1 gives 4 entries. Level 2 adds 2
        /// platforms and 1 unit, for 7. Level 3 adds a second CommandShip, 3 platforms and 1 unit,
        /// for 12.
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
                SubSystemBuilding celestialOne = new SubSystemBuilding();
                celestialOne.type = "CommandShip";
                celestialOne.offset = new Vector3(0f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "SCruiserShipyard";
                celestialOne.offset = new Vector3(-50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "defensePlatform1";
                celestialOne.offset = new Vector3(-50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "defensePlatform1";
                celestialOne.offset = new Vector3(-50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);
            }

            // Level 2 adds two more defense platforms at the same shared offset, plus one colony
            // ship unit.
            if (celestialBaseLevel >= 2)
            {
                SubSystemBuilding celestialOne = new SubSystemBuilding();
                celestialOne.type = "defensePlatform1";
                celestialOne.offset = new Vector3(-50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "defensePlatform1";
                celestialOne.offset = new Vector3(-50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                for (int i = 0; i < 1; i++)
                {
                    celestialOne = new SubSystemBuilding();
                    celestialOne.isUnit = true;
                    celestialOne.type = "UColonyShip3";
                    celestialOne.offset = new Vector3(100000f, 0f, 0f) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(celestialOne);

                }
            }

            // This CommandShip entry is added alongside the level-1 one, so a level-3 base lists
            // two at offset zero.
            if (celestialBaseLevel >= 3)
            {
                SubSystemBuilding celestialOne = new SubSystemBuilding();
                celestialOne.type = "CommandShip";
                celestialOne.offset = new Vector3(0f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "defensePlatform1";
                celestialOne.offset = new Vector3(-50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "defensePlatform1";
                celestialOne.offset = new Vector3(-50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                celestialOne = new SubSystemBuilding();
                celestialOne.type = "defensePlatform1";
                celestialOne.offset = new Vector3(-50000f, 0f, 0f);

                subSystemBuildings.Add(celestialOne);

                for (int i = 0; i < 1; i++)
                {
                    celestialOne = new SubSystemBuilding();
                    celestialOne.isUnit = true;
                    celestialOne.type = "UColonyShip3";
                    celestialOne.offset = new Vector3(100000f, 0f, 0f) + new Vector3(unitRand.Next(-50000, 50000), 0, unitRand.Next(-50000, 50000));
                    subSystemBuildings.Add(celestialOne);

                }
            }
        }

        /// <summary>
        /// Does nothing unless percentBuilt is exactly 100. Costs are chosen by uType. uType 0, or
        /// any value outside 1 to 5, costs nothing and queues nothing, but when a matching player
        /// exists it still reaches FindNextNewIndex.
        /// </summary>
        public override void SpawnUnit(int uType)
        {
            if (percentBuilt == 100)
            {
                // The costs are fields, so they are reset to zero on each call to keep a previous
                // request's values from carrying over.
                bool enoughResources = false;
                requiredMetal = 0f;
                requiredCredits = 0f;
                requiredIP = 0;

                if (uType == 0)
                {
                    requiredMetal = 0f;
                }

                if (uType == 1)
                {
                    requiredMetal = 0f;
                    // For example, uType 1 with 20000 credits passes the check and leaves the
                    // player with 5000 credits after deduction.
                    requiredCredits = 15000f;
                    requiredIP = 0;
                }

                if (uType == 2)
                {
                    requiredMetal = 0f;
                    requiredCredits = 15000f;
                    requiredIP = 0;
                }

                if (uType == 3)
                {
                    requiredMetal = 0f;
                    requiredCredits = 12500f;
                    requiredIP = 0;
                }

                if (uType == 4)
                {
                    requiredMetal = 0f;
                    requiredCredits = 12500f;
                    requiredIP = 0;
                }

                if (uType == 5)
                {
                    requiredMetal = 0f;
                    requiredCredits = 20000f;
                    requiredIP = 0;
                }

                // Only players whose factionName equals owner are tested. Metal, credits and
                // influence points must each meet their cost. If any one matching player can
                // afford the request, enoughResources becomes true.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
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

                                    enoughResources = true;
                                }
                            }
                        }
                    }
                }

                if (enoughResources)
                {
                    // Deducts from every player with the owner's faction name, not only the player
                    // who passed the check.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].metal -= requiredMetal;
                            game.level1.players[i].credits -= requiredCredits;
                            game.level1.players[i].influencePoints -= requiredIP;
                        }
                    }

                    // Runs for every paid request before anything is queued, including requests
                    // that queue no unit.
                    game.FindNextNewIndex();
                    if (uType == 1)
                    {
                        // Each queued entry holds a new object that is not initialized here, its
                        // type string and a buildTime of 5.0. uType 2 is the only option that
                        // queues a single BombFrigate rather than a group.
                        UnitQueueObject newUnit = new UnitQueueObject();

                        newUnit.gameObject = new Frigate1Group();
                        newUnit.objectType = "frigate1Group";
                        newUnit.buildTime = 5.0f;
                        buildingQueue.Add(newUnit);
                    }
                    if (uType == 2)
                    {
                        UnitQueueObject newUnit = new UnitQueueObject();

                        newUnit.gameObject = new BombFrigate();
                        newUnit.objectType = "bombFrigate";
                        newUnit.buildTime = 5.0f;
                        buildingQueue.Add(newUnit);
                    }
                    if (uType == 3)
                    {
                        UnitQueueObject newUnit = new UnitQueueObject();

                        newUnit.gameObject = new Frigate3Group();
                        newUnit.objectType = "frigate3Group";
                        newUnit.buildTime = 5.0f;
                        buildingQueue.Add(newUnit);
                    }
                    if (uType == 4)
                    {
                        UnitQueueObject newUnit = new UnitQueueObject();

                        newUnit.gameObject = new Frigate4Group();
                        newUnit.objectType = "frigate4Group";
                        newUnit.buildTime = 5.0f;
                        buildingQueue.Add(newUnit);
                    }
                    if (uType == 5)
                    {
                        UnitQueueObject newUnit = new UnitQueueObject();

                        newUnit.gameObject = new Frigate5Group();
                        newUnit.objectType = "frigate5Group";
                        newUnit.buildTime = 5.0f;
                        buildingQueue.Add(newUnit);
                    }
                }
            }

        }

        /// <summary>
        /// Checking the empty list together with percentBuilt makes setup fire on the first update
        /// after construction completes. A fully built base whose layout yields no entries, such as
        /// level 0, runs setup again on every update.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            // Set up the sub systems once construction is complete
            if (subSystemBuildings.Count == 0 && percentBuilt >= 100)
            {
                SetupSubSystemBase();
            }

            // UpdateNodes runs on every update for as long as either mouse button is held, not
            // just once when it is first pressed.
            MouseState mouseState = Mouse.GetState();
            if (mouseState.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                UpdateNodes();
            }

            // base.Update runs last, after the layout check and the node refresh.
            base.Update(gameTime);
        }

        /// <summary>
        /// Left empty without a base call, so neither this class nor BuildingModule draws anything
        /// for the fortress here.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
