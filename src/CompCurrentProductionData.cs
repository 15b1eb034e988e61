using System;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The computer player's production target for one unit type: how many it wants (number),
    /// how many it has and how many are being built.
    /// </summary>
    public class CompCurrentProductionData
    {
        public string type = "null";
        public int number = 0;
        public int numberExisting = 0;
        public int numberInProduction = 0;
    }
}
