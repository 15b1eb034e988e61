/*
 * Defines a small blue laser bolt projectile that deals 5 damage. Initialize sets its size,
 * damage, type name, model and hit colour before the base Projectile setup runs, and Update and
 * Draw only defer to Projectile.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class LaserBolt1Blue : Projectile
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 1f;
            displaySize = 1f;
            damage = 5f;
            projectileType = "laserBolt1Blue";

            objectModel = game1.Content.Load<Model>("M\\P\\laserBolt3");
            // The hit colour is pure blue, with the blue channel written as 255.
            hitColor = new Vector3(0, 0, 255);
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
