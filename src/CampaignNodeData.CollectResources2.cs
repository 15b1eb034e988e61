/*
 * Builds the campaign node for an ore-collecting skirmish by filling shared fields of this partial
 * class in place. It sets the map size and type, then fills enemyPlayers with three fleets: two
 * raider fleets on team 2 that spawn from portals on fixed timers, and an allied base fleet on
 * team 1 placed at fixed positions. Next it builds the start dialogue, with one win outcome and
 * one loss outcome, and a short briefing screen, and appends both to dialogueScreens. Last it
 * appends a chain of named triggers to triggers: a camera intro in stages, each stage waiting on
 * the previous one's idString; an Escape skip that cancels those stages; then an objectives panel,
 * an ore counter, and a victory check at 250000 ore. Only enemyPlayers is cleared here, so
 * dialogueScreens and triggers receive these entries after whatever they already hold.
 */
using System;
using Microsoft.Xna.Framework;
using System.Xml.Serialization;
using Steamworks;

namespace EmpyreanFrontier
{
    //used for customizing campaign nodes for particular map types
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Fills this node in place. inGame goes to SetupStore, to both InitDialogue calls and to
        /// the Init of several trigger results, while inSeed is only passed to the two InitDialogue
        /// calls. Some steps must stay in order: the battle option's triggerSet is read while the
        /// option is still referenced, and every trigger name used in a condition, a satisfy result
        /// or an outcome must match an idString assigned in this method.
        /// </summary>
        public void NodeCollectResources2(Game1 inGame, int inSeed)
        {
            // The first string is the broader level type and the second names this variant; both
            // are set together before any fleet or dialogue data is built.
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "collectResources2";

            //in this level, 3km x 3km, skirmish level, scuffle with AI to conquer 4 points
            levelSystemWidth = 3000000;
            // Width and length are both 3000000, so the level is square; every fixed start
            // position and camera target below lies within ±800000 on x and z.
            levelSystemLength = 3000000;
            levelType = 1;//1 is skirmish

            // The store is set up from inGame alone, before enemyPlayers is cleared and refilled,
            // so it does not depend on the fleets built below.
            SetupStore(inGame);

            //setup the AI Players
            enemyPlayers.Clear();


            // One variable is reused for all three fleets. Each block assigns a new
            // CampaignFleetData before setting fields, so once a fleet is added to enemyPlayers,
            // the next block never changes it.
            CampaignFleetData tempFleetData;

            //easy enemy fleet, uses fleet portal
            tempFleetData = new CampaignFleetData();
            // The first raider fleet is on team 2 with a fleet portal, and normal behaviors and
            // production are both turned off. Its forces are exactly the seven makeup entries
            // below, and each entry starts in the portal.
            tempFleetData.owner = "enemy1";
            tempFleetData.faction = "empire";
            tempFleetData.color = Color.Red;
            tempFleetData.team = 2;
            tempFleetData.hasFleetPortal = true;
            tempFleetData.useNormalBehaviors = false;
            tempFleetData.productionEnabled = false;

            // The makeup variable is reused in the same way as the fleet variable. Each entry is a
            // new instance with number 1, so every entry adds one group of the named type.
            CampaignFleetMakeup tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "fighterGroup";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = true;

            // The spawn times for this fleet run 30, 30, 60, 60, 90, 120, 120. The fighter and
            // heavy fighter groups come first, and the frigate groups follow in pairs.
            tempFleetMakeup.timeToSpawn = 30;
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "heavyFighterGroup";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = true;

            tempFleetMakeup.timeToSpawn = 30;
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "frigate1Group";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = true;

            tempFleetMakeup.timeToSpawn = 60;
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "frigate4Group";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = true;

            tempFleetMakeup.timeToSpawn = 60;
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "frigate2Group";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = true;

            tempFleetMakeup.timeToSpawn = 90;
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "frigate4Group";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = true;

            tempFleetMakeup.timeToSpawn = 120;
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "frigate3Group";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = true;

            tempFleetMakeup.timeToSpawn = 120;
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            // This fleet is added only after all seven makeups are attached, so it enters the list
            // complete.
            enemyPlayers.Add(tempFleetData);


            //medium enemy fleet, uses fleet portal
            tempFleetData = new CampaignFleetData();
            // The second raider fleet has the same owner pattern, faction, colour, team and portal
            // setup as the first, and lists the same seven group types in the same order.
            tempFleetData.owner = "enemy2";
            tempFleetData.faction = "empire";
            // campaignRushOverride and minimumAggression are set only on this fleet, which sets it
            // apart from enemy1 beyond its timings.
            tempFleetData.campaignRushOverride = true;
            tempFleetData.color = Color.Red;
            tempFleetData.team = 2;
            tempFleetData.hasFleetPortal = true;
            tempFleetData.useNormalBehaviors = false;
            tempFleetData.productionEnabled = false;
            tempFleetData.minimumAggression = 20;

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "fighterGroup";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = true;

            // Every spawn time in this fleet is enemy1's time plus 15: 30→45, 60→75, 90→105 and
            // 120→135. The two raider fleets therefore bring the same group types at staggered
            // moments.
            tempFleetMakeup.timeToSpawn = 45;
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "heavyFighterGroup";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = true;

            tempFleetMakeup.timeToSpawn = 45;
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "frigate1Group";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = true;

            tempFleetMakeup.timeToSpawn = 75;
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "frigate4Group";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = true;

            tempFleetMakeup.timeToSpawn = 75;
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "frigate2Group";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = true;

            tempFleetMakeup.timeToSpawn = 105;
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "frigate4Group";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = true;

            tempFleetMakeup.timeToSpawn = 135;
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "frigate3Group";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = true;

            tempFleetMakeup.timeToSpawn = 135;
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            enemyPlayers.Add(tempFleetData);

            //now setup player fleet
            tempFleetData = new CampaignFleetData();
            // The allied base fleet is team 1, green and has no portal. Every makeup entry in it
            // sets hasSpecialStartPos, so all its units start at fixed coordinates instead of
            // coming from a portal.
            tempFleetData.owner = "player2";
            tempFleetData.faction = "empire";
            tempFleetData.color = Color.Green;
            tempFleetData.team = 1;
            tempFleetData.hasFleetPortal = false;

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "CommandShip";
            // Every entry in this fleet uses percent 0 and number 1, so each makeup places exactly
            // one unit at its special position.
            tempFleetMakeup.percent = 0.0f;
            tempFleetMakeup.number = 1;
            tempFleetMakeup.hasSpecialStartPos = true;
            // This ship sits at (-400000, 0, -250000), well apart from the missile ships near x
            // 200000 to 400000. The cameraIntro3 stage pans toward this area.
            tempFleetMakeup.specialStartPos = new Vector3(-400000,0,-250000);
            SubSystemBuilding tempSSB = new SubSystemBuilding();
            // Twelve SRefinery buildings are added, and each pass creates a new SubSystemBuilding.
            // Adding one shared instance would put the same object in the list twelve times.
            for (int i = 0; i < 12; i++)
            {
                tempSSB = new SubSystemBuilding();
                tempSSB.type = "SRefinery";
                tempFleetMakeup.subSystemBuildings.Add(tempSSB);
            }
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            // The three defense platforms sit at (500000,0,100000), (300000,0,300000) and
            // (300000,0,-100000). Each is 200000 from (300000,0,100000), the centre of the missile
            // ship square, along +x, +z and -z.
            tempFleetMakeup.type = "defensePlatform1";
            tempFleetMakeup.percent = 0;
            tempFleetMakeup.number = 1;
            tempFleetMakeup.hasSpecialStartPos = true;
            tempFleetMakeup.specialStartPos = new Vector3(500000,0,100000);
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "defensePlatform1";
            tempFleetMakeup.percent = 0;
            tempFleetMakeup.number = 1;
            tempFleetMakeup.hasSpecialStartPos = true;
            tempFleetMakeup.specialStartPos = new Vector3(300000,0,300000);
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "defensePlatform1";
            tempFleetMakeup.percent = 0;
            tempFleetMakeup.number = 1;
            tempFleetMakeup.hasSpecialStartPos = true;
            tempFleetMakeup.specialStartPos = new Vector3(300000,0,-100000);
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            // The four missile CommandShips stand at (200000,0,0), (200000,0,200000), (400000,0,0)
            // and (400000,0,200000). These are the corners of a square 200000 on a side, centred
            // on (300000,0,100000), the point cameraIntro1 and cameraIntro2 move to.
            tempFleetMakeup.type = "CommandShip";
            tempFleetMakeup.percent = 0.0f;
            tempFleetMakeup.number = 1;
            tempFleetMakeup.hasSpecialStartPos = true;
            tempFleetMakeup.specialStartPos = new Vector3(200000,0,0);
            tempFleetMakeup.hasSpecialStartRot = true;
            // Each of the four missile ships gets its own start rotation. The first two use
            // MathHelper.PiOver4 with opposite signs, and the other two use float literals.
            tempFleetMakeup.specialStartRot = -MathHelper.PiOver4;
            tempSSB = new SubSystemBuilding();
            tempSSB.type = "SSuperMissile";
            // Each missile ship carries one SSuperMissile at offset (0,0,1000), four in all. These
            // are the unit type that the setSWTimer trigger selects by name.
            tempSSB.offset = new Vector3(0, 0, 1000);
            tempFleetMakeup.subSystemBuildings.Add(tempSSB);
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "CommandShip";
            tempFleetMakeup.percent = 0.0f;
            tempFleetMakeup.number = 1;
            tempFleetMakeup.hasSpecialStartPos = true;
            tempFleetMakeup.specialStartPos = new Vector3(200000,0,200000);
            tempFleetMakeup.hasSpecialStartRot = true;
            tempFleetMakeup.specialStartRot = MathHelper.PiOver4;
            tempSSB = new SubSystemBuilding();
            tempSSB.type = "SSuperMissile";
            tempSSB.offset = new Vector3(0, 0, 1000);
            tempFleetMakeup.subSystemBuildings.Add(tempSSB);
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "CommandShip";
            tempFleetMakeup.percent = 0.0f;
            tempFleetMakeup.number = 1;
            tempFleetMakeup.hasSpecialStartPos = true;
            tempFleetMakeup.specialStartPos = new Vector3(400000,0,0);
            tempFleetMakeup.hasSpecialStartRot = true;
            tempFleetMakeup.specialStartRot = 3.9269907f;
            tempSSB = new SubSystemBuilding();
            tempSSB.type = "SSuperMissile";
            tempSSB.offset = new Vector3(0, 0, 1000);
            tempFleetMakeup.subSystemBuildings.Add(tempSSB);
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "CommandShip";
            tempFleetMakeup.percent = 0.0f;
            tempFleetMakeup.number = 1;
            tempFleetMakeup.hasSpecialStartPos = true;
            tempFleetMakeup.specialStartPos = new Vector3(400000,0,200000);
            tempFleetMakeup.hasSpecialStartRot = true;
            tempFleetMakeup.specialStartRot = 2.3561945f;
            tempSSB = new SubSystemBuilding();
            tempSSB.type = "SSuperMissile";
            tempSSB.offset = new Vector3(0, 0, 1000);
            tempFleetMakeup.subSystemBuildings.Add(tempSSB);
            tempFleetData.fleetMakeup.Add(tempFleetMakeup);

            // The allied base fleet goes into the same enemyPlayers list as the raider fleets.
            // Only its team value, 1 against their 2, sets it apart in this data.
            enemyPlayers.Add(tempFleetData);

            //START SETTING UP THE BATTLE

            CampaignDialogueData tempDialogueData;
            CampaignDialogueOption tempDialogueOption;
            
            //Level start dialogue
            tempDialogueData = new CampaignDialogueData();
            // This is the first screen added to dialogueScreens. Its options and battle outcomes
            // are all attached to this one object before it is appended.
            tempDialogueData.eventDescription = "We have encountered an allied outpost with several super missile modules that is attempting to break apart and mine several small planetary bodies. In this sector you will temporarily be given command of the existing base and tasked with gathering resources while facing attacks from pirate raiders.";

            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Take command of the base";
            // A battle result with triggerSet 1 links this option to every trigger below, since
            // each one adds set 1 to its triggerSets.
            tempDialogueOption.resultType = "battle";
            tempDialogueOption.triggerSet = 1;
            tempDialogueOption.conditionsDefeat = 1;//A loss in this encounter ends the campaign
            tempDialogueOption.conditionsVictory = 0;

            // The enemies are named by owner string and must match the owner values enemy1 and
            // enemy2 set above; player2 is not listed.
            tempDialogueOption.enemiesList.Add("enemy1");
            tempDialogueOption.enemiesList.Add("enemy2");

            // Both salvage multipliers are 0 for this battle, while the win outcome's bonus screen
            // gives fixed credits and ore instead.
            tempDialogueOption.salvagesOreMultiplier = 0;
            tempDialogueOption.salvagesCreditsMultiplier = 0;

            CampaignDialogueOption tempBattleOption = tempDialogueOption;

            //now create the trigger

            Trigger tempTrigger = new Trigger();
            // This trigger has a single timer condition of 30 tied to system 1 and no results are
            // attached to it.
            tempTrigger.idString = "conditionTime1";
            tempTrigger.triggerSets.Add(1);

            //condition1
            TriggerConditionTimer tempConditionTimer = new TriggerConditionTimer();
            tempConditionTimer.timeRemaining = 30;
            tempConditionTimer.tiedToSystem = true;
            tempConditionTimer.systemID = 1;

            tempTrigger.conditions.Add(tempConditionTimer);

            triggers.Add(tempTrigger);

            //write different outcomes of battle

            CampaignBattleOutcome tempBattleOutcome;
            CampaignDialogueData tempBattleResultsData;

            //PLAYER WIN
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;//which trigger set to use as the condition criterion, default to 0
            tempBattleOutcome.reconDescription = "Empty sector";//Desc of the level once won, used on node description in the main menu
            tempBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");//used to create the conditions necessary to meet this battle outcome, all conidtion triggers are applied via and logic

            //calls built in battle results data for now
            tempBattleResultsData = new CampaignDialogueData();
            // Both outcomes open with the same built-in results screen, made by the same call with
            // the same arguments.
            tempBattleResultsData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultsData);

            //bonus goes here
            tempBattleResultsData = new CampaignDialogueData();
            tempBattleResultsData.eventDescription = "Good job, comrade, these resources will help support our fleet in the coming campaign.";
            tempDialogueOption = new CampaignDialogueOption();
            // The credits and ore in this text are written by hand. They have to be kept equal to
            // creditsToGive and oreToGive below, which hold the values actually given.
            tempDialogueOption.optionText = "1. Continue (500 bonus credits, 1000 bonus ore)";
            tempDialogueOption.resultType = "changeScreen";
            // This option names one next screen, number 4. Every next-screen entry in this method
            // passes 1.0f as its second argument.
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, 1.0f));
            tempDialogueOption.creditsToGive = 500;
            tempDialogueOption.oreToGive = 1000;
            tempBattleResultsData.dialogueOptions.Add(tempDialogueOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultsData);

            //alliedStation1
            tempBattleResultsData = new CampaignDialogueData();
            tempBattleResultsData.eventDescription = "You can now buy or sell ships or purchase repairs for your fleet at the outpost.";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue to Store";
            tempDialogueOption.resultType = "changeScreen";
            // Continue to Store leads to screen 5. Confirm and cancel on both the purchase and
            // repair screens also return to 5, so screen 5 is the point the store flow keeps
            // returning to.
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1.0f));
            tempBattleResultsData.dialogueOptions.Add(tempDialogueOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultsData);

            //store page
            tempBattleResultsData = new CampaignDialogueData();
            tempBattleResultsData.eventDescription = "You have encountered an allied station.";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Purchase Ships";
            tempDialogueOption.resultType = "changeScreen";
            // The store page sends Purchase to screen 6 and Repair to screen 7, while Continue
            // uses resultType continue and names no next screen.
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1.0f));
            tempBattleResultsData.dialogueOptions.Add(tempDialogueOption);
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Repair Ships";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(7, 1.0f));
            tempBattleResultsData.dialogueOptions.Add(tempDialogueOption);
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "3. Continue";
            tempDialogueOption.resultType = "continue";
            tempBattleResultsData.dialogueOptions.Add(tempDialogueOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultsData);

            //store purchase screen
            tempBattleResultsData = new CampaignDialogueData();
            tempBattleResultsData.eventDescription = "";
            // The description is empty and specialType purchaseShips1 marks this as the purchase
            // screen.
            tempBattleResultsData.specialType = "purchaseShips1";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Confirm Purchases";
            tempDialogueOption.resultType = "changeScreen";
            // Confirm carries specialType purchase and Cancel carries cancelPurchase, so the two
            // buttons differ in specialType while both return to screen 5.
            tempDialogueOption.specialType = "purchase";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1.0f));
            tempBattleResultsData.dialogueOptions.Add(tempDialogueOption);
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Cancel";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.specialType = "cancelPurchase";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1.0f));
            tempBattleResultsData.dialogueOptions.Add(tempDialogueOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultsData);

            //store repair screen
            tempBattleResultsData = new CampaignDialogueData();
            tempBattleResultsData.eventDescription = "";
            tempBattleResultsData.specialType = "repairShips1";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Confirm Repair";
            tempDialogueOption.resultType = "changeScreen";
            // Confirm Repair carries specialType repair, while the Cancel option built below sets
            // no specialType, unlike the purchase screen's cancel.
            tempDialogueOption.specialType = "repair";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1.0f));
            tempBattleResultsData.dialogueOptions.Add(tempDialogueOption);
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Cancel";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1.0f));
            tempBattleResultsData.dialogueOptions.Add(tempDialogueOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultsData);

            //store page copy
            tempBattleResultsData = new CampaignDialogueData();
            // This entry repeats the store page's description and its three options, which makes
            // seven result screens in the win outcome.
            tempBattleResultsData.eventDescription = "You have encountered an allied station.";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Purchase Ships";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1.0f));
            tempBattleResultsData.dialogueOptions.Add(tempDialogueOption);
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Repair Ships";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(7, 1.0f));
            tempBattleResultsData.dialogueOptions.Add(tempDialogueOption);
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "3. Continue";
            tempDialogueOption.resultType = "continue";
            tempBattleResultsData.dialogueOptions.Add(tempDialogueOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultsData);

            // The win outcome is added first and the loss outcome second.
            tempDialogueData.battleOutcomes.Add(tempBattleOutcome);

            //PLAYER LOST
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempBattleOption.triggerSet;//which trigger set to use as the condition criterion, default to 0
            // Unlike the win outcome, this outcome adds no outcomeConditionTriggers.
            tempBattleOutcome.reconDescription = "Empty sector";//Desc of the level once won, used on node description in the main menu

            //results for that battle
            tempBattleResultsData = new CampaignDialogueData();
            // This is the same built-in results call the win outcome makes, with the same seed and
            // arguments.
            tempBattleResultsData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultsData);

            //story continuation
            tempBattleResultsData = new CampaignDialogueData();
            // The loss path runs through three screens: built-in results, this failure notice, and
            // an empty-sector notice, each ending in a plain continue.
            tempBattleResultsData.eventDescription = "You have failed to mine the required amount";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";
            tempBattleResultsData.dialogueOptions.Add(tempDialogueOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultsData);

            //post-battle screen
            tempBattleResultsData = new CampaignDialogueData();
            tempBattleResultsData.eventDescription = "There is nothing interesting in this sector";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";
            tempBattleResultsData.dialogueOptions.Add(tempDialogueOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultsData);

            tempDialogueData.battleOutcomes.Add(tempBattleOutcome);

            //create then add dialogue options that didn't generate a battle (will continue to show this screen until decision made to start battle, set as not repeatable, etc)
            tempDialogueData.dialogueOptions.Add(tempBattleOption);//originally made

            tempDialogueOption = new CampaignDialogueOption();
            // This option only continues. It sets no triggerSet, enemies or rewards, so choosing
            // it starts no battle.
            tempDialogueOption.optionText = "2. Leave them alone";
            tempDialogueOption.resultType = "continue";
            tempDialogueData.dialogueOptions.Add(tempDialogueOption);


            // The start dialogue is appended first and the briefing screen below second, so they
            // keep that order in dialogueScreens.
            dialogueScreens.Add(tempDialogueData);

            //level briefing message
            tempDialogueData = new CampaignDialogueData();
            // The second screen has a single continue option and no outcomes.
            tempDialogueData.eventDescription = "There is nothing interesting in this sector.";

            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";

            tempDialogueData.dialogueOptions.Add(tempDialogueOption);

            dialogueScreens.Add(tempDialogueData);

            //TRIGGERS


            tempTrigger = new Trigger();
            // This trigger has no conditions and a countdown of 0 seconds. Its target selection
            // covers the entire map and matches by both type and owner, with SSuperMissile as the
            // only type and player as the only owner.
            tempTrigger.idString = "setSWTimer";
            tempTrigger.triggerSets.Add(1);

            //results
            TriggerResultSetSWTimer tempResultSetSWTimer;//since must select on next screen, or won't know what we are refering to
            tempResultSetSWTimer = new TriggerResultSetSWTimer();
            tempResultSetSWTimer.Init(inGame);
            tempResultSetSWTimer.superWeaponCountdown = 0;//in seconds
            // updateSelectedIDs tells the result to choose its own targets from the
            // triggerUpdateSelectedIDs filter set up on the next lines.
            tempResultSetSWTimer.updateSelectedIDs = true;
            tempResultSetSWTimer.triggerUpdateSelectedIDs.entireMap = true;
            tempResultSetSWTimer.triggerUpdateSelectedIDs.matchType = true;
            tempResultSetSWTimer.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultSetSWTimer.triggerUpdateSelectedIDs.unitTypes.Add("SSuperMissile");
            tempResultSetSWTimer.triggerUpdateSelectedIDs.owners.Add("player");
            tempTrigger.results.Add(tempResultSetSWTimer);

            triggers.Add(tempTrigger);




            tempTrigger = new Trigger();
            // This trigger has no conditions. It hides the interface and blocks input for the
            // intro. skipIntro and introMessage undo this by setting hide to false and allow to
            // true.
            tempTrigger.idString = "intro1";
            tempTrigger.triggerSets.Add(1);

            //results
            TriggerResultHideInterface tempResultHideInterface1;
            tempResultHideInterface1 = new TriggerResultHideInterface();
            tempResultHideInterface1.hide = true;
            tempTrigger.results.Add(tempResultHideInterface1);

            //results
            TriggerResultAllowInput tempTriggerResultAllowInput;//since must select on next screen, or won't know what we are refering to
            tempTriggerResultAllowInput = new TriggerResultAllowInput();
            tempTriggerResultAllowInput.allow = false;
            tempTrigger.results.Add(tempTriggerResultAllowInput);

            triggers.Add(tempTrigger);




            tempTrigger = new Trigger();
            // The first of two camera orders jumps in 0.01 to a far point (800000,0,-800000) with
            // a wide zoom (0,750000,-1250000). The second then takes 6 to move to the missile
            // square's centre with a closer zoom (0,200000,-400000).
            tempTrigger.idString = "cameraIntro1";
            tempTrigger.triggerSets.Add(1);

            TriggerResultCameraMove tempTriggerResultCameraMove;
            tempTriggerResultCameraMove = new TriggerResultCameraMove();

            CameraMoveOrder tempCMO;

            tempCMO = new CameraMoveOrder();
            tempCMO.endPos = new Vector3(800000, 0, -800000);
            tempCMO.endRot = new Vector3(0, (float)(Math.PI / 2), 0);
            // clockwise -1 is set only on the first order of this stage; the second leaves it at
            // its default.
            tempCMO.clockwise = -1;
            tempCMO.speed = 100;
            tempCMO.zoomSpeed = 25;
            tempCMO.endZoom = new Vector3(0, 750000, -1250000);
            tempCMO.useTime = true;
            tempCMO.time = 0.01f;
            tempTriggerResultCameraMove.moveOrders.Add(tempCMO);

            tempCMO = new CameraMoveOrder();
            tempCMO.endPos = new Vector3(300000, 0, 100000);
            tempCMO.endRot = new Vector3(0, (float)(Math.PI / 2), 0);
            tempCMO.speed = 100;
            tempCMO.zoomSpeed = 25;
            tempCMO.endZoom = new Vector3(0, 200000, -400000);
            tempCMO.useTime = true;
            tempCMO.time = 6;
            tempTriggerResultCameraMove.moveOrders.Add(tempCMO);

            tempTrigger.results.Add(tempTriggerResultCameraMove);
            triggers.Add(tempTrigger);

            
            //reveal the tutorial message, fade out background
            tempTrigger = new Trigger();
            // This stage waits until cameraIntro1 has completed, and each later stage waits on the
            // one before it by name.
            tempTrigger.idString = "cameraIntro2";
            tempTrigger.triggerSets.Add(1);

            //condition these triggers on the last intro trigger ending
            TriggerConditionTriggersCompleted tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("cameraIntro1");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted);

            //results
            TriggerResultDisplayMessage tempResultDisplayMessage;
            tempResultDisplayMessage = new TriggerResultDisplayMessage();//since must select on next screen, or won't know what we are refering to
            tempResultDisplayMessage.Init(inGame);
            tempResultDisplayMessage.messageString = "Use the super missile modules to break apart moons and mine the debris with your harvesters.";
            tempResultDisplayMessage.typeText = true;
            tempResultDisplayMessage.fontSize = 1.5f;
            tempResultDisplayMessage.fontType = 1;
            tempResultDisplayMessage.typingSpeed = 30;
            tempResultDisplayMessage.timeRemaining = 7;
            tempResultDisplayMessage.screenPosition = new Vector2(0.0f, 0.0f);
            tempResultDisplayMessage.backgroundOffset.X = 0;
            tempResultDisplayMessage.backgroundOffset.Y = 0;
            tempResultDisplayMessage.hasCustomDimensions = true;
            // The message box has custom dimensions 1.0 by 0.2 at screen position (0,0), with the
            // text centred both ways. cameraIntro3 reuses the same layout.
            tempResultDisplayMessage.customDimensions.X = 1.0f;
            tempResultDisplayMessage.customDimensions.Y = 0.2f;
            tempResultDisplayMessage.usesScrollPanel = false;
            tempResultDisplayMessage.messageTextCentered = true;
            tempResultDisplayMessage.messageTextCenteredVert = true;
            tempTrigger.results.Add(tempResultDisplayMessage);

            //results
            TriggerResultCameraMove tempTriggerResultCameraMove2;
            tempTriggerResultCameraMove2 = new TriggerResultCameraMove();

            tempCMO = new CameraMoveOrder();
            tempCMO.endPos = new Vector3(300000, 0, 100000);
            // The end position and zoom equal the end of cameraIntro1, so this order only changes
            // rotation, from π/2 to π.
            tempCMO.endRot = new Vector3(0, (float)(Math.PI / 1), 0);
            tempCMO.speed = 100;
            tempCMO.zoomSpeed = 25;
            tempCMO.endZoom = new Vector3(0, 200000, -400000);
            tempCMO.useTime = true;
            tempCMO.time = 7;
            tempTriggerResultCameraMove2.moveOrders.Add(tempCMO);

            tempTrigger.results.Add(tempTriggerResultCameraMove2);
            triggers.Add(tempTrigger);

          
            //show the zoom setting, fade out tutorila message
            tempTrigger = new Trigger();
            // This stage waits on cameraIntro2. Its message lasts 6 and its camera move also takes
            // 6.
            tempTrigger.idString = "cameraIntro3";
            tempTrigger.triggerSets.Add(1);

            //condition these triggers on the last intro trigger ending
            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("cameraIntro2");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted);

            //results
            tempResultDisplayMessage = new TriggerResultDisplayMessage();//since must select on next screen, or won't know what we are refering to
            tempResultDisplayMessage.Init(inGame);
            tempResultDisplayMessage.messageString = "Defend the harvesting ships from pirate raids while they are collecting resources.";
            tempResultDisplayMessage.typeText = true;
            tempResultDisplayMessage.fontSize = 1.5f;
            tempResultDisplayMessage.fontType = 1;
            tempResultDisplayMessage.typingSpeed = 30;
            tempResultDisplayMessage.timeRemaining = 6;
            tempResultDisplayMessage.screenPosition = new Vector2(0.0f, 0.0f);
            tempResultDisplayMessage.backgroundOffset.X = 0;
            tempResultDisplayMessage.backgroundOffset.Y = 0;
            tempResultDisplayMessage.hasCustomDimensions = true;
            tempResultDisplayMessage.customDimensions.X = 1.0f;
            tempResultDisplayMessage.customDimensions.Y = 0.2f;
            tempResultDisplayMessage.usesScrollPanel = false;
            tempResultDisplayMessage.messageTextCentered = true;
            tempResultDisplayMessage.messageTextCenteredVert = true;
            tempTrigger.results.Add(tempResultDisplayMessage);

            //results
            TriggerResultCameraMove tempTriggerResultCameraMove3;
            tempTriggerResultCameraMove3 = new TriggerResultCameraMove();

            tempCMO = new CameraMoveOrder();
            // The target (-400000,0,-400000) lies 150000 along z from the refinery ship at
            // (-400000,0,-250000).
            tempCMO.endPos = new Vector3(-400000, 0, -400000);
            tempCMO.endRot = new Vector3(0, (float)(Math.PI / 4), 0);
            tempCMO.clockwise = -1;
            tempCMO.speed = 100;
            tempCMO.zoomSpeed = 25;
            tempCMO.endZoom = new Vector3(0, 300000, -300000);
            tempCMO.useTime = true;
            tempCMO.time = 6;
            tempTriggerResultCameraMove3.moveOrders.Add(tempCMO);

            tempTrigger.results.Add(tempTriggerResultCameraMove3);
            triggers.Add(tempTrigger);

            
            //show the command percentages
            tempTrigger = new Trigger();
            // This is the last camera stage: a 5 move to (0,0,150000) with rotation π+π/4. Both
            // introMessage and wave1Info wait on it.
            tempTrigger.idString = "cameraIntro4";
            tempTrigger.triggerSets.Add(1);

            //condition these triggers on the last intro trigger ending
            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("cameraIntro3");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted);

            //results
            tempTriggerResultCameraMove = new TriggerResultCameraMove();

            tempCMO = new CameraMoveOrder();
            tempCMO.endPos = new Vector3(0, 0, 150000);
            tempCMO.endRot = new Vector3(0, (float)(Math.PI + Math.PI / 4), 0);
            tempCMO.speed = 100;
            tempCMO.zoomSpeed = 25;
            tempCMO.endZoom = new Vector3(0, 200000, -200000);
            tempCMO.useTime = true;
            tempCMO.time = 5;
            tempTriggerResultCameraMove.moveOrders.Add(tempCMO);

            tempTrigger.results.Add(tempTriggerResultCameraMove);
            triggers.Add(tempTrigger);




            //let player stop these camera moves by pressing ESC
            tempTrigger = new Trigger();
            // This trigger's only condition is the Escape key, with no stage dependency, so it can
            // fire at any point during the intro.
            tempTrigger.idString = "skipIntro";
            tempTrigger.triggerSets.Add(1);

            TriggerConditionKeysPressed tempTriggerConditionKeysPressed = new TriggerConditionKeysPressed();
            tempTriggerConditionKeysPressed.keyTypes.Add(Microsoft.Xna.Framework.Input.Keys.Escape);
            tempTrigger.conditions.Add(tempTriggerConditionKeysPressed);

            //results
            tempResultHideInterface1 = new TriggerResultHideInterface();
            // These two results undo what intro1 did, giving back the interface and input at once.
            tempResultHideInterface1.hide = false;
            tempTrigger.results.Add(tempResultHideInterface1);

            //results
            tempTriggerResultAllowInput = new TriggerResultAllowInput();
            tempTriggerResultAllowInput.allow = true;
            tempTrigger.results.Add(tempTriggerResultAllowInput);

            //to cancel future trigger segments
            TriggerResultSatisfyTrigger tempTriggerResultSatisfyTrigger = new TriggerResultSatisfyTrigger();
            // All four camera stages are marked satisfied, so the stages that have not run yet do
            // not play after Escape.
            tempTriggerResultSatisfyTrigger.triggerStrings.Add("cameraIntro1");
            tempTriggerResultSatisfyTrigger.triggerStrings.Add("cameraIntro2");
            tempTriggerResultSatisfyTrigger.triggerStrings.Add("cameraIntro3");
            tempTriggerResultSatisfyTrigger.triggerStrings.Add("cameraIntro4");
            tempTrigger.results.Add(tempTriggerResultSatisfyTrigger);

            triggers.Add(tempTrigger);

            
            //let player stop these camera moves by pressing ESC and reset the camera (for the command percentages)
            tempTrigger = new Trigger();
            // This trigger waits on skipIntro completing. It then snaps the camera in 0.1 to the
            // same end position and zoom as cameraIntro4.
            tempTrigger.idString = "skipIntro2";
            tempTrigger.triggerSets.Add(1);

            //condition ont he esc trigger
            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("skipIntro");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted);

            //results
            tempTriggerResultCameraMove = new TriggerResultCameraMove();

            tempCMO = new CameraMoveOrder();
            tempCMO.endPos = new Vector3(0, 0, 150000);
            tempCMO.endRot = new Vector3(0, 0, 0);
            // This is the only order in the method that sets absoluteRotation, and it pairs that
            // with rotation 0.
            tempCMO.absoluteRotation = true;
            tempCMO.speed = 100;
            tempCMO.zoomSpeed = 25;
            tempCMO.endZoom = new Vector3(0, 200000, -200000);
            tempCMO.useTime = true;
            tempCMO.time = 0.1f;
            tempTriggerResultCameraMove.moveOrders.Add(tempCMO);

            tempTrigger.results.Add(tempTriggerResultCameraMove);
            triggers.Add(tempTrigger);



            tempTrigger = new Trigger();
            // This trigger needs cameraIntro4 completed and a short timer as well; both conditions
            // are on the same trigger.
            tempTrigger.idString = "introMessage";
            tempTrigger.triggerSets.Add(1);

            //condition these triggers on the last intro trigger ending
            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("cameraIntro4");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted);

            //short delay timer
            TriggerConditionTimer tempTriggerConditionTimer = new TriggerConditionTimer();
            tempTriggerConditionTimer.timeRemaining = 0.2f;
            // The timer is not tied to a system, unlike the 30 timer on conditionTime1, which uses
            // system 1.
            tempTriggerConditionTimer.tiedToSystem = false;
            tempTrigger.conditions.Add(tempTriggerConditionTimer);

            //results
            TriggerResultHideInterface tempResultHideInterface2;
            tempResultHideInterface2 = new TriggerResultHideInterface();
            // This repeats the unhide and input results so the interface returns when the intro
            // plays to its end without Escape.
            tempResultHideInterface2.hide = false;
            tempTrigger.results.Add(tempResultHideInterface2);

            //results
            TriggerResultAllowInput tempTriggerResultAllowInput2;//since must select on next screen, or won't know what we are refering to
            tempTriggerResultAllowInput2 = new TriggerResultAllowInput();
            tempTriggerResultAllowInput2.allow = true;
            tempTrigger.results.Add(tempTriggerResultAllowInput2);

            //results
            TriggerResultDisplayMessagePanel tempResultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            tempResultDisplayMessagePanel.Init(inGame);
            tempResultDisplayMessagePanel.titleString = "Objectives:";
            // The two objectives are separated by a blank line, and the 250000 in the text has to
            // match maxAmount at 837 and the threshold at 850.
            tempResultDisplayMessagePanel.messageString =
                    "-Target a moon with the super missile modules's Lightspeed Missiles to break it apart and mine the debris with your harvesters.\n\n" +
                    "-Mine 250000 ore while fighting off pirate raiders";
            tempResultDisplayMessagePanel.buttonString = "Next";
            tempResultDisplayMessagePanel.scale = 1.15f;

            tempResultDisplayMessagePanel.typeText = false;
            tempResultDisplayMessagePanel.typingSpeed = 90;
            tempResultDisplayMessagePanel.timeRemaining = 10;
            tempResultDisplayMessagePanel.fontSize = 0.9f;
            tempResultDisplayMessagePanel.fontType = 2;
            // infiniteTime is set to true even though timeRemaining is given as 10; the panel also
            // has a Next button.
            tempResultDisplayMessagePanel.infiniteTime = true;
            tempResultDisplayMessagePanel.heightScale = 1.00f;
            tempResultDisplayMessagePanel.textColor = new Color(241, 227, 159);

            tempTrigger.results.Add(tempResultDisplayMessagePanel);
            

            //results
            TriggerResultSatisfyTrigger tempTriggerResultSatisfyTrigger2 = new TriggerResultSatisfyTrigger();
            // Once the objectives appear, skipIntro and skipIntro2 are marked satisfied, so a
            // later Escape no longer triggers the camera snap.
            tempTriggerResultSatisfyTrigger2.triggerStrings.Add("skipIntro");
            tempTriggerResultSatisfyTrigger2.triggerStrings.Add("skipIntro2");
            tempTrigger.results.Add(tempTriggerResultSatisfyTrigger2);

            triggers.Add(tempTrigger);


            //ore harvested display
            tempTrigger = new Trigger();
            // This trigger also waits on cameraIntro4 but without the 0.2 timer that introMessage
            // adds.
            tempTrigger.idString = "wave1Info";
            tempTrigger.triggerSets.Add(1);


            //condition these triggers on the last intro trigger ending
            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("cameraIntro4");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted);

            //results
            TriggerResultTogglePause tempResultTogglePause;
            tempResultTogglePause = new TriggerResultTogglePause();
            // pauseState false is applied when the ore counter is shown.
            tempResultTogglePause.pauseState = false;
            tempTrigger.results.Add(tempResultTogglePause);

            TriggerResultDisplayWaveInfo tempResultDisplayWaveInfo = new TriggerResultDisplayWaveInfo();
            tempResultDisplayWaveInfo.Init(inGame);
            tempResultDisplayWaveInfo.titleString = "Ore Harvested:";
            tempResultDisplayWaveInfo.messageString = "";
            tempResultDisplayWaveInfo.buttonString = "Close";
            tempResultDisplayWaveInfo.scale = 1.15f;

            tempResultDisplayWaveInfo.typeText = false;
            tempResultDisplayWaveInfo.typingSpeed = 90;
            tempResultDisplayWaveInfo.timeRemaining = 27.5f;
            tempResultDisplayWaveInfo.fontSize = 0.85f;
            tempResultDisplayWaveInfo.fontType = 2;
            tempResultDisplayWaveInfo.infiniteTime = true;
            tempResultDisplayWaveInfo.heightScale = 0.2f;

            // The counter shows harvested ore against maxAmount 250000, the same number the
            // victory condition checks. Changing one without the other would make the display
            // disagree with the win point.
            tempResultDisplayWaveInfo.showOreHarvested = true;
            tempResultDisplayWaveInfo.maxAmount = 250000;

            tempTrigger.results.Add(tempResultDisplayWaveInfo);

            triggers.Add(tempTrigger);


            //level victory conditions (enough ore harvested)
            tempTrigger = new Trigger();
            tempTrigger.idString = "victoryConditions";
            tempTrigger.triggerSets.Add(1);

            TriggerConditionGatheredResources tempTriggerConditionGatheredResources = new TriggerConditionGatheredResources();
            // This is the only condition on this trigger: total harvested ore of 250000.
            tempTriggerConditionGatheredResources.totalOreHarvested = 250000;
            tempTrigger.conditions.Add(tempTriggerConditionGatheredResources);

            // The shared victory results are added to this trigger before it is appended, so it
            // enters the list with its results attached.
            AddVictoryTriggerResults(inGame, tempTrigger);

            // The victory trigger is the last one appended to triggers.
            triggers.Add(tempTrigger);
        }
    }
}
