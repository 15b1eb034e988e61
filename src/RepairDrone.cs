using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Repair drone launched as a projectile by a cruiser repair hangar. After its launch
    /// (formation) order it flies to the friendly unit the hangar picked, and its repair crane heals
    /// units below full health within reach until its lifespan runs out. It never collides.
    /// </summary>
    public class RepairDrone : Projectile
    {
        public float stillTimer = 0;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            tracking = true;
            objectModel = content.Load<Model>("M\\Ships\\EmpireDrone1");
            maxRange = 10000;
            maxHealth = 575;
            currentHealth = 575;
            speed = 25;
            this.turningSpeed = 0.005f;
            this.size = 1.25f;
            this.modelRadius = 2000f;
            this.hasEngineTrail = true;

            this.selectionSize = 0.2f;
            this.healthBarSize = 0.3f;

            // The drone carries its repair beam; it deals no damage of its own.
            damage = 0;
            collidable = false;

            DroneRepairCrane repairCrane = new DroneRepairCrane();
            repairCrane.currentSystem = this.currentSystem;
            repairCrane.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            repairCrane.position = initPosition;
            repairCrane.relativePosition = new Vector3(0, -50, 0);
            repairCrane.weaponDirection = new Vector3(0, 0, -1);
            repairCrane.owner = owner;
            repairCrane.ownerObject = this;
            this.Weapons.Add(repairCrane);

            EngineProjectile engine = new EngineProjectile();
            engine.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engine.position = initPosition;
            engine.relativePosition = new Vector3(800, 50, 0);
            engine.weaponDirection = new Vector3(1, 0, 0);
            engine.owner = owner;
            this.Weapons.Add(engine);

            this.typeOfObject = "repairDrone";
            this.projectileType = "repairDrone";

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Counts up in seconds.
            stillTimer += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0);

            // The launch order is a formation order; once it is done the drone follows the unit
            // the hangar chose for it.
            bool launching = false;
            if (this.moveOrders.Count > 0)
            {
                if (this.moveOrders[0].isFormationOrder == true)
                {
                    launching = true;
                }
            }
            if (launching == false && targetObjects.Count > 0 && this.moveOrders.Count == 0)
            {
                if (game.FindObjectWithIndex(targetObjects[0]) != -1)
                {
                    MoveOrder m = new MoveOrder();
                    m.targetID = targetObjects[0];
                    m.hasTarget = true;
                    this.moveOrders.Add(m);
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
