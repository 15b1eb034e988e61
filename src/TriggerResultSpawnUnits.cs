using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultSpawnUnits : TriggerResult
    {
        public string type = "";
        public int number = 1;
        public string owner = "enemy";
        public Vector3 position = new Vector3(0, 0, 0);
        public float rotation;
        public float spread;
        public int currentSystemID = 1;
        public bool spawnFromWormhole;
        public bool spawnInFleetPortal;
        public Vector3 fleetPortalPosition = new Vector3(0, 0, 0);
        public float timeToExitPortal;
        public List<string> fleetMembers = new List<string>();
        public bool setStance;
        public string stance = "aggressive";
        public bool multiplyHealth;
        public float healthFactor = 1;
        public bool maintainMaxHealth;
        public bool multiplyShields;
        public float shieldsFactor = 1;
        public bool maintainMaxShields;
        public bool multiplySpeed;
        public float speedFactor = 1;
        public bool addToTriggerResult;
        public string targetTrigger = "";
        public bool lookupResultType;
        public string targetTriggerResultType = "";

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
