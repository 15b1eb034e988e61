/*
 * Sets up a rapid-fire turret weapon and defines how each shot is made. Initialize fills in the
 * weapon's stats and registers its firing sound, then passes control to the base weapon. The base
 * class drives the firing cycle and calls SpawnProjectile for each shot. SpawnProjectile builds
 * one laser bolt and aims it at the current target with random scatter. It adds the bolt to the
 * game's active projectile list and, when the player can see it and particle effects are enabled,
 * adds a short muzzle flash.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input.Touch;

namespace EmpyreanFrontier
{
    public class LaserBurstCannon2 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // All stats are assigned before base.Initialize is called at the end, so the base
            // setup already sees them; with chargeTime at zero and reloadTime 0.0125, this turret
            // fires at a very high rate.
            numProjectiles = 1;
            baseDamage = 250;
            range = 125000;
            chargeTime = 0.000f;
            reloadTime = 0.0125f;
            resetTime = 1.000f;
            baseWeaponVolume = 0.5f;
            firingCone = 360f;
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            firingSoundType = "Sounds\\SE\\gatling1";
            soundPriority = 0;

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
            LaserBolt1 projectile1 = new LaserBolt1();
            projectile1.owner = owner;
            // Damage is assigned here and again after Initialize, so the bolt always ends up with
            // the weapon's damage even if its own Initialize writes the field.
            projectile1.damage = damage;
            projectile1.multiplierVSFighters = game.defaultVSFightersMultiplier;
            projectile1.Initialize(game, goContent, goGraphics, worldPosition, projectileDirection, id);
            projectile1.damage = damage;
            projectile1.size *= 1f;
            projectile1.displaySize *= 3f;
            // Each pass overwrites modelRadius, so the value kept comes from the last mesh: its
            // bounding radius times 100 times the bolt's size.
            for (int n = 0; n < projectile1.getObjectModel().Meshes.Count; n++)
            {
                projectile1.modelRadius = projectile1.getObjectModel().Meshes[n].BoundingSphere.Radius * 100 * projectile1.size;
            }
            projectile1.currentSystem = currentSystem;
            accuracy = 0.9775f;
            Vector3 randomError = Vector3.Zero;
            // Reseeded from the game's seed source on every shot; the scatter below draws three
            // values from it.
            rand = new Random(game.RandomSeed());
            // Scatter grows with distance to the target: (1 - 0.9775) = 0.0225, and Next(0, 10) -
            // 5 gives a whole step from -5 to 4. At 10000 units each step is 225, so X and Z shift
            // by -1125 to 900, and Y by three quarters of that.
            randomError.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            randomError.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            randomError.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            projectile1.destination = targetLocation;
            projectile1.destination += randomError;
            projectile1.speed = 100f;
            // Lifespan is set so the bolt expires at about the weapon's range: 125000 / (100 *
            // 1000) = 1.25.
            projectile1.lifespan = (range / (projectile1.speed * 1000));
            projectile1.SetMovementDirection();
            AddBuffsToProjectile(projectile1);
            game.ActiveProjectiles.Add(projectile1);
            if (visibleToPlayer)
            {
                bool hasEffects = true;
                // A particle quality of 0 turns off the muzzle flash; the bolt itself is still
                // fired.
                if (game.gameSettings.particleQuality == 0)
                {
                    hasEffects = false;
                }
                if (hasEffects)
                {
                    // Adds the weapon's and the owner's yaw, pitch and roll, so the flash offset
                    // of -5000 on X is rotated to match the barrel's current facing.
                    Matrix cannonPosition = Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y,
                        weapondDirectionRadians.X + ownerObject.directionRadians.X, weapondDirectionRadians.Z + ownerObject.directionRadians.Z);
                    SpriteEffectExplosion5 newEffect = new SpriteEffectExplosion5();
                    // The lines after this reach the new effect as the last list element, so
                    // nothing may be added to ActiveSpriteEffects between the Add and these
                    // assignments.
                    game.ActiveSpriteEffects.Add(newEffect);
                    (game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1]).damage = projectile1.damage;
                    (game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1]).isUpgraded = projectile1.isUpgraded;
                    (game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1]).Initialize(game, game.Content, game.GraphicsDevice, projectile1.position + (Vector3.Transform(new Vector3(-5000, 0, 0), cannonPosition)), new Vector3(0, 0, 0), 0);
                    (game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1]).currentSystem = projectile1.currentSystem;
                    (game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1]).explode = true;
                    (game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1]).counter = 0;
                    (game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1]).explodeRate *= 20f;
                    (game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1]).lifespan /= 6f;
                    (game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1]).baseAlpha = 0.2f;
                    (game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1]).color = projectile1.hitColor + new Vector3(100f, 100f, 100f);
                }
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
