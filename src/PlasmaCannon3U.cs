/*
 * Defines a cruiser plasma turret that fires laser bolts with a firingCone of 15, no charge time
 * and a 0.35 reload. Update applies the slide to the wOffset.X of every entry in Weapons rather
 * than to itself, and one cannonMoveDir drives all of them. SpawnProjectile resets that direction
 * to 1 and creates a red or purple bolt aimed with 2 percent scatter. It registers the bolt in
 * game.ActiveProjectiles and, when the shot is visible, adds a muzzle flash.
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
    public class PlasmaCannon3U : Weapon
    {
        /// <summary>
        /// One slide factor shared by every entry in Weapons: 1 pushes the offsets out, -0.25 pulls
        /// them back at a quarter of the speed, and 0 stops them.
        /// </summary>
        public float cannonMoveDir = 1.0f;


        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\U\\UHeavyLaserTurretCruiser");
            glassModel = content.Load<Model>("M\\B\\U\\UHeavyLaserTurretGlassCruiser");
            
            size = 4.25f;
            modelRadius = 4000f;
            selectionSize = 1f * 0.5f;
            typeOfObject = "plasmaTurret3UBase";
            baseDamage = 3500;
            // 200000 * 1.255 = 251000; the bolt lifespan is derived from this value.
            range = 200000 * 1.255f;
            chargeTime = 0.0f;
            reloadTime = 0.35f;
            resetTime = 1.15f;
            firingCone = 15;
            soundImportance = 1;
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            game1.soundController.AddSound("Sounds\\SE\\firing1");
            baseWeaponVolume = 1.0f;

            firingSoundType = "Sounds\\SE\\heavyGun";
            soundPriority = 1;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }


        public override void Update(AdjustedGameTime gameTime)
        {
            // Level 3 sets one bonus projectile on each update, and nothing here clears it.
            if (veterancyLevel3 == true)
            {
                bonusNumProjectiles = 1;
            }

            // Because cannonMoveDir is shared, the first entry to reach 300 flips the direction
            // for the entries after it in the same pass. Example: with entries at 290 and 280 and
            // a 10 ms step, the first gains 20 and is clamped to 299, setting -0.25. The second
            // then moves by -5, to 275.
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (isFiring == true)
                {
                    Weapons[i].wOffset.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * cannonMoveDir * 2000f;
                    if (Weapons[i].wOffset.X >= 300)
                    {
                        cannonMoveDir = -0.25f;
                        Weapons[i].wOffset.X = 299;
                    }
                    if (Weapons[i].wOffset.X <= 0)
                    {
                        cannonMoveDir = 0f;
                        Weapons[i].wOffset.X = 1;
                    }
                }
                else
                {
                    // Idle entries drift back at 250 units per second while above zero.
                    if (Weapons[i].wOffset.X > 0)
                    {
                        Weapons[i].wOffset.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * -0.25f * 1000;
                    }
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
            proj1.owner = owner;
            proj1.damage = damage;
            proj1.multiplierVSFighters = game.defaultVSFightersMultiplier;

            Vector3 relationshipToTarget = new Vector3(0f, 0f, 0f);

            // This is a horizontal unit vector toward the target scaled by 100 * size = 425, so
            // the bolt starts 425 units from worldPosition on the target's side.
            relationshipToTarget = weaponTarget.position - position;
            relationshipToTarget.Y = 0;
            relationshipToTarget.Normalize();
            relationshipToTarget *= 100f * size;
            relationshipToTarget.Y = 0;

            // The rotation comes from projectileDirection here, and directionRadians is not set on
            // the bolt afterwards.
            proj1.Initialize(game, goContent, goGraphics, worldPosition + relationshipToTarget, projectileDirection, id);

            proj1.damage = damage;
            // Green and blue fall between 0.05 and 0.149, from (0..99 - 50) / 1000 drawn on the
            // existing rand; level 3 replaces the colour with purple.
            proj1.hitColor = new Vector3(255, 0.1f + (rand.Next(0, 100) - 50) / 1000f, 0.1f + (rand.Next(0, 100) - 50) / 1000f);
            if (veterancyLevel3 == true)
            {
                proj1.hitColor = new Vector3(128, 0, 255);
            }

            
            proj1.currentSystem = currentSystem;
            accuracy = 0.98f;
            Vector3 locationOffset =  Vector3.Zero;

            // A fresh seed is used for the aim scatter. Each axis is distance * 0.02 * k, with k
            // from -5 to 4, and Y is further multiplied by 0.75. At 50000 units one step is 1000,
            // so X and Z span -5000 to 4000 and Y spans -3750 to 3000.
            rand = new Random(game.RandomSeed());
            locationOffset.X = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);
            locationOffset.Y = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            locationOffset.Z = Vector3.Distance(weaponTarget.position, position) * (1 - accuracy) * (rand.Next(0, 10) - 5);


            proj1.size *= 3;

            proj1.displaySize *= 20f;
            // Only the last mesh's radius survives this loop, scaled by 100 and by the tripled
            // size.
            for (int i = 0; i < proj1.getObjectModel().Meshes.Count; i++)
            {
                proj1.modelRadius = proj1.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * proj1.size;
            }

            proj1.displayShape = new Vector3(0.3f, 1f, 1f);

            proj1.destination = targetLocation + locationOffset;
            proj1.speed = 110f;
            // 251000 / 110000 gives about 2.28.
            proj1.lifespan = range / (proj1.speed * 1000);

            // Runs once destination and speed are both set.
            proj1.SetMovementDirection();

            AddBuffsToProjectile(proj1);
            game.ActiveProjectiles.Add(proj1);

            if (visibleToPlayer == true)
            {
                
                bool displayExtra = true;
                // No flash is added when particle quality is 0.
                if (game.gameSettings.particleQuality == 0)
                {
                    displayExtra = false;
                }
                if (displayExtra == true)
                {
                    // Weapon plus owner rotation places the flash 5000 units back along local X
                    // from the bolt's position.
                    Matrix projectionMatrix = Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y, weapondDirectionRadians.X + ownerObject.directionRadians.X, weapondDirectionRadians.Z + ownerObject.directionRadians.Z);
                    SpriteEffectExplosion5 newSpriteEffect = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(newSpriteEffect);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = proj1.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = proj1.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, proj1.position + Vector3.Transform(new Vector3(-5000, 0, 0), projectionMatrix), new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = proj1.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // Makes a faster, shorter, fainter burst: explode rate times 20, lifespan
                    // divided by 6, alpha 0.2, and the hit colour plus 100 in each channel as its
                    // tint.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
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
