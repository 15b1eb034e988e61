/*
 * Sets up a beam weapon that restores health to damaged units instead of harming them. Initialize
 * loads the beam models, sets a negative base damage and friendly targeting, and then hands over
 * to the BeamWeapon base. CheckTarget filters candidates by relationship, range and facing, and
 * picks the nearest unit that is below full health. Each time the base fires, SpawnProjectile
 * applies the heal directly to the chosen target.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input.Touch;

namespace EmpyreanFrontier
{
    public class RepairCrane : BeamWeapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // The arm model is still loaded below; hasModel is what records that this weapon has
            // no model of its own.
            hasModel = false;

            beamModel = content.Load<Model>("M\\P\\laserBeam2");
            beamHitModel = content.Load<Model>("M\\P\\beamHit1");
            beamWidth = 100000;
            typeOfObject = "repairCrane";
            beamColor = new Vector3(128f, 255f, 192f);
            objectModel = content.Load<Model>("M\\W\\empireRepairBayArm1");
            size = 6f;
            modelRadius = 4000f;
            selectionSize = 0.5f;
            targetsFriendly = true;
            // SpawnProjectile subtracts damage from health, so a negative value raises the
            // target's health.
            baseDamage = -50f;
            range = 175000f;
            chargeTime = 0.05f;
            reloadTime = 0.05f;
            resetTime = 0.05f;
            firingCone = 360f;

            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\laserHum1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            // For a friendly-targeting weapon, enemies are rejected; for a hostile one, allies are
            // rejected. Any other relationship string passes on to the range check.
            if (targetsFriendly && game.level1.getPlayersRelationship(checkTarget.owner, owner) == "enemies")
            {
                return false;
            }
            else if (!targetsFriendly && game.level1.getPlayersRelationship(checkTarget.owner, owner) == "allies")
            {
                return false;
            }

            bool targetAcquired = false;

            float distance = Vector3.Distance(worldPosition, checkTarget.position);
            if (distance <= range && checkTarget != null)
            {
                float desired = 0;
                float facing = 0;
                Vector3 vectorBetween = Vector3.Subtract(worldPosition, checkTarget.position);
                vectorBetween.Normalize();
                // Bearing on the XZ plane of the vector from the target to the weapon, brought
                // into the range 0 to 2π by the loops below.
                facing = (float)Math.Atan2((double)vectorBetween.Z, (double)vectorBetween.X);

                while (facing >= MathHelper.TwoPi)
                {
                    facing -= MathHelper.TwoPi;
                }
                while (facing < 0)
                {
                    facing += MathHelper.TwoPi;
                }

                Vector3 localForward = new Vector3();
                localForward.X = (float)Math.Cos(directionRadians.Y);
                localForward.Y = 0;
                localForward.Z = (float)Math.Sin(directionRadians.Y);
                localForward.Normalize();
                // The forward vector, built from the yaw, is scaled by weaponDirection.X before
                // its angle is taken.
                localForward *= weaponDirection.X;

                desired = (float)Math.Atan2(localForward.X, localForward.Z);
                desired += MathHelper.Pi;

                while (desired >= MathHelper.TwoPi)
                {
                    desired -= MathHelper.TwoPi;
                }
                while (desired < 0)
                {
                    desired += MathHelper.TwoPi;
                }

                facing = MathHelper.ToDegrees(facing);
                desired = MathHelper.ToDegrees(desired);
                float deltaPlane = 0;
                // Both angles lie in 0 to 360 degrees, so their difference is below 360; with
                // firingCone at 360, every target in range passes this test.
                deltaPlane = Math.Abs(facing - (Math.Abs(desired) + 0));

                if (deltaPlane < firingCone)
                {
                    if (weaponTarget == null)
                    {
                        // Only units below maxHealth are taken, so a unit at full health is never
                        // chosen.
                        if (checkTarget.currentHealth < checkTarget.maxHealth)
                        {
                            weaponTarget = checkTarget;
                            targetAcquired = true;
                            isFiring = true;
                        }
                    }
                    else if (Vector3.Distance(weaponTarget.position, position) > Vector3.Distance(checkTarget.position, position))
                    {
                        // An existing target is replaced only by a damaged unit that is closer to
                        // the weapon's position.
                        if (checkTarget.currentHealth < checkTarget.maxHealth)
                        {
                            weaponTarget = checkTarget;
                            targetAcquired = true;
                            isFiring = true;
                        }
                    }
                }
            }

            // True only when this call changed weaponTarget; a target that is rejected or farther
            // away leaves it unchanged.
            return targetAcquired;
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }

        public override void SpawnProjectile()
        {
            // Example: maxHealth 1000, currentHealth 980 and damage -50 gives 1030, which is then
            // clamped to 1000. A target already at full health is left alone.
            if (weaponTarget.currentHealth < weaponTarget.maxHealth)
            {
                weaponTarget.currentHealth -= damage;
                if (weaponTarget.currentHealth > weaponTarget.maxHealth)
                {
                    weaponTarget.currentHealth = weaponTarget.maxHealth;
                }
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
