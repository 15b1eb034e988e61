using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultUpgradeUnits : TriggerResult
    {
        public int upgradeType = 1;
        public string upgradeString = "";
        public int upgradeCount = 1;
        public Vector3 upgradePosition = new Vector3(0, 0, 0);
        public bool usesOffsetPos = true;
        public bool buildsInstantly;
        public bool updateSelectedIDs;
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
