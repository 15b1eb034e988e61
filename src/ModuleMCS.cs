using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Deployable module that, once fully built, turns into an MCS unit at its own position and
    /// then removes itself.
    /// </summary>
    public class ModuleMCS : MainBuildingModule
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, 
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            #region set initial properties

            this.powerGenerated = 0; //power given to the mother ship
            this.powerNeeded = 0; //power needed from the mother ship
            this.currentPowerGenerated = 0; //power given to the mother ship
            this.currentPowerNeeded = 0; //power needed from the mother ship

            this.isBuilding = true;
            this.isSelectable = true; //unit can be selected
            this.hasRangeCircle = false;
            this.canBuild = true; //unit can build other units

            this.objectModel = content.Load<Model>("M\\Ships\\empireMCS1");
            this.glassModel = content.Load<Model>("M\\Ships\\empireMCS1Glass");
            this.maxHealth = 100000; //hit points
            this.currentHealth = 100000;
            this.speed = 1; //movement speed in KPS //ACTUAL SPEED = speed * gametime.Elapsed
            this.size = 10; //size in game distance units
            this.modelRadius = 8000;
            this.selectionSize = .15f; //when clicking the mouse
            this.healthBarSize = 1.5f; //enlarge size of health bar to make it easier to recognize
            // Rally point sits 50000 units along -Z from the spawn point.
            this.rallyPoint = initPosition + new Vector3(0, 0, -50000); //for calculating paths
            this.typeOfObject = "MCSModule";
            this.destination = this.rallyPoint;

            #endregion

            // Called before the ring slots are placed, since the loop reads buildingRadius, game
            // and position, which this loop expects to be set by then.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);


            //module stuff

            float rotation = 0;
            // Same six-slot ring as the repair bay, 60 degrees apart at buildingRadius.
            int nodeCount = 6;
            for (int j = 0; j < nodeCount; j++) //adds initial buildings
            {
                BuildingNode newNode = new BuildingNode();

                rotation = (float)(Math.PI * 2 / nodeCount * j);
                Vector3 newPos = new Vector3(0, 0, 0);
                float placementRange = buildingRadius;

                Random random = new Random(game.RandomSeed());

                newPos.X = (float)((double)placementRange * Math.Cos(rotation));
                newPos.Y = 0;
                newPos.Z = (float)((double)placementRange * Math.Sin(rotation));

                newPos += position;

                newNode.Initialize(game, content, graphicsDevice, newPos, new Vector3(0, rotation, 0));
                newNode.nodeOwner = this;

                buildingNodes.Add(newNode);
            }
        }


        public override void Update(AdjustedGameTime gameTime)
        {

            // The replacement unit takes over this module's position, heading, owner and solar
            // system, and is registered in the system's object grid.
            if (percentBuilt >= 100)
            {
                MCS newMCS = new MCS();
                newMCS.owner = owner;
                newMCS.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, game.FindNextNewIndex());
                game.ActiveObjects.Add(newMCS);
                newMCS.currentSystem = currentSystem;
                currentSystem.objectGrid.AddID(newMCS);
                // Zero health with no explosion removes the module quietly once the new unit
                // exists; base.Update still runs afterwards this frame.
                currentHealth = 0;
                causeExplosion = false;
            }


            base.Update(gameTime);
        }


        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
