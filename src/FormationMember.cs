using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Pairs a 3D position with an integer id.
    /// </summary>
    public class FormationMember
    {
        public Vector3 position;
        public int id;
    }
}
