/*
 * Maps a unit type string to a new UnitTypeInfo that holds that type's hit points, build prices,
 * campaign price, display name, portrait and icon asset paths, tooltip colour, descriptions and
 * flags such as building, fighter, flagship module and ability button. LookupUnitTypeInfo runs one
 * long if/else-if chain of exact string comparisons, so each call allocates a fresh record and at
 * most one branch runs. Only the flagship branch reads campaign state, taking its maxHealth from
 * flagshipsList. After the chain, shields, experience granted and experience cap are all derived
 * from what the branch left, so those three follow maxHealth and baseCostCreditsCampaign for every
 * result, matched or not.
 */
using System;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Builds and returns a new UnitTypeInfo for inType; nothing is cached, so each caller gets
        /// its own object. Matching uses C# string ==, which is ordinal and case-sensitive, so
        /// "FighterGroup", or "fighterGroup" with a trailing space, falls through to the final
        /// else, as do null and the empty string. Callers should test foundType rather than look
        /// for a zero or null field, because fields a branch does not assign keep whatever a
        /// freshly constructed UnitTypeInfo holds.
        /// </summary>
        public UnitTypeInfo LookupUnitTypeInfo(string inType)
        {
            // A fresh instance per call. Any field a branch below leaves alone keeps its initial
            // value, for example numSelectionObjects on cruisers and buildings, baseCostOre on the
            // Command Center, or longDescription on the FW weapon entries.
            UnitTypeInfo curUnitTypeInfo = new UnitTypeInfo();
            // Set to true before the chain runs; only the final else clears it, so after the chain
            // the flag says whether inType equalled one of the listed keys.
            curUnitTypeInfo.foundType = true;
            // The key is stored exactly as passed, including on a miss, so a caller can still see
            // which string failed to resolve; for a null inType this field is null.
            curUnitTypeInfo.type = inType;

            // The branches are independent and hold constants only, so editing one type's numbers
            // never changes another, even where two keys carry identical values, such as harvester
            // and UHarvester or the colonyShipN and UColonyShipN landers. Keys are all distinct,
            // so branch order does not change which one matches.
            if (inType == "CommandShip")
            {
                // 200000 hit points; this number also becomes the Command Ship's maxShields,
                // because the step after the chain copies maxHealth into maxShields for every
                // type.
                curUnitTypeInfo.maxHealth = 200000;
                // The campaign price feeds both derived values after the chain: 1000 here gives a
                // final expGranted of 1000 and a maxExp of 1000 * 3.5 = 3500.
                curUnitTypeInfo.baseCostCreditsCampaign = 1000;
                curUnitTypeInfo.expGranted = 10000;
                // Three prices are kept: baseCostOre and baseCostCredits as two separate
                // resources, and baseCostCreditsCampaign on its own scale. Here ore is 30000 and
                // credits 15000, while the campaign price is 1000.
                curUnitTypeInfo.baseCostOre = 30000;
                curUnitTypeInfo.baseCostCredits = 15000;
                curUnitTypeInfo.realName = "Command Ship";
                // isBuilding is set on this mobile ship as well as on the station and colony
                // modules, so any test of isBuilding places the Command Ship alongside them.
                curUnitTypeInfo.isBuilding = true;
                // The doubled backslash in the literal is a single backslash in the stored path.
                // Portrait paths in this method fall under either the HexP or the UnitP folder.
                curUnitTypeInfo.profileFileUp = "HexP\\hexCommandShipUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                // Tooltip colours are assigned per category across the chain: (255,255,200) on
                // fighter groups, (255,200,150) on frigates and harvesters, (255,125,125) on
                // cruisers, and (200,200,255) on this ship and most remaining types. Changing a
                // category's colour means editing every branch that uses it.
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Mobile Base";
                // In long descriptions, each bullet starts with a dash and \n breaks the line;
                // shortDescription is usually one phrase.
                curUnitTypeInfo.longDescription = "-Mobile Command Ship\n" + "-Builds Other Ship Modules";
            }

            else if (inType == "UFighterGroup")
            {
                // maxHealth is the whole group's pool, 10800 here, and also becomes its maxShields
                // of 10800 after the chain.
                curUnitTypeInfo.maxHealth = 10800;
                curUnitTypeInfo.baseCostCreditsCampaign = 100;
                // numSelectionObjects and selectionObjectType are set only on group types; this
                // group is 18 objects of type "UFighter". Single units and buildings leave both at
                // their initial values.
                curUnitTypeInfo.numSelectionObjects = 18;
                curUnitTypeInfo.selectionObjectType = "UFighter";
                curUnitTypeInfo.expGranted = 1000;
                // The stored cap is recomputed after the chain as baseCostCreditsCampaign * 3.5,
                // so this group ends with maxExp 350 and expGranted 100.
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 4000;
                curUnitTypeInfo.baseCostCredits = 5000;
                curUnitTypeInfo.realName = "Fighter Group";
                curUnitTypeInfo.profileFileUp = "UnitP\\UFighterPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectFighter";
                curUnitTypeInfo.scrollTextColor = new Color(255, 255, 200);
                curUnitTypeInfo.shortDescription = "Strong vs Fighters";
                curUnitTypeInfo.longDescription = "-Anti-Fighter Fighter Group";
                // The multiplier assigned is always the one named after the class this unit is not
                // labelled strong against: types labelled "Strong vs Fighters" or anti-fighter set
                // multiplierVSFrigates, and those labelled "Strong vs Frigates" or anti-frigate
                // set multiplierVSFighters. Both read a shared Game1 default, so changing that
                // default changes every type that uses it.
                curUnitTypeInfo.multiplierVSFrigates = defaultVSFrigatesMultiplier;
                // isFighter is set only on the fighter-group keys: this one, the heavy groups and
                // the advanced groups under both naming sets. Frigates, cruisers and buildings
                // leave it at its initial value.
                curUnitTypeInfo.isFighter = true;
            }

            else if (inType == "UHeavyFighterGroup")
            {
                // Heavy groups have fewer craft (16) and less total health (10000) than the
                // 18-craft group above but cost more: 5000 ore, 7500 credits and 150 campaign
                // credits against 4000, 5000 and 100.
                curUnitTypeInfo.maxHealth = 10000;
                curUnitTypeInfo.baseCostCreditsCampaign = 150;
                curUnitTypeInfo.numSelectionObjects = 16;
                curUnitTypeInfo.selectionObjectType = "UHeavyFighter";
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 5000;
                curUnitTypeInfo.baseCostCredits = 7500;
                curUnitTypeInfo.realName = "Heavy Fighter Group";
                curUnitTypeInfo.profileFileUp = "UnitP\\UHeavyFighterPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectFighter";
                curUnitTypeInfo.scrollTextColor = new Color(255, 255, 200);
                curUnitTypeInfo.shortDescription = "Strong vs Frigates";
                curUnitTypeInfo.longDescription = "-Anti-Frigate Fighter Group";
                // Labelled strong vs frigates, so it takes multiplierVSFighters, the reverse of
                // the light group above.
                curUnitTypeInfo.multiplierVSFighters = defaultVSFightersMultiplier;
                curUnitTypeInfo.isFighter = true;
            }

            else if (inType == "frigate1GroupU")
            {
                // A six-ship frigate group sharing 51000 health; ore and credits are equal at
                // 12500 each, and the campaign price of 250 gives maxExp 875.
                curUnitTypeInfo.maxHealth = 51000;
                curUnitTypeInfo.baseCostCreditsCampaign = 250;
                curUnitTypeInfo.numSelectionObjects = 6;
                curUnitTypeInfo.selectionObjectType = "frigate1U";
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 12500;
                curUnitTypeInfo.baseCostCredits = 12500;
                curUnitTypeInfo.realName = "Vulture Frigates";
                curUnitTypeInfo.profileFileUp = "UnitP\\UFrigate1Portrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectFrigate";
                curUnitTypeInfo.scrollTextColor = new Color(255, 200, 150);
                curUnitTypeInfo.shortDescription = "Strong vs Fighters";
                // "\n\n" puts a blank line between the two bullets of the long description.
                curUnitTypeInfo.longDescription = "-Anti-Fighter Frigate" + "\n\n" + "-Armed with Shotgun Laser";
                curUnitTypeInfo.multiplierVSFrigates = defaultVSFrigatesMultiplier;
            }

            else if (inType == "frigate3GroupU")
            {
                // Support frigate with the same health and group size as the anti-fighter frigate
                // but priced at 17500 of each resource, and neither multiplier field is assigned.
                curUnitTypeInfo.maxHealth = 51000;
                curUnitTypeInfo.baseCostCreditsCampaign = 250;
                curUnitTypeInfo.numSelectionObjects = 6;
                curUnitTypeInfo.selectionObjectType = "frigate3U";
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 17500;
                curUnitTypeInfo.baseCostCredits = 17500;
                curUnitTypeInfo.realName = "Disruptor Frigates";
                curUnitTypeInfo.profileFileUp = "UnitP\\UFrigate3Portrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectFrigate";
                curUnitTypeInfo.scrollTextColor = new Color(255, 200, 150);
                curUnitTypeInfo.shortDescription = "Support Frigate";
                curUnitTypeInfo.longDescription = "-Tractor Beam Frigate" + "\n\n" + "-Attracts or Repels Enemy Units" + "\n" + "-Weakens targeted unit";
            }

            else if (inType == "frigate4GroupU")
            {
                // 72000 health, 20000 of each resource and campaign price 350, all above the
                // unprefixed frigate4Group further down (45000 health, 15000 each, 250), so the
                // two variants are tuned separately.
                curUnitTypeInfo.maxHealth = 72000;
                curUnitTypeInfo.baseCostCreditsCampaign = 350;
                curUnitTypeInfo.numSelectionObjects = 6;
                curUnitTypeInfo.selectionObjectType = "frigate4U";
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 20000;
                curUnitTypeInfo.baseCostCredits = 20000;
                curUnitTypeInfo.realName = "Hammerhead Frigates";
                curUnitTypeInfo.profileFileUp = "UnitP\\UFrigate4Portrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectFrigate";
                curUnitTypeInfo.scrollTextColor = new Color(255, 200, 150);
                curUnitTypeInfo.shortDescription = "Strong vs Frigates";
                curUnitTypeInfo.longDescription = "-Anti-frigate Frigate" + "\n\n" + "-Armed with 2 Heavy Laser Cannons";
                curUnitTypeInfo.multiplierVSFighters = defaultVSFightersMultiplier;
            }

            else if (inType == "uCruiser1")
            {
                // Cruisers are single units, so no selection-object fields are set. uCruiser1 has
                // 225000 health and costs 60000 of each resource, above cruiser1's 200000 and
                // 50000; both share campaign price 1500, giving maxExp 1500 * 3.5 = 5250.
                curUnitTypeInfo.maxHealth = 225000;
                curUnitTypeInfo.baseCostCreditsCampaign = 1500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 60000;
                curUnitTypeInfo.baseCostCredits = 60000;
                curUnitTypeInfo.realName = "Cruiser";
                curUnitTypeInfo.profileFileUp = "UnitP\\UCruiserPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCruiser";
                curUnitTypeInfo.scrollTextColor = new Color(255, 125, 125);
                curUnitTypeInfo.shortDescription = "Heavy Warship";
                curUnitTypeInfo.longDescription = "-Heavy Warship" + "\n" + "-Upgradable";
            }

            else if (inType == "uArtilleryCruiser")
            {
                // Only 30000 health, while the Assault Cruiser below has 75000; both share 17500
                // ore, 20000 credits and campaign price 500.
                curUnitTypeInfo.maxHealth = 30000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 17500;
                curUnitTypeInfo.baseCostCredits = 20000;
                curUnitTypeInfo.realName = "Artillery Cruiser";
                curUnitTypeInfo.profileFileUp = "UnitP\\UArtilleryCruiserPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCruiser";
                curUnitTypeInfo.scrollTextColor = new Color(255, 125, 125);
                curUnitTypeInfo.shortDescription = "Long Range Cruiser";
                curUnitTypeInfo.longDescription = "-Long Range Cruiser" + "\n" + "-Upgradable";
            }

            else if (inType == "uAssaultCruiser")
            {
                // Same prices and campaign value as the Artillery Cruiser, with 2.5 times its
                // health.
                curUnitTypeInfo.maxHealth = 75000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 17500;
                curUnitTypeInfo.baseCostCredits = 20000;
                curUnitTypeInfo.realName = "Assault Cruiser";
                curUnitTypeInfo.profileFileUp = "UnitP\\UDroneCruiserPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCruiser";
                curUnitTypeInfo.scrollTextColor = new Color(255, 125, 125);
                curUnitTypeInfo.shortDescription = "Short Range Cruiser";
                curUnitTypeInfo.longDescription = "-Short Range Cruiser" + "\n" + "-Upgradable";
            }

            else if (inType == "CommandCenter")
            {
                // Unlike the Command Ship, no ore or credit price is assigned here, so both stay
                // at their initial values; only the campaign price of 1000 is set.
                curUnitTypeInfo.maxHealth = 150000;
                curUnitTypeInfo.baseCostCreditsCampaign = 1000;
                curUnitTypeInfo.expGranted = 10000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.realName = "Command Center";
                curUnitTypeInfo.profileFileUp = "HexP\\hexCommandCenterUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCruiser";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Builds Other Station Modules";
                curUnitTypeInfo.longDescription = "-Space Station Main Module" + "\n\n" + "-Builds Other Station Modules";
            }

            else if (inType == "fighterGroup")
            {
                // Same numbers as UFighterGroup (10800 health, 18 craft, 4000 ore, 5000 credits,
                // campaign 100) with its own selection object type and portrait; the two branches
                // are separate copies and must be edited together to stay matched.
                curUnitTypeInfo.maxHealth = 10800;
                curUnitTypeInfo.baseCostCreditsCampaign = 100;
                curUnitTypeInfo.numSelectionObjects = 18;
                curUnitTypeInfo.selectionObjectType = "fighter";
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 4000;
                curUnitTypeInfo.baseCostCredits = 5000;
                curUnitTypeInfo.realName = "Fighter Group";
                curUnitTypeInfo.profileFileUp = "UnitP\\FighterPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectFighter";
                curUnitTypeInfo.scrollTextColor = new Color(255, 255, 200);
                curUnitTypeInfo.shortDescription = "Strong vs Fighters";
                curUnitTypeInfo.longDescription = "-Anti-Fighter Fighter Group";
                curUnitTypeInfo.multiplierVSFrigates = defaultVSFrigatesMultiplier;
                curUnitTypeInfo.isFighter = true;
            }

            else if (inType == "heavyFighterGroup")
            {
                // Copy of the UHeavyFighterGroup numbers: 10000 health over 16 "heavyFighter"
                // objects, 5000 ore, 7500 credits.
                curUnitTypeInfo.maxHealth = 10000;
                curUnitTypeInfo.baseCostCreditsCampaign = 150;
                curUnitTypeInfo.numSelectionObjects = 16;
                curUnitTypeInfo.selectionObjectType = "heavyFighter";
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 5000;
                curUnitTypeInfo.baseCostCredits = 7500;
                curUnitTypeInfo.realName = "Heavy Fighter Group";
                curUnitTypeInfo.profileFileUp = "UnitP\\HeavyFighterPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectFighter";
                curUnitTypeInfo.scrollTextColor = new Color(255, 255, 200);
                curUnitTypeInfo.shortDescription = "Strong vs Frigates";
                curUnitTypeInfo.longDescription = "-Anti-Frigate Fighter Group";
                curUnitTypeInfo.multiplierVSFighters = defaultVSFightersMultiplier;
                curUnitTypeInfo.isFighter = true;
            }

            else if (inType == "advancedFighterGroup1")
            {
                // Twelve craft sharing 31200 health at 10000 ore and 17500 credits; campaign price
                // 250 gives maxExp 875.
                curUnitTypeInfo.maxHealth = 31200;
                curUnitTypeInfo.baseCostCreditsCampaign = 250;
                curUnitTypeInfo.numSelectionObjects = 12;
                curUnitTypeInfo.selectionObjectType = "advancedFighter1";
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 17500;
                curUnitTypeInfo.realName = "Advanced Fighter Group";
                curUnitTypeInfo.profileFileUp = "UnitP\\AdvFighter1Portrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectFighter";
                curUnitTypeInfo.scrollTextColor = new Color(255, 255, 200);
                curUnitTypeInfo.shortDescription = "Strong vs Fighters";
                curUnitTypeInfo.longDescription = "-Anti-Fighter Fighter Group";
                curUnitTypeInfo.multiplierVSFrigates = defaultVSFrigatesMultiplier;
                curUnitTypeInfo.isFighter = true;
            }

            else if (inType == "UAdvancedFighterGroup1")
            {
                // Matches advancedFighterGroup1 in group size and every price but has 25200 health
                // instead of 31200, is labelled hybrid, and sets neither multiplier field.
                curUnitTypeInfo.maxHealth = 25200;
                curUnitTypeInfo.baseCostCreditsCampaign = 250;
                curUnitTypeInfo.numSelectionObjects = 12;
                curUnitTypeInfo.selectionObjectType = "UAdvancedFighter1";
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 17500;
                curUnitTypeInfo.realName = "Advanced Fighter Group";
                curUnitTypeInfo.profileFileUp = "UnitP\\UAdvFighter1Portrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectFighter";
                curUnitTypeInfo.scrollTextColor = new Color(255, 255, 200);
                curUnitTypeInfo.shortDescription = "Hybrid Fighter";
                curUnitTypeInfo.longDescription = "-Hybrid Fighter Group";
                curUnitTypeInfo.isFighter = true;
            }

            else if (inType == "frigate1Group")
            {
                // Same health, group size and prices as the prefixed Vulture frigate, 51000 health
                // and 12500 of each resource, under its own name and portrait.
                curUnitTypeInfo.maxHealth = 51000;
                curUnitTypeInfo.baseCostCreditsCampaign = 250;
                curUnitTypeInfo.numSelectionObjects = 6;
                curUnitTypeInfo.selectionObjectType = "frigate1";
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 12500;
                curUnitTypeInfo.baseCostCredits = 12500;
                curUnitTypeInfo.realName = "Sentinel Frigates";
                curUnitTypeInfo.profileFileUp = "UnitP\\SentinelPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectFrigate";
                curUnitTypeInfo.scrollTextColor = new Color(255, 200, 150);
                curUnitTypeInfo.shortDescription = "Strong vs Fighters";
                curUnitTypeInfo.longDescription = "-Anti-Fighter Frigate" + "\n\n" + "-Armed with Gatling Laser";
                curUnitTypeInfo.multiplierVSFrigates = defaultVSFrigatesMultiplier;
            }

            else if (inType == "frigate3Group")
            {
                // Support frigate numbers identical to frigate3GroupU: 51000 health, six ships,
                // 17500 of each resource.
                curUnitTypeInfo.maxHealth = 51000;
                curUnitTypeInfo.baseCostCreditsCampaign = 250;
                curUnitTypeInfo.numSelectionObjects = 6;
                curUnitTypeInfo.selectionObjectType = "frigate3";
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 17500;
                curUnitTypeInfo.baseCostCredits = 17500;
                curUnitTypeInfo.realName = "Flying Saucer";
                curUnitTypeInfo.profileFileUp = "UnitP\\FlyingSaucerPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectFrigate";
                curUnitTypeInfo.scrollTextColor = new Color(255, 200, 150);
                curUnitTypeInfo.shortDescription = "Support Frigate";
                curUnitTypeInfo.longDescription = "-Tractor Beam Frigate" + "\n\n" + "-Attracts or Repels Enemy Units" + "\n" + "-Weakens targeted unit";
            }

            else if (inType == "frigate4Group")
            {
                // The cheaper and weaker of the two anti-frigate frigate keys: 45000 health and
                // 15000 of each resource, against 72000 and 20000 for frigate4GroupU.
                curUnitTypeInfo.maxHealth = 45000;
                curUnitTypeInfo.baseCostCreditsCampaign = 250;
                curUnitTypeInfo.numSelectionObjects = 6;
                curUnitTypeInfo.selectionObjectType = "frigate4";
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 15000;
                curUnitTypeInfo.baseCostCredits = 15000;
                curUnitTypeInfo.realName = "Destroyer Frigate";
                curUnitTypeInfo.profileFileUp = "UnitP\\DestroyerPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectFrigate";
                curUnitTypeInfo.scrollTextColor = new Color(255, 200, 150);
                curUnitTypeInfo.shortDescription = "Strong vs Frigates";
                curUnitTypeInfo.longDescription = "-Anti-frigate Frigate" + "\n\n" + "-Armed with Heavy Laser Cannon";
                curUnitTypeInfo.multiplierVSFighters = defaultVSFightersMultiplier;
            }

            else if (inType == "cruiser1")
            {
                // 200000 health and 50000 of each resource; the matching uCruiser1 entry is tuned
                // higher.
                curUnitTypeInfo.maxHealth = 200000;
                curUnitTypeInfo.baseCostCreditsCampaign = 1500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 50000;
                curUnitTypeInfo.baseCostCredits = 50000;
                curUnitTypeInfo.realName = "Cruiser";
                curUnitTypeInfo.profileFileUp = "UnitP\\Cruiser1Portrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCruiser";
                curUnitTypeInfo.scrollTextColor = new Color(255, 125, 125);
                curUnitTypeInfo.shortDescription = "Heavy Warship";
                curUnitTypeInfo.longDescription = "-Heavy Warship" + "\n" + "-Upgradable";
            }

            else if (inType == "frigate5Group")
            {
                // Only 18000 health across six ships; its selection objects are "artilleryFrigate"
                // rather than a frigateN name.
                curUnitTypeInfo.maxHealth = 18000;
                curUnitTypeInfo.baseCostCreditsCampaign = 300;
                curUnitTypeInfo.numSelectionObjects = 6;
                curUnitTypeInfo.selectionObjectType = "artilleryFrigate";
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 17500;
                curUnitTypeInfo.baseCostCredits = 20000;
                curUnitTypeInfo.realName = "Artillery Frigate";
                curUnitTypeInfo.profileFileUp = "UnitP\\ArtilleryFrigatePortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectFrigate";
                curUnitTypeInfo.scrollTextColor = new Color(255, 200, 150);
                curUnitTypeInfo.shortDescription = "Long Range Frigate";
                curUnitTypeInfo.longDescription = "-Long Range Frigate";
            }

            else if (inType == "frigate2Group")
            {
                // At 90000 this has the most health of any frigate key; its selection objects are
                // "bombFrigate".
                curUnitTypeInfo.maxHealth = 90000;
                curUnitTypeInfo.baseCostCreditsCampaign = 300;
                curUnitTypeInfo.numSelectionObjects = 6;
                curUnitTypeInfo.selectionObjectType = "bombFrigate";
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.maxExp = 100000;
                curUnitTypeInfo.baseCostOre = 15000;
                curUnitTypeInfo.baseCostCredits = 20000;
                curUnitTypeInfo.realName = "Bomb Frigate";
                curUnitTypeInfo.profileFileUp = "UnitP\\BombFrigatePortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectFrigate";
                curUnitTypeInfo.scrollTextColor = new Color(255, 200, 150);
                curUnitTypeInfo.shortDescription = "Explosive AoE Frigate";
                curUnitTypeInfo.longDescription = "-Explosive AoE Frigate" + "\n\n" + "-Destroyed after 1 Attack";
            }

            else if (inType == "harvester")
            {
                // Costs 10000 ore but only 5000 credits, and uses the frigate tooltip colour
                // rather than the building one.
                curUnitTypeInfo.maxHealth = 75000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 5000;
                curUnitTypeInfo.realName = "Harvester";
                curUnitTypeInfo.profileFileUp = "UnitP\\HarvesterPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(255, 200, 150);
                curUnitTypeInfo.shortDescription = "Collects Resources";
                curUnitTypeInfo.longDescription = "-Harvests Asteroids for Ore" + "\n\n" + "-Harvests Scrap for Ore and \n Credits";
            }

            else if (inType == "UHarvester")
            {
                // Identical to harvester except for the portrait path.
                curUnitTypeInfo.maxHealth = 75000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 5000;
                curUnitTypeInfo.realName = "Harvester";
                curUnitTypeInfo.profileFileUp = "UnitP\\UHarvesterPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(255, 200, 150);
                curUnitTypeInfo.shortDescription = "Collects Resources";
                curUnitTypeInfo.longDescription = "-Harvests Asteroids for Ore" + "\n\n" + "-Harvests Scrap for Ore and \n Credits";
            }

            else if (inType == "planetCannon")
            {
                // Colony building: isBuilding is set and the portrait comes from UnitP rather than
                // HexP; 17500 of each resource.
                curUnitTypeInfo.maxHealth = 75000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 17500;
                curUnitTypeInfo.baseCostCredits = 17500;
                curUnitTypeInfo.realName = "Planetary Cannon";
                curUnitTypeInfo.profileFileUp = "UnitP\\ColonyCannonPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Planetary Cannon";
                curUnitTypeInfo.longDescription = "-Powerful Defensive Cannon.";
            }

            else if (inType == "mine")
            {
                // 30000 health and 12500 of each resource; the mineU copy below differs only in
                // its display names.
                curUnitTypeInfo.maxHealth = 30000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 12500;
                curUnitTypeInfo.baseCostCredits = 12500;
                curUnitTypeInfo.realName = "Mining Colony";
                curUnitTypeInfo.profileFileUp = "UnitP\\ColonyMinePortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Mining Colony";
                curUnitTypeInfo.longDescription = "-Generates Ore Resources.";
            }

            else if (inType == "atmosphereFactory")
            {
                // 50000 health and 15000 of each resource.
                curUnitTypeInfo.maxHealth = 50000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 15000;
                curUnitTypeInfo.baseCostCredits = 15000;
                curUnitTypeInfo.realName = "Atmosphere Factory";
                curUnitTypeInfo.profileFileUp = "UnitP\\ColonyAtmospherePortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Atmosphere Factory";
                curUnitTypeInfo.longDescription = "-Creates an Atmosphere." + "\n\n" + "-Improves Planet Efficiency.";
            }

            else if (inType == "tradeStation")
            {
                // Credit price (30000) is higher than ore (20000), the reverse of most station
                // modules below.
                curUnitTypeInfo.maxHealth = 50000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 20000;
                curUnitTypeInfo.baseCostCredits = 30000;
                curUnitTypeInfo.realName = "Trade Station";
                curUnitTypeInfo.profileFileUp = "UnitP\\ColonyTradePortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Trade Station";
                curUnitTypeInfo.longDescription = "-Launches Tradeships." + "\n\n" + "-Generates Credits from Trade.";
            }

            else if (inType == "planetCannonU")
            {
                // Every value equals the planetCannon branch.
                curUnitTypeInfo.maxHealth = 75000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 17500;
                curUnitTypeInfo.baseCostCredits = 17500;
                curUnitTypeInfo.realName = "Planetary Cannon";
                curUnitTypeInfo.profileFileUp = "UnitP\\ColonyCannonPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Planetary Cannon";
                curUnitTypeInfo.longDescription = "-Powerful Defensive Cannon.";
            }

            else if (inType == "mineU")
            {
                // Same numbers as mine, but realName and shortDescription read "Mine" instead of
                // "Mining Colony".
                curUnitTypeInfo.maxHealth = 30000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 12500;
                curUnitTypeInfo.baseCostCredits = 12500;
                curUnitTypeInfo.realName = "Mine";
                curUnitTypeInfo.profileFileUp = "UnitP\\ColonyMinePortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Mine";
                curUnitTypeInfo.longDescription = "-Generates Ore Resources.";
            }

            else if (inType == "atmosphereFactoryU")
            {
                // Every value equals the atmosphereFactory branch.
                curUnitTypeInfo.maxHealth = 50000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 15000;
                curUnitTypeInfo.baseCostCredits = 15000;
                curUnitTypeInfo.realName = "Atmosphere Factory";
                curUnitTypeInfo.profileFileUp = "UnitP\\ColonyAtmospherePortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Atmosphere Factory";
                curUnitTypeInfo.longDescription = "-Creates an Atmosphere." + "\n\n" + "-Improves Planet Efficiency.";
            }

            else if (inType == "tradeStationU")
            {
                // Every value equals the tradeStation branch.
                curUnitTypeInfo.maxHealth = 50000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 20000;
                curUnitTypeInfo.baseCostCredits = 30000;
                curUnitTypeInfo.realName = "Trade Station";
                curUnitTypeInfo.profileFileUp = "UnitP\\ColonyTradePortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Trade Station";
                curUnitTypeInfo.longDescription = "-Launches Tradeships." + "\n\n" + "-Generates Credits from Trade.";
            }

            else if (inType == "defensePlatform1")
            {
                // 200000 health at only 10000 of each resource; campaign price 500 gives maxExp
                // 1750.
                curUnitTypeInfo.maxHealth = 200000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.realName = "Defense Platform 1";
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.profileFileUp = "HexP\\hexDefensePlatformUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Defense Platform 1";
                curUnitTypeInfo.longDescription = "-Defensive turrets" + "\n" + "-Upgradable";
            }

            else if (inType == "tradeShip")
            {
                // No ore or credit price is set. Final expGranted is the campaign price of 100,
                // not the 500 literal, and maxExp ends at 350.
                curUnitTypeInfo.maxHealth = 30000;
                curUnitTypeInfo.baseCostCreditsCampaign = 100;
                curUnitTypeInfo.expGranted = 500;
                curUnitTypeInfo.realName = "Trade Ship";
                curUnitTypeInfo.profileFileUp = "UnitP\\TradeShipPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Generates Credits from Trade";
                curUnitTypeInfo.longDescription = "-Trades with Allied Moons" + "\n\n" + "-Provides Credits on Arrival";
            }

            else if (inType == "colonyShip1")
            {
                // Credits are set explicitly to 0, so this lander's build price is ore alone,
                // 10000.
                curUnitTypeInfo.maxHealth = 10000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 0;
                curUnitTypeInfo.realName = "Mining Colony Lander";
                curUnitTypeInfo.profileFileUp = "UnitP\\MineLander";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Planetary Lander";
                curUnitTypeInfo.longDescription = "-Lands on Planetary Bodies as \n a Mining Colony." + "\n\n" + "-Generates Ore Resources.";
            }

            else if (inType == "colonyShip2")
            {
                // 15000 of each resource, matching the Atmosphere Factory it describes.
                curUnitTypeInfo.maxHealth = 10000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 15000;
                curUnitTypeInfo.baseCostCredits = 15000;
                curUnitTypeInfo.realName = "Atmosphere Factory Lander";
                curUnitTypeInfo.profileFileUp = "UnitP\\AtmosphereLander";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Planetary Lander";
                curUnitTypeInfo.longDescription = "-Lands on Planetary Bodies as \n an  Atmosphere Factory." + "\n\n" + "-Improves Planet Efficiency.";
            }

            else if (inType == "colonyShip3")
            {
                // 17500 of each resource, equal to the Planetary Cannon price.
                curUnitTypeInfo.maxHealth = 10000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 17500;
                curUnitTypeInfo.baseCostCredits = 17500;
                curUnitTypeInfo.realName = "Planetary Cannon Lander";
                curUnitTypeInfo.profileFileUp = "UnitP\\CannonLander";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Planetary Lander";
                curUnitTypeInfo.longDescription = "-Lands on Planetary bodies as \n a Planetary Cannon." + "\n\n" + "-Powerful Defensive Cannon.";
            }

            else if (inType == "colonyShip4")
            {
                // 15000 of each resource, below the 20000 ore and 30000 credits of the
                // tradeStation branch.
                curUnitTypeInfo.maxHealth = 10000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 15000;
                curUnitTypeInfo.baseCostCredits = 15000;
                curUnitTypeInfo.realName = "Trade Port Lander";
                curUnitTypeInfo.profileFileUp = "UnitP\\TradeStationLander";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Planetary Lander";
                curUnitTypeInfo.longDescription = "-Lands on Planetary Bodies as \n a Trade Port." + "\n\n" + "-Generates Credits from Trade.";
            }

            else if (inType == "UColonyShip1")
            {
                // Every value, including the 0 credit price, equals colonyShip1.
                curUnitTypeInfo.maxHealth = 10000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 0;
                curUnitTypeInfo.realName = "Mining Colony Lander";
                curUnitTypeInfo.profileFileUp = "UnitP\\MineLander";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Planetary Lander";
                curUnitTypeInfo.longDescription = "-Lands on Planetary Bodies as \n a Mining Colony." + "\n\n" + "-Generates Ore Resources.";
            }

            else if (inType == "UColonyShip2")
            {
                // Every value equals colonyShip2.
                curUnitTypeInfo.maxHealth = 10000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 15000;
                curUnitTypeInfo.baseCostCredits = 15000;
                curUnitTypeInfo.realName = "Atmosphere Factory Lander";
                curUnitTypeInfo.profileFileUp = "UnitP\\AtmosphereLander";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Planetary Lander";
                curUnitTypeInfo.longDescription = "-Lands on Planetary Bodies as \n an  Atmosphere Factory." + "\n\n" + "-Improves Planet Efficiency.";
            }

            else if (inType == "UColonyShip3")
            {
                // Every value equals colonyShip3.
                curUnitTypeInfo.maxHealth = 10000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 17500;
                curUnitTypeInfo.baseCostCredits = 17500;
                curUnitTypeInfo.realName = "Planetary Cannon Lander";
                curUnitTypeInfo.profileFileUp = "UnitP\\CannonLander";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Planetary Lander";
                curUnitTypeInfo.longDescription = "-Lands on Planetary bodies as \n a Planetary Cannon." + "\n\n" + "-Powerful Defensive Cannon.";
            }

            else if (inType == "UColonyShip4")
            {
                // Every value equals colonyShip4.
                curUnitTypeInfo.maxHealth = 10000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 15000;
                curUnitTypeInfo.baseCostCredits = 15000;
                curUnitTypeInfo.realName = "Trade Port Lander";
                curUnitTypeInfo.profileFileUp = "UnitP\\TradeStationLander";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Planetary Lander";
                curUnitTypeInfo.longDescription = "-Lands on Planetary Bodies as \n a Trade Port." + "\n\n" + "-Generates Credits from Trade.";
            }

            else if (inType == "capScrapTurret")
            {
                // 400000 hit points, tied with scrapTurret for the highest fixed maxHealth in this
                // method, and no ore or credit price is assigned.
                curUnitTypeInfo.maxHealth = 400000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.realName = "Scrap Turret";
                curUnitTypeInfo.profileFileUp = "HexP\\hexScrapTurretUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "-Collects Nearby Scrap Metal";
                curUnitTypeInfo.longDescription = "-Resource Turret" + "\n\n" + "-Collects Nearby Scrap Metal";
            }

            else if (inType == "FRefinery1")
            {
                // Flagship module: isBuilding and isFlagshipModule are both set, at 10000 of each
                // resource.
                curUnitTypeInfo.maxHealth = 150000;
                curUnitTypeInfo.baseCostCreditsCampaign = 250;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                // isFlagshipModule is set on every key that starts with a capital F, including the
                // FW weapons, and on no other key.
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.realName = "Refinery";
                curUnitTypeInfo.profileFileUp = "HexP\\hexFRefinery1Up";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Scrap Mining Station";
                curUnitTypeInfo.longDescription = "-Flagship Module" + "\n\n" + "-Scrap mining station";
            }

            else if (inType == "FFighterShipyard1")
            {
                // 200000 health with a campaign price of 200, so maxExp ends at 700.
                curUnitTypeInfo.maxHealth = 200000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.realName = "Fighter Shipyard";
                curUnitTypeInfo.profileFileUp = "HexP\\hexSFighterShipyardUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Builds Fighters";
                curUnitTypeInfo.longDescription = "-Flaghip Module" + "\n\n" + "-Builds Fighter Groups";
            }
            else if (inType == "FArmor1")
            {
                // Most health of the F modules outside the frigate shipyard (250000) at the lowest
                // campaign price, 50, which leaves expGranted 50 and maxExp 175.
                curUnitTypeInfo.maxHealth = 250000;
                curUnitTypeInfo.baseCostCreditsCampaign = 50;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 5000;
                curUnitTypeInfo.baseCostCredits = 5000;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.realName = "Armor 1";
                curUnitTypeInfo.profileFileUp = "HexP\\hexFArmor1Up";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Provides Extra Armor";
                curUnitTypeInfo.longDescription = "-Flagship Module" + "\n\n" + "-Provides Extra Armor";
            }

            else if (inType == "FAbility1")
            {
                // Ability modules set usesGroundTarget together with hasAbilityButton. FAbility1
                // and FSpeedBoost1 share realName and descriptions but use different portraits.
                curUnitTypeInfo.maxHealth = 150000;
                curUnitTypeInfo.baseCostCreditsCampaign = 150;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.usesGroundTarget = true;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.hasAbilityButton = true;
                curUnitTypeInfo.realName = "Speed Boost";
                curUnitTypeInfo.profileFileUp = "HexP\\hexFAbility1Up";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Provides Speed Boost";
                curUnitTypeInfo.longDescription = "-Flagship Module" + "\n\n" + "-Provides Speed Boost";
            }

            else if (inType == "FSpeedBoost1")
            {
                // Same numbers and flags as FAbility1, with the speed-specific portrait.
                curUnitTypeInfo.maxHealth = 150000;
                curUnitTypeInfo.baseCostCreditsCampaign = 150;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.usesGroundTarget = true;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.hasAbilityButton = true;
                curUnitTypeInfo.realName = "Speed Boost";
                curUnitTypeInfo.profileFileUp = "HexP\\hexFAbilitySpeedUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Provides Speed Boost";
                curUnitTypeInfo.longDescription = "-Flagship Module" + "\n\n" + "-Provides Speed Boost";
            }

            else if (inType == "FShieldBoost1")
            {
                // Same numbers and flags as the other ability modules; only names, descriptions
                // and portrait differ.
                curUnitTypeInfo.maxHealth = 150000;
                curUnitTypeInfo.baseCostCreditsCampaign = 150;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.usesGroundTarget = true;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.hasAbilityButton = true;
                curUnitTypeInfo.realName = "Shield Boost";
                curUnitTypeInfo.profileFileUp = "HexP\\hexFAbilityShieldsUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Recharges Shields";
                curUnitTypeInfo.longDescription = "-Flagship Module" + "\n\n" + "-Recharges Shields";
            }

            else if (inType == "FDamageBoost1")
            {
                // Shares the generic hexFAbility1Up portrait with FAbility1, FArmorBoost1,
                // FDamageDebuff1, FClusterMissile1 and FFighterBay1.
                curUnitTypeInfo.maxHealth = 150000;
                curUnitTypeInfo.baseCostCreditsCampaign = 150;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.usesGroundTarget = true;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.hasAbilityButton = true;
                curUnitTypeInfo.realName = "Damage Boost";
                curUnitTypeInfo.profileFileUp = "HexP\\hexFAbility1Up";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Boosts Damage";
                curUnitTypeInfo.longDescription = "-Flagship Module" + "\n\n" + "-Boosts Damage";
            }

            else if (inType == "FArmorBoost1")
            {
                // Same numbers and flags as FDamageBoost1.
                curUnitTypeInfo.maxHealth = 150000;
                curUnitTypeInfo.baseCostCreditsCampaign = 150;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.usesGroundTarget = true;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.hasAbilityButton = true;
                curUnitTypeInfo.realName = "Armor Boost";
                curUnitTypeInfo.profileFileUp = "HexP\\hexFAbility1Up";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Boosts Armor";
                curUnitTypeInfo.longDescription = "-Flagship Module" + "\n\n" + "-Boosts Armor";
            }

            else if (inType == "FDamageDebuff1")
            {
                // Same numbers and flags as the other ability modules at 150000 health and 10000
                // of each resource.
                curUnitTypeInfo.maxHealth = 150000;
                curUnitTypeInfo.baseCostCreditsCampaign = 150;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.usesGroundTarget = true;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.hasAbilityButton = true;
                curUnitTypeInfo.realName = "Damage Debuff";
                curUnitTypeInfo.profileFileUp = "HexP\\hexFAbility1Up";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Decreases Enemy Damage";
                curUnitTypeInfo.longDescription = "-Flagship Module" + "\n\n" + "-Decreases Enemy Damage";
            }

            else if (inType == "FClusterMissile1")
            {
                // The last entry that sets usesGroundTarget alongside the flagship flags.
                curUnitTypeInfo.maxHealth = 150000;
                curUnitTypeInfo.baseCostCreditsCampaign = 150;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.usesGroundTarget = true;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.hasAbilityButton = true;
                curUnitTypeInfo.realName = "Cluster Missile";
                curUnitTypeInfo.profileFileUp = "HexP\\hexFAbility1Up";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Launches Cluster Missile";
                curUnitTypeInfo.longDescription = "-Flagship Module" + "\n\n" + "-Launches Cluster Missile";
            }

            else if (inType == "FLaserGrid1")
            {
                // Weapon-style modules from here on set hasAbilityButton but not usesGroundTarget.
                curUnitTypeInfo.maxHealth = 150000;
                curUnitTypeInfo.baseCostCreditsCampaign = 150;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexFLaserGrid1Up";
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.hasAbilityButton = true;
                curUnitTypeInfo.realName = "Laser Grid 1";
                curUnitTypeInfo.profileFileUp = "HexP\\hexFLaserGrid1Up";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Fires laser bolts";
                curUnitTypeInfo.longDescription = "-Flagship Module" + "\n\n" + "-Fires laser bolts";
            }

            else if (inType == "FPlasmaGun1")
            {
                // Labelled like the anti-frigate weapons, it takes multiplierVSFighters, following
                // the same pattern as the unit groups.
                curUnitTypeInfo.maxHealth = 150000;
                curUnitTypeInfo.baseCostCreditsCampaign = 150;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.hasAbilityButton = true;
                curUnitTypeInfo.realName = "Plasma Gun 1";
                curUnitTypeInfo.profileFileUp = "HexP\\hexFPlasmaGun1Up";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Fires plasma bolts";
                curUnitTypeInfo.longDescription = "-Flagship Module" + "\n\n" + "-Fires plasma bolts";
                curUnitTypeInfo.multiplierVSFighters = defaultVSFightersMultiplier;
            }

            else if (inType == "FArtillery1")
            {
                // Same numbers as the other 150000-health modules; no multiplier field is
                // assigned.
                curUnitTypeInfo.maxHealth = 150000;
                curUnitTypeInfo.baseCostCreditsCampaign = 150;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.hasAbilityButton = true;
                curUnitTypeInfo.realName = "Artillery Rockets 1";
                curUnitTypeInfo.profileFileUp = "HexP\\hexFArtillery1Up";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Fires multiple rockets";
                curUnitTypeInfo.longDescription = "-Flagship Module" + "\n\n" + "-Fires multiple rockets";
            }

            else if (inType == "FShredder1")
            {
                // The most expensive F module at 20000 of each resource and a campaign price of
                // 1000, giving expGranted 1000 and maxExp 3500.
                curUnitTypeInfo.maxHealth = 150000;
                curUnitTypeInfo.baseCostCreditsCampaign = 1000;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 20000;
                curUnitTypeInfo.baseCostCredits = 20000;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.hasAbilityButton = true;
                curUnitTypeInfo.realName = "Ship Shredder";
                curUnitTypeInfo.profileFileUp = "HexP\\hexFShredder1Up";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Turns ships into scrap metal";
                curUnitTypeInfo.longDescription = "-Flagship Module" + "\n\n" + "-Turns ships into scrap metal";
            }

            else if (inType == "FFighterBay1")
            {
                // Its shortDescription embeds \n, so it renders on two lines.
                curUnitTypeInfo.maxHealth = 150000;
                curUnitTypeInfo.baseCostCreditsCampaign = 150;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.hasAbilityButton = true;
                curUnitTypeInfo.realName = "Fighter Bay 1";
                curUnitTypeInfo.profileFileUp = "HexP\\hexFAbility1Up";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Quickly launches\n fighter groups";
                curUnitTypeInfo.longDescription = "-Flagship Module" + "\n\n" + "-Quickly launches fighter groups";
            }

            else if (inType == "FFrigateShipyard1")
            {
                // 300000 health, the highest among the F modules.
                curUnitTypeInfo.maxHealth = 300000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.realName = "Frigate Shipyard";
                curUnitTypeInfo.profileFileUp = "HexP\\hexSFrigateShipyardUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Builds Frigates";
                curUnitTypeInfo.longDescription = "-Flaghip Module" + "\n\n" + "-Builds Frigates";
            }

            else if (inType == "FWShotgun1")
            {
                // FW weapons set isFlagshipWeapon but, unlike the other F entries, do not set
                // isBuilding.
                curUnitTypeInfo.maxHealth = 100000;
                curUnitTypeInfo.baseCostCreditsCampaign = 100;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.isFlagshipWeapon = true;
                curUnitTypeInfo.realName = "Shotgun Laser 1";
                curUnitTypeInfo.profileFileUp = "UnitP\\FShotgun1";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Strong vs Fighters";
                curUnitTypeInfo.multiplierVSFrigates = defaultVSFrigatesMultiplier;
            }
            else if (inType == "FWShotgun2")
            {
                // Tier two keeps the tier-one health and portrait but raises the price to 15000 of
                // each resource and the campaign price to 200, giving maxExp 700.
                curUnitTypeInfo.maxHealth = 100000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 15000;
                curUnitTypeInfo.baseCostCredits = 15000;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.isFlagshipWeapon = true;
                curUnitTypeInfo.realName = "Shotgun Laser 2";
                curUnitTypeInfo.profileFileUp = "UnitP\\FShotgun1";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Strong vs Fighters";
                curUnitTypeInfo.multiplierVSFrigates = defaultVSFrigatesMultiplier;
            }

            else if (inType == "FWPlasma1")
            {
                // Plasma counterpart of FWShotgun1, with the same health and prices and the
                // opposite multiplier field.
                curUnitTypeInfo.maxHealth = 100000;
                curUnitTypeInfo.baseCostCreditsCampaign = 100;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.isFlagshipWeapon = true;
                curUnitTypeInfo.realName = "Plasma Cannon 1";
                curUnitTypeInfo.profileFileUp = "UnitP\\FPlasma1";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Strong vs Frigates";
                curUnitTypeInfo.multiplierVSFighters = defaultVSFightersMultiplier;
            }
            else if (inType == "FWPlasma2")
            {
                // Tier two of FWPlasma1: same portrait, 15000 of each resource, campaign price
                // 200.
                curUnitTypeInfo.maxHealth = 100000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.baseCostOre = 15000;
                curUnitTypeInfo.baseCostCredits = 15000;
                curUnitTypeInfo.isFlagshipModule = true;
                curUnitTypeInfo.isFlagshipWeapon = true;
                curUnitTypeInfo.realName = "Plasma Cannon 2";
                curUnitTypeInfo.profileFileUp = "UnitP\\FPlasma1";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Strong vs Frigates";
                curUnitTypeInfo.multiplierVSFighters = defaultVSFightersMultiplier;
            }



            else if (inType == "flagship")
            {
                // 100000 is a fallback, replaced below when flagshipsList has an entry for the
                // campaign's flagship type.
                curUnitTypeInfo.maxHealth = 100000;
                // A campaign price of 0 makes the derived expGranted and maxExp both 0 for the
                // flagship.
                curUnitTypeInfo.baseCostCreditsCampaign = 0;
                curUnitTypeInfo.expGranted = 10000;
                curUnitTypeInfo.baseCostOre = 30000;
                curUnitTypeInfo.baseCostCredits = 15000;
                
                // This branch reads shared state: flagshipsList must be non-null, and whenever it
                // has entries, campaignData, its campaignFleetData and that data's flagship must
                // all be non-null or the comparison throws NullReferenceException.
                for (int i = 0; i < flagshipsList.Count; i++)
                {
                    // Compares each list entry's type against the campaign flagship's flagshipType
                    // with ordinal string equality.
                    if (flagshipsList[i].type == campaignData.campaignFleetData.flagship.flagshipType)
                    {
                        // The loop does not stop on a match, so when several entries share the
                        // type, the last one's maxHealth wins. When none match, the 100000
                        // fallback stays. The derived step later copies this value into maxShields
                        // as well.
                        curUnitTypeInfo.maxHealth = flagshipsList[i].maxHealth;
                    }
                }


                curUnitTypeInfo.realName = "Flagship";
                curUnitTypeInfo.profileFileUp = "UnitP\\FlagshipPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Upgradable Warship";
                curUnitTypeInfo.longDescription = "-Upgradable Warship." + "\n\n" + "-Powerful support ship.";
            }

            else if (inType == "SFighterShipyard")
            {
                // S-prefixed keys are command-ship modules: isBuilding is set, and prices favour
                // ore over credits, 20000 to 10000 here.
                curUnitTypeInfo.maxHealth = 75000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexSFighterShipyardUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 20000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.realName = "Fighter Shipyard";
                curUnitTypeInfo.shortDescription = "Builds Fighter Groups";
                curUnitTypeInfo.longDescription = "-Command Ship Module" + "\n\n" + "-Builds Fighter Groups";
            }

            else if (inType == "SFrigateShipyard")
            {
                // Twice the fighter shipyard's price at 40000 ore and 20000 credits, with campaign
                // price 400.
                curUnitTypeInfo.maxHealth = 75000;
                curUnitTypeInfo.baseCostCreditsCampaign = 400;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexSFrigateShipyardUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 40000;
                curUnitTypeInfo.baseCostCredits = 20000;
                curUnitTypeInfo.realName = "Frigate Shipyard";
                curUnitTypeInfo.shortDescription = "Builds Frigate Groups";
                curUnitTypeInfo.longDescription = "-Command Ship Module" + "\n\n" + "-Builds Frigate Groups";
            }

            else if (inType == "SCruiserShipyard")
            {
                // 125000 health at 40000 ore, 20000 credits and campaign price 400.
                curUnitTypeInfo.maxHealth = 125000;
                curUnitTypeInfo.baseCostCreditsCampaign = 400;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexSCapitalShipyardUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 40000;
                curUnitTypeInfo.baseCostCredits = 20000;
                curUnitTypeInfo.realName = "Capital Shipyard";
                curUnitTypeInfo.shortDescription = "Builds Command Ships and Cruisers";
                curUnitTypeInfo.longDescription = "-Command Ship Module" + "\n\n" + "-Builds Cruisers";
            }

            else if (inType == "SColonyStation")
            {
                // Same health and prices as SFighterShipyard.
                curUnitTypeInfo.maxHealth = 75000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexSColonyStationUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 20000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.realName = "Colony Station";
                curUnitTypeInfo.shortDescription = "Builds planetary landers";
                curUnitTypeInfo.longDescription = "-Command Ship Module" + "\n\n" + "-Builds planetary landers";
            }

            else if (inType == "SRefinery")
            {
                // Same numbers and descriptions as the station refinery below, except that its
                // long description names a command ship module.
                curUnitTypeInfo.maxHealth = 75000;
                curUnitTypeInfo.baseCostCreditsCampaign = 300;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexSRefineryUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 40000;
                curUnitTypeInfo.baseCostCredits = 20000;
                curUnitTypeInfo.realName = "Refinery";
                curUnitTypeInfo.shortDescription = "Scrap/Asteroid Mining Station";
                curUnitTypeInfo.longDescription = "-Command Ship Module" + "\n\n" + "-Scrap/Asteroid mining station" + "\n" + "-Optimal harvesters: 3";
            }

            else if (inType == "SSuperMissile")
            {
                // Campaign price 1500 gives maxExp 5250; the module sets both usesGroundTarget and
                // hasAbilityButton.
                curUnitTypeInfo.maxHealth = 75000;
                curUnitTypeInfo.baseCostCreditsCampaign = 1500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexSSuperMissileUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 40000;
                curUnitTypeInfo.baseCostCredits = 20000;
                curUnitTypeInfo.usesGroundTarget = true;
                curUnitTypeInfo.hasAbilityButton = true;
                curUnitTypeInfo.realName = "Super Missile";
                curUnitTypeInfo.shortDescription = "Superweapon";
                curUnitTypeInfo.longDescription = "-Superweapon" + "\n\n" + "-Able to Destroy Small Moons";
            }

            else if (inType == "fighterShipyard")
            {
                // Station fighter shipyard: 60000 health, below the 75000 of the command-ship
                // version, at the same 20000 ore and 10000 credits.
                curUnitTypeInfo.maxHealth = 60000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexFighterShipyardUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 20000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.realName = "Fighter Shipyard";
                curUnitTypeInfo.shortDescription = "Builds Fighter Groups";
                curUnitTypeInfo.longDescription = "-Space Station Module" + "\n\n" + "-Builds Fighter Groups";
            }

            else if (inType == "reactor")
            {
                // Cheapest station module at 10000 ore and 5000 credits.
                curUnitTypeInfo.maxHealth = 50000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexReactorUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 5000;
                curUnitTypeInfo.realName = "Reactor";
                curUnitTypeInfo.shortDescription = "Provides Power";
                curUnitTypeInfo.longDescription = "-Space Station Module" + "\n\n" + "-Provides power";
            }

            else if (inType == "refinery")
            {
                // Same numbers as SRefinery: 75000 health, 40000 ore, 20000 credits, campaign
                // price 300.
                curUnitTypeInfo.maxHealth = 75000;
                curUnitTypeInfo.baseCostCreditsCampaign = 300;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexRefineryUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 40000;
                curUnitTypeInfo.baseCostCredits = 20000;
                curUnitTypeInfo.realName = "Refinery";
                curUnitTypeInfo.shortDescription = "Scrap/Asteroid Mining Station";
                curUnitTypeInfo.longDescription = "-Space Station Module" + "\n\n" + "-Scrap/Asteroid mining station" + "\n" + "-Optimal harvesters: 3";
            }

            else if (inType == "gatlingTurret")
            {
                // Anti-fighter turret, so it takes multiplierVSFrigates in line with the
                // fighter-strong units.
                curUnitTypeInfo.maxHealth = 40000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexGatlingTurretUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 10000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.realName = "Gatling Turret";
                curUnitTypeInfo.shortDescription = "Anti-Fighter Turret";
                curUnitTypeInfo.longDescription = "-Space Station Module" + "\n\n" + "-Anti-Fighter Turret";
                curUnitTypeInfo.multiplierVSFrigates = defaultVSFrigatesMultiplier;
            }

            else if (inType == "frigateShipyard")
            {
                // 100000 health, above the command-ship frigate shipyard's 75000, at the same
                // prices.
                curUnitTypeInfo.maxHealth = 100000;
                curUnitTypeInfo.baseCostCreditsCampaign = 400;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexFrigateShipyardUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 40000;
                curUnitTypeInfo.baseCostCredits = 20000;
                curUnitTypeInfo.realName = "Frigate Shipyard";
                curUnitTypeInfo.shortDescription = "Builds Frigate Groups";
                curUnitTypeInfo.longDescription = "-Space Station Module" + "\n\n" + "-Builds Frigate Groups";
            }

            else if (inType == "colonyStation")
            {
                // Same numbers as SColonyStation.
                curUnitTypeInfo.maxHealth = 75000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexColonyStationUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 20000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.realName = "Colony Station";
                curUnitTypeInfo.shortDescription = "Builds planetary landers";
                curUnitTypeInfo.longDescription = "-Space Station Module" + "\n\n" + "-Builds planetary landers";
            }

            else if (inType == "plasmaTurret")
            {
                // Anti-frigate turret, so it takes multiplierVSFighters.
                curUnitTypeInfo.maxHealth = 60000;
                curUnitTypeInfo.baseCostCreditsCampaign = 400;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexPlasmaCannonUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 20000;
                curUnitTypeInfo.baseCostCredits = 20000;
                curUnitTypeInfo.realName = "Plasma Turret";
                curUnitTypeInfo.shortDescription = "Anti-Frigate Turret";
                curUnitTypeInfo.longDescription = "-Space Station Module" + "\n\n" + "-Anti-Frigate Turret";
                curUnitTypeInfo.multiplierVSFighters = defaultVSFightersMultiplier;
            }

            else if (inType == "cruiserShipyard")
            {
                // 125000 health; credits at 30000 are higher than the 20000 of the command-ship
                // cruiser yard.
                curUnitTypeInfo.maxHealth = 125000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexCruiserShipyardUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 40000;
                curUnitTypeInfo.baseCostCredits = 30000;
                curUnitTypeInfo.realName = "Cruiser Shipyard";
                curUnitTypeInfo.shortDescription = "Builds Cruisers";
                curUnitTypeInfo.longDescription = "-Space Station Module" + "\n\n" + "-Builds Cruisers";
            }

            else if (inType == "waveTurret")
            {
                // 80000 health and 30000 of each resource; no multiplier field is set.
                curUnitTypeInfo.maxHealth = 80000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexWaveTurretUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 30000;
                curUnitTypeInfo.baseCostCredits = 30000;
                curUnitTypeInfo.realName = "Wave Turret";
                curUnitTypeInfo.shortDescription = "Area of Effect Turret";
                curUnitTypeInfo.longDescription = "-Space Station Module" + "\n\n" + "-Area of Effect Turret";
            }

            else if (inType == "microwaveTransmitter")
            {
                // usesGroundTarget is set here without hasAbilityButton, the only such key in this
                // chain.
                curUnitTypeInfo.maxHealth = 80000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexPowerTransmitterUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 30000;
                curUnitTypeInfo.baseCostCredits = 30000;
                curUnitTypeInfo.usesGroundTarget = true;
                curUnitTypeInfo.realName = "Power Transmitter";
                curUnitTypeInfo.shortDescription = "Sends Extra Power to Outposts";
                curUnitTypeInfo.longDescription = "-Space Station Module" + "\n\n" + "-Sends Extra Power to Outposts";
            }

            else if (inType == "repairBay")
            {
                // 75000 health at 20000 ore and 10000 credits.
                curUnitTypeInfo.maxHealth = 75000;
                curUnitTypeInfo.baseCostCreditsCampaign = 200;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexRepairBayUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 20000;
                curUnitTypeInfo.baseCostCredits = 10000;
                curUnitTypeInfo.realName = "Repair Bay";
                curUnitTypeInfo.shortDescription = "Repairs Nearby Ships";
                curUnitTypeInfo.longDescription = "-Space Station Module" + "\n\n" + "-Repairs Nearby Ships";
            }

            else if (inType == "superLaser")
            {
                // The highest ore and credit price in this method, 125000 each; campaign price
                // 1500 gives maxExp 5250.
                curUnitTypeInfo.maxHealth = 125000;
                curUnitTypeInfo.baseCostCreditsCampaign = 1500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.profileFileUp = "HexP\\hexSuperLaserUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 125000;
                curUnitTypeInfo.baseCostCredits = 125000;
                curUnitTypeInfo.usesGroundTarget = true;
                curUnitTypeInfo.hasAbilityButton = true;
                curUnitTypeInfo.realName = "Super Wave Cannon";
                curUnitTypeInfo.shortDescription = "Superweapon";
                curUnitTypeInfo.longDescription = "-Superweapon" + "\n\n" + "-Able to Destroy Small Moons";
            }

            else if (inType == "CommandOutpost")
            {
                // 100000 health at 20000 ore, 15000 credits and campaign price 1500.
                curUnitTypeInfo.maxHealth = 100000;
                curUnitTypeInfo.baseCostCreditsCampaign = 1500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 20000;
                curUnitTypeInfo.baseCostCredits = 15000;
                curUnitTypeInfo.realName = "Command Outpost";
                curUnitTypeInfo.profileFileUp = "HexP\\hexCommandOutpostUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Hub for Station Modules";
                curUnitTypeInfo.longDescription = "-Space Station Main Module" + "\n\n" + "-Connects Other Station Modules" + "\n\n" + "-Receives Power Transmissions";
            }

            else if (inType == "moduleCommandOutpost")
            {
                // Same health and prices as CommandOutpost; only the short description differs
                // among the fields set.
                curUnitTypeInfo.maxHealth = 100000;
                curUnitTypeInfo.baseCostCreditsCampaign = 1500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 20000;
                curUnitTypeInfo.baseCostCredits = 15000;
                curUnitTypeInfo.realName = "Command Outpost";
                curUnitTypeInfo.profileFileUp = "HexP\\hexCommandOutpostUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Command Outpost";
                
            }

            else if (inType == "MCSModule")
            {
                // MCSModule and mcs share every number; they differ in portrait folder and short
                // description.
                curUnitTypeInfo.maxHealth = 100000;
                curUnitTypeInfo.baseCostCreditsCampaign = 1500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 50000;
                curUnitTypeInfo.baseCostCredits = 25000;
                curUnitTypeInfo.realName = "Mobile Command Ship";
                curUnitTypeInfo.profileFileUp = "HexP\\hexMCSUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "MCS under construction";
                curUnitTypeInfo.longDescription = "-Deploys into Command Center";
            }

            else if (inType == "mcs")
            {
                // isBuilding is set even though the description says it deploys into a building.
                curUnitTypeInfo.maxHealth = 100000;
                curUnitTypeInfo.baseCostCreditsCampaign = 1500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.baseCostOre = 50000;
                curUnitTypeInfo.baseCostCredits = 25000;
                curUnitTypeInfo.realName = "Mobile Command Ship";
                curUnitTypeInfo.profileFileUp = "UnitP\\MCSPortrait";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "Deploys into Command Center";
                curUnitTypeInfo.longDescription = "-Deploys into Command Center";
            }

            else if (inType == "scrapTurret")
            {
                // Same numbers as capScrapTurret, including 400000 health and no ore or credit
                // price, under a different realName.
                curUnitTypeInfo.maxHealth = 400000;
                curUnitTypeInfo.baseCostCreditsCampaign = 500;
                curUnitTypeInfo.expGranted = 1000;
                curUnitTypeInfo.isBuilding = true;
                curUnitTypeInfo.realName = "Scrap Recycling Center";
                curUnitTypeInfo.profileFileUp = "HexP\\hexScrapTurretUp";
                curUnitTypeInfo.iconFile = "IB\\hexPSelectCommand";
                curUnitTypeInfo.scrollTextColor = new Color(200, 200, 255);
                curUnitTypeInfo.shortDescription = "-Collects Nearby Scrap Metal";
                curUnitTypeInfo.longDescription = "-Resource Turret" + "\n\n" + "-Collects Nearby Scrap Metal";
            }
            else
            {
                // Unknown keys, null and empty strings land here. Only foundType is cleared, so
                // the object still goes through the derived step below, which computes maxShields,
                // expGranted and maxExp from its initial maxHealth and campaign price.
                curUnitTypeInfo.foundType = false;
            }


            //manipulate values to defaults
            curUnitTypeInfo.maxShields = curUnitTypeInfo.maxHealth;
            // These three assignments run for every result, matched or not, and replace any
            // expGranted or maxExp a branch set, along with maxShields set from maxHealth just
            // above. Example: frigate1Group has maxHealth 51000 and campaign price 250, so it ends
            // with maxShields 51000, expGranted 250 and maxExp 875.
            curUnitTypeInfo.expGranted = curUnitTypeInfo.baseCostCreditsCampaign;
            // The int campaign price times 3.5f is computed in float, so odd prices keep their
            // half: 150 gives 525 and 50 gives 175.
            curUnitTypeInfo.maxExp = curUnitTypeInfo.baseCostCreditsCampaign * 3.5f;


            // Always returns a new, non-null object, even for an unmatched key, so callers must
            // read foundType to tell a miss apart from a real type.
            return curUnitTypeInfo;
        }
    }
}
