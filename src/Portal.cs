using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Base of the wormhole portals (FleetPortal, TDPortal). A fleet's fleetWarpTarget is a
    /// Portal; everything a portal does is in its subclasses and in Unit.
    /// </summary>
    public class Portal : Unit
    {
    }
}
