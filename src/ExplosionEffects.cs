using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Base of the one-shot explosion builders. Initialize is run once for a destroyed or firing
    /// object; it only adds sprite effects to game1.ActiveSpriteEffects and queues sounds, and the
    /// builder itself is not kept. unitRotation is the rotation of the unit that blew up, set by
    /// the caller before Initialize.
    /// </summary>
    public class ExplosionEffects
    {
        public Vector3 unitRotation = new Vector3(0, 0, 0);

        public virtual void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
        }
    }
}
