/*
 * A small tracking drone that is fired as a projectile. Initialize mounts a laser burst cannon and
 * an engine projectile as its weapons. Each Update ties the drone's target to whatever the weapon
 * that owns it is aiming at. While its first move order is a formation order, it keeps its orders
 * and flies at 40. Otherwise, when it has an owner object, its targets and orders are rebuilt from
 * that weapon every frame and it flies at 20.
 */
using System;
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class HangarDrone1 : Projectile
    {
        /// <summary>
        /// Seconds of game time, added on every Update.
        /// </summary>
        public float stillTimer = 0;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
           

            tracking = true;
            // Both branches load the same drone model, so owner does not change the look.
            if (this.owner == "player")
            {
                objectModel = content.Load<Model>("M\\Ships\\EmpireDrone1");
            }
            else
            {
                objectModel = content.Load<Model>("M\\Ships\\EmpireDrone1");
            }
            maxRange = 120000;
            maxHealth = 575;
            currentHealth = 575;
            speed = 60;
            this.turningSpeed = 0.005f;
            this.size = 1.25f;
            this.isSelectable = true;
            this.modelRadius = 2000f;
            this.hasEngineTrail = true;

            this.selectionSize = 0.2f;
            this.healthBarSize = 0.3f;

            // The cannon is given the drone's current system before its own Initialize runs. It
            // sits 200 units along +Z and points along -Z.
            LaserBurstCannon2 laser1 = new LaserBurstCannon2();
            laser1.currentSystem = this.currentSystem;
            laser1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            laser1.position = initPosition;
            laser1.relativePosition = new Vector3(0, 50, 200);
            laser1.weaponDirection = new Vector3(0, 0, -1);
            laser1.owner = owner;
            this.Weapons.Add(laser1);



            EngineProjectile m3 = new EngineProjectile();
            m3.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            m3.position = initPosition;
            m3.relativePosition = new Vector3(800, 50, 0);
            m3.weaponDirection = new Vector3(1, 0, 0);
            m3.owner = owner;
            this.Weapons.Add(m3);

            this.typeOfObject = "hangarDrone";
            this.projectileType = "hangarDrone";

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            stillTimer += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0);

            bool escorting = false; 
            if (this.moveOrders.Count > 0)
            {
                if (this.moveOrders[0].isFormationOrder == true)
                {
                    escorting = true;
                }
            }
            // Outside escort, a drone with an owner drops its targets and move orders every frame.
            // The steps below then read the target again from the owning weapon, so the drone
            // switches targets whenever that weapon does.
            if (this.ownerObject != null && escorting == false)
            {
                targetObjects.Clear();
                moveOrders.Clear();
            }
            if (targetObjects.Count == 0 && this.ownerObject != null)
            {
                // ownerObject must be a Weapon here; any other type makes this cast throw.
                Weapon m = (Weapon)ownerObject;
                if (m.weaponTarget != null)
                {
                    targetObjects.Add(m.weaponTarget.id);
                    this.direction = Vector3.Subtract(m.weaponTarget.position, position);
                    this.direction.Normalize();
                }
            }
            // The first target becomes a single move order that chases it by id. This only runs
            // when no order exists, so an escort order is never replaced here.
            if (targetObjects.Count > 0 && this.ownerObject != null && this.moveOrders.Count == 0)
            {
                MoveOrder m = new MoveOrder();
                m.targetID = targetObjects[0];
                m.hasTarget = true;
                this.moveOrders.Add(m);
            }
           
            // These speeds are written before base.Update on every frame, so the 60 set in
            // Initialize is replaced before it is ever used in an Update.
            if (escorting == true)
            {
                this.speed = 40;
                this.baseSpeed = 40;
            }
            else
            {
                this.speed = 20;
                this.baseSpeed = 20;
            }

            base.Update(gameTime);
        }

        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

    }
}
