#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace EmpyreanFrontier
{
    /// <summary>
    /// A powered structure carrying a wormhole spawn weapon, with a ring of six nodes to attach
    /// other modules to.
    /// </summary>
    public class ModuleWormholeGenerator : MainBuildingModule
    {
        //Called when the game object is first initialized. (in the level loading screen)
        //Allocate anything that will not be changed in the game-play state here.
        //Initialize is always called for all objects during the loading state, so don't initialize children here as well.
        //(like setting up weapons for an object, setup the weapons in the initialize)
        public override void Initialize(Game1 game1
            , ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            valueCredits = 50000f;
            valueMetal = 50000f;

            powerGenerated = 0f;
            powerNeeded = 10f;

            currentPowerGenerated = 0f;
            currentPowerNeeded = 10f;

            isBuilding = true;
            isSelectable = true;
            
            hasRangeCircle = false;

            canBuild = true;

            objectModel = content.Load<Model>("M\\B\\E\\EWormholeGenerator");

            maxHealth = 10000.0f;
            currentHealth = 10000.0f;
            speed = 1.0f;

            size = 9.0f;
            modelRadius = 8000f;
            selectionSize = 0.3f;

            healthBarSize = 1.5f;

            rallyPoint = initPosition + new Vector3(0f, 0f, -50000f);

            typeOfObject = "wormholeGenerator";

            destination = rallyPoint;

            WormholeSpawnWeapon g1 = new WormholeSpawnWeapon();
            g1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            g1.position = initPosition;
            // The mount offset is scaled by the structure's size, so with size 9 the weapon sits
            // 28800 units up.
            g1.relativePosition = new Vector3(0f, 3200f, 0f) * size;
            g1.weaponDirection = new Vector3(1f, 0f, 0f);
            g1.owner = owner;
            g1.ownerObject = this;
            Weapons.Add(g1);

            // maxRange copies the weapon's range as it is right after the weapon is initialized.
            maxRange = g1.range;

            base.Initialize(game1,
                content, graphicsDevice, initPosition, initRotation, objectID);

            // Define the nodes of a ring connecting module network
            float nextNodeRadians = 0f;
            int numOfNodes = 6;
            for (int j = 0; j < numOfNodes; j++)
            {
                BuildingNode tempNode = new BuildingNode();
                // Nodes are spread evenly around the ring, 60 degrees apart for six nodes, at the
                // building radius of 30000.
                nextNodeRadians = (float)(Math.PI * 2d / numOfNodes * j);
                Vector3 tempPosition = new Vector3(0f, 0f, 0f);
                float distRadius = this.buildingRadius;
                Random rand = new Random(game.RandomSeed());
                tempPosition.X = (float)(distRadius * Math.Cos(nextNodeRadians));
                tempPosition.Y = 0f;
                tempPosition.Z = (float)(distRadius * Math.Sin(nextNodeRadians));
                // Node positions are fixed in world space from the position after base.Initialize,
                // so they stay put if the structure moves.
                tempPosition = tempPosition + this.position;
                tempNode.Initialize(game, content, graphicsDevice, tempPosition, new Vector3(0f, nextNodeRadians, 0f));
                tempNode.nodeOwner = this;
                buildingNodes.Add(tempNode);
            }//end for j
        }//end initialize

        public override void Update(AdjustedGameTime gameTime)
        {
            // Relinking is only done while a mouse button is held, and then every frame it is
            // held.
            if (Mouse.GetState().RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                UpdateNodes();
            }

            base.Update(gameTime);
        }//end Update methods

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
