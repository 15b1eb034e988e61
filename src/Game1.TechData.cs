 /*
  * Builds the static description of one researchable technology from its string key: tier unlocks,
  * stackable stat buffs and unit abilities. LookupTechData compares the key against a fixed set of
  * literals, fills a fresh TechData with display text, icon path, research time, costs, buff
  * settings, target unit types, superseded techs and prerequisites, and returns it. Nothing is
  * cached or shared between calls, so each caller gets its own instance to change. Keys are linked
  * only through the names stored in overrideTechs and prereqs, so renaming a key means updating
  * every list that mentions it.
  */
 #region Using Statements
 using System.Net.Sockets;
 using Microsoft.Xna.Framework;
 using Microsoft.Xna.Framework.Audio;
 using Microsoft.Xna.Framework.Content;
 using Microsoft.Xna.Framework.Graphics;
 using Microsoft.Xna.Framework.Input;
 using Microsoft.Xna.Framework.Media;
 
 using Steamworks;
 
 using System.Xml.Serialization;
 #endregion
 
 namespace EmpyreanFrontier
 {
    

     /// <summary>
     /// This is the main type for your game
     /// </summary>
     public partial class Game1 : Microsoft.Xna.Framework.Game
     {

       
         /// <summary>
         /// Returns a new TechData for the given key, or a default TechData when no branch matches.
         /// The checks are plain case-sensitive string equality, so "T2" matches but "t2" or " T2"
         /// fall through to the default. A null key matches none of the branches and also gets the
         /// default object, with no exception. Each branch builds its own record and returns at
         /// once, so at most one branch runs and the branch order has no effect. A new technology
         /// needs its own branch placed before the final return.
         /// </summary>
         public TechData LookupTechData(string inType)
         {
             // This first instance is returned only if no branch runs; every matching branch
             // replaces it with a new TechData before filling fields.
             TechData returnTD = new TechData();

             
             // Tier unlock entries carry no buff settings; they only set naming, cost and time,
             // and the higher tiers list the lower ones as prerequisites.
             if (inType == "T2")
             {
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Tier 2";
                 returnTD.description = "Unlocks Tier 2 units and modules.";
                 // The path is relative to the content root and uses an escaped backslash, so the
                 // actual string is MM\UnlockT2ButtonUp. Each entry's icon path has to match an
                 // existing content asset name.
                 returnTD.imagePath = "MM\\UnlockT2ButtonUp";
                 // Research time is stored as a float; this method only sets it. Tier unlocks take
                 // 20, 40 and 60 for T2, T3 and T4.
                 returnTD.researchTime = 20.0f;
                 returnTD.initialCostCredits = 15000.0f;
                 returnTD.remainingCostCredits = 15000.0f;
                 // The int copy is taken from the float just assigned above, and the cast
                 // truncates toward zero. With the literal 15000.0f this gives exactly 15000.
                 // Later changes to the float are not copied here by this method.
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 // Every entry in this method sets the ore cost to zero, so only credits are ever
                 // charged here, and the ore int copy is always 0.
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
 
                 // Early return keeps later comparisons from running. Because every branch ends
                 // with a return, the later else-if chain behaves the same as a series of
                 // independent ifs.
                 return returnTD;
             }
             // Tier 3 costs 50000 credits and takes 40, against 15000 and 20 for Tier 2.
             if (inType == "T3")
             {
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Tier 3";
                 returnTD.description = "Unlocks Tier 3 units and modules.";
                 returnTD.imagePath = "MM\\UnlockT3ButtonUp";
                 returnTD.researchTime = 40.0f;
                 returnTD.initialCostCredits = 50000.0f;
                 returnTD.remainingCostCredits = 50000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;

                 // The prereqs list can take Add right after construction, so TechData must create
                 // it itself. T3 names only T2 here, which makes T2 the root of the tier chain.
                 returnTD.prereqs.Add("T2");
 
                 return returnTD;
             }
             // This is a plain if rather than else-if, but the T3 branch above always returns, so
             // control reaches this test only when the key is neither T2 nor T3.
             if (inType == "T4")
             {
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Tier 4";
                 returnTD.description = "Unlocks Tier 4 units and modules.";
                 returnTD.imagePath = "MM\\UnlockT4ButtonUp";
                 returnTD.researchTime = 60.0f;
                 returnTD.initialCostCredits = 75000.0f;
                 returnTD.remainingCostCredits = 75000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 // T4 lists both lower tiers directly instead of relying on T3 to imply T2, so a
                 // check that reads only this one list still sees both.
                 returnTD.prereqs.Add("T2");
                 returnTD.prereqs.Add("T3");
 
                 return returnTD;
             }
             else if (inType == "engines1")
             {
                 // Engines 1 has no prereqs and no overrides, so it is researchable from the
                 // start. Like the other level-one buffs it costs 25000 credits.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Engines 1";
                 returnTD.description = "+5% movement speed";
                 returnTD.imagePath = "HexB\\hexBEngines1";
                 returnTD.researchTime = 20.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 // These four flags mark the entry as a research buff that appears in the buff
                 // list. Every buff entry below sets them the same way.
                 returnTD.isBuff = true;
                 // buffStrength is written as a factor: 1.05 is 1 plus 5%, which matches the "+5%"
                 // text in the description. Levels 2 and 3 use 1.1 and 1.15.
                 returnTD.buffStrength = 1.05f;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 // The engines entries set only this display text for their targets; they set
                 // neither applyToAllUnits nor unitTypesToBuff, so those keep whatever TechData
                 // gives them by default.
                 returnTD.unitTypesDescription = "All units";

                 return returnTD;
             }
             else if (inType == "engines2")
             {
                 // Engines 2 costs the same 25000 credits as Engines 1 but takes 30 instead of 20.
                 // Every level of every buff line in this method costs 25000 credits.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Engines 2";
                 returnTD.description = "+10% movement speed";
                 returnTD.imagePath = "HexB\\hexBEngines2";
                 returnTD.researchTime = 30.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.1f;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
 
                 // overrideTechs names the lower levels this entry supersedes. Level 2 names level
                 // 1, and level 3 names both lower levels.
                 returnTD.overrideTechs.Add("engines1");
 
                 returnTD.unitTypesDescription = "All units";

                 // Level two of each buff line needs its own level one plus the Tier 2 unlock.
                 // Because both names are listed, a check that reads only this list sees both
                 // requirements.
                 returnTD.prereqs.Add("engines1");
                 returnTD.prereqs.Add("T2");
 
                 return returnTD;
             }
             else if (inType == "engines3")
             {
                 // Engines 3 takes 60, the longest research time of the buff entries. The damage
                 // lines below take 10 at every level.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Engines 3";
                 returnTD.description = "+15% movement speed";
                 returnTD.imagePath = "HexB\\hexBEngines3";
                 returnTD.researchTime = 60.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 // The 1.15 factor matches the "+15%" description. Because level 3 names both
                 // lower levels in overrideTechs, the 1.05 and 1.1 factors can be replaced by this
                 // one rather than applied on top of it.
                 returnTD.buffStrength = 1.15f;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;

                 // Both lower levels are listed, not just the one directly below. This lets a
                 // holder of Engines 3 drop either earlier level without walking a chain.
                 returnTD.overrideTechs.Add("engines1");
                 returnTD.overrideTechs.Add("engines2");
 
                 returnTD.unitTypesDescription = "All units";

                 // Example: following the prereqs lists back from engines3 gives engines2 and T3,
                 // then engines1 and T2 (T3 itself needs T2). The chain costs 15000 + 50000 + 3 ×
                 // 25000 = 140000 credits and takes 20 + 40 + 20 + 30 + 60 = 170 research time.
                 returnTD.prereqs.Add("engines2");
                 returnTD.prereqs.Add("T3");
 
                 return returnTD;
             }
             else if (inType == "beamDamage1")
             {
                 // The damage buff lines set cooldownTimerMax to 10 and firesProjectile to false,
                 // which the engines entries do not set.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Beam Damage 1";
                 returnTD.description = "+5% damage to beam weapons";
                 returnTD.imagePath = "HexB\\hexBBeamD1";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.05f;
                 // The cooldown value is only stored here; every damage and ability entry in this
                 // method uses 10.
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 // applyToAllUnits is cleared explicitly here, so only the unit type keys added
                 // next are the targets.
                 returnTD.applyToAllUnits = false;
                 // These keys have to match unit type identifiers exactly, including case and the
                 // U prefix or suffix that separates the paired variants listed here. A misspelled
                 // key matches nothing and raises no error here.
                 returnTD.unitTypesToBuff.Add("UFighterGroup");
                 returnTD.unitTypesToBuff.Add("fighterGroup");
                 returnTD.unitTypesToBuff.Add("advancedFighterGroup1");
                 returnTD.unitTypesToBuff.Add("frigate3Group");
                 returnTD.unitTypesDescription = "fighter group";
                 // Only the beam damage entries set these two weapon flags. They clear the
                 // any-weapon flag and set the any-beam flag, so this buff is narrowed by weapon
                 // kind as well as by unit type.
                 returnTD.buffAnyWeaponType = false;
                 returnTD.buffAnyBeamWeapon = true;

                 return returnTD;
             }
             else if (inType == "beamDamage2")
             {
                 // Beam Damage 2 copies level one's unit list and weapon flags; only the factor,
                 // the override of level one and the prerequisites differ.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Beam Damage 2";
                 returnTD.description = "+10% damage to beam weapons";
                 returnTD.imagePath = "HexB\\hexBBeamD2";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.1f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 // The override of level one sits between the buff flags and the unit list in the
                 // damage entries; the order of these assignments does not matter.
                 returnTD.overrideTechs.Add("beamDamage1");
                 returnTD.applyToAllUnits = false;
                 returnTD.unitTypesToBuff.Add("UFighterGroup");
                 returnTD.unitTypesToBuff.Add("fighterGroup");
                 returnTD.unitTypesToBuff.Add("advancedFighterGroup1");
                 returnTD.unitTypesToBuff.Add("frigate3Group");
                 returnTD.unitTypesDescription = "fighter group";
                 returnTD.buffAnyWeaponType = false;
                 returnTD.buffAnyBeamWeapon = true;

                 // Level one of the beam line plus the Tier 2 unlock are both needed before this
                 // entry can be researched.
                 returnTD.prereqs.Add("beamDamage1");
                 returnTD.prereqs.Add("T2");

                 return returnTD;
             }
             else if (inType == "beamDamage3")
             {
                 // Beam Damage 3 repeats the same four unit keys. A change to the targets has to
                 // be made in all three beam entries to stay consistent.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Beam Damage 3";
                 returnTD.description = "+15% damage to beam weapons";
                 returnTD.imagePath = "HexB\\hexBBeamD3";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.15f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 // Listing both earlier beam levels lets Beam Damage 3 replace either one,
                 // whichever the holder has.
                 returnTD.overrideTechs.Add("beamDamage1");
                 returnTD.overrideTechs.Add("beamDamage2");
                 returnTD.applyToAllUnits = false;
                 returnTD.unitTypesToBuff.Add("UFighterGroup");
                 returnTD.unitTypesToBuff.Add("fighterGroup");
                 returnTD.unitTypesToBuff.Add("advancedFighterGroup1");
                 returnTD.unitTypesToBuff.Add("frigate3Group");
                 returnTD.unitTypesDescription = "fighter group";
                 returnTD.buffAnyWeaponType = false;
                 returnTD.buffAnyBeamWeapon = true;

                 // The third level of each damage line needs its second level and Tier 3. Through
                 // those lists it also needs level one, T2 and T3.
                 returnTD.prereqs.Add("beamDamage2");
                 returnTD.prereqs.Add("T3");

                 return returnTD;
             }
             else if (inType == "boltDamage1")
             {
                 // The bolt entries set neither buffAnyWeaponType nor buffAnyBeamWeapon, so those
                 // keep TechData's default values. Only the unit type list limits this line.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Bolt Damage 1";
                 returnTD.description = "+5% damage to laser bolts";
                 returnTD.imagePath = "HexB\\hexBBoltD1";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.05f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 returnTD.applyToAllUnits = false;
                 // Three unit keys are targeted: the two frigate1 variants and the gatling turret.
                 // Both frigate1 keys also appear in the frigate damage line, so a unit of that
                 // type can match both lines.
                 returnTD.unitTypesToBuff.Add("frigate1Group");
                 returnTD.unitTypesToBuff.Add("frigate1GroupU");
                 returnTD.unitTypesToBuff.Add("gatlingTurret");
                 returnTD.unitTypesDescription = "Gatling laser weapons";

                 return returnTD;
             }
             else if (inType == "boltDamage2")
             {
                 // Bolt Damage 2 keeps the bolt line's unit list and costs 25000 credits and 10
                 // research time, like every damage level.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Bolt Damage 2";
                 returnTD.description = "+10% damage to laser bolts";
                 returnTD.imagePath = "HexB\\hexBBoltD2";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.1f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 // Overrides only bolt level one, so levels of different lines never supersede one
                 // another.
                 returnTD.overrideTechs.Add("boltDamage1");
                 returnTD.applyToAllUnits = false;
                 returnTD.unitTypesToBuff.Add("frigate1Group");
                 returnTD.unitTypesToBuff.Add("frigate1GroupU");
                 returnTD.unitTypesToBuff.Add("gatlingTurret");
                 returnTD.unitTypesDescription = "Gatling laser weapons";

                 // Needs Bolt Damage 1 and the Tier 2 unlock.
                 returnTD.prereqs.Add("boltDamage1");
                 returnTD.prereqs.Add("T2");

                 return returnTD;
             }
             else if (inType == "boltDamage3")
             {
                 // Final bolt level, factor 1.15, with the same three unit keys as the lower
                 // levels.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Bolt Damage 3";
                 returnTD.description = "+15% damage to laser bolts";
                 returnTD.imagePath = "HexB\\hexBBoltD3";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.15f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 // Both lower bolt levels are superseded by this entry.
                 returnTD.overrideTechs.Add("boltDamage1");
                 returnTD.overrideTechs.Add("boltDamage2");
                 returnTD.applyToAllUnits = false;
                 returnTD.unitTypesToBuff.Add("frigate1Group");
                 returnTD.unitTypesToBuff.Add("frigate1GroupU");
                 returnTD.unitTypesToBuff.Add("gatlingTurret");
                 returnTD.unitTypesDescription = "Gatling laser weapons";

                 // Needs Bolt Damage 2 and Tier 3, which in turn need Bolt Damage 1 and Tier 2.
                 returnTD.prereqs.Add("boltDamage2");
                 returnTD.prereqs.Add("T3");

                 return returnTD;
             }
             else if (inType == "plasmaDamage1")
             {
                 // The plasma line targets six unit keys, more than the beam or bolt lines, and
                 // like the bolt line leaves the weapon-kind flags at their defaults.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Plasma Damage 1";
                 returnTD.description = "+5% damage to plasma weapons";
                 returnTD.imagePath = "HexB\\hexBPlasmaD1";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.05f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 returnTD.applyToAllUnits = false;
                 returnTD.unitTypesToBuff.Add("heavyFighterGroup");
                 returnTD.unitTypesToBuff.Add("UHeavyFighterGroup");
                 returnTD.unitTypesToBuff.Add("UAdvancedFighterGroup1");
                 returnTD.unitTypesToBuff.Add("frigate4GroupU");
                 returnTD.unitTypesToBuff.Add("frigate4Group");
                 returnTD.unitTypesToBuff.Add("plasmaTurret");
                 // The two literals are concatenated and the \n escapes produce a four-line
                 // description. The text is only shown to players and plays no part in matching
                 // unit keys.
                 returnTD.unitTypesDescription = "heavy fighters\nadvanced fighters (union)" +
                     "\nhammerhead frigates\nplasma turrets";

                 return returnTD;
             }
             else if (inType == "plasmaDamage2")
             {
                 // Plasma Damage 2 repeats the same six unit keys and the same four-line
                 // description.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Plasma Damage 2";
                 returnTD.description = "+10% damage to plasma weapons";
                 returnTD.imagePath = "HexB\\hexBPlasmaD2";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.1f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 // Supersedes Plasma Damage 1 only.
                 returnTD.overrideTechs.Add("plasmaDamage1");
                 returnTD.applyToAllUnits = false;
                 returnTD.unitTypesToBuff.Add("heavyFighterGroup");
                 returnTD.unitTypesToBuff.Add("UHeavyFighterGroup");
                 returnTD.unitTypesToBuff.Add("UAdvancedFighterGroup1");
                 returnTD.unitTypesToBuff.Add("frigate4GroupU");
                 returnTD.unitTypesToBuff.Add("frigate4Group");
                 returnTD.unitTypesToBuff.Add("plasmaTurret");
                 returnTD.unitTypesDescription = "heavy fighters\nadvanced fighters (union)" +
                     "\nhammerhead frigates\nplasma turrets";

                 // Needs Plasma Damage 1 and Tier 2.
                 returnTD.prereqs.Add("plasmaDamage1");
                 returnTD.prereqs.Add("T2");

                 return returnTD;
             }
             else if (inType == "plasmaDamage3")
             {
                 // Final plasma level; any change to its unit keys has to be repeated in the two
                 // lower levels.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Plasma Damage 3";
                 returnTD.description = "+15% damage to plasma weapons";
                 returnTD.imagePath = "HexB\\hexBPlasmaD3";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.15f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 // Both lower plasma levels are listed so either can be replaced by this one.
                 returnTD.overrideTechs.Add("plasmaDamage1");
                 returnTD.overrideTechs.Add("plasmaDamage2");
                 returnTD.applyToAllUnits = false;
                 returnTD.unitTypesToBuff.Add("heavyFighterGroup");
                 returnTD.unitTypesToBuff.Add("UHeavyFighterGroup");
                 returnTD.unitTypesToBuff.Add("UAdvancedFighterGroup1");
                 returnTD.unitTypesToBuff.Add("frigate4GroupU");
                 returnTD.unitTypesToBuff.Add("frigate4Group");
                 returnTD.unitTypesToBuff.Add("plasmaTurret");
                 returnTD.unitTypesDescription = "heavy fighters\nadvanced fighters (union)" +
                     "\nhammerhead frigates\nplasma turrets";

                 // Needs Plasma Damage 2 and Tier 3.
                 returnTD.prereqs.Add("plasmaDamage2");
                 returnTD.prereqs.Add("T3");

                 return returnTD;
             }
             else if (inType == "fighterDamage1")
             {
                 // The fighter line buffs by unit class rather than weapon kind. Its six keys
                 // overlap the beam and plasma lines, so one fighter group can be a target of
                 // several lines at once.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Fighter Damage 1";
                 returnTD.description = "+5% damage to fighters";
                 returnTD.imagePath = "HexB\\hexBFighterD1";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.05f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 returnTD.applyToAllUnits = false;
                 // Each fighter class is listed in both its plain and U form. Adding a new fighter
                 // variant means adding its key to all three fighter levels.
                 returnTD.unitTypesToBuff.Add("fighterGroup");
                 returnTD.unitTypesToBuff.Add("UFighterGroup");
                 returnTD.unitTypesToBuff.Add("heavyFighterGroup");
                 returnTD.unitTypesToBuff.Add("UHeavyFighterGroup");
                 returnTD.unitTypesToBuff.Add("advancedFighterGroup1");
                 returnTD.unitTypesToBuff.Add("UAdvancedFighterGroup1");
                 returnTD.unitTypesDescription = "all fighters";

                 return returnTD;
             }
             else if (inType == "fighterDamage2")
             {
                 // Fighter Damage 2: same six keys, factor 1.1.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Fighter Damage 2";
                 returnTD.description = "+10% damage to fighters";
                 returnTD.imagePath = "HexB\\hexBFighterD2";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.1f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 // Supersedes Fighter Damage 1 only.
                 returnTD.overrideTechs.Add("fighterDamage1");
                 returnTD.applyToAllUnits = false;
                 returnTD.unitTypesToBuff.Add("fighterGroup");
                 returnTD.unitTypesToBuff.Add("UFighterGroup");
                 returnTD.unitTypesToBuff.Add("heavyFighterGroup");
                 returnTD.unitTypesToBuff.Add("UHeavyFighterGroup");
                 returnTD.unitTypesToBuff.Add("advancedFighterGroup1");
                 returnTD.unitTypesToBuff.Add("UAdvancedFighterGroup1");
                 returnTD.unitTypesDescription = "all fighters";

                 // Needs Fighter Damage 1 and the Tier 2 unlock.
                 returnTD.prereqs.Add("fighterDamage1");
                 returnTD.prereqs.Add("T2");

                 return returnTD;
             }
             else if (inType == "fighterDamage3")
             {
                 // Fighter Damage 3: factor 1.15, same six keys.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Fighter Damage 3";
                 returnTD.description = "+15% damage to fighters";
                 returnTD.imagePath = "HexB\\hexBFighterD3";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.15f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 // Both lower fighter levels are superseded.
                 returnTD.overrideTechs.Add("fighterDamage1");
                 returnTD.overrideTechs.Add("fighterDamage2");
                 returnTD.applyToAllUnits = false;
                 returnTD.unitTypesToBuff.Add("fighterGroup");
                 returnTD.unitTypesToBuff.Add("UFighterGroup");
                 returnTD.unitTypesToBuff.Add("heavyFighterGroup");
                 returnTD.unitTypesToBuff.Add("UHeavyFighterGroup");
                 returnTD.unitTypesToBuff.Add("advancedFighterGroup1");
                 returnTD.unitTypesToBuff.Add("UAdvancedFighterGroup1");
                 returnTD.unitTypesDescription = "all fighters";

                 // Needs Fighter Damage 2 and Tier 3.
                 returnTD.prereqs.Add("fighterDamage2");
                 returnTD.prereqs.Add("T3");

                 return returnTD;
             }
             else if (inType == "frigateDamage1")
             {
                 // The frigate line targets eight unit keys, the longest list in this method.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Frigate Damage 1";
                 returnTD.description = "+5% damage to frigates";
                 returnTD.imagePath = "HexB\\hexBFrigateD1";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.05f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 returnTD.applyToAllUnits = false;
                 // The list covers frigate1 through frigate5; frigate2 and frigate5 appear without
                 // a U counterpart, while the other three numbers have both forms.
                 returnTD.unitTypesToBuff.Add("frigate1Group");
                 returnTD.unitTypesToBuff.Add("frigate1GroupU");
                 returnTD.unitTypesToBuff.Add("frigate2Group");
                 returnTD.unitTypesToBuff.Add("frigate3Group");
                 returnTD.unitTypesToBuff.Add("frigate3GroupU");
                 returnTD.unitTypesToBuff.Add("frigate4Group");
                 returnTD.unitTypesToBuff.Add("frigate4GroupU");
                 returnTD.unitTypesToBuff.Add("frigate5Group");
                 returnTD.unitTypesDescription = "all frigates";

                 return returnTD;
             }
             else if (inType == "frigateDamage2")
             {
                 // Frigate Damage 2 keeps the same eight keys.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Frigate Damage 2";
                 returnTD.description = "+10% damage to frigates";
                 returnTD.imagePath = "HexB\\hexBFrigateD2";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.1f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 // Supersedes Frigate Damage 1 only.
                 returnTD.overrideTechs.Add("frigateDamage1");
                 returnTD.applyToAllUnits = false;
                 returnTD.unitTypesToBuff.Add("frigate1Group");
                 returnTD.unitTypesToBuff.Add("frigate1GroupU");
                 returnTD.unitTypesToBuff.Add("frigate2Group");
                 returnTD.unitTypesToBuff.Add("frigate3Group");
                 returnTD.unitTypesToBuff.Add("frigate3GroupU");
                 returnTD.unitTypesToBuff.Add("frigate4Group");
                 returnTD.unitTypesToBuff.Add("frigate4GroupU");
                 returnTD.unitTypesToBuff.Add("frigate5Group");
                 returnTD.unitTypesDescription = "all frigates";

                 // Needs Frigate Damage 1 and the Tier 2 unlock.
                 returnTD.prereqs.Add("frigateDamage1");
                 returnTD.prereqs.Add("T2");

                 return returnTD;
             }
             else if (inType == "frigateDamage3")
             {
                 // Frigate Damage 3: factor 1.15, same eight keys.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Frigate Damage 3";
                 returnTD.description = "+15% damage to frigates";
                 returnTD.imagePath = "HexB\\hexBFrigateD3";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.15f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 // Both lower frigate levels are superseded.
                 returnTD.overrideTechs.Add("frigateDamage1");
                 returnTD.overrideTechs.Add("frigateDamage2");
                 returnTD.applyToAllUnits = false;
                 returnTD.unitTypesToBuff.Add("frigate1Group");
                 returnTD.unitTypesToBuff.Add("frigate1GroupU");
                 returnTD.unitTypesToBuff.Add("frigate2Group");
                 returnTD.unitTypesToBuff.Add("frigate3Group");
                 returnTD.unitTypesToBuff.Add("frigate3GroupU");
                 returnTD.unitTypesToBuff.Add("frigate4Group");
                 returnTD.unitTypesToBuff.Add("frigate4GroupU");
                 returnTD.unitTypesToBuff.Add("frigate5Group");
                 returnTD.unitTypesDescription = "all frigates";

                 // Needs Frigate Damage 2 and Tier 3.
                 returnTD.prereqs.Add("frigateDamage2");
                 returnTD.prereqs.Add("T3");

                 return returnTD;
             }
             else if (inType == "cruiserDamage1")
             {
                 // The cruiser line also includes a defense platform key, as its unit description
                 // says.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Cruiser Damage 1";
                 returnTD.description = "+5% damage to cruisers";
                 returnTD.imagePath = "HexB\\hexBCruiserD1";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.05f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 returnTD.applyToAllUnits = false;
                 // Five keys: three cruiser kinds with a u prefix, one without, and
                 // defensePlatform1. The lowercase u here differs from the uppercase U used by the
                 // fighter keys, and matching is exact.
                 returnTD.unitTypesToBuff.Add("cruiser1");
                 returnTD.unitTypesToBuff.Add("uCruiser1");
                 returnTD.unitTypesToBuff.Add("uArtilleryCruiser");
                 returnTD.unitTypesToBuff.Add("uAssaultCruiser");
                 returnTD.unitTypesToBuff.Add("defensePlatform1");
                 returnTD.unitTypesDescription = "all cruisers and defense platforms";

                 return returnTD;
             }
             else if (inType == "cruiserDamage2")
             {
                 // Cruiser Damage 2 keeps the same five keys.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Cruiser Damage 2";
                 returnTD.description = "+10% damage to cruisers";
                 returnTD.imagePath = "HexB\\hexBCruiserD2";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.1f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 // Supersedes Cruiser Damage 1 only.
                 returnTD.overrideTechs.Add("cruiserDamage1");
                 returnTD.applyToAllUnits = false;
                 returnTD.unitTypesToBuff.Add("cruiser1");
                 returnTD.unitTypesToBuff.Add("uCruiser1");
                 returnTD.unitTypesToBuff.Add("uArtilleryCruiser");
                 returnTD.unitTypesToBuff.Add("uAssaultCruiser");
                 returnTD.unitTypesToBuff.Add("defensePlatform1");
                 returnTD.unitTypesDescription = "all cruisers and defense platforms";

                 // Needs Cruiser Damage 1 and the Tier 2 unlock.
                 returnTD.prereqs.Add("cruiserDamage1");
                 returnTD.prereqs.Add("T2");

                 return returnTD;
             }
             else if (inType == "cruiserDamage3")
             {
                 // Cruiser Damage 3: factor 1.15, same five keys.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Cruiser Damage 3";
                 returnTD.description = "+15% damage to cruisers";
                 returnTD.imagePath = "HexB\\hexBCruiserD3";
                 returnTD.researchTime = 10.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.15f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 // Both lower cruiser levels are superseded.
                 returnTD.overrideTechs.Add("cruiserDamage1");
                 returnTD.overrideTechs.Add("cruiserDamage2");
                 returnTD.applyToAllUnits = false;
                 returnTD.unitTypesToBuff.Add("cruiser1");
                 returnTD.unitTypesToBuff.Add("uCruiser1");
                 returnTD.unitTypesToBuff.Add("uArtilleryCruiser");
                 returnTD.unitTypesToBuff.Add("uAssaultCruiser");
                 returnTD.unitTypesToBuff.Add("defensePlatform1");
                 returnTD.unitTypesDescription = "all cruisers and defense platforms";

                 // Needs Cruiser Damage 2 and Tier 3.
                 returnTD.prereqs.Add("cruiserDamage2");
                 returnTD.prereqs.Add("T3");

                 return returnTD;
             }
             else if (inType == "homingMissile")
             {
                 // This entry has no prereqs and no overrides, so it is available from the start,
                 // although it takes 60 research time.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Homing Missile";
                 returnTD.description = "+15% movement speed";
                 returnTD.imagePath = "HexB\\hexPWeapon1";
                 returnTD.researchTime = 60.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.15f;
                 returnTD.cooldownTimerMax = 10.0f;
                 // This is the only entry in the method that sets firesProjectile to true; every
                 // other entry that sets it uses false.
                 returnTD.firesProjectile = true;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 returnTD.applyToAllUnits = false;
                 // Only the two heavy fighter keys are added here.
                 returnTD.unitTypesToBuff.Add("UHeavyFighterGroup");
                 returnTD.unitTypesToBuff.Add("heavyFighterGroup");
                 returnTD.unitTypesDescription = "heavy fighter group\nfighter group";

                 return returnTD;
             }
             else if (inType == "ability_Snipe1")
             {
                 // The ability entries set grantsAbility along with the usual buff flags, plus an
                 // energy cost and a range multiplier.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Snipe";
                 returnTD.description = "Snipe Ability for Vulture Frigates";
                 returnTD.imagePath = "HexB\\hexBSnipe";
                 returnTD.researchTime = 30.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.15f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 // The four ability fields are only stored here. Every ability entry sets
                 // useUnitMaxRange to true and abilityEnergyCost to 50.
                 returnTD.grantsAbility = true;
                 returnTD.useUnitMaxRange = true;
                 returnTD.abilityEnergyCost = 50.0f;
                 // Snipe and Fracture Shot use a range multiplier of 1.5; EMP and Smash use 2.0.
                 returnTD.abilityMaxRangeMultiplier = 1.5f;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 returnTD.applyToAllUnits = false;
                 // Snipe targets only the frigate1GroupU key, so the plain frigate1Group variant
                 // gets no Snipe from this entry.
                 returnTD.unitTypesToBuff.Add("frigate1GroupU");
                 returnTD.unitTypesDescription = "vulture frigates";

                 return returnTD;
             }
             else if (inType == "ability_EMP1")
             {
                 // EMP adds a ground cursor to the shared ability settings.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "EMP";
                 returnTD.description = "EMP ability for Disruptor Frigates";
                 returnTD.imagePath = "HexB\\hexBEMP";
                 returnTD.researchTime = 30.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.15f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.grantsAbility = true;
                 returnTD.useUnitMaxRange = true;
                 returnTD.abilityEnergyCost = 50.0f;
                 returnTD.abilityMaxRangeMultiplier = 2.0f;
                 // Only EMP and Smash set the ground cursor fields, and both use the same size and
                 // texture.
                 returnTD.groundCursorSize = 25000.0f;
                 // Content path with an escaped backslash, like the icon paths; the stored string
                 // is M\abilityTargetCircle1.
                 returnTD.groundCursorFilename = "M\\abilityTargetCircle1";
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 returnTD.applyToAllUnits = false;
                 returnTD.unitTypesToBuff.Add("frigate3GroupU");
                 returnTD.unitTypesDescription = "disruptor frigates";
                 // EMP is the only ability entry with a prerequisite; it needs the Tier 2 unlock.
                 returnTD.prereqs.Add("T2");

                 return returnTD;
             }
             else if (inType == "ability_Smash1")
             {
                 // Smash has the same ability and cursor values as EMP but no prerequisite, and it
                 // targets the U hammerhead frigate key only.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Smash";
                 returnTD.description = "Ramming ability for Hammerhead Frigates";
                 returnTD.imagePath = "HexB\\hexBSmash";
                 returnTD.researchTime = 30.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.15f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.grantsAbility = true;
                 returnTD.useUnitMaxRange = true;
                 returnTD.abilityEnergyCost = 50.0f;
                 returnTD.abilityMaxRangeMultiplier = 2.0f;
                 returnTD.groundCursorSize = 25000.0f;
                 returnTD.groundCursorFilename = "M\\abilityTargetCircle1";
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 returnTD.applyToAllUnits = false;
                 // One target key, the U variant of frigate4; the plasma and frigate lines also
                 // list this key.
                 returnTD.unitTypesToBuff.Add("frigate4GroupU");
                 returnTD.unitTypesDescription = "hammerhead frigates";

                 return returnTD;
             }
             else if (inType == "ability_Fracture1")
             {
                 // Fracture Shot shares Snipe's range multiplier of 1.5 and sets no ground cursor.
                 returnTD = new TechData();
                 returnTD.name = inType;
                 returnTD.displayName = "Fracture Shot";
                 returnTD.description = "projectiles fracture into smaller shards";
                 returnTD.imagePath = "HexB\\hexPSpecial1";
                 returnTD.researchTime = 30.0f;
                 returnTD.initialCostCredits = 25000.0f;
                 returnTD.remainingCostCredits = 25000.0f;
                 returnTD.remainingCostCreditsInt = (int)returnTD.remainingCostCredits;
                 returnTD.initialCostOre = 0.0f;
                 returnTD.remainingCostOre = 0.0f;
                 returnTD.remainingCostOreInt = (int)returnTD.remainingCostOre;
                 returnTD.isBuff = true;
                 returnTD.buffStrength = 1.15f;
                 returnTD.cooldownTimerMax = 10.0f;
                 returnTD.firesProjectile = false;
                 returnTD.grantsAbility = true;
                 returnTD.useUnitMaxRange = true;
                 returnTD.abilityEnergyCost = 50.0f;
                 returnTD.abilityMaxRangeMultiplier = 1.5f;
                 returnTD.displayInBuffList = true;
                 returnTD.isTechBuff = true;
                 returnTD.applyToAllUnits = false;
                 // Two keys, fighterGroup and frigate1Group, both plain variants without the U
                 // form.
                 returnTD.unitTypesToBuff.Add("fighterGroup");
                 returnTD.unitTypesToBuff.Add("frigate1Group");
                 returnTD.unitTypesDescription = "Gatling frigates";

                 return returnTD;
             }

             // Any key not listed above, including null, ends up here and gets a new default
             // TechData. Its name is not set from the key, so a caller cannot use that field to
             // tell which key was asked for.
             return new TechData();
         }
     }
 }
