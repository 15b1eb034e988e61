/*
 * Builds one seeded campaign node in which two rival fleets prepare to fight and the player may
 * join either side. NodeGenericFvF1 sets map and supply fields on this CampaignNodeData, then
 * makes two weighted draws from inSeed to pick two different factions. Both factions are added as
 * enemy players, followed by an opening choice screen, one pitch screen per faction, a results
 * screen, and a set of triggers. Joining faction1 activates trigger set 2 and joining faction2
 * activates set 3. Triggers tagged with the chosen set move that side's fleet onto the player's
 * team, recolour both fleets, and supply the trigger names that the battle outcomes list as
 * conditions. The owner strings "enemy1" and "enemy2" link the fleets, the option ally and enemy
 * lists, and the trigger conditions, so they must match everywhere they appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Works by changing this node in place: it sets fields and only appends to enemyPlayers,
        /// dialogueScreens and triggers. inGame and inSeed are passed to every helper that builds
        /// fleets, rewards or stock dialogue.
        /// </summary>
        public void NodeGenericFvF1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "genericFvF1";

            // Both sides of the system are 2400000; no custom position set in this method has a
            // coordinate larger than 1000000 in magnitude.
            levelSystemWidth = 2400000; levelSystemLength = 2400000;
            levelType = 1;

            SetupStore(inGame);

            hasLimitedSupplyAmount = true;
            // The opening dialogue tells the player that only a limited amount of units can join
            // the battle, which matches this capped supply of 175.
            limitedSupplyAmount = 175;

            hasCustomPortalPosition = true;
            // The player's default portal is at the corner (1000000, 0, 1000000). The rival
            // portals below are placed relative to it: enemy1's shares its z and enemy2's shares
            // its x.
            portalPosition = new Vector3(1000000, 0, 1000000);

            hasCustomSpawnPosition = true;
            // The default spawn is 100000 closer to the origin than the portal on both x and z.
            spawnPosition = new Vector3(900000, 0, 900000);

            allowFlagship = false;

            // Both faction draws come from this one generator in a fixed order, so the same inSeed
            // always gives the same pair. Adding or reordering Next calls changes which pair a
            // given seed produces.
            Random sRand = new Random(inSeed);

            // Pool of rival factions to draw from, each with a weight. The other side is left
            // out, so the two rivals are always of the sector owner's kind.
            List<CampaignNodeChance> factionChances = new List<CampaignNodeChance>();

            CampaignNodeChance n = new CampaignNodeChance();

            // A "corporation" owner gets only the three corporations in the pool. A "pirates"
            // owner gets only the four pirate factions. Any other owner gets all seven, so the pool
            // always holds at least three entries.
            if (owner != "corporation")
            {
                n = new CampaignNodeChance();
                n.nodeType = "fire hawks";
                n.chances = 10;
                factionChances.Add(n);

                n = new CampaignNodeChance();
                n.nodeType = "corsair's bastion";
                n.chances = 10;
                factionChances.Add(n);

                n = new CampaignNodeChance();
                n.nodeType = "wreckers league";
                n.chances = 10;
                factionChances.Add(n);

                n = new CampaignNodeChance();
                n.nodeType = "alpha exiles";
                n.chances = 10;
                factionChances.Add(n);
            }
            if (owner != "pirates")
            {
                n = new CampaignNodeChance();
                n.nodeType = "robotic mining corp";
                n.chances = 10;
                factionChances.Add(n);

                n = new CampaignNodeChance();
                n.nodeType = "shipyard corp";
                n.chances = 10;
                factionChances.Add(n);

                n = new CampaignNodeChance();
                n.nodeType = "tech corp";
                n.chances = 10;
                factionChances.Add(n);
            }

            // Starting values only; the draw loops below always overwrite faction1 and faction2.
            string faction1 = "fire hawks";
            string faction2 = "corsair's bastion";

            // Replaced further down by GetFactionNameCaps, which gives the capitalised names used
            // in the dialogue text.
            string faction1Name = "Fire Hawks";
            string faction2Name = "Corsair's Bastion";

            // Every entry weighs 10, so totalChance is 10 times the pool size: 30, 40 or 70 for
            // the three possible pools.
            int totalChance = 0;

            for (int i = 0; i < factionChances.Count; i++)
            {
                totalChance += factionChances[i].chances;
            }
            // Next(0, totalChance) returns a value from 0 to totalChance - 1. The pool never has
            // fewer than three entries, so the upper bound is at least 30.
            int chosenChance = sRand.Next(0, totalChance);

            int chanceSoFar = 0;
            // Adds the weights up in order and takes the first entry whose running total reaches
            // chosenChance. Example: with the three corporations (total 30) and chosenChance 15,
            // the running totals are 10 and then 20, so shipyard corp is chosen. chosenChance is
            // always below totalChance and the final running total equals it, so an entry is
            // always picked.
            for (int i = 0; i < factionChances.Count; i++)
            {
                chanceSoFar += factionChances[i].chances;
                if (chosenChance <= chanceSoFar)
                {
                    faction1 = factionChances[i].nodeType;
                    // Setting i to Count ends the loop right after the first match, which works
                    // like a break.
                    i = factionChances.Count;
                }
            }

            // Removes every entry named faction1. It walks backwards so that RemoveAt cannot shift
            // entries that have not been checked yet. This makes faction2 always differ from
            // faction1 and leaves at least two entries for the second draw.
            for (int i = factionChances.Count - 1; i >= 0; i--)
            {
                if (factionChances[i].nodeType == faction1)
                {
                    factionChances.RemoveAt(i);
                }
            }

            // The second draw runs on the reduced pool. Example: starting from all seven factions,
            // one is removed, so totalChance becomes 60 and chosenChance falls in 0 to 59.
            totalChance = 0;

            for (int i = 0; i < factionChances.Count; i++)
            {
                totalChance += factionChances[i].chances;
            }
            chosenChance = sRand.Next(0, totalChance);

            chanceSoFar = 0;
            for (int i = 0; i < factionChances.Count; i++)
            {
                chanceSoFar += factionChances[i].chances;
                if (chosenChance <= chanceSoFar)
                {
                    faction2 = factionChances[i].nodeType;
                    i = factionChances.Count;
                }
            }

            faction1Name = GetFactionNameCaps(faction1);
            faction2Name = GetFactionNameCaps(faction2);

            // The first rival, owner "enemy1", is always built from faction1. It starts on team 2,
            // coloured orange-red, with scouts disabled.
            CampaignFleetData spawn4 = new CampaignFleetData();
            spawn4.owner = "enemy1";
            // The four pirate names get faction "union" and the three corporations get "empire".
            // The same four-name test appears again for spawn5, UF2 and UF1, so a new faction has
            // to be added to every copy.
            if (faction1 == "fire hawks" || faction1 == "corsair's bastion" || faction1 == "wreckers league" || faction1 == "alpha exiles")
            {
                spawn4.faction = "union";
            }
            else
            {
                spawn4.faction = "empire";
            }
            // Teams 2 and 3 put the two rivals on separate sides at the start. The changeTeam
            // triggers later move whichever rival the player joins onto team 1.
            spawn4.team = 2;
            spawn4.color = Color.OrangeRed;
            spawn4.scoutsEnabled = false;
            spawn4.campaignRushOverride = true;
            spawn4.confrontationIncrease = 4;
            spawn4.hasCustomPortalPosition = true;
            // enemy1's portal is at (-1000000, 0, 1000000), on the same z edge as the player's
            // default portal but at the opposite x.
            spawn4.customPortalPosition = new Vector3(-1000000, 0, 1000000);
            CampaignFleetMakeup spawn1Makeup = new CampaignFleetMakeup();
            // The main fleet for faction1, seeded with inSeed. The reinforcement fleets further
            // down make the same call with 30 in place of 150.
            spawn4.fleetMakeup = GetDefaultFleetMakeup(inGame, faction1, true, 150, 1, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
            enemyPlayers.Add(spawn4);

            // The second rival, owner "enemy2", is built from faction2 on team 3 in red. Its
            // portal (1000000, 0, -1000000) shares the player's default x and sits at the opposite
            // z.
            CampaignFleetData spawn5 = new CampaignFleetData();
            spawn5.owner = "enemy2";
            if (faction2 == "fire hawks" || faction2 == "corsair's bastion" || faction2 == "wreckers league" || faction2 == "alpha exiles")
            {
                spawn5.faction = "union";
            }
            else
            {
                spawn5.faction = "empire";
            }
            spawn5.team = 3;
            spawn5.color = Color.Red;
            spawn5.scoutsEnabled = false;
            spawn5.campaignRushOverride = true;
            spawn5.confrontationIncrease = 4;
            spawn5.hasCustomPortalPosition = true;
            spawn5.customPortalPosition = new Vector3(1000000, 0, -1000000);
            spawn5.fleetMakeup = GetDefaultFleetMakeup(inGame, faction2, true, 150, 1, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
            enemyPlayers.Add(spawn5);

            // The opening screen, the first one appended to dialogueScreens. Its two options lead
            // to each faction's pitch.
            CampaignDialogueData screen0 = new CampaignDialogueData();
            screen0.eventDescription = "Two enemy factions, the " + faction1Name + ", and the " + faction2Name + " have arrived in a nearby sector and seem to be preparing for battle. We can send a limited amount of units to join the battle. Both fleets are hailing us.";

            CampaignDialogueOption option0 = new CampaignDialogueOption();
            option0.optionText = "1. Listen to the " + faction1Name + " first";
            option0.resultType = "changeScreen";
            // Option 1 targets screen number 1 and option 2 targets number 2. These match screen1
            // and screen2, which are appended second and third below, so the Add order must stay
            // in step with these numbers.
            option0.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            screen0.dialogueOptions.Add(option0);

            option0 = new CampaignDialogueOption();
            option0.optionText = "2. Listen to the " + faction2Name + " first";
            option0.resultType = "changeScreen";
            option0.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1.0f));
            screen0.dialogueOptions.Add(option0);

            dialogueScreens.Add(screen0);

            // UF2 is true when faction2 is one of the four pirate names. It chooses which text
            // variant faction1's pitch uses to describe the opponent. Example: faction1 "tech
            // corp" against faction2 "fire hawks" gives the line about a local pirate faction.
            bool UF2 = false;
            if (faction2 == "fire hawks" || faction2 == "corsair's bastion" || faction2 == "wreckers league" || faction2 == "alpha exiles")
            {
                UF2 = true;
            }

            // faction1 always comes from the pool, so exactly one of the seven blocks below
            // matches. Each block sets both the text and the image description for screen1.
            CampaignDialogueData screen1 = new CampaignDialogueData();
            if (faction1 == "fire hawks")
            {
                if (UF2)
                {
                    screen1.eventDescription = "The Fire Hawks are going to destroy this fleet. We're the baddest pirates in this sector, so you should pick the winning side. Fight for us and we'll lend you some ships to keep anyone else from messing with you.";
                }
                else
                {
                    screen1.eventDescription = "The Fire Hawks are going to destroy this fleet. We're a lot tougher than these coroprations, so you should pick the winning side. Fight for us and we'll lend you some ships to keep anyone else from messing with you.";
                }
                screen1.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            }

            if (faction1 == "corsair's bastion")
            {
                if (UF2)
                {
                    screen1.eventDescription = "Our fleet has been caught out in the open by pirates. If you help us win this battle and get back to our base, we'll send you some resources.";
                }
                else
                {
                    screen1.eventDescription = "Our fleet has been caught out in the open by a corporate fleet. If you help us win this battle and get back to our base, we'll send you some resources.";
                }
                screen1.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
            }

            if (faction1 == "wreckers league")
            {
                if (UF2)
                {
                    screen1.eventDescription = "We're looking for scrap in this sector but there's another pirate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                else
                {
                    screen1.eventDescription = "We're looking for scrap in this sector but there's a corporate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                screen1.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
            }

            if (faction1 == "alpha exiles")
            {
                if (UF2)
                {
                    screen1.eventDescription = "This sector is in a strategically important location for our campaign against the Empire. Another pirate fleet, not understanding this, has attempted to oppose our claim. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                else
                {
                    screen1.eventDescription = "This sector is in a strategically important location for our campaign against the Empire. A corporate fleet, allied with the Empire, has attempted to oppose our claim. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                screen1.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";
            }

            if (faction1 == "robotic mining corp")
            {
                if (UF2)
                {
                    screen1.eventDescription = "The Robotic Mining Corp will contract your fleet to destroy a pirate fleet in this sector. A payment of processed ore will be made once mining operations can begin.";
                }
                else
                {
                    screen1.eventDescription = "The Robotic Mining Corp will contract your fleet to destroy a corporate fleet in this sector. A payment of processed ore will be made once mining operations can begin.";
                }
                screen1.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";
            }

            if (faction1 == "shipyard corp")
            {
                if (UF2)
                {
                    screen1.eventDescription = "Our corporation doesn't really have anything against the Union as long as you're willing to work with us from time to time. A lawless band of pirates is threatening this sector and both of our fleets. Join us and once we secure the area and set up some shipyards we'll be able to give you some of our surplus ships.";
                }
                else
                {
                    screen1.eventDescription = "Nothing to see here, just a regular arbitration between two corporations. We were just about to enter the aggressive negotiation phase, so if you're willing to join us, we'll give you some of our surplus ships once we secure the area and set up some shipyards.";
                }
                screen1.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]";
            }

            if (faction1 == "tech corp")
            {
                if (UF2)
                {
                    screen1.eventDescription = "Normally we wouldn't stoop to asking for help from the Interstellar Union, but we've run into a little bit of trouble with a local pirate faction. If you help us out, (not that we need it) we'll be able to give you some of our greatly superior ships as a very generous reward.";
                }
                else
                {
                    screen1.eventDescription = "I know the Union isn't usually willing to work for those of us from the Corporate Zones, however the other corporation that's trying to take over this sector is much more evil than our little research operation. Join us and we'll give you some of our most advanced ships.";
                }
                screen1.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";
            }

            // Joining faction1: trigger set 2 is activated, "enemy2" is listed as the enemy and
            // "enemy1" as the ally. These owners must match spawn4 and spawn5 above.
            CampaignDialogueOption screen1opt1 = new CampaignDialogueOption();
            screen1opt1.optionText = "1. We'll join your side (Battle)";
            screen1opt1.resultType = "battle";
            screen1opt1.triggerSet = 2;
            screen1opt1.enemiesList.Add("enemy2");
            screen1opt1.alliesList.Add("enemy1");
            screen1opt1.conditionsVictory = 0;
            // Salvage on this path is halved (.5). Joining faction2 uses .75 instead.
            screen1opt1.salvagesCreditsMultiplier = .5f;
            screen1opt1.salvagesOreMultiplier = .5f;
            screen1opt1.changePortalPosition = true;
            // Moves the player's portal to (0, 0, 1000000), halfway along the z edge between the
            // default corner and the ally enemy1's portal at x = -1000000. The spawn below is
            // placed 200000 further toward z = 0.
            screen1opt1.portalPosition = new Vector3(0, 0, 1000000);
            screen1opt1.changeSpawnPosition = true;
            screen1opt1.spawnPosition = new Vector3(0, 0, 800000);

            // Reinforcements for the opponent on this path. The owner is "enemy2" to match
            // enemiesList, the fleet is built from faction2 with 30 in place of 150, and it is
            // added through enemyUnitsToAdd.
            CampaignFleetData spawn1 = new CampaignFleetData();
            spawn1.owner = "enemy2";
            spawn1.faction = "union";
            spawn1.team = 3;
            spawn1.color = Color.Red;
            spawn1.scoutsEnabled = false;
            spawn1.campaignRushOverride = true;
            spawn1.confrontationIncrease = 4;
            spawn1.fleetMakeup = GetDefaultFleetMakeup(inGame, faction2, true, 30, 1, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
            screen1opt1.enemyUnitsToAdd.Add(spawn1);

            // Taking faction1's side raises faction1 by 5 and lowers faction2 by 5. screen2opt1
            // applies the mirror of this.
            CampaignFactionAffect affect = new CampaignFactionAffect();
            affect.factionName = faction1;
            affect.relationshipChange = 5;
            screen1opt1.factionAffects.Add(affect);

            affect = new CampaignFactionAffect();
            affect.factionName = faction2;
            affect.relationshipChange = -5;
            screen1opt1.factionAffects.Add(affect);

            // Three outcomes are added for set 2, ordered from the most conditions to none: first
            // victory with the ally wiped out, then plain victory, then none. Each outcome holds
            // three dialogue entries: a stock results message, the result text, and a closing
            // "Empty sector" screen.
            CampaignBattleOutcome outcome = new CampaignBattleOutcome();
            outcome.triggerSet = screen1opt1.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcome.outcomeConditionTriggers.Add("victoryConditions");
            outcome.outcomeConditionTriggers.Add("pirateAlliesDefeated");

            CampaignDialogueData oOutcome = new CampaignDialogueData();
            // The stock results message comes from InitDialogue using the key
            // "battleResultsMessage1" and 5. The same call opens all six outcomes.
            oOutcome.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            outcome.resultDialogueData.Add(oOutcome);

            oOutcome = new CampaignDialogueData();
            oOutcome.eventDescription = "You have destroyed the enemy faction but your allies were defeated in the process.";
            CampaignDialogueOption oOp = new CampaignDialogueOption();
            oOp.optionText = "1. Continue";
            oOp.resultType = "continue";
            oOutcome.dialogueOptions.Add(oOp);
            outcome.resultDialogueData.Add(oOutcome);

            oOutcome = new CampaignDialogueData();
            oOutcome.eventDescription = "Empty sector";
            oOp = new CampaignDialogueOption();
            oOp.optionText = "1. Continue";
            oOp.resultType = "continue";
            oOutcome.dialogueOptions.Add(oOp);
            outcome.resultDialogueData.Add(oOutcome);

            screen1.battleOutcomes.Add(outcome);

            // The plain victory outcome needs only victoryConditions. It is the only outcome on
            // this path that gives a faction reward.
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = screen1opt1.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcome.outcomeConditionTriggers.Add("victoryConditions");

            oOutcome = new CampaignDialogueData();
            oOutcome.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            outcome.resultDialogueData.Add(oOutcome);

            // The reward comes from faction1, the ally on this path. The faction2 path passes
            // identical numbers with faction2.
            oOutcome = GetBattleRewardForFaction(inGame, faction1, 50, 400, 400, 3, 2, inSeed, "continue", 1);
            outcome.resultDialogueData.Add(oOutcome);

            oOutcome = new CampaignDialogueData();
            oOutcome.eventDescription = "Empty sector";
            oOp = new CampaignDialogueOption();
            oOp.optionText = "1. Continue";
            oOp.resultType = "continue";
            oOutcome.dialogueOptions.Add(oOp);
            outcome.resultDialogueData.Add(oOutcome);

            screen1.battleOutcomes.Add(outcome);
            
            // This outcome lists no condition triggers and is the one that reports failure.
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = screen1opt1.triggerSet;
            outcome.reconDescription = "Empty sector";

            oOutcome = new CampaignDialogueData();
            oOutcome.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            outcome.resultDialogueData.Add(oOutcome);

            oOutcome = new CampaignDialogueData();
            oOutcome.eventDescription = "You failed to destroy the enemy fleet.";
            oOp = new CampaignDialogueOption();
            oOp.optionText = "1. Continue";
            oOp.resultType = "continue";
            oOutcome.dialogueOptions.Add(oOp);
            outcome.resultDialogueData.Add(oOutcome);

            oOutcome = new CampaignDialogueData();
            oOutcome.eventDescription = "Empty sector";
            oOp = new CampaignDialogueOption();
            oOp.optionText = "1. Continue";
            oOp.resultType = "continue";
            oOutcome.dialogueOptions.Add(oOp);
            outcome.resultDialogueData.Add(oOutcome);

            screen1.battleOutcomes.Add(outcome);

            screen1.dialogueOptions.Add(screen1opt1);

            // The "think about it" options on screen1 and screen2 are built the same way, each
            // with CampaignPossibleNextScreen(1, 0.0f).
            CampaignDialogueOption screen1opt2 = new CampaignDialogueOption();
            screen1opt2.optionText = "2. We'll think about it";
            screen1opt2.resultType = "changeScreen";
            screen1opt2.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.0f));
            screen1.dialogueOptions.Add(screen1opt2);

            dialogueScreens.Add(screen1);

            // UF1 mirrors UF2 and tests faction1, so that faction2's pitch can describe its
            // opponent.
            bool UF1 = false;
            if (faction1 == "fire hawks" || faction1 == "corsair's bastion" || faction1 == "wreckers league" || faction1 == "alpha exiles")
            {
                UF1 = true;
            }

            // Mirrors screen1 with faction2 speaking. Any text or image change here must also be
            // made in the faction1 blocks above.
            CampaignDialogueData screen2 = new CampaignDialogueData();

            if (faction2 == "fire hawks")
            {
                if (UF1)
                {
                    screen2.eventDescription = "The Fire Hawks are going to destroy this fleet. We're the baddest pirates in this sector, so you should pick the winning side. Fight for us and we'll lend you some ships to keep anyone else from messing with you.";
                }
                else
                {
                    screen2.eventDescription = "The Fire Hawks are going to destroy this fleet. We're a lot tougher than these coroprations, so you should pick the winning side. Fight for us and we'll lend you some ships to keep anyone else from messing with you";
                }
                screen2.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            }

            if (faction2 == "corsair's bastion")
            {
                if (UF1)
                {
                    screen2.eventDescription = "Our fleet has been caught out in the open by pirates. If you help us win this battle and get back to our base, we'll send you some resources.";
                }
                else
                {
                    screen2.eventDescription = "Our fleet has been caught out in the open by a corporate fleet. If you help us win this battle and get back to our base, we'll send you some resources.";
                }
                screen2.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
            }

            if (faction2 == "wreckers league")
            {
                if (UF1)
                {
                    screen2.eventDescription = "We're looking for scrap in this sector but there's another pirate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                else
                {
                    screen2.eventDescription = "We're looking for scrap in this sector but there's a corporate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                screen2.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
            }

            if (faction2 == "alpha exiles")
            {
                if (UF1)
                {
                    screen2.eventDescription = "This sector is in a strategically important location for our campaign against the Empire. Another pirate fleet, not understanding this, has attempted to oppose our claim. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                else
                {
                    screen2.eventDescription = "This sector is in a strategically important location for our campaign against the Empire. A corporate fleet, allied with the Empire, has attempted to oppose our claim. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                screen2.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";
            }

            if (faction2 == "robotic mining corp")
            {
                if (UF1)
                {
                    screen2.eventDescription = "The Robotic Mining Corp will contract your fleet to destroy a pirate fleet in this sector. A payment of processed ore will be made once mining operations can begin.";
                }
                else
                {
                    screen2.eventDescription = "The Robotic Mining Corp will contract your fleet to destroy a corporate fleet in this sector. A payment of processed ore will be made once mining operations can begin.";
                }
                screen2.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";
            }

            if (faction2 == "shipyard corp")
            {
                if (UF1)
                {
                    screen2.eventDescription = "Our corporation doesn't really have anything against the Union as long as you're willing to work with us from time to time. A lawless band of pirates is threatening this sector and both of our fleets. Join us and once we secure the area and set up some shipyards we'll be able to give you some of our surplus ships.";
                }
                else
                {
                    screen2.eventDescription = "Nothing to see here, just a regular arbitration between two corporations. We were just about to enter the aggressive negotiation phase, so if you're willing to join us, we'll give you some of our surplus ships once we secure the area and set up some shipyards.";
                }
                screen2.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]";
            }

            if (faction2 == "tech corp")
            {
                if (UF1)
                {
                    screen2.eventDescription = "Normally we wouldn't stoop to asking for help from the Interstellar Union, but we've run into a little bit of trouble with a local pirate faction. If you help us out, (not that we need it) we'll be able to give you some of our greatly superior ships as a very generous reward.";
                }
                else
                {
                    screen2.eventDescription = "I know the Union isn't usually willing to work for those of us from the Corporate Zones, however the other corporation that's trying to take over this sector is much more evil than our little research operation. Join us and we'll give you some of our most advanced ships.";
                }
                screen2.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";
            }

            // Joining faction2: trigger set 3 is activated, with "enemy1" as the enemy and
            // "enemy2" as the ally, the reverse of screen1opt1.
            CampaignDialogueOption screen2opt1 = new CampaignDialogueOption();
            screen2opt1.optionText = "1. We'll join your side (Battle)";
            screen2opt1.resultType = "battle";
            screen2opt1.triggerSet = 3;
            screen2opt1.enemiesList.Add("enemy1");
            screen2opt1.alliesList.Add("enemy2");
            screen2opt1.conditionsVictory = 0;
            screen2opt1.salvagesCreditsMultiplier = .75f;
            screen2opt1.salvagesOreMultiplier = .75f;
            screen2opt1.changePortalPosition = true;
            // The portal moves to (1000000, 0, 0), halfway along the x edge between the default
            // corner and the ally enemy2's portal. The spawn is placed 200000 closer to the origin
            // on x.
            screen2opt1.portalPosition = new Vector3(1000000, 0, 0);
            screen2opt1.changeSpawnPosition = true;
            screen2opt1.spawnPosition = new Vector3(800000, 0, 0);

            // Reinforcements for the opponent on this path: owner "enemy1", built from faction1
            // with 30 in place of 150.
            CampaignFleetData spawn2 = new CampaignFleetData();
            spawn2.owner = "enemy1";
            spawn2.faction = "union";
            spawn2.team = 3;
            spawn2.color = Color.Red;
            spawn2.scoutsEnabled = false;
            spawn2.campaignRushOverride = true;
            spawn2.confrontationIncrease = 4;
            spawn2.fleetMakeup = GetDefaultFleetMakeup(inGame, faction1, true, 30, 1, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
            screen2opt1.enemyUnitsToAdd.Add(spawn2);

            affect = new CampaignFactionAffect();
            affect.factionName = faction1;
            affect.relationshipChange = -5;
            screen2opt1.factionAffects.Add(affect);

            affect = new CampaignFactionAffect();
            affect.factionName = faction2;
            affect.relationshipChange = 5;
            screen2opt1.factionAffects.Add(affect);

            // The first outcome for set 3 needs "corporateAlliesDefeated", which trigger8 ties to
            // enemy2 losing all its units.
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = screen2opt1.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcome.outcomeConditionTriggers.Add("victoryConditions");
            outcome.outcomeConditionTriggers.Add("corporateAlliesDefeated");

            oOutcome = new CampaignDialogueData();
            oOutcome.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            outcome.resultDialogueData.Add(oOutcome);

            oOutcome = new CampaignDialogueData();
            oOutcome.eventDescription = "You have destroyed the enemy faction but your ally was defeated in the process.";
            oOp = new CampaignDialogueOption();
            oOp.optionText = "1. Continue";
            oOp.resultType = "continue";
            oOutcome.dialogueOptions.Add(oOp);
            outcome.resultDialogueData.Add(oOutcome);

            oOutcome = new CampaignDialogueData();
            oOutcome.eventDescription = "Empty sector";
            oOp = new CampaignDialogueOption();
            oOp.optionText = "1. Continue";
            oOp.resultType = "continue";
            oOutcome.dialogueOptions.Add(oOp);
            outcome.resultDialogueData.Add(oOutcome);

            screen2.battleOutcomes.Add(outcome);

            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = screen2opt1.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcome.outcomeConditionTriggers.Add("victoryConditions");

            oOutcome = new CampaignDialogueData();
            oOutcome.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            outcome.resultDialogueData.Add(oOutcome);

            // The reward comes from faction2, the ally on this path.
            oOutcome = GetBattleRewardForFaction(inGame, faction2, 50, 400, 400, 3, 2, inSeed, "continue", 1);
            outcome.resultDialogueData.Add(oOutcome);

            oOutcome = new CampaignDialogueData();
            oOutcome.eventDescription = "Empty sector";
            oOp = new CampaignDialogueOption();
            oOp.optionText = "1. Continue";
            oOp.resultType = "continue";
            oOutcome.dialogueOptions.Add(oOp);
            outcome.resultDialogueData.Add(oOutcome);

            screen2.battleOutcomes.Add(outcome);

            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = screen2opt1.triggerSet;
            outcome.reconDescription = "Empty sector";

            oOutcome = new CampaignDialogueData();
            oOutcome.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            outcome.resultDialogueData.Add(oOutcome);

            oOutcome = new CampaignDialogueData();
            oOutcome.eventDescription = "You failed to destroy the enemy fleet.";
            oOp = new CampaignDialogueOption();
            oOp.optionText = "1. Continue";
            oOp.resultType = "continue";
            oOutcome.dialogueOptions.Add(oOp);
            outcome.resultDialogueData.Add(oOutcome);

            oOutcome = new CampaignDialogueData();
            oOutcome.eventDescription = "Empty sector";
            oOp = new CampaignDialogueOption();
            oOp.optionText = "1. Continue";
            oOp.resultType = "continue";
            oOutcome.dialogueOptions.Add(oOp);
            outcome.resultDialogueData.Add(oOutcome);

            screen2.battleOutcomes.Add(outcome);

            screen2.dialogueOptions.Add(screen2opt1);

            CampaignDialogueOption screen2opt2 = new CampaignDialogueOption();
            screen2opt2.optionText = "2. We'll think about it";
            screen2opt2.resultType = "changeScreen";
            screen2opt2.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.0f));
            screen2.dialogueOptions.Add(screen2opt2);

            dialogueScreens.Add(screen2);

            // The fourth screen is built entirely by InitDialogue from the "battleResults1" key
            // with 0.
            CampaignDialogueData screen3 = new CampaignDialogueData();
            screen3.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(screen3);

            // Runs for set 3 (joining faction2). It moves enemy2 to the player's team 1, colours
            // it yellow, and colours enemy1 red.
            Trigger trigger1 = new Trigger();
            trigger1.idString = "changeTeam";
            trigger1.triggerSets.Add(3);
            TriggerResultChangeTeam tempResult = new TriggerResultChangeTeam();
            tempResult.Init(inGame);
            tempResult.playerToChange = "enemy2";
            tempResult.teamToChangeTo = 1;
            trigger1.results.Add(tempResult);
            TriggerResultChangeTeamColor colorResult = new TriggerResultChangeTeamColor();
            colorResult.Init(inGame);
            colorResult.playerToChange = "enemy2";
            colorResult.colorToChangeTo = Color.Yellow;
            trigger1.results.Add(colorResult);
            colorResult = new TriggerResultChangeTeamColor();
            colorResult.Init(inGame);
            colorResult.playerToChange = "enemy1";
            colorResult.colorToChangeTo = Color.Red;
            trigger1.results.Add(colorResult);
            triggers.Add(trigger1);

            // The mirror for set 2: enemy1 joins team 1 in yellow and enemy2 turns red. Both
            // triggers share the idString "changeTeam"; only the set number tells them apart.
            Trigger trigger2 = new Trigger();
            trigger2.idString = "changeTeam";
            trigger2.triggerSets.Add(2);
            tempResult = new TriggerResultChangeTeam();
            tempResult.Init(inGame);
            tempResult.playerToChange = "enemy1";
            tempResult.teamToChangeTo = 1;
            trigger2.results.Add(tempResult);
            colorResult = new TriggerResultChangeTeamColor();
            colorResult.Init(inGame);
            colorResult.playerToChange = "enemy1";
            colorResult.colorToChangeTo = Color.Yellow;
            trigger2.results.Add(colorResult);
            colorResult = new TriggerResultChangeTeamColor();
            colorResult.Init(inGame);
            colorResult.playerToChange = "enemy2";
            colorResult.colorToChangeTo = Color.Red;
            trigger2.results.Add(colorResult);
            triggers.Add(trigger2);

            // For set 2 this is true once enemy1, the ally on that path, has no units. The name is
            // fixed whatever kind of faction enemy1 is.
            Trigger trigger7 = new Trigger();
            trigger7.idString = "pirateAlliesDefeated";
            trigger7.triggerSets.Add(2);
            TriggerConditionPlayerHasNoUnits trigger7conditionEnemiesDefeated = new TriggerConditionPlayerHasNoUnits();
            trigger7conditionEnemiesDefeated.playerName = "enemy1";
            trigger7.conditions.Add(trigger7conditionEnemiesDefeated);
            triggers.Add(trigger7);

            // The set 3 counterpart, true once the ally enemy2 has no units.
            Trigger trigger8 = new Trigger();
            trigger8.idString = "corporateAlliesDefeated";
            trigger8.triggerSets.Add(3);
            TriggerConditionPlayerHasNoUnits trigger8conditionEnemiesDefeated = new TriggerConditionPlayerHasNoUnits();
            trigger8conditionEnemiesDefeated.playerName = "enemy2";
            trigger8.conditions.Add(trigger8conditionEnemiesDefeated);
            triggers.Add(trigger8);

            // Three triggers share the idString "victoryPreConditions", one per set. Set 2 needs
            // enemy2 gone, set 3 needs enemy1 gone, and set 1 needs both gone.
            Trigger trigger3 = new Trigger();
            trigger3.idString = "victoryPreConditions";
            trigger3.triggerSets.Add(2);
            TriggerConditionPlayerHasNoUnits trigger3conditionEnemiesDefeated = new TriggerConditionPlayerHasNoUnits();
            trigger3conditionEnemiesDefeated.playerName = "enemy2";
            trigger3.conditions.Add(trigger3conditionEnemiesDefeated);
            triggers.Add(trigger3);

            Trigger trigger4 = new Trigger();
            trigger4.idString = "victoryPreConditions";
            trigger4.triggerSets.Add(3);
            TriggerConditionPlayerHasNoUnits trigger4conditionEnemiesDefeated = new TriggerConditionPlayerHasNoUnits();
            trigger4conditionEnemiesDefeated.playerName = "enemy1";
            trigger4.conditions.Add(trigger4conditionEnemiesDefeated);
            triggers.Add(trigger4);

            Trigger trigger5 = new Trigger();
            trigger5.idString = "victoryPreConditions";
            trigger5.triggerSets.Add(1);
            TriggerConditionPlayerHasNoUnits trigger5conditionEnemiesDefeated = new TriggerConditionPlayerHasNoUnits();
            trigger5conditionEnemiesDefeated.playerName = "enemy1";
            trigger5.conditions.Add(trigger5conditionEnemiesDefeated);
            trigger5conditionEnemiesDefeated = new TriggerConditionPlayerHasNoUnits();
            trigger5conditionEnemiesDefeated.playerName = "enemy2";
            trigger5.conditions.Add(trigger5conditionEnemiesDefeated);
            triggers.Add(trigger5);

            // Tagged with sets 1, 2 and 3. It needs the victoryPreConditions triggers to be
            // completed and also carries a 1f timer condition. AddVictoryTriggerResults attaches
            // its results, and the battle outcomes list this trigger by name.
            Trigger trigger6 = new Trigger();
            trigger6.idString = "victoryConditions";
            trigger6.triggerSets.Add(1);
            trigger6.triggerSets.Add(2);
            trigger6.triggerSets.Add(3);
            TriggerConditionTriggersCompleted trigger6conditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            trigger6conditionTriggersCompleted.triggerStrings.Add("victoryPreConditions");
            trigger6.conditions.Add(trigger6conditionTriggersCompleted);
            TriggerConditionTimer trigger6conditionTimer = new TriggerConditionTimer();
            trigger6conditionTimer.timeRemaining = 1f;
            trigger6conditionTimer.tiedToSystem = false;
            trigger6conditionTimer.waitForOtherConditions = true;
            trigger6.conditions.Add(trigger6conditionTimer);
            AddVictoryTriggerResults(inGame, trigger6);
            triggers.Add(trigger6);
        }
    }
}
