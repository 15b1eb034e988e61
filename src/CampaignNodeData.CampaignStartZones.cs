/*
 * Builds the dialogue screens that a zone-start resupply node shows, with one method for zone 2
 * and one for zone 3. Each method fills the store, seeds a Random from inSeed, and then appends
 * screens to dialogueScreens in a fixed order: arrival screen, station menu, purchase screen,
 * repair screen, and a second station menu. The next-screen numbers rely on that order, with 1 for
 * the station menu, 2 for purchase and 3 for repair. Quests are attached to the station menu's
 * Continue option, so choosing Continue hands them out. Zone 3 also checks its random quest nodes
 * against existing quests and map ownership. For a given seed and game state, the buffs, nodes and
 * rewards come out the same.
 */
using System;
using System.Linq;

using Steamworks;

using Microsoft.Xna.Framework;


namespace EmpyreanFrontier
{
    // Stores data for a campaign map node, including its event when it's reached
    public partial class CampaignNodeData
    {
        // Sets up the node for the frontier zone 2
        public void NodeCampaignStartZone2(Game1 inGame, int inSeed)
        {
            // Initializes the campaign store for the player to buy/sell units
            SetupStore(inGame);
        
            // Seed Random
            System.Random seedRand = new System.Random(inSeed);
        
            // Set up some temp variables
            Buff tempBuff = new Buff();
            // tempDialog and tempOption are reassigned for every screen and option below. Each
            // object is added to its parent list before the variable moves on, so later
            // assignments leave the added objects unchanged.
            CampaignDialogueData tempDialog = new CampaignDialogueData();
            CampaignDialogueOption tempOption = new CampaignDialogueOption();

            // The arrival screen is the first one added here, and its only option leads on to the
            // station menu.
            tempDialog.eventDescription = "We have arrived at a Union resupply base in a new Zone. We have gained access to a new tech and the weapons engineers at the base say they can upgrade some of our ships with some of our most advanced prototype weapon systems.\n\nWe can also repair and buy/sell our units at this outpost.";
            
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Continue to Store [gain unit buffs x2]";
            tempOption.resultType = "changeScreen";
            // Target 1 is the station menu, which is added next. Every target in this file passes
            // the same 1.0f as its second argument.
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            {
                // Two draws give the option two buffs. Both draws can land on the same index, so
                // two buffs of one type, such as two XCannon, are possible.
                for (int i = 0; i < 2; i++)
                {
                    // Next(0, 6) returns 0 to 5, because the upper bound is exclusive. Each of the
                    // six branches below can be reached, and each one replaces tempBuff with a new
                    // Buff before it is added.
                    int tempBuffIndexer = seedRand.Next(0, 6);
                    if (tempBuffIndexer == 0)
                    {
                        tempBuff = new Buff();
                        tempBuff.type = "homingMissile";
                        tempBuff.infiniteTime = true;
                        tempBuff.appliesToWeapons = true;
                        // Only homingMissile and XCannon set cooldownTimerMax and firesProjectile.
                        // The other types leave both as a new Buff has them.
                        tempBuff.cooldownTimerMax = 2;
                        tempBuff.firesProjectile = true;
                    }
                    else if (tempBuffIndexer == 1)
                    {
                        tempBuff = new Buff();
                        tempBuff.type = "XCannon";
                        tempBuff.infiniteTime = true;
                        tempBuff.appliesToWeapons = true;
                        tempBuff.cooldownTimerMax = 1.75f;
                        tempBuff.firesProjectile = true;
                    }
                    else if (tempBuffIndexer == 2)
                    {
                        tempBuff = new Buff();
                        tempBuff.type = "fractureShot1";
                        tempBuff.infiniteTime = true;
                        // fractureShot1 is the only type here that sets strength and strength2.
                        tempBuff.strength = 0.5f;
                        tempBuff.strength2 = 2;
                        tempBuff.appliesToWeapons = true;
                    }
                    else if (tempBuffIndexer == 3)
                    {
                        tempBuff = new Buff();
                        tempBuff.type = "explosiveShot";
                        tempBuff.infiniteTime = true;
                        tempBuff.appliesToWeapons = true;
                    }
                    else if (tempBuffIndexer == 4)
                    {
                        tempBuff = new Buff();
                        tempBuff.type = "phasedShot";
                        tempBuff.infiniteTime = true;
                        tempBuff.appliesToWeapons = true;
                    }
                    else if (tempBuffIndexer == 5)
                    {
                        tempBuff = new Buff();
                        tempBuff.type = "doubleProjectiles";
                        tempBuff.infiniteTime = true;
                        tempBuff.appliesToWeapons = true;
                    }
                    // Each pass adds a freshly created Buff, so the two entries are separate
                    // objects even when the same type is drawn twice.
                    tempOption.specialBuffsToGive.Add(tempBuff);
                }
            }
            tempDialog.dialogueOptions.Add(tempOption);

            dialogueScreens.Add(tempDialog);

            // This is the station menu's index. The purchase and repair screens return here, and
            // the menu's own targets are offsets from it: 1 + 1 = 2 gives purchase and 2 + 1 = 3
            // gives repair.
            int dialogueScreenMaxIndex = 1;

            tempDialog = new CampaignDialogueData();
            // The station menu offers Purchase, Repair and Continue. Only Continue carries the
            // quests built below.
            tempDialog.eventDescription = "You have encountered an allied station.";

            // Purchase Ships Option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Purchase Ships";
            tempOption.resultType = "changeScreen";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1 + dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            // Repair Ships Option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "2. Repair Ships";
            tempOption.resultType = "changeScreen";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2 + dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            // Continue Option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "3. Continue";
            // The Continue option is not added to the menu yet. It stays in tempOption while both
            // quests are attached to it, and it is added after them.
            tempOption.resultType = "continue";
        
        
            // Add some quest options
        
            // Zone Boss Quest
            CampaignQuest tempQuest = new CampaignQuest();
            // The quest title includes this node's index, so quests from different nodes get
            // different titles. For example, node 7 gives quest1_7. Each objective records this
            // title as its parentQuest.
            tempQuest.title = "quest1_" + index.ToString();
            tempQuest.description = "Defeat the pirate boss located in the final node of the frontier zone.";
            CampaignQuestObjective tempCQO = new CampaignQuestObjective();
            tempCQO.parentQuest = tempQuest.title;
            tempCQO.type = "beatNode";
            tempCQO.allowMultipleTries = true;
            // The beatNode objective always targets node 29, whatever the seed. allowMultipleTries
            // is set on it.
            tempCQO.goToNodes.Add(29);
            tempQuest.objectives.Add(tempCQO);
        
            tempCQO = new CampaignQuestObjective();
            tempCQO.parentQuest = tempQuest.title;
            tempCQO.type = "underTurnCount";
            tempCQO.turnCount = 2;
        
            // The won screens are added in order. The first pays 500 ore and changes to screen 1,
            // and the second pays 1000 ore and continues.
            CampaignDialogueData tempQuestDialog = new CampaignDialogueData();
            tempQuestDialog.eventDescription = "Quest Complete";
            CampaignDialogueOption tempQuestOption = new CampaignDialogueOption();
            tempQuestOption.optionText = "1. Quest Complete";
            tempQuestOption.resultType = "changeScreen";
            tempQuestOption.oreToGive = 500;
            tempQuestOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            tempQuestDialog.dialogueOptions.Add(tempQuestOption);
            tempQuest.dialogueScreensWon.Add(tempQuestDialog);
        
            tempQuestDialog = new CampaignDialogueData();
            tempQuestDialog.eventDescription = "Quest Complete";
            tempQuestOption = new CampaignDialogueOption();
            tempQuestOption.optionText = "1. Quest Complete";
            tempQuestOption.resultType = "continue";
            tempQuestOption.oreToGive = 1000;
            tempQuestDialog.dialogueOptions.Add(tempQuestOption);
            tempQuest.dialogueScreensWon.Add(tempQuestDialog);
        
            tempQuestDialog = new CampaignDialogueData();
            // The lost screen only continues and pays nothing.
            tempQuestDialog.eventDescription = "You have failed to destroy the pirate boss.";
            tempQuestOption = new CampaignDialogueOption();
            tempQuestOption.optionText = "1. Continue";
            tempQuestOption.resultType = "continue";
            tempQuestDialog.dialogueOptions.Add(tempQuestOption);
            tempQuest.dialogueScreensLost.Add(tempQuestDialog);
        
            // The quest is attached to the held Continue option rather than to a screen, so it is
            // handed out when Continue is chosen.
            tempOption.questsToGive.Add(tempQuest);
        

        
        
            // Options to require specific node exploration
            int pickNode = seedRand.Next(10, 20);
            // Explore Quest
            tempQuest = new CampaignQuest();
            // pickNode is 10 to 19. Zone 2 uses the first draw without checking existing quests or
            // the map, unlike zone 3's retry loop.
            tempQuest.title = "quest2_" + index.ToString();
            tempQuest.description = "Explore the following sector: " + pickNode.ToString();
            tempCQO = new CampaignQuestObjective();
            tempCQO.parentQuest = tempQuest.title;
            tempCQO.type = "moveToNode";
            // The explore quest has a single moveToNode objective on the drawn node.
            tempCQO.goToNodes.Add(pickNode);
            tempQuest.objectives.Add(tempCQO);
        
            tempQuestDialog = new CampaignDialogueData();
            tempQuestDialog.eventDescription = "Quest Complete";
            // One draw in [0, 1) picks the reward, with a quarter of the range for each: below
            // 0.25 gives artillery cruisers, below 0.5 assault cruisers, below 0.75 fighter
            // groups, and anything else frigate groups. For example, 0.6 gives seven fighter
            // groups. This draw comes after the buff and node draws, so reordering them changes
            // every result for a seed.
            float tempRewardIndex = (float)seedRand.NextDouble( );
            if(tempRewardIndex < 0.25f)
            {
                tempQuestOption = new CampaignDialogueOption();
                tempQuestOption.optionText = "1. Accept Reward: Artillery Cruiser x 2";
                tempQuestOption.resultType = "continue";
                UnitTypeInfo tempUnitTypeInfo = inGame.LookupUnitTypeInfo("uArtilleryCruiser");
                CampaignFleetUnit tempCampaignFleetUnit = new CampaignFleetUnit();
            
                for(int id = 0; id < 2; id++)
                {
                    tempCampaignFleetUnit = new CampaignFleetUnit();
                    tempCampaignFleetUnit.type = "uArtilleryCruiser";
                    // Each unit gets its own id from inGame.NextNewCampaignUnitID and starts at
                    // its type's maxHealth. The cruiser rewards add no sub-objects.
                    tempCampaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                    tempCampaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(tempCampaignFleetUnit.type).maxHealth;
                    tempQuestOption.unitsToGive.Add(tempCampaignFleetUnit);
                }
            }
            else if(tempRewardIndex < 0.5f)
            {
                tempQuestOption = new CampaignDialogueOption();
                tempQuestOption.optionText = "1. Accept Reward: Assault Cruiser x 2";
                tempQuestOption.resultType = "continue";
                UnitTypeInfo tempUnitTypeInfo = inGame.LookupUnitTypeInfo("uAssaultCruiser");
                for(int id = 0; id < 2; id++)
                {
                    CampaignFleetUnit tempCampaignFleetUnit = new CampaignFleetUnit();
                    tempCampaignFleetUnit.type = "uAssaultCruiser";
                    tempCampaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                    tempCampaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(tempCampaignFleetUnit.type).maxHealth;
                    tempQuestOption.unitsToGive.Add(tempCampaignFleetUnit);
                }
            }
            else if(tempRewardIndex < 0.75f)
            {
                tempQuestOption = new CampaignDialogueOption();
                // Fighter groups are the largest reward by count, at seven units.
                tempQuestOption.optionText = "1. Accept Reward: Fighter Group x 7";
                tempQuestOption.resultType = "continue";
                UnitTypeInfo tempUnitTypeInfo = inGame.LookupUnitTypeInfo("UFighterGroup");
                for(int id = 0; id < 7; id++)
                {
                    CampaignFleetUnit tempCampaignFleetUnit = new CampaignFleetUnit();
                    tempCampaignFleetUnit.type = "UFighterGroup";
                    tempCampaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                    tempCampaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(tempCampaignFleetUnit.type).maxHealth;
                
                    // need to add sub objects
                    for(int ouID = 0; ouID < tempUnitTypeInfo.numSelectionObjects; ouID++)
                    {
                        // Group units hold numSelectionObjects sub-objects of selectionObjectType,
                        // and each gets an equal share of the group's health. For example, 100
                        // health over 4 objects gives 25 each. If numSelectionObjects is zero, the
                        // loop does not run and no division happens.
                        CampaignFleetUnit tempCampaignFleetUnitSub = new CampaignFleetUnit();
                        tempCampaignFleetUnitSub.type = tempUnitTypeInfo.selectionObjectType;
                        tempCampaignFleetUnitSub.currentHealth = tempCampaignFleetUnit.currentHealth / tempUnitTypeInfo.numSelectionObjects;
                        tempCampaignFleetUnit.selectionObjects.Add(tempCampaignFleetUnitSub);
                    }
                
                    tempQuestOption.unitsToGive.Add(tempCampaignFleetUnit);
                }
            }
            else
            {
                tempQuestOption = new CampaignDialogueOption();
                tempQuestOption.optionText = "1. Accept Reward: Destroyer Frigates x 3";
                tempQuestOption.resultType = "continue";
                // The frigate group reward builds three units, with sub-objects made the same way
                // as for fighter groups.
                UnitTypeInfo tempUnitTypeInfo = inGame.LookupUnitTypeInfo("frigate4GroupU");
                for(int id = 0; id < 3; id++)
                {
                    CampaignFleetUnit tempCampaignFleetUnit = new CampaignFleetUnit();
                    tempCampaignFleetUnit.type = "frigate4GroupU";
                    tempCampaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                    tempCampaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(tempCampaignFleetUnit.type).maxHealth;
                
                    // need to add sub objects
                    for(int ouID = 0; ouID < tempUnitTypeInfo.numSelectionObjects; ouID++)
                    {
                        CampaignFleetUnit tempCampaignFleetUnitSub = new CampaignFleetUnit();
                        tempCampaignFleetUnitSub.type = tempUnitTypeInfo.selectionObjectType;
                        tempCampaignFleetUnitSub.currentHealth = tempCampaignFleetUnit.currentHealth / tempUnitTypeInfo.numSelectionObjects;
                        tempCampaignFleetUnit.selectionObjects.Add(tempCampaignFleetUnitSub);
                    }
                
                    tempQuestOption.unitsToGive.Add(tempCampaignFleetUnit);
                }
            }
        
            // All four branches assign tempQuestOption, so the won screen always gets exactly one
            // reward option.
            tempQuestDialog.dialogueOptions.Add(tempQuestOption);
            tempQuest.dialogueScreensWon.Add(tempQuestDialog);
        
            // The held Continue option now carries the boss quest and the explore quest.
            tempOption.questsToGive.Add(tempQuest);
        
        
            // Add option with quests to dialog
            tempDialog.dialogueOptions.Add(tempOption);
            
            // This screen is the station menu at index 1, with Purchase, Repair and the
            // quest-carrying Continue.
            dialogueScreens.Add(tempDialog);

            // Then moves on to the specific purchase dialog
            tempDialog = new CampaignDialogueData();
            tempDialog.eventDescription = "";
            // The purchase screen has empty text and is marked purchaseShips1. Its two options
            // differ only in specialType, purchase or cancelPurchase, and both return to the
            // station menu.
            tempDialog.specialType = "purchaseShips1";
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Confirm Purchases";
            tempOption.resultType = "changeScreen";
            tempOption.specialType = "purchase";
            // Confirming sends the player back to the station menu at dialogueScreenMaxIndex, not
            // to a later screen.
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            // And a cancel option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "2. Cancel";
            tempOption.resultType = "changeScreen";
            tempOption.specialType = "cancelPurchase";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            dialogueScreens.Add(tempDialog);

            // Then moves on to the specific repair dialog
            tempDialog = new CampaignDialogueData();
            tempDialog.eventDescription = "";
            // The repair screen has the same shape, marked repairShips1, and its confirm option
            // carries specialType repair.
            tempDialog.specialType = "repairShips1";
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Confirm Repair";
            tempOption.resultType = "changeScreen";
            tempOption.specialType = "repair";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            // And a cancel option
            tempOption = new CampaignDialogueOption();
            // Unlike the purchase cancel, this cancel sets no specialType. It only returns to the
            // station menu.
            tempOption.optionText = "2. Cancel";
            tempOption.resultType = "changeScreen";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            dialogueScreens.Add(tempDialog);

            // Then moves on to whatever the next screen is (usually continuing on a gamesection)
            tempDialog = new CampaignDialogueData();
            // This screen repeats the station menu with the same purchase and repair targets, but
            // its Continue option carries no quests.
            tempDialog.eventDescription = "You have encountered an allied station.";

            // Purchase Ships Option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Purchase Ships";
            tempOption.resultType = "changeScreen";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1 + dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            // Repair Ships Option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "2. Repair Ships";
            tempOption.resultType = "changeScreen";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2 + dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            // Continue Option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "3. Continue";
            tempOption.resultType = "continue";
            tempDialog.dialogueOptions.Add(tempOption);

            // Five screens have been appended at this point, with any quest objects reachable only
            // through the first station menu's Continue.
            dialogueScreens.Add(tempDialog);                      
        }

        // Sets up the node for the frontier zone 3
        public void NodeCampaignStartZone3(Game1 inGame, int inSeed)
        {
            // Initializes the campaign store for the player to buy/sell units
            SetupStore(inGame);
        
            // Seed Random
            System.Random seedRand = new System.Random(inSeed);
        
            // Set up some temp variables
            Buff tempBuff = new Buff();
            // The zone 3 setup follows zone 2's screen order, so the indices 1, 2 and 3 mean the
            // same here.
            CampaignDialogueData tempDialog = new CampaignDialogueData();
            CampaignDialogueOption tempOption = new CampaignDialogueOption();

            // A flagship above zero health gets the buff offer, and one at zero or below gets a
            // replacement offer instead. Both branches add one arrival screen leading to 1, so
            // later indices don't change. Only the first branch draws from seedRand, so the same
            // seed gives different quest nodes depending on which branch ran.
            if(inGame.campaignData.campaignFleetData.flagship.currentHealth > 0)
            {    
                tempDialog.eventDescription = "We have arrived at a Union resupply base in a new Zone. We have gained access to a new tech and the weapons engineers at the base say they can upgrade some of our ships with some of our most advanced prototype weapon systems.\n\nWe can also repair and buy/sell our units at this outpost.";
            
                tempOption = new CampaignDialogueOption();
                tempOption.optionText = "1. Continue to Store [gain unit buffs x2]";
                tempOption.resultType = "changeScreen";
                tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
                {
                    for (int i = 0; i < 2; i++)
                    {
                        // As in zone 2, two draws from 0 to 5 pick two buffs, and a type can
                        // repeat.
                        int tempBuffIndexer = seedRand.Next(0, 6);
                        if (tempBuffIndexer == 0)
                        {
                            tempBuff = new Buff();
                            tempBuff.type = "homingMissile";
                            tempBuff.infiniteTime = true;
                            tempBuff.appliesToWeapons = true;
                            tempBuff.cooldownTimerMax = 2;
                            tempBuff.firesProjectile = true;
                        }
                        else if (tempBuffIndexer == 1)
                        {
                            tempBuff = new Buff();
                            tempBuff.type = "XCannon";
                            tempBuff.infiniteTime = true;
                            tempBuff.appliesToWeapons = true;
                            tempBuff.cooldownTimerMax = 1.75f;
                            tempBuff.firesProjectile = true;
                        }
                        else if (tempBuffIndexer == 2)
                        {
                            tempBuff = new Buff();
                            tempBuff.type = "fractureShot1";
                            tempBuff.infiniteTime = true;
                            tempBuff.strength = 0.5f;
                            tempBuff.strength2 = 2;
                            tempBuff.appliesToWeapons = true;
                        }
                        else if (tempBuffIndexer == 3)
                        {
                            tempBuff = new Buff();
                            tempBuff.type = "explosiveShot";
                            tempBuff.infiniteTime = true;
                            tempBuff.appliesToWeapons = true;
                        }
                        else if (tempBuffIndexer == 4)
                        {
                            tempBuff = new Buff();
                            tempBuff.type = "phasedShot";
                            tempBuff.infiniteTime = true;
                            tempBuff.appliesToWeapons = true;
                        }
                        else if (tempBuffIndexer == 5)
                        {
                            tempBuff = new Buff();
                            tempBuff.type = "doubleProjectiles";
                            tempBuff.infiniteTime = true;
                            tempBuff.appliesToWeapons = true;
                        }
                        tempOption.specialBuffsToGive.Add(tempBuff);
                    }
                }
                tempDialog.dialogueOptions.Add(tempOption);

                dialogueScreens.Add(tempDialog);
            }
            else
            {
                // This branch draws no random values.
                tempDialog.eventDescription = "We have arrived at a Union resupply base in a new Zone. The Union base in this sector has agreed to provide us with a new basic model flagship to replace the one we lost.\n\nWe can also repair and buy/sell our units at this outpost.";
            
                tempOption = new CampaignDialogueOption();
                tempOption.optionText = "1. Continue to Store (accept replacement flagship)";
                tempOption.resultType = "changeScreen";
                tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
                // The replacement option carries specialType replaceFlagship and no buffs.
                tempOption.specialType = "replaceFlagship";

                tempDialog.dialogueOptions.Add(tempOption);

                dialogueScreens.Add(tempDialog);
            }
        
            // This plays the same role as in zone 2: the station menu's index and the return
            // target for purchase and repair.
            int dialogueScreenMaxIndex = 1;

            tempDialog = new CampaignDialogueData();
            tempDialog.eventDescription = "You have encountered an allied station.";

            // Purchase Ships Option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Purchase Ships";
            tempOption.resultType = "changeScreen";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1 + dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            // Repair Ships Option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "2. Repair Ships";
            tempOption.resultType = "changeScreen";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2 + dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            // Continue Option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "3. Continue";
            // Continue is held back again until the boss, miniboss and stronghold quests are
            // attached.
            tempOption.resultType = "continue";
        
        
            // Add some quest options
        
            // Zone Boss Quest
            CampaignQuest tempQuest = new CampaignQuest();
            // The title scheme matches zone 2: quest1_ followed by this node's index.
            tempQuest.title = "quest1_" + index.ToString();
            tempQuest.description = "Defeat the enemy boss located in the final node of the zone.";
            CampaignQuestObjective tempCQO = new CampaignQuestObjective();
            tempCQO.parentQuest = tempQuest.title;
            tempCQO.type = "beatNode";
            tempCQO.allowMultipleTries = true;
            // The boss objective targets node 29 here too, and that node is already on the
            // Continue option when the later node checks run.
            tempCQO.goToNodes.Add(29);
            tempQuest.objectives.Add(tempCQO);
        
            tempCQO = new CampaignQuestObjective();
            tempCQO.parentQuest = tempQuest.title;
            tempCQO.type = "underTurnCount";
            tempCQO.turnCount = 2;
        
            CampaignDialogueData tempQuestDialog = new CampaignDialogueData();
            tempQuestDialog.eventDescription = "Quest Complete";
            CampaignDialogueOption tempQuestOption = new CampaignDialogueOption();
            tempQuestOption.optionText = "1. Quest Complete";
            tempQuestOption.resultType = "changeScreen";
            // As in zone 2, the first won screen pays 500 ore and returns to screen 1, and the
            // second pays 1000 ore and continues.
            tempQuestOption.oreToGive = 500;
            tempQuestOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            tempQuestDialog.dialogueOptions.Add(tempQuestOption);
            tempQuest.dialogueScreensWon.Add(tempQuestDialog);
        
            tempQuestDialog = new CampaignDialogueData();
            tempQuestDialog.eventDescription = "Quest Complete";
            tempQuestOption = new CampaignDialogueOption();
            tempQuestOption.optionText = "1. Quest Complete";
            tempQuestOption.resultType = "continue";
            tempQuestOption.oreToGive = 1000;
            tempQuestDialog.dialogueOptions.Add(tempQuestOption);
            tempQuest.dialogueScreensWon.Add(tempQuestDialog);
        
            tempQuestDialog = new CampaignDialogueData();
            tempQuestDialog.eventDescription = "You have failed to destroy the pirate boss.";
            tempQuestOption = new CampaignDialogueOption();
            tempQuestOption.optionText = "1. Continue";
            tempQuestOption.resultType = "continue";
            tempQuestDialog.dialogueOptions.Add(tempQuestOption);
            tempQuest.dialogueScreensLost.Add(tempQuestDialog);
        
            // After this, tempOption.questsToGive contains the boss quest, and the checks below
            // read it.
            tempOption.questsToGive.Add(tempQuest);
        
        
            // Zone miniboss quest
            int pickNode = seedRand.Next(10, 20);
            // A retry loop picks the miniboss node from 10 to 19. A pick is refused if a quest
            // already on this Continue option, or any quest in campaignData.quests, names it in
            // goToNodes or completeEventAtNodes. It is also refused if its map node is owned by
            // the player or is a base.
            bool goodNode = false;
            int pickNodeRuns = 0;
            
            while(goodNode == false)
            {
                bool tempTestGoodNode = true;
                // This first scan covers only the quests added to this option so far. Quests added
                // later in this method are not yet present.
                for(int a = 0; a < tempOption.questsToGive.Count; a++)
                {
                    for(int b = 0; b < tempOption.questsToGive[a].objectives.Count; b++)
                    {
                        for(int c = 0; c < tempOption.questsToGive[a].objectives[b].goToNodes.Count; c++)
                        {
                            if(tempOption.questsToGive[a].objectives[b].goToNodes[c] == pickNode)
                            {
                                tempTestGoodNode = false;
                            }
                        }
                        for(int c = 0; c < tempOption.questsToGive[a].objectives[b].completeEventAtNodes.Count; c++)
                        {
                            if(tempOption.questsToGive[a].objectives[b].completeEventAtNodes[c] == pickNode)
                            {
                                tempTestGoodNode = false;
                            }
                        }
                    }
                }
                // The second scan covers quests already held in the campaign data, so new quest
                // nodes avoid nodes that existing quests use.
                for(int a = 0; a < inGame.campaignData.quests.Count; a++)
                {
                    for(int b = 0; b < inGame.campaignData.quests[a].objectives.Count; b++)
                    {
                        for(int c = 0; c < inGame.campaignData.quests[a].objectives[b].goToNodes.Count; c++)
                        {
                            if(inGame.campaignData.quests[a].objectives[b].goToNodes[c] == pickNode)
                            {
                                tempTestGoodNode = false;
                            }
                        }
                        for(int c = 0; c < inGame.campaignData.quests[a].objectives[b].completeEventAtNodes.Count; c++)
                        {
                            if(inGame.campaignData.quests[a].objectives[b].completeEventAtNodes[c] == pickNode)
                            {
                                tempTestGoodNode = false;
                            }
                        }
                    } 
                }
                
                // A pick at or beyond mapNodes.Count skips the owner and base tests and is judged
                // on the quest checks alone. For example, with 15 nodes, a pick of 17 is accepted
                // if no quest uses it.
                if(pickNode < inGame.campaignData.campaignMapData.mapNodes.Count)
                {
                    if(inGame.campaignData.campaignMapData.mapNodes[pickNode].owner == "player")
                    {
                        tempTestGoodNode = false;
                    }
                    if(inGame.campaignData.campaignMapData.mapNodes[pickNode].isBase == true)
                    {
                        tempTestGoodNode = false;
                    }
                }
                
                // A refused pick is replaced by a new draw, which is tested on the next pass.
                if(tempTestGoodNode == false)
                {
                    pickNode = seedRand.Next(10, 20);
                }
                else
                {
                    goodNode = true;
                    // break leaves the loop at once. Setting goodNode keeps the loop condition
                    // consistent with that.
                    break;
                }
                pickNodeRuns++;
                // The counter caps the retries. After 1001 refusals the loop ends and keeps the
                // latest draw, which has not been tested, so a range with every node refused still
                // ends.
                if(pickNodeRuns > 1000)
                {
                    goodNode = true;
                    break;
                }
            }
            
            
            
            tempQuest = new CampaignQuest();
            tempQuest.title = "quest2_" + index.ToString();
            // The description puts [Optional] on its own line after the node number.
            tempQuest.description = "Defeat the miniboss in the following sector: " + pickNode.ToString() + "\n[Optional]";
            tempCQO = new CampaignQuestObjective();
            tempCQO.parentQuest = tempQuest.title;
            tempCQO.type = "moveToNode";
            // The miniboss quest has one moveToNode objective on the chosen node.
            tempCQO.goToNodes.Add(pickNode);
            tempQuest.objectives.Add(tempCQO);
            
            tempQuestDialog = new CampaignDialogueData();
            // The miniboss briefing is stored as the quest's won screen.
            tempQuestDialog.eventDescription = "A pirate miniboss has been sighted in this sector. This flagship is not quite as strong as the main bosses that you can expect at the end of each Zone, but it will still pose a serious challenge.";
            tempQuestDialog.eventImageDescription = "[image][5.377][5.83][Union1][b][L][.025]\n ";
            tempQuestOption = new CampaignDialogueOption();
            // This NextDouble call advances seedRand before the stronghold node is drawn, so
            // pickNode2 for a given seed depends on it.
            float tempMinibossOptions = (float)seedRand.NextDouble( );
            
            tempQuestOption = new CampaignDialogueOption();
            tempQuestOption.optionText = "1. Continue";
            tempQuestOption.resultType = "continue";
            // Continuing from the briefing sets reloadLevel with the level name miniBossPirates.
            tempQuestOption.reloadLevel = true;
            tempQuestOption.levelToReload = "miniBossPirates";
            
            tempQuestDialog.dialogueOptions.Add(tempQuestOption);
            tempQuest.dialogueScreensWon.Add(tempQuestDialog);
        
            // Once the miniboss quest is on tempOption, the stronghold loop's first scan refuses
            // the miniboss node.
            tempOption.questsToGive.Add(tempQuest);
            
            
            // Zone stronghold quest
            int pickNode2 = seedRand.Next(10, 20);
            // The stronghold pick uses the same retry loop and 1000-retry cap, except that the
            // node must be a base.
            bool goodNode2 = false;
            int pickNodeRuns2 = 0;
            
            while(goodNode2 == false)
            {
                bool tempTestGoodNode = true;
                // This scan now sees both the boss quest and the miniboss quest on this option.
                for (int a = 0; a < tempOption.questsToGive.Count; a++)
                {
                    for (int b = 0; b < tempOption.questsToGive[a].objectives.Count; b++)
                    {
                        for (int c = 0; c < tempOption.questsToGive[a].objectives[b].goToNodes.Count; c++)
                        {
                            if (tempOption.questsToGive[a].objectives[b].goToNodes[c] == pickNode2)
                            {
                                tempTestGoodNode = false;
                            }
                        }
                        for (int c = 0; c < tempOption.questsToGive[a].objectives[b].completeEventAtNodes.Count; c++)
                        {
                            if (tempOption.questsToGive[a].objectives[b].completeEventAtNodes[c] == pickNode2)
                            {
                                tempTestGoodNode = false;
                            }
                        }
                    }
                }
                for (int a = 0; a < inGame.campaignData.quests.Count; a++)
                {
                    for (int b = 0; b < inGame.campaignData.quests[a].objectives.Count; b++)
                    {
                        for (int c = 0; c < inGame.campaignData.quests[a].objectives[b].goToNodes.Count; c++)
                        {
                            if (inGame.campaignData.quests[a].objectives[b].goToNodes[c] == pickNode2)
                            {
                                tempTestGoodNode = false;
                            }
                        }
                        for (int c = 0; c < inGame.campaignData.quests[a].objectives[b].completeEventAtNodes.Count; c++)
                        {
                            if (inGame.campaignData.quests[a].objectives[b].completeEventAtNodes[c] == pickNode2)
                            {
                                tempTestGoodNode = false;
                            }
                        }
                    }
                }
                
                // As before, a pick beyond the map list skips these tests, including the base
                // requirement.
                if (pickNode2 < inGame.campaignData.campaignMapData.mapNodes.Count)
                {
                    if (inGame.campaignData.campaignMapData.mapNodes[pickNode2].owner == "player")
                    {
                        tempTestGoodNode = false;
                    }
                    // This is the reverse of the miniboss test: here a node that is not a base is
                    // refused, so a stronghold lands on a base the player does not own whenever
                    // the pick is inside the map list.
                    if (inGame.campaignData.campaignMapData.mapNodes[pickNode2].isBase == false)
                    {
                        tempTestGoodNode = false;
                    }
                }
                
                if (tempTestGoodNode == false)
                {
                    pickNode2 = seedRand.Next(10, 20);
                }
                else
                {
                    goodNode2 = true;
                    break;
                }
                pickNodeRuns2++;
                // After 1001 refusals the loop keeps the latest, untested draw, just like the
                // miniboss loop.
                if (pickNodeRuns2 > 1000)
                {
                    goodNode2 = true;
                    break;
                }
            }
            
            
            
            tempQuest = new CampaignQuest();
            // The stronghold quest takes title quest3_ and, like the miniboss quest, is marked
            // [Optional] in its description.
            tempQuest.title = "quest3_" + index.ToString();
            tempQuest.description = "Defeat the pirate stronghold in the following sector: " + pickNode2.ToString() + "\n[Optional]";
            tempCQO = new CampaignQuestObjective();
            tempCQO.parentQuest = tempQuest.title;
            tempCQO.type = "moveToNode";
            tempCQO.goToNodes.Add(pickNode2);
            tempQuest.objectives.Add(tempCQO);
            
            tempQuestDialog = new CampaignDialogueData();
            // The stronghold briefing is also stored as the quest's won screen.
            tempQuestDialog.eventDescription = "Union Command has placed a large bounty on the pirate base in this sector. In order to defeat the pirates, you will have to make use of our Command Ships and their resource gathering and shipyard modules to build up a larger force.";
            tempQuestDialog.eventImageDescription = "[image][5.377][5.83][Union1][b][L][.025]\n ";
            tempQuestOption = new CampaignDialogueOption();
            float tempStrongholdOptions = (float)seedRand.NextDouble();
            
            tempQuestOption = new CampaignDialogueOption();
            tempQuestOption.optionText = "1. Continue";
            tempQuestOption.resultType = "continue";
            tempQuestOption.reloadLevel = true;
            // Continuing from the briefing reloads the level named strongholdPirates.
            tempQuestOption.levelToReload = "strongholdPirates";
            
            tempQuestDialog.dialogueOptions.Add(tempQuestOption);
            tempQuest.dialogueScreensWon.Add(tempQuestDialog);
        
            // Continue now carries three quests: the boss, the miniboss and the stronghold.
            tempOption.questsToGive.Add(tempQuest);
            
            
            // Add options to dialog
            tempDialog.dialogueOptions.Add(tempOption);
            
            // This screen is the station menu at index 1, and it holds the quest-carrying
            // Continue.
            dialogueScreens.Add(tempDialog);

            // Then moves on to the specific purchase dialog
            tempDialog = new CampaignDialogueData();
            tempDialog.eventDescription = "";
            // The purchase screen matches zone 2: confirm and cancel both return to the station
            // menu.
            tempDialog.specialType = "purchaseShips1";
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Confirm Purchases";
            tempOption.resultType = "changeScreen";
            tempOption.specialType = "purchase";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            // And a cancel option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "2. Cancel";
            tempOption.resultType = "changeScreen";
            tempOption.specialType = "cancelPurchase";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            dialogueScreens.Add(tempDialog);

            // Then moves on to the specific repair dialog
            tempDialog = new CampaignDialogueData();
            tempDialog.eventDescription = "";
            // The repair screen also matches zone 2, including the cancel that sets no
            // specialType.
            tempDialog.specialType = "repairShips1";
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Confirm Repair";
            tempOption.resultType = "changeScreen";
            tempOption.specialType = "repair";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            // And a cancel option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "2. Cancel";
            tempOption.resultType = "changeScreen";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            dialogueScreens.Add(tempDialog);

            // Then moves on to whatever the next screen is (usually continuing on a gamesection)
            tempDialog = new CampaignDialogueData();
            // As in zone 2, the last screen repeats the station menu without any quests on its
            // Continue option.
            tempDialog.eventDescription = "You have encountered an allied station.";

            // Purchase Ships Option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Purchase Ships";
            tempOption.resultType = "changeScreen";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1 + dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            // Repair Ships Option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "2. Repair Ships";
            tempOption.resultType = "changeScreen";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2 + dialogueScreenMaxIndex, 1.0f));
            tempDialog.dialogueOptions.Add(tempOption);

            // Continue Option
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "3. Continue";
            tempOption.resultType = "continue";
            tempDialog.dialogueOptions.Add(tempOption);

            // Zone 3 ends with the same five-screen layout as zone 2, whichever flagship branch
            // ran.
            dialogueScreens.Add(tempDialog);                   
        }
        
        
    }
}
