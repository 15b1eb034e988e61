/*
 * Defines a cruiser booster part as a Weapon. Initialize loads its hull and glass models, sets
 * size, damage and timing fields and registers a sound, then hands off to the base Weapon. Update,
 * CheckTarget, FireWeapon and Draw simply defer to the base. Its own behaviour is in
 * SpawnProjectile, which builds an enlarged LaserBolt1, aims it at the target location with a
 * random offset that grows with distance, applies buffs and adds it to the game's active
 * projectiles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class Cruiser1Booster : Weapon
    {
        #region INITIALIZATION

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            canRotate = false;
            objectModel = content.Load<Model>("M\\Ships\\empireCruiser1Booster");
            glassModel = content.Load<Model>("M\\Ships\\empireCruiser1BoosterGlass");


            size = 12.5f;
            modelRadius = 4000;
            selectionSize = 0.5f;

            typeOfObject = "boosters";

            baseDamage = 100;
            range = 0;
            chargeTime = 0;
            reloadTime = 0;
            resetTime = 0.333f;

            firingCone = 15f;

            game1.soundController.AddSound(@"Sounds\SE\gatling1");
            game1.soundController.AddSound(@"Sounds\SE\gatling1");

            // The base call comes last, so it runs with the model, size, damage and timing values
            // above already assigned.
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
            laserBolt.Initialize(game, goContent, goGraphics, worldPosition, projectileDirection, id);
            // Damage is assigned again after Initialize, so the bolt leaves with this weapon's
            // damage whatever Initialize set.
            laserBolt.damage = damage;
            laserBolt.currentSystem = currentSystem;

            accuracy = 0.997f;
            Vector3 inaccuracyVector = Vector3.Zero;
            // A fresh generator is seeded from the game for each shot. weaponTarget must be
            // non-null here or the distance calls below throw.
            rand = new Random(game.RandomSeed());
            // Each axis offset is distance times 0.003 times a step from -5 to 4, since Next(0,
            // 10) yields 0 to 9. At 10000 units X lands between -150 and 120, and Y is further
            // scaled by 0.75.
            inaccuracyVector.X = Vector3.Distance(weaponTarget.position, this.position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            inaccuracyVector.Y = Vector3.Distance(weaponTarget.position, this.position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            inaccuracyVector.Z = Vector3.Distance(weaponTarget.position, this.position) * (1 - accuracy) * (rand.Next(0, 10) - 5);

            // Scaling after Initialize multiplies whatever size and display size the bolt was
            // given there.
            laserBolt.size *= 3;
            laserBolt.displaySize *= 3;

            laserBolt.destination = targetLocation + inaccuracyVector;
            laserBolt.speed = 100;
            laserBolt.lifespan = range / (laserBolt.speed * 1000);
            laserBolt.SetMovementDirection();
            AddBuffsToProjectile(laserBolt);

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
