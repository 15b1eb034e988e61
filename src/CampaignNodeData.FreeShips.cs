/*
 * Builds the content of three campaign nodes on the partial CampaignNodeData: a derelict Command
 * Ship event, a scrap-field encounter with a randomly chosen faction, and a fighters-only asteroid
 * patrol. Each method appends CampaignDialogueData screens to the shared dialogueScreens list in a
 * fixed order. The indices given to CampaignPossibleNextScreen match the positions of screens
 * added later in the same method, as long as the list starts empty. The two combat nodes also set
 * level fields and add CampaignFleetData entries to enemyPlayers. Those fleets' owner string
 * "enemy1" is what battle options name in enemiesList. Battle outcomes are tied to options only by
 * copying the option's triggerSet.
 */
using System;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Runtime.Serialization.Formatters.Binary;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Appends three screens: the discovery prompt, a success screen that grants the ship, and
        /// a failure screen that grants scrap. It sets no level fields and adds no enemies, so
        /// dialogueScreens is the only node state it changes. inSeed is used only for the
        /// InitDialogue call in the scrap outcome.
        /// </summary>
        public void NodeFreeCS(Game1 inGame, int inSeed)
        {
            
            // First screen added. Its single option branches to one of the two screens added after
            // it.
            CampaignDialogueData homePortDialogueData = new CampaignDialogueData();
            homePortDialogueData.eventDescription = "You have discovered what appears to be an abandoned Command Ship.";

            CampaignDialogueOption deploySalvageCrewOption = new CampaignDialogueOption();
            deploySalvageCrewOption.optionText = "1. Send a boarding party to investigate";
            deploySalvageCrewOption.resultType = "changeScreen";
            // Screens 1 and 2 get 0.5 each, so the two values sum to 1. Screen 1 is the
            // ship-granted screen and screen 2 the scrap screen, because both are appended below
            // in that order.
            deploySalvageCrewOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.5f));
            deploySalvageCrewOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 0.5f));



            homePortDialogueData.dialogueOptions.Add(deploySalvageCrewOption);
            dialogueScreens.Add(homePortDialogueData);



            // Second screen added, index 1 if the list began empty. The Command Ship joins the
            // fleet here.
            CampaignDialogueData cruiserShipyardDialogueData = new CampaignDialogueData();
            cruiserShipyardDialogueData.eventDescription = "The Command Ship is in working order, you successfully add it to your fleet.";

            CampaignDialogueOption option1 = new CampaignDialogueOption();
            option1.optionText = "1. Continue";
            option1.resultType = "continue";

            CampaignFleetUnit commandShipUnit = new CampaignFleetUnit();
            commandShipUnit.type = "CommandShip";
            // Starts at full health, read from the unit type table using the same type string. The
            // lookup must therefore know "CommandShip".
            commandShipUnit.currentHealth = inGame.LookupUnitTypeInfo(commandShipUnit.type).maxHealth;
            // The ID is taken from the game counter when the node is built, not when the option is
            // picked.
            commandShipUnit.id = inGame.NextNewCampaignUnitID();
            SubSystemBuilding cruiserShipyard = new SubSystemBuilding();
            // This shipyard comes preinstalled as a subsystem of the granted Command Ship.
            cruiserShipyard.type = "SCruiserShipyard";

            commandShipUnit.subSystemBuildings.Add(cruiserShipyard);
            // Granted when option1 is picked, together with the shipyard attached above.
            option1.unitsToGive.Add(commandShipUnit);

            CampaignBattleOutcome cShipBattle = new CampaignBattleOutcome();



            // The outcome is linked to option1 only through this copied value. option1 never sets
            // its triggerSet, so both carry the class default. If option1.triggerSet is ever
            // assigned, the assignment must come before this line or the two will differ.
            cShipBattle.triggerSet = option1.triggerSet;
            cShipBattle.reconDescription = "Empty sector";


            // Result dialogue for this outcome. It holds a single Continue option and no rewards.
            CampaignDialogueData emptyCShipBattleDialogueData = new CampaignDialogueData();

            emptyCShipBattleDialogueData.eventDescription = "Empty sector";
            CampaignDialogueOption optionemptyCShipBattleDialogueData1 = new CampaignDialogueOption();
            optionemptyCShipBattleDialogueData1.optionText = "1. Continue";
            optionemptyCShipBattleDialogueData1.resultType = "continue";
            emptyCShipBattleDialogueData.dialogueOptions.Add(optionemptyCShipBattleDialogueData1);


            cShipBattle.resultDialogueData.Add(emptyCShipBattleDialogueData);

             

            cruiserShipyardDialogueData.battleOutcomes.Add(cShipBattle);
            


            
            cruiserShipyardDialogueData.dialogueOptions.Add(option1);
            dialogueScreens.Add(cruiserShipyardDialogueData);




            // Third screen, index 2. The ship is scrapped for resources instead of being added to
            // the fleet.
            CampaignDialogueData cShipScrapDialogueData = new CampaignDialogueData();
            cShipScrapDialogueData.eventDescription = "The Command Ship is beyond repair, however you manage to salvage some useful scrap materials from it.";

            CampaignDialogueOption cShipScrapDialogueDataOption = new CampaignDialogueOption();
            cShipScrapDialogueDataOption.optionText = "1. Continue";
            cShipScrapDialogueDataOption.resultType = "continue";
            // Picking Continue grants 200 ore and 100 credits. The option text does not show these
            // amounts, unlike the bracketed totals used in NodeFreeShips1.
            cShipScrapDialogueDataOption.oreToGive = 200;
            cShipScrapDialogueDataOption.creditsToGive = 100;


            CampaignBattleOutcome cShipScrapBattle = new CampaignBattleOutcome();



            // Links to the scrap option by its default triggerSet, the same way cShipBattle links
            // to option1.
            cShipScrapBattle.triggerSet = cShipScrapDialogueDataOption.triggerSet;
            cShipScrapBattle.reconDescription = "Empty sector";



            CampaignDialogueData cShipScrapBattleDialogueData1 = new CampaignDialogueData();
            // Filled from the "battleResults1" template with argument 0 and this node's seed. It
            // is added to resultDialogueData before the Empty sector dialogue, and that order is
            // kept.
            cShipScrapBattleDialogueData1.InitDialogue(inGame, inSeed, "battleResults1", 0);


            cShipScrapBattle.resultDialogueData.Add(cShipScrapBattleDialogueData1);


            CampaignDialogueData emptyCShipScrapBattleDialogueData2 = new CampaignDialogueData();

            emptyCShipScrapBattleDialogueData2.eventDescription = "Empty sector";
            CampaignDialogueOption optionemptyCShipScrapBattleDialogueData2 = new CampaignDialogueOption();
            optionemptyCShipScrapBattleDialogueData2.optionText = "1. Continue";
            optionemptyCShipScrapBattleDialogueData2.resultType = "continue";
            emptyCShipScrapBattleDialogueData2.dialogueOptions.Add(optionemptyCShipScrapBattleDialogueData2);


            cShipScrapBattle.resultDialogueData.Add(emptyCShipScrapBattleDialogueData2);



            cShipScrapDialogueData.battleOutcomes.Add(cShipScrapBattle);

            // The option is added after the outcome, but the two are still joined only through
            // triggerSet.
            cShipScrapDialogueData.dialogueOptions.Add(cShipScrapDialogueDataOption);
            dialogueScreens.Add(cShipScrapDialogueData);
            
        }
        /// <summary>
        /// Builds a skirmish node around a scrap field. It sets the level, picks one of seven
        /// factions from inSeed and builds that faction's enemy fleet. It then appends five screens
        /// in order: the scrap-field prompt (0), salvaged fighters (1), refinery salvage (2), the
        /// faction encounter (3) and a battle results screen (4). The player's fleet and character
        /// relationships are read at build time and shape both the branch odds and the encounter.
        /// </summary>
        public void NodeFreeShips1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "freeShips1";
            this.levelSystemWidth = 3200000;
            this.levelSystemLength = 3200000;
            levelType = 1;
           
            // Called after the level type and size are set and before the supply, flagship and
            // position fields below are written.
            this.SetupStore(inGame);

            // The node opens without the flagship or the Command Ship. The toll-refusal path of
            // the battle option turns the flagship back on.
            this.allowFlagship = false;
            this.allowCommandShip = false;

            this.hasLimitedSupplyAmount = true;
            // Only "normal" and "hard" get the tighter cap of 100. Any other difficulty string
            // falls through to 125.
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                limitedSupplyAmount = 100;
            }
            else
            {
                limitedSupplyAmount = 125;
            }
            // Player portal sits at (1,000,000, 0, 1,000,000), and the spawn is 100,000 closer to
            // the origin on both X and Z. The battle option on screen 3 replaces both positions.
            hasCustomPortalPosition = true;
            portalPosition = new Vector3(1000000, 0, 1000000);
            hasCustomSpawnPosition = true;
             spawnPosition = new Vector3(900000, 0, 900000);

             // Seeded by inSeed, so the same seed picks the same faction every time the node is
             // built.
             Random rand = new Random(inSeed);

             // Seven candidate factions, each with weight 10, for a total of 70.
             List<CampaignNodeChance> factionChances = new List<CampaignNodeChance>();

             CampaignNodeChance chance1 = new CampaignNodeChance();
             chance1.nodeType = "fire hawks";
             chance1.chances = 10;
             factionChances.Add(chance1);

             chance1 = new CampaignNodeChance();
             chance1.nodeType = "corsair's bastion";
             chance1.chances = 10;
             factionChances.Add(chance1);


             chance1 = new CampaignNodeChance();
             chance1.nodeType = "wreckers league";
             chance1.chances = 10;
             factionChances.Add(chance1);

             chance1 = new CampaignNodeChance();
             chance1.nodeType = "alpha exiles";
             chance1.chances = 10;
             factionChances.Add(chance1);

             chance1 = new CampaignNodeChance();
             chance1.nodeType = "robotic mining corp";
             chance1.chances = 10;
             factionChances.Add(chance1);

             chance1 = new CampaignNodeChance();
             chance1.nodeType = "shipyard corp";
             chance1.chances = 10;
             factionChances.Add(chance1);

             chance1 = new CampaignNodeChance();
             chance1.nodeType = "tech corp";
             chance1.chances = 10;
             factionChances.Add(chance1);

             // This default is kept only if the loop below matches nothing.
             string chosenFaction = "fire hawks";

             int chanceTotal = 0;
             for (int i = 0; i < factionChances.Count; i++)
             {
                 chanceTotal += factionChances[i].chances;
             }
             // Random.Next(0, 70) returns a value from 0 to 69. The loop adds weights until the
             // draw is at or below the running total. A draw of 25 passes totals 10 and 20 and
             // stops at 30, on the third entry, "wreckers league". A draw of 10 stops on the first
             // entry, because 10 <= 10.
             int randChance = rand.Next(0, chanceTotal);
             int currentChanceTotal = 0;
             for (int i = 0; i < factionChances.Count; i++)
             {
                 currentChanceTotal += factionChances[i].chances;
                 if (randChance <= currentChanceTotal)
                 {
                     chosenFaction = factionChances[i].nodeType;
                     // Setting i to Count ends the loop after the first match.
                     i = factionChances.Count;
                 }
             }


             // Walks backwards so that RemoveAt does not shift an entry that has not been checked
             // yet. Every entry with the chosen name is removed.
             for (int i = factionChances.Count - 1; i >= 0; i--)
             {
                 if (factionChances[i].nodeType == chosenFaction)
                 {
                     factionChances.RemoveAt(i);
                 }
             }

             chanceTotal = 0;
             for (int i = 0; i < factionChances.Count; i++)
             {
                 chanceTotal += factionChances[i].chances;
             }
             randChance = rand.Next(0, chanceTotal);
             currentChanceTotal = 0;

             string inFactionNameCaps = GetFactionNameCaps(chosenFaction);

             CampaignFleetData enemyFleet1 = new CampaignFleetData();
             enemyFleet1.owner = "enemy1";
             
             // These four faction names make the fleet "union". The three corp names, and any
             // other value, make it "empire".
             if (chosenFaction == "fire hawks" || chosenFaction == "corsair's bastion" || chosenFaction == "wreckers league" || chosenFaction == "alpha exiles")
             {
                 enemyFleet1.faction = "union";
             }
             else
             {
                 enemyFleet1.faction = "empire";
             }
             
             // Team 2 with owner "enemy1". The battle option later names this owner in its
             // enemiesList.
             enemyFleet1.team = 2;
             enemyFleet1.color = Color.Red;


             enemyFleet1.scoutsEnabled = false;
             enemyFleet1.campaignRushOverride = true;
             enemyFleet1.confrontationIncrease = 4f;

             enemyFleet1.hasCustomPortalPosition = true;
             // The enemy portal mirrors the player's on the X axis, at (-1,000,000, 0, 1,000,000).
             enemyFleet1.customPortalPosition = new Vector3(-1000000, 0, 1000000);


             // The makeup comes from the shared builder, with chosenFaction, 40 as the fourth
             // argument and the node seed. The fleet's composition therefore depends on the
             // faction picked above.
             enemyFleet1.fleetMakeup = GetDefaultFleetMakeup(inGame, chosenFaction, true, 40, 1.0f, 3, true, true, 0, 0.0f, 0, Vector3.Zero, inSeed);

            

             // Added to enemyPlayers, so this fleet belongs to the node itself and not to one
             // option.
             enemyPlayers.Add(enemyFleet1);
             

            // True when any fleet unit of type "FRefinery1" is attached to the flagship. A
            // refinery that is not attached does not count. It is read once here, so the branch
            // odds below reflect the fleet at build time.
            bool hasRefinery = false;
             for (int u = 0; u < inGame.campaignData.campaignFleetData.fleetUnits.Count; u++)
                        {
                            if (inGame.campaignData.campaignFleetData.fleetUnits[u].type == "FRefinery1" && inGame.campaignData.campaignFleetData.fleetUnits[u].isAttachedToFlagship == true)
                            {
                                hasRefinery = true;
                            }
                        }

             
             // True when any character in the campaign data has a relationship above 0; zero or
             // negative values leave it false. The check covers all characters, not just
             // chosenFaction. It selects the friendly or the toll version of the encounter on
             // screen 3.
             bool hasFriendlyRelationship = false;
             for (int p = 0; p < inGame.campaignData.characters.Count; p++)
             {
                 if (inGame.campaignData.characters[p].relationship > 0)
                 {
                     hasFriendlyRelationship = true;
                 }
             }


             // Screen 0, the scrap-field prompt.
             CampaignDialogueData boutDialogueData2 = new CampaignDialogueData();
             boutDialogueData2.eventDescription = "We have discovered a scrap field. It seems that a large battle must have happened here not too long ago.";

             CampaignDialogueOption bOption1 = new CampaignDialogueOption();
             bOption1.optionText = "1. Investigate the wreckage";
             bOption1.resultType = "changeScreen";
             // With a refinery, screens 1, 2 and 3 get 0.3, 0.3 and 0.4. Without one, screen 2,
             // the refinery salvage, is left out and screens 1 and 3 get 0.5 each. Both sets sum
             // to 1.
             if (hasRefinery == true)
             {
                 bOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.3f));
                 bOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 0.3f));
                 bOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 0.4f));
   
             }
             else
             {
                 bOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.5f));
                 bOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 0.5f));
             }

             // Second choice on screen 0. It uses result type "continue" and carries no rewards or
             // next screens.
             CampaignDialogueOption bOption2 = new CampaignDialogueOption();
             bOption2.optionText = "2. Ignore it and move on";
             bOption2.resultType = "continue";


             boutDialogueData2.dialogueOptions.Add(bOption1);
             boutDialogueData2.dialogueOptions.Add(bOption2);
             dialogueScreens.Add(boutDialogueData2);




             // Screen 1: two damaged fighter groups join the fleet.
             CampaignDialogueData boutDialogueData3 = new CampaignDialogueData();
             boutDialogueData3.eventDescription = "We have found some damaged but functional ships and added them to our fleet.";


             CampaignDialogueOption bOption3 = new CampaignDialogueOption();
             bOption3.optionText = "1. Continue [Fighter Group x 2]";
             bOption3.resultType = "continue";

             // Builds two separate groups, each with its own ID and its own selection objects.
             for (int z = 0; z < 2; z++)
             {
                 UnitTypeInfo unitType = inGame.LookupUnitTypeInfo("UFighterGroup");
                 CampaignFleetUnit fleetUnit1 = new CampaignFleetUnit();
                 fleetUnit1.type = "UFighterGroup";
                 // Half health. Each selection object gets an equal share: with maxHealth 400 and
                 // 4 selection objects, the group has 200 and each object 50.
                 fleetUnit1.currentHealth = unitType.maxHealth * 0.5f;

                 // A new list is assigned so the loop below fills it from empty.
                 fleetUnit1.selectionObjects = new List<CampaignFleetUnit>();
                 fleetUnit1.id = inGame.NextNewCampaignUnitID();
                 for (int i = 0; i < unitType.numSelectionObjects; i++)
                 {
                     CampaignFleetUnit selectionObject = new CampaignFleetUnit();
                     selectionObject.type = unitType.selectionObjectType;
                     selectionObject.currentHealth = fleetUnit1.currentHealth / unitType.numSelectionObjects;
                     fleetUnit1.selectionObjects.Add(selectionObject);
                 }

                 bOption3.unitsToGive.Add(fleetUnit1);
             }





             // Outcome tied to bOption3 through its triggerSet, with a single Empty sector result.
             CampaignBattleOutcome bOption3Battle = new CampaignBattleOutcome();



             bOption3Battle.triggerSet = bOption3.triggerSet;
             bOption3Battle.reconDescription = "Empty sector";


             CampaignDialogueData emptyBOption3BattleDialogueData = new CampaignDialogueData();

             emptyBOption3BattleDialogueData.eventDescription = "Empty sector";
             CampaignDialogueOption optionEmptyBOption3BattleDialogueData1 = new CampaignDialogueOption();
             optionEmptyBOption3BattleDialogueData1.optionText = "1. Continue";
             optionEmptyBOption3BattleDialogueData1.resultType = "continue";
             emptyBOption3BattleDialogueData.dialogueOptions.Add(optionEmptyBOption3BattleDialogueData1);


             bOption3Battle.resultDialogueData.Add(emptyBOption3BattleDialogueData);


             

             boutDialogueData3.battleOutcomes.Add(bOption3Battle);

             boutDialogueData3.dialogueOptions.Add(bOption3);
             dialogueScreens.Add(boutDialogueData3);










             // Screen 2: reachable only from the refinery branch of screen 0.
             CampaignDialogueData boutDialogueData4 = new CampaignDialogueData();
             boutDialogueData4.eventDescription = "Using our refinery module, we have managed to salvage some credits and ore from the wreckage.";


             CampaignDialogueOption bOption4 = new CampaignDialogueOption();
             bOption4.optionText = "1. Continue [+500 ore +300 credits]";
             bOption4.resultType = "continue";
             // These amounts match the bracket in the option text, so the two must be changed
             // together.
             bOption4.oreToGive = 500;
             bOption4.creditsToGive = 300;

             CampaignBattleOutcome bOption4Battle = new CampaignBattleOutcome();



             


             bOption4Battle.triggerSet = bOption4.triggerSet;
             bOption4Battle.reconDescription = "Empty sector";

            CampaignDialogueData bOption4BattleDialogueData1 = new CampaignDialogueData();
             // Same "battleResults1" template with argument 0, listed before the Empty sector
             // dialogue as in the other outcomes.
             bOption4BattleDialogueData1.InitDialogue(inGame, inSeed, "battleResults1", 0);


             bOption4Battle.resultDialogueData.Add(bOption4BattleDialogueData1);


             CampaignDialogueData emptyBOption4BattleDialogueData = new CampaignDialogueData();

             emptyBOption4BattleDialogueData.eventDescription = "Empty sector";
             CampaignDialogueOption optionEmptyBOption4BattleDialogueData1 = new CampaignDialogueOption();
             optionEmptyBOption4BattleDialogueData1.optionText = "1. Continue";
             optionEmptyBOption4BattleDialogueData1.resultType = "continue";
             emptyBOption4BattleDialogueData.dialogueOptions.Add(optionEmptyBOption4BattleDialogueData1);


             bOption4Battle.resultDialogueData.Add(emptyBOption4BattleDialogueData);

             
             

             boutDialogueData4.battleOutcomes.Add(bOption4Battle);



             boutDialogueData4.dialogueOptions.Add(bOption4);
             dialogueScreens.Add(boutDialogueData4);



             // Screen 3, the faction encounter. Its text is picked first by friendliness and then
             // by chosenFaction. Each of the seven names has one block in each branch; a name
             // outside that list would leave eventDescription unset here.
             CampaignDialogueData boutDialogueData5 = new CampaignDialogueData();

            // The friendly text offers a reward for leaving, and it matches the rewards set on
            // boutOption2 below.
            if (hasFriendlyRelationship == true)
            {
                if (chosenFaction == "fire hawks")
                {
                    boutDialogueData5.eventDescription = "Your reinforcements have arrived too late... wait you say you're with the Union? Well, how about you keep on moving while we clean up here. We'll give you some spare ships if you don't interfere.";
                    boutDialogueData5.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
                }
                if (chosenFaction == "corsair's bastion")
                {
                    boutDialogueData5.eventDescription = "The Corsair's Bastion has claimed this sector. Go away and we'll pay you.";
                    boutDialogueData5.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
                }
                if (chosenFaction == "wreckers league")
                {
                    boutDialogueData5.eventDescription = "The Wreckers League has claimed this sector and we're going to salvage anything of value. We'll send some ore to you if you leave this scrap field to us.";
                    boutDialogueData5.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
                }
                if (chosenFaction == "alpha exiles")
                {
                    boutDialogueData5.eventDescription = "This scrap field could contain vital resources for our campaign. Leave it to us and we'll give you some credits.";
                    boutDialogueData5.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";
                }

                if (chosenFaction == "robotic mining corp")
                {
                    boutDialogueData5.eventDescription = "This sector has been claimed by the Robotic Mining Corporation. You may collect surplus ore in exchange for a temporary truce.";
                    boutDialogueData5.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";
                }
                if (chosenFaction == "shipyard corp")
                {
                    boutDialogueData5.eventDescription = "Look at all this scrap. It may look like we just brutally put down a rival corporation, but this is all a routine training accident. Not that our ships ever crash, they're very well designed.... Uh look, just forget what you saw here and we'll give you some free ships.";
                    boutDialogueData5.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]";
                }
                if (chosenFaction == "tech corp")
                {
                    boutDialogueData5.eventDescription = "Our latest superweapon had a slight malfunction and exploded. Move on and let us pick up the pieces and we'll pay you some credits.";
                    boutDialogueData5.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";
                }

            }
            else
            {


                // Toll text. In this case boutOption2 becomes the 150-credit payment.
                if (chosenFaction == "fire hawks")
                {
                    boutDialogueData5.eventDescription = "Your reinforcements have arrived too late... wait you say you're with the Union? You're not the ones we were fighting. Well, I guess it doesn't matter we'll fight you too, unless you pay the toll.";
                    boutDialogueData5.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
                }
                if (chosenFaction == "corsair's bastion")
                {
                    boutDialogueData5.eventDescription = "The Corsair's Bastion has claimed this sector. You can pass through if you pay the toll.";
                    boutDialogueData5.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
                }
                if (chosenFaction == "wreckers league")
                {
                    boutDialogueData5.eventDescription = "The Wreckers League has claimed this sector and we're going to salvage anything of value. Passing through will interrupt our work so you'll need to compensate us.";
                    boutDialogueData5.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
                }
                if (chosenFaction == "alpha exiles")
                {
                    boutDialogueData5.eventDescription = "The Alpha Exiles emerge victorious once again, shall we fight your fleet as well or will you pay tribute to us?";
                    boutDialogueData5.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";
                }
                if (chosenFaction == "robotic mining corp")
                {
                    boutDialogueData5.eventDescription = "This sector has been claimed by the Robotic Mining Corporation. Intruders must pay the fine.";
                    boutDialogueData5.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";
                }
                if (chosenFaction == "shipyard corp")
                {
                    boutDialogueData5.eventDescription = "We've been expanding our territory into this sector. Our corporation just destroyed a barbaric pirate fleet and we've got enough ships left to do the same to you, unless you prove that you're more reasonable.";
                    boutDialogueData5.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]";
                }
                if (chosenFaction == "tech corp")
                {
                    boutDialogueData5.eventDescription = "Looks like you'll need to pass by our fleet to get to the next sector. Since I'm feeling especially generous, you can pass safely for only a small fee.";
                    boutDialogueData5.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";
                }


            }

             

             // Battle option against "enemy1", the owner of enemyFleet1 and of the toll fleet
             // added below.
             CampaignDialogueOption boutOption1 = new CampaignDialogueOption();
             boutOption1.optionText = "1. The sector belongs to the Interstellar Union now. (Battle)";
            boutOption1.resultType = "battle";
             // Trigger set 1 links this option to boutBattle and boutBattle2, which both copy it.
             boutOption1.triggerSet = 1;
             boutOption1.enemiesList.Add("enemy1");

             // The friendly case keeps half salvage. The toll case raises both multipliers to 1
             // below.
             boutOption1.salvagesCreditsMultiplier = 0.5f;
             boutOption1.salvagesOreMultiplier = 0.5f;

             // Both positions are replaced for this battle: the portal moves to (0, 0, -1,000,000)
             // and the spawn to (0, 0, -800,000).
             boutOption1.changePortalPosition = true;
             boutOption1.portalPosition = new Vector3(0, 0, -1000000);

             boutOption1.changeSpawnPosition = true;
             boutOption1.spawnPosition = new Vector3(0, 0, -800000);

             // Refusing the toll lifts the supply cap and lets the flagship join. It also restores
             // full salvage, moves the spawn, and adds a second enemy fleet sized from the
             // player's own fleet.
             if (hasFriendlyRelationship == false)
             {
                 boutOption1.changeLimitedSupplyAmount = true;
                 boutOption1.newHasLimitedSupplyAmount = false;
                 boutOption1.changeAllowFlagship = true;
                 boutOption1.allowFlagship = true;

                 boutOption1.salvagesCreditsMultiplier = 1f;
                 boutOption1.salvagesOreMultiplier = 1f;

                 // This overwrites the spawn set above. In this case the player spawns at
                 // (1,000,000, 0, 500,000), while the portal stays at (0, 0, -1,000,000).
                 boutOption1.changeSpawnPosition = true;
                 boutOption1.spawnPosition = new Vector3(1000000, 0, 500000);

                 // Sums the campaign credit cost of every fleet unit that is neither a flagship
                 // module nor the Command Ship. An empty fleet gives 0.
                 float fleetCost = 0;
                 for (int f = 0; f < inGame.campaignData.campaignFleetData.fleetUnits.Count; f++)
                 {
                     if (inGame.campaignData.campaignFleetData.fleetUnits[f].isFlagshipModule == false && inGame.campaignData.campaignFleetData.fleetUnits[f].type != "CommandShip")
                     {
                         UnitTypeInfo fleetUnitType = inGame.LookupUnitTypeInfo(inGame.campaignData.campaignFleetData.fleetUnits[f].type);
                         fleetCost += fleetUnitType.baseCostCreditsCampaign;
                     }
                 }
                 // The sum is scaled to 10%, then to 40% of that if it is over 2, then capped at
                 // 5000. A fleet worth 30,000 gives 3,000, then 1,200. A fleet worth 15 gives 1.5,
                 // which is not over 2 and stays. A fleet worth 200,000 gives 20,000, then 8,000,
                 // which is capped at 5000.
                 fleetCost *= 0.1f;
                 if (fleetCost > 2)
                 {
                     fleetCost *= 0.4f;
                 }
                 if (fleetCost > 5000)
                 {
                     fleetCost = 5000;
                 }

                 // The toll fleet shares owner "enemy1" and team 2 with enemyFleet1. It is always
                 // "union", whatever chosenFaction is, though its makeup still uses chosenFaction.
                 CampaignFleetData tollEnemyFleet = new CampaignFleetData();
                 tollEnemyFleet.owner = "enemy1";
                 tollEnemyFleet.faction = "union";
                 tollEnemyFleet.team = 2;
                 tollEnemyFleet.color = Color.Red;

                 tollEnemyFleet.scoutsEnabled = false;
                 tollEnemyFleet.campaignRushOverride = true;
                 tollEnemyFleet.confrontationIncrease = 4f;

                 // The cast to int truncates, so 1,200.7 becomes 1,200. The result is appended to
                 // the fleet's existing makeup list with AddRange.
                 tollEnemyFleet.fleetMakeup.AddRange(GetDefaultFleetMakeup(inGame, chosenFaction, true, (int)fleetCost, 1.0f, 3, true, true, 0, 0.0f, 0, Vector3.Zero, inSeed));

                 // This fleet goes into the option's enemyUnitsToAdd and not into enemyPlayers, so
                 // it is attached only to this option.
                 boutOption1.enemyUnitsToAdd.Add(tollEnemyFleet);
             }

             // Choosing to fight costs -3 relationship with chosenFaction in both branches.
             CampaignFactionAffect battleFactionAffect = new CampaignFactionAffect();
             battleFactionAffect.factionName = chosenFaction;
             battleFactionAffect.relationshipChange = -3;
             boutOption1.factionAffects.Add(battleFactionAffect);

            
            // Second option. Its text and reward depend on the same two checks as the screen text.
            CampaignDialogueOption boutOption2 = new CampaignDialogueOption();
            boutOption2.optionText = "2. We'll let you have this sector";
             if (hasFriendlyRelationship == true)
             {
                 // Fire hawks and shipyard corp give two full-health advanced fighter groups.
                 // Wreckers league and robotic mining corp give 500 ore. Corsair's bastion, alpha
                 // exiles and tech corp give 250 credits.
                 if (chosenFaction == "fire hawks")
                 {
                     boutOption2.optionText = "2. We'll let you have this sector [Advanced Fighter Group x 2]";

                     UnitTypeInfo advancedFighterGroupUnitType = inGame.LookupUnitTypeInfo("UAdvancedFighterGroup1");
                     CampaignFleetUnit fleetUnit2 = new CampaignFleetUnit();
                     fleetUnit2.type = advancedFighterGroupUnitType.type;
                     // Full health, unlike the half-health salvaged fighters of screen 1. The type
                     // string is read back from the looked-up info.
                     fleetUnit2.currentHealth = advancedFighterGroupUnitType.maxHealth;

                     fleetUnit2.selectionObjects = new List<CampaignFleetUnit>();
                     fleetUnit2.id = inGame.NextNewCampaignUnitID();
                     for (int i = 0; i < advancedFighterGroupUnitType.numSelectionObjects; i++)
                     {
                         CampaignFleetUnit selectionObject = new CampaignFleetUnit();
                         selectionObject.type = advancedFighterGroupUnitType.selectionObjectType;
                         selectionObject.currentHealth = fleetUnit2.currentHealth / advancedFighterGroupUnitType.numSelectionObjects;
                         fleetUnit2.selectionObjects.Add(selectionObject);
                     }

                     boutOption2.unitsToGive.Add(fleetUnit2);


                     // The second group is built the same way and gets its own ID.
                     CampaignFleetUnit fleetUnit3 = new CampaignFleetUnit();
                     fleetUnit3.type = advancedFighterGroupUnitType.type;
                     fleetUnit3.currentHealth = advancedFighterGroupUnitType.maxHealth;

                     fleetUnit3.selectionObjects = new List<CampaignFleetUnit>();
                     fleetUnit3.id = inGame.NextNewCampaignUnitID();
                     for (int i = 0; i < advancedFighterGroupUnitType.numSelectionObjects; i++)
                     {
                         CampaignFleetUnit selectionObject = new CampaignFleetUnit();
                         selectionObject.type = advancedFighterGroupUnitType.selectionObjectType;
                         selectionObject.currentHealth = fleetUnit3.currentHealth / advancedFighterGroupUnitType.numSelectionObjects;
                         fleetUnit3.selectionObjects.Add(selectionObject);
                     }

                     boutOption2.unitsToGive.Add(fleetUnit3);
                 }
                 if (chosenFaction == "corsair's bastion")
                 {
                     boutOption2.optionText = "2. We'll let you have this sector [+250 credits]";
                     boutOption2.creditsToGive = 250;
                 }
                 if (chosenFaction == "wreckers league")
                 {
                     boutOption2.optionText = "2. We'll let you have this sector [+500 ore]";
                     boutOption2.oreToGive = 500;
                 }
                 if (chosenFaction == "alpha exiles")
                 {
                     boutOption2.optionText = "2. We'll let you have this sector [+250 credits]";
                     boutOption2.creditsToGive = 250;
                 }

                 if (chosenFaction == "robotic mining corp")
                 {
                     boutOption2.optionText = "2. We'll let you have this sector [+500 ore]";
                     boutOption2.oreToGive = 500;
                 }
                 if (chosenFaction == "shipyard corp")
                 {
                     boutOption2.optionText = "2. We'll let you have this sector [Advanced Fighter Group x 2]";

                     // Same two-group grant as the fire hawks block, built the same way.
                     UnitTypeInfo advancedFighterGroupUnitType = inGame.LookupUnitTypeInfo("UAdvancedFighterGroup1");
                     CampaignFleetUnit fleetUnit2 = new CampaignFleetUnit();
                     fleetUnit2.type = advancedFighterGroupUnitType.type;
                     fleetUnit2.currentHealth = advancedFighterGroupUnitType.maxHealth;

                     fleetUnit2.selectionObjects = new List<CampaignFleetUnit>();
                     fleetUnit2.id = inGame.NextNewCampaignUnitID();
                     for (int i = 0; i < advancedFighterGroupUnitType.numSelectionObjects; i++)
                     {
                         CampaignFleetUnit selectionObject = new CampaignFleetUnit();
                         selectionObject.type = advancedFighterGroupUnitType.selectionObjectType;
                         selectionObject.currentHealth = fleetUnit2.currentHealth / advancedFighterGroupUnitType.numSelectionObjects;
                         fleetUnit2.selectionObjects.Add(selectionObject);
                     }

                     boutOption2.unitsToGive.Add(fleetUnit2);


                     CampaignFleetUnit fleetUnit3 = new CampaignFleetUnit();
                     fleetUnit3.type = advancedFighterGroupUnitType.type;
                     fleetUnit3.currentHealth = advancedFighterGroupUnitType.maxHealth;

                     fleetUnit3.selectionObjects = new List<CampaignFleetUnit>();
                     fleetUnit3.id = inGame.NextNewCampaignUnitID();
                     for (int i = 0; i < advancedFighterGroupUnitType.numSelectionObjects; i++)
                     {
                         CampaignFleetUnit selectionObject = new CampaignFleetUnit();
                         selectionObject.type = advancedFighterGroupUnitType.selectionObjectType;
                         selectionObject.currentHealth = fleetUnit3.currentHealth / advancedFighterGroupUnitType.numSelectionObjects;
                         fleetUnit3.selectionObjects.Add(selectionObject);
                     }

                     boutOption2.unitsToGive.Add(fleetUnit3);
                 }
                 if (chosenFaction == "tech corp")
                 {
                     boutOption2.optionText = "2. We'll let you have this sector [+250 credits]";
                     boutOption2.creditsToGive = 250;
                 }
             }
             else
             {
                 // Toll version: the option asks for 150 credits through the condition below and
                 // adds +2 relationship with chosenFaction.
                 boutOption2.optionText = "1. Pay the toll (150 credits)";

                 boutOption2.resultType = "changeScreen";
                 CampaignFactionAffect factionAffect = new CampaignFactionAffect();
                 factionAffect.factionName = chosenFaction;
                 factionAffect.relationshipChange = 2;
                 boutOption2.factionAffects.Add(factionAffect);

                 // A spendCredits condition for 150, matching the amount in the option text, so
                 // the two must be changed together.
                 CampaignDialogueCondition condition1 = new CampaignDialogueCondition();
                 condition1.type = "spendCredits";
                 condition1.creditsToSpend = 150;
                 boutOption2.conditions.Add(condition1);
             }

             // Set after both branches, so this option always ends with result type "continue".
             boutOption2.resultType = "continue";

             // Names screen 1 with a value of 0.
             boutOption2.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0));


             // +2 relationship with chosenFaction is added on every path, after any affects added
             // in the branch above.
             CampaignFactionAffect factionAffect1 = new CampaignFactionAffect();
             factionAffect1.factionName = chosenFaction;
             factionAffect1.relationshipChange = 2;
             boutOption2.factionAffects.Add(factionAffect1);
             




             // The battle option is added first, so it is listed before boutOption2.
             boutDialogueData5.dialogueOptions.Add(boutOption1);

             

             // Victory outcome. It shares the battle option's trigger set and adds the
             // "victoryConditions" entry, which is the only field that sets it apart from
             // boutBattle2.
             CampaignBattleOutcome boutBattle = new CampaignBattleOutcome();

             
             boutBattle.triggerSet = boutOption1.triggerSet;
             boutBattle.reconDescription = "Empty sector";
             boutBattle.outcomeConditionTriggers.Add("victoryConditions");


             CampaignDialogueData battleMessageDialogueData = new CampaignDialogueData();
             // Message template "battleResultsMessage1" with argument 6 and the node seed. It is
             // placed first in both outcomes.
             battleMessageDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 6);


             boutBattle.resultDialogueData.Add(battleMessageDialogueData);


             CampaignDialogueData battDialFinished = new CampaignDialogueData();

             // Shown after the message template. The Empty sector dialogue follows it.
             battDialFinished.eventDescription = "You have destroyed the enemy fleet.";
            CampaignDialogueOption optionbattDialFinished1 = new CampaignDialogueOption();
            optionbattDialFinished1.optionText = "1. Continue";
            optionbattDialFinished1.resultType = "continue";
            battDialFinished.dialogueOptions.Add(optionbattDialFinished1);

            boutBattle.resultDialogueData.Add(battDialFinished);


            // The variable is reused for a new object; the dialogue added above stays in the list.
            battDialFinished = new CampaignDialogueData();

            battDialFinished.eventDescription = "Empty sector";
            CampaignDialogueOption optionbattDialFinished2 = new CampaignDialogueOption();
            optionbattDialFinished2.optionText = "1. Continue";
            optionbattDialFinished2.resultType = "continue";
            battDialFinished.dialogueOptions.Add(optionbattDialFinished2);

            boutBattle.resultDialogueData.Add(battDialFinished);



             // Failure outcome: same trigger set, no condition triggers, and a failure line in
             // place of the victory line.
             CampaignBattleOutcome boutBattle2 = new CampaignBattleOutcome();


             boutBattle2.triggerSet = boutOption1.triggerSet;
             boutBattle2.reconDescription = "Empty sector";

             
             

             CampaignDialogueData battleMessageDialogueData2 = new CampaignDialogueData();
             battleMessageDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 6);


             boutBattle2.resultDialogueData.Add(battleMessageDialogueData2);


             CampaignDialogueData battDialFinished2 = new CampaignDialogueData();

             battDialFinished2.eventDescription = "You failed to destroy the enemy fleet.";
            CampaignDialogueOption optionbattDialFinished3 = new CampaignDialogueOption();
            optionbattDialFinished3.optionText = "1. Continue";
            optionbattDialFinished3.resultType = "continue";
            battDialFinished2.dialogueOptions.Add(optionbattDialFinished3);

            boutBattle2.resultDialogueData.Add(battDialFinished2);



            battDialFinished2 = new CampaignDialogueData();

            battDialFinished2.eventDescription = "Empty sector";
            CampaignDialogueOption optionbattDialFinished4 = new CampaignDialogueOption();
            optionbattDialFinished4.optionText = "1. Continue";
            optionbattDialFinished4.resultType = "continue";
            battDialFinished2.dialogueOptions.Add(optionbattDialFinished4);

            boutBattle2.resultDialogueData.Add(battDialFinished2);



            // The victory outcome is added before the failure outcome.
            boutDialogueData5.battleOutcomes.Add(boutBattle);
            boutDialogueData5.battleOutcomes.Add(boutBattle2);


             
             boutDialogueData5.dialogueOptions.Add(boutOption2);




             dialogueScreens.Add(boutDialogueData5);



            // Screen 4, filled from "battleResults1" with argument 0. No options are added to it
            // here.
            CampaignDialogueData boutDialogueData6 = new CampaignDialogueData();

            boutDialogueData6.InitDialogue(inGame, inSeed, "battleResults1", 0);



            dialogueScreens.Add(boutDialogueData6);
            
        }

        /// <summary>
        /// Builds a fighters-only skirmish. It uses a smaller 1,600,000 level and a union fleet of
        /// fighter groups whose shares grow with this node's index. It appends four screens: the
        /// encounter (0), being spotted (1), sneaking past (2) and battle results (3). Unlike
        /// NodeFreeShips1, it draws no random numbers itself; inSeed is only passed on to
        /// InitDialogue.
        /// </summary>
        public void NodeAsteroidFleet1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "asteroidBattle";
            this.levelSystemWidth = 1600000;
            this.levelSystemLength = 1600000;
            levelType = 1;

           
            // Matches the screen text: only fighters may be sent into battle here.
            this.allowFrigates = false;
            this.allowCruisers = false;
           



            CampaignFleetData enemyFleet1 = new CampaignFleetData();
            enemyFleet1.owner = "enemy1";
            enemyFleet1.faction = "union";
            enemyFleet1.team = 2;
            enemyFleet1.color = Color.Red;

            // Placeholder; every branch below replaces it before use.
            CampaignFleetMakeup unitType1 = new CampaignFleetMakeup();
            // Makeup shares rise with the node index. Below 10, both groups get 0.3; from 10 to 15
            // they get 0.4; from 16 up they get 0.5. For example, index 12 gives 0.4 each.
            if (this.index < 10)
            {
                unitType1 = new CampaignFleetMakeup();
                unitType1.type = "UFighterGroup";
                unitType1.percent = 0.3f;
                enemyFleet1.fleetMakeup.Add(unitType1);

                unitType1 = new CampaignFleetMakeup();
                unitType1.type = "UHeavyFighterGroup";
                unitType1.percent = 0.3f;
                enemyFleet1.fleetMakeup.Add(unitType1);
            }
            else if (this.index < 16)
            {
                unitType1 = new CampaignFleetMakeup();
                unitType1.type = "UFighterGroup";
                unitType1.percent = 0.4f;
                enemyFleet1.fleetMakeup.Add(unitType1);

                unitType1 = new CampaignFleetMakeup();
                unitType1.type = "UHeavyFighterGroup";
                unitType1.percent = 0.4f;
                enemyFleet1.fleetMakeup.Add(unitType1);
            }
            else
            {
                unitType1 = new CampaignFleetMakeup();
                unitType1.type = "UFighterGroup";
                unitType1.percent = 0.5f;
                enemyFleet1.fleetMakeup.Add(unitType1);

                unitType1 = new CampaignFleetMakeup();
                unitType1.type = "UHeavyFighterGroup";
                unitType1.percent = 0.5f;
                enemyFleet1.fleetMakeup.Add(unitType1);
            }

            // The only enemy fleet for this node, keyed by owner "enemy1".
            enemyPlayers.Add(enemyFleet1);


            CampaignDialogueData homePortDialogueData = new CampaignDialogueData();
            homePortDialogueData.eventDescription = "A small pirate fleet is patrolling nearby.\n\nA hazardous asteroid field in this sector makes warping in frigates or cruisers too dangerous, you will only be able to send fighters into battle in this sector.";

            CampaignDialogueOption option1 = new CampaignDialogueOption();
            option1.optionText = "1. Attack the enemy fleet";
            option1.resultType = "battle";
            // Trigger set 1 ties this attack option to homePortBattle below.
            option1.triggerSet = 1;
            option1.enemiesList.Add("enemy1");

            CampaignBattleOutcome homePortBattle = new CampaignBattleOutcome();
             


            homePortBattle.triggerSet = option1.triggerSet;
            homePortBattle.reconDescription = "Empty sector";


            CampaignDialogueData emptyHomePortBattleDialogueData = new CampaignDialogueData();
            // The "battleResults1" template with argument 0 comes first, then the Empty sector
            // dialogue.
            emptyHomePortBattleDialogueData.InitDialogue(inGame, inSeed, "battleResults1",0);
           


            homePortBattle.resultDialogueData.Add(emptyHomePortBattleDialogueData);


            emptyHomePortBattleDialogueData = new CampaignDialogueData();

            emptyHomePortBattleDialogueData.eventDescription = "Empty sector";
            CampaignDialogueOption optionemptyHomePortBattleDialogueData1 = new CampaignDialogueOption();
            optionemptyHomePortBattleDialogueData1.optionText = "1. Continue";
            optionemptyHomePortBattleDialogueData1.resultType = "continue";
            emptyHomePortBattleDialogueData.dialogueOptions.Add(optionemptyHomePortBattleDialogueData1);


            homePortBattle.resultDialogueData.Add(emptyHomePortBattleDialogueData);

            homePortDialogueData.battleOutcomes.Add(homePortBattle);



            homePortDialogueData.dialogueOptions.Add(option1);


            CampaignDialogueOption option2 = new CampaignDialogueOption();
            option2.optionText = "2. Attempt to sneak past the enemy fleet";
            option2.resultType = "changeScreen";
            // Screen 1 (spotted) gets 0.6 and screen 2 (slipped past) gets 0.4, so sneaking
            // succeeds with 0.4 of the weight.
            option2.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.6f));
            option2.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 0.4f));

            
            homePortDialogueData.dialogueOptions.Add(option2);
            CampaignDialogueOption option3 = new CampaignDialogueOption();
            option3.optionText = "3. Continue";
            option3.resultType = "continue";

            
            CampaignBattleOutcome homePortBattle2 = new CampaignBattleOutcome();



            // Keyed on option3's triggerSet, which is left at its default.
            homePortBattle2.triggerSet = option3.triggerSet;
            homePortBattle2.reconDescription = "Empty sector";


            CampaignDialogueData emptyHomePortBattle2DialogueData = new CampaignDialogueData();

            emptyHomePortBattle2DialogueData.eventDescription = "Empty sector";
            CampaignDialogueOption optionemptyHomePortBattle2DialogueData1 = new CampaignDialogueOption();
            optionemptyHomePortBattle2DialogueData1.optionText = "1. Continue";
            optionemptyHomePortBattle2DialogueData1.resultType = "continue";
            emptyHomePortBattle2DialogueData.dialogueOptions.Add(optionemptyHomePortBattle2DialogueData1);


            homePortBattle2.resultDialogueData.Add(emptyHomePortBattle2DialogueData);

            

            homePortDialogueData.battleOutcomes.Add(homePortBattle2);

            dialogueScreens.Add(homePortDialogueData);






            // Screen 1: the fleet is spotted, and its only option is a battle.
            CampaignDialogueData homePortDialogueData2 = new CampaignDialogueData();
            homePortDialogueData2.eventDescription = "The pirate fleet has spotted you, prepare for battle.";



            CampaignDialogueOption option6 = new CampaignDialogueOption();
            option6.optionText = "1. Battle";
            option6.resultType = "battle";
            option6.triggerSet = 1;
            option6.enemiesList.Add("enemy1");

            // Picking this option switches the level to the same type strings with levelType 2 and
            // a 3,200,000 square. That is double the 1,600,000 set for the node.
            option6.changeLevelType = true;
            option6.levelTypeString = "campaignSkirmish";
            option6.levelTypeString2 = "asteroidBattle";
            option6.levelSystemWidth = 3200000;
            option6.levelSystemLength = 3200000;
            option6.levelType = 2;

            
            CampaignBattleOutcome homePortBattle3 = new CampaignBattleOutcome();

            // Copies trigger set 1 from option6, tying this outcome to the forced battle.
            homePortBattle3.triggerSet = option6.triggerSet;
            homePortBattle3.reconDescription = "Empty sector";

            CampaignDialogueData emptyHomePortBattle3DialogueData = new CampaignDialogueData();

            emptyHomePortBattle3DialogueData.InitDialogue(inGame, inSeed, "battleResults1",0);
            


            homePortBattle3.resultDialogueData.Add(emptyHomePortBattle3DialogueData);


            emptyHomePortBattle3DialogueData = new CampaignDialogueData();

            emptyHomePortBattle3DialogueData.eventDescription = "Empty sector";
            CampaignDialogueOption optionemptyHomePortBattle3DialogueData1 = new CampaignDialogueOption();
            optionemptyHomePortBattle3DialogueData1.optionText = "1. Continue";
            optionemptyHomePortBattle3DialogueData1.resultType = "continue";
            emptyHomePortBattle3DialogueData.dialogueOptions.Add(optionemptyHomePortBattle3DialogueData1);


          

                       
            homePortBattle3.resultDialogueData.Add(emptyHomePortBattle3DialogueData);


            homePortDialogueData2.battleOutcomes.Add(homePortBattle3);

            homePortDialogueData2.dialogueOptions.Add(option6);


            dialogueScreens.Add(homePortDialogueData2);







            // Screen 2: the sneak succeeded, and the player continues with an Empty sector
            // outcome.
            CampaignDialogueData homePortDialogueData3 = new CampaignDialogueData();
            homePortDialogueData3.eventDescription = "Your fleet successfully sneaks past the pirates in the dense asteroid field.";



            CampaignDialogueOption option8 = new CampaignDialogueOption();
            option8.optionText = "1. Continue";
            option8.resultType = "continue";



            CampaignBattleOutcome homePortBattle4 = new CampaignBattleOutcome();



            // Keyed on option8's default triggerSet.
            homePortBattle4.triggerSet = option8.triggerSet;
            homePortBattle4.reconDescription = "Empty sector";


            CampaignDialogueData emptyHomePortBattle4DialogueData = new CampaignDialogueData();

            emptyHomePortBattle4DialogueData.eventDescription = "Empty sector";
            CampaignDialogueOption optionemptyHomePortBattle4DialogueData1 = new CampaignDialogueOption();
            optionemptyHomePortBattle4DialogueData1.optionText = "1. Continue";
            optionemptyHomePortBattle4DialogueData1.resultType = "continue";
            emptyHomePortBattle4DialogueData.dialogueOptions.Add(optionemptyHomePortBattle4DialogueData1);


            homePortBattle4.resultDialogueData.Add(emptyHomePortBattle4DialogueData);



            homePortDialogueData3.battleOutcomes.Add(homePortBattle4);

            homePortDialogueData3.dialogueOptions.Add(option8);



            dialogueScreens.Add(homePortDialogueData3);

            // Screen 3, filled from "battleResults1" with argument 0. No options are added to it
            // here.
            CampaignDialogueData homePortDialogueData4 = new CampaignDialogueData();

            homePortDialogueData4.InitDialogue(inGame, inSeed, "battleResults1", 0);



            dialogueScreens.Add(homePortDialogueData4);
        }

       
    }
}
