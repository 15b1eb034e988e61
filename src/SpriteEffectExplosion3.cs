/*
 * Sets up the larger fireball, choosing the slowing growth curve and leaving timing and fade to
 * SpriteEffect.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Larger, slower fireball whose growth slows down as it ages, no sound.
    /// </summary>
    public class SpriteEffectExplosion3 : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "SpriteEffectExplosion3";
            // Growth is scaled by 1 minus the life fraction: halfway through, at 800 of 1600 ms,
            // it runs at 5 instead of 10 units per second.
            typeOfExpansion = 1;
            hasSound = false;
            currentLife = 0;
            lifespan = 1600f;

            objectModel = game1.Content.Load<Model>("M\\P\\explosion3");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Summed over the whole life, growth averages half of 10 units per second for 1.6 s,
            // so size goes from 1.5 to about 9.5.
            size = 1.5f;
            baseEffectVolume = 0.5f;

            // Upgraded effects get a random tint, each channel from 0.40 to 0.99.
            if (isUpgraded)
            {
                Random rnd = new Random(game.RandomSeed());
                color = new Vector3((float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f, (float)(rnd.Next(40, 100)) / 100f);
            }

            // typeOfExpansion, set earlier, survives this call, as base Initialize does not reset
            // it.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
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
