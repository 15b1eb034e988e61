/*
 * Sets up a non-rotating Weapon that, on each SpawnProjectile call, creates a tripled-size
 * LaserBolt1 aimed at targetLocation with a small random spread scaled by the distance to
 * weaponTarget, then adds it to game.ActiveProjectiles. The other overrides pass straight through
 * to Weapon.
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
    public class CruiserU2RadarBase : Weapon
    {
        public override void Initialize(
            Game1           game1, 
            ContentManager  content,
            GraphicsDevice  graphicsDevice, 
            Vector3         initPosition,
            Vector3         initRotation,
            int             objectID
        )
        {
            hasModel = true;
            objectModel         = content.Load<Model>("M\\Ships\\unionCruiser2RadarBase");
            size                = 12.5f;
            modelRadius         = 4000;
            selectionSize       = 0.5f;

            typeOfObject = "scannerU2";

            canRotate = false;
            
            baseDamage = 100;
            range = 0;
            chargeTime = 0;
            reloadTime = 0;
            resetTime = 0.333f;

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
            LaserBolt1 proj     = new LaserBolt1();
            proj.owner          = owner;
            // Damage is assigned before and again after Initialize, so the projectile ends with
            // this weapon's damage whatever Initialize sets.
            proj.damage         = damage;
            proj.Initialize(game, goContent, goGraphics, worldPosition, projectileDirection, id);
            proj.damage         = damage;
            proj.currentSystem = currentSystem;

            // Spread per axis is distance × (1 − accuracy) × (rand.Next(0, 10) − 5); Next returns
            // 0 to 9, so the factor runs from −5 to 4. At distance 100000 this gives −1500 up to
            // 1200 on X and Z, and Y is further scaled by 0.75 to −1125 up to 900. A new Random
            // seeded from game.RandomSeed is made for each shot.
            accuracy = 0.997f;
            Vector3 shootResult = Vector3.Zero;
            rand = new Random(game.RandomSeed());
            shootResult.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * ((rand.Next(0, 10)) - 5);
            shootResult.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * ((rand.Next(0, 10)) - 5);
            shootResult.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * ((rand.Next(0, 10)) - 5);

            proj.size       *= 3;
            proj.displaySize *= 3;

            proj.destination = targetLocation + shootResult;
            proj.speed      = 100;
            // If range stays at the 0 set in Initialize, this works out to 0 / (100 × 1000) = 0.
            proj.lifespan = range / (proj.speed * 1000); //how many seconds this projectile will live

            proj.SetMovementDirection();

            AddBuffsToProjectile(proj);

            // Buffs are applied before the projectile joins game.ActiveProjectiles, so it enters
            // the list fully configured.
            game.ActiveProjectiles.Add(proj);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
