/*
 * Serializable flagship record; the constructor marks it unlocked and sets its type to "default",
 * leaving cost and stats at zero.
 */
using System;

namespace EmpyreanFrontier 
{
    [Serializable]
    public class FlagshipData
    {
        public bool unlocked;
        public string type;

        public int cost;

        public float maxHealth;
        public float speed;
        public float turningSpeed;
        public float maxEnergy;

        public FlagshipData()
        {
            unlocked = true;
            type = "default";
        }
    }
}
