/*
 * Configures a turret weapon that creates one bolt per SpawnProjectile call and animates a recoil
 * on its barrels. SpawnProjectile resets cannonMoveDir to 1. While firing, Update then pushes each
 * entry of Weapons out along wOffset.X, reverses at 300 and stops near 0, and it eases the barrels
 * back when not firing. The bolt is a red or purple LaserBolt1 that starts 100 * size toward the
 * target with no lift. A faint flash follows when the weapon is visible and particles are on.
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
    public class PlasmaCannon3 : Weapon
    {
        /// <summary>
        /// One value is shared by every entry in Weapons: 1 pushes the offset out, -0.25 pulls it
        /// back and 0 holds it.
        /// </summary>
        public float cannonMoveDir = 1;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\E\\EHeavyLaserTurretCruiser");
            glassModel = content.Load<Model>("M\\B\\E\\EHeavyLaserTurretGlassCruiser");

            size = 3.5f;
            modelRadius = 4000;
            selectionSize = 0.5f;

            typeOfObject = "plasmaTurret3Base";
            baseDamage = 1500;
            // baseDamage is assigned twice, and 3500 is the value that remains.
            baseDamage = 3500;
            range = 251000;
            chargeTime = 0; //Seconds 
            reloadTime = 0.35f;
            resetTime = 1.15f;
            firingCone = 15;
            soundImportance = 1;
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            baseWeaponVolume = 1;
            firingSoundType = "Sounds\\SE\\heavyGun";
            soundPriority = 1;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Once veterancy level 3 is reached this sets one bonus projectile, and nothing here
            // clears it.
            if (veterancyLevel3) bonusNumProjectiles = 1;
            for (int i = 0; i < Weapons.Count(); i++)
            {
                if (isFiring == true)
                {
                    // The offset moves by elapsed seconds * cannonMoveDir * 2000, so at 1 and a 16
                    // ms frame that is 32 units and 300 is reached in about 0.15 s. It is then
                    // clamped to 299 and returns at 500 units per second until it is clamped to 1
                    // and stops.
                    Weapons[i].wOffset.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * cannonMoveDir * 2000;
                    if (Weapons[i].wOffset.X >= 300)
                    {
                        cannonMoveDir = -0.25f;
                        Weapons[i].wOffset.X = 299;
                    }
                    if (Weapons[i].wOffset.X <= 0)
                    {
                        cannonMoveDir = 0;
                        Weapons[i].wOffset.X = 1;
                    }
                }
                else
                {
                    // When not firing, the offset drops by 250 units per second while it is above
                    // 0, with no clamp, so it can end a little below 0.
                    if (Weapons[i].wOffset.X > 0)
                        Weapons[i].wOffset.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * -0.25f * 1000;
                }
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
            // Each new shot restarts the outward recoil.
            cannonMoveDir = 1;
            Projectile newProjectile;
            if (veterancyLevel3)
                newProjectile = new LaserBolt1Purple();
            else
                newProjectile = new LaserBolt1Red();
            newProjectile.owner = this.owner;
            newProjectile.damage = this.damage;
            newProjectile.multiplierVSFighters = game.defaultVSFightersMultiplier;
            Vector3 spawnLoc = new Vector3(0, 0, 0);
            spawnLoc = (weaponTarget.position - position);
            spawnLoc.Y = 0;
            spawnLoc.Normalize();
            // With size 3.5 the bolt starts 350 units from the turret toward the target, at the
            // same height, since Y is reset to 0.
            spawnLoc *= 100 * size;
            spawnLoc.Y = 0f;

            newProjectile.Initialize(game, goContent, goGraphics, worldPosition + spawnLoc, projectileDirection, id);
            newProjectile.damage = damage;
            // Green and blue each land between 0.05 and 0.149, drawn from the current rand before
            // it is reseeded below.
            newProjectile.hitColor = new Vector3(255, 0.1f + (rand.Next(0, 100) - 50) / 1000f, 0.1f + (rand.Next(0, 100) - 50) / 1000f);
            if (veterancyLevel3)
                newProjectile.hitColor = new Vector3(128, 0, 255);
            newProjectile.currentSystem = this.currentSystem;
            // With accuracy 0.98 each scatter step is 2% of the distance. At 100000 units, X and Z
            // fall between -10000 and 8000, and Y falls between -7500 and 6000.
            accuracy = 0.98f;
            Vector3 accuracyOffset = Vector3.Zero;
            rand = new Random(game.RandomSeed());
            accuracyOffset.X = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5));
            accuracyOffset.Y = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5));
            accuracyOffset.Z = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5));
            newProjectile.size *= 3;
            // displayShape is replaced outright below rather than scaled.
            newProjectile.displaySize *= 20;
            for (int i = 0; i < newProjectile.getObjectModel().Meshes.Count(); i++)
            {
                // Only the last mesh's bounding radius survives, multiplied by 100 and by the
                // tripled size.
                newProjectile.modelRadius = newProjectile.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * newProjectile.size;
            }
            newProjectile.displayShape = new Vector3(0.3f, 1f, 1f);
            newProjectile.destination = targetLocation + accuracyOffset;
            newProjectile.speed = 110;
            // Lifespan is 251000 / 110000, about 2.28.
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
                    // Weapon and owner angles are summed, so the flash's (-5000, 0, 0) offset from
                    // the bolt turns with the turret's combined facing.
                    Matrix matrix1 = Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y, weapondDirectionRadians.X + ownerObject.directionRadians.X, weapondDirectionRadians.Z + ownerObject.directionRadians.Z);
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
