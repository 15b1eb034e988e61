/*
 * Configures a rocket-launcher weapon and, each time it fires, spawns a pair of ArtilleryRocket
 * projectiles. The rockets start scattered around the weapon and head for a jittered point near
 * the target. Initialize sets the firing stats and registers sounds before the base Weapon setup.
 * Update raises bonusNumProjectiles at the third veterancy level. SpawnProjectile builds each
 * rocket, adds it to game.ActiveProjectiles and, when particles are on and the launcher is visible
 * and close to the camera, adds two sprite effects at the rocket's start position.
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
    public class ArtilleryRocketLauncher2 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\U\\URocketLauncher2");

            size = 7;

            modelRadius = 4000f;
            selectionSize = 0.5f;
            numProjectiles = 15;
            baseDamage = 200f;
            range = 300000;
            typeOfObject = "artilleryRocketLauncher2";

            chargeTime = 0;
            reloadTime = 0.1f;
            resetTime = 5;
            firingCone = 15;

            game1.soundController.AddSound("Sounds\\SE\\charging2");
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            firingSoundType = "Sounds\\SE\\rocket1";
            soundPriority = 0;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (veterancyLevel3 == true)
            {
                // This sets the bonus instead of adding to it, so it stays at 15 every frame at
                // this level rather than piling up.
                bonusNumProjectiles = 15;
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
            // Each call produces two rockets, and each rocket gets its own random offset, jitter
            // and launch effects.
            for (int i = 0; i < 2; i++)
            {
                ArtilleryRocket tempProjectile = new ArtilleryRocket();
                if (isUpgraded == true)
                {
                    tempProjectile.isUpgraded = true;
                }

                // A fresh Random is seeded from game.RandomSeed() for each rocket, and that one
                // generator supplies both the spawn offset and the aim jitter.
                rand = new Random(game.RandomSeed());
                // rand.Next(-5000, 5000) returns -5000 to 4999, so after the 0.5 scale each axis
                // of the spawn offset lies between -2500 and 2499.5 around worldPosition.
                Vector3 tempOffset = new Vector3(rand.Next(-5000, 5000) * 0.5f, rand.Next(-5000, 5000) * 0.5f, rand.Next(-5000, 5000) * 0.5f);



                // The veterancy flags are copied from the owning object, not from the weapon.
                tempProjectile.veterancyLevel1 = this.ownerObject.veterancyLevel1;
                tempProjectile.veterancyLevel2 = this.ownerObject.veterancyLevel2;
                tempProjectile.veterancyLevel3 = this.ownerObject.veterancyLevel3;

                tempProjectile.damage = damage;
                tempProjectile.Initialize(game, game.Content, goGraphics, worldPosition + tempOffset, new Vector3(0, 0, 0), id);

                // damage is assigned again after Initialize, so the weapon's value is the one that
                // holds whatever the projectile's setup assigns.
                tempProjectile.damage = damage;
                tempProjectile.currentSystem = currentSystem;

                accuracy = 0.9915f;

                Vector3 accuracyOffset = Vector3.Zero;

                // Jitter per axis is distance × (1 − accuracy) × (rand.Next(0, 10) − 5), a
                // multiplier from -5 to 4. At a distance of 100000 with accuracy 0.9915 the step
                // is 850, so X and Z move by -4250 to 3400, and Y, scaled by 0.75, by -3187.5 to
                // 2550. Distance is measured to weaponTarget.position, but the offset is added to
                // targetLocation.
                accuracyOffset.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
                accuracyOffset.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
                accuracyOffset.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            
          
                tempProjectile.destination = targetLocation + accuracyOffset;

                tempProjectile.maxRange = 0f;
                tempProjectile.speed = 40;

                // Lifespan is range / (speed × 1000): with range 300000 and speed 40 this gives
                // 300000 / 40000 = 7.5.
                tempProjectile.lifespan = ((range / (tempProjectile.speed * 1000f)) * 1.0f);
                // Called only once destination and speed have both been assigned.
                tempProjectile.SetMovementDirection();

                tempProjectile.owner = this.owner;


                // Buffs are applied before the rocket joins game.ActiveProjectiles.
                this.AddBuffsToProjectile(tempProjectile);
                game.ActiveProjectiles.Add(tempProjectile);

                // Launch effects are skipped when particleQuality is 0, when the launcher is not
                // visible to the player, or when its distance to the camera is not below
                // effectsViewSlider.
                bool canDraw = true;
                if (game.gameSettings.particleQuality == 0)
                {
                    canDraw = false;
                }
                if (visibleToPlayer)
                {
                    float distance = Vector3.Distance(position, game.cameraPosition);
                    if (distance < game.gameSettings.effectsViewSlider)
                    {
                        if (canDraw)
                        {
                            // Create Hit Effect
                            SpriteEffectExplosion5 newFlashTracer = new SpriteEffectExplosion5();
                            game.ActiveSpriteEffects.Add(newFlashTracer);
                            // Each effect is set up through the last entry of
                            // game.ActiveSpriteEffects, which is the one just added.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = tempProjectile.damage;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = tempProjectile.isUpgraded;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempProjectile.position, new Vector3(0, 0, 0), 0);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = tempProjectile.currentSystem;

                            // The first effect is a short, fast flash: explodeRate × 20, lifespan
                            // ÷ 5, baseAlpha 0.2, tinted with the rocket's hitColor.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 5;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = tempProjectile.hitColor;

                            SpriteEffectDarkClouds newSecondFlashTracer = new SpriteEffectDarkClouds();
                            game.ActiveSpriteEffects.Add(newSecondFlashTracer);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = tempProjectile.damage;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = tempProjectile.isUpgraded;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempProjectile.position, new Vector3(0, 0, 0), 0);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = tempProjectile.currentSystem;

                            // The second effect lasts longer: explodeRate × 3 and lifespan × 1.5,
                            // with the same tint.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = tempProjectile.hitColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The empty override means no base drawing runs for this weapon.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
