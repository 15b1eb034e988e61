/*
 * Builds the campaign content for the "bastion1" skirmish node and the faction fleet lists used to
 * spawn enemy groups. NodeBastion1_2 fills the node's level settings, an enemy fleet entry and a
 * chain of dialogue screens in the order the dialogue links refer to them. GetDefaultFleetMakeup
 * picks a faction builder by exact name and then stamps portal or spawn-position settings onto
 * every entry it returns. Each faction builder walks a fixed list of unit types and sizes each
 * entry in one of two ways. With a supply limit, it sets a unit count from a running cost total;
 * without one, it sets a percentage share.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System.Security;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Rebuilds this node's data in one pass. It writes level fields, calls SetupStore, appends
        /// one fleet to enemyPlayers and appends five screens to dialogueScreens. It only appends
        /// and never clears, so a second call on the same object would leave duplicate fleets and
        /// screens.
        /// </summary>
        public void NodeBastion1_2(Game1 inGame, int inSeed)
        {
            // The two type strings are kept verbatim. Other code matches on these exact values, so
            // spelling and case must not change.
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "bastion1";

            // The width and length of the play area are both set to the same 2,000,000 units,
            // which makes the system square.
            levelSystemWidth = 2000000;
            levelSystemLength = 2000000;

            levelType = 1;

            // SetupStore runs after the level fields are assigned and before any fleet or dialogue
            // data is built.
            SetupStore(inGame);

            ///
            ///Enemy Ships
            ///
            CampaignFleetData data = new CampaignFleetData();
            // The owner string "enemy1" is the key that the battle options below put into
            // enemiesList. Renaming it here means changing every enemiesList.Add("enemy1") as
            // well.
            data.owner = "enemy1";
            data.faction = "union";
            data.team = 2;
            data.color = Color.Red;
            // This fleet has no portal, so its entries are not fed in through a fleet portal.
            data.hasFleetPortal = false;

            CampaignFleetMakeup makeup = new CampaignFleetMakeup();

            makeup = new CampaignFleetMakeup();
            // This entry is sized by a fixed count of one group. It sets number and no percent.
            makeup.type = "UFighterGroup";
            makeup.number = 1;
            data.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            // The platform entry is sized by percent (0.3) instead of a fixed number. It carries
            // two upgrades that are already complete.
            makeup.type = "defensePlatform1";
            makeup.percent = 0.3f;
            // Each upgrade pairs an upgradeType with a nodeIndex and sets percentDone to 100. Here
            // type 1 goes on node 0 and type 2 on node 1.
            CampaignUnitUpgrade upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 1;
            upgrade.nodeIndex = 0;
            makeup.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 2;
            upgrade.nodeIndex = 1;
            makeup.unitUpgrades.Add(upgrade);
            data.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            // The enemy fields two artillery cruisers. This is the same unit type the pirates
            // later ask to buy on the trade screen.
            makeup.type = "uArtilleryCruiser";
            makeup.number = 2;
            data.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            // The cannon is a fixed single unit (percent 0, number 1). It is tied to the celestial
            // body named "moon1" instead of a free position.
            makeup.type = "planetCannon";
            makeup.percent = 0;
            makeup.number = 1;
            makeup.celestialBodyName = "moon1";
            // The cannon's build point is offset 1000 units along X from moon1, with no Y or Z
            // offset.
            makeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            data.fleetMakeup.Add(makeup);

            // The fleet is added only after all four makeup entries are attached. It is the only
            // entry this method puts in enemyPlayers.
            enemyPlayers.Add(data);

            ///
            ///Dialogue Screen - Dialogue Screen 0
            ///
            CampaignDialogueData dialogueData = new CampaignDialogueData();
            // Screen 0 is the first screen appended to dialogueScreens. It offers three options:
            // accept the hail, attack, or continue.
            dialogueData.eventDescription = "You are being hailed by a pirate fleet.";
            dialogueData.dialogueOptions.Add(new CampaignDialogueOption());
            //
            //Accept the message
            //
            dialogueData.dialogueOptions[0].optionText = "1. Accept the message";
            // A "changeScreen" result moves to another screen in this node instead of ending the
            // event.
            dialogueData.dialogueOptions[0].resultType = "changeScreen";
            // The first argument (1) matches the position of the next screen appended below, the
            // pirate offer. Screens are appended in order 0, 1, 2, 3, 4, and the links 1, 2, 3
            // follow that order.
            dialogueData.dialogueOptions[0].possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            //
            //Attack the pirates
            //
            CampaignDialogueOption option = new CampaignDialogueOption();
            // The attack option is built in a local variable and then appended, so it becomes
            // dialogueOptions[1].
            option.optionText = "2. Attack the pirate fleet";
            option.resultType = "battle";
            option.triggerSet = 1; //Win, lose, and draw
            // The battle pits the player against the fleet whose owner is "enemy1", built above.
            option.enemiesList.Add("enemy1");
            dialogueData.dialogueOptions.Add(option);

            // Outcome entries are appended in their own list and numbered separately from the
            // options. This first outcome copies its triggerSet from the attack option just built.
            dialogueData.battleOutcomes.Add(new CampaignBattleOutcome());
            dialogueData.battleOutcomes[0].triggerSet = option.triggerSet;
            dialogueData.battleOutcomes[0].reconDescription = "Empty sector";
            dialogueData.battleOutcomes[0].resultDialogueData.Add(new CampaignDialogueData());
            // The first result screen of the outcome is filled by InitDialogue with the
            // "battleResults1" template. The seed passed in is the node's own seed.
            dialogueData.battleOutcomes[0].resultDialogueData[0].InitDialogue(inGame, inSeed, "battleResults1", 0);
            // The second result screen is a plain "Empty sector" screen. Its single option
            // continues onward.
            dialogueData.battleOutcomes[0].resultDialogueData.Add(new CampaignDialogueData());
            dialogueData.battleOutcomes[0].resultDialogueData[1].eventDescription = "Empty sector";
            dialogueData.battleOutcomes[0].resultDialogueData[1].dialogueOptions.Add(new CampaignDialogueOption());
            dialogueData.battleOutcomes[0].resultDialogueData[1].dialogueOptions[0].optionText = "1. Continue";
            dialogueData.battleOutcomes[0].resultDialogueData[1].dialogueOptions[0].resultType = "continue";

            //
            //continue
            //
            option = new CampaignDialogueOption();
            // Reusing the variable starts a fresh option, so the attack option already in the list
            // is not changed. This one becomes dialogueOptions[2].
            option.optionText = "3. Continue";
            option.resultType = "continue";
            dialogueData.dialogueOptions.Add(option);

            dialogueData.battleOutcomes.Add(new CampaignBattleOutcome());
            // This copies the triggerSet of the continue option. No value is set on that option
            // here, so it carries whatever CampaignDialogueOption holds by default.
            dialogueData.battleOutcomes[1].triggerSet = option.triggerSet;
            dialogueData.battleOutcomes[1].reconDescription = "Empty sector";
            // Unlike the attack outcome, this outcome has one result screen only, an "Empty
            // sector" screen with a single continue option.
            dialogueData.battleOutcomes[1].resultDialogueData.Add(new CampaignDialogueData());
            dialogueData.battleOutcomes[1].resultDialogueData[0].eventDescription = "Empty sector";
            dialogueData.battleOutcomes[1].resultDialogueData[0].dialogueOptions.Add(new CampaignDialogueOption());
            dialogueData.battleOutcomes[1].resultDialogueData[0].dialogueOptions[0].optionText = "1. Continue";
            dialogueData.battleOutcomes[1].resultDialogueData[0].dialogueOptions[0].resultType = "continue";
            // Screen 0 is appended only after all of its options and outcomes are attached.
            dialogueScreens.Add(dialogueData);
            // Dialogue Screen 1
            //


            dialogueData = new CampaignDialogueData();
            // Screen 1 is the pirate trade offer. The text promises double the market price, which
            // matches sellMultiplier = 2 on screen 2.
            dialogueData.eventDescription = "We're looking to buy some ships, perhaps you have what we're looking for.\n\nWe're " +
                "looking for an artillery cruiser, we can offer double the fair market price.";
            // The bracketed image markup is passed through exactly as written. Screen 3 reuses the
            // identical string.
            dialogueData.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]\n ";
            dialogueData.dialogueOptions.Add(new CampaignDialogueOption());


            //
            //We're willing to trade
            //
            dialogueData.dialogueOptions[0].optionText = "1. We're willing to trade";
            dialogueData.dialogueOptions[0].resultType = "changeScreen";
            // Accepting the trade links to screen 2, the purchase screen appended next.
            dialogueData.dialogueOptions[0].possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));

            dialogueData.battleOutcomes.Add(new CampaignBattleOutcome());
            // This outcome copies the triggerSet of the trade option, which is not assigned in
            // this method.
            dialogueData.battleOutcomes[0].triggerSet = dialogueData.dialogueOptions[0].triggerSet;
            dialogueData.battleOutcomes[0].reconDescription = "Empty sector";
            dialogueData.battleOutcomes[0].resultDialogueData.Add(new CampaignDialogueData());
            dialogueData.battleOutcomes[0].resultDialogueData[0].InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueData.battleOutcomes[0].resultDialogueData.Add(new CampaignDialogueData());
            dialogueData.battleOutcomes[0].resultDialogueData[1].eventDescription = "Empty sector";
            dialogueData.battleOutcomes[0].resultDialogueData[1].dialogueOptions.Add(new CampaignDialogueOption());
            dialogueData.battleOutcomes[0].resultDialogueData[1].dialogueOptions[0].optionText = "1. Continue";
            dialogueData.battleOutcomes[0].resultDialogueData[1].dialogueOptions[0].resultType = "continue";



            //
            //Reject the pirate's offer and attack
            //

            dialogueData.dialogueOptions.Add(new CampaignDialogueOption());
            // The options on this screen are created with Add and then filled through index 1 and
            // 2. Their order in the list must therefore match the indexes used.
            dialogueData.dialogueOptions[1].optionText = "2. Reject the pirates' offer and attack";
            dialogueData.dialogueOptions[1].resultType = "battle";
            dialogueData.dialogueOptions[1].triggerSet = 1; //Win, lose, and draw
            dialogueData.dialogueOptions[1].enemiesList.Add("enemy1");

            // Attacking the bastion's traders lowers the relationship with "corsair's bastion" by
            // 5. Confirming the sale on screen 2 raises it by only 1.
            CampaignFactionAffect factionAffect = new CampaignFactionAffect();
            factionAffect.factionName = "corsair's bastion";
            factionAffect.relationshipChange = -5;
            dialogueData.dialogueOptions[1].factionAffects.Add(factionAffect);

            // This second outcome takes its triggerSet from the reject-and-attack option, which is
            // 1.
            dialogueData.battleOutcomes.Add(new CampaignBattleOutcome());
            dialogueData.battleOutcomes[1].triggerSet = dialogueData.dialogueOptions[1].triggerSet;
            dialogueData.battleOutcomes[1].reconDescription = "Empty sector";
            dialogueData.battleOutcomes[1].resultDialogueData.Add(new CampaignDialogueData());
            dialogueData.battleOutcomes[1].resultDialogueData[0].InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueData.battleOutcomes[1].resultDialogueData.Add(new CampaignDialogueData());
            dialogueData.battleOutcomes[1].resultDialogueData[1].eventDescription = "Empty sector";
            dialogueData.battleOutcomes[1].resultDialogueData[1].dialogueOptions.Add(new CampaignDialogueOption());
            dialogueData.battleOutcomes[1].resultDialogueData[1].dialogueOptions[0].optionText = "1. Continue";
            dialogueData.battleOutcomes[1].resultDialogueData[1].dialogueOptions[0].resultType = "continue";


            //
            //Leave this sector
            //

            dialogueData.dialogueOptions.Add(new CampaignDialogueOption());
            // Declining ends the event with "continue". This option has no outcome entry of its
            // own.
            dialogueData.dialogueOptions[2].optionText = "3. Decline the offer and leave this sector";
            dialogueData.dialogueOptions[2].resultType = "continue";
            dialogueScreens.Add(dialogueData);

            //
            // Dialogue Screen 2
            //

            dialogueData = new CampaignDialogueData();
            // Screen 2 has an empty event text because it is driven by its store fields instead.
            dialogueData.eventDescription = "";
            // The special type marks this screen as the ship-purchase screen. The store and trade
            // fields below only matter for that mode.
            dialogueData.specialType = "purchaseShips2";
            // A multiplier of 2 is the doubled price promised in screen 1's text.
            dialogueData.sellMultiplier = 2;
            dialogueData.storeDescription = "We need an artillery cruiser.";
            dialogueData.storeImageDescription = "[image][3.75][9.5][Pirate2][n][L][.025]\n ";
            // Only one trade entry is listed, for the artillery cruiser. With constantCost set,
            // its price is flagged as fixed.
            dialogueData.tradeData.Add(new CampaignTradeData());
            dialogueData.tradeData[0].type = "uArtilleryCruiser";
            dialogueData.tradeData[0].constantCost = true;
            //
            //Confirm Trade
            //
            dialogueData.dialogueOptions.Add(new CampaignDialogueOption());
            // Confirming runs the "purchase" special action and then moves to screen 3, the
            // thank-you screen.
            dialogueData.dialogueOptions[0].optionText = "1. Confirm Trade";
            dialogueData.dialogueOptions[0].resultType = "changeScreen";
            dialogueData.dialogueOptions[0].specialType = "purchase";
            dialogueData.dialogueOptions[0].possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 1));
            //Determine if the player can make this selection based on whether their sold units
            dialogueData.dialogueOptions[0].conditions.Add(new CampaignDialogueCondition());
            // The confirm option is gated by a "hasSoldUnits" condition that lists
            // uArtilleryCruiser. The player has to have sold that unit type for this choice to be
            // allowed.
            dialogueData.dialogueOptions[0].conditions[0].type = "hasSoldUnits";
            dialogueData.dialogueOptions[0].conditions[0].unitsSold.Add("uArtilleryCruiser");

            // A completed sale raises the relationship with "corsair's bastion" by 1.
            factionAffect = new CampaignFactionAffect();
            factionAffect.factionName = "corsair's bastion";
            factionAffect.relationshipChange = 1;
            dialogueData.dialogueOptions[0].factionAffects.Add(factionAffect);

            //
            //Cancel
            //
            dialogueData.dialogueOptions.Add(new CampaignDialogueOption());
            // Cancelling runs "cancelPurchase" and links back to screen 1, the offer. The player
            // can then choose again.
            dialogueData.dialogueOptions[1].optionText = "2. Cancel";
            dialogueData.dialogueOptions[1].resultType = "changeScreen";
            dialogueData.dialogueOptions[1].specialType = "cancelPurchase";
            dialogueData.dialogueOptions[1].possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));

            // Appended as the third screen, so it sits at index 2 and matches the link from screen
            // 1.
            dialogueScreens.Add(dialogueData);

            //
            // Dialogue Screen 3
            //

            dialogueData = new CampaignDialogueData();
            // Screen 3 is reached only through the confirm option on screen 2.
            dialogueData.eventDescription = "Excellent, the artillery cruiser will make a fine addition to our defenses. Perhaps we can work with the Interstellar Union after all.";
            dialogueData.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]\n ";
            dialogueData.dialogueOptions.Add(new CampaignDialogueOption());


            //
            //Continue
            //
            dialogueData.dialogueOptions[0].optionText = "1. Continue";
            // The screen's only option ends the event with "continue".
            dialogueData.dialogueOptions[0].resultType = "continue";

            // This outcome copies the triggerSet of the continue option, which is not set here. It
            // has the same two result screens as the other battle outcomes.
            dialogueData.battleOutcomes.Add(new CampaignBattleOutcome());
            dialogueData.battleOutcomes[0].triggerSet = dialogueData.dialogueOptions[0].triggerSet;
            dialogueData.battleOutcomes[0].reconDescription = "Empty sector";
            dialogueData.battleOutcomes[0].resultDialogueData.Add(new CampaignDialogueData());
            dialogueData.battleOutcomes[0].resultDialogueData[0].InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueData.battleOutcomes[0].resultDialogueData.Add(new CampaignDialogueData());
            dialogueData.battleOutcomes[0].resultDialogueData[1].eventDescription = "Empty sector";
            dialogueData.battleOutcomes[0].resultDialogueData[1].dialogueOptions.Add(new CampaignDialogueOption());
            dialogueData.battleOutcomes[0].resultDialogueData[1].dialogueOptions[0].optionText = "1. Continue";
            dialogueData.battleOutcomes[0].resultDialogueData[1].dialogueOptions[0].resultType = "continue";

            dialogueScreens.Add(dialogueData);
            //
            //Battle results
            //

            dialogueData = new CampaignDialogueData();
            // The last screen, index 4, is built entirely by InitDialogue from the
            // "battleResults1" template, with index 0.
            dialogueData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(dialogueData);
        }

        /// <summary>
        /// The result holds only entries from the matching faction builder. The faction name must
        /// match one of the literal strings exactly and with the same case, or the list comes back
        /// empty.
        /// </summary>
        public List<CampaignFleetMakeup> GetDefaultFleetMakeup(Game1 inGame, string inFaction, bool inIsSupplyLimited, int inSupplyLimit, float inPercentMultiplier, int inTechLevel, bool inStartInPortal, bool inUsesMainPortal, int inPortalNum, float startTime, int partOfWave, Vector3 inSpawnPos, int inSeed)
        {
            // The method starts with an empty list, so an unknown faction falls through every
            // check. The loop below then has nothing to stamp.
            List<CampaignFleetMakeup> fleetMakeup = new List<CampaignFleetMakeup>();

            // Each check is a separate if. Because the faction strings differ, at most one builder
            // runs.
            if (inFaction == "fire hawks")
            {
                fleetMakeup = GetFireHawksFleetMakeup(inGame, inIsSupplyLimited, inSupplyLimit, inPercentMultiplier, inTechLevel, inSeed);
            }

            if (inFaction == "corsair's bastion")
            {
                fleetMakeup = GetCorsairsBastionFleetMakeup(inGame, inIsSupplyLimited, inSupplyLimit, inPercentMultiplier, inTechLevel, inSeed);
            }

            if (inFaction == "wreckers league")
            {
                fleetMakeup = GetWreckersLeagueFleetMakeup(inGame, inIsSupplyLimited, inSupplyLimit, inPercentMultiplier, inTechLevel, inSeed);
            }

            if (inFaction == "alpha exiles")
            {
                fleetMakeup = GetAlphaExilesFleetMakeup(inGame, inIsSupplyLimited, inSupplyLimit, inPercentMultiplier, inTechLevel, inSeed);
            }

            if (inFaction == "robotic mining corp")
            {
                fleetMakeup = GetMiningCorpFleetMakeup(inGame, inIsSupplyLimited, inSupplyLimit, inPercentMultiplier, inTechLevel, inSeed);
            }

            if (inFaction == "shipyard corp")
            {
                // The "shipyard corp" name maps to GetShippingCorpFleetMakeup.
                fleetMakeup = GetShippingCorpFleetMakeup(inGame, inIsSupplyLimited, inSupplyLimit, inPercentMultiplier, inTechLevel, inSeed);
            }

            if (inFaction == "tech corp")
            {
                fleetMakeup = GetTechCorpFleetMakeup(inGame, inIsSupplyLimited, inSupplyLimit, inPercentMultiplier, inTechLevel, inSeed);
            }

            // Every entry gets the same start settings, whichever faction built it.
            for(int u = 0; u < fleetMakeup.Count; u++)
            {
                fleetMakeup[u].startInPortal = inStartInPortal;

                // Entries that do not start in a portal get a fixed start position at inSpawnPos.
                // Entries that do start in one get a spawn time and wave number instead, and the
                // other pair of fields is left alone.
                if (!inStartInPortal)
                {
                    fleetMakeup[u].hasSpecialStartPos = true;
                    fleetMakeup[u].specialStartPos = inSpawnPos;
                }
                else
                {
                    // startTime and partOfWave are copied unchanged onto each entry, so all
                    // entries spawn together in that wave.
                    fleetMakeup[u].timeToSpawn = startTime;
                    fleetMakeup[u].partOfWave = partOfWave;
                }
            }

            return fleetMakeup;
        }


        /// <summary>
        /// Builds three fighter-type entries in a fixed order. Each one is sized either by a unit
        /// count or by a percentage share. At each tech level the shares add up to 1.0: 0.6, 0.4
        /// and 0 at level 2 or below, and 0.3, 0.4 and 0.3 above it.
        /// </summary>
        public List<CampaignFleetMakeup> GetFireHawksFleetMakeup(Game1 inGame, bool inIsSupplyLimited, int inSupplyLimit, float inPercentMultiplier, int inTechLevel, int inSeed)
        {
            List<CampaignFleetMakeup> returnFleetMakeup = new List<CampaignFleetMakeup>();

            CampaignFleetMakeup unitMakeup = new CampaignFleetMakeup();
            UnitTypeInfo info = new UnitTypeInfo();
            float unitPercent = 1f;
            // fleetCost is the running cost of units already counted. It carries across entries,
            // so earlier entries use up budget before later ones are checked.
            int fleetCost = 0;

            //
            //add fighter
            //
            unitMakeup = new CampaignFleetMakeup();
            // Fighters come first, so they are checked against an empty fleetCost.
            unitMakeup.type = "UFighterGroup";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            // Tech level 2 or lower gives fighters a larger share (0.6) than higher levels do
            // (0.3).
            if (inTechLevel <= 2)
            {
                unitPercent = 0.6f;
            }
            else
            {
                unitPercent = 0.3f;
            }

            // The gate allows one unit's cost (base cost × 0.1, truncated to int) of overshoot
            // above inSupplyLimit, so fleetCost can end up over the limit. If the gate fails under
            // a supply limit, neither number nor percent is set, but the entry is still added.
            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                // The count is based on the whole inSupplyLimit, not on what is left of it. For
                // example, with limit 100 and base cost 500, one unit costs 50, so 100 / 50 × 0.6
                // = 1.2, which truncates to 1.
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); 
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f *.25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                // The cost is added as count × unit cost, truncated to int. In the example above,
                // 1 × 50 = 50, so the next entry sees a fleetCost of 50.
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                // Without a supply limit, only percent is set: the caller's multiplier times this
                // unit's share. number keeps whatever value the new makeup starts with.
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            // The entry is added even when its count works out to 0, so the list always has the
            // same length and order.
            returnFleetMakeup.Add(unitMakeup);

            //
            //add heavy fighter
            //
            unitMakeup = new CampaignFleetMakeup();
            // The heavy fighter gets a 0.4 share at every tech level. Continuing the example with
            // base cost 1000, one unit costs 100, and 100 / 100 × 0.4 = 0.4 truncates to 0.
            unitMakeup.type = "UHeavyFighterGroup";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            if (inTechLevel <= 2)
            {
                unitPercent = 0.4f;
            }
            else
            {
                unitPercent = 0.4f;
            }

            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent);
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            //
            // add advanced fighter
            //
            unitMakeup = new CampaignFleetMakeup();
            unitMakeup.type = "UAdvancedFighterGroup1";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            // At tech level 2 or lower the advanced fighter share is 0. The rounding-up step also
            // yields Math.Ceiling(0) = 0, so no units are counted for it.
            if (inTechLevel <= 2)
            {
                unitPercent = 0f;
            }
            else
            {
                unitPercent = 0.3f;
            }

            // This check uses the advanced fighter's own unit cost. With a high fleetCost it can
            // fail, and the entry is then added with no count.
            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent);
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            // The list always holds the three entries in fighter, heavy fighter, advanced fighter
            // order.
            return returnFleetMakeup;
        }


        /// <summary>
        /// Builds four frigate and cruiser entries with the same sizing steps as the fighter
        /// builder. The shares add up to 1.0 at each tech level: 0.4, 0.4, 0.2 and 0 at level 2 or
        /// below, and 0.3, 0.2, 0.3 and 0.2 above it.
        /// </summary>
        public List<CampaignFleetMakeup> GetCorsairsBastionFleetMakeup(Game1 inGame, bool inIsSupplyLimited, int inSupplyLimit, float inPercentMultiplier, int inTechLevel, int inSeed)
        {
            List<CampaignFleetMakeup> returnFleetMakeup = new List<CampaignFleetMakeup>();

            CampaignFleetMakeup unitMakeup = new CampaignFleetMakeup();
            UnitTypeInfo info = new UnitTypeInfo();
            float unitPercent = 1f;
            int fleetCost = 0;

            //
            //add frigate1
            //
            unitMakeup = new CampaignFleetMakeup();
            // The first frigate group is checked first against an empty fleetCost, so it is the
            // entry least likely to be cut by the budget gate.
            unitMakeup.type = "frigate1GroupU";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            if (inTechLevel <= 2)
            {
                unitPercent = 0.4f;
            }
            else
            {
                unitPercent = 0.3f;
            }

            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); 
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            //
            //add frigate4
            //
            unitMakeup = new CampaignFleetMakeup();
            unitMakeup.type = "frigate4GroupU";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            // The second frigate type loses half its share above tech level 2, dropping from 0.4
            // to 0.2.
            if (inTechLevel <= 2)
            {
                unitPercent = 0.4f;
            }
            else
            {
                unitPercent = 0.2f;
            }

            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent);
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            //
            // add frigate3
            //
            unitMakeup = new CampaignFleetMakeup();
            unitMakeup.type = "frigate3GroupU";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            // The third frigate type moves the other way, rising from 0.2 to 0.3 at higher tech.
            if (inTechLevel <= 2)
            {
                unitPercent = 0.2f;
            }
            else
            {
                unitPercent = 0.3f;
            }

            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent);
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            //
            // add artillery cruiser
            //
            unitMakeup = new CampaignFleetMakeup();
            // The artillery cruiser is last. It has no share at tech level 2 or below, and it is
            // the entry most likely to be gated out once the frigates have added to fleetCost.
            unitMakeup.type = "uArtilleryCruiser";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            // With a share of 0 the count stays 0, even after rounding up. The entry still shows
            // up in the list.
            if (inTechLevel <= 2)
            {
                unitPercent = 0f;
            }
            else
            {
                unitPercent = 0.2f;
            }

            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent);
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            return returnFleetMakeup;
        }


        /// <summary>
        /// Builds fighter, two frigate types and an assault cruiser, with the same steps as the
        /// other builders. The shares add up to 1.0 at each level: 0.5, 0.3, 0.2 and 0 at tech
        /// level 2 or below, and 0.2, 0.3, 0.3 and 0.2 above it.
        /// </summary>
        public List<CampaignFleetMakeup> GetWreckersLeagueFleetMakeup(Game1 inGame, bool inIsSupplyLimited, int inSupplyLimit, float inPercentMultiplier, int inTechLevel, int inSeed)
        {
            List<CampaignFleetMakeup> returnFleetMakeup = new List<CampaignFleetMakeup>();

            CampaignFleetMakeup unitMakeup = new CampaignFleetMakeup();
            UnitTypeInfo info = new UnitTypeInfo();
            float unitPercent = 1f;
            int fleetCost = 0;

            //
            //add fighter
            //
            unitMakeup = new CampaignFleetMakeup();
            unitMakeup.type = "UFighterGroup";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            // Fighters take half the share at low tech and drop to 0.2 above level 2.
            if (inTechLevel <= 2)
            {
                unitPercent = 0.5f;
            }
            else
            {
                unitPercent = 0.2f;
            }

            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent);
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            //
            //add frigate4
            //
            unitMakeup = new CampaignFleetMakeup();
            unitMakeup.type = "frigate4GroupU";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            // The second frigate type keeps a 0.3 share at every tech level.
            if (inTechLevel <= 2)
            {
                unitPercent = 0.3f;
            }
            else
            {
                unitPercent = 0.3f;
            }

            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); 
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            //
            // add frigate3
            //
            unitMakeup = new CampaignFleetMakeup();
            unitMakeup.type = "frigate3GroupU";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            if (inTechLevel <= 2)
            {
                unitPercent = 0.2f;
            }
            else
            {
                unitPercent = 0.3f;
            }

            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); 
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            //
            // add assault cruiser
            //
            unitMakeup = new CampaignFleetMakeup();
            // The assault cruiser is sized last and has a 0 share at tech level 2 or below. Only
            // above that level can it get a count or a percent above zero.
            unitMakeup.type = "uAssaultCruiser";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            if (inTechLevel <= 2)
            {
                unitPercent = 0f;
            }
            else
            {
                unitPercent = 0.2f;
            }

            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent);
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            return returnFleetMakeup;
        }


        /// <summary>
        /// Alpha Exiles
        /// </summary>
        public List<CampaignFleetMakeup> GetAlphaExilesFleetMakeup(Game1 inGame, bool inIsSupplyLimited, int inSupplyLimit, float inPercentMultiplier, int inTechLevel, int inSeed)
        {
            // Builds five entries in a fixed order: fighter, two frigate types, assault cruiser,
            // then advanced fighter. Below level 3 the shares are 0.3, 0.3, 0.2, 0 and 0.2; above
            // it they are 0.1, 0.2, 0.3, 0.2 and 0.2. Each set adds up to 1.0.
            List<CampaignFleetMakeup> returnFleetMakeup = new List<CampaignFleetMakeup>();

            CampaignFleetMakeup unitMakeup = new CampaignFleetMakeup();
            UnitTypeInfo info = new UnitTypeInfo();
            float unitPercent = 1f;
            int fleetCost = 0;

            //
            //add fighter
            //
            unitMakeup = new CampaignFleetMakeup();
            unitMakeup.type = "UFighterGroup";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            // At tech level 2 or below, fighters get a 0.3 share. Above that they drop to 0.1, the
            // smallest share in this builder.
            if (inTechLevel <= 2)
            {
                unitPercent = 0.3f;
            }
            else
            {
                unitPercent = 0.1f;
            }

            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent);
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            //
            //add frigate4
            //
            unitMakeup = new CampaignFleetMakeup();
            unitMakeup.type = "frigate4GroupU";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            if (inTechLevel <= 2)
            {
                unitPercent = 0.3f;
            }
            else
            {
                unitPercent = 0.2f;
            }

            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); 
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            //
            // add frigate3
            //
            unitMakeup = new CampaignFleetMakeup();
            unitMakeup.type = "frigate3GroupU";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            if (inTechLevel <= 2)
            {
                unitPercent = 0.2f;
            }
            else
            {
                unitPercent = 0.3f;
            }

            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); 
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            //
            // add assault cruiser
            //
            unitMakeup = new CampaignFleetMakeup();
            unitMakeup.type = "uAssaultCruiser";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            // The assault cruiser has no share until above tech level 2, like the other cruiser
            // entries in these builders.
            if (inTechLevel <= 2)
            {
                unitPercent = 0f;
            }
            else
            {
                unitPercent = 0.2f;
            }

            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent);
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            //
            //add advanced fighter
            //
            unitMakeup = new CampaignFleetMakeup();
            // The advanced fighter comes after the cruiser, so its budget check sees the cost of
            // all four earlier entries. It has a 0.2 share at every tech level.
            unitMakeup.type = "UAdvancedFighterGroup1";
            info = inGame.LookupUnitTypeInfo(unitMakeup.type);
            if (inTechLevel <= 2)
            {
                unitPercent = 0.2f;
            }
            else
            {
                unitPercent = 0.2f;
            }

            if (inIsSupplyLimited && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f))
            {
                unitMakeup.number = (int)(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent);
                //If the supply is low and the number of units to add rounds to 0, then give at least 1 unit
                if (unitMakeup.number == 0 && fleetCost < inSupplyLimit + (int)(info.baseCostCreditsCampaign * .1f * .25f))
                {
                    unitMakeup.number = (int)Math.Ceiling(((float)inSupplyLimit / (float)((float)info.baseCostCreditsCampaign * .1f)) * unitPercent); //Roud up 
                }
                fleetCost += (int)(unitMakeup.number * ((float)info.baseCostCreditsCampaign * .1f));
            }
            else if (!inIsSupplyLimited)
            {
                unitMakeup.percent = inPercentMultiplier * unitPercent;
            }

            returnFleetMakeup.Add(unitMakeup);

            // The returned list always has five entries in the order they were added, whatever
            // their counts or percents.
            return returnFleetMakeup;
        }
    }
}
