/*
 * Configures a turret weapon with a 360-degree firing cone that fires red laser bolts, slides the
 * gun's offset wOffset.X out and back while shooting, and adds a muzzle flash. Initialize loads
 * the model, stats and sounds and then hands off to the base weapon setup. SpawnProjectile sets
 * cannonMoveDir to 1 for each bolt it creates, which restarts the slide that Update runs while
 * isFiring is set. SpawnProjectile then builds and scatters the bolt, adds it to
 * game.ActiveProjectiles, and may add a flash to game.ActiveSpriteEffects.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    //IMPORTANT - THIS IS A PLASMA CANNON
    public class TDPlasmaCannon1Gun : Weapon
    {
        /// <summary>
        /// Signed multiplier for how fast wOffset.X changes while firing: 1 pushes it out, -0.25
        /// pulls it back, and 0 holds it still.
        /// </summary>
        public float cannonMoveDir = 1;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\E\\EHeavyLaserTurretGun");

            size = 12.5f;
            modelRadius = 4000f;
            selectionSize = 0.5f;

            typeOfObject = "plasmaTurret1Gun";

            projectileSpeed = 110;
            baseDamage = 5000f;

            range = 250000;

            baseWeaponVolume = 1f;
            chargeTime = 0f;
            reloadTime = 0.25f;
            resetTime = 0.75f;

            firingCone = 360f;

            soundImportance = 1;
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            game1.soundController.AddSound("Sounds\\SE\\heavyGun");
            firingSoundType = "Sounds\\SE\\heavyGun";

            soundPriority = 1;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (isFiring == true)
            {
                // At 2000 units per second times cannonMoveDir; with a 16.7 ms frame and direction
                // 1, each step is about 33 units, so the 300 cap is reached in roughly 0.15 s.
                wOffset.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * cannonMoveDir * 2000f;

                // Clamping to 299 and reversing at a quarter of the outward rate, which is 500 per
                // second, makes the return take about 0.6 s.
                if (wOffset.X >= 300)
                {
                    cannonMoveDir = -0.25f;
                    wOffset.X = 299;
                }

                // On reaching zero the motion stops and the offset rests at 1 until
                // SpawnProjectile sets the direction back to 1.
                if (wOffset.X <= 0)
                {
                    cannonMoveDir = 0;
                    wOffset.X = 1;
                }
            }
            else
            {
                // When the weapon is not firing, any leftover offset drains at 250 units per
                // second.
                if (wOffset.X > 0)
                {
                    wOffset.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * -0.25f * 1000f;
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Passes straight to the base weapon's targeting; FireWeapon and Draw below likewise only
        /// delegate.
        /// </summary>
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent = false)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }
        public override void SpawnProjectile()
        {
            // Restarts the outward slide in Update for this shot.
            cannonMoveDir = 1;

            LaserBolt1Red p = new LaserBolt1Red();

            if (isUpgraded == true)
            {
                p.isUpgraded = true;
            }

            p.damage = damage;

            Vector3 pO = new Vector3(0, 0, 0);

            // The spawn point is pushed toward the target in the horizontal plane only; with size
            // 12.5 the push is 800 × 12.5 = 10000 units from worldPosition.
            pO = weaponTarget.position - position;
            pO.Y = 0;
            pO.Normalize();
            pO *= 800 * (size);
            pO.Y = 0;
            p.Initialize(game, goContent, goGraphics, worldPosition + pO, new Vector3(0, 0, 0), id);

            p.size *= 8;
            p.displaySize *= 20;
            // Each pass overwrites modelRadius, so the last mesh's bounding sphere, scaled by 100
            // and by the enlarged size, is the value kept.
            for (int i = 0; i < p.getObjectModel().Meshes.Count; i++)
            {
                p.modelRadius = p.getObjectModel().Meshes[i].BoundingSphere.Radius * 100f * p.size;
            }

            p.displayShape = new Vector3(0.3f, 1f, 1f);

            p.damage = damage;

            p.currentSystem = currentSystem;

            accuracy = 0.9975f;

            Vector3 spread = Vector3.Zero;
            rand = new Random(game.RandomSeed());
            // rand.Next(0, 10) yields 0 to 9, so the factor runs from -5 to 4; at a distance of
            // 100000 with 1 - 0.9975 = 0.0025, X and Z land -1250 to 1000 off target and Y a
            // quarter of that.
            spread.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            spread.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.25f * (rand.Next(0, 10) - 5);
            spread.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);

            p.destination = targetLocation + spread;
            p.directionRadians = new Vector3(directionRadians.X, weapondDirectionRadians.Y + directionRadians.Y, directionRadians.Z);

            p.speed = 110;

            // 250000 / (110 × 1000) ≈ 2.27, so the bolt's lifespan is tied to the weapon's range.
            p.lifespan = range / (p.speed * 1000);

            p.SetMovementDirection();

            p.owner = owner;

            AddBuffsToProjectile(p);

            game.ActiveProjectiles.Add(p);

            // The flash is skipped when the weapon is not visible to the player or particle
            // quality is 0.
            if (visibleToPlayer == true)
            {
                bool createChildren = true;

                if (game.gameSettings.particleQuality == 0) { createChildren = false; }

                if (createChildren == true)
                {
                    // Combines the gun's and its owner's rotations so the flash is offset from the
                    // bolt by (-5000, 0, 0) turned into that frame.
                    Matrix world = Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y, weapondDirectionRadians.X + ownerObject.directionRadians.X, weapondDirectionRadians.Z + ownerObject.directionRadians.Z);

                    game.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = p.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = p.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, p.position + Vector3.Transform(new Vector3(-5000, 0, 0), world), new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = p.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                    // The flash expands 20 times faster and lasts a sixth as long as the effect's
                    // own values, and adding 100 to each channel brightens the bolt's hit color.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = p.hitColor + new Vector3(100, 100, 100);
                }
            }
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
