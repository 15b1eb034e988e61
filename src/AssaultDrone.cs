/*
 * Sets up a tracking projectile unit that, while a weapon owns it, chases that weapon's current
 * target. Initialize sets its stats and attaches one weapon and one engine trail before calling
 * the base Initialize. Update clears the unit's own orders each frame unless it is on a formation
 * move, then rebuilds a single move order toward the owner weapon's target and sets its speed
 * before the base Update runs.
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
    public class AssaultDrone : Projectile
    {
        /// <summary>
        /// Adds elapsed game seconds on every Update; nothing in this class resets it.
        /// </summary>
        public float stillTimer = 0;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            tracking = true;

            objectModel = content.Load<Model>("M\\Ships\\unionAssaultDrone");

            maxRange = 40000;
            maxHealth = 575;
            currentHealth = 575;
            speed = 60;
            turningSpeed = 0.005f;
            size = 1.15f;
            isSelectable = true;
            modelRadius = 2000;
            selectionSize = 0.2f;
            healthBarSize = 0.3f;

            AssaultDroneWeapon newWeapon = new AssaultDroneWeapon();
            newWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newWeapon.position = initPosition;
            // The mount offset is scaled by size so it follows the model scale: (-30, 36, 36) *
            // 1.15 gives (-34.5, 41.4, 41.4).
            newWeapon.relativePosition = new Vector3(-30, 36, 36) * size;
            newWeapon.weaponDirection = new Vector3(0, 0, -1);
            newWeapon.owner = owner;
            Weapons.Add(newWeapon);


            hasEngineTrail = true;
            EngineProjectile newEngine = new EngineProjectile();
            newEngine.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newEngine.position = initPosition;
            // Unlike the weapon mount, this offset is not scaled by size.
            newEngine.relativePosition = new Vector3(800, 50, 0);
            newEngine.weaponDirection = new Vector3(1, 0, 0);
            newEngine.owner = owner;
            Weapons.Add(newEngine);

            typeOfObject = "assaultDrone";

            projectileType = "assaultDrone";

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Set after the base Initialize, so it replaces any value the base assigned.
            collidable = false;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // ElapsedGameTime is in milliseconds; dividing by 1000 stores seconds.
            stillTimer = stillTimer + (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);

            bool isFormationMove = false;
            if (moveOrders.Count > 0 && moveOrders[0].isFormationOrder)
            {
                isFormationMove = true;
            }

            // While a weapon owns the drone, targets and orders are wiped every frame unless it is
            // following a formation order, so the target is always taken fresh from the owner
            // weapon.
            if (ownerObject != null && !isFormationMove)
            {
                targetObjects.Clear();
                moveOrders.Clear();
            }

            if (targetObjects.Count == 0 && ownerObject != null)
            {
                // ownerObject must be a Weapon here; the cast throws InvalidCastException
                // otherwise.
                Weapon thisWeapon = (Weapon)ownerObject;
                if (thisWeapon.weaponTarget != null)
                {
                    targetObjects.Add(thisWeapon.weaponTarget.id);
                    direction = Vector3.Subtract(thisWeapon.weaponTarget.position, position);
                    direction.Normalize();
                }
            }

            // A move order is added only when none exists, so the drone holds exactly one order
            // that points at the first target.
            if (targetObjects.Count > 0 && ownerObject != null && moveOrders.Count == 0)
            {
                MoveOrder newMove = new MoveOrder();
                newMove.targetID = targetObjects[0];
                newMove.hasTarget = true;
                moveOrders.Add(newMove);
            }

            // Speed is reset every frame, so the 60 set in Initialize lasts only until the first
            // Update: 25 on a formation move, 20 otherwise. baseSpeed is kept equal to speed.
            if (isFormationMove)
            {
                speed = 25;
                baseSpeed = speed;
            }
            else
            {
                speed = 20;
                baseSpeed = speed;
            }

            base.Update(gameTime);
        }

        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
