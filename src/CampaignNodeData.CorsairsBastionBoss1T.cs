/*
 * Builds one campaign node: a boss battle against a pirate flagship. It sets the level type and
 * size, fills three enemy fleets, adds four dialogue screens with a victory outcome and a defeat
 * outcome, and appends a long chain of battle triggers. NodeCorsairsBastionBoss1T returns nothing;
 * it writes into fields of the partial CampaignNodeData class (enemyPlayers, dialogueScreens,
 * triggers and the level settings). Triggers find each other only through idString values such as
 * "bossShield1", and they find units only through owner strings such as "enemy1" and type strings
 * such as "flagship", so renaming any of these strings breaks every link to it. Difficulty, read
 * from inGame.campaignData.difficulty, changes unit counts, armor buff strengths and the shield
 * limit factor.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;

//This is the manager for a single node of the Campaign, its got to basically dictate the entire flow of the battle and process results from it so that it can send the
//player back to the main campaign.

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Fills this node in place. inGame supplies the difficulty string and is passed to every
        /// Init call on the panels and to AddVictoryTriggerResults. inSeed is used only by the two
        /// InitDialogue calls that build the first page of each battle result. Only enemyPlayers is
        /// cleared here. dialogueScreens and triggers are only added to, so the new screens and
        /// triggers land after anything those lists already hold.
        /// </summary>
        public void NodeCorsairsBastionBoss1T(Game1 inGame, int inSeed)
        {
            // The two level type strings and the numeric levelType are plain settings on the node.
            // The moons and the celestial body named "The Bastion" in the fleet makeups below are
            // only referred to by name; nothing in this method creates them.
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "CorsairsBastionBoss1";
            // Width and length are equal, so the system is a square 4500000 on a side. The fixed
            // positions used later reach at most 2100000 from the origin on any axis, which is the
            // portal at z = -2100000.
            levelSystemWidth = 4500000;
            levelSystemLength = 4500000;
            levelType = 1;
            // Both node-level salvage multipliers are zero. The battle option further down sets
            // its own zero multipliers, and alongside them fixed salvage amounts of 1000 credits
            // and 2000 ore.
            salvagesCreditsMultiplier = 0;
            salvagesOreMultiplier = 0;

            matchPlayerFleetMultiplier = .5f;

            // The node is marked retriable. This matches the defeat outcome built below, whose
            // last page ("Try again") points back to the opening screen of this node.
            retriable = true;
           
            // Removes fleets left from any earlier build, so after this method enemyPlayers holds
            // exactly the three fleets added below, in the order enemy1, enemy2, enemy3.
            enemyPlayers.Clear();

            //These enemy players are defined here in order of their priority, their order is the same as the fleet lists.
            CampaignFleetData enemyFleet = new CampaignFleetData();
            // enemy1 owns the boss. Nearly every trigger below finds the flagship by this owner
            // string together with the unit type "flagship". The string must therefore match those
            // selectors and the battle option's enemiesList.
            enemyFleet.owner = "enemy1";
            enemyFleet.faction = "empire";
            enemyFleet.color = Color.Red;
            // All three fleets share team 2 and the colour red. Their owner strings and the flags
            // set on each fleet are what tell them apart.
            enemyFleet.team = 2;
            enemyFleet.hasFleetPortal = false;
            // This fleet has no portal and no scouts. The triggers below issue the flagship's
            // move, rotate and stance orders during the fight, so its movement is not set here.
            enemyFleet.useNormalBehaviors = false;
            enemyFleet.minimumConfrontation = 20;
            enemyFleet.campaignRushOverride = true;
            enemyFleet.scoutsEnabled = false;

            CampaignFleetMakeup campaignFleetMakeup = new CampaignFleetMakeup();

            campaignFleetMakeup = new CampaignFleetMakeup();
            // A single flagship, placed at the origin by specialStartPos. The shield-phase
            // triggers move it back to the origin, and the opening armor buff is centred on the
            // origin with radius 200000. If the start position is moved, those orders and that
            // buff area still point at (0, 0, 0).
            campaignFleetMakeup.type = "flagship";
            campaignFleetMakeup.celestialBodyName = "The Bastion";
            campaignFleetMakeup.number = 1;
            campaignFleetMakeup.startInPortal = false;
            campaignFleetMakeup.hasSpecialStartPos = true;
            campaignFleetMakeup.specialStartPos = new Vector3(0, 0, 0);

            // One variable is reused for every subsystem. Each use first assigns a new
            // SubSystemBuilding before setting fields, so no two list entries share an object.
            SubSystemBuilding subSystemBuilding;

            // The base build adds 14 modules with isUnit false: 2 FPlasmaGun1, 2 FLaserGrid1, 2
            // FArtillery1, 4 FClusterMissile1 and 4 FArmor1. It also adds 2 FWShotgun1 with isUnit
            // true. Every offset is one million units along one or two axes. The weapon-phase
            // triggers fire these groups by their type strings, so each type name here must match
            // the string in its trigger.
            for (int i = 0; i < 2; i++)
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FPlasmaGun1";
                subSystemBuilding.isUnit = false;
                // FPlasmaGun1 modules sit at z = -1000000. The starboard-weapons loop, started
                // after the third shield phase, selects every enemy1 unit of this type.
                subSystemBuilding.fModuleOffsets.Add(new Vector3(0, 0, -1000000));
                campaignFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            }
            for (int i = 0; i < 2; i++)
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FLaserGrid1";
                subSystemBuilding.isUnit = false;
                // FLaserGrid1 modules sit at z = +1000000. The port-side loop, started after the
                // first shield phase, selects this type.
                subSystemBuilding.fModuleOffsets.Add(new Vector3(0, 0, 1000000));
                campaignFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            }
            for (int i = 0; i < 2; i++)
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FArtillery1";
                subSystemBuilding.isUnit = false;
                // FArtillery1 modules sit at x = -1000000. The front-weapons loop, started after
                // the second shield phase, selects this type.
                subSystemBuilding.fModuleOffsets.Add(new Vector3(-1000000, 0, 0));
                campaignFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            }
            // The loop body runs exactly once and adds four FClusterMissile1 launchers: one at z =
            // +1000000, one at z = -1000000 and two at x = +1000000. Both the intro volley and the
            // repeating missile trigger select launchers by this type and owner, not by position.
            for (int i = 0; i < 1; i++)
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FClusterMissile1";
                subSystemBuilding.isUnit = false;
                subSystemBuilding.fModuleOffsets.Add(new Vector3(0, 0, 1000000));
                campaignFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FClusterMissile1";
                subSystemBuilding.isUnit = false;
                subSystemBuilding.fModuleOffsets.Add(new Vector3(0, 0, -1000000));
                campaignFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FClusterMissile1";
                subSystemBuilding.isUnit = false;
                subSystemBuilding.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                campaignFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FClusterMissile1";
                subSystemBuilding.isUnit = false;
                subSystemBuilding.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                campaignFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            }
            // Four FArmor1 modules share the offset (-1000000, 0, -1000000). No trigger in this
            // method selects FArmor1 by type. The shield highlight picks up enemy1 buildings in
            // general.
            for (int i = 0; i < 4; i++)
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FArmor1";
                subSystemBuilding.isUnit = false;
                subSystemBuilding.fModuleOffsets.Add(new Vector3(-1000000, 0, -1000000));
                campaignFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            }
            // FWShotgun1 entries set isUnit true, unlike the modules above. The base count is 2.
            // The difficulty blocks below raise the unit total to 3 on normal and 4 on hard; easy,
            // or any other string, keeps 2.
            for (int i = 0; i < 2; i++)
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FWShotgun1";
                subSystemBuilding.isUnit = true;
                subSystemBuilding.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                campaignFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            }
            // Difficulty is compared as an exact lowercase string. Any value other than "normal"
            // or "hard" gets the base build with no extra units.
            if (inGame.campaignData.difficulty == "normal")
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FWShotgun1";
                subSystemBuilding.isUnit = true;
                subSystemBuilding.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                campaignFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            }
            // Hard adds two units at x = +1000000, one FWShotgun1 and one FWPlasma1. Worked
            // totals: easy 14 modules + 2 units, normal 14 + 3, hard 14 + 4.
            if (inGame.campaignData.difficulty == "hard")
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FWShotgun1";
                subSystemBuilding.isUnit = true;
                subSystemBuilding.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                campaignFleetMakeup.subSystemBuildings.Add(subSystemBuilding);

                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FWPlasma1";
                subSystemBuilding.isUnit = true;
                subSystemBuilding.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                campaignFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            }

            // The makeup is attached only after every subsystem has been added. The fleet then
            // becomes the first entry in enemyPlayers.
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);

            enemyPlayers.Add(enemyFleet);

            //Enemy support fleet
            enemyFleet = new CampaignFleetData();
            // enemy2 holds the static defences. AI, production, portal and scouts are all switched
            // off. Its defence platforms are the units that the shield phases later set aggressive
            // and send toward the flagship.
            enemyFleet.owner = "enemy2";
            enemyFleet.faction = "empire";
            enemyFleet.campaignRushOverride = true;
            enemyFleet.color = Color.Red;
            enemyFleet.team = 2;
            enemyFleet.hasFleetPortal = false;
            enemyFleet.scoutsEnabled = false; 
            enemyFleet.enableAI = false;
            enemyFleet.useNormalBehaviors = false;
            enemyFleet.productionEnabled = false;

            campaignFleetMakeup = new CampaignFleetMakeup();
            // There are eight planet cannon groups, one per moon, each built at an offset of
            // (1000, 0, 0) from its moon. percent is zero and number fixes the count: 5, 5, 10,
            // 10, 5, 5, 10 and 10 for moons 1 to 8. That is 60 cannons on every difficulty.
            campaignFleetMakeup.type = "planetCannon";
            campaignFleetMakeup.percent = 0; ;
            campaignFleetMakeup.number = 5;
            campaignFleetMakeup.celestialBodyName = "moon 1";
            campaignFleetMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "planetCannon";
            campaignFleetMakeup.percent = 0; ;
            campaignFleetMakeup.number = 5;
            campaignFleetMakeup.celestialBodyName = "moon 2";
            campaignFleetMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "planetCannon";
            campaignFleetMakeup.percent = 0; ;
            campaignFleetMakeup.number = 10;
            campaignFleetMakeup.celestialBodyName = "moon 3";
            campaignFleetMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "planetCannon";
            campaignFleetMakeup.percent = 0; ;
            campaignFleetMakeup.number = 10;
            campaignFleetMakeup.celestialBodyName = "moon 4";
            campaignFleetMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "planetCannon";
            campaignFleetMakeup.percent = 0; ;
            campaignFleetMakeup.number = 5;
            campaignFleetMakeup.celestialBodyName = "moon 5";
            campaignFleetMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "planetCannon";
            campaignFleetMakeup.percent = 0; ;
            campaignFleetMakeup.number = 5;
            campaignFleetMakeup.celestialBodyName = "moon 6";
            campaignFleetMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "planetCannon";
            campaignFleetMakeup.percent = 0; ;
            campaignFleetMakeup.number = 10;
            campaignFleetMakeup.celestialBodyName = "moon 7";
            campaignFleetMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "planetCannon";
            campaignFleetMakeup.percent = 0; ;
            campaignFleetMakeup.number = 10;
            campaignFleetMakeup.celestialBodyName = "moon 8";
            campaignFleetMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);
            // Six defence platform groups follow, in pairs mirrored across z = 0, at x = 0, x =
            // 200000 and x = -200000 with z = ±1500000. The x = 0 pair gets 2 each on normal and
            // hard. The x = 200000 pair gets 2 each only on hard. The x = -200000 pair gets 2 each
            // regardless; any other group gets 1. Totals: 8 on easy or any other string, 10 on
            // normal, 12 on hard.
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "defensePlatform1";
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                campaignFleetMakeup.number = 2;
            }
            else
            {
                campaignFleetMakeup.number = 1;
            }
            // The shield triggers find each group again with a radius-100000 circle centred on
            // this exact start point. If a specialStartPos is changed without the matching trigger
            // positions, that group drops out of its phase.
            campaignFleetMakeup.hasSpecialStartPos = true;
            campaignFleetMakeup.specialStartPos = new Vector3(0, 0, 1500000);

            // Each platform group gets two upgrades marked finished (percentDone 100), on node
            // indexes 0 and 1. Groups on the +z side use upgradeType 1 and groups on the -z side
            // use upgradeType 2. The same pattern repeats for all three pairs.
            CampaignUnitUpgrade unitUpgrade = new CampaignUnitUpgrade();
            unitUpgrade.percentDone = 100;
            unitUpgrade.upgradeType = 1;
            unitUpgrade.nodeIndex = 0;
            campaignFleetMakeup.unitUpgrades.Add(unitUpgrade);
            unitUpgrade = new CampaignUnitUpgrade();
            unitUpgrade.percentDone = 100;
            unitUpgrade.upgradeType = 1;
            unitUpgrade.nodeIndex = 1;
            campaignFleetMakeup.unitUpgrades.Add(unitUpgrade);

            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "defensePlatform1";
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                campaignFleetMakeup.number = 2;
            }
            else
            {
                campaignFleetMakeup.number = 1;
            }
            campaignFleetMakeup.hasSpecialStartPos = true;
            campaignFleetMakeup.specialStartPos = new Vector3(0, 0, -1500000);

            unitUpgrade = new CampaignUnitUpgrade();
            unitUpgrade.percentDone = 100;
            unitUpgrade.upgradeType = 2;
            unitUpgrade.nodeIndex = 0;
            campaignFleetMakeup.unitUpgrades.Add(unitUpgrade);
            unitUpgrade = new CampaignUnitUpgrade();
            unitUpgrade.percentDone = 100;
            unitUpgrade.upgradeType = 2;
            unitUpgrade.nodeIndex = 1;
            campaignFleetMakeup.unitUpgrades.Add(unitUpgrade);

            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);
            // This is the x = 200000 pair on the +z side. The first shield phase, keyed to
            // flagship health .875, selects this group and the -z one below.
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "defensePlatform1";
            if (inGame.campaignData.difficulty == "hard")
            {
                campaignFleetMakeup.number = 2;
            }
            else
            {
                campaignFleetMakeup.number = 1;
            }
            campaignFleetMakeup.hasSpecialStartPos = true;
            // The centre (200000, 0, 1500000) is 200000 from the x = 0 group's centre. That is
            // exactly twice the 100000 selection radius used by the triggers, so the two selection
            // circles touch only at one edge point and do not overlap.
            campaignFleetMakeup.specialStartPos = new Vector3(200000, 0, 1500000);
            
            unitUpgrade = new CampaignUnitUpgrade();
            unitUpgrade.percentDone = 100;
            unitUpgrade.upgradeType = 1;
            unitUpgrade.nodeIndex = 0;
            campaignFleetMakeup.unitUpgrades.Add(unitUpgrade);
            unitUpgrade = new CampaignUnitUpgrade();
            unitUpgrade.percentDone = 100;
            unitUpgrade.upgradeType = 1;
            unitUpgrade.nodeIndex = 1;
            campaignFleetMakeup.unitUpgrades.Add(unitUpgrade);

            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);
            campaignFleetMakeup = new CampaignFleetMakeup(); 
            campaignFleetMakeup.type = "defensePlatform1";
            if (inGame.campaignData.difficulty == "hard")
            {
                campaignFleetMakeup.number = 2;
            }
            else
            {
                campaignFleetMakeup.number = 1;
            }
            campaignFleetMakeup.hasSpecialStartPos = true;
            campaignFleetMakeup.specialStartPos = new Vector3(200000, 0, -1500000);
            
            unitUpgrade = new CampaignUnitUpgrade();
            unitUpgrade.percentDone = 100;
            unitUpgrade.upgradeType = 2;
            unitUpgrade.nodeIndex = 0;
            campaignFleetMakeup.unitUpgrades.Add(unitUpgrade);
            unitUpgrade = new CampaignUnitUpgrade();
            unitUpgrade.percentDone = 100;
            unitUpgrade.upgradeType = 2;
            unitUpgrade.nodeIndex = 1;
            campaignFleetMakeup.unitUpgrades.Add(unitUpgrade);

            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);
            
            // The x = -200000 pair is fixed at 2 platforms each with no difficulty check. The
            // third shield phase, keyed to health .375, sends this pair in.
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "defensePlatform1";
            campaignFleetMakeup.number = 2;
            campaignFleetMakeup.hasSpecialStartPos = true;
            campaignFleetMakeup.specialStartPos = new Vector3(-200000, 0, 1500000);
            
            unitUpgrade = new CampaignUnitUpgrade();
            unitUpgrade.percentDone = 100;
            unitUpgrade.upgradeType = 1;
            unitUpgrade.nodeIndex = 0;
            campaignFleetMakeup.unitUpgrades.Add(unitUpgrade);
            unitUpgrade = new CampaignUnitUpgrade();
            unitUpgrade.percentDone = 100;
            unitUpgrade.upgradeType = 1;
            unitUpgrade.nodeIndex = 1;
            campaignFleetMakeup.unitUpgrades.Add(unitUpgrade);
            
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);
            campaignFleetMakeup = new CampaignFleetMakeup(); 
            campaignFleetMakeup.type = "defensePlatform1";
            campaignFleetMakeup.number = 2;
            campaignFleetMakeup.hasSpecialStartPos = true;
            campaignFleetMakeup.specialStartPos = new Vector3(-200000, 0, -1500000);
            unitUpgrade = new CampaignUnitUpgrade();
            unitUpgrade.percentDone = 100;
            unitUpgrade.upgradeType = 2;
            unitUpgrade.nodeIndex = 0;
            campaignFleetMakeup.unitUpgrades.Add(unitUpgrade);
            unitUpgrade = new CampaignUnitUpgrade();
            unitUpgrade.percentDone = 100;
            unitUpgrade.upgradeType = 2;
            unitUpgrade.nodeIndex = 1;
            campaignFleetMakeup.unitUpgrades.Add(unitUpgrade);

            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);
            // enemy2 becomes the second entry in enemyPlayers, after the flagship fleet.
            enemyPlayers.Add(enemyFleet);

            //Enemy portal fleet
            enemyFleet = new CampaignFleetData();
            // enemy3 is a portal fleet with production off. Its portal is placed at (0, 0,
            // -2100000). The intro camera moves to the same point, and all five of its makeups set
            // startInPortal.
            enemyFleet.owner = "enemy3";
            enemyFleet.faction = "empire";
            enemyFleet.campaignRushOverride = true;
            enemyFleet.color = Color.Red;
            enemyFleet.team = 2;
            enemyFleet.hasFleetPortal = true;
            enemyFleet.scoutsEnabled = false;
            enemyFleet.useNormalBehaviors = false;
            enemyFleet.productionEnabled = false;
            enemyFleet.minimumConfrontation = 10;
            enemyFleet.hasCustomPortalPosition = true;
            enemyFleet.customPortalPosition = new Vector3(0, 0, -2100000);

            // One local value gives all five portal groups the same timeToSpawn of 11. Changing it
            // here moves every group together.
            float portalReinforcementTime = 11;

            // Portal groups are sized by percent, with no number set: .3 fighters, .35 heavy
            // fighters, .1 and .075 for the two frigate groups, and .05 artillery cruisers. These
            // sum to .875.
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "UFighterGroup";
            campaignFleetMakeup.percent = .3f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = portalReinforcementTime;
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);

            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "UHeavyFighterGroup";
            campaignFleetMakeup.percent = .35f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = portalReinforcementTime;
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);

            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "frigate1GroupU";
            campaignFleetMakeup.percent = .1f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = portalReinforcementTime;
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);

            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "frigate4GroupU";
            campaignFleetMakeup.percent = .075f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = portalReinforcementTime;
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);

            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "uArtilleryCruiser";
            campaignFleetMakeup.percent = .05f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = portalReinforcementTime;
            enemyFleet.fleetMakeup.Add(campaignFleetMakeup);

            enemyPlayers.Add(enemyFleet);

            // Screens are added to dialogueScreens in order, at positions 0 to 3. The first
            // argument of each CampaignPossibleNextScreen below matches one of these positions.
            // The opening description is position 0.
            CampaignDialogueData dialogueData;
            CampaignDialogueOption dialogueOption;

            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "You have reached the end of this Frontier Zone. A pirate flagship is stationed in this sector in this sector along with a support fleet. In order to continue on to the next Sector you must defeat the pirate flagship.";
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue";
            dialogueOption.resultType = "changeScreen";
            // The first argument, 1, matches the position of the pirate's speech, which is the
            // next screen added.
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            dialogueData.dialogueOptions.Add(dialogueOption);

            this.dialogueScreens.Add(dialogueData);

            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "I knew the Interstellar Union was trying to take over our territory! All these space rocks here belong to the Corsair's Bastion, and nobody is going to take them from us. This sector is our most well defended bastion, and my flagship can withstand any attack!";
            // The image description string is stored as given. The in-battle boss panels reuse the
            // same Pirate2 tag with different leading values.
            dialogueData.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue";
            dialogueOption.resultType = "changeScreen";
            // Points on to position 2, the briefing that holds the battle option.
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
            dialogueData.dialogueOptions.Add(dialogueOption);

            this.dialogueScreens.Add(dialogueData);

            dialogueData = new CampaignDialogueData();
            // The briefing text describes marked missile targets and a temporary invulnerable
            // shield. In the triggers below, only the cluster missile results set
            // displayAreaCircle true, and each shield phase gives every enemy1 unit an armorBuff
            // of strength 0 for 60 seconds.
            dialogueData.eventDescription = "This is it. You'll be facing an enemy flagship in this sector, so be prepared for a tough fight. Our intelligence reports suggest that the Corsair's Bastion flagship: The Bastion is equipped with cluster missile launchers that can cause heavy damage to the target areas, our sensors will show where these missiles are aiming so you can move your ships out of the way. Their flagship is also able to activate a powerful shield for short periods of time, during this stage it will be completely invulnerable.";
            dialogueData.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]";
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Battle";
            // Choosing Battle uses triggerSet 1. Every trigger below lists set 1. The skip-intro,
            // victory and conditionTime1 triggers list only set 1, while the rest also list sets 2
            // and 3.
            dialogueOption.resultType = "battle";
            dialogueOption.triggerSet = 1;
            //List of enemies in the battle that get passed into the resultBattle thats to be made
            dialogueOption.enemiesList.Add("enemy1");
            dialogueOption.enemiesList.Add("enemy2");
            dialogueOption.enemiesList.Add("enemy3");
            // conditionsVictory is 0 and both salvage multipliers are 0. The fixed amounts of 1000
            // credits and 2000 ore are set alongside them.
            dialogueOption.conditionsVictory = 0;
            dialogueOption.salvagesCreditsMultiplier = 0;
            dialogueOption.salvagesOreMultiplier = 0;
            dialogueOption.salvagesCreditsAmount = 1000;
            dialogueOption.salvagesOreAmount = 2000;

            // conditionTime1 is a 30 second timer tied to system 1, in set 1, with no results
            // attached. No other trigger or outcome in this method names it.
            Trigger tempTrigger = new Trigger();
            tempTrigger.idString = "conditionTime1";
            tempTrigger.triggerSets.Add(1);
            //^add the trigger set id this trigger is good for

            TriggerConditionTimer timeCondition = new TriggerConditionTimer();
            timeCondition.timeRemaining = 30;
            timeCondition.tiedToSystem = true;
            timeCondition.systemID = 1;
            tempTrigger.conditions.Add(timeCondition);
            
            triggers.Add(tempTrigger);

            // The first outcome copies the option's triggerSet at this point, so triggerSet must
            // already be assigned above. Its outcome condition is victoryConditions, the last
            // trigger built in this method.
            CampaignBattleOutcome resultScreen = new CampaignBattleOutcome();
            resultScreen.triggerSet = dialogueOption.triggerSet;
            resultScreen.reconDescription = "Empty sector";
            resultScreen.outcomeConditionTriggers.Add("victoryConditions");

            // The achievement entry carries only its type string, Achievement_Campaign_Training.
            AchievementData achievementData = new AchievementData();
            achievementData.type = "Achievement_Campaign_Training";
            resultScreen.achievementDataList.Add(achievementData);

            // Result pages are added in this order: a page built by InitDialogue from inSeed, the
            // completion text, and then an "Empty sector" page. dialogueData0 is reassigned to a
            // new object before each page is filled.
            CampaignDialogueData dialogueData0 = new CampaignDialogueData();
            dialogueData0.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            resultScreen.resultDialogueData.Add(dialogueData0);
            
            dialogueData0 = new CampaignDialogueData();

            dialogueData0.eventDescription = "You have destroyed the pirate flagship and have completed the first stage of the campaign.\n\nYou have now completed the tutorial campaign. Try out the full campaign by clicking the \"Start New Campaign\" button in the campaign menu.";

            CampaignDialogueOption dialogueOption0 = new CampaignDialogueOption();
            dialogueOption0.optionText = "1. Continue";
            dialogueOption0.resultType = "continue";
            dialogueData0.dialogueOptions.Add(dialogueOption0);

            resultScreen.resultDialogueData.Add(dialogueData0);

            dialogueData0 = new CampaignDialogueData();

            // The closing page repeats the outcome's reconDescription text and ends with a
            // continue result, not a screen change.
            dialogueData0.eventDescription = "Empty sector";

            dialogueOption0 = new CampaignDialogueOption();
            dialogueOption0.optionText = "1. Continue";
            dialogueOption0.resultType = "continue";
            dialogueData0.dialogueOptions.Add(dialogueOption0);

            resultScreen.resultDialogueData.Add(dialogueData0);

            dialogueData.battleOutcomes.Add(resultScreen);
            
            // The second outcome has no outcomeConditionTriggers, unlike the first. It starts with
            // the same generated page and then the defeat text.
            CampaignBattleOutcome resultScreen2 = new CampaignBattleOutcome();
            resultScreen2.triggerSet = dialogueOption.triggerSet;
            resultScreen2.reconDescription = "Empty sector";
           
            CampaignDialogueData dialogueDataB0 = new CampaignDialogueData();
            dialogueDataB0.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            resultScreen2.resultDialogueData.Add(dialogueDataB0);
            
            dialogueDataB0 = new CampaignDialogueData();
            dialogueDataB0.eventDescription = "You have failed to destroy the pirate flagship.";

            CampaignDialogueOption dialogueOptionB0 = new CampaignDialogueOption();
            dialogueOptionB0.optionText = "1. Continue";
            dialogueOptionB0.resultType = "continue";
            dialogueDataB0.dialogueOptions.Add(dialogueOptionB0);

            resultScreen2.resultDialogueData.Add(dialogueDataB0);

            dialogueDataB0 = new CampaignDialogueData();

            dialogueDataB0.eventDescription = "Try again.";

            dialogueOptionB0 = new CampaignDialogueOption();
            dialogueOptionB0.optionText = "1. Continue";
            dialogueOptionB0.resultType = "changeScreen";
            // Try again points to position 0, the opening description, so a retry starts again
            // from the first screen of this node.
            dialogueOptionB0.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1));
            dialogueDataB0.dialogueOptions.Add(dialogueOptionB0);

            resultScreen2.resultDialogueData.Add(dialogueDataB0);

            dialogueData.battleOutcomes.Add(resultScreen2);

            // The Battle option is added after the briefing's battleOutcomes. At this point it is
            // the only option on the briefing screen.
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. Leave them alone";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));

            // The briefing goes in at position 2, which the pirate's speech points to.
            this.dialogueScreens.Add(dialogueData);

            // Position 3 is a single page ending in a continue result.
            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "Your fleet avoids this sector.";
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue";
            dialogueOption.resultType = "continue";
            dialogueData.dialogueOptions.Add(dialogueOption);

            this.dialogueScreens.Add(dialogueData);


            // Shield limit trigger. Easy gets a factor of .05, and normal or hard gets .1. Any
            // other difficulty string adds no shield limit trigger at all, although the armor buff
            // further down still takes its else branch for such a string.
            if (inGame.campaignData.difficulty == "easy")
            {
                Trigger trigger = new Trigger();
                trigger.idString = "flagshipLimitShieldPercent";
                // isContinuing is set, with a 5 second system timer. The result selects the enemy1
                // flagship across the whole map, with limitToShieldsFactor set.
                trigger.isContinuing = true;
                trigger.triggerSets.Add(1);
                trigger.triggerSets.Add(2);
                trigger.triggerSets.Add(3);

                TriggerConditionTimer condition = new TriggerConditionTimer();
                condition.timeRemaining = 5;
                condition.tiedToSystem = true;
                trigger.conditions.Add(condition);

                TriggerResultSetShields result = new TriggerResultSetShields();
                result.updateSelectedIDs = true;
                result.triggerUpdateSelectedIDs.entireMap = true;
                result.triggerUpdateSelectedIDs.matchType = true;
                result.triggerUpdateSelectedIDs.matchPlayer = true;
                result.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                result.triggerUpdateSelectedIDs.owners.Add("enemy1");
                // shieldsFactor is the only value that differs between the two blocks. Both use
                // the id flagshipLimitShieldPercent. Since the easy check and the normal-or-hard
                // check cannot both be true, at most one trigger with that id is added.
                result.shieldsFactor = .05f;
                result.limitToShieldsFactor = true;
                trigger.results.Add(result);

                triggers.Add(trigger);
            }
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                Trigger trigger = new Trigger();
                trigger.idString = "flagshipLimitShieldPercent";
                trigger.isContinuing = true;
                trigger.triggerSets.Add(1);
                trigger.triggerSets.Add(2);
                trigger.triggerSets.Add(3);

                TriggerConditionTimer condition = new TriggerConditionTimer();
                condition.timeRemaining = 5;
                condition.tiedToSystem = true;
                trigger.conditions.Add(condition);

                TriggerResultSetShields result = new TriggerResultSetShields();
                result.updateSelectedIDs = true;
                result.triggerUpdateSelectedIDs.entireMap = true;
                result.triggerUpdateSelectedIDs.matchType = true;
                result.triggerUpdateSelectedIDs.matchPlayer = true;
                result.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                result.triggerUpdateSelectedIDs.owners.Add("enemy1");
                result.shieldsFactor = .1f;
                result.limitToShieldsFactor = true;
                trigger.results.Add(result);

                triggers.Add(trigger);
            }

            // introMessage has results but no conditions, and is in sets 1 to 3. Its results
            // prepare the fight: ignore collisions for the flagship, a difficulty armor buff near
            // the origin, the boss HP display, aggressive stance, hold position for one platform
            // group, and ignored unit AI for the flagship.
            Trigger introMessageTrigger = new Trigger();
            introMessageTrigger.idString = "introMessage";
            introMessageTrigger.triggerSets.Add(1);
            introMessageTrigger.triggerSets.Add(2);
            introMessageTrigger.triggerSets.Add(3);

            // ignoresCollisions at strength 1 with buffInfiniteTime, selected by type and owner,
            // so only the enemy1 flagship gets it.
            TriggerResultBuffUnits result1 = new TriggerResultBuffUnits();

            result1.updateSelectedIDs = true;
            result1.triggerUpdateSelectedIDs.entireMap = true;
            result1.triggerUpdateSelectedIDs.matchType = true;
            result1.triggerUpdateSelectedIDs.matchPlayer = true;
            result1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result1.triggerUpdateSelectedIDs.owners.Add("enemy1");

            result1.buffType = "ignoresCollisions";
            result1.buffStrength = 1;
            result1.buffInfiniteTime = true;

            introMessageTrigger.results.Add(result1);

            // The armor buff selects every enemy1 unit of any type (matchType false) within 200000
            // of the origin. Strengths are .075 on normal, .05 on hard, and .1 for easy or any
            // other string. All three are infinite and set displaysCircle false.
            if (inGame.campaignData.difficulty == "normal")
            {
                result1 = new TriggerResultBuffUnits();

                result1.updateSelectedIDs = true;
                result1.triggerUpdateSelectedIDs.entireMap = false;
                result1.triggerUpdateSelectedIDs.position = new Vector3(0,0,0);
                result1.triggerUpdateSelectedIDs.radius = 200000;
                result1.triggerUpdateSelectedIDs.matchType = false;
                result1.triggerUpdateSelectedIDs.matchPlayer = true;
                result1.triggerUpdateSelectedIDs.owners.Add("enemy1");

                result1.buffType = "armorBuff";
                result1.buffStrength = .075f;
                result1.buffInfiniteTime = true;
                result1.displaysCircle = false;

                introMessageTrigger.results.Add(result1);
            }
            else if (inGame.campaignData.difficulty == "hard")
            {
                result1 = new TriggerResultBuffUnits();

                result1.updateSelectedIDs = true;
                result1.triggerUpdateSelectedIDs.entireMap = false;
                result1.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                result1.triggerUpdateSelectedIDs.radius = 200000;
                result1.triggerUpdateSelectedIDs.matchType = false;
                result1.triggerUpdateSelectedIDs.matchPlayer = true;
                result1.triggerUpdateSelectedIDs.owners.Add("enemy1");

                result1.buffType = "armorBuff";
                result1.buffStrength = .05f;
                result1.buffInfiniteTime = true;
                result1.displaysCircle = false;

                introMessageTrigger.results.Add(result1);
            }
            else
            {
                result1 = new TriggerResultBuffUnits();

                result1.updateSelectedIDs = true;
                result1.triggerUpdateSelectedIDs.entireMap = false;
                result1.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                result1.triggerUpdateSelectedIDs.radius = 200000;
                result1.triggerUpdateSelectedIDs.matchType = false;
                result1.triggerUpdateSelectedIDs.matchPlayer = true;
                result1.triggerUpdateSelectedIDs.owners.Add("enemy1");

                result1.buffType = "armorBuff";
                result1.buffStrength = .1f;
                result1.buffInfiniteTime = true;
                result1.displaysCircle = false;

                introMessageTrigger.results.Add(result1);
            }

            // Init runs before the fields are set. infiniteTime is true alongside a timeRemaining
            // of 10, and the selector names the enemy1 flagship while updateSelectedIDs is false.
            TriggerResultDisplayBossHP displayBossHP = new TriggerResultDisplayBossHP();
            displayBossHP.Init(inGame);
            displayBossHP.titleString = "Boss HP";
            displayBossHP.messageString = " ";
            displayBossHP.buttonString = "Close";
            displayBossHP.scale = 1.15f;
            displayBossHP.typeText = false;
            displayBossHP.typingSpeed = 90f;
            displayBossHP.timeRemaining = 10;
            displayBossHP.fontSize = 1.5f;
            displayBossHP.fontType = 2;
            displayBossHP.infiniteTime = true;
            displayBossHP.heightScale = 1f;
            displayBossHP.updateSelectedIDs = false;
            displayBossHP.triggerUpdateSelectedIDs.entireMap = true;
            displayBossHP.triggerUpdateSelectedIDs.matchType = true;
            displayBossHP.triggerUpdateSelectedIDs.matchPlayer = true;
            displayBossHP.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            displayBossHP.triggerUpdateSelectedIDs.owners.Add("enemy1");
            introMessageTrigger.results.Add(displayBossHP);

            // The flagship starts aggressive. Each shield phase switches it to holdPosition, and
            // each resume trigger switches it back to aggressive.
            TriggerResultSetUnitStance result2 = new TriggerResultSetUnitStance();

            result2.updateSelectedIDs = true;
            result2.triggerUpdateSelectedIDs.entireMap = true;
            result2.triggerUpdateSelectedIDs.matchType = true;
            result2.triggerUpdateSelectedIDs.matchPlayer = true;
            result2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result2.triggerUpdateSelectedIDs.owners.Add("enemy1");

            result2.stance = "aggressive";
            introMessageTrigger.results.Add(result2);

            // Puts enemy2 defence platforms near (0, 0, 1500000) on holdPosition. That is the +z
            // group at x = 0, which the second shield phase later sets aggressive and moves.
            result2 = new TriggerResultSetUnitStance();

            result2.updateSelectedIDs = true;
            result2.triggerUpdateSelectedIDs.entireMap = true;
            result2.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 1500000);
            result2.triggerUpdateSelectedIDs.radius = 100000;
            result2.triggerUpdateSelectedIDs.matchType = true;
            result2.triggerUpdateSelectedIDs.matchPlayer = true;
            result2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result2.triggerUpdateSelectedIDs.owners.Add("enemy2");
            result2.stance = "holdPosition";
            introMessageTrigger.results.Add(result2);

            // Init is called with the game before the selector is filled. The flagship is matched
            // by type and owner like the other results.
            TriggerResultIgnoreUnitAI result3 = new TriggerResultIgnoreUnitAI();
            result3.Init(inGame);
            result3.updateSelectedIDs = true;
            result3.triggerUpdateSelectedIDs.entireMap = true;
            result3.triggerUpdateSelectedIDs.matchType = true;
            result3.triggerUpdateSelectedIDs.matchPlayer = true;
            result3.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result3.triggerUpdateSelectedIDs.owners.Add("enemy1");

            introMessageTrigger.results.Add(result3);

            triggers.Add(introMessageTrigger);

            // bossIntro has no conditions. It clears move orders and rotates the flagship at the
            // origin toward (500000, 0, 0), the same point the intro missile volley aims at.
            Trigger flagMoveTrigger = new Trigger();
            flagMoveTrigger.idString = "bossIntro";
            flagMoveTrigger.triggerSets.Add(1);
            flagMoveTrigger.triggerSets.Add(2);
            flagMoveTrigger.triggerSets.Add(3);

            TriggerResultOrderUnits result4 = new TriggerResultOrderUnits();
            result4.orderType = "rotate";
            result4.destination = new Vector3(0, 0, 0);
            result4.updateSelectedIDs = true;
            result4.rotationTarget = new Vector3(500000, 0, 0);
            result4.clearMoveOrders = true;

            result4.triggerUpdateSelectedIDs.entireMap = true;
            result4.triggerUpdateSelectedIDs.matchType = true;
            result4.triggerUpdateSelectedIDs.matchPlayer = true;
            result4.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result4.triggerUpdateSelectedIDs.owners.Add("enemy1");


            flagMoveTrigger.results.Add(result4);

            triggers.Add(flagMoveTrigger);

            // bossIntroMissiles fires every enemy1 FClusterMissile1 at a fixed point, not at the
            // player. It shows a red area circle of radius 100000 with growthTime 2,
            // areaCircleTimer 15 and fadeOutTime 3.
            Trigger flagShootangeTrigger = new Trigger();
            flagShootangeTrigger.idString = "bossIntroMissiles";
            flagShootangeTrigger.triggerSets.Add(1);
            flagShootangeTrigger.triggerSets.Add(2);
            flagShootangeTrigger.triggerSets.Add(3);

            TriggerResultUseFAbility result5 = new TriggerResultUseFAbility();
            result5.updateSelectedIDs = true;
            result5.triggerUpdateSelectedIDs.entireMap = true;
            result5.triggerUpdateSelectedIDs.matchType = true;
            result5.triggerUpdateSelectedIDs.matchPlayer = true;
            result5.triggerUpdateSelectedIDs.unitTypes.Add("FClusterMissile1");
            result5.triggerUpdateSelectedIDs.owners.Add("enemy1");
            result5.triggerUpdateSelectedIDs.limitedNumber = false;
            result5.displayAreaCircle = true;
            result5.areaCircleRadius = 100000;
            result5.areaCircleTimer = 15;
            result5.growthTime = 2;
            result5.fadeOutTime = 3;
            result5.markerColor = new Vector3(1, 0, 0);

            result5.position = new Vector3(500000, 0, 0);
            result5.randomPositionRange = 200000;

            flagShootangeTrigger.results.Add(result5);

            // Each boss announcement uses this pair of panels. The first shows the Pirate2
            // portrait under the title Flagship Boss. The second shows one line of text at a
            // background offset. Both last 5 seconds with text colour (241, 227, 159); from phase
            // to phase only the second panel's message changes.
            TriggerResultDisplayMessagePanel result6 = new TriggerResultDisplayMessagePanel();
            result6.Init(inGame);
            result6.titleString = "Flagship Boss";
            result6.messageString = "";
            result6.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            result6.buttonString = "Close";
            result6.scale = 1f;
            result6.typeText = false;
            result6.typingSpeed = 90f;
            result6.timeRemaining = 5;
            result6.fontSize = .9f;
            result6.fontType = 2;
            result6.infiniteTime = false;
            result6.heightScale = .575f;
            result6.widthScale = .5f;
            result6.textColor = new Color(241, 227, 159);
            result6.bottomMargin = 0f;
            result6.bottomMargin2 = .025f;
            result6.topMargin = .085f;
            result6.topMargin2 = 0;
            result6.textUsesBorders = false;

            flagShootangeTrigger.results.Add(result6);

            // The second panel of the pair is shorter and wider (heightScale .2, widthScale .75),
            // sets textScrollArrowScale 0, and has no title.
            result6 = new TriggerResultDisplayMessagePanel();
            result6.Init(inGame);
            result6.titleString = "";
            result6.messageString = "Activate Cluster Missiles!";
            result6.buttonString = "Close";
            result6.scale = 1f;
            result6.typeText = false;
            result6.typingSpeed = 90f;
            result6.timeRemaining = 5;
            result6.fontSize = 1f;
            result6.fontType = 2;
            result6.infiniteTime = false;
            result6.heightScale = .2f;
            result6.widthScale = .75f;
            result6.textColor = new Color(241, 227, 159);
            result6.bottomMargin = 0f;
            result6.topMargin = 0f;
            result6.backgroundOffset = new Vector2(.1375f, .1875f);
            result6.textUsesBorders = false;
            result6.textScrollArrowScale = 0;

            flagShootangeTrigger.results.Add(result6);

            triggers.Add(flagShootangeTrigger);

            // bossCameraIntro hides the interface and blocks input, then runs the camera path. In
            // this method, only skipIntro2 turns the interface and input back on, and it waits for
            // this trigger to complete.
            Trigger flagMoveCameraTrigger = new Trigger();
            flagMoveCameraTrigger.idString = "bossCameraIntro";
            flagMoveCameraTrigger.triggerSets.Add(1);
            flagMoveCameraTrigger.triggerSets.Add(2);
            flagMoveCameraTrigger.triggerSets.Add(3);

            TriggerResultHideInterface result7 = new TriggerResultHideInterface();
            result7.hide = true;

            flagMoveCameraTrigger.results.Add(result7);

            TriggerResultAllowInput result8 = new TriggerResultAllowInput();
            result8.allow = false;

            flagMoveCameraTrigger.results.Add(result8);

            // Six camera orders, each timed with useTime: .01, 4, 10, 2, 3 and 2 seconds,
            // totalling 21.01 seconds. The sequence is a jump to the origin, a quarter turn
            // (PiOver2) while zooming out a little, a pan to (400000, 0, 0), a move to the portal
            // at (0, 0, -2100000), a hold there, and a final move to (1600000, 0, 0).
            TriggerResultCameraMove result9 = new TriggerResultCameraMove();
            CameraMoveOrder moveOrder = new CameraMoveOrder();
            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(0, 0, 0);
            moveOrder.clockwise = 1;
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200000, -200000);
            moveOrder.useTime = true;
            moveOrder.time = .01f;
            result9.moveOrders.Add(moveOrder);

            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(0, 0, 0);
            moveOrder.endRot = new Vector3(0, MathHelper.PiOver2, 0);
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200000, -250000);
            moveOrder.useTime = true;
            moveOrder.time = 4;
            result9.moveOrders.Add(moveOrder);

            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(400000, 0, 0);
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 500000, -500000);
            moveOrder.useTime = true;
            moveOrder.time = 10;
            result9.moveOrders.Add(moveOrder);

            moveOrder = new CameraMoveOrder();
            // This end position equals enemy3's customPortalPosition, so this order and the next
            // one frame the portal that the reinforcements use.
            moveOrder.endPos = new Vector3(0, 0, -2100000);
            moveOrder.endRot = new Vector3(0, MathHelper.PiOver2, 0);
            moveOrder.clockwise = -1;
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200000, -200000);
            moveOrder.useTime = true;
            moveOrder.time = 2;
            result9.moveOrders.Add(moveOrder);

            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(0, 0, -2100000);
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            // Same end position as the previous order, with endZoom larger by 100 on two axes,
            // over 3 seconds.
            moveOrder.endZoom = new Vector3(0, 200100, -200100);
            moveOrder.useTime = true;
            moveOrder.time = 3;
            result9.moveOrders.Add(moveOrder);

            moveOrder = new CameraMoveOrder();
            // The path ends at (1600000, 0, 0), the same point the Escape skip jumps to. Both ways
            // of ending the intro leave the camera at one spot.
            moveOrder.endPos = new Vector3(1600000, 0, 0);
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200000, -200000);
            moveOrder.useTime = true;
            moveOrder.time = 2f;
            result9.moveOrders.Add(moveOrder);
            
            flagMoveCameraTrigger.results.Add(result9);

            triggers.Add(flagMoveCameraTrigger);

            // skipIntro waits for the Escape key and is in set 1 only. Its first result satisfies
            // bossCameraIntro, which is the condition skipIntro2 waits for.
            Trigger skipIntroTrigger = new Trigger();
            skipIntroTrigger.idString = "skipIntro";
            skipIntroTrigger.triggerSets.Add(1);

            TriggerConditionKeysPressed condition1 = new TriggerConditionKeysPressed();
            condition1.keyTypes.Add(Keys.Escape);

            skipIntroTrigger.conditions.Add(condition1);

            TriggerResultSatisfyTrigger result10 = new TriggerResultSatisfyTrigger();
            result10.triggerStrings.Add("bossCameraIntro");
            skipIntroTrigger.results.Add(result10);

            // Time 0 with absoluteRotation and a zero rotation moves the camera straight to the
            // final intro point without animating.
            TriggerResultCameraMove result11 = new TriggerResultCameraMove();

            CameraMoveOrder moveOrder2 = new CameraMoveOrder();
            moveOrder2 = new CameraMoveOrder();
            moveOrder2.endPos = new Vector3(1600000, 0, 0);
            moveOrder2.endRot = new Vector3(0, 0, 0);
            moveOrder2.absoluteRotation = true;
            moveOrder2.speed = 100;
            moveOrder2.zoomSpeed = 25;
            moveOrder2.endZoom = new Vector3(0, 200000, -200000);
            moveOrder2.useTime = true;
            moveOrder2.time = 0;
            result11.moveOrders.Add(moveOrder2);

            skipIntroTrigger.results.Add(result11);

            triggers.Add(skipIntroTrigger);

            // skipIntro2 waits for bossCameraIntro to complete, whether the path finished or
            // Escape satisfied it. It then shows the interface again and allows input.
            Trigger skipIntroTrigger2 = new Trigger();
            skipIntroTrigger2.idString = "skipIntro2";
            skipIntroTrigger2.triggerSets.Add(1);

            TriggerConditionTriggersCompleted condition2 = new TriggerConditionTriggersCompleted();
            condition2.triggerStrings.Add("bossCameraIntro");

            skipIntroTrigger2.conditions.Add(condition2);

            TriggerResultHideInterface result12 = new TriggerResultHideInterface();
            result12.hide = false;

            skipIntroTrigger2.results.Add(result12);

            TriggerResultAllowInput result13 = new TriggerResultAllowInput();
            result13.allow = true;

            skipIntroTrigger2.results.Add(result13);

            // It marks both skipIntro and skipIntro2 itself as satisfied once the intro is over.
            TriggerResultSatisfyTrigger result14 = new TriggerResultSatisfyTrigger();
            result14.triggerStrings.Add("skipIntro");
            result14.triggerStrings.Add("skipIntro2");
            skipIntroTrigger2.results.Add(result14);

            triggers.Add(skipIntroTrigger2);

            // bossContinuingFire1 is the repeating cluster missile attack, marked isContinuing.
            // Each shield phase sets its continuing state to false, and each resume trigger sets
            // it back to true.
            Trigger bossContinuingFireTrigger1 = new Trigger();
            bossContinuingFireTrigger1.idString = "bossContinuingFire1";
            bossContinuingFireTrigger1.triggerSets.Add(1);
            bossContinuingFireTrigger1.triggerSets.Add(2);
            bossContinuingFireTrigger1.triggerSets.Add(3);
            bossContinuingFireTrigger1.isContinuing = true;

            // Two conditions: a 15 second system timer, and player-owned units within 500000 of
            // the enemy1 flagship. The proximity check sets waitForOtherConditions false.
            TriggerConditionTimer condition2a = new TriggerConditionTimer();
            condition2a.timeRemaining = 15;
            condition2a.tiedToSystem = true;
            bossContinuingFireTrigger1.conditions.Add(condition2a);
            
            TriggerConditionUnitsNearUnits condition1a = new TriggerConditionUnitsNearUnits();
            condition1a.waitForOtherConditions = false;
            condition1a.radius = 500000;
            condition1a.matchOwner = true;
            condition1a.unitsOwner = "player";
            condition1a.useUnitNearbyObjects = false;
            condition1a.updateSelectedIDs = true;

            condition1a.triggerUpdateSelectedIDs.entireMap = true;
            condition1a.triggerUpdateSelectedIDs.matchType = true;
            condition1a.triggerUpdateSelectedIDs.matchPlayer = true;
            condition1a.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition1a.triggerUpdateSelectedIDs.owners.Add("enemy1");

            bossContinuingFireTrigger1.conditions.Add(condition1a);

            // Fires every FClusterMissile1 at the nearest player group meeting
            // targetGroupThreshold 1000, with randomPositionRange 200000. It marks the target with
            // a red circle of radius 100000 for 15 seconds, the same length as the trigger's
            // timer.
            TriggerResultUseFAbility result1a = new TriggerResultUseFAbility();
            result1a.updateSelectedIDs = true;
            result1a.triggerUpdateSelectedIDs.entireMap = true;
            result1a.triggerUpdateSelectedIDs.matchType = true;
            result1a.triggerUpdateSelectedIDs.matchPlayer = true;
            result1a.triggerUpdateSelectedIDs.unitTypes.Add("FClusterMissile1");
            result1a.triggerUpdateSelectedIDs.owners.Add("enemy1");
            result1a.triggerUpdateSelectedIDs.limitedNumber = false;
            result1a.displayAreaCircle = true;
            result1a.areaCircleRadius = 100000;
            result1a.areaCircleTimer = 15;
            result1a.growthTime = 2;
            result1a.fadeOutTime = 3;
            result1a.markerColor = new Vector3(1, 0, 0);
            result1a.targetNearestSignificantGroup = true;
            result1a.targetGroupThreshold = 1000;
            result1a.randomPositionRange = 200000;
            result1a.targetPlayers.Add("player");

            bossContinuingFireTrigger1.results.Add(result1a);

            triggers.Add(bossContinuingFireTrigger1);

            // bossShield1 is the first of three shield phases, keyed to flagship healthPercent
            // .875. The three phases add the same kinds of results in the same order. They differ
            // only in threshold (.875, .625, .375) and in which platform pair is sent (x = 200000,
            // x = 0, x = -200000).
            Trigger bossShieldTrigger1 = new Trigger();
            bossShieldTrigger1.idString = "bossShield1";
            bossShieldTrigger1.triggerSets.Add(1);
            bossShieldTrigger1.triggerSets.Add(2);
            bossShieldTrigger1.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck condition4a = new TriggerConditionUnitHealthCheck();
            condition4a.updateSelectedIDs = true;
            condition4a.triggerUpdateSelectedIDs.entireMap = true;
            condition4a.triggerUpdateSelectedIDs.matchType = true;
            condition4a.triggerUpdateSelectedIDs.matchPlayer = true;
            condition4a.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition4a.triggerUpdateSelectedIDs.owners.Add("enemy1");
            condition4a.healthPercent = .875f;

            bossShieldTrigger1.conditions.Add(condition4a);

            TriggerResultDisplayMessagePanel result4a = new TriggerResultDisplayMessagePanel();
            result4a.Init(inGame);
            result4a.titleString = "Flagship Boss";
            result4a.messageString = "";
            result4a.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            result4a.buttonString = "Close";
            result4a.scale = 1f;
            result4a.typeText = false;
            result4a.typingSpeed = 90f;
            result4a.timeRemaining = 5;
            result4a.fontSize = .9f;
            result4a.fontType = 2;
            result4a.infiniteTime = false;
            result4a.heightScale = .575f;
            result4a.widthScale = .5f;
            result4a.textColor = new Color(241, 227, 159);
            result4a.bottomMargin = 0f;
            result4a.bottomMargin2 = .025f;
            result4a.topMargin = .085f;
            result4a.topMargin2 = 0;
            result4a.textUsesBorders = false;

            bossShieldTrigger1.results.Add(result4a);

            result4a = new TriggerResultDisplayMessagePanel();
            result4a.Init(inGame);
            result4a.titleString = "";
            // The message pairs the shield with the platforms, which the ownership, stance and
            // move results below carry out.
            result4a.messageString = "Activating Shields.\nSending Defense Platforms.";
            result4a.buttonString = "Close";
            result4a.scale = 1f;
            result4a.typeText = false;
            result4a.typingSpeed = 90f;
            result4a.timeRemaining = 5;
            result4a.fontSize = 1f;
            result4a.fontType = 2;
            result4a.infiniteTime = false;
            result4a.heightScale = .2f;
            result4a.widthScale = .75f;
            result4a.textColor = new Color(241, 227, 159);
            result4a.bottomMargin = 0f;
            result4a.topMargin = 0f;
            result4a.backgroundOffset = new Vector2(.1375f, .1875f);
            result4a.textUsesBorders = false;
            result4a.textScrollArrowScale = 0;

            bossShieldTrigger1.results.Add(result4a);
            
            // Gives every enemy1 unit (matchType false) an armorBuff of strength 0 for 60 seconds.
            // This 60 matches the highlight timeLimit, the wave-info timer and the 60 second timer
            // in bossShield1_2, which removes the buff. If any one of these changes without the
            // others, they drift apart.
            TriggerResultBuffUnits result5a = new TriggerResultBuffUnits();

            result5a.updateSelectedIDs = true;
            result5a.triggerUpdateSelectedIDs.entireMap = true;
            result5a.triggerUpdateSelectedIDs.matchType = false;
            result5a.triggerUpdateSelectedIDs.matchPlayer = true;
            result5a.triggerUpdateSelectedIDs.owners.Add("enemy1");

            result5a.buffType = "armorBuff";
            result5a.buffStrength = 0;
            result5a.buffInfiniteTime = false;
            result5a.buffMaxTime = 60;

            bossShieldTrigger1.results.Add(result5a);
            
            // Highlights only enemy1 buildings (excludeNonBuildings) in white, with highlightGlass
            // and no flashing, for 60 seconds.
            TriggerResultHighlightUnits result6a = new TriggerResultHighlightUnits();

            result6a.updateSelectedIDs = true;
            result6a.triggerUpdateSelectedIDs.entireMap = true;
            result6a.triggerUpdateSelectedIDs.matchPlayer = true;
            result6a.triggerUpdateSelectedIDs.owners.Add("enemy1");
            result6a.triggerUpdateSelectedIDs.excludeNonBuildings = true;

            result6a.maxHighlightAlpha = 0.75f;
            result6a.flashPeriod = 0;
            result6a.flashMin = 0;
            result6a.highlightColor = new Vector3(1f, 1f, 1f);
            result6a.highlightGlass = true;
            result6a.limitedTime = true;
            result6a.timeLimit = 60;

            bossShieldTrigger1.results.Add(result6a);

            // A countdown panel titled Boss Invulnerability near the right edge (screenPosition x
            // .8), with showTimer on and timeRemaining 60.
            TriggerResultDisplayWaveInfo result7aa = new TriggerResultDisplayWaveInfo();
            result7aa.Init(inGame);
            result7aa.titleString = "Boss Invulnerability";
            result7aa.messageString = "";
            result7aa.buttonString = "Close";
            result7aa.scale = 1.15f;
            result7aa.typeText = false;
            result7aa.typingSpeed = 90f;
            result7aa.timeRemaining = 60;
            result7aa.fontSize = 1.25f;
            result7aa.fontType = 2;
            result7aa.infiniteTime = false;
            result7aa.heightScale = .2f;
            result7aa.showTimer = true;
            result7aa.textColor = new Color(255, 255, 255);
            result7aa.screenPosition = new Vector2(.8f, 0);
            result7aa.messageDimensions = new Vector2(.2f, .675f);

            bossShieldTrigger1.results.Add(result7aa);

            // Sends the flagship back to the origin with move orders cleared, then adds a rotate
            // toward (500000, 0, 0). The rotate sets clearMoveOrders false, unlike the move.
            TriggerResultOrderUnits result8a = new TriggerResultOrderUnits();
            result8a.orderType = "move";
            result8a.destination = new Vector3(0, 0, 0);
            result8a.updateSelectedIDs = true;
            result8a.clearMoveOrders = true;
            result8a.triggerUpdateSelectedIDs.entireMap = true;
            result8a.triggerUpdateSelectedIDs.matchType = true;
            result8a.triggerUpdateSelectedIDs.matchPlayer = true;
            result8a.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result8a.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossShieldTrigger1.results.Add(result8a);

            result8a = new TriggerResultOrderUnits();
            result8a.orderType = "rotate";
            result8a.destination = new Vector3(0, 0, 0);
            result8a.updateSelectedIDs = true;
            result8a.rotationTarget = new Vector3(500000, 0, 0);
            result8a.clearMoveOrders = false;
            result8a.triggerUpdateSelectedIDs.entireMap = true;
            result8a.triggerUpdateSelectedIDs.matchType = true;
            result8a.triggerUpdateSelectedIDs.matchPlayer = true;
            result8a.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result8a.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossShieldTrigger1.results.Add(result8a);

            // The flagship holds position for the shield phase. bossResumeFiring1 sets it
            // aggressive again.
            TriggerResultSetUnitStance result10a = new TriggerResultSetUnitStance();

            result10a.updateSelectedIDs = true;
            result10a.triggerUpdateSelectedIDs.entireMap = true;
            result10a.triggerUpdateSelectedIDs.matchType = true;
            result10a.triggerUpdateSelectedIDs.matchPlayer = true;
            result10a.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result10a.triggerUpdateSelectedIDs.owners.Add("enemy1");
            result10a.stance = "holdPosition";
            bossShieldTrigger1.results.Add(result10a);

            // Sends the x = 200000 pair in with three steps per group. First, defensePlatform1
            // units listed under owner enemy3 within 100000 of the group's start are reassigned to
            // enemy2. Next, enemy2 platforms there are set aggressive. Last, they are moved to (0,
            // 0, 300000). The -z group repeats this with z negated.
            TriggerResultChangeOwner result11a = new TriggerResultChangeOwner();
            result11a.owner = "enemy2";
            result11a.updateSelectedIDs = true;
            result11a.triggerUpdateSelectedIDs.entireMap = false;
            result11a.triggerUpdateSelectedIDs.position = new Vector3(200000, 0, 1500000);
            result11a.triggerUpdateSelectedIDs.radius = 100000;
            result11a.triggerUpdateSelectedIDs.matchPlayer = true;
            result11a.triggerUpdateSelectedIDs.matchType = true;
            result11a.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result11a.triggerUpdateSelectedIDs.owners.Add("enemy3");
            bossShieldTrigger1.results.Add(result11a);

            // The stance and move steps match owner enemy2 with matchPlayer false, while the
            // ownership step sets matchPlayer true.
            result10a = new TriggerResultSetUnitStance();

            result10a.updateSelectedIDs = true;
            result10a.triggerUpdateSelectedIDs.entireMap = false;
            result10a.triggerUpdateSelectedIDs.position = new Vector3(200000, 0, 1500000);
            result10a.triggerUpdateSelectedIDs.radius = 100000;
            result10a.triggerUpdateSelectedIDs.matchType = true;
            result10a.triggerUpdateSelectedIDs.matchPlayer = false;
            result10a.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result10a.triggerUpdateSelectedIDs.owners.Add("enemy2");
            result10a.stance = "aggressive";
            bossShieldTrigger1.results.Add(result10a);

            // The destination z = 300000 is 1200000 nearer the flagship than the platforms' start
            // at z = 1500000.
            result8a = new TriggerResultOrderUnits();
            result8a.orderType = "move";
            result8a.destination = new Vector3(0, 0, 300000);
            result8a.updateSelectedIDs = true;
            result8a.clearMoveOrders = true;
            result8a.triggerUpdateSelectedIDs.entireMap = false;
            result8a.triggerUpdateSelectedIDs.position = new Vector3(200000, 0, 1500000);
            result8a.triggerUpdateSelectedIDs.radius = 100000;
            result8a.triggerUpdateSelectedIDs.matchType = true;
            result8a.triggerUpdateSelectedIDs.matchPlayer = false;
            result8a.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result8a.triggerUpdateSelectedIDs.owners.Add("enemy2");
            bossShieldTrigger1.results.Add(result8a);

            result11a = new TriggerResultChangeOwner();
            result11a.owner = "enemy2";
            result11a.updateSelectedIDs = true;
            result11a.triggerUpdateSelectedIDs.entireMap = false;
            result11a.triggerUpdateSelectedIDs.position = new Vector3(200000, 0, -1500000);
            result11a.triggerUpdateSelectedIDs.radius = 100000;
            result11a.triggerUpdateSelectedIDs.matchPlayer = true;
            result11a.triggerUpdateSelectedIDs.matchType = true;
            result11a.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result11a.triggerUpdateSelectedIDs.owners.Add("enemy3");
            bossShieldTrigger1.results.Add(result11a);

            result10a = new TriggerResultSetUnitStance();

            result10a.updateSelectedIDs = true;
            result10a.triggerUpdateSelectedIDs.entireMap = false;
            result10a.triggerUpdateSelectedIDs.position = new Vector3(200000, 0, -1500000);
            result10a.triggerUpdateSelectedIDs.radius = 100000;
            result10a.triggerUpdateSelectedIDs.matchType = true;
            result10a.triggerUpdateSelectedIDs.matchPlayer = false;
            result10a.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result10a.triggerUpdateSelectedIDs.owners.Add("enemy2");
            result10a.stance = "aggressive";
            bossShieldTrigger1.results.Add(result10a);

            result8a = new TriggerResultOrderUnits();
            result8a.orderType = "move";
            result8a.destination = new Vector3(0, 0, -300000);
            result8a.updateSelectedIDs = true;
            result8a.clearMoveOrders = true;
            result8a.triggerUpdateSelectedIDs.entireMap = false;
            result8a.triggerUpdateSelectedIDs.position = new Vector3(200000, 0, -1500000);
            result8a.triggerUpdateSelectedIDs.radius = 100000;
            result8a.triggerUpdateSelectedIDs.matchType = true;
            result8a.triggerUpdateSelectedIDs.matchPlayer = false;
            result8a.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result8a.triggerUpdateSelectedIDs.owners.Add("enemy2");
            bossShieldTrigger1.results.Add(result8a);

            // Switches the cluster missile loop off for the shield phase. bossResumeFiring1
            // switches it back on.
            TriggerResultStopContinuing result9a = new TriggerResultStopContinuing();
            result9a.triggerStrings.Add("bossContinuingFire1");
            result9a.newContinuingState = false;

            bossShieldTrigger1.results.Add(result9a);

            triggers.Add(bossShieldTrigger1);

            // bossShield1_2 ends the first shield phase. It repeats the .875 health check and adds
            // a 60 second system timer. Its results announce the port-side weapons and remove the
            // armorBuff. Its completion is the start condition of bossContinuingFirePortSide.
            Trigger bossShieldTrigger1_2 = new Trigger();
            bossShieldTrigger1_2.idString = "bossShield1_2";
            bossShieldTrigger1_2.triggerSets.Add(1);
            bossShieldTrigger1_2.triggerSets.Add(2);
            bossShieldTrigger1_2.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck condition4a1 = new TriggerConditionUnitHealthCheck();
            condition4a1.updateSelectedIDs = true;
            condition4a1.triggerUpdateSelectedIDs.entireMap = true;
            condition4a1.triggerUpdateSelectedIDs.matchType = true;
            condition4a1.triggerUpdateSelectedIDs.matchPlayer = true;
            condition4a1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition4a1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            condition4a1.healthPercent = .875f;

            bossShieldTrigger1_2.conditions.Add(condition4a1);

            TriggerConditionTimer condition4a2 = new TriggerConditionTimer();
            condition4a2.timeRemaining = 60;
            condition4a2.tiedToSystem = true;

            bossShieldTrigger1_2.conditions.Add(condition4a2);

            TriggerResultDisplayMessagePanel result4a1 = new TriggerResultDisplayMessagePanel();
            result4a1.Init(inGame);
            result4a1.titleString = "Flagship Boss";
            result4a1.messageString = "";
            result4a1.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            result4a1.buttonString = "Close";
            result4a1.scale = 1f;
            result4a1.typeText = false;
            result4a1.typingSpeed = 90f;
            result4a1.timeRemaining = 5;
            result4a1.fontSize = .9f;
            result4a1.fontType = 2;
            result4a1.infiniteTime = false;
            result4a1.heightScale = .575f;
            result4a1.widthScale = .5f;
            result4a1.textColor = new Color(241, 227, 159);
            result4a1.bottomMargin = 0f;
            result4a1.bottomMargin2 = .025f;
            result4a1.topMargin = .085f;
            result4a1.topMargin2 = 0;
            result4a1.textUsesBorders = false;

            bossShieldTrigger1_2.results.Add(result4a1);

            result4a1 = new TriggerResultDisplayMessagePanel();
            result4a1.Init(inGame);
            result4a1.titleString = "";
            result4a1.messageString = "Activating Port side Weapons!";
            result4a1.buttonString = "Close";
            result4a1.scale = 1f;
            result4a1.typeText = false;
            result4a1.typingSpeed = 90f;
            result4a1.timeRemaining = 5;
            result4a1.fontSize = 1f;
            result4a1.fontType = 2;
            result4a1.infiniteTime = false;
            result4a1.heightScale = .2f;
            result4a1.widthScale = .75f;
            result4a1.textColor = new Color(241, 227, 159);
            result4a1.bottomMargin = 0f;
            result4a1.topMargin = 0f;
            result4a1.backgroundOffset = new Vector2(.1375f, .1875f);
            result4a1.textUsesBorders = false;
            result4a1.textScrollArrowScale = 0;
            
            bossShieldTrigger1_2.results.Add(result4a1);

            // Removes the strength 0 armorBuff that bossShield1 set, selecting all enemy1 units
            // the same way.
            TriggerResultBuffUnits result5a2 = new TriggerResultBuffUnits();

            result5a2.updateSelectedIDs = true;
            result5a2.triggerUpdateSelectedIDs.entireMap = true;
            result5a2.triggerUpdateSelectedIDs.matchType = false;
            result5a2.triggerUpdateSelectedIDs.matchPlayer = true;
            result5a2.triggerUpdateSelectedIDs.owners.Add("enemy1");

            result5a2.buffType = "armorBuff";
            result5a2.buffStrength = 0;
            result5a2.buffInfiniteTime = false;
            result5a2.removeBuff = true;

            bossShieldTrigger1_2.results.Add(result5a2);
            
            triggers.Add(bossShieldTrigger1_2);

            // bossContinuingFirePortSide repeats on the same 15 second timer and 500000 player
            // proximity as the missile loop, but fires every FLaserGrid1.
            Trigger bossContinuingFireTrigger1a = new Trigger();
            bossContinuingFireTrigger1a.idString = "bossContinuingFirePortSide";
            bossContinuingFireTrigger1a.triggerSets.Add(1);
            bossContinuingFireTrigger1a.triggerSets.Add(2);
            bossContinuingFireTrigger1a.triggerSets.Add(3);
            bossContinuingFireTrigger1a.isContinuing = true;

            // Needs bossShield1_2 complete, so the port-side loop can begin only after the first
            // shield phase has ended.
            TriggerConditionTriggersCompleted condition1aa = new TriggerConditionTriggersCompleted();
            condition1aa.triggerStrings.Add("bossShield1_2");
            bossContinuingFireTrigger1a.conditions.Add(condition1aa);

            TriggerConditionTimer condition2aa = new TriggerConditionTimer();
            condition2aa.timeRemaining = 15;
            condition2aa.tiedToSystem = true;
            
            bossContinuingFireTrigger1a.conditions.Add(condition2aa);
            
            TriggerConditionUnitsNearUnits condition1aa2 = new TriggerConditionUnitsNearUnits();
            condition1aa2.waitForOtherConditions = false;
            condition1aa2.radius = 500000;
            condition1aa2.matchOwner = true;
            condition1aa2.unitsOwner = "player";
            condition1aa2.useUnitNearbyObjects = false;
            condition1aa2.updateSelectedIDs = true;

            condition1aa2.triggerUpdateSelectedIDs.entireMap = true;
            condition1aa2.triggerUpdateSelectedIDs.matchType = true;
            condition1aa2.triggerUpdateSelectedIDs.matchPlayer = true;
            condition1aa2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition1aa2.triggerUpdateSelectedIDs.owners.Add("enemy1");

            bossContinuingFireTrigger1a.conditions.Add(condition1aa2);

            TriggerResultUseFAbility result1aa = new TriggerResultUseFAbility();
            result1aa.updateSelectedIDs = true;
            result1aa.triggerUpdateSelectedIDs.entireMap = true;
            result1aa.triggerUpdateSelectedIDs.matchType = true;
            result1aa.triggerUpdateSelectedIDs.matchPlayer = true;
            result1aa.triggerUpdateSelectedIDs.unitTypes.Add("FLaserGrid1");
            result1aa.triggerUpdateSelectedIDs.owners.Add("enemy1");
            result1aa.triggerUpdateSelectedIDs.limitedNumber = false;
            // displayAreaCircle is false here, while both cluster missile results set it true. The
            // circle settings below are still filled in.
            result1aa.displayAreaCircle = false;
            result1aa.areaCircleRadius = 100000;
            result1aa.areaCircleTimer = 15;
            result1aa.growthTime = 2;
            result1aa.fadeOutTime = 3;
            result1aa.markerColor = new Vector3(1, 0, 0);
            result1aa.targetNearestSignificantGroup = true;
            result1aa.targetGroupThreshold = 1000;
            result1aa.randomPositionRange = 200000;
            result1aa.targetPlayers.Add("player");

            bossContinuingFireTrigger1a.results.Add(result1aa);

            triggers.Add(bossContinuingFireTrigger1a);

            // bossResumeFiring1 is keyed to healthPercent .75. Its only condition is this health
            // check, so it does not wait for bossShield1_2 or for the port-side loop to have
            // started.
            Trigger bossResumeFiringTrigger1 = new Trigger();
            bossResumeFiringTrigger1.idString = "bossResumeFiring1";
            bossResumeFiringTrigger1.triggerSets.Add(1);
            bossResumeFiringTrigger1.triggerSets.Add(2);
            bossResumeFiringTrigger1.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck condition6a = new TriggerConditionUnitHealthCheck();
            condition6a.updateSelectedIDs = true;
            condition6a.triggerUpdateSelectedIDs.entireMap = true;
            condition6a.triggerUpdateSelectedIDs.matchType = true;
            condition6a.triggerUpdateSelectedIDs.matchPlayer = true;
            condition6a.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition6a.triggerUpdateSelectedIDs.owners.Add("enemy1");
            condition6a.healthPercent = .75f;

            bossResumeFiringTrigger1.conditions.Add(condition6a);

            TriggerResultDisplayMessagePanel result7a = new TriggerResultDisplayMessagePanel();
            result7a.Init(inGame);
            result7a.titleString = "Flagship Boss";
            result7a.messageString = "";
            result7a.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            result7a.buttonString = "Close";
            result7a.scale = 1f;
            result7a.typeText = false;
            result7a.typingSpeed = 90f;
            result7a.timeRemaining = 5;
            result7a.fontSize = .9f;
            result7a.fontType = 2;
            result7a.infiniteTime = false;
            result7a.heightScale = .575f;
            result7a.widthScale = .5f;
            result7a.textColor = new Color(241, 227, 159);
            result7a.bottomMargin = 0f;
            result7a.bottomMargin2 = .025f;
            result7a.topMargin = .085f;
            result7a.topMargin2 = 0;
            result7a.textUsesBorders = false;
            bossResumeFiringTrigger1.results.Add(result7a);
           
            result7a = new TriggerResultDisplayMessagePanel();
            result7a.Init(inGame);
            result7a.titleString = "";
            result7a.messageString = "Activate Cluster Missiles!";
            result7a.buttonString = "Close";
            result7a.scale = 1f;
            result7a.typeText = false;
            result7a.typingSpeed = 90f;
            result7a.timeRemaining = 5;
            result7a.fontSize = 1f;
            result7a.fontType = 2;
            result7a.infiniteTime = false;
            result7a.heightScale = .2f;
            result7a.widthScale = .75f;
            result7a.textColor = new Color(241, 227, 159);
            result7a.bottomMargin = 0f;
            result7a.topMargin = 0f;
            result7a.backgroundOffset = new Vector2(.1375f, .1875f);
            result7a.textUsesBorders = false;
            result7a.textScrollArrowScale = 0;

            bossResumeFiringTrigger1.results.Add(result7a);

            // The flagship returns to aggressive after holding position during the shield.
            TriggerResultSetUnitStance result10a1 = new TriggerResultSetUnitStance();

            result10a1.updateSelectedIDs = true;
            result10a1.triggerUpdateSelectedIDs.entireMap = true;
            result10a1.triggerUpdateSelectedIDs.matchType = true;
            result10a1.triggerUpdateSelectedIDs.matchPlayer = true;
            result10a1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result10a1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            result10a1.stance = "aggressive";
            bossResumeFiringTrigger1.results.Add(result10a1);

            // Two separate StopContinuing results. The first switches the port-side loop off, and
            // the second switches bossContinuingFire1 back on.
            TriggerResultStopContinuing result9a1 = new TriggerResultStopContinuing();
            result9a1.triggerStrings.Add("bossContinuingFirePortSide");
            result9a1.newContinuingState = false;

            bossResumeFiringTrigger1.results.Add(result9a1);

            result9a1 = new TriggerResultStopContinuing();
            result9a1.triggerStrings.Add("bossContinuingFire1");
            result9a1.newContinuingState = true;

            bossResumeFiringTrigger1.results.Add(result9a1);

            triggers.Add(bossResumeFiringTrigger1);

            // bossShield2 at .625 repeats bossShield1's results but sends the x = 0 pair. That
            // pair has 2 platforms each on normal and hard.
            Trigger bossShieldTrigger2 = new Trigger();
            bossShieldTrigger2.idString = "bossShield2";
            bossShieldTrigger2.triggerSets.Add(1);
            bossShieldTrigger2.triggerSets.Add(2);
            bossShieldTrigger2.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck condition4b = new TriggerConditionUnitHealthCheck();
            condition4b.updateSelectedIDs = true;
            condition4b.triggerUpdateSelectedIDs.entireMap = true;
            condition4b.triggerUpdateSelectedIDs.matchType = true;
            condition4b.triggerUpdateSelectedIDs.matchPlayer = true;
            condition4b.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition4b.triggerUpdateSelectedIDs.owners.Add("enemy1");
            condition4b.healthPercent = .625f;

            bossShieldTrigger2.conditions.Add(condition4b);

            TriggerResultDisplayMessagePanel result4b = new TriggerResultDisplayMessagePanel();
            result4b.Init(inGame);
            result4b.titleString = "Flagship Boss";
            result4b.messageString = "";
            result4b.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            result4b.buttonString = "Close";
            result4b.scale = 1f;
            result4b.typeText = false;
            result4b.typingSpeed = 90f;
            result4b.timeRemaining = 5;
            result4b.fontSize = .9f;
            result4b.fontType = 2;
            result4b.infiniteTime = false;
            result4b.heightScale = .575f;
            result4b.widthScale = .5f;
            result4b.textColor = new Color(241, 227, 159);
            result4b.bottomMargin = 0f;
            result4b.bottomMargin2 = .025f;
            result4b.topMargin = .085f;
            result4b.topMargin2 = 0;
            result4b.textUsesBorders = false;

            bossShieldTrigger2.results.Add(result4b);

            result4b = new TriggerResultDisplayMessagePanel();
            result4b.Init(inGame);
            result4b.titleString = "";
            result4b.messageString = "Activating Shields.\nSending Defense Platforms.";
            result4b.buttonString = "Close";
            result4b.scale = 1f;
            result4b.typeText = false;
            result4b.typingSpeed = 90f;
            result4b.timeRemaining = 5;
            result4b.fontSize = 1f;
            result4b.fontType = 2;
            result4b.infiniteTime = false;
            result4b.heightScale = .2f;
            result4b.widthScale = .75f;
            result4b.textColor = new Color(241, 227, 159);
            result4b.bottomMargin = 0f;
            result4b.topMargin = 0f;
            result4b.backgroundOffset = new Vector2(.1375f, .1875f);
            result4b.textUsesBorders = false;
            result4b.textScrollArrowScale = 0;

            bossShieldTrigger2.results.Add(result4b);

            TriggerResultBuffUnits result5b = new TriggerResultBuffUnits();

            result5b.updateSelectedIDs = true;
            result5b.triggerUpdateSelectedIDs.entireMap = true;
            result5b.triggerUpdateSelectedIDs.matchType = false;
            result5b.triggerUpdateSelectedIDs.matchPlayer = true;
            result5b.triggerUpdateSelectedIDs.owners.Add("enemy1");

            result5b.buffType = "armorBuff";
            result5b.buffStrength = 0;
            result5b.buffInfiniteTime = false;
            result5b.buffMaxTime = 60;

            bossShieldTrigger2.results.Add(result5b);

            TriggerResultHighlightUnits result6b = new TriggerResultHighlightUnits();

            result6b.updateSelectedIDs = true;
            result6b.triggerUpdateSelectedIDs.entireMap = true;
            result6b.triggerUpdateSelectedIDs.matchPlayer = true;
            result6b.triggerUpdateSelectedIDs.owners.Add("enemy1");
            result6b.triggerUpdateSelectedIDs.excludeNonBuildings = true;

            result6b.maxHighlightAlpha = 0.75f;
            result6b.flashPeriod = 0;
            result6b.flashMin = 0;
            result6b.highlightColor = new Vector3(1f, 1f, 1f);
            result6b.highlightGlass = true;
            result6b.limitedTime = true;
            result6b.timeLimit = 60;

            bossShieldTrigger2.results.Add(result6b);

            TriggerResultDisplayWaveInfo result7bb = new TriggerResultDisplayWaveInfo();
            result7bb.Init(inGame);
            result7bb.titleString = "Boss Invulnerability";
            result7bb.messageString = "";
            result7bb.buttonString = "Close";
            result7bb.scale = 1.15f;
            result7bb.typeText = false;
            result7bb.typingSpeed = 90f;
            result7bb.timeRemaining = 60;
            result7bb.fontSize = 1.25f;
            result7bb.fontType = 2;
            result7bb.infiniteTime = false;
            result7bb.heightScale = .2f;
            result7bb.showTimer = true;
            result7bb.textColor = new Color(255, 255, 255);
            result7bb.screenPosition = new Vector2(.8f, 0);
            result7bb.messageDimensions = new Vector2(.2f, .675f);

            bossShieldTrigger2.results.Add(result7bb);

            TriggerResultOrderUnits result8b = new TriggerResultOrderUnits();
            result8b.orderType = "move";
            result8b.destination = new Vector3(0, 0, 0);
            result8b.updateSelectedIDs = true;
            result8b.clearMoveOrders = true;
            result8b.triggerUpdateSelectedIDs.entireMap = true;
            result8b.triggerUpdateSelectedIDs.matchType = true;
            result8b.triggerUpdateSelectedIDs.matchPlayer = true;
            result8b.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result8b.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossShieldTrigger2.results.Add(result8b);

            result8b = new TriggerResultOrderUnits();
            result8b.orderType = "rotate";
            result8b.destination = new Vector3(0, 0, 0);
            result8b.updateSelectedIDs = true;
            result8b.rotationTarget = new Vector3(500000, 0, 0);
            result8b.clearMoveOrders = false;
            result8b.triggerUpdateSelectedIDs.entireMap = true;
            result8b.triggerUpdateSelectedIDs.matchType = true;
            result8b.triggerUpdateSelectedIDs.matchPlayer = true;
            result8b.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result8b.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossShieldTrigger2.results.Add(result8b);

            TriggerResultSetUnitStance result10b = new TriggerResultSetUnitStance();

            result10b.updateSelectedIDs = true;
            result10b.triggerUpdateSelectedIDs.entireMap = true;
            result10b.triggerUpdateSelectedIDs.matchType = true;
            result10b.triggerUpdateSelectedIDs.matchPlayer = true;
            result10b.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result10b.triggerUpdateSelectedIDs.owners.Add("enemy1");
            result10b.stance = "holdPosition";
            bossShieldTrigger2.results.Add(result10b);

            // introMessage put this +z group on holdPosition. This phase sets it aggressive and
            // moves it to (0, 0, 300000).
            TriggerResultChangeOwner result11b = new TriggerResultChangeOwner();
            result11b.owner = "enemy2";
            result11b.updateSelectedIDs = true;
            result11b.triggerUpdateSelectedIDs.entireMap = false;
            result11b.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 1500000);
            result11b.triggerUpdateSelectedIDs.radius = 100000;
            result11b.triggerUpdateSelectedIDs.matchPlayer = true;
            result11b.triggerUpdateSelectedIDs.matchType = true;
            result11b.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result11b.triggerUpdateSelectedIDs.owners.Add("enemy3");
            bossShieldTrigger2.results.Add(result11b);

            result10b = new TriggerResultSetUnitStance();

            result10b.updateSelectedIDs = true;
            result10b.triggerUpdateSelectedIDs.entireMap = false;
            result10b.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 1500000);
            result10b.triggerUpdateSelectedIDs.radius = 100000;
            result10b.triggerUpdateSelectedIDs.matchType = true;
            result10b.triggerUpdateSelectedIDs.matchPlayer = false;
            result10b.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result10b.triggerUpdateSelectedIDs.owners.Add("enemy2");
            result10b.stance = "aggressive";
            bossShieldTrigger2.results.Add(result10b);

            result8b = new TriggerResultOrderUnits();
            result8b.orderType = "move";
            result8b.destination = new Vector3(0, 0, 300000);
            result8b.updateSelectedIDs = true;
            result8b.clearMoveOrders = true;
            result8b.triggerUpdateSelectedIDs.entireMap = false;
            result8b.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 1500000);
            result8b.triggerUpdateSelectedIDs.radius = 100000;
            result8b.triggerUpdateSelectedIDs.matchType = true;
            result8b.triggerUpdateSelectedIDs.matchPlayer = false;
            result8b.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result8b.triggerUpdateSelectedIDs.owners.Add("enemy2");
            bossShieldTrigger2.results.Add(result8b);

            result11b = new TriggerResultChangeOwner();
            result11b.owner = "enemy2";
            result11b.updateSelectedIDs = true;
            result11b.triggerUpdateSelectedIDs.entireMap = false;
            result11b.triggerUpdateSelectedIDs.position = new Vector3(0, 0, -1500000);
            result11b.triggerUpdateSelectedIDs.radius = 100000;
            result11b.triggerUpdateSelectedIDs.matchPlayer = true;
            result11b.triggerUpdateSelectedIDs.matchType = true;
            result11b.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result11b.triggerUpdateSelectedIDs.owners.Add("enemy3");
            bossShieldTrigger2.results.Add(result11b);

            result10b = new TriggerResultSetUnitStance();

            result10b.updateSelectedIDs = true;
            result10b.triggerUpdateSelectedIDs.entireMap = false;
            result10b.triggerUpdateSelectedIDs.position = new Vector3(0, 0, -1500000);
            result10b.triggerUpdateSelectedIDs.radius = 100000;
            result10b.triggerUpdateSelectedIDs.matchType = true;
            result10b.triggerUpdateSelectedIDs.matchPlayer = false;
            result10b.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result10b.triggerUpdateSelectedIDs.owners.Add("enemy2");
            result10b.stance = "aggressive";
            bossShieldTrigger2.results.Add(result10b);

            result8b = new TriggerResultOrderUnits();
            result8b.orderType = "move";
            result8b.destination = new Vector3(0, 0, -300000);
            result8b.updateSelectedIDs = true;
            result8b.clearMoveOrders = true;
            result8b.triggerUpdateSelectedIDs.entireMap = false;
            result8b.triggerUpdateSelectedIDs.position = new Vector3(0, 0, -1500000);
            result8b.triggerUpdateSelectedIDs.radius = 100000;
            result8b.triggerUpdateSelectedIDs.matchType = true;
            result8b.triggerUpdateSelectedIDs.matchPlayer = false;
            result8b.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result8b.triggerUpdateSelectedIDs.owners.Add("enemy2");
            bossShieldTrigger2.results.Add(result8b);

            TriggerResultStopContinuing result9b = new TriggerResultStopContinuing();
            result9b.triggerStrings.Add("bossContinuingFire1");
            result9b.newContinuingState = false;

            bossShieldTrigger2.results.Add(result9b);

            triggers.Add(bossShieldTrigger2);

            // bossShield2_2 mirrors bossShield1_2 at .625: a 60 second timer, the Front Weapons
            // message, and armorBuff removal.
            Trigger bossShieldTrigger2_2 = new Trigger();
            bossShieldTrigger2_2.idString = "bossShield2_2";
            bossShieldTrigger2_2.triggerSets.Add(1);
            bossShieldTrigger2_2.triggerSets.Add(2);
            bossShieldTrigger2_2.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck condition4b1 = new TriggerConditionUnitHealthCheck();
            condition4b1.updateSelectedIDs = true;
            condition4b1.triggerUpdateSelectedIDs.entireMap = true;
            condition4b1.triggerUpdateSelectedIDs.matchType = true;
            condition4b1.triggerUpdateSelectedIDs.matchPlayer = true;
            condition4b1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition4b1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            condition4b1.healthPercent = .625f;

            bossShieldTrigger2_2.conditions.Add(condition4b1);

            TriggerConditionTimer condition4b2 = new TriggerConditionTimer();
            condition4b2.timeRemaining = 60;
            condition4b2.tiedToSystem = true;

            bossShieldTrigger2_2.conditions.Add(condition4b2);

            TriggerResultDisplayMessagePanel result4b1 = new TriggerResultDisplayMessagePanel();
            result4b1.Init(inGame);
            result4b1.titleString = "Flagship Boss";
            result4b1.messageString = "";
            result4b1.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            result4b1.buttonString = "Close";
            result4b1.scale = 1f;
            result4b1.typeText = false;
            result4b1.typingSpeed = 90f;
            result4b1.timeRemaining = 5;
            result4b1.fontSize = .9f;
            result4b1.fontType = 2;
            result4b1.infiniteTime = false;
            result4b1.heightScale = .575f;
            result4b1.widthScale = .5f;
            result4b1.textColor = new Color(241, 227, 159);
            result4b1.bottomMargin = 0f;
            result4b1.bottomMargin2 = .025f;
            result4b1.topMargin = .085f;
            result4b1.topMargin2 = 0;
            result4b1.textUsesBorders = false;

            bossShieldTrigger2_2.results.Add(result4b1);

            result4b1 = new TriggerResultDisplayMessagePanel();
            result4b1.Init(inGame);
            result4b1.titleString = "";
            result4b1.messageString = "Activating Front Weapons!";
            result4b1.buttonString = "Close";
            result4b1.scale = 1f;
            result4b1.typeText = false;
            result4b1.typingSpeed = 90f;
            result4b1.timeRemaining = 5;
            result4b1.fontSize = 1f;
            result4b1.fontType = 2;
            result4b1.infiniteTime = false;
            result4b1.heightScale = .2f;
            result4b1.widthScale = .75f;
            result4b1.textColor = new Color(241, 227, 159);
            result4b1.bottomMargin = 0f;
            result4b1.topMargin = 0f;
            result4b1.backgroundOffset = new Vector2(.1375f, .1875f);
            result4b1.textUsesBorders = false;
            result4b1.textScrollArrowScale = 0;

            bossShieldTrigger2_2.results.Add(result4b1);

            TriggerResultBuffUnits result5b2 = new TriggerResultBuffUnits();

            result5b2.updateSelectedIDs = true;
            result5b2.triggerUpdateSelectedIDs.entireMap = true;
            result5b2.triggerUpdateSelectedIDs.matchType = false;
            result5b2.triggerUpdateSelectedIDs.matchPlayer = true;
            result5b2.triggerUpdateSelectedIDs.owners.Add("enemy1");

            result5b2.buffType = "armorBuff";
            result5b2.buffStrength = 0;
            result5b2.buffInfiniteTime = false;
            result5b2.removeBuff = true;

            bossShieldTrigger2_2.results.Add(result5b2);
            
            triggers.Add(bossShieldTrigger2_2);

            // The front-weapons loop fires every FArtillery1 once bossShield2_2 completes, with
            // the same timer and proximity as the other loops.
            Trigger bossContinuingFireTrigger2 = new Trigger();
            bossContinuingFireTrigger2.idString = "bossContinuingFireFrontSide";
            bossContinuingFireTrigger2.triggerSets.Add(1);
            bossContinuingFireTrigger2.triggerSets.Add(2);
            bossContinuingFireTrigger2.triggerSets.Add(3);
            bossContinuingFireTrigger2.isContinuing = true;

            TriggerConditionTriggersCompleted condition1b = new TriggerConditionTriggersCompleted();
            condition1b.triggerStrings.Add("bossShield2_2");
            bossContinuingFireTrigger2.conditions.Add(condition1b);

            TriggerConditionTimer condition2b = new TriggerConditionTimer();
            condition2b.timeRemaining = 15;
            condition2b.tiedToSystem = true;

            bossContinuingFireTrigger2.conditions.Add(condition2b);
            
            TriggerConditionUnitsNearUnits condition1a2 = new TriggerConditionUnitsNearUnits();
            condition1a2.waitForOtherConditions = false;
            condition1a2.radius = 500000;
            condition1a2.matchOwner = true;
            condition1a2.unitsOwner = "player";
            condition1a2.useUnitNearbyObjects = false;
            condition1a2.updateSelectedIDs = true;

            condition1a2.triggerUpdateSelectedIDs.entireMap = true;
            condition1a2.triggerUpdateSelectedIDs.matchType = true;
            condition1a2.triggerUpdateSelectedIDs.matchPlayer = true;
            condition1a2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition1a2.triggerUpdateSelectedIDs.owners.Add("enemy1");

            bossContinuingFireTrigger2.conditions.Add(condition1a2);

            TriggerResultUseFAbility result1b = new TriggerResultUseFAbility();
            result1b.updateSelectedIDs = true;
            result1b.triggerUpdateSelectedIDs.entireMap = true;
            result1b.triggerUpdateSelectedIDs.matchType = true;
            result1b.triggerUpdateSelectedIDs.matchPlayer = true;
            result1b.triggerUpdateSelectedIDs.unitTypes.Add("FArtillery1");
            result1b.triggerUpdateSelectedIDs.owners.Add("enemy1");
            result1b.triggerUpdateSelectedIDs.limitedNumber = false;
            result1b.displayAreaCircle = false;
            result1b.areaCircleRadius = 100000;
            result1b.areaCircleTimer = 15;
            result1b.growthTime = 2;
            result1b.fadeOutTime = 3;
            result1b.markerColor = new Vector3(1, 0, 0);
            result1b.targetNearestSignificantGroup = true;
            result1b.targetGroupThreshold = 1000;
            result1b.randomPositionRange = 200000;
            result1b.targetPlayers.Add("player");

            bossContinuingFireTrigger2.results.Add(result1b);

            triggers.Add(bossContinuingFireTrigger2);

            // bossResumeFiring2 at .5 stops the front loop and restarts bossContinuingFire1. Like
            // the first resume, its only condition is the health check.
            Trigger bossResumeFiringTrigger2 = new Trigger();
            bossResumeFiringTrigger2.idString = "bossResumeFiring2";
            bossResumeFiringTrigger2.triggerSets.Add(1);
            bossResumeFiringTrigger2.triggerSets.Add(2);
            bossResumeFiringTrigger2.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck condition6b = new TriggerConditionUnitHealthCheck();
            condition6b.updateSelectedIDs = true;
            condition6b.triggerUpdateSelectedIDs.entireMap = true;
            condition6b.triggerUpdateSelectedIDs.matchType = true;
            condition6b.triggerUpdateSelectedIDs.matchPlayer = true;
            condition6b.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition6b.triggerUpdateSelectedIDs.owners.Add("enemy1");
            condition6b.healthPercent = .5f;

            bossResumeFiringTrigger2.conditions.Add(condition6b);

            TriggerResultDisplayMessagePanel result7b = new TriggerResultDisplayMessagePanel();
            result7b.Init(inGame);
            result7b.titleString = "Flagship Boss";
            result7b.messageString = "";
            result7b.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            result7b.buttonString = "Close";
            result7b.scale = 1f;
            result7b.typeText = false;
            result7b.typingSpeed = 90f;
            result7b.timeRemaining = 5;
            result7b.fontSize = .9f;
            result7b.fontType = 2;
            result7b.infiniteTime = false;
            result7b.heightScale = .575f;
            result7b.widthScale = .5f;
            result7b.textColor = new Color(241, 227, 159);
            result7b.bottomMargin = 0f;
            result7b.bottomMargin2 = .025f;
            result7b.topMargin = .085f;
            result7b.topMargin2 = 0;
            result7b.textUsesBorders = false;

            bossResumeFiringTrigger2.results.Add(result7b);

            result7b = new TriggerResultDisplayMessagePanel();
            result7b.Init(inGame);
            result7b.titleString = "";
            result7b.messageString = "Activate Cluster Missiles!";
            result7b.buttonString = "Close";
            result7b.scale = 1f;
            result7b.typeText = false;
            result7b.typingSpeed = 90f;
            result7b.timeRemaining = 5;
            result7b.fontSize = 1f;
            result7b.fontType = 2;
            result7b.infiniteTime = false;
            result7b.heightScale = .2f;
            result7b.widthScale = .75f;
            result7b.textColor = new Color(241, 227, 159);
            result7b.bottomMargin = 0f;
            result7b.topMargin = 0f;
            result7b.backgroundOffset = new Vector2(.1375f, .1875f);
            result7b.textUsesBorders = false;
            result7b.textScrollArrowScale = 0;

            bossResumeFiringTrigger2.results.Add(result7b);

            TriggerResultSetUnitStance result10b1 = new TriggerResultSetUnitStance();

            result10b1.updateSelectedIDs = true;
            result10b1.triggerUpdateSelectedIDs.entireMap = true;
            result10b1.triggerUpdateSelectedIDs.matchType = true;
            result10b1.triggerUpdateSelectedIDs.matchPlayer = true;
            result10b1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result10b1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            result10b1.stance = "aggressive";
            bossResumeFiringTrigger2.results.Add(result10b1);

            TriggerResultStopContinuing result9b1 = new TriggerResultStopContinuing();
            result9b1.triggerStrings.Add("bossContinuingFireFrontSide");
            result9b1.newContinuingState = false;

            bossResumeFiringTrigger2.results.Add(result9b1);

            result9b1 = new TriggerResultStopContinuing();
            result9b1.triggerStrings.Add("bossContinuingFire1");
            result9b1.newContinuingState = true;

            bossResumeFiringTrigger2.results.Add(result9b1);

            triggers.Add(bossResumeFiringTrigger2);

            // bossShield3 at .375 sends the x = -200000 pair, which has 2 platforms each on every
            // difficulty.
            Trigger bossShieldTrigger3 = new Trigger();
            bossShieldTrigger3.idString = "bossShield3";
            bossShieldTrigger3.triggerSets.Add(1);
            bossShieldTrigger3.triggerSets.Add(2);
            bossShieldTrigger3.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck condition4c = new TriggerConditionUnitHealthCheck();
            condition4c.updateSelectedIDs = true;
            condition4c.triggerUpdateSelectedIDs.entireMap = true;
            condition4c.triggerUpdateSelectedIDs.matchType = true;
            condition4c.triggerUpdateSelectedIDs.matchPlayer = true;
            condition4c.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition4c.triggerUpdateSelectedIDs.owners.Add("enemy1");
            condition4c.healthPercent = .375f;

            bossShieldTrigger3.conditions.Add(condition4c);

            TriggerResultDisplayMessagePanel result4c = new TriggerResultDisplayMessagePanel();
            result4c.Init(inGame);
            result4c.titleString = "Flagship Boss";
            result4c.messageString = "";
            result4c.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            result4c.buttonString = "Close";
            result4c.scale = 1f;
            result4c.typeText = false;
            result4c.typingSpeed = 90f;
            result4c.timeRemaining = 5;
            result4c.fontSize = .9f;
            result4c.fontType = 2;
            result4c.infiniteTime = false;
            result4c.heightScale = .575f;
            result4c.widthScale = .5f;
            result4c.textColor = new Color(241, 227, 159);
            result4c.bottomMargin = 0f;
            result4c.bottomMargin2 = .025f;
            result4c.topMargin = .085f;
            result4c.topMargin2 = 0;
            result4c.textUsesBorders = false;

            bossShieldTrigger3.results.Add(result4c);

            result4c = new TriggerResultDisplayMessagePanel();
            result4c.Init(inGame);
            result4c.titleString = "";
            result4c.messageString = "Activating Shields.\nSending Defense Platforms.";
            result4c.buttonString = "Close";
            result4c.scale = 1f;
            result4c.typeText = false;
            result4c.typingSpeed = 90f;
            result4c.timeRemaining = 5;
            result4c.fontSize = 1f;
            result4c.fontType = 2;
            result4c.infiniteTime = false;
            result4c.heightScale = .2f;
            result4c.widthScale = .75f;
            result4c.textColor = new Color(241, 227, 159);
            result4c.bottomMargin = 0f;
            result4c.topMargin = 0f;
            result4c.backgroundOffset = new Vector2(.1375f, .1875f);
            result4c.textUsesBorders = false;
            result4c.textScrollArrowScale = 0;

            bossShieldTrigger3.results.Add(result4c);

            TriggerResultBuffUnits result5c = new TriggerResultBuffUnits();

            result5c.updateSelectedIDs = true;
            result5c.triggerUpdateSelectedIDs.entireMap = true;
            result5c.triggerUpdateSelectedIDs.matchType = false;
            result5c.triggerUpdateSelectedIDs.matchPlayer = true;
            result5c.triggerUpdateSelectedIDs.owners.Add("enemy1");

            result5c.buffType = "armorBuff";
            result5c.buffStrength = 0;
            result5c.buffInfiniteTime = false;
            result5c.buffMaxTime = 60;

            bossShieldTrigger3.results.Add(result5c);

            TriggerResultHighlightUnits result6c = new TriggerResultHighlightUnits();

            result6c.updateSelectedIDs = true;
            result6c.triggerUpdateSelectedIDs.entireMap = true;
            result6c.triggerUpdateSelectedIDs.matchPlayer = true;
            result6c.triggerUpdateSelectedIDs.owners.Add("enemy1");
            result6c.triggerUpdateSelectedIDs.excludeNonBuildings = true;

            result6c.maxHighlightAlpha = 0.75f;
            result6c.flashPeriod = 0;
            result6c.flashMin = 0;
            result6c.highlightColor = new Vector3(1f, 1f, 1f);
            result6c.highlightGlass = true;
            result6c.limitedTime = true;
            result6c.timeLimit = 60;

            bossShieldTrigger3.results.Add(result6c);

            TriggerResultDisplayWaveInfo result7cc = new TriggerResultDisplayWaveInfo();
            result7cc.Init(inGame);
            result7cc.titleString = "Boss Invulnerability";
            result7cc.messageString = "";
            result7cc.buttonString = "Close";
            result7cc.scale = 1.15f;
            result7cc.typeText = false;
            result7cc.typingSpeed = 90f;
            result7cc.timeRemaining = 60;
            result7cc.fontSize = 1.25f;
            result7cc.fontType = 2;
            result7cc.infiniteTime = false;
            result7cc.heightScale = .2f;
            result7cc.showTimer = true;
            result7cc.textColor = new Color(255, 255, 255);
            result7cc.screenPosition = new Vector2(.8f, 0);
            result7cc.messageDimensions = new Vector2(.2f, .675f);

            bossShieldTrigger3.results.Add(result7cc);

            TriggerResultOrderUnits result8c = new TriggerResultOrderUnits();
            result8c.orderType = "move";
            result8c.destination = new Vector3(0, 0, 0);
            result8c.updateSelectedIDs = true;
            result8c.clearMoveOrders = true;
            result8c.triggerUpdateSelectedIDs.entireMap = true;
            result8c.triggerUpdateSelectedIDs.matchType = true;
            result8c.triggerUpdateSelectedIDs.matchPlayer = true;
            result8c.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result8c.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossShieldTrigger3.results.Add(result8c);

            result8c = new TriggerResultOrderUnits();
            result8c.orderType = "rotate";
            result8c.destination = new Vector3(0, 0, 0);
            result8c.updateSelectedIDs = true;
            result8c.rotationTarget = new Vector3(500000, 0, 0);
            result8c.clearMoveOrders = false;
            result8c.triggerUpdateSelectedIDs.entireMap = true;
            result8c.triggerUpdateSelectedIDs.matchType = true;
            result8c.triggerUpdateSelectedIDs.matchPlayer = true;
            result8c.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result8c.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossShieldTrigger3.results.Add(result8c);

            TriggerResultSetUnitStance result10c = new TriggerResultSetUnitStance();

            result10c.updateSelectedIDs = true;
            result10c.triggerUpdateSelectedIDs.entireMap = true;
            result10c.triggerUpdateSelectedIDs.matchType = true;
            result10c.triggerUpdateSelectedIDs.matchPlayer = true;
            result10c.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result10c.triggerUpdateSelectedIDs.owners.Add("enemy1");
            result10c.stance = "holdPosition";
            bossShieldTrigger3.results.Add(result10c);

            TriggerResultChangeOwner result11c = new TriggerResultChangeOwner();
            result11c.owner = "enemy2";
            result11c.updateSelectedIDs = true;
            result11c.triggerUpdateSelectedIDs.entireMap = false;
            result11c.triggerUpdateSelectedIDs.position = new Vector3(-200000, 0, 1500000);
            result11c.triggerUpdateSelectedIDs.radius = 100000;
            result11c.triggerUpdateSelectedIDs.matchPlayer = true;
            result11c.triggerUpdateSelectedIDs.matchType = true;
            result11c.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result11c.triggerUpdateSelectedIDs.owners.Add("enemy3");
            bossShieldTrigger3.results.Add(result11c);

            result10c = new TriggerResultSetUnitStance();

            result10c.updateSelectedIDs = true;
            result10c.triggerUpdateSelectedIDs.entireMap = false;
            result10c.triggerUpdateSelectedIDs.position = new Vector3(-200000, 0, 1500000);
            result10c.triggerUpdateSelectedIDs.radius = 100000;
            result10c.triggerUpdateSelectedIDs.matchType = true;
            result10c.triggerUpdateSelectedIDs.matchPlayer = false;
            result10c.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result10c.triggerUpdateSelectedIDs.owners.Add("enemy2");
            result10c.stance = "aggressive";
            bossShieldTrigger3.results.Add(result10c);

            result8c = new TriggerResultOrderUnits();
            result8c.orderType = "move";
            result8c.destination = new Vector3(0, 0, 300000);
            result8c.updateSelectedIDs = true;
            result8c.clearMoveOrders = true;
            result8c.triggerUpdateSelectedIDs.entireMap = false;
            result8c.triggerUpdateSelectedIDs.position = new Vector3(-200000, 0, 1500000);
            result8c.triggerUpdateSelectedIDs.radius = 100000;
            result8c.triggerUpdateSelectedIDs.matchType = true;
            result8c.triggerUpdateSelectedIDs.matchPlayer = false;
            result8c.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result8c.triggerUpdateSelectedIDs.owners.Add("enemy2");
            bossShieldTrigger3.results.Add(result8c);

            result11c = new TriggerResultChangeOwner();
            result11c.owner = "enemy2";
            result11c.updateSelectedIDs = true;
            result11c.triggerUpdateSelectedIDs.entireMap = false;
            result11c.triggerUpdateSelectedIDs.position = new Vector3(-200000, 0, -1500000);
            result11c.triggerUpdateSelectedIDs.radius = 100000;
            result11c.triggerUpdateSelectedIDs.matchPlayer = true;
            result11c.triggerUpdateSelectedIDs.matchType = true;
            result11c.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result11c.triggerUpdateSelectedIDs.owners.Add("enemy3");
            bossShieldTrigger3.results.Add(result11c);

            result10c = new TriggerResultSetUnitStance();

            result10c.updateSelectedIDs = true;
            result10c.triggerUpdateSelectedIDs.entireMap = false;
            result10c.triggerUpdateSelectedIDs.position = new Vector3(-200000, 0, -1500000);
            result10c.triggerUpdateSelectedIDs.radius = 100000;
            result10c.triggerUpdateSelectedIDs.matchType = true;
            result10c.triggerUpdateSelectedIDs.matchPlayer = false;
            result10c.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result10c.triggerUpdateSelectedIDs.owners.Add("enemy2");
            result10c.stance = "aggressive";
            bossShieldTrigger3.results.Add(result10c);

            result8c = new TriggerResultOrderUnits();
            result8c.orderType = "move";
            result8c.destination = new Vector3(0, 0, -300000);
            result8c.updateSelectedIDs = true;
            result8c.clearMoveOrders = true;
            result8c.triggerUpdateSelectedIDs.entireMap = false;
            result8c.triggerUpdateSelectedIDs.position = new Vector3(-200000, 0, -1500000);
            result8c.triggerUpdateSelectedIDs.radius = 100000;
            result8c.triggerUpdateSelectedIDs.matchType = true;
            result8c.triggerUpdateSelectedIDs.matchPlayer = false;
            result8c.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            result8c.triggerUpdateSelectedIDs.owners.Add("enemy2");
            bossShieldTrigger3.results.Add(result8c);

            TriggerResultStopContinuing result9c = new TriggerResultStopContinuing();
            result9c.triggerStrings.Add("bossContinuingFire1");
            result9c.newContinuingState = false;

            bossShieldTrigger3.results.Add(result9c);

            triggers.Add(bossShieldTrigger3);
            
            // bossShield3_2 at .375 adds the 60 second timer, announces the starboard weapons, and
            // removes the armorBuff.
            Trigger bossShieldTrigger3_2 = new Trigger();
            bossShieldTrigger3_2.idString = "bossShield3_2";
            bossShieldTrigger3_2.triggerSets.Add(1);
            bossShieldTrigger3_2.triggerSets.Add(2);
            bossShieldTrigger3_2.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck condition4c1 = new TriggerConditionUnitHealthCheck();
            condition4c1.updateSelectedIDs = true;
            condition4c1.triggerUpdateSelectedIDs.entireMap = true;
            condition4c1.triggerUpdateSelectedIDs.matchType = true;
            condition4c1.triggerUpdateSelectedIDs.matchPlayer = true;
            condition4c1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition4c1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            condition4c1.healthPercent = .375f;

            bossShieldTrigger3_2.conditions.Add(condition4c1);

            TriggerConditionTimer condition4c2 = new TriggerConditionTimer();
            condition4c2.timeRemaining = 60;
            condition4c2.tiedToSystem = true;
            
            bossShieldTrigger3_2.conditions.Add(condition4c2);

            TriggerResultDisplayMessagePanel result4c1 = new TriggerResultDisplayMessagePanel();
            result4c1.Init(inGame);
            result4c1.titleString = "Flagship Boss";
            result4c1.messageString = "";
            result4c1.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            result4c1.buttonString = "Close";
            result4c1.scale = 1f;
            result4c1.typeText = false;
            result4c1.typingSpeed = 90f;
            result4c1.timeRemaining = 5;
            result4c1.fontSize = .9f;
            result4c1.fontType = 2;
            result4c1.infiniteTime = false;
            result4c1.heightScale = .575f;
            result4c1.widthScale = .5f;
            result4c1.textColor = new Color(241, 227, 159);
            result4c1.bottomMargin = 0f;
            result4c1.bottomMargin2 = .025f;
            result4c1.topMargin = .085f;
            result4c1.topMargin2 = 0;
            result4c1.textUsesBorders = false;

            bossShieldTrigger3_2.results.Add(result4c1);

            result4c1 = new TriggerResultDisplayMessagePanel();
            result4c1.Init(inGame);
            result4c1.titleString = "";
            result4c1.messageString = "Activating Starboard Weapons!";
            result4c1.buttonString = "Close";
            result4c1.scale = 1f;
            result4c1.typeText = false;
            result4c1.typingSpeed = 90f;
            result4c1.timeRemaining = 5;
            result4c1.fontSize = 1f;
            result4c1.fontType = 2;
            result4c1.infiniteTime = false;
            result4c1.heightScale = .2f;
            result4c1.widthScale = .75f;
            result4c1.textColor = new Color(241, 227, 159);
            result4c1.bottomMargin = 0f;
            result4c1.topMargin = 0f;
            result4c1.backgroundOffset = new Vector2(.1375f, .1875f);
            result4c1.textUsesBorders = false;
            result4c1.textScrollArrowScale = 0;

            bossShieldTrigger3_2.results.Add(result4c1);

            TriggerResultBuffUnits result5c2 = new TriggerResultBuffUnits();

            result5c2.updateSelectedIDs = true;
            result5c2.triggerUpdateSelectedIDs.entireMap = true;
            result5c2.triggerUpdateSelectedIDs.matchType = false;
            result5c2.triggerUpdateSelectedIDs.matchPlayer = true;
            result5c2.triggerUpdateSelectedIDs.owners.Add("enemy1");

            result5c2.buffType = "armorBuff";
            result5c2.buffStrength = 0;
            result5c2.buffInfiniteTime = false;
            result5c2.removeBuff = true;

            bossShieldTrigger3_2.results.Add(result5c2);

            triggers.Add(bossShieldTrigger3_2);

            // The starboard loop fires every FPlasmaGun1 once bossShield3_2 completes.
            Trigger bossContinuingFireTrigger3 = new Trigger();
            bossContinuingFireTrigger3.idString = "bossContinuingFireStarboardSide";
            bossContinuingFireTrigger3.triggerSets.Add(1);
            bossContinuingFireTrigger3.triggerSets.Add(2);
            bossContinuingFireTrigger3.triggerSets.Add(3);
            bossContinuingFireTrigger3.isContinuing = true;

            TriggerConditionTriggersCompleted condition1c = new TriggerConditionTriggersCompleted();
            condition1c.triggerStrings.Add("bossShield3_2");
            bossContinuingFireTrigger3.conditions.Add(condition1c);

            TriggerConditionTimer condition2c = new TriggerConditionTimer();
            condition2c.timeRemaining = 15;
            condition2c.tiedToSystem = true;
            
            bossContinuingFireTrigger3.conditions.Add(condition2c);
            
            TriggerConditionUnitsNearUnits condition1a3 = new TriggerConditionUnitsNearUnits();
            condition1a3.waitForOtherConditions = false;
            condition1a3.radius = 500000;
            condition1a3.matchOwner = true;
            condition1a3.unitsOwner = "player";
            condition1a3.useUnitNearbyObjects = false;
            condition1a3.updateSelectedIDs = true;

            condition1a3.triggerUpdateSelectedIDs.entireMap = true;
            condition1a3.triggerUpdateSelectedIDs.matchType = true;
            condition1a3.triggerUpdateSelectedIDs.matchPlayer = true;
            condition1a3.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition1a3.triggerUpdateSelectedIDs.owners.Add("enemy1");

            bossContinuingFireTrigger3.conditions.Add(condition1a3);

            TriggerResultUseFAbility result1c = new TriggerResultUseFAbility();
            result1c.updateSelectedIDs = true;
            result1c.triggerUpdateSelectedIDs.entireMap = true;
            result1c.triggerUpdateSelectedIDs.matchType = true;
            result1c.triggerUpdateSelectedIDs.matchPlayer = true;
            result1c.triggerUpdateSelectedIDs.unitTypes.Add("FPlasmaGun1");
            result1c.triggerUpdateSelectedIDs.owners.Add("enemy1");
            result1c.triggerUpdateSelectedIDs.limitedNumber = false;
            result1c.displayAreaCircle = false;
            result1c.areaCircleRadius = 100000;
            result1c.areaCircleTimer = 15;
            result1c.growthTime = 2;
            result1c.fadeOutTime = 3;
            result1c.markerColor = new Vector3(1, 0, 0);
            result1c.targetNearestSignificantGroup = true;
            result1c.targetGroupThreshold = 1000;
            result1c.randomPositionRange = 200000;
            result1c.targetPlayers.Add("player");

            bossContinuingFireTrigger3.results.Add(result1c);

            triggers.Add(bossContinuingFireTrigger3);

            // bossResumeFiring3 at .25 is the last health threshold. The steps run .875, .75,
            // .625, .5, .375, .25, falling by .125 each and alternating between shield and resume.
            Trigger bossResumeFiringTrigger3 = new Trigger();
            bossResumeFiringTrigger3.idString = "bossResumeFiring3";
            bossResumeFiringTrigger3.triggerSets.Add(1);
            bossResumeFiringTrigger3.triggerSets.Add(2);
            bossResumeFiringTrigger3.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck condition6c = new TriggerConditionUnitHealthCheck();
            condition6c.updateSelectedIDs = true;
            condition6c.triggerUpdateSelectedIDs.entireMap = true;
            condition6c.triggerUpdateSelectedIDs.matchType = true;
            condition6c.triggerUpdateSelectedIDs.matchPlayer = true;
            condition6c.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition6c.triggerUpdateSelectedIDs.owners.Add("enemy1");
            condition6c.healthPercent = .25f;

            bossResumeFiringTrigger3.conditions.Add(condition6c);

            TriggerResultDisplayMessagePanel result7c = new TriggerResultDisplayMessagePanel();
            result7c.Init(inGame);
            result7c.titleString = "Flagship Boss";
            result7c.messageString = "";
            result7c.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            result7c.buttonString = "Close";
            result7c.scale = 1f;
            result7c.typeText = false;
            result7c.typingSpeed = 90f;
            result7c.timeRemaining = 5;
            result7c.fontSize = .9f;
            result7c.fontType = 2;
            result7c.infiniteTime = false;
            result7c.heightScale = .575f;
            result7c.widthScale = .5f;
            result7c.textColor = new Color(241, 227, 159);
            result7c.bottomMargin = 0f;
            result7c.bottomMargin2 = .025f;
            result7c.topMargin = .085f;
            result7c.topMargin2 = 0;
            result7c.textUsesBorders = false;

            bossResumeFiringTrigger3.results.Add(result7c);

            result7c = new TriggerResultDisplayMessagePanel();
            result7c.Init(inGame);
            result7c.titleString = "";
            result7c.messageString = "Activate Cluster Missiles!";
            result7c.buttonString = "Close";
            result7c.scale = 1f;
            result7c.typeText = false;
            result7c.typingSpeed = 90f;
            result7c.timeRemaining = 5;
            result7c.fontSize = 1f;
            result7c.fontType = 2;
            result7c.infiniteTime = false;
            result7c.heightScale = .2f;
            result7c.widthScale = .75f;
            result7c.textColor = new Color(241, 227, 159);
            result7c.bottomMargin = 0f;
            result7c.topMargin = 0f;
            result7c.backgroundOffset = new Vector2(.1375f, .1875f);
            result7c.textUsesBorders = false;
            result7c.textScrollArrowScale = 0;

            bossResumeFiringTrigger3.results.Add(result7c);

            TriggerResultSetUnitStance result10c1 = new TriggerResultSetUnitStance();

            result10c1.updateSelectedIDs = true;
            result10c1.triggerUpdateSelectedIDs.entireMap = true;
            result10c1.triggerUpdateSelectedIDs.matchType = true;
            result10c1.triggerUpdateSelectedIDs.matchPlayer = true;
            result10c1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            result10c1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            result10c1.stance = "aggressive";
            bossResumeFiringTrigger3.results.Add(result10c1);

            TriggerResultStopContinuing result9c1 = new TriggerResultStopContinuing();
            result9c1.triggerStrings.Add("bossContinuingFireStarboardSide");
            result9c1.newContinuingState = false;

            bossResumeFiringTrigger3.results.Add(result9c1);

            result9c1 = new TriggerResultStopContinuing();
            result9c1.triggerStrings.Add("bossContinuingFire1");
            result9c1.newContinuingState = true;

            bossResumeFiringTrigger3.results.Add(result9c1);

            triggers.Add(bossResumeFiringTrigger3);

            // victoryPreConditions is in set 1 only. Its single condition is the destruction of
            // the enemy1 flagship; cannons, platforms and portal units are not part of it.
            Trigger victoryPreConditionTrigger3 = new Trigger();
            victoryPreConditionTrigger3.idString = "victoryPreConditions";
            victoryPreConditionTrigger3.triggerSets.Add(1);

            TriggerConditionUnitsDestroyed condition9c = new TriggerConditionUnitsDestroyed();

            condition9c.updateSelectedIDs = true;
            condition9c.triggerUpdateSelectedIDs.entireMap = true;
            condition9c.triggerUpdateSelectedIDs.matchType = true;
            condition9c.triggerUpdateSelectedIDs.matchPlayer = true;
            condition9c.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition9c.triggerUpdateSelectedIDs.owners.Add("enemy1");
            
            victoryPreConditionTrigger3.conditions.Add(condition9c);

            triggers.Add(victoryPreConditionTrigger3);

            // victoryConditions is the name listed in the first battle outcome's
            // outcomeConditionTriggers, so its idString must match that string.
            Trigger victoryConditionTrigger3 = new Trigger();
            victoryConditionTrigger3.idString = "victoryConditions";
            victoryConditionTrigger3.triggerSets.Add(1);

            TriggerConditionTriggersCompleted condition10c = new TriggerConditionTriggersCompleted();
            condition10c.triggerStrings.Add("victoryPreConditions");
            victoryConditionTrigger3.conditions.Add(condition10c);

            //Waiting a second after the flagship is destroyed
            TriggerConditionTimer condition11c = new TriggerConditionTimer();
            // A 1 second timer with tiedToSystem false, unlike the system-tied timers above.
            // waitForOtherConditions is true, while the proximity checks above set it false.
            condition11c.timeRemaining = 1;
            condition11c.tiedToSystem = false;
            condition11c.waitForOtherConditions = true;
            victoryConditionTrigger3.conditions.Add(condition11c);

            // AddVictoryTriggerResults is given inGame and this trigger before the trigger is
            // added to triggers. Nothing else in this method adds results to it.
            AddVictoryTriggerResults(inGame, victoryConditionTrigger3);

            triggers.Add(victoryConditionTrigger3);

        }
    }
}
