using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultBuildModule : TriggerResult
    {
        public string unitTypeToBuild = "";
        public Vector3 buildOffset = new Vector3(0, 0, 0);
        public float rotation;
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
