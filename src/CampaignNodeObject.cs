/*
 * Holds plain data records for a campaign: a node type paired with a chance count, and a
 * serializable description of one fleet unit. The fleet unit record covers health, spawn, portal,
 * build-offset and upgrade settings. CampaignFleetUnit.CopyObject produces a separate record by
 * copying each value field and rebuilding the nested lists, calling CopyObject on child units,
 * upgrades and sub-system buildings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
namespace EmpyreanFrontier
{
    /// <summary>
    /// Pairs a node type name with an integer chance count; the defaults are the string "null" and
    /// zero.
    /// </summary>
    public class CampaignNodeChance
    {
        public string nodeType = "null";
        public int chances = 0;
    }

    /// <summary>
    /// Public fields with defaults and a parameterless constructor let an instance be created empty
    /// and filled field by field.
    /// </summary>
    [Serializable]
    public class CampaignFleetUnit
    {
        public bool isFlagshipModule = false;
        public bool isWeaponModule = false;
        public bool isAttachedToFlagship = true;
        public List<Vector3> moduleNodePositions = new List<Vector3>();
        public float percentBuilt = 100f;
        public string flagshipType;
        public int placeInList;
        public string type;
        public float currentHealth = 0;
        public float currentShields = 0;
        public bool fullHealth = false;
        /// <summary>
        /// Defaults to a quarter turn, π/2 radians.
        /// </summary>
        public float frontRotationOffset = (float)Math.PI / 2f;
        public float veterancyExp = 0f;
        /// <summary>
        /// Both ids default to −1.
        /// </summary>
        public int id = -1;
        public int oldId = -1;
        public bool startInFleetPortal = false;
        public float timeToExitPortal = 0f;
        public int partOfWave = 1;
        public int portalToStartIn = 0;
        public bool hasSpecialStartPos = false;
        public Vector3 specialStartPos = new Vector3(0f, 0f, 0f);
        public bool hasSpecialStartRot = false;
        public float specialStartRot = 0f;
        public List<CampaignFleetUnit> selectionObjects = new List<CampaignFleetUnit>();
        public List<CampaignUnitUpgrade> unitUpgrades = new List<CampaignUnitUpgrade>();
        public List<SubSystemBuilding> subSystemBuildings = new List<SubSystemBuilding>();
        public string celestialBodyName = "moon";
        public Vector3 celestialBodyBuildOffset = new Vector3(0f, 0f, 0f);
        public bool CBBuildOffsetAbsolute = true;
        public List<Buff> specialBuffs = new List<Buff>();
        
        /// <summary>
        /// Value fields are assigned directly; Vector3 is a struct, so specialStartPos and
        /// celestialBodyBuildOffset are separate values in the copy.
        /// </summary>
        public CampaignFleetUnit CopyObject()
        {
            CampaignFleetUnit n = new CampaignFleetUnit();
            n.flagshipType = flagshipType;
            n.isFlagshipModule = isFlagshipModule;
            n.isWeaponModule = isWeaponModule;
            n.isAttachedToFlagship = isAttachedToFlagship;
            n.type = type;
            n.currentHealth = currentHealth;
            n.currentShields = currentShields;
            n.fullHealth = fullHealth;
            n.frontRotationOffset = frontRotationOffset;
            n.veterancyExp = veterancyExp;
            n.id = id;
            n.oldId = oldId;
            n.startInFleetPortal = startInFleetPortal;
            n.percentBuilt = percentBuilt;
            n.timeToExitPortal = timeToExitPortal;
            n.placeInList = placeInList;
            n.partOfWave = partOfWave;
            n.portalToStartIn = portalToStartIn;
            n.hasSpecialStartPos = hasSpecialStartPos;
            n.specialStartPos = specialStartPos;
            n.hasSpecialStartRot = hasSpecialStartRot;
            n.specialStartRot = specialStartRot;
            n.celestialBodyName = celestialBodyName;
            n.celestialBodyBuildOffset = celestialBodyBuildOffset;
            n.CBBuildOffsetAbsolute = CBBuildOffsetAbsolute;

            // These three lists are replaced with new lists and filled through each element's own
            // CopyObject, so nested units are copied recursively down their selectionObjects.
            n.selectionObjects = new List<CampaignFleetUnit>();
            for (int i = 0; i < selectionObjects.Count; i++)
            {
                n.selectionObjects.Add(selectionObjects[i].CopyObject());
            }
            n.unitUpgrades = new List<CampaignUnitUpgrade>();
            for (int i = 0; i < unitUpgrades.Count; i++)
            {
                n.unitUpgrades.Add(unitUpgrades[i].CopyObject());
            }
            n.subSystemBuildings = new List<SubSystemBuilding>();
            for (int i = 0; i < subSystemBuildings.Count; i++)
            {
                n.subSystemBuildings.Add(subSystemBuildings[i].CopyObject());
            }
            // moduleNodePositions and specialBuffs reuse the empty lists from the new object's
            // field initializers. Positions are struct values, while buffs are added as the same
            // entries without any copy call.
            for (int i = 0; i < moduleNodePositions.Count; i++)
            {
                n.moduleNodePositions.Add(moduleNodePositions[i]);
            }
            for (int i = 0; i < specialBuffs.Count; i++)
            {
                n.specialBuffs.Add(specialBuffs[i]);
            }
            return n;
        }
    }
}
