/*
 * Sets up an artillery weapon and, when it fires, adds two salvos to the game's projectile list.
 * The first is twenty stationary, faded pulses laid along the line toward the target. The second
 * is five or ten bolts, ten at veterancy level 3, stepped forward from the weapon in that same
 * ground direction. Initialize assigns the tuning fields and then calls the base Weapon setup.
 * Update, CheckTarget, FireWeapon and Draw only pass through to the base. Each bolt can also queue
 * a sprite explosion at its spawn point.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace EmpyreanFrontier
{
    public class ArtilleryCannon : Weapon
    {
        /// <summary>
        /// Every tuning field is assigned before base.Initialize is called at the end, so the base
        /// setup runs after these values are in place. Range 300000 feeds the pulse spacing and
        /// both projectile lifespans in SpawnProjectile.
        /// </summary>
        public override void Initialize(Game1 game1,
               ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            numProjectiles = 1;

            baseDamage = 500;

            hasModel = false;
            objectModel = content.Load<Model>("M\\W\\ArtilleryCannon");

            typeOfObject = "artilleryCannon";
            size = 4.0f;
            range = 300000;
            chargeTime = 0.5f;
            reloadTime = 0.025f;
            resetTime = 7.0f;

            firingCone = 30f;

            canRotate = false;

            soundImportance = 1;

            game1.soundController.AddSound("Sounds\\SE\\charging2");
            game1.soundController.AddSound("Sounds\\SE\\artillery1");
            baseWeaponVolume = 2.0f;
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
        /// numProjectiles is reset to 1, but the number of projectiles comes from the two loops.
        /// weaponTarget.position drives the spacing and the scatter distance, while each
        /// projectile's destination is targetLocation plus its scatter.
        /// </summary>
        public override void SpawnProjectile()
        {
            numProjectiles = 1;

            float numSpheres = 20;

            //Handle the pulses
            for (int k = 0; k < numSpheres; k++)
            {
                WavePulse1 tempFighterMissile = new WavePulse1();

                tempFighterMissile.owner = owner;
                tempFighterMissile.damage = damage;
                Vector3 spawnOffset = new Vector3(0.0f, 0.0f, 0.0f);
                spawnOffset = weaponTarget.position - position;
                spawnOffset.Y = 0f;
                spawnOffset.Normalize();
                // The horizontal direction to the target is normalized and then scaled by zero, so
                // pulses get no offset from this vector. All their placement comes from
                // furtherSpawnOffset.
                spawnOffset *= 0.0f;
                spawnOffset.Y = 0f;
                Vector3 furtherSpawnOffset = new Vector3(0.0f, 0.0f, 0.0f);
                furtherSpawnOffset = weaponTarget.position - (worldPosition + spawnOffset);
                furtherSpawnOffset.Normalize();
                // The distance out from the weapon shrinks as k grows. With range 300000 and 20
                // spheres it is 150000 * (0.95 - k/20): 142500 for k = 0, down by 7500 per step,
                // and 0 at k = 19. k / numSpheres is a float division because numSpheres is a
                // float.
                furtherSpawnOffset *= range * 0.5f * (1f - (1f / numSpheres) - (k / numSpheres));

                // Opacity rises toward the weapon. k = 0 gives (0 + 0.15) * 0.7 = 0.105, and k =
                // 19 gives (19/22 + 0.15) * 0.7 ≈ 0.71.
                tempFighterMissile.objectAlpla = ((float)((float)k / (float)(numSpheres * 1.1f))) + 0.15f;
                tempFighterMissile.objectAlpla *= 0.7f;

                tempFighterMissile.Initialize(this.game,
                    goContent, goGraphics, worldPosition + spawnOffset + furtherSpawnOffset, projectileDirection, id);

                // This runs after Initialize, so the fixed 50 or 25 replaces the weapon damage
                // copied above and is the value the pulse keeps.
                if (veterancyLevel3)
                {
                    tempFighterMissile.damage = 50.0f;
                }
                else
                {
                    tempFighterMissile.damage = 25.0f;
                }

                tempFighterMissile.currentSystem = currentSystem;

                //Set the target and display accuracy.
                accuracy = 0.9995f;

                //Set a random accuracy.
                Vector3 computedOffset = Vector3.Zero;
                // A fresh Random seeded from game.RandomSeed() is made for every pulse. Each axis
                // offset is distance * (1 - accuracy) times a whole number from -5 to 4. At 0.9995
                // and a distance of 100000, X and Z fall between -250 and 200, and Y is scaled by
                // a further 0.1875.
                rand = new Random(game.RandomSeed());
                computedOffset.X = Vector3.Distance(weaponTarget.position, position) *
                    (1.0f - accuracy) * ((int)rand.Next(0, 10) - 5);
                computedOffset.Y = Vector3.Distance(weaponTarget.position, position) * 0.25f *
                    (1.0f - accuracy) * 0.75f * ((int)rand.Next(0, 10) - 5);
                computedOffset.Z = Vector3.Distance(weaponTarget.position, position) *
                    (1.0f - accuracy) * ((int)rand.Next(0, 10) - 5);

                tempFighterMissile.size *= 2.5f;
                tempFighterMissile.displaySize *= 1.75f;

                // Each pass overwrites modelRadius, so the value kept is the last mesh's bounding
                // radius times 100 and the enlarged size.
                for (int meshCount = 0; meshCount < (tempFighterMissile.getObjectModel()).Meshes.Count; meshCount++)
                {
                    tempFighterMissile.modelRadius = (tempFighterMissile.getObjectModel()).Meshes[meshCount].BoundingSphere.Radius * 100f * tempFighterMissile.size;
                }

                tempFighterMissile.destination = targetLocation + computedOffset;

                tempFighterMissile.collidable = false;

                // Zero speed leaves the pulse in place, and its lifespan is 300000 / 150000 = 2.
                tempFighterMissile.speed = 0.0f;
                tempFighterMissile.lifespan = range / (150000);
                tempFighterMissile.SetMovementDirection();

                AddBuffsToProjectile(tempFighterMissile);

                game.ActiveProjectiles.Add(tempFighterMissile);
            }



            //Handle the bolts
            int numBolts = 5;
            // Veterancy level 3 doubles the bolt salvo from 5 to 10.
            if (veterancyLevel3)
            {
                numBolts = 10;
            }
            else
            {
                numBolts = 5;
            }
            for (int k = 0; k < numBolts; k++)
            {
                ArtilleryBolt tempFighterMissile = new ArtilleryBolt();

                tempFighterMissile.owner = owner;
                tempFighterMissile.damage = damage;
                Vector3 spawnOffset = new Vector3(0.0f, 0.0f, 0.0f);
                spawnOffset = weaponTarget.position - position;
                spawnOffset.Y = 0f;
                spawnOffset.Normalize();
                // Bolts step toward the target on the horizontal plane by k * 1000 * size. With
                // size 4 that is 4000 per bolt, so k = 0 spawns at worldPosition and k = 4 spawns
                // 16000 units out.
                spawnOffset *= (float)k * 1000 * size;
                spawnOffset.Y = 0f;
                tempFighterMissile.Initialize(this.game,
                    goContent, goGraphics, worldPosition + spawnOffset, projectileDirection, id);

                tempFighterMissile.damage = damage;

                tempFighterMissile.size *= 5f;
                tempFighterMissile.displaySize *= 4f;

                for (int meshCount = 0; meshCount < (tempFighterMissile.getObjectModel()).Meshes.Count; meshCount++)
                {
                    tempFighterMissile.modelRadius = (tempFighterMissile.getObjectModel()).Meshes[meshCount].BoundingSphere.Radius * 100f * tempFighterMissile.size;
                }

                // The bolt's shape grows with k: the last two components are 0.2 for k = 0, 1.2
                // for k = 3 and 3.2 for k = 9.
                tempFighterMissile.displayShape = new Vector3(1.0f, (float)k / 3 + 0.2f, (float)k / 3 + 0.2f);

                tempFighterMissile.currentSystem = currentSystem;

                //Set the target and display accuracy.
                accuracy = 0.988f;

                //Set a random accuracy.
                Vector3 computedOffset = Vector3.Zero;
                rand = new Random(game.RandomSeed());
                // Only the first bolt rolls a scatter, at accuracy 0.988. It is stored in
                // lastRandTarget and reused by every later bolt, so the whole salvo heads for one
                // point.
                if (k == 0)
                {
                    computedOffset.X = Vector3.Distance(weaponTarget.position, position) *
                        (1.0f - accuracy) * ((int)rand.Next(0, 10) - 5);
                    computedOffset.Y = Vector3.Distance(weaponTarget.position, position) *
                        (1.0f - accuracy) * 0.75f * ((int)rand.Next(0, 10) - 5);
                    computedOffset.Z = Vector3.Distance(weaponTarget.position, position) *
                        (1.0f - accuracy) * ((int)rand.Next(0, 10) - 5);
                    lastRandTarget = computedOffset;
                }
                else
                {
                    computedOffset = lastRandTarget;
                }

                tempFighterMissile.destination = targetLocation + computedOffset;

                tempFighterMissile.speed = 70.0f;
                // The lifespan is 300000 / (70 * 1000) ≈ 4.29.
                tempFighterMissile.lifespan = range / (tempFighterMissile.speed * 1000f);
                tempFighterMissile.SetMovementDirection();

                AddBuffsToProjectile(tempFighterMissile);

                game.ActiveProjectiles.Add(tempFighterMissile);

                // particlesOff ends up true for every particleQuality except 0, and the explosion
                // below is created only when it is true.
                bool particlesOff = true;
                if (game.gameSettings.particleQuality == 0)
                {
                    particlesOff = false;
                }

                //Handle explosion.
                if (visibleToPlayer)
                {
                    // The burst also requires the weapon's own distance to the camera to be under
                    // effectsViewSlider.
                    float distToCam = Vector3.Distance(position, game.cameraPosition);
                    if (distToCam < game.gameSettings.effectsViewSlider)
                    {
                        if (particlesOff)
                        {
                            SpriteEffectExplosion5 tempEffect = new SpriteEffectExplosion5();
                            // The effect is added to the list first and then configured through
                            // the last index, Count - 1, so nothing may be added to
                            // ActiveSpriteEffects between these lines. It is placed at the bolt's
                            // position with 25 times the explode rate, a sixth of the lifespan and
                            // base alpha 0.2. Its color is the bolt's hit color raised by 100 on
                            // each channel.
                            game.ActiveSpriteEffects.Add(tempEffect);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = tempFighterMissile.damage;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = tempFighterMissile.isUpgraded;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempFighterMissile.position,
                                                                  new Vector3(0, 0, 0), 0);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = tempFighterMissile.currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 25f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6.0f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = tempFighterMissile.hitColor + new Vector3(100, 100, 100);
                        }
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
