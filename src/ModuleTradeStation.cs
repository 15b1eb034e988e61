/*
 * Sets up a trade-station building module with a power cost, a rally point and six construction
 * nodes spaced evenly around it. Initialize sets its fields and then calls base.Initialize. Only
 * after that does it place the nodes around the resulting position and buildingRadius. Update
 * refreshes the nodes while either mouse button is held, then defers to the base module.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Steamworks;
using System;

namespace EmpyreanFrontier
{
    public class ModuleTradeStation : MainBuildingModule
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            powerGenerated = 0;
            powerNeeded = 5;
            currentPowerGenerated = 0;
            currentPowerNeeded = 5;
            isBuilding = true;
            isSelectable = true;
            hasRangeCircle = false;

            canBuild = true;
            objectModel = content.Load<Model>("M\\B\\E\\EWeaponNode");
            maxHealth = 10000;
            currentHealth = 10000;
            speed = 1;
            size = 5;
            modelRadius = 8000;
            selectionSize = 0.5f;
            healthBarSize = 1.5f;
            // The rally point starts 50000 units along negative Z from the spawn point, and
            // destination copies it, e.g. spawn (0,0,0) gives (0,0,-50000).
            rallyPoint = initPosition;
            rallyPoint.Z -= 50000;
            typeOfObject = "tradeStation";
            destination = rallyPoint;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            //create nodes
            float radiansPerNode = 0;
            int numberOfNodes = 6;
            for (int i = 0; i < numberOfNodes; i++)
            {
                BuildingNode newBuildingNode = new BuildingNode();
                // The step is 2 pi over 6, so the nodes sit at 0, 60, 120, 180, 240 and 300
                // degrees. Each node's yaw equals its angle.
                radiansPerNode = (float)((Math.PI * 2f) / numberOfNodes) * (i);
                Vector3 newPos = new Vector3(0, 0, 0);
                float radius = buildingRadius;
                Random rnd = new Random(game.RandomSeed());
                // Each node lies on a horizontal circle of buildingRadius around position, e.g.
                // radius 1000 and node 1 give an offset of (500, 0, 866).
                newPos.X = (float)((radius) * Math.Cos(radiansPerNode));
                newPos.Y = 0;
                newPos.Z = (float)((radius) * Math.Sin(radiansPerNode));
                newPos += position;
                newBuildingNode.Initialize(this.game, content, graphicsDevice, newPos, new Vector3(0, radiansPerNode, 0));
                newBuildingNode.nodeOwner = this;

                buildingNodes.Add(newBuildingNode);
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            MouseState mouseState = Mouse.GetState();
            // Nodes are refreshed only on frames where the right or left button is held, before
            // the base update.
            if (mouseState.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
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
