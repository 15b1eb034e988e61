/*
 * A wave cannon turret that charges for half a second with a charging sound, then on each shot
 * lays down three groups of WavePulse1 particles toward its target. Two groups of 40 are
 * stationary, non-collidable particles spaced along the line from a point 12500 units ahead of the
 * turret toward the target, fading from nearly opaque near the turret to faint far out. A final
 * group of 10 starts at that point and moves toward the target at speed 90, each with an explosion
 * effect when visible. Every particle gets owner, damage, system and buffs before joining
 * game.ActiveProjectiles.
 */
#region using

using System;
using System.Timers;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

#endregion

namespace EmpyreanFrontier
{
    public class TDWaveCannon1 : Weapon
    {
        #region Initialization

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;

            objectModel = content.Load<Model>("M\\B\\E\\EWaveTurret");
            glassModel = content.Load<Model>("M\\B\\E\\EWaveTurretGlass");

            size = 12.5f;
            modelRadius = 4000f;

            selectionSize = 0.5f;

            typeOfObject = "waveCannon";

            numProjectiles = 1;
            baseDamage = 40.0f;
            range = 150000.0f;
            minimumRange = 50000.0f;

            chargeTime = 0.5f;
            reloadTime = 0.0f;
            resetTime = 3.5f;
            baseWeaponVolume = 2f;

            firingCone = 360.0f;

            soundImportance = 1;

            game1.soundController.AddSound("Sounds\\SE\\waveCannonCharging1");
            hasChargingSound = true;
            game1.soundController.AddSound("Sounds\\SE\\waveCannonFiring1");
            
            chargingSoundType = "Sounds\\SE\\waveCannonCharging1";
            firingSoundType = "Sounds\\SE\\waveCannonFiring1";

            soundPriority = 0;

            // All settings are assigned before base.Initialize so they are in place when the
            // Weapon setup runs.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        #endregion

        #region Update

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        #endregion

        #region Utility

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
            // Kept as a float so i / numParticles below is real division; with an int, every such
            // term would be 0.
            float numParticles = 40;

            for (int i = 0; i < numParticles; i++)
            {
                WavePulse1 projectile1 = new WavePulse1();
                projectile1.owner = owner;
                projectile1.damage = damage;

                Vector3 particleDisplacement = new Vector3(0,0,0);
                // Horizontal direction to the target: Y is zeroed before Normalize, then the
                // vector is scaled to 12500 units.
                particleDisplacement = weaponTarget.position - position;
                particleDisplacement.Y = 0;
                particleDisplacement.Normalize();
                particleDisplacement *= 12500;
                particleDisplacement.Y = 0.0f;

                Vector3 playerUnitFireDirection = new Vector3(0, 0, 0);
                playerUnitFireDirection = weaponTarget.position - (worldPosition + particleDisplacement);
                playerUnitFireDirection.Normalize();
                // Distance from the offset point is range × 1.6 × (1 − 1/40 − i/40). With range
                // 150000, i = 0 sits 234000 out, each step is 6000 nearer, and i = 39 sits at the
                // offset point.
                playerUnitFireDirection *= (range * 1.6f) * (1.0f - (1.0f/numParticles) - (i / numParticles));

                // Alpha runs from 0.05 at i = 0 to about 0.94 at i = 39, so particles closer to
                // the turret are more opaque.
                projectile1.objectAlpla = ((i / (numParticles * 1.1f)) + 0.05f);
                projectile1.Initialize(game, goContent, goGraphics, worldPosition + particleDisplacement + playerUnitFireDirection, projectileDirection, id);
                // damage is assigned both before and after Initialize, so the weapon's damage is
                // the value kept.
                projectile1.damage = damage;
                projectile1.currentSystem = currentSystem;

                accuracy = 0.9995f;

                Vector3 accuracyDisplacement = Vector3.Zero;

                rand = new Random(game.RandomSeed());

                // Spread per axis is distance × 0.0005 × (rand.Next(0, 10) − 5). At 100000 units,
                // X and Z span −250 to 200, and Y, scaled by 0.25 × 0.75, spans −46.875 to 37.5.
                accuracyDisplacement.X = (Vector3.Distance(weaponTarget.position, position)) * (1.0f - accuracy) * ((rand.Next(0, 10) - 5));
                accuracyDisplacement.Y = (Vector3.Distance(weaponTarget.position, position)) * 0.25f * (1.0f - accuracy) * 0.75f * ((rand.Next(0, 10) - 5));
                accuracyDisplacement.Z = (Vector3.Distance(weaponTarget.position, position)) * (1.0f - accuracy) * ((rand.Next(0, 10) - 5));

                projectile1.size *= (10.0f);
                projectile1.displaySize *= (4.0f);

                // Each pass overwrites modelRadius, so the last mesh's bounding radius sets it;
                // for example, radius 2 with size 10 gives 2000.
                for (int j = 0; j < projectile1.getObjectModel().Meshes.Count; j++)
                {
                    projectile1.modelRadius = (projectile1.getObjectModel().Meshes[j].BoundingSphere.Radius) * 100.0f * projectile1.size;
                }

                projectile1.destination = targetLocation + accuracyDisplacement;

                // Zero speed and no collision make these particles a fixed visual line; lifespan
                // is 150000 / 100000 = 1.5.
                projectile1.collidable = false;
                projectile1.speed = 0f;

                projectile1.lifespan = (range/100000.0f);

                projectile1.SetMovementDirection();
                AddBuffsToProjectile(projectile1);
                game.ActiveProjectiles.Add(projectile1);

            }

            //second pulse

            numParticles = 40;

            // Same layout as the first group, with smaller particles (1.5× instead of 10× and 4×)
            // and alpha from 0.1 to about 0.91.
            for (int i = 0; i < numParticles; i++)
            {
                WavePulse1 projectile2 = new WavePulse1();
                projectile2.owner = owner;
                projectile2.damage = damage;

                Vector3 particleDisplacement = new Vector3(0, 0, 0);
                particleDisplacement = weaponTarget.position - position;
                particleDisplacement.Y = 0;
                particleDisplacement.Normalize();
                particleDisplacement *= 12500;
                particleDisplacement.Y = 0.0f;

                Vector3 playerUnitFireDirection = new Vector3(0, 0, 0);
                playerUnitFireDirection = weaponTarget.position - (worldPosition + particleDisplacement);
                playerUnitFireDirection.Normalize();
                playerUnitFireDirection *= (range * 1.6f) * (1.0f - (1.0f / numParticles) - (i / numParticles));

                projectile2.objectAlpla = ((i / (numParticles * 1.2f)) + 0.1f);
                projectile2.Initialize(game, goContent, goGraphics, worldPosition + particleDisplacement + playerUnitFireDirection, projectileDirection, id);
                projectile2.damage = damage;
                projectile2.currentSystem = currentSystem;

                accuracy = 0.9995f;

                Vector3 accuracyDisplacement = Vector3.Zero;

                rand = new Random(game.RandomSeed());

                accuracyDisplacement.X = (Vector3.Distance(weaponTarget.position, position)) * (1.0f - accuracy) * ((rand.Next(0, 10) - 5));
                accuracyDisplacement.Y = (Vector3.Distance(weaponTarget.position, position)) * 0.25f * (1.0f - accuracy) * 0.75f * ((rand.Next(0, 10) - 5));
                accuracyDisplacement.Z = (Vector3.Distance(weaponTarget.position, position)) * (1.0f - accuracy) * ((rand.Next(0, 10) - 5));

                projectile2.size *= (1.5f);
                projectile2.displaySize *= (1.5f);

                for (int j = 0; j < projectile2.getObjectModel().Meshes.Count; j++)
                {
                    projectile2.modelRadius = (projectile2.getObjectModel().Meshes[j].BoundingSphere.Radius) * 100.0f * projectile2.size;
                }

                projectile2.destination = targetLocation + accuracyDisplacement;

                projectile2.collidable = false;
                projectile2.speed = 0f;

                projectile2.lifespan = (range / 100000.0f);

                projectile2.SetMovementDirection();
                AddBuffsToProjectile(projectile2);
                game.ActiveProjectiles.Add(projectile2);

            }

            //death pulse

            numParticles = 10;

            for (int i = 0; i < numParticles; i++)
            {
                WavePulse1 projectile1 = new WavePulse1();
                projectile1.owner = owner;
                projectile1.damage = damage;

                Vector3 particleDisplacement = new Vector3(0, 0, 0);
                particleDisplacement = weaponTarget.position - position;
                particleDisplacement.Y = 0;
                particleDisplacement.Normalize();
                particleDisplacement *= 12500;
                particleDisplacement.Y = 0.0f;

                projectile1.objectAlpla = ((i/numParticles));
                // Every particle in this group starts at the offset point, with no spread along
                // the line.
                projectile1.Initialize(game, goContent, goGraphics, worldPosition + particleDisplacement, projectileDirection, id);
                projectile1.damage = damage;
                projectile1.currentSystem = currentSystem;

                accuracy = 0.9995f;

                Vector3 accuracyDisplacement = Vector3.Zero;

                rand = new Random(game.RandomSeed());

                accuracyDisplacement.X = (Vector3.Distance(weaponTarget.position, position)) * (1.0f - accuracy) * ((rand.Next(0, 10) - 5));
                accuracyDisplacement.Y = (Vector3.Distance(weaponTarget.position, position)) * 0.25f * (1.0f - accuracy) * 0.75f * ((rand.Next(0, 10) - 5));
                accuracyDisplacement.Z = (Vector3.Distance(weaponTarget.position, position)) * (1.0f - accuracy) * ((rand.Next(0, 10) - 5));

                // Scale grows with i, from 8.0 at i = 0 to 13.4 at i = 9.
                projectile1.size *= (8.0f + (i / numParticles) * 6);
                projectile1.displaySize *= (8.0f + (i / numParticles) * 6);

                for (int j = 0; j < projectile1.getObjectModel().Meshes.Count; j++)
                {
                    projectile1.modelRadius = (projectile1.getObjectModel().Meshes[j].BoundingSphere.Radius) * 100.0f * projectile1.size;
                }

                projectile1.destination = targetLocation + accuracyDisplacement;
                // Unlike the other groups, these move and collidable is not turned off here, so
                // this group travels to the target.
                projectile1.speed = 90f;

                projectile1.lifespan = (range / 100000.0f);

                projectile1.SetMovementDirection();
                // The i-based alpha set before Initialize is replaced here, so all ten particles
                // are fully opaque.
                projectile1.objectAlpla = 1.0f;
                AddBuffsToProjectile(projectile1);
                game.ActiveProjectiles.Add(projectile1);

                //create explosion
                if (visibleToPlayer)
                {
                    // Ten explosions are spawned, one per particle, all at the shared start
                    // position with a random rotation of 0–359 on each axis.
                    SpriteEffectExplosion5 effect = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(effect);
                    // The effect is reached as the last list entry, which relies on nothing else
                    // being added to ActiveSpriteEffects between these lines.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile1.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile1.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile1.position,
                            new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360)), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile1.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true; game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                    // The explosion runs five times faster and, since lifespan is divided by 0.5,
                    // lives twice as long; it is tinted (5.7, 15, 5.7).
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 5;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 0.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(0.7f, 10, 0.7f) + new Vector3(5.0f, 5.0f, 5.0f);
                }

            }

        }

        #endregion

        #region Drawing

        /// <summary>
        /// Empty override: the base Weapon drawing is not called for this turret.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }

        #endregion
    }
}
