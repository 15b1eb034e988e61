/*
 * Builds one campaign node around an abandoned base: it sets the level's size, supply cap,
 * positions and starting resources, then makes one seeded weighted draw that picks a hostile
 * faction from seven candidates. That choice shapes the rest of the method. It decides the hostile
 * fleet's union or empire faction, its fleet batches, the briefing and hail text, the bribe for
 * standing aside, and whose standing each option changes. Three fleets are appended to
 * enemyPlayers: the hostile fleet, an inert base owner, and an allied fighter group also named in
 * alliesList. The dialogue offers a fight tied to trigger set 1 or a bribe, and the set-1 triggers
 * hand the base to the player when a player unit comes near it, then chain timed wave panels.
 * Difficulty is tested three times, and each time only "normal" and "hard" count as the harder
 * case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Fills this node's own fields and appends to enemyPlayers, alliesList, dialogueScreens
        /// and triggers. inSeed drives the local faction roll and is also passed to the
        /// fleet-makeup, tech and dialogue helpers, so the same seed and campaign state rebuild the
        /// same node.
        /// </summary>
        public void NodeGenericAbandonedBase1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "commAbandonedBase2";

            // The system is a 3,200,000-unit square. Every position set in this method keeps X and
            // Z within ±1,000,000, well inside that span.
            levelSystemWidth = 3200000;
            levelSystemLength = 3200000;
            levelType = 1;
            SetupStore(inGame);
            allowFlagship = false;
            allowCommandShip = false;
            hasLimitedSupplyAmount = true;
            // Only the exact strings "normal" and "hard" select the smaller cap of 135. Any other
            // value, including one not recognised anywhere, gets 170. The same test later adds the
            // fourth fleet batch and the wave 4 triggers, so all three places must change
            // together.
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                limitedSupplyAmount = 135;
            }
            else
            {
                limitedSupplyAmount = 170;
            }

            // The player's portal sits at (1,000,000, 0, 1,000,000), and the spawn point is
            // 100,000 closer to the origin on both X and Z. The fight option later replaces both
            // values.
            hasCustomPortalPosition = true;
            portalPosition = new Vector3(1000000, 0, 1000000);
            hasCustomSpawnPosition = true;
            spawnPosition = new Vector3(900000, 0, 900000);

            // Stored as the difference from the campaign fleet's own starting amounts, so the two
            // always sum to 55,000. With startingCredits of 20,000 this gives 35,000. A campaign
            // amount above 55,000 makes the value negative. Ore follows the same rule.
            levelStartingCredits = -inGame.campaignData.campaignFleetData.startingCredits + 55000;
            levelStartingOre = -inGame.campaignData.campaignFleetData.startingOre + 55000;

            // Seeded so the roll is repeatable: the same inSeed always yields the same first draw
            // and therefore the same faction.
            Random fRandom = new Random(inSeed);

            // Seven candidates, each with weight 10. The total is recomputed from the list, so
            // changing a weight or adding an entry needs no other edit in the draw. A new nodeType
            // must also match the string tests below for faction, hail text and bribe, or it keeps
            // their defaults.
            List<CampaignNodeChance> pirateChanceList = new List<CampaignNodeChance>();
            CampaignNodeChance tempChance = new CampaignNodeChance();
            tempChance.nodeType = "fire hawks";
            tempChance.chances = 10;
            pirateChanceList.Add(tempChance);
            tempChance = new CampaignNodeChance();
            tempChance.nodeType = "corsair's bastion";
            tempChance.chances = 10;
            pirateChanceList.Add(tempChance);
            tempChance = new CampaignNodeChance();
            tempChance.nodeType = "wreckers league";
            tempChance.chances = 10;
            pirateChanceList.Add(tempChance);
            tempChance = new CampaignNodeChance();
            tempChance.nodeType = "alpha exiles";
            tempChance.chances = 10;
            pirateChanceList.Add(tempChance);
            tempChance = new CampaignNodeChance();
            tempChance.nodeType = "robotic mining corp";
            tempChance.chances = 10;
            pirateChanceList.Add(tempChance);
            tempChance = new CampaignNodeChance();
            tempChance.nodeType = "shipyard corp";
            tempChance.chances = 10;
            pirateChanceList.Add(tempChance);
            tempChance = new CampaignNodeChance();
            tempChance.nodeType = "tech corp";
            tempChance.chances = 10;
            pirateChanceList.Add(tempChance);

            string fPirateType = "fire hawks";
            string fPirateFaction = "Fire Hawks";
            int tempSum = 0;
            // Sums all weights to give the draw's upper bound: seven entries of 10 make 70, so
            // Next returns 0 to 69.
            for (int i = 0; i < pirateChanceList.Count; i++)
            {
                tempSum = tempSum + pirateChanceList[i].chances;
            }
            int tempRand = fRandom.Next(0, tempSum);//Make sure that fRandom.Next is not used before this point, as it would split the randomized outcome
            int tempCount = 0;
            // Walks the running total of weights and takes the first entry whose total reaches the
            // draw. For example, a draw of 23 passes totals 10 and 20 and stops at 30, selecting
            // "wreckers league". The draw is always below the final total, so some entry is always
            // chosen.
            for (int i = 0; i < pirateChanceList.Count; i++)
            {
                tempCount = tempCount + pirateChanceList[i].chances;
                if (tempRand <= tempCount)
                {
                    fPirateType = pirateChanceList[i].nodeType;
                    // Setting i to Count ends the loop after the first match, so later entries,
                    // whose running totals also exceed the draw, are never taken.
                    i = pirateChanceList.Count;
                }
            }

            for (int i = pirateChanceList.Count - 1; i >= 0; i--)
            {
                if (pirateChanceList[i].nodeType == fPirateType)
                {
                    pirateChanceList.RemoveAt(i);
                }
            }
            tempSum = 0;
            for (int i = 0; i < pirateChanceList.Count; i++)
            {
                tempSum = tempSum + pirateChanceList[i].chances;
            }
            tempRand = fRandom.Next(0, tempSum);
            tempCount = 0;
            // The capitalised name is used only in the briefing sentence on the first screen. The
            // lower-case fPirateType is what the fleet, faction-standing and string tests use.
            fPirateFaction = GetFactionNameCaps(fPirateType);

            CampaignFleetData newFleetData = new CampaignFleetData();
            // This is the hostile fleet. Its owner name enemy1 is the only entry the fight option
            // lists in enemiesList.
            newFleetData.owner = "enemy1";
            // The four types the briefing calls pirates field union units, and the three corporate
            // types field empire units. The isPirate test below repeats these same four names, so
            // a new type must be added to both.
            if (fPirateType == "fire hawks" || fPirateType == "corsair's bastion" || fPirateType == "wreckers league" || fPirateType == "alpha exiles")
            {
                newFleetData.faction = "union";
            }
            else
            {
                newFleetData.faction = "empire";
            }
            newFleetData.team = 2;
            newFleetData.color = Color.OrangeRed;
            newFleetData.scoutsEnabled = false;
            newFleetData.campaignRushOverride = true;
            newFleetData.confrontationIncrease = 4;
            newFleetData.hasCustomPortalPosition = true;
            // The hostile fleet enters from its own portal at (-1,000,000, 0, 1,000,000), on the
            // opposite X side from the player's default portal.
            newFleetData.customPortalPosition = new Vector3(-1000000, 0, 1000000);

            // Enemy fleet - main fleet?
            CampaignFleetMakeup tempFleetMakeup = new CampaignFleetMakeup();
            // Each call builds one batch for fPirateType with the same seed. The calls differ only
            // in the fourth argument (30, 50, 75, 100) and the twelfth (1 to 4), and the batches
            // are appended in that order. This first call replaces whatever fleetMakeup held, and
            // the later calls extend it.
            newFleetData.fleetMakeup = GetDefaultFleetMakeup(inGame, fPirateType, true, 30, 1.0f, 3, true, true, 0, -1, 1, Vector3.Zero, inSeed);
            newFleetData.fleetMakeup.AddRange(GetDefaultFleetMakeup(inGame, fPirateType, true, 50, 1.0f, 3, true, true, 0, -1, 2, Vector3.Zero, inSeed));
            newFleetData.fleetMakeup.AddRange(GetDefaultFleetMakeup(inGame, fPirateType, true, 75, 1.0f, 3, true, true, 0, -1, 3, Vector3.Zero, inSeed));
            // The fourth batch uses the same difficulty test that creates the wave4 triggers at
            // the end of the method, so the extra batch and the extra wave appear together.
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                newFleetData.fleetMakeup.AddRange(GetDefaultFleetMakeup(inGame, fPirateType, true, 100, 1.0f, 3, true, true, 0, -1, 4, Vector3.Zero, inSeed));
            }
            // Added first, so the hostile fleet precedes the base owner and the ally in
            // enemyPlayers.
            enemyPlayers.Add(newFleetData);



            // Abandoned Base 1
            newFleetData = new CampaignFleetData();
            // This is the abandoned base's owner. It is on team 2, but its AI, normal behaviours
            // and fleet portal are all switched off. Its command center stays until the changeTeam
            // trigger gives every enemy2 unit to the player. Harvesters owned by enemy2 are the
            // ones the harvestersHoldFire trigger stops.
            newFleetData.owner = "enemy2";
            newFleetData.faction = "empire";
            newFleetData.team = 2;       
            newFleetData.color = Color.LightGray;
            newFleetData.scoutsEnabled = false;
            newFleetData.campaignRushOverride = true;
            newFleetData.useNormalBehaviors = false;
            newFleetData.enableAI = false;
            newFleetData.hasFleetPortal = false;
            tempFleetMakeup = new CampaignFleetMakeup();
            // A single command center with percent 0 and number 1. Its buildings are attached as
            // subSystemBuildings, each placed by an offset from it, rather than as separate fleet
            // entries.
            tempFleetMakeup.type = "CommandCenter";
            tempFleetMakeup.percent = 0.0f;
            tempFleetMakeup.number = 1;
            SubSystemBuilding tempBuilding = new SubSystemBuilding();
            tempBuilding.type = "reactor";
            tempBuilding.offset = new Vector3(-20000, 0, 50000);
            tempFleetMakeup.subSystemBuildings.Add(tempBuilding);
            tempFleetMakeup.subSystemBuildings.Add(tempBuilding);
            tempBuilding = new SubSystemBuilding();
            tempBuilding.type = "refinery";
            tempBuilding.offset = new Vector3(-50000, 0, 0);
            tempFleetMakeup.subSystemBuildings.Add(tempBuilding);
            tempBuilding = new SubSystemBuilding();
            tempBuilding.type = "fighterShipyard";
            tempBuilding.offset = new Vector3(-50000, 0, 0);
            tempFleetMakeup.subSystemBuildings.Add(tempBuilding);
            tempBuilding = new SubSystemBuilding();
            tempBuilding.type = "refinery";
            tempBuilding.offset = new Vector3(-50000, 0, -50000);
            tempFleetMakeup.subSystemBuildings.Add(tempBuilding);       
            newFleetData.fleetMakeup.Add(tempFleetMakeup);
            enemyPlayers.Add(newFleetData);



            // Player 2 fleet
            newFleetData = new CampaignFleetData();
            // This is an allied fighter group on team 1. It is stored in enemyPlayers like the
            // other computer fleets, and its owner name is also added to alliesList below.
            newFleetData.owner = "player2";
            newFleetData.faction = "union";     
            newFleetData.color = Color.Green;
            newFleetData.team = 1;
            newFleetData.hasFleetPortal = false;
            newFleetData.minimumConfrontation = 20;
            newFleetData.minimumAggression = 10;
            tempFleetMakeup = new CampaignFleetMakeup();
            tempFleetMakeup.type = "fighterGroup";
            tempFleetMakeup.number = 1;
            tempFleetMakeup.startInPortal = false;
            // It skips the portal and starts directly at (0, 0, -900,000). That lies between the
            // portal (0, 0, -1,000,000) and spawn (0, 0, -800,000) that the fight option sets for
            // the player.
            tempFleetMakeup.hasSpecialStartPos = true;            
            tempFleetMakeup.specialStartPos = new Vector3(0, 0, -900000);
            newFleetData.fleetMakeup.Add(tempFleetMakeup);
            enemyPlayers.Add(newFleetData);
            alliesList.Add("player2");



            //Dialogue data
            CampaignDialogueData screenOne = new CampaignDialogueData();
            // isPirate repeats the four-name test used for the hostile fleet's faction. That keeps
            // union-equipped fleets described as pirates and empire-equipped ones as corporations.
            bool isPirate = false;
            if (fPirateType == "fire hawks" || fPirateType == "corsair's bastion" || fPirateType == "wreckers league" || fPirateType == "alpha exiles")
            {
                isPirate = true;
            }

            if (isPirate == true)
            {
                screenOne.eventDescription = "A pirate faction, the " + fPirateFaction + " has been spotted sending a fleet to a nearby sector where a small abandoned imperial base is located. We can send a limited amount of units to attempt to capture the abandoned station and fight off the enemy fleet.\n\nThe inbound enemy fleet is hailing us.";
            }
            else
            {
                screenOne.eventDescription = "A corporate faction, the " + fPirateFaction + " has been spotted sending a fleet to a nearby sector where a small abandoned imperial base is located. We can send a limited amount of units to attempt to capture the abandoned station and fight off the enemy fleet.\n\nThe inbound enemy fleet is hailing us.";
            }

            CampaignDialogueOption tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Listen to their message";
            tempOption.resultType = "changeScreen";
            // This is the only choice on the first screen. Target 1 is screenTwo's position,
            // because screenOne is added to dialogueScreens here and screenTwo right after it,
            // when the list starts empty.
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            screenOne.dialogueOptions.Add(tempOption);
            dialogueScreens.Add(screenOne);

            // Dialogue screen 1
            CampaignDialogueData screenTwo = new CampaignDialogueData();
            // Exactly one of these seven tests matches any type from the candidate list. It sets
            // both the hail text and the portrait tag, and only the portrait name inside the tag
            // differs between factions.
            if (fPirateType == "fire hawks")
            {
                screenTwo.eventDescription = "We're planning on using this base for target practice. Doesn't make a difference to us whether you move in or not, in fact that would just give us more to destroy!";
                screenTwo.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            }
            if (fPirateType == "corsair's bastion")
            {
                screenTwo.eventDescription = "The Corsair's Bastion has claimed this base. Go away and we'll pay you.";
                screenTwo.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
            }
            if (fPirateType == "wreckers league")
            {
                screenTwo.eventDescription = "We found this base and we're going to salvage anything of value. We'll send some ore to you if you let us have it.";
                screenTwo.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
            }
            if (fPirateType == "alpha exiles")
            {
                screenTwo.eventDescription = "This Imperial base could contain vital resources for our campaign. Leave it to us and we'll give you some credits.";
                screenTwo.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";
            }
            if (fPirateType == "robotic mining corp")
            {
                screenTwo.eventDescription = "Abandoned Imperial property in this sector has been purchased by the Robotic Mining Corporation. Do not interfere.";
                screenTwo.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";
            }
            if (fPirateType == "shipyard corp")
            {
                screenTwo.eventDescription = "We're taking over this base to start ship production in this sector. We'll give you the first ships out of the shipyards if you let us move in.";
                screenTwo.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]";
            }
            if (fPirateType == "tech corp")
            {
                screenTwo.eventDescription = "This base could hold valuable data. You Union simpletons wouldn't be able to benefit from anything you'd find here, so you might as well let us handle it. We'll pay you a small amount of credits, that's more than fair.";
                screenTwo.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";
            }

            // Dialogue option 1, fight
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. The base belongs to us now. (Battle)";
            tempOption.resultType = "battle";
            // Trigger set 1 links this battle to the triggers built at the end, all of which list
            // set 1. Both battle outcomes copy this value from the option.
            tempOption.triggerSet = 1;
            tempOption.enemiesList.Add("enemy1");
            // Victory requires destroying all enemies. enemiesList names only enemy1, not the
            // inert base owner or the ally.
            tempOption.conditionsVictory = (int)CONDITIONS_VICTORY.DESTROY_ALL_ENEMIES;
            // Salvage from this battle is scaled by 0.5 for both credits and ore.
            tempOption.salvagesCreditsMultiplier = 0.5f;
            tempOption.salvagesOreMultiplier = 0.5f;
            // Fighting moves the player's entry from the node's defaults to a portal at (0, 0,
            // -1,000,000) with spawn at (0, 0, -800,000), near the allied group's start.
            tempOption.changePortalPosition = true;
            tempOption.portalPosition = new Vector3(0, 0, -1000000);
            tempOption.changeSpawnPosition = true;
            tempOption.spawnPosition = new Vector3(0, 0, -800000);
            CampaignFactionAffect tempFaction = new CampaignFactionAffect();
            // factionName takes the lower-case type string, not the capitalised display name.
            // Fighting lowers standing by 3, while standing aside raises it by 2.
            tempFaction.factionName = fPirateType;
            tempFaction.relationshipChange = -3;
            tempOption.factionAffects.Add(tempFaction);

            // This outcome is tied to the victoryConditions trigger. Its result screens are added
            // in order: a battle results message, the victory screen that grants a tech, a repair
            // screen, and an allied-station screen.
            CampaignBattleOutcome tempOutcome = new CampaignBattleOutcome();
            tempOutcome.triggerSet = tempOption.triggerSet;
            tempOutcome.reconDescription = "Empty sector";
            tempOutcome.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData secondScreen = new CampaignDialogueData();
            secondScreen.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempOutcome.resultDialogueData.Add(secondScreen);
            secondScreen = new CampaignDialogueData();
            secondScreen.eventDescription = "You have destroyed the invading fleet.";
            CampaignDialogueOption resultOption = new CampaignDialogueOption();
            resultOption.optionText = "1. Continue";
            resultOption.resultType = "continue";
            // The tech is chosen with inSeed, so the same node always offers the same one. Its
            // displayName is shown in the option text, and the TechData itself goes into
            // techsToGive.
            TechData techToGive = ChooseEmpireTechToGive(inGame, inSeed);
            int fourthScreenNum = 6;

            secondScreen.eventDescription = "You have destroyed the invading fleet. Through examining the captured Command Center, we have also unlocked a new technology for our fleet.\n\nWe will also be able to repair our units at the base.";
            resultOption.optionText = "1. Continue [" + techToGive.displayName + "]";
            resultOption.resultType = "changeScreen";
            // Leads to fourthScreenNum (6), the target this outcome uses for the repair step.
            resultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(fourthScreenNum, 1.0f));
            resultOption.techsToGive.Add(techToGive);

            secondScreen.dialogueOptions.Add(resultOption);
            tempOutcome.resultDialogueData.Add(secondScreen);

            secondScreen = new CampaignDialogueData();
            secondScreen.eventDescription = "";
            // The repair screen has an empty description and specialType repairShips1. Only the
            // confirm option carries specialType repair. Confirm and Cancel both lead to
            // fourthScreenNum + 1 (7).
            secondScreen.specialType = "repairShips1";
            resultOption = new CampaignDialogueOption();
            resultOption.optionText = "1. Confirm Repair";
            resultOption.resultType = "changeScreen";
            resultOption.specialType = "repair";
            resultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(fourthScreenNum + 1, 1.0f));
            secondScreen.dialogueOptions.Add(resultOption);

            resultOption = new CampaignDialogueOption();
            resultOption.optionText = "2. Cancel";
            resultOption.resultType = "changeScreen";
            resultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(fourthScreenNum + 1, 1.0f));
            secondScreen.dialogueOptions.Add(resultOption);
            tempOutcome.resultDialogueData.Add(secondScreen);

            secondScreen = new CampaignDialogueData();
            // On the allied-station screen, "Repair Ships" links back to 6 while the repair
            // screen's options link to 7. Together they let the player cycle between repair and
            // this screen until choosing "Continue". Changing fourthScreenNum moves all three
            // links together.
            secondScreen.eventDescription = "You have encountered an allied station.";

            resultOption = new CampaignDialogueOption();
            resultOption.optionText = "1. Repair Ships";
            resultOption.resultType = "changeScreen";
            resultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(fourthScreenNum, 1.0f));
            secondScreen.dialogueOptions.Add(resultOption);

            resultOption = new CampaignDialogueOption();
            resultOption.optionText = "2. Continue";
            resultOption.resultType = "continue";
            secondScreen.dialogueOptions.Add(resultOption);
            tempOutcome.resultDialogueData.Add(secondScreen);

            screenTwo.battleOutcomes.Add(tempOutcome);

            // The second outcome has the same trigger set but no outcomeConditionTriggers. It
            // holds a results message, a failure screen and an "Empty sector" screen, and each
            // ends in a plain Continue.
            CampaignBattleOutcome tempOutcome2 = new CampaignBattleOutcome();
            tempOutcome2.triggerSet = tempOption.triggerSet;
            tempOutcome2.reconDescription = "Empty sector";

            CampaignDialogueData tempDialogue2 = new CampaignDialogueData();
            tempDialogue2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempOutcome2.resultDialogueData.Add(tempDialogue2);

            tempDialogue2 = new CampaignDialogueData();
            tempDialogue2.eventDescription = "You failed to destroy the enemy fleet.";
            CampaignDialogueOption tempOption2 = new CampaignDialogueOption();
            tempOption2.optionText = "1. Continue";
            tempOption2.resultType = "continue";
            tempDialogue2.dialogueOptions.Add(tempOption2);
            tempOutcome2.resultDialogueData.Add(tempDialogue2);

            tempDialogue2 = new CampaignDialogueData();
            tempDialogue2.eventDescription = "Empty sector";
            tempOption2 = new CampaignDialogueOption();
            tempOption2.optionText = "1. Continue";
            tempOption2.resultType = "continue";
            tempDialogue2.dialogueOptions.Add(tempOption2);
            tempOutcome2.resultDialogueData.Add(tempDialogue2);

            screenTwo.battleOutcomes.Add(tempOutcome2);
            // This must come after both outcomes are attached to screenTwo and before tempOption
            // is reassigned below. Moving it later would add the give-base option in its place.
            screenTwo.dialogueOptions.Add(tempOption);

            // Dialogue option 2, give base
            tempOption = new CampaignDialogueOption();
            // This is the default text. The branches below overwrite it per type, adding the bribe
            // in brackets and setting the matching reward field. "fire hawks" and "robotic mining
            // corp" offer no reward.
            tempOption.optionText = "2. We'll let you have the base";
            if (fPirateType == "fire hawks")
            {
                tempOption.optionText = "2. We'll let you have the base";
            }
            if (fPirateType == "corsair's bastion")
            {
                tempOption.optionText = "2. We'll let you have the base [+250 credits]";
                tempOption.creditsToGive = 250;
            }
            if (fPirateType == "wreckers league")
            {
                tempOption.optionText = "2. We'll let you have the base [+500 ore]";
                tempOption.oreToGive = 500;
            }
            if (fPirateType == "alpha exiles")
            {
                tempOption.optionText = "2. We'll let you have the base [+250 credits]";
                tempOption.creditsToGive = 250;
            }
            if (fPirateType == "robotic mining corp")
            {
                tempOption.optionText = "2. We'll let you have the base";
            }
            if (fPirateType == "shipyard corp")
            {
                // "shipyard corp" gives two advanced fighter groups at full health. Both are built
                // the same way, and each gets its own ID from NextNewCampaignUnitID.
                tempOption.optionText = "2. We'll let you have the base [Advanced Fighter Group x 2]";
                UnitTypeInfo tempUnitInfo = inGame.LookupUnitTypeInfo("advancedFighterGroup1");
                CampaignFleetUnit tempUnit = new CampaignFleetUnit();
                tempUnit.type = tempUnitInfo.type;
                tempUnit.currentHealth = tempUnitInfo.maxHealth;
                tempUnit.selectionObjects = new List<CampaignFleetUnit>();
                tempUnit.id = inGame.NextNewCampaignUnitID();
                // Each selection object receives an equal share of the group's health. For
                // example, a maxHealth of 1,000 over 4 selection objects gives 250 each. Each
                // share is computed from the parent's currentHealth, so it must be set first.
                for (int j = 0; j < tempUnitInfo.numSelectionObjects; j++)
                {
                    CampaignFleetUnit tempUnit2 = new CampaignFleetUnit();
                    tempUnit2.type = tempUnitInfo.selectionObjectType;
                    tempUnit2.currentHealth = tempUnit.currentHealth / tempUnitInfo.numSelectionObjects;
                    tempUnit.selectionObjects.Add(tempUnit2);
                }
                tempOption.unitsToGive.Add(tempUnit);

                tempUnit = new CampaignFleetUnit();
                tempUnit.type = tempUnitInfo.type;
                tempUnit.currentHealth = tempUnitInfo.maxHealth;
                tempUnit.selectionObjects = new List<CampaignFleetUnit>();
                tempUnit.id = inGame.NextNewCampaignUnitID();
                for (int j = 0; j < tempUnitInfo.numSelectionObjects; j++)
                {
                    CampaignFleetUnit tempUnit2 = new CampaignFleetUnit();
                    tempUnit2.type = tempUnitInfo.selectionObjectType;
                    tempUnit2.currentHealth = tempUnit.currentHealth / tempUnitInfo.numSelectionObjects;
                    tempUnit.selectionObjects.Add(tempUnit2);
                }
                tempOption.unitsToGive.Add(tempUnit);
            }
            if (fPirateType == "tech corp")
            {
                tempOption.optionText = "2. We'll let you have the base [+250 credits]";
                tempOption.creditsToGive = 250;
            }
            // Standing aside ends the node through Continue and applies the +2 standing change to
            // the chosen faction.
            tempOption.resultType = "continue";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0));
            tempFaction = new CampaignFactionAffect();
            tempFaction.factionName = fPirateType;
            tempFaction.relationshipChange = 2;
            tempOption.factionAffects.Add(tempFaction);
            screenTwo.dialogueOptions.Add(tempOption);

            dialogueScreens.Add(screenTwo);

            CampaignDialogueData sTwo = new CampaignDialogueData();
            // Two battleResults1 screens follow screenOne and screenTwo in dialogueScreens.
            sTwo.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(sTwo);

            CampaignDialogueData sThree = new CampaignDialogueData();
            sThree.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(sThree);

            //CAMPAIGN TRIGGERS
            Trigger tempTrigger = new Trigger();
            // This counts command centers destroyed anywhere on the map, whatever their owner,
            // because matchPlayer is false. It has a condition but no results.
            tempTrigger.idString = "civilianCCDestroyed";
            tempTrigger.triggerSets.Add(1);
            TriggerConditionUnitsDestroyed tCondition = new TriggerConditionUnitsDestroyed();
            tCondition.updateSelectedIDs = true;
            tCondition.triggerUpdateSelectedIDs.entireMap = true;
            tCondition.triggerUpdateSelectedIDs.matchType = true;
            tCondition.triggerUpdateSelectedIDs.matchPlayer = false;
            tCondition.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tempTrigger.conditions.Add(tCondition);
            triggers.Add(tempTrigger);

            Trigger tempTrigger6 = new Trigger();
            // Runs after a timer of 6 that is not tied to the system and waits for other
            // conditions. It stops enemy2's harvesters, clears their move orders, and sets them to
            // hold fire, so the base's harvesters stay passive before capture.
            tempTrigger6.idString = "harvestersHoldFire";
            tempTrigger6.triggerSets.Add(1);
            TriggerConditionTimer tCondition2 = new TriggerConditionTimer();
            tCondition2.timeRemaining = 6;
            tCondition2.tiedToSystem = false;
            tCondition2.waitForOtherConditions = true;
            tempTrigger6.conditions.Add(tCondition2);
            TriggerResultOrderUnits tResult4 = new TriggerResultOrderUnits();
            tResult4.orderType = "stop";
            tResult4.destination = new Vector3(0, 0, 0);
            tResult4.clearMoveOrders = true;
            tResult4.updateSelectedIDs = true;
            tResult4.triggerUpdateSelectedIDs.entireMap = true;
            tResult4.triggerUpdateSelectedIDs.matchType = true;
            tResult4.triggerUpdateSelectedIDs.matchPlayer = true;
            tResult4.triggerUpdateSelectedIDs.unitTypes.Add("harvester");
            tResult4.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tempTrigger6.results.Add(tResult4);
            TriggerResultSetUnitStance tResult3 = new TriggerResultSetUnitStance();
            tResult3.updateSelectedIDs = true;
            tResult3.triggerUpdateSelectedIDs.entireMap = true;
            tResult3.triggerUpdateSelectedIDs.matchType = true;
            tResult3.triggerUpdateSelectedIDs.matchPlayer = true;
            tResult3.triggerUpdateSelectedIDs.unitTypes.Add("harvester");
            tResult3.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tResult3.stance = "holdFire";
            tempTrigger6.results.Add(tResult3);
            triggers.Add(tempTrigger6);

            Trigger tempTrigger2 = new Trigger();
            // This hands the base over. When any unit owned by player is within 300,000 of
            // enemy2's command center, every enemy2 unit on the map changes owner, since the owner
            // result has no type filter. Player harvesters are then set to hold position.
            tempTrigger2.idString = "changeTeam";
            tempTrigger2.triggerSets.Add(1);
            TriggerConditionUnitsNearUnits tCondition2a = new TriggerConditionUnitsNearUnits();
            tCondition2a.waitForOtherConditions = false;
            tCondition2a.radius = 300000;
            tCondition2a.matchOwner = true;
            tCondition2a.unitsOwner = "player";
            tCondition2a.useUnitNearbyObjects = false;
            tCondition2a.updateSelectedIDs = true;
            tCondition2a.triggerUpdateSelectedIDs.entireMap = true;
            tCondition2a.triggerUpdateSelectedIDs.matchType = true;
            tCondition2a.triggerUpdateSelectedIDs.matchPlayer = true;
            tCondition2a.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tCondition2a.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tempTrigger2.conditions.Add(tCondition2a);
            // Ownership changes first. The stance result that follows selects harvesters by owner
            // player, which the base's harvesters only match after this change.
            TriggerResultChangeOwner tResult = new TriggerResultChangeOwner();
            tResult.owner = "player";
            tResult.updateSelectedIDs = true;
            tResult.triggerUpdateSelectedIDs.entireMap = true;
            tResult.triggerUpdateSelectedIDs.matchPlayer = true;
            tResult.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tempTrigger2.results.Add(tResult);
            TriggerResultSetUnitStance tResult2 = new TriggerResultSetUnitStance();
            tResult2.updateSelectedIDs = true;
            tResult2.triggerUpdateSelectedIDs.entireMap = true;
            tResult2.triggerUpdateSelectedIDs.matchType = true;
            tResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            tResult2.triggerUpdateSelectedIDs.unitTypes.Add("harvester");
            tResult2.triggerUpdateSelectedIDs.owners.Add("player");
            tResult2.stance = "holdPosition";
            tempTrigger2.results.Add(tResult2);
            triggers.Add(tempTrigger2);

            // It has no conditions, so it can fire as soon as trigger set 1 is active. Like the
            // second objective panel, it sets infiniteTime, unlike the timed wave panels.
            Trigger introMessage = new Trigger();
            introMessage.idString = "introMessage";
            introMessage.triggerSets.Add(1);
            TriggerResultDisplayMessagePanel tResult5 = new TriggerResultDisplayMessagePanel();
            // Init runs before any field is set, so the values assigned afterwards are the ones
            // that remain.
            tResult5.Init(inGame);
            tResult5.titleString = "Objective:";
            tResult5.messageString = "An abandoned civilian base is located amongst the scrap fields to the north. Find the base and use it to build up a larger army.";
            tResult5.buttonString = "Close";
            tResult5.scale = 1.15f;
            tResult5.typeText = false;
            tResult5.typingSpeed = 90f;
            tResult5.timeRemaining = 10;
            tResult5.fontSize = 0.9f;
            tResult5.fontType = 2;
            tResult5.infiniteTime = true;
            tResult5.heightScale = 0.5f;
            tResult5.textColor = new Color(241, 227, 159, 255);
            introMessage.results.Add(tResult5);
            triggers.Add(introMessage);

            Trigger introMessage2 = new Trigger();
            introMessage2.idString = "introMessage2";
            introMessage2.triggerSets.Add(1);
            // Shown once changeTeam has completed, that is, once the base has changed hands. It
            // also marks introMessage1 and introMessage as satisfied.
            TriggerConditionTriggersCompleted tCondition10 = new TriggerConditionTriggersCompleted();
            tCondition10.triggerStrings.Add("changeTeam");
            introMessage2.conditions.Add(tCondition10);
            TriggerResultDisplayMessagePanel tResult10 = new TriggerResultDisplayMessagePanel();
            tResult10.Init(inGame);
            tResult10.titleString = "Objective:";
            tResult10.messageString = "Defend the area from pirate attacks.";
            tResult10.buttonString = "Next";
            tResult10.scale = 1.15f;
            tResult10.typeText = false;
            tResult10.typingSpeed = 90f;
            tResult10.timeRemaining = 10;
            tResult10.fontSize = 0.9f;
            tResult10.fontType = 2;
            tResult10.infiniteTime = true;
            tResult10.heightScale = 0.35f;
            tResult10.textColor = new Color(241, 227, 159, 255);
            introMessage2.results.Add(tResult10);
            TriggerResultSatisfyTrigger tResult11 = new TriggerResultSatisfyTrigger();
            tResult11.triggerStrings.Add("introMessage1");
            tResult11.triggerStrings.Add("introMessage");
            introMessage2.results.Add(tResult11);
            triggers.Add(introMessage2);

            Trigger tempTrigger7 = new Trigger();
            // The wave panels form a chain that starts from changeTeam. Each waveNInfo waits for
            // the previous info trigger and shows a timer: 30 for wave 1, 45 for wave 2, then 60
            // for waves 3 and 4.
            tempTrigger7.idString = "wave1Info";
            tempTrigger7.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tCondition3 = new TriggerConditionTriggersCompleted();
            tCondition3.triggerStrings.Add("changeTeam");
            tempTrigger7.conditions.Add(tCondition3);
            TriggerResultDisplayWaveInfo tResult7 = new TriggerResultDisplayWaveInfo();
            tResult7.Init(inGame);
            tResult7.titleString = "Wave 1:";
            tResult7.messageString = "";
            tResult7.buttonString = "Close";
            tResult7.scale = 1.15f;
            tResult7.typeText = false;
            tResult7.typingSpeed = 90f;
            tResult7.timeRemaining = 30;
            tResult7.fontSize = 0.85f;
            tResult7.fontType = 2;
            tResult7.infiniteTime = false;
            tResult7.heightScale = 0.2f;
            tResult7.showTimer = true;
            tResult7.textColor = new Color(241, 227, 159, 255);
            tempTrigger7.results.Add(tResult7);
            triggers.Add(tempTrigger7);

            Trigger tempTrigger8 = new Trigger();
            // This has a single condition, completion of wave1Info, and no results. It finishes as
            // soon as the panel trigger does.
            tempTrigger8.idString = "wave1Trigger";
            tempTrigger8.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tCondition4 = new TriggerConditionTriggersCompleted();
            tCondition4.triggerStrings.Add("wave1Info");
            tempTrigger8.conditions.Add(tCondition4);
            triggers.Add(tempTrigger8);

            Trigger tempTrigger9 = new Trigger();
            // Wave 2's panel keys off wave1Info, not wave1Trigger, so both triggers become ready
            // at the same time.
            tempTrigger9.idString = "wave2Info";
            tempTrigger9.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tCondition5 = new TriggerConditionTriggersCompleted();
            tCondition5.triggerStrings.Add("wave1Info");
            tempTrigger9.conditions.Add(tCondition5);
            TriggerResultDisplayWaveInfo tResult9 = new TriggerResultDisplayWaveInfo();
            tResult9.Init(inGame);
            tResult9.titleString = "Wave 2:";
            tResult9.messageString = "";
            tResult9.buttonString = "Close";
            tResult9.scale = 1.15f;
            tResult9.typeText = false;
            tResult9.typingSpeed = 90f;
            tResult9.timeRemaining = 45;
            tResult9.fontSize = 0.85f;
            tResult9.fontType = 2;
            tResult9.infiniteTime = false;
            tResult9.heightScale = 0.2f;
            tResult9.showTimer = true;
            tResult9.textColor = new Color(241, 227, 159, 255);
            tempTrigger9.results.Add(tResult9);
            triggers.Add(tempTrigger9);

            Trigger tempTrigger10 = new Trigger();
            tempTrigger10.idString = "wave2Trigger";
            tempTrigger10.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tCondition6 = new TriggerConditionTriggersCompleted();
            tCondition6.triggerStrings.Add("wave2Info");
            tempTrigger10.conditions.Add(tCondition6);
            triggers.Add(tempTrigger10);

            Trigger tempTrigger11 = new Trigger();
            tempTrigger11.idString = "wave3Info";
            tempTrigger11.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tCondition7 = new TriggerConditionTriggersCompleted();
            tCondition7.triggerStrings.Add("wave2Info");
            tempTrigger11.conditions.Add(tCondition7);
            TriggerResultDisplayWaveInfo tResult12 = new TriggerResultDisplayWaveInfo();
            tResult12.Init(inGame);
            tResult12.titleString = "Wave 3:";
            tResult12.messageString = "";
            tResult12.buttonString = "Close";
            tResult12.scale = 1.15f;
            tResult12.typeText = false;
            tResult12.typingSpeed = 90f;
            tResult12.timeRemaining = 60;
            tResult12.fontSize = 0.85f;
            tResult12.fontType = 2;
            tResult12.infiniteTime = false;
            tResult12.heightScale = 0.2f;
            tResult12.showTimer = true;
            tResult12.textColor = new Color(241, 227, 159, 255);
            tempTrigger11.results.Add(tResult12);
            triggers.Add(tempTrigger11);

            Trigger tempTrigger12 = new Trigger();
            tempTrigger12.idString = "wave3Trigger";
            tempTrigger12.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tCondition8 = new TriggerConditionTriggersCompleted();
            tCondition8.triggerStrings.Add("wave3Info");
            tempTrigger12.conditions.Add(tCondition8);
            triggers.Add(tempTrigger12);
            // The wave 4 pair exists only on normal or hard. That matches the fourth fleet batch
            // and the 135 supply cap chosen by the same test.
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                Trigger tempTrigger13 = new Trigger();
                tempTrigger13.idString = "wave4Info";
                tempTrigger13.triggerSets.Add(1);
                TriggerConditionTriggersCompleted tCondition9 = new TriggerConditionTriggersCompleted();
                tCondition9.triggerStrings.Add("wave3Info");
                tempTrigger13.conditions.Add(tCondition9);
                TriggerResultDisplayWaveInfo tResult13 = new TriggerResultDisplayWaveInfo();
                tResult13.Init(inGame);
                tResult13.titleString = "Wave 4:";
                tResult13.messageString = "";
                tResult13.buttonString = "Close";
                tResult13.scale = 1.15f;
                tResult13.typeText = false;
                tResult13.typingSpeed = 90f;
                tResult13.timeRemaining = 60;
                tResult13.fontSize = 0.85f;
                tResult13.fontType = 2;
                tResult13.infiniteTime = false;
                tResult13.heightScale = 0.2f;
                tResult13.showTimer = true;
                tResult13.textColor = new Color(241, 227, 159, 255);
                tempTrigger13.results.Add(tResult13);
                triggers.Add(tempTrigger13);

                Trigger tempTrigger14 = new Trigger();
                tempTrigger14.idString = "wave4Trigger";
                tempTrigger14.triggerSets.Add(1);
                TriggerConditionTriggersCompleted tCondition11 = new TriggerConditionTriggersCompleted();
                tCondition11.triggerStrings.Add("wave4Info");
                tempTrigger14.conditions.Add(tCondition11);
                triggers.Add(tempTrigger14);
            }
        }
    }
}
