/*
 * Sets up a sphere-shaped explosion sprite effect lasting 500, loading its model through
 * game1.Content rather than the content argument, and otherwise leaving Update and Draw to
 * SpriteEffect.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class SpriteEffectSphereExplosion1 : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "SpriteEffectSphereExplosion1";
            typeOfExpansion = 1;
            hasSound = false;
            currentLife = 0;
            lifespan = 500;
            objectModel = game1.Content.Load<Model>("M\\P\\sphereExplosion1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            size = 10;
            baseEffectVolume = 0.5f;
            // Upgraded effects get a random tint of 0.40 to 0.99 per channel.
            if (isUpgraded)
            {
                Random random = new Random(game.RandomSeed());
                color = new Vector3(((float)random.Next(40, 100))/ (100f), ((float)random.Next(40, 100)) / (100f), ((float)random.Next(40, 100)) / (100f));
            }
            // base.Initialize runs again after size 10, the volume and any upgrade tint are set;
            // the values after it then hold regardless, fading from 250 of the 500 lifespan with
            // an explodeRate of 500.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            fadeStart = lifespan * 0.5f;
            explodeRate = 500.0f;
        }
        public override void Update(AdjustedGameTime gameTime)
        { 
            base.Update(gameTime);
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

    }
}
