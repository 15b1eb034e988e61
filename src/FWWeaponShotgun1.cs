/*
 * Defines a turret weapon that fires a spread of twelve laser bolts per shot instead of one.
 * Initialize sets the model, damage, range, timing and firing sound, then hands off to the Weapon
 * base class. Update, CheckTarget, FireWeapon and the two draw methods only defer to that base.
 * SpawnProjectile builds each bolt with its own random aim error around targetLocation and adds it
 * to game.ActiveProjectiles. It also adds one flash effect when the turret is visible to the
 * player and particles are enabled.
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
    public class FWWeaponShotgun1 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;

            objectModel = content.Load<Model>("M\\B\\U\\flagshipShotgunTurret1");
            glassModel = content.Load<Model>("M\\B\\U\\flagshipShotgunTurret1Glass");
            size = 6.0f;
            modelRadius = 4000;
            selectionSize = 1.0f;


            typeOfObject = "FWWeaponShotgun1";



            baseDamage = 100;
            range = 200000.0f;
            chargeTime = 0.0f;
            reloadTime = 0.0f;
            resetTime = 1.4f * 1.5f;
            resetTime = 1.0f * 1.5f;

            firingCone = 360;



            game1.soundController.AddSound("Sounds\\SE\\shotgun1");
            game1.soundController.AddSound("Sounds\\SE\\shotgun1");
            firingSoundType = "Sounds\\SE\\shotgun1";
            soundPriority = 0; // 0 for high, 1 for low

            // Base Initialize runs last, so it already sees the model, size, damage and sound
            // values set above.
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

            Projectile tempLaser;

            if (veterancyLevel3)
                tempLaser = new LaserBolt1Blue();
            else
                tempLaser = new LaserBolt1();


            // Each pass builds a new bolt, so after the loop tempLaser refers to the twelfth one,
            // which the flash effect below reads for its damage, colour, position and system.
            for (int i = 0; i < 12; i++)
            {
                if (veterancyLevel3)
                    tempLaser = new LaserBolt1Blue();
                else
                    tempLaser = new LaserBolt1();

                tempLaser.owner = owner;
                tempLaser.damage = damage;

                Vector3 firingLocation = new Vector3(0.0f, 0.0f, 0.0f);

                // The spawn offset points from the turret toward the target with the height
                // difference removed, then is scaled to 204 × size = 204 × 6 = 1224 units from
                // worldPosition.
                firingLocation = (weaponTarget.position - position);
                firingLocation.Y = 0;
                firingLocation.Normalize();
                firingLocation *= 204f * size;

                tempLaser.Initialize(game, goContent, goGraphics, worldPosition + firingLocation, projectileDirection, id);
                tempLaser.damage = damage;
                // rand.Next(0, 100) gives 0..99, so X and Z each land in 0.1 + (-50..49)/1000,
                // which is 0.05..0.149, while Y is fixed at 255.
                tempLaser.hitColor = new Vector3(0.1f + ((rand.Next(0, 100) - 50) / 1000.0f), 255f, 0.1f + ((rand.Next(0, 100) - 50) / 1000.0f));
                if (veterancyLevel3)
                    tempLaser.hitColor = new Vector3(64f, 128, 255);
                tempLaser.currentSystem = currentSystem;

                accuracy = 0.975f;
                Vector3 error = Vector3.Zero;

                // The generator is reseeded from game.RandomSeed() before every bolt, so each
                // bolt's spread comes from whatever that call returns at that moment.
                rand = new Random(game.RandomSeed());
                // Spread grows with distance: 1 - 0.975 = 0.025, so at 100000 units each step is
                // 2500, and Next(0, 10) - 5 gives -5..4, so X and Z fall in -12500..10000 and Y,
                // scaled by 0.25, falls in -3125..2500.
                error.X = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy)) * (rand.Next(0, 10) - 5);
                error.Y = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy)) * 0.25f * (rand.Next(0, 10) - 5);
                error.Z = (Vector3.Distance(weaponTarget.position, position) * (1 - accuracy)) * (rand.Next(0, 10) - 5);


                tempLaser.size *= 3.0f;
                tempLaser.displaySize *= 4f;

                // Every mesh overwrites modelRadius, so the result comes from the last mesh's
                // bounding sphere radius × 100 × the tripled size.
                for (int j = 0; j < tempLaser.getObjectModel().Meshes.Count; j++)
                    tempLaser.modelRadius = tempLaser.getObjectModel().Meshes[j].BoundingSphere.Radius * 100 * tempLaser.size;



                // Bolts aim at targetLocation plus their own error; weaponTarget.position only
                // sets the error size and the spawn direction.
                tempLaser.destination = targetLocation + error;

                tempLaser.speed = 80;
                // Lifespan is range over speed × 1000: 200000 / 80000 = 2.5.
                tempLaser.lifespan = range / (tempLaser.speed * 1000);



                tempLaser.SetMovementDirection();

                AddBuffsToProjectile(tempLaser);


                game.ActiveProjectiles.Add(tempLaser);
            }


            if (visibleToPlayer)
            {
                bool doIt = true;

                // A particleQuality of 0 skips the flash, but the bolts are still fired.
                if (game.gameSettings.particleQuality == 0)
                    doIt = false;


                if (doIt)
                {
                    // Yaw, pitch and roll add the turret's own angles to the owner ship's, giving
                    // the weapon's facing in world space.
                    Matrix rotationMatrix = Matrix.CreateFromYawPitchRoll(weapondDirectionRadians.Y + ownerObject.directionRadians.Y, weapondDirectionRadians.X + ownerObject.directionRadians.X, weapondDirectionRadians.Z + ownerObject.directionRadians.Z);

                    game.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());

                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = tempLaser.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = tempLaser.isUpgraded;

                    // The flash is placed 5000 units along the rotated -X axis from the last
                    // bolt's position.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, tempLaser.position + Vector3.Transform(new Vector3(-5000, 0, 0), rotationMatrix), new Vector3(0, 0, 0), 0);

                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = tempLaser.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // Raising explodeRate 20 times and cutting lifespan to a sixth turn the effect
                    // into a short, faint burst at base alpha 0.2.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 6.0f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;

                    // The flash colour is the last bolt's hit colour lifted by 100 on each
                    // channel.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = tempLaser.hitColor + new Vector3(100,100,100);
                }
            }
        }

        public override void DrawGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.DrawGlass(gameTime, graphicsDevice, View, Projection);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
