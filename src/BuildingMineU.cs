/*
 * Defines a colony mine building that arms itself with a BuildingMineWeapon and pays its owner's
 * faction metal on a fixed timer. Initialize sets value, power, health and model fields, attaches
 * the weapon, then calls the base BuildingModule setup. Update adds elapsed seconds to a timer and
 * grants a payment once the timer passes miningInterval, then resets it. It also refreshes nodes
 * while a mouse button is held and finally runs the base update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace EmpyreanFrontier
{
    public class BuildingMineU : BuildingModule
    {
        /// <summary>
        /// Seconds of accumulated game time between metal payments.
        /// </summary>
        public float miningInterval = 10f;
        public float currentMiningTime = 0f;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            valueCredits = 12500;
            valueMetal = 12500;
            powerGenerated = 10f;
            powerNeeded = 0f;
            currentPowerGenerated = 10f;
            currentPowerNeeded = 0f;

            isColony = true;
            isBuilding = true;
            isSelectable = true;

            hasRangeCircle = false;

            canBuild = true;

            //build model, then glass model
            objectModel = content.Load<Model>("M\\C\\unionMineColony");
            glassModel = content.Load<Model>("M\\C\\unionMineColonyGlass");

            maxHealth = 30000;
            currentHealth = 30000;
            speed = 1.0f;
            size = 2.5f;

            modelRadius = 8000f;
            selectionSize = 0.5f;

            healthBarSize = 1.5f;

            // The rally point sits 50000 units along negative Z from the building and also serves
            // as the starting destination.
            rallyPoint = initPosition + new Vector3(0f, 0f, -50000f);

            typeOfObject = "mineU";

            destination = rallyPoint;

            // The weapon is created, placed at the building's origin and added to Weapons before
            // base.Initialize runs; ownerObject links it back to this building.
            BuildingMineWeapon weapon = new BuildingMineWeapon();
            weapon.currentSystem = currentSystem;
            weapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon.position = initPosition;
            weapon.relativePosition = new Vector3(0f, 0f, 0f) * size;
            weapon.weaponDirection = new Vector3(1, 0, 0);

            weapon.owner = owner;
            weapon.ownerObject = this;
            Weapons.Add(weapon);

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);



            float offseta = 0;
            int numNodes = 0;
            for (int k = 0; k < numNodes; k++)
            {
                BuildingNode objectNode = new BuildingNode();

                offseta = (float)(Math.PI * 2.0 / numNodes * k);
                Vector3 newPosition = new Vector3();
                float radiusOffset = buildingRadius;
                Random rand = new Random(game.RandomSeed());
                newPosition.X = (float)(radiusOffset * Math.Cos(offseta));
                newPosition.Y = (0f);
                newPosition.Z = (float)(radiusOffset * Math.Sin(offseta));


                newPosition = newPosition + position;

                objectNode.Initialize(game, content, graphicsDevice, newPosition, new Vector3(0f, (offseta), 0f));

                objectNode.nodeOwner = this;

                buildingNodes.Add(objectNode);
            }

        }
        public override void Update(AdjustedGameTime gameTime)
        {
            // The test is strictly greater, so a payment happens on the first update after the
            // timer exceeds 10 seconds; resetting to zero drops any overshoot.
            if (currentMiningTime > miningInterval)
            {
                currentMiningTime = 0f;
                // Every player whose factionName equals this building's owner receives 1250 plus
                // five times currentEfficiency; with an efficiency of 20 that is 1250 + 100 = 1350
                // metal.
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner)
                    {
                        bonusCredits = currentEfficiency * 5;
                        game.level1.players[i].metal += 1250f + bonusCredits;
                    }
                }
            }
            // Elapsed milliseconds are divided by 1000 so the timer counts seconds.
            currentMiningTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;

            MouseState currentMouseState = Mouse.GetState();
            // UpdateNodes runs on every frame in which either mouse button is down, judged from
            // the global mouse state rather than from any selection of this building.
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
