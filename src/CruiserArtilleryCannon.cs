/*
 * Defines a fixed artillery weapon. Each time it fires, it lays down two lines of stationary,
 * non-colliding pulse projectiles that run from the cannon toward its target, then launches a
 * stack of bolts at one shared aim point. Initialize sets the stats and sound names before handing
 * off to the Weapon base, and the other overrides defer to the base. SpawnProjectile reads
 * weaponTarget, targetLocation and veterancyLevel3, and adds every projectile it builds to
 * game.ActiveProjectiles, so a target must be set before it runs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class CruiserArtilleryCannon : Weapon
    {
        /// <summary>
        /// Every stat and sound name is assigned before base.Initialize is called at the end; the
        /// two sound files are registered with the sound controller here.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            numProjectiles = 1;
            baseDamage = 2000;
            baseWeaponVolume = 4f;

            hasModel = true;
            objectModel = content.Load<Model>("M\\Ships\\empireCruiser1ArtilleryCannon");
            typeOfObject = "cruiserArtilleryCannon";
            size = 4;
            range = 350000;
            chargeTime = 0.5f;
            reloadTime = 0.025f;
            resetTime = 7f;
            firingCone = 5;
            canRotate = false;
            soundImportance = 1;

            game1.soundController.AddSound("Sounds\\SE\\charging2");
            game1.soundController.AddSound("Sounds\\SE\\artillery1");

            chargingSoundType = "Sounds\\SE\\waveCannonCharging1";
            firingSoundType = "Sounds\\SE\\artillery1";

            soundPriority = 0;
            hasChargingSound = true;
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


        /// <summary>
        /// Spawns 50 pulses and 7 or 14 bolts per call. Each projectile gets a new Random seeded
        /// from game.RandomSeed(), and each scatter component multiplies the distance to the target
        /// by (1 - accuracy) and a whole number from -5 to 4, so the miss grows with range.
        /// </summary>
        public override void SpawnProjectile()
        {
            numProjectiles = 1;
            // waves is a float, so i / waves below divides in floating point; with an int it would
            // truncate to 0 for every i below 25.
            float waves = 25;
            for (int i = 0; i < waves; i++)
            {
                WavePulse1 wave1 = new WavePulse1();
                wave1.owner = owner;
                wave1.damage = damage;
                Vector3 wavePosition2 = new Vector3(0, 0, 0);
                wavePosition2 = weaponTarget.position - position;
                wavePosition2.Y = 0;
                wavePosition2.Normalize();
                // Scaling by zero leaves wavePosition2 at the origin, so the pulses are placed
                // from worldPosition itself along the line to the target.
                wavePosition2 *= 0;
                wavePosition2.Y = 0;
                Vector3 direction = new Vector3(0, 0, 0);
                direction = weaponTarget.position - (worldPosition + wavePosition2);
                direction.Normalize();
                // Spaces the pulses from far to near. With range 350000, i = 0 gives 350000 * 0.66
                // * 0.96 = 221,760 units out, and each step pulls back 350000 * 0.66 / 25 = 9,240.
                // At i = 24 the factor is 1 - 0.04 - 0.96 = 0, so the last pulse sits on the
                // cannon.
                direction *= range * 0.66f * (1-(1/waves)-(i/waves));
                // Opacity rises toward the cannon: i = 0 gives (0 + 0.15) * 0.9 = 0.135, and i =
                // 24 gives (24 / 27.5 + 0.15) * 0.9, about 0.92.
                wave1.objectAlpla = i / (waves*1.1f) + 0.15f;
                wave1.objectAlpla *= 0.9f;
                wave1.Initialize(game, goContent, goGraphics, worldPosition + wavePosition2 + direction, projectileDirection, id);
                // Damage is set after Initialize and replaces the weapon damage copied above: 50
                // per pulse, or 100 at veterancy level 3.
                if (veterancyLevel3) wave1.damage = 100;
                else wave1.damage = 50;
                wave1.currentSystem = currentSystem;
                accuracy = 0.9995f;
                Vector3 weaponDirectionFinal = Vector3.Zero;
                rand = new Random(game.RandomSeed());
                // With accuracy 0.9995 and a target 100,000 away, X and Z miss by 50 * (-5..4), so
                // -250 to 200. Y is further scaled by 0.25 * 0.75 = 0.1875, giving about -47 to
                // 37.5.
                weaponDirectionFinal.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
                weaponDirectionFinal.Y = Vector3.Distance(weaponTarget.position, position) * 0.25f * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
                weaponDirectionFinal.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
                wave1.size *= 2.5f;
                wave1.displaySize *= 1.75f;
                // Each pass overwrites modelRadius, so the last mesh's bounding sphere, scaled by
                // 100 and the enlarged size, sets the value.
                for (int j = 0; j < wave1.getObjectModel().Meshes.Count; j++) wave1.modelRadius = wave1.getObjectModel().Meshes[j].BoundingSphere.Radius * 100 * wave1.size * 1;
                wave1.destination = targetLocation + weaponDirectionFinal;
                // With no collision and zero speed, each pulse stays where it was placed; its
                // lifespan is 350000 / 100000 = 3.5.
                wave1.collidable = false;
                wave1.speed = 0f;
                wave1.lifespan = range / (100000);
                wave1.SetMovementDirection();
                AddBuffsToProjectile(wave1);
                game.ActiveProjectiles.Add(wave1);
            }


            // A second, shorter line of pulses. Its reach is 0.6 of range (201,600 at i = 0), its
            // opacity offset is 0.25 instead of 0.15, its damage is 100 or 200, its size
            // multiplier is smaller, and its lifespan is 350000 / 150000, about 2.33.
            for (int i = 0; i < waves; i++)
            {
                WavePulse1 wave1 = new WavePulse1();
                wave1.owner = owner;
                wave1.damage = damage;
                Vector3 wavePosition2 = new Vector3(0, 0, 0);
                wavePosition2 = weaponTarget.position - position;
                wavePosition2.Y = 0;
                wavePosition2.Normalize();
                wavePosition2 *= 0;
                wavePosition2.Y = 0;
                Vector3 direction = new Vector3(0, 0, 0);
                direction = weaponTarget.position - (worldPosition + wavePosition2);
                direction.Normalize();
                direction *= range * 0.6f * (1 - (1 / waves) - (i / waves));
                wave1.objectAlpla = i / (waves * 1.1f) + 0.25f;
                wave1.objectAlpla *= 0.9f;
                wave1.Initialize(game, goContent, goGraphics, worldPosition + wavePosition2 + direction, projectileDirection, id);
                if (veterancyLevel3) wave1.damage = 200;
                else wave1.damage = 100;
                wave1.currentSystem = currentSystem;
                accuracy = 0.9995f;
                Vector3 weaponDirectionFinal = Vector3.Zero;
                rand = new Random(game.RandomSeed());
                weaponDirectionFinal.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
                weaponDirectionFinal.Y = Vector3.Distance(weaponTarget.position, position) * 0.25f * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
                weaponDirectionFinal.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
                wave1.size *= 1.5f;
                wave1.displaySize *= 1f;
                for (int j = 0; j < wave1.getObjectModel().Meshes.Count; j++) wave1.modelRadius = wave1.getObjectModel().Meshes[j].BoundingSphere.Radius * 100 * wave1.size * 1;
                wave1.destination = targetLocation + weaponDirectionFinal;
                wave1.collidable = false;
                wave1.speed = 0f;
                wave1.lifespan = range / (150000);
                wave1.SetMovementDirection();
                AddBuffsToProjectile(wave1);
                game.ActiveProjectiles.Add(wave1);
            }



            // The bolt count doubles from 7 to 14 at veterancy level 3.
            int bolts = 7;
            if (veterancyLevel3) bolts = 14;
            else bolts = 7;
            for (int i = 0; i < bolts; i++)
            {
                ArtilleryBolt bolt = new ArtilleryBolt();
                bolt.owner = owner;
                bolt.damage = damage;
                Vector3 boltPosition = new Vector3(0, 0, 0);
                boltPosition = weaponTarget.position - position;
                boltPosition.Y = 0;
                boltPosition.Normalize();
                // Staggers the bolt start points along the horizontal line toward the target, i *
                // 1000 * size apart; with size 4 they are 4,000 units apart, and bolt 6 starts
                // 24,000 out.
                boltPosition *= i * 1000 * size;
                boltPosition.Y = 0;
                bolt.Initialize(game, goContent, goGraphics, worldPosition +boltPosition, projectileDirection, id);
                bolt.damage = damage;
                bolt.size *= 5;
                bolt.displaySize *= 4;
                for (int j = 0; j < bolt.getObjectModel().Meshes.Count; j++) bolt.modelRadius = bolt.getObjectModel().Meshes[j].BoundingSphere.Radius * 100 * bolt.size * 1;
                // The displayed cross-section grows with the index, from 0.2 for bolt 0 to 2.2 for
                // bolt 6.
                bolt.displayShape = new Vector3(1, i / 3f + 0.2f, i / 3f + 0.2f);
                bolt.currentSystem = currentSystem;
                accuracy = 0.998f;
                Vector3 weaponDirectionFinal = Vector3.Zero;
                rand = new Random(game.RandomSeed());
                // Only the first bolt rolls a scatter offset. With accuracy 0.998 that is 200 *
                // (-5..4) per axis at 100,000 range. The other bolts reuse lastRandTarget, so
                // every bolt in a volley heads for the same point.
                if (i == 0)
                {
                    weaponDirectionFinal.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
                    weaponDirectionFinal.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
                    weaponDirectionFinal.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
                    lastRandTarget = weaponDirectionFinal;
                }
                else weaponDirectionFinal = lastRandTarget;
                bolt.destination = targetLocation + weaponDirectionFinal;
                bolt.speed = 70f;
                // With range 350000 this gives 350000 / (70 * 1000) = 5.
                bolt.lifespan = range / (bolt.speed * 1000);
                bolt.SetMovementDirection();
                AddBuffsToProjectile(bolt);
                game.ActiveProjectiles.Add(bolt);

                if (visible)
                {
                    bool particleON = true;
                    // The explosion sprite is added only while the cannon is visible and particle
                    // quality is above 0; the bolts themselves are spawned either way.
                    if (game.gameSettings.particleQuality == 0)
                    {
                        particleON = false;
                    }
                    if (particleON)
                    {
                        // The effect is appended first and then reached through the last index of
                        // game.ActiveSpriteEffects. It starts at the bolt's spawn point, with
                        // explodeRate multiplied by 25, a sixth of its lifespan, and a colour 100
                        // higher per channel than the bolt's hitColor.
                        SpriteEffectExplosion5 effect = new SpriteEffectExplosion5();
                        game.ActiveSpriteEffects.Add(effect);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = bolt.damage;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = bolt.isUpgraded;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, bolt.position, new Vector3(0, 0, 0), 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = bolt.currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 25;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.20f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = bolt.hitColor + new Vector3(100, 100, 100);
                    }
                }
            }
        }


        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
