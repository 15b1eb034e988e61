using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A proximity mine while it arms, laid where a mine missile bursts. It does not collide; when
    /// its lifespan runs out the game puts a live ProximityMine1 in its place, lasting captureRange
    /// seconds.
    /// </summary>
    public class ProximityMineSetup1 : Projectile
    {
        /// <summary>
        /// Initializes the projectile. Loads the model
        /// and initializes variables.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 1.0f;
            displaySize = size;
            color = new Vector3(1f, 1f, 0.66f);
            hitColor = new Vector3(1f, 1f, 0.66f);
            usesProjectileColor = true;
            displayShape = new Vector3(1f, 1f, 1f);
            projectileType = "proximityMineSetup1";

            // Model is loaded before base.Initialize so that the base setup sees it.
            objectModel = content.Load<Model>("M\\mineCircle");

            ignoreViewSliderLimit = true;

            // Set before base.Initialize. The arming mine must never register hits.
            collidable = false;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // The ring turns while the mine arms.
            directionRadians.Y += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000 * 0.5f;
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
