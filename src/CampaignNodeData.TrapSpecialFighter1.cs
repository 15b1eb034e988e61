/*
 * Sets up a campaign node where the player's fleet drops into a sector held by a heavily upgraded
 * enemy fighter squadron. The entry method checks every quest's escorting players for the owner
 * "fire hawks". If one is found it hands the node to NodeTrap2; if not, NodeTrapSpecialFighter1_1
 * builds the node. That builder sets the level fields and picks which of the player's fleet units
 * fight. It then defines two enemy fleets, a chain of dialogue screens with toll, battle and
 * reward branches, and the triggers that run the intro camera, switch the enemy AI and react to
 * the command ship's loss. Everything is written into this instance's lists and into
 * inGame.campaignData.chosenUnits. One seeded random generator drives both the unit choice and the
 * reward picks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    //This class stores information about a campaign node.
    public partial class CampaignNodeData
    {
        //singular battles component
        public void NodeTrapSpecialFighter1(Game1 inGame, int inSeed)
        {
            // Works as a flag: 0 means no matching escort was found, 1 means at least one was. The
            // loops never break, so a later match just sets 1 again.
            int repeatStorm = 0;

            for (int i = 0; i < inGame.campaignData.quests.Count; i++)
            {
                for (int j = 0; j < inGame.campaignData.quests[i].escortingPlayers.Count; j++)
                {
                    // This is an exact, case-sensitive string comparison, so an owner spelled
                    // "Fire Hawks" with capitals would not count as a match.
                    if (inGame.campaignData.quests[i].escortingPlayers[j].owner == "fire hawks")
                    {
                        repeatStorm = 1;
                    }
                }
            }

            // With no "fire hawks" escort the squadron encounter is built; otherwise NodeTrap2
            // fills this node with the same game and seed.
            if (repeatStorm == 0)
            {
                NodeTrapSpecialFighter1_1(inGame, inSeed);
            }
            else
            {
                NodeTrap2(inGame, inSeed);
            }
        }

        /// <summary>
        /// Builds the whole node in this order: level settings, player unit selection, enemy
        /// fleets, dialogue screens, triggers. The screens must stay in the order they are added.
        /// Counting the intro as 0, the first argument of each CampaignPossibleNextScreen below
        /// matches the target screen's position: 1 is the toll choice, 2 the battle, 3 the
        /// paid-toll screen, 4 the rewards and 5 the empty sector.
        /// </summary>
        public void NodeTrapSpecialFighter1_1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "trapSpecialFighter";
            levelSystemWidth = 1800000;
            levelSystemLength = 1800000;
            levelType = 1;
            // A forced unit set means the player fights with the units written into chosenUnits
            // below. usesForcedUnitCount false sends the selection into the credit-based branch
            // rather than the half-the-fleet branch.
            hasForcedUnitSet = true;
            usesForcedUnitCount = false;
            // Flagships and command ships are both disallowed here, which matches the two loops
            // below: they skip flagship modules and units of type "CommandShip".
            allowFlagship = false;
            allowCommandShip = false;

            UnitTypeInfo unitInfo;

            // Total campaign base cost of every eligible fleet unit. It later caps the credit
            // target, so the selection loop never asks for more value than the eligible units hold
            // together.
            float creditValue = 0;

            // A unit is eligible only if it is neither a flagship module nor a "CommandShip". This
            // same test is repeated when building unitCopy, so the sum and the candidate list
            // always cover the same units.
            for (int i = 0; i < inGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
            {
                if (!inGame.campaignData.campaignFleetData.fleetUnits[i].isFlagshipModule && inGame.campaignData.campaignFleetData.fleetUnits[i].type != "CommandShip")
                {
                    unitInfo = inGame.LookupUnitTypeInfo(inGame.campaignData.campaignFleetData.fleetUnits[i].type);

                    creditValue += unitInfo.baseCostCreditsCampaign;
                }
            }

            // Cleared first so that selections from an earlier node do not carry into this battle.
            inGame.campaignData.chosenUnits.Clear();

            // A working list of the eligible units. Each picked entry is removed from it, so no
            // unit can be chosen twice.
            List<CampaignFleetUnit> unitCopy = new List<CampaignFleetUnit>();

            for (int i = 0; i < inGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
            {
                if (!inGame.campaignData.campaignFleetData.fleetUnits[i].isFlagshipModule && inGame.campaignData.campaignFleetData.fleetUnits[i].type != "CommandShip")
                {
                    unitCopy.Add(inGame.campaignData.campaignFleetData.fleetUnits[i]);
                }
            }

            // Seeded from inSeed. With the same seed and the same fleet, the same units are chosen
            // and the same rewards are rolled later on.
            System.Random randy = new System.Random(inSeed);

            // This guard counts the full fleet list, flagship modules and command ships included,
            // not unitCopy. A fleet of one unit gets no chosen units. If every entry is
            // ineligible, unitCopy is empty and creditValue is 0, so neither branch picks
            // anything: half is 0, and the while test 0 < 0 fails.
            if (inGame.campaignData.campaignFleetData.fleetUnits.Count > 1)
            {
                if (usesForcedUnitCount)
                {
                    // Picks half of the eligible units, rounding down, at random positions. For
                    // example, 5 eligible units give half = 2, so two distinct units are chosen.
                    for (int i = 0, half = unitCopy.Count / 2; i < half; i++)
                    {
                        int chosenSpot = randy.Next(0, unitCopy.Count);
                        inGame.campaignData.chosenUnits.Add(unitCopy[chosenSpot].id);
                        unitCopy.RemoveAt(chosenSpot);
                    }
                }
                else
                {
                    // The target is 2000 credits of unit value, lowered to creditValue when the
                    // whole eligible set is worth less. For example, eligible units worth 1500 in
                    // total make the target 1500, so every eligible unit ends up chosen.
                    float chosenCredits = 0;
                    float chosenCreditsMinimum = 2000;
                    if (creditValue < chosenCreditsMinimum)
                    {
                        chosenCreditsMinimum = creditValue;
                    }

                    // Draws units at random until their summed cost reaches the target. For
                    // example, with costs 600, 800 and 1200 the target stays 2000; drawing 600
                    // then 800 gives 1400, so a third draw of 1200 brings it to 2600 and the loop
                    // stops. The last pick can overshoot the target.
                    while (chosenCredits < chosenCreditsMinimum)
                    {
                        int chosenSpot = randy.Next(0, unitCopy.Count);
                        inGame.campaignData.chosenUnits.Add(unitCopy[chosenSpot].id);
                        // The unit type is looked up before RemoveAt, because removing the entry
                        // first would shift chosenSpot onto a different unit.
                        unitInfo = inGame.LookupUnitTypeInfo(unitCopy[chosenSpot].type);
                        unitCopy.RemoveAt(chosenSpot);

                        chosenCredits += unitInfo.baseCostCreditsCampaign;
                    }
                }
            }

            // Fleet "enemy2" is a single AI-disabled command ship on team 1, placed at a fixed
            // start position. It is also added to this node's alliesList and to the battle
            // option's alliesList further down.
            CampaignFleetData tempFleetData = new CampaignFleetData();
            tempFleetData.owner = "enemy2";
            tempFleetData.faction = "union";
            tempFleetData.color = Color.Yellow;
            tempFleetData.team = 1;
            tempFleetData.hasFleetPortal = false;
            tempFleetData.minimumConfrontation = 20;
            tempFleetData.minimumAggression = 10;
            tempFleetData.enableAI = false;
            CampaignFleetMakeup tempMakeUp = new CampaignFleetMakeup();
            tempMakeUp.type = "CommandShip";
            tempMakeUp.number = 1;
            tempMakeUp.startInPortal = false;
            tempMakeUp.hasSpecialStartPos = true;
            // This start position is the centre of the area that the commandShipDestroyed triggers
            // watch, a radius of 200000 around the same point.
            tempMakeUp.specialStartPos = new Vector3(100000, 0, 100000);

            tempFleetData.fleetMakeup.Add(tempMakeUp);
            enemyPlayers.Add(tempFleetData);
            alliesList.Add("enemy2");

            // Fleet "enemy1" on team 2 holds the fighter groups. Its AI is switched off by the
            // introMessage trigger and back on by skipIntro2 once the camera intro completes.
            tempFleetData = new CampaignFleetData();
            tempFleetData.owner = "enemy1";
            tempFleetData.faction = "union";
            tempFleetData.team = 2;
            tempFleetData.color = Color.Red;
            tempFleetData.useNormalBehaviors = false;
            tempFleetData.minimumConfrontation = 20;
            tempMakeUp = new CampaignFleetMakeup();

            // One Buff variable is reused throughout. Each buff is a fresh instance before it is
            // added, so no two makeups share a buff object.
            Buff tempBuff = new Buff();
            tempMakeUp = new CampaignFleetMakeup();
            // One advanced fighter group, starting at the same position as the heavy groups below.
            tempMakeUp.type = "UAdvancedFighterGroup1";
            tempMakeUp.number = 1;
            tempMakeUp.startInPortal = false;
            tempMakeUp.hasSpecialStartPos = true;
            tempMakeUp.specialStartPos = new Vector3(300000, 0, 300000);

            // The armor buff is only added on "normal" (strength .75) and "hard" (strength .5).
            // Any other difficulty string leaves this group without an armor buff.
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                tempBuff = new Buff();
                tempBuff.type = "armorBuff";
                tempBuff.infiniteTime = true;
                if (inGame.campaignData.difficulty == "normal")
                {
                    tempBuff.strength = .75f;
                }
                else if (inGame.campaignData.difficulty == "hard")
                {
                    tempBuff.strength = .5f;
                }
                tempMakeUp.specialBuffs.Add(tempBuff);
            }

            // A weapon buff with no time limit, firing a projectile on a 2-second cooldown.
            tempBuff = new Buff();
            tempBuff.type = "homingMissile";
            tempBuff.infiniteTime = true;
            tempBuff.appliesToWeapons = true;
            tempBuff.cooldownTimerMax = 2f;
            tempBuff.firesProjectile = true;
            tempMakeUp.specialBuffs.Add(tempBuff);

            tempBuff = new Buff();
            tempBuff.type = "XCannon";
            tempBuff.infiniteTime = true;
            tempBuff.appliesToWeapons = true;
            tempBuff.cooldownTimerMax = 1.75f;
            tempBuff.firesProjectile = true;
            tempMakeUp.specialBuffs.Add(tempBuff);

            // The advanced group's fracture buff uses strength2 = 2, while the heavy groups below
            // use 3.
            tempBuff = new Buff();
            tempBuff.type = "fractureShot1";
            tempBuff.infiniteTime = true;
            tempBuff.strength = .5f;
            tempBuff.strength2 = 2f;
            tempBuff.appliesToWeapons = true;
            tempMakeUp.specialBuffs.Add(tempBuff);

            tempBuff = new Buff();
            tempBuff.type = "explosiveShot";
            tempBuff.infiniteTime = true;
            tempBuff.appliesToWeapons = true;

            tempBuff = new Buff();
            tempBuff.type = "phasedShot";
            tempBuff.infiniteTime = true;
            tempBuff.appliesToWeapons = true;

            tempBuff = new Buff();
            tempBuff.type = "doubleProjectiles";
            tempBuff.infiniteTime = true;
            tempBuff.appliesToWeapons = true;
            tempMakeUp.specialBuffs.Add(tempBuff);

            tempFleetData.fleetMakeup.Add(tempMakeUp);

            // Two heavy fighter groups at the same start point. Their buff set has no homing
            // missile: XCannon, fractureShot1, explosiveShot, phasedShot and doubleProjectiles,
            // plus the armor buff on normal or hard.
            tempMakeUp = new CampaignFleetMakeup();
            tempMakeUp.type = "UHeavyFighterGroup";
            tempMakeUp.number = 2;
            tempMakeUp.startInPortal = false;
            tempMakeUp.hasSpecialStartPos = true;
            tempMakeUp.specialStartPos = new Vector3(300000, 0, 300000);

            // Same difficulty rule as for the advanced group: .75 on "normal", .5 on "hard", and
            // nothing for other values.
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                tempBuff = new Buff();
                tempBuff.type = "armorBuff";
                tempBuff.infiniteTime = true;
                if (inGame.campaignData.difficulty == "normal")
                {
                    tempBuff.strength = .75f;
                }
                else if (inGame.campaignData.difficulty == "hard")
                {
                    tempBuff.strength = .5f;
                }
                tempMakeUp.specialBuffs.Add(tempBuff);
            }

            tempBuff = new Buff();
            tempBuff.type = "XCannon";
            tempBuff.infiniteTime = true;
            tempBuff.appliesToWeapons = true;
            tempBuff.cooldownTimerMax = 1.75f;
            tempBuff.firesProjectile = true;
            tempMakeUp.specialBuffs.Add(tempBuff);

            tempBuff = new Buff();
            tempBuff.type = "fractureShot1";
            tempBuff.infiniteTime = true;
            tempBuff.strength = .5f;
            tempBuff.strength2 = 3f;
            tempBuff.appliesToWeapons = true;
            tempMakeUp.specialBuffs.Add(tempBuff);

            tempBuff = new Buff();
            tempBuff.type = "explosiveShot";
            tempBuff.infiniteTime = true;
            tempBuff.appliesToWeapons = true;
            tempMakeUp.specialBuffs.Add(tempBuff);

            tempBuff = new Buff();
            tempBuff.type = "phasedShot";
            tempBuff.infiniteTime = true;
            tempBuff.appliesToWeapons = true;
            tempMakeUp.specialBuffs.Add(tempBuff);

            tempBuff = new Buff();
            tempBuff.type = "doubleProjectiles";
            tempBuff.infiniteTime = true;
            tempBuff.appliesToWeapons = true;
            tempMakeUp.specialBuffs.Add(tempBuff);

            tempFleetData.fleetMakeup.Add(tempMakeUp);

            // enemy1 is added after enemy2, so enemyPlayers holds the command ship fleet first and
            // the fighters second.
            enemyPlayers.Add(tempFleetData);

            // Screen 0, the arrival text. Its only option moves to screen 1.
            CampaignDialogueData dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "Your ships unexpectedly drop into this sector a good distance away from the fleet portal. You immediatly receive a message from an unidentified ship.";

            CampaignDialogueOption optionData = new CampaignDialogueOption();
            optionData.optionText = "1. Continue";
            optionData.resultType = "changeScreen";
            optionData.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            dialogueData.dialogueOptions.Add(optionData);

            dialogueScreens.Add(dialogueData);

            //next screen
            dialogueData = new CampaignDialogueData();
            // Screen 1, the toll demand. Both options change the relationship with "fire hawks",
            // by +2 for paying and -1 for attacking.
            dialogueData.eventDescription = "You've just run into the Fire Hawks' ultimate elite fighter squadron. This is a top secret testing area for our fighter groups with special modifications, so trespassers like you are going to have to pay the toll or be destroyed.";
            dialogueData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]\n ";

            optionData = new CampaignDialogueOption();
            optionData.optionText = "1. Pay the toll (250 credits)";
            optionData.resultType = "changeScreen";
            CampaignFactionAffect factionAffect = new CampaignFactionAffect();
            factionAffect.factionName = "fire hawks";
            factionAffect.relationshipChange = 2;
            optionData.factionAffects.Add(factionAffect);
            // Paying requires a spendCredits condition of 250 and leads to screen 3.
            CampaignDialogueCondition conditionData = new CampaignDialogueCondition();
            conditionData.type = "spendCredits";
            conditionData.creditsToSpend = 250;
            optionData.conditions.Add(conditionData);
            optionData.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 1));
            dialogueData.dialogueOptions.Add(optionData);

            optionData = new CampaignDialogueOption();
            optionData.optionText = "2. Attack the enemy fleet";
            optionData.resultType = "changeScreen";
            // Attacking leads to screen 2, where the battle itself is started.
            optionData.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
            factionAffect = new CampaignFactionAffect();
            factionAffect.factionName = "fire hawks";
            factionAffect.relationshipChange = -1;
            optionData.factionAffects.Add(factionAffect);
            dialogueData.dialogueOptions.Add(optionData);

            dialogueScreens.Add(dialogueData);

            //next screen
            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "Once you've been defeated, if you have any ships left when we're done with you, make sure you tell everyone around that the Fire Hawks are unbeatable.";
            dialogueData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]\n ";

            // Screen 2's battle option. Trigger set 1 ties it to every trigger below, since all of
            // them list set 1. The battle outcomes copy the same set number from this option.
            optionData = new CampaignDialogueOption();
            optionData.optionText = "1. Battle";
            optionData.resultType = "battle";
            optionData.triggerSet = 1;
            // In this battle enemy1, the fighters, are the enemy, while enemy2, the command ship,
            // is listed as an ally.
            optionData.enemiesList.Add("enemy1");
            optionData.alliesList.Add("enemy2");
            optionData.changeSpawnPosition = true;
            // The player's fleet is moved to this spawn point. commandShipDestroyed2 later flies
            // the camera back to the same point.
            optionData.spawnPosition = new Vector3(-600000, 0, -600000);

            CampaignBattleOutcome outcomeData = new CampaignBattleOutcome();
            outcomeData.triggerSet = optionData.triggerSet;
            outcomeData.reconDescription = "Empty sector";

            // The victory outcome first shows the dialogue built by
            // InitDialogue("battleResultsMessage1", 4) and then an "Empty sector" screen. The 4
            // matches the position of the rewards screen added below.
            outcomeData.outcomeConditionTriggers.Add("victoryConditions");
            CampaignDialogueData subDialogueData = new CampaignDialogueData();
            subDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);
            outcomeData.resultDialogueData.Add(subDialogueData);

            subDialogueData = new CampaignDialogueData();
            subDialogueData.eventDescription = "Empty sector";
            CampaignDialogueOption subOptionData = new CampaignDialogueOption();
            subOptionData.optionText = "1. Continue";
            subOptionData.resultType = "continue";
            subDialogueData.dialogueOptions.Add(subOptionData);
            outcomeData.resultDialogueData.Add(subDialogueData);

            dialogueData.battleOutcomes.Add(outcomeData);

            outcomeData = new CampaignBattleOutcome();
            outcomeData.triggerSet = optionData.triggerSet;
            outcomeData.reconDescription = "Empty sector";

            // The defeat outcome uses InitDialogue("battleResults1", 0) in place of the victory
            // message, followed by the same kind of "Empty sector" screen.
            outcomeData.outcomeConditionTriggers.Add("defeatConditions");
            subDialogueData = new CampaignDialogueData();
            subDialogueData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            outcomeData.resultDialogueData.Add(subDialogueData);

            subDialogueData = new CampaignDialogueData();
            subDialogueData.eventDescription = "Empty sector";
            subOptionData = new CampaignDialogueOption();
            subOptionData.optionText = "1. Continue";
            subOptionData.resultType = "continue";
            subDialogueData.dialogueOptions.Add(subOptionData);
            outcomeData.resultDialogueData.Add(subDialogueData);

            dialogueData.battleOutcomes.Add(outcomeData);

            // The battle option is added only after both outcomes are attached to the screen. The
            // outcomes hang off the screen, not off the option.
            dialogueData.dialogueOptions.Add(optionData);

            //overwriding option data of the first
            optionData = new CampaignDialogueOption();
            optionData.optionText = "2. Continue";
            optionData.resultType = "continue";

            dialogueScreens.Add(dialogueData);

            //next screen
            dialogueData = new CampaignDialogueData();
            // Screen 3, reached by paying the toll. Its single option just continues, and it
            // carries one outcome whose only follow-up is an "Empty sector" screen.
            dialogueData.eventDescription = "I see you made the smart choice.\n\nGo on then, we'll find a better target for testing our new weapons.";
            dialogueData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]\n ";

            optionData = new CampaignDialogueOption();
            optionData.optionText = "1. Continue";
            optionData.resultType = "continue";

            outcomeData = new CampaignBattleOutcome();
            outcomeData.triggerSet = optionData.triggerSet;
            outcomeData.reconDescription = "Empty sector";

            subDialogueData = new CampaignDialogueData();
            subDialogueData.eventDescription = "Empty sector";
            subOptionData = new CampaignDialogueOption();
            subOptionData.optionText = "1. Continue";
            subOptionData.resultType = "continue";
            subDialogueData.dialogueOptions.Add(subOptionData);
            outcomeData.resultDialogueData.Add(subDialogueData);

            dialogueData.battleOutcomes.Add(outcomeData);

            dialogueData.dialogueOptions.Add(optionData);

            dialogueScreens.Add(dialogueData);
            
            //final rewards screen
            dialogueData = new CampaignDialogueData();
            // Screen 4, the reward screen that the victory message refers to by position.
            dialogueData.eventDescription = "By examining the wreckage of the elite fighter groups, we have managed salvage 3 unique single unit upgrades for our fleet.";

            optionData = new CampaignDialogueOption();
            optionData.optionText = "1. Continue";
            optionData.resultType = "continue";

            int pickRandy2;
            // Three independent draws from 0 to 5, each mapped to one weapon buff; the last branch
            // covers 5. The draws come from the same generator as the unit selection, so the
            // results depend on the fleet as well as the seed. Draws can repeat: for example, two
            // draws of 1 grant two XCannon buffs.
            for (int h = 0; h < 3; h++)
            {
                pickRandy2 = randy.Next(0, 6);
                if (pickRandy2 == 0)
                {
                    tempBuff = new Buff();
                    tempBuff.type = "homingMissile";
                    tempBuff.infiniteTime = true;
                    tempBuff.appliesToWeapons = true;
                    tempBuff.cooldownTimerMax = 2f;
                    tempBuff.firesProjectile = true;
                }
                else if (pickRandy2 == 1)
                {
                    tempBuff = new Buff();
                    tempBuff.type = "XCannon";
                    tempBuff.infiniteTime = true;
                    tempBuff.appliesToWeapons = true;
                    tempBuff.cooldownTimerMax = 1.75f;
                    tempBuff.firesProjectile = true;
                }
                else if (pickRandy2 == 2)
                {
                    tempBuff = new Buff();
                    tempBuff.type = "fractureShot1";
                    tempBuff.infiniteTime = true;
                    tempBuff.strength = .5f;
                    tempBuff.strength2 = 2f;
                    tempBuff.appliesToWeapons = true;
                }
                else if (pickRandy2 == 3)
                {
                    tempBuff = new Buff();
                    tempBuff.type = "explosiveShot";
                    tempBuff.infiniteTime = true;
                    tempBuff.appliesToWeapons = true;
                }
                else if (pickRandy2 == 4)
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
                // Every drawn buff is attached to the screen's Continue option through
                // specialBuffsToGive.
                optionData.specialBuffsToGive.Add(tempBuff);
            }

            dialogueData.dialogueOptions.Add(optionData);

            dialogueScreens.Add(dialogueData);

            //empty rewards screen
            dialogueData = new CampaignDialogueData();
            // Screen 5, a plain screen with one Continue option.
            dialogueData.eventDescription = "There is nothing interesting in this sector.";

            optionData = new CampaignDialogueOption();
            optionData.optionText = "1. Continue";
            optionData.resultType = "continue";

            dialogueData.dialogueOptions.Add(optionData);

            dialogueScreens.Add(dialogueData);

            //Actual Trigger Code Below Here

            Trigger introMessageTrigger = new Trigger();

            // This trigger has no conditions added. Its results switch the fighters' AI off, send
            // every enemy1 unit on the map to attack-move toward the origin, and show two message
            // panels.
            introMessageTrigger.idString = "introMessage";

            introMessageTrigger.triggerSets.Add(1);

            TriggerResultActivateAI tempResultActivateAI = new TriggerResultActivateAI();
            tempResultActivateAI.owner = "enemy1";
            tempResultActivateAI.activeState = false;
            introMessageTrigger.results.Add(tempResultActivateAI);

            TriggerResultOrderUnits tempResultOrderUnits = new TriggerResultOrderUnits();
            tempResultOrderUnits.orderType = "attackMove";
            tempResultOrderUnits.destination = new Vector3(0, 0, 0);
            tempResultOrderUnits.isFormationAttack = false;
            tempResultOrderUnits.updateSelectedIDs = true;
            tempResultOrderUnits.clearMoveOrders = true;
            // Whole-map selection that matches by player only, so every unit owned by enemy1
            // receives the order whatever its type.
            tempResultOrderUnits.triggerUpdateSelectedIDs.entireMap = true;
            tempResultOrderUnits.triggerUpdateSelectedIDs.matchType = false;
            tempResultOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
            introMessageTrigger.results.Add(tempResultOrderUnits);

            TriggerResultDisplayMessagePanel tempResultDisplay = new TriggerResultDisplayMessagePanel();
            tempResultDisplay.Init(inGame);
            tempResultDisplay.titleString = " ";
            tempResultDisplay.messageString = "";
            // First panel: a portrait image with an empty message, lasting 7 seconds.
            tempResultDisplay.imageString = "[image][18][7.0][Union1][n][L][.025]\n ";
            tempResultDisplay.buttonString = "Close";
            tempResultDisplay.scale = 1;
            tempResultDisplay.typeText = false;
            tempResultDisplay.typingSpeed = 90f;
            tempResultDisplay.timeRemaining = 7;
            tempResultDisplay.fontSize = .9f;
            tempResultDisplay.fontType = (int)FontType.basicFont;
            tempResultDisplay.infiniteTime = false;
            tempResultDisplay.heightScale = .575f;
            tempResultDisplay.widthScale = .5f;
            tempResultDisplay.textColor = new Color(241, 227, 159);
            tempResultDisplay.bottomMargin = 0;
            tempResultDisplay.bottomMargin2 = .025f;
            tempResultDisplay.topMargin = .085f;
            tempResultDisplay.topMargin2 = 0;
            tempResultDisplay.textUsesBorders = false;
            introMessageTrigger.results.Add(tempResultDisplay);

            // Second panel: the player's line of text, also lasting 7 seconds, in a wider, shorter
            // box shifted by backgroundOffset.
            tempResultDisplay = new TriggerResultDisplayMessagePanel();
            tempResultDisplay.Init(inGame);
            tempResultDisplay.titleString = "";
            tempResultDisplay.messageString = "Only a few fighter groups? That doesn't look so bad.";
            tempResultDisplay.buttonString = "Close";
            tempResultDisplay.scale = 1;
            tempResultDisplay.typeText = false;
            tempResultDisplay.typingSpeed = 90f;
            tempResultDisplay.timeRemaining = 7;
            tempResultDisplay.fontSize = 1;
            tempResultDisplay.fontType = (int)FontType.basicFont;
            tempResultDisplay.infiniteTime = false;
            tempResultDisplay.heightScale = .2f;
            tempResultDisplay.widthScale = .75f;
            tempResultDisplay.textColor = new Color(241, 227, 159);
            tempResultDisplay.bottomMargin = 0f;
            tempResultDisplay.topMargin = 0f;
            tempResultDisplay.backgroundOffset = new Vector2(.1375f, 0f);
            tempResultDisplay.textUsesBorders = false;
            tempResultDisplay.textScrollArrowScale = 0f;

            introMessageTrigger.results.Add(tempResultDisplay);

            triggers.Add(introMessageTrigger);

            Trigger introMessageTrigger2 = new Trigger();

            // Intro camera: hides the interface and blocks input, then runs two camera orders in
            // sequence.
            introMessageTrigger2.idString = "cameraIntro";

            introMessageTrigger2.triggerSets.Add(1);

            TriggerResultHideInterface tempResultHide = new TriggerResultHideInterface();
            tempResultHide.hide = true;
            introMessageTrigger2.results.Add(tempResultHide);

            TriggerResultAllowInput tempAllowInput = new TriggerResultAllowInput();
            tempAllowInput.allow = false;
            introMessageTrigger2.results.Add(tempAllowInput);

            TriggerResultCameraMove tempCameraMove = new TriggerResultCameraMove();

            CameraMoveOrder tempCameraOrder = new CameraMoveOrder();
            tempCameraOrder = new CameraMoveOrder();
            // A 0.01-second move, which in effect jumps the camera to this point.
            tempCameraOrder.endPos = new Vector3(200000, 0, 200000);
            tempCameraOrder.clockwise = 1;
            tempCameraOrder.speed = 100;
            tempCameraOrder.zoomSpeed = 25;
            tempCameraOrder.endZoom = new Vector3(0, 200000, -200000);
            tempCameraOrder.useTime = true;
            tempCameraOrder.time = 0.01f;
            tempCameraMove.moveOrders.Add(tempCameraOrder);

            tempCameraOrder = new CameraMoveOrder();
            // A 12-second glide to a point near the command ship's start position.
            tempCameraOrder.endPos = new Vector3(90000, 0, 90000);
            tempCameraOrder.speed = 100;
            tempCameraOrder.zoomSpeed = 25;
            tempCameraOrder.endZoom = new Vector3(0, 200000, -200000);
            tempCameraOrder.useTime = true;
            tempCameraOrder.time = 12f;
            tempCameraMove.moveOrders.Add(tempCameraOrder);

            introMessageTrigger2.results.Add(tempCameraMove);

            triggers.Add(introMessageTrigger2);

            Trigger introMessageTrigger3 = new Trigger();

            // Waits for cameraIntro to complete, then shows the interface again and turns the
            // fighters' AI back on. It does not restore input; in this method only
            // commandShipDestroyed3 sets allow to true.
            introMessageTrigger3.idString = "skipIntro2";

            introMessageTrigger3.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tempConditionTrigersCompleted = new TriggerConditionTriggersCompleted();
            tempConditionTrigersCompleted.triggerStrings.Add("cameraIntro");
            introMessageTrigger3.conditions.Add(tempConditionTrigersCompleted);

            tempResultHide = new TriggerResultHideInterface();
            tempResultHide.hide = false;
            introMessageTrigger3.results.Add(tempResultHide);

            tempResultActivateAI = new TriggerResultActivateAI();
            tempResultActivateAI.owner = "enemy1";
            tempResultActivateAI.activeState = true;
            introMessageTrigger3.results.Add(tempResultActivateAI);

            // The trigger lists its own id for satisfaction.
            TriggerResultSatisfyTrigger tempResultSatTrigger = new TriggerResultSatisfyTrigger();
            tempResultSatTrigger.triggerStrings.Add("skipIntro2");

            introMessageTrigger3.results.Add(tempResultSatTrigger);

            triggers.Add(introMessageTrigger3);

            // Watches for CommandShip units within 200000 of the command ship's start point,
            // whatever their owner. Once they are destroyed it shows a two-panel message lasting
            // 12 seconds.
            Trigger commandShipDestroyedTrigger = new Trigger();
            commandShipDestroyedTrigger.idString = "commandShipDestroyed";
            commandShipDestroyedTrigger.triggerSets.Add(1);

            TriggerConditionUnitsDestroyed tempCondition = new TriggerConditionUnitsDestroyed();
            tempCondition.updateSelectedIDs = true;
            tempCondition.triggerUpdateSelectedIDs.entireMap = false;
            tempCondition.triggerUpdateSelectedIDs.position = new Vector3(100000, 0, 100000);
            tempCondition.triggerUpdateSelectedIDs.radius = 200000;
            tempCondition.triggerUpdateSelectedIDs.matchType = true;
            tempCondition.triggerUpdateSelectedIDs.matchPlayer = false;
            tempCondition.triggerUpdateSelectedIDs.unitTypes.Add("CommandShip");
            commandShipDestroyedTrigger.conditions.Add(tempCondition);

            tempResultDisplay = new TriggerResultDisplayMessagePanel();
            tempResultDisplay.Init(inGame);
            tempResultDisplay.titleString = "Fire Hawks";
            tempResultDisplay.messageString = "";
            tempResultDisplay.imageString = "[image][18][7.0][Pirate1][n][L][.025]\n ";
            tempResultDisplay.buttonString = "Close";
            tempResultDisplay.scale = 1;
            tempResultDisplay.typeText = false;
            tempResultDisplay.typingSpeed = 90f;
            tempResultDisplay.timeRemaining = 12;
            tempResultDisplay.fontSize = .9f;
            tempResultDisplay.fontType = (int)FontType.basicFont;
            tempResultDisplay.infiniteTime = false;
            tempResultDisplay.heightScale = .575f;
            tempResultDisplay.widthScale = .5f;
            tempResultDisplay.textColor = new Color(241, 227, 159);
            tempResultDisplay.bottomMargin = 0;
            tempResultDisplay.bottomMargin2 = .025f;
            tempResultDisplay.topMargin = .085f;
            tempResultDisplay.topMargin2 = 0;
            tempResultDisplay.textUsesBorders = false;
            commandShipDestroyedTrigger.results.Add(tempResultDisplay);

            tempResultDisplay = new TriggerResultDisplayMessagePanel();
            tempResultDisplay.Init(inGame);
            tempResultDisplay.titleString = "";
            tempResultDisplay.messageString = "Ha Ha Ha! I told you I put some special upgrades on these fighters. In fact I might have gone a little bit overboard...";
            tempResultDisplay.buttonString = "Close";
            tempResultDisplay.scale = 1;
            tempResultDisplay.typeText = false;
            tempResultDisplay.typingSpeed = 90f;
            tempResultDisplay.timeRemaining = 12;
            tempResultDisplay.fontSize = 1;
            tempResultDisplay.fontType = (int)FontType.basicFont;
            tempResultDisplay.infiniteTime = false;
            tempResultDisplay.heightScale = .4f;
            tempResultDisplay.widthScale = .75f;
            tempResultDisplay.textColor = new Color(241, 227, 159);
            tempResultDisplay.bottomMargin = 0f;
            tempResultDisplay.topMargin = 0f;
            tempResultDisplay.backgroundOffset = new Vector2(.1375f, 0f);
            tempResultDisplay.textUsesBorders = false;
            tempResultDisplay.textScrollArrowScale = 0f;
            commandShipDestroyedTrigger.results.Add(tempResultDisplay);

            triggers.Add(commandShipDestroyedTrigger);

            // Same destroyed condition plus a 3.5-second system timer. It then moves the camera
            // over 1 second back to the player's spawn point, with absolute rotation set to zero.
            Trigger commandShipDestroyedTrigger2 = new Trigger();
            commandShipDestroyedTrigger2.idString = "commandShipDestroyed2";
            commandShipDestroyedTrigger2.triggerSets.Add(1);

            tempCondition = new TriggerConditionUnitsDestroyed();
            tempCondition.updateSelectedIDs = true;
            tempCondition.triggerUpdateSelectedIDs.entireMap = false;
            tempCondition.triggerUpdateSelectedIDs.position = new Vector3(100000, 0, 100000);
            tempCondition.triggerUpdateSelectedIDs.radius = 200000;
            tempCondition.triggerUpdateSelectedIDs.matchType = true;
            tempCondition.triggerUpdateSelectedIDs.matchPlayer = false;
            tempCondition.triggerUpdateSelectedIDs.unitTypes.Add("CommandShip");
            commandShipDestroyedTrigger2.conditions.Add(tempCondition);

            TriggerConditionTimer tempConditionTimer = new TriggerConditionTimer();
            tempConditionTimer.timeRemaining = 3.5f;
            tempConditionTimer.tiedToSystem = true;
            commandShipDestroyedTrigger2.conditions.Add(tempConditionTimer);

            tempCameraMove = new TriggerResultCameraMove();

            tempCameraOrder = new CameraMoveOrder();
            tempCameraOrder = new CameraMoveOrder();
            tempCameraOrder.endPos = new Vector3(-600000, 0, -600000);
            tempCameraOrder.endRot = new Vector3(0, 0, 0);
            tempCameraOrder.absoluteRotation = true;
            tempCameraOrder.speed = 100;
            tempCameraOrder.zoomSpeed = 25;
            tempCameraOrder.endZoom = new Vector3(0, 200000, -200000);
            tempCameraOrder.useTime = true;
            tempCameraOrder.time = 1f;
            tempCameraMove.moveOrders.Add(tempCameraOrder);

            commandShipDestroyedTrigger2.results.Add(tempCameraMove);

            triggers.Add(commandShipDestroyedTrigger2);

            // Same destroyed condition with a 4.6-second timer, after which input is allowed
            // again. 4.6 is just past 3.5 plus the 1-second camera move (4.5).
            Trigger commandShipDestroyedTrigger3 = new Trigger();
            commandShipDestroyedTrigger3.idString = "commandShipDestroyed3";
            commandShipDestroyedTrigger3.triggerSets.Add(1);

            tempCondition = new TriggerConditionUnitsDestroyed();
            tempCondition.updateSelectedIDs = true;
            tempCondition.triggerUpdateSelectedIDs.entireMap = false;
            tempCondition.triggerUpdateSelectedIDs.position = new Vector3(100000, 0, 100000);
            tempCondition.triggerUpdateSelectedIDs.radius = 200000;
            tempCondition.triggerUpdateSelectedIDs.matchType = true;
            tempCondition.triggerUpdateSelectedIDs.matchPlayer = false;
            tempCondition.triggerUpdateSelectedIDs.unitTypes.Add("CommandShip");
            commandShipDestroyedTrigger3.conditions.Add(tempCondition);

            tempConditionTimer = new TriggerConditionTimer();
            tempConditionTimer.timeRemaining = 4.6f;
            tempConditionTimer.tiedToSystem = true;
            commandShipDestroyedTrigger3.conditions.Add(tempConditionTimer);

            tempAllowInput = new TriggerResultAllowInput();
            tempAllowInput.allow = true;
            commandShipDestroyedTrigger3.results.Add(tempAllowInput);

            triggers.Add(commandShipDestroyedTrigger3);

            // When player units go into a portal, the message shown by the "defeatConditions"
            // trigger is changed to a "You have escaped." game-over message.
            Trigger unitsIntoPortalTrigger = new Trigger();
            unitsIntoPortalTrigger.idString = "unitsIntoPortal";
            unitsIntoPortalTrigger.triggerSets.Add(1);

            TriggerConditionUnitsIntoPortal tempConditionUnitsPortal = new TriggerConditionUnitsIntoPortal();
            tempConditionUnitsPortal.owner = "player";
            unitsIntoPortalTrigger.conditions.Add(tempConditionUnitsPortal);

            TriggerResultChangeEndMessage tempResultEndMessage = new TriggerResultChangeEndMessage();
            tempResultEndMessage.targetTrigger = "defeatConditions";
            tempResultEndMessage.titleString = "Game Over";
            tempResultEndMessage.messageString = "You have escaped.";
            unitsIntoPortalTrigger.results.Add(tempResultEndMessage);

            triggers.Add(unitsIntoPortalTrigger);
        }
    }
}
