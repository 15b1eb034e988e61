/*
 * Configures a radar dish part that covers the full circle. When the base weapon fires, it spawns
 * a tripled laser bolt aimed at the target's location with a small random spread.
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
    public class CruiserURadarDish : Weapon
    {
        public override void Initialize
            (Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>(@"M\Ships\unionCruiser1RadarDish");
            size = 12.5f;
            modelRadius = 4000f;
            selectionSize = 0.5f;
            typeOfObject = "scannerDishU";
            objectTextureString = "u1";

            baseDamage = 100;
            range = 0f;

            chargeTime = 0f;
            reloadTime = 0f;
            resetTime = 0.333f;
            // A firingCone of 360 covers the whole circle around the mount.
            firingCone = 360f;

            game1.soundController.AddSound(@"Sounds\SE\gatling1");
            game1.soundController.AddSound(@"Sounds\SE\gatling1");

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
            // The bolt gets owner and damage first, then Initialize gives it the weapon's
            // worldPosition and projectileDirection. damage is assigned again afterward, so the
            // weapon's value is the one left on the bolt.
            LaserBolt1 projectile = new LaserBolt1();
            projectile.owner = owner;
            projectile.damage = damage;

            projectile.Initialize(game, goContent, goGraphics, worldPosition, projectileDirection, id);
            projectile.damage = damage;

            projectile.currentSystem = currentSystem;

            accuracy = 0.997f;
            Vector3 newDestination = Vector3.Zero;
            // Each axis offset is distance × (1 − 0.997) × k, where k = rand.Next(0, 10) − 5 runs
            // from −5 to 4. At a distance of 10000, X and Z fall between −150 and 120, and Y
            // (scaled by 0.75) falls between −112.5 and 90.
            rand = new Random(game.RandomSeed());
            newDestination.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            newDestination.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (0.75f) * (rand.Next(0, 10) - 5);
            newDestination.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);

            projectile.size *= 3f;
            projectile.displaySize *= 3f;

            // The offset is added to targetLocation, not to the target's position.
            // SetMovementDirection is called only after destination and speed are set.
            projectile.destination = targetLocation + newDestination;
            projectile.speed = 100f;
            // lifespan is range divided by speed × 1000, so a longer range or a slower bolt gives
            // a longer life.
            projectile.lifespan = range / (projectile.speed * 1000f);
            projectile.SetMovementDirection();
            AddBuffsToProjectile(projectile);
            // Buffs are applied before the bolt joins game.ActiveProjectiles.
            game.ActiveProjectiles.Add(projectile);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
