/*
 * Describes one interface border piece: by default a full-width strip one tenth high at offset
 * 0.9, with its texture path, ID and rectangle.
 */
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class InterfaceBorderData
    {
        public Vector2 offset = new Vector2(0,0.9f);
        public Vector2 dimensions = new Vector2(1, 0.1f);
        public string filename = "B\\Border1Top";
        public int textureID;
        public Rectangle rectangle;
    }
}
