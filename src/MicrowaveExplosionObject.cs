/*
 * Defines a projectile that tracks its target and does not collide. Its Draw override is empty, so
 * it is never rendered even though a model is loaded.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace EmpyreanFrontier
{
    public class MicrowaveExplosionObject : Projectile
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // The size of 15 is five times the display size of 3.
            size = 15.0f;
            displaySize = 3.0f;
            tracking = true;
            

            // Marks the projectile as not collidable.
            collidable = false;
            projectileType = "microwaveExplosionObject";
            objectModel = game1.Content.Load<Model>("M\\P\\plasmaBall");
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }



        /// <summary>
        /// The base Draw is not called, so nothing is rendered for this projectile.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            
        }
    }
}
