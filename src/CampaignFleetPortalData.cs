/*
 * Serializable record of a fleet portal's position and retreat time, with a parameterless
 * constructor for deserialization.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace EmpyreanFrontier
{
    [Serializable]
    public class CampaignFleetPortalData
    {
        public Vector3 position = new Vector3();
        public float retreatTime = 0;
        public CampaignFleetPortalData()
        {

        }
    }
}
