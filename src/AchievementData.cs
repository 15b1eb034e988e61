/*
 * Holds one achievement type string, which starts as the text "null" rather than a null reference.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace EmpyreanFrontier
{
    public class AchievementData
    {
        public string type = "null";

        public AchievementData()
        {
        }
    }
}
