/*
 * Defines a weapon with 575 base damage, 125000 range and a full firing circle. Initialize fills
 * in its stats and registers its firing sound before base setup, and Update sets a bonus
 * projectile count of 1 once veterancyLevel3 is set. SpawnProjectile builds a red bolt, or a
 * purple one at veterancy level 3, and aims it at the target location with a random accuracy
 * offset. It then sets the bolt's speed and lifetime, adds it to the game's active projectiles
 * and, when the weapon is visible and particles are on, adds a short flash effect at the bolt's
 * position.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class LaserBurstCannon1 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, 
            Vector3 initRotation, int objectID)
        {
            numProjectiles = 1;

            baseDamage = 575.0f;
            range = 125000.0f;

            chargeTime = 0.50f;
            reloadTime = 0.0f;
            resetTime = 5.5f;

            baseWeaponVolume = 0.25f;

            firingCone = 360.0f;

            // The sound is registered under the same path that is stored as firingSoundType.
            game1.soundController.AddSound("Sounds\\SE\\heavyLaser1");
            firingSoundType = "Sounds\\SE\\heavyLaser1";

            soundPriority = 0;

            typeOfObject = "laserBurstCannon1";

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }


        public override void Update(AdjustedGameTime gameTime)
        {
            // Once veterancyLevel3 is set, the bonus is set to 1 again on every update.
            if (veterancyLevel3)
            {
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
            Projectile newProjectile;
            if (this.veterancyLevel3)
            {
                newProjectile = new LaserBolt1Purple();
            }
            else
            {
                newProjectile = new LaserBolt1Red();
            }

            newProjectile.owner = owner;

            // Damage is assigned both before and after Initialize, so the bolt ends with this
            // weapon's damage whatever Initialize sets.
            newProjectile.damage = damage;
            newProjectile.multiplierVSFighters = game.defaultVSFightersMultiplier;

            rand = new Random(game.RandomSeed());
            
            Vector3 ownerPos = this.ownerObject.position;

            newProjectile.Initialize(game, goContent, goGraphics, worldPosition, projectileDirection, id);
            newProjectile.damage = damage;
            // Full red, with green and blue each 0.1 plus a random step: Next(0, 100) gives 0–99,
            // so (n − 50)/1000 spans −0.05 to 0.049, and n = 70 gives 0.12.
            newProjectile.hitColor = new Vector3(255.0f, 0.1f + ((rand.Next(0, 100) - 50) / 1000.0f), 0.1f + ((rand.Next(0, 100) - 50) / 1000.0f));

            // Level-3 shots replace the random red with a fixed purple.
            if (this.veterancyLevel3)
            {
                newProjectile.hitColor = new Vector3(128.0f, 0.0f, 255.0f); 
            }

            newProjectile.size *= 3.0f;
            newProjectile.displaySize *= 9.0f;

            // modelRadius is written for each mesh in turn, so the last mesh's bounding sphere
            // sets it, scaled by 100 and by the tripled size.
            for (int j = 0; j < newProjectile.getObjectModel().Meshes.Count; j++)
            {
                newProjectile.modelRadius = newProjectile.getObjectModel().Meshes[j].BoundingSphere.Radius * 100.0f * newProjectile.size;
            }
            newProjectile.displayShape = new Vector3(0.66f, 1.0f, 1.0f);

            newProjectile.currentSystem = this.ownerObject.currentSystem;
            
            // The weapon's own system is kept in step with its owner's.
            this.currentSystem = this.ownerObject.currentSystem;

            // With accuracy 0.96 each axis offset is distance × 0.04 × k, with k from −5 to 4; at
            // 10000 units that spans −2000 to 1600, and Y is further scaled by 0.75.
            this.accuracy = 0.96f;
            Vector3 accuracyOffset = Vector3.Zero;
            rand = new Random(game.RandomSeed());
            accuracyOffset.X = Vector3.Distance(this.weaponTarget.position, this.position) * (1.0f - this.accuracy) * (rand.Next(0, 10) - 5);
            accuracyOffset.Y = Vector3.Distance(this.weaponTarget.position, this.position) * (1.0f - this.accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            accuracyOffset.Z = Vector3.Distance(this.weaponTarget.position, this.position) * (1.0f - this.accuracy) * (rand.Next(0, 10) - 5);
            newProjectile.destination = this.targetLocation + accuracyOffset;

            newProjectile.speed = 85.0f;
            // Lifespan is range over speed × 1000: 125000 / 85000 ≈ 1.47.
            newProjectile.lifespan = this.range / (newProjectile.speed * 1000.0f);
            newProjectile.SetMovementDirection();

            this.AddBuffsToProjectile(newProjectile);

            game.ActiveProjectiles.Add(newProjectile);

            // The flash is added only for a weapon visible to the player and only when
            // particleQuality is not 0.
            if (this.visibleToPlayer)
            {
                bool showParticleEffect = true;
                if (game.gameSettings.particleQuality == 0)
                    showParticleEffect = false;

                if (showParticleEffect)
                {
                    SpriteEffectExplosion5 newSpriteEffect = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(newSpriteEffect);
                    // Each setting goes to the newly added last list entry; damage and isUpgraded
                    // are set before Initialize and the rest after it.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = newProjectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = newProjectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, newProjectile.position, new Vector3(0.0f, 0.0f, 0.0f), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = newProjectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20.0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6.0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.15f;
                    // Hit colour plus 100 on each channel, e.g. (255, 100.1, 100.1) for a red shot
                    // whose random steps are both zero.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = newProjectile.hitColor + new Vector3(100.0f, 100.0f, 100.0f);
                }
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
