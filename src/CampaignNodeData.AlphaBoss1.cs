/*
 * Builds one campaign node for a flagship boss battle: the map size and portal, two enemy fleets,
 * the dialogue screens around the battle with their victory and failure outcomes, and a long list
 * of scripted triggers. The campaign's difficulty string, zone type and zone index choose among
 * variants as the data is built. Triggers find each other only by idString, through
 * TriggerConditionTriggersCompleted, TriggerResultSatisfyTrigger and the victory outcome, so
 * renaming one means renaming every reference. The battle option's triggerSet of 1 ties the
 * outcomes to the triggers, and every trigger added here lists set 1.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// inGame supplies campaignData, whose zoneType, currentZone and difficulty are read
        /// throughout, and it is passed to Init on the display and AI results. inSeed is used only
        /// as an argument to InitDialogue for the two battle-results screens. Difficulty checks are
        /// exact string comparisons with "easy", "normal" and "hard". Any other value falls through
        /// to whichever branch has no condition: for example it gets the 0.2 area armor buff and
        /// the refinery layout, and no shield-limit trigger is added for it.
        /// </summary>
        public void NodeAlphaBoss1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "AlphaBoss1";

            // Width and length are both 4,500,000. No position set anywhere in this method has an
            // x or z whose absolute value is above 1,900,000, the largest being enemy1's main
            // portal at z -1,900,000.
            levelSystemWidth = 4500000;
            levelSystemLength = 4500000;
            levelType = 1;

            // Salvage multipliers are zero at level scope. The battle option repeats the zeros and
            // sets fixed salvage amounts instead, so the only nonzero salvage values in this node
            // are 750 credits and 1,500 ore.
            salvagesCreditsMultiplier = 0.0f;
            salvagesOreMultiplier = 0.0f;

            // The level portal sits at x 1,700,000 on the z 0 line, on the opposite side of x from
            // the flagship's start at -1,200,000. The intro camera sweep ends at (1,600,000, 0,
            // -100,000), which is 100,000 from this portal on both x and z.
            hasCustomPortalPosition = true;
            portalPosition = new Vector3(1700000, 0, 0);

            retriable = true;

            matchPlayerFleetMultiplier = 0.5f;

            // Cleared first, so after this method the list holds just the two fleets added here,
            // enemy1 then enemy2, even if the node data was filled before.
            enemyPlayers.Clear();

            //Set Supply Limit
            if (inGame.campaignData.zoneType != "tutorial" &&
                inGame.campaignData.zoneType != "bossRush" &&
                inGame.campaignData.currentZone > 0)
            {
                // The 600 supply cap and the command ship and flagship permissions are set only
                // when the zone is neither tutorial nor boss rush and currentZone is above 0. In
                // zone 0, tutorial or boss rush these fields are not touched here and keep
                // whatever values they already held.
                hasLimitedSupplyAmount = true;
                limitedSupplyAmount = 600;

                allowCommandShip = true;
                allowFlagship = true;
            }

            //Enemy Player 1
            CampaignFleetData campaignFleetData = new CampaignFleetData();
            // enemy1 is the boss fleet. Its owner string is the one that nearly every trigger
            // selector, spawn entry and money result below names, so changing it here means
            // changing every "enemy1" string in the method.
            campaignFleetData.owner = "enemy1";
            campaignFleetData.faction = "union";
            campaignFleetData.color = Color.Red;
            // Team 2 here and team 3 on enemy2 put the two enemy fleets on different teams.
            campaignFleetData.team = 2;
            campaignFleetData.hasFleetPortal = true;
            campaignFleetData.useNormalBehaviors = true;
            // Per the existing notes these are 0 to 100 values. Aggression and defense have both
            // bounds at 0, so the confrontation minimum of 20 is the only nonzero behavior value
            // on this fleet.
            campaignFleetData.minimumConfrontation = 20; //out of 100
            campaignFleetData.minimumAggression = 0; //out of 100
            campaignFleetData.maximumAggression = 0; //out of 100
            campaignFleetData.minimumDefense = 0; //out of 100
            campaignFleetData.maximumDefense = 0; //out of 100
            campaignFleetData.campaignRushOverride = true;
            campaignFleetData.scoutsEnabled = false;

            // Defense platform caps are 1 on easy and 2 on normal. On hard, or on any other
            // difficulty string, the override flag is not set here and the cap stays whatever the
            // fleet data holds by default.
            if (inGame.campaignData.difficulty == "easy")
            {
                campaignFleetData.overrideMaxDefensePlatforms = true;
                campaignFleetData.maxDefensePlatforms = 1;
            }
            else if (inGame.campaignData.difficulty == "normal")
            {
                campaignFleetData.overrideMaxDefensePlatforms = true;
                campaignFleetData.maxDefensePlatforms = 2;
            }

            // Default starting resources are turned off so that the fixed 50,000 credits and
            // 50,000 ore apply. The 66% and 33% phases each give another 50,000 of both, plus
            // 10,000 of both on normal and hard.
            campaignFleetData.usesDefaultStartingResources = false;
            campaignFleetData.startingCredits = 50000;
            campaignFleetData.startingOre = 50000;

            // The main portal is at (1,000,000, 0, -1,900,000). The 33% reinforcements spawn at
            // this same position, and two of the intro camera orders end here, so moving the
            // portal means moving those values too.
            campaignFleetData.hasCustomPortalPosition = true;
            campaignFleetData.customPortalPosition = new Vector3(1000000, 0, -1900000);

            // The extra portal is at (-1,000,000, 0, 1,600,000). The 66% reinforcements spawn at
            // exactly this position, so the two values must change together.
            CampaignFleetPortalData campaignFleetPortalData1 = new CampaignFleetPortalData();
            campaignFleetPortalData1.position = new Vector3(-1000000, 0, 1600000);
            campaignFleetPortalData1.retreatTime = 1;
            campaignFleetData.extraPortals.Add(campaignFleetPortalData1);


            CampaignFleetMakeup campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup = new CampaignFleetMakeup();
            // The single flagship, named "The Regent". The victory option's unlock string has the
            // same spelling.
            campaignFleetMakeup.type = "flagship";
            campaignFleetMakeup.celestialBodyName = "The Regent";
            campaignFleetMakeup.number = 1;
            // The flagship starts in place at its special position instead of in the portal, while
            // each of the five group makeups below starts in the portal.
            campaignFleetMakeup.startInPortal = false;

            campaignFleetMakeup.hasSpecialStartPos = true;
            // This start position, (-1,200,000, 0, -500,000), is also the centre of the
            // 200,000-radius area armor buff in introMessage. The intro move order and the first
            // two camera orders all use the same z of -500,000.
            campaignFleetMakeup.specialStartPos = new Vector3(-1200000, 0, -500000);

            campaignFleetMakeup.hasSpecialStartRot = true;
            // π radians, a half turn.
            campaignFleetMakeup.specialStartRot = (float)Math.PI;

            // Both locals are reused by every module loop below. Each iteration creates a new
            // SubSystemBuilding before filling it, so no two modules share one offsets list.
            SubSystemBuilding tempSubSystemBuilding;
            int tempCounter;

            //2 Armor Modules
            for (tempCounter = 0; tempCounter < 2; tempCounter++)
            {
                // Each module's place on the flagship comes from the offsets in fModuleOffsets.
                // These first two armor modules sit at x -54,400 with z 13,500 and 22,500, which
                // is a step of 9,000, and the cluster missile below continues that column at z
                // 31,500.
                tempSubSystemBuilding = new SubSystemBuilding();
                tempSubSystemBuilding.type = "FArmor1";
                tempSubSystemBuilding.isUnit = false;
                // The counter only chooses which offset to add. If the loop count were raised
                // above the number of branches, the extra modules would be added with an empty
                // offsets list.
                if (tempCounter == 0)
                {
                    tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(-54400, 0, 13500));
                }
                else if (tempCounter == 1)
                {
                    tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(-54400, 0, 22500));
                }
                // Modules are appended one per SubSystemBuilding, so the list follows the loop
                // order: two armor, missile, two armor, missile, shipyard, four armor, armor or
                // refinery, two armor, refinery, then the weapon units.
                campaignFleetMakeup.subSystemBuildings.Add(tempSubSystemBuilding);
            }

            // 1x Cluster Missile
            for (tempCounter = 0; tempCounter < 1; tempCounter++)
            {
                // Placed at z 31,500, one more 9,000 step along the armor column. On hard the 85%
                // and 30% triggers select FClusterMissile1 modules owned by enemy1, which means
                // this module and its mirror.
                tempSubSystemBuilding = new SubSystemBuilding();
                tempSubSystemBuilding.type = "FClusterMissile1";
                tempSubSystemBuilding.isUnit = false;
                tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(-54400, 0, 31500));
                campaignFleetMakeup.subSystemBuildings.Add(tempSubSystemBuilding);
            }

            //2 Armor Modules
            for (tempCounter = 0; tempCounter < 2; tempCounter++)
            {
                // Mirror of the first armor pair: the same x, with z negated to -13,500 and
                // -22,500.
                tempSubSystemBuilding = new SubSystemBuilding();
                tempSubSystemBuilding.type = "FArmor1";
                tempSubSystemBuilding.isUnit = false;
                if (tempCounter == 0)
                {
                    tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(-54400, 0, -13500));
                }
                else if (tempCounter == 1)
                {
                    tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(-54400, 0, -22500));
                }
                campaignFleetMakeup.subSystemBuildings.Add(tempSubSystemBuilding);
            }

            // 1x Cluster Missile
            for (tempCounter = 0; tempCounter < 1; tempCounter++)
            {
                // Mirror of the first cluster missile at z -31,500, which gives the flagship two
                // FClusterMissile1 modules.
                tempSubSystemBuilding = new SubSystemBuilding();
                tempSubSystemBuilding.type = "FClusterMissile1";
                tempSubSystemBuilding.isUnit = false;
                tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(-54400, 0, -31500));
                campaignFleetMakeup.subSystemBuildings.Add(tempSubSystemBuilding);
            }

            //1 Fighter Shipyard - 2 Modules
            for (tempCounter = 0; tempCounter < 1; tempCounter++)
            {
                // One shipyard takes two offsets, x 9,000 and 18,000 at z 32,900. The buildUnits
                // trigger selects FFighterShipyard1 owned by enemy1, so its build orders go to
                // this module.
                tempSubSystemBuilding = new SubSystemBuilding();
                tempSubSystemBuilding.type = "FFighterShipyard1";
                tempSubSystemBuilding.isUnit = false;
                tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(9000, 0, 32900));
                tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(18000, 0, 32900));
                campaignFleetMakeup.subSystemBuildings.Add(tempSubSystemBuilding);
            }

            //4 Armor Modules
            for (tempCounter = 0; tempCounter < 4; tempCounter++)
            {
                // Four armor modules fill the z -32,900 row at x 0, 9,000, 18,000 and 27,000. The
                // z +32,900 row mirrors those four x slots: x 0 holds armor or a refinery
                // depending on difficulty, x 9,000 and 18,000 hold the shipyard, and x 27,000
                // holds the refinery added further down.
                tempSubSystemBuilding = new SubSystemBuilding();
                tempSubSystemBuilding.type = "FArmor1";
                tempSubSystemBuilding.isUnit = false;
                if (tempCounter == 0)
                {
                    tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(0, 0, -32900));
                }
                else if (tempCounter == 1)
                {
                    tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(9000, 0, -32900));
                }
                else if (tempCounter == 2)
                {
                    tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(18000, 0, -32900));
                }
                else if (tempCounter == 3)
                {
                    tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(27000, 0, -32900));
                }
                campaignFleetMakeup.subSystemBuildings.Add(tempSubSystemBuilding);
            }


            //1 Armor Module/1Refinery
            if(inGame.campaignData.difficulty == "easy")
            {
                for (tempCounter = 0; tempCounter < 1; tempCounter++)
                {
                    // On easy the x 0, z 32,900 slot gets armor. Every other difficulty string,
                    // not only normal and hard, takes the else branch and gets a refinery there,
                    // so easy ends with one refinery and every other difficulty with two.
                    tempSubSystemBuilding = new SubSystemBuilding();
                    tempSubSystemBuilding.type = "FArmor1";
                    tempSubSystemBuilding.isUnit = false;
                    tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(0, 0, 32900));
                    campaignFleetMakeup.subSystemBuildings.Add(tempSubSystemBuilding);
                }
            }
            else
            {
                for (tempCounter = 0; tempCounter < 1; tempCounter++)
                {
                    tempSubSystemBuilding = new SubSystemBuilding();
                    tempSubSystemBuilding.type = "FRefinery1";
                    tempSubSystemBuilding.isUnit = false;
                    tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(0, 0, 32900));
                    campaignFleetMakeup.subSystemBuildings.Add(tempSubSystemBuilding);
                }
            }

            //2 Armor Modules
            for (tempCounter = 0; tempCounter < 2; tempCounter++)
            {
                // Two more armor modules at x -9,000, one at z 39,400 and one at z -39,400,
                // symmetric across z 0 like the rest of the layout.
                tempSubSystemBuilding = new SubSystemBuilding();
                tempSubSystemBuilding.type = "FArmor1";
                tempSubSystemBuilding.isUnit = false;
                if (tempCounter == 0)
                {
                    tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(-9000, 0, 39400));
                }
                else if (tempCounter == 1)
                {
                    tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(-9000, 0, -39400));
                }
                campaignFleetMakeup.subSystemBuildings.Add(tempSubSystemBuilding);
            }

            //1 Refinery
            for (tempCounter = 0; tempCounter < 1; tempCounter++)
            {
                // This refinery is added on every difficulty and fills the x 27,000 slot of the z
                // 32,900 row.
                tempSubSystemBuilding = new SubSystemBuilding();
                tempSubSystemBuilding.type = "FRefinery1";
                tempSubSystemBuilding.isUnit = false;
                tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(27000, 0, 32900));
                campaignFleetMakeup.subSystemBuildings.Add(tempSubSystemBuilding);
            }

            for (tempCounter = 0; tempCounter < 2; tempCounter++)
            {
                // Weapon units are flagged isUnit, unlike the modules, and every one of them gets
                // the offset (1,000,000, 0, 0). Counts by difficulty: easy has 2 FWShotgun1,
                // normal has 3, hard has 3 plus 1 FWPlasma1, and any other string has 2.
                tempSubSystemBuilding = new SubSystemBuilding();
                tempSubSystemBuilding.type = "FWShotgun1";
                tempSubSystemBuilding.isUnit = true;
                tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                campaignFleetMakeup.subSystemBuildings.Add(tempSubSystemBuilding);
            }

            // Normal and hard each add their extra shotgun in separate if blocks instead of an
            // else-if chain. A single difficulty string can match only one of the two.
            if (inGame.campaignData.difficulty == "normal")
            {
                tempSubSystemBuilding = new SubSystemBuilding();
                tempSubSystemBuilding.type = "FWShotgun1";
                tempSubSystemBuilding.isUnit = true;
                tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                campaignFleetMakeup.subSystemBuildings.Add(tempSubSystemBuilding);
            }

            if (inGame.campaignData.difficulty == "hard")
            {
                tempSubSystemBuilding = new SubSystemBuilding();
                tempSubSystemBuilding.type = "FWShotgun1";
                tempSubSystemBuilding.isUnit = true;
                tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                campaignFleetMakeup.subSystemBuildings.Add(tempSubSystemBuilding);

                tempSubSystemBuilding = new SubSystemBuilding();
                // The only FWPlasma1 in the makeup, added on hard only.
                tempSubSystemBuilding.type = "FWPlasma1";
                tempSubSystemBuilding.isUnit = true;
                tempSubSystemBuilding.fModuleOffsets.Add(new Vector3(1000000, 0, 0));
                campaignFleetMakeup.subSystemBuildings.Add(tempSubSystemBuilding);
            }

            // The flagship makeup goes into fleetMakeup first, ahead of the five portal groups.
            campaignFleetData.fleetMakeup.Add(campaignFleetMakeup);

            // All five portal groups use this spawn time of 11. Their percents add up to 0.875:
            // 0.3 + 0.35 + 0.1 + 0.075 + 0.05.
            float tempTimer = 11;
            //Fighters
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "fighterGroup";
            campaignFleetMakeup.percent = 0.3f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = tempTimer;
            campaignFleetData.fleetMakeup.Add(campaignFleetMakeup);

            //Heavy Fighters
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "heavyFighterGroup";
            campaignFleetMakeup.percent = 0.35f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = tempTimer;
            campaignFleetData.fleetMakeup.Add(campaignFleetMakeup);

            //Frigate I
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "frigate1Group";
            campaignFleetMakeup.percent = 0.1f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = tempTimer;
            campaignFleetData.fleetMakeup.Add(campaignFleetMakeup);

            //Frigate II
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "frigate4Group";
            campaignFleetMakeup.percent = 0.075f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = tempTimer;
            campaignFleetData.fleetMakeup.Add(campaignFleetMakeup);

            //Frigate III
            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "frigate5Group";
            campaignFleetMakeup.percent = 0.05f;
            campaignFleetMakeup.startInPortal = true;
            campaignFleetMakeup.timeToSpawn = tempTimer;
            campaignFleetData.fleetMakeup.Add(campaignFleetMakeup);


            //**************** Finish ****************
            enemyPlayers.Add(campaignFleetData);

            // enemy2 is a second fleet of the "empire" faction on team 3, with no portal, normal
            // behaviors off, scouts off and AI disabled, and no fleet makeup is added to it here.
            // introMessage targets its units by owner: every enemy2 unit gets the holdFire stance,
            // and enemy2's frigate1Group units get the ignoresCollisions buff.
            campaignFleetData = new CampaignFleetData();
            campaignFleetData.owner = "enemy2";
            campaignFleetData.faction = "empire";
            campaignFleetData.color = Color.LightGray;
            campaignFleetData.team = 3;
            campaignFleetData.hasFleetPortal = false;
            campaignFleetData.useNormalBehaviors = false;
            campaignFleetData.scoutsEnabled = false;
            campaignFleetData.enableAI = false;
            enemyPlayers.Add(campaignFleetData);




            // The index labels in the existing notes follow the order in which screens are added
            // to dialogueScreens. The first argument of each Continue option's
            // CampaignPossibleNextScreen matches the label of the next screen, so changing the add
            // order would break that pairing.
            CampaignDialogueData tempScreenData = new CampaignDialogueData(); //0 Intro
            tempScreenData.eventDescription = "You have reached the end of this Frontier Zone. A pirate flagship is stationed in this sector in this sector along with a support fleet. In order to continue on to the next Sector you must defeat the pirate flagship.";

            CampaignDialogueOption campaignDialogueOption = new CampaignDialogueOption(); //1. Continue
            campaignDialogueOption.optionText = "1. Continue";
            // changeScreen options carry their target in possibleNextScreens. The continue options
            // on the result and decline screens have no possibleNextScreens entry.
            campaignDialogueOption.resultType = "changeScreen";
            campaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            tempScreenData.dialogueOptions.Add(campaignDialogueOption);
            dialogueScreens.Add(tempScreenData); //0 Intro

            tempScreenData = new CampaignDialogueData(); //1 Additional Explanation
            tempScreenData.eventDescription = "We, the exiles of the core worlds, have taken notice of your campaign and while we may have a common enemy, we can no more accept serving under a Union regime than the current Imperial usurpers. It will be the Alpha Exiles that retake the core systems from the Empire, not the Interstellar Union. You might have aided us, but now our flagship, The Regent must destroy your fleet and put an end to your war.";
            tempScreenData.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";

            campaignDialogueOption = new CampaignDialogueOption(); //1. Continue
            campaignDialogueOption.optionText = "1. Continue";
            campaignDialogueOption.resultType = "changeScreen";
            campaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
            tempScreenData.dialogueOptions.Add(campaignDialogueOption);
            dialogueScreens.Add(tempScreenData); //1 Additional Explanation

            tempScreenData = new CampaignDialogueData(); //2 Battle
            tempScreenData.eventDescription = "This is it. You'll be facing an enemy flagship in this sector, so be prepared for a tough fight. Our intelligence suggests that the Alpha Exiles' flagship: The Regent is equipped with multiple proximity mine launchers that can create a defensive perimeter of explosive mines as it moves. These mines will remain until one of our ships enter their detection radius, so you should be careful where you lead their flagship. The Alpha Exiles are also known to be very well funded, so be prepared to deal with enemy reinforcements.";
            tempScreenData.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]";

            campaignDialogueOption = new CampaignDialogueOption(); //1. Battle
            campaignDialogueOption.optionText = "1. Battle";
            // The battle option links dialogue to combat. Its triggerSet of 1 is copied into both
            // outcomes built below, and every trigger in this node includes set 1, while some
            // triggers list set 1 alone.
            campaignDialogueOption.resultType = "battle";
            campaignDialogueOption.triggerSet = 1;
            campaignDialogueOption.enemiesList.Add("enemy1");
            campaignDialogueOption.enemiesList.Add("enemy2");
            campaignDialogueOption.enemiesList.Add("enemy3");
            campaignDialogueOption.conditionsVictory = 0;
            // Zero multipliers here, together with the fixed amounts below, mean that the only
            // nonzero salvage in this node is 750 credits and 1,500 ore.
            campaignDialogueOption.salvagesCreditsMultiplier = 0.0f;
            campaignDialogueOption.salvagesOreMultiplier = 0.0f;
            campaignDialogueOption.salvagesCreditsAmount = 750;
            campaignDialogueOption.salvagesOreAmount = 1500;

            Trigger tempTrigger = new Trigger();
            tempTrigger.idString = "conditionTime1";
            tempTrigger.triggerSets.Add(1);
            TriggerConditionTimer tempConditionTimer = new TriggerConditionTimer();
            tempConditionTimer.timeRemaining = 30;
            tempConditionTimer.tiedToSystem = true;
            tempConditionTimer.systemID = 1;
            tempTrigger.conditions.Add(tempConditionTimer);
            triggers.Add(tempTrigger);

            //Victory Results
            CampaignBattleOutcome campaignBattleOutcome = new CampaignBattleOutcome();

            // The victory outcome copies the option's triggerSet instead of repeating the literal,
            // so the two stay equal. Its only outcome trigger is "victoryConditions", the idString
            // of the last trigger built in this method, and the two spellings must stay identical.
            campaignBattleOutcome.triggerSet = campaignDialogueOption.triggerSet;
            campaignBattleOutcome.reconDescription = "Empty sector";
            campaignBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData tempScreenDataResult = new CampaignDialogueData(); //0 Battle Results
            // The first result screen is filled by InitDialogue from the key
            // "battleResultsMessage1", the value 5 and the node's seed. The failure outcome starts
            // with the same call, so both outcomes open on a screen built from the same inputs.
            tempScreenDataResult.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            campaignBattleOutcome.resultDialogueData.Add(tempScreenDataResult);

            tempScreenDataResult = new CampaignDialogueData(); //1 Victory
            tempScreenDataResult.eventDescription = "We may have suffered a defeat but we will endure this temporary setback and bide our time until you or the Empire let down your guard!";
            tempScreenDataResult.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";
            CampaignDialogueOption tempCampaignDialogueResultOption = new CampaignDialogueOption();
            tempCampaignDialogueResultOption.optionText = "1. Continue";
            tempCampaignDialogueResultOption.resultType = "changeScreen";
            tempCampaignDialogueResultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1));
            // Picking Continue on the victory screen lowers standing with "alpha exiles" by 5.
            // This faction change is attached in every zone type, boss rush included.
            CampaignFactionAffect campaignFactionAffect = new CampaignFactionAffect();
            campaignFactionAffect.factionName = "alpha exiles";
            campaignFactionAffect.relationshipChange = -5;
            tempCampaignDialogueResultOption.factionAffects.Add(campaignFactionAffect);
            AchievementData tempAchievementData;
            // Outside boss rush, the same Continue option also unlocks "The Regent" and the
            // outcome grants two achievements. In a boss-rush zone only the faction change is
            // attached.
            if (inGame.campaignData.zoneType != "bossRush")
            {
                tempCampaignDialogueResultOption.unlocksToGive.Add("The Regent");

                tempAchievementData = new AchievementData();
                tempAchievementData.type = "Achievement_The_Regent";
                campaignBattleOutcome.achievementDataList.Add(tempAchievementData);

                tempAchievementData = new AchievementData();
                tempAchievementData.type = "Achievement_Campaign_Zone_Complete";
                campaignBattleOutcome.achievementDataList.Add(tempAchievementData);
            }
            tempScreenDataResult.dialogueOptions.Add(tempCampaignDialogueResultOption);
            campaignBattleOutcome.resultDialogueData.Add(tempScreenDataResult);

            tempScreenDataResult = new CampaignDialogueData(); //Continue to next zone
            // The last screen of the victory chain. Its option is the only one in this node with
            // nextZone set, and it uses resultType continue.
            tempScreenDataResult.eventDescription = "You have destroyed the pirate flagship and can move on to the next stage of the campaign.";
            tempCampaignDialogueResultOption = new CampaignDialogueOption();
            tempCampaignDialogueResultOption.optionText = "1. Continue to Next Zone";
            tempCampaignDialogueResultOption.resultType = "continue";
            tempCampaignDialogueResultOption.nextZone = true;
            tempScreenDataResult.dialogueOptions.Add(tempCampaignDialogueResultOption);
            campaignBattleOutcome.resultDialogueData.Add(tempScreenDataResult);

            // This screen's text is the same as the reconDescription on both outcomes.
            tempScreenDataResult = new CampaignDialogueData(); //3 Battled
            tempScreenDataResult.eventDescription = "Empty sector";
            tempCampaignDialogueResultOption = new CampaignDialogueOption();
            tempCampaignDialogueResultOption.optionText = "1. Continue";
            tempCampaignDialogueResultOption.resultType = "continue";
            tempScreenDataResult.dialogueOptions.Add(tempCampaignDialogueResultOption);
            campaignBattleOutcome.resultDialogueData.Add(tempScreenDataResult);

            tempScreenData.battleOutcomes.Add(campaignBattleOutcome);

            //Failure Result
            campaignBattleOutcome = new CampaignBattleOutcome();

            // The failure outcome shares triggerSet 1 and the recon text with the victory outcome.
            // It lists no outcomeConditionTriggers and grants no unlock, achievement or faction
            // change.
            campaignBattleOutcome.triggerSet = campaignDialogueOption.triggerSet;
            campaignBattleOutcome.reconDescription = "Empty sector";

            tempScreenDataResult = new CampaignDialogueData(); //0 Battle Results
            // The same InitDialogue call and arguments as the victory outcome's first screen.
            tempScreenDataResult.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            campaignBattleOutcome.resultDialogueData.Add(tempScreenDataResult);

            tempScreenDataResult = new CampaignDialogueData(); //1 Failed
            tempScreenDataResult.eventDescription = "You have failed to destroy the pirate flagship.";
            CampaignDialogueOption tempCampaignDialogueResultOption2 = new CampaignDialogueOption();
            tempCampaignDialogueResultOption2.optionText = "1. Continue";
            tempCampaignDialogueResultOption2.resultType = "continue";
            tempScreenDataResult.dialogueOptions.Add(tempCampaignDialogueResultOption2);
            campaignBattleOutcome.resultDialogueData.Add(tempScreenDataResult);

            // The Try again screen goes back to dialogue screen 0 through changeScreen. Together
            // with retriable, this lets the player replay the node from the intro after a loss.
            tempScreenDataResult = new CampaignDialogueData(); //Try again
            tempScreenDataResult.eventDescription = "Try again.";
            tempCampaignDialogueResultOption2 = new CampaignDialogueOption();
            tempCampaignDialogueResultOption2.optionText = "1. Continue";
            tempCampaignDialogueResultOption2.resultType = "changeScreen";
            tempCampaignDialogueResultOption2.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1));
            tempScreenDataResult.dialogueOptions.Add(tempCampaignDialogueResultOption2);
            campaignBattleOutcome.resultDialogueData.Add(tempScreenDataResult);

            // Both outcomes are stored on the Battle screen and carry the option's triggerSet
            // value, not a reference to the option.
            tempScreenData.battleOutcomes.Add(campaignBattleOutcome);

            tempScreenData.dialogueOptions.Add(campaignDialogueOption);

            campaignDialogueOption = new CampaignDialogueOption(); //2. Decline
            campaignDialogueOption.optionText = "2. Leave them alone";
            campaignDialogueOption.resultType = "changeScreen";
            campaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));

            // The Battle screen is added only after its outcomes and its battle option are in
            // place, and it becomes index 2 of dialogueScreens.
            dialogueScreens.Add(tempScreenData); //2 Battle

            tempScreenData = new CampaignDialogueData(); //3 Decline Result
            tempScreenData.eventDescription = "Your fleet avoids this sector.";
            campaignDialogueOption = new CampaignDialogueOption(); //1. Return to starmap
            campaignDialogueOption.optionText = "1. Continue";
            campaignDialogueOption.resultType = "continue";
            tempScreenData.dialogueOptions.Add(campaignDialogueOption);
            dialogueScreens.Add(tempScreenData); //3 Decline Result


            //Limit the shields on the boss' flagship depending on difficulty
            if (inGame.campaignData.difficulty == "easy")
            {
                // A repeating shield cap on the enemy1 flagship, with isContinuing set and a
                // 5-second timer. Easy uses shieldsFactor 0.05, and normal and hard share 0.1. A
                // difficulty outside these three gets no cap. Both branches use the same idString,
                // and only one branch can match a given difficulty, so the id is never added
                // twice.
                tempTrigger = new Trigger();
                tempTrigger.idString = "flagshipLimitShieldPercent";
                tempTrigger.isContinuing = true;

                tempTrigger.triggerSets.Add(1);
                tempTrigger.triggerSets.Add(2);
                tempTrigger.triggerSets.Add(3);

                tempConditionTimer = new TriggerConditionTimer();
                tempConditionTimer.timeRemaining = 5;
                tempConditionTimer.tiedToSystem = true;
                tempTrigger.conditions.Add(tempConditionTimer);

                TriggerResultSetShields tempTriggerResultSetShields = new TriggerResultSetShields();
                tempTriggerResultSetShields.updateSelectedIDs = true;
                // The selector pattern used throughout this method: entireMap covers the whole
                // map, and with matchType and matchPlayer set the unitTypes and owners lists
                // supply the values to match, here enemy1's flagship.
                tempTriggerResultSetShields.triggerUpdateSelectedIDs.entireMap = true;
                tempTriggerResultSetShields.triggerUpdateSelectedIDs.matchType = true;
                tempTriggerResultSetShields.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResultSetShields.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                tempTriggerResultSetShields.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTriggerResultSetShields.shieldsFactor = 0.05f;
                tempTriggerResultSetShields.limitToShieldsFactor = true;
                tempTrigger.results.Add(tempTriggerResultSetShields);

                triggers.Add(tempTrigger);
            }
            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                tempTrigger = new Trigger();
                tempTrigger.idString = "flagshipLimitShieldPercent";
                tempTrigger.isContinuing = true;

                tempTrigger.triggerSets.Add(1);
                tempTrigger.triggerSets.Add(2);
                tempTrigger.triggerSets.Add(3);

                tempConditionTimer = new TriggerConditionTimer();
                tempConditionTimer.timeRemaining = 5;
                tempConditionTimer.tiedToSystem = true;
                tempTrigger.conditions.Add(tempConditionTimer);

                TriggerResultSetShields tempTriggerResultSetShields = new TriggerResultSetShields();
                tempTriggerResultSetShields.updateSelectedIDs = true;
                tempTriggerResultSetShields.triggerUpdateSelectedIDs.entireMap = true;
                tempTriggerResultSetShields.triggerUpdateSelectedIDs.matchType = true;
                tempTriggerResultSetShields.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResultSetShields.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                tempTriggerResultSetShields.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTriggerResultSetShields.shieldsFactor = 0.1f;
                tempTriggerResultSetShields.limitToShieldsFactor = true;
                tempTrigger.results.Add(tempTriggerResultSetShields);

                triggers.Add(tempTrigger);
            }


            // *************************** Incoming boss battle text and buff and setting boss to not attack ***********************************
            tempTrigger = new Trigger();
            // introMessage has no conditions. It bundles the opening setup: the collision buff for
            // enemy2 frigates, the area armor buff, the boss HP display, IgnoreUnitAI on the
            // flagship and holdFire for enemy2.
            tempTrigger.idString = "introMessage";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            

            TriggerResultBuffUnits tempTriggerResultBuffUnits = new TriggerResultBuffUnits();

            //Prevent Frigate from getting in the way
            tempTriggerResultBuffUnits = new TriggerResultBuffUnits();
            tempTriggerResultBuffUnits.updateSelectedIDs = true;
            tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.unitTypes.Add("frigate1Group");
            tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy2");
            
            tempTriggerResultBuffUnits.buffType = "ignoresCollisions";
            tempTriggerResultBuffUnits.buffStrength = 1;
            tempTriggerResultBuffUnits.buffInfiniteTime = true;
            tempTrigger.results.Add(tempTriggerResultBuffUnits);

            //Armor buff around the flagship, strength depends on difficulty
            if (inGame.campaignData.difficulty == "normal")
            {
                // The area armor buff selects by place instead of by type: every enemy1 unit of
                // any type, since matchType is false, within 200,000 of the flagship's start
                // position. Buff strength is 0.1 on normal, 0.05 on hard, and 0.2 on easy or any
                // other string. The three branches differ only in buffStrength.
                tempTriggerResultBuffUnits = new TriggerResultBuffUnits();
                tempTriggerResultBuffUnits.updateSelectedIDs = true;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.entireMap = false;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.position = new Vector3(-1200000, 0, -500000);
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.radius = 200000;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchType = false;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");

                tempTriggerResultBuffUnits.buffType = "armorBuff";
                tempTriggerResultBuffUnits.buffStrength = 0.1f;
                tempTriggerResultBuffUnits.buffInfiniteTime = true;
                tempTriggerResultBuffUnits.displaysCircle = false;
                tempTrigger.results.Add(tempTriggerResultBuffUnits);
            }

            else if (inGame.campaignData.difficulty == "hard")
            {
                tempTriggerResultBuffUnits = new TriggerResultBuffUnits();
                tempTriggerResultBuffUnits.updateSelectedIDs = true;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.entireMap = false;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.position = new Vector3(-1200000, 0, -500000);
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.radius = 200000;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchType = false;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");

                tempTriggerResultBuffUnits.buffType = "armorBuff";
                // Hard's 0.05 is half of normal's 0.1 and a quarter of the 0.2 in the fallback
                // branch.
                tempTriggerResultBuffUnits.buffStrength = 0.05f;
                tempTriggerResultBuffUnits.buffInfiniteTime = true;
                tempTriggerResultBuffUnits.displaysCircle = false;
                tempTrigger.results.Add(tempTriggerResultBuffUnits);
            }
            else
            {
                // The else branch covers easy and every difficulty string other than normal and
                // hard.
                tempTriggerResultBuffUnits = new TriggerResultBuffUnits();
                tempTriggerResultBuffUnits.updateSelectedIDs = true;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.entireMap = false;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.position = new Vector3(-1200000, 0, -500000);
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.radius = 200000;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchType = false;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResultBuffUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");

                tempTriggerResultBuffUnits.buffType = "armorBuff";
                tempTriggerResultBuffUnits.buffStrength = 0.2f;
                tempTriggerResultBuffUnits.buffInfiniteTime = true;
                tempTriggerResultBuffUnits.displaysCircle = false;
                tempTrigger.results.Add(tempTriggerResultBuffUnits);
            }

            // On this result and on every other display or AI result in this method, Init(inGame)
            // is called before any field is assigned.
            TriggerResultDisplayBossHP tempTriggerResultDisplayBossHP = new TriggerResultDisplayBossHP();
            tempTriggerResultDisplayBossHP.Init(inGame); //Has to be initialized
            // The panel title is the only text. messageString is a single space instead of an
            // empty string.
            tempTriggerResultDisplayBossHP.titleString = "Boss HP";
            tempTriggerResultDisplayBossHP.messageString = " ";
            tempTriggerResultDisplayBossHP.buttonString = "Close";
            tempTriggerResultDisplayBossHP.scale = 1.15f;
            tempTriggerResultDisplayBossHP.typeText = false;
            tempTriggerResultDisplayBossHP.typingSpeed = 90;
            tempTriggerResultDisplayBossHP.timeRemaining = 10;
            tempTriggerResultDisplayBossHP.fontSize = 1.5f;
            tempTriggerResultDisplayBossHP.fontType = 2;
            tempTriggerResultDisplayBossHP.infiniteTime = true;
            tempTriggerResultDisplayBossHP.heightScale = 1.0f;
            tempTriggerResultDisplayBossHP.updateSelectedIDs = false;
            tempTriggerResultDisplayBossHP.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultDisplayBossHP.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultDisplayBossHP.triggerUpdateSelectedIDs.matchPlayer = true; ;
            tempTriggerResultDisplayBossHP.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultDisplayBossHP.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResultDisplayBossHP);

            // Applies IgnoreUnitAI to the enemy1 flagship at the start. The aggressive stance
            // comes later, from makeFlagshipAggressive, once player units are within 500,000 of
            // the flagship.
            TriggerResultIgnoreUnitAI tempTriggerResultIgnoreUnitAI = new TriggerResultIgnoreUnitAI();
            tempTriggerResultIgnoreUnitAI.Init(inGame); //Has to be initialized
            tempTriggerResultIgnoreUnitAI.updateSelectedIDs = true;
            tempTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.matchPlayer = true; ;
            tempTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResultIgnoreUnitAI);


            // matchType is false and no unit types are listed, so this selector narrows by owner
            // alone and sets holdFire on enemy2 units of any type.
            TriggerResultSetUnitStance tempTriggerResultSetUnitStance = new TriggerResultSetUnitStance();
            tempTriggerResultSetUnitStance.updateSelectedIDs = true;
            tempTriggerResultSetUnitStance.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultSetUnitStance.triggerUpdateSelectedIDs.matchType = false;
            tempTriggerResultSetUnitStance.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultSetUnitStance.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tempTriggerResultSetUnitStance.stance = "holdFire";
            tempTrigger.results.Add(tempTriggerResultSetUnitStance);


            // introMessage is added before bossIntro and bossCameraIntro, and none of the three
            // has a condition.
            triggers.Add(tempTrigger);

            // *************************** Boss move ***********************************
            tempTrigger = new Trigger();
            // Moves the flagship 75,000 along x, from its start at -1,200,000 to -1,125,000.
            // bossIntroText, bossIntroSpawn and unionMessage1 all wait for this trigger to
            // complete, so it gates the rest of the opening.
            tempTrigger.idString = "bossIntro";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerResultOrderUnits tempTriggerResultOrderUnits = new TriggerResultOrderUnits();
            tempTriggerResultOrderUnits.orderType = "move";
            tempTriggerResultOrderUnits.destination = new Vector3(-1125000, 0, -500000);
            tempTriggerResultOrderUnits.updateSelectedIDs = true;
            // clearMoveOrders is set on this move and on the stop orders in the 66% and 33%
            // phases.
            tempTriggerResultOrderUnits.clearMoveOrders = true;
            tempTriggerResultOrderUnits.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultOrderUnits.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true; ;
            tempTriggerResultOrderUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResultOrderUnits);
            
            triggers.Add(tempTrigger);

            // *************************** Boss camera sweeps in ***********************************
            tempTrigger = new Trigger();
            // Hides the interface and blocks input for the camera sweep. skipIntro2 restores both
            // once this trigger completes, whether the sweep ran out or skipIntro satisfied it.
            tempTrigger.idString = "bossCameraIntro";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerResultHideInterface tempTriggerResultHideInterface = new TriggerResultHideInterface();
            tempTriggerResultHideInterface.hide = true;
            tempTrigger.results.Add(tempTriggerResultHideInterface);

            TriggerResultAllowInput tempTriggerResultAllowInput = new TriggerResultAllowInput();
            tempTriggerResultAllowInput.allow = false;
            tempTrigger.results.Add(tempTriggerResultAllowInput);

            TriggerResultCameraMove tempTriggerResultCameraMove = new TriggerResultCameraMove();
            CameraMoveOrder cameraMoveOrder = new CameraMoveOrder();
            cameraMoveOrder = new CameraMoveOrder();
            // The camera orders are listed in sequence with useTime set, and their times add up to
            // 21.01 seconds: 0.01 + 14 + 3 + 2 + 2. This near-instant first order puts the camera
            // at x -1,025,000, which is 100,000 past the flagship's move target along x.
            cameraMoveOrder.endPos = new Vector3(-1025000, 0, -500000);
            // 1.5707964 is π/2 as a float. This order and the next use opposite signs, -π/2 and
            // then +π/2.
            cameraMoveOrder.endRot = new Vector3(0, -1.5707964f, 0);
            cameraMoveOrder.clockwise = 1;
            cameraMoveOrder.speed = 100;
            cameraMoveOrder.zoomSpeed = 25;
            // endZoom (0, 200,000, -200,000) is the same value used by the final order and by the
            // Escape skip.
            cameraMoveOrder.endZoom = new Vector3(0, 200000, -200000);
            cameraMoveOrder.useTime = true;
            cameraMoveOrder.time = 0.01f;
            tempTriggerResultCameraMove.moveOrders.Add(cameraMoveOrder);

            cameraMoveOrder = new CameraMoveOrder();
            // The 14-second slow pass ends at x -1,100,000, which is 25,000 past the flagship's
            // move target of -1,125,000. Its length matches the 14-second fallback timer in
            // unionMessage1.
            cameraMoveOrder.endPos = new Vector3(-1100000, 0, -500000);
            cameraMoveOrder.endRot = new Vector3(0, 1.5707964f, 0);
            cameraMoveOrder.clockwise = 1;
            cameraMoveOrder.speed = 100;
            cameraMoveOrder.zoomSpeed = 25;
            cameraMoveOrder.endZoom = new Vector3(0, 150000, -200000);
            cameraMoveOrder.useTime = true;
            cameraMoveOrder.time = 14;
            tempTriggerResultCameraMove.moveOrders.Add(cameraMoveOrder);

            cameraMoveOrder = new CameraMoveOrder();
            // The next two orders both end at enemy1's main portal. The first widens endZoom to
            // (0, 250,000, -250,000) over 3 seconds, and the second, with clockwise -1, closes to
            // (0, 200,000, -250,000) over 2.
            cameraMoveOrder.endPos = new Vector3(1000000, 0, -1900000);
            cameraMoveOrder.speed = 100;
            cameraMoveOrder.zoomSpeed = 25;
            cameraMoveOrder.endZoom = new Vector3(0, 250000, -250000);
            cameraMoveOrder.useTime = true;
            cameraMoveOrder.time = 3;
            tempTriggerResultCameraMove.moveOrders.Add(cameraMoveOrder);

            cameraMoveOrder = new CameraMoveOrder();
            cameraMoveOrder.endPos = new Vector3(1000000, 0, -1900000);
            cameraMoveOrder.clockwise = -1;
            cameraMoveOrder.speed = 100;
            cameraMoveOrder.zoomSpeed = 25;
            cameraMoveOrder.endZoom = new Vector3(0, 200000, -250000);
            cameraMoveOrder.useTime = true;
            cameraMoveOrder.time = 2;
            tempTriggerResultCameraMove.moveOrders.Add(cameraMoveOrder);

            cameraMoveOrder = new CameraMoveOrder();
            // The final order ends at (1,600,000, 0, -100,000). skipIntro's single order uses the
            // same endPos and endZoom, so skipping and finishing leave the camera at the same
            // place.
            cameraMoveOrder.endPos = new Vector3(1600000, 0, -100000);
            cameraMoveOrder.speed = 100;
            cameraMoveOrder.zoomSpeed = 25;
            cameraMoveOrder.endZoom = new Vector3(0, 200000, -200000);
            cameraMoveOrder.useTime = true;
            cameraMoveOrder.time = 2;
            tempTriggerResultCameraMove.moveOrders.Add(cameraMoveOrder);
            
            tempTrigger.results.Add(tempTriggerResultCameraMove);

            triggers.Add(tempTrigger);

            //Skip Intro
            tempTrigger = new Trigger();
            // skipIntro is listed in set 1 only. Escape satisfies bossCameraIntro, which in turn
            // lets skipIntro2 restore the interface and input.
            tempTrigger.idString = "skipIntro";
            tempTrigger.triggerSets.Add(1);

            //Check if the 'Esc' key was pressed
            TriggerConditionKeysPressed tempTriggerConditionKeysPressed = new TriggerConditionKeysPressed();
            // Keys.Escape is the XNA keyboard enum value, so changing the skip key means picking
            // another Keys member here.
            tempTriggerConditionKeysPressed.keyTypes.Add(Keys.Escape);
            tempTrigger.conditions.Add(tempTriggerConditionKeysPressed);

            //Satisfy and end the bossCameraIntro trigger
            TriggerResultSatisfyTrigger tempTriggerResultSatisfyTrigger = new TriggerResultSatisfyTrigger();
            tempTriggerResultSatisfyTrigger.triggerStrings.Add("bossCameraIntro");
            tempTrigger.results.Add(tempTriggerResultSatisfyTrigger);

            //Move camera back to player's view
            TriggerResultCameraMove tempTriggerResultCameraMove2 = new TriggerResultCameraMove();
            CameraMoveOrder tempCameraMoveOrder = new CameraMoveOrder();
            tempCameraMoveOrder = new CameraMoveOrder();
            tempCameraMoveOrder.endPos = new Vector3(1600000, 0, -100000);
            tempCameraMoveOrder.endRot = new Vector3(0, 0, 0);
            // This is the only camera order in the method that sets absoluteRotation, and it pairs
            // it with a zero endRot and a time of 0.
            tempCameraMoveOrder.absoluteRotation = true;
            tempCameraMoveOrder.speed = 100;
            tempCameraMoveOrder.zoomSpeed = 25;
            tempCameraMoveOrder.endZoom = new Vector3(0, 200000, -200000);
            tempCameraMoveOrder.useTime = true;
            tempCameraMoveOrder.time = 0;
            tempTriggerResultCameraMove2.moveOrders.Add(tempCameraMoveOrder);
            tempTrigger.results.Add(tempTriggerResultCameraMove2);

            triggers.Add(tempTrigger);

            // *************************** Boss speak ***********************************
            tempTrigger = new Trigger();
            // bossIntroText shows 2 timer seconds after bossIntro completes, as two panels: a
            // titled portrait panel with an empty message, then a smaller untitled panel with the
            // text. It is set 1 only, and skipIntro2 lists it among the triggers it satisfies.
            tempTrigger.idString = "bossIntroText";
            tempTrigger.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tempTriggerConditionTriggersCompleted9 = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted9.triggerStrings.Add("bossIntro");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted9);

            tempConditionTimer = new TriggerConditionTimer();
            tempConditionTimer.timeRemaining = 2;
            tempConditionTimer.tiedToSystem = true;
            tempTrigger.conditions.Add(tempConditionTimer);

            TriggerResultDisplayMessagePanel tempTriggerResultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            tempTriggerResultDisplayMessagePanel.Init(inGame); //Has to be initialized
            tempTriggerResultDisplayMessagePanel.titleString = "Flagship Boss";
            tempTriggerResultDisplayMessagePanel.messageString = ""; //Enter your message text here.  Each new line is a new paragraph.
            tempTriggerResultDisplayMessagePanel.imageString = "[image][18][7.0][Pirate4][n][L][.025]\n "; //MUST ADD SPACE AT THE END OR IT WON'T DISPLAY!, [n] will forces a new line before the image, you can change the [.025] to something else to resize it if you wish
            tempTriggerResultDisplayMessagePanel.buttonString = "Close";
            tempTriggerResultDisplayMessagePanel.scale = 1.0f;
            tempTriggerResultDisplayMessagePanel.typeText = false;
            tempTriggerResultDisplayMessagePanel.typingSpeed = 90;
            // Both intro panels use timeRemaining 7 with infiniteTime off. The later health-phase
            // panels use 5.
            tempTriggerResultDisplayMessagePanel.timeRemaining = 7;
            tempTriggerResultDisplayMessagePanel.fontSize = 0.9f;
            tempTriggerResultDisplayMessagePanel.fontType = 2;
            tempTriggerResultDisplayMessagePanel.infiniteTime = false;
            tempTriggerResultDisplayMessagePanel.heightScale = 0.575f;
            tempTriggerResultDisplayMessagePanel.widthScale = 0.5f;
            // This RGBA text colour (241, 227, 159, 255) is shared by every message panel in this
            // method, boss and objectives alike. Only the wave-info countdowns use white.
            tempTriggerResultDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            tempTriggerResultDisplayMessagePanel.bottomMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel.bottomMargin2 = 0.025f;
            tempTriggerResultDisplayMessagePanel.topMargin = 0.085f;
            tempTriggerResultDisplayMessagePanel.topMargin2 = 0.0f;
            tempTriggerResultDisplayMessagePanel.textUsesBorders = false;
            tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel);

            //Second popup
            tempTriggerResultDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            tempTriggerResultDisplayMessagePanel.Init(inGame); //Has to be initialized
            // The untitled second panel is smaller, with heightScale 0.2 and widthScale 0.75. It
            // uses a backgroundOffset of (0.1375, 0.1875) and a textScrollArrowScale of 0. The
            // later two-line reinforcement panels keep x 0.1375 but use about 0.1375 on y, with a
            // taller heightScale of 0.3.
            tempTriggerResultDisplayMessagePanel.titleString = "";
            tempTriggerResultDisplayMessagePanel.messageString = "Deploying emergency mines!"; //Enter your message text here.  Each new line is a new paragraph.
            tempTriggerResultDisplayMessagePanel.buttonString = "Close";
            tempTriggerResultDisplayMessagePanel.scale = 1.0f;
            tempTriggerResultDisplayMessagePanel.typeText = false;
            tempTriggerResultDisplayMessagePanel.typingSpeed = 90;
            tempTriggerResultDisplayMessagePanel.timeRemaining = 7;
            tempTriggerResultDisplayMessagePanel.fontSize = 1.0f;
            tempTriggerResultDisplayMessagePanel.fontType = 2;
            tempTriggerResultDisplayMessagePanel.infiniteTime = false;
            tempTriggerResultDisplayMessagePanel.heightScale = 0.2f;
            tempTriggerResultDisplayMessagePanel.widthScale = 0.75f;
            tempTriggerResultDisplayMessagePanel.textColor = new Color(241, 227, 159, 255);
            tempTriggerResultDisplayMessagePanel.bottomMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel.topMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            tempTriggerResultDisplayMessagePanel.textUsesBorders = false;
            tempTriggerResultDisplayMessagePanel.textScrollArrowScale = 0.0f;
            tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel);

            triggers.Add(tempTrigger);

            //Skip Intro2
            tempTrigger = new Trigger();
            // Runs once bossCameraIntro has completed. It undoes the interface hiding and input
            // block from bossCameraIntro and marks skipIntro, itself and bossIntroText as
            // satisfied together.
            tempTrigger.idString = "skipIntro2";
            tempTrigger.triggerSets.Add(1);

            //Check if the bossCameraIntro trigger was completed
            TriggerConditionTriggersCompleted tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("bossCameraIntro");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted);

            //Unhide the interface
            TriggerResultHideInterface tempTriggerResultHideInterface2 = new TriggerResultHideInterface();
            tempTriggerResultHideInterface2.hide = false;
            tempTrigger.results.Add(tempTriggerResultHideInterface2);

            //Allow input again
            TriggerResultAllowInput tempTriggerResultAllowInput2 = new TriggerResultAllowInput();
            tempTriggerResultAllowInput2.allow = true;
            tempTrigger.results.Add(tempTriggerResultAllowInput2);

            //Satisfy the skipIntro, skipIntro2 and bossIntroText triggers
            TriggerResultSatisfyTrigger tempTriggerResultSatisfyTrigger2 = new TriggerResultSatisfyTrigger();
            tempTriggerResultSatisfyTrigger2.triggerStrings.Add("skipIntro");
            tempTriggerResultSatisfyTrigger2.triggerStrings.Add("skipIntro2");
            tempTriggerResultSatisfyTrigger2.triggerStrings.Add("bossIntroText");
            tempTrigger.results.Add(tempTriggerResultSatisfyTrigger2);

            triggers.Add(tempTrigger);


            //------------------------------------ Boss Abilities

            // *************************** Boss lays mines after the intro ***********************************
            tempTrigger = new Trigger();
            // Fires 2 timer seconds after bossIntro, the same delay as bossIntroText. Its results
            // are the pair used again in the health phases: first a marker-only entry, whose
            // abilityTypeString is the literal text "null" and not a null reference, then the real
            // proximityMinesLarge1 ability with no circle.
            tempTrigger.idString = "bossIntroSpawn";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionTriggersCompleted tempTriggerConditionTriggersCompleted2 = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted2.triggerStrings.Add("bossIntro");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted2);

            tempConditionTimer = new TriggerConditionTimer();
            tempConditionTimer.timeRemaining = 2;
            tempConditionTimer.tiedToSystem = true;
            tempTrigger.conditions.Add(tempConditionTimer);

            TriggerResultUseFAbility tempTriggerResultUseFAbility = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility.updateSelectedIDs = true;
            tempTriggerResultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility.displayAreaCircle = true;
            // The marker is a red circle of radius 250,000 (markerColor is RGB 1, 0, 0) that grows
            // over 2 seconds, lasts 15, fades over 5, and follows the flagship for 8.
            tempTriggerResultUseFAbility.areaCircleRadius = 250000.0f;
            tempTriggerResultUseFAbility.areaCircleTimer = 15;
            tempTriggerResultUseFAbility.growthTime = 2;
            tempTriggerResultUseFAbility.fadeOutTime = 5;
            tempTriggerResultUseFAbility.markerColor= new Vector3(1.0f, 0.0f, 0.0f);
            tempTriggerResultUseFAbility.targetSelf = true;
            tempTriggerResultUseFAbility.markerFollowsUnit = true;
            tempTriggerResultUseFAbility.hasFollowTimeLimit = true;
            tempTriggerResultUseFAbility.followTimeLimit = 8;
            tempTriggerResultUseFAbility.hasCustomChargeTimer = true;
            // A custom charge timer of 1 is set on every TriggerResultUseFAbility in this method.
            tempTriggerResultUseFAbility.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility.abilityTypeString = "null";
            tempTrigger.results.Add(tempTriggerResultUseFAbility);

            tempTriggerResultUseFAbility = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility.updateSelectedIDs = true;
            tempTriggerResultUseFAbility.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility.displayAreaCircle = false;
            tempTriggerResultUseFAbility.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility.abilityTypeString = "proximityMinesLarge1";
            tempTrigger.results.Add(tempTriggerResultUseFAbility);

            triggers.Add(tempTrigger);

            // *************************** Objectives message ***********************************
            tempTrigger = new Trigger();
            // Needs bossIntro completed and, through the OR group, either skipIntro completed or a
            // 14-second timer. Pressing Escape therefore brings up the objectives without waiting
            // for the timer.
            tempTrigger.idString = "unionMessage1";
            tempTrigger.triggerSets.Add(1);

            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionTriggersCompleted tempTriggerConditionTriggersCompleted3 = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted3.triggerStrings.Add("bossIntro");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted3);

            TriggerConditionOrConditions tempTriggerConditionOrConditions = new TriggerConditionOrConditions();

            TriggerConditionTriggersCompleted tempTriggerConditionTriggersCompleted4 = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted4.triggerStrings.Add("skipIntro");
            tempTriggerConditionOrConditions.orConditions.Add(tempTriggerConditionTriggersCompleted4);

            TriggerConditionTimer tempConditionTimer2 = new TriggerConditionTimer();
            tempConditionTimer2.timeRemaining = 14;
            tempConditionTimer2.tiedToSystem = true;
            tempTriggerConditionOrConditions.orConditions.Add(tempConditionTimer2);

            tempTrigger.conditions.Add(tempTriggerConditionOrConditions);

            TriggerResultDisplayMessagePanel tempTriggerResultDisplayMessagePanel2 = new TriggerResultDisplayMessagePanel();
            tempTriggerResultDisplayMessagePanel2.Init(inGame); //Has to be initialized
            tempTriggerResultDisplayMessagePanel2.titleString = "Objectives:";
            tempTriggerResultDisplayMessagePanel2.messageString = "Watch out for the purple circles present on the map; these are explosive mines.\n\nThe Alpha Exiles' flagship has also been equipped to launch these proximity mines periodically, so you should always be prepared to move your units out of range.";
            tempTriggerResultDisplayMessagePanel2.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n "; //MUST ADD SPACE AT THE END OR IT WON'T DISPLAY!, [n] will forces a new line before the image, you can change the [.025] to something else to resize it if you wish
            tempTriggerResultDisplayMessagePanel2.buttonString = "Next";
            tempTriggerResultDisplayMessagePanel2.scale = 1.15f;
            tempTriggerResultDisplayMessagePanel2.typeText = false;
            tempTriggerResultDisplayMessagePanel2.typingSpeed = 90;
            tempTriggerResultDisplayMessagePanel2.timeRemaining = 10;
            tempTriggerResultDisplayMessagePanel2.fontSize = 0.9f;
            tempTriggerResultDisplayMessagePanel2.fontType = 2;
            // Unlike the boss panels, the objectives panel has infiniteTime set, a Next button and
            // a wider widthScale of 1.5.
            tempTriggerResultDisplayMessagePanel2.infiniteTime = true;
            tempTriggerResultDisplayMessagePanel2.heightScale = 0.75f;
            tempTriggerResultDisplayMessagePanel2.widthScale = 1.5f;
            tempTriggerResultDisplayMessagePanel2.textColor = new Color(241, 227, 159, 255);
            tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel2);

            triggers.Add(tempTrigger);


            // *************************** Ship build setup ***********************************
            tempTrigger = new Trigger();
            // A continuing trigger on a 50-second timer. Each time, every enemy1 FFighterShipyard1
            // module receives two build results, unitTypeToBuild 2 and then 1. The flagship makeup
            // carries one such shipyard.
            tempTrigger.idString = "buildUnits";
            tempTrigger.isContinuing = true;
            
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionTimer tempTriggerConditionTimer = new TriggerConditionTimer();
            tempTriggerConditionTimer.timeRemaining = 50;
            tempTriggerConditionTimer.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer);

            TriggerResultBuildUnit tempTriggerResultBuildUnit = new TriggerResultBuildUnit();
            tempTriggerResultBuildUnit.updateSelectedIDs = true;
            tempTriggerResultBuildUnit.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultBuildUnit.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultBuildUnit.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultBuildUnit.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            tempTriggerResultBuildUnit.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultBuildUnit.unitTypeToBuild = 2;
            tempTrigger.results.Add(tempTriggerResultBuildUnit);

            tempTriggerResultBuildUnit = new TriggerResultBuildUnit();
            tempTriggerResultBuildUnit.updateSelectedIDs = true;
            tempTriggerResultBuildUnit.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultBuildUnit.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultBuildUnit.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultBuildUnit.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            tempTriggerResultBuildUnit.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultBuildUnit.unitTypeToBuild = 1;
            tempTrigger.results.Add(tempTriggerResultBuildUnit);

            triggers.Add(tempTrigger);

            // *************************** Ship build setup 2 ***********************************
            tempTrigger = new Trigger();
            tempTrigger.idString = "buildUnits2";
            tempTrigger.isContinuing = true;
            
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerConditionTimer = new TriggerConditionTimer();
            tempTriggerConditionTimer.timeRemaining = 50;
            tempTriggerConditionTimer.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer);

            triggers.Add(tempTrigger);

            //Make flagship aggressive if near player units
            tempTrigger = new Trigger();
            // Not continuing. It completes once player-owned units come within 500,000 of the
            // enemy1 flagship, and it sets the flagship aggressive. continuingMineSpawn waits for
            // it to complete, and both Restore triggers name it again in a satisfy result with
            // satisfyTarget false.
            tempTrigger.idString = "makeFlagshipAggressive";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitsNearUnits tempTriggerConditionUnitsNearUnits = new TriggerConditionUnitsNearUnits();
            tempTriggerConditionUnitsNearUnits.waitForOtherConditions = false;
            tempTriggerConditionUnitsNearUnits.radius = 500000;
            tempTriggerConditionUnitsNearUnits.matchOwner = true;
            // The owner matched near the flagship is the string "player", the same name the
            // cluster missiles use in targetPlayers.
            tempTriggerConditionUnitsNearUnits.unitsOwner = "player";
            tempTriggerConditionUnitsNearUnits.useUnitNearbyObjects = false;
            tempTriggerConditionUnitsNearUnits.updateSelectedIDs = true;
            tempTriggerConditionUnitsNearUnits.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitsNearUnits.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitsNearUnits.triggerUpdateSelectedIDs.matchPlayer = true; ;
            tempTriggerConditionUnitsNearUnits.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitsNearUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.conditions.Add(tempTriggerConditionUnitsNearUnits);


            TriggerResultSetUnitStance tempTriggerResultSetUnitStance2 = new TriggerResultSetUnitStance();
            tempTriggerResultSetUnitStance2.updateSelectedIDs = true;
            tempTriggerResultSetUnitStance2.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultSetUnitStance2.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultSetUnitStance2.triggerUpdateSelectedIDs.matchPlayer = true; ;
            tempTriggerResultSetUnitStance2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultSetUnitStance2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultSetUnitStance2.stance = "aggressive";
            tempTrigger.results.Add(tempTriggerResultSetUnitStance2);

            triggers.Add(tempTrigger);

            // *************************** Flagship Random Lays Minefields (continuing setup) ***********************************
            tempTrigger = new Trigger();
            // Repeats on a 15-second timer once makeFlagshipAggressive has completed, using
            // proximityMinesSmall1 from the flagship with no marker. bossHealth66 and bossHealth33
            // set its continuing status to false, and their Restore triggers set it back to true
            // 120 seconds later.
            tempTrigger.idString = "continuingMineSpawn";
            tempTrigger.isContinuing = true;
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionTriggersCompleted tempTriggerConditionTriggersCompleted5 = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted5.triggerStrings.Add("makeFlagshipAggressive");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted5);

            tempConditionTimer = new TriggerConditionTimer();
            tempConditionTimer.timeRemaining = 15;
            tempConditionTimer.tiedToSystem = true;
            tempTrigger.conditions.Add(tempConditionTimer);

            TriggerResultUseFAbility tempTriggerResultUseFAbility2 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility2.updateSelectedIDs = true;
            tempTriggerResultUseFAbility2.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility2.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility2.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility2.displayAreaCircle = false;
            tempTriggerResultUseFAbility2.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility2.abilityModuleChargeTimer = 1;
            // The only use of the Small mine variant. The intro and the health phases use
            // proximityMinesLarge1 or proximityMinesLarge1T.
            tempTriggerResultUseFAbility2.abilityTypeString = "proximityMinesSmall1";
            tempTrigger.results.Add(tempTriggerResultUseFAbility2);

            triggers.Add(tempTrigger);


            // *************************** Cluster missiles at 85% health (Hard only) ***********************************
            if (inGame.campaignData.difficulty == "hard")
            {
                // Hard only. At the 0.85 health check, the enemy1 FClusterMissile1 modules, two on
                // this flagship, fire at the player. The same trigger also shows the boss portrait
                // panel and the "Fire Cluster Missiles!" line.
                tempTrigger = new Trigger();
                tempTrigger.idString = "bossHealth85";
                tempTrigger.triggerSets.Add(1);
                tempTrigger.triggerSets.Add(2);
                tempTrigger.triggerSets.Add(3);

                //Cluster Missiles at 85%
                TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck5 = new TriggerConditionUnitHealthCheck();
                tempTriggerConditionUnitHealthCheck5.updateSelectedIDs = true;
                tempTriggerConditionUnitHealthCheck5.triggerUpdateSelectedIDs.entireMap = true;
                tempTriggerConditionUnitHealthCheck5.triggerUpdateSelectedIDs.matchType = true;
                tempTriggerConditionUnitHealthCheck5.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerConditionUnitHealthCheck5.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                tempTriggerConditionUnitHealthCheck5.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTriggerConditionUnitHealthCheck5.healthPercent = 0.85f;
                tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck5);

                TriggerResultUseFAbility tempTriggerResultUseFAbility4 = new TriggerResultUseFAbility();
                tempTriggerResultUseFAbility4.updateSelectedIDs = true;
                tempTriggerResultUseFAbility4.triggerUpdateSelectedIDs.entireMap = true;
                tempTriggerResultUseFAbility4.triggerUpdateSelectedIDs.matchType = true;
                tempTriggerResultUseFAbility4.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResultUseFAbility4.triggerUpdateSelectedIDs.unitTypes.Add("FClusterMissile1");
                tempTriggerResultUseFAbility4.triggerUpdateSelectedIDs.owners.Add("enemy1");
                // limitedNumber is false, and it is set only on the two cluster-missile selectors.
                tempTriggerResultUseFAbility4.triggerUpdateSelectedIDs.limitedNumber = false;
                tempTriggerResultUseFAbility4.displayAreaCircle = true;
                tempTriggerResultUseFAbility4.areaCircleRadius = 100000.0f;
                tempTriggerResultUseFAbility4.areaCircleTimer = 15;
                tempTriggerResultUseFAbility4.growthTime = 2;
                tempTriggerResultUseFAbility4.fadeOutTime = 3;
                tempTriggerResultUseFAbility4.markerColor = new Vector3(1.0f, 0.0f, 0.0f);
                // The target is the nearest significant player group, with a group threshold of
                // 1000 and a random spread of 200,000 around it. The 100,000 red marker circle is
                // half the size of that spread.
                tempTriggerResultUseFAbility4.targetNearestSignificantGroup = true;
                tempTriggerResultUseFAbility4.targetGroupThreshold = 1000;
                tempTriggerResultUseFAbility4.randomPositionRange = 200000;
                tempTriggerResultUseFAbility4.targetPlayers.Add("player");
                tempTrigger.results.Add(tempTriggerResultUseFAbility4);

                TriggerResultDisplayMessagePanel tempTriggerResultDisplayMessagePanel4 = new TriggerResultDisplayMessagePanel();
                tempTriggerResultDisplayMessagePanel4.Init(inGame); //Has to be initialized
                tempTriggerResultDisplayMessagePanel4.titleString = "Flagship Boss";
                tempTriggerResultDisplayMessagePanel4.messageString = ""; //Enter your message text here.  Each new line is a new paragraph.
                tempTriggerResultDisplayMessagePanel4.imageString = "[image][18][7.0][Pirate4][n][L][.025]\n "; //MUST ADD SPACE AT THE END OR IT WON'T DISPLAY!, [n] will forces a new line before the image, you can change the [.025] to something else to resize it if you wish
                tempTriggerResultDisplayMessagePanel4.buttonString = "Close";
                tempTriggerResultDisplayMessagePanel4.scale = 1.0f;
                tempTriggerResultDisplayMessagePanel4.typeText = false;
                tempTriggerResultDisplayMessagePanel4.typingSpeed = 90;
                // Boss panels from this point on use timeRemaining 5 instead of the intro's 7.
                tempTriggerResultDisplayMessagePanel4.timeRemaining = 5;
                tempTriggerResultDisplayMessagePanel4.fontSize = 0.9f;
                tempTriggerResultDisplayMessagePanel4.fontType = 2;
                tempTriggerResultDisplayMessagePanel4.infiniteTime = false;
                tempTriggerResultDisplayMessagePanel4.heightScale = 0.575f;
                tempTriggerResultDisplayMessagePanel4.widthScale = 0.5f;
                tempTriggerResultDisplayMessagePanel4.textColor = new Color(241, 227, 159, 255);
                tempTriggerResultDisplayMessagePanel4.bottomMargin = 0.0f;
                tempTriggerResultDisplayMessagePanel4.bottomMargin2 = 0.025f;
                tempTriggerResultDisplayMessagePanel4.topMargin = 0.085f;
                tempTriggerResultDisplayMessagePanel4.topMargin2 = 0.0f;
                tempTriggerResultDisplayMessagePanel4.textUsesBorders = false;
                tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel4);

                tempTriggerResultDisplayMessagePanel4 = new TriggerResultDisplayMessagePanel();
                tempTriggerResultDisplayMessagePanel4.Init(inGame); //Has to be initialized
                tempTriggerResultDisplayMessagePanel4.titleString = "";
                tempTriggerResultDisplayMessagePanel4.messageString = "Fire Cluster Missiles!"; //Enter your message text here.  Each new line is a new paragraph.
                tempTriggerResultDisplayMessagePanel4.buttonString = "Close";
                tempTriggerResultDisplayMessagePanel4.scale = 1.0f;
                tempTriggerResultDisplayMessagePanel4.typeText = false;
                tempTriggerResultDisplayMessagePanel4.typingSpeed = 90;
                tempTriggerResultDisplayMessagePanel4.timeRemaining = 5;
                tempTriggerResultDisplayMessagePanel4.fontSize = 1.0f;
                tempTriggerResultDisplayMessagePanel4.fontType = 2;
                tempTriggerResultDisplayMessagePanel4.infiniteTime = false;
                tempTriggerResultDisplayMessagePanel4.heightScale = 0.2f;
                tempTriggerResultDisplayMessagePanel4.widthScale = 0.75f;
                tempTriggerResultDisplayMessagePanel4.textColor = new Color(241, 227, 159, 255);
                tempTriggerResultDisplayMessagePanel4.bottomMargin = 0.0f;
                tempTriggerResultDisplayMessagePanel4.topMargin = 0.0f;
                tempTriggerResultDisplayMessagePanel4.backgroundOffset = new Vector2(0.1375f, 0.1875f);
                tempTriggerResultDisplayMessagePanel4.textUsesBorders = false;
                tempTriggerResultDisplayMessagePanel4.textScrollArrowScale = 0.0f;
                tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel4);

                triggers.Add(tempTrigger);

            }


            // *************************** boss speaks when hp is less than 75%, lays mines and gets a temporary armor buff ***********************************
            tempTrigger = new Trigger();
            // At the 0.75 health check, the boss panels and a 250,000 marker appear together with
            // a 15-second armorBuff of strength 0.0 on the flagship. The mines themselves come
            // from bossHealth75_2, which adds a 5-second timer to the same threshold.
            tempTrigger.idString = "bossHealth75";
            tempTrigger.triggerSets.Add(1);

            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerConditionUnitHealthCheck.healthPercent = 0.75f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck);

            TriggerResultDisplayMessagePanel tempTriggerResultDisplayMessagePanel3 = new TriggerResultDisplayMessagePanel();
            tempTriggerResultDisplayMessagePanel3.Init(inGame); //Has to be initialized
            tempTriggerResultDisplayMessagePanel3.titleString = "Flagship Boss";
            tempTriggerResultDisplayMessagePanel3.messageString = ""; //Enter your message text here.  Each new line is a new paragraph.
            tempTriggerResultDisplayMessagePanel3.imageString = "[image][18][7.0][Pirate4][n][L][.025]\n "; //MUST ADD SPACE AT THE END OR IT WON'T DISPLAY!, [n] will forces a new line before the image, you can change the [.025] to something else to resize it if you wish
            tempTriggerResultDisplayMessagePanel3.buttonString = "Close";
            tempTriggerResultDisplayMessagePanel3.scale = 1.0f;
            tempTriggerResultDisplayMessagePanel3.typeText = false;
            tempTriggerResultDisplayMessagePanel3.typingSpeed = 90;
            tempTriggerResultDisplayMessagePanel3.timeRemaining = 5;
            tempTriggerResultDisplayMessagePanel3.fontSize = 0.9f;
            tempTriggerResultDisplayMessagePanel3.fontType = 2;
            tempTriggerResultDisplayMessagePanel3.infiniteTime = false;
            tempTriggerResultDisplayMessagePanel3.heightScale = 0.575f;
            tempTriggerResultDisplayMessagePanel3.widthScale = 0.5f;
            tempTriggerResultDisplayMessagePanel3.textColor = new Color(241, 227, 159, 255);
            tempTriggerResultDisplayMessagePanel3.bottomMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel3.bottomMargin2 = 0.025f;
            tempTriggerResultDisplayMessagePanel3.topMargin = 0.085f;
            tempTriggerResultDisplayMessagePanel3.topMargin2 = 0.0f;
            tempTriggerResultDisplayMessagePanel3.textUsesBorders = false;
            tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel3);

            tempTriggerResultDisplayMessagePanel3 = new TriggerResultDisplayMessagePanel();
            tempTriggerResultDisplayMessagePanel3.Init(inGame); //Has to be initialized
            tempTriggerResultDisplayMessagePanel3.titleString = "";
            tempTriggerResultDisplayMessagePanel3.messageString = "Deploying emergency mines!"; //Enter your message text here.  Each new line is a new paragraph.
            tempTriggerResultDisplayMessagePanel3.buttonString = "Close";
            tempTriggerResultDisplayMessagePanel3.scale = 1.0f;
            tempTriggerResultDisplayMessagePanel3.typeText = false;
            tempTriggerResultDisplayMessagePanel3.typingSpeed = 90;
            tempTriggerResultDisplayMessagePanel3.timeRemaining = 5;
            tempTriggerResultDisplayMessagePanel3.fontSize = 1.0f;
            tempTriggerResultDisplayMessagePanel3.fontType = 2;
            tempTriggerResultDisplayMessagePanel3.infiniteTime = false;
            tempTriggerResultDisplayMessagePanel3.heightScale = 0.2f;
            tempTriggerResultDisplayMessagePanel3.widthScale = 0.75f;
            tempTriggerResultDisplayMessagePanel3.textColor = new Color(241, 227, 159, 255);
            tempTriggerResultDisplayMessagePanel3.bottomMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel3.topMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel3.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            tempTriggerResultDisplayMessagePanel3.textUsesBorders = false;
            tempTriggerResultDisplayMessagePanel3.textScrollArrowScale = 0.0f;
            tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel3);

            TriggerResultUseFAbility tempTriggerResultUseFAbility3 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility3.updateSelectedIDs = true;
            tempTriggerResultUseFAbility3.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility3.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility3.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility3.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility3.displayAreaCircle = true;
            tempTriggerResultUseFAbility3.areaCircleRadius = 250000.0f;
            tempTriggerResultUseFAbility3.areaCircleTimer = 15;
            tempTriggerResultUseFAbility3.growthTime = 2;
            tempTriggerResultUseFAbility3.fadeOutTime = 5;
            tempTriggerResultUseFAbility3.markerColor= new Vector3(1.0f, 0.0f, 0.0f);
            tempTriggerResultUseFAbility3.targetSelf = true;
            tempTriggerResultUseFAbility3.markerFollowsUnit = true;
            tempTriggerResultUseFAbility3.hasFollowTimeLimit = true;
            tempTriggerResultUseFAbility3.followTimeLimit = 8;
            tempTriggerResultUseFAbility3.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility3.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility3.abilityTypeString = "null";
            tempTrigger.results.Add(tempTriggerResultUseFAbility3);

            TriggerResultBuffUnits tempTriggerResultBuffUnits2 = new TriggerResultBuffUnits();
            tempTriggerResultBuffUnits2.updateSelectedIDs = true;
            tempTriggerResultBuffUnits2.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultBuffUnits2.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultBuffUnits2.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultBuffUnits2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultBuffUnits2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultBuffUnits2.buffType = "armorBuff";
            // Strength 0.0 with a 15-second buffMaxTime. The 50% and 25% phases repeat these
            // values, and the 66% and 33% phases use the same strength with 120 seconds.
            tempTriggerResultBuffUnits2.buffStrength = 0.0f;
            tempTriggerResultBuffUnits2.buffInfiniteTime = false;
            tempTriggerResultBuffUnits2.buffMaxTime = 15;
            tempTrigger.results.Add(tempTriggerResultBuffUnits2);

            triggers.Add(tempTrigger);

            //Follow-up mines
            tempTrigger = new Trigger();
            // Same threshold as bossHealth75 plus a 5-second timer, which splits the marker and
            // the mine drop that bossIntroSpawn keeps in one trigger. bossHealth50_2 and
            // bossHealth25_2 have the same shape.
            tempTrigger.idString = "bossHealth75_2";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck2 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck2.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck2.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck2.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck2.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerConditionUnitHealthCheck2.healthPercent = 0.75f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck2);

            TriggerConditionTimer tempTriggerConditionTimer2 = new TriggerConditionTimer();
            tempTriggerConditionTimer2.timeRemaining = 5;
            tempTriggerConditionTimer2.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer2);

            TriggerResultUseFAbility tempTriggerResultUseFAbility5 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility5.updateSelectedIDs = true;
            tempTriggerResultUseFAbility5.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility5.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility5.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility5.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility5.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility5.displayAreaCircle = false;
            tempTriggerResultUseFAbility5.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility5.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility5.abilityTypeString = "proximityMinesLarge1";
            tempTrigger.results.Add(tempTriggerResultUseFAbility5);

            triggers.Add(tempTrigger);



            // *************************** boss speaks when hp is less than 66%, calls reinforcements and holds position behind a mine perimeter ***********************************
            tempTrigger = new Trigger();
            // The 0.66 phase is spread over six triggers with that threshold: this one,
            // bossHealth66Timer, the three CTempMines triggers and bossHealth66Restore. This one
            // shows the panels, stops the flagship and sets holdPosition, applies the 120-second
            // armorBuff, pauses continuingMineSpawn, and brings reinforcements and money for
            // enemy1.
            tempTrigger.idString = "bossHealth66";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck3 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck3.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck3.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck3.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck3.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck3.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerConditionUnitHealthCheck3.healthPercent = 0.66f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck3);

            TriggerResultDisplayMessagePanel tempTriggerResultDisplayMessagePanel5 = new TriggerResultDisplayMessagePanel();
            tempTriggerResultDisplayMessagePanel5.Init(inGame); //Has to be initialized
            tempTriggerResultDisplayMessagePanel5.titleString = "Flagship Boss";
            tempTriggerResultDisplayMessagePanel5.messageString = ""; //Enter your message text here.  Each new line is a new paragraph.
            tempTriggerResultDisplayMessagePanel5.imageString = "[image][18][7.0][Pirate4][n][L][.025]\n "; //MUST ADD SPACE AT THE END OR IT WON'T DISPLAY!, [n] will forces a new line before the image, you can change the [.025] to something else to resize it if you wish
            tempTriggerResultDisplayMessagePanel5.buttonString = "Close";
            tempTriggerResultDisplayMessagePanel5.scale = 1.0f;
            tempTriggerResultDisplayMessagePanel5.typeText = false;
            tempTriggerResultDisplayMessagePanel5.typingSpeed = 90;
            tempTriggerResultDisplayMessagePanel5.timeRemaining = 5;
            tempTriggerResultDisplayMessagePanel5.fontSize = 0.9f;
            tempTriggerResultDisplayMessagePanel5.fontType = 2;
            tempTriggerResultDisplayMessagePanel5.infiniteTime = false;
            tempTriggerResultDisplayMessagePanel5.heightScale = 0.575f;
            tempTriggerResultDisplayMessagePanel5.widthScale = 0.5f;
            tempTriggerResultDisplayMessagePanel5.textColor = new Color(241, 227, 159, 255);
            tempTriggerResultDisplayMessagePanel5.bottomMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel5.bottomMargin2 = 0.025f;
            tempTriggerResultDisplayMessagePanel5.topMargin = 0.085f;
            tempTriggerResultDisplayMessagePanel5.topMargin2 = 0.0f;
            tempTriggerResultDisplayMessagePanel5.textUsesBorders = false;
            tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel5);

            tempTriggerResultDisplayMessagePanel5 = new TriggerResultDisplayMessagePanel();
            tempTriggerResultDisplayMessagePanel5.Init(inGame); //Has to be initialized
            tempTriggerResultDisplayMessagePanel5.titleString = "";
            // The \n splits the text into two paragraphs, which is why this panel uses heightScale
            // 0.3 instead of 0.2.
            tempTriggerResultDisplayMessagePanel5.messageString = "Calling Reinforcements!\nDeploying Temporary Mine Perimeter"; //Enter your message text here.  Each new line is a new paragraph.
            tempTriggerResultDisplayMessagePanel5.buttonString = "Close";
            tempTriggerResultDisplayMessagePanel5.scale = 1.0f;
            tempTriggerResultDisplayMessagePanel5.typeText = false;
            tempTriggerResultDisplayMessagePanel5.typingSpeed = 90;
            tempTriggerResultDisplayMessagePanel5.timeRemaining = 5;
            tempTriggerResultDisplayMessagePanel5.fontSize = 1.0f;
            tempTriggerResultDisplayMessagePanel5.fontType = 2;
            tempTriggerResultDisplayMessagePanel5.infiniteTime = false;
            tempTriggerResultDisplayMessagePanel5.heightScale = 0.3f;
            tempTriggerResultDisplayMessagePanel5.widthScale = 0.75f;
            tempTriggerResultDisplayMessagePanel5.textColor = new Color(241, 227, 159, 255);
            tempTriggerResultDisplayMessagePanel5.bottomMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel5.topMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel5.backgroundOffset = new Vector2(0.1375f, 0.13749999f);
            tempTriggerResultDisplayMessagePanel5.textUsesBorders = false;
            tempTriggerResultDisplayMessagePanel5.textScrollArrowScale = 0.0f;
            tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel5);

            TriggerResultBuffUnits tempTriggerResultBuffUnits6 = new TriggerResultBuffUnits();
            tempTriggerResultBuffUnits6.updateSelectedIDs = true;
            tempTriggerResultBuffUnits6.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultBuffUnits6.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultBuffUnits6.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultBuffUnits6.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultBuffUnits6.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultBuffUnits6.buffType = "armorBuff";
            tempTriggerResultBuffUnits6.buffStrength = 0.0f;
            // This 120 matches the countdown in bossHealth66Timer and the timer in
            // bossHealth66Restore. Change all three together, or the displayed countdown and the
            // restore will no longer line up with the buff.
            tempTriggerResultBuffUnits6.buffInfiniteTime = false;
            tempTriggerResultBuffUnits6.buffMaxTime = 120;
            tempTrigger.results.Add(tempTriggerResultBuffUnits6);

            TriggerResultSetUnitStance tempTriggerResultSetUnitStance3 = new TriggerResultSetUnitStance();
            tempTriggerResultSetUnitStance3.updateSelectedIDs = true;
            tempTriggerResultSetUnitStance3.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultSetUnitStance3.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultSetUnitStance3.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultSetUnitStance3.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultSetUnitStance3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultSetUnitStance3.stance = "holdPosition";
            tempTrigger.results.Add(tempTriggerResultSetUnitStance3);

            TriggerResultOrderUnits tempTriggerResultOrderUnits2 = new TriggerResultOrderUnits();
            // A stop order with clearMoveOrders, paired with the holdPosition stance set just
            // above.
            tempTriggerResultOrderUnits2.orderType = "stop";
            tempTriggerResultOrderUnits2.updateSelectedIDs = true;
            tempTriggerResultOrderUnits2.clearMoveOrders = true;
            tempTriggerResultOrderUnits2.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultOrderUnits2.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultOrderUnits2.triggerUpdateSelectedIDs.matchPlayer = true; ;
            tempTriggerResultOrderUnits2.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultOrderUnits2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResultOrderUnits2);


            // Satisfies continuingMineSpawn and sets its continuing status to false, which halts
            // the small-mine cycle for this phase. bossHealth66Restore sets it back to true.
            TriggerResultSatisfyTrigger tempTriggerResultSatisfyTrigger3 = new TriggerResultSatisfyTrigger();
            tempTriggerResultSatisfyTrigger3.triggerStrings.Add("continuingMineSpawn");
            tempTriggerResultSatisfyTrigger3.changeContinuingStatus = true;
            tempTriggerResultSatisfyTrigger3.newContinuingStatus = false;
            tempTrigger.results.Add(tempTriggerResultSatisfyTrigger3);

            // Reinforcements come through the extra portal at (-1,000,000, 0, 1,600,000). position
            // and fleetPortalPosition hold the same value in every spawn entry of this phase. The
            // base wave is 3 UFighterGroup, 2 frigate1GroupU, 3 UHeavyFighterGroup and 1
            // CommandShip.
            TriggerResultSpawnUnits tempTriggerResultSpawnUnits = new TriggerResultSpawnUnits();
            tempTriggerResultSpawnUnits.currentSystemID = 0;
            tempTriggerResultSpawnUnits.number = 3;
            tempTriggerResultSpawnUnits.position = new Vector3(-1000000, 0, 1600000);
            tempTriggerResultSpawnUnits.owner = "enemy1";
            tempTriggerResultSpawnUnits.type = "UFighterGroup";
            tempTriggerResultSpawnUnits.spawnInFleetPortal = true;
            tempTriggerResultSpawnUnits.fleetPortalPosition = new Vector3(-1000000, 0, 1600000);
            // timeToExitPortal is 3 on every spawn entry in this method.
            tempTriggerResultSpawnUnits.timeToExitPortal = 3;
            tempTrigger.results.Add(tempTriggerResultSpawnUnits);

            tempTriggerResultSpawnUnits = new TriggerResultSpawnUnits();
            tempTriggerResultSpawnUnits.currentSystemID = 0;
            tempTriggerResultSpawnUnits.number = 2;
            tempTriggerResultSpawnUnits.position = new Vector3(-1000000, 0, 1600000);
            tempTriggerResultSpawnUnits.owner = "enemy1";
            tempTriggerResultSpawnUnits.type = "frigate1GroupU";
            tempTriggerResultSpawnUnits.spawnInFleetPortal = true;
            tempTriggerResultSpawnUnits.fleetPortalPosition = new Vector3(-1000000, 0, 1600000);
            tempTriggerResultSpawnUnits.timeToExitPortal = 3;
            tempTrigger.results.Add(tempTriggerResultSpawnUnits);

            tempTriggerResultSpawnUnits = new TriggerResultSpawnUnits();
            tempTriggerResultSpawnUnits.currentSystemID = 0;
            tempTriggerResultSpawnUnits.number = 3;
            tempTriggerResultSpawnUnits.position = new Vector3(-1000000, 0, 1600000);
            tempTriggerResultSpawnUnits.owner = "enemy1";
            tempTriggerResultSpawnUnits.type = "UHeavyFighterGroup";
            tempTriggerResultSpawnUnits.spawnInFleetPortal = true;
            tempTriggerResultSpawnUnits.fleetPortalPosition = new Vector3(-1000000, 0, 1600000);
            tempTriggerResultSpawnUnits.timeToExitPortal = 3;
            tempTrigger.results.Add(tempTriggerResultSpawnUnits);

            tempTriggerResultSpawnUnits = new TriggerResultSpawnUnits();
            tempTriggerResultSpawnUnits.currentSystemID = 0;
            tempTriggerResultSpawnUnits.number = 1;
            tempTriggerResultSpawnUnits.position = new Vector3(-1000000, 0, 1600000);
            tempTriggerResultSpawnUnits.owner = "enemy1";
            tempTriggerResultSpawnUnits.type = "CommandShip";
            tempTriggerResultSpawnUnits.spawnInFleetPortal = true;
            tempTriggerResultSpawnUnits.fleetPortalPosition = new Vector3(-1000000, 0, 1600000);
            tempTriggerResultSpawnUnits.timeToExitPortal = 3;
            tempTrigger.results.Add(tempTriggerResultSpawnUnits);

            // enemy1 gets 50,000 ore and 50,000 credits in this phase on every difficulty.
            TriggerResultGiveMoney tempTriggerResultGiveMoney10 = new TriggerResultGiveMoney();
            tempTriggerResultGiveMoney10.player = "enemy1";
            tempTriggerResultGiveMoney10.ore = 50000;
            tempTriggerResultGiveMoney10.credits = 50000;
            tempTrigger.results.Add(tempTriggerResultGiveMoney10);

            // Normal adds 2 UFighterGroup, 1 frigate3GroupU and 10,000 of each resource. Hard adds
            // the same plus 1 frigate4GroupU. Totals on hard: 5 UFighterGroup, 4 frigate groups, 3
            // UHeavyFighterGroup, 1 CommandShip and 60,000 of each resource.
            if (inGame.campaignData.difficulty == "normal")
            {
                tempTriggerResultSpawnUnits = new TriggerResultSpawnUnits();
                tempTriggerResultSpawnUnits.currentSystemID = 0;
                tempTriggerResultSpawnUnits.number = 2;
                tempTriggerResultSpawnUnits.position = new Vector3(-1000000, 0, 1600000);
                tempTriggerResultSpawnUnits.owner = "enemy1";
                tempTriggerResultSpawnUnits.type = "UFighterGroup";
                tempTriggerResultSpawnUnits.spawnInFleetPortal = true;
                tempTriggerResultSpawnUnits.fleetPortalPosition = new Vector3(-1000000, 0, 1600000);
                tempTriggerResultSpawnUnits.timeToExitPortal = 3;
                tempTrigger.results.Add(tempTriggerResultSpawnUnits);

                tempTriggerResultSpawnUnits = new TriggerResultSpawnUnits();
                tempTriggerResultSpawnUnits.currentSystemID = 0;
                tempTriggerResultSpawnUnits.number = 1;
                tempTriggerResultSpawnUnits.position = new Vector3(-1000000, 0, 1600000);
                tempTriggerResultSpawnUnits.owner = "enemy1";
                tempTriggerResultSpawnUnits.type = "frigate3GroupU";
                tempTriggerResultSpawnUnits.spawnInFleetPortal = true;
                tempTriggerResultSpawnUnits.fleetPortalPosition = new Vector3(-1000000, 0, 1600000);
                tempTriggerResultSpawnUnits.timeToExitPortal = 3;
                tempTrigger.results.Add(tempTriggerResultSpawnUnits);

                tempTriggerResultGiveMoney10 = new TriggerResultGiveMoney();
                tempTriggerResultGiveMoney10.player = "enemy1";
                tempTriggerResultGiveMoney10.ore = 10000;
                tempTriggerResultGiveMoney10.credits = 10000;
                tempTrigger.results.Add(tempTriggerResultGiveMoney10);
            }

            if (inGame.campaignData.difficulty == "hard")
            {
                tempTriggerResultSpawnUnits = new TriggerResultSpawnUnits();
                tempTriggerResultSpawnUnits.currentSystemID = 0;
                tempTriggerResultSpawnUnits.number = 2;
                tempTriggerResultSpawnUnits.position = new Vector3(-1000000, 0, 1600000);
                tempTriggerResultSpawnUnits.owner = "enemy1";
                tempTriggerResultSpawnUnits.type = "UFighterGroup";
                tempTriggerResultSpawnUnits.spawnInFleetPortal = true;
                tempTriggerResultSpawnUnits.fleetPortalPosition = new Vector3(-1000000, 0, 1600000);
                tempTriggerResultSpawnUnits.timeToExitPortal = 3;
                tempTrigger.results.Add(tempTriggerResultSpawnUnits);

                tempTriggerResultSpawnUnits = new TriggerResultSpawnUnits();
                tempTriggerResultSpawnUnits.currentSystemID = 0;
                tempTriggerResultSpawnUnits.number = 1;
                tempTriggerResultSpawnUnits.position = new Vector3(-1000000, 0, 1600000);
                tempTriggerResultSpawnUnits.owner = "enemy1";
                tempTriggerResultSpawnUnits.type = "frigate3GroupU";
                tempTriggerResultSpawnUnits.spawnInFleetPortal = true;
                tempTriggerResultSpawnUnits.fleetPortalPosition = new Vector3(-1000000, 0, 1600000);
                tempTriggerResultSpawnUnits.timeToExitPortal = 3;
                tempTrigger.results.Add(tempTriggerResultSpawnUnits);

                tempTriggerResultSpawnUnits = new TriggerResultSpawnUnits();
                tempTriggerResultSpawnUnits.currentSystemID = 0;
                tempTriggerResultSpawnUnits.number = 1;
                tempTriggerResultSpawnUnits.position = new Vector3(-1000000, 0, 1600000);
                tempTriggerResultSpawnUnits.owner = "enemy1";
                tempTriggerResultSpawnUnits.type = "frigate4GroupU";
                tempTriggerResultSpawnUnits.spawnInFleetPortal = true;
                tempTriggerResultSpawnUnits.fleetPortalPosition = new Vector3(-1000000, 0, 1600000);
                tempTriggerResultSpawnUnits.timeToExitPortal = 3;
                tempTrigger.results.Add(tempTriggerResultSpawnUnits);

                tempTriggerResultGiveMoney10 = new TriggerResultGiveMoney();
                tempTriggerResultGiveMoney10.player = "enemy1";
                tempTriggerResultGiveMoney10.ore = 10000;
                tempTriggerResultGiveMoney10.credits = 10000;
                tempTrigger.results.Add(tempTriggerResultGiveMoney10);
            }

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Shows a 120-second countdown titled "Boss Invulnerability" when the 0.66 check
            // passes. It is a separate trigger with the same threshold instead of another result
            // on bossHealth66.
            tempTrigger.idString = "bossHealth66Timer";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck6 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck6.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck6.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck6.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck6.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck6.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck6.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerConditionUnitHealthCheck6.healthPercent = 0.66f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck6);

            TriggerResultDisplayWaveInfo tempTriggerResultDisplayWaveInfo = new TriggerResultDisplayWaveInfo();
            tempTriggerResultDisplayWaveInfo.Init(inGame);
            tempTriggerResultDisplayWaveInfo.titleString = "Boss Invulnerability";
            tempTriggerResultDisplayWaveInfo.messageString = "";
            tempTriggerResultDisplayWaveInfo.buttonString = "Close";
            tempTriggerResultDisplayWaveInfo.scale = 1.15f;
            tempTriggerResultDisplayWaveInfo.typeText = false;
            tempTriggerResultDisplayWaveInfo.typingSpeed = 90;
            tempTriggerResultDisplayWaveInfo.timeRemaining = 120;
            tempTriggerResultDisplayWaveInfo.fontSize = 1.25f;
            tempTriggerResultDisplayWaveInfo.fontType = 2;
            tempTriggerResultDisplayWaveInfo.infiniteTime = false;
            tempTriggerResultDisplayWaveInfo.heightScale = 0.2f;
            tempTriggerResultDisplayWaveInfo.showTimer = true;
            tempTriggerResultDisplayWaveInfo.textColor = new Color(255, 255, 255, 255);
            // The countdown is placed at screen position (0.8, 0.0) with message dimensions (0.2,
            // 0.675), and both countdowns in this method use these values.
            tempTriggerResultDisplayWaveInfo.screenPosition = new Vector2(0.8f, 0.0f);
            tempTriggerResultDisplayWaveInfo.messageDimensions = new Vector2(0.2f, 0.675f);
            tempTrigger.results.Add(tempTriggerResultDisplayWaveInfo);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Lays the first temporary mine ring right at the threshold: a 280,000 marker that
            // lasts 20 seconds and follows the flagship for 6, then proximityMinesLarge1T.
            // bossHealth66CTempMines, which supplies the repeating ring, waits for this trigger to
            // complete.
            tempTrigger.idString = "bossHealth66CTempMinesD";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck7 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck7.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck7.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck7.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck7.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck7.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck7.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerConditionUnitHealthCheck7.healthPercent = 0.66f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck7);

            TriggerResultUseFAbility tempTriggerResultUseFAbility9 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility9.updateSelectedIDs = true;
            tempTriggerResultUseFAbility9.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility9.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility9.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility9.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility9.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility9.displayAreaCircle = true;
            tempTriggerResultUseFAbility9.areaCircleRadius = 280000.0f;
            tempTriggerResultUseFAbility9.areaCircleTimer = 20;
            tempTriggerResultUseFAbility9.growthTime = 2;
            tempTriggerResultUseFAbility9.fadeOutTime = 7;
            tempTriggerResultUseFAbility9.markerColor = new Vector3(1.0f, 0.0f, 0.0f);
            tempTriggerResultUseFAbility9.targetSelf = true;
            tempTriggerResultUseFAbility9.markerFollowsUnit = true;
            tempTriggerResultUseFAbility9.hasFollowTimeLimit = true;
            tempTriggerResultUseFAbility9.followTimeLimit = 6;
            tempTriggerResultUseFAbility9.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility9.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility9.abilityTypeString = "null";
            tempTrigger.results.Add(tempTriggerResultUseFAbility9);

            tempTriggerResultUseFAbility9 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility9.updateSelectedIDs = true;
            tempTriggerResultUseFAbility9.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility9.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility9.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility9.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility9.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility9.displayAreaCircle = false;
            tempTriggerResultUseFAbility9.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility9.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility9.abilityTypeString = "proximityMinesLarge1T";
            tempTrigger.results.Add(tempTriggerResultUseFAbility9);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Has no results. It completes one timer second after the 0.66 check, which gives
            // bossHealth66CTempMinesD2 a start point separate from the mine cycle.
            tempTrigger.idString = "bossHealth66CTempMinesDT";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck9 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck9.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck9.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck9.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck9.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck9.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck9.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerConditionUnitHealthCheck9.healthPercent = 0.66f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck9);

            TriggerConditionTimer tempTriggerConditionTimer4 = new TriggerConditionTimer();
            tempTriggerConditionTimer4.timeRemaining = 1;
            tempTriggerConditionTimer4.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer4);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Repeats a marker on a 15-second timer once bossHealth66CTempMinesDT has completed: a
            // 280,000 circle for 17 seconds that follows for 8. The "null" ability string makes it
            // a marker-only entry, and the mines come from bossHealth66CTempMines on its own
            // 15-second cycle.
            tempTrigger.idString = "bossHealth66CTempMinesD2";
            tempTrigger.isContinuing = true;
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionTriggersCompleted tempTriggerConditionTriggersCompleted6 = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted6.triggerStrings.Add("bossHealth66CTempMinesDT");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted6);

            TriggerConditionTimer tempTriggerConditionTimer3 = new TriggerConditionTimer();
            tempTriggerConditionTimer3.timeRemaining = 15;
            tempTriggerConditionTimer3.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer3);

            TriggerResultUseFAbility tempTriggerResultUseFAbility8 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility8.updateSelectedIDs = true;
            tempTriggerResultUseFAbility8.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility8.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility8.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility8.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility8.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility8.displayAreaCircle = true;
            tempTriggerResultUseFAbility8.areaCircleRadius = 280000.0f;
            // 17 here against 20 on the first ring's marker. The repeating markers are shorter
            // than the first one.
            tempTriggerResultUseFAbility8.areaCircleTimer = 17;
            tempTriggerResultUseFAbility8.growthTime = 2;
            tempTriggerResultUseFAbility8.fadeOutTime = 7;
            tempTriggerResultUseFAbility8.markerColor= new Vector3(1.0f, 0.0f, 0.0f);
            tempTriggerResultUseFAbility8.targetSelf = true;
            tempTriggerResultUseFAbility8.markerFollowsUnit = true;
            tempTriggerResultUseFAbility8.hasFollowTimeLimit = true;
            tempTriggerResultUseFAbility8.followTimeLimit = 8;
            tempTriggerResultUseFAbility8.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility8.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility8.abilityTypeString = "null";
            tempTrigger.results.Add(tempTriggerResultUseFAbility8);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Repeats proximityMinesLarge1T on a 15-second timer once bossHealth66CTempMinesD has
            // completed. bossHealth66Restore sets its continuing status to false.
            tempTrigger.idString = "bossHealth66CTempMines";
            tempTrigger.isContinuing = true;
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerConditionTriggersCompleted5 = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted5.triggerStrings.Add("bossHealth66CTempMinesD");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted5);

            TriggerConditionTimer tempTriggerConditionTimer5 = new TriggerConditionTimer();
            tempTriggerConditionTimer5.timeRemaining = 15;
            tempTriggerConditionTimer5.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer5);

            TriggerResultUseFAbility tempTriggerResultUseFAbility6 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility6.updateSelectedIDs = true;
            tempTriggerResultUseFAbility6.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility6.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility6.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility6.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility6.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility6.displayAreaCircle = false;
            tempTriggerResultUseFAbility6.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility6.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility6.abilityTypeString = "proximityMinesLarge1T";
            tempTrigger.results.Add(tempTriggerResultUseFAbility6);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Runs 120 timer seconds after the 0.66 check and undoes the phase. It sets the
            // aggressive stance, sets continuingMineSpawn back to continuing, names
            // makeFlagshipAggressive with satisfyTarget false, and sets both repeating
            // temporary-mine triggers to non-continuing.
            tempTrigger.idString = "bossHealth66Restore";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck4 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck4.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck4.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck4.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck4.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck4.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck4.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerConditionUnitHealthCheck4.healthPercent = 0.66f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck4);

            TriggerConditionTimer tempTriggerConditionTimer6 = new TriggerConditionTimer();
            tempTriggerConditionTimer6.timeRemaining = 120;
            tempTriggerConditionTimer6.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer6);

            TriggerResultSetUnitStance tempTriggerResultSetUnitStance5 = new TriggerResultSetUnitStance();
            tempTriggerResultSetUnitStance5.updateSelectedIDs = true;
            tempTriggerResultSetUnitStance5.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultSetUnitStance5.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultSetUnitStance5.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultSetUnitStance5.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultSetUnitStance5.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultSetUnitStance5.stance = "aggressive";
            tempTrigger.results.Add(tempTriggerResultSetUnitStance5);

            tempTriggerResultSatisfyTrigger3 = new TriggerResultSatisfyTrigger();
            tempTriggerResultSatisfyTrigger3.triggerStrings.Add("continuingMineSpawn");
            // This entry differs from the pause entry in bossHealth66 in setting satisfyTarget
            // false and newContinuingStatus true.
            tempTriggerResultSatisfyTrigger3.satisfyTarget = false;
            tempTriggerResultSatisfyTrigger3.changeContinuingStatus = true;
            tempTriggerResultSatisfyTrigger3.newContinuingStatus = true;
            tempTrigger.results.Add(tempTriggerResultSatisfyTrigger3);

            tempTriggerResultSatisfyTrigger3 = new TriggerResultSatisfyTrigger();
            tempTriggerResultSatisfyTrigger3.triggerStrings.Add("makeFlagshipAggressive");
            tempTriggerResultSatisfyTrigger3.satisfyTarget = false;
            tempTrigger.results.Add(tempTriggerResultSatisfyTrigger3);

            tempTriggerResultSatisfyTrigger3 = new TriggerResultSatisfyTrigger();
            // One satisfy result can name several triggers, and this one stops both the mine cycle
            // and the marker cycle of the 66% phase.
            tempTriggerResultSatisfyTrigger3.triggerStrings.Add("bossHealth66CTempMines");
            tempTriggerResultSatisfyTrigger3.triggerStrings.Add("bossHealth66CTempMinesD2");
            tempTriggerResultSatisfyTrigger3.changeContinuingStatus = true;
            tempTriggerResultSatisfyTrigger3.newContinuingStatus = false;
            tempTrigger.results.Add(tempTriggerResultSatisfyTrigger3);

            triggers.Add(tempTrigger);

            

            tempTrigger = new Trigger();
            // Same shape as the 75% pair: the panels, a 250,000 marker and a 15-second
            // zero-strength armorBuff here, with the proximityMinesLarge1 drop in bossHealth50_2
            // after a 5-second timer. The 50% phase has no reinforcements, no stance change and no
            // pause of continuingMineSpawn.
            tempTrigger.idString = "bossHealth50";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck8 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck8.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck8.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck8.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck8.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck8.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck8.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerConditionUnitHealthCheck8.healthPercent = 0.50f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck8);

            TriggerResultDisplayMessagePanel tempTriggerResultDisplayMessagePanel8 = new TriggerResultDisplayMessagePanel();
            tempTriggerResultDisplayMessagePanel8.Init(inGame); //Has to be initialized
            tempTriggerResultDisplayMessagePanel8.titleString = "Flagship Boss";
            tempTriggerResultDisplayMessagePanel8.messageString = ""; //Enter your message text here.  Each new line is a new paragraph.
            tempTriggerResultDisplayMessagePanel8.imageString = "[image][18][7.0][Pirate4][n][L][.025]\n "; //MUST ADD SPACE AT THE END OR IT WON'T DISPLAY!, [n] will forces a new line before the image, you can change the [.025] to something else to resize it if you wish
            tempTriggerResultDisplayMessagePanel8.buttonString = "Close";
            tempTriggerResultDisplayMessagePanel8.scale = 1.0f;
            tempTriggerResultDisplayMessagePanel8.typeText = false;
            tempTriggerResultDisplayMessagePanel8.typingSpeed = 90;
            tempTriggerResultDisplayMessagePanel8.timeRemaining = 5;
            tempTriggerResultDisplayMessagePanel8.fontSize = 0.9f;
            tempTriggerResultDisplayMessagePanel8.fontType = 2;
            tempTriggerResultDisplayMessagePanel8.infiniteTime = false;
            tempTriggerResultDisplayMessagePanel8.heightScale = 0.575f;
            tempTriggerResultDisplayMessagePanel8.widthScale = 0.5f;
            tempTriggerResultDisplayMessagePanel8.textColor = new Color(241, 227, 159, 255);
            tempTriggerResultDisplayMessagePanel8.bottomMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel8.bottomMargin2 = 0.025f;
            tempTriggerResultDisplayMessagePanel8.topMargin = 0.085f;
            tempTriggerResultDisplayMessagePanel8.topMargin2 = 0.0f;
            tempTriggerResultDisplayMessagePanel8.textUsesBorders = false;
            tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel8);

            tempTriggerResultDisplayMessagePanel8 = new TriggerResultDisplayMessagePanel();
            tempTriggerResultDisplayMessagePanel8.Init(inGame); //Has to be initialized
            tempTriggerResultDisplayMessagePanel8.titleString = "";
            tempTriggerResultDisplayMessagePanel8.messageString = "Deploying emergency mines!"; //Enter your message text here.  Each new line is a new paragraph.
            tempTriggerResultDisplayMessagePanel8.buttonString = "Close";
            tempTriggerResultDisplayMessagePanel8.scale = 1.0f;
            tempTriggerResultDisplayMessagePanel8.typeText = false;
            tempTriggerResultDisplayMessagePanel8.typingSpeed = 90;
            tempTriggerResultDisplayMessagePanel8.timeRemaining = 5;
            tempTriggerResultDisplayMessagePanel8.fontSize = 1.0f;
            tempTriggerResultDisplayMessagePanel8.fontType = 2;
            tempTriggerResultDisplayMessagePanel8.infiniteTime = false;
            tempTriggerResultDisplayMessagePanel8.heightScale = 0.2f;
            tempTriggerResultDisplayMessagePanel8.widthScale = 0.75f;
            tempTriggerResultDisplayMessagePanel8.textColor = new Color(241, 227, 159, 255);
            tempTriggerResultDisplayMessagePanel8.bottomMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel8.topMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel8.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            tempTriggerResultDisplayMessagePanel8.textUsesBorders = false;
            tempTriggerResultDisplayMessagePanel8.textScrollArrowScale = 0.0f;
            tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel8);

            TriggerResultUseFAbility tempTriggerResultUseFAbility10 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility10.updateSelectedIDs = true;
            tempTriggerResultUseFAbility10.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility10.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility10.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility10.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility10.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility10.displayAreaCircle = true;
            tempTriggerResultUseFAbility10.areaCircleRadius = 250000.0f;
            tempTriggerResultUseFAbility10.areaCircleTimer = 15;
            tempTriggerResultUseFAbility10.growthTime = 2;
            tempTriggerResultUseFAbility10.fadeOutTime = 5;
            tempTriggerResultUseFAbility10.markerColor = new Vector3(1.0f, 0.0f, 0.0f);
            tempTriggerResultUseFAbility10.targetSelf = true;
            tempTriggerResultUseFAbility10.markerFollowsUnit = true;
            tempTriggerResultUseFAbility10.hasFollowTimeLimit = true;
            tempTriggerResultUseFAbility10.followTimeLimit = 8;
            tempTriggerResultUseFAbility10.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility10.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility10.abilityTypeString = "null";
            tempTrigger.results.Add(tempTriggerResultUseFAbility10);

            TriggerResultBuffUnits tempTriggerResultBuffUnits7 = new TriggerResultBuffUnits();
            tempTriggerResultBuffUnits7.updateSelectedIDs = true;
            tempTriggerResultBuffUnits7.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultBuffUnits7.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultBuffUnits7.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultBuffUnits7.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultBuffUnits7.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultBuffUnits7.buffType = "armorBuff";
            tempTriggerResultBuffUnits7.buffStrength = 0.0f;
            tempTriggerResultBuffUnits7.buffInfiniteTime = false;
            tempTriggerResultBuffUnits7.buffMaxTime = 15;
            tempTrigger.results.Add(tempTriggerResultBuffUnits7);

            triggers.Add(tempTrigger);

            //Follow-up mines
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth50_2";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck10 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck10.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck10.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck10.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck10.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck10.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck10.triggerUpdateSelectedIDs.owners.Add("enemy1");
            // Same 0.50 threshold as bossHealth50, combined with the 5-second timer below.
            tempTriggerConditionUnitHealthCheck10.healthPercent = 0.50f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck10);

            TriggerConditionTimer tempTriggerConditionTimer7 = new TriggerConditionTimer();
            tempTriggerConditionTimer7.timeRemaining = 5;
            tempTriggerConditionTimer7.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer7);

            TriggerResultUseFAbility tempTriggerResultUseFAbility11 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility11.updateSelectedIDs = true;
            tempTriggerResultUseFAbility11.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility11.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility11.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility11.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility11.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility11.displayAreaCircle = false;
            tempTriggerResultUseFAbility11.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility11.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility11.abilityTypeString = "proximityMinesLarge1";
            tempTrigger.results.Add(tempTriggerResultUseFAbility11);

            triggers.Add(tempTrigger);



            tempTrigger = new Trigger();
            // A copy of the 0.66 phase at 0.33, under its own bossHealth33 trigger names. Apart
            // from the threshold and the names, the one change is the spawn point: reinforcements
            // here come through enemy1's main portal at (1,000,000, 0, -1,900,000) instead of the
            // extra portal.
            tempTrigger.idString = "bossHealth33";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck11 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck11.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck11.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck11.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck11.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck11.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck11.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerConditionUnitHealthCheck11.healthPercent = 0.33f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck11);

            TriggerResultDisplayMessagePanel tempTriggerResultDisplayMessagePanel11 = new TriggerResultDisplayMessagePanel();
            tempTriggerResultDisplayMessagePanel11.Init(inGame); //Has to be initialized
            tempTriggerResultDisplayMessagePanel11.titleString = "Flagship Boss";
            tempTriggerResultDisplayMessagePanel11.messageString = ""; //Enter your message text here.  Each new line is a new paragraph.
            tempTriggerResultDisplayMessagePanel11.imageString = "[image][18][7.0][Pirate4][n][L][.025]\n "; //MUST ADD SPACE AT THE END OR IT WON'T DISPLAY!, [n] will forces a new line before the image, you can change the [.025] to something else to resize it if you wish
            tempTriggerResultDisplayMessagePanel11.buttonString = "Close";
            tempTriggerResultDisplayMessagePanel11.scale = 1.0f;
            tempTriggerResultDisplayMessagePanel11.typeText = false;
            tempTriggerResultDisplayMessagePanel11.typingSpeed = 90;
            tempTriggerResultDisplayMessagePanel11.timeRemaining = 5;
            tempTriggerResultDisplayMessagePanel11.fontSize = 0.9f;
            tempTriggerResultDisplayMessagePanel11.fontType = 2;
            tempTriggerResultDisplayMessagePanel11.infiniteTime = false;
            tempTriggerResultDisplayMessagePanel11.heightScale = 0.575f;
            tempTriggerResultDisplayMessagePanel11.widthScale = 0.5f;
            tempTriggerResultDisplayMessagePanel11.textColor = new Color(241, 227, 159, 255);
            tempTriggerResultDisplayMessagePanel11.bottomMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel11.bottomMargin2 = 0.025f;
            tempTriggerResultDisplayMessagePanel11.topMargin = 0.085f;
            tempTriggerResultDisplayMessagePanel11.topMargin2 = 0.0f;
            tempTriggerResultDisplayMessagePanel11.textUsesBorders = false;
            tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel11);

            tempTriggerResultDisplayMessagePanel11 = new TriggerResultDisplayMessagePanel();
            tempTriggerResultDisplayMessagePanel11.Init(inGame); //Has to be initialized
            tempTriggerResultDisplayMessagePanel11.titleString = "";
            tempTriggerResultDisplayMessagePanel11.messageString = "Calling Reinforcements!\nDeploying Temporary Mine Perimeter"; //Enter your message text here.  Each new line is a new paragraph.
            tempTriggerResultDisplayMessagePanel11.buttonString = "Close";
            tempTriggerResultDisplayMessagePanel11.scale = 1.0f;
            tempTriggerResultDisplayMessagePanel11.typeText = false;
            tempTriggerResultDisplayMessagePanel11.typingSpeed = 90;
            tempTriggerResultDisplayMessagePanel11.timeRemaining = 5;
            tempTriggerResultDisplayMessagePanel11.fontSize = 1.0f;
            tempTriggerResultDisplayMessagePanel11.fontType = 2;
            tempTriggerResultDisplayMessagePanel11.infiniteTime = false;
            tempTriggerResultDisplayMessagePanel11.heightScale = 0.3f;
            tempTriggerResultDisplayMessagePanel11.widthScale = 0.75f;
            tempTriggerResultDisplayMessagePanel11.textColor = new Color(241, 227, 159, 255);
            tempTriggerResultDisplayMessagePanel11.bottomMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel11.topMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel11.backgroundOffset = new Vector2(0.1375f, 0.13749999f);
            tempTriggerResultDisplayMessagePanel11.textUsesBorders = false;
            tempTriggerResultDisplayMessagePanel11.textScrollArrowScale = 0.0f;
            tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel11);

            TriggerResultBuffUnits tempTriggerResultBuffUnits8 = new TriggerResultBuffUnits();
            tempTriggerResultBuffUnits8.updateSelectedIDs = true;
            tempTriggerResultBuffUnits8.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultBuffUnits8.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultBuffUnits8.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultBuffUnits8.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultBuffUnits8.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultBuffUnits8.buffType = "armorBuff";
            tempTriggerResultBuffUnits8.buffStrength = 0.0f;
            tempTriggerResultBuffUnits8.buffInfiniteTime = false;
            tempTriggerResultBuffUnits8.buffMaxTime = 120;
            tempTrigger.results.Add(tempTriggerResultBuffUnits8);

            TriggerResultSetUnitStance tempTriggerResultSetUnitStance8 = new TriggerResultSetUnitStance();
            tempTriggerResultSetUnitStance8.updateSelectedIDs = true;
            tempTriggerResultSetUnitStance8.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultSetUnitStance8.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultSetUnitStance8.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultSetUnitStance8.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultSetUnitStance8.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultSetUnitStance8.stance = "holdPosition";
            tempTrigger.results.Add(tempTriggerResultSetUnitStance8);

            TriggerResultOrderUnits tempTriggerResultOrderUnits3 = new TriggerResultOrderUnits();
            tempTriggerResultOrderUnits3.orderType = "stop";
            tempTriggerResultOrderUnits3.updateSelectedIDs = true;
            tempTriggerResultOrderUnits3.clearMoveOrders = true;
            tempTriggerResultOrderUnits3.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultOrderUnits3.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultOrderUnits3.triggerUpdateSelectedIDs.matchPlayer = true; ;
            tempTriggerResultOrderUnits3.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultOrderUnits3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempTriggerResultOrderUnits3);


            TriggerResultSatisfyTrigger tempTriggerResultSatisfyTrigger5 = new TriggerResultSatisfyTrigger();
            // Pauses the same shared continuingMineSpawn that bossHealth66 pauses, so the
            // small-mine cycle stops again for this phase.
            tempTriggerResultSatisfyTrigger5.triggerStrings.Add("continuingMineSpawn");
            tempTriggerResultSatisfyTrigger5.changeContinuingStatus = true;
            tempTriggerResultSatisfyTrigger5.newContinuingStatus = false;
            tempTrigger.results.Add(tempTriggerResultSatisfyTrigger5);

            TriggerResultSpawnUnits tempTriggerResultSpawnUnits2 = new TriggerResultSpawnUnits();
            tempTriggerResultSpawnUnits2.currentSystemID = 0;
            tempTriggerResultSpawnUnits2.number = 3;
            // Same counts as the 66% wave, with position and fleetPortalPosition again equal in
            // each entry.
            tempTriggerResultSpawnUnits2.position = new Vector3(1000000, 0, -1900000);
            tempTriggerResultSpawnUnits2.owner = "enemy1";
            tempTriggerResultSpawnUnits2.type = "UFighterGroup";
            tempTriggerResultSpawnUnits2.spawnInFleetPortal = true;
            tempTriggerResultSpawnUnits2.fleetPortalPosition = new Vector3(1000000, 0, -1900000);
            tempTriggerResultSpawnUnits2.timeToExitPortal = 3;
            tempTrigger.results.Add(tempTriggerResultSpawnUnits2);

            tempTriggerResultSpawnUnits2 = new TriggerResultSpawnUnits();
            tempTriggerResultSpawnUnits2.currentSystemID = 0;
            tempTriggerResultSpawnUnits2.number = 2;
            tempTriggerResultSpawnUnits2.position = new Vector3(1000000, 0, -1900000);
            tempTriggerResultSpawnUnits2.owner = "enemy1";
            tempTriggerResultSpawnUnits2.type = "frigate1GroupU";
            tempTriggerResultSpawnUnits2.spawnInFleetPortal = true;
            tempTriggerResultSpawnUnits2.fleetPortalPosition = new Vector3(1000000, 0, -1900000);
            tempTriggerResultSpawnUnits2.timeToExitPortal = 3;
            tempTrigger.results.Add(tempTriggerResultSpawnUnits2);

            tempTriggerResultSpawnUnits2 = new TriggerResultSpawnUnits();
            tempTriggerResultSpawnUnits2.currentSystemID = 0;
            tempTriggerResultSpawnUnits2.number = 3;
            tempTriggerResultSpawnUnits2.position = new Vector3(1000000, 0, -1900000);
            tempTriggerResultSpawnUnits2.owner = "enemy1";
            tempTriggerResultSpawnUnits2.type = "UHeavyFighterGroup";
            tempTriggerResultSpawnUnits2.spawnInFleetPortal = true;
            tempTriggerResultSpawnUnits2.fleetPortalPosition = new Vector3(1000000, 0, -1900000);
            tempTriggerResultSpawnUnits2.timeToExitPortal = 3;
            tempTrigger.results.Add(tempTriggerResultSpawnUnits2);

            tempTriggerResultSpawnUnits2 = new TriggerResultSpawnUnits();
            tempTriggerResultSpawnUnits2.currentSystemID = 0;
            tempTriggerResultSpawnUnits2.number = 1;
            tempTriggerResultSpawnUnits2.position = new Vector3(1000000, 0, -1900000);
            tempTriggerResultSpawnUnits2.owner = "enemy1";
            tempTriggerResultSpawnUnits2.type = "CommandShip";
            tempTriggerResultSpawnUnits2.spawnInFleetPortal = true;
            tempTriggerResultSpawnUnits2.fleetPortalPosition = new Vector3(1000000, 0, -1900000);
            tempTriggerResultSpawnUnits2.timeToExitPortal = 3;
            tempTrigger.results.Add(tempTriggerResultSpawnUnits2);

            TriggerResultGiveMoney tempTriggerResultGiveMoney11 = new TriggerResultGiveMoney();
            tempTriggerResultGiveMoney11.player = "enemy1";
            tempTriggerResultGiveMoney11.ore = 50000;
            // Another 50,000 of each resource for enemy1. Across both waves on hard, enemy1
            // receives 120,000 of each on top of its 50,000 start.
            tempTriggerResultGiveMoney11.credits = 50000;
            tempTrigger.results.Add(tempTriggerResultGiveMoney11);

            // Normal and hard add the same extras as in the 66% phase, with hard alone adding a
            // frigate4GroupU.
            if (inGame.campaignData.difficulty == "normal")
            {
                tempTriggerResultSpawnUnits2 = new TriggerResultSpawnUnits();
                tempTriggerResultSpawnUnits2.currentSystemID = 0;
                tempTriggerResultSpawnUnits2.number = 2;
                tempTriggerResultSpawnUnits2.position = new Vector3(1000000, 0, -1900000);
                tempTriggerResultSpawnUnits2.owner = "enemy1";
                tempTriggerResultSpawnUnits2.type = "UFighterGroup";
                tempTriggerResultSpawnUnits2.spawnInFleetPortal = true;
                tempTriggerResultSpawnUnits2.fleetPortalPosition = new Vector3(1000000, 0, -1900000);
                tempTriggerResultSpawnUnits2.timeToExitPortal = 3;
                tempTrigger.results.Add(tempTriggerResultSpawnUnits2);

                tempTriggerResultSpawnUnits2 = new TriggerResultSpawnUnits();
                tempTriggerResultSpawnUnits2.currentSystemID = 0;
                tempTriggerResultSpawnUnits2.number = 1;
                tempTriggerResultSpawnUnits2.position = new Vector3(1000000, 0, -1900000);
                tempTriggerResultSpawnUnits2.owner = "enemy1";
                tempTriggerResultSpawnUnits2.type = "frigate3GroupU";
                tempTriggerResultSpawnUnits2.spawnInFleetPortal = true;
                tempTriggerResultSpawnUnits2.fleetPortalPosition = new Vector3(1000000, 0, -1900000);
                tempTriggerResultSpawnUnits2.timeToExitPortal = 3;
                tempTrigger.results.Add(tempTriggerResultSpawnUnits2);

                tempTriggerResultGiveMoney11 = new TriggerResultGiveMoney();
                tempTriggerResultGiveMoney11.player = "enemy1";
                tempTriggerResultGiveMoney11.ore = 10000;
                tempTriggerResultGiveMoney11.credits = 10000;
                tempTrigger.results.Add(tempTriggerResultGiveMoney11);
            }

            if (inGame.campaignData.difficulty == "hard")
            {
                tempTriggerResultSpawnUnits2 = new TriggerResultSpawnUnits();
                tempTriggerResultSpawnUnits2.currentSystemID = 0;
                tempTriggerResultSpawnUnits2.number = 2;
                tempTriggerResultSpawnUnits2.position = new Vector3(1000000, 0, -1900000);
                tempTriggerResultSpawnUnits2.owner = "enemy1";
                tempTriggerResultSpawnUnits2.type = "UFighterGroup";
                tempTriggerResultSpawnUnits2.spawnInFleetPortal = true;
                tempTriggerResultSpawnUnits2.fleetPortalPosition = new Vector3(1000000, 0, -1900000);
                tempTriggerResultSpawnUnits2.timeToExitPortal = 3;
                tempTrigger.results.Add(tempTriggerResultSpawnUnits2);

                tempTriggerResultSpawnUnits2 = new TriggerResultSpawnUnits();
                tempTriggerResultSpawnUnits2.currentSystemID = 0;
                tempTriggerResultSpawnUnits2.number = 1;
                tempTriggerResultSpawnUnits2.position = new Vector3(1000000, 0, -1900000);
                tempTriggerResultSpawnUnits2.owner = "enemy1";
                tempTriggerResultSpawnUnits2.type = "frigate3GroupU";
                tempTriggerResultSpawnUnits2.spawnInFleetPortal = true;
                tempTriggerResultSpawnUnits2.fleetPortalPosition = new Vector3(1000000, 0, -1900000);
                tempTriggerResultSpawnUnits2.timeToExitPortal = 3;
                tempTrigger.results.Add(tempTriggerResultSpawnUnits2);

                tempTriggerResultSpawnUnits2 = new TriggerResultSpawnUnits();
                tempTriggerResultSpawnUnits2.currentSystemID = 0;
                tempTriggerResultSpawnUnits2.number = 1;
                tempTriggerResultSpawnUnits2.position = new Vector3(1000000, 0, -1900000);
                tempTriggerResultSpawnUnits2.owner = "enemy1";
                tempTriggerResultSpawnUnits2.type = "frigate4GroupU";
                tempTriggerResultSpawnUnits2.spawnInFleetPortal = true;
                tempTriggerResultSpawnUnits2.fleetPortalPosition = new Vector3(1000000, 0, -1900000);
                tempTriggerResultSpawnUnits2.timeToExitPortal = 3;
                tempTrigger.results.Add(tempTriggerResultSpawnUnits2);

                tempTriggerResultGiveMoney11 = new TriggerResultGiveMoney();
                tempTriggerResultGiveMoney11.player = "enemy1";
                tempTriggerResultGiveMoney11.ore = 10000;
                tempTriggerResultGiveMoney11.credits = 10000;
                tempTrigger.results.Add(tempTriggerResultGiveMoney11);
            }

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // The second 120-second countdown. It matches bossHealth33Restore's timer and the
            // 120-second buff in bossHealth33.
            tempTrigger.idString = "bossHealth33Timer";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck12 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck12.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck12.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck12.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck12.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck12.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck12.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerConditionUnitHealthCheck12.healthPercent = 0.33f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck12);

            TriggerResultDisplayWaveInfo tempTriggerResultDisplayWaveInfo2 = new TriggerResultDisplayWaveInfo();
            tempTriggerResultDisplayWaveInfo2.Init(inGame);
            tempTriggerResultDisplayWaveInfo2.titleString = "Boss Invulnerability";
            tempTriggerResultDisplayWaveInfo2.messageString = "";
            tempTriggerResultDisplayWaveInfo2.buttonString = "Close";
            tempTriggerResultDisplayWaveInfo2.scale = 1.15f;
            tempTriggerResultDisplayWaveInfo2.typeText = false;
            tempTriggerResultDisplayWaveInfo2.typingSpeed = 90;
            tempTriggerResultDisplayWaveInfo2.timeRemaining = 120;
            tempTriggerResultDisplayWaveInfo2.fontSize = 1.25f;
            tempTriggerResultDisplayWaveInfo2.fontType = 2;
            tempTriggerResultDisplayWaveInfo2.infiniteTime = false;
            tempTriggerResultDisplayWaveInfo2.heightScale = 0.2f;
            tempTriggerResultDisplayWaveInfo2.showTimer = true;
            tempTriggerResultDisplayWaveInfo2.textColor = new Color(255, 255, 255, 255);
            tempTriggerResultDisplayWaveInfo2.screenPosition = new Vector2(0.8f, 0.0f);
            tempTriggerResultDisplayWaveInfo2.messageDimensions = new Vector2(0.2f, 0.675f);
            tempTrigger.results.Add(tempTriggerResultDisplayWaveInfo2);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // The 0.33 counterpart of bossHealth66CTempMinesD, with the same 280,000 marker that
            // lasts 20 seconds and follows for 6.
            tempTrigger.idString = "bossHealth33CTempMinesD";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck13 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck13.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck13.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck13.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck13.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck13.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck13.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerConditionUnitHealthCheck13.healthPercent = 0.33f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck13);

            TriggerResultUseFAbility tempTriggerResultUseFAbility13 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility13.updateSelectedIDs = true;
            tempTriggerResultUseFAbility13.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility13.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility13.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility13.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility13.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility13.displayAreaCircle = true;
            tempTriggerResultUseFAbility13.areaCircleRadius = 280000.0f;
            tempTriggerResultUseFAbility13.areaCircleTimer = 20;
            tempTriggerResultUseFAbility13.growthTime = 2;
            tempTriggerResultUseFAbility13.fadeOutTime = 7;
            tempTriggerResultUseFAbility13.markerColor = new Vector3(1.0f, 0.0f, 0.0f);
            tempTriggerResultUseFAbility13.targetSelf = true;
            tempTriggerResultUseFAbility13.markerFollowsUnit = true;
            tempTriggerResultUseFAbility13.hasFollowTimeLimit = true;
            tempTriggerResultUseFAbility13.followTimeLimit = 6;
            tempTriggerResultUseFAbility13.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility13.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility13.abilityTypeString = "null";
            tempTrigger.results.Add(tempTriggerResultUseFAbility13);

            tempTriggerResultUseFAbility13 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility13.updateSelectedIDs = true;
            tempTriggerResultUseFAbility13.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility13.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility13.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility13.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility13.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility13.displayAreaCircle = false;
            tempTriggerResultUseFAbility13.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility13.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility13.abilityTypeString = "proximityMinesLarge1T";
            tempTrigger.results.Add(tempTriggerResultUseFAbility13);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // The completion point for bossHealth33CTempMinesD2, one timer second after the 0.33
            // check. It has no results.
            tempTrigger.idString = "bossHealth33CTempMinesDT";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck15 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck15.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck15.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck15.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck15.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck15.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck15.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerConditionUnitHealthCheck15.healthPercent = 0.33f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck15);

            TriggerConditionTimer tempTriggerConditionTimer8 = new TriggerConditionTimer();
            tempTriggerConditionTimer8.timeRemaining = 1;
            tempTriggerConditionTimer8.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer8);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Repeating 280,000 marker on a 15-second timer for the 0.33 phase, stopped by
            // bossHealth33Restore.
            tempTrigger.idString = "bossHealth33CTempMinesD2";
            tempTrigger.isContinuing = true;
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionTriggersCompleted tempTriggerConditionTriggersCompleted7 = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted7.triggerStrings.Add("bossHealth33CTempMinesDT");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted7);

            TriggerConditionTimer tempTriggerConditionTimer9 = new TriggerConditionTimer();
            tempTriggerConditionTimer9.timeRemaining = 15;
            tempTriggerConditionTimer9.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer9);

            TriggerResultUseFAbility tempTriggerResultUseFAbility14 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility14.updateSelectedIDs = true;
            tempTriggerResultUseFAbility14.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility14.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility14.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility14.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility14.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility14.displayAreaCircle = true;
            tempTriggerResultUseFAbility14.areaCircleRadius = 280000.0f;
            tempTriggerResultUseFAbility14.areaCircleTimer = 17;
            tempTriggerResultUseFAbility14.growthTime = 2;
            tempTriggerResultUseFAbility14.fadeOutTime = 7;
            tempTriggerResultUseFAbility14.markerColor= new Vector3(1.0f, 0.0f, 0.0f);
            tempTriggerResultUseFAbility14.targetSelf = true;
            tempTriggerResultUseFAbility14.markerFollowsUnit = true;
            tempTriggerResultUseFAbility14.hasFollowTimeLimit = true;
            tempTriggerResultUseFAbility14.followTimeLimit = 8;
            tempTriggerResultUseFAbility14.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility14.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility14.abilityTypeString = "null";
            tempTrigger.results.Add(tempTriggerResultUseFAbility14);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Repeats proximityMinesLarge1T on a 15-second timer once bossHealth33CTempMinesD has
            // completed, until bossHealth33Restore sets it to non-continuing.
            tempTrigger.idString = "bossHealth33CTempMines";
            tempTrigger.isContinuing = true;
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionTriggersCompleted tempTriggerConditionTriggersCompleted8 = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted8.triggerStrings.Add("bossHealth33CTempMinesD");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted8);

            TriggerConditionTimer tempTriggerConditionTimer10 = new TriggerConditionTimer();
            tempTriggerConditionTimer10.timeRemaining = 15;
            tempTriggerConditionTimer10.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer10);

            TriggerResultUseFAbility tempTriggerResultUseFAbility12 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility12.updateSelectedIDs = true;
            tempTriggerResultUseFAbility12.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility12.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility12.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility12.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility12.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility12.displayAreaCircle = false;
            tempTriggerResultUseFAbility12.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility12.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility12.abilityTypeString = "proximityMinesLarge1T";
            tempTrigger.results.Add(tempTriggerResultUseFAbility12);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Mirror of bossHealth66Restore for the 33% triggers. It names the same shared
            // continuingMineSpawn and makeFlagshipAggressive as the 66% restore, and its own two
            // temporary-mine triggers.
            tempTrigger.idString = "bossHealth33Restore";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck14 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck14.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck14.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck14.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck14.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck14.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck14.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerConditionUnitHealthCheck14.healthPercent = 0.33f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck14);

            TriggerConditionTimer tempTriggerConditionTimer11 = new TriggerConditionTimer();
            tempTriggerConditionTimer11.timeRemaining = 120;
            tempTriggerConditionTimer11.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer11);

            TriggerResultSetUnitStance tempTriggerResultSetUnitStance6 = new TriggerResultSetUnitStance();
            tempTriggerResultSetUnitStance6.updateSelectedIDs = true;
            tempTriggerResultSetUnitStance6.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultSetUnitStance6.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultSetUnitStance6.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultSetUnitStance6.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultSetUnitStance6.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultSetUnitStance6.stance = "aggressive";
            tempTrigger.results.Add(tempTriggerResultSetUnitStance6);

            tempTriggerResultSatisfyTrigger5 = new TriggerResultSatisfyTrigger();
            tempTriggerResultSatisfyTrigger5.triggerStrings.Add("continuingMineSpawn");
            tempTriggerResultSatisfyTrigger5.satisfyTarget = false;
            tempTriggerResultSatisfyTrigger5.changeContinuingStatus = true;
            tempTriggerResultSatisfyTrigger5.newContinuingStatus = true;
            tempTrigger.results.Add(tempTriggerResultSatisfyTrigger5);

            tempTriggerResultSatisfyTrigger5 = new TriggerResultSatisfyTrigger();
            tempTriggerResultSatisfyTrigger5.triggerStrings.Add("makeFlagshipAggressive");
            tempTriggerResultSatisfyTrigger5.satisfyTarget = false;
            tempTrigger.results.Add(tempTriggerResultSatisfyTrigger5);

            tempTriggerResultSatisfyTrigger5 = new TriggerResultSatisfyTrigger();
            tempTriggerResultSatisfyTrigger5.triggerStrings.Add("bossHealth33CTempMines");
            tempTriggerResultSatisfyTrigger5.triggerStrings.Add("bossHealth33CTempMinesD2");
            tempTriggerResultSatisfyTrigger5.changeContinuingStatus = true;
            tempTriggerResultSatisfyTrigger5.newContinuingStatus = false;
            tempTrigger.results.Add(tempTriggerResultSatisfyTrigger5);

            triggers.Add(tempTrigger);


            // *************************** Cluster missiles at 30% health (Hard only) ***********************************
            if (inGame.campaignData.difficulty == "hard")
            {
                // Hard only. It is identical to bossHealth85 except for the 0.30 threshold and the
                // idString.
                tempTrigger = new Trigger();
                tempTrigger.idString = "bossHealth30";
                tempTrigger.triggerSets.Add(1);
                tempTrigger.triggerSets.Add(2);
                tempTrigger.triggerSets.Add(3);

                //Cluster Missiles at 30%
                TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck18 = new TriggerConditionUnitHealthCheck();
                tempTriggerConditionUnitHealthCheck18.updateSelectedIDs = true;
                tempTriggerConditionUnitHealthCheck18.triggerUpdateSelectedIDs.entireMap = true;
                tempTriggerConditionUnitHealthCheck18.triggerUpdateSelectedIDs.matchType = true;
                tempTriggerConditionUnitHealthCheck18.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerConditionUnitHealthCheck18.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
                tempTriggerConditionUnitHealthCheck18.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTriggerConditionUnitHealthCheck18.healthPercent = 0.30f;
                tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck18);

                TriggerResultUseFAbility tempTriggerResultUseFAbility15 = new TriggerResultUseFAbility();
                tempTriggerResultUseFAbility15.updateSelectedIDs = true;
                tempTriggerResultUseFAbility15.triggerUpdateSelectedIDs.entireMap = true;
                tempTriggerResultUseFAbility15.triggerUpdateSelectedIDs.matchType = true;
                tempTriggerResultUseFAbility15.triggerUpdateSelectedIDs.matchPlayer = true;
                tempTriggerResultUseFAbility15.triggerUpdateSelectedIDs.unitTypes.Add("FClusterMissile1");
                tempTriggerResultUseFAbility15.triggerUpdateSelectedIDs.owners.Add("enemy1");
                tempTriggerResultUseFAbility15.triggerUpdateSelectedIDs.limitedNumber = false;
                tempTriggerResultUseFAbility15.displayAreaCircle = true;
                tempTriggerResultUseFAbility15.areaCircleRadius = 100000.0f;
                tempTriggerResultUseFAbility15.areaCircleTimer = 15;
                tempTriggerResultUseFAbility15.growthTime = 2;
                tempTriggerResultUseFAbility15.fadeOutTime = 3;
                tempTriggerResultUseFAbility15.markerColor = new Vector3(1.0f, 0.0f, 0.0f);
                // Same targeting as at 85%: the nearest significant player group, a threshold of
                // 1000, a spread of 200,000 and a 100,000 marker.
                tempTriggerResultUseFAbility15.targetNearestSignificantGroup = true;
                tempTriggerResultUseFAbility15.targetGroupThreshold = 1000;
                tempTriggerResultUseFAbility15.randomPositionRange = 200000;
                tempTriggerResultUseFAbility15.targetPlayers.Add("player");
                tempTrigger.results.Add(tempTriggerResultUseFAbility15);

                TriggerResultDisplayMessagePanel tempTriggerResultDisplayMessagePanel13 = new TriggerResultDisplayMessagePanel();
                tempTriggerResultDisplayMessagePanel13.Init(inGame); //Has to be initialized
                tempTriggerResultDisplayMessagePanel13.titleString = "Flagship Boss";
                tempTriggerResultDisplayMessagePanel13.messageString = ""; //Enter your message text here.  Each new line is a new paragraph.
                tempTriggerResultDisplayMessagePanel13.imageString = "[image][18][7.0][Pirate4][n][L][.025]\n "; //MUST ADD SPACE AT THE END OR IT WON'T DISPLAY!, [n] will forces a new line before the image, you can change the [.025] to something else to resize it if you wish
                tempTriggerResultDisplayMessagePanel13.buttonString = "Close";
                tempTriggerResultDisplayMessagePanel13.scale = 1.0f;
                tempTriggerResultDisplayMessagePanel13.typeText = false;
                tempTriggerResultDisplayMessagePanel13.typingSpeed = 90;
                tempTriggerResultDisplayMessagePanel13.timeRemaining = 5;
                tempTriggerResultDisplayMessagePanel13.fontSize = 0.9f;
                tempTriggerResultDisplayMessagePanel13.fontType = 2;
                tempTriggerResultDisplayMessagePanel13.infiniteTime = false;
                tempTriggerResultDisplayMessagePanel13.heightScale = 0.575f;
                tempTriggerResultDisplayMessagePanel13.widthScale = 0.5f;
                tempTriggerResultDisplayMessagePanel13.textColor = new Color(241, 227, 159, 255);
                tempTriggerResultDisplayMessagePanel13.bottomMargin = 0.0f;
                tempTriggerResultDisplayMessagePanel13.bottomMargin2 = 0.025f;
                tempTriggerResultDisplayMessagePanel13.topMargin = 0.085f;
                tempTriggerResultDisplayMessagePanel13.topMargin2 = 0.0f;
                tempTriggerResultDisplayMessagePanel13.textUsesBorders = false;
                tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel13);

                tempTriggerResultDisplayMessagePanel13 = new TriggerResultDisplayMessagePanel();
                tempTriggerResultDisplayMessagePanel13.Init(inGame); //Has to be initialized
                tempTriggerResultDisplayMessagePanel13.titleString = "";
                tempTriggerResultDisplayMessagePanel13.messageString = "Fire Cluster Missiles!"; //Enter your message text here.  Each new line is a new paragraph.
                tempTriggerResultDisplayMessagePanel13.buttonString = "Close";
                tempTriggerResultDisplayMessagePanel13.scale = 1.0f;
                tempTriggerResultDisplayMessagePanel13.typeText = false;
                tempTriggerResultDisplayMessagePanel13.typingSpeed = 90;
                tempTriggerResultDisplayMessagePanel13.timeRemaining = 5;
                tempTriggerResultDisplayMessagePanel13.fontSize = 1.0f;
                tempTriggerResultDisplayMessagePanel13.fontType = 2;
                tempTriggerResultDisplayMessagePanel13.infiniteTime = false;
                tempTriggerResultDisplayMessagePanel13.heightScale = 0.2f;
                tempTriggerResultDisplayMessagePanel13.widthScale = 0.75f;
                tempTriggerResultDisplayMessagePanel13.textColor = new Color(241, 227, 159, 255);
                tempTriggerResultDisplayMessagePanel13.bottomMargin = 0.0f;
                tempTriggerResultDisplayMessagePanel13.topMargin = 0.0f;
                tempTriggerResultDisplayMessagePanel13.backgroundOffset = new Vector2(0.1375f, 0.1875f);
                tempTriggerResultDisplayMessagePanel13.textUsesBorders = false;
                tempTriggerResultDisplayMessagePanel13.textScrollArrowScale = 0.0f;
                tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel13);

                triggers.Add(tempTrigger);

            }


            tempTrigger = new Trigger();
            // The last health phase: the same panels, marker and 15-second zero-strength buff as
            // at 75% and 50%, with the mines coming from bossHealth25_2 after a 5-second timer.
            // Thresholds across the fight are 0.85 (hard), 0.75, 0.66, 0.50, 0.33, 0.30 (hard) and
            // 0.25.
            tempTrigger.idString = "bossHealth25";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck16 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck16.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck16.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck16.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck16.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck16.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck16.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerConditionUnitHealthCheck16.healthPercent = 0.25f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck16);

            TriggerResultDisplayMessagePanel tempTriggerResultDisplayMessagePanel19 = new TriggerResultDisplayMessagePanel();
            tempTriggerResultDisplayMessagePanel19.Init(inGame); //Has to be initialized
            tempTriggerResultDisplayMessagePanel19.titleString = "Flagship Boss";
            tempTriggerResultDisplayMessagePanel19.messageString = ""; //Enter your message text here.  Each new line is a new paragraph.
            tempTriggerResultDisplayMessagePanel19.imageString = "[image][18][7.0][Pirate4][n][L][.025]\n "; //MUST ADD SPACE AT THE END OR IT WON'T DISPLAY!, [n] will forces a new line before the image, you can change the [.025] to something else to resize it if you wish
            tempTriggerResultDisplayMessagePanel19.buttonString = "Close";
            tempTriggerResultDisplayMessagePanel19.scale = 1.0f;
            tempTriggerResultDisplayMessagePanel19.typeText = false;
            tempTriggerResultDisplayMessagePanel19.typingSpeed = 90;
            tempTriggerResultDisplayMessagePanel19.timeRemaining = 5;
            tempTriggerResultDisplayMessagePanel19.fontSize = 0.9f;
            tempTriggerResultDisplayMessagePanel19.fontType = 2;
            tempTriggerResultDisplayMessagePanel19.infiniteTime = false;
            tempTriggerResultDisplayMessagePanel19.heightScale = 0.575f;
            tempTriggerResultDisplayMessagePanel19.widthScale = 0.5f;
            tempTriggerResultDisplayMessagePanel19.textColor = new Color(241, 227, 159, 255);
            tempTriggerResultDisplayMessagePanel19.bottomMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel19.bottomMargin2 = 0.025f;
            tempTriggerResultDisplayMessagePanel19.topMargin = 0.085f;
            tempTriggerResultDisplayMessagePanel19.topMargin2 = 0.0f;
            tempTriggerResultDisplayMessagePanel19.textUsesBorders = false;
            tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel19);

            tempTriggerResultDisplayMessagePanel19 = new TriggerResultDisplayMessagePanel();
            tempTriggerResultDisplayMessagePanel19.Init(inGame); //Has to be initialized
            tempTriggerResultDisplayMessagePanel19.titleString = "";
            tempTriggerResultDisplayMessagePanel19.messageString = "Deploying emergency mines!"; //Enter your message text here.  Each new line is a new paragraph.
            tempTriggerResultDisplayMessagePanel19.buttonString = "Close";
            tempTriggerResultDisplayMessagePanel19.scale = 1.0f;
            tempTriggerResultDisplayMessagePanel19.typeText = false;
            tempTriggerResultDisplayMessagePanel19.typingSpeed = 90;
            tempTriggerResultDisplayMessagePanel19.timeRemaining = 5;
            tempTriggerResultDisplayMessagePanel19.fontSize = 1.0f;
            tempTriggerResultDisplayMessagePanel19.fontType = 2;
            tempTriggerResultDisplayMessagePanel19.infiniteTime = false;
            tempTriggerResultDisplayMessagePanel19.heightScale = 0.2f;
            tempTriggerResultDisplayMessagePanel19.widthScale = 0.75f;
            tempTriggerResultDisplayMessagePanel19.textColor = new Color(241, 227, 159, 255);
            tempTriggerResultDisplayMessagePanel19.bottomMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel19.topMargin = 0.0f;
            tempTriggerResultDisplayMessagePanel19.backgroundOffset = new Vector2(0.1375f, 0.1875f);
            tempTriggerResultDisplayMessagePanel19.textUsesBorders = false;
            tempTriggerResultDisplayMessagePanel19.textScrollArrowScale = 0.0f;
            tempTrigger.results.Add(tempTriggerResultDisplayMessagePanel19);

            TriggerResultUseFAbility tempTriggerResultUseFAbility16 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility16.updateSelectedIDs = true;
            tempTriggerResultUseFAbility16.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility16.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility16.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility16.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility16.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility16.displayAreaCircle = true;
            tempTriggerResultUseFAbility16.areaCircleRadius = 250000.0f;
            tempTriggerResultUseFAbility16.areaCircleTimer = 15;
            tempTriggerResultUseFAbility16.growthTime = 2;
            tempTriggerResultUseFAbility16.fadeOutTime = 5;
            tempTriggerResultUseFAbility16.markerColor= new Vector3(1.0f, 0.0f, 0.0f);
            tempTriggerResultUseFAbility16.targetSelf = true;
            tempTriggerResultUseFAbility16.markerFollowsUnit = true;
            tempTriggerResultUseFAbility16.hasFollowTimeLimit = true;
            tempTriggerResultUseFAbility16.followTimeLimit = 8;
            tempTriggerResultUseFAbility16.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility16.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility16.abilityTypeString = "null";
            tempTrigger.results.Add(tempTriggerResultUseFAbility16);

            TriggerResultBuffUnits tempTriggerResultBuffUnits9 = new TriggerResultBuffUnits();
            tempTriggerResultBuffUnits9.updateSelectedIDs = true;
            tempTriggerResultBuffUnits9.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultBuffUnits9.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultBuffUnits9.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultBuffUnits9.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultBuffUnits9.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultBuffUnits9.buffType = "armorBuff";
            tempTriggerResultBuffUnits9.buffStrength = 0.0f;
            tempTriggerResultBuffUnits9.buffInfiniteTime = false;
            tempTriggerResultBuffUnits9.buffMaxTime = 15;
            tempTrigger.results.Add(tempTriggerResultBuffUnits9);

            triggers.Add(tempTrigger);

            //Follow-up mines
            tempTrigger = new Trigger();
            tempTrigger.idString = "bossHealth25_2";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitHealthCheck tempTriggerConditionUnitHealthCheck20 = new TriggerConditionUnitHealthCheck();
            tempTriggerConditionUnitHealthCheck20.updateSelectedIDs = true;
            tempTriggerConditionUnitHealthCheck20.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitHealthCheck20.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitHealthCheck20.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerConditionUnitHealthCheck20.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitHealthCheck20.triggerUpdateSelectedIDs.owners.Add("enemy1");
            // Same 0.25 threshold as bossHealth25, combined with the 5-second timer below.
            tempTriggerConditionUnitHealthCheck20.healthPercent = 0.25f;
            tempTrigger.conditions.Add(tempTriggerConditionUnitHealthCheck20);

            TriggerConditionTimer tempTriggerConditionTimer12 = new TriggerConditionTimer();
            tempTriggerConditionTimer12.timeRemaining = 5;
            tempTriggerConditionTimer12.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer12);

            TriggerResultUseFAbility tempTriggerResultUseFAbility18 = new TriggerResultUseFAbility();
            tempTriggerResultUseFAbility18.updateSelectedIDs = true;
            tempTriggerResultUseFAbility18.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerResultUseFAbility18.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerResultUseFAbility18.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerResultUseFAbility18.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerResultUseFAbility18.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerResultUseFAbility18.displayAreaCircle = false;
            tempTriggerResultUseFAbility18.hasCustomChargeTimer = true;
            tempTriggerResultUseFAbility18.abilityModuleChargeTimer = 1;
            tempTriggerResultUseFAbility18.abilityTypeString = "proximityMinesLarge1";
            tempTrigger.results.Add(tempTriggerResultUseFAbility18);

            triggers.Add(tempTrigger);




            // *************************** Victory check conditions (setup) ***********************************
            //Kill Victory Conditions Setup
            tempTrigger = new Trigger();
            // Listed in set 1 only. Its single condition checks the enemy1 flagship selector for
            // destroyed units, and its completion starts the victory chain.
            tempTrigger.idString = "victoryPreConditions";
            tempTrigger.triggerSets.Add(1);
            

            //Check whether the enemy flagship in this zone has been destroyed, this kicks off the victory chain
            TriggerConditionUnitsDestroyed tempTriggerConditionUnitsDestroyed = new TriggerConditionUnitsDestroyed();
            tempTriggerConditionUnitsDestroyed.updateSelectedIDs = true;
            tempTriggerConditionUnitsDestroyed.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerConditionUnitsDestroyed.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitsDestroyed.triggerUpdateSelectedIDs.matchPlayer = true; ;
            tempTriggerConditionUnitsDestroyed.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            tempTriggerConditionUnitsDestroyed.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.conditions.Add(tempTriggerConditionUnitsDestroyed);

            triggers.Add(tempTrigger);

            //Once the flagship is destroyed, make victory occur
            tempTrigger = new Trigger();
            // Its idString is the one named in the victory outcome's outcomeConditionTriggers. It
            // needs victoryPreConditions completed plus a 1-second timer, and
            // AddVictoryTriggerResults fills its results before it is added to the list.
            tempTrigger.idString = "victoryConditions";
            tempTrigger.triggerSets.Add(1);

            tempTriggerConditionTriggersCompleted2 = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted2.triggerStrings.Add("victoryPreConditions");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted2);

            //Time needs to pass to destroy the units
            tempTriggerConditionTimer2 = new TriggerConditionTimer();
            tempTriggerConditionTimer2.timeRemaining = 1;
            // This timer is the only one in the method with tiedToSystem false, and it sets
            // waitForOtherConditions so that it waits on the completion check above.
            tempTriggerConditionTimer2.tiedToSystem = false;
            tempTriggerConditionTimer2.waitForOtherConditions = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer2);

            AddVictoryTriggerResults(inGame, tempTrigger);

            triggers.Add(tempTrigger);
        }
    }
}
