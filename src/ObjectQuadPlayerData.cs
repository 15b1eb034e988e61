/*
 * Holds one owner's name, display colour and quad entries, with the entry list created empty.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class ObjectQuadPlayerData
    {
        public string squareOwner;
        public Vector3 squareColor;
        public List<ObjectQuadData> squareData = new List<ObjectQuadData>();
    }
}
