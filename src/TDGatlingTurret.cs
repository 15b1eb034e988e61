using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Tower defense gatling turret: a gatling base weapon carrying its gun child, and six build
    /// nodes ringing it. It is the cheapest tower the tower defense panel places (10000 credits).
    /// </summary>
    public class TDGatlingTurret : MainBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            valueCredits = 10000f;
            valueMetal = 10000f;
            powerGenerated = 5f;
            powerNeeded = 5f;
            currentPowerGenerated = powerGenerated;
            currentPowerNeeded = powerNeeded;
            isBuilding = true;
            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>("M\\B\\E\\EWeaponNode");
            maxHealth = 400000f;
            currentHealth = maxHealth;
            speed = 1f;
            size = 12.5f;
            modelRadius = 8000f;
            selectionSize = 0.25f;
            healthBarSize = 1.5f;

            // Rally point and destination start 50000 units along -Z from the building.
            rallyPoint = initPosition + new Vector3(0f, 0f, -50000f);

            typeOfObject = "gatlingTurret";
            destination = rallyPoint;

            GatlingLaser1 gatlingBase = new GatlingLaser1();
            gatlingBase.currentSystem = currentSystem;
            gatlingBase.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            gatlingBase.position = initPosition;
            // Offsets are model units scaled by size: 530 * 12.5 = 6625 above the origin.
            gatlingBase.relativePosition = new Vector3(0, 530, 0) * size;
            gatlingBase.weaponDirection = new Vector3(1, 0, 0);
            gatlingBase.owner = owner;

            GatlingLaser1Gun gatlingGun = new GatlingLaser1Gun();
            gatlingGun.currentSystem = currentSystem;
            gatlingGun.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            gatlingGun.position = initPosition;
            gatlingGun.relativePosition = new Vector3(0, 150, 0) * size;
            gatlingGun.weaponDirection = new Vector3(1, 0, 0);
            gatlingGun.owner = owner;
            // The gun follows its parent's rotation; Update also copies the base's angles onto it.
            gatlingGun.inheritsRotation = true;
            gatlingBase.Weapons.Add(gatlingGun);

            Weapons.Add(gatlingBase);

            // Building range follows the base weapon's range.
            maxRange = gatlingBase.range;

            // Build nodes are created after base initialization, since they use buildingRadius,
            // game and position.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            isNonCombat = false;
            float buildingAngle = 0f;

            float numBuildingNodes = 6;
            for (int i = 0; i < numBuildingNodes; i++)
            {
                BuildingNode bNode = new BuildingNode();
                // 60 degrees between neighbours, each at buildingRadius from the centre.
                buildingAngle = (float)((2 * Math.PI / numBuildingNodes) * i);
                Vector3 tempPos = new Vector3(0, 0, 0);
                float tempR = buildingRadius;
                tempPos.X = (float)(tempR * Math.Cos(buildingAngle));
                tempPos.Y = 0f;
                tempPos.Z = (float)(tempR * Math.Sin(buildingAngle));
                tempPos += position;
                bNode.Initialize(game, content, graphicsDevice, tempPos, new Vector3(0, buildingAngle, 0));
                bNode.nodeOwner = this;
                buildingNodes.Add(bNode);
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // The gun copies the base's aim each frame, so base and gun point the same way.
            Vector3 angles = new Vector3(0, 0, 0);
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].typeOfObject == "gatlingTurretBase")
                {
                    angles = Weapons[i].directionRadians;
                }
            }
            for (int i = 0; i < Weapons.Count; i++)
            {
                for (int j = 0; j < Weapons[i].Weapons.Count; j++)
                {
                    if (Weapons[i].Weapons[j].typeOfObject == "gatlingTurretGun")
                    {
                        Weapons[i].Weapons[j].directionRadians = angles;
                    }
                }
            }

            MouseState ms = Mouse.GetState();
            // Nodes refresh only while a mouse button is held.
            if (ms.RightButton == ButtonState.Pressed || ms.LeftButton == ButtonState.Pressed)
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
