/*
 * Sets up a superlaser charging effect that pairs an explosion model with its own charging sound
 * instance and a lifespan of 5500. Update defers to SpriteSoundEffect, and Draw renders nothing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class SpriteSoundEffectSuperLaserCharging : SpriteSoundEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            currentLife = 0;
            lifespan = 5500;
            objectModel = game1.Content.Load<Model>("M\\P\\explosion1");
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            size = 1f;
            // CreateInstance gives this effect its own SoundEffectInstance, so its playback can be
            // controlled apart from other instances of the same sound.
            explodeSound = game1.Content.Load<SoundEffect>("Sounds\\SE\\superLaserCharging").CreateInstance();
            baseEffectVolume = 1f;

            if (isUpgraded)
            {
                // Upgraded effects get a seeded random tint, with each channel from 0.40 to 0.99.
                Random r = new Random(game.RandomSeed());
                color = new Vector3((float)r.Next(40, 100) / 100, (float)r.Next(40, 100) / 100, (float)r.Next(40, 100) / 100);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);


        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// Draw does not call the base, so this type renders nothing.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }

    }
}
