using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Placement, scale, rotation and tint of one model.
    /// </summary>
    public class DisplayModel
    {
        //this is for the models used for reflective effects
        public Vector3 position;
        public Vector3 size;
        public Vector3 directionRadians;
        public Color color;
    }
}
