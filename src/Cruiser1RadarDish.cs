/*
 * Sets up a cruiser radar dish as a Weapon. Initialize loads one model, tags the object as a
 * scanner dish, sets damage and timing fields and a 360-degree firing cone, then calls the base.
 * Every other override passes straight to the base except SpawnProjectile. It creates a
 * three-times-larger LaserBolt1 aimed at targetLocation plus a random offset that grows with
 * target distance, copies owner, damage and system to it, applies buffs and queues it in the
 * game's active projectiles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class Cruiser1RadarDish : Weapon
    {
        #region INITIALIZATION

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>("M\\Ships\\empireCruiser1RadarDish");

            size = 15;
            modelRadius = 4000;
            selectionSize = 0.5f;

            typeOfObject = "scannerDish";

            baseDamage = 100;
            range = 0;
            chargeTime = 0;
            reloadTime = 0;
            resetTime = 0.333f;

            firingCone = 360f;

            game1.soundController.AddSound(@"Sounds\SE\gatling1");
            game1.soundController.AddSound(@"Sounds\SE\gatling1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        #endregion

        #region UPDATE

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        #endregion

        #region CHECKTARGET | FIREWEAPON | SPAWNPROJECTILE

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
            LaserBolt1 laserBolt = new LaserBolt1();
            laserBolt.owner = owner;
            laserBolt.damage = damage;
            // The bolt starts at this weapon's world position and takes projectileDirection as its
            // initial rotation argument.
            laserBolt.Initialize(game, goContent, goGraphics, worldPosition, projectileDirection, id);
            laserBolt.damage = damage;
            laserBolt.currentSystem = currentSystem;

            accuracy = 0.997f;
            Vector3 inaccuracyVector = Vector3.Zero;
            // Reseeding from game.RandomSeed on each call gives every shot its own generator.
            rand = new Random(game.RandomSeed());
            // With accuracy 0.997 the spread factor is 0.003 per step, and steps run from -5 to 4.
            // A target 5000 units away yields X and Z offsets from -75 to 60 and Y from -56.25 to
            // 45.
            inaccuracyVector.X = Vector3.Distance(weaponTarget.position, this.position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            inaccuracyVector.Y = Vector3.Distance(weaponTarget.position, this.position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            inaccuracyVector.Z = Vector3.Distance(weaponTarget.position, this.position) * (1 - accuracy) * (rand.Next(0, 10) - 5);

            laserBolt.size *= 3;
            laserBolt.displaySize *= 3;

            // The offset is added to targetLocation. weaponTarget.position is only used above to
            // measure distance.
            laserBolt.destination = targetLocation + inaccuracyVector;
            laserBolt.speed = 100;
            laserBolt.lifespan = range / (laserBolt.speed * 1000);
            laserBolt.SetMovementDirection();
            AddBuffsToProjectile(laserBolt);

            // Adding to ActiveProjectiles is the last step, after speed, lifespan, direction and
            // buffs are in place.
            game.ActiveProjectiles.Add(laserBolt);
        }

        #endregion

        #region DRAW

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

        #endregion
    }
}
