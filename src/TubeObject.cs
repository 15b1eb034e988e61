namespace EmpyreanFrontier
{
    /// <summary>
    /// A connecting tube of a command ship, running from a supporting module to the occupied
    /// building node it serves; drawn instanced with its owner's colours.
    /// </summary>
    public class TubeObject
    {
        public MainBuildingModule ownerObject;
        public BuildingModule tubeModule;
        public BuildingNode tubeNode;
    }
}
