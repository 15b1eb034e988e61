/*
 * Sets up a campaign node in which two rival fleets face each other and the player chooses which
 * one to join. The two factions come from two seeded weighted rolls over a pool that depends on
 * the node's owner. The method fills the node's shared collections in sequence: fleet data into
 * enemyPlayers, four dialogue screens into dialogueScreens, and named triggers into triggers. The
 * player's choice is carried by trigger sets: the battle option on the first pitch screen uses set
 * 2 and the one on the second uses set 3, and the battle outcomes and triggers are tagged with the
 * sets they belong to. Outcomes and conditions refer to triggers only through idString values, and
 * to fleets through the owner strings "enemy1" and "enemy2", so these strings must agree
 * throughout the method.
 */
using System;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Builds the two-faction event: two rival fleets appear and the player picks a side.
        /// Dialogue screens are added in a fixed order: intro, first faction's pitch, second
        /// faction's pitch, battle results. The screen numbers used below depend on that order. The
        /// same seed always produces the same pair of factions, fleets and texts.
        /// </summary>
        public void NodeGenericFvF2(Game1 inGame, int inSeed)
        {
            // The two type strings and levelType are assigned before SetupStore(inGame) is called,
            // so SetupStore runs after this node's type is already in place.
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "genericFvF2";
            // Both extents are 2,400,000. Every custom position set in this method, for portals,
            // spawns and fleets, uses coordinates no larger than 1,000,000 in magnitude.
            levelSystemWidth = 2400000;
            levelSystemLength = 2400000;
            levelType = 1;
            SetupStore(inGame);

            // The cap of 200 goes with the intro screen's text, which says only the flagship and a
            // limited amount of units can join the battle.
            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 200;
            // These are the node's default player portal and spawn, with the spawn 100,000 closer
            // to the origin on both x and z. Both battle options below override them through
            // changePortalPosition and changeSpawnPosition.
            hasCustomPortalPosition = true;
            portalPosition = new Vector3(1000000, 0, 1000000);
            hasCustomSpawnPosition = true;
            spawnPosition = new Vector3(900000, 0, 900000);

            // One Random instance serves both faction rolls, in order. The second roll depends on
            // the first, so adding, removing or reordering Next calls on ourRand changes which
            // pair of factions a given seed yields.
            Random ourRand = new Random(inSeed);

            // Holds one entry per candidate faction. Entries are keyed by the lowercase nodeType
            // strings that the rest of the method compares against, so the spelling here must
            // match those comparisons exactly.
            List<CampaignNodeChance> factionChances = new List<CampaignNodeChance>();
            CampaignNodeChance newChance = new CampaignNodeChance();

            // The pool depends on owner. "corporation" leaves only the three corporate factions,
            // "pirates" leaves only the four pirate factions, and any other owner gets all seven.
            // The pool always has at least two entries, so both picks below always find a faction.
            if (owner != "corporation")
            {
                // A new CampaignNodeChance is created for every entry, so no two entries in the
                // list share one object. Every entry carries the same weight of 10.
                newChance = new CampaignNodeChance();
                newChance.nodeType = "fire hawks";
                newChance.chances = 10;
                factionChances.Add(newChance);

                newChance = new CampaignNodeChance();
                newChance.nodeType = "corsair's bastion";
                newChance.chances = 10;
                factionChances.Add(newChance);

                newChance = new CampaignNodeChance();
                newChance.nodeType = "wreckers league";
                newChance.chances = 10;
                factionChances.Add(newChance);

                newChance = new CampaignNodeChance();
                newChance.nodeType = "alpha exiles";
                newChance.chances = 10;
                factionChances.Add(newChance);
            }
            // The two owner tests are separate ifs, not else-if. An owner matching neither string
            // passes both, and the pool then holds the four pirate entries first, followed by the
            // three corporate ones.
            if (owner != "pirates")
            {
                newChance = new CampaignNodeChance();
                newChance.nodeType = "robotic mining corp";
                newChance.chances = 10;
                factionChances.Add(newChance);

                newChance = new CampaignNodeChance();
                newChance.nodeType = "shipyard corp";
                newChance.chances = 10;
                factionChances.Add(newChance);

                newChance = new CampaignNodeChance();
                newChance.nodeType = "tech corp";
                newChance.chances = 10;
                factionChances.Add(newChance);
            }

            // These defaults are replaced by both picks below. They only matter if a pick loop
            // finds nothing.
            string thePirate = "fire hawks";
            string theAlly = "corsair's bastion";

            // Display names for the dialogue text. These defaults are overwritten by
            // GetFactionNameCaps from the two picks before any text is built.
            string enemy1Faction = "Fire Hawks";
            string enemy2Faction = "Corsair's Bastion";

            // The sum is 30 when owner is "corporation" (three entries), 40 when it is "pirates"
            // (four entries) and 70 for any other owner.
            Int32 totalChances = 0;
            for (Int32 i = 0; i < factionChances.Count; i++)
            {
                totalChances += factionChances[i].chances;
            }

            // Weighted pick. Next(0, total) returns 0 to total-1, and the loop walks the running
            // sum of chances. For example, with seven entries of 10 each, total is 70; a roll of
            // 25 passes sums 10 and 20 and stops at 30, the third entry.
            Int32 chosenFaction = ourRand.Next(0, totalChances);
            // Running sum of weights that the roll is compared against. It is reset to zero before
            // the second pick.
            Int32 currentFaction = 0;
            for (Int32 i = 0; i < factionChances.Count; i++)
            {
                currentFaction += factionChances[i].chances;
                // A roll equal to a running sum selects that entry. For example, with owner
                // "pirates" the total is 40, so the roll is 0 to 39. A roll of 39 passes sums 10,
                // 20 and 30 and stops at 40, the fourth entry, "alpha exiles".
                if (chosenFaction <= currentFaction)
                {
                    thePirate = factionChances[i].nodeType;
                    // Setting i to Count ends the loop once a faction is chosen, so later entries
                    // cannot overwrite it.
                    i = factionChances.Count;
                }
            }

            // Every entry matching the first pick is removed, so the second pick can never be the
            // same faction. The loop runs backwards so RemoveAt does not shift entries that have
            // not been checked yet.
            for (Int32 i = factionChances.Count - 1; i >= 0; i--)
            {
                // Each faction name is added to the pool at most once, so this removes exactly one
                // entry. The next total then drops by 10, for example from 70 to 60.
                if (factionChances[i].nodeType == thePirate)
                {
                    factionChances.RemoveAt(i);
                }
            }

            // The total is recomputed after the removal. Otherwise the roll could exceed the
            // remaining sum and no entry would be picked.
            totalChances = 0;
            for (Int32 i = 0; i < factionChances.Count; i++)
            {
                totalChances += factionChances[i].chances;
            }

            // Second weighted pick over the reduced pool. For example, with owner "corporation"
            // and "shipyard corp" taken first, the pool is robotic mining corp followed by tech
            // corp and the total is 20. A roll of 15 passes sum 10 and stops at 20, giving "tech
            // corp".
            chosenFaction = ourRand.Next(0, totalChances);
            currentFaction = 0;
            for (Int32 i = 0; i < factionChances.Count; i++)
            {
                currentFaction += factionChances[i].chances;
                if (chosenFaction <= currentFaction)
                {
                    theAlly = factionChances[i].nodeType;
                    i = factionChances.Count;
                }
            }

            // From here on, the lowercase keys thePirate and theAlly drive every comparison, fleet
            // makeup, reward and faction affect, while the display names only feed dialogue text.
            enemy1Faction = this.GetFactionNameCaps(thePirate);
            enemy2Faction = this.GetFactionNameCaps(theAlly);

            // First main fleet, built from thePirate. The owner string "enemy1" is how the
            // options, team and color changes and defeat conditions below refer to this fleet.
            CampaignFleetData ourOtherFleet = new CampaignFleetData();
            ourOtherFleet.owner = "enemy1";
            // The four pirate faction names map to the "union" side and every other name to
            // "empire". The same four-name test is repeated for the second fleet and for
            // aUnionEnemy and aPirateAlly, so a new pirate faction must be added to all of them.
            if ((thePirate == "fire hawks") || (thePirate == "corsair's bastion") || (thePirate == "wreckers league") || (thePirate == "alpha exiles"))
            {
                ourOtherFleet.faction = "union";
            }
            else
            {
                ourOtherFleet.faction = "empire";
            }
            // The rivals start on separate teams 2 and 3, both hostile. The changeTeam triggers
            // later move whichever one the player joins onto team 1.
            ourOtherFleet.team = 2;
            // OrangeRed here and Red for the second fleet tell the two hostile fleets apart until
            // a changeTeam trigger recolors them to Yellow and Red.
            ourOtherFleet.color = Color.OrangeRed;
            // scoutsEnabled, campaignRushOverride and confrontationIncrease take the same values
            // on both main fleets and on both reinforcement fleets, so these settings never tell
            // the sides apart.
            ourOtherFleet.scoutsEnabled = false;
            ourOtherFleet.campaignRushOverride = true;
            ourOtherFleet.confrontationIncrease = 4;
            ourOtherFleet.hasCustomPortalPosition = true;
            // The two main fleets enter through opposite corners: (-1,000,000, 0, 1,000,000) here
            // and (1,000,000, 0, -1,000,000) for enemy2. These are mirror images through the
            // origin.
            ourOtherFleet.customPortalPosition = new Vector3(-1000000, 0, 1000000);
            CampaignFleetMakeup defaultMakeup = new CampaignFleetMakeup();
            // Both fleets are built from the same inSeed with strength 250. The fleets differ only
            // through their faction name.
            ourOtherFleet.fleetMakeup = GetDefaultFleetMakeup(inGame, thePirate, true, 250, 1.0f, 3, true, true, 0, 0.0f, 0, Vector3.Zero, inSeed);
            // enemyPlayers receives enemy1 first and enemy2 second.
            enemyPlayers.Add(ourOtherFleet);

            // A new object is assigned before any field is set, so the enemy1 fleet already in
            // enemyPlayers is left unchanged by what follows.
            ourOtherFleet = new CampaignFleetData();
            ourOtherFleet.owner = "enemy2";
            if ((theAlly == "fire hawks") || (theAlly == "corsair's bastion") || (theAlly == "wreckers league") || (theAlly == "alpha exiles"))
            {
                ourOtherFleet.faction = "union";
            }
            else
            {
                ourOtherFleet.faction = "empire";
            }
            ourOtherFleet.team = 3;
            ourOtherFleet.color = Color.Red;
            ourOtherFleet.scoutsEnabled = false;
            ourOtherFleet.campaignRushOverride = true;
            ourOtherFleet.confrontationIncrease = 4;
            ourOtherFleet.hasCustomPortalPosition = true;
            ourOtherFleet.customPortalPosition = new Vector3(1000000, 0, -1000000);
            ourOtherFleet.fleetMakeup = GetDefaultFleetMakeup(inGame, theAlly, true, 250, 1.0f, 3, true, true, 0, 0.0f, 0, Vector3.Zero, inSeed);
            enemyPlayers.Add(ourOtherFleet);

            // Screen 0, the intro. Its two options only change screens, so no battle can start
            // before the player has opened at least one pitch.
            CampaignDialogueData newDialogue = new CampaignDialogueData();
            // Both display names are inserted in pick order, first thePirate and then theAlly.
            newDialogue.eventDescription = "Two enemy factions, the " + enemy1Faction + ", and the " + enemy2Faction + " have arrived in a nearby sector and seem to be preparing for battle. We can send our flagship and a limited amount of units to join the battle. Both fleets are hailing us.";
            CampaignDialogueOption newOption = new CampaignDialogueOption();
            // The leading number in each optionText is literal text. It matches the option's
            // position only because the options are added in that same order.
            newOption.optionText = "1. Listen to the " + enemy1Faction + " first";
            newOption.resultType = "changeScreen";
            // Screen 1 holds the first faction's pitch and screen 2 the second's, matching the
            // order in which dialogueScreens is filled below.
            newOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            newDialogue.dialogueOptions.Add(newOption);
            newOption = new CampaignDialogueOption();
            newOption.optionText = "2. Listen to the " + enemy2Faction + " first";
            newOption.resultType = "changeScreen";
            newOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1.0f));
            newDialogue.dialogueOptions.Add(newOption);
            // Added first, so the intro is screen 0.
            this.dialogueScreens.Add(newDialogue);

            // Chooses the wording of the first faction's pitch: true when the opposing faction
            // (theAlly) is one of the four pirate factions.
            bool aUnionEnemy = false;
            if ((theAlly == "fire hawks") || (theAlly == "corsair's bastion") || (theAlly == "wreckers league") || (theAlly == "alpha exiles"))
            {
                aUnionEnemy = true;
            }

            // Only one of the following faction blocks matches thePirate. It sets the pitch text
            // and the portrait tag for this screen.
            newDialogue = new CampaignDialogueData();
            if (thePirate == "fire hawks")
            {
                // The true branch uses wording for a pirate opponent and the false branch wording
                // for a corporate one.
                if (aUnionEnemy)
                {
                    newDialogue.eventDescription = "The Fire Hawks are going to destroy this fleet. We're the baddest pirates in this sector, so you should pick the winning side. Fight for us and we'll lend you some ships to keep anyone else from messing with you.";
                }
                else
                {
                    newDialogue.eventDescription = "The Fire Hawks are going to destroy this fleet. We're a lot tougher than these coroprations, so you should pick the winning side. Fight for us and we'll lend you some ships to keep anyone else from messing with you.";
                }
                // The portrait tags are Pirate1 to Pirate4 for the four pirate factions and Corp1
                // to Corp3 for the corporate ones. The other bracketed values are the same in
                // every block.
                newDialogue.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            }
            if (thePirate == "corsair's bastion")
            {
                if (aUnionEnemy)
                {
                    newDialogue.eventDescription = "Our fleet has been caught out in the open by pirates. If you help us win this battle and get back to our base, we'll send you some resources.";
                }
                else
                {
                    newDialogue.eventDescription = "Our fleet has been caught out in the open by a corporate fleet. If you help us win this battle and get back to our base, we'll send you some resources.";
                }
                newDialogue.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
            }
            if (thePirate == "wreckers league")
            {
                if (aUnionEnemy)
                {
                    newDialogue.eventDescription = "We're looking for scrap in this sector but there's another pirate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                else
                {
                    newDialogue.eventDescription = "We're looking for scrap in this sector but there's a corporate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                newDialogue.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
            }
            if (thePirate == "alpha exiles")
            {
                if (aUnionEnemy)
                {
                    newDialogue.eventDescription = "This sector is in a strategically important location for our campaign against the Empire. Another pirate fleet, not understanding this, has attempted to oppose our claim. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                else
                {
                    newDialogue.eventDescription = "This sector is in a strategically important location for our campaign against the Empire. A corporate fleet, allied with the Empire, has attempted to oppose our claim. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                newDialogue.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";
            }
            if (thePirate == "robotic mining corp")
            {
                if (aUnionEnemy)
                {
                    newDialogue.eventDescription = "The Robotic Mining Corp will contract your fleet to destroy a pirate fleet in this sector. A payment of processed ore will be made once mining operations can begin.";
                }
                else
                {
                    newDialogue.eventDescription = "The Robotic Mining Corp will contract your fleet to destroy a corporate fleet in this sector. A payment of processed ore will be made once mining operations can begin.";
                }
                newDialogue.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";
            }
            if (thePirate == "shipyard corp")
            {
                if (aUnionEnemy)
                {
                    newDialogue.eventDescription = "Our corporation doesn't really have anything against the Union as long as you're willing to work with us from time to time. A lawless band of pirates is threatening this sector and both of our fleets. Join us and once we secure the area and set up some shipyards we'll be able to give you some of our surplus ships.";
                }
                else
                {
                    newDialogue.eventDescription = "Nothing to see here, just a regular arbitration between two corporations. We were just about to enter the aggressive negotiation phase, so if you're willing to join us, we'll give you some of our surplus ships once we secure the area and set up some shipyards.";
                }
                newDialogue.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]";
            }
            if (thePirate == "tech corp")
            {
                if (aUnionEnemy)
                {
                    newDialogue.eventDescription = "Normally we wouldn't stoop to asking for help from the Interstellar Union, but we've run into a little bit of trouble with a local pirate faction. If you help us out, (not that we need it) we'll be able to give you some of our greatly superior ships as a very generous reward.";
                }
                else
                {
                    newDialogue.eventDescription = "I know the Union isn't usually willing to work for those of us from the Corporate Zones, however the other corporation that's trying to take over this sector is much more evil than our little research operation. Join us and we'll give you some of our most advanced ships.";
                }
                newDialogue.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";
            }
            // The battle choice on screen 1. It stays in newOption while its outcomes are built,
            // because each outcome copies newOption.triggerSet.
            newOption = new CampaignDialogueOption();
            newOption.optionText = "1. We'll join your side (Battle)";
            newOption.resultType = "battle";
            // Trigger set 2 means the player sides with enemy1. The changeTeam,
            // pirateAlliesDefeated and victoryPreConditions triggers tagged with set 2 turn on
            // only for this choice.
            newOption.triggerSet = 2;
            // The player fights enemy2 alongside enemy1. These owner strings match the fleets
            // added to enemyPlayers above.
            newOption.enemiesList.Add("enemy2");
            newOption.alliesList.Add("enemy1");
            newOption.conditionsVictory = 0;
            // Joining enemy1 pays half salvage on both credits and ore.
            newOption.salvagesCreditsMultiplier = 0.5f;
            newOption.salvagesOreMultiplier = 0.5f;
            newOption.changePortalPosition = true;
            // The player's portal and spawn move to a spot between the two fleets' custom portals
            // for this battle.
            newOption.portalPosition = new Vector3(0, 0, 1000000);
            newOption.changeSpawnPosition = true;
            // The spawn sits 200,000 closer to the origin than the new portal. The portal at (0,
            // 0, 1,000,000) is 1,000,000 from enemy1's portal at (-1,000,000, 0, 1,000,000) and
            // about 2,236,000 from enemy2's, so the player starts nearer the side it joins.
            newOption.spawnPosition = new Vector3(0, 0, 800000);
            // Extra strength-50 units of theAlly's faction are added to the player's opponent,
            // enemy2, on team 3. This keeps the side the player fights against reinforced.
            ourOtherFleet = new CampaignFleetData();
            ourOtherFleet.owner = "enemy2";
            // faction is set to "union" directly here rather than through the four-name test used
            // for the main fleets, while the makeup still comes from theAlly.
            ourOtherFleet.faction = "union";
            ourOtherFleet.team = 3;
            ourOtherFleet.color = Color.Red;
            ourOtherFleet.scoutsEnabled = false;
            ourOtherFleet.campaignRushOverride = true;
            ourOtherFleet.confrontationIncrease = 4;
            // Strength 50 is one fifth of the 250 used for each main fleet, and the same seed is
            // passed.
            ourOtherFleet.fleetMakeup = GetDefaultFleetMakeup(inGame, theAlly, true, 50, 1.0f, 3, true, true, 0, 0.0f, 0, Vector3.Zero, inSeed);
            // These units are held on the option itself in enemyUnitsToAdd; nothing is added to
            // enemyPlayers here.
            newOption.enemyUnitsToAdd.Add(ourOtherFleet);
            // Joining enemy1 improves standing with thePirate by 5 and lowers it with theAlly by
            // 5. The second option below does the reverse.
            CampaignFactionAffect newAffect = new CampaignFactionAffect();
            newAffect.factionName = thePirate;
            newAffect.relationshipChange = 5;
            newOption.factionAffects.Add(newAffect);
            newAffect = new CampaignFactionAffect();
            newAffect.factionName = theAlly;
            newAffect.relationshipChange = -5;
            newOption.factionAffects.Add(newAffect);

            // Battle outcomes are listed from the most conditions to none. The first needs both
            // victory and the loss of the joined fleet, the second victory alone, and the third
            // has no conditions and covers defeat.
            CampaignBattleOutcome newBattleOutcome = new CampaignBattleOutcome();
            // Outcomes take triggerSet from newOption, which still holds the set-2 battle option
            // at this point, so all three outcomes on this screen belong to set 2.
            newBattleOutcome.triggerSet = newOption.triggerSet;
            // Every outcome in this method uses the same reconDescription.
            newBattleOutcome.reconDescription = "Empty sector";
            // These names match the idString values of triggers created at the end of the method.
            newBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            // pirateAlliesDefeated fires when enemy1, the side the player joined, has no units
            // left. This outcome therefore reports a win without a reward.
            newBattleOutcome.outcomeConditionTriggers.Add("pirateAlliesDefeated");
            CampaignDialogueData battleDialogue = new CampaignDialogueData();
            // Each outcome's resultDialogueData is built as three entries in the same order: an
            // InitDialogue screen, then the outcome's own text or reward, then a closing "Empty
            // sector" screen with a single Continue option.
            battleDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            battleDialogue = new CampaignDialogueData();
            // Text for the case where enemy2 was destroyed but enemy1, the joined side, was also
            // wiped out.
            battleDialogue.eventDescription = "You have destroyed the enemy faction but your allies were defeated in the process.";
            CampaignDialogueOption battleOption = new CampaignDialogueOption();
            battleOption.optionText = "1. Continue";
            battleOption.resultType = "continue";
            battleDialogue.dialogueOptions.Add(battleOption);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            battleDialogue = new CampaignDialogueData();
            battleDialogue.eventDescription = "Empty sector";
            battleOption = new CampaignDialogueOption();
            battleOption.optionText = "1. Continue";
            battleOption.resultType = "continue";
            battleDialogue.dialogueOptions.Add(battleOption);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            // The outcomes are stored on screen 1, next to the option that starts the battle.
            newDialogue.battleOutcomes.Add(newBattleOutcome);

            // Second outcome: victoryConditions alone, ending in the reward from thePirate.
            newBattleOutcome = new CampaignBattleOutcome();
            newBattleOutcome.triggerSet = newOption.triggerSet;
            newBattleOutcome.reconDescription = "Empty sector";
            newBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            battleDialogue = new CampaignDialogueData();
            battleDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            // The reward is only given when the joined faction (thePirate) survives.
            battleDialogue = GetBattleRewardForFaction(inGame, thePirate, 50, 400, 400, 3, 2, inSeed, "continue", 1);
            // The reward takes the place of the outcome text, so this outcome's second entry comes
            // from GetBattleRewardForFaction rather than a plain text screen. The set-3 choice
            // makes the same call with the same numbers, using theAlly.
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            battleDialogue = new CampaignDialogueData();
            battleDialogue.eventDescription = "Empty sector";
            battleOption = new CampaignDialogueOption();
            battleOption.optionText = "1. Continue";
            battleOption.resultType = "continue";
            battleDialogue.dialogueOptions.Add(battleOption);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            newDialogue.battleOutcomes.Add(newBattleOutcome);

            // Third outcome, with no condition triggers, carrying the failure text.
            newBattleOutcome = new CampaignBattleOutcome();
            newBattleOutcome.triggerSet = newOption.triggerSet;
            newBattleOutcome.reconDescription = "Empty sector";
            battleDialogue = new CampaignDialogueData();
            battleDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            battleDialogue = new CampaignDialogueData();
            battleDialogue.eventDescription = "You failed to destroy the enemy fleet.";
            battleOption = new CampaignDialogueOption();
            battleOption.optionText = "1. Continue";
            battleOption.resultType = "continue";
            battleDialogue.dialogueOptions.Add(battleOption);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            battleDialogue = new CampaignDialogueData();
            battleDialogue.eventDescription = "Empty sector";
            battleOption = new CampaignDialogueOption();
            battleOption.optionText = "1. Continue";
            battleOption.resultType = "continue";
            battleDialogue.dialogueOptions.Add(battleOption);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            newDialogue.battleOutcomes.Add(newBattleOutcome);

            // The battle option is added only after its outcomes are built, because newOption is
            // reused for the second choice.
            newDialogue.dialogueOptions.Add(newOption);
            // From here newOption is the second choice. The battle option already added above
            // keeps its own settings because a new object is created.
            newOption = new CampaignDialogueOption();
            newOption.optionText = "2. We'll think about it";
            newOption.resultType = "changeScreen";
            // "We'll think about it" goes back to screen 0 instead of starting a battle: with a
            // chance of 0 the roll never picks screen 1 and falls back to the first screen.
            newOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.0f));
            newDialogue.dialogueOptions.Add(newOption);
            // Added second, so this pitch is screen 1, the index that the intro's first option
            // points to.
            this.dialogueScreens.Add(newDialogue);

            // Mirrors aUnionEnemy for the second pitch: true when the other faction (thePirate) is
            // a pirate faction.
            bool aPirateAlly = false;
            if ((thePirate == "fire hawks") || (thePirate == "corsair's bastion") || (thePirate == "wreckers league") || (thePirate == "alpha exiles"))
            {
                aPirateAlly = true;
            }

            // Screen 2 repeats screen 1's layout with the roles swapped: theAlly pitches, the
            // battle option uses trigger set 3, and the outcomes treat enemy2 as the joined side.
            newDialogue = new CampaignDialogueData();
            // The seven faction blocks and texts are the same as on screen 1, but here they are
            // keyed on theAlly and choose their wording by aPirateAlly.
            if (theAlly == "fire hawks")
            {
                if (aPirateAlly)
                {
                    newDialogue.eventDescription = "The Fire Hawks are going to destroy this fleet. We're the baddest pirates in this sector, so you should pick the winning side. Fight for us and we'll lend you some ships to keep anyone else from messing with you.";
                }
                else
                {
                    newDialogue.eventDescription = "The Fire Hawks are going to destroy this fleet. We're a lot tougher than these coroprations, so you should pick the winning side. Fight for us and we'll lend you some ships to keep anyone else from messing with you";
                }
                newDialogue.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            }
            if (theAlly == "corsair's bastion")
            {
                if (aPirateAlly)
                {
                    newDialogue.eventDescription = "Our fleet has been caught out in the open by pirates. If you help us win this battle and get back to our base, we'll send you some resources.";
                }
                else
                {
                    newDialogue.eventDescription = "Our fleet has been caught out in the open by a corporate fleet. If you help us win this battle and get back to our base, we'll send you some resources.";
                }
                newDialogue.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
            }
            if (theAlly == "wreckers league")
            {
                if (aPirateAlly)
                {
                    newDialogue.eventDescription = "We're looking for scrap in this sector but there's another pirate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                else
                {
                    newDialogue.eventDescription = "We're looking for scrap in this sector but there's a corporate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                newDialogue.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
            }
            if (theAlly == "alpha exiles")
            {
                if (aPirateAlly)
                {
                    newDialogue.eventDescription = "This sector is in a strategically important location for our campaign against the Empire. Another pirate fleet, not understanding this, has attempted to oppose our claim. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                else
                {
                    newDialogue.eventDescription = "This sector is in a strategically important location for our campaign against the Empire. A corporate fleet, allied with the Empire, has attempted to oppose our claim. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                newDialogue.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";
            }
            if (theAlly == "robotic mining corp")
            {
                if (aPirateAlly)
                {
                    newDialogue.eventDescription = "The Robotic Mining Corp will contract your fleet to destroy a pirate fleet in this sector. A payment of processed ore will be made once mining operations can begin.";
                }
                else
                {
                    newDialogue.eventDescription = "The Robotic Mining Corp will contract your fleet to destroy a corporate fleet in this sector. A payment of processed ore will be made once mining operations can begin.";
                }
                newDialogue.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";
            }
            if (theAlly == "shipyard corp")
            {
                if (aPirateAlly)
                {
                    newDialogue.eventDescription = "Our corporation doesn't really have anything against the Union as long as you're willing to work with us from time to time. A lawless band of pirates is threatening this sector and both of our fleets. Join us and once we secure the area and set up some shipyards we'll be able to give you some of our surplus ships.";
                }
                else
                {
                    newDialogue.eventDescription = "Nothing to see here, just a regular arbitration between two corporations. We were just about to enter the aggressive negotiation phase, so if you're willing to join us, we'll give you some of our surplus ships once we secure the area and set up some shipyards.";
                }
                newDialogue.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]";
            }
            if (theAlly == "tech corp")
            {
                if (aPirateAlly)
                {
                    newDialogue.eventDescription = "Normally we wouldn't stoop to asking for help from the Interstellar Union, but we've run into a little bit of trouble with a local pirate faction. If you help us out, (not that we need it) we'll be able to give you some of our greatly superior ships as a very generous reward.";
                }
                else
                {
                    newDialogue.eventDescription = "I know the Union isn't usually willing to work for those of us from the Corporate Zones, however the other corporation that's trying to take over this sector is much more evil than our little research operation. Join us and we'll give you some of our most advanced ships.";
                }
                newDialogue.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";
            }
            // The battle choice for screen 2, mirroring the one on screen 1.
            newOption = new CampaignDialogueOption();
            newOption.optionText = "1. We'll join your side (Battle)";
            newOption.resultType = "battle";
            // Trigger set 3 means the player sides with enemy2. This choice pays more salvage
            // (0.75 against 0.5) than joining enemy1.
            newOption.triggerSet = 3;
            // Fights enemy1 with enemy2 as ally, the reverse of the set-2 lists.
            newOption.enemiesList.Add("enemy1");
            newOption.alliesList.Add("enemy2");
            newOption.conditionsVictory = 0;
            newOption.salvagesCreditsMultiplier = 0.75f;
            newOption.salvagesOreMultiplier = 0.75f;
            newOption.changePortalPosition = true;
            // The portal at (1,000,000, 0, 0) is 1,000,000 from enemy2's portal at (1,000,000, 0,
            // -1,000,000) and about 2,236,000 from enemy1's. The spawn is again 200,000 closer to
            // the origin.
            newOption.portalPosition = new Vector3(1000000, 0, 0);
            newOption.changeSpawnPosition = true;
            newOption.spawnPosition = new Vector3(800000, 0, 0);
            // Reinforcements for enemy1, now the opponent, put on team 3 so they fight alongside
            // the remaining rival instead of the player.
            ourOtherFleet = new CampaignFleetData();
            ourOtherFleet.owner = "enemy1";
            // As in the set-2 reinforcements, faction is fixed to "union" and strength is 50, with
            // the makeup drawn from thePirate.
            ourOtherFleet.faction = "union";
            ourOtherFleet.team = 3;
            ourOtherFleet.color = Color.Red;
            ourOtherFleet.scoutsEnabled = false;
            ourOtherFleet.campaignRushOverride = true;
            ourOtherFleet.confrontationIncrease = 4;
            ourOtherFleet.fleetMakeup = GetDefaultFleetMakeup(inGame, thePirate, true, 50, 1.0f, 3, true, true, 0, 0.0f, 0, Vector3.Zero, inSeed);
            newOption.enemyUnitsToAdd.Add(ourOtherFleet);
            newAffect = new CampaignFactionAffect();
            newAffect.factionName = thePirate;
            newAffect.relationshipChange = -5;
            newOption.factionAffects.Add(newAffect);
            newAffect = new CampaignFactionAffect();
            newAffect.factionName = theAlly;
            newAffect.relationshipChange = 5;
            newOption.factionAffects.Add(newAffect);

            newBattleOutcome = new CampaignBattleOutcome();
            // newOption is the set-3 battle option here, so these outcomes get triggerSet 3.
            newBattleOutcome.triggerSet = newOption.triggerSet;
            newBattleOutcome.reconDescription = "Empty sector";
            newBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            // corporateAlliesDefeated fires when enemy2, the side joined in this option, has no
            // units left.
            newBattleOutcome.outcomeConditionTriggers.Add("corporateAlliesDefeated");
            battleDialogue = new CampaignDialogueData();
            battleDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            battleDialogue = new CampaignDialogueData();
            battleDialogue.eventDescription = "You have destroyed the enemy faction but your ally was defeated in the process.";
            battleOption = new CampaignDialogueOption();
            battleOption.optionText = "1. Continue";
            battleOption.resultType = "continue";
            battleDialogue.dialogueOptions.Add(battleOption);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            battleDialogue = new CampaignDialogueData();
            battleDialogue.eventDescription = "Empty sector";
            battleOption = new CampaignDialogueOption();
            battleOption.optionText = "1. Continue";
            battleOption.resultType = "continue";
            battleDialogue.dialogueOptions.Add(battleOption);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            newDialogue.battleOutcomes.Add(newBattleOutcome);

            newBattleOutcome = new CampaignBattleOutcome();
            newBattleOutcome.triggerSet = newOption.triggerSet;
            newBattleOutcome.reconDescription = "Empty sector";
            newBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            battleDialogue = new CampaignDialogueData();
            battleDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            // The reward comes from theAlly, the faction joined under set 3, with the same numbers
            // as the set-2 reward.
            battleDialogue = GetBattleRewardForFaction(inGame, theAlly, 50, 400, 400, 3, 2, inSeed, "continue", 1);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            battleDialogue = new CampaignDialogueData();
            battleDialogue.eventDescription = "Empty sector";
            battleOption = new CampaignDialogueOption();
            battleOption.optionText = "1. Continue";
            battleOption.resultType = "continue";
            battleDialogue.dialogueOptions.Add(battleOption);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            newDialogue.battleOutcomes.Add(newBattleOutcome);

            // Fallback outcome with no condition triggers, as on screen 1.
            newBattleOutcome = new CampaignBattleOutcome();
            newBattleOutcome.triggerSet = newOption.triggerSet;
            newBattleOutcome.reconDescription = "Empty sector";
            battleDialogue = new CampaignDialogueData();
            battleDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            battleDialogue = new CampaignDialogueData();
            battleDialogue.eventDescription = "You failed to destroy the enemy fleet.";
            battleOption = new CampaignDialogueOption();
            battleOption.optionText = "1. Continue";
            battleOption.resultType = "continue";
            battleDialogue.dialogueOptions.Add(battleOption);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            battleDialogue = new CampaignDialogueData();
            battleDialogue.eventDescription = "Empty sector";
            battleOption = new CampaignDialogueOption();
            battleOption.optionText = "1. Continue";
            battleOption.resultType = "continue";
            battleDialogue.dialogueOptions.Add(battleOption);
            newBattleOutcome.resultDialogueData.Add(battleDialogue);
            newDialogue.battleOutcomes.Add(newBattleOutcome);

            // The battle option is added after its outcomes, for the same reason as on screen 1.
            newDialogue.dialogueOptions.Add(newOption);
            newOption = new CampaignDialogueOption();
            newOption.optionText = "2. We'll think about it";
            newOption.resultType = "changeScreen";
            newOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.0f));
            newDialogue.dialogueOptions.Add(newOption);
            // Added third, so this pitch is screen 2, matching the intro's second option.
            this.dialogueScreens.Add(newDialogue);

            newDialogue = new CampaignDialogueData();
            // Screen 3 holds the battle results. It must stay after the two pitch screens so the
            // indices 1 and 2 above remain valid.
            newDialogue.InitDialogue(inGame, inSeed, "battleResults1", 0);
            this.dialogueScreens.Add(newDialogue);

            // For set 3, enemy2 joins the player's team 1 and turns yellow as an ally. enemy1
            // turns red as the remaining enemy.
            Trigger changeTeamsTrigger = new Trigger();
            // Both changeTeam triggers share this idString. Only their triggerSets lists tell them
            // apart: each lists a single set, 3 here and 2 below.
            changeTeamsTrigger.idString = "changeTeam";
            changeTeamsTrigger.triggerSets.Add(3);
            TriggerResultChangeTeam teamChanger = new TriggerResultChangeTeam();
            // Init(inGame) is called on each result before its fields are set, and every result
            // object is created fresh.
            teamChanger.Init(inGame);
            teamChanger.playerToChange = "enemy2";
            teamChanger.teamToChangeTo = 1;
            changeTeamsTrigger.results.Add(teamChanger);
            TriggerResultChangeTeamColor colorChanger = new TriggerResultChangeTeamColor();
            colorChanger.Init(inGame);
            colorChanger.playerToChange = "enemy2";
            // The joined fleet is recolored Yellow and the opposing one Red, replacing the
            // OrangeRed and Red given at creation.
            colorChanger.colorToChangeTo = Color.Yellow;
            changeTeamsTrigger.results.Add(colorChanger);
            colorChanger = new TriggerResultChangeTeamColor();
            colorChanger.Init(inGame);
            colorChanger.playerToChange = "enemy1";
            colorChanger.colorToChangeTo = Color.Red;
            changeTeamsTrigger.results.Add(colorChanger);
            triggers.Add(changeTeamsTrigger);
            // For set 2, the mirror case: enemy1 joins team 1 and turns yellow, and enemy2 turns
            // red.
            changeTeamsTrigger = new Trigger();
            changeTeamsTrigger.idString = "changeTeam";
            changeTeamsTrigger.triggerSets.Add(2);
            teamChanger = new TriggerResultChangeTeam();
            teamChanger.Init(inGame);
            teamChanger.playerToChange = "enemy1";
            teamChanger.teamToChangeTo = 1;
            changeTeamsTrigger.results.Add(teamChanger);
            colorChanger = new TriggerResultChangeTeamColor();
            colorChanger.Init(inGame);
            colorChanger.playerToChange = "enemy1";
            colorChanger.colorToChangeTo = Color.Yellow;
            changeTeamsTrigger.results.Add(colorChanger);
            colorChanger = new TriggerResultChangeTeamColor();
            colorChanger.Init(inGame);
            colorChanger.playerToChange = "enemy2";
            colorChanger.colorToChangeTo = Color.Red;
            changeTeamsTrigger.results.Add(colorChanger);
            triggers.Add(changeTeamsTrigger);

            // These triggers report the loss of the joined fleet. The first battle outcome of each
            // choice checks them by idString.
            Trigger enemyDefeatedTrigger = new Trigger();
            // These names are fixed labels. pirateAlliesDefeated always watches enemy1 and
            // corporateAlliesDefeated always watches enemy2, whatever factions those fleets hold.
            enemyDefeatedTrigger.idString = "pirateAlliesDefeated";
            enemyDefeatedTrigger.triggerSets.Add(2);
            // The condition is tied to a fleet by playerName, the owner string given when the
            // fleets were built.
            TriggerConditionPlayerHasNoUnits playerDefeated = new TriggerConditionPlayerHasNoUnits();
            playerDefeated.playerName = "enemy1";
            enemyDefeatedTrigger.conditions.Add(playerDefeated);
            triggers.Add(enemyDefeatedTrigger);
            enemyDefeatedTrigger = new Trigger();
            enemyDefeatedTrigger.idString = "corporateAlliesDefeated";
            enemyDefeatedTrigger.triggerSets.Add(3);
            playerDefeated = new TriggerConditionPlayerHasNoUnits();
            playerDefeated.playerName = "enemy2";
            enemyDefeatedTrigger.conditions.Add(playerDefeated);
            triggers.Add(enemyDefeatedTrigger);

            // Each trigger set gets its own victoryPreConditions. Set 2 needs only enemy2 wiped
            // out, set 3 only enemy1, and set 1 needs both. They share one idString so
            // victoryConditions can wait on whichever one is active.
            Trigger victoryPrerequisite = new Trigger();
            victoryPrerequisite.idString = "victoryPreConditions";
            victoryPrerequisite.triggerSets.Add(2);
            playerDefeated = new TriggerConditionPlayerHasNoUnits();
            playerDefeated.playerName = "enemy2";
            victoryPrerequisite.conditions.Add(playerDefeated);
            triggers.Add(victoryPrerequisite);
            victoryPrerequisite = new Trigger();
            victoryPrerequisite.idString = "victoryPreConditions";
            victoryPrerequisite.triggerSets.Add(3);
            playerDefeated = new TriggerConditionPlayerHasNoUnits();
            playerDefeated.playerName = "enemy1";
            victoryPrerequisite.conditions.Add(playerDefeated);
            triggers.Add(victoryPrerequisite);
            victoryPrerequisite = new Trigger();
            victoryPrerequisite.idString = "victoryPreConditions";
            victoryPrerequisite.triggerSets.Add(1);
            playerDefeated = new TriggerConditionPlayerHasNoUnits();
            playerDefeated.playerName = "enemy1";
            victoryPrerequisite.conditions.Add(playerDefeated);
            playerDefeated = new TriggerConditionPlayerHasNoUnits();
            playerDefeated.playerName = "enemy2";
            victoryPrerequisite.conditions.Add(playerDefeated);
            triggers.Add(victoryPrerequisite);
            // A single victoryConditions trigger covers sets 1, 2 and 3. It is the name that every
            // battle outcome with conditions lists first.
            Trigger victoryTrigger = new Trigger();
            victoryTrigger.idString = "victoryConditions";
            victoryTrigger.triggerSets.Add(1);
            victoryTrigger.triggerSets.Add(2);
            victoryTrigger.triggerSets.Add(3);
            TriggerConditionTriggersCompleted victoryPrereqs = new TriggerConditionTriggersCompleted();
            victoryPrereqs.triggerStrings.Add("victoryPreConditions");
            victoryTrigger.conditions.Add(victoryPrereqs);
            // After the prerequisites are met, a one-second timer runs before victory is declared.
            // waitForOtherConditions holds the countdown until the prerequisites are complete.
            TriggerConditionTimer battleOverConditions = new TriggerConditionTimer();
            battleOverConditions.timeRemaining = 1.0f;
            battleOverConditions.tiedToSystem = false;
            battleOverConditions.waitForOtherConditions = true;
            victoryTrigger.conditions.Add(battleOverConditions);
            // AddVictoryTriggerResults receives the trigger after both of its conditions are in
            // place and before it is stored in triggers.
            AddVictoryTriggerResults(inGame, victoryTrigger);
            // Last trigger added. This method adds eight in all: two changeTeam, two defeat, three
            // victoryPreConditions and one victoryConditions.
            triggers.Add(victoryTrigger);
        }
    }
}
