/*
 * Defines a projectile with fixed size 5, display size 2.5 and damage 5, tagged "laserBolt2". Its
 * model is loaded through game1's content manager, not the content parameter. Update and Draw only
 * defer to Projectile.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class LaserBolt2 : Projectile
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 5;
            displaySize = 2.5f;
            damage = 5;
            projectileType = "laserBolt2";
            objectModel = game1.Content.Load<Model>(@"M\P\laserBolt2");

            // Stats and model are set before the base call, so Projectile.Initialize sees them.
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
