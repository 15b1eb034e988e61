/*
 * A healing beam weapon. Its negative base damage of -50 is applied through the BeamWeapon base to
 * friendly targets within 15000 units. CheckTarget filters candidates by player relationship,
 * range, a heading cone and missing health. It only replaces the current target with one that is
 * closer. The remaining overrides only forward to BeamWeapon.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class DroneRepairCrane : BeamWeapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // The beam and impact models are loaded before base.Initialize, so the base class has
            // them available when it sets the object up.
            beamModel = content.Load<Model>("M\\P\\laserBeam2");
            beamHitModel = content.Load<Model>("M\\P\\beamHit1");
            beamWidth = 100000;

            typeOfObject = "droneRepairCrane";
            // Colour components are given on a 0–255 scale.
            beamColor = new Vector3(128, 255, 192);
            objectModel = content.Load<Model>("M\\W\\empireRepairBayArm1");
            size = 6f;
            modelRadius = 4000f;
            selectionSize = 0.5f;

            // beam specific
            targetsFriendly = true;

            // weapon specific
            baseDamage = -50f;
            // The range is compared against the distance from worldPosition in CheckTarget.
            range = 15000f;
            chargeTime = 0f;
            reloadTime = 0f;
            resetTime = 0.15f;

            firingCone = 360;

            game1.soundController.AddSound("Sounds\\SE\\laserHum1");

            // Load the base object's content and set up the object
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Update the underlying object's routines
            base.Update(gameTime);
        }

        /// <summary>
        /// Returns true only when this call assigns weaponTarget. A valid target that does not beat
        /// the current one returns false.
        /// </summary>
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            // Only an exact "enemies" match is rejected when healing friendlies, so any other
            // relationship string falls through to the range test.
            if (targetsFriendly == true &&
                (game.level1.getPlayersRelationship(checkTarget.owner, this.owner) == "enemies"))
            {
                // Unrelated object
                return false;
            }

            if (targetsFriendly == false &&
                (game.level1.getPlayersRelationship(checkTarget.owner, this.owner) == "allies"))
            {
                // Unrelated object
                return false;
            }

            bool foundAnswer = false;

            // The distance is measured from worldPosition, the mounted position, rather than from
            // position.
            float distToObject = Vector3.Distance(worldPosition, checkTarget.position);

            if (distToObject <= range && checkTarget != null)
            {
                // See if we're turned in this object's direction enough to fire at our current target
                float unitRotationToTarget = 0f;
                // The vector runs from the target toward this weapon, so the resulting angle faces
                // away from the target.
                Vector3 directionToTarget = Vector3.Subtract(worldPosition, checkTarget.position);
                directionToTarget.Normalize();
                unitRotationToTarget = (float)Math.Atan2((float)directionToTarget.Z, (float)directionToTarget.X);
                // Atan2 returns a value in [-π, π], so these loops bring the angle into [0, 2π).
                // For example, -π/2 becomes 3π/2.
                while (unitRotationToTarget >= MathHelper.TwoPi)
                {
                    unitRotationToTarget -= MathHelper.TwoPi;
                }
                while (unitRotationToTarget < 0)
                {
                    unitRotationToTarget += MathHelper.TwoPi;
                }

                // Relative direction accelerating towards
                Vector3 absoluteDirection;
                // The facing is built from the yaw in directionRadians.Y and then scaled by
                // weaponDirection.X. A negative X reverses the direction, and zero leaves a zero
                // vector, for which Atan2 gives 0.
                absoluteDirection.X = (float)Math.Cos(directionRadians.Y);
                absoluteDirection.Y = 0;
                absoluteDirection.Z = (float)Math.Sin(directionRadians.Y);
                absoluteDirection.Normalize();
                absoluteDirection *= weaponDirection.X;
                float newRotation = (float)Math.Atan2((float)absoluteDirection.X, (float)absoluteDirection.Z);
                // Adding π moves Atan2's output into [0, 2π]. The first loop only acts on exactly
                // 2π.
                newRotation += MathHelper.Pi;
                while (newRotation >= MathHelper.TwoPi)
                {
                    newRotation -= MathHelper.TwoPi;
                }
                while (newRotation < 0)
                {
                    newRotation += MathHelper.TwoPi;
                }

                unitRotationToTarget = MathHelper.ToDegrees(unitRotationToTarget);
                newRotation = MathHelper.ToDegrees(newRotation);

                float angleHeading = 0;

                // Both angles are in [0, 360), so their absolute difference is below 360. With
                // firingCone at 360 this test always passes. For example, 350 and 10 give 340.
                angleHeading = Math.Abs(unitRotationToTarget - (Math.Abs(newRotation) + 0));

                if (angleHeading < firingCone)
                {
                    if (weaponTarget == null)
                    {
                        // Undamaged units are never picked, so the crane only locks onto units it
                        // can heal.
                        if (checkTarget.currentHealth < checkTarget.maxHealth)
                        {
                            weaponTarget = checkTarget;
                            foundAnswer = true;
                            isFiring = true;
                        }
                    }
                    else
                    {
                        // Compare distances, target closer option
                        if (Vector3.Distance(weaponTarget.position, position) > Vector3.Distance(checkTarget.position, position)
                            && (checkTarget.currentHealth < checkTarget.maxHealth))
                        {
                            // The closer-target comparison measures from position, not
                            // worldPosition. A damaged unit only takes over when it is nearer than
                            // the current target.
                            weaponTarget = checkTarget;
                            foundAnswer = true;
                            isFiring = true;
                        }
                    }
                }
            }
            return foundAnswer;
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }

        public override void SpawnProjectile()
        {
            base.SpawnProjectile();
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Draw the underlying object
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
