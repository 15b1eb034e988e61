/*
 * Holds an AI's command center, a state string, a mining target and a destination as public
 * fields.
 */
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class AIBase
    {
        public CommandCenter commandCenter;
        public string state;
        public ResourceLocationData miningTarget;
        public Vector3 destination;
    }
}
