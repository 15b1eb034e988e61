/*
 * Serializable record of one battle's saved state: its marker unit, location IDs, players, start
 * values, fleet IDs, outcome and two timers.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    [Serializable()]
    public class SaveBattleEventData
    {
        public bool isBattleMarker = true;
        public SaveUnitData battleMarker = new SaveUnitData();

        public int subSystemID;
        /// <summary>
        /// celestialBodyID starts at -1 rather than 0.
        /// </summary>
        public int celestialBodyID = -1;
        public List<string> players = new List<string>();
        public string startingOwner = "neutral";

        public List<BattleStartValue> startValues = new List<BattleStartValue>();

        public bool battleFinished = false;
        /// <summary>
        /// battleWinner defaults to the text "null", not a null reference, so any check must
        /// compare text.
        /// </summary>
        public string battleWinner = "null";
        public float battleCountdownTimer = 7;
        public float battleFinishTimer = 5;

        public List<int> fleetIDs = new List<int>();
    }
}
