using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// One saved skirmish match: the level, the camera, every player, unit, projectile,
    /// celestial body, base and battle, and the level's triggers. Built by CreateSkirmishData and
    /// read back by the skirmish load; serialized as part of save data, so renaming or retyping
    /// fields changes the stored format.
    /// </summary>
    [Serializable]
    public class SkirmishSaveData
    {
        public string gameVersion = "";

        public string lTypeString = "";
        public string lTypeString2 = "";
        public int systemType;

        /// <summary>
        /// Taken from the system at index 1; the defaults are a new SolarSystem's.
        /// </summary>
        public int levelSystemWidth = 1000000;
        public int levelSystemLength = 1000000;
        public int levelQuadWidth = 32;
        public int levelQuadLength = 32;

        /// <summary>
        /// One time per solar system, in the order of level1.solarSystems.
        /// </summary>
        public List<float> systemTimes = new List<float>();
        public float levelTime;

        public Vector3 cameraPosition = new Vector3(0, 0, 0);
        public Vector3 lookAtPoint = new Vector3(0, 0, 0);
        public Vector3 cameraZoom = new Vector3(0, 0, 0);
        public Vector3 cameraZoomFactor = new Vector3(0, 0, 0);
        public Vector3 cameraRotation = new Vector3(0, 0, 0);

        public List<AsteroidData> asteroidData = new List<AsteroidData>();
        public List<int> BurnedIDs = new List<int>();

        public List<SavePlayerData> savePlayerData = new List<SavePlayerData>();
        public List<SaveUnitData> saveUnitList = new List<SaveUnitData>();
        public List<SaveProjectileData> saveProjectileList = new List<SaveProjectileData>();
        public List<DestroyedObjectData> DestroyedObjects = new List<DestroyedObjectData>();

        public List<SaveCBData> saveCBList = new List<SaveCBData>();
        /// <summary>
        /// Command centers, command outposts and command ships, all in the SaveCCData shape.
        /// </summary>
        public List<SaveCCData> saveCCList = new List<SaveCCData>();
        public List<SaveCCData> saveCOList = new List<SaveCCData>();
        public List<SaveCCData> saveCSList = new List<SaveCCData>();
        public List<SaveBattleEventData> saveBEList = new List<SaveBattleEventData>();

        public List<Trigger> triggers = new List<Trigger>();

        public SkirmishSaveData()
        {

        }
    }
}
