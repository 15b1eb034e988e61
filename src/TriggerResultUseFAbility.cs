using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultUseFAbility : TriggerResult
    {
        public int abilityType;
        public string abilityTypeString = "null";
        public bool hasCustomChargeTimer;
        public float abilityModuleChargeTimer;
        public bool targetSelf;
        public Vector3 position = new Vector3(0, 0, 0);
        public float randomPositionRange;
        public bool targetNearestSignificantGroup;
        public float targetGroupThreshold;
        public List<string> targetPlayers = new List<string>();
        public bool displayAreaCircle;
        public float areaCircleRadius;
        public float areaCircleTimer;
        public float growthTime;
        public float fadeOutTime;
        public bool hasFollowTimeLimit;
        public float followTimeLimit;
        public Vector3 markerColor = new Vector3(1, 0, 0);
        public bool markerFollowsUnit;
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
