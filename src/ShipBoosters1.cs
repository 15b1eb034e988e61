/*
 * Configures a modelless, non-rotating weapon with a 0.333 reset time and a 15 firing cone, and
 * spawns triple-sized LaserBolt1 projectiles toward its target. Initialize sets the stats and
 * sounds before the base Weapon setup. SpawnProjectile builds each bolt, scatters its destination
 * by target distance, applies buffs and queues it in game.ActiveProjectiles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class ShipBoosters1 : Weapon
    {


        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            hasModel = false;

            canRotate = false;

            objectModel = content.Load<Model>("M\\W\\empireBooster1");


            size = 12.5f;
            modelRadius = 4000f;
            selectionSize = 0.5f;

            typeOfObject = "shipBoosters";

            baseDamage = 100;
            range = 0;
            chargeTime = 0;
            reloadTime = 0;
            // Float division, so this is 0.333 rather than an integer 0.
            resetTime = 333f / 1000;

            firingCone = 15;
            
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

        }


        public override void Update(AdjustedGameTime gameTime)
        {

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

            LaserBolt1 projLaser1 = new LaserBolt1();
            projLaser1.owner = owner;
            projLaser1.damage = damage;
            projLaser1.Initialize(game, goContent, goGraphics, worldPosition, projectileDirection, id);
            // Damage is assigned both before and after Initialize, so the bolt keeps the weapon's
            // damage whatever Initialize does with it.
            projLaser1.damage = damage;
            projLaser1.currentSystem = currentSystem;


            accuracy = 0.997f;
            Vector3 bulletentropy = Vector3.Zero;
            rand = new System.Random(game.RandomSeed());
            // With accuracy 0.997 the per-axis scatter is distance times 0.003 times -5 to 4. At
            // 10000 units that is -150 to 120 on X and Z, and -112.5 to 90 on Y.
            bulletentropy.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            bulletentropy.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            bulletentropy.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            projLaser1.size *= 3;
            projLaser1.displaySize *= 3;
            projLaser1.destination = targetLocation + bulletentropy;
            projLaser1.speed = 100;
            // Range is set to 0 in Initialize, so unless it changes, this gives a lifespan of 0 /
            // 100000 = 0.
            projLaser1.lifespan = range / (projLaser1.speed * 1000);
            projLaser1.SetMovementDirection();

            AddBuffsToProjectile(projLaser1);

            game.ActiveProjectiles.Add(projLaser1);

        }


        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

            // Passes drawing to the base Weapon draw even though hasModel is false.
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

    }
}
