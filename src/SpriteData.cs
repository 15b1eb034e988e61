using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// One sprite queued for a batched draw: where it goes on screen and its tint.
    /// </summary>
    public class SpriteData
    {
        public Rectangle rectangle = new Rectangle(0, 0, 0, 0);
        public Color color = Color.White;
    }
}
