/*
 * Defines a repair bay that picks damaged friendly units and launches a repair drone at the chosen
 * one. CheckTarget keeps the closest damaged, non-enemy unit in range as weaponTarget and sets
 * isFiring. SpawnProjectile then builds a RepairDrone aimed at that target, whose first move order
 * sends it to a point above the owner object. The remaining overrides defer to the Weapon base.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class CruiserURepairHangar : Weapon
    {
        /// <summary>
        /// targetsFriendly decides which relationship CheckTarget rejects. firingCone 360 makes the
        /// angle test there pass for any target in range.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            canRotate = false;
            objectModel = content.Load<Model>("M\\Ships\\unionCruiser1RepairHangar");
            size = 12.5f;
            modelRadius = 4000 * 1;
            selectionSize = 0.5f;

            targetsFriendly = true;
            targetsSelf = true;
            numProjectiles = 1;
            baseDamage = 250;
            range = 251000;
            chargeTime = 0.25f;
            reloadTime = 0.05f;
            resetTime = 6;
            baseWeaponVolume = 1;
            firingCone = 360;
            game1.soundController.AddSound("Sounds\\SE\\waveCannonCharging1");
            game1.soundController.AddSound("Sounds\\SE\\waveCannonFiring1");
            typeOfObject = "repairHangarU";
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }


        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }


        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            // With targetsFriendly set, only the "enemies" relationship is rejected, so any other
            // relationship string passes on to the range test.
            if (targetsFriendly && game.level1.getPlayersRelationship(checkTarget.owner, owner) == "enemies") return false;
            if (targetsFriendly == false && game.level1.getPlayersRelationship(checkTarget.owner, owner) == "allies") return false;

            bool newTargetFound = false;
            // Callers must pass a non-null unit, because its owner and position are read before
            // any other check.
            float distance = (Vector3.Distance(worldPosition, checkTarget.position));
            if (distance <= range && checkTarget != null)
            {
                float checkTargetAngle = 0;
                // This vector runs from the target to the weapon; atan2(Z, X) and the two loops
                // below put the bearing in [0, 2π).
                Vector3 checkDirection = Vector3.Subtract(worldPosition, checkTarget.position);
                checkDirection.Normalize();
                checkTargetAngle = (float)Math.Atan2(checkDirection.Z, checkDirection.X);//set the target angle of the target
                while (checkTargetAngle >= 2 * Math.PI)
                {
                    checkTargetAngle -= ((float)Math.PI * 2);
                }
                while (checkTargetAngle < 0)//if the target angle is less than 0, make it b/w 0 and 360
                {
                    checkTargetAngle += ((float)Math.PI * 2);
                }
                //get the direction that moveDirection is facing

                Vector3 directionFacing = new Vector3();
                directionFacing.X = (float)Math.Cos(directionRadians.Y);
                directionFacing.Y = 0;
                directionFacing.Z = (float)Math.Sin(directionRadians.Y);
                directionFacing.Normalize(); //normalize direction
                // The facing angle uses atan2(X, Z) plus π and is wrapped the same way, into [0,
                // 2π).
                directionFacing *= weaponDirection.X;

                float directionFacingAngle = 0;//set the checkDeirection angle
                directionFacingAngle = (float)Math.Atan2(directionFacing.X, directionFacing.Z);//set the target angle of the target
                directionFacingAngle += (float)Math.PI; //add 180 degrees(in redians) to it because the bottom of the rotating square is where it is facing
                while (directionFacingAngle >= 2 * Math.PI)
                {
                    directionFacingAngle -= ((float)Math.PI * 2);
                }
                while (directionFacingAngle < 0)//if the target angle is less than 0, make it b/w 0 and 360
                {
                    directionFacingAngle += ((float)Math.PI * 2);
                }



                //calculate the firing cone now
                checkTargetAngle *= MathHelper.ToDegrees(1);
                // Multiplying by ToDegrees(1), about 57.2958, turns both radian angles into
                // degrees in [0, 360).
                directionFacingAngle *= MathHelper.ToDegrees(1);
                //calculate the firing cone now
                float difBetweenAngles = 0;

                difBetweenAngles = Math.Abs(checkTargetAngle - (Math.Abs(directionFacingAngle) + 0));
                // Both angles lie in [0, 360), so their difference is always below 360. With
                // firingCone 360, every target within range passes this test.
                if (difBetweenAngles < firingCone)
                {
                    //if a target already exists, check to see if this one is closer
                    if (weaponTarget == null)
                    {
                        // A unit is taken only while it is below max health. The first damaged
                        // unit found is kept, and a later one replaces it only if it is closer to
                        // the hangar's position. Example: the current target is 200 units away and
                        // a damaged candidate is 100 away, so the candidate becomes weaponTarget.
                        if (checkTarget.currentHealth < checkTarget.maxHealth)
                        {
                            weaponTarget = checkTarget;
                            newTargetFound = true;
                            isFiring = true;

                        }
                    }
                    else if (Vector3.Distance(weaponTarget.position, position) > Vector3.Distance(checkTarget.position, position))
                    {
                        if (checkTarget.currentHealth < checkTarget.maxHealth)
                        {
                            weaponTarget = checkTarget;
                            newTargetFound = true;
                            isFiring = true;

                        }
                    }
                }
            }



            // Returns true only when weaponTarget was set on this call; a rejected, healthy or
            // farther unit leaves the current target and isFiring unchanged.
            return newTargetFound;
        }


        public override void FireWeapon()
        {
            base.FireWeapon();
        }


        /// <summary>
        /// Requires weaponTarget, whose position and id are read. Scatter uses accuracy 0.9995,
        /// which is 50 * (-5..4) per axis at 100,000 range, with Y scaled by 0.75.
        /// </summary>
        public override void SpawnProjectile()
        {
            RepairDrone repairDrone = new RepairDrone();
            repairDrone.owner = owner;
            repairDrone.currentSystem = currentSystem;
            repairDrone.Initialize(game, game.Content, goGraphics, worldPosition, projectileDirection, id);
            repairDrone.currentSystem = currentSystem;
            accuracy = 0.9995f;
            Vector3 weaponDirectionFinal = Vector3.Zero;
            rand = new Random(game.RandomSeed());
            weaponDirectionFinal.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            weaponDirectionFinal.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            weaponDirectionFinal.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            repairDrone.size *= 2;
            repairDrone.displaySize *= 4;
            // Records the target's id in the drone's targetObjects and this hangar as the drone's
            // ownerObject.
            repairDrone.targetObjects.Add(weaponTarget.id);
            repairDrone.destination = targetLocation + weaponDirectionFinal;
            repairDrone.ownerObject = this;
            repairDrone.maxRange = 10000;
            repairDrone.speed = 25;
            // With range 251000 this gives 251000 / (25 * 1000) = 10.04.
            repairDrone.lifespan = range / (repairDrone.speed * 1000);
            repairDrone.SetMovementDirection();
            MoveOrder initialDestination = new MoveOrder();
            Vector3 dif = new Vector3();
            // dif is the hangar's offset from its owner object, so worldPosition - dif is the
            // owner's position. The first move order therefore points at the owner raised by twice
            // that offset's length. Example: a hangar 1,000 units from its owner gives a point
            // 2,000 above the owner. This requires a non-null ownerObject.
            dif = worldPosition - ownerObject.position;
            initialDestination.isFormationOrder = true;
            initialDestination.destination = worldPosition + dif * -1;
            initialDestination.destination.Y += dif.Length() * 2;
            repairDrone.moveOrders.Add(initialDestination);
            AddBuffsToProjectile(repairDrone);
            game.ActiveProjectiles.Add(repairDrone);
        }


        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
