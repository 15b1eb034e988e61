/*
 * Groups game objects under one position; it holds no logic.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class ObjectQuadTreeBucket
    {
        public Vector3 position = new Vector3(0,0,0);
        public List<GameObject> GameObjects = new List<GameObject>();
    }
}
