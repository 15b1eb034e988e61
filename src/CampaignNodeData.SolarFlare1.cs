/*
 * Sets up one campaign node: a fleet is knocked out of interdimensional space by a solar flare,
 * may meet pirates, and may have to fight them. NodeSolarFlare1 sets the map size and level
 * identifiers, adds three enemy fleets to enemyPlayers, and then adds six dialogue screens to
 * dialogueScreens. Screens point to each other by number, so the order they are added in matters.
 * From the flare screen the player reaches either the pirate demand or a small ore reward. From
 * the pirate demand, paying leads to a parting screen and refusing leads to a battle against all
 * three fleets.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Set to 2,800,000 (28000 * 100) by NodeSolarFlare1, the same value as levelSystemLength,
        /// so the system is square.
        /// </summary>
        public int levelSystemWidth;
        public int levelSystemLength;
        /// <summary>
        /// NodeSolarFlare1 sets this to 1.
        /// </summary>
        public int levelType;
        /// <summary>
        /// NodeSolarFlare1 sets both strings: "campaignSkirmish" here and "solarFlare1" in
        /// levelTypeString2.
        /// </summary>
        public string levelTypeString;
        public string levelTypeString2;

        /// <summary>
        /// Sets this node's fields and adds to enemyPlayers and dialogueScreens without clearing
        /// them, so calling it twice adds every fleet and screen twice. inGame and inSeed are used
        /// only when it calls InitDialogue for the battle result screens.
        /// </summary>
        public void NodeSolarFlare1(Game1 inGame, int inSeed)
        {
            this.levelTypeString = "campaignSkirmish";
            this.levelTypeString2 = "solarFlare1";
            this.levelSystemWidth = (int)(28000 * 100);
            this.levelSystemLength = (int)(28000 * 100);
            this.levelType = 1;

            // enemy1 uses settings that all three fleets share: empire faction, red, team 2, a
            // fleet portal, normal behaviors and production off, and minimum aggression 20.
            CampaignFleetData addFleetData = new CampaignFleetData();
            addFleetData.owner = "enemy1";
            addFleetData.faction = "empire";//in the campaign, enemies are all empire
            addFleetData.campaignRushOverride = true;
            addFleetData.color = Color.Red;
            addFleetData.team = 2;
            addFleetData.hasFleetPortal = true;
            addFleetData.useNormalBehaviors = false;
            addFleetData.productionEnabled = false;
            addFleetData.minimumAggression = 20;
            // The fighter and heavy fighter groups start in the portal with timeToSpawn 0, so they
            // are present from the start.
            CampaignFleetMakeup addFleetMakeup = new CampaignFleetMakeup();
            addFleetMakeup.type = "fighterGroup";
            addFleetMakeup.percent = .4f;
            addFleetMakeup.startInPortal = true;
            addFleetMakeup.timeToSpawn = 0;
            addFleetData.fleetMakeup.Add(addFleetMakeup);
            addFleetMakeup = new CampaignFleetMakeup();
            addFleetMakeup.type = "heavyFighterGroup";
            addFleetMakeup.percent = .4f;
            addFleetMakeup.startInPortal = true;
            addFleetMakeup.timeToSpawn = 0;
            addFleetData.fleetMakeup.Add(addFleetMakeup);

            // The two frigate groups use timeToSpawn 30, so they arrive later than the fighter
            // groups, which use 0.
            addFleetMakeup = new CampaignFleetMakeup();
            addFleetMakeup.type = "frigate1Group";
            addFleetMakeup.percent = .25f;
            addFleetMakeup.startInPortal = true;
            addFleetMakeup.timeToSpawn = 30;
            addFleetData.fleetMakeup.Add(addFleetMakeup);

            addFleetMakeup = new CampaignFleetMakeup();
            addFleetMakeup.type = "frigate4Group";
            addFleetMakeup.percent = .25f;
            addFleetMakeup.startInPortal = true;
            addFleetMakeup.timeToSpawn = 30;
            addFleetData.fleetMakeup.Add(addFleetMakeup);

            this.enemyPlayers.Add(addFleetData);

            // enemy2 has the same shared settings and fighter groups but no frigates; it adds six
            // UFighterGroup entries at fixed positions instead.
            addFleetData = new CampaignFleetData();
            addFleetData.owner = "enemy2";
            addFleetData.faction = "empire";//in the campaign, enemies are all empire
            addFleetData.campaignRushOverride = true;
            addFleetData.color = Color.Red;
            addFleetData.team = 2;
            addFleetData.hasFleetPortal = true;
            addFleetData.useNormalBehaviors = false;
            addFleetData.productionEnabled = false;
            addFleetData.minimumAggression = 20;
            addFleetMakeup = new CampaignFleetMakeup();
            addFleetMakeup.type = "fighterGroup";
            addFleetMakeup.percent = .4f;
            addFleetMakeup.startInPortal = true;
            addFleetMakeup.timeToSpawn = 0;
            addFleetData.fleetMakeup.Add(addFleetMakeup);
            addFleetMakeup = new CampaignFleetMakeup();
            addFleetMakeup.type = "heavyFighterGroup";
            addFleetMakeup.percent = .4f;
            addFleetMakeup.startInPortal = true;
            addFleetMakeup.timeToSpawn = 0;
            addFleetData.fleetMakeup.Add(addFleetMakeup);

            //UFighters
            Vector3 spawnInSpot = new Vector3(0.0f, 0.0f, 0.0f);
            // Spaces six entries evenly on a circle of radius 800000 in the X-Z plane, 60 degrees
            // apart. For example, i = 1 gives X = cos(60°) * 800000 = 400000 and Z = sin(60°) *
            // 800000 ≈ 692820; i = 3 gives X = -800000, Z ≈ 0.
            for (int i = 0; i < 6; i++)
            {
                spawnInSpot.X = (float)Math.Cos(2.0 * Math.PI * i / 6.0) * 800000;
                spawnInSpot.Y = (float)0.0;
                spawnInSpot.Z = (float)Math.Sin(2.0 * Math.PI * i / 6.0) * 800000;

                addFleetMakeup = new CampaignFleetMakeup();
                addFleetMakeup.type = "UFighterGroup";
                // These entries give a count (number = 1) and an explicit position instead of a
                // percent and a portal start.
                addFleetMakeup.number = 1;
                addFleetMakeup.hasSpecialStartPos = true;
                // Vector3 is a struct, so each entry gets its own copy of the position. Reusing
                // spawnInSpot on the next loop pass does not move entries already added.
                addFleetMakeup.specialStartPos = spawnInSpot;
                addFleetData.fleetMakeup.Add(addFleetMakeup);
            }

            this.enemyPlayers.Add(addFleetData);

            // enemy3 has the same makeup as enemy1: two fighter groups at time 0 and two frigate
            // groups at time 30.
            addFleetData = new CampaignFleetData();
            addFleetData.owner = "enemy3";
            addFleetData.faction = "empire";//in the campaign, enemies are all empire
            addFleetData.campaignRushOverride = true;
            addFleetData.color = Color.Red;
            addFleetData.team = 2;
            addFleetData.hasFleetPortal = true;
            addFleetData.useNormalBehaviors = false;
            addFleetData.productionEnabled = false;
            addFleetData.minimumAggression = 20;
            addFleetMakeup = new CampaignFleetMakeup();
            addFleetMakeup.type = "fighterGroup";
            addFleetMakeup.percent = .4f;
            addFleetMakeup.startInPortal = true;
            addFleetMakeup.timeToSpawn = 0;
            addFleetData.fleetMakeup.Add(addFleetMakeup);
            addFleetMakeup = new CampaignFleetMakeup();
            addFleetMakeup.type = "heavyFighterGroup";
            addFleetMakeup.percent = .4f;
            addFleetMakeup.startInPortal = true;
            addFleetMakeup.timeToSpawn = 0;
            addFleetData.fleetMakeup.Add(addFleetMakeup);

            addFleetMakeup = new CampaignFleetMakeup();
            addFleetMakeup.type = "frigate1Group";
            addFleetMakeup.percent = .25f;
            addFleetMakeup.startInPortal = true;
            addFleetMakeup.timeToSpawn = 30;
            addFleetData.fleetMakeup.Add(addFleetMakeup);

            addFleetMakeup = new CampaignFleetMakeup();
            addFleetMakeup.type = "frigate4Group";
            addFleetMakeup.percent = .25f;
            addFleetMakeup.startInPortal = true;
            addFleetMakeup.timeToSpawn = 30;
            addFleetData.fleetMakeup.Add(addFleetMakeup);

            this.enemyPlayers.Add(addFleetData);

            // Screen 0, the opening event.
            CampaignDialogueData dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "Your fleet passes too close to a solar flare and is knocked out of interdimensional space. Your fleet must wait in this system for our wormhole generators to recharge."; 

            CampaignDialogueOption dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Wait";
            dialogueOption.resultType = "changeScreen";
            // Counting screens in the order this method adds them, "Wait" leads to the pirate
            // screen (1) with weight .75 or to the ore reward screen (4) with weight .25.
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, .75f));
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, .25f));
            dialogueData.dialogueOptions.Add(dialogueOption);
  
            this.dialogueScreens.Add(dialogueData);

            //second screen
            dialogueData = new CampaignDialogueData();
            // Screen 1, where pirates demand payment.
            dialogueData.eventDescription = "Look what we have here, a Union fleet stranded in our territory. It just so happens that I've got 3 raiding fleets under my command and we're looking to score some credits one way or the other. What's your move?";
            // Screens 1, 2 and 3 use the same image description string, so the same speaker image
            // appears throughout the exchange.
            dialogueData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]\n ";

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. We'll pay (100 credits)";
            dialogueOption.resultType = "changeScreen";
            // Paying raises the fire hawks relationship by 2.0; refusing to pay lowers it by 1.0.
            CampaignFactionAffect fAffect = new CampaignFactionAffect();
            fAffect.factionName = "fire hawks";
            fAffect.relationshipChange = 2.0f;
            dialogueOption.factionAffects.Add(fAffect);
            // A spendCredits condition of 100 is attached to the pay option, matching the "(100
            // credits)" in its text.
            CampaignDialogueCondition addConditionX = new CampaignDialogueCondition();
            addConditionX.type = "spendCredits";
            addConditionX.creditsToSpend = 100.0f;
            dialogueOption.conditions.Add(addConditionX);
            // A single next screen with weight 1.0, so paying always leads to screen 3.
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 1.0f));
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. We'll fight";
            dialogueOption.resultType = "changeScreen";
            // Refusing always leads to screen 2, the battle screen.
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1.0f));
            fAffect = new CampaignFactionAffect();
            fAffect.factionName = "fire hawks";
            fAffect.relationshipChange = -1.0f;
            dialogueOption.factionAffects.Add(fAffect);
            dialogueData.dialogueOptions.Add(dialogueOption);

            
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "3. Continue";
            dialogueOption.resultType = "continue";
            // triggerSet is copied from an option that has no triggerSet assigned, so this outcome
            // carries whatever default CampaignDialogueOption gives.
            CampaignBattleOutcome battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = dialogueOption.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            CampaignDialogueData addData = new CampaignDialogueData();
            addData.eventDescription = "Empty sector";
            CampaignDialogueOption addOption = new CampaignDialogueOption();
            addOption.optionText = "1. Continue";
            addOption.resultType = "continue";
            addData.dialogueOptions.Add(addOption);
            battleOutcome.resultDialogueData.Add(addData);
            dialogueData.battleOutcomes.Add(battleOutcome);

            this.dialogueScreens.Add(dialogueData);

            //battle screen
            dialogueData = new CampaignDialogueData();
            // Screen 2, the battle.
            dialogueData.eventDescription = "So you want a fight, eh? That's fine with me, bring it on!";
            dialogueData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]\n ";

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Battle";
            dialogueOption.resultType = "battle";
            // triggerSet must be set here, before the outcome below copies it. Doing it in the
            // other order would copy the default value instead of 1.
            dialogueOption.triggerSet = 1;
            // These names must match the owner strings given to the three fleets above, so the
            // battle draws in all of them.
            dialogueOption.enemiesList.Add("enemy1");
            dialogueOption.enemiesList.Add("enemy2");
            dialogueOption.enemiesList.Add("enemy3");
            // Salvage from this battle is scaled by 0.5 for both credits and ore.
            dialogueOption.salvagesCreditsMultiplier = 0.5f;
            dialogueOption.salvagesOreMultiplier = 0.5f;
            // retreatResult is "escape", so the battle can be left by retreating.
            dialogueOption.retreatResult = "escape";
            battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = dialogueOption.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            addData = new CampaignDialogueData();
            // The outcome holds two screens in order: one built by InitDialogue from
            // "battleResults1", then an "Empty sector" screen with a single Continue.
            addData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            battleOutcome.resultDialogueData.Add(addData);
            addData = new CampaignDialogueData();
            addData.eventDescription = "Empty sector";
            addOption = new CampaignDialogueOption();
            addOption.optionText = "1. Continue";
            addOption.resultType = "continue";
            addData.dialogueOptions.Add(addOption);
            battleOutcome.resultDialogueData.Add(addData);
            dialogueData.battleOutcomes.Add(battleOutcome);
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. Continue";
            dialogueOption.resultType = "continue";
            this.dialogueScreens.Add(dialogueData);

            //opponent refused to fight screen
            dialogueData = new CampaignDialogueData();
            // Screen 3, reached only by paying on screen 1. It repeats the same two-screen outcome
            // as the battle screen.
            dialogueData.eventDescription = "Good to see you know to avoid a losing battle when you see one.";
            dialogueData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]\n ";
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue";
            dialogueOption.resultType = "continue";
            battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = dialogueOption.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            addData = new CampaignDialogueData();
            addData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            battleOutcome.resultDialogueData.Add(addData);
            addData = new CampaignDialogueData();
            addData.eventDescription = "Empty sector";
            addOption = new CampaignDialogueOption();
            addOption.optionText = "1. Continue";
            addOption.resultType = "continue";
            addData.dialogueOptions.Add(addOption);
            battleOutcome.resultDialogueData.Add(addData);
            dialogueData.battleOutcomes.Add(battleOutcome);
            dialogueData.dialogueOptions.Add(dialogueOption);
            this.dialogueScreens.Add(dialogueData);

            //reward
            dialogueData = new CampaignDialogueData();
            // Screen 4, reached from screen 0 with weight .25.
            dialogueData.eventDescription = "Your ships manage to recover some ore while they're waiting.";
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue (+100 ore)";
            dialogueOption.resultType = "continue";
            // oreToGive is 100, matching the "(+100 ore)" in the option text.
            dialogueOption.oreToGive = 100.0f;
            battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = dialogueOption.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            addData = new CampaignDialogueData();
            addData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            battleOutcome.resultDialogueData.Add(addData);
            addData = new CampaignDialogueData();
            addData.eventDescription = "Empty sector";
            addOption = new CampaignDialogueOption();
            addOption.optionText = "1. Continue";
            addOption.resultType = "continue";
            addData.dialogueOptions.Add(addOption);
            battleOutcome.resultDialogueData.Add(addData);
            dialogueData.battleOutcomes.Add(battleOutcome);
            dialogueData.dialogueOptions.Add(dialogueOption);
            this.dialogueScreens.Add(dialogueData);




            // Screen 5 is a plain "Empty sector" screen with one Continue and no battle outcome.
            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "Empty sector.";

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue";
            dialogueOption.resultType = "continue";
            dialogueData.dialogueOptions.Add(dialogueOption);
            
            this.dialogueScreens.Add(dialogueData);
        }

    }
}
