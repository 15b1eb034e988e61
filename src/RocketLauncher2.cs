/*
 * Builds rocket projectiles for a weapon. Initialize sets the weapon's stats, sounds and model
 * before the base Weapon setup, and Update turns on one bonus projectile at veterancy level 3.
 * SpawnProjectile creates a Rocket carrying the owner's damage and veterancy, aims it at the
 * target with distance-scaled scatter, gives it a raised first waypoint out from the mount,
 * applies buffs and adds it to game.ActiveProjectiles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class RocketLauncher2 : Weapon
    {


        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            hasModel = true;

            objectModel = content.Load<Model>("M\\B\\U\\URocketLauncher1");


            size = 4.25f;
            modelRadius = 4000f;
            selectionSize = 0.5f;
            numProjectiles = 1;

            baseDamage = 1250;
            range = 251000;
            typeOfObject = "rocketLauncher2";
            chargeTime = 0;
            reloadTime = 0;
            resetTime = 3.000f;

            firingCone = 360;
            
            
            game1.soundController.AddSound("Sounds\\SE\\charging2");
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            firingSoundType = "Sounds\\SE\\rocket1";
            soundPriority = 0;
            
            // Runs after every field above is assigned, so the base setup starts with these values
            // already in place.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

        }


        public override void Update(AdjustedGameTime gameTime)
        {

            // Set before base.Update so the bonus is in place for the base update in the same
            // frame; this method never turns it off again.
            if (veterancyLevel3)
            {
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

            Rocket projMissile = new Rocket();
            projMissile.owner = owner;
            projMissile.damage = damage;
            // Copied from the carrying ship before Initialize, so the rocket already has them
            // during its own setup.
            projMissile.veterancyLevel1 = ownerObject.veterancyLevel1;
            projMissile.veterancyLevel2 = ownerObject.veterancyLevel2;
            projMissile.veterancyLevel3 = ownerObject.veterancyLevel3;
            projMissile.Initialize(game, game.Content, goGraphics, worldPosition, projectileDirection, id);
            projMissile.currentSystem = currentSystem;

            accuracy = 0.9995f;
            Vector3 bulletentropy = Vector3.Zero;
            rand = new System.Random(game.RandomSeed());
            // Per-axis scatter is target distance times 0.0005 times a factor from -5 to 4. At
            // 100000 units that gives -250 to 200 on X and Z, and -187.5 to 150 on Y after the
            // 0.75 factor.
            bulletentropy.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            bulletentropy.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            bulletentropy.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            projMissile.size *= 1f;
            projMissile.displaySize *= 1f;
            projMissile.targetObjects.Add(weaponTarget.id);
            projMissile.destination = targetLocation + bulletentropy;
            // On the rocket, ownerObject is this weapon, whereas the weapon's own ownerObject is
            // the ship that carries it.
            projMissile.ownerObject = this;
            projMissile.speed = 30;
            // This is 251000 / 30000, which is 8 if both fields are integers and about 8.37
            // otherwise.
            projMissile.lifespan = range / (projMissile.speed * 1000) * 1;
            projMissile.SetMovementDirection();

            MoveOrder newOrder = new MoveOrder();
            Vector3 aimDirection = Vector3.Zero;
            aimDirection = worldPosition - ownerObject.position;
            aimDirection.Normalize();
            aimDirection *= 500 * 5;
            int randomFactor = 500;
            Vector3 randomOffset = new Vector3(rand.Next(-randomFactor, randomFactor),rand.Next(-randomFactor, randomFactor),rand.Next(-randomFactor, randomFactor));
            newOrder.isFormationOrder = true;
            // aimDirection runs from the ship's position to the mount and is scaled to 2500. The
            // waypoint therefore lies 12500 units out, plus up to 500 random units per axis, and
            // is then raised a further 10000 on Y (2500 times 4).
            newOrder.destination = worldPosition + aimDirection * (1 * 5) + randomOffset;
            newOrder.destination.Y += aimDirection.Length() * 2 * 2;
            projMissile.moveOrders.Add(newOrder);

            AddBuffsToProjectile(projMissile);

            game.ActiveProjectiles.Add(projMissile);

        }


        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }


        
    }
}
