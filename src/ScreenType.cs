namespace EmpyreanFrontier
{
    /// <summary>
    /// Screen numbers for Interface.ChangeScreen and TriggerResultChangeScreen.nextScreen: 1 is
    /// the main menu (InitMainMenuInterface) and 13 the tutorial menu (InitTutorial).
    /// </summary>
    public enum ScreenType
    {
        mainMenu = 1,
        Tutorial1Menu = 13
    }
}
