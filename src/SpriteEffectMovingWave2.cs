/*
 * Sets up a short-lived torus sprite effect with a moving texture. Update and Draw only pass
 * through to SpriteEffect, so after set-up all behaviour comes from the base class and the fields
 * set in Initialize.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class SpriteEffectMovingWave2 : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "SpriteEffectMovingWave2";
            typeOfExpansion = 1;
            hasSound = false;
            currentLife = 0;
            lifespan = 800;
            objectModel = game1.Content.Load<Model>("M\\P\\torus1");
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            size = 10f;

            baseEffectVolume = .5f;

            if (isUpgraded)
            {
                // Upgraded effects get a seeded random tint. Each channel is Next(40, 100) divided
                // by 100, so it lies from 0.40 to 0.99; for example, 73 gives 0.73.
                Random r = new Random(game.RandomSeed());
                color = new Vector3((float)r.Next(40, 100) / 100, (float)r.Next(40, 100) / 100, (float)r.Next(40, 100) / 100);
            }



            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // fadeStart is a quarter of lifespan; with the 800 set above it is 200.
            fadeStart = lifespan * .25f;
            explodeRate = 30;
            isMovingTexture = true;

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
