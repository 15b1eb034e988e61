using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Serializable snapshot of one projectile in flight, used to save and restore a skirmish.
    /// The defaults are those of a new Projectile.
    /// </summary>
    [Serializable()]
    public class SaveProjectileData
    {
        public int id;
        public string typeOfObject = "unknown";
        public string projectileType;
        public string owner;

        /// <summary>
        /// The object and weapon that fired it. -1 and "null" when the owner object was gone at
        /// save time.
        /// </summary>
        public int ownerObjectID = -1;
        public string ownerObjectWeaponType = "null";

        public int currentSystemID;

        public Vector3 position = new Vector3(0, 0, 0);
        public Vector3 direction = new Vector3(1, 0, 0);
        public Vector3 directionRadians = new Vector3(0, 0, 0);
        public Vector3 targetPosition = new Vector3(0, 0, 0);
        public float targetDist = -1;

        public float damage = 0;
        public float speed = 2.0f;
        public float baseSpeed;
        public float currentHealth;
        public float currentLife = 0;
        public float lifespan = 5;

        public bool changesTarget = false;
        public bool tracking = false;
        public bool usesRay = true;
        public bool hitsAsteroids = true;
        public bool hitForcefield = false;
        public bool explodesAtTargetLocation = false;
        public bool isAoE = false;
        public bool isUpgraded;
        public bool ignoreViewSliderLimit = false;

        public Vector3 color = new Vector3(1, 1, 1);
        public Vector3 hitColor = new Vector3(255, 255, 255);
        public bool usesProjectileColor = false;
        public float objectAlpla = 1;

        public float size = 0.25f;
        public bool sizeIsPercentOfLife = false;
        public float minLifeSize = 0;
        public float maxLifeSize = 1;

        public Vector3 displayShape = new Vector3(1, 1, 1);
        public float displaySize = 0.5f;
        public bool displaySizeIsPercentOfLife = false;
        public float minLifeDisplaySize = 0;
        public float maxLifeDisplaySize = 1;

        public List<Buff> buffs = new List<Buff>();
        public List<MoveOrder> moveOrders = new List<MoveOrder>();
    }
}
