/*
 * Defines a rapid-fire laser turret weapon. Initialize sets damage, a 201000 range and the firing
 * sound, and Update picks the delay between shots from the veterancy flag each frame.
 * SpawnProjectile builds a laser bolt, aims it at the target location with a random spread and
 * registers it in game.ActiveProjectiles. When the turret is visible and particles are on, it also
 * adds a muzzle flash sprite effect. CheckTarget and FireWeapon defer to the base weapon.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class GatlingLaser1 : Weapon
    {
        //initialize any variables
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\E\\EGatlingTurret");
            size = 10;
            modelRadius = 4000;
            selectionSize = 0.5f;
            typeOfObject = "gatlingTurretBase";
            baseDamage = 1.0f * 250;

            range = 1000 * 201;

            chargeTime = 0.0f;
            reloadTime = 0.00f;
            // This resetTime is replaced on the first Update, which sets 0.2 or 0.4 depending on
            // veterancy.
            resetTime = 1.0f * 0.2f;

            firingCone = 360;

            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            soundShotCount = 6;
            firingSoundType = "Sounds\\SE\\gatling1";
            soundPriority = 0;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
           // Re-chosen every frame, so a level 3 veteran waits 0.2 between shots against 0.4
           // otherwise, firing twice as often.
           if (veterancyLevel3 == true)
            {
                resetTime = 0.2f;
            }
            else
            {
                resetTime = 0.4f;
            }
           
            base.Update(gameTime);
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return (base.CheckTarget(checkTarget, overrideCurrent));
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }

        public override void SpawnProjectile()//spawn projectile to fire at target //should be called at the same time the weapon appears to fire
        {
            Projectile newProjectile;

            // Level 3 veterans fire blue bolts and get a fixed blue hit colour instead of the
            // green default below.
            if (veterancyLevel3 == true)
            {
                newProjectile = new LaserBolt1Blue();
            }
            else
            {
                newProjectile = new LaserBolt1();
            }

            //projectile spawning!
            newProjectile.owner = owner;
            newProjectile.damage = damage;
            newProjectile.multiplierVSFrigates = game.defaultVSFrigatesMultiplier;

            Vector3 projectilePosition1 = new Vector3(0, 0, 0);
            // Bolts start beside the turret, not at its centre. The horizontal direction to the
            // target is scaled to 1300 * size, 13000 at size 10, and lowered by 100 * size, 1000,
            // before being added to worldPosition.
            projectilePosition1 = weaponTarget.position - position;
            projectilePosition1.Y = 0;

            projectilePosition1.Normalize();
            projectilePosition1 *= 1300 * size;

            projectilePosition1.Y = -100 * size;

            newProjectile.Initialize(game, goContent, goGraphics, worldPosition + projectilePosition1, projectileDirection, id);
            newProjectile.damage = damage;

            // Red and blue each get 0.1 plus (0..99 - 50) / 1000, a range of 0.05 to 0.149, with
            // green fixed at 255.
            newProjectile.hitColor = new Vector3(0.1f + ((rand.Next(0, 100) - 50) / 1000.0f), 255.0f, 0.1f + ((rand.Next(0, 100) - 50) / 1000.0f)); //default

            if (veterancyLevel3 == true)
            {
                newProjectile.hitColor = new Vector3(64, 128, 255);
            }

            newProjectile.currentSystem = currentSystem;

            accuracy = 0.997f;

            Vector3 randomDisplacement = Vector3.Zero;
            // rand is reseeded from game.RandomSeed() after the hit colour is chosen, so only the
            // spread below draws from the new sequence.
            rand = new Random(game.RandomSeed());
            // Each axis is offset by distance * 0.003 * (n - 5), with n from 0 to 9. At a distance
            // of 100000 one step is 300, giving -1500 to 1200 on X and Z and three quarters of
            // that on Y.
            randomDisplacement.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * ((float)rand.Next(0, 10) - 5);
            randomDisplacement.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * ((float)rand.Next(0, 10) - 5) * 0.75f;
            randomDisplacement.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * ((float)rand.Next(0, 10) - 5);

            newProjectile.size *= 4.0f;
            newProjectile.displaySize *= 6.0f;

            // Each pass overwrites modelRadius, so the radius kept comes from the last mesh,
            // scaled by 100 and the enlarged size.
            for (int i = 0; i < newProjectile.getObjectModel().Meshes.Count; i++)
            {
                newProjectile.modelRadius = newProjectile.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * newProjectile.size;
            }


            // The spread is added to targetLocation, not to the target's current position.
            newProjectile.destination = targetLocation + randomDisplacement;

            // At speed 90, the lifespan set below is 201000 / 90000, about 2.23, so the bolt flies
            // roughly the weapon's range.
            newProjectile.speed = 90;

            //calculate time before projectile deletion based on range (before it hits what it's firing at)
            newProjectile.lifespan = range / (newProjectile.speed * 1000);
            //calculate time before projectile deletion based on range


            newProjectile.SetMovementDirection();

            //projectile upgrade effect
            AddBuffsToProjectile(newProjectile);
            //projectile upgrade effect

            //lastly, add the new projectile to the list of active projectiles
            game.ActiveProjectiles.Add(newProjectile);

            //the effect emitted from the weapon visually
            if (visibleToPlayer == true)
            {
                bool isExplosionEnabled = true;

                // Particle quality 0 turns the muzzle flash off; any other setting keeps it.
                if (game.gameSettings.particleQuality == 0)
                {
                    isExplosionEnabled = false;
                }

                if (isExplosionEnabled == true)
                {
                    // Yaw, pitch and roll add the weapon's angles to its owner's, so the flash
                    // offset of (-5000, 0, 0) is turned into the turret's facing before being
                    // added to the bolt's position.
                    Matrix rotationEmitter = Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y, weapondDirectionRadians.X + ownerObject.directionRadians.X, weapondDirectionRadians.Z + ownerObject.directionRadians.Z);

                    SpriteEffectExplosion5 newSpriteEffect = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(newSpriteEffect);
                    // Each property is set through the last list entry, which is the effect added
                    // just above.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = newProjectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = newProjectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, newProjectile.position + Vector3.Transform(new Vector3(-5000, 0, 0), rotationEmitter), new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = newProjectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // A faster explosion rate, a sixth of the usual lifespan and a base alpha of
                    // 0.2 make the flash brief and faint; its colour is the hit colour raised by
                    // 100 on each channel.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;

                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = newProjectile.hitColor + new Vector3(100, 100, 100);
                }
            }
        }

        /// <summary>
        /// Empty and without a call to base.Draw, so this override draws nothing for the turret
        /// itself.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

        }

    }
}
