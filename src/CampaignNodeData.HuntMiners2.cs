/*
 * Builds one campaign node: a skirmish in which the player must destroy an enemy Command Center
 * that circles a ring of radius 1024 × 1400 = 1,433,600, while reinforcements come through a
 * portal on a timetable. The method fills fields of this CampaignNodeData in order: level
 * settings, one enemy fleet in enemyPlayers, two dialogue screens with their battle outcomes, and
 * a chain of triggers. Triggers find each other by idString through
 * TriggerConditionTriggersCompleted, and a battle outcome names "victoryConditions", so those
 * strings must stay in step. One seeded angle, randBasePos, is drawn once and reused for the base
 * start, the intro camera, the patrol selection point and the patrol ring, so all of them agree.
 */
using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Configures this node in place and returns nothing; inGame is passed on to the Init and
        /// InitDialogue calls that need it, and inSeed is passed to the two InitDialogue calls
        /// below.
        /// </summary>
        public void NodeHuntMiners2(Game1 inGame, int inSeed)
        {
            // The two type strings and levelType set here are read elsewhere to choose how the
            // node is run; changing them changes which handling the node gets.
            this.levelTypeString = "campaignSkirmishBase";
            this.levelTypeString2 = "huntMiners2";
            // 3,584,000 is 1024 × 3500 on each side, in the same units as the ring radius 1024 ×
            // 1400 used for the base, markers and patrol below.
            this.levelSystemWidth = 3584000;
            this.levelSystemLength = 3584000;
            this.levelType = 1;
            // The player may bring a flagship but not a command ship into this battle.
            this.allowCommandShip = false;
            this.allowFlagship = true;
            // Supply is capped for this node at 300.
            this.hasLimitedSupplyAmount = true;
            this.limitedSupplyAmount = 300;
            // enemyPlayers is cleared before the single enemy fleet is added, so calling this
            // method again does not stack fleets; dialogueScreens and triggers are not cleared
            // here and only grow.
            this.enemyPlayers.Clear();
            // The enemy fleet "enemy1" on team 2 gets a fleet portal for the timed groups below,
            // with normal behaviours and production turned off, so its units come only from the
            // fleetMakeup list and the triggers.
            CampaignFleetData nextCampaignFleetData = new CampaignFleetData();
            nextCampaignFleetData.owner = "enemy1";
            nextCampaignFleetData.faction = "empire";
            nextCampaignFleetData.color = Color.Red;
            nextCampaignFleetData.team = 2;
            nextCampaignFleetData.hasFleetPortal = true;
            nextCampaignFleetData.useNormalBehaviors = false;
            nextCampaignFleetData.productionEnabled = false;
            nextCampaignFleetData.campaignRushOverride = true;
            nextCampaignFleetData.minimumConfrontation = 20;
            // The Command Center entry places exactly one unit (number 1, percent 0) at a special
            // start position on the ring, using preset base type 1.
            CampaignFleetMakeup nextCampaignFleetMakeup = new CampaignFleetMakeup();
            nextCampaignFleetMakeup.type = "CommandCenter";
            nextCampaignFleetMakeup.percent = 0f;
            nextCampaignFleetMakeup.number = 1;
            nextCampaignFleetMakeup.hasSpecialStartPos = true;
            // nextSpecialStartPos and randBasePos live for the whole method because the patrol
            // trigger near the end reuses both.
            Vector3 nextSpecialStartPos = new Vector3(0f, 0f, 0f);
            float randBasePos = 0f;
            // A System.Random built from seed gives the same sequence for the same seed value, so
            // the base position repeats when the node is built again with that seed.
            System.Random numGenCampaignRand = new System.Random(seed);
            // Next(0, 100) returns an integer from 0 to 99, stored as float for the division
            // below.
            float randNumTemp = numGenCampaignRand.Next(0, 100);
            // Maps the roll to an angle in [0, 0.99π]; for example a roll of 50 gives 0.5 × π =
            // π/2.
            randBasePos = (randNumTemp / 100f) * MathHelper.Pi;
            // Polar to Cartesian on the XZ plane at radius 1,433,600; with randBasePos = π/2, X ≈
            // 0 and Z = 1,433,600. Since the angle stays within [0, 0.99π], Z is never negative,
            // so the base always starts on the positive-Z half of the ring.
            nextSpecialStartPos.X = (float)(1024.0 * 1400.0 * Math.Cos((double)randBasePos));
            nextSpecialStartPos.Y = 0f;
            nextSpecialStartPos.Z = (float)(1024.0 * 1400.0 * Math.Sin((double)randBasePos));
            // Vector3 is a struct, so the makeup keeps its own copy; rewriting nextSpecialStartPos
            // later does not move the Command Center's start.
            nextCampaignFleetMakeup.specialStartPos = nextSpecialStartPos;
            nextCampaignFleetMakeup.presetBaseType = 1;
            nextCampaignFleetData.fleetMakeup.Add(nextCampaignFleetMakeup);
            // Two single fighter groups start outside the portal at fixed points mirrored across X
            // = 0, at X = ±400,000 and Z = -1024 × 1575 = -1,612,800.
            nextCampaignFleetMakeup = new CampaignFleetMakeup();
            nextCampaignFleetMakeup.type = "fighterGroup";
            nextCampaignFleetMakeup.number = 1;
            nextCampaignFleetMakeup.startInPortal = false;
            nextCampaignFleetMakeup.hasSpecialStartPos = true;
            nextCampaignFleetMakeup.specialStartPos = new Vector3(400000f, 0f, -1024.0f * 1575f);
            nextCampaignFleetData.fleetMakeup.Add(nextCampaignFleetMakeup);
            nextCampaignFleetMakeup = new CampaignFleetMakeup();
            nextCampaignFleetMakeup.type = "fighterGroup";
            nextCampaignFleetMakeup.number = 1;
            nextCampaignFleetMakeup.startInPortal = false;
            nextCampaignFleetMakeup.hasSpecialStartPos = true;
            nextCampaignFleetMakeup.specialStartPos = new Vector3(-400000f, 0f, -1024.0f * 1575f);
            nextCampaignFleetData.fleetMakeup.Add(nextCampaignFleetMakeup);
            // The remaining groups all start in the portal and wait timeToSpawn seconds; the times
            // form waves at 30, 90, 150, 210 and 270 seconds (30 × 1, 3, 5, 7, 9), with two
            // entries per wave.
            nextCampaignFleetMakeup = new CampaignFleetMakeup();
            nextCampaignFleetMakeup.type = "fighterGroup";
            nextCampaignFleetMakeup.number = 2;
            nextCampaignFleetMakeup.startInPortal = true;
            // Wave 1 at 30 s: two fighter groups and three heavy fighter groups.
            nextCampaignFleetMakeup.timeToSpawn = 30f;
            nextCampaignFleetData.fleetMakeup.Add(nextCampaignFleetMakeup);
            nextCampaignFleetMakeup = new CampaignFleetMakeup();
            nextCampaignFleetMakeup.type = "heavyFighterGroup";
            nextCampaignFleetMakeup.number = 3;
            nextCampaignFleetMakeup.startInPortal = true;
            nextCampaignFleetMakeup.timeToSpawn = 30f;
            nextCampaignFleetData.fleetMakeup.Add(nextCampaignFleetMakeup);
            nextCampaignFleetMakeup = new CampaignFleetMakeup();
            nextCampaignFleetMakeup.type = "advancedFighterGroup1";
            nextCampaignFleetMakeup.number = 2;
            nextCampaignFleetMakeup.startInPortal = true;
            // Wave 2 at 30 × 3 = 90 s: two advanced fighter groups and one frigate4 group.
            nextCampaignFleetMakeup.timeToSpawn = 30f*3;
            nextCampaignFleetData.fleetMakeup.Add(nextCampaignFleetMakeup);
            nextCampaignFleetMakeup = new CampaignFleetMakeup();
            nextCampaignFleetMakeup.type = "frigate4Group";
            nextCampaignFleetMakeup.number = 1;
            nextCampaignFleetMakeup.startInPortal = true;
            nextCampaignFleetMakeup.timeToSpawn = 30f*3;
            nextCampaignFleetData.fleetMakeup.Add(nextCampaignFleetMakeup);
            nextCampaignFleetMakeup = new CampaignFleetMakeup();
            nextCampaignFleetMakeup.type = "frigate2Group";
            nextCampaignFleetMakeup.number = 2;
            nextCampaignFleetMakeup.startInPortal = true;
            // Wave 3 at 30 × 5 = 150 s: two frigate2 groups and one frigate4 group.
            nextCampaignFleetMakeup.timeToSpawn = 30f*5;
            nextCampaignFleetData.fleetMakeup.Add(nextCampaignFleetMakeup);
            nextCampaignFleetMakeup = new CampaignFleetMakeup();
            nextCampaignFleetMakeup.type = "frigate4Group";
            nextCampaignFleetMakeup.number = 1;
            nextCampaignFleetMakeup.startInPortal = true;
            nextCampaignFleetMakeup.timeToSpawn = 30f*5;
            nextCampaignFleetData.fleetMakeup.Add(nextCampaignFleetMakeup);
            nextCampaignFleetMakeup = new CampaignFleetMakeup();
            nextCampaignFleetMakeup.type = "frigate1Group";
            nextCampaignFleetMakeup.number = 2;
            nextCampaignFleetMakeup.startInPortal = true;
            nextCampaignFleetMakeup.timeToSpawn = 30f*7;
            // Wave 4 at 30 × 7 = 210 s; this entry's two frigate1 groups start with 100,000
            // experience, while the frigate5 group that follows sets none here.
            nextCampaignFleetMakeup.startingExp = 100000f;
            nextCampaignFleetData.fleetMakeup.Add(nextCampaignFleetMakeup);
            nextCampaignFleetMakeup = new CampaignFleetMakeup();
            nextCampaignFleetMakeup.type = "frigate5Group";
            nextCampaignFleetMakeup.number = 1;
            nextCampaignFleetMakeup.startInPortal = true;
            nextCampaignFleetMakeup.timeToSpawn = 30f*7;
            nextCampaignFleetData.fleetMakeup.Add(nextCampaignFleetMakeup);
            nextCampaignFleetMakeup = new CampaignFleetMakeup();
            nextCampaignFleetMakeup.type = "frigate4Group";
            nextCampaignFleetMakeup.number = 2;
            nextCampaignFleetMakeup.startInPortal = true;
            // Wave 5 at 30 × 9 = 270 s; the two frigate4 groups start with 100,000 experience and
            // are followed by two frigate5 groups.
            nextCampaignFleetMakeup.timeToSpawn = 30f*9;
            nextCampaignFleetMakeup.startingExp = 100000f;
            nextCampaignFleetData.fleetMakeup.Add(nextCampaignFleetMakeup);
            nextCampaignFleetMakeup = new CampaignFleetMakeup();
            nextCampaignFleetMakeup.type = "frigate5Group";
            nextCampaignFleetMakeup.number = 2;
            nextCampaignFleetMakeup.startInPortal = true;
            nextCampaignFleetMakeup.timeToSpawn = 30f*9;
            nextCampaignFleetData.fleetMakeup.Add(nextCampaignFleetMakeup);
            // The fleet is added only after all its makeup entries, so it enters enemyPlayers
            // complete.
            this.enemyPlayers.Add(nextCampaignFleetData);
            // First dialogue screen: the event text and image shown before the battle, with an
            // option to fight and an option to decline.
            CampaignDialogueData nextCampaignDialogueData = new CampaignDialogueData();
            nextCampaignDialogueData.eventDescription = "A short range portal in sector leads to a system controlled by the Robotic Mining Corporation, long range scans of the system indicate that they have deployed a mobile mining base in the asteroid belt. Send a strike force and destroy the enemy Command Center to get a substantial reward, but be quick; these corporations are likely to call in overwhelming reinforcements once we enter the system.";
            nextCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Corp1][b][L][.025]";
            // Choosing this option starts a battle that uses trigger set 1, so only triggers whose
            // triggerSets contain 1 belong to it; every trigger in this method adds 1.
            CampaignDialogueOption nextCampaignDialogueOption = new CampaignDialogueOption();
            nextCampaignDialogueOption.optionText = "1. Attack the mining bases";
            nextCampaignDialogueOption.resultType = "battle";
            nextCampaignDialogueOption.triggerSet = 1;
            nextCampaignDialogueOption.conditionsDefeat = 1;
            nextCampaignDialogueOption.conditionsVictory = 0;
            // The enemy list names "enemy1", which must match the owner of the fleet built above.
            nextCampaignDialogueOption.enemiesList.Add("enemy1");
            // Salvage of credits and ore is scaled by 0.15 for this battle.
            nextCampaignDialogueOption.salvagesCreditsMultiplier = 0.15f;
            nextCampaignDialogueOption.salvagesOreMultiplier = 0.15f;
            // Attacking lowers the relationship with "robotic mining corp" by 3.
            CampaignFactionAffect nextFactionAffect = new CampaignFactionAffect();
            nextFactionAffect.factionName = "robotic mining corp";
            nextFactionAffect.relationshipChange = -3f;
            nextCampaignDialogueOption.factionAffects.Add(nextFactionAffect);
            // Trigger "conditionTime1" carries only a 30-second timer tied to system 1 and no
            // results in this method.
            Trigger nextTrigger = new Trigger();
            nextTrigger.idString = "conditionTime1";
            nextTrigger.triggerSets.Add(1);
            TriggerConditionTimer nextTriggerConditionTimer = new TriggerConditionTimer();
            nextTriggerConditionTimer.timeRemaining = 30f;
            nextTriggerConditionTimer.tiedToSystem = true;
            nextTriggerConditionTimer.systemID = 1;
            nextTrigger.conditions.Add((TriggerCondition)nextTriggerConditionTimer);
            // triggers here is the same list as this.triggers used further down.
            triggers.Add(nextTrigger);
            // First outcome for trigger set 1, chosen through the "victoryConditions" trigger
            // named in outcomeConditionTriggers; that name must match the idString of the last
            // trigger in this method.
            CampaignBattleOutcome nextBattleOutcome = new CampaignBattleOutcome();
            nextBattleOutcome.triggerSet = nextCampaignDialogueOption.triggerSet;
            nextBattleOutcome.reconDescription = "Empty sector";
            nextBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            // Each outcome holds three result dialogues in the same order: a generated
            // battle-results message, the text for this outcome, then a later text for the sector;
            // the second outcome keeps that order.
            CampaignDialogueData nextDialogueData = new CampaignDialogueData();
            nextDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            nextBattleOutcome.resultDialogueData.Add(nextDialogueData);
            // On victory the player continues and receives 500 bonus ore through oreToGive.
            nextDialogueData = new CampaignDialogueData();
            nextDialogueData.eventDescription = "You have destroyed the mining station.";
            CampaignDialogueOption nextSubOption = new CampaignDialogueOption();
            nextSubOption.optionText = "1. Continue (gain 500 bonus ore)";
            nextSubOption.resultType = "continue";
            nextSubOption.oreToGive = 500f;
            nextDialogueData.dialogueOptions.Add(nextSubOption);
            nextBattleOutcome.resultDialogueData.Add(nextDialogueData);
            // Third entry of the victory outcome: the sector shows as empty afterwards.
            nextDialogueData = new CampaignDialogueData();
            nextDialogueData.eventDescription = "Empty sector";
            nextSubOption = new CampaignDialogueOption();
            nextSubOption.optionText = "1. Continue";
            nextSubOption.resultType = "continue";
            nextDialogueData.dialogueOptions.Add(nextSubOption);
            nextBattleOutcome.resultDialogueData.Add(nextDialogueData);
            nextCampaignDialogueData.battleOutcomes.Add(nextBattleOutcome);
            // Second outcome for the same trigger set has no outcome condition triggers, and its
            // texts describe failing to destroy the station.
            nextBattleOutcome = new CampaignBattleOutcome();
            nextBattleOutcome.triggerSet = nextCampaignDialogueOption.triggerSet;
            nextBattleOutcome.reconDescription = "Empty sector";
            nextDialogueData = new CampaignDialogueData();
            nextDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            nextBattleOutcome.resultDialogueData.Add(nextDialogueData);
            nextDialogueData = new CampaignDialogueData();
            nextDialogueData.eventDescription = "You have failed to destroy the mining station";
            nextSubOption = new CampaignDialogueOption();
            nextSubOption.optionText = "1. Continue";
            nextSubOption.resultType = "continue";
            nextDialogueData.dialogueOptions.Add(nextSubOption);
            nextBattleOutcome.resultDialogueData.Add(nextDialogueData);
            // Third entry of the failure outcome: the station is described as gone from the
            // sector.
            nextDialogueData = new CampaignDialogueData();
            nextDialogueData.eventDescription = "The mining station that was deployed in this sector seems to have left.";
            nextSubOption = new CampaignDialogueOption();
            nextSubOption.optionText = "1. Continue";
            nextSubOption.resultType = "continue";
            nextDialogueData.dialogueOptions.Add(nextSubOption);
            nextBattleOutcome.resultDialogueData.Add(nextDialogueData);
            nextCampaignDialogueData.battleOutcomes.Add(nextBattleOutcome);
            // The battle option is added to the screen only after both outcomes are attached to
            // that screen.
            nextCampaignDialogueData.dialogueOptions.Add(nextCampaignDialogueOption);
            // Declining switches screens with weight 1.0 instead of starting a battle; the screen
            // added right after this one holds the text for that choice.
            nextCampaignDialogueOption = new CampaignDialogueOption();
            nextCampaignDialogueOption.optionText = "2. Leave them alone";
            nextCampaignDialogueOption.resultType = "changeScreen";
            nextCampaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            nextCampaignDialogueData.dialogueOptions.Add(nextCampaignDialogueOption);
            this.dialogueScreens.Add(nextCampaignDialogueData);

            // Second dialogue screen, reached by declining: a single Continue option.
            nextCampaignDialogueData = new CampaignDialogueData();
            nextCampaignDialogueData.eventDescription = "Your fleet avoids this sector.";
            nextCampaignDialogueOption = new CampaignDialogueOption();
            nextCampaignDialogueOption.optionText = "1. Continue";
            nextCampaignDialogueOption.resultType = "continue";
            nextCampaignDialogueData.dialogueOptions.Add(nextCampaignDialogueOption);
            this.dialogueScreens.Add(nextCampaignDialogueData);

            // "toggleFog" turns fog off, hides the interface, blocks input and sets the ignore-AI
            // result on the Command Center so the intro camera can run; no condition is added to
            // it here.
            nextTrigger = new Trigger();
            nextTrigger.idString = "toggleFog";
            nextTrigger.triggerSets.Add(1);
            TriggerResultToggleFog nextTriggerResultToggleFog = new TriggerResultToggleFog();
            nextTriggerResultToggleFog.fogOn = false;
            nextTrigger.results.Add((TriggerResult)nextTriggerResultToggleFog);
            TriggerResultHideInterface nextTriggerResultHideInterface = new TriggerResultHideInterface();
            nextTriggerResultHideInterface.hide = true;
            nextTrigger.results.Add((TriggerResult)nextTriggerResultHideInterface);
            TriggerResultAllowInput nextTriggerResultAllowInput = new TriggerResultAllowInput();
            nextTriggerResultAllowInput.allow = false;
            nextTrigger.results.Add((TriggerResult)nextTriggerResultAllowInput);
            // The ignore-AI result selects every unit on the whole map whose type is
            // "CommandCenter" and whose owner is "enemy1", the same selection the victory trigger
            // uses.
            TriggerResultIgnoreUnitAI nextTriggerResultIgnoreUnitAI = new TriggerResultIgnoreUnitAI();
            nextTriggerResultIgnoreUnitAI.Init(inGame);
            nextTriggerResultIgnoreUnitAI.updateSelectedIDs = true;
            nextTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.entireMap = true;
            nextTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.matchType = true;
            nextTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.matchPlayer = true;
            nextTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            nextTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.owners.Add("enemy1");
            nextTrigger.results.Add((TriggerResult)nextTriggerResultIgnoreUnitAI);
            this.triggers.Add(nextTrigger);

            // "cameraIntro1" shows a typed objective banner and flies the camera to the enemy base
            // and then to a point on the negative-Z side; "enableUI" waits for this trigger's
            // completion.
            nextTrigger = new Trigger();
            nextTrigger.idString = "cameraIntro1";
            nextTrigger.triggerSets.Add(1);
            TriggerResultDisplayMessage nextTriggerResultDisplayMessage = new TriggerResultDisplayMessage();
            nextTriggerResultDisplayMessage.Init(inGame);
            nextTriggerResultDisplayMessage.messageString = "Destroy the enemy asteroid mining station.";
            nextTriggerResultDisplayMessage.typeText = true;
            nextTriggerResultDisplayMessage.fontSize = 1.5f;
            nextTriggerResultDisplayMessage.fontType = 1;
            nextTriggerResultDisplayMessage.typingSpeed = 30;
            // The banner stays for 6 seconds, close to the camera sequence total of 0.01 + 5.5 +
            // 0.5 = 6.01 seconds.
            nextTriggerResultDisplayMessage.timeRemaining = 6;
            nextTriggerResultDisplayMessage.screenPosition = new Vector2(0f, 0f);
            nextTriggerResultDisplayMessage.backgroundOffset.X = 0f;
            nextTriggerResultDisplayMessage.backgroundOffset.Y = 0f;
            // Custom dimensions of 1 by 0.1 with centred text make a thin full-width strip; the
            // values appear to be fractions of the screen.
            nextTriggerResultDisplayMessage.hasCustomDimensions = true;
            nextTriggerResultDisplayMessage.customDimensions.X = 1f;
            nextTriggerResultDisplayMessage.customDimensions.Y = 0.1f;
            nextTriggerResultDisplayMessage.usesScrollPanel = false;
            nextTriggerResultDisplayMessage.messageTextCentered = true;
            nextTriggerResultDisplayMessage.messageTextCenteredVert = true;
            nextTrigger.results.Add((TriggerResult)nextTriggerResultDisplayMessage);
            TriggerResultCameraMove nextTriggerResultCameraMove = new TriggerResultCameraMove();
            CameraMoveOrder nextMoveOrder = new CameraMoveOrder();
            // First move: the endPos given in the constructor is overwritten on the next lines
            // with the base start position, reached in 0.01 s, which is almost a cut to the base.
            nextMoveOrder = new CameraMoveOrder();
            nextMoveOrder.endPos = new Vector3(1000000f, 0f, -1000000f);
            // Same formula and randBasePos as the Command Center start, so the camera lands on the
            // spawn point; Math.Cos takes the float widened to double.
            nextMoveOrder.endPos.X = (float)(1024.0 * 1400.0 * Math.Cos(randBasePos));
            nextMoveOrder.endPos.Y = 0f;
            nextMoveOrder.endPos.Z = (float)(1024.0 * 1400.0 * Math.Sin(randBasePos));
            nextMoveOrder.clockwise = 1f;
            nextMoveOrder.speed = 100f;
            nextMoveOrder.zoomSpeed = 25f;
            // Multiplying by 0.5 gives a zoom offset of (0, 100,000, -150,000), closer than the
            // (0, 200,000, -200,000) of the next two moves.
            nextMoveOrder.endZoom = new Vector3(0f, 200000f, -300000f) * 0.5f;
            nextMoveOrder.useTime = true;
            nextMoveOrder.time = 0.01f;
            nextTriggerResultCameraMove.moveOrders.Add(nextMoveOrder);
            // Second move holds over the same base position for 5.5 s while the zoom eases out to
            // (0, 200,000, -200,000).
            nextMoveOrder = new CameraMoveOrder();
            nextMoveOrder.endPos = new Vector3(1000000f, 0f, -1000000f);
            nextMoveOrder.endPos.X = (float)(1024.0 * 1400.0 * Math.Cos(randBasePos));
            nextMoveOrder.endPos.Y = 0f;
            nextMoveOrder.endPos.Z = (float)(1024.0 * 1400.0 * Math.Sin(randBasePos));
            nextMoveOrder.speed = 100f;
            nextMoveOrder.zoomSpeed = 25f;
            nextMoveOrder.endZoom = new Vector3(0f, 200000f, -200000f);
            nextMoveOrder.useTime = true;
            nextMoveOrder.time = 5.5f;
            nextTriggerResultCameraMove.moveOrders.Add(nextMoveOrder);
            // Third move swings in 0.5 s to (0, 0, -1024 × 1050) = (0, 0, -1,075,200), on the
            // negative-Z side, where the two fighter groups start near Z = -1,612,800.
            nextMoveOrder = new CameraMoveOrder();
            nextMoveOrder.endPos = new Vector3(0f, 0f, -1024.0f*1050.0f);
            nextMoveOrder.speed = 100f;
            nextMoveOrder.zoomSpeed = 25f;
            nextMoveOrder.endZoom = new Vector3(0f, 200000f, -200000f);
            nextMoveOrder.useTime = true;
            nextMoveOrder.time = 0.5f;
            nextTriggerResultCameraMove.moveOrders.Add(nextMoveOrder);
            nextTrigger.results.Add((TriggerResult)nextTriggerResultCameraMove);
            this.triggers.Add(nextTrigger);

            // "enableUI" fires once "cameraIntro1" has completed and reverses "toggleFog": fog on,
            // interface shown, input allowed. It does not undo the ignore-AI result.
            nextTrigger = new Trigger();
            nextTrigger.idString = "enableUI";
            nextTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted nextTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            nextTriggerConditionTriggersCompleted.triggerStrings.Add("cameraIntro1");
            nextTrigger.conditions.Add((TriggerCondition)nextTriggerConditionTriggersCompleted);
            nextTriggerResultToggleFog = new TriggerResultToggleFog();
            nextTriggerResultToggleFog.fogOn = true;
            nextTrigger.results.Add((TriggerResult)nextTriggerResultToggleFog);
            nextTriggerResultHideInterface = new TriggerResultHideInterface();
            nextTriggerResultHideInterface.hide = false;
            nextTrigger.results.Add((TriggerResult)nextTriggerResultHideInterface);
            nextTriggerResultAllowInput = new TriggerResultAllowInput();
            nextTriggerResultAllowInput.allow = true;
            nextTrigger.results.Add((TriggerResult)nextTriggerResultAllowInput);
            this.triggers.Add(nextTrigger);

            // "pauseSystem" has only a 2.5-second timer not tied to a system and no results in
            // this method.
            nextTrigger = new Trigger();
            nextTrigger.idString = "pauseSystem";
            nextTrigger.triggerSets.Add(1);
            TriggerConditionTimer nextTriggerConditionTimer2 = new TriggerConditionTimer();
            nextTriggerConditionTimer2.timeRemaining = 2.5f;
            nextTriggerConditionTimer2.tiedToSystem = false;
            nextTrigger.conditions.Add((TriggerCondition)nextTriggerConditionTimer2);
            this.triggers.Add(nextTrigger);

            // After 7 seconds, "displayMarkerCircles" draws 24 red area markers around the full
            // ring so the player can see the path the base patrols.
            nextTrigger = new Trigger();
            nextTrigger.idString = "displayMarkerCircles";
            nextTrigger.triggerSets.Add(1);
            nextTriggerConditionTimer2 = new TriggerConditionTimer();
            nextTriggerConditionTimer2.timeRemaining = 7f;
            nextTriggerConditionTimer2.tiedToSystem = false;
            nextTrigger.conditions.Add((TriggerCondition)nextTriggerConditionTimer2);
            // 24 steps of π/12 (15°) cover 0 to 345°, one full circle with no repeated point; i =
            // 6 gives π/2, that is X ≈ 0 and Z = 1,433,600.
            for (int i = 0; i < 24; i++)
            {
                TriggerResultDisplayAreaMarker nextResultDAM = new TriggerResultDisplayAreaMarker();
                Vector3 circlePos = new Vector3(0, 0f, 0);
                circlePos.X = (float)(1024.0 * 1400.0 * Math.Cos(Math.PI / 12 * i));
                circlePos.Y = 0f;
                circlePos.Z = (float)(1024.0 * 1400.0 * Math.Sin(Math.PI / 12 * i));
                nextResultDAM.position = circlePos;
                nextResultDAM.size = 150f;
                nextResultDAM.rotation = new Vector3(0, 0, 0);
                // Colour is given as 0–255 components with alpha 0.3 and owner "neutral";
                // Init(inGame) runs after the fields are set.
                nextResultDAM.color = new Vector3(255f, 0f, 0f);
                nextResultDAM.owner = "neutral";
                nextResultDAM.alpha = 0.3f;
                nextResultDAM.Init(inGame);
                nextTrigger.results.Add((TriggerResult)nextResultDAM);
            }
            this.triggers.Add(nextTrigger);

            // "introMessage" opens the objectives panel after 2.5 seconds; with infiniteTime set
            // it has no timeout and waits on its "Next" button, and both "wave1Info" and
            // "patrolTrigger" wait for it to complete.
            nextTrigger = new Trigger();
            nextTrigger.idString = "introMessage";
            nextTrigger.triggerSets.Add(1);
            nextTriggerConditionTimer2 = new TriggerConditionTimer();
            nextTriggerConditionTimer2.timeRemaining = 2.5f;
            nextTriggerConditionTimer2.tiedToSystem = false;
            nextTrigger.conditions.Add((TriggerCondition)nextTriggerConditionTimer2);
            TriggerResultDisplayMessagePanel nextResultMessagePanel = new TriggerResultDisplayMessagePanel();
            nextResultMessagePanel.Init(inGame);
            nextResultMessagePanel.titleString = "Objectives:";
            nextResultMessagePanel.messageString = "Destroy the mining base located somewhere along the asteroid belt in this sector before too many enemy reinforcements arrive. " +
                "The mining corporation will call in waves of increasingly powerful reinforcements.\n\n" +
                "To complete this mission you only need to destroy the Command Center circling the asteroid ring, not the rest of the enemy reinforcements.";
            nextResultMessagePanel.buttonString = "Next";
            nextResultMessagePanel.scale = 1.15f;
            nextResultMessagePanel.typeText = false;
            nextResultMessagePanel.typingSpeed = 90;
            // timeRemaining is set to 10, but infiniteTime below is also set for this panel.
            nextResultMessagePanel.timeRemaining = 10.0f;
            nextResultMessagePanel.fontSize = 0.9f;
            nextResultMessagePanel.fontType = 2;
            nextResultMessagePanel.infiniteTime = true;
            nextResultMessagePanel.heightScale = 1.0f;
            nextResultMessagePanel.textColor = new Color(241, 227, 159);
            nextTrigger.results.Add((TriggerResult)nextResultMessagePanel);
            this.triggers.Add(nextTrigger);

            // "wave1Info" clears the pause state and starts the wave panels, each waiting for the
            // one before, so they run strictly in order from wave 1 to wave 5.
            nextTrigger = new Trigger();
            nextTrigger.idString = "wave1Info";
            nextTrigger.triggerSets.Add(1);
            nextTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            nextTriggerConditionTriggersCompleted.triggerStrings.Add("introMessage");
            nextTrigger.conditions.Add((TriggerCondition)nextTriggerConditionTriggersCompleted);
            TriggerResultTogglePause nextTriggerResultTogglePause = new TriggerResultTogglePause();
            nextTriggerResultTogglePause.pauseState = false;
            nextTrigger.results.Add((TriggerResult)nextTriggerResultTogglePause);
            TriggerResultDisplayWaveInfo nextResultWaveInfo = new TriggerResultDisplayWaveInfo();
            nextResultWaveInfo.Init(inGame);
            nextResultWaveInfo.titleString = "Wave 1:";
            nextResultWaveInfo.messageString = "";
            nextResultWaveInfo.buttonString = "Close";
            nextResultWaveInfo.scale = 1.15f;
            nextResultWaveInfo.typeText = false;
            nextResultWaveInfo.typingSpeed = 90;
            // 30 - 2.5 = 27.5 s; counting from the 2.5 s intro timer, 2.5 + 27.5 = 30, which is
            // the timeToSpawn of the first portal wave.
            nextResultWaveInfo.timeRemaining = 30.0f-2.5f;
            nextResultWaveInfo.fontSize = 0.85f;
            nextResultWaveInfo.fontType = 2;
            nextResultWaveInfo.infiniteTime = false;
            nextResultWaveInfo.heightScale = 0.2f;
            nextResultWaveInfo.showTimer = true;
            nextTrigger.results.Add((TriggerResult)nextResultWaveInfo);
            this.triggers.Add(nextTrigger);

            // Each later panel runs 60 s, so the chain ends at 30 + 60 = 90, 150, 210 and 270 s,
            // matching the portal wave times 30 × 3, 5, 7 and 9; changing a spawn time means
            // changing the matching panel.
            nextTrigger = new Trigger();
            nextTrigger.idString = "wave2Info";
            nextTrigger.triggerSets.Add(1);
            nextTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            nextTriggerConditionTriggersCompleted.triggerStrings.Add("wave1Info");
            nextTrigger.conditions.Add((TriggerCondition)nextTriggerConditionTriggersCompleted);
            nextResultWaveInfo = new TriggerResultDisplayWaveInfo();
            nextResultWaveInfo.Init(inGame);
            nextResultWaveInfo.titleString = "Wave 2:";
            nextResultWaveInfo.messageString = "";
            nextResultWaveInfo.buttonString = "Close";
            nextResultWaveInfo.scale = 1.15f;
            nextResultWaveInfo.typeText = false;
            nextResultWaveInfo.typingSpeed = 90;
            nextResultWaveInfo.timeRemaining = 60.0f;
            nextResultWaveInfo.fontSize = 0.85f;
            nextResultWaveInfo.fontType = 2;
            nextResultWaveInfo.infiniteTime = false;
            nextResultWaveInfo.heightScale = 0.2f;
            nextResultWaveInfo.showTimer = true;
            // This panel and the later ones set the same text colour as the objectives panel; wave
            // 1 does not set one here.
            nextResultWaveInfo.textColor = new Color(241, 227, 159);
            nextTrigger.results.Add((TriggerResult)nextResultWaveInfo);
            this.triggers.Add(nextTrigger);

            nextTrigger = new Trigger();
            nextTrigger.idString = "wave3Info";
            nextTrigger.triggerSets.Add(1);
            nextTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            nextTriggerConditionTriggersCompleted.triggerStrings.Add("wave2Info");
            nextTrigger.conditions.Add((TriggerCondition)nextTriggerConditionTriggersCompleted);
            nextResultWaveInfo = new TriggerResultDisplayWaveInfo();
            nextResultWaveInfo.Init(inGame);
            nextResultWaveInfo.titleString = "Wave 3:";
            nextResultWaveInfo.messageString = "";
            nextResultWaveInfo.buttonString = "Close";
            nextResultWaveInfo.scale = 1.15f;
            nextResultWaveInfo.typeText = false;
            nextResultWaveInfo.typingSpeed = 90;
            nextResultWaveInfo.timeRemaining = 60.0f;
            nextResultWaveInfo.fontSize = 0.85f;
            nextResultWaveInfo.fontType = 2;
            nextResultWaveInfo.infiniteTime = false;
            nextResultWaveInfo.heightScale = 0.2f;
            nextResultWaveInfo.showTimer = true;
            nextResultWaveInfo.textColor = new Color(241, 227, 159);
            nextTrigger.results.Add((TriggerResult)nextResultWaveInfo);
            this.triggers.Add(nextTrigger);

            nextTrigger = new Trigger();
            nextTrigger.idString = "wave4Info";
            nextTrigger.triggerSets.Add(1);
            nextTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            nextTriggerConditionTriggersCompleted.triggerStrings.Add("wave3Info");
            nextTrigger.conditions.Add((TriggerCondition)nextTriggerConditionTriggersCompleted);
            nextResultWaveInfo = new TriggerResultDisplayWaveInfo();
            nextResultWaveInfo.Init(inGame);
            nextResultWaveInfo.titleString = "Wave 4:";
            nextResultWaveInfo.messageString = "";
            nextResultWaveInfo.buttonString = "Close";
            nextResultWaveInfo.scale = 1.15f;
            nextResultWaveInfo.typeText = false;
            nextResultWaveInfo.typingSpeed = 90;
            nextResultWaveInfo.timeRemaining = 60.0f;
            nextResultWaveInfo.fontSize = 0.85f;
            nextResultWaveInfo.fontType = 2;
            nextResultWaveInfo.infiniteTime = false;
            nextResultWaveInfo.heightScale = 0.2f;
            nextResultWaveInfo.showTimer = true;
            nextResultWaveInfo.textColor = new Color(241, 227, 159);
            nextTrigger.results.Add((TriggerResult)nextResultWaveInfo);
            this.triggers.Add(nextTrigger);

            nextTrigger = new Trigger();
            nextTrigger.idString = "wave5Info";
            nextTrigger.triggerSets.Add(1);
            nextTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            nextTriggerConditionTriggersCompleted.triggerStrings.Add("wave4Info");
            nextTrigger.conditions.Add((TriggerCondition)nextTriggerConditionTriggersCompleted);
            nextResultWaveInfo = new TriggerResultDisplayWaveInfo();
            nextResultWaveInfo.Init(inGame);
            nextResultWaveInfo.titleString = "Wave 5:";
            nextResultWaveInfo.messageString = "";
            nextResultWaveInfo.buttonString = "Close";
            nextResultWaveInfo.scale = 1.15f;
            nextResultWaveInfo.typeText = false;
            nextResultWaveInfo.typingSpeed = 90;
            nextResultWaveInfo.timeRemaining = 60.0f;
            nextResultWaveInfo.fontSize = 0.85f;
            nextResultWaveInfo.fontType = 2;
            nextResultWaveInfo.infiniteTime = false;
            nextResultWaveInfo.heightScale = 0.2f;
            nextResultWaveInfo.showTimer = true;
            nextResultWaveInfo.textColor = new Color(241, 227, 159);
            nextTrigger.results.Add((TriggerResult)nextResultWaveInfo);
            this.triggers.Add(nextTrigger);

            // "patrolTrigger" starts when "introMessage" completes and orders the enemy Command
            // Center to patrol the ring.
            nextTrigger = new Trigger();
            nextTrigger.idString = "patrolTrigger";
            nextTrigger.triggerSets.Add(1);
            nextTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            nextTriggerConditionTriggersCompleted.triggerStrings.Add("introMessage");
            nextTrigger.conditions.Add((TriggerCondition)nextTriggerConditionTriggersCompleted);
            TriggerResultOrderUnits nextPatrolOrder = new TriggerResultOrderUnits();
            nextPatrolOrder = new TriggerResultOrderUnits();
            nextPatrolOrder.Init(inGame);
            nextPatrolOrder.orderType = "patrol";
            nextPatrolOrder.updateSelectedIDs = true;
            // The selection is local rather than map-wide: it takes only "CommandCenter" units of
            // "enemy1" within 100,000 of the spawn point at the moment the trigger fires.
            nextPatrolOrder.triggerUpdateSelectedIDs.entireMap = false;
            // Recomputes the same spawn point from randBasePos; this does not change the makeup's
            // stored copy because Vector3 is a struct.
            nextSpecialStartPos.X = (float)(1024.0 * 1400.0 * Math.Cos(randBasePos));
            nextSpecialStartPos.Y = 0f;
            nextSpecialStartPos.Z = (float)(1024.0 * 1400.0 * Math.Sin(randBasePos));
            nextPatrolOrder.triggerUpdateSelectedIDs.position = nextSpecialStartPos;
            nextPatrolOrder.triggerUpdateSelectedIDs.radius = 100000f;
            nextPatrolOrder.triggerUpdateSelectedIDs.matchType = true;
            nextPatrolOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            nextPatrolOrder.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            nextPatrolOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");
            // destination is set to the origin, while the movement itself comes from the patrol
            // points below.
            nextPatrolOrder.destination = new Vector3(0f, 0f, 0f);
            Vector3 nextCirclePos = new Vector3(0f, 0f, 0f);
            // 32 points spaced 2π/32 (11.25°) apart on the ring of radius 1,433,600, shifted by
            // randBasePos so that i = 0 is exactly the spawn point and the loop closes back on it.
            for (int i = 0; i < 32; i++)
            {
                // For example, with randBasePos = π/2 and i = 8, the angle is π/2 + π/2 = π,
                // giving X = -1,433,600 and Z ≈ 0.
                nextCirclePos.X = (float)(1024.0 * 1400.0 * Math.Cos(2*(Math.PI / 32f) * i + randBasePos));
                nextCirclePos.Y = 0f;
                nextCirclePos.Z = (float)(1024.0 * 1400.0 * Math.Sin(2 * (Math.PI / 32f) * i + randBasePos));
                nextPatrolOrder.patrolPoints.Add(new Vector3(nextCirclePos.X, 0, nextCirclePos.Z));
                // Each rotation entry repeats the point's X and Z with a W of 1.0, one entry per
                // patrol point, so the two lists stay the same length.
                nextPatrolOrder.patrolPointsRotation.Add(new Vector4(nextCirclePos.X, 0, nextCirclePos.Z, 1.0f));
            }
            // currentPatrolPoint starts at -1, before the first list index, and isPatrolAttack is
            // off for this order.
            nextPatrolOrder.currentPatrolPoint = -1;
            nextPatrolOrder.isPatrolAttack = false;
            nextTrigger.results.Add((TriggerResult)nextPatrolOrder);
            triggers.Add(nextTrigger);

            // "victoryConditions" is met when every "enemy1" CommandCenter on the map is
            // destroyed; the first battle outcome names this idString.
            nextTrigger = new Trigger();
            nextTrigger.idString = "victoryConditions";
            nextTrigger.triggerSets.Add(1);
            TriggerConditionUnitsDestroyed nextTriggerUnitDestroyed = new TriggerConditionUnitsDestroyed();
            nextTriggerUnitDestroyed.updateSelectedIDs = true;
            nextTriggerUnitDestroyed.triggerUpdateSelectedIDs.entireMap = true;
            nextTriggerUnitDestroyed.triggerUpdateSelectedIDs.matchType = true;
            nextTriggerUnitDestroyed.triggerUpdateSelectedIDs.matchPlayer = true;
            nextTriggerUnitDestroyed.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            nextTriggerUnitDestroyed.triggerUpdateSelectedIDs.owners.Add("enemy1");
            nextTrigger.conditions.Add((TriggerCondition)nextTriggerUnitDestroyed);
            // AddVictoryTriggerResults attaches the victory results to this trigger before it is
            // added, so the trigger is complete when it enters the list.
            AddVictoryTriggerResults(inGame, nextTrigger);
            triggers.Add(nextTrigger);
        }
    }
}
