using System;
using System.Collections.Generic;

namespace EmpyreanFrontier
{
    /// <summary>
    /// One research upgrade and a player's progress on it. Game1.LookupTechData builds the
    /// definitions; each player keeps its own copies in playerTechs, which are saved with the
    /// player (SavePlayerData) and with the campaign fleet (unlockedTechs). The ability fields
    /// are copied into the Buff a researched tech gives, so their defaults are a new Buff's.
    /// </summary>
    [Serializable]
    public class TechData
    {
        public string name = "null";
        public string displayName = "";
        public string description = "";
        public string imagePath = "";

        /// <summary>
        /// Names of the techs that must be researched first.
        /// </summary>
        public List<string> prereqs = new List<string>();
        /// <summary>
        /// Techs marked researched, free of cost, when this one completes.
        /// </summary>
        public List<string> extraTechsToGrant = new List<string>();
        /// <summary>
        /// Lower tiers whose buffs this tech switches off once researched (they are marked
        /// researched as well).
        /// </summary>
        public List<string> overrideTechs = new List<string>();

        public float researchTime = 0;
        public float currentTime = 0;
        public bool isResearching = false;
        public bool isResearched = false;

        public float initialCostCredits = 0;
        public float initialCostOre = 0;
        /// <summary>
        /// Counted down while the research is paid for. The int copies are truncating casts and
        /// are recomputed whenever the float changes.
        /// </summary>
        public float remainingCostCredits = 0;
        public float remainingCostOre = 0;
        public int remainingCostCreditsInt = 0;
        public int remainingCostOreInt = 0;
        public int previousCostCreditsInt = 0;

        public bool isBuff = false;
        public bool isTechBuff = false;
        public bool displayInBuffList = false;
        public bool buffIsOverridden = false;
        /// <summary>
        /// A multiplier: 1.05 means +5%.
        /// </summary>
        public float buffStrength = 1;

        /// <summary>
        /// Which units get the buff: every unit, or only the listed unit type keys.
        /// unitTypesDescription is the text shown for that scope.
        /// </summary>
        public bool applyToAllUnits = true;
        public List<string> unitTypesToBuff = new List<string>();
        public string unitTypesDescription = "";

        /// <summary>
        /// Which of a unit's weapons the buff reaches: any weapon, beam or non-beam weapons, or
        /// the listed weapon types.
        /// </summary>
        public bool buffAnyWeaponType = true;
        public bool buffAnyBeamWeapon = false;
        public bool buffAnyNonBeamWeapon = false;
        public List<string> weaponTypesToBuff = new List<string>();

        public float cooldownTimerMax = 1;
        public bool firesProjectile = false;
        public bool grantsAbility = false;
        public float groundCursorSize = 50000;
        public string groundCursorFilename = "M\\microwaveTargetCircle";
        public bool useUnitMaxRange = true;
        public float abilityMaxRangeMultiplier = 1;
        public float abilityRange = 150000;
        public float abilityEnergyCost = 0;

        public TechData()
        {

        }
    }
}
