/*
 * Defines a plasma ball projectile with a pale yellow color and hit color, a shape narrowed to 0.4
 * on X and the laserBolt3 model. It sets these before calling base.Initialize and leaves Update
 * and Draw to the base Projectile.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class PlasmaBall : Projectile
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 1.5f;
            displaySize = 2;
            color = new Vector3(1, 1, 0.66f);
            hitColor = new Vector3(1, 1, 0.66f);
            displayShape = new Vector3(0.4f, 1, 1);
            projectileType = "plasmaBall";
            // The model is loaded through game1.Content rather than through the content parameter.
            objectModel = game1.Content.Load<Model>("M\\P\\laserBolt3");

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
