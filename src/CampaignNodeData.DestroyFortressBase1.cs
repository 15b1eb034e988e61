/*
 * Builds one campaign node in which the player must destroy an advancing imperial fortress base
 * while keeping an allied station alive. It fills shared fields of the partial CampaignNodeData
 * class: the level dimensions, the enemyPlayers list, dialogueScreens and triggers. The method
 * first creates the two computer fleets, then the dialogue screens with their three battle
 * outcomes, and last the trigger graph. That graph runs the intro camera, funds the enemy in timed
 * grants and decides victory or defeat. The pieces are linked only by strings: owner names such as
 * "enemy1" and "ally1", unit type names, and trigger idStrings named by outcomes and prerequisite
 * conditions, so a rename on one side must be matched on the other.
 */
using System.Collections.Generic;
using System.Linq;
using Steamworks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Fills this node in place, and every trigger and the battle option use trigger set 1.
        /// inSeed is only passed on to InitDialogue for the result screens. inGame supplies unit
        /// type lookups, a new campaign unit ID and initialization for several trigger results.
        /// This method clears only enemyPlayers; dialogueScreens and triggers are appended to.
        /// </summary>
        public void NodeDestroyFortressBase1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "destroyFortressBase1";
            // System size in world units. The two command centers spawn at X -1900000 and X
            // 1800000, 3700000 apart, which is less than the 4400000 width.
            levelSystemWidth = 4400000;
            levelSystemLength = 2200000;
            levelType = 1;

            SetupStore(inGame);

            //initialize starting stuff
            enemyPlayers.Clear();

            // One variable is reused for both fleets. Each fleet is added to enemyPlayers before
            // the variable is replaced, so after the Clear the list ends with the enemy fleet
            // first and the ally fleet second.
            CampaignFleetData newFleet1;

            //team 2 fleet is enemy player
            newFleet1 = new CampaignFleetData();
            // The owner string "enemy1" is what the battle option's enemiesList, the three money
            // grants and several unit selectors below match on.
            newFleet1.owner = "enemy1";
            newFleet1.faction = "empire";
            newFleet1.campaignRushOverride = true;
            newFleet1.color = Color.Red;
            newFleet1.team = 2;
            newFleet1.hasFleetPortal = true;
            newFleet1.useNormalBehaviors = true;
            newFleet1.productionEnabled = true;
            newFleet1.minimumDefense = 20;
            newFleet1.startingTechLevel = 3;
            // Starting ore and credits are zero and default starting resources are turned off.
            // Funds for this fleet come from the three TriggerResultGiveMoney grants further down:
            // 40000, then 30000, then 30000 of each resource, 100000 ore and 100000 credits in all
            // if every grant fires.
            newFleet1.startingOre = 0;
            newFleet1.startingCredits = 0;
            newFleet1.usesDefaultStartingResources = false;
            // number 1 asks for a single CommandCenter. The same variable is reused later for the
            // ally's frigate and station entries.
            CampaignFleetMakeup enemyFleetMakeup1 = new CampaignFleetMakeup();
            enemyFleetMakeup1.type = "CommandCenter";
            enemyFleetMakeup1.percent = 0;
            enemyFleetMakeup1.number = 1;
            enemyFleetMakeup1.hasSpecialStartPos = true;
            // Vector3 is a value type, so specialStartPos receives a copy. Later edits to
            // startPos, including the reset near the fog trigger, do not move positions already
            // stored.
            Vector3 startPos = new Vector3(0, 0, 0);
            startPos.X = -1900000;
            startPos.Y = 0;
            startPos.Z = 0;
            enemyFleetMakeup1.specialStartPos = startPos;
            enemyFleetMakeup1.hasSpecialStartRot = true;
            // ToRadians(180) gives π radians, a half turn for the enemy command center.
            enemyFleetMakeup1.specialStartRot = MathHelper.ToRadians(180);
            SubSystemBuilding ssb;//subsystem building

            //6 reactors centered behind command center
            ssb = new SubSystemBuilding();
            ssb.type = "reactor";
            ssb.offset = new Vector3(-50000, 0, 0);
            // The six Adds reuse one building setup, giving six reactor entries that share the
            // type and the offset (-50000, 0, 0).
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);

            // Two more reactors sit at ±50000 on Z, bringing the enemy reactor count to eight.
            ssb = new SubSystemBuilding();
            ssb.type = "reactor";
            ssb.offset = new Vector3(0, 0, 50000);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            ssb = new SubSystemBuilding();
            ssb.type = "reactor";
            ssb.offset = new Vector3(0, 0, -50000);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);

            // These two plasma turrets share the -50000 X offset with the six reactors.
            ssb = new SubSystemBuilding();
            ssb.type = "plasmaTurret";
            ssb.offset = new Vector3(-50000, 0, 0);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);

            // An offset of +50000 on X puts these two wave turrets on the opposite side of the
            // command center from the reactors and plasma turrets at -50000.
            ssb = new SubSystemBuilding();
            ssb.type = "waveTurret";
            ssb.offset = new Vector3(50000, 0, 0);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);

            //fill middle with defensive forms
            ssb = new SubSystemBuilding();
            // These turrets sit only 10000 out on X and ±10000 on Z, inside the 50000 ring,
            // bringing the plasma turret total to four.
            ssb.type = "plasmaTurret";
            ssb.offset = new Vector3(10000, 0, 10000);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            ssb = new SubSystemBuilding();
            ssb.type = "plasmaTurret";
            ssb.offset = new Vector3(10000, 0, -10000);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);

            //add fighter shipyards for free
            ssb = new SubSystemBuilding();
            ssb.type = "fighterShipyard";
            // Only this first fighter shipyard sets a 60 degree rotation; the second keeps the
            // default.
            ssb.rotation = MathHelper.ToRadians(60);
            ssb.offset = new Vector3(-50000, 0, 50000);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            ssb = new SubSystemBuilding();
            ssb.type = "fighterShipyard";
            ssb.offset = new Vector3(-50000, 0, -50000);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);

            // This one makeup entry carries 16 building entries: 8 reactors, 4 plasma turrets, 2
            // wave turrets and 2 fighter shipyards.
            newFleet1.fleetMakeup.Add(enemyFleetMakeup1);

            enemyPlayers.Add(newFleet1);

            //team 1 fleet is ally
            newFleet1 = new CampaignFleetData();
            // "ally1" is the owner name matched by the frigate selectors, the
            // alliedStationDestroyed trigger and defeatPreConditions.
            newFleet1.owner = "ally1";
            newFleet1.faction = "empire";
            newFleet1.color = Color.Yellow;
            newFleet1.team = 1;
            // No fleet portal, normal behaviors off and production off. The only orders this fleet
            // gets in this method come from the cameraIntro2 and skipIntro2 triggers.
            newFleet1.hasFleetPortal = false;
            newFleet1.useNormalBehaviors = false;
            newFleet1.productionEnabled = false;
            enemyFleetMakeup1 = new CampaignFleetMakeup();
            enemyFleetMakeup1.type = "frigate1Group";
            enemyFleetMakeup1.percent = 0;
            // Three frigate1Group units start at (-1400000, 0, 20000). That is 500000 units on the
            // positive X side of the enemy command center and 3200000 from their own station.
            enemyFleetMakeup1.number = 3;
            enemyFleetMakeup1.hasSpecialStartPos = true;
            startPos = new Vector3(0, 0, 0);
            startPos.X = -1400000;
            startPos.Y = 0;
            startPos.Z = 20000;
            enemyFleetMakeup1.specialStartPos = startPos;
            newFleet1.fleetMakeup.Add(enemyFleetMakeup1);

            enemyFleetMakeup1 = new CampaignFleetMakeup();
            // The allied station sets no special rotation, unlike the enemy command center.
            enemyFleetMakeup1.type = "CommandCenter";
            enemyFleetMakeup1.percent = 0;
            enemyFleetMakeup1.number = 1;
            enemyFleetMakeup1.hasSpecialStartPos = true;
            startPos = new Vector3(0, 0, 0);
            startPos.X = 1800000;
            startPos.Y = 0;
            startPos.Z = 0;
            enemyFleetMakeup1.specialStartPos = startPos;

            // Building set for the allied station: three reactors at +50000 X, three shipyards,
            // two reactors close in and one gatling turret, nine entries in all.
            ssb = new SubSystemBuilding();
            ssb.type = "reactor";
            ssb.offset = new Vector3(50000, 0, 0);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            // Cruiser, frigate and fighter shipyards each take one side of the station. The
            // cruiser and fighter yards are turned 60 degrees; the frigate yard is not.
            ssb.type = "cruiserShipyard";
            ssb.rotation = MathHelper.ToRadians(60);
            ssb.offset = new Vector3(0, 0, 50000);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            ssb = new SubSystemBuilding();
            ssb.type = "frigateShipyard";
            ssb.offset = new Vector3(0, 0, -50000);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            ssb = new SubSystemBuilding();
            ssb.type = "fighterShipyard";
            ssb.rotation = MathHelper.ToRadians(60);
            ssb.offset = new Vector3(-50000, 0, 0);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            ssb.type = "reactor";
            ssb.offset = new Vector3(-10000, 0, 10000);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            ssb.type = "gatlingTurret";
            ssb.offset = new Vector3(-30000, 0, 30000);
            enemyFleetMakeup1.subSystemBuildings.Add(ssb);


            newFleet1.fleetMakeup.Add(enemyFleetMakeup1);

            enemyPlayers.Add(newFleet1);


            // First screen of the node, where the player chooses between defending the station in
            // a battle and staying out.
            CampaignDialogueData dialogueData1 = new CampaignDialogueData();
            dialogueData1.eventDescription = "A civilian space station in this sector is under attack from an imperial fortress station that has just jumped into this sector. If we help them, they could repair and resupply our fleet.";
            dialogueData1.eventImageDescription = "[image][5.377][7.5][FSEmpire][b][L][.025]\n ";
            CampaignDialogueOption dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "1. Defend the civilian station";
            dialogueOption1.resultType = "battle";
            dialogueOption1.triggerSet = 1;//set 1 is default triggers
            dialogueOption1.conditionsDefeat = 0;
            dialogueOption1.conditionsVictory = 0;
            // enemiesList names the enemy fleet by the same owner string set on its
            // CampaignFleetData.
            dialogueOption1.enemiesList.Add("enemy1");

            // The outcome for a win. Its outcomeConditionTriggers names the victoryConditions
            // trigger built at the end of this method. Its triggerSet is copied from the option,
            // so both refer to set 1.
            CampaignBattleOutcome battleOutcome1 = new CampaignBattleOutcome();
            battleOutcome1.triggerSet = dialogueOption1.triggerSet;
            battleOutcome1.reconDescription = "A neutral base is located in this sector.";
            battleOutcome1.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData battleDialogueData1 = new CampaignDialogueData();
            // The first result entry is built by InitDialogue with the key battleResultsStore1 and
            // the value 3. The screens added after it are reached through changeScreen indexes
            // computed from nextScreenVal.
            battleDialogueData1.InitDialogue(inGame, inSeed, "battleResultsStore1", 3);
            battleOutcome1.resultDialogueData.Add(battleDialogueData1);

            // nextScreenVal is 4, so the options below target screens 4, 5 and 6. If the
            // InitDialogue entry spans indexes 0 to 2 and the reward screen is 3, then 4 is the
            // purchase screen, 5 the repair screen and 6 the station menu. Adding or reordering
            // entries in resultDialogueData shifts these targets.
            int nextScreenVal = 3 + 1;//because of the victory message, reward, purchase spot, and repair spot the rest of the indexes are pushed
            battleDialogueData1 = new CampaignDialogueData();
            battleDialogueData1.eventDescription = "The space station is grateful for your help in driving off the attacking fortress base. You can now buy or sell ships or purchase repairs for your fleet.";

            CampaignDialogueOption battleDialogueOption1 = new CampaignDialogueOption();
            battleDialogueOption1.optionText = "1. Accept Reward: Bomb Frigate Group";
            battleDialogueOption1.resultType = "changeScreen";
            // Both reward choices lead to nextScreenVal + 2 = 6, so the station menu follows
            // whichever reward is taken.
            battleDialogueOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenVal + 2, 1));

            // The unit type info supplies the max health plus the count and type of the selection
            // objects for the granted group.
            UnitTypeInfo unit4UTI = inGame.LookupUnitTypeInfo("frigate2Group");
            CampaignFleetUnit unit4 = new CampaignFleetUnit();
            unit4.type = "frigate2Group";
            unit4.currentHealth = unit4UTI.maxHealth;
            unit4.selectionObjects = new List<CampaignFleetUnit>();
            // The ID is drawn from inGame when this node is built, not when the reward is later
            // accepted.
            unit4.id = inGame.NextNewCampaignUnitID();

            // Health is split evenly: each child gets currentHealth divided by
            // numSelectionObjects, so 900 health over 3 objects gives 300 each. With zero
            // selection objects the loop body never runs, so the division is never reached.
            for (int i = 0; i < unit4UTI.numSelectionObjects; i++)
            {
                CampaignFleetUnit tempCFU = new CampaignFleetUnit();
                tempCFU.type = unit4UTI.selectionObjectType;
                tempCFU.currentHealth = unit4.currentHealth / unit4UTI.numSelectionObjects;
                unit4.selectionObjects.Add(tempCFU);
            }

            battleDialogueOption1.unitsToGive.Add(unit4);

            battleDialogueData1.dialogueOptions.Add(battleDialogueOption1);

            battleDialogueOption1 = new CampaignDialogueOption();
            // The alternative reward grants 750 ore and no units, and goes to the same screen 6 as
            // the first reward.
            battleDialogueOption1.optionText = "2. Accept Reward: 750 ore";
            battleDialogueOption1.resultType = "changeScreen";
            battleDialogueOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenVal + 2, 1));
            battleDialogueOption1.oreToGive = 750;
            battleDialogueData1.dialogueOptions.Add(battleDialogueOption1);

            battleOutcome1.resultDialogueData.Add(battleDialogueData1);

            battleDialogueData1 = new CampaignDialogueData();
            // This screen has an empty description because its specialType purchaseShips1 selects
            // its content. Confirm and Cancel both return to screen 6.
            battleDialogueData1.eventDescription = "";
            battleDialogueData1.specialType = "purchaseShips1";

            battleDialogueOption1 = new CampaignDialogueOption();
            battleDialogueOption1.optionText = "1. Confirm Purchases";
            battleDialogueOption1.resultType = "changeScreen";
            battleDialogueOption1.specialType = "purchase";
            battleDialogueOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenVal + 2, 1));
            battleDialogueData1.dialogueOptions.Add(battleDialogueOption1);
            battleDialogueOption1 = new CampaignDialogueOption();
            battleDialogueOption1.optionText = "2. Cancel";
            battleDialogueOption1.resultType = "changeScreen";
            battleDialogueOption1.specialType = "cancelPurchase";
            battleDialogueOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenVal + 2, 1));
            battleDialogueData1.dialogueOptions.Add(battleDialogueOption1);

            battleOutcome1.resultDialogueData.Add(battleDialogueData1);

            battleDialogueData1 = new CampaignDialogueData();
            battleDialogueData1.eventDescription = "";
            // The repair screen is also selected by its specialType. Confirm Repair and Cancel
            // both return to screen 6, as on the purchase screen.
            battleDialogueData1.specialType = "repairShips1";

            battleDialogueOption1 = new CampaignDialogueOption();
            battleDialogueOption1.optionText = "1. Confirm Repair";
            battleDialogueOption1.resultType = "changeScreen";
            battleDialogueOption1.specialType = "repair";
            battleDialogueOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenVal + 2, 1));
            battleDialogueData1.dialogueOptions.Add(battleDialogueOption1);
            battleDialogueOption1 = new CampaignDialogueOption();
            battleDialogueOption1.optionText = "2. Cancel";
            battleDialogueOption1.resultType = "changeScreen";
            battleDialogueOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenVal + 2, 1));
            battleDialogueData1.dialogueOptions.Add(battleDialogueOption1);

            battleOutcome1.resultDialogueData.Add(battleDialogueData1);

            battleDialogueData1 = new CampaignDialogueData();
            // The station menu, screen 6 by the count above. Purchase goes to 4 and Repair to 5.
            // Continue leaves through resultType continue instead of a screen change.
            battleDialogueData1.eventDescription = "You have encountered an allied station.";
            battleDialogueOption1 = new CampaignDialogueOption();
            battleDialogueOption1.optionText = "1. Purchase Ships";
            battleDialogueOption1.resultType = "changeScreen";
            battleDialogueOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenVal, 1));
            battleDialogueData1.dialogueOptions.Add(battleDialogueOption1);
            battleDialogueOption1 = new CampaignDialogueOption();
            battleDialogueOption1.optionText = "2. Repair Ships";
            battleDialogueOption1.resultType = "changeScreen";
            battleDialogueOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(nextScreenVal + 1, 1));
            battleDialogueData1.dialogueOptions.Add(battleDialogueOption1);
            battleDialogueOption1 = new CampaignDialogueOption();
            battleDialogueOption1.optionText = "3. Continue";
            battleDialogueOption1.resultType = "continue";
            battleDialogueData1.dialogueOptions.Add(battleDialogueOption1);
            battleOutcome1.resultDialogueData.Add(battleDialogueData1);

            dialogueData1.battleOutcomes.Add(battleOutcome1);




            // The outcome for losing the allied station. It lists both defeatConditions and
            // alliedStationDestroyed, while battleOutcome3 lists only defeatConditions, so the two
            // defeat outcomes differ by whether the ally command center fell.
            CampaignBattleOutcome battleOutcome2 = new CampaignBattleOutcome();
            battleOutcome2.triggerSet = dialogueOption1.triggerSet;
            battleOutcome2.reconDescription = "Empty sector";
            battleOutcome2.outcomeConditionTriggers.Add("defeatConditions");
            battleOutcome2.outcomeConditionTriggers.Add("alliedStationDestroyed");

            CampaignDialogueData battleDialogueData2 = new CampaignDialogueData();
            // The same InitDialogue call is made with the key battleResultsMessage1. The two
            // screens added after it only offer continue, so no changeScreen index depends on this
            // list.
            battleDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            battleOutcome2.resultDialogueData.Add(battleDialogueData2);

            battleDialogueData2 = new CampaignDialogueData();
            battleDialogueData2.eventDescription = "Unfortunately the civilian base was destroyed.";
            CampaignDialogueOption battleDialogueOption2 = new CampaignDialogueOption();
            battleDialogueOption2.optionText = "1. Continue";
            battleDialogueOption2.resultType = "continue";
            battleDialogueData2.dialogueOptions.Add(battleDialogueOption2);

            battleOutcome2.resultDialogueData.Add(battleDialogueData2);

            battleDialogueData2 = new CampaignDialogueData();
            battleDialogueData2.eventDescription = "Empty sector";
            battleDialogueOption2 = new CampaignDialogueOption();
            battleDialogueOption2.optionText = "1. Continue";
            battleDialogueOption2.resultType = "continue";
            battleDialogueData2.dialogueOptions.Add(battleDialogueOption2);

            battleOutcome2.resultDialogueData.Add(battleDialogueData2);

            dialogueData1.battleOutcomes.Add(battleOutcome2);






            // defeatPreConditions also completes when "player" has no units, so defeat can be
            // reached without alliedStationDestroyed completing. This outcome names
            // defeatConditions alone.
            CampaignBattleOutcome battleOutcome3 = new CampaignBattleOutcome();
            battleOutcome3.triggerSet = dialogueOption1.triggerSet;
            battleOutcome3.reconDescription = "Empty sector";
            battleOutcome3.outcomeConditionTriggers.Add("defeatConditions");

            CampaignDialogueData battleDialogueData3 = new CampaignDialogueData();
            battleDialogueData3.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            battleOutcome3.resultDialogueData.Add(battleDialogueData3);

            battleDialogueData3 = new CampaignDialogueData();
            battleDialogueData3.eventDescription = "You failed to stop the imperial fortress bases. They destroy the neutral station in this sector.";
            CampaignDialogueOption battleDialogueOption3 = new CampaignDialogueOption();
            battleDialogueOption3.optionText = "1. Continue";
            battleDialogueOption3.resultType = "continue";
            battleDialogueData3.dialogueOptions.Add(battleDialogueOption3);

            battleOutcome3.resultDialogueData.Add(battleDialogueData3);

            battleDialogueData3 = new CampaignDialogueData();
            battleDialogueData3.eventDescription = "Empty sector";
            battleDialogueOption3 = new CampaignDialogueOption();
            battleDialogueOption3.optionText = "1. Continue";
            battleDialogueOption3.resultType = "continue";
            battleDialogueData3.dialogueOptions.Add(battleDialogueOption3);

            battleOutcome3.resultDialogueData.Add(battleDialogueData3);

            dialogueData1.battleOutcomes.Add(battleOutcome3);






            // The battle option is added only after all three outcomes are attached to
            // dialogueData1. The option list ends with the battle option first and the decline
            // option second, matching their "1." and "2." labels.
            dialogueData1.dialogueOptions.Add(dialogueOption1);

            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "2. Don't get involved";
            dialogueOption1.resultType = "changeScreen";
            // Screen 1 is the second entry of dialogueScreens, which is the avoid-sector screen
            // added below as long as dialogueScreens held nothing before dialogueData1.
            dialogueOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            dialogueData1.dialogueOptions.Add(dialogueOption1);

            dialogueScreens.Add(dialogueData1);




            dialogueData1 = new CampaignDialogueData();
            // A dead-end screen whose only option ends the node with resultType continue.
            dialogueData1.eventDescription = "Your fleet avoids this sector.";
            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "1. Continue";
            dialogueOption1.resultType = "continue";
            dialogueData1.dialogueOptions.Add(dialogueOption1);

            dialogueScreens.Add(dialogueData1);


            #region triggers

            // toggleFog adds no conditions. Its three results act first on the enemy command
            // center and the ally frigates through TriggerResultIgnoreUnitAI, then order that
            // command center toward the allied station.
            Trigger fogTrigger = new Trigger();
            fogTrigger.idString = "toggleFog";
            fogTrigger.triggerSets.Add(1);
            TriggerResultIgnoreUnitAI ignoreUnitAIFog = new TriggerResultIgnoreUnitAI();
            ignoreUnitAIFog.Init(inGame);
            ignoreUnitAIFog.updateSelectedIDs = true;
            // The selector works over the entire map and matches both type and owner, here every
            // CommandCenter owned by enemy1.
            ignoreUnitAIFog.triggerUpdateSelectedIDs.entireMap = true;
            ignoreUnitAIFog.triggerUpdateSelectedIDs.matchType = true;
            ignoreUnitAIFog.triggerUpdateSelectedIDs.matchPlayer = true;
            ignoreUnitAIFog.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            ignoreUnitAIFog.triggerUpdateSelectedIDs.owners.Add("enemy1");

            fogTrigger.results.Add(ignoreUnitAIFog);

            // A second, separate instance applies the same result to ally1's frigate1Group units.
            ignoreUnitAIFog = new TriggerResultIgnoreUnitAI();
            ignoreUnitAIFog.Init(inGame);
            ignoreUnitAIFog.updateSelectedIDs = true;
            ignoreUnitAIFog.triggerUpdateSelectedIDs.entireMap = true;
            ignoreUnitAIFog.triggerUpdateSelectedIDs.matchType = true;
            ignoreUnitAIFog.triggerUpdateSelectedIDs.matchPlayer = true;
            ignoreUnitAIFog.triggerUpdateSelectedIDs.unitTypes.Add("frigate1Group");
            ignoreUnitAIFog.triggerUpdateSelectedIDs.owners.Add("ally1");
            fogTrigger.results.Add(ignoreUnitAIFog);

            TriggerResultOrderUnits orderUnits = new TriggerResultOrderUnits();
            orderUnits.Init(inGame);
            orderUnits.orderType = "attackMove";
            // The enemy command center is sent on an attack-move to (1650000, 0, 0), 150000 short
            // of the allied command center at X 1800000.
            orderUnits.destination = new Vector3(1650000, 0, 0);
            orderUnits.updateSelectedIDs = true;
            orderUnits.triggerUpdateSelectedIDs.entireMap = true;
            // startPos still holds the ally station's (1800000, 0, 0) from above. It is reset to
            // the enemy spawn point so the 100000-radius selection is centered on the fortress.
            startPos.X = -1900000;
            startPos.Y = 0;
            startPos.Z = 0;
            orderUnits.triggerUpdateSelectedIDs.position = startPos;
            orderUnits.triggerUpdateSelectedIDs.radius = 100000;
            orderUnits.triggerUpdateSelectedIDs.matchType = true;
            orderUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            orderUnits.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            orderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
            fogTrigger.results.Add(orderUnits);

            triggers.Add(fogTrigger);


            // intro1 has no conditions. It hides the interface and disables input, and wave1Info
            // later undoes both with hide false and allow true.
            Trigger triggerIntro1 = new Trigger();
            triggerIntro1.idString = "intro1";
            triggerIntro1.triggerSets.Add(1);

            TriggerResultHideInterface resultHideInterface = new TriggerResultHideInterface();
            resultHideInterface.hide = true;
            triggerIntro1.results.Add(resultHideInterface);

            TriggerResultAllowInput resultAllowInput = new TriggerResultAllowInput();
            resultAllowInput.allow = false;
            triggerIntro1.results.Add(resultAllowInput);

            triggers.Add(triggerIntro1);


            Trigger triggerIntro2 = new Trigger();
            triggerIntro2.idString = "cameraIntro1";
            triggerIntro2.triggerSets.Add(1);

            // A 0.10 timer, not tied to the system, is the only condition for the first camera
            // move.
            TriggerConditionTimer triggerTimeTrigger = new TriggerConditionTimer();
            triggerTimeTrigger.timeRemaining = .10f;
            triggerTimeTrigger.tiedToSystem = false;
            triggerIntro2.conditions.Add(triggerTimeTrigger);

            TriggerResultCameraMove triggerCameraMove1 = new TriggerResultCameraMove();
            CameraMoveOrder camMoveOrder1 = new CameraMoveOrder();
            camMoveOrder1 = new CameraMoveOrder();
            // The move ends at (800000, 0, -800000) over a time of 0.10, with useTime set.
            // Clockwise -1 appears only on this move.
            camMoveOrder1.endPos = new Vector3(800000f, 0, -800000f);
            camMoveOrder1.clockwise = -1;
            camMoveOrder1.speed = 100;
            camMoveOrder1.zoomSpeed = 25;
            camMoveOrder1.endZoom = new Vector3(0, 750000, -1250000);
            camMoveOrder1.useTime = true;
            camMoveOrder1.time = 0.10f;

            triggerCameraMove1.moveOrders.Add(camMoveOrder1);

            triggerIntro2.results.Add(triggerCameraMove1);

            triggers.Add(triggerIntro2);

            Trigger triggerIntro3 = new Trigger();
            triggerIntro3.idString = "cameraIntro2";
            triggerIntro3.triggerSets.Add(1);

            // cameraIntro2 waits for cameraIntro1. It sends the ally frigates to X -1800000,
            // 100000 on the positive X side of the enemy spawn point.
            TriggerConditionTriggersCompleted preReqTrigger = new TriggerConditionTriggersCompleted();
            preReqTrigger.triggerStrings.Add("cameraIntro1");
            triggerIntro3.conditions.Add(preReqTrigger);

            orderUnits = new TriggerResultOrderUnits();
            orderUnits.Init(inGame);
            orderUnits.orderType = "attackMove";
            orderUnits.destination = new Vector3(-1800000, 0, 0);
            orderUnits.updateSelectedIDs = true;
            orderUnits.triggerUpdateSelectedIDs.entireMap = true;
            orderUnits.triggerUpdateSelectedIDs.matchType = true;
            orderUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            orderUnits.triggerUpdateSelectedIDs.unitTypes.Add("frigate1Group");
            orderUnits.triggerUpdateSelectedIDs.owners.Add("ally1");
            triggerIntro3.results.Add(orderUnits);

            triggerCameraMove1 = new TriggerResultCameraMove();
            camMoveOrder1 = new CameraMoveOrder();
            camMoveOrder1 = new CameraMoveOrder();
            camMoveOrder1.endPos = new Vector3(-1770000f, 0, 0);
            camMoveOrder1.speed = 100;
            camMoveOrder1.zoomSpeed = 25;
            camMoveOrder1.endZoom = new Vector3(0, 200000, -200000);
            camMoveOrder1.useTime = true;
            // The camera follows toward the enemy base at X -1770000 and closes the zoom to 200000
            // over a time of 7.
            camMoveOrder1.time = 7;

            triggerCameraMove1.moveOrders.Add(camMoveOrder1);

            triggerIntro3.results.Add(triggerCameraMove1);

            triggers.Add(triggerIntro3);

            Trigger triggerIntro4 = new Trigger();
            triggerIntro4.idString = "cameraIntro2Text";
            triggerIntro4.triggerSets.Add(1);

            // cameraIntro2Text shares the prerequisite cameraIntro1 with cameraIntro2 instead of
            // waiting for it. The objective text therefore types out during the flight to the
            // enemy base and lasts a timeRemaining of 12.
            TriggerConditionTriggersCompleted preReqTrigger2 = new TriggerConditionTriggersCompleted();
            preReqTrigger2.triggerStrings.Add("cameraIntro1");
            triggerIntro4.conditions.Add(preReqTrigger2);

            TriggerResultDisplayMessage disMessage1;
            disMessage1 = new TriggerResultDisplayMessage();
            disMessage1.Init(inGame);
            disMessage1.messageString = "Destroy the enemy fortress base";
            disMessage1.typeText = true;
            disMessage1.fontSize = 1.5f;
            disMessage1.fontType = 1;
            disMessage1.typingSpeed = 60;
            disMessage1.timeRemaining = 12;
            disMessage1.screenPosition = new Vector2(0, 0);
            disMessage1.backgroundOffset.X = 0;
            disMessage1.backgroundOffset.Y = 0;
            disMessage1.hasCustomDimensions = true;
            disMessage1.customDimensions.X = 1;
            disMessage1.customDimensions.Y = 0.2f;
            disMessage1.usesScrollPanel = false;
            disMessage1.messageTextCentered = true;
            disMessage1.messageTextCenteredVert = true;

            triggerIntro4.results.Add(disMessage1);

            triggers.Add(triggerIntro4);

            Trigger triggerIntro5 = new Trigger();
            triggerIntro5.idString = "cameraIntro3";
            triggerIntro5.triggerSets.Add(1);

            // cameraIntro3 waits for cameraIntro2 and pulls the zoom out to 300000 over a time of
            // 5, still over the enemy base.
            TriggerConditionTriggersCompleted preReqTrigger3 = new TriggerConditionTriggersCompleted();
            preReqTrigger3.triggerStrings.Add("cameraIntro2");
            triggerIntro5.conditions.Add(preReqTrigger3);

            TriggerResultCameraMove triggerCameraMove3 = new TriggerResultCameraMove();
            CameraMoveOrder camMoveOrder3 = new CameraMoveOrder();
            camMoveOrder3 = new CameraMoveOrder();
            camMoveOrder3.endPos = new Vector3(-1700000f, 0, 0);
            camMoveOrder3.endRot = new Vector3(0, 0, 0);
            camMoveOrder3.speed = 100;
            camMoveOrder3.zoomSpeed = 25;
            camMoveOrder3.endZoom = new Vector3(0, 300000, -300000);
            camMoveOrder3.useTime = true;
            camMoveOrder3.time = 5;

            triggerCameraMove3.moveOrders.Add(camMoveOrder3);

            triggerIntro5.results.Add(triggerCameraMove3);

            triggers.Add(triggerIntro5);

            Trigger triggerIntro6 = new Trigger();
            triggerIntro6.idString = "cameraIntro4";
            triggerIntro6.triggerSets.Add(1);

            TriggerConditionTriggersCompleted preReqTrigger4 = new TriggerConditionTriggersCompleted();
            preReqTrigger4.triggerStrings.Add("cameraIntro3");
            triggerIntro6.conditions.Add(preReqTrigger4);

            TriggerResultCameraMove triggerCameraMove4 = new TriggerResultCameraMove();
            CameraMoveOrder camMoveOrder4 = new CameraMoveOrder();
            camMoveOrder4 = new CameraMoveOrder();
            // cameraIntro4 pans to the allied station at X 1800000 over a time of 3, with the zoom
            // at 400000.
            camMoveOrder4.endPos = new Vector3(1800000f, 0, 0);
            camMoveOrder4.endRot = new Vector3(0, 0, 0);
            camMoveOrder4.speed = 100;
            camMoveOrder4.zoomSpeed = 25;
            camMoveOrder4.endZoom = new Vector3(0, 400000, -400000);
            camMoveOrder4.useTime = true;
            camMoveOrder4.time = 3;

            triggerCameraMove4.moveOrders.Add(camMoveOrder4);

            triggerIntro6.results.Add(triggerCameraMove4);

            triggers.Add(triggerIntro6);

            Trigger triggerIntro7 = new Trigger();
            triggerIntro7.idString = "cameraIntro4Text";
            triggerIntro7.triggerSets.Add(1);

            // cameraIntro4Text also waits on cameraIntro3, so "Defend the allied base" shows
            // during the pan to the station, with a timeRemaining of 7.
            TriggerConditionTriggersCompleted preReqTrigger5 = new TriggerConditionTriggersCompleted();
            preReqTrigger5.triggerStrings.Add("cameraIntro3");
            triggerIntro7.conditions.Add(preReqTrigger5);

            TriggerResultDisplayMessage disMessage2;
            disMessage2 = new TriggerResultDisplayMessage();
            disMessage2.Init(inGame);
            disMessage2.messageString = "Defend the allied base";
            disMessage2.typeText = true;
            disMessage2.fontSize = 1.5f;
            disMessage2.fontType = 1;
            disMessage2.typingSpeed = 60;
            disMessage2.timeRemaining = 7;
            disMessage2.screenPosition = new Vector2(0, 0);
            disMessage2.backgroundOffset.X = 0;
            disMessage2.backgroundOffset.Y = 0;
            disMessage2.hasCustomDimensions = true;
            disMessage2.customDimensions.X = 1;
            disMessage2.customDimensions.Y = 0.2f;
            disMessage2.usesScrollPanel = false;
            disMessage2.messageTextCentered = true;
            disMessage2.messageTextCenteredVert = true;

            triggerIntro7.results.Add(disMessage2);

            triggers.Add(triggerIntro7);

            Trigger triggerIntro8 = new Trigger();
            triggerIntro8.idString = "cameraIntro5";
            triggerIntro8.triggerSets.Add(1);

            // cameraIntro5 needs both cameraIntro4 to be complete and its own timer of 2. It then
            // moves to (900000, 0, -900000) over a time of 2.
            TriggerConditionTriggersCompleted preReqTrigger6 = new TriggerConditionTriggersCompleted();
            preReqTrigger6.triggerStrings.Add("cameraIntro4");
            triggerIntro8.conditions.Add(preReqTrigger6);

            TriggerConditionTimer triggerTimeTrigger2 = new TriggerConditionTimer();
            triggerTimeTrigger2.timeRemaining = 2;
            triggerTimeTrigger2.tiedToSystem = false;
            triggerIntro8.conditions.Add(triggerTimeTrigger2);

            TriggerResultCameraMove triggerCameraMove5 = new TriggerResultCameraMove();
            CameraMoveOrder camMoveOrder5 = new CameraMoveOrder();
            camMoveOrder5 = new CameraMoveOrder();
            camMoveOrder5.endPos = new Vector3(900000f, 0, -900000f);
            camMoveOrder5.endRot = new Vector3(0, 0, 0);
            camMoveOrder5.speed = 100;
            camMoveOrder5.zoomSpeed = 25;
            camMoveOrder5.endZoom = new Vector3(0, 200000, -200000);
            camMoveOrder5.useTime = true;
            camMoveOrder5.time = 2;

            triggerCameraMove5.moveOrders.Add(camMoveOrder5);

            triggerIntro8.results.Add(triggerCameraMove5);

            triggers.Add(triggerIntro8);

            Trigger triggerSkipIntro1 = new Trigger();
            triggerSkipIntro1.idString = "skipIntro";
            triggerSkipIntro1.triggerSets.Add(1);

            // skipIntro fires on Escape. It names all seven camera and text trigger ids,
            // cameraIntro1 through cameraIntro5 plus both Text triggers, but not intro1.
            // introMessage waits on cameraIntro5, one of the ids satisfied here.
            TriggerConditionKeysPressed keyTriggerIntro1 = new TriggerConditionKeysPressed();
            keyTriggerIntro1.keyTypes.Add(Keys.Escape);
            triggerSkipIntro1.conditions.Add(keyTriggerIntro1);

            TriggerResultSatisfyTrigger satisfyTriggerIntro = new TriggerResultSatisfyTrigger();
            satisfyTriggerIntro.triggerStrings.Add("cameraIntro1");
            satisfyTriggerIntro.triggerStrings.Add("cameraIntro2");
            satisfyTriggerIntro.triggerStrings.Add("cameraIntro2Text");
            satisfyTriggerIntro.triggerStrings.Add("cameraIntro3");
            satisfyTriggerIntro.triggerStrings.Add("cameraIntro4");
            satisfyTriggerIntro.triggerStrings.Add("cameraIntro4Text");
            satisfyTriggerIntro.triggerStrings.Add("cameraIntro5");

            triggerSkipIntro1.results.Add(satisfyTriggerIntro);

            triggers.Add(triggerSkipIntro1);

            Trigger triggerSkipIntro2 = new Trigger();
            triggerSkipIntro2.idString = "skipIntro2";
            triggerSkipIntro2.triggerSets.Add(1);

            // skipIntro2 follows skipIntro and lands the camera at the same position and zoom that
            // cameraIntro5 ends at. Time 0 and absoluteRotation are set on this move.
            TriggerConditionTriggersCompleted triggerPrereqIntro = new TriggerConditionTriggersCompleted();
            triggerPrereqIntro.triggerStrings.Add("skipIntro");
            triggerSkipIntro2.conditions.Add(triggerPrereqIntro);

            TriggerResultCameraMove triggerCameraMoveIntro = new TriggerResultCameraMove();
            CameraMoveOrder camMoveOrderIntro = new CameraMoveOrder();
            camMoveOrderIntro = new CameraMoveOrder();
            camMoveOrderIntro.endPos = new Vector3(900000f, 0, -900000f);
            camMoveOrderIntro.endRot = new Vector3(0, 0, 0);
            camMoveOrderIntro.absoluteRotation = true;
            camMoveOrderIntro.speed = 100;
            camMoveOrderIntro.zoomSpeed = 25;
            camMoveOrderIntro.endZoom = new Vector3(0, 200000, -200000);
            camMoveOrderIntro.useTime = true;
            camMoveOrderIntro.time = 0;

            triggerCameraMoveIntro.moveOrders.Add(camMoveOrderIntro);

            triggerSkipIntro2.results.Add(triggerCameraMoveIntro);

            TriggerResultOrderUnits orderUnitsIntro = new TriggerResultOrderUnits();
            orderUnitsIntro.Init(inGame);
            orderUnitsIntro.orderType = "attackMove";
            // cameraIntro2 is among the ids satisfied by the skip, so this trigger carries its own
            // attack-move for the ally frigates. The target (-1800000, 0, 500000) is 500000 off on
            // Z from the point cameraIntro2 uses.
            orderUnitsIntro.destination = new Vector3(-1800000, 0, 500000);
            orderUnitsIntro.updateSelectedIDs = true;
            orderUnitsIntro.triggerUpdateSelectedIDs.entireMap = true;
            orderUnitsIntro.triggerUpdateSelectedIDs.matchType = true;
            orderUnitsIntro.triggerUpdateSelectedIDs.matchPlayer = true;
            orderUnitsIntro.triggerUpdateSelectedIDs.unitTypes.Add("frigate1Group");
            orderUnitsIntro.triggerUpdateSelectedIDs.owners.Add("ally1");
            triggerSkipIntro2.results.Add(orderUnitsIntro);

            triggers.Add(triggerSkipIntro2);

            Trigger triggerIntro9 = new Trigger();
            triggerIntro9.idString = "introMessage";
            triggerIntro9.triggerSets.Add(1);

            // introMessage waits on cameraIntro5, whether the fly-through finishes or skipIntro
            // satisfies it.
            TriggerConditionTriggersCompleted preReqTrigger7 = new TriggerConditionTriggersCompleted();
            preReqTrigger7.triggerStrings.Add("cameraIntro5");
            triggerIntro9.conditions.Add(preReqTrigger7);

            TriggerResultDisplayMessagePanel panelMessageIntro = new TriggerResultDisplayMessagePanel();
            panelMessageIntro.Init(inGame);
            panelMessageIntro.titleString = "Objectives:";
            panelMessageIntro.messageString = "-Destroy the enemy base\n-The allied base must survive";
            panelMessageIntro.buttonString = "Next";
            panelMessageIntro.scale = 1.15f;
            panelMessageIntro.typeText = false;
            panelMessageIntro.typingSpeed = 90;
            panelMessageIntro.timeRemaining = 10;
            panelMessageIntro.fontSize = 0.9f;
            panelMessageIntro.fontType = 2;
            // infiniteTime is set alongside timeRemaining 10 and the "Next" button.
            panelMessageIntro.infiniteTime = true;
            panelMessageIntro.heightScale = 0.5f;
            panelMessageIntro.textColor = new Color(241, 227, 159);

            triggerIntro9.results.Add(panelMessageIntro);

            // Satisfying skipIntro and skipIntro2 here marks the skip pair once the objectives
            // panel appears, whether or not Escape was pressed.
            TriggerResultSatisfyTrigger triggerSatisfy = new TriggerResultSatisfyTrigger();
            triggerSatisfy.triggerStrings.Add("skipIntro");
            triggerSatisfy.triggerStrings.Add("skipIntro2");
            triggerIntro9.results.Add(triggerSatisfy);

            triggers.Add(triggerIntro9);


            Trigger triggerWave1 = new Trigger();
            triggerWave1.idString = "wave1Info";
            triggerWave1.triggerSets.Add(1);

            // wave1Info follows introMessage. It gives back the interface and input that intro1
            // took away, and turns fog on.
            TriggerConditionTriggersCompleted triggerPreqWave1 = new TriggerConditionTriggersCompleted();
            triggerPreqWave1.triggerStrings.Add("introMessage");
            triggerWave1.conditions.Add(triggerPreqWave1);

            TriggerResultHideInterface resultHideInterfaceW1 = new TriggerResultHideInterface();
            resultHideInterfaceW1.hide = false;
            triggerWave1.results.Add(resultHideInterfaceW1);

            TriggerResultAllowInput resultAllowInputW1 = new TriggerResultAllowInput();
            resultAllowInputW1.allow = true;
            triggerWave1.results.Add(resultAllowInputW1);

            TriggerResultToggleFog resultFog = new TriggerResultToggleFog();
            resultFog.fogOn = true;

            triggerWave1.results.Add(resultFog);

            triggers.Add(triggerWave1);

            // The variable names and ids cross here: triggerWave3 carries the id wave2Info, and
            // triggerWave2 below carries wave3Info. Chaining follows only the idStrings:
            // wave1Info, wave2Info, wave3Info, wave4Info.
            Trigger triggerWave3 = new Trigger();
            triggerWave3.idString = "wave2Info";
            triggerWave3.triggerSets.Add(1);

            TriggerConditionTriggersCompleted triggerPreqWave3 = new TriggerConditionTriggersCompleted();
            triggerPreqWave3.triggerStrings.Add("wave1Info");
            triggerWave3.conditions.Add(triggerPreqWave3);

            // wave2Info needs wave1Info to be complete plus a timer of 20. It then gives enemy1
            // 40000 ore and 40000 credits, the largest of the three grants.
            TriggerConditionTimer triggerTimeWave3 = new TriggerConditionTimer();
            triggerTimeWave3.timeRemaining = 20;
            triggerTimeWave3.tiedToSystem = false;
            triggerWave3.conditions.Add(triggerTimeWave3);

            TriggerResultGiveMoney triggerMoney1 = new TriggerResultGiveMoney();
            triggerMoney1.player = "enemy1";
            triggerMoney1.ore = 40000;
            triggerMoney1.credits = 40000;
            triggerWave3.results.Add(triggerMoney1);

            triggers.Add(triggerWave3);

            Trigger triggerWave2 = new Trigger();
            triggerWave2.idString = "wave3Info";
            triggerWave2.triggerSets.Add(1);

            TriggerConditionTriggersCompleted triggerPreqWave2 = new TriggerConditionTriggersCompleted();
            triggerPreqWave2.triggerStrings.Add("wave2Info");
            triggerWave2.conditions.Add(triggerPreqWave2);

            // wave3Info needs wave2Info and a timer of 30, then grants 30000 of each resource.
            TriggerConditionTimer triggerTimeWave2 = new TriggerConditionTimer();
            triggerTimeWave2.timeRemaining = 30;
            triggerTimeWave2.tiedToSystem = false;
            triggerWave2.conditions.Add(triggerTimeWave2);

            TriggerResultGiveMoney triggerMoney2 = new TriggerResultGiveMoney();
            triggerMoney2.player = "enemy1";
            triggerMoney2.ore = 30000;
            triggerMoney2.credits = 30000;
            triggerWave2.results.Add(triggerMoney2);

            triggers.Add(triggerWave2);

            Trigger triggerWave4 = new Trigger();
            triggerWave4.idString = "wave4Info";
            triggerWave4.triggerSets.Add(1);

            TriggerConditionTriggersCompleted triggerPreqWave4 = new TriggerConditionTriggersCompleted();
            triggerPreqWave4.triggerStrings.Add("wave3Info");
            triggerWave4.conditions.Add(triggerPreqWave4);

            // wave4Info needs wave3Info and a timer of 50, then grants another 30000 of each. This
            // is the last grant in the chain.
            TriggerConditionTimer triggerTimeWave4 = new TriggerConditionTimer();
            triggerTimeWave4.timeRemaining = 50;
            triggerTimeWave4.tiedToSystem = false;
            triggerWave4.conditions.Add(triggerTimeWave4);

            TriggerResultGiveMoney triggerMoney4 = new TriggerResultGiveMoney();
            triggerMoney4.player = "enemy1";
            triggerMoney4.ore = 30000;
            triggerMoney4.credits = 30000;
            triggerWave4.results.Add(triggerMoney4);

            triggers.Add(triggerWave4);

            // alliedStationDestroyed completes when ally1's CommandCenter is destroyed anywhere on
            // the map. It has no results and is named by battleOutcome2's
            // outcomeConditionTriggers.
            Trigger conditionAlliedStationDead = new Trigger();
            conditionAlliedStationDead.idString = "alliedStationDestroyed";
            conditionAlliedStationDead.triggerSets.Add(1);

            TriggerConditionOrConditions conOrCond1 = new TriggerConditionOrConditions();

            TriggerConditionUnitsDestroyed conditionNoMoreUnits = new TriggerConditionUnitsDestroyed();
            conditionNoMoreUnits.updateSelectedIDs = true;
            conditionNoMoreUnits.triggerUpdateSelectedIDs.entireMap = true;
            conditionNoMoreUnits.triggerUpdateSelectedIDs.matchType = true;
            conditionNoMoreUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            conditionNoMoreUnits.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            conditionNoMoreUnits.triggerUpdateSelectedIDs.owners.Add("ally1");
            conditionAlliedStationDead.conditions.Add(conditionNoMoreUnits);
            triggers.Add(conditionAlliedStationDead);

            #region victoryTriggers
            // victoryPreConditions completes when every CommandCenter owned by enemy1 is
            // destroyed. Other enemy buildings and units are not checked.
            Trigger victoryPreConditions = new Trigger();
            victoryPreConditions.idString = "victoryPreConditions";
            victoryPreConditions.triggerSets.Add(1);
            TriggerConditionUnitsDestroyed victoryConditionNoMoreUnits = new TriggerConditionUnitsDestroyed();
            victoryConditionNoMoreUnits.updateSelectedIDs = true;
            victoryConditionNoMoreUnits.triggerUpdateSelectedIDs.entireMap = true;
            victoryConditionNoMoreUnits.triggerUpdateSelectedIDs.matchType = true;
            victoryConditionNoMoreUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            victoryConditionNoMoreUnits.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            victoryConditionNoMoreUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
            victoryPreConditions.conditions.Add(victoryConditionNoMoreUnits);

            triggers.Add(victoryPreConditions);

            Trigger victoryConditions = new Trigger();
            victoryConditions.idString = "victoryConditions";
            victoryConditions.triggerSets.Add(1);
            // victoryConditions needs victoryPreConditions plus a timer of 1 that has
            // waitForOtherConditions set. Its id is the one battleOutcome1 names.
            TriggerConditionTriggersCompleted prereqVictory = new TriggerConditionTriggersCompleted();
            prereqVictory.triggerStrings.Add("victoryPreConditions");
            victoryConditions.conditions.Add(prereqVictory);

            TriggerConditionTimer victoryTimer = new TriggerConditionTimer();
            victoryTimer.timeRemaining = 1;
            victoryTimer.tiedToSystem = false;
            victoryTimer.waitForOtherConditions = true;
            victoryConditions.conditions.Add(victoryTimer);

            // The shared helper adds the victory results after the conditions are in place and
            // before the trigger joins triggers.
            AddVictoryTriggerResults(inGame, victoryConditions);

            triggers.Add(victoryConditions);
            #endregion

            #region defeatTriggers

            Trigger defeatPreConditions = new Trigger();
            defeatPreConditions.idString = "defeatPreConditions";
            defeatPreConditions.triggerSets.Add(1);
            // Either branch is enough: the ally command center is destroyed, or the owner "player"
            // has no units left.
            TriggerConditionOrConditions defeatConOrCond1 = new TriggerConditionOrConditions();

            TriggerConditionUnitsDestroyed defeatConditionNoMoreUnits = new TriggerConditionUnitsDestroyed();
            defeatConditionNoMoreUnits.updateSelectedIDs = true;
            defeatConditionNoMoreUnits.triggerUpdateSelectedIDs.entireMap = true;
            defeatConditionNoMoreUnits.triggerUpdateSelectedIDs.matchType = true;
            defeatConditionNoMoreUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            defeatConditionNoMoreUnits.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            defeatConditionNoMoreUnits.triggerUpdateSelectedIDs.owners.Add("ally1");
            defeatConOrCond1.orConditions.Add(defeatConditionNoMoreUnits);

            TriggerConditionPlayerHasNoUnits defeatConNoUnits1 = new TriggerConditionPlayerHasNoUnits();
            defeatConNoUnits1.playerName = "player";
            defeatConOrCond1.orConditions.Add(defeatConNoUnits1);

            defeatPreConditions.conditions.Add(defeatConOrCond1);

            triggers.Add(defeatPreConditions);

            Trigger defeatConditions = new Trigger();
            defeatConditions.idString = "defeatConditions";
            defeatConditions.triggerSets.Add(1);
            // defeatConditions needs defeatPreConditions plus a timer of 1. Its id is named by
            // both battleOutcome2 and battleOutcome3.
            TriggerConditionTriggersCompleted prereqDefeat = new TriggerConditionTriggersCompleted();
            prereqDefeat.triggerStrings.Add("defeatPreConditions");
            defeatConditions.conditions.Add(prereqDefeat);

            TriggerConditionTimer defeatTimer = new TriggerConditionTimer();
            defeatTimer.timeRemaining = 1;
            defeatTimer.tiedToSystem = false;
            defeatConditions.conditions.Add(defeatTimer);

            AddDefeatTriggerResults(inGame, defeatConditions);

            triggers.Add(defeatConditions);
            #endregion



            #endregion


        }
    }
}
