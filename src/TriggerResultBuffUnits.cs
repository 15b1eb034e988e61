using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultBuffUnits : TriggerResult
    {
        public string buffType = "";
        public float buffStrength;
        public float buffStrength2;
        public float buffMaxTime;
        public bool buffInfiniteTime;
        public bool displaysCircle = true;
        public bool removeBuff;
        public bool removeAllBuffsOfType;
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();
        public bool updateSelectedIDs2;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs2 = new TriggerUpdateSelectedIDs();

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
