using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// One corona flare of a sun: its current rotation and how fast each axis turns (radians per
    /// second).
    /// </summary>
    public class SunFlareData
    {
        public Vector3 rotation = new Vector3(0, 0, 0);
        public Vector3 speed = new Vector3(0, 0, 0);
    }
}
