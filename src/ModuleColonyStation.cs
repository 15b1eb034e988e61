/*
 * Defines a colony station building that produces colony ships and one energy-gated unit.
 * Initialize sets its economy and combat stats, runs the base module setup, and then rings the
 * station with six building nodes. Update refreshes node positions while a mouse button is held.
 * SpawnUnit checks the owner's resources and appends a queue entry to buildingQueue. Draw hides
 * the weapons' models until currentEnergy reaches maxEnergy.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class ModuleColonyStation : MainBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // All stats are set before base.Initialize, so the base setup runs with them. The
            // rally point and destination start on the station's own position.
            isProductionBuilding = true;
            valueCredits = 10000f;
            valueMetal = 20000f;
            powerGenerated = 0f;
            powerNeeded = 4f;
            currentPowerGenerated = 0;
            currentPowerNeeded = 4;
            isBuilding = true;
            isSelectable = true;
            hasRangeCircle = false;
            canBuild = true;
            objectModel = content.Load<Model>("M\\B\\E\\EColonyStation");
            glassModel = content.Load<Model>("M\\B\\E\\EColonyStationGlass");
            maxHealth = 75000;
            currentHealth = 75000;
            speed = 1;
            size = 10f;
            modelRadius = 8000;
            selectionSize = 0.5f;
            healthBarSize = 1.5f;
            rallyPoint = initPosition + new Vector3(0, 0, 0);
            typeOfObject = "colonyStation";
            destination = rallyPoint;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Nodes are placed after base.Initialize, using buildingRadius and position as they
            // stand at that point. Angles step by 2π/6, which is 60°; node i = 1 sits at (r·0.5,
            // 0, r·0.866) from position, and each node is rotated by its angle about Y.
            float angle = 0f;
            for (int i = 0; i < 6; i++)
            {
                BuildingNode newBuildingNode = new BuildingNode();
                angle = (float)((Math.PI * 2) / 6 * i);

                Vector3 currentLocation = new Vector3(0, 0, 0);
                float tempSW = buildingRadius;
                Random randTemp = new Random(game.RandomSeed());
                currentLocation.X = (float)(tempSW * Math.Cos(angle));
                currentLocation.Y = 0f;
                currentLocation.Z = (float)(tempSW * Math.Sin(angle));
                currentLocation = currentLocation + position;
                
                newBuildingNode.Initialize(game, content, graphicsDevice, currentLocation, new Vector3(0, angle, 0));
                newBuildingNode.nodeOwner = this;
                this.buildingNodes.Add(newBuildingNode);
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // UpdateNodes runs on every frame that either mouse button is held, not just on the
            // click.
            MouseState msRight = Mouse.GetState();
            if (msRight.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                //recalculate build node positions
                UpdateNodes();

            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Does nothing until percentBuilt is exactly 100. uType 1 queues an MCS, types 2 to 5
        /// queue colony ships, and any other value queues nothing.
        /// </summary>
        public override void SpawnUnit(int uType)
        {
            if (percentBuilt == 100)
            {
                bool queueUnit = false;
                // The per-type requirements set below are all reset to zero afterward, so the
                // affordability test and the deduction use zero. The colony ship costs travel on
                // the queue object instead.
                requiredMetal = 0;
                requiredCredits = 0;
                requiredIP = 0;
                if (uType == 0)
                {
                    requiredMetal = 0;
                }
                if (uType == 1)
                {
                    requiredMetal = 0;
                    requiredCredits = 50000;
                    requiredIP = 0;
                }
                if (uType == 2)
                {
                    requiredMetal = 0;
                    requiredCredits = 10000;
                    requiredIP = 0;
                }
                if (uType == 3)
                {
                    requiredMetal = 0;
                    requiredCredits = 10000;
                    requiredIP = 0;
                }
                if (uType == 4)
                {
                    requiredMetal = 0;
                    requiredCredits = 10000;
                    requiredIP = 0;
                }
                if (uType == 5)
                {
                    requiredMetal = 0;
                    requiredCredits = 10000;
                    requiredIP = 0;
                }
                requiredMetal = 0;
                requiredCredits = 0;
                requiredIP = 0;

                // queueUnit becomes true if any player whose factionName matches owner has at
                // least the required metal, credits and influence points.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner && game.level1.players[i].factionName == owner && game.level1.players[i].metal >= requiredMetal && game.level1.players[i].factionName == owner && game.level1.players[i].credits >= requiredCredits && game.level1.players[i].factionName == owner && game.level1.players[i].influencePoints >= requiredIP)
                    {
                        queueUnit = true;
                    }
                }
                // uType 1 also needs full energy. Queuing it resets currentEnergy to 0, so another
                // cannot be queued until the energy refills.
                if(uType == 1 && currentEnergy < maxEnergy)
                {
                    queueUnit = false;
                }
                if (queueUnit == true)
                {
                    // The cost is deducted from every matching player, not just the first.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].metal -= requiredMetal;
                            game.level1.players[i].credits -= requiredCredits;
                            game.level1.players[i].influencePoints -= requiredIP;
                        }
                    }
                   

                    if (uType == 1)
                    {
                        UnitQueueObject queueObject = new UnitQueueObject();

                        // The MCS entry has a build time of 0 and no cost fields set.
                        queueObject.gameObject = new MCS();
                        queueObject.objectType = "mcs";
                        queueObject.buildTime = 0f;
                        currentEnergy = 0f;
                        buildingQueue.Add(queueObject);
                    }
                    if (uType == 2)
                    {
                        UnitQueueObject queueObject = new UnitQueueObject();

                        // Colony ship entries have a buildTime of 10 and carry their cost in ore
                        // and credits, with initial, remaining and integer remaining values set
                        // equal. Type 2 costs 10000 ore and no credits.
                        queueObject.gameObject = new ColonyShip();
                        queueObject.objectType = "colonyShip1";
                        queueObject.buildTime = 10f;
                        queueObject.initialCostCredits = 0;
                        queueObject.remainingCostCredits = 0;
                        queueObject.remainingCostCreditsInt = 0;
                        queueObject.initialCostOre = 10000;
                        queueObject.remainingCostOre = 10000;
                        queueObject.remainingCostOreInt = 10000;
                        buildingQueue.Add(queueObject);
                    }
                    if (uType == 3)
                    {
                        UnitQueueObject queueObject = new UnitQueueObject();

                        // Type 3 costs 15000 credits and 15000 ore.
                        queueObject.gameObject = new ColonyShip2();
                        queueObject.objectType = "colonyShip2";
                        queueObject.buildTime = 10f;
                        queueObject.initialCostCredits = 15000;
                        queueObject.remainingCostCredits = 15000;
                        queueObject.remainingCostCreditsInt = 15000;
                        queueObject.initialCostOre = 15000;
                        queueObject.remainingCostOre = 15000;
                        queueObject.remainingCostOreInt = 15000;
                        buildingQueue.Add(queueObject);
                    }
                    if (uType == 4)
                    {
                        UnitQueueObject queueObject = new UnitQueueObject();

                        // Type 4 costs 17500 credits and 17500 ore.
                        queueObject.gameObject = new ColonyShip3();
                        queueObject.objectType = "colonyShip3";
                        queueObject.buildTime = 10f;
                        queueObject.initialCostCredits = 17500;
                        queueObject.remainingCostCredits = 17500;
                        queueObject.remainingCostCreditsInt = 17500;
                        queueObject.initialCostOre = 17500;
                        queueObject.remainingCostOre = 17500;
                        queueObject.remainingCostOreInt = 17500;
                        buildingQueue.Add(queueObject);
                    }
                    if (uType == 5)
                    {
                        UnitQueueObject queueObject = new UnitQueueObject();

                        // Type 5 costs 10000 credits and 15000 ore.
                        queueObject.gameObject = new ColonyShip4();
                        queueObject.objectType = "colonyShip4";
                        queueObject.buildTime = 10f;
                        queueObject.initialCostCredits = 10000;
                        queueObject.remainingCostCredits = 10000;
                        queueObject.remainingCostCreditsInt = 10000;
                        queueObject.initialCostOre = 15000;
                        queueObject.remainingCostOre = 15000;
                        queueObject.remainingCostOreInt = 15000;
                        buildingQueue.Add(queueObject);
                    }
                }
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Weapon models are shown only at full energy, which is the same condition SpawnUnit
            // requires for uType 1.
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (currentEnergy < maxEnergy)
                {
                    Weapons[i].hasModel = false;
                }
                else
                {
                    Weapons[i].hasModel = true;
                }
            }
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
