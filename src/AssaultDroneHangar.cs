/*
 * Makes a hangar act as a weapon that launches AssaultDrone projectiles instead of shots.
 * Initialize sets the launcher stats with no model and no rotation. Update sets reload and reset
 * times from veterancy on every frame. Each SpawnProjectile call builds one drone that copies the
 * hangar's owner, damage and veterancy and locks onto the current weapon target's id. The drone is
 * aimed at targetLocation with a small scatter. It also gets a formation move order to a point
 * pushed out from the mothership and spread at random, then joins game.ActiveProjectiles.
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
    public class AssaultDroneHangar : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = false;
            canRotate = false;

            size = 12.0f;
            modelRadius = 4000.0f;
            selectionSize = 0.5f;

            numProjectiles = 7;
            baseDamage = 1200.0f;
            range = 50000.0f;
            chargeTime = 0;
            reloadTime = 0.15f;
            resetTime = 2.5f;
                baseWeaponVolume = 1.0f;

            firingCone = 370.0f;
            game1.soundController.AddSound(@"Sounds\SE\waveCannonCharging1");
            game1.soundController.AddSound(@"Sounds\SE\waveCannonFiring1");
            firingSoundType = @"Sounds\SE\rocket1";
            soundPriority = 0;

            typeOfObject = "cruiserHangar";
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // The values are set again every frame, so veterancy level 3 halves both timers to
            // 0.075 and 1.25, and losing it brings back 0.15 and 2.5.
            if (veterancyLevel3)
            {
                reloadTime = 0.075f;
                resetTime = 1.25f;
            }
            else
            {
                reloadTime = 0.15f;
                resetTime = 2.5f;
            }
            base.Update(gameTime);
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            bool result = base.CheckTarget(checkTarget, overrideCurrent);
            return result;
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }

        public override void SpawnProjectile()
        {
            AssaultDrone assaultDrone = new AssaultDrone();
            assaultDrone.owner = owner;
            assaultDrone.damage = damage;
            assaultDrone.veterancyLevel1 = ownerObject.veterancyLevel1;
            assaultDrone.veterancyLevel2 = ownerObject.veterancyLevel2;
            assaultDrone.veterancyLevel3 = ownerObject.veterancyLevel3;
            assaultDrone.Initialize(game, game.Content, goGraphics, worldPosition, projectileDirection, id);
            assaultDrone.currentSystem = currentSystem;
            // 1 - 0.9995 = 0.0005 per step. At the full 50000 range a step is 25, so X scatter
            // runs from -125 to 100.
            accuracy = 0.9995f;
            Vector3 accuracyOffset = Vector3.Zero;
            rand = new Random(game.RandomSeed());
            accuracyOffset.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            accuracyOffset.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5); // more likely to hit on the xz plane
            accuracyOffset.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            // Size and display size are doubled after Initialize, so they scale the drone's own
            // defaults.
            assaultDrone.size *= 2.0f;
            assaultDrone.displaySize *= 2.0f;
            // The drone records the target's id as well as the aim point.
            assaultDrone.targetObjects.Add(weaponTarget.id);
            assaultDrone.destination = targetLocation + accuracyOffset;
            assaultDrone.ownerObject = this;
            assaultDrone.speed = 20.0f;
            // 50000 / (20 * 500) gives a lifespan of 5.
            assaultDrone.lifespan = range / (assaultDrone.speed * 500.0f);
            assaultDrone.SetMovementDirection();

            MoveOrder assaultDroneMoveOrder = new MoveOrder();
            Vector3 positionToMothership = Vector3.Zero;
            // This is the direction from the owner's position to the hangar's world position. Once
            // normalized and scaled, it is an outward step of length 1500.
            positionToMothership = worldPosition - ownerObject.position;
            positionToMothership.Normalize();
            positionToMothership = positionToMothership * 1500;
            int dispersalRange = 10000;
            // Each axis gets a random spread from -10000 to 9999.
            Vector3 dispersalPosition = new Vector3(rand.Next(-dispersalRange, dispersalRange), rand.Next(-dispersalRange, dispersalRange), rand.Next(-dispersalRange, dispersalRange));
            assaultDroneMoveOrder.isFormationOrder = true;
            // The rally point is 7500 out from the hangar (1500 * 5) plus the spread. The next
            // line raises it by 4500 (1500 * 3), so drones gather above and away from the ship.
            assaultDroneMoveOrder.destination = worldPosition + positionToMothership * 5 + dispersalPosition;
            assaultDroneMoveOrder.destination.Y += (positionToMothership.Length()) * 3;
            assaultDrone.moveOrders.Add(assaultDroneMoveOrder);

            // Buffs are added once the drone is fully set up and just before it joins the active
            // projectile list.
            AddBuffsToProjectile(assaultDrone);

            game.ActiveProjectiles.Add((Projectile)assaultDrone);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
