/*
 * Builds one campaign node as a boss battle against a single enemy flagship, filling the node's
 * level settings, three enemy fleets, its dialogue screens, two battle outcomes and a scripted
 * trigger list in one pass. Fleet enemy1 holds the flagship and its weapon modules, enemy2 holds
 * static defences, and enemy3 brings units through a hand-placed portal; the counts and strengths
 * of several pieces depend on the campaign difficulty string. The triggers refer to one another by
 * idString: flagship health checks spaced 0.125 apart, from 0.875 down to 0.25, alternate between
 * shield phases, side-weapon phases and a return to cluster-missile fire, and they switch other
 * triggers' continuing state by name. The Battle option's trigger set 1 ties the dialogue to the
 * triggers, and the victory outcome names the victoryConditions trigger built at the end, so
 * renaming any idString means changing every string that refers to it.
 */
using System;
using System.Linq;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Builds the whole node in one call; inSeed is used only when it is passed to InitDialogue
        /// for the battle-result screens. Difficulty is compared as the exact strings "easy",
        /// "normal" and "hard". Some branches test "easy" directly and others fall to an else, so
        /// an unrecognized string gets the else-branch values in some places and nothing at all in
        /// others, as noted at each branch below.
        /// </summary>
        public void NodeCorsairsBastionBoss1(Game1 inGame, int inSeed)
        {
            // levelTypeString gives a general skirmish-base level kind and levelTypeString2
            // carries this node's own name. Both are plain strings, so a typo here compiles
            // without complaint.
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "CorsairsBastionBoss1";
            // Width and length are both 4500000. The largest coordinate magnitude used anywhere
            // below is 2100000, the enemy3 portal's z position and the intro camera's visit to it.
            levelSystemWidth = 4500000;
            levelSystemLength = 4500000;
            levelType = 1;
            // Both node-level salvage multipliers are zero. The Battle option sets its own
            // multipliers to zero as well and gives fixed amounts instead, 1000 credits and 1500
            // ore.
            salvagesCreditsMultiplier = 0;
            salvagesOreMultiplier = 0;
            // Set as given; nothing else in this method reads or depends on this value.
            matchPlayerFleetMultiplier = 0.5f;
            // retriable goes together with the failure outcome, whose last screen, "Try again",
            // changes back to screen 0 of this node.
            retriable = true;
            // Clearing first leaves enemyPlayers holding only the three fleets added below,
            // enemy1, enemy2 and enemy3, even if this object was filled by an earlier call.
            enemyPlayers.Clear();

            // The supply limit and the command-ship and flagship permissions are set only outside
            // tutorial and bossRush zones and only when currentZone is above 0. No else branch
            // exists, so in zone 0 or in those zone types the four fields keep whatever values
            // they already had.
            if (inGame.campaignData.zoneType != "tutorial" && inGame.campaignData.zoneType != "bossRush" && inGame.campaignData.currentZone > 0)
            {
                hasLimitedSupplyAmount = true;
                // The limit of 600 is applied only when the test above passes.
                limitedSupplyAmount = 600;
                allowCommandShip = true;
                allowFlagship = true;
            }

            // enemy1 is the boss fleet. The triggers below address its single flagship through the
            // pair unitType "flagship" and owner "enemy1", so both strings must stay in step with
            // this fleet's owner and the makeup type.
            CampaignFleetData campaignFleetData = new CampaignFleetData();
            campaignFleetData.owner = "enemy1";
            campaignFleetData.faction = "empire";
            campaignFleetData.color = Microsoft.Xna.Framework.Color.Red;
            // All three enemy fleets use team 2 and red, so the boss, the defences and the portal
            // fleet share one team number.
            campaignFleetData.team = 2;
            campaignFleetData.hasFleetPortal = false;
            // useNormalBehaviors and scoutsEnabled are off for the boss fleet; its orders, stances
            // and weapon use are given by the trigger results further down.
            campaignFleetData.useNormalBehaviors = false;
            campaignFleetData.minimumConfrontation = 20;
            campaignFleetData.campaignRushOverride = true;
            campaignFleetData.scoutsEnabled = false;
            // The flagship makeup. It has number 1, no portal start, and a special start position
            // at the origin.
            CampaignFleetMakeup fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "flagship";
            // The same text, "The Bastion", is given as the unlock in the victory dialogue outside
            // boss-rush zones.
            fleetMakeup.celestialBodyName = "The Bastion";
            fleetMakeup.number = 1;
            fleetMakeup.startInPortal = false;
            fleetMakeup.hasSpecialStartPos = true;
            // The origin is also where every shield phase sends the flagship back with a move
            // order, and where the standing armour buff's 200000 radius is centred.
            fleetMakeup.specialStartPos = new Microsoft.Xna.Framework.Vector3(0, 0, 0);

            // One variable is reused for every module. Each Add stores the instance just created,
            // and the next assignment makes a new object, so modules already in the list are not
            // changed by the reassignment.
            SubSystemBuilding subSystemBuilding; 

            // Modules are grouped by their offset from the flagship: FPlasmaGun1 at z -1000000,
            // FLaserGrid1 at z +1000000 and FArtillery1 at x -1000000. Later phase triggers fire
            // each group by type name: the port-side phase uses FLaserGrid1, the front phase uses
            // FArtillery1 and the starboard phase uses FPlasmaGun1.
            for (int i = 0; i < 2; i++)
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FPlasmaGun1";
                subSystemBuilding.isUnit = false;
                // Each module gets exactly one entry in fModuleOffsets. Both plasma guns share
                // this offset.
                subSystemBuilding.fModuleOffsets.Add(new Microsoft.Xna.Framework.Vector3(0, 0, -1000000));
                fleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            }

            // Two laser grids at z +1000000; they are fired only by bossContinuingFirePortSide.
            for (int i = 0; i < 2; i++)
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FLaserGrid1";
                subSystemBuilding.isUnit = false;
                subSystemBuilding.fModuleOffsets.Add(new Microsoft.Xna.Framework.Vector3(0, 0, 1000000));
                fleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            }

            // Two artillery modules at x -1000000; they are fired only by
            // bossContinuingFireFrontSide.
            for (int i = 0; i < 2; i++)
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FArtillery1";
                subSystemBuilding.isUnit = false;
                subSystemBuilding.fModuleOffsets.Add(new Microsoft.Xna.Framework.Vector3(-1000000, 0, 0));
                fleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            }

            // This single-pass loop holds the cluster launchers, and their count grows with
            // difficulty. Easy, or any unrecognized string, gets 2, at z +1000000 and z -1000000.
            // Normal adds a third at x +1000000. Hard passes both tests below and gets 4, with two
            // launchers sharing offset (1000000,0,0).
            for (int i = 0; i < 1; i++)
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FClusterMissile1";
                subSystemBuilding.isUnit = false;
                subSystemBuilding.fModuleOffsets.Add(new Microsoft.Xna.Framework.Vector3(0, 0, 1000000));
                fleetMakeup.subSystemBuildings.Add(subSystemBuilding);
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FClusterMissile1";
                subSystemBuilding.isUnit = false;
                subSystemBuilding.fModuleOffsets.Add(new Microsoft.Xna.Framework.Vector3(0, 0, -1000000));
                fleetMakeup.subSystemBuildings.Add(subSystemBuilding);
                // This test is true for both normal and hard, so the third launcher is present on
                // both.
                if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
                {
                    subSystemBuilding = new SubSystemBuilding();
                    subSystemBuilding.type = "FClusterMissile1";
                    subSystemBuilding.isUnit = false;
                    subSystemBuilding.fModuleOffsets.Add(new Microsoft.Xna.Framework.Vector3(1000000, 0, 0));
                    fleetMakeup.subSystemBuildings.Add(subSystemBuilding);
                }
                // Hard also passed the previous test, so this block adds a fourth launcher on top
                // of the third rather than replacing it.
                if (inGame.campaignData.difficulty == "hard")
                {
                    subSystemBuilding = new SubSystemBuilding();
                    subSystemBuilding.type = "FClusterMissile1";
                    subSystemBuilding.isUnit = false;
                    subSystemBuilding.fModuleOffsets.Add(new Microsoft.Xna.Framework.Vector3(1000000, 0, 0));
                    fleetMakeup.subSystemBuildings.Add(subSystemBuilding);
                }
            }

            // Four FArmor1 modules share one diagonal offset, (-1000000,0,-1000000). No trigger in
            // this method names FArmor1.
            for (int i = 0; i < 4; i++)
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FArmor1";
                subSystemBuilding.isUnit = false;
                subSystemBuilding.fModuleOffsets.Add(new Microsoft.Xna.Framework.Vector3(-1000000, 0, -1000000));
                fleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            }

            // The FWShotgun1 and FWPlasma1 entries set isUnit to true, unlike every module above.
            // Worked count: easy gets 2 shotguns, normal gets 3, and hard gets 3 plus one
            // FWPlasma1, all at offset (1000000,0,0).
            for (int i = 0; i < 2; i++)
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FWShotgun1";
                subSystemBuilding.isUnit = true;
                subSystemBuilding.fModuleOffsets.Add(new Microsoft.Xna.Framework.Vector3(1000000, 0, 0));
                fleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            }

            // Normal and hard are tested in separate blocks. Each adds exactly one extra shotgun,
            // and only hard also adds the plasma unit; easy or an unrecognized string adds none.
            if (inGame.campaignData.difficulty == "normal")
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FWShotgun1";
                subSystemBuilding.isUnit = true;
                subSystemBuilding.fModuleOffsets.Add(new Microsoft.Xna.Framework.Vector3(1000000, 0, 0));
                fleetMakeup.subSystemBuildings.Add(subSystemBuilding); 
            }

            if (inGame.campaignData.difficulty == "hard")
            {
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FWShotgun1";
                subSystemBuilding.isUnit = true;
                subSystemBuilding.fModuleOffsets.Add(new Microsoft.Xna.Framework.Vector3(1000000, 0, 0));
                fleetMakeup.subSystemBuildings.Add(subSystemBuilding);
                subSystemBuilding = new SubSystemBuilding();
                subSystemBuilding.type = "FWPlasma1";
                subSystemBuilding.isUnit = true;
                subSystemBuilding.fModuleOffsets.Add(new Microsoft.Xna.Framework.Vector3(1000000, 0, 0));
                fleetMakeup.subSystemBuildings.Add(subSystemBuilding); 
            }

            // The makeup is added once, after all modules are attached, so every module above
            // belongs to the one flagship entry.
            campaignFleetData.fleetMakeup.Add(fleetMakeup);
            // enemy1 is added first, ahead of enemy2 and enemy3, in enemyPlayers.
            enemyPlayers.Add(campaignFleetData);

            // enemy2 is a static defence owner: portal, scouts, AI, normal behaviours and
            // production are all off. It holds the planet cannons on hard and all six
            // defence-platform groups. The shield-phase triggers later release platforms by
            // selecting defensePlatform1 near fixed positions.
            campaignFleetData = new CampaignFleetData();
            campaignFleetData.owner = "enemy2";
            campaignFleetData.faction = "empire";
            campaignFleetData.campaignRushOverride = true;
            campaignFleetData.color = Microsoft.Xna.Framework.Color.Red;
            campaignFleetData.team = 2;
            campaignFleetData.hasFleetPortal = false;
            campaignFleetData.scoutsEnabled = false;
            campaignFleetData.enableAI = false;
            campaignFleetData.useNormalBehaviors = false;
            campaignFleetData.productionEnabled = false;

            // Planet cannons exist only on hard. The counts for moons 1 to 8 are 5, 5, 10, 10, 5,
            // 5, 10 and 10, 60 in total. Each group is built at offset (1000,0,0) from its moon,
            // with percent 0 and an explicit number.
            if (inGame.campaignData.difficulty == "hard")
            {
                fleetMakeup = new CampaignFleetMakeup();
                fleetMakeup.type = "planetCannon";
                fleetMakeup.percent = 0;
                fleetMakeup.number = 5;
                // Moon names are matched as exact strings. The name given here must equal a
                // celestial body name for the cannons to have a body to attach to.
                fleetMakeup.celestialBodyName = "moon 1";
                fleetMakeup.celestialBodyBuildOffset = new Microsoft.Xna.Framework.Vector3(1000, 0, 0);
                campaignFleetData.fleetMakeup.Add(fleetMakeup);
                fleetMakeup = new CampaignFleetMakeup();
                fleetMakeup.type = "planetCannon";
                fleetMakeup.percent = 0;
                fleetMakeup.number = 5;
                fleetMakeup.celestialBodyName = "moon 2";
                fleetMakeup.celestialBodyBuildOffset = new Microsoft.Xna.Framework.Vector3(1000, 0, 0);
                campaignFleetData.fleetMakeup.Add(fleetMakeup);
                fleetMakeup = new CampaignFleetMakeup();
                fleetMakeup.type = "planetCannon";
                fleetMakeup.percent = 0;
                fleetMakeup.number = 10;
                fleetMakeup.celestialBodyName = "moon 3";
                fleetMakeup.celestialBodyBuildOffset = new Microsoft.Xna.Framework.Vector3(1000, 0, 0);
                campaignFleetData.fleetMakeup.Add(fleetMakeup);
                fleetMakeup = new CampaignFleetMakeup();
                fleetMakeup.type = "planetCannon";
                fleetMakeup.percent = 0;
                fleetMakeup.number = 10;
                fleetMakeup.celestialBodyName = "moon 4";
                fleetMakeup.celestialBodyBuildOffset = new Microsoft.Xna.Framework.Vector3(1000, 0, 0);
                campaignFleetData.fleetMakeup.Add(fleetMakeup);
                fleetMakeup = new CampaignFleetMakeup();
                fleetMakeup.type = "planetCannon";
                fleetMakeup.percent = 0;
                fleetMakeup.number = 5;
                fleetMakeup.celestialBodyName = "moon 5";
                fleetMakeup.celestialBodyBuildOffset = new Microsoft.Xna.Framework.Vector3(1000, 0, 0);
                campaignFleetData.fleetMakeup.Add(fleetMakeup);
                fleetMakeup = new CampaignFleetMakeup();
                fleetMakeup.type = "planetCannon";
                fleetMakeup.percent = 0;
                fleetMakeup.number = 5;
                fleetMakeup.celestialBodyName = "moon 6";
                fleetMakeup.celestialBodyBuildOffset = new Microsoft.Xna.Framework.Vector3(1000, 0, 0);
                campaignFleetData.fleetMakeup.Add(fleetMakeup);
                fleetMakeup = new CampaignFleetMakeup();
                fleetMakeup.type = "planetCannon";
                fleetMakeup.percent = 0;
                fleetMakeup.number = 10;
                fleetMakeup.celestialBodyName = "moon 7";
                fleetMakeup.celestialBodyBuildOffset = new Microsoft.Xna.Framework.Vector3(1000, 0, 0);
                campaignFleetData.fleetMakeup.Add(fleetMakeup);
                fleetMakeup = new CampaignFleetMakeup();
                fleetMakeup.type = "planetCannon";
                fleetMakeup.percent = 0;
                fleetMakeup.number = 10;
                fleetMakeup.celestialBodyName = "moon 8";
                fleetMakeup.celestialBodyBuildOffset = new Microsoft.Xna.Framework.Vector3(1000, 0, 0);
                campaignFleetData.fleetMakeup.Add(fleetMakeup);
            }

            // Six defence-platform groups follow, in pairs mirrored across z: (0,0,±1500000),
            // (200000,0,±1500000) and (-200000,0,±1500000). Each pair matches the positions one
            // shield phase uses, with a 100000 selection radius. bossShield1 takes the pair at x
            // 200000, bossShield2 the pair at x 0, and bossShield3 the pair at x -200000.
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "defensePlatform1";

            // For the pair at x 0, the count is 2 on normal or hard and 1 otherwise, which
            // includes any unrecognized difficulty string.
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                fleetMakeup.number = 2;
            }
            else
            {
                fleetMakeup.number = 1;
            }

            // hasSpecialStartPos must be true for specialStartPos to be set as a start position
            // here; every platform group uses it.
            fleetMakeup.hasSpecialStartPos = true;
            fleetMakeup.specialStartPos = new Microsoft.Xna.Framework.Vector3(0, 0, 1500000);

            // Only easy and normal start these platforms at 0.25 health. Hard sets no
            // startingHealthPercent and keeps whatever the makeup has by default; an unrecognized
            // string does the same.
            if (inGame.campaignData.difficulty == "easy" || inGame.campaignData.difficulty == "normal")
            {
                fleetMakeup.startingHealthPercent = 0.25f;
            }

            // Each platform group gets two upgrades at percentDone 100, with nodeIndex 0 and 1.
            // The +z group of every pair uses upgradeType 1 and the -z group uses upgradeType 2.
            CampaignUnitUpgrade campaignUnitUpgrade = new CampaignUnitUpgrade();
            campaignUnitUpgrade.percentDone = 100;
            campaignUnitUpgrade.upgradeType = 1;
            campaignUnitUpgrade.nodeIndex = 0;
            fleetMakeup.unitUpgrades.Add(campaignUnitUpgrade);
            campaignUnitUpgrade = new CampaignUnitUpgrade();
            campaignUnitUpgrade.percentDone = 100;
            campaignUnitUpgrade.upgradeType = 1;
            campaignUnitUpgrade.nodeIndex = 1;
            fleetMakeup.unitUpgrades.Add(campaignUnitUpgrade);
            // Each group is its own makeup, so the triggers can tell the groups apart only by
            // position, not by type.
            campaignFleetData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            // The -z partner of the x 0 pair, at (0,0,-1500000), with the same count rule as the
            // +z group.
            fleetMakeup.type = "defensePlatform1";

            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                fleetMakeup.number = 2;
            }
            else
            {
                fleetMakeup.number = 1;
            }

            fleetMakeup.hasSpecialStartPos = true;
            fleetMakeup.specialStartPos = new Microsoft.Xna.Framework.Vector3(0, 0, -1500000);

            if (inGame.campaignData.difficulty == "easy" || inGame.campaignData.difficulty == "normal")
            {
                fleetMakeup.startingHealthPercent = 0.25f;
            }

            campaignUnitUpgrade = new CampaignUnitUpgrade();
            campaignUnitUpgrade.percentDone = 100;
            campaignUnitUpgrade.upgradeType = 2;
            campaignUnitUpgrade.nodeIndex = 0;
            fleetMakeup.unitUpgrades.Add(campaignUnitUpgrade);
            campaignUnitUpgrade = new CampaignUnitUpgrade();
            campaignUnitUpgrade.percentDone = 100;
            campaignUnitUpgrade.upgradeType = 2;
            campaignUnitUpgrade.nodeIndex = 1;
            fleetMakeup.unitUpgrades.Add(campaignUnitUpgrade);
            campaignFleetData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            // The pair at x 200000 is released first, at the 0.875 health step.
            fleetMakeup.type = "defensePlatform1";

            // For the pair at x 200000, the count is 2 only on hard and 1 on easy, normal or
            // anything else.
            if (inGame.campaignData.difficulty == "hard")
            {
                fleetMakeup.number = 2;
            }
            else
            {
                fleetMakeup.number = 1;
            }

            fleetMakeup.hasSpecialStartPos = true;
            fleetMakeup.specialStartPos = new Microsoft.Xna.Framework.Vector3(200000, 0, 1500000);

            if (inGame.campaignData.difficulty == "easy" || inGame.campaignData.difficulty == "normal")
            {
                fleetMakeup.startingHealthPercent = 0.25f;
            }
            campaignUnitUpgrade = new CampaignUnitUpgrade();
            campaignUnitUpgrade.percentDone = 100;
            campaignUnitUpgrade.upgradeType = 1;
            campaignUnitUpgrade.nodeIndex = 0;
            fleetMakeup.unitUpgrades.Add(campaignUnitUpgrade);
            campaignUnitUpgrade = new CampaignUnitUpgrade();
            campaignUnitUpgrade.percentDone = 100;
            campaignUnitUpgrade.upgradeType = 1;
            campaignUnitUpgrade.nodeIndex = 1;
            fleetMakeup.unitUpgrades.Add(campaignUnitUpgrade);
            campaignFleetData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            // The -z partner at (200000,0,-1500000), with the same hard-only count of 2.
            fleetMakeup.type = "defensePlatform1";

            if (inGame.campaignData.difficulty == "hard")
            {
                fleetMakeup.number = 2;
            }
            else
            {
                fleetMakeup.number = 1;
            }

            fleetMakeup.hasSpecialStartPos = true;
            fleetMakeup.specialStartPos = new Microsoft.Xna.Framework.Vector3(200000, 0, -1500000);

            if (inGame.campaignData.difficulty == "easy" || inGame.campaignData.difficulty == "normal")
            {
                fleetMakeup.startingHealthPercent = 0.25f;
            }

            campaignUnitUpgrade = new CampaignUnitUpgrade();
            campaignUnitUpgrade.percentDone = 100;
            campaignUnitUpgrade.upgradeType = 2;
            campaignUnitUpgrade.nodeIndex = 0;
            fleetMakeup.unitUpgrades.Add(campaignUnitUpgrade);
            campaignUnitUpgrade = new CampaignUnitUpgrade();
            campaignUnitUpgrade.percentDone = 100;
            campaignUnitUpgrade.upgradeType = 2;
            campaignUnitUpgrade.nodeIndex = 1;
            fleetMakeup.unitUpgrades.Add(campaignUnitUpgrade);
            campaignFleetData.fleetMakeup.Add(fleetMakeup);

            // The pair at x -200000 is released last, at the 0.375 step.
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "defensePlatform1";
            // The pair at x -200000 has 2 platforms on every difficulty, since number is set
            // without a test.
            fleetMakeup.number = 2;
            fleetMakeup.hasSpecialStartPos = true;
            fleetMakeup.specialStartPos = new Microsoft.Xna.Framework.Vector3(-200000, 0, 1500000);

            if (inGame.campaignData.difficulty == "easy" || inGame.campaignData.difficulty == "normal")
            {
                fleetMakeup.startingHealthPercent = 0.25f;
            }
            campaignUnitUpgrade = new CampaignUnitUpgrade();
            campaignUnitUpgrade.percentDone = 100;
            campaignUnitUpgrade.upgradeType = 1;
            campaignUnitUpgrade.nodeIndex = 0;
            fleetMakeup.unitUpgrades.Add(campaignUnitUpgrade);
            campaignUnitUpgrade = new CampaignUnitUpgrade();
            campaignUnitUpgrade.percentDone = 100;
            campaignUnitUpgrade.upgradeType = 1;
            campaignUnitUpgrade.nodeIndex = 1;
            fleetMakeup.unitUpgrades.Add(campaignUnitUpgrade);
            campaignFleetData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "defensePlatform1";
            fleetMakeup.number = 2;
            fleetMakeup.hasSpecialStartPos = true;
            fleetMakeup.specialStartPos = new Microsoft.Xna.Framework.Vector3(-200000, 0, -1500000);

            if (inGame.campaignData.difficulty == "easy" || inGame.campaignData.difficulty == "normal")
            {
                fleetMakeup.startingHealthPercent = 0.25f;
            }

            campaignUnitUpgrade = new CampaignUnitUpgrade();
            campaignUnitUpgrade.percentDone = 100;
            campaignUnitUpgrade.upgradeType = 2;
            campaignUnitUpgrade.nodeIndex = 0;
            fleetMakeup.unitUpgrades.Add(campaignUnitUpgrade);
            campaignUnitUpgrade = new CampaignUnitUpgrade();
            campaignUnitUpgrade.percentDone = 100;
            campaignUnitUpgrade.upgradeType = 2;
            campaignUnitUpgrade.nodeIndex = 1;
            fleetMakeup.unitUpgrades.Add(campaignUnitUpgrade);
            campaignFleetData.fleetMakeup.Add(fleetMakeup);

            // Worked totals for enemy2: easy has 1+1+1+1+2+2 = 8 platforms, normal has 2+2+1+1+2+2
            // = 10, and hard has 12 platforms plus the 60 planet cannons.
            enemyPlayers.Add(campaignFleetData);

            // enemy3 is the only fleet with a portal. It is placed by hand at (0,0,-2100000), the
            // point the intro camera visits twice. Production, scouts and normal behaviours are
            // off, so its units are the five makeups below, each marked startInPortal.
            campaignFleetData = new CampaignFleetData();
            campaignFleetData.owner = "enemy3";
            campaignFleetData.faction = "empire";
            campaignFleetData.campaignRushOverride = true;
            campaignFleetData.color = Microsoft.Xna.Framework.Color.Red;
            campaignFleetData.team = 2;
            campaignFleetData.hasFleetPortal = true;
            campaignFleetData.scoutsEnabled = false;
            campaignFleetData.useNormalBehaviors = false;
            campaignFleetData.productionEnabled = false;
            // minimumConfrontation is 10 here, against 20 for enemy1.
            campaignFleetData.minimumConfrontation = 10;
            campaignFleetData.hasCustomPortalPosition = true;
            campaignFleetData.customPortalPosition = new Microsoft.Xna.Framework.Vector3(0, 0, -2100000);

            // All five makeups below share this timeToSpawn value of 11. Changing this one
            // variable moves all five together.
            float fleetSpawnTime = 11.0f;

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "UFighterGroup";
            // The percent values are 0.3, 0.35, 0.1, 0.075 and 0.05, summing to 0.875. These
            // makeups give percent and leave number unset, unlike the flagship and platform
            // entries.
            fleetMakeup.percent = 0.3f;
            fleetMakeup.startInPortal = true;
            fleetMakeup.timeToSpawn = fleetSpawnTime;
            campaignFleetData.fleetMakeup.Add(fleetMakeup);
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "UHeavyFighterGroup";
            fleetMakeup.percent = 0.35f;
            fleetMakeup.startInPortal = true;
            fleetMakeup.timeToSpawn = fleetSpawnTime;
            campaignFleetData.fleetMakeup.Add(fleetMakeup);
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "frigate1GroupU";
            fleetMakeup.percent = 0.1f;
            fleetMakeup.startInPortal = true;
            fleetMakeup.timeToSpawn = fleetSpawnTime;
            campaignFleetData.fleetMakeup.Add(fleetMakeup);
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "frigate4GroupU";
            fleetMakeup.percent = 0.075f;
            fleetMakeup.startInPortal = true;
            fleetMakeup.timeToSpawn = fleetSpawnTime;
            campaignFleetData.fleetMakeup.Add(fleetMakeup);
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "uArtilleryCruiser";
            fleetMakeup.percent = 0.05f;
            fleetMakeup.startInPortal = true;
            fleetMakeup.timeToSpawn = fleetSpawnTime;
            campaignFleetData.fleetMakeup.Add(fleetMakeup);
            // enemy3 is the third and last entry in enemyPlayers. Its owner string is listed in
            // the Battle option's enemiesList.
            enemyPlayers.Add(campaignFleetData);

            #region Dialogue

            // Screen 0 of dialogueScreens is the node description. Its single option changes to
            // screen 1.
            CampaignDialogueData campaignDialogueData = new CampaignDialogueData();
            campaignDialogueData.eventDescription = "You have reached the end of this Frontier Zone. A pirate flagship is stationed in this sector in this sector along with a support fleet. "
                + "In order to continue on to the next Sector you must defeat the pirate flagship.";

            CampaignDialogueOption campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "1. Continue";
            campaignDialogueOption.resultType = "changeScreen";
            // The first argument of CampaignPossibleNextScreen is the target screen index. Here it
            // is 1, the next entry added to dialogueScreens.
            campaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);
            dialogueScreens.Add(campaignDialogueData);

            campaignDialogueData = new CampaignDialogueData();
            // Screen 1 is the pirate's speech, with a portrait given by eventImageDescription. Its
            // option changes to screen 2.
            campaignDialogueData.eventDescription = "I knew the Interstellar Union was trying to take over our territory! All these space rocks here belong to the Corsair's Bastion, and nobody is going to take them from us. This sector is our most well defended bastion, and my flagship can withstand any attack!";
            campaignDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "1. Continue";
            campaignDialogueOption.resultType = "changeScreen";
            campaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);
            dialogueScreens.Add(campaignDialogueData);

            campaignDialogueData = new CampaignDialogueData();
            // Screen 2 is the battle briefing. Its text describes marked cluster-missile target
            // areas and a temporary shield; these match the red area circles on cluster launches
            // and the 60-second armour buff, highlight and timer in the triggers below.
            campaignDialogueData.eventDescription = "This is it. You'll be facing an enemy flagship in this sector, so be prepared for a tough fight. Our intelligence reports suggest that the Corsair's Bastion flagship: The Bastion is equipped with cluster missile launchers that can cause heavy damage to the target areas, our sensors will show where these missiles are aiming so you can move your ships out of the way. Their flagship is also able to activate a powerful shield for short periods of time, during this stage it will be completely invulnerable.";
            campaignDialogueData.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]";
            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "1. Battle";
            // The Battle option names trigger set 1 and lists all three enemy owners. Both
            // outcomes attached below copy this triggerSet value.
            campaignDialogueOption.resultType = "battle";
            campaignDialogueOption.triggerSet = 1;
            // Each owner string here must match an owner set on a fleet above: enemy1, enemy2 and
            // enemy3.
            campaignDialogueOption.enemiesList.Add("enemy1");
            campaignDialogueOption.enemiesList.Add("enemy2");
            campaignDialogueOption.enemiesList.Add("enemy3");
            campaignDialogueOption.conditionsVictory = 0;
            // Salvage on this option is fixed amounts with zero multipliers, the same split as the
            // node-level settings.
            campaignDialogueOption.salvagesCreditsMultiplier = 0;
            campaignDialogueOption.salvagesOreMultiplier = 0;
            campaignDialogueOption.salvagesCreditsAmount = 1000;
            campaignDialogueOption.salvagesOreAmount = 1500;
            #endregion
            #region Start Triggers
            // conditionTime1 belongs only to set 1. It has a 30 timer tied to system 1 and no
            // results.
            Trigger trigger = new Trigger();
            trigger.idString = "conditionTime1";
            trigger.triggerSets.Add(1); 
            TriggerConditionTimer triggerCondition = new TriggerConditionTimer();
            triggerCondition.timeRemaining = 30.0f;
            triggerCondition.tiedToSystem = true;
            triggerCondition.systemID = 1;
            trigger.conditions.Add(triggerCondition);

            triggers.Add(trigger);
            #endregion
            // outcome and dialogueTemp are reused for both outcomes. Each is replaced with a new
            // instance before being filled, so the first outcome's lists are not touched when the
            // second is built.
            CampaignBattleOutcome outcome;
            CampaignDialogueData dialogueTemp;
            outcome = new CampaignBattleOutcome();
            // The outcome copies the option's triggerSet, so it stays in step if the option's set
            // number changes.
            outcome.triggerSet = campaignDialogueOption.triggerSet;
            outcome.reconDescription = "Empty sector";
            // The victory outcome is tied to the trigger whose idString is victoryConditions,
            // built at the end of this method; the two strings must stay identical.
            outcome.outcomeConditionTriggers.Add("victoryConditions");
            #region Outcome Data 1
            dialogueTemp = new CampaignDialogueData();
            // InitDialogue with "battleResultsMessage1" and 5 is the only use of inSeed here. Both
            // outcomes begin with this same results screen.
            dialogueTemp.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            outcome.resultDialogueData.Add(dialogueTemp);
            dialogueTemp = new CampaignDialogueData();
            // The pirate's taunt after a win, shown with the same portrait as screen 1.
            dialogueTemp.eventDescription = "You'll pay for this! Mark my words, you haven't seen the last of the Corsair's Bastion.";
            dialogueTemp.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
            CampaignDialogueOption campaignDialogueOptionTemp1 = new CampaignDialogueOption();
            campaignDialogueOptionTemp1.optionText = "1. Continue";
            campaignDialogueOptionTemp1.resultType = "changeScreen";
            campaignDialogueOptionTemp1.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1));
            // The relationship change of -5 toward the faction named "corsair's bastion" is
            // attached to the taunt screen's Continue option, together with the unlock.
            CampaignFactionAffect campaignFactionAffect = new CampaignFactionAffect();
            campaignFactionAffect.factionName = "corsair's bastion";
            campaignFactionAffect.relationshipChange = -5;
            campaignDialogueOptionTemp1.factionAffects.Add(campaignFactionAffect);
            AchievementData achievementData;
            // In bossRush zones a win gives no unlock and no achievements. Elsewhere it unlocks
            // "The Bastion" and adds two achievement entries to the outcome.
            if (inGame.campaignData.zoneType != "bossRush")
            {
                campaignDialogueOptionTemp1.unlocksToGive.Add("The Bastion");
                achievementData = new AchievementData();
                achievementData.type = "Achievement_The_Bastion";
                outcome.achievementDataList.Add(achievementData);
                achievementData = new AchievementData();
                achievementData.type = "Achievement_Campaign_Zone_Complete";
                outcome.achievementDataList.Add(achievementData);
            }
            dialogueTemp.dialogueOptions.Add(campaignDialogueOptionTemp1);
            outcome.resultDialogueData.Add(dialogueTemp);
            dialogueTemp = new CampaignDialogueData();
            // The closing victory screen uses resultType "continue" with nextZone set, unlike the
            // plain continue on the failure path.
            dialogueTemp.eventDescription = "You have destroyed the pirate flagship and can move on to the next stage of the campaign.";
            campaignDialogueOptionTemp1 = new CampaignDialogueOption();
            campaignDialogueOptionTemp1.optionText = "1. Continue to Next Zone";
            campaignDialogueOptionTemp1.resultType = "continue";
            campaignDialogueOptionTemp1.nextZone = true;
            dialogueTemp.dialogueOptions.Add(campaignDialogueOptionTemp1);
            outcome.resultDialogueData.Add(dialogueTemp);
            outcome.resultDialogueData.Add(dialogueTemp);
            dialogueTemp = new CampaignDialogueData();
            // The last screen's text matches the outcome's reconDescription, "Empty sector".
            dialogueTemp.eventDescription = "Empty sector";
            campaignDialogueOptionTemp1 = new CampaignDialogueOption();
            campaignDialogueOptionTemp1.optionText = "1. Continue";
            campaignDialogueOptionTemp1.resultType = "continue";
            dialogueTemp.dialogueOptions.Add(campaignDialogueOptionTemp1);
            outcome.resultDialogueData.Add(dialogueTemp);
            campaignDialogueData.battleOutcomes.Add(outcome);
            #endregion
            #region Outcome Data 2
            // The failure outcome has no outcomeConditionTriggers entry, unlike the victory
            // outcome. It opens with the same results screen from InitDialogue.
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = campaignDialogueOption.triggerSet;
            outcome.reconDescription = "Empty sector";
            dialogueTemp = new CampaignDialogueData();
            dialogueTemp.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            outcome.resultDialogueData.Add(dialogueTemp);
            dialogueTemp = new CampaignDialogueData();
            dialogueTemp.eventDescription = "You have failed to destroy the pirate flagship.";
            campaignDialogueOptionTemp1 = new CampaignDialogueOption();
            campaignDialogueOptionTemp1.optionText = "1. Continue";
            campaignDialogueOptionTemp1.resultType = "continue";
            dialogueTemp.dialogueOptions.Add(campaignDialogueOptionTemp1);
            outcome.resultDialogueData.Add(dialogueTemp);
            dialogueTemp = new CampaignDialogueData();
            dialogueTemp.eventDescription = "Try again.";
            campaignDialogueOptionTemp1 = new CampaignDialogueOption();
            campaignDialogueOptionTemp1.optionText = "1. Continue";
            campaignDialogueOptionTemp1.resultType = "changeScreen";
            // "Try again" changes back to screen 0, so a failed run replays this node from its
            // description.
            campaignDialogueOptionTemp1.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1));
            dialogueTemp.dialogueOptions.Add(campaignDialogueOptionTemp1);
            outcome.resultDialogueData.Add(dialogueTemp);
            campaignDialogueData.battleOutcomes.Add(outcome);
            #endregion
            // The Battle option is added to screen 2 only after both outcomes are attached to that
            // screen's battleOutcomes. Screen 2 itself is added to dialogueScreens a few lines
            // further down.
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);

            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "2. Leave them alone";
            campaignDialogueOption.resultType = "changeScreen";
            campaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            dialogueScreens.Add(campaignDialogueData);

            // Screen 3 ends the node without a battle, using a plain continue.
            campaignDialogueData = new CampaignDialogueData();
            campaignDialogueData.eventDescription = "Your fleet avoids this sector.";
            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "1. Continue";
            campaignDialogueOption.resultType = "continue";
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);
            dialogueScreens.Add(campaignDialogueData);

            #region Triggers Part 1

            // Ten Trigger variables are declared once and reused below. Each reuse assigns a new
            // Trigger before filling it, and triggers.Add keeps the earlier instance, so a name
            // like trigger1 refers to different triggers at different points.
            Trigger trigger1, trigger2, trigger3, trigger4, trigger5, trigger6, trigger7, trigger8, trigger9, trigger10;
            TriggerConditionTimer condition1, condition2;
            TriggerResultSetShields setResult1, setResult2;
            // The flagship shield cap depends on difficulty: shieldsFactor 0.05 on easy and 0.1 on
            // normal or hard. An unrecognized difficulty string matches neither test, and then no
            // flagshipLimitShieldPercent trigger is added.
            if (inGame.campaignData.difficulty == "easy")
            {
                trigger1 = new Trigger();
                trigger1.idString = "flagshipLimitShieldPercent";
                // Marked continuing, with a 5 timer tied to the system, and listed in sets 1, 2
                // and 3 like the boss triggers.
                trigger1.isContinuing = true;
                trigger1.triggerSets.Add(1);
                trigger1.triggerSets.Add(2);
                trigger1.triggerSets.Add(3);
                condition1 = new TriggerConditionTimer();
                condition1.timeRemaining = 5;
                condition1.tiedToSystem = true;
                trigger1.conditions.Add(condition1);
                setResult1 = new TriggerResultSetShields();
                setResult1.updateSelectedIDs = true;
                setResult1.triggerUpdateSelectedIDs.entireMap = true;
                setResult1.triggerUpdateSelectedIDs.matchType = true;
                setResult1.triggerUpdateSelectedIDs.matchPlayer = true;
                // The selector lists unitType "flagship" and owner "enemy1" with both match flags
                // on. The same pair addresses the boss in every trigger below.
                setResult1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                setResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
                setResult1.shieldsFactor = 0.05f;
                // limitToShieldsFactor is set together with shieldsFactor; both branches set it
                // the same way and differ only in the factor.
                setResult1.limitToShieldsFactor = true;
                trigger1.results.Add(setResult1);
                triggers.Add(trigger1);
            }

            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                trigger2 = new Trigger();
                trigger2.idString = "flagshipLimitShieldPercent";
                trigger2.isContinuing = true;
                trigger2.triggerSets.Add(1);
                trigger2.triggerSets.Add(2);
                trigger2.triggerSets.Add(3);
                condition2 = new TriggerConditionTimer();
                condition2.timeRemaining = 5;
                condition2.tiedToSystem = true;
                trigger2.conditions.Add(condition2);
                setResult2 = new TriggerResultSetShields();
                setResult2.updateSelectedIDs = true;
                setResult2.triggerUpdateSelectedIDs.entireMap = true;
                setResult2.triggerUpdateSelectedIDs.matchType = true;
                setResult2.triggerUpdateSelectedIDs.matchPlayer = true;
                setResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                setResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
                setResult2.shieldsFactor = 0.1f;
                setResult2.limitToShieldsFactor = true;
                trigger2.results.Add(setResult2);
                triggers.Add(trigger2);
            }

            // introMessage, bossIntro, bossIntroMissiles and bossCameraIntro add no conditions,
            // unlike the later triggers. All four list sets 1 to 3.
            trigger3 = new Trigger();
            trigger3.idString = "introMessage";
            trigger3.triggerSets.Add(1);
            trigger3.triggerSets.Add(2);
            trigger3.triggerSets.Add(3);
            TriggerResultBuffUnits buffResult1 = new TriggerResultBuffUnits();
            buffResult1.updateSelectedIDs = true;
            buffResult1.triggerUpdateSelectedIDs.entireMap = true;
            buffResult1.triggerUpdateSelectedIDs.matchType = true;
            buffResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            buffResult1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            buffResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            // The flagship gets ignoresCollisions at strength 1 with infinite time. No trigger in
            // this method removes it.
            buffResult1.buffType = "ignoresCollisions";
            buffResult1.buffStrength = 1;
            buffResult1.buffInfiniteTime = true;
            trigger3.results.Add(buffResult1);

            // A standing armorBuff on enemy1 units within 200000 of the origin, with matchType
            // false so no unit type is listed. Strength is 0.1 on normal, 0.05 on hard, and 0.2 on
            // easy or any other string. Each shield phase applies armorBuff at strength 0 for 60,
            // and each _2 trigger removes armorBuff from enemy1.
            if (inGame.campaignData.difficulty == "normal")
            {
                buffResult1 = new TriggerResultBuffUnits();
                buffResult1.updateSelectedIDs = true;
                buffResult1.triggerUpdateSelectedIDs.entireMap = false;
                buffResult1.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
                buffResult1.triggerUpdateSelectedIDs.radius = 200000;
                buffResult1.triggerUpdateSelectedIDs.matchType = false;
                buffResult1.triggerUpdateSelectedIDs.matchPlayer = true;
                buffResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
                buffResult1.buffType = "armorBuff";
                buffResult1.buffStrength = 0.1f;
                buffResult1.buffInfiniteTime = true;
                // displaysCircle is false on all three branches; they differ only in buffStrength.
                buffResult1.displaysCircle = false;
                trigger3.results.Add(buffResult1);
            }
            else if (inGame.campaignData.difficulty == "hard")
            {
                buffResult1 = new TriggerResultBuffUnits();
                buffResult1.updateSelectedIDs = true;
                buffResult1.triggerUpdateSelectedIDs.entireMap = false;
                buffResult1.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
                buffResult1.triggerUpdateSelectedIDs.radius = 200000;
                buffResult1.triggerUpdateSelectedIDs.matchType = false;
                buffResult1.triggerUpdateSelectedIDs.matchPlayer = true;
                buffResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
                buffResult1.buffType = "armorBuff";
                buffResult1.buffStrength = 0.05f;
                buffResult1.buffInfiniteTime = true;
                buffResult1.displaysCircle = false;
                trigger3.results.Add(buffResult1);
            }
            else
            {
                buffResult1 = new TriggerResultBuffUnits();
                buffResult1.updateSelectedIDs = true;
                buffResult1.triggerUpdateSelectedIDs.entireMap = false;
                buffResult1.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
                buffResult1.triggerUpdateSelectedIDs.radius = 200000;
                buffResult1.triggerUpdateSelectedIDs.matchType = false;
                buffResult1.triggerUpdateSelectedIDs.matchPlayer = true;
                buffResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
                buffResult1.buffType = "armorBuff";
                buffResult1.buffStrength = 0.2f;
                buffResult1.buffInfiniteTime = true;
                buffResult1.displaysCircle = false;
                trigger3.results.Add(buffResult1);
            }

            // The boss HP panel uses infiniteTime, so its timeRemaining of 10 is set but infinite
            // time is on. updateSelectedIDs is false here, unlike most results, while the flagship
            // selector is still filled in.
            TriggerResultDisplayBossHP bossHpResult = new TriggerResultDisplayBossHP();
            bossHpResult.Init(inGame);
            bossHpResult.titleString = "Boss HP";
            bossHpResult.messageString = " ";
            bossHpResult.buttonString = "Close";
            bossHpResult.scale = 1.15f;
            bossHpResult.typeText = false;
            bossHpResult.typingSpeed = 90;
            bossHpResult.timeRemaining = 10;
            bossHpResult.fontSize = 1.5f;
            bossHpResult.fontType = 2;
            bossHpResult.infiniteTime = true;
            bossHpResult.heightScale = 1.0f;
            bossHpResult.updateSelectedIDs = false;
            bossHpResult.triggerUpdateSelectedIDs.entireMap = true;
            bossHpResult.triggerUpdateSelectedIDs.matchType = true;
            bossHpResult.triggerUpdateSelectedIDs.matchPlayer = true;
            bossHpResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            bossHpResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger3.results.Add(bossHpResult);
            // The flagship starts aggressive. Each shield trigger switches it to holdPosition and
            // each resume trigger switches it back to aggressive.
            TriggerResultSetUnitStance setStanceResult1 = new TriggerResultSetUnitStance();
            setStanceResult1.updateSelectedIDs = true;
            setStanceResult1.triggerUpdateSelectedIDs.entireMap = true;
            setStanceResult1.triggerUpdateSelectedIDs.matchType = true;
            setStanceResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            setStanceResult1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            setStanceResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            setStanceResult1.stance = "aggressive";
            trigger3.results.Add(setStanceResult1);
            // This selector keeps entireMap true while also giving position (0,0,1500000) and
            // radius 100000. It sets enemy2 platforms to holdPosition.
            setStanceResult1 = new TriggerResultSetUnitStance();
            setStanceResult1.updateSelectedIDs = true;
            setStanceResult1.triggerUpdateSelectedIDs.entireMap = true;
            setStanceResult1.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(0, 0, 1500000);
            setStanceResult1.triggerUpdateSelectedIDs.radius = 100000;
            setStanceResult1.triggerUpdateSelectedIDs.matchType = true;
            setStanceResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            setStanceResult1.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            setStanceResult1.triggerUpdateSelectedIDs.owners.Add("enemy2");
            setStanceResult1.stance = "holdPosition";
            trigger3.results.Add(setStanceResult1);
            // Init takes the game instance before the selector is filled, the same order every
            // result with an Init follows in this method.
            TriggerResultIgnoreUnitAI ignoreUnitAIResult = new TriggerResultIgnoreUnitAI();
            ignoreUnitAIResult.Init(inGame);
            ignoreUnitAIResult.updateSelectedIDs = true;
            ignoreUnitAIResult.triggerUpdateSelectedIDs.entireMap = true;
            ignoreUnitAIResult.triggerUpdateSelectedIDs.matchType = true;
            ignoreUnitAIResult.triggerUpdateSelectedIDs.matchPlayer = true;
            ignoreUnitAIResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            ignoreUnitAIResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger3.results.Add(ignoreUnitAIResult);
            triggers.Add(trigger3);

            // bossIntro turns the flagship toward (500000,0,0) and clears its move orders. The
            // same rotationTarget appears in every shield phase and matches the intro missile
            // target below.
            trigger4 = new Trigger();
            trigger4.idString = "bossIntro";
            trigger4.triggerSets.Add(1);
            trigger4.triggerSets.Add(2);
            trigger4.triggerSets.Add(3);
            TriggerResultOrderUnits orderResult1 = new TriggerResultOrderUnits();
            orderResult1.orderType = "rotate";
            orderResult1.destination = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
            orderResult1.updateSelectedIDs = true;
            orderResult1.rotationTarget = new Microsoft.Xna.Framework.Vector3(500000, 0, 0);
            orderResult1.clearMoveOrders = true;
            orderResult1.triggerUpdateSelectedIDs.entireMap = true;
            orderResult1.triggerUpdateSelectedIDs.matchType = true;
            orderResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            orderResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger4.results.Add(orderResult1);
            triggers.Add(trigger4);

            trigger5 = new Trigger();
            trigger5.idString = "bossIntroMissiles";
            trigger5.triggerSets.Add(1);
            trigger5.triggerSets.Add(2);
            trigger5.triggerSets.Add(3);
            // The intro volley fires every enemy1 FClusterMissile1, with limitedNumber false, at a
            // fixed point: (500000,0,0) with randomPositionRange 200000. The later cluster
            // triggers aim at a player group instead. The red area circle has radius 100000,
            // areaCircleTimer 15, growthTime 2 and fadeOutTime 3.
            TriggerResultUseFAbility useFResult2 = new TriggerResultUseFAbility();
            useFResult2.updateSelectedIDs = true;
            useFResult2.triggerUpdateSelectedIDs.entireMap = true;
            useFResult2.triggerUpdateSelectedIDs.matchType = true;
            useFResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            useFResult2.triggerUpdateSelectedIDs.unitTypes.Add("FClusterMissile1");
            useFResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            useFResult2.triggerUpdateSelectedIDs.limitedNumber = false;
            useFResult2.displayAreaCircle = true;
            useFResult2.areaCircleRadius = 100000;
            useFResult2.areaCircleTimer = 15;
            useFResult2.growthTime = 2;
            useFResult2.fadeOutTime = 3;
            useFResult2.markerColor = new Microsoft.Xna.Framework.Vector3(1.0f, 0, 0);
            useFResult2.position = new Microsoft.Xna.Framework.Vector3(500000, 0, 0);
            useFResult2.randomPositionRange = 200000;
            trigger5.results.Add(useFResult2);
            // Each boss announcement is a pair of panels. The first carries the portrait in
            // imageString and an empty message. The second carries the text in a shorter, wider
            // panel moved by backgroundOffset. Both use a timeRemaining of 5 with infiniteTime
            // off.
            TriggerResultDisplayMessagePanel messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "Flagship Boss";
            messageResult1.messageString = "";
            messageResult1.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 0.90f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.575f;
            messageResult1.widthScale = 0.50f;
            // The text colour (241,227,159,255) is repeated on every announcement panel. Changing
            // the look means changing each copy.
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.bottomMargin2 = 0.025f;
            messageResult1.topMargin = 0.085f;
            messageResult1.topMargin2 = 0;
            messageResult1.textUsesBorders = false;
            trigger5.results.Add(messageResult1);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "";
            messageResult1.messageString = "Activate Cluster Missiles!";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 1.0f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.2f;
            messageResult1.widthScale = 0.75f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.topMargin = 0;
            messageResult1.backgroundOffset = new Microsoft.Xna.Framework.Vector2(0.1375f, 0.1875f);
            messageResult1.textUsesBorders = false;
            messageResult1.textScrollArrowScale = 0;
            trigger5.results.Add(messageResult1);
            triggers.Add(trigger5);

            // bossCameraIntro hides the interface and blocks input, then queues six camera moves.
            // skipIntro2 restores both once this trigger counts as completed.
            trigger6 = new Trigger();
            trigger6.idString = "bossCameraIntro";
            trigger6.triggerSets.Add(1);
            trigger6.triggerSets.Add(2);
            trigger6.triggerSets.Add(3);
            TriggerResultHideInterface hideResult1 = new TriggerResultHideInterface();
            hideResult1.hide = true;
            trigger6.results.Add(hideResult1);
            TriggerResultAllowInput allowResult1 = new TriggerResultAllowInput();
            allowResult1.allow = false;
            trigger6.results.Add(allowResult1);
            // The camera moves are queued in list order with useTime. Their times are 0.01, 4, 10,
            // 2, 3 and 2, 21.01 in total. The path opens near the flagship, turns by π/2, pulls
            // out over (400000,0,0), visits the enemy3 portal at (0,0,-2100000) twice, and ends at
            // (1600000,0,0) with endZoom (0,200000,-200000).
            TriggerResultCameraMove camMoveResult3 = new TriggerResultCameraMove();
            CameraMoveOrder camMoveOrder3 = new CameraMoveOrder();
            camMoveOrder3 = new CameraMoveOrder();
            camMoveOrder3.endPos = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
            camMoveOrder3.clockwise = 1;
            camMoveOrder3.speed = 100.0f;
            camMoveOrder3.zoomSpeed = 25.0f;
            camMoveOrder3.endZoom = new Microsoft.Xna.Framework.Vector3(0, 200000, -200000);
            camMoveOrder3.useTime = true;
            // A time of 0.01 lets this first order set the starting zoom almost at once, before
            // the 4-unit turn that follows.
            camMoveOrder3.time = 0.01f;
            camMoveResult3.moveOrders.Add(camMoveOrder3);
            camMoveOrder3 = new CameraMoveOrder();
            camMoveOrder3.endPos = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
            camMoveOrder3.endRot = new Microsoft.Xna.Framework.Vector3(0, (float)Math.PI / 2, 0);
            camMoveOrder3.speed = 100.0f;
            camMoveOrder3.zoomSpeed = 25.0f;
            camMoveOrder3.endZoom = new Microsoft.Xna.Framework.Vector3(0, 200000, -250000);
            camMoveOrder3.useTime = true;
            camMoveOrder3.time = 4;
            camMoveResult3.moveOrders.Add(camMoveOrder3);
            camMoveOrder3 = new CameraMoveOrder();
            camMoveOrder3.endPos = new Microsoft.Xna.Framework.Vector3(400000, 0, 0);
            camMoveOrder3.speed = 100.0f;
            camMoveOrder3.zoomSpeed = 25.0f;
            camMoveOrder3.endZoom = new Microsoft.Xna.Framework.Vector3(0, 500000, -500000);
            camMoveOrder3.useTime = true;
            camMoveOrder3.time = 10;
            camMoveResult3.moveOrders.Add(camMoveOrder3);
            camMoveOrder3 = new CameraMoveOrder();
            // The camera stops here twice, at the same point as enemy3's customPortalPosition.
            // Moving the portal without moving these two endPos values points the camera away from
            // it.
            camMoveOrder3.endPos = new Microsoft.Xna.Framework.Vector3(0, 0, -2100000);
            camMoveOrder3.endRot = new Microsoft.Xna.Framework.Vector3(0, (float)Math.PI / 2, 0);
            camMoveOrder3.clockwise = -1;
            camMoveOrder3.speed = 100.0f;
            camMoveOrder3.zoomSpeed = 25.0f;
            camMoveOrder3.endZoom = new Microsoft.Xna.Framework.Vector3(0, 200000, -200000);
            camMoveOrder3.useTime = true;
            camMoveOrder3.time = 2;
            camMoveResult3.moveOrders.Add(camMoveOrder3);
            camMoveOrder3 = new CameraMoveOrder();
            camMoveOrder3.endPos = new Microsoft.Xna.Framework.Vector3(0, 0, -2100000);
            camMoveOrder3.speed = 100.0f;
            camMoveOrder3.zoomSpeed = 25.0f;
            camMoveOrder3.endZoom = new Microsoft.Xna.Framework.Vector3(0, 200100, -200100);
            camMoveOrder3.useTime = true;
            camMoveOrder3.time = 3;
            camMoveResult3.moveOrders.Add(camMoveOrder3);
            camMoveOrder3 = new CameraMoveOrder();
            // This end position and zoom are repeated in skipIntro's single camera order, so both
            // paths finish in the same view.
            camMoveOrder3.endPos = new Microsoft.Xna.Framework.Vector3(1600000, 0, 0);
            camMoveOrder3.speed = 100.0f;
            camMoveOrder3.zoomSpeed = 25.0f;
            camMoveOrder3.endZoom = new Microsoft.Xna.Framework.Vector3(0, 200000, -200000);
            camMoveOrder3.useTime = true;
            camMoveOrder3.time = 2;
            camMoveResult3.moveOrders.Add(camMoveOrder3);
            trigger6.results.Add(camMoveResult3);
            triggers.Add(trigger6);
            #endregion
            #region Triggers Part 2

            // Escape, during set 1 only, marks bossCameraIntro satisfied and moves the camera with
            // time 0 and absoluteRotation. It lands on the same end position and zoom as the
            // intro's last move.
            trigger7 = new Trigger();
            trigger7.idString = "skipIntro";
            trigger7.triggerSets.Add(1);
            TriggerConditionKeysPressed keysCondition1 = new TriggerConditionKeysPressed();
            keysCondition1.keyTypes.Add(Microsoft.Xna.Framework.Input.Keys.Escape);
            trigger7.conditions.Add(keysCondition1);
            TriggerResultSatisfyTrigger satisfyResult1 = new TriggerResultSatisfyTrigger();
            // The satisfied trigger's idString must match bossCameraIntro exactly, or the skip
            // leaves the intro running and skipIntro2 waiting.
            satisfyResult1.triggerStrings.Add("bossCameraIntro");
            trigger7.results.Add(satisfyResult1);
            TriggerResultCameraMove camMoveResult1 = new TriggerResultCameraMove();
            CameraMoveOrder camMoveOrder1 = new CameraMoveOrder();
            camMoveOrder1 = new CameraMoveOrder();
            camMoveOrder1.endPos = new Microsoft.Xna.Framework.Vector3(1600000, 0, 0);
            camMoveOrder1.endRot = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
            camMoveOrder1.absoluteRotation = true;
            camMoveOrder1.speed = 100.0f;
            camMoveOrder1.zoomSpeed = 25.0f;
            camMoveOrder1.endZoom = new Microsoft.Xna.Framework.Vector3(0, 200000, -200000);
            camMoveOrder1.useTime = true;
            camMoveOrder1.time = 0;
            camMoveResult1.moveOrders.Add(camMoveOrder1);
            trigger7.results.Add(camMoveResult1);
            triggers.Add(trigger7);

            // skipIntro2 waits on bossCameraIntro by name. It then unhides the interface, allows
            // input again, and marks skipIntro and itself satisfied. The hide and input results it
            // reverses are the ones bossCameraIntro set.
            trigger8 = new Trigger();
            trigger8.idString = "skipIntro2";
            trigger8.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggersCondition1 = new TriggerConditionTriggersCompleted();
            triggersCondition1.triggerStrings.Add("bossCameraIntro");
            trigger8.conditions.Add(triggersCondition1);
            TriggerResultHideInterface hideResult2 = new TriggerResultHideInterface();
            hideResult2.hide = false;
            trigger8.results.Add(hideResult2);
            TriggerResultAllowInput allowResult2 = new TriggerResultAllowInput();
            allowResult2.allow = true;
            trigger8.results.Add(allowResult2);
            TriggerResultSatisfyTrigger satisfyResult2 = new TriggerResultSatisfyTrigger();
            satisfyResult2.triggerStrings.Add("skipIntro");
            satisfyResult2.triggerStrings.Add("skipIntro2");
            trigger8.results.Add(satisfyResult2);
            triggers.Add(trigger8);

            #region Boss Continuing

            // bossContinuingFire1 is the base attack loop. It is marked continuing, with a 15
            // timer and a check for player units within 500000 of the flagship. It fires every
            // enemy1 FClusterMissile1 at the nearest player group above targetGroupThreshold 1000,
            // with a red area circle. Shield triggers set its continuing state false and resume
            // triggers set it back to true.
            trigger9 = new Trigger();
            trigger9.idString = "bossContinuingFire1";
            trigger9.triggerSets.Add(1);
            trigger9.triggerSets.Add(2);
            trigger9.triggerSets.Add(3);
            trigger9.isContinuing = true;
            triggerCondition = new TriggerConditionTimer();
            triggerCondition.timeRemaining = 15;
            triggerCondition.tiedToSystem = true;
            trigger9.conditions.Add(triggerCondition);
            TriggerConditionUnitsNearUnits condition7 = new TriggerConditionUnitsNearUnits();
            // waitForOtherConditions is false on this proximity check, while the victory timer at
            // the end sets it to true.
            condition7.waitForOtherConditions = false;
            condition7.radius = 500000;
            condition7.matchOwner = true;
            condition7.unitsOwner = "player";
            // useUnitNearbyObjects is false on every proximity check in this method; the radius of
            // 500000 is given directly.
            condition7.useUnitNearbyObjects = false;
            condition7.updateSelectedIDs = true;
            condition7.triggerUpdateSelectedIDs.entireMap = true;
            condition7.triggerUpdateSelectedIDs.matchType = true;
            condition7.triggerUpdateSelectedIDs.matchPlayer = true;
            condition7.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition7.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger9.conditions.Add(condition7);
            TriggerResultUseFAbility useFResult1 = new TriggerResultUseFAbility();
            useFResult1.updateSelectedIDs = true;
            useFResult1.triggerUpdateSelectedIDs.entireMap = true;
            useFResult1.triggerUpdateSelectedIDs.matchType = true;
            useFResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            useFResult1.triggerUpdateSelectedIDs.unitTypes.Add("FClusterMissile1");
            useFResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            useFResult1.triggerUpdateSelectedIDs.limitedNumber = false;
            useFResult1.displayAreaCircle = true;
            useFResult1.areaCircleRadius = 100000;
            useFResult1.areaCircleTimer = 15;
            useFResult1.growthTime = 2;
            useFResult1.fadeOutTime = 3;
            useFResult1.markerColor = new Microsoft.Xna.Framework.Vector3(1.0f, 0, 0);
            // Targeting uses targetNearestSignificantGroup against targetPlayers "player", with
            // randomPositionRange 200000 as the spread around the chosen point.
            useFResult1.targetNearestSignificantGroup = true;
            useFResult1.targetGroupThreshold = 1000;
            useFResult1.randomPositionRange = 200000;
            useFResult1.targetPlayers.Add("player");
            trigger9.results.Add(useFResult1);
            triggers.Add(trigger9);

            // bossShield1 is keyed to a flagship healthPercent of 0.875, the first of six
            // thresholds spaced 0.125 apart. Shields use 0.875, 0.625 and 0.375; resumes use 0.75,
            // 0.5 and 0.25.
            trigger10 = new Trigger();
            trigger10.idString = "bossShield1";
            trigger10.triggerSets.Add(1);
            trigger10.triggerSets.Add(2);
            trigger10.triggerSets.Add(3);
            TriggerConditionUnitHealthCheck healthCondition1 = new TriggerConditionUnitHealthCheck();
            healthCondition1.updateSelectedIDs = true;
            healthCondition1.triggerUpdateSelectedIDs.entireMap = true;
            healthCondition1.triggerUpdateSelectedIDs.matchType = true;
            healthCondition1.triggerUpdateSelectedIDs.matchPlayer = true;
            healthCondition1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            healthCondition1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            healthCondition1.healthPercent = 0.875f;
            trigger10.conditions.Add(healthCondition1);
            TriggerResultDisplayMessagePanel messageResult2 = new TriggerResultDisplayMessagePanel();
            messageResult2.Init(inGame);
            messageResult2.titleString = "Flagship Boss";
            messageResult2.messageString = "";
            messageResult2.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            messageResult2.buttonString = "Close";
            messageResult2.scale = 1.0f;
            messageResult2.typeText = false;
            messageResult2.typingSpeed = 90;
            messageResult2.timeRemaining = 5;
            messageResult2.fontSize = 0.90f;
            messageResult2.fontType = 2;
            messageResult2.infiniteTime = false;
            messageResult2.heightScale = 0.575f;
            messageResult2.widthScale = 0.50f;
            messageResult2.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult2.bottomMargin = 0;
            messageResult2.bottomMargin2 = 0.025f;
            messageResult2.topMargin = 0.085f;
            messageResult2.topMargin2 = 0;
            messageResult2.textUsesBorders = false;
            trigger10.results.Add(messageResult2);
            messageResult2 = new TriggerResultDisplayMessagePanel();
            messageResult2.Init(inGame);
            messageResult2.titleString = "";
            // The shield announcement text is repeated word for word in bossShield2 and
            // bossShield3.
            messageResult2.messageString = "Activating Shields.\nSending Defense Platforms.";
            messageResult2.buttonString = "Close";
            messageResult2.scale = 1.0f;
            messageResult2.typeText = false;
            messageResult2.typingSpeed = 90;
            messageResult2.timeRemaining = 5;
            messageResult2.fontSize = 1.0f;
            messageResult2.fontType = 2;
            messageResult2.infiniteTime = false;
            messageResult2.heightScale = 0.2f;
            messageResult2.widthScale = 0.75f;
            messageResult2.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult2.bottomMargin = 0;
            messageResult2.topMargin = 0;
            messageResult2.backgroundOffset = new Microsoft.Xna.Framework.Vector2(0.1375f, 0.1875f);
            messageResult2.textUsesBorders = false;
            messageResult2.textScrollArrowScale = 0;
            trigger10.results.Add(messageResult2);
            // The shield effect is armorBuff at strength 0 on every enemy1 unit for buffMaxTime
            // 60, with matchType false so no unit type is listed. The highlight and the
            // invulnerability timer below use the same 60, and bossShield1_2 adds a 60 timer
            // before it removes the buff.
            TriggerResultBuffUnits buffResult3 = new TriggerResultBuffUnits();
            buffResult3.updateSelectedIDs = true;
            buffResult3.triggerUpdateSelectedIDs.entireMap = true;
            buffResult3.triggerUpdateSelectedIDs.matchType = false;
            buffResult3.triggerUpdateSelectedIDs.matchPlayer = true;
            buffResult3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            buffResult3.buffType = "armorBuff";
            buffResult3.buffStrength = 0;
            buffResult3.buffInfiniteTime = false;
            buffResult3.buffMaxTime = 60;
            trigger10.results.Add(buffResult3);
            // A white highlight on enemy1 units, with excludeNonBuildings set and highlightGlass
            // on. It has a 60 limit and maximum alpha 0.75, with flashPeriod and flashMin both 0.
            TriggerResultHighlightUnits highResult2 = new TriggerResultHighlightUnits();
            highResult2.updateSelectedIDs = true;
            highResult2.triggerUpdateSelectedIDs.entireMap = true;
            highResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            highResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            highResult2.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            highResult2.maxHighlightAlpha = 0.75f;
            highResult2.flashPeriod = 0;
            highResult2.flashMin = 0;
            highResult2.highlightColor = new Microsoft.Xna.Framework.Vector3(1.0f, 1.0f, 1.0f);
            highResult2.highlightGlass = true;
            highResult2.limitedTime = true;
            highResult2.timeLimit = 60;
            trigger10.results.Add(highResult2);
            // The wave-info panel titled "Boss Invulnerability" shows a timer (showTimer) with
            // timeRemaining 60 at screen position (0.80, 0).
            TriggerResultDisplayWaveInfo messageResult4 = new TriggerResultDisplayWaveInfo();
            messageResult4.Init(inGame);
            messageResult4.titleString = "Boss Invulnerability";
            messageResult4.messageString = "";
            messageResult4.buttonString = "Close";
            messageResult4.scale = 1.15f;
            messageResult4.typeText = false;
            messageResult4.typingSpeed = 90;
            messageResult4.timeRemaining = 60;
            messageResult4.fontSize = 1.25f;
            messageResult4.fontType = 2;
            messageResult4.infiniteTime = false;
            messageResult4.heightScale = 0.2f;
            messageResult4.showTimer = true;
            messageResult4.textColor = new Microsoft.Xna.Framework.Color(255, 255, 255, 255);
            messageResult4.screenPosition = new Microsoft.Xna.Framework.Vector2(0.80f, 0);
            messageResult4.messageDimensions = new Microsoft.Xna.Framework.Vector2(0.2f, 0.675f);
            trigger10.results.Add(messageResult4);
            // During the shield the flagship is ordered back to the origin with move orders
            // cleared, then turned toward (500000,0,0) with clearMoveOrders false so the move just
            // given is not cleared, and then set to holdPosition.
            TriggerResultOrderUnits orderResult2 = new TriggerResultOrderUnits();
            orderResult2.orderType = "move";
            orderResult2.destination = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
            orderResult2.updateSelectedIDs = true;
            orderResult2.clearMoveOrders = true;
            orderResult2.triggerUpdateSelectedIDs.entireMap = true;
            orderResult2.triggerUpdateSelectedIDs.matchType = true;
            orderResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            orderResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger10.results.Add(orderResult2);
            orderResult2 = new TriggerResultOrderUnits();
            orderResult2.orderType = "rotate";
            orderResult2.destination = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
            orderResult2.updateSelectedIDs = true;
            orderResult2.rotationTarget = new Microsoft.Xna.Framework.Vector3(500000, 0, 0);
            orderResult2.clearMoveOrders = false;
            orderResult2.triggerUpdateSelectedIDs.entireMap = true;
            orderResult2.triggerUpdateSelectedIDs.matchType = true;
            orderResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            orderResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger10.results.Add(orderResult2);
            TriggerResultSetUnitStance setStanceResult2 = new TriggerResultSetUnitStance();
            setStanceResult2.updateSelectedIDs = true;
            setStanceResult2.triggerUpdateSelectedIDs.entireMap = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchType = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            setStanceResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            setStanceResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            setStanceResult2.stance = "holdPosition";
            trigger10.results.Add(setStanceResult2);
            // The platform release for this phase. The ownership change selects defensePlatform1
            // within 100000 of (200000,0,1500000) with owner enemy3 and sets the owner to enemy2.
            // The stance and move results that follow select the same area with matchPlayer false,
            // set the platforms aggressive, and send them to (0,0,300000).
            TriggerResultChangeOwner changeOwnerResult1 = new TriggerResultChangeOwner();
            changeOwnerResult1.owner = "enemy2";
            changeOwnerResult1.updateSelectedIDs = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.entireMap = false;
            changeOwnerResult1.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(200000, 0, 1500000);
            changeOwnerResult1.triggerUpdateSelectedIDs.radius = 100000;
            changeOwnerResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.matchType = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            changeOwnerResult1.triggerUpdateSelectedIDs.owners.Add("enemy3");
            trigger10.results.Add(changeOwnerResult1);
            setStanceResult2 = new TriggerResultSetUnitStance();
            setStanceResult2.updateSelectedIDs = true;
            setStanceResult2.triggerUpdateSelectedIDs.entireMap = false;
            setStanceResult2.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(200000, 0, 1500000);
            setStanceResult2.triggerUpdateSelectedIDs.radius = 100000;
            setStanceResult2.triggerUpdateSelectedIDs.matchType = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchPlayer = false;
            setStanceResult2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            setStanceResult2.triggerUpdateSelectedIDs.owners.Add("enemy2");
            setStanceResult2.stance = "aggressive";
            trigger10.results.Add(setStanceResult2);
            orderResult2 = new TriggerResultOrderUnits();
            orderResult2.orderType = "move";
            orderResult2.destination = new Microsoft.Xna.Framework.Vector3(0, 0, 300000);
            orderResult2.updateSelectedIDs = true;
            orderResult2.clearMoveOrders = true;
            orderResult2.triggerUpdateSelectedIDs.entireMap = false;
            orderResult2.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(200000, 0, 1500000);
            orderResult2.triggerUpdateSelectedIDs.radius = 100000;
            orderResult2.triggerUpdateSelectedIDs.matchType = true;
            orderResult2.triggerUpdateSelectedIDs.matchPlayer = false;
            orderResult2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            orderResult2.triggerUpdateSelectedIDs.owners.Add("enemy2");
            trigger10.results.Add(orderResult2);
            // The -z side repeats the release at (200000,0,-1500000) with destination
            // (0,0,-300000), mirroring the +z side across z.
            changeOwnerResult1 = new TriggerResultChangeOwner();
            changeOwnerResult1.owner = "enemy2";
            changeOwnerResult1.updateSelectedIDs = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.entireMap = false;
            changeOwnerResult1.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(200000, 0, -1500000);
            changeOwnerResult1.triggerUpdateSelectedIDs.radius = 100000;
            changeOwnerResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.matchType = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            changeOwnerResult1.triggerUpdateSelectedIDs.owners.Add("enemy3");
            trigger10.results.Add(changeOwnerResult1);
            setStanceResult2 = new TriggerResultSetUnitStance();
            setStanceResult2.updateSelectedIDs = true;
            setStanceResult2.triggerUpdateSelectedIDs.entireMap = false;
            setStanceResult2.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(200000, 0, -1500000);
            setStanceResult2.triggerUpdateSelectedIDs.radius = 100000;
            setStanceResult2.triggerUpdateSelectedIDs.matchType = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchPlayer = false;
            setStanceResult2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            setStanceResult2.triggerUpdateSelectedIDs.owners.Add("enemy2");
            setStanceResult2.stance = "aggressive";
            trigger10.results.Add(setStanceResult2);
            orderResult2 = new TriggerResultOrderUnits();
            orderResult2.orderType = "move";
            orderResult2.destination = new Microsoft.Xna.Framework.Vector3(0, 0, -300000);
            orderResult2.updateSelectedIDs = true;
            orderResult2.clearMoveOrders = true;
            orderResult2.triggerUpdateSelectedIDs.entireMap = false;
            orderResult2.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(200000, 0, -1500000);
            orderResult2.triggerUpdateSelectedIDs.radius = 100000;
            orderResult2.triggerUpdateSelectedIDs.matchType = true;
            orderResult2.triggerUpdateSelectedIDs.matchPlayer = false;
            orderResult2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            orderResult2.triggerUpdateSelectedIDs.owners.Add("enemy2");
            trigger10.results.Add(orderResult2);
            // Last, the base cluster loop is switched off by name for the shield phase, by setting
            // its continuing state to false.
            TriggerResultStopContinuing stopResult1 = new TriggerResultStopContinuing();
            stopResult1.triggerStrings.Add("bossContinuingFire1");
            stopResult1.newContinuingState = false;
            trigger10.results.Add(stopResult1);
            triggers.Add(trigger10);

            // bossShield1_2 pairs the same 0.875 health check with a 60 timer. When it completes
            // it announces port-side weapons and removes the armorBuff. Its completion is the
            // condition that starts bossContinuingFirePortSide.
            trigger1 = new Trigger();
            trigger1.idString = "bossShield1_2";
            trigger1.triggerSets.Add(1);
            trigger1.triggerSets.Add(2);
            trigger1.triggerSets.Add(3);
            healthCondition1 = new TriggerConditionUnitHealthCheck();
            healthCondition1.updateSelectedIDs = true;
            healthCondition1.triggerUpdateSelectedIDs.entireMap = true;
            healthCondition1.triggerUpdateSelectedIDs.matchType = true;
            healthCondition1.triggerUpdateSelectedIDs.matchPlayer = true;
            healthCondition1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            healthCondition1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            healthCondition1.healthPercent = 0.875f;
            trigger1.conditions.Add(healthCondition1);
            triggerCondition = new TriggerConditionTimer();
            triggerCondition.timeRemaining = 60;
            triggerCondition.tiedToSystem = true;
            trigger1.conditions.Add(triggerCondition);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "Flagship Boss";
            messageResult1.messageString = "";
            messageResult1.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 0.90f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.575f;
            messageResult1.widthScale = 0.50f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.bottomMargin2 = 0.025f;
            messageResult1.topMargin = 0.085f;
            messageResult1.topMargin2 = 0;
            messageResult1.textUsesBorders = false;
            trigger1.results.Add(messageResult1);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "";
            messageResult1.messageString = "Activating Port side Weapons!";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 1.0f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.2f;
            messageResult1.widthScale = 0.75f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.topMargin = 0;
            messageResult1.backgroundOffset = new Microsoft.Xna.Framework.Vector2(0.1375f, 0.1875f);
            messageResult1.textUsesBorders = false;
            messageResult1.textScrollArrowScale = 0;
            trigger1.results.Add(messageResult1);
            buffResult3 = new TriggerResultBuffUnits();
            buffResult3.updateSelectedIDs = true;
            buffResult3.triggerUpdateSelectedIDs.entireMap = true;
            buffResult3.triggerUpdateSelectedIDs.matchType = false;
            buffResult3.triggerUpdateSelectedIDs.matchPlayer = true;
            buffResult3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            buffResult3.buffType = "armorBuff";
            buffResult3.buffStrength = 0;
            buffResult3.buffInfiniteTime = false;
            // removeBuff uses the same buffType and the same owner-only selector as the shield
            // buff set in bossShield1.
            buffResult3.removeBuff = true;
            trigger1.results.Add(buffResult3);
            triggers.Add(trigger1);

            // The port-side loop has the same 15 timer and 500000 proximity check as the base
            // loop, plus a completed-trigger check on bossShield1_2. It fires FLaserGrid1, the
            // modules at z +1000000, with displayAreaCircle false, so the circle settings that
            // follow are set but not turned on.
            trigger2 = new Trigger();
            trigger2.idString = "bossContinuingFirePortSide";
            trigger2.triggerSets.Add(1);
            trigger2.triggerSets.Add(2);
            trigger2.triggerSets.Add(3);
            trigger2.isContinuing = true;
            TriggerConditionTriggersCompleted triggersCondition2 = new TriggerConditionTriggersCompleted();
            triggersCondition2.triggerStrings.Add("bossShield1_2");
            trigger2.conditions.Add(triggersCondition2);
            triggerCondition = new TriggerConditionTimer();
            triggerCondition.timeRemaining = 15;
            triggerCondition.tiedToSystem = true;
            trigger2.conditions.Add(triggerCondition);
            condition7 = new TriggerConditionUnitsNearUnits();
            condition7.waitForOtherConditions = false;
            condition7.radius = 500000;
            condition7.matchOwner = true;
            condition7.unitsOwner = "player";
            condition7.useUnitNearbyObjects = false;
            condition7.updateSelectedIDs = true;
            condition7.triggerUpdateSelectedIDs.entireMap = true;
            condition7.triggerUpdateSelectedIDs.matchType = true;
            condition7.triggerUpdateSelectedIDs.matchPlayer = true;
            condition7.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition7.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger2.conditions.Add(condition7);
            useFResult1 = new TriggerResultUseFAbility();
            useFResult1.updateSelectedIDs = true;
            useFResult1.triggerUpdateSelectedIDs.entireMap = true;
            useFResult1.triggerUpdateSelectedIDs.matchType = true;
            useFResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            useFResult1.triggerUpdateSelectedIDs.unitTypes.Add("FLaserGrid1");
            useFResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            useFResult1.triggerUpdateSelectedIDs.limitedNumber = false;
            useFResult1.displayAreaCircle = false;
            useFResult1.areaCircleRadius = 100000;
            useFResult1.areaCircleTimer = 15;
            useFResult1.growthTime = 2;
            useFResult1.fadeOutTime = 3;
            useFResult1.markerColor = new Microsoft.Xna.Framework.Vector3(1.0f, 0, 0);
            useFResult1.targetNearestSignificantGroup = true;
            useFResult1.targetGroupThreshold = 1000;
            useFResult1.randomPositionRange = 200000;
            useFResult1.targetPlayers.Add("player");
            trigger2.results.Add(useFResult1);
            triggers.Add(trigger2);

            // At 0.75 the flagship turns aggressive, the port loop is set non-continuing, and the
            // base cluster loop is set continuing again. The two StopContinuing results are listed
            // with the side loop off before the base loop on.
            trigger3 = new Trigger();
            trigger3.idString = "bossResumeFiring1";
            trigger3.triggerSets.Add(1);
            trigger3.triggerSets.Add(2);
            trigger3.triggerSets.Add(3);
            healthCondition1 = new TriggerConditionUnitHealthCheck();
            healthCondition1.updateSelectedIDs = true;
            healthCondition1.triggerUpdateSelectedIDs.entireMap = true;
            healthCondition1.triggerUpdateSelectedIDs.matchType = true;
            healthCondition1.triggerUpdateSelectedIDs.matchPlayer = true;
            healthCondition1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            healthCondition1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            healthCondition1.healthPercent = 0.75f;
            trigger3.conditions.Add(healthCondition1);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "Flagship Boss";
            messageResult1.messageString = "";
            messageResult1.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 0.90f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.575f;
            messageResult1.widthScale = 0.50f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.bottomMargin2 = 0.025f;
            messageResult1.topMargin = 0.085f;
            messageResult1.topMargin2 = 0;
            messageResult1.textUsesBorders = false;
            trigger3.results.Add(messageResult1);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "";
            messageResult1.messageString = "Activate Cluster Missiles!";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 1.0f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.2f;
            messageResult1.widthScale = 0.75f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.topMargin = 0;
            messageResult1.backgroundOffset = new Microsoft.Xna.Framework.Vector2(0.1375f, 0.1875f);
            messageResult1.textUsesBorders = false;
            messageResult1.textScrollArrowScale = 0;
            trigger3.results.Add(messageResult1);
            setStanceResult2 = new TriggerResultSetUnitStance();
            setStanceResult2.updateSelectedIDs = true;
            setStanceResult2.triggerUpdateSelectedIDs.entireMap = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchType = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            setStanceResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            setStanceResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            setStanceResult2.stance = "aggressive";
            trigger3.results.Add(setStanceResult2);
            stopResult1 = new TriggerResultStopContinuing();
            stopResult1.triggerStrings.Add("bossContinuingFirePortSide");
            stopResult1.newContinuingState = false;
            trigger3.results.Add(stopResult1);
            stopResult1 = new TriggerResultStopContinuing();
            stopResult1.triggerStrings.Add("bossContinuingFire1");
            // newContinuingState true here turns the base loop back on after bossShield1 set it
            // false.
            stopResult1.newContinuingState = true;
            trigger3.results.Add(stopResult1);
            triggers.Add(trigger3);

            // bossShield2 repeats bossShield1 at 0.625, but it releases the pair at x 0,
            // (0,0,±1500000). introMessage earlier set the +z platforms at that position to
            // holdPosition.
            trigger4 = new Trigger();
            trigger4.idString = "bossShield2";
            trigger4.triggerSets.Add(1);
            trigger4.triggerSets.Add(2);
            trigger4.triggerSets.Add(3);
            healthCondition1 = new TriggerConditionUnitHealthCheck();
            healthCondition1.updateSelectedIDs = true;
            healthCondition1.triggerUpdateSelectedIDs.entireMap = true;
            healthCondition1.triggerUpdateSelectedIDs.matchType = true;
            healthCondition1.triggerUpdateSelectedIDs.matchPlayer = true;
            healthCondition1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            healthCondition1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            healthCondition1.healthPercent = 0.625f;
            trigger4.conditions.Add(healthCondition1);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "Flagship Boss";
            messageResult1.messageString = "";
            messageResult1.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 0.90f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.575f;
            messageResult1.widthScale = 0.50f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.bottomMargin2 = 0.025f;
            messageResult1.topMargin = 0.085f;
            messageResult1.topMargin2 = 0;
            messageResult1.textUsesBorders = false;
            trigger4.results.Add(messageResult1);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "";
            messageResult1.messageString = "Activating Shields.\nSending Defense Platforms.";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 1.0f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.2f;
            messageResult1.widthScale = 0.75f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.topMargin = 0;
            messageResult1.backgroundOffset = new Microsoft.Xna.Framework.Vector2(0.1375f, 0.1875f);
            messageResult1.textUsesBorders = false;
            messageResult1.textScrollArrowScale = 0;
            trigger4.results.Add(messageResult1);
            buffResult3 = new TriggerResultBuffUnits();
            buffResult3.updateSelectedIDs = true;
            buffResult3.triggerUpdateSelectedIDs.entireMap = true;
            buffResult3.triggerUpdateSelectedIDs.matchType = false;
            buffResult3.triggerUpdateSelectedIDs.matchPlayer = true;
            buffResult3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            buffResult3.buffType = "armorBuff";
            buffResult3.buffStrength = 0;
            buffResult3.buffInfiniteTime = false;
            buffResult3.buffMaxTime = 60;
            trigger4.results.Add(buffResult3);
            highResult2 = new TriggerResultHighlightUnits();
            highResult2.updateSelectedIDs = true;
            highResult2.triggerUpdateSelectedIDs.entireMap = true;
            highResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            highResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            highResult2.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            highResult2.maxHighlightAlpha = 0.75f;
            highResult2.flashPeriod = 0;
            highResult2.flashMin = 0;
            highResult2.highlightColor = new Microsoft.Xna.Framework.Vector3(1.0f, 1.0f, 1.0f);
            highResult2.highlightGlass = true;
            highResult2.limitedTime = true;
            highResult2.timeLimit = 60;
            trigger4.results.Add(highResult2);
            messageResult4 = new TriggerResultDisplayWaveInfo();
            messageResult4.Init(inGame);
            messageResult4.titleString = "Boss Invulnerability";
            messageResult4.messageString = "";
            messageResult4.buttonString = "Close";
            messageResult4.scale = 1.15f;
            messageResult4.typeText = false;
            messageResult4.typingSpeed = 90;
            messageResult4.timeRemaining = 60;
            messageResult4.fontSize = 1.25f;
            messageResult4.fontType = 2;
            messageResult4.infiniteTime = false;
            messageResult4.heightScale = 0.2f;
            messageResult4.showTimer = true;
            messageResult4.textColor = new Microsoft.Xna.Framework.Color(255, 255, 255, 255);
            messageResult4.screenPosition = new Microsoft.Xna.Framework.Vector2(0.80f, 0);
            messageResult4.messageDimensions = new Microsoft.Xna.Framework.Vector2(0.2f, 0.675f);
            trigger4.results.Add(messageResult4);
            orderResult2 = new TriggerResultOrderUnits();
            orderResult2.orderType = "move";
            orderResult2.destination = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
            orderResult2.updateSelectedIDs = true;
            orderResult2.clearMoveOrders = true;
            orderResult2.triggerUpdateSelectedIDs.entireMap = true;
            orderResult2.triggerUpdateSelectedIDs.matchType = true;
            orderResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            orderResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger4.results.Add(orderResult2);
            orderResult2 = new TriggerResultOrderUnits();
            orderResult2.orderType = "rotate";
            orderResult2.destination = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
            orderResult2.updateSelectedIDs = true;
            orderResult2.rotationTarget = new Microsoft.Xna.Framework.Vector3(500000, 0, 0);
            orderResult2.clearMoveOrders = false;
            orderResult2.triggerUpdateSelectedIDs.entireMap = true;
            orderResult2.triggerUpdateSelectedIDs.matchType = true;
            orderResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            orderResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger4.results.Add(orderResult2);
            setStanceResult2 = new TriggerResultSetUnitStance();
            setStanceResult2.updateSelectedIDs = true;
            setStanceResult2.triggerUpdateSelectedIDs.entireMap = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchType = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            setStanceResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            setStanceResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            setStanceResult2.stance = "holdPosition";
            trigger4.results.Add(setStanceResult2);
            changeOwnerResult1 = new TriggerResultChangeOwner();
            changeOwnerResult1.owner = "enemy2";
            changeOwnerResult1.updateSelectedIDs = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.entireMap = false;
            // The selection centre moves to x 0 for this phase; the radius stays 100000, half the
            // 200000 spacing between platform groups along x.
            changeOwnerResult1.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(0, 0, 1500000);
            changeOwnerResult1.triggerUpdateSelectedIDs.radius = 100000;
            changeOwnerResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.matchType = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            changeOwnerResult1.triggerUpdateSelectedIDs.owners.Add("enemy3");
            trigger4.results.Add(changeOwnerResult1);
            setStanceResult2 = new TriggerResultSetUnitStance();
            setStanceResult2.updateSelectedIDs = true;
            setStanceResult2.triggerUpdateSelectedIDs.entireMap = false;
            setStanceResult2.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(0, 0, 1500000);
            setStanceResult2.triggerUpdateSelectedIDs.radius = 100000;
            setStanceResult2.triggerUpdateSelectedIDs.matchType = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchPlayer = false;
            setStanceResult2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            setStanceResult2.triggerUpdateSelectedIDs.owners.Add("enemy2");
            setStanceResult2.stance = "aggressive";
            trigger4.results.Add(setStanceResult2);
            orderResult2 = new TriggerResultOrderUnits();
            orderResult2.orderType = "move";
            orderResult2.destination = new Microsoft.Xna.Framework.Vector3(0, 0, 300000);
            orderResult2.updateSelectedIDs = true;
            orderResult2.clearMoveOrders = true;
            orderResult2.triggerUpdateSelectedIDs.entireMap = false;
            orderResult2.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(0, 0, 1500000);
            orderResult2.triggerUpdateSelectedIDs.radius = 100000;
            orderResult2.triggerUpdateSelectedIDs.matchType = true;
            orderResult2.triggerUpdateSelectedIDs.matchPlayer = false;
            orderResult2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            orderResult2.triggerUpdateSelectedIDs.owners.Add("enemy2");
            trigger4.results.Add(orderResult2);
            changeOwnerResult1 = new TriggerResultChangeOwner();
            changeOwnerResult1.owner = "enemy2";
            changeOwnerResult1.updateSelectedIDs = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.entireMap = false;
            changeOwnerResult1.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(0, 0, -1500000);
            changeOwnerResult1.triggerUpdateSelectedIDs.radius = 100000;
            changeOwnerResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.matchType = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            changeOwnerResult1.triggerUpdateSelectedIDs.owners.Add("enemy3");
            trigger4.results.Add(changeOwnerResult1);
            setStanceResult2 = new TriggerResultSetUnitStance();
            setStanceResult2.updateSelectedIDs = true;
            setStanceResult2.triggerUpdateSelectedIDs.entireMap = false;
            setStanceResult2.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(0, 0, -1500000);
            setStanceResult2.triggerUpdateSelectedIDs.radius = 100000;
            setStanceResult2.triggerUpdateSelectedIDs.matchType = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchPlayer = false;
            setStanceResult2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            setStanceResult2.triggerUpdateSelectedIDs.owners.Add("enemy2");
            setStanceResult2.stance = "aggressive";
            trigger4.results.Add(setStanceResult2);
            orderResult2 = new TriggerResultOrderUnits();
            orderResult2.orderType = "move";
            orderResult2.destination = new Microsoft.Xna.Framework.Vector3(0, 0, -300000);
            orderResult2.updateSelectedIDs = true;
            orderResult2.clearMoveOrders = true;
            orderResult2.triggerUpdateSelectedIDs.entireMap = false;
            orderResult2.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(0, 0, -1500000);
            orderResult2.triggerUpdateSelectedIDs.radius = 100000;
            orderResult2.triggerUpdateSelectedIDs.matchType = true;
            orderResult2.triggerUpdateSelectedIDs.matchPlayer = false;
            orderResult2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            orderResult2.triggerUpdateSelectedIDs.owners.Add("enemy2");
            trigger4.results.Add(orderResult2);
            stopResult1 = new TriggerResultStopContinuing();
            stopResult1.triggerStrings.Add("bossContinuingFire1");
            stopResult1.newContinuingState = false;
            trigger4.results.Add(stopResult1);
            triggers.Add(trigger4);

            #region Side & Starboard Weapons

            // bossShield2_2 combines the 0.625 check with a 60 timer, announces front weapons and
            // removes the armorBuff. Its completion enables the FArtillery1 loop.
            trigger5 = new Trigger();
            trigger5.idString = "bossShield2_2";
            trigger5.triggerSets.Add(1);
            trigger5.triggerSets.Add(2);
            trigger5.triggerSets.Add(3);
            healthCondition1 = new TriggerConditionUnitHealthCheck();
            healthCondition1.updateSelectedIDs = true;
            healthCondition1.triggerUpdateSelectedIDs.entireMap = true;
            healthCondition1.triggerUpdateSelectedIDs.matchType = true;
            healthCondition1.triggerUpdateSelectedIDs.matchPlayer = true;
            healthCondition1.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            healthCondition1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            healthCondition1.healthPercent = 0.625f;
            trigger5.conditions.Add(healthCondition1);
            triggerCondition = new TriggerConditionTimer();
            triggerCondition.timeRemaining = 60;
            triggerCondition.tiedToSystem = true;
            trigger5.conditions.Add(triggerCondition);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "Flagship Boss";
            messageResult1.messageString = "";
            messageResult1.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 0.90f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.575f;
            messageResult1.widthScale = 0.50f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.bottomMargin2 = 0.025f;
            messageResult1.topMargin = 0.085f;
            messageResult1.topMargin2 = 0;
            messageResult1.textUsesBorders = false;
            trigger5.results.Add(messageResult1);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "";
            messageResult1.messageString = "Activating Front Weapons!";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 1.0f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.2f;
            messageResult1.widthScale = 0.75f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.topMargin = 0;
            messageResult1.backgroundOffset = new Microsoft.Xna.Framework.Vector2(0.1375f, 0.1875f);
            messageResult1.textUsesBorders = false;
            messageResult1.textScrollArrowScale = 0;
            trigger5.results.Add(messageResult1);
            buffResult3 = new TriggerResultBuffUnits();
            buffResult3.updateSelectedIDs = true;
            buffResult3.triggerUpdateSelectedIDs.entireMap = true;
            buffResult3.triggerUpdateSelectedIDs.matchType = false;
            buffResult3.triggerUpdateSelectedIDs.matchPlayer = true;
            buffResult3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            buffResult3.buffType = "armorBuff";
            buffResult3.buffStrength = 0;
            buffResult3.buffInfiniteTime = false;
            buffResult3.removeBuff = true;
            trigger5.results.Add(buffResult3);
            triggers.Add(trigger5);

            // The front loop is built like the port loop, but it waits on bossShield2_2 and fires
            // FArtillery1, the modules at x -1000000.
            trigger6 = new Trigger();
            trigger6.idString = "bossContinuingFireFrontSide";
            trigger6.triggerSets.Add(1);
            trigger6.triggerSets.Add(2);
            trigger6.triggerSets.Add(3);
            trigger6.isContinuing = true;
            TriggerConditionTriggersCompleted triggersCondition3 = new TriggerConditionTriggersCompleted();
            triggersCondition3.triggerStrings.Add("bossShield2_2");
            trigger6.conditions.Add(triggersCondition3);
            triggerCondition = new TriggerConditionTimer();
            triggerCondition.timeRemaining = 15;
            triggerCondition.tiedToSystem = true;
            trigger6.conditions.Add(triggerCondition);
            condition7 = new TriggerConditionUnitsNearUnits();
            condition7.waitForOtherConditions = false;
            condition7.radius = 500000;
            condition7.matchOwner = true;
            condition7.unitsOwner = "player";
            condition7.useUnitNearbyObjects = false;
            condition7.updateSelectedIDs = true;
            condition7.triggerUpdateSelectedIDs.entireMap = true;
            condition7.triggerUpdateSelectedIDs.matchType = true;
            condition7.triggerUpdateSelectedIDs.matchPlayer = true;
            condition7.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition7.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger6.conditions.Add(condition7);
            useFResult1 = new TriggerResultUseFAbility();
            useFResult1.updateSelectedIDs = true;
            useFResult1.triggerUpdateSelectedIDs.entireMap = true;
            useFResult1.triggerUpdateSelectedIDs.matchType = true;
            useFResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            useFResult1.triggerUpdateSelectedIDs.unitTypes.Add("FArtillery1");
            useFResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            useFResult1.triggerUpdateSelectedIDs.limitedNumber = false;
            useFResult1.displayAreaCircle = false;
            useFResult1.areaCircleRadius = 100000;
            useFResult1.areaCircleTimer = 15;
            useFResult1.growthTime = 2;
            useFResult1.fadeOutTime = 3;
            useFResult1.markerColor = new Microsoft.Xna.Framework.Vector3(1.0f, 0, 0);
            useFResult1.targetNearestSignificantGroup = true;
            useFResult1.targetGroupThreshold = 1000;
            useFResult1.randomPositionRange = 200000;
            useFResult1.targetPlayers.Add("player");
            trigger6.results.Add(useFResult1);
            triggers.Add(trigger6);

            // At 0.5 the front loop stops and the base cluster loop resumes, with the flagship set
            // aggressive again.
            trigger7 = new Trigger();
            trigger7.idString = "bossResumeFiring2";
            trigger7.triggerSets.Add(1);
            trigger7.triggerSets.Add(2);
            trigger7.triggerSets.Add(3);
            TriggerConditionUnitHealthCheck healthCondition2 = new TriggerConditionUnitHealthCheck();
            healthCondition2.updateSelectedIDs = true;
            healthCondition2.triggerUpdateSelectedIDs.entireMap = true;
            healthCondition2.triggerUpdateSelectedIDs.matchType = true;
            healthCondition2.triggerUpdateSelectedIDs.matchPlayer = true;
            healthCondition2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            healthCondition2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            healthCondition2.healthPercent = 0.5f;
            trigger7.conditions.Add(healthCondition2);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "Flagship Boss";
            messageResult1.messageString = "";
            messageResult1.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 0.90f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.575f;
            messageResult1.widthScale = 0.50f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.bottomMargin2 = 0.025f;
            messageResult1.topMargin = 0.085f;
            messageResult1.topMargin2 = 0;
            messageResult1.textUsesBorders = false;
            trigger7.results.Add(messageResult1);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "";
            messageResult1.messageString = "Activate Cluster Missiles!";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 1.0f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.2f;
            messageResult1.widthScale = 0.75f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.topMargin = 0;
            messageResult1.backgroundOffset = new Microsoft.Xna.Framework.Vector2(0.1375f, 0.1875f);
            messageResult1.textUsesBorders = false;
            messageResult1.textScrollArrowScale = 0;
            trigger7.results.Add(messageResult1);
            setStanceResult2 = new TriggerResultSetUnitStance();
            setStanceResult2.updateSelectedIDs = true;
            setStanceResult2.triggerUpdateSelectedIDs.entireMap = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchType = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            setStanceResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            setStanceResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            setStanceResult2.stance = "aggressive";
            trigger7.results.Add(setStanceResult2);
            stopResult1 = new TriggerResultStopContinuing();
            stopResult1.triggerStrings.Add("bossContinuingFireFrontSide");
            stopResult1.newContinuingState = false;
            trigger7.results.Add(stopResult1);
            stopResult1 = new TriggerResultStopContinuing();
            stopResult1.triggerStrings.Add("bossContinuingFire1");
            stopResult1.newContinuingState = true;
            trigger7.results.Add(stopResult1);
            triggers.Add(trigger7);

            // bossShield3 at 0.375 releases the pair at x -200000, the two groups that have 2
            // platforms on every difficulty.
            trigger8 = new Trigger();
            trigger8.idString = "bossShield3";
            trigger8.triggerSets.Add(1);
            trigger8.triggerSets.Add(2);
            trigger8.triggerSets.Add(3);
            healthCondition2 = new TriggerConditionUnitHealthCheck();
            healthCondition2.updateSelectedIDs = true;
            healthCondition2.triggerUpdateSelectedIDs.entireMap = true;
            healthCondition2.triggerUpdateSelectedIDs.matchType = true;
            healthCondition2.triggerUpdateSelectedIDs.matchPlayer = true;
            healthCondition2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            healthCondition2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            healthCondition2.healthPercent = 0.375f;
            trigger8.conditions.Add(healthCondition2);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "Flagship Boss";
            messageResult1.messageString = "";
            messageResult1.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 0.90f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.575f;
            messageResult1.widthScale = 0.50f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.bottomMargin2 = 0.025f;
            messageResult1.topMargin = 0.085f;
            messageResult1.topMargin2 = 0;
            messageResult1.textUsesBorders = false;
            trigger8.results.Add(messageResult1);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "";
            messageResult1.messageString = "Activating Shields.\nSending Defense Platforms.";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 1.0f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.2f;
            messageResult1.widthScale = 0.75f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.topMargin = 0;
            messageResult1.backgroundOffset = new Microsoft.Xna.Framework.Vector2(0.1375f, 0.1875f);
            messageResult1.textUsesBorders = false;
            messageResult1.textScrollArrowScale = 0;
            trigger8.results.Add(messageResult1);
            buffResult3 = new TriggerResultBuffUnits();
            buffResult3.updateSelectedIDs = true;
            buffResult3.triggerUpdateSelectedIDs.entireMap = true;
            buffResult3.triggerUpdateSelectedIDs.matchType = false;
            buffResult3.triggerUpdateSelectedIDs.matchPlayer = true;
            buffResult3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            buffResult3.buffType = "armorBuff";
            buffResult3.buffStrength = 0;
            buffResult3.buffInfiniteTime = false;
            buffResult3.buffMaxTime = 60;
            trigger8.results.Add(buffResult3);
            highResult2 = new TriggerResultHighlightUnits();
            highResult2.updateSelectedIDs = true;
            highResult2.triggerUpdateSelectedIDs.entireMap = true;
            highResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            highResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            highResult2.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            highResult2.maxHighlightAlpha = 0.75f;
            highResult2.flashPeriod = 0;
            highResult2.flashMin = 0;
            highResult2.highlightColor = new Microsoft.Xna.Framework.Vector3(1.0f, 1.0f, 1.0f);
            highResult2.highlightGlass = true;
            highResult2.limitedTime = true;
            highResult2.timeLimit = 60;
            trigger8.results.Add(highResult2);
            messageResult4 = new TriggerResultDisplayWaveInfo();
            messageResult4.Init(inGame);
            messageResult4.titleString = "Boss Invulnerability";
            messageResult4.messageString = "";
            messageResult4.buttonString = "Close";
            messageResult4.scale = 1.15f;
            messageResult4.typeText = false;
            messageResult4.typingSpeed = 90;
            messageResult4.timeRemaining = 60;
            messageResult4.fontSize = 1.25f;
            messageResult4.fontType = 2;
            messageResult4.infiniteTime = false;
            messageResult4.heightScale = 0.2f;
            messageResult4.showTimer = true;
            messageResult4.textColor = new Microsoft.Xna.Framework.Color(255, 255, 255, 255);
            messageResult4.screenPosition = new Microsoft.Xna.Framework.Vector2(0.80f, 0);
            messageResult4.messageDimensions = new Microsoft.Xna.Framework.Vector2(0.2f, 0.675f);
            trigger8.results.Add(messageResult4);
            orderResult2 = new TriggerResultOrderUnits();
            orderResult2.orderType = "move";
            orderResult2.destination = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
            orderResult2.updateSelectedIDs = true;
            orderResult2.clearMoveOrders = true;
            orderResult2.triggerUpdateSelectedIDs.entireMap = true;
            orderResult2.triggerUpdateSelectedIDs.matchType = true;
            orderResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            orderResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger8.results.Add(orderResult2);
            orderResult2 = new TriggerResultOrderUnits();
            orderResult2.orderType = "rotate";
            orderResult2.destination = new Microsoft.Xna.Framework.Vector3(0, 0, 0);
            orderResult2.updateSelectedIDs = true;
            orderResult2.rotationTarget = new Microsoft.Xna.Framework.Vector3(500000, 0, 0);
            orderResult2.clearMoveOrders = false;
            orderResult2.triggerUpdateSelectedIDs.entireMap = true;
            orderResult2.triggerUpdateSelectedIDs.matchType = true;
            orderResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            orderResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger8.results.Add(orderResult2);
            setStanceResult2 = new TriggerResultSetUnitStance();
            setStanceResult2.updateSelectedIDs = true;
            setStanceResult2.triggerUpdateSelectedIDs.entireMap = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchType = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            setStanceResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            setStanceResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            setStanceResult2.stance = "holdPosition";
            trigger8.results.Add(setStanceResult2);
            changeOwnerResult1 = new TriggerResultChangeOwner();
            changeOwnerResult1.owner = "enemy2";
            changeOwnerResult1.updateSelectedIDs = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.entireMap = false;
            changeOwnerResult1.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(-200000, 0, 1500000);
            changeOwnerResult1.triggerUpdateSelectedIDs.radius = 100000;
            changeOwnerResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.matchType = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            changeOwnerResult1.triggerUpdateSelectedIDs.owners.Add("enemy3");
            trigger8.results.Add(changeOwnerResult1);
            setStanceResult2 = new TriggerResultSetUnitStance();
            setStanceResult2.updateSelectedIDs = true;
            setStanceResult2.triggerUpdateSelectedIDs.entireMap = false;
            setStanceResult2.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(-200000, 0, 1500000);
            setStanceResult2.triggerUpdateSelectedIDs.radius = 100000;
            setStanceResult2.triggerUpdateSelectedIDs.matchType = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchPlayer = false;
            setStanceResult2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            setStanceResult2.triggerUpdateSelectedIDs.owners.Add("enemy2");
            setStanceResult2.stance = "aggressive";
            trigger8.results.Add(setStanceResult2);
            orderResult2 = new TriggerResultOrderUnits();
            orderResult2.orderType = "move";
            orderResult2.destination = new Microsoft.Xna.Framework.Vector3(0, 0, 300000);
            orderResult2.updateSelectedIDs = true;
            orderResult2.clearMoveOrders = true;
            orderResult2.triggerUpdateSelectedIDs.entireMap = false;
            orderResult2.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(-200000, 0, 1500000);
            orderResult2.triggerUpdateSelectedIDs.radius = 100000;
            orderResult2.triggerUpdateSelectedIDs.matchType = true;
            orderResult2.triggerUpdateSelectedIDs.matchPlayer = false;
            orderResult2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            orderResult2.triggerUpdateSelectedIDs.owners.Add("enemy2");
            trigger8.results.Add(orderResult2);
            changeOwnerResult1 = new TriggerResultChangeOwner();
            changeOwnerResult1.owner = "enemy2";
            changeOwnerResult1.updateSelectedIDs = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.entireMap = false;
            changeOwnerResult1.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(-200000, 0, -1500000);
            changeOwnerResult1.triggerUpdateSelectedIDs.radius = 100000;
            changeOwnerResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.matchType = true;
            changeOwnerResult1.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            changeOwnerResult1.triggerUpdateSelectedIDs.owners.Add("enemy3");
            trigger8.results.Add(changeOwnerResult1);
            setStanceResult2 = new TriggerResultSetUnitStance();
            setStanceResult2.updateSelectedIDs = true;
            setStanceResult2.triggerUpdateSelectedIDs.entireMap = false;
            setStanceResult2.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(-200000, 0, -1500000);
            setStanceResult2.triggerUpdateSelectedIDs.radius = 100000;
            setStanceResult2.triggerUpdateSelectedIDs.matchType = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchPlayer = false;
            setStanceResult2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            setStanceResult2.triggerUpdateSelectedIDs.owners.Add("enemy2");
            setStanceResult2.stance = "aggressive";
            trigger8.results.Add(setStanceResult2);
            orderResult2 = new TriggerResultOrderUnits();
            orderResult2.orderType = "move";
            orderResult2.destination = new Microsoft.Xna.Framework.Vector3(0, 0, -300000);
            orderResult2.updateSelectedIDs = true;
            orderResult2.clearMoveOrders = true;
            orderResult2.triggerUpdateSelectedIDs.entireMap = false;
            orderResult2.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(-200000, 0, -1500000);
            orderResult2.triggerUpdateSelectedIDs.radius = 100000;
            orderResult2.triggerUpdateSelectedIDs.matchType = true;
            orderResult2.triggerUpdateSelectedIDs.matchPlayer = false;
            orderResult2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            orderResult2.triggerUpdateSelectedIDs.owners.Add("enemy2");
            trigger8.results.Add(orderResult2);
            stopResult1 = new TriggerResultStopContinuing();
            stopResult1.triggerStrings.Add("bossContinuingFire1");
            stopResult1.newContinuingState = false;
            trigger8.results.Add(stopResult1);
            triggers.Add(trigger8);

            // bossShield3_2 combines the 0.375 check with a 60 timer, announces starboard weapons
            // and removes the armorBuff.
            trigger9 = new Trigger();
            trigger9.idString = "bossShield3_2";
            trigger9.triggerSets.Add(1);
            trigger9.triggerSets.Add(2);
            trigger9.triggerSets.Add(3);
            healthCondition2 = new TriggerConditionUnitHealthCheck();
            healthCondition2.updateSelectedIDs = true;
            healthCondition2.triggerUpdateSelectedIDs.entireMap = true;
            healthCondition2.triggerUpdateSelectedIDs.matchType = true;
            healthCondition2.triggerUpdateSelectedIDs.matchPlayer = true;
            healthCondition2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            healthCondition2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            healthCondition2.healthPercent = 0.375f;
            trigger9.conditions.Add(healthCondition2);
            triggerCondition = new TriggerConditionTimer();
            triggerCondition.timeRemaining = 60;
            triggerCondition.tiedToSystem = true;
            trigger9.conditions.Add(triggerCondition);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "Flagship Boss";
            messageResult1.messageString = "";
            messageResult1.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 0.90f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.575f;
            messageResult1.widthScale = 0.50f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.bottomMargin2 = 0.025f;
            messageResult1.topMargin = 0.085f;
            messageResult1.topMargin2 = 0;
            messageResult1.textUsesBorders = false;
            trigger9.results.Add(messageResult1);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "";
            messageResult1.messageString = "Activating Starboard Weapons!";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 1.0f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.2f;
            messageResult1.widthScale = 0.75f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.topMargin = 0;
            messageResult1.backgroundOffset = new Microsoft.Xna.Framework.Vector2(0.1375f, 0.1875f);
            messageResult1.textUsesBorders = false;
            messageResult1.textScrollArrowScale = 0;
            trigger9.results.Add(messageResult1);
            buffResult3 = new TriggerResultBuffUnits();
            buffResult3.updateSelectedIDs = true;
            buffResult3.triggerUpdateSelectedIDs.entireMap = true;
            buffResult3.triggerUpdateSelectedIDs.matchType = false;
            buffResult3.triggerUpdateSelectedIDs.matchPlayer = true;
            buffResult3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            buffResult3.buffType = "armorBuff";
            buffResult3.buffStrength = 0;
            buffResult3.buffInfiniteTime = false;
            buffResult3.removeBuff = true;
            trigger9.results.Add(buffResult3);
            triggers.Add(trigger9);

            // The starboard loop waits on bossShield3_2 and fires FPlasmaGun1, the modules at z
            // -1000000.
            trigger10 = new Trigger();
            trigger10.idString = "bossContinuingFireStarboardSide";
            trigger10.triggerSets.Add(1);
            trigger10.triggerSets.Add(2);
            trigger10.triggerSets.Add(3);
            trigger10.isContinuing = true;
            TriggerConditionTriggersCompleted triggersCondition4 = new TriggerConditionTriggersCompleted();
            triggersCondition4.triggerStrings.Add("bossShield3_2");
            trigger10.conditions.Add(triggersCondition4);
            triggerCondition = new TriggerConditionTimer();
            triggerCondition.timeRemaining = 15;
            triggerCondition.tiedToSystem = true;
            trigger10.conditions.Add(triggerCondition);
            condition7 = new TriggerConditionUnitsNearUnits();
            condition7.waitForOtherConditions = false;
            condition7.radius = 500000;
            condition7.matchOwner = true;
            condition7.unitsOwner = "player";
            condition7.useUnitNearbyObjects = false;
            condition7.updateSelectedIDs = true;
            condition7.triggerUpdateSelectedIDs.entireMap = true;
            condition7.triggerUpdateSelectedIDs.matchType = true;
            condition7.triggerUpdateSelectedIDs.matchPlayer = true;
            condition7.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            condition7.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger10.conditions.Add(condition7);
            useFResult1 = new TriggerResultUseFAbility();
            useFResult1.updateSelectedIDs = true;
            useFResult1.triggerUpdateSelectedIDs.entireMap = true;
            useFResult1.triggerUpdateSelectedIDs.matchType = true;
            useFResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            useFResult1.triggerUpdateSelectedIDs.unitTypes.Add("FPlasmaGun1");
            useFResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            useFResult1.triggerUpdateSelectedIDs.limitedNumber = false;
            useFResult1.displayAreaCircle = false;
            useFResult1.areaCircleRadius = 100000;
            useFResult1.areaCircleTimer = 15;
            useFResult1.growthTime = 2;
            useFResult1.fadeOutTime = 3;
            useFResult1.markerColor = new Microsoft.Xna.Framework.Vector3(1.0f, 0, 0);
            useFResult1.targetNearestSignificantGroup = true;
            useFResult1.targetGroupThreshold = 1000;
            useFResult1.randomPositionRange = 200000;
            useFResult1.targetPlayers.Add("player");
            trigger10.results.Add(useFResult1);
            triggers.Add(trigger10);

            // At 0.25 the last resume runs. No shield threshold lies below it, and no later
            // trigger in this method turns the base cluster loop off again.
            trigger1 = new Trigger();
            trigger1.idString = "bossResumeFiring3";
            trigger1.triggerSets.Add(1);
            trigger1.triggerSets.Add(2);
            trigger1.triggerSets.Add(3);
            healthCondition2 = new TriggerConditionUnitHealthCheck();
            healthCondition2.updateSelectedIDs = true;
            healthCondition2.triggerUpdateSelectedIDs.entireMap = true;
            healthCondition2.triggerUpdateSelectedIDs.matchType = true;
            healthCondition2.triggerUpdateSelectedIDs.matchPlayer = true;
            healthCondition2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            healthCondition2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            healthCondition2.healthPercent = 0.25f;
            trigger1.conditions.Add(healthCondition2);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "Flagship Boss";
            messageResult1.messageString = "";
            messageResult1.imageString = "[image][18][7.0][Pirate2][n][L][.025]\n ";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 0.90f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.575f;
            messageResult1.widthScale = 0.50f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.bottomMargin2 = 0.025f;
            messageResult1.topMargin = 0.085f;
            messageResult1.topMargin2 = 0;
            messageResult1.textUsesBorders = false;
            trigger1.results.Add(messageResult1);
            messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(inGame);
            messageResult1.titleString = "";
            messageResult1.messageString = "Activate Cluster Missiles!";
            messageResult1.buttonString = "Close";
            messageResult1.scale = 1.0f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90;
            messageResult1.timeRemaining = 5;
            messageResult1.fontSize = 1.0f;
            messageResult1.fontType = 2;
            messageResult1.infiniteTime = false;
            messageResult1.heightScale = 0.2f;
            messageResult1.widthScale = 0.75f;
            messageResult1.textColor = new Microsoft.Xna.Framework.Color(241, 227, 159, 255);
            messageResult1.bottomMargin = 0;
            messageResult1.topMargin = 0;
            messageResult1.backgroundOffset = new Microsoft.Xna.Framework.Vector2(0.1375f, 0.1875f);
            messageResult1.textUsesBorders = false;
            messageResult1.textScrollArrowScale = 0;
            trigger1.results.Add(messageResult1);
            setStanceResult2 = new TriggerResultSetUnitStance();
            setStanceResult2.updateSelectedIDs = true;
            setStanceResult2.triggerUpdateSelectedIDs.entireMap = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchType = true;
            setStanceResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            setStanceResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            setStanceResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            setStanceResult2.stance = "aggressive";
            trigger1.results.Add(setStanceResult2);
            stopResult1 = new TriggerResultStopContinuing();
            stopResult1.triggerStrings.Add("bossContinuingFireStarboardSide");
            stopResult1.newContinuingState = false;
            trigger1.results.Add(stopResult1);
            stopResult1 = new TriggerResultStopContinuing();
            stopResult1.triggerStrings.Add("bossContinuingFire1");
            stopResult1.newContinuingState = true;
            trigger1.results.Add(stopResult1);
            triggers.Add(trigger1);

            #endregion

            // victoryPreConditions is in set 1 only and checks that the enemy1 flagship is
            // destroyed. The platforms and the portal fleet are not part of this condition.
            trigger2 = new Trigger();
            trigger2.idString = "victoryPreConditions";
            trigger2.triggerSets.Add(1);
            TriggerConditionUnitsDestroyed triggerCondition3 = new TriggerConditionUnitsDestroyed();
            triggerCondition3.updateSelectedIDs = true;
            triggerCondition3.triggerUpdateSelectedIDs.entireMap = true;
            triggerCondition3.triggerUpdateSelectedIDs.matchType = true;
            triggerCondition3.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerCondition3.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            triggerCondition3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger2.conditions.Add(triggerCondition3);
            triggers.Add(trigger2);
            // victoryConditions waits for victoryPreConditions by name, then for a 1 timer with
            // tiedToSystem false and waitForOtherConditions true. Its idString is the one the
            // victory outcome lists in outcomeConditionTriggers.
            trigger1 = new Trigger();
            trigger1.idString = "victoryConditions";
            trigger1.triggerSets.Add(1);
            triggersCondition1 = new TriggerConditionTriggersCompleted();
            triggersCondition1.triggerStrings.Add("victoryPreConditions");
            trigger1.conditions.Add(triggersCondition1);
            condition1 = new TriggerConditionTimer();
            condition1.timeRemaining = 1f;
            condition1.tiedToSystem = false;
            condition1.waitForOtherConditions = true;
            trigger1.conditions.Add(condition1);

            // AddVictoryTriggerResults fills trigger1 before it is added, so its results are
            // attached first. This trigger is the last one added in the method.
            AddVictoryTriggerResults(inGame, trigger1);

            triggers.Add(trigger1);
            #endregion
            #endregion
        }
    }
}
