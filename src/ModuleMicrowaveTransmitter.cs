/*
 * Defines a microwave transmitter building that needs and produces no power and carries one
 * MicrowaveDish weapon. Initialize builds and mounts the dish before the base module setup, copies
 * the dish's range into maxRange, and then places six building nodes around the building. Update
 * refreshes node positions while a mouse button is held, and Draw defers to the base.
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
    public class ModuleMicrowaveTransmitter : MainBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            alwaysDraws = true;
            powerGenerated = 0f;
            powerNeeded = 0f;
            currentPowerGenerated = 0;
            currentPowerNeeded = 0;
            isBuilding = true;
            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>("M\\B\\E\\EMicrowaveTransmitter1");
            glassModel = content.Load<Model>("M\\B\\E\\EMicrowaveTransmitter1Glass");
            maxHealth = 10000;
            currentHealth = 10000;
            speed = 1;
            size = 10f;
            modelRadius = 8000;
            selectionSize = 0.15f;
            healthBarSize = 1.5f;
            rallyPoint = initPosition + new Vector3(0, 0, 0);
            typeOfObject = "microwaveTransmitter";
            destination = rallyPoint;
            // The dish is initialized first and then positioned and tied to this building. Its
            // mount point is (0, 3239, 0) scaled by size 10, which is 32390 units straight up, and
            // it faces +X.
            MicrowaveDish newProjectile = new MicrowaveDish();
            newProjectile.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newProjectile.position = initPosition;
            newProjectile.relativePosition = new Vector3(0, 3239f, 0) * size;
            newProjectile.weaponDirection = new Vector3(1, 0, 0);
            newProjectile.owner = this.owner;
            newProjectile.ownerObject = this;
            // The dish is added to Weapons before base.Initialize runs, so it is already in the
            // list during the base setup.
            Weapons.Add(newProjectile);
            maxRange = newProjectile.range;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Six nodes are placed 60° apart on a circle of buildingRadius around position, with
            // the same layout as ModuleColonyStation.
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
            // UpdateNodes runs on every frame that either mouse button is held.
            MouseState msRight = Mouse.GetState();
            if (msRight.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                //recalculate build node positions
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
