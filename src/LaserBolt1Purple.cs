/*
 * Defines a projectile variant. It sets its own size, damage, type string, model and hit color,
 * then hands off to the Projectile base. Its update and draw only call the base versions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    #region Purple Projectile
    public class LaserBolt1Purple : Projectile
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 1f;
            displaySize = 1f;
            damage = 5;
            projectileType = "laserBolt1Purple";
            // The model is loaded through game1.Content, not the content parameter that is passed
            // in.
            objectModel = game1.Content.Load<Model>(@"M\P\laserBolt3");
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
        #endregion
    }
}
