/*
 * Builds a base-defense plasma turret module. Initialize sets its cost, power, health and model,
 * attaches two plasma cannon weapons at the same mount point, runs the MainBuildingModule setup,
 * and then surrounds the module with six building nodes. Update copies the base weapon's facing
 * onto the gun weapon, refreshes the nodes while a mouse button is held, and then runs the base
 * update.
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
    public class ModulePlasmaTurret : MainBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            valueCredits = 20000;
            valueMetal = 20000;
            powerGenerated = 0;
            powerNeeded = 5;
            currentPowerGenerated = 0;
            currentPowerNeeded = 5;
            isBuilding = true;
            isSelectable = true;
            canBuild = true;

            objectModel = content.Load<Model>("M\\B\\E\\EWeaponNode");
            maxHealth = 60000; currentHealth = maxHealth;
            speed = 1;
            size = 10;
            modelRadius = 8000;
            selectionSize = 0.25f;
            healthBarSize = 1.5f;
            // The rally point, and the initial destination set from it, lie 50000 units along
            // negative Z from where the module is placed.
            rallyPoint = initPosition + (new Vector3(0, 0, -50000));
            typeOfObject = "plasmaTurret";

            isBaseDefense = true;

            destination = rallyPoint;

            PlasmaCannon1 plasmaBase = new PlasmaCannon1();
            plasmaBase.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            plasmaBase.position = initPosition;
            // size is already 10 here, so the mount offset is (0, 7950, 0); both weapons use the
            // same offset.
            plasmaBase.relativePosition = new Vector3(0, 795, 0) * size;
            plasmaBase.weaponDirection = new Vector3(1, 0, 0);
            plasmaBase.owner = owner;
            Weapons.Add(plasmaBase);
            // The module's reach is taken from the base cannon's range alone.
            maxRange = plasmaBase.range;

            PlasmaCannon1Gun plasmaGun = new PlasmaCannon1Gun();
            plasmaGun.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            plasmaGun.position = initPosition;
            plasmaGun.relativePosition = new Vector3(0, 795, 0) * size;
            plasmaGun.weaponDirection = new Vector3(1, 0, 0);
            plasmaGun.owner = owner;
            plasmaGun.inheritsRotation = true;
            Weapons.Add(plasmaGun);

            // Weapons are added before base.Initialize runs, and the node ring is built after it,
            // reading position and buildingRadius as they stand at that point.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            //building nodes
            float cAngle = 0;
            int nodeCount = 6;
            for (int c = 0; c < nodeCount; c++)
            {
                BuildingNode node = new BuildingNode();
                // Angles step by a sixth of a turn (0, 60, 120 ... 300 degrees), placing the nodes
                // evenly on a circle of radius buildingRadius in the X-Z plane around position,
                // each turned about Y by its own angle.
                cAngle = (float)((Math.PI * 2) / nodeCount * c);
                Vector3 nodePos = new Vector3(0, 0, 0);
                float distance = buildingRadius;
                Random mRandom = new Random(game.RandomSeed());
                nodePos.X = (float)(distance * Math.Cos(cAngle));
                nodePos.Y = 0;
                nodePos.Z = (float)(distance * Math.Sin(cAngle));
                nodePos += position;
                node.Initialize(game, content, graphicsDevice, nodePos, new Vector3(0, cAngle, 0));
                node.nodeOwner = this;
                buildingNodes.Add(node);
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            //Shouldn't need this if weapons inherit base type directioning
            Vector3 plasmaBase = new Vector3(0, 0, 0);
            for (int i = 0; i < Weapons.Count; i++)
            {
                // If no weapon has this type, the guns receive the zero vector.
                if (Weapons[i].typeOfObject == "plasmaTurret3Base")
                {
                    plasmaBase = Weapons[i].directionRadians;
                }
            }
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].typeOfObject == "plasmaTurret3Gun")
                {
                    Weapons[i].directionRadians = plasmaBase;
                }
            }

            MouseState currentMouseState = Mouse.GetState();
            // Nodes are refreshed on every frame in which either mouse button is held down.
            if (currentMouseState.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                UpdateNodes();
            }
            base.Update(gameTime);
        }
        /// <summary>
        /// The empty body draws nothing and does not call the base Draw.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
