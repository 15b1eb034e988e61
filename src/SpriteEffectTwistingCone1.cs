/*
 * Sets up a twisting cone blast whose motion and drawing all come from SpriteEffect. Initialize
 * sets lifetime, expansion type and model, runs base.Initialize, sets size and volume, and tints
 * upgraded cones randomly. It then runs base.Initialize again and sets fading, growth rate and the
 * moving-texture flags. With no default colour set here, a cone that is not upgraded keeps the
 * colour the base class gives it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Twisting cone of a blast with a moving texture, fading from a quarter of its life.
    /// </summary>
    public class SpriteEffectTwistingCone1 : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "SpriteEffectTwistingCone1";
            typeOfExpansion = 2;
            hasSound = false;
            currentLife = 0;
            lifespan = 800f;

            objectModel = game1.Content.Load<Model>("M\\P\\twistingCone1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            size = 10.0f;
            baseEffectVolume = 0.5f;

            // Upgraded effects get a random tint, each channel from 0.40 to 0.99.
            if (isUpgraded)
            {
                Random rnd = new Random(game.RandomSeed());
                // Draws of 55, 80 and 41 give the tint (0.55, 0.80, 0.41).
                color = new Vector3((float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Fading starts at 200, a quarter of the 800 lifespan, and has to come after lifespan
            // is set.
            fadeStart = lifespan * 0.25f;
            explodeRate = 30f;

            isMovingTexture = true;
            usesColorForSpeed = true;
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
