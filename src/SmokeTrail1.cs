/*
 * An invisible weapon slot that emits smoke from a ship. Update forces isFiring on every frame, so
 * the inherited Weapon cycle keeps calling SpawnProjectile. Each call adds two dark-cloud sprites
 * at the weapon's world position, but only while the owner is moving. Each puff gets random
 * starting angles, a random drift direction and a random slow speed. The longer lifespan and
 * faster expansion turn the puffs into a trail.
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
    public class SmokeTrail1 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            
            canRotate = false;
            // No model is drawn for this slot.
            hasModel = false;
            typeOfObject = "smokestack";
            objectModel = content.Load<Model>("M\\W\\empireGatlingLaser1");
            size = 5;
            modelRadius = 4000;

            selectionSize = 0.5f;
            numProjectiles = 5;
            firesWithoutTarget = true;

            baseDamage = 200;
            range = 0;
            chargeTime = 0;
            reloadTime = 0.25f;
            resetTime = 0;

            firingCone = 360;
            hasFiringSound = false;

            //ADD SOUNDS
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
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
            // Emits nothing while the owner is stationary.
            if (ownerObject.moving)
            {
                // One generator per call, shared by both puffs so they get different values.
                Random r = new Random(game.RandomSeed());
                Vector3 dir = new Vector3(0, 0, 0);
                // Next's upper bound is exclusive, so each starting angle is 0 to 359.
                dir = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));

                SpriteEffectDarkClouds spr = new SpriteEffectDarkClouds();
                game.ActiveSpriteEffects.Add(spr);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                // Damage is zeroed before Initialize, so the cloud is purely visual.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, worldPosition, dir, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                // Drift components range from -360 to 359.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = new Vector3(r.Next(-360, 360), r.Next(-360, 360), r.Next(-360, 360));
                // Next(-10, 10) gives -10 to 9, so speed runs from -0.02 to 0.018. Negative values
                // move the puff opposite to its direction, and 0 is possible.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = (float)r.Next(-10, 10) / 500;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                // Scales whatever lifespan and explode rate SpriteEffectDarkClouds.Initialize set.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 3;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3.5f;

                // The second puff has the same settings with fresh random values.
                dir = new Vector3(r.Next(0, 360), r.Next(0, 360), r.Next(0, 360));

                spr = new SpriteEffectDarkClouds();
                game.ActiveSpriteEffects.Add(spr);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, worldPosition, dir, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = new Vector3(r.Next(-360, 360), r.Next(-360, 360), r.Next(-360, 360));
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = (float)r.Next(-10, 10) / 500;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 3;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3.5f;
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
