/*
 * Describes one entry of a fleet's composition as serializable data only: a unit type given as a
 * percent or a fixed number with optional bounds, starting experience, health and shields, spawn
 * wave, portal and timing, an optional special start position and rotation, build progress and
 * placement relative to a named celestial body, and lists of upgrades, sub-system buildings and
 * buffs.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    [System.Serializable]
    public class CampaignFleetMakeup
    {
        public string type;
        public float percent;
        public int number;
        public bool useMin;
        public int minNumber;
        public bool useMax;
        public int maxNumber;
        public float startingExp;
        public int presetBaseType;

        public bool allowsPercentAdjustment = true;
        public bool startInPortal;
        public float timeToSpawn;

        /// <summary>
        /// Health and shields are fractions defaulting to 1, while percentBuilt below uses a 0–100
        /// scale defaulting to 100.
        /// </summary>
        public float startingHealthPercent = 1;
        public float startingShieldsPercent = 1;

        public int startingSelectionItems = -1;

        public int partOfWave;

        public int portalToStartIn;
        public bool hasSpecialStartPos;
        public bool hasSpecialStartRot;
        public Vector3 specialStartPos = new Vector3(0, 0, 0);
        public float specialStartRot;

        public float percentBuilt = 100;
        public string celestialBodyName = "moon";

        public Vector3 celestialBodyBuildOffset = new Vector3(0, 0, 0);
        public bool CBBuildOffsetAbsolute = true;

        public List<CampaignUnitUpgrade> unitUpgrades = new List<CampaignUnitUpgrade>();
        public List<SubSystemBuilding> subSystemBuildings = new List<SubSystemBuilding>();
        public List<Buff> specialBuffs = new List<Buff>();
    }
}
