/*
 * Groups a group number with float fields for a total and terms named threat, opportunity, center
 * control, closeness and time to point; it holds no logic.
 */
namespace EmpyreanFrontier
{
    public class CompMapPointData
    {
        public int groupNumber;
        public float total;
        public float timeToPoint;
        public float threat;
        public float opportunityBase;
        public float opportunityArmy;
        public float centerControl;
        public float bonusClose;
    }


}
