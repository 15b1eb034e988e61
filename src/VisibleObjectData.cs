namespace EmpyreanFrontier
{
    /// <summary>
    /// One kind of visible object for the instanced draws: an object type and the owner whose
    /// colours it is drawn in.
    /// </summary>
    public class VisibleObjectData
    {
        public string type;
        public string owner;
    }
}
