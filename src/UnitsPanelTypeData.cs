/*
 * Plain data record holding a type string, a canSell flag and an integer num.
 */
namespace EmpyreanFrontier
{
    public class UnitsPanelTypeData
    {
        public string type;
        public bool canSell;
        public int num;
    }
}
