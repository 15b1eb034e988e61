/*
 * Builds the dialogue screens, and for NodeComm2 also the enemy fleet and level settings, for two
 * campaign nodes by appending to this node's shared lists. Each screen is a CampaignDialogueData
 * holding numbered CampaignDialogueOption choices and CampaignBattleOutcome entries, and each
 * outcome carries its own list of follow-up dialogue. Options of type changeScreen list numbered
 * next screens with weights, and those numbers match the order of the dialogueScreens.Add calls,
 * so reordering the calls changes where those options lead. Both methods pass inGame and inSeed
 * through to InitDialogue whenever a screen is built from the "battleResults1" template.
 */
using System.Linq;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Appends three screens: a discovery screen, a repair screen and a scrap screen, in that
        /// order, so the discovery option's next-screen numbers 1 and 2 land on the second and
        /// third.
        /// </summary>
        public void TestNextZone(Game1 inGame, int inSeed)
        {
            CampaignDialogueData newData = new CampaignDialogueData();
            newData.eventDescription = "You have discovered what appears to be an abandoned Command Ship.";

            CampaignDialogueOption newOption = new CampaignDialogueOption();
            newOption.optionText = "1. Send a boarding party to investigate";
            newOption.resultType = "changeScreen";
            // The weights are 1.0 for screen 1 and 0.0 for screen 2, so the whole weight goes to
            // the working-ship outcome and the scrap screen carries none.
            newOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            newOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 0.0f));
            // The unlock is attached to the boarding option itself, so it is granted together with
            // this choice rather than with either follow-up screen.
            newOption.unlocksToGive.Add("The Phoenix");
            newData.dialogueOptions.Add(newOption);
            dialogueScreens.Add(newData);

            newData = new CampaignDialogueData();
            newData.eventDescription = "The Command Ship is in working order, you successfully add it to your fleet.";

            newOption = new CampaignDialogueOption();
            newOption.optionText = "1. Continue to Next Zone";
            newOption.resultType = "continue";
            // This is the only option in this method with nextZone set; the scrap screen's
            // continue option leaves it at its default.
            newOption.nextZone = true;

            CampaignBattleOutcome newOutcome = new CampaignBattleOutcome();
            // triggerSet is copied from an option that never assigns it, so the outcome and the
            // option share the same default value.
            newOutcome.triggerSet = newOption.triggerSet;
            newOutcome.reconDescription = "Empty sector";
            CampaignDialogueData emptyDialogue = new CampaignDialogueData();
            emptyDialogue.eventDescription = "Empty sector";

            CampaignDialogueOption emptyOption = new CampaignDialogueOption();
            emptyOption.optionText = "1. Continue";
            emptyOption.resultType = "continue";
            emptyDialogue.dialogueOptions.Add(emptyOption);
            // The outcome's follow-up is a plain "Empty sector" screen with a single continue
            // option and no rewards.
            newOutcome.resultDialogueData.Add(emptyDialogue);
            newData.battleOutcomes.Add(newOutcome);
            newData.dialogueOptions.Add(newOption);

            dialogueScreens.Add(newData);


            newData = new CampaignDialogueData();
            newData.eventDescription = "The Command Ship is beyond repair, however you manage to salvage some useful scrap materials from it.";

            newOption = new CampaignDialogueOption();
            newOption.optionText = "1. Continue";
            newOption.resultType = "continue";
            // Ore and credits sit on the continue option, so the salvage reward is tied to
            // choosing it.
            newOption.oreToGive = 200;
            newOption.creditsToGive = 100;

            newOutcome = new CampaignBattleOutcome();
            newOutcome.triggerSet = newOption.triggerSet;
            newOutcome.reconDescription = "Empty sector";
            CampaignDialogueData outcome12 = new CampaignDialogueData();
            // Built from the "battleResults1" template with variant 0, using the same game and
            // seed passed to this method.
            outcome12.InitDialogue(inGame, inSeed, "battleResults1", 0);


            // The battle-results screen is added before the "Empty sector" screen, so it is the
            // first entry in this outcome's resultDialogueData.
            newOutcome.resultDialogueData.Add(outcome12);

            emptyDialogue = new CampaignDialogueData();
            emptyDialogue.eventDescription = "Empty sector";

            emptyOption = new CampaignDialogueOption();
            emptyOption.optionText = "1. Continue";
            emptyOption.resultType = "continue";
            emptyDialogue.dialogueOptions.Add(emptyOption);
            newOutcome.resultDialogueData.Add(emptyDialogue);
            newData.battleOutcomes.Add(newOutcome);
            newData.dialogueOptions.Add(newOption);

            dialogueScreens.Add(newData);
        }

        /// <summary>
        /// Sets up a nebula skirmish node: level parameters first, then one enemy fleet whose size
        /// grows with index, then four dialogue screens (main event, spotted, sneaked past, battle
        /// results) appended in that order.
        /// </summary>
        public void NodeComm2(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "nebula1";
            // Width and length are equal at 1,600,000, giving a square system; the spotted-screen
            // battle option copies both values unchanged.
            levelSystemWidth = 1600000;
            levelSystemLength = 1600000;
            levelType = 1;
            allowFlagship = false;
            // The supply cap of 100 is only active because hasLimitedSupplyAmount is set to true
            // here.
            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 100;

            CampaignFleetData chosenFleet = new CampaignFleetData();
            chosenFleet.owner = "enemy1";
            chosenFleet.faction = "union";
            chosenFleet.team = 2;
            chosenFleet.color = Color.Red;

            CampaignFleetMakeup unit = new CampaignFleetMakeup();
            // Fleet strength scales with index in three bands: below 10 gives two groups totalling
            // 0.3 (0.2 + 0.1); 10 to 15 gives three totalling 0.45 (0.25 + 0.15 + 0.05); 16 and up
            // adds an assault cruiser for four groups totalling 0.6 (0.25 + 0.2 + 0.1 + 0.05).
            if (index < 10)
            {
                unit = new CampaignFleetMakeup();
                unit.type = "frigate1GroupU";
                unit.percent = 0.2f;
                chosenFleet.fleetMakeup.Add(unit);

                unit = new CampaignFleetMakeup();
                unit.type = "frigate3GroupU";
                unit.percent = 0.1f;
                chosenFleet.fleetMakeup.Add(unit);
            }
            else if (index < 16)
            {
                unit = new CampaignFleetMakeup();
                unit.type = "frigate1GroupU";
                unit.percent = 0.25f;
                chosenFleet.fleetMakeup.Add(unit);

                unit = new CampaignFleetMakeup();
                unit.type = "frigate3GroupU";
                unit.percent = 0.15f;
                chosenFleet.fleetMakeup.Add(unit);

                unit = new CampaignFleetMakeup();
                unit.type = "frigate4GroupU";
                unit.percent = 0.05f;
                chosenFleet.fleetMakeup.Add(unit);
            }
            else
            {
                unit = new CampaignFleetMakeup();
                unit.type = "frigate1GroupU";
                unit.percent = 0.25f;
                chosenFleet.fleetMakeup.Add(unit);

                unit = new CampaignFleetMakeup();
                unit.type = "frigate3GroupU";
                unit.percent = 0.2f;
                chosenFleet.fleetMakeup.Add(unit);

                unit = new CampaignFleetMakeup();
                unit.type = "frigate4GroupU";
                unit.percent = 0.1f;
                chosenFleet.fleetMakeup.Add(unit);

                unit = new CampaignFleetMakeup();
                unit.type = "uAssaultCruiser";
                unit.percent = 0.05f;
                chosenFleet.fleetMakeup.Add(unit);
            }

            // The fleet is registered here, and the battle options below refer to it only through
            // its owner string, "enemy1".
            enemyPlayers.Add(chosenFleet);

            CampaignDialogueData mainEvent = new CampaignDialogueData();
            mainEvent.eventDescription = "A pirate fleet is lurking in a dense nebula.\n\nIon storms in this sector render fighter ships inoperable, you will only be able to send frigates and cruisers into battle in this sector.";

            CampaignDialogueOption option1 = new CampaignDialogueOption();
            option1.optionText = "1. Attack the enemy fleet";
            option1.resultType = "battle";
            // triggerSet 1 is copied into battleOutcome11 below, which ties this outcome to the
            // attack option.
            option1.triggerSet = 1;
            option1.enemiesList.Add(chosenFleet.owner);

            CampaignDialogueData outcome1 = new CampaignDialogueData();
            outcome1.InitDialogue(inGame, inSeed, "battleResults1", 0);

            CampaignBattleOutcome battleOutcome11 = new CampaignBattleOutcome();
            battleOutcome11.triggerSet = option1.triggerSet;
            battleOutcome11.reconDescription = "Empty sector";
            CampaignDialogueData outcome11 = new CampaignDialogueData();
            outcome11.eventDescription = "Empty sector";
            CampaignDialogueOption outcome11option1 = new CampaignDialogueOption();
            outcome11option1.optionText = "1. Continue";
            outcome11option1.resultType = "continue";
            outcome11.dialogueOptions.Add(outcome11option1);
            // outcome1, the battle-results screen, goes in first and the "Empty sector" screen
            // second; the spotted screen keeps the same order.
            battleOutcome11.resultDialogueData.Add(outcome1);
            battleOutcome11.resultDialogueData.Add(outcome11);

            mainEvent.battleOutcomes.Add(battleOutcome11);

            mainEvent.dialogueOptions.Add(option1);

            option1 = new CampaignDialogueOption();
            option1.optionText = "2. Attempt to sneak past the enemy fleet";
            option1.resultType = "changeScreen";
            // The two possible next screens each get 0.5: screen 1 is the spotted screen and
            // screen 2 is the sneaked-past screen.
            option1.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.5f));
            option1.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 0.5f));
            mainEvent.dialogueOptions.Add(option1);

            option1 = new CampaignDialogueOption();
            option1.optionText = "3. Continue";
            option1.resultType = "continue";

            CampaignBattleOutcome battleOutcome12 = new CampaignBattleOutcome();
            // The continue option's triggerSet is never assigned, so this outcome copies the
            // option's default value rather than 1.
            battleOutcome12.triggerSet = option1.triggerSet;
            battleOutcome12.reconDescription = "Empty sector";
            CampaignDialogueData outcome12 = new CampaignDialogueData();
            outcome12.eventDescription = "Empty sector";
            CampaignDialogueOption outcome12option1 = new CampaignDialogueOption();
            outcome12option1.optionText = "1. Continue";
            outcome12option1.resultType = "continue";
            outcome12.dialogueOptions.Add(outcome12option1);
            battleOutcome12.resultDialogueData.Add(outcome12);


            mainEvent.battleOutcomes.Add(battleOutcome12);

            // Screen 0 is the main event, holding three options: attack, sneak and continue.
            dialogueScreens.Add(mainEvent);


            mainEvent = new CampaignDialogueData();
            mainEvent.eventDescription = "The pirate fleet has spotted you, prepare for battle.";

            option1 = new CampaignDialogueOption();
            option1.optionText = "1. Battle";
            option1.resultType = "battle";
            option1.triggerSet = 1;
            option1.enemiesList.Add(chosenFleet.owner);

            // Unlike the attack option on screen 0, this battle option overrides the level
            // settings, copying the node's strings and system size.
            option1.changeLevelType = true;
            option1.levelTypeString  = levelTypeString;
            option1.levelTypeString2 = levelTypeString2;
            // This is the only level field that differs from the node's own settings: the node
            // uses levelType 1, while this battle uses 2.
            option1.levelType = 2;
            option1.levelSystemWidth = levelSystemWidth;
            option1.levelSystemLength = levelSystemLength;
            CampaignDialogueData outcome2 = new CampaignDialogueData();
            outcome2.InitDialogue(inGame, inSeed, "battleResults1", 0);

            CampaignBattleOutcome battleOutcome21 = new CampaignBattleOutcome();
            battleOutcome21.triggerSet = option1.triggerSet;
            battleOutcome21.reconDescription = "Empty sector";
            CampaignDialogueData outcome21 = new CampaignDialogueData();
            outcome21.eventDescription = "Empty sector";
            CampaignDialogueOption outcome21option1 = new CampaignDialogueOption();
            outcome21option1.optionText = "1. Continue";
            outcome21option1.resultType = "continue";
            outcome21.dialogueOptions.Add(outcome21option1);
            battleOutcome21.resultDialogueData.Add(outcome2);
            battleOutcome21.resultDialogueData.Add(outcome21);

            mainEvent.battleOutcomes.Add(battleOutcome21);

            mainEvent.dialogueOptions.Add(option1);
            option1 = new CampaignDialogueOption();
            option1.optionText = "2. Continue";
            option1.resultType = "continue";
            dialogueScreens.Add(mainEvent);


            // Screen 2, reached through the sneak option's 0.5 weight, offers a single continue
            // option and no battle.
            mainEvent = new CampaignDialogueData();
            mainEvent.eventDescription = "Your fleet successfully sneaks past the pirates in the thick nebula.";

            option1 = new CampaignDialogueOption();
            option1.optionText = "1. Continue";
            option1.resultType = "continue";

            CampaignBattleOutcome battleOutcome13 = new CampaignBattleOutcome();
            battleOutcome13.triggerSet = option1.triggerSet;
            battleOutcome13.reconDescription = "Empty sector";
            CampaignDialogueData outcome13 = new CampaignDialogueData();
            outcome13.eventDescription = "Empty sector";
            CampaignDialogueOption outcome13option1 = new CampaignDialogueOption();
            outcome13option1.optionText = "1. Continue";
            outcome13option1.resultType = "continue";
            outcome13.dialogueOptions.Add(outcome13option1);
            battleOutcome13.resultDialogueData.Add(outcome13);

            mainEvent.battleOutcomes.Add(battleOutcome13);
            mainEvent.dialogueOptions.Add(option1);

            dialogueScreens.Add(mainEvent);

            mainEvent = new CampaignDialogueData();
            // The fourth screen, at position 3, has its contents filled entirely by the
            // "battleResults1" template rather than set by hand.
            mainEvent.InitDialogue(inGame, inSeed, "battleResults1", 0);

            dialogueScreens.Add(mainEvent);
        }
    }

    
}
