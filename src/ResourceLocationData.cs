/*
 * Plain data record for one resource site: the AI bases mining it, its grid containers, a count, a
 * value and a center position.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class ResourceLocationData
    {
        public List<AIBase> basesMining = new List<AIBase>();
        public List<ObjectGridContainer> objectGridContainers;
        public float count;
        public float value;
        public Vector3 centerPos;

        public ResourceLocationData()
        {
        }
    }
}
