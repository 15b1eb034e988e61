/*
 * Holds serializable data for one campaign spawn: a position, a portal ID defaulting to -1, the
 * unit IDs to place, a flagship flag and a portal retreat time of 5.
 */
using System.Collections.Generic;
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier{
    [Serializable]
        public class CampaignSpawnPoint{
        public Vector3 position                            = new Vector3(0,0,0);
        public int portalID                                = -1;
        public List<int> unitIDs                            = new List<int>();
        public bool includesFlagship                        = false;

	    public float portalRetreatTime = 5;
	        
	    }
	}
