using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
namespace EmpyreanFrontier
{
    /// <summary>
    /// Units are kept by ID rather than by reference, so each ID must be looked up before use.
    /// </summary>
    public class PlayerControlGroup//a group of fleets controlled by the player
    {
        public int groupID;//the id of this group
        public List<int> units = new List<int>();//the list of the unit IDS in this group
        public Vector3 groupPosition = new Vector3(0, 0, 0);//the relative position of the group
        /// <summary>
        /// groupRadius measures the widest span, while averageRadius is the mean distance from the
        /// starting point.
        /// </summary>
        public float groupRadius;//the radius of the group, this is the size across at the widest part
        public float averageRadius;//the radius of the group, this is the average size from the starting point
        public float groupDensity;//how dense the ship group is
        public Vector3 groupDestination;//the waypoint where the group will go
        /// <summary>
        /// When false, new ships are kept out of the group.
        /// </summary>
        public bool acceptingReinforcements = true;//if new ships are allowed to join the group
        public bool hasDestination;//if we had a destination
        public void Update(Game1 game)
        {
        }
    }
}
