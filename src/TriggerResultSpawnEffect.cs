using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultSpawnEffect : TriggerResult
    {
        public int currentSystemID = 1;
        public Vector3 position = new Vector3(0, 0, 0);
        public bool isProjectile;
        public string projectileType = "";
        public string projectileOwner = "neutral";
        public List<string> secondaryProjectiles = new List<string>();
        public int numProjectiles = 1;
        public float damage;
        public float speed;
        public float range;
        public float accuracy = 1;
        public float size = 1;
        public bool sizeIsPercentOfLife;
        public float minLifeSize;
        public float maxLifeSize;
        public float displaySize = 1;
        public bool displaySizeIsPercentOfLife;
        public float minLifeDisplaySize;
        public float maxLifeDisplaySize;
        public Vector3 displayShape = new Vector3(1, 1, 1);
        public float lifespanModifier = 1;
        public float explodeRateModifier = 1;
        public Vector3 hitColor = new Vector3(255, 255, 255);
        public bool reColorProjectile;
        public Vector3 projectileColor = new Vector3(255, 255, 255);
        public float projectileStartingAlpha = 1;
        public float projectileFadeInRate;
        public float projectileChargeTime;
        public float projectileResetTime;
        public bool hasDelayedProjectileSpawn;
        public bool alwaysDrawsProjectile;
        public bool ignoreViewSliderLimit;
        public bool hitsAsteroids = true;
        public bool hitsMultipleCelestialBodies;
        public bool hitsMultipleTargets;
        public bool allowOverPlatforms = true;
        public float mineTimer;
        public string spriteEffectType = "";
        public bool hasTargetLocation;
        public Vector3 targetPosition = new Vector3(0, 0, 0);
        public List<Vector4> targetPositionList = new List<Vector4>();
        public bool matchXZPos;
        public bool hasRandomTargetPos;
        public int numRandTargets;
        public Vector3 randTargetCenter = new Vector3(0, 0, 0);
        public float randTargetRadiusX;
        public float randTargetRadiusZ;
        public bool targetSelf;
        public bool targetsRegularSelectedIDs;
        public bool displayAreaCircle;
        public float areaCircleRadius;
        public float areaCircleTimer;
        public float growthTime;
        public float fadeOutTime;
        public bool hasFollowTimeLimit;
        public float followTimeLimit;
        public Vector3 markerColor = new Vector3(1, 0, 0);
        public float markerAlpha = 1;
        public bool markerFollowsUnit;
        public bool markerUsesTargetPos;
        public float markerResetTime;
        public bool infiniteMarkerRefresh;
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
