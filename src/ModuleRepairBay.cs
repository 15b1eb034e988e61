/*
 * Sets up a repair bay building module. Initialize first assigns its cost, power, health and model
 * fields. It then attaches three RepairCrane weapons at fixed offsets and copies a crane's range
 * into maxRange. Next it runs the base module initialization. Finally it rings the module with six
 * BuildingNodes. Update and Draw add nothing and defer to MainBuildingModule.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace EmpyreanFrontier
{
    public class ModuleRepairBay : MainBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            #region set initial properties

            this.valueCredits = 10000; //set credit value
            this.valueMetal = 20000; //set metal value
            this.powerGenerated = 0; //power given to the mother ship
            this.powerNeeded = 4; //power needed from the mother ship
            this.currentPowerGenerated = 0; //power given to the mother ship
            this.currentPowerNeeded = 4; //power needed from the mother ship

            this.isBuilding = true;
            this.isSelectable = true; //unit can be selected
            this.canBuild = true; //unit can build other units
            this.objectModel = content.Load<Model>("M\\B\\E\\ERepairBay");
            this.glassModel = content.Load<Model>("M\\B\\E\\ERepairBayGlass");
            this.maxHealth = 75000; //hit points
            this.currentHealth = 75000;
            this.speed = 1; //movement speed in KPS //ACTUAL SPEED = speed * gametime.Elapsed
            this.size = 10; //size in game distance units
            this.modelRadius = 8000;
            this.selectionSize = .25f; //when clicking the mouse
            this.healthBarSize = 1.5f; //enlarge size of health bar to make it easier to recognize
            // The offset is zero, so both the rally point and the starting destination are the
            // spawn position itself.
            this.rallyPoint = initPosition + new Vector3(0, 0, 0); //for calculating paths
            this.typeOfObject = "repairBay";
            this.destination = this.rallyPoint;

            #endregion

            #region create weapons

            // Seen from above, the three crane offsets sit about 1732 units from the centre at 120
            // degree spacing. For example, sqrt(1500² + 865.9²) ≈ 1732, which matches the third
            // crane's 1732.2 on the Z axis. Multiplying by size (10, assigned above) moves them to
            // about 17320 units.
            RepairCrane newWeapon = new RepairCrane();

            // Each crane is initialized with the module's own position, rotation and objectID. Its
            // position is then set again, and its offset and direction are set afterwards.
            newWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newWeapon.position = initPosition;
            newWeapon.relativePosition = new Vector3(-1500, 2375, 865.9f) * this.size;
            newWeapon.weaponDirection = new Vector3(1, 0, 0);
            // owner is copied from the module while it is still being initialized, so each crane
            // gets whatever owner the module holds at this point.
            newWeapon.owner = owner;
            this.Weapons.Add(newWeapon);

            newWeapon = new RepairCrane();
            newWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newWeapon.position = initPosition;
            newWeapon.relativePosition = new Vector3(1500, 2375, 865.9f) * this.size;
            newWeapon.weaponDirection = new Vector3(1, 0, 0);
            newWeapon.owner = owner;
            this.Weapons.Add(newWeapon);

            newWeapon = new RepairCrane();
            newWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newWeapon.position = initPosition;
            newWeapon.relativePosition = new Vector3(0, 2375, -1732.2f) * this.size;
            newWeapon.weaponDirection = new Vector3(1, 0, 0);
            newWeapon.owner = owner;
            this.Weapons.Add(newWeapon);

            // maxRange comes from the last crane created. The other two cranes are not consulted.
            this.maxRange = newWeapon.range;


            #endregion

            // The base setup runs after the cranes are added to Weapons, so it can see them.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);


            //module stuff

            float rotation = 0;
            // The node loop reads the inherited game, position and buildingRadius fields rather
            // than this method's parameters, and it runs after base.Initialize.
            int nodeCount = 6;
            for (int j = 0; j < nodeCount; j++) //adds initial buildings
            {
                BuildingNode newNode = new BuildingNode();

                // The angle steps by 2π/6. For example, j = 1 gives about 1.047 rad (60°) and j =
                // 3 gives π (180°).
                rotation = (float)(Math.PI * 2 / nodeCount * j);
                Vector3 newPos = new Vector3(0, 0, 0);
                float placementRange = buildingRadius;

                Random random = new Random(game.RandomSeed());

                // Each node lands on a flat circle of radius buildingRadius in the XZ plane. j = 0
                // gives (r, 0, 0) and j = 3 gives (-r, 0, 0), both offset by the module's
                // position.
                newPos.X = (float)((double)placementRange * Math.Cos(rotation));
                newPos.Y = 0;
                newPos.Z = (float)((double)placementRange * Math.Sin(rotation));

                newPos += position;

                // The node's yaw equals its placement angle, so each node is turned to match its
                // spot on the ring.
                newNode.Initialize(game, content, graphicsDevice, newPos, new Vector3(0, rotation, 0));
                // This back-reference ties each node to the module that created it.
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
