/*
 * Defines an orange-yellow plasma ball projectile. Initialize sets a size of 15, a display size of
 * 0.5, its type name and its model, then runs the base Projectile setup; Update and Draw defer to
 * Projectile.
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
    public class PlasmaBall3 : Projectile
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            size = 15;
            displaySize = 0.5f;
            projectileType = "plasmaBall3";

            objectModel = game1.Content.Load<Model>("M\\P\\plasmaBall");
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // The colour (1, 0.75, 0) is assigned after base.Initialize, so nothing set during the
            // base setup overwrites it.
            color = new Vector3(1, 0.75f, 0);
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
