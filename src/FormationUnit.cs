/*
 * Holds one formation slot: its id, whether it is occupied, and a target id that defaults to -1.
 */
namespace EmpyreanFrontier
{
    public class FormationUnit
    {
        public int id;
        public bool isOccupied;
        public int targetID = -1;

        public FormationUnit()
        {
        }

    }
}
