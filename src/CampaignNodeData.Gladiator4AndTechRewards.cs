/*
 * Builds the four-ship gladiator campaign node and picks reward items for other nodes, writing
 * into the node fields that this partial class shares (level settings, enemyPlayers,
 * dialogueScreens, triggers). NodeGladiator4Clouds fills those fields in one pass: the level
 * rules, a randomly chosen enemy fleet, a dialogue with battle outcomes tied to trigger set 1, and
 * two timed triggers. NodeMiniBossPirates only forwards to a zone-specific builder. The three
 * Choose methods each build a weighted list of candidates the player does not yet own, read from
 * campaignFleetData.fleetUnits or unlockedTechs. Each then draws one candidate with a Random
 * seeded from inGame.RandomSeed(), so those lists must be current before the call.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TechDataStruct = EmpyreanFrontier.InterfaceRogueFleet.TechDataStruct;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Configures this node as a gladiator skirmish against one randomly composed union fleet,
        /// with a second AI-less union fleet that the triggers use. The dialogue, outcomes and
        /// triggers all have to be added here for the node to be playable, because they are stored
        /// in the node's own lists.
        /// </summary>
        public void NodeGladiator4Clouds(Game1 inGame, int inSeed)
        {
            // The two type strings identify the node kind; levelTypeString2 names this particular
            // gladiator variant.
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "gladiator4Clouds";
            // Width and length are both 1600000, and the random strike radius further down
            // (800000) is exactly half of that.
            levelSystemWidth = 1600000;
            levelSystemLength = 1600000;
            levelType = 1;
            // The unit cap is 4, and this match also disables the portal, flagship and escort
            // fleets, so the player fights with a limited set of ships.
            hasLimitedUnitCount = true;
            limitedUnitCount = 4;
            hasFleetPortal = false;
            allowFlagship = false;
            allowEscortFleets = false;

            // First enemy: the union fleet that actually fights, on team 2 and drawn in red, with
            // minimumConfrontation set to 20.
            CampaignFleetData fleetData = new CampaignFleetData();
            fleetData.owner = "enemy1";
            fleetData.faction = "union";
            fleetData.team = 2;
            fleetData.color = Color.Red;
            fleetData.hasFleetPortal = false;
            fleetData.minimumConfrontation = 20;

            // Reused for every makeup entry; each branch below replaces it with a fresh object
            // before filling it, so entries added to fleetMakeup never share an instance.
            CampaignFleetMakeup makeup = new CampaignFleetMakeup();
            UnitTypeInfo makeupInfo;

            // Seeded from inGame.RandomSeed() and not from inSeed, so the composition follows the
            // game's seed source rather than the node seed.
            Random gladiatorRand = new Random(inGame.RandomSeed());
            // NextDouble lies in [0, 1), and the four thresholds split it into five equal 20%
            // buckets. For example, randVal 0.5 fails the 0.2 and 0.4 tests, passes 0.6, and
            // produces the heavy fighter plus frigate4 mix.
            float randVal = (float)gladiatorRand.NextDouble();
            if (randVal < 0.2f)
            {
                // Bucket one: two groups of 4 UFighterGroup, the first at the type's maxExp and
                // the second at 0 experience.
                makeup = new CampaignFleetMakeup();
                makeup.type = "UFighterGroup";
                makeup.number = 4;
                makeupInfo = inGame.LookupUnitTypeInfo(makeup.type);
                makeup.startingExp = makeupInfo.maxExp;
                fleetData.fleetMakeup.Add(makeup);

                makeup = new CampaignFleetMakeup();
                makeup.type = "UFighterGroup";
                makeup.number = 4;
                makeupInfo = inGame.LookupUnitTypeInfo(makeup.type);
                makeup.startingExp = 0;
                fleetData.fleetMakeup.Add(makeup);
            }
            else if (randVal < 0.4f)
            {
                // Bucket two: a single makeup of 5 UFighterGroup at 75% of maxExp.
                makeup = new CampaignFleetMakeup();
                makeup.type = "UFighterGroup";
                makeup.number = 5;
                makeupInfo = inGame.LookupUnitTypeInfo(makeup.type);
                makeup.startingExp = makeupInfo.maxExp * 0.75f;
                fleetData.fleetMakeup.Add(makeup);
            }
            else if (randVal < 0.6f)
            {
                // Bucket three: 3 UHeavyFighterGroup at full maxExp and 2 frigate4GroupU at 75%.
                makeup = new CampaignFleetMakeup();
                makeup.type = "UHeavyFighterGroup";
                makeup.number = 3;
                makeupInfo = inGame.LookupUnitTypeInfo(makeup.type);
                makeup.startingExp = makeupInfo.maxExp;
                fleetData.fleetMakeup.Add(makeup);

                makeup = new CampaignFleetMakeup();
                makeup.type = "frigate4GroupU";
                makeup.number = 2;
                makeupInfo = inGame.LookupUnitTypeInfo(makeup.type);
                makeup.startingExp = makeupInfo.maxExp * 0.75f;
                fleetData.fleetMakeup.Add(makeup);
            }
            else if (randVal < 0.8f)
            {
                // Bucket four: 2 frigate1GroupU and 2 frigate4GroupU, both at 75% of maxExp.
                makeup = new CampaignFleetMakeup();
                makeup.type = "frigate1GroupU";
                makeup.number = 2;
                makeupInfo = inGame.LookupUnitTypeInfo(makeup.type);
                makeup.startingExp = makeupInfo.maxExp * 0.75f;
                fleetData.fleetMakeup.Add(makeup);

                makeup = new CampaignFleetMakeup();
                makeup.type = "frigate4GroupU";
                makeup.number = 2;
                makeupInfo = inGame.LookupUnitTypeInfo(makeup.type);
                makeup.startingExp = makeupInfo.maxExp * 0.75f;
                fleetData.fleetMakeup.Add(makeup);
            }
            else
            {
                // Remaining 20% (randVal of 0.8 or more): 3 uArtilleryCruiser at 75% of maxExp.
                makeup = new CampaignFleetMakeup();
                makeup.type = "uArtilleryCruiser";
                makeup.number = 3;
                makeupInfo = inGame.LookupUnitTypeInfo(makeup.type);
                makeup.startingExp = makeupInfo.maxExp * 0.75f;
                fleetData.fleetMakeup.Add(makeup);
            }

            // Added before enemy2, so enemy1 is the first entry in enemyPlayers.
            enemyPlayers.Add(fleetData);

            // Second enemy: same faction and team, shown in light yellow, with AI disabled and no
            // makeup entries. Trigger1 selects this owner for its rotate order.
            fleetData = new CampaignFleetData();
            fleetData.owner = "enemy2";
            fleetData.faction = "union";
            fleetData.team = 2;
            fleetData.color = Color.LightYellow;
            fleetData.hasFleetPortal = false;
            fleetData.enableAI = false;
            enemyPlayers.Add(fleetData);

            // The dialogue screen shown on entering the node; its two options are added further
            // down, after both battle outcomes are built.
            CampaignDialogueData data = new CampaignDialogueData();
            data.eventDescription = "In the atmosphere of a nearby planet, the locals have " +
                "set up a series of gladiatorial matches between teams of spaceships. The " +
                "organizers offer you a chance to participate, promising a substantial reward " +
                "if your ships are victorious.";

            // Choosing this option starts a battle against enemy1 only; enemy2 is not in
            // enemiesList.
            CampaignDialogueOption option = new CampaignDialogueOption();
            option.optionText = "1. Battle";
            option.resultType = "battle";
            // Trigger set 1 links this option to both battle outcomes below and to both triggers,
            // which also register set 1.
            option.triggerSet = 1;
            option.enemiesList.Add("enemy1");

            // Victory outcome, selected by the "victoryConditions" trigger. Its resultDialogueData
            // holds three screens in order: the standard results message, the reward screen and a
            // closing "Empty sector" screen.
            CampaignBattleOutcome battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = option.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            battleOutcome.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData victoryData = new CampaignDialogueData();
            // Filled from the "battleResultsMessage1" template through InitDialogue, using inSeed
            // and the value 2.
            victoryData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            battleOutcome.resultDialogueData.Add(victoryData);

            victoryData = new CampaignDialogueData();
            victoryData.eventDescription = "Your ships were victorious.";

            CampaignDialogueOption victoryOption = new CampaignDialogueOption();
            // The option text states the reward, so it must change together with creditsToGive and
            // the loop count below.
            victoryOption.optionText = "1. Continue (500 credits and 2 vulture frigate groups)";
            victoryOption.resultType = "continue";
            victoryOption.creditsToGive = 500;
            // Looked up once and shared by both reward units; its maxHealth and selection-object
            // settings decide how each unit is built.
            UnitTypeInfo type1Info = inGame.LookupUnitTypeInfo("frigate1GroupU");
            // Builds two complete frigate1GroupU fleet units. Their IDs are drawn here, when the
            // node is built, not when the victory is claimed.
            for (int j = 0; j < 2; j++)
            {
                CampaignFleetUnit gladiatorUnits = new CampaignFleetUnit();
                gladiatorUnits.type = "frigate1GroupU";
                gladiatorUnits.currentHealth = type1Info.maxHealth;
                // A fresh child list for each group. The group's health is split evenly across
                // numSelectionObjects children, e.g. 1000 health over 4 objects gives 250 each.
                gladiatorUnits.selectionObjects = new List<CampaignFleetUnit>();
                // NextNewCampaignUnitID is called once per group, so the two reward units get
                // separate IDs. The child selection objects get no ID here.
                gladiatorUnits.id = inGame.NextNewCampaignUnitID();

                for (int k = 0; k < type1Info.numSelectionObjects; k++)
                {
                    CampaignFleetUnit selectionUnit = new CampaignFleetUnit();
                    selectionUnit.type = type1Info.selectionObjectType;
                    selectionUnit.currentHealth = gladiatorUnits.currentHealth / type1Info.numSelectionObjects;
                    gladiatorUnits.selectionObjects.Add(selectionUnit);
                }

                victoryOption.unitsToGive.Add(gladiatorUnits);
            }
            victoryData.dialogueOptions.Add(victoryOption);

            // The reward screen is second in resultDialogueData, after the results message.
            battleOutcome.resultDialogueData.Add(victoryData);

            // Closing screen of the victory chain: a plain continue with no reward.
            victoryData = new CampaignDialogueData();
            victoryData.eventDescription = "Empty sector";

            victoryOption = new CampaignDialogueOption();
            victoryOption.optionText = "1. Continue";
            victoryOption.resultType = "continue";
            victoryData.dialogueOptions.Add(victoryOption);

            battleOutcome.resultDialogueData.Add(victoryData);

            // Registered as the first battle outcome; the defeat outcome follows.
            data.battleOutcomes.Add(battleOutcome);

            // Defeat outcome, on the same trigger set. It uses the same three-screen layout as the
            // victory outcome but gives nothing.
            CampaignBattleOutcome battleOutcome2 = new CampaignBattleOutcome();
            battleOutcome2.triggerSet = option.triggerSet;
            battleOutcome2.reconDescription = "Empty sector";
            // Chosen through the "defeatConditions" trigger, in contrast to "victoryConditions"
            // above.
            battleOutcome2.outcomeConditionTriggers.Add("defeatConditions");

            // Uses the same results template and arguments as the victory chain.
            CampaignDialogueData defeatData = new CampaignDialogueData();
            defeatData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            battleOutcome2.resultDialogueData.Add(defeatData);

            defeatData = new CampaignDialogueData();
            defeatData.eventDescription = "Your ship was defeated.";

            CampaignDialogueOption defeatOption = new CampaignDialogueOption();
            defeatOption.optionText = "1. Continue";
            defeatOption.resultType = "continue";
            defeatData.dialogueOptions.Add(defeatOption);

            battleOutcome2.resultDialogueData.Add(defeatData);

            // Closing screen of the defeat chain, identical in form to the victory one.
            defeatData = new CampaignDialogueData();
            defeatData.eventDescription = "Empty sector";

            defeatOption = new CampaignDialogueOption();
            defeatOption.optionText = "1. Continue";
            defeatOption.resultType = "continue";
            defeatData.dialogueOptions.Add(defeatOption);

            battleOutcome2.resultDialogueData.Add(defeatData);

            data.battleOutcomes.Add(battleOutcome2);

            // Declining only continues; it has no triggerSet and no enemies, so no battle is
            // started.
            CampaignDialogueOption option2 = new CampaignDialogueOption();
            option2.optionText = "2. Decline their offer";
            option2.resultType = "continue";

            // The options are added in display order: battle first, then decline.
            data.dialogueOptions.Add(option);
            data.dialogueOptions.Add(option2);

            option = new CampaignDialogueOption();
            option.optionText = "3. Continue";
            option.resultType = "continue";
            // A third outcome holding a single "Empty sector" continue screen. Its triggerSet is
            // copied from the new continue option rather than from the battle option.
            CampaignBattleOutcome battleOutcome4 = new CampaignBattleOutcome();
            battleOutcome4.triggerSet = option.triggerSet;
            battleOutcome4.reconDescription = "Empty sector";
            CampaignDialogueData data4 = new CampaignDialogueData();
            data4.eventDescription = "Empty sector";
            CampaignDialogueOption data4Option = new CampaignDialogueOption();
            data4Option.optionText = "1. Continue";
            data4Option.resultType = "continue";
            data4.dialogueOptions.Add(data4Option);
            battleOutcome4.resultDialogueData.Add(data4);
            data.battleOutcomes.Add(battleOutcome4);

            // The node shows this one dialogue screen, with both its options and all three battle
            // outcomes attached.
            dialogueScreens.Add(data);

            // Runs under trigger set 1. After a timer of 1 it orders every enemy2 unit on the map
            // to turn toward the origin, clearing their move orders.
            Trigger trigger1 = new Trigger();
            trigger1.idString = "faceCenterTrigger";
            trigger1.triggerSets.Add(1);
            TriggerConditionTimer triggerCondition1 = new TriggerConditionTimer();
            triggerCondition1.timeRemaining = 1;
            // tiedToSystem is set on both timers in this node.
            triggerCondition1.tiedToSystem = true;
            trigger1.conditions.Add(triggerCondition1);
            // A rotate order whose destination and rotationTarget are both the origin, the same
            // point the strike radius below is centred on.
            TriggerResultOrderUnits triggerResult1 = new TriggerResultOrderUnits();
            triggerResult1.orderType = "rotate";
            triggerResult1.destination = new Vector3(0, 0, 0);
            triggerResult1.updateSelectedIDs = true;
            triggerResult1.rotationTarget = new Vector3(0, 0, 0);
            triggerResult1.clearMoveOrders = true;
            // Selection covers the whole map and matches by owner, not by unit type, so the only
            // filter is the owners list.
            triggerResult1.triggerUpdateSelectedIDs.entireMap = true;
            triggerResult1.triggerUpdateSelectedIDs.matchType = false;
            triggerResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResult1.triggerUpdateSelectedIDs.owners.Add("enemy2");
            trigger1.results.Add(triggerResult1);
            triggers.Add(trigger1);

            // Repeating trigger (isContinuing) with a timer of 4. It spawns marked projectile
            // strikes on random spots across the arena during the battle.
            Trigger trigger2 = new Trigger();
            trigger2.idString = "warningWave2";
            trigger2.triggerSets.Add(1);
            trigger2.isContinuing = true;
            TriggerConditionTimer triggerCondition2 = new TriggerConditionTimer();
            triggerCondition2.timeRemaining = 4;
            triggerCondition2.tiedToSystem = true;
            trigger2.conditions.Add(triggerCondition2);

            // updateSelectedIDs is false here, so the strike chooses its spots from the random
            // target settings rather than from selected units.
            TriggerResultSpawnEffect triggerResult2 = new TriggerResultSpawnEffect();
            triggerResult2.updateSelectedIDs = false;
            triggerResult2.hasTargetLocation = true;
            triggerResult2.markerUsesTargetPos = true;
            // Picks 5 random targets inside an ellipse centred on the origin, 800000 in X and Z.
            // That is half of the 1600000 system size in each direction.
            triggerResult2.hasRandomTargetPos = true;
            triggerResult2.randTargetCenter = new Vector3(0, 0, 0);
            triggerResult2.randTargetRadiusX = 800000;
            triggerResult2.randTargetRadiusZ = 800000;
            triggerResult2.numRandTargets = 5;
            triggerResult2.displayAreaCircle = true;
            // Each target gets a warning circle of radius 85000, shown through areaCircleTimer 25,
            // with growthTime 2 and fadeOutTime 7.
            triggerResult2.areaCircleRadius = 85000;
            triggerResult2.areaCircleTimer = 25;
            triggerResult2.growthTime = 2;
            triggerResult2.fadeOutTime = 7;
            // The marker colour uses components from 0 to 1 (orange-red), while hitColor below
            // uses 0–255 values.
            triggerResult2.markerColor = new Vector3(1f, 0.25f, 0.1f);
            triggerResult2.markerAlpha = 1;
            triggerResult2.targetSelf = true;
            triggerResult2.markerFollowsUnit = true;
            // Fires 15 "laserBolt1RedTrail" projectiles with plasma1 as a secondary projectile.
            // Each deals 2000 damage at speed 60 and accuracy 0.985.
            triggerResult2.isProjectile = true;
            triggerResult2.projectileType = "laserBolt1RedTrail";
            triggerResult2.secondaryProjectiles.Add("plasma1");
            // The projectiles belong to "neutral" rather than to an enemy owner, and are spawned
            // in system 1.
            triggerResult2.projectileOwner = "neutral";
            triggerResult2.currentSystemID = 1;
            triggerResult2.accuracy = 0.985f;
            triggerResult2.numProjectiles = 15;
            triggerResult2.size = 20.5f;
            triggerResult2.displaySize = 20.5f;
            triggerResult2.damage = 2000;
            triggerResult2.speed = 60;
            triggerResult2.hitColor = new Vector3(255, 64, 64);
            // The spawn position is far below the plane (Y -1000000). With matchXZPos set, only
            // the X and Z come from the target, so the shots rise from below onto the marked spot.
            triggerResult2.position = new Vector3(0, -1000000, 0);

            // Delayed spawn: a charge time of 10 and a reset time of 0.25 come between the marker
            // and the shots. allowOverPlatforms is false.
            triggerResult2.hasDelayedProjectileSpawn = true;
            triggerResult2.projectileChargeTime = 10;
            triggerResult2.projectileResetTime = 0.25f;
            triggerResult2.alwaysDrawsProjectile = true;
            triggerResult2.matchXZPos = true;
            triggerResult2.allowOverPlatforms = false;

            // Projectiles start invisible (alpha 0) and fade in at 0.1, which works together with
            // alwaysDrawsProjectile.
            triggerResult2.projectileStartingAlpha = 0;
            triggerResult2.projectileFadeInRate = 0.1f;

            trigger2.results.Add(triggerResult2);
            triggers.Add(trigger2);
        }

        /// <summary>
        /// Chooses the pirate mini-boss variant from the current campaign zone. Zero or below uses
        /// variant 1, zone 1 uses 2, zone 2 uses 3, zone 3 goes back to 2, and every zone from 4 up
        /// uses 3.
        /// </summary>
        public void NodeMiniBossPirates(Game1 inGame, int inSeed)
        {
            // The first test is <= 0 rather than == 0, so negative zone values also fall into the
            // first variant.
            if (inGame.campaignData.currentZone <= 0)
            {
                NodeMiniBoss1Pirates(inGame, inSeed);
            }
            else if (inGame.campaignData.currentZone == 1)
            {
                NodeMiniBoss2Pirates(inGame, inSeed);
            }
            else if (inGame.campaignData.currentZone == 2)
            {
                NodeMiniBoss3Pirates(inGame, inSeed);
            }
            else if (inGame.campaignData.currentZone == 3)
            {
                NodeMiniBoss2Pirates(inGame, inSeed);
            }
            else
            {
                NodeMiniBoss3Pirates(inGame, inSeed);
            }
        }

        #region ChooseAbilityModuleToGive
        /// <summary>
        /// Picks one flagship ability module the fleet does not already contain and returns it as a
        /// new, unattached, full-health fleet unit with a fresh campaign unit ID. Ownership is
        /// tested by comparing fleetUnits types against the candidate names.
        /// </summary>
        public CampaignFleetUnit ChooseAbilityModuleToGive(Game1 inGame, int inSeed)
        {
            // Starting value for the result; the weighted draw below overwrites it with a list
            // entry.
            String techName = "FShieldBoost1";
            List<CampaignNodeChance> techChances = new List<CampaignNodeChance>();
            // This first instance is never added; each entry below is a new object, because
            // entries added to the list must not be shared.
            CampaignNodeChance chanceTemp = new CampaignNodeChance();

            // FSpeedBoost1 is listed twice, so before filtering the pool has 7 entries totalling
            // 70, and the speed boost holds 20 of that weight.
            chanceTemp = new CampaignNodeChance();
            chanceTemp.nodeType = "FSpeedBoost1";
            chanceTemp.chances = 10;
            techChances.Add(chanceTemp);

            chanceTemp = new CampaignNodeChance();
            chanceTemp.nodeType = "FShieldBoost1";
            chanceTemp.chances = 10;
            techChances.Add(chanceTemp);

            chanceTemp = new CampaignNodeChance();
            chanceTemp.nodeType = "FSpeedBoost1";
            chanceTemp.chances = 10;
            techChances.Add(chanceTemp);

            chanceTemp = new CampaignNodeChance();
            chanceTemp.nodeType = "FDamageBoost1";
            chanceTemp.chances = 10;
            techChances.Add(chanceTemp);

            chanceTemp = new CampaignNodeChance();
            chanceTemp.nodeType = "FArmorBoost1";
            chanceTemp.chances = 10;
            techChances.Add(chanceTemp);

            chanceTemp = new CampaignNodeChance();
            chanceTemp.nodeType = "FDamageDebuff1";
            chanceTemp.chances = 10;
            techChances.Add(chanceTemp);

            chanceTemp = new CampaignNodeChance();
            chanceTemp.nodeType = "FClusterMissile1";
            chanceTemp.chances = 10;
            techChances.Add(chanceTemp);

            // Walks backwards so that RemoveAt(i) does not shift entries that have not yet been
            // checked. Every entry whose type appears among the fleet's units is removed,
            // including both copies of FSpeedBoost1.
            for (int i = techChances.Count - 1; i >= 0; i--)
            {
                bool alreadyHaveTech = false;
                // Scans every fleet unit without stopping early; one match is enough to drop the
                // candidate.
                for (int j = 0; j < inGame.campaignData.campaignFleetData.fleetUnits.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.fleetUnits[j].type == techChances[i].nodeType)
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == true)
                {
                    techChances.RemoveAt(i);
                }
            }
            // When the fleet already holds every candidate, the pool is refilled with six distinct
            // modules at 10 each (total 60). The draw below therefore never runs on an empty list,
            // and duplicates may be handed out.
            if (techChances.Count == 0)
            {
                chanceTemp = new CampaignNodeChance();
                chanceTemp.nodeType = "FShieldBoost1";
                chanceTemp.chances = 10;
                techChances.Add(chanceTemp);

                chanceTemp = new CampaignNodeChance();
                chanceTemp.nodeType = "FSpeedBoost1";
                chanceTemp.chances = 10;
                techChances.Add(chanceTemp);

                chanceTemp = new CampaignNodeChance();
                chanceTemp.nodeType = "FDamageBoost1";
                chanceTemp.chances = 10;
                techChances.Add(chanceTemp);

                chanceTemp = new CampaignNodeChance();
                chanceTemp.nodeType = "FArmorBoost1";
                chanceTemp.chances = 10;
                techChances.Add(chanceTemp);

                chanceTemp = new CampaignNodeChance();
                chanceTemp.nodeType = "FDamageDebuff1";
                chanceTemp.chances = 10;
                techChances.Add(chanceTemp);

                chanceTemp = new CampaignNodeChance();
                chanceTemp.nodeType = "FClusterMissile1";
                chanceTemp.chances = 10;
                techChances.Add(chanceTemp);
            }

            // Sum of all weights, e.g. 70 for the unfiltered pool, or 50 if the fleet holds
            // FSpeedBoost1 and so loses both of its copies.
            int totalChances = 0;
            for (int i = 0; i < techChances.Count; i++)
            {
                totalChances += techChances[i].chances;
            }
            Random techRand = new Random(inGame.RandomSeed());
            // Next(0, total) returns 0 to total-1. For a total of 70 the result is 0 to 69.
            int randChance = techRand.Next(0, totalChances);
            int chanceCount = 0;
            // Cumulative walk. With the full pool, randChance 15 fails against 10 at entry 0 and
            // passes against 20 at entry 1, giving FShieldBoost1. A match is always found, because
            // randChance is below the final cumulative total.
            for (int i = 0; i < techChances.Count; i++)
            {
                chanceCount += techChances[i].chances;
                if (randChance <= chanceCount)
                {
                    techName = techChances[i].nodeType;
                    // Setting i to Count ends the loop after the first match, so later entries
                    // cannot overwrite techName.
                    i = techChances.Count;
                }
            }

            // Marked as a flagship, non-weapon module that is not yet attached. Health comes from
            // the chosen type's maxHealth, so that type must be one LookupUnitTypeInfo can
            // resolve.
            CampaignFleetUnit fleetUnit = new CampaignFleetUnit();
            fleetUnit.type = techName;
            fleetUnit.isFlagshipModule = true;
            fleetUnit.isWeaponModule = false;
            fleetUnit.isAttachedToFlagship = false;
            fleetUnit.currentHealth = inGame.LookupUnitTypeInfo(fleetUnit.type).maxHealth;
            fleetUnit.id = inGame.NextNewCampaignUnitID();
            return fleetUnit;
        }
        #endregion

        #region ChooseEmpireTechToGive
        /// <summary>
        /// Picks an unowned empire tech, moving through tiers in order: the three damage-1 techs,
        /// then damage-2, then damage-3, then T2, T3 and T4. A later tier is only offered once
        /// every tech in the earlier tiers is in unlockedTechs. The chosen TechData is fetched by
        /// name and flagged as a tech buff.
        /// </summary>
        public TechData ChooseEmpireTechToGive(Game1 inGame, int inSeed)
        {
            // Entries carry a name and a weight of 20; each tier's candidates share that weight
            // equally.
            List<TechDataStruct> techChances = new List<TechDataStruct>();
            TechDataStruct chanceTemp = new TechDataStruct();

            // Each ownership check resets alreadyHaveTech and scans the whole unlockedTechs list
            // by name; any entry with the same name counts as owned.
            bool alreadyHaveTech = false;
            for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
            {
                if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "beamDamage1")
                {
                    alreadyHaveTech = true;
                }
            }
            // Tier 1. For example, if only beamDamage1 is owned, the pool becomes boltDamage1 and
            // plasmaDamage1, with a total of 40.
            if (alreadyHaveTech == false)
            {
                chanceTemp = new TechDataStruct();
                chanceTemp.name = "beamDamage1";
                chanceTemp.chances = 20;
                techChances.Add(chanceTemp);
            }

            alreadyHaveTech = false;
            for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
            {
                if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "boltDamage1")
                {
                    alreadyHaveTech = true;
                }
            }
            if (alreadyHaveTech == false)
            {
                chanceTemp = new TechDataStruct();
                chanceTemp.name = "boltDamage1";
                chanceTemp.chances = 20;
                techChances.Add(chanceTemp);
            }

            alreadyHaveTech = false;
            for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
            {
                if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "plasmaDamage1")
                {
                    alreadyHaveTech = true;
                }
            }
            if (alreadyHaveTech == false)
            {
                chanceTemp = new TechDataStruct();
                chanceTemp.name = "plasmaDamage1";
                chanceTemp.chances = 20;
                techChances.Add(chanceTemp);
            }

            // Tier 2 is considered only when no tier-1 tech was added, which means all three
            // damage-1 techs are already unlocked.
            if (techChances.Count == 0)
            {
                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "beamDamage2")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "beamDamage2";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }

                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "boltDamage2")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "boltDamage2";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }

                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "plasmaDamage2")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "plasmaDamage2";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }
            }

            // Tier 3 follows the same rule: it is reached only when all of tier 2 is owned as
            // well.
            if (techChances.Count == 0)
            {
                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "beamDamage3")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "beamDamage3";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }

                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "boltDamage3")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "boltDamage3";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }

                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "plasmaDamage3")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "plasmaDamage3";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }
            }

            // T2 is checked only after every damage-3 tech is owned. If T2 is missing it becomes
            // the only entry (total 20), so it is picked for certain.
            if (techChances.Count == 0)
            {
                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "T2")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "T2";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }
            }

            // T3 is reached only once T2 is owned, and T4 only once T3 is owned. These techs are
            // therefore handed out one at a time, in order.
            if (techChances.Count == 0)
            {
                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "T3")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "T3";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }
            }

            if (techChances.Count == 0)
            {
                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "T4")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "T4";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }
            }

            // If everything up to T4 is owned the pool is empty and the total stays 0.
            int totalChances = 0;
            for (int i = 0; i < techChances.Count; i++)
            {
                totalChances += techChances[i].chances;
            }
            Random techRand = new Random(inGame.RandomSeed());
            // For a total of 40, randChance is 0 to 39. With <=, values 0–20 select the first
            // entry (cumulative count 20) and 21–39 select the second. With an empty pool, Next(0,
            // 0) returns 0 and the loop does not run.
            int randChance = techRand.Next(0, totalChances);
            int chanceCount = 0;
            // Default result, returned unchanged only when the pool was empty; isTechBuff is not
            // set on it.
            TechData returnTech = new TechData();
            for (int i = 0; i < techChances.Count; i++)
            {
                chanceCount += techChances[i].chances;
                if (randChance <= chanceCount)
                {
                    // The data is looked up by the candidate's name and isTechBuff is set on the
                    // object LookupTechData returns.
                    returnTech = inGame.LookupTechData(techChances[i].name);
                    returnTech.isTechBuff = true;
                    i = techChances.Count;
                }
            }
            return returnTech;
        }
        #endregion

        #region ChooseUnionTechToGive
        /// <summary>
        /// Picks an unowned union tech. The fighter, frigate and cruiser damage techs advance
        /// through tiers 1 to 3 as in the empire picker, and the three ability techs are offered
        /// alongside whichever damage tier is current. T2, T3 and T4 follow only when nothing else
        /// is left.
        /// </summary>
        public TechData ChooseUnionTechToGive(Game1 inGame, int inSeed)
        {
            // All candidates use a weight of 20, so every entry in the final pool is equally
            // likely apart from the small offset of the <= test.
            List<TechDataStruct> techChances = new List<TechDataStruct>();
            TechDataStruct chanceTemp = new TechDataStruct();

            // Tier 1 damage techs. Each check scans all of unlockedTechs by name.
            bool alreadyHaveTech = false;
            for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
            {
                if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "fighterDamage1")
                {
                    alreadyHaveTech = true;
                }
            }
            if (alreadyHaveTech == false)
            {
                chanceTemp = new TechDataStruct();
                chanceTemp.name = "fighterDamage1";
                chanceTemp.chances = 20;
                techChances.Add(chanceTemp);
            }

            alreadyHaveTech = false;
            for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
            {
                if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "frigateDamage1")
                {
                    alreadyHaveTech = true;
                }
            }
            if (alreadyHaveTech == false)
            {
                chanceTemp = new TechDataStruct();
                chanceTemp.name = "frigateDamage1";
                chanceTemp.chances = 20;
                techChances.Add(chanceTemp);
            }

            alreadyHaveTech = false;
            for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
            {
                if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "cruiserDamage1")
                {
                    alreadyHaveTech = true;
                }
            }
            if (alreadyHaveTech == false)
            {
                chanceTemp = new TechDataStruct();
                chanceTemp.name = "cruiserDamage1";
                chanceTemp.chances = 20;
                techChances.Add(chanceTemp);
            }

            // Tier 2 damage techs are considered only when all three damage-1 techs are owned. At
            // this point the ability techs have not been added yet, so they do not block this
            // check.
            if (techChances.Count == 0)
            {
                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "fighterDamage2")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "fighterDamage2";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }

                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "frigateDamage2")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "frigateDamage2";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }

                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "cruiserDamage2")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "cruiserDamage2";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }
            }

            // Tier 3 damage techs, reached only when every tier-2 damage tech is owned too.
            if (techChances.Count == 0)
            {
                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "fighterDamage3")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "fighterDamage3";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }

                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "frigateDamage3")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "frigateDamage3";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }

                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "cruiserDamage3")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "cruiserDamage3";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }
            }

            // The ability techs are added whatever the damage tier. For example, owning every
            // damage-1 tech and nothing else gives a pool of the three damage-2 techs plus Snipe1,
            // EMP1 and Smash1, a total of 120.
            alreadyHaveTech = false;
            for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
            {
                if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "ability_Snipe1")
                {
                    alreadyHaveTech = true;
                }
            }
            if (alreadyHaveTech == false)
            {
                chanceTemp = new TechDataStruct();
                chanceTemp.name = "ability_Snipe1";
                chanceTemp.chances = 20;
                techChances.Add(chanceTemp);
            }

            alreadyHaveTech = false;
            for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
            {
                if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "ability_EMP1")
                {
                    alreadyHaveTech = true;
                }
            }
            if (alreadyHaveTech == false)
            {
                chanceTemp = new TechDataStruct();
                chanceTemp.name = "ability_EMP1";
                chanceTemp.chances = 20;
                techChances.Add(chanceTemp);
            }

            alreadyHaveTech = false;
            for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
            {
                if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "ability_Smash1")
                {
                    alreadyHaveTech = true;
                }
            }
            if (alreadyHaveTech == false)
            {
                chanceTemp = new TechDataStruct();
                chanceTemp.name = "ability_Smash1";
                chanceTemp.chances = 20;
                techChances.Add(chanceTemp);
            }

            // T2 is offered only when the pool is still empty, which needs every damage tier up to
            // 3 and all three abilities to be owned.
            if (techChances.Count == 0)
            {
                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "T2")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "T2";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }
            }
            
            // T3 follows once T2 is owned, and T4 once T3 is owned, one per call, just as in the
            // empire picker.
            if (techChances.Count == 0)
            {
                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "T3")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "T3";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }
            }

            if (techChances.Count == 0)
            {
                alreadyHaveTech = false;
                for (int j = 0; j < inGame.campaignData.campaignFleetData.unlockedTechs.Count; j++)
                {
                    if (inGame.campaignData.campaignFleetData.unlockedTechs[j].name == "T4")
                    {
                        alreadyHaveTech = true;
                    }
                }
                if (alreadyHaveTech == false)
                {
                    chanceTemp = new TechDataStruct();
                    chanceTemp.name = "T4";
                    chanceTemp.chances = 20;
                    techChances.Add(chanceTemp);
                }
            }

            // The total is 0 if T4 and everything before it are owned. In that case Next(0, 0)
            // returns 0, the selection loop does not run and an unset TechData is returned.
            int totalChances = 0;
            for (int i = 0; i < techChances.Count; i++)
            {
                totalChances += techChances[i].chances;
            }
            // The seed comes from inGame.RandomSeed(); inSeed is not used in this method.
            Random techRand = new Random(inGame.RandomSeed());
            int randChance = techRand.Next(0, totalChances);
            int chanceCount = 0;
            TechData returnTech = new TechData();
            // Same cumulative <= walk as the other pickers. It stops at the first entry whose
            // running total reaches randChance and flags that entry's TechData as a tech buff.
            for (int i = 0; i < techChances.Count; i++)
            {
                chanceCount += techChances[i].chances;
                if (randChance <= chanceCount)
                {
                    returnTech = inGame.LookupTechData(techChances[i].name);
                    returnTech.isTechBuff = true;
                    i = techChances.Count;
                }
            }
            // Either the chosen tech data with isTechBuff set, or the default TechData when no
            // candidate remained.
            return returnTech;
        }
        #endregion
    }
}
