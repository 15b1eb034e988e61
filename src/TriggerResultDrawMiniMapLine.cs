using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultDrawMiniMapLine : TriggerResult
    {
        public List<Vector4> initialRays = new List<Vector4>();
        public List<Vector4> finalRays = new List<Vector4>();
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
