/*
 * Declares UpgradeBoosters, an internal class with only an empty public constructor.
 */
namespace EmpyreanFrontier
{
    class UpgradeBoosters
    {
        public UpgradeBoosters()
        {
        }
    }
}
