/*
 * Defines a twin-barrel heavy laser cannon. Initialize sets the model, two projectiles per volley,
 * damage, range, timing and sounds, then calls the base. Update grants bonus projectiles at
 * veterancy level 3 before the base update. SpawnProjectile builds one bolt, picking red or purple
 * by veterancy, and places it at a barrel offset that alternates with currentRound. It scatters
 * the bolt's destination around targetLocation and adds it to game.ActiveProjectiles. When the
 * weapon is visible and particles are enabled, it also adds a brief flash effect.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Linq;

namespace EmpyreanFrontier
{
   public class HeavyLaserBurstCannon1U : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "heavyLaserBurstCannon1U";
            hasModel = true;
            objectModel = content.Load<Model>("M\\Ships\\UnionTankFrigateGun");
            numProjectiles = 2;
            baseDamage = 1250;

            baseWeaponVolume = 0.6f;

            range = 180000;
            chargeTime = 0.0f;
            reloadTime = 0.25f;
            resetTime = 3.5f;
            

            //where 360 is everything in front of the ship
            firingCone = 360;


            game1.soundController.AddSound("Sounds\\SE\\charging2");
            game1.soundController.AddSound("Sounds\\SE\\heavyLaser3");
            // firingSoundType reuses the path just registered with the sound controller.
            firingSoundType = "Sounds\\SE\\heavyLaser3";
            soundPriority = 0;
            hasChargingSound = false;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (veterancyLevel3)
            {
                // This is assigned on every frame while veterancyLevel3 is true, and this method
                // never clears it.
                bonusNumProjectiles = 2;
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
            Projectile tempProjectile;
            if (veterancyLevel3 == true)
            {
                // At veterancy level 3 the bolt is purple, and its hitColor is overridden further
                // down to match.
                tempProjectile = new LaserBolt1Purple();
            }
            else
            {
                tempProjectile = new LaserBolt1Red();
            }
            // Damage is assigned here and again after tempProjectile.Initialize, so the final
            // value is this weapon's damage whatever Initialize sets.
            tempProjectile.owner = owner;
            tempProjectile.damage = damage;
            tempProjectile.multiplierVSFighters = game.defaultVSFightersMultiplier;

            Vector3 tempWorldPosition = new Vector3();
            //Fires from different barrels each round
            Matrix rotationTransformation = new Matrix();
            // Each axis adds the weapon's own angle to the owner's heading, with yaw from Y, pitch
            // from X and roll from Z.
            rotationTransformation = Matrix.CreateFromYawPitchRoll(
                weapondDirectionRadians.Y + ownerObject.directionRadians.Y,
                weapondDirectionRadians.X + ownerObject.directionRadians.X,
                weapondDirectionRadians.Z + ownerObject.directionRadians.Z);

            //fires alternating barrels
            if (currentRound % 2 == 0)
            {
                // Even rounds use local Z +500 and odd rounds use -500, so the two barrels sit
                // 1000 units apart and 5000 back on X. For example, round 0 gives +500 and round 1
                // gives -500.
                tempWorldPosition = worldPosition + Vector3.Transform(new Vector3(-5000, 0, 500), rotationTransformation);
            }
            else
            {
                tempWorldPosition = worldPosition + Vector3.Transform(new Vector3(-5000, 0, -500), rotationTransformation);
            }


            tempProjectile.Initialize(game, goContent, goGraphics, tempWorldPosition, projectileDirection, id);
            tempProjectile.damage = damage;


            // Next(0,100) yields 0..99, so each of green and blue falls in 0.05..0.149 around 0.1,
            // while red stays at 255.
            tempProjectile.hitColor = new Vector3(255, .1f + (rand.Next(0,100) - 50)/1000f, .1f + (rand.Next(0, 100) - 50) / 1000f);
            if (veterancyLevel3 == true)
            {
                tempProjectile.hitColor = new Vector3(128, 0, 255);
            }
            // Size is tripled before modelRadius is derived from it.
            tempProjectile.size *= 3f;
            
            tempProjectile.displaySize *= 19.5f * 1f;

            // Each pass overwrites modelRadius, so the last mesh decides it. For example, a sphere
            // radius of 2 and a size of 3 give 600.
            for (int i = 0; i < tempProjectile.getObjectModel().Meshes.Count; i++)
            {
                tempProjectile.modelRadius = tempProjectile.getObjectModel().Meshes[i].BoundingSphere.Radius *
                    100 * tempProjectile.size;
            }

            tempProjectile.displayShape = new Vector3(.2f, 1f, 1f);

            tempProjectile.currentSystem = currentSystem;
            // Accuracy is reset to 0.9725 on every spawn.
            accuracy = 0.9725f;
            Vector3 accuractyAdjustment = Vector3.Zero;
            // The generator is reseeded only after the hitColor draws above have used the previous
            // one.
            rand = new Random(game.RandomSeed());
            // The factor (Next(0,10)-5) spans -5..4. At a distance of 100000, one step is 2750, so
            // X ranges from -13750 to 11000, and Y is scaled by 0.75.
            accuractyAdjustment.X = Vector3.Distance(weaponTarget.position, tempWorldPosition) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            accuractyAdjustment.Y = Vector3.Distance(weaponTarget.position, tempWorldPosition) * (1 - accuracy) * .75f * (rand.Next(0, 10) - 5);
            accuractyAdjustment.Z = Vector3.Distance(weaponTarget.position, tempWorldPosition) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            tempProjectile.destination = targetLocation + accuractyAdjustment;
            tempProjectile.speed = 110;

            // With range 180000 and speed 110, this gives 180000/110000, about 1.64.
            tempProjectile.lifespan = range / (tempProjectile.speed * 1000);
            // This is called after destination and speed are assigned.
            tempProjectile.SetMovementDirection();
            AddBuffsToProjectile(tempProjectile);

            game.ActiveProjectiles.Add(tempProjectile);

            if (visibleToPlayer == true)
            {
                bool particlesEnabled = true;
                // A particleQuality of 0 suppresses the flash.
                if (game.gameSettings.particleQuality == 0)
                {
                    particlesEnabled = false;
                }

                if (particlesEnabled == true)
                {
                    // The effect is configured through the last list element, which is the one
                    // just added.
                    game.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = tempProjectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = tempProjectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice,
                        tempWorldPosition, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = tempProjectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // Faster explosion and a sixth of the lifespan make a quick flash.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                    // Each channel is raised by 100, so a red bolt (255, ~0.1, ~0.1) flashes at
                    // about (355, 100.1, 100.1).
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = tempProjectile.hitColor + new Vector3(100, 100, 100);
                }
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

        }
    }
}
