/*
 * Holds a segment's start and end positions, plus a follow flag and a followed object ID.
 */
using Microsoft.Xna.Framework;


namespace EmpyreanFrontier
{
    public class RallyLineSegment
    {
        public Vector3 startPos;
        public Vector3 endPos;

        public bool followingUnit;
        public int followObjectID;
    }
}
