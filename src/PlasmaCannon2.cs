/*
 * Defines a two-shot plasma weapon whose projectiles and muzzle flash change at veterancy level 3.
 * Initialize sets stats and sounds before calling Weapon.Initialize. Update adds a bonus
 * projectile at level 3. The base firing cycle calls SpawnProjectile. That method builds a laser
 * bolt aimed near targetLocation with random spread, registers it in the game's active projectile
 * list and, when visible and particles are enabled, adds a short flash effect behind the shot.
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
    public class PlasmaCannon2 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            baseDamage = 10f;
            range = 51000f;
            // Two projectiles per volley; Update can add a third at veterancy level 3.
            numProjectiles = 2;
            chargeTime = 0.5f;
            reloadTime = 0.5f;
            resetTime = 5f;
            firingCone = 360;

            game1.soundController.AddSound("Sounds\\SE\\charging2");
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            firingSoundType = "Sounds\\SE\\heavyGun";
            soundPriority = 1;

            baseWeaponVolume = 0.5f;
            

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (veterancyLevel3)
            {
                // This only sets the bonus when level 3 is active and never clears it here, so the
                // value stays at 1 from then on.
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
            Projectile projectile;
            // Level 3 switches to a purple bolt; otherwise the bolt is red.
            if (veterancyLevel3)
            {
                projectile = new LaserBolt1Purple();
            }
            else
            {
                projectile = new LaserBolt1Red();
            }
            if (isUpgraded)
            {
                projectile.isUpgraded = true;
            }
            projectile.damage = damage;
            projectile.multiplierVSFighters = game.defaultVSFightersMultiplier;
            projectile.Initialize(game, goContent, goGraphics, worldPosition, new Vector3(0f, 0f, 0f), id);
            // Each pass overwrites modelRadius, so the radius comes from the last mesh's bounding
            // sphere, times 100 and the projectile size.
            for (int i = 0; i < projectile.getObjectModel().Meshes.Count; i++)
            {

                projectile.modelRadius = projectile.getObjectModel().Meshes[i].BoundingSphere.Radius * 100f * projectile.size;
            }


            projectile.damage = damage;
            // Red is fixed at 255. Green and blue are 0.1 plus (Next(0, 100) - 50) / 1000, which
            // ranges from 0.05 to about 0.149. This runs before rand is reseeded below, so it uses
            // the generator left from the previous shot.
            projectile.hitColor = new Vector3(255, .1f + (rand.Next(0, 100) - 50)/1000f, .1f + (rand.Next(0, 100) - 50)/1000f);
            if (veterancyLevel3)
            {
                projectile.hitColor = new Vector3(128, 0, 255);
            }
            projectile.currentSystem = currentSystem;
            accuracy = .99f;
            Vector3 offset = Vector3.Zero;
            rand = new Random(game.RandomSeed());
            // Spread scales with distance to the target unit: (1 - 0.99) is 0.01. At 50000 units
            // each step is 500, so with steps from -5 to 4, X ranges from -2500 to 2000. Y is
            // scaled by 0.75, and the offset is added to targetLocation.
            offset.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            offset.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (0.75f) * (rand.Next(0, 10) - 5);
            offset.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            projectile.destination = targetLocation + offset;
            projectile.speed = 75f;
            // 51000 / (75 * 1000) gives a lifespan of 0.68.
            projectile.lifespan = range / (projectile.speed * 1000);
            projectile.SetMovementDirection();
            projectile.owner = owner;
            AddBuffsToProjectile(projectile);
            game.ActiveProjectiles.Add(projectile);

            if (visibleToPlayer)
            {
                bool createEffect = true;
                // A particle quality of 0 turns off the flash effect; any other value allows it.
                if (game.gameSettings.particleQuality == 0)
                {
                    createEffect = false;
                }

                if (createEffect)
                {
                    // The flash orientation combines the weapon's own angles with the owner's
                    // heading, so the -5000 X offset is placed along the combined facing.
                    Matrix rotationMatrix = Matrix.CreateFromYawPitchRoll(
                        weapondDirectionRadians.Y + ownerObject.directionRadians.Y,
                        weapondDirectionRadians.X + ownerObject.directionRadians.X,
                        weapondDirectionRadians.Z + ownerObject.directionRadians.Z);
                    SpriteEffectExplosion5 effect = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(effect);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position + Vector3.Transform(new Vector3(-5000f, 0, 0), rotationMatrix), new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                    // The rate is multiplied by 20 and the lifespan divided by 6, giving a brief,
                    // fast burst at 0.2 alpha. Its color is the hit color plus 100 on each
                    // channel.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor + new Vector3(100, 100, 100);
                }
            }

        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
            

        }
    }
}
