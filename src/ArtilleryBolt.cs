/*
 * Sets up a projectile with fixed colours, damage, type and model before the base Projectile setup
 * runs, then makes it grow in both hit size and drawn size for as long as it lives.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class ArtilleryBolt : Projectile
    {
        /// <summary>
        /// These values are assigned before base.Initialize, so they are already in place when the
        /// base call runs.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            color = new Vector3(0.75f, 1.0f, 0.75f);
            hitColor = new Vector3(0.75f, 1.0f, 0.75f);
            size = 1.5f;
            displaySize = 2;
            damage = 5;

            projectileType = "artilleryBolt";

            objectModel = game1.Content.Load<Model>("M\\P\\laserBolt3");
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Growth depends on elapsed milliseconds, so it is the same per second at any frame
            // rate: a 16.7 ms frame adds about 0.056 to size and about 0.083 to displaySize.
            size += (float)(gameTime.ElapsedGameTime.TotalMilliseconds) / 300;
            displaySize += (float)(gameTime.ElapsedGameTime.TotalMilliseconds) / 200;
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
