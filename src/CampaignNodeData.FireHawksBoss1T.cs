/*
 * Fills this CampaignNodeData with a scripted flagship boss fight: level size and salvage
 * settings, three team-2 enemy fleets, a chain of dialogue screens leading into one battle, and a
 * list of triggers that drive the fight. The method reads inGame.campaignData.difficulty many
 * times, so that one string sets the ram damage, the extra weapon modules, the shield and armor
 * values and how many fighter launches each phase fires. Dialogue options point at screens by
 * their position in dialogueScreens, and triggers point at each other by idString, so adding,
 * reordering or renaming either breaks those links. The victory battle outcome depends on the
 * victoryConditions trigger built at the very end.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Writes into the instance fields enemyPlayers, dialogueScreens and triggers, plus the
        /// level settings. inGame supplies the difficulty string and is passed to the Init calls;
        /// inSeed is only forwarded to InitDialogue for the two battle-results screens. Difficulty
        /// is compared against "easy", "normal" and "hard" exactly, so any other value falls
        /// through to the defaults noted at each branch.
        /// </summary>
        public void NodeFireHawksBoss1T(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "FireHawksBoss1";
            // Width and length are both 4,500,000; every position used below stays within
            // 2,100,000 of the origin on each axis, which is less than half that extent.
            levelSystemWidth = 4500000;
            levelSystemLength = 4500000;

            levelType = 1;

            // Both node-level salvage multipliers are zero. The battle option below also sets its
            // multipliers to zero and gives fixed amounts instead, 1000 credits and 2000 ore.
            salvagesCreditsMultiplier = 0;
            salvagesOreMultiplier = 0;

            matchPlayerFleetMultiplier = 0.5f;

            // Marked retriable; the failure outcome below ends on a screen whose Continue option
            // changes back to screen 0, so a lost fight leads back to the start of this node's
            // dialogue.
            retriable = true;

            //Enemy players
            float flagshipRamDamage = 2500;
            // Ram damage starts at 2500 and changes only on exact matches: "normal" gives 5000 and
            // "hard" 10000, while "easy" or any unrecognized string keeps 2500. All four ramDamage
            // buffs read this value (the intro charge and the 75, 50 and 25 percent phases), so
            // changing it here rescales every charge at once.
            if (inGame.campaignData.difficulty == "easy")
            {
                flagshipRamDamage = 2500;
            }
            if (inGame.campaignData.difficulty == "normal")
            {
                flagshipRamDamage = 5000;
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                flagshipRamDamage = 10000;
            }
            

            // Clearing first means a repeated call leaves only the three fleets added below
            // instead of appending another copy of each. Only enemyPlayers is cleared here;
            // dialogueScreens and triggers below are appended to.
            enemyPlayers.Clear();

            // enemy1 carries the boss: a single flagship with no fleet portal, scouts off and
            // useNormalBehaviors off. Every trigger that targets the boss filters on owner
            // "enemy1" with unit type "flagship" or "FFighterBay1", so this owner string must
            // match those filters.
            CampaignFleetData enemyData = new CampaignFleetData();
            enemyData.owner = "enemy1";
            enemyData.faction = "empire";
            enemyData.color = Color.Red;
            enemyData.team = 2;
            enemyData.hasFleetPortal = false;
            enemyData.useNormalBehaviors = false;
            enemyData.minimumConfrontation = 20;
            enemyData.campaignRushOverride = true;
            enemyData.scoutsEnabled = false;

            // The flagship makeup entry; the modules built below go into its subSystemBuildings
            // list, and the entry is added to enemy1 only after all of them are in place.
            CampaignFleetMakeup enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup.type = "flagship";
            // The name matches the one used in the dialogue text, but nothing in this method ties
            // the two strings together.
            enemyMakeup.celestialBodyName = "The Phoenix";
            enemyMakeup.number = 1;
            enemyMakeup.startInPortal = false;
            // The flagship starts at (-2100000, 0, 0). The first camera stops, the 200000-radius
            // armor buff in introMessage and the weakened frigates spawned at x = -1700000 are all
            // placed relative to this point, so moving the flagship means moving those too.
            enemyMakeup.hasSpecialStartPos = true;
            enemyMakeup.specialStartPos = new Vector3(-2100000, 0, 0);

            // One variable serves every module; each loop body creates a fresh SubSystemBuilding
            // before adding it, so no list slot shares an object with another.
            SubSystemBuilding building;

            for (int i = 0; i < 0; i++)
            {
                building = new SubSystemBuilding();

                building.type = "FFighterShipyard1";

                building.isUnit = false;
                building.fModuleOffsets.Add(new Vector3(-35170, 0, 26879));
                building.fModuleOffsets.Add(new Vector3(-26307, 0, 28442));

                enemyMakeup.subSystemBuildings.Add(building);
            }

            //FFighterBay1
            for (int i = 0; i < 1; i++)
            {
                // The four FFighterBay1 modules take the four diagonal offsets (±1000000, 0,
                // ±1000000), one per single-pass loop. These bays are what every
                // TriggerResultUseFAbility below selects, by type FFighterBay1 and owner enemy1
                // across the whole map.
                building = new SubSystemBuilding();

                building.type = "FFighterBay1";

                building.isUnit = false;
                building.fModuleOffsets.Add(new Vector3(1000000, 0, 1000000));

                enemyMakeup.subSystemBuildings.Add(building);
            }

            for (int i = 0; i < 1; i++)
            {
                building = new SubSystemBuilding();

                building.type = "FFighterBay1";

                building.isUnit = false;
                building.fModuleOffsets.Add(new Vector3(1000000, 0, -1000000));

                enemyMakeup.subSystemBuildings.Add(building);
            }
            
            for (int i = 0; i < 1; i++)
            {
                building = new SubSystemBuilding();

                building.type = "FFighterBay1";

                building.isUnit = false;
                building.fModuleOffsets.Add(new Vector3(-1000000, 0, 1000000));

                enemyMakeup.subSystemBuildings.Add(building);
            }

            for (int i = 0; i < 1; i++)
            {
                building = new SubSystemBuilding();

                building.type = "FFighterBay1";

                building.isUnit = false;
                building.fModuleOffsets.Add(new Vector3(-1000000, 0, -1000000));

                enemyMakeup.subSystemBuildings.Add(building);
            }

            //Armor - FArmor1
            for (int i = 0; i < 7; i++)
            {
                // Seven FArmor1 modules all get the same offset (-1000000, 0, -1000000); because
                // each pass builds its own SubSystemBuilding, the list still gets seven distinct
                // entries even though their offsets coincide.
                building = new SubSystemBuilding();

                building.type = "FArmor1";

                building.isUnit = false;
                building.fModuleOffsets.Add(new Vector3(-1000000, 0, -1000000));

                enemyMakeup.subSystemBuildings.Add(building);
            }

            for (int i = 0; i < 2; i++)
            {
                // Two FWShotgun1 weapons are the base loadout on every difficulty; unlike the bays
                // and armor they set isUnit to true. With the extras below, the module list holds
                // 13 entries on easy or an unrecognized difficulty (4 bays, 7 armor, 2 shotguns),
                // 14 on normal and 15 on hard.
                building = new SubSystemBuilding();

                building.type = "FWShotgun1";

                building.isUnit = true;
                building.fModuleOffsets.Add(new Vector3(1000000, 0, 0));

                enemyMakeup.subSystemBuildings.Add(building);
            }

            // normal adds one more FWShotgun1, for three shotguns in total.
            if (inGame.campaignData.difficulty == "normal")
            {
                building = new SubSystemBuilding();

                building.type = "FWShotgun1";

                building.isUnit = true;
                building.fModuleOffsets.Add(new Vector3(1000000, 0, 0));

                enemyMakeup.subSystemBuildings.Add(building);
            }

            // hard adds a third FWShotgun1 and one FWPlasma1. The normal and hard checks are
            // separate ifs, but one string cannot equal both, so at most one of them adds modules.
            if (inGame.campaignData.difficulty == "hard")
            {
                building = new SubSystemBuilding();

                building.type = "FWShotgun1";

                building.isUnit = true;
                building.fModuleOffsets.Add(new Vector3(1000000, 0, 0));

                enemyMakeup.subSystemBuildings.Add(building);

                building = new SubSystemBuilding();

                building.type = "FWPlasma1";

                building.isUnit = true;
                building.fModuleOffsets.Add(new Vector3(1000000, 0, 0));

                enemyMakeup.subSystemBuildings.Add(building);
            }

            // The makeup is attached only after every module is in its list; enemyPlayers then
            // holds enemy1 as its first entry.
            enemyData.fleetMakeup.Add(enemyMakeup);

            enemyPlayers.Add(enemyData);

            // enemy2 starts empty: no fleet makeup and no portal, with AI, production and normal
            // behaviors all off. It only gains units when bossIntroSpawn_2 hands enemy1's
            // UFighterGroup units to it, and from then on the formation, attackMove and shield
            // results address those fighters by owner "enemy2".
            enemyData = new CampaignFleetData();
            enemyData.owner = "enemy2";
            enemyData.faction = "empire";
            enemyData.campaignRushOverride = true;
            enemyData.color = Color.Red;
            enemyData.team = 2;
            enemyData.hasFleetPortal = false;
            enemyData.scoutsEnabled = false;
            enemyData.enableAI = false;
            enemyData.useNormalBehaviors = false;
            enemyData.productionEnabled = false;

            enemyPlayers.Add(enemyData);

            // enemy3 is the support fleet. It has a fleet portal at a custom position, production
            // off, and every makeup entry starts in the portal with the same spawn time, so its
            // composition is fixed by the percentage entries below.
            enemyData = new CampaignFleetData();
            enemyData.owner = "enemy3";
            enemyData.faction = "empire";
            enemyData.campaignRushOverride = true;
            enemyData.color = Color.Red;
            enemyData.team = 2;
            enemyData.hasFleetPortal = true;
            enemyData.scoutsEnabled = false;
            enemyData.useNormalBehaviors = false;
            enemyData.productionEnabled = false;
            enemyData.minimumConfrontation = 10;
            enemyData.hasCustomPortalPosition = true;
            // The portal sits at (0, 0, -2100000), the same point as the fourth and fifth camera
            // stops in bossCameraIntro, so the two should be moved together.
            enemyData.customPortalPosition = new Vector3(0, 0, -2100000);

            // One spawn time of 11 is shared by all five makeup entries, so changing it shifts
            // them together.
            float fighterBuildTime = 11f;


            enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup.type = "UFighterGroup";
            // The five percent values are 0.3, 0.35, 0.1, 0.075 and 0.05; they sum to 0.875, not
            // 1.
            enemyMakeup.percent = 0.3f;
            enemyMakeup.startInPortal = true;
            enemyMakeup.timeToSpawn = fighterBuildTime;

            enemyData.fleetMakeup.Add(enemyMakeup);

            enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup.type = "UHeavyFighterGroup";
            enemyMakeup.percent = 0.35f;
            enemyMakeup.startInPortal = true;
            enemyMakeup.timeToSpawn = fighterBuildTime;

            enemyData.fleetMakeup.Add(enemyMakeup);

            //frigate1GroupU
            enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup.type = "frigate1GroupU";
            enemyMakeup.percent = 0.1f;
            enemyMakeup.startInPortal = true;
            enemyMakeup.timeToSpawn = fighterBuildTime;

            enemyData.fleetMakeup.Add(enemyMakeup);

            //frigate4GroupU
            enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup.type = "frigate4GroupU";
            enemyMakeup.percent = 0.075f;
            enemyMakeup.startInPortal = true;
            enemyMakeup.timeToSpawn = fighterBuildTime;

            enemyData.fleetMakeup.Add(enemyMakeup);

            //uArtilleryCruiser
            enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup.type = "uArtilleryCruiser";
            enemyMakeup.percent = 0.050f;
            enemyMakeup.startInPortal = true;
            enemyMakeup.timeToSpawn = fighterBuildTime;

            enemyData.fleetMakeup.Add(enemyMakeup);

            // enemyPlayers ends with enemy1, enemy2 and enemy3 in that order; the battle option
            // lists the same three owner strings in its enemiesList.
            enemyPlayers.Add(enemyData);
            
            //Dialogue screens
            CampaignDialogueData eventScreen = new CampaignDialogueData();
            // Screen 0, the first added to dialogueScreens. The options built in this method point
            // at 1, 2 and 0, the positions the screens take through the order of the Add calls, so
            // inserting or reordering a screen shifts those targets.
            eventScreen.eventDescription = "You have reached the end of this Frontier Zone. A pirate flagship is stationed in this sector in this sector along with a support fleet. In order to continue on to the next Sector you must defeat the pirate flagship.";

            CampaignDialogueOption option = new CampaignDialogueOption();
            option.optionText = "1. Continue";
            option.resultType = "changeScreen";
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            eventScreen.dialogueOptions.Add(option);


            // Screens are added in order 0 to 3: intro, pirate speech, briefing with the battle,
            // and a screen for avoiding the sector.
            dialogueScreens.Add(eventScreen);

            // Screen 1 carries the pirate leader's speech and an image description; its only
            // option moves on to screen 2.
            eventScreen = new CampaignDialogueData();
            eventScreen.eventDescription = 
                "So this is the rogue fleet that's been wreaking havoc throughout the Frontier Zone, huh? " +
                "Well, we've got a problem, you see, some of the other factions around here have started fearing you more than they fear the Fire Hawks, " +
                "so now I've got to put a stop to your little campaign. Your fleet will be no match for The Phoenix and my elite fighter squadrons!";

            eventScreen.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            option = new CampaignDialogueOption();
            option.optionText = "1. Continue";
            option.resultType = "changeScreen";
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
            eventScreen.dialogueOptions.Add(option);

            dialogueScreens.Add(eventScreen);

            // Screen 2 is the briefing and the only screen that starts combat. Its battle option
            // and both battle outcomes are attached to this same eventScreen object before it is
            // added at the end of the block.
            eventScreen = new CampaignDialogueData();
            eventScreen.eventDescription = "This is it. You'll be facing an enemy flagship in this sector, so be prepared for a tough fight. Our intelligence suggest that the Fire Hawks' flagship: The Phoenix is equipped with fighter bays that can quickly spawn different fighter groups. Their flagship also seems to have some extremely powerful engines and we've received reports of it ramming enemy vessels for extreme damage. I'd advise getting out of the way whenever it starts moving.";

            eventScreen.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]";
            option = new CampaignDialogueOption();
            option.optionText = "1. Battle";
            option.resultType = "battle";
            // The battle runs with trigger set 1. Some triggers list only set 1, namely
            // conditionTime1, skipIntro, skipIntro2 and both victory triggers, while most boss
            // triggers list sets 1, 2 and 3.
            option.triggerSet = 1;
            // The three owner strings here must match the owner fields set on the fleets above.
            option.enemiesList.Add("enemy1");
            option.enemiesList.Add("enemy2");
            option.enemiesList.Add("enemy3");

            option.conditionsVictory = 0;
            // With both multipliers at zero, the fixed amounts below, 1000 credits and 2000 ore,
            // are the only salvage values set for this battle.
            option.salvagesCreditsMultiplier = 0;
            option.salvagesOreMultiplier = 0;
            option.salvagesCreditsAmount = 1000;
            option.salvagesOreAmount = 2000;

            // These locals are reused for every trigger in the method; each trigger re-creates
            // them with new before filling them, so no two triggers share a condition or result
            // object.
            Trigger conditionsTrigger;
            TriggerConditionTimer conditionTimer;
            TriggerResultSetShields resultShields;

            // conditionTime1 has only a 30-second timer and no results, and nothing else in this
            // method refers to it by name. Its timer is tied to system 1.
            conditionsTrigger = new Trigger();
            conditionsTrigger.idString = "conditionTime1";
            conditionsTrigger.triggerSets.Add(1);
            conditionTimer = new TriggerConditionTimer();
            conditionTimer.timeRemaining = 30f;
            conditionTimer.tiedToSystem = true;
            conditionTimer.systemID = 1;//This is set to tie it to the first battle in this node
            conditionsTrigger.conditions.Add(conditionTimer);
            triggers.Add(conditionsTrigger);

            // First battle outcome, the victory path. It names victoryConditions in
            // outcomeConditionTriggers, which links it to the trigger with that idString at the
            // end of the method. Its result screens are, in order, a battle-results message, the
            // completion text and an "Empty sector" screen.
            CampaignBattleOutcome battleOutcome = new CampaignBattleOutcome();
            // Both outcomes take the option's triggerSet value at this point, which is 1.
            battleOutcome.triggerSet = option.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            battleOutcome.outcomeConditionTriggers.Add("victoryConditions");

            // The achievement entry is attached only to the victory outcome; the failure outcome
            // has none.
            AchievementData achievementData = new AchievementData();
            achievementData.type = "Achievement_Campaign_Training";

            battleOutcome.achievementDataList.Add(achievementData);

            CampaignDialogueData battleEventScreen = new CampaignDialogueData();
            // InitDialogue builds the results screen from the key "battleResultsMessage1" and the
            // seed passed into this method; the failure outcome makes the identical call, so both
            // paths open with the same kind of results screen.
            battleEventScreen.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            battleOutcome.resultDialogueData.Add(battleEventScreen);

            battleEventScreen = new CampaignDialogueData();
            battleEventScreen.eventDescription = 
                "You have destroyed the pirate flagship and have completed the first stage of the campaign.\n\n" +
                "You have now completed the tutorial campaign. Try out the full campaign by clicking the \"Start New Campaign\" button in the campaign menu.";

            CampaignDialogueOption option2 = new CampaignDialogueOption();
            option2.optionText = "1. Continue";
            // resultType "continue" rather than "changeScreen", so this option carries no
            // possibleNextScreens.
            option2.resultType = "continue";
            battleEventScreen.dialogueOptions.Add(option2);
            battleOutcome.resultDialogueData.Add(battleEventScreen);

            // Third screen of the victory path, with the same "Empty sector" text as the outcome's
            // reconDescription.
            battleEventScreen = new CampaignDialogueData();
            battleEventScreen.eventDescription = "Empty sector";
            option2 = new CampaignDialogueOption();
            option2.optionText = "1. Continue";
            option2.resultType = "continue";
            battleEventScreen.dialogueOptions.Add(option2);
            battleOutcome.resultDialogueData.Add(battleEventScreen);

            eventScreen.battleOutcomes.Add(battleOutcome);

            

            // Second outcome, the failure path: it sets no outcomeConditionTriggers and no
            // achievement. Its last screen changes to screen 0, which together with retriable =
            // true sends the player back to the intro.
            battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = option.triggerSet;
            battleOutcome.reconDescription = "Empty sector";

            battleEventScreen = new CampaignDialogueData();
            battleEventScreen.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            battleOutcome.resultDialogueData.Add(battleEventScreen);

            battleEventScreen = new CampaignDialogueData();
            battleEventScreen.eventDescription = "You have failed to destroy the pirate flagship.";

            CampaignDialogueOption option3 = new CampaignDialogueOption();
            option3.optionText = "1. Continue";
            option3.resultType = "continue";
            battleEventScreen.dialogueOptions.Add(option3);
            battleOutcome.resultDialogueData.Add(battleEventScreen);

            battleEventScreen = new CampaignDialogueData();
            battleEventScreen.eventDescription = "Try again.";

            CampaignDialogueOption option4 = new CampaignDialogueOption();
            option4.optionText = "1. Continue";
            option4.resultType = "changeScreen";
            // Index 0 is the intro screen, so a retry goes through screens 0, 1 and 2 again before
            // the battle restarts.
            option4.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1));
            battleEventScreen.dialogueOptions.Add(option4);
            battleOutcome.resultDialogueData.Add(battleEventScreen);

            eventScreen.battleOutcomes.Add(battleOutcome);

            // The battle option is added only after both outcomes are on the screen; it is the
            // same object whose triggerSet the outcomes copied.
            eventScreen.dialogueOptions.Add(option);

            option = new CampaignDialogueOption();
            option.optionText = "2. Leave them alone";
            option.resultType = "changeScreen";
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));

            // Screen 2 is added here, after its options and outcomes are complete, as the third
            // entry.
            dialogueScreens.Add(eventScreen);

            // Screen 3, the fourth entry, ends with a continue option and has no battle.
            eventScreen = new CampaignDialogueData();
            eventScreen.eventDescription = "Your fleet avoids this sector.";
            option = new CampaignDialogueOption();
            option.optionText = "1. Continue";
            option.resultType = "continue";
            eventScreen.dialogueOptions.Add(option);

            dialogueScreens.Add(eventScreen);

            //Events and triggers
            //Limit boss shield percent
            if (inGame.campaignData.difficulty == "easy")
            {
                // Easy-only shield limit: the trigger is marked isContinuing, belongs to sets 1 to
                // 3, and has a 5-second timer tied to the system. It selects enemy1's flagship
                // anywhere on the map and applies a shields factor of 0.05 with
                // limitToShieldsFactor set.
                conditionsTrigger = new Trigger();
                conditionsTrigger.idString = "flagshipLimitShieldPercent";
                conditionsTrigger.isContinuing = true;
                conditionsTrigger.triggerSets.Add(1);
                conditionsTrigger.triggerSets.Add(2);
                conditionsTrigger.triggerSets.Add(3);
                conditionTimer = new TriggerConditionTimer();
                conditionTimer.timeRemaining = 5f;
                conditionTimer.tiedToSystem = true;
                conditionsTrigger.conditions.Add(conditionTimer);
                resultShields = new TriggerResultSetShields();
                resultShields.updateSelectedIDs = true;
                resultShields.triggerUpdateSelectedIDs.entireMap = true;
                resultShields.triggerUpdateSelectedIDs.matchType = true;
                resultShields.triggerUpdateSelectedIDs.matchPlayer = true;
                resultShields.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                resultShields.triggerUpdateSelectedIDs.owners.Add("enemy1");
                resultShields.shieldsFactor = 0.05f;
                resultShields.limitToShieldsFactor = true;
                conditionsTrigger.results.Add(resultShields);
                triggers.Add(conditionsTrigger);
            }

            // normal and hard share one block with a shields factor of 0.1, twice the easy value.
            // An unrecognized difficulty string matches neither block, so in that case no shield
            // limit trigger is added at all.
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                conditionsTrigger = new Trigger();
                conditionsTrigger.idString = "flagshipLimitShieldPercent";
                conditionsTrigger.isContinuing = true;
                conditionsTrigger.triggerSets.Add(1);
                conditionsTrigger.triggerSets.Add(2);
                conditionsTrigger.triggerSets.Add(3);
                conditionTimer = new TriggerConditionTimer();
                conditionTimer.timeRemaining = 5f;
                conditionTimer.tiedToSystem = true;
                conditionsTrigger.conditions.Add(conditionTimer);
                resultShields = new TriggerResultSetShields();
                resultShields.updateSelectedIDs = true;
                resultShields.triggerUpdateSelectedIDs.entireMap = true;
                resultShields.triggerUpdateSelectedIDs.matchType = true;
                resultShields.triggerUpdateSelectedIDs.matchPlayer = true;
                resultShields.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                resultShields.triggerUpdateSelectedIDs.owners.Add("enemy1");
                resultShields.shieldsFactor = 0.1f;
                resultShields.limitToShieldsFactor = true;
                conditionsTrigger.results.Add(resultShields);
                triggers.Add(conditionsTrigger);
            }

            //INTRO BOSS MESSAGE

            conditionsTrigger = new Trigger();
            
            // introMessage has no conditions, only results. It puts the flagship into the state
            // the rest of the script builds on: collision immunity, a zone armor buff, the boss HP
            // display, hold position and ignoring unit AI, all aimed at owner enemy1.
            conditionsTrigger.idString = "introMessage";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);

            TriggerResultBuffUnits resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = true;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            // buffInfiniteTime keeps ignoresCollisions on the flagship for the whole fight, unlike
            // the charge and ram buffs later, which are given 15 or 18 seconds.
            resultBuff.buffType = "ignoresCollisions";
            resultBuff.buffStrength = 1;
            resultBuff.buffInfiniteTime = true;
            conditionsTrigger.results.Add(resultBuff);


            // This armor buff selects by area rather than type: matchType is false and the
            // selection is a 200000-radius circle around the flagship's start, (-2100000, 0, 0),
            // limited to owner enemy1. Strength is 0.075 on normal, 0.05 on hard and 0.1 on easy;
            // the final else also catches any unrecognized difficulty string, which therefore gets
            // 0.1.
            if (inGame.campaignData.difficulty == "normal")
            {
                resultBuff = new TriggerResultBuffUnits();
                resultBuff.updateSelectedIDs = true;
                resultBuff.triggerUpdateSelectedIDs.entireMap = false;
                resultBuff.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0, 0);
                resultBuff.triggerUpdateSelectedIDs.radius = 200000;
                resultBuff.triggerUpdateSelectedIDs.matchType = false;
                resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
                resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
                resultBuff.buffType = "armorBuff";
                resultBuff.buffStrength = 0.075f;
                resultBuff.buffInfiniteTime = true;
                resultBuff.displaysCircle = false;
                conditionsTrigger.results.Add(resultBuff);
            }
            else if (inGame.campaignData.difficulty == "hard")
            {
                resultBuff = new TriggerResultBuffUnits();
                resultBuff.updateSelectedIDs = true;
                resultBuff.triggerUpdateSelectedIDs.entireMap = false;
                resultBuff.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0, 0);
                resultBuff.triggerUpdateSelectedIDs.radius = 200000;
                resultBuff.triggerUpdateSelectedIDs.matchType = false;
                resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
                resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
                resultBuff.buffType = "armorBuff";
                resultBuff.buffStrength = 0.05f;
                resultBuff.buffInfiniteTime = true;
                resultBuff.displaysCircle = false;
                conditionsTrigger.results.Add(resultBuff);
            }
            else//easy
            {
                resultBuff = new TriggerResultBuffUnits();
                resultBuff.updateSelectedIDs = true;
                resultBuff.triggerUpdateSelectedIDs.entireMap = false;
                resultBuff.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0, 0);
                resultBuff.triggerUpdateSelectedIDs.radius = 200000;
                resultBuff.triggerUpdateSelectedIDs.matchType = false;
                resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
                resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
                resultBuff.buffType = "armorBuff";
                resultBuff.buffStrength = 0.1f;
                resultBuff.buffInfiniteTime = true;
                resultBuff.displaysCircle = false;
                conditionsTrigger.results.Add(resultBuff);
            }



            // The boss HP panel is the only result in introMessage with updateSelectedIDs set to
            // false, although its filter still names enemy1's flagship. infiniteTime is true here,
            // while the message panels later use infiniteTime false with 5 seconds.
            TriggerResultDisplayBossHP resultDBossHP = new TriggerResultDisplayBossHP();
            resultDBossHP.Init(inGame);
            resultDBossHP.titleString = "Boss HP";
            resultDBossHP.messageString = " ";
            resultDBossHP.buttonString = "Close";
            resultDBossHP.scale = 1.15f; ;
            resultDBossHP.typeText = false;
            resultDBossHP.typingSpeed = 90;
            resultDBossHP.timeRemaining = 10f;
            resultDBossHP.fontSize = 1.5f;
            resultDBossHP.fontType = 2;
            resultDBossHP.infiniteTime = true;
            resultDBossHP.heightScale = 1f;
            resultDBossHP.updateSelectedIDs = false;
            resultDBossHP.triggerUpdateSelectedIDs.entireMap = true;
            resultDBossHP.triggerUpdateSelectedIDs.matchType = true;
            resultDBossHP.triggerUpdateSelectedIDs.matchPlayer = true;
            resultDBossHP.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultDBossHP.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultDBossHP);


            // After this hold-position stance, the flagship's movements in this method all come
            // from explicit trigger orders: the rotate and move results in bossIntro,
            // bossIntroMove and the 75, 50 and 25 percent phases.
            TriggerResultSetUnitStance resultSetStance = new TriggerResultSetUnitStance();
            resultSetStance.updateSelectedIDs = true;
            resultSetStance.triggerUpdateSelectedIDs.entireMap = true;
            resultSetStance.triggerUpdateSelectedIDs.matchType = true;
            resultSetStance.triggerUpdateSelectedIDs.matchPlayer = true;
            resultSetStance.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultSetStance.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultSetStance.stance = "holdPosition";
            conditionsTrigger.results.Add(resultSetStance);

            // Init is called with inGame before the selection fields are filled, as with the other
            // results here that take Init.
            TriggerResultIgnoreUnitAI resultIgnoreAI = new TriggerResultIgnoreUnitAI();
            resultIgnoreAI.Init(inGame);
            resultIgnoreAI.updateSelectedIDs = true;
            resultIgnoreAI.triggerUpdateSelectedIDs.entireMap = true;
            resultIgnoreAI.triggerUpdateSelectedIDs.matchType = true;
            resultIgnoreAI.triggerUpdateSelectedIDs.matchPlayer = true;
            resultIgnoreAI.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultIgnoreAI.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultIgnoreAI);

            triggers.Add(conditionsTrigger);

            //INTRO BOSS MOVE

            conditionsTrigger = new Trigger();

            // bossIntro has no conditions and only turns the flagship toward (-500000, 0, 0) with
            // clearMoveOrders set. bossIntroMove and bossIntroSpawn both wait for bossIntro to
            // complete, so it anchors the opening timeline.
            conditionsTrigger.idString = "bossIntro";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);


            TriggerResultOrderUnits resultOrder = new TriggerResultOrderUnits();

            resultOrder.orderType = "rotate";
            resultOrder.destination = new Vector3(0, 0, 0);

            resultOrder.updateSelectedIDs = true;
            resultOrder.rotationTarget = new Vector3(-500000, 0, 0);
            resultOrder.clearMoveOrders = true;
            resultOrder.triggerUpdateSelectedIDs.entireMap = true;
            resultOrder.triggerUpdateSelectedIDs.matchType = true;
            resultOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            resultOrder.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");

            conditionsTrigger.results.Add(resultOrder);
            triggers.Add(conditionsTrigger);


            conditionsTrigger = new Trigger();

            // bossCameraIntro hides the interface, blocks input and plays six timed camera moves
            // of 0.01, 3, 8, 2, 3 and 2 seconds, 18.01 seconds in total. skipIntro2 waits for this
            // trigger to complete before giving the interface and input back, and skipIntro can
            // mark it satisfied early.
            conditionsTrigger.idString = "bossCameraIntro";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);

            TriggerResultHideInterface resultHideInterface = new TriggerResultHideInterface();
            resultHideInterface.hide = true;
            conditionsTrigger.results.Add(resultHideInterface);

            TriggerResultAllowInput resultAllowInput = new TriggerResultAllowInput();
            resultAllowInput.allow = false;
            conditionsTrigger.results.Add(resultAllowInput);

            TriggerResultCameraMove resultCameraMove = new TriggerResultCameraMove();

            CameraMoveOrder moveOrder = new CameraMoveOrder();

            // The first order, 0.01 seconds long, puts the camera on the flagship's start position
            // so the sweep begins at the boss.
            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(-2100000, 0, 0);
            moveOrder.clockwise = 1;
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200000, -200000);
            moveOrder.useTime = true;
            moveOrder.time = 0.01f;
            resultCameraMove.moveOrders.Add(moveOrder);

            // Then 3 seconds at the same point, turning to a PiOver2 rotation about Y while the z
            // part of endZoom moves out from -200000 to -250000.
            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(-2100000, 0, 0);
            moveOrder.endRot = new Vector3(0, MathHelper.PiOver2, 0);
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200000, -250000);
            moveOrder.useTime = true;
            moveOrder.time = 3f;
            resultCameraMove.moveOrders.Add(moveOrder);

            // 8 seconds along x to (-1350000, 0, 0), 750000 units from the start in the same
            // direction the flagship is turned toward in bossIntro.
            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(-1350000, 0, 0);
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200000, -200000);
            moveOrder.useTime = true;
            moveOrder.time = 8f;
            resultCameraMove.moveOrders.Add(moveOrder);


            // Two orders at (0, 0, -2100000), enemy3's portal: 2 seconds to get there with
            // clockwise -1 and a PiOver2 Y rotation, then 3 seconds holding there.
            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(0, 0, -2100000);
            moveOrder.endRot = new Vector3(0, MathHelper.PiOver2, 0);
            moveOrder.clockwise = -1;
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200000, -200000);
            moveOrder.useTime = true;
            moveOrder.time = 2f;
            resultCameraMove.moveOrders.Add(moveOrder);

            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(0, 0, -2100000);
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200100, -200100);
            moveOrder.useTime = true;
            moveOrder.time = 3f;
            resultCameraMove.moveOrders.Add(moveOrder);

            // The last stop, (1600000, 0, 0), is the same point skipIntro jumps to, so finishing
            // or skipping the intro leaves the camera in the same place.
            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(1600000, 0, 0);
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200000, -200000);
            moveOrder.useTime = true;
            moveOrder.time = 2f;
            resultCameraMove.moveOrders.Add(moveOrder);

            conditionsTrigger.results.Add(resultCameraMove);

            triggers.Add(conditionsTrigger);




            // skipIntro is in set 1 only and fires on Escape. It marks bossCameraIntro satisfied
            // and issues one zero-time camera move, with absoluteRotation and a zero end rotation,
            // to the final intro position.
            conditionsTrigger = new Trigger();
            conditionsTrigger.idString = "skipIntro";
            conditionsTrigger.triggerSets.Add(1);


            TriggerConditionKeysPressed conditionKeys = new TriggerConditionKeysPressed();
            conditionKeys.keyTypes.Add(Microsoft.Xna.Framework.Input.Keys.Escape);
            conditionsTrigger.conditions.Add(conditionKeys);

            // Satisfying bossCameraIntro by idString is what lets skipIntro2 run, because
            // skipIntro2's only condition is completion of that trigger.
            TriggerResultSatisfyTrigger resultSatisfyTrigger = new TriggerResultSatisfyTrigger();
            resultSatisfyTrigger.triggerStrings.Add("bossCameraIntro");
            conditionsTrigger.results.Add(resultSatisfyTrigger);

            resultCameraMove = new TriggerResultCameraMove();

            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(1600000, 0, 0);
            moveOrder.endRot = new Vector3(0, 0, 0);
            moveOrder.absoluteRotation = true;
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200000, -200000);
            moveOrder.useTime = true;
            moveOrder.time = 0;
            resultCameraMove.moveOrders.Add(moveOrder);

            conditionsTrigger.results.Add(resultCameraMove);

           
            triggers.Add(conditionsTrigger);





            conditionsTrigger = new Trigger();
            // skipIntro2 runs once bossCameraIntro is complete, whether the camera finished its
            // moves or skipIntro satisfied it. It undoes the hidden interface and input lock, then
            // satisfies skipIntro, so a later Escape press has no trigger left to fire, and
            // satisfies itself.
            conditionsTrigger.idString = "skipIntro2";
            conditionsTrigger.triggerSets.Add(1);

            

            TriggerConditionTriggersCompleted conditionTriggers = new TriggerConditionTriggersCompleted();
            conditionTriggers.triggerStrings.Add("bossCameraIntro");
            conditionsTrigger.conditions.Add(conditionTriggers);


            resultHideInterface = new TriggerResultHideInterface();
            resultHideInterface.hide = false;
            conditionsTrigger.results.Add(resultHideInterface);

            resultAllowInput = new TriggerResultAllowInput();
            resultAllowInput.allow = true;
            conditionsTrigger.results.Add(resultAllowInput);

            resultSatisfyTrigger = new TriggerResultSatisfyTrigger();
            resultSatisfyTrigger.triggerStrings.Add("skipIntro");
            resultSatisfyTrigger.triggerStrings.Add("skipIntro2");
            conditionsTrigger.results.Add(resultSatisfyTrigger);
            triggers.Add(conditionsTrigger);



            conditionsTrigger = new Trigger();
            // The owner here is "player": three frigate1Group units in system 1, placed directly
            // rather than through a fleet portal. With no conditions, this trigger needs nothing
            // else before it can fire.
            conditionsTrigger.idString = "spawnNeutralShips";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);


            TriggerResultSpawnUnits resultSpawnShips = new TriggerResultSpawnUnits();
            resultSpawnShips.currentSystemID = 1;
            resultSpawnShips.number = 3;
            // x = -1700000 lies 400000 units from the flagship's start, on the straight line to
            // its first move target (-500000, 0, 0), so these frigates sit in the path of the
            // intro charge.
            resultSpawnShips.position = new Vector3(-1700000, 0, 0);
            resultSpawnShips.owner = "player";
            resultSpawnShips.type = "frigate1Group";
            resultSpawnShips.spawnInFleetPortal = false;
            resultSpawnShips.maintainMaxHealth = true;
            resultSpawnShips.maintainMaxShields = true;
            // Both the health and the shields factors are 0.1, with the maintain flags set for
            // both values.
            resultSpawnShips.multiplyHealth = true;
            resultSpawnShips.healthFactor = 0.1f;
            resultSpawnShips.multiplyShields = true;
            resultSpawnShips.shieldsFactor = 0.1f;
            conditionsTrigger.results.Add(resultSpawnShips);
            triggers.Add(conditionsTrigger);





            conditionsTrigger = new Trigger();

            // bossIntroMove needs bossIntro completed and a 3-second system timer, so the move
            // starts after the turn order. It gives a chargeEffect of 3 and ramDamage for 15
            // seconds each, then orders a move to (-500000, 0, 0), 1600000 units along x from the
            // start.
            conditionsTrigger.idString = "bossIntroMove";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);

            conditionTriggers = new TriggerConditionTriggersCompleted();
            conditionTriggers.triggerStrings.Add("bossIntro");
            conditionsTrigger.conditions.Add(conditionTriggers);

            conditionTimer = new TriggerConditionTimer();
            conditionTimer.timeRemaining = 3f;
            conditionTimer.tiedToSystem = true;
            conditionsTrigger.conditions.Add(conditionTimer);

            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = true;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "chargeEffect";
            resultBuff.buffStrength = 3;
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 15f;
            conditionsTrigger.results.Add(resultBuff);

            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = true;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "ramDamage";
            // buffStrength takes the ram damage chosen at the top: 2500, 5000 or 10000. With the
            // 0.1 second strength, hard's 10000 works out to 1000 against fighters.
            resultBuff.buffStrength = flagshipRamDamage;
            resultBuff.buffStrength2 = 0.1f;//Percent applied to fighters
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 15f;
            conditionsTrigger.results.Add(resultBuff);



            // The move clears queued orders first; clearMoveOrders is set on every flagship order
            // in the script.
            resultOrder = new TriggerResultOrderUnits();

            resultOrder.orderType = "move";
            resultOrder.destination = new Vector3(-500000, 0, 0);

            resultOrder.updateSelectedIDs = true;
            resultOrder.clearMoveOrders = true;
            resultOrder.triggerUpdateSelectedIDs.entireMap = true;
            resultOrder.triggerUpdateSelectedIDs.matchType = true;
            resultOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            resultOrder.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");

            conditionsTrigger.results.Add(resultOrder);
            
            triggers.Add(conditionsTrigger);


            //BOSS INTRO SPAWN

            conditionsTrigger = new Trigger();
            
            // bossIntroSpawn shows the boss portrait panel and a "Launching Fighters!" banner,
            // then fires the fighter bay ability several times.
            conditionsTrigger.idString = "bossIntroSpawn";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);

            conditionTriggers = new TriggerConditionTriggersCompleted();
            conditionTriggers.triggerStrings.Add("bossIntro");
            conditionsTrigger.conditions.Add(conditionTriggers);

            conditionTimer = new TriggerConditionTimer();
            // 4 seconds on the same bossIntro condition, against bossIntroMove's 3, so the launch
            // comes one second after the charge order.
            conditionTimer.timeRemaining = 4f;
            conditionTimer.tiedToSystem = true;
            conditionsTrigger.conditions.Add(conditionTimer);

            // Each announcement uses two panels: this portrait panel titled "Flagship Boss" and a
            // wider, shorter text banner with its own background offset. Both close after 5
            // seconds because infiniteTime is false, and every health phase repeats the same two
            // layouts.
            TriggerResultDisplayMessagePanel resultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            resultDisplayMessagePanel.Init(inGame);
            resultDisplayMessagePanel.titleString = "Flagship Boss";
            resultDisplayMessagePanel.messageString = "";
            resultDisplayMessagePanel.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n ";
            resultDisplayMessagePanel.buttonString = "Close";
            resultDisplayMessagePanel.scale = 1f;
            resultDisplayMessagePanel.typeText = false;
            resultDisplayMessagePanel.typingSpeed = 90;
            resultDisplayMessagePanel.timeRemaining = 5f;
            resultDisplayMessagePanel.fontSize = 0.9f;
            resultDisplayMessagePanel.fontType = 2;
            resultDisplayMessagePanel.infiniteTime = false;
            resultDisplayMessagePanel.heightScale = 0.575f;
            resultDisplayMessagePanel.widthScale = 0.5f;
            resultDisplayMessagePanel.textColor = new Color(241, 227, 159);
            resultDisplayMessagePanel.bottomMargin = 0f;
            resultDisplayMessagePanel.bottomMargin2 = 0.025f;
            resultDisplayMessagePanel.topMargin = 0.085f;
            resultDisplayMessagePanel.topMargin2 = 0f;
            resultDisplayMessagePanel.textUsesBorders = false;
            conditionsTrigger.results.Add(resultDisplayMessagePanel);

            resultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            resultDisplayMessagePanel.Init(inGame);
            resultDisplayMessagePanel.titleString = "";
            resultDisplayMessagePanel.messageString = "Launching Fighters!";
            resultDisplayMessagePanel.buttonString = "Close";
            resultDisplayMessagePanel.scale = 1f;
            resultDisplayMessagePanel.typeText = false;
            resultDisplayMessagePanel.typingSpeed = 90;
            resultDisplayMessagePanel.timeRemaining = 5f;
            resultDisplayMessagePanel.fontSize = 1f;
            resultDisplayMessagePanel.fontType = 2;
            resultDisplayMessagePanel.infiniteTime = false;
            resultDisplayMessagePanel.heightScale = 0.2f;
            resultDisplayMessagePanel.widthScale = 0.75f;
            resultDisplayMessagePanel.textColor = new Color(241, 227, 159);
            resultDisplayMessagePanel.bottomMargin = 0f;
            resultDisplayMessagePanel.topMargin = 0f;
            resultDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            resultDisplayMessagePanel.textUsesBorders = false;
            resultDisplayMessagePanel.textScrollArrowScale = 0f;
            conditionsTrigger.results.Add(resultDisplayMessagePanel);


            // Each result selects FFighterBay1 units owned by enemy1 across the map. What scales
            // with difficulty is the number of results: five for easy or unknown, six for normal
            // and seven for hard. abilityType is left at its default here, while the health phases
            // set 0 to 3 explicitly.
            TriggerResultUseFAbility resultUseFAbility = new TriggerResultUseFAbility();
            resultUseFAbility.updateSelectedIDs = true;
            resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
            resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
            resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
            resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
            resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
            // Only the first of these results shows an area circle, 100000 in radius with a
            // 1-second timer.
            resultUseFAbility.displayAreaCircle = true;
            resultUseFAbility.areaCircleRadius = 100000f;
            resultUseFAbility.areaCircleTimer = 1f;
            conditionsTrigger.results.Add(resultUseFAbility);


            TriggerResultUseFAbility resultUseFAbility2 = new TriggerResultUseFAbility();
            resultUseFAbility2.updateSelectedIDs = true;
            resultUseFAbility2.triggerUpdateSelectedIDs.entireMap = true;
            resultUseFAbility2.triggerUpdateSelectedIDs.matchType = true;
            resultUseFAbility2.triggerUpdateSelectedIDs.matchPlayer = true;
            resultUseFAbility2.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
            resultUseFAbility2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultUseFAbility2);

            TriggerResultUseFAbility resultUseFAbility3 = new TriggerResultUseFAbility();
            resultUseFAbility3.updateSelectedIDs = true;
            resultUseFAbility3.triggerUpdateSelectedIDs.entireMap = true;
            resultUseFAbility3.triggerUpdateSelectedIDs.matchType = true;
            resultUseFAbility3.triggerUpdateSelectedIDs.matchPlayer = true;
            resultUseFAbility3.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
            resultUseFAbility3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultUseFAbility3);

            TriggerResultUseFAbility resultUseFAbility4 = new TriggerResultUseFAbility();
            resultUseFAbility4.updateSelectedIDs = true;
            resultUseFAbility4.triggerUpdateSelectedIDs.entireMap = true;
            resultUseFAbility4.triggerUpdateSelectedIDs.matchType = true;
            resultUseFAbility4.triggerUpdateSelectedIDs.matchPlayer = true;
            resultUseFAbility4.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
            resultUseFAbility4.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultUseFAbility4);

            TriggerResultUseFAbility resultUseFAbility5 = new TriggerResultUseFAbility();
            resultUseFAbility5.updateSelectedIDs = true;
            resultUseFAbility5.triggerUpdateSelectedIDs.entireMap = true;
            resultUseFAbility5.triggerUpdateSelectedIDs.matchType = true;
            resultUseFAbility5.triggerUpdateSelectedIDs.matchPlayer = true;
            resultUseFAbility5.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
            resultUseFAbility5.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultUseFAbility5);

            // normal and hard use separate ifs that cannot both match, so normal ends with six
            // ability results and hard with seven.
            if (inGame.campaignData.difficulty == "normal")
            {
                TriggerResultUseFAbility resultUseFAbility6 = new TriggerResultUseFAbility();
                resultUseFAbility6.updateSelectedIDs = true;
                resultUseFAbility6.triggerUpdateSelectedIDs.entireMap = true;
                resultUseFAbility6.triggerUpdateSelectedIDs.matchType = true;
                resultUseFAbility6.triggerUpdateSelectedIDs.matchPlayer = true;
                resultUseFAbility6.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
                resultUseFAbility6.triggerUpdateSelectedIDs.owners.Add("enemy1");
                conditionsTrigger.results.Add(resultUseFAbility6);
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                TriggerResultUseFAbility resultUseFAbility6 = new TriggerResultUseFAbility();
                resultUseFAbility6.updateSelectedIDs = true;
                resultUseFAbility6.triggerUpdateSelectedIDs.entireMap = true;
                resultUseFAbility6.triggerUpdateSelectedIDs.matchType = true;
                resultUseFAbility6.triggerUpdateSelectedIDs.matchPlayer = true;
                resultUseFAbility6.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
                resultUseFAbility6.triggerUpdateSelectedIDs.owners.Add("enemy1");
                conditionsTrigger.results.Add(resultUseFAbility6);

                TriggerResultUseFAbility resultUseFAbility7 = new TriggerResultUseFAbility();
                resultUseFAbility7.updateSelectedIDs = true;
                resultUseFAbility7.triggerUpdateSelectedIDs.entireMap = true;
                resultUseFAbility7.triggerUpdateSelectedIDs.matchType = true;
                resultUseFAbility7.triggerUpdateSelectedIDs.matchPlayer = true;
                resultUseFAbility7.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
                resultUseFAbility7.triggerUpdateSelectedIDs.owners.Add("enemy1");
                conditionsTrigger.results.Add(resultUseFAbility7);
            }

            triggers.Add(conditionsTrigger);





            conditionsTrigger = new Trigger();
            
            // bossIntroSpawn_2 hands enemy1's UFighterGroup units to enemy2 and then orders
            // enemy2's UFighterGroup units into a ring. The second result filters on owner enemy2,
            // so it relies on the ownership change before it having been applied.
            conditionsTrigger.idString = "bossIntroSpawn_2";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);

            conditionTriggers = new TriggerConditionTriggersCompleted();
            conditionTriggers.triggerStrings.Add("bossIntroSpawn");
            conditionsTrigger.conditions.Add(conditionTriggers);

            conditionTimer = new TriggerConditionTimer();
            // Counted from bossIntro, the handover comes at least 4 + 7 = 11 seconds later.
            conditionTimer.timeRemaining = 7f;
            conditionTimer.tiedToSystem = true;
            conditionsTrigger.conditions.Add(conditionTimer);

            // Only units of type UFighterGroup owned by enemy1 are selected; other unit types keep
            // their owner.
            TriggerResultChangeOwner resultChangeOwner = new TriggerResultChangeOwner();
            resultChangeOwner.owner = "enemy2";
            resultChangeOwner.updateSelectedIDs = true;
            resultChangeOwner.triggerUpdateSelectedIDs.entireMap = true;
            resultChangeOwner.triggerUpdateSelectedIDs.matchPlayer = true;
            resultChangeOwner.triggerUpdateSelectedIDs.matchType = true;
            resultChangeOwner.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            resultChangeOwner.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultChangeOwner);


            
                // A formation order with isFormationAttack false and clearMoveOrders set; its
                // nodes come from the ring built in the loop below.
                TriggerResultOrderUnits resultOrders = new TriggerResultOrderUnits();
                resultOrders.orderType = "formation";
                resultOrders.isFormationAttack = false;
                resultOrders.clearMoveOrders = true;
                List<Vector3> positions = new List<Vector3>();

                Matrix rotationMatrix = new Matrix();
                // Each index i gives an angle of TwoPi * i / 30 about the Y axis and rotates
                // (1750000, 0, 0) by it, so neighbouring nodes are 12 degrees apart on a circle of
                // radius 1750000 around the origin. TwoPi * i is already a float, so the division
                // by 30 is not integer division. With 100 passes, i = 30, 60 and 90 land on the
                // same angle as i = 0, and the list goes around the circle three and a third
                // times.
                for (int i = 0; i < 100; i++)
                {
                    rotationMatrix = Matrix.CreateFromAxisAngle(new Vector3(0, 1, 0), (MathHelper.TwoPi * i / 30));
                    Vector3 position = Vector3.Transform(new Vector3(1750000, 0, 0), rotationMatrix);
                    positions.Add(position);
                }

                // The second loop wraps each point in a FormationVector in ring order, so
                // formationNodes gets 100 entries.
                for (int i = 0; i < positions.Count; i++)
                {
                    FormationVector formationVector = new FormationVector();
                    formationVector.position = positions[i];
                    resultOrders.formationNodes.Add(formationVector);
                }

                resultOrders.updateSelectedIDs = true;
                resultOrders.triggerUpdateSelectedIDs.entireMap = true;
                resultOrders.triggerUpdateSelectedIDs.matchType = true;
                resultOrders.triggerUpdateSelectedIDs.matchPlayer = true;
                resultOrders.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
                resultOrders.triggerUpdateSelectedIDs.owners.Add("enemy2");
                conditionsTrigger.results.Add(resultOrders);


            triggers.Add(conditionsTrigger);





            //BOSS HEALTH PHASES
            conditionsTrigger = new Trigger();
            // The health phases alternate: 85, 60 and 35 percent launch fighters, while 75, 50 and
            // 25 percent turn the flagship and, through the matching Move trigger 3 seconds later,
            // make it charge. Each phase trigger has a single UnitHealthCheck condition on
            // enemy1's flagship with its own healthPercent; nothing else orders them.
            conditionsTrigger.idString = "bossHealth85";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck conditionHP = new TriggerConditionUnitHealthCheck();
            conditionHP.updateSelectedIDs = true;
            conditionHP.triggerUpdateSelectedIDs.entireMap = true;
            conditionHP.triggerUpdateSelectedIDs.matchType = true;
            conditionHP.triggerUpdateSelectedIDs.matchPlayer = true;
            conditionHP.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            conditionHP.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionHP.healthPercent = 0.85f;
            conditionsTrigger.conditions.Add(conditionHP);

            resultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            resultDisplayMessagePanel.Init(inGame);
            resultDisplayMessagePanel.titleString = "Flagship Boss";
            resultDisplayMessagePanel.messageString = "";
            resultDisplayMessagePanel.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n ";
            resultDisplayMessagePanel.buttonString = "Close";
            resultDisplayMessagePanel.scale = 1f;
            resultDisplayMessagePanel.typeText = false;
            resultDisplayMessagePanel.typingSpeed = 90;
            resultDisplayMessagePanel.timeRemaining = 5f;
            resultDisplayMessagePanel.fontSize = 0.9f;
            resultDisplayMessagePanel.fontType = 2;
            resultDisplayMessagePanel.infiniteTime = false;
            resultDisplayMessagePanel.heightScale = 0.575f;
            resultDisplayMessagePanel.widthScale = 0.5f;
            resultDisplayMessagePanel.textColor = new Color(241, 227, 159);
            resultDisplayMessagePanel.bottomMargin = 0f;
            resultDisplayMessagePanel.bottomMargin2 = 0.025f;
            resultDisplayMessagePanel.topMargin = 0.085f;
            resultDisplayMessagePanel.topMargin2 = 0f;
            resultDisplayMessagePanel.textUsesBorders = false;
            conditionsTrigger.results.Add(resultDisplayMessagePanel);


            resultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            resultDisplayMessagePanel.Init(inGame);
            resultDisplayMessagePanel.titleString = "";
            resultDisplayMessagePanel.messageString = "Launching Fighters!";
            resultDisplayMessagePanel.buttonString = "Close";
            resultDisplayMessagePanel.scale = 1f;
            resultDisplayMessagePanel.typeText = false;
            resultDisplayMessagePanel.typingSpeed = 90;
            resultDisplayMessagePanel.timeRemaining = 5f;
            resultDisplayMessagePanel.fontSize = 1f;
            resultDisplayMessagePanel.fontType = 2;
            resultDisplayMessagePanel.infiniteTime = false;
            resultDisplayMessagePanel.heightScale = 0.2f;
            resultDisplayMessagePanel.widthScale = 0.75f;
            resultDisplayMessagePanel.textColor = new Color(241, 227, 159);
            resultDisplayMessagePanel.bottomMargin = 0f;
            resultDisplayMessagePanel.topMargin = 0f;
            resultDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            resultDisplayMessagePanel.textUsesBorders = false;
            resultDisplayMessagePanel.textScrollArrowScale = 0f;
            conditionsTrigger.results.Add(resultDisplayMessagePanel);


            // This phase uses abilityType 0: two results on every difficulty, plus one on normal
            // or two on hard, for 2, 3 or 4 results.
            resultUseFAbility = new TriggerResultUseFAbility();
            resultUseFAbility.abilityType = 0;
            resultUseFAbility.updateSelectedIDs = true;
            resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
            resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
            resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
            resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
            resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultUseFAbility);

            resultUseFAbility = new TriggerResultUseFAbility();
            resultUseFAbility.abilityType = 0;
            resultUseFAbility.updateSelectedIDs = true;
            resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
            resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
            resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
            resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
            resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultUseFAbility);

            if (inGame.campaignData.difficulty == "normal")
            {
                resultUseFAbility = new TriggerResultUseFAbility();
                resultUseFAbility.abilityType = 0;
                resultUseFAbility.updateSelectedIDs = true;
                resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
                resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
                resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
                conditionsTrigger.results.Add(resultUseFAbility);
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                resultUseFAbility = new TriggerResultUseFAbility();
                resultUseFAbility.abilityType = 0;
                resultUseFAbility.updateSelectedIDs = true;
                resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
                resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
                resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
                conditionsTrigger.results.Add(resultUseFAbility);
                resultUseFAbility = new TriggerResultUseFAbility();
                resultUseFAbility.abilityType = 0;
                resultUseFAbility.updateSelectedIDs = true;
                resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
                resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
                resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
                conditionsTrigger.results.Add(resultUseFAbility);
            }

            triggers.Add(conditionsTrigger);



            conditionsTrigger = new Trigger();
            // At 75 percent the trigger shows the "emergency thrusters" banner, sets a 22-second
            // armorBuff of strength 0 on the flagship and turns it toward (500000, 0, -1000000);
            // the charge itself is in bossHealth75Move.
            conditionsTrigger.idString = "bossHealth75";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);

            conditionHP = new TriggerConditionUnitHealthCheck();
            conditionHP.updateSelectedIDs = true;
            conditionHP.triggerUpdateSelectedIDs.entireMap = true;
            conditionHP.triggerUpdateSelectedIDs.matchType = true;
            conditionHP.triggerUpdateSelectedIDs.matchPlayer = true;
            conditionHP.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            conditionHP.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionHP.healthPercent = 0.75f;
            conditionsTrigger.conditions.Add(conditionHP);

            resultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            resultDisplayMessagePanel.Init(inGame);
            resultDisplayMessagePanel.titleString = "Flagship Boss";
            resultDisplayMessagePanel.messageString = "";
            resultDisplayMessagePanel.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n ";
            resultDisplayMessagePanel.buttonString = "Close";
            resultDisplayMessagePanel.scale = 1f;
            resultDisplayMessagePanel.typeText = false;
            resultDisplayMessagePanel.typingSpeed = 90;
            resultDisplayMessagePanel.timeRemaining = 5f;
            resultDisplayMessagePanel.fontSize = 0.9f;
            resultDisplayMessagePanel.fontType = 2;
            resultDisplayMessagePanel.infiniteTime = false;
            resultDisplayMessagePanel.heightScale = 0.575f;
            resultDisplayMessagePanel.widthScale = 0.5f;
            resultDisplayMessagePanel.textColor = new Color(241, 227, 159);
            resultDisplayMessagePanel.bottomMargin = 0f;
            resultDisplayMessagePanel.bottomMargin2 = 0.025f;
            resultDisplayMessagePanel.topMargin = 0.085f;
            resultDisplayMessagePanel.topMargin2 = 0f;
            resultDisplayMessagePanel.textUsesBorders = false;
            conditionsTrigger.results.Add(resultDisplayMessagePanel);


            resultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            resultDisplayMessagePanel.Init(inGame);
            resultDisplayMessagePanel.titleString = "";
            resultDisplayMessagePanel.messageString = "Flagship taking damage.\nActivate emergency thrusters!";
            resultDisplayMessagePanel.buttonString = "Close";
            resultDisplayMessagePanel.scale = 1f;
            resultDisplayMessagePanel.typeText = false;
            resultDisplayMessagePanel.typingSpeed = 90;
            resultDisplayMessagePanel.timeRemaining = 5f;
            resultDisplayMessagePanel.fontSize = 1f;
            resultDisplayMessagePanel.fontType = 2;
            resultDisplayMessagePanel.infiniteTime = false;
            resultDisplayMessagePanel.heightScale = 0.2f;
            resultDisplayMessagePanel.widthScale = 0.75f;
            resultDisplayMessagePanel.textColor = new Color(241, 227, 159);
            resultDisplayMessagePanel.bottomMargin = 0f;
            resultDisplayMessagePanel.topMargin = 0f;
            resultDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            resultDisplayMessagePanel.textUsesBorders = false;
            resultDisplayMessagePanel.textScrollArrowScale = 0f;
            conditionsTrigger.results.Add(resultDisplayMessagePanel);


            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = true;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            // The 22-second armor buff outlasts the 3-second delay plus the 18-second charge that
            // follow, 21 seconds in total, by one second. The 50 and 25 percent phases use the
            // same timing.
            resultBuff.buffType = "armorBuff";
            resultBuff.buffStrength = 0f;
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 22f;
            conditionsTrigger.results.Add(resultBuff);


            resultOrder = new TriggerResultOrderUnits();

            resultOrder.orderType = "rotate";
            resultOrder.destination = new Vector3(0, 0, 0);

            resultOrder.updateSelectedIDs = true;
            // The rotation target equals the destination in bossHealth75Move, so the flagship is
            // turned toward the point it will move to.
            resultOrder.rotationTarget = new Vector3(500000, 0, -1000000);
            resultOrder.clearMoveOrders = true;
            resultOrder.triggerUpdateSelectedIDs.entireMap = true;
            resultOrder.triggerUpdateSelectedIDs.matchType = true;
            resultOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            resultOrder.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");

            conditionsTrigger.results.Add(resultOrder);

            triggers.Add(conditionsTrigger);




            conditionsTrigger = new Trigger();

            // Waits for bossHealth75 plus 3 seconds, then charges: chargeEffect 4 and ramDamage
            // for 18 seconds each, against the intro's strength 3 and 15 seconds. The move goes to
            // (500000, 0, -1000000).
            conditionsTrigger.idString = "bossHealth75Move";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);

            conditionTriggers = new TriggerConditionTriggersCompleted();
            conditionTriggers.triggerStrings.Add("bossHealth75");
            conditionsTrigger.conditions.Add(conditionTriggers);

            conditionTimer = new TriggerConditionTimer();
            conditionTimer.timeRemaining = 3f;
            conditionTimer.tiedToSystem = true;
            conditionsTrigger.conditions.Add(conditionTimer);

            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = true;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "chargeEffect";
            resultBuff.buffStrength = 4;
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 18f;
            conditionsTrigger.results.Add(resultBuff);

            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = true;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "ramDamage";
            resultBuff.buffStrength = flagshipRamDamage;
            resultBuff.buffStrength2 = 0.1f;//Percent applied to fighters
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 18f;
            conditionsTrigger.results.Add(resultBuff);



            resultOrder = new TriggerResultOrderUnits();

            resultOrder.orderType = "move";
            // If the flagship is still at the intro destination (-500000, 0, 0), this run covers
            // about 1414214 units diagonally, 1000000 on both x and z.
            resultOrder.destination = new Vector3(500000, 0, -1000000);

            resultOrder.updateSelectedIDs = true;
            resultOrder.clearMoveOrders = true;
            resultOrder.triggerUpdateSelectedIDs.entireMap = true;
            resultOrder.triggerUpdateSelectedIDs.matchType = true;
            resultOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            resultOrder.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultOrder);

            triggers.Add(conditionsTrigger);


            conditionsTrigger = new Trigger();
            // 60 percent repeats the launch pattern of 85 percent with abilityType 1: 2 results on
            // easy or unknown, 3 on normal, 4 on hard.
            conditionsTrigger.idString = "bossHealth60";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);

            conditionHP = new TriggerConditionUnitHealthCheck();
            conditionHP.updateSelectedIDs = true;
            conditionHP.triggerUpdateSelectedIDs.entireMap = true;
            conditionHP.triggerUpdateSelectedIDs.matchType = true;
            conditionHP.triggerUpdateSelectedIDs.matchPlayer = true;
            conditionHP.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            conditionHP.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionHP.healthPercent = 0.6f;
            conditionsTrigger.conditions.Add(conditionHP);

            resultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            resultDisplayMessagePanel.Init(inGame);
            resultDisplayMessagePanel.titleString = "Flagship Boss";
            resultDisplayMessagePanel.messageString = "";
            resultDisplayMessagePanel.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n ";
            resultDisplayMessagePanel.buttonString = "Close";
            resultDisplayMessagePanel.scale = 1f;
            resultDisplayMessagePanel.typeText = false;
            resultDisplayMessagePanel.typingSpeed = 90;
            resultDisplayMessagePanel.timeRemaining = 5f;
            resultDisplayMessagePanel.fontSize = 0.9f;
            resultDisplayMessagePanel.fontType = 2;
            resultDisplayMessagePanel.infiniteTime = false;
            resultDisplayMessagePanel.heightScale = 0.575f;
            resultDisplayMessagePanel.widthScale = 0.5f;
            resultDisplayMessagePanel.textColor = new Color(241, 227, 159);
            resultDisplayMessagePanel.bottomMargin = 0f;
            resultDisplayMessagePanel.bottomMargin2 = 0.025f;
            resultDisplayMessagePanel.topMargin = 0.085f;
            resultDisplayMessagePanel.topMargin2 = 0f;
            resultDisplayMessagePanel.textUsesBorders = false;
            conditionsTrigger.results.Add(resultDisplayMessagePanel);


            resultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            resultDisplayMessagePanel.Init(inGame);
            resultDisplayMessagePanel.titleString = "";
            resultDisplayMessagePanel.messageString = "Launching Fighters!";
            resultDisplayMessagePanel.buttonString = "Close";
            resultDisplayMessagePanel.scale = 1f;
            resultDisplayMessagePanel.typeText = false;
            resultDisplayMessagePanel.typingSpeed = 90;
            resultDisplayMessagePanel.timeRemaining = 5f;
            resultDisplayMessagePanel.fontSize = 1f;
            resultDisplayMessagePanel.fontType = 2;
            resultDisplayMessagePanel.infiniteTime = false;
            resultDisplayMessagePanel.heightScale = 0.2f;
            resultDisplayMessagePanel.widthScale = 0.75f;
            resultDisplayMessagePanel.textColor = new Color(241, 227, 159);
            resultDisplayMessagePanel.bottomMargin = 0f;
            resultDisplayMessagePanel.topMargin = 0f;
            resultDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            resultDisplayMessagePanel.textUsesBorders = false;
            resultDisplayMessagePanel.textScrollArrowScale = 0f;
            conditionsTrigger.results.Add(resultDisplayMessagePanel);


            resultUseFAbility = new TriggerResultUseFAbility();
            resultUseFAbility.abilityType = 1;
            resultUseFAbility.updateSelectedIDs = true;
            resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
            resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
            resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
            resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
            resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultUseFAbility);

            resultUseFAbility = new TriggerResultUseFAbility();
            resultUseFAbility.abilityType = 1;
            resultUseFAbility.updateSelectedIDs = true;
            resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
            resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
            resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
            resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
            resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultUseFAbility);

            if (inGame.campaignData.difficulty == "normal")
            {
                resultUseFAbility = new TriggerResultUseFAbility();
                resultUseFAbility.abilityType = 1;
                resultUseFAbility.updateSelectedIDs = true;
                resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
                resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
                resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
                conditionsTrigger.results.Add(resultUseFAbility);
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                resultUseFAbility = new TriggerResultUseFAbility();
                resultUseFAbility.abilityType = 1;
                resultUseFAbility.updateSelectedIDs = true;
                resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
                resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
                resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
                conditionsTrigger.results.Add(resultUseFAbility);
                resultUseFAbility = new TriggerResultUseFAbility();
                resultUseFAbility.abilityType = 1;
                resultUseFAbility.updateSelectedIDs = true;
                resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
                resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
                resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
                conditionsTrigger.results.Add(resultUseFAbility);
            }

            triggers.Add(conditionsTrigger);


            conditionsTrigger = new Trigger();
            // 50 percent mirrors 75 percent across the x axis: the turn and the later move target
            // (500000, 0, 1000000) instead of (500000, 0, -1000000), with the same banner and
            // 22-second armor buff.
            conditionsTrigger.idString = "bossHealth50";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);

            conditionHP = new TriggerConditionUnitHealthCheck();
            conditionHP.updateSelectedIDs = true;
            conditionHP.triggerUpdateSelectedIDs.entireMap = true;
            conditionHP.triggerUpdateSelectedIDs.matchType = true;
            conditionHP.triggerUpdateSelectedIDs.matchPlayer = true;
            conditionHP.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            conditionHP.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionHP.healthPercent = 0.5f;
            conditionsTrigger.conditions.Add(conditionHP);

            resultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            resultDisplayMessagePanel.Init(inGame);
            resultDisplayMessagePanel.titleString = "Flagship Boss";
            resultDisplayMessagePanel.messageString = "";
            resultDisplayMessagePanel.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n ";
            resultDisplayMessagePanel.buttonString = "Close";
            resultDisplayMessagePanel.scale = 1f;
            resultDisplayMessagePanel.typeText = false;
            resultDisplayMessagePanel.typingSpeed = 90;
            resultDisplayMessagePanel.timeRemaining = 5f;
            resultDisplayMessagePanel.fontSize = 0.9f;
            resultDisplayMessagePanel.fontType = 2;
            resultDisplayMessagePanel.infiniteTime = false;
            resultDisplayMessagePanel.heightScale = 0.575f;
            resultDisplayMessagePanel.widthScale = 0.5f;
            resultDisplayMessagePanel.textColor = new Color(241, 227, 159);
            resultDisplayMessagePanel.bottomMargin = 0f;
            resultDisplayMessagePanel.bottomMargin2 = 0.025f;
            resultDisplayMessagePanel.topMargin = 0.085f;
            resultDisplayMessagePanel.topMargin2 = 0f;
            resultDisplayMessagePanel.textUsesBorders = false;
            conditionsTrigger.results.Add(resultDisplayMessagePanel);


            resultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            resultDisplayMessagePanel.Init(inGame);
            resultDisplayMessagePanel.titleString = "";
            resultDisplayMessagePanel.messageString = "Flagship taking damage.\nActivate emergency thrusters!";
            resultDisplayMessagePanel.buttonString = "Close";
            resultDisplayMessagePanel.scale = 1f;
            resultDisplayMessagePanel.typeText = false;
            resultDisplayMessagePanel.typingSpeed = 90;
            resultDisplayMessagePanel.timeRemaining = 5f;
            resultDisplayMessagePanel.fontSize = 1f;
            resultDisplayMessagePanel.fontType = 2;
            resultDisplayMessagePanel.infiniteTime = false;
            resultDisplayMessagePanel.heightScale = 0.2f;
            resultDisplayMessagePanel.widthScale = 0.75f;
            resultDisplayMessagePanel.textColor = new Color(241, 227, 159);
            resultDisplayMessagePanel.bottomMargin = 0f;
            resultDisplayMessagePanel.topMargin = 0f;
            resultDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            resultDisplayMessagePanel.textUsesBorders = false;
            resultDisplayMessagePanel.textScrollArrowScale = 0f;
            conditionsTrigger.results.Add(resultDisplayMessagePanel);


            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = true;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "armorBuff";
            resultBuff.buffStrength = 0f;
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 22f;
            conditionsTrigger.results.Add(resultBuff);


            resultOrder = new TriggerResultOrderUnits();

            resultOrder.orderType = "rotate";
            resultOrder.destination = new Vector3(0, 0, 0);

            resultOrder.updateSelectedIDs = true;
            resultOrder.rotationTarget = new Vector3(500000, 0, 1000000);
            resultOrder.clearMoveOrders = true;
            resultOrder.triggerUpdateSelectedIDs.entireMap = true;
            resultOrder.triggerUpdateSelectedIDs.matchType = true;
            resultOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            resultOrder.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");

            conditionsTrigger.results.Add(resultOrder);
            triggers.Add(conditionsTrigger);




            conditionsTrigger = new Trigger();

            // From (500000, 0, -1000000) to (500000, 0, 1000000) is a straight 2000000-unit run
            // along z, if the flagship reached the previous target.
            conditionsTrigger.idString = "bossHealth50Move";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);

            conditionTriggers = new TriggerConditionTriggersCompleted();
            conditionTriggers.triggerStrings.Add("bossHealth50");
            conditionsTrigger.conditions.Add(conditionTriggers);

            conditionTimer = new TriggerConditionTimer();
            conditionTimer.timeRemaining = 3f;
            conditionTimer.tiedToSystem = true;
            conditionsTrigger.conditions.Add(conditionTimer);

            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = true;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "chargeEffect";
            resultBuff.buffStrength = 4;
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 18f;
            conditionsTrigger.results.Add(resultBuff);

            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = true;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "ramDamage";
            resultBuff.buffStrength = flagshipRamDamage;
            resultBuff.buffStrength2 = 0.1f;//Percent applied to fighters
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 18f;
            conditionsTrigger.results.Add(resultBuff);



            resultOrder = new TriggerResultOrderUnits();

            resultOrder.orderType = "move";
            resultOrder.destination = new Vector3(500000, 0, 1000000);

            resultOrder.updateSelectedIDs = true;
            resultOrder.clearMoveOrders = true;
            resultOrder.triggerUpdateSelectedIDs.entireMap = true;
            resultOrder.triggerUpdateSelectedIDs.matchType = true;
            resultOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            resultOrder.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultOrder);

            triggers.Add(conditionsTrigger);


            conditionsTrigger = new Trigger();
            // 35 percent is the only launch phase that mixes ability types: one abilityType 2 and
            // one abilityType 3 on every difficulty; normal adds another type 2 and hard adds one
            // of each, for 2, 3 or 4 results.
            conditionsTrigger.idString = "bossHealth35";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);

            conditionHP = new TriggerConditionUnitHealthCheck();
            conditionHP.updateSelectedIDs = true;
            conditionHP.triggerUpdateSelectedIDs.entireMap = true;
            conditionHP.triggerUpdateSelectedIDs.matchType = true;
            conditionHP.triggerUpdateSelectedIDs.matchPlayer = true;
            conditionHP.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            conditionHP.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionHP.healthPercent = 0.35f;
            conditionsTrigger.conditions.Add(conditionHP);

            resultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            resultDisplayMessagePanel.Init(inGame);
            resultDisplayMessagePanel.titleString = "Flagship Boss";
            resultDisplayMessagePanel.messageString = "";
            resultDisplayMessagePanel.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n ";
            resultDisplayMessagePanel.buttonString = "Close";
            resultDisplayMessagePanel.scale = 1f;
            resultDisplayMessagePanel.typeText = false;
            resultDisplayMessagePanel.typingSpeed = 90;
            resultDisplayMessagePanel.timeRemaining = 5f;
            resultDisplayMessagePanel.fontSize = 0.9f;
            resultDisplayMessagePanel.fontType = 2;
            resultDisplayMessagePanel.infiniteTime = false;
            resultDisplayMessagePanel.heightScale = 0.575f;
            resultDisplayMessagePanel.widthScale = 0.5f;
            resultDisplayMessagePanel.textColor = new Color(241, 227, 159);
            resultDisplayMessagePanel.bottomMargin = 0f;
            resultDisplayMessagePanel.bottomMargin2 = 0.025f;
            resultDisplayMessagePanel.topMargin = 0.085f;
            resultDisplayMessagePanel.topMargin2 = 0f;
            resultDisplayMessagePanel.textUsesBorders = false;
            conditionsTrigger.results.Add(resultDisplayMessagePanel);


            resultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            resultDisplayMessagePanel.Init(inGame);
            resultDisplayMessagePanel.titleString = "";
            resultDisplayMessagePanel.messageString = "Launching Fighters!";
            resultDisplayMessagePanel.buttonString = "Close";
            resultDisplayMessagePanel.scale = 1f;
            resultDisplayMessagePanel.typeText = false;
            resultDisplayMessagePanel.typingSpeed = 90;
            resultDisplayMessagePanel.timeRemaining = 5f;
            resultDisplayMessagePanel.fontSize = 1f;
            resultDisplayMessagePanel.fontType = 2;
            resultDisplayMessagePanel.infiniteTime = false;
            resultDisplayMessagePanel.heightScale = 0.2f;
            resultDisplayMessagePanel.widthScale = 0.75f;
            resultDisplayMessagePanel.textColor = new Color(241, 227, 159);
            resultDisplayMessagePanel.bottomMargin = 0f;
            resultDisplayMessagePanel.topMargin = 0f;
            resultDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            resultDisplayMessagePanel.textUsesBorders = false;
            resultDisplayMessagePanel.textScrollArrowScale = 0f;
            conditionsTrigger.results.Add(resultDisplayMessagePanel);


            resultUseFAbility = new TriggerResultUseFAbility();
            resultUseFAbility.abilityType = 2;
            resultUseFAbility.updateSelectedIDs = true;
            resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
            resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
            resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
            resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
            resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultUseFAbility);

            resultUseFAbility = new TriggerResultUseFAbility();
            resultUseFAbility.abilityType = 3;
            resultUseFAbility.updateSelectedIDs = true;
            resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
            resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
            resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
            resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
            resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultUseFAbility);

            if (inGame.campaignData.difficulty == "normal")
            {
                resultUseFAbility = new TriggerResultUseFAbility();
                resultUseFAbility.abilityType = 2;
                resultUseFAbility.updateSelectedIDs = true;
                resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
                resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
                resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
                conditionsTrigger.results.Add(resultUseFAbility);
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                resultUseFAbility = new TriggerResultUseFAbility();
                resultUseFAbility.abilityType = 2;
                resultUseFAbility.updateSelectedIDs = true;
                resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
                resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
                resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
                conditionsTrigger.results.Add(resultUseFAbility);
                resultUseFAbility = new TriggerResultUseFAbility();
                resultUseFAbility.abilityType = 3;
                resultUseFAbility.updateSelectedIDs = true;
                resultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
                resultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
                resultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1");
                resultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
                conditionsTrigger.results.Add(resultUseFAbility);
            }

            triggers.Add(conditionsTrigger);


            conditionsTrigger = new Trigger();
            // At 25 percent the flagship turns toward the origin, with the same banner and
            // 22-second armor buff as the 75 and 50 percent phases.
            conditionsTrigger.idString = "bossHealth25";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);

            conditionHP = new TriggerConditionUnitHealthCheck();
            conditionHP.updateSelectedIDs = true;
            conditionHP.triggerUpdateSelectedIDs.entireMap = true;
            conditionHP.triggerUpdateSelectedIDs.matchType = true;
            conditionHP.triggerUpdateSelectedIDs.matchPlayer = true;
            conditionHP.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            conditionHP.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionHP.healthPercent = 0.25f;
            conditionsTrigger.conditions.Add(conditionHP);

            resultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            resultDisplayMessagePanel.Init(inGame);
            resultDisplayMessagePanel.titleString = "Flagship Boss";
            resultDisplayMessagePanel.messageString = "";
            resultDisplayMessagePanel.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n ";
            resultDisplayMessagePanel.buttonString = "Close";
            resultDisplayMessagePanel.scale = 1f;
            resultDisplayMessagePanel.typeText = false;
            resultDisplayMessagePanel.typingSpeed = 90;
            resultDisplayMessagePanel.timeRemaining = 5f;
            resultDisplayMessagePanel.fontSize = 0.9f;
            resultDisplayMessagePanel.fontType = 2;
            resultDisplayMessagePanel.infiniteTime = false;
            resultDisplayMessagePanel.heightScale = 0.575f;
            resultDisplayMessagePanel.widthScale = 0.5f;
            resultDisplayMessagePanel.textColor = new Color(241, 227, 159);
            resultDisplayMessagePanel.bottomMargin = 0f;
            resultDisplayMessagePanel.bottomMargin2 = 0.025f;
            resultDisplayMessagePanel.topMargin = 0.085f;
            resultDisplayMessagePanel.topMargin2 = 0f;
            resultDisplayMessagePanel.textUsesBorders = false;
            conditionsTrigger.results.Add(resultDisplayMessagePanel);


            resultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            resultDisplayMessagePanel.Init(inGame);
            resultDisplayMessagePanel.titleString = "";
            resultDisplayMessagePanel.messageString = "Flagship taking damage.\nActivate emergency thrusters!";
            resultDisplayMessagePanel.buttonString = "Close";
            resultDisplayMessagePanel.scale = 1f;
            resultDisplayMessagePanel.typeText = false;
            resultDisplayMessagePanel.typingSpeed = 90;
            resultDisplayMessagePanel.timeRemaining = 5f;
            resultDisplayMessagePanel.fontSize = 1f;
            resultDisplayMessagePanel.fontType = 2;
            resultDisplayMessagePanel.infiniteTime = false;
            resultDisplayMessagePanel.heightScale = 0.2f;
            resultDisplayMessagePanel.widthScale = 0.75f;
            resultDisplayMessagePanel.textColor = new Color(241, 227, 159);
            resultDisplayMessagePanel.bottomMargin = 0f;
            resultDisplayMessagePanel.topMargin = 0f;
            resultDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            resultDisplayMessagePanel.textUsesBorders = false;
            resultDisplayMessagePanel.textScrollArrowScale = 0f;
            conditionsTrigger.results.Add(resultDisplayMessagePanel);


            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = true;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "armorBuff";
            resultBuff.buffStrength = 0f;
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 22f;
            conditionsTrigger.results.Add(resultBuff);


            resultOrder = new TriggerResultOrderUnits();

            resultOrder.orderType = "rotate";
            resultOrder.destination = new Vector3(0, 0, 0);

            resultOrder.updateSelectedIDs = true;
            resultOrder.rotationTarget = new Vector3(0, 0, 0);
            resultOrder.clearMoveOrders = true;
            resultOrder.triggerUpdateSelectedIDs.entireMap = true;
            resultOrder.triggerUpdateSelectedIDs.matchType = true;
            resultOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            resultOrder.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");

            conditionsTrigger.results.Add(resultOrder);
            triggers.Add(conditionsTrigger);




            conditionsTrigger = new Trigger();

            // The last charge goes to the origin with the same 18-second buffs and also brings
            // enemy2's fighters in: an attackMove to (0, 0, 0) and a shield toggle for enemy2's
            // UFighterGroup units, the ones placed in the ring by bossIntroSpawn_2.
            conditionsTrigger.idString = "bossHealth25Move";
            conditionsTrigger.triggerSets.Add(1);
            conditionsTrigger.triggerSets.Add(2);
            conditionsTrigger.triggerSets.Add(3);

            conditionTriggers = new TriggerConditionTriggersCompleted();
            conditionTriggers.triggerStrings.Add("bossHealth25");
            conditionsTrigger.conditions.Add(conditionTriggers);

            conditionTimer = new TriggerConditionTimer();
            conditionTimer.timeRemaining = 3f;
            conditionTimer.tiedToSystem = true;
            conditionsTrigger.conditions.Add(conditionTimer);

            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = true;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "chargeEffect";
            resultBuff.buffStrength = 4;
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 18f;
            conditionsTrigger.results.Add(resultBuff);

            resultBuff = new TriggerResultBuffUnits();
            resultBuff.updateSelectedIDs = true;
            resultBuff.triggerUpdateSelectedIDs.entireMap = true;
            resultBuff.triggerUpdateSelectedIDs.matchType = true;
            resultBuff.triggerUpdateSelectedIDs.matchPlayer = true;
            resultBuff.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultBuff.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultBuff.buffType = "ramDamage";
            resultBuff.buffStrength = flagshipRamDamage;
            resultBuff.buffStrength2 = 0.1f;//Percent applied to fighters
            resultBuff.buffInfiniteTime = false;
            resultBuff.buffMaxTime = 18f;
            conditionsTrigger.results.Add(resultBuff);



            resultOrder = new TriggerResultOrderUnits();

            resultOrder.orderType = "move";
            // From (500000, 0, 1000000) the run to the origin is about 1118034 units.
            resultOrder.destination = new Vector3(0, 0, 0);

            resultOrder.updateSelectedIDs = true;
            resultOrder.clearMoveOrders = true;
            resultOrder.triggerUpdateSelectedIDs.entireMap = true;
            resultOrder.triggerUpdateSelectedIDs.matchType = true;
            resultOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            resultOrder.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            resultOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.results.Add(resultOrder);


            // This attackMove targets owner enemy2, not enemy1, and does not set clearMoveOrders,
            // unlike the flagship orders.
            resultOrder = new TriggerResultOrderUnits();
            resultOrder.orderType = "attackMove";
            resultOrder.destination = new Vector3(0, 0, 0);
            resultOrder.updateSelectedIDs = true;
            resultOrder.triggerUpdateSelectedIDs.entireMap = true;
            resultOrder.triggerUpdateSelectedIDs.matchType = true;
            resultOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            resultOrder.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            resultOrder.triggerUpdateSelectedIDs.owners.Add("enemy2");
            conditionsTrigger.results.Add(resultOrder);


            TriggerResultToggleFighterShields resultShieldsToggle = new TriggerResultToggleFighterShields();
            // shieldsOn is true; nothing earlier in this method turns fighter shields off.
            resultShieldsToggle.shieldsOn = true;
            resultShieldsToggle.updateSelectedIDs = true;
            resultShieldsToggle.triggerUpdateSelectedIDs.entireMap = true;
            resultShieldsToggle.triggerUpdateSelectedIDs.matchType = true;
            resultShieldsToggle.triggerUpdateSelectedIDs.matchPlayer = true;
            resultShieldsToggle.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            resultShieldsToggle.triggerUpdateSelectedIDs.owners.Add("enemy2");
            conditionsTrigger.results.Add(resultShieldsToggle);


            triggers.Add(conditionsTrigger);

            

            conditionsTrigger = new Trigger();
            // victoryPreConditions is in set 1 only and completes when enemy1's flagship is
            // destroyed; the fighters and enemy3's fleet are not part of this check.
            conditionsTrigger.idString = "victoryPreConditions";
            conditionsTrigger.triggerSets.Add(1);

            TriggerConditionUnitsDestroyed conditionUnitsDestroyed = new TriggerConditionUnitsDestroyed();
            conditionUnitsDestroyed.updateSelectedIDs = true;
            conditionUnitsDestroyed.triggerUpdateSelectedIDs.entireMap = true;
            conditionUnitsDestroyed.triggerUpdateSelectedIDs.matchType = true;
            conditionUnitsDestroyed.triggerUpdateSelectedIDs.matchPlayer = true;
            conditionUnitsDestroyed.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            conditionUnitsDestroyed.triggerUpdateSelectedIDs.owners.Add("enemy1");
            conditionsTrigger.conditions.Add(conditionUnitsDestroyed);


            triggers.Add(conditionsTrigger);




            conditionsTrigger = new Trigger();
            // victoryConditions waits for victoryPreConditions and a 1-second timer that is not
            // tied to the system and has waitForOtherConditions set. The victory battle outcome
            // names this idString, so renaming it breaks that outcome's link.
            conditionsTrigger.idString = "victoryConditions";
            conditionsTrigger.triggerSets.Add(1);

            conditionTriggers = new TriggerConditionTriggersCompleted();
            conditionTriggers.triggerStrings.Add("victoryPreConditions");
            conditionsTrigger.conditions.Add(conditionTriggers);

            conditionTimer = new TriggerConditionTimer();
            conditionTimer.timeRemaining = 1f;
            conditionTimer.tiedToSystem = false;
            conditionTimer.waitForOtherConditions = true;
            conditionsTrigger.conditions.Add(conditionTimer);

            // AddVictoryTriggerResults fills in this trigger's results; the trigger itself is
            // given only conditions here.
            AddVictoryTriggerResults(inGame, conditionsTrigger);
            triggers.Add(conditionsTrigger);
            
        }
    }
}
