/*
 * One observed action: owner, type, time seen, involved units and strength; unitsInvolved stays
 * null until assigned.
 */
using System.Collections.Generic;

namespace EmpyreanFrontier
{
    public class CompObservedAction
    {
        public string owner;
        public string actionType;
        public float timeObserved;
        public List<int> unitsInvolved;
        public float strengthInvloved;
    }
}
