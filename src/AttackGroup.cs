/*
 * Bundles unit IDs with a shared destination, a target (a fresh GameObject, not null) and a
 * behavior string that starts as "defend".
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class AttackGroup
    {
        public List<int> objectIDs = new List<int>();
        public Vector3 destination = Vector3.Zero;
        public GameObject target = new GameObject();
        public string behavior = "defend";

        public AttackGroup()
        {

        }
    }
}
