/*
 * Builds a campaign node for a multi-phase boss battle against an enemy1 command center base and
 * an enemy2 support fleet that enters through a portal. It fills the node's level settings,
 * enemyPlayers, dialogueScreens and triggers. The dialogue screens lead to a battle option whose
 * triggerSet of 1 matches the set most triggers here list, and whose outcomes depend on the
 * trigger ids they name. Triggers chain to each other by idString through completed-trigger
 * conditions: health thresholds on the enemy1 CommandCenter open each phase, and later triggers
 * wait on those. Difficulty and zone type from inGame.campaignData choose the turret, shield,
 * armor, money and production variants.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        //Missions
        public void NodeShipyardBoss1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "ShipyardBoss1";
            // Width and length are equal, so the play area is square at 7000 × 25 × 24 = 4,200,000
            // per side. Most distances in this method are written as products with 25 in the same
            // way; for example, 200 × 25 × 40 = 200,000.
            levelSystemWidth = 7000 * 25 * 24;
            levelSystemLength = 7000 * 25 * 24;
            levelType = 1;
            // Both salvage multipliers are zero here and again on the battle option. The reward
            // figures that remain are the fixed 750 credits and 1500 ore set on that option.
            salvagesCreditsMultiplier = 0;
            salvagesOreMultiplier = 0;
            matchPlayerFleetMultiplier = 0.5f;

            // Supply limits and the command ship and flagship flags apply only when the zone type
            // is neither tutorial nor bossRush. In those two zone types these fields keep whatever
            // values they already held.
            if (inGame.campaignData.zoneType != "tutorial" && inGame.campaignData.zoneType
                != "bossRush")
            {
                hasLimitedSupplyAmount = true;
                // The cap of 650 takes part only because hasLimitedSupplyAmount is set on the line
                // above inside the same branch.
                limitedSupplyAmount = 650;

                allowCommandShip = true;
                allowFlagship = true;
            }

            // Retrying is allowed. The failure outcome further down also leads its 'Try again'
            // screen back to the first dialogue screen.
            retriable = true;

            // Emptying enemyPlayers first leaves exactly the two fleets built below, enemy1 and
            // enemy2, even if this object was set up before. The battle option later lists both
            // owner strings in enemiesList.
            enemyPlayers.Clear();
            //Enemy Player 1
            CampaignFleetData thisNormalFleetData = new CampaignFleetData();
            // enemy1 is the boss base. Its owner string is what most trigger selections below
            // filter on through owners.Add("enemy1"), so renaming it means changing every one of
            // those selections as well.
            thisNormalFleetData.owner = "enemy1";
            thisNormalFleetData.faction = "empire";
            thisNormalFleetData.color = Color.Red;
            thisNormalFleetData.team = 2;
            // The base has no fleet portal and normal behaviors are off. New enemy1 ships come
            // from the spawn and build-unit results in the phase loops instead.
            thisNormalFleetData.hasFleetPortal = false;
            thisNormalFleetData.useNormalBehaviors = false;
            // enemy1 uses a minimumConfrontation of 20, double the 10 given to enemy2. It also
            // starts at tech level 4 and has scouts disabled.
            thisNormalFleetData.minimumConfrontation = 20;
            thisNormalFleetData.campaignRushOverride = true;
            thisNormalFleetData.scoutsEnabled = false;
            thisNormalFleetData.startingTechLevel = 4;

            // The base makeup is a single CommandCenter, with number 1 and percent 0: a fixed
            // count of one, placed at a special start position.
            CampaignFleetMakeup thisMakeup = new CampaignFleetMakeup();
            thisMakeup = new CampaignFleetMakeup();
            thisMakeup.type = "CommandCenter";
            thisMakeup.percent = 0;
            thisMakeup.number = 1;
            thisMakeup.hasSpecialStartPos = true;
            // The CommandCenter sits at the world origin. The health checks, buffs, highlights,
            // module builds and victory check below all search around (0, 0, 0) with fixed radii.
            // Moving this start position means moving every one of those search centers too.
            thisMakeup.specialStartPos = new Vector3(0, 0, 0);

            // Each building below is a fresh SubSystemBuilding with its own type and offset,
            // attached to the CommandCenter makeup. The reused variable only holds the one
            // currently being filled in.
            SubSystemBuilding thisBuilding;
            thisBuilding = new SubSystemBuilding();
            thisBuilding.type = "reactor";
            thisBuilding.offset = new Vector3(-150000, 0, -150000);
            thisMakeup.subSystemBuildings.Add(thisBuilding);
            thisMakeup.subSystemBuildings.Add(thisBuilding);

            thisBuilding = new SubSystemBuilding();
            thisBuilding.type = "reactor";
            thisBuilding.offset = new Vector3(150000, 0, -150000);
            thisMakeup.subSystemBuildings.Add(thisBuilding);
            thisMakeup.subSystemBuildings.Add(thisBuilding);

            thisBuilding = new SubSystemBuilding();
            thisBuilding.type = "reactor";
            thisBuilding.offset = new Vector3(-30000, 0, -50000);
            thisMakeup.subSystemBuildings.Add(thisBuilding);

            thisBuilding = new SubSystemBuilding();
            thisBuilding.type = "reactor";
            thisBuilding.offset = new Vector3(30000, 0, -50000);
            thisMakeup.subSystemBuildings.Add(thisBuilding);

            // Later triggers find the three shipyards by these type names. ignoreUnits1 applies
            // IgnoreUnitAI to all three, and each phase's build-unit result orders ships from the
            // fighter, frigate or cruiser yard.
            thisBuilding = new SubSystemBuilding();
            thisBuilding.type = "fighterShipyard";
            thisBuilding.offset = new Vector3(-50000, 0, 0);
            thisMakeup.subSystemBuildings.Add(thisBuilding);

            thisBuilding = new SubSystemBuilding();
            thisBuilding.type = "frigateShipyard";
            thisBuilding.offset = new Vector3(50000, 0, 0);
            thisMakeup.subSystemBuildings.Add(thisBuilding);

            thisBuilding = new SubSystemBuilding();
            thisBuilding.type = "cruiserShipyard";
            thisBuilding.offset = new Vector3(50000, 0, 0);
            thisMakeup.subSystemBuildings.Add(thisBuilding);

            thisBuilding = new SubSystemBuilding();
            thisBuilding.type = "reactor";
            thisBuilding.offset = new Vector3(-50000, 0, 50000);
            thisMakeup.subSystemBuildings.Add(thisBuilding);

            thisBuilding = new SubSystemBuilding();
            thisBuilding.type = "reactor";
            thisBuilding.offset = new Vector3(50000, 0, 50000);
            thisMakeup.subSystemBuildings.Add(thisBuilding);

            thisBuilding = new SubSystemBuilding();
            thisBuilding.type = "reactor";
            thisBuilding.offset = new Vector3(-30000, 0, 50000);
            thisMakeup.subSystemBuildings.Add(thisBuilding);

            thisBuilding = new SubSystemBuilding();
            thisBuilding.type = "reactor";
            thisBuilding.offset = new Vector3(30000, 0, 50000);
            thisMakeup.subSystemBuildings.Add(thisBuilding);

            thisBuilding = new SubSystemBuilding();
            thisBuilding.type = "reactor";
            thisBuilding.offset = new Vector3(-30000, 0, 50000);
            thisMakeup.subSystemBuildings.Add(thisBuilding);

            thisBuilding = new SubSystemBuilding();
            thisBuilding.type = "reactor";
            thisBuilding.offset = new Vector3(30000, 0, 50000);
            thisMakeup.subSystemBuildings.Add(thisBuilding);

            // The gatling turret is present on every difficulty at (-78,000, 0, -17,000). The
            // mirrored slot at +78,000 holds the plasma turret, which depends on difficulty.
            thisBuilding = new SubSystemBuilding();
            thisBuilding.type = "gatlingTurret";
            thisBuilding.offset = new Vector3(-78000, 0, -17000);
            thisMakeup.subSystemBuildings.Add(thisBuilding);

            // Any difficulty string other than "easy" gets the plasma turret, including values
            // that are not easy, normal or hard.
            if (inGame.campaignData.difficulty != "easy")
            {
                thisBuilding = new SubSystemBuilding();
                thisBuilding.type = "plasmaTurret";
                thisBuilding.offset = new Vector3(78000, 0, -17000);
                thisMakeup.subSystemBuildings.Add(thisBuilding);
            }

            // The makeup is attached only after all its subsystem buildings are in the list. The
            // fleet then becomes the first entry of enemyPlayers.
            thisNormalFleetData.fleetMakeup.Add(thisMakeup);

            enemyPlayers.Add(thisNormalFleetData);

            //Enemy Player 2
            thisNormalFleetData = new CampaignFleetData();
            // enemy2 shares team 2 and red color with the base. Unlike the base, it has a fleet
            // portal and production disabled.
            thisNormalFleetData.owner = "enemy2";
            thisNormalFleetData.faction = "empire";
            thisNormalFleetData.campaignRushOverride = true;
            thisNormalFleetData.color = Color.Red;
            thisNormalFleetData.team = 2;
            thisNormalFleetData.hasFleetPortal = true;
            thisNormalFleetData.scoutsEnabled = false;
            thisNormalFleetData.useNormalBehaviors = false;
            // Production is off for enemy2. By contrast, the base's build orders are rewritten by
            // the buildNewMCS triggers in the second phase loop.
            thisNormalFleetData.productionEnabled = false;
            thisNormalFleetData.minimumConfrontation = 10;
            thisNormalFleetData.hasCustomPortalPosition = true;
            // -75 × 25000 puts the portal at (0, 0, -1,875,000), on the negative Z axis, 1,875,000
            // from the CommandCenter at the origin.
            thisNormalFleetData.customPortalPosition = new Vector3(0, 0, -75 * 25000);

            // One spawn time is shared by all five enemy2 makeup entries, so every group gets
            // timeToSpawn 11. Changing this value shifts the whole wave at once.
            float thisFleetSpawnTime = 11;

            thisMakeup = new CampaignFleetMakeup();
            thisMakeup.type = "fighterGroup";
            // The five shares sum to 0.30 + 0.35 + 0.1 + 0.075 + 0.05 = 0.875. Every entry starts
            // in the portal.
            thisMakeup.percent = .30f;
            thisMakeup.startInPortal = true;
            thisMakeup.timeToSpawn = thisFleetSpawnTime;
            thisNormalFleetData.fleetMakeup.Add(thisMakeup);

            thisMakeup = new CampaignFleetMakeup();
            thisMakeup.type = "heavyFighterGroup";
            thisMakeup.percent = .35f;
            thisMakeup.startInPortal = true;
            thisMakeup.timeToSpawn = thisFleetSpawnTime;
            thisNormalFleetData.fleetMakeup.Add(thisMakeup);

            thisMakeup = new CampaignFleetMakeup();
            thisMakeup.type = "frigate1Group";
            thisMakeup.percent = .1f;
            thisMakeup.startInPortal = true;
            thisMakeup.timeToSpawn = thisFleetSpawnTime;
            thisNormalFleetData.fleetMakeup.Add(thisMakeup);

            thisMakeup = new CampaignFleetMakeup();
            thisMakeup.type = "frigate4Group";
            thisMakeup.percent = .075f;
            thisMakeup.startInPortal = true;
            thisMakeup.timeToSpawn = thisFleetSpawnTime;
            thisNormalFleetData.fleetMakeup.Add(thisMakeup);

            thisMakeup = new CampaignFleetMakeup();
            thisMakeup.type = "frigate5Group";
            thisMakeup.percent = .05f;
            thisMakeup.startInPortal = true;
            thisMakeup.timeToSpawn = thisFleetSpawnTime;
            thisNormalFleetData.fleetMakeup.Add(thisMakeup);

            enemyPlayers.Add(thisNormalFleetData);

            // GEN_DIALOGUE - Event 1
            //Only show at the beginning of the zone
            CampaignDialogueData thisEvent = new CampaignDialogueData();
            // First screen appended, at index 0 of dialogueScreens. The failure path's 'Try again'
            // option returns here through CampaignPossibleNextScreen(0, 1).
            thisEvent.eventDescription = "You have reached the end of this Corporate Zone. A corporate base is stationed in this sector in this sector along with a support fleet. In order to continue on to the next Sector you must defeat the main Command Center.";

            CampaignDialogueOption thisOption = new CampaignDialogueOption();
            thisOption.optionText = "1. Continue";
            thisOption.resultType = "changeScreen";
            // The first argument matches the position of the next screen appended, so this
            // Continue leads to the taunt screen at index 1.
            thisOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            thisEvent.dialogueOptions.Add(thisOption);
            dialogueScreens.Add(thisEvent);

            // GEN_DIALOGUE - Event 2
            thisEvent = new CampaignDialogueData();
            thisEvent.eventDescription = "It seems you've found our hidden ship factories. Surely you don't think that you can out-produce the galaxy's largest supplier of military spacecraft?";
            thisEvent.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]";

            thisOption = new CampaignDialogueOption();
            thisOption.optionText = "1. Continue";
            thisOption.resultType = "changeScreen";
            // Leads on to the briefing screen, which is appended third at index 2 once its battle
            // outcomes and options are complete.
            thisOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
            thisEvent.dialogueOptions.Add(thisOption);
            dialogueScreens.Add(thisEvent);

            // GEN_DIALOGUE - Event 3
            thisEvent = new CampaignDialogueData();
            thisEvent.eventDescription = "This is it. You'll be facing an enemy boss in this sector, so be prepared for a tough fight. Our intelligence reports show that the Shipyard Corp's home base is located in the upper atmosphere of a large planet in this sector. Deep below the cloud layers, the corporation has set up dozens of missile launchers whose attacks should be avoided at all costs. Several large platforms around the map also contain hidden shipyards which can rapidly produce new ships.";
            thisEvent.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]";

            thisOption = new CampaignDialogueOption();
            thisOption.optionText = "1. Battle";
            // Choosing this option starts the battle. Its triggerSet of 1 is copied into both
            // battle outcomes, and set 1 is the set that every trigger in this method lists.
            thisOption.resultType = "battle";
            thisOption.triggerSet = 1;
            // Both owner strings match the two CampaignFleetData entries built above, so both the
            // base and the support fleet take part in the battle.
            thisOption.enemiesList.Add("enemy1");
            thisOption.enemiesList.Add("enemy2");
            thisOption.conditionsVictory = 0;
            thisOption.salvagesCreditsMultiplier = 0;
            thisOption.salvagesOreMultiplier = 0;
            // Fixed salvage of 750 credits and 1500 ore. The two salvage multipliers are zero on
            // the option as well as on the node.
            thisOption.salvagesCreditsAmount = 750;
            thisOption.salvagesOreAmount = 1500;

            Trigger thisTrigger = new Trigger();
            // conditionTime1 belongs to set 1 and carries a single timer condition of 30 tied to
            // system 1. No results are attached to it.
            thisTrigger.idString = "conditionTime1";
            thisTrigger.triggerSets.Add(1);

            TriggerConditionTimer thisTriggerConditionTimer = new TriggerConditionTimer();
            thisTriggerConditionTimer.timeRemaining = 30;
            thisTriggerConditionTimer.tiedToSystem = true;
            thisTriggerConditionTimer.systemID = 1;
            thisTrigger.conditions.Add(thisTriggerConditionTimer);

            triggers.Add(thisTrigger);

            // Outcome for a won battle. Its outcomeConditionTriggers names victoryConditions, the
            // last trigger built in this method.
            CampaignBattleOutcome thisBattleOutcome = new CampaignBattleOutcome();
            thisBattleOutcome.triggerSet = thisOption.triggerSet;
            thisBattleOutcome.reconDescription = "Empty sector";
            thisBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData thisResultsMessage = new CampaignDialogueData();
            // The shared results text comes from InitDialogue, using this node's seed and a
            // variation size of 5. It is the first entry in this outcome's resultDialogueData,
            // ahead of the boss's own lines.
            thisResultsMessage.InitDialogue(inGame, inSeed, "battleResultsMessage1",
                5/*variationSize*/
                );
            thisBattleOutcome.resultDialogueData.Add(thisResultsMessage);

            // GEN_DIALOGUE - Event sk1br
            thisResultsMessage = new CampaignDialogueData();
            thisResultsMessage.eventDescription = "No! Your insignificant faction won't stop us for long! We have plenty of shipyards in other systems, we'll just move our headquarters to one of them. Uh, just don't attack the new one before we set everything up.";
            thisResultsMessage.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]";

            CampaignDialogueOption thisSystemOption = new CampaignDialogueOption();
            thisSystemOption.optionText = "1. Continue";
            thisSystemOption.resultType = "changeScreen";
            thisSystemOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1));

            CampaignFactionAffect factionEffectPlayer = new CampaignFactionAffect();
            // This option's factionAffects lowers the relationship with the faction named
            // "shipyard corp" by 5.
            factionEffectPlayer.factionName = "shipyard corp";
            factionEffectPlayer.relationshipChange = -5;
            thisSystemOption.factionAffects.Add(factionEffectPlayer);

            // Achievements go on the winning outcome only when the zone type is not bossRush. The
            // boss badge and the zone-complete badge are added together, never one without the
            // other.
            if (inGame.campaignData.zoneType != "bossRush")
            {
                //Done with 1st badge
                AchievementData achievementData = new AchievementData();
                achievementData.type = "Achievement_Shipyard_Boss";
                thisBattleOutcome.achievementDataList.Add(achievementData);

                //Done with 2nd badge
                achievementData = new AchievementData();
                achievementData.type = "Achievement_Campaign_Zone_Complete";
                thisBattleOutcome.achievementDataList.Add(achievementData);
            }

            thisResultsMessage.dialogueOptions.Add(thisSystemOption);
            thisBattleOutcome.resultDialogueData.Add(thisResultsMessage);

            // GEN_DIALOGUE - Event sk1zb
            thisResultsMessage = new CampaignDialogueData();
            // The option on this screen is the only one in this method with nextZone set, and it
            // uses the continue result type.
            thisResultsMessage.eventDescription = "You have destroyed the corporate boss and can move on to the next stage of the campaign.";
            thisSystemOption = new CampaignDialogueOption();
            thisSystemOption.optionText = "1. Continue to Next Zone";
            thisSystemOption.resultType = "continue";
            thisSystemOption.nextZone = true;
            thisResultsMessage.dialogueOptions.Add(thisSystemOption);
            thisBattleOutcome.resultDialogueData.Add(thisResultsMessage);
            thisBattleOutcome.resultDialogueData.Add(thisResultsMessage);

            // GEN_DIALOGUE - Event sk1empty
            thisResultsMessage = new CampaignDialogueData();
            // The closing 'Empty sector' screen offers a plain continue. Its text matches the
            // reconDescription given to both outcomes.
            thisResultsMessage.eventDescription = "Empty sector";
            thisSystemOption = new CampaignDialogueOption();
            thisSystemOption.optionText = "1. Continue";
            thisSystemOption.resultType = "continue";
            thisResultsMessage.dialogueOptions.Add(thisSystemOption);
            thisBattleOutcome.resultDialogueData.Add(thisResultsMessage);
            // At this point thisEvent still holds the briefing screen. The winning outcome is
            // attached before the failure outcome, so it comes first in battleOutcomes.
            thisEvent.battleOutcomes.Add(thisBattleOutcome);

            // Failure outcome. It shares triggerSet 1 but lists no outcomeConditionTriggers,
            // unlike the winning outcome, which names victoryConditions.
            CampaignBattleOutcome thisBattleOutcome2 = new CampaignBattleOutcome();
            thisBattleOutcome2.triggerSet = thisOption.triggerSet;
            thisBattleOutcome2.reconDescription = "Empty sector";

            thisResultsMessage = new CampaignDialogueData();
            thisResultsMessage.InitDialogue(inGame, inSeed, "battleResultsMessage1",
                5/*variationSize*/
                );
            // The failure sequence starts with the same InitDialogue results text as the win,
            // seeded identically. The failure line and the retry screen follow.
            thisBattleOutcome2.resultDialogueData.Add(thisResultsMessage);
            thisResultsMessage = new CampaignDialogueData();
            thisResultsMessage.eventDescription = "You have failed to destroy the corporate boss.";
            CampaignDialogueOption thisFailOption = new CampaignDialogueOption();
            thisFailOption.optionText = "1. Continue";
            thisFailOption.resultType = "continue";
            thisResultsMessage.dialogueOptions.Add(thisFailOption);
            thisBattleOutcome2.resultDialogueData.Add(thisResultsMessage);
            thisResultsMessage = new CampaignDialogueData();
            thisResultsMessage.eventDescription = "Try again.";
            thisFailOption = new CampaignDialogueOption();
            thisFailOption.optionText = "1. Continue";
            thisFailOption.resultType = "changeScreen";
            // Points back at screen index 0, the arrival text, so a retry walks the whole dialogue
            // chain again from the start.
            thisFailOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1));
            thisResultsMessage.dialogueOptions.Add(thisFailOption);
            thisBattleOutcome2.resultDialogueData.Add(thisResultsMessage);

            thisEvent.battleOutcomes.Add(thisBattleOutcome2);

            // The battle option is added to the briefing screen only after both outcomes are
            // attached. The screen itself then joins dialogueScreens as the third entry, at index
            // 2.
            thisEvent.dialogueOptions.Add(thisOption);

            thisOption = new CampaignDialogueOption();
            thisOption.optionText = "2. Leave them alone";
            thisOption.resultType = "changeScreen";
            thisOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            dialogueScreens.Add(thisEvent);

            // Leave them be
            thisEvent = new CampaignDialogueData();
            // Fourth screen appended, at index 3. It holds a single plain continue option.
            thisEvent.eventDescription = "Your fleet avoids this sector.";

            thisOption = new CampaignDialogueOption();
            thisOption.optionText = "1. Continue";
            thisOption.resultType = "continue";
            thisEvent.dialogueOptions.Add(thisOption);
            dialogueScreens.Add(thisEvent);

            // On easy the CommandCenter's shields are held at a factor of 0.05, while normal and
            // hard use 0.1 in the next block. A difficulty string outside these three values gets
            // neither shield trigger.
            if (inGame.campaignData.difficulty == "easy")
            {
                Trigger triggerCommandCenterShields = new Trigger();
                triggerCommandCenterShields.idString = "flagshipLimitShieldPercent";
                // isContinuing is set only on the two shield triggers in this method. Like several
                // boss triggers, this one is tagged for sets 1, 2 and 3.
                triggerCommandCenterShields.isContinuing = true;
                triggerCommandCenterShields.triggerSets.Add(1);
                triggerCommandCenterShields.triggerSets.Add(2);
                triggerCommandCenterShields.triggerSets.Add(3);

                TriggerConditionTimer thisTriggerConditionTimerShields = new TriggerConditionTimer();
                // The shield result waits on a 5 timer tied to the system. No system ID is given,
                // unlike the conditionTime1 timer, which names system 1.
                thisTriggerConditionTimerShields.timeRemaining = 5;
                thisTriggerConditionTimerShields.tiedToSystem = true;

                triggerCommandCenterShields.conditions.Add(thisTriggerConditionTimerShields);

                TriggerResultSetShields thisTriggerResultSetShields = new TriggerResultSetShields();
                thisTriggerResultSetShields.updateSelectedIDs = true;
                // The selection spans the whole map but keeps only units that are both of type
                // CommandCenter and owned by enemy1, because matchType and matchPlayer are both
                // on.
                thisTriggerResultSetShields.triggerUpdateSelectedIDs.entireMap = true;

                thisTriggerResultSetShields.triggerUpdateSelectedIDs.matchType = true;
                thisTriggerResultSetShields.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerResultSetShields.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                thisTriggerResultSetShields.triggerUpdateSelectedIDs.owners.Add("enemy1");
                // shieldsFactor 0.05 is used together with limitToShieldsFactor. The normal and
                // hard block repeats this trigger field for field with 0.1, so any other change
                // here should be mirrored there.
                thisTriggerResultSetShields.shieldsFactor = 0.05f;
                thisTriggerResultSetShields.limitToShieldsFactor = true;
                
                triggerCommandCenterShields.results.Add(thisTriggerResultSetShields);

                triggers.Add(triggerCommandCenterShields);
            }

            // Same id and shape as the easy block, with a shieldsFactor of 0.1. The two conditions
            // exclude each other, so at most one flagshipLimitShieldPercent trigger is added for
            // any difficulty.
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                Trigger triggerCommandCenterShields = new Trigger();
                triggerCommandCenterShields.idString = "flagshipLimitShieldPercent";
                triggerCommandCenterShields.isContinuing = true;
                triggerCommandCenterShields.triggerSets.Add(1);
                triggerCommandCenterShields.triggerSets.Add(2);
                triggerCommandCenterShields.triggerSets.Add(3);

                TriggerConditionTimer thisTriggerConditionTimerShields = new TriggerConditionTimer();
                thisTriggerConditionTimerShields.timeRemaining = 5;
                thisTriggerConditionTimerShields.tiedToSystem = true;

                triggerCommandCenterShields.conditions.Add(thisTriggerConditionTimerShields);

                TriggerResultSetShields thisTriggerResultSetShields = new TriggerResultSetShields();
                thisTriggerResultSetShields.updateSelectedIDs = true;
                thisTriggerResultSetShields.triggerUpdateSelectedIDs.entireMap = true;

                thisTriggerResultSetShields.triggerUpdateSelectedIDs.matchType = true;
                thisTriggerResultSetShields.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerResultSetShields.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                thisTriggerResultSetShields.triggerUpdateSelectedIDs.owners.Add("enemy1");
                thisTriggerResultSetShields.shieldsFactor = 0.1f;
                thisTriggerResultSetShields.limitToShieldsFactor = true;

                triggerCommandCenterShields.results.Add(thisTriggerResultSetShields);

                triggers.Add(triggerCommandCenterShields);
            }

            // Despite the variable name, the trigger id is introMessage. It has no conditions and
            // gathers collision, armor, boss HP and AI results for enemy1 around the origin.
            Trigger thisTriggerCommandCenterArmor = new Trigger();
            thisTriggerCommandCenterArmor.idString = "introMessage";
            thisTriggerCommandCenterArmor.triggerSets.Add(1);
            thisTriggerCommandCenterArmor.triggerSets.Add(2);
            thisTriggerCommandCenterArmor.triggerSets.Add(3);

            // Applies ignoresCollisions at strength 1, with no time limit, to every enemy1 unit
            // within 200,000 (200 × 25 × 40) of the origin. matchType is off, so unit type does
            // not narrow the selection.
            TriggerResultBuffUnits thisTriggerResultBuffUnits = new TriggerResultBuffUnits();
            thisTriggerResultBuffUnits.updateSelectedIDs = true;
            thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.entireMap = false;
            thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.radius = 200 * 25 * 40;
            thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchType = false;
            thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");

            thisTriggerResultBuffUnits.buffType = "ignoresCollisions";
            thisTriggerResultBuffUnits.buffStrength = 1;
            thisTriggerResultBuffUnits.buffInfiniteTime = true;

            thisTriggerCommandCenterArmor.results.Add(thisTriggerResultBuffUnits);

            // The armor buff strength depends on difficulty: 0.1 for normal, 0.05 for hard, and
            // 0.2 for easy or anything else. Exactly one branch runs, so introMessage always gets
            // exactly one armorBuff result.
            if (inGame.campaignData.difficulty == "normal")
            {
                thisTriggerResultBuffUnits = new TriggerResultBuffUnits();
                thisTriggerResultBuffUnits.updateSelectedIDs = true;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.entireMap = false;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.radius = 200 * 25 * 40;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchType = false;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");

                thisTriggerResultBuffUnits.buffType = "armorBuff";
                thisTriggerResultBuffUnits.buffStrength = 0.1f;
                thisTriggerResultBuffUnits.buffInfiniteTime = true;

                // displaysCircle is turned off on the armor buff in all three branches. The
                // collision buff above leaves it unset.
                thisTriggerResultBuffUnits.displaysCircle = false;

                thisTriggerCommandCenterArmor.results.Add(thisTriggerResultBuffUnits);
            }
            else if (inGame.campaignData.difficulty == "hard")
            {
                thisTriggerResultBuffUnits = new TriggerResultBuffUnits();
                thisTriggerResultBuffUnits.updateSelectedIDs = true;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.entireMap = false;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.radius = 200 * 25 * 40;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchType = false;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");

                thisTriggerResultBuffUnits.buffType = "armorBuff";
                thisTriggerResultBuffUnits.buffStrength = 0.05f;
                thisTriggerResultBuffUnits.buffInfiniteTime = true;

                thisTriggerResultBuffUnits.displaysCircle = false;

                thisTriggerCommandCenterArmor.results.Add(thisTriggerResultBuffUnits);
            }
            else
            {
                // Fallback branch. Easy lands here, and so does any difficulty string that is
                // neither normal nor hard.
                thisTriggerResultBuffUnits = new TriggerResultBuffUnits();
                thisTriggerResultBuffUnits.updateSelectedIDs = true;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.entireMap = false;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.radius = 200 * 25 * 40;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchType = false;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerResultBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");

                thisTriggerResultBuffUnits.buffType = "armorBuff";
                thisTriggerResultBuffUnits.buffStrength = 0.2f;
                thisTriggerResultBuffUnits.buffInfiniteTime = true;

                thisTriggerResultBuffUnits.displaysCircle = false;

                thisTriggerCommandCenterArmor.results.Add(thisTriggerResultBuffUnits);
            }

            // Boss HP panel for the enemy1 CommandCenter. Init(inGame) runs before any field is
            // assigned, the same order this method keeps for every result type that has an Init.
            TriggerResultDisplayBossHP thisTriggerResultDisplayBossHP = new TriggerResultDisplayBossHP();
            thisTriggerResultDisplayBossHP.Init(inGame);
            thisTriggerResultDisplayBossHP.titleString = "Boss HP"; ;
            thisTriggerResultDisplayBossHP.messageString = " "; ;
            thisTriggerResultDisplayBossHP.buttonString = "Close";
            // The panel's scale 1.15 and font size 1.5 are larger than those of the message panels
            // below, which use scale 1 and font sizes of 0.9 or 1.
            thisTriggerResultDisplayBossHP.scale = 1.15f;
            thisTriggerResultDisplayBossHP.typeText = false;
            thisTriggerResultDisplayBossHP.typingSpeed = 90;
            thisTriggerResultDisplayBossHP.timeRemaining = 10;
            thisTriggerResultDisplayBossHP.fontSize = 1.5f;
            thisTriggerResultDisplayBossHP.fontType = 2;
            thisTriggerResultDisplayBossHP.infiniteTime = true;
            thisTriggerResultDisplayBossHP.heightScale = 1.0f;
            thisTriggerResultDisplayBossHP.updateSelectedIDs = false;
            thisTriggerResultDisplayBossHP.triggerUpdateSelectedIDs.entireMap = true;
            thisTriggerResultDisplayBossHP.triggerUpdateSelectedIDs.matchType = true;
            thisTriggerResultDisplayBossHP.triggerUpdateSelectedIDs.matchPlayer = true;
            thisTriggerResultDisplayBossHP.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            thisTriggerResultDisplayBossHP.triggerUpdateSelectedIDs.owners.Add("enemy1");
            thisTriggerCommandCenterArmor.results.Add(thisTriggerResultDisplayBossHP);

            // Uses the same 200,000 enemy1 selection as the buffs above. Later, each testCircle4_n
            // sets ignoreUnit false on enemy1's non-building units across the whole map.
            TriggerResultIgnoreUnitAI thisTriggerResultIgnoreUnitAI3 = new TriggerResultIgnoreUnitAI();
            thisTriggerResultIgnoreUnitAI3.Init(inGame);
            thisTriggerResultIgnoreUnitAI3.updateSelectedIDs = true;
            thisTriggerResultIgnoreUnitAI3.triggerUpdateSelectedIDs.entireMap = false;
            thisTriggerResultIgnoreUnitAI3.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            thisTriggerResultIgnoreUnitAI3.triggerUpdateSelectedIDs.radius = 200 * 25 * 40;
            thisTriggerResultIgnoreUnitAI3.triggerUpdateSelectedIDs.matchType = false;
            thisTriggerResultIgnoreUnitAI3.triggerUpdateSelectedIDs.matchPlayer = true;
            thisTriggerResultIgnoreUnitAI3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            thisTriggerCommandCenterArmor.results.Add(thisTriggerResultIgnoreUnitAI3);
            
            triggers.Add(thisTriggerCommandCenterArmor);

            // highlightBoss0 reworks the transferDamage buff and marks the boss visually. Its
            // results are listed in this order: remove, add, steady highlight, flashing highlight.
            Trigger thisTriggerAddRemoveBuffs = new Trigger();
            thisTriggerAddRemoveBuffs.idString = "highlightBoss0";
            thisTriggerAddRemoveBuffs.triggerSets.Add(1);
            thisTriggerAddRemoveBuffs.triggerSets.Add(2);
            thisTriggerAddRemoveBuffs.triggerSets.Add(3);

            // Strips every transferDamage buff from enemy1 units within 200,000 of the origin
            // through removeAllBuffsOfType. This result sits ahead of the one that adds the buff
            // type back.
            TriggerResultBuffUnits thisTriggerResultRemoveBuff = new TriggerResultBuffUnits();
            thisTriggerResultRemoveBuff.updateSelectedIDs = true;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.entireMap = false;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.radius = 200 * 25 * 40;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.matchType = false;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");

            thisTriggerResultRemoveBuff.buffType = "transferDamage";

            thisTriggerResultRemoveBuff.removeBuff = true;
            thisTriggerResultRemoveBuff.removeAllBuffsOfType = true;

            thisTriggerAddRemoveBuffs.results.Add(thisTriggerResultRemoveBuff);

            // Adds transferDamage back using two selections. The first is the CommandCenter plus
            // all connected modules, buildings only, within 10,000 (10 × 25 × 40). The second is
            // the CommandCenter alone in the same radius.
            thisTriggerResultRemoveBuff = new TriggerResultBuffUnits();
            thisTriggerResultRemoveBuff.updateSelectedIDs = true;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.entireMap = false;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.radius = 10 * 25 * 40;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.matchType = true;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
            thisTriggerResultRemoveBuff.updateSelectedIDs2 = true;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs2.entireMap = false;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs2.position = new Vector3(0, 0, 0);
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs2.radius = 10 * 25 * 40;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs2.matchType = true;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs2.matchPlayer = true;
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs2.unitTypes.Add("CommandCenter");
            thisTriggerResultRemoveBuff.triggerUpdateSelectedIDs2.owners.Add("enemy1");

            thisTriggerResultRemoveBuff.buffType = "transferDamage";
            thisTriggerResultRemoveBuff.buffStrength = 0;
            // The buff carries two values, buffStrength 0 and buffStrength2 1, and has no time
            // limit.
            thisTriggerResultRemoveBuff.buffStrength2 = 1;
            thisTriggerResultRemoveBuff.buffInfiniteTime = true;

            thisTriggerAddRemoveBuffs.results.Add(thisTriggerResultRemoveBuff);

            // Steady white highlight (flashPeriod 0) at alpha 0.75 on the CommandCenter's
            // connected modules. excludeCentralModule leaves the central module itself out.
            TriggerResultHighlightUnits thisTriggerHighlightResult1 = new TriggerResultHighlightUnits();
            thisTriggerHighlightResult1.updateSelectedIDs = true;
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.entireMap = false;
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.radius = 10 * 25 * 40;
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.matchType = true;
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.excludeCentralModule = true;
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            thisTriggerHighlightResult1.maxHighlightAlpha = .75f;
            thisTriggerHighlightResult1.flashPeriod = 0;
            thisTriggerHighlightResult1.flashMin = 0;
            thisTriggerHighlightResult1.highlightColor = new Vector3(1,1,1);
            thisTriggerHighlightResult1.highlightGlass = true;

            thisTriggerAddRemoveBuffs.results.Add(thisTriggerHighlightResult1);

            // Second highlight with matchType off, so every enemy1 building within 10,000 is
            // selected. It uses flashPeriod 0.5 and flashMin 0.5 under a 0.75 maximum, tinted (1,
            // 0.5, 0.5).
            thisTriggerHighlightResult1 = new TriggerResultHighlightUnits();
            thisTriggerHighlightResult1.updateSelectedIDs = true;
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.entireMap = false;
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.radius = 10 * 25 * 40;
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.matchType = false;
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            thisTriggerHighlightResult1.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            thisTriggerHighlightResult1.maxHighlightAlpha = .75f;
            thisTriggerHighlightResult1.flashPeriod = .5f;
            thisTriggerHighlightResult1.flashMin = .5f;
            thisTriggerHighlightResult1.highlightColor = new Vector3(1,.5f,.5f);
            thisTriggerHighlightResult1.highlightGlass = true;

            thisTriggerAddRemoveBuffs.results.Add(thisTriggerHighlightResult1);

            triggers.Add(thisTriggerAddRemoveBuffs);

            // bossIntroWeapons
            Trigger thisTriggerIntro1 = new Trigger();
            // bossIntroWeapons belongs to sets 1 to 3 and has a single condition, a 2 timer tied
            // to the system. Its results are the two message panels built next.
            thisTriggerIntro1.idString = "bossIntroWeapons";
            thisTriggerIntro1.triggerSets.Add(1);
            thisTriggerIntro1.triggerSets.Add(2);
            thisTriggerIntro1.triggerSets.Add(3);

            TriggerConditionTimer thisTriggerIntro1Condition = new TriggerConditionTimer();
            thisTriggerIntro1Condition.timeRemaining = 2;
            thisTriggerIntro1Condition.tiedToSystem = true;

            thisTriggerIntro1.conditions.Add(thisTriggerIntro1Condition);

            TriggerResultSpawnEffect thisTriggerLandSpawnEffect = new TriggerResultSpawnEffect();
            thisTriggerLandSpawnEffect.updateSelectedIDs = true;
            thisTriggerLandSpawnEffect.triggerUpdateSelectedIDs.entireMap = true;
            thisTriggerLandSpawnEffect.triggerUpdateSelectedIDs.matchType = true;
            thisTriggerLandSpawnEffect.triggerUpdateSelectedIDs.matchPlayer = true;
            thisTriggerLandSpawnEffect.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            thisTriggerLandSpawnEffect.triggerUpdateSelectedIDs.owners.Add("enemy1");
            thisTriggerLandSpawnEffect.displayAreaCircle = true;
            thisTriggerLandSpawnEffect.areaCircleRadius = 260 * 25 * 40;
            thisTriggerLandSpawnEffect.areaCircleTimer = 15;
            thisTriggerLandSpawnEffect.growthTime = 2;

            thisTriggerLandSpawnEffect.fadeOutTime = 7;

            thisTriggerLandSpawnEffect.markerColor = new Vector3(1, 0, 0);
            thisTriggerLandSpawnEffect.markerAlpha = 1;
            thisTriggerLandSpawnEffect.targetSelf = true;
            thisTriggerLandSpawnEffect.markerFollowsUnit = true;
            thisTriggerLandSpawnEffect.hasFollowTimeLimit = true;
            thisTriggerLandSpawnEffect.followTimeLimit = 6;

            // Portrait panel: the image string supplies the picture and messageString is empty.
            // The phase loops copy these panel settings exactly, so a layout change here should be
            // carried over there as well.
            TriggerResultDisplayMessagePanel thisTriggerResultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            thisTriggerResultDisplayMessagePanel.Init(inGame);
            thisTriggerResultDisplayMessagePanel.titleString = "Corporate Boss";
            thisTriggerResultDisplayMessagePanel.messageString = "";
            thisTriggerResultDisplayMessagePanel.imageString = "[image][18][7.0][Corp2][n][L][.025]"
                + "\n ";
            thisTriggerResultDisplayMessagePanel.buttonString = "Close";
            thisTriggerResultDisplayMessagePanel.scale = 1;
            thisTriggerResultDisplayMessagePanel.typeText = false;
            thisTriggerResultDisplayMessagePanel.typingSpeed = 90;
            thisTriggerResultDisplayMessagePanel.timeRemaining = 5;
            thisTriggerResultDisplayMessagePanel.fontSize = .9f;
            thisTriggerResultDisplayMessagePanel.fontType = 2;
            thisTriggerResultDisplayMessagePanel.infiniteTime = false;
            thisTriggerResultDisplayMessagePanel.heightScale = 0.575f;
            thisTriggerResultDisplayMessagePanel.widthScale = 0.5f;
            // The text color (241, 227, 159, 255) is shared by every message panel in this method.
            thisTriggerResultDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            thisTriggerResultDisplayMessagePanel.bottomMargin = 0;
            thisTriggerResultDisplayMessagePanel.bottomMargin2 = 0.025f;
            thisTriggerResultDisplayMessagePanel.topMargin = 0.085f;
            thisTriggerResultDisplayMessagePanel.topMargin2 = 0;
            thisTriggerResultDisplayMessagePanel.textUsesBorders = false;
            thisTriggerIntro1.results.Add(thisTriggerResultDisplayMessagePanel);

            // Banner panel with no title. Its width 0.75, height 0.2 and backgroundOffset (0.1375,
            // 0.1875) match the 'Reinforcements Ready' banners in the second phase loop.
            thisTriggerResultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            thisTriggerResultDisplayMessagePanel.Init(inGame);
            thisTriggerResultDisplayMessagePanel.titleString = "";
            thisTriggerResultDisplayMessagePanel.messageString = "Activating Surface to Air Cannons";
            thisTriggerResultDisplayMessagePanel.buttonString = "Close";
            thisTriggerResultDisplayMessagePanel.scale = 1;
            thisTriggerResultDisplayMessagePanel.typeText = false;
            thisTriggerResultDisplayMessagePanel.typingSpeed = 90;
            thisTriggerResultDisplayMessagePanel.timeRemaining = 5;
            thisTriggerResultDisplayMessagePanel.fontSize = 1f;
            thisTriggerResultDisplayMessagePanel.fontType = 2;
            thisTriggerResultDisplayMessagePanel.infiniteTime = false;
            thisTriggerResultDisplayMessagePanel.heightScale = 0.2f;
            thisTriggerResultDisplayMessagePanel.widthScale = 0.75f;
            thisTriggerResultDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            thisTriggerResultDisplayMessagePanel.bottomMargin = 0;
            thisTriggerResultDisplayMessagePanel.topMargin = 0;
            thisTriggerResultDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            thisTriggerResultDisplayMessagePanel.textUsesBorders = false;
            thisTriggerResultDisplayMessagePanel.textScrollArrowScale = 0;
            thisTriggerIntro1.results.Add(thisTriggerResultDisplayMessagePanel);

            triggers.Add(thisTriggerIntro1);

            // A second trigger under the bossIntroWeapons id, tagged for set 1 only and with no
            // conditions. It holds the ring of six projectile effects built by the loop below.
            Trigger thisTriggerIntro2 = new Trigger();
            thisTriggerIntro2.idString = "bossIntroWeapons";
            thisTriggerIntro2.triggerSets.Add(1);

            TriggerResultSpawnEffect thisTriggerIntroLandSpawnEffect;

            // Six passes place one projectile effect at each 60° step around the origin.
            // loaderint1 × 2π / 6 gives the angles 0, π/3, 2π/3, π, 4π/3 and 5π/3.
            for (int loaderint1 = 0; loaderint1 < 6; loaderint1++)
            {
                thisTriggerIntroLandSpawnEffect = new TriggerResultSpawnEffect();
                thisTriggerIntroLandSpawnEffect.updateSelectedIDs = false;
                thisTriggerIntroLandSpawnEffect.displayAreaCircle = true;
                // Each warning circle has a radius of 75,000 (3 × 25 × 1000), an area circle timer
                // of 25, a growth time of 2 and a fade-out of 7.
                thisTriggerIntroLandSpawnEffect.areaCircleRadius = 3 * 25 * 1000;
                thisTriggerIntroLandSpawnEffect.areaCircleTimer = 25;
                thisTriggerIntroLandSpawnEffect.growthTime = 2;

                thisTriggerIntroLandSpawnEffect.fadeOutTime = 7;

                thisTriggerIntroLandSpawnEffect.markerColor = new Vector3(1, 0, 0);
                thisTriggerIntroLandSpawnEffect.markerAlpha = 1;
                thisTriggerIntroLandSpawnEffect.targetSelf = true;
                thisTriggerIntroLandSpawnEffect.markerFollowsUnit = true;
                thisTriggerIntroLandSpawnEffect.isProjectile = true;
                // Each effect fires 25 laserBolt1RedTrail projectiles owned by enemy1, at damage
                // 2000, speed 70 and accuracy 0.9875, with plasma1 as a secondary projectile.
                thisTriggerIntroLandSpawnEffect.projectileType =
                    "laserBolt1RedTrail";
                thisTriggerIntroLandSpawnEffect.secondaryProjectiles.Add("plasma1");
                thisTriggerIntroLandSpawnEffect.
                projectileOwner = "enemy1";
                // Tied to system 1, the same system ID named by conditionTime1 and by the spawn
                // results in the second phase loop.
                thisTriggerIntroLandSpawnEffect.currentSystemID = 1;
                thisTriggerIntroLandSpawnEffect.accuracy = .9875f;
                thisTriggerIntroLandSpawnEffect.numProjectiles = 25;
                thisTriggerIntroLandSpawnEffect.size = 20.5f;
                thisTriggerIntroLandSpawnEffect.displaySize = 20.5f;
                thisTriggerIntroLandSpawnEffect.damage = 2000;
                thisTriggerIntroLandSpawnEffect.speed = 70;
                thisTriggerIntroLandSpawnEffect.hitColor = new Vector3(255, 64, 64);
                thisTriggerIntroLandSpawnEffect.hasTargetLocation = true;
                // The angle for this slot. The vector built on the next line has all three of its
                // components replaced right after.
                float loaderFloat1 = (float)(loaderint1 * Math.PI * 2 / 6);
                Vector3 loaderVector3 = new Vector3(1 * 25 * 40000, 0, 0);

                // The points lie on a circle of radius 250,000 (1 × 25 × 10000) in the XZ plane.
                // For loaderint1 = 1 the angle is π/3, giving X = 125,000 and Z ≈ 216,506.
                loaderVector3.X = 1 * 25 * 10000 * (float)Math.Cos(loaderFloat1);
                loaderVector3.Y = 0;
                loaderVector3.Z = 1 * 25 * 10000 * (float)Math.Sin(loaderFloat1);
                thisTriggerIntroLandSpawnEffect.position = loaderVector3;
                // Vector3 is a struct, so position holds its own copy of loaderVector3. Lowering
                // position.Y to -1,000,000 (-1 × 25 × 40000) leaves loaderVector3 at Y = 0. As a
                // result, each shot starts far below, while targetPosition, set next from
                // loaderVector3, stays on the Y = 0 plane.
                thisTriggerIntroLandSpawnEffect.position.Y =
                -1 * 25 * 40000;
                thisTriggerIntroLandSpawnEffect.targetPosition = loaderVector3;

                thisTriggerIntroLandSpawnEffect.markerUsesTargetPos = true;
                // A reset time of 0.25 between projectiles, with alwaysDrawsProjectile set. The
                // warning-wave strike in the first phase loop uses these same settings.
                thisTriggerIntroLandSpawnEffect.projectileResetTime = .25f;
                thisTriggerIntroLandSpawnEffect.alwaysDrawsProjectile = true;
                thisTriggerIntroLandSpawnEffect.allowOverPlatforms = false;

                // Projectiles start fully transparent and fade in at a rate of 0.1.
                // allowOverPlatforms is off, as it is for the phase strikes.
                thisTriggerIntroLandSpawnEffect.projectileStartingAlpha = 0.0f;
                thisTriggerIntroLandSpawnEffect.projectileFadeInRate = 0.1f;
                thisTriggerIntro2.results.Add(thisTriggerIntroLandSpawnEffect);
            }
            triggers.Add(thisTriggerIntro2);

            // bossCameraIntro
            Trigger thisTriggerBossCameraIntro = new Trigger();
            // bossCameraIntro hides the interface, blocks input and then carries the camera move
            // orders. skipIntro2 restores the interface and input once this trigger counts as
            // completed.
            thisTriggerBossCameraIntro.idString = "bossCameraIntro";
            thisTriggerBossCameraIntro.triggerSets.Add(1);
            thisTriggerBossCameraIntro.triggerSets.Add(2);
            thisTriggerBossCameraIntro.triggerSets.Add(3);

            TriggerResultHideInterface thisTriggerBossHideInterface = new TriggerResultHideInterface();
            thisTriggerBossHideInterface.hide = true;
            // Interface hiding and input blocking are added as results before the camera move
            // result. skipIntro2 undoes both with the same two result types set the other way.
            thisTriggerBossCameraIntro.results.Add(thisTriggerBossHideInterface);

            TriggerResultAllowInput thisTriggerBossAllowInput = new TriggerResultAllowInput();
            thisTriggerBossAllowInput.allow = false;
            thisTriggerBossCameraIntro.results.Add(thisTriggerBossAllowInput);

            TriggerResultCameraMove thisTriggerBossCameraIntroMove = new TriggerResultCameraMove();

            CameraMoveOrder thisBossCameraIntroMove = new CameraMoveOrder();
            thisBossCameraIntroMove = new CameraMoveOrder();
            // The first move takes 0.01, close to an instant cut. It lands at (0, -300,000,
            // 2,500,000) at yaw π, with absoluteRotation set, before the longer timed moves begin.
            thisBossCameraIntroMove.endPos = new Vector3(0, -300 * 25 * 40, 2.5f * 25 * 40000);
            thisBossCameraIntroMove.endRot = new Vector3(0, (float)Math.PI, 0);
            thisBossCameraIntroMove.absoluteRotation = true;
            thisBossCameraIntroMove.clockwise = 1;
            thisBossCameraIntroMove.speed = 100;
            thisBossCameraIntroMove.zoomSpeed = 25;
            thisBossCameraIntroMove.endZoom = new Vector3(0, -25 * 25 * 40, -250 * 25 * 40);
            thisBossCameraIntroMove.useTime = true;
            thisBossCameraIntroMove.time = 0.01f;
            thisTriggerBossCameraIntroMove.moveOrders.Add(thisBossCameraIntroMove);

            thisBossCameraIntroMove = new CameraMoveOrder();
            thisBossCameraIntroMove.endPos = new Vector3(0, 0, 0);
            thisBossCameraIntroMove.endRot = new Vector3(0, 0, 0);
            thisBossCameraIntroMove.speed = 100;
            thisBossCameraIntroMove.zoomSpeed = 25;
            thisBossCameraIntroMove.endZoom = new Vector3(0, 25 * 25 * 40, -250 * 25 * 40);
            thisBossCameraIntroMove.useTime = true;
            // The next moves each take 5 and end at the origin. The first uses rotation 0 with
            // zoom (0, 25,000, -250,000); the following one turns to π with zoom (0, 500,000,
            // -400,000).
            thisBossCameraIntroMove.time = 5;
            thisTriggerBossCameraIntroMove.moveOrders.Add(thisBossCameraIntroMove);

            thisBossCameraIntroMove = new CameraMoveOrder();
            thisBossCameraIntroMove.endPos = new Vector3(0, 0, 0);
            thisBossCameraIntroMove.endRot = new Vector3(0, (float)Math.PI, 0);
            thisBossCameraIntroMove.speed = 100;
            thisBossCameraIntroMove.zoomSpeed = 25;
            thisBossCameraIntroMove.endZoom = new Vector3(0, 500 * 25 * 40, -400 * 25 * 40);
            thisBossCameraIntroMove.useTime = true;
            thisBossCameraIntroMove.time = 5;
            thisTriggerBossCameraIntroMove.moveOrders.Add(thisBossCameraIntroMove);

            thisBossCameraIntroMove = new CameraMoveOrder();
            thisBossCameraIntroMove.endPos = new Vector3(0, 0, 0);
            thisBossCameraIntroMove.endRot = new Vector3(0, (float)(Math.PI / 2), 0);
            thisBossCameraIntroMove.speed = 100;
            thisBossCameraIntroMove.zoomSpeed = 25;
            thisBossCameraIntroMove.endZoom = new Vector3
                (0, 500 * 25 * 40, -400 * 25 * 40);
            thisBossCameraIntroMove.useTime = true;
            thisBossCameraIntroMove.time = 6;

            thisBossCameraIntroMove = new CameraMoveOrder();
            // -76 × 25 × 1000 = -1,900,000 on Z, close to enemy2's portal at -1,875,000. The yaw
            // is 22.5 / 360 × 2π = π/8 ≈ 0.393, with zoom (0, 300,000, -300,000) over 2.
            thisBossCameraIntroMove.endPos = new Vector3(0, 0, -76 * 25 * 1000);
            thisBossCameraIntroMove.endRot = new Vector3(0, 22.5f / 360 * (float)(Math.PI * 2), 0);
            thisBossCameraIntroMove.speed = 100;
            thisBossCameraIntroMove.zoomSpeed = 25;
            thisBossCameraIntroMove.endZoom = new Vector3(0, 12 * 25 * 1000, 
                -12 * 25 * 1000);
            thisBossCameraIntroMove.useTime = true;
            thisBossCameraIntroMove.time = 2;
            thisTriggerBossCameraIntroMove.moveOrders.Add(thisBossCameraIntroMove);

            thisBossCameraIntroMove = new CameraMoveOrder();
            thisBossCameraIntroMove.endPos = new Vector3(0, 0, -76 * 25 * 1000);
            thisBossCameraIntroMove.endRot = new Vector3(0, 22.5f / 360 * (float)(Math.PI * 2), 0);
            thisBossCameraIntroMove.speed = 100;
            thisBossCameraIntroMove.zoomSpeed = 25;
            // The follow-up move holds the same point and yaw and closes the zoom over 3 to 8 × 25
            // × 1000 ± 100, which gives (0, 200,100, -200,100).
            thisBossCameraIntroMove.endZoom = new Vector3(0, 8 * 25 * 1000 + 100, -8 * 25 * 1000 - 100);
            thisBossCameraIntroMove.useTime = true;
            thisBossCameraIntroMove.time = 3;
            thisTriggerBossCameraIntroMove.moveOrders.Add(thisBossCameraIntroMove);

            thisBossCameraIntroMove = new CameraMoveOrder();
            // The last move ends at (1,600,000, 0, 0), 16 × 25 × 4000, at yaw π/4 with clockwise
            // -1, where the first move used 1. Its zoom is (0, 200,000, -200,000) over 2.
            thisBossCameraIntroMove.endPos = new Vector3(16 * 25 * 4000, 0, 0);
            thisBossCameraIntroMove.endRot = new Vector3(0, 45f / 360 * (float)(Math.PI * 2), 0);
            thisBossCameraIntroMove.clockwise = -1;
            thisBossCameraIntroMove.speed = 100;
            thisBossCameraIntroMove.zoomSpeed = 25;
            thisBossCameraIntroMove.endZoom = new Vector3(0, 8 * 25 * 1000, -8 * 25 * 1000);
            thisBossCameraIntroMove.useTime = true;
            thisBossCameraIntroMove.time = 2; ;
            thisTriggerBossCameraIntroMove.moveOrders.Add(thisBossCameraIntroMove);
            
            // All move orders go into one camera-move result, listed after the hide and input
            // results.
            thisTriggerBossCameraIntro.results.Add(thisTriggerBossCameraIntroMove);

            triggers.Add(thisTriggerBossCameraIntro);

            //skipIntro
            Trigger thisTriggerSkipIntro1 = new Trigger();
            // skipIntro belongs to set 1. When Escape is pressed, it names bossCameraIntro in a
            // satisfy result; that lets skipIntro2's completed-trigger check pass without waiting
            // for the moves to finish.
            thisTriggerSkipIntro1.idString = "skipIntro";
            thisTriggerSkipIntro1.triggerSets.Add(1);

            TriggerConditionKeysPressed thisTriggerConditionKeysPressedSkipIntro1 = new
                TriggerConditionKeysPressed();
            thisTriggerConditionKeysPressedSkipIntro1.keyTypes.Add(Microsoft.Xna.Framework.Input.Keys.Escape);
            thisTriggerSkipIntro1.conditions.Add(thisTriggerConditionKeysPressedSkipIntro1);

            TriggerResultSatisfyTrigger thisTriggerResultSatisfyTriggerSkipIntro1 = new
                TriggerResultSatisfyTrigger();
            thisTriggerResultSatisfyTriggerSkipIntro1.triggerStrings.Add("bossCameraIntro");
            thisTriggerSkipIntro1.results.Add(thisTriggerResultSatisfyTriggerSkipIntro1);

            TriggerResultCameraMove thisTriggerSkipIntro1CameraMove = new TriggerResultCameraMove();

            CameraMoveOrder thisTriggerSkipIntro1CameraMoveOrder = new CameraMoveOrder();
            thisTriggerSkipIntro1CameraMoveOrder = new CameraMoveOrder();
            // The skip move ends at the same position (1,600,000, 0, 0) and zoom (0, 200,000,
            // -200,000) as the intro's last move. It uses absoluteRotation at yaw 0 with time 0,
            // so the camera jumps there at once.
            thisTriggerSkipIntro1CameraMoveOrder.endPos = new Vector3(16 * 25 * 4000, 0, 0);
            thisTriggerSkipIntro1CameraMoveOrder.endRot = new Vector3(0, 0, 0);
            thisTriggerSkipIntro1CameraMoveOrder.absoluteRotation = true;
            thisTriggerSkipIntro1CameraMoveOrder.speed = 100;
            thisTriggerSkipIntro1CameraMoveOrder.zoomSpeed = 25;
            thisTriggerSkipIntro1CameraMoveOrder.endZoom = new Vector3(0, 8 * 25 * 1000, -8 * 25 * 1000);
            thisTriggerSkipIntro1CameraMoveOrder.useTime = true;
            thisTriggerSkipIntro1CameraMoveOrder.time = 0; ;
            thisTriggerSkipIntro1CameraMove.moveOrders.Add(thisTriggerSkipIntro1CameraMoveOrder);

            thisTriggerSkipIntro1.results.Add(thisTriggerSkipIntro1CameraMove);

            triggers.Add(thisTriggerSkipIntro1);

            // skipIntro2
            Trigger thisTriggerSkipIntro2 = new Trigger();
            // skipIntro2 is the one path that hands control back, whether the intro runs out or is
            // skipped. It waits on bossCameraIntro, then shows the interface and re-enables input.
            thisTriggerSkipIntro2.idString = "skipIntro2";
            thisTriggerSkipIntro2.triggerSets.Add(1);

            TriggerConditionTriggersCompleted thisTriggerConditionSkipIntroTriggers = new
                TriggerConditionTriggersCompleted();
            thisTriggerConditionSkipIntroTriggers.triggerStrings.Add("bossCameraIntro");

            thisTriggerSkipIntro2.conditions.Add(thisTriggerConditionSkipIntroTriggers);

            TriggerResultHideInterface thisTriggerSkipIntroShowInterface = new TriggerResultHideInterface();
            thisTriggerSkipIntroShowInterface.hide = false;
            thisTriggerSkipIntro2.results.Add(thisTriggerSkipIntroShowInterface);

            TriggerResultAllowInput thisTriggerSkipIntroAllowInput = new TriggerResultAllowInput();
            thisTriggerSkipIntroAllowInput.allow = true;
            thisTriggerSkipIntro2.results.Add(thisTriggerSkipIntroAllowInput);

            TriggerResultSatisfyTrigger thisTriggerSkipIntroSatisfy = new TriggerResultSatisfyTrigger();
            // Names both skip triggers, including skipIntro2 itself, in one satisfy result after
            // control is restored.
            thisTriggerSkipIntroSatisfy.triggerStrings.Add("skipIntro");
            thisTriggerSkipIntroSatisfy.triggerStrings.Add("skipIntro2");
            thisTriggerSkipIntro2.results.Add(thisTriggerSkipIntroSatisfy);
            triggers.Add(thisTriggerSkipIntro2);

            // ignoreUnits1
            Trigger thisTriggerIgnoreUnits = new Trigger();
            // ignoreUnits1 belongs to set 1 and has no conditions. It applies IgnoreUnitAI to
            // every enemy1 fighter, frigate and cruiser shipyard on the map.
            thisTriggerIgnoreUnits.idString = "ignoreUnits1";
            thisTriggerIgnoreUnits.triggerSets.Add(1);

            TriggerResultIgnoreUnitAI thisTriggerResultIgnoreUnitAI = new TriggerResultIgnoreUnitAI();
            thisTriggerResultIgnoreUnitAI.Init(inGame);
            thisTriggerResultIgnoreUnitAI.updateSelectedIDs = true;
            thisTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.entireMap = true;
            thisTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.matchType = true;
            thisTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.matchPlayer = true;
            thisTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.unitTypes.Add("fighterShipyard");
            thisTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.unitTypes.Add("frigateShipyard");
            thisTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.unitTypes.Add("cruiserShipyard");
            thisTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.owners.Add("enemy1");
            thisTriggerIgnoreUnits.results.Add(thisTriggerResultIgnoreUnitAI);

            triggers.Add(thisTriggerIgnoreUnits);

            // MAIN BOSS PHASES // MAIN BOSS PHASES // MAIN BOSS PHASES // MAIN BOSS PHASES // MAIN BOSS PHASES // 
            for (int loaderIntII = 1; loaderIntII <= 3; loaderIntII++)
            {
                // health reaches critical levels 80
                string loaderStringI = "health80";
                // Each pass of this first loop builds one phase's warning triggers. The id chosen
                // here (health80, health55 and health30 for passes 1, 2 and 3) becomes the health
                // trigger's idString and is also the name the pass's other triggers wait on.
                if (loaderIntII == 2)
                {
                    loaderStringI = "health55";
                }
                if (loaderIntII == 3)
                {
                    loaderStringI = "health30";
                }
                // loaderVector3b is this pass's reinforcement point, deep below at Y = -750,000
                // (-3 × 25 × 10000). The three points are (500,000, -750,000, 800,000), (-250,000,
                // -750,000, -900,000) and (-600,000, -750,000, 1,200,000). The second loop
                // recomputes the same points for each pass.
                Vector3 loaderVector3b = new Vector3(500 * 25 * 40, -3 * 25 * 10000, 800 * 25 * 40);
                if (loaderIntII == 2)
                {
                    loaderVector3b = new Vector3(-250 * 25 * 40, -3 * 25 * 10000, -900 * 25 * 40);
                }
                if (loaderIntII == 3)
                {
                    loaderVector3b = new Vector3(-600 * 25 * 40, -3 * 25 * 10000, 1200 * 25 * 40);
                }
                // Defense Activity circles
                Trigger thisTriggerHPTrigger = new Trigger();
                thisTriggerHPTrigger.idString = loaderStringI;
                thisTriggerHPTrigger.triggerSets.Add(1);

                TriggerConditionUnitHealthCheck thisTriggerHPTriggerCondition = new TriggerConditionUnitHealthCheck();
                thisTriggerHPTriggerCondition.updateSelectedIDs = true;
                thisTriggerHPTriggerCondition.triggerUpdateSelectedIDs.entireMap = false;
                thisTriggerHPTriggerCondition.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                // Health is checked on the enemy1 CommandCenter within 100,000 (4 × 25 × 1000) of
                // the origin. The thresholds 0.8, 0.55 and 0.30 interleave with the second loop's
                // 0.75, 0.5 and 0.25, so each phase warns five points before its reinforcements
                // arrive.
                thisTriggerHPTriggerCondition.triggerUpdateSelectedIDs.radius = 4 * 25 * 1000;
                thisTriggerHPTriggerCondition.triggerUpdateSelectedIDs.matchType = true;
                thisTriggerHPTriggerCondition.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerHPTriggerCondition.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                thisTriggerHPTriggerCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
                thisTriggerHPTriggerCondition.healthPercent = .8f;
                if (loaderIntII == 2)
                {
                    thisTriggerHPTriggerCondition.healthPercent = .55f;
                }
                if (loaderIntII == 3)
                {
                    thisTriggerHPTriggerCondition.healthPercent = .30f;
                }
                thisTriggerHPTrigger.conditions.Add(thisTriggerHPTriggerCondition);

                triggers.Add(thisTriggerHPTrigger);

                //** spawn effect, circle, and victim warning
                Trigger thisTriggerCircleEffect = new Trigger();
                // warningWave{n} waits on this pass's health trigger. Its results are a portrait
                // panel, a banner, a strike on player units and a timed armor buff on the base.
                thisTriggerCircleEffect.idString = "warningWave" + loaderIntII;
                thisTriggerCircleEffect.triggerSets.Add(1);

                TriggerConditionTriggersCompleted thisTriggerCircleEffectCondition = new TriggerConditionTriggersCompleted();
                thisTriggerCircleEffectCondition.triggerStrings.Add(loaderStringI);
                thisTriggerCircleEffect.conditions.Add(thisTriggerCircleEffectCondition);

                TriggerResultSpawnEffect thisTriggerEffectResult1 = new TriggerResultSpawnEffect();
                thisTriggerEffectResult1.displayAreaCircle = true;
                thisTriggerEffectResult1.areaCircleRadius = 260 * 25 * 40;
                thisTriggerEffectResult1.areaCircleTimer = 15;
                thisTriggerEffectResult1.growthTime = 2;

                thisTriggerEffectResult1.fadeOutTime = 7;

                thisTriggerEffectResult1.markerColor = new Vector3(1, 0, 0);
                thisTriggerEffectResult1.markerAlpha = 1;
                thisTriggerEffectResult1.targetSelf = true;
                thisTriggerEffectResult1.markerFollowsUnit = true;
                thisTriggerEffectResult1.hasFollowTimeLimit = true;
                thisTriggerEffectResult1.followTimeLimit = 6;

                // The portrait panel uses settings identical to the one in bossIntroWeapons and is
                // added first, before the banner.
                TriggerResultDisplayMessagePanel thisTriggerEffectResult2 = new TriggerResultDisplayMessagePanel();
                thisTriggerEffectResult2.Init(inGame);
                thisTriggerEffectResult2.titleString = "Corporate Boss";
                thisTriggerEffectResult2.messageString = "";
                thisTriggerEffectResult2.imageString = "[image][18][7.0][Corp2][n][L][.025]"
                    + "\n ";
                thisTriggerEffectResult2.buttonString = "Close";
                thisTriggerEffectResult2.scale = 1;
                thisTriggerEffectResult2.typeText = false;
                thisTriggerEffectResult2.typingSpeed = 90;
                thisTriggerEffectResult2.timeRemaining = 5;
                thisTriggerEffectResult2.fontSize = .9f;
                thisTriggerEffectResult2.fontType = 2;
                thisTriggerEffectResult2.infiniteTime = false;
                thisTriggerEffectResult2.heightScale = 0.575f;
                thisTriggerEffectResult2.widthScale = 0.5f;
                thisTriggerEffectResult2.textColor = new Color(241, 227, 159, 255);
                thisTriggerEffectResult2.bottomMargin = 0;
                thisTriggerEffectResult2.bottomMargin2 = 0.025f;
                thisTriggerEffectResult2.topMargin = 0.085f;
                thisTriggerEffectResult2.topMargin2 = 0;
                thisTriggerEffectResult2.textUsesBorders = false;
                thisTriggerCircleEffect.results.Add(thisTriggerEffectResult2);

                TriggerResultDisplayMessagePanel thisTriggerEffectResult3 = new TriggerResultDisplayMessagePanel();
                thisTriggerEffectResult3.Init(inGame);
                thisTriggerEffectResult3.titleString = "";
                // The banner names the shipyard type for the pass: fighter for 1, frigate for 2
                // and cruiser for 3. These match the build orders and build-unit results that the
                // second loop sets up for the same pass.
                thisTriggerEffectResult3.messageString = "Activating Surface to Air Cannons. Preparing Fighter Shipyards.";
                if (loaderIntII == 2)
                {
                    thisTriggerEffectResult3.messageString = "Activating Surface to Air Cannons. Preparing Frigate Shipyards.";
                }
                if (loaderIntII == 3)
                {
                    thisTriggerEffectResult3.messageString = "Activating Surface to Air Cannons. Preparing Cruiser Shipyards.";
                }
                thisTriggerEffectResult3.buttonString = "Close";
                thisTriggerEffectResult3.scale = 1;
                thisTriggerEffectResult3.typeText = false;
                thisTriggerEffectResult3.typingSpeed = 90;
                thisTriggerEffectResult3.timeRemaining = 5;
                thisTriggerEffectResult3.fontSize = 1f;
                thisTriggerEffectResult3.fontType = 2;
                thisTriggerEffectResult3.infiniteTime = false;
                thisTriggerEffectResult3.heightScale = 0.3f;
                thisTriggerEffectResult3.widthScale = 0.75f;
                thisTriggerEffectResult3.textColor = new Color(241, 227, 159, 255);
                thisTriggerEffectResult3.bottomMargin = 0;
                thisTriggerEffectResult3.topMargin = 0;
                thisTriggerEffectResult3.backgroundOffset = new Vector2(0.1375f, 0.1375f);
                thisTriggerEffectResult3.textUsesBorders = false;
                thisTriggerEffectResult3.textScrollArrowScale = 0;
                thisTriggerCircleEffect.results.Add(thisTriggerEffectResult3);

                // Strike on player units. The selection takes at most 5 units owned by player
                // anywhere on the map (limitedNumber with unitCount 5), skipping fleetPortal types
                // and units over platforms.
                thisTriggerEffectResult1 = new TriggerResultSpawnEffect();
                thisTriggerEffectResult1.updateSelectedIDs = true;
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.entireMap = true;
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.matchType = false;
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.owners.Add("player");
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.excludeType = true;
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.excludedTypes.Add("fleetPortal");
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.limitedNumber = true;
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.allowOverPlatforms = false;
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.unitCount = 5;

                thisTriggerEffectResult1.displayAreaCircle = true;
                thisTriggerEffectResult1.areaCircleRadius = 2 * 25 * 1000;
                thisTriggerEffectResult1.areaCircleTimer = 40;
                thisTriggerEffectResult1.growthTime = 2;

                thisTriggerEffectResult1.fadeOutTime = 7;

                thisTriggerEffectResult1.markerColor = new Vector3(1, 0, 0);
                thisTriggerEffectResult1.markerAlpha = 1;
                thisTriggerEffectResult1.targetSelf = true;

                thisTriggerEffectResult1.markerFollowsUnit = true;
                thisTriggerEffectResult1.isProjectile = true;
                thisTriggerEffectResult1.projectileType =
                    "laserBolt1RedTrail";
                thisTriggerEffectResult1.secondaryProjectiles.Add("plasma1");
                thisTriggerEffectResult1.
                projectileOwner = "enemy1";
                // targetsRegularSelectedIDs and matchXZPos are set here but not on the intro ring,
                // which aimed at fixed targetPosition values instead. Shots launch from (0,
                // -1,000,000, 0).
                thisTriggerEffectResult1.targetsRegularSelectedIDs = true;
                thisTriggerEffectResult1.currentSystemID = 1;
                thisTriggerEffectResult1.accuracy = .9875f;
                thisTriggerEffectResult1.numProjectiles = 25;
                thisTriggerEffectResult1.size = 20.5f;
                thisTriggerEffectResult1.displaySize = 20.5f;
                thisTriggerEffectResult1.damage = 2000;
                thisTriggerEffectResult1.speed = 60;
                thisTriggerEffectResult1.hitColor = new Vector3(255, 64, 64);
                thisTriggerEffectResult1.position = new Vector3(0, -1 * 25 * 40000, 0);
                // A delayed projectile spawn with a charge time of 20, shown under an area circle
                // of radius 50,000 (2 × 25 × 1000) whose timer is 40. Speed is 60 here against 70
                // in the intro ring.
                thisTriggerEffectResult1.hasDelayedProjectileSpawn = true;
                thisTriggerEffectResult1.projectileChargeTime = 20;

                thisTriggerEffectResult1.projectileResetTime = .25f;
                thisTriggerEffectResult1.alwaysDrawsProjectile = true;
                thisTriggerEffectResult1.matchXZPos = true;
                thisTriggerEffectResult1.allowOverPlatforms = false;

                thisTriggerEffectResult1.projectileStartingAlpha = 0.0f;
                thisTriggerEffectResult1.projectileFadeInRate = 0.1f;
                thisTriggerCircleEffect.results.Add(thisTriggerEffectResult1);

                // Applies armorBuff at strength 0 for 25, with no infinite time, to the
                // CommandCenter and all connected building modules within 200,000. The second
                // loop's testCircle1_n applies the same buff for 30.
                TriggerResultBuffUnits thisTriggerEffectResult4 = new TriggerResultBuffUnits();
                thisTriggerEffectResult4.updateSelectedIDs = true;
                thisTriggerEffectResult4.triggerUpdateSelectedIDs.entireMap = false;
                thisTriggerEffectResult4.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                thisTriggerEffectResult4.triggerUpdateSelectedIDs.radius = 200 * 25 * 40;
                thisTriggerEffectResult4.triggerUpdateSelectedIDs.matchType = true;
                thisTriggerEffectResult4.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerEffectResult4.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                thisTriggerEffectResult4.triggerUpdateSelectedIDs.owners.Add("enemy1");
                thisTriggerEffectResult4.triggerUpdateSelectedIDs.excludeNonBuildings = true;
                thisTriggerEffectResult4.triggerUpdateSelectedIDs.includeAllConnectedModules = true;

                thisTriggerEffectResult4.buffType = "armorBuff";
                thisTriggerEffectResult4.buffStrength = 0;
                thisTriggerEffectResult4.buffInfiniteTime = false;
                thisTriggerEffectResult4.buffMaxTime = 25;
                thisTriggerCircleEffect.results.Add(thisTriggerEffectResult4);

                triggers.Add(thisTriggerCircleEffect);
                //** end spawn effect, circle, and victim warning

                Trigger thisTriggerCircles = new Trigger();
                // circles{n} also waits on this pass's health trigger. testCircle2_n from the
                // second loop later names this id in a satisfy result.
                thisTriggerCircles.idString = "circles" + loaderIntII;
                thisTriggerCircles.triggerSets.Add(1);

                TriggerConditionTriggersCompleted thisTriggerCirclesCondition = new TriggerConditionTriggersCompleted();
                thisTriggerCirclesCondition.triggerStrings.Add(loaderStringI);
                thisTriggerCircles.conditions.Add(thisTriggerCirclesCondition);

                TriggerResultSpawnEffect thisTriggerCirclesResult = new TriggerResultSpawnEffect();
                thisTriggerCirclesResult.displayAreaCircle = true;
                thisTriggerCirclesResult.areaCircleRadius = 400 * 25 * 40;
                thisTriggerCirclesResult.areaCircleTimer = 15;
                thisTriggerCirclesResult.growthTime = 2;
                thisTriggerCirclesResult.fadeOutTime = 7;
                // Y is -750,000 + 700,000 = -50,000, so the upper circle, of radius 400,000, sits
                // just below the Y = 0 plane while the lower one marks the spawn depth.
                thisTriggerCirclesResult.position = loaderVector3b + new Vector3(0, 700 * 25 * 40, 0);
                thisTriggerCirclesResult.markerColor = new Vector3(0, 1, 1);
                thisTriggerCirclesResult.markerAlpha = .75f;
                // The upper marker is drawn at alpha 0.75 and the lower at 0.5. Both use
                // infiniteMarkerRefresh with a reset time of 13, against an area circle timer of
                // 15.
                thisTriggerCirclesResult.infiniteMarkerRefresh = true;
                thisTriggerCirclesResult.markerResetTime = 13;
                thisTriggerCircles.results.Add(thisTriggerCirclesResult);

                thisTriggerCirclesResult = new TriggerResultSpawnEffect();
                thisTriggerCirclesResult.displayAreaCircle = true;
                thisTriggerCirclesResult.areaCircleRadius = 400 * 25 * 40;
                thisTriggerCirclesResult.areaCircleTimer = 15;
                thisTriggerCirclesResult.growthTime = 2;
                thisTriggerCirclesResult.fadeOutTime = 7;
                thisTriggerCirclesResult.position = loaderVector3b;
                thisTriggerCirclesResult.markerColor = new Vector3(0, 1, 1);
                thisTriggerCirclesResult.markerAlpha = .5f;
                thisTriggerCirclesResult.infiniteMarkerRefresh = true;
                thisTriggerCirclesResult.markerResetTime = 13;
                thisTriggerCircles.results.Add(thisTriggerCirclesResult);

                triggers.Add(thisTriggerCircles);
            }

            // Second phase loop over the same three passes. It builds the reinforcement, movement,
            // money, build-order and module triggers, keyed on health of 75, 50 and 25 percent.
            for (int loaderIntII = 1; loaderIntII <= 3; loaderIntII++)
            {
                // health reaches critical levels 75
                string loaderStringI = "health75";
                if (loaderIntII == 2)
                {
                    loaderStringI = "health50";
                }
                if (loaderIntII == 3)
                {
                    loaderStringI = "health25";
                }
                // loaderVector3 is the offset for the MCSModule built by buildNewMCS{n}. The
                // offsets are (-250,000, -750,000, -900,000) for pass 1, (-600,000, -50,000,
                // 1,200,000) for pass 2 and (500,000, -50,000, 800,000) for pass 3.
                Vector3 loaderVector3 = new Vector3(-250 * 25 * 40, -3 * 25 * 10000,
                    -900 * 25 * 40);
                if (loaderIntII == 2)
                {
                    loaderVector3 = new Vector3(-600 * 25 * 40, -2 * 25 * 1000, 1200 * 25 * 40);
                }
                if (loaderIntII == 3)
                {
                    loaderVector3 = new Vector3(500 * 25 * 40, -2 * 25 * 1000, 800 * 25 * 40);
                }
                // The same three points as loaderVector3b in the first loop. Units for pass n
                // therefore spawn at the center of the cyan circles that circles{n} draws.
                Vector3 loaderVector3b = new Vector3(500 * 25 * 40, -3 * 25 * 10000, 800 * 25 * 40);
                if (loaderIntII == 2)
                {
                    loaderVector3b = new Vector3(-250 * 25 * 40, -3 * 25 * 10000, -900 * 25 * 40);
                }
                if (loaderIntII == 3)
                {
                    loaderVector3b = new Vector3(-600 * 25 * 40, -3 * 25 * 10000, 1200 * 25 * 40);
                }
                // Defense Activity circles
                Trigger thisTriggerHPTrigger = new Trigger();
                thisTriggerHPTrigger.idString = loaderStringI;
                thisTriggerHPTrigger.triggerSets.Add(1);

                TriggerConditionUnitHealthCheck thisTriggerHPTriggerCondition = new TriggerConditionUnitHealthCheck();
                thisTriggerHPTriggerCondition.updateSelectedIDs = true;
                thisTriggerHPTriggerCondition.triggerUpdateSelectedIDs.entireMap = false;
                thisTriggerHPTriggerCondition.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                thisTriggerHPTriggerCondition.triggerUpdateSelectedIDs.radius = 4 * 25 * 1000;
                thisTriggerHPTriggerCondition.triggerUpdateSelectedIDs.matchType = true;
                thisTriggerHPTriggerCondition.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerHPTriggerCondition.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                thisTriggerHPTriggerCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
                // Same CommandCenter selection as the first loop's health check, with thresholds
                // of 0.75, 0.50 and 0.25.
                thisTriggerHPTriggerCondition.healthPercent = .75f;
                if (loaderIntII == 2)
                {
                    thisTriggerHPTriggerCondition.healthPercent = .50f;
                }
                if (loaderIntII == 3)
                {
                    thisTriggerHPTriggerCondition.healthPercent = .25f;
                }
                thisTriggerHPTrigger.conditions.Add(thisTriggerHPTriggerCondition);

                triggers.Add(thisTriggerHPTrigger);

                //** spawn effect, circle, and victim warning
                Trigger thisTriggerCircleEffect = new Trigger();
                // testCircle1_n applies 30 of armorBuff strength 0 to the CommandCenter and its
                // connected building modules, then shows the portrait and a 'Reinforcements Ready'
                // banner.
                thisTriggerCircleEffect.idString = "testCircle1_" + loaderIntII;
                thisTriggerCircleEffect.triggerSets.Add(1);

                TriggerConditionTriggersCompleted thisTriggerCircleEffectCondition = new TriggerConditionTriggersCompleted();
                thisTriggerCircleEffectCondition.triggerStrings.Add(loaderStringI);
                thisTriggerCircleEffect.conditions.Add(thisTriggerCircleEffectCondition);

                TriggerResultBuffUnits thisTriggerEffectResult1 = new TriggerResultBuffUnits();
                thisTriggerEffectResult1.updateSelectedIDs = true;
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.entireMap = false;
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.radius = 200 * 25 * 40;
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.matchType = true;
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.excludeNonBuildings = true;
                thisTriggerEffectResult1.triggerUpdateSelectedIDs.includeAllConnectedModules = true;

                thisTriggerEffectResult1.buffType = "armorBuff";
                thisTriggerEffectResult1.buffStrength = 0;
                thisTriggerEffectResult1.buffInfiniteTime = false;
                thisTriggerEffectResult1.buffMaxTime = 30;
                thisTriggerCircleEffect.results.Add(thisTriggerEffectResult1);

                TriggerResultDisplayMessagePanel thisTriggerEffectResult2 = new TriggerResultDisplayMessagePanel();
                thisTriggerEffectResult2.Init(inGame);
                thisTriggerEffectResult2.titleString = "Corporate Boss";
                thisTriggerEffectResult2.messageString = "";
                thisTriggerEffectResult2.imageString = "[image][18][7.0][Corp2][n][L][.025]"
                    + "\n ";
                thisTriggerEffectResult2.buttonString = "Close";
                thisTriggerEffectResult2.scale = 1;
                thisTriggerEffectResult2.typeText = false;
                thisTriggerEffectResult2.typingSpeed = 90;
                thisTriggerEffectResult2.timeRemaining = 5;
                thisTriggerEffectResult2.fontSize = .9f;
                thisTriggerEffectResult2.fontType = 2;
                thisTriggerEffectResult2.infiniteTime = false;
                thisTriggerEffectResult2.heightScale = 0.575f;
                thisTriggerEffectResult2.widthScale = 0.5f;
                thisTriggerEffectResult2.textColor = new Color(241, 227, 159, 255);
                thisTriggerEffectResult2.bottomMargin = 0;
                thisTriggerEffectResult2.bottomMargin2 = 0.025f;
                thisTriggerEffectResult2.topMargin = 0.085f;
                thisTriggerEffectResult2.topMargin2 = 0;
                thisTriggerEffectResult2.textUsesBorders = false;
                thisTriggerCircleEffect.results.Add(thisTriggerEffectResult2);

                TriggerResultDisplayMessagePanel thisTriggerEffectResult3 = new TriggerResultDisplayMessagePanel();
                thisTriggerEffectResult3.Init(inGame);
                thisTriggerEffectResult3.titleString = "";
                // The loop runs only 1 to 3, so exactly one of these three branches matches and
                // messageString is always set.
                if (loaderIntII == 1)
                {
                    thisTriggerEffectResult3.messageString = "Fighter Reinforcements Ready";
                }
                if (loaderIntII == 2)
                {
                    thisTriggerEffectResult3.messageString = "Frigate Reinforcements Ready";
                }
                if (loaderIntII == 3)
                {
                    thisTriggerEffectResult3.messageString = "Cruiser Reinforcements Ready";
                }
                thisTriggerEffectResult3.buttonString = "Close";
                thisTriggerEffectResult3.scale = 1;
                thisTriggerEffectResult3.typeText = false;
                thisTriggerEffectResult3.typingSpeed = 90;
                thisTriggerEffectResult3.timeRemaining = 5;
                thisTriggerEffectResult3.fontSize = 1f;
                thisTriggerEffectResult3.fontType = 2;
                thisTriggerEffectResult3.infiniteTime = false;
                thisTriggerEffectResult3.heightScale = 0.2f;
                thisTriggerEffectResult3.widthScale = 0.75f;
                thisTriggerEffectResult3.textColor = new Color(241, 227, 159, 255);
                thisTriggerEffectResult3.bottomMargin = 0;
                thisTriggerEffectResult3.topMargin = 0;
                thisTriggerEffectResult3.backgroundOffset = new Vector2(0.1375f, 0.1875f);
                thisTriggerEffectResult3.textUsesBorders = false;
                thisTriggerEffectResult3.textScrollArrowScale = 0;
                thisTriggerCircleEffect.results.Add(thisTriggerEffectResult3);

                triggers.Add(thisTriggerCircleEffect);

                Trigger thisTriggerCircleEffect2 = new Trigger();
                // testCircle2_n spawns this pass's ships at loaderVector3b, outside any fleet
                // portal, in system 1. It then names circles{n} in a satisfy result.
                thisTriggerCircleEffect2.idString = "testCircle2_" + loaderIntII;
                thisTriggerCircleEffect2.triggerSets.Add(1);

                TriggerConditionTriggersCompleted thisTriggerCircleEffect2Condition = new TriggerConditionTriggersCompleted();
                thisTriggerCircleEffect2Condition.triggerStrings.Add(loaderStringI);
                thisTriggerCircleEffect2.conditions.Add(thisTriggerCircleEffect2Condition);

                // Pass 1 spawns five each of fighterGroup, heavyFighterGroup and
                // advancedFighterGroup1. Pass 2 spawns five each of frigate1Group and
                // frigate4Group. Pass 3 spawns two cruiser1.
                if (loaderIntII == 1)
                {
                    TriggerResultSpawnUnits thisTriggerLandSpawnUnit = new TriggerResultSpawnUnits();
                    thisTriggerLandSpawnUnit.currentSystemID = 1;
                    thisTriggerLandSpawnUnit.number = 5;
                    thisTriggerLandSpawnUnit.position = loaderVector3b;
                    thisTriggerLandSpawnUnit.owner = "enemy1";
                    thisTriggerLandSpawnUnit.type = "fighterGroup";
                    thisTriggerLandSpawnUnit.spawnInFleetPortal = false;
                    thisTriggerCircleEffect2.results.Add(thisTriggerLandSpawnUnit);

                    thisTriggerLandSpawnUnit = new TriggerResultSpawnUnits();
                    thisTriggerLandSpawnUnit.currentSystemID = 1;
                    thisTriggerLandSpawnUnit.number = 5;
                    thisTriggerLandSpawnUnit.position = loaderVector3b;
                    thisTriggerLandSpawnUnit.owner = "enemy1";
                    thisTriggerLandSpawnUnit.type = "heavyFighterGroup";
                    thisTriggerLandSpawnUnit.spawnInFleetPortal = false;
                    thisTriggerCircleEffect2.results.Add(thisTriggerLandSpawnUnit);

                    thisTriggerLandSpawnUnit = new TriggerResultSpawnUnits();
                    thisTriggerLandSpawnUnit.currentSystemID = 1;
                    thisTriggerLandSpawnUnit.number = 5;
                    thisTriggerLandSpawnUnit.position = loaderVector3b;
                    thisTriggerLandSpawnUnit.owner = "enemy1";
                    thisTriggerLandSpawnUnit.type = "advancedFighterGroup1";
                    thisTriggerLandSpawnUnit.spawnInFleetPortal = false;
                    thisTriggerCircleEffect2.results.Add(thisTriggerLandSpawnUnit);
                }
                if (loaderIntII == 2)
                {
                    TriggerResultSpawnUnits thisTriggerLandSpawnUnit = new TriggerResultSpawnUnits();
                    thisTriggerLandSpawnUnit.currentSystemID = 1;
                    thisTriggerLandSpawnUnit.number = 5;
                    thisTriggerLandSpawnUnit.position = loaderVector3b;
                    thisTriggerLandSpawnUnit.owner = "enemy1";
                    thisTriggerLandSpawnUnit.type = "frigate1Group";
                    thisTriggerLandSpawnUnit.spawnInFleetPortal = false;
                    thisTriggerCircleEffect2.results.Add(thisTriggerLandSpawnUnit);

                    thisTriggerLandSpawnUnit = new TriggerResultSpawnUnits();
                    thisTriggerLandSpawnUnit.currentSystemID = 1;
                    thisTriggerLandSpawnUnit.number = 5;
                    thisTriggerLandSpawnUnit.position = loaderVector3b;
                    thisTriggerLandSpawnUnit.owner = "enemy1";
                    thisTriggerLandSpawnUnit.type = "frigate4Group";
                    thisTriggerLandSpawnUnit.spawnInFleetPortal = false;
                    thisTriggerCircleEffect2.results.Add(thisTriggerLandSpawnUnit);
                }
                if (loaderIntII == 3)
                {
                    TriggerResultSpawnUnits thisTriggerLandSpawnUnit = new TriggerResultSpawnUnits();
                    thisTriggerLandSpawnUnit.currentSystemID = 1;
                    thisTriggerLandSpawnUnit.number = 2;
                    thisTriggerLandSpawnUnit.position = loaderVector3b;
                    thisTriggerLandSpawnUnit.owner = "enemy1";
                    thisTriggerLandSpawnUnit.type = "cruiser1";
                    thisTriggerLandSpawnUnit.spawnInFleetPortal = false;
                    thisTriggerCircleEffect2.results.Add(thisTriggerLandSpawnUnit);
                }
                // The satisfy result follows the spawn results in every pass, so it is always the
                // last result of testCircle2_n.
                TriggerResultSatisfyTrigger thisTriggerSatisfyResult = new TriggerResultSatisfyTrigger();
                thisTriggerSatisfyResult.triggerStrings.Add(
                    "circles" + loaderIntII);
                thisTriggerCircleEffect2.results.Add(thisTriggerSatisfyResult);

                triggers.Add(thisTriggerCircleEffect2);

                //Movements
                Trigger thisTriggerCircleEffect3 = new Trigger();
                // testCircle3_n waits until testCircle2_n is completed and a 1 timer tied to the
                // system has run. It then steers the newly spawned units upward.
                thisTriggerCircleEffect3.idString = "testCircle3_" + loaderIntII;
                thisTriggerCircleEffect3.triggerSets.Add(1);

                TriggerConditionTriggersCompleted thisTriggerCircleEffect3Condition = new TriggerConditionTriggersCompleted();
                thisTriggerCircleEffect3Condition.triggerStrings.Add(
                    "testCircle2_" + loaderIntII);
                thisTriggerCircleEffect3.conditions.Add(thisTriggerCircleEffect3Condition);

                TriggerConditionTimer thisTriggerEffect3Condition = new TriggerConditionTimer();
                thisTriggerEffect3Condition.timeRemaining = 1;
                thisTriggerEffect3Condition.tiedToSystem = true;
                thisTriggerCircleEffect3.conditions.Add(thisTriggerEffect3Condition);

                TriggerResultIgnoreUnitAI thisTriggerCircleEffect3Ignore = new
                    TriggerResultIgnoreUnitAI();
                thisTriggerCircleEffect3Ignore.Init(inGame);
                // Sets ignoreUnit true on every enemy1 unit within 250,000 (10 × 25 × 1000) of the
                // spawn point. AI stays off for them until testCircle4_n turns it back on.
                thisTriggerCircleEffect3Ignore.ignoreUnit = true;
                thisTriggerCircleEffect3Ignore.updateSelectedIDs = true;
                thisTriggerCircleEffect3Ignore.triggerUpdateSelectedIDs.entireMap = false;
                thisTriggerCircleEffect3Ignore.triggerUpdateSelectedIDs.matchType = false;
                thisTriggerCircleEffect3Ignore.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerCircleEffect3Ignore.triggerUpdateSelectedIDs.position = loaderVector3b;
                thisTriggerCircleEffect3Ignore.triggerUpdateSelectedIDs.radius = 10 * 25 * 1000;
                thisTriggerCircleEffect3Ignore.triggerUpdateSelectedIDs.owners.Add("enemy1");
                thisTriggerCircleEffect3.results.Add(thisTriggerCircleEffect3Ignore);

                TriggerResultOrderUnits thisTriggerCircleEffect3Move = new TriggerResultOrderUnits();
                thisTriggerCircleEffect3Move.orderType = "move";
                // Pass 2 heads toward +Z and the other passes toward -Z. For pass 1, the start
                // (500,000, -750,000, 800,000) plus (0, 200,000, -700,000) gives a first waypoint
                // of (500,000, -550,000, 100,000).
                if (loaderIntII == 2)
                {
                    thisTriggerCircleEffect3Move.destination = loaderVector3b +
                        new Vector3(0 * 25 * 40, 8 * 25 * 1000, 28 * 25 * 1000);
                }
                else
                {
                    thisTriggerCircleEffect3Move.destination = loaderVector3b +
                        new Vector3(0 * 25 * 40, 8 * 25 * 1000, -28 * 25 * 1000);
                }
                thisTriggerCircleEffect3Move.updateSelectedIDs = true;
                // clearMoveOrders is true on the first waypoint only, so any earlier orders are
                // dropped before it is given.
                thisTriggerCircleEffect3Move.clearMoveOrders = true;
                thisTriggerCircleEffect3Move.triggerUpdateSelectedIDs.entireMap = false;
                thisTriggerCircleEffect3Move.triggerUpdateSelectedIDs.matchType = false;
                thisTriggerCircleEffect3Move.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerCircleEffect3Move.triggerUpdateSelectedIDs.position = loaderVector3b;
                thisTriggerCircleEffect3Move.triggerUpdateSelectedIDs.radius = 10 * 25 * 1000;
                thisTriggerCircleEffect3Move.triggerUpdateSelectedIDs.owners.Add("enemy1");
                thisTriggerCircleEffect3.results.Add(thisTriggerCircleEffect3Move);

                // The second waypoint adds (0, 750,000, ±700,000), lifting Y from -750,000 to
                // exactly 0. Pass 1 ends at (500,000, 0, 100,000), pass 2 at (-250,000, 0,
                // -200,000) and pass 3 at (-600,000, 0, 500,000).
                thisTriggerCircleEffect3Move = new TriggerResultOrderUnits();
                thisTriggerCircleEffect3Move.orderType = "move";
                if (loaderIntII == 2)
                {
                    thisTriggerCircleEffect3Move.destination = loaderVector3b +
                        new Vector3(0 * 25 * 40, 30 * 25 * 1000, 28 * 25 * 1000);
                }
                else
                {
                    thisTriggerCircleEffect3Move.destination = loaderVector3b +
                        new Vector3(0 * 25 * 40, 30 * 25 * 1000, -28 * 25 * 1000);
                }
                thisTriggerCircleEffect3Move.updateSelectedIDs = true;
                // clearMoveOrders is false here, so this order does not wipe the first waypoint
                // given just before it.
                thisTriggerCircleEffect3Move.clearMoveOrders = false;
                thisTriggerCircleEffect3Move.triggerUpdateSelectedIDs.entireMap = false;
                thisTriggerCircleEffect3Move.triggerUpdateSelectedIDs.matchType = false;
                thisTriggerCircleEffect3Move.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerCircleEffect3Move.triggerUpdateSelectedIDs.position = loaderVector3b;
                thisTriggerCircleEffect3Move.triggerUpdateSelectedIDs.radius = 10 * 25 * 1000;
                thisTriggerCircleEffect3Move.triggerUpdateSelectedIDs.owners.Add("enemy1");
                thisTriggerCircleEffect3.results.Add(thisTriggerCircleEffect3Move);

                triggers.Add(thisTriggerCircleEffect3);

                Trigger thisTriggerCircleEffect4 = new Trigger();
                // testCircle4_n waits on testCircle3_n plus a 45 timer. It then sets ignoreUnit
                // false for enemy1 non-building units across the whole map.
                thisTriggerCircleEffect4.idString = "testCircle4_" + loaderIntII;
                thisTriggerCircleEffect4.triggerSets.Add(1);

                TriggerConditionTriggersCompleted thisTriggerCircleEffect4Condition = new TriggerConditionTriggersCompleted();
                thisTriggerCircleEffect4Condition.triggerStrings.Add(
                    "testCircle3_" + loaderIntII);
                thisTriggerCircleEffect4.conditions.Add(thisTriggerCircleEffect4Condition);

                TriggerConditionTimer thisTriggerEffect4Condition = new TriggerConditionTimer();
                thisTriggerEffect4Condition.timeRemaining = 45;
                thisTriggerEffect4Condition.tiedToSystem = true;
                thisTriggerCircleEffect4.conditions.Add(thisTriggerEffect4Condition);

                TriggerResultIgnoreUnitAI thisTriggerCircleEffect4Ignore = new
                    TriggerResultIgnoreUnitAI();
                thisTriggerCircleEffect4Ignore.Init(inGame);
                thisTriggerCircleEffect4Ignore.ignoreUnit = false;
                thisTriggerCircleEffect4Ignore.updateSelectedIDs = true;
                thisTriggerCircleEffect4Ignore.triggerUpdateSelectedIDs.entireMap = true;
                thisTriggerCircleEffect4Ignore.triggerUpdateSelectedIDs.matchType = false;
                thisTriggerCircleEffect4Ignore.triggerUpdateSelectedIDs.matchPlayer = true;
                // excludeBuildings keeps every enemy1 building out of this selection, including
                // the shipyards targeted by ignoreUnits1.
                thisTriggerCircleEffect4Ignore.triggerUpdateSelectedIDs.excludeBuildings = true;
                thisTriggerCircleEffect4Ignore.triggerUpdateSelectedIDs.owners.Add("enemy1");
                thisTriggerCircleEffect4.results.Add(thisTriggerCircleEffect4Ignore);

                triggers.Add(thisTriggerCircleEffect4);

                //replace building.
                Trigger thisTriggerCircleEffect5 = new Trigger();
                // buildNewMCS{n} waits on the same health trigger as testCircle1_n. It funds
                // enemy1, rewrites its build orders, orders ships from the matching shipyards and
                // builds an MCSModule.
                thisTriggerCircleEffect5.idString = "buildNewMCS" + loaderIntII;
                thisTriggerCircleEffect5.triggerSets.Add(1);

                TriggerConditionTriggersCompleted thisTriggerCircleEffect5Condition = new TriggerConditionTriggersCompleted();
                thisTriggerCircleEffect5Condition.triggerStrings.Add(
                    loaderStringI);
                thisTriggerCircleEffect5.conditions.Add(thisTriggerCircleEffect5Condition);

                TriggerResultGiveMoney thisTriggerCircleEffect5Result1 = new
                    TriggerResultGiveMoney();
                thisTriggerCircleEffect5Result1.player = "enemy1";
                // Enemy1 receives a cash injection at each phase. Normal adds 50,000 of each to
                // the phase amount. Hard adds 100,000 of each to the phase amount.
                thisTriggerCircleEffect5Result1.ore = 200000;
                thisTriggerCircleEffect5Result1.credits = 100000;
                // For example, pass 1 on normal gives 250,000 ore and 150,000 credits, and pass 3
                // on hard gives 450,000 of each. Easy keeps the base amounts.
                if (loaderIntII == 2)
                {
                    thisTriggerCircleEffect5Result1.ore = 300000;
                    thisTriggerCircleEffect5Result1.credits = 300000;
                }
                if (loaderIntII == 3)
                {
                    thisTriggerCircleEffect5Result1.ore = 350000;
                    thisTriggerCircleEffect5Result1.credits = 350000;
                }
                if (inGame.campaignData.difficulty == "normal")
                {
                    thisTriggerCircleEffect5Result1.ore += 50000;
                    thisTriggerCircleEffect5Result1.credits += 50000;
                }
                if (inGame.campaignData.difficulty == "hard")
                {
                    thisTriggerCircleEffect5Result1.ore += 100000;
                    thisTriggerCircleEffect5Result1.credits += 100000;
                }
                thisTriggerCircleEffect5.results.Add(thisTriggerCircleEffect5Result1);

                // Pass 1 clears all of enemy1's build orders, then adds a reactor, refinery,
                // fighterShipyard, reactor and fighterShipyard to modulesToAddInitial in that
                // order.
                if (loaderIntII == 1)
                {
                    TriggerResultChangeBuildOrder thisTriggerCircleEffect5Result2 = new
                        TriggerResultChangeBuildOrder();
                    thisTriggerCircleEffect5Result2.owner = "enemy1";
                    thisTriggerCircleEffect5Result2.clearAllBuildOrders = true;

                    CompBuildOrderObject loaderBuildOrderObject =
                            new CompBuildOrderObject();
                    loaderBuildOrderObject.
                objectToBuild = "reactor";
                    // Reactors are placed at (-20,000, 0, -20,000) and the other modules at
                    // (20,000, 0, 20,000), which is 20 × 25 × 40 on each axis. Every entry sets
                    // buildAtEachBase with rotation π.
                    loaderBuildOrderObject.
                    buildPosition = new Vector3(-20 * 25 * 40, 0, -20 * 25 * 40);
                    loaderBuildOrderObject.
                buildingRotation =
                            (float)Math.PI;
                    loaderBuildOrderObject.
                buildAtEachBase = true;
                    thisTriggerCircleEffect5Result2.modulesToAddInitial.Add
                        (loaderBuildOrderObject);

                    loaderBuildOrderObject =
                        new CompBuildOrderObject();
                    loaderBuildOrderObject.
                objectToBuild = "refinery";
                    loaderBuildOrderObject.
                    buildPosition = new Vector3(20 * 25 * 40, 0, 20 * 25 * 40);
                    loaderBuildOrderObject.
                buildingRotation =
                            (float)Math.PI;
                    loaderBuildOrderObject.
                buildAtEachBase = true;
                    thisTriggerCircleEffect5Result2.modulesToAddInitial.Add
                        (loaderBuildOrderObject);

                    loaderBuildOrderObject =
                        new CompBuildOrderObject();
                    loaderBuildOrderObject.
                objectToBuild = "fighterShipyard";
                    loaderBuildOrderObject.
                    buildPosition = new Vector3(20 * 25 * 40, 0, 20 * 25 * 40);
                    loaderBuildOrderObject.
                buildingRotation =
                            (float)Math.PI;
                    loaderBuildOrderObject.
                buildAtEachBase = true;
                    thisTriggerCircleEffect5Result2.modulesToAddInitial.Add
                        (loaderBuildOrderObject);

                    loaderBuildOrderObject =
                        new CompBuildOrderObject();
                    loaderBuildOrderObject.
                objectToBuild = "reactor";
                    loaderBuildOrderObject.
                    buildPosition = new Vector3(-20 * 25 * 40, 0, -20 * 25 * 40);
                    loaderBuildOrderObject.
                buildingRotation =
                            (float)Math.PI;
                    loaderBuildOrderObject.
                buildAtEachBase = true;
                    thisTriggerCircleEffect5Result2.modulesToAddInitial.Add
                        (loaderBuildOrderObject);

                    loaderBuildOrderObject =
                        new CompBuildOrderObject();
                    loaderBuildOrderObject.
                objectToBuild = "fighterShipyard";
                    loaderBuildOrderObject.
                    buildPosition = new Vector3(20 * 25 * 40, 0, 20 * 25 * 40);
                    loaderBuildOrderObject.
                buildingRotation =
                            (float)Math.PI;
                    loaderBuildOrderObject.
                buildAtEachBase = true;
                    thisTriggerCircleEffect5Result2.modulesToAddInitial.Add
                        (loaderBuildOrderObject);

                    // Caps for pass 1: one refinery, up to 3 fighter shipyards, and zero frigate
                    // and cruiser shipyards. The defensive build override is turned off.
                    thisTriggerCircleEffect5Result2.changeMaxRefs = true;
                    thisTriggerCircleEffect5Result2.maxRefs = 1;
                    thisTriggerCircleEffect5Result2.changeMaxCruiserShipyards = true;
                    thisTriggerCircleEffect5Result2.maxCruiserShipyards = 0;
                    thisTriggerCircleEffect5Result2.changeMaxFrigateShipyards = true;
                    thisTriggerCircleEffect5Result2.maxFrigateShipyards = 0;
                    thisTriggerCircleEffect5Result2.changeMaxFighterShipyards = true;
                    thisTriggerCircleEffect5Result2.maxFighterShipyards = 3;
                    thisTriggerCircleEffect5Result2.changeAllowDefensiveBuildOverride = true;
                    thisTriggerCircleEffect5Result2.allowDefensiveBuildOverride = false;

                    thisTriggerCircleEffect5.results.Add(thisTriggerCircleEffect5Result2);
                }
                // Pass 2 has the same shape as pass 1, with frigateShipyard in the module list.
                // The caps move to 3 frigate shipyards and 0 fighter shipyards.
                if (loaderIntII == 2)
                {
                    TriggerResultChangeBuildOrder thisTriggerCircleEffect5Result2 = new
                        TriggerResultChangeBuildOrder();
                    thisTriggerCircleEffect5Result2.owner = "enemy1";
                    thisTriggerCircleEffect5Result2.clearAllBuildOrders = true;

                    CompBuildOrderObject loaderBuildOrderObject =
                            new CompBuildOrderObject();
                    loaderBuildOrderObject.
                objectToBuild = "reactor";
                    loaderBuildOrderObject.
                    buildPosition = new Vector3(-20 * 25 * 40, 0, -20 * 25 * 40);
                    loaderBuildOrderObject.
                buildingRotation =
                            (float)Math.PI;
                    loaderBuildOrderObject.
                buildAtEachBase = true;
                    thisTriggerCircleEffect5Result2.modulesToAddInitial.Add
                        (loaderBuildOrderObject);

                    loaderBuildOrderObject =
                        new CompBuildOrderObject();
                    loaderBuildOrderObject.
                objectToBuild = "refinery";
                    loaderBuildOrderObject.
                    buildPosition = new Vector3(20 * 25 * 40, 0, 20 * 25 * 40);
                    loaderBuildOrderObject.
                buildingRotation =
                            (float)Math.PI;
                    loaderBuildOrderObject.
                buildAtEachBase = true;
                    thisTriggerCircleEffect5Result2.modulesToAddInitial.Add
                        (loaderBuildOrderObject);

                    loaderBuildOrderObject =
                        new CompBuildOrderObject();
                    loaderBuildOrderObject.
                objectToBuild = "frigateShipyard";
                    loaderBuildOrderObject.
                    buildPosition = new Vector3(20 * 25 * 40, 0, 20 * 25 * 40);
                    loaderBuildOrderObject.
                buildingRotation =
                            (float)Math.PI;
                    loaderBuildOrderObject.
                buildAtEachBase = true;
                    thisTriggerCircleEffect5Result2.modulesToAddInitial.Add
                        (loaderBuildOrderObject);

                    loaderBuildOrderObject =
                        new CompBuildOrderObject();
                    loaderBuildOrderObject.
                objectToBuild = "reactor";
                    loaderBuildOrderObject.
                    buildPosition = new Vector3(-20 * 25 * 40, 0, -20 * 25 * 40);
                    loaderBuildOrderObject.
                buildingRotation =
                            (float)Math.PI;
                    loaderBuildOrderObject.
                buildAtEachBase = true;
                    thisTriggerCircleEffect5Result2.modulesToAddInitial.Add
                        (loaderBuildOrderObject);

                    loaderBuildOrderObject =
                        new CompBuildOrderObject();
                    loaderBuildOrderObject.
                objectToBuild = "frigateShipyard";
                    loaderBuildOrderObject.
                    buildPosition = new Vector3(20 * 25 * 40, 0, 20 * 25 * 40);
                    loaderBuildOrderObject.
                buildingRotation =
                            (float)Math.PI;
                    loaderBuildOrderObject.
                buildAtEachBase = true;
                    thisTriggerCircleEffect5Result2.modulesToAddInitial.Add
                        (loaderBuildOrderObject);

                    thisTriggerCircleEffect5Result2.changeMaxRefs = true;
                    thisTriggerCircleEffect5Result2.maxRefs = 1;
                    thisTriggerCircleEffect5Result2.changeMaxCruiserShipyards = true;
                    thisTriggerCircleEffect5Result2.maxCruiserShipyards = 0;
                    thisTriggerCircleEffect5Result2.changeMaxFrigateShipyards = true;
                    thisTriggerCircleEffect5Result2.maxFrigateShipyards = 3;
                    thisTriggerCircleEffect5Result2.changeMaxFighterShipyards = true;
                    thisTriggerCircleEffect5Result2.maxFighterShipyards = 0;
                    thisTriggerCircleEffect5Result2.changeAllowDefensiveBuildOverride = true;
                    thisTriggerCircleEffect5Result2.allowDefensiveBuildOverride = false;

                    thisTriggerCircleEffect5.results.Add(thisTriggerCircleEffect5Result2);
                }

                // Pass 3 adds a reactor, refinery, reactor and cruiserShipyard, then caps cruiser
                // shipyards at 2 and fighter and frigate shipyards at 0.
                if (loaderIntII == 3)
                {
                    TriggerResultChangeBuildOrder thisTriggerCircleEffect5Result2 = new
                        TriggerResultChangeBuildOrder();
                    thisTriggerCircleEffect5Result2.owner = "enemy1";
                    thisTriggerCircleEffect5Result2.clearAllBuildOrders = true;

                    CompBuildOrderObject loaderBuildOrderObject =
                            new CompBuildOrderObject();
                    loaderBuildOrderObject.
                objectToBuild = "reactor";
                    loaderBuildOrderObject.
                    buildPosition = new Vector3(-20 * 25 * 40, 0, -20 * 25 * 40);
                    loaderBuildOrderObject.
                buildingRotation =
                            (float)Math.PI;
                    loaderBuildOrderObject.
                buildAtEachBase = true;
                    thisTriggerCircleEffect5Result2.modulesToAddInitial.Add
                        (loaderBuildOrderObject);

                    loaderBuildOrderObject =
                        new CompBuildOrderObject();
                    loaderBuildOrderObject.
                objectToBuild = "refinery";
                    loaderBuildOrderObject.
                    buildPosition = new Vector3(20 * 25 * 40, 0, 20 * 25 * 40);
                    loaderBuildOrderObject.
                buildingRotation =
                            (float)Math.PI;
                    loaderBuildOrderObject.
                buildAtEachBase = true;
                    thisTriggerCircleEffect5Result2.modulesToAddInitial.Add
                        (loaderBuildOrderObject);

                    loaderBuildOrderObject =
                        new CompBuildOrderObject();
                    loaderBuildOrderObject.
                objectToBuild = "reactor";
                    loaderBuildOrderObject.
                    buildPosition = new Vector3(-20 * 25 * 40, 0, -20 * 25 * 40);
                    loaderBuildOrderObject.
                buildingRotation =
                            (float)Math.PI;
                    loaderBuildOrderObject.
                buildAtEachBase = true;
                    thisTriggerCircleEffect5Result2.modulesToAddInitial.Add
                        (loaderBuildOrderObject);

                    loaderBuildOrderObject =
                        new CompBuildOrderObject();
                    loaderBuildOrderObject.
                objectToBuild = "cruiserShipyard";
                    loaderBuildOrderObject.
                    buildPosition = new Vector3(20 * 25 * 40, 0, 20 * 25 * 40);
                    loaderBuildOrderObject.
                buildingRotation =
                            (float)Math.PI;
                    loaderBuildOrderObject.
                buildAtEachBase = true;
                    thisTriggerCircleEffect5Result2.modulesToAddInitial.Add
                        (loaderBuildOrderObject);

                    thisTriggerCircleEffect5Result2.changeMaxRefs = true;
                    thisTriggerCircleEffect5Result2.maxRefs = 1;
                    thisTriggerCircleEffect5Result2.changeMaxCruiserShipyards = true;
                    thisTriggerCircleEffect5Result2.maxCruiserShipyards = 2;
                    thisTriggerCircleEffect5Result2.changeMaxFrigateShipyards = true;
                    thisTriggerCircleEffect5Result2.maxFrigateShipyards = 0;
                    thisTriggerCircleEffect5Result2.changeMaxFighterShipyards = true;
                    thisTriggerCircleEffect5Result2.maxFighterShipyards = 0;
                    thisTriggerCircleEffect5Result2.changeAllowDefensiveBuildOverride = true;
                    thisTriggerCircleEffect5Result2.allowDefensiveBuildOverride = false;

                    thisTriggerCircleEffect5.results.Add(thisTriggerCircleEffect5Result2);
                }

                // Pass 1 orders ships from every enemy1 fighterShipyard on the map.
                // unitTypeToBuild is 1 on easy and 3 on normal or hard.
                if (loaderIntII == 1)
                {
                    TriggerResultBuildUnit thisTriggerCircleEffect5Result3 = new
                        TriggerResultBuildUnit();
                    thisTriggerCircleEffect5Result3.updateSelectedIDs = true;
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.entireMap = true;
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.matchType = true;
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.matchPlayer = true;
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.unitTypes.Add("fighterShipyard");
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.owners.Add("enemy1");
                    thisTriggerCircleEffect5Result3.unitTypeToBuild = 1;
                    if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.
                        difficulty == "hard")
                    {
                        thisTriggerCircleEffect5Result3.unitTypeToBuild = 3;
                    }

                    // The count depends on difficulty: 7 on easy, 8 on normal, and 10 on hard or
                    // any other value. clearBuildQueue is set on every build-unit result in this
                    // loop.
                    if (inGame.campaignData.difficulty == "easy")
                    {
                        thisTriggerCircleEffect5Result3.numberToBuild = 7;
                    }
                    else if (inGame.campaignData.difficulty == "normal")
                    {
                        thisTriggerCircleEffect5Result3.numberToBuild = 8;
                    }
                    else
                    {
                        thisTriggerCircleEffect5Result3.numberToBuild = 10;
                    }
                    thisTriggerCircleEffect5Result3.clearBuildQueue = true;
                    thisTriggerCircleEffect5.results.Add(thisTriggerCircleEffect5Result3);
                }

                if (loaderIntII == 2)
                {
                    TriggerResultBuildUnit thisTriggerCircleEffect5Result3 = new
                        TriggerResultBuildUnit();
                    thisTriggerCircleEffect5Result3.updateSelectedIDs = true;
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.entireMap = true;
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.matchType = true;
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.matchPlayer = true;
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.unitTypes.Add("frigateShipyard");
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.owners.Add("enemy1");
                    // Pass 2 uses the frigate shipyards with unit type 2 on normal or hard and 1
                    // otherwise. It orders five on every difficulty.
                    thisTriggerCircleEffect5Result3.unitTypeToBuild = 1;
                    if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.
                        difficulty == "hard")
                    {
                        thisTriggerCircleEffect5Result3.unitTypeToBuild = 2;
                    }

                    thisTriggerCircleEffect5Result3.numberToBuild = 5;
                    thisTriggerCircleEffect5Result3.clearBuildQueue = true;
                    thisTriggerCircleEffect5.results.Add(thisTriggerCircleEffect5Result3);
                }

                if (loaderIntII == 3)
                {
                    TriggerResultBuildUnit thisTriggerCircleEffect5Result3 = new
                        TriggerResultBuildUnit();
                    thisTriggerCircleEffect5Result3.updateSelectedIDs = true;
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.entireMap = true;
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.matchType = true;
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.matchPlayer = true;
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.unitTypes.Add("cruiserShipyard");
                    thisTriggerCircleEffect5Result3.triggerUpdateSelectedIDs.owners.Add("enemy1");
                    // Pass 3 uses unit type 1 at the cruiser shipyards on every difficulty and
                    // orders two.
                    thisTriggerCircleEffect5Result3.unitTypeToBuild = 1;

                    thisTriggerCircleEffect5Result3.numberToBuild = 2;
                    thisTriggerCircleEffect5Result3.clearBuildQueue = true;
                    thisTriggerCircleEffect5.results.Add(thisTriggerCircleEffect5Result3);
                }

                TriggerResultBuildModule thisTriggerCircleEffect5Result4 = new
                    TriggerResultBuildModule();

                // The MCSModule is built at offset loaderVector3 with rotation 0. The anchor is
                // the enemy1 CommandCenter found within 100,000 of the origin. shieldNewMCS{n}
                // then selects units by this same type name.
                thisTriggerCircleEffect5Result4.unitTypeToBuild = "MCSModule";
                thisTriggerCircleEffect5Result4.buildOffset = loaderVector3;

                thisTriggerCircleEffect5Result4.rotation = 0;

                thisTriggerCircleEffect5Result4.updateSelectedIDs = true;
                thisTriggerCircleEffect5Result4.triggerUpdateSelectedIDs.entireMap = false;
                thisTriggerCircleEffect5Result4.triggerUpdateSelectedIDs.position = new Vector3
                    (0, 0, 0);
                thisTriggerCircleEffect5Result4.triggerUpdateSelectedIDs.radius = 4 * 25 * 1000;
                thisTriggerCircleEffect5Result4.triggerUpdateSelectedIDs.matchType = true;
                thisTriggerCircleEffect5Result4.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerCircleEffect5Result4.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                thisTriggerCircleEffect5Result4.triggerUpdateSelectedIDs.owners.Add("enemy1");
                thisTriggerCircleEffect5.results.Add(thisTriggerCircleEffect5Result4);

                triggers.Add(thisTriggerCircleEffect5);

                // ** shield module
                Trigger thisTriggerCircleEffect6 = new Trigger();
                // shieldNewMCS{n} waits on the same health trigger plus a 0.5 timer.
                // buildNewMCS{n} waits on that health trigger alone, so it gets the chance to act
                // before this buff.
                thisTriggerCircleEffect6.idString = "shieldNewMCS" + loaderIntII;
                thisTriggerCircleEffect6.triggerSets.Add(1);

                TriggerConditionTriggersCompleted thisTriggerCircleEffect6Condition = new TriggerConditionTriggersCompleted();
                thisTriggerCircleEffect6Condition.triggerStrings.Add(
                    loaderStringI);
                thisTriggerCircleEffect6.conditions.Add(thisTriggerCircleEffect6Condition);

                TriggerConditionTimer thisTriggerCircleEffect6Condition2 = new
                    TriggerConditionTimer();
                thisTriggerCircleEffect6Condition2.timeRemaining = .5f;
                thisTriggerCircleEffect6Condition2.tiedToSystem = true;
                thisTriggerCircleEffect6.conditions.Add(thisTriggerCircleEffect6Condition2);

                TriggerResultBuffUnits thisTriggerCircleEffect6Result = new
                    TriggerResultBuffUnits();
                thisTriggerCircleEffect6Result.updateSelectedIDs = true;
                thisTriggerCircleEffect6Result.triggerUpdateSelectedIDs.entireMap = false;
                thisTriggerCircleEffect6Result.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                // Applies armorBuff at strength 0, with no time limit, to every enemy1 MCSModule
                // within 300,000 (12 × 25 × 1000) of the origin.
                thisTriggerCircleEffect6Result.triggerUpdateSelectedIDs.radius = 12 * 25 * 
                    1000;
                thisTriggerCircleEffect6Result.triggerUpdateSelectedIDs.matchType = true;
                thisTriggerCircleEffect6Result.triggerUpdateSelectedIDs.unitTypes.Add("MCSModule");
                thisTriggerCircleEffect6Result.triggerUpdateSelectedIDs.matchPlayer = true;
                thisTriggerCircleEffect6Result.triggerUpdateSelectedIDs.owners.Add("enemy1");
                thisTriggerCircleEffect6Result.buffType = "armorBuff";
                thisTriggerCircleEffect6Result.buffStrength = 0;
                thisTriggerCircleEffect6Result.buffInfiniteTime = true;
                thisTriggerCircleEffect6.results.Add(thisTriggerCircleEffect6Result);

                triggers.Add(thisTriggerCircleEffect6);
            }

            //# when boss reaches death
            // bossDestroyModules
            Trigger thisTriggerDestroyModules = new Trigger();
            // bossDestroyModules belongs to sets 1 to 3. It checks the CommandCenter against a
            // 0.01 threshold, the lowest of all the health checks here.
            thisTriggerDestroyModules.idString = "bossDestroyModules";
            thisTriggerDestroyModules.triggerSets.Add(1);
            thisTriggerDestroyModules.triggerSets.Add(2);
            thisTriggerDestroyModules.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck thisTriggerDestroyModulesCondition = new TriggerConditionUnitHealthCheck();
            thisTriggerDestroyModulesCondition.updateSelectedIDs = true;
            thisTriggerDestroyModulesCondition.triggerUpdateSelectedIDs.entireMap = false;
            thisTriggerDestroyModulesCondition.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            thisTriggerDestroyModulesCondition.triggerUpdateSelectedIDs.radius = 4 * 25 * 1000;
            thisTriggerDestroyModulesCondition.triggerUpdateSelectedIDs.matchType = true;
            thisTriggerDestroyModulesCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            thisTriggerDestroyModulesCondition.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            thisTriggerDestroyModulesCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            thisTriggerDestroyModulesCondition.healthPercent = 0.01f;
            thisTriggerDestroyModules.conditions.Add(thisTriggerDestroyModulesCondition);

            TriggerResultDestroyUnits thisTriggerDestroyModulesResult = new TriggerResultDestroyUnits();
            thisTriggerDestroyModulesResult.updateSelectedIDs = true;
            thisTriggerDestroyModulesResult.triggerUpdateSelectedIDs.entireMap = false;
            thisTriggerDestroyModulesResult.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            // Destroys every enemy1 unit within 500,000 (20 × 25 × 1000) of the origin except
            // units of type CommandCenter, which excludeType leaves out. matchType is off, so
            // every other type is caught.
            thisTriggerDestroyModulesResult.triggerUpdateSelectedIDs.radius = 20 * 25 * 1000;
            thisTriggerDestroyModulesResult.triggerUpdateSelectedIDs.matchPlayer = true;
            thisTriggerDestroyModulesResult.triggerUpdateSelectedIDs.matchType = false;
            thisTriggerDestroyModulesResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            thisTriggerDestroyModulesResult.triggerUpdateSelectedIDs.excludeType = true;
            thisTriggerDestroyModulesResult.triggerUpdateSelectedIDs.excludedTypes.Add("CommandCenter");
            thisTriggerDestroyModules.results.Add(thisTriggerDestroyModulesResult);

            triggers.Add(thisTriggerDestroyModules);

            // victoryPreConditions
            Trigger thisTriggerVictoryPreConditions = new Trigger();
            // victoryPreConditions checks that the enemy1 CommandCenter within 10,000 (10 × 25 ×
            // 40) of the origin has been destroyed.
            thisTriggerVictoryPreConditions.idString = "victoryPreConditions";
            thisTriggerVictoryPreConditions.triggerSets.Add(1);

            TriggerConditionUnitsDestroyed thisTriggerVPCCondition = new
                TriggerConditionUnitsDestroyed();
            thisTriggerVPCCondition.updateSelectedIDs = true;
            thisTriggerVPCCondition.triggerUpdateSelectedIDs.entireMap = false;
            thisTriggerVPCCondition.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            thisTriggerVPCCondition.triggerUpdateSelectedIDs.radius = 10 * 25 * 40;
            thisTriggerVPCCondition.triggerUpdateSelectedIDs.matchType = true;
            thisTriggerVPCCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            thisTriggerVPCCondition.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            thisTriggerVPCCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            thisTriggerVictoryPreConditions.conditions.Add(thisTriggerVPCCondition);

            triggers.Add(thisTriggerVictoryPreConditions);

            // victoryConditions
            Trigger thisTriggerVictory1 = new Trigger();
            // victoryConditions is the id that the winning battle outcome lists in
            // outcomeConditionTriggers, so this trigger is how a win is recognized.
            thisTriggerVictory1.idString = "victoryConditions";
            thisTriggerVictory1.triggerSets.Add(1);
            // make sure victory pre conditions got satisfied
            TriggerConditionTriggersCompleted thisTriggerVictoryCondition = new
                TriggerConditionTriggersCompleted();
            thisTriggerVictoryCondition.triggerStrings.Add(
                "victoryPreConditions");
            thisTriggerVictory1.conditions.Add(thisTriggerVictoryCondition);

            TriggerConditionTimer thisVictoryTrigger1Condition = new TriggerConditionTimer();
            thisVictoryTrigger1Condition.timeRemaining = 1;
            // This 1 timer is the only one here that is not tied to the system, and the only one
            // with waitForOtherConditions set.
            thisVictoryTrigger1Condition.tiedToSystem = false;
            thisVictoryTrigger1Condition.waitForOtherConditions = true;
            thisTriggerVictory1.conditions.Add(thisVictoryTrigger1Condition);

            // AddVictoryTriggerResults fills this trigger's results before it joins triggers, so
            // the trigger is added with its results already in place.
            AddVictoryTriggerResults(inGame, thisTriggerVictory1);

            triggers.Add(thisTriggerVictory1);
        }

    }
}
