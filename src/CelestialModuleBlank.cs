/*
 * Sets up a stationary base module that queues purchased frigate groups and whose sub-buildings
 * depend on the owning faction's type. Initialize finds the owner in the level's player list to
 * choose sub-buildings, sets stats and a rally point, calls the base Initialize and then marks the
 * module fully built. SpawnUnit checks that the owner can pay for a unit type, deducts the cost
 * and appends a UnitQueueObject to buildingQueue. Update refreshes nodes while either mouse button
 * is held, then defers to the base.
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
    public class CelestialModuleBlank : BuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // A fresh list every time; if no player's factionName matches owner, it stays empty.
            subSystemBuildings = new List<SubSystemBuilding>();

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName == owner)
                {
                    // An "empire" faction gets one CommandCenter; any other faction type gets a
                    // CommandShip and an SCruiserShipyard. Each player that matches owner appends
                    // its own set.
                    if (game1.level1.players[i].factionType == "empire")
                    {
                        SubSystemBuilding newBuilding = new SubSystemBuilding();
                        newBuilding.type = "CommandCenter";
                        subSystemBuildings.Add(newBuilding);
                    }
                    else
                    {
                        SubSystemBuilding newBuilding = new SubSystemBuilding();
                        newBuilding.type = "CommandShip";
                        subSystemBuildings.Add(newBuilding);

                        newBuilding = new SubSystemBuilding();
                        newBuilding.type = "SCruiserShipyard";
                        subSystemBuildings.Add(newBuilding);
                    }
                }
            }
            
            valueIP = 500;

            powerGenerated = 0;
            powerNeeded = 5;

            currentPowerGenerated = 0;
            currentPowerNeeded = 5;
            isBuilding = true;
            isSelectable = true;
            canBuild = true;

            objectModel = content.Load<Model>("M\\celestialBaseB");

            maxHealth = 40000;
            currentHealth = 40000;
            speed = 1;

            size = 20;
            modelRadius = 8000;
            selectionSize = 0.1f;
            healthBarSize = 1.5f;
            healthBarVisible = false;

            // The rally point lies 50000 units along negative Z from the spawn point: an
            // initPosition of (0, 0, 0) gives (0, 0, -50000).
            rallyPoint = initPosition + new Vector3(0, 0, -50000);

            typeOfObject = "CBBlank";

            causeExplosion = false;
            hasRangeCircle = false;

            // Must follow the rallyPoint assignment, because it copies that value.
            destination = rallyPoint;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Set after the base Initialize, so the module counts as finished whatever the base
            // set.
            percentBuilt = 100;
        }

        public override void SpawnUnit(int uType)
        {
            // Purchases are accepted only at exactly 100 percent built.
            if (percentBuilt == 100)
            {
                bool canXYUnit = false;
                // Costs are cleared first, so uType 0 and any value outside 1 to 5 cost nothing;
                // the check still passes for the owner, but no unit is queued.
                requiredMetal = 0;
                requiredCredits = 0;
                requiredIP = 0;

                // Cost table: types 1 and 2 cost 15000 credits, types 3 and 4 cost 12500, and type
                // 5 costs 20000; metal and influence are zero for every type.
                if (uType == 0)
                {
                    requiredMetal = 0;
                }
                if (uType == 1)
                {
                    requiredMetal = 0;
                    requiredCredits = 15000;
                    requiredIP = 0;
                }
                if (uType == 2)
                {
                    requiredMetal = 0;
                    requiredCredits = 15000;
                    requiredIP = 0;
                }
                if (uType == 3)
                {
                    requiredMetal = 0;
                    requiredCredits = 12500;
                    requiredIP = 0;
                }
                if (uType == 4)
                {
                    requiredMetal = 0;
                    requiredCredits = 12500;
                    requiredIP = 0;
                }
                if (uType == 5)
                {
                    requiredMetal = 0;
                    requiredCredits = 20000;
                    requiredIP = 0;
                }

                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    // The owner test is repeated, so the condition comes down to: owner matches,
                    // and metal, credits and influence each cover the cost. With 14000 credits,
                    // type 1 (15000) fails and nothing is charged or queued.
                    if (game.level1.players[i].factionName == owner && game.level1.players[i].factionName == owner && game.level1.players[i].metal >= requiredMetal && game.level1.players[i].factionName == owner && game.level1.players[i].credits >= requiredCredits && game.level1.players[i].factionName == owner && game.level1.players[i].influencePoints >= requiredIP)
                    {
                        canXYUnit = true;
                    }
                }

                if (canXYUnit)
                {
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            // Cost is deducted from every player whose factionName equals owner.
                            game.level1.players[i].metal -= requiredMetal;
                            game.level1.players[i].credits -= requiredCredits;
                            game.level1.players[i].influencePoints -= requiredIP;
                        }
                    }

                    // Called on every accepted purchase, including types that queue nothing.
                    game.FindNextNewIndex();
                    if (uType == 1)
                    {
                        UnitQueueObject newUnit = new UnitQueueObject();
                        newUnit.gameObject = new Frigate1Group();
                        newUnit.objectType = "frigate1Group";
                        // Every type has a build time of 5. The queued gameObject is only
                        // constructed here; Initialize is not called on it in this method.
                        newUnit.buildTime = 5;
                        buildingQueue.Add(newUnit);
                    }
                    if (uType == 2)
                    {
                        UnitQueueObject newUnit = new UnitQueueObject();
                        newUnit.gameObject = new BombFrigate();
                        newUnit.objectType = "bombFrigate";
                        newUnit.buildTime = 5;
                        buildingQueue.Add(newUnit);
                    }
                    if (uType == 3)
                    {
                        UnitQueueObject newUnit = new UnitQueueObject();
                        newUnit.gameObject = new Frigate3Group();
                        newUnit.objectType = "frigate3Group";
                        newUnit.buildTime = 5;
                        buildingQueue.Add(newUnit);
                    }
                    if (uType == 4)
                    {
                        UnitQueueObject newUnit = new UnitQueueObject();
                        newUnit.gameObject = new Frigate4Group();
                        newUnit.objectType = "frigate4Group";
                        newUnit.buildTime = 5;
                        buildingQueue.Add(newUnit);
                    }
                    if (uType == 5)
                    {
                        UnitQueueObject newUnit = new UnitQueueObject();
                        newUnit.gameObject = new Frigate5Group();
                        newUnit.objectType = "frigate5Group";
                        newUnit.buildTime = 5;
                        buildingQueue.Add(newUnit);
                    }
                }
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Mouse state is polled directly, so UpdateNodes runs on every frame while either
            // button is held, whatever is selected.
            MouseState currentMouseState = Mouse.GetState();
            if (currentMouseState.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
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
