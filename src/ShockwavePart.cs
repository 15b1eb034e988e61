using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// One piece of an expanding shockwave ring spawned by scripted effects. It flies outward to
    /// its target location, hits every unit it passes (the game adds the hit sprites for
    /// "shockwavePart") and fades over its life.
    /// </summary>
    public class ShockwavePart : Projectile
    {
        /// <summary>
        /// The alpha the piece starts with, taken on its first update so a spawner can set
        /// objectAlpla after Initialize; -1 until then.
        /// </summary>
        public float waveBaseAlpha = -1;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hitsMultipleTargets = true;
            usesRay = false;
            hitsAsteroids = false;

            size = 12.5f;
            displaySize = 12.5f;
            displayShape = new Vector3(2.5f, 1f, 1f);
            projectileType = "shockwavePart";
            objectModel = game1.Content.Load<Model>(@"M\P\shockwavePart");
            hitColor = new Vector3(64f, 255f, 200f);

            base.Initialize(game1, content, graphicsDevice,
            initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            if (waveBaseAlpha < 0)
            {
                waveBaseAlpha = this.objectAlpla;
            }
            // Alpha falls linearly from its starting value to 0 over the lifespan.
            if (lifespan > 0)
            {
                this.objectAlpla = waveBaseAlpha * (1f - currentLife / lifespan);
            }

            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
