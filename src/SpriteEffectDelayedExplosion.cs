using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// An invisible timer. It has no model; Game1 watches for it to reach the end of its life and
    /// then sets off the explosion its typeOfObject names (for example "delayedExplosionReactor").
    /// </summary>
    public class SpriteEffectDelayedExplosion : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "SpriteEffectDelayedExplosion";
            hasSound = false;
            currentLife = 0;
            lifespan = 1000f;
            objectModel = null;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            size = 1.0f;
            baseEffectVolume = 0.5f;
            explodeRate = 0;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// Nothing is drawn; only the explosion that follows is seen.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
