/*
 * Sets up an atmosphere factory as a colony building. Initialize fills in cost, power, health,
 * size and rally point, loads the main and glass models, and attaches one Smokestack to the
 * Weapons list before handing off to BuildingModule.Initialize. Update and Draw add nothing of
 * their own and pass straight to the base class, so all per-frame behaviour comes from
 * BuildingModule.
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
    public class BuildingAtmosphereFactoryU : BuildingModule
    {
        public float miningInterval = 15f, currentMiningTime;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // Costs 15000 credits and 15000 metal, and adds 10 power while needing none, so the
            // current power values start equal to the rated ones.
            valueCredits = 15000;
            valueMetal = 15000;            
            powerGenerated = 10;
            powerNeeded = 0;
            currentPowerGenerated = 10;
            currentPowerNeeded = 0;
            isColony = true;
            isBuilding = true;
            isSelectable = true;
            hasRangeCircle = false;
            canBuild = true;            
            objectModel = content.Load<Model>("M\\C\\unionAtmosphereFactoryColony");
            glassModel = content.Load<Model>("M\\C\\unionAtmosphereFactoryColonyGlass");
            maxHealth = 50000;
            currentHealth = 50000;            
            speed = 1;
            size = 2.5f;
            modelRadius = 8000;
            selectionSize = 0.5f;
            healthBarSize = 1.5f;
            // The rally point lies 50000 units along negative Z from the spawn position, and
            // destination is set to it so the building starts with that point as its target.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
           
            typeOfObject = "atmosphereFactoryU";
            destination = rallyPoint;

            // The Smokestack sits at (0, 0, -5000) scaled by size, which with size 2.5 gives (0,
            // 0, -12500) from the building, and it points along positive Z.
            Smokestack laser = new Smokestack();
            laser.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            laser.position = initPosition;
            laser.relativePosition = new Vector3(0, 0, -5000) * size;
            laser.weaponDirection = new Vector3(0, 0, 1);
            // Owner and current system are read as they stand before base.Initialize runs, and
            // ownerObject links the Smokestack back to this building.
            laser.owner = owner;
            laser.ownerObject = this;
            laser.currentSystem = currentSystem;
            Weapons.Add(laser);

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            //make the object nodes
            float rad;
            int NumOfNodes = 0;
            for (int i = 0; i < NumOfNodes; i++)
            {
                BuildingNode newNode = new BuildingNode();
                rad = (float)(Math.PI * 2 / NumOfNodes * i);
                Vector3 pos = new Vector3(0, 0, 0);
                float buildingRad = buildingRadius;
                Random random = new Random(game.RandomSeed());
                pos.X = (float)(buildingRad * Math.Cos(rad));
                pos.Y = 0; 
                pos.Z = (float)(buildingRad * Math.Sin(rad));
                pos = position + pos;
                newNode.Initialize(game, content, graphicsDevice, pos, new Vector3(0, rad, 0));
                newNode.nodeOwner = this;                
                buildingNodes.Add(newNode);
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);                      
        }
    }    
}
