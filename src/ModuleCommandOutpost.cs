/*
 * Acts as a buildable command outpost module that replaces itself with a CommandOutpost once fully
 * built. Initialize sets its building stats and points the rally point 50000 units along -Z. It
 * then runs base.Initialize and rings the module with six building nodes. Update checks
 * percentBuilt before deferring to the base class.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class ModuleCommandOutpost : MainBuildingModule
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isProductionBuilding = true;
            powerGenerated = 0;
            powerNeeded = 0;
            currentPowerGenerated = 0;
            currentPowerNeeded = 0;
            isBuilding = true;
            isSelectable = true;
            hasRangeCircle = false;
            canBuild = true;
            objectModel = content.Load<Model>("M\\B\\E\\ECommandOutpost1");
            glassModel = content.Load<Model>("M\\B\\E\\ECommandOutpost1Glass");

            maxHealth = 100000;
            currentHealth = 100000;
            speed = 1;
            size = 10;
            modelRadius = 8000;
            selectionSize = 0.15f;
            healthBarSize = 1.5f;
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "moduleCommandOutpost";
            destination = rallyPoint;

            // The nodes are made after base.Initialize and read position, buildingRadius and game.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            float curAngle = 0;
            int numNodes = 6;

            // Nodes sit every 2π/6 radians at buildingRadius around position, each turned to its
            // own angle, so node 1 at 60° lands at (0.5r, 0, 0.866r) from the center. The loop
            // bound is a literal 6 while the angle step uses numNodes, so both must change
            // together.
            for (int i = 0; i < 6; i++)
            {
                BuildingNode newNode = new BuildingNode();
                curAngle = (((float)Math.PI * 2) / numNodes) * i;
                Vector3 nodePosition = new Vector3(0, 0, 0);
                float distance = buildingRadius;
                Random rand = new Random(game.RandomSeed());
                nodePosition.X = (float)(distance * Math.Cos(curAngle));
                nodePosition.Y = 0;
                nodePosition.Z = (float)(distance * Math.Sin(curAngle));
                nodePosition += position;
                newNode.Initialize(game, content, graphicsDevice, nodePosition, new Vector3(0, curAngle, 0));
                newNode.nodeOwner = this;
                buildingNodes.Add(newNode);
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // At 100% the new CommandOutpost takes this module's owner, position, facing and
            // system, gets the next free index, and joins ActiveObjects and the system's
            // objectGrid. This module is then set to 0 health with no explosion.
            if (this.percentBuilt >= 100)
            {
                CommandOutpost newBase = new CommandOutpost();
                newBase.owner = this.owner;
                newBase.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, game.FindNextNewIndex());
                game.ActiveObjects.Add(newBase);
                newBase.currentSystem = this.currentSystem;
                currentSystem.objectGrid.AddID(newBase);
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
