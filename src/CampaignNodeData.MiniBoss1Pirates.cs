/*
 * Sets up one campaign battle node in which the player's flagship faces a single enemy flagship
 * whose behaviour is scripted by timed triggers. The method writes fields of this partial class
 * (level size, supply, portal and spawn points, enemyPlayers, dialogueScreens, triggers) and
 * overwrites the campaign's chosenUnits list. It builds the enemy fleet records first. Next comes
 * an intro dialogue whose battle option carries a victory and a defeat outcome, each with its
 * result screens. Last come the triggers that buff, steer and arm the boss. Dialogue and triggers
 * are linked only by data: trigger set 1 and the idString values that outcomes list in
 * outcomeConditionTriggers.
 */
using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {

        //Miniboss #1
        public void NodeMiniBoss1Pirates(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "miniBoss1Pirates";

            // The play area is square, 400 * 4000 = 1,600,000 units on each side.
            levelSystemWidth = 400 * 4000;
            levelSystemLength = 400 * 4000;

            levelType = 1;

            // Flagship, command ship and escort fleets are all allowed here, but the chosenUnits
            // list built below holds only the flagship and its attached modules.
            allowFlagship = true;
            allowCommandShip = true;
            allowEscortFleets = true;
            
            // Supply for this node is capped at 150; the flag and the amount are set as a pair.
            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 150;
            
            // Portal and player spawn both lie on the positive x axis, 100,000 units apart
            // (650,000 and 550,000). Each custom position is paired with its own has-flag.
            hasCustomPortalPosition = true;
            portalPosition = new Vector3(650000, 0, 0);
            
            hasCustomSpawnPosition = true;
            spawnPosition = new Vector3(550000, 0, 0);

            // Rebuilds the deployment list from scratch, so any earlier selection is discarded.
            // Only unit ids are stored, not the unit objects.
            inGame.campaignData.chosenUnits.Clear();
            for (int i = 0; i < inGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
            {
                // A module qualifies only when it is a flagship module and is also attached to the
                // flagship. A unit whose type is "flagship" qualifies on its own, so loose modules
                // and all other fleet units stay out of this battle.
                if ((inGame.campaignData.campaignFleetData.fleetUnits[i].isFlagshipModule && inGame.campaignData.campaignFleetData.fleetUnits[i].isAttachedToFlagship)  || inGame.campaignData.campaignFleetData.fleetUnits[i].type == "flagship")
                {
                    inGame.campaignData.chosenUnits.Add(inGame.campaignData.campaignFleetData.fleetUnits[i].id);
                }
            }

            // First enemy record: the boss side, owner "enemy1" on team 2. The battle option's
            // enemiesList and every trigger selection below find the boss by this owner string, so
            // renaming it means changing all of them.
            CampaignFleetData inData = new CampaignFleetData();
            inData.owner = "enemy1";
            inData.faction = "union";
            inData.team = 2;
            inData.color = Color.Red;
            inData.hasFleetPortal = false;
            inData.minimumConfrontation = 20;

            CampaignFleetMakeup newMakeup101 = new CampaignFleetMakeup();

            // A new Random is seeded from inGame.RandomSeed(), and NextDouble gives a value in [0,
            // 1).
            Random random = new Random(inGame.RandomSeed());
            float randomNumber = (float)random.NextDouble();

            if (randomNumber < 2)
            {
                newMakeup101 = new CampaignFleetMakeup();
                // The boss is a single flagship with the body name "Flagship 1". Its equipment is
                // added as SubSystemBuilding entries in the loops below.
                newMakeup101.type = "flagship";
                newMakeup101.celestialBodyName = "Flagship 1";
                newMakeup101.number = 1;

                // This loop runs once and mounts two cluster missile launchers on opposite sides
                // along z, at +1,000,000 and -1,000,000. The product 1000 * 1000 is computed as an
                // int and then converted to float. The continuingMissileAttacks trigger fires
                // modules of this type.
                for (int i = 0; i < 1; i++)
                {
                    SubSystemBuilding newBuilding101 = new SubSystemBuilding();
                    newBuilding101.type = "FClusterMissile1";
                    newBuilding101.isUnit = false;
                    newBuilding101.fModuleOffsets.Add(new Vector3(0, 0, 1000 * 1000));
                    newMakeup101.subSystemBuildings.Add(newBuilding101);

                    newBuilding101 = new SubSystemBuilding();
                    newBuilding101.type = "FClusterMissile1";
                    newBuilding101.isUnit = false;
                    newBuilding101.fModuleOffsets.Add(new Vector3(0, 0, -1000 * 1000));
                    newMakeup101.subSystemBuildings.Add(newBuilding101);
                }
                // Six separate FArmor1 entries, all at the same offset (-1,000,000, 0,
                // -1,000,000). Each pass creates a new object, so the list ends up holding six
                // distinct buildings.
                for (int i = 0; i < 6; i++)
                {
                    SubSystemBuilding newBuilding101 = new SubSystemBuilding();
                    newBuilding101.type = "FArmor1";
                    newBuilding101.isUnit = false;
                    newBuilding101.fModuleOffsets.Add(new Vector3(-1000 * 1000, 0, -1000 * 1000));
                    newMakeup101.subSystemBuildings.Add(newBuilding101);
                }

                // Weapon modules are marked isUnit = true, unlike the launcher and armor entries.
                // Two shotguns here and two plasma weapons in the next loop all share the offset
                // (1,000,000, 0, 0).
                for (int i = 0; i < 2; i++)
                {
                    SubSystemBuilding newBuilding101 = new SubSystemBuilding();
                    newBuilding101.type = "FWShotgun1";
                    newBuilding101.isUnit = true;
                    newBuilding101.fModuleOffsets.Add(new Vector3(1000 * 1000, 0, 0));
                    newMakeup101.subSystemBuildings.Add(newBuilding101);
                }

                for (int i = 0; i < 2; i++)
                {
                    SubSystemBuilding newBuilding101 = new SubSystemBuilding();
                    newBuilding101.type = "FWPlasma1";
                    newBuilding101.isUnit = true;
                    newBuilding101.fModuleOffsets.Add(new Vector3(1000 * 1000, 0, 0));
                    newMakeup101.subSystemBuildings.Add(newBuilding101);
                }

                // The makeup is added to the enemy record only after all of its buildings are
                // attached.
                inData.fleetMakeup.Add(newMakeup101);
            }
            else if (randomNumber < .66)
            {
                newMakeup101 = new CampaignFleetMakeup();
                newMakeup101.type = "flagship";
                newMakeup101.celestialBodyName = "Flagship 1";
                newMakeup101.number = 1;

                for (int i = 0; i < 1; i++)
                {
                    SubSystemBuilding newBuilding101 = new SubSystemBuilding();
                    newBuilding101.type = "FFighterShipyard1";
                    newBuilding101.isUnit = false;
                    newBuilding101.fModuleOffsets.Add(new Vector3(.009f * 1000 * 1000, 0, .0329f * 1000 * 1000));
                    newBuilding101.fModuleOffsets.Add(new Vector3(.018f * 1000 * 1000, 0, .0329f * 1000 * 1000));
                    newMakeup101.subSystemBuildings.Add(newBuilding101);
                }
                for (int i = 0; i < 6; i++)
                {
                    SubSystemBuilding newBuilding101 = new SubSystemBuilding();
                    newBuilding101.type = "FArmor1";
                    newBuilding101.isUnit = false;
                    newBuilding101.fModuleOffsets.Add(new Vector3(-1000 * 1000, 0, -1000 * 1000));
                    newMakeup101.subSystemBuildings.Add(newBuilding101);
                }
                for (int i = 0; i < 1; i++)
                {
                    SubSystemBuilding newBuilding101 = new SubSystemBuilding();
                    newBuilding101.type = "FWShotgun1";
                    newBuilding101.isUnit = true;
                    newBuilding101.fModuleOffsets.Add(new Vector3(1000 * 1000, 0, 0));
                    newMakeup101.subSystemBuildings.Add(newBuilding101);
                }
                for (int i = 0; i < 1; i++)
                {
                    SubSystemBuilding newBuilding101 = new SubSystemBuilding();
                    newBuilding101.type = "FWPlasma1";
                    newBuilding101.isUnit = true;
                    newBuilding101.fModuleOffsets.Add(new Vector3(1000 * 1000, 0, 0));
                    newMakeup101.subSystemBuildings.Add(newBuilding101);
                }

                inData.fleetMakeup.Add(newMakeup101);
            }

            // Added before the second record, so enemy1 comes first in enemyPlayers.
            enemyPlayers.Add(inData);

            // Second enemy record, also on team 2, with its AI turned off and no fleet makeup
            // added.
            inData = new CampaignFleetData();
            inData.owner = "enemy2";
            inData.faction = "union";
            inData.team = 2;
            inData.color = Color.LightYellow;
            inData.hasFleetPortal = false;
            inData.enableAI = false;
            enemyPlayers.Add(inData);

            // Intro screen for this node: a description text, an image tag string, and the options
            // added below.
            CampaignDialogueData dialogueScreen1 = new CampaignDialogueData();
            dialogueScreen1.eventDescription = "An unidentified pirate miniboss is patrolling this sector. Union Command has offered an extra reward of a new ability module which can be added to our flagship as well as a special unit upgrade for a random unit in our fleet.";
            dialogueScreen1.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]\n ";

            // Option 1 starts a battle against owner "enemy1" under trigger set 1. The triggers
            // below that list set 1 are the ones in play during this fight, and both outcomes copy
            // this set number.
            CampaignDialogueOption newDialogueOption101 = new CampaignDialogueOption();
            newDialogueOption101.optionText = "1. Battle";
            newDialogueOption101.resultType = "battle";
            newDialogueOption101.triggerSet = 1;
            newDialogueOption101.enemiesList.Add("enemy1");
            newDialogueOption101.conditionsVictory = 0;

            // Victory outcome, selected by the trigger id "victoryConditions", which matches the
            // idString of the last trigger built in this method. Its result screens are added in
            // display order: battle results, then the reward screen, then an "Empty sector"
            // screen.
            CampaignBattleOutcome newOutcome101 = new CampaignBattleOutcome();
            newOutcome101.triggerSet = newDialogueOption101.triggerSet;
            newOutcome101.reconDescription = "Empty sector";
            newOutcome101.outcomeConditionTriggers.Add("victoryConditions");

            //Victory
            CampaignDialogueData newResultScreen101 = new CampaignDialogueData();
            // InitDialogue fills this screen from the "battleResultsMessage1" template. The object
            // is added to the outcome before the variable is reused for the next screen, so each
            // screen stays in the list.
            newResultScreen101.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            newOutcome101.resultDialogueData.Add(newResultScreen101);

            newResultScreen101 = new CampaignDialogueData();
            newResultScreen101.eventDescription = "You have defeated the pirate miniboss. You will receive a new flagship ability module and a special upgrade for one of the units in your fleet.";

            CampaignDialogueOption newResultOption101 = new CampaignDialogueOption();
            // The option text is assembled in three pieces. With a module whose realName is Name,
            // it ends up as "1. Continue (Name flagship module + special buff x 1)".
            newResultOption101.optionText = "1. Continue (";
            newResultOption101.resultType = "continue";

            // The reward module is picked now, while the node is built, using inSeed. Its type is
            // then used to look up display info for the option text.
            CampaignFleetUnit chosenModule = ChooseAbilityModuleToGive(inGame, inSeed);
            newResultOption101.unitsToGive.Add(chosenModule);

            UnitTypeInfo chosenInfo = inGame.LookupUnitTypeInfo(chosenModule.type);

            newResultOption101.optionText = newResultOption101.optionText + chosenInfo.realName + " flagship module";

            // A second Random, again seeded from inGame.RandomSeed(), picks the weapon buff.
            Random random2 = new Random(inGame.RandomSeed());
            int chosenNumber;

            // Next(0, 6) returns a value from 0 to 5. Values 0 to 4 each have their own case, and
            // 5 falls through to the final else, which gives doubleProjectiles.
            chosenNumber = random2.Next(0, 6);

            // Every branch below assigns a fresh Buff, so the one created here is replaced in all
            // six cases.
            Buff inBuff = new Buff();

            // All six buffs are permanent (infiniteTime) and apply to weapons. The first two also
            // fire a projectile of their own, with cooldownTimerMax values of 2 and 1.75.
            if (chosenNumber == 0)
            {
                inBuff = new Buff();
                inBuff.type = "homingMissile";
                inBuff.infiniteTime = true;
                inBuff.appliesToWeapons = true;
                inBuff.cooldownTimerMax = 2;
                inBuff.firesProjectile = true;
            }
            else if (chosenNumber == 1)
            {
                inBuff = new Buff();
                inBuff.type = "XCannon";
                inBuff.infiniteTime = true;
                inBuff.appliesToWeapons = true;
                inBuff.cooldownTimerMax = 1.75f;
                inBuff.firesProjectile = true;
            }
            else if (chosenNumber == 2)
            {
                // fractureShot1 is the only case that sets strengths: 0.5 and 2.
                inBuff = new Buff();
                inBuff.type = "fractureShot1";
                inBuff.infiniteTime = true;
                inBuff.strength = .5f;
                inBuff.strength2 = 2;
                inBuff.appliesToWeapons = true;
            }
            else if (chosenNumber == 3)
            {
                inBuff = new Buff();
                inBuff.type = "explosiveShot";
                inBuff.infiniteTime = true;
                inBuff.appliesToWeapons = true;
            }
            else if (chosenNumber == 4)
            {
                inBuff = new Buff();
                inBuff.type = "phasedShot";
                inBuff.infiniteTime = true;
                inBuff.appliesToWeapons = true;
            }
            else
            {
                inBuff = new Buff();
                inBuff.type = "doubleProjectiles";
                inBuff.infiniteTime = true;
                inBuff.appliesToWeapons = true;
            }

            // The buff goes onto the same Continue option as the module, so both rewards are
            // attached to that one option.
            newResultOption101.specialBuffsToGive.Add(inBuff);

            newResultOption101.optionText = newResultOption101.optionText + " + special buff x 1)";

            newResultScreen101.dialogueOptions.Add(newResultOption101);

            newOutcome101.resultDialogueData.Add(newResultScreen101);

            //Defeat
            newResultScreen101 = new CampaignDialogueData();
            // The third victory screen is a plain continue with no rewards.
            newResultScreen101.eventDescription = "Empty sector";

            newResultOption101 = new CampaignDialogueOption();
            newResultOption101.optionText = "1. Continue";
            newResultOption101.resultType = "continue";
            newResultScreen101.dialogueOptions.Add(newResultOption101);

            newOutcome101.resultDialogueData.Add(newResultScreen101);
            // The victory outcome is attached before the defeat outcome.
            dialogueScreen1.battleOutcomes.Add(newOutcome101);

            // Defeat outcome, selected by the trigger id "defeatConditions" under the same trigger
            // set. Its screens run in this order: battle results, the defeat message, then "Empty
            // sector".
            CampaignBattleOutcome newOutcome102 = new CampaignBattleOutcome();
            newOutcome102.triggerSet = newDialogueOption101.triggerSet;
            newOutcome102.reconDescription = "Empty sector";
            newOutcome102.outcomeConditionTriggers.Add("defeatConditions");

            CampaignDialogueData newResultScreen102 = new CampaignDialogueData();
            newResultScreen102.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            newOutcome102.resultDialogueData.Add(newResultScreen102);

            newResultScreen102 = new CampaignDialogueData();
            newResultScreen102.eventDescription = "Your ship was defeated.";

            CampaignDialogueOption newDialogueOption102 = new CampaignDialogueOption();
            newDialogueOption102.optionText = "1. Continue";
            newDialogueOption102.resultType = "continue";
            newResultScreen102.dialogueOptions.Add(newDialogueOption102);

            newOutcome102.resultDialogueData.Add(newResultScreen102);

            newResultScreen102 = new CampaignDialogueData();
            newResultScreen102.eventDescription = "Empty sector";

            newDialogueOption102 = new CampaignDialogueOption();
            newDialogueOption102.optionText = "1. Continue";
            newDialogueOption102.resultType = "continue";
            newResultScreen102.dialogueOptions.Add(newDialogueOption102);

            newOutcome102.resultDialogueData.Add(newResultScreen102);

            dialogueScreen1.battleOutcomes.Add(newOutcome102);
            // The battle option is added only now, after both of its outcomes are attached to the
            // screen. This has to happen before newDialogueOption101 is reassigned on the next
            // line, or the battle option would never reach the list.
            dialogueScreen1.dialogueOptions.Add(newDialogueOption101);

            newDialogueOption101 = new CampaignDialogueOption();
            // Option 2 simply continues, with no battle and no reward.
            newDialogueOption101.optionText = "2. Avoid this sector";
            newDialogueOption101.resultType = "continue";
            dialogueScreen1.dialogueOptions.Add(newDialogueOption101);

            newDialogueOption101 = new CampaignDialogueOption();
            newDialogueOption101.optionText = "3. Continue";
            newDialogueOption101.resultType = "continue";


            CampaignBattleOutcome newOutcome103 = new CampaignBattleOutcome();
            newOutcome103.triggerSet = newDialogueOption101.triggerSet;
            newOutcome103.reconDescription = "Empty sector";

            CampaignDialogueData newResultScreen103 = new CampaignDialogueData();
            newResultScreen103.eventDescription = "Empty sector";

            CampaignDialogueOption newDialogueOption103 = new CampaignDialogueOption();
            newDialogueOption103.optionText = "1. Continue";
            newDialogueOption103.resultType = "continue";
            newResultScreen103.dialogueOptions.Add(newDialogueOption103);

            newOutcome103.resultDialogueData.Add(newResultScreen103);

            dialogueScreen1.battleOutcomes.Add(newOutcome103);


            // The finished intro screen, with its options and outcomes, is registered on this
            // node.
            dialogueScreens.Add(dialogueScreen1);




            //Add triggers
            Trigger newTrigger101 = new Trigger();
            // A trigger in set 1 with no conditions added. Its results buff the enemy1 flagship
            // and open the boss HP panel.
            newTrigger101.idString = "introMessage";
            newTrigger101.triggerSets.Add(1);

            // The selection picks units anywhere on the map that match both type "flagship" and
            // owner "enemy1". The buff makes that flagship ignore collisions permanently.
            TriggerResultBuffUnits newResult101 = new TriggerResultBuffUnits();
            newResult101.updateSelectedIDs = true;
            newResult101.triggerUpdateSelectedIDs.entireMap = true;
            newResult101.triggerUpdateSelectedIDs.matchType = true;
            newResult101.triggerUpdateSelectedIDs.matchPlayer = true;
            newResult101.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            newResult101.triggerUpdateSelectedIDs.owners.Add("enemy1");
            newResult101.buffType = "ignoresCollisions";
            newResult101.buffStrength = 1;
            newResult101.buffInfiniteTime = true;
            newTrigger101.results.Add(newResult101);

            // The armor buff strength depends on campaign difficulty: "normal" gives 0.15, "hard"
            // gives 0.1, and any other value, including null, gives 0.2. The three blocks are
            // otherwise identical, so a change to the selection must be made in all three.
            if (inGame.campaignData.difficulty == "normal")
            {
                newResult101 = new TriggerResultBuffUnits();
                newResult101.updateSelectedIDs = true;
                newResult101.triggerUpdateSelectedIDs.entireMap = true;
                // A position of (-2,100,000, 0, 0) and a radius of 200,000 are set while entireMap
                // is also true.
                newResult101.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0, 0);
                newResult101.triggerUpdateSelectedIDs.radius = 200000;
                newResult101.triggerUpdateSelectedIDs.matchPlayer = true;
                newResult101.triggerUpdateSelectedIDs.owners.Add("enemy1");
                newResult101.triggerUpdateSelectedIDs.matchType = true;
                newResult101.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                newResult101.buffType = "armorBuff";
                newResult101.buffStrength = .15f;
                newResult101.buffInfiniteTime = true;
                newResult101.displaysCircle = false;
                newTrigger101.results.Add(newResult101);
            }
            else if (inGame.campaignData.difficulty == "hard")
            {
                newResult101 = new TriggerResultBuffUnits();
                newResult101.updateSelectedIDs = true;
                newResult101.triggerUpdateSelectedIDs.entireMap = true;
                newResult101.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0, 0);
                newResult101.triggerUpdateSelectedIDs.radius = 200000;
                newResult101.triggerUpdateSelectedIDs.matchPlayer = true;
                newResult101.triggerUpdateSelectedIDs.owners.Add("enemy1");
                newResult101.triggerUpdateSelectedIDs.matchType = true;
                newResult101.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                newResult101.buffType = "armorBuff";
                newResult101.buffStrength = .1f;
                newResult101.buffInfiniteTime = true;
                newResult101.displaysCircle = false;
                newTrigger101.results.Add(newResult101);
            }
            else
            {
                newResult101 = new TriggerResultBuffUnits();
                newResult101.updateSelectedIDs = true;
                newResult101.triggerUpdateSelectedIDs.entireMap = true;
                newResult101.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0, 0);
                newResult101.triggerUpdateSelectedIDs.radius = 200000;
                newResult101.triggerUpdateSelectedIDs.matchPlayer = true;
                newResult101.triggerUpdateSelectedIDs.owners.Add("enemy1");
                newResult101.triggerUpdateSelectedIDs.matchType = true;
                newResult101.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                newResult101.buffType = "armorBuff";
                newResult101.buffStrength = .2f;
                newResult101.buffInfiniteTime = true;
                newResult101.displaysCircle = false;
                newTrigger101.results.Add(newResult101);
            }

            // Boss HP panel; Init(inGame) runs before its fields are set. updateSelectedIDs is
            // false here, unlike the other results, while the selection still names the enemy1
            // flagship.
            TriggerResultDisplayBossHP newResult102 = new TriggerResultDisplayBossHP();
            newResult102.Init(inGame);
            newResult102.titleString = "Boss HP";
            newResult102.messageString = " ";
            newResult102.buttonString = "Close";
            newResult102.scale = 1.15f;
            newResult102.typeText = false;
            newResult102.typingSpeed = 90;
            newResult102.timeRemaining = 10;
            newResult102.fontSize = 1.5f;
            newResult102.fontType = 2;
            newResult102.infiniteTime = true;
            newResult102.heightScale = 1.0f;
            newResult102.updateSelectedIDs = false;
            newResult102.triggerUpdateSelectedIDs.entireMap = true;
            newResult102.triggerUpdateSelectedIDs.matchType = true;
            newResult102.triggerUpdateSelectedIDs.matchPlayer = true;
            newResult102.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            newResult102.triggerUpdateSelectedIDs.owners.Add("enemy1");
            newTrigger101.results.Add(newResult102);


            triggers.Add(newTrigger101);

            // A repeating trigger (isContinuing) active in trigger sets 1, 2 and 3, on a
            // system-tied timer of 5. Each time it fires, it sets the enemy1 flagship's shields
            // with a factor of 0 and limitToShieldsFactor turned on.
            Trigger newTrigger200 = new Trigger();
            newTrigger200.idString = "flagshipLimitShieldPercent";
            newTrigger200.isContinuing = true;
            newTrigger200.triggerSets.Add(1);
            newTrigger200.triggerSets.Add(2);
            newTrigger200.triggerSets.Add(3);

            TriggerConditionTimer newCondition201 = new TriggerConditionTimer();
            newCondition201.timeRemaining = 5;
            newCondition201.tiedToSystem = true;
            newTrigger200.conditions.Add(newCondition201);

            TriggerResultSetShields newResult201 = new TriggerResultSetShields();
            newResult201.updateSelectedIDs = true;
            newResult201.triggerUpdateSelectedIDs.entireMap = true;
            newResult201.triggerUpdateSelectedIDs.matchType = true;
            newResult201.triggerUpdateSelectedIDs.matchPlayer = true;
            newResult201.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            newResult201.triggerUpdateSelectedIDs.owners.Add("enemy1");
            newResult201.shieldsFactor = 0f;
            newResult201.limitToShieldsFactor = true;
            newTrigger200.results.Add(newResult201);

            triggers.Add(newTrigger200);

            Trigger newTrigger202 = new Trigger();
            // After a timer of 1, puts every enemy1 unit into the aggressive stance. matchType is
            // false, so no type filter applies.
            newTrigger202.idString = "setAggressive";
            newTrigger202.triggerSets.Add(1);

            TriggerConditionTimer newCondition202 = new TriggerConditionTimer();
            newCondition202.timeRemaining = 1;
            newCondition202.tiedToSystem = true;
            newTrigger202.conditions.Add(newCondition202);

            TriggerResultSetUnitStance newResult202 = new TriggerResultSetUnitStance();
            newResult202.updateSelectedIDs = true;
            newResult202.triggerUpdateSelectedIDs.entireMap = true;
            newResult202.triggerUpdateSelectedIDs.matchType = false;
            newResult202.triggerUpdateSelectedIDs.matchPlayer = true;
            newResult202.triggerUpdateSelectedIDs.owners.Add("enemy1");
            newResult202.stance = "aggressive";
            newTrigger202.results.Add(newResult202);

            triggers.Add(newTrigger202);

            Trigger newTrigger203 = new Trigger();
            // After a timer of 20, orders enemy1 units of type flagship or CommandCenter to
            // attack-move to the origin, without a formation attack.
            newTrigger203.idString = "moveToMiddle";
            newTrigger203.triggerSets.Add(1);

            TriggerConditionTimer newCondition203 = new TriggerConditionTimer();
            newCondition203.timeRemaining = 20;
            newCondition203.tiedToSystem = true;
            newTrigger203.conditions.Add(newCondition203);

            TriggerResultOrderUnits newResult210 = new TriggerResultOrderUnits();
            newResult210.orderType = "attackMove";
            newResult210.destination = new Vector3(0, 0, 0);
            newResult210.isFormationAttack = false;
            newResult210.updateSelectedIDs = true;
            newResult210.triggerUpdateSelectedIDs.entireMap = true;
            newResult210.triggerUpdateSelectedIDs.matchType = true;
            newResult210.triggerUpdateSelectedIDs.matchPlayer = true;
            newResult210.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            newResult210.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            newResult210.triggerUpdateSelectedIDs.owners.Add("enemy1");
            newTrigger203.results.Add(newResult210);

            triggers.Add(newTrigger203);

            Trigger newTrigger210 = new Trigger();
            // Repeating missile volley. It needs both the timer of 15 and units owned by "player"
            // within 500,000 of the enemy1 flagship. waitForOtherConditions is false on the
            // proximity check.
            newTrigger210.idString = "continuingMissileAttacks";
            newTrigger210.isContinuing = true;
            newTrigger210.triggerSets.Add(1);

            TriggerConditionTimer newCondition210 = new TriggerConditionTimer();
            newCondition210.timeRemaining = 15;
            newCondition210.tiedToSystem = true;
            newTrigger210.conditions.Add(newCondition210);

            TriggerConditionUnitsNearUnits newCondition211 = new TriggerConditionUnitsNearUnits();
            newCondition211.waitForOtherConditions = false;
            newCondition211.radius = 500000;
            newCondition211.matchOwner = true;
            newCondition211.unitsOwner = "player";
            newCondition211.useUnitNearbyObjects = false;
            newCondition211.updateSelectedIDs = true;
            newCondition211.triggerUpdateSelectedIDs.entireMap = true;
            newCondition211.triggerUpdateSelectedIDs.matchType = true;
            newCondition211.triggerUpdateSelectedIDs.matchPlayer = true;
            newCondition211.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            newCondition211.triggerUpdateSelectedIDs.owners.Add("enemy1");
            newTrigger210.conditions.Add(newCondition211);

            // Uses the ability of every FClusterMissile1 module owned by enemy1 (limitedNumber
            // false), aimed at the nearest significant group of "player" units with threshold 0
            // and a randomPositionRange of 100,000. A red (1, 0, 0) area circle of radius 100,000
            // is drawn for 15, growing over 2 and fading over 3.
            TriggerResultUseFAbility newResult212 = new TriggerResultUseFAbility();
            newResult212.updateSelectedIDs = true;
            newResult212.triggerUpdateSelectedIDs.entireMap = true;
            newResult212.triggerUpdateSelectedIDs.matchType = true;
            newResult212.triggerUpdateSelectedIDs.matchPlayer = true;
            newResult212.triggerUpdateSelectedIDs.unitTypes.Add("FClusterMissile1");
            newResult212.triggerUpdateSelectedIDs.owners.Add("enemy1");
            newResult212.triggerUpdateSelectedIDs.limitedNumber = false;
            newResult212.displayAreaCircle = true;
            newResult212.areaCircleRadius = 100000;
            newResult212.areaCircleTimer = 15;
            newResult212.growthTime = 2;
            newResult212.fadeOutTime = 3;
            newResult212.markerColor = new Vector3(1.0f, 0, 0);
            newResult212.targetNearestSignificantGroup = true;
            newResult212.targetGroupThreshold = 0;
            newResult212.randomPositionRange = 100000;
            newResult212.targetPlayers.Add("player");
            newTrigger210.results.Add(newResult212);
            triggers.Add(newTrigger210);


            Trigger newTrigger211 = new Trigger();
            // A repeating production trigger with the same proximity test as the missile trigger
            // but a timer of 20. Its two results ask enemy1's FFighterShipyard1 modules to build
            // unit types 1 and 2.
            newTrigger211.idString = "buildUnits";
            newTrigger211.isContinuing = true;
            newTrigger211.triggerSets.Add(1);

            TriggerConditionTimer newCondition220 = new TriggerConditionTimer();
            newCondition220.timeRemaining = 20;
            newCondition220.tiedToSystem = true;
            newTrigger211.conditions.Add(newCondition220);

            TriggerConditionUnitsNearUnits newCondition221 = new TriggerConditionUnitsNearUnits();
            newCondition221.waitForOtherConditions = false;
            newCondition221.radius = 500000;
            newCondition221.matchOwner = true;
            newCondition221.unitsOwner = "player";
            newCondition221.useUnitNearbyObjects = false;
            newCondition221.updateSelectedIDs = true;
            newCondition221.triggerUpdateSelectedIDs.entireMap = true;
            newCondition221.triggerUpdateSelectedIDs.matchType = true;
            newCondition221.triggerUpdateSelectedIDs.matchPlayer = true;
            newCondition221.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            newCondition221.triggerUpdateSelectedIDs.owners.Add("enemy1");
            newTrigger211.conditions.Add(newCondition221);

            TriggerResultBuildUnit newResult220 = new TriggerResultBuildUnit();
            newResult220.updateSelectedIDs = true;
            newResult220.triggerUpdateSelectedIDs.entireMap = true;
            newResult220.triggerUpdateSelectedIDs.matchType = true;
            newResult220.triggerUpdateSelectedIDs.matchPlayer = true;
            newResult220.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            newResult220.triggerUpdateSelectedIDs.owners.Add("enemy1");
            newResult220.unitTypeToBuild = 1;
            newTrigger211.results.Add(newResult220);

            newResult220 = new TriggerResultBuildUnit();
            newResult220.updateSelectedIDs = true;
            newResult220.triggerUpdateSelectedIDs.entireMap = true;
            newResult220.triggerUpdateSelectedIDs.matchType = true;
            newResult220.triggerUpdateSelectedIDs.matchPlayer = true;
            newResult220.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            newResult220.triggerUpdateSelectedIDs.owners.Add("enemy1");
            newResult220.unitTypeToBuild = 2;
            newTrigger211.results.Add(newResult220);

            triggers.Add(newTrigger211);

            //Victory trigger
            Trigger newTrigger300 = new Trigger();
            // Victory is split across two triggers. This one completes when the enemy1 flagship is
            // destroyed, and the next one waits for it.
            newTrigger300.idString = "victoryPreConditions";
            newTrigger300.triggerSets.Add(1);

            TriggerConditionUnitsDestroyed newCondition301 = new TriggerConditionUnitsDestroyed();
            newCondition301.updateSelectedIDs = true;
            newCondition301.triggerUpdateSelectedIDs.entireMap = true;
            newCondition301.triggerUpdateSelectedIDs.matchType = true;
            newCondition301.triggerUpdateSelectedIDs.matchPlayer = true;
            newCondition301.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            newCondition301.triggerUpdateSelectedIDs.owners.Add("enemy1");
            newTrigger300.conditions.Add(newCondition301);

            triggers.Add(newTrigger300);

            Trigger newTrigger301 = new Trigger();
            // This is the idString the victory outcome lists, so the two strings must stay
            // identical.
            newTrigger301.idString = "victoryConditions";
            newTrigger301.triggerSets.Add(1);

            // Requires victoryPreConditions to have completed. A further timer of 1, not tied to
            // the system, then waits for that condition before counting down.
            TriggerConditionTriggersCompleted newCondition310 = new TriggerConditionTriggersCompleted();
            newCondition310.triggerStrings.Add("victoryPreConditions");
            newTrigger301.conditions.Add(newCondition310);

            TriggerConditionTimer newCondition311 = new TriggerConditionTimer();
            newCondition311.timeRemaining = 1;
            newCondition311.tiedToSystem = false;
            newCondition311.waitForOtherConditions = true;
            newTrigger301.conditions.Add(newCondition311);

            // This trigger's results come from the shared AddVictoryTriggerResults helper rather
            // than being built inline, and they are added before the trigger joins the list.
            AddVictoryTriggerResults(inGame, newTrigger301);

            triggers.Add(newTrigger301);
        }

    }
}
