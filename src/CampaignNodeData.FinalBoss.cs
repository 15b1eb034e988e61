/*
 * Builds the final boss battle node by filling this node's shared collections. The enemyPlayers
 * list gets a boss base fleet and a portal reinforcement fleet, dialogueScreens gets four screens,
 * and triggers gets the scripted fight. The boss is a CommandCenter placed at the origin; its
 * extra modules, shield cap, armor and spawn counts depend on campaignData.difficulty. Allied help
 * is picked from campaignData.characters relationships, with ties broken by a Random seeded from
 * inSeed, so the same seed and data give the same pick. Most phases are triggers that name other
 * triggers by idString, so every id and the strings that reference it must change together.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.IO.Compression;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Sets every level field and appends the screens and triggers for this node. Only
        /// enemyPlayers is cleared below. The dialogueScreens and triggers lists are only added to,
        /// so a second call on the same object would add every screen and trigger again.
        /// </summary>
        public void NodeFinalBoss(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "finalBoss";
            // The sector is square. The player portal and spawn point (about 1.5 to 1.6 million on
            // X and Z) and the enemy2 portal at (1600000, 0, -1600000) all lie far from the
            // origin, where the boss base stands.
            levelSystemWidth = 3800000;
            levelSystemLength = 3800000;
            levelType = 1;
            // Both salvage multipliers are zeroed here. The battle option below zeroes its own
            // multipliers too and gives fixed salvage amounts instead.
            salvagesCreditsMultiplier = 0f;
            salvagesOreMultiplier = 0f;
            matchPlayerFleetMultiplier = 0.5f;
            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 500;
            allowCommandShip = true;
            allowFlagship = true;
            // Retrying is allowed, and the loss outcome ends on a "Try again." screen that leads
            // back into the node's dialogue.
            retriable = true;

            // After clearing, the list holds only the two fleets built below. Every trigger
            // selection in this method finds enemy units through the owner strings "enemy1" and
            // "enemy2" set on those fleets.
            enemyPlayers.Clear();

            hasCustomPortalPosition = true;
            portalPosition = new Vector3(1600000,0,1600000);

            // The spawn position matches the endPos of the last camera move in bossCameraIntro and
            // of the Escape skip move. Both ways of ending the intro therefore leave the camera
            // over the player's start.
            hasCustomSpawnPosition = true;
            spawnPosition = new Vector3(1500000, 0, 1500000);

            // First enemy fleet, owned by "enemy1": the boss base itself. It has no fleet portal,
            // so its only starting unit is the CommandCenter makeup built below. It shares team 2
            // with the reinforcement fleet.
            CampaignFleetData aiFleet = new CampaignFleetData();
            aiFleet.owner = "enemy1";
            aiFleet.faction = "empire";
            aiFleet.color = Color.Red;
            aiFleet.team = 2;
            aiFleet.hasFleetPortal = false;
            aiFleet.useNormalBehaviors = false;
            aiFleet.minimumConfrontation = 20;
            aiFleet.campaignRushOverride = true;
            aiFleet.scoutsEnabled = false;
            aiFleet.startingTechLevel = 4;

            CampaignFleetMakeup makeup = new CampaignFleetMakeup();

            makeup = new CampaignFleetMakeup();
            // Single CommandCenter pinned at the origin. Almost every trigger below finds it by
            // type "CommandCenter" plus owner "enemy1" within a small radius (10000 to 200000) of
            // (0,0,0). If specialStartPos is moved, those selections would find nothing.
            makeup.type = "CommandCenter";
            makeup.percent = 0f;
            makeup.number = 1;
            makeup.hasSpecialStartPos = true;
            makeup.specialStartPos = new Vector3(0f, 0f, 0f);
            makeup.hasSpecialStartRot = true;
            makeup.specialStartRot = -(float)Math.PI*0.5f;
            // Three superLaser modules ring the core. One sits 150000 straight out at rotation π.
            // The other two sit at (±200000, 0, 150000), which is sqrt(200000² + 150000²) = 250000
            // from the centre, at rotations ±π/3. The superweapon triggers select them by type
            // "superLaser" and owner "enemy1".
            SubSystemBuilding building = new SubSystemBuilding();
            building = new SubSystemBuilding();
            building.type = "superLaser";
            building.offset = new Vector3(0f, 0f, -150000f);
            building.rotation = (float)Math.PI;
            makeup.subSystemBuildings.Add(building);
            building = new SubSystemBuilding();
            building.type = "superLaser";
            building.offset = new Vector3(200000f, 0f, 150000f);
            building.rotation = (float)Math.PI/3f;
            makeup.subSystemBuildings.Add(building);
            building = new SubSystemBuilding();
            building.type = "superLaser";
            building.offset = new Vector3(-200000f, 0f, 150000f);
            building.rotation = -(float)Math.PI/3f;
            makeup.subSystemBuildings.Add(building);
            // Nine reactors share the zero offset. With the extra reactor at z 50000, every
            // difficulty starts with ten reactors. Normal adds one more for 11, and hard adds two
            // more for 12.
            for (int i = 0; i < 9; i++)
            {
            building = new SubSystemBuilding();
            building.type = "reactor";
            building.offset = new Vector3(0f, 0f, 0f);
            makeup.subSystemBuildings.Add(building);
            }
            building = new SubSystemBuilding();
            building.type = "reactor";
            building.offset = new Vector3(0f, 0f, 50000f);
            makeup.subSystemBuildings.Add(building);
            building = new SubSystemBuilding();
            building.type = "gatlingTurret";
            building.offset = new Vector3(0f, 0f, 50000f);
            makeup.subSystemBuildings.Add(building);

            // This loop runs once, adding one reactor and one plasmaTurret at (0, 0, 50000), the
            // same offset used for the gatlingTurret.
            if (inGame.campaignData.difficulty == "normal")
            {
                for (int i = 0; i < 1; i++)
                {
                    building = new SubSystemBuilding();
                    building.type = "reactor";
                    building.offset = new Vector3(0f, 0f, 50000f);
                    makeup.subSystemBuildings.Add(building);
                    building = new SubSystemBuilding();
                    building.type = "plasmaTurret";
                    building.offset = new Vector3(0f, 0f, 50000f);
                    makeup.subSystemBuildings.Add(building);
                }
            }
            // Hard adds two mirrored reactor and waveTurret pairs at x = ±20000, z = -50000. Easy,
            // and any difficulty string other than "normal" or "hard", gets none of these extra
            // modules.
            if (inGame.campaignData.difficulty == "hard")
            {
            building = new SubSystemBuilding();
            building.type = "reactor";
            building.offset = new Vector3(20000f, 0f, -50000f);
            makeup.subSystemBuildings.Add(building);
            building = new SubSystemBuilding();
            building.type = "waveTurret";
            building.offset = new Vector3(20000f, 0f, -50000f);
            makeup.subSystemBuildings.Add(building);
            building = new SubSystemBuilding();
            building.type = "reactor";
            building.offset = new Vector3(-20000f, 0f, -50000f);
            makeup.subSystemBuildings.Add(building);
            building = new SubSystemBuilding();
            building.type = "waveTurret";
            building.offset = new Vector3(-20000f, 0f, -50000f);
            makeup.subSystemBuildings.Add(building);
            }

            // All sub-buildings travel inside this one makeup entry. The boss is a single unit
            // with attached modules, and later triggers reach those modules through
            // includeAllConnectedModules.
            aiFleet.fleetMakeup.Add(makeup);
            enemyPlayers.Add(aiFleet);

            // Second enemy fleet, owned by "enemy2", on the same team 2. Its units start in a
            // portal placed at (1600000, 0, -1600000), away from the player's portal at (1600000,
            // 0, 1600000).
            aiFleet = new CampaignFleetData();
            aiFleet.owner = "enemy2";
            aiFleet.faction = "empire";
            aiFleet.campaignRushOverride = true;
            aiFleet.color = Color.Red;
            aiFleet.team = 2;
            aiFleet.hasFleetPortal = true;
            aiFleet.scoutsEnabled = false;
            aiFleet.useNormalBehaviors = false;
            aiFleet.productionEnabled = false;
            aiFleet.minimumConfrontation = 10;
            aiFleet.hasCustomPortalPosition = true;
            aiFleet.customPortalPosition = new Vector3(1600000, 0, -1600000);
            // All five group entries below share this 11-second spawn time. The cruiser entry
            // after them sets no timeToSpawn, so it keeps whatever default CampaignFleetMakeup
            // gives.
            float reinforceTime = 11f;

            // Reinforcement counts: 4 advancedFighterGroup1, 4 heavyFighterGroup, 2 frigate1Group,
            // 2 frigate4Group and 1 frigate5Group, which is 13 group entries' worth of units, plus
            // the cruiser below.
            makeup = new CampaignFleetMakeup();
            makeup.type = "advancedFighterGroup1";
            makeup.number = 4;
            makeup.startInPortal = true;
            makeup.timeToSpawn = reinforceTime;
            aiFleet.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "heavyFighterGroup";
            makeup.number = 4;
            makeup.startInPortal = true;
            makeup.timeToSpawn = reinforceTime;
            aiFleet.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "frigate1Group";
            makeup.number = 2;
            makeup.startInPortal = true;
            makeup.timeToSpawn = reinforceTime;
            aiFleet.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "frigate4Group";
            makeup.number = 2;
            makeup.startInPortal = true;
            makeup.timeToSpawn = reinforceTime;
            aiFleet.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "frigate5Group";
            makeup.number = 1;
            makeup.startInPortal = true;
            makeup.timeToSpawn = reinforceTime;
            aiFleet.fleetMakeup.Add(makeup);

            // This loop runs once, so one upgraded cruiser joins the fleet. Raising the bound
            // would add more cruiser entries, each with its own full upgrade list, because the
            // makeup is created and added inside the loop.
            for (int i = 0; i < 1; i++)
            {
            makeup = new CampaignFleetMakeup();
            makeup.type = "cruiser1";
            makeup.number = 1;
            makeup.startInPortal = true;
            UnitTypeInfo shipInfo = inGame.LookupUnitTypeInfo(makeup.type);
            makeup.startingExp = 0;
            // Ten upgrades follow, with nodeIndex running 0 through 9 in step with the order they
            // are added, each at percentDone 100. The nodeIndex sequence must stay contiguous if
            // an entry is inserted or removed.
            CampaignUnitUpgrade upgrade = new CampaignUnitUpgrade();
            //add shield
            upgrade.percentDone = 100f;
            upgrade.upgradeType = 4;
            upgrade.nodeIndex = 0;
            makeup.unitUpgrades.Add(upgrade);
            //add engines
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100f;
            upgrade.upgradeType = 7;
            upgrade.nodeIndex = 1;
            makeup.unitUpgrades.Add(upgrade);
            //add refactory
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100f;
            upgrade.upgradeType = 2;
            upgrade.nodeIndex = 2;
            makeup.unitUpgrades.Add(upgrade);
            //add refactory vents
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100f;
            upgrade.upgradeType = 3;
            upgrade.nodeIndex = 3;
            makeup.unitUpgrades.Add(upgrade);
            //main phaser
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100f;
            upgrade.upgradeType = 1;
            upgrade.nodeIndex = 4;
            makeup.unitUpgrades.Add(upgrade);
            //main phaser vents
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100f;
            upgrade.upgradeType = 3;
            upgrade.nodeIndex = 5;
            makeup.unitUpgrades.Add(upgrade);
            //add refactory
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100f;
            upgrade.upgradeType = 2;
            upgrade.nodeIndex = 6;
            makeup.unitUpgrades.Add(upgrade);
            //add refactory vents
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100f;
            upgrade.upgradeType = 3;
            upgrade.nodeIndex = 7;
            makeup.unitUpgrades.Add(upgrade);
            //main gun
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100f;
            upgrade.upgradeType = 1;
            upgrade.nodeIndex = 8;
            makeup.unitUpgrades.Add(upgrade);
            //main gun vents
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100f;
            upgrade.upgradeType = 3;
            upgrade.nodeIndex = 9;
            makeup.unitUpgrades.Add(upgrade);

            // Adding the makeup inside the loop body is what ties the number of cruisers to the
            // loop count.
            aiFleet.fleetMakeup.Add(makeup);
            }
            enemyPlayers.Add(aiFleet);

            // Seeded from inSeed, so the ally choice repeats for the same seed. Because of &&
            // short-circuiting, NextDouble is drawn only when a relationship exactly equals the
            // current best. Reordering characters or adding ties changes which later draws each
            // comparison receives.
            Random rand = new Random(inSeed);
            List<CampaignNodeChance> chances = new List<CampaignNodeChance>();
            CampaignNodeChance chance = new CampaignNodeChance();
            // The literal string "null" marks that no qualifying character was found. It is tested
            // by string comparison throughout, not by reference null.
            string withCorp = "null";
            float bestRel = -1;
            // Finds the best-liked of the four names listed. Only relationships of 0 or more
            // count, because bestRel starts at -1 and each branch also requires relationship >= 0.
            // Example: relationships -0.2, 0.4 and 0.4 give -0.2 skipped, the first 0.4 taken, and
            // the second 0.4 replacing it only if the coin flip exceeds 0.5.
            for (int i = 0; i < inGame.campaignData.characters.Count; i++)
            {
                if (inGame.campaignData.characters[i].name == "fire hawks" || inGame.campaignData.characters[i].name == "corsair's bastion" || inGame.campaignData.characters[i].name == "wreckers league" || inGame.campaignData.characters[i].name == "alpha exiles")
                {
                    if (inGame.campaignData.characters[i].relationship >= 0f && inGame.campaignData.characters[i].relationship > bestRel)
                    {
                        bestRel = inGame.campaignData.characters[i].relationship;
                        withCorp = inGame.campaignData.characters[i].name;
                    }
                    else if (inGame.campaignData.characters[i].relationship >= 0f && inGame.campaignData.characters[i].relationship == bestRel && rand.NextDouble() > 0.5)
                    {
                        bestRel = inGame.campaignData.characters[i].relationship;
                        withCorp = inGame.campaignData.characters[i].name;
                    }
                }
            }

            // Same selection over every character whose name is not one of the four. bestRel is
            // reset to -1 but rand is not re-seeded, so this pass continues the random stream left
            // by the first pass.
            string withPirate = "null";
            bestRel = -1;
            for (int i = 0; i < inGame.campaignData.characters.Count; i++)
            {
                if (inGame.campaignData.characters[i].name != "fire hawks" && inGame.campaignData.characters[i].name != "corsair's bastion" && inGame.campaignData.characters[i].name != "wreckers league" && inGame.campaignData.characters[i].name != "alpha exiles")
                {
                    if (inGame.campaignData.characters[i].relationship >= 0f && inGame.campaignData.characters[i].relationship > bestRel)
                    {
                        bestRel = inGame.campaignData.characters[i].relationship;
                        withPirate = inGame.campaignData.characters[i].name;
                    }
                    else if (inGame.campaignData.characters[i].relationship >= 0f && inGame.campaignData.characters[i].relationship == bestRel && rand.NextDouble() > 0.5)
                    {
                        bestRel = inGame.campaignData.characters[i].relationship;
                        withPirate = inGame.campaignData.characters[i].name;
                    }
                }
            }

            // Intro screen. It is the first screen appended, assuming dialogueScreens starts
            // empty. Its one option changes screen, passing 1 with weight 1f.
            CampaignDialogueData dialogue2 = new CampaignDialogueData();
            dialogue2.eventDescription = "You have reached the Imperial capital. A powerful Imperial base is stationed above the planet in this sector along with a support fleet. To overthrow the Empire, we must defeat the main Command Center.";

            CampaignDialogueOption option = new CampaignDialogueOption();
            option.optionText = "1. Continue";
            option.resultType = "changeScreen";
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1f));
            dialogue2.dialogueOptions.Add(option);

            dialogueScreens.Add(dialogue2);

            // Taunt screen with the empire portrait. Its option changes screen, passing 2.
            dialogue2 = new CampaignDialogueData();
            dialogue2.eventDescription = "The Interstellar Union will never rule the galaxy. The Empyrean Empire will crush your rebellion once and for all!";
            dialogue2.eventImageDescription = "[image][5.377][7.5][FSEmpire][n][L][.025]";

            option = new CampaignDialogueOption();
            option.optionText = "1. Continue";
            option.resultType = "changeScreen";
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1f));
            dialogue2.dialogueOptions.Add(option);

            dialogueScreens.Add(dialogue2);

            // Battle briefing screen. Its text is extended below according to which allies were
            // found, and it carries both battle outcomes.
            dialogue2 = new CampaignDialogueData();
            dialogue2.eventDescription = "We've reached the Imperial capital. You'll be facing the final Imperial boss in this sector, so be prepared for a very challenging fight. The Imperial base is located on a planet above a dense cloud layer, between 4 skyscrapers. Be ready for anything! Expect a wide variety of special attacks and enemy reinforcements.";
            // The three checks are mutually exclusive by their combinations of withPirate and
            // withCorp. When both are "null", nothing is appended. The spawn triggers further down
            // use the same two values to decide which allies actually appear.
            if (withPirate != "null" && withCorp != "null")
            {
                dialogue2.eventDescription += "\n\nSince we have maintained a positive relationship with a pirate and corporate faction, they have agreed to support us against the Empire and have provided us with some additional ships and a Command Center.";
            }
            if (withPirate == "null" && withCorp != "null")
            {
                dialogue2.eventDescription += "\n\nSince we have maintained a positive relationship with a pirate faction, they have agreed to support us against the Empire and have provided us with some additional ships.";
            }
            if (withPirate != "null" && withCorp == "null")
            {
                dialogue2.eventDescription += "\n\nSince we have maintained a positive relationship with a corporate faction, they have agreed to support us against the Empire and have provided us with a Command Center.";
            }
            dialogue2.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]";

            // The battle option links to triggerSet 1, which is the set most triggers below are
            // listed in, and names both enemy owners.
            option = new CampaignDialogueOption();
            option.optionText = "1. Battle";
            option.resultType = "battle";
            option.triggerSet = 1;
            option.enemiesList.Add("enemy1");
            option.enemiesList.Add("enemy2");
            // Multipliers are zeroed while fixed amounts of 750 credits and 1500 ore are given.
            option.conditionsVictory = 0;
            option.salvagesCreditsMultiplier = 0f;
            option.salvagesOreMultiplier = 0f;
            option.salvagesCreditsAmount = 750f;
            option.salvagesOreAmount = 1500f;
            // Thirty-second timer on system 1 under id "conditionTime1", listed in trigger set 1.
            Trigger conditionsTrigger = new Trigger();
            conditionsTrigger.idString = "conditionTime1";
            conditionsTrigger.triggerSets.Add(1);
            TriggerConditionTimer timer = new TriggerConditionTimer();
            timer.timeRemaining = 30f;
            timer.tiedToSystem = true;
            timer.systemID = 1;
            conditionsTrigger.conditions.Add(timer);
            triggers.Add(conditionsTrigger);


            // Victory outcome for the same trigger set. It names "victoryConditions", the id of
            // the last trigger built in this method, so the two strings must stay equal.
            CampaignBattleOutcome outcome = new CampaignBattleOutcome();
            outcome.triggerSet = option.triggerSet;
            outcome.reconDescription = "Empty sector";

            outcome.outcomeConditionTriggers.Add("victoryConditions");

            // The first result screen comes from the shared InitDialogue helper, which is given
            // this node's seed.
            CampaignDialogueData dialogue = new CampaignDialogueData();
            dialogue.InitDialogue(inGame,inSeed,"battleResultsMessage1",5);
            outcome.resultDialogueData.Add(dialogue);

            dialogue = new CampaignDialogueData();
            dialogue.eventDescription = "You have defeated the final Imperial boss.";

            // The continue option on the defeat message passes 6 to CampaignPossibleNextScreen.
            CampaignDialogueOption option3 = new CampaignDialogueOption();
            option3.optionText = "1. Continue";
            option3.resultType = "changeScreen";
            option3.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1f));

            // The zone-complete achievement is attached to the victory outcome unless the campaign
            // zone type is "bossRush".
            if (inGame.campaignData.zoneType != "bossRush")
            {
            AchievementData achievementData = new AchievementData();
            achievementData = new AchievementData();
            achievementData.type = "Achievement_Campaign_Zone_Complete";
            outcome.achievementDataList.Add(achievementData);
            }

            dialogue.dialogueOptions.Add(option3);
            outcome.resultDialogueData.Add(dialogue);

            // Closing narrative after victory. Its option resolves with "continue".
            dialogue = new CampaignDialogueData();
            dialogue.eventDescription = "With the Imperial capital under the control of the Interstellar Union, a new era has dawned for the galaxy. New alliances must be forged and a new order will rise. There is still much work remaining in order to restore peace and prosperity to all corners of the known galaxy, but thanks to the successful campaign of a single Rogue Fleet and its commander, the future is once again hopeful.";
            dialogue.eventImageDescription = "[image][5.377][7.5][FSUnion][n][L][.025]";

            option3 = new CampaignDialogueOption();
            option3.optionText = "1. Continue";
            option3.resultType = "continue";
            dialogue.dialogueOptions.Add(option3);

            outcome.resultDialogueData.Add(dialogue);

            // Fourth and last victory result screen. Result order is battle results, defeat
            // message, narrative, then this one.
            dialogue = new CampaignDialogueData();
            dialogue.eventDescription = "Empty sector";

            option3 = new CampaignDialogueOption();
            option3.optionText = "1. Continue";
            option3.resultType = "continue";
            dialogue.dialogueOptions.Add(option3);
            outcome.resultDialogueData.Add(dialogue);

            dialogue2.battleOutcomes.Add(outcome);

            // Loss outcome for the same trigger set. It names no outcome condition trigger here,
            // unlike the victory outcome.
            CampaignBattleOutcome outcomeLoss = new CampaignBattleOutcome();
            outcomeLoss.triggerSet = option.triggerSet;
            outcomeLoss.reconDescription = "Empty sector";

            CampaignDialogueData dialogue2Loss = new CampaignDialogueData();
            dialogue2Loss.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            outcomeLoss.resultDialogueData.Add(dialogue2Loss);

            dialogue2Loss = new CampaignDialogueData();
            dialogue2Loss.eventDescription = "You have failed to destroy the imperial boss.";

            CampaignDialogueOption option4Loss = new CampaignDialogueOption();
            option4Loss.optionText = "1. Continue";
            option4Loss.resultType = "continue";
            dialogue2Loss.dialogueOptions.Add(option4Loss);

            outcomeLoss.resultDialogueData.Add(dialogue2Loss);

            dialogue2Loss = new CampaignDialogueData();
            dialogue2Loss.eventDescription = "Try again.";

            option4Loss = new CampaignDialogueOption();
            option4Loss.optionText = "1. Continue";
            option4Loss.resultType = "changeScreen";
            // The retry option passes 0, the value that refers back to the first screen if
            // dialogueScreens started empty.
            option4Loss.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1f));
            dialogue2Loss.dialogueOptions.Add(option4Loss);

            outcomeLoss.resultDialogueData.Add(dialogue2Loss);
            dialogue2.battleOutcomes.Add(outcomeLoss);

            // The battle option is added only after both outcomes are attached. At this point
            // dialogue2 still refers to the briefing screen; it is reassigned two steps later.
            dialogue2.dialogueOptions.Add(option);

            option = new CampaignDialogueOption();
            option.optionText = "2. Leave them alone";
            option.resultType = "changeScreen";
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1f));
            // Briefing screen appended as the third screen.
            dialogueScreens.Add(dialogue2);

            // Fourth screen: avoiding the sector resolves with "continue".
            dialogue2 = new CampaignDialogueData();
            dialogue2.eventDescription = "Your fleet avoids this sector.";

            option = new CampaignDialogueOption();
            option.optionText = "1. Continue";
            option.resultType = "continue";

            dialogue2.dialogueOptions.Add(option);

            dialogueScreens.Add(dialogue2);

            Trigger introTrigger;
            TriggerConditionTimer timerIntro;
            // Shield cap per difficulty: easy 0.05, normal 0.075, hard 0.1. All three blocks use
            // the same id, "flagshipLimitShieldPercent". Only the block matching the difficulty
            // string is added, and none is added for any other string.
            if (inGame.campaignData.difficulty == "easy")
            {
            introTrigger = new Trigger();
            introTrigger.idString = "flagshipLimitShieldPercent";
            // Marked continuing and listed in sets 1, 2 and 3. A 5-second timer gates it, and it
            // applies to the enemy1 CommandCenter anywhere on the map with limitToShieldsFactor
            // set.
            introTrigger.isContinuing = true;
            introTrigger.triggerSets.Add(1);
            introTrigger.triggerSets.Add(2);
            introTrigger.triggerSets.Add(3);
            timerIntro = new TriggerConditionTimer();
            timerIntro.timeRemaining = 5f;
            timerIntro.tiedToSystem = true;
            introTrigger.conditions.Add(timerIntro);
            TriggerResultSetShields resultShield = new TriggerResultSetShields();
            resultShield.updateSelectedIDs = true;
            resultShield.triggerUpdateSelectedIDs.entireMap = true;
            resultShield.triggerUpdateSelectedIDs.matchType = true;
            resultShield.triggerUpdateSelectedIDs.matchPlayer = true;
            resultShield.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultShield.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultShield.shieldsFactor = 0.05f;
            resultShield.limitToShieldsFactor = true;
            introTrigger.results.Add(resultShield);
            triggers.Add(introTrigger);
            }

            Trigger introTrigger2;
            TriggerConditionTimer timerIntro2;
            TriggerResultSetShields resultShield2;
            // Normal-difficulty copy of the shield cap, using factor 0.075.
            if (inGame.campaignData.difficulty == "normal")
            {
            introTrigger2 = new Trigger();
            introTrigger2.idString = "flagshipLimitShieldPercent";
            introTrigger2.isContinuing = true;
            introTrigger2.triggerSets.Add(1);
            introTrigger2.triggerSets.Add(2);
            introTrigger2.triggerSets.Add(3);
            timerIntro2 = new TriggerConditionTimer();
            timerIntro2.timeRemaining = 5f;
            timerIntro2.tiedToSystem = true;
            introTrigger2.conditions.Add(timerIntro2);
            resultShield2 = new TriggerResultSetShields();
            resultShield2.updateSelectedIDs = true;
            resultShield2.triggerUpdateSelectedIDs.entireMap = true;
            resultShield2.triggerUpdateSelectedIDs.matchType = true;
            resultShield2.triggerUpdateSelectedIDs.matchPlayer = true;
            resultShield2.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultShield2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultShield2.shieldsFactor = 0.075f;
            resultShield2.limitToShieldsFactor = true;
            introTrigger2.results.Add(resultShield2);
            triggers.Add(introTrigger2);
            }

            Trigger introTrigger3;
            TriggerConditionTimer timerIntro3;
            TriggerResultSetShields resultShield3;
            // Hard-difficulty copy of the shield cap, using factor 0.1.
            if (inGame.campaignData.difficulty == "hard")
            {
            introTrigger3 = new Trigger();
            introTrigger3.idString = "flagshipLimitShieldPercent";
            introTrigger3.isContinuing = true;
            introTrigger3.triggerSets.Add(1);
            introTrigger3.triggerSets.Add(2);
            introTrigger3.triggerSets.Add(3);
            timerIntro3 = new TriggerConditionTimer();
            timerIntro3.timeRemaining = 5f;
            timerIntro3.tiedToSystem = true;
            introTrigger3.conditions.Add(timerIntro3);
            resultShield3 = new TriggerResultSetShields();
            resultShield3.updateSelectedIDs = true;
            resultShield3.triggerUpdateSelectedIDs.entireMap = true;
            resultShield3.triggerUpdateSelectedIDs.matchType = true;
            resultShield3.triggerUpdateSelectedIDs.matchPlayer = true;
            resultShield3.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultShield3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultShield3.shieldsFactor = 0.1f;
            resultShield3.limitToShieldsFactor = true;
            introTrigger3.results.Add(resultShield3);
            triggers.Add(introTrigger3);
            }

            // Opening trigger with no conditions, listed in sets 1 to 3. It applies
            // infinite-duration buffs, the boss HP panel and an AI-ignore result to enemy1 units
            // near the origin.
            Trigger introTrigger4 = new Trigger();
            introTrigger4.idString = "introMessage";
            introTrigger4.triggerSets.Add(1);
            introTrigger4.triggerSets.Add(2);
            introTrigger4.triggerSets.Add(3);
            // Gives the ignoresCollisions buff, at strength 1 and infinite time, to every enemy1
            // unit within 200000 of the origin, whatever its type, since matchType is false.
            TriggerResultBuffUnits resultBuff = new TriggerResultBuffUnits();

            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = false;
            resultBuff.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultBuff.triggerUpdateSelectedIDs.radius = 200000f;
            resultBuff.triggerUpdateSelectedIDs.matchType = false;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "ignoresCollisions";
            resultBuff.buffStrength = 1f;
            resultBuff.buffInfiniteTime = true;
            introTrigger4.results.Add(resultBuff);

            // Armor buff strength by difficulty: normal 0.075, hard 0.05. The else branch covers
            // easy and any other string with 0.1. The circle display is turned off for all three.
            if (inGame.campaignData.difficulty == "normal")
            {
            resultBuff = new TriggerResultBuffUnits();

            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = false;
            resultBuff.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultBuff.triggerUpdateSelectedIDs.radius = 200000f;
            resultBuff.triggerUpdateSelectedIDs.matchType = false;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "armorBuff";
            resultBuff.buffStrength = 0.075f;
            resultBuff.buffInfiniteTime = true;
            resultBuff.displaysCircle = false;
            introTrigger4.results.Add(resultBuff);
            }
            else if (inGame.campaignData.difficulty == "hard")
            {
            resultBuff = new TriggerResultBuffUnits();

            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = false;
            resultBuff.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultBuff.triggerUpdateSelectedIDs.radius = 200000f;
            resultBuff.triggerUpdateSelectedIDs.matchType = false;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "armorBuff";
            resultBuff.buffStrength = 0.05f;
            resultBuff.buffInfiniteTime = true;
            resultBuff.displaysCircle = false;
            introTrigger4.results.Add(resultBuff);
            }
            else
            {
            resultBuff = new TriggerResultBuffUnits();

            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = false;
            resultBuff.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultBuff.triggerUpdateSelectedIDs.radius = 200000f;
            resultBuff.triggerUpdateSelectedIDs.matchType = false;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "armorBuff";
            resultBuff.buffStrength = 0.1f;
            resultBuff.buffInfiniteTime = true;
            resultBuff.displaysCircle = false;
            introTrigger4.results.Add(resultBuff);
            }

            // Boss HP panel with infiniteTime set, so the timeRemaining of 10 sits alongside it.
            // Its selection names the enemy1 CommandCenter map-wide, but updateSelectedIDs is
            // false here.
            TriggerResultDisplayBossHP resultPanel = new TriggerResultDisplayBossHP();
            resultPanel.Init(inGame);
            resultPanel.titleString = "Boss HP";
            resultPanel.messageString = " ";
            resultPanel.buttonString = "Close";
            resultPanel.scale = 1.15f;
            resultPanel.typeText = false;
            resultPanel.typingSpeed = 90;
            resultPanel.timeRemaining = 10;
            resultPanel.fontSize = 1.5f;
            resultPanel.fontType = 2;
            resultPanel.infiniteTime = true;
            resultPanel.heightScale = 1f;
            resultPanel.updateSelectedIDs = false;
            resultPanel.triggerUpdateSelectedIDs.entireMap = true;
            resultPanel.triggerUpdateSelectedIDs.matchType = true;
            resultPanel.triggerUpdateSelectedIDs.matchPlayer = true;
            resultPanel.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultPanel.triggerUpdateSelectedIDs.owners.Add("enemy1");
            introTrigger4.results.Add(resultPanel);

            // Same radius and owner selection as the collision buff. ignoreUnit is left at its
            // default here, while testCircle3 sets it true and testCircle4 sets it false
            // explicitly.
            TriggerResultIgnoreUnitAI resultIgnore = new TriggerResultIgnoreUnitAI();
            resultIgnore.Init(inGame);
            resultIgnore.updateSelectedIDs = true;
            resultIgnore.triggerUpdateSelectedIDs.entireMap = false;
            resultIgnore.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultIgnore.triggerUpdateSelectedIDs.radius = 200000f;
            resultIgnore.triggerUpdateSelectedIDs.matchType = false;
            resultIgnore.triggerUpdateSelectedIDs.matchPlayer = true;
            resultIgnore.triggerUpdateSelectedIDs.owners.Add("enemy1");
            introTrigger4.results.Add(resultIgnore);
            triggers.Add(introTrigger4);

            // Re-wires damage transfer between the boss core and its modules, then highlights
            // them. The result that removes every existing transferDamage buff within 200000 is
            // listed before the result that adds the new one.
            Trigger introTrigger5 = new Trigger();
            introTrigger5.idString = "highlightBoss0";
            introTrigger5.triggerSets.Add(1);
            introTrigger5.triggerSets.Add(2);
            introTrigger5.triggerSets.Add(3);
            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = false;
            resultBuff.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultBuff.triggerUpdateSelectedIDs.radius = 200000f;
            resultBuff.triggerUpdateSelectedIDs.matchType = false;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "transferDamage";
            resultBuff.removeBuff = true;
            resultBuff.removeAllBuffsOfType = true;
            introTrigger5.results.Add(resultBuff);

            // Two selections: the first takes enemy1 buildings connected to the CommandCenter
            // within 10000 of the origin, and the second takes the CommandCenter itself. They get
            // strength 0 and strength2 1 respectively.
            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = false;
            resultBuff.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultBuff.triggerUpdateSelectedIDs.radius = 10000f;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");

            resultBuff.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            resultBuff.triggerUpdateSelectedIDs.includeAllConnectedModules = true;

            resultBuff.updateSelectedIDs2 = true;
            resultBuff.triggerUpdateSelectedIDs2.entireMap = false;
            resultBuff.triggerUpdateSelectedIDs2.position = new Vector3(0f, 0f, 0f);
            resultBuff.triggerUpdateSelectedIDs2.radius = 10000f;
            resultBuff.triggerUpdateSelectedIDs2.matchType = true;
            resultBuff.triggerUpdateSelectedIDs2.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs2.unitTypes.Add("CommandCenter");
            resultBuff.triggerUpdateSelectedIDs2.owners.Add("enemy1");

            resultBuff.buffType = "transferDamage";
            resultBuff.buffStrength = 0f;
            resultBuff.buffStrength2 = 1f;
            resultBuff.buffInfiniteTime = true;
            introTrigger5.results.Add(resultBuff);

            // Steady highlight, since flashPeriod is 0, on every connected module except the
            // central one. The colour 255/255 works out to (1,1,1), at alpha up to 0.75 with glass
            // highlighted.
            TriggerResultHighlightUnits resultHighlight = new TriggerResultHighlightUnits();
            resultHighlight.updateSelectedIDs = true;
            resultHighlight.triggerUpdateSelectedIDs.entireMap = false;
            resultHighlight.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultHighlight.triggerUpdateSelectedIDs.radius = 10000f;
            resultHighlight.triggerUpdateSelectedIDs.matchPlayer = true;
            resultHighlight.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultHighlight.triggerUpdateSelectedIDs.matchType = true;
            resultHighlight.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultHighlight.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
            resultHighlight.triggerUpdateSelectedIDs.excludeCentralModule = true;
            resultHighlight.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            resultHighlight.maxHighlightAlpha = 0.75f;
            resultHighlight.flashPeriod = 0f;
            resultHighlight.flashMin = 0f;
            resultHighlight.highlightColor = new Vector3(255f / 255f, 255f / 255f, 255f / 255f);
            resultHighlight.highlightGlass = true;
            introTrigger5.results.Add(resultHighlight);

            // Flashing tint (1, 0.5, 0.5) on every enemy1 building within 10000, with flashPeriod
            // 0.5 and flashMin 0.5. Because matchType is false, the core can be included here,
            // unlike in the steady highlight above.
            resultHighlight = new TriggerResultHighlightUnits();
            resultHighlight.updateSelectedIDs = true;
            resultHighlight.triggerUpdateSelectedIDs.entireMap = false;
            resultHighlight.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultHighlight.triggerUpdateSelectedIDs.radius = 10000f;
            resultHighlight.triggerUpdateSelectedIDs.matchPlayer = true;
            resultHighlight.triggerUpdateSelectedIDs.matchType = false;
            resultHighlight.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultHighlight.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            resultHighlight.maxHighlightAlpha = 0.75f;
            resultHighlight.flashPeriod = 0.5f;
            resultHighlight.flashMin = 0.5f;
            resultHighlight.highlightColor = new Vector3(1f, 0.5f, 0.5f);
            resultHighlight.highlightGlass = true;
            introTrigger5.results.Add(resultHighlight);
            triggers.Add(introTrigger5);

            // Intro volley, listed in set 1 only and with no conditions. It adds six projectile
            // effects owned by enemy1, each aimed at one point on a ring around the base.
            Trigger introTrigger6 = new Trigger();
            introTrigger6.idString = "bossIntroWeapons";
            introTrigger6.triggerSets.Add(1);

            // 3 * 2 = 6 effects, one per 60-degree step. The same product appears as the divisor
            // of the angle, so changing one without the other would leave gaps or overlaps in the
            // ring.
            for (int k = 0; k < 3 * 2; k++)
            {
            TriggerResultSpawnEffect effect;
            effect = new TriggerResultSpawnEffect();
            effect.updateSelectedIDs = false;
            effect.displayAreaCircle = true;
            effect.areaCircleRadius = 75000f;
            effect.areaCircleTimer = 25f;
            effect.growthTime = 2f;
            effect.fadeOutTime = 7f;
            effect.markerColor = new Vector3(1f, 0f, 0f);
            effect.markerAlpha = 1f;
            effect.targetSelf = true;
            effect.markerFollowsUnit = true;
            effect.isProjectile = true;
            effect.projectileType = "laserBolt1RedTrail";
            effect.secondaryProjectiles.Add("plasma1");
            effect.projectileOwner = "enemy1";
            effect.currentSystemID = 1;
            effect.accuracy = 0.9875f;
            effect.numProjectiles = 25;
            effect.size = 20.5f;
            effect.displaySize = 20.5f;
            effect.damage = 2000;
            effect.speed = 70;
            effect.hitColor = new Vector3(255f, 64f, 64f);
            effect.hasTargetLocation = true;

            // Example: k = 1 gives angle π/3, so X = 250000 × 0.5 = 125000 and Z = 250000 × 0.866
            // ≈ 216506. k = 3 gives (-250000, ~0).
            float angle = (float)Math.PI * 2f * k / (3f * 2f);

            // All three components are reassigned on the next lines, so the constructor's 1000000
            // never reaches the effect.
            Vector3 newPos = new Vector3(1000000f, 0f, 0f);
            newPos.X = 250000 * (float)Math.Cos(angle);
            newPos.Y = 0f;   
            newPos.Z = 250000 * (float)Math.Sin(angle);       

            // Vector3 is a struct, so position gets its own copy. Setting its Y to -1000000 leaves
            // newPos, and therefore targetPosition, at Y 0. Each bolt starts directly below or
            // above its target on Y.
            effect.position = newPos;
            effect.position.Y = -1000000;

            effect.targetPosition = newPos;

            effect.markerUsesTargetPos = true;
            effect.projectileResetTime = 0.25f;
            effect.alwaysDrawsProjectile = true;
            effect.allowOverPlatforms = false;

            effect.projectileStartingAlpha = 0f;
            effect.projectileFadeInRate = 0.1f;

            introTrigger6.results.Add(effect);
            }
            triggers.Add(introTrigger6);

            // Fires 4 seconds into system time, listed in set 1. It turns the boss, draws a
            // warning circle, shows two panels, then zeroes the superLaser countdown and fires.
            Trigger introTrigger7 = new Trigger();
            introTrigger7.idString = "bossIntroTurn";
            introTrigger7.triggerSets.Add(1);
            TriggerConditionTimer furtherTimer = new TriggerConditionTimer();
            furtherTimer.timeRemaining = 4f;
            furtherTimer.tiedToSystem = true;
            introTrigger7.conditions.Add(furtherTimer);
            // Rotates the enemy1 CommandCenter to face (0, 0, -100000) and clears its move orders.
            // The destination stays at the origin, the base's position.
            TriggerResultOrderUnits resultOrder = new TriggerResultOrderUnits();
            resultOrder.orderType = "rotate";
            resultOrder.destination = new Vector3(0f, 0f, 0f);
            resultOrder.updateSelectedIDs = true;
            resultOrder.rotationTarget = new Vector3(0f,0f,-100000f);
            resultOrder.clearMoveOrders = true;
            resultOrder.triggerUpdateSelectedIDs.entireMap = true;
            resultOrder.triggerUpdateSelectedIDs.matchType = true;
            resultOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            resultOrder.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");
            introTrigger7.results.Add(resultOrder);
            // Red area circle of radius 300000 centred on the CommandCenter. It grows over 2
            // seconds and follows the unit for at most 6 seconds.
            TriggerResultSpawnEffect resultEffect = new TriggerResultSpawnEffect();
            resultEffect.updateSelectedIDs = true;
            resultEffect.triggerUpdateSelectedIDs.entireMap = true;
            resultEffect.triggerUpdateSelectedIDs.matchType = true;
            resultEffect.triggerUpdateSelectedIDs.matchPlayer = true;
            resultEffect.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultEffect.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultEffect.displayAreaCircle = true;
            resultEffect.areaCircleRadius = 300000f;
            resultEffect.areaCircleTimer = 15f;
            resultEffect.growthTime = 2f;
            resultEffect.fadeOutTime = 7f;
            resultEffect.markerColor = new Vector3(1f, 0f, 0f);
            resultEffect.markerAlpha = 1f;
            resultEffect.targetSelf = true;
            resultEffect.markerFollowsUnit = true;
            resultEffect.hasFollowTimeLimit = true;
            resultEffect.followTimeLimit = 6f;
            introTrigger7.results.Add(resultEffect);
            // Portrait panel followed by a "Defenses Online" text panel, both for 5 seconds. The
            // same pair of panel layouts is repeated for each later boss announcement.
            TriggerResultDisplayMessagePanel resultPanelRot = new TriggerResultDisplayMessagePanel();
            resultPanelRot.Init(inGame);
            resultPanelRot.titleString = "Imperial Boss";
            resultPanelRot.messageString = "";
            resultPanelRot.imageString = "[image][18][7.0][FSEmpire][n][L][.025]\n ";
            resultPanelRot.buttonString = "Close";
            resultPanelRot.scale = 1f;
            resultPanelRot.typeText = false;
            resultPanelRot.typingSpeed = 90;
            resultPanelRot.timeRemaining = 5;
            resultPanelRot.fontSize = 0.9f;
            resultPanelRot.fontType = 2;
            resultPanelRot.infiniteTime = false;
            resultPanelRot.heightScale = 0.575f;
            resultPanelRot.widthScale = 0.5f;
            resultPanelRot.textColor = new Color(241, 227, 159);
            resultPanelRot.bottomMargin = 0f;
            resultPanelRot.bottomMargin2 = 0.025f;
            resultPanelRot.topMargin = 0.085f;
            resultPanelRot.topMargin2 = 0f;
            resultPanelRot.textUsesBorders = false;
            introTrigger7.results.Add(resultPanelRot);
            resultPanelRot = new TriggerResultDisplayMessagePanel();
            resultPanelRot.Init(inGame);
            resultPanelRot.titleString = "";
            resultPanelRot.messageString = "Defenses Online";
            resultPanelRot.buttonString = "Close";
            resultPanelRot.scale = 1f;
            resultPanelRot.typeText = false;
            resultPanelRot.typingSpeed = 90;
            resultPanelRot.timeRemaining = 5;
            resultPanelRot.fontSize = 1f;
            resultPanelRot.fontType = 2;
            resultPanelRot.infiniteTime = false;
            resultPanelRot.heightScale = 0.2f;
            resultPanelRot.widthScale = 0.75f;
            resultPanelRot.textColor = new Color(241, 227, 159);
            resultPanelRot.bottomMargin = 0f;
            resultPanelRot.topMargin = 0f;
            resultPanelRot.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            resultPanelRot.textUsesBorders = false;
            resultPanelRot.textScrollArrowScale = 0f;
            introTrigger7.results.Add(resultPanelRot);
            // Zeroes the countdown on every enemy1 superLaser. It is listed before the fire
            // result, and superLaserRepeating2 repeats the same pair in the same order.
            TriggerResultSetSWTimer superWCharge = new TriggerResultSetSWTimer();
            superWCharge.Init(inGame);
            superWCharge.superWeaponCountdown = 0;
            superWCharge.updateSelectedIDs = true;
            superWCharge.triggerUpdateSelectedIDs.entireMap = true;
            superWCharge.triggerUpdateSelectedIDs.matchType = true;
            superWCharge.triggerUpdateSelectedIDs.matchPlayer = true;
            superWCharge.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            superWCharge.triggerUpdateSelectedIDs.owners.Add("enemy1");
            introTrigger7.results.Add(superWCharge);

            // Wide-laser superweapon shot at (500000, 0, 0), fired without a direction target by
            // every enemy1 superLaser on the map.
            TriggerResultFireSW resultSW = new TriggerResultFireSW();
            resultSW.Init(inGame);
            resultSW.firesWithoutDirectionTarget = true;
            resultSW.firingWideLaser = true;
            resultSW.targetPosition = new Vector3(500000f, 0f, 0f);
            resultSW.updateSelectedIDs = true;
            resultSW.triggerUpdateSelectedIDs.entireMap = true;
            resultSW.triggerUpdateSelectedIDs.matchType = true;
            resultSW.triggerUpdateSelectedIDs.matchPlayer = true;
            resultSW.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            resultSW.triggerUpdateSelectedIDs.owners.Add("enemy1");
            introTrigger7.results.Add(resultSW);
            triggers.Add(introTrigger7);

            // Added only when a best-liked character among the four listed names was found. After
            // a 1-second timer it marks the arrival point for 25 seconds and spawns player-owned
            // units there.
            if (withCorp != "null")
            {
                Trigger introTrigger8 = new Trigger();
                introTrigger8.idString = "spawnPirateAlly";
                introTrigger8.triggerSets.Add(1);
                TriggerConditionTimer timerAlly = new TriggerConditionTimer();
                timerAlly.timeRemaining = 1f;
                timerAlly.tiedToSystem = true;
                introTrigger8.conditions.Add(timerAlly);
            
                // Arrival point (1500000, 0, 1150000), 350000 short of the player's spawn on Z.
                Vector3 pos = new Vector3(1500000,0,1150000);
                TriggerResultDisplayAreaMarker marker = new TriggerResultDisplayAreaMarker();
                marker.position = pos;
                marker.size = 100f;
                marker.rotation = new Vector3(0, 0, 0);
                marker.infiniteTime = false;
                marker.timeRemaining = 25f;
                marker.blinks = true;
                marker.owner = "neutral";
                marker.color = new Vector3(0f, 255f, 0f);
                marker.markerDrawFromMain = true;
                marker.Init(inGame);
                introTrigger8.results.Add(marker);
                // Two UAdvancedFighterGroup1 and four frigate3GroupU, owned by "player" and
                // spawned outside any fleet portal.
                TriggerResultSpawnUnits resultSpawn = new TriggerResultSpawnUnits();
                resultSpawn = new TriggerResultSpawnUnits();
                resultSpawn.currentSystemID = 1;
                resultSpawn.number = 2;
                resultSpawn.position = pos;
                resultSpawn.owner = "player";
                resultSpawn.type = "UAdvancedFighterGroup1";
                resultSpawn.spawnInFleetPortal = false;
                introTrigger8.results.Add(resultSpawn);
                resultSpawn = new TriggerResultSpawnUnits();
                resultSpawn.currentSystemID = 1;
                resultSpawn.number = 4;
                resultSpawn.position = pos;
                resultSpawn.owner = "player";
                resultSpawn.type = "frigate3GroupU";
                resultSpawn.spawnInFleetPortal = false;
                introTrigger8.results.Add(resultSpawn);
                triggers.Add(introTrigger8);
            }
            // Added only when a best-liked character outside the four names was found. After a
            // 30-second timer it marks (-1600000, 0, 1600000) and spawns there.
            if (withPirate != "null")
            {
                Trigger introTrigger8 = new Trigger();
                introTrigger8.idString = "spawnCorpAlly";
                introTrigger8.triggerSets.Add(1);
                TriggerConditionTimer timerAlly = new TriggerConditionTimer();
                timerAlly.timeRemaining = 30f;
                timerAlly.tiedToSystem = true;
                introTrigger8.conditions.Add(timerAlly);

                Vector3 pos = new Vector3(-1600000, 0, 1600000);
                TriggerResultDisplayAreaMarker marker = new TriggerResultDisplayAreaMarker();
                marker.position = pos;
                marker.size = 100f;
                marker.rotation = new Vector3(0, 0, 0);
                marker.infiniteTime = false;
                marker.timeRemaining = 25f;
                marker.blinks = true;
                marker.owner = "neutral";
                marker.color = new Vector3(0f, 255f, 0f);
                marker.markerDrawFromMain = true;
                marker.Init(inGame);
                introTrigger8.results.Add(marker);
                TriggerResultSpawnUnits resultSpawn = new TriggerResultSpawnUnits();
                resultSpawn.currentSystemID = 1;
                resultSpawn.number = 1;
                resultSpawn.position = pos;
                resultSpawn.owner = "player";
                // A player-owned CommandCenter. The boss selections all match owner "enemy1" as
                // well as type, so this unit is never picked up by them.
                resultSpawn.type = "CommandCenter";
                resultSpawn.spawnInFleetPortal = false;
                introTrigger8.results.Add(resultSpawn);
                triggers.Add(introTrigger8);
            }

            // Start of the repeating superlaser cycle. This trigger waits on a 0.5 health check of
            // the CommandCenter and a 30-second timer, turns the base to a random heading, and
            // re-arms superLaserRepeating2. That trigger later fires and then resets this trigger
            // and its two followers, so the loop repeats.
            Trigger bossLaserTrigger = new Trigger();
            bossLaserTrigger.idString = "superLaserRepeating";
            bossLaserTrigger.triggerSets.Add(1);
            TriggerConditionUnitHealthCheck conditionBS = new TriggerConditionUnitHealthCheck();
            conditionBS.updateSelectedIDs = true;
            conditionBS.triggerUpdateSelectedIDs.entireMap = false;
            conditionBS.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            conditionBS.triggerUpdateSelectedIDs.radius = 100000f;
            conditionBS.triggerUpdateSelectedIDs.matchType = true;
            conditionBS.triggerUpdateSelectedIDs.matchPlayer = true;
            conditionBS.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            conditionBS.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionBS.healthPercent = 0.5f;
            bossLaserTrigger.conditions.Add(conditionBS);
            TriggerConditionTimer furtherTimerT = new TriggerConditionTimer();
            furtherTimerT.timeRemaining = 30f;
            furtherTimerT.tiedToSystem = true;
            bossLaserTrigger.conditions.Add(furtherTimerT);
            TriggerResultOrderUnits resultOrderT = new TriggerResultOrderUnits();
            resultOrderT.orderType = "rotate";
            resultOrderT.isRandomRotation = true;
            resultOrderT.destination = new Vector3(0f, 0f, 0f);
            resultOrderT.updateSelectedIDs = true;
            resultOrderT.rotationTarget = new Vector3(0f, 0f, -100000f);
            resultOrderT.clearMoveOrders = true;
            resultOrderT.triggerUpdateSelectedIDs.entireMap = true;
            resultOrderT.triggerUpdateSelectedIDs.matchType = true;
            resultOrderT.triggerUpdateSelectedIDs.matchPlayer = true;
            resultOrderT.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultOrderT.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossLaserTrigger.results.Add(resultOrderT);
            // Resets superLaserRepeating2 without satisfying it, so it can fire again on this
            // cycle.
            TriggerResultSatisfyTrigger satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("superLaserRepeating2");
            satisfyTrigger.satisfyTarget = false;
            satisfyTrigger.resetTarget = true;
            bossLaserTrigger.results.Add(satisfyTrigger);
            triggers.Add(bossLaserTrigger);

            // Follows superLaserRepeating with a 260000-radius red warning circle on the
            // CommandCenter. superLaserRepeating2 resets it along with the others.
            Trigger bossLaserMessageTrigger = new Trigger();
            bossLaserMessageTrigger.idString = "superLaserRepeatingMessage";
            bossLaserMessageTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted conditionTrigB = new TriggerConditionTriggersCompleted();
            conditionTrigB.triggerStrings.Add("superLaserRepeating");
            bossLaserMessageTrigger.conditions.Add(conditionTrigB);

            TriggerResultSpawnEffect resultEffectR = new TriggerResultSpawnEffect();
            resultEffectR.updateSelectedIDs = true;
            resultEffectR.triggerUpdateSelectedIDs.entireMap = true;
            resultEffectR.triggerUpdateSelectedIDs.matchType = true;
            resultEffectR.triggerUpdateSelectedIDs.matchPlayer = true;
            resultEffectR.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultEffectR.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultEffectR.displayAreaCircle = true;
            resultEffectR.areaCircleRadius = 260000f;
            resultEffectR.areaCircleTimer = 15f;
            resultEffectR.growthTime = 2f;
            resultEffectR.fadeOutTime = 7f;
            resultEffectR.markerColor = new Vector3(1f, 0f, 0f);
            resultEffectR.markerAlpha = 1f;
            resultEffectR.targetSelf = true;
            resultEffectR.markerFollowsUnit = true;
            resultEffectR.hasFollowTimeLimit = true;
            resultEffectR.followTimeLimit = 6f;
            bossLaserMessageTrigger.results.Add(resultEffectR);
            triggers.Add(bossLaserMessageTrigger);

            // Follows superLaserRepeating with three rings of mines around the base.
            // superLaserRepeating2 resets it as well.
            Trigger bossLaserMineTrigger = new Trigger();
            bossLaserMineTrigger.idString = "superLaserRepeatingMines";
            bossLaserMineTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted conditionTrigM = new TriggerConditionTriggersCompleted();
            conditionTrigM.triggerStrings.Add("superLaserRepeating");
            bossLaserMineTrigger.conditions.Add(conditionTrigM);

            // Ring i uses radius 60000 + 60000·i, so 60000, 120000 and 180000. Damage is 1000,
            // 11000 and 21000, and charge time is 5, 6 and 7 seconds.
            for (int i = 0; i < 3; i++)
            {
                TriggerResultSpawnEffect effect;
                effect = new TriggerResultSpawnEffect();
                effect.isProjectile = true;
                effect.projectileType = "mineMissile1";
                effect.projectileOwner = "enemy1";
                effect.currentSystemID = 1;
                effect.accuracy = 1f;
                effect.numProjectiles = 1;
                effect.size = 2f;
                effect.displaySize = 2f;
                effect.displayShape = new Vector3(2.5f, 1f, 1f);
                effect.damage = 1000 + i*10000;
                effect.speed = 40;
                effect.hitColor = new Vector3(64f, 255f, 200f);
                effect.reColorProjectile = true;
                effect.projectileColor = new Vector3(0f, 255f, 175f);
                effect.position = new Vector3(0f, 0f, 0f);
                effect.hasTargetLocation = true;
                effect.mineTimer = 20f;
                effect.ignoreViewSliderLimit = true;

                // targetPosition is (1500000, 0, 0), so range is its distance from the origin,
                // 1500000. That single value is stored as W in every entry of targetPositionList.
                float angle = 0f;

                Vector3 newPos = new Vector3(1000000f, 0f, 0f);
                newPos.X = 1500000 * (float)Math.Cos(angle);
                newPos.Y = 0f;
                newPos.Z = 1500000 * (float)Math.Sin(angle);

                effect.targetPosition = newPos;
                effect.range = Vector3.Distance(effect.position, effect.targetPosition);
                // Twelve points at 30-degree steps. Ring i = 1 is shifted half a step. Example: i
                // = 1, k = 0 gives angle 15°, point (120000·cos15°, 120000·sin15°) ≈ (115911,
                // 31058).
                for (int k = 0; k < 12; k++)
                {
                    if (i == 1)
                    {
                        angle = (float)Math.PI * 2f * (k + 0.5f) / (12f);
                    }
                    else
                    {
                        angle = (float)Math.PI * 2f * k / (12f);
                    }

                    newPos.X = (60000 + 60000*i) * (float)Math.Cos(angle);
                    newPos.Y = 0f;
                    newPos.Z = (60000 + 60000 * i) * (float)Math.Sin(angle);

                    // effect.position is the origin, so adding it leaves the point unchanged. It
                    // does keep the ring centred on the effect's position if that is ever moved.
                    newPos += effect.position;

                    // Every ring point is dropped to Y -500000 after the X/Z offset is applied.
                    newPos.Y = -500000;
                    
                    effect.targetPositionList.Add(new Vector4(newPos,effect.range));
                }
                effect.projectileChargeTime = 5f + i*1f;
                bossLaserMineTrigger.results.Add(effect);
            }

            triggers.Add(bossLaserMineTrigger);

            // The actual shot. It waits for superLaserRepeating, a further 7-second timer, and the
            // CommandCenter not moving. The random rotation must finish before the lasers fire,
            // using the same zero-countdown-then-fire pair as the intro.
            Trigger bossLaserAttack = new Trigger();
            bossLaserAttack.idString = "superLaserRepeating2";
            bossLaserAttack.triggerSets.Add(1);
            TriggerConditionTriggersCompleted conditionTrig = new TriggerConditionTriggersCompleted();
            conditionTrig.triggerStrings.Add("superLaserRepeating");
            bossLaserAttack.conditions.Add(conditionTrig);
            TriggerConditionTimer conditionTimer = new TriggerConditionTimer();
            conditionTimer.timeRemaining = 7f;
            conditionTimer.tiedToSystem = true;
            bossLaserAttack.conditions.Add(conditionTimer);
            TriggerConditionUnitNotMoving conditionNotMoving = new TriggerConditionUnitNotMoving();
            conditionNotMoving.updateSelectedIDs = true;
            conditionNotMoving.triggerUpdateSelectedIDs.entireMap = false;
            conditionNotMoving.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            conditionNotMoving.triggerUpdateSelectedIDs.radius = 100000f;
            conditionNotMoving.triggerUpdateSelectedIDs.matchType = true;
            conditionNotMoving.triggerUpdateSelectedIDs.matchPlayer = true;
            conditionNotMoving.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            conditionNotMoving.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossLaserAttack.conditions.Add(conditionNotMoving);
            TriggerResultSetSWTimer superWChargeR = new TriggerResultSetSWTimer();
            superWChargeR.Init(inGame);
            superWChargeR.superWeaponCountdown = 0;
            superWChargeR.updateSelectedIDs = true;
            superWChargeR.triggerUpdateSelectedIDs.entireMap = true;
            superWChargeR.triggerUpdateSelectedIDs.matchType = true;
            superWChargeR.triggerUpdateSelectedIDs.matchPlayer = true;
            superWChargeR.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            superWChargeR.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossLaserAttack.results.Add(superWChargeR);

            TriggerResultFireSW resultSWR = new TriggerResultFireSW();
            resultSWR.Init(inGame);
            resultSWR.firesWithoutDirectionTarget = true;
            resultSWR.firingWideLaser = true;
            resultSWR.targetPosition = new Vector3(500000f, 0f, 0f);
            resultSWR.updateSelectedIDs = true;
            resultSWR.triggerUpdateSelectedIDs.entireMap = true;
            resultSWR.triggerUpdateSelectedIDs.matchType = true;
            resultSWR.triggerUpdateSelectedIDs.matchPlayer = true;
            resultSWR.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            resultSWR.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossLaserAttack.results.Add(resultSWR);

            // Resets the three triggers in the cycle without satisfying them. superLaserRepeating
            // can then complete again after its own 30-second timer, restarting message, mines and
            // shot.
            TriggerResultSatisfyTrigger satisfyTriggerR = new TriggerResultSatisfyTrigger();
            satisfyTriggerR.triggerStrings.Add("superLaserRepeating");
            satisfyTriggerR.triggerStrings.Add("superLaserRepeatingMessage");
            satisfyTriggerR.triggerStrings.Add("superLaserRepeatingMines");
            satisfyTriggerR.satisfyTarget = false;
            satisfyTriggerR.resetTarget = true;
            bossLaserAttack.results.Add(satisfyTriggerR);

            triggers.Add(bossLaserAttack);

            // Intro camera, listed in sets 1 to 3 with no conditions. It hides the interface and
            // blocks input, then plays five moves. skipIntro2 restores the interface and input
            // once this trigger completes.
            Trigger bossCameraIntro = new Trigger();
            bossCameraIntro.idString = "bossCameraIntro";
            bossCameraIntro.triggerSets.Add(1);
            bossCameraIntro.triggerSets.Add(2);
            bossCameraIntro.triggerSets.Add(3);
            TriggerResultHideInterface hideInt = new TriggerResultHideInterface();
            hideInt.hide = true;
            bossCameraIntro.results.Add(hideInt);
            TriggerResultAllowInput allowIn = new TriggerResultAllowInput();
            allowIn.allow = false;
            bossCameraIntro.results.Add(allowIn);
            TriggerResultCameraMove resultMove = new TriggerResultCameraMove();
            // Near-instant (0.01 s) jump to (0, -750000, 0) with absolute rotation. This sets the
            // starting view before the timed moves.
            CameraMoveOrder orderMove = new CameraMoveOrder();
            orderMove = new CameraMoveOrder();
            orderMove.endPos = new Vector3(0f, -750000f, 0f);
            orderMove.endRot = new Vector3(0f, 0f, 0f);
            orderMove.absoluteRotation = true;
            orderMove.clockwise = 1f;
            orderMove.speed = 100f;
            orderMove.zoomSpeed = 25f;
            orderMove.endZoom = new Vector3(0f, -200000f, -2000000f);
            orderMove.useTime = true;
            orderMove.time = 0.01f;
            resultMove.moveOrders.Add(orderMove);
            // Three 5-second moves over the origin pull the zoom back from (0, 200000, -200000) to
            // (0, 1000000, -1000000) and then (0, 1200000, -1200000).
            orderMove = new CameraMoveOrder();
            orderMove.endPos = new Vector3(0f, 0f, 0f);
            orderMove.endRot = new Vector3(0f, 0f, 0f);
            orderMove.speed = 100f;
            orderMove.zoomSpeed = 25f;
            orderMove.endZoom = new Vector3(0f, 200000, -200000);
            orderMove.useTime = true;
            orderMove.time = 5f;
            resultMove.moveOrders.Add(orderMove);
            orderMove = new CameraMoveOrder();
            orderMove.endPos = new Vector3(0f, 0f, 0f);
            orderMove.endRot = new Vector3(0f, 0f, 0f);
            orderMove.speed = 100f;
            orderMove.zoomSpeed = 25f;
            orderMove.endZoom = new Vector3(0f, 1000000, -1000000);
            orderMove.useTime = true;
            orderMove.time = 5f;
            resultMove.moveOrders.Add(orderMove);
            orderMove = new CameraMoveOrder();
            orderMove.endPos = new Vector3(0f, 0f, 0f);
            orderMove.endRot = new Vector3(0f, 0f, 0f);
            orderMove.speed = 100f;
            orderMove.zoomSpeed = 25f;
            orderMove.endZoom = new Vector3(0f, 1200000, -1200000);
            orderMove.useTime = true;
            orderMove.time = 5f;
            resultMove.moveOrders.Add(orderMove);
            // Final 2-second move to the player spawn at (1500000, 0, 1500000). The whole path
            // takes 0.01 + 5 + 5 + 5 + 2 = 17.01 seconds.
            orderMove = new CameraMoveOrder();
            orderMove.endPos = new Vector3(1500000f, 0f, 1500000f);
            orderMove.endRot = new Vector3(0f, 0f, 0f);
            orderMove.speed = 100f;
            orderMove.zoomSpeed = 25f;
            orderMove.endZoom = new Vector3(0f, 200000, -200000);
            orderMove.useTime = true;
            orderMove.time = 2f;
            resultMove.moveOrders.Add(orderMove);
            bossCameraIntro.results.Add(resultMove);
            triggers.Add(bossCameraIntro);

            // Pressing Escape satisfies bossCameraIntro and makes a zero-time move to the same
            // endPos and zoom as the intro's last move. A skipped intro and a finished one
            // therefore leave the same view.
            Trigger skipIntro = new Trigger();
            skipIntro.idString = "skipIntro";
            skipIntro.triggerSets.Add(1);
            TriggerConditionKeysPressed conditionKeys = new TriggerConditionKeysPressed();
            conditionKeys.keyTypes.Add(Keys.Escape);
            skipIntro.conditions.Add(conditionKeys);
            TriggerResultSatisfyTrigger satisfyTrigger3 = new TriggerResultSatisfyTrigger();
            satisfyTrigger3.triggerStrings.Add("bossCameraIntro");
            skipIntro.results.Add(satisfyTrigger3);
            TriggerResultCameraMove resultMove2 = new TriggerResultCameraMove();
            CameraMoveOrder orderMove2 = new CameraMoveOrder();
            orderMove2 = new CameraMoveOrder();
            orderMove2.endPos = new Vector3(1500000f, 0f, 1500000f);
            orderMove2.endRot = new Vector3(0f, 0f, 0f);
            orderMove2.absoluteRotation = true;
            orderMove2.speed = 100f;
            orderMove2.zoomSpeed = 25f;
            orderMove2.endZoom = new Vector3(0f, 200000, -200000);
            orderMove2.useTime = true;
            orderMove2.time = 0f;
            resultMove2.moveOrders.Add(orderMove2);
            skipIntro.results.Add(resultMove2);
            triggers.Add(skipIntro);

            // Fires when bossCameraIntro is complete, whether it ran out or was skipped. It
            // restores the interface and input, then satisfies both skip triggers so Escape does
            // nothing afterwards.
            Trigger skipIntro2 = new Trigger();
            skipIntro2.idString = "skipIntro2";
            skipIntro2.triggerSets.Add(1);
            TriggerConditionTriggersCompleted conditionCompleted = new TriggerConditionTriggersCompleted();
            conditionCompleted.triggerStrings.Add("bossCameraIntro");
            skipIntro2.conditions.Add(conditionCompleted);
            TriggerResultHideInterface hideInt2 = new TriggerResultHideInterface();
            hideInt2.hide = false;
            skipIntro2.results.Add(hideInt2);
            TriggerResultAllowInput allowIn2 = new TriggerResultAllowInput();
            allowIn2.allow = true;
            skipIntro2.results.Add(allowIn2);
            TriggerResultSatisfyTrigger satisfyTrigger2 = new TriggerResultSatisfyTrigger();
            satisfyTrigger2.triggerStrings.Add("skipIntro");
            satisfyTrigger2.triggerStrings.Add("skipIntro2");
            skipIntro2.results.Add(satisfyTrigger2);
            triggers.Add(skipIntro2);

            // AI-ignore result for every enemy1 fighter, frigate and cruiser shipyard map-wide,
            // listed in set 1 with no conditions.
            Trigger ignoreTradeHubs1 = new Trigger();
            ignoreTradeHubs1.idString = "ignoreUnits1";
            ignoreTradeHubs1.triggerSets.Add(1);
            TriggerResultIgnoreUnitAI ignoreRes = new TriggerResultIgnoreUnitAI();
            ignoreRes.Init(inGame);
            ignoreRes.updateSelectedIDs = true;
            ignoreRes.triggerUpdateSelectedIDs.entireMap = true;
            ignoreRes.triggerUpdateSelectedIDs.matchType = true;
            ignoreRes.triggerUpdateSelectedIDs.matchPlayer = true;
            ignoreRes.triggerUpdateSelectedIDs.unitTypes.Add("fighterShipyard");
            ignoreRes.triggerUpdateSelectedIDs.unitTypes.Add("frigateShipyard");
            ignoreRes.triggerUpdateSelectedIDs.unitTypes.Add("cruiserShipyard");
            ignoreRes.triggerUpdateSelectedIDs.owners.Add("enemy1");
            ignoreTradeHubs1.results.Add(ignoreRes);
            triggers.Add(ignoreTradeHubs1);

            // Two passes: i = 1 builds health75 with warningWave1, and i = 2 builds health50 with
            // warningWave2. The health ids are matched by string in the warning trigger of the
            // same pass.
            for (int i = 1; i <= 2; i++)
            {
            string idHealth = "health75";
            if (i == 2)
            {
                idHealth = "health50";
            }

            Vector3 SpawnPos;
            if (i == 1)
            {
                SpawnPos = new Vector3(-250000, -750000, -900000);
            }
            else
            {
                SpawnPos = new Vector3(-600000, -50000, 1200000);
            }
            Vector3 SpawnPos2;
            if (i == 1)
            {
                SpawnPos2 = new Vector3(500000, -750000, 800000);
            }
            else
            {
                 SpawnPos2 = new Vector3(-250000, -750000, -900000);
            }

            // Health check on the enemy1 CommandCenter within 100000 of the origin, at 0.75 or
            // 0.5. Its id is the one the next trigger waits on.
            Trigger triggerHealth = new Trigger();
            triggerHealth.idString = idHealth;
            triggerHealth.triggerSets.Add(1);
            TriggerConditionUnitHealthCheck healthCondition = new TriggerConditionUnitHealthCheck();
            healthCondition.updateSelectedIDs = true;
            healthCondition.triggerUpdateSelectedIDs.entireMap = false;
            healthCondition.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            healthCondition.triggerUpdateSelectedIDs.radius = 100000f;
            healthCondition.triggerUpdateSelectedIDs.matchType = true;
            healthCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            healthCondition.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            healthCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            healthCondition.healthPercent = 0.75f;
            if (i == 2)
            {
                healthCondition.healthPercent = 0.5f;
            }
            triggerHealth.conditions.Add(healthCondition);
            triggers.Add(triggerHealth);

            // Warning wave: a portrait panel and text panel, then two delayed barrages and a
            // zero-strength armorBuff of 25 seconds on the boss's connected buildings.
            Trigger circle1Trigger = new Trigger();
            circle1Trigger.idString = "warningWave" + i.ToString();
            circle1Trigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted trigCondition1 = new TriggerConditionTriggersCompleted();
            trigCondition1.triggerStrings.Add(idHealth);
            circle1Trigger.conditions.Add(trigCondition1);
            TriggerResultSpawnEffect circle1Effect = new TriggerResultSpawnEffect();
            circle1Effect.displayAreaCircle = true;
            circle1Effect.areaCircleRadius = 260000f;
            circle1Effect.areaCircleTimer = 15f;
            circle1Effect.growthTime = 2f;
            circle1Effect.fadeOutTime = 7f;
            circle1Effect.markerColor = new Vector3(1f, 0f, 0f);
            circle1Effect.markerAlpha = 1f;
            circle1Effect.targetSelf = true;
            circle1Effect.markerFollowsUnit = true;
            circle1Effect.hasFollowTimeLimit = true;
            circle1Effect.followTimeLimit = 6f;
            TriggerResultDisplayMessagePanel circle1Text = new TriggerResultDisplayMessagePanel();
            circle1Text.Init(inGame);
            circle1Text.titleString = "Imperial Boss";
            circle1Text.messageString = "";
            circle1Text.imageString = "[image][18][7.0][FSEmpire][n][L][.025]\n ";
            circle1Text.buttonString = "Close";
            circle1Text.scale = 1f;
            circle1Text.typeText = false;
            circle1Text.typingSpeed = 90;
            circle1Text.timeRemaining = 5;
            circle1Text.fontSize = 0.9f;
            circle1Text.fontType = 2;
            circle1Text.infiniteTime = false;
            circle1Text.heightScale = 0.575f;
            circle1Text.widthScale = 0.5f;
            circle1Text.textColor = new Color(241, 227, 159);
            circle1Text.bottomMargin = 0f;
            circle1Text.bottomMargin2 = 0.025f;
            circle1Text.topMargin = 0.085f;
            circle1Text.topMargin2 = 0f;
            circle1Text.textUsesBorders = false;
            circle1Trigger.results.Add(circle1Text);
            circle1Text = new TriggerResultDisplayMessagePanel();
            circle1Text.Init(inGame);
            circle1Text.titleString = "";
            circle1Text.messageString = "Activating Surface to Air Cannons.";
            if (i == 2)
            {
                circle1Text.messageString = "Activating Surface to Air Cannons.";
            }
            circle1Text.buttonString = "Close";
            circle1Text.scale = 1f;
            circle1Text.typeText = false;
            circle1Text.typingSpeed = 90;
            circle1Text.timeRemaining = 5;
            circle1Text.fontSize = 1f;
            circle1Text.fontType = 2;
            circle1Text.infiniteTime = false;
            circle1Text.heightScale = 0.3f;
            circle1Text.widthScale = 0.75f;
            circle1Text.textColor = new Color(241, 227, 159);
            circle1Text.bottomMargin = 0f;
            circle1Text.topMargin = 0f;
            circle1Text.backgroundOffset = new Vector2(0.1375f, 0.1375f);
            circle1Text.textUsesBorders = false;
            circle1Text.textScrollArrowScale = 0f;
            circle1Trigger.results.Add(circle1Text);
            // Barrage aimed at player units. Up to five of them are selected map-wide, excluding
            // fleetPortal types and units over platforms, and each is marked with a 50000 circle
            // for 40 seconds. Every target gets 25 enemy1 bolts after a 20-second charge.
            circle1Effect = new TriggerResultSpawnEffect();
            circle1Effect.updateSelectedIDs = true;
            circle1Effect.triggerUpdateSelectedIDs.entireMap = true;
            circle1Effect.triggerUpdateSelectedIDs.matchType = false;
            circle1Effect.triggerUpdateSelectedIDs.matchPlayer = true;
            circle1Effect.triggerUpdateSelectedIDs.owners.Add("player");
            circle1Effect.triggerUpdateSelectedIDs.excludeType = true;
            circle1Effect.triggerUpdateSelectedIDs.excludedTypes.Add("fleetPortal");
            circle1Effect.triggerUpdateSelectedIDs.limitedNumber = true;
            circle1Effect.triggerUpdateSelectedIDs.allowOverPlatforms = false;
            circle1Effect.triggerUpdateSelectedIDs.unitCount = 5;
            circle1Effect.displayAreaCircle = true;
            circle1Effect.areaCircleRadius = 50000f;
            circle1Effect.areaCircleTimer = 40f;
            circle1Effect.growthTime = 2f;
            circle1Effect.fadeOutTime = 7f;
            circle1Effect.markerColor = new Vector3(1f, 0f, 0f);
            circle1Effect.markerAlpha = 1f;
            circle1Effect.targetSelf = true;
            circle1Effect.markerFollowsUnit = true;
            circle1Effect.isProjectile = true;
            circle1Effect.projectileType = "laserBolt1RedTrail";
            circle1Effect.secondaryProjectiles.Add("plasma1");
            circle1Effect.projectileOwner = "enemy1";
            circle1Effect.targetsRegularSelectedIDs = true;
            circle1Effect.currentSystemID = 1;
            circle1Effect.accuracy = 0.9875f;
            circle1Effect.numProjectiles = 25;
            circle1Effect.size = 20.5f;
            circle1Effect.displaySize = 20.5f;
            circle1Effect.damage = 2000;
            circle1Effect.speed = 60;
            circle1Effect.hitColor = new Vector3(255f, 64f, 64f);
            // matchXZPos is set while Y is fixed at -1000000, so each bolt spawns level with its
            // target on X and Z but 1000000 away on Y.
            circle1Effect.position = new Vector3(0f, -1000000f, 0f);
            circle1Effect.hasDelayedProjectileSpawn = true;
            circle1Effect.projectileChargeTime = 20f;
            circle1Effect.projectileResetTime = 0.25f;
            circle1Effect.alwaysDrawsProjectile = true;
            circle1Effect.matchXZPos = true;
            circle1Effect.allowOverPlatforms = false;
            circle1Effect.projectileStartingAlpha = 0f;
            circle1Effect.projectileFadeInRate = 0.1f;
            circle1Trigger.results.Add(circle1Effect);

            // Second barrage without a unit selection: 20 random target points within 950000 on X
            // and Z around the origin. Each gets an 85000 circle and 15 bolts owned by "neutral"
            // after 15 seconds.
            circle1Effect = new TriggerResultSpawnEffect();
            circle1Effect.updateSelectedIDs = false;
            circle1Effect.hasTargetLocation = true;
            circle1Effect.markerUsesTargetPos = true;
            circle1Effect.hasRandomTargetPos = true;
            circle1Effect.randTargetCenter = new Vector3(0f, 0f, 0f);
            circle1Effect.randTargetRadiusX = 950000;
            circle1Effect.randTargetRadiusZ = 950000;
            circle1Effect.numRandTargets = 20;
            circle1Effect.displayAreaCircle = true;
            circle1Effect.areaCircleRadius = 85000f;
            circle1Effect.areaCircleTimer = 30f;
            circle1Effect.growthTime = 2f;
            circle1Effect.fadeOutTime = 7f;
            circle1Effect.markerColor = new Vector3(1f, 0.25f, 0.1f);
            circle1Effect.markerAlpha = 1f;
            circle1Effect.targetSelf = true;
            circle1Effect.markerFollowsUnit = true;
            circle1Effect.isProjectile = true;
            circle1Effect.projectileType = "laserBolt1RedTrail";
            circle1Effect.secondaryProjectiles.Add("plasma1");
            circle1Effect.projectileOwner = "neutral";
            circle1Effect.currentSystemID = 1;
            circle1Effect.accuracy = 0.985f;
            circle1Effect.numProjectiles = 15;
            circle1Effect.size = 20.5f;
            circle1Effect.displaySize = 20.5f;
            circle1Effect.damage = 2000;
            circle1Effect.speed = 60;
            circle1Effect.hitColor = new Vector3(255f, 64f, 64f);
            circle1Effect.position = new Vector3(0f, -1000000f, 0f);
            circle1Effect.hasDelayedProjectileSpawn = true;
            circle1Effect.projectileChargeTime = 15f;
            circle1Effect.projectileResetTime = 0.25f;
            circle1Effect.alwaysDrawsProjectile = true;
            circle1Effect.matchXZPos = true;
            circle1Effect.allowOverPlatforms = false;
            circle1Effect.projectileStartingAlpha = 0f;
            circle1Effect.projectileFadeInRate = 0.1f;
            circle1Trigger.results.Add(circle1Effect);
            // Zero-strength armorBuff for 25 seconds on the CommandCenter's connected buildings,
            // with excludeNonBuildings and includeAllConnectedModules set.
            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = false;
            resultBuff.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultBuff.triggerUpdateSelectedIDs.radius = 200000f;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            resultBuff.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
            resultBuff.buffType = "armorBuff";
            resultBuff.buffStrength = 0f;
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 25f;
            circle1Trigger.results.Add(resultBuff);
            triggers.Add(circle1Trigger);
            }



            // Two passes keyed to health87 (0.875) and health62 (0.625). Each builds an
            // announcement, a reinforcement spawn, two move phases, an AI release, a rebuild of
            // enemy production and a new MCSModule.
            for (int i = 1; i <= 2; i++)
            {
            string idHealth = "health87";
            if (i == 2)
            {
                idHealth = "health62";
            }

            Vector3 SpawnPos;
            if (i == 1)
            {
                SpawnPos = new Vector3(-250000, -750000, -900000);
            }
            else
            {
                SpawnPos = new Vector3(-600000, -50000, 1200000);
            }
            Vector3 SpawnPos2;
            if (i == 1)
            {
                SpawnPos2 = new Vector3(500000, -750000, 800000);
            }
            else
            {
                SpawnPos2 = new Vector3(-250000, -750000, -900000);
            }

            // The same health-check shape as the earlier loop, using 0.875 or 0.625.
            Trigger triggerHealth = new Trigger();
            triggerHealth.idString = idHealth;
            triggerHealth.triggerSets.Add(1);
            TriggerConditionUnitHealthCheck healthCondition = new TriggerConditionUnitHealthCheck();
            healthCondition.updateSelectedIDs = true;
            healthCondition.triggerUpdateSelectedIDs.entireMap = false;
            healthCondition.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            healthCondition.triggerUpdateSelectedIDs.radius = 100000f;
            healthCondition.triggerUpdateSelectedIDs.matchType = true;
            healthCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            healthCondition.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            healthCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            healthCondition.healthPercent = 0.875f;
            if (i == 2)
            {
                healthCondition.healthPercent = 0.625f;
            }
            triggerHealth.conditions.Add(healthCondition);
            triggers.Add(triggerHealth);

            // Announcement: a zero-strength armorBuff of 30 seconds on the boss's connected
            // buildings, then the portrait panel and the fighter or frigate reinforcement text.
            Trigger circle1Trigger = new Trigger();
            circle1Trigger.idString = "testCircle1_" + i.ToString();
            circle1Trigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted trigCondition1 = new TriggerConditionTriggersCompleted();
            trigCondition1.triggerStrings.Add(idHealth);
            circle1Trigger.conditions.Add(trigCondition1);
            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = false;
            resultBuff.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultBuff.triggerUpdateSelectedIDs.radius = 200000f;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            resultBuff.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
            resultBuff.buffType = "armorBuff";
            resultBuff.buffStrength = 0f;
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 30f;
            circle1Trigger.results.Add(resultBuff);
            TriggerResultDisplayMessagePanel circle1Text = new TriggerResultDisplayMessagePanel();
            circle1Text.Init(inGame);
            circle1Text.titleString = "Imperial Boss";
            circle1Text.messageString = "";
            circle1Text.imageString = "[image][18][7.0][FSEmpire][n][L][.025]\n ";
            circle1Text.buttonString = "Close";
            circle1Text.scale = 1f;
            circle1Text.typeText = false;
            circle1Text.typingSpeed = 90;
            circle1Text.timeRemaining = 5;
            circle1Text.fontSize = 0.9f;
            circle1Text.fontType = 2;
            circle1Text.infiniteTime = false;
            circle1Text.heightScale = 0.575f;
            circle1Text.widthScale = 0.5f;
            circle1Text.textColor = new Color(241, 227, 159);
            circle1Text.bottomMargin = 0f;
            circle1Text.bottomMargin2 = 0.025f;
            circle1Text.topMargin = 0.085f;
            circle1Text.topMargin2 = 0f;
            circle1Text.textUsesBorders = false;
            circle1Trigger.results.Add(circle1Text);
            circle1Text = new TriggerResultDisplayMessagePanel();
            circle1Text.Init(inGame);
            circle1Text.titleString = "";
            if (i == 1)
            {
                circle1Text.messageString = "Fighter Reinforcements Ready";
            }
            if (i == 2)
            {
                circle1Text.messageString = "Frigate Reinforcements Ready";
            }
            circle1Text.buttonString = "Close";
            circle1Text.scale = 1f;
            circle1Text.typeText = false;
            circle1Text.typingSpeed = 90;
            circle1Text.timeRemaining = 5;
            circle1Text.fontSize = 1f;
            circle1Text.fontType = 2;
            circle1Text.infiniteTime = false;
            circle1Text.heightScale = 0.2f;
            circle1Text.widthScale = 0.75f;
            circle1Text.textColor = new Color(241, 227, 159);
            circle1Text.bottomMargin = 0f;
            circle1Text.topMargin = 0f;
            circle1Text.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            circle1Text.textUsesBorders = false;
            circle1Text.textScrollArrowScale = 0f;
            circle1Trigger.results.Add(circle1Text);

            triggers.Add(circle1Trigger);

            // Spawns reinforcements at SpawnPos2 when the health id completes. Its id is what
            // testCircle3 of the same pass waits on.
            Trigger circle1Trigger2 = new Trigger();
            circle1Trigger2.idString = "testCircle2_" + i.ToString();
            circle1Trigger2.triggerSets.Add(1);
            TriggerConditionTriggersCompleted trigCondition2 = new TriggerConditionTriggersCompleted();
            trigCondition2.triggerStrings.Add(idHealth);
            circle1Trigger2.conditions.Add(trigCondition2);
            if (i == 1)
            {
            // Pass 1 spawns five groups each of fighterGroup, heavyFighterGroup and
            // advancedFighterGroup1 at (500000, -750000, 800000).
            TriggerResultSpawnUnits resultSpawn2 = new TriggerResultSpawnUnits();
            resultSpawn2.currentSystemID = 1;
            resultSpawn2.number = 5;
            resultSpawn2.position = SpawnPos2;
            resultSpawn2.owner = "enemy1";
            resultSpawn2.type = "fighterGroup";
            resultSpawn2.spawnInFleetPortal = false;
            circle1Trigger2.results.Add(resultSpawn2);
            TriggerResultSpawnUnits resultSpawn2b = new TriggerResultSpawnUnits();
            resultSpawn2b.currentSystemID = 1;
            resultSpawn2b.number = 5;
            resultSpawn2b.position = SpawnPos2;
            resultSpawn2b.owner = "enemy1";
            resultSpawn2b.type = "heavyFighterGroup";
            resultSpawn2b.spawnInFleetPortal = false;
            circle1Trigger2.results.Add(resultSpawn2b);
            //X = left right
            //Y = up down
            //Z = Frotn back
            TriggerResultSpawnUnits resultSpawn2c = new TriggerResultSpawnUnits();
            resultSpawn2c.currentSystemID = 1;
            resultSpawn2c.number = 5;
            resultSpawn2c.position = SpawnPos2;
            resultSpawn2c.owner = "enemy1";
            resultSpawn2c.type = "advancedFighterGroup1";
            resultSpawn2c.spawnInFleetPortal = false;
            circle1Trigger2.results.Add(resultSpawn2c);
            }
            if (i == 2)
            {
            // Pass 2 spawns five frigate1Group and five frigate4Group at (-250000, -750000,
            // -900000).
            TriggerResultSpawnUnits resultSpawn = new TriggerResultSpawnUnits();
            resultSpawn.currentSystemID = 1;
            resultSpawn.number = 5;
            resultSpawn.position = SpawnPos2;
            resultSpawn.owner = "enemy1";
            resultSpawn.type = "frigate1Group";
            resultSpawn.spawnInFleetPortal = false;
            circle1Trigger2.results.Add(resultSpawn);
            TriggerResultSpawnUnits resultSpawnb = new TriggerResultSpawnUnits();
            resultSpawnb.currentSystemID = 1;
            resultSpawnb.number = 5;
            resultSpawnb.position = SpawnPos2;
            resultSpawnb.owner = "enemy1";
            resultSpawnb.type = "frigate4Group";
            resultSpawnb.spawnInFleetPortal = false;
            circle1Trigger2.results.Add(resultSpawnb);


            }
            TriggerResultSatisfyTrigger satR = new TriggerResultSatisfyTrigger();
            satR.triggerStrings.Add("circles" + i.ToString());
            circle1Trigger2.results.Add(satR);



            triggers.Add(circle1Trigger2);


            // One second after the spawn, enemy1 units within 250000 of SpawnPos2 get ignoreUnit
            // true and are given two move orders.
            Trigger circle1Trigger3 = new Trigger();
            circle1Trigger3.idString = "testCircle3_" + i.ToString();
            circle1Trigger3.triggerSets.Add(1);
            TriggerConditionTriggersCompleted trigCondition3 = new TriggerConditionTriggersCompleted();
            trigCondition3.triggerStrings.Add("testCircle2_" + i.ToString());
            circle1Trigger3.conditions.Add(trigCondition3);
            TriggerConditionTimer timerSecond = new TriggerConditionTimer();
            timerSecond.timeRemaining = 1f;
            timerSecond.tiedToSystem = true;
            circle1Trigger3.conditions.Add(timerSecond);
            TriggerResultIgnoreUnitAI triggerIgnore = new TriggerResultIgnoreUnitAI();
            triggerIgnore.Init(inGame);
            triggerIgnore.ignoreUnit = true;
            triggerIgnore.updateSelectedIDs = true;
            triggerIgnore.triggerUpdateSelectedIDs.entireMap = false;
            triggerIgnore.triggerUpdateSelectedIDs.matchType = false;
            triggerIgnore.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerIgnore.triggerUpdateSelectedIDs.position = SpawnPos2;
            triggerIgnore.triggerUpdateSelectedIDs.radius = 250000f;
            triggerIgnore.triggerUpdateSelectedIDs.owners.Add("enemy1");
            circle1Trigger3.results.Add(triggerIgnore);
            // Example, pass 1: (500000, -750000, 800000) + (0, 200000, -700000) = (500000,
            // -550000, 100000). Pass 2 adds +700000 on Z to (-250000, -750000, -900000), giving
            // (-250000, -550000, -200000).
            TriggerResultOrderUnits triggerOrder = new TriggerResultOrderUnits();
            triggerOrder.orderType = "move";
            if (i == 2)
            {
                triggerOrder.destination = SpawnPos2 + new Vector3(0f,  200000f, +700000f);
            }
            else
            {
                triggerOrder.destination = SpawnPos2 + new Vector3(0f,  200000f, -700000f);
            }
            triggerOrder.updateSelectedIDs = true;
            triggerOrder.clearMoveOrders = true;
            triggerOrder.triggerUpdateSelectedIDs.entireMap = false;
            triggerOrder.triggerUpdateSelectedIDs.matchType = false;
            triggerOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerOrder.triggerUpdateSelectedIDs.position = SpawnPos2;
            triggerOrder.triggerUpdateSelectedIDs.radius = 250000f;
            triggerOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");
            circle1Trigger3.results.Add(triggerOrder);
            // Second leg to SpawnPos2 + (0, 750000, ±700000): pass 1 gives (500000, 0, 100000) and
            // pass 2 gives (-250000, 0, -200000). clearMoveOrders is false, so this order does not
            // clear the first leg.
            TriggerResultOrderUnits triggerOrder2 = new TriggerResultOrderUnits();
            triggerOrder2.orderType = "move";
            if (i == 2)
            {
                triggerOrder2.destination = SpawnPos2 + new Vector3(0f, 750000, 700000f);
            }
            else
            {
                triggerOrder2.destination = SpawnPos2 + new Vector3(0f, 750000, -700000f);
            }
            triggerOrder2.updateSelectedIDs = true;
            triggerOrder2.clearMoveOrders = false;
            triggerOrder2.triggerUpdateSelectedIDs.entireMap = false;
            triggerOrder2.triggerUpdateSelectedIDs.matchType = false;
            triggerOrder2.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerOrder2.triggerUpdateSelectedIDs.position = SpawnPos2;
            triggerOrder2.triggerUpdateSelectedIDs.radius = 250000f;
            triggerOrder2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            circle1Trigger3.results.Add(triggerOrder2);
            triggers.Add(circle1Trigger3);

            // Forty-five seconds after testCircle3, sets ignoreUnit false for every enemy1
            // non-building map-wide. Buildings, including the shipyards covered by ignoreUnits1,
            // are left out.
            Trigger circle1Trigger4 = new Trigger();
            circle1Trigger4.idString = "testCircle4_" + i.ToString();
            circle1Trigger4.triggerSets.Add(1);
            TriggerConditionTriggersCompleted trigCondition4 = new TriggerConditionTriggersCompleted();
            trigCondition4.triggerStrings.Add("testCircle3_" + i.ToString());
            circle1Trigger4.conditions.Add(trigCondition4);
            TriggerConditionTimer timerThird = new TriggerConditionTimer();
            timerThird.timeRemaining = 45f;
            timerThird.tiedToSystem = true;
            circle1Trigger4.conditions.Add(timerThird);
            TriggerResultIgnoreUnitAI triggerIgnoreNone = new TriggerResultIgnoreUnitAI();
            triggerIgnoreNone.Init(inGame);
            triggerIgnoreNone.ignoreUnit = false;
            triggerIgnoreNone.updateSelectedIDs = true;
            triggerIgnoreNone.triggerUpdateSelectedIDs.entireMap = true;
            triggerIgnoreNone.triggerUpdateSelectedIDs.matchType = false;
            triggerIgnoreNone.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerIgnoreNone.triggerUpdateSelectedIDs.excludeBuildings = true;
            triggerIgnoreNone.triggerUpdateSelectedIDs.owners.Add("enemy1");
            circle1Trigger4.results.Add(triggerIgnoreNone);
            triggers.Add(circle1Trigger4);

            // Fires together with the health check. It grants enemy1 money, replaces its build
            // order, queues units at its shipyards and adds an MCSModule to the boss.
            Trigger circle1Trigger5 = new Trigger();
            circle1Trigger5.idString = "buildNewMCS" + i.ToString();
            circle1Trigger5.triggerSets.Add(1);
            TriggerConditionTriggersCompleted trigCondition5 = new TriggerConditionTriggersCompleted();
            trigCondition5.triggerStrings.Add(idHealth);
            circle1Trigger5.conditions.Add(trigCondition5);

            // Enemy funds: i=1 gives 200000 ore and 100000 credits, and i=2 gives 300000 of each.
            // Normal adds 50000 to both; hard adds 100000 to both. The i==3 branch never runs,
            // because the loop stops at 2.
            TriggerResultGiveMoney resultGive = new TriggerResultGiveMoney();
            resultGive.player = "enemy1";
            resultGive.ore = 200000;
            resultGive.credits = 100000;
            if (i == 2)
            {
                resultGive.ore = 300000;
                resultGive.credits = 300000;
            }
            if (i == 3)
            {
                resultGive.ore = 350000;
                resultGive.credits = 350000;
            }
            if (inGame.campaignData.difficulty == "normal")
            {
                resultGive.ore += 50000;
                resultGive.credits += 50000;
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                resultGive.ore += 100000;
                resultGive.credits += 100000;
            }
            circle1Trigger5.results.Add(resultGive);
            if (i == 1)
            {
                 // Pass 1 replaces all build orders with reactor, refinery, fighterShipyard,
                 // reactor, fighterShipyard, each set to build at every base.
                 TriggerResultChangeBuildOrder resultBuildOrder = new TriggerResultChangeBuildOrder();
                resultBuildOrder.owner = "enemy1";
                resultBuildOrder.clearAllBuildOrders = true;
                CompBuildOrderObject newObject = new CompBuildOrderObject();
                newObject.objectToBuild = "reactor";
                newObject.buildPosition = new Vector3(-20000f, 0f, -20000f);
                newObject.buildingRotation = (float)Math.PI;
                newObject.buildAtEachBase = true;
                resultBuildOrder.modulesToAddInitial.Add(newObject);

                newObject = new CompBuildOrderObject();
                newObject.objectToBuild = "refinery";
                newObject.buildPosition = new Vector3(20000f, 0f, 20000f);
                newObject.buildingRotation = (float)Math.PI;
                newObject.buildAtEachBase = true;
                resultBuildOrder.modulesToAddInitial.Add(newObject);

                newObject = new CompBuildOrderObject();
                newObject.objectToBuild = "fighterShipyard";
                newObject.buildPosition = new Vector3(20000f, 0f, 20000f);
                newObject.buildingRotation = (float)Math.PI;
                newObject.buildAtEachBase = true;
                resultBuildOrder.modulesToAddInitial.Add(newObject);

                newObject = new CompBuildOrderObject();
                newObject.objectToBuild = "reactor";
                newObject.buildPosition = new Vector3(-20000f, 0f, -20000f);
                newObject.buildingRotation = (float)Math.PI;
                newObject.buildAtEachBase = true;
                resultBuildOrder.modulesToAddInitial.Add(newObject);

                newObject = new CompBuildOrderObject();
                newObject.objectToBuild = "fighterShipyard";
                newObject.buildPosition = new Vector3(20000f, 0f, 20000f);
                newObject.buildingRotation = (float)Math.PI;
                newObject.buildAtEachBase = true;
                resultBuildOrder.modulesToAddInitial.Add(newObject);

                // Caps for pass 1: one refinery, three fighter shipyards, no frigate or cruiser
                // shipyards, and no defensive build override.
                resultBuildOrder.changeMaxRefs = true;
                resultBuildOrder.maxRefs = 1;
                resultBuildOrder.changeMaxCruiserShipyards = true;
                resultBuildOrder.maxCruiserShipyards = 0;
                resultBuildOrder.changeMaxFrigateShipyards = true;
                resultBuildOrder.maxFrigateShipyards = 0;
                resultBuildOrder.changeMaxFighterShipyards = true;
                resultBuildOrder.maxFighterShipyards = 3;
                resultBuildOrder.changeAllowDefensiveBuildOverride = true;
                resultBuildOrder.allowDefensiveBuildOverride = false;
                circle1Trigger5.results.Add(resultBuildOrder);
            }
            if (i == 2)
            {
                 // Pass 2 uses the same order with frigateShipyard in place of fighterShipyard.
                 // Its caps allow three frigate shipyards and no fighter shipyards.
                 TriggerResultChangeBuildOrder resultBuildOrder = new TriggerResultChangeBuildOrder();
                resultBuildOrder.owner = "enemy1";
                resultBuildOrder.clearAllBuildOrders = true;
                CompBuildOrderObject newObject = new CompBuildOrderObject();
                newObject.objectToBuild = "reactor";
                newObject.buildPosition = new Vector3(-20000f, 0f, -20000f);
                newObject.buildingRotation = (float)Math.PI;
                newObject.buildAtEachBase = true;
                resultBuildOrder.modulesToAddInitial.Add(newObject);

                newObject = new CompBuildOrderObject();
                newObject.objectToBuild = "refinery";
                newObject.buildPosition = new Vector3(20000f, 0f, 20000f);
                newObject.buildingRotation = (float)Math.PI;
                newObject.buildAtEachBase = true;
                resultBuildOrder.modulesToAddInitial.Add(newObject);

                newObject = new CompBuildOrderObject();
                newObject.objectToBuild = "frigateShipyard";
                newObject.buildPosition = new Vector3(20000f, 0f, 20000f);
                newObject.buildingRotation = (float)Math.PI;
                newObject.buildAtEachBase = true;
                resultBuildOrder.modulesToAddInitial.Add(newObject);

                newObject = new CompBuildOrderObject();
                newObject.objectToBuild = "reactor";
                newObject.buildPosition = new Vector3(-20000f, 0f, -20000f);
                newObject.buildingRotation = (float)Math.PI;
                newObject.buildAtEachBase = true;
                resultBuildOrder.modulesToAddInitial.Add(newObject);

                newObject = new CompBuildOrderObject();
                newObject.objectToBuild = "frigateShipyard";
                newObject.buildPosition = new Vector3(20000f, 0f, 20000f);
                newObject.buildingRotation = (float)Math.PI;
                newObject.buildAtEachBase = true;
                resultBuildOrder.modulesToAddInitial.Add(newObject);

                resultBuildOrder.changeMaxRefs = true;
                resultBuildOrder.maxRefs = 1;
                resultBuildOrder.changeMaxCruiserShipyards = true;
                resultBuildOrder.maxCruiserShipyards = 0;
                resultBuildOrder.changeMaxFrigateShipyards = true;
                resultBuildOrder.maxFrigateShipyards = 3;
                resultBuildOrder.changeMaxFighterShipyards = true;
                resultBuildOrder.maxFighterShipyards = 0;
                resultBuildOrder.changeAllowDefensiveBuildOverride = true;
                resultBuildOrder.allowDefensiveBuildOverride = false;
                circle1Trigger5.results.Add(resultBuildOrder);

            }

            // Pass 1 queues at every enemy1 fighterShipyard, clearing its queue first.
            // unitTypeToBuild is 1 on easy and 3 on normal or hard. The count is 7 on easy, 8 on
            // normal, and 10 for hard or any other string.
            if (i == 1)
            {
                TriggerResultBuildUnit resultBuild = new TriggerResultBuildUnit();
                resultBuild.updateSelectedIDs = true;
                resultBuild.triggerUpdateSelectedIDs.entireMap = true;
                resultBuild.triggerUpdateSelectedIDs.matchType = true;
                resultBuild.triggerUpdateSelectedIDs.matchPlayer = true;
                resultBuild.triggerUpdateSelectedIDs.unitTypes.Add("fighterShipyard");
                resultBuild.triggerUpdateSelectedIDs.owners.Add("enemy1");
                resultBuild.unitTypeToBuild = 1;
                if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
                {
                    resultBuild.unitTypeToBuild = 3;
                }
                if (inGame.campaignData.difficulty == "easy")
                {
                    resultBuild.numberToBuild = 7;
                }
                else if (inGame.campaignData.difficulty == "normal")
                {
                    resultBuild.numberToBuild = 8;
                }
                else
                {
                    resultBuild.numberToBuild = 10;
                }
                resultBuild.clearBuildQueue = true;
                circle1Trigger5.results.Add(resultBuild);
            }

            // Pass 2 queues five units at every enemy1 frigateShipyard. unitTypeToBuild is 1 on
            // easy and 2 on normal or hard.
            if (i == 2)
            {
                TriggerResultBuildUnit resultBuild = new TriggerResultBuildUnit();
                resultBuild.updateSelectedIDs = true;
                resultBuild.triggerUpdateSelectedIDs.entireMap = true;
                resultBuild.triggerUpdateSelectedIDs.matchType = true;
                resultBuild.triggerUpdateSelectedIDs.matchPlayer = true;
                resultBuild.triggerUpdateSelectedIDs.unitTypes.Add("frigateShipyard");
                resultBuild.triggerUpdateSelectedIDs.owners.Add("enemy1");
                resultBuild.unitTypeToBuild = 1;
                if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
                {
                    resultBuild.unitTypeToBuild = 2;
                }
                resultBuild.numberToBuild = 5;
                resultBuild.clearBuildQueue = true;
                circle1Trigger5.results.Add(resultBuild);
            }

            // Builds an MCSModule on the CommandCenter near the origin at offset SpawnPos:
            // (-250000, -750000, -900000) in pass 1 and (-600000, -50000, 1200000) in pass 2.
            TriggerResultBuildModule resultBuildModule = new TriggerResultBuildModule();
            resultBuildModule.unitTypeToBuild = "MCSModule";
            resultBuildModule.buildOffset = SpawnPos;
            resultBuildModule.rotation = 0;
            resultBuildModule.updateSelectedIDs = true;
            resultBuildModule.triggerUpdateSelectedIDs.entireMap = false;
            resultBuildModule.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultBuildModule.triggerUpdateSelectedIDs.radius = 100000f;
            resultBuildModule.triggerUpdateSelectedIDs.matchType = true;
            resultBuildModule.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuildModule.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultBuildModule.triggerUpdateSelectedIDs.owners.Add("enemy1");
            circle1Trigger5.results.Add(resultBuildModule);
            triggers.Add(circle1Trigger5);

            // Half a second after the same health check, with no other gate, this trigger gives
            // every enemy1 MCSModule within 300000 of the origin a zero-strength armorBuff of
            // infinite time. buildNewMCS fires on the health check alone, so this runs after the
            // module build is ordered.
            Trigger circle1Trigger6 = new Trigger();
            circle1Trigger6.idString = "shieldNewMCS" + i.ToString();
            circle1Trigger6.triggerSets.Add(1);
            TriggerConditionTriggersCompleted trigCondition6 = new TriggerConditionTriggersCompleted();
            trigCondition6.triggerStrings.Add(idHealth);
            circle1Trigger6.conditions.Add(trigCondition6);
            TriggerConditionTimer timerF = new TriggerConditionTimer();
            timerF.timeRemaining = 0.5f;
            timerF.tiedToSystem = true;
            circle1Trigger6.conditions.Add(timerF);
            TriggerResultBuffUnits buffShield = new TriggerResultBuffUnits();
            buffShield.updateSelectedIDs = true;
            buffShield.triggerUpdateSelectedIDs.entireMap = false;
            buffShield.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            buffShield.triggerUpdateSelectedIDs.radius = 300000f;
            buffShield.triggerUpdateSelectedIDs.matchType = true;
            buffShield.triggerUpdateSelectedIDs.unitTypes.Add("MCSModule");
            buffShield.triggerUpdateSelectedIDs.matchPlayer = true;
            buffShield.triggerUpdateSelectedIDs.owners.Add("enemy1");
            buffShield.buffType = "armorBuff";
            buffShield.buffStrength = 0f;
            buffShield.buffInfiniteTime = true;
            circle1Trigger6.results.Add(buffShield);
            triggers.Add(circle1Trigger6);
            }

            // Two passes keyed to health37 (0.375) and health12 (0.125). Each builds a mine attack
            // with announcement; pass 2 also spawns frigates.
            for (int i = 1; i <= 2; i++)
            {
            string idHealth = "health37";
            if (i == 2)
            {
                idHealth = "health12";
            }

            Vector3 SpawnPos;
            if (i == 1)
            {
                SpawnPos = new Vector3(-250000, -750000, -900000);
            }
            else
            {
                SpawnPos = new Vector3(-600000, -50000, 1200000);
            }
            Vector3 SpawnPos2;
            if (i == 1)
            {
                SpawnPos2 = new Vector3(500000, -750000, 800000);
            }
            else
            {
                SpawnPos2 = new Vector3(-250000, -750000, -900000);
            }

            Trigger triggerHealth = new Trigger();
            triggerHealth.idString = idHealth;
            triggerHealth.triggerSets.Add(1);
            TriggerConditionUnitHealthCheck healthCondition = new TriggerConditionUnitHealthCheck();
            healthCondition.updateSelectedIDs = true;
            healthCondition.triggerUpdateSelectedIDs.entireMap = false;
            healthCondition.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            healthCondition.triggerUpdateSelectedIDs.radius = 100000f;
            healthCondition.triggerUpdateSelectedIDs.matchType = true;
            healthCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            healthCondition.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            healthCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            healthCondition.healthPercent = 0.375f;
            if (i == 2)
            {
                healthCondition.healthPercent = 0.125f;
            }
            triggerHealth.conditions.Add(healthCondition);
            triggers.Add(triggerHealth);

            // Mine attack: portrait panel and "Deploying Mines" text, then mines, then a
            // zero-strength armorBuff of 35 seconds on the boss's connected buildings.
            Trigger circle1Trigger2 = new Trigger();
            circle1Trigger2.idString = "mineShapes" + i.ToString();
            circle1Trigger2.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add(idHealth);
            circle1Trigger2.conditions.Add(triggerCondition);
            TriggerResultSpawnEffect effect2 = new TriggerResultSpawnEffect();
            effect2.displayAreaCircle = true;
            effect2.areaCircleRadius = 260000f;
            effect2.areaCircleTimer = 15f;
            effect2.growthTime = 2f;
            effect2.fadeOutTime = 7f;
            effect2.markerColor = new Vector3(1f, 0f, 0f);
            effect2.markerAlpha = 1f;
            effect2.targetSelf = true;
            effect2.markerFollowsUnit = true;
            effect2.hasFollowTimeLimit = true;
            effect2.followTimeLimit = 6f;
            TriggerResultDisplayMessagePanel panel2 = new TriggerResultDisplayMessagePanel();
            panel2.Init(inGame);
            panel2.titleString = "Imperial Boss";
            panel2.messageString = "";
            panel2.imageString = "[image][18][7.0][FSEmpire][n][L][.025]\n ";
            panel2.buttonString = "Close";
            panel2.scale = 1f;
            panel2.typeText = false;
            panel2.typingSpeed = 90;
            panel2.timeRemaining = 5;
            panel2.fontSize = 0.9f;
            panel2.fontType = 2;
            panel2.infiniteTime = false;
            panel2.heightScale = 0.575f;
            panel2.widthScale = 0.5f;
            panel2.textColor = new Color(241, 227, 159);
            panel2.bottomMargin = 0f;
            panel2.bottomMargin2 = 0.025f;
            panel2.topMargin = 0.085f;
            panel2.topMargin2 = 0f;
            panel2.textUsesBorders = false;
            circle1Trigger2.results.Add(panel2);
            panel2 = new TriggerResultDisplayMessagePanel();
            panel2.Init(inGame);
            panel2.titleString = "";
            panel2.messageString = "Deploying Mines.";
            if (i == 2)
            {
                panel2.messageString = "Deploying Mines.\nCalling Reinforcements";
            }
            panel2.buttonString = "Close";
            panel2.scale = 1f;
            panel2.typeText = false;
            panel2.typingSpeed = 90;
            panel2.timeRemaining = 5;
            panel2.fontSize = 1f;
            panel2.fontType = 2;
            panel2.infiniteTime = false;
            panel2.heightScale = 0.3f;
            panel2.widthScale = 0.75f;
            panel2.textColor = new Color(241, 227, 159);
            panel2.bottomMargin = 0f;
            panel2.topMargin = 0f;
            panel2.backgroundOffset = new Vector2(0.1375f, 0.1375f);
            panel2.textUsesBorders = false;
            panel2.textScrollArrowScale = 0f;
            circle1Trigger2.results.Add(panel2);
            // Pass 1 adds one effect, since the loop runs once, with 50 mine targets on a ring of
            // radius 1750000 around the origin.
            if (i == 1)
            {
                for (int k = 0; k < 1; k++)
                {
                    TriggerResultSpawnEffect effect;
                    effect = new TriggerResultSpawnEffect();
                    effect.isProjectile = true;
                    effect.projectileType = "mineMissile1";
                    effect.projectileOwner = "enemy1";
                    effect.currentSystemID = 1;
                    effect.accuracy = 1f;
                    effect.numProjectiles = 1;
                    effect.size = 2f;
                    effect.displaySize = 2f;
                    effect.displayShape = new Vector3(2.5f, 1f, 1f);
                    effect.damage = 1000 + k*10000;
                    effect.speed = 40;
                    effect.hitColor = new Vector3(64f, 255f, 200f);
                    effect.reColorProjectile = true;
                    effect.projectileColor = new Vector3(0f, 255f, 175f);
                    effect.position = new Vector3(0f, 0f, 0f);
                    effect.hasTargetLocation = true;
                    effect.ignoreViewSliderLimit = true;

                    float angle = 0f;

                    Vector3 newPos = new Vector3(1000000f, 0f, 0f);
                    newPos.X = 1750000 * (float)Math.Cos(angle);
                    newPos.Y = 0f;
                    newPos.Z = 1750000 * (float)Math.Sin(angle);

                    effect.targetPosition = newPos;
                    effect.range = Vector3.Distance(effect.position, effect.targetPosition);
                    // Points every 7.2 degrees. Example: i2 = 1 gives (1750000·cos7.2°, 0,
                    // 1750000·sin7.2°) ≈ (1736205, 0, 219348). W is always the distance to
                    // targetPosition, which is 1750000.
                    for (int i2 = 0; i2 < 50; i2++)
                    {
                        angle = (float)Math.PI * 2f * i2 / (50f);

                        newPos.X = 1750000 * (float)Math.Cos(angle);
                        newPos.Y = 0f;
                        newPos.Z = 1750000 * (float)Math.Sin(angle);

                        effect.targetPositionList.Add(new Vector4(newPos, Vector3.Distance(effect.position, effect.targetPosition)));
                    }
                    effect.projectileChargeTime = k * 0.7f + 0.25f;
                    circle1Trigger2.results.Add(effect);
                }
            }
            // Pass 2 lays a cross of mines instead: 20 points on each of ±X and ±Z at 250000
            // spacing.
            if (i == 2)
            {
                for (int k = 0; k < 1; k++)
                {
                TriggerResultSpawnEffect effect;
                effect = new TriggerResultSpawnEffect();
                effect.isProjectile = true;
                effect.projectileType = "mineMissile1";
                effect.projectileOwner = "enemy1";
                effect.currentSystemID = 1;
                effect.accuracy = 1f;
                effect.numProjectiles = 1;
                effect.size = 2f;
                effect.displaySize = 2f;
                effect.displayShape = new Vector3(2.5f, 1f, 1f);
                effect.damage = 1000 + k * 10000;
                effect.speed = 40;
                effect.projectileStartingAlpha = 0.7f - k * 0.1f;
                effect.hitColor = new Vector3(64f, 255f, 200f);
                effect.reColorProjectile = true;
                effect.projectileColor = new Vector3(0f, 255f, 175f);
                effect.position = new Vector3(0f, 0f, 0f);
                effect.hasTargetLocation = true;
                effect.ignoreViewSliderLimit = true;

                float angle = 0f;

                Vector3 newPos = new Vector3(1000000f, 0f, 0f);
                newPos.X = 1500000 * (float)Math.Cos(angle);
                newPos.Y = 0f;
                newPos.Z = 1500000 * (float)Math.Sin(angle);

                effect.targetPosition = newPos;
                effect.range = Vector3.Distance(effect.position, effect.targetPosition);
                // The arms run from 0 to 19 × 250000 = 4750000. Each point's W is its own
                // distance, for example i2 = 3 gives 750000. Index 0 of every arm is the origin,
                // so the origin appears four times in the list.
                for (int i2 = 0; i2 < 20;i2++)
                {
                    newPos.X = (250000)*i2;
                    newPos.Y = 0f;
                    newPos.Z = 0f;
                    effect.range = Vector3.Distance(effect.position, newPos);
                    effect.targetPositionList.Add(new Vector4(newPos, effect.range));
                }
                for (int i2 = 0; i2 < 20; i2++)
                {
                    newPos.X = (-250000) * i2;
                    newPos.Y = 0f;
                    newPos.Z = 0f;
                    effect.range = Vector3.Distance(effect.position, newPos);
                    effect.targetPositionList.Add(new Vector4(newPos, effect.range));
                }
                for (int i2 = 0; i2 < 20; i2++)
                {
                    newPos.X = 0;
                    newPos.Y = 0f;
                    newPos.Z = (250000) * i2;
                    effect.range = Vector3.Distance(effect.position, newPos);
                    effect.targetPositionList.Add(new Vector4(newPos, effect.range));
                }
                for (int i2 = 0; i2 < 20; i2++)
                {
                    newPos.X = 0;
                    newPos.Y = 0f;
                    newPos.Z = (-250000) * i2;
                    effect.range = Vector3.Distance(effect.position, newPos);
                    effect.targetPositionList.Add(new Vector4(newPos, effect.range));
                }
                effect.projectileChargeTime = k * 0.7f + 0.25f;
                circle1Trigger2.results.Add(effect);
                }
            }
            // Pass 2 spawns frigates at the four corners (±600000, -750000, ±600000): two
            // frigate2Group at two corners and two frigate5Group at the other two. Easy drops each
            // frigate5Group count to one.
            if (i == 2)
            {
            SpawnPos2 = new Vector3(600000, -750000, 600000);
            TriggerResultSpawnUnits spawnEnemies1 = new TriggerResultSpawnUnits();
            spawnEnemies1.currentSystemID = 1;
            spawnEnemies1.number = 2;
            spawnEnemies1.position = SpawnPos2;
            spawnEnemies1.owner = "enemy1";
            spawnEnemies1.type = "frigate2Group";
            spawnEnemies1.spawnInFleetPortal = false;
            circle1Trigger2.results.Add(spawnEnemies1);
            SpawnPos2 = new Vector3(-600000, -750000, 600000);
            TriggerResultSpawnUnits spawnEnemies2 = new TriggerResultSpawnUnits();
            spawnEnemies2.currentSystemID = 1;
            spawnEnemies2.number = 2;
            if (inGame.campaignData.difficulty == "easy")
            {
                spawnEnemies2.number = 1;
            }
            spawnEnemies2.position = SpawnPos2;
            spawnEnemies2.owner = "enemy1";
            spawnEnemies2.type = "frigate5Group";
            spawnEnemies2.spawnInFleetPortal = false;
            circle1Trigger2.results.Add(spawnEnemies2);
            SpawnPos2 = new Vector3(600000, -750000, -600000);
            TriggerResultSpawnUnits spawnEnemies3 = new TriggerResultSpawnUnits();
            spawnEnemies3.currentSystemID = 1;
            spawnEnemies3.number = 2;
            if (inGame.campaignData.difficulty == "easy")
            {
                spawnEnemies3.number = 1;
            }
            spawnEnemies3.position = SpawnPos2;
            spawnEnemies3.owner = "enemy1";
            spawnEnemies3.type = "frigate5Group";
            spawnEnemies3.spawnInFleetPortal = false;
            circle1Trigger2.results.Add(spawnEnemies3);
            SpawnPos2 = new Vector3(-600000, -750000, -600000);
            TriggerResultSpawnUnits spawnEnemies4 = new TriggerResultSpawnUnits();
            spawnEnemies4.currentSystemID = 1;
            spawnEnemies4.number = 2;
            spawnEnemies4.position = SpawnPos2;
            spawnEnemies4.owner = "enemy1";
            spawnEnemies4.type = "frigate2Group";
            spawnEnemies4.spawnInFleetPortal = false;
            circle1Trigger2.results.Add(spawnEnemies4);
            }
            // Zero-strength armorBuff of 35 seconds, the same shape used by the other phases.
            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = false;
            resultBuff.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultBuff.triggerUpdateSelectedIDs.radius = 200000f;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            resultBuff.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
            resultBuff.buffType = "armorBuff";
            resultBuff.buffStrength = 0f;
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 35f;
            circle1Trigger2.results.Add(resultBuff);
            triggers.Add(circle1Trigger2);
            }




            // Runs once with i = 1 and is keyed to health20 (0.2). It builds a frigate-swarm
            // announcement and spawn.
            for (int i = 1; i <= 1; i++)
            {
            string idHealth = "health20";
            // SpawnPos2 is assigned only under i == 1. Every later read of it sits after a fresh
            // assignment inside the same i == 1 block, which keeps C# definite-assignment rules
            // satisfied.
            Vector3 SpawnPos2;
            if (i == 1)
            {
                SpawnPos2 = new Vector3(500000, -750000, 800000);
            }

            Trigger triggerHealth = new Trigger();
            triggerHealth.idString = idHealth;
            triggerHealth.triggerSets.Add(1);
            TriggerConditionUnitHealthCheck healthCondition = new TriggerConditionUnitHealthCheck();
            healthCondition.updateSelectedIDs = true;
            healthCondition.triggerUpdateSelectedIDs.entireMap = false;
            healthCondition.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            healthCondition.triggerUpdateSelectedIDs.radius = 100000f;
            healthCondition.triggerUpdateSelectedIDs.matchType = true;
            healthCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            healthCondition.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            healthCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            healthCondition.healthPercent = 0.2f;
            triggerHealth.conditions.Add(healthCondition);
            triggers.Add(triggerHealth);

            Trigger circle1Trigger2 = new Trigger();
            circle1Trigger2.idString = "bombFrigates" + i.ToString();
            circle1Trigger2.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add(idHealth);
            circle1Trigger2.conditions.Add(triggerCondition);
            TriggerResultDisplayMessagePanel panel2 = new TriggerResultDisplayMessagePanel();
            panel2.Init(inGame);
            panel2.titleString = "Imperial Boss";
            panel2.messageString = "";
            panel2.imageString = "[image][18][7.0][FSEmpire][n][L][.025]\n ";
            panel2.buttonString = "Close";
            panel2.scale = 1f;
            panel2.typeText = false;
            panel2.typingSpeed = 90;
            panel2.timeRemaining = 5;
            panel2.fontSize = 0.9f;
            panel2.fontType = 2;
            panel2.infiniteTime = false;
            panel2.heightScale = 0.575f;
            panel2.widthScale = 0.5f;
            panel2.textColor = new Color(241, 227, 159);
            panel2.bottomMargin = 0f;
            panel2.bottomMargin2 = 0.025f;
            panel2.topMargin = 0.085f;
            panel2.topMargin2 = 0f;
            panel2.textUsesBorders = false;
            circle1Trigger2.results.Add(panel2);
            panel2 = new TriggerResultDisplayMessagePanel();
            panel2.Init(inGame);
            panel2.titleString = "";
            panel2.messageString = "Deploying Mines.";
            // With i = 1 this replaces "Deploying Mines." with "Calling Reinforcements".
            if (i == 1)
            {
                panel2.messageString = "Calling Reinforcements";
            }
            panel2.buttonString = "Close";
            panel2.scale = 1f;
            panel2.typeText = false;
            panel2.typingSpeed = 90;
            panel2.timeRemaining = 5;
            panel2.fontSize = 1f;
            panel2.fontType = 2;
            panel2.infiniteTime = false;
            panel2.heightScale = 0.3f;
            panel2.widthScale = 0.75f;
            panel2.textColor = new Color(241, 227, 159);
            panel2.bottomMargin = 0f;
            panel2.topMargin = 0f;
            panel2.backgroundOffset = new Vector2(0.1375f, 0.1375f);
            panel2.textUsesBorders = false;
            panel2.textScrollArrowScale = 0f;
            circle1Trigger2.results.Add(panel2);
            // Four frigate2Group spawns at the corners (±600000, -750000, ±600000). Counts are 3,
            // 4, 4, 3 on easy (14 in total), 4 each on normal (16), and 5 each otherwise (20).
            if (i == 1)
            {
            SpawnPos2 = new Vector3(600000, -750000, 600000);
            TriggerResultSpawnUnits spawnEnemies1 = new TriggerResultSpawnUnits();
            spawnEnemies1.currentSystemID = 1;
            spawnEnemies1.number = 5;
            if (inGame.campaignData.difficulty == "easy")
            {
                spawnEnemies1.number = 3;
            }
            if (inGame.campaignData.difficulty == "normal")
            {
                spawnEnemies1.number = 4;
            }
            spawnEnemies1.position = SpawnPos2;
            spawnEnemies1.owner = "enemy1";
            spawnEnemies1.type = "frigate2Group";
            spawnEnemies1.spawnInFleetPortal = false;
            circle1Trigger2.results.Add(spawnEnemies1);
            SpawnPos2 = new Vector3(-600000, -750000, 600000);
            TriggerResultSpawnUnits spawnEnemies2 = new TriggerResultSpawnUnits();
            spawnEnemies2.currentSystemID = 1;
            spawnEnemies2.number = 5;
            if (inGame.campaignData.difficulty == "easy")
            {
                spawnEnemies2.number = 4;
            }
            if (inGame.campaignData.difficulty == "normal")
            {
                spawnEnemies2.number = 4;
            }
            spawnEnemies2.position = SpawnPos2;
            spawnEnemies2.owner = "enemy1";
            spawnEnemies2.type = "frigate2Group";
            spawnEnemies2.spawnInFleetPortal = false;
            circle1Trigger2.results.Add(spawnEnemies2);
            SpawnPos2 = new Vector3(600000, -750000, -600000);
            TriggerResultSpawnUnits spawnEnemies3 = new TriggerResultSpawnUnits();
            spawnEnemies3.currentSystemID = 1;
            spawnEnemies3.number = 5;
            if (inGame.campaignData.difficulty == "easy")
            {
                spawnEnemies3.number = 4;
            }
            if (inGame.campaignData.difficulty == "normal")
            {
                spawnEnemies3.number = 4;
            }
            spawnEnemies3.position = SpawnPos2;
            spawnEnemies3.owner = "enemy1";
            spawnEnemies3.type = "frigate2Group";
            spawnEnemies3.spawnInFleetPortal = false;
            circle1Trigger2.results.Add(spawnEnemies3);
            SpawnPos2 = new Vector3(-600000, -750000, -600000);
            TriggerResultSpawnUnits spawnEnemies4 = new TriggerResultSpawnUnits();
            spawnEnemies4.currentSystemID = 1;
            spawnEnemies4.number = 5;
            if (inGame.campaignData.difficulty == "easy")
            {
                spawnEnemies4.number = 3;
            }
            if (inGame.campaignData.difficulty == "normal")
            {
                spawnEnemies4.number = 4;
            }
            spawnEnemies4.position = SpawnPos2;
            spawnEnemies4.owner = "enemy1";
            spawnEnemies4.type = "frigate2Group";
            spawnEnemies4.spawnInFleetPortal = false;
            circle1Trigger2.results.Add(spawnEnemies4);
            }
            // Zero-strength armorBuff of 35 seconds on the boss's connected buildings.
            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = false;
            resultBuff.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultBuff.triggerUpdateSelectedIDs.radius = 200000f;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            resultBuff.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
            resultBuff.buffType = "armorBuff";
            resultBuff.buffStrength = 0f;
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 35f;
            circle1Trigger2.results.Add(resultBuff);
            triggers.Add(circle1Trigger2);
            }




            // Runs once and is keyed to health25 (0.25). It builds the shockwave attack as several
            // triggers, each waiting on health25 plus a timer offset from time1.
            for (int i = 1; i <= 1; i++)
            {
            string idHealth = "health25";
            Vector3 SpawnPos2 = new Vector3(500000, -750000, 800000);

            Trigger triggerHealth = new Trigger();
            triggerHealth.idString = idHealth;
            triggerHealth.triggerSets.Add(1);
            TriggerConditionUnitHealthCheck healthCondition = new TriggerConditionUnitHealthCheck();
            healthCondition.updateSelectedIDs = true;
            healthCondition.triggerUpdateSelectedIDs.entireMap = false;
            healthCondition.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            healthCondition.triggerUpdateSelectedIDs.radius = 100000f;
            healthCondition.triggerUpdateSelectedIDs.matchType = true;
            healthCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            healthCondition.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            healthCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            healthCondition.healthPercent = 0.25f;
            triggerHealth.conditions.Add(healthCondition);
            triggers.Add(triggerHealth);

            // Timeline from health25: charge at 0 s, activation panels at time1 + 2 = 47 s,
            // damaging rings at 49 s, minimap markers at 48.75 s and 50 s, and platform mines at
            // 80 s. Changing time1 shifts them all together.
            float time1 = 45f;

            Trigger circle1Trigger2 = new Trigger();
            circle1Trigger2.idString = "shockwavePart0";
            circle1Trigger2.triggerSets.Add(1);
            circle1Trigger2.triggerSets.Add(2);
            circle1Trigger2.triggerSets.Add(3);
            TriggerConditionTriggersCompleted triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add(idHealth);
            circle1Trigger2.conditions.Add(triggerCondition);
            // Zero-strength armorBuff lasting time1 + 10 = 55 seconds, which covers the whole
            // charge and blast.
            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = false;
            resultBuff.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultBuff.triggerUpdateSelectedIDs.radius = 200000f;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            resultBuff.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
            resultBuff.buffType = "armorBuff";
            resultBuff.buffStrength = 0f;
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = time1+10f;
            circle1Trigger2.results.Add(resultBuff);
            // Red circle of radius 2000000 on the CommandCenter. It grows over 5 seconds and
            // follows the unit for 6 seconds.
            TriggerResultSpawnEffect effect2 = new TriggerResultSpawnEffect();
            effect2.updateSelectedIDs = true;
            effect2.triggerUpdateSelectedIDs.entireMap = true;
            effect2.triggerUpdateSelectedIDs.matchType = true;
            effect2.triggerUpdateSelectedIDs.matchPlayer = true;
            effect2.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            effect2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            effect2.displayAreaCircle = true;
            effect2.areaCircleRadius = 2000000f;
            effect2.areaCircleTimer = 20f;
            effect2.growthTime = 5f;
            effect2.fadeOutTime = 7f;
            effect2.markerColor = new Vector3(1f, 0f, 0f);
            effect2.markerAlpha = 1f;
            effect2.targetSelf = true;
            effect2.markerFollowsUnit = true;
            effect2.hasFollowTimeLimit = true;
            effect2.followTimeLimit = 6f;
            circle1Trigger2.results.Add(effect2);
            TriggerResultDisplayMessagePanel panel2 = new TriggerResultDisplayMessagePanel();
            panel2.Init(inGame);
            panel2.titleString = "Imperial Boss";
            panel2.messageString = "";
            panel2.imageString = "[image][18][7.0][FSEmpire][n][L][.025]\n ";
            panel2.buttonString = "Close";
            panel2.scale = 1f;
            panel2.typeText = false;
            panel2.typingSpeed = 90;
            panel2.timeRemaining = 10;
            panel2.fontSize = 0.9f;
            panel2.fontType = 2;
            panel2.infiniteTime = false;
            panel2.heightScale = 0.575f;
            panel2.widthScale = 0.5f;
            panel2.textColor = new Color(241, 227, 159);
            panel2.bottomMargin = 0f;
            panel2.bottomMargin2 = 0.025f;
            panel2.topMargin = 0.085f;
            panel2.topMargin2 = 0f;
            panel2.textUsesBorders = false;
            circle1Trigger2.results.Add(panel2);
            panel2 = new TriggerResultDisplayMessagePanel();
            panel2.Init(inGame);
            panel2.titleString = "";
            panel2.messageString = "Charging Energy Shockwave";
            panel2.buttonString = "Close";
            panel2.scale = 1f;
            panel2.typeText = false;
            panel2.typingSpeed = 90;
            panel2.timeRemaining = 10;
            panel2.fontSize = 1f;
            panel2.fontType = 2;
            panel2.infiniteTime = false;
            panel2.heightScale = 0.2f;
            panel2.widthScale = 0.75f;
            panel2.textColor = new Color(241, 227, 159);
            panel2.bottomMargin = 0f;
            panel2.topMargin = 0f;
            panel2.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            panel2.textUsesBorders = false;
            panel2.textScrollArrowScale = 0f;
            circle1Trigger2.results.Add(panel2);

            // Countdown panel titled "Superweapon Charging:" whose time equals time1, so its timer
            // reaches zero near when shockwavePart1 announces activation.
            TriggerResultDisplayWaveInfo timerInfo = new TriggerResultDisplayWaveInfo();
            timerInfo.Init(inGame);
            timerInfo.titleString = "Superweapon Charging:";
            timerInfo.messageString = "";
            timerInfo.buttonString = "Close";
            timerInfo.scale = 1.15f;
            timerInfo.typeText = false;
            timerInfo.typingSpeed = 90;
            timerInfo.timeRemaining = time1;
            timerInfo.fontSize = 1.25f;
            timerInfo.fontType = 2;
            timerInfo.infiniteTime = false;
            timerInfo.heightScale = 0.2f;
            timerInfo.showTimer = true;
            timerInfo.textColor = new Color(255, 255, 255);
            timerInfo.screenPosition = new Vector2(0.8f, 0f);
            timerInfo.messageDimensions = new Vector2(0.2f, 0.675f);
            circle1Trigger2.results.Add(timerInfo);

            // Ten stacked sprite explosions over the core, counting down from k = 9. At k = 9: Y =
            // 45000 - 36000 = 9000, rate about 0, delay 2.25 s. At k = 0: Y = 45000, rate 0.45,
            // delay 0.
            for (int k = 9; k >= 0; k--)
            {
                TriggerResultSpawnEffect effect;
                effect = new TriggerResultSpawnEffect();
                effect.isProjectile = true;
                effect.spriteEffectType = "techBossExplosion2";
                effect.lifespanModifier = 1f;
                effect.explodeRateModifier = 0.45f - 0.05f*k;
                effect.currentSystemID = 1;
                effect.numProjectiles = 1;
                effect.ignoreViewSliderLimit = true;
                effect.position = new Vector3(0f, 45000-k*4000f, 0f);
                effect.projectileChargeTime = k * 0.25f;
                circle1Trigger2.results.Add(effect);
            }
            triggers.Add(circle1Trigger2);

                        

            // Forty-seven seconds after health25: the activation panels and a repeat of the same
            // ten-sprite sequence.
            Trigger circle1Trigger3 = new Trigger();
            circle1Trigger3.idString = "shockwavePart1";
            circle1Trigger3.triggerSets.Add(1);
            circle1Trigger3.triggerSets.Add(2);
            circle1Trigger3.triggerSets.Add(3);
            TriggerConditionTriggersCompleted triggerCondition2 = new TriggerConditionTriggersCompleted();
            triggerCondition2.triggerStrings.Add(idHealth);
            circle1Trigger3.conditions.Add(triggerCondition2);
            TriggerConditionTimer timerF = new TriggerConditionTimer();
            timerF.timeRemaining = 2f+time1;
            timerF.tiedToSystem = true;
            circle1Trigger3.conditions.Add(timerF);

            TriggerResultDisplayMessagePanel panel3 = new TriggerResultDisplayMessagePanel();
            panel3.Init(inGame);
            panel3.titleString = "Imperial Boss";
            panel3.messageString = "";
            panel3.imageString = "[image][18][7.0][FSEmpire][n][L][.025]\n ";
            panel3.buttonString = "Close";
            panel3.scale = 1f;
            panel3.typeText = false;
            panel3.typingSpeed = 90;
            panel3.timeRemaining = 10;
            panel3.fontSize = 0.9f;
            panel3.fontType = 2;
            panel3.infiniteTime = false;
            panel3.heightScale = 0.575f;
            panel3.widthScale = 0.5f;
            panel3.textColor = new Color(241, 227, 159);
            panel3.bottomMargin = 0f;
            panel3.bottomMargin2 = 0.025f;
            panel3.topMargin = 0.085f;
            panel3.topMargin2 = 0f;
            panel3.textUsesBorders = false;
            circle1Trigger3.results.Add(panel3);
            panel3 = new TriggerResultDisplayMessagePanel();
            panel3.Init(inGame);
            panel3.titleString = "";
            panel3.messageString = "Activating Energy Shockwave!";
            panel3.buttonString = "Close";
            panel3.scale = 1f;
            panel3.typeText = false;
            panel3.typingSpeed = 90;
            panel3.timeRemaining = 10;
            panel3.fontSize = 1f;
            panel3.fontType = 2;
            panel3.infiniteTime = false;
            panel3.heightScale = 0.2f;
            panel3.widthScale = 0.75f;
            panel3.textColor = new Color(241, 227, 159);
            panel3.bottomMargin = 0f;
            panel3.topMargin = 0f;
            panel3.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            panel3.textUsesBorders = false;
            panel3.textScrollArrowScale = 0f;
            circle1Trigger3.results.Add(panel3);

            // Identical sprite values to the charge sequence in shockwavePart0.
            for (int k = 9; k >= 0; k--)
            {
                TriggerResultSpawnEffect effect;
                effect = new TriggerResultSpawnEffect();
                effect.isProjectile = true;
                effect.spriteEffectType = "techBossExplosion2";
                effect.lifespanModifier = 1f;
                effect.explodeRateModifier = 0.45f - 0.05f * k;
                effect.currentSystemID = 1;
                effect.numProjectiles = 1;
                effect.ignoreViewSliderLimit = true;
                effect.position = new Vector3(0f, 45000-k*4000f, 0f);
                effect.projectileChargeTime = k * 0.25f;
                circle1Trigger3.results.Add(effect);
            }
            triggers.Add(circle1Trigger3);

            // Forty-nine seconds after health25, listed in set 1 only: the damaging shockwave
            // rings and a long-lived explosion sprite.
            Trigger circle1Trigger4 = new Trigger();
            circle1Trigger4.idString = "shockwavePart2";
            circle1Trigger4.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerCondition3 = new TriggerConditionTriggersCompleted();
            triggerCondition3.triggerStrings.Add(idHealth);
            circle1Trigger4.conditions.Add(triggerCondition3);
            TriggerConditionTimer timerF2 = new TriggerConditionTimer();
            timerF2.timeRemaining = 4f + time1;
            timerF2.tiedToSystem = true;
            circle1Trigger4.conditions.Add(timerF2);

            // Three ring waves, each with 80 targets on radius 1500000. For k = 0, 1, 2: damage
            // 1000, 11000 and 21000; starting alpha 0.7, 0.6 and 0.5; charge 0.25, 0.95 and 1.65
            // s. k = 2 raises maxLifeSize to 1200.
            for (int k = 0; k < 3; k++)
            {
                TriggerResultSpawnEffect effect;
                effect = new TriggerResultSpawnEffect();
                effect.isProjectile = true;
                effect.projectileType = "shockwavePart";
                effect.projectileOwner = "enemy1";
                effect.currentSystemID = 1;
                effect.accuracy = 1f;
                effect.numProjectiles = 1;
                effect.size = 12.5f;
                effect.displaySize = 12.5f;
                effect.displayShape = new Vector3(2.5f, 1f, 1f);
                effect.damage = 1000 + k * 10000;
                effect.speed = 40;
                effect.projectileStartingAlpha = 0.7f - k * 0.1f;
                effect.hitColor = new Vector3(64f, 255f, 200f);
                effect.reColorProjectile = true;
                effect.projectileColor = new Vector3(0f, 255f, 175f);
                effect.position = new Vector3(0f, 0f, 0f);
                effect.hasTargetLocation = true;
                effect.hitsMultipleTargets = true;
                effect.hitsMultipleCelestialBodies = false;
                effect.hitsAsteroids = false;
                effect.sizeIsPercentOfLife = true;
                effect.maxLifeSize = 1000f;
                if (k == 2)
                {
                    effect.maxLifeSize = 1200f;
                }
                effect.minLifeSize = 400f;
                effect.displaySizeIsPercentOfLife = true;
                effect.maxLifeDisplaySize = 1000f;
                effect.minLifeDisplaySize = 200f;
                // Minimum display size is 75 for k = 0, 125 for k = 1, and stays at 200 for k = 2.
                if (k == 0)
                {
                    effect.minLifeDisplaySize = 75f;
                }
                if (k == 1)
                {
                    effect.minLifeDisplaySize = 125f;
                }
                effect.ignoreViewSliderLimit = true;

                float angle = 0f;

                Vector3 newPos = new Vector3(1000000f, 0f, 0f);
                newPos.X = 1500000 * (float)Math.Cos(angle);
                newPos.Y = 0f;
                newPos.Z = 1500000 * (float)Math.Sin(angle);

                effect.targetPosition = newPos;
                effect.range = Vector3.Distance(effect.position, effect.targetPosition);
                for (int i2 = 0; i2 < 80; i2++)
                {
                    angle = (float)Math.PI * 2f * i2 / (80f);

                    newPos.X = 1500000 * (float)Math.Cos(angle);
                    newPos.Y = 0f;
                    newPos.Z = 1500000 * (float)Math.Sin(angle);

                    effect.targetPositionList.Add(new Vector4(newPos, Vector3.Distance(effect.position, effect.targetPosition)));
                }
                effect.projectileChargeTime = k * 0.7f + 0.25f;
                circle1Trigger4.results.Add(effect);
            }
            // Inner red ring: 80 targets on radius 260000 at 15000 damage. It can also hit
            // asteroids and more than one celestial body. displaySize is 0 and charge time is 0 +
            // 0.25 + 0.75 = 1.0 s. k stays 0, so maxLifeSize stays 1000.
            for (int k = 0; k < 1; k++)
            {
                TriggerResultSpawnEffect effect;
                effect = new TriggerResultSpawnEffect();
                effect.isProjectile = true;
                effect.projectileType = "shockwavePart";
                effect.projectileOwner = "enemy1";
                effect.currentSystemID = 1;
                effect.accuracy = 1f;
                effect.numProjectiles = 1;
                effect.size = 12.5f;
                effect.displaySize = 12.5f;
                effect.displayShape = new Vector3(2.5f, 1f, 1f);
                effect.damage = 15000;
                effect.speed = 40;
                effect.projectileStartingAlpha = 0.7f - k * 0.1f;
                effect.hitColor = new Vector3(64f, 255f, 200f);
                effect.reColorProjectile = true;
                effect.projectileColor = new Vector3(255f, 0f, 0f);
                effect.position = new Vector3(0f, 0f, 0f);
                effect.hasTargetLocation = true;
                effect.hitsMultipleTargets = true;
                effect.hitsMultipleCelestialBodies = true;
                effect.hitsAsteroids = true;
                effect.sizeIsPercentOfLife = true;
                effect.maxLifeSize = 1000f;
                if (k == 2)
                {
                    effect.maxLifeSize = 1200f;
                }
                effect.minLifeSize = 400f;
                effect.displaySize = 0;
                effect.ignoreViewSliderLimit = true;

                float angle = 0f;

                Vector3 newPos = new Vector3(1000000f, 0f, 0f);
                newPos.X = 260000 * (float)Math.Cos(angle);
                newPos.Y = 0f;
                newPos.Z = 260000 * (float)Math.Sin(angle);

                effect.targetPosition = newPos;
                effect.range = Vector3.Distance(effect.position, effect.targetPosition);
                for (int i2 = 0; i2 < 80; i2++)
                {
                    angle = (float)Math.PI * 2f * i2 / (80f);

                    newPos.X = 260000 * (float)Math.Cos(angle);
                    newPos.Y = 0f;
                    newPos.Z = 260000 * (float)Math.Sin(angle);

                    effect.targetPositionList.Add(new Vector4(newPos, Vector3.Distance(effect.position, effect.targetPosition)));
                }
                effect.projectileChargeTime = k * 0.7f + 0.25f+0.75f;
                circle1Trigger4.results.Add(effect);
            }
            // One explosion sprite at the origin with lifespanModifier 10 and no delay.
            for (int k = 0; k < 1; k++)
            {
                TriggerResultSpawnEffect effect;
                effect = new TriggerResultSpawnEffect();
                effect.isProjectile = true;
                effect.spriteEffectType = "techBossExplosion";
                effect.lifespanModifier = 10f;
                effect.currentSystemID = 1;
                effect.numProjectiles = 1;
                effect.ignoreViewSliderLimit = true;

                effect.position = new Vector3(0f, 0f, 0f);
                effect.projectileChargeTime = 0f;

                circle1Trigger4.results.Add(effect);
            }

            triggers.Add(circle1Trigger4);

            // At 48.75 seconds, an orange minimap-only marker at the origin. It starts at size 0
            // with growthRate 80 and alphaRate -0.035 and lasts 25 seconds.
            Trigger circle1Trigger5 = new Trigger();
            circle1Trigger5.idString = "shockwavePart3";
            circle1Trigger5.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerCondition4 = new TriggerConditionTriggersCompleted();
            triggerCondition4.triggerStrings.Add(idHealth);
            circle1Trigger5.conditions.Add(triggerCondition4);
            TriggerConditionTimer timerF3 = new TriggerConditionTimer();
            timerF3.timeRemaining = 3.75f + time1;
            timerF3.tiedToSystem = true;
            circle1Trigger5.conditions.Add(timerF3);
            TriggerResultDisplayAreaMarker triggerPanelAreaPos = new TriggerResultDisplayAreaMarker();
            triggerPanelAreaPos.position = new Vector3(0f, 0f, 0f);
            triggerPanelAreaPos.size = 0;
            triggerPanelAreaPos.rotation = new Vector3(0, 0, 0);
            triggerPanelAreaPos.infiniteTime = false;
            triggerPanelAreaPos.timeRemaining = 25f;
            triggerPanelAreaPos.growthRate = 80f;
            triggerPanelAreaPos.alphaRate = -0.035f;
            triggerPanelAreaPos.blinks = false;
            triggerPanelAreaPos.owner = "neutral";
            triggerPanelAreaPos.color = new Vector3(255f, 128f, 64f);
            triggerPanelAreaPos.markerDrawFromMain = true;
            triggerPanelAreaPos.markerDrawMinimapOnly = true;
            triggerPanelAreaPos.Init(inGame);
            circle1Trigger5.results.Add(triggerPanelAreaPos);
            triggers.Add(circle1Trigger5);

            // At 50 seconds, a red copy of that marker with the same growth, fade and duration.
            Trigger circle1Trigger6 = new Trigger();
            circle1Trigger6.idString = "shockwavePart4";
            circle1Trigger6.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerCondition5 = new TriggerConditionTriggersCompleted();
            triggerCondition5.triggerStrings.Add(idHealth);
            circle1Trigger6.conditions.Add(triggerCondition5);
            TriggerConditionTimer timerF4 = new TriggerConditionTimer();
            timerF4.timeRemaining = 5f + time1;
            timerF4.tiedToSystem = true;
            circle1Trigger6.conditions.Add(timerF4);
            TriggerResultDisplayAreaMarker triggerPanelAreaPos2 = new TriggerResultDisplayAreaMarker();
            triggerPanelAreaPos2.position = new Vector3(0f, 0f, 0f);
            triggerPanelAreaPos2.size = 0;
            triggerPanelAreaPos2.rotation = new Vector3(0, 0, 0);
            triggerPanelAreaPos2.infiniteTime = false;
            triggerPanelAreaPos2.timeRemaining = 25f;
            triggerPanelAreaPos2.growthRate = 80f;
            triggerPanelAreaPos2.alphaRate = -0.035f;
            triggerPanelAreaPos2.blinks = false;
            triggerPanelAreaPos2.owner = "neutral";
            triggerPanelAreaPos2.color = new Vector3(255f, 64f, 64f);
            triggerPanelAreaPos2.markerDrawFromMain = true;
            triggerPanelAreaPos2.markerDrawMinimapOnly = true;
            triggerPanelAreaPos2.Init(inGame);
            circle1Trigger6.results.Add(triggerPanelAreaPos2);
            triggers.Add(circle1Trigger6);

            // At 80 seconds, listed in sets 1 to 3: the platform-mine panels, four 400000 warning
            // circles, and two rings of mines dropped from each corner.
            Trigger circle1Trigger7 = new Trigger();
            circle1Trigger7.idString = "platformMines";
            circle1Trigger7.triggerSets.Add(1);
            circle1Trigger7.triggerSets.Add(2);
            circle1Trigger7.triggerSets.Add(3);
            TriggerConditionTriggersCompleted triggerCondition6 = new TriggerConditionTriggersCompleted();
            triggerCondition6.triggerStrings.Add(idHealth);
            circle1Trigger7.conditions.Add(triggerCondition6);
            TriggerConditionTimer timerF5 = new TriggerConditionTimer();
            timerF5.timeRemaining = 35f + time1;
            timerF5.tiedToSystem = true;
            circle1Trigger7.conditions.Add(timerF5);

            TriggerResultDisplayMessagePanel panel4 = new TriggerResultDisplayMessagePanel();
            panel4.Init(inGame);
            panel4.titleString = "Imperial Boss";
            panel4.messageString = "";
            panel4.imageString = "[image][18][7.0][FSEmpire][n][L][.025]\n ";
            panel4.buttonString = "Close";
            panel4.scale = 1f;
            panel4.typeText = false;
            panel4.typingSpeed = 90;
            panel4.timeRemaining = 10;
            panel4.fontSize = 0.9f;
            panel4.fontType = 2;
            panel4.infiniteTime = false;
            panel4.heightScale = 0.575f;
            panel4.widthScale = 0.5f;
            panel4.textColor = new Color(241, 227, 159);
            panel4.bottomMargin = 0f;
            panel4.bottomMargin2 = 0.025f;
            panel4.topMargin = 0.085f;
            panel4.topMargin2 = 0f;
            panel4.textUsesBorders = false;
            circle1Trigger7.results.Add(panel4);
            panel4 = new TriggerResultDisplayMessagePanel();
            panel4.Init(inGame);
            panel4.titleString = "";
            panel4.messageString = "Deploying Platform Mines";
            panel4.buttonString = "Close";
            panel4.scale = 1f;
            panel4.typeText = false;
            panel4.typingSpeed = 90;
            panel4.timeRemaining = 10;
            panel4.fontSize = 1f;
            panel4.fontType = 2;
            panel4.infiniteTime = false;
            panel4.heightScale = 0.2f;
            panel4.widthScale = 0.75f;
            panel4.textColor = new Color(241, 227, 159);
            panel4.bottomMargin = 0f;
            panel4.topMargin = 0f;
            panel4.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            panel4.textUsesBorders = false;
            panel4.textScrollArrowScale = 0f;
            circle1Trigger7.results.Add(panel4);
            // One pass per corner: k = 0 to 3 gives (600000, ·, 600000), (-600000, ·, 600000),
            // (-600000, ·, -600000) and (600000, ·, -600000). The circle sits at Y 0 and the mine
            // source at Y 500000.
            for (int k = 0; k < 4; k++)
                {
                effect2 = new TriggerResultSpawnEffect();
                effect2.displayAreaCircle = true;
                effect2.areaCircleRadius = 400000f;
                effect2.areaCircleTimer = 15f;
                effect2.growthTime = 2f;
                effect2.fadeOutTime = 7f;
                // Each of k = 0 to 3 overwrites this default, so the SpawnPos2-based value never
                // reaches an added effect.
                effect2.position = SpawnPos2+new Vector3(0f,700000f,0f);
                if (k == 0)
                {
                    effect2.position = new Vector3(600000, 0, 600000);
                }
                if (k == 1)
                {
                    effect2.position = new Vector3(-600000, 0, 600000);
                }
                if (k == 2)
                {
                    effect2.position = new Vector3(-600000, 0, -600000);
                }
                if (k == 3)
                {
                    effect2.position = new Vector3(600000, 0, -600000);
                }
                effect2.markerColor = new Vector3(1f, 0f, 0f);
                effect2.markerAlpha = 1f;
                circle1Trigger7.results.Add(effect2);

            // Inner ring of 20 mines around the corner. Damage is 1000 + 10000·k, so 1000 up to
            // 31000, with a mine timer of 20 and no charge delay.
            TriggerResultSpawnEffect effect;
            effect = new TriggerResultSpawnEffect();
            effect.isProjectile = true;
            effect.projectileType = "mineMissile1";
            effect.projectileOwner = "enemy1";
            effect.currentSystemID = 1;
            effect.accuracy = 1f;
            effect.numProjectiles = 1;
            effect.size = 5f;
            effect.displaySize = 5f;
            effect.displayShape = new Vector3(2.5f, 1f, 1f);
            effect.damage = 1000 + k * 10000;
            effect.speed = 40;
            effect.hitColor = new Vector3(64f, 255f, 200f);
            effect.reColorProjectile = true;
            effect.projectileColor = new Vector3(0f, 255f, 175f);
            effect.position = new Vector3(600000, 500000, 600000);
            if (k == 0)
            {
                effect.position = new Vector3(600000, 500000, 600000);
            }
            if (k == 1)
            {
                effect.position = new Vector3(-600000, 500000, 600000);
            }
            if (k == 2)
            {
                effect.position = new Vector3(-600000, 500000, -600000);
            }
            if (k == 3)
            {
                effect.position = new Vector3(600000, 500000, -600000);
            }
            effect.hasTargetLocation = true;
            effect.mineTimer = 20f;
            effect.ignoreViewSliderLimit = true;

            float angle = 0f;

            Vector3 newPos = new Vector3(1000000f, 0f, 0f);
            newPos.X = 1500000 * (float)Math.Cos(angle);
            newPos.Y = 0f;
            newPos.Z = 1500000 * (float)Math.Sin(angle);

            // W for every point is the distance from the corner to (1500000, 0, 0). For k = 0 that
            // is sqrt(900000² + 500000² + 600000²) ≈ 1191638.
            effect.targetPosition = newPos;
            effect.range = Vector3.Distance(effect.position, effect.targetPosition);
            // Radius 250000 with a half-step offset. Example: k = 1, i2 = 0 gives angle 9°, so
            // (-600000 + 246922, -500000, 600000 + 39109) = (-353078, -500000, 639109).
            for (int i2 = 0; i2 < 20; i2++)
            {
                angle = (float)Math.PI * 2f * (i2+0.5f) / (20f);

                newPos.X = 250000 * (float)Math.Cos(angle);
                newPos.Y = 0f;
                newPos.Z = 250000 * (float)Math.Sin(angle);

                newPos += effect.position;

                newPos.Y = -500000;

                effect.targetPositionList.Add(new Vector4(newPos, effect.range));
            }

            effect.projectileChargeTime = 0f;
            circle1Trigger7.results.Add(effect);

            }

            // Outer ring: 20 points at radius 350000 with no half-step offset, released 3.5
            // seconds after the inner ring, using the same corners and damage scale.
            for (int k = 0; k < 4; k++)
            {
            TriggerResultSpawnEffect effect;
            effect = new TriggerResultSpawnEffect();
            effect.isProjectile = true;
            effect.projectileType = "mineMissile1";
            effect.projectileOwner = "enemy1";
            effect.currentSystemID = 1;
            effect.accuracy = 1f;
            effect.numProjectiles = 1;
            effect.size = 5f;
            effect.displaySize = 5f;
            effect.displayShape = new Vector3(2.5f, 1f, 1f);
            effect.damage = 1000 + k * 10000;
            effect.speed = 40;
            effect.hitColor = new Vector3(64f, 255f, 200f);
            effect.reColorProjectile = true;
            effect.projectileColor = new Vector3(0f, 255f, 175f);
            effect.position = new Vector3(600000, 500000, 600000);
            if (k == 0)
            {
                effect.position = new Vector3(600000, 500000, 600000);
            }
            if (k == 1)
            {
                effect.position = new Vector3(-600000, 500000, 600000);
            }
            if (k == 2)
            {
                effect.position = new Vector3(-600000, 500000, -600000);
            }
            if (k == 3)
            {
                effect.position = new Vector3(600000, 500000, -600000);
            }
            effect.hasTargetLocation = true;
            effect.mineTimer = 20f;
            effect.ignoreViewSliderLimit = true;

            float angle = 0f;

            Vector3 newPos = new Vector3(1000000f, 0f, 0f);
            newPos.X = 1500000 * (float)Math.Cos(angle);
            newPos.Y = 0f;
            newPos.Z = 1500000 * (float)Math.Sin(angle);

            effect.targetPosition = newPos;
            effect.range = Vector3.Distance(effect.position, effect.targetPosition);
            for (int i2 = 0; i2 < 20; i2++)
            {
                angle = (float)Math.PI * 2f * i2 / (20f);

                newPos.X = 350000 * (float)Math.Cos(angle);
                newPos.Y = 0f;
                newPos.Z = 350000 * (float)Math.Sin(angle);

                newPos += effect.position;

                newPos.Y = -500000;

                effect.targetPositionList.Add(new Vector4(newPos, effect.range));
            }
            effect.projectileChargeTime = 3.5f;
            circle1Trigger7.results.Add(effect);
            }

            triggers.Add(circle1Trigger7);

            }

            // When the CommandCenter health check at 0.01 completes, this trigger destroys every
            // enemy1 unit within 500000 of the origin except those of type CommandCenter. That
            // covers the superLasers, turrets and reactors in the base layout.
            Trigger bossModulesDestroyed = new Trigger();
            bossModulesDestroyed.idString = "bossDestroyModules";
            bossModulesDestroyed.triggerSets.Add(1);
            bossModulesDestroyed.triggerSets.Add(2);
            bossModulesDestroyed.triggerSets.Add(3);
            TriggerConditionUnitHealthCheck conditionBosson = new TriggerConditionUnitHealthCheck();
            conditionBosson.updateSelectedIDs = true;
            conditionBosson.triggerUpdateSelectedIDs.entireMap = false;
            conditionBosson.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            conditionBosson.triggerUpdateSelectedIDs.radius = 100000f;
            conditionBosson.triggerUpdateSelectedIDs.matchType = true;
            conditionBosson.triggerUpdateSelectedIDs.matchPlayer = true;
            conditionBosson.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            conditionBosson.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionBosson.healthPercent = 0.01f;
            bossModulesDestroyed.conditions.Add(conditionBosson);
            TriggerResultDestroyUnits resultDestroyModules = new TriggerResultDestroyUnits();
            resultDestroyModules.updateSelectedIDs = true;
            resultDestroyModules.triggerUpdateSelectedIDs.entireMap = false;
            resultDestroyModules.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            resultDestroyModules.triggerUpdateSelectedIDs.radius = 500000f;
            resultDestroyModules.triggerUpdateSelectedIDs.matchPlayer = true;
            resultDestroyModules.triggerUpdateSelectedIDs.matchType = false;
            resultDestroyModules.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultDestroyModules.triggerUpdateSelectedIDs.excludeType = true;
            resultDestroyModules.triggerUpdateSelectedIDs.excludedTypes.Add("CommandCenter");
            bossModulesDestroyed.results.Add(resultDestroyModules);

            triggers.Add(bossModulesDestroyed);

            // Completes when the enemy1 CommandCenter within 10000 of the origin is destroyed.
            Trigger victoryPreConditions = new Trigger();
            victoryPreConditions.idString = "victoryPreConditions";
            victoryPreConditions.triggerSets.Add(1);
            TriggerConditionUnitsDestroyed conditionL = new TriggerConditionUnitsDestroyed();
            conditionL.updateSelectedIDs = true;
            conditionL.triggerUpdateSelectedIDs.entireMap = false;
            conditionL.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, 0f);
            conditionL.triggerUpdateSelectedIDs.radius = 10000f;
            conditionL.triggerUpdateSelectedIDs.matchType = true;
            conditionL.triggerUpdateSelectedIDs.matchPlayer = true;
            conditionL.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            conditionL.triggerUpdateSelectedIDs.owners.Add("enemy1");
            victoryPreConditions.conditions.Add(conditionL);
            triggers.Add(victoryPreConditions);

            // Waits for victoryPreConditions, then a 1-second timer not tied to the system, with
            // waitForOtherConditions set. Its id is the one named by the victory battle outcome.
            // The results come from the shared AddVictoryTriggerResults method.
            Trigger victoryConditions = new Trigger();
            victoryConditions.idString = "victoryConditions";
            victoryConditions.triggerSets.Add(1);
            TriggerConditionTriggersCompleted conditionCompleted4 = new TriggerConditionTriggersCompleted();
            conditionCompleted4.triggerStrings.Add("victoryPreConditions");
            victoryConditions.conditions.Add(conditionCompleted4);
            TriggerConditionTimer timerF2Final = new TriggerConditionTimer();
            timerF2Final.timeRemaining = 1f;
            timerF2Final.tiedToSystem = false;
            timerF2Final.waitForOtherConditions = true;
            victoryConditions.conditions.Add(timerF2Final);
            AddVictoryTriggerResults(inGame, victoryConditions);
            triggers.Add(victoryConditions);
        }
    }
}
