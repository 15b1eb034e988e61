using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The system's star as a light source: where it is, how far its light reaches and its kind.
    /// Each system setup places it again.
    /// </summary>
    public class Star
    {
        public Vector3 position = new Vector3(0, 0, 0);
        public float radius = 0;
        public int starType = 0;

        public void Initialize(ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, float initRadius, int initType)
        {
            position = initPosition;
            radius = initRadius;
            starType = initType;
        }
    }
}
