using System;
using Steamworks;

namespace EmpyreanFrontier
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // Init is called without checking its result. Only a missing native Steam library is
            // caught, so the game still starts when that library is absent.
            try { SteamAPI.Init(); }
            catch (System.DllNotFoundException) { } // We check this here as it will be the first instance of it.
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
