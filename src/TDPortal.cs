using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The tower defense wormhole: a FleetPortal of the attacking fleet that units of its owner
    /// warp through like a fleet portal, without the building, mcs or campaign restrictions (see
    /// the "TDPortal" checks in Units and Unit). The tower defense setup keeps it open and
    /// indestructible.
    /// </summary>
    public class TDPortal : FleetPortal
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Set after the fleet portal set-up, which names itself "fleetPortal".
            typeOfObject = "TDPortal";
        }
    }
}
