/*
 * Holds the state of one battle (participants, location, starting owner, start values and winner)
 * and counts its start countdown down in seconds.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class BattleEvent
    {
        public float battleCountdownTimer = 7;
        public bool battleFinished;
        public List<string> players = new List<string>();
        public bool isBattleMarker = true;
        public BattleMarker battleMarker = new BattleMarker();
        public CelestialBody celestialBody = new CelestialBody();
        public string startingOwner = "neutral";
        public List<BattleStartValue> startValues = new List<BattleStartValue>();
        public string battleWinner = "null";
        public float battleFinishTimer = 5;

        public void Update(AdjustedGameTime gameTime)
        {
            // Converts elapsed milliseconds to seconds; at 60 frames per second each frame
            // subtracts about 0.0167, so the 7-second default runs out after about 420 frames and
            // then keeps going negative.
            battleCountdownTimer -= ((float)gameTime.ElapsedGameTime.TotalMilliseconds) / 1000;
        }
    }
}
