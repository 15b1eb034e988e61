/*
 * Defines a turret weapon that fires laser bolts at its target and slides its barrels back and
 * forth while firing. Initialize sets models, combat stats and sound settings before handing off
 * to the base class. Update animates each barrel's X offset from the shared cannonMoveDir.
 * SpawnProjectile resets that direction to restart the slide, builds one bolt with a spread-based
 * destination, and adds it to the game's lists along with an optional muzzle flash. Veterancy
 * level 3 adds a bonus projectile and switches the bolt type and colour to purple.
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
    public class PlasmaCannon1U : Weapon
    {
        /// <summary>
        /// Shared by every barrel in Weapons: 1 drives the offset out, -0.25 brings it back, and 0
        /// holds it.
        /// </summary>
        public float cannonMoveDir = 1;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\U\\UHeavyLaserTurretCruiser");
            glassModel = content.Load<Model>("M\\B\\U\\UHeavyLaserTurretGlassCruiser");
            size = 6f;
            modelRadius = 4000f;

            selectionSize = 0.5f;
            typeOfObject = "plasmaTurret1UBase";
            
            range = 220000;
            baseDamage = 3000;
            baseWeaponVolume = 1f;
            chargeTime = 0.250f;
	        reloadTime = 0.5f;
	        resetTime = 1.50f;
            soundImportance = 1;

            game1.soundController.AddSound("Sounds\\SE\\firing1");
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            hasFiringSound = false;
            // Overwrites the 1 set above, so the volume in effect is 0.5.
            baseWeaponVolume = 0.50f;
            firingSoundType = "Sounds\\SE\\heavyGun";
            soundPriority = 0;

            // Runs last so the base class sees every value set above.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        public override void Update(AdjustedGameTime gameTime)
        {
            // Level 3 veterancy adds one projectile per shot through bonusNumProjectiles. It is
            // set every frame and never cleared here.
            if (veterancyLevel3)
            {
                bonusNumProjectiles = 1;
            }

            // While firing, the offset moves at cannonMoveDir × 2000 units per second. From 1 it
            // reaches 300 in 0.15 s, is clamped to 299 and reverses at -500 units/s, taking about
            // 0.6 s to return. There it is clamped to 1 and held at 0 until SpawnProjectile sets
            // the direction to 1 again. Because cannonMoveDir is shared, a clamp on one barrel
            // changes the direction for the rest in the same frame.
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (isFiring)
                {
                    Weapons[i].wOffset.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * cannonMoveDir * 2000f;
                    if (Weapons[i].wOffset.X >= 300)
                    {
                        cannonMoveDir = -0.25f;
                        Weapons[i].wOffset.X = 299f;
                    }

                    if (Weapons[i].wOffset.X <= 0)
                    {
                        cannonMoveDir = 0f;
                        Weapons[i].wOffset.X = 1f;
                    }
                }
                else
                {
                    // When not firing, a barrel that is still out drifts back at 250 units per
                    // second.
                    if (Weapons[i].wOffset.X > 0)
                    {
                        Weapons[i].wOffset.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * -0.25f * 1000f;
                    }
                }
            }

            

            base.Update(gameTime);
        }
        /// <summary>
        /// CheckTarget, FireWeapon and Draw add nothing to the base behaviour.
        /// </summary>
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
            // Restarts the slide in Update for this shot.
            cannonMoveDir = 1f;
            
            // Create a new projectile and add it to the game;
            Projectile newProjectile;
            if (veterancyLevel3)
            {
                newProjectile = new LaserBolt1Purple();
            }
            else
            {
                newProjectile = new LaserBolt1Red();
            }
            
            newProjectile.owner = owner;
            newProjectile.damage = damage;
            newProjectile.multiplierVSFighters = game.defaultVSFightersMultiplier;

            // The spawn point is 100 × size = 600 units ahead of worldPosition, along the flat XZ
            // direction to the target.
            Vector3 lookDir = new Vector3(0);
            lookDir = weaponTarget.position - position;
            lookDir.Y = 0;
            lookDir.Normalize();
            float distance = 100f;
            lookDir *= distance * this.size;
            lookDir.Y = 0;

            

            newProjectile.Initialize(game, goContent, goGraphics, worldPosition + lookDir, projectileDirection, id);
            // Damage is set again after Initialize, so the projectile keeps the turret's value
            // whatever Initialize assigned.
            newProjectile.damage = damage;
            // Red is 255, and green and blue are each 0.1 plus (Next(0,100) − 50)/1000, a jitter
            // from −0.05 to 0.049. Level 3 replaces this with fixed purple.
            newProjectile.hitColor = new Vector3(255f, 0.1f + ((rand.Next(0, 100) - 50) / 1000f), 0.1f + ((rand.Next(0, 100) - 50) / 1000f));
            if (veterancyLevel3)
            {
                newProjectile.hitColor = new Vector3(128f, 0f, 255f);
            }
            newProjectile.currentSystem = currentSystem;

            // With accuracy 0.98, each axis offset is distance × 0.02 × a multiplier from −5 to 4.
            // At distance 100000, X and Z land between −10000 and 8000, and Y, scaled by 0.75,
            // lands between −7500 and 6000. The distance is measured to weaponTarget, but the
            // offset is added to targetLocation.
            accuracy = 0.98f;

            Vector3 accuracyOffSetFactors = Vector3.Zero;
            rand = new Random(game.RandomSeed());
            accuracyOffSetFactors.X = Vector3.Distance(weaponTarget.position, position) * (1.0f - accuracy) * (rand.Next(0, 10) - 5);
            accuracyOffSetFactors.Y = Vector3.Distance(weaponTarget.position, position) * (1.0f - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            accuracyOffSetFactors.Z = Vector3.Distance(weaponTarget.position, position) * (1.0f - accuracy) * (rand.Next(0, 10) - 5);

            newProjectile.size *= 3f;
            newProjectile.displaySize *= 20f;
            // Each pass overwrites modelRadius, so the value kept comes from the last mesh's
            // bounding sphere × 100 × size.
            for (int i = 0; i < newProjectile.getObjectModel().Meshes.Count; i++)
            {
                newProjectile.modelRadius = newProjectile.getObjectModel().Meshes[i].BoundingSphere.Radius * 100f * newProjectile.size;
            }
            newProjectile.displayShape = new Vector3(0.3f, 1f, 1f);
            newProjectile.destination = targetLocation + accuracyOffSetFactors;
            newProjectile.speed = 110f;
            // With range 220000 and speed 110, lifespan is 220000 / 110000 = 2.
            newProjectile.lifespan = range / (newProjectile.speed * 1000);
            
            newProjectile.SetMovementDirection();
            AddBuffsToProjectile(newProjectile);
            game.ActiveProjectiles.Add(newProjectile);

            // The muzzle flash is spawned only for visible turrets, and only when particle quality
            // is not 0.
            if (visibleToPlayer)
            {
                bool spawnProjectileParticleEffects = true;
                if (game.gameSettings.particleQuality == 0)
                {
                    spawnProjectileParticleEffects = false;
                }
                if (spawnProjectileParticleEffects)
                {
                    // Combines turret and owner rotations, so the flash lands 5000 units along the
                    // turret's rotated negative X axis from the bolt.
                    Matrix turretRotationMatrix = Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y,
                        weapondDirectionRadians.X + ownerObject.directionRadians.X,
                        weapondDirectionRadians.Z + ownerObject.directionRadians.Z);
                    // Every setting below reaches the new effect as the list's last element, so
                    // nothing may be added to ActiveSpriteEffects between these lines.
                    game.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = newProjectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = newProjectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, newProjectile.position + Vector3.Transform(new Vector3(-5000, 0, 0), turretRotationMatrix), new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = newProjectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                    // Brightened by 100 per channel, so a red bolt gives about (355, 100.1,
                    // 100.1).
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = newProjectile.hitColor + new Vector3(100f, 100f, 100f);
                }
            }
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
