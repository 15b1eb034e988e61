/*
 * Defines a red laser projectile that only sets its size, damage, type tag, model and hit colour.
 * All update and drawing behaviour comes from Projectile.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace EmpyreanFrontier
{
    public class LaserBolt1Red : Projectile
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 1.0f;
            displaySize = 1.0f;

            damage = 5.0f;
            projectileType = "laserBolt1Red";
            objectModel = game1.Content.Load<Model>("M\\P\\laserBolt3");

            // Red channel at 255 with green and blue at zero.
            hitColor = new Vector3(255.0f, 0, 0);
            // Called after the fields above are assigned, so the base initialization runs with
            // them already in place.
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
