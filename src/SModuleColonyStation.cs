/*
 * Defines a production building that places six build nodes in a ring around itself and queues
 * units. Initialize fills in stats, runs the shared module setup and then creates the nodes, and
 * Update refreshes the nodes while a mouse button is held. SpawnUnit turns a type number from 1 to
 * 5 into an entry on buildingQueue, with type 1 tied to the station's energy. Draw shows the
 * attached weapons' models only when energy is full.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class SModuleColonyStation : ShipBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isProductionBuilding = true;
            valueCredits = 10000;
            valueMetal = 20000;

            powerGenerated = 0;
            powerNeeded = 0;
            currentPowerGenerated = 0;
            currentPowerNeeded = 0;

            isBuilding = true;
            isSelectable = true;
            hasRangeCircle = false;
            canBuild = true;


            objectModel = content.Load<Model>("M\\B\\U\\UColonyStation");
            glassModel = content.Load<Model>("M\\B\\U\\UColonyStationGlass");

            maxHealth = 75000;
            currentHealth = 75000;
            speed = 1;

            size = 10;
            modelRadius = 8000;

            selectionSize = 0.25f;
            healthBarSize = 1.25f;

            rallyPoint = initPosition + new Vector3(0f, 0f, 0f);
            typeOfObject = "SColonyStation";
            destination = rallyPoint;
            maxRange = 0f;
            // The node ring is built after this call, using position and buildingRadius as they
            // stand once the base setup has run.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            
            float baseHeading = 0f;
            int c = 6;
            // This makes six nodes at 60° steps at the station's height. For i = 1 the heading is
            // π/3 ≈ 1.047 rad, so that node sits at X = d·0.5 and Z = d·0.866 from the station
            // centre.
            for (int i = 0; i < c; i++)
            {
                BuildingNode buildingNode = new BuildingNode();
                baseHeading = (float)((2 * Math.PI / c) * i);
                Vector3 pos = new Vector3(0, 0, 0);
                float d = buildingRadius;
                Random gameRandom = new Random(game.RandomSeed());
                pos.X = (float)(d * Math.Cos(baseHeading));
                pos.Y = 0;
                pos.Z = (float)(d * Math.Sin(baseHeading));
                pos = pos + position;
                // Each node gets its heading as a Y rotation and a back-reference to this module
                // through nodeOwner before it is added to buildingNodes.
                buildingNode.Initialize(game, content, graphicsDevice, pos, new Vector3(0, baseHeading, 0));
                buildingNode.nodeOwner = this;
                buildingNodes.Add(buildingNode);
            }
        }
        public override void Update(AdjustedGameTime gameTime)
        {
            MouseState mouseState = Mouse.GetState();
            // Nodes are refreshed on every frame in which either mouse button is down, and not at
            // other times.
            if (mouseState.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                this.UpdateNodes();
            }

            base.Update(gameTime);
        }
        public override void SpawnUnit(int uType)
        {
            // Nothing is queued or charged until the module is fully built, and percentBuilt must
            // equal exactly 100.
            if (percentBuilt == 100)
            {
                bool hasResources = false;
                requiredMetal = 0f;
                requiredCredits = 0f;
                requiredIP = 0f;
                if (uType == 0)
                {
                    requiredMetal = 0f;
                }
                if (uType == 1)
                {
                    requiredMetal = 0f;
                    requiredCredits = 50000f;
                    requiredIP = 0f;
                }
                if (uType == 2)
                {
                    requiredMetal = 0f;
                    requiredCredits = 10000f;
                    requiredIP = 0f;
                }
                if (uType == 3)
                {
                    requiredMetal = 0f;
                    requiredCredits = 10000f;
                    requiredIP = 0f;
                }
                if (uType == 4)
                {
                    requiredMetal = 0f;
                    requiredCredits = 10000f;
                    requiredIP = 0f;
                }
                if (uType == 5)
                {
                    requiredMetal = 0f;
                    requiredCredits = 10000f;
                    requiredIP = 0f;
                }

                // This zeroing replaces the per-type amounts set above, so the check and the
                // deduction below use zero for every type.
                requiredMetal = 0f;
                requiredCredits = 0f;
                requiredIP = 0f;

                // hasResources becomes true when any player whose factionName equals owner has
                // metal, credits and influence points at or above the required amounts. With the
                // amounts at zero, that means none of them is negative.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner && game.level1.players[i].factionName == owner && game.level1.players[i].metal >= requiredMetal
                        && game.level1.players[i].factionName == owner && game.level1.players[i].credits >= requiredCredits && game.level1.players[i].factionName == owner && game.level1.players[i].influencePoints >= requiredIP)
                    {
                        hasResources = true;
                    }
                }
                // Type 1 also needs the station's energy to be full. When currentEnergy is below
                // maxEnergy, nothing is queued or charged.
                if (uType == 1 && currentEnergy < maxEnergy)
                {
                    hasResources = false;
                }
                if (hasResources == true)
                {
                    // The deduction applies to every player entry matching owner, and it happens
                    // before the queue entry is added.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].metal -= requiredMetal;
                            game.level1.players[i].credits -= requiredCredits;
                            game.level1.players[i].influencePoints -= requiredIP;
                        }
                    }
                    // Type 1 queues an MCS with no build time and empties the station's energy, so
                    // another one needs a full recharge first.
                    if (uType == 1)
                    {
                        UnitQueueObject q2 = new UnitQueueObject();
                        q2.gameObject = new MCS();
                        q2.objectType = "mcs";
                        q2.buildTime = 0;
                        this.currentEnergy = 0;



                        buildingQueue.Add(q2);
                    }
                    // Types 2 to 5 queue colony ships with a build time of 10. Each entry carries
                    // its own credit and ore cost in both float and int form; for example, type 3
                    // costs 15000 credits and 15000 ore, while type 2 costs only ore. Type 0 and
                    // numbers above 5 pass the checks but add nothing.
                    if (uType == 2)
                    {
                        UnitQueueObject q2 = new UnitQueueObject();
                        q2.gameObject = new UColonyShip();
                        q2.objectType = "UColonyShip1";
                        q2.buildTime = 10;
                        q2.initialCostCredits = 0f;
                        q2.remainingCostCredits = 0f;
                        q2.remainingCostCreditsInt = 0;

                        q2.initialCostOre = 10000f;
                        q2.remainingCostOre = 10000f;
                        q2.remainingCostOreInt = 10000;


                        buildingQueue.Add(q2);
                    }
                    if (uType == 3)
                    {
                        UnitQueueObject q3 = new UnitQueueObject();
                        q3.gameObject = new UColonyShip2();
                        q3.objectType = "UColonyShip2";
                        q3.buildTime = 10;
                        q3.initialCostCredits = 15000f;
                        q3.remainingCostCredits = 15000f;
                        q3.remainingCostCreditsInt = 15000;

                        q3.initialCostOre = 15000f;
                        q3.remainingCostOre = 15000f;
                        q3.remainingCostOreInt = 15000;
                        buildingQueue.Add(q3);
                    }
                    if (uType == 4)
                    {
                        UnitQueueObject q3 = new UnitQueueObject();
                        q3.gameObject = new UColonyShip3();
                        q3.objectType = "UColonyShip3";
                        q3.buildTime = 10;
                        q3.initialCostCredits = 17500f;
                        q3.remainingCostCredits = 17500f;
                        q3.remainingCostCreditsInt = 17500;

                        q3.initialCostOre = 17500f;
                        q3.remainingCostOre = 17500f;
                        q3.remainingCostOreInt = 17500;
                        buildingQueue.Add(q3);
                        
                    }
                    if (uType == 5)
                    {
                        UnitQueueObject q4 = new UnitQueueObject();
                        q4.gameObject = new UColonyShip4();
                        q4.objectType = "UColonyShip4";
                        q4.buildTime = 10;
                        q4.initialCostCredits = 10000f;
                        q4.remainingCostCredits = 10000f;
                        q4.remainingCostCreditsInt = 10000;

                        q4.initialCostOre = 15000f;
                        q4.remainingCostOre = 15000f;
                        q4.remainingCostOreInt = 15000;

                        buildingQueue.Add(q4);

                    }
                }
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Weapon models are hidden while energy is below maximum. This is the same condition
            // that blocks the type 1 spawn, so the models appear exactly when energy allows that
            // spawn.
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (currentEnergy < maxEnergy)
                    Weapons[i].hasModel = false;
                else
                    Weapons[i].hasModel = true;
            }
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
