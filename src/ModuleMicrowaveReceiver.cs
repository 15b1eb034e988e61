using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
#if !__MOBILE__
using Steamworks;
#endif

namespace EmpyreanFrontier
{
    public class ModuleMicrowaveReceiver : MainBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, 
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            powerGenerated = 0;
            powerNeeded = 0;
            currentPowerGenerated = 0;
            currentPowerNeeded = 0;
            isBuilding = true;
            isSelectable = true;
            hasRangeCircle = false;
            canBuild = true;

            objectModel = content.Load<Model>("M\\B\\E\\EWeaponNode");
            maxHealth = 10000;
            currentHealth = 10000;
            speed = 1;
            size = 10;
            modelRadius = 8000;
            selectionSize = 0.333f;
            healthBarSize = 1.5f;

            rallyPoint = initPosition + new Vector3(0, 0, 0);
            typeOfObject = "microwaveReceiver";

            destination = rallyPoint;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            float currentRotation = 0;
            for (int j = 0; j < 6; j++)
            {
                BuildingNode tempNode = new BuildingNode();
                currentRotation = (float)(Math.PI * 2 / 6 * j);

                Vector3 tempNodePosition = new Vector3(0, 0, 0);
                float myRadius = buildingRadius;
                Random randomGenerator = new Random(game.RandomSeed());

                tempNodePosition.X = (float)(myRadius * Math.Cos(currentRotation));
                tempNodePosition.Y = 0;
                tempNodePosition.Z = (float) (myRadius * Math.Sin(currentRotation)); 
                tempNodePosition += position;

                tempNode.Initialize(game, content, graphicsDevice, tempNodePosition, new Vector3(0, currentRotation, 0));
                tempNode.nodeOwner = this;

                buildingNodes.Add(tempNode);
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            MouseState newMouse = Mouse.GetState();
            if (newMouse.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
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
