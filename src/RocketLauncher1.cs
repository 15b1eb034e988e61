/*
 * Defines a rocket launcher weapon that fires one Rocket per shot. Initialize sets its damage,
 * range, timing and sounds. SpawnProjectile copies the launcher's owner, damage and veterancy
 * flags onto the rocket, aims it at the target location with a small random spread, gives it a
 * nearby first move order, then applies buffs and adds it to game.ActiveProjectiles. Update only
 * sets a bonus projectile at veterancy level 3 before deferring to Weapon, and Draw renders
 * nothing.
 */
#region using

using System;
using System.Timers;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion

namespace EmpyreanFrontier
{
    public class RocketLauncher1 : Weapon
    {
        #region Initialization

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;

            objectModel = content.Load<Model>("M\\Ships\\unionTractorBeam");

            numProjectiles = 1;
            baseDamage = 1250.0f;

            range = 110000f;
            typeOfObject = "rocketLauncher1";

            chargeTime = 0.0f;
            reloadTime = 0.0f;
            resetTime = 3.0f;

            firingCone = 360.0f;

            game1.soundController.AddSound("Sounds\\SE\\charging2");
            game1.soundController.AddSound("Sounds\\SE\\firing1");

            firingSoundType = "Sounds\\SE\\rocket1";

            soundPriority = 0;

            // Settings are assigned before base.Initialize so they are already in place when the
            // Weapon setup runs.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        #endregion

        #region Update

        public override void Update(AdjustedGameTime gameTime)
        {
            if (veterancyLevel3)
            {
                bonusNumProjectiles = 1;
            }

            base.Update(gameTime);
        }

        #endregion

        #region Utility

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }

        public override void SpawnProjectile()
        {
            Rocket projectile = new Rocket();

            projectile.owner = owner;

            projectile.damage = damage;

            projectile.veterancyLevel1 = ownerObject.veterancyLevel1;
            projectile.veterancyLevel2 = ownerObject.veterancyLevel2;
            projectile.veterancyLevel3 = ownerObject.veterancyLevel3;

            // Owner, damage and veterancy flags are set before Initialize so the rocket has them
            // while it initializes; the remaining fields are set after it.
            projectile.Initialize(game, game.Content, goGraphics, worldPosition, projectileDirection, id);
            projectile.currentSystem = currentSystem;

            accuracy = 0.9995f;

            Vector3 accuracyDisplacement = Vector3.Zero;

            rand = new Random(game.RandomSeed());

            // Spread per axis is distance × (1 − 0.9995) × k, with k from rand.Next(0, 10) − 5,
            // that is −5 to 4. At 100000 units this gives −250 to 200 on X and Z, and 0.75 of that
            // on Y.
            accuracyDisplacement.X = (Vector3.Distance(weaponTarget.position, position)) * (1.0f - accuracy) * ((rand.Next(0, 10) - 5));
            accuracyDisplacement.Y = (Vector3.Distance(weaponTarget.position, position)) * (1.0f - accuracy) * 0.75f * ((rand.Next(0, 10) - 5));
            accuracyDisplacement.Z = (Vector3.Distance(weaponTarget.position, position)) * (1.0f - accuracy) * ((rand.Next(0, 10) - 5));

            projectile.size *= (1.0f);
            projectile.displaySize *= (1.0f);

            projectile.targetObjects.Add(weaponTarget.id);

            // The spread is sized from weaponTarget.position but added to targetLocation.
            projectile.destination = targetLocation + accuracyDisplacement;

            projectile.ownerObject = this;

            projectile.speed = 25.0f;
            // With range 110000 and speed 25, lifespan is 110000 / 25000 = 4.4.
            projectile.lifespan = range / (projectile.speed * 1000) * 1.0f;

            projectile.SetMovementDirection();

            MoveOrder spiralOrder = new MoveOrder();

                Vector3 displacement = new Vector3();
                // rand.Next(0, 1) returns 0, so this subtracts (−0.5, −0.5, −0.5), and
                // displacement is worldPosition shifted by 0.5 on each axis.
                displacement = (worldPosition) - (new Vector3((float)rand.Next(0, 1) - 0.5f,(float)rand.Next(0, 1) - 0.5f,(float)rand.Next(0, 1) - 0.5f));

                // Guards Normalize against a zero vector; the fallback normalizes to straight up.
                if (displacement.Length() == 0.0f)
                {
                    displacement.Y = 1.0f;
                }

                displacement.Normalize();
                displacement *= 100.0f;

                int rangeStat = 50; 

                Vector3 randDisplacement = new Vector3((rand.Next(-rangeStat, rangeStat)), (rand.Next(-rangeStat, rangeStat)), (rand.Next(-rangeStat, rangeStat)));

                spiralOrder.isFormationOrder = true;
                
                // Destination is 500 units along that direction plus a random offset of −50 to 49
                // per axis; the next line lifts it another 300 (length 100 × 3).
                spiralOrder.destination = worldPosition + displacement * 5 + randDisplacement;
                spiralOrder.destination.Y += displacement.Length() * 3;

            projectile.moveOrders.Add(spiralOrder);

            AddBuffsToProjectile(projectile);
            game.ActiveProjectiles.Add(projectile);
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Empty override: the base Weapon drawing is not called for this launcher.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }

        #endregion
    }
}
