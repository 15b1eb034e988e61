/*
 * Defines a small plasma projectile that sets only its size, type tag and model. All behaviour is
 * left to Projectile.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace EmpyreanFrontier
{
    public class PlasmaBall2 : Projectile
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // Size is five times displaySize, the same 5:1 ratio MicrowaveExplosionObject uses
            // with this same model.
            size = 2.5f;
            displaySize = 0.5f;
            projectileType = "plasmaBall2";
            objectModel = game1.Content.Load<Model>("M\\P\\plasmaBall");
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
