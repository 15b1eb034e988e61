/*
 * Defines a turret gun that fires one laser bolt per spawn toward its weapon target: red normally,
 * purple at veterancy level 3. Initialize fills in stats, model and sounds before calling the
 * Weapon base. SpawnProjectile builds the bolt, registers it in game.ActiveProjectiles, adds a
 * muzzle flash when the shot is visible, and resets cannonMoveDir to 1. Update then uses that
 * field to slide wOffset.X out and back while firing.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

using BFC = Microsoft.Xna.Framework.Graphics.BlendFunction;
using BF = Microsoft.Xna.Framework.Graphics.Blend;
using Steamworks;

namespace EmpyreanFrontier
{
    public class PlasmaCannon1Gun : Weapon
    {
        /// <summary>
        /// Slide factor for wOffset.X: 1 moves it outward, -0.25 brings it back at a quarter of the
        /// speed, and 0 holds it until SpawnProjectile sets 1 again.
        /// </summary>
        public float cannonMoveDir = 1.0f;


        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            inheritsRotation = true;
            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\E\\EHeavyLaserTurretGun");
            
            size = 10.0f;
            modelRadius = 4000f;
            selectionSize = 1f * 0.5f;
            typeOfObject = "plasmaTurret1Gun";
            baseDamage = 3000;
            // 200000 * 1.25 = 250000; SpawnProjectile derives the bolt lifespan from this value.
            range = 200000 * 1.25f;
            baseWeaponVolume = 1.0f;
            chargeTime = 0.25f;
            reloadTime = 0.5f;
            resetTime = 1.5f;
            firingCone = 360;
            soundImportance = 1;
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            game1.soundController.AddSound("Sounds\\SE\\heavyGun");

            firingSoundType = "Sounds\\SE\\heavyGun";
            soundPriority = 0;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }


        public override void Update(AdjustedGameTime gameTime)
        {
            // Sets bonusNumProjectiles to 1 on every update at level 3; nothing here sets it back.
            if (veterancyLevel3 == true)
            {
                bonusNumProjectiles = 1;
            }

            if (isFiring == true)
            {
                // Moves 2000 * cannonMoveDir units per second. Example: with 16 ms frames it gains
                // 32 a frame and passes 300 in about ten frames. It is then clamped to 299 and
                // returns at 500 per second, and is finally held at 1 with direction 0.
                wOffset.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * cannonMoveDir * 2000f;
                if (wOffset.X >= 300)
                {
                    cannonMoveDir = -0.25f;
                    wOffset.X = 299;
                }
                if (wOffset.X <= 0)
                {
                    cannonMoveDir = 0f;
                    wOffset.X = 1;
                }
            }
            else
            {
                // When not firing, the offset eases back at 250 units per second while it is above
                // zero.
                if (wOffset.X > 0)
                {
                    wOffset.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * -0.25f * 1000;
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
            cannonMoveDir = 1f;
            Projectile proj1;
            if (veterancyLevel3 == true)
            {
                proj1 = new LaserBolt1Purple();
            }
            else
            {
                proj1 = new LaserBolt1Red();
            }
            if (isUpgraded == true)
            {
                proj1.isUpgraded = true;
            }
            proj1.damage = damage;
            proj1.multiplierVSFighters = game.defaultVSFightersMultiplier;

            Vector3 relationshipToTarget = new Vector3(0f, 0f, 0f);

            // The offset toward the target lies in the horizontal plane only: Y is zeroed before
            // normalizing, and the result is scaled by 800 * size = 8000. The bolt therefore
            // starts 8000 units from worldPosition, on the target's side.
            relationshipToTarget = weaponTarget.position - position;
            relationshipToTarget.Y = 0;
            relationshipToTarget.Normalize();
            relationshipToTarget *= 800f * size;
            relationshipToTarget.Y = 0;

            proj1.Initialize(game, goContent, goGraphics, worldPosition + relationshipToTarget, new Vector3(0, 0, 0), id);

            // Green and blue each get 0.1 plus (0..99 - 50) / 1000, so they fall between 0.05 and
            // 0.149; veterancy level 3 then overwrites this with a fixed purple.
            proj1.hitColor = new Vector3(255, 0.1f + (rand.Next(0, 100) - 50) / 1000f, 0.1f + (rand.Next(0, 100) - 50) / 1000f);
            if (veterancyLevel3 == true)
            {
                proj1.hitColor = new Vector3(128, 0, 255);
            }

            proj1.size *= 3;
            proj1.displaySize *= 20f;
            // Each pass overwrites modelRadius, so the value kept comes from the last mesh: its
            // bounding-sphere radius times 100 times the already tripled size.
            for (int i = 0; i < proj1.getObjectModel().Meshes.Count; i++)
            {
                proj1.modelRadius = proj1.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * proj1.size;
            }
            proj1.displayShape = new Vector3(0.3f, 1f, 1f);
            proj1.damage = damage;
            proj1.currentSystem = currentSystem;
            accuracy = 0.97f;
            Vector3 locationOffset = Vector3.Zero;

            // Reseeded after the colour jitter, so only the aim offsets below draw from
            // game.RandomSeed().
            rand = new Random(game.RandomSeed());
            // Each axis is distance * 0.03 * k, with k from -5 to 4. At 100000 units one step is
            // 3000, so X and Z span -15000 to 12000, and Y (times 0.25) spans -3750 to 3000.
            locationOffset.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            locationOffset.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.25f * (rand.Next(0, 10) - 5);
            locationOffset.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);

            proj1.destination = targetLocation + locationOffset;
            proj1.directionRadians =  new Vector3(directionRadians.X, weapondDirectionRadians.Y + directionRadians.Y, directionRadians.Z);
            proj1.speed = 110f;
            // 250000 / (110 * 1000) gives about 2.27.
            proj1.lifespan = range / (proj1.speed * 1000);
            proj1.SetMovementDirection();

            proj1.owner = owner;
            AddBuffsToProjectile(proj1);
            game.ActiveProjectiles.Add(proj1);

            if (visibleToPlayer == true)
            {
                
                bool displayExtra = true;
                // Particle quality 0 suppresses the flash even for visible shots.
                if (game.gameSettings.particleQuality == 0)
                {
                    displayExtra = false;
                }
                if (displayExtra == true)
                {
                    // This combined weapon and owner rotation places the flash 5000 units back
                    // along local X from the bolt.
                    Matrix projectionMatrix = Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y, weapondDirectionRadians.X + ownerObject.directionRadians.X, weapondDirectionRadians.Z + ownerObject.directionRadians.Z);
                    SpriteEffectExplosion5 newSpriteEffect = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(newSpriteEffect);
                    // Each line re-reads the last entry of ActiveSpriteEffects, which right after
                    // Add is newSpriteEffect.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = proj1.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = proj1.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, proj1.position + Vector3.Transform(new Vector3(-5000, 0, 0), projectionMatrix), new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = proj1.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                    // Adds 100 to each channel; for example (255, 0.1, 0.1) becomes (355, 100.1,
                    // 100.1).
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = proj1.hitColor + new Vector3(100, 100, 100);
                }
                
            }

        }
        
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);

        }

    }

}
