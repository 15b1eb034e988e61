/*
 * Configures a silent explosion sprite effect with a lifespan of 1500, drawn with the explosion1
 * model at unit size and a faint base alpha. Update and Draw defer entirely to SpriteEffect, so
 * its behavior comes from the inherited fields set in Initialize.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class SpriteEffectExplosion5 : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            typeOfObject = "SpriteEffectExplosion5";

            hasSound = false;
            currentLife = 0f;
            lifespan = 1500.0f;


            objectModel = game1.Content.Load<Model>("M\\P\\explosion1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            size = 1.0f;
            baseEffectVolume = 0.5f;

            if (isUpgraded)
            {
                Random rnd = new Random(game.RandomSeed());
                // Each channel comes from rnd.Next(40, 100) / 100, so it lies between 0.40 and
                // 0.99, seeded from the game's RandomSeed.
                color = new Vector3((float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f);

            }
            color = new Vector3(0, 255, 0);

            // 1 * 0.2 gives a base alpha of 0.2, a fifth of full opacity.
            baseAlpha = 1f * 0.2f;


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
