/*
 * Projectile type that sets its own size, damage of 5, type name, model and yellow hit colour,
 * then hands the rest of setup to the base Projectile; Update and Draw only pass through.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class LaserBolt1Yellow : Projectile
    {
        public override void Initialize(Game1 game1, ContentManager content,
            GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.size = 1.0f;
            this.displaySize = 1.0f;
            this.damage = 5.0f;
            this.projectileType = "laserBolt1Yellow";

            // The model is loaded through game1.Content rather than the content parameter.
            this.objectModel = game1.Content.Load<Model>("M\\P\\laserBolt3");

            // Colour on a 0–255 scale: full red and green with no blue gives yellow.
            this.hitColor = new Vector3(255.0f, 255.0f, 0.0f);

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
