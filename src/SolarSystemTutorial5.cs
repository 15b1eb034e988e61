/*
 * InitTutorial6 passes the same game and owner straight to InitTutorial7, so both tutorials set up
 * the same system.
 */
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Steamworks;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        public void InitTutorial6(Game1 game1, string owner)
        {
            InitTutorial7(game1, owner);
        }
    }
}
