/*
 * Configures a laser projectile with a green hit colour, size 1, damage 5 and the laserBolt3
 * model, and leaves the rest of its behaviour, including Update and Draw, to the Projectile base.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class LaserBolt1 : Projectile
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 1;
            displaySize = 1;
            damage = 5;
            projectileType = "laserBolt1";
            objectModel = game1.Content.Load<Model>("M\\P\\laserBolt3");
            hitColor = new Vector3(0, 255, 0);
            // The fields are assigned first so they are already set when the base initialization
            // runs.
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
