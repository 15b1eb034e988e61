/*
 * Sets up a short smoke burst whose motion and drawing all come from SpriteEffect; only the
 * starting values are its own. Initialize sets lifetime, expansion type and model, runs
 * base.Initialize, then sets size, the dark tint and volume. An upgraded burst swaps that tint for
 * a random one, base.Initialize runs a second time, and alpha blending is switched on last. Update
 * and Draw pass straight to the base class.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Dark smoke burst, drawn alpha blended in a dark tint so it darkens what is behind it.
    /// </summary>
    public class SpriteEffectExplosionDark : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "SpriteEffectExplosionDark";
            typeOfExpansion = 1;
            hasSound = false;
            currentLife = 0;
            lifespan = 2000f;

            objectModel = game1.Content.Load<Model>("M\\P\\explosionDark1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            size = 1.0f;
            reColor = true;
            color = new Vector3(40, 40, 40);
            baseEffectVolume = 0.5f;

            // Upgraded effects get a random tint, each channel from 0.40 to 0.99.
            if (isUpgraded)
            {
                // The seed comes from the game field rather than the game1 parameter.
                Random rnd = new Random(game.RandomSeed());
                color = new Vector3((float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Set after the second base.Initialize call, so whatever that call does, this is the
            // value the effect keeps.
            usesAlphaBlend = true;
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
