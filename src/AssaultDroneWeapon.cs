/*
 * A weapon that fires one laser bolt per shot, with a 360-degree firing cone and a 1.5 reset time.
 * Initialize sets its stats and registers two sounds, then hands off to the base weapon. Update,
 * CheckTarget, FireWeapon and Draw only defer to the base. SpawnProjectile builds a LaserBolt1
 * aimed at targetLocation, with a random spread that grows with the distance to weaponTarget, and
 * adds it to game.ActiveProjectiles. When the view distance and particle quality allow, it also
 * adds a short, faint sprite flash at the bolt's position.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class AssaultDroneWeapon : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            //weapon stats.
            numProjectiles = 1;
            // These stats are assigned before base.Initialize is called, so they are already in
            // place when it runs.
            baseDamage = 200.0f;
            range = 25000.0f;
            chargeTime = 0.00f;
            reloadTime = 0.00f;
            resetTime = 1.50f;

            //touches to adjust.
            baseWeaponVolume = 0.25f;
            firingCone = 360.0f;

            // Both sounds are registered with the sound controller here, but nothing in this class
            // plays them.
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\heavyLaser1");

            typeOfObject = "laserBurstCannon1";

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

        public override void SpawnProjectile()
        {
            //make new projectile.
            LaserBolt1 tempProjectile = new LaserBolt1();
            tempProjectile.owner = owner;
            tempProjectile.damage = damage;
            rand = new Random(game.RandomSeed());

            //create projectile in game world.
            tempProjectile.Initialize(game, goContent, goGraphics, worldPosition,
                projectileDirection, id);
            // Setting damage again after Initialize means the bolt ends up holding this weapon's
            // damage value whatever Initialize did to it.
            tempProjectile.damage = damage;
            // Red and blue each get 0.1 plus (rand.Next(0,100)-50)/1000, which puts them between
            // 0.05 and 0.149; green is fixed at 255.
            tempProjectile.hitColor = new Vector3(0.1f + ((float)(rand.Next(0, 100) - 50) / 1000.0f), 255.00f, 0.1f + ((float)(rand.Next(0, 100) - 50) / 1000.0f));

            //make cooler.
            tempProjectile.size *= 3.0f;
            tempProjectile.displaySize *= 9.0f;
            // Each pass overwrites modelRadius, so the last mesh's bounding sphere decides it,
            // scaled by 100 and by the tripled size.
            for (int j = 0; j < tempProjectile.getObjectModel().Meshes.Count; j++)
            {
                tempProjectile.modelRadius = tempProjectile.getObjectModel().Meshes[j].BoundingSphere.Radius * 100.0f * tempProjectile.size;
            }
            tempProjectile.displayShape = new Vector3(0.66f, 1.00f, 1.00f);

            //set system.
            currentSystem = ownerObject.currentSystem;
            tempProjectile.currentSystem = ownerObject.currentSystem;

            //offset and correct destination.
            accuracy = 0.96f;
            Vector3 shotAccuracy = Vector3.Zero;
            rand = new Random(game.RandomSeed());
            // The spread is distance × 0.04 × a step from -5 to 4. For example, at a distance of
            // 10000 the X offset falls between -2000 and 1600 in steps of 400, and Y (×0.75) falls
            // between -1500 and 1200.
            shotAccuracy.X = Vector3.Distance(weaponTarget.position, position) *
                (1.0f - accuracy) *
                (float)(rand.Next(0, 10) - 5);
            shotAccuracy.Y = Vector3.Distance(weaponTarget.position, position) *
                (1.0f - accuracy) * 0.75f *
                (float)(rand.Next(0, 10) - 5);
            shotAccuracy.Z = Vector3.Distance(weaponTarget.position, position) *
                (1.0f - accuracy) *
                (float)(rand.Next(0, 10) - 5);
            // The offset is added to targetLocation; the distance to weaponTarget only sets how
            // large the spread is.
            tempProjectile.destination = targetLocation + shotAccuracy;

            //set projectile stats.
            tempProjectile.speed = 85.0f;
            // Lifespan is range / (speed × 1000), so 25000 / 85000 gives about 0.294.
            tempProjectile.lifespan = range / (tempProjectile.speed * 1000.0f);
            tempProjectile.SetMovementDirection();
            AddBuffsToProjectile(tempProjectile);

            //add projectile to game world list.
            game.ActiveProjectiles.Add(tempProjectile);

            bool quality = true;
            // The flash is switched off only when particleQuality is 0; any other value keeps it.
            if (game.gameSettings.particleQuality == 0)
            {
                quality = false;
            }

            //add effect.
            if (visibleToPlayer)
            {
                float tempDis = Vector3.Distance(position, game.cameraPosition);
                // The flash needs the weapon to be visible and within effectsViewSlider of the
                // camera; the bolt is spawned either way.
                if (tempDis < game.gameSettings.effectsViewSlider)
                {
                    if (quality)
                    {
                        SpriteEffectExplosion5 spriteEffect2 = new SpriteEffectExplosion5();
                        game.ActiveSpriteEffects.Add(spriteEffect2);
                        // The effect is reached through the last index, which is the entry just
                        // appended.
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = tempProjectile.damage;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = tempProjectile.isUpgraded;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game,
                        game.Content, game.GraphicsDevice, tempProjectile.position, new Vector3(0, 0, 0), 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = tempProjectile.currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0.00f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20.0f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6.0f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.15f;
                        // The color is the hit color plus 100 per channel, so green 255 becomes
                        // 355.
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color =
                            tempProjectile.hitColor + new Vector3(100, 100, 100);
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
