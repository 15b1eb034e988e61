/*
 * Holds per-player fog state as plain data: a player string, two float timers and three visibility
 * flags. It has no behaviour of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class FogPlayerUpdateData
    {
        public string player;
        public float updateTimer;
        public float updateTimerT;
        public bool containerFullyVisible;
        public bool containerFullyInvisible;
        public bool checkedFog;
    }
}
