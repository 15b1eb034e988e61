/*
 * Builds one campaign node on a CampaignNodeData instance: the level settings, three fleet
 * definitions, a branching dialogue tree and the battle triggers, each appended to the instance's
 * enemyPlayers, dialogueScreens and triggers lists. Dialogue options that start a battle carry a
 * trigger set number: 1 for helping the Wreckers League and 2 for attacking both sides. Every
 * trigger lists the sets it joins, which is how one node definition serves both battles. Battle
 * outcomes name trigger ids such as victoryConditions, commandShipDestroyed and defeatConditions,
 * so those strings must stay in step with the triggers built at the end. The seed only reaches
 * InitDialogue calls, while inGame supplies the difficulty, unit type lookups and new unit ids.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Takes the running game, used for difficulty, unit data and id allocation, and a seed
        /// that is passed only to InitDialogue. This method only appends to the fleet, screen and
        /// trigger lists and clears none of them. It also asks the game for a fresh campaign unit
        /// id for the reward module on every call.
        /// </summary>
        public void NodeWreckersBase1(Game1 inGame, int inSeed)
        {
            this.levelTypeString = "campaignSkirmishBase";
            this.levelTypeString2 = "wreckersBase1";
            // Width and length are both 3,600,000. The corner positions used throughout this node
            // sit at ±1,400,000 on X and Z, and enemy1's Command Ship is at the origin, so every
            // scripted position here lies within 1,800,000 of the origin on each axis.
            this.levelSystemWidth = 3600000;
            this.levelSystemLength = 3600000;
            this.levelType = 1;

            // Called once, after the level type fields are set and before the supply and resource
            // values below; the victory outcome later also offers purchase and repair screens of
            // its own.
            this.SetupStore(inGame);

            // A supply cap of 250 holds for the help branch; the Battle option on the attack
            // screen sets changeLimitedSupplyAmount with newHasLimitedSupplyAmount false, so that
            // branch lifts the cap.
            this.hasLimitedSupplyAmount = true;
            this.limitedSupplyAmount = 250;

            // The level starts with 100,000 credits and 50,000 ore; these are separate from each
            // fleet's own startingCredits and startingOre set below.
            this.levelStartingCredits = 100000;
            this.levelStartingOre = 50000;

            // Flagships start disallowed, in line with the offer text that asks for no flagship;
            // only the attack branch sets changeAllowFlagship and allowFlagship to true.
            this.allowFlagship = false;

            // The level portal sits at the (+X, -Z) corner. The opening markers and one ring of
            // the wave 4 markers use this same position, and player2's Command Ship starts 150,000
            // in from it on each axis, at (1,250,000, 0, -1,250,000).
            this.portalPosition = new Vector3(1400000, 0, -1400000);
            this.hasCustomPortalPosition = true;

            //Enemies.
            CampaignFleetData cfd = new CampaignFleetData();

            // player2 is a team 1 fleet with no fleet portal, so its only starting unit is the
            // fixed Command Ship set up below.
            cfd.owner = "player2";
            cfd.faction = "empire";
            cfd.color = Color.Yellow;
            cfd.team = 1;
            cfd.hasFleetPortal = false;

            // player2 has normal behaviours off and production on, unlike enemy1, which keeps
            // normal behaviours.
            cfd.useNormalBehaviors = false;

            cfd.productionEnabled = true;

            cfd.startingCredits = 5000;
            cfd.startingOre = 5000;

            // With default resources off, the 5,000 credits and 5,000 ore above are what this
            // fleet starts with; enemy1 clears the same flag before its difficulty-dependent
            // amounts.
            cfd.usesDefaultStartingResources = false;

            // Tech level 2 with minimum defence and confrontation of 20; enemy1 gets the same tech
            // level but minimumAggression in place of minimumDefense.
            cfd.startingTechLevel = 2;
            cfd.minimumDefense = 20;
            cfd.minimumConfrontation = 20;

            CampaignFleetMakeup cfm = new CampaignFleetMakeup();

            cfm.type = "CommandShip";
            cfm.percent = 0.0f;
            cfm.number = 1;
            // hasSpecialStartPos places this single Command Ship at a fixed point, not at a
            // portal.
            cfm.hasSpecialStartPos = true;
            cfm.specialStartPos = new Vector3(1250000, 0, -1250000);

            // ssb is reused, but each building gets a fresh SubSystemBuilding, so later edits
            // through ssb never reach an entry that is already in a list.
            SubSystemBuilding ssb;

            ssb = new SubSystemBuilding();

            // player2's Command Ship carries two shipyards, one frigate and one fighter, both at
            // offset (100,000, 0, 100,000).
            ssb.type = "SFrigateShipyard";
            ssb.offset = new Vector3(100000, 0, 100000);

            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();

            ssb.type = "SFighterShipyard";
            ssb.offset = new Vector3(100000, 0, 100000);

            cfm.subSystemBuildings.Add(ssb);

            // The makeup is added once its sub-system list is complete. The order of enemyPlayers
            // ends up as player2, enemy1, enemy2.
            cfd.fleetMakeup.Add(cfm);

            enemyPlayers.Add(cfd);

            //Second enemy
            cfd = new CampaignFleetData();

            // enemy1 is the fleet the dialogue treats as the Wreckers League: an ally on the help
            // branch and an enemy on the attack branch. It shares team 1 and yellow with player2
            // until the set 2 changeTeam trigger moves it to team 3.
            cfd.owner = "enemy1";
            cfd.faction = "union";
            cfd.team = 1;
            cfd.color = Color.Yellow;

            // enemy1 keeps normal behaviours, with minimum aggression and confrontation of 20.
            cfd.useNormalBehaviors = true;
            cfd.minimumAggression = 20;
            cfd.minimumConfrontation = 20;

            cfd.hasFleetPortal = false;
            // campaignRushOverride is set for enemy1 and enemy2 but not for player2.
            cfd.campaignRushOverride = true;

            cfd.startingTechLevel = 2;


            // With default resources off, the difficulty branch below alone decides enemy1's
            // starting credits and ore.
            cfd.usesDefaultStartingResources = false;

            // difficulty is matched against exact strings. "easy" gives 30,000 of each, "normal"
            // 20,000, and any other value, including a different case or spelling, falls through
            // to 10,000. enemy1 is an ally when helping, so an easier setting gives the defended
            // fleet more to spend.
            if (inGame.campaignData.difficulty == "easy")
            {
                cfd.startingCredits = 30000;
                cfd.startingOre = 30000;
            }
            else if (inGame.campaignData.difficulty == "normal")
            {
                cfd.startingCredits = 20000;
                cfd.startingOre = 20000;
            }
            else
            {
                cfd.startingCredits = 10000;
                cfd.startingOre = 10000;
            }


            // enemy1's Command Ship starts at the origin, the map centre named in the objectives
            // message. The set 1 commandShipDestroyed trigger watches enemy1's CommandShip units.
            cfm = new CampaignFleetMakeup();

            cfm.type = "CommandShip";
            cfm.percent = 0.0f;
            cfm.number = 1;
            cfm.hasSpecialStartPos = true;
            cfm.specialStartPos = new Vector3(0, 0, 0);

            // enemy1's Command Ship carries four shipyards, alternating frigate and fighter, all
            // at the same offset as player2's, which is twice player2's count.
            ssb = new SubSystemBuilding();

            ssb.type = "SFrigateShipyard";
            ssb.offset = new Vector3(100000, 0, 100000);

            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();

            ssb.type = "SFighterShipyard";
            ssb.offset = new Vector3(100000, 0, 100000);

            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();

            ssb.type = "SFrigateShipyard";
            ssb.offset = new Vector3(100000, 0, 100000);

            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();

            ssb.type = "SFighterShipyard";
            ssb.offset = new Vector3(100000, 0, 100000);

            cfm.subSystemBuildings.Add(ssb);

            // The Command Ship makeup goes in before the platforms, so it is the first entry of
            // enemy1's fleetMakeup.
            cfd.fleetMakeup.Add(cfm);

            // Three defence platforms are spaced 120 degrees apart on a ring of radius 500,000
            // around enemy1's Command Ship, starting at 60 degrees. Traced: π/3 gives (250,000, 0,
            // about 433,013), π gives (-500,000, 0, near 0), and 5π/3 gives (250,000, 0, about
            // -433,013). Changing the count of 3 without changing the 2π/3 step would leave the
            // spacing uneven.
            float curAngle = (float)Math.PI / 3.0f;
            // startPos is a struct local with no initializer. Its X, Y and Z are all assigned on
            // every pass before it is copied into specialStartPos, which satisfies C#'s
            // definite-assignment rule.
            Vector3 startPos;

            for (int i = 0; i < 3; i++)
            {
                startPos.X = 500000 * (float)Math.Cos(curAngle);
                startPos.Y = 0;
                // X uses cosine and Z uses sine, so the angle turns in the XZ ground plane with Y
                // held at 0.
                startPos.Z = 500000 * (float)Math.Sin(curAngle);

                cfm = new CampaignFleetMakeup();

                cfm.type = "defensePlatform1";
                cfm.percent = 0.0f;
                cfm.number = 1;

                cfm.hasSpecialStartPos = true;
                cfm.specialStartPos = startPos;


                // Each platform gets two upgrades of type 1, at node indexes 0 and 1, both marked
                // 100 percent done.
                CampaignUnitUpgrade cunk;

                cunk = new CampaignUnitUpgrade();

                cunk.percentDone = 100;
                cunk.upgradeType = 1;
                cunk.nodeIndex = 0;

                cfm.unitUpgrades.Add(cunk);

                cunk = new CampaignUnitUpgrade();

                cunk.percentDone = 100;
                cunk.upgradeType = 1;
                cunk.nodeIndex = 1;

                cfm.unitUpgrades.Add(cunk);

                cfd.fleetMakeup.Add(cfm);

                // The angle steps by 2π/3 after each platform, so three passes advance it one full
                // turn from the π/3 start.
                curAngle += 2.0f * (float)Math.PI / 3.0f;
            }

            // enemy1 goes in after all four of its makeups are in place: the Command Ship and
            // three platforms.
            enemyPlayers.Add(cfd);

            //Third Enemy
            cfd = new CampaignFleetData();

            // enemy2 is the attacking fleet: team 2, red, and named in enemiesList by both battle
            // options. It has no fixed start units; everything it has arrives from its portals by
            // timeToSpawn.
            cfd.owner = "enemy2";
            cfd.faction = "empire";
            cfd.team = 2;
            cfd.color = Color.Red;

            cfd.useNormalBehaviors = false;
            cfd.minimumAggression = 20;
            cfd.minimumConfrontation = 20;


            // enemy2's own portal is the (+X, +Z) corner. The two extra portals below take both -X
            // corners, so enemy2 holds three corners and the level portal holds the fourth.
            cfd.hasCustomPortalPosition = true;
            cfd.customPortalPosition = new Vector3(1400000, 0, 1400000);

            // The main portal's retreat time is 0, while both extra portals use 1.
            cfd.portalRetreatTime = 0;

            cfd.campaignRushOverride = true;


            // The extra portals are added in a fixed order: (-X, +Z) first, then (-X, -Z). The
            // portalToStartIn values 0, 1 and 2 below pick among enemy2's portals by number, so
            // reordering these adds changes where each batch appears.
            CampaignFleetPortalData cfpd = new CampaignFleetPortalData();

            cfpd.position = new Vector3(-1400000, 0, 1400000);
            cfpd.retreatTime = 1;

            cfd.extraPortals.Add(cfpd);

            cfpd = new CampaignFleetPortalData();

            cfpd.position = new Vector3(-1400000, 0, -1400000);
            cfpd.retreatTime = 1;

            cfd.extraPortals.Add(cfpd);

            //Wave 1
            for (int i = 0; i < 1; i++)
            {
                // Every spawn entry follows one pattern: one group that starts in a portal, with
                // timeToSpawn set to a base time plus the loop counter, so entries from one loop
                // are one apart. Traced for portal 0 at base 80: the fighterGroup spawns at 80,
                // the two heavyFighterGroup entries at 80 and 81, and the two
                // advancedFighterGroup1 entries at 80 and 81, five entries in all.
                cfm = new CampaignFleetMakeup();

                cfm.type = "fighterGroup";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 0;
                cfm.timeToSpawn = 80 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            for (int i = 0; i < 2; i++)
            {
                cfm = new CampaignFleetMakeup();

                cfm.type = "heavyFighterGroup";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 0;
                cfm.timeToSpawn = 80 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            for (int i = 0; i < 2; i++)
            {
                cfm = new CampaignFleetMakeup();

                cfm.type = "advancedFighterGroup1";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 0;
                cfm.timeToSpawn = 80 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            //Wave 2
            for (int i = 0; i < 5; i++)
            {
                // Portal 0's second batch comes at 320: five heavyFighterGroup entries at 320 to
                // 324 and three frigate1Group entries at 320 to 322. 320 is also the base time of
                // the second batches from portals 1 and 2, so the last batch comes from all three
                // portals together.
                cfm = new CampaignFleetMakeup();

                cfm.type = "heavyFighterGroup";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 0;
                cfm.timeToSpawn = 320 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            for (int i = 0; i < 3; i++)
            {
                cfm = new CampaignFleetMakeup();

                cfm.type = "frigate1Group";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 0;
                cfm.timeToSpawn = 320 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            //Wave 3
            for (int i = 0; i < 3; i++)
            {
                // Portal 1's first batch comes at 160 and holds nine entries: three
                // heavyFighterGroup, one fighterGroup, two advancedFighterGroup1 and three
                // frigate1Group. The first-batch base times 80, 160 and 240 step by 80 from portal
                // to portal.
                cfm = new CampaignFleetMakeup();

                cfm.type = "heavyFighterGroup";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 1;
                cfm.timeToSpawn = 160 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            for (int i = 0; i < 1; i++)
            {
                cfm = new CampaignFleetMakeup();

                cfm.type = "fighterGroup";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 1;
                cfm.timeToSpawn = 160 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            for (int i = 0; i < 2; i++)
            {
                cfm = new CampaignFleetMakeup();

                cfm.type = "advancedFighterGroup1";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 1;
                cfm.timeToSpawn = 160 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            for (int i = 0; i < 3; i++)
            {
                cfm = new CampaignFleetMakeup();

                cfm.type = "frigate1Group";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 1;
                cfm.timeToSpawn = 160 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            //Wave4
            for (int i = 0; i < 3; i++)
            {
                // Portal 1's second batch at 320 has eight entries: three heavyFighterGroup, three
                // advancedFighterGroup1, one frigate4Group and the upgraded cruiser that follows.
                cfm = new CampaignFleetMakeup();

                cfm.type = "heavyFighterGroup";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 1;
                cfm.timeToSpawn = 320 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            for (int i = 0; i < 3; i++)
            {
                cfm = new CampaignFleetMakeup();

                cfm.type = "advancedFighterGroup1";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 1;
                cfm.timeToSpawn = 320 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            for (int i = 0; i < 1; i++)
            {
                cfm = new CampaignFleetMakeup();

                cfm.type = "frigate4Group";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 1;
                cfm.timeToSpawn = 320 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            for (int i = 0; i < 1; i++)
            {
                // The cruiser is the only enemy2 makeup that carries upgrades: ten of them, at
                // node indexes 0 to 9, each marked 100 percent done. It is also the only one given
                // a startingExp, which is 0.
                cfm = new CampaignFleetMakeup();

                cfm.type = "cruiser1";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 1;
                cfm.timeToSpawn = 320 + i;

                inGame.LookupUnitTypeInfo(cfm.type);
                cfm.startingExp = 0;

                // Each upgrade uses a fresh CampaignUnitUpgrade. By node index 0 to 9, the
                // upgradeType values are 4, 7, 2, 3, 1, 3, 2, 3, 1, 3.
                CampaignUnitUpgrade cu;

                cu = new CampaignUnitUpgrade();

                cu.percentDone = 100;
                cu.upgradeType = 4;
                cu.nodeIndex = 0;

                cfm.unitUpgrades.Add(cu);

                cu = new CampaignUnitUpgrade();

                cu.percentDone = 100;
                cu.upgradeType = 7;
                cu.nodeIndex = 1;

                cfm.unitUpgrades.Add(cu);

                cu = new CampaignUnitUpgrade();

                cu.percentDone = 100;
                cu.upgradeType = 2;
                cu.nodeIndex = 2;

                cfm.unitUpgrades.Add(cu);

                cu = new CampaignUnitUpgrade();

                cu.percentDone = 100;
                cu.upgradeType = 3;
                cu.nodeIndex = 3;

                cfm.unitUpgrades.Add(cu);

                cu = new CampaignUnitUpgrade();

                cu.percentDone = 100;
                cu.upgradeType = 1;
                cu.nodeIndex = 4;

                cfm.unitUpgrades.Add(cu);

                cu = new CampaignUnitUpgrade();

                cu.percentDone = 100;
                cu.upgradeType = 3;
                cu.nodeIndex = 5;

                cfm.unitUpgrades.Add(cu);

                cu = new CampaignUnitUpgrade();

                cu.percentDone = 100;
                cu.upgradeType = 2;
                cu.nodeIndex = 6;

                cfm.unitUpgrades.Add(cu);

                cu = new CampaignUnitUpgrade();

                cu.percentDone = 100;
                cu.upgradeType = 3;
                cu.nodeIndex = 7;

                cfm.unitUpgrades.Add(cu);

                cu = new CampaignUnitUpgrade();

                cu.percentDone = 100;
                cu.upgradeType = 1;
                cu.nodeIndex = 8;

                cfm.unitUpgrades.Add(cu);

                cu = new CampaignUnitUpgrade();

                cu.percentDone = 100;
                cu.upgradeType = 3;
                cu.nodeIndex = 9;

                cfm.unitUpgrades.Add(cu);

                cfd.fleetMakeup.Add(cfm);
            }

            for (int i = 0; i < 1; i++)
            {
                // Portal 2's first batch comes at 240 and holds eight entries: one fighterGroup,
                // two advancedFighterGroup1, two heavyFighterGroup, two frigate4Group and one
                // frigate1Group, spawning at 240 and 241.
                cfm = new CampaignFleetMakeup();

                cfm.type = "fighterGroup";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 2;
                cfm.timeToSpawn = 240 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            for (int i = 0; i < 2; i++)
            {
                cfm = new CampaignFleetMakeup();

                cfm.type = "advancedFighterGroup1";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 2;
                cfm.timeToSpawn = 240 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            for (int i = 0; i < 2; i++)
            {
                cfm = new CampaignFleetMakeup();

                cfm.type = "heavyFighterGroup";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 2;
                cfm.timeToSpawn = 240 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            for (int i = 0; i < 2; i++)
            {
                cfm = new CampaignFleetMakeup();

                cfm.type = "frigate4Group";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 2;
                cfm.timeToSpawn = 240 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            for (int i = 0; i < 1; i++)
            {
                cfm = new CampaignFleetMakeup();

                cfm.type = "frigate1Group";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 2;
                cfm.timeToSpawn = 240 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            //wave 2
            for (int i = 0; i < 4; i++)
            {
                // Portal 2's second batch is four frigate1Group entries at 320 to 323, arriving
                // with the 320 batches from portals 0 and 1. Across every loop, enemy2 spawns 5 +
                // 8 + 9 + 8 + 8 + 4 = 42 groups.
                cfm = new CampaignFleetMakeup();

                cfm.type = "frigate1Group";
                cfm.number = 1;

                cfm.startInPortal = true;
                cfm.portalToStartIn = 2;
                cfm.timeToSpawn = 320 + i;

                cfd.fleetMakeup.Add(cfm);
            }

            // enemy2 goes into enemyPlayers last, after its portals and all 42 spawn entries are
            // set.
            enemyPlayers.Add(cfd);

            // The first dialogue screen offers three choices. Option 1 starts a set 1 battle with
            // enemy1 as an ally. Option 2 names next screen 1 and option 3 names next screen 2,
            // which are the positions at which the attack prompt and the avoid screen are added to
            // dialogueScreens below, so those numbers and that order must change together.
            CampaignDialogueData cdd;

            cdd = new CampaignDialogueData();

            cdd.eventDescription =
@"The Wreckers League's got an offer for you. We just scored a real big scrap field here, but there's an imperial fleet heading this way to try and take it away from us. We've set up defenses already but we could use some extra help, we'll give you a cut if you send some ships.
Now, I don't particularly trust you, so just send a small force, no flagships either. We'll give you control of a Command Ship till the battle's over, you can help yourself to the scrap field and build up some more ships, that should be enough to drive off these invaders.";
            cdd.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";

            CampaignDialogueOption cdo;

            cdo = new CampaignDialogueOption();

            // Option 1 carries triggerSet 1. Every outcome built for it copies that value, and the
            // triggers listing set 1 include the victory check that counts only enemy2 and the
            // commandShipDestroyed check.
            cdo.optionText = "1. Agree to help";
            cdo.resultType = "battle";
            cdo.triggerSet = 1;

            // Only enemy2 is an enemy in this battle; enemy1 and player1 are allies, and player2
            // is in neither list.
            cdo.enemiesList.Add("enemy2");
            cdo.conditionsDefeat = 0;
            cdo.conditionsVictory = 0;

            cdo.alliesList.Add("enemy1");
            cdo.alliesList.Add("player1");

            // Both battle options use the same salvage multipliers: 0.25 for ore and 0.5 for
            // credits.
            cdo.salvagesOreMultiplier = .25f;
            cdo.salvagesCreditsMultiplier = .5f;

            CampaignFactionAffect cfa;

            // Choosing option 1 raises the wreckers league relationship by 2; the base-destroyed
            // and defeat result screens below each take 2 back.
            cfa = new CampaignFactionAffect();
            cfa.factionName = "wreckers league";
            cfa.relationshipChange = 2;

            cdo.factionAffects.Add(cfa);

            CampaignBattleOutcome cbo;

            // First outcome for set 1. Its trigger list holds both victoryConditions and
            // commandShipDestroyed, which is what separates it from the next outcome, which lists
            // victoryConditions alone. Its screens report a win with the base lost and cost 2
            // relationship.
            cbo = new CampaignBattleOutcome();

            cbo.triggerSet = cdo.triggerSet;

            cbo.reconDescription = "Empty sector";

            cbo.outcomeConditionTriggers.Add("victoryConditions");
            cbo.outcomeConditionTriggers.Add("commandShipDestroyed");

            CampaignDialogueData cdd2;

            cdd2 = new CampaignDialogueData();

            // The first result screen is filled by InitDialogue from a key and the node seed
            // instead of literal text. Every outcome that starts with a result screen uses
            // battleResultsMessage1, except the plain victory outcome, which uses
            // battleResultsStore1.
            cdd2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);

            cbo.resultDialogueData.Add(cdd2);


            cdd2 = new CampaignDialogueData();

            cdd2.eventDescription = "You defeated the invading fleet but the Wreckers League's base was destroyed.";

            CampaignDialogueOption cdo2;

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "1. Continue";
            cdo2.resultType = "continue";

            cfa = new CampaignFactionAffect();
            cfa.factionName = "wreckers league";
            cfa.relationshipChange = -2;

            cdo2.factionAffects.Add(cfa);

            cdd2.dialogueOptions.Add(cdo2);
            cbo.resultDialogueData.Add(cdd2);

            // The closing screen of each outcome only describes the sector afterwards and offers a
            // single Continue.
            cdd2 = new CampaignDialogueData();

            cdd2.eventDescription = "Empty sector";

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "1. Continue";
            cdo2.resultType = "continue";

            cdd2.dialogueOptions.Add(cdo2);
            cbo.resultDialogueData.Add(cdd2);

            cdd.battleOutcomes.Add(cbo);

            // Second outcome for set 1, a victory without commandShipDestroyed. It hands over the
            // shredder module and opens a shop whose screens are linked by numbers built from
            // nextScreenBase.
            cbo = new CampaignBattleOutcome();

            cbo.triggerSet = cdo.triggerSet;

            cbo.reconDescription = "A neutral base is located in this sector.";
            cbo.outcomeConditionTriggers.Add("victoryConditions");


            cdd2 = new CampaignDialogueData();

            cdd2.InitDialogue(inGame, inSeed, "battleResultsStore1", 4);

            cbo.resultDialogueData.Add(cdd2);

            // nextScreenBase is a screen number and is not computed here. The purchase, repair and
            // station screens are added in that order, and the options aim at nextScreenBase, +1
            // and +2 in the same order. Inserting or reordering any of them means renumbering
            // every possibleNextScreens below. Example: the station's Repair Ships option goes to
            // 5 + 1 = 6.
            int nextScreenBase = 5;

            cdd2 = new CampaignDialogueData();

            cdd2.eventDescription =
@"Good job fighting off those imperials. We've got a ship shredder module that we aren't using, you can have it as a reward. Attach it to your flagship and it'll shred any ships that get close.

Thanks to all the scrap we've collected we'll be setting up a store in this sector, you can stop by to buy more ships or repair the ones you've got.";

            cdd2.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";

            cdo2 = new CampaignDialogueOption();

            // Accepting the reward moves to nextScreenBase + 2 with weight 1, the same target that
            // the shop screens return to: the station menu, which is added last.
            cdo2.optionText = "1. Accept Reward (Shredder Module)";
            cdo2.resultType = "changeScreen";

            cdo2.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenBase + 2, 1f));

            // The reward is built when the node is built. Its health is copied from the unit
            // type's maxHealth, and its id comes from NextNewCampaignUnitID, so every call of this
            // method takes a new id whether or not the option is ever chosen.
            CampaignFleetUnit cbu = new CampaignFleetUnit();

            cbu.type = "FShredder1";
            cbu.currentHealth = inGame.LookupUnitTypeInfo(cbu.type).maxHealth;
            cbu.id = inGame.NextNewCampaignUnitID();
            // The module is flagged as a flagship module but is neither attached nor a weapon
            // module, so it is handed over unattached.
            cbu.isFlagshipModule = true;
            cbu.isAttachedToFlagship = false;
            cbu.isWeaponModule = false;

            cdo2.unitsToGive.Add(cbu);

            cdd2.dialogueOptions.Add(cdo2);

            cbo.resultDialogueData.Add(cdd2);

            // Purchase screen: no text and specialType purchaseShips1. Confirm and Cancel both
            // return to nextScreenBase + 2 and differ only by their specialType, purchase or
            // cancelPurchase.
            cdd2 = new CampaignDialogueData();

            cdd2.eventDescription = "";
            cdd2.specialType = "purchaseShips1";

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "1. Confirm Purchases";
            cdo2.resultType = "changeScreen";
            cdo2.specialType = "purchase";

            cdo2.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenBase + 2, 1f));

            cdd2.dialogueOptions.Add(cdo2);

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "2. Cancel";
            cdo2.resultType = "changeScreen";
            cdo2.specialType = "cancelPurchase";

            cdo2.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenBase + 2, 1f));

            cdd2.dialogueOptions.Add(cdo2);

            cbo.resultDialogueData.Add(cdd2);

            // The repair screen is built like the purchase screen, with specialType repairShips1.
            // Confirm sets specialType repair, and both of its options return to nextScreenBase +
            // 2.
            cdd2 = new CampaignDialogueData();

            cdd2.eventDescription = "";
            cdd2.specialType = "repairShips1";

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "1. Confirm Repair";
            cdo2.resultType = "changeScreen";
            cdo2.specialType = "repair";

            cdo2.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenBase + 2, 1f));

            cdd2.dialogueOptions.Add(cdo2);

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "2. Cancel";
            cdo2.resultType = "changeScreen";

            cdo2.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenBase + 2, 1f));

            cdd2.dialogueOptions.Add(cdo2);

            cbo.resultDialogueData.Add(cdd2);

            // Station menu: Purchase Ships goes to nextScreenBase and Repair Ships to
            // nextScreenBase + 1. Continue, with resultType continue, is the only option on these
            // three screens that leaves the loop between them.
            cdd2 = new CampaignDialogueData();

            cdd2.eventDescription =
@"You have encountered a neutral station.";

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "1. Purchase Ships";
            cdo2.resultType = "changeScreen";

            cdo2.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenBase, 1f));

            cdd2.dialogueOptions.Add(cdo2);

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "2. Repair Ships";
            cdo2.resultType = "changeScreen";

            cdo2.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenBase + 1, 1f));

            cdd2.dialogueOptions.Add(cdo2);

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "3. Continue";
            cdo2.resultType = "continue";

            cdd2.dialogueOptions.Add(cdo2);

            cbo.resultDialogueData.Add(cdd2);

            cdd.battleOutcomes.Add(cbo);


            // Third outcome, keyed on defeatConditions; its failure screen costs 2 wreckers league
            // relationship.
            cbo = new CampaignBattleOutcome();

            cbo.triggerSet = cdo.triggerSet;

            cbo.reconDescription = "Empty sector";
            cbo.outcomeConditionTriggers.Add("defeatConditions");


            cdd2 = new CampaignDialogueData();

            cdd2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);

            cbo.resultDialogueData.Add(cdd2);

            cdd2 = new CampaignDialogueData();

            cdd2.eventDescription = "You failed to defeat the invading fleet.";

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "1. Continue";
            cdo2.resultType = "continue";

            cdd2.dialogueOptions.Add(cdo2);

            cfa = new CampaignFactionAffect();
            cfa.factionName = "wreckers league";
            cfa.relationshipChange = -2;

            cdo2.factionAffects.Add(cfa);

            cbo.resultDialogueData.Add(cdd2);

            cdd2 = new CampaignDialogueData();

            cdd2.eventDescription = "Empty sector";

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "1. Continue";
            cdo2.resultType = "continue";

            cdd2.dialogueOptions.Add(cdo2);

            cbo.resultDialogueData.Add(cdd2);


            cdd.battleOutcomes.Add(cbo);

            // Option 1 is added to the screen only after its three outcomes are attached. The
            // outcomes copy its triggerSet, so that value had to be final before they were built.
            cdd.dialogueOptions.Add(cdo);

            cdo = new CampaignDialogueOption();

            // Option 2 costs 3 wreckers league relationship at once and leads to screen 1 instead
            // of starting a battle itself.
            cdo.optionText = "2. Attack both the Wreckers and the invading fleet";
            cdo.resultType = "changeScreen";

            cdo.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1f));

            cfa = new CampaignFactionAffect();
            cfa.factionName = "wreckers league";
            cfa.relationshipChange = -3;

            cdo.factionAffects.Add(cfa);

            cdd.dialogueOptions.Add(cdo);

            cdo = new CampaignDialogueOption();

            // Option 3 leads to screen 2 with no faction change.
            cdo.optionText = "3. Decline the request and move on to the next sector";
            cdo.resultType = "changeScreen";

            cdo.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1f));

            cdd.dialogueOptions.Add(cdo);

            dialogueScreens.Add(cdd);

            //wreckers base
            cdd = new CampaignDialogueData();

            // Screen 1, reached through option 2, has one Battle option in trigger set 2, against
            // both enemy1 and enemy2, with only player1 allied.
            cdd.eventDescription =
@"Clearly the Interstellar Union can't be trusted. You'll regret picking a fight with the Wreckers League!";

            cdd.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";

            cdo = new CampaignDialogueOption();

            cdo.optionText = "1. Battle";
            cdo.resultType = "battle";
            cdo.triggerSet = 2;

            cdo.enemiesList.Add("enemy1");
            cdo.enemiesList.Add("enemy2");
            cdo.conditionsDefeat = 0;
            cdo.conditionsVictory = 0;

            cdo.alliesList.Add("player1");

            cdo.salvagesOreMultiplier = .25f;
            cdo.salvagesCreditsMultiplier = .5f;


            // This branch lifts both limits set at the top of the method: the supply cap is
            // switched off and flagships are allowed.
            cdo.changeLimitedSupplyAmount = true;
            cdo.newHasLimitedSupplyAmount = false;

            cdo.changeAllowFlagship = true;
            cdo.allowFlagship = true;



            // Victory here needs only victoryConditions. In set 2, victoryPreConditions requires
            // both enemy1 and enemy2 to have no units. commandShipDestroyed is not listed because
            // that trigger belongs to set 1 only.
            cbo = new CampaignBattleOutcome();

            cbo.triggerSet = cdo.triggerSet;

            cbo.reconDescription = "Empty sector";

            cbo.outcomeConditionTriggers.Add("victoryConditions");


            cdd2 = new CampaignDialogueData();

            cdd2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);

            cbo.resultDialogueData.Add(cdd2);

            cdd2 = new CampaignDialogueData();

            cdd2.eventDescription = "You defeated the invading fleet and the Wreckers League.";

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "1. Continue";
            cdo2.resultType = "continue";

            cdd2.dialogueOptions.Add(cdo2);

            cbo.resultDialogueData.Add(cdd2);

            cdd2 = new CampaignDialogueData();

            cdd2.eventDescription = "Empty sector";

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "1. Continue";
            cdo2.resultType = "continue";

            cdd2.dialogueOptions.Add(cdo2);

            cbo.resultDialogueData.Add(cdd2);

            cdd.battleOutcomes.Add(cbo);

            // Defeat outcome for set 2, shaped like the set 1 defeat but with no faction change.
            cbo = new CampaignBattleOutcome();

            cbo.triggerSet = cdo.triggerSet;

            cbo.reconDescription = "Empty sector";
            cbo.outcomeConditionTriggers.Add("defeatConditions");


            cdd2 = new CampaignDialogueData();

            cdd2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);

            cbo.resultDialogueData.Add(cdd2);

            cdd2 = new CampaignDialogueData();

            cdd2.eventDescription = "You failed to defeat the invading fleet and the Wreckers League.";

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "1. Continue";
            cdo2.resultType = "continue";

            cdd2.dialogueOptions.Add(cdo2);

            cbo.resultDialogueData.Add(cdd2);

            cdd2 = new CampaignDialogueData();

            cdd2.eventDescription = "Empty sector";

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "1. Continue";
            cdo2.resultType = "continue";

            cdd2.dialogueOptions.Add(cdo2);

            cbo.resultDialogueData.Add(cdd2);


            cdd.battleOutcomes.Add(cbo);

            cdd.dialogueOptions.Add(cdo);

            // The attack prompt is the second screen added, the one option 2 names as next screen
            // 1.
            dialogueScreens.Add(cdd);

            // Screen 2, reached through option 3, has a single Continue option. Its outcome copies
            // cdo.triggerSet, which is never assigned on this option, so it takes that field's
            // default value.
            cdd = new CampaignDialogueData();

            cdd.eventDescription = "Your fleet avoids this sector.";

            cdo = new CampaignDialogueOption();

            cdo.optionText = "1. Continue";
            cdo.resultType = "continue";


            cbo = new CampaignBattleOutcome();

            cbo.triggerSet = cdo.triggerSet;

            cbo.reconDescription = "Empty sector";


            cdd2 = new CampaignDialogueData();

            cdd2.eventDescription = "Empty Sector.";

            cdo2 = new CampaignDialogueOption();

            cdo2.optionText = "1. Continue";
            cdo2.resultType = "continue";

            cdd2.dialogueOptions.Add(cdo2);

            cbo.resultDialogueData.Add(cdd2);

            cdd.battleOutcomes.Add(cbo);

            cdd.dialogueOptions.Add(cdo);

            // Added third, this is the screen option 3 names as 2.
            dialogueScreens.Add(cdd);


            // Triggers follow. Each one lists the trigger sets it joins, the conditions that must
            // hold and the results to run. Other triggers and the battle outcomes above refer to
            // them by idString, so renaming an id means updating every such reference.
            Trigger t;

            t = new Trigger();

            t.idString = "firstMarkers";

            // The opening markers join sets 1, 2 and 3 and have no condition attached, so nothing
            // in this trigger waits.
            t.triggerSets.Add(1);
            t.triggerSets.Add(2);
            t.triggerSets.Add(3);

            TriggerResultDisplayAreaMarker trma;


            //Area Markers.
            trma = new TriggerResultDisplayAreaMarker();

            // Three rings at the level portal corner grow from size 120 to 150 to 180 and last 4,
            // 7 and 10 seconds, so each larger ring outlasts the smaller ones. The same rotation
            // value is used on every marker in this method.
            trma.position = new Vector3(1400000, 0, -1400000);
            trma.size = 120;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 4;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(1400000, 0, -1400000);
            trma.size = 150;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 7;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(1400000, 0, -1400000);
            trma.size = 180;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 10;
            trma.Init(inGame);

            t.results.Add(trma);

            // Both match flags are on, so the type list and the owner list together narrow the
            // map-wide selection to enemy1's defensePlatform1 units.
            TriggerResultIgnoreUnitAI trai = new TriggerResultIgnoreUnitAI();

            // This result runs Init before its fields are set, while area markers run Init after
            // their position, size and timing; each result type keeps its own order throughout
            // this method.
            trai.Init(inGame);

            trai.updateSelectedIDs = true;

            //setup selection 
            trai.triggerUpdateSelectedIDs.entireMap = true;
            trai.triggerUpdateSelectedIDs.matchType = true;
            trai.triggerUpdateSelectedIDs.matchPlayer = true;

            trai.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            trai.triggerUpdateSelectedIDs.owners.Add("enemy1");

            t.results.Add(trai);

            triggers.Add(t);

            t = new Trigger();

            // After 2.5 seconds, on a timer not tied to the system, the game is paused.
            // introMessage fires on the same 2.5-second timer, and wave1Info unpauses only once
            // introMessage has completed.
            t.idString = "pauseSystem";

            t.triggerSets.Add(1);
            t.triggerSets.Add(2);
            t.triggerSets.Add(3);

            TriggerConditionTimer tct;

            tct = new TriggerConditionTimer();

            tct.timeRemaining = 2.5f;
            tct.tiedToSystem = false;

            t.conditions.Add(tct);

            TriggerResultTogglePause trtp;

            trtp = new TriggerResultTogglePause();

            trtp.pauseState = true;

            t.results.Add(trtp);

            triggers.Add(t);

            t = new Trigger();

            // Only set 2 moves enemy1 to team 3, taking it off team 1, which it shares with
            // player2, because in that battle enemy1 is an enemy.
            t.idString = "changeTeam";

            t.triggerSets.Add(2);

            TriggerResultChangeTeam trct;

            trct = new TriggerResultChangeTeam();

            trct.Init(inGame);
            trct.playerToChange = "enemy1";
            trct.teamToChangeTo = 3;

            t.results.Add(trct);

            triggers.Add(t);

            //Intro Message.

            t = new Trigger();

            // The objectives panel has infiniteTime set and a Next button, unlike the wave panels,
            // which run 75 seconds.
            t.idString = "introMessage";

            t.triggerSets.Add(1);
            t.triggerSets.Add(2);
            t.triggerSets.Add(3);

            tct = new TriggerConditionTimer();

            tct.timeRemaining = 2.5f;
            tct.tiedToSystem = false;

            t.conditions.Add(tct);

            TriggerResultDisplayMessagePanel trdmp;

            trdmp = new TriggerResultDisplayMessagePanel();
            trdmp.Init(inGame);

            trdmp.titleString = "Objectives:";
            trdmp.messageString =
@"Fend off all waves of attacking pirates. Use the shipyards on the Command Ship provided to us to build additional units, capturing the outer ring of scrap recycling centers will provide us with more resources.

The Wreckers League Command Ship in the center of the map must survive the battle.";
            trdmp.buttonString = "Next";

            trdmp.scale = 1.15f;
            trdmp.typeText = false;
            trdmp.typingSpeed = 90;
            trdmp.timeRemaining = 10.0f;
            trdmp.fontSize = 0.9f;
            trdmp.fontType = 2;
            trdmp.infiniteTime = true;

            trdmp.heightScale = 1.0f;

            trdmp.textColor = new Color(241, 227, 159, 255);

            t.results.Add(trdmp);

            triggers.Add(t);

            //wave 1
            t = new Trigger();

            // wave1Info waits for introMessage to complete, then unpauses the game and shows the
            // first wave panel with its timer visible.
            t.idString = "wave1Info";

            t.triggerSets.Add(1);
            t.triggerSets.Add(2);
            t.triggerSets.Add(3);

            TriggerConditionTriggersCompleted tctc;

            //After intro message.
            tctc = new TriggerConditionTriggersCompleted();
            tctc.triggerStrings.Add("introMessage");

            t.conditions.Add(tctc);

            TriggerResultTogglePause trtp4;

            trtp4 = new TriggerResultTogglePause();

            trtp4.pauseState = false;

            t.results.Add(trtp4);

            // Every wave panel uses an empty message, scale 1.15, heightScale 0.2, showTimer on
            // and a 75-second timeRemaining.
            TriggerResultDisplayWaveInfo trdwi;
            trdwi = new TriggerResultDisplayWaveInfo();
            trdwi.Init(inGame);

            trdwi.titleString = "Wave 1:";
            trdwi.messageString = "";
            trdwi.buttonString = "Close";

            trdwi.scale = 1.15f;
            trdwi.typeText = false;
            trdwi.typingSpeed = 90;
            trdwi.timeRemaining = 75f;
            trdwi.fontSize = 0.85f;
            trdwi.fontType = 2;
            trdwi.infiniteTime = false;

            trdwi.heightScale = .2f;

            trdwi.showTimer = true;

            trdwi.textColor = new Color(241, 227, 159, 255);

            t.results.Add(trdwi);

            //Area Markers.
            trma = new TriggerResultDisplayAreaMarker();

            // The wave 1 markers sit on enemy2's own portal at (+X, +Z). Sizes 120, 150 and 180
            // last 35, 55 and 75 seconds, so the largest ends with the 75-second panel.
            trma.position = new Vector3(1400000, 0, 1400000);
            trma.size = 120;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 35;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(1400000, 0, 1400000);
            trma.size = 150;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 55;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(1400000, 0, 1400000);
            trma.size = 180;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 75;
            trma.Init(inGame);

            t.results.Add(trma);


            triggers.Add(t);

            //wave 2
            t = new Trigger();

            // wave2Info is chained after wave1Info completes, and each later wave trigger waits on
            // the one before it in the same way.
            t.idString = "wave2Info";

            t.triggerSets.Add(1);
            t.triggerSets.Add(2);
            t.triggerSets.Add(3);

            tctc = new TriggerConditionTriggersCompleted();
            tctc.triggerStrings.Add("wave1Info");

            t.conditions.Add(tctc);


            trdwi = new TriggerResultDisplayWaveInfo();
            trdwi.Init(inGame);

            trdwi.titleString = "Wave 2:";
            trdwi.messageString = "";
            trdwi.buttonString = "Close";

            trdwi.scale = 1.15f;
            trdwi.typeText = false;
            trdwi.typingSpeed = 90;
            trdwi.timeRemaining = 75f;
            trdwi.fontSize = 0.85f;
            trdwi.fontType = 2;
            trdwi.infiniteTime = false;

            trdwi.heightScale = .2f;

            trdwi.showTimer = true;

            trdwi.textColor = new Color(241, 227, 159, 255);

            t.results.Add(trdwi);

            //Area Markers.
            trma = new TriggerResultDisplayAreaMarker();

            // The wave 2 markers sit on enemy2's first extra portal at (-X, +Z).
            trma.position = new Vector3(-1400000, 0, 1400000);
            trma.size = 120;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 35;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(-1400000, 0, 1400000);
            trma.size = 150;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 55;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(-1400000, 0, 1400000);
            trma.size = 180;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 75;
            trma.Init(inGame);

            t.results.Add(trma);

            triggers.Add(t);

            //wave 3
            t = new Trigger();

            t.idString = "wave3Info";

            t.triggerSets.Add(1);
            t.triggerSets.Add(2);
            t.triggerSets.Add(3);

            tctc = new TriggerConditionTriggersCompleted();
            tctc.triggerStrings.Add("wave2Info");

            t.conditions.Add(tctc);


            trdwi = new TriggerResultDisplayWaveInfo();
            trdwi.Init(inGame);

            trdwi.titleString = "Wave 3:";
            trdwi.messageString = "";
            trdwi.buttonString = "Close";

            trdwi.scale = 1.15f;
            trdwi.typeText = false;
            trdwi.typingSpeed = 90;
            trdwi.timeRemaining = 75f;
            trdwi.fontSize = 0.85f;
            trdwi.fontType = 2;
            trdwi.infiniteTime = false;

            trdwi.heightScale = .2f;

            trdwi.showTimer = true;

            trdwi.textColor = new Color(241, 227, 159, 255);

            t.results.Add(trdwi);

            //Area Markers.
            trma = new TriggerResultDisplayAreaMarker();

            // The wave 3 markers sit on enemy2's second extra portal at (-X, -Z).
            trma.position = new Vector3(-1400000, 0, -1400000);
            trma.size = 120;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 35;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(-1400000, 0, -1400000);
            trma.size = 150;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 55;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(-1400000, 0, -1400000);
            trma.size = 180;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 75;
            trma.Init(inGame);

            t.results.Add(trma);

            triggers.Add(t);

            //wave 4
            t = new Trigger();

            // wave4Info shows rings at all four corners: the second extra portal, the level
            // portal, the first extra portal and enemy2's own portal, in that order. The final
            // spawn batch, at base time 320, uses all three enemy2 portals.
            t.idString = "wave4Info";

            t.triggerSets.Add(1);
            t.triggerSets.Add(2);
            t.triggerSets.Add(3);

            tctc = new TriggerConditionTriggersCompleted();
            tctc.triggerStrings.Add("wave3Info");

            t.conditions.Add(tctc);


            trdwi = new TriggerResultDisplayWaveInfo();
            trdwi.Init(inGame);

            trdwi.titleString = "Wave 4:";
            trdwi.messageString = "";
            trdwi.buttonString = "Close";

            trdwi.scale = 1.15f;
            trdwi.typeText = false;
            trdwi.typingSpeed = 90;
            trdwi.timeRemaining = 75f;
            trdwi.fontSize = 0.85f;
            trdwi.fontType = 2;
            trdwi.infiniteTime = false;

            trdwi.heightScale = .2f;

            trdwi.showTimer = true;

            trdwi.textColor = new Color(241, 227, 159, 255);

            t.results.Add(trdwi);

            //Area Markers.
            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(-1400000, 0, -1400000);
            trma.size = 120;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 35;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(-1400000, 0, -1400000);
            trma.size = 150;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 55;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(-1400000, 0, -1400000);
            trma.size = 180;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 75;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(1400000, 0, -1400000);
            trma.size = 120;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 35;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(1400000, 0, -1400000);
            trma.size = 150;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 55;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(1400000, 0, -1400000);
            trma.size = 180;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 75;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(-1400000, 0, 1400000);
            trma.size = 120;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 35;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(-1400000, 0, 1400000);
            trma.size = 150;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 55;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(-1400000, 0, 1400000);
            trma.size = 180;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 75;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(1400000, 0, 1400000);
            trma.size = 120;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 35;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(1400000, 0, 1400000);
            trma.size = 150;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 55;
            trma.Init(inGame);

            t.results.Add(trma);

            trma = new TriggerResultDisplayAreaMarker();

            trma.position = new Vector3(1400000, 0, 1400000);
            trma.size = 180;
            trma.rotation = new Vector3(0, 0.34905556f, 0);

            trma.infiniteTime = false;
            trma.timeRemaining = 75;
            trma.Init(inGame);

            t.results.Add(trma);


            triggers.Add(t);


            t = new Trigger();

            // setAggressive has isContinuing set, and its 2.5-second timer is tiedToSystem, unlike
            // the pause and intro timers. Each result selects every unit of one owner across the
            // map, with matchType off so unit type is ignored: one result covers enemy1 and the
            // other enemy2.
            t.idString = "setAggressive";

            t.isContinuing = true;

            t.triggerSets.Add(1);
            t.triggerSets.Add(2);
            t.triggerSets.Add(3);

            tct = new TriggerConditionTimer();

            tct.timeRemaining = 2.5f;
            tct.tiedToSystem = true;

            t.conditions.Add(tct);

            TriggerResultSetUnitStance trsus;
            trsus = new TriggerResultSetUnitStance();

            trsus.updateSelectedIDs = true;
            trsus.triggerUpdateSelectedIDs.entireMap = true;
            trsus.triggerUpdateSelectedIDs.matchType = false;
            trsus.triggerUpdateSelectedIDs.matchPlayer = true;
            trsus.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trsus.stance = "aggressive";

            t.results.Add(trsus);

            trsus = new TriggerResultSetUnitStance();

            trsus.updateSelectedIDs = true;
            trsus.triggerUpdateSelectedIDs.entireMap = true;
            trsus.triggerUpdateSelectedIDs.matchType = false;
            trsus.triggerUpdateSelectedIDs.matchPlayer = true;
            trsus.triggerUpdateSelectedIDs.owners.Add("enemy2");
            trsus.stance = "aggressive";

            t.results.Add(trsus);

            triggers.Add(t);

            //Victory conditions and such.
            t = new Trigger();

            // Two triggers share the id victoryPreConditions, one for each set. In set 1 it
            // requires only that enemy2 have no units, not counting capturable buildings; the set
            // 2 version adds the same check for enemy1. victoryConditions waits on this id by
            // name.
            t.idString = "victoryPreConditions";

            t.triggerSets.Add(1);

            TriggerConditionPlayerHasNoUnits tcph;

            tcph = new TriggerConditionPlayerHasNoUnits();
            tcph.playerName = "enemy2";
            tcph.includeCapturableBuildings = false;

            t.conditions.Add(tcph);

            triggers.Add(t);

            //for wreckers league battle
            t = new Trigger();

            t.idString = "victoryPreConditions";

            t.triggerSets.Add(2);

            tcph = new TriggerConditionPlayerHasNoUnits();
            tcph.playerName = "enemy2";
            tcph.includeCapturableBuildings = false;

            t.conditions.Add(tcph);

            tcph = new TriggerConditionPlayerHasNoUnits();
            tcph.playerName = "enemy1";
            tcph.includeCapturableBuildings = false;

            t.conditions.Add(tcph);

            triggers.Add(t);

            t = new Trigger();

            // victoryConditions joins sets 1 and 2. Once victoryPreConditions has completed, a
            // 1-second timer with waitForOtherConditions runs, and the shared victory results come
            // from AddVictoryTriggerResults.
            t.idString = "victoryConditions";

            t.triggerSets.Add(1);
            t.triggerSets.Add(2);

            tctc = new TriggerConditionTriggersCompleted();
            tctc.triggerStrings.Add("victoryPreConditions");

            t.conditions.Add(tctc);

            tct = new TriggerConditionTimer();

            tct.timeRemaining = 1.0f;
            tct.tiedToSystem = false;
            tct.waitForOtherConditions = true;

            t.conditions.Add(tct);

            AddVictoryTriggerResults(inGame, t);

            triggers.Add(t);

            t = new Trigger();

            // Set 1 only: this trigger watches enemy1's CommandShip units across the map. The
            // first set 1 outcome lists its id together with victoryConditions.
            t.idString = "commandShipDestroyed";

            t.triggerSets.Add(1);

            TriggerConditionUnitsDestroyed2 tcub;

            tcub = new TriggerConditionUnitsDestroyed2();

            tcub.updateSelectedIDs = true;

            //setup selection 
            tcub.triggerUpdateSelectedIDs.entireMap = true;
            tcub.triggerUpdateSelectedIDs.matchType = true;
            tcub.triggerUpdateSelectedIDs.matchPlayer = true;

            tcub.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tcub.triggerUpdateSelectedIDs.unitTypes.Add("CommandShip");

            t.conditions.Add(tcub);


            triggers.Add(t);


            t = new Trigger();

            // defeatPreConditions joins sets 1 and 2 and checks that the named player has no
            // units.
            t.idString = "defeatPreConditions";

            t.triggerSets.Add(1);
            t.triggerSets.Add(2);

            tcph = new TriggerConditionPlayerHasNoUnits();
            tcph.playerName = "player";

            t.conditions.Add(tcph);

            triggers.Add(t);

            t = new Trigger();

            // defeatConditions lists sets 1 to 3, waits for defeatPreConditions and a 1-second
            // timer, then takes the shared defeat results from AddDefeatTriggerResults. The defeat
            // outcomes on both battle screens name this id.
            t.idString = "defeatConditions";

            t.triggerSets.Add(1);
            t.triggerSets.Add(2);
            t.triggerSets.Add(3);

            tctc = new TriggerConditionTriggersCompleted();
            tctc.triggerStrings.Add("defeatPreConditions");

            t.conditions.Add(tctc);

            tct = new TriggerConditionTimer();

            tct.timeRemaining = 1.0f;
            tct.tiedToSystem = false;

            t.conditions.Add(tct);

            AddDefeatTriggerResults(inGame, t);

            triggers.Add(t);
        }
    }
}
