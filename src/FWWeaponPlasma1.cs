using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;

#if WINDOWS_PHONE
#endif

namespace EmpyreanFrontier
{
    public class FWWeaponPlasma1 : Weapon
    {
        public float cannonMoveDir = 1f;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\U\\UHeavyLaserTurretCruiser");
            glassModel = content.Load<Model>("M\\B\\U\\UHeavyLaserTurretGlassCruiser");
            size = 6;
            modelRadius = 4000;
            selectionSize = 0.5f;
            typeOfObject = "FWWeaponPlasma1Base";

            range = 250000; //minimum range of weapon
            baseDamage = 3000;
            baseWeaponVolume = 1;
            chargeTime = 0;
            reloadTime = 0.25f;
            resetTime = 1.25f;
            firingCone = 360;
            soundImportance = 1;

            game1.soundController.AddSound("Sounds\\SE\\firing1");
            game1.soundController.AddSound("Sounds\\SE\\firing1");

            hasFiringSound = false;
            baseWeaponVolume = 0.5f;
            firingSoundType = "Sounds\\SE\\heavyGun";
            soundPriority = 0; //0 - high priority, 1 - med. priority


            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (veterancyLevel3)
                bonusNumProjectiles = 1;

            for (int i = 0; i < Weapons.Count; i++)
            {
                if (isFiring)
                {
                    Weapons[i].wOffset.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * cannonMoveDir * 2000; //actually does move
                    if (Weapons[i].wOffset.X >= 300)
                    {
                        cannonMoveDir = -0.25f;
                        Weapons[i].wOffset.X = 300 - 1;
                    }
                    if (Weapons[i].wOffset.X <= 0)
                    {
                        cannonMoveDir = 0;
                        Weapons[i].wOffset.X = 0 + 1;
                    }
                }
                else if (Weapons[i].wOffset.X > 0)
                    Weapons[i].wOffset.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0) * -0.25f * 1000; //returns slowly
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
            cannonMoveDir = 1;

            Projectile tempProjectile;

            if (veterancyLevel3)
            {
                tempProjectile = new LaserBolt1Purple();
                tempProjectile.owner = owner;
                tempProjectile.damage = damage;
            }
            else
            {
                tempProjectile = new LaserBolt1Red();
                tempProjectile.owner = owner;
                tempProjectile.damage = damage;
            }

            Vector3 distance = new Vector3(0, 0, 0);

            distance = weaponTarget.position - position;
            distance.Y = 0;
            distance.Normalize();
            distance = distance * 100 * size;
            distance.Y = 0;

            tempProjectile.Initialize(game, goContent, goGraphics, worldPosition + distance, projectileDirection, id);
            tempProjectile.damage = damage;

            tempProjectile.hitColor = new Vector3(255, 0.1f + (rand.Next(0, 100) - 50) / 1000f, 0.1f + (rand.Next(0, 100) - 50) / 1000f);
            if (veterancyLevel3)
                tempProjectile.hitColor = new Vector3(128, 0, 255);
            tempProjectile.currentSystem = this.currentSystem;

            accuracy = 0.98f;

            Vector3 accuracyOffset = Vector3.Zero;
            rand = new Random(game.RandomSeed());
            accuracyOffset.X = Vector3.Distance(weaponTarget.position, position) * (1f - accuracy) * (rand.Next(0, 10) - 5);
            accuracyOffset.Y = Vector3.Distance(weaponTarget.position, position) * (1f - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            accuracyOffset.Z = Vector3.Distance(weaponTarget.position, position) * (1f - accuracy) * (rand.Next(0, 10) - 5);

            tempProjectile.size = tempProjectile.size * 3;
            tempProjectile.displaySize = tempProjectile.displaySize * 20;

            for (int i = 0; i < tempProjectile.getObjectModel().Meshes.Count; i++)
                tempProjectile.modelRadius = tempProjectile.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * tempProjectile.size;
            tempProjectile.displayShape = new Vector3(0.3f, 1, 1);

            tempProjectile.destination = targetLocation + accuracyOffset;
            tempProjectile.speed = 110;
            tempProjectile.lifespan = range / (tempProjectile.speed * 1000);

            tempProjectile.SetMovementDirection();
            AddBuffsToProjectile(tempProjectile);

            game.ActiveProjectiles.Add(tempProjectile);

            //add muzzleFlash effect for projectileWeapon!

            if (visibleToPlayer)
            {
                bool displayMuzzleFlash = true;
                if (game.gameSettings.particleQuality == 0)
                    displayMuzzleFlash = false;

                if (displayMuzzleFlash)
                {
                    Matrix projectileDirectionMatrix = Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y,
                              weapondDirectionRadians.X + ownerObject.directionRadians.X,
                              weapondDirectionRadians.Z + ownerObject.directionRadians.Z);

                    SpriteEffectExplosion5 tempSpriteExplosion = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(tempSpriteExplosion);

                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = tempProjectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = tempProjectile.isUpgraded;

                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice,
                        tempProjectile.position + Vector3.Transform(new Vector3(-5000, 0, 0), projectileDirectionMatrix),
                        new Vector3(0, 0, 0), 0);

                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = tempProjectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = tempProjectile.hitColor + new Vector3(100, 100, 100);
                }
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
