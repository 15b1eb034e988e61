/*
 * Plain data record holding a player string, two update timers, time since last seen and a
 * visibility flag, with no logic.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class GridPlayerUpdateData
    {
        public string player;
        public float updateTimer;
        public float updateTimerT;
        public float timeSinceLastSeen;
        public bool visible;
    }
}
