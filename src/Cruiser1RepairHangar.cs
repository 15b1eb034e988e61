/*
 * Defines a cruiser-mounted weapon that heals rather than harms: it picks damaged, non-enemy units
 * in range, preferring the nearest, and launches repair drones at them. Initialize fills in the
 * weapon's stats, model and sounds, then hands off to the base Weapon setup. CheckTarget is called
 * once per candidate unit, and when it accepts one it stores it in weaponTarget and sets isFiring.
 * SpawnProjectile later reads weaponTarget and targetLocation to build a RepairDrone and add it to
 * game.ActiveProjectiles. Update, FireWeapon and Draw only defer to Weapon.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class Cruiser1RepairHangar : Weapon
    {
        /// <summary>
        /// Every stat is assigned before base.Initialize runs at the end, so the base setup runs
        /// with these values already in place.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            hasModel = true;
            canRotate = false;

            objectModel = content.Load<Model>("M\\Ships\\empireCruiser1RepairBay");
            glassModel = content.Load<Model>("M\\Ships\\empireCruiser1RepairBayGlass");
            size = 12.5f;


            modelRadius = 4000;
            selectionSize = 0.5f;

            // CheckTarget uses targetsFriendly to refuse units whose owner the level reports as
            // enemies.
            targetsFriendly = true;
            targetsSelf = true;
            numProjectiles = 1;

            baseDamage = 250;
            // range also sets the drone lifespan in SpawnProjectile: 251000 / (25 × 1000) = 10.04.
            range = 251000f;
            chargeTime = 0.25f;
            reloadTime = 0.05f;
            resetTime = 6;

            baseWeaponVolume = 1.00000f;
            firingCone = 360;

            // Registers both sound effects with the game's sound controller during setup.
            game1.soundController.AddSound("Sounds\\SE\\waveCannonCharging1");
            game1.soundController.AddSound("Sounds\\SE\\waveCannonFiring1");
            
            typeOfObject = "repairHangar";

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// Returns true only when checkTarget is accepted and made the current target; a false
        /// result leaves weaponTarget unchanged. Candidates are filtered by relationship, then
        /// range, then firing arc, then damage.
        /// </summary>
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            
            // With targetsFriendly set, units whose owner is reported as "enemies" are refused;
            // the next test only applies to weapons that aim at foes.
            if(targetsFriendly && game.level1.getPlayersRelationship(checkTarget.owner,owner) == "enemies")
            {
                return false;
            }

            if (!targetsFriendly && game.level1.getPlayersRelationship(checkTarget.owner, owner) == "allies")
            {
                return false;
            }

            bool foundTarget = false;
            float distance = Vector3.Distance(worldPosition, checkTarget.position);


            // The range test measures from worldPosition, while the nearer-target comparison
            // further down measures from position.
            if (distance <= range && checkTarget != null)
            {
                #region Firing Arc calculations

                float targetAngle = 0.0f;
                Vector3 targetDirection;
                // The bearing is taken from the target toward the weapon (weapon minus target),
                // read by Atan2 into [-π, π], then wrapped into [0, 2π).
                targetDirection = Vector3.Subtract(worldPosition, checkTarget.position);
                targetDirection.Normalize();
                float targetAngleDir = (float)Math.Atan2(targetDirection.Z, targetDirection.X);

                while (targetAngleDir >= Math.PI * 2)
                {
                    targetAngleDir -= (float)Math.PI * 2;
                }
                while (targetAngleDir < 0)
                {
                    targetAngleDir += (float)Math.PI * 2;
                }
                Vector3 forwardVector;
                // The forward vector comes from the yaw in directionRadians.Y and is then scaled
                // by weaponDirection.X, so a negative X turns it around.
                forwardVector.X = (float)Math.Cos(directionRadians.Y);
                forwardVector.Y = 0f;
                forwardVector.Z = (float)Math.Sin(directionRadians.Y);

                forwardVector.Normalize();
                forwardVector = forwardVector * weaponDirection.X;
                // Its heading is read with Atan2(X, Z), shifted by π, and wrapped into [0, 2π)
                // like the target bearing.
                targetAngle = (float)Math.Atan2(forwardVector.X, forwardVector.Z);
                targetAngle = targetAngle + (float)Math.PI;

                while (targetAngle >= Math.PI * 2)
                {
                    targetAngle -= (float)Math.PI * 2;
                }
                while (targetAngle < 0)
                {
                    targetAngle += (float)Math.PI * 2;
                }


                // Both angles are converted to degrees so they can be compared with firingCone.
                targetAngleDir *= 180f / (float)Math.PI;
                targetAngle *= 180f / (float)Math.PI;

                float angleDiff = 0f;

                {
                    angleDiff = (float)Math.Abs(targetAngleDir - (Math.Abs(targetAngle) + 0));
                }
                // Both angles lie in [0, 360), so their difference is below 360; with firingCone
                // set to 360 in Initialize, this test admits any bearing.
                if (angleDiff < firingCone)
                {
                    // Only damaged units (currentHealth below maxHealth) are taken. With no
                    // current target, the first damaged candidate wins. Otherwise a candidate
                    // replaces the target only if it is strictly closer to position.
                    if (this.weaponTarget == null)
                    {
                        if (checkTarget.currentHealth < checkTarget.maxHealth)
                        {
                            this.weaponTarget = checkTarget;
                            foundTarget = true;
                            this.isFiring = true;
                        }
                    }
                    else if (Vector3.Distance(this.weaponTarget.position, this.position) > Vector3.Distance(checkTarget.position, this.position))
                    {
                        if (checkTarget.currentHealth < checkTarget.maxHealth)
                        {
                            this.weaponTarget = checkTarget;
                            foundTarget = true;
                            this.isFiring = true;
                        }
                    }
                    #endregion
                }
            }
            return foundTarget;

        }

        public override void FireWeapon()
        {
            base.FireWeapon();

        }

        /// <summary>
        /// Builds one RepairDrone aimed at weaponTarget, which must be non-null here because its
        /// position and id are read.
        /// </summary>
        public override void SpawnProjectile()
        {
            RepairDrone newProjectile = new RepairDrone();
            newProjectile.owner = this.owner;
            newProjectile.currentSystem = currentSystem;
            newProjectile.Initialize(game, game.Content, goGraphics, worldPosition, projectileDirection, this.id);
            newProjectile.currentSystem = this.currentSystem; ;

            // Scatter on each axis is distance × (1 − accuracy) × (Next(0,10) − 5), and the last
            // factor runs from −5 to 4. At a distance of 10000 that is 5 per step, so X and Z land
            // between −25 and 20, and Y, scaled by 0.75, between −18.75 and 15.
            accuracy = 0.9995f;
            Vector3 offset = Vector3.Zero;
            // A fresh Random is seeded from game.RandomSeed() on every spawn.
            rand = new Random(game.RandomSeed());
            offset.X = Vector3.Distance(weaponTarget.position, position) * (1.000000f - accuracy) * (rand.Next(0, 10) - 5);
            offset.Y = Vector3.Distance(weaponTarget.position, position) * (1.000000f - accuracy) * (0.750000f) * (rand.Next(0, 10) - 5);
            offset.Z = Vector3.Distance(weaponTarget.position, position) * (1.000000f - accuracy) * (rand.Next(0, 10) - 5);

            newProjectile.size *= 2;
            newProjectile.displaySize *= 4;

            newProjectile.targetObjects.Add((int)weaponTarget.id);
            newProjectile.destination = (targetLocation + offset);
            newProjectile.ownerObject = this;

            newProjectile.maxRange = 10000f;
            newProjectile.speed = 25f;
            // Lifespan = range / (speed × 1000) = 251000 / 25000 = 10.04.
            newProjectile.lifespan = range / (newProjectile.speed * 1000f);
            newProjectile.SetMovementDirection();

            MoveOrder moveOrder = new MoveOrder();

            // offsetDesPosition points from the owning ship to this hangar, so worldPosition minus
            // it lands on ownerObject.position. The drone's formation move order goes to that
            // point, raised by twice the hangar-to-ship distance.
            Vector3 offsetDesPosition = default(Vector3);
            offsetDesPosition = worldPosition - ownerObject.position;
            moveOrder.isFormationOrder = true;
            moveOrder.destination = worldPosition + offsetDesPosition * -1;
            moveOrder.destination.Y += offsetDesPosition.Length() * 2;
            newProjectile.moveOrders.Add(moveOrder);

           

            // Buffs are applied and the drone is registered only once all of its fields are set.
            AddBuffsToProjectile(newProjectile);

            game.ActiveProjectiles.Add(newProjectile);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
