/*
 * Two methods fill this campaign node's own fields for a skirmish encounter: level settings, the
 * enemy fleets in enemyPlayers, the dialogue tree in dialogueScreens and, for the gladiator node,
 * an entry in triggers. Each method first builds the enemy fleet data, then one intro screen whose
 * options either start a battle or continue. The battle option owns a list of outcomes, and each
 * outcome holds an ordered chain of result screens. Outcomes are appended and then edited through
 * Count - 1, so every edit must come after its Add. NodeGladiator1 picks the enemy from the node's
 * index tier plus one random draw, and ties its trigger to the battle through trigger set 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Sets this node up as a skirmish against one fixed enemy fleet, with a supply cap of 150
        /// and no command ship or flagship. inSeed is used only by the shared battle-results
        /// screens, so the enemy makeup here never varies.
        /// </summary>
        public void NodeCommEnemyFleet1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "commEnemyFleet1";
            // 100 * 16000 gives 1,600,000 on each axis, which is larger than the 1,400,000 the
            // gladiator node writes out directly.
            levelSystemWidth = 100 * 16000;
            levelSystemLength = 100 * 16000;
            levelType = 1;
            hasLimitedSupplyAmount = true;
            // The cap value is set together with hasLimitedSupplyAmount just above it; keep the
            // two in step when changing either.
            limitedSupplyAmount = 150;
            allowCommandShip = false;
            allowFlagship = false;

            // enemy fleet data
            CampaignFleetData tempPlayer = new CampaignFleetData();
            // "enemy1" is the key that the battle option's enemiesList refers to below, so a
            // rename here must be matched there.
            tempPlayer.owner = "enemy1";
            tempPlayer.faction = "union";
            tempPlayer.team = 2;
            tempPlayer.color = Color.Red;
            tempPlayer.minimumConfrontation = 20;

            // enemy fleet makeup
            CampaignFleetMakeup tempMakeup = new CampaignFleetMakeup();
            // Each line creates a fresh CampaignFleetMakeup before filling and adding it. Reusing
            // one object would add the same reference every time, and all entries would end up
            // with the last type. The fleet comes to 2 + 1 + 1 + 1 + 1 = 6 groups across five
            // types.
            tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "UFighterGroup"; tempMakeup.number = 2; tempPlayer.fleetMakeup.Add(tempMakeup);
            tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "UHeavyFighterGroup"; tempMakeup.number = 1; tempPlayer.fleetMakeup.Add(tempMakeup);
            tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "frigate1GroupU"; tempMakeup.number = 1; tempPlayer.fleetMakeup.Add(tempMakeup);
            tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "frigate3GroupU"; tempMakeup.number = 1; tempPlayer.fleetMakeup.Add(tempMakeup);
            tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "UAdvancedFighterGroup1"; tempMakeup.number = 1; tempPlayer.fleetMakeup.Add(tempMakeup);

            // The fleet is registered here; the dialogue refers to it only by its owner string,
            // not by this object.
            enemyPlayers.Add(tempPlayer);

            // define unit(s) the player can recieve after battle
            CampaignFleetUnit campaignUnitTemp = new CampaignFleetUnit();

            // define dialogue screens
            CampaignDialogueData tempDCD;
            CampaignDialogueOption tempOption;

            CampaignDialogueData tempDCD2;
            CampaignDialogueOption tempOption2;

            // introduction
            tempDCD = new CampaignDialogueData();
            // This intro screen is the only entry added to dialogueScreens; every option and
            // outcome below hangs off it.
            tempDCD.eventDescription = "In this sector, we have located an additional wormhole leading to an uncharted pirate controled sector, intelligence reports indicate that a small pirate fleet is controlling the target area.\n\nThe wormhole is unstable and will only be able to safely transport a small amount of ships, but it should be possible to send some units from our fleet to attack the pirates.";

            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Send a strike force through the wormhole";
            tempOption.resultType = "battle";
            // The outcomes below copy this option's triggerSet, which this method leaves at the
            // value the option was constructed with.
            tempOption.enemiesList.Add("enemy1");

            // victory result
            tempDCD.battleOutcomes.Add(new CampaignBattleOutcome());
            // Count - 1 addresses the outcome that was just added. These assignments must follow
            // the Add, or they would edit the previous outcome, or index an empty list on the
            // first pass.
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].triggerSet = tempOption.triggerSet;
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].reconDescription = "Empty sector";

            // Ties this first outcome to "victoryConditions"; this is what separates it from the
            // outcome built next.
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].outcomeConditionTriggers.Add("victoryConditions");

            // use common battle results win dialogue option
            tempDCD2 = new CampaignDialogueData(); tempDCD2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            // Each outcome's resultDialogueData is read as a sequence: the shared battle-results
            // screen, then the victory text, then an "Empty sector" screen. The order of the Adds
            // is the order kept in the list.
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].resultDialogueData.Add(tempDCD2);

            tempDCD2 = new CampaignDialogueData();
            tempDCD2.eventDescription = "You have defeated the pirate fleet. You find some damaged ships and add them to your fleet.";

            tempOption2 = new CampaignDialogueOption();
            // The option text names both units given below; update it if the units change.
            tempOption2.optionText = "1. Continue (add Tractor Beam Frigate Group and Basic Fighter Group)";
            tempOption2.resultType = "continue";

            // give tractor frigate
            UnitTypeInfo frigateType = inGame.LookupUnitTypeInfo("frigate3GroupU");
            // A new CampaignFleetUnit is created so the frigate and the fighter group end up as
            // distinct objects in unitsToGive. Each gets its own id from NextNewCampaignUnitID.
            campaignUnitTemp = new CampaignFleetUnit();
            campaignUnitTemp.type = frigateType.type;
            campaignUnitTemp.id = inGame.NextNewCampaignUnitID();
            // The unit starts at half of maxHealth; for example, a maxHealth of 800 gives 400.
            campaignUnitTemp.currentHealth = inGame.LookupUnitTypeInfo(campaignUnitTemp.type).maxHealth * 0.5f;
            campaignUnitTemp.selectionObjects = new List<CampaignFleetUnit>();
            // The group health is split evenly across numSelectionObjects children, so 400 over 4
            // gives 100 each. If numSelectionObjects is 0, the loop is skipped, the list stays
            // empty and the division never runs.
            for (int i = 0; i < frigateType.numSelectionObjects; i++)
            {
                CampaignFleetUnit tempCampaignFleetUnit = new CampaignFleetUnit();
                tempCampaignFleetUnit.type = frigateType.selectionObjectType;
                // This is float division, so uneven splits keep their fractions: 400 over 3 gives
                // about 133.33 per child.
                tempCampaignFleetUnit.currentHealth = campaignUnitTemp.currentHealth / frigateType.numSelectionObjects;
                campaignUnitTemp.selectionObjects.Add(tempCampaignFleetUnit);
            }

            tempOption2.unitsToGive.Add(campaignUnitTemp);

            // give fighter group
            UnitTypeInfo fighterGroupType = inGame.LookupUnitTypeInfo("UFighterGroup");
            // Same steps as the frigate: a new object, a new id, half health, and the health split
            // evenly across the group's selection objects.
            campaignUnitTemp = new CampaignFleetUnit();
            campaignUnitTemp.type = fighterGroupType.type;
            campaignUnitTemp.id = inGame.NextNewCampaignUnitID();
            campaignUnitTemp.currentHealth = inGame.LookupUnitTypeInfo(campaignUnitTemp.type).maxHealth * 0.5f;
            campaignUnitTemp.selectionObjects = new List<CampaignFleetUnit>();
            for (int i = 0; i < fighterGroupType.numSelectionObjects; i++)
            {
                CampaignFleetUnit tempCampaignFleetUnit = new CampaignFleetUnit();
                tempCampaignFleetUnit.type = fighterGroupType.selectionObjectType;
                tempCampaignFleetUnit.currentHealth = campaignUnitTemp.currentHealth / fighterGroupType.numSelectionObjects;
                campaignUnitTemp.selectionObjects.Add(tempCampaignFleetUnit);
            }

            tempOption2.unitsToGive.Add(campaignUnitTemp);

            // The option is attached to its screen only after both units are on it. The screen
            // then becomes the second entry in the victory outcome's chain.
            tempDCD2.dialogueOptions.Add(tempOption2);
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].resultDialogueData.Add(tempDCD2);

            // empty surroundings
            tempDCD2 = new CampaignDialogueData(); tempDCD2.eventDescription = "Empty sector";
            // The trailing "Empty sector" screen closes the chain with a single continue.
            tempOption2 = new CampaignDialogueOption(); tempOption2.optionText = "1. Continue"; tempOption2.resultType = "continue";
            tempDCD2.dialogueOptions.Add(tempOption2);
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].resultDialogueData.Add(tempDCD2);

            // defeat result
            tempDCD.battleOutcomes.Add(new CampaignBattleOutcome());
            // The defeat outcome copies the same triggerSet as the victory outcome, so both belong
            // to the one battle option.
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].triggerSet = tempOption.triggerSet;
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].reconDescription = "Empty sector";

            // use common battle results loss dialogue option
            tempDCD2 = new CampaignDialogueData(); tempDCD2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            // The defeat chain reuses the shared battle-results screen, built with the same
            // arguments as on the victory side.
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].resultDialogueData.Add(tempDCD2);

            tempDCD2 = new CampaignDialogueData();
            tempDCD2.eventDescription = "You failed to defeat the pirate fleet.";

            tempOption2 = new CampaignDialogueOption();
            tempOption2.optionText = "1. Continue";
            tempOption2.resultType = "continue";
            tempDCD2.dialogueOptions.Add(tempOption2);
            // The defeat text gives no units, only a continue.
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].resultDialogueData.Add(tempDCD2);

            // empty surroundings
            tempDCD2 = new CampaignDialogueData(); tempDCD2.eventDescription = "Empty sector";
            tempOption2 = new CampaignDialogueOption(); tempOption2.optionText = "1. Continue"; tempOption2.resultType = "continue";
            tempDCD2.dialogueOptions.Add(tempOption2);
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].resultDialogueData.Add(tempDCD2);

            // The battle option joins the intro screen only after all its outcomes are built. It
            // is added first, which matches its "1." label.
            tempDCD.dialogueOptions.Add(tempOption);

            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "2. Ignore the wormhole";
            tempOption.resultType = "continue";
            // Declining starts no battle, and nothing is built for it beyond the option itself.
            tempDCD.dialogueOptions.Add(tempOption);

            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "3. Continue";
            tempOption.resultType = "continue";

            // This third outcome takes its triggerSet from the "3. Continue" option and carries
            // only an "Empty sector" screen with one continue.
            tempDCD.battleOutcomes.Add(new CampaignBattleOutcome());
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].triggerSet = tempOption.triggerSet;
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].reconDescription = "Empty sector";

            tempDCD2 = new CampaignDialogueData(); tempDCD2.eventDescription = "Empty sector";
            tempOption2 = new CampaignDialogueOption(); tempOption2.optionText = "1. Continue"; tempOption2.resultType = "continue";
            tempDCD2.dialogueOptions.Add(tempOption2);

            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].resultDialogueData.Add(tempDCD2);

            // finally add CampaignDialogueData to node
            dialogueScreens.Add(tempDCD);
        }






        /// <summary>
        /// Sets this node up as a one-unit arena: the unit count is capped at 1, and the fleet
        /// portal, flagship and escort fleets are switched off. The enemy depends on the node's
        /// index field and one random draw. A win pays 500 credits.
        /// </summary>
        public void NodeGladiator1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "gladiator1";
            // 1,400,000 per side, written out directly rather than as a product.
            levelSystemWidth = 1400000;
            levelSystemLength = 1400000;
            levelType = 1;
            hasLimitedUnitCount = true;
            limitedUnitCount = 1;
            hasFleetPortal = false;
            allowFlagship = false;
            allowEscortFleets = false;

            // player enemy fleet
            CampaignFleetData tempPlayer = new CampaignFleetData();
            tempPlayer.owner = "enemy1";
            tempPlayer.faction = "union";
            tempPlayer.team = 2;
            tempPlayer.color = Color.Red;
            tempPlayer.hasFleetPortal = false;
            tempPlayer.minimumConfrontation = 20;

            // enemy1 runs with AI off. The trigger at the end of this method gives its units an
            // "aggressive" stance instead.
            tempPlayer.enableAI = false;

            CampaignFleetMakeup tempMakeup = new CampaignFleetMakeup();

            // index splits the enemies into three tiers: below 10, 10 through 15, and 16 and up.
            // Each tier draws one float and sorts it into five bands of width 0.2. For example,
            // index 12 with a draw of 0.55 gets one UHeavyFighterGroup at full experience.
            if (index < 10)
            {
                // manual seed make up
                Random seedMaker;
                // A new Random is seeded from inGame.RandomSeed() for each call. NextDouble
                // returns a value in [0, 1), so the final else covers 0.8 and up. A draw close to
                // 1 that rounds to 1.0f in the float cast also lands there.
                seedMaker = new Random(inGame.RandomSeed());
                float tempFloat = (float)seedMaker.NextDouble();

                if (tempFloat < 0.2f)
                {
                    // Two separate single UFighterGroup entries: the first at maxExp, the second
                    // at 0 experience. The second lookup into temp is not needed for that zero.
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "UFighterGroup"; tempMakeup.number = 1; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = temp.maxExp;
                    // The difficulty factor multiplies whatever startingHealthPercent the new
                    // makeup holds. "normal" keeps 75% and "easy" keeps 50%; any other string,
                    // including a different casing, leaves it unchanged, because the comparison is
                    // exact.
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.75f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.5f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "UFighterGroup"; tempMakeup.number = 1; temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = 0;
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.75f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.5f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }
                else if (tempFloat < 0.4f)
                {
                    // Two groups in one entry at 75% experience; for example, a maxExp of 1000
                    // gives 750.
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "UFighterGroup"; tempMakeup.number = 2; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = temp.maxExp * 0.75f;
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.75f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.5f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }
                else if (tempFloat < 0.6f)
                {
                    // One heavy fighter group at full experience, with the standard health
                    // factors.
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "UHeavyFighterGroup"; tempMakeup.number = 1; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = temp.maxExp;
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.75f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.5f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }
                else if (tempFloat < 0.8f)
                {
                    // One frigate4GroupU group at 75% experience.
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "frigate4GroupU"; tempMakeup.number = 1; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = temp.maxExp * 0.75f;
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.75f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.5f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }
                else
                {
                    // The artillery cruiser band scales harder: "normal" keeps 50% health and
                    // "easy" keeps 25%.
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "uArtilleryCruiser"; tempMakeup.number = 1; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = temp.maxExp * 0.75f;
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.5f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.25f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }

            }
            else if (index < 16)
            {
                // manual seed make up
                Random seedMaker;
                // The middle tier uses the same band layout with stronger picks: doubled groups
                // and an advanced fighter group in the top band.
                seedMaker = new Random(inGame.RandomSeed());
                float tempFloat = (float)seedMaker.NextDouble();

                if (tempFloat < 0.2f)
                {
                    // Two fighter groups, both in one entry at full experience, unlike the two
                    // separate entries in the lowest tier.
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "UFighterGroup"; tempMakeup.number = 2; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = temp.maxExp;
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.75f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.5f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }
                else if (tempFloat < 0.4f)
                {
                    // The 0.2 to 0.4 band doubles the heavy fighters; the next band fields a
                    // single group.
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "UHeavyFighterGroup"; tempMakeup.number = 2; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = temp.maxExp;
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.75f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.5f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }
                else if (tempFloat < 0.6f)
                {
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "UHeavyFighterGroup"; tempMakeup.number = 1; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = temp.maxExp;
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.75f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.5f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }
                else if (tempFloat < 0.8f)
                {
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "frigate4GroupU"; tempMakeup.number = 1; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = temp.maxExp * 0.75f;
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.75f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.5f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }
                else
                {
                    // The top band of this tier is UAdvancedFighterGroup1 at 75% experience.
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "UAdvancedFighterGroup1"; tempMakeup.number = 1; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = temp.maxExp * 0.75f;
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.75f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.5f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }
            }
            else
            {
                Random seedMaker;
                // The tier for index 16 and up, with its own freshly seeded draw.
                seedMaker = new Random(inGame.RandomSeed());
                float tempFloat = (float)seedMaker.NextDouble();

                if (tempFloat < 0.2f)
                {
                    // Three fighter groups at full experience in one entry.
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "UFighterGroup"; tempMakeup.number = 3; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = temp.maxExp;
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.75f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.5f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }
                else if (tempFloat < 0.4f)
                {
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "UHeavyFighterGroup"; tempMakeup.number = 2; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = temp.maxExp;
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.75f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.5f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }
                else if (tempFloat < 0.6f)
                {
                    // One frigate3GroupU at full experience, the type the first node gives away as
                    // a reward.
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "frigate3GroupU"; tempMakeup.number = 1; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = temp.maxExp;
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.75f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.5f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }
                else if (tempFloat < 0.8f)
                {
                    // The assault cruiser starts at only 40% of maxExp; for example, 1000 gives
                    // 400.
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "uAssaultCruiser"; tempMakeup.number = 1; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = temp.maxExp * 0.4f;
                    if (inGame.campaignData.difficulty == "normal") tempMakeup.startingHealthPercent *= 0.75f;
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.5f;
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }
                else
                {
                    // startingHealthPercent is assigned 0.5 outright here, so the difficulty
                    // factors apply to 0.5. "normal" gives 0.5 * 0.35 = 0.175, "easy" gives 0.5 *
                    // 0.15 = 0.075, and any other difficulty stays at 0.5.
                    tempMakeup = new CampaignFleetMakeup(); tempMakeup.type = "uCruiser1"; tempMakeup.number = 1; UnitTypeInfo temp = inGame.LookupUnitTypeInfo(tempMakeup.type); tempMakeup.startingExp = 0; tempMakeup.startingHealthPercent = 0.5f;

                    CampaignUnitUpgrade tempCampaignUnitUpgrade = new CampaignUnitUpgrade();
                    tempCampaignUnitUpgrade.percentDone = 100;
                    tempCampaignUnitUpgrade.upgradeType = 4;
                    tempCampaignUnitUpgrade.nodeIndex = 0;
                    // Each upgrade put into unitUpgrades is a fresh object, so no two list entries
                    // share a reference. nodeIndex counts up with each record built.
                    tempCampaignUnitUpgrade = new CampaignUnitUpgrade();
                    tempCampaignUnitUpgrade.percentDone = 100;
                    tempCampaignUnitUpgrade.upgradeType = 7;
                    tempCampaignUnitUpgrade.nodeIndex = 1;
                    // Each upgrade passed to Add is marked fully done at percentDone 100. Its
                    // upgradeType and nodeIndex are fixed values, not rolled.
                    tempMakeup.unitUpgrades.Add(tempCampaignUnitUpgrade);
                    tempCampaignUnitUpgrade = new CampaignUnitUpgrade();
                    tempCampaignUnitUpgrade.percentDone = 100;
                    tempCampaignUnitUpgrade.upgradeType = 2;
                    tempCampaignUnitUpgrade.nodeIndex = 2;
                    tempMakeup.unitUpgrades.Add(tempCampaignUnitUpgrade);
                    tempCampaignUnitUpgrade = new CampaignUnitUpgrade();
                    tempCampaignUnitUpgrade.percentDone = 100;
                    tempCampaignUnitUpgrade.upgradeType = 3;
                    tempCampaignUnitUpgrade.nodeIndex = 3;
                    tempCampaignUnitUpgrade = new CampaignUnitUpgrade();
                    tempCampaignUnitUpgrade.percentDone = 100;
                    tempCampaignUnitUpgrade.upgradeType = 1;
                    tempCampaignUnitUpgrade.nodeIndex = 4;
                    tempMakeup.unitUpgrades.Add(tempCampaignUnitUpgrade);
                    tempCampaignUnitUpgrade = new CampaignUnitUpgrade();
                    tempCampaignUnitUpgrade.percentDone = 100;
                    tempCampaignUnitUpgrade.upgradeType = 3;
                    tempCampaignUnitUpgrade.nodeIndex = 5;
                    tempCampaignUnitUpgrade = new CampaignUnitUpgrade();
                    tempCampaignUnitUpgrade.percentDone = 100;
                    tempCampaignUnitUpgrade.upgradeType = 2;
                    tempCampaignUnitUpgrade.nodeIndex = 6;
                    tempMakeup.unitUpgrades.Add(tempCampaignUnitUpgrade);
                    tempCampaignUnitUpgrade = new CampaignUnitUpgrade();
                    tempCampaignUnitUpgrade.percentDone = 100;
                    tempCampaignUnitUpgrade.upgradeType = 3;
                    tempCampaignUnitUpgrade.nodeIndex = 7;
                    tempCampaignUnitUpgrade = new CampaignUnitUpgrade();
                    tempCampaignUnitUpgrade.percentDone = 100;
                    tempCampaignUnitUpgrade.upgradeType = 1;
                    tempCampaignUnitUpgrade.nodeIndex = 8;
                    tempMakeup.unitUpgrades.Add(tempCampaignUnitUpgrade);
                    tempCampaignUnitUpgrade = new CampaignUnitUpgrade();
                    tempCampaignUnitUpgrade.percentDone = 100;
                    tempCampaignUnitUpgrade.upgradeType = 3;
                    tempCampaignUnitUpgrade.nodeIndex = 9;
                    tempCampaignUnitUpgrade = new CampaignUnitUpgrade();
                    tempCampaignUnitUpgrade.percentDone = 100;
                    tempCampaignUnitUpgrade.upgradeType = 2;
                    tempCampaignUnitUpgrade.nodeIndex = 10;
                    tempMakeup.unitUpgrades.Add(tempCampaignUnitUpgrade);
                    tempCampaignUnitUpgrade = new CampaignUnitUpgrade();
                    tempCampaignUnitUpgrade.percentDone = 100;
                    tempCampaignUnitUpgrade.upgradeType = 3;
                    tempCampaignUnitUpgrade.nodeIndex = 11;
                    if (inGame.campaignData.difficulty == "normal")
                    {
                        tempMakeup.startingHealthPercent *= 0.35f;
                        // On "normal", shields are assigned 0.1 rather than multiplied; "easy"
                        // leaves shields at their default.
                        tempMakeup.startingShieldsPercent = 0.1f;
                    }
                    if (inGame.campaignData.difficulty == "easy") tempMakeup.startingHealthPercent *= 0.15f;
                    // Whichever band was chosen, exactly one makeup path runs, and its entries are
                    // all added to enemy1 before it is registered.
                    tempPlayer.fleetMakeup.Add(tempMakeup);
                }
            }

            enemyPlayers.Add(tempPlayer);

            // add player for setting unit stances
            tempPlayer = new CampaignFleetData();
            // enemy2 shares team 2 but gets no fleetMakeup here. Its owner string is the one the
            // rotate order below selects.
            tempPlayer.owner = "enemy2";
            tempPlayer.faction = "union";
            tempPlayer.team = 2;
            tempPlayer.color = Color.LightYellow;
            tempPlayer.hasFleetPortal = false;
            tempPlayer.enableAI = false;
            enemyPlayers.Add(tempPlayer);

            // define dialogue screens
            CampaignDialogueData tempDCD;
            CampaignDialogueOption tempOption;

            CampaignDialogueData tempDCD2;
            CampaignDialogueOption tempOption2;

            // introduction
            tempDCD = new CampaignDialogueData();
            // This is the only screen this method adds to dialogueScreens.
            tempDCD.eventDescription = "In this lawless region of space, pirates have set up a series of gladiatorial matches between spaceships. The organizers offer you a chance to participate, promising a substantial reward if your ship is victorious.";

            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Battle";
            tempOption.resultType = "battle";
            // triggerSet 1 links this battle option to the trigger built at the end, whose
            // triggerSets holds 1. It also links the option to both outcomes that copy this value.
            tempOption.triggerSet = 1;
            tempOption.enemiesList.Add("enemy1");

            // victory result
            tempDCD.battleOutcomes.Add(new CampaignBattleOutcome());
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].triggerSet = tempOption.triggerSet;
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].reconDescription = "Empty sector";

            // The victory outcome is keyed to "victoryConditions", the same string the first node
            // uses.
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].outcomeConditionTriggers.Add("victoryConditions");

            // use common battle results win dialogue option
            tempDCD2 = new CampaignDialogueData(); tempDCD2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].resultDialogueData.Add(tempDCD2);

            tempDCD2 = new CampaignDialogueData();
            tempDCD2.eventDescription = "Your ship was victorious.";

            tempOption2 = new CampaignDialogueOption();
            tempOption2.optionText = "1. Continue (500 credits)";
            tempOption2.resultType = "continue";
            // The 500 credits match the amount in the option text; change them together.
            tempOption2.creditsToGive = 500;

            tempDCD2.dialogueOptions.Add(tempOption2);
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].resultDialogueData.Add(tempDCD2);

            tempDCD2 = new CampaignDialogueData();
            tempDCD2.eventDescription = "Empty sector";

            tempOption2 = new CampaignDialogueOption();
            tempOption2.optionText = "1. Continue";
            tempOption2.resultType = "continue";

            tempDCD2.dialogueOptions.Add(tempOption2);
            // The victory chain ends with an "Empty sector" screen, the same as in the first node.
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].resultDialogueData.Add(tempDCD2);

            // defeat result
            tempDCD.battleOutcomes.Add(new CampaignBattleOutcome());
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].triggerSet = tempOption.triggerSet;
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].reconDescription = "Empty sector";

            // The defeat outcome is keyed to "defeatConditions", alongside the victory outcome on
            // the same trigger set.
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].outcomeConditionTriggers.Add("defeatConditions");

            // use common battle results loss dialogue option
            tempDCD2 = new CampaignDialogueData(); tempDCD2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].resultDialogueData.Add(tempDCD2);

            tempDCD2 = new CampaignDialogueData();
            tempDCD2.eventDescription = "Your ship was defeated.";

            tempOption2 = new CampaignDialogueOption();
            tempOption2.optionText = "1. Continue";
            tempOption2.resultType = "continue";

            tempDCD2.dialogueOptions.Add(tempOption2);
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].resultDialogueData.Add(tempDCD2);

            tempDCD2 = new CampaignDialogueData();
            tempDCD2.eventDescription = "Empty sector";

            tempOption2 = new CampaignDialogueOption();
            tempOption2.optionText = "1. Continue";
            tempOption2.resultType = "continue";

            tempDCD2.dialogueOptions.Add(tempOption2);
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].resultDialogueData.Add(tempDCD2);

            // The battle option is added only after both of its outcomes are complete.
            tempDCD.dialogueOptions.Add(tempOption);

            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "2. Decline their offer";
            tempOption.resultType = "continue";
            // Declining continues with no battle and leaves the arena unvisited.
            tempDCD.dialogueOptions.Add(tempOption);

            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "3. Continue";
            tempOption.resultType = "continue";

            tempDCD.battleOutcomes.Add(new CampaignBattleOutcome());
            // The third outcome copies triggerSet from the "3. Continue" option rather than from
            // the battle option.
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].triggerSet = tempOption.triggerSet;
            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].reconDescription = "Empty sector";

            tempDCD2 = new CampaignDialogueData(); tempDCD2.eventDescription = "Empty sector";
            tempOption2 = new CampaignDialogueOption(); tempOption2.optionText = "1. Continue"; tempOption2.resultType = "continue";
            tempDCD2.dialogueOptions.Add(tempOption2);

            tempDCD.battleOutcomes[tempDCD.battleOutcomes.Count - 1].resultDialogueData.Add(tempDCD2);

            // finally add CampaignDialogueData to node
            dialogueScreens.Add(tempDCD);

            // triggers, all units
            Trigger tempTrigger = new Trigger(); tempTrigger.idString = "faceCenterTrigger"; tempTrigger.triggerSets.Add(1);

            // The trigger's only condition is a timer that starts at 1 with tiedToSystem set. It
            // belongs to trigger set 1, which is the set the battle option uses.
            TriggerConditionTimer tempTriggerConditionTimer = new TriggerConditionTimer();
            tempTriggerConditionTimer.timeRemaining = 1;
            tempTriggerConditionTimer.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer);

            TriggerResultSetUnitStance tempTriggerResultSetUnitStance = new TriggerResultSetUnitStance();
            // The stance change selects units by player across the entire map, not by type, with
            // enemy1 as the only listed owner.
            tempTriggerResultSetUnitStance.updateSelectedIDs = true;
            tempTriggerResultSetUnitStance.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultSetUnitStance.triggerUpdateSelectedIDs.matchType = false;
            tempTriggerResultSetUnitStance.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultSetUnitStance.triggerUpdateSelectedIDs.owners.Add("enemy1"); // player who owns the unit
            // Because enemy1 has AI disabled, this stance is what this method uses to make its
            // units act.
            tempTriggerResultSetUnitStance.stance = "aggressive";

            tempTrigger.results.Add(tempTriggerResultSetUnitStance);

            // orders
            TriggerResultOrderUnits tempTriggerResultOrderUnits = new TriggerResultOrderUnits();
            // Units are ordered to rotate toward the origin. The destination is also set to the
            // origin, and any existing move orders are cleared first.
            tempTriggerResultOrderUnits.orderType = "rotate";
            tempTriggerResultOrderUnits.destination = new Vector3(0, 0, 0);
            tempTriggerResultOrderUnits.updateSelectedIDs = true;
            tempTriggerResultOrderUnits.rotationTarget = new Vector3(0, 0, 0);
            tempTriggerResultOrderUnits.clearMoveOrders = true;
            tempTriggerResultOrderUnits.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultOrderUnits.triggerUpdateSelectedIDs.matchType = false;
            tempTriggerResultOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            // Only enemy2's units are selected for the rotate order, so enemy1's fleet is not
            // turned by it.
            tempTriggerResultOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy2"); // player who owns the unit

            // Both results sit on the one trigger in this order: the stance change first, then the
            // rotate order.
            tempTrigger.results.Add(tempTriggerResultOrderUnits);

            // add trigger
            triggers.Add(tempTrigger);
        }

    }
}
