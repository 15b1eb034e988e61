/*
 * Data holder for an object type, a current screen name and a next screen number.
 */
namespace EmpyreanFrontier
{
    public class InterfaceAction
    {
        public string objectType;
        public int nextScreen;
        public string currentScreen;

        public InterfaceAction()
        {
        }
    }
}
