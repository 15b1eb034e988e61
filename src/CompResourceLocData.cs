/*
 * Resource record for one space location: the bases mining it, its grid containers, a count, a
 * value and a center position.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace EmpyreanFrontier
{
    public class CompResourceLocData //holds resource data about a space location
    {
        public List<CompBase> basesMining = new List<CompBase>();
        public List<ObjectGridContainer> objectGridContainers;
        public float count = 0;
        public float value;
        public Vector3 centerPos;
    }
}
