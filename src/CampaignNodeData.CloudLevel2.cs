/*
 * Fills in the fields of a CampaignNodeData instance for campaign nodes: map size and type, store,
 * supply limit, enemy fleets, dialogue screens and triggers. NodeCloudLevel2 sets up the map and
 * declares two enemy fleets, enemy1 and a pirate fleet whose faction is picked by a seeded
 * weighted draw. It then appends five dialogue screens that point at one another by their position
 * in dialogueScreens, and whose battle options name trigger set 1 or 2. The triggers that follow
 * are limited to those sets and chain through each other's idStrings, so three timed waves of
 * enemy1 arrive one after another from three points around the map. NodeTrapClouds1 checks quest
 * escorts for one owner and then calls NodeTrapClouds1_1.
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
        /// Builds this node as a cloud-planet skirmish. Later code relies on earlier code in two
        /// ways. Dialogue options and triggers refer to fleets by the owner strings "enemy1" and
        /// "enemy2", so those strings must match the fleets added to enemyPlayers. Screens are
        /// found by index, so the Add calls to dialogueScreens must stay in the order the
        /// CampaignPossibleNextScreen indices expect.
        /// </summary>
        public void NodeCloudLevel2(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "cloudLevel2";
            // The play area is 2400000 by 2400000. The portal at X 1100000, the spawn at X 700000
            // and the pirate start point at X -700000 all lie on the X axis, and the wave entry
            // points below are 900000 from the origin.
            levelSystemWidth = 2400000;
            levelSystemLength = 2400000;
            levelType = 1;

            SetupStore(inGame);

            // The node's base supply cap is 200. The pirate-raid battle option on screen 2
            // replaces it with 300 for that fight.
            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 200;

            hasCustomPortalPosition = true;
            // The portal sits 400000 further out along X than the spawn position set below.
            portalPosition = new Vector3(1100000, 0, 0);

            hasCustomSpawnPosition = true;
            spawnPosition = new Vector3(700000, 0, 0);

            // enemy1 is the red union fleet on team 2. The wave triggers spawn its units, order
            // them and later remove them, and every dialogue battle in this node includes it.
            CampaignFleetData fleetData1 = new CampaignFleetData();
            fleetData1.owner = "enemy1";
            fleetData1.faction = "union";
            fleetData1.team = 2;
            fleetData1.color = Color.Red;
            fleetData1.hasFleetPortal = false;

            CampaignFleetMakeup fleetMakeup1 = new CampaignFleetMakeup();

            fleetMakeup1 = new CampaignFleetMakeup();
            // UFighterGroup is the one entry of this makeup that destroyExtraStartingUnits leaves
            // out. destroyExtraUnits later removes it by matching that type.
            fleetMakeup1.type = "UFighterGroup";
            fleetMakeup1.number = 1;
            fleetMakeup1.startInPortal = true;
            fleetData1.fleetMakeup.Add(fleetMakeup1);

            fleetMakeup1 = new CampaignFleetMakeup();
            fleetMakeup1.type = "fighterGroup";
            fleetMakeup1.number = 3;
            // Only the exact strings "normal" or "hard" raise fighterGroup from 3 to 4. Any other
            // difficulty value keeps 3.
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                fleetMakeup1.number = 4;
            }
            fleetMakeup1.startInPortal = true;
            fleetData1.fleetMakeup.Add(fleetMakeup1);

            fleetMakeup1 = new CampaignFleetMakeup();
            fleetMakeup1.type = "heavyFighterGroup";
            fleetMakeup1.number = 3;
            // heavyFighterGroup rises to 4 only on "hard"; "normal" keeps 3.
            if (inGame.campaignData.difficulty == "hard")
            {
                fleetMakeup1.number = 4;
            }
            fleetMakeup1.startInPortal = true;
            fleetData1.fleetMakeup.Add(fleetMakeup1);

            fleetMakeup1 = new CampaignFleetMakeup();
            fleetMakeup1.type = "frigate1Group";
            fleetMakeup1.number = 2;
            fleetMakeup1.startInPortal = true;
            fleetData1.fleetMakeup.Add(fleetMakeup1);

            fleetMakeup1 = new CampaignFleetMakeup();
            fleetMakeup1.type = "frigate4Group";
            fleetMakeup1.number = 1;
            // frigate4Group goes from 1 to 2 on "normal" or "hard".
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                fleetMakeup1.number = 2;
            }
            fleetMakeup1.startInPortal = true;
            fleetData1.fleetMakeup.Add(fleetMakeup1);

            fleetMakeup1 = new CampaignFleetMakeup();
            fleetMakeup1.type = "frigate3Group";
            fleetMakeup1.number = 2;
            fleetMakeup1.startInPortal = true;
            fleetData1.fleetMakeup.Add(fleetMakeup1);

            fleetMakeup1 = new CampaignFleetMakeup();
            fleetMakeup1.type = "frigate2Group";
            fleetMakeup1.number = 2;
            // frigate2Group goes from 2 to 3 on "normal" or "hard".
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                fleetMakeup1.number = 3;
            }
            fleetMakeup1.startInPortal = true;
            fleetData1.fleetMakeup.Add(fleetMakeup1);

            fleetMakeup1 = new CampaignFleetMakeup();
            fleetMakeup1.type = "advancedFighterGroup1";
            fleetMakeup1.number = 3;
            // advancedFighterGroup1 reaches 4 only on "hard".
            if (inGame.campaignData.difficulty == "hard")
            {
                fleetMakeup1.number = 4;
            }
            fleetMakeup1.startInPortal = true;
            fleetData1.fleetMakeup.Add(fleetMakeup1);

            // enemy1 is added before the pirate fleet, so it comes first in enemyPlayers.
            enemyPlayers.Add(fleetData1);

            // The generator is seeded from inSeed, so a given node seed gives the same pirate
            // faction. The same seed is also passed to GetDefaultFleetMakeup and InitDialogue.
            Random rand = new Random(inSeed);

            // Weighted table of candidate pirate factions. Each of the four entries has 10
            // chances, for a total of 40.
            List<CampaignNodeChance> upgradeTypeChances = new List<CampaignNodeChance>();

            CampaignNodeChance chanceObject = new CampaignNodeChance();
            chanceObject.nodeType = "fire hawks";
            chanceObject.chances = 10;
            upgradeTypeChances.Add(chanceObject);

            chanceObject = new CampaignNodeChance();
            chanceObject.nodeType = "corsair's bastion";
            chanceObject.chances = 10;
            upgradeTypeChances.Add(chanceObject);

            chanceObject = new CampaignNodeChance();
            chanceObject.nodeType = "wreckers league";
            chanceObject.chances = 10;
            upgradeTypeChances.Add(chanceObject);

            chanceObject = new CampaignNodeChance();
            chanceObject.nodeType = "alpha exiles";
            chanceObject.chances = 10;
            upgradeTypeChances.Add(chanceObject);

            // This is only a starting value. With the table above the loop always replaces it,
            // because every draw from 0 to 39 is at most the final running total of 40.
            string piratesFactionName = "corsair's bastion";
            
            int totalChance = 0;
            for (int i = 0; i < upgradeTypeChances.Count; i++)
            {
                totalChance += upgradeTypeChances[i].chances;
            }
            // This first draw is not the one used for the pick. It still advances the seeded
            // sequence, so removing it would change which faction each seed produces.
            int currentChance = rand.Next(0, totalChance);
            int currentChanceTotal = 0;
            totalChance = 0;
            for (int i = 0; i < upgradeTypeChances.Count; i++)
            {
                totalChance += upgradeTypeChances[i].chances;
            }
            // Draws a value from 0 up to totalChance minus 1, which here is 0 to 39.
            currentChance = rand.Next(0, totalChance);
            currentChanceTotal = 0;
            // Cumulative walk: the first entry whose running total reaches the draw wins. For
            // example, a draw of 10 meets the running total of 10 on the first entry (10 <= 10),
            // giving "fire hawks". A draw of 11 passes to "corsair's bastion" at 20. A draw of 39
            // lands on "alpha exiles" at 40.
            for (int i = 0; i < upgradeTypeChances.Count; i++)
            {
                currentChanceTotal += upgradeTypeChances[i].chances;

                if (currentChance <= currentChanceTotal)
                {
                    piratesFactionName = upgradeTypeChances[i].nodeType;
                    // Setting i to Count ends the loop after the first match, so later entries
                    // can't overwrite the choice.
                    i = upgradeTypeChances.Count;
                }
            }

            GetFactionNameCaps(piratesFactionName);
            // enemy2 is the pirate fleet. It takes part only in the battle offered on screen 2,
            // the pirate raid.
            fleetData1 = new CampaignFleetData();
            fleetData1.owner = "enemy2";
            // Every name in the table above maps to "union". The "empire" branch is reached only
            // by a name outside that list.
            if (piratesFactionName == "fire hawks" || piratesFactionName == "corsair's bastion" || piratesFactionName == "wreckers league" || piratesFactionName == "alpha exiles")
            {
                fleetData1.faction = "union";
            }
            else
            {
                fleetData1.faction = "empire";
            }
            // The pirates are on team 3 and coloured orange, separate from enemy1 on team 2.
            fleetData1.team = 3;
            fleetData1.color = Color.Orange;
            fleetData1.scoutsEnabled = false;
            fleetData1.campaignRushOverride = true;
            fleetData1.confrontationIncrease = 4f;
            fleetData1.hasFleetPortal = false;
            // The makeup comes from GetDefaultFleetMakeup for the chosen faction, using the same
            // seed. Its start point is at X -700000, on the opposite side of the origin from the
            // portal at X 1100000.
            fleetData1.fleetMakeup = GetDefaultFleetMakeup(inGame, piratesFactionName, true, 250, 1f, 3, false, true, 0, 0, 0, new Vector3(-700000, 0, 0), inSeed);
            enemyPlayers.Add(fleetData1);

            // Screen 0 is the opening choice. Each screen is identified by its position in
            // dialogueScreens, which is set by the order of the Add calls in this method.
            CampaignDialogueData dialogueData1 = new CampaignDialogueData();
            dialogueData1.eventDescription = "Our sensors have detected some weapons fire from a nearby planet but a thick cloud layer is preventing us from getting more accurate data. We could send some ships into the atmosphere to investigate or ignore it and move on.";

            CampaignDialogueOption dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "1. Prepare a raiding party to investigate";
            dialogueOption1.resultType = "changeScreen";
            // Investigating goes on to screen 1 (shipyard), 2 (pirate raid) or 3 (ruins). The
            // weights 0.5, 0.35 and 0.15 add up to 1.
            dialogueOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.5f));
            dialogueOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 0.35f));
            dialogueOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 0.15f));
            dialogueData1.dialogueOptions.Add(dialogueOption1);

            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "2. Ignore the disturbance";
            dialogueOption1.resultType = "continue";
            dialogueData1.dialogueOptions.Add(dialogueOption1);

            // Outcome attached to screen 0. Its triggerSet is copied from the "Ignore" option
            // built just above, and it has a single empty-sector result screen.
            CampaignBattleOutcome battleOutcome1 = new CampaignBattleOutcome();
            battleOutcome1.triggerSet = dialogueOption1.triggerSet;
            battleOutcome1.reconDescription = "Empty sector";

            CampaignDialogueData dialogueData2 = new CampaignDialogueData();
            dialogueData2.eventDescription = "Empty sector";

            CampaignDialogueOption dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";
            dialogueData2.dialogueOptions.Add(dialogueOption2);

            battleOutcome1.resultDialogueData.Add(dialogueData2);
            dialogueData1.battleOutcomes.Add(battleOutcome1);

            // Becomes index 0.
            dialogueScreens.Add(dialogueData1);

            // Screen 1: the shipyard's cover story, with an image description string for the
            // dialogue.
            dialogueData1 = new CampaignDialogueData();
            dialogueData1.eventDescription = "Nothing to see here, we just had a small accident with a prototype cargo ship, but we're all fine now. We're certainly not hiding a secret imperial military shipyard here.";
            dialogueData1.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]\n ";

            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "1. Very well, we'll be on our way.";
            dialogueOption1.resultType = "continue";

            CampaignFactionAffect factionAffect1 = new CampaignFactionAffect();
            factionAffect1.factionName = "shipyard corp";
            factionAffect1.relationshipChange = 1;

            dialogueOption1.factionAffects.Add(factionAffect1);
            // Leaving peacefully adds 1 to the shipyard corp relationship and moves on to screen
            // 2, the pirate raid, with weight 1.
            dialogueOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1f));

            dialogueData1.dialogueOptions.Add(dialogueOption1);

            dialogueOption1 = new CampaignDialogueOption();
            // The raid option starts a battle against enemy1 alone and costs 3 points of shipyard
            // corp relationship.
            dialogueOption1.optionText = "2. We're sending a raiding party down. (Battle)";
            dialogueOption1.resultType = "battle";
            // Trigger set 1 enables the wave triggers and also destroyEnemy2Units, which belongs
            // only to set 1. As a result, any pirate units are removed from this fight.
            dialogueOption1.triggerSet = 1;

            dialogueOption1.enemiesList.Add("enemy1");
            dialogueOption1.salvagesOreMultiplier = 0.25f;

            factionAffect1 = new CampaignFactionAffect();
            factionAffect1.factionName = "shipyard corp";
            factionAffect1.relationshipChange = -3;

            dialogueOption1.factionAffects.Add(factionAffect1);

            // Outcome for trigger set 1, with two result screens in order: a battleResults1
            // screen, then an empty-sector screen with a single Continue.
            battleOutcome1 = new CampaignBattleOutcome();
            battleOutcome1.triggerSet = dialogueOption1.triggerSet;
            battleOutcome1.reconDescription = "Empty sector";

            dialogueData2 = new CampaignDialogueData();
            // InitDialogue fills this screen using the "battleResults1" key, index 0 and the node
            // seed.
            dialogueData2.InitDialogue(inGame, inSeed, "battleResults1", 0);
            battleOutcome1.resultDialogueData.Add(dialogueData2);

            dialogueData2 = new CampaignDialogueData();
            dialogueData2.eventDescription = "Empty sector";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";
            dialogueData2.dialogueOptions.Add(dialogueOption2);
            battleOutcome1.resultDialogueData.Add(dialogueData2);

            dialogueData1.battleOutcomes.Add(battleOutcome1);



            dialogueData1.dialogueOptions.Add(dialogueOption1);

            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "2. Continue";
            dialogueOption1.resultType = "continue";

            // Becomes index 1.
            dialogueScreens.Add(dialogueData1);

            // Screen 2: the pirate raid. It is reached from screen 0 by chance, or from screen 1
            // by choosing to leave.
            dialogueData1 = new CampaignDialogueData();
            dialogueData1.eventDescription = "It appears that a pirate fleet is in the process of raiding a corporate shipyard. Neither side is responding to our attempts at communication.";

            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "1. Battle";
            dialogueOption1.resultType = "battle";
            // Trigger set 2 runs the same waves and cleanup as set 1 but not destroyEnemy2Units,
            // so enemy1 and the pirates both take part in this battle.
            dialogueOption1.triggerSet = 2;

            dialogueOption1.enemiesList.Add("enemy1");
            dialogueOption1.enemiesList.Add("enemy2");
            // Replaces the node's supply cap of 200 with 300 for this battle.
            dialogueOption1.changeLimitedSupplyAmount = true;
            dialogueOption1.newHasLimitedSupplyAmount = true;
            dialogueOption1.newLimitedSupplyAmount = 300;
            dialogueOption1.salvagesOreMultiplier = 0.25f;

            battleOutcome1 = new CampaignBattleOutcome();
            // This outcome is tied to set 2 and has the same two result screens as the set 1
            // outcome.
            battleOutcome1.triggerSet = dialogueOption1.triggerSet;
            battleOutcome1.reconDescription = "Empty sector";

            dialogueData2 = new CampaignDialogueData();
            dialogueData2.InitDialogue(inGame, inSeed, "battleResults1", 0);
            battleOutcome1.resultDialogueData.Add(dialogueData2);

            dialogueData2 = new CampaignDialogueData();
            dialogueData2.eventDescription = "Empty sector";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";
            dialogueData2.dialogueOptions.Add(dialogueOption2);
            battleOutcome1.resultDialogueData.Add(dialogueData2);

            dialogueData1.battleOutcomes.Add(battleOutcome1);

            dialogueData1.dialogueOptions.Add(dialogueOption1);

            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "2. Continue";
            dialogueOption1.resultType = "continue";

            // Becomes index 2.
            dialogueScreens.Add(dialogueData1);

            // Screen 3: ruins with no battle, reached from screen 0 with weight 0.15.
            dialogueData1 = new CampaignDialogueData();
            dialogueData1.eventDescription = "On the surface you find only ruins, looks like the work of pirates. You manage to recover 500 ore from the wreckage.";

            
            dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "2. Continue (+500 ore)";
            dialogueOption1.resultType = "continue";
            // oreToGive is what backs the "+500 ore" promised in the option text.
            dialogueOption1.oreToGive = 500;

            battleOutcome1 = new CampaignBattleOutcome();
            battleOutcome1.triggerSet = dialogueOption1.triggerSet;
            battleOutcome1.reconDescription = "Empty sector";

            dialogueData2 = new CampaignDialogueData();
            dialogueData2.InitDialogue(inGame, inSeed, "battleResults1", 0);
            battleOutcome1.resultDialogueData.Add(dialogueData2);

            dialogueData2 = new CampaignDialogueData();
            dialogueData2.eventDescription = "Empty sector";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";
            dialogueData2.dialogueOptions.Add(dialogueOption2);
            battleOutcome1.resultDialogueData.Add(dialogueData2);

            dialogueData1.battleOutcomes.Add(battleOutcome1);

            dialogueData1.dialogueOptions.Add(dialogueOption1);

            // Becomes index 3.
            dialogueScreens.Add(dialogueData1);

            // Screen 4 is built entirely by InitDialogue with the "battleResults1" key.
            dialogueData1 = new CampaignDialogueData();
            dialogueData1.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(dialogueData1);


            // Working variables reused for every condition and result built in the wave loop. Each
            // use assigns a new object before setting fields, so no trigger shares an instance
            // with another.
            TriggerConditionTriggersCompleted conditionTriggersCompleted1;
            TriggerConditionTimer conditionTimer1;

            TriggerResultDisplayWaveInfo resultDisplayWaveInfo1;

            TriggerResultSpawnEffect resultSpawnEffect1;

            TriggerResultSpawnUnits resultSpawnUnits1;

            TriggerResultOrderUnits resultOrderUnits1;
            

            TriggerResultIgnoreUnitAI resultIgnoreUnitAI1;


            int waveN = 0;
            // Each pass builds four triggers for wave N: WaveInfoN, spawnWaveN, orderWaveN and
            // stopWaveN, all limited to trigger sets 1 and 2. Conditions refer to these idStrings,
            // so renaming one breaks the chain. For wave 1, the info trigger has no conditions and
            // the spawn timer is 20. For waves 2 and 3, both wait for the previous spawnWave; the
            // info timer is 20 and the spawn timer is 80.
            for (waveN = 1; waveN <= 3; waveN++)
            {
                Trigger newTrigger1 = new Trigger();
                newTrigger1.idString = "WaveInfo"+waveN.ToString();
                newTrigger1.triggerSets.Add(1);
                newTrigger1.triggerSets.Add(2);

                // Wave entry points, all at Y -562500: wave 1 at Z 900000, wave 2 at X -900000,
                // wave 3 at Z -900000.
                Vector3 waveCenter = new Vector3(0, -562500, 900000);

                if (waveN == 2)
                {
                    waveCenter = new Vector3(-900000, -562500, 0);
                }
                if (waveN == 3)
                {
                    waveCenter = new Vector3(0, -562500, -900000);
                }

                if (waveN >= 2)
                {
                    conditionTriggersCompleted1 = new TriggerConditionTriggersCompleted();
                    // For waves 2 and 3, the info trigger also waits until the previous wave's
                    // spawn trigger has completed.
                    conditionTriggersCompleted1.triggerStrings.Add("spawnWave" + (waveN - 1).ToString());
                    newTrigger1.conditions.Add(conditionTriggersCompleted1);
                }
                if (waveN == 2)
                {
                    conditionTimer1 = new TriggerConditionTimer();
                    conditionTimer1.timeRemaining = 20;
                    conditionTimer1.tiedToSystem = true;
                    newTrigger1.conditions.Add(conditionTimer1);
                }
                if (waveN == 3)
                {
                    conditionTimer1 = new TriggerConditionTimer();
                    conditionTimer1.timeRemaining = 20;
                    conditionTimer1.tiedToSystem = true;
                    newTrigger1.conditions.Add(conditionTimer1);
                }

                resultDisplayWaveInfo1 = new TriggerResultDisplayWaveInfo();
                resultDisplayWaveInfo1.Init(inGame);
                // For example, wave 2 gets the title "Wave 2:" with an empty message.
                resultDisplayWaveInfo1.titleString = "Wave " + waveN.ToString() + ":";
                resultDisplayWaveInfo1.messageString = "";
                resultDisplayWaveInfo1.buttonString = "Close";
                resultDisplayWaveInfo1.scale = 1.15f;
                resultDisplayWaveInfo1.typeText = false;
                resultDisplayWaveInfo1.typingSpeed = 90;
                // The countdown shown is 20 for wave 1 and 60 for waves 2 and 3. For waves 2 and
                // 3, the info trigger's timer of 20 plus this 60 equals the spawn trigger's timer
                // of 80.
                resultDisplayWaveInfo1.timeRemaining = 20;
                if (waveN == 2)
                {
                    resultDisplayWaveInfo1.timeRemaining = 60;
                }
                if (waveN == 3)
                {
                    resultDisplayWaveInfo1.timeRemaining = 60;
                }
                resultDisplayWaveInfo1.fontSize = 0.85f;
                resultDisplayWaveInfo1.fontType = 2;
                resultDisplayWaveInfo1.infiniteTime = false;
                resultDisplayWaveInfo1.heightScale = 0.2f;
                resultDisplayWaveInfo1.showTimer = true;
                resultDisplayWaveInfo1.textColor = new Color(241, 227, 159, 255);

                newTrigger1.results.Add(resultDisplayWaveInfo1);


                // Two area markers per wave, both with radius 300000 around the wave's X and Z.
                // This one is at Y -50000 with alpha 0.75; the next is at the wave centre's own
                // depth with alpha 0.5.
                resultSpawnEffect1 = new TriggerResultSpawnEffect();
                resultSpawnEffect1.displayAreaCircle = true;
                resultSpawnEffect1.areaCircleRadius = 300000;
                // The circle lasts 65, or 25 for wave 1. That is five more than the wave's
                // countdown of 60 or 20.
                resultSpawnEffect1.areaCircleTimer = 65;
                if (waveN == 1)
                {
                    resultSpawnEffect1.areaCircleTimer = 25;
                }
                resultSpawnEffect1.growthTime = 2;
                resultSpawnEffect1.fadeOutTime = 7;
                resultSpawnEffect1.position = new Vector3(waveCenter.X, -50000, waveCenter.Z);
                resultSpawnEffect1.markerColor = new Vector3(0, 1, 1);
                resultSpawnEffect1.markerAlpha = 0.75f;
                newTrigger1.results.Add(resultSpawnEffect1);

                resultSpawnEffect1 = new TriggerResultSpawnEffect();
                resultSpawnEffect1.displayAreaCircle = true;
                resultSpawnEffect1.areaCircleRadius = 300000;
                resultSpawnEffect1.areaCircleTimer = 65;
                if (waveN == 1)
                {
                    resultSpawnEffect1.areaCircleTimer = 25;
                }
                resultSpawnEffect1.growthTime = 2;
                resultSpawnEffect1.fadeOutTime = 7;
                resultSpawnEffect1.position = waveCenter;
                resultSpawnEffect1.markerColor = new Vector3(0, 1, 1);
                resultSpawnEffect1.markerAlpha = 0.5f;
                newTrigger1.results.Add(resultSpawnEffect1);


                triggers.Add(newTrigger1);

                Trigger newTrigger2 = new Trigger();
                newTrigger2.idString = "spawnWave" + waveN.ToString();
                newTrigger2.triggerSets.Add(1);
                newTrigger2.triggerSets.Add(2);

                // Waves 2 and 3 cannot spawn until the previous spawn trigger has completed, so
                // the waves arrive strictly in order.
                if (waveN >= 2)
                {
                    conditionTriggersCompleted1 = new TriggerConditionTriggersCompleted();
                    conditionTriggersCompleted1.triggerStrings.Add("spawnWave" + (waveN - 1).ToString());
                    newTrigger2.conditions.Add(conditionTriggersCompleted1);
                }

                conditionTimer1 = new TriggerConditionTimer();
                // 20 * waveN gives 20 for wave 1. The branches below override waves 2 and 3 to 80,
                // so the multiplication only matters for wave 1.
                conditionTimer1.timeRemaining = 20 * waveN;
                if (waveN == 2)
                {
                    conditionTimer1.timeRemaining = 80;
                }
                if (waveN == 3)
                {
                    conditionTimer1.timeRemaining = 80;
                }
                conditionTimer1.tiedToSystem = true;
                newTrigger2.conditions.Add(conditionTimer1);


                // The same three entry points as above, recomputed for the spawn results.
                waveCenter = new Vector3(0, -562500, 900000);
                if (waveN == 2)
                {
                    waveCenter = new Vector3(-900000, -562500, 0);
                }
                if (waveN == 3)
                {
                    waveCenter = new Vector3(0, -562500, -900000);
                }
                // Wave 1 spawns fighterGroup 4 (5 on normal or hard) and heavyFighterGroup 3 (4 on
                // hard), placed at the wave centre rather than in a fleet portal.
                if (waveN == 1)
                {
                    

                    resultSpawnUnits1 = new TriggerResultSpawnUnits();
                    resultSpawnUnits1.currentSystemID = 1;
                    resultSpawnUnits1.number = 4;
                    resultSpawnUnits1.position = waveCenter;
                    resultSpawnUnits1.owner = "enemy1";
                    resultSpawnUnits1.type = "fighterGroup";
                    resultSpawnUnits1.spawnInFleetPortal = false;
                    newTrigger2.results.Add(resultSpawnUnits1);

                    // Here the difficulty raise is written after the Add, to the object already
                    // placed in results. Wave 3 sets its counts before adding.
                    if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
                    {
                        resultSpawnUnits1.number = 5;
                    }

                    resultSpawnUnits1 = new TriggerResultSpawnUnits();
                    resultSpawnUnits1.currentSystemID = 1;
                    resultSpawnUnits1.number = 3;
                    resultSpawnUnits1.position = waveCenter;
                    resultSpawnUnits1.owner = "enemy1";
                    resultSpawnUnits1.type = "heavyFighterGroup";
                    resultSpawnUnits1.spawnInFleetPortal = false;
                    newTrigger2.results.Add(resultSpawnUnits1);

                    if (inGame.campaignData.difficulty == "hard")
                    {
                        resultSpawnUnits1.number = 4;
                    }

                }

                // Wave 2 spawns frigate1Group 2, frigate4Group 1 (2 on normal or hard) and
                // frigate3Group 1.
                if (waveN == 2)
                {
                    resultSpawnUnits1 = new TriggerResultSpawnUnits();
                    resultSpawnUnits1.currentSystemID = 1;
                    resultSpawnUnits1.number = 2;
                    resultSpawnUnits1.position = waveCenter;
                    resultSpawnUnits1.owner = "enemy1";
                    resultSpawnUnits1.type = "frigate1Group";
                    resultSpawnUnits1.spawnInFleetPortal = false;
                    newTrigger2.results.Add(resultSpawnUnits1);


                    resultSpawnUnits1 = new TriggerResultSpawnUnits();
                    resultSpawnUnits1.currentSystemID = 1;
                    resultSpawnUnits1.number = 1;
                    resultSpawnUnits1.position = waveCenter;
                    resultSpawnUnits1.owner = "enemy1";
                    resultSpawnUnits1.type = "frigate4Group";
                    resultSpawnUnits1.spawnInFleetPortal = false;
                    newTrigger2.results.Add(resultSpawnUnits1);

                    if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
                    {
                        resultSpawnUnits1.number = 2;
                    }


                    resultSpawnUnits1 = new TriggerResultSpawnUnits();
                    resultSpawnUnits1.currentSystemID = 1;
                    resultSpawnUnits1.number = 1;
                    resultSpawnUnits1.position = waveCenter;
                    resultSpawnUnits1.owner = "enemy1";
                    resultSpawnUnits1.type = "frigate3Group";
                    resultSpawnUnits1.spawnInFleetPortal = false;
                    newTrigger2.results.Add(resultSpawnUnits1);

                }

                // Wave 3 spawns frigate2Group 2 (3 on normal or hard) and advancedFighterGroup1 3
                // (4 on hard).
                if (waveN == 3)
                {
                    resultSpawnUnits1 = new TriggerResultSpawnUnits();
                    resultSpawnUnits1.currentSystemID = 1;
                    resultSpawnUnits1.number = 2;
                    if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
                    {
                        resultSpawnUnits1.number = 3;
                    }
                    resultSpawnUnits1.position = waveCenter;
                    resultSpawnUnits1.owner = "enemy1";
                    resultSpawnUnits1.type = "frigate2Group";
                    resultSpawnUnits1.spawnInFleetPortal = false;
                    newTrigger2.results.Add(resultSpawnUnits1);
                    
                    resultSpawnUnits1 = new TriggerResultSpawnUnits();
                    resultSpawnUnits1.currentSystemID = 1;
                    resultSpawnUnits1.number = 3;
                    if (inGame.campaignData.difficulty == "hard")
                    {
                        resultSpawnUnits1.number = 4;
                    }
                    resultSpawnUnits1.position = waveCenter;
                    resultSpawnUnits1.owner = "enemy1";
                    resultSpawnUnits1.type = "advancedFighterGroup1";
                    resultSpawnUnits1.spawnInFleetPortal = false;
                    newTrigger2.results.Add(resultSpawnUnits1);

                }

                triggers.Add(newTrigger2);

                // Fires once spawnWaveN has completed and its own timer of 1 has run, and steers
                // the new wave.
                Trigger newTrigger3 = new Trigger();
                newTrigger3.idString = "orderWave" + waveN.ToString();
                newTrigger3.triggerSets.Add(1);
                newTrigger3.triggerSets.Add(2);

                waveCenter = new Vector3(0, -562500, 900000);
                if (waveN == 2)
                {
                    waveCenter = new Vector3(-900000, -562500, 0);
                }
                if (waveN == 3)
                {
                    waveCenter = new Vector3(0, -562500, -900000);
                }

                conditionTriggersCompleted1 = new TriggerConditionTriggersCompleted();
                conditionTriggersCompleted1.triggerStrings.Add("spawnWave" + waveN.ToString());
                newTrigger3.conditions.Add(conditionTriggersCompleted1);

                conditionTimer1 = new TriggerConditionTimer();
                conditionTimer1.timeRemaining = 1;
                conditionTimer1.tiedToSystem = true;
                newTrigger3.conditions.Add(conditionTimer1);

                // Selects enemy1 units within 250000 of the wave centre, a smaller radius than the
                // 300000 marker circle, and sets ignoreUnit to true on them. stopWaveN later sets
                // it back to false.
                resultIgnoreUnitAI1 = new TriggerResultIgnoreUnitAI();
                resultIgnoreUnitAI1.Init(inGame);
                resultIgnoreUnitAI1.ignoreUnit = true;
                resultIgnoreUnitAI1.updateSelectedIDs = true;
                resultIgnoreUnitAI1.triggerUpdateSelectedIDs.entireMap = false;
                resultIgnoreUnitAI1.triggerUpdateSelectedIDs.matchType = false;
                resultIgnoreUnitAI1.triggerUpdateSelectedIDs.matchPlayer = true;
                resultIgnoreUnitAI1.triggerUpdateSelectedIDs.position = waveCenter;
                resultIgnoreUnitAI1.triggerUpdateSelectedIDs.radius = 250000;
                resultIgnoreUnitAI1.triggerUpdateSelectedIDs.owners.Add("enemy1");
                newTrigger3.results.Add(resultIgnoreUnitAI1);

                resultOrderUnits1 = new TriggerResultOrderUnits();
                resultOrderUnits1.orderType = "move";
                // The first move goes a quarter of the way in from the entry point, at Y -300000.
                // For wave 1 that is (0, -300000, 225000); for wave 3 it is (0, -300000, -225000).
                resultOrderUnits1.destination = new Vector3(waveCenter.X*0.25f, -300000, waveCenter.Z * 0.25f);
                resultOrderUnits1.updateSelectedIDs = true;
                // Only this first order clears existing move orders.
                resultOrderUnits1.clearMoveOrders = true;
                resultOrderUnits1.triggerUpdateSelectedIDs.entireMap = false;
                resultOrderUnits1.triggerUpdateSelectedIDs.matchType = false;
                resultOrderUnits1.triggerUpdateSelectedIDs.matchPlayer = true;
                resultOrderUnits1.triggerUpdateSelectedIDs.position = waveCenter;
                resultOrderUnits1.triggerUpdateSelectedIDs.radius = 250000;
                resultOrderUnits1.triggerUpdateSelectedIDs.owners.Add("enemy1");
                newTrigger3.results.Add(resultOrderUnits1);

                // Second move order, to the origin, for the same selection. Unlike the first, it
                // does not clear existing move orders.
                resultOrderUnits1 = new TriggerResultOrderUnits();
                resultOrderUnits1.orderType = "move";
                resultOrderUnits1.destination = new Vector3(0,0,0);
                resultOrderUnits1.updateSelectedIDs = true;
                resultOrderUnits1.clearMoveOrders = false;
                resultOrderUnits1.triggerUpdateSelectedIDs.entireMap = false;
                resultOrderUnits1.triggerUpdateSelectedIDs.matchType = false;
                resultOrderUnits1.triggerUpdateSelectedIDs.matchPlayer = true;
                resultOrderUnits1.triggerUpdateSelectedIDs.position = waveCenter;
                resultOrderUnits1.triggerUpdateSelectedIDs.radius = 250000;
                resultOrderUnits1.triggerUpdateSelectedIDs.owners.Add("enemy1");
                newTrigger3.results.Add(resultOrderUnits1);

                triggers.Add(newTrigger3);

                // Fires 35 after orderWaveN completes and sets ignoreUnit back to false.
                Trigger newTrigger4 = new Trigger();
                newTrigger4.idString = "stopWave" + waveN.ToString();
                newTrigger4.triggerSets.Add(1);
                newTrigger4.triggerSets.Add(2);

                conditionTriggersCompleted1 = new TriggerConditionTriggersCompleted();
                conditionTriggersCompleted1.triggerStrings.Add("orderWave" + waveN.ToString());
                newTrigger4.conditions.Add(conditionTriggersCompleted1);

                conditionTimer1 = new TriggerConditionTimer();
                conditionTimer1.timeRemaining = 35;
                conditionTimer1.tiedToSystem = true;
                newTrigger4.conditions.Add(conditionTimer1);

                resultIgnoreUnitAI1 = new TriggerResultIgnoreUnitAI();
                resultIgnoreUnitAI1.Init(inGame);
                resultIgnoreUnitAI1.ignoreUnit = false;
                resultIgnoreUnitAI1.updateSelectedIDs = true;
                // Selects across the entire map instead of around the wave centre, excluding
                // buildings, for owner enemy1.
                resultIgnoreUnitAI1.triggerUpdateSelectedIDs.entireMap = true;
                resultIgnoreUnitAI1.triggerUpdateSelectedIDs.matchType = false;
                resultIgnoreUnitAI1.triggerUpdateSelectedIDs.matchPlayer = true;
                resultIgnoreUnitAI1.triggerUpdateSelectedIDs.excludeBuildings = true;
                resultIgnoreUnitAI1.triggerUpdateSelectedIDs.owners.Add("enemy1");
                newTrigger4.results.Add(resultIgnoreUnitAI1);

                triggers.Add(newTrigger4);
            }

            // Fires 10 into the battle. Without explosions, it destroys enemy1 units in all
            // systems except those of type UFighterGroup or fleet. That covers every entry of
            // enemy1's makeup except UFighterGroup.
            Trigger newTrigger11 = new Trigger();
            newTrigger11.idString = "destroyExtraStartingUnits";
            newTrigger11.triggerSets.Add(1);
            newTrigger11.triggerSets.Add(2);

            TriggerConditionTimer conditionTimer11 = new TriggerConditionTimer();
            conditionTimer11.timeRemaining = 10;
            conditionTimer11.tiedToSystem = true;
            newTrigger11.conditions.Add(conditionTimer11);

            TriggerResultDestroyUnits resultDestroyUnits11 = new TriggerResultDestroyUnits();
            resultDestroyUnits11.causeExplosion = false;
            resultDestroyUnits11.updateSelectedIDs = true;
            resultDestroyUnits11.triggerUpdateSelectedIDs.entireMap = true;
            resultDestroyUnits11.triggerUpdateSelectedIDs.checkAllSystems = true;
            resultDestroyUnits11.triggerUpdateSelectedIDs.matchPlayer = true;
            resultDestroyUnits11.triggerUpdateSelectedIDs.matchType = false;
            resultDestroyUnits11.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultDestroyUnits11.triggerUpdateSelectedIDs.excludeType = true;
            resultDestroyUnits11.triggerUpdateSelectedIDs.excludedTypes.Add("UFighterGroup");
            resultDestroyUnits11.triggerUpdateSelectedIDs.excludedTypes.Add("fleet");
            newTrigger11.results.Add(resultDestroyUnits11);

            triggers.Add(newTrigger11);

            // Fires 10 after spawnWave3 completes and destroys the enemy1 units of type
            // UFighterGroup that destroyExtraStartingUnits left out.
            Trigger newTrigger5 = new Trigger();
            newTrigger5.idString = "destroyExtraUnits";
            newTrigger5.triggerSets.Add(1);
            newTrigger5.triggerSets.Add(2);

            TriggerConditionTriggersCompleted conditionTriggersCompleted5 = new TriggerConditionTriggersCompleted();
            conditionTriggersCompleted5.triggerStrings.Add("spawnWave3");
            newTrigger5.conditions.Add(conditionTriggersCompleted5);

            TriggerConditionTimer conditionTimer5 = new TriggerConditionTimer();
            conditionTimer5.timeRemaining = 10;
            conditionTimer5.tiedToSystem = true;
            newTrigger5.conditions.Add(conditionTimer5);

            TriggerResultDestroyUnits resultDestroyUnits5 = new TriggerResultDestroyUnits();
            resultDestroyUnits5.updateSelectedIDs = true;
            resultDestroyUnits5.triggerUpdateSelectedIDs.entireMap = true;
            resultDestroyUnits5.triggerUpdateSelectedIDs.checkAllSystems = true;
            resultDestroyUnits5.triggerUpdateSelectedIDs.matchPlayer = true;
            resultDestroyUnits5.triggerUpdateSelectedIDs.matchType = true;
            resultDestroyUnits5.triggerUpdateSelectedIDs.owners.Add("enemy1");
            resultDestroyUnits5.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            newTrigger5.results.Add(resultDestroyUnits5);

            triggers.Add(newTrigger5);

            // Belongs only to trigger set 1, the shipyard raid. No conditions are added to it, and
            // it destroys all enemy2 units across all systems.
            Trigger newTrigger21 = new Trigger();
            newTrigger21.idString = "destroyEnemy2Units";
            newTrigger21.triggerSets.Add(1);

            TriggerResultDestroyUnits resultDestroyUnits21 = new TriggerResultDestroyUnits();
            resultDestroyUnits21.updateSelectedIDs = true;
            resultDestroyUnits21.triggerUpdateSelectedIDs.entireMap = true;
            resultDestroyUnits21.triggerUpdateSelectedIDs.checkAllSystems = true;
            resultDestroyUnits21.triggerUpdateSelectedIDs.matchPlayer = true;
            resultDestroyUnits21.triggerUpdateSelectedIDs.matchType = false;
            resultDestroyUnits21.triggerUpdateSelectedIDs.owners.Add("enemy2");
            newTrigger21.results.Add(resultDestroyUnits21);

            triggers.Add(newTrigger21);
        }

        /// <summary>
        /// found is set to 1 when any escorting player in any quest has the owner "shipyard corp".
        /// The loops do not stop at the first match.
        /// </summary>
        public void NodeTrapClouds1(Game1 inGame, int inSeed)
        {
            int found = 0;
            for (int i = 0; i < inGame.campaignData.quests.Count; i++)
            {
                for (int j = 0; j < inGame.campaignData.quests[i].escortingPlayers.Count; j++)
                {
                    if (inGame.campaignData.quests[i].escortingPlayers[j].owner == "shipyard corp")
                    {
                        found = 1;
                    }
                }
            }

            // Both values of found lead to the same call, NodeTrapClouds1_1 with the same inGame
            // and inSeed.
            if (found == 0)
            {
                NodeTrapClouds1_1(inGame, inSeed);
            }
            else
            {
                NodeTrapClouds1_1(inGame, inSeed);
            }
        }
    }
}
