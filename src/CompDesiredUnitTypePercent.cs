/*
 * Pairs a unit type name with a desired percentage, which defaults to 0.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier{
    public class CompDesiredUnitTypePercent{
        public string type;
        public float percent                                = 0;

	    
		        }

	}
