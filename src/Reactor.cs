/*
 * Sets up a reactor building with its model, stats and rally point, then rings it with six
 * building nodes stored in buildingNodes. Each frame it refreshes those nodes only while a mouse
 * button is held, then defers to the base update and draw.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class Reactor : BuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isBuilding = true;
            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>("M\\refinery");
            maxHealth = 20000;//how much health this should start with is based on the total be build multiplier
            currentHealth = 20000;
            speed = 1.0f;
            size = 2f;
            modelRadius = 8000;
            selectionSize = 0.5f;
            healthBarSize = 1.5f;
            // The rally point, which is also the first destination, sits 50000 units along
            // negative Z from the spawn position.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "reactor";
            destination = rallyPoint;
            // Base initialization runs before the node loop, which reads the position field to
            // place the nodes around the reactor.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            float nodeStartAngle=0;
            int numberOfNodes = 6;
            for (int i = 0; i < numberOfNodes; i++)
            {
                BuildingNode buildingNode = new BuildingNode();
                // Angles split the full circle evenly: with six nodes, node 1 sits at 2π/6 ≈ 1.047
                // rad, giving an offset of about (7500, 0, 12990) at distance 15000.
                nodeStartAngle = (float)((2 * Math.PI / numberOfNodes) * i);
                Vector3 positionOffset = new Vector3(0, 0, 0);
                float distance = 15000;
                Random randomOffset = new Random(game.RandomSeed());
                positionOffset.X = (float)(distance * Math.Cos(nodeStartAngle));
                positionOffset.Y = 0;
                positionOffset.Z = (float)(distance * Math.Sin(nodeStartAngle));
                positionOffset+=position;//then offset this by where they should be.
                // Each node is yawed by its own angle on the ring, and the reactor is recorded as
                // its owner.
                buildingNode.Initialize(game, content, graphicsDevice, positionOffset, new Vector3(0f, nodeStartAngle, 0f));
                buildingNode.nodeOwner = this;
                buildingNodes.Add(buildingNode);
            }
        }
        public override void Update(AdjustedGameTime gameTime)
        {
            // Nodes are refreshed only on frames where either mouse button is down, and this
            // happens before the base update.
            if(Mouse.GetState().RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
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
