using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A player's fog state for one extra object grid, matched by objectGridExtraIndex: the
    /// same fogged-square list and refresh timer that PlayerData keeps for the main grid.
    /// </summary>
    public class PlayerFogGridData
    {
        public int objectGridExtraIndex;
        public float tempFoggedMapTimer = 0;
        public List<ObjectGridQuadTree> tempFoggedSquares = new List<ObjectGridQuadTree>();
    }
}
