using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class TowerDefenseCursor : RallyMarker
    {
        public float radius;
        public float range;
        public bool validLocation;
    }
}
