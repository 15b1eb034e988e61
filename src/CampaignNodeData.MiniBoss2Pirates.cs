/*
 * Sets up this campaign node as a pirate mini-boss battle. It sets the map size, the supply cap
 * and the player's spawn, limits the player's chosen units to the flagship and its attached
 * modules, and builds two enemy players. It then builds the encounter and result dialogue and the
 * in-battle triggers. The reward (an ability module plus one of six weapon buffs) is picked while
 * the node is built, not after the fight. Every trigger joins trigger set 1, the set the Battle
 * option selects, and triggers refer to one another by idString, so renaming one means updating
 * every SatisfyTrigger and TriggersCompleted list that names it. The moveToScrap triggers send the
 * enemy flagship round a loop of waypoints, and victory follows the destruction of the enemy1
 * flagship through AddVictoryTriggerResults.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

using System.Xml.Serialization;

using Steamworks;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {      
        /// <summary>
        /// inSeed is passed only to InitDialogue and ChooseAbilityModuleToGive. Both Random
        /// instances below are seeded from inGame.RandomSeed() instead, so the buff pick does not
        /// depend on inSeed. The method fills fields and lists on this instance (enemyPlayers,
        /// dialogueScreens, triggers) and also changes inGame.campaignData.chosenUnits, so calling
        /// it has an effect outside this object.
        /// </summary>
        public void NodeMiniBoss2Pirates(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "miniBoss2Pirates";
            // Width and length are both 3,200,000. The spawn, portal, enemy start and patrol
            // points set below are in the same world units, and each lies within 1,200,000 of the
            // origin on both x and z.
            levelSystemWidth = 3200000;
            levelSystemLength = 3200000;
            levelType = 1;

            // All three fleet kinds are allowed here, but chosenUnits is rebuilt below to hold
            // only the flagship and its attached modules. Those are the only IDs in chosenUnits
            // once this method returns.
            allowFlagship = true;
            allowCommandShip = true;
            allowEscortFleets = true;

            // The limit is only set when hasLimitedSupplyAmount is true; 150 is the cap for this
            // battle.
            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 150;
            
            // Each position has its own has-custom flag set next to it. The spawn, at (1,100,000,
            // 0, 0), is 100,000 inside the portal along x. It is also where the last intro camera
            // move and the Escape skip leave the camera.
            hasCustomPortalPosition = true;
            portalPosition = new Vector3(1200000, 0, 0);
            hasCustomSpawnPosition = true;
            spawnPosition = new Vector3(1100000, 0, 0);

            // Clearing first drops any IDs already in the list, so the loop below decides the
            // whole selection rather than adding to an older one.
            inGame.campaignData.chosenUnits.Clear();
            for (int i = 0; i < inGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
            {
                // && binds tighter than ||, so this reads (isFlagshipModule &&
                // isAttachedToFlagship) || type == "flagship". A flagship module that is not
                // attached is left out, and a unit typed "flagship" is added whatever its module
                // flags are.
                if (inGame.campaignData.campaignFleetData.fleetUnits[i].isFlagshipModule && inGame.campaignData.campaignFleetData.fleetUnits[i].isAttachedToFlagship
                    || inGame.campaignData.campaignFleetData.fleetUnits[i].type == "flagship")
                {
                    // Only the unit's id is stored, not the unit itself.
                    inGame.campaignData.chosenUnits.Add(inGame.campaignData.campaignFleetData.fleetUnits[i].id);                    
                }
            }

            // enemy1 is the boss player. The Battle option lists it as the enemy, and nearly every
            // trigger below selects its units by this owner string, so the string must stay in
            // step with them. It has no fleet portal and is on team 2.
            CampaignFleetData tempPlayer = new CampaignFleetData();
            tempPlayer.owner = "enemy1";
            tempPlayer.faction = "union";
            tempPlayer.team = 2;
            tempPlayer.color = Color.Red;
            tempPlayer.hasFleetPortal = false;
            tempPlayer.minimumConfrontation = 20;
            CampaignFleetMakeup tempFleet = new CampaignFleetMakeup();

            Random random = new Random(inGame.RandomSeed());
            float bossTypeValue = (float)random.NextDouble();
            if (bossTypeValue < 2.0f)
            {
                // The enemy flagship, named Flagship 2, does not start in a portal but at
                // (-1,100,000, 0, 400,000). The first intro camera move ends at the same point.
                tempFleet = new CampaignFleetMakeup();
                tempFleet.type = "flagship";
                tempFleet.celestialBodyName = "Flagship 2";
                tempFleet.number = 1;
                tempFleet.startInPortal = false;
                tempFleet.hasSpecialStartPos = true;
                tempFleet.specialStartPos = new Vector3(-1100000, 0, 400000);
                // Each loop bounded by i < 1 runs once. The two cluster missile modules get z
                // offsets of +1,000,000 and -1,000,000. The continuingMissileAttacks trigger later
                // fires every FClusterMissile1 that enemy1 owns.
                for (int i = 0; i < 1; i++)
                {
                    SubSystemBuilding extraBuilding = new SubSystemBuilding();
                    extraBuilding.type = "FClusterMissile1";
                    extraBuilding.isUnit = false;
                    extraBuilding.fModuleOffsets.Add(new Vector3(0, 0, 1000000));
                    tempFleet.subSystemBuildings.Add(extraBuilding);
                    extraBuilding = new SubSystemBuilding();
                    extraBuilding.type = "FClusterMissile1";
                    extraBuilding.isUnit = false;
                    extraBuilding.fModuleOffsets.Add(new Vector3(0, 0, -1000000));
                    tempFleet.subSystemBuildings.Add(extraBuilding);
                }
                // The frigate shipyard holds four offsets 9,000 apart at z 32,900, from x -9,000
                // to 18,000. The fighter shipyard continues that row at -18,000 and -27,000, so
                // the six slots form one evenly spaced line. The moveToScrap triggers queue builds
                // on these two shipyard types.
                for (int i = 0; i < 1; i++)
                {
                    SubSystemBuilding extraBuilding = new SubSystemBuilding();
                    extraBuilding.type = "FFrigateShipyard1";
                    extraBuilding.isUnit = false;
                    extraBuilding.fModuleOffsets.Add(new Vector3(-9000, 0, 32900));
                    extraBuilding.fModuleOffsets.Add(new Vector3(0, 0, 32900));
                    extraBuilding.fModuleOffsets.Add(new Vector3(9000, 0, 32900));
                    extraBuilding.fModuleOffsets.Add(new Vector3(18000, 0, 32900));
                    tempFleet.subSystemBuildings.Add(extraBuilding);
                }
                for (int i = 0; i < 1; i++)
                {
                    SubSystemBuilding extraBuilding = new SubSystemBuilding();
                    extraBuilding.type = "FFighterShipyard1";
                    extraBuilding.isUnit = false;
                    extraBuilding.fModuleOffsets.Add(new Vector3(-18000, 0, 32900));
                    extraBuilding.fModuleOffsets.Add(new Vector3(-27000, 0, 32900));
                    tempFleet.subSystemBuildings.Add(extraBuilding);
                }
                // Three passes add three refinery and three armor modules, six buildings in all.
                // Each is a separate SubSystemBuilding with one offset at (-1,000,000, 0,
                // -1,000,000).
                for (int i = 0; i < 3; i++)
                {
                    SubSystemBuilding extraBuilding = new SubSystemBuilding();
                    extraBuilding.type = "FRefinery1";
                    extraBuilding.isUnit = false;
                    extraBuilding.fModuleOffsets.Add(new Vector3(-1000000, 0, -1000000));
                    tempFleet.subSystemBuildings.Add(extraBuilding);
                    extraBuilding = new SubSystemBuilding();
                    extraBuilding.type = "FArmor1";
                    extraBuilding.isUnit = false;
                    extraBuilding.fModuleOffsets.Add(new Vector3(-1000000, 0, -1000000));
                    tempFleet.subSystemBuildings.Add(extraBuilding);
                }
                // These weapons set isUnit to true, unlike the modules above. Three shotgun
                // weapons are offset to x -1,000,000, and the next loop adds three plasma weapons
                // at x +1,000,000.
                for (int i = 0; i < 3; i++)
                {
                    SubSystemBuilding extraBuilding = new SubSystemBuilding();
                    extraBuilding.type = "FWShotgun1";
                    extraBuilding.isUnit = true;
                    extraBuilding.fModuleOffsets.Add(new Vector3(-1000000, 0, 0));
                    tempFleet.subSystemBuildings.Add(extraBuilding);
                }
                for (int i = 0; i < 3; i++)
                {
                    SubSystemBuilding extraBuilding = new SubSystemBuilding();
                    extraBuilding.type = "FWPlasma1";
                    extraBuilding.isUnit = true;
                    extraBuilding.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                    tempFleet.subSystemBuildings.Add(extraBuilding);
                }
                tempPlayer.fleetMakeup.Add(tempFleet);
            }
            else if (bossTypeValue < 0.66f)
            {
                tempFleet = new CampaignFleetMakeup();
                tempFleet.type = "flagship";
                tempFleet.celestialBodyName = "Flagship 1";
                tempFleet.number = 1;
                for (int i = 0; i < 1; i++)
                {
                    SubSystemBuilding extraBuilding = new SubSystemBuilding();
                    extraBuilding.type = "FFighterShipyard1";
                    extraBuilding.isUnit = false;
                    extraBuilding.fModuleOffsets.Add(new Vector3(9000, 0, 32900));
                    extraBuilding.fModuleOffsets.Add(new Vector3(18000, 0, 32900));
                    tempFleet.subSystemBuildings.Add(extraBuilding);
                }
                for (int i = 0; i < 6; i++)
                {
                    SubSystemBuilding extraBuilding = new SubSystemBuilding();
                    extraBuilding.type = "FArmor1";
                    extraBuilding.isUnit = false;
                    extraBuilding.fModuleOffsets.Add(new Vector3(-1000000, 0, -1000000));
                    tempFleet.subSystemBuildings.Add(extraBuilding);
                }
                for (int i = 0; i < 1; i++)
                {
                    SubSystemBuilding extraBuilding = new SubSystemBuilding();
                    extraBuilding.type = "FWShotgun1";
                    extraBuilding.isUnit = true;
                    extraBuilding.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                    tempFleet.subSystemBuildings.Add(extraBuilding);
                }
                for (int i = 0; i < 1; i++)
                {
                    SubSystemBuilding extraBuilding = new SubSystemBuilding();
                    extraBuilding.type = "FWPlasma1";
                    extraBuilding.isUnit = true;
                    extraBuilding.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                    tempFleet.subSystemBuildings.Add(extraBuilding);
                }
            tempPlayer.fleetMakeup.Add(tempFleet);
            }
            // tempPlayer is then pointed at a new object, so the enemy1 entry already added keeps
            // its settings.
            this.enemyPlayers.Add(tempPlayer);

            // enemy2 shares team 2 with enemy1 but has AI disabled and no fleet makeup. The intro
            // trigger still lists it among the owners whose units are set to holdPosition.
            tempPlayer = new CampaignFleetData();
            tempPlayer.owner = "enemy2";
            tempPlayer.faction = "union";
            tempPlayer.team = 2;
            tempPlayer.color = Color.LightYellow;
            tempPlayer.hasFleetPortal = false;
            tempPlayer.enableAI = false;
            this.enemyPlayers.Add(tempPlayer);

            // Pre-battle screen. Its options and battle outcomes are filled in below, and it is
            // added to dialogueScreens only after all of them are attached.
            CampaignDialogueData encounterDialogueData = new CampaignDialogueData();
            encounterDialogueData.eventDescription = "An unidentified pirate miniboss is patrolling this sector. Union Command has offered an extra reward of a new ability module which can be added to our flagship as well as a special unit upgrade for a random unit in our fleet.";
            encounterDialogueData.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            CampaignDialogueOption selectDialogueOption = new CampaignDialogueOption();
            selectDialogueOption.optionText = "1. Battle";
            selectDialogueOption.resultType = "battle";
            // Set 1 links this option to every trigger in this method, each of which adds 1 to its
            // triggerSets. Both battle outcomes copy this value so they belong to the same set.
            selectDialogueOption.triggerSet = 1;
            selectDialogueOption.enemiesList.Add("enemy1");
            selectDialogueOption.conditionsVictory = 0;

            CampaignBattleOutcome battleOutcomeVictory = new CampaignBattleOutcome();
            battleOutcomeVictory.triggerSet = selectDialogueOption.triggerSet;
            battleOutcomeVictory.reconDescription = "Empty sector";
            // This string must equal the idString of the last trigger built in this method, so the
            // outcome is tied to the moment that trigger completes.
            battleOutcomeVictory.outcomeConditionTriggers.Add("victoryConditions");
            //enough to win
            CampaignDialogueData resultsDialogueData = new CampaignDialogueData();
            // The victory outcome shows three screens in order: a stock results message built by
            // InitDialogue from inSeed, the reward screen, then an Empty sector screen.
            resultsDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            battleOutcomeVictory.resultDialogueData.Add(resultsDialogueData);
            resultsDialogueData = new CampaignDialogueData();
            resultsDialogueData.eventDescription = "You have defeated the pirate miniboss. You will receive a new flagship ability module and a special upgrade for one of the units in your fleet.";
            CampaignDialogueOption resultDialogueOption = new CampaignDialogueOption();
            // The option text is built in three pieces. For a module whose realName is "Shield
            // Array" it reads "1. Continue (Shield Array flagship module + special buff x 1)".
            resultDialogueOption.optionText = "1. Continue (";
            resultDialogueOption.resultType = "continue";
            // The reward module is chosen now, while the node is built. Its type is looked up so
            // the option text can show the readable realName, not the internal type string.
            CampaignFleetUnit fleetUnit = ChooseAbilityModuleToGive(inGame, inSeed);
            resultDialogueOption.unitsToGive.Add(fleetUnit);
            UnitTypeInfo tempInfo = inGame.LookupUnitTypeInfo(fleetUnit.type);
            resultDialogueOption.optionText += tempInfo.realName + " flagship module";
            // Next(0, 6) returns 0 to 5, so the six branches below each cover one value. The
            // generator is a new one seeded from inGame.RandomSeed(), separate from the one used
            // for the enemy flagship.
            Random random2 = new Random(inGame.RandomSeed());
            int randomBuffType = random2.Next(0, 6);
            Buff tempBuff = new Buff();
            // Every buff is infinite and applies to weapons. Values 0 and 1 fire extra projectiles
            // on cooldowns of 2.0 and 1.75. Value 2 sets strength 0.5 and strength2 2.0. Values 3
            // to 5 set only the type.
            if (randomBuffType == 0)
            {
                tempBuff = new Buff();
                tempBuff.type = "homingMissile";
                tempBuff.infiniteTime = true;
                tempBuff.appliesToWeapons = true;
                tempBuff.cooldownTimerMax = 2.0f;
                tempBuff.firesProjectile = true;
            }
            else if (randomBuffType == 1)
            {
                tempBuff = new Buff();
                tempBuff.type = "XCannon";
                tempBuff.infiniteTime = true;
                tempBuff.appliesToWeapons = true;
                tempBuff.cooldownTimerMax = 1.75f;
                tempBuff.firesProjectile = true;
            }
            else if (randomBuffType == 2)
            {
                tempBuff = new Buff();
                tempBuff.type = "fractureShot1";
                tempBuff.infiniteTime = true;
                tempBuff.strength = 0.5f;
                tempBuff.strength2 = 2.0f;
                tempBuff.appliesToWeapons = true;
            }
            else if (randomBuffType == 3)
            {
                tempBuff = new Buff();
                tempBuff.type = "explosiveShot";
                tempBuff.infiniteTime = true;
                tempBuff.appliesToWeapons = true;
            }
            else if (randomBuffType == 4)
            {
                tempBuff = new Buff();
                tempBuff.type = "phasedShot";
                tempBuff.infiniteTime = true;
                tempBuff.appliesToWeapons = true;
            }
            else
            {
                tempBuff = new Buff();
                tempBuff.type = "doubleProjectiles";
                tempBuff.infiniteTime = true;
                tempBuff.appliesToWeapons = true;
            }
            // Exactly one buff is given, which the " x 1" in the option text states.
            resultDialogueOption.specialBuffsToGive.Add(tempBuff);
            resultDialogueOption.optionText += " + special buff x 1)";
            resultsDialogueData.dialogueOptions.Add(resultDialogueOption);
            // The reward screen is added second, after the stock results screen and before the
            // Empty sector screen.
            battleOutcomeVictory.resultDialogueData.Add(resultsDialogueData);
            resultsDialogueData = new CampaignDialogueData();
            resultsDialogueData.eventDescription = "Empty sector";
            resultDialogueOption = new CampaignDialogueOption();
            resultDialogueOption.optionText = "1. Continue";
            resultDialogueOption.resultType = "continue";
            resultsDialogueData.dialogueOptions.Add(resultDialogueOption);
            battleOutcomeVictory.resultDialogueData.Add(resultsDialogueData);


            encounterDialogueData.battleOutcomes.Add(battleOutcomeVictory);
            // The defeat outcome mirrors the victory one, with the same triggerSet and the same
            // stock first screen, but it gives no units or buffs.
            CampaignBattleOutcome battleOutcomeDefeat = new CampaignBattleOutcome();
            battleOutcomeDefeat.triggerSet = selectDialogueOption.triggerSet;
            battleOutcomeDefeat.reconDescription = "Empty sector";
            //not enough to win
            battleOutcomeDefeat.outcomeConditionTriggers.Add("defeatConditions");
            resultsDialogueData = new CampaignDialogueData();
            resultsDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            battleOutcomeDefeat.resultDialogueData.Add(resultsDialogueData);
            resultsDialogueData = new CampaignDialogueData();
            // This screen only offers Continue, so a loss ends with no reward.
            resultsDialogueData.eventDescription = "Your ship was defeated.";
            resultDialogueOption = new CampaignDialogueOption();
            resultDialogueOption.optionText = "1. Continue";
            resultDialogueOption.resultType = "continue";
            resultsDialogueData.dialogueOptions.Add(resultDialogueOption);
            battleOutcomeDefeat.resultDialogueData.Add(resultsDialogueData);
            resultsDialogueData = new CampaignDialogueData();
            resultsDialogueData.eventDescription = "Empty sector";
            resultDialogueOption = new CampaignDialogueOption();
            resultDialogueOption.optionText = "1. Continue";
            resultDialogueOption.resultType = "continue";
            resultsDialogueData.dialogueOptions.Add(resultDialogueOption);
            battleOutcomeDefeat.resultDialogueData.Add(resultsDialogueData);
            // The outcomes are attached before the Battle option, and Battle becomes the first
            // entry in dialogueOptions, ahead of Avoid and Continue.
            encounterDialogueData.battleOutcomes.Add(battleOutcomeDefeat);
            encounterDialogueData.dialogueOptions.Add(selectDialogueOption);

            // Avoid sets no triggerSet and attaches no outcome; it only continues.
            selectDialogueOption = new CampaignDialogueOption();
            selectDialogueOption.optionText = "2. Avoid this sector";
            selectDialogueOption.resultType = "continue";
            encounterDialogueData.dialogueOptions.Add(selectDialogueOption);

            selectDialogueOption = new CampaignDialogueOption();
            selectDialogueOption.optionText = "3. Continue";
            selectDialogueOption.resultType = "continue";
            CampaignBattleOutcome continueBattleOutcome = new CampaignBattleOutcome();
            continueBattleOutcome.triggerSet = selectDialogueOption.triggerSet;
            continueBattleOutcome.reconDescription = "Empty sector";
            resultsDialogueData = new CampaignDialogueData();
            resultsDialogueData.eventDescription = "Empty sector";
            selectDialogueOption = new CampaignDialogueOption();
            selectDialogueOption.optionText = "1. Continue";
            selectDialogueOption.resultType = "continue";
            resultsDialogueData.dialogueOptions.Add(selectDialogueOption);
            continueBattleOutcome.resultDialogueData.Add(resultsDialogueData);
            encounterDialogueData.battleOutcomes.Add(continueBattleOutcome);
            // The encounter screen is registered only after all its options and outcomes have been
            // attached above.
            this.dialogueScreens.Add(encounterDialogueData);

            // introMessage has no conditions added. All of its results sit in this one trigger:
            // the hint panel, the hold-position stance, ignoresCollisions on the boss, the
            // difficulty armor buff and the boss HP display.
            Trigger tempTrigger = new Trigger();
            tempTrigger.idString = "introMessage";
            tempTrigger.triggerSets.Add(1);
            TriggerResultDisplayMessagePanel displayMessagePanelResult = new TriggerResultDisplayMessagePanel();
            displayMessagePanelResult.Init(inGame);
            displayMessagePanelResult.titleString = "Hint:";
            // The five deposits in this text match the five distinct destinations used by
            // moveToScrap1 to moveToScrap6.
            displayMessagePanelResult.messageString = "An enemy flagship in this sector is patrolling between 5 scrap deposits and constructing additional ships as it goes. It would be wise to use our own refineries and shipyards to also build up a larger force.";
            displayMessagePanelResult.buttonString = "Next";
            displayMessagePanelResult.scale = 1.15f;
            displayMessagePanelResult.typeText = false;
            displayMessagePanelResult.typingSpeed = 90;
            displayMessagePanelResult.timeRemaining = 10.0f;
            displayMessagePanelResult.fontSize = 0.9f;
            displayMessagePanelResult.fontType = 2;
            displayMessagePanelResult.infiniteTime = true;
            displayMessagePanelResult.heightScale = 1.0f;
            displayMessagePanelResult.textColor = new Color(241, 227, 159);
            tempTrigger.results.Add(displayMessagePanelResult);
            // matchType is false, so every unit owned by enemy1 or enemy2 on the whole map is
            // selected, whatever its type, and given holdPosition.
            TriggerResultSetUnitStance setStanceResult = new TriggerResultSetUnitStance();
            setStanceResult.updateSelectedIDs = true;
            setStanceResult.triggerUpdateSelectedIDs.entireMap = true;
            setStanceResult.triggerUpdateSelectedIDs.matchType = false;
            setStanceResult.triggerUpdateSelectedIDs.matchPlayer = true;
            setStanceResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            setStanceResult.triggerUpdateSelectedIDs.owners.Add("enemy2");
            setStanceResult.stance = "holdPosition";
            tempTrigger.results.Add(setStanceResult);
            // Only enemy1 units of type flagship get ignoresCollisions, at strength 1.0 with no
            // time limit.
            TriggerResultBuffUnits ignoreCollisionsResult = new TriggerResultBuffUnits();
            ignoreCollisionsResult.updateSelectedIDs = true;
            ignoreCollisionsResult.triggerUpdateSelectedIDs.entireMap = true;
            ignoreCollisionsResult.triggerUpdateSelectedIDs.matchType = true;
            ignoreCollisionsResult.triggerUpdateSelectedIDs.matchPlayer = true;
            ignoreCollisionsResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            ignoreCollisionsResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            ignoreCollisionsResult.buffType = "ignoresCollisions";
            ignoreCollisionsResult.buffStrength = 1.0f;
            ignoreCollisionsResult.buffInfiniteTime = true;
            tempTrigger.results.Add(ignoreCollisionsResult);
            // The three branches differ only in buffStrength: normal 0.15, hard 0.1, and any other
            // difficulty string 0.2. Each one sets a position and radius alongside entireMap and
            // selects the enemy1 flagship.
            if (inGame.campaignData.difficulty == "normal")
            {
                TriggerResultBuffUnits buffArmorResult = new TriggerResultBuffUnits();
                buffArmorResult.updateSelectedIDs = true;
                buffArmorResult.triggerUpdateSelectedIDs.entireMap = true;
                buffArmorResult.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0, 0);
                buffArmorResult.triggerUpdateSelectedIDs.radius = 200000;
                buffArmorResult.triggerUpdateSelectedIDs.matchPlayer = true;
                buffArmorResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
                buffArmorResult.triggerUpdateSelectedIDs.matchType = true;
                buffArmorResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                buffArmorResult.buffType = "armorBuff";
                buffArmorResult.buffStrength = 0.15f;
                buffArmorResult.buffInfiniteTime = true;
                buffArmorResult.displaysCircle = false;
                tempTrigger.results.Add(buffArmorResult);
            }
            else if (inGame.campaignData.difficulty == "hard")
            {
                TriggerResultBuffUnits buffArmorResult = new TriggerResultBuffUnits();
                buffArmorResult.updateSelectedIDs = true;
                buffArmorResult.triggerUpdateSelectedIDs.entireMap = true;
                buffArmorResult.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0, 0);
                buffArmorResult.triggerUpdateSelectedIDs.radius = 200000;
                buffArmorResult.triggerUpdateSelectedIDs.matchPlayer = true;
                buffArmorResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
                buffArmorResult.triggerUpdateSelectedIDs.matchType = true;
                buffArmorResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                buffArmorResult.buffType = "armorBuff";
                buffArmorResult.buffStrength = 0.1f;
                buffArmorResult.buffInfiniteTime = true;
                buffArmorResult.displaysCircle = false;
                tempTrigger.results.Add(buffArmorResult);
            }
            else
            {
                // Covers every difficulty that is neither "normal" nor "hard".
                TriggerResultBuffUnits buffArmorResult = new TriggerResultBuffUnits();
                buffArmorResult.updateSelectedIDs = true;
                buffArmorResult.triggerUpdateSelectedIDs.entireMap = true;
                buffArmorResult.triggerUpdateSelectedIDs.position = new Vector3(-2100000, 0, 0);
                buffArmorResult.triggerUpdateSelectedIDs.radius = 200000;
                buffArmorResult.triggerUpdateSelectedIDs.matchPlayer = true;
                buffArmorResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
                buffArmorResult.triggerUpdateSelectedIDs.matchType = true;
                buffArmorResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                buffArmorResult.buffType = "armorBuff";
                buffArmorResult.buffStrength = 0.2f;
                buffArmorResult.buffInfiniteTime = true;
                buffArmorResult.displaysCircle = false;
                tempTrigger.results.Add(buffArmorResult);
            }
            // The boss HP display targets the enemy1 flagship, the same unit the victory
            // preconditions wait on.
            TriggerResultDisplayBossHP displayBossHPResult = new TriggerResultDisplayBossHP();
            displayBossHPResult.Init(inGame);
            displayBossHPResult.titleString = "Boss HP";
            displayBossHPResult.messageString = " ";
            displayBossHPResult.buttonString = "Close";
            displayBossHPResult.scale = 1.15f;
            displayBossHPResult.typeText = false;
            displayBossHPResult.typingSpeed = 90;
            displayBossHPResult.timeRemaining = 10.0f;
            displayBossHPResult.fontSize = 1.5f;
            displayBossHPResult.fontType = 2;
            displayBossHPResult.infiniteTime = true;
            displayBossHPResult.heightScale = 1.0f;
            // Unlike the other results in this trigger, updateSelectedIDs is false here, although
            // the selector still names the enemy1 flagship.
            displayBossHPResult.updateSelectedIDs = false;
            displayBossHPResult.triggerUpdateSelectedIDs.entireMap = true;
            displayBossHPResult.triggerUpdateSelectedIDs.matchType = true;
            displayBossHPResult.triggerUpdateSelectedIDs.matchPlayer = true;
            displayBossHPResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            displayBossHPResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(displayBossHPResult);
            this.triggers.Add(tempTrigger);

            // cameraIntro plays three timed moves: 1 to the enemy start, 25 following the enemy1
            // flagship toward (200,000, 0, 200,000) while zoomed out to 400,000, and 2 back to the
            // player spawn, 28 in all. The skipIntro2 trigger waits for this trigger to complete.
            Trigger camTrigger1 = new Trigger();
            camTrigger1.idString = "cameraIntro";
            camTrigger1.triggerSets.Add(1);
            TriggerResultCameraMove camMove1 = new TriggerResultCameraMove();            
            CameraMoveOrder moveOrder = new CameraMoveOrder();
            moveOrder = new CameraMoveOrder();   
            // Same point as the enemy flagship's specialStartPos, so this move lands on the boss.
            moveOrder.endPos = new Vector3(-1100000, 0, 400000);
            moveOrder.clockwise = 1;
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;        
            moveOrder.endZoom = new Vector3(0, 200000, -200000);
            moveOrder.useTime = true;
            moveOrder.time = 1;
            camMove1.moveOrders.Add(moveOrder);
            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(200000, 0, 200000);
            moveOrder.clockwise = 1;
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 400000, -400000);
            moveOrder.useTime = true;
            moveOrder.time = 25;
            // followUnit with a followTime equal to the move's time of 25 keeps the camera on the
            // selected flagship for the whole move.
            moveOrder.followUnit = true;
            moveOrder.followTime = 25;
            moveOrder.updateSelectedIDs = true;
            moveOrder.triggerUpdateSelectedIDs.entireMap = true;
            moveOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            moveOrder.triggerUpdateSelectedIDs.matchType = true;
            moveOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");
            moveOrder.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            camMove1.moveOrders.Add(moveOrder);
            moveOrder = new CameraMoveOrder();
            // Ends on the player spawn with the same 200,000 zoom the Escape skip uses, so both
            // paths leave the camera in one place.
            moveOrder.endPos = new Vector3(1100000, 0, 0);
            moveOrder.clockwise = 1;
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200000, -200000);
            moveOrder.useTime = true;
            moveOrder.time = 2;
            camMove1.moveOrders.Add(moveOrder);
            camTrigger1.results.Add(camMove1);
            this.triggers.Add(camTrigger1);
            
            // Pressing Escape marks cameraIntro satisfied and moves the camera to the spawn with
            // time 0. That in turn meets the condition of skipIntro2.
            Trigger skipTrigger = new Trigger();
            skipTrigger.idString = "skipIntro";
            skipTrigger.triggerSets.Add(1);
            TriggerConditionKeysPressed keysPressedCondition = new TriggerConditionKeysPressed();      
            keysPressedCondition.keyTypes.Add(Keys.Escape);
            skipTrigger.conditions.Add(keysPressedCondition);
            TriggerResultSatisfyTrigger satisfyResult = new TriggerResultSatisfyTrigger();
            satisfyResult.triggerStrings.Add("cameraIntro");
            skipTrigger.results.Add(satisfyResult);
            TriggerResultCameraMove camMove2 = new TriggerResultCameraMove();    
            CameraMoveOrder moveOrder2 = new CameraMoveOrder();
            moveOrder2 = new CameraMoveOrder();
            moveOrder2.endPos = new Vector3(1100000, 0, 0);
            moveOrder2.endRot = new Vector3(0, 0, 0);
            // absoluteRotation with endRot zero sets a fixed heading, so a skip partway through
            // the orbit does not keep the rotation it had reached.
            moveOrder2.absoluteRotation = true;
            moveOrder2.speed = 100;
            moveOrder2.zoomSpeed = 25;
            moveOrder2.endZoom = new Vector3(0, 200000, -200000);
            moveOrder2.useTime = true;
            moveOrder2.time = 0;
            camMove2.moveOrders.Add(moveOrder2);
            skipTrigger.results.Add(camMove2);
            this.triggers.Add(skipTrigger);

            // Fires when cameraIntro completes, whether it ran out or was skipped with Escape. It
            // shows the interface, allows input and turns fog on.
            Trigger skipTrigger2 = new Trigger();
            skipTrigger2.idString = "skipIntro2";
            skipTrigger2.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggersCompletedCondition = new TriggerConditionTriggersCompleted();
            triggersCompletedCondition.triggerStrings.Add("cameraIntro");
            skipTrigger2.conditions.Add(triggersCompletedCondition);
            TriggerResultHideInterface hideResult2 = new TriggerResultHideInterface();
            hideResult2.hide = false;
            skipTrigger2.results.Add(hideResult2);
            TriggerResultAllowInput allowInputResult2 = new TriggerResultAllowInput();
            allowInputResult2.allow = true;
            skipTrigger2.results.Add(allowInputResult2);
            TriggerResultToggleFog toggleFogResult2 = new TriggerResultToggleFog();
            toggleFogResult2.fogOn = true;
            skipTrigger2.results.Add(toggleFogResult2);
            // Marks skipIntro and this trigger satisfied, so the Escape condition and this one are
            // both closed once the intro is over.
            TriggerResultSatisfyTrigger satisfyResult2 = new TriggerResultSatisfyTrigger();
            satisfyResult2.triggerStrings.Add("skipIntro");
            satisfyResult2.triggerStrings.Add("skipIntro2");
            skipTrigger2.results.Add(satisfyResult2);
            this.triggers.Add(skipTrigger2);

            // isContinuing is set here and on continuingMissileAttacks; the other triggers leave
            // it unset. This trigger runs on a 5.0 timer tied to the system.
            Trigger flagshipLimitShieldPercentTrigger = new Trigger();
            flagshipLimitShieldPercentTrigger.idString = "flagshipLimitShieldPercent";
            flagshipLimitShieldPercentTrigger.isContinuing = true;
            flagshipLimitShieldPercentTrigger.triggerSets.Add(1);
            TriggerConditionTimer timerConditionFlagship4 = new TriggerConditionTimer();
            timerConditionFlagship4.timeRemaining = 5.0f;
            timerConditionFlagship4.tiedToSystem = true;
            flagshipLimitShieldPercentTrigger.conditions.Add(timerConditionFlagship4);
            TriggerResultSetShields setShieldsResultFlagship4 = new TriggerResultSetShields();
            setShieldsResultFlagship4.updateSelectedIDs = true;
            setShieldsResultFlagship4.triggerUpdateSelectedIDs.entireMap = true;
            setShieldsResultFlagship4.triggerUpdateSelectedIDs.matchType = true;
            setShieldsResultFlagship4.triggerUpdateSelectedIDs.matchPlayer = true;
            setShieldsResultFlagship4.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            setShieldsResultFlagship4.triggerUpdateSelectedIDs.owners.Add("enemy1");            
            // shieldsFactor 0 with limitToShieldsFactor on is applied to the enemy1 flagship each
            // time the trigger runs.
            setShieldsResultFlagship4.shieldsFactor = 0;
            setShieldsResultFlagship4.limitToShieldsFactor = true;
            flagshipLimitShieldPercentTrigger.results.Add(setShieldsResultFlagship4);
            this.triggers.Add(flagshipLimitShieldPercentTrigger);

            // Needs both a 15.0 system timer and a player unit within 500,000 of the enemy1
            // flagship.
            Trigger missileAttacksTrigger = new Trigger();
            missileAttacksTrigger.idString = "continuingMissileAttacks";
            missileAttacksTrigger.isContinuing = true;
            missileAttacksTrigger.triggerSets.Add(1);
            TriggerConditionTimer timerConditionFlagship1 = new TriggerConditionTimer();            
            timerConditionFlagship1.timeRemaining = 15.0f;
            timerConditionFlagship1.tiedToSystem = true;
            missileAttacksTrigger.conditions.Add(timerConditionFlagship1);
            TriggerConditionUnitsNearUnits unitsNearCondition4 = new TriggerConditionUnitsNearUnits();
            // waitForOtherConditions is false here, whereas the victory timer sets it true.
            unitsNearCondition4.waitForOtherConditions = false;
            unitsNearCondition4.radius = 500000;
            unitsNearCondition4.matchOwner = true;
            unitsNearCondition4.unitsOwner = "player";
            unitsNearCondition4.useUnitNearbyObjects = false;
            unitsNearCondition4.updateSelectedIDs = true;
            unitsNearCondition4.triggerUpdateSelectedIDs.entireMap = true;
            unitsNearCondition4.triggerUpdateSelectedIDs.matchType = true;
            unitsNearCondition4.triggerUpdateSelectedIDs.matchPlayer = true;
            unitsNearCondition4.triggerUpdateSelectedIDs.unitTypes.Add("flagship");            
            unitsNearCondition4.triggerUpdateSelectedIDs.owners.Add("enemy1");
            missileAttacksTrigger.conditions.Add(unitsNearCondition4);
            // limitedNumber false selects every FClusterMissile1 that enemy1 owns, which is the
            // two modules added to Flagship 2.
            TriggerResultUseFAbility useFAbilityResult = new TriggerResultUseFAbility();
            useFAbilityResult.updateSelectedIDs = true;
            useFAbilityResult.triggerUpdateSelectedIDs.entireMap = true;
            useFAbilityResult.triggerUpdateSelectedIDs.matchType = true;
            useFAbilityResult.triggerUpdateSelectedIDs.matchPlayer = true;
            useFAbilityResult.triggerUpdateSelectedIDs.unitTypes.Add("FClusterMissile1");
            useFAbilityResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            useFAbilityResult.triggerUpdateSelectedIDs.limitedNumber = false;
            useFAbilityResult.displayAreaCircle = true;
            useFAbilityResult.areaCircleRadius = 100000;
            // The red marker has a 100,000 radius and lasts 15.0, the same length as this
            // trigger's timer. It grows over 2.0 and fades over 3.0.
            useFAbilityResult.areaCircleTimer = 15.0f;
            useFAbilityResult.growthTime = 2.0f;
            useFAbilityResult.fadeOutTime = 3.0f;
            useFAbilityResult.markerColor = new Vector3(1, 0, 0);
            // Targets the nearest significant group of player units with threshold 0, and the aim
            // point is moved by up to 100,000 at random.
            useFAbilityResult.targetNearestSignificantGroup = true;
            useFAbilityResult.targetGroupThreshold = 0;
            useFAbilityResult.randomPositionRange = 100000;
            useFAbilityResult.targetPlayers.Add("player");
            missileAttacksTrigger.results.Add(useFAbilityResult);
            this.triggers.Add(missileAttacksTrigger);

            // The first leg runs once after a 5.0 timer. moveToScrap6 resets only moveToScrap2 to
            // moveToScrap5, so this trigger is never reset.
            Trigger moveToScrap1 = new Trigger();
            moveToScrap1.idString = "moveToScrap1";
            moveToScrap1.triggerSets.Add(1);            
            TriggerConditionTimer timerConditionMoveToScrap1 = new TriggerConditionTimer();
            timerConditionMoveToScrap1.timeRemaining = 5.0f;
            timerConditionMoveToScrap1.tiedToSystem = true;
            moveToScrap1.conditions.Add(timerConditionMoveToScrap1);
            // Move orders go to the enemy1 flagship and its CommandCenter units. clearMoveOrders
            // drops any earlier order before the new destination is set.
            TriggerResultOrderUnits orderUnitsResult = new TriggerResultOrderUnits();
            orderUnitsResult.orderType = "move";
            orderUnitsResult.destination = new Vector3(-900000, 0, 900000);
            orderUnitsResult.isFormationAttack = false;
            orderUnitsResult.clearMoveOrders = true;
            orderUnitsResult.updateSelectedIDs = true;
            orderUnitsResult.triggerUpdateSelectedIDs.entireMap = true;
            orderUnitsResult.triggerUpdateSelectedIDs.matchType = true;
            orderUnitsResult.triggerUpdateSelectedIDs.matchPlayer = true;
            orderUnitsResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            orderUnitsResult.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            orderUnitsResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            moveToScrap1.results.Add(orderUnitsResult);

            // Queues 3 builds of unitTypeToBuild 1 at the enemy1 fighter shipyard as the boss
            // leaves.
            TriggerResultBuildUnit buildResult = new TriggerResultBuildUnit();
            buildResult.updateSelectedIDs = true;
            buildResult.triggerUpdateSelectedIDs.entireMap = true;
            buildResult.triggerUpdateSelectedIDs.matchType = true;
            buildResult.triggerUpdateSelectedIDs.matchPlayer = true;
            buildResult.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            buildResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            buildResult.unitTypeToBuild = 1;
            buildResult.numberToBuild = 3;
            moveToScrap1.results.Add(buildResult);
            this.triggers.Add(moveToScrap1);

            // Each later leg waits for the flagship to be within 50,000 of the previous
            // destination, and for a 15.0 timer, before sending it on.
            Trigger moveToScrap2 = new Trigger();
            moveToScrap2.idString = "moveToScrap2";
            moveToScrap2.triggerSets.Add(1);
            TriggerConditionUnitsInArea unitsInAreaConditionMoveToScrap2 = new TriggerConditionUnitsInArea();
            unitsInAreaConditionMoveToScrap2.position = new Vector3(-900000, 0, 900000);
            unitsInAreaConditionMoveToScrap2.radius = 50000;
            unitsInAreaConditionMoveToScrap2.updateSelectedIDs = true;
            // updateSelectedIDsOnce takes the selection of the enemy1 flagship a single time, not
            // on every check.
            unitsInAreaConditionMoveToScrap2.updateSelectedIDsOnce = true;
            unitsInAreaConditionMoveToScrap2.triggerUpdateSelectedIDs.entireMap = true;
            unitsInAreaConditionMoveToScrap2.triggerUpdateSelectedIDs.matchType = true;
            unitsInAreaConditionMoveToScrap2.triggerUpdateSelectedIDs.matchPlayer = true;
            unitsInAreaConditionMoveToScrap2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            unitsInAreaConditionMoveToScrap2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            moveToScrap2.conditions.Add(unitsInAreaConditionMoveToScrap2);
            TriggerConditionTimer timerConditionMoveToScrap2 = new TriggerConditionTimer();
            timerConditionMoveToScrap2.timeRemaining = 15.0f;
            timerConditionMoveToScrap2.tiedToSystem = true;
            moveToScrap2.conditions.Add(timerConditionMoveToScrap2);
            TriggerResultOrderUnits orderMoveToScrapResult2 = new TriggerResultOrderUnits();
            orderMoveToScrapResult2.orderType = "move";
            orderMoveToScrapResult2.destination = new Vector3(600000, 0, 900000);
            orderMoveToScrapResult2.isFormationAttack = false;
            orderMoveToScrapResult2.clearMoveOrders = true;
            orderMoveToScrapResult2.updateSelectedIDs = true;
            orderMoveToScrapResult2.triggerUpdateSelectedIDs.entireMap = true;
            orderMoveToScrapResult2.triggerUpdateSelectedIDs.matchType = true;
            orderMoveToScrapResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            orderMoveToScrapResult2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            orderMoveToScrapResult2.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            orderMoveToScrapResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            moveToScrap2.results.Add(orderMoveToScrapResult2);

            TriggerResultBuildUnit buildResult2 = new TriggerResultBuildUnit();
            buildResult2.updateSelectedIDs = true;
            buildResult2.triggerUpdateSelectedIDs.entireMap = true;
            buildResult2.triggerUpdateSelectedIDs.matchType = true;
            buildResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            buildResult2.triggerUpdateSelectedIDs.unitTypes.Add("FFrigateShipyard1");
            buildResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            buildResult2.unitTypeToBuild = 1;
            buildResult2.numberToBuild = 2;
            moveToScrap2.results.Add(buildResult2);

            // Resets moveToScrap6 so it can fire again when the flagship next reaches the last
            // waypoint. That closes the loop, along with the reset moveToScrap6 applies to this
            // trigger.
            TriggerResultSatisfyTrigger satisfyResultMoveToScrap2 = new TriggerResultSatisfyTrigger();
            satisfyResultMoveToScrap2.triggerStrings.Add("moveToScrap6");
            satisfyResultMoveToScrap2.satisfyTarget = false;
            satisfyResultMoveToScrap2.resetTarget = true;
            moveToScrap2.results.Add(satisfyResultMoveToScrap2);

            this.triggers.Add(moveToScrap2);

            // Route per lap: (-900,000, 900,000) to (600,000, 900,000) to the origin to (600,000,
            // -900,000) to (-900,000, -900,000) and back. Each arrival queues builds at
            // alternating shipyards.
            Trigger moveToScrap3 = new Trigger();
            moveToScrap3.idString = "moveToScrap3";
            moveToScrap3.triggerSets.Add(1);
            TriggerConditionUnitsInArea unitsInAreaConditionMoveToScrap3 = new TriggerConditionUnitsInArea();
            unitsInAreaConditionMoveToScrap3.position = new Vector3(600000, 0, 900000);
            unitsInAreaConditionMoveToScrap3.radius = 50000;
            unitsInAreaConditionMoveToScrap3.updateSelectedIDs = true;
            unitsInAreaConditionMoveToScrap3.updateSelectedIDsOnce = true;
            unitsInAreaConditionMoveToScrap3.triggerUpdateSelectedIDs.entireMap = true;
            unitsInAreaConditionMoveToScrap3.triggerUpdateSelectedIDs.matchType = true;
            unitsInAreaConditionMoveToScrap3.triggerUpdateSelectedIDs.matchPlayer = true;
            unitsInAreaConditionMoveToScrap3.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            unitsInAreaConditionMoveToScrap3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            moveToScrap3.conditions.Add(unitsInAreaConditionMoveToScrap3);
            TriggerConditionTimer timerConditionMoveToScrap3 = new TriggerConditionTimer();
            timerConditionMoveToScrap3.timeRemaining = 15.0f;
            timerConditionMoveToScrap3.tiedToSystem = true;
            moveToScrap3.conditions.Add(timerConditionMoveToScrap3);
            TriggerResultOrderUnits orderMoveToScrapResult3 = new TriggerResultOrderUnits();
            orderMoveToScrapResult3.orderType = "move";
            orderMoveToScrapResult3.destination = new Vector3(0, 0, 0);
            orderMoveToScrapResult3.isFormationAttack = false;
            orderMoveToScrapResult3.clearMoveOrders = true;
            orderMoveToScrapResult3.updateSelectedIDs = true;
            orderMoveToScrapResult3.triggerUpdateSelectedIDs.entireMap = true;
            orderMoveToScrapResult3.triggerUpdateSelectedIDs.matchType = true;
            orderMoveToScrapResult3.triggerUpdateSelectedIDs.matchPlayer = true;
            orderMoveToScrapResult3.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            orderMoveToScrapResult3.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            orderMoveToScrapResult3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            moveToScrap3.results.Add(orderMoveToScrapResult3);

            TriggerResultBuildUnit buildResult3 = new TriggerResultBuildUnit();
            buildResult3.updateSelectedIDs = true;
            buildResult3.triggerUpdateSelectedIDs.entireMap = true;
            buildResult3.triggerUpdateSelectedIDs.matchType = true;
            buildResult3.triggerUpdateSelectedIDs.matchPlayer = true;
            buildResult3.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            buildResult3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            buildResult3.unitTypeToBuild = 2;
            buildResult3.numberToBuild = 3;
            moveToScrap3.results.Add(buildResult3);

            this.triggers.Add(moveToScrap3);

            // Sends the flagship to (600,000, -900,000) and queues 1 build of unitTypeToBuild 4 at
            // the frigate shipyard.
            Trigger moveToScrap4 = new Trigger();
            moveToScrap4.idString = "moveToScrap4";
            moveToScrap4.triggerSets.Add(1);
            TriggerConditionUnitsInArea unitsInAreaConditionMoveToScrap4 = new TriggerConditionUnitsInArea();
            unitsInAreaConditionMoveToScrap4.position = new Vector3(0, 0, 0);
            unitsInAreaConditionMoveToScrap4.radius = 50000;
            unitsInAreaConditionMoveToScrap4.updateSelectedIDs = true;
            unitsInAreaConditionMoveToScrap4.updateSelectedIDsOnce = true;
            unitsInAreaConditionMoveToScrap4.triggerUpdateSelectedIDs.entireMap = true;
            unitsInAreaConditionMoveToScrap4.triggerUpdateSelectedIDs.matchType = true;
            unitsInAreaConditionMoveToScrap4.triggerUpdateSelectedIDs.matchPlayer = true;
            unitsInAreaConditionMoveToScrap4.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            unitsInAreaConditionMoveToScrap4.triggerUpdateSelectedIDs.owners.Add("enemy1");
            moveToScrap4.conditions.Add(unitsInAreaConditionMoveToScrap4);
            TriggerConditionTimer timerConditionMoveToScrap4 = new TriggerConditionTimer();
            timerConditionMoveToScrap4.timeRemaining = 15.0f;
            timerConditionMoveToScrap4.tiedToSystem = true;
            moveToScrap4.conditions.Add(timerConditionMoveToScrap4);
            TriggerResultOrderUnits orderMoveToScrapResult4 = new TriggerResultOrderUnits();
            orderMoveToScrapResult4.orderType = "move";
            orderMoveToScrapResult4.destination = new Vector3(600000, 0, -900000);
            orderMoveToScrapResult4.isFormationAttack = false;
            orderMoveToScrapResult4.clearMoveOrders = true;
            orderMoveToScrapResult4.updateSelectedIDs = true;
            orderMoveToScrapResult4.triggerUpdateSelectedIDs.entireMap = true;
            orderMoveToScrapResult4.triggerUpdateSelectedIDs.matchType = true;
            orderMoveToScrapResult4.triggerUpdateSelectedIDs.matchPlayer = true;
            orderMoveToScrapResult4.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            orderMoveToScrapResult4.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            orderMoveToScrapResult4.triggerUpdateSelectedIDs.owners.Add("enemy1");
            moveToScrap4.results.Add(orderMoveToScrapResult4);

            TriggerResultBuildUnit buildResult4 = new TriggerResultBuildUnit();
            buildResult4.updateSelectedIDs = true;
            buildResult4.triggerUpdateSelectedIDs.entireMap = true;
            buildResult4.triggerUpdateSelectedIDs.matchType = true;
            buildResult4.triggerUpdateSelectedIDs.matchPlayer = true;
            buildResult4.triggerUpdateSelectedIDs.unitTypes.Add("FFrigateShipyard1");
            buildResult4.triggerUpdateSelectedIDs.owners.Add("enemy1");
            buildResult4.unitTypeToBuild = 4;
            buildResult4.numberToBuild = 1;
            moveToScrap4.results.Add(buildResult4);

            this.triggers.Add(moveToScrap4);

            // Sends the flagship to (-900,000, -900,000) and queues 3 builds of unitTypeToBuild 3
            // at the fighter shipyard.
            Trigger moveToScrap5 = new Trigger();
            moveToScrap5.idString = "moveToScrap5";
            moveToScrap5.triggerSets.Add(1);
            TriggerConditionUnitsInArea unitsInAreaConditionMoveToScrap5 = new TriggerConditionUnitsInArea();
            unitsInAreaConditionMoveToScrap5.position = new Vector3(600000, 0, -900000);
            unitsInAreaConditionMoveToScrap5.radius = 50000;
            unitsInAreaConditionMoveToScrap5.updateSelectedIDs = true;
            unitsInAreaConditionMoveToScrap5.updateSelectedIDsOnce = true;
            unitsInAreaConditionMoveToScrap5.triggerUpdateSelectedIDs.entireMap = true;
            unitsInAreaConditionMoveToScrap5.triggerUpdateSelectedIDs.matchType = true;
            unitsInAreaConditionMoveToScrap5.triggerUpdateSelectedIDs.matchPlayer = true;
            unitsInAreaConditionMoveToScrap5.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            unitsInAreaConditionMoveToScrap5.triggerUpdateSelectedIDs.owners.Add("enemy1");
            moveToScrap5.conditions.Add(unitsInAreaConditionMoveToScrap5);
            TriggerConditionTimer timerConditionMoveToScrap5 = new TriggerConditionTimer();
            timerConditionMoveToScrap5.timeRemaining = 15.0f;
            timerConditionMoveToScrap5.tiedToSystem = true;
            moveToScrap5.conditions.Add(timerConditionMoveToScrap5);
            TriggerResultOrderUnits orderMoveToScrapResult5 = new TriggerResultOrderUnits();
            orderMoveToScrapResult5.orderType = "move";
            orderMoveToScrapResult5.destination = new Vector3(-900000, 0, -900000);
            orderMoveToScrapResult5.isFormationAttack = false;
            orderMoveToScrapResult5.clearMoveOrders = true;
            orderMoveToScrapResult5.updateSelectedIDs = true;
            orderMoveToScrapResult5.triggerUpdateSelectedIDs.entireMap = true;
            orderMoveToScrapResult5.triggerUpdateSelectedIDs.matchType = true;
            orderMoveToScrapResult5.triggerUpdateSelectedIDs.matchPlayer = true;
            orderMoveToScrapResult5.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            orderMoveToScrapResult5.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            orderMoveToScrapResult5.triggerUpdateSelectedIDs.owners.Add("enemy1");
            moveToScrap5.results.Add(orderMoveToScrapResult5);

            TriggerResultBuildUnit buildResult5 = new TriggerResultBuildUnit();
            buildResult5.updateSelectedIDs = true;
            buildResult5.triggerUpdateSelectedIDs.entireMap = true;
            buildResult5.triggerUpdateSelectedIDs.matchType = true;
            buildResult5.triggerUpdateSelectedIDs.matchPlayer = true;
            buildResult5.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            buildResult5.triggerUpdateSelectedIDs.owners.Add("enemy1");
            buildResult5.unitTypeToBuild = 3;
            buildResult5.numberToBuild = 3;
            moveToScrap5.results.Add(buildResult5);

            this.triggers.Add(moveToScrap5);

            // Returns the flagship to the first waypoint at (-900,000, 900,000), which makes the
            // condition of moveToScrap2 true again once the earlier legs are reset.
            Trigger moveToScrap6 = new Trigger();
            moveToScrap6.idString = "moveToScrap6";
            moveToScrap6.triggerSets.Add(1);
            TriggerConditionUnitsInArea unitsInAreaConditionMoveToScrap6 = new TriggerConditionUnitsInArea();
            unitsInAreaConditionMoveToScrap6.position = new Vector3(-900000, 0, -900000);
            unitsInAreaConditionMoveToScrap6.radius = 50000;
            unitsInAreaConditionMoveToScrap6.updateSelectedIDs = true;
            unitsInAreaConditionMoveToScrap6.updateSelectedIDsOnce = true;
            unitsInAreaConditionMoveToScrap6.triggerUpdateSelectedIDs.entireMap = true;
            unitsInAreaConditionMoveToScrap6.triggerUpdateSelectedIDs.matchType = true;
            unitsInAreaConditionMoveToScrap6.triggerUpdateSelectedIDs.matchPlayer = true;
            unitsInAreaConditionMoveToScrap6.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            unitsInAreaConditionMoveToScrap6.triggerUpdateSelectedIDs.owners.Add("enemy1");
            moveToScrap6.conditions.Add(unitsInAreaConditionMoveToScrap6);
            TriggerConditionTimer timerConditionMoveToScrap6 = new TriggerConditionTimer();
            timerConditionMoveToScrap6.timeRemaining = 15.0f;
            timerConditionMoveToScrap6.tiedToSystem = true;
            moveToScrap6.conditions.Add(timerConditionMoveToScrap6);
            TriggerResultOrderUnits orderMoveToScrapResult6 = new TriggerResultOrderUnits();
            orderMoveToScrapResult6.orderType = "move";
            orderMoveToScrapResult6.destination = new Vector3(-900000, 0, 900000);
            orderMoveToScrapResult6.isFormationAttack = false;
            orderMoveToScrapResult6.clearMoveOrders = true;
            orderMoveToScrapResult6.updateSelectedIDs = true;
            orderMoveToScrapResult6.triggerUpdateSelectedIDs.entireMap = true;
            orderMoveToScrapResult6.triggerUpdateSelectedIDs.matchType = true;
            orderMoveToScrapResult6.triggerUpdateSelectedIDs.matchPlayer = true;
            orderMoveToScrapResult6.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            orderMoveToScrapResult6.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            orderMoveToScrapResult6.triggerUpdateSelectedIDs.owners.Add("enemy1");
            moveToScrap6.results.Add(orderMoveToScrapResult6);

            TriggerResultBuildUnit buildResult6 = new TriggerResultBuildUnit();
            buildResult6.updateSelectedIDs = true;
            buildResult6.triggerUpdateSelectedIDs.entireMap = true;
            buildResult6.triggerUpdateSelectedIDs.matchType = true;
            buildResult6.triggerUpdateSelectedIDs.matchPlayer = true;
            buildResult6.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            buildResult6.triggerUpdateSelectedIDs.owners.Add("enemy1");
            buildResult6.unitTypeToBuild = 1;
            buildResult6.numberToBuild = 3;
            moveToScrap6.results.Add(buildResult6);

            TriggerResultSatisfyTrigger satisfyResultMoveToScrap6 = new TriggerResultSatisfyTrigger();
            // i runs from 2 to 5, which gives the four names "moveToScrap2" to "moveToScrap5".
            // moveToScrap1 and this trigger are left out, so renaming any of these triggers also
            // means changing this generated name.
            for (int i = 2; i < 6; i++)
            {
                satisfyResultMoveToScrap6.triggerStrings.Add("moveToScrap" + (i).ToString());
            }
            satisfyResultMoveToScrap6.satisfyTarget = false;
            satisfyResultMoveToScrap6.resetTarget = true;
            moveToScrap6.results.Add(satisfyResultMoveToScrap6);

            this.triggers.Add(moveToScrap6);

            // Completes once the enemy1 flagship is destroyed. Other enemy1 units do not count.
            Trigger victoryPreConditions = new Trigger();
            victoryPreConditions.idString = "victoryPreConditions";
            victoryPreConditions.triggerSets.Add(1);            
            TriggerConditionUnitsDestroyed unitsDestroyedCondition = new TriggerConditionUnitsDestroyed();
            unitsDestroyedCondition.updateSelectedIDs = true;
            unitsDestroyedCondition.triggerUpdateSelectedIDs.entireMap = true;
            unitsDestroyedCondition.triggerUpdateSelectedIDs.matchType = true;
            unitsDestroyedCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            unitsDestroyedCondition.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            unitsDestroyedCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            victoryPreConditions.conditions.Add(unitsDestroyedCondition);
            this.triggers.Add(victoryPreConditions);

            // Waits for victoryPreConditions to complete before its own timer counts.
            Trigger victoryConditions = new Trigger();
            victoryConditions.idString = "victoryConditions";
            victoryConditions.triggerSets.Add(1);
            TriggerConditionTriggersCompleted victoryPreConditionsCompleted = new TriggerConditionTriggersCompleted();
            victoryPreConditionsCompleted.triggerStrings.Add("victoryPreConditions");
            victoryConditions.conditions.Add(victoryPreConditionsCompleted);
            TriggerConditionTimer victoryTimerCondition = new TriggerConditionTimer();
            // A timer of 1, not tied to the system, and waitForOtherConditions true, so it waits
            // for the completed-trigger condition above before it counts down.
            victoryTimerCondition.timeRemaining = 1;
            victoryTimerCondition.tiedToSystem = false;
            victoryTimerCondition.waitForOtherConditions = true;
            victoryConditions.conditions.Add(victoryTimerCondition);
            // AddVictoryTriggerResults adds this trigger's results before it is added to the
            // triggers list. Its idString matches the victory outcome's condition string.
            AddVictoryTriggerResults(inGame, victoryConditions);
            this.triggers.Add(victoryConditions);
        }
    }
}
