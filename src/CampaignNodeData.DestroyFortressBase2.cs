/*
 * Builds one campaign node as a skirmish battle against two fortified enemy command centers that
 * must be destroyed while an allied station survives, by filling fields on this object. It sets
 * the level size and type, fills the store, and clears and refills enemyPlayers with an enemy
 * fleet and an allied fleet. It then adds the node's dialogue screens, whose battle outcomes pick
 * result dialogue by trigger id strings. Last it adds the triggers for the battle: an intro camera
 * sequence that Escape can skip, timed money for the enemy, patrol orders, and the victory and
 * defeat checks. Triggers find each other only by idString, so every name used in triggerStrings
 * or outcomeConditionTriggers must match a trigger added here exactly.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// inGame is used for the store, unit type lookups, new unit ids and each trigger result's
        /// Init, while inSeed is only passed on to InitDialogue. enemyPlayers is cleared first, but
        /// dialogueScreens and triggers are only appended to here, so calling this twice on the
        /// same object doubles those two lists.
        /// </summary>
        public void NodeDestroyFortressBase2(Game1 inGame, int inSeed)
        {
            //Base settings

            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "destroyFortressBase2";
            // The width is twice the length. The command center X positions below run from
            // -1900000 to 1800000, which spans 3700000 of the 4400000 width.
            levelSystemWidth = 4400000;
            levelSystemLength = 2200000;
            levelType = (int)LevelType.skirmishType;

            #region SetupStore
            // The store is filled before the fleets and dialogue, and this method reads nothing
            // back from it.
            SetupStore(inGame);
            #endregion

            #region SetupPlayers

            // Clearing here keeps fleets from an earlier setup of this node from piling up, since
            // both fleets below are appended to this list.
            enemyPlayers.Clear();

            //enemy player 1 (red)

            CampaignFleetData cfd = new CampaignFleetData();
            // "enemy1" is the key that ties this fleet to the rest of the node: the dialogue
            // option's enemiesList, the money triggers and every unit filter that matches on
            // owners all use this exact string.
            cfd.owner = "enemy1";
            cfd.faction = "empire";
            cfd.campaignRushOverride = true;
            cfd.color = Color.Red;
            cfd.team = 2;
            cfd.hasFleetPortal = true;
            cfd.useNormalBehaviors = true;
            cfd.productionEnabled = true;
            // Credits and ore start at zero with default resources turned off, so this fleet's
            // spending comes from the wave triggers, which give it 40000 + 30000 + 30000 = 100000
            // ore and the same amount of credits.
            cfd.minimumDefense = 20;
            cfd.startingTechLevel = 3;
            cfd.startingOre = 0;
            cfd.startingCredits = 0;
            cfd.usesDefaultStartingResources = false;

            CampaignFleetMakeup cfm = new CampaignFleetMakeup();
            cfm.type = "CommandCenter";
            cfm.percent = 0;
            cfm.number = 1;
            // This start position (-1900000, 0, 500000) is the center of the patrol selection
            // circle set up in the first fog trigger, so moving the base means moving that circle
            // too or the order selects nothing.
            cfm.hasSpecialStartPos = true;
            cfm.specialStartPos = new Vector3(0, 0, 0);
            cfm.specialStartPos.X = -1900000;
            cfm.specialStartPos.Y = 0;
            cfm.specialStartPos.Z = 500000;
            cfm.hasSpecialStartRot = true;
            // MathHelper.Pi turns the command center half a turn, 180 degrees.
            cfm.specialStartRot = MathHelper.Pi;

            // Building offsets are tens of thousands of units, small next to the millions used for
            // start positions, so they place buildings around the command center rather than
            // across the map.
            SubSystemBuilding ssb = new SubSystemBuilding();
            ssb.type = "reactor";
            ssb.offset = new Vector3(-50000, 0, 0);
            // Add stores a reference, so these six calls put six entries into the list that all
            // point at one object with the same type and offset.
            cfm.subSystemBuildings.Add(ssb);
            cfm.subSystemBuildings.Add(ssb);
            cfm.subSystemBuildings.Add(ssb);
            cfm.subSystemBuildings.Add(ssb);
            cfm.subSystemBuildings.Add(ssb);
            cfm.subSystemBuildings.Add(ssb);

            // A new object is made before setting different values; reusing ssb and changing its
            // fields would also change every entry already added that points to it.
            ssb = new SubSystemBuilding();
            ssb.type = "reactor";
            ssb.offset = new Vector3(0, 0, 50000);
            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            ssb.type = "reactor";
            ssb.offset = new Vector3(0, 0, -50000);
            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            ssb.type = "plasmaTurret";
            ssb.offset = new Vector3(-50000, 0, 0);
            // Two plasma turret entries share this one object and its offset of (-50000, 0, 0).
            cfm.subSystemBuildings.Add(ssb);
            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            // Three wave turret entries on the opposite side, all at (50000, 0, 0).
            ssb.type = "waveTurret";
            ssb.offset = new Vector3(50000, 0, 0);
            cfm.subSystemBuildings.Add(ssb);
            cfm.subSystemBuildings.Add(ssb);
            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            ssb.type = "plasmaTurret";
            ssb.offset = new Vector3(10000, 0, 10000);
            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            ssb.type = "plasmaTurret";
            ssb.offset = new Vector3(10000, 0, -10000);
            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            ssb.type = "fighterShipyard";
            // TwoPi / 6 is a sixth of a turn, 60 degrees. Only this shipyard sets a rotation; the
            // one below keeps its default.
            ssb.rotation = MathHelper.TwoPi / 6;
            ssb.offset = new Vector3(-50000, 0, 50000);
            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            ssb.type = "fighterShipyard";
            ssb.offset = new Vector3(-50000, 0, -50000);
            cfm.subSystemBuildings.Add(ssb);

            cfd.fleetMakeup.Add(cfm);

            // The second fortress sits at (-1200000, 0, -500000), 700000 east and 1000000 along Z
            // from the first. It has the same half-turn rotation.
            cfm = new CampaignFleetMakeup();
            cfm.type = "CommandCenter";
            cfm.percent = 0;
            cfm.number = 1;
            cfm.hasSpecialStartPos = true;
            cfm.specialStartPos = new Vector3(0, 0, 0);
            cfm.specialStartPos.X = -1200000;
            cfm.specialStartPos.Y = 0;
            cfm.specialStartPos.Z = -500000;
            cfm.hasSpecialStartRot = true;
            cfm.specialStartRot = MathHelper.Pi;

            ssb = new SubSystemBuilding();
            ssb.type = "gatlingTurret";
            ssb.offset = cfm.specialStartPos;
            ssb.offset = new Vector3(50000, 0, 0);
            cfm.subSystemBuildings.Add(ssb);
            cfm.subSystemBuildings.Add(ssb);
            cfm.subSystemBuildings.Add(ssb);

            // buildingPos takes the start position only as a starting value; the loop overwrites
            // X, Y and Z on every pass, so each offset is a point on a circle of radius 10000
            // around the base.
            Vector3 buildingPos = cfm.specialStartPos;
            // The angle step is 2π/12 (30 degrees) and i runs from 1 to 9, so only nine of the
            // twelve slots are used. Angles 0, 300 and 330 degrees stay empty.
            for (int i = 1; i < 10; i++)
            {
                // Example: i = 1 gives (10000·cos 30°, 0, 10000·sin 30°) ≈ (8660, 0, 5000). i = 9
                // gives 270 degrees, ≈ (0, 0, -10000).
                buildingPos.X = 10000 * (float)Math.Cos((Math.PI * 2 / 12) * i);
                buildingPos.Y = 0;
                buildingPos.Z = 10000 * (float)Math.Sin((Math.PI * 2 / 12) * i);
                // Even i (2, 4, 6, 8) plus i = 9 place reactors, five in all. The odd i from 1 to
                // 7 place four gatling turrets. Each pass makes a new object because buildingPos
                // is a struct copied into the offset.
                if (i % 2 == 0 || i == 9)
                {
                    ssb = new SubSystemBuilding();
                    ssb.type = "reactor";
                    ssb.offset = buildingPos;
                    cfm.subSystemBuildings.Add(ssb);

                }
                else
                {
                    ssb = new SubSystemBuilding();
                    ssb.type = "gatlingTurret";
                    ssb.offset = buildingPos;
                    cfm.subSystemBuildings.Add(ssb);
                }
            }

            cfd.fleetMakeup.Add(cfm);

            // The enemy fleet goes in with both fortresses as two makeup entries of one
            // CommandCenter each.
            enemyPlayers.Add(cfd);


            //ally player 1 (yellow)

            cfd = new CampaignFleetData();
            // "ally1" is matched by the frigate orders, the allied station destroyed check and the
            // defeat check, so renaming it means changing all of those.
            cfd.owner = "ally1";
            cfd.faction = "empire";
            cfd.color = Color.Yellow;
            // The ally is on team 1 and the enemy on team 2.
            cfd.team = 1;
            cfd.hasFleetPortal = false;
            // With normal behaviors, production and a fleet portal all off, this fleet does only
            // what the triggers order it to do.
            cfd.useNormalBehaviors = false;
            cfd.productionEnabled = false;

            cfm = new CampaignFleetMakeup();
            // Three frigate groups start at (-1400000, 0, 480000), which is 500000 east and 20000
            // along Z from the first fortress. The intro triggers send them to attack-move onto
            // that fortress.
            cfm.type = "frigate1Group";
            cfm.percent = 0;
            cfm.number = 3;
            cfm.hasSpecialStartPos = true;
            cfm.specialStartPos = new Vector3(0, 0, 0);
            cfm.specialStartPos.X = -1400000;
            cfm.specialStartPos.Y = 0;
            cfm.specialStartPos.Z = 480000;
            cfd.fleetMakeup.Add(cfm);

            cfm = new CampaignFleetMakeup();
            cfm.type = "CommandCenter";
            cfm.percent = 0;
            cfm.number = 1;
            cfm.hasSpecialStartPos = true;
            cfm.specialStartPos = new Vector3(0, 0, 0);
            // The allied station starts on the far side of the map at (1800000, 0, 0). It sets no
            // special rotation, unlike the enemy command centers.
            cfm.specialStartPos.X = 1800000;
            cfm.specialStartPos.Y = 0;
            cfm.specialStartPos.Z = 0;
         
            ssb = new SubSystemBuilding();
            ssb.type = "reactor";
            // Three reactor entries share this one object at (50000, 0, 0).
            ssb.offset = new Vector3(50000, 0, 0);
            cfm.subSystemBuildings.Add(ssb);
            cfm.subSystemBuildings.Add(ssb);
            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            ssb.type = "cruiserShipyard";
            // The cruiser shipyard gets the same 60 degree turn as the fighter shipyards.
            ssb.rotation = MathHelper.TwoPi / 6;
            ssb.offset = new Vector3(0, 0, 50000);
            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            ssb.type = "frigateShipyard";
            ssb.offset = new Vector3(0, 0, -50000);
            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            ssb.type = "fighterShipyard";
            ssb.rotation = MathHelper.TwoPi / 6;
            ssb.offset = new Vector3(-50000, 0, 0);
            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            ssb.type = "reactor";
            // Two reactor entries share this object at (-10000, 0, 10000).
            ssb.offset = new Vector3(-10000, 0, 10000);
            cfm.subSystemBuildings.Add(ssb);
            cfm.subSystemBuildings.Add(ssb);

            ssb = new SubSystemBuilding();
            ssb.type = "gatlingTurret";
            ssb.offset = new Vector3(-30000, 0, 30000);
            cfm.subSystemBuildings.Add(ssb);

            cfd.fleetMakeup.Add(cfm);

            enemyPlayers.Add(cfd);
    
            #endregion

            #region Dialogue

            CampaignDialogueData cdd = new CampaignDialogueData();

            // This is the first screen's text. The recon text on each battle outcome is set
            // separately below.
            cdd.eventDescription = "A civilian space station in this sector is under attack from two imperial fortress stations that have just jumped into this sector. If we help them, they could repair and resupply our fleet.";
            cdd.eventImageDescription = "[image][5.377][7.5][FSEmpire][b][L][.025]\n ";
            CampaignDialogueOption cdo = new CampaignDialogueOption();
            cdo.optionText = "1. Defend the civilian station";
            // Picking this option starts a battle. Only "enemy1" is put in enemiesList; the ally
            // fleet is not.
            cdo.resultType = "battle";

            // Trigger set 1 is the set every trigger in this method joins, so these triggers go
            // with this battle option.
            cdo.triggerSet = 1;
            cdo.conditionsDefeat = 0;
            cdo.conditionsVictory = 0;
            cdo.enemiesList.Add("enemy1");

            CampaignBattleOutcome cbo = new CampaignBattleOutcome();
            // Each battle outcome copies the option's triggerSet, so changing the set on the
            // option alone would leave the outcomes pointing at the old one.
            cbo.triggerSet = cdo.triggerSet;
            cbo.reconDescription = "A neutral base is located in this sector.";
            // This string must equal the idString of the victory trigger added at the end of the
            // method, or this outcome is never matched.
            cbo.outcomeConditionTriggers.Add("victoryConditions");
            
            CampaignDialogueData resDialogue = new CampaignDialogueData();
            // The first result screen comes from a shared dialogue template, built with the node
            // seed and the count 3.
            resDialogue.InitDialogue(inGame, inSeed, "battleResultsStore1", 3);
            cbo.resultDialogueData.Add(resDialogue);

            #region battle victory dialog

            // The store screens are addressed from this base number: tradeStoreOption is 4,
            // tradeStoreOption + 1 is 5 and tradeStoreOption + 2 is 6. Changing it moves every
            // link below together.
            int tradeStoreOption = 4;

            CampaignDialogueData battleResultsSuccessData = new CampaignDialogueData();
            battleResultsSuccessData.eventDescription = "The space station is grateful for your help in driving off the attacking fortress bases. You can now buy or sell ships or purchase repairs for your fleet.";
            CampaignDialogueOption rewardOption = new CampaignDialogueOption();
            rewardOption.optionText = "1. Accept Reward: CommandShip";
            rewardOption.resultType = "changeScreen";
            // Both reward options point to screen 4 + 2 = 6, the same target as the store's
            // confirm and cancel options.
            rewardOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(tradeStoreOption + 2, 1));

            // The reward ship is built now, when the node is set up, before the player chooses a
            // reward. So its id is drawn and its health set here.
            CampaignFleetUnit cfu = new CampaignFleetUnit();
            cfu.type = "CommandShip";
            // The ship starts at full health, read from the unit type table for "CommandShip".
            cfu.currentHealth = inGame.LookupUnitTypeInfo(cfu.type).maxHealth;
            cfu.id = inGame.NextNewCampaignUnitID();
            ssb = new SubSystemBuilding();
            // The ship carries one sub-system building. No offset is set on it, so it keeps the
            // default.
            ssb.type = "SCruiserShipyard";
            cfu.subSystemBuildings.Add(ssb);

            rewardOption.unitsToGive.Add(cfu);
            battleResultsSuccessData.dialogueOptions.Add(rewardOption);

            rewardOption = new CampaignDialogueOption();
            rewardOption.optionText = "2. Accept Reward: 1000 ore";
            rewardOption.resultType = "changeScreen";
            rewardOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(tradeStoreOption + 2, 1));
            // This option gives 1000 ore instead of the ship; it has no units in unitsToGive.
            rewardOption.oreToGive = 1000;
            battleResultsSuccessData.dialogueOptions.Add(rewardOption);

            cbo.resultDialogueData.Add(battleResultsSuccessData);

            battleResultsSuccessData = new CampaignDialogueData();
            battleResultsSuccessData.eventDescription = "";
            // The purchase screen has an empty description and a special type; its content is
            // chosen by that type, not by text.
            battleResultsSuccessData.specialType = "purchaseShips1";
            rewardOption = new CampaignDialogueOption();
            rewardOption.optionText = "1. Confirm Purchases";
            rewardOption.resultType = "changeScreen";
            // Confirm and cancel are told apart by specialType ("purchase" and "cancelPurchase"),
            // not by where they lead; both go to screen 6.
            rewardOption.specialType = "purchase";
            rewardOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(tradeStoreOption + 2, 1));
            battleResultsSuccessData.dialogueOptions.Add(rewardOption);

            rewardOption = new CampaignDialogueOption();
            rewardOption.optionText = "2. Cancel";
            rewardOption.resultType = "changeScreen";
            rewardOption.specialType = "cancelPurchase";
            rewardOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(tradeStoreOption + 2, 1));
            battleResultsSuccessData.dialogueOptions.Add(rewardOption);
            cbo.resultDialogueData.Add(battleResultsSuccessData);

            battleResultsSuccessData = new CampaignDialogueData();
            battleResultsSuccessData.eventDescription = "";
            battleResultsSuccessData.specialType = "repairShips1";
            rewardOption = new CampaignDialogueOption();
            rewardOption.optionText = "1. Confirm Repair";
            rewardOption.resultType = "changeScreen";
            // The repair confirm sets specialType "repair". The Cancel option below sets no
            // specialType, only its text, result type and next screen.
            rewardOption.specialType = "repair";
            rewardOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(tradeStoreOption + 2, 1));
            battleResultsSuccessData.dialogueOptions.Add(rewardOption);

            rewardOption = new CampaignDialogueOption();
            rewardOption.optionText = "2. Cancel";
            rewardOption.resultType = "changeScreen";
            rewardOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(tradeStoreOption + 2, 1));
            battleResultsSuccessData.dialogueOptions.Add(rewardOption);
            cbo.resultDialogueData.Add(battleResultsSuccessData);

            battleResultsSuccessData = new CampaignDialogueData();
            // This menu links the shop screens: Purchase goes to screen 4, Repair to screen 5, and
            // Continue leaves with a "continue" result and no next screen.
            battleResultsSuccessData.eventDescription = "You have encountered an allied station.";
            rewardOption = new CampaignDialogueOption();
            rewardOption.optionText = "1. Purchase Ships";
            rewardOption.resultType = "changeScreen";
            rewardOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(tradeStoreOption, 1));
            battleResultsSuccessData.dialogueOptions.Add(rewardOption);
            rewardOption = new CampaignDialogueOption();
            rewardOption.optionText = "2. Repair Ships";
            rewardOption.resultType = "changeScreen";
            rewardOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(tradeStoreOption + 1, 1));
            battleResultsSuccessData.dialogueOptions.Add(rewardOption);
            rewardOption = new CampaignDialogueOption();
            rewardOption.optionText = "3. Continue";
            rewardOption.resultType = "continue";
            battleResultsSuccessData.dialogueOptions.Add(rewardOption);

            cbo.resultDialogueData.Add(battleResultsSuccessData);

            #endregion

            // The victory outcome is added before the two defeat outcomes, so it is first in
            // battleOutcomes.
            cdd.battleOutcomes.Add(cbo);

            #region battle defeat dialog

            //defeat during attempted defense

            CampaignBattleOutcome cbo3 = new CampaignBattleOutcome();
            // This outcome lists two trigger ids, "defeatConditions" and "alliedStationDestroyed",
            // and its text says the civilian base was lost.
            cbo3.triggerSet = cdo.triggerSet;
            cbo3.reconDescription = "Empty sector";
            cbo3.outcomeConditionTriggers.Add("defeatConditions");
            cbo3.outcomeConditionTriggers.Add("alliedStationDestroyed");

            CampaignDialogueData battleResultsFailure1 = new CampaignDialogueData();
            // Both defeat outcomes open with the same shared message template, with the same seed
            // and count.
            battleResultsFailure1.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            cbo3.resultDialogueData.Add(battleResultsFailure1);

            CampaignDialogueData battleResultsFailure2 = new CampaignDialogueData();
            battleResultsFailure2.eventDescription = "Unfortunately the civilian base was destroyed.";
            CampaignDialogueOption battleResultsFailureOption2 = new CampaignDialogueOption();
            battleResultsFailureOption2.optionText = "1. Continue";
            battleResultsFailureOption2.resultType = "continue";
            battleResultsFailure2.dialogueOptions.Add(battleResultsFailureOption2);
            cbo3.resultDialogueData.Add(battleResultsFailure2);

            CampaignDialogueData battleResultsFailure3 = new CampaignDialogueData();
            // Each defeat path ends on a screen that leaves the node with a plain Continue.
            battleResultsFailure3.eventDescription = "Empty sector";
            CampaignDialogueOption battleResultsFailureOption3 = new CampaignDialogueOption();
            battleResultsFailureOption3.optionText = "1. Continue";
            battleResultsFailureOption3.resultType = "continue";
            battleResultsFailure3.dialogueOptions.Add(battleResultsFailureOption3);
            cbo3.resultDialogueData.Add(battleResultsFailure3);

            cdd.battleOutcomes.Add(cbo3);

            //defeat not during attempted defense

            CampaignBattleOutcome cbo4 = new CampaignBattleOutcome();
            // This outcome lists only "defeatConditions", and its text says the fortress bases
            // destroyed the station. It is the only difference from the outcome above, which also
            // lists "alliedStationDestroyed".
            cbo4.triggerSet = cdo.triggerSet;
            cbo4.reconDescription = "Empty sector";
            cbo4.outcomeConditionTriggers.Add("defeatConditions");

            CampaignDialogueData battleResultsFailure4 = new CampaignDialogueData();
            battleResultsFailure4.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            cbo4.resultDialogueData.Add(battleResultsFailure4);

            CampaignDialogueData battleResultsFailure5 = new CampaignDialogueData();
            battleResultsFailure5.eventDescription = "You failed to stop the imperial fortress bases. They destroy the neutral station in this sector.";
            CampaignDialogueOption battleResultsFailureOption5 = new CampaignDialogueOption();
            battleResultsFailureOption5.optionText = "1. Continue";
            battleResultsFailureOption5.resultType = "continue";
            battleResultsFailure5.dialogueOptions.Add(battleResultsFailureOption5);
            cbo4.resultDialogueData.Add(battleResultsFailure5);

            CampaignDialogueData battleResultsFailure6 = new CampaignDialogueData();
            battleResultsFailure6.eventDescription = "Empty sector";
            CampaignDialogueOption battleResultsFailureOption6 = new CampaignDialogueOption();
            battleResultsFailureOption6.optionText = "1. Continue";
            battleResultsFailureOption6.resultType = "continue";
            battleResultsFailure6.dialogueOptions.Add(battleResultsFailureOption6);
            cbo4.resultDialogueData.Add(battleResultsFailure6);

            cdd.battleOutcomes.Add(cbo4);

            #endregion

            // The battle option is added to the first screen only after all its outcomes are
            // built, so it is option 1 and the refusal below is option 2.
            cdd.dialogueOptions.Add(cdo);

            cdo = new CampaignDialogueOption();
            cdo.optionText = "2. Don't get involved";
            cdo.resultType = "changeScreen";
            // Declining uses a changeScreen result with target (1, 1) instead of starting a
            // battle.
            cdo.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            cdd.dialogueOptions.Add(cdo);

            // The first screen is appended to dialogueScreens, followed by the "avoids" screen
            // below.
            dialogueScreens.Add(cdd);

            #region Victory Member Dialogue
            cdd = new CampaignDialogueData();
            // This screen has one Continue option and no battle.
            cdd.eventDescription = "Your fleet avoids this sector.";
            cdo = new CampaignDialogueOption();
            cdo.optionText = "1. Continue";
            cdo.resultType = "continue";
            cdd.dialogueOptions.Add(cdo);

            dialogueScreens.Add(cdd);
            #endregion

           
            #endregion

            #region Triggers

            //trigger set 1


            //fog trigger
            Trigger t = new Trigger();
            // No condition is added to this trigger. Its results stop the AI of both enemy command
            // centers and the allied frigates, then give each fortress a patrol order. The fog
            // itself is turned on later by wave1Info.
            t.idString = "toggleFog";
            t.triggerSets.Add(1);

            // The selection matches units by both type and owner over the whole map, so every
            // "enemy1" CommandCenter is picked up, whichever fortress it is.
            TriggerResultIgnoreUnitAI trua = new TriggerResultIgnoreUnitAI();
            trua.Init(inGame);
            trua.updateSelectedIDs = true;
            trua.triggerUpdateSelectedIDs.entireMap = true;
            trua.triggerUpdateSelectedIDs.matchType = true;
            trua.triggerUpdateSelectedIDs.matchPlayer = true;
            trua.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            trua.triggerUpdateSelectedIDs.owners.Add("enemy1");
            t.results.Add(trua);

            // The same selection for the allied frigate groups. The intro attack-move orders then
            // direct them instead of their AI.
            trua = new TriggerResultIgnoreUnitAI();
            trua.Init(inGame);
            trua.updateSelectedIDs = true;
            trua.triggerUpdateSelectedIDs.entireMap = true;
            trua.triggerUpdateSelectedIDs.matchType = true;
            trua.triggerUpdateSelectedIDs.matchPlayer = true;
            trua.triggerUpdateSelectedIDs.unitTypes.Add("frigate1Group");
            trua.triggerUpdateSelectedIDs.owners.Add("ally1");
            t.results.Add(trua);

            // This order selects only "enemy1" CommandCenters within radius 100000 of (-1900000,
            // 0, 500000), which is the first fortress's start position.
            TriggerResultOrderUnits tro = new TriggerResultOrderUnits();
            tro.Init(inGame);
            tro.orderType = "patrol";
            tro.updateSelectedIDs = true;
            tro.triggerUpdateSelectedIDs.entireMap = false;
            tro.triggerUpdateSelectedIDs.position.X = -1900000;
            tro.triggerUpdateSelectedIDs.position.Y = 0;
            tro.triggerUpdateSelectedIDs.position.Z = 500000;
            tro.triggerUpdateSelectedIDs.radius = 100000;
            tro.triggerUpdateSelectedIDs.matchType = true;
            tro.triggerUpdateSelectedIDs.matchPlayer = true;
            tro.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tro.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tro.destination = new Vector3(0, 0, 0);
            Vector3 tempPosition = new Vector3(0, 0, 0);
            // The loop runs once, for i = 0 only, so the patrol has a single point (1650000, 0,
            // 100000). patrolPointsRotation gets the same X and Z with W = 1.
            for (int i = 0; i < 1; i++)
            {
                tempPosition.X = 1650000;
                tempPosition.Y = 0;
                tempPosition.Z = 100000;
                tro.patrolPoints.Add(new Vector3(tempPosition.X, 0, tempPosition.Z));
                tro.patrolPointsRotation.Add(new Vector4(tempPosition.X, 0, tempPosition.Z, 1));
            }
            // currentPatrolPoint starts at -1, before the first index, and isPatrolAttack is off
            // for this patrol.
            tro.currentPatrolPoint = -1;
            tro.isPatrolAttack = false;
            t.results.Add(tro);

            tro = new TriggerResultOrderUnits();
            tro.Init(inGame);
            tro.orderType = "patrol";
            tro.updateSelectedIDs = true;
            tro.triggerUpdateSelectedIDs.entireMap = false;
            // The second order selects around (-1200000, 0, -500000), the second fortress's start
            // position, with the same 100000 radius.
            tro.triggerUpdateSelectedIDs.position.X = -1200000;
            tro.triggerUpdateSelectedIDs.position.Y = 0;
            tro.triggerUpdateSelectedIDs.position.Z = -500000;
            tro.triggerUpdateSelectedIDs.radius = 100000;
            tro.triggerUpdateSelectedIDs.matchType = true;
            tro.triggerUpdateSelectedIDs.matchPlayer = true;
            tro.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tro.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tro.destination = new Vector3(0, 0, 0);
            tempPosition = new Vector3(0, 0, 0);
            for (int i = 0; i < 1; i++)
            {
                tempPosition.X = 1650000;
                tempPosition.Y = 0;
                // The single point mirrors the first order's point in Z: (1650000, 0, -100000)
                // instead of Z = 100000.
                tempPosition.Z = -100000;
                tro.patrolPoints.Add(new Vector3(tempPosition.X, 0, tempPosition.Z));
                tro.patrolPointsRotation.Add(new Vector4(tempPosition.X, 0, tempPosition.Z, 1));
            }
            tro.currentPatrolPoint = -1;
            tro.isPatrolAttack = false;
            t.results.Add(tro);


            triggers.Add(t);


            //intro 1
            Trigger t1 = new Trigger();
            // intro1 hides the interface and blocks input. wave1Info brings both back after the
            // objectives panel, so the player cannot act during the intro camera moves.
            t1.idString = "intro1";
            t1.triggerSets.Add(1);

            TriggerResultHideInterface trhi = new TriggerResultHideInterface();
            trhi.hide = true;
            t1.results.Add(trhi);

            TriggerResultAllowInput trai = new TriggerResultAllowInput();
            trai.allow = false;
            t1.results.Add(trai);

            triggers.Add(t1);


            //cameraIntro1
            Trigger t2 = new Trigger();
            t2.idString = "cameraIntro1";
            t2.triggerSets.Add(1);

            TriggerConditionTimer tct = new TriggerConditionTimer();
            // A 0.1 second timer that is not tied to the system starts the camera sequence.
            tct.timeRemaining = 0.1f;
            tct.tiedToSystem = false;
            t2.conditions.Add(tct);

            TriggerResultCameraMove trcm = new TriggerResultCameraMove();

            CameraMoveOrder cmo = new CameraMoveOrder();


            //cameraIntro1
            cmo = new CameraMoveOrder();
            // The first move lasts 0.1 seconds and turns the view a quarter turn (TwoPi / 4). It
            // is the only move order with clockwise set to -1.
            cmo.endPos = new Vector3(800000, 0, -800000);
            cmo.endRot = new Vector3(0, MathHelper.TwoPi / 4, 0);
            cmo.clockwise = -1;
            cmo.speed = 100;
            cmo.zoomSpeed = 25;
            cmo.endZoom = new Vector3(0, 750000, -1250000);
            cmo.useTime = true;
            cmo.time = 0.1f;
            trcm.moveOrders.Add(cmo);


            cmo = new CameraMoveOrder();
            // The second move takes 7 seconds to reach (-1150000, 0, -500000), 50000 from the
            // second fortress, at a half-turn yaw and a closer zoom.
            cmo.endPos = new Vector3(-1150000, 0, -500000);
            cmo.endRot = new Vector3(0, MathHelper.TwoPi / 2, 0);
            cmo.speed = 100;
            cmo.zoomSpeed = 25;
            cmo.endZoom = new Vector3(0, 200000, -400000);
            cmo.useTime = true;
            cmo.time = 7f;
            trcm.moveOrders.Add(cmo);

            t2.results.Add(trcm);

            triggers.Add(t2);


            //cameraIntro2
            Trigger t3 = new Trigger();
            t3.idString = "cameraIntro2";
            t3.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tctc2 = new TriggerConditionTriggersCompleted();
            // cameraIntro2 waits for cameraIntro1 to complete; every later intro step chains on an
            // idString the same way.
            tctc2.triggerStrings.Add("cameraIntro1");
            t3.conditions.Add(tctc2);

            TriggerResultOrderUnits tro2 = new TriggerResultOrderUnits();
            tro2.Init(inGame);
            // The allied frigates attack-move to (-1800000, 0, 500000), 100000 east of the first
            // fortress. skipIntro2 repeats this order so the frigates get it on either path.
            tro2.orderType = "attackMove";
            tro2.destination = new Vector3(-1800000, 0, 500000);
            tro2.updateSelectedIDs = true;
            tro2.triggerUpdateSelectedIDs.entireMap = true;
            tro2.triggerUpdateSelectedIDs.matchType = true;
            tro2.triggerUpdateSelectedIDs.matchPlayer = true;
            tro2.triggerUpdateSelectedIDs.unitTypes.Add("frigate1Group");
            tro2.triggerUpdateSelectedIDs.owners.Add("ally1");
            t3.results.Add(tro2);

            TriggerResultCameraMove trcm2 = new TriggerResultCameraMove();

            CameraMoveOrder cmo2 = new CameraMoveOrder();

            //cameraIntro2
            cmo2 = new CameraMoveOrder();
            // The camera goes to (-1770000, 0, 500000), close to the first fortress, with a yaw of
            // three quarter turns (TwoPi * 3 / 4).
            cmo2.endPos = new Vector3(-1770000, 0, 500000);
            cmo2.endRot = new Vector3(0, MathHelper.TwoPi * 3 / 4, 0);
            cmo2.speed = 100;
            cmo2.zoomSpeed = 25;
            cmo2.endZoom = new Vector3(0, 200000, -200000);
            cmo2.useTime = true;
            cmo2.time = 7f;
            trcm2.moveOrders.Add(cmo2);

            t3.results.Add(trcm2);

            triggers.Add(t3);


            //cameraIntro2Text
            Trigger t4 = new Trigger();
            t4.idString = "cameraIntro2Text";
            t4.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tctc3 = new TriggerConditionTriggersCompleted();
            // This text trigger waits on the same trigger as cameraIntro2, so the message and the
            // camera move start together.
            tctc3.triggerStrings.Add("cameraIntro1");
            t4.conditions.Add(tctc3);

            TriggerResultDisplayMessage trdm = new TriggerResultDisplayMessage();
            trdm.Init(inGame);
            // The text is typed at speed 60 and stays up for 12 seconds, in a box one screen wide
            // and 0.2 tall, centered both ways.
            trdm.messageString = "Destroy the 2 enemy fortress bases";
            trdm.typeText = true;
            trdm.fontSize = 1.5f;
            trdm.fontType = (int)FontType.basicFont;
            trdm.typingSpeed = 60;
            trdm.timeRemaining = 12;
            trdm.screenPosition = new Vector2(0, 0);
            trdm.backgroundOffset.X = 0;
            trdm.backgroundOffset.Y = 0;
            trdm.hasCustomDimensions = true;
            trdm.customDimensions.X = 1;
            trdm.customDimensions.Y = .2f;
            trdm.usesScrollPanel = false;
            trdm.messageTextCentered = true;
            trdm.messageTextCenteredVert = true;
            t4.results.Add(trdm);

            triggers.Add(t4);



            //cameraIntro3
            Trigger t5 = new Trigger();
            t5.idString = "cameraIntro3";
            t5.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tctc4 = new TriggerConditionTriggersCompleted();
            // cameraIntro3 follows cameraIntro2 and pulls back over the first fortress for 5
            // seconds.
            tctc4.triggerStrings.Add("cameraIntro2");
            t5.conditions.Add(tctc4);

            TriggerResultCameraMove trcm3 = new TriggerResultCameraMove();

            CameraMoveOrder cmo3 = new CameraMoveOrder();

            //cameraIntro3
            cmo3 = new CameraMoveOrder();
            cmo3.endPos = new Vector3(-1700000, 0, 500000);
            cmo3.endRot = new Vector3(0, 0, 0);
            cmo3.speed = 100;
            cmo3.zoomSpeed = 25;
            cmo3.endZoom = new Vector3(0, 300000, -300000);
            cmo3.useTime = true;
            cmo3.time = 5f;
            trcm3.moveOrders.Add(cmo3);

            t5.results.Add(trcm3);

            triggers.Add(t5);



            //cameraIntro4
            Trigger t6 = new Trigger();
            t6.idString = "cameraIntro4";
            t6.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tctc5 = new TriggerConditionTriggersCompleted();
            // cameraIntro4 follows cameraIntro3 and moves in 3 seconds to (1800000, 0, 0), the
            // allied station's start position.
            tctc5.triggerStrings.Add("cameraIntro3");
            t6.conditions.Add(tctc5);

            TriggerResultCameraMove trcm4 = new TriggerResultCameraMove();

            CameraMoveOrder cmo4 = new CameraMoveOrder();

            //cameraIntro4
            cmo4 = new CameraMoveOrder();
            cmo4.endPos = new Vector3(1800000, 0, 0);
            cmo4.endRot = new Vector3(0, 0, 0);
            cmo4.speed = 100;
            cmo4.zoomSpeed = 25;
            cmo4.endZoom = new Vector3(0, 400000, -400000);
            cmo4.useTime = true;
            cmo4.time = 3f;
            trcm4.moveOrders.Add(cmo4);

            t6.results.Add(trcm4);

            triggers.Add(t6);


            //cameraIntro4Text
            Trigger t7 = new Trigger();
            t7.idString = "cameraIntro4Text";
            t7.triggerSets.Add(1);


            TriggerConditionTriggersCompleted tctc7 = new TriggerConditionTriggersCompleted();
            // Like the first message, this text shares its condition with the camera trigger, so
            // it appears as the camera heads to the allied base.
            tctc7.triggerStrings.Add("cameraIntro3");
            t7.conditions.Add(tctc7);

            TriggerResultDisplayMessage trdm3 = new TriggerResultDisplayMessage();
            trdm3.Init(inGame);
            trdm3.messageString = "Defend the allied base";
            trdm3.typeText = true;
            trdm3.fontSize = 1.5f;
            trdm3.fontType = (int)FontType.basicFont;
            trdm3.typingSpeed = 60;
            // This message stays for 7 seconds, shorter than the first one's 12.
            trdm3.timeRemaining = 7;
            trdm3.screenPosition = new Vector2(0, 0);
            trdm3.backgroundOffset.X = 0;
            trdm3.backgroundOffset.Y = 0;
            trdm3.hasCustomDimensions = true;
            trdm3.customDimensions.X = 1;
            trdm3.customDimensions.Y = .2f;
            trdm3.usesScrollPanel = false;
            trdm3.messageTextCentered = true;
            trdm3.messageTextCenteredVert = true;
            t7.results.Add(trdm3);

            triggers.Add(t7);


            //cameraIntro5
            Trigger t8 = new Trigger();
            t8.idString = "cameraIntro5";
            t8.triggerSets.Add(1);

            // cameraIntro5 has two conditions: cameraIntro4 must be complete and a 2 second timer
            // must also run out.
            TriggerConditionTriggersCompleted tctc6 = new TriggerConditionTriggersCompleted();
            tctc6.triggerStrings.Add("cameraIntro4");
            t8.conditions.Add(tctc6);

            TriggerConditionTimer tct2 = new TriggerConditionTimer();
            tct2.timeRemaining = 2f;
            tct2.tiedToSystem = false;
            t8.conditions.Add(tct2);

            TriggerResultCameraMove trcm5 = new TriggerResultCameraMove();

            CameraMoveOrder cmo5 = new CameraMoveOrder();

            //cameraIntro5
            cmo5 = new CameraMoveOrder();
            // The last intro shot ends at (900000, 0, -900000). skipIntro2 jumps straight to this
            // same position and zoom.
            cmo5.endPos = new Vector3(900000, 0, -900000);
            cmo5.endRot = new Vector3(0, 0, 0);
            cmo5.speed = 100;
            cmo5.zoomSpeed = 25;
            cmo5.endZoom = new Vector3(0, 200000, -200000);
            cmo5.useTime = true;
            cmo5.time = 2f;
            trcm5.moveOrders.Add(cmo5);

            t8.results.Add(trcm5);
            
            triggers.Add(t8);
            

            //skip intro
            Trigger t9 = new Trigger();
            t9.idString = "skipIntro";
            t9.triggerSets.Add(1);

            TriggerConditionKeysPressed tckp = new TriggerConditionKeysPressed();
            // Pressing Escape satisfies skipIntro.
            tckp.keyTypes.Add(Keys.Escape);
            t9.conditions.Add(tckp);

            TriggerResultSatisfyTrigger trst = new TriggerResultSatisfyTrigger();
            // The list names all seven camera and text triggers, so the intro chain ends at once
            // and introMessage, which waits on cameraIntro5, can run.
            trst.triggerStrings.Add("cameraIntro1");
            trst.triggerStrings.Add("cameraIntro2");
            trst.triggerStrings.Add("cameraIntro2Text");
            trst.triggerStrings.Add("cameraIntro3");
            trst.triggerStrings.Add("cameraIntro4");
            trst.triggerStrings.Add("cameraIntro4Text");
            trst.triggerStrings.Add("cameraIntro5");

            t9.results.Add(trst);

            triggers.Add(t9);


            //skip intro 2
            Trigger t10 = new Trigger();
            t10.idString = "skipIntro2";
            t10.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tctc8 = new TriggerConditionTriggersCompleted();
            // skipIntro2 waits on skipIntro. It sets the final camera view and re-issues the
            // frigate order that a skipped cameraIntro2 may not have given.
            tctc8.triggerStrings.Add("skipIntro");
            t10.conditions.Add(tctc8);

            TriggerResultCameraMove trcm6 = new TriggerResultCameraMove();

            CameraMoveOrder cmo6 = new CameraMoveOrder();

            //skipIntro2
            cmo6 = new CameraMoveOrder();
            cmo6.endPos = new Vector3(900000, 0, -900000);
            cmo6.endRot = new Vector3(0, 0, 0);
            // This is the only move order with absoluteRotation set, and its time of 0 puts the
            // camera in place at once.
            cmo6.absoluteRotation = true;
            cmo6.speed = 100;
            cmo6.zoomSpeed = 25;
            cmo6.endZoom = new Vector3(0, 200000, -200000);
            cmo6.useTime = true;
            cmo6.time = 0f;
            trcm6.moveOrders.Add(cmo6);

            t10.results.Add(trcm6);

            TriggerResultOrderUnits tro3 = new TriggerResultOrderUnits();
            tro3.Init(inGame);
            tro3.orderType = "attackMove";
            // Same destination and selection as the order in cameraIntro2.
            tro3.destination = new Vector3(-1800000, 0, 500000);
            tro3.updateSelectedIDs = true;
            tro3.triggerUpdateSelectedIDs.entireMap = true;
            tro3.triggerUpdateSelectedIDs.matchType = true;
            tro3.triggerUpdateSelectedIDs.matchPlayer = true;
            tro3.triggerUpdateSelectedIDs.unitTypes.Add("frigate1Group");
            tro3.triggerUpdateSelectedIDs.owners.Add("ally1");
            t10.results.Add(tro3);
            triggers.Add(t10);

            //intro message
            Trigger t11 = new Trigger();
            t11.idString = "introMessage";
            t11.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tctc9 = new TriggerConditionTriggersCompleted();
            // The objectives panel waits only on cameraIntro5, which is reached either by the full
            // intro or by Escape.
            tctc9.triggerStrings.Add("cameraIntro5");
            t11.conditions.Add(tctc9);

            TriggerResultDisplayMessagePanel trdmp = new TriggerResultDisplayMessagePanel();
            trdmp.Init(inGame);
            trdmp.titleString = "Objectives:";
            // The two objectives listed here match the victory trigger (all enemy1 command centers
            // destroyed) and the defeat trigger (the ally command center destroyed).
            trdmp.messageString = "-Destroy both enemy bases\n-The allied base must survive";
            trdmp.buttonString = "Next";
            trdmp.scale = 1.15f;
            trdmp.typeText = false;
            trdmp.typingSpeed = 90;
            trdmp.timeRemaining = 10;
            trdmp.fontSize = 0.9f;
            trdmp.fontType = (int)FontType.bigapple;
            // infiniteTime is set along with timeRemaining = 10, and a "Next" button is given, so
            // the panel is meant to close from the button.
            trdmp.infiniteTime = true;
            trdmp.heightScale = .5f;
            trdmp.textColor = new Color(241, 227, 159, 255);
            t11.results.Add(trdmp);

            TriggerResultSatisfyTrigger trst2 = new TriggerResultSatisfyTrigger();
            // The panel also satisfies both skip triggers, the same result type skipIntro uses on
            // the camera triggers.
            trst2.triggerStrings.Add("skipIntro");
            trst2.triggerStrings.Add("skipIntro2");
            t11.results.Add(trst2);

            triggers.Add(t11);


            //wave 1 info
            Trigger t12 = new Trigger();
            t12.idString = "wave1Info";
            t12.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tctc10 = new TriggerConditionTriggersCompleted();
            // wave1Info runs once the objectives panel completes. It restores the interface and
            // input that intro1 took away, and turns fog on.
            tctc10.triggerStrings.Add("introMessage");
            t12.conditions.Add(tctc10);

            TriggerResultHideInterface trhi2 = new TriggerResultHideInterface();
            trhi2.hide = false;
            t12.results.Add(trhi2);

            TriggerResultAllowInput trai2 = new TriggerResultAllowInput();
            trai2.allow = true;
            t12.results.Add(trai2);

            TriggerResultToggleFog trtf = new TriggerResultToggleFog();
            trtf.fogOn = true;
            t12.results.Add(trtf);

            triggers.Add(t12);


            //wave 2 info
            Trigger t13 = new Trigger();
            t13.idString = "wave2Info";
            t13.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tctc11 = new TriggerConditionTriggersCompleted();
            tctc11.triggerStrings.Add("wave1Info");
            t13.conditions.Add(tctc11);

            TriggerConditionTimer tct3 = new TriggerConditionTimer();
            // Each wave trigger needs the previous wave trigger completed plus its own timer: 20,
            // then 30, then 50. None of these timers is tied to the system.
            tct3.timeRemaining = 20;
            tct3.tiedToSystem = false;
            t13.conditions.Add(tct3);

            TriggerResultGiveMoney trgm = new TriggerResultGiveMoney();
            trgm.player = "enemy1";
            // Each grant gives ore and credits in equal amounts to "enemy1", which started with
            // none of either.
            trgm.ore = 40000;
            trgm.credits = 40000;
            t13.results.Add(trgm);
            triggers.Add(t13);


            //wave 3 info
            Trigger t14 = new Trigger();
            t14.idString = "wave3Info";
            t14.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tctc12 = new TriggerConditionTriggersCompleted();
            tctc12.triggerStrings.Add("wave2Info");
            t14.conditions.Add(tctc12);

            TriggerConditionTimer tct4 = new TriggerConditionTimer();
            tct4.timeRemaining = 30;
            tct4.tiedToSystem = false;
            t14.conditions.Add(tct4);

            TriggerResultGiveMoney trgm2 = new TriggerResultGiveMoney();
            trgm2.player = "enemy1";
            trgm2.ore = 30000;
            trgm2.credits = 30000;
            t14.results.Add(trgm2);
            triggers.Add(t14);


            //wave 4 info
            Trigger t15 = new Trigger();
            t15.idString = "wave4Info";
            t15.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tctc13 = new TriggerConditionTriggersCompleted();
            tctc13.triggerStrings.Add("wave3Info");
            t15.conditions.Add(tctc13);

            TriggerConditionTimer tct5 = new TriggerConditionTimer();
            tct5.timeRemaining = 50;
            tct5.tiedToSystem = false;
            t15.conditions.Add(tct5);

            TriggerResultGiveMoney trgm3 = new TriggerResultGiveMoney();
            trgm3.player = "enemy1";
            // The last grant brings the enemy's total to 100000 ore and 100000 credits.
            trgm3.ore = 30000;
            trgm3.credits = 30000;
            t15.results.Add(trgm3);
            triggers.Add(t15);

            Trigger t16 = new Trigger();
            // patrolTrigger runs once the objectives panel completes and sends the enemy command
            // centers on circular patrols.
            t16.idString = "patrolTrigger";
            t16.triggerSets.Add(1);


            TriggerConditionTriggersCompleted tctc15 = new TriggerConditionTriggersCompleted();
            tctc15.triggerStrings.Add("introMessage");
            t16.conditions.Add(tctc15);

            TriggerResultOrderUnits tro4 = new TriggerResultOrderUnits();
            tro4.Init(inGame);
            tro4.orderType = "patrol";
            tro4.updateSelectedIDs = true;
            tro4.triggerUpdateSelectedIDs.entireMap = false;
            // The selection circle is centered at (1433600·cos 0, 0, 1433600·sin 0) = (1433600, 0,
            // 0), with radius 100000.
            tro4.triggerUpdateSelectedIDs.position.X = 1433600f * (float)Math.Cos(0d);
            tro4.triggerUpdateSelectedIDs.position.Y = 0;
            tro4.triggerUpdateSelectedIDs.position.Z = 1433600f * (float)Math.Sin(0d);
            tro4.triggerUpdateSelectedIDs.radius = 100000;
            tro4.triggerUpdateSelectedIDs.matchType = true;
            tro4.triggerUpdateSelectedIDs.matchPlayer = true;
            tro4.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tro4.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tro4.destination = new Vector3(0, 0, 0);
            tempPosition = new Vector3(0, 0, 0);
            // 32 points at 11.25 degree steps on a circle of radius 1433600 around the origin. For
            // example, i = 0 gives (1433600, 0, 0) and i = 8 gives 90 degrees, ≈ (0, 0, 1433600).
            for (int i = 0; i < 32; i++)
            {

                tempPosition.X = 1433600f * (float)Math.Cos(i * (Math.PI * 2 / 32));
                tempPosition.Y = 0;
                tempPosition.Z = 1433600f * (float)Math.Sin(i * (Math.PI * 2 / 32));
                tro4.patrolPoints.Add(new Vector3(tempPosition.X, 0, tempPosition.Z));
                tro4.patrolPointsRotation.Add(new Vector4(tempPosition.X, 0, tempPosition.Z, 1));
            }
            // Like the fog trigger's patrols, this one starts at index -1 with patrol attack off.
            tro4.currentPatrolPoint = -1;
            tro4.isPatrolAttack = false;
            t16.results.Add(tro4);
            triggers.Add(t16);

            tro4 = new TriggerResultOrderUnits();
            tro4.Init(inGame);
            tro4.orderType = "patrol";
            tro4.updateSelectedIDs = true;
            tro4.triggerUpdateSelectedIDs.entireMap = false;
            // The second selection is centered at angle π, which is (-1433600, 0, ≈0).
            tro4.triggerUpdateSelectedIDs.position.X = 1433600f * (float)Math.Cos(Math.PI);
            tro4.triggerUpdateSelectedIDs.position.Y = 0;
            tro4.triggerUpdateSelectedIDs.position.Z = 1433600f * (float)Math.Sin(Math.PI);
            tro4.triggerUpdateSelectedIDs.radius = 100000;
            tro4.triggerUpdateSelectedIDs.matchType = true;
            tro4.triggerUpdateSelectedIDs.matchPlayer = true;
            tro4.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tro4.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tro4.destination = new Vector3(0, 0, 0);
            tempPosition = new Vector3(0, 0, 0);
            for (int i = 0; i < 32; i++)
            {

                // Adding π starts this ring on the opposite side, so i = 0 is (-1433600, 0, ≈0)
                // and i = 8 is 270 degrees, ≈ (0, 0, -1433600). Both rings run in the same angular
                // direction.
                tempPosition.X = 1433600f * (float)Math.Cos(i * (Math.PI * 2 / 32) + Math.PI);
                tempPosition.Y = 0;
                tempPosition.Z = 1433600f * (float)Math.Sin(i * (Math.PI * 2 / 32) + Math.PI);
                tro4.patrolPoints.Add(new Vector3(tempPosition.X, 0, tempPosition.Z));
                tro4.patrolPointsRotation.Add(new Vector4(tempPosition.X, 0, tempPosition.Z, 1));
            }
            tro4.currentPatrolPoint = -1;
            tro4.isPatrolAttack = false;
            t16.results.Add(tro4);
            triggers.Add(t16);

            
            Trigger t17 = new Trigger();
            // This id is one of the trigger ids listed on the first defeat outcome. Its single
            // condition is that every "ally1" CommandCenter anywhere on the map is destroyed.
            t17.idString = "alliedStationDestroyed";
            t17.triggerSets.Add(1);

            TriggerConditionOrConditions tcoc = new TriggerConditionOrConditions();
            TriggerConditionUnitsDestroyed tcud = new TriggerConditionUnitsDestroyed();
            tcud.updateSelectedIDs = true;
            tcud.triggerUpdateSelectedIDs.entireMap = true;
            tcud.triggerUpdateSelectedIDs.matchType = true;
            tcud.triggerUpdateSelectedIDs.matchPlayer = true;
            tcud.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tcud.triggerUpdateSelectedIDs.owners.Add("ally1");
            t17.conditions.Add(tcud);
            triggers.Add(t17);
           

            //victory pre condition
            Trigger t18 = new Trigger();
            t18.idString = "victoryPreConditions";
            t18.triggerSets.Add(1);

            // The victory precondition is met when every "enemy1" CommandCenter on the map is
            // destroyed, which covers both fortresses because the filter matches by type and
            // owner.
            TriggerConditionUnitsDestroyed tucd = new TriggerConditionUnitsDestroyed();
            tucd.updateSelectedIDs = true;
            tucd.triggerUpdateSelectedIDs.entireMap = true;
            tucd.triggerUpdateSelectedIDs.matchType = true;
            tucd.triggerUpdateSelectedIDs.matchPlayer = true;
            tucd.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tucd.triggerUpdateSelectedIDs.owners.Add("enemy1");
            t18.conditions.Add(tucd);
            triggers.Add(t18);

            //victory condition
            Trigger t19 = new Trigger();
            t19.idString = "victoryConditions";
            t19.triggerSets.Add(1);

            // The victory trigger waits for victoryPreConditions and then a 1 second timer. Its id
            // is the one the victory battle outcome lists.
            TriggerConditionTriggersCompleted tctc = new TriggerConditionTriggersCompleted();
            tctc.triggerStrings.Add("victoryPreConditions");
            t19.conditions.Add(tctc);

            TriggerConditionTimer tct6 = new TriggerConditionTimer();
            tct6.timeRemaining = 1;
            tct6.tiedToSystem = false;
            // waitForOtherConditions is set only on this timer; the matching defeat timer leaves
            // it unset.
            tct6.waitForOtherConditions = true;
            t19.conditions.Add(tct6);

            // The shared victory results are attached to this trigger before it is added.
            AddVictoryTriggerResults(inGame, t19);

            triggers.Add(t19);

            //defeat pre condition
            Trigger t20 = new Trigger();
            t20.idString = "defeatPreConditions";
            t20.triggerSets.Add(1);

            // Defeat is prepared when either alternative holds: the allied CommandCenter is
            // destroyed or "player" has no units left. Both go into one or-condition, which is the
            // trigger's only condition.
            TriggerConditionOrConditions tcoc2 = new TriggerConditionOrConditions();
            TriggerConditionUnitsDestroyed tucd2 = new TriggerConditionUnitsDestroyed();
            tucd2.updateSelectedIDs = true;
            tucd2.triggerUpdateSelectedIDs.entireMap = true;
            tucd2.triggerUpdateSelectedIDs.matchType = true;
            tucd2.triggerUpdateSelectedIDs.matchPlayer = true;
            tucd2.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tucd2.triggerUpdateSelectedIDs.owners.Add("ally1");
            tcoc2.orConditions.Add(tucd2);

            TriggerConditionPlayerHasNoUnits tcph = new TriggerConditionPlayerHasNoUnits();
            // "player" is the owner name checked for the human side; no fleet with that owner is
            // built in this method.
            tcph.playerName = "player";
            tcoc2.orConditions.Add(tcph);

            t20.conditions.Add(tcoc2);

            triggers.Add(t20);


            //defeat condition
            Trigger t21 = new Trigger();
            t21.idString = "defeatConditions";
            t21.triggerSets.Add(1);

            // defeatConditions, the id both defeat outcomes list, waits for defeatPreConditions
            // plus its own 1 second timer.
            TriggerConditionTriggersCompleted tctc16 = new TriggerConditionTriggersCompleted();
            tctc16.triggerStrings.Add("defeatPreConditions");
            t21.conditions.Add(tctc16);

            TriggerConditionTimer tct7 = new TriggerConditionTimer();
            tct7.timeRemaining = 1;
            tct7.tiedToSystem = false;
            t21.conditions.Add(tct7);

            // The shared defeat results are attached here, mirroring the victory trigger.
            AddDefeatTriggerResults(inGame, t21);

            triggers.Add(t21);



            #endregion

        }



    }
}
