using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultHighlightUnits : TriggerResult
    {
        public Vector3 highlightColor = new Vector3(1, 1, 1);
        public float maxHighlightAlpha = 1;
        public float flashPeriod;
        public float flashMin;
        public bool highlightGlass;
        public bool limitedTime;
        public float timeLimit;
        public float time;
        public bool updateSelectedIDs;
        public bool updateSelectedIDsOnce = true;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            base.Update(game);
        }
    }
}
