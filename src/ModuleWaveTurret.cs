/*
 * Builds a base-defence structure that carries one WaveCannon1 and a ring of six building nodes.
 * Initialize sets cost, power, health and model values, attaches the cannon, and takes maxRange
 * from the cannon's range. It then calls MainBuildingModule.Initialize and only afterwards places
 * the nodes, because node placement reads position and buildingRadius. Each frame, Update
 * refreshes the nodes while a mouse button is held and then runs the base update.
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
    public class ModuleWaveTurret : MainBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            valueCredits = 30000f;
            valueMetal = 30000f;
            powerGenerated = 0f;
            powerNeeded = 5f;
            currentPowerGenerated = 0f;
            currentPowerNeeded = 5f;

            isBuilding = true;
            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>("M\\B\\E\\EWeaponNode");
            maxHealth = 80000f;
            currentHealth = maxHealth;
            speed = 1f;
            size = 10f;
            // The radius scales with size: 800 * 10 gives 8000.
            modelRadius = 800f * size;
            selectionSize = 0.25f;
            healthBarSize = 1.5f;
            // The rally point, which is also the initial destination, sits 50000 units along
            // negative Z from the spawn point.
            rallyPoint = initPosition + new Vector3(0, 0, -50000f);
            typeOfObject = "waveTurret";
            isBaseDefense = true;

            destination = rallyPoint;

            // The cannon is created and added to Weapons before base.Initialize runs, so the base
            // setup can see it.
            WaveCannon1 weapon = new WaveCannon1();
            weapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon.position = initPosition;
            // The offset is scaled by size: (0, 700, 0) * 10 puts the cannon 7000 units above the
            // module.
            weapon.relativePosition = new Vector3(0, 700f, 0) * size;
            weapon.weaponDirection = new Vector3(1.0f, 0f, 0f);
            weapon.owner = owner;
            Weapons.Add(weapon);


            // The turret's maxRange follows the cannon, so changing the cannon's range changes how
            // far the turret reaches.
            maxRange = weapon.range;

            
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
           
            // create nodes
            float angle = 0;
            // Six nodes are spaced evenly, 2π/6 radians (60 degrees) apart.
            int numNodes = 6;
            for (int i = 0; i < numNodes; i++)
            {
                BuildingNode node = new BuildingNode();
                // For example, i = 2 gives angle 2.094 radians (120 degrees), so the node lands at
                // X = -0.5 * radius and Z = 0.866 * radius around the module.
                angle = (float)(2 * Math.PI / numNodes * i);

                Vector3 nodePosition = new Vector3(0, 0, 0);
                float distance = buildingRadius; 
                Random random = new Random(game.RandomSeed());

                nodePosition.X = (float)(distance * Math.Cos(angle));
                nodePosition.Y = 0f;
                nodePosition.Z = (float)(distance * Math.Sin(angle));

                nodePosition += position;

                // Each node's Y rotation is set to its angle, so nodes face outward around the
                // ring.
                node.Initialize(game, content, graphicsDevice, nodePosition, new Vector3(0, angle, 0));

                node.nodeOwner = this;
                buildingNodes.Add(node);
            }

        }
        public override void Update(AdjustedGameTime gameTime)
        {
            MouseState mouseState = Mouse.GetState();
            // Reads the mouse directly each frame, so nodes refresh only while the right or left
            // button is held down, whatever the button is pointed at.
            if ((mouseState.RightButton == ButtonState.Pressed) || Mouse.GetState().LeftButton == ButtonState.Pressed)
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
