using System;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Saved entry for one building node of a command center, outpost or command ship
    /// (SaveCCData.activeNodes). The skirmish save creates one per active node but stores nothing
    /// in it yet, so it has no fields.
    /// </summary>
    [Serializable]
    public class SaveBuildingNodeData
    {
        public SaveBuildingNodeData()
        {

        }
    }
}
