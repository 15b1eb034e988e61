/*
 * A frigate shotgun weapon that fires a spread of six laser bolts at its target on each shot. It
 * also adds one muzzle-flash sprite when the shooter is visible and particle effects are on.
 * Initialize sets the stats, models and firing sound, and the inherited Weapon logic decides when
 * SpawnProjectile runs. Bolts go into game.ActiveProjectiles and flashes into
 * game.ActiveSpriteEffects. At veterancy level 3 the bolts switch to the blue variant with a blue
 * hit colour. Draw and DrawGlass are empty overrides, so this class renders nothing itself.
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
    public class ShotgunLaser1 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>("M\\Ships\\frigateShotgunLaser");
            glassModel = content.Load<Model>("M\\Ships\\frigateShotgunLaserGlass");
            modelRadius = 4000;

            selectionSize = 0.5f;
            typeOfObject = "shotgunLaser1";

            
            baseDamage = 100;
            // Also sets bolt lifespan in SpawnProjectile, together with bolt speed.
            range = 130000;
            chargeTime = 0;
            reloadTime = 0;
            resetTime = 2.1000001f;

            firingCone = 360;

            //ADD SOUNDS
            game1.soundController.AddSound("Sounds\\SE\\shotgun1");
            firingSoundType = "Sounds\\SE\\shotgun1";
            soundPriority = 0;


            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            baseWeaponVolume = 0.5f;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (veterancyLevel3)
            {
                resetTime = 1.0500001f;
            }
            else
            {
                resetTime = 2.1000001f;
            }
            resetTime = 2.1000001f;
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

        /// <summary>
        /// Needs weaponTarget to be set, because its position decides both the spawn offset and the
        /// scatter size. The muzzle flash also needs ownerObject.
        /// </summary>
        public override void SpawnProjectile()
        {
            //Firing Algorithm
            //Make a new projectile
            Projectile laserBolt;
            if (veterancyLevel3)
            {
                laserBolt = new LaserBolt1Blue();
            }
            else
            {
                laserBolt = new LaserBolt1();
            }

            // Six bolts per shot, each with its own random scatter, all spawned from the same
            // offset point.
            for (int i = 0; i < 6; i++)
            {
                if (veterancyLevel3)
                {
                    laserBolt = new LaserBolt1Blue();
                }
                else
                {
                    laserBolt = new LaserBolt1();
                }
                laserBolt.owner = owner;

                laserBolt.damage = damage;
                laserBolt.multiplierVSFrigates = game.defaultVSFrigatesMultiplier;
                Vector3 spawnDirection = new Vector3(0, 0, 0);
                // Horizontal direction from the weapon to the target. Y is zeroed so the offset
                // stays in the XZ plane, then normalized and stretched to 204 × size. For example,
                // with size 1 the bolt starts 204 units toward the target.
                spawnDirection = weaponTarget.position - position;
                spawnDirection.Y = 0;
                spawnDirection.Normalize();
                spawnDirection *= 204 * size;

                laserBolt.Initialize(game, goContent, goGraphics, worldPosition + spawnDirection, projectileDirection, id);
                laserBolt.damage = damage;
                // Green is fixed at 255. Red and blue are each 0.1 plus (Next(0,100) - 50) / 1000,
                // which gives -0.05 to 0.049, so they land between 0.05 and 0.149.
                laserBolt.hitColor = new Vector3(0.1f + ((float)rand.Next(0, 100) - 50) / 1000, 255, 0.1f + ((float)rand.Next(0, 100) - 50) / 1000);
                if (veterancyLevel3)
                {
                    laserBolt.hitColor = new Vector3(64, 128, 255);
                }
                laserBolt.currentSystem = currentSystem;


                //WEAPON MISS FACTOR
                accuracy = 0.975f;
                Vector3 accuracyCalc = Vector3.Zero;

                // Reseeded from the game's seed source for each bolt.
                rand = new Random(game.RandomSeed());


                // Each axis is distance × 0.025 × k, where k = Next(0,10) - 5 runs from -5 to 4.
                // At 10000 units one step is 250, so X and Z scatter from -1250 to 1000. Y is a
                // quarter of that, from -312.5 to 250, which keeps the spread mostly flat.
                accuracyCalc.X = Vector3.Distance(weaponTarget.position, position) * (1.0f - accuracy) * ((float)rand.Next(0, 10) - 5);
                accuracyCalc.Y = Vector3.Distance(weaponTarget.position, position) * (1.0f - accuracy) * 0.25f * ((float)rand.Next(0, 10) - 5);
                accuracyCalc.Z = Vector3.Distance(weaponTarget.position, position) * (1.0f - accuracy) * ((float)rand.Next(0, 10) - 5);

                // Shotgun bolts are three times the size and drawn four times larger than a
                // standard bolt.
                laserBolt.size *= 3;
                laserBolt.displaySize *= 4;

                for (int j = 0; j < laserBolt.getObjectModel().Meshes.Count; j++)
                {
                    // Radius is the mesh bounding sphere × 100 × the bolt's size. Each pass
                    // overwrites the value, so the last mesh's radius is the one kept.
                    laserBolt.modelRadius = laserBolt.getObjectModel().Meshes[j].BoundingSphere.Radius * 100 * (laserBolt.size);
                }
                // Aims at targetLocation plus this bolt's scatter, not at the target's current
                // position.
                laserBolt.destination = targetLocation + accuracyCalc;

                laserBolt.speed = 80.0f;

                // With range 130000 and speed 80 this gives 130000 / 80000 = 1.625.
                laserBolt.lifespan = range / (laserBolt.speed * 1000);

                // Runs after destination and speed are set.
                laserBolt.SetMovementDirection();
                AddBuffsToProjectile(laserBolt);
                game.ActiveProjectiles.Add(laserBolt);
            }
            // After the loop, laserBolt holds the sixth bolt, so the single flash takes that
            // bolt's damage, position and colour.
            if (visibleToPlayer)
            {
                bool checkFireEffects = true;
                // Particle quality 0 turns the flash off.
                if (game.gameSettings.particleQuality == 0)
                {
                    checkFireEffects = false;
                }
                if (checkFireEffects)
                {
                    // Adds the weapon's own angles to the owner's angles: yaw from Y, pitch from
                    // X, roll from Z.
                    Matrix tempRotationMatrix = Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y, weapondDirectionRadians.X + ownerObject.directionRadians.X, weapondDirectionRadians.Z + ownerObject.directionRadians.Z);



                    SpriteEffectExplosion5 spr = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(spr);
                    // Count - 1 indexes the sprite just added, so these lines configure spr.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = laserBolt.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = laserBolt.isUpgraded;
                    // Puts the flash at the bolt position plus (-5000, 0, 0) turned by the
                    // combined rotation.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, laserBolt.position + Vector3.Transform(new Vector3(-5000, 0, 0), tempRotationMatrix), new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = laserBolt.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // Twenty times the expansion rate, one sixth of the lifespan and 0.2 alpha
                    // give a brief, faint burst.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;

                    // Adds 100 to each channel; a green hit colour of about (0.1, 255, 0.1)
                    // becomes about (100.1, 355, 100.1).
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = laserBolt.hitColor + new Vector3(100, 100, 100);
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
