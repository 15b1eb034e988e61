/*
 * Fires rockets as artillery and has no model of its own. Initialize sets the volley stats and
 * registers sounds with the sound controller, and Update adds extra projectiles at veterancy level
 * 3. Each SpawnProjectile call launches two ArtilleryRocket objects from random points around the
 * weapon. Each rocket copies damage, owner and veterancy from the weapon and aims at
 * targetLocation plus a scatter that grows with target distance, then joins
 * game.ActiveProjectiles. If particles are on, the weapon is visible and the camera is close
 * enough, each rocket also gets a short flash sprite and a smoke sprite. CheckTarget and
 * FireWeapon only pass through to Weapon.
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
    public class ArtilleryRocketLauncher : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = false;

            numProjectiles = 10;
            baseDamage = 200.0f;
            range = 300000.0f;
            typeOfObject = "artilleryRocketLauncher";
            chargeTime = 0;
            reloadTime = 0.1f;
            resetTime = 5.0f; // 5 sec rest between shot volleys
            firingCone = 15.0f;
            game1.soundController.AddSound(@"Sounds\SE\charging2");
            game1.soundController.AddSound(@"Sounds\SE\firing1");
            firingSoundType = @"Sounds\SE\rocket1";
            soundPriority = 0;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (veterancyLevel3)
            {
                // The bonus is only ever set here, so once a level 3 update has run it stays at 10
                // even if veterancyLevel3 later turns false.
                bonusNumProjectiles = 10;
            }

            base.Update(gameTime);
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            bool result = base.CheckTarget(checkTarget, overrideCurrent);
            return result;
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }

        public override void SpawnProjectile()
        {
            // Two rockets are made per call, each with its own spawn jitter, scatter and effects.
            for (int j = 0; j < 2; j++)
            {
                ArtilleryRocket artilleryRocket = new ArtilleryRocket();
                if (isUpgraded)
                {
                    artilleryRocket.isUpgraded = true;
                }
                // A new Random seeded from game.RandomSeed() is made on each pass and feeds both
                // the spawn offset and the aim scatter below.
                rand = new Random(game.RandomSeed());
                // rand.Next(-5000, 5000) returns -5000 to 4999, and halving it puts each axis of
                // the spawn point within -2500 to 2499.5 of the weapon.
                Vector3 spawnOffset = new Vector3(rand.Next(-5000, 5000) * 0.5f, rand.Next(-5000, 5000) * 0.5f, rand.Next(-5000, 5000) * 0.5f);
                artilleryRocket.veterancyLevel1 = ownerObject.veterancyLevel1;
                artilleryRocket.veterancyLevel2 = ownerObject.veterancyLevel2;
                artilleryRocket.veterancyLevel3 = ownerObject.veterancyLevel3;
                artilleryRocket.damage = damage;
                artilleryRocket.Initialize(game, game.Content, goGraphics, worldPosition + spawnOffset, new Vector3(0, 0, 0), id);
                // Damage is set again after Initialize, so the rocket keeps the weapon's damage
                // even if Initialize assigns its own.
                artilleryRocket.damage = damage;
                artilleryRocket.currentSystem = currentSystem;
                // 1 - 0.9915 = 0.0085 scatter per step of target distance.
                accuracy = 0.9915f;
                Vector3 thisShotOffset = Vector3.Zero;
                // rand.Next(0, 10) - 5 gives -5 to 4. For a target 100000 away a step is 850, so X
                // lands between -4250 and 3400, and Y, scaled by 0.75, between -3187.5 and 2550.
                thisShotOffset.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
                thisShotOffset.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5); // more likely to hit on the xz plane
                thisShotOffset.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
                artilleryRocket.destination = targetLocation + thisShotOffset;
                artilleryRocket.maxRange = 0.0f;
                artilleryRocket.speed = 40.0f;
                // 300000 / (40 * 1000) gives a lifespan of 7.5.
                artilleryRocket.lifespan = range / (artilleryRocket.speed * 1000.0f) * 1.0f;
                // This call comes after destination and speed are set, so it works from the final
                // aim point.
                artilleryRocket.SetMovementDirection();
                artilleryRocket.owner = owner;
                AddBuffsToProjectile(artilleryRocket);
                game.ActiveProjectiles.Add((Projectile)artilleryRocket);

                /* MUZZLE FLASH */
                bool showParticles = true;
                // Particle quality 0 turns off the muzzle effects but not the rockets.
                if (game.gameSettings.particleQuality == 0)
                {
                    showParticles = false;
                }
                if (visibleToPlayer)
                {
                    float distanceFromCamera = Vector3.Distance(position, game.cameraPosition);

                    // Effects are only spawned within the player's effects view distance of the
                    // camera.
                    if (distanceFromCamera < game.gameSettings.effectsViewSlider)
                    {
                        if (showParticles)
                        {
                            Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y, weapondDirectionRadians.X + ownerObject.directionRadians.X, weapondDirectionRadians.Z + ownerObject.directionRadians.Z);

                            // The flash is edited through the last list index right after it is
                            // added. Its explodeRate and lifespan are scaled after Initialize, so
                            // they change whatever values Initialize gave it.
                            SpriteEffectExplosion5 muzzleFire = new SpriteEffectExplosion5();

                            game.ActiveSpriteEffects.Add((SpriteEffect)muzzleFire);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = artilleryRocket.damage;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = artilleryRocket.isUpgraded;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, artilleryRocket.position, new Vector3(0, 0, 0), 0);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = artilleryRocket.currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                            // The flash burns 20 times faster, lasts a fifth as long and starts at
                            // alpha 0.2, which makes it a quick, faint burst.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20.0f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 5.0f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = artilleryRocket.hitColor;

                            SpriteEffectDarkClouds muzzleSmoke = new SpriteEffectDarkClouds();

                            game.ActiveSpriteEffects.Add((SpriteEffect)muzzleSmoke);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = artilleryRocket.damage;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = artilleryRocket.isUpgraded;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, artilleryRocket.position, new Vector3(0, 0, 0), 0);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = artilleryRocket.currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                            // The smoke expands three times faster than its default and lasts 1.5
                            // times as long, so it stays after the flash is gone.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3.0f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = artilleryRocket.hitColor;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// The override is empty and does not call base.Draw, so the weapon draws nothing itself.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            
        }
    }
}
