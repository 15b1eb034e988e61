/*
 * Defines a weapon with no visible model that is forced to fire on every update. Instead of
 * launching a projectile, it spawns a stationary dark-cloud sprite effect at its own world
 * position. Timing, targeting and drawing are left to the Weapon base class, and Initialize only
 * sets the firing parameters before calling it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace EmpyreanFrontier
{
    public class HarvesterWeapon : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            canRotate = false;
            hasModel = false;

            typeOfObject = "harvesterWeapon";
            objectModel = content.Load<Model>("M\\W\\empireGatlingLaser1");

            size = 5f;
            modelRadius = 4000;
            selectionSize = 0.5f;
            numProjectiles = 1;
            firesWithoutTarget = true;
            baseDamage = 200;
            range = 201000;//dont adjust this line
            chargeTime = 0;
            reloadTime = 0.5f;
            resetTime = 0.5f;
            
            // The 360 firing cone together with firesWithoutTarget lets the base weapon fire with
            // nothing aimed at.
            firingCone = 360;
            hasFiringSound = false;

            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Setting isFiring before every base.Update keeps the weapon always active; how often
            // a shot comes is left to the base class with the 0.5 reload and reset times.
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
            // Nothing is spawned for weapons the player cannot see, and the effect's damage is
            // zeroed, so each shot is purely visual.
            if (visibleToPlayer == true)
            {
                // Next's upper bound is exclusive, so each rotation axis gets 0 to 359 and each
                // direction axis -360 to 359.
                Random rand = new Random(game.RandomSeed());

                Vector3 randomizePosition = new Vector3(0, 0, 0);
                randomizePosition = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));

                SpriteEffectDarkClouds spriteEffect = new SpriteEffectDarkClouds();
                game.ActiveSpriteEffects.Add(spriteEffect);
                // Fields are set through the last list element, which is the effect just added.
                // Damage is set before Initialize and the rest after it, so lifespan becomes 3.5
                // times whatever Initialize left, and speed 0 keeps the cloud at worldPosition.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, worldPosition, randomizePosition, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = new Vector3(rand.Next(-360, 360), rand.Next(-360, 360), rand.Next(-360, 360));
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 3.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
            }

        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
