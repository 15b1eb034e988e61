/*
 * Builds a base-defense gatling turret by setting the building's costs, power use, health and
 * rally point and mounting a two-part weapon. After the base initialization it places six building
 * nodes evenly around the turret. The weapon is a GatlingLaser1 with a GatlingLaser1Gun nested in
 * its own Weapons list. Each Update copies the base part's aim angles onto the gun before the base
 * update runs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class ModuleGatlingTurret : MainBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            valueCredits = 10000;
            valueMetal = 10000;
            powerGenerated = 0;
            powerNeeded = 5;
            currentPowerGenerated = powerGenerated;
            currentPowerNeeded = powerNeeded;
            isBuilding = true;
            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>("M\\B\\E\\EWeaponNode");
            glassModel = content.Load<Model>("M\\B\\E\\EWeaponNodeGlass");
            maxHealth = 40000;
            currentHealth = 40000;
            speed = 1;
            size = 10;
            modelRadius = 8000;
            selectionSize=.25F;
            healthBarSize = 1.5F;
            // The rally point and the starting destination are both 50000 units along -Z from the
            // spawn position.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "gatlingTurret";
            isBaseDefense = true;
            destination = rallyPoint;

            GatlingLaser1 wep = new GatlingLaser1();
            wep.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            wep.position = initPosition;
            // Offsets scale with size, so with size 10 the base part sits 5300 units up and the
            // gun's offset is 1500 units up.
            wep.relativePosition = new Vector3(0, 530, 0) * size;
            wep.weaponDirection = new Vector3(1, 0, 0);
            wep.owner = owner;

            GatlingLaser1Gun wep1 = new GatlingLaser1Gun();
            wep1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            wep1.position = initPosition;
            wep1.relativePosition = new Vector3(0, 150, 0) * size;
            wep1.weaponDirection = new Vector3(1, 0, 0);
            wep1.owner = owner;
            wep1.inheritsRotation = true;
            wep.Weapons.Add(wep1);

            Weapons.Add(wep);
            // Engagement range is taken from the base part of the weapon.
            maxRange = wep.range;
            // The node loop follows base.Initialize and reads buildingRadius, this.position and
            // game rather than the method arguments.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            float angle = 0;
            int maxTurrets = 6;
            for (int i = 0; i < maxTurrets; i++)
            {
                BuildingNode buildingNode = new BuildingNode();
                // Nodes are 2π/6 apart: i = 0 gives 0, i = 1 gives π/3 (60 degrees), and so on up
                // to 5π/3. Each node sits on a circle of radius buildingRadius in the XZ plane at
                // the turret's height and uses the same angle as its Y rotation.
                angle = (float)((Math.PI * 2) / maxTurrets * i);
                Vector3 bPos = new Vector3(0, 0, 0);
                float distance = buildingRadius;
                Random rand = new Random(game.RandomSeed());
                bPos.X = (float)(distance * Math.Cos(angle));
                bPos.Y = 0;
                bPos.Z = (float)(distance * Math.Sin(angle));
                bPos = (bPos * 1) + this.position;
                buildingNode.Initialize(game, content, graphicsDevice, bPos, new Vector3(0, angle, 0));
                buildingNode.nodeOwner = this;
                buildingNodes.Add(buildingNode);
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            Vector3 angles = new Vector3(0, 0, 0);
            for (int i = 0; i < Weapons.Count; i++)
            {
                // If several top-level weapons carry this tag, the last one wins; if none does,
                // the guns receive a zero vector.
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
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }        
    }       
}
