using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultFireSW : TriggerResult
    {
        public Vector3 targetPosition = new Vector3(0, 0, 0);
        public bool firesWithoutDirectionTarget;
        public bool firingPlanetLaser;
        public bool firingWideLaser;
        public bool targetNearestSignificantGroup;
        public List<string> targetPlayers = new List<string>();
        public bool prioritizeByDist = true;
        public bool prioritizeByStrength;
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
