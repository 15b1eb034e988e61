/*
 * Plain data record for a scouted enemy sighting: a unit number, count, strength, countdown, size,
 * several positions, a direction, an owner name and a base flag.
 */
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class EnemyScoutedLocation
    {
        public int unit;
        public float count;
        public float strength;
        public float countdown;
        public float size;
        public Vector3 position;
        public Vector3 lastPosition;
        public Vector3 estimatedPosition;
        public Vector3 direction;
        public string owner;
        public bool isBase;
    }
}
