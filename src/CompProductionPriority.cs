/*
 * Holds one production choice: an object type string and its priority.
 */
using Steamworks;

namespace EmpyreanFrontier
{
    public class CompProductionPriority
    {
        public int priority;
        public string objectType = "null";

    }
}
