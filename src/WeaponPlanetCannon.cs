/*
 * Sets up a long-range cannon that fires enlarged PlasmaBall projectiles with a random spread.
 * Initialize sets damage, range, timing, firing cone and sounds, and only then calls
 * Weapon.Initialize. Update, CheckTarget, FireWeapon and Draw pass straight to Weapon.
 * SpawnProjectile builds a projectile, moves its destination from targetLocation by an offset that
 * grows with the distance to the target, and adds it to game.ActiveProjectiles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class WeaponPlanetCannon : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>("M\\C\\empirePlanetCannonColonyWeapon");

            size = 2.5f;
            modelRadius = 4000;
            selectionSize = 0.5f;

            typeOfObject = "weaponPlanetCannon";

            baseDamage = 4500;

            range = 351000;
            chargeTime = .75f;
            reloadTime = .25f;
            resetTime = 1f;

            firingCone = 100;

            game1.soundController.AddSound("Sounds\\SE\\firing1");
            game1.soundController.AddSound("Sounds\\SE\\heavyGun");
            firingSoundType = "Sounds\\SE\\heavyGun";
            soundPriority = 1;
            baseWeaponVolume = 3;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
           return base.CheckTarget(checkTarget,overrideCurrent);
        }

        public override void FireWeapon()
        {

            base.FireWeapon();
        }

        public override void SpawnProjectile()
        {
           PlasmaBall spawnBall = new PlasmaBall();
       
            spawnBall.owner = owner;
            spawnBall.damage = damage;
            spawnBall.Initialize(game, goContent, goGraphics, worldPosition, projectileDirection, id);
            spawnBall.damage = damage;
            spawnBall.currentSystem = currentSystem;
            // accuracy is set here, before the spread below reads it.
            accuracy = .997f;

            Vector3 erradicator = Vector3.Zero;
            // The generator is seeded again from game.RandomSeed on each shot.
            rand = new Random(game.RandomSeed());
            // rand.Next(0, 10) gives 0 to 9, so each factor runs from -5 to 4. At a distance of
            // 100000 with accuracy 0.997, one step is about 300, so X moves between -1500 and
            // 1200, and Y, scaled by 0.75, between -1125 and 900.
            erradicator.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            erradicator.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (.75f) * (rand.Next(0, 10) - 5);
            erradicator.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);

            spawnBall.size = spawnBall.size*5;
            spawnBall.displaySize = spawnBall.displaySize * 4;
            spawnBall.destination = targetLocation + erradicator;
            spawnBall.speed = 80;
            // With range 351000 and speed 80 this gives a lifespan of 351000 / 80000 = 4.3875.
            spawnBall.lifespan = range / (spawnBall.speed * 1000);
            spawnBall.SetMovementDirection();

            AddBuffsToProjectile(spawnBall);

            game.ActiveProjectiles.Add(spawnBall);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View,
            Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
