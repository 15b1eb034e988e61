/*
 * Runs one update pass over the game's active objects, skipping any whose current system is paused
 * or has systemID 0.
 */
namespace EmpyreanFrontier
{
    public class ThreadUpdateUnits
    {

        public volatile Game1 game;


        public void UpdateUnits()
        {


            for (int j = 0; j < game.ActiveObjects.Count; j++)
            {
                if (!game.ActiveObjects[j].currentSystem.systemPaused && game.ActiveObjects[j].currentSystem.systemID != 0)
                {
                    game.ActiveObjects[j].Update(game.time);
                }
            }



        }




    }
}
