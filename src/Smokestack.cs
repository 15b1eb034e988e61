/*
 * Defines a weapon that keeps itself firing and, for each spawned shot, emits a zero-damage cloud
 * sprite effect into the game's shared effect list. Initialize fills the weapon's tuning fields
 * and then hands off to the base class. Update raises the firing flag on every tick before the
 * base update runs. SpawnProjectile builds and configures the cloud effect, and the remaining
 * overrides only delegate to the base weapon.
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
     public class Smokestack : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            canRotate = false;
            hasModel = true;
            typeOfObject = "smokestack";
            objectModel = content.Load<Model>("M\\P\\clouds1");

            size = 0.001f;
            modelRadius = 4000;

            selectionSize = 0.5f;
            numProjectiles = 5;
            firesWithoutTarget = true;
            baseDamage = 200.0f;

            range = 201000;
            chargeTime = 0.0f;
            reloadTime = 0.225f;
            resetTime = 0.0f;
            firingCone = 360.0f;
            hasFiringSound = false;

            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            // The tuning fields are assigned before this call, so they are already in place when
            // the base initialization runs.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            
                
            // Set on every tick before base.Update, so the base weapon logic always sees the
            // weapon as firing. This works together with firesWithoutTarget and the 360-degree
            // firingCone.
            isFiring = true;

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
            // Nothing is spawned while the weapon is hidden from the player, so a hidden
            // smokestack adds no effects to the shared list.
            if (visibleToPlayer)
            {
                // A new generator is seeded from the game on each call. Next's upper bound is
                // exclusive, so each rotation axis falls in 0 to 359.
                System.Random rand = new System.Random(game.RandomSeed());
                Vector3 projectileRotation = new Vector3(0, 0, 0);
                
                projectileRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
               
                // The direction starts as the unit vector from this weapon toward its owner, is
                // scaled to 0.66, gets a random offset of about -1 to +1 per axis, and is
                // renormalized. Example: with the owner straight up it starts as (0,0.66,0), and
                // an offset of (0.5,-0.25,0.1) gives (0.5,0.41,0.1) before normalizing. If the
                // owner sits exactly at worldPosition, the vector stays zero.
                Vector3 randomForwardVector = ownerObject.position - worldPosition;
                if (randomForwardVector.Length() >  0)
                {
                    randomForwardVector.Normalize();
                    randomForwardVector *= 0.66f;
                    randomForwardVector += (new Vector3((float)(rand.Next(-360, 360)), (float)(rand.Next(-360, 360)), (float)(rand.Next(-360, 360)))) / 360;
                    randomForwardVector.Normalize();
                }



                


                SpriteEffectClouds tempEffect3 = new SpriteEffectClouds();
                // Every following line reaches the effect through the last list index, so this
                // relies on the Add placing it at the end and on nothing else being appended
                // before setup finishes.
                game.ActiveSpriteEffects.Add(tempEffect3);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, worldPosition, projectileRotation, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = randomForwardVector;
                // Next(30, 40) returns 30 to 39, so the speed ranges from 3.0 to 3.9 in steps of
                // 0.1.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = rand.Next(30, 40) / 10.0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0.0f;
                // These lines scale whatever values the effect holds after Initialize, so they
                // must stay after that call.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 5.0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 1.25f;
            }

        }



        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }


    }

}
