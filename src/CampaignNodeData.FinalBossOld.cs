/*
 * Builds one campaign node's setup as data on this CampaignNodeData instance: a boss fight against
 * a single enemy fleet built around a command center at the origin. NodeFinalBossOld sets the map
 * and supply fields, replaces enemyPlayers with that fleet, appends four dialogue screens that
 * jump to each other by list index, and appends triggers. The triggers are tied to the battle
 * option through trigger set 1 and to the victory outcome through idString names. The victory
 * outcome waits on the victoryConditions trigger, which in turn waits on victoryPreConditions, so
 * those strings must stay matched. Difficulty, read from inGame.campaignData, picks the shield and
 * armor values.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Reads difficulty and zoneType from inGame.campaignData, and passes inSeed only to the
        /// two InitDialogue calls for the results conversations. Only enemyPlayers is cleared, so
        /// dialogueScreens and triggers are appended to. The screen indices used below (0, 1 and 2)
        /// match the order of the adds only when dialogueScreens is empty on entry.
        /// </summary>
        public void NodeFinalBossOld(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "finalBoss";
            // Both sides are 4,500,000 minus 300,000, which is 4,200,000 units; every portal
            // coordinate set below stays under 2,100,000, half of that size.
            levelSystemWidth = 4500000 - 300000;
            levelSystemLength = 4500000 - 300000;
            levelType = (int)LevelType.CorporateConflict;
            // Zero multipliers make any salvage scaled by them zero; the battle option instead
            // sets fixed amounts of 750 credits and 1500 ore.
            salvagesCreditsMultiplier = 0.0f;
            salvagesOreMultiplier = 0.0f;
            matchPlayerFleetMultiplier = 0.5f;
            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 750;
            allowCommandShip = false;
            allowFlagship = true;
            // The player portal goes at (-1,500,000, 0, -1,500,000), about 2,121,000 units from
            // the origin where the command center is pinned, and diagonally across from the enemy
            // portal.
            hasCustomPortalPosition = true;
            portalPosition = new Vector3(-1500000.0f, 0, -1500000.0f);
            // The defeat outcome below also routes its final screen back to screen 0.
            retriable = true;

            // Clearing first leaves enemy1 as the only entry in enemyPlayers, whatever was there
            // before.
            enemyPlayers.Clear();
            //Enemy1 is the faction defending the node from the player

            levelType = (int)LevelType.CorporateConflict;
            // enemy1 is the only fleet built here. Every trigger selection below matches it
            // through owners.Add("enemy1"), and so does the battle option's enemiesList, so
            // renaming the owner means renaming all of those strings.
            CampaignFleetData enemy1 = new CampaignFleetData();
            enemy1.owner = "enemy1";
            enemy1.faction = "empire";
            enemy1.campaignRushOverride = true;
            enemy1.color = Color.Red;
            enemy1.team = (int)Team.EnemyFaction;
            enemy1.hasFleetPortal = true;

            // Scouts, normal behaviors and production are all switched off for this fleet, leaving
            // fleetMakeup below as the description of what it fields.
            enemy1.scoutsEnabled = false;
            enemy1.useNormalBehaviors = false;

            enemy1.productionEnabled = false;

            enemy1.minimumConfrontation = 10;

            // The enemy portal sits at (1,750,000, 0, 1,850,000), on the far side of the origin
            // from the player's portal.
            enemy1.hasCustomPortalPosition = true;
            enemy1.customPortalPosition = new Vector3(1750000, 0, 1850000);
            // Makeup entries are appended in order: first one UFighterGroup, then the command
            // center with its buildings.
            CampaignFleetMakeup fleet1 = new CampaignFleetMakeup();
            fleet1.type = "UFighterGroup";
            fleet1.number = 1;
            enemy1.fleetMakeup.Add(fleet1);

            fleet1 = new CampaignFleetMakeup();
            fleet1.type = "CommandCenter";
            fleet1.percent = 0.0f;
            fleet1.number = 1;
            // Pinning the command center to the origin matters below: every selection centered on
            // (0, 0, 0), with radius 10,000 or 200,000, relies on it being there.
            fleet1.hasSpecialStartPos = true;
            fleet1.specialStartPos = new Vector3(0, 0, 0);
            // Each SubSystemBuilding pairs a type string with an offset vector. A new instance is
            // normally created before its fields are set, so that each entry keeps its own offset.
            SubSystemBuilding targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "reactor";
            // If this offset is applied from the command center at the origin, the two reactors at
            // x of plus or minus 150,000 and z of -150,000 sit about 212,132 units out. That is
            // beyond the 200,000 radius that the introMessage and highlightBoss0 selections use.
            targetBuilding.offset = new Vector3(-150000, 0, -150000);
            fleet1.subSystemBuildings.Add(targetBuilding);
            fleet1.subSystemBuildings.Add(targetBuilding);
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "reactor";
            targetBuilding.offset = new Vector3(150000, 0, -150000);
            fleet1.subSystemBuildings.Add(targetBuilding);
            fleet1.subSystemBuildings.Add(targetBuilding);
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "reactor";
            targetBuilding.offset = new Vector3(-30000, 0, -50000);
            fleet1.subSystemBuildings.Add(targetBuilding);
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "reactor";
            targetBuilding.offset = new Vector3(30000, 0, -50000);
            fleet1.subSystemBuildings.Add(targetBuilding);
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "fighterShipyard";
            targetBuilding.offset = new Vector3(-50000, 0, 0);
            fleet1.subSystemBuildings.Add(targetBuilding);
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "frigateShipyard";
            targetBuilding.offset = new Vector3(50000, 0, 0);
            fleet1.subSystemBuildings.Add(targetBuilding);
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "reactor";
            targetBuilding.offset = new Vector3(-50000, 0, 50000);
            fleet1.subSystemBuildings.Add(targetBuilding);
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "reactor";
            targetBuilding.offset = new Vector3(50000, 0, 50000);
            fleet1.subSystemBuildings.Add(targetBuilding);
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "reactor";
            targetBuilding.offset = new Vector3(-30000, 0, 50000);
            fleet1.subSystemBuildings.Add(targetBuilding);
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "reactor";
            targetBuilding.offset = new Vector3(30000, 0, 50000);
            fleet1.subSystemBuildings.Add(targetBuilding);
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "reactor";
            targetBuilding.offset = new Vector3(-30000, 0, 50000);
            fleet1.subSystemBuildings.Add(targetBuilding);
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "reactor";
            targetBuilding.offset = new Vector3(30000, 0, 50000);
            fleet1.subSystemBuildings.Add(targetBuilding);
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "microwaveTransmitter";
            targetBuilding.offset = new Vector3(0, 0, -50000);
            fleet1.subSystemBuildings.Add(targetBuilding);
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "microwaveTransmitter";
            targetBuilding.offset = new Vector3(-100000, 0, 0);
            fleet1.subSystemBuildings.Add(targetBuilding);
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "microwaveTransmitter";
            targetBuilding.offset = new Vector3(0, 0, 50000);
            fleet1.subSystemBuildings.Add(targetBuilding);
            // The only waveTurret listed. waveTurret is also one of the three types left out of
            // the armor buff, the damage transfer and the first highlight below.
            targetBuilding = new SubSystemBuilding();
            targetBuilding.type = "waveTurret";
            targetBuilding.offset = new Vector3(-78000, 0, -17000);
            fleet1.subSystemBuildings.Add(targetBuilding);
            // The command center entry joins fleetMakeup only after all its buildings have been
            // added to subSystemBuildings.
            enemy1.fleetMakeup.Add(fleet1);

            enemyPlayers.Add(enemy1);


            //The immediate dialogue screens that everyone sees entering node
            CampaignDialogueData introDialogueScreen = new CampaignDialogueData();
            introDialogueScreen.eventDescription = "You have reached the end of this Corporate Zone. A corporate base is stationed in this sector in this sector along with a support fleet. In order to continue on to the next Sector you must defeat the main Command Center.";
            CampaignDialogueOption introTriggerChoice = new CampaignDialogueOption();
            introTriggerChoice.optionText = "1. Continue";
            introTriggerChoice.resultType = "changeScreen";
            // Targets the screen at position 1 of dialogueScreens, the boss taunt appended next,
            // so the entry flow runs from screen 0 to 1 and then to 2.
            introTriggerChoice.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            introDialogueScreen.dialogueOptions.Add(introTriggerChoice);
            // Appended as screen 0, which the last defeat screen sends the player back to.
            dialogueScreens.Add(introDialogueScreen);

            //The mission you get from exploring the node with your fleet
            introDialogueScreen = new CampaignDialogueData();
            introDialogueScreen.eventDescription = "So, you've discovered our secret research base. How sad that you think your antiquated ships are a match for our cutting-edge technology. You'll learn soon enough who the superior faction is.";
            introDialogueScreen.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";
            introTriggerChoice = new CampaignDialogueOption();
            introTriggerChoice.optionText = "1. Continue";
            introTriggerChoice.resultType = "changeScreen";
            // Targets screen 2, the battle screen built next.
            introTriggerChoice.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1.0f));
            introDialogueScreen.dialogueOptions.Add(introTriggerChoice);
            dialogueScreens.Add(introDialogueScreen);

            //Battle Screen
            introDialogueScreen = new CampaignDialogueData();
            // This screen object is filled in over the next block with its battle option and both
            // outcomes. It only becomes screen 2 when it is appended to dialogueScreens near the
            // end of the dialogue setup.
            introDialogueScreen.eventDescription = "This is it. You'll be facing an enemy boss in this sector, so be prepared for a tough fight. We have received intelligence reports that the Astral Tech Corp's home base is armed with an incredibly powerful energy weapon that can cause a fleet destroying shockwave. The corporation will most likely attempt to construct additional bases and build additional turrets on their main base.";
            introDialogueScreen.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]";
            introTriggerChoice = new CampaignDialogueOption();
            introTriggerChoice.optionText = "1. Battle";
            // A battle result starts the fight. triggerSet 1 is the set listed by every trigger
            // built below, and it is the only set listed by the two victory triggers.
            introTriggerChoice.resultType = "battle";
            introTriggerChoice.triggerSet = 1; //0 none, 1 or more triggers collections to run
            introTriggerChoice.enemiesList.Add("enemy1");
            introTriggerChoice.enemiesList.Add("enemy2");
            // Victory is by destroying all enemies. The victory outcome also names the
            // victoryConditions trigger, which completes once enemy1 owns no buildings and its
            // timer of 1 has then run out.
            introTriggerChoice.conditionsVictory = (int)CONDITIONS_VICTORY.DESTROY_ALL_ENEMIES;
            // Scaled salvage is zeroed here as well, leaving the fixed 750 credits and 1500 ore
            // set next.
            introTriggerChoice.salvagesCreditsMultiplier = 0;
            introTriggerChoice.salvagesOreMultiplier = 0;
            introTriggerChoice.salvagesCreditsAmount = 750;
            introTriggerChoice.salvagesOreAmount = 1500;

            //Victory Results
            CampaignBattleOutcome victoryOutcome = new CampaignBattleOutcome();
            // The outcome reads the option's triggerSet after it has been assigned, so changing
            // the value on the option moves both outcomes with it.
            victoryOutcome.triggerSet = introTriggerChoice.triggerSet;
            victoryOutcome.reconDescription = "Empty sector";
            // This string must equal the idString of the last trigger built in this method; it is
            // how the trigger list reaches this outcome.
            victoryOutcome.outcomeConditionTriggers.Add("victoryConditions");
            CampaignDialogueData engageDialogueScreen = new CampaignDialogueData();
            //load in conversation rom conversationHandler
            engageDialogueScreen.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            // resultDialogueData is an ordered list of five screens: the loaded results
            // conversation, the boss's reply, the zone-complete screen twice, then an empty-sector
            // screen.
            victoryOutcome.resultDialogueData.Add(engageDialogueScreen);
            engageDialogueScreen = new CampaignDialogueData();
            engageDialogueScreen.eventDescription = "I don't believe it! How did you manage to beat me? Next time I'll make sure there's nowhere for your pathetic fleet to hide!";
            engageDialogueScreen.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";

            CampaignDialogueOption resultOptionE = new CampaignDialogueOption();
            resultOptionE.optionText = "1. Continue";
            resultOptionE.resultType = "changeScreen";
            resultOptionE.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1.0f));

            // The reply option also lowers the relationship with the faction named "tech corp" by
            // 5.
            CampaignFactionAffect factionAffect = new CampaignFactionAffect();
            factionAffect.factionName = "tech corp";
            factionAffect.relationshipChange = -5;
            resultOptionE.factionAffects.Add(factionAffect);


            //CampaignQuest for completing the Node
            CampaignQuest q = new CampaignQuest();
            // Hidden from the quest list. Its one moveToNode objective points at this node.
            // Finishing it shows a Quest Complete screen whose continue option reloads the level
            // named destroyMiningTowers.
            q.showInQuestList = false;
            q.title = "questCaptureTowers1"; //keep the same so it overrides the last quest
            q.description = "Defeat the 2nd stage of the final boss.";
            CampaignQuestObjective qo = new CampaignQuestObjective();
            // The objective is linked to its quest by copying the title string at this point, so
            // q.title has to be set before this line.
            qo.parentQuest = q.title;
            qo.type = "moveToNode";
            // index is this node's own index field, so the objective points back at this node.
            qo.goToNodes.Add(index);
            q.objectives.Add(qo);
            CampaignDialogueData qds = new CampaignDialogueData();
            qds.eventDescription = "Quest Complete";
            qds.eventImageDescription = "[image][6.818][7.5][Pirate2][n][L][.025]\n ";
            CampaignDialogueOption qdo = new CampaignDialogueOption();
            qdo.optionText = "1. Continue";
            qdo.resultType = "continue";
            qdo.reloadLevel = true;
            qdo.levelToReload = "destroyMiningTowers";
            qds.dialogueOptions.Add(qdo);
            q.dialogueScreensWon.Add(qds);

            // The quest is given through the boss reply option on the victory path, not on entry
            // to the node.
            resultOptionE.questsToGive.Add(q);


            
            if (inGame.campaignData.zoneType != "bossRush")
            {
                AchievementData ad = new AchievementData();
                ad.type = AchievementNamespace.Achievement_Tech_Boss;
                ad = new AchievementData();
                ad.type = AchievementNamespace.Achievement_Campaign_Zone_Complete;
            }
            engageDialogueScreen.dialogueOptions.Add(resultOptionE);
            victoryOutcome.resultDialogueData.Add(engageDialogueScreen);    //victory

            engageDialogueScreen = new CampaignDialogueData();
            // Shown after the boss reply; its single option is a plain continue.
            engageDialogueScreen.eventDescription = "You have destroyed the corporate boss and can move on to the next stage of the campaign.";
            resultOptionE = new CampaignDialogueOption();
            resultOptionE.optionText = "1. Continue to Next Zone";
            resultOptionE.resultType = "continue";
            engageDialogueScreen.dialogueOptions.Add(resultOptionE);
            victoryOutcome.resultDialogueData.Add(engageDialogueScreen);

            //final resting place screen
            //we do it twice so if you get left behind the AI attempts to move again
            victoryOutcome.resultDialogueData.Add(engageDialogueScreen);
            // The last victory screen: an empty-sector notice with a continue option.
            engageDialogueScreen = new CampaignDialogueData();
            engageDialogueScreen.eventDescription = "Empty sector";
            resultOptionE = new CampaignDialogueOption();
            resultOptionE.optionText = "1. Continue";
            resultOptionE.resultType = "continue";
            engageDialogueScreen.dialogueOptions.Add(resultOptionE);
            victoryOutcome.resultDialogueData.Add(engageDialogueScreen);

            introDialogueScreen.battleOutcomes.Add(victoryOutcome);


            // The defeat outcome shares trigger set 1 but adds no outcomeConditionTriggers, unlike
            // the victory outcome.
            CampaignBattleOutcome defeatOutcome = new CampaignBattleOutcome();
            defeatOutcome.triggerSet = introTriggerChoice.triggerSet;
            defeatOutcome.reconDescription = "Empty sector";

            //defeat
            engageDialogueScreen = new CampaignDialogueData();
            //load in conversation rom conversationHandler
            engageDialogueScreen.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            // The defeat screens run in order: the loaded results conversation, a failure notice,
            // then a Try again screen.
            defeatOutcome.resultDialogueData.Add(engageDialogueScreen);
            engageDialogueScreen = new CampaignDialogueData();
            engageDialogueScreen.eventDescription = "You have failed to destroy the corporate boss.";

            resultOptionE = new CampaignDialogueOption();
            resultOptionE.optionText = "1. Continue";
            resultOptionE.resultType = "continue";
            engageDialogueScreen.dialogueOptions.Add(resultOptionE);
            defeatOutcome.resultDialogueData.Add(engageDialogueScreen);

            //final resting place screen
            engageDialogueScreen = new CampaignDialogueData();
            engageDialogueScreen.eventDescription = "Try again.";
            resultOptionE = new CampaignDialogueOption();
            resultOptionE.optionText = "1. Continue";
            resultOptionE.resultType = "changeScreen";
            // Jumps back to screen 0, the first intro screen, so the node flow can be played again
            // from the start.
            resultOptionE.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1.0f));
            engageDialogueScreen.dialogueOptions.Add(resultOptionE);
            defeatOutcome.resultDialogueData.Add(engageDialogueScreen);

            // Victory was added to battleOutcomes first, so it sits at index 0 and defeat at index
            // 1.
            introDialogueScreen.battleOutcomes.Add(defeatOutcome);


            // The battle option joins the screen only after both outcomes are attached to the
            // screen. The screen is then appended as index 2.
            introDialogueScreen.dialogueOptions.Add(introTriggerChoice);
            dialogueScreens.Add(introDialogueScreen);
            //No Engagement result (continue from fleetTriggered results)
            CampaignDialogueData enemy1Screen;
            // Appended as screen 3. None of the changeScreen options built in this method target
            // index 3.
            enemy1Screen = new CampaignDialogueData();
            enemy1Screen.eventDescription = "Your fleet avoids this sector.";
            introTriggerChoice = new CampaignDialogueOption();
            introTriggerChoice.optionText = "1. Continue";
            introTriggerChoice.resultType = "continue";
            enemy1Screen.dialogueOptions.Add(introTriggerChoice);
            dialogueScreens.Add(enemy1Screen);


            // Every trigger from here on lists set 1, the battle option's triggerSet. All but the
            // two victory triggers also list sets 2 and 3.
            Trigger trigger;

            // Difficulty strings are matched exactly. "easy" and "normal" each add one shield
            // trigger, while "hard" or any other value adds none.
            if (inGame.campaignData.difficulty == "easy")
            {
                trigger = new Trigger();
                trigger.idString = "flagshipLimitShieldPercent";
                trigger.isContinuing = true;
                trigger.triggerSets.Add(1);
                trigger.triggerSets.Add(2);
                trigger.triggerSets.Add(3);
                // The condition is a timer of 5 with tiedToSystem set; the victory timer at the
                // end leaves tiedToSystem false.
                TriggerConditionTimer conditionTimer = new TriggerConditionTimer();
                conditionTimer.timeRemaining = 5.0f;
                conditionTimer.tiedToSystem = true;
                trigger.conditions.Add(conditionTimer);
                TriggerResultSetShields triggerResult;
                triggerResult = new TriggerResultSetShields();
                triggerResult.updateSelectedIDs = true;
                triggerResult.triggerUpdateSelectedIDs.entireMap = true;
                triggerResult.triggerUpdateSelectedIDs.matchType = true;
                triggerResult.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResult.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                triggerResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
                // Easy uses 0.05 for shieldsFactor, with limitToShieldsFactor set. The selection
                // is every enemy1 CommandCenter on the whole map.
                triggerResult.shieldsFactor = 0.05f;
                triggerResult.limitToShieldsFactor = true;
                trigger.results.Add(triggerResult);
                triggers.Add(trigger);
            }
            // This is not an else-if, but the two string tests cannot both pass, so at most one
            // shield trigger is added.
            if (inGame.campaignData.difficulty == "normal")
            {
                trigger = new Trigger();
                trigger.idString = "flagshipLimitShieldPercent";
                trigger.isContinuing = true;
                trigger.triggerSets.Add(1);
                trigger.triggerSets.Add(2);
                trigger.triggerSets.Add(3);
                TriggerConditionTimer conditionTimer = new TriggerConditionTimer();
                conditionTimer.timeRemaining = 5.0f;
                conditionTimer.tiedToSystem = true;
                trigger.conditions.Add(conditionTimer);
                TriggerResultSetShields triggerResult;
                triggerResult = new TriggerResultSetShields();
                triggerResult.updateSelectedIDs = true;
                triggerResult.triggerUpdateSelectedIDs.entireMap = true;
                triggerResult.triggerUpdateSelectedIDs.matchType = true;
                triggerResult.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResult.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                triggerResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
                // Normal uses 0.25, five times the easy value, with the same selection and timer.
                triggerResult.shieldsFactor = 0.25f;
                triggerResult.limitToShieldsFactor = true;
                trigger.results.Add(triggerResult);
                triggers.Add(trigger);
            }

            // introMessage has no conditions. Its results are, in order: a collision buff, one
            // armor buff chosen by difficulty, the boss HP display, and an AI-ignore result.
            trigger = new Trigger();
            trigger.idString = "introMessage";
            trigger.triggerSets.Add(1);
            trigger.triggerSets.Add(2);
            trigger.triggerSets.Add(3);

            TriggerResultBuffUnits tbu = new TriggerResultBuffUnits();
            tbu.updateSelectedIDs = true;
            // The selection is every enemy1 unit within 200,000 of the origin, of any type,
            // because matchType is false.
            tbu.triggerUpdateSelectedIDs.entireMap = false;
            tbu.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            tbu.triggerUpdateSelectedIDs.radius = 200000;
            tbu.triggerUpdateSelectedIDs.matchType = false;
            tbu.triggerUpdateSelectedIDs.matchPlayer = true;
            tbu.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tbu.buffType = "ignoresCollisions";
            tbu.buffStrength = 1;
            tbu.buffInfiniteTime = true;
            trigger.results.Add(tbu);

            // Exactly one armorBuff is added: 0.075 on normal, 0.05 on hard, and 0.1 on easy or
            // any other string, since the final else catches every unmatched value.
            if (inGame.campaignData.difficulty == "normal")
            {
                tbu = new TriggerResultBuffUnits();
                tbu.updateSelectedIDs = true;
                tbu.triggerUpdateSelectedIDs.entireMap = false;
                tbu.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                tbu.triggerUpdateSelectedIDs.radius = 200000;
                tbu.triggerUpdateSelectedIDs.matchType = false;
                tbu.triggerUpdateSelectedIDs.matchPlayer = true;
                tbu.triggerUpdateSelectedIDs.owners.Add("enemy1");
                // The three turret types are excluded, so they get no armorBuff. The same
                // exclusion list appears in the damage transfer and the first highlight below.
                tbu.triggerUpdateSelectedIDs.excludeType = true;
                tbu.triggerUpdateSelectedIDs.excludedTypes.Add("gatlingTurret");
                tbu.triggerUpdateSelectedIDs.excludedTypes.Add("plasmaTurret");
                tbu.triggerUpdateSelectedIDs.excludedTypes.Add("waveTurret");
                tbu.buffType = "armorBuff";
                tbu.buffStrength = 0.075f;
                tbu.buffInfiniteTime = true;
                tbu.displaysCircle = false;
                trigger.results.Add(tbu);
            }
            else if (inGame.campaignData.difficulty == "hard")
            {
                tbu = new TriggerResultBuffUnits();
                tbu.updateSelectedIDs = true;
                tbu.triggerUpdateSelectedIDs.entireMap = false;
                tbu.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                tbu.triggerUpdateSelectedIDs.radius = 200000;
                tbu.triggerUpdateSelectedIDs.matchType = false;
                tbu.triggerUpdateSelectedIDs.matchPlayer = true;
                tbu.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tbu.triggerUpdateSelectedIDs.excludeType = true;
                tbu.triggerUpdateSelectedIDs.excludedTypes.Add("gatlingTurret");
                tbu.triggerUpdateSelectedIDs.excludedTypes.Add("plasmaTurret");
                tbu.triggerUpdateSelectedIDs.excludedTypes.Add("waveTurret");
                tbu.buffType = "armorBuff";
                tbu.buffStrength = 0.05f;
                tbu.buffInfiniteTime = true;
                tbu.displaysCircle = false;
                trigger.results.Add(tbu);
            }
            else
            {
                tbu = new TriggerResultBuffUnits();
                tbu.updateSelectedIDs = true;
                tbu.triggerUpdateSelectedIDs.entireMap = false;
                tbu.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                tbu.triggerUpdateSelectedIDs.radius = 200000;
                tbu.triggerUpdateSelectedIDs.matchType = false;
                tbu.triggerUpdateSelectedIDs.matchPlayer = true;
                tbu.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tbu.triggerUpdateSelectedIDs.excludeType = true;
                tbu.triggerUpdateSelectedIDs.excludedTypes.Add("gatlingTurret");
                tbu.triggerUpdateSelectedIDs.excludedTypes.Add("plasmaTurret");
                tbu.triggerUpdateSelectedIDs.excludedTypes.Add("waveTurret");
                tbu.buffType = "armorBuff";
                tbu.buffStrength = 0.1f;
                tbu.buffInfiniteTime = true;
                tbu.displaysCircle = false;
                trigger.results.Add(tbu);
            }


            // Init(inGame) is called before the fields are set. The selection names every enemy1
            // CommandCenter on the map, the same set the shield trigger uses. updateSelectedIDs is
            // left false here, unlike in the other results.
            TriggerResultDisplayBossHP display = new TriggerResultDisplayBossHP();
            display.Init(inGame);
            display.titleString = "Boss HP";
            display.messageString = " ";
            display.buttonString = "Close";
            display.scale = 1.15f;
            display.typeText = false;
            display.typingSpeed = 90.0f;
            display.timeRemaining = 10;
            display.fontSize = 1.5f;
            display.fontType = (int)FontType.basicFont;
            display.infiniteTime = true;
            display.heightScale = 1.0f;
            display.updateSelectedIDs = false;

            display.triggerUpdateSelectedIDs.entireMap = true;
            display.triggerUpdateSelectedIDs.matchType = true;
            display.triggerUpdateSelectedIDs.matchPlayer = true;
            display.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            display.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger.results.Add(display);

            // Init(inGame) is called first here too. It selects all enemy1 units within 200,000 of
            // the origin, the same area as the two buffs on this trigger.
            TriggerResultIgnoreUnitAI targeting0 = new TriggerResultIgnoreUnitAI();
            targeting0.Init(inGame);
            targeting0.updateSelectedIDs = true;
            targeting0.triggerUpdateSelectedIDs.entireMap = false;
            targeting0.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            targeting0.triggerUpdateSelectedIDs.radius = 200000;
            targeting0.triggerUpdateSelectedIDs.matchType = false;
            targeting0.triggerUpdateSelectedIDs.matchPlayer = true;
            targeting0.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger.results.Add(targeting0);

            // All four results sit on this one trigger, which is added to the list once.
            triggers.Add(trigger);

            // highlightBoss0 has no conditions and runs on the same three sets. Its first result
            // clears transferDamage buffs, the second adds a new one, and the last two are
            // highlights.
            Trigger defenseChange = new Trigger();
            defenseChange.idString = "highlightBoss0";
            defenseChange.triggerSets.Add(1);
            defenseChange.triggerSets.Add(2);
            defenseChange.triggerSets.Add(3);
            TriggerResultBuffUnits enemyBuff = new TriggerResultBuffUnits();
            enemyBuff.updateSelectedIDs = true;
            enemyBuff.triggerUpdateSelectedIDs.entireMap = false;
            enemyBuff.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            enemyBuff.triggerUpdateSelectedIDs.radius = 200000;
            enemyBuff.triggerUpdateSelectedIDs.matchType = false;
            enemyBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            enemyBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            enemyBuff.buffType = "transferDamage";
            // With removeAllBuffsOfType and the 200,000 radius, this targets every transferDamage
            // buff on enemy1 units in that area, ahead of the replacement added in the next
            // result.
            enemyBuff.removeBuff = true;
            enemyBuff.removeAllBuffsOfType = true;
            defenseChange.results.Add(enemyBuff);
            enemyBuff = new TriggerResultBuffUnits();
            enemyBuff.updateSelectedIDs = true;
            enemyBuff.triggerUpdateSelectedIDs.entireMap = false;
            enemyBuff.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            // Selection 1 starts from enemy1 CommandCenter buildings within 10,000 of the origin.
            // includeAllConnectedModules then widens it to the modules joined to that center, and
            // the three turret types are removed.
            enemyBuff.triggerUpdateSelectedIDs.radius = 10000;
            enemyBuff.triggerUpdateSelectedIDs.matchType = true;
            enemyBuff.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            enemyBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            enemyBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            enemyBuff.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            enemyBuff.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
            enemyBuff.triggerUpdateSelectedIDs.excludeType = true;
            enemyBuff.triggerUpdateSelectedIDs.excludedTypes.Add("gatlingTurret");
            enemyBuff.triggerUpdateSelectedIDs.excludedTypes.Add("plasmaTurret");
            enemyBuff.triggerUpdateSelectedIDs.excludedTypes.Add("waveTurret");
            // Selection 2 is the CommandCenter at the origin itself; the buff is given both
            // selections.
            enemyBuff.updateSelectedIDs2 = true;
            enemyBuff.triggerUpdateSelectedIDs2.entireMap = false;
            enemyBuff.triggerUpdateSelectedIDs2.position = new Vector3(0, 0, 0);
            enemyBuff.triggerUpdateSelectedIDs2.radius = 10000;
            enemyBuff.triggerUpdateSelectedIDs2.matchType = true;
            enemyBuff.triggerUpdateSelectedIDs2.matchPlayer = true;
            enemyBuff.triggerUpdateSelectedIDs2.unitTypes.Add("CommandCenter");
            enemyBuff.triggerUpdateSelectedIDs2.owners.Add("enemy1");
            enemyBuff.buffType = "transferDamage";
            enemyBuff.buffStrength = 0.0f; //percent to reflect
            enemyBuff.buffStrength2 = 1.0f; //percent to transfer to guns so they show destruction
            enemyBuff.buffInfiniteTime = true;
            defenseChange.results.Add(enemyBuff);



            // First highlight: a steady white glow (flashPeriod 0) at alpha 0.75. It covers the
            // modules connected to the command center, leaving out the center itself and the
            // turret types.
            TriggerResultHighlightUnits highlightResult = new TriggerResultHighlightUnits();
            highlightResult.updateSelectedIDs = true;
            highlightResult.triggerUpdateSelectedIDs.entireMap = false;
            highlightResult.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            highlightResult.triggerUpdateSelectedIDs.radius = 10000;
            highlightResult.triggerUpdateSelectedIDs.matchPlayer = true;
            highlightResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            highlightResult.triggerUpdateSelectedIDs.matchType = true;
            highlightResult.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            highlightResult.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
            highlightResult.triggerUpdateSelectedIDs.excludeCentralModule = true;
            highlightResult.triggerUpdateSelectedIDs.excludeType = true;
            highlightResult.triggerUpdateSelectedIDs.excludedTypes.Add("gatlingTurret");
            highlightResult.triggerUpdateSelectedIDs.excludedTypes.Add("plasmaTurret");
            highlightResult.triggerUpdateSelectedIDs.excludedTypes.Add("waveTurret");
            highlightResult.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            highlightResult.maxHighlightAlpha = 0.75f;
            highlightResult.flashPeriod = 0;
            highlightResult.flashMin = 0;
            highlightResult.highlightColor = new Vector3(1, 1, 1);
            highlightResult.highlightGlass = true;
            defenseChange.results.Add(highlightResult);
            // Second highlight: every enemy1 building within 10,000 of the origin, of any type
            // since matchType is false. It flashes a pale red (1, 0.5, 0.5) with period 0.5 and
            // minimum 0.5.
            highlightResult = new TriggerResultHighlightUnits();
            highlightResult.updateSelectedIDs = true;
            highlightResult.triggerUpdateSelectedIDs.entireMap = false;
            highlightResult.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            highlightResult.triggerUpdateSelectedIDs.radius = 10000;
            highlightResult.triggerUpdateSelectedIDs.matchPlayer = true;
            highlightResult.triggerUpdateSelectedIDs.matchType = false;
            highlightResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            highlightResult.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            highlightResult.maxHighlightAlpha = 0.75f;
            highlightResult.flashPeriod = 0.5f;
            highlightResult.flashMin = 0.5f;
            highlightResult.highlightColor = new Vector3(1, 0.5f, 0.5f);
            highlightResult.highlightGlass = true;
            defenseChange.results.Add(highlightResult);
            triggers.Add(defenseChange);

            // bossIntro also has no conditions and runs on sets 1 to 3.
            Trigger bossIntro = new Trigger();
            bossIntro.idString = "bossIntro";
            bossIntro.triggerSets.Add(1);
            bossIntro.triggerSets.Add(2);
            bossIntro.triggerSets.Add(3);

            // Orders every enemy1 CommandOutpost on the map to rotate toward the origin, and
            // clears their move orders.
            TriggerResultOrderUnits orders = new TriggerResultOrderUnits();
            orders.orderType = "rotate";
            orders.destination = new Vector3();
            orders.updateSelectedIDs = true;
            orders.rotationTarget = new Vector3(0, 0, 0);
            orders.clearMoveOrders = true;
            orders.triggerUpdateSelectedIDs.entireMap = true;
            orders.triggerUpdateSelectedIDs.matchType = true;
            orders.triggerUpdateSelectedIDs.matchPlayer = true;
            orders.triggerUpdateSelectedIDs.unitTypes.Add("CommandOutpost");
            orders.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossIntro.results.Add(orders);
            triggers.Add(bossIntro);

            //victoryPreConditions
            Trigger victoryPreConditions = new Trigger();
            // Listed on set 1 only. Its single condition completes when player enemy1 has no
            // buildings left.
            victoryPreConditions.idString = "victoryPreConditions";
            victoryPreConditions.triggerSets.Add(1);
            TriggerConditionPlayerHasNoBuildings playerHasNoBuildings = new TriggerConditionPlayerHasNoBuildings();
            playerHasNoBuildings.playerName = "enemy1";
            victoryPreConditions.conditions.Add(playerHasNoBuildings);
            triggers.Add(victoryPreConditions);

            // victoryConditions needs victoryPreConditions to have completed and then a timer of
            // 1. waitForOtherConditions holds the timer until the other condition is met.
            Trigger victoryConditions = new Trigger();
            victoryConditions.idString = "victoryConditions";
            victoryConditions.triggerSets.Add(1);
            TriggerConditionTriggersCompleted victoryTrigger = new TriggerConditionTriggersCompleted();
            victoryTrigger.triggerStrings.Add("victoryPreConditions");
            victoryConditions.conditions.Add(victoryTrigger);
            TriggerConditionTimer victoryTimer = new TriggerConditionTimer();
            victoryTimer.timeRemaining = 1;
            victoryTimer.tiedToSystem = false;
            victoryTimer.waitForOtherConditions = true;
            victoryConditions.conditions.Add(victoryTimer);
            // AddVictoryTriggerResults(inGame, victoryConditions) fills in the results before the
            // trigger is added to the list.
            AddVictoryTriggerResults(inGame, victoryConditions);
            // Added last. Its idString is the one named in
            // victoryOutcome.outcomeConditionTriggers.
            triggers.Add(victoryConditions);
        }
    }
}
