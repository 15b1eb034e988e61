/*
 * Builds one campaign node in which an enemy Command Center carrying a superLaser module spirals
 * outward around the system centre along scripted patrol points, and the player must destroy that
 * module before the base reaches the end of its path. The method fills the shared lists of this
 * partial class: enemyPlayers gets three fleet definitions, dialogueScreens gets the opening
 * choice and the avoid screen, and triggers gets the scripted battle. Every trigger added here is
 * placed in trigger set 1, the same set the "Defend the moon" option carries, so that option is
 * what ties the whole script to the battle. Triggers refer to each other only by idString through
 * TriggersCompleted and SatisfyTrigger, so the intro camera, objectives panel, patrol, firing,
 * victory and defeat steps form one chain, and renaming any id means renaming every string that
 * points at it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// inGame supplies unit-type lookups, new campaign unit ids and the Init context for
        /// trigger results; inSeed is used only by the two InitDialogue calls that build the
        /// battle-result message screens. Of the shared lists, only enemyPlayers is cleared in this
        /// method, while triggers and dialogueScreens are only appended to.
        /// </summary>
        public void NodeDestroySuperWaveCannon1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "destroySuperWaveCannon";

            // The system is square at 4,500,000 by 4,500,000. For scale, the Command Center starts
            // 1,520,000 from the origin and the last patrol point is 1,760,000 out, as traced at
            // the patrol loop below.
            levelSystemWidth = 4500000;
            levelSystemLength = 4500000;
            levelType = 1;

            SetupStore(inGame);

            //Set up starting enemy fleets
            enemyPlayers.Clear();

            //-------------------------------------------------------------------
            //-------------------------------------------------------------------
            //-------------------------------------------------------------------
            //Create an enemy player
            CampaignFleetData enemyPlayer1 = new CampaignFleetData();
            // The owner string "enemy1" is the key every trigger selector below uses to find the
            // Command Center and its superLaser, and the battle option lists it as an enemy, so
            // changing it here means changing each of those strings too.
            enemyPlayer1.owner = "enemy1";
            enemyPlayer1.faction = "empire";
            enemyPlayer1.color = Color.Red;
            // enemy1 and enemy2 share team 2, while the third player added below is on team 1.
            enemyPlayer1.team = 2;
            // With production off and no fleet portal, enemy1's force comes only from the makeup
            // entries that follow: two fighter entries at 0.1 each and one Command Center given by
            // number.
            enemyPlayer1.hasFleetPortal = false;
            enemyPlayer1.useNormalBehaviors = false;
            enemyPlayer1.productionEnabled = false;

            // startingTechLevel is set only on enemy1; enemy2 and the third player leave it at its
            // default.
            enemyPlayer1.startingTechLevel = 4;

            // The same minimum aggression of 20 is given to enemy2 below.
            enemyPlayer1.minimumAggression = 20;

            
            CampaignFleetMakeup fleetSet1 = new CampaignFleetMakeup();
            fleetSet1.type = "fighterGroup";
            fleetSet1.percent = 0.1f;
            enemyPlayer1.fleetMakeup.Add(fleetSet1);

            fleetSet1 = new CampaignFleetMakeup();
            fleetSet1.type = "heavyFighterGroup";
            fleetSet1.percent = 0.1f;
            enemyPlayer1.fleetMakeup.Add(fleetSet1);

            fleetSet1 = new CampaignFleetMakeup();
            // The Command Center entry gives percent 0 and an explicit number of 1, the same
            // pattern the mines and planet cannons use further down.
            fleetSet1.type = "CommandCenter";
            fleetSet1.percent = 0f;
            fleetSet1.number = 1;
            fleetSet1.hasSpecialStartPos = true;
            Vector3 startPos = new Vector3(0, 0, 0);
            // Radius 1.52e6 at angle π/2: cos(π/2) in double precision is about 6e-17, so X comes
            // out near 9e-11, effectively 0, and Z is 1,520,000. This is the same point as patrol
            // point i = 0 below (4,000,000 × 0.38 = 1,520,000 at the same angle), so the base
            // starts exactly on its own patrol path.
            startPos.X = 1.52e6f * (float)Math.Cos(Math.PI * 0.5);
            startPos.Y = 0;
            startPos.Z = 1.52e6f * (float)Math.Sin(Math.PI * 0.5);
            fleetSet1.specialStartPos = startPos;
            SubSystemBuilding building = new SubSystemBuilding();
            building = new SubSystemBuilding();
            // The type string "superLaser" must match the unitTypes entry used by every superLaser
            // selector in the triggers (ignore AI, timer, fire, minimap line and the victory
            // check), or none of them would find this module.
            building.type = "superLaser";
            building.offset = new Vector3(-50000, 0, -10000);
            // 4π/3 radians is 240 degrees; the offset places the module 50,000 toward negative X
            // and 10,000 toward negative Z from the Command Center.
            building.rotation = (float)Math.PI * 4.0f / 3.0f;
            fleetSet1.subSystemBuildings.Add(building);
            //reactors
            building = new SubSystemBuilding();
            // The reactor offsets all sit on the negative X and negative Z side of the Command
            // Center, between 30,000 and 80,000 units out on each axis.
            building.type = "reactor";
            building.offset = new Vector3(-30000, 0, -60000);
            fleetSet1.subSystemBuildings.Add(building);
            fleetSet1.subSystemBuildings.Add(building);
            building = new SubSystemBuilding();
            building.type = "reactor";
            building.offset = new Vector3(-80000, 0, -80000);
            fleetSet1.subSystemBuildings.Add(building);
            fleetSet1.subSystemBuildings.Add(building);
            building = new SubSystemBuilding();
            building.type = "reactor";
            building.offset = new Vector3(-80000, 0, -50000);
            fleetSet1.subSystemBuildings.Add(building);
            building = new SubSystemBuilding();
            building.type = "reactor";
            building.offset = new Vector3(-70000, 0, -80000);
            fleetSet1.subSystemBuildings.Add(building);
            // The Command Center entry is added to the makeup only after all of its subsystem
            // buildings have been attached to it.
            enemyPlayer1.fleetMakeup.Add(fleetSet1);

            enemyPlayers.Add(enemyPlayer1);
            //-------------------------------------------------------------------
            //-------------------------------------------------------------------
            //-------------------------------------------------------------------
            CampaignFleetData enemyPlayer2 = new CampaignFleetData();
            enemyPlayer2.owner = "enemy2";
            enemyPlayer2.faction = "empire";
            // campaignRushOverride is set only on enemy2.
            enemyPlayer2.campaignRushOverride = true;
            enemyPlayer2.color = Color.Red;
            enemyPlayer2.team = 2;
            // enemy2 is the only player here with a fleet portal, and every one of its makeup
            // entries sets startInPortal, so its whole force is listed as starting in that portal.
            enemyPlayer2.hasFleetPortal = true;
            enemyPlayer2.useNormalBehaviors = false;
            enemyPlayer2.productionEnabled = false;

            enemyPlayer2.minimumAggression = 20;

            fleetSet1 = new CampaignFleetMakeup();
            fleetSet1.type = "fighterGroup";
            // enemy2's entries come in pairs by timeToSpawn: two fighter types at 30, two frigate
            // groups at 60 and two at 90.
            fleetSet1.percent = 0.4f;
            fleetSet1.startInPortal = true;
            fleetSet1.timeToSpawn = 30.0f;
            enemyPlayer2.fleetMakeup.Add(fleetSet1);

            fleetSet1 = new CampaignFleetMakeup();
            fleetSet1.type = "heavyFighterGroup";
            fleetSet1.percent = 0.4f;
            fleetSet1.startInPortal = true;
            fleetSet1.timeToSpawn = 30.0f;
            enemyPlayer2.fleetMakeup.Add(fleetSet1);

            fleetSet1 = new CampaignFleetMakeup();
            fleetSet1.type = "frigate1Group";
            fleetSet1.percent = 0.25f;
            fleetSet1.startInPortal = true;
            fleetSet1.timeToSpawn = 60.0f;
            enemyPlayer2.fleetMakeup.Add(fleetSet1);

            fleetSet1 = new CampaignFleetMakeup();
            fleetSet1.type = "frigate4Group";
            fleetSet1.percent = 0.25f;
            fleetSet1.startInPortal = true;
            fleetSet1.timeToSpawn = 60.0f;
            enemyPlayer2.fleetMakeup.Add(fleetSet1);

            fleetSet1 = new CampaignFleetMakeup();
            fleetSet1.type = "frigate2Group";
            fleetSet1.percent = 0.15f;
            fleetSet1.startInPortal = true;
            fleetSet1.timeToSpawn = 90.0f;
            enemyPlayer2.fleetMakeup.Add(fleetSet1);

            fleetSet1 = new CampaignFleetMakeup();
            // frigate4Group appears a second time here, once with timeToSpawn 60 and once with 90,
            // each at 0.25.
            fleetSet1.type = "frigate4Group";
            fleetSet1.percent = 0.25f;
            fleetSet1.startInPortal = true;
            fleetSet1.timeToSpawn = 90.0f;
            enemyPlayer2.fleetMakeup.Add(fleetSet1);

            enemyPlayers.Add(enemyPlayer2);
            //-------------------------------------------------------------------
            //-------------------------------------------------------------------
            //-------------------------------------------------------------------
            CampaignFleetData playerData3 = new CampaignFleetData();
            // The owner string stays "enemy3" even though this player is on team 1 and is named in
            // the battle option's alliesList rather than its enemiesList; the list entries match
            // by this exact string.
            playerData3.owner = "enemy3";
            playerData3.faction = "union";
            playerData3.color = Color.Yellow;
            playerData3.team = 1;
            playerData3.hasFleetPortal = false;
            playerData3.useNormalBehaviors = false;
            playerData3.productionEnabled = false;

            fleetSet1 = new CampaignFleetMakeup();
            // Twenty-five mines are placed by celestial body name at "moon1", offset 1000 along X;
            // the planet cannons below use the same offset on "moon4".
            fleetSet1.type = "mine";
            fleetSet1.percent = 0f;
            fleetSet1.number = 25;
            fleetSet1.celestialBodyName = "moon1";
            fleetSet1.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            playerData3.fleetMakeup.Add(fleetSet1);

            fleetSet1 = new CampaignFleetMakeup();
            fleetSet1.type = "planetCannon";
            fleetSet1.percent = 0f;
            fleetSet1.number = 7;
            fleetSet1.celestialBodyName = "moon4";
            fleetSet1.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            playerData3.fleetMakeup.Add(fleetSet1);

            enemyPlayers.Add(playerData3);
            //-------------------------------------------------------------------
            //-------------------------------------------------------------------
            //-------------------------------------------------------------------
            CampaignDialogueData dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "An imperial strike force has been dispatched to this sector to destroy a moon which our allies are using for mining operations. Destroy the enemy superweapon before it can fire on the moon.";
            dialogueData.eventImageDescription = "[image][5.377][7.5][FSEmpire][b][L][.025]\n ";

            CampaignDialogueOption dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Defend the moon";
            dialogueOption.resultType = "battle";
            // triggerSet 1 is the set every trigger in this method joins, and both battle outcomes
            // copy this value from the option instead of repeating the literal.
            dialogueOption.triggerSet = 1;
            dialogueOption.conditionsDefeat = 0;
            dialogueOption.conditionsVictory = 0;
            // enemiesList and alliesList hold owner strings, so they must match the owner values
            // set on the three fleets above.
            dialogueOption.enemiesList.Add("enemy1");
            dialogueOption.enemiesList.Add("enemy2");
            dialogueOption.alliesList.Add("enemy3");

            Trigger conditionTime = new Trigger();
            // A 30-second timer with tiedToSystem set and systemID 1, unlike the intro and victory
            // timers below, which all leave tiedToSystem false.
            conditionTime.idString = "conditionTime1";
            conditionTime.triggerSets.Add(1);
            TriggerConditionTimer conditionTimer = new TriggerConditionTimer();
            conditionTimer.timeRemaining = 30.0f;
            conditionTimer.tiedToSystem = true;
            conditionTimer.systemID = 1;
            conditionTime.conditions.Add(conditionTimer);
            triggers.Add(conditionTime);

            // The outcome's result screens are added in a fixed order: results message, reward
            // choice, store notice, allied station, purchase, repair and a second allied station.
            CampaignBattleOutcome battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = dialogueOption.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            // "victoryConditions" is the idString of the victory trigger built near the end of
            // this method; the two strings must stay identical.
            battleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            CampaignDialogueData dialogueData2 = new CampaignDialogueData();
            // The results message is built by InitDialogue from inSeed with the key
            // "battleResultsMessage1" and the value 3; the second outcome makes the same call.
            dialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);

            battleOutcome.resultDialogueData.Add(dialogueData2);

            dialogueData2 = new CampaignDialogueData();
            dialogueData2.eventDescription = "You have destroyed the superweapon and protected our outpost in this sector.\n\nChoose your reward below.";

            CampaignDialogueOption dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Accept Reward: Vulture Frigate Group x 2";
            dialogueOption2.resultType = "changeScreen";
            // Both reward options lead to next screen 4, so either choice continues along the same
            // path.
            dialogueOption2.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, 1.0f));
            dialogueData2.dialogueOptions.Add(dialogueOption2);
            CampaignFleetUnit unitData3 = new CampaignFleetUnit();
            unitData3.type = "frigate1GroupU";
            // Each reward unit starts at the maxHealth its type reports, and NextNewCampaignUnitID
            // is called once for each of the two units.
            unitData3.currentHealth = inGame.LookupUnitTypeInfo(unitData3.type).maxHealth;
            unitData3.id = inGame.NextNewCampaignUnitID();
            dialogueOption2.unitsToGive.Add(unitData3);
            unitData3 = new CampaignFleetUnit();
            unitData3.type = "frigate1GroupU";
            unitData3.currentHealth = inGame.LookupUnitTypeInfo(unitData3.type).maxHealth;
            unitData3.id = inGame.NextNewCampaignUnitID();
            dialogueOption2.unitsToGive.Add(unitData3);

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "2. Accept Reward: 600 ore";
            dialogueOption2.resultType = "changeScreen";
            dialogueOption2.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, 1.0f));
            // The ore option gives 600 ore in place of the two frigate groups; the player picks
            // one of the two options on this screen.
            dialogueOption2.oreToGive = 600.0f;
            dialogueData2.dialogueOptions.Add(dialogueOption2);
            battleOutcome.resultDialogueData.Add(dialogueData2);

            dialogueData2 = new CampaignDialogueData();
            dialogueData2.eventDescription = "You can now buy or sell ships or purchase repairs for your fleet at the outpost.";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue to Store";
            dialogueOption2.resultType = "changeScreen";
            // Screen 5 is also where both buttons on the purchase and repair screens lead, so
            // those screens return to the same place.
            dialogueOption2.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1.0f));
            dialogueData2.dialogueOptions.Add(dialogueOption2);
            battleOutcome.resultDialogueData.Add(dialogueData2);

            // This allied station screen is built again with identical text and options as the
            // last screen of this outcome.
            dialogueData2 = new CampaignDialogueData();
            dialogueData2.eventDescription = "You have encountered an allied station.";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Purchase Ships";
            dialogueOption2.resultType = "changeScreen";
            // Purchase goes to next screen 6 and repair to 7; "Continue" has no next screen and
            // uses the "continue" result type instead.
            dialogueOption2.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1.0f));
            dialogueData2.dialogueOptions.Add(dialogueOption2);

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "2. Repair Ships";
            dialogueOption2.resultType = "changeScreen";
            dialogueOption2.possibleNextScreens.Add(new CampaignPossibleNextScreen(7, 1.0f));
            dialogueData2.dialogueOptions.Add(dialogueOption2);

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "3. Continue";
            dialogueOption2.resultType = "continue";
            dialogueData2.dialogueOptions.Add(dialogueOption2);
            battleOutcome.resultDialogueData.Add(dialogueData2);

            dialogueData2 = new CampaignDialogueData();
            dialogueData2.eventDescription = "";
            // The purchase screen has an empty description and is marked by specialType; its
            // confirm and cancel options carry their own specialType values "purchase" and
            // "cancelPurchase".
            dialogueData2.specialType = "purchaseShips1";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Confirm Purchases";
            dialogueOption2.resultType = "changeScreen";
            dialogueOption2.specialType = "purchase";
            dialogueOption2.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1.0f));
            dialogueData2.dialogueOptions.Add(dialogueOption2);

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "2. Cancel";
            dialogueOption2.resultType = "changeScreen";
            dialogueOption2.specialType = "cancelPurchase";
            dialogueOption2.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1.0f));
            dialogueData2.dialogueOptions.Add(dialogueOption2);
            battleOutcome.resultDialogueData.Add(dialogueData2);

            dialogueData2 = new CampaignDialogueData();
            dialogueData2.eventDescription = "";
            // The repair screen follows the same layout as the purchase screen, with specialType
            // "repairShips1" and a confirm option marked "repair".
            dialogueData2.specialType = "repairShips1";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Confirm Repair";
            dialogueOption2.resultType = "changeScreen";
            dialogueOption2.specialType = "repair";
            dialogueOption2.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1.0f));
            dialogueData2.dialogueOptions.Add(dialogueOption2);

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "2. Cancel";
            dialogueOption2.resultType = "changeScreen";
            dialogueOption2.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1.0f));
            dialogueData2.dialogueOptions.Add(dialogueOption2);
            battleOutcome.resultDialogueData.Add(dialogueData2);

            dialogueData2 = new CampaignDialogueData();
            dialogueData2.eventDescription = "You have encountered an allied station.";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Purchase Ships";
            dialogueOption2.resultType = "changeScreen";
            dialogueOption2.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1.0f));
            dialogueData2.dialogueOptions.Add(dialogueOption2);

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "2. Repair Ships";
            dialogueOption2.resultType = "changeScreen";
            dialogueOption2.possibleNextScreens.Add(new CampaignPossibleNextScreen(7, 1.0f));
            dialogueData2.dialogueOptions.Add(dialogueOption2);

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "3. Continue";
            dialogueOption2.resultType = "continue";
            dialogueData2.dialogueOptions.Add(dialogueOption2);
            battleOutcome.resultDialogueData.Add(dialogueData2);
            // The first outcome is attached to the intro dialogue only after all seven of its
            // result screens have been added.
            dialogueData.battleOutcomes.Add(battleOutcome);


            // The second outcome shares the same trigger set but is given no
            // outcomeConditionTriggers, and its screens only offer "Continue".
            CampaignBattleOutcome battleOutcome2 = new CampaignBattleOutcome();
            battleOutcome2.triggerSet = dialogueOption.triggerSet;
            battleOutcome2.reconDescription = "Empty sector";

            CampaignDialogueData dialogueData3 = new CampaignDialogueData();
            dialogueData3.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);

            battleOutcome2.resultDialogueData.Add(dialogueData3);

            dialogueData3 = new CampaignDialogueData();
            dialogueData3.eventDescription = "You have failed to protect the moon";

            CampaignDialogueOption dialogueOption3 = new CampaignDialogueOption();
            dialogueOption3.optionText = "1. Continue";
            dialogueOption3.resultType = "continue";
            dialogueData3.dialogueOptions.Add(dialogueOption3);
            battleOutcome2.resultDialogueData.Add(dialogueData3);

            dialogueData3 = new CampaignDialogueData();
            dialogueData3.eventDescription = "There was once an allied outpost on a moon in this sector.";

            dialogueOption3 = new CampaignDialogueOption();
            dialogueOption3.optionText = "1. Continue";
            dialogueOption3.resultType = "continue";
            dialogueData3.dialogueOptions.Add(dialogueOption3);
            battleOutcome2.resultDialogueData.Add(dialogueData3);

            dialogueData.battleOutcomes.Add(battleOutcome2);

            // The defend option is added after both outcomes are attached, which makes it the
            // first option on the screen, ahead of "Leave them alone".
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. Leave them alone";
            dialogueOption.resultType = "changeScreen";
            // The avoid screen reached by this option is the second screen this method appends to
            // dialogueScreens, added just below.
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));

            dialogueData.dialogueOptions.Add(dialogueOption);
            dialogueScreens.Add(dialogueData);

            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "Your fleet avoids this sector.";

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue";
            dialogueOption.resultType = "continue";

            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueScreens.Add(dialogueData);

            Trigger setIgnored = new Trigger();
            // No conditions are added to this trigger; it holds the opening results: AI off for
            // enemy1's Command Center and superLaser, the superweapon countdown set to 0, one shot
            // fired, the interface hidden and input blocked.
            setIgnored.idString = "setIgnoredUnits";
            setIgnored.triggerSets.Add(1);
            // Two separate ignore-AI results are used because each selector matches a single unit
            // type, one for "CommandCenter" and one for "superLaser", both owned by "enemy1".
            TriggerResultIgnoreUnitAI ignoreUnitAI = new TriggerResultIgnoreUnitAI();
            ignoreUnitAI.Init(inGame);
            ignoreUnitAI.updateSelectedIDs = true;
            ignoreUnitAI.triggerUpdateSelectedIDs.entireMap = true;
            ignoreUnitAI.triggerUpdateSelectedIDs.matchType = true;
            ignoreUnitAI.triggerUpdateSelectedIDs.matchPlayer = true;
            ignoreUnitAI.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            ignoreUnitAI.triggerUpdateSelectedIDs.owners.Add("enemy1");
            setIgnored.results.Add(ignoreUnitAI);
            ignoreUnitAI = new TriggerResultIgnoreUnitAI();
            ignoreUnitAI.Init(inGame);
            ignoreUnitAI.updateSelectedIDs = true;
            ignoreUnitAI.triggerUpdateSelectedIDs.entireMap = true;
            ignoreUnitAI.triggerUpdateSelectedIDs.matchType = true;
            ignoreUnitAI.triggerUpdateSelectedIDs.matchPlayer = true;
            ignoreUnitAI.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            ignoreUnitAI.triggerUpdateSelectedIDs.owners.Add("enemy1");
            setIgnored.results.Add(ignoreUnitAI);

            TriggerResultSetSWTimer setSWTimer = new TriggerResultSetSWTimer();
            setSWTimer.Init(inGame);
            // A countdown of 0 is set just before the fire result; the same pair of results is
            // repeated in the fireLaser trigger.
            setSWTimer.superWeaponCountdown = 0;
            setSWTimer.updateSelectedIDs = true;
            setSWTimer.triggerUpdateSelectedIDs.entireMap = true;
            setSWTimer.triggerUpdateSelectedIDs.matchType = true;
            setSWTimer.triggerUpdateSelectedIDs.matchPlayer = true;
            setSWTimer.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            setSWTimer.triggerUpdateSelectedIDs.owners.Add("enemy1");
            setIgnored.results.Add(setSWTimer);
            TriggerResultFireSW fireSW = new TriggerResultFireSW();
            fireSW.Init(inGame);
            fireSW.firingPlanetLaser = true;
            // The opening shot targets (-800,000, 0, 1,700,000), the same point the intro camera
            // flies to and the centre of the moon check used by the targetTimer and patrolTrigger
            // triggers.
            fireSW.targetPosition = new Vector3(-800000f, 0f, 1700000f);
            fireSW.updateSelectedIDs = true;
            fireSW.triggerUpdateSelectedIDs.entireMap = true;
            fireSW.triggerUpdateSelectedIDs.matchType = true;
            fireSW.triggerUpdateSelectedIDs.matchPlayer = true;
            fireSW.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            fireSW.triggerUpdateSelectedIDs.owners.Add("enemy1");
            setIgnored.results.Add(fireSW);


            TriggerResultHideInterface hideInterface = new TriggerResultHideInterface();
            // Hiding the interface and blocking input here are undone by the introMessageClosed
            // trigger once the objectives panel has completed.
            hideInterface.hide = true;
            setIgnored.results.Add(hideInterface);

            TriggerResultAllowInput allowInput = new TriggerResultAllowInput();
            allowInput.allow = false;
            setIgnored.results.Add(allowInput);

            triggers.Add(setIgnored);

            Trigger cameraIntro1 = new Trigger();
            cameraIntro1.idString = "cameraIntro1";
            cameraIntro1.triggerSets.Add(1);
            // A typed banner of 12 seconds at typing speed 30, spanning the full screen width
            // (1.0) at one tenth of its height (0.1), centred both ways; the second banner in
            // cameraIntro2 uses the same settings.
            TriggerResultDisplayMessage displayMessage = new TriggerResultDisplayMessage();
            displayMessage.Init(inGame);
            displayMessage.messageString = "An enemy base armed with a super wave cannon has arrived in this sector.";
            displayMessage.typeText = true;
            displayMessage.fontSize = 1.5f;
            displayMessage.fontType = 1;
            displayMessage.typingSpeed = 30;
            displayMessage.timeRemaining = 12;
            displayMessage.screenPosition = new Vector2(0, 0);
            displayMessage.backgroundOffset.X = 0;
            displayMessage.backgroundOffset.Y = 0;
            displayMessage.hasCustomDimensions = true;
            displayMessage.customDimensions.X = 1.0f;
            displayMessage.customDimensions.Y = 0.1f;
            displayMessage.usesScrollPanel = false;
            displayMessage.messageTextCentered = true;
            displayMessage.messageTextCenteredVert = true;
            cameraIntro1.results.Add(displayMessage);
            TriggerResultCameraMove cameraMove = new TriggerResultCameraMove();
            CameraMoveOrder moveOrder = new CameraMoveOrder();
            moveOrder = new CameraMoveOrder();
            // With useTime and a time of 0.01, this first order is close to an instant jump to
            // (-3,000,000, 0, -1,500,000) before the timed moves begin.
            moveOrder.endPos = new Vector3(-3e6f, 0, -1.5e6f);
            moveOrder.endRot = new Vector3(0, (float)Math.PI * 0.5f, 0);
            moveOrder.clockwise = 1;
            moveOrder.speed = 100.0f;
            moveOrder.zoomSpeed = 25f;
            moveOrder.endZoom = new Vector3(0, 1e6f, -1.75e6f);
            moveOrder.useTime = true;
            moveOrder.time = 0.01f;
            cameraMove.moveOrders.Add(moveOrder);
            // Recomputes the Command Center start point (about 0, 0, 1,520,000) and pulls it back
            // by 50,000 in Z, so the camera settles at about (0, 0, 1,470,000).
            startPos = new Vector3(0, 0, 0);
            startPos.X = 1.52e6f * (float)Math.Cos(Math.PI * 0.5);
            startPos.Y = 0;
            startPos.Z = 1.52e6f * (float)Math.Sin(Math.PI * 0.5);
            startPos.Z -= 50000;
            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = startPos;
            moveOrder.endRot = new Vector3(0, (float)Math.PI * 0.5f, 0);
            moveOrder.speed = 100.0f;
            moveOrder.zoomSpeed = 25f;
            moveOrder.endZoom = new Vector3(0, 4e5f, -4e5f);
            moveOrder.useTime = true;
            moveOrder.time = 7.0f;
            cameraMove.moveOrders.Add(moveOrder);
            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = startPos;
            // Same position and time as the previous order but with rotation 0.6π instead of 0.5π
            // and a lower zoom height (2e5 instead of 4e5), so this order only turns and lowers
            // the view over 7 seconds.
            moveOrder.endRot = new Vector3(0, (float)Math.PI * 0.6f, 0);
            moveOrder.speed = 100.0f;
            moveOrder.zoomSpeed = 25f;
            moveOrder.endZoom = new Vector3(0, 2e5f, -4e5f);
            moveOrder.useTime = true;
            moveOrder.time = 7.0f;
            cameraMove.moveOrders.Add(moveOrder);
            moveOrder = new CameraMoveOrder();
            // The camera flies to the opening shot's target in 2.5 seconds, then turns to rotation
            // 1.4π over 3 seconds; the five timed orders of this trigger add up to 0.01 + 7 + 7 +
            // 2.5 + 3 = 19.51 seconds.
            moveOrder.endPos = new Vector3(-8e5f, 0f, 1.7e6f);
            moveOrder.endRot = new Vector3(0, (float)Math.PI * 0.0f, 0);
            moveOrder.speed = 100.0f;
            moveOrder.zoomSpeed = 25f;
            moveOrder.endZoom = new Vector3(0, 2e5f, -3e5f);
            moveOrder.useTime = true;
            moveOrder.time = 2.5f;
            cameraMove.moveOrders.Add(moveOrder);

            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(-8e5f, 0f, 1.7e6f);
            moveOrder.endRot = new Vector3(0, (float)Math.PI * 1.4f, 0);
            moveOrder.speed = 100.0f;
            moveOrder.zoomSpeed = 25f;
            moveOrder.endZoom = new Vector3(0, 2e5f, -2e5f);
            moveOrder.useTime = true;
            moveOrder.time = 3.0f;
            cameraMove.moveOrders.Add(moveOrder);
            cameraIntro1.results.Add(cameraMove);
            triggers.Add(cameraIntro1);

            Trigger cameraUnpause1 = new Trigger();
            // Runs once cameraIntro1 completes: unpauses the game and holds the camera for 4
            // seconds on the same position, rotation and zoom as the 2.5-second order above.
            cameraUnpause1.idString = "unpause1";
            cameraUnpause1.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggersCompletedCond = new TriggerConditionTriggersCompleted();
            triggersCompletedCond.triggerStrings.Add("cameraIntro1");
            cameraUnpause1.conditions.Add(triggersCompletedCond);
            TriggerResultTogglePause togglePause = new TriggerResultTogglePause();
            togglePause.pauseState = false;
            cameraUnpause1.results.Add(togglePause);
            cameraMove = new TriggerResultCameraMove();
            moveOrder = new CameraMoveOrder();
            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(-8e5f, 0f, 1.7e6f);
            moveOrder.endRot = new Vector3(0, (float)Math.PI * 0.0f, 0);
            moveOrder.speed = 100.0f;
            moveOrder.zoomSpeed = 25f;
            moveOrder.endZoom = new Vector3(0, 2e5f, -3e5f);
            moveOrder.useTime = true;
            moveOrder.time = 4f;
            cameraMove.moveOrders.Add(moveOrder);
            cameraUnpause1.results.Add(cameraMove);
            triggers.Add(cameraUnpause1);

            Trigger cameraIntro2 = new Trigger();
            cameraIntro2.idString = "cameraIntro2";
            cameraIntro2.triggerSets.Add(1);
            triggersCompletedCond = new TriggerConditionTriggersCompleted();
            triggersCompletedCond.triggerStrings.Add("cameraIntro1");
            cameraIntro2.conditions.Add(triggersCompletedCond);
            // This trigger needs both cameraIntro1 completed and a 4-second timer; tiedToSystem
            // false is used for all the intro timers.
            TriggerConditionTimer timer = new TriggerConditionTimer();
            timer.timeRemaining = 4.0f;
            timer.tiedToSystem = false;
            cameraIntro2.conditions.Add(timer);
            displayMessage = new TriggerResultDisplayMessage();
            displayMessage.Init(inGame);
            displayMessage.messageString = "Destroy the superweapon before it can fire at its next target.";
            displayMessage.typeText = true;
            displayMessage.fontSize = 1.5f;
            displayMessage.fontType = 1;
            displayMessage.typingSpeed = 30;
            displayMessage.timeRemaining = 12;
            displayMessage.screenPosition = new Vector2(0, 0);
            displayMessage.backgroundOffset.X = 0;
            displayMessage.backgroundOffset.Y = 0;
            displayMessage.hasCustomDimensions = true;
            displayMessage.customDimensions.X = 1.0f;
            displayMessage.customDimensions.Y = 0.1f;
            displayMessage.usesScrollPanel = false;
            displayMessage.messageTextCentered = true;
            displayMessage.messageTextCenteredVert = true;
            cameraIntro2.results.Add(displayMessage);
            cameraMove = new TriggerResultCameraMove();
            moveOrder = new CameraMoveOrder();
            moveOrder = new CameraMoveOrder();
            // The three orders move down the line X = -800,000 to Z = -1,900,000, then to
            // (-500,000, -100,000, -1,900,000); Z = -1,900,000 is also where the fireLaser shot is
            // aimed and where the defeat check looks for the moon.
            moveOrder.endPos = new Vector3(-8e5f, 0f, -1e5f);
            moveOrder.endRot = new Vector3(0, (float)Math.PI * 0.0f, 0);
            moveOrder.speed = 100.0f;
            moveOrder.zoomSpeed = 25f;
            moveOrder.endZoom = new Vector3(0, 2e5f, -6e5f);
            moveOrder.useTime = true;
            moveOrder.time = 3.0f;
            cameraMove.moveOrders.Add(moveOrder);
            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(-8e5f, 0f, -1.9e6f);
            moveOrder.endRot = new Vector3(0, (float)Math.PI * 0.5f, 0);
            // clockwise is -1 on both of these later orders, opposite to the value 1 used in
            // cameraIntro1 and cameraIntro3.
            moveOrder.clockwise = -1;
            moveOrder.speed = 100.0f;
            moveOrder.zoomSpeed = 25f;
            moveOrder.endZoom = new Vector3(0, 2e5f, -9e5f);
            moveOrder.useTime = true;
            moveOrder.time = 3.0f;
            cameraMove.moveOrders.Add(moveOrder);
            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(-5e5f, -1e5f, -1.9e6f);
            moveOrder.endRot = new Vector3(0, (float)Math.PI * 1.0f, 0);
            moveOrder.clockwise = -1;
            moveOrder.speed = 100.0f;
            moveOrder.zoomSpeed = 25f;
            moveOrder.endZoom = new Vector3(0, 2e5f, -9e5f);
            moveOrder.useTime = true;
            moveOrder.time = 3.0f;
            cameraMove.moveOrders.Add(moveOrder);
            cameraIntro2.results.Add(cameraMove);
            triggers.Add(cameraIntro2);

            Trigger cameraIntro3 = new Trigger();
            cameraIntro3.idString = "cameraIntro3";
            cameraIntro3.triggerSets.Add(1);
            triggersCompletedCond = new TriggerConditionTriggersCompleted();
            triggersCompletedCond.triggerStrings.Add("cameraIntro2");
            cameraIntro3.conditions.Add(triggersCompletedCond);
            // cameraIntro3 waits for cameraIntro2 plus a 2-second timer, then ends at (-1,900,000,
            // 0, -1,900,000).
            timer = new TriggerConditionTimer();
            timer.timeRemaining = 2.0f;
            timer.tiedToSystem = false;
            cameraIntro3.conditions.Add(timer);
            cameraMove = new TriggerResultCameraMove();
            moveOrder = new CameraMoveOrder();
            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(-1.9e6f, 0, -1.9e6f);
            moveOrder.endRot = new Vector3(0, (float)Math.PI * 0.5f, 0);
            moveOrder.clockwise = 1;
            moveOrder.speed = 100.0f;
            moveOrder.zoomSpeed = 25f;
            moveOrder.endZoom = new Vector3(0, 2e5f, -2e5f);
            moveOrder.useTime = true;
            moveOrder.time = 3.0f;
            cameraMove.moveOrders.Add(moveOrder);
            cameraIntro3.results.Add(cameraMove);
            triggers.Add(cameraIntro3);

            Trigger pauseTrigger = new Trigger();
            pauseTrigger.idString = "pauseSystem";
            pauseTrigger.triggerSets.Add(1);
            timer = new TriggerConditionTimer();
            // A 16.1-second timer that pauses the game; it is one of the five triggers the Escape
            // key satisfies.
            timer.timeRemaining = 16.1f;
            timer.tiedToSystem = false;
            pauseTrigger.conditions.Add(timer);
            togglePause = new TriggerResultTogglePause();
            togglePause.pauseState = true;
            pauseTrigger.results.Add(togglePause);
            triggers.Add(pauseTrigger);

            Trigger skipIntro = new Trigger();
            skipIntro.idString = "skipIntro";
            skipIntro.triggerSets.Add(1);
            // Pressing Escape satisfies the three camera triggers, unpause1 and pauseSystem;
            // introMessage only waits for cameraIntro3, so skipping leads straight to the
            // objectives panel.
            TriggerConditionKeysPressed keyPressed = new TriggerConditionKeysPressed();
            keyPressed.keyTypes.Add(Microsoft.Xna.Framework.Input.Keys.Escape);
            skipIntro.conditions.Add(keyPressed);
            TriggerResultSatisfyTrigger satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("cameraIntro1");
            satisfyTrigger.triggerStrings.Add("cameraIntro2");
            satisfyTrigger.triggerStrings.Add("cameraIntro3");
            satisfyTrigger.triggerStrings.Add("unpause1");
            satisfyTrigger.triggerStrings.Add("pauseSystem");
            skipIntro.results.Add(satisfyTrigger);
            triggers.Add(skipIntro);

            Trigger skipIntro2 = new Trigger();
            skipIntro2.idString = "skipIntro2";
            skipIntro2.triggerSets.Add(1);
            triggersCompletedCond = new TriggerConditionTriggersCompleted();
            triggersCompletedCond.triggerStrings.Add("skipIntro");
            skipIntro2.conditions.Add(triggersCompletedCond);
            cameraMove = new TriggerResultCameraMove();
            moveOrder = new CameraMoveOrder();
            moveOrder = new CameraMoveOrder();
            // A zero-time move with absoluteRotation to the same end position and zoom as
            // cameraIntro3's last order, so a skipped intro leaves the camera where a full intro
            // would.
            moveOrder.endPos = new Vector3(-1.9e6f, 0, -1.9e6f);
            moveOrder.endRot = new Vector3(0, (float)Math.PI * 0.0f, 0);
            moveOrder.absoluteRotation = true;
            moveOrder.speed = 100.0f;
            moveOrder.zoomSpeed = 25f;
            moveOrder.endZoom = new Vector3(0, 2e5f, -2e5f);
            moveOrder.useTime = true;
            moveOrder.time = 0.0f;
            cameraMove.moveOrders.Add(moveOrder);
            skipIntro2.results.Add(cameraMove);
            triggers.Add(skipIntro2);

            Trigger introMessage = new Trigger();
            introMessage.idString = "introMessage";
            introMessage.triggerSets.Add(1);
            triggersCompletedCond = new TriggerConditionTriggersCompleted();
            triggersCompletedCond.triggerStrings.Add("cameraIntro3");
            introMessage.conditions.Add(triggersCompletedCond);
            // Satisfying skipIntro and skipIntro2 here uses the same mechanism skipIntro itself
            // uses on the camera triggers, and the game is paused again while the panel is shown.
            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("skipIntro");
            satisfyTrigger.triggerStrings.Add("skipIntro2");
            introMessage.results.Add(satisfyTrigger);
            togglePause = new TriggerResultTogglePause();
            togglePause.pauseState = true;
            introMessage.results.Add(togglePause);
            TriggerResultDisplayMessagePanel displayMessagePanel = new TriggerResultDisplayMessagePanel();
            displayMessagePanel.Init(inGame);
            displayMessagePanel.titleString = "Objectives:";
            displayMessagePanel.messageString = "An enemy Command Center equipped with a Super Wave Cannon module has arrived on the far side of the gas giant in this system. The enemy base will need to orbit the planet until it has a clear shot at the developed moon. You must destroy the superweapon before that happens!";
            displayMessagePanel.buttonString = "Next";
            displayMessagePanel.scale = 1.15f;
            displayMessagePanel.typeText = false;
            displayMessagePanel.typingSpeed = 90;
            displayMessagePanel.timeRemaining = 10;
            displayMessagePanel.fontSize = 0.9f;
            displayMessagePanel.fontType = 2;
            // infiniteTime is set and the panel has a "Next" button; this trigger's completion is
            // what the four triggers after it wait for.
            displayMessagePanel.infiniteTime = true;
            displayMessagePanel.heightScale = 0.75f;
            // An RGBA colour of 241, 227, 159 with full alpha.
            displayMessagePanel.textColor = new Color(241, 227, 159, 255);
            introMessage.results.Add(displayMessagePanel);
            triggers.Add(introMessage);

            Trigger endMessagePause = new Trigger();
            // The idString is "introMessageClosed" even though the variable is named
            // endMessagePause; other triggers would have to refer to the string.
            endMessagePause.idString = "introMessageClosed";
            endMessagePause.triggerSets.Add(1);
            triggersCompletedCond = new TriggerConditionTriggersCompleted();
            triggersCompletedCond.triggerStrings.Add("introMessage");
            endMessagePause.conditions.Add(triggersCompletedCond);
            hideInterface = new TriggerResultHideInterface();
            hideInterface.hide = false;
            endMessagePause.results.Add(hideInterface);
            allowInput = new TriggerResultAllowInput();
            allowInput.allow = true;
            endMessagePause.results.Add(allowInput);

            // Fog is switched on in the same step that restores the interface and input.
            TriggerResultToggleFog toggleFog = new TriggerResultToggleFog();
            toggleFog.fogOn = true;
            endMessagePause.results.Add(toggleFog);

            triggers.Add(endMessagePause);

            Trigger introMessage3 = new Trigger();
            // Unpausing is a separate trigger with the same single condition as
            // introMessageClosed, "introMessage" completed.
            introMessage3.idString = "resumeMission";
            introMessage3.triggerSets.Add(1);
            triggersCompletedCond = new TriggerConditionTriggersCompleted();
            triggersCompletedCond.triggerStrings.Add("introMessage");
            introMessage3.conditions.Add(triggersCompletedCond);
            togglePause = new TriggerResultTogglePause();
            togglePause.pauseState = false;
            introMessage3.results.Add(togglePause);
            triggers.Add(introMessage3);

            Trigger targetTimerMessage = new Trigger();
            targetTimerMessage.idString = "targetTimer";
            targetTimerMessage.triggerSets.Add(1);
            triggersCompletedCond = new TriggerConditionTriggersCompleted();
            triggersCompletedCond.triggerStrings.Add("introMessage");
            targetTimerMessage.conditions.Add(triggersCompletedCond);
            // This condition selects units of type "moon" within 10,000 of (-800,000, 0,
            // 1,700,000), the opening shot's target, with matchPlayer off so any owner counts;
            // both it and introMessage must be complete before the countdown shows.
            TriggerConditionUnitsDestroyed destroyUnitsCondition = new TriggerConditionUnitsDestroyed();
            destroyUnitsCondition.updateSelectedIDs = true;
            destroyUnitsCondition.triggerUpdateSelectedIDs.entireMap = false;
            destroyUnitsCondition.triggerUpdateSelectedIDs.position = new Vector3(-8e5f, 0f, 1.7e6f);
            destroyUnitsCondition.triggerUpdateSelectedIDs.radius = 10000.0f;
            destroyUnitsCondition.triggerUpdateSelectedIDs.matchType = true;
            destroyUnitsCondition.triggerUpdateSelectedIDs.matchPlayer = false;
            destroyUnitsCondition.triggerUpdateSelectedIDs.unitTypes.Add("moon");
            targetTimerMessage.conditions.Add(destroyUnitsCondition);

            TriggerResultDisplayWaveInfo displayWaveInfo = new TriggerResultDisplayWaveInfo();
            displayWaveInfo.Init(inGame);
            displayWaveInfo.decimalPoints = 1;
            displayWaveInfo.titleString = "Time to Target";
            displayWaveInfo.messageString = "";
            displayWaveInfo.buttonString = "Close";
            displayWaveInfo.scale = 1.15f;
            displayWaveInfo.typeText = false;
            displayWaveInfo.typingSpeed = 90;
            // 6.5 × 60 gives 390 seconds, shown with one decimal place; infiniteTime is false
            // here, unlike the objectives panel.
            displayWaveInfo.timeRemaining = 6.5f * 60;
            displayWaveInfo.fontSize = 1.0f;
            displayWaveInfo.fontType = 2;
            displayWaveInfo.infiniteTime = false;
            displayWaveInfo.heightScale = 0.2f;
            displayWaveInfo.showTimer = true;

            targetTimerMessage.results.Add(displayWaveInfo);
            triggers.Add(targetTimerMessage);

            Trigger patrolTrigger = new Trigger();
            patrolTrigger.idString = "patrolTrigger";
            patrolTrigger.triggerSets.Add(1);
            triggersCompletedCond = new TriggerConditionTriggersCompleted();
            triggersCompletedCond.triggerStrings.Add("introMessage");
            patrolTrigger.conditions.Add(triggersCompletedCond);
            destroyUnitsCondition = new TriggerConditionUnitsDestroyed();
            destroyUnitsCondition.updateSelectedIDs = true;
            destroyUnitsCondition.triggerUpdateSelectedIDs.entireMap = false;
            destroyUnitsCondition.triggerUpdateSelectedIDs.position = new Vector3(-8e5f, 0f, 1.7e6f);
            destroyUnitsCondition.triggerUpdateSelectedIDs.radius = 10000.0f;
            destroyUnitsCondition.triggerUpdateSelectedIDs.matchType = true;
            destroyUnitsCondition.triggerUpdateSelectedIDs.matchPlayer = false;
            destroyUnitsCondition.triggerUpdateSelectedIDs.unitTypes.Add("moon");
            patrolTrigger.conditions.Add(destroyUnitsCondition);


            // The patrol trigger has the same two conditions as targetTimer and adds two results:
            // a minimap line on enemy1's superLaser and the patrol order for its Command Center.
            TriggerResultDrawMiniMapLine miniMapLine = new TriggerResultDrawMiniMapLine();
            miniMapLine.Init(inGame);

            // The two rays differ only in the sign of the fourth component, +π/32 and -π/32; the
            // first three components are zero.
            Vector4 initialRay = new Vector4(0.0f, 0.0f, 0.0f, (float)Math.PI / 32.0f);
            miniMapLine.initialRays.Add(initialRay);
            initialRay = new Vector4(0.0f, 0.0f, 0.0f, -(float)Math.PI / 32.0f);
            miniMapLine.initialRays.Add(initialRay);


            miniMapLine.updateSelectedIDs = true;
            miniMapLine.triggerUpdateSelectedIDs.entireMap = true;
            miniMapLine.triggerUpdateSelectedIDs.matchType = true;
            miniMapLine.triggerUpdateSelectedIDs.matchPlayer = true;
            miniMapLine.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            miniMapLine.triggerUpdateSelectedIDs.owners.Add("enemy1");
            patrolTrigger.results.Add(miniMapLine);


            TriggerResultOrderUnits orderUnits = new TriggerResultOrderUnits();
            orderUnits.Init(inGame);
            orderUnits.orderType = "patrol";
            orderUnits.updateSelectedIDs = true;
            orderUnits.triggerUpdateSelectedIDs.entireMap = true;
            orderUnits.triggerUpdateSelectedIDs.matchType = true;
            orderUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            orderUnits.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            orderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");

            orderUnits.destination = new Vector3(0, 0, 0);
            Vector3 patrolPoint = new Vector3();
            Vector3 patrolPointRot = new Vector3();
            float sizeMultiplier = 0.0f;
            // Nine points step by π/16 (11.25 degrees) from π/2 to π, with the radius growing by
            // 0.0075 × 4,000,000 = 30,000 each step. For example, i = 0 gives about (0, 0,
            // 1,520,000), i = 4 gives radius 1,640,000 at 135 degrees, about (-1,159,655, 0,
            // 1,159,655), and i = 8 gives radius 1,760,000 at 180 degrees, about (-1,760,000, 0,
            // 0).
            for (int i = 0; i < 9; i++)
            {
                patrolPoint = new Vector3(0, 0, 0);
                patrolPoint.X = 4000000.0f * (0.38f + sizeMultiplier) * (float)Math.Cos(i * Math.PI / 16.0 + Math.PI * 0.5);
                patrolPoint.Y = 0;
                patrolPoint.Z = 4000000.0f * (0.38f + sizeMultiplier) * (float)Math.Sin(i * Math.PI / 16.0 + Math.PI * 0.5);
                orderUnits.patrolPoints.Add(new Vector3(patrolPoint.X, 0, patrolPoint.Z));
                patrolPointRot = new Vector3(0, 0, 0);
                patrolPoint.Y = 0;
                // Both the X and Z rotation values are 50,000 × i, so they run from 0 at i = 0 to
                // 400,000 at i = 8, always with W set to 1.
                patrolPointRot.X = 50000 * i;
                patrolPointRot.Z = 50000 * i;
                patrolPoint.Y = 0;
                orderUnits.patrolPointsRotation.Add(new Vector4(patrolPointRot.X, 0, patrolPointRot.Z, 1));
                sizeMultiplier += 0.0075f;
            }
            // currentPatrolPoint starts at -1, and isPatrolAttack is off for this order.
            orderUnits.currentPatrolPoint = -1;
            orderUnits.isPatrolAttack = false;
            patrolTrigger.results.Add(orderUnits);


            triggers.Add(patrolTrigger);

            Trigger fireLaser = new Trigger();
            fireLaser.idString = "fireLaser";
            fireLaser.triggerSets.Add(1);
            Vector3 patrolPointFirst = new Vector3();
            sizeMultiplier = 0.0f;
            // This loop repeats the patrol-point formula but keeps only the value from the last
            // pass, so patrolPointFirst ends as the i = 8 point, about (-1,760,000, 0, 0). The two
            // loops must keep the same count, step and radius to agree.
            for (int i = 0; i < 9; i++)
            {
                patrolPointFirst = new Vector3(0, 0, 0);
                patrolPointFirst.X = 4000000.0f * (0.38f + sizeMultiplier) * (float)Math.Cos(i * Math.PI / 16.0 + Math.PI * 0.5);
                patrolPointFirst.Y = 0;
                patrolPointFirst.Z = 4000000.0f * (0.38f + sizeMultiplier) * (float)Math.Sin(i * Math.PI / 16.0 + Math.PI * 0.5);
                sizeMultiplier += 0.0075f;
            }

            TriggerConditionUnitsInArea unitsInArea = new TriggerConditionUnitsInArea();
            // The fire condition holds when enemy1's Command Center is within 10,000 of that final
            // patrol point, so the base fires on reaching the end of its path.
            unitsInArea.position = patrolPointFirst;
            unitsInArea.radius = 10000;
            unitsInArea.updateSelectedIDs = true;
            unitsInArea.triggerUpdateSelectedIDs.entireMap = true;
            unitsInArea.triggerUpdateSelectedIDs.matchType = true;
            unitsInArea.triggerUpdateSelectedIDs.matchPlayer = true;
            unitsInArea.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            unitsInArea.triggerUpdateSelectedIDs.owners.Add("enemy1");
            fireLaser.conditions.Add(unitsInArea);

            orderUnits = new TriggerResultOrderUnits();
            orderUnits.Init(inGame);
            orderUnits.orderType = "patrol";
            orderUnits.updateSelectedIDs = true;
            // This second patrol order sets clearMoveOrders and adds no patrol points, and it uses
            // the same Command Center selector as the first patrol order.
            orderUnits.clearMoveOrders = true;
            orderUnits.triggerUpdateSelectedIDs.entireMap = true;
            orderUnits.triggerUpdateSelectedIDs.matchType = true;
            orderUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            orderUnits.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            orderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
            fireLaser.results.Add(orderUnits);

            setSWTimer = new TriggerResultSetSWTimer();
            setSWTimer.Init(inGame);
            setSWTimer.superWeaponCountdown = 0;
            setSWTimer.updateSelectedIDs = true;
            setSWTimer.triggerUpdateSelectedIDs.entireMap = true;
            setSWTimer.triggerUpdateSelectedIDs.matchType = true;
            setSWTimer.triggerUpdateSelectedIDs.matchPlayer = true;
            setSWTimer.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            setSWTimer.triggerUpdateSelectedIDs.owners.Add("enemy1");
            fireLaser.results.Add(setSWTimer);
            fireSW = new TriggerResultFireSW();
            fireSW.Init(inGame);
            fireSW.firingPlanetLaser = true;
            // The second shot targets (0, 0, -1,900,000), the same point the defeat check watches
            // for a destroyed moon.
            fireSW.targetPosition = new Vector3(0, 0, -1.9e6f);
            fireSW.updateSelectedIDs = true;
            fireSW.triggerUpdateSelectedIDs.entireMap = true;
            fireSW.triggerUpdateSelectedIDs.matchType = true;
            fireSW.triggerUpdateSelectedIDs.matchPlayer = true;
            fireSW.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            fireSW.triggerUpdateSelectedIDs.owners.Add("enemy1");
            fireLaser.results.Add(fireSW);

            triggers.Add(fireLaser);

            Trigger victoryPreConditionTrigger = new Trigger();
            victoryPreConditionTrigger.idString = "victoryPreConditions";
            victoryPreConditionTrigger.triggerSets.Add(1);

            // Victory starts when the superLaser owned by enemy1 is destroyed anywhere on the map;
            // the Command Center itself is not part of this check.
            destroyUnitsCondition = new TriggerConditionUnitsDestroyed();
            destroyUnitsCondition.updateSelectedIDs = true;
            destroyUnitsCondition.triggerUpdateSelectedIDs.entireMap = true;
            destroyUnitsCondition.triggerUpdateSelectedIDs.matchType = true;
            destroyUnitsCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            destroyUnitsCondition.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            destroyUnitsCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            victoryPreConditionTrigger.conditions.Add(destroyUnitsCondition);

            triggers.Add(victoryPreConditionTrigger);

            Trigger victoryTrigger = new Trigger();
            victoryTrigger.idString = "victoryConditions";
            victoryTrigger.triggerSets.Add(1);
            triggersCompletedCond = new TriggerConditionTriggersCompleted();
            triggersCompletedCond.triggerStrings.Add("victoryPreConditions");
            victoryTrigger.conditions.Add(triggersCompletedCond);
            timer = new TriggerConditionTimer();
            timer.timeRemaining = 1; //If we don't have this the victory triggers will fire off early with the victoryTrigger string and the correct victory trigger will not fire properly.
            timer.tiedToSystem = false;
            // waitForOtherConditions is set only on this timer; the defeat timer below leaves it
            // unset.
            timer.waitForOtherConditions = true;
            victoryTrigger.conditions.Add(timer);
            // The victory results come from the shared helper AddVictoryTriggerResults and are
            // added to this trigger before it is stored.
            AddVictoryTriggerResults(inGame, victoryTrigger);

            triggers.Add(victoryTrigger);

            Trigger defeatPreConditionTrigger = new Trigger();
            defeatPreConditionTrigger.idString = "defeatPreConditions";
            defeatPreConditionTrigger.triggerSets.Add(1);

            // Defeat begins if either inner condition holds: the moon within 10,000 of (0, 0,
            // -1,900,000) is destroyed, or the player owner "player" has no units left.
            TriggerConditionOrConditions orConditions = new TriggerConditionOrConditions();

            destroyUnitsCondition = new TriggerConditionUnitsDestroyed();
            destroyUnitsCondition.updateSelectedIDs = true;
            destroyUnitsCondition.triggerUpdateSelectedIDs.entireMap = false;
            destroyUnitsCondition.triggerUpdateSelectedIDs.position = new Vector3(0, 0, -1.9e6f);
            destroyUnitsCondition.triggerUpdateSelectedIDs.radius = 10000.0f;
            destroyUnitsCondition.triggerUpdateSelectedIDs.matchType = true;
            destroyUnitsCondition.triggerUpdateSelectedIDs.matchPlayer = false;
            destroyUnitsCondition.triggerUpdateSelectedIDs.unitTypes.Add("moon");
            orConditions.orConditions.Add(destroyUnitsCondition);


            TriggerConditionPlayerHasNoUnits noUnitsCondition = new TriggerConditionPlayerHasNoUnits();
            // "player" is the owner name checked here; it is not set on any fleet in this method.
            noUnitsCondition.playerName = "player";
            orConditions.orConditions.Add(noUnitsCondition);

            defeatPreConditionTrigger.conditions.Add(orConditions);

            triggers.Add(defeatPreConditionTrigger);

            Trigger defeatTrigger = new Trigger();
            defeatTrigger.idString = "defeatConditions";
            defeatTrigger.triggerSets.Add(1);
            triggersCompletedCond = new TriggerConditionTriggersCompleted();
            triggersCompletedCond.triggerStrings.Add("defeatPreConditions");
            // As with victory, defeat waits for its pre-condition trigger and a 1-second timer
            // before the shared AddDefeatTriggerResults results are attached.
            defeatTrigger.conditions.Add(triggersCompletedCond);
            timer = new TriggerConditionTimer();
            timer.timeRemaining = 1; //If we don't have this the victory triggers will fire off early with the victoryTrigger string and the correct victory trigger will not fire properly.
            timer.tiedToSystem = false;
            defeatTrigger.conditions.Add(timer);
            AddDefeatTriggerResults(inGame, defeatTrigger);

            triggers.Add(defeatTrigger);
        }
    }
}
