/*
 * Base class for effects whose virtual Initialize, Update and Draw methods have empty bodies, so a
 * subclass overrides only the stages it needs and calls to the rest do nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    class Effects
    {
        public virtual void Initialize(ContentManager content, GraphicsDevice graphicsDevice, Vector3 position, float radius, int textureNumber)
        {

        }

        public virtual void Update(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Vector3 position, float radius, Vector3 color)
        {

        }

        public virtual void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

        }
    }
}
