/*
 * Builds the whole definition of one campaign node, a boss fight against the enemy1 flagship, by
 * filling this object's level fields and its enemyPlayers, dialogueScreens and triggers lists;
 * nothing is returned. NodeWreckersBoss1 runs in a fixed order: level settings, two enemy fleets,
 * four dialogue screens whose battle option starts trigger set 1, and then the triggers that
 * script the intro camera, unit production, health-threshold boss phases and the victory check.
 * Triggers are chained by idString through TriggerConditionTriggersCompleted,
 * TriggerResultSatisfyTrigger and the victory outcome's outcomeConditionTriggers, so renaming an
 * id means renaming every reference to it. The difficulty string is compared with exact matches
 * against "easy", "normal" and "hard"; any other value takes the else branch where a check has one
 * and gets nothing extra where it does not. enemyPlayers is cleared first, while dialogueScreens
 * and triggers are only appended to.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Reads inGame.campaignData (zoneType, currentZone, difficulty) to pick variants, and
        /// passes inGame to the Init calls on dialogue and trigger results. inSeed is used only by
        /// the two InitDialogue calls that fill the generated battle-results screens. Each call
        /// builds every object new, so no fleet, dialogue or trigger instance is shared with
        /// another node.
        /// </summary>
        public void NodeWreckersBoss1(Game1 inGame, int inSeed)
        {
            // The two type strings are stored as they are; nothing else in this method reads them
            // back.
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "WreckersBoss1";
            // Width and length are both 4,500,000. Every fixed position placed later in this
            // method keeps its x and z within ±1,900,000, so check those coordinates when resizing
            // the system.
            levelSystemWidth = 4500000;
            levelSystemLength = 4500000;
            levelType = 1;
            // Both salvage multipliers are zero at node level and again on the battle option. The
            // reward therefore comes from the fixed salvagesCreditsAmount and salvagesOreAmount
            // set on that option.
            salvagesCreditsMultiplier = 0.0f;
            salvagesOreMultiplier = 0.0f;
            // Player portal at (1500000, 0, 900000). The last intro camera order ends at (1400000,
            // 0, 800000) and the Escape skip snaps to (1450000, 0, 850000), both within 100,000 of
            // this point on each axis, so move those camera targets if you move the portal.
            hasCustomPortalPosition = true;
            portalPosition = new Vector3(1500000, 0, 900000);
            // Works with the defeat outcome below: its last result screen says "Try again." and
            // changes to screen 0.
            retriable = true;

            matchPlayerFleetMultiplier = 0.5f;

            // Only enemyPlayers is reset. Without it, calling this method again on the same object
            // would keep the fleets from the earlier call next to the two added here.
            enemyPlayers.Clear();
            // All three tests must pass. For example, currentZone 0, or zoneType "tutorial" or
            // "bossRush", skips the block. In those cases the supply limit and the command ship
            // and flagship permissions keep whatever values the object already had.
            if (inGame.campaignData.zoneType != "tutorial" && inGame.campaignData.zoneType != "bossRush" && inGame.campaignData.currentZone > 0)
            {
                hasLimitedSupplyAmount = true;
                limitedSupplyAmount = 600;
                allowCommandShip = true;
                allowFlagship = true;
            }

            //AI Enemy player
            CampaignFleetData tempFleetData;
            // First enemy fleet, owner "enemy1" on team 2. It holds the boss flagship and the
            // portal groups, and nearly every trigger result below selects its units through
            // owners "enemy1", so the owner string must stay the same.
            tempFleetData = new CampaignFleetData();
            tempFleetData.owner = "enemy1";
            tempFleetData.faction = "empire";
            tempFleetData.color = Color.Red;
            tempFleetData.team = 2;
            tempFleetData.hasFleetPortal = true;
            tempFleetData.useNormalBehaviors = true;
            // Only "easy" leaves productionEnabled at its default. Every other string, including
            // an unexpected one, turns it off. The buildUnits and buildUnits2 triggers still order
            // the shipyards to build on every difficulty.
            if (inGame.campaignData.difficulty != "easy")
                tempFleetData.productionEnabled = false;
            tempFleetData.minimumConfrontation = 20;
            tempFleetData.maximumDefense = -20.0f;
            tempFleetData.campaignRushOverride = true;
            tempFleetData.scoutsEnabled = false;
            // With default resources off and both amounts zero, the fleet starts with no credits
            // and no ore.
            tempFleetData.usesDefaultStartingResources = false;
            tempFleetData.startingCredits = 0;
            tempFleetData.startingOre = 0;
            // Main fleet portal at (1500000, 0, -1900000). The third and fourth intro camera
            // orders stop at this same point.
            tempFleetData.hasCustomPortalPosition = true;
            tempFleetData.customPortalPosition = new Vector3(1500000, 0, -1900000);
            // A second portal at (-1000000, 0, 1900000). Every reinforcement spawn uses this
            // position as its fleetPortalPosition, and the follow-up move triggers select fighters
            // within 500,000 of it, so all of those must change together with this one.
            CampaignFleetPortalData tempFleetPortalData = new CampaignFleetPortalData();
            tempFleetPortalData.position = new Vector3(-1000000, 0, 1900000);
            tempFleetPortalData.retreatTime = 1.0f;
            tempFleetData.extraPortals.Add(tempFleetPortalData);

            CampaignFleetMakeup tempUnitData = new CampaignFleetMakeup();

            tempUnitData = new CampaignFleetMakeup();
            // The boss itself. celestialBodyName "The Reclaimer" matches the unlock given on
            // victory, and type "flagship" is the unit type that the health checks, buffs,
            // highlights and the victory condition select on.
            tempUnitData.type = "flagship";
            tempUnitData.celestialBodyName = "The Reclaimer";
            tempUnitData.number = 1;
            tempUnitData.startInPortal = false;
            // Starts outside the portal at (-1200000, 0, -750000), turned by π. The armor buff
            // circle in introMessage is centred on this same point with radius 200,000, and
            // bossIntroMove later sends the flagship 75,000 further along x to (-1125000, 0,
            // -750000).
            tempUnitData.hasSpecialStartPos = true;
            tempUnitData.specialStartPos = new Vector3(-1200000, 0, -750000);
            tempUnitData.hasSpecialStartRot = true;
            tempUnitData.specialStartRot = (float)Math.PI;
            // The bound is 1 in each of these loops, so each adds exactly one SubSystemBuilding,
            // and the loop body also limits the scope of the local variable.
            for (int i = 0; i < 1; i++)
            {
                SubSystemBuilding tempSubSystem;
                tempSubSystem = new SubSystemBuilding();
                // One shredder module with two offsets at x -54400 and z 13500 and 22500. A
                // mirrored module with negative z follows. The shredder ability and highlight
                // results find them through the type string "FShredder1".
                tempSubSystem.type = "FShredder1";
                tempSubSystem.isUnit = false;
                tempSubSystem.fModuleOffsets.Add(new Vector3(-54400, 0, 13500));
                tempSubSystem.fModuleOffsets.Add(new Vector3(-54400, 0, 22500));
                tempUnitData.subSystemBuildings.Add(tempSubSystem);
            }
            for (int i = 0; i < 1; i++)
            {
                SubSystemBuilding tempSubSystem;
                tempSubSystem = new SubSystemBuilding();
                // One cluster missile module at z 31500, mirrored by another at z -31500.
                // bossHealth85 and bossHealth30 fire them by selecting type "FClusterMissile1".
                tempSubSystem.type = "FClusterMissile1";
                tempSubSystem.isUnit = false;
                tempSubSystem.fModuleOffsets.Add(new Vector3(-54400, 0, 31500));
                tempUnitData.subSystemBuildings.Add(tempSubSystem);
            }
            for (int i = 0; i < 1; i++)
            {
                SubSystemBuilding tempSubSystem;
                tempSubSystem = new SubSystemBuilding();
                tempSubSystem.type = "FShredder1";
                tempSubSystem.isUnit = false;
                tempSubSystem.fModuleOffsets.Add(new Vector3(-54400, 0, -13500));
                tempSubSystem.fModuleOffsets.Add(new Vector3(-54400, 0, -22500));
                tempUnitData.subSystemBuildings.Add(tempSubSystem);
            }
            for (int i = 0; i < 1; i++)
            {
                SubSystemBuilding tempSubSystem;
                tempSubSystem = new SubSystemBuilding();
                tempSubSystem.type = "FClusterMissile1";
                tempSubSystem.isUnit = false;
                tempSubSystem.fModuleOffsets.Add(new Vector3(-54400, 0, -31500));
                tempUnitData.subSystemBuildings.Add(tempSubSystem);
            }
            for (int i = 0; i < 1; i++)
            {
                SubSystemBuilding tempSubSystem;
                tempSubSystem = new SubSystemBuilding();
                // Fighter shipyard with two offsets on the +z side. bossIntroSpawn and buildUnits
                // select this type to order builds.
                tempSubSystem.type = "FFighterShipyard1";
                tempSubSystem.isUnit = false;
                tempSubSystem.fModuleOffsets.Add(new Vector3(9000, 0, 32900));
                tempSubSystem.fModuleOffsets.Add(new Vector3(18000, 0, 32900));
                tempUnitData.subSystemBuildings.Add(tempSubSystem);
            }
            for (int i = 0; i < 1; i++)
            {
                SubSystemBuilding tempSubSystem;
                tempSubSystem = new SubSystemBuilding();
                // Frigate shipyard with four offsets along z -32900, spaced 9,000 apart in x from
                // 0 to 27000. buildUnits2 selects it by type.
                tempSubSystem.type = "FFrigateShipyard1";
                tempSubSystem.isUnit = false;
                tempSubSystem.fModuleOffsets.Add(new Vector3(0, 0, -32900));
                tempSubSystem.fModuleOffsets.Add(new Vector3(9000, 0, -32900));
                tempSubSystem.fModuleOffsets.Add(new Vector3(18000, 0, -32900));
                tempSubSystem.fModuleOffsets.Add(new Vector3(27000, 0, -32900));
                tempUnitData.subSystemBuildings.Add(tempSubSystem);
            }
            // The offset (0, 0, 32900) is always filled by exactly one module: FArmor1 on "easy",
            // otherwise FRefinery1. So every difficulty other than easy ends up with two
            // refineries.
            if (inGame.campaignData.difficulty == "easy")
            {
                for (int i = 0; i < 1; i++)
                {
                    SubSystemBuilding tempSubSystem;
                    tempSubSystem = new SubSystemBuilding();
                    tempSubSystem.type = "FArmor1";
                    tempSubSystem.isUnit = false;
                    tempSubSystem.fModuleOffsets.Add(new Vector3(0, 0, 32900));
                    tempUnitData.subSystemBuildings.Add(tempSubSystem);
                }
            }
            else
            {
                for (int i = 0; i < 1; i++)
                {
                    SubSystemBuilding tempSubSystem;
                    tempSubSystem = new SubSystemBuilding();
                    tempSubSystem.type = "FRefinery1";
                    tempSubSystem.isUnit = false;
                    tempSubSystem.fModuleOffsets.Add(new Vector3(0, 0, 32900));
                    tempUnitData.subSystemBuildings.Add(tempSubSystem);
                }
            }
            // Added on every difficulty, at x 27000 on the same z row as the shipyard and the
            // easy/other slot.
            for (int i = 0; i < 1; i++)
            {
                SubSystemBuilding tempSubSystem;
                tempSubSystem = new SubSystemBuilding();
                tempSubSystem.type = "FRefinery1";
                tempSubSystem.isUnit = false;
                tempSubSystem.fModuleOffsets.Add(new Vector3(27000, 0, 32900));
                tempUnitData.subSystemBuildings.Add(tempSubSystem);
            }
            // Two FWShotgun1 entries flagged isUnit, unlike the modules above, all at offset
            // (1000000, 0, 0). Total weapons: easy 2 shotguns, normal 3, hard 3 shotguns plus 1
            // FWPlasma1; any other string gets the base 2.
            for (int i = 0; i < 2; i++)
            {
                SubSystemBuilding tempSubSystem;
                tempSubSystem = new SubSystemBuilding();
                tempSubSystem.type = "FWShotgun1";
                tempSubSystem.isUnit = true;
                tempSubSystem.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                tempUnitData.subSystemBuildings.Add(tempSubSystem);
            }
            if (inGame.campaignData.difficulty == "normal")
            {
                SubSystemBuilding tempSubSystem;
                tempSubSystem = new SubSystemBuilding();
                tempSubSystem.type = "FWShotgun1";
                tempSubSystem.isUnit = true;
                tempSubSystem.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                tempUnitData.subSystemBuildings.Add(tempSubSystem);
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                SubSystemBuilding tempSubSystem;
                tempSubSystem = new SubSystemBuilding();
                tempSubSystem.type = "FWShotgun1";
                tempSubSystem.isUnit = true;
                tempSubSystem.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                tempUnitData.subSystemBuildings.Add(tempSubSystem);
                tempSubSystem = new SubSystemBuilding();
                tempSubSystem.type = "FWPlasma1";
                tempSubSystem.isUnit = true;
                tempSubSystem.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                tempUnitData.subSystemBuildings.Add(tempSubSystem);
            }

            // The flagship makeup goes into fleetMakeup before the portal groups.
            tempFleetData.fleetMakeup.Add(tempUnitData);

            // One spawn delay of 11 shared by the five portal groups below, so they all share the
            // same timeToSpawn.
            float startingTimeToSpawn = 11.0f;

            // Portal groups by percent: fighters 0.3, heavy fighters 0.35, frigate1 groups 0.1,
            // frigate4 groups 0.075, artillery cruisers 0.05. These add up to 0.875.
            tempUnitData = new CampaignFleetMakeup();
            tempUnitData.type = "UFighterGroup";
            tempUnitData.percent = 0.3f;
            tempUnitData.startInPortal = true;
            tempUnitData.timeToSpawn = startingTimeToSpawn;
            tempFleetData.fleetMakeup.Add(tempUnitData);

            tempUnitData = new CampaignFleetMakeup();
            tempUnitData.type = "UHeavyFighterGroup";
            tempUnitData.percent = 0.35f;
            tempUnitData.startInPortal = true;
            tempUnitData.timeToSpawn = startingTimeToSpawn;
            tempFleetData.fleetMakeup.Add(tempUnitData);

            tempUnitData = new CampaignFleetMakeup();
            tempUnitData.type = "frigate1GroupU";
            tempUnitData.percent = 0.1f;
            tempUnitData.startInPortal = true;
            tempUnitData.timeToSpawn = startingTimeToSpawn;
            tempFleetData.fleetMakeup.Add(tempUnitData);

            tempUnitData = new CampaignFleetMakeup();
            tempUnitData.type = "frigate4GroupU";
            tempUnitData.percent = 0.075f;
            tempUnitData.startInPortal = true;
            tempUnitData.timeToSpawn = startingTimeToSpawn;
            tempFleetData.fleetMakeup.Add(tempUnitData);

            tempUnitData = new CampaignFleetMakeup();
            tempUnitData.type = "uArtilleryCruiser";
            tempUnitData.percent = 0.05f;
            tempUnitData.startInPortal = true;
            tempUnitData.timeToSpawn = startingTimeToSpawn;
            tempFleetData.fleetMakeup.Add(tempUnitData);

            enemyPlayers.Add(tempFleetData);

            // Second enemy fleet, owner "enemy2" on team 3, with no portal, no normal behaviours
            // and AI disabled. This method gives it no fleetMakeup. introMessage sets every enemy2
            // unit to holdFire and gives enemy2 "frigate1Group" units the ignoresCollisions buff.
            tempFleetData = new CampaignFleetData();
            tempFleetData.owner = "enemy2";
            tempFleetData.faction = "empire";
            tempFleetData.color = Color.LightGray;
            tempFleetData.team = 3;
            tempFleetData.hasFleetPortal = false;
            tempFleetData.useNormalBehaviors = false;
            tempFleetData.scoutsEnabled = false;
            tempFleetData.enableAI = false;
            enemyPlayers.Add(tempFleetData);

            // If dialogueScreens starts empty, the four screens land at positions 0 to 3 in the
            // order they are added. The first argument of each CampaignPossibleNextScreen used
            // between them matches those positions: 0 to 1, 1 to 2, and the retry back to 0.
            CampaignDialogueData tempDialogueData;
            CampaignDialogueOption tempOptionData;

            //Dialogue Screen 1
            tempDialogueData = new CampaignDialogueData();
            tempDialogueData.eventDescription = "You have reached the end of this Frontier Zone. A pirate flagship is stationed in this sector in this sector along with a support fleet. In order to continue on to the next Sector you must defeat the pirate flagship.";
            // The opening screen has a single option that moves to the taunt screen.
            tempOptionData = new CampaignDialogueOption();
            tempOptionData.optionText = "1. Continue";
            tempOptionData.resultType = "changeScreen";
            tempOptionData.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            tempDialogueData.dialogueOptions.Add(tempOptionData);
            dialogueScreens.Add(tempDialogueData);

            //Dialogue Screen 2
            tempDialogueData = new CampaignDialogueData();
            tempDialogueData.eventDescription = "You've been doing pretty well for yourself out here. Maybe we should start sending some salvagers to collect the debris you lot leave behind, eh? Then again, I'm thinking you've become enough of a pest that we ought to just end this right here. I'll have The Reclaimer turn your whole fleet into scrap metal!";
            // The image descriptor is passed through as is. The same descriptor is reused on the
            // post-victory taunt screen.
            tempDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
            tempOptionData = new CampaignDialogueOption();
            tempOptionData.optionText = "1. Continue";
            tempOptionData.resultType = "changeScreen";
            tempOptionData.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1.0f));
            tempDialogueData.dialogueOptions.Add(tempOptionData);
            dialogueScreens.Add(tempDialogueData);

            //Dialogue Screen 3
            tempDialogueData = new CampaignDialogueData();
            // Briefing screen, which carries the battle option and both battle outcomes.
            tempDialogueData.eventDescription = "This is it. You'll be facing an enemy flagship in this sector, so be prepared for a tough fight. Our intelligence suggests that the Wreckers League's flagship: The Reclaimer is equipped with very powerful front facing shredders that can pull in ships with tractor beams and completely destroy them in seconds. The Wreckers League has set up some scrap collecting stations to mine this sector and they most likely have additional ships in the area, so be ready to deal with enemy reinforcements.";
            tempDialogueData.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]";
            tempOptionData = new CampaignDialogueOption();
            tempOptionData.optionText = "1. Battle";
            // triggerSet 1 links the battle to the triggers below. Every trigger in this method
            // lists set 1, while some also list sets 2 and 3.
            tempOptionData.resultType = "battle";
            tempOptionData.triggerSet = 1;
            tempOptionData.enemiesList.Add("enemy1");
            tempOptionData.enemiesList.Add("enemy2");
            tempOptionData.enemiesList.Add("enemy3");
            tempOptionData.conditionsVictory = 0;
            tempOptionData.salvagesCreditsMultiplier = 0.0f;
            tempOptionData.salvagesOreMultiplier = 0.0f;
            // Fixed rewards of 1000 credits and 1500 ore, with both multipliers at zero.
            tempOptionData.salvagesCreditsAmount = 1000.0f;
            tempOptionData.salvagesOreAmount = 1500.0f;
            // Keeps a reference to the battle option because tempOptionData is reused for the
            // result-screen options. The defeat outcome reads its triggerSet, and the option is
            // only attached to the briefing screen once both outcomes exist.
            CampaignDialogueOption tempBattleOptionData = tempOptionData;
            Trigger tempTrigger;
            // A timer-only trigger in set 1 with no results. Unlike the other system-tied timers
            // here, it also sets systemID to 1.
            tempTrigger = new Trigger();
            tempTrigger.idString = "conditionTime1";
            tempTrigger.triggerSets.Add(1);
            TriggerConditionTimer tempTimerCondition;
            tempTimerCondition = new TriggerConditionTimer();
            tempTimerCondition.timeRemaining = 30.0f;
            tempTimerCondition.tiedToSystem = true;
            tempTimerCondition.systemID = 1;
            tempTrigger.conditions.Add(tempTimerCondition);
            triggers.Add(tempTrigger);
            CampaignBattleOutcome tempBattleOutcome;
            // Victory outcome. Its triggerSet is copied from the option, so both stay at 1.
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempOptionData.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            // Names the final trigger by id. "victoryConditions" must match the idString of the
            // last trigger built in this method.
            tempBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            CampaignDialogueData tempDialogueData2;
            tempDialogueData2 = new CampaignDialogueData();
            // The first result screen is generated by InitDialogue from "battleResultsMessage1",
            // using inSeed. The defeat outcome starts with the same call.
            tempDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueData2);

            tempDialogueData2 = new CampaignDialogueData();
            tempDialogueData2.eventDescription = "You know how long it's gonna take to clean up this scrap heap? We'll put the pieces back together eventually and then its your fleet that's gonna be scrap!";
            tempDialogueData2.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
            tempOptionData = new CampaignDialogueOption();
            tempOptionData.optionText = "1. Continue";
            tempOptionData.resultType = "changeScreen";
            // This option moves to screen 6 and lowers the relationship with "wreckers league" by
            // 5 when chosen.
            tempOptionData.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1.0f));
            CampaignFactionAffect tempFactionAffect = new CampaignFactionAffect();
            tempFactionAffect.factionName = "wreckers league";
            tempFactionAffect.relationshipChange = -5.0f;
            tempOptionData.factionAffects.Add(tempFactionAffect);

            AchievementData achievementData;
            // In "bossRush" zones there is no unlock and neither achievement is attached. In any
            // other zone type the unlock goes on the result option, while both achievements go on
            // the outcome itself.
            if (inGame.campaignData.zoneType != "bossRush")
            {
                tempOptionData.unlocksToGive.Add("The Reclaimer");

                achievementData = new AchievementData();
                achievementData.type = "Achievement_The_Reclaimer";
                tempBattleOutcome.achievementDataList.Add(achievementData);
                achievementData = new AchievementData();
                achievementData.type = "Achievement_Campaign_Zone_Complete";
                tempBattleOutcome.achievementDataList.Add(achievementData);
            }
            
            tempDialogueData2.dialogueOptions.Add(tempOptionData);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueData2);

            tempDialogueData2 = new CampaignDialogueData();
            tempDialogueData2.eventDescription = "You have destroyed the pirate flagship and can move on to the next stage of the campaign.";
            tempOptionData = new CampaignDialogueOption();
            tempOptionData.optionText = "1. Continue to Next Zone";
            tempOptionData.resultType = "continue";
            // The only option here that sets nextZone, so only a won battle moves the campaign to
            // the next zone.
            tempOptionData.nextZone = true;
            tempDialogueData2.dialogueOptions.Add(tempOptionData);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueData2);

            // Fourth victory result screen, a plain continue with the same "Empty sector" text as
            // the outcome's recon description.
            tempDialogueData2 = new CampaignDialogueData();
            tempDialogueData2.eventDescription = "Empty sector";
            tempOptionData = new CampaignDialogueOption();
            tempOptionData.optionText = "1. Continue";
            tempOptionData.resultType = "continue";
            tempDialogueData2.dialogueOptions.Add(tempOptionData);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueData2);

            //Defeat in battle example;
            tempDialogueData.battleOutcomes.Add(tempBattleOutcome);
            // Defeat outcome. It has no outcomeConditionTriggers, unlike the victory outcome, and
            // is added to battleOutcomes after it.
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempBattleOptionData.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempDialogueData2 = new CampaignDialogueData();
            tempDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueData2);

            // A continue screen reporting the failure comes before the retry screen.
            tempDialogueData2 = new CampaignDialogueData();
            tempDialogueData2.eventDescription = "You have failed to destroy the pirate flagship.";
            tempOptionData = new CampaignDialogueOption();
            tempOptionData.optionText = "1. Continue";
            tempOptionData.resultType = "continue";
            tempDialogueData2.dialogueOptions.Add(tempOptionData);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueData2);

            tempDialogueData2 = new CampaignDialogueData();
            tempDialogueData2.eventDescription = "Try again.";
            tempOptionData = new CampaignDialogueOption();
            tempOptionData.optionText = "1. Continue";
            tempOptionData.resultType = "changeScreen";
            // Sends the player back to screen 0, so a failed attempt replays the whole dialogue
            // chain, taunt and briefing included.
            tempOptionData.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1.0f));
            tempDialogueData2.dialogueOptions.Add(tempOptionData);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueData2);
            // Both outcomes must be added before the option. battleOutcomes ends with the victory
            // outcome first and the defeat outcome second.
            tempDialogueData.battleOutcomes.Add(tempBattleOutcome);
            tempDialogueData.dialogueOptions.Add(tempBattleOptionData);

            tempOptionData = new CampaignDialogueOption();
            tempOptionData.optionText = "2. Leave them alone";
            tempOptionData.resultType = "changeScreen";
            tempOptionData.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            dialogueScreens.Add(tempDialogueData);

            //Ignore screen
            tempDialogueData = new CampaignDialogueData();
            // Fourth screen, a plain continue.
            tempDialogueData.eventDescription = "Your fleet avoids this sector.";
            tempOptionData = new CampaignDialogueOption();
            tempOptionData.optionText = "1. Continue";
            tempOptionData.resultType = "continue";
            tempDialogueData.dialogueOptions.Add(tempOptionData);
            dialogueScreens.Add(tempDialogueData);

            // On "easy" a continuing trigger in sets 1 to 3 waits on a 5-second timer and then
            // applies shieldsFactor 0.05, with limitToShieldsFactor, to enemy1 flagships. "normal"
            // and "hard" get the same trigger with 0.1, and any other difficulty string gets none.
            if (inGame.campaignData.difficulty == "easy")
            {
                tempTrigger = new Trigger();
                tempTrigger.idString = "flagshipLimitShieldPercent";
                tempTrigger.isContinuing = true;
                tempTrigger.triggerSets.Add(1);
                tempTrigger.triggerSets.Add(2);
                tempTrigger.triggerSets.Add(3);
                tempTimerCondition = new TriggerConditionTimer();
                tempTimerCondition.timeRemaining = 5.0f;
                tempTimerCondition.tiedToSystem = true;
                tempTrigger.conditions.Add(tempTimerCondition);

                TriggerResultSetShields tempTriggerResultShields;
                tempTriggerResultShields = new TriggerResultSetShields();
                tempTriggerResultShields.updateSelectedIDs = true;
                tempTriggerResultShields.triggerUpdateSelectedIDs.entireMap = true;
                tempTriggerResultShields.triggerUpdateSelectedIDs.matchType = true;
                tempTriggerResultShields.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResultShields.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                tempTriggerResultShields.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTriggerResultShields.shieldsFactor = 0.05f;
                tempTriggerResultShields.limitToShieldsFactor = true;
                tempTrigger.results.Add(tempTriggerResultShields);

                triggers.Add(tempTrigger);
            }
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                tempTrigger = new Trigger();
                tempTrigger.idString = "flagshipLimitShieldPercent";
                tempTrigger.isContinuing = true;
                tempTrigger.triggerSets.Add(1);
                tempTrigger.triggerSets.Add(2);
                tempTrigger.triggerSets.Add(3);
                tempTimerCondition = new TriggerConditionTimer();
                tempTimerCondition.timeRemaining = 5.0f;
                tempTimerCondition.tiedToSystem = true;
                tempTrigger.conditions.Add(tempTimerCondition);

                TriggerResultSetShields tempTriggerResultShields;
                tempTriggerResultShields = new TriggerResultSetShields();
                tempTriggerResultShields.updateSelectedIDs = true;
                tempTriggerResultShields.triggerUpdateSelectedIDs.entireMap = true;
                tempTriggerResultShields.triggerUpdateSelectedIDs.matchType = true;
                tempTriggerResultShields.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResultShields.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                tempTriggerResultShields.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTriggerResultShields.shieldsFactor = 0.1f;
                tempTriggerResultShields.limitToShieldsFactor = true;
                tempTrigger.results.Add(tempTriggerResultShields);

                triggers.Add(tempTrigger);
            }

            // introMessage has no conditions. Its results configure the boss fight: a collision
            // buff for enemy2 frigates, a difficulty-scaled armor buff around the flagship, the
            // boss HP panel, an aggressive stance, AI override on the flagship, and holdFire for
            // enemy2.
            tempTrigger = new Trigger();
            tempTrigger.idString = "introMessage";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerResultBuffUnits tempTriggerResult;
            tempTriggerResult = new TriggerResultBuffUnits();
            tempTriggerResult = new TriggerResultBuffUnits();
            tempTriggerResult.updateSelectedIDs = true;
            tempTriggerResult.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult.triggerUpdateSelectedIDs.matchPlayer = true;
            // Selects enemy2 units of type "frigate1Group" and gives them ignoresCollisions at
            // strength 1.0 for an unlimited time.
            tempTriggerResult.triggerUpdateSelectedIDs.unitTypes.Add("frigate1Group");
            tempTriggerResult.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tempTriggerResult.buffType = "ignoresCollisions";
            tempTriggerResult.buffStrength = 1.0f;
            tempTriggerResult.buffInfiniteTime = true;
            tempTrigger.results.Add(tempTriggerResult);

            if (inGame.campaignData.difficulty == "normal")
            {
                tempTriggerResult = new TriggerResultBuffUnits();
                tempTriggerResult.updateSelectedIDs = true;
                // Selection by circle instead of by type: matchType is false, so every enemy1 unit
                // within 200,000 of (-1200000, 0, -750000) is buffed, including the flagship,
                // which starts exactly there.
                tempTriggerResult.triggerUpdateSelectedIDs.entireMap = false;
                tempTriggerResult.triggerUpdateSelectedIDs.position = new Vector3(-1200000, 0, -750000);
                tempTriggerResult.triggerUpdateSelectedIDs.radius = 200000;
                tempTriggerResult.triggerUpdateSelectedIDs.matchType = false;
                tempTriggerResult.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTriggerResult.buffType = "armorBuff";
                // Armor buff strengths: normal 0.1, hard 0.05, and the else branch 0.2, which
                // "easy" and any unrecognised string receive.
                tempTriggerResult.buffStrength = 0.1f;
                tempTriggerResult.buffInfiniteTime = true;
                tempTriggerResult.displaysCircle = false;
                tempTrigger.results.Add(tempTriggerResult);
            }
            else if (inGame.campaignData.difficulty == "hard")
            {
                tempTriggerResult = new TriggerResultBuffUnits();
                tempTriggerResult.updateSelectedIDs = true;
                tempTriggerResult.triggerUpdateSelectedIDs.entireMap = false;
                tempTriggerResult.triggerUpdateSelectedIDs.position = new Vector3(-1200000, 0, -750000);
                tempTriggerResult.triggerUpdateSelectedIDs.radius = 200000;
                tempTriggerResult.triggerUpdateSelectedIDs.matchType = false;
                tempTriggerResult.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTriggerResult.buffType = "armorBuff";
                tempTriggerResult.buffStrength = 0.05f;
                tempTriggerResult.buffInfiniteTime = true;
                tempTriggerResult.displaysCircle = false;
                tempTrigger.results.Add(tempTriggerResult);
            }
            else
            {
                tempTriggerResult = new TriggerResultBuffUnits();
                tempTriggerResult.updateSelectedIDs = true;
                tempTriggerResult.triggerUpdateSelectedIDs.entireMap = false;
                tempTriggerResult.triggerUpdateSelectedIDs.position = new Vector3(-1200000, 0, -750000);
                tempTriggerResult.triggerUpdateSelectedIDs.radius = 200000;
                tempTriggerResult.triggerUpdateSelectedIDs.matchType = false;
                tempTriggerResult.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTriggerResult.buffType = "armorBuff";
                tempTriggerResult.buffStrength = 0.2f;
                tempTriggerResult.buffInfiniteTime = true;
                tempTriggerResult.displaysCircle = false;
                tempTrigger.results.Add(tempTriggerResult);
            }


            // Boss HP panel for the enemy1 flagship. It never times out because infiniteTime is
            // set, and unlike the other results it leaves updateSelectedIDs false.
            TriggerResultDisplayBossHP tempTriggerResult2;
            tempTriggerResult2 = new TriggerResultDisplayBossHP();
            tempTriggerResult2.Init(inGame);
            tempTriggerResult2.titleString = "Boss HP";
            tempTriggerResult2.messageString = " ";
            tempTriggerResult2.buttonString = "Close";
            tempTriggerResult2.scale = 1.15f;
            tempTriggerResult2.typeText = false;
            tempTriggerResult2.typingSpeed = 90.0f;
            tempTriggerResult2.timeRemaining = 10.0f;
            tempTriggerResult2.fontSize = 1.5f;
            tempTriggerResult2.fontType = 2;
            tempTriggerResult2.infiniteTime = true;
            tempTriggerResult2.heightScale = 1f;
            tempTriggerResult2.updateSelectedIDs = false;
            tempTriggerResult2.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult2.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResult2);

            TriggerResultSetUnitStance tempTriggerResult4;
            tempTriggerResult4 = new TriggerResultSetUnitStance();
            tempTriggerResult4.updateSelectedIDs = true;
            tempTriggerResult4.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult4.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult4.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult4.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResult4.triggerUpdateSelectedIDs.owners.Add("enemy1");
            // Puts the flagship in the "aggressive" stance at the start of the battle.
            tempTriggerResult4.stance = "aggressive";
            tempTrigger.results.Add(tempTriggerResult4);

            // Applies the AI override to the flagship with ignoreUnit left at its default. The
            // Move2 triggers further down set ignoreUnit to false explicitly for the fighters.
            TriggerResultIgnoreUnitAI tempTriggerResult5;
            tempTriggerResult5 = new TriggerResultIgnoreUnitAI();
            tempTriggerResult5.Init(inGame);
            tempTriggerResult5.updateSelectedIDs = true;
            tempTriggerResult5.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult5.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult5.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult5.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResult5.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResult5);

            tempTriggerResult4 = new TriggerResultSetUnitStance();
            tempTriggerResult4.updateSelectedIDs = true;
            tempTriggerResult4.triggerUpdateSelectedIDs.entireMap = true;
            // matchType is false, so every enemy2 unit on the map gets holdFire, whatever its
            // type.
            tempTriggerResult4.triggerUpdateSelectedIDs.matchType = false;
            tempTriggerResult4.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult4.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tempTriggerResult4.stance = "holdFire";
            tempTrigger.results.Add(tempTriggerResult4);
            triggers.Add(tempTrigger);

            // No conditions and no results. It serves only as the id that bossIntroMove,
            // bossIntroSpawn and unionMessage1 wait for.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossIntro";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            triggers.Add(tempTrigger);

            // Hides the interface, blocks input and runs a ten-step camera path. skipIntro2
            // restores the interface and input once this trigger completes, so removing it would
            // leave the player without controls.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossCameraIntro";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerResultHideInterface tempTriggerResult6;
            tempTriggerResult6 = new TriggerResultHideInterface();
            tempTriggerResult6.hide = true;
            tempTrigger.results.Add(tempTriggerResult6);

            TriggerResultAllowInput tempTriggerResult8;
            tempTriggerResult8 = new TriggerResultAllowInput();
            tempTriggerResult8.allow = false;
            tempTrigger.results.Add(tempTriggerResult8);

            TriggerResultCameraMove tempTriggerResult7;
            tempTriggerResult7 = new TriggerResultCameraMove();

            CameraMoveOrder tempMoveOrder;
            tempMoveOrder = new CameraMoveOrder();
            // A 0.01-second snap to 175,000 along x from the flagship's start, turned -π/2. The
            // ten order times add up to 25.51: 0.01 + 8.5 + 3 + seven steps of 2.
            tempMoveOrder.endPos = new Vector3(-1025000, 0, -750000);
            tempMoveOrder.endRot = new Vector3(0, -MathHelper.PiOver2, 0);
            tempMoveOrder.clockwise = 1.0f;
            tempMoveOrder.speed = 100.0f;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0, 200000.0f, -200000.0f);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 0.01f;
            tempTriggerResult7.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            // An 8.5-second move to 100,000 from the flagship's start, turning to +π/2 and zooming
            // in from (0, 200000, -200000) to (0, 100000, -150000).
            tempMoveOrder.endPos = new Vector3(-1100000, 0, -750000);
            tempMoveOrder.endRot = new Vector3(0, MathHelper.PiOver2, 0);
            tempMoveOrder.clockwise = 1.0f;
            tempMoveOrder.speed = 100.0f;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0, 100000.0f, -150000.0f);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 8.5f;
            tempTriggerResult7.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            // Two orders at the main enemy portal. The first moves there in 3 seconds; the second
            // stays in place for 2 seconds, turning counter-clockwise and changing only the zoom
            // height.
            tempMoveOrder.endPos = new Vector3(1500000, 0, -1900000);
            tempMoveOrder.speed = 100.0f;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0, 250000.0f, -250000.0f);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 3.0f;
            tempTriggerResult7.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder.endPos = new Vector3(1500000, 0, -1900000);
            tempMoveOrder.clockwise = -1.0f;
            tempMoveOrder.speed = 100.0f;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0, 200000.0f, -250000.0f);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 2.0f;
            tempTriggerResult7.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            // Each of the next four positions is visited by two 2-second orders: one to arrive and
            // one that only changes the zoom.
            tempMoveOrder.endPos = new Vector3(1600000, 0, -1450000);
            tempMoveOrder.speed = 100.0f;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0, 200000.0f, -200000.0f);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 2.0f;
            tempTriggerResult7.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder.endPos = new Vector3(1600000, 0, -1450000);
            tempMoveOrder.speed = 100.0f;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0, 300000.0f, -300000.0f);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 2.0f;
            tempTriggerResult7.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder.endPos = new Vector3(-1600000, 0, 1400000);
            tempMoveOrder.speed = 100.0f;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0, 300000.0f, -300000.0f);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 2.0f;
            tempTriggerResult7.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder.endPos = new Vector3(-1600000, 0, 1400000);
            tempMoveOrder.speed = 100.0f;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0, 300000.0f, -350000.0f);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 2.0f;
            tempTriggerResult7.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder.endPos = new Vector3(-300000, 0, 1400000);
            tempMoveOrder.speed = 100.0f;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0, 300000.0f, -350000.0f);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 2.0f;
            tempTriggerResult7.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder.endPos = new Vector3(-300000, 0, 1400000);
            tempMoveOrder.speed = 100.0f;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0, 300000.0f, -300000.0f);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 2.0f;
            tempTriggerResult7.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            // The last order ends 100,000 from the player portal in both x and z, close to where
            // the Escape skip snaps the camera.
            tempMoveOrder.endPos = new Vector3(1400000, 0, 800000);
            tempMoveOrder.speed = 100.0f;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0, 200000.0f, -200000.0f);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 2.0f;
            tempTriggerResult7.moveOrders.Add(tempMoveOrder);

            tempTrigger.results.Add(tempTriggerResult7);
            triggers.Add(tempTrigger);

            // Only in set 1, with an Escape key condition. It satisfies "bossCameraIntro" so that
            // skipIntro2's completion check can pass early, then snaps the camera in zero time to
            // a fixed position near the player portal with absoluteRotation.
            tempTrigger = new Trigger();
            tempTrigger.idString = "skipIntro";
            tempTrigger.triggerSets.Add(1);

            TriggerConditionKeysPressed tempTriggerCondition2;
            tempTriggerCondition2 = new TriggerConditionKeysPressed();
            tempTriggerCondition2.keyTypes.Add(Keys.Escape);
            tempTrigger.conditions.Add(tempTriggerCondition2);

            TriggerResultSatisfyTrigger tempTriggerResult3;
            tempTriggerResult3 = new TriggerResultSatisfyTrigger();
            tempTriggerResult3.triggerStrings.Add("bossCameraIntro");
            tempTrigger.results.Add(tempTriggerResult3);

            tempTriggerResult7 = new TriggerResultCameraMove();

            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder.endPos = new Vector3(1450000, 0, 850000);
            tempMoveOrder.endRot = new Vector3(0, 0, 0);
            tempMoveOrder.absoluteRotation = true;
            tempMoveOrder.speed = 100.0f;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0, 200000.0f, -200000.0f);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 0.0f;
            tempTriggerResult7.moveOrders.Add(tempMoveOrder);

            tempTrigger.results.Add(tempTriggerResult7);
            triggers.Add(tempTrigger);

            // Runs once bossCameraIntro is complete, whether the path finished or was skipped. It
            // shows the interface, re-enables input and satisfies both skipIntro and itself.
            tempTrigger = new Trigger();
            tempTrigger.idString = "skipIntro2";
            tempTrigger.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tempTriggerCondition4;
            tempTriggerCondition4 = new TriggerConditionTriggersCompleted();
            tempTriggerCondition4.triggerStrings.Add("bossCameraIntro");
            tempTrigger.conditions.Add(tempTriggerCondition4);

            TriggerResultHideInterface tempTriggerResult9;
            tempTriggerResult9 = new TriggerResultHideInterface();
            tempTriggerResult9.hide = false;
            tempTrigger.results.Add(tempTriggerResult9);

            TriggerResultAllowInput tempTriggerResult10;
            tempTriggerResult10 = new TriggerResultAllowInput();
            tempTriggerResult10.allow = true;
            tempTrigger.results.Add(tempTriggerResult10);

            tempTriggerResult3 = new TriggerResultSatisfyTrigger();
            tempTriggerResult3.triggerStrings.Add("skipIntro");
            tempTriggerResult3.triggerStrings.Add("skipIntro2");
            tempTrigger.results.Add(tempTriggerResult3);

            triggers.Add(tempTrigger);

            // Both conditions, completion of bossIntro and a 0.5-second timer, are in the plain
            // conditions list, not inside a TriggerConditionOrConditions like unionMessage1's.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossIntroMove";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionTriggersCompleted tempTriggerCondition3;
            tempTriggerCondition3 = new TriggerConditionTriggersCompleted();
            tempTriggerCondition3.triggerStrings.Add("bossIntro");
            tempTrigger.conditions.Add(tempTriggerCondition3);

            tempTimerCondition = new TriggerConditionTimer();
            tempTimerCondition.timeRemaining = 0.5f;
            tempTimerCondition.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTimerCondition);

            TriggerResultOrderUnits tempTriggerResult11;
            tempTriggerResult11 = new TriggerResultOrderUnits();
            tempTriggerResult11.orderType = "move";
            tempTriggerResult11.destination = new Vector3(-1125000, 0, -750000);
            tempTriggerResult11.updateSelectedIDs = true;
            // clearMoveOrders is set, so earlier move orders on the flagship are dropped in favour
            // of this one.
            tempTriggerResult11.clearMoveOrders = true;
            tempTriggerResult11.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult11.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult11.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult11.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResult11.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResult11);

            TriggerResultUseFAbility tempTriggerResult12;
            tempTriggerResult12 = new TriggerResultUseFAbility();
            tempTriggerResult12.updateSelectedIDs = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.matchPlayer = true;
            // Fires the shredders by selecting their module type, not the flagship. The area
            // circle is off here, though radius and timer are still given.
            tempTriggerResult12.triggerUpdateSelectedIDs.unitTypes.Add("FShredder1");
            tempTriggerResult12.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult12.displayAreaCircle = false;
            tempTriggerResult12.areaCircleRadius = 100000;
            tempTriggerResult12.areaCircleTimer = 1.0f;
            tempTrigger.results.Add(tempTriggerResult12);

            TriggerResultHighlightUnits tempTriggerResult13;
            tempTriggerResult13 = new TriggerResultHighlightUnits();
            tempTriggerResult13.updateSelectedIDs = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResult13.triggerUpdateSelectedIDs.owners.Add("enemy1");
            // Two red flashing highlights, one on the flagship and one on the shredders, each
            // limited to 20 seconds. The same pair is repeated in each shredder phase below.
            tempTriggerResult13.maxHighlightAlpha = 0.5f;
            tempTriggerResult13.flashPeriod = 0.75f;
            tempTriggerResult13.flashMin = 1.0f;
            tempTriggerResult13.highlightColor = new Vector3(1.0f, 0, 0);
            tempTriggerResult13.limitedTime = true;
            tempTriggerResult13.timeLimit = 20.0f;
            tempTrigger.results.Add(tempTriggerResult13);

            tempTriggerResult13 = new TriggerResultHighlightUnits();
            tempTriggerResult13.updateSelectedIDs = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.unitTypes.Add("FShredder1");
            tempTriggerResult13.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult13.maxHighlightAlpha = 0.5f;
            tempTriggerResult13.flashPeriod = 0.75f;
            tempTriggerResult13.flashMin = 1.0f;
            tempTriggerResult13.highlightColor = new Vector3(1.0f, 0, 0);
            tempTriggerResult13.limitedTime = true;
            tempTriggerResult13.timeLimit = 20.0f;
            tempTrigger.results.Add(tempTriggerResult13);
            triggers.Add(tempTrigger);


            // A zero-second timer after bossIntro. It shows two 7-second panels, a portrait panel
            // and a text panel offset by backgroundOffset, and orders the fighter shipyard to
            // build unitTypeToBuild 2.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossIntroSpawn";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerCondition3 = new TriggerConditionTriggersCompleted();
            tempTriggerCondition3.triggerStrings.Add("bossIntro");
            tempTrigger.conditions.Add(tempTriggerCondition3);

            tempTimerCondition = new TriggerConditionTimer();
            tempTimerCondition.timeRemaining = 0.0f;
            tempTimerCondition.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTimerCondition);

            TriggerResultDisplayMessagePanel tempTriggerResult14;
            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "Flagship Boss";
            tempTriggerResult14.messageString = "";
            // The portrait descriptor string is reused as is on every boss panel.
            tempTriggerResult14.imageString = "[image][18][7.0][Pirate3][n][L][.025]\n ";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 7f;
            tempTriggerResult14.fontSize = 0.9f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.575f;
            tempTriggerResult14.widthScale = 0.5f;
            // The same text colour (241, 227, 159) is used on every panel in this method.
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.bottomMargin2 = 0.025f;
            tempTriggerResult14.topMargin = 0.085f;
            tempTriggerResult14.topMargin2 = 0;
            tempTriggerResult14.textUsesBorders = false;
            tempTrigger.results.Add(tempTriggerResult14);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "";
            tempTriggerResult14.messageString = "Fire up the Ship Shredders! Turn them into scrap metal!";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 7f;
            tempTriggerResult14.fontSize = 1.0f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.2f;
            tempTriggerResult14.widthScale = 0.75f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.topMargin = 0;
            tempTriggerResult14.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            tempTriggerResult14.textUsesBorders = false;
            tempTriggerResult14.textScrollArrowScale = 0.0f;
            tempTrigger.results.Add(tempTriggerResult14);

            TriggerResultBuildUnit tempTriggerResult15;
            tempTriggerResult15 = new TriggerResultBuildUnit();
            tempTriggerResult15.updateSelectedIDs = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            tempTriggerResult15.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult15.unitTypeToBuild = 2;
            tempTrigger.results.Add(tempTriggerResult15);

            triggers.Add(tempTrigger);

            // Needs bossIntro complete and one of two alternatives: skipIntro complete, or a
            // 14-second system timer. It shows an objectives panel that stays open because
            // infiniteTime is set.
            tempTrigger = new Trigger();
            tempTrigger.idString = "unionMessage1";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            
            tempTriggerCondition3 = new TriggerConditionTriggersCompleted();
            tempTriggerCondition3.triggerStrings.Add("bossIntro");
            tempTrigger.conditions.Add(tempTriggerCondition3);

            TriggerConditionOrConditions tempOrCondition = new TriggerConditionOrConditions();
            tempTriggerCondition3 = new TriggerConditionTriggersCompleted();
            tempTriggerCondition3.triggerStrings.Add("skipIntro");
            tempOrCondition.orConditions.Add(tempTriggerCondition3);

            tempTimerCondition = new TriggerConditionTimer();
            tempTimerCondition.timeRemaining = 14.0f;
            tempTimerCondition.tiedToSystem = true;
            tempOrCondition.orConditions.Add(tempTimerCondition);

            tempTrigger.conditions.Add(tempOrCondition);

            TriggerResultDisplayMessagePanel tempTriggerResult19;
            tempTriggerResult19 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult19.Init(inGame);
            tempTriggerResult19.titleString = "Objectives:";
            tempTriggerResult19.messageString = "The Wreckers flagship is being supported by 3 scrap collection stations. Capture these stations to cut off their main source of income and prevent the flagship's shipyards from producing additional ships.";
            tempTriggerResult19.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            tempTriggerResult19.buttonString = "Next";
            tempTriggerResult19.scale = 1.15f;
            tempTriggerResult19.typeText = false;
            tempTriggerResult19.typingSpeed = 90.0f;
            tempTriggerResult19.timeRemaining = 10.0f;
            tempTriggerResult19.fontSize = 0.9f;
            tempTriggerResult19.fontType = 2;
            tempTriggerResult19.infiniteTime = true;
            tempTriggerResult19.heightScale = 0.75f;
            tempTriggerResult19.widthScale = 1.5f;
            tempTriggerResult19.textColor = new Color(241, 227, 159, 255);
            tempTrigger.results.Add(tempTriggerResult19);

            triggers.Add(tempTrigger);

            // A continuing build trigger. Its conditions are a flagship health check at 0.9 and a
            // difficulty-dependent timer, and it orders the fighter shipyard to build types 2 and
            // 1.
            tempTrigger = new Trigger();
            tempTrigger.idString = "buildUnits";
            tempTrigger.isContinuing = true;
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck tempTriggerCondition;
            tempTriggerCondition = new TriggerConditionUnitHealthCheck();
            tempTriggerCondition.updateSelectedIDs = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerCondition.healthPercent = 0.9f;
            tempTrigger.conditions.Add(tempTriggerCondition);

            TriggerConditionTimer tempTriggerCondition5;
            tempTriggerCondition5 = new TriggerConditionTimer();
            // Default of 50, replaced by 100 on "easy" and 75 on "normal". "hard" and any other
            // string keep 50.
            tempTriggerCondition5.timeRemaining = 50.0f;
            if (inGame.campaignData.difficulty == "easy")
            {
                tempTriggerCondition5.timeRemaining = 100.0f;
            }
            else if (inGame.campaignData.difficulty == "normal")
            {
                tempTriggerCondition5.timeRemaining = 75.0f;
            }
            tempTriggerCondition5.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerCondition5);


            tempTriggerResult15 = new TriggerResultBuildUnit();
            tempTriggerResult15.updateSelectedIDs = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            tempTriggerResult15.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult15.unitTypeToBuild = 2;
            tempTrigger.results.Add(tempTriggerResult15);


            tempTriggerResult15 = new TriggerResultBuildUnit();
            tempTriggerResult15.updateSelectedIDs = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            tempTriggerResult15.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult15.unitTypeToBuild = 1;
            tempTrigger.results.Add(tempTriggerResult15);

            triggers.Add(tempTrigger);

            // Same conditions as buildUnits, with new condition objects, but it orders the frigate
            // shipyard to build types 1 and 4.
            tempTrigger = new Trigger();
            tempTrigger.idString = "buildUnits2";
            tempTrigger.isContinuing = true;
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerCondition = new TriggerConditionUnitHealthCheck();
            tempTriggerCondition.updateSelectedIDs = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerCondition.healthPercent = 0.9f;
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerCondition5 = new TriggerConditionTimer();
            tempTriggerCondition5.timeRemaining = 50.0f;
            if (inGame.campaignData.difficulty == "easy")
            {
                tempTriggerCondition5.timeRemaining = 100.0f;
            }
            else if (inGame.campaignData.difficulty == "normal")
            {
                tempTriggerCondition5.timeRemaining = 75.0f;
            }
            tempTriggerCondition5.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerCondition5);


            tempTriggerResult15 = new TriggerResultBuildUnit();
            tempTriggerResult15.updateSelectedIDs = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.unitTypes.Add("FFrigateShipyard1");
            tempTriggerResult15.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult15.unitTypeToBuild = 1;
            tempTrigger.results.Add(tempTriggerResult15);


            tempTriggerResult15 = new TriggerResultBuildUnit();
            tempTriggerResult15.updateSelectedIDs = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult15.triggerUpdateSelectedIDs.unitTypes.Add("FFrigateShipyard1");
            tempTriggerResult15.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult15.unitTypeToBuild = 4;
            tempTrigger.results.Add(tempTriggerResult15);

            triggers.Add(tempTrigger);

            // First boss phase, a health check at 0.85 with isContinuing not set. The
            // FClusterMissile1 modules fire, and the boss panels show for 5 seconds instead of
            // bossIntroSpawn's 7.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth85";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerCondition = new TriggerConditionUnitHealthCheck();
            tempTriggerCondition.updateSelectedIDs = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerCondition.healthPercent = 0.85f;
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerResult12 = new TriggerResultUseFAbility();
            tempTriggerResult12.updateSelectedIDs = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.unitTypes.Add("FClusterMissile1");
            tempTriggerResult12.triggerUpdateSelectedIDs.owners.Add("enemy1");
            // limitedNumber is off, so every matching cluster missile module is selected.
            tempTriggerResult12.triggerUpdateSelectedIDs.limitedNumber = false;
            // A visible red area circle, radius 100,000, shown for 15 seconds with 2 seconds of
            // growth and 3 of fade-out.
            tempTriggerResult12.displayAreaCircle = true;
            tempTriggerResult12.areaCircleRadius = 100000;
            tempTriggerResult12.areaCircleTimer = 15.0f;
            tempTriggerResult12.growthTime = 2.0f;
            tempTriggerResult12.fadeOutTime = 3.0f;
            tempTriggerResult12.markerColor = new Vector3(1.0f, 0, 0);
            // The ability targets the nearest "player" group above a threshold of 1000, with a
            // random position range of 200,000.
            tempTriggerResult12.targetNearestSignificantGroup = true;
            tempTriggerResult12.targetGroupThreshold = 1000.0f;
            tempTriggerResult12.randomPositionRange = 200000;
            tempTriggerResult12.targetPlayers.Add("player");
            tempTrigger.results.Add(tempTriggerResult12);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "Flagship Boss";
            tempTriggerResult14.messageString = "";
            tempTriggerResult14.imageString = "[image][18][7.0][Pirate3][n][L][.025]\n ";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 5f;
            tempTriggerResult14.fontSize = 0.9f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.575f;
            tempTriggerResult14.widthScale = 0.5f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.bottomMargin2 = 0.025f;
            tempTriggerResult14.topMargin = 0.085f;
            tempTriggerResult14.topMargin2 = 0;
            tempTriggerResult14.textUsesBorders = false;
            tempTrigger.results.Add(tempTriggerResult14);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "";
            tempTriggerResult14.messageString = "Fire Cluster Missiles!";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 5f;
            tempTriggerResult14.fontSize = 1.0f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.2f;
            tempTriggerResult14.widthScale = 0.75f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.topMargin = 0;
            tempTriggerResult14.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            tempTriggerResult14.textUsesBorders = false;
            tempTriggerResult14.textScrollArrowScale = 0.0f;
            tempTrigger.results.Add(tempTriggerResult14);

            triggers.Add(tempTrigger);

            // Shredder phase at 0.75 health: boss panels, then two 15-second flagship buffs. The
            // same structure repeats at 0.5 and 0.25.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth75";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerCondition = new TriggerConditionUnitHealthCheck();
            tempTriggerCondition.updateSelectedIDs = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerCondition.healthPercent = 0.75f;
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "Flagship Boss";
            tempTriggerResult14.messageString = "";
            tempTriggerResult14.imageString = "[image][18][7.0][Pirate3][n][L][.025]\n ";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 5f;
            tempTriggerResult14.fontSize = 0.9f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.575f;
            tempTriggerResult14.widthScale = 0.5f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.bottomMargin2 = 0.025f;
            tempTriggerResult14.topMargin = 0.085f;
            tempTriggerResult14.topMargin2 = 0;
            tempTriggerResult14.textUsesBorders = false;
            tempTrigger.results.Add(tempTriggerResult14);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "";
            tempTriggerResult14.messageString = "Fire up the Ship Shredders! Turn them into scrap metal!";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 5f;
            tempTriggerResult14.fontSize = 1.0f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.2f;
            tempTriggerResult14.widthScale = 0.75f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.topMargin = 0;
            tempTriggerResult14.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            tempTriggerResult14.textUsesBorders = false;
            tempTriggerResult14.textScrollArrowScale = 0.0f;
            tempTrigger.results.Add(tempTriggerResult14);

            tempTriggerResult = new TriggerResultBuffUnits();
            tempTriggerResult.updateSelectedIDs = true;
            tempTriggerResult.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            // Same buffType as introMessage's unlimited armor buff, but at strength 0 and limited
            // to 15 seconds.
            tempTriggerResult.buffType = "armorBuff";
            tempTriggerResult.buffStrength = 0.0f;
            tempTriggerResult.buffInfiniteTime = false;
            tempTriggerResult.buffMaxTime = 15f;
            tempTrigger.results.Add(tempTriggerResult);

            tempTriggerResult = new TriggerResultBuffUnits();
            tempTriggerResult.updateSelectedIDs = true;
            tempTriggerResult.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult.buffType = "slowEffect";
            // slowEffect strength: easy 0.5, normal 0.75, and the else branch, which includes
            // "hard", 1.0.
            if (inGame.campaignData.difficulty == "easy")
            {
                tempTriggerResult.buffStrength = 0.5f;
            }
            else if (inGame.campaignData.difficulty == "normal")
            {
                tempTriggerResult.buffStrength = 0.75f;
            }
            else
            {
                tempTriggerResult.buffStrength = 1.0f;
            }
            tempTriggerResult.buffInfiniteTime = false;
            tempTriggerResult.buffMaxTime = 15f;
            tempTrigger.results.Add(tempTriggerResult);

            triggers.Add(tempTrigger);

            // Same 0.75 health check plus a 5-second timer. It fires the shredders and repeats the
            // two 20-second highlights from bossIntroMove, without the move order.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth75_2";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerCondition = new TriggerConditionUnitHealthCheck();
            tempTriggerCondition.updateSelectedIDs = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerCondition.healthPercent = 0.75f;
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerCondition5 = new TriggerConditionTimer();
            tempTriggerCondition5.timeRemaining = 5.0f;
            tempTriggerCondition5.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerCondition5);
            
            tempTriggerResult12 = new TriggerResultUseFAbility();
            tempTriggerResult12.updateSelectedIDs = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.unitTypes.Add("FShredder1");
            tempTriggerResult12.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult12.displayAreaCircle = false;
            tempTriggerResult12.areaCircleRadius = 100000;
            tempTriggerResult12.areaCircleTimer = 1.0f;
            tempTrigger.results.Add(tempTriggerResult12);

            tempTriggerResult13 = new TriggerResultHighlightUnits();
            tempTriggerResult13.updateSelectedIDs = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResult13.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult13.maxHighlightAlpha = 0.5f;
            tempTriggerResult13.flashPeriod = 0.75f;
            tempTriggerResult13.flashMin = 1.0f;
            tempTriggerResult13.highlightColor = new Vector3(1.0f, 0, 0);
            tempTriggerResult13.limitedTime = true;
            tempTriggerResult13.timeLimit = 20.0f;
            tempTrigger.results.Add(tempTriggerResult13);

            tempTriggerResult13 = new TriggerResultHighlightUnits();
            tempTriggerResult13.updateSelectedIDs = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.unitTypes.Add("FShredder1");
            tempTriggerResult13.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult13.maxHighlightAlpha = 0.5f;
            tempTriggerResult13.flashPeriod = 0.75f;
            tempTriggerResult13.flashMin = 1.0f;
            tempTriggerResult13.highlightColor = new Vector3(1.0f, 0, 0);
            tempTriggerResult13.limitedTime = true;
            tempTriggerResult13.timeLimit = 20.0f;
            tempTrigger.results.Add(tempTriggerResult13);

            triggers.Add(tempTrigger);

            // Reinforcement phase at 0.66 health. Units come out of the second portal after 3
            // seconds. Base: 3 UFighterGroup and 2 frigate1GroupU. Normal adds 2 fighters, for 5
            // and 2. Hard adds 2 fighters and 1 frigate, for 5 and 3.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth66";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerCondition = new TriggerConditionUnitHealthCheck();
            tempTriggerCondition.updateSelectedIDs = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerCondition.healthPercent = 0.66f;
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "Flagship Boss";
            tempTriggerResult14.messageString = "";
            tempTriggerResult14.imageString = "[image][18][7.0][Pirate3][n][L][.025]\n ";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 5f;
            tempTriggerResult14.fontSize = 0.9f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.575f;
            tempTriggerResult14.widthScale = 0.5f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.bottomMargin2 = 0.025f;
            tempTriggerResult14.topMargin = 0.085f;
            tempTriggerResult14.topMargin2 = 0;
            tempTriggerResult14.textUsesBorders = false;
            tempTrigger.results.Add(tempTriggerResult14);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "";
            tempTriggerResult14.messageString = "Calling Reinforcements!";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 5f;
            tempTriggerResult14.fontSize = 1.0f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.2f;
            tempTriggerResult14.widthScale = 0.75f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.topMargin = 0;
            tempTriggerResult14.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            tempTriggerResult14.textUsesBorders = false;
            tempTriggerResult14.textScrollArrowScale = 0.0f;
            tempTrigger.results.Add(tempTriggerResult14);

            TriggerResultSpawnUnits tempTriggerResult16;
            tempTriggerResult16 = new TriggerResultSpawnUnits();
            // currentSystemID is 0 for every spawn in this method.
            tempTriggerResult16.currentSystemID = 0;
            tempTriggerResult16.number = 3;
            tempTriggerResult16.position = new Vector3(-1000000, 0, 1900000);
            tempTriggerResult16.owner = "enemy1";
            tempTriggerResult16.type = "UFighterGroup";
            tempTriggerResult16.spawnInFleetPortal = true;
            tempTriggerResult16.fleetPortalPosition = new Vector3(-1000000, 0, 1900000);
            tempTriggerResult16.timeToExitPortal = 3f;
            tempTrigger.results.Add(tempTriggerResult16);

            tempTriggerResult16 = new TriggerResultSpawnUnits();
            tempTriggerResult16.currentSystemID = 0;
            tempTriggerResult16.number = 2;
            tempTriggerResult16.position = new Vector3(-1000000, 0, 1900000);
            tempTriggerResult16.owner = "enemy1";
            tempTriggerResult16.type = "frigate1GroupU";
            tempTriggerResult16.spawnInFleetPortal = true;
            tempTriggerResult16.fleetPortalPosition = new Vector3(-1000000, 0, 1900000);
            tempTriggerResult16.timeToExitPortal = 3f;
            tempTrigger.results.Add(tempTriggerResult16);

            if (inGame.campaignData.difficulty == "normal")
            {
                tempTriggerResult16 = new TriggerResultSpawnUnits();
                tempTriggerResult16.currentSystemID = 0;
                tempTriggerResult16.number = 2;
                tempTriggerResult16.position = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult16.owner = "enemy1";
                tempTriggerResult16.type = "UFighterGroup";
                tempTriggerResult16.spawnInFleetPortal = true;
                tempTriggerResult16.fleetPortalPosition = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult16.timeToExitPortal = 3f;
                tempTrigger.results.Add(tempTriggerResult16);
            }

            if (inGame.campaignData.difficulty == "hard")
            {
                tempTriggerResult16 = new TriggerResultSpawnUnits();
                tempTriggerResult16.currentSystemID = 0;
                tempTriggerResult16.number = 2;
                tempTriggerResult16.position = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult16.owner = "enemy1";
                tempTriggerResult16.type = "UFighterGroup";
                tempTriggerResult16.spawnInFleetPortal = true;
                tempTriggerResult16.fleetPortalPosition = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult16.timeToExitPortal = 3f;
                tempTrigger.results.Add(tempTriggerResult16);

                tempTriggerResult16 = new TriggerResultSpawnUnits();
                tempTriggerResult16.currentSystemID = 0;
                tempTriggerResult16.number = 1;
                tempTriggerResult16.position = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult16.owner = "enemy1";
                tempTriggerResult16.type = "frigate1GroupU";
                tempTriggerResult16.spawnInFleetPortal = true;
                tempTriggerResult16.fleetPortalPosition = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult16.timeToExitPortal = 3f;
                tempTrigger.results.Add(tempTriggerResult16);
            }
            triggers.Add(tempTrigger);

            // Four seconds after bossHealth66 it takes over the UFighterGroup units within 500,000
            // of the second portal through the AI override. It attack-moves all of them toward
            // (-200000, 0, 1450000), then a capped subset toward (-1700000, 0, 1450000).
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth66Move";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            
            tempTriggerCondition3 = new TriggerConditionTriggersCompleted();
            tempTriggerCondition3.triggerStrings.Add("bossHealth66");
            tempTrigger.conditions.Add(tempTriggerCondition3);

            tempTriggerCondition5 = new TriggerConditionTimer();
            tempTriggerCondition5.timeRemaining = 4.0f;
            tempTriggerCondition5.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerCondition5);

            TriggerResultIgnoreUnitAI tempTriggerResult18;
            tempTriggerResult18 = new TriggerResultIgnoreUnitAI();
            tempTriggerResult18.Init(inGame);
            tempTriggerResult18.updateSelectedIDs = true;
            tempTriggerResult18.triggerUpdateSelectedIDs.entireMap = false;
            tempTriggerResult18.triggerUpdateSelectedIDs.position = new Vector3(-1000000, 0, 1900000);
            tempTriggerResult18.triggerUpdateSelectedIDs.radius = 500000;
            tempTriggerResult18.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult18.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            tempTriggerResult18.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResult18);

            TriggerResultOrderUnits tempTriggerResult17;
            tempTriggerResult17 = new TriggerResultOrderUnits();
            tempTriggerResult17.orderType = "attackMove";
            tempTriggerResult17.destination = new Vector3(-200000, 0, 1450000);
            tempTriggerResult17.updateSelectedIDs = true;
            tempTriggerResult17.clearMoveOrders = true;
            tempTriggerResult17.triggerUpdateSelectedIDs.entireMap = false;
            tempTriggerResult17.triggerUpdateSelectedIDs.position = new Vector3(-1000000, 0, 1900000);
            tempTriggerResult17.triggerUpdateSelectedIDs.radius = 500000;
            tempTriggerResult17.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult17.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            tempTriggerResult17.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResult17);


            if (inGame.campaignData.difficulty == "easy")
            {
                tempTriggerResult17 = new TriggerResultOrderUnits();
                tempTriggerResult17.orderType = "attackMove";
                tempTriggerResult17.destination = new Vector3(-1700000, 0, 1450000);
                tempTriggerResult17.updateSelectedIDs = true;
                tempTriggerResult17.clearMoveOrders = true;
                // The cap is 3 on easy, 4 on normal and 5 on hard. bossHealth66 spawns 3, 5 and 5
                // fighter groups, so the capped order can take all of them on easy and hard and 4
                // of 5 on normal.
                tempTriggerResult17.triggerUpdateSelectedIDs.limitedNumber = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.unitCount = 3;
                tempTriggerResult17.triggerUpdateSelectedIDs.entireMap = false;
                tempTriggerResult17.triggerUpdateSelectedIDs.position = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult17.triggerUpdateSelectedIDs.radius = 500000;
                tempTriggerResult17.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
                tempTriggerResult17.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTrigger.results.Add(tempTriggerResult17);
            }
            if (inGame.campaignData.difficulty == "normal")
            {
                tempTriggerResult17 = new TriggerResultOrderUnits();
                tempTriggerResult17.orderType = "attackMove";
                tempTriggerResult17.destination = new Vector3(-1700000, 0, 1450000);
                tempTriggerResult17.updateSelectedIDs = true;
                tempTriggerResult17.clearMoveOrders = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.limitedNumber = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.unitCount = 4;
                tempTriggerResult17.triggerUpdateSelectedIDs.entireMap = false;
                tempTriggerResult17.triggerUpdateSelectedIDs.position = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult17.triggerUpdateSelectedIDs.radius = 500000;
                tempTriggerResult17.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
                tempTriggerResult17.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTrigger.results.Add(tempTriggerResult17);
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                tempTriggerResult17 = new TriggerResultOrderUnits();
                tempTriggerResult17.orderType = "attackMove";
                tempTriggerResult17.destination = new Vector3(-1700000, 0, 1450000);
                tempTriggerResult17.updateSelectedIDs = true;
                tempTriggerResult17.clearMoveOrders = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.limitedNumber = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.unitCount = 5;
                tempTriggerResult17.triggerUpdateSelectedIDs.entireMap = false;
                tempTriggerResult17.triggerUpdateSelectedIDs.position = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult17.triggerUpdateSelectedIDs.radius = 500000;
                tempTriggerResult17.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
                tempTriggerResult17.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTrigger.results.Add(tempTriggerResult17);
            }
            triggers.Add(tempTrigger);

            // Thirty seconds after bossHealth66Move it sets ignoreUnit to false for fighter groups
            // within 500,000 of each of the two attack-move destinations.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth66Move2";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerCondition3 = new TriggerConditionTriggersCompleted();
            tempTriggerCondition3.triggerStrings.Add("bossHealth66Move");
            tempTrigger.conditions.Add(tempTriggerCondition3);

            tempTriggerCondition5 = new TriggerConditionTimer();
            tempTriggerCondition5.timeRemaining = 30.0f;
            tempTriggerCondition5.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerCondition5);


            tempTriggerResult18 = new TriggerResultIgnoreUnitAI();
            tempTriggerResult18.Init(inGame);
            tempTriggerResult18.ignoreUnit = false;
            tempTriggerResult18.updateSelectedIDs = true;
            tempTriggerResult18.triggerUpdateSelectedIDs.entireMap = false;
            tempTriggerResult18.triggerUpdateSelectedIDs.position = new Vector3(-1700000, 0, 1450000);
            tempTriggerResult18.triggerUpdateSelectedIDs.radius = 500000;
            tempTriggerResult18.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult18.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            tempTriggerResult18.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResult18);

            tempTriggerResult18 = new TriggerResultIgnoreUnitAI();
            tempTriggerResult18.Init(inGame);
            tempTriggerResult18.ignoreUnit = false;
            tempTriggerResult18.updateSelectedIDs = true;
            tempTriggerResult18.triggerUpdateSelectedIDs.entireMap = false;
            tempTriggerResult18.triggerUpdateSelectedIDs.position = new Vector3(-200000, 0, 1450000);
            tempTriggerResult18.triggerUpdateSelectedIDs.radius = 500000;
            tempTriggerResult18.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult18.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            tempTriggerResult18.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResult18);

            triggers.Add(tempTrigger);

            // Repeats the 0.75 shredder phase at 0.5 health, with the same panels and the same
            // 15-second armor and slow buffs.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth50";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerCondition = new TriggerConditionUnitHealthCheck();
            tempTriggerCondition.updateSelectedIDs = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerCondition.healthPercent = 0.5f;
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "Flagship Boss";
            tempTriggerResult14.messageString = "";
            tempTriggerResult14.imageString = "[image][18][7.0][Pirate3][n][L][.025]\n ";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 5f;
            tempTriggerResult14.fontSize = 0.9f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.575f;
            tempTriggerResult14.widthScale = 0.5f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.bottomMargin2 = 0.025f;
            tempTriggerResult14.topMargin = 0.085f;
            tempTriggerResult14.topMargin2 = 0;
            tempTriggerResult14.textUsesBorders = false;
            tempTrigger.results.Add(tempTriggerResult14);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "";
            tempTriggerResult14.messageString = "Fire up the Ship Shredders! Turn them into scrap metal!";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 5f;
            tempTriggerResult14.fontSize = 1.0f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.2f;
            tempTriggerResult14.widthScale = 0.75f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.topMargin = 0;
            tempTriggerResult14.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            tempTriggerResult14.textUsesBorders = false;
            tempTriggerResult14.textScrollArrowScale = 0.0f;
            tempTrigger.results.Add(tempTriggerResult14);

            tempTriggerResult = new TriggerResultBuffUnits();
            tempTriggerResult.updateSelectedIDs = true;
            tempTriggerResult.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult.buffType = "armorBuff";
            tempTriggerResult.buffStrength = 0.0f;
            tempTriggerResult.buffInfiniteTime = false;
            tempTriggerResult.buffMaxTime = 15f;
            tempTrigger.results.Add(tempTriggerResult);

            tempTriggerResult = new TriggerResultBuffUnits();
            tempTriggerResult.updateSelectedIDs = true;
            tempTriggerResult.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult.buffType = "slowEffect";
            if (inGame.campaignData.difficulty == "easy")
            {
                tempTriggerResult.buffStrength = 0.5f;
            }
            else if (inGame.campaignData.difficulty == "normal")
            {
                tempTriggerResult.buffStrength = 0.75f;
            }
            else
            {
                tempTriggerResult.buffStrength = 1.0f;
            }
            tempTriggerResult.buffInfiniteTime = false;
            tempTriggerResult.buffMaxTime = 15f;
            tempTrigger.results.Add(tempTriggerResult);

            triggers.Add(tempTrigger);

            // Follow-up 5 seconds after the 0.5 threshold, repeating the shredder ability and
            // highlights.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth50_2";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerCondition = new TriggerConditionUnitHealthCheck();
            tempTriggerCondition.updateSelectedIDs = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerCondition.healthPercent = 0.5f;
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerCondition5 = new TriggerConditionTimer();
            tempTriggerCondition5.timeRemaining = 5.0f;
            tempTriggerCondition5.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerCondition5);

            tempTriggerResult12 = new TriggerResultUseFAbility();
            tempTriggerResult12.updateSelectedIDs = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.unitTypes.Add("FShredder1");
            tempTriggerResult12.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult12.displayAreaCircle = false;
            tempTriggerResult12.areaCircleRadius = 100000;
            tempTriggerResult12.areaCircleTimer = 1.0f;
            tempTrigger.results.Add(tempTriggerResult12);

            tempTriggerResult13 = new TriggerResultHighlightUnits();
            tempTriggerResult13.updateSelectedIDs = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResult13.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult13.maxHighlightAlpha = 0.5f;
            tempTriggerResult13.flashPeriod = 0.75f;
            tempTriggerResult13.flashMin = 1.0f;
            tempTriggerResult13.highlightColor = new Vector3(1.0f, 0, 0);
            tempTriggerResult13.limitedTime = true;
            tempTriggerResult13.timeLimit = 20.0f;
            tempTrigger.results.Add(tempTriggerResult13);

            tempTriggerResult13 = new TriggerResultHighlightUnits();
            tempTriggerResult13.updateSelectedIDs = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.unitTypes.Add("FShredder1");
            tempTriggerResult13.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult13.maxHighlightAlpha = 0.5f;
            tempTriggerResult13.flashPeriod = 0.75f;
            tempTriggerResult13.flashMin = 1.0f;
            tempTriggerResult13.highlightColor = new Vector3(1.0f, 0, 0);
            tempTriggerResult13.limitedTime = true;
            tempTriggerResult13.timeLimit = 20.0f;
            tempTrigger.results.Add(tempTriggerResult13);

            triggers.Add(tempTrigger);

            // Second reinforcement phase at 0.33 health. Base: 3 UFighterGroup, 1 frigate1GroupU
            // and 1 frigate4GroupU. Normal adds 2 frigate1GroupU. Hard adds 1 fighter and 2
            // frigate4GroupU. Totals are 3/1/1 on easy, 3/3/1 on normal and 4/1/3 on hard.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth33";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerCondition = new TriggerConditionUnitHealthCheck();
            tempTriggerCondition.updateSelectedIDs = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerCondition.healthPercent = 0.33f;
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "Flagship Boss";
            tempTriggerResult14.messageString = "";
            tempTriggerResult14.imageString = "[image][18][7.0][Pirate3][n][L][.025]\n ";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 5f;
            tempTriggerResult14.fontSize = 0.9f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.575f;
            tempTriggerResult14.widthScale = 0.5f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.bottomMargin2 = 0.025f;
            tempTriggerResult14.topMargin = 0.085f;
            tempTriggerResult14.topMargin2 = 0;
            tempTriggerResult14.textUsesBorders = false;
            tempTrigger.results.Add(tempTriggerResult14);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "";
            tempTriggerResult14.messageString = "Calling Reinforcements!";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 5f;
            tempTriggerResult14.fontSize = 1.0f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.2f;
            tempTriggerResult14.widthScale = 0.75f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.topMargin = 0;
            tempTriggerResult14.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            tempTriggerResult14.textUsesBorders = false;
            tempTriggerResult14.textScrollArrowScale = 0.0f;
            tempTrigger.results.Add(tempTriggerResult14);

            tempTriggerResult16 = new TriggerResultSpawnUnits();
            tempTriggerResult16.currentSystemID = 0;
            tempTriggerResult16.number = 3;
            tempTriggerResult16.position = new Vector3(-1000000, 0, 1900000);
            tempTriggerResult16.owner = "enemy1";
            tempTriggerResult16.type = "UFighterGroup";
            tempTriggerResult16.spawnInFleetPortal = true;
            tempTriggerResult16.fleetPortalPosition = new Vector3(-1000000, 0, 1900000);
            tempTriggerResult16.timeToExitPortal = 3f;
            tempTrigger.results.Add(tempTriggerResult16);

            tempTriggerResult16 = new TriggerResultSpawnUnits();
            tempTriggerResult16.currentSystemID = 0;
            tempTriggerResult16.number = 1;
            tempTriggerResult16.position = new Vector3(-1000000, 0, 1900000);
            tempTriggerResult16.owner = "enemy1";
            tempTriggerResult16.type = "frigate1GroupU";
            tempTriggerResult16.spawnInFleetPortal = true;
            tempTriggerResult16.fleetPortalPosition = new Vector3(-1000000, 0, 1900000);
            tempTriggerResult16.timeToExitPortal = 3f;
            tempTrigger.results.Add(tempTriggerResult16);

            tempTriggerResult16 = new TriggerResultSpawnUnits();
            tempTriggerResult16.currentSystemID = 0;
            tempTriggerResult16.number = 1;
            tempTriggerResult16.position = new Vector3(-1000000, 0, 1900000);
            tempTriggerResult16.owner = "enemy1";
            tempTriggerResult16.type = "frigate4GroupU";
            tempTriggerResult16.spawnInFleetPortal = true;
            tempTriggerResult16.fleetPortalPosition = new Vector3(-1000000, 0, 1900000);
            tempTriggerResult16.timeToExitPortal = 3f;
            tempTrigger.results.Add(tempTriggerResult16);

            if (inGame.campaignData.difficulty == "normal")
            {
                tempTriggerResult16 = new TriggerResultSpawnUnits();
                tempTriggerResult16.currentSystemID = 0;
                tempTriggerResult16.number = 2;
                tempTriggerResult16.position = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult16.owner = "enemy1";
                tempTriggerResult16.type = "frigate1GroupU";
                tempTriggerResult16.spawnInFleetPortal = true;
                tempTriggerResult16.fleetPortalPosition = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult16.timeToExitPortal = 3f;
                tempTrigger.results.Add(tempTriggerResult16);
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                tempTriggerResult16 = new TriggerResultSpawnUnits();
                tempTriggerResult16.currentSystemID = 0;
                tempTriggerResult16.number = 1;
                tempTriggerResult16.position = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult16.owner = "enemy1";
                tempTriggerResult16.type = "UFighterGroup";
                tempTriggerResult16.spawnInFleetPortal = true;
                tempTriggerResult16.fleetPortalPosition = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult16.timeToExitPortal = 3f;
                tempTrigger.results.Add(tempTriggerResult16);

                tempTriggerResult16 = new TriggerResultSpawnUnits();
                tempTriggerResult16.currentSystemID = 0;
                tempTriggerResult16.number = 2;
                tempTriggerResult16.position = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult16.owner = "enemy1";
                tempTriggerResult16.type = "frigate4GroupU";
                tempTriggerResult16.spawnInFleetPortal = true;
                tempTriggerResult16.fleetPortalPosition = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult16.timeToExitPortal = 3f;
                tempTrigger.results.Add(tempTriggerResult16);
            }
            triggers.Add(tempTrigger);

            // Same takeover as bossHealth66Move, four seconds after bossHealth33. The caps are 3,
            // 5 and 6, which on normal and hard exceed the 3 and 4 fighter groups spawned in this
            // phase.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth33Move";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            
            tempTriggerCondition3 = new TriggerConditionTriggersCompleted();
            tempTriggerCondition3.triggerStrings.Add("bossHealth33");
            tempTrigger.conditions.Add(tempTriggerCondition3);

            tempTriggerCondition5 = new TriggerConditionTimer();
            tempTriggerCondition5.timeRemaining = 4.0f;
            tempTriggerCondition5.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerCondition5);

            tempTriggerResult18 = new TriggerResultIgnoreUnitAI();
            tempTriggerResult18.Init(inGame);
            tempTriggerResult18.updateSelectedIDs = true;
            tempTriggerResult18.triggerUpdateSelectedIDs.entireMap = false;
            tempTriggerResult18.triggerUpdateSelectedIDs.position = new Vector3(-1000000, 0, 1900000);
            tempTriggerResult18.triggerUpdateSelectedIDs.radius = 500000;
            tempTriggerResult18.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult18.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            tempTriggerResult18.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResult18);

            tempTriggerResult17 = new TriggerResultOrderUnits();
            tempTriggerResult17.orderType = "attackMove";
            tempTriggerResult17.destination = new Vector3(-200000, 0, 1450000);
            tempTriggerResult17.updateSelectedIDs = true;
            tempTriggerResult17.clearMoveOrders = true;
            tempTriggerResult17.triggerUpdateSelectedIDs.entireMap = false;
            tempTriggerResult17.triggerUpdateSelectedIDs.position = new Vector3(-1000000, 0, 1900000);
            tempTriggerResult17.triggerUpdateSelectedIDs.radius = 500000;
            tempTriggerResult17.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult17.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            tempTriggerResult17.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResult17);

            if (inGame.campaignData.difficulty == "easy")
            {
                tempTriggerResult17 = new TriggerResultOrderUnits();
                tempTriggerResult17.orderType = "attackMove";
                tempTriggerResult17.destination = new Vector3(-1700000, 0, 1450000);
                tempTriggerResult17.updateSelectedIDs = true;
                tempTriggerResult17.clearMoveOrders = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.limitedNumber = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.unitCount = 3;
                tempTriggerResult17.triggerUpdateSelectedIDs.entireMap = false;
                tempTriggerResult17.triggerUpdateSelectedIDs.position = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult17.triggerUpdateSelectedIDs.radius = 500000;
                tempTriggerResult17.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
                tempTriggerResult17.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTrigger.results.Add(tempTriggerResult17);
            }
            if (inGame.campaignData.difficulty == "normal")
            {
                tempTriggerResult17 = new TriggerResultOrderUnits();
                tempTriggerResult17.orderType = "attackMove";
                tempTriggerResult17.destination = new Vector3(-1700000, 0, 1450000);
                tempTriggerResult17.updateSelectedIDs = true;
                tempTriggerResult17.clearMoveOrders = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.limitedNumber = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.unitCount = 5;
                tempTriggerResult17.triggerUpdateSelectedIDs.entireMap = false;
                tempTriggerResult17.triggerUpdateSelectedIDs.position = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult17.triggerUpdateSelectedIDs.radius = 500000;
                tempTriggerResult17.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
                tempTriggerResult17.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTrigger.results.Add(tempTriggerResult17);
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                tempTriggerResult17 = new TriggerResultOrderUnits();
                tempTriggerResult17.orderType = "attackMove";
                tempTriggerResult17.destination = new Vector3(-1700000, 0, 1450000);
                tempTriggerResult17.updateSelectedIDs = true;
                tempTriggerResult17.clearMoveOrders = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.limitedNumber = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.unitCount = 6;
                tempTriggerResult17.triggerUpdateSelectedIDs.entireMap = false;
                tempTriggerResult17.triggerUpdateSelectedIDs.position = new Vector3(-1000000, 0, 1900000);
                tempTriggerResult17.triggerUpdateSelectedIDs.radius = 500000;
                tempTriggerResult17.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResult17.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
                tempTriggerResult17.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTrigger.results.Add(tempTriggerResult17);
            }
            triggers.Add(tempTrigger);

            // Thirty seconds after bossHealth33Move it sets ignoreUnit to false for fighter groups
            // around both destinations, as bossHealth66Move2 does.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth33Move2";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            
            tempTriggerCondition3 = new TriggerConditionTriggersCompleted();
            tempTriggerCondition3.triggerStrings.Add("bossHealth33Move");
            tempTrigger.conditions.Add(tempTriggerCondition3);

            tempTriggerCondition5 = new TriggerConditionTimer();
            tempTriggerCondition5.timeRemaining = 30.0f;
            tempTriggerCondition5.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerCondition5);


            tempTriggerResult18 = new TriggerResultIgnoreUnitAI();
            tempTriggerResult18.Init(inGame);
            tempTriggerResult18.ignoreUnit = false;
            tempTriggerResult18.updateSelectedIDs = true;
            tempTriggerResult18.triggerUpdateSelectedIDs.entireMap = false;
            tempTriggerResult18.triggerUpdateSelectedIDs.position = new Vector3(-1700000, 0, 1450000);
            tempTriggerResult18.triggerUpdateSelectedIDs.radius = 500000;
            tempTriggerResult18.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult18.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            tempTriggerResult18.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResult18);

            tempTriggerResult18 = new TriggerResultIgnoreUnitAI();
            tempTriggerResult18.Init(inGame);
            tempTriggerResult18.ignoreUnit = false;
            tempTriggerResult18.updateSelectedIDs = true;
            tempTriggerResult18.triggerUpdateSelectedIDs.entireMap = false;
            tempTriggerResult18.triggerUpdateSelectedIDs.position = new Vector3(-200000, 0, 1450000);
            tempTriggerResult18.triggerUpdateSelectedIDs.radius = 500000;
            tempTriggerResult18.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult18.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            tempTriggerResult18.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResult18);

            triggers.Add(tempTrigger);

            // Second cluster missile phase at 0.3 health, with the same targeting and area circle
            // as bossHealth85.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth30";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerCondition = new TriggerConditionUnitHealthCheck();
            tempTriggerCondition.updateSelectedIDs = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerCondition.healthPercent = 0.3f;
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerResult12 = new TriggerResultUseFAbility();
            tempTriggerResult12.updateSelectedIDs = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.unitTypes.Add("FClusterMissile1");
            tempTriggerResult12.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult12.triggerUpdateSelectedIDs.limitedNumber = false;
            tempTriggerResult12.displayAreaCircle = true;
            tempTriggerResult12.areaCircleRadius = 100000;
            tempTriggerResult12.areaCircleTimer = 15.0f;
            tempTriggerResult12.growthTime = 2.0f;
            tempTriggerResult12.fadeOutTime = 3.0f;
            tempTriggerResult12.markerColor = new Vector3(1.0f, 0, 0);
            tempTriggerResult12.targetNearestSignificantGroup = true;
            tempTriggerResult12.targetGroupThreshold = 1000.0f;
            tempTriggerResult12.randomPositionRange = 200000;
            tempTriggerResult12.targetPlayers.Add("player");
            tempTrigger.results.Add(tempTriggerResult12);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "Flagship Boss";
            tempTriggerResult14.messageString = "";
            tempTriggerResult14.imageString = "[image][18][7.0][Pirate3][n][L][.025]\n ";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 5f;
            tempTriggerResult14.fontSize = 0.9f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.575f;
            tempTriggerResult14.widthScale = 0.5f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.bottomMargin2 = 0.025f;
            tempTriggerResult14.topMargin = 0.085f;
            tempTriggerResult14.topMargin2 = 0;
            tempTriggerResult14.textUsesBorders = false;
            tempTrigger.results.Add(tempTriggerResult14);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "";
            tempTriggerResult14.messageString = "Fire Cluster Missiles!";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 5f;
            tempTriggerResult14.fontSize = 1.0f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.2f;
            tempTriggerResult14.widthScale = 0.75f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.topMargin = 0;
            tempTriggerResult14.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            tempTriggerResult14.textUsesBorders = false;
            tempTriggerResult14.textScrollArrowScale = 0.0f;
            tempTrigger.results.Add(tempTriggerResult14);

            triggers.Add(tempTrigger);

            // Third shredder phase at 0.25 health, with the same panels and buffs as at 0.75 and
            // 0.5.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth25";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerCondition = new TriggerConditionUnitHealthCheck();
            tempTriggerCondition.updateSelectedIDs = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerCondition.healthPercent = 0.25f;
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "Flagship Boss";
            tempTriggerResult14.messageString = "";
            tempTriggerResult14.imageString = "[image][18][7.0][Pirate3][n][L][.025]\n ";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 5f;
            tempTriggerResult14.fontSize = 0.9f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.575f;
            tempTriggerResult14.widthScale = 0.5f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.bottomMargin2 = 0.025f;
            tempTriggerResult14.topMargin = 0.085f;
            tempTriggerResult14.topMargin2 = 0;
            tempTriggerResult14.textUsesBorders = false;
            tempTrigger.results.Add(tempTriggerResult14);

            tempTriggerResult14 = new TriggerResultDisplayMessagePanel();
            tempTriggerResult14.Init(inGame);
            tempTriggerResult14.titleString = "";
            tempTriggerResult14.messageString = "Fire up the Ship Shredders! Turn them into scrap metal!";
            tempTriggerResult14.buttonString = "Close";
            tempTriggerResult14.scale = 1f;
            tempTriggerResult14.typeText = false;
            tempTriggerResult14.typingSpeed = 90.0f;
            tempTriggerResult14.timeRemaining = 5f;
            tempTriggerResult14.fontSize = 1.0f;
            tempTriggerResult14.fontType = 2;
            tempTriggerResult14.infiniteTime = false;
            tempTriggerResult14.heightScale = 0.2f;
            tempTriggerResult14.widthScale = 0.75f;
            tempTriggerResult14.textColor = new Color(241, 227, 159, 255);
            tempTriggerResult14.bottomMargin = 0f;
            tempTriggerResult14.topMargin = 0;
            tempTriggerResult14.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            tempTriggerResult14.textUsesBorders = false;
            tempTriggerResult14.textScrollArrowScale = 0.0f;
            tempTrigger.results.Add(tempTriggerResult14);

            tempTriggerResult = new TriggerResultBuffUnits();
            tempTriggerResult.updateSelectedIDs = true;
            tempTriggerResult.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult.buffType = "armorBuff";
            tempTriggerResult.buffStrength = 0.0f;
            tempTriggerResult.buffInfiniteTime = false;
            tempTriggerResult.buffMaxTime = 15f;
            tempTrigger.results.Add(tempTriggerResult);

            tempTriggerResult = new TriggerResultBuffUnits();
            tempTriggerResult.updateSelectedIDs = true;
            tempTriggerResult.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult.buffType = "slowEffect";
            if (inGame.campaignData.difficulty == "easy")
            {
                tempTriggerResult.buffStrength = 0.5f;
            }
            else if (inGame.campaignData.difficulty == "normal")
            {
                tempTriggerResult.buffStrength = 0.75f;
            }
            else
            {
                tempTriggerResult.buffStrength = 1.0f;
            }
            tempTriggerResult.buffInfiniteTime = false;
            tempTriggerResult.buffMaxTime = 15f;
            tempTrigger.results.Add(tempTriggerResult);

            triggers.Add(tempTrigger);

            // Follow-up 5 seconds after the 0.25 threshold. It is the last boss phase.
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth25_2";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerCondition = new TriggerConditionUnitHealthCheck();
            tempTriggerCondition.updateSelectedIDs = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerCondition.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerCondition.healthPercent = 0.25f;
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerCondition5 = new TriggerConditionTimer();
            tempTriggerCondition5.timeRemaining = 5.0f;
            tempTriggerCondition5.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerCondition5);

            tempTriggerResult12 = new TriggerResultUseFAbility();
            tempTriggerResult12.updateSelectedIDs = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult12.triggerUpdateSelectedIDs.unitTypes.Add("FShredder1");
            tempTriggerResult12.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult12.displayAreaCircle = false;
            tempTriggerResult12.areaCircleRadius = 100000;
            tempTriggerResult12.areaCircleTimer = 1.0f;
            tempTrigger.results.Add(tempTriggerResult12);

            tempTriggerResult13 = new TriggerResultHighlightUnits();
            tempTriggerResult13.updateSelectedIDs = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResult13.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult13.maxHighlightAlpha = 0.5f;
            tempTriggerResult13.flashPeriod = 0.75f;
            tempTriggerResult13.flashMin = 1.0f;
            tempTriggerResult13.highlightColor = new Vector3(1.0f, 0, 0);
            tempTriggerResult13.limitedTime = true;
            tempTriggerResult13.timeLimit = 20.0f;
            tempTrigger.results.Add(tempTriggerResult13);

            tempTriggerResult13 = new TriggerResultHighlightUnits();
            tempTriggerResult13.updateSelectedIDs = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResult13.triggerUpdateSelectedIDs.unitTypes.Add("FShredder1");
            tempTriggerResult13.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResult13.maxHighlightAlpha = 0.5f;
            tempTriggerResult13.flashPeriod = 0.75f;
            tempTriggerResult13.flashMin = 1.0f;
            tempTriggerResult13.highlightColor = new Vector3(1.0f, 0, 0);
            tempTriggerResult13.limitedTime = true;
            tempTriggerResult13.timeLimit = 20.0f;
            tempTrigger.results.Add(tempTriggerResult13);

            triggers.Add(tempTrigger);

            // Only in set 1. Its condition is that the enemy1 flagship is destroyed.
            Trigger tempTrigger2;
            tempTrigger2 = new Trigger();
            tempTrigger2.idString = "victoryPreConditions";
            tempTrigger2.triggerSets.Add(1);

            TriggerConditionUnitsDestroyed tempTriggerCondition8;
            tempTriggerCondition8 = new TriggerConditionUnitsDestroyed();
            tempTriggerCondition8.updateSelectedIDs = true;
            tempTriggerCondition8.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerCondition8.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerCondition8.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerCondition8.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerCondition8.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger2.conditions.Add(tempTriggerCondition8);

            triggers.Add(tempTrigger2);

            // Needs victoryPreConditions complete and a 1-second timer. The timer is not tied to
            // the system and has waitForOtherConditions set, unlike the other timers in this
            // method.
            tempTrigger2 = new Trigger();
            tempTrigger2.idString = "victoryConditions";
            tempTrigger2.triggerSets.Add(1);

            tempTriggerCondition3 = new TriggerConditionTriggersCompleted();
            tempTriggerCondition3.triggerStrings.Add("victoryPreConditions");
            tempTrigger2.conditions.Add(tempTriggerCondition3);

            tempTriggerCondition5 = new TriggerConditionTimer();
            tempTriggerCondition5.timeRemaining = 1.0f;
            tempTriggerCondition5.tiedToSystem = false;
            tempTriggerCondition5.waitForOtherConditions = true;
            tempTrigger2.conditions.Add(tempTriggerCondition5);
            // AddVictoryTriggerResults gets inGame and this trigger, and its results are added to
            // the trigger before it is appended. The trigger's id is the one named in the victory
            // outcome's outcomeConditionTriggers.
            AddVictoryTriggerResults(inGame, tempTrigger2);

            triggers.Add(tempTrigger2);
        }
    }
}
