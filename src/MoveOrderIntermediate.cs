/*
 * Serializable move order data: a destination, an optional target ID that is −1 when unset, an
 * optional start position with its flag, and IDs to ignore.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [System.Serializable]
    public class MoveOrderIntermediate
    {
        public Vector3 destination = new Vector3(0, 0, 0);
        public bool hasTarget = false;
        public bool hasStartPos = false;
        public int targetID = -1;
        public Vector3 startPos = new Vector3(0, 0, 0);
        public List<int> ignoreIDs = new List<int>();
    }
}
