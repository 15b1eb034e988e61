/*
 * Builds one complete boss-battle campaign node. It sets the map and salvage settings, three enemy
 * fleets, four dialogue screens with victory and defeat outcomes, and a chain of triggers that
 * scripts the fight. NodeFireHawksBoss1 writes into this object's enemyPlayers, dialogueScreens
 * and triggers lists and its level fields, and reads only campaignData from the Game1 it is given.
 * The difficulty strings "easy", "normal" and "hard" set ram damage, extra weapons, shield caps,
 * armor buff strength and how many fighter-bay uses each wave gets. Triggers refer to each other
 * by idString through completed-trigger conditions, satisfy results and the victory outcome, so
 * those strings must stay in step.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    #region CampaignNodeData
    // Serializable data class containing data about a campaign node (no content graph)
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Fills this node with the boss fight. inSeed is only passed on to the two InitDialogue
        /// calls for the result screens. enemyPlayers is cleared first. dialogueScreens and
        /// triggers are only appended to, and the next-screen numbers used below match the order in
        /// which screens are added starting from zero. So the method expects those two lists to be
        /// empty when it is called.
        /// </summary>
        public void NodeFireHawksBoss1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "FireHawksBoss1";
            // The map is 4500000 wide and long. The largest coordinate used anywhere below is
            // 2100000 (the flagship start, the enemy3 portal and the camera stops on them), which
            // is under half of 4500000.
            levelSystemWidth = 4500000;
            levelSystemLength = 4500000;
            levelType = 1;
            // Both salvage multipliers are zero for the node. The battle option below sets them to
            // zero again and gives fixed amounts of 1000 credits and 1500 ore instead.
            salvagesCreditsMultiplier = 0.0f;
            salvagesOreMultiplier = 0.0f;
            matchPlayerFleetMultiplier = 0.5f;
            // Matches the defeat outcome, whose last screen links back to screen 0 so the fight
            // can be started again.
            retriable = true;

            // Ram strength used by all four ramDamage buffs below: the intro charge and the 75, 50
            // and 25 percent charges. It starts at 2500, so a difficulty string that matches none
            // of the three checks keeps the easy value. Normal gives 5000 and hard gives 10000.
            float bossBuffRamMax = 2500.0f;
            // The checks are separate ifs using C# string ==, which is an exact, case-sensitive
            // comparison. At most one of them can match, and "Easy" or an empty string matches
            // none.
            if (inGame.campaignData.difficulty == "easy")
            {
                bossBuffRamMax = 2500.0f;
            }
            if (inGame.campaignData.difficulty == "normal")
            {
                bossBuffRamMax = 5000.0f;
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                bossBuffRamMax = 10000.0f;
            }

            // Only enemyPlayers is reset here. The three fleets below are added in the order
            // enemy1, enemy2, enemy3, and the battle option lists the same three owner strings.
            enemyPlayers.Clear();

            // Need this for Firehawk final boss
            if (inGame.campaignData.zoneType != "tutorial" && inGame.campaignData.zoneType != "bossRush" && inGame.campaignData.currentZone > 0)
            {
                // The supply cap of 600 and the command ship and flagship flags are set only
                // inside this condition. In tutorial or bossRush zones, or when currentZone is 0
                // or less, these four fields are not touched and keep whatever values the object
                // already had.
                hasLimitedSupplyAmount = true;
                limitedSupplyAmount = 600;
                allowCommandShip = true;
                allowFlagship = true;
            }

            // enemy1 owns the boss. Most triggers in this method select the flagship or the
            // fighter bays by owner "enemy1", so renaming this owner means changing the owners
            // entry in each of those selections.
            CampaignFleetData campaignFleetData = new CampaignFleetData();
            campaignFleetData.owner = "enemy1";
            campaignFleetData.faction = "empire";
            campaignFleetData.color = Color.Red;
            // All three enemy fleets use team 2 and Color.Red, so enemy2 and enemy3 fight on the
            // boss's side.
            campaignFleetData.team = 2;
            campaignFleetData.hasFleetPortal = false;
            campaignFleetData.useNormalBehaviors = false;
            // enemy1 uses minimumConfrontation 20 and enemy3 uses 10. enableAI is set to false
            // only on enemy2; the flagship itself is handed to TriggerResultIgnoreUnitAI by
            // introMessage.
            campaignFleetData.minimumConfrontation = 20;
            campaignFleetData.campaignRushOverride = true;
            campaignFleetData.scoutsEnabled = false;

            CampaignFleetMakeup campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "flagship"; 
            // The same name "The Phoenix" is given as an unlock by the victory reply outside
            // bossRush zones, so the two strings have to stay the same.
            campaignFleetMakeup.celestialBodyName = "The Phoenix"; 
            campaignFleetMakeup.number = 1;
            campaignFleetMakeup.startInPortal = false;
            campaignFleetMakeup.hasSpecialStartPos = true;
            // This start point (-2100000, 0, 0) is reused as the centre of the intro armor buff
            // circle and as the first two camera stops. It is also the start of the flagship's
            // first charge toward (-500000, 0, 0).
            campaignFleetMakeup.specialStartPos = new Vector3(-2100000, 0.0f, 0.0f);
            // Fighter production arrays
            for (int i = 0; i < 0; i++)
            {
                SubSystemBuilding campaignSubSystemBuilding = new SubSystemBuilding();
                campaignSubSystemBuilding.type = "FFighterShipyard1"; campaignSubSystemBuilding.isUnit = false;
                campaignSubSystemBuilding.fModuleOffsets.Add(new Vector3(-35170.0f, 0.0f, 26879.0f));
                campaignSubSystemBuilding.fModuleOffsets.Add(new Vector3(-26307.0f, 0.0f, 28442.0f));
                campaignFleetMakeup.subSystemBuildings.Add(campaignSubSystemBuilding);
            }
            // Each loop here runs once and adds one FFighterBay1 at a different corner offset
            // (±1000000, 0, ±1000000), four bays in all. The fighter-launch triggers select these
            // by type "FFighterBay1" and owner "enemy1", with between two and seven uses per wave
            // depending on difficulty.
            for (int i = 0; i < 1; i++)
            {
                SubSystemBuilding campaignSubSystemBuilding = new SubSystemBuilding();
                campaignSubSystemBuilding.type = "FFighterBay1"; campaignSubSystemBuilding.isUnit = false;
                campaignSubSystemBuilding.fModuleOffsets.Add(new Vector3(1000000.0f, 0.0f, 1000000.0f));
                campaignFleetMakeup.subSystemBuildings.Add(campaignSubSystemBuilding);
            }
            for (int i = 0; i < 1; i++)
            {
                SubSystemBuilding campaignSubSystemBuilding = new SubSystemBuilding();
                campaignSubSystemBuilding.type = "FFighterBay1"; campaignSubSystemBuilding.isUnit = false;
                campaignSubSystemBuilding.fModuleOffsets.Add(new Vector3(1000000.0f, 0.0f, -1000000.0f));
                campaignFleetMakeup.subSystemBuildings.Add(campaignSubSystemBuilding);
            }
            for (int i = 0; i < 1; i++)
            {
                SubSystemBuilding campaignSubSystemBuilding = new SubSystemBuilding();
                campaignSubSystemBuilding.type = "FFighterBay1"; campaignSubSystemBuilding.isUnit = false;
                campaignSubSystemBuilding.fModuleOffsets.Add(new Vector3(-1000000.0f, 0.0f, 1000000.0f));
                campaignFleetMakeup.subSystemBuildings.Add(campaignSubSystemBuilding);
            }
            for (int i = 0; i < 1; i++)
            {
                SubSystemBuilding campaignSubSystemBuilding = new SubSystemBuilding();
                campaignSubSystemBuilding.type = "FFighterBay1"; campaignSubSystemBuilding.isUnit = false;
                campaignSubSystemBuilding.fModuleOffsets.Add(new Vector3(-1000000.0f, 0.0f, -1000000.0f));
                campaignFleetMakeup.subSystemBuildings.Add(campaignSubSystemBuilding);
            }
            // Seven FArmor1 subsystems, all with the offset (-1000000, 0, -1000000), which is the
            // same offset as the fourth fighter bay. Like the bays, they have isUnit false.
            for (int i = 0; i < 7; i++)
            {
                SubSystemBuilding campaignSubSystemBuilding = new SubSystemBuilding();
                campaignSubSystemBuilding.type = "FArmor1"; campaignSubSystemBuilding.isUnit = false;
                campaignSubSystemBuilding.fModuleOffsets.Add(new Vector3(-1000000.0f, 0.0f, -1000000.0f));
                campaignFleetMakeup.subSystemBuildings.Add(campaignSubSystemBuilding);
            }
            // FWShotgun1 is added with isUnit true, unlike the bays and armor. Every difficulty
            // gets two. The blocks below add a third on normal and hard, and hard also gets one
            // FWPlasma1, all at offset (1000000, 0, 0). Totals: 13 subsystems on easy or an
            // unrecognised value, 14 on normal, 15 on hard.
            for (int i = 0; i < 2; i++)
            {
                SubSystemBuilding campaignSubSystemBuilding = new SubSystemBuilding();
                campaignSubSystemBuilding.type = "FWShotgun1"; campaignSubSystemBuilding.isUnit = true;
                campaignSubSystemBuilding.fModuleOffsets.Add(new Vector3(1000000.0f, 0.0f, 0.0f));
                campaignFleetMakeup.subSystemBuildings.Add(campaignSubSystemBuilding);
            }

            if (inGame.campaignData.difficulty == "normal")
            {
                SubSystemBuilding campaignSubSystemBuilding = new SubSystemBuilding();
                campaignSubSystemBuilding.type = "FWShotgun1"; campaignSubSystemBuilding.isUnit = true;
                campaignSubSystemBuilding.fModuleOffsets.Add(new Vector3(1000000.0f, 0.0f, 0.0f));
                campaignFleetMakeup.subSystemBuildings.Add(campaignSubSystemBuilding);
            }

            if (inGame.campaignData.difficulty == "hard")
            {
                SubSystemBuilding campaignSubSystemBuilding = new SubSystemBuilding();
                campaignSubSystemBuilding.type = "FWShotgun1"; campaignSubSystemBuilding.isUnit = true;
                campaignSubSystemBuilding.fModuleOffsets.Add(new Vector3(1000000.0f, 0.0f, 0.0f));
                campaignFleetMakeup.subSystemBuildings.Add(campaignSubSystemBuilding);

                // A fresh SubSystemBuilding is created for the plasma entry. Setting type on the
                // shotgun object just added would change the entry already in the list instead of
                // adding a new one.
                campaignSubSystemBuilding = new SubSystemBuilding();
                campaignSubSystemBuilding.type = "FWPlasma1"; campaignSubSystemBuilding.isUnit = true;
                campaignSubSystemBuilding.fModuleOffsets.Add(new Vector3(1000000.0f, 0.0f, 0.0f));
                campaignFleetMakeup.subSystemBuildings.Add(campaignSubSystemBuilding);
            }

            // The makeup is attached to the fleet, and the fleet to enemyPlayers, only after the
            // difficulty additions. That way the conditional weapons end up on the same flagship
            // entry.
            campaignFleetData.fleetMakeup.Add(campaignFleetMakeup);
            enemyPlayers.Add(campaignFleetData);

            // enemy2 starts with no units: it has no fleet makeup, no portal, AI off and
            // production off. It only gets units when bossIntroSpawn_2 changes enemy1's
            // UFighterGroup units to owner enemy2. After that, the formation, attackMove and
            // fighter-shield results address those fighters by owner "enemy2".
            campaignFleetData = new CampaignFleetData();
            campaignFleetData.owner = "enemy2";
            campaignFleetData.faction = "empire";
            campaignFleetData.campaignRushOverride = true;
            campaignFleetData.color = Color.Red;
            campaignFleetData.team = 2;
            campaignFleetData.hasFleetPortal = false;
            campaignFleetData.scoutsEnabled = false;
            campaignFleetData.enableAI = false;
            campaignFleetData.useNormalBehaviors = false;
            campaignFleetData.productionEnabled = false;
            enemyPlayers.Add(campaignFleetData);

            // enemy3 is the support fleet and arrives through a portal at (0, 0, -2100000). The
            // intro camera's fourth and fifth orders stop on that point. With production off, its
            // units come only from the five makeup entries below.
            campaignFleetData = new CampaignFleetData();
            campaignFleetData.owner = "enemy3";
            campaignFleetData.faction = "empire";
            campaignFleetData.campaignRushOverride = true;
            campaignFleetData.color = Color.Red;
            campaignFleetData.team = 2;
            campaignFleetData.hasFleetPortal = true;
            campaignFleetData.scoutsEnabled = false;
            campaignFleetData.useNormalBehaviors = false;
            campaignFleetData.productionEnabled = false;
            campaignFleetData.minimumConfrontation = 10;
            campaignFleetData.hasCustomPortalPosition = true;
            campaignFleetData.customPortalPosition = new Vector3(0, 0, -2100000);
            // One shared delay of 11 for all five enemy3 entries, so the whole support fleet uses
            // the same timeToSpawn.
            float upShipSpawnTime = 11.0f;
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "UFighterGroup";
            // The five percent values add up to 0.3 + 0.35 + 0.1 + 0.075 + 0.05 = 0.875. The two
            // fighter group types make up 0.65 of that.
            campaignFleetMakeup.percent = 0.3f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = upShipSpawnTime; 
            campaignFleetData.fleetMakeup.Add(campaignFleetMakeup);
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "UHeavyFighterGroup";
            campaignFleetMakeup.percent = 0.35f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = upShipSpawnTime; 
            campaignFleetData.fleetMakeup.Add(campaignFleetMakeup);
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "frigate1GroupU";
            campaignFleetMakeup.percent = 0.1f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = upShipSpawnTime; 
            campaignFleetData.fleetMakeup.Add(campaignFleetMakeup);
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "frigate4GroupU";
            campaignFleetMakeup.percent = 0.075f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = upShipSpawnTime; 
            campaignFleetData.fleetMakeup.Add(campaignFleetMakeup);
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "uArtilleryCruiser";
            campaignFleetMakeup.percent = 0.05f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = upShipSpawnTime;
            campaignFleetData.fleetMakeup.Add(campaignFleetMakeup);
            enemyPlayers.Add(campaignFleetData);

            // Screens are added in a fixed order that the numbered links depend on: 0 is this
            // arrival text, 1 the pirate's taunt, 2 the briefing with the battle choice, and 3 the
            // avoid text. Adding, removing or reordering a screen shifts every number passed to
            // CampaignPossibleNextScreen.
            CampaignDialogueData campaignDialogueData = new CampaignDialogueData();
            campaignDialogueData.eventDescription = @"You have reached the end of this Frontier Zone. A pirate flagship is stationed in this sector in this sector along with a support fleet. In order to continue on to the next Sector you must defeat the pirate flagship.";
            CampaignDialogueOption campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "1. Continue";
            campaignDialogueOption.resultType = "changeScreen";
            // A single next screen with weight 1.0, so Continue always moves from screen 0 to
            // screen 1.
            campaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);
            dialogueScreens.Add(campaignDialogueData);

            campaignDialogueData = new CampaignDialogueData();
            campaignDialogueData.eventDescription = @"So this is the rogue fleet that's been wreaking havoc throughout the Frontier Zone, huh? Well, we've got a problem, you see, some of the other factions around here have started fearing you more than they fear the Fire Hawks, so now I've got to put a stop to your little campaign. Your fleet will be no match for The Phoenix and my elite fighter squadrons!";
            // The bracketed image description is passed through exactly as written. The same form,
            // with a different name inside, is used on the briefing screen and on the pirate's
            // victory reply.
            campaignDialogueData.eventImageDescription = @"[image][5.377][7.5][Pirate1][n][L][.025]";
            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "1. Continue";
            campaignDialogueOption.resultType = "changeScreen";
            // Moves from the taunt on screen 1 to the briefing on screen 2.
            campaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1.0f));
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);
            dialogueScreens.Add(campaignDialogueData);

            campaignDialogueData = new CampaignDialogueData();
            // The briefing's warnings match the script below: fighter-bay launches at the 85, 60
            // and 35 percent thresholds, and charges with ramDamage at the start and at 75, 50 and
            // 25 percent.
            campaignDialogueData.eventDescription = @"This is it. You'll be facing an enemy flagship in this sector, so be prepared for a tough fight. Our intelligence suggest that the Fire Hawks' flagship: The Phoenix is equipped with fighter bays that can quickly spawn different fighter groups. Their flagship also seems to have some extremely powerful engines and we've received reports of it ramming enemy vessels for extreme damage. I'd advise getting out of the way whenever it starts moving.";
            campaignDialogueData.eventImageDescription = @"[image][5.377][7.5][Union1][n][L][.025]";
            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "1. Battle";
            campaignDialogueOption.resultType = "battle";
            // The battle runs with trigger set 1. Every trigger built in this method has 1 in its
            // triggerSets. Only conditionTime1, skipIntro, skipIntro2 and the two victory triggers
            // leave out sets 2 and 3.
            campaignDialogueOption.triggerSet = 1;
            // All three owner strings from enemyPlayers are listed. That includes enemy2, which
            // has no units at the start but receives the fighters during the fight.
            campaignDialogueOption.enemiesList.Add("enemy1");
            campaignDialogueOption.enemiesList.Add("enemy2");
            campaignDialogueOption.enemiesList.Add("enemy3");
            campaignDialogueOption.conditionsVictory = 0;
            campaignDialogueOption.salvagesCreditsMultiplier = 0.0f;
            campaignDialogueOption.salvagesOreMultiplier = 0.0f;
            // Fixed salvage of 1000 credits and 1500 ore. Both multipliers on this option are
            // zero, like the node-level multipliers.
            campaignDialogueOption.salvagesCreditsAmount = 1000.0f;
            campaignDialogueOption.salvagesOreAmount = 1500.0f;
            // conditionTime1 has only a 30-second timer tied to system 1 and no results. It is in
            // trigger set 1 only.
            Trigger timeTrigger = new Trigger();
            timeTrigger.idString = "conditionTime1";
            timeTrigger.triggerSets.Add(1);
            TriggerConditionTimer triggerConditionTimer = new TriggerConditionTimer();
            triggerConditionTimer.timeRemaining = 30.0f;
            triggerConditionTimer.tiedToSystem = true;
            triggerConditionTimer.systemID = 1;
            timeTrigger.conditions.Add(triggerConditionTimer);
            triggers.Add(timeTrigger);

            // The victory outcome copies triggerSet 1 from the battle option. Its result screens
            // are, in order: the generic results from InitDialogue, the pirate's reply with the
            // faction change and rewards, the next-zone screen, and a closing "Empty sector"
            // screen.
            CampaignBattleOutcome campaignBattleOutcome = new CampaignBattleOutcome();
            campaignBattleOutcome.triggerSet = campaignDialogueOption.triggerSet;
            campaignBattleOutcome.reconDescription = @"Empty sector";
            // This string must match victoryTrigger.idString at the end of the method. It is the
            // only link between the trigger chain and this outcome.
            campaignBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            CampaignDialogueData campaignDialogueDataOutcome = new CampaignDialogueData();
            // Fills the first result screen from the template name "battleResultsMessage1" using
            // inSeed. The defeat outcome makes the identical call, so both outcomes open with the
            // same kind of results screen.
            campaignDialogueDataOutcome.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            campaignBattleOutcome.resultDialogueData.Add(campaignDialogueDataOutcome);
            campaignDialogueDataOutcome = new CampaignDialogueData();
            campaignDialogueDataOutcome.eventDescription = @"That's more than I expected from an Interstellar Union fleet. We won't be defeated so easily though! The Fire Hawks will rise again, you'll see.";
            campaignDialogueDataOutcome.eventImageDescription = @"[image][5.377][7.5][Pirate1][n][L][.025]";
            CampaignDialogueOption campaignDialogueOptionOutcome = new CampaignDialogueOption();
            campaignDialogueOptionOutcome.optionText = "1. Continue";
            campaignDialogueOptionOutcome.resultType = "changeScreen"; campaignDialogueOptionOutcome.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1.0f));
            CampaignFactionAffect campaignFactionAffect = new CampaignFactionAffect();
            // A loss of 5 in relationship with "fire hawks". It is attached to the reply's
            // Continue option, not to the outcome, and it is added in every zone type, including
            // bossRush.
            campaignFactionAffect.factionName = "fire hawks"; campaignFactionAffect.relationshipChange = -5.0f; campaignDialogueOptionOutcome.factionAffects.Add(campaignFactionAffect);

            // Outside bossRush zones, the win unlocks "The Phoenix" and grants two achievements.
            // In a boss rush, neither the unlock nor the achievements are added.
            if (inGame.campaignData.zoneType != "bossRush")
            {
                campaignDialogueOptionOutcome.unlocksToGive.Add("The Phoenix");

                // Achievements go on the outcome's achievementDataList, while the unlock goes on
                // the dialogue option. Each of the two achievements is a separate AchievementData
                // with its own type string.
                AchievementData achievementData = new AchievementData(); achievementData.type = "Achievement_The_Phoenix";
                campaignBattleOutcome.achievementDataList.Add(achievementData);

                achievementData = new AchievementData(); achievementData.type = "Achievement_Campaign_Zone_Complete";
                campaignBattleOutcome.achievementDataList.Add(achievementData);
            }

            campaignDialogueDataOutcome.dialogueOptions.Add(campaignDialogueOptionOutcome);
            campaignBattleOutcome.resultDialogueData.Add(campaignDialogueDataOutcome);
            campaignDialogueDataOutcome = new CampaignDialogueData();
            campaignDialogueDataOutcome.eventDescription = @"You have destroyed the pirate flagship and can move on to the next stage of the campaign.";
            campaignDialogueOptionOutcome = new CampaignDialogueOption();
            campaignDialogueOptionOutcome.optionText = "1. Continue to Next Zone";
            campaignDialogueOptionOutcome.resultType = "continue";
            // This is the only option in the node that sets nextZone, so this third victory screen
            // is where the campaign moves on. The "Empty sector" screen after it continues without
            // nextZone.
            campaignDialogueOptionOutcome.nextZone = true;
            campaignDialogueDataOutcome.dialogueOptions.Add(campaignDialogueOptionOutcome);
            campaignBattleOutcome.resultDialogueData.Add(campaignDialogueDataOutcome);
            campaignDialogueDataOutcome = new CampaignDialogueData();
            campaignDialogueDataOutcome.eventDescription = @"Empty sector";
            campaignDialogueOptionOutcome = new CampaignDialogueOption();
            campaignDialogueOptionOutcome.optionText = "1. Continue";
            campaignDialogueOptionOutcome.resultType = "continue";
            campaignDialogueDataOutcome.dialogueOptions.Add(campaignDialogueOptionOutcome);
            campaignBattleOutcome.resultDialogueData.Add(campaignDialogueDataOutcome);
            campaignDialogueData.battleOutcomes.Add(campaignBattleOutcome);

            // The defeat outcome shares triggerSet 1, but its outcomeConditionTriggers list is
            // left empty, unlike the victory outcome.
            CampaignBattleOutcome campaignBattleOutcomeDefeat = new CampaignBattleOutcome();
            campaignBattleOutcomeDefeat.triggerSet = campaignDialogueOption.triggerSet;
            campaignBattleOutcomeDefeat.reconDescription = @"Empty sector";
            CampaignDialogueData campaignDialogueDataDefeat = new CampaignDialogueData();
            // Same template call as the first victory screen, with the same seed and arguments.
            campaignDialogueDataDefeat.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            campaignBattleOutcomeDefeat.resultDialogueData.Add(campaignDialogueDataDefeat);
            campaignDialogueDataDefeat = new CampaignDialogueData();
            campaignDialogueDataDefeat.eventDescription = @"You have failed to destroy the pirate flagship.";
            CampaignDialogueOption campaignDialogueOptionDefeat = new CampaignDialogueOption();
            campaignDialogueOptionDefeat.optionText = "1. Continue";
            campaignDialogueOptionDefeat.resultType = "continue";
            campaignDialogueDataDefeat.dialogueOptions.Add(campaignDialogueOptionDefeat);
            campaignBattleOutcomeDefeat.resultDialogueData.Add(campaignDialogueDataDefeat);
            campaignDialogueDataDefeat = new CampaignDialogueData();
            campaignDialogueDataDefeat.eventDescription = @"Try again.";
            campaignDialogueOptionDefeat = new CampaignDialogueOption();
            campaignDialogueOptionDefeat.optionText = "1. Continue";
            campaignDialogueOptionDefeat.resultType = "changeScreen";
            // Next screen 0 is the arrival text, so "Try again" replays the whole node from its
            // first screen.
            campaignDialogueOptionDefeat.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1.0f));
            campaignDialogueDataDefeat.dialogueOptions.Add(campaignDialogueOptionDefeat);
            campaignBattleOutcomeDefeat.resultDialogueData.Add(campaignDialogueDataDefeat);
            campaignDialogueData.battleOutcomes.Add(campaignBattleOutcomeDefeat);
            // The battle option is added to the briefing screen only after both outcomes are
            // attached to that screen. The screen is then added as screen 2.
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);
            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "2. Leave them alone";
            campaignDialogueOption.resultType = "changeScreen";
            campaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            dialogueScreens.Add(campaignDialogueData);

            campaignDialogueData = new CampaignDialogueData();
            // Screen 3 has one plain continue option that leaves the node without a battle.
            campaignDialogueData.eventDescription = @"Your fleet avoids this sector."; campaignDialogueOption = new CampaignDialogueOption(); campaignDialogueOption.optionText = "1. Continue"; campaignDialogueOption.resultType = "continue";
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);
            dialogueScreens.Add(campaignDialogueData);

            // At most one shield trigger is built. It uses factor 0.05 on easy and 0.1 on normal
            // or hard, and an unrecognised difficulty gets none. Both versions use the id
            // "flagshipLimitShieldPercent", isContinuing, a 5-second timer tied to the system, and
            // limitToShieldsFactor. The two blocks differ only in shieldsFactor, so other changes
            // must be made in both.
            if (inGame.campaignData.difficulty == "easy")
            {
                Trigger flagshipShieldTrigger = new Trigger(); flagshipShieldTrigger.idString = "flagshipLimitShieldPercent"; flagshipShieldTrigger.isContinuing = true;
                flagshipShieldTrigger.triggerSets.Add(1); flagshipShieldTrigger.triggerSets.Add(2); flagshipShieldTrigger.triggerSets.Add(3);
                triggerConditionTimer = new TriggerConditionTimer(); triggerConditionTimer.timeRemaining = 5.0f; triggerConditionTimer.tiedToSystem = true; flagshipShieldTrigger.conditions.Add(triggerConditionTimer);
                // The selection pattern used throughout is: updateSelectedIDs on, entireMap rather
                // than a position and radius, and matchType plus matchPlayer. A unit is picked
                // only if its type is in unitTypes ("flagship") and its owner is in owners
                // ("enemy1").
                TriggerResultSetShields triggerResultSetShields = new TriggerResultSetShields(); triggerResultSetShields.updateSelectedIDs = true; triggerResultSetShields.triggerUpdateSelectedIDs.entireMap = true; triggerResultSetShields.triggerUpdateSelectedIDs.matchType = true; triggerResultSetShields.triggerUpdateSelectedIDs.matchPlayer = true; triggerResultSetShields.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerResultSetShields.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerResultSetShields.shieldsFactor = 0.05f; triggerResultSetShields.limitToShieldsFactor = true; flagshipShieldTrigger.results.Add(triggerResultSetShields);
                triggers.Add(flagshipShieldTrigger);
            }
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                Trigger flagshipShieldTrigger = new Trigger(); flagshipShieldTrigger.idString = "flagshipLimitShieldPercent"; flagshipShieldTrigger.isContinuing = true;
                flagshipShieldTrigger.triggerSets.Add(1); flagshipShieldTrigger.triggerSets.Add(2); flagshipShieldTrigger.triggerSets.Add(3);
                triggerConditionTimer = new TriggerConditionTimer(); triggerConditionTimer.timeRemaining = 5.0f; triggerConditionTimer.tiedToSystem = true; flagshipShieldTrigger.conditions.Add(triggerConditionTimer);
                TriggerResultSetShields triggerResultSetShields = new TriggerResultSetShields(); triggerResultSetShields.updateSelectedIDs = true; triggerResultSetShields.triggerUpdateSelectedIDs.entireMap = true; triggerResultSetShields.triggerUpdateSelectedIDs.matchType = true; triggerResultSetShields.triggerUpdateSelectedIDs.matchPlayer = true; triggerResultSetShields.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerResultSetShields.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerResultSetShields.shieldsFactor = 0.1f; triggerResultSetShields.limitToShieldsFactor = true; flagshipShieldTrigger.results.Add(triggerResultSetShields);
                triggers.Add(flagshipShieldTrigger);
            }

            // introMessage has no conditions. It bundles the start-of-fight setup for enemy1:
            // collision immunity, a difficulty-scaled armor buff, the boss health panel, the
            // hold-position stance and ignored unit AI for the flagship. It belongs to trigger
            // sets 1 to 3.
            Trigger introTrigger = new Trigger(); introTrigger.idString = "introMessage"; introTrigger.triggerSets.Add(1); introTrigger.triggerSets.Add(2); introTrigger.triggerSets.Add(3);
            // ignoresCollisions is given with infinite time to the flagship only. It is in
            // addition to the timed ramDamage buffs each charge adds.
            TriggerResultBuffUnits triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchType = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerBuffUnits.buffType = "ignoresCollisions"; triggerBuffUnits.buffStrength = 1.0f;
            triggerBuffUnits.buffInfiniteTime = true; introTrigger.results.Add(triggerBuffUnits);
            // This armor buff selects by area instead of type. With matchType false, every enemy1
            // unit within radius 200000 of the flagship start (-2100000, 0, 0) gets it, without a
            // visible circle. Strength is 0.1 on normal, 0.05 on hard, and 0.2 on easy or any
            // other value.
            if (inGame.campaignData.difficulty == "normal")
            {
                triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = false;
                triggerBuffUnits.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0.0f, 0.0f); triggerBuffUnits.triggerUpdateSelectedIDs.radius = 200000;
                triggerBuffUnits.triggerUpdateSelectedIDs.matchType = false; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerBuffUnits.buffType = "armorBuff"; triggerBuffUnits.buffStrength = 0.1f;
                triggerBuffUnits.buffInfiniteTime = true; triggerBuffUnits.displaysCircle = false; introTrigger.results.Add(triggerBuffUnits);
            }
            else if (inGame.campaignData.difficulty == "hard")
            {
                triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = false;
                triggerBuffUnits.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0.0f, 0.0f); triggerBuffUnits.triggerUpdateSelectedIDs.radius = 200000;
                triggerBuffUnits.triggerUpdateSelectedIDs.matchType = false; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerBuffUnits.buffType = "armorBuff"; triggerBuffUnits.buffStrength = 0.05f;
                triggerBuffUnits.buffInfiniteTime = true; triggerBuffUnits.displaysCircle = false; introTrigger.results.Add(triggerBuffUnits);
            }
            else
            {
                triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = false;
                triggerBuffUnits.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0.0f, 0.0f); triggerBuffUnits.triggerUpdateSelectedIDs.radius = 200000;
                triggerBuffUnits.triggerUpdateSelectedIDs.matchType = false; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerBuffUnits.buffType = "armorBuff"; triggerBuffUnits.buffStrength = 0.2f;
                triggerBuffUnits.buffInfiniteTime = true; triggerBuffUnits.displaysCircle = false; introTrigger.results.Add(triggerBuffUnits);
            }

            // Every display panel in this method calls Init(inGame) before its fields are set.
            // This panel uses infiniteTime, unlike the 5-second message panels, and a larger scale
            // of 1.15 and font size of 1.5.
            TriggerResultDisplayBossHP triggerDisplayBossHPPanel = new TriggerResultDisplayBossHP();
            triggerDisplayBossHPPanel.Init(inGame);
            triggerDisplayBossHPPanel.titleString = "Boss HP"; triggerDisplayBossHPPanel.messageString = " "; triggerDisplayBossHPPanel.buttonString = "Close"; triggerDisplayBossHPPanel.scale = 1.15f;
            triggerDisplayBossHPPanel.typeText = false; triggerDisplayBossHPPanel.typingSpeed = 90.0f;
            triggerDisplayBossHPPanel.timeRemaining = 10.0f; triggerDisplayBossHPPanel.fontSize = 1.5f; triggerDisplayBossHPPanel.fontType = 2; triggerDisplayBossHPPanel.infiniteTime = true;
            triggerDisplayBossHPPanel.heightScale = 1.0f;
            // The panel's selection names enemy1's flagship in the same way as the other results.
            triggerDisplayBossHPPanel.updateSelectedIDs = false; triggerDisplayBossHPPanel.triggerUpdateSelectedIDs.entireMap = true; triggerDisplayBossHPPanel.triggerUpdateSelectedIDs.matchType = true; triggerDisplayBossHPPanel.triggerUpdateSelectedIDs.matchPlayer = true; triggerDisplayBossHPPanel.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerDisplayBossHPPanel.triggerUpdateSelectedIDs.owners.Add("enemy1");
            introTrigger.results.Add(triggerDisplayBossHPPanel);

            // The flagship is set to holdPosition. In this method, its movement comes from the
            // rotate and move orders issued by bossIntro and the health triggers.
            TriggerResultSetUnitStance triggerSetUnitStance = new TriggerResultSetUnitStance(); triggerSetUnitStance.updateSelectedIDs = true; triggerSetUnitStance.triggerUpdateSelectedIDs.entireMap = true; triggerSetUnitStance.triggerUpdateSelectedIDs.matchType = true; triggerSetUnitStance.triggerUpdateSelectedIDs.matchPlayer = true; triggerSetUnitStance.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerSetUnitStance.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerSetUnitStance.stance = "holdPosition"; introTrigger.results.Add(triggerSetUnitStance);

            TriggerResultIgnoreUnitAI triggerIgnoreUnitAI = new TriggerResultIgnoreUnitAI();
            triggerIgnoreUnitAI.Init(inGame);
            // TriggerResultIgnoreUnitAI is also initialised with inGame before the same flagship
            // selection is set on it.
            triggerIgnoreUnitAI.updateSelectedIDs = true; triggerIgnoreUnitAI.triggerUpdateSelectedIDs.entireMap = true; triggerIgnoreUnitAI.triggerUpdateSelectedIDs.matchType = true; triggerIgnoreUnitAI.triggerUpdateSelectedIDs.matchPlayer = true; triggerIgnoreUnitAI.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerIgnoreUnitAI.triggerUpdateSelectedIDs.owners.Add("enemy1");
            introTrigger.results.Add(triggerIgnoreUnitAI);

            triggers.Add(introTrigger);

            // bossIntro has no conditions and only turns the flagship toward (-500000, 0, 0), the
            // same point bossIntroMove sends it to. bossIntroMove and bossIntroSpawn both wait for
            // this trigger by the string "bossIntro".
            Trigger bossIntroTrigger = new Trigger(); bossIntroTrigger.idString = "bossIntro"; bossIntroTrigger.triggerSets.Add(1); bossIntroTrigger.triggerSets.Add(2); bossIntroTrigger.triggerSets.Add(3);
            TriggerResultOrderUnits triggerOrderUnits = new TriggerResultOrderUnits(); triggerOrderUnits.orderType = "rotate"; triggerOrderUnits.destination = new Vector3(0.0f, 0.0f, 0.0f); triggerOrderUnits.updateSelectedIDs = true; triggerOrderUnits.rotationTarget = new Vector3(-500000.0f, 0.0f, 0.0f); triggerOrderUnits.clearMoveOrders = true;
            triggerOrderUnits.triggerUpdateSelectedIDs.entireMap = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchType = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerOrderUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); bossIntroTrigger.results.Add(triggerOrderUnits);
            triggers.Add(bossIntroTrigger);

            // bossCameraIntro hides the interface, turns input off and runs six camera orders with
            // times 0.01, 3, 8, 2, 3 and 2, 18.01 seconds in total. skipIntro2 waits for this
            // trigger to be completed before giving input and the interface back.
            Trigger bossCameraIntroTrigger = new Trigger(); bossCameraIntroTrigger.idString = "bossCameraIntro"; bossCameraIntroTrigger.triggerSets.Add(1); bossCameraIntroTrigger.triggerSets.Add(2); bossCameraIntroTrigger.triggerSets.Add(3);
            TriggerResultHideInterface triggerHideInterface = new TriggerResultHideInterface(); triggerHideInterface.hide = true; bossCameraIntroTrigger.results.Add(triggerHideInterface);
            TriggerResultAllowInput triggerAllowInput = new TriggerResultAllowInput(); triggerAllowInput.allow = false; bossCameraIntroTrigger.results.Add(triggerAllowInput);
            TriggerResultCameraMove triggerCameraMove = new TriggerResultCameraMove();
            CameraMoveOrder triggerCameraMoveOrder = new CameraMoveOrder();
            // The first order jumps to the flagship start almost at once (time 0.01), with
            // clockwise 1 and endZoom (0, 200000, -200000).
            triggerCameraMoveOrder = new CameraMoveOrder(); triggerCameraMoveOrder.endPos = new Vector3(-2100000.0f, 0.0f, 0.0f); triggerCameraMoveOrder.clockwise = 1.0f; triggerCameraMoveOrder.speed = 100.0f; triggerCameraMoveOrder.zoomSpeed = 25.0f; triggerCameraMoveOrder.endZoom = new Vector3(0, 200000.0f, -200000.0f); triggerCameraMoveOrder.useTime = true; triggerCameraMoveOrder.time = 0.01f; triggerCameraMove.moveOrders.Add(triggerCameraMoveOrder);
            // Over 3 seconds the camera stays on the flagship, turns to a rotation of π/2 about Y,
            // and pulls the zoom back to -250000 on Z.
            triggerCameraMoveOrder = new CameraMoveOrder(); triggerCameraMoveOrder.endPos = new Vector3(-2100000.0f, 0.0f, 0.0f); triggerCameraMoveOrder.endRot = new Vector3(0.0f, MathHelper.Pi / 2.0f, 0.0f); triggerCameraMoveOrder.speed = 100.0f; triggerCameraMoveOrder.zoomSpeed = 25.0f; triggerCameraMoveOrder.endZoom = new Vector3(0, 200000.0f, -250000.0f); triggerCameraMoveOrder.useTime = true; triggerCameraMoveOrder.time = 3.0f; triggerCameraMove.moveOrders.Add(triggerCameraMoveOrder);
            // Over 8 seconds the camera moves to x = -1350000, between the flagship start at
            // -2100000 and the first charge target at -500000.
            triggerCameraMoveOrder = new CameraMoveOrder(); triggerCameraMoveOrder.endPos = new Vector3(-1350000.0f, 0.0f, 0.0f); triggerCameraMoveOrder.speed = 100.0f; triggerCameraMoveOrder.zoomSpeed = 25.0f; triggerCameraMoveOrder.endZoom = new Vector3(0, 200000.0f, -200000.0f); triggerCameraMoveOrder.useTime = true; triggerCameraMoveOrder.time = 8.0f; triggerCameraMove.moveOrders.Add(triggerCameraMoveOrder);
            // Over 2 seconds it swings to enemy3's portal at (0, 0, -2100000) with clockwise -1,
            // the opposite sign to the first order.
            triggerCameraMoveOrder = new CameraMoveOrder(); triggerCameraMoveOrder.endPos = new Vector3(0.0f, 0.0f, -2100000.0f); triggerCameraMoveOrder.endRot = new Vector3(0.0f, MathHelper.Pi / 2.0f, 0.0f); triggerCameraMoveOrder.clockwise = -1.0f; triggerCameraMoveOrder.speed = 100.0f; triggerCameraMoveOrder.zoomSpeed = 25.0f; triggerCameraMoveOrder.endZoom = new Vector3(0, 200000.0f, -200000.0f); triggerCameraMoveOrder.useTime = true; triggerCameraMoveOrder.time = 2.0f; triggerCameraMove.moveOrders.Add(triggerCameraMoveOrder);
            // It holds on the portal for 3 seconds. The zoom changes only from 200000 to 200100 on
            // each axis.
            triggerCameraMoveOrder = new CameraMoveOrder(); triggerCameraMoveOrder.endPos = new Vector3(0.0f, 0.0f, -2100000.0f); triggerCameraMoveOrder.speed = 100.0f; triggerCameraMoveOrder.zoomSpeed = 25.0f; triggerCameraMoveOrder.endZoom = new Vector3(0, 200100.0f, -200100.0f); triggerCameraMoveOrder.useTime = true; triggerCameraMoveOrder.time = 3.0f; triggerCameraMove.moveOrders.Add(triggerCameraMoveOrder);
            // The camera ends at (1600000, 0, 0), the same position skipIntro jumps to, so
            // skipping and watching to the end leave the camera at the same point.
            triggerCameraMoveOrder = new CameraMoveOrder(); triggerCameraMoveOrder.endPos = new Vector3(1600000.0f, 0.0f, 0.0f); triggerCameraMoveOrder.speed = 100.0f; triggerCameraMoveOrder.zoomSpeed = 25.0f; triggerCameraMoveOrder.endZoom = new Vector3(0, 200000.0f, -200000.0f); triggerCameraMoveOrder.useTime = true; triggerCameraMoveOrder.time = 2.0f; triggerCameraMove.moveOrders.Add(triggerCameraMoveOrder);
            bossCameraIntroTrigger.results.Add(triggerCameraMove);
            triggers.Add(bossCameraIntroTrigger);

            // skipIntro is in trigger set 1 only and is conditioned on the Escape key.
            Trigger skipIntroTrigger = new Trigger(); skipIntroTrigger.idString = "skipIntro"; skipIntroTrigger.triggerSets.Add(1);
            TriggerConditionKeysPressed triggerKeysPressed = new TriggerConditionKeysPressed(); triggerKeysPressed.keyTypes.Add(Keys.Escape); skipIntroTrigger.conditions.Add(triggerKeysPressed);
            // Satisfying "bossCameraIntro" lets skipIntro2 run without waiting for the camera
            // orders to finish.
            TriggerResultSatisfyTrigger triggerSatisfyTrigger = new TriggerResultSatisfyTrigger(); triggerSatisfyTrigger.triggerStrings.Add("bossCameraIntro"); skipIntroTrigger.results.Add(triggerSatisfyTrigger);
            triggerCameraMove = new TriggerResultCameraMove();
            triggerCameraMoveOrder = new CameraMoveOrder();
            // The jump uses time 0 and an absolute rotation of zero, so the camera lands at
            // (1600000, 0, 0) at once, wherever the intro sequence had reached.
            triggerCameraMoveOrder = new CameraMoveOrder(); triggerCameraMoveOrder.endPos = new Vector3(1600000.0f, 0.0f, 0.0f); triggerCameraMoveOrder.endRot = new Vector3(0.0f, 0.0f, 0.0f); triggerCameraMoveOrder.absoluteRotation = true; triggerCameraMoveOrder.speed = 100.0f; triggerCameraMoveOrder.zoomSpeed = 25.0f; triggerCameraMoveOrder.endZoom = new Vector3(0, 200000.0f, -200000.0f); triggerCameraMoveOrder.useTime = true; triggerCameraMoveOrder.time = 0.0f; triggerCameraMove.moveOrders.Add(triggerCameraMoveOrder);
            skipIntroTrigger.results.Add(triggerCameraMove);
            triggers.Add(skipIntroTrigger);

            // skipIntro2 undoes the intro's interface and input lock. It needs only
            // bossCameraIntro to count as completed, whether the intro played out or was satisfied
            // by skipIntro.
            Trigger skipIntroTrigger2 = new Trigger(); skipIntroTrigger2.idString = "skipIntro2"; skipIntroTrigger2.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerTriggersCompleted = new TriggerConditionTriggersCompleted(); triggerTriggersCompleted.triggerStrings.Add("bossCameraIntro"); skipIntroTrigger2.conditions.Add(triggerTriggersCompleted);
            triggerHideInterface = new TriggerResultHideInterface(); triggerHideInterface.hide = false; skipIntroTrigger2.results.Add(triggerHideInterface);
            triggerAllowInput = new TriggerResultAllowInput(); triggerAllowInput.allow = true; skipIntroTrigger2.results.Add(triggerAllowInput);
            // It satisfies skipIntro and itself, so the Escape trigger is also marked done once
            // the intro is over.
            triggerSatisfyTrigger = new TriggerResultSatisfyTrigger(); triggerSatisfyTrigger.triggerStrings.Add("skipIntro"); triggerSatisfyTrigger.triggerStrings.Add("skipIntro2"); skipIntroTrigger2.results.Add(triggerSatisfyTrigger);
            triggers.Add(skipIntroTrigger2);

            Trigger spawnNeutralTrigger = new Trigger(); spawnNeutralTrigger.idString = "spawnNeutralShips"; spawnNeutralTrigger.triggerSets.Add(1); spawnNeutralTrigger.triggerSets.Add(2); spawnNeutralTrigger.triggerSets.Add(3);
            // Spawns three frigate1Group units owned by "player" at (-1700000, 0, 0). That point
            // is on the x axis 400000 from the flagship start, on the straight path of its first
            // charge to (-500000, 0, 0).
            TriggerResultSpawnUnits triggerSpawnUnits = new TriggerResultSpawnUnits(); triggerSpawnUnits.currentSystemID = 1; triggerSpawnUnits.number = 3; triggerSpawnUnits.position = new Vector3(-1700000.0f, 0.0f, 0.0f); triggerSpawnUnits.owner = "player"; triggerSpawnUnits.type = "frigate1Group"; triggerSpawnUnits.spawnInFleetPortal = false;
            // Health and shields are multiplied by 0.1, and maintainMaxHealth and
            // maintainMaxShields are set alongside the two factors.
            triggerSpawnUnits.maintainMaxHealth = true; triggerSpawnUnits.maintainMaxShields = true; triggerSpawnUnits.multiplyHealth = true; triggerSpawnUnits.healthFactor = 0.1f; triggerSpawnUnits.multiplyShields = true; triggerSpawnUnits.shieldsFactor = 0.1f;
            spawnNeutralTrigger.results.Add(triggerSpawnUnits);
            triggers.Add(spawnNeutralTrigger);

            Trigger bossMoveTrigger = new Trigger(); bossMoveTrigger.idString = "bossIntroMove"; bossMoveTrigger.triggerSets.Add(1); bossMoveTrigger.triggerSets.Add(2); bossMoveTrigger.triggerSets.Add(3);
            // bossIntroMove needs bossIntro completed plus a 3-second timer tied to the system.
            // bossIntroSpawn uses the same prerequisite with 4 seconds.
            triggerTriggersCompleted = new TriggerConditionTriggersCompleted(); triggerTriggersCompleted.triggerStrings.Add("bossIntro"); bossMoveTrigger.conditions.Add(triggerTriggersCompleted);
            triggerConditionTimer = new TriggerConditionTimer(); triggerConditionTimer.timeRemaining = 3.0f; triggerConditionTimer.tiedToSystem = true; bossMoveTrigger.conditions.Add(triggerConditionTimer);
            // The intro charge uses chargeEffect strength 3.0 for 15 seconds. The later charges
            // use 4.0 for 18 seconds.
            triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchType = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerBuffUnits.buffType = "chargeEffect"; triggerBuffUnits.buffStrength = 3.0f;
            triggerBuffUnits.buffInfiniteTime = false; triggerBuffUnits.buffMaxTime = 15.0f; bossMoveTrigger.results.Add(triggerBuffUnits);
            // Ram strength comes from bossBuffRamMax (2500, 5000 or 10000) with a second strength
            // of 0.1, for the same 15 seconds as the charge effect.
            triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchType = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerBuffUnits.buffType = "ramDamage"; triggerBuffUnits.buffStrength = bossBuffRamMax; triggerBuffUnits.buffStrength2 = 0.1f;
            triggerBuffUnits.buffInfiniteTime = false; triggerBuffUnits.buffMaxTime = 15.0f; bossMoveTrigger.results.Add(triggerBuffUnits);
            // The move goes to the point the flagship was turned toward by bossIntro.
            // clearMoveOrders drops any order still queued.
            triggerOrderUnits = new TriggerResultOrderUnits(); triggerOrderUnits.orderType = "move"; triggerOrderUnits.destination = new Vector3(-500000.0f, 0.0f, 0.0f); triggerOrderUnits.updateSelectedIDs = true; triggerOrderUnits.clearMoveOrders = true; triggerOrderUnits.triggerUpdateSelectedIDs.entireMap = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchType = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerOrderUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); bossMoveTrigger.results.Add(triggerOrderUnits);
            triggers.Add(bossMoveTrigger);

            // bossIntroSpawn shows two 5-second panels, a portrait titled "Flagship Boss" and a
            // "Launching Fighters!" banner, then issues the fighter-bay uses.
            Trigger bossSpawnTrigger = new Trigger(); bossSpawnTrigger.idString = "bossIntroSpawn"; bossSpawnTrigger.triggerSets.Add(1); bossSpawnTrigger.triggerSets.Add(2); bossSpawnTrigger.triggerSets.Add(3);
            triggerTriggersCompleted = new TriggerConditionTriggersCompleted(); triggerTriggersCompleted.triggerStrings.Add("bossIntro"); bossSpawnTrigger.conditions.Add(triggerTriggersCompleted);
            triggerConditionTimer = new TriggerConditionTimer(); triggerConditionTimer.timeRemaining = 4.0f; triggerConditionTimer.tiedToSystem = true; bossSpawnTrigger.conditions.Add(triggerConditionTimer);
            TriggerResultDisplayMessagePanel triggerDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            triggerDisplayMessagePanel.Init(inGame);
            // messageString is empty, so the panel shows only the imageString, passed through as
            // written. This portrait panel is repeated with the same settings at every health
            // threshold.
            triggerDisplayMessagePanel.titleString = "Flagship Boss"; triggerDisplayMessagePanel.messageString = @""; triggerDisplayMessagePanel.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n "; triggerDisplayMessagePanel.buttonString = "Close"; triggerDisplayMessagePanel.scale = 1.0f; triggerDisplayMessagePanel.typeText = false; triggerDisplayMessagePanel.typingSpeed = 90.0f;
            // The text colour (241, 227, 159, 255) is used on every message panel in the script.
            triggerDisplayMessagePanel.timeRemaining = 5.0f; triggerDisplayMessagePanel.fontSize = 0.9f; triggerDisplayMessagePanel.fontType = 2; triggerDisplayMessagePanel.infiniteTime = false; triggerDisplayMessagePanel.heightScale = 0.575f; triggerDisplayMessagePanel.widthScale = 0.5f; triggerDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            triggerDisplayMessagePanel.bottomMargin = 0.0f; triggerDisplayMessagePanel.bottomMargin2 = 0.025f; triggerDisplayMessagePanel.topMargin = 0.085f; triggerDisplayMessagePanel.topMargin2 = 0.0f; triggerDisplayMessagePanel.textUsesBorders = false; bossSpawnTrigger.results.Add(triggerDisplayMessagePanel);
            triggerDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            triggerDisplayMessagePanel.Init(inGame);
            // The banner has no title, a height scale of 0.2 and a backgroundOffset. The health
            // thresholds reuse these settings with either this text or the emergency-thrusters
            // text.
            triggerDisplayMessagePanel.titleString = ""; triggerDisplayMessagePanel.messageString = "Launching Fighters!"; triggerDisplayMessagePanel.buttonString = "Close"; triggerDisplayMessagePanel.scale = 1.0f; triggerDisplayMessagePanel.typeText = false; triggerDisplayMessagePanel.typingSpeed = 90.0f;
            triggerDisplayMessagePanel.timeRemaining = 5.0f; triggerDisplayMessagePanel.fontSize = 1.0f; triggerDisplayMessagePanel.fontType = 2; triggerDisplayMessagePanel.infiniteTime = false; triggerDisplayMessagePanel.heightScale = 0.2f; triggerDisplayMessagePanel.widthScale = 0.75f; triggerDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            triggerDisplayMessagePanel.bottomMargin = 0.0f; triggerDisplayMessagePanel.topMargin = 0.0f; triggerDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            triggerDisplayMessagePanel.textUsesBorders = false; triggerDisplayMessagePanel.textScrollArrowScale = 0.0f; bossSpawnTrigger.results.Add(triggerDisplayMessagePanel);
            // Each TriggerResultUseFAbility selects every FFighterBay1 owned by enemy1.
            // abilityType is left at its default in this wave. Only this first use shows an area
            // circle, with radius 100000 for 1 second.
            TriggerResultUseFAbility triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerUseFAbility.displayAreaCircle = true; triggerUseFAbility.areaCircleRadius = 100000.0f;
            triggerUseFAbility.areaCircleTimer = 1.0f; bossSpawnTrigger.results.Add(triggerUseFAbility);
            // The three plain uses after the first give five in total on easy or an unrecognised
            // value. The difficulty blocks raise this to six on normal and seven on hard.
            triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossSpawnTrigger.results.Add(triggerUseFAbility);
            triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossSpawnTrigger.results.Add(triggerUseFAbility);
            triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossSpawnTrigger.results.Add(triggerUseFAbility);
            triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
            bossSpawnTrigger.results.Add(triggerUseFAbility);
            if (inGame.campaignData.difficulty == "normal")
            {
                triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
                bossSpawnTrigger.results.Add(triggerUseFAbility);
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); bossSpawnTrigger.results.Add(triggerUseFAbility);

                triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); bossSpawnTrigger.results.Add(triggerUseFAbility);
            }
            triggers.Add(bossSpawnTrigger);

            Trigger bossSpawnTrigger2 = new Trigger(); bossSpawnTrigger2.idString = "bossIntroSpawn_2"; bossSpawnTrigger2.triggerSets.Add(1); bossSpawnTrigger2.triggerSets.Add(2); bossSpawnTrigger2.triggerSets.Add(3);
            // bossIntroSpawn_2 waits for bossIntroSpawn to be completed plus a 7-second timer.
            triggerTriggersCompleted = new TriggerConditionTriggersCompleted(); triggerTriggersCompleted.triggerStrings.Add("bossIntroSpawn"); bossSpawnTrigger2.conditions.Add(triggerTriggersCompleted);
            triggerConditionTimer = new TriggerConditionTimer(); triggerConditionTimer.timeRemaining = 7.0f; triggerConditionTimer.tiedToSystem = true; bossSpawnTrigger2.conditions.Add(triggerConditionTimer);
            // The owner change is listed before the formation order. It moves every UFighterGroup
            // owned by enemy1 to enemy2, and the order that follows selects UFighterGroup by owner
            // enemy2.
            TriggerResultChangeOwner triggerChangeOwner = new TriggerResultChangeOwner(); triggerChangeOwner.owner = "enemy2"; triggerChangeOwner.updateSelectedIDs = true; triggerChangeOwner.triggerUpdateSelectedIDs.entireMap = true; triggerChangeOwner.triggerUpdateSelectedIDs.matchPlayer = true; triggerChangeOwner.triggerUpdateSelectedIDs.matchType = true; triggerChangeOwner.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup"); triggerChangeOwner.triggerUpdateSelectedIDs.owners.Add("enemy1"); bossSpawnTrigger2.results.Add(triggerChangeOwner);
            // A formation order with isFormationAttack false and clearMoveOrders set, using the
            // ring of nodes built below.
            triggerOrderUnits = new TriggerResultOrderUnits(); triggerOrderUnits.orderType = "formation"; triggerOrderUnits.isFormationAttack = false; triggerOrderUnits.clearMoveOrders = true;
            List<Vector3> formationPositions = new List<Vector3>();
            Matrix formationRotMatrix = new Matrix();
            for (int i = 0; i < 100; i++)
            {
                // Each node lies on a circle of radius 1750000 around the origin in the XZ plane,
                // rotated about Y by 2π·i/30, a 12-degree step. i = 0 gives (1750000, 0, 0) and i
                // = 15 gives (-1750000, 0, 0). i = 30 comes back to the start point up to float
                // rounding, so positions repeat every 30 indices across the 100 nodes.
                formationRotMatrix = Matrix.CreateFromAxisAngle(new Vector3(0.0f, 1.0f, 0.0f), (float)Math.PI * 2.0f * ((float)i / 30.0f));
                Vector3 formationPos = Vector3.Transform(new Vector3(1750000, 0.0f, 0.0f), formationRotMatrix);
                formationPositions.Add(formationPos);
            }
            for (int i = 0; i < formationPositions.Count; i++)
            {
                // Nodes are copied in the same order as the positions, so formation node i has
                // angle 2π·i/30.
                FormationVector newFormationNode = new FormationVector(); newFormationNode.position = formationPositions[i];
                triggerOrderUnits.formationNodes.Add(newFormationNode); 
            }
            // Only the fighters given to enemy2 are selected. Any UFighterGroup still owned by
            // enemy1 is not affected.
            triggerOrderUnits.updateSelectedIDs = true; triggerOrderUnits.triggerUpdateSelectedIDs.entireMap = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchType = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerOrderUnits.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup"); triggerOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy2");
            bossSpawnTrigger2.results.Add(triggerOrderUnits);
            triggers.Add(bossSpawnTrigger2);

            // bossHealth85 is the first of six flagship health triggers, at 0.85, 0.75, 0.6, 0.5,
            // 0.35 and 0.25. At 0.85, 0.6 and 0.35 they launch fighters. At 0.75, 0.5 and 0.25
            // they set the armor buff to zero, turn the flagship, and lead to a matching Move
            // trigger. Each depends only on this health check, with no timer.
            Trigger healthTrigger = new Trigger(); healthTrigger.idString = "bossHealth85"; healthTrigger.triggerSets.Add(1); healthTrigger.triggerSets.Add(2); healthTrigger.triggerSets.Add(3);
            TriggerConditionUnitHealthCheck triggerUnitHealthCheck = new TriggerConditionUnitHealthCheck(); triggerUnitHealthCheck.updateSelectedIDs = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.entireMap = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.matchType = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.matchPlayer = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerUnitHealthCheck.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerUnitHealthCheck.healthPercent = 0.85f; healthTrigger.conditions.Add(triggerUnitHealthCheck);
            triggerDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            triggerDisplayMessagePanel.Init(inGame);
            triggerDisplayMessagePanel.titleString = "Flagship Boss"; triggerDisplayMessagePanel.messageString = @""; triggerDisplayMessagePanel.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n "; triggerDisplayMessagePanel.buttonString = "Close"; triggerDisplayMessagePanel.scale = 1.0f; triggerDisplayMessagePanel.typeText = false; triggerDisplayMessagePanel.typingSpeed = 90.0f;
            triggerDisplayMessagePanel.timeRemaining = 5.0f; triggerDisplayMessagePanel.fontSize = 0.9f; triggerDisplayMessagePanel.fontType = 2; triggerDisplayMessagePanel.infiniteTime = false; triggerDisplayMessagePanel.heightScale = 0.575f; triggerDisplayMessagePanel.widthScale = 0.5f; triggerDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            triggerDisplayMessagePanel.bottomMargin = 0.0f; triggerDisplayMessagePanel.bottomMargin2 = 0.025f; triggerDisplayMessagePanel.topMargin = 0.085f; triggerDisplayMessagePanel.topMargin2 = 0.0f; triggerDisplayMessagePanel.textUsesBorders = false; healthTrigger.results.Add(triggerDisplayMessagePanel);
            triggerDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            triggerDisplayMessagePanel.Init(inGame);
            triggerDisplayMessagePanel.titleString = ""; triggerDisplayMessagePanel.messageString = "Launching Fighters!"; triggerDisplayMessagePanel.buttonString = "Close"; triggerDisplayMessagePanel.scale = 1.0f; triggerDisplayMessagePanel.typeText = false; triggerDisplayMessagePanel.typingSpeed = 90.0f;
            triggerDisplayMessagePanel.timeRemaining = 5.0f; triggerDisplayMessagePanel.fontSize = 1.0f; triggerDisplayMessagePanel.fontType = 2; triggerDisplayMessagePanel.infiniteTime = false; triggerDisplayMessagePanel.heightScale = 0.2f; triggerDisplayMessagePanel.widthScale = 0.75f; triggerDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            triggerDisplayMessagePanel.bottomMargin = 0.0f; triggerDisplayMessagePanel.topMargin = 0.0f; triggerDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            triggerDisplayMessagePanel.textUsesBorders = false; triggerDisplayMessagePanel.textScrollArrowScale = 0.0f; healthTrigger.results.Add(triggerDisplayMessagePanel);
            // abilityType 0 for every use in this wave: two on easy or an unrecognised value,
            // three on normal, four on hard.
            triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 0; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger.results.Add(triggerUseFAbility);  
            triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 0; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger.results.Add(triggerUseFAbility);
            if (inGame.campaignData.difficulty == "normal")
            {
                triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 0; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger.results.Add(triggerUseFAbility);
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 0; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger.results.Add(triggerUseFAbility);
                triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 0; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger.results.Add(triggerUseFAbility);
            }
            triggers.Add(healthTrigger);

            // bossHealth75 shows the emergency-thrusters banner, gives the flagship armorBuff
            // strength 0.0 for 22 seconds, and turns it toward (500000, 0, -1000000).
            Trigger healthTrigger75 = new Trigger(); healthTrigger75.idString = "bossHealth75"; healthTrigger75.triggerSets.Add(1); healthTrigger75.triggerSets.Add(2); healthTrigger75.triggerSets.Add(3);
            triggerUnitHealthCheck = new TriggerConditionUnitHealthCheck(); triggerUnitHealthCheck.updateSelectedIDs = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.entireMap = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.matchType = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.matchPlayer = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerUnitHealthCheck.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerUnitHealthCheck.healthPercent = 0.75f; healthTrigger75.conditions.Add(triggerUnitHealthCheck);
            triggerDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            triggerDisplayMessagePanel.Init(inGame);
            triggerDisplayMessagePanel.titleString = "Flagship Boss"; triggerDisplayMessagePanel.messageString = @""; triggerDisplayMessagePanel.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n "; triggerDisplayMessagePanel.buttonString = "Close"; triggerDisplayMessagePanel.scale = 1.0f; triggerDisplayMessagePanel.typeText = false; triggerDisplayMessagePanel.typingSpeed = 90.0f;
            triggerDisplayMessagePanel.timeRemaining = 5.0f; triggerDisplayMessagePanel.fontSize = 0.9f; triggerDisplayMessagePanel.fontType = 2; triggerDisplayMessagePanel.infiniteTime = false; triggerDisplayMessagePanel.heightScale = 0.575f; triggerDisplayMessagePanel.widthScale = 0.5f; triggerDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            triggerDisplayMessagePanel.bottomMargin = 0.0f; triggerDisplayMessagePanel.bottomMargin2 = 0.025f; triggerDisplayMessagePanel.topMargin = 0.085f; triggerDisplayMessagePanel.topMargin2 = 0.0f; triggerDisplayMessagePanel.textUsesBorders = false; healthTrigger75.results.Add(triggerDisplayMessagePanel);
            triggerDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            triggerDisplayMessagePanel.Init(inGame);
            triggerDisplayMessagePanel.titleString = ""; triggerDisplayMessagePanel.messageString = "Flagship taking damage.\nActivate emergency thrusters!"; triggerDisplayMessagePanel.buttonString = "Close"; triggerDisplayMessagePanel.scale = 1.0f; triggerDisplayMessagePanel.typeText = false; triggerDisplayMessagePanel.typingSpeed = 90.0f;
            triggerDisplayMessagePanel.timeRemaining = 5.0f; triggerDisplayMessagePanel.fontSize = 1.0f; triggerDisplayMessagePanel.fontType = 2; triggerDisplayMessagePanel.infiniteTime = false; triggerDisplayMessagePanel.heightScale = 0.2f; triggerDisplayMessagePanel.widthScale = 0.75f; triggerDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            triggerDisplayMessagePanel.bottomMargin = 0.0f; triggerDisplayMessagePanel.topMargin = 0.0f; triggerDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            triggerDisplayMessagePanel.textUsesBorders = false; triggerDisplayMessagePanel.textScrollArrowScale = 0.0f; healthTrigger75.results.Add(triggerDisplayMessagePanel);
            // Strength 0.0 for 22 seconds, against the 0.2, 0.1 or 0.05 area buff from
            // introMessage. The same result is used at 50 and 25 percent.
            triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchType = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerBuffUnits.buffType = "armorBuff"; triggerBuffUnits.buffStrength = 0.0f;
            triggerBuffUnits.buffInfiniteTime = false; triggerBuffUnits.buffMaxTime = 22.0f; healthTrigger75.results.Add(triggerBuffUnits);
            // The rotation target equals the destination used by bossHealth75Move, so the flagship
            // is already facing its charge.
            triggerOrderUnits = new TriggerResultOrderUnits(); triggerOrderUnits.orderType = "rotate"; triggerOrderUnits.destination = new Vector3(0.0f, 0.0f, 0.0f); triggerOrderUnits.updateSelectedIDs = true; triggerOrderUnits.rotationTarget = new Vector3(500000.0f, 0.0f, -1000000.0f); triggerOrderUnits.clearMoveOrders = true; triggerOrderUnits.triggerUpdateSelectedIDs.entireMap = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchType = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerOrderUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger75.results.Add(triggerOrderUnits);
            triggers.Add(healthTrigger75);

            Trigger healthTrigger75Move = new Trigger(); healthTrigger75Move.idString = "bossHealth75Move"; healthTrigger75Move.triggerSets.Add(1); healthTrigger75Move.triggerSets.Add(2); healthTrigger75Move.triggerSets.Add(3);
            // bossHealth75Move needs bossHealth75 completed plus a 3-second timer tied to the
            // system. The 50 and 25 percent Move triggers follow the same pattern.
            triggerTriggersCompleted = new TriggerConditionTriggersCompleted(); triggerTriggersCompleted.triggerStrings.Add("bossHealth75"); healthTrigger75Move.conditions.Add(triggerTriggersCompleted);
            triggerConditionTimer = new TriggerConditionTimer(); triggerConditionTimer.timeRemaining = 3.0f; triggerConditionTimer.tiedToSystem = true; healthTrigger75Move.conditions.Add(triggerConditionTimer);
            // chargeEffect 4.0 and the ramDamage buff below both last 18 seconds. The 50 and 25
            // percent charges use the same values; only the destination changes.
            triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchType = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerBuffUnits.buffType = "chargeEffect"; triggerBuffUnits.buffStrength = 4.0f;
            triggerBuffUnits.buffInfiniteTime = false; triggerBuffUnits.buffMaxTime = 18.0f; healthTrigger75Move.results.Add(triggerBuffUnits);
            triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchType = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerBuffUnits.buffType = "ramDamage"; triggerBuffUnits.buffStrength = bossBuffRamMax; triggerBuffUnits.buffStrength2 = 0.1f;
            triggerBuffUnits.buffInfiniteTime = false; triggerBuffUnits.buffMaxTime = 18.0f; healthTrigger75Move.results.Add(triggerBuffUnits);
            // The destination matches the rotation target set at 75 percent. clearMoveOrders drops
            // any order still queued.
            triggerOrderUnits = new TriggerResultOrderUnits(); triggerOrderUnits.orderType = "move"; triggerOrderUnits.destination = new Vector3(500000.0f, 0.0f, -1000000.0f); triggerOrderUnits.updateSelectedIDs = true; triggerOrderUnits.clearMoveOrders = true; triggerOrderUnits.triggerUpdateSelectedIDs.entireMap = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchType = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerOrderUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger75Move.results.Add(triggerOrderUnits);
            triggers.Add(healthTrigger75Move);

            // bossHealth60 is the second fighter wave.
            Trigger healthTrigger60 = new Trigger(); healthTrigger60.idString = "bossHealth60"; healthTrigger60.triggerSets.Add(1); healthTrigger60.triggerSets.Add(2); healthTrigger60.triggerSets.Add(3);
            triggerUnitHealthCheck = new TriggerConditionUnitHealthCheck(); triggerUnitHealthCheck.updateSelectedIDs = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.entireMap = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.matchType = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.matchPlayer = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerUnitHealthCheck.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerUnitHealthCheck.healthPercent = 0.6f; healthTrigger60.conditions.Add(triggerUnitHealthCheck);
            triggerDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            triggerDisplayMessagePanel.Init(inGame);
            triggerDisplayMessagePanel.titleString = "Flagship Boss"; triggerDisplayMessagePanel.messageString = @""; triggerDisplayMessagePanel.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n "; triggerDisplayMessagePanel.buttonString = "Close"; triggerDisplayMessagePanel.scale = 1.0f; triggerDisplayMessagePanel.typeText = false; triggerDisplayMessagePanel.typingSpeed = 90.0f;
            triggerDisplayMessagePanel.timeRemaining = 5.0f; triggerDisplayMessagePanel.fontSize = 0.9f; triggerDisplayMessagePanel.fontType = 2; triggerDisplayMessagePanel.infiniteTime = false; triggerDisplayMessagePanel.heightScale = 0.575f; triggerDisplayMessagePanel.widthScale = 0.5f; triggerDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            triggerDisplayMessagePanel.bottomMargin = 0.0f; triggerDisplayMessagePanel.bottomMargin2 = 0.025f; triggerDisplayMessagePanel.topMargin = 0.085f; triggerDisplayMessagePanel.topMargin2 = 0.0f; triggerDisplayMessagePanel.textUsesBorders = false; healthTrigger60.results.Add(triggerDisplayMessagePanel);
            triggerDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            triggerDisplayMessagePanel.Init(inGame);
            triggerDisplayMessagePanel.titleString = ""; triggerDisplayMessagePanel.messageString = "Launching Fighters!"; triggerDisplayMessagePanel.buttonString = "Close"; triggerDisplayMessagePanel.scale = 1.0f; triggerDisplayMessagePanel.typeText = false; triggerDisplayMessagePanel.typingSpeed = 90.0f;
            triggerDisplayMessagePanel.timeRemaining = 5.0f; triggerDisplayMessagePanel.fontSize = 1.0f; triggerDisplayMessagePanel.fontType = 2; triggerDisplayMessagePanel.infiniteTime = false; triggerDisplayMessagePanel.heightScale = 0.2f; triggerDisplayMessagePanel.widthScale = 0.75f; triggerDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            triggerDisplayMessagePanel.bottomMargin = 0.0f; triggerDisplayMessagePanel.topMargin = 0.0f; triggerDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            triggerDisplayMessagePanel.textUsesBorders = false; triggerDisplayMessagePanel.textScrollArrowScale = 0.0f; healthTrigger60.results.Add(triggerDisplayMessagePanel);
            // abilityType 1 for every use in this wave: two on easy or an unrecognised value,
            // three on normal, four on hard.
            triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 1; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger60.results.Add(triggerUseFAbility);
            triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 1; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger60.results.Add(triggerUseFAbility);
            if (inGame.campaignData.difficulty == "normal")
            {
                triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 1; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger60.results.Add(triggerUseFAbility);
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 1; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger60.results.Add(triggerUseFAbility);
                triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 1; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger60.results.Add(triggerUseFAbility);
            }
            triggers.Add(healthTrigger60);

            Trigger healthTrigger50 = new Trigger(); healthTrigger50.idString = "bossHealth50"; healthTrigger50.triggerSets.Add(1); healthTrigger50.triggerSets.Add(2); healthTrigger50.triggerSets.Add(3);
            // bossHealth50 mirrors the 75 percent step across the x axis.
            triggerUnitHealthCheck = new TriggerConditionUnitHealthCheck(); triggerUnitHealthCheck.updateSelectedIDs = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.entireMap = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.matchType = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.matchPlayer = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerUnitHealthCheck.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerUnitHealthCheck.healthPercent = 0.5f; healthTrigger50.conditions.Add(triggerUnitHealthCheck);
            triggerDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            triggerDisplayMessagePanel.Init(inGame);
            triggerDisplayMessagePanel.titleString = "Flagship Boss"; triggerDisplayMessagePanel.messageString = @""; triggerDisplayMessagePanel.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n "; triggerDisplayMessagePanel.buttonString = "Close"; triggerDisplayMessagePanel.scale = 1.0f; triggerDisplayMessagePanel.typeText = false; triggerDisplayMessagePanel.typingSpeed = 90.0f;
            triggerDisplayMessagePanel.timeRemaining = 5.0f; triggerDisplayMessagePanel.fontSize = 0.9f; triggerDisplayMessagePanel.fontType = 2; triggerDisplayMessagePanel.infiniteTime = false; triggerDisplayMessagePanel.heightScale = 0.575f; triggerDisplayMessagePanel.widthScale = 0.5f; triggerDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            triggerDisplayMessagePanel.bottomMargin = 0.0f; triggerDisplayMessagePanel.bottomMargin2 = 0.025f; triggerDisplayMessagePanel.topMargin = 0.085f; triggerDisplayMessagePanel.topMargin2 = 0.0f; triggerDisplayMessagePanel.textUsesBorders = false; healthTrigger50.results.Add(triggerDisplayMessagePanel);
            triggerDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            triggerDisplayMessagePanel.Init(inGame);
            triggerDisplayMessagePanel.titleString = ""; triggerDisplayMessagePanel.messageString = "Flagship taking damage.\nActivate emergency thrusters!"; triggerDisplayMessagePanel.buttonString = "Close"; triggerDisplayMessagePanel.scale = 1.0f; triggerDisplayMessagePanel.typeText = false; triggerDisplayMessagePanel.typingSpeed = 90.0f;
            triggerDisplayMessagePanel.timeRemaining = 5.0f; triggerDisplayMessagePanel.fontSize = 1.0f; triggerDisplayMessagePanel.fontType = 2; triggerDisplayMessagePanel.infiniteTime = false; triggerDisplayMessagePanel.heightScale = 0.2f; triggerDisplayMessagePanel.widthScale = 0.75f; triggerDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            triggerDisplayMessagePanel.bottomMargin = 0.0f; triggerDisplayMessagePanel.topMargin = 0.0f; triggerDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            triggerDisplayMessagePanel.textUsesBorders = false; triggerDisplayMessagePanel.textScrollArrowScale = 0.0f; healthTrigger50.results.Add(triggerDisplayMessagePanel);
            triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchType = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerBuffUnits.buffType = "armorBuff"; triggerBuffUnits.buffStrength = 0.0f;
            triggerBuffUnits.buffInfiniteTime = false; triggerBuffUnits.buffMaxTime = 22.0f; healthTrigger50.results.Add(triggerBuffUnits);
            // The rotation target (500000, 0, 1000000) is the 75 percent target with the sign of z
            // flipped.
            triggerOrderUnits = new TriggerResultOrderUnits(); triggerOrderUnits.orderType = "rotate"; triggerOrderUnits.destination = new Vector3(0.0f, 0.0f, 0.0f); triggerOrderUnits.updateSelectedIDs = true; triggerOrderUnits.rotationTarget = new Vector3(500000.0f, 0.0f, 1000000.0f); triggerOrderUnits.clearMoveOrders = true; triggerOrderUnits.triggerUpdateSelectedIDs.entireMap = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchType = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerOrderUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger50.results.Add(triggerOrderUnits);
            triggers.Add(healthTrigger50);

            Trigger healthTrigger50Move = new Trigger(); healthTrigger50Move.idString = "bossHealth50Move"; healthTrigger50Move.triggerSets.Add(1); healthTrigger50Move.triggerSets.Add(2); healthTrigger50Move.triggerSets.Add(3);
            // The same 3-second follow-up as bossHealth75Move, keyed to the string "bossHealth50".
            triggerTriggersCompleted = new TriggerConditionTriggersCompleted(); triggerTriggersCompleted.triggerStrings.Add("bossHealth50"); healthTrigger50Move.conditions.Add(triggerTriggersCompleted);
            triggerConditionTimer = new TriggerConditionTimer(); triggerConditionTimer.timeRemaining = 3.0f; triggerConditionTimer.tiedToSystem = true; healthTrigger50Move.conditions.Add(triggerConditionTimer);
            triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchType = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerBuffUnits.buffType = "chargeEffect"; triggerBuffUnits.buffStrength = 4.0f;
            triggerBuffUnits.buffInfiniteTime = false; triggerBuffUnits.buffMaxTime = 18.0f; healthTrigger50Move.results.Add(triggerBuffUnits);
            triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchType = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerBuffUnits.buffType = "ramDamage"; triggerBuffUnits.buffStrength = bossBuffRamMax; triggerBuffUnits.buffStrength2 = 0.1f;
            triggerBuffUnits.buffInfiniteTime = false; triggerBuffUnits.buffMaxTime = 18.0f; healthTrigger50Move.results.Add(triggerBuffUnits);
            // The destination matches bossHealth50's rotation target.
            triggerOrderUnits = new TriggerResultOrderUnits(); triggerOrderUnits.orderType = "move"; triggerOrderUnits.destination = new Vector3(500000.0f, 0.0f, 1000000.0f); triggerOrderUnits.updateSelectedIDs = true; triggerOrderUnits.clearMoveOrders = true; triggerOrderUnits.triggerUpdateSelectedIDs.entireMap = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchType = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerOrderUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger50Move.results.Add(triggerOrderUnits);
            triggers.Add(healthTrigger50Move);

            // bossHealth35 is the third fighter wave and mixes two ability types.
            Trigger healthTrigger35 = new Trigger(); healthTrigger35.idString = "bossHealth35"; healthTrigger35.triggerSets.Add(1); healthTrigger35.triggerSets.Add(2); healthTrigger35.triggerSets.Add(3);
            triggerUnitHealthCheck = new TriggerConditionUnitHealthCheck(); triggerUnitHealthCheck.updateSelectedIDs = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.entireMap = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.matchType = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.matchPlayer = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerUnitHealthCheck.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerUnitHealthCheck.healthPercent = 0.35f; healthTrigger35.conditions.Add(triggerUnitHealthCheck);
            triggerDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            triggerDisplayMessagePanel.Init(inGame);
            triggerDisplayMessagePanel.titleString = "Flagship Boss"; triggerDisplayMessagePanel.messageString = @""; triggerDisplayMessagePanel.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n "; triggerDisplayMessagePanel.buttonString = "Close"; triggerDisplayMessagePanel.scale = 1.0f; triggerDisplayMessagePanel.typeText = false; triggerDisplayMessagePanel.typingSpeed = 90.0f;
            triggerDisplayMessagePanel.timeRemaining = 5.0f; triggerDisplayMessagePanel.fontSize = 0.9f; triggerDisplayMessagePanel.fontType = 2; triggerDisplayMessagePanel.infiniteTime = false; triggerDisplayMessagePanel.heightScale = 0.575f; triggerDisplayMessagePanel.widthScale = 0.5f; triggerDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            triggerDisplayMessagePanel.bottomMargin = 0.0f; triggerDisplayMessagePanel.bottomMargin2 = 0.025f; triggerDisplayMessagePanel.topMargin = 0.085f; triggerDisplayMessagePanel.topMargin2 = 0.0f; triggerDisplayMessagePanel.textUsesBorders = false; healthTrigger35.results.Add(triggerDisplayMessagePanel);
            triggerDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            triggerDisplayMessagePanel.Init(inGame);
            triggerDisplayMessagePanel.titleString = ""; triggerDisplayMessagePanel.messageString = "Launching Fighters!"; triggerDisplayMessagePanel.buttonString = "Close"; triggerDisplayMessagePanel.scale = 1.0f; triggerDisplayMessagePanel.typeText = false; triggerDisplayMessagePanel.typingSpeed = 90.0f;
            triggerDisplayMessagePanel.timeRemaining = 5.0f; triggerDisplayMessagePanel.fontSize = 1.0f; triggerDisplayMessagePanel.fontType = 2; triggerDisplayMessagePanel.infiniteTime = false; triggerDisplayMessagePanel.heightScale = 0.2f; triggerDisplayMessagePanel.widthScale = 0.75f; triggerDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            triggerDisplayMessagePanel.bottomMargin = 0.0f; triggerDisplayMessagePanel.topMargin = 0.0f; triggerDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            triggerDisplayMessagePanel.textUsesBorders = false; triggerDisplayMessagePanel.textScrollArrowScale = 0.0f; healthTrigger35.results.Add(triggerDisplayMessagePanel);
            // One use of type 2 and one of type 3 on easy or an unrecognised value. The blocks
            // below make it two of type 2 and one of type 3 on normal, and two of each on hard.
            triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 2; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger35.results.Add(triggerUseFAbility);
            triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 3; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger35.results.Add(triggerUseFAbility);
            if (inGame.campaignData.difficulty == "normal")
            {
                triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 2; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger35.results.Add(triggerUseFAbility);
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 2; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger35.results.Add(triggerUseFAbility);
                triggerUseFAbility = new TriggerResultUseFAbility(); triggerUseFAbility.abilityType = 3; triggerUseFAbility.updateSelectedIDs = true; triggerUseFAbility.triggerUpdateSelectedIDs.entireMap = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchType = true; triggerUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true; triggerUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("FFighterBay1"); triggerUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger35.results.Add(triggerUseFAbility);
            }
            triggers.Add(healthTrigger35);

            // bossHealth25 is the last threshold. Its rotation target and the following move both
            // use the origin, which is also the centre of the enemy2 fighter ring.
            Trigger healthTrigger25 = new Trigger(); healthTrigger25.idString = "bossHealth25"; healthTrigger25.triggerSets.Add(1); healthTrigger25.triggerSets.Add(2); healthTrigger25.triggerSets.Add(3);
            triggerUnitHealthCheck = new TriggerConditionUnitHealthCheck(); triggerUnitHealthCheck.updateSelectedIDs = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.entireMap = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.matchType = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.matchPlayer = true; triggerUnitHealthCheck.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerUnitHealthCheck.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerUnitHealthCheck.healthPercent = 0.25f; healthTrigger25.conditions.Add(triggerUnitHealthCheck);
            triggerDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            triggerDisplayMessagePanel.Init(inGame);
            triggerDisplayMessagePanel.titleString = "Flagship Boss"; triggerDisplayMessagePanel.messageString = @""; triggerDisplayMessagePanel.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n "; triggerDisplayMessagePanel.buttonString = "Close"; triggerDisplayMessagePanel.scale = 1.0f; triggerDisplayMessagePanel.typeText = false; triggerDisplayMessagePanel.typingSpeed = 90.0f;
            triggerDisplayMessagePanel.timeRemaining = 5.0f; triggerDisplayMessagePanel.fontSize = 0.9f; triggerDisplayMessagePanel.fontType = 2; triggerDisplayMessagePanel.infiniteTime = false; triggerDisplayMessagePanel.heightScale = 0.575f; triggerDisplayMessagePanel.widthScale = 0.5f; triggerDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            triggerDisplayMessagePanel.bottomMargin = 0.0f; triggerDisplayMessagePanel.bottomMargin2 = 0.025f; triggerDisplayMessagePanel.topMargin = 0.085f; triggerDisplayMessagePanel.topMargin2 = 0.0f; triggerDisplayMessagePanel.textUsesBorders = false; healthTrigger25.results.Add(triggerDisplayMessagePanel);
            triggerDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            triggerDisplayMessagePanel.Init(inGame);
            triggerDisplayMessagePanel.titleString = ""; triggerDisplayMessagePanel.messageString = "Flagship taking damage.\nActivate emergency thrusters!"; triggerDisplayMessagePanel.buttonString = "Close"; triggerDisplayMessagePanel.scale = 1.0f; triggerDisplayMessagePanel.typeText = false; triggerDisplayMessagePanel.typingSpeed = 90.0f;
            triggerDisplayMessagePanel.timeRemaining = 5.0f; triggerDisplayMessagePanel.fontSize = 1.0f; triggerDisplayMessagePanel.fontType = 2; triggerDisplayMessagePanel.infiniteTime = false; triggerDisplayMessagePanel.heightScale = 0.2f; triggerDisplayMessagePanel.widthScale = 0.75f; triggerDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            triggerDisplayMessagePanel.bottomMargin = 0.0f; triggerDisplayMessagePanel.topMargin = 0.0f; triggerDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            triggerDisplayMessagePanel.textUsesBorders = false; triggerDisplayMessagePanel.textScrollArrowScale = 0.0f; healthTrigger25.results.Add(triggerDisplayMessagePanel);
            triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchType = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerBuffUnits.buffType = "armorBuff"; triggerBuffUnits.buffStrength = 0.0f;
            triggerBuffUnits.buffInfiniteTime = false; triggerBuffUnits.buffMaxTime = 22.0f; healthTrigger25.results.Add(triggerBuffUnits);
            triggerOrderUnits = new TriggerResultOrderUnits(); triggerOrderUnits.orderType = "rotate"; triggerOrderUnits.destination = new Vector3(0.0f, 0.0f, 0.0f); triggerOrderUnits.updateSelectedIDs = true; triggerOrderUnits.rotationTarget = new Vector3(0.0f, 0.0f, 0.0f); triggerOrderUnits.clearMoveOrders = true; triggerOrderUnits.triggerUpdateSelectedIDs.entireMap = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchType = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerOrderUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger25.results.Add(triggerOrderUnits);
            triggers.Add(healthTrigger25);
            
            // bossHealth25Move charges the flagship to the origin like the earlier Move triggers.
            // It also releases the enemy2 fighters from their ring.
            Trigger healthTrigger25Move = new Trigger(); healthTrigger25Move.idString = "bossHealth25Move"; healthTrigger25Move.triggerSets.Add(1); healthTrigger25Move.triggerSets.Add(2); healthTrigger25Move.triggerSets.Add(3);
            triggerTriggersCompleted = new TriggerConditionTriggersCompleted(); triggerTriggersCompleted.triggerStrings.Add("bossHealth25"); healthTrigger25Move.conditions.Add(triggerTriggersCompleted);
            triggerConditionTimer = new TriggerConditionTimer(); triggerConditionTimer.timeRemaining = 3.0f; triggerConditionTimer.tiedToSystem = true; healthTrigger25Move.conditions.Add(triggerConditionTimer);
            triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchType = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); triggerBuffUnits.buffType = "chargeEffect"; triggerBuffUnits.buffStrength = 4.0f;
            triggerBuffUnits.buffInfiniteTime = false; triggerBuffUnits.buffMaxTime = 18.0f; healthTrigger25Move.results.Add(triggerBuffUnits);
            triggerBuffUnits = new TriggerResultBuffUnits(); triggerBuffUnits.updateSelectedIDs = true; triggerBuffUnits.triggerUpdateSelectedIDs.entireMap = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchType = true; triggerBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerBuffUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerBuffUnits.buffType = "ramDamage"; triggerBuffUnits.buffStrength = bossBuffRamMax; triggerBuffUnits.buffStrength2 = 0.1f;
            triggerBuffUnits.buffInfiniteTime = false; triggerBuffUnits.buffMaxTime = 18.0f; healthTrigger25Move.results.Add(triggerBuffUnits);
            triggerOrderUnits = new TriggerResultOrderUnits(); triggerOrderUnits.orderType = "move"; triggerOrderUnits.destination = new Vector3(0.0f, 0.0f, 0.0f); triggerOrderUnits.updateSelectedIDs = true; triggerOrderUnits.clearMoveOrders = true; triggerOrderUnits.triggerUpdateSelectedIDs.entireMap = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchType = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerOrderUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1"); healthTrigger25Move.results.Add(triggerOrderUnits);
            // The attackMove goes to the origin and selects UFighterGroup owned by enemy2, the
            // fighters placed on the 1750000 ring by bossIntroSpawn_2. clearMoveOrders is not set
            // on this order.
            triggerOrderUnits = new TriggerResultOrderUnits(); triggerOrderUnits.orderType = "attackMove"; triggerOrderUnits.destination = new Vector3(0.0f, 0.0f, 0.0f); triggerOrderUnits.updateSelectedIDs = true; triggerOrderUnits.triggerUpdateSelectedIDs.entireMap = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchType = true; triggerOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true; triggerOrderUnits.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup"); triggerOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy2");
            healthTrigger25Move.results.Add(triggerOrderUnits);
            // Fighter shields are switched on for the same enemy2 fighters. This is the only
            // TriggerResultToggleFighterShields in the script.
            TriggerResultToggleFighterShields triggerToggleFighterShields = new TriggerResultToggleFighterShields(); triggerToggleFighterShields.shieldsOn = true; triggerToggleFighterShields.updateSelectedIDs = true; triggerToggleFighterShields.triggerUpdateSelectedIDs.entireMap = true; triggerToggleFighterShields.triggerUpdateSelectedIDs.matchType = true; triggerToggleFighterShields.triggerUpdateSelectedIDs.matchPlayer = true; triggerToggleFighterShields.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup"); triggerToggleFighterShields.triggerUpdateSelectedIDs.owners.Add("enemy2");
            healthTrigger25Move.results.Add(triggerToggleFighterShields);
            triggers.Add(healthTrigger25Move);

            // victoryPreConditions is in trigger set 1 only. It completes when enemy1's flagship
            // is destroyed, without any condition on the enemy2 or enemy3 units.
            Trigger victoryPreTrigger = new Trigger(); victoryPreTrigger.idString = "victoryPreConditions";
            victoryPreTrigger.triggerSets.Add(1);
            TriggerConditionUnitsDestroyed triggerUnitsDestroyed = new TriggerConditionUnitsDestroyed(); triggerUnitsDestroyed.updateSelectedIDs = true; triggerUnitsDestroyed.triggerUpdateSelectedIDs.entireMap = true; triggerUnitsDestroyed.triggerUpdateSelectedIDs.matchType = true; triggerUnitsDestroyed.triggerUpdateSelectedIDs.matchPlayer = true; triggerUnitsDestroyed.triggerUpdateSelectedIDs.unitTypes.Add("flagship"); triggerUnitsDestroyed.triggerUpdateSelectedIDs.owners.Add("enemy1");
            victoryPreTrigger.conditions.Add(triggerUnitsDestroyed);
            triggers.Add(victoryPreTrigger);

            Trigger victoryTrigger = new Trigger(); victoryTrigger.idString = "victoryConditions";
            victoryTrigger.triggerSets.Add(1);
            // victoryConditions waits for victoryPreConditions by its idString.
            TriggerConditionTriggersCompleted triggerTriggersCompleted2 = new TriggerConditionTriggersCompleted(); triggerTriggersCompleted2.triggerStrings.Add("victoryPreConditions");
            victoryTrigger.conditions.Add(triggerTriggersCompleted2);
            // This is the only timer in the method with tiedToSystem false and
            // waitForOtherConditions set. Every other timer is tied to the system and leaves
            // waitForOtherConditions unset.
            TriggerConditionTimer triggerConditionTimer2 = new TriggerConditionTimer(); triggerConditionTimer2.timeRemaining = 1.0f; triggerConditionTimer2.tiedToSystem = false; triggerConditionTimer2.waitForOtherConditions = true;
            victoryTrigger.conditions.Add(triggerConditionTimer2);
            // AddVictoryTriggerResults receives inGame and the trigger and fills in its results
            // before the trigger is added to triggers.
            AddVictoryTriggerResults(inGame, victoryTrigger);
            triggers.Add(victoryTrigger);
        }
    }
    #endregion
}
