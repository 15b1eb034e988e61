/*
 * Configures three trap-style campaign sectors by filling this node's shared state: level
 * settings, the enemyPlayers fleet list, the dialogueScreens list and, for the mine trap, the
 * triggers list. Every builder appends to those lists without clearing them, and the screen
 * numbers written into options count screens in the order each method appends them, starting at 0.
 * NodeTrap3 inspects the campaign's quests and hands off to NodeTrap3_1 or NodeTrap2. Fleet
 * contents follow the node's index field in bands below 10, below 16 and above, except in
 * NodeTrap2, which scales its frigate count with the campaign turn.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Linq;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Builds the pirate toll trap: two identical enemy fleets, then six dialogue screens at
        /// positions 0 to 5 where the player can pay 250 credits, refuse and fight, or be let
        /// through. The only battle uses trigger set 1 and names both fleets by owner string, so
        /// the owners set on the fleets and the enemiesList entries must stay in step.
        /// </summary>
        public void NodeTrap1_1(Game1 inGame, int inSeed)
        {
            // levelTypeString2 tells this trap apart from the others ("trap2", "trap3") while
            // levelTypeString keeps the shared skirmish mode; this system is 1,800,000 square,
            // smaller than the other two traps (2,000,000 and 2,400,000).
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "trap1";
            levelSystemWidth = 1800000;
            levelSystemLength = 1800000;
            levelType = 1;

            //Setup enemy fleet data
            CampaignFleetData tempFleetData = new CampaignFleetData();
            // First enemy fleet, owned by "enemy1" on team 2 and drawn in red; useNormalBehaviors
            // is switched off and minimumConfrontation is 20 for both fleets in this method.
            tempFleetData.owner = "enemy1";
            tempFleetData.faction = "union";
            tempFleetData.team = 2;
            tempFleetData.color = Color.Red;
            tempFleetData.useNormalBehaviors = false;
            tempFleetData.minimumConfrontation = 20;
            CampaignFleetMakeup tempFleetMakeup = new CampaignFleetMakeup();
            // Composition bands on the node's index: below 10 (negative values included) gives
            // fighters only, 10 to 15 adds three frigate kinds, and 16 or more adds an assault
            // cruiser too. The percent shares add up to 1.0, 0.95 and 0.65 respectively; for
            // example the middle band is 0.4 + 0.3 + 0.1 + 0.1 + 0.05 = 0.95.
            if (index < 10)
            {
                // Light band: an even 0.5 and 0.5 split between the two fighter group types, with
                // no frigates or cruisers.
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UFighterGroup";
                tempFleetMakeup.percent = 0.5f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UHeavyFighterGroup";
                tempFleetMakeup.percent = 0.5f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
            }
            else if (index < 16)
            {
                // Middle band: fighters still take 0.7 of the listed shares, with the three
                // frigate group types filling the other 0.25.
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UFighterGroup";
                tempFleetMakeup.percent = 0.4f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UHeavyFighterGroup";
                tempFleetMakeup.percent = 0.3f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate1GroupU";
                tempFleetMakeup.percent = 0.1f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate3GroupU";
                tempFleetMakeup.percent = 0.1f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate4GroupU";
                tempFleetMakeup.percent = 0.05f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
            }
            else
            {
                // Heavy band: fighter shares drop to 0.2 each, frigate4GroupU rises to 0.1 and
                // uAssaultCruiser appears at 0.05; every entry uses percent rather than a fixed
                // number.
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UFighterGroup";
                tempFleetMakeup.percent = 0.2f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UHeavyFighterGroup";
                tempFleetMakeup.percent = 0.2f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate1GroupU";
                tempFleetMakeup.percent = 0.05f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate3GroupU";
                tempFleetMakeup.percent = 0.05f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate4GroupU";
                tempFleetMakeup.percent = 0.1f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "uAssaultCruiser";
                tempFleetMakeup.percent = 0.05f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
            }
            // Registers the first fleet; the battle option further down names it by its owner
            // string "enemy1" in enemiesList, not by its position in enemyPlayers.
            enemyPlayers.Add(tempFleetData);

            // Second fleet, identical to the first apart from its owner "enemy2", with the same
            // index bands and shares; the battle option lists both owners, so the player faces the
            // two fleets together.
            tempFleetData = new CampaignFleetData();
            tempFleetData.owner = "enemy2";
            tempFleetData.faction = "union";
            tempFleetData.team = 2;
            tempFleetData.color = Color.Red;
            tempFleetData.useNormalBehaviors = false;
            tempFleetData.minimumConfrontation = 20;
            tempFleetMakeup = new CampaignFleetMakeup();
            // Same three index bands and the same shares as the enemy1 block above.
            if (index < 10)
            {
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UFighterGroup";
                tempFleetMakeup.percent = 0.5f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UHeavyFighterGroup";
                tempFleetMakeup.percent = 0.5f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
            }
            else if (index < 16)
            {
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UFighterGroup";
                tempFleetMakeup.percent = 0.4f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UHeavyFighterGroup";
                tempFleetMakeup.percent = 0.3f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate1GroupU";
                tempFleetMakeup.percent = 0.1f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate3GroupU";
                tempFleetMakeup.percent = 0.1f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate4GroupU";
                tempFleetMakeup.percent = 0.05f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
            }
            else
            {
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UFighterGroup";
                tempFleetMakeup.percent = 0.2f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UHeavyFighterGroup";
                tempFleetMakeup.percent = 0.2f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate1GroupU";
                tempFleetMakeup.percent = 0.05f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate3GroupU";
                tempFleetMakeup.percent = 0.05f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate4GroupU";
                tempFleetMakeup.percent = 0.1f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "uAssaultCruiser";
                tempFleetMakeup.percent = 0.05f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
            }
            // Second fleet added; this method registers exactly two fleets.
            enemyPlayers.Add(tempFleetData);

            //Setup dialogue data
            CampaignDialogueData tempDialogue = new CampaignDialogueData();
            // Screen 0: an arrival notice whose single changeScreen option carries the entry (1,
            // 1.0f), leading to the pirate's demand appended next at position 1.
            tempDialogue.eventDescription = "Your ships unexpectedly drop into this sector a good distance away from the fleet portal. You immediatly receive a message from an unidentified ship.";
            CampaignDialogueOption tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            dialogueScreens.Add(tempDialogue);
            // Screen 1: the pirate's demand, with the paying and fighting options built below.
            tempDialogue = new CampaignDialogueData();
            tempDialogue.eventDescription = "Listen up Union dogs, this sector is under pirate control! Anyone who wants to pass needs to pay the toll.\n\nSo, what's it going to be? Are you going to do the smart thing or should my fighters use your ships for target practice?";
            tempDialogue.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]\n ";
            tempDialogueOption = new CampaignDialogueOption();
            // Paying costs 250 credits through a spendCredits condition and raises the "fire
            // hawks" relationship by 2.0; like the fight option it is a changeScreen option.
            tempDialogueOption.optionText = "1. Pay the toll (250 credits)";
            tempDialogueOption.resultType = "changeScreen";
            CampaignFactionAffect tempFactionAffect = new CampaignFactionAffect();
            tempFactionAffect.factionName = "fire hawks";
            tempFactionAffect.relationshipChange = 2.0f;
            tempDialogueOption.factionAffects.Add(tempFactionAffect);
            CampaignDialogueCondition tempCondition = new CampaignDialogueCondition();
            tempCondition.type = "spendCredits";
            tempCondition.creditsToSpend = 250.0f;
            tempDialogueOption.conditions.Add(tempCondition);
            // Next-screen entry with screenIndex 4 (the "nothing interesting" screen) at chance
            // 1.0, guarded by a condition that the fire hawks relationship is above 5.0. The entry
            // (3, 1.0f) added after it has no condition and sits second in possibleNextScreens,
            // pointing at the "smart choice" reply.
            CampaignPossibleNextScreen tempPossibleNextScreen = new CampaignPossibleNextScreen();
            tempPossibleNextScreen.screenIndex = 4;
            tempPossibleNextScreen.chance = 1.0f;
            CampaignNextScreenCondition tempNextScreenCondition = new CampaignNextScreenCondition();
            tempNextScreenCondition.conditionType = "factionRelationshipAbove";
            tempNextScreenCondition.factionName = "fire hawks";
            tempNextScreenCondition.relationship = 5.0f;
            tempPossibleNextScreen.conditions.Add(tempNextScreenCondition);
            tempDialogueOption.possibleNextScreens.Add(tempPossibleNextScreen);
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 1.0f));
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            tempDialogueOption = new CampaignDialogueOption();
            // Fighting lowers the fire hawks relationship by 1.0, half the size of the gain for
            // paying, and carries the entry (2, 1.0f), position 2 being the "bring it on" battle
            // screen.
            tempDialogueOption.optionText = "2. Attack the enemy fleet";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1.0f));
            tempFactionAffect = new CampaignFactionAffect();
            tempFactionAffect.factionName = "fire hawks";
            tempFactionAffect.relationshipChange = -1.0f;
            tempDialogueOption.factionAffects.Add(tempFactionAffect);
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "3. Continue";
            tempDialogueOption.resultType = "continue";
            // Continue option with an empty-sector battle outcome; triggerSet is copied from the
            // option, which was never assigned one, so it carries the option's initial value
            // rather than 1.
            CampaignBattleOutcome tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            CampaignDialogueData tempDialogueOutcome = new CampaignDialogueData();
            tempDialogueOutcome.eventDescription = "Empty sector";
            CampaignDialogueOption tempDialogueOutcomeOption = new CampaignDialogueOption();
            tempDialogueOutcomeOption.optionText = "1. Continue";
            tempDialogueOutcomeOption.resultType = "continue";
            tempDialogueOutcome.dialogueOptions.Add(tempDialogueOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueOutcome);
            tempDialogue.battleOutcomes.Add(tempBattleOutcome);
            dialogueScreens.Add(tempDialogue);
            // Screen 2: the pirate accepts the fight; the option added to this screen starts the
            // battle.
            tempDialogue = new CampaignDialogueData();
            tempDialogue.eventDescription = "So you want a fight, eh? That's fine with me, bring it on!";
            tempDialogue.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]\n ";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Battle";
            tempDialogueOption.resultType = "battle";
            // Trigger set 1 marks this battle; the outcome below reads the option's triggerSet
            // after this assignment, so editing the number here changes both.
            tempDialogueOption.triggerSet = 1;
            // Both fleets by owner name, so the battle includes enemy1 and enemy2; retreatResult
            // "escape" is the result string used when the player retreats.
            tempDialogueOption.enemiesList.Add("enemy1");
            tempDialogueOption.enemiesList.Add("enemy2");
            tempDialogueOption.retreatResult = "escape";
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempDialogueOutcome = new CampaignDialogueData();
            // First result dialogue comes from InitDialogue with the "battleResults1" key, passing
            // the game and the node's seed through with 0 as the last argument; a second plain
            // "Empty sector" dialogue follows it in resultDialogueData.
            tempDialogueOutcome.InitDialogue(inGame, inSeed, "battleResults1", 0);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueOutcome);
            tempDialogueOutcome = new CampaignDialogueData();
            tempDialogueOutcome.eventDescription = "Empty sector";
            tempDialogueOutcomeOption = new CampaignDialogueOption();
            tempDialogueOutcomeOption.optionText = "1. Continue";
            tempDialogueOutcomeOption.resultType = "continue";
            tempDialogueOutcome.dialogueOptions.Add(tempDialogueOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueOutcome);
            tempDialogue.battleOutcomes.Add(tempBattleOutcome);
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Continue";
            tempDialogueOption.resultType = "continue";
            dialogueScreens.Add(tempDialogue);
            // Screen 3: the reply after paying, reached through the (3, 1.0f) entry on the pay
            // option; its continue option carries an empty-sector outcome whose triggerSet is the
            // option's unassigned value.
            tempDialogue = new CampaignDialogueData();
            tempDialogue.eventDescription = "I see you went with the smart choice.\n\nGo on then, I'd rather be raiding imperial convoys anyway, more of a challenge that way.";
            tempDialogue.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]\n ";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempDialogueOutcome = new CampaignDialogueData();
            tempDialogueOutcome.eventDescription = "Empty sector";
            tempDialogueOutcomeOption = new CampaignDialogueOption();
            tempDialogueOutcomeOption.optionText = "1. Continue";
            tempDialogueOutcomeOption.resultType = "continue";
            tempDialogueOutcome.dialogueOptions.Add(tempDialogueOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueOutcome);
            tempDialogue.battleOutcomes.Add(tempBattleOutcome);
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            dialogueScreens.Add(tempDialogue);
            // Screen 4: the "nothing interesting" screen named by the pay option's conditional
            // entry with screenIndex 4.
            tempDialogue = new CampaignDialogueData();
            tempDialogue.eventDescription = "There is nothing interesting in this sector.";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            dialogueScreens.Add(tempDialogue);

            // Screen 5: a second copy of the same text and continue option, appended after screen
            // 4.
            tempDialogue = new CampaignDialogueData();
            tempDialogue.eventDescription = "There is nothing interesting in this sector.";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            dialogueScreens.Add(tempDialogue);
        }

        /// <summary>
        /// Builds the bomb-frigate ambush: one enemy fleet of frigate2Group entries spread evenly
        /// on a ring of radius 720,000 centred on (0, 0, 0), a count that grows with the campaign
        /// turn, and three dialogue screens where the player must fight. NodeTrap3 also falls back
        /// to this method when an alpha exiles escort is active.
        /// </summary>
        public void NodeTrap2(Game1 inGame, int inSeed)
        {
            // Trap 2 uses a 2,000,000 square system and the "trap2" tag.
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "trap2";
            levelSystemWidth = 2000000;
            levelSystemLength = 2000000;
            levelType = 1;

            //Setup enemy fleet data
            CampaignFleetData tempFleetData = new CampaignFleetData();
            // The only fleet in this trap, owner "enemy1"; unlike the other traps it also sets
            // alwaysReforms to false explicitly.
            tempFleetData.owner = "enemy1";
            tempFleetData.faction = "union";
            tempFleetData.team = 2;
            tempFleetData.color = Color.Red;
            tempFleetData.useNormalBehaviors = false;
            tempFleetData.minimumConfrontation = 20;
            tempFleetData.alwaysReforms = false;
            CampaignFleetMakeup tempFleetMakeup = new CampaignFleetMakeup();
            Vector3 startPos = new Vector3();
            int trapFrigates = 12;
            float growthFactor = GetGrowthFactor(inGame);
            // Frigate count is (3 + modifiedCurrentTurn × growthFactor) × 1.5, truncated toward
            // zero by the int cast. With a growth factor of 0.5 on turn 4: (3 + 2) × 1.5 = 7.5,
            // giving 7 frigates; on turn 0 it is 4.5, giving 4.
            trapFrigates = (int)((3.0f + inGame.campaignData.modifiedCurrentTurn * growthFactor) * 1.5f);
            // Clamp to 4..12: a low or negative product still yields 4 frigates, and a large one
            // stops at 12, so a raw 13.5 becomes 12.
            if (trapFrigates < 4)
                trapFrigates = 4;
            if (trapFrigates > 12)
                trapFrigates = 12;
            // One fleet-makeup entry per frigate, spaced evenly around a circle in the X-Z plane
            // at Y = 0. The angle 2π / trapFrigates × i is computed in double because 2.0 *
            // Math.PI makes the division floating-point, so it does not collapse to integer
            // division.
            for (int i = 0; i < trapFrigates; i++)
            {
                // For 4 frigates the angles are 0°, 90°, 180° and 270°, giving positions near
                // (720000, 0, 0), (0, 0, 720000), (-720000, 0, 0) and (0, 0, -720000); cos and sin
                // at multiples of 90° are not exactly zero in floating point, so those coordinates
                // come out as tiny values.
                startPos.X = 720000.0f * (float)Math.Cos(2.0 * Math.PI / trapFrigates * i);
                startPos.Y = 0.0f;
                startPos.Z = 720000.0f * (float)Math.Sin(2.0 * Math.PI / trapFrigates * i);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate2Group";
                // Each entry asks for number 1 and sets no percent share, so the count of entries
                // is what trapFrigates controls.
                tempFleetMakeup.number = 1;
                tempFleetMakeup.hasSpecialStartPos = true;
                // Vector3 is a value type, so this assignment copies the current X, Y and Z;
                // reusing the same local on the next iteration does not move frigates already
                // added.
                tempFleetMakeup.specialStartPos = startPos;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
            }            
            enemyPlayers.Add(tempFleetData);

            //Setup dialogue data
            CampaignDialogueData tempDialogue = new CampaignDialogueData();
            // Screen 0: arrival notice whose single option carries the entry (1, 1.0f) toward the
            // battle screen appended next.
            tempDialogue.eventDescription = "Your ships unexpectedly drop into this sector a good distance away from the fleet portal. Your scanners detect ships on all sides converging on your position.";
            CampaignDialogueOption tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            dialogueScreens.Add(tempDialogue);
            // Screen 1: the ambush itself, with one battle option and two outcomes.
            tempDialogue = new CampaignDialogueData();
            tempDialogue.eventDescription = "A fleet of imperial bomb frigates has set a trap in this sector, you'll have to fight your way back to the fleet portal.";
            tempDialogue.eventImageDescription = "[image][5.377][7.5][FSEmpire][n][L][.025]";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Battle";
            tempDialogueOption.resultType = "battle";
            // Trigger set 1 for this battle; both outcomes below copy it after this assignment, so
            // they carry 1 as well.
            tempDialogueOption.triggerSet = 1;
            tempDialogueOption.enemiesList.Add("enemy1");
            // Salvage multipliers of 0.1 for both credits and ore are set only on this battle; the
            // other traps leave them at their initial values.
            tempDialogueOption.salvagesCreditsMultiplier = 0.1f;
            tempDialogueOption.salvagesOreMultiplier = 0.1f;
            tempDialogueOption.retreatResult = "escape";
            // Outcome tied to "victoryConditions": it carries the Achievement_Springing_The_Trap
            // achievement and the same two result dialogues (battleResults1, then an empty-sector
            // screen) as the defeat outcome.
            CampaignBattleOutcome tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            AchievementData tempAchievement = new AchievementData();
            tempAchievement.type = "Achievement_Springing_The_Trap";
            tempBattleOutcome.achievementDataList.Add(tempAchievement);
            tempBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            CampaignDialogueData tempDialogueOutcome = new CampaignDialogueData();
            // Each outcome builds its own result dialogues, so the victory and defeat branches
            // hold separate CampaignDialogueData objects even though their content matches.
            tempDialogueOutcome.InitDialogue(inGame, inSeed, "battleResults1", 0);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueOutcome);
            tempDialogueOutcome = new CampaignDialogueData();
            tempDialogueOutcome.eventDescription = "Empty sector";
            CampaignDialogueOption tempDialogueOutcomeOption = new CampaignDialogueOption();
            tempDialogueOutcomeOption.optionText = "1. Continue";
            tempDialogueOutcomeOption.resultType = "continue";
            tempDialogueOutcome.dialogueOptions.Add(tempDialogueOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueOutcome);
            tempDialogue.battleOutcomes.Add(tempBattleOutcome);
            // Outcome tied to "defeatConditions": same trigger set and result dialogues, but no
            // achievement.
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempBattleOutcome.outcomeConditionTriggers.Add("defeatConditions");
            tempDialogueOutcome = new CampaignDialogueData();
            tempDialogueOutcome.InitDialogue(inGame, inSeed, "battleResults1", 0);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueOutcome);
            tempDialogueOutcome = new CampaignDialogueData();
            tempDialogueOutcome.eventDescription = "Empty sector";
            tempDialogueOutcomeOption = new CampaignDialogueOption();
            tempDialogueOutcomeOption.optionText = "1. Continue";
            tempDialogueOutcomeOption.resultType = "continue";
            tempDialogueOutcome.dialogueOptions.Add(tempDialogueOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueOutcome);
            tempDialogue.battleOutcomes.Add(tempBattleOutcome);
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            dialogueScreens.Add(tempDialogue);

            // Screen 2: a plain "nothing interesting" screen with one continue option.
            tempDialogue = new CampaignDialogueData();
            tempDialogue.eventDescription = "There is nothing interesting in this sector.";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Continue";
            tempDialogueOption.resultType = "continue";
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            dialogueScreens.Add(tempDialogue);
        }

        /// <summary>
        /// Chooses the trap for this node: the alpha exiles mine trap when no quest is escorting an
        /// alpha exiles fleet, otherwise the bomb-frigate ambush. Only one of the two builders
        /// runs, so the node receives one set of fleets, screens and level settings.
        /// </summary>
        public void NodeTrap3(Game1 inGame, int inSeed)
        {
            //only show this mission if you aren't already escorting an alpha exile fleet
            int escortingAlphaExiles = 0;

            // Scans every escorting player of every quest; there is no early exit, but the flag
            // only ever moves from 0 to 1, so the result is the same as stopping at the first
            // match. An empty quest list leaves the flag at 0.
            for (int i = 0; i < inGame.campaignData.quests.Count; i++)
            {
                for (int j = 0; j < inGame.campaignData.quests[i].escortingPlayers.Count; j++)
                {
                    // Exact, case-sensitive string comparison; the same "alpha exiles" spelling is
                    // the faction name used by NodeTrap3_1's dialogue.
                    if (inGame.campaignData.quests[i].escortingPlayers[j].owner == "alpha exiles")
                        escortingAlphaExiles = 1;
                }
            }

            // Flag 0 means no alpha exiles escort was found, so that faction's demand is shown.
            if (escortingAlphaExiles == 0)
            {
                NodeTrap3_1(inGame, inSeed);
            }
            else
            {
                // An alpha exiles escort is active, so the mine trap is replaced by the
                // bomb-frigate ambush.
                NodeTrap2(inGame, inSeed);
            }
        }

        /// <summary>
        /// Builds the alpha exiles mine trap: two fleets whose groups arrive through a portal,
        /// defensePlatform1 units with two upgrades at 100 percent, the same six-screen
        /// pay-or-fight layout as the pirate toll trap, and two timed triggers in set 1 that make
        /// the platforms aggressive and order them to attack the nearest target.
        /// </summary>
        public void NodeTrap3_1(Game1 inGame, int inSeed)
        {
            // Largest of the three traps at 2,400,000 square, tagged "trap3".
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "trap3";
            levelSystemWidth = 2400000;
            levelSystemLength = 2400000;
            levelType = 1;

            //Setup enemy fleet data
            CampaignFleetData tempFleetData = new CampaignFleetData();
            // First fleet: every group in every band has startInPortal set and timeToSpawn 30, so
            // unlike enemy2's UFighterGroup, all of this fleet is portal-spawned.
            tempFleetData.owner = "enemy1";
            tempFleetData.faction = "union";
            tempFleetData.team = 2;
            tempFleetData.color = Color.Red;
            tempFleetData.useNormalBehaviors = false;
            tempFleetData.minimumConfrontation = 20;
            CampaignFleetMakeup tempFleetMakeup = new CampaignFleetMakeup();
            // Index 0 is excluded from the light band, so a node with index 0 gets the middle
            // band, including its defense platform. Values 1 to 9 take the light band, 10 to 15
            // (and 0) the middle, and 16 or above the heavy one; negative indexes also pass the
            // first test.
            if (index < 10 && index != 0)
            {
                // Light band: advanced fighters, heavy fighters and one frigate type; shares add
                // up to 0.9 and there is no platform.
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UAdvancedFighterGroup1";
                tempFleetMakeup.percent = 0.5f;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UHeavyFighterGroup";
                tempFleetMakeup.percent = 0.3f;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate1GroupU";
                tempFleetMakeup.percent = 0.1f;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
            }
            else if (index < 16)
            {
                // Middle band adds an artillery cruiser share of 0.05 and one defensePlatform1;
                // the percent shares add up to 0.85.
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UAdvancedFighterGroup1";
                tempFleetMakeup.percent = 0.4f;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UHeavyFighterGroup";
                tempFleetMakeup.percent = 0.3f;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate1GroupU";
                tempFleetMakeup.percent = 0.1f;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "uArtilleryCruiser";
                tempFleetMakeup.percent = 0.05f;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                // The platform uses number = 1, a fixed count, instead of a percent share.
                tempFleetMakeup.type = "defensePlatform1";
                tempFleetMakeup.number = 1;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                // Two upgrades of upgradeType 1 on nodeIndex 0 and 1, each marked at percentDone
                // 100.
                CampaignUnitUpgrade tempUnitUpgrade = new CampaignUnitUpgrade();
                tempUnitUpgrade.percentDone = 100.0f;
                tempUnitUpgrade.upgradeType = 1;
                tempUnitUpgrade.nodeIndex = 0;
                tempFleetMakeup.unitUpgrades.Add(tempUnitUpgrade);
                tempUnitUpgrade = new CampaignUnitUpgrade();
                tempUnitUpgrade.percentDone = 100.0f;
                tempUnitUpgrade.upgradeType = 1;
                tempUnitUpgrade.nodeIndex = 1;
                tempFleetMakeup.unitUpgrades.Add(tempUnitUpgrade);
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
            }
            else
            {
                // Heavy band: fighter shares drop to 0.2 each, frigate4GroupU comes in at 0.1 and
                // one upgraded platform stays; percent shares add up to 0.6.
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UAdvancedFighterGroup1";
                tempFleetMakeup.percent = 0.2f;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UHeavyFighterGroup";
                tempFleetMakeup.percent = 0.2f;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate1GroupU";
                tempFleetMakeup.percent = 0.05f;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "frigate4GroupU";
                tempFleetMakeup.percent = 0.1f;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "uArtilleryCruiser";
                tempFleetMakeup.percent = 0.05f;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "defensePlatform1";
                tempFleetMakeup.number = 1;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                CampaignUnitUpgrade tempUnitUpgrade = new CampaignUnitUpgrade();
                tempUnitUpgrade.percentDone = 100.0f;
                tempUnitUpgrade.upgradeType = 1;
                tempUnitUpgrade.nodeIndex = 0;
                tempFleetMakeup.unitUpgrades.Add(tempUnitUpgrade);
                tempUnitUpgrade = new CampaignUnitUpgrade();
                tempUnitUpgrade.percentDone = 100.0f;
                tempUnitUpgrade.upgradeType = 1;
                tempUnitUpgrade.nodeIndex = 1;
                tempFleetMakeup.unitUpgrades.Add(tempUnitUpgrade);
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
            }
            enemyPlayers.Add(tempFleetData);

            // Second fleet: one UFighterGroup without portal settings plus portal-spawned upgraded
            // platforms whose count grows with index.
            tempFleetData = new CampaignFleetData();
            tempFleetData.owner = "enemy2";
            tempFleetData.faction = "union";
            tempFleetData.team = 2;
            tempFleetData.color = Color.Red;
            tempFleetData.useNormalBehaviors = false;
            tempFleetData.minimumConfrontation = 20;
            tempFleetMakeup = new CampaignFleetMakeup();
            // Unlike enemy1, this test includes index 0. Platform totals across both fleets: index
            // 0 gets 1 + 1 = 2, 1 to 9 get 0 + 1 = 1, 10 to 15 get 1 + 2 = 3, and 16 or more get 1
            // + 3 = 4.
            if (index < 10)
            {
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UFighterGroup";
                tempFleetMakeup.number = 1;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "defensePlatform1";
                tempFleetMakeup.number = 1;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                // Same pair of upgrades at 100 percent as on enemy1's platforms; every
                // defensePlatform1 entry in this method carries them.
                CampaignUnitUpgrade tempUnitUpgrade = new CampaignUnitUpgrade();
                tempUnitUpgrade.percentDone = 100.0f;
                tempUnitUpgrade.upgradeType = 1;
                tempUnitUpgrade.nodeIndex = 0;
                tempFleetMakeup.unitUpgrades.Add(tempUnitUpgrade);
                tempUnitUpgrade = new CampaignUnitUpgrade();
                tempUnitUpgrade.percentDone = 100.0f;
                tempUnitUpgrade.upgradeType = 1;
                tempUnitUpgrade.nodeIndex = 1;
                tempFleetMakeup.unitUpgrades.Add(tempUnitUpgrade);
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
            }
            else if (index < 16)
            {
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UFighterGroup";
                tempFleetMakeup.number = 1;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "defensePlatform1";
                tempFleetMakeup.number = 2;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                CampaignUnitUpgrade tempUnitUpgrade = new CampaignUnitUpgrade();
                tempUnitUpgrade.percentDone = 100.0f;
                tempUnitUpgrade.upgradeType = 1;
                tempUnitUpgrade.nodeIndex = 0;
                tempFleetMakeup.unitUpgrades.Add(tempUnitUpgrade);
                tempUnitUpgrade = new CampaignUnitUpgrade();
                tempUnitUpgrade.percentDone = 100.0f;
                tempUnitUpgrade.upgradeType = 1;
                tempUnitUpgrade.nodeIndex = 1;
                tempFleetMakeup.unitUpgrades.Add(tempUnitUpgrade);
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
            }
            else
            {
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "UFighterGroup";
                tempFleetMakeup.number = 1;
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
                tempFleetMakeup = new CampaignFleetMakeup();
                tempFleetMakeup.type = "defensePlatform1";
                tempFleetMakeup.number = 3;
                tempFleetMakeup.startInPortal = true;
                tempFleetMakeup.timeToSpawn = 30.0f;
                CampaignUnitUpgrade tempUnitUpgrade = new CampaignUnitUpgrade();
                tempUnitUpgrade.percentDone = 100.0f;
                tempUnitUpgrade.upgradeType = 1;
                tempUnitUpgrade.nodeIndex = 0;
                tempFleetMakeup.unitUpgrades.Add(tempUnitUpgrade);
                tempUnitUpgrade = new CampaignUnitUpgrade();
                tempUnitUpgrade.percentDone = 100.0f;
                tempUnitUpgrade.upgradeType = 1;
                tempUnitUpgrade.nodeIndex = 1;
                tempFleetMakeup.unitUpgrades.Add(tempUnitUpgrade);
                tempFleetData.fleetMakeup.Add(tempFleetMakeup);
            }
            enemyPlayers.Add(tempFleetData);

            //Setup dialogue data
            CampaignDialogueData tempDialogue = new CampaignDialogueData();
            // Screen 0: arrival notice mentioning mines; its single option carries the entry (1,
            // 1.0f) like the other traps.
            tempDialogue.eventDescription = "Your ships unexpectedly drop into this sector a good distance away from the fleet portal. Sensors indicate a large number of explosive mines in the area. You immediatly receive a message from an unidentified ship.";
            CampaignDialogueOption tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            dialogueScreens.Add(tempDialogue);
            // Screen 1: the alpha exiles demand, laid out like the pirate toll screen but paid in
            // ore.
            tempDialogue = new CampaignDialogueData();
            tempDialogue.eventDescription = "You're the Interstellar Union commander who's trying to defeat the empire, aren't you? You're on a foolish mission, only the Alpha Exiles have a chance of succeeding. Support our cause now and we'll reward you once we sieze power.\n\nSeeing as you're surrounded by our mines and our fleets, you're in no position to refuse.";
            tempDialogue.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]\n ";
            tempDialogueOption = new CampaignDialogueOption();
            // Paying costs 500 ore through a spendOre condition and raises the "alpha exiles"
            // relationship by 2.0.
            tempDialogueOption.optionText = "1. Pay what they demand (500 ore)";
            tempDialogueOption.resultType = "changeScreen";
            CampaignFactionAffect tempFactionAffect = new CampaignFactionAffect();
            tempFactionAffect.factionName = "alpha exiles";
            tempFactionAffect.relationshipChange = 2.0f;
            tempDialogueOption.factionAffects.Add(tempFactionAffect);
            CampaignDialogueCondition tempCondition = new CampaignDialogueCondition();
            tempCondition.type = "spendOre";
            tempCondition.oreToSpend = 500.0f;
            tempDialogueOption.conditions.Add(tempCondition);
            // Entry with screenIndex 4 at chance 1.0, guarded by the alpha exiles relationship
            // being above 5.0, followed by the unguarded entry (3, 1.0f) pointing at the thank-you
            // screen.
            CampaignPossibleNextScreen tempPossibleNextScreen = new CampaignPossibleNextScreen();
            tempPossibleNextScreen.screenIndex = 4;
            tempPossibleNextScreen.chance = 1.0f;
            CampaignNextScreenCondition tempNextScreenCondition = new CampaignNextScreenCondition();
            tempNextScreenCondition.conditionType = "factionRelationshipAbove";
            tempNextScreenCondition.factionName = "alpha exiles";
            tempNextScreenCondition.relationship = 5.0f;
            tempPossibleNextScreen.conditions.Add(tempNextScreenCondition);
            tempDialogueOption.possibleNextScreens.Add(tempPossibleNextScreen);
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 1.0f));
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            tempDialogueOption = new CampaignDialogueOption();
            // Fighting costs 2.0 relationship with the alpha exiles, double the 1.0 penalty the
            // pirate trap applies to the fire hawks, and carries (2, 1.0f) for the battle screen.
            tempDialogueOption.optionText = "2. Fight the enemy fleet";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1.0f));
            tempFactionAffect = new CampaignFactionAffect();
            tempFactionAffect.factionName = "alpha exiles";
            tempFactionAffect.relationshipChange = -2.0f;
            tempDialogueOption.factionAffects.Add(tempFactionAffect);
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "3. Continue";
            tempDialogueOption.resultType = "continue";
            // Empty-sector outcome for the continue option; its triggerSet comes from an option
            // that was never assigned one.
            CampaignBattleOutcome tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            CampaignDialogueData tempDialogueOutcome = new CampaignDialogueData();
            tempDialogueOutcome.eventDescription = "Empty sector";
            CampaignDialogueOption tempDialogueOutcomeOption = new CampaignDialogueOption();
            tempDialogueOutcomeOption.optionText = "1. Continue";
            tempDialogueOutcomeOption.resultType = "continue";
            tempDialogueOutcome.dialogueOptions.Add(tempDialogueOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueOutcome);
            tempDialogue.battleOutcomes.Add(tempBattleOutcome);
            dialogueScreens.Add(tempDialogue);
            // Screen 2: the threat and the battle against both fleets.
            tempDialogue = new CampaignDialogueData();
            tempDialogue.eventDescription = "If you are not with us then you are our enemy, and you will be dealt with accordingly.";
            tempDialogue.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]\n ";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Battle";
            tempDialogueOption.resultType = "battle";
            // Trigger set 1 is also the set both triggers at the end of this method register, so
            // they share this battle's number.
            tempDialogueOption.triggerSet = 1;
            tempDialogueOption.enemiesList.Add("enemy1");
            tempDialogueOption.enemiesList.Add("enemy2");
            tempDialogueOption.retreatResult = "escape";
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempDialogueOutcome = new CampaignDialogueData();
            // Same result pair as the other traps: battleResults1 from InitDialogue, then a plain
            // empty-sector dialogue.
            tempDialogueOutcome.InitDialogue(inGame, inSeed, "battleResults1", 0);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueOutcome);
            tempDialogueOutcome = new CampaignDialogueData();
            tempDialogueOutcome.eventDescription = "Empty sector";
            tempDialogueOutcomeOption = new CampaignDialogueOption();
            tempDialogueOutcomeOption.optionText = "1. Continue";
            tempDialogueOutcomeOption.resultType = "continue";
            tempDialogueOutcome.dialogueOptions.Add(tempDialogueOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueOutcome);
            tempDialogue.battleOutcomes.Add(tempBattleOutcome);
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Continue";
            tempDialogueOption.resultType = "continue";
            dialogueScreens.Add(tempDialogue);
            // Screen 3: thanks after paying, reached through the (3, 1.0f) entry.
            tempDialogue = new CampaignDialogueData();
            tempDialogue.eventDescription = "We thank you for your support!\n\nPerhaps we'll make you governor of some small system once we rule the galaxy.";
            tempDialogue.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]\n ";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempDialogueOutcome = new CampaignDialogueData();
            tempDialogueOutcome.eventDescription = "Empty sector";
            tempDialogueOutcomeOption = new CampaignDialogueOption();
            tempDialogueOutcomeOption.optionText = "1. Continue";
            tempDialogueOutcomeOption.resultType = "continue";
            tempDialogueOutcome.dialogueOptions.Add(tempDialogueOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempDialogueOutcome);
            tempDialogue.battleOutcomes.Add(tempBattleOutcome);
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            dialogueScreens.Add(tempDialogue);
            // Screen 4: the screen named by the conditional entry with screenIndex 4.
            tempDialogue = new CampaignDialogueData();
            tempDialogue.eventDescription = "There is nothing interesting in this sector.";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            dialogueScreens.Add(tempDialogue);

            // Screen 5: a duplicate of screen 4.
            tempDialogue = new CampaignDialogueData();
            tempDialogue.eventDescription = "There is nothing interesting in this sector.";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            dialogueScreens.Add(tempDialogue);

            // Trigger "setAggressive", in set 1 and marked continuing, runs on a 2.5 timer tied to
            // the system; its two results act on defensePlatform1 units owned by enemy1 or enemy2,
            // first ignoring unit AI and then setting the aggressive stance.
            Trigger tempTrigger = new Trigger();
            tempTrigger.idString = "setAggressive";
            tempTrigger.isContinuing = true;
            tempTrigger.triggerSets.Add(1);
            TriggerConditionTimer tempConditionTimer = new TriggerConditionTimer();
            tempConditionTimer.timeRemaining = 2.5f;
            tempConditionTimer.tiedToSystem = true;
            tempTrigger.conditions.Add(tempConditionTimer);
            // Init(inGame) is called on this result before its selection is filled; the stance and
            // order results below are not initialised this way.
            TriggerResultIgnoreUnitAI tempResultIgnoreUnitAI = new TriggerResultIgnoreUnitAI();
            tempResultIgnoreUnitAI.Init(inGame);
            tempResultIgnoreUnitAI.updateSelectedIDs = true;
            // Selection settings: entireMap, matchType and matchPlayer are set, with
            // defensePlatform1 as the only unit type and enemy1 and enemy2 as the owners.
            tempResultIgnoreUnitAI.triggerUpdateSelectedIDs.entireMap = true;
            tempResultIgnoreUnitAI.triggerUpdateSelectedIDs.matchType = true;
            tempResultIgnoreUnitAI.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultIgnoreUnitAI.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            tempResultIgnoreUnitAI.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempResultIgnoreUnitAI.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tempTrigger.results.Add(tempResultIgnoreUnitAI);
            // The stance result repeats the same selection settings as the ignore-AI result, so
            // both results of this trigger pick from the same platforms.
            TriggerResultSetUnitStance tempResultSetUnitStance = new TriggerResultSetUnitStance();
            tempResultSetUnitStance.updateSelectedIDs = true;
            tempResultSetUnitStance.triggerUpdateSelectedIDs.entireMap = true;
            tempResultSetUnitStance.triggerUpdateSelectedIDs.matchType = true;
            tempResultSetUnitStance.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultSetUnitStance.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            tempResultSetUnitStance.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempResultSetUnitStance.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tempResultSetUnitStance.stance = "aggressive";
            tempTrigger.results.Add(tempResultSetUnitStance);
            triggers.Add(tempTrigger);

            // Trigger "attackNearest", also continuing and in set 1, runs on a 10.0 timer tied to
            // the system and orders the same platforms with the attackNearest order type.
            tempTrigger = new Trigger();
            tempTrigger.idString = "attackNearest";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.isContinuing = true;
            tempConditionTimer = new TriggerConditionTimer();
            tempConditionTimer.timeRemaining = 10.0f;
            tempConditionTimer.tiedToSystem = true;
            tempTrigger.conditions.Add(tempConditionTimer);
            TriggerResultOrderUnits tempResultOrderUnits = new TriggerResultOrderUnits();
            tempResultOrderUnits.orderType = "attackNearest";
            // Destination (-500000, 0, -500000) and clearMoveOrders are set alongside the
            // attackNearest order type.
            tempResultOrderUnits.destination = new Vector3(-500000.0f, 0.0f, -500000.0f);
            tempResultOrderUnits.updateSelectedIDs = true;
            tempResultOrderUnits.clearMoveOrders = true;
            tempResultOrderUnits.triggerUpdateSelectedIDs.entireMap = true;
            // The selection also sets a position (120000, 0, 120000) and radius 10000 while
            // entireMap is true; its type and owner filters match the two results of the
            // setAggressive trigger.
            tempResultOrderUnits.triggerUpdateSelectedIDs.position = new Vector3(120000.0f, 0.0f, 120000.0f);
            tempResultOrderUnits.triggerUpdateSelectedIDs.radius = 10000.0f;
            tempResultOrderUnits.triggerUpdateSelectedIDs.matchType = true;
            tempResultOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultOrderUnits.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            tempResultOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempResultOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tempTrigger.results.Add(tempResultOrderUnits);
            triggers.Add(tempTrigger);
        }
    }
}
