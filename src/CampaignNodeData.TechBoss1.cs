/*
 * Builds the tech-boss battle node in one pass. It fills this node's level settings, two enemy
 * fleets, a chain of dialogue screens and a large set of scripted triggers. Difficulty and zone
 * strings read from inGame.campaignData choose counts, damage scales, buffs and turret layouts as
 * the data is built. The dialogue leads from a map notice through a taunt to a battle option whose
 * triggerSet 1 appears on every trigger built here. Triggers refer to each other only by idString,
 * so renaming one breaks every condition or satisfy result that lists that name.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Works on this instance in place and returns nothing. It replaces the contents of
        /// enemyPlayers and appends to dialogueScreens and triggers. inSeed is used only in the two
        /// InitDialogue calls that build battle result screens. Every other choice comes from
        /// campaignData.difficulty ("easy", "normal", "hard"), campaignData.zoneType ("tutorial",
        /// "bossRush") or from fixed constants.
        /// </summary>
        public void NodeTechBoss1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "TechBoss1";
            // Every position used below lies within 2,000,000 of the origin on each axis, which is
            // half of the 4,000,000 width and length set here. The farthest points are the enemy2
            // portal at z -1,875,000 and the camera stop at (1600000,0,0).
            levelSystemWidth = 4000000;
            levelSystemLength = 4000000;
            levelType = 1;
            // The level-wide salvage multipliers are zero. The battle option later also zeroes its
            // own multipliers and sets fixed amounts of 750 credits and 1500 ore instead.
            salvagesCreditsMultiplier = 0.0f;
            salvagesOreMultiplier = 0.0f;
            matchPlayerFleetMultiplier = 0.5f;
            levelQuadWidth = 16;
            levelQuadLength = 16;
            // The 500-unit supply cap and the command ship and flagship permissions are set only
            // outside tutorial and bossRush zones. In those two zones this method leaves these
            // four fields as they were before the call.
            if (inGame.campaignData.zoneType != "tutorial" && inGame.campaignData.zoneType != "bossRush")
            {
                hasLimitedSupplyAmount = true;
                limitedSupplyAmount = 500;
                allowCommandShip = true;
                allowFlagship = true;
            }
            // Retriable goes together with the failure outcome built below, whose last screen
            // offers "Try again" and changes back to screen 0.
            retriable = true;

            // Clearing first leaves enemy1 and enemy2, both added below, as the only enemy players
            // of this node.
            enemyPlayers.Clear();
            // enemy1 is the static base. It has no fleet portal, no scouts, normal behaviors off
            // and starting tech level 4, and it is on team 2 with enemy2. Its owner string
            // "enemy1" is what almost every trigger selection below matches through owners.
            CampaignFleetData cfd1 = new CampaignFleetData();
            cfd1.owner = "enemy1";
            cfd1.faction = "empire";
            cfd1.color = Color.Red;
            cfd1.team = 2;
            cfd1.hasFleetPortal = false;
            cfd1.useNormalBehaviors = false;
            cfd1.minimumConfrontation = 20;
            cfd1.campaignRushOverride = true;
            cfd1.scoutsEnabled = false;
            cfd1.startingTechLevel = 4;

            CampaignFleetMakeup cfm1 = new CampaignFleetMakeup();
            cfm1 = new CampaignFleetMakeup();
            // Each planet cannon entry gets a fresh object before it is added, so the four entries
            // stay distinct even though they share the cfm1 variable. The count depends on
            // difficulty: 1 on easy, 2 on normal, and 3 in the else branch, which covers hard and
            // any other string.
            cfm1.type = "planetCannon";
            cfm1.percent = 0.0f;
            if (inGame.campaignData.difficulty == "easy")
            {
                cfm1.number = 1;
            }
            else if (inGame.campaignData.difficulty == "normal")
            {
                cfm1.number = 2;
            }
            else
            {
                cfm1.number = 3;
            }
            // The cannon is tied to the named moon with offset (0,0,-100000), and
            // CBBuildOffsetAbsolute is false. Moons 1 to 4 receive identical settings, so only the
            // body name differs between the four blocks.
            cfm1.celestialBodyName = "moon 1";
            cfm1.celestialBodyBuildOffset = new Vector3(0, 0, -100000);
            cfm1.CBBuildOffsetAbsolute = false;
            cfd1.fleetMakeup.Add(cfm1);

            cfm1 = new CampaignFleetMakeup();
            cfm1.type = "planetCannon";
            cfm1.percent = 0.0f;
            if (inGame.campaignData.difficulty == "easy")
            {
                cfm1.number = 1;
            }
            else if (inGame.campaignData.difficulty == "normal")
            {
                cfm1.number = 2;
            }
            else
            {
                cfm1.number = 3;
            }
            cfm1.celestialBodyName = "moon 2";
            cfm1.celestialBodyBuildOffset = new Vector3(0, 0, -100000);
            cfm1.CBBuildOffsetAbsolute = false;
            cfd1.fleetMakeup.Add(cfm1);

            cfm1 = new CampaignFleetMakeup();
            cfm1.type = "planetCannon";
            cfm1.percent = 0.0f;
            if (inGame.campaignData.difficulty == "easy")
            {
                cfm1.number = 1;
            }
            else if (inGame.campaignData.difficulty == "normal")
            {
                cfm1.number = 2;
            }
            else
            {
                cfm1.number = 3;
            }
            cfm1.celestialBodyName = "moon 3";
            cfm1.celestialBodyBuildOffset = new Vector3(0, 0, -100000);
            cfm1.CBBuildOffsetAbsolute = false;
            cfd1.fleetMakeup.Add(cfm1);

            cfm1 = new CampaignFleetMakeup();
            cfm1.type = "planetCannon";
            cfm1.percent = 0.0f;
            if (inGame.campaignData.difficulty == "easy")
            {
                cfm1.number = 1;
            }
            else if (inGame.campaignData.difficulty == "normal")
            {
                cfm1.number = 2;
            }
            else
            {
                cfm1.number = 3;
            }
            cfm1.celestialBodyName = "moon 4";
            cfm1.celestialBodyBuildOffset = new Vector3(0, 0, -100000);
            cfm1.CBBuildOffsetAbsolute = false;
            cfd1.fleetMakeup.Add(cfm1);

            // The command center starts at the origin through specialStartPos. Later trigger
            // selections centred on (0,0,0) with radii from 10,000 to 500,000 all reach out from
            // this base.
            cfm1 = new CampaignFleetMakeup();
            cfm1.type = "CommandCenter";
            cfm1.percent = 0.0f;
            cfm1.number = 1;
            cfm1.hasSpecialStartPos = true;
            cfm1.specialStartPos = new Vector3(0, 0, 0);
            SubSystemBuilding compBuilding;
            compBuilding = new SubSystemBuilding();
            compBuilding = new SubSystemBuilding();
            // Sub-system buildings carry offsets from the command center. The frigate shipyard
            // sits at (40000,0,-20000), and the phase triggers later order units from it by type
            // name.
            compBuilding.type = "frigateShipyard";
            compBuilding.offset = new Vector3(40000, 0, -20000);
            cfm1.subSystemBuildings.Add(compBuilding);
            Vector3 vectOffset = new Vector3(0, 0, 0);
            float rotAngle = 0.0f;
            // Six reactors form a ring of radius 10,000. rotAngle steps by 2×0.52359879, about π/3
            // or 60°. For example, i=1 gives X=10000·cos(1.047)≈5000 and Z≈8660, and i=3 gives
            // about (-10000,0,0). Vector3 is a struct, so assigning vectOffset copies its current
            // value, and reusing one variable still yields six different offsets.
            for (int i = 0; i < 6; i++)
            {
                rotAngle = 2 * 0.52359879f * i;
                vectOffset.X = 10000.0f * (float)Math.Cos(rotAngle);
                vectOffset.Y = 0;
                vectOffset.Z = 10000.0f * (float)Math.Sin(rotAngle);

                compBuilding = new SubSystemBuilding();
                compBuilding.type = "reactor";
                compBuilding.offset = vectOffset;
                cfm1.subSystemBuildings.Add(compBuilding);
            }
            compBuilding = new SubSystemBuilding();
            // The fighter shipyard at (-50000,0,-50000) is the shipyard that every health phase
            // asks to build units. It is also one of the types that ignoreUnits1 removes from unit
            // AI.
            compBuilding.type = "fighterShipyard";
            compBuilding.offset = new Vector3(-50000, 0, -50000);
            cfm1.subSystemBuildings.Add(compBuilding);
            compBuilding = new SubSystemBuilding();
            compBuilding.type = "reactor";
            compBuilding.offset = new Vector3(0, 0, 0);
            cfm1.subSystemBuildings.Add(compBuilding);
            cfm1.subSystemBuildings.Add(compBuilding);
            cfm1.subSystemBuildings.Add(compBuilding);
            // Gatling turrets sit on the corners of a square 1,000,000 wide. (500000,-500000) and
            // (-500000,500000) are always placed, (500000,500000) only on normal or hard, and
            // (-500000,-500000) only on hard. That gives 2, 3 or 4 turrets, and any other
            // difficulty string gets the two-turret layout. The buildTurrets triggers later
            // rebuild at the same offsets for each difficulty.
            compBuilding = new SubSystemBuilding();
            compBuilding.type = "gatlingTurret";
            compBuilding.offset = new Vector3(500000, 0, -500000);
            cfm1.subSystemBuildings.Add(compBuilding);
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                compBuilding = new SubSystemBuilding();
                compBuilding.type = "gatlingTurret";
                compBuilding.offset = new Vector3(500000, 0, 500000);
                cfm1.subSystemBuildings.Add(compBuilding);
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                compBuilding = new SubSystemBuilding();
                compBuilding.type = "gatlingTurret";
                compBuilding.offset = new Vector3(-500000, 0, -500000);
                cfm1.subSystemBuildings.Add(compBuilding);
            }
            compBuilding = new SubSystemBuilding();
            compBuilding.type = "gatlingTurret";
            compBuilding.offset = new Vector3(-500000, 0, 500000);
            cfm1.subSystemBuildings.Add(compBuilding);
            // The command center entry is added after the four cannons, making it the fifth and
            // last makeup entry of enemy1.
            cfd1.fleetMakeup.Add(cfm1);

            enemyPlayers.Add(cfd1);

            // enemy2 is the support fleet. It owns a fleet portal at the custom position
            // (0,0,-1875000), 125,000 short of the -2,000,000 edge, has production switched off,
            // and shares team 2 and the red color with enemy1.
            cfd1 = new CampaignFleetData();
            cfd1.owner = "enemy2";
            cfd1.faction = "empire";
            cfd1.campaignRushOverride = true;
            cfd1.color = Color.Red;
            cfd1.team = 2;
            cfd1.hasFleetPortal = true;
            cfd1.scoutsEnabled = false;
            cfd1.useNormalBehaviors = false;
            cfd1.productionEnabled = false;
            cfd1.minimumConfrontation = 10;
            cfd1.hasCustomPortalPosition = true;
            cfd1.customPortalPosition = new Vector3(0, 0, -1875000);
            // All five groups start in the portal and share numSeconds, so each is set to spawn at
            // 11 seconds. Their percent shares sum to 0.875 (0.30+0.35+0.10+0.075+0.05), with
            // heavy fighters the largest share.
            float numSeconds = 11.0f;
            cfm1 = new CampaignFleetMakeup();
            cfm1.type = "fighterGroup";
            cfm1.percent = 0.30f;
            cfm1.startInPortal = true;
            cfm1.timeToSpawn = numSeconds;
            cfd1.fleetMakeup.Add(cfm1);
            cfm1 = new CampaignFleetMakeup();
            cfm1.type = "heavyFighterGroup";
            cfm1.percent = 0.35f;
            cfm1.startInPortal = true;
            cfm1.timeToSpawn = numSeconds;
            cfd1.fleetMakeup.Add(cfm1);
            cfm1 = new CampaignFleetMakeup();
            cfm1.type = "frigate1Group";
            cfm1.percent = 0.10f;
            cfm1.startInPortal = true;
            cfm1.timeToSpawn = numSeconds;
            cfd1.fleetMakeup.Add(cfm1);
            cfm1 = new CampaignFleetMakeup();
            cfm1.type = "frigate4Group";
            cfm1.percent = 0.075f;
            cfm1.startInPortal = true;
            cfm1.timeToSpawn = numSeconds;
            cfd1.fleetMakeup.Add(cfm1);
            cfm1 = new CampaignFleetMakeup();
            cfm1.type = "frigate5Group";
            cfm1.percent = 0.05f;
            cfm1.startInPortal = true;
            cfm1.timeToSpawn = numSeconds;
            cfd1.fleetMakeup.Add(cfm1);
            enemyPlayers.Add(cfd1);

            //Dialogue before encountering the enemy on the galaxy map
            CampaignDialogueData cdd1 = new CampaignDialogueData();
            // Screen 0 is the galaxy-map notice. Its only option changes to screen 1, and the
            // failure outcome's "Try again" option returns here, so a retry replays the notice and
            // the taunt before the battle.
            cdd1.eventDescription = "You have reached the end of this Corporate Zone. A corporate base is stationed in this sector in this sector along with a support fleet. In order to continue on to the next Sector you must defeat the main Command Center.";
            CampaignDialogueOption cdo1 = new CampaignDialogueOption();
            cdo1.optionText = "1. Continue";
            cdo1.resultType = "changeScreen";
            cdo1.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            cdd1.dialogueOptions.Add(cdo1);
            dialogueScreens.Add(cdd1);

            cdd1 = new CampaignDialogueData();
            // Screen 1 is the boss taunt with a portrait image tag. Its single option leads on to
            // screen 2.
            cdd1.eventDescription = "So, you've discovered our secret research base. How sad that you think your antiquated ships are a match for our cutting-edge technology. You'll learn soon enough who the superior faction is.";
            cdd1.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";
            cdo1 = new CampaignDialogueOption();
            cdo1.optionText = "1. Continue";
            cdo1.resultType = "changeScreen";
            cdo1.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1.0f));
            cdd1.dialogueOptions.Add(cdo1);
            dialogueScreens.Add(cdd1);

            cdd1 = new CampaignDialogueData();
            // Screen 2 holds the battle. Its battle option and both battle outcomes are attached
            // to cdd1 below, and screen 2 is appended only after that.
            cdd1.eventDescription = "This is it. You'll be facing an enemy boss in this sector, so be prepared for a tough fight. We have received intelligence reports that the Astral Tech Corp's home base is armed with an incredibly powerful energy weapon that can cause a fleet destroying shockwave. The corporation will most likely attempt to construct additional bases and build additional turrets on their main base.";
            cdd1.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]";
            cdo1 = new CampaignDialogueOption();
            cdo1.optionText = "1. Battle";
            // The battle option fights both enemy1 and enemy2 and selects triggerSet 1. Both
            // outcomes copy that value, and every trigger built in this method lists set 1, so all
            // of them take part in this battle.
            cdo1.resultType = "battle";
            cdo1.triggerSet = 1;
            cdo1.enemiesList.Add("enemy1");
            cdo1.enemiesList.Add("enemy2");
            cdo1.conditionsVictory = 0;
            // With both salvage multipliers at zero, the fixed 750 credits and 1500 ore set just
            // after are the only salvage values this option carries.
            cdo1.salvagesCreditsMultiplier = 0.0f;
            cdo1.salvagesOreMultiplier = 0.0f;
            cdo1.salvagesCreditsAmount = 750.0f;
            cdo1.salvagesOreAmount = 1500.0f;
            // The first outcome names "victoryConditions" as its condition trigger, which is the
            // id of the last trigger built in this method. Its result screens open with a
            // generated results message, then the boss's defeat line and the zone-complete screen,
            // and close with an "Empty sector" screen.
            CampaignBattleOutcome cbo1 = new CampaignBattleOutcome();
            cbo1.triggerSet = cdo1.triggerSet;
            cbo1.reconDescription = "Empty sector";
            cbo1.outcomeConditionTriggers.Add("victoryConditions");
            CampaignDialogueData cdd2 = new CampaignDialogueData();
            // InitDialogue builds this screen from the "battleResultsMessage1" key with inSeed and
            // 5. The failure outcome makes the same call, so both outcomes begin with a generated
            // results screen.
            cdd2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            cbo1.resultDialogueData.Add(cdd2);
            cdd2 = new CampaignDialogueData();
            cdd2.eventDescription = "I don't believe it! How did you manage to beat me? Next time I'll make sure there's nowhere for your pathetic fleet to hide!";
            cdd2.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";
            CampaignDialogueOption cdoc2 = new CampaignDialogueOption();
            cdoc2.optionText = "1. Continue";
            cdoc2.resultType = "changeScreen";
            cdoc2.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1.0f));
            // Continuing past the defeat line lowers the relationship with "tech corp" by 5 and
            // changes to screen 6.
            CampaignFactionAffect cfa1 = new CampaignFactionAffect();
            cfa1.factionName = "tech corp";
            cfa1.relationshipChange = -5.0f;
            cdoc2.factionAffects.Add(cfa1);
            AchievementData ad1;
            // The achievements hang on the outcome rather than on a dialogue option, and they are
            // added only outside bossRush zones. In a boss rush the victory outcome carries an
            // empty achievement list from this method.
            if (inGame.campaignData.zoneType != "bossRush")
            {
                ad1 = new AchievementData();
                ad1.type = "Achievement_Tech_Boss";
                cbo1.achievementDataList.Add(ad1);

                ad1 = new AchievementData();
                ad1.type = "Achievement_Campaign_Zone_Complete";
                cbo1.achievementDataList.Add(ad1);
            }
            cdd2.dialogueOptions.Add(cdoc2);
            cbo1.resultDialogueData.Add(cdd2);
            cdd2 = new CampaignDialogueData();
            // The zone-complete screen ends with a continue option flagged nextZone. No other
            // option built in this method sets that flag.
            cdd2.eventDescription = "You have destroyed the corporate boss and can move on to the next stage of the campaign.";
            cdoc2 = new CampaignDialogueOption();
            cdoc2.optionText = "1. Continue to Next Zone";
            cdoc2.resultType = "continue";
            cdoc2.nextZone = true;
            cdd2.dialogueOptions.Add(cdoc2);
            cbo1.resultDialogueData.Add(cdd2);
            cbo1.resultDialogueData.Add(cdd2);
            cdd2 = new CampaignDialogueData();
            cdd2.eventDescription = "Empty sector";
            cdoc2 = new CampaignDialogueOption();
            cdoc2.optionText = "1. Continue";
            cdoc2.resultType = "continue";
            cdd2.dialogueOptions.Add(cdoc2);
            cbo1.resultDialogueData.Add(cdd2);

            cdd1.battleOutcomes.Add(cbo1);
            // The failure outcome shares triggerSet 1 but lists no outcome condition trigger. Its
            // screens are a generated results message, a failure notice with a plain continue, and
            // "Try again", whose option changes back to screen 0.
            CampaignBattleOutcome cbo1b = new CampaignBattleOutcome();
            cbo1b.triggerSet = cdo1.triggerSet;
            cbo1b.reconDescription = "Empty sector";
            CampaignDialogueData cdd2b = new CampaignDialogueData();
            cdd2b.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            cbo1b.resultDialogueData.Add(cdd2b);
            cdd2b = new CampaignDialogueData();
            cdd2b.eventDescription = "You have failed to destroy the corporate boss.";
            cdoc2 = new CampaignDialogueOption();
            cdoc2.optionText = "1. Continue";
            cdoc2.resultType = "continue";
            cdd2b.dialogueOptions.Add(cdoc2);
            cbo1b.resultDialogueData.Add(cdd2b);
            cdd2b = new CampaignDialogueData();
            cdd2b.eventDescription = "Try again.";
            cdoc2 = new CampaignDialogueOption();
            cdoc2.optionText = "1. Continue";
            cdoc2.resultType = "changeScreen";
            cdoc2.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1.0f));
            cdd2b.dialogueOptions.Add(cdoc2);
            cbo1b.resultDialogueData.Add(cdd2b);
            cdd1.battleOutcomes.Add(cbo1b);

            cdd1.dialogueOptions.Add(cdo1);
            cdo1 = new CampaignDialogueOption();
            cdo1.optionText = "2. Leave them alone";
            cdo1.resultType = "changeScreen";
            cdo1.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            // Screen 2 is appended here, after its battle option and both outcomes are in place,
            // so it sits at index 2 as screen 1's option expects.
            dialogueScreens.Add(cdd1);
            cdd1 = new CampaignDialogueData();
            // Screen 3 is a plain continue notice for a fleet that stays out of the sector.
            cdd1.eventDescription = "Your fleet avoids this sector.";
            cdo1 = new CampaignDialogueOption();
            cdo1.optionText = "1. Continue";
            cdo1.resultType = "continue";
            cdd1.dialogueOptions.Add(cdo1);
            dialogueScreens.Add(cdd1);

            // Each of easy, normal and hard adds exactly one shield-limit trigger, and any other
            // difficulty string adds none. Both versions use the id "flagshipLimitShieldPercent",
            // are marked continuing and wait on a 5-second system timer. They then cap the shields
            // of the enemy1 CommandCenter anywhere on the map, at 5% on easy.
            if (inGame.campaignData.difficulty == "easy")
            {
                Trigger triggerNode = new Trigger();
                triggerNode.idString = "flagshipLimitShieldPercent";
                triggerNode.isContinuing = true;
                triggerNode.triggerSets.Add(1);
                triggerNode.triggerSets.Add(2);
                triggerNode.triggerSets.Add(3);
                TriggerConditionTimer trigTimer1 = new TriggerConditionTimer();
                trigTimer1.timeRemaining = 5;
                trigTimer1.tiedToSystem = true;
                triggerNode.conditions.Add(trigTimer1);
                TriggerResultSetShields trs1 = new TriggerResultSetShields();
                trs1.updateSelectedIDs = true;
                trs1.triggerUpdateSelectedIDs.entireMap = true;
                trs1.triggerUpdateSelectedIDs.matchType = true;
                trs1.triggerUpdateSelectedIDs.matchPlayer = true;
                trs1.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                trs1.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trs1.shieldsFactor = 0.05f;
                trs1.limitToShieldsFactor = true;
                triggerNode.results.Add(trs1);
                triggers.Add(triggerNode);
            }
            // Normal and hard build the same trigger with shieldsFactor 0.1, a 10% cap, with
            // limitToShieldsFactor set as in the easy version.
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                Trigger triggerNode = new Trigger();
                triggerNode.idString = "flagshipLimitShieldPercent";
                triggerNode.isContinuing = true;
                triggerNode.triggerSets.Add(1);
                triggerNode.triggerSets.Add(2);
                triggerNode.triggerSets.Add(3);
                TriggerConditionTimer trigTimer1 = new TriggerConditionTimer();
                trigTimer1.timeRemaining = 5;
                trigTimer1.tiedToSystem = true;
                triggerNode.conditions.Add(trigTimer1);
                TriggerResultSetShields trs1 = new TriggerResultSetShields();
                trs1.updateSelectedIDs = true;
                trs1.triggerUpdateSelectedIDs.entireMap = true;
                trs1.triggerUpdateSelectedIDs.matchType = true;
                trs1.triggerUpdateSelectedIDs.matchPlayer = true;
                trs1.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                trs1.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trs1.shieldsFactor = 0.1f;
                trs1.limitToShieldsFactor = true;
                triggerNode.results.Add(trs1);
                triggers.Add(triggerNode);
            }

            //Boss buffs, health display and AI
            Trigger triggerNode3 = new Trigger();
            // introMessage has no conditions of its own. Its results select every enemy1 unit of
            // any type (matchType false) within 200,000 of the origin. First comes an
            // ignoresCollisions buff of strength 1 with no time limit.
            triggerNode3.idString = "introMessage";
            triggerNode3.triggerSets.Add(1);
            triggerNode3.triggerSets.Add(2);
            triggerNode3.triggerSets.Add(3);
            TriggerResultBuffUnits trb3 = new TriggerResultBuffUnits();
            trb3.updateSelectedIDs = true;
            trb3.triggerUpdateSelectedIDs.entireMap = false;
            trb3.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            trb3.triggerUpdateSelectedIDs.radius = 200000.0f;
            trb3.triggerUpdateSelectedIDs.matchType = false;
            trb3.triggerUpdateSelectedIDs.matchPlayer = true;
            trb3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trb3.buffType = "ignoresCollisions";
            trb3.buffStrength = 1;
            trb3.buffInfiniteTime = true;
            triggerNode3.results.Add(trb3);
            // The armor buff skips the three turret types. Its strength is 0.1 on normal, 0.05 on
            // hard, and 0.2 in the else branch, which covers easy and any other string. Each
            // highlightBoss k later removes armorBuff from enemy1 units inside this same 200,000
            // radius.
            if (inGame.campaignData.difficulty == "normal")
            {
                trb3 = new TriggerResultBuffUnits();
                trb3.updateSelectedIDs = true;
                trb3.triggerUpdateSelectedIDs.entireMap = false;
                trb3.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                trb3.triggerUpdateSelectedIDs.radius = 200000.0f;
                trb3.triggerUpdateSelectedIDs.matchType = false;
                trb3.triggerUpdateSelectedIDs.matchPlayer = true;
                trb3.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trb3.triggerUpdateSelectedIDs.excludeType = true;
                trb3.triggerUpdateSelectedIDs.excludedTypes.Add("gatlingTurret");
                trb3.triggerUpdateSelectedIDs.excludedTypes.Add("plasmaTurret");
                trb3.triggerUpdateSelectedIDs.excludedTypes.Add("waveTurret");
                trb3.buffType = "armorBuff";
                trb3.buffStrength = 0.1f;
                trb3.buffInfiniteTime = true;
                trb3.displaysCircle = false;
                triggerNode3.results.Add(trb3);
            }
            else if (inGame.campaignData.difficulty == "hard")
            {
                trb3 = new TriggerResultBuffUnits();
                trb3.updateSelectedIDs = true;
                trb3.triggerUpdateSelectedIDs.entireMap = false;
                trb3.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                trb3.triggerUpdateSelectedIDs.radius = 200000.0f;
                trb3.triggerUpdateSelectedIDs.matchType = false;
                trb3.triggerUpdateSelectedIDs.matchPlayer = true;
                trb3.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trb3.triggerUpdateSelectedIDs.excludeType = true;
                trb3.triggerUpdateSelectedIDs.excludedTypes.Add("gatlingTurret");
                trb3.triggerUpdateSelectedIDs.excludedTypes.Add("plasmaTurret");
                trb3.triggerUpdateSelectedIDs.excludedTypes.Add("waveTurret");
                trb3.buffType = "armorBuff";
                trb3.buffStrength = 0.05f;
                trb3.buffInfiniteTime = true;
                trb3.displaysCircle = false;
                triggerNode3.results.Add(trb3);
            }
            else
            {
                trb3 = new TriggerResultBuffUnits();
                trb3.updateSelectedIDs = true;
                trb3.triggerUpdateSelectedIDs.entireMap = false;
                trb3.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                trb3.triggerUpdateSelectedIDs.radius = 200000.0f;
                trb3.triggerUpdateSelectedIDs.matchType = false;
                trb3.triggerUpdateSelectedIDs.matchPlayer = true;
                trb3.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trb3.triggerUpdateSelectedIDs.excludeType = true;
                trb3.triggerUpdateSelectedIDs.excludedTypes.Add("gatlingTurret");
                trb3.triggerUpdateSelectedIDs.excludedTypes.Add("plasmaTurret");
                trb3.triggerUpdateSelectedIDs.excludedTypes.Add("waveTurret");
                trb3.buffType = "armorBuff";
                trb3.buffStrength = 0.2f;
                trb3.buffInfiniteTime = true;
                trb3.displaysCircle = false;
                triggerNode3.results.Add(trb3);
            }
            // The boss HP panel has infinite time and follows the enemy1 CommandCenter anywhere on
            // the map. Its messageString is a single space, so the title "Boss HP" is the only
            // text set here.
            TriggerResultDisplayBossHP trdbhp1 = new TriggerResultDisplayBossHP();
            trdbhp1.Init(inGame);
            trdbhp1.titleString = "Boss HP";
            trdbhp1.messageString = " ";
            trdbhp1.buttonString = "Close";
            trdbhp1.scale = 1.15f;
            trdbhp1.typeText = false;
            trdbhp1.typingSpeed = 90.0f;
            trdbhp1.timeRemaining = 10.0f;
            trdbhp1.fontSize = 1.5f;
            trdbhp1.fontType = 2;
            trdbhp1.infiniteTime = true;
            trdbhp1.heightScale = 1.0f;
            trdbhp1.updateSelectedIDs = false;
            trdbhp1.triggerUpdateSelectedIDs.entireMap = true;
            trdbhp1.triggerUpdateSelectedIDs.matchType = true;
            trdbhp1.triggerUpdateSelectedIDs.matchPlayer = true;
            trdbhp1.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            trdbhp1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerNode3.results.Add(trdbhp1);
            // The last intro result makes unit AI ignore enemy1 units within 200,000 of the
            // origin, using the same selection as the ignoresCollisions buff above.
            TriggerResultIgnoreUnitAI tria1 = new TriggerResultIgnoreUnitAI();
            tria1.Init(inGame);
            tria1.updateSelectedIDs = true;
            tria1.triggerUpdateSelectedIDs.entireMap = false;
            tria1.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            tria1.triggerUpdateSelectedIDs.radius = 200000.0f;
            tria1.triggerUpdateSelectedIDs.matchType = false;
            tria1.triggerUpdateSelectedIDs.matchPlayer = true;
            tria1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerNode3.results.Add(tria1);
            triggers.Add(triggerNode3);

            //Highlight core and defense
            Trigger triggerNode6 = new Trigger();
            // highlightBoss0 is the starting highlight state, and changeHighlights1 later
            // satisfies it by this id when the first health phase begins. Its first result strips
            // every transferDamage buff from enemy1 units within 200,000, so only the link set up
            // next remains on those units.
            triggerNode6.idString = "highlightBoss0";
            triggerNode6.triggerSets.Add(1);
            triggerNode6.triggerSets.Add(2);
            triggerNode6.triggerSets.Add(3);
            TriggerResultBuffUnits cdvp1 = new TriggerResultBuffUnits();
            cdvp1.updateSelectedIDs = true;
            cdvp1.triggerUpdateSelectedIDs.entireMap = false;
            cdvp1.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            cdvp1.triggerUpdateSelectedIDs.radius = 200000.0f;
            cdvp1.triggerUpdateSelectedIDs.matchType = false;
            cdvp1.triggerUpdateSelectedIDs.matchPlayer = true;
            cdvp1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            cdvp1.buffType = "transferDamage";
            cdvp1.removeBuff = true;
            cdvp1.removeAllBuffsOfType = true;
            triggerNode6.results.Add(cdvp1);
            // The damage link pairs two selections. The first is the non-turret buildings
            // connected to the command center within 10,000, with buffStrength 0. The second is
            // the command center itself, with buffStrength2 1. The buff has no time limit.
            cdvp1 = new TriggerResultBuffUnits();
            cdvp1.updateSelectedIDs = true;
            cdvp1.triggerUpdateSelectedIDs.entireMap = false;
            cdvp1.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            cdvp1.triggerUpdateSelectedIDs.radius = 10000.0f;
            cdvp1.triggerUpdateSelectedIDs.matchType = true;
            cdvp1.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            cdvp1.triggerUpdateSelectedIDs.matchPlayer = true;
            cdvp1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            cdvp1.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            cdvp1.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
            cdvp1.triggerUpdateSelectedIDs.excludeType = true;
            cdvp1.triggerUpdateSelectedIDs.excludedTypes.Add("gatlingTurret");
            cdvp1.triggerUpdateSelectedIDs.excludedTypes.Add("plasmaTurret");
            cdvp1.triggerUpdateSelectedIDs.excludedTypes.Add("waveTurret");
            cdvp1.updateSelectedIDs2 = true;
            cdvp1.triggerUpdateSelectedIDs2.entireMap = false;
            cdvp1.triggerUpdateSelectedIDs2.position = new Vector3(0, 0, 0);
            cdvp1.triggerUpdateSelectedIDs2.radius = 10000.0f;
            cdvp1.triggerUpdateSelectedIDs2.matchType = true;
            cdvp1.triggerUpdateSelectedIDs2.matchPlayer = true;
            cdvp1.triggerUpdateSelectedIDs2.unitTypes.Add("CommandCenter");
            cdvp1.triggerUpdateSelectedIDs2.owners.Add("enemy1");
            cdvp1.buffType = "transferDamage";
            cdvp1.buffStrength = 0;
            cdvp1.buffStrength2 = 1;
            cdvp1.buffInfiniteTime = true;
            triggerNode6.results.Add(cdvp1);
            // Connected non-turret modules, excluding the central module, get a steady teal
            // highlight at 75% alpha. flashPeriod 0 means no flashing, and highlightGlass is on.
            TriggerResultHighlightUnits trhu1 = new TriggerResultHighlightUnits();
            trhu1.updateSelectedIDs = true;
            trhu1.triggerUpdateSelectedIDs.entireMap = false;
            trhu1.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            trhu1.triggerUpdateSelectedIDs.radius = 10000.0f;
            trhu1.triggerUpdateSelectedIDs.matchPlayer = true;
            trhu1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trhu1.triggerUpdateSelectedIDs.matchType = true;
            trhu1.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            trhu1.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
            trhu1.triggerUpdateSelectedIDs.excludeCentralModule = true;
            trhu1.triggerUpdateSelectedIDs.excludeType = true;
            trhu1.triggerUpdateSelectedIDs.excludedTypes.Add("gatlingTurret");
            trhu1.triggerUpdateSelectedIDs.excludedTypes.Add("plasmaTurret");
            trhu1.triggerUpdateSelectedIDs.excludedTypes.Add("waveTurret");
            trhu1.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            trhu1.maxHighlightAlpha = 0.75f;
            trhu1.flashPeriod = 0.0f;
            trhu1.flashMin = 0.0f;
            trhu1.highlightColor = new Vector3(0.5f, 0.75f, 0.75f);
            trhu1.highlightGlass = true;
            triggerNode6.results.Add(trhu1);
            // A second highlight covers every enemy1 building of any type within 10,000 in
            // flashing red, with period 1.0 and minimum 0.5. The per-phase highlightBoss k repeats
            // it with a faster period of 0.5.
            trhu1 = new TriggerResultHighlightUnits();
            trhu1.updateSelectedIDs = true;
            trhu1.triggerUpdateSelectedIDs.entireMap = false;
            trhu1.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            trhu1.triggerUpdateSelectedIDs.radius = 10000.0f;
            trhu1.triggerUpdateSelectedIDs.matchPlayer = true;
            trhu1.triggerUpdateSelectedIDs.matchType = false;
            trhu1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trhu1.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            trhu1.maxHighlightAlpha = 0.75f;
            trhu1.flashPeriod = 1.0f;
            trhu1.flashMin = 0.5f;
            trhu1.highlightColor = new Vector3(1.0f, 0.5f, 0.5f);
            trhu1.highlightGlass = true;
            triggerNode6.results.Add(trhu1);
            triggers.Add(triggerNode6);

            Trigger triggerNode6p = new Trigger();
            // bossIntro orders every enemy1 CommandOutpost on the map to rotate toward the origin,
            // with clearMoveOrders set so that pending movement is dropped.
            triggerNode6p.idString = "bossIntro";
            triggerNode6p.triggerSets.Add(1);
            triggerNode6p.triggerSets.Add(2);
            triggerNode6p.triggerSets.Add(3);
            TriggerResultOrderUnits tor1 = new TriggerResultOrderUnits();
            tor1.orderType = "rotate";
            tor1.destination = new Vector3(0, 0, 0);
            tor1.updateSelectedIDs = true;
            tor1.rotationTarget = new Vector3(0, 0, 0);
            tor1.clearMoveOrders = true;
            tor1.triggerUpdateSelectedIDs.entireMap = true;
            tor1.triggerUpdateSelectedIDs.matchType = true;
            tor1.triggerUpdateSelectedIDs.matchPlayer = true;
            tor1.triggerUpdateSelectedIDs.unitTypes.Add("CommandOutpost");
            tor1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerNode6p.results.Add(tor1);
            triggers.Add(triggerNode6p);

            Trigger triggerNode4 = new Trigger();
            // bossIntroWeapons1 fires after a 2-second system timer. It draws a red area circle of
            // radius 260,000 around the enemy1 command center, the same radius the red shockwave
            // in bossIntroWeapons2 travels to. The marker grows over 2 seconds, follows the unit
            // for at most 6 seconds, fades over 7 and has a 15-second timer.
            triggerNode4.idString = "bossIntroWeapons1";
            triggerNode4.triggerSets.Add(1);
            triggerNode4.triggerSets.Add(2);
            triggerNode4.triggerSets.Add(3);
            TriggerConditionTimer trigTimer = new TriggerConditionTimer();
            trigTimer.timeRemaining = 2;
            trigTimer.tiedToSystem = true;
            triggerNode4.conditions.Add(trigTimer);
            TriggerResultSpawnEffect trse1 = new TriggerResultSpawnEffect();
            trse1.updateSelectedIDs = true;
            trse1.triggerUpdateSelectedIDs.entireMap = true;
            trse1.triggerUpdateSelectedIDs.matchType = true;
            trse1.triggerUpdateSelectedIDs.matchPlayer = true;
            trse1.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            trse1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trse1.displayAreaCircle = true;
            trse1.areaCircleRadius = 260000;
            trse1.areaCircleTimer = 15;
            trse1.growthTime = 2.0f;
            trse1.fadeOutTime = 7.0f;
            trse1.markerColor = new Vector3(1.0f, 0, 0);
            trse1.markerAlpha = 1.0f;
            trse1.targetSelf = true;
            trse1.markerFollowsUnit = true;
            trse1.hasFollowTimeLimit = true;
            trse1.followTimeLimit = 6;
            // Two panels open together: a portrait panel titled "Corporate Boss" with an empty
            // message, and a narrower text panel moved by backgroundOffset. Both have infiniteTime
            // false and a 5-second time. The health phases rebuild this same pair with 10-second
            // lifetimes.
            TriggerResultDisplayMessagePanel trdmp11 = new TriggerResultDisplayMessagePanel();
            trdmp11.Init(inGame);
            trdmp11.titleString = "Corporate Boss";
            trdmp11.messageString = "";
            trdmp11.imageString = "[image][18][7.0][Corp3][n][L][.025]" + "\n ";
            trdmp11.buttonString = "Close";
            trdmp11.scale = 1.0f;
            trdmp11.typeText = false;
            trdmp11.typingSpeed = 90.0f;
            trdmp11.timeRemaining = 5;
            trdmp11.fontSize = 0.9f;
            trdmp11.fontType = 2;
            trdmp11.infiniteTime = false;
            trdmp11.heightScale = 0.575f;
            trdmp11.widthScale = 0.5f;
            trdmp11.textColor = new Color(241, 227, 159);
            trdmp11.bottomMargin = 0.0f;
            trdmp11.bottomMargin2 = 0.025f;
            trdmp11.topMargin = 0.085f;
            trdmp11.topMargin2 = 0.0f;
            trdmp11.textUsesBorders = false;
            triggerNode4.results.Add(trdmp11);
            TriggerResultDisplayMessagePanel trdmp111 = new TriggerResultDisplayMessagePanel();
            trdmp111.Init(inGame);
            trdmp111.titleString = "";
            trdmp111.messageString = "Activating Energy Shockwave\nBlow them all away!";
            trdmp111.buttonString = "Close";
            trdmp111.scale = 1.0f;
            trdmp111.typeText = false;
            trdmp111.typingSpeed = 90.0f;
            trdmp111.timeRemaining = 5;
            trdmp111.fontSize = 1.0f;
            trdmp111.fontType = 2;
            trdmp111.infiniteTime = false;
            trdmp111.heightScale = 0.2f;
            trdmp111.widthScale = 0.75f;
            trdmp111.textColor = new Color(241, 227, 159);
            trdmp111.bottomMargin = 0;
            trdmp111.topMargin = 0.0f;
            trdmp111.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            trdmp111.textUsesBorders = false;
            trdmp111.textScrollArrowScale = 0.0f;
            triggerNode4.results.Add(trdmp111);
            TriggerResultSpawnEffect trse2;
            // Ten explosions stack above the origin and fire from the top down. i=0 sits at
            // y=45000 with charge time 0 and explodeRateModifier 0.45. i=9 sits at y=9000 with
            // charge time 2.25 and explodeRateModifier 0.45-0.45, about 0. Because the loop counts
            // down, the lowest explosion is the first one added to results.
            for (int i = 9; i >= 0; i--)
            {
                trse2 = new TriggerResultSpawnEffect();
                trse2.isProjectile = true;
                trse2.spriteEffectType = "techBossExplosion2";
                trse2.lifespanModifier = 1.0f;
                trse2.explodeRateModifier = 0.45f - (0.05f * i);
                trse2.currentSystemID = 1;
                trse2.numProjectiles = 1;
                trse2.ignoreViewSliderLimit = true;
                trse2.position = new Vector3(0, 45000 - (i * 4000), 0);
                trse2.projectileChargeTime = i * 0.25f;
                triggerNode4.results.Add(trse2);
            }
            triggers.Add(triggerNode4);

            Trigger triggerNode5 = new Trigger();
            // bossIntroWeapons2 is in set 1 only and waits on a 4-second system timer, against 2
            // seconds for bossIntroWeapons1. Its results are three teal rings, one red ring and a
            // central explosion.
            triggerNode5.idString = "bossIntroWeapons2";
            triggerNode5.triggerSets.Add(1);
            TriggerConditionTimer trigTimer2 = new TriggerConditionTimer();
            trigTimer2.timeRemaining = 4;
            trigTimer2.tiedToSystem = true;
            triggerNode5.conditions.Add(trigTimer2);

            float angle = 0;
            Vector3 pos;

            // Three teal shockwave rings leave the origin. Base damage grows with i: 1000, 11000
            // and 21000. Easy multiplies by 0.01 to give 10, 110 and 210; normal by 0.05 to give
            // 50, 550 and 1050; hard by 0.25 to give 250, 2750 and 5250. Any other difficulty
            // string keeps the full values.
            for (int i = 0; i < (0 + 3); i++)
            {
                TriggerResultSpawnEffect trse3 = new TriggerResultSpawnEffect();
                trse3.isProjectile = true;
                trse3.projectileType = "shockwavePart";
                trse3.projectileOwner = "enemy1";
                trse3.currentSystemID = 1;
                trse3.accuracy = 1.0f;
                trse3.numProjectiles = 1;
                trse3.size = 12.5f;
                trse3.displaySize = 12.5f;
                trse3.displayShape = new Vector3(2.5f, 1.0f, 1.0f);
                trse3.damage = 1000 + i * 10000;
                if (inGame.campaignData.difficulty == "easy")
                {
                    trse3.damage *= 0.01f;
                }
                if (inGame.campaignData.difficulty == "normal")
                {
                    trse3.damage *= 0.05f;
                }
                if (inGame.campaignData.difficulty == "hard")
                {
                    trse3.damage *= 0.25f;
                }
                trse3.speed = 40f;
                // Later rings start fainter, with alpha 0.7, 0.6 and 0.5. They hit multiple
                // targets but neither asteroids nor more than one celestial body.
                trse3.projectileStartingAlpha = 0.7f - i * 0.1f;
                trse3.hitColor = new Vector3(64, 255, 200);
                trse3.reColorProjectile = true;
                trse3.projectileColor = new Vector3(0, 255, 175);
                trse3.position = new Vector3(0, 0, 0);
                trse3.hasTargetLocation = true;
                trse3.hitsMultipleTargets = true;
                trse3.hitsMultipleCelestialBodies = false;
                trse3.hitsAsteroids = false;
                // Size and display size scale with the projectile's life. Collision size runs from
                // 400 to 1000, or to 1200 for the third ring. The minimum display size is 75, 125
                // and 200 for rings 0, 1 and 2, with a maximum of 1000.
                trse3.sizeIsPercentOfLife = true;
                trse3.maxLifeSize = 1000f;
                if (i == 2)
                {
                    trse3.maxLifeSize = 1200f;
                }
                trse3.minLifeSize = 400f;
                trse3.displaySizeIsPercentOfLife = true;
                trse3.maxLifeDisplaySize = 1000f;
                trse3.minLifeDisplaySize = 200f;
                if (i == 0)
                {
                    trse3.minLifeDisplaySize = 75f;
                }
                if (i == 1)
                {
                    trse3.minLifeDisplaySize = 125f;
                }
                trse3.ignoreViewSliderLimit = true;

                // The first target is (1500000,0,0) at angle 0, and the constructor value of pos
                // is overwritten at once. range is then the distance from the origin to that
                // point, 1,500,000.
                angle = 0;
                pos = new Vector3(1000000.0f, 0, 0);
                pos.X = 1500000.0f * (float)Math.Cos(angle);
                pos.Y = 0;
                pos.Z = 1500000.0f * (float)Math.Sin(angle);
                trse3.targetPosition = pos;

                trse3.range = Vector3.Distance(trse3.position, trse3.targetPosition);
                // Eighty targets are spaced 2π/80 radians, or 4.5°, around a circle of radius
                // 1,500,000. For example, j2=20 gives angle π/2 and the point (0,0,1500000). Each
                // Vector4 stores the point plus, as W, the distance to the first target, which is
                // 1,500,000 for every entry.
                for (int j2 = 0; j2 < 80; j2++)
                {
                    angle = (float)((Math.PI * 2.0) * j2 / 80.0);
                    pos.X = 1500000.0f * (float)Math.Cos(angle);
                    pos.Y = 0;
                    pos.Z = 1500000.0f * (float)Math.Sin(angle);
                    trse3.targetPositionList.Add(new Vector4(pos, Vector3.Distance(trse3.position, trse3.targetPosition)));
                }
                // Charge times stagger the rings 0.7 seconds apart: 0.25, 0.95 and 1.65.
                trse3.projectileChargeTime = i * 0.7f + 0.25f;
                triggerNode5.results.Add(trse3);
            }
            for (int i = 0; i < (0 + 1); i++)
            {
                // A single red ring reaches only 260,000, matching the circle drawn by
                // bossIntroWeapons1. Unlike the teal rings it also hits celestial bodies and
                // asteroids. Its base damage of 15000 scales the same way, giving 150, 750 or 3750
                // on easy, normal or hard.
                TriggerResultSpawnEffect trse3 = new TriggerResultSpawnEffect();
                trse3.isProjectile = true;
                trse3.projectileType = "shockwavePart";
                trse3.projectileOwner = "enemy1";
                trse3.currentSystemID = 1;
                trse3.accuracy = 1.0f;
                trse3.numProjectiles = 1;
                trse3.size = 12.5f;
                trse3.displaySize = 12.5f;
                trse3.displayShape = new Vector3(2.5f, 1.0f, 1.0f);
                trse3.damage = 15000;
                if (inGame.campaignData.difficulty == "easy")
                {
                    trse3.damage *= 0.01f;
                }
                if (inGame.campaignData.difficulty == "normal")
                {
                    trse3.damage *= 0.05f;
                }
                if (inGame.campaignData.difficulty == "hard")
                {
                    trse3.damage *= 0.25f;
                }
                trse3.speed = 40f;
                trse3.projectileStartingAlpha = 0.7f - i * 0.1f;
                trse3.hitColor = new Vector3(64, 255, 200);
                trse3.reColorProjectile = true;
                trse3.projectileColor = new Vector3(255, 0, 0);
                trse3.position = new Vector3(0, 0, 0);
                trse3.hasTargetLocation = true;
                trse3.hitsMultipleTargets = true;
                trse3.hitsMultipleCelestialBodies = true;
                trse3.hitsAsteroids = true;
                trse3.sizeIsPercentOfLife = true;
                trse3.maxLifeSize = 1000f;
                if (i == 2)
                {
                    trse3.maxLifeSize = 1200f;
                }
                trse3.minLifeSize = 400f;
                // After the shared setup, displaySize is set to 0 and no display-size range is
                // given, unlike the teal rings.
                trse3.displaySize = 0;
                trse3.ignoreViewSliderLimit = true;

                angle = 0;
                pos = new Vector3(1000000.0f, 0, 0);
                pos.X = 260000.0f * (float)Math.Cos(angle);
                pos.Y = 0;
                pos.Z = 260000.0f * (float)Math.Sin(angle);
                trse3.targetPosition = pos;

                trse3.range = Vector3.Distance(trse3.position, trse3.targetPosition);
                for (int j2 = 0; j2 < 80; j2++)
                {
                    angle = (float)((Math.PI * 2.0) * j2 / 80.0);
                    pos.X = 260000.0f * (float)Math.Cos(angle);
                    pos.Y = 0;
                    pos.Z = 260000.0f * (float)Math.Sin(angle);
                    trse3.targetPositionList.Add(new Vector4(pos, Vector3.Distance(trse3.position, trse3.targetPosition)));
                }
                // Its charge time is 0.25+0.75=1.0 seconds, which falls between the first and
                // second teal rings.
                trse3.projectileChargeTime = i * 0.7f + 0.25f + 0.75f;
                triggerNode5.results.Add(trse3);
            }
            for (int i = 0; i < (0 + 1); i++)
            {
                // A central techBossExplosion with lifespanModifier 10 fires with charge time 0,
                // ahead of every ring.
                TriggerResultSpawnEffect trse3 = new TriggerResultSpawnEffect();
                trse3.isProjectile = true;
                trse3.spriteEffectType = "techBossExplosion";
                trse3.lifespanModifier = 10.0f;
                trse3.currentSystemID = 1;
                trse3.numProjectiles = 1;
                trse3.position = new Vector3(0, 0, 0);
                trse3.ignoreViewSliderLimit = true;
                trse3.projectileChargeTime = 0.0f;
                triggerNode5.results.Add(trse3);
            }
            triggers.Add(triggerNode5);

            Trigger triggerNode7 = new Trigger();
            // bossIntroWeapons3 and bossIntroWeapons4 each add a minimap-only area marker at the
            // origin. The marker starts at size 0, grows at rate 80, changes alpha at -0.035 and
            // lasts 25 seconds. This one is orange and waits 3.75 seconds.
            triggerNode7.idString = "bossIntroWeapons3";
            triggerNode7.triggerSets.Add(1);
            TriggerConditionTimer trigTimer3 = new TriggerConditionTimer();
            trigTimer3.timeRemaining = 3.75f;
            trigTimer3.tiedToSystem = true;
            triggerNode7.conditions.Add(trigTimer3);
            TriggerResultDisplayAreaMarker trdam1 = new TriggerResultDisplayAreaMarker();
            trdam1.position = new Vector3(0, 0, 0);
            trdam1.size = 0;
            trdam1.rotation = new Vector3(0, 0, 0);
            trdam1.infiniteTime = false;
            trdam1.timeRemaining = 25;
            trdam1.growthRate = 80;
            trdam1.alphaRate = -0.035f;
            trdam1.blinks = false;
            trdam1.owner = "neutral";
            trdam1.color = new Vector3(255, 128, 64);
            trdam1.markerDrawFromMain = true;
            trdam1.markerDrawMinimapOnly = true;
            trdam1.Init(inGame);
            triggerNode7.results.Add(trdam1);
            triggers.Add(triggerNode7);

            Trigger triggerNode8 = new Trigger();
            // The second marker differs only in its red color and its 5-second timer.
            triggerNode8.idString = "bossIntroWeapons4";
            triggerNode8.triggerSets.Add(1);
            TriggerConditionTimer trigTimer4 = new TriggerConditionTimer();
            trigTimer4.timeRemaining = 5;
            trigTimer4.tiedToSystem = true;
            triggerNode8.conditions.Add(trigTimer4);
            TriggerResultDisplayAreaMarker trdam2 = new TriggerResultDisplayAreaMarker();
            trdam2.position = new Vector3(0, 0, 0);
            trdam2.size = 0;
            trdam2.rotation = new Vector3(0, 0, 0);
            trdam2.infiniteTime = false;
            trdam2.timeRemaining = 25;
            trdam2.growthRate = 80;
            trdam2.alphaRate = -0.035f;
            trdam2.blinks = false;
            trdam2.owner = "neutral";
            trdam2.color = new Vector3(255, 64, 64);
            trdam2.markerDrawFromMain = true;
            trdam2.markerDrawMinimapOnly = true;
            trdam2.Init(inGame);
            triggerNode8.results.Add(trdam2);
            triggers.Add(triggerNode8);

            //Intro camera flight over the boss base
            Trigger triggerNode9 = new Trigger();
            // The camera intro hides the interface and blocks input. Within this node both are
            // restored only by skipIntro2, which waits for this trigger to complete, whether the
            // flight finishes or Escape satisfies it.
            triggerNode9.idString = "bossCameraIntro";
            triggerNode9.triggerSets.Add(1);
            triggerNode9.triggerSets.Add(2);
            triggerNode9.triggerSets.Add(3);
            TriggerResultHideInterface trhi1 = new TriggerResultHideInterface();
            trhi1.hide = true;
            triggerNode9.results.Add(trhi1);
            TriggerResultAllowInput trai1 = new TriggerResultAllowInput();
            trai1.allow = false;
            triggerNode9.results.Add(trai1);
            // The five move orders take 0.01, 5, 9, 3 and 4 seconds, 21.01 in all if run in
            // sequence. The camera snaps to the origin at zoom (0,250000,-250000), turns a quarter
            // turn, and sweeps out to z -900,000 and -1,800,000 toward the enemy2 portal. It ends
            // at (1600000,0,0).
            TriggerResultCameraMove trcm1 = new TriggerResultCameraMove();
            CameraMoveOrder cmo1 = new CameraMoveOrder();
            cmo1 = new CameraMoveOrder();
            cmo1.endPos = new Vector3(0, 0, 0);
            cmo1.endRot = new Vector3(0, 0, 0);
            cmo1.absoluteRotation = true;
            cmo1.clockwise = 1;
            cmo1.speed = 100;
            cmo1.zoomSpeed = 25;
            cmo1.endZoom = new Vector3(0, 250000, -250000);
            cmo1.useTime = true;
            cmo1.time = 0.01f;
            trcm1.moveOrders.Add(cmo1);
            cmo1 = new CameraMoveOrder();
            cmo1.endPos = new Vector3(0, 0, 0);
            cmo1.endRot = new Vector3(0, MathHelper.PiOver2, 0);
            cmo1.speed = 100;
            cmo1.zoomSpeed = 25;
            cmo1.endZoom = new Vector3(0, 200000, -250000);
            cmo1.useTime = true;
            cmo1.time = 5;
            trcm1.moveOrders.Add(cmo1);
            cmo1 = new CameraMoveOrder();
            cmo1.endPos = new Vector3(100000, 0, -900000);
            cmo1.endRot = new Vector3(0, MathHelper.PiOver2, 0);
            cmo1.clockwise = -1;
            cmo1.speed = 100;
            cmo1.zoomSpeed = 25;
            cmo1.endZoom = new Vector3(0, 600000, -600000);
            cmo1.useTime = true;
            cmo1.time = 9;
            trcm1.moveOrders.Add(cmo1);
            cmo1 = new CameraMoveOrder();
            cmo1.endPos = new Vector3(100000, 0, -1800000);
            cmo1.endRot = new Vector3(0, 0, 0);
            cmo1.clockwise = -1;
            cmo1.speed = 100;
            cmo1.zoomSpeed = 25;
            cmo1.endZoom = new Vector3(0, 350000, -350000);
            cmo1.useTime = true;
            cmo1.time = 3;
            trcm1.moveOrders.Add(cmo1);
            // The last stop, (1600000,0,0) with zoom (0,200000,-200000), has the same position and
            // zoom as skipIntro's single time-0 order, so a skip lands the camera where the flight
            // ends.
            cmo1 = new CameraMoveOrder();
            cmo1.endPos = new Vector3(1600000, 0, 0);
            cmo1.speed = 100;
            cmo1.zoomSpeed = 25;
            cmo1.endZoom = new Vector3(0, 200000, -200000);
            cmo1.useTime = true;
            cmo1.time = 4;
            trcm1.moveOrders.Add(cmo1);
            triggerNode9.results.Add(trcm1);
            triggers.Add(triggerNode9);

            //Escape skips the intro camera flight
            Trigger triggerNode10 = new Trigger();
            triggerNode10.idString = "skipIntro";
            triggerNode10.triggerSets.Add(1);
            // Only Escape is listed. When it is pressed, bossCameraIntro is satisfied by id, and
            // that completion is what lets skipIntro2 give the interface and input back.
            TriggerConditionKeysPressed tckp1 = new TriggerConditionKeysPressed();
            tckp1.keyTypes.Add(Keys.Escape);
            triggerNode10.conditions.Add(tckp1);
            TriggerResultSatisfyTrigger trst1 = new TriggerResultSatisfyTrigger();
            trst1.triggerStrings.Add("bossCameraIntro");
            triggerNode10.results.Add(trst1);
            TriggerResultCameraMove trcm2 = new TriggerResultCameraMove();
            CameraMoveOrder cmo2 = new CameraMoveOrder();
            cmo2 = new CameraMoveOrder();
            cmo2.endPos = new Vector3(1600000, 0, 0);
            cmo2.endRot = new Vector3(0, 0, 0);
            cmo2.absoluteRotation = true;
            cmo2.speed = 100;
            cmo2.zoomSpeed = 25;
            cmo2.endZoom = new Vector3(0, 200000, -200000);
            cmo2.useTime = true;
            cmo2.time = 0;
            trcm2.moveOrders.Add(cmo2);
            triggerNode10.results.Add(trcm2);
            triggers.Add(triggerNode10);

            Trigger triggerNode11 = new Trigger();
            triggerNode11.idString = "skipIntro2";
            triggerNode11.triggerSets.Add(1);
            // skipIntro2 waits for bossCameraIntro to complete, then shows the interface, allows
            // input, and marks both skipIntro and itself satisfied.
            TriggerConditionTriggersCompleted tctsi = new TriggerConditionTriggersCompleted();
            tctsi.triggerStrings.Add("bossCameraIntro");
            triggerNode11.conditions.Add(tctsi);
            TriggerResultHideInterface trhi2 = new TriggerResultHideInterface();
            trhi2.hide = false;
            triggerNode11.results.Add(trhi2);
            TriggerResultAllowInput trai2 = new TriggerResultAllowInput();
            trai2.allow = true;
            triggerNode11.results.Add(trai2);
            TriggerResultSatisfyTrigger trst2 = new TriggerResultSatisfyTrigger();
            trst2.triggerStrings.Add("skipIntro");
            trst2.triggerStrings.Add("skipIntro2");
            triggerNode11.results.Add(trst2);
            triggers.Add(triggerNode11);

            Trigger triggerNode12 = new Trigger();
            // ignoreUnits1 makes unit AI ignore enemy1 CommandOutpost, superLaser and
            // fighterShipyard units anywhere on the map, with one result per type.
            triggerNode12.idString = "ignoreUnits1";
            triggerNode12.triggerSets.Add(1);
            TriggerResultIgnoreUnitAI tria2 = new TriggerResultIgnoreUnitAI();
            tria2.Init(inGame);
            tria2.updateSelectedIDs = true;
            tria2.triggerUpdateSelectedIDs.entireMap = true;
            tria2.triggerUpdateSelectedIDs.matchType = true;
            tria2.triggerUpdateSelectedIDs.matchPlayer = true;
            tria2.triggerUpdateSelectedIDs.unitTypes.Add("CommandOutpost");
            tria2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerNode12.results.Add(tria2);
            tria2 = new TriggerResultIgnoreUnitAI();
            tria2.Init(inGame);
            tria2.updateSelectedIDs = true;
            tria2.triggerUpdateSelectedIDs.entireMap = true;
            tria2.triggerUpdateSelectedIDs.matchType = true;
            tria2.triggerUpdateSelectedIDs.matchPlayer = true;
            tria2.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            tria2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerNode12.results.Add(tria2);
            tria2 = new TriggerResultIgnoreUnitAI();
            tria2.Init(inGame);
            tria2.updateSelectedIDs = true;
            tria2.triggerUpdateSelectedIDs.entireMap = true;
            tria2.triggerUpdateSelectedIDs.matchType = true;
            tria2.triggerUpdateSelectedIDs.matchPlayer = true;
            tria2.triggerUpdateSelectedIDs.unitTypes.Add("fighterShipyard");
            tria2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerNode12.results.Add(tria2);
            triggers.Add(triggerNode12);

            //Boss health phases
            string stringOfPower;
            // These locals are reassigned in every phase iteration. Each trigger and result they
            // point to is a new object, so sharing the variables does not share state between
            // phases.
            Trigger trigTemp;
            TriggerConditionUnitHealthCheck tcuhc;
            Trigger triggerNodeInfo;
            TriggerConditionTriggersCompleted tctgt5i;
            TriggerResultDisplayMessagePanel trdmpi;
            TriggerResultDisplayWaveInfo trgmwi;
            int tw;
            TriggerResultSpawnEffect trseinfo;
            Trigger triggerNodeWR;
            TriggerConditionTriggersCompleted tctgt5wr;
            TriggerConditionTimer tctt5wr;
            TriggerResultSatisfyTrigger trsetrg5wr;
            Trigger triggerNodeDM;
            TriggerConditionTriggersCompleted tctdm;
            // Three health phases, k=1 to 3, each build the same family of triggers with ids
            // suffixed by k. Every trigger in a phase except the health check itself waits for
            // stringOfPower to complete, so nothing in phase k runs until the command center
            // crosses its threshold: health75 at 0.75, health50 at 0.5 and health25 at 0.25.
            for (int k = 1; k <= 3; k++)
            {
                stringOfPower = "health75";
                if (k == 2)
                {
                    stringOfPower = "health50";
                }
                if (k == 3)
                {
                    stringOfPower = "health25";
                }

                // Each phase builds its MCSModule at a different offset from the command center:
                // (500000,0,500000) in phase 1, (750000,0,-750000) in phase 2 and
                // (-600000,0,-600000) in phase 3.
                Vector3 buildOffset = new Vector3(500000, 0, 500000);
                if (k == 2)
                {
                    buildOffset = new Vector3(750000, 0, -750000);
                }
                if (k == 3)
                {
                    buildOffset = new Vector3(-6e5f, 0, -6e5f);
                }

                trigTemp = new Trigger();
                trigTemp.idString = stringOfPower;
                trigTemp.triggerSets.Add(1);
                // The health check selects the enemy1 CommandCenter within 100,000 of the origin.
                // The trigger's id is stringOfPower, which is the name all the other phase
                // triggers wait on.
                tcuhc = new TriggerConditionUnitHealthCheck();
                tcuhc.updateSelectedIDs = true;
                tcuhc.triggerUpdateSelectedIDs.entireMap = false;
                tcuhc.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                tcuhc.triggerUpdateSelectedIDs.radius = 100000.0f;
                tcuhc.triggerUpdateSelectedIDs.matchType = true;
                tcuhc.triggerUpdateSelectedIDs.matchPlayer = true;
                tcuhc.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                tcuhc.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tcuhc.healthPercent = 0.75f;
                if (k == 2)
                {
                    tcuhc.healthPercent = 0.5f;
                }
                if (k == 3)
                {
                    tcuhc.healthPercent = 0.25f;
                }
                trigTemp.conditions.Add(tcuhc);
                triggers.Add(trigTemp);

                // restartIntroWeaponsTimer k shows the intro's two boss panels again for 10
                // seconds. It also shows a "Superweapon Charging:" countdown of 50 seconds in
                // phase 1 and 40 in phases 2 and 3, matching the timer of restartIntroWeapons k.
                triggerNodeInfo = new Trigger();
                triggerNodeInfo.idString = "restartIntroWeaponsTimer" + k.ToString();
                triggerNodeInfo.triggerSets.Add(1);
                tctgt5i = new TriggerConditionTriggersCompleted();
                tctgt5i.triggerStrings.Add(stringOfPower);
                triggerNodeInfo.conditions.Add(tctgt5i);
                trdmpi = new TriggerResultDisplayMessagePanel();
                trdmpi.Init(inGame);
                trdmpi.titleString = "Corporate Boss";
                trdmpi.messageString = "";
                trdmpi.imageString = "[image][18][7.0][Corp3][n][L][.025]" + "\n ";
                trdmpi.buttonString = "Close";
                trdmpi.scale = 1.0f;
                trdmpi.typeText = false;
                trdmpi.typingSpeed = 90.0f;
                trdmpi.timeRemaining = 10;
                trdmpi.fontSize = 0.9f;
                trdmpi.fontType = 2;
                trdmpi.infiniteTime = false;
                trdmpi.heightScale = 0.575f;
                trdmpi.widthScale = 0.5f;
                trdmpi.textColor = new Color(241, 227, 159);
                trdmpi.bottomMargin = 0.0f;
                trdmpi.bottomMargin2 = 0.025f;
                trdmpi.topMargin = 0.085f;
                trdmpi.topMargin2 = 0.0f;
                trdmpi.textUsesBorders = false;
                triggerNodeInfo.results.Add(trdmpi);
                trdmpi = new TriggerResultDisplayMessagePanel();
                trdmpi.Init(inGame);
                trdmpi.titleString = "";
                trdmpi.messageString = "Charging Energy Pulse.\nYour pathetic fleet is doomed!";
                trdmpi.buttonString = "Close";
                trdmpi.scale = 1.0f;
                trdmpi.typeText = false;
                trdmpi.typingSpeed = 90.0f;
                trdmpi.timeRemaining = 10;
                trdmpi.fontSize = 1.0f;
                trdmpi.fontType = 2;
                trdmpi.infiniteTime = false;
                trdmpi.heightScale = 0.2f;
                trdmpi.widthScale = 0.75f;
                trdmpi.textColor = new Color(241, 227, 159);
                trdmpi.bottomMargin = 0;
                trdmpi.topMargin = 0.0f;
                trdmpi.backgroundOffset = new Vector2(0.1375f, 0.1875f);
                trdmpi.textUsesBorders = false;
                trdmpi.textScrollArrowScale = 0.0f;
                triggerNodeInfo.results.Add(trdmpi);

                trgmwi = new TriggerResultDisplayWaveInfo();
                trgmwi.Init(inGame);
                trgmwi.titleString = "Superweapon Charging:";
                trgmwi.messageString = "";
                trgmwi.buttonString = "Close";
                trgmwi.scale = 1.15f;
                trgmwi.typeText = false;
                trgmwi.typingSpeed = 90.0f;
                trgmwi.timeRemaining = 40;
                if (k == 1)
                {
                    trgmwi.timeRemaining = 50;
                }
                trgmwi.fontSize = 1.25f;
                trgmwi.fontType = 2;
                trgmwi.infiniteTime = false;
                trgmwi.heightScale = 0.2f;
                trgmwi.showTimer = true;
                trgmwi.textColor = new Color(255, 255, 255);
                trgmwi.screenPosition = new Vector2(0.8f, 0);
                trgmwi.messageDimensions = new Vector2(0.2f, 0.675f);
                triggerNodeInfo.results.Add(trgmwi);

                // Ten charging explosions rise in steps of 4000 from y=0 to y=36000, one every 4
                // seconds (tw*4). The last one therefore fires at 36 seconds, before either the
                // 40- or the 50-second countdown ends.
                for (tw = 0; tw < 10; tw++)
                {
                    trseinfo = new TriggerResultSpawnEffect();
                    trseinfo.isProjectile = true;
                    trseinfo.spriteEffectType = "techBossExplosion2";
                    trseinfo.lifespanModifier = 3.0f;
                    trseinfo.explodeRateModifier = 0.25f;
                    trseinfo.currentSystemID = 1;
                    trseinfo.numProjectiles = 1;
                    trseinfo.ignoreViewSliderLimit = true;
                    trseinfo.position = new Vector3(0, tw * 4000, 0);
                    trseinfo.projectileChargeTime = tw * 4;
                    triggerNodeInfo.results.Add(trseinfo);
                }
                triggers.Add(triggerNodeInfo);

                triggerNodeWR = new Trigger();
                // restartIntroWeapons k waits for its phase and a 50-second timer in phase 1, or
                // 40 seconds later. It then targets the names bossIntroWeapons0 through
                // bossIntroWeapons5 with satisfyTarget false and resetTarget true, so the intro
                // weapon triggers 1 to 4 are reset and the shockwave sequence can play again.
                triggerNodeWR.idString = "restartIntroWeapons" + k.ToString();
                triggerNodeWR.triggerSets.Add(1);
                tctgt5wr = new TriggerConditionTriggersCompleted();
                tctgt5wr.triggerStrings.Add(stringOfPower);
                triggerNodeWR.conditions.Add(tctgt5wr);
                tctt5wr = new TriggerConditionTimer();
                tctt5wr.timeRemaining = 40;
                if (k == 1)
                {
                    tctt5wr.timeRemaining = 50;
                }
                tctt5wr.tiedToSystem = true;
                triggerNodeWR.conditions.Add(tctt5wr);
                trsetrg5wr = new TriggerResultSatisfyTrigger();
                for (tw = 0; tw < 6; tw++)
                {
                    trsetrg5wr.triggerStrings.Add("bossIntroWeapons" + tw.ToString());
                }
                trsetrg5wr.satisfyTarget = false;
                trsetrg5wr.resetTarget = true;
                triggerNodeWR.results.Add(trsetrg5wr);
                triggers.Add(triggerNodeWR);

                //Command center becomes invulnerable for a minute
                triggerNodeDM = new Trigger();
                triggerNodeDM.idString = "destroyMoon" + k.ToString();
                triggerNodeDM.triggerSets.Add(1);
                tctdm = new TriggerConditionTriggersCompleted();
                tctdm.triggerStrings.Add(stringOfPower);
                triggerNodeDM.conditions.Add(tctdm);
                TriggerResultBuffUnits trbdm = new TriggerResultBuffUnits();
                trbdm.updateSelectedIDs = true;
                trbdm.triggerUpdateSelectedIDs.entireMap = false;
                trbdm.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                trbdm.triggerUpdateSelectedIDs.radius = 10000.0f;
                trbdm.triggerUpdateSelectedIDs.matchType = true;
                trbdm.triggerUpdateSelectedIDs.matchPlayer = true;
                trbdm.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                trbdm.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trbdm.buffType = "armorBuff";
                trbdm.buffStrength = 0;
                // buffMaxTime 60 matches the 60-second timer of highlightBoss k, which removes
                // armorBuff, and the 60-second limit on the changeHighlights k highlight.
                trbdm.buffInfiniteTime = false;
                trbdm.buffMaxTime = 60;
                triggerNodeDM.results.Add(trbdm);
                triggers.Add(triggerNodeDM);

                // Each phase brings in a new turret type for its build orders and rebuilt corners:
                // gatlingTurret, then plasmaTurret, then waveTurret. All three names appear in the
                // exclusion lists of the armor-buff and highlight selections.
                string turretType = "gatlingTurret";
                if (k == 2)
                {
                    turretType = "plasmaTurret";
                }
                if (k == 3)
                {
                    turretType = "waveTurret";
                }

                //Money, new build orders, ships and a new module for the boss
                Trigger triggerNodeMCS = new Trigger();
                triggerNodeMCS.idString = "buildNewMCS" + k.ToString();
                triggerNodeMCS.triggerSets.Add(1);
                TriggerConditionTriggersCompleted tctmcs = new TriggerConditionTriggersCompleted();
                tctmcs.triggerStrings.Add(stringOfPower);
                triggerNodeMCS.conditions.Add(tctmcs);
                // buildNewMCS starts by giving the command center an armorBuff of strength 0 with
                // no time limit, alongside the 60-second one from destroyMoon k.
                TriggerResultBuffUnits trbmcs = new TriggerResultBuffUnits();
                trbmcs.updateSelectedIDs = true;
                trbmcs.triggerUpdateSelectedIDs.entireMap = false;
                trbmcs.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                trbmcs.triggerUpdateSelectedIDs.radius = 10000.0f;
                trbmcs.triggerUpdateSelectedIDs.matchType = true;
                trbmcs.triggerUpdateSelectedIDs.matchPlayer = true;
                trbmcs.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                trbmcs.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trbmcs.buffType = "armorBuff";
                trbmcs.buffStrength = 0;
                trbmcs.buffInfiniteTime = true;
                triggerNodeMCS.results.Add(trbmcs);
                // enemy1 receives ore and credits in three steps. It starts at 140,000 ore and
                // 70,000 credits, normal adds 50,000 to each and hard adds 100,000, and every
                // difficulty then adds 200,000 more. That gives 340,000/270,000 on easy,
                // 390,000/320,000 on normal and 440,000/370,000 on hard, in every phase.
                TriggerResultGiveMoney trgm1 = new TriggerResultGiveMoney();
                trgm1.player = "enemy1";
                trgm1.ore = 140000;
                trgm1.credits = 70000;
                if (inGame.campaignData.difficulty == "normal")
                {
                    trgm1.ore += 50000;
                    trgm1.credits += 50000;
                }
                if (inGame.campaignData.difficulty == "hard")
                {
                    trgm1.ore += 100000;
                    trgm1.credits += 100000;
                }
                trgm1.ore += 200000;
                trgm1.credits += 200000;
                triggerNodeMCS.results.Add(trgm1);

                // Phases 1 and 2 order reactor, turret, turret, reactor, turret, reactor. Phase 3
                // alternates starting with a reactor. Either way the order holds three reactors
                // and three turrets of this phase's type.
                string[] buildOrderModules = new string[] { "reactor", turretType, turretType, "reactor", turretType, "reactor" };
                if (k == 3)
                {
                    buildOrderModules = new string[] { "reactor", turretType, "reactor", turretType, "reactor", turretType };
                }
                TriggerResultChangeBuildOrder trcbo = new TriggerResultChangeBuildOrder();
                trcbo.owner = "enemy1";
                // clearAllBuildOrders drops enemy1's existing orders before the six new ones are
                // added. The change flags then set maxRefs and the cruiser, frigate and fighter
                // shipyard maximums to 0.
                trcbo.clearAllBuildOrders = true;
                for (int m = 0; m < buildOrderModules.Length; m++)
                {
                    CompBuildOrderObject cboo = new CompBuildOrderObject();
                    cboo.objectToBuild = buildOrderModules[m];
                    if (buildOrderModules[m] == "reactor")
                    {
                        // Reactors are placed at (-20000,0,-20000) and turrets at (20000,0,20000),
                        // all rotated by π. buildAtEachBase is set on each order.
                        cboo.buildPosition = new Vector3(-20000, 0, -20000);
                    }
                    else
                    {
                        cboo.buildPosition = new Vector3(20000, 0, 20000);
                    }
                    cboo.buildingRotation = MathHelper.Pi;
                    cboo.buildAtEachBase = true;
                    trcbo.modulesToAddInitial.Add(cboo);
                }
                trcbo.changeMaxRefs = true;
                trcbo.maxRefs = 0;
                trcbo.changeMaxCruiserShipyards = true;
                trcbo.maxCruiserShipyards = 0;
                trcbo.changeMaxFrigateShipyards = true;
                trcbo.maxFrigateShipyards = 0;
                trcbo.changeMaxFighterShipyards = true;
                trcbo.maxFighterShipyards = 0;
                triggerNodeMCS.results.Add(trcbo);

                // numberToBuild is 3, 4 or 5 on easy, normal or other difficulties in phase 2, and
                // 4, 7 or 10 in phases 1 and 3. Phase 2 is the smaller wave.
                int numberToBuild;
                if (k == 2)
                {
                    if (inGame.campaignData.difficulty == "easy")
                    {
                        numberToBuild = 3;
                    }
                    else if (inGame.campaignData.difficulty == "normal")
                    {
                        numberToBuild = 4;
                    }
                    else
                    {
                        numberToBuild = 5;
                    }
                }
                else
                {
                    if (inGame.campaignData.difficulty == "easy")
                    {
                        numberToBuild = 4;
                    }
                    else if (inGame.campaignData.difficulty == "normal")
                    {
                        numberToBuild = 7;
                    }
                    else
                    {
                        numberToBuild = 10;
                    }
                }
                // The two lists run in parallel, one unit type per shipyard. Phase 1 orders unit
                // type 1 from fighter shipyards only. Phase 2 orders type 2 from fighter and type
                // 1 from frigate shipyards, and phase 3 orders type 2 from both.
                List<string> shipyards = new List<string>();
                List<int> shipyardUnitTypes = new List<int>();
                shipyards.Add("fighterShipyard");
                shipyardUnitTypes.Add(k == 1 ? 1 : 2);
                if (k == 2 || k == 3)
                {
                    shipyards.Add("frigateShipyard");
                    shipyardUnitTypes.Add(k == 2 ? 1 : 2);
                }
                for (int m = 0; m < shipyards.Count; m++)
                {
                    // Each build result selects every enemy1 shipyard of that type on the map and
                    // clears its queue before queuing numberToBuild units.
                    TriggerResultBuildUnit trbu = new TriggerResultBuildUnit();
                    trbu.updateSelectedIDs = true;
                    trbu.triggerUpdateSelectedIDs.entireMap = true;
                    trbu.triggerUpdateSelectedIDs.matchType = true;
                    trbu.triggerUpdateSelectedIDs.matchPlayer = true;
                    trbu.triggerUpdateSelectedIDs.unitTypes.Add(shipyards[m]);
                    trbu.triggerUpdateSelectedIDs.owners.Add("enemy1");
                    trbu.unitTypeToBuild = shipyardUnitTypes[m];
                    trbu.numberToBuild = numberToBuild;
                    trbu.clearBuildQueue = true;
                    triggerNodeMCS.results.Add(trbu);
                }

                // The new MCSModule is built at this phase's buildOffset, relative to the enemy1
                // CommandCenter found within 100,000 of the origin.
                TriggerResultBuildModule trbm = new TriggerResultBuildModule();
                trbm.unitTypeToBuild = "MCSModule";
                trbm.buildOffset = buildOffset;
                trbm.rotation = 0;
                trbm.updateSelectedIDs = true;
                trbm.triggerUpdateSelectedIDs.entireMap = false;
                trbm.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                trbm.triggerUpdateSelectedIDs.radius = 100000.0f;
                trbm.triggerUpdateSelectedIDs.matchType = true;
                trbm.triggerUpdateSelectedIDs.matchPlayer = true;
                trbm.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                trbm.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerNodeMCS.results.Add(trbm);
                triggers.Add(triggerNodeMCS);

                //Outer turrets are rebuilt after a delay
                Trigger triggerNodeBT = new Trigger();
                triggerNodeBT.idString = "buildTurrets" + k.ToString();
                triggerNodeBT.triggerSets.Add(1);
                TriggerConditionTriggersCompleted tctbt = new TriggerConditionTriggersCompleted();
                tctbt.triggerStrings.Add(stringOfPower);
                triggerNodeBT.conditions.Add(tctbt);
                TriggerConditionTimer tcttbt = new TriggerConditionTimer();
                // buildTurrets k always waits 40 seconds, with no 50-second case for phase 1. It
                // then places this phase's turret type instantly at each corner offset.
                tcttbt.timeRemaining = 40;
                tcttbt.tiedToSystem = true;
                triggerNodeBT.conditions.Add(tcttbt);
                // The corner list matches the starting gatling layout for the same difficulty: two
                // corners on easy or any other string, three on normal, four on hard. Only the
                // order of the corners differs.
                List<Vector3> turretOffsets = new List<Vector3>();
                if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
                {
                    turretOffsets.Add(new Vector3(500000, 0, 500000));
                }
                turretOffsets.Add(new Vector3(-500000, 0, 500000));
                turretOffsets.Add(new Vector3(500000, 0, -500000));
                if (inGame.campaignData.difficulty == "hard")
                {
                    turretOffsets.Add(new Vector3(-500000, 0, -500000));
                }
                for (int m = 0; m < turretOffsets.Count; m++)
                {
                    TriggerResultBuildModule trbmt = new TriggerResultBuildModule();
                    trbmt.unitTypeToBuild = turretType;
                    trbmt.buildOffset = turretOffsets[m];
                    trbmt.rotation = 0;
                    trbmt.buildsInstantly = true;
                    trbmt.updateSelectedIDs = true;
                    trbmt.triggerUpdateSelectedIDs.entireMap = false;
                    trbmt.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                    trbmt.triggerUpdateSelectedIDs.radius = 100000.0f;
                    trbmt.triggerUpdateSelectedIDs.matchType = true;
                    trbmt.triggerUpdateSelectedIDs.matchPlayer = true;
                    trbmt.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                    trbmt.triggerUpdateSelectedIDs.owners.Add("enemy1");
                    triggerNodeBT.results.Add(trbmt);
                }
                triggers.Add(triggerNodeBT);

                Trigger triggerNodeSM = new Trigger();
                // shieldNewMCS waits half a second after the phase starts. It then gives a
                // strength-0 armorBuff with no time limit to every enemy1 MCSModule within 300,000
                // of the origin.
                triggerNodeSM.idString = "shieldNewMCS" + k.ToString();
                triggerNodeSM.triggerSets.Add(1);
                TriggerConditionTriggersCompleted tctsm = new TriggerConditionTriggersCompleted();
                tctsm.triggerStrings.Add(stringOfPower);
                triggerNodeSM.conditions.Add(tctsm);
                TriggerConditionTimer tcttsm = new TriggerConditionTimer();
                tcttsm.timeRemaining = 0.5f;
                tcttsm.tiedToSystem = true;
                triggerNodeSM.conditions.Add(tcttsm);
                TriggerResultBuffUnits trbsm = new TriggerResultBuffUnits();
                trbsm.updateSelectedIDs = true;
                trbsm.triggerUpdateSelectedIDs.entireMap = false;
                trbsm.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                trbsm.triggerUpdateSelectedIDs.radius = 300000.0f;
                trbsm.triggerUpdateSelectedIDs.matchType = true;
                trbsm.triggerUpdateSelectedIDs.unitTypes.Add("MCSModule");
                trbsm.triggerUpdateSelectedIDs.matchPlayer = true;
                trbsm.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trbsm.buffType = "armorBuff";
                trbsm.buffStrength = 0;
                trbsm.buffInfiniteTime = true;
                triggerNodeSM.results.Add(trbsm);
                triggers.Add(triggerNodeSM);

                Trigger triggerNodeBI = new Trigger();
                // bossInvulnerability k shows a 30-second "Boss Invulnerability" countdown once
                // its 50- or 40-second timer runs out. It uses the same screen position and size
                // as the superweapon countdown.
                triggerNodeBI.idString = "bossInvulnerability" + k.ToString();
                triggerNodeBI.triggerSets.Add(1);
                TriggerConditionTriggersCompleted tctbi = new TriggerConditionTriggersCompleted();
                tctbi.triggerStrings.Add(stringOfPower);
                triggerNodeBI.conditions.Add(tctbi);
                TriggerConditionTimer tcttbi = new TriggerConditionTimer();
                tcttbi.timeRemaining = 40;
                if (k == 1)
                {
                    tcttbi.timeRemaining = 50;
                }
                tcttbi.tiedToSystem = true;
                triggerNodeBI.conditions.Add(tcttbi);
                TriggerResultDisplayWaveInfo trgmwbi = new TriggerResultDisplayWaveInfo();
                trgmwbi.Init(inGame);
                trgmwbi.titleString = "Boss Invulnerability";
                trgmwbi.messageString = "";
                trgmwbi.buttonString = "Close";
                trgmwbi.scale = 1.15f;
                trgmwbi.typeText = false;
                trgmwbi.typingSpeed = 90.0f;
                trgmwbi.timeRemaining = 30;
                trgmwbi.fontSize = 1.25f;
                trgmwbi.fontType = 2;
                trgmwbi.infiniteTime = false;
                trgmwbi.heightScale = 0.2f;
                trgmwbi.showTimer = true;
                trgmwbi.textColor = new Color(255, 255, 255);
                trgmwbi.screenPosition = new Vector2(0.8f, 0);
                trgmwbi.messageDimensions = new Vector2(0.2f, 0.675f);
                triggerNodeBI.results.Add(trgmwbi);
                triggers.Add(triggerNodeBI);

                Trigger triggerNodeCH = new Trigger();
                // changeHighlights k waits 1 second into the phase. It then gives every connected
                // building a steady teal highlight for 60 seconds, with the central module and the
                // turrets included, and satisfies the previous highlight trigger.
                triggerNodeCH.idString = "changeHighlights" + k.ToString();
                triggerNodeCH.triggerSets.Add(1);
                TriggerConditionTriggersCompleted tctch = new TriggerConditionTriggersCompleted();
                tctch.triggerStrings.Add(stringOfPower);
                triggerNodeCH.conditions.Add(tctch);
                TriggerConditionTimer tcttch = new TriggerConditionTimer();
                tcttch.timeRemaining = 1;
                tcttch.tiedToSystem = true;
                triggerNodeCH.conditions.Add(tcttch);
                TriggerResultHighlightUnits trhuch = new TriggerResultHighlightUnits();
                trhuch.updateSelectedIDs = true;
                trhuch.triggerUpdateSelectedIDs.entireMap = false;
                trhuch.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                trhuch.triggerUpdateSelectedIDs.radius = 10000.0f;
                trhuch.triggerUpdateSelectedIDs.matchPlayer = true;
                trhuch.triggerUpdateSelectedIDs.matchType = true;
                trhuch.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                trhuch.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
                trhuch.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trhuch.triggerUpdateSelectedIDs.excludeNonBuildings = true;
                trhuch.maxHighlightAlpha = 0.75f;
                trhuch.flashPeriod = 0.0f;
                trhuch.flashMin = 0.0f;
                trhuch.highlightColor = new Vector3(0.5f, 0.75f, 0.75f);
                trhuch.highlightGlass = true;
                trhuch.limitedTime = true;
                trhuch.timeLimit = 60;
                triggerNodeCH.results.Add(trhuch);
                TriggerResultSatisfyTrigger trstch = new TriggerResultSatisfyTrigger();
                // k-1 names the previous highlight trigger: highlightBoss0 for phase 1, built
                // before the loop, then highlightBoss1 and highlightBoss2 from the earlier
                // iterations.
                trstch.triggerStrings.Add("highlightBoss" + (k - 1).ToString());
                triggerNodeCH.results.Add(trstch);
                triggers.Add(triggerNodeCH);

                Trigger triggerNodeHB = new Trigger();
                // highlightBoss k fires 60 seconds into the phase, when destroyMoon's 60-second
                // armorBuff runs out. It removes armorBuff from every enemy1 unit within 200,000
                // and restores the teal module highlight without the central module or turrets.
                triggerNodeHB.idString = "highlightBoss" + k.ToString();
                triggerNodeHB.triggerSets.Add(1);
                TriggerConditionTriggersCompleted tcthb = new TriggerConditionTriggersCompleted();
                tcthb.triggerStrings.Add(stringOfPower);
                triggerNodeHB.conditions.Add(tcthb);
                TriggerConditionTimer tctthb = new TriggerConditionTimer();
                tctthb.timeRemaining = 60;
                tctthb.tiedToSystem = true;
                triggerNodeHB.conditions.Add(tctthb);
                TriggerResultBuffUnits trbhb = new TriggerResultBuffUnits();
                trbhb.updateSelectedIDs = true;
                trbhb.triggerUpdateSelectedIDs.entireMap = false;
                trbhb.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                trbhb.triggerUpdateSelectedIDs.radius = 200000.0f;
                trbhb.triggerUpdateSelectedIDs.matchType = false;
                trbhb.triggerUpdateSelectedIDs.matchPlayer = true;
                trbhb.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trbhb.buffType = "armorBuff";
                trbhb.buffStrength = 0;
                trbhb.removeBuff = true;
                triggerNodeHB.results.Add(trbhb);
                TriggerResultHighlightUnits trhuhb = new TriggerResultHighlightUnits();
                trhuhb.updateSelectedIDs = true;
                trhuhb.triggerUpdateSelectedIDs.entireMap = false;
                trhuhb.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                trhuhb.triggerUpdateSelectedIDs.radius = 10000.0f;
                trhuhb.triggerUpdateSelectedIDs.matchPlayer = true;
                trhuhb.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trhuhb.triggerUpdateSelectedIDs.matchType = true;
                trhuhb.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                trhuhb.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
                trhuhb.triggerUpdateSelectedIDs.excludeCentralModule = true;
                trhuhb.triggerUpdateSelectedIDs.excludeNonBuildings = true;
                trhuhb.triggerUpdateSelectedIDs.excludeType = true;
                trhuhb.triggerUpdateSelectedIDs.excludedTypes.Add("gatlingTurret");
                trhuhb.triggerUpdateSelectedIDs.excludedTypes.Add("plasmaTurret");
                trhuhb.triggerUpdateSelectedIDs.excludedTypes.Add("waveTurret");
                trhuhb.maxHighlightAlpha = 0.75f;
                trhuhb.flashPeriod = 0.0f;
                trhuhb.flashMin = 0.0f;
                trhuhb.highlightColor = new Vector3(0.5f, 0.75f, 0.75f);
                trhuhb.highlightGlass = true;
                triggerNodeHB.results.Add(trhuhb);
                // The red building highlight comes back with flashPeriod 0.5, twice as fast as the
                // 1.0 of highlightBoss0, and the same 0.5 minimum.
                trhuhb = new TriggerResultHighlightUnits();
                trhuhb.updateSelectedIDs = true;
                trhuhb.triggerUpdateSelectedIDs.entireMap = false;
                trhuhb.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                trhuhb.triggerUpdateSelectedIDs.radius = 10000.0f;
                trhuhb.triggerUpdateSelectedIDs.matchPlayer = true;
                trhuhb.triggerUpdateSelectedIDs.matchType = false;
                trhuhb.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trhuhb.triggerUpdateSelectedIDs.excludeNonBuildings = true;
                trhuhb.maxHighlightAlpha = 0.75f;
                trhuhb.flashPeriod = 0.5f;
                trhuhb.flashMin = 0.5f;
                trhuhb.highlightColor = new Vector3(1.0f, 0.5f, 0.5f);
                trhuhb.highlightGlass = true;
                triggerNodeHB.results.Add(trhuhb);
                triggers.Add(triggerNodeHB);
            }

            //Remaining modules are destroyed when the boss is nearly dead
            Trigger triggerNodeBDM = new Trigger();
            // bossDestroyModules is in sets 1 to 3 and fires on a health check of 0.01 for the
            // enemy1 CommandCenter within 100,000. It destroys every other enemy1 unit within
            // 500,000, of any type except CommandCenter.
            triggerNodeBDM.idString = "bossDestroyModules";
            triggerNodeBDM.triggerSets.Add(1);
            triggerNodeBDM.triggerSets.Add(2);
            triggerNodeBDM.triggerSets.Add(3);
            TriggerConditionUnitHealthCheck tcuhcdm = new TriggerConditionUnitHealthCheck();
            tcuhcdm.updateSelectedIDs = true;
            tcuhcdm.triggerUpdateSelectedIDs.entireMap = false;
            tcuhcdm.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            tcuhcdm.triggerUpdateSelectedIDs.radius = 100000.0f;
            tcuhcdm.triggerUpdateSelectedIDs.matchType = true;
            tcuhcdm.triggerUpdateSelectedIDs.matchPlayer = true;
            tcuhcdm.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tcuhcdm.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tcuhcdm.healthPercent = 0.01f;
            triggerNodeBDM.conditions.Add(tcuhcdm);
            TriggerResultDestroyUnits trdmdm = new TriggerResultDestroyUnits();
            trdmdm.updateSelectedIDs = true;
            trdmdm.triggerUpdateSelectedIDs.entireMap = false;
            trdmdm.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            trdmdm.triggerUpdateSelectedIDs.radius = 500000.0f;
            trdmdm.triggerUpdateSelectedIDs.matchPlayer = true;
            trdmdm.triggerUpdateSelectedIDs.matchType = false;
            trdmdm.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trdmdm.triggerUpdateSelectedIDs.excludeType = true;
            trdmdm.triggerUpdateSelectedIDs.excludedTypes.Add("CommandCenter");
            triggerNodeBDM.results.Add(trdmdm);
            triggers.Add(triggerNodeBDM);

            //Victory once the enemy command center is destroyed
            Trigger triggerNodeVPC;
            TriggerConditionUnitsDestroyed tcud;
            triggerNodeVPC = new Trigger();
            // victoryPreConditions completes once the enemy1 CommandCenter within 10,000 of the
            // origin is destroyed.
            triggerNodeVPC.idString = "victoryPreConditions";
            triggerNodeVPC.triggerSets.Add(1);
            tcud = new TriggerConditionUnitsDestroyed();
            tcud.updateSelectedIDs = true;
            tcud.triggerUpdateSelectedIDs.entireMap = false;
            tcud.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            tcud.triggerUpdateSelectedIDs.radius = 10000.0f;
            tcud.triggerUpdateSelectedIDs.matchType = true;
            tcud.triggerUpdateSelectedIDs.matchPlayer = true;
            tcud.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tcud.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerNodeVPC.conditions.Add(tcud);
            triggers.Add(triggerNodeVPC);

            Trigger triggerNodeVC = new Trigger();
            // victoryConditions needs victoryPreConditions to complete plus a 1-second timer that
            // is not tied to the system and waits for the other conditions.
            // AddVictoryTriggerResults attaches the results before the trigger is added, and the
            // battle's first outcome names this id.
            triggerNodeVC.idString = "victoryConditions";
            triggerNodeVC.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tctvc = new TriggerConditionTriggersCompleted();
            tctvc.triggerStrings.Add("victoryPreConditions");
            triggerNodeVC.conditions.Add(tctvc);
            TriggerConditionTimer trigCondTimer2 = new TriggerConditionTimer();
            trigCondTimer2.timeRemaining = 1;
            trigCondTimer2.tiedToSystem = false;
            trigCondTimer2.waitForOtherConditions = true;
            triggerNodeVC.conditions.Add(trigCondTimer2);
            AddVictoryTriggerResults(inGame, triggerNodeVC);
            triggers.Add(triggerNodeVC);
        }
    }
}
