/*
 * Configures a gatling laser mount whose fire interval, bolt type and hit color depend on
 * veterancyLevel3. Update sets resetTime on every frame before base.Update runs. When the base
 * weapon fires, SpawnProjectile builds a bolt at a muzzle offset toward the target, adds random
 * spread, and sets its size, radius, speed and lifespan before registering it. If the weapon is
 * visible and particles are enabled, it also adds a short sprite flash near the bolt. The Draw and
 * DrawGlass overrides are empty.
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
    public class GatlingLaser3 : Weapon
    {
        public override void Initialize
            (Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>(@"M\W\frigateGatlingLaser");
            size = 2.25f;
            modelRadius = 4000f;
            selectionSize = 0.5f;
            typeOfObject = "gatlingLaser3";
            baseDamage = 100f;
            range = 130000f;

            chargeTime = 0f;
            reloadTime = 0f;
            resetTime = 0.4f;
            firingCone = 360f;

            // The gatling2 sound is registered, and firingSoundType names the same sound, with
            // soundShotCount 3 and soundPriority 0, for the base class to use.
            game1.soundController.AddSound(@"Sounds\SE\gatling2");

            soundShotCount = 3;
            firingSoundType = @"Sounds\SE\gatling2";
            soundPriority = 0;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // baseWeaponVolume is assigned after base.Initialize, so any value the base setup
            // gives it is replaced.
            baseWeaponVolume = 0.25f;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // resetTime is set on every update before base.Update runs. At veterancyLevel3 it
            // drops from 0.4 to 0.133333, a third of the normal interval.
            if(veterancyLevel3)
            {
                resetTime = 0.133333f;
            }
            else
            {
                resetTime = 0.4f;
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
            Projectile projectile;

            // veterancyLevel3 picks the blue bolt here and, further down, a fixed blue hit color.
            if (veterancyLevel3)
            {
                projectile = new LaserBolt1Blue();
            }
            else
            {
                projectile = new LaserBolt1();
            }
            projectile.owner = owner;
            projectile.damage = damage;
            projectile.multiplierVSFrigates = game.defaultVSFrigatesMultiplier;

            Vector3 relativeScalePosition = new Vector3(0f, 0f, 0f);
            // The muzzle offset uses only the horizontal direction to the target. It is scaled to
            // 986 × size (2218.5 at size 2.25) and then given a Y of −133 × size (−299.25), so the
            // bolt starts ahead of and below worldPosition.
            relativeScalePosition = weaponTarget.position - position;
            relativeScalePosition.Y = 0f;
            relativeScalePosition.Normalize();
            relativeScalePosition *= 986f * size;
            relativeScalePosition.Y = -133f * size;

            projectile.Initialize(game, goContent, goGraphics, worldPosition + relativeScalePosition, projectileDirection, id);
            projectile.damage = damage;

            // The default hit color is 255 green, with red and blue each 0.1 + (rand.Next(0, 100)
            // − 50) / 1000, which gives 0.05 to 0.149. This uses the rand the weapon already
            // holds, before rand is reseeded below.
            projectile.hitColor = new Vector3(0.1f + (rand.Next(0, 100) - 50) / 1000f, 255, 0.1f + (rand.Next(0, 100) - 50) / 1000f);
            if (veterancyLevel3)
            {
                projectile.hitColor = new Vector3(64f, 128f, 255f);
            }

            projectile.currentSystem = currentSystem;

            accuracy = 0.997f;
            Vector3 newDestination = Vector3.Zero;
            // Each axis offset is distance × 0.003 × (−5 to 4), with Y further scaled by 0.75.
            rand = new Random(game.RandomSeed());
            newDestination.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            newDestination.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (0.75f) * (rand.Next(0, 10) - 5);
            newDestination.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);

            projectile.size *= 3f;
            projectile.displaySize *= 4f;
            // Each pass of the loop overwrites modelRadius, so it ends as the last mesh's bounding
            // radius × 100 × the tripled projectile size.
            for (int i = 0; i < projectile.getObjectModel().Meshes.Count; i++)
            {
                projectile.modelRadius = (projectile.getObjectModel().Meshes[i].BoundingSphere.Radius * 100f) * projectile.size;
            }

            projectile.destination = targetLocation + newDestination;
            projectile.speed = 80f;
            // lifespan = range / (speed × 1000), which here is 130000 / 80000 = 1.625.
            projectile.lifespan = range / (projectile.speed * 1000f);
            projectile.SetMovementDirection();
            AddBuffsToProjectile(projectile);
            game.ActiveProjectiles.Add(projectile);

            if (visibleToPlayer)
            {
                bool addParticles = true;
                // No flash is added when the weapon isn't visibleToPlayer or when particleQuality
                // is 0.
                if (game.gameSettings.particleQuality == 0)
                {
                    addParticles = false;
                }
                if (addParticles)
                {
                    // The flash is placed 5000 units along local −X from the bolt, rotated by the
                    // sum of the weapon's and the owner's yaw, pitch and roll.
                    Matrix rotationMatrix = Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y, weapondDirectionRadians.X + ownerObject.directionRadians.X, weapondDirectionRadians.Z + ownerObject.directionRadians.Z);
                    SpriteEffectExplosion5 effectExplosion = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(effectExplosion);
                    // damage and isUpgraded are copied before Initialize. explodeRate and lifespan
                    // are scaled after it, so they multiply whatever values Initialize sets.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position + Vector3.Transform(new Vector3(-5000f, 0f, 0f), rotationMatrix), new Vector3(0f, 0f, 0f), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                    // The flash color is the hit color with 100 added to each channel.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor + new Vector3(100f, 100f, 100f);
                }
            }
        }

        public override void DrawGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
