/*
 * Sets up a colony building that generates power and adds no weapon of its own. It also turns off
 * its range circle. Initialize assigns cost, power, health, models and a rally point, and then
 * hands off to the base Initialize. Update and Draw defer entirely to BuildingModule.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class BuildingTradeStationU : BuildingModule
    {
        public float currentMiningTime;

        public float miningInterval = 5;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            // This costs 20000 credits and 15000 metal, compared with 17500 of each for the planet
            // cannon.
            valueCredits = 20000;
            valueMetal = 15000;

            // The building produces 10 power and needs none, and the current values begin at those
            // same figures.
            powerGenerated = 10;
            powerNeeded = 0;

            currentPowerGenerated = 10;
            currentPowerNeeded = 0;

            isColony = true;
            isBuilding = true;
            isSelectable = true;
            // This is the only building here that sets hasRangeCircle to false, which fits the
            // fact that it has no weapon.
            hasRangeCircle = false;
            canBuild = true;

            objectModel = content.Load<Model>("M\\C\\unionTradePortColony");
            glassModel = content.Load<Model>("M\\C\\unionTradePortColonyGlass");

            maxHealth = 50000;
            currentHealth = 50000;

            speed = 1;

            size = 2.5f;

            // The model radius comes to 8000, from 16000 * 0.5.
            modelRadius = 16000 * 0.5f;
            selectionSize = 0.5f;
            healthBarSize = 1.5f;

            // This offset is a fixed 50000 along -Z and is not multiplied by size, unlike the
            // cannon's offset of 2500 * size.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);


            typeOfObject = "tradeStationU";

            // The destination starts at the rally point, so the initial target is 50000 units
            // along -Z from the spawn point.
            destination = rallyPoint;

            // The base Initialize runs once every stat and model above is in place.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            var numberOfNodes = 0;

            float radiansBetweenArms = 0;

            for (float I = 0; I < numberOfNodes; I++)
            {
                var buildingNode = new BuildingNode();
                radiansBetweenArms = (float)((Math.PI*2)/numberOfNodes*I);
                var randomEngineDisplacement = new Vector3(0, 0, 0);

                float R = buildingRadius;

                Random random = new Random(game.RandomSeed());

                randomEngineDisplacement.X = (float)(R*Math.Cos(radiansBetweenArms));
                randomEngineDisplacement.Y = 0;
                randomEngineDisplacement.Z = (float)(R*Math.Sin(radiansBetweenArms));

                randomEngineDisplacement = randomEngineDisplacement + position;

                buildingNode.Initialize(game, content, graphicsDevice, randomEngineDisplacement,
                    new Vector3(0, radiansBetweenArms, 0));
                buildingNode.nodeOwner = this;
                buildingNodes.Add(buildingNode);
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View,
            Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
