/*
 * Plain data holders for the computer player's decisions, with no behavior of their own.
 * CompObjective groups integer unit ids under an objective type and a weight. CompBase keeps a
 * command unit, a mining target, a destination, threat and defense figures, and capped lists of
 * harvesters and defense platforms.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class CompObjective
    {
        public string type = "attack";//attack, defend, quick
        public float importance = 1;
        /// <summary>
        /// Units are held here as integer ids, while CompBase holds its harvesters and platforms as
        /// GameObject references.
        /// </summary>
        public List<int> units = new List<int>();
    }

    /// <summary>
    /// Stores the base data for AI
    /// </summary>
    public class CompBase
    {
        public GameObject commandUnit;
        public string state; //collect, threat

        public CompResourceLocData miningTarget;

        public Vector3 destination;

        public float threatResult;

        public float threatLevel;
        public float defenseLevel;
        public float threatAmount;
        public float defenseAmount;

        /// <summary>
        /// Starts at zero, so no harvester is allowed until something raises the cap; platforms
        /// start with a cap of one.
        /// </summary>
        public int maxHarvesters = 0;
        public List<GameObject> harvesters = new List<GameObject>();

        public int maxDefensePlatforms = 1;
        public List<GameObject> defensePlatforms = new List<GameObject>();
    }
}
