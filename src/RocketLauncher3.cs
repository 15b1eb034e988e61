/*
 * Defines a rocket-launching weapon. Initialize sets its stats and registers its sounds before
 * calling Weapon's setup. Update adds one bonus projectile at veterancy level 3. SpawnProjectile
 * builds each Rocket, aims it at the target with a random scatter, gives it a first waypoint out
 * and up from the mount, and adds it to the game's active projectiles. Draw is empty, so the
 * launcher itself is not drawn.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace EmpyreanFrontier
{
    public class RocketLauncher3 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\U\\URocketLauncher1");
            size = 4.25f;
            modelRadius = 4000.0f;
            selectionSize = 0.5f;

            

            baseWeaponVolume = 1.0f;
            // Six projectiles, plus bonusNumProjectiles once Update sees veterancy level 3.
            numProjectiles = 6;

            baseDamage = 250.0f;
            range = 250000;
            chargeTime = 0;
            reloadTime = 0.25f;
            resetTime = 2;
            // A cone above 360 degrees covers every direction.
            firingCone = 370.0f;

            soundImportance = 1;
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            game1.soundController.AddSound("Sounds\\SE\\heavyGatlingLaser");

            firingSoundType = "Sounds\\SE\\rocket1";
            soundPriority = 0;
            

            typeOfObject = "rocketLauncher3";

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (veterancyLevel3)
            {
                // Set on every frame while level 3 holds, and never cleared here.
                bonusNumProjectiles = 1;
            }

            base.Update(gameTime);
        }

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
            Rocket newRocket = new Rocket();
            newRocket.owner = owner;
            newRocket.damage = damage;
            // Veterancy comes from the ship that carries the weapon, not from the weapon itself.
            newRocket.veterancyLevel1 = ownerObject.veterancyLevel1;
            newRocket.veterancyLevel2 = ownerObject.veterancyLevel2;
            newRocket.veterancyLevel3 = ownerObject.veterancyLevel3;

            // Initialize runs first. currentSystem and the targeting fields below are assigned
            // afterwards.
            newRocket.Initialize(game, game.Content, goGraphics, worldPosition, projectileDirection, id);
            newRocket.currentSystem = currentSystem;


            // Reset on every spawn, so (1 - accuracy) is always 0.0005.
            accuracy = 0.9995f;

            Vector3 randomTargetOffset = new Vector3(0, 0, 0);
            // A new Random is seeded from the game on each spawn.
            rand = new Random(game.RandomSeed());
            // rand.Next(0, 10) - 5 gives -5 to 4. At a distance of 100000 each step is 50, so X
            // and Z scatter from -250 to 200, and Y (scaled by 0.75) from -187.5 to 150.
            randomTargetOffset.X = Vector3.Distance(weaponTarget.position, position) * (1.0f - accuracy) * (float)(rand.Next(0, 10) - 5);

            randomTargetOffset.Y = Vector3.Distance(weaponTarget.position, position) * (1.0f - accuracy) * 0.75f * (float)(rand.Next(0, 10) - 5);

            randomTargetOffset.Z = Vector3.Distance(weaponTarget.position, position) * (1.0f - accuracy) * (float)(rand.Next(0, 10) - 5);

            newRocket.size *= 1;
            newRocket.displaySize *= 1;
            newRocket.targetObjects.Add(weaponTarget.id);
            newRocket.destination = targetLocation + randomTargetOffset;
            newRocket.ownerObject = this;
            newRocket.speed = 30;
            // Lifespan is range divided by speed × 1000. With these values that is 250000 over
            // 30000.
            newRocket.lifespan = (this.range / (newRocket.speed * 1000)) * 1;
            

            // Called after destination is set, so the direction uses the scattered target point.
            newRocket.SetMovementDirection();
            MoveOrder newMoveOrder = new MoveOrder();
            Vector3 firingDirection = new Vector3(0,0,0);
            // The direction runs from the ship's centre to the weapon mount, normalized and then
            // scaled to a length of 2500.
            firingDirection = worldPosition - ownerObject.position;
            firingDirection.Normalize();
            firingDirection *= 2500;
            int randomRange = 500;
            Vector3 rocketOffset = new Vector3(rand.Next(-randomRange, randomRange), rand.Next(-randomRange, randomRange), rand.Next(-randomRange, randomRange));
            newMoveOrder.isFormationOrder = true;
            // The first waypoint is 12500 units out along the mount direction, plus a random
            // offset of -500 to 499 per axis. Its Y is then raised by 3 × 2500 = 7500.
            newMoveOrder.destination = worldPosition + firingDirection * 5 + rocketOffset;
            newMoveOrder.destination.Y += firingDirection.Length() * 3;
            newRocket.moveOrders.Add(newMoveOrder);

            // Buffs are applied before the rocket joins the active projectile list.
            AddBuffsToProjectile(newRocket);

            game.ActiveProjectiles.Add((Projectile)newRocket);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
