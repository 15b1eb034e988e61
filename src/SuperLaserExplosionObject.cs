/*
 * Defines a tracking, non-colliding projectile with a plasma-ball model. Initialize sets its
 * fields before the Projectile initializer runs, and Update defers to Projectile. Draw is empty,
 * so this override draws nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class SuperLaserExplosionObject : Projectile
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {


            // Both sizes are assigned before base.Initialize, so they are already in place when
            // Projectile initializes.
            size = 15f;
            displaySize = 3f;

            tracking = true;

            collidable = false;

            projectileType = "superLaserExplosionObject";
            objectModel = game1.Content.Load<Model>("M\\P\\plasmaBall");


            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

        }

        public override void Update(AdjustedGameTime gameTime)
        {

            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {


        }

    }
}
