/*
 * Sets up a full-circle fighter gatling laser that launches a yellow laser bolt on each shot. The
 * bolt starts from a point offset toward the target and has random scatter and speed, plus a
 * muzzle flash when the shot is visible. Initialize assigns damage, range, timing and the heavy
 * laser firing sound before the Weapon base setup. Update applies the veterancy bonus before the
 * base update. SpawnProjectile builds and buffs the bolt and adds it to the game's active
 * projectile list.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class FighterGatlingLaser1:Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 6;
            modelRadius = 4000;
            selectionSize = 0.50f;
            baseWeaponVolume = 1.0f;
            numProjectiles = 3;
            baseDamage = 150;

            range = 125000;

            chargeTime = 0;
            reloadTime = 0.075f;
            resetTime = 1.0f;

            chargeTime = 0.25f;
            reloadTime = 0.10f;
            resetTime = 2.75f;

            firingCone = 360;

            soundImportance = 1;
            game1.soundController.AddSound("Sounds\\SE\\heavyLaser1");            
            soundShotCount = 4;
            firingSoundType = "Sounds\\SE\\heavyLaser1";
            soundPriority = 0;
            typeOfObject = "fighterGatlingLaser1";      

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        
        public override void Update(AdjustedGameTime gameTime)
        {     
            // At veterancy level 3, the bonus projectile count is set to 3 on every update, ahead
            // of the base update.
            if (veterancyLevel3)
            {
                bonusNumProjectiles = 3;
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
            Projectile laser1;
            if (veterancyLevel3)
            {
                laser1 = new LaserBolt1Yellow();
            }
            else
            {
                laser1 = new LaserBolt1Yellow();
            }
            laser1.owner = owner;
            laser1.damage = damage;
            // The spawn offset takes the direction to the target flattened onto the horizontal
            // plane, normalizes it and scales it to 120 × size = 720 units. Its height is then set
            // to 30 × size = 180, so the bolt starts ahead of and above the weapon's world
            // position.
            Vector3 projectileMove = new Vector3(0, 0, 0);
            projectileMove = weaponTarget.position - position;
            projectileMove.Y = 0;
            projectileMove.Normalize();
            projectileMove *= 120 * size;
            projectileMove.Y = 30 * size;
            laser1.Initialize(game, goContent, goGraphics, worldPosition + projectileMove, projectileDirection, id);            
            laser1.damage = damage;
            // The hit colour is yellow, with blue at 0.1 plus a jitter from −0.05 to +0.049.
            laser1.hitColor = new Vector3(255, 255, 0.1f + (rand.Next(0, 100) - 50) / 1000.0f);
            if (veterancyLevel3)
            {
                // At veterancy level 3 the hit colour is replaced with purple.
                laser1.hitColor = new Vector3(128, 0, 255);
            }
            laser1.currentSystem = currentSystem;
            accuracy = 0.9875f;
            Vector3 missedAmount = Vector3.Zero;
            rand = new System.Random(game.RandomSeed());
            // The miss on each axis is distance × 0.0125 × (Next(0,10) − 5). At 100000 units, X
            // and Z fall between −6250 and +5000, and Y, scaled by 0.75, falls between −4687.5 and
            // +3750.
            missedAmount.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            missedAmount.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            missedAmount.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            // The bolt is made three times larger for collision, drawn five times larger, and
            // narrowed to 0.75 along the X of its display shape.
            laser1.size = laser1.size * 3;
            laser1.displaySize = laser1.displaySize * 5;
            laser1.displayShape.X *= 0.75f;
            for (int i = 0; i < laser1.getObjectModel().Meshes.Count; i++)
            {
                // Each pass overwrites modelRadius, so the last mesh's bounding sphere decides the
                // value kept.
                laser1.modelRadius = laser1.getObjectModel().Meshes[i].BoundingSphere.Radius * 100.0f * laser1.size;
            }
            laser1.destination = targetLocation + missedAmount;
            // Speed is 20 to 24, so lifespan = 125000 / (speed × 1000) is 6.25 at speed 20 and
            // about 5.21 at 24.
            laser1.speed = 20 + rand.Next(0, 5);
            laser1.lifespan = range / (laser1.speed * 1000);
            laser1.SetMovementDirection();
            AddBuffsToProjectile(laser1);
            game.ActiveProjectiles.Add(laser1);
            if (visibleToPlayer)
            {
                bool cont6 = true;
                if (game.gameSettings.particleQuality == 0)
                {
                    cont6 = false;
                }
                if (cont6)
                {
                    // The flash orientation adds the weapon's and the owner's yaw, pitch and roll,
                    // so ownerObject must be set when the shot is visible and particles are on.
                    Matrix rotation = Matrix.CreateFromYawPitchRoll((weapondDirectionRadians.Y + ownerObject.directionRadians.Y), (weapondDirectionRadians.X + ownerObject.directionRadians.X), (weapondDirectionRadians.Z + ownerObject.directionRadians.Z));

                    SpriteEffectExplosion5 explosion = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(explosion);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = laser1.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = laser1.isUpgraded;
                    // The flash sits at the bolt's start plus (−5000, 0, 0) rotated by that
                    // orientation.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, laser1.position + Vector3.Transform(new Vector3(-5000, 0, 0), rotation), new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = laser1.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                    // This is a short, faint flash: 20 times the explode rate, lifespan divided by
                    // 6 and opacity 0.2. It uses the hit colour brightened by 100 per channel,
                    // such as about (355, 355, 100.1) for the default yellow.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = laser1.hitColor + (new Vector3(100, 100, 100));
                }
            }
        }
        
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
