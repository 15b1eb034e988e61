/*
 * Builds two neutral-station campaign nodes by filling in the level settings, store, fleets,
 * dialogue screens and battle triggers of a CampaignNodeData. Each method appends screens to
 * dialogueScreens in order, and options jump between screens by index, so the position of every
 * Add call is part of the data. NodeNeutralStation1 sets up a shop menu with purchase and repair
 * sub-screens. NodeNeutralStationUnderAttack1 adds a neutral station fleet and a pirate fleet that
 * arrives in waves. It also offers three opening choices whose battles run under trigger sets 1, 2
 * or 3, and builds result screen chains for each outcome. Its triggers pause play, announce waves,
 * switch the station's team and detect defeat.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Sets up a station node that is only a shop. It sizes and types the level, prepares the
        /// store, then appends four screens: the menu at index 0 leads to the purchase screen at 1
        /// and the repair screen at 2, and both of those return to 0.
        /// </summary>
        public void NodeNeutralStation1(Game1 inGame, int inSeed)
        {
            // The map settings are filled in even though none of this node's options has the
            // "battle" result type; the under-attack node uses the same type string with a 3200000
            // square instead.
            levelTypeString = "campaignSkirmishBase";

            levelSystemWidth = 3584000;
            levelSystemLength = 3584000;

            levelType = 1;

            // The store is prepared before any screen is added; the purchase and repair screens
            // below hold no item data of their own, only a specialType.
            SetupStore(inGame);

            // Screen 0, the station menu. The first number in each CampaignPossibleNextScreen is
            // an index into dialogueScreens, so option 1 goes to the purchase screen added second
            // and option 2 to the repair screen added third; 1.0 is the value used whenever an
            // option lists a single target.
            CampaignDialogueData screen = new CampaignDialogueData();
            screen.eventDescription = "You have encountered a neutral station.";

            CampaignDialogueOption purchase = new CampaignDialogueOption();
            purchase.optionText = "1. Purchase Ships";
            purchase.resultType = "changeScreen";
            purchase.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            screen.dialogueOptions.Add(purchase);

            CampaignDialogueOption repair = new CampaignDialogueOption();
            repair.optionText = "2. Repair Ships";
            repair.resultType = "changeScreen";
            repair.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1.0f));
            screen.dialogueOptions.Add(repair);

            CampaignDialogueOption cont = new CampaignDialogueOption();
            cont.optionText = "3. Continue";
            // In this file, options with the "continue" result type are never given
            // possibleNextScreens entries, unlike every "changeScreen" option.
            cont.resultType = "continue";
            screen.dialogueOptions.Add(cont);

            dialogueScreens.Add(screen);

            // Screen 1: the empty description and the "purchaseShips1" special type mark the
            // purchase screen. Both options return to screen 0 and differ only in specialType,
            // "purchase" on confirm and "cancelPurchase" on cancel.
            screen = new CampaignDialogueData();
            screen.eventDescription = "";
            screen.specialType = "purchaseShips1";

            purchase = new CampaignDialogueOption();
            purchase.optionText = "1. Confirm Purchases";
            purchase.resultType = "changeScreen";
            purchase.specialType = "purchase";
            purchase.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1.0f));
            screen.dialogueOptions.Add(purchase);

            cont = new CampaignDialogueOption();
            cont.optionText = "2. Cancel";
            cont.resultType = "changeScreen";
            cont.specialType = "cancelPurchase";
            cont.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1.0f));
            screen.dialogueOptions.Add(cont);

            dialogueScreens.Add(screen);

            // Screen 2, the repair screen, follows the same pattern, except that only the confirm
            // option carries a specialType ("repair"); Cancel simply returns to screen 0.
            screen = new CampaignDialogueData();
            screen.eventDescription = "";
            screen.specialType = "repairShips1";

            repair = new CampaignDialogueOption();
            repair.optionText = "1. Confirm Repair";
            repair.resultType = "changeScreen";
            repair.specialType = "repair";
            repair.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1.0f));
            screen.dialogueOptions.Add(repair);

            cont = new CampaignDialogueOption();
            cont.optionText = "2. Cancel";
            cont.resultType = "changeScreen";
            cont.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1.0f));
            screen.dialogueOptions.Add(cont);

            dialogueScreens.Add(screen);

            // Screen 3 repeats screen 0 option for option, and its purchase and repair options
            // also point to indices 1 and 2.
            screen = new CampaignDialogueData();
            screen.eventDescription = "You have encountered a neutral station.";

            purchase = new CampaignDialogueOption();
            purchase.optionText = "1. Purchase Ships";
            purchase.resultType = "changeScreen";
            purchase.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            screen.dialogueOptions.Add(purchase);

            repair = new CampaignDialogueOption();
            repair.optionText = "2. Repair Ships";
            repair.resultType = "changeScreen";
            repair.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1.0f));
            screen.dialogueOptions.Add(repair);

            cont = new CampaignDialogueOption();
            cont.optionText = "3. Continue";
            cont.resultType = "continue";
            screen.dialogueOptions.Add(cont);

            dialogueScreens.Add(screen);
        }

        /// <summary>
        /// Sets up a station under pirate attack. Screen 0 offers three choices: defend the station
        /// (trigger set 1), slip past (an even split between screen 1, a forced fight under set 2,
        /// and screen 2, a clean escape), or fight pirates and station together (set 3). Each
        /// battle option carries CampaignBattleOutcome entries with their own result screen chains,
        /// and the triggers at the end are filtered by the same set numbers.
        /// </summary>
        public void NodeNeutralStationUnderAttack1(Game1 inGame, int inSeed)
        {
            // The same two strings and the 3200000 size are copied onto the set 2 battle option,
            // which also turns on changeLevelType, so edits here should be mirrored there.
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "neutralBase1";

            levelSystemWidth = 3200000;
            levelSystemLength = 3200000;

            levelType = 1;

            SetupStore(inGame);

            // The station's fleet, owner "neutral1" on team 1. Options and triggers refer to it by
            // this owner string: option 3 lists it as an enemy, and the changeTeam trigger moves
            // it to team 3.
            CampaignFleetData townFleet = new CampaignFleetData();
            townFleet.owner = "neutral1";
            townFleet.faction = "empire";
            townFleet.color = Color.Yellow;
            townFleet.team = 1;
            townFleet.hasFleetPortal = false;
            townFleet.useNormalBehaviors = false;
            townFleet.productionEnabled = true;

            // Credits, ore and tech level are given explicitly, with usesDefaultStartingResources
            // turned off alongside them.
            townFleet.startingCredits = 5000;
            townFleet.startingOre = 5000;
            townFleet.usesDefaultStartingResources = false;
            townFleet.startingTechLevel = 2;

            // This fleet sets minimumDefense and minimumConfrontation to 20, while the pirate
            // fleet sets minimumAggression instead of minimumDefense; both fleets turn
            // useNormalBehaviors off.
            townFleet.minimumDefense = 20;
            townFleet.minimumConfrontation = 20;


            // The fighter groups are given by percent, while the command center below has percent
            // 0 and number 1, so it is specified by count rather than by share.
            CampaignFleetMakeup makeUp1 = new CampaignFleetMakeup();
            makeUp1.type = "UFighterGroup";
            makeUp1.percent = 0.10f;
            townFleet.fleetMakeup.Add(makeUp1);
            makeUp1 = new CampaignFleetMakeup();
            makeUp1.type = "UHeavyFighterGroup";
            makeUp1.percent = 0.10f;
            townFleet.fleetMakeup.Add(makeUp1);

            // The station itself: one CommandCenter placed at the origin through
            // hasSpecialStartPos, with subsystem buildings each given an offset vector. The
            // alliedStationDestroyed trigger and the set 1 and 2 defeat precondition watch for
            // destroyed units of this CommandCenter type.
            makeUp1 = new CampaignFleetMakeup();
            makeUp1.type = "CommandCenter";
            makeUp1.percent = 0.0f;
            makeUp1.number = 1;
            makeUp1.hasSpecialStartPos = true;
            makeUp1.specialStartPos = new Vector3(0, 0, 0);
            SubSystemBuilding refinery2 = new SubSystemBuilding();
            refinery2.type = "reactor";
            refinery2.offset = new Vector3(-20000, 0, 50000);
            makeUp1.subSystemBuildings.Add(refinery2);
            makeUp1.subSystemBuildings.Add(refinery2);
            refinery2 = new SubSystemBuilding();
            refinery2.type = "colonyStation";
            refinery2.offset = new Vector3(-50000, 0, 0);
            makeUp1.subSystemBuildings.Add(refinery2);
            refinery2 = new SubSystemBuilding();
            refinery2.type = "repairBay";
            refinery2.offset = new Vector3(-50000, 0, 0);
            makeUp1.subSystemBuildings.Add(refinery2);
            refinery2 = new SubSystemBuilding();
            refinery2.type = "refinery";
            refinery2.offset = new Vector3(-50000, 0, -50000);
            makeUp1.subSystemBuildings.Add(refinery2);
            townFleet.fleetMakeup.Add(makeUp1);

            // Although neutral, the station fleet goes into enemyPlayers with the pirates. Only
            // option 3 names "neutral1" in its enemiesList; option 1 and the set 2 battle name
            // only "enemy1".
            enemyPlayers.Add(townFleet);

            // The pirate fleet, owner "enemy1" on team 2. Every makeup entry starts in a portal,
            // and timeToSpawn groups the entries into three waves: fighter and heavy fighter
            // groups at 10 with percent 0.40, the same two types at 50 with 0.25, and two frigate
            // groups at 90.
            CampaignFleetData unionFleet = new CampaignFleetData();
            unionFleet.owner = "enemy1";
            unionFleet.faction = "union";
            unionFleet.team = 2;
            unionFleet.color = Color.Red;
            unionFleet.useNormalBehaviors = false;

            unionFleet.minimumAggression = 20;
            unionFleet.minimumConfrontation = 20;

            CampaignFleetMakeup makeUp = new CampaignFleetMakeup();
            makeUp.type = "UFighterGroup";
            makeUp.percent = 0.40f;
            makeUp.startInPortal = true;
            makeUp.timeToSpawn = 10.0f;
            unionFleet.fleetMakeup.Add(makeUp);
            makeUp = new CampaignFleetMakeup();
            makeUp.type = "UHeavyFighterGroup";
            makeUp.percent = 0.40f;
            makeUp.startInPortal = true;
            makeUp.timeToSpawn = 10.0f;
            unionFleet.fleetMakeup.Add(makeUp);

            makeUp = new CampaignFleetMakeup();
            makeUp.type = "UFighterGroup";
            makeUp.percent = 0.25f;
            makeUp.startInPortal = true;
            makeUp.timeToSpawn = 50.0f;
            unionFleet.fleetMakeup.Add(makeUp);
            makeUp = new CampaignFleetMakeup();
            makeUp.type = "UHeavyFighterGroup";
            makeUp.percent = 0.25f;
            makeUp.startInPortal = true;
            makeUp.timeToSpawn = 50.0f;
            unionFleet.fleetMakeup.Add(makeUp);

            // Wave 3 brings the frigate groups at 90, the latest spawn time in this fleet.
            makeUp = new CampaignFleetMakeup();
            makeUp.type = "frigate1GroupU";
            makeUp.percent = 0.25f;
            makeUp.startInPortal = true;
            makeUp.timeToSpawn = 90.0f;
            unionFleet.fleetMakeup.Add(makeUp);
            makeUp = new CampaignFleetMakeup();
            makeUp.type = "frigate3GroupU";
            makeUp.percent = 0.25f;
            makeUp.startInPortal = true;
            makeUp.timeToSpawn = 90.0f;
            unionFleet.fleetMakeup.Add(makeUp);

            enemyPlayers.Add(unionFleet);

            // Screen 0, the encounter. Each option is added to the screen only after its outcomes
            // are built, so the on-screen order is defend, pass, attack both, matching the "1.",
            // "2." and "3." labels.
            CampaignDialogueData screen = new CampaignDialogueData();
            screen.eventDescription = "The civilian base in this sector has sent out a distress signal. It is under attack by pirates.";

            // Defend: a battle under trigger set 1 against "enemy1" only, so only triggers that
            // list set 1 run in it. The outcomes below copy battle.triggerSet, which ties them to
            // this option.
            CampaignDialogueOption battle = new CampaignDialogueOption();
            battle.optionText = "1. Attempt to defend the base from the pirate attack";
            battle.resultType = "battle";
            battle.triggerSet = 1;
            battle.enemiesList.Add("enemy1");
            battle.conditionsDefeat = 0;

            // Victory outcome, selected through the "victoryConditions" trigger id. Its
            // resultDialogueData chain is an InitDialogue results screen, a thank-you screen, the
            // purchase screen, the repair screen and the allied station menu, in that order.
            CampaignBattleOutcome outcome;
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = battle.triggerSet;
            outcome.reconDescription = "A neutral base is located in this sector.";
            outcome.outcomeConditionTriggers.Add("victoryConditions");
            CampaignDialogueData resultScreen;
            resultScreen = new CampaignDialogueData();
            resultScreen.InitDialogue(inGame, inSeed, "battleResultsStore1", 4);
            outcome.resultDialogueData.Add(resultScreen);
            // The targets work if the node's three screens sit at 0-2 and these five follow at
            // 3-7: 3 results, 4 thanks, 5 purchase, 6 repair, 7 menu. So resultStartNum is the
            // purchase screen, +1 is repair and +2 is the menu. Adding a screen to
            // dialogueScreens, or before the purchase screen here, would shift all of these
            // targets.
            int resultStartNum = 5;
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "The space station is grateful for your help in driving off the attacking pirate fleet. You can now buy or sell ships or purchase repairs for your fleet.";
            CampaignDialogueOption resultCont = new CampaignDialogueOption();
            resultCont.optionText = "1. Continue to Store";
            resultCont.resultType = "changeScreen";
            // Continue to Store goes to resultStartNum + 2 = 7, the station menu, not straight to
            // the purchase screen.
            resultCont.possibleNextScreens.Add(new CampaignPossibleNextScreen(resultStartNum + 2, 1.0f));
            resultScreen.dialogueOptions.Add(resultCont);
            outcome.resultDialogueData.Add(resultScreen);

            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "";
            resultScreen.specialType = "purchaseShips1";

            // Confirm and Cancel both send the player back to the menu at resultStartNum + 2, as
            // do the two repair options below.
            CampaignDialogueOption purchase = new CampaignDialogueOption();
            purchase.optionText = "1. Confirm Purchases";
            purchase.resultType = "changeScreen";
            purchase.specialType = "purchase";
            purchase.possibleNextScreens.Add(new CampaignPossibleNextScreen(resultStartNum + 2, 1.0f));
            resultScreen.dialogueOptions.Add(purchase);

            CampaignDialogueOption cont = new CampaignDialogueOption();
            cont.optionText = "2. Cancel";
            cont.resultType = "changeScreen";
            cont.specialType = "cancelPurchase";
            cont.possibleNextScreens.Add(new CampaignPossibleNextScreen(resultStartNum + 2, 1.0f));
            resultScreen.dialogueOptions.Add(cont);

            outcome.resultDialogueData.Add(resultScreen);

            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "";
            resultScreen.specialType = "repairShips1";

            CampaignDialogueOption repair = new CampaignDialogueOption();
            repair.optionText = "1. Confirm Repair";
            repair.resultType = "changeScreen";
            repair.specialType = "repair";
            repair.possibleNextScreens.Add(new CampaignPossibleNextScreen(resultStartNum + 2, 1.0f));
            resultScreen.dialogueOptions.Add(repair);

            cont = new CampaignDialogueOption();
            cont.optionText = "2. Cancel";
            cont.resultType = "changeScreen";
            cont.possibleNextScreens.Add(new CampaignPossibleNextScreen(resultStartNum + 2, 1.0f));
            resultScreen.dialogueOptions.Add(cont);

            outcome.resultDialogueData.Add(resultScreen);

            // The post-battle menu: purchase targets resultStartNum, repair targets resultStartNum
            // + 1, and Continue ends the chain. Its text says "allied station" where the shop node
            // says "neutral station".
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "You have encountered an allied station.";

            purchase = new CampaignDialogueOption();
            purchase.optionText = "1. Purchase Ships";
            purchase.resultType = "changeScreen";
            purchase.possibleNextScreens.Add(new CampaignPossibleNextScreen(resultStartNum, 1.0f));
            resultScreen.dialogueOptions.Add(purchase);

            repair = new CampaignDialogueOption();
            repair.optionText = "2. Repair Ships";
            repair.resultType = "changeScreen";
            repair.possibleNextScreens.Add(new CampaignPossibleNextScreen(resultStartNum + 1, 1.0f));
            resultScreen.dialogueOptions.Add(repair);

            cont = new CampaignDialogueOption();
            cont.optionText = "3. Continue";
            cont.resultType = "continue";
            resultScreen.dialogueOptions.Add(cont);

            outcome.resultDialogueData.Add(resultScreen);

            screen.battleOutcomes.Add(outcome);

            // A loss in which the station was also destroyed, listing both defeatConditions and
            // alliedStationDestroyed. It is added before the outcome that lists only
            // defeatConditions; if outcomes are matched in list order by all of their triggers,
            // this more specific one is found first.
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = battle.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcome.outcomeConditionTriggers.Add("defeatConditions");
            outcome.outcomeConditionTriggers.Add("alliedStationDestroyed");
            resultScreen = new CampaignDialogueData();
            // Like the other loss chains, this one is an InitDialogue results screen, then an
            // explanation, then an "Empty sector" screen that matches the outcome's
            // reconDescription.
            resultScreen.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            outcome.resultDialogueData.Add(resultScreen);
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "Unfortunately the civilian base was destroyed.";
            resultCont = new CampaignDialogueOption();
            resultCont.optionText = "1. Continue";
            resultCont.resultType = "continue";
            resultScreen.dialogueOptions.Add(resultCont);
            outcome.resultDialogueData.Add(resultScreen);
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "Empty sector";
            resultCont = new CampaignDialogueOption();
            resultCont.optionText = "1. Continue";
            resultCont.resultType = "continue";
            resultScreen.dialogueOptions.Add(resultCont);
            outcome.resultDialogueData.Add(resultScreen);

            screen.battleOutcomes.Add(outcome);

            // A loss with only defeatConditions listed; its text says the pirates go on to destroy
            // the station.
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = battle.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcome.outcomeConditionTriggers.Add("defeatConditions");
            resultScreen = new CampaignDialogueData();
            resultScreen.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);
            outcome.resultDialogueData.Add(resultScreen);
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "You failed to stop the pirate fleet. They destroy the neutral station in this sector.";
            resultCont = new CampaignDialogueOption();
            resultCont.optionText = "1. Continue";
            resultCont.resultType = "continue";
            resultScreen.dialogueOptions.Add(resultCont);
            outcome.resultDialogueData.Add(resultScreen);
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "Empty sector";
            resultCont = new CampaignDialogueOption();
            resultCont.optionText = "1. Continue";
            resultCont.resultType = "continue";
            resultScreen.dialogueOptions.Add(resultCont);
            outcome.resultDialogueData.Add(resultScreen);

            screen.battleOutcomes.Add(outcome);
            // The defend option is attached to the screen only after all three of its outcomes are
            // in place.
            screen.dialogueOptions.Add(battle);

            // Pass lists two targets at 0.5 each instead of one target at 1.0: screen 1, where the
            // pirates spot the fleet and force a battle, and screen 2, where the fleet sneaks
            // past.
            CampaignDialogueOption pass = new CampaignDialogueOption();
            pass.optionText = "2. Ignore the signal and attempt to pass while the pirates are distracted.";
            pass.resultType = "changeScreen";
            pass.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.5f));
            pass.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 0.5f));
            screen.dialogueOptions.Add(pass);

            // Attack both: trigger set 3 with both "enemy1" and "neutral1" in enemiesList. The
            // changeTeam trigger, active only in set 3, moves the station to team 3 after 2.5 s,
            // and the set 3 defeat precondition ignores the station's command center.
            battle = new CampaignDialogueOption();
            battle.optionText = "3. Attack both the pirates and the base.";
            battle.resultType = "battle";
            battle.triggerSet = 3;
            battle.enemiesList.Add("enemy1");
            battle.enemiesList.Add("neutral1");
            battle.conditionsDefeat = 0;

            // Neither set 3 outcome adds outcomeConditionTriggers. They differ only in their
            // InitDialogue number (5, then 4) and their text: the first reports success and the
            // second failure.
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = battle.triggerSet;
            outcome.reconDescription = "Empty sector";
            resultScreen = new CampaignDialogueData();
            resultScreen.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            outcome.resultDialogueData.Add(resultScreen);
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "You have managed to defeat the pirate raiders and destroy the neutral station in this sector. Your ships loot what they can and prepare to move on to the next sector.";
            resultCont = new CampaignDialogueOption();
            resultCont.optionText = "1. Continue";
            resultCont.resultType = "continue";
            resultScreen.dialogueOptions.Add(resultCont);
            outcome.resultDialogueData.Add(resultScreen);
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "Empty sector";
            resultCont = new CampaignDialogueOption();
            resultCont.optionText = "1. Continue";
            resultCont.resultType = "continue";
            resultScreen.dialogueOptions.Add(resultCont);
            outcome.resultDialogueData.Add(resultScreen);

            screen.battleOutcomes.Add(outcome);

            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = battle.triggerSet;
            outcome.reconDescription = "Empty sector";
            resultScreen = new CampaignDialogueData();
            resultScreen.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);
            outcome.resultDialogueData.Add(resultScreen);
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "You didn't manage to defeat both the pirates and the neutral station.";
            resultCont = new CampaignDialogueOption();
            resultCont.optionText = "1. Continue";
            resultCont.resultType = "continue";
            resultScreen.dialogueOptions.Add(resultCont);
            outcome.resultDialogueData.Add(resultScreen);
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "Empty sector";
            resultCont = new CampaignDialogueOption();
            resultCont.optionText = "1. Continue";
            resultCont.resultType = "continue";
            resultScreen.dialogueOptions.Add(resultCont);
            outcome.resultDialogueData.Add(resultScreen);

            screen.battleOutcomes.Add(outcome);
            screen.dialogueOptions.Add(battle);

            dialogueScreens.Add(screen);

            // Screen 1, reached only from the pass option: a fight that cannot be refused, under
            // trigger set 2.
            screen = new CampaignDialogueData();
            screen.eventDescription = "The pirate fleet has spotted you, prepare for battle.";

            battle = new CampaignDialogueOption();
            battle.optionText = "1. Battle";
            battle.resultType = "battle";
            battle.triggerSet = 2;
            battle.enemiesList.Add("enemy1");
            battle.conditionsDefeat = 0;

            // changeLevelType swaps in level settings for this battle. The strings and the 3200000
            // size match the node's own, but levelType is 2 instead of 1.
            battle.changeLevelType = true;
            battle.levelTypeString = "campaignSkirmishBase";
            battle.levelTypeString2 = "neutralBase1";

            battle.levelSystemWidth = 3200000;
            battle.levelSystemLength = 3200000;

            battle.levelType = 2;

            // The set 2 outcomes repeat option 1's three outcomes with the same resultStartNum of
            // 5, so the same index layout applies.
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = battle.triggerSet;
            outcome.reconDescription = "A neutral base is located in this sector.";
            outcome.outcomeConditionTriggers.Add("victoryConditions");
            resultScreen = new CampaignDialogueData();
            resultScreen.InitDialogue(inGame, inSeed, "battleResultsStore1", 4);
            outcome.resultDialogueData.Add(resultScreen);
            resultStartNum = 5;
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "The space station is grateful for your help in driving off the attacking pirate fleet. You can now buy or sell ships or purchase repairs for your fleet.";
            resultCont = new CampaignDialogueOption();
            resultCont.optionText = "1. Continue to Store";
            resultCont.resultType = "changeScreen";
            resultCont.possibleNextScreens.Add(new CampaignPossibleNextScreen(resultStartNum + 2, 1.0f));
            resultScreen.dialogueOptions.Add(resultCont);
            outcome.resultDialogueData.Add(resultScreen);

            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "";
            resultScreen.specialType = "purchaseShips1";

            purchase = new CampaignDialogueOption();
            purchase.optionText = "1. Confirm Purchases";
            purchase.resultType = "changeScreen";
            purchase.specialType = "purchase";
            purchase.possibleNextScreens.Add(new CampaignPossibleNextScreen(resultStartNum + 2, 1.0f));
            resultScreen.dialogueOptions.Add(purchase);

            cont = new CampaignDialogueOption();
            cont.optionText = "2. Cancel";
            cont.resultType = "changeScreen";
            cont.specialType = "cancelPurchase";
            cont.possibleNextScreens.Add(new CampaignPossibleNextScreen(resultStartNum + 2, 1.0f));
            resultScreen.dialogueOptions.Add(cont);

            outcome.resultDialogueData.Add(resultScreen);

            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "";
            resultScreen.specialType = "repairShips1";

            repair = new CampaignDialogueOption();
            repair.optionText = "1. Confirm Repair";
            repair.resultType = "changeScreen";
            repair.specialType = "repair";
            repair.possibleNextScreens.Add(new CampaignPossibleNextScreen(resultStartNum + 2, 1.0f));
            resultScreen.dialogueOptions.Add(repair);

            cont = new CampaignDialogueOption();
            cont.optionText = "2. Cancel";
            cont.resultType = "changeScreen";
            cont.possibleNextScreens.Add(new CampaignPossibleNextScreen(resultStartNum + 2, 1.0f));
            resultScreen.dialogueOptions.Add(cont);

            outcome.resultDialogueData.Add(resultScreen);

            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "You have encountered an allied station.";

            purchase = new CampaignDialogueOption();
            purchase.optionText = "1. Purchase Ships";
            purchase.resultType = "changeScreen";
            purchase.possibleNextScreens.Add(new CampaignPossibleNextScreen(resultStartNum, 1.0f));
            resultScreen.dialogueOptions.Add(purchase);

            repair = new CampaignDialogueOption();
            repair.optionText = "2. Repair Ships";
            repair.resultType = "changeScreen";
            repair.possibleNextScreens.Add(new CampaignPossibleNextScreen(resultStartNum + 1, 1.0f));
            resultScreen.dialogueOptions.Add(repair);

            cont = new CampaignDialogueOption();
            cont.optionText = "3. Continue";
            cont.resultType = "continue";
            resultScreen.dialogueOptions.Add(cont);

            outcome.resultDialogueData.Add(resultScreen);

            screen.battleOutcomes.Add(outcome);

            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = battle.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcome.outcomeConditionTriggers.Add("defeatConditions");
            outcome.outcomeConditionTriggers.Add("alliedStationDestroyed");
            resultScreen = new CampaignDialogueData();
            resultScreen.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            outcome.resultDialogueData.Add(resultScreen);
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "Unfortunately the civilian base was destroyed.";
            resultCont = new CampaignDialogueOption();
            resultCont.optionText = "1. Continue";
            resultCont.resultType = "continue";
            resultScreen.dialogueOptions.Add(resultCont);
            outcome.resultDialogueData.Add(resultScreen);
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "Empty sector";
            resultCont = new CampaignDialogueOption();
            resultCont.optionText = "1. Continue";
            resultCont.resultType = "continue";
            resultScreen.dialogueOptions.Add(resultCont);
            outcome.resultDialogueData.Add(resultScreen);

            screen.battleOutcomes.Add(outcome);

            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = battle.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcome.outcomeConditionTriggers.Add("defeatConditions");
            resultScreen = new CampaignDialogueData();
            resultScreen.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);
            outcome.resultDialogueData.Add(resultScreen);
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "You failed to stop the pirate fleet. They destroy the neutral station in this sector.";
            resultCont = new CampaignDialogueOption();
            resultCont.optionText = "1. Continue";
            resultCont.resultType = "continue";
            resultScreen.dialogueOptions.Add(resultCont);
            outcome.resultDialogueData.Add(resultScreen);
            resultScreen = new CampaignDialogueData();
            resultScreen.eventDescription = "Empty sector";
            resultCont = new CampaignDialogueOption();
            resultCont.optionText = "1. Continue";
            resultCont.resultType = "continue";
            resultScreen.dialogueOptions.Add(resultCont);
            outcome.resultDialogueData.Add(resultScreen);

            screen.battleOutcomes.Add(outcome);
            screen.dialogueOptions.Add(battle);

            dialogueScreens.Add(screen);

            // Screen 2, the other half of the pass split: a single Continue with no battle.
            screen = new CampaignDialogueData();
            screen.eventDescription = "Your fleet successfully sneaks past while the pirates are distracted.";

            cont = new CampaignDialogueOption();
            cont.optionText = "1. Continue";
            cont.resultType = "continue";
            screen.dialogueOptions.Add(cont);

            dialogueScreens.Add(screen);

            // Active only in set 3. After a 2.5 s timer it moves "neutral1" to team 3, which is
            // neither the station's starting team 1 nor the pirates' team 2.
            Trigger changeToEnemy = new Trigger();
            changeToEnemy.idString = "changeTeam";
            changeToEnemy.triggerSets.Add(3);
            TriggerConditionTimer changeToEnemyCondition = new TriggerConditionTimer();
            changeToEnemyCondition.timeRemaining = 2.5f;
            changeToEnemyCondition.tiedToSystem = false;
            changeToEnemy.conditions.Add(changeToEnemyCondition);
            TriggerResultChangeTeam changeToEnemyResult = new TriggerResultChangeTeam();
            changeToEnemyResult.Init(inGame);
            changeToEnemyResult.playerToChange = "neutral1";
            changeToEnemyResult.teamToChangeTo = 3;
            changeToEnemy.results.Add(changeToEnemyResult);

            triggers.Add(changeToEnemy);

            // In all three sets play is paused at 2.5 s, the same time the intro message appears.
            // Only wave1Info unpauses it, and wave1Info waits for introMessage to complete.
            Trigger pauseAtStart = new Trigger();
            pauseAtStart.idString = "pauseSystem";
            pauseAtStart.triggerSets.Add(1);
            pauseAtStart.triggerSets.Add(2);
            pauseAtStart.triggerSets.Add(3);
            TriggerConditionTimer pauseAtStartCondition = new TriggerConditionTimer();
            pauseAtStartCondition.timeRemaining = 2.5f;
            pauseAtStartCondition.tiedToSystem = false;
            pauseAtStart.conditions.Add(pauseAtStartCondition);
            TriggerResultTogglePause pauseAtStartResult = new TriggerResultTogglePause();
            pauseAtStartResult.pauseState = true;
            pauseAtStart.results.Add(pauseAtStartResult);

            triggers.Add(pauseAtStart);

            Trigger introMessage = new Trigger();
            introMessage.idString = "introMessage";
            introMessage.triggerSets.Add(1);
            introMessage.triggerSets.Add(2);
            introMessage.triggerSets.Add(3);
            TriggerConditionTimer introMessageCondition = new TriggerConditionTimer();
            introMessageCondition.timeRemaining = 2.5f;
            introMessageCondition.tiedToSystem = false;
            introMessage.conditions.Add(introMessageCondition);

            // infiniteTime is true here, unlike on the wave panels. The pause from 2.5 s therefore
            // lasts until this panel completes, which its "Next" button suggests is up to the
            // player.
            TriggerResultDisplayMessagePanel messageResult = new TriggerResultDisplayMessagePanel();
            messageResult.Init(inGame);
            messageResult.titleString = "Objectives:";
            messageResult.messageString = "A space station in this sector is under attack from waves of pirates.";
            messageResult.buttonString = "Next";
            messageResult.scale = 1.15f;
            messageResult.typeText = false;
            messageResult.typingSpeed = 90.0f;
            messageResult.timeRemaining = 10.0f;
            messageResult.fontSize = .90f;
            messageResult.fontType = 2;
            messageResult.infiniteTime = true;
            messageResult.heightScale = 0.5f;
            messageResult.textColor = new Color(241, 227, 159, 255);

            introMessage.results.Add(messageResult);

            triggers.Add(introMessage);

            // Starts when introMessage completes, and in one trigger both unpauses play and shows
            // a 10 s countdown. Each later panel waits for the one before, so the countdowns chain
            // 10, then 10 + 40 = 50, then 50 + 40 = 90. These match the pirate waves' timeToSpawn
            // values, so changing a spawn time means changing the matching timeRemaining.
            Trigger wave1Message = new Trigger();
            wave1Message.idString = "wave1Info";
            wave1Message.triggerSets.Add(1);
            wave1Message.triggerSets.Add(2);
            wave1Message.triggerSets.Add(3);
            TriggerConditionTriggersCompleted wave1MessageCondition = new TriggerConditionTriggersCompleted();
            wave1MessageCondition.triggerStrings.Add("introMessage");
            wave1Message.conditions.Add(wave1MessageCondition);

            TriggerResultTogglePause pauseResult = new TriggerResultTogglePause();
            pauseResult.pauseState = false;
            wave1Message.results.Add(pauseResult);

            TriggerResultDisplayWaveInfo wave1Result = new TriggerResultDisplayWaveInfo();
            wave1Result.Init(inGame);
            wave1Result.titleString = "Wave 1:";
            wave1Result.messageString = "";
            wave1Result.buttonString = "Close";
            wave1Result.scale = 1.15f;
            wave1Result.typeText = false;
            wave1Result.typingSpeed = 90.0f;
            wave1Result.timeRemaining = 10.0f;
            wave1Result.fontSize = 0.85f;
            wave1Result.fontType = 2;
            wave1Result.infiniteTime = false;
            wave1Result.heightScale = 0.2f;
            wave1Result.showTimer = true;
            wave1Result.textColor = new Color(241, 227, 159, 255);

            wave1Message.results.Add(wave1Result);

            triggers.Add(wave1Message);

            // Counts 40 s after wave 1's panel completes, lining up with the second spawn at 50.
            Trigger wave2Message = new Trigger();
            wave2Message.idString = "wave2Info";
            wave2Message.triggerSets.Add(1);
            wave2Message.triggerSets.Add(2);
            wave2Message.triggerSets.Add(3);
            TriggerConditionTriggersCompleted wave2MessageCondition = new TriggerConditionTriggersCompleted();
            wave2MessageCondition.triggerStrings.Add("wave1Info");
            wave2Message.conditions.Add(wave2MessageCondition);

            TriggerResultDisplayWaveInfo wave2Result = new TriggerResultDisplayWaveInfo();
            wave2Result.Init(inGame);
            wave2Result.titleString = "Wave 2:";
            wave2Result.messageString = "";
            wave2Result.buttonString = "Close";
            wave2Result.scale = 1.15f;
            wave2Result.typeText = false;
            wave2Result.typingSpeed = 90.0f;
            wave2Result.timeRemaining = 40.0f;
            wave2Result.fontSize = 0.85f;
            wave2Result.fontType = 2;
            wave2Result.infiniteTime = false;
            wave2Result.heightScale = 0.2f;
            wave2Result.showTimer = true;
            wave2Result.textColor = new Color(241, 227, 159, 255);

            wave2Message.results.Add(wave2Result);

            triggers.Add(wave2Message);

            // Last panel in the chain: 40 more seconds, lining up with the frigate wave at 90. No
            // trigger waits on wave3Info.
            Trigger wave3Message = new Trigger();
            wave3Message.idString = "wave3Info";
            wave3Message.triggerSets.Add(1);
            wave3Message.triggerSets.Add(2);
            wave3Message.triggerSets.Add(3);
            TriggerConditionTriggersCompleted wave3MessageCondition = new TriggerConditionTriggersCompleted();
            wave3MessageCondition.triggerStrings.Add("wave2Info");
            wave3Message.conditions.Add(wave3MessageCondition);

            TriggerResultDisplayWaveInfo wave3Result = new TriggerResultDisplayWaveInfo();
            wave3Result.Init(inGame);
            wave3Result.titleString = "Wave 3:";
            wave3Result.messageString = "";
            wave3Result.buttonString = "Close";
            wave3Result.scale = 1.15f;
            wave3Result.typeText = false;
            wave3Result.typingSpeed = 90.0f;
            wave3Result.timeRemaining = 40.0f;
            wave3Result.fontSize = 0.85f;
            wave3Result.fontType = 2;
            wave3Result.infiniteTime = false;
            wave3Result.heightScale = 0.2f;
            wave3Result.showTimer = true;
            wave3Result.textColor = new Color(241, 227, 159, 255);

            wave3Message.results.Add(wave3Result);

            triggers.Add(wave3Message);

            // Fires in every set when units of type CommandCenter are destroyed; units are found
            // across the whole map by type, not by player. Its id is the string the station-lost
            // outcomes list in outcomeConditionTriggers.
            Trigger alliedDestroyed = new Trigger();
            alliedDestroyed.idString = "alliedStationDestroyed";
            alliedDestroyed.triggerSets.Add(1);
            alliedDestroyed.triggerSets.Add(2);
            alliedDestroyed.triggerSets.Add(3);
            TriggerConditionOrConditions alliedDestroyedOr = new TriggerConditionOrConditions();
            TriggerConditionUnitsDestroyed alliedDestoryedCondA = new TriggerConditionUnitsDestroyed();
            alliedDestoryedCondA.updateSelectedIDs = true;
            alliedDestoryedCondA.triggerUpdateSelectedIDs.entireMap = true;
            alliedDestoryedCondA.triggerUpdateSelectedIDs.matchType = true;
            alliedDestoryedCondA.triggerUpdateSelectedIDs.matchPlayer = false;
            alliedDestoryedCondA.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            alliedDestroyed.conditions.Add(alliedDestoryedCondA);

            triggers.Add(alliedDestroyed);

            // Defeat precondition for sets 1 and 2: either the CommandCenter-type units are
            // destroyed or the player named "player" has no units left. Both tests sit in one
            // OrConditions, so either one is enough.
            Trigger defeatPre = new Trigger();
            defeatPre.idString = "defeatPreConditions";
            defeatPre.triggerSets.Add(1);
            defeatPre.triggerSets.Add(2);
            TriggerConditionOrConditions defeatPreOr = new TriggerConditionOrConditions();
            TriggerConditionUnitsDestroyed defeatPrePreCondA = new TriggerConditionUnitsDestroyed();
            defeatPrePreCondA.updateSelectedIDs = true;
            defeatPrePreCondA.triggerUpdateSelectedIDs.entireMap = true;
            defeatPrePreCondA.triggerUpdateSelectedIDs.matchType = true;
            defeatPrePreCondA.triggerUpdateSelectedIDs.matchPlayer = false;
            defeatPrePreCondA.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            defeatPreOr.orConditions.Add(defeatPrePreCondA);
            TriggerConditionPlayerHasNoUnits defeatPrePreCond = new TriggerConditionPlayerHasNoUnits();
            defeatPrePreCond.playerName = "player";
            defeatPreOr.orConditions.Add(defeatPrePreCond);
            defeatPre.conditions.Add(defeatPreOr);

            triggers.Add(defeatPre);

            // Set 3 gets its own trigger under the same id. Destroying the station is part of that
            // option's goal, so here only losing every player unit counts. Because both triggers
            // share the id "defeatPreConditions", the defeat trigger below can name it once for
            // all three sets.
            Trigger defeatPre2 = new Trigger();
            defeatPre2.idString = "defeatPreConditions";
            defeatPre2.triggerSets.Add(3);
            TriggerConditionPlayerHasNoUnits defeatPrePreCond2 = new TriggerConditionPlayerHasNoUnits();
            defeatPrePreCond2.playerName = "player";
            defeatPre2.conditions.Add(defeatPrePreCond2);

            triggers.Add(defeatPre2);

            // "defeatConditions" is the id the loss outcomes list. It waits for
            // defeatPreConditions to complete and for a 1 s timer, and its results are filled in
            // by AddDefeatTriggerResults before the trigger is stored.
            Trigger defeat = new Trigger();
            defeat.idString = "defeatConditions";
            defeat.triggerSets.Add(1);
            defeat.triggerSets.Add(2);
            defeat.triggerSets.Add(3);
            TriggerConditionTriggersCompleted defeatPreCond = new TriggerConditionTriggersCompleted();
            defeatPreCond.triggerStrings.Add("defeatPreConditions");
            defeat.conditions.Add(defeatPreCond);
            TriggerConditionTimer defeatCondition = new TriggerConditionTimer();
            defeatCondition.timeRemaining = 1.0f;
            defeatCondition.tiedToSystem = false;
            defeat.conditions.Add(defeatCondition);

            AddDefeatTriggerResults(inGame, defeat);

            triggers.Add(defeat);
        }
    }
}
