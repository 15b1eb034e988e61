/*
 * Configures a turret weapon with six projectiles and builds each laser bolt it fires. Initialize
 * sets the stats and sounds, then calls base.Initialize. SpawnProjectile creates a red bolt, or a
 * purple one at veterancy level 3. It starts the bolt beside the turret, aims it at a randomly
 * offset point near targetLocation and adds it to game.ActiveProjectiles. When the weapon is
 * visible and particles are on, it also adds a short, faint flash near the bolt.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class HeavyGatlingLaser1 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\E\\EGatlingTurretCruiser");
            
            size = 6;
            modelRadius = 4000;
            selectionSize = 0.5f;
            baseWeaponVolume = 1;
            numProjectiles = 6;
            baseDamage = 250;
            range = 250000;
            chargeTime = 0; //Seconds 
            reloadTime = 0.075f;
            resetTime = 1;
            firingCone = 360;
            soundImportance = 1;
            // Two sounds are registered with the sound controller, and only the second is used as
            // firingSoundType.
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            game1.soundController.AddSound("Sounds\\SE\\heavyGatlingLaser");
            firingSoundType = "Sounds\\SE\\heavyGatlingLaser";
            soundPriority = 0;
            typeOfObject = "heavyGatlingLaser";
            
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // The flag is checked on every update, and nothing here resets bonusNumProjectiles, so
            // it stays at 6 once set.
            if (veterancyLevel3) bonusNumProjectiles = 6;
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
            if (veterancyLevel3)
                newProjectile = new LaserBolt1Purple();
            else
            newProjectile = new LaserBolt1Red();
            newProjectile.owner = this.owner;
            newProjectile.damage = this.damage;
            newProjectile.multiplierVSFighters = game.defaultVSFightersMultiplier;
            Vector3 spawnLoc = new Vector3(0, 0, 0);
            // The spawn offset is the direction to the target flattened onto the XZ plane,
            // normalized, pushed out 1200 * size and lifted 300 * size. With size 6 and a target
            // along +X it is (7200, 1800, 0).
            spawnLoc = (weaponTarget.position - position);
            spawnLoc.Y = 0;
            spawnLoc.Normalize();
            spawnLoc *= 1200 * size;
            spawnLoc.Y = 300 * size;

            newProjectile.Initialize(game, goContent, goGraphics, worldPosition + spawnLoc, projectileDirection, id);
            newProjectile.damage = damage;
            // Red is fixed at 255, while green and blue each get 0.1 plus (Next(0, 100) - 50) /
            // 1000, so they land between 0.05 and 0.149. This draws from the current rand, which
            // is only reseeded further down.
            newProjectile.hitColor = new Vector3(255, 0.1f + (rand.Next(0, 100) - 50) / 1000f, 0.1f + (rand.Next(0, 100) - 50) / 1000f);
            if (veterancyLevel3)
                newProjectile.hitColor = new Vector3(128, 0, 255);
            newProjectile.currentSystem = this.currentSystem;
            accuracy = 0.9875f;
            Vector3 accuracyOffset = Vector3.Zero;
            // Each axis of the scatter is distance * (1 - accuracy) * k, with k from -5 to 4, and
            // Y is scaled by a further 0.75. At 100000 units one step is 1250, so X and Z fall
            // between -6250 and 5000.
            rand = new Random(game.RandomSeed());
            accuracyOffset.X = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5));
            accuracyOffset.Y = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5));
            accuracyOffset.Z = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5));
            newProjectile.size *= 3;
            newProjectile.displaySize *= 9;
            newProjectile.displayShape.X *= 0.75f;
            // Every pass overwrites modelRadius, so the value kept is the last mesh's bounding
            // radius * 100 * the tripled size.
            for (int i = 0; i < newProjectile.getObjectModel().Meshes.Count(); i++)
            {
                newProjectile.modelRadius = newProjectile.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * newProjectile.size;
            }
            // The aim point is built from targetLocation, while the spawn offset above follows
            // weaponTarget.position.
            newProjectile.destination = targetLocation + accuracyOffset;
            newProjectile.speed = 80;
            // Lifespan is range over speed * 1000: 250000 / 80000 = 3.125.
            newProjectile.lifespan = range / (newProjectile.speed * 1000);
            newProjectile.SetMovementDirection();
            AddBuffsToProjectile(newProjectile);
            game.ActiveProjectiles.Add(newProjectile);
            if (visibleToPlayer == true)
            {
                bool particles = true;
                if (game.gameSettings.particleQuality == 0)
                    particles = false;
                if (particles == true)
                {
                    // Yaw, pitch and roll each add the weapon's own angle to its owner's, so the
                    // (-5000, 0, 0) flash offset turns with the combined facing.
                    Matrix matrix1 = Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y, weapondDirectionRadians.X + ownerObject.directionRadians.X, weapondDirectionRadians.Z + ownerObject.directionRadians.Z);
                    // The new effect is the last entry in ActiveSpriteEffects, which is how the
                    // following lines reach it.
                    game.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = newProjectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = newProjectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, newProjectile.position + Vector3.Transform(new Vector3(-5000, 0, 0), matrix1), new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = newProjectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                    // The flash brightens the hit color by 100 per channel, so a red hit near
                    // (255, 0.1, 0.1) gives about (355, 100.1, 100.1).
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = newProjectile.hitColor + new Vector3(100, 100, 100);
                }
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
