/*
 * Sets up this CampaignNodeData for two gladiator-style skirmish nodes. Each method fills the
 * level fields, then appends an AI enemy fleet and a passive second fleet to enemyPlayers, one
 * dialogue screen to dialogueScreens, and timed behaviour to triggers. The enemy loadouts and the
 * flagship reward buff are drawn from Random objects seeded by inGame.RandomSeed(); inSeed is only
 * passed on to InitDialogue. Battle outcomes and triggers are tied to the battle option through
 * trigger set 1. Because every collection is appended to rather than replaced, calling a method
 * twice on one instance adds a second copy of everything. NodeGladiator3Flagship also rewrites
 * inGame.campaignData.chosenUnits as a side effect.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;

using EmpyreanFrontier;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Builds a limited-unit skirmish with no fleet portal, flagship or escort fleets. enemy1
        /// receives one of five random compositions, and the passive enemy2 fleet is turned to face
        /// the map centre once the battle starts.
        /// </summary>
        public void NodeGladiator2(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "gladiator2";
            levelSystemWidth = 1400000;
            levelSystemLength = 1400000;
            levelType = 1;
            // With the limit switched on, the player may field at most 5 units in this battle.
            hasLimitedUnitCount = true;
            limitedUnitCount = 5;
            hasFleetPortal = false;
            allowFlagship = false;
            allowEscortFleets = false;

            //fleets
            CampaignFleetData tempFleet = new CampaignFleetData();
            tempFleet.owner = "enemy1";
            tempFleet.faction = "union";
            tempFleet.team = 2;
            tempFleet.color = Color.Red;
            tempFleet.hasFleetPortal = false;
            tempFleet.minimumConfrontation = 20;

            CampaignFleetMakeup tempMakeup = new CampaignFleetMakeup();

            UnitTypeInfo tempInfo;

            // The composition depends on inGame.RandomSeed() rather than inSeed. NextDouble
            // returns a value in [0, 1), and the chain below cuts that range into five equal bands
            // of 0.2. For example, 0.45 fails the < 0.2 and < 0.4 tests and passes < 0.6, so it
            // gives three heavy fighter groups plus two frigate4 groups.
            Random rand1 = new Random(inGame.RandomSeed());
            float random1 = (float)rand1.NextDouble();

            // Band [0, 0.2): two separate entries of 4 UFighterGroup each, one starting at full
            // maxExp and the other at 0 experience.
            if (random1 < 0.2f)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UFighterGroup";
                tempMakeup.number = 4;
                tempInfo = inGame.LookupUnitTypeInfo(tempMakeup.type);
                tempMakeup.startingExp = tempInfo.maxExp;
                tempFleet.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UFighterGroup";
                tempMakeup.number = 4;
                tempInfo = inGame.LookupUnitTypeInfo(tempMakeup.type);
                tempMakeup.startingExp = 0;
                tempFleet.fleetMakeup.Add(tempMakeup);
            }
            else if (random1 < 0.4f)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UFighterGroup";
                tempMakeup.number = 5;
                tempInfo = inGame.LookupUnitTypeInfo(tempMakeup.type);
                tempMakeup.startingExp = tempInfo.maxExp * 0.75f;
                tempFleet.fleetMakeup.Add(tempMakeup);
            }
            else if (random1 < 0.6f)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UHeavyFighterGroup";
                tempMakeup.number = 3;
                tempInfo = inGame.LookupUnitTypeInfo(tempMakeup.type);
                tempMakeup.startingExp = tempInfo.maxExp;
                tempFleet.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate4GroupU";
                tempMakeup.number = 2;
                tempInfo = inGame.LookupUnitTypeInfo(tempMakeup.type);
                tempMakeup.startingExp = tempInfo.maxExp * 0.75f;
                tempFleet.fleetMakeup.Add(tempMakeup);
            }
            else if (random1 < 0.8f)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate1GroupU";
                tempMakeup.number = 2;
                tempInfo = inGame.LookupUnitTypeInfo(tempMakeup.type);
                tempMakeup.startingExp = tempInfo.maxExp * 0.75f;
                tempFleet.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate4GroupU";
                tempMakeup.number = 2;
                tempInfo = inGame.LookupUnitTypeInfo(tempMakeup.type);
                tempMakeup.startingExp = tempInfo.maxExp * 0.75f;
                tempFleet.fleetMakeup.Add(tempMakeup);
            }
            else
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "uArtilleryCruiser";
                tempMakeup.number = 2;
                tempInfo = inGame.LookupUnitTypeInfo(tempMakeup.type);
                tempMakeup.startingExp = tempInfo.maxExp * 0.75f;
                tempFleet.fleetMakeup.Add(tempMakeup);
            }

            enemyPlayers.Add(tempFleet);

            // enemy2 shares team 2 with enemy1 but has its AI disabled, and no makeup is added to
            // it here. It is not listed in the battle option's enemiesList; the only place it is
            // referred to is by owner in faceCenterTrigger below.
            tempFleet = new CampaignFleetData();
            tempFleet.owner = "enemy2";
            tempFleet.faction = "union";
            tempFleet.team = 2;
            tempFleet.color = Color.LightYellow;
            tempFleet.hasFleetPortal = false;
            tempFleet.enableAI = false;

            enemyPlayers.Add(tempFleet);

            //dialogue nodes
            CampaignDialogueData tempScreen = new CampaignDialogueData();
            tempScreen.eventDescription = "In this lawless region of space, pirates have set up a series of " + 
                "gladiatorial matches between teams of spaceships. The organizers offer you a chance to " +
                "participate, promising a substantial reward if your ships are victorious.";

            // The battle option carries trigger set 1. Both the victory and defeat outcomes and
            // the faceCenterTrigger copy or list that same set, so the number must stay in step
            // across all three.
            CampaignDialogueOption tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Battle";
            tempOption.resultType = "battle";
            tempOption.triggerSet = 1;
            tempOption.enemiesList.Add("enemy1");

            // The victory outcome's resultDialogueData holds three screens in order: the generic
            // result message from InitDialogue, the reward screen, and a closing "Empty sector"
            // screen.
            CampaignBattleOutcome tempOutcome = new CampaignBattleOutcome();
            tempOutcome.triggerSet = tempOption.triggerSet;
            tempOutcome.reconDescription = "Empty sector"; //made for victory condition
            tempOutcome.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData tempScreen2 = new CampaignDialogueData();
            // The result message is built from the "battleResultsMessage1" key with inSeed and the
            // argument 2; the defeat outcome below uses the same call.
            tempScreen2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            tempOutcome.resultDialogueData.Add(tempScreen2);

            tempScreen2 = new CampaignDialogueData();
            tempScreen2.eventDescription = "Your ships were victorious.";

            CampaignDialogueOption tempOption2 = new CampaignDialogueOption();
            // The option text promises what the option actually carries: creditsToGive of 500 and
            // the two frigate1GroupU units built in the loop below.
            tempOption2.optionText = "1. Continue (500 credits and 2 vulture frigate groups)";
            tempOption2.resultType = "continue";
            tempOption2.creditsToGive = 500;

            // Each reward unit starts at the type's maxHealth and takes its id from
            // inGame.NextNewCampaignUnitID(). Its health is split evenly over numSelectionObjects
            // sub-units, which are given no id. For example, a maxHealth of 1000 over 4 selection
            // objects gives each sub-unit 250. When numSelectionObjects is 0 the inner loop never
            // runs, so the division is never reached.
            UnitTypeInfo tempInfo2 = inGame.LookupUnitTypeInfo("frigate1GroupU");
            int count = 0;
            CampaignFleetUnit tempUnit;
            int count2 = 0;
            CampaignFleetUnit tempSubUnit;
            while (count < 2)
            {
                tempUnit = new CampaignFleetUnit();
                tempUnit.type = "frigate1GroupU";
                tempUnit.currentHealth = tempInfo2.maxHealth;
                tempUnit.selectionObjects = new List<CampaignFleetUnit>();
                tempUnit.id = inGame.NextNewCampaignUnitID();
                // count2 must be reset for each outer unit; otherwise the second frigate group
                // would get no sub-units.
                count2 = 0;
                while (count2 < tempInfo2.numSelectionObjects)
                {
                    tempSubUnit = new CampaignFleetUnit();
                    tempSubUnit.type = tempInfo2.selectionObjectType;
                    tempSubUnit.currentHealth = tempUnit.currentHealth / tempInfo2.numSelectionObjects;
                    tempUnit.selectionObjects.Add(tempSubUnit);
                    count2++;
                }
                tempOption2.unitsToGive.Add(tempUnit);
                count++;
            }
            tempScreen2.dialogueOptions.Add(tempOption2);

            tempOutcome.resultDialogueData.Add(tempScreen2);

            tempScreen2 = new CampaignDialogueData();
            tempScreen2.eventDescription = "Empty sector";

            tempOption2 = new CampaignDialogueOption();
            tempOption2.optionText = "1. Continue";
            tempOption2.resultType = "continue";
            tempScreen2.dialogueOptions.Add(tempOption2);

            tempOutcome.resultDialogueData.Add(tempScreen2);

            tempScreen.battleOutcomes.Add(tempOutcome);

            // The defeat outcome matches on "defeatConditions" under the same trigger set. It has
            // the same three-screen shape as the victory outcome but gives no reward.
            CampaignBattleOutcome tempOutcome2 = new CampaignBattleOutcome();
            tempOutcome2.triggerSet = tempOption.triggerSet;
            tempOutcome2.reconDescription = "Empty sector";
            tempOutcome2.outcomeConditionTriggers.Add("defeatConditions");

            CampaignDialogueData tempScreen3 = new CampaignDialogueData();
            tempScreen3.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            tempOutcome2.resultDialogueData.Add(tempScreen3);

            tempScreen3 = new CampaignDialogueData();
            tempScreen3.eventDescription = "Your ship was defeated.";

            CampaignDialogueOption tempOption3 = new CampaignDialogueOption();
            tempOption3.optionText = "1. Continue";
            tempOption3.resultType = "continue";
            tempScreen3.dialogueOptions.Add(tempOption3);

            tempOutcome2.resultDialogueData.Add(tempScreen3);

            tempScreen3 = new CampaignDialogueData();
            tempScreen3.eventDescription = "Empty sector";

            tempOption3 = new CampaignDialogueOption();
            tempOption3.optionText = "1. Continue";
            tempOption3.resultType = "continue";
            tempScreen3.dialogueOptions.Add(tempOption3);

            tempOutcome2.resultDialogueData.Add(tempScreen3);

            tempScreen.battleOutcomes.Add(tempOutcome2);
            // The battle option is added to the screen only after both of its outcomes have been
            // attached to the screen. Its options then read in the order Battle, Decline.
            tempScreen.dialogueOptions.Add(tempOption);
            tempOption = new CampaignDialogueOption();
            // Declining simply continues. It has no triggerSet or outcome of its own.
            tempOption.optionText = "2. Decline their offer";
            tempOption.resultType = "continue";
            tempScreen.dialogueOptions.Add(tempOption);
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "3. Continue";
            tempOption.resultType = "continue";

            // No triggerSet is assigned to this option, so the outcome copies whatever a new
            // CampaignDialogueOption holds by default.
            CampaignBattleOutcome tempOutcome3 = new CampaignBattleOutcome();
            tempOutcome3.triggerSet = tempOption.triggerSet;
            tempOutcome3.reconDescription = "Empty sector"; //default recon, because we aren't doing battle

            CampaignDialogueData tempScreen4 = new CampaignDialogueData();
            tempScreen4.eventDescription = "Empty sector";

            CampaignDialogueOption tempOption4 = new CampaignDialogueOption();
            tempOption4.optionText = "1. Continue";
            tempOption4.resultType = "continue";
            tempScreen4.dialogueOptions.Add(tempOption4);

            tempOutcome3.resultDialogueData.Add(tempScreen4);

            tempScreen.battleOutcomes.Add(tempOutcome3);

            // The whole node uses this one dialogue screen.
            dialogueScreens.Add(tempScreen);

            //triggers

            //turn the enemy2 units toward the center
            Trigger tempTrigger = new Trigger();
            // Runs in trigger set 1. After a one-unit timer tied to the system, it selects every
            // enemy2 unit on the whole map by owner alone (matchType is false), clears their move
            // orders and rotates them towards the origin.
            tempTrigger.idString = "faceCenterTrigger";
            tempTrigger.triggerSets.Add(1);

            TriggerConditionTimer tempCond = new TriggerConditionTimer();
            tempCond.timeRemaining = 1;
            tempCond.tiedToSystem = true;
            tempTrigger.conditions.Add(tempCond);

            TriggerResultOrderUnits tempResultB = new TriggerResultOrderUnits();
            tempResultB.orderType = "rotate";
            tempResultB.destination = new Vector3(0, 0, 0);
            tempResultB.updateSelectedIDs = true;
            tempResultB.rotationTarget = new Vector3(0, 0, 0);
            tempResultB.clearMoveOrders = true;
            tempResultB.triggerUpdateSelectedIDs.entireMap = true;
            tempResultB.triggerUpdateSelectedIDs.matchType = false;
            tempResultB.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultB.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tempTrigger.results.Add(tempResultB);

            triggers.Add(tempTrigger);
        }

        /// <summary>
        /// Builds a flagship duel on a map twice as wide as it is long. Salvage multipliers are
        /// zeroed and the player's force is limited to the flagship and its attached modules.
        /// enemy1 gets a flagship in one of three random loadouts, with starting resources set by
        /// difficulty. Its triggers make enemy1 aggressive, fire cluster missiles and build
        /// fighters while the player is near its flagship.
        /// </summary>
        public void NodeGladiator3Flagship(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "gladiator3Flagship";
            levelSystemWidth = 1600000;
            levelSystemLength = 800000;
            levelType = 1;
            // Both salvage multipliers are set to zero for this node.
            salvagesOreMultiplier = 0;
            salvagesCreditsMultiplier = 0;
            hasForcedUnitSet = true;
            usesForcedUnitCount = true;
            allowFlagship = true;
            allowCommandShip = false;
            allowEscortFleets = false;

            // This changes the shared campaign selection at node setup time, so any earlier choice
            // of units is lost. A unit is kept when it is a flagship module that is also attached
            // to the flagship, or when its type is "flagship". For example, a detached module and
            // an ordinary frigate are both left out. Each fleet unit is checked once, so no id is
            // added twice in one call.
            inGame.campaignData.chosenUnits.Clear();

            int count = 0;
            while (count < inGame.campaignData.campaignFleetData.fleetUnits.Count)
            {
                if ((inGame.campaignData.campaignFleetData.fleetUnits[count].isFlagshipModule && inGame.campaignData.campaignFleetData.fleetUnits[count].isAttachedToFlagship) ||
                    inGame.campaignData.campaignFleetData.fleetUnits[count].type == "flagship")
                {
                    inGame.campaignData.chosenUnits.Add(inGame.campaignData.campaignFleetData.fleetUnits[count].id);
                }
                count++;
            }

            //fleets
            CampaignFleetData tempFleet = new CampaignFleetData();
            tempFleet.owner = "enemy1";
            tempFleet.faction = "union";
            tempFleet.team = 2;
            tempFleet.color = Color.Red;
            tempFleet.hasFleetPortal = false;
            tempFleet.minimumConfrontation = 20;
            // Default resources are switched off, so the three difficulty checks below supply both
            // amounts: 25000, 35000 or 50000 of each. A difficulty string that matches none of
            // them exactly leaves startingOre and startingCredits at whatever CampaignFleetData
            // starts with.
            tempFleet.usesDefaultStartingResources = false;
            if (inGame.campaignData.difficulty == "easy")
            {
                tempFleet.startingOre = 25000;
                tempFleet.startingCredits = 25000;
            }
            if (inGame.campaignData.difficulty == "normal")
            {
                tempFleet.startingOre = 35000;
                tempFleet.startingCredits = 35000;
            }
            if (inGame.campaignData.difficulty == "hard")
            {
                tempFleet.startingOre = 50000;
                tempFleet.startingCredits = 50000;
            }

            CampaignFleetMakeup tempMakeup = new CampaignFleetMakeup();

            // random1 is compared with the doubles 0.33 and 0.66, which gives three bands. For
            // example, 0.5 picks the fighter-factory loadout, and 0.9 picks "Flagship 2".
            Random rand1 = new Random(inGame.RandomSeed());
            float random1 = (float)rand1.NextDouble();

            // Band [0, 0.33) gives "Flagship 1" with one FClusterMissile1, seven FArmor1, two
            // FWShotgun1 and two FWPlasma1. Armour and missile modules have isUnit false, while
            // both weapon kinds have it true.
            if (random1 < 0.33)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "flagship";
                tempMakeup.celestialBodyName = "Flagship 1";
                tempMakeup.number = 1;

                //fleet missile assault
                int count0 = 0;
                while (count0 < 1)
                {
                    SubSystemBuilding tempFBuilding0 = new SubSystemBuilding();
                    tempFBuilding0.type = "FClusterMissile1";
                    tempFBuilding0.isUnit = false;
                    // Only this loadout includes FClusterMissile1, which is the module type the
                    // continuingMissileAttacks trigger selects. With the other loadouts, that
                    // trigger's result finds no module of this type from the makeup.
                    tempFBuilding0.fModuleOffsets.Add(new Vector3(0, 0, 1000000));
                    tempMakeup.subSystemBuildings.Add(tempFBuilding0);
                    count0++;
                }

                //armor
                int count1 = 0;
                while (count1 < 7)
                {
                    SubSystemBuilding tempFBuilding0 = new SubSystemBuilding();
                    tempFBuilding0.type = "FArmor1";
                    tempFBuilding0.isUnit = false;
                    tempFBuilding0.fModuleOffsets.Add(new Vector3(-1000000, 0, -1000000));
                    tempMakeup.subSystemBuildings.Add(tempFBuilding0);
                    count1++;
                }

                //weapons
                int count2 = 0;
                while (count2 < 2)
                {
                    SubSystemBuilding tempFBuilding0 = new SubSystemBuilding();
                    tempFBuilding0.type = "FWShotgun1";
                    tempFBuilding0.isUnit = true;
                    tempFBuilding0.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                    tempMakeup.subSystemBuildings.Add(tempFBuilding0);
                    count2++;
                }

                //turrets
                int count3 = 0;
                while (count3 < 2)
                {
                    SubSystemBuilding tempFBuilding1 = new SubSystemBuilding();
                    tempFBuilding1.type = "FWPlasma1";
                    tempFBuilding1.isUnit = true;
                    tempFBuilding1.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                    tempMakeup.subSystemBuildings.Add(tempFBuilding1);
                    count3++;
                }

                tempFleet.fleetMakeup.Add(tempMakeup);
            }
            else if (random1 < 0.66)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "flagship";
                tempMakeup.celestialBodyName = "Flagship 1";
                tempMakeup.number = 1;

                //fighter factory
                int count0 = 0;
                while (count0 < 1)
                {
                    SubSystemBuilding tempFBuilding0 = new SubSystemBuilding();
                    tempFBuilding0.type = "FFighterShipyard1";
                    tempFBuilding0.isUnit = false;
                    // This building is the only one given two offset entries. It is also the type
                    // the buildUnits trigger selects.
                    tempFBuilding0.fModuleOffsets.Add(new Vector3(9000, 0, 32900));
                    tempFBuilding0.fModuleOffsets.Add(new Vector3(18000, 0, 32900));
                    tempMakeup.subSystemBuildings.Add(tempFBuilding0);
                    count0++;
                }

                //armor
                int count1 = 0;
                while (count1 < 6)
                {
                    SubSystemBuilding tempFBuilding0 = new SubSystemBuilding();
                    tempFBuilding0.type = "FArmor1";
                    tempFBuilding0.isUnit = false;
                    tempFBuilding0.fModuleOffsets.Add(new Vector3(-1000000, 0, -1000000));
                    tempMakeup.subSystemBuildings.Add(tempFBuilding0);
                    count1++;
                }

                //weapons
                int count2 = 0;
                while (count2 < 1)
                {
                    SubSystemBuilding tempFBuilding0 = new SubSystemBuilding();
                    tempFBuilding0.type = "FWShotgun1";
                    tempFBuilding0.isUnit = true;
                    tempFBuilding0.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                    tempMakeup.subSystemBuildings.Add(tempFBuilding0);
                    count2++;
                }

                //turrets
                int count3 = 0;
                while (count3 < 1)
                {
                    SubSystemBuilding tempFBuilding1 = new SubSystemBuilding();
                    tempFBuilding1.type = "FWPlasma1";
                    tempFBuilding1.isUnit = true;
                    tempFBuilding1.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                    tempMakeup.subSystemBuildings.Add(tempFBuilding1);
                    count3++;
                }

                tempFleet.fleetMakeup.Add(tempMakeup);
            }
            else
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "flagship";
                tempMakeup.celestialBodyName = "Flagship 2";
                tempMakeup.number = 1;

                //armor
                int count1 = 0;
                while (count1 < 12)
                {
                    SubSystemBuilding tempFBuilding0 = new SubSystemBuilding();
                    tempFBuilding0.type = "FArmor1";
                    tempFBuilding0.isUnit = false;
                    tempFBuilding0.fModuleOffsets.Add(new Vector3(-1000000, 0, -1000000));
                    tempMakeup.subSystemBuildings.Add(tempFBuilding0);
                    count1++;
                }

                //weapons
                int count2 = 0;
                while (count2 < 3)
                {
                    SubSystemBuilding tempFBuilding0 = new SubSystemBuilding();
                    tempFBuilding0.type = "FWShotgun1";
                    tempFBuilding0.isUnit = true;
                    tempFBuilding0.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                    tempMakeup.subSystemBuildings.Add(tempFBuilding0);
                    count2++;
                }

                //turrets
                int count3 = 0;
                while (count3 < 3)
                {
                    SubSystemBuilding tempFBuilding1 = new SubSystemBuilding();
                    tempFBuilding1.type = "FWPlasma1";
                    tempFBuilding1.isUnit = true;
                    tempFBuilding1.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                    tempMakeup.subSystemBuildings.Add(tempFBuilding1);
                    count3++;
                }

                tempFleet.fleetMakeup.Add(tempMakeup);
            }

            enemyPlayers.Add(tempFleet);

            // The same passive enemy2 fleet as in NodeGladiator2, except that no trigger in this
            // node refers to enemy2.
            tempFleet = new CampaignFleetData();
            tempFleet.owner = "enemy2";
            tempFleet.faction = "union";
            tempFleet.team = 2;
            tempFleet.color = Color.LightYellow;
            tempFleet.hasFleetPortal = false;
            tempFleet.enableAI = false;

            enemyPlayers.Add(tempFleet);

            //dialogue nodes
            CampaignDialogueData tempScreen = new CampaignDialogueData();
            tempScreen.eventDescription = "A local faction has set up a special gladiatorial match for the most powerful ships in the sector. They want us to send our flagship to " +
                "battle a similar enemy ship and are promising a substantial reward if we are victorious.";

            CampaignDialogueOption tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Battle";
            tempOption.resultType = "battle";
            tempOption.triggerSet = 1;
            tempOption.enemiesList.Add("enemy1");

            CampaignBattleOutcome tempOutcome = new CampaignBattleOutcome();
            tempOutcome.triggerSet = tempOption.triggerSet;
            tempOutcome.reconDescription = "Empty sector"; //made for victory condition
            tempOutcome.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData tempScreen2 = new CampaignDialogueData();
            tempScreen2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            tempOutcome.resultDialogueData.Add(tempScreen2);

            tempScreen2 = new CampaignDialogueData();
            // The victory text matches the option's contents: creditsToGive of 700 and one entry
            // in specialBuffsToGive.
            tempScreen2.eventDescription = "Your ship was victorious. You have received 700 credits and a special upgrade for one of the units in your fleet.";

            CampaignDialogueOption tempOption2 = new CampaignDialogueOption();
            tempOption2.optionText = "1. Continue (700 credits + Special Buff)";
            tempOption2.resultType = "continue";
            tempOption2.creditsToGive = 700;


            // Next(0, 6) returns an integer from 0 to 5 inclusive, so each of the six buffs below
            // has equal odds. The value 5 is the only one that reaches the final else branch.
            Random rand2 = new Random(inGame.RandomSeed());
            int random2 = rand2.Next(0,6);

            Buff tempBuff = new Buff();
            // Every buff has infiniteTime set and applies to weapons. Only homingMissile (cooldown
            // 2) and XCannon (cooldown 1.75) also set cooldownTimerMax and firesProjectile.
            if (random2 == 0)
            {
                tempBuff = new Buff();
                tempBuff.type = "homingMissile";
                tempBuff.infiniteTime = true;
                tempBuff.appliesToWeapons = true;
                tempBuff.cooldownTimerMax = 2;
                tempBuff.firesProjectile = true;
            }
            else if (random2 == 1)
            {
                tempBuff = new Buff();
                tempBuff.type = "XCannon";
                tempBuff.infiniteTime = true;
                tempBuff.appliesToWeapons = true;
                tempBuff.cooldownTimerMax = 1.75f;
                tempBuff.firesProjectile = true;
            }
            else if (random2 == 2)
            {
                // fractureShot1 is the only buff that sets strength (0.5) and strength2 (2).
                tempBuff = new Buff();
                tempBuff.type = "fractureShot1";
                tempBuff.infiniteTime = true;
                tempBuff.strength = 0.5f;
                tempBuff.strength2 = 2;
                tempBuff.appliesToWeapons = true;
            }
            else if (random2 == 3)
            {
                tempBuff = new Buff();
                tempBuff.type = "explosiveShot";
                tempBuff.infiniteTime = true;
                tempBuff.appliesToWeapons = true;
            }
            else if (random2 == 4)
            {
                tempBuff = new Buff();
                tempBuff.type = "phasedShot";
                tempBuff.infiniteTime = true;
                tempBuff.appliesToWeapons = true;
            }
            else
            {
                tempBuff = new Buff();
                tempBuff.type = "doubleProjectiles";
                tempBuff.infiniteTime = true;
                tempBuff.appliesToWeapons = true;
            }
            // Exactly one buff, the one chosen above, is attached to the reward option.
            tempOption2.specialBuffsToGive.Add(tempBuff);

            tempScreen2.dialogueOptions.Add(tempOption2);

            tempOutcome.resultDialogueData.Add(tempScreen2);

            tempScreen2 = new CampaignDialogueData();
            tempScreen2.eventDescription = "Empty sector";

            tempOption2 = new CampaignDialogueOption();
            tempOption2.optionText = "1. Continue";
            tempOption2.resultType = "continue";
            tempScreen2.dialogueOptions.Add(tempOption2);

            tempOutcome.resultDialogueData.Add(tempScreen2);

            tempScreen.battleOutcomes.Add(tempOutcome);

            // The defeat outcome mirrors NodeGladiator2's: a result message, a defeat screen with
            // no reward, and an "Empty sector" screen.
            CampaignBattleOutcome tempOutcome2 = new CampaignBattleOutcome();
            tempOutcome2.triggerSet = tempOption.triggerSet;
            tempOutcome2.reconDescription = "Empty sector";
            tempOutcome2.outcomeConditionTriggers.Add("defeatConditions");

            CampaignDialogueData tempScreen3 = new CampaignDialogueData();
            tempScreen3.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            tempOutcome2.resultDialogueData.Add(tempScreen3);

            tempScreen3 = new CampaignDialogueData();
            tempScreen3.eventDescription = "Your ship was defeated.";

            CampaignDialogueOption tempOption3 = new CampaignDialogueOption();
            tempOption3.optionText = "1. Continue";
            tempOption3.resultType = "continue";
            tempScreen3.dialogueOptions.Add(tempOption3);

            tempOutcome2.resultDialogueData.Add(tempScreen3);

            tempScreen3 = new CampaignDialogueData();
            tempScreen3.eventDescription = "Empty sector";

            tempOption3 = new CampaignDialogueOption();
            tempOption3.optionText = "1. Continue";
            tempOption3.resultType = "continue";
            tempScreen3.dialogueOptions.Add(tempOption3);

            tempOutcome2.resultDialogueData.Add(tempScreen3);

            tempScreen.battleOutcomes.Add(tempOutcome2);
            tempScreen.dialogueOptions.Add(tempOption);
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "2. We don't want to risk our flagship";
            tempOption.resultType = "continue";
            tempScreen.dialogueOptions.Add(tempOption);
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "3. Continue";
            tempOption.resultType = "continue";

            // As in NodeGladiator2, the outcome takes its trigger set from an option whose
            // triggerSet was never assigned.
            CampaignBattleOutcome tempOutcome3 = new CampaignBattleOutcome();
            tempOutcome3.triggerSet = tempOption.triggerSet;
            tempOutcome3.reconDescription = "Empty sector"; //default recon, because we aren't doing battle

            CampaignDialogueData tempScreen4 = new CampaignDialogueData();
            tempScreen4.eventDescription = "Empty sector";

            CampaignDialogueOption tempOption4 = new CampaignDialogueOption();
            tempOption4.optionText = "1. Continue";
            tempOption4.resultType = "continue";
            tempScreen4.dialogueOptions.Add(tempOption4);

            tempOutcome3.resultDialogueData.Add(tempScreen4);

            tempScreen.battleOutcomes.Add(tempOutcome3);

            dialogueScreens.Add(tempScreen);

            //triggers

            //set enemy to attacker
            Trigger tempTrigger = new Trigger();
            // A single trigger in set 1 fires both results after a one-unit timer. First, every
            // enemy1 unit on the map is set to an aggressive stance. Then enemy1 units of type
            // flagship or CommandCenter are given an attack-move to the origin.
            tempTrigger.idString = "setAggressive";
            tempTrigger.triggerSets.Add(1);

            TriggerConditionTimer tempCond = new TriggerConditionTimer();
            tempCond.timeRemaining = 1;
            tempCond.tiedToSystem = true;
            tempTrigger.conditions.Add(tempCond);

            TriggerResultSetUnitStance tempResultA = new TriggerResultSetUnitStance();
            tempResultA.updateSelectedIDs = true;
            tempResultA.triggerUpdateSelectedIDs.entireMap = true;
            tempResultA.triggerUpdateSelectedIDs.matchType = false;
            tempResultA.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultA.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempResultA.stance = "aggressive";
            tempTrigger.results.Add(tempResultA);

            //flagship and command centers attack-move to the center
            TriggerResultOrderUnits tempResultB = new TriggerResultOrderUnits();
            tempResultB.orderType = "attackMove";
            tempResultB.destination = new Vector3(0, 0, 0);
            // isFormationAttack is false, so the attack-move is issued without formation attack
            // for the selected units.
            tempResultB.isFormationAttack = false;
            tempResultB.updateSelectedIDs = true;
            tempResultB.triggerUpdateSelectedIDs.entireMap = true;
            tempResultB.triggerUpdateSelectedIDs.matchType = true;
            tempResultB.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultB.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempResultB.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tempResultB.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempResultB);

            triggers.Add(tempTrigger);

            //remote bombardment
            Trigger tempTrigger2 = new Trigger();
            // isContinuing marks this trigger as repeating. It combines a 15-unit timer with a
            // proximity check between the player's units and enemy1's flagship. Its result has
            // every FClusterMissile1 owned by enemy1 use its ability against the player.
            tempTrigger2.idString = "continuingMissileAttacks";
            tempTrigger2.isContinuing = true;
            tempTrigger2.triggerSets.Add(1);

            TriggerConditionTimer tempCond2 = new TriggerConditionTimer();
            tempCond2.timeRemaining = 15;
            tempCond2.tiedToSystem = true;
            tempTrigger2.conditions.Add(tempCond2);

            TriggerConditionUnitsNearUnits tempCond3 = new TriggerConditionUnitsNearUnits();
            tempCond3.waitForOtherConditions = false;
            // A radius of 500000 is 0.3125 of the 1600000 map width.
            tempCond3.radius = 500000;
            tempCond3.matchOwner = true;
            tempCond3.unitsOwner = "player";
            tempCond3.useUnitNearbyObjects = false;
            tempCond3.updateSelectedIDs = true;
            tempCond3.triggerUpdateSelectedIDs.entireMap = true;
            tempCond3.triggerUpdateSelectedIDs.matchType = true;
            tempCond3.triggerUpdateSelectedIDs.matchPlayer = true;
            tempCond3.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempCond3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger2.conditions.Add(tempCond3);

            TriggerResultUseFAbility tempResult2 = new TriggerResultUseFAbility();
            tempResult2.updateSelectedIDs = true;
            tempResult2.triggerUpdateSelectedIDs.entireMap = true;
            tempResult2.triggerUpdateSelectedIDs.matchType = true;
            tempResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResult2.triggerUpdateSelectedIDs.unitTypes.Add("FClusterMissile1");
            tempResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempResult2.triggerUpdateSelectedIDs.limitedNumber = false;
            tempResult2.displayAreaCircle = true;
            // The warning circle has a radius of 100000 and lasts 15, the same as the trigger's
            // timer. It grows over 2 and fades over 3. The marker colour (1, 0, 0) has only its
            // first component set.
            tempResult2.areaCircleRadius = 100000;
            tempResult2.areaCircleTimer = 15;
            tempResult2.growthTime = 2;
            tempResult2.fadeOutTime = 3;
            tempResult2.markerColor = new Vector3(1, 0, 0);
            // The target is the player's nearest significant group, with a threshold of 0. A
            // randomPositionRange of 100000 is also set, equal to the circle radius.
            tempResult2.targetNearestSignificantGroup = true;
            tempResult2.targetGroupThreshold = 0;
            tempResult2.randomPositionRange = 100000;
            tempResult2.targetPlayers.Add("player");
            tempTrigger2.results.Add(tempResult2);

            triggers.Add(tempTrigger2);

            //build units
            Trigger tempTrigger3 = new Trigger();
            // Also repeating, with a 20-unit timer and the same proximity condition. Each firing
            // adds two build results for every FFighterShipyard1 owned by enemy1: unit type 1,
            // marked as a fighter, then unit type 2, marked as a heavy fighter.
            tempTrigger3.idString = "buildUnits";
            tempTrigger3.isContinuing = true;
            tempTrigger3.triggerSets.Add(1);

            TriggerConditionTimer tempCond4 = new TriggerConditionTimer();
            tempCond4.timeRemaining = 20;
            tempCond4.tiedToSystem = true;
            tempTrigger3.conditions.Add(tempCond4);

            TriggerConditionUnitsNearUnits tempCond5 = new TriggerConditionUnitsNearUnits();
            tempCond5.waitForOtherConditions = false;
            tempCond5.radius = 500000;
            tempCond5.matchOwner = true;
            tempCond5.unitsOwner = "player";
            tempCond5.useUnitNearbyObjects = false;
            tempCond5.updateSelectedIDs = true;
            tempCond5.triggerUpdateSelectedIDs.entireMap = true;
            tempCond5.triggerUpdateSelectedIDs.matchType = true;
            tempCond5.triggerUpdateSelectedIDs.matchPlayer = true;
            tempCond5.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempCond5.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger3.conditions.Add(tempCond5);

            TriggerResultBuildUnit tempResult3 = new TriggerResultBuildUnit();
            tempResult3.updateSelectedIDs = true;
            tempResult3.triggerUpdateSelectedIDs.entireMap = true;
            tempResult3.triggerUpdateSelectedIDs.matchType = true;
            tempResult3.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResult3.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            tempResult3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempResult3.unitTypeToBuild = 1; //fighter
            tempTrigger3.results.Add(tempResult3);

            // The second result is a new object, so both build orders stay in the results list.
            // Reusing the first object would leave only type 2 in effect.
            tempResult3 = new TriggerResultBuildUnit();
            tempResult3.updateSelectedIDs = true;
            tempResult3.triggerUpdateSelectedIDs.entireMap = true;
            tempResult3.triggerUpdateSelectedIDs.matchType = true;
            tempResult3.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResult3.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            tempResult3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempResult3.unitTypeToBuild = 2; //heavy fighter
            tempTrigger3.results.Add(tempResult3);

            triggers.Add(tempTrigger3);
        }
    }
}
