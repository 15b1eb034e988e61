/*
 * Sets up the mining boss battle node: level limits, two enemy fleets, a chain of dialogue screens
 * and a large set of triggers that script the fight. enemy1 owns a command center at the origin
 * with its modules, plus three superlaser outposts. enemy2 arrives later through a portal.
 * Triggers refer to each other only by idString, through TriggersCompleted conditions and
 * SatisfyTrigger results, so renaming an id means changing every string that names it at the same
 * time. A loop builds three stages that start when the command center falls to 75, 50 and 25
 * percent health, and victory follows the command center's destruction.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
namespace EmpyreanFrontier
{
    /// <summary>
    /// Mining Boss NODE CODE
    /// </summary>
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Fills the node in one pass and returns nothing; inSeed is used only by the two
        /// InitDialogue calls. enemyPlayers is cleared before use, but dialogueScreens and triggers
        /// are only appended to, so the screen indices below assume dialogueScreens starts empty.
        /// Difficulty is read as the strings "easy", "normal" and "hard". Any other value falls
        /// through to whichever case each check leaves as its default, and that default differs
        /// from block to block.
        /// </summary>
        public void NodeMiningBoss1(Game1 inGame, int inSeed)
        {

            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "MiningBoss1"; //predominant structure
            // Width is 4,000,000 and length is copied from it. The farthest placements below are
            // the enemy2 portal at 1,875,000 and a camera stop at 1,900,000 from the origin, both
            // under half this width.
            levelSystemWidth = 4000000;
            levelSystemLength = levelSystemWidth;
            levelType = 1;// 0 = default, 1 = defend the center base

            // Percentage-based salvage is zeroed for the whole node. The battle option instead
            // sets fixed amounts of 750 credits and 1,500 ore, and sets its own multipliers to
            // zero as well.
            salvagesCreditsMultiplier = 0f;
            salvagesOreMultiplier = 0f;

            matchPlayerFleetMultiplier = 0.5f;



            // The supply cap of 500 and the permission for a command ship and flagship apply only
            // when the zone type is neither "tutorial" nor "bossRush". In those two zones these
            // fields keep whatever values they already had.
            if (inGame.campaignData.zoneType != "tutorial" && inGame.campaignData.zoneType != "bossRush")
            {
                hasLimitedSupplyAmount = true;
                limitedSupplyAmount = 500;
                allowCommandShip = true;
                allowFlagship = true;
            }

            // The defeat outcome below relies on this. Its final screen, "Try again.", leads back
            // to dialogue screen 0.
            retriable = true;

            //ENEMY PLAYERS!!!
            enemyPlayers.Clear();
            // enemy1 is the boss player: no portal, normal behaviors and scouts off, rush override
            // on and starting tech level 4. Almost every trigger below selects units by owner
            // "enemy1". Renaming this owner therefore means updating each owners list, the
            // projectile owner, the money and build-order results, and the battle option's
            // enemiesList.
            CampaignFleetData enemyPlayerFleetObject = new CampaignFleetData();
            enemyPlayerFleetObject.owner = "enemy1";
            enemyPlayerFleetObject.faction = "empire";
            enemyPlayerFleetObject.color = Color.Red;
            enemyPlayerFleetObject.team = 2;
            enemyPlayerFleetObject.hasFleetPortal = false;
            enemyPlayerFleetObject.useNormalBehaviors = false;
            // Confrontation minimum is 20 for enemy1, against 10 for enemy2 below.
            enemyPlayerFleetObject.minimumConfrontation = 20;
            enemyPlayerFleetObject.campaignRushOverride = true;
            enemyPlayerFleetObject.scoutsEnabled = false;
            enemyPlayerFleetObject.startingTechLevel = 4;

            CampaignFleetMakeup enemyFleetMakeupObject = new CampaignFleetMakeup();

            enemyFleetMakeupObject = new CampaignFleetMakeup();
            // One command center (number 1, percent 0) is placed at the origin. Triggers find it
            // by type "CommandCenter" within 10,000 or 100,000 of (0, 0, 0), so moving this start
            // position breaks every one of those selections.
            enemyFleetMakeupObject.type = "CommandCenter";
            enemyFleetMakeupObject.percent = 0f;
            enemyFleetMakeupObject.number = 1;
            enemyFleetMakeupObject.hasSpecialStartPos = true;
            enemyFleetMakeupObject.specialStartPos = new Vector3(0, 0, 0);

            // Offsets here use only x and z. Trigger positions later in this method, such as
            // moduleSpawnPos beside each transmitter, line up with these offsets read as
            // coordinates around the origin. Moving a module here therefore means moving the
            // matching trigger position as well.
            SubSystemBuilding subSystemBuildingObject1 = new SubSystemBuilding();
            subSystemBuildingObject1.type = "reactor";
            // These two reactors at (±150,000, 0, −150,000) are about 212,132 from the origin.
            // That is outside the 200,000 radius introMessages uses for its buffs and AI pause,
            // but inside the 500,000 radius of bossDestroyModules.
            subSystemBuildingObject1.offset = new Vector3(-150000, 0, -150000);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            subSystemBuildingObject1 = new SubSystemBuilding();
            subSystemBuildingObject1.type = "reactor";
            subSystemBuildingObject1.offset = new Vector3(150000, 0, -150000);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            subSystemBuildingObject1 = new SubSystemBuilding();
            subSystemBuildingObject1.type = "reactor";
            // The inner reactors at (±30,000, 0, −50,000) are 30,000 from the first transmitter,
            // three times the 10,000 radius used to pick that transmitter. The transmitter
            // selections therefore never catch them.
            subSystemBuildingObject1.offset = new Vector3(-30000, 0, -50000);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            subSystemBuildingObject1 = new SubSystemBuilding();
            subSystemBuildingObject1.type = "reactor";
            subSystemBuildingObject1.offset = new Vector3(30000, 0, -50000);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            subSystemBuildingObject1 = new SubSystemBuilding();
            // Both shipyards sit 50,000 from the origin. That is inside the 200,000 radius
            // buildMoreUnits uses when it switches their AI back on. They are also the units the
            // TriggerResultBuildUnit results select by type.
            subSystemBuildingObject1.type = "fighterShipyard";
            subSystemBuildingObject1.offset = new Vector3(-50000, 0, 0);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            subSystemBuildingObject1 = new SubSystemBuilding();
            subSystemBuildingObject1.type = "frigateShipyard";
            subSystemBuildingObject1.offset = new Vector3(50000, 0, 0);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            subSystemBuildingObject1 = new SubSystemBuilding();
            subSystemBuildingObject1.type = "reactor";
            subSystemBuildingObject1.offset = new Vector3(-50000, 0, 50000);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            subSystemBuildingObject1 = new SubSystemBuilding();
            subSystemBuildingObject1.type = "reactor";
            subSystemBuildingObject1.offset = new Vector3(50000, 0, 50000);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            subSystemBuildingObject1 = new SubSystemBuilding();
            subSystemBuildingObject1.type = "reactor";
            subSystemBuildingObject1.offset = new Vector3(-30000, 0, 50000);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            subSystemBuildingObject1 = new SubSystemBuilding();
            subSystemBuildingObject1.type = "reactor";
            subSystemBuildingObject1.offset = new Vector3(30000, 0, 50000);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            subSystemBuildingObject1 = new SubSystemBuilding();//put at end, so natural AI will be paused when starting
            subSystemBuildingObject1.type = "reactor";
            subSystemBuildingObject1.offset = new Vector3(-30000, 0, 50000);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            subSystemBuildingObject1 = new SubSystemBuilding();//put at end, so natural AI will be paused when starting
            subSystemBuildingObject1.type = "reactor";
            subSystemBuildingObject1.offset = new Vector3(30000, 0, 50000);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            subSystemBuildingObject1 = new SubSystemBuilding();
            // First of three transmitters. Stage 1 searches around moduleSpawnPos (0, 0, −52,000),
            // which is 2,000 from this offset and well inside the 10,000 search radius, so
            // destroying this one is what moves stage 1 forward.
            subSystemBuildingObject1.type = "microwaveTransmitter";
            subSystemBuildingObject1.offset = new Vector3(0, 0, -50000);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            subSystemBuildingObject1 = new SubSystemBuilding();
            subSystemBuildingObject1.type = "microwaveTransmitter";
            // Transmitter matched by stage 2, whose moduleSpawnPos is (−90,000, 0, 0).
            subSystemBuildingObject1.offset = new Vector3(-100000, 0, 0);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            // This transmitter at (0, 0, 50,000) is the third one on the base. Stage 3 searches
            // around moduleSpawnPos (0, 0, 52,000).
            subSystemBuildingObject1 = new SubSystemBuilding();
            subSystemBuildingObject1.type = "microwaveTransmitter";
            subSystemBuildingObject1.offset = new Vector3(0, 0, 50000);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            // On hard, one wave turret is added to the central base at (−78,000, 0, −17,000). Easy
            // and normal get no base turret here.
            if (inGame.campaignData.difficulty == "hard")
            {
                subSystemBuildingObject1 = new SubSystemBuilding();
                subSystemBuildingObject1.type = "waveTurret";
                subSystemBuildingObject1.offset = new Vector3(-78000, 0f, -17000);
                enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);
            }


            // The command center entry goes into fleetMakeup first. The loop then appends the
            // three outposts after it.
            enemyPlayerFleetObject.fleetMakeup.Add(enemyFleetMakeupObject);


            // Iteration 0 places an outpost at z −1,500,000, iteration 1 at x −1,500,000 and
            // iteration 2 at z +1,500,000. The stage loop later uses these same points, in the
            // same order, as centerPosToUse for i = 1, 2 and 3. highlightOutpost1..3 use them too,
            // so outpost k belongs to stage k + 1.
            for (int i = 0; i < 3;i++ )//outposts
            {
                Vector3 posToUse = new Vector3(0f, 0, 0f);
                if (i == 0)
                {
                     posToUse.Z = -1500000f;
                }
                if (i == 1)
                {
                    posToUse.X = -1500000f;
                }
                if (i == 2)
                {
                    posToUse.Z = 1500000f;
                }

            enemyFleetMakeupObject = new CampaignFleetMakeup();
            // Each outpost is its own CommandOutpost makeup with number 1, placed at posToUse.
            // bossIntro and ignoreUnits1 match outposts by the type string "CommandOutpost".
            enemyFleetMakeupObject.type = "CommandOutpost";
            enemyFleetMakeupObject.number = 1;
            enemyFleetMakeupObject.hasSpecialStartPos = true;
            enemyFleetMakeupObject.specialStartPos = posToUse;

            subSystemBuildingObject1 = new SubSystemBuilding();
            // The outpost's superLaser sits at (50,000, 0, 50,000), rotated by π, about 70,711
            // from the outpost point. Stage triggers find it by type within 200,000 of that point,
            // so each stage reaches only its own outpost's laser, 1,500,000 or more from the
            // others.
            subSystemBuildingObject1.type = "superLaser";
            subSystemBuildingObject1.offset = new Vector3(50000, 0, 50000);
            subSystemBuildingObject1.rotation = MathHelper.Pi;
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            subSystemBuildingObject1 = new SubSystemBuilding();
            // Every difficulty gets a gatling turret. A plasma turret is added on normal and hard,
            // and a wave turret only on hard. All of them share offset (10,000, 0, 10,000), about
            // 14,142 from the outpost point.
            subSystemBuildingObject1.type = "gatlingTurret";
            subSystemBuildingObject1.offset = new Vector3(10000, 0, 10000);
            enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);

            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                subSystemBuildingObject1 = new SubSystemBuilding();
                subSystemBuildingObject1.type = "plasmaTurret";
                subSystemBuildingObject1.offset = new Vector3(10000, 0, 10000);
                enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);
            }

            if (inGame.campaignData.difficulty == "hard")
            {
                subSystemBuildingObject1 = new SubSystemBuilding();
                subSystemBuildingObject1.type = "waveTurret";
                subSystemBuildingObject1.offset = new Vector3(10000, 0, 10000);
                enemyFleetMakeupObject.subSystemBuildings.Add(subSystemBuildingObject1);
            }

            enemyPlayerFleetObject.fleetMakeup.Add(enemyFleetMakeupObject);
            }



            // enemy1 is added to enemyPlayers only after the command center and all three outposts
            // are in its fleetMakeup.
            enemyPlayers.Add(enemyPlayerFleetObject);

            // enemy2 is a second team-2 player that arrives through a portal at (0, 0,
            // −1,875,000), 375,000 beyond outpost 0. productionEnabled is false, so its strength
            // comes only from the groups listed below.
            enemyPlayerFleetObject = new CampaignFleetData();
            enemyPlayerFleetObject.owner = "enemy2"; 
            enemyPlayerFleetObject.faction = "empire";
            enemyPlayerFleetObject.campaignRushOverride = true;
            enemyPlayerFleetObject.color = Color.Red;
            enemyPlayerFleetObject.team = 2;
            enemyPlayerFleetObject.hasFleetPortal = true;
            
            enemyPlayerFleetObject.scoutsEnabled = false;
            enemyPlayerFleetObject.useNormalBehaviors = false;
            enemyPlayerFleetObject.productionEnabled = false;


            // Confrontation minimum is 10, half of enemy1's 20.
            enemyPlayerFleetObject.minimumConfrontation = 10;
            enemyPlayerFleetObject.hasCustomPortalPosition = true;
            enemyPlayerFleetObject.customPortalPosition = new Vector3(0f, 0f, -1875000f);

            // All five groups share this spawn time of 11, so the whole support fleet joins
            // together. Changing totalTime moves every group at once.
            float totalTime = 11f;
            // SPAWN ON TARGET!!!****
            enemyFleetMakeupObject = new CampaignFleetMakeup();
            enemyFleetMakeupObject.type = "fighterGroup";
            // Group percents are 0.3, 0.35, 0.1, 0.075 and 0.05, which add up to 0.875. Fighters
            // and heavy fighters make up 0.65 of that and frigate groups 0.225.
            enemyFleetMakeupObject.percent = 0.3f;

            // Every group starts in the portal, which is at the custom position set above rather
            // than a default one.
            enemyFleetMakeupObject.startInPortal = true;
            enemyFleetMakeupObject.timeToSpawn = totalTime; //will join fleet  at this time
            enemyPlayerFleetObject.fleetMakeup.Add(enemyFleetMakeupObject);

            enemyFleetMakeupObject = new CampaignFleetMakeup();
            enemyFleetMakeupObject.type = "heavyFighterGroup";
            enemyFleetMakeupObject.percent = 0.35f;

            enemyFleetMakeupObject.startInPortal = true;
            enemyFleetMakeupObject.timeToSpawn = totalTime; //will join fleet  at this time
            enemyPlayerFleetObject.fleetMakeup.Add(enemyFleetMakeupObject);

            enemyFleetMakeupObject = new CampaignFleetMakeup();
            enemyFleetMakeupObject.type = "frigate1Group";
            enemyFleetMakeupObject.percent = 0.1f;

            enemyFleetMakeupObject.startInPortal = true;
            enemyFleetMakeupObject.timeToSpawn = totalTime; //will join fleet  at this time
            enemyPlayerFleetObject.fleetMakeup.Add(enemyFleetMakeupObject);

            enemyFleetMakeupObject = new CampaignFleetMakeup();
            enemyFleetMakeupObject.type = "frigate4Group";
            enemyFleetMakeupObject.percent = 0.075f;

            enemyFleetMakeupObject.startInPortal = true;
            enemyFleetMakeupObject.timeToSpawn = totalTime; //will join fleet  at this time
            enemyPlayerFleetObject.fleetMakeup.Add(enemyFleetMakeupObject);

            enemyFleetMakeupObject = new CampaignFleetMakeup();
            enemyFleetMakeupObject.type = "frigate5Group";
            enemyFleetMakeupObject.percent = 0.05f;

            enemyFleetMakeupObject.startInPortal = true;
            enemyFleetMakeupObject.timeToSpawn = totalTime; //will join fleet  at this time
            enemyPlayerFleetObject.fleetMakeup.Add(enemyFleetMakeupObject);




            enemyPlayers.Add(enemyPlayerFleetObject);






            // Screens take their index from the order they are added to dialogueScreens. This is
            // screen 0, the corporate warning is 1, the briefing with the battle option is 2, and
            // "Your fleet avoids this sector." is 3. The first CampaignPossibleNextScreen argument
            // matches these indices: screen 0 leads to 1, screen 1 to 2, and "Try again." back to
            // 0.
            CampaignDialogueData dialogueDataObject = new CampaignDialogueData();
            dialogueDataObject.eventDescription = "You have reached the end of this Corporate Zone. A corporate base is stationed in this sector in this sector along with a support fleet. In order to continue on to the next Sector you must defeat the main Command Center.";

            CampaignDialogueOption dialogueOptionObject = new CampaignDialogueOption();
            dialogueOptionObject.optionText = "1. Continue";
            dialogueOptionObject.resultType = "changeScreen";
            dialogueOptionObject.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1f));
            dialogueDataObject.dialogueOptions.Add(dialogueOptionObject);
            dialogueScreens.Add(dialogueDataObject);


            dialogueDataObject = new CampaignDialogueData();
            dialogueDataObject.eventDescription = "Intruders detected. Mining Operations in this sector must not be interrupted. Withdraw or be terminated.";
            dialogueDataObject.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";

            dialogueOptionObject = new CampaignDialogueOption();
            dialogueOptionObject.optionText = "1. Continue";
            dialogueOptionObject.resultType = "changeScreen";
            dialogueOptionObject.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1f));
            dialogueDataObject.dialogueOptions.Add(dialogueOptionObject);
            dialogueScreens.Add(dialogueDataObject);

            dialogueDataObject = new CampaignDialogueData();
            // This briefing object collects the battle option, both battle outcomes and a second
            // option before it is added to dialogueScreens. That happens after screens 0 and 1, so
            // it takes index 2.
            dialogueDataObject.eventDescription = "This is it. You'll be facing an enemy boss in this sector, so be prepared for a tough fight. Our intelligence reports suggest that the Robotic Mining Corp's home base is defended by 3 outposts armed with super wave cannons, which can break apart small moons or cause heavy damage to our fleet. The mining corporation will most likely attempt to construct additional mining bases as well, destroy these and we can starve them of resources.";
            dialogueDataObject.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]";

            dialogueOptionObject = new CampaignDialogueOption();
            dialogueOptionObject.optionText = "1. Battle";
            // The battle option is the only option in this method with a triggerSet. Value 1 ties
            // it to both battle outcomes, which copy it, and to every trigger whose triggerSets
            // contains 1. No option here selects set 2 or 3.
            dialogueOptionObject.resultType = "battle";
            dialogueOptionObject.triggerSet = 1;
            // Both enemy players must be listed; the owners are spelled exactly as in the fleet
            // objects above.
            dialogueOptionObject.enemiesList.Add("enemy1");
            dialogueOptionObject.enemiesList.Add("enemy2");
            dialogueOptionObject.conditionsVictory = 0; //normal- won, lost, or destroyed
            dialogueOptionObject.salvagesCreditsMultiplier = 0f;
            dialogueOptionObject.salvagesOreMultiplier = 0f;
            dialogueOptionObject.salvagesCreditsAmount = 750f;
            dialogueOptionObject.salvagesOreAmount = 1500f;


            //DEFINE TRIGGER!!!***
            Trigger triggerObject = new Trigger();
            // Has a single 30-second timer condition on system 1 and no results.
            triggerObject.idString = "conditionTime1";
            triggerObject.triggerSets.Add(1);
            TriggerConditionTimer triggerObjectTC = new TriggerConditionTimer();

            //MANUALLY POPULATE!!!!
            triggerObjectTC.timeRemaining = 30f; //makes it a total time from mission briefing screen
            triggerObjectTC.tiedToSystem = true;
            triggerObjectTC.systemID = 1;
            triggerObject.conditions.Add(triggerObjectTC);
            triggers.Add(triggerObject);

            ////MESSAGE FOR VICTORY!! (defeat found below)
            CampaignBattleOutcome battleOutcomeObject1 = new CampaignBattleOutcome();
            // Victory outcome. outcomeConditionTriggers names "victoryConditions", the trigger
            // built at the end of this method, so the two must keep the same id string.
            battleOutcomeObject1.triggerSet = dialogueOptionObject.triggerSet;
            battleOutcomeObject1.reconDescription = "Empty sector";
            battleOutcomeObject1.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData dialogueDataObject2 = new CampaignDialogueData();
            // InitDialogue receives the game, the node's seed, the key "battleResultsMessage1" and
            // 5. Each outcome gets a fresh CampaignDialogueData, so the two outcomes do not share
            // one screen object.
            dialogueDataObject2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            battleOutcomeObject1.resultDialogueData.Add(dialogueDataObject2);


            CampaignDialogueData dialogueDataObject3 = new CampaignDialogueData();
            dialogueDataObject3.eventDescription = "Reboot necessary. Interstellar Union threat has been level upgraded for future encounters.";
            dialogueDataObject3.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";

            CampaignDialogueOption dialogueOption3 = new CampaignDialogueOption();
            dialogueOption3.optionText = "1. Continue";
            dialogueOption3.resultType = "changeScreen";
            dialogueOption3.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1f));
            // Choosing Continue on the reboot screen lowers the relationship with "robotic mining
            // corp" by 5.
            CampaignFactionAffect factionAffectObject = new CampaignFactionAffect();
            factionAffectObject.factionName = "robotic mining corp";
            factionAffectObject.relationshipChange = -5f;
            dialogueOption3.factionAffects.Add(factionAffectObject);

            // Both achievements are added to the victory outcome only when the zone type is not
            // "bossRush", so a boss rush win grants neither.
            if (inGame.campaignData.zoneType != "bossRush")
            {
                AchievementData achievementDataObject = new AchievementData();
                achievementDataObject.type = "Achievement_Mining_Boss";
                battleOutcomeObject1.achievementDataList.Add(achievementDataObject);

                achievementDataObject = new AchievementData();
                achievementDataObject.type = "Achievement_Campaign_Zone_Complete";
                battleOutcomeObject1.achievementDataList.Add(achievementDataObject);
            }

            dialogueDataObject3.dialogueOptions.Add(dialogueOption3);
            battleOutcomeObject1.resultDialogueData.Add(dialogueDataObject3);

            CampaignDialogueData dialogueDataObject6 = new CampaignDialogueData();
            dialogueDataObject6.eventDescription = "You have destroyed the corporate boss and can move on to the next stage of the campaign.";
            CampaignDialogueOption dialogueOption6 = new CampaignDialogueOption();
            dialogueOption6.optionText = "1. Continue to Next Zone";
            // On a "continue" result, nextZone set to true is what this node uses to move past the
            // zone. The defeat path's Continue option leaves nextZone unset.
            dialogueOption6.resultType = "continue";
            dialogueOption6.nextZone = true;
            dialogueDataObject6.dialogueOptions.Add(dialogueOption6);

            battleOutcomeObject1.resultDialogueData.Add(dialogueDataObject6);
            battleOutcomeObject1.resultDialogueData.Add(dialogueDataObject6);

            CampaignDialogueData dialogueDataObject4 = new CampaignDialogueData();
            dialogueDataObject4.eventDescription = "Empty sector";
            CampaignDialogueOption dialogueOption4 = new CampaignDialogueOption();
            dialogueOption4.optionText = "1. Continue";
            dialogueOption4.resultType = "continue";
            dialogueDataObject4.dialogueOptions.Add(dialogueOption4);
            battleOutcomeObject1.resultDialogueData.Add(dialogueDataObject4);
            // The victory outcome is complete here: a results screen, the reboot message with its
            // faction change, the move-on screens and an "Empty sector" screen.
            dialogueDataObject.battleOutcomes.Add(battleOutcomeObject1);


            // Defeat outcome. It uses the same triggerSet as victory but has no
            // outcomeConditionTriggers.
            CampaignBattleOutcome battleOutcomeObject2 = new CampaignBattleOutcome();
            battleOutcomeObject2.triggerSet = dialogueOptionObject.triggerSet;
            battleOutcomeObject2.reconDescription = "Empty sector";

            CampaignDialogueData dialogueDataObject2b = new CampaignDialogueData();
            dialogueDataObject2b.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            battleOutcomeObject2.resultDialogueData.Add(dialogueDataObject2b);


            CampaignDialogueData dialogueDataObject5b = new CampaignDialogueData();
            dialogueDataObject5b.eventDescription = "You have failed to destroy the corporate boss.";

            CampaignDialogueOption dialogueOption5b = new CampaignDialogueOption();
            dialogueOption5b.optionText = "1. Continue";
            dialogueOption5b.resultType = "continue";
            dialogueDataObject5b.dialogueOptions.Add(dialogueOption5b);

            battleOutcomeObject2.resultDialogueData.Add(dialogueDataObject5b);

            CampaignDialogueData dialogueDataObject7 = new CampaignDialogueData();
            dialogueDataObject7.eventDescription = "Try again.";
            CampaignDialogueOption dialogueOption7 = new CampaignDialogueOption();
            dialogueOption7.optionText = "1. Continue";
            dialogueOption7.resultType = "changeScreen";
            // Returns to screen 0, so a retry replays the whole briefing from the first screen.
            dialogueOption7.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1f));
            dialogueDataObject7.dialogueOptions.Add(dialogueOption7);

            battleOutcomeObject2.resultDialogueData.Add(dialogueDataObject7);
            dialogueDataObject.battleOutcomes.Add(battleOutcomeObject2);



            // The battle option is attached only after both outcomes have been added to this
            // screen. It is the first entry in the screen's option list.
            dialogueDataObject.dialogueOptions.Add(dialogueOptionObject);

            dialogueOptionObject = new CampaignDialogueOption();
            dialogueOptionObject.optionText = "2. Leave them alone";
            dialogueOptionObject.resultType = "changeScreen";
            dialogueOptionObject.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1f));

            // Added only now, after screens 0 and 1, so the briefing sits at index 2.
            dialogueScreens.Add(dialogueDataObject);

            dialogueDataObject = new CampaignDialogueData();
            dialogueDataObject.eventDescription = "Your fleet avoids this sector.";

            dialogueOptionObject = new CampaignDialogueOption();
            dialogueOptionObject.optionText = "1. Continue";
            dialogueOptionObject.resultType = "continue";
            dialogueDataObject.dialogueOptions.Add(dialogueOptionObject);
            // Screen 3 ends with a plain continue and no battle.
            dialogueScreens.Add(dialogueDataObject);





            // Both shield triggers share the id "flagshipLimitShieldPercent", and their two
            // difficulty checks do not overlap, so at most one is added. Each is continuing, waits
            // 5 seconds tied to the system, and applies to every enemy1 CommandCenter on the map.
            // An unrecognized difficulty adds neither trigger.
            if (inGame.campaignData.difficulty == "easy")
            {
                Trigger shieldTrigger = new Trigger();
                shieldTrigger.idString = "flagshipLimitShieldPercent";
                shieldTrigger.isContinuing = true;
                shieldTrigger.triggerSets.Add(1);
                shieldTrigger.triggerSets.Add(2);
                shieldTrigger.triggerSets.Add(3);
                TriggerConditionTimer shieldTriggerTimer = new TriggerConditionTimer();
                shieldTriggerTimer.timeRemaining = 5f;
                shieldTriggerTimer.tiedToSystem = true;
                shieldTrigger.conditions.Add(shieldTriggerTimer);
                TriggerResultSetShields trigResultShields = new TriggerResultSetShields();
                trigResultShields.updateSelectedIDs = true;
                trigResultShields.triggerUpdateSelectedIDs.entireMap = true;
                trigResultShields.triggerUpdateSelectedIDs.matchType = true;
                trigResultShields.triggerUpdateSelectedIDs.matchPlayer = true;
                trigResultShields.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                trigResultShields.triggerUpdateSelectedIDs.owners.Add("enemy1");
                // Easy uses a shields factor of 0.05, half the 0.1 used on normal and hard below.
                trigResultShields.shieldsFactor = 0.05f;
                trigResultShields.limitToShieldsFactor = true;
                shieldTrigger.results.Add(trigResultShields);


                triggers.Add(shieldTrigger);
            }

            if (inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")
            {
                Trigger shieldTrigger = new Trigger();
                shieldTrigger.idString = "flagshipLimitShieldPercent";
                shieldTrigger.isContinuing = true;
                shieldTrigger.triggerSets.Add(1);
                shieldTrigger.triggerSets.Add(2);
                shieldTrigger.triggerSets.Add(3);
                TriggerConditionTimer shieldTriggerTimer = new TriggerConditionTimer();
                shieldTriggerTimer.timeRemaining = 5f;
                shieldTriggerTimer.tiedToSystem = true;
                shieldTrigger.conditions.Add(shieldTriggerTimer);
                TriggerResultSetShields trigResultShields = new TriggerResultSetShields();
                trigResultShields.updateSelectedIDs = true;
                trigResultShields.triggerUpdateSelectedIDs.entireMap = true;
                trigResultShields.triggerUpdateSelectedIDs.matchType = true;
                trigResultShields.triggerUpdateSelectedIDs.matchPlayer = true;
                trigResultShields.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                trigResultShields.triggerUpdateSelectedIDs.owners.Add("enemy1");
                trigResultShields.shieldsFactor = 0.1f;
                trigResultShields.limitToShieldsFactor = true;
                shieldTrigger.results.Add(trigResultShields);


                triggers.Add(shieldTrigger);
            }


            //INTRODUCE TRIGGERS HERE!!!
            Trigger introMessages = new Trigger();
            // introMessages has no conditions. It sets the opening boss state: collision immunity
            // for all enemy1 units within 200,000 of the origin, a difficulty-based armor buff and
            // AI pause for those same units, and the boss HP panel.
            introMessages.idString = "introMessage";
            introMessages.triggerSets.Add(1);
            introMessages.triggerSets.Add(2);
            introMessages.triggerSets.Add(3);

            TriggerResultBuffUnits triggerResultObjectBU5 = new TriggerResultBuffUnits();
            triggerResultObjectBU5.updateSelectedIDs = true;
            // With matchType false every unit type counts. This radius catches the base modules
            // and shipyards but none of the outposts 1,500,000 away.
            triggerResultObjectBU5.triggerUpdateSelectedIDs.entireMap = false;
            triggerResultObjectBU5.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            triggerResultObjectBU5.triggerUpdateSelectedIDs.radius = 200000;
            triggerResultObjectBU5.triggerUpdateSelectedIDs.matchType = false;
            triggerResultObjectBU5.triggerUpdateSelectedIDs.matchPlayer = true;

            triggerResultObjectBU5.triggerUpdateSelectedIDs.owners.Add("enemy1");
            // The ignoresCollisions buff has strength 1 and no time limit, and nothing later in
            // this method removes it.
            triggerResultObjectBU5.buffType = "ignoresCollisions";
            triggerResultObjectBU5.buffStrength = 1f;
            triggerResultObjectBU5.buffInfiniteTime = true;
            introMessages.results.Add(triggerResultObjectBU5);



            // Armor buff strength depends on difficulty. Normal gets 0.1 and hard gets 0.05. Easy,
            // or any other value, gets 0.2 because it falls to the else branch.
            if (inGame.campaignData.difficulty == "normal")
            {
                triggerResultObjectBU5 = new TriggerResultBuffUnits();
                triggerResultObjectBU5.updateSelectedIDs = true;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectBU5.triggerUpdateSelectedIDs.radius = 200000;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.matchType = false;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.matchPlayer = true;

                triggerResultObjectBU5.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectBU5.buffType = "armorBuff";
                triggerResultObjectBU5.buffStrength = .1f;
                triggerResultObjectBU5.buffInfiniteTime = true;
                triggerResultObjectBU5.displaysCircle = false;
                introMessages.results.Add(triggerResultObjectBU5);
            }
            else if (inGame.campaignData.difficulty == "hard")
            {
                triggerResultObjectBU5 = new TriggerResultBuffUnits();
                triggerResultObjectBU5.updateSelectedIDs = true;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectBU5.triggerUpdateSelectedIDs.radius = 200000;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.matchType = false;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.matchPlayer = true;

                triggerResultObjectBU5.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectBU5.buffType = "armorBuff";
                triggerResultObjectBU5.buffStrength = .05f;
                triggerResultObjectBU5.buffInfiniteTime = true;
                triggerResultObjectBU5.displaysCircle = false;
                introMessages.results.Add(triggerResultObjectBU5);
            }
            else
            {
                triggerResultObjectBU5 = new TriggerResultBuffUnits();
                triggerResultObjectBU5.updateSelectedIDs = true;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectBU5.triggerUpdateSelectedIDs.radius = 200000;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.matchType = false;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.matchPlayer = true;

                triggerResultObjectBU5.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectBU5.buffType = "armorBuff";
                triggerResultObjectBU5.buffStrength = .2f;
                triggerResultObjectBU5.buffInfiniteTime = true;
                triggerResultObjectBU5.displaysCircle = false;
                introMessages.results.Add(triggerResultObjectBU5);
            }



            // The panel's selector matches the enemy1 CommandCenter anywhere on the map.
            // infiniteTime keeps the panel up for the whole fight.
            TriggerResultDisplayBossHP bossResult = new TriggerResultDisplayBossHP();
            bossResult.Init(inGame);
            bossResult.titleString = "Boss HP";
            bossResult.messageString = " ";
            bossResult.buttonString = "Close";
            bossResult.scale = 1.15f;
            bossResult.typeText = false;
            bossResult.typingSpeed = 90f;
            bossResult.timeRemaining = 10f;//just needed for it to be considered a victory condition
            bossResult.fontSize = 1.5f;
            bossResult.fontType = 2;
            bossResult.infiniteTime = true;
            bossResult.heightScale = 1f;
            bossResult.updateSelectedIDs = false;
            bossResult.triggerUpdateSelectedIDs.entireMap = true;
            bossResult.triggerUpdateSelectedIDs.matchType = true;
            bossResult.triggerUpdateSelectedIDs.matchPlayer = true;
            bossResult.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            bossResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            introMessages.results.Add(bossResult);


            // Pauses the AI of every enemy1 unit within 200,000 of the origin, including the
            // frigateShipyard that ignoreUnits1 does not list. buildMoreUnits later unpauses only
            // fighterShipyards and frigateShipyards, and only on some stages and difficulties.
            TriggerResultIgnoreUnitAI ignoreAIResult = new TriggerResultIgnoreUnitAI();
            ignoreAIResult.Init(inGame);
            ignoreAIResult.updateSelectedIDs = true;
            ignoreAIResult.triggerUpdateSelectedIDs.entireMap = false;
            ignoreAIResult.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            ignoreAIResult.triggerUpdateSelectedIDs.radius = 200000;
            ignoreAIResult.triggerUpdateSelectedIDs.matchType = false;
            ignoreAIResult.triggerUpdateSelectedIDs.matchPlayer = true;

            ignoreAIResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            introMessages.results.Add(ignoreAIResult);
     

            triggers.Add(introMessages);


            //INTRODUCE TRIGGERS HERE!!!
            Trigger triggerObjectt2 = new Trigger();
            // highlightBoss0 has no conditions and sets the opening damage routing and highlights.
            // Its name extends the highlightBoss1..3 series made in the stage loop. In that loop,
            // changeHighlights1 refers to it as "highlightBoss" + (i − 1) with i = 1.
            triggerObjectt2.idString = "highlightBoss0";
            triggerObjectt2.triggerSets.Add(1);
            triggerObjectt2.triggerSets.Add(2);
            triggerObjectt2.triggerSets.Add(3);

            TriggerResultBuffUnits triggerResultObjectBU = new TriggerResultBuffUnits();
            triggerResultObjectBU.updateSelectedIDs = true;
            triggerResultObjectBU.triggerUpdateSelectedIDs.entireMap = false;
            triggerResultObjectBU.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            triggerResultObjectBU.triggerUpdateSelectedIDs.radius = 200000;
            triggerResultObjectBU.triggerUpdateSelectedIDs.matchType = false;
            triggerResultObjectBU.triggerUpdateSelectedIDs.matchPlayer = true;

            triggerResultObjectBU.triggerUpdateSelectedIDs.owners.Add("enemy1");
            // Strips every transferDamage buff from enemy1 units near the base before the next
            // result adds a fresh one, so only one routing is in place.
            triggerResultObjectBU.buffType = "transferDamage";
            triggerResultObjectBU.removeBuff = true;
            triggerResultObjectBU.removeAllBuffsOfType = true;
            triggerObjectt2.results.Add(triggerResultObjectBU);


            // The first selector takes the CommandCenter within 10,000 of the origin plus all
            // connected buildings; the second takes the CommandCenter alone. buffStrength 0 and
            // buffStrength2 1 apply to the two groups. The stage loop repeats this result with the
            // second selector moved onto a transmitter.
            triggerResultObjectBU = new TriggerResultBuffUnits();
            triggerResultObjectBU.updateSelectedIDs = true;
            triggerResultObjectBU.triggerUpdateSelectedIDs.entireMap = false;
            triggerResultObjectBU.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            triggerResultObjectBU.triggerUpdateSelectedIDs.radius = 10000;
            triggerResultObjectBU.triggerUpdateSelectedIDs.matchType = true;
            triggerResultObjectBU.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            triggerResultObjectBU.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultObjectBU.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerResultObjectBU.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            triggerResultObjectBU.triggerUpdateSelectedIDs.includeAllConnectedModules = true;

            triggerResultObjectBU.updateSelectedIDs2 = true;
            triggerResultObjectBU.triggerUpdateSelectedIDs2.entireMap = false;
            triggerResultObjectBU.triggerUpdateSelectedIDs2.position = new Vector3(0, 0, 0);
            triggerResultObjectBU.triggerUpdateSelectedIDs2.radius = 10000;
            triggerResultObjectBU.triggerUpdateSelectedIDs2.matchType = true;
            triggerResultObjectBU.triggerUpdateSelectedIDs2.matchPlayer = true;

            triggerResultObjectBU.triggerUpdateSelectedIDs2.owners.Add("enemy1");
            triggerResultObjectBU.triggerUpdateSelectedIDs2.unitTypes.Add("CommandCenter");
            triggerResultObjectBU.buffType = "transferDamage";
            triggerResultObjectBU.buffStrength = 0f;
            triggerResultObjectBU.buffStrength2 = 1f;
            triggerResultObjectBU.buffInfiniteTime = true;
            triggerObjectt2.results.Add(triggerResultObjectBU);


            //HIGHLIGHT BOSS!!!
            TriggerResultHighlightUnits triggerResultObjectHU2 = new TriggerResultHighlightUnits();
            // Steady white glow on the connected modules, excluding the central module, at alpha
            // 0.75 with no flashing (flashPeriod 0).
            triggerResultObjectHU2.updateSelectedIDs = true;
            triggerResultObjectHU2.triggerUpdateSelectedIDs.entireMap = false;
            triggerResultObjectHU2.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            triggerResultObjectHU2.triggerUpdateSelectedIDs.radius = 10000;
            triggerResultObjectHU2.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultObjectHU2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerResultObjectHU2.triggerUpdateSelectedIDs.matchType = true;
            triggerResultObjectHU2.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            triggerResultObjectHU2.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
            triggerResultObjectHU2.triggerUpdateSelectedIDs.excludeCentralModule = true;//exclude central
            triggerResultObjectHU2.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            triggerResultObjectHU2.maxHighlightAlpha = .75f;
            triggerResultObjectHU2.flashPeriod = 0f;
            triggerResultObjectHU2.flashMin = 0f;
            triggerResultObjectHU2.highlightColor = new Vector3(1f, 1f, 1f);
            triggerResultObjectHU2.highlightGlass = true;
            triggerObjectt2.results.Add(triggerResultObjectHU2);

            // Flashing red on enemy1 buildings within 10,000 of the origin, which is the command
            // center, pulsing with period 0.5 between alpha 0.5 and 0.75. The same pair, white for
            // modules and red for the current target, is repeated in changeHighlights and
            // highlightBoss1..3.
            triggerResultObjectHU2 = new TriggerResultHighlightUnits();
            triggerResultObjectHU2.updateSelectedIDs = true;
            triggerResultObjectHU2.triggerUpdateSelectedIDs.entireMap = false;
            triggerResultObjectHU2.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            triggerResultObjectHU2.triggerUpdateSelectedIDs.radius = 10000;
            triggerResultObjectHU2.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultObjectHU2.triggerUpdateSelectedIDs.matchType = false;
            triggerResultObjectHU2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerResultObjectHU2.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            triggerResultObjectHU2.maxHighlightAlpha = .75f;
            triggerResultObjectHU2.flashPeriod = .5f;
            triggerResultObjectHU2.flashMin = .5f;
            triggerResultObjectHU2.highlightColor = new Vector3(1f, .5f, .5f);
            triggerResultObjectHU2.highlightGlass = true;
            triggerObjectt2.results.Add(triggerResultObjectHU2);


            triggers.Add(triggerObjectt2);


            //INTRODUCE TRIGGERS HERE!!!
            Trigger triggerObjectt2b = new Trigger();
            // Gives an armorBuff of strength 0 with no time limit to all enemy1 units within
            // 100,000 of outpost 0, and lights its buildings white. dropOutpostShields1 later
            // satisfies this trigger and strips armorBuff within 200,000 of the same point. The
            // hint text calls this protection the superweapon's shields.
            triggerObjectt2b.idString = "highlightOutpost1";
            triggerObjectt2b.triggerSets.Add(1);

            TriggerResultBuffUnits triggerResultObjectBU2 = new TriggerResultBuffUnits();
            triggerResultObjectBU2.updateSelectedIDs = true;
            triggerResultObjectBU2.triggerUpdateSelectedIDs.entireMap = false;
            triggerResultObjectBU2.triggerUpdateSelectedIDs.position = new Vector3(0, 0, -1500000);
            triggerResultObjectBU2.triggerUpdateSelectedIDs.radius = 100000;
            triggerResultObjectBU2.triggerUpdateSelectedIDs.matchType = false;
            triggerResultObjectBU2.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultObjectBU2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerResultObjectBU2.buffType = "armorBuff";
            triggerResultObjectBU2.buffStrength = 0f;
            triggerResultObjectBU2.buffInfiniteTime = true;
            triggerResultObjectBU2.displaysCircle = false;
            triggerObjectt2b.results.Add(triggerResultObjectBU2);


            //HIGHLIGHT BOSS!!!
            TriggerResultHighlightUnits triggerResultObjectHU2b = new TriggerResultHighlightUnits();
            triggerResultObjectHU2b.updateSelectedIDs = true;
            triggerResultObjectHU2b.triggerUpdateSelectedIDs.entireMap = false;
            triggerResultObjectHU2b.triggerUpdateSelectedIDs.position = new Vector3(0, 0, -1500000);
            triggerResultObjectHU2b.triggerUpdateSelectedIDs.radius = 100000;
            triggerResultObjectHU2b.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultObjectHU2b.triggerUpdateSelectedIDs.matchType = false;
            triggerResultObjectHU2b.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerResultObjectHU2b.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            triggerResultObjectHU2b.maxHighlightAlpha = .75f;
            triggerResultObjectHU2b.flashPeriod = 0f;
            triggerResultObjectHU2b.flashMin = 0f;
            triggerResultObjectHU2b.highlightColor = new Vector3(1f, 1f, 1f);
            triggerResultObjectHU2b.highlightGlass = true;
            triggerObjectt2b.results.Add(triggerResultObjectHU2b);

            triggers.Add(triggerObjectt2b);

            Trigger triggerObjectt2c = new Trigger();
            // Same as highlightOutpost1, for the outpost at (−1,500,000, 0, 0) that stage 2 uses.
            triggerObjectt2c.idString = "highlightOutpost2";
            triggerObjectt2c.triggerSets.Add(1);

            TriggerResultBuffUnits triggerResultObjectBU2c = new TriggerResultBuffUnits();
            triggerResultObjectBU2c.updateSelectedIDs = true;
            triggerResultObjectBU2c.triggerUpdateSelectedIDs.entireMap = false;
            triggerResultObjectBU2c.triggerUpdateSelectedIDs.position = new Vector3(-1500000, 0, 0);
            triggerResultObjectBU2c.triggerUpdateSelectedIDs.radius = 100000;
            triggerResultObjectBU2c.triggerUpdateSelectedIDs.matchType = false;
            triggerResultObjectBU2c.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultObjectBU2c.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerResultObjectBU2c.buffType = "armorBuff";
            triggerResultObjectBU2c.buffStrength = 0f;
            triggerResultObjectBU2c.buffInfiniteTime = true;
            triggerResultObjectBU2c.displaysCircle = false;
            triggerObjectt2c.results.Add(triggerResultObjectBU2c);


            //HIGHLIGHT BOSS!!!
            TriggerResultHighlightUnits triggerResultObjectHU2c = new TriggerResultHighlightUnits();
            triggerResultObjectHU2c.updateSelectedIDs = true;
            triggerResultObjectHU2c.triggerUpdateSelectedIDs.entireMap = false;
            triggerResultObjectHU2c.triggerUpdateSelectedIDs.position = new Vector3(-1500000, 0, 0);
            triggerResultObjectHU2c.triggerUpdateSelectedIDs.radius = 100000;
            triggerResultObjectHU2c.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultObjectHU2c.triggerUpdateSelectedIDs.matchType = false;
            triggerResultObjectHU2c.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerResultObjectHU2c.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            triggerResultObjectHU2c.maxHighlightAlpha = .75f;
            triggerResultObjectHU2c.flashPeriod = 0f;
            triggerResultObjectHU2c.flashMin = 0f;
            triggerResultObjectHU2c.highlightColor = new Vector3(1f, 1f, 1f);
            triggerResultObjectHU2c.highlightGlass = true;
            triggerObjectt2c.results.Add(triggerResultObjectHU2c);

            triggers.Add(triggerObjectt2c);

            Trigger triggerObjectt2d = new Trigger();
            // Same again, for the outpost at (0, 0, 1,500,000) that stage 3 uses.
            triggerObjectt2d.idString = "highlightOutpost3";
            triggerObjectt2d.triggerSets.Add(1);

            TriggerResultBuffUnits triggerResultObjectBU2d = new TriggerResultBuffUnits();
            triggerResultObjectBU2d.updateSelectedIDs = true;
            triggerResultObjectBU2d.triggerUpdateSelectedIDs.entireMap = false;
            triggerResultObjectBU2d.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 1500000);
            triggerResultObjectBU2d.triggerUpdateSelectedIDs.radius = 100000;
            triggerResultObjectBU2d.triggerUpdateSelectedIDs.matchType = false;
            triggerResultObjectBU2d.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultObjectBU2d.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerResultObjectBU2d.buffType = "armorBuff";
            triggerResultObjectBU2d.buffStrength = 0f;
            triggerResultObjectBU2d.buffInfiniteTime = true;
            triggerResultObjectBU2d.displaysCircle = false;
            triggerObjectt2d.results.Add(triggerResultObjectBU2d);


            //HIGHLIGHT BOSS!!!
            TriggerResultHighlightUnits triggerResultObjectHU2d = new TriggerResultHighlightUnits();
            triggerResultObjectHU2d.updateSelectedIDs = true;
            triggerResultObjectHU2d.triggerUpdateSelectedIDs.entireMap = false;
            triggerResultObjectHU2d.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 1500000);
            triggerResultObjectHU2d.triggerUpdateSelectedIDs.radius = 100000;
            triggerResultObjectHU2d.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultObjectHU2d.triggerUpdateSelectedIDs.matchType = false;
            triggerResultObjectHU2d.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerResultObjectHU2d.triggerUpdateSelectedIDs.excludeNonBuildings = true;
            triggerResultObjectHU2d.maxHighlightAlpha = .75f;
            triggerResultObjectHU2d.flashPeriod = 0f;
            triggerResultObjectHU2d.flashMin = 0f;
            triggerResultObjectHU2d.highlightColor = new Vector3(1f, 1f, 1f);
            triggerResultObjectHU2d.highlightGlass = true;
            triggerObjectt2d.results.Add(triggerResultObjectHU2d);

            triggers.Add(triggerObjectt2d);


 



            //INTRODUCE TRIGGERS HERE!!! - bossIntro - disable attack-move orders
            Trigger triggerObject_4 = new Trigger();
            // Orders every enemy1 CommandOutpost on the map to rotate toward the origin and clears
            // their move orders. destination and rotationTarget are both (0, 0, 0).
            triggerObject_4.idString = "bossIntro";
            triggerObject_4.triggerSets.Add(1);
            triggerObject_4.triggerSets.Add(2);
            triggerObject_4.triggerSets.Add(3);
            TriggerResultOrderUnits triggerResultObjectTOU = new TriggerResultOrderUnits();
            triggerResultObjectTOU.orderType = "rotate";
            triggerResultObjectTOU.destination = new Vector3(0, 0, 0);
            triggerResultObjectTOU.updateSelectedIDs = true;
            triggerResultObjectTOU.rotationTarget = new Vector3(0, 0, 0);
            triggerResultObjectTOU.clearMoveOrders = true;
            triggerResultObjectTOU.triggerUpdateSelectedIDs.entireMap = true;
            triggerResultObjectTOU.triggerUpdateSelectedIDs.matchType = true;
            triggerResultObjectTOU.triggerUpdateSelectedIDs.matchPlayer = true;
            // SPECIFIC BOSS+COMMAND CENTER
            triggerResultObjectTOU.triggerUpdateSelectedIDs.unitTypes.Add("CommandOutpost");
            triggerResultObjectTOU.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerObject_4.results.Add(triggerResultObjectTOU);
            triggers.Add(triggerObject_4);


            //INTRODUCE TRIGGERS HERE!!! - bossIntro
            Trigger triggerObject_4b = new Trigger();
            // Two seconds in, marks the command center with a red circle and shows the boss
            // portrait with "Defensive Lasers Online". The circle's radius of 260,000 is 10,000
            // beyond the 250,000 ring that the forty laser triggers below aim at, so the warning
            // covers every bolt target.
            triggerObject_4b.idString = "bossIntroWeapons";
            triggerObject_4b.triggerSets.Add(1);
            triggerObject_4b.triggerSets.Add(2);
            triggerObject_4b.triggerSets.Add(3);
            TriggerConditionTimer triggerObjectTc_11 = new TriggerConditionTimer();
            triggerObjectTc_11.timeRemaining = 2.0f;
            triggerObjectTc_11.tiedToSystem = true;
            triggerObject_4b.conditions.Add(triggerObjectTc_11); //complete at end of defense period
            TriggerResultSpawnEffect trigResultSpawnEffect2_3 = new TriggerResultSpawnEffect();
            trigResultSpawnEffect2_3.updateSelectedIDs = true;
            trigResultSpawnEffect2_3.triggerUpdateSelectedIDs.entireMap = true;
            trigResultSpawnEffect2_3.triggerUpdateSelectedIDs.matchType = true;
            trigResultSpawnEffect2_3.triggerUpdateSelectedIDs.matchPlayer = true;
            // SPECIFIC BOSS+COMMAND CENTER
            trigResultSpawnEffect2_3.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            trigResultSpawnEffect2_3.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigResultSpawnEffect2_3.displayAreaCircle = true;
            // The circle lasts 15, grows over 2 and fades over 7. Because hasFollowTimeLimit is
            // set, it follows the unit for only the first 6.
            trigResultSpawnEffect2_3.areaCircleRadius = 260000f;
            trigResultSpawnEffect2_3.areaCircleTimer = 15f;
            trigResultSpawnEffect2_3.growthTime = 2f;
            trigResultSpawnEffect2_3.fadeOutTime = 7f;
            trigResultSpawnEffect2_3.markerColor = new Vector3(1, 0, 0);
            trigResultSpawnEffect2_3.markerAlpha = 1;
            trigResultSpawnEffect2_3.targetSelf = true;
            trigResultSpawnEffect2_3.markerFollowsUnit = true;
            trigResultSpawnEffect2_3.hasFollowTimeLimit = true;
            trigResultSpawnEffect2_3.followTimeLimit = 6f;
            triggerObject_4b.results.Add(trigResultSpawnEffect2_3);


            TriggerResultDisplayMessagePanel dispMessagePanel1b = new TriggerResultDisplayMessagePanel();
            dispMessagePanel1b.Init(inGame);
            dispMessagePanel1b.titleString = "Corporate Boss";
            dispMessagePanel1b.messageString = "";
            dispMessagePanel1b.imageString = "[image][18][7.0][Corp1][n][L][.025]\n ";
            dispMessagePanel1b.buttonString = "Close";
            dispMessagePanel1b.scale = 1f;
            dispMessagePanel1b.typeText = false;
            dispMessagePanel1b.typingSpeed = 90f;
            dispMessagePanel1b.timeRemaining = 5f;
            dispMessagePanel1b.fontSize = .9f;
            dispMessagePanel1b.fontType = 2;
            dispMessagePanel1b.infiniteTime = false;
            dispMessagePanel1b.heightScale = .575f;
            dispMessagePanel1b.widthScale = .5f;
            dispMessagePanel1b.textColor = new Color(241, 227, 159, 255);
            dispMessagePanel1b.bottomMargin = .0f;
            dispMessagePanel1b.bottomMargin2 = .025f;
            dispMessagePanel1b.topMargin = .085f;
            dispMessagePanel1b.topMargin2 = 0f;
            dispMessagePanel1b.textUsesBorders = false;
            triggerObject_4b.results.Add(dispMessagePanel1b);


            // Second panel: a short text strip with no title, shown for 5 like the portrait panel
            // above it.
            TriggerResultDisplayMessagePanel dispMessagePanel2b = new TriggerResultDisplayMessagePanel();
            dispMessagePanel2b.Init(inGame);
            dispMessagePanel2b.titleString = "";
            dispMessagePanel2b.messageString = "Defensive Lasers Online";
            dispMessagePanel2b.buttonString = "Close";
            dispMessagePanel2b.scale = 1f;
            dispMessagePanel2b.typeText = false;
            dispMessagePanel2b.typingSpeed = 90f;
            dispMessagePanel2b.timeRemaining = 5f;
            dispMessagePanel2b.fontSize = 1f;
            dispMessagePanel2b.fontType = 2;
            dispMessagePanel2b.infiniteTime = false;
            dispMessagePanel2b.heightScale = .2f;
            dispMessagePanel2b.widthScale = .75f;
            dispMessagePanel2b.textColor = new Color(241, 227, 159, 255);
            dispMessagePanel2b.bottomMargin = .0f;
            dispMessagePanel2b.topMargin = 0f;
            dispMessagePanel2b.backgroundOffset = new Vector2(.1375f, .1875f - .000f);
            dispMessagePanel2b.textUsesBorders = false;
            dispMessagePanel2b.textScrollArrowScale = 0f;
            triggerObject_4b.results.Add(dispMessagePanel2b);

            triggers.Add(triggerObject_4b);


            // Forty bolt triggers with ids "bossIntroWeapons0" to "bossIntroWeapons39". Each
            // restartIntroWeapons trigger rebuilds this exact name list with its own loop of 40,
            // so changing the count here needs the same change there.
            for (int i = 0; i < 40; i++)
            {

                Trigger triggerObject_5 = new Trigger();
                triggerObject_5.idString = "bossIntroWeapons" + i.ToString();
                triggerObject_5.triggerSets.Add(1);
                TriggerConditionTimer triggerObjectTc_5b = new TriggerConditionTimer();
                // Fire times step by 0.125 from 3.0: i = 0 fires at 3.0, i = 20 at 5.5 and i = 39
                // at 7.875. The sweep therefore lasts 4.875 and starts one second after the
                // 2-second warning circle.
                triggerObjectTc_5b.timeRemaining = (float)i * .125f + 3.0f;
                triggerObjectTc_5b.tiedToSystem = true;
                triggerObject_5.conditions.Add(triggerObjectTc_5b); //complete at end of defense period
                TriggerResultSpawnEffect trigResultSpawnEffect2_4 = new TriggerResultSpawnEffect();
                trigResultSpawnEffect2_4.isProjectile = true;
                trigResultSpawnEffect2_4.projectileType = "LaserBolt1";
                trigResultSpawnEffect2_4.projectileOwner = "enemy1";
                trigResultSpawnEffect2_4.currentSystemID = 1;
                trigResultSpawnEffect2_4.accuracy = .95f;
                // Each trigger fires 3 LaserBolt1 projectiles for enemy1 at accuracy 0.95 and
                // 1,000 damage each, so the 40 triggers launch 120 bolts per sweep.
                trigResultSpawnEffect2_4.numProjectiles = 3;
                trigResultSpawnEffect2_4.size = 12.5f;
                trigResultSpawnEffect2_4.displaySize = 12.5f;
                trigResultSpawnEffect2_4.damage = 1000f;
                trigResultSpawnEffect2_4.speed = 50f;
                trigResultSpawnEffect2_4.hitColor = new Vector3(64f, 128f, 255f);
                // Bolts start 50,000 above the origin, over the command center, and fly toward a
                // fixed ground point rather than a unit.
                trigResultSpawnEffect2_4.position = new Vector3(0, 50000, 0);
                trigResultSpawnEffect2_4.hasTargetLocation = true;
                // The angle advances by 2π/40, or 9 degrees, per trigger. Traced: i = 0 gives
                // (250,000, 0, 0); i = 10 gives angle π/2 and about (0, 0, 250,000); i = 20 gives
                // (−250,000, 0, 0).
                float circleFactor = (float)(Math.PI * 2 * i / 40.0);
                Vector3 addedPos = new Vector3(1000000f, 0, 0);
                addedPos.X = 250000f * (float)Math.Cos(circleFactor);
                addedPos.Y = 0f;
                addedPos.Z = 250000f * (float)Math.Sin(circleFactor);
                trigResultSpawnEffect2_4.targetPosition = addedPos;
                // Every target is 250,000 out on the ground plane and the start is 50,000 up, so
                // range is √(250,000² + 50,000²) ≈ 254,951 for every i.
                trigResultSpawnEffect2_4.range = Vector3.Distance(trigResultSpawnEffect2_4.position, trigResultSpawnEffect2_4.targetPosition);
                triggerObject_5.results.Add(trigResultSpawnEffect2_4);
                triggers.Add(triggerObject_5);
            }




            //INTRODUCE TRIGGERS HERE!!! - bossCameraIntro
            Trigger triggerObject_m1 = new Trigger();
            // Hides the interface and blocks input, then runs the camera moves. Only skipIntro2
            // restores both, once this trigger counts as completed. That happens whether the intro
            // finishes or is satisfied by skipIntro on Escape.
            triggerObject_m1.idString = "bossCameraIntro";
            triggerObject_m1.triggerSets.Add(1);
            triggerObject_m1.triggerSets.Add(2);
            triggerObject_m1.triggerSets.Add(3);
            TriggerResultHideInterface triggerResultObject2_m1 = new TriggerResultHideInterface();
            triggerResultObject2_m1.hide = true;
            triggerObject_m1.results.Add(triggerResultObject2_m1);

            //DISABLE USER INTERFACE!!!***
            TriggerResultAllowInput triggerResultObjectri = new TriggerResultAllowInput();
            triggerResultObjectri.allow = false;
            triggerObject_m1.results.Add(triggerResultObjectri);


            TriggerResultCameraMove triggerResultObject2_m2 = new TriggerResultCameraMove();
            CameraMoveOrder cameraMoveObject = new CameraMoveOrder();

            //WAIT!!
            cameraMoveObject = new CameraMoveOrder();
            // The move times are 0.01, 3, 6, 2, 3 and 2, about 16 seconds in total. This first
            // move sets an absolute rotation and a zoom over the origin almost at once, before the
            // timed moves start.
            cameraMoveObject.endPos = new Vector3(0, 0, -0f);
            cameraMoveObject.endRot = new Vector3(0, 0, 0);
            cameraMoveObject.absoluteRotation = true;
            cameraMoveObject.clockwise = 1;
            cameraMoveObject.speed = 100f;
            cameraMoveObject.zoomSpeed = 25f;
            cameraMoveObject.endZoom = new Vector3(0, 250000, -250000);
            cameraMoveObject.useTime = true;
            cameraMoveObject.time = .01f;
            triggerResultObject2_m2.moveOrders.Add(cameraMoveObject);


            //ZOOM IN!!!
            cameraMoveObject = new CameraMoveOrder();
            // Zoom in over 3 while turning a quarter turn about y, to π/2.
            cameraMoveObject.endPos = new Vector3(0, 0, -0);
            cameraMoveObject.endRot = new Vector3(0, (float)(Math.PI / 2), 0);
            cameraMoveObject.speed = 100f;
            cameraMoveObject.zoomSpeed = 25f;
            cameraMoveObject.endZoom = new Vector3(0, 200000, -250000);
            cameraMoveObject.useTime = true;
            cameraMoveObject.time = 3;
            triggerResultObject2_m2.moveOrders.Add(cameraMoveObject);

            //!ZOOM OUT!!!
            cameraMoveObject = new CameraMoveOrder();
            // Zoom out over 6 to a height offset of 500,000, to show the base and its
            // surroundings.
            cameraMoveObject.endPos = new Vector3(0, 0, -0);
            cameraMoveObject.endRot = new Vector3(0, (float)(Math.PI / 2), 0);
            cameraMoveObject.speed = 100f;
            cameraMoveObject.zoomSpeed = 25f;
            cameraMoveObject.endZoom = new Vector3(0f, 500000, -400000);
            cameraMoveObject.useTime = true;
            cameraMoveObject.time = 6;
            triggerResultObject2_m2.moveOrders.Add(cameraMoveObject);


            //MOVE TO OUTPOST!!
            cameraMoveObject = new CameraMoveOrder();
            // Move to z −1,900,000, 400,000 beyond outpost 0 at z −1,500,000, turning the other
            // way (clockwise −1).
            cameraMoveObject.endPos = new Vector3(0, 0, -1900000f);
            cameraMoveObject.endRot = new Vector3(0, (float)(Math.PI / 2), 0);
            cameraMoveObject.clockwise = -1;
            cameraMoveObject.speed = 100f;
            cameraMoveObject.zoomSpeed = 25f;
            cameraMoveObject.endZoom = new Vector3(0, 300000, -300000);
            cameraMoveObject.useTime = true;
            cameraMoveObject.time = 2f;
            triggerResultObject2_m2.moveOrders.Add(cameraMoveObject);
      

            //ROTATE
            cameraMoveObject = new CameraMoveOrder();
            cameraMoveObject.endPos = new Vector3(0, 0, -1900000f);
            cameraMoveObject.endRot = new Vector3(0, (float)(Math.PI / 2), 0);
            cameraMoveObject.clockwise = -1;
            cameraMoveObject.speed = 100f;
            cameraMoveObject.zoomSpeed = 25f;
            // Tighten the zoom to about 200,100 over 3 while staying at the outpost.
            cameraMoveObject.endZoom = new Vector3(0, 200100, -200100);
            cameraMoveObject.useTime = true;
            cameraMoveObject.time = 3f;
            triggerResultObject2_m2.moveOrders.Add(cameraMoveObject);

            //MOVE TO DEFENSE TARGET!!!
            cameraMoveObject = new CameraMoveOrder();
            // Final stop at (1,600,000, 0, 0). skipIntro jumps to the same point with time 0, so
            // skipping and watching leave the camera in the same place.
            cameraMoveObject.endPos = new Vector3(1600000f, 0, 0);
            cameraMoveObject.speed = 100f;
            cameraMoveObject.zoomSpeed = 25f;
            cameraMoveObject.endZoom = new Vector3(0, 200000, -200000);
            cameraMoveObject.useTime = true;
            cameraMoveObject.time = 2f;
            triggerResultObject2_m2.moveOrders.Add(cameraMoveObject);



            triggerObject_m1.results.Add(triggerResultObject2_m2);

            triggers.Add(triggerObject_m1);


            Trigger triggerObject_m2 = new Trigger();
            // Pressing Escape satisfies bossCameraIntro and snaps the camera to the intro's final
            // position with an absolute zero rotation.
            triggerObject_m2.idString = "skipIntro";
            triggerObject_m2.triggerSets.Add(1);
            TriggerConditionKeysPressed tcKeysPressed = new TriggerConditionKeysPressed();
            tcKeysPressed.keyTypes.Add(Keys.Escape);
            triggerObject_m2.conditions.Add(tcKeysPressed);
            TriggerResultSatisfyTrigger removeTriggerControlObject2_m2 = new TriggerResultSatisfyTrigger();
            removeTriggerControlObject2_m2.triggerStrings.Add("bossCameraIntro");
            triggerObject_m2.results.Add(removeTriggerControlObject2_m2);


            //MOVE TO DEFENSE TARGET!!!
            TriggerResultCameraMove triggerResultObject2_m3 = new TriggerResultCameraMove();
            CameraMoveOrder cameraMoveObject2 = new CameraMoveOrder();
            cameraMoveObject2 = new CameraMoveOrder();
            cameraMoveObject2.endPos = new Vector3(1600000f, 0, 0);
            cameraMoveObject2.endRot = new Vector3(0, 0, 0);
            // The skip jump uses an absolute rotation, so it does not depend on where the
            // interrupted intro left the camera.
            cameraMoveObject2.absoluteRotation = true; 
            cameraMoveObject2.speed = 100f;
            cameraMoveObject2.zoomSpeed = 25f;
            cameraMoveObject2.endZoom = new Vector3(0, 200000, -200000);
            cameraMoveObject2.useTime = true;
            cameraMoveObject2.time = 0f;
            triggerResultObject2_m3.moveOrders.Add(cameraMoveObject2);
            triggerObject_m2.results.Add(triggerResultObject2_m3);

            triggers.Add(triggerObject_m2);




            //REACTIVATE UI!!*** TriggerResultHideInterface

            Trigger triggerObject_m2b = new Trigger();
            // Runs once bossCameraIntro is completed, by either path. It shows the interface and
            // allows input again, then satisfies skipIntro and itself so that Escape no longer
            // affects the intro.
            triggerObject_m2b.idString = "skipIntro2";
            triggerObject_m2b.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tcTriggersComp = new TriggerConditionTriggersCompleted();
            tcTriggersComp.triggerStrings.Add("bossCameraIntro");
            triggerObject_m2b.conditions.Add(tcTriggersComp);
            TriggerResultHideInterface triggerResultObject2_m2b = new TriggerResultHideInterface();
            triggerResultObject2_m2b.hide = false;
            triggerObject_m2b.results.Add(triggerResultObject2_m2b);



            //ENABLE USER INTERFACE (total)!!!***
            TriggerResultAllowInput triggerResultObjectrib = new TriggerResultAllowInput();
            triggerResultObjectrib.allow = true;
            triggerObject_m2b.results.Add(triggerResultObjectrib);



            TriggerResultSatisfyTrigger removeTriggerControlObject2_m2b = new TriggerResultSatisfyTrigger();
            removeTriggerControlObject2_m2b.triggerStrings.Add("skipIntro");
            removeTriggerControlObject2_m2b.triggerStrings.Add("skipIntro2");
            triggerObject_m2b.results.Add(removeTriggerControlObject2_m2b);

            triggers.Add(triggerObject_m2b);



            //INTRODUCE TRIGGERS HERE!!! - need to define these separately from BuildCap triggers
            Trigger triggerObject_4b2 = new Trigger();
            // Pauses AI across the whole map for enemy1 outposts, superLasers and
            // fighterShipyards. Nothing in this method turns outpost or superLaser AI back on.
            // Those units act here through the rotate order in bossIntro and the
            // TriggerResultFireSW results.
            triggerObject_4b2.idString = "ignoreUnits1";
            triggerObject_4b2.triggerSets.Add(1);
            TriggerResultIgnoreUnitAI triggerResultObjectIU = new TriggerResultIgnoreUnitAI();
            triggerResultObjectIU.Init(inGame);
            triggerResultObjectIU.updateSelectedIDs = true;
            triggerResultObjectIU.triggerUpdateSelectedIDs.entireMap = true;
            triggerResultObjectIU.triggerUpdateSelectedIDs.matchType = true;
            triggerResultObjectIU.triggerUpdateSelectedIDs.matchPlayer = true;
            // SPECIFIC BOSS+COMMAND CENTER
            triggerResultObjectIU.triggerUpdateSelectedIDs.unitTypes.Add("CommandOutpost");
            triggerResultObjectIU.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerObject_4b2.results.Add(triggerResultObjectIU);

            //INTRODUCE TRIGGERS HERE!!! - need to define these separately from BuildCap triggers
            triggerResultObjectIU = new TriggerResultIgnoreUnitAI();
            triggerResultObjectIU.Init(inGame);
            triggerResultObjectIU.updateSelectedIDs = true;
            triggerResultObjectIU.triggerUpdateSelectedIDs.entireMap = true;
            triggerResultObjectIU.triggerUpdateSelectedIDs.matchType = true;
            triggerResultObjectIU.triggerUpdateSelectedIDs.matchPlayer = true;
            // SPECIFIC BOSS+COMMAND CENTER
            triggerResultObjectIU.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            triggerResultObjectIU.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerObject_4b2.results.Add(triggerResultObjectIU);

            //INTRODUCE TRIGGERS HERE!!! - need to define these separately from BuildCap triggers
            triggerResultObjectIU = new TriggerResultIgnoreUnitAI();
            triggerResultObjectIU.Init(inGame);
            triggerResultObjectIU.updateSelectedIDs = true;
            triggerResultObjectIU.triggerUpdateSelectedIDs.entireMap = true;
            triggerResultObjectIU.triggerUpdateSelectedIDs.matchType = true;
            triggerResultObjectIU.triggerUpdateSelectedIDs.matchPlayer = true;
            // SPECIFIC BOSS+COMMAND CENTER
            triggerResultObjectIU.triggerUpdateSelectedIDs.unitTypes.Add("fighterShipyard");
            triggerResultObjectIU.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerObject_4b2.results.Add(triggerResultObjectIU);

            triggers.Add(triggerObject_4b2);



            //ENEMY COMMAND CENTER - SPAWNING "START" - these blocks generalize the module spawning process for all 3 health play states (split by 25%)
            for (int i = 1; i <= 3; i++)
            {
                // Per-stage values for i = 1, 2 and 3. Ids: health75, health50, health25.
                // Outposts: (0, 0, −1,500,000), (−1,500,000, 0, 0), (0, 0, 1,500,000). Transmitter
                // spots: (0, 0, −52,000), (−90,000, 0, 0), (0, 0, 52,000). Support points:
                // (500,000, 0, 500,000), (750,000, 0, −750,000), (−600,000, 0, −600,000).
                string thisIDtoUse = "health75";
                if (i == 2)
                {
                    thisIDtoUse = "health50";
                }
                if (i == 3)
                {
                    thisIDtoUse = "health25";
                }

                // Same points and order as the outposts, so stage i uses outpost i − 1 and
                // highlightOutpost i.
                Vector3 centerPosToUse = new Vector3(0f, 0f, -1500000f);
                if(i == 2)
                {
                    centerPosToUse = new Vector3(-1500000f, 0f, 0f);
                }
                if(i == 3)
                {
                    centerPosToUse = new Vector3(0f, 0f, 1500000f);
                }

                // Each stage's spot lies beside one transmitter, and every search around it uses
                // radius 10,000.
                Vector3 moduleSpawnPos = new Vector3(0f, 0f, -52000f);
                if(i == 2)
                {
                    moduleSpawnPos = new Vector3(-90000, 0, 0);
                }
                if (i == 3)
                {
                    moduleSpawnPos = new Vector3(0, 0, 52000);
                }

                // Used both as the planet-laser target in destroyMoon and as the MCSModule build
                // offset in buildNewMCS, so both get the same vector.
                Vector3 supportPosToUse = new Vector3(500000f, 0, 500000f);

                if(i == 2)
                {
                    supportPosToUse = new Vector3(750000f, 0, -750000);
                }
                if (i == 3)
                {
                    supportPosToUse = new Vector3(-600000f, 0, -600000f);
                }

                // Reuses the triggerObject variable from conditionTime1 but assigns a new Trigger,
                // so the earlier trigger already in the list is untouched. This health trigger is
                // the gate that every other trigger in the iteration waits on by name.
                triggerObject = new Trigger();
                triggerObject.idString = thisIDtoUse;
                triggerObject.triggerSets.Add(1);
                TriggerConditionUnitHealthCheck triggerConditionUnitHealth = new TriggerConditionUnitHealthCheck();
                triggerConditionUnitHealth.updateSelectedIDs = true;
                triggerConditionUnitHealth.triggerUpdateSelectedIDs.entireMap = false;
                triggerConditionUnitHealth.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerConditionUnitHealth.triggerUpdateSelectedIDs.radius = 100000;
                triggerConditionUnitHealth.triggerUpdateSelectedIDs.matchType = true;
                triggerConditionUnitHealth.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerConditionUnitHealth.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                triggerConditionUnitHealth.triggerUpdateSelectedIDs.owners.Add("enemy1");
                // Thresholds of 0.75, 0.5 and 0.25 split the command center's health into
                // quarters. The CommandCenter is looked for within 100,000 of the origin.
                triggerConditionUnitHealth.healthPercent = .75f;
                if(i == 2)
                {
                    triggerConditionUnitHealth.healthPercent = .5f;
                }
                if (i == 3)
                {
                    triggerConditionUnitHealth.healthPercent = .25f;
                }
                triggerObject.conditions.Add(triggerConditionUnitHealth);
     
                triggers.Add(triggerObject);


                Trigger triggerObjectWA = new Trigger();
                // Continuing trigger. Once the stage has begun and its 25-second timer has run, it
                // resets all forty bolt triggers so the laser ring can fire again. It keeps
                // repeating until dropOutpostShields for the same stage clears its continuing
                // status.
                triggerObjectWA.idString = "restartIntroWeapons" + i.ToString(); //start over in violent attacks at current health point
                triggerObjectWA.triggerSets.Add(1);
                triggerObjectWA.isContinuing = true;
                TriggerConditionTriggersCompleted tcTdComp = new TriggerConditionTriggersCompleted();
                tcTdComp.triggerStrings.Add(thisIDtoUse);
                triggerObjectWA.conditions.Add(tcTdComp);

                TriggerConditionTimer triggerObjectTc_5b = new TriggerConditionTimer();
                triggerObjectTc_5b.timeRemaining = 25;//5s less than below
                triggerObjectTc_5b.tiedToSystem = true;
                triggerObjectWA.conditions.Add(triggerObjectTc_5b); //complete at end of defense period

                TriggerResultSatisfyTrigger removeTriggerControlObject2_3 = new TriggerResultSatisfyTrigger();
       
                // Must list the same 40 ids that the bolt loop built.
                for (int j = 0; j < 40; j++)
                {
                    removeTriggerControlObject2_3.triggerStrings.Add("bossIntroWeapons" + j.ToString());
                }

                // With satisfyTarget false and resetTarget true, this result resets the listed
                // triggers instead of completing them. The other SatisfyTrigger results in this
                // method do not set these two fields.
                removeTriggerControlObject2_3.satisfyTarget = false;
                removeTriggerControlObject2_3.resetTarget = true;
                triggerObjectWA.results.Add(removeTriggerControlObject2_3);
                triggers.Add(triggerObjectWA);


                Trigger triggerObject2 = new Trigger();
                // At the stage start it shows the boss portrait and the "Activating Superweapon"
                // message and gives the command center a 60-second armorBuff. It then readies this
                // stage's outpost superLaser and fires it at the support point.
                triggerObject2.idString = "destroyMoon" + i.ToString(); //do after module spawning process
                triggerObject2.triggerSets.Add(1);
                TriggerConditionTriggersCompleted tcTrigComp = new TriggerConditionTriggersCompleted();
                tcTrigComp.triggerStrings.Add(thisIDtoUse);
                triggerObject2.conditions.Add(tcTrigComp);

                TriggerResultDisplayMessagePanel dispMessagePanel1c = new TriggerResultDisplayMessagePanel();
                dispMessagePanel1c.Init(inGame);
                dispMessagePanel1c.titleString = "Corporate Boss";
                dispMessagePanel1c.messageString = "";
                dispMessagePanel1c.imageString = "[image][18][7.0][Corp1][n][L][.025]\n ";
                dispMessagePanel1c.buttonString = "Close";
                dispMessagePanel1c.scale = 1f;
                dispMessagePanel1c.typeText = false;
                dispMessagePanel1c.typingSpeed = 90f;
                dispMessagePanel1c.timeRemaining = 5f;
                dispMessagePanel1c.fontSize = .9f;
                dispMessagePanel1c.fontType = 2;
                dispMessagePanel1c.infiniteTime = false;
                dispMessagePanel1c.heightScale = .575f;
                dispMessagePanel1c.widthScale = .5f;
                dispMessagePanel1c.textColor = new Color(241, 227, 159, 255);
                dispMessagePanel1c.bottomMargin = .0f;
                dispMessagePanel1c.bottomMargin2 = .025f;
                dispMessagePanel1c.topMargin = .085f;
                dispMessagePanel1c.topMargin2 = 0f;
                dispMessagePanel1c.textUsesBorders = false;
                triggerObject2.results.Add(dispMessagePanel1c);


                TriggerResultDisplayMessagePanel dispMessagePanel2c = new TriggerResultDisplayMessagePanel();
                dispMessagePanel2c.Init(inGame);
                dispMessagePanel2c.titleString = "";
                dispMessagePanel2c.messageString = "Activating Superweapon.\nBreaking apart target moon.";
                dispMessagePanel2c.buttonString = "Close";
                dispMessagePanel2c.scale = 1f;
                dispMessagePanel2c.typeText = false;
                dispMessagePanel2c.typingSpeed = 90f;
                dispMessagePanel2c.timeRemaining = 5f;
                dispMessagePanel2c.fontSize = 1f;
                dispMessagePanel2c.fontType = 2;
                dispMessagePanel2c.infiniteTime = false;
                dispMessagePanel2c.heightScale = .2f;
                dispMessagePanel2c.widthScale = .75f;
                dispMessagePanel2c.textColor = new Color(241, 227, 159, 255);
                dispMessagePanel2c.bottomMargin = .0f;
                dispMessagePanel2c.topMargin = 0f;
                dispMessagePanel2c.backgroundOffset = new Vector2(.1375f, .1875f - .000f);
                dispMessagePanel2c.textUsesBorders = false;
                dispMessagePanel2c.textScrollArrowScale = 0f;
                triggerObject2.results.Add(dispMessagePanel2c);


                // buffInfiniteTime is false, so this armorBuff ends after buffMaxTime. buildNewMCS
                // is gated on the same condition and adds an unlimited armorBuff of the same
                // strength to the same unit.
                triggerResultObjectBU2 = new TriggerResultBuffUnits();
                triggerResultObjectBU2.updateSelectedIDs = true;
                triggerResultObjectBU2.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectBU2.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectBU2.triggerUpdateSelectedIDs.radius = 10000;
                triggerResultObjectBU2.triggerUpdateSelectedIDs.matchType = true;
                triggerResultObjectBU2.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectBU2.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                triggerResultObjectBU2.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectBU2.buffType = "armorBuff";
                triggerResultObjectBU2.buffStrength = 0f;
                triggerResultObjectBU2.buffInfiniteTime = false;
                triggerResultObjectBU2.buffMaxTime = 60f; //in this time triggerBuildCap can be occuring, pause that progress (modules continue to spawn), and only continue to 100% when the original 'destroyMoon' spawning as completed its set of modules...
                triggerObject2.results.Add(triggerResultObjectBU2);



                //SET TIMER #1!!!
                TriggerResultSetSWTimer triggerResultObjectTT = new TriggerResultSetSWTimer();
                // Sets the countdown to 0 only on superLasers within 200,000 of this stage's
                // outpost. It is added to the results before the fire result.
                triggerResultObjectTT.Init(inGame);
                triggerResultObjectTT.superWeaponCountdown = 0f;
                triggerResultObjectTT.updateSelectedIDs = true;
                triggerResultObjectTT.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectTT.triggerUpdateSelectedIDs.position = centerPosToUse;
                triggerResultObjectTT.triggerUpdateSelectedIDs.radius = 200000;
                triggerResultObjectTT.triggerUpdateSelectedIDs.matchType = true;
                triggerResultObjectTT.triggerUpdateSelectedIDs.matchPlayer = true;

                triggerResultObjectTT.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
                triggerResultObjectTT.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerObject2.results.Add(triggerResultObjectTT);


                //FIREPLANETARYLASER Let TriggerType - SW FIRING #1!!!
                TriggerResultFireSW triggerResultObjectHLL = new TriggerResultFireSW();
                triggerResultObjectHLL.Init(inGame);
                // firingPlanetLaser selects the planet laser mode, aimed at supportPosToUse,
                // unlike the wide laser used by fireSWContinuously.
                triggerResultObjectHLL.firingPlanetLaser = true;
                triggerResultObjectHLL.targetPosition = supportPosToUse;
                triggerResultObjectHLL.updateSelectedIDs = true;
                triggerResultObjectHLL.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectHLL.triggerUpdateSelectedIDs.position = centerPosToUse;
                triggerResultObjectHLL.triggerUpdateSelectedIDs.radius = 200000;
                triggerResultObjectHLL.triggerUpdateSelectedIDs.matchType = true;
                triggerResultObjectHLL.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectHLL.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
                triggerResultObjectHLL.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerObject2.results.Add(triggerResultObjectHLL);

                triggers.Add(triggerObject2);



                Trigger triggerObject2b = new Trigger();
                // Also runs at the stage start. It puts an armorBuff on the command center, gives
                // enemy1 money, changes the build order in stage 1, queues this stage's unit
                // builds and builds one MCSModule.
                triggerObject2b.idString = "buildNewMCS" + i.ToString(); //do after module spawning process
                triggerObject2b.triggerSets.Add(1);
                TriggerConditionTriggersCompleted tcTrigComp2 = new TriggerConditionTriggersCompleted();
                tcTrigComp2.triggerStrings.Add(thisIDtoUse);
                triggerObject2b.conditions.Add(tcTrigComp2);


                TriggerResultBuffUnits triggerResultObjectBU4 = new TriggerResultBuffUnits();
                triggerResultObjectBU4.updateSelectedIDs = true;
                triggerResultObjectBU4.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectBU4.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectBU4.triggerUpdateSelectedIDs.radius = 10000;
                triggerResultObjectBU4.triggerUpdateSelectedIDs.matchType = true;
                triggerResultObjectBU4.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectBU4.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                triggerResultObjectBU4.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectBU4.buffType = "armorBuff";
                triggerResultObjectBU4.buffStrength = 0f;
                triggerResultObjectBU4.buffInfiniteTime = true;
                triggerObject2b.results.Add(triggerResultObjectBU4);


                //ADD $$!!!
                TriggerResultGiveMoney triggerResultObjectGM3 = new TriggerResultGiveMoney();
                triggerResultObjectGM3.player = "enemy1";
                // Ore and credits per stage: easy or unknown difficulty gets 140,000 and 70,000,
                // normal 190,000 and 120,000, hard 240,000 and 170,000. Over the three stages,
                // hard gives 720,000 ore.
                triggerResultObjectGM3.ore = 140000;//35k * 4
                triggerResultObjectGM3.credits = 70000;//50 score for each 5k
                if (inGame.campaignData.difficulty == "normal")
                {
                    triggerResultObjectGM3.ore += 50000;
                    triggerResultObjectGM3.credits += 50000;
                }
                if (inGame.campaignData.difficulty == "hard")
                {
                    triggerResultObjectGM3.ore += 100000;
                    triggerResultObjectGM3.credits += 100000;
                }
                triggerObject2b.results.Add(triggerResultObjectGM3);


                //CBO!!
                if (i == 1)
                {
                    // Only stage 1 rewrites enemy1's build order. Existing orders are cleared and
                    // five starting modules are queued at each base. Reactors go at (−20,000, 0,
                    // −20,000) and refineries at (20,000, 0, 20,000), all rotated by π.
                    TriggerResultChangeBuildOrder triggerResultObjectCBO = new TriggerResultChangeBuildOrder();
                    triggerResultObjectCBO.owner = "enemy1";
                    triggerResultObjectCBO.clearAllBuildOrders = true;
                    CompBuildOrderObject compBuildObject = new CompBuildOrderObject();
                    compBuildObject.objectToBuild = "reactor"; //initial center base modules
                    compBuildObject.buildPosition = new Vector3(-20000, 0, -20000);
                    compBuildObject.buildingRotation = MathHelper.Pi;
                    compBuildObject.buildAtEachBase = true;
                    triggerResultObjectCBO.modulesToAddInitial.Add(compBuildObject);

                    ////NEEDED FOR MCS SPAWN!!!!
                    compBuildObject = new CompBuildOrderObject();
                    compBuildObject.objectToBuild = "refinery"; //initial center base modules
                    compBuildObject.buildPosition = new Vector3(20000, 0, 20000);
                    compBuildObject.buildingRotation = MathHelper.Pi;
                    compBuildObject.buildAtEachBase = true;
                    triggerResultObjectCBO.modulesToAddInitial.Add(compBuildObject);

                    //1
                    compBuildObject = new CompBuildOrderObject();
                    compBuildObject.objectToBuild = "refinery"; //initial center base modules
                    compBuildObject.buildPosition = new Vector3(20000, 0, 20000);
                    compBuildObject.buildingRotation = MathHelper.Pi;
                    compBuildObject.buildAtEachBase = true;
                    triggerResultObjectCBO.modulesToAddInitial.Add(compBuildObject);

                    //3
                    compBuildObject = new CompBuildOrderObject();
                    compBuildObject.objectToBuild = "reactor"; //initial center base modules
                    compBuildObject.buildPosition = new Vector3(-20000, 0, -20000);
                    compBuildObject.buildingRotation = MathHelper.Pi;
                    compBuildObject.buildAtEachBase = true;
                    triggerResultObjectCBO.modulesToAddInitial.Add(compBuildObject);

                    //4
                    compBuildObject = new CompBuildOrderObject();
                    compBuildObject.objectToBuild = "refinery"; //initial center base modules
                    compBuildObject.buildPosition = new Vector3(20000, 0, 20000);
                    compBuildObject.buildingRotation = MathHelper.Pi;
                    compBuildObject.buildAtEachBase = true;
                    triggerResultObjectCBO.modulesToAddInitial.Add(compBuildObject);

                    // Refineries are capped at 9.
                    triggerResultObjectCBO.changeMaxRefs = true;
                    triggerResultObjectCBO.maxRefs = 9;

                    // All three shipyard caps drop to 0, so new units come from the existing
                    // shipyards through the TriggerResultBuildUnit results rather than from new
                    // yards.
                    triggerResultObjectCBO.changeMaxCruiserShipyards = true;
                    triggerResultObjectCBO.maxCruiserShipyards = 0;

                    triggerResultObjectCBO.changeMaxFrigateShipyards = true;
                    triggerResultObjectCBO.maxFrigateShipyards = 0;

                    triggerResultObjectCBO.changeMaxFighterShipyards = true;
                    triggerResultObjectCBO.maxFighterShipyards = 0;

                    triggerObject2b.results.Add(triggerResultObjectCBO);

                }



                //BUILD BUILD UNIT!!! TriggerResultBuildUnit
                if (i == 1)
                {
                    // Stage 1: fighterShipyards build unit type 1, 4 on easy, 7 on normal and 10
                    // otherwise. clearBuildQueue empties their queue before these are added.
                    TriggerResultBuildUnit triggerResultObjectwBU = new TriggerResultBuildUnit();
                    triggerResultObjectwBU.updateSelectedIDs = true;
                    triggerResultObjectwBU.triggerUpdateSelectedIDs.entireMap = true;
                    triggerResultObjectwBU.triggerUpdateSelectedIDs.matchType = true;
                    triggerResultObjectwBU.triggerUpdateSelectedIDs.matchPlayer = true;
            
                    triggerResultObjectwBU.triggerUpdateSelectedIDs.unitTypes.Add("fighterShipyard");
                    triggerResultObjectwBU.triggerUpdateSelectedIDs.owners.Add("enemy1");
                    triggerResultObjectwBU.unitTypeToBuild = 1;
                    if (inGame.campaignData.difficulty == "easy")
                    {
                        triggerResultObjectwBU.numberToBuild = 4;
                    }
                    else if (inGame.campaignData.difficulty == "normal")
                    {
                        triggerResultObjectwBU.numberToBuild = 7;
                    }
                    else
                    {
                        triggerResultObjectwBU.numberToBuild = 10;
                    }
                    triggerResultObjectwBU.clearBuildQueue = true;
                    triggerObject2b.results.Add(triggerResultObjectwBU);

                }


                if (i == 2)
                {
                    // Stage 2: fighterShipyards build type 2 and frigateShipyards type 1, 3, 4 or
                    // 5 each for easy, normal and everything else.
                    TriggerResultBuildUnit triggerResultObjectwBU = new TriggerResultBuildUnit();
                    triggerResultObjectwBU.updateSelectedIDs = true;
                    triggerResultObjectwBU.triggerUpdateSelectedIDs.entireMap = true;
                    triggerResultObjectwBU.triggerUpdateSelectedIDs.matchType = true;
                    triggerResultObjectwBU.triggerUpdateSelectedIDs.matchPlayer = true;
                    triggerResultObjectwBU.triggerUpdateSelectedIDs.unitTypes.Add("fighterShipyard");

                    triggerResultObjectwBU.triggerUpdateSelectedIDs.owners.Add("enemy1");
                    triggerResultObjectwBU.unitTypeToBuild = 2;
                    if (inGame.campaignData.difficulty == "easy")
                    {
                        triggerResultObjectwBU.numberToBuild = 3;
                    }
                    else if (inGame.campaignData.difficulty == "normal")
                    {
                        triggerResultObjectwBU.numberToBuild = 4;
                    }
                    else
                    {
                        triggerResultObjectwBU.numberToBuild = 5;
                    }
                    triggerResultObjectwBU.clearBuildQueue = true;
                    triggerObject2b.results.Add(triggerResultObjectwBU);



                    //BUILD BUILD UNIT!!! TriggerResultBuildUnit
                    TriggerResultBuildUnit triggerResultObjectwBU2 = new TriggerResultBuildUnit();
                    triggerResultObjectwBU2.updateSelectedIDs = true;
                    triggerResultObjectwBU2.triggerUpdateSelectedIDs.entireMap = true;
                    triggerResultObjectwBU2.triggerUpdateSelectedIDs.matchType = true;
                    triggerResultObjectwBU2.triggerUpdateSelectedIDs.matchPlayer = true;
                    triggerResultObjectwBU2.triggerUpdateSelectedIDs.unitTypes.Add("frigateShipyard");

                    triggerResultObjectwBU2.triggerUpdateSelectedIDs.owners.Add("enemy1");
                    triggerResultObjectwBU2.unitTypeToBuild = 1;
                    if (inGame.campaignData.difficulty == "easy")
                    {
                        triggerResultObjectwBU2.numberToBuild = 3;
                    }
                    else if (inGame.campaignData.difficulty == "normal")
                    {
                        triggerResultObjectwBU2.numberToBuild = 4;
                    }
                    else
                    {
                        triggerResultObjectwBU2.numberToBuild = 5;
                    }
                    triggerResultObjectwBU2.clearBuildQueue = true;
                    triggerObject2b.results.Add(triggerResultObjectwBU2);
                }

                if (i == 3)
                {

                    // Stage 3: both shipyard kinds build type 2, 4, 7 or 10 each, the largest
                    // orders of the three stages.
                    TriggerResultBuildUnit triggerResultObjectwBU = new TriggerResultBuildUnit();
                    triggerResultObjectwBU.updateSelectedIDs = true;
                    triggerResultObjectwBU.triggerUpdateSelectedIDs.entireMap = true;
                    triggerResultObjectwBU.triggerUpdateSelectedIDs.matchType = true;
                    triggerResultObjectwBU.triggerUpdateSelectedIDs.matchPlayer = true;
                    triggerResultObjectwBU.triggerUpdateSelectedIDs.unitTypes.Add("fighterShipyard");

                    triggerResultObjectwBU.triggerUpdateSelectedIDs.owners.Add("enemy1");
                    triggerResultObjectwBU.unitTypeToBuild = 2;
                    if (inGame.campaignData.difficulty == "easy")
                    {
                        triggerResultObjectwBU.numberToBuild = 4;
                    }
                    else if (inGame.campaignData.difficulty == "normal")
                    {
                        triggerResultObjectwBU.numberToBuild = 7;
                    }
                    else
                    {
                        triggerResultObjectwBU.numberToBuild = 10;
                    }
                    triggerResultObjectwBU.clearBuildQueue = true;
                    triggerObject2b.results.Add(triggerResultObjectwBU);



                    //BUILD BUILD UNIT!!! TriggerResultBuildUnit
                    TriggerResultBuildUnit triggerResultObjectwBU2 = new TriggerResultBuildUnit();
                    triggerResultObjectwBU2.updateSelectedIDs = true;
                    triggerResultObjectwBU2.triggerUpdateSelectedIDs.entireMap = true;
                    triggerResultObjectwBU2.triggerUpdateSelectedIDs.matchType = true;
                    triggerResultObjectwBU2.triggerUpdateSelectedIDs.matchPlayer = true;
                    triggerResultObjectwBU2.triggerUpdateSelectedIDs.unitTypes.Add("frigateShipyard");

                    triggerResultObjectwBU2.triggerUpdateSelectedIDs.owners.Add("enemy1");
                    triggerResultObjectwBU2.unitTypeToBuild = 2;
                    if (inGame.campaignData.difficulty == "easy")
                    {
                        triggerResultObjectwBU2.numberToBuild = 4;
                    }
                    else if (inGame.campaignData.difficulty == "normal")
                    {
                        triggerResultObjectwBU2.numberToBuild = 7;
                    }
                    else
                    {
                        triggerResultObjectwBU2.numberToBuild = 10;
                    }
                    triggerResultObjectwBU2.clearBuildQueue = true;
                    triggerObject2b.results.Add(triggerResultObjectwBU2);

                }


                //BUILD BUILD MODULE!!! TriggerResultBuildUnit
                TriggerResultBuildModule triggerResultObjectHU = new TriggerResultBuildModule();
                // Each stage builds one "MCSModule" from the CommandCenter within 100,000 of the
                // origin, offset by supportPosToUse with rotation 0.
                triggerResultObjectHU.unitTypeToBuild = "MCSModule";
                triggerResultObjectHU.buildOffset = supportPosToUse;
                triggerResultObjectHU.rotation = 0f;
                triggerResultObjectHU.updateSelectedIDs = true;
                triggerResultObjectHU.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectHU.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectHU.triggerUpdateSelectedIDs.radius = 100000;
                triggerResultObjectHU.triggerUpdateSelectedIDs.matchType = true;
                triggerResultObjectHU.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectHU.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                triggerResultObjectHU.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerObject2b.results.Add(triggerResultObjectHU);

                triggers.Add(triggerObject2b);



                Trigger triggerObject3 = new Trigger();
                // Half a second after the stage starts, gives an armorBuff of strength 0 with no
                // time limit to enemy1 MCSModules within 300,000 of the origin. The 0.5 timer puts
                // it after buildNewMCS, which has no timer.
                triggerObject3.idString = "shieldNewMCS" + i.ToString(); //do after module spawning process
                triggerObject3.triggerSets.Add(1);
                TriggerConditionTriggersCompleted tcTrigComp3 = new TriggerConditionTriggersCompleted();
                tcTrigComp3.triggerStrings.Add(thisIDtoUse);
                triggerObject3.conditions.Add(tcTrigComp3);
                TriggerConditionTimer tcTrigCompTimer3 = new TriggerConditionTimer();
                tcTrigCompTimer3.timeRemaining = .5f;
                tcTrigCompTimer3.tiedToSystem = true;
                triggerObject3.conditions.Add(tcTrigCompTimer3);

                //ADD MCS!!!
                //SHIELD IT!!
                TriggerResultBuffUnits triggerResultObjectBU4b = new TriggerResultBuffUnits();
                triggerResultObjectBU4b.updateSelectedIDs = true;
                triggerResultObjectBU4b.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectBU4b.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectBU4b.triggerUpdateSelectedIDs.radius = 300000;
                triggerResultObjectBU4b.triggerUpdateSelectedIDs.matchType = true;
                triggerResultObjectBU4b.triggerUpdateSelectedIDs.unitTypes.Add("MCSModule");
                triggerResultObjectBU4b.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectBU4b.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectBU4b.buffType = "armorBuff";
                triggerResultObjectBU4b.buffStrength = 0f;
                triggerResultObjectBU4b.buffInfiniteTime = true;
                triggerObject3.results.Add(triggerResultObjectBU4b);


                triggers.Add(triggerObject3);



                Trigger triggerObject2c = new Trigger();
                // Thirty seconds into the stage, it ends the previous highlightBoss trigger, moves
                // the damage routing onto this stage's transmitter and changes the highlights to
                // match.
                triggerObject2c.idString = "changeHighlights" + i.ToString(); //do after META MISSION CRITICAL BUILT
                triggerObject2c.triggerSets.Add(1);
                TriggerConditionTriggersCompleted tcTrigComp2c = new TriggerConditionTriggersCompleted();
                tcTrigComp2c.triggerStrings.Add(thisIDtoUse);
                triggerObject2c.conditions.Add(tcTrigComp2c);
                TriggerConditionTimer tcTrigCompTimer2c = new TriggerConditionTimer();
                tcTrigCompTimer2c.timeRemaining = 30;//*** a bit longer than the other trigger conditions
                tcTrigCompTimer2c.tiedToSystem = true;
                triggerObject2c.conditions.Add(tcTrigCompTimer2c);

                TriggerResultSatisfyTrigger rst3b = new TriggerResultSatisfyTrigger();
                // i = 1 names "highlightBoss0", i = 2 names "highlightBoss1" and i = 3 names
                // "highlightBoss2".
                rst3b.triggerStrings.Add("highlightBoss" + (i - 1).ToString());
                triggerObject2c.results.Add(rst3b);


                //***REMOVE!!!
                TriggerResultBuffUnits triggerResultObjectBU5b = new TriggerResultBuffUnits();
                // Clears every transferDamage buff near the base before the new routing is added.
                triggerResultObjectBU5b.updateSelectedIDs = true;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.radius = 200000;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.matchType = false;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectBU5b.buffType = "transferDamage";
                triggerResultObjectBU5b.removeBuff = true;
                triggerResultObjectBU5b.removeAllBuffsOfType = true;
                triggerObject2c.results.Add(triggerResultObjectBU5b);


                ////ADD!!!!
                triggerResultObjectBU5b = new TriggerResultBuffUnits();
                // Same two-selector transferDamage as highlightBoss0, except that the second
                // selector now takes the microwaveTransmitter within 10,000 of moduleSpawnPos
                // instead of the CommandCenter.
                triggerResultObjectBU5b.updateSelectedIDs = true;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.radius = 200000;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.matchType = false;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.excludeNonBuildings = true;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
                triggerResultObjectBU5b.updateSelectedIDs2 = true;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs2.entireMap = false;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs2.position = moduleSpawnPos;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs2.radius = 10000;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs2.matchType = true;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs2.matchPlayer = true;
                triggerResultObjectBU5b.triggerUpdateSelectedIDs2.owners.Add("enemy1");
                triggerResultObjectBU5b.triggerUpdateSelectedIDs2.unitTypes.Add("microwaveTransmitter");
                triggerResultObjectBU5b.buffType = "transferDamage";
                triggerResultObjectBU5b.buffStrength = 0f;
                triggerResultObjectBU5b.buffStrength2 = 1f;
                triggerResultObjectBU5b.buffInfiniteTime = true;
                triggerObject2c.results.Add(triggerResultObjectBU5b);


                //HIGHLIGHT BOSS!!!***
                TriggerResultHighlightUnits triggerResultObjectHUp = new TriggerResultHighlightUnits();
                triggerResultObjectHUp.updateSelectedIDs = true;
                triggerResultObjectHUp.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectHUp.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectHUp.triggerUpdateSelectedIDs.radius = 10000;
                triggerResultObjectHUp.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectHUp.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectHUp.triggerUpdateSelectedIDs.matchType = true;
                triggerResultObjectHUp.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                triggerResultObjectHUp.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
                // excludedPositions packs moduleSpawnPos with 10,000 as the fourth component, the
                // same radius as the transmitter search, so the white glow skips the spot that the
                // red flash below marks.
                triggerResultObjectHUp.triggerUpdateSelectedIDs.excludePosition = true;
                triggerResultObjectHUp.triggerUpdateSelectedIDs.excludedPositions.Add(new Vector4(moduleSpawnPos, 10000f));
                triggerResultObjectHUp.triggerUpdateSelectedIDs.excludeNonBuildings = true;
                triggerResultObjectHUp.maxHighlightAlpha = .75f;
                triggerResultObjectHUp.flashPeriod = 0f;
                triggerResultObjectHUp.flashMin = 0f;
                triggerResultObjectHUp.highlightColor = new Vector3(1f, 1f, 1f);
                triggerResultObjectHUp.highlightGlass = true;
                triggerObject2c.results.Add(triggerResultObjectHUp);


                triggerResultObjectHUp = new TriggerResultHighlightUnits();
                triggerResultObjectHUp.updateSelectedIDs = true;
                triggerResultObjectHUp.triggerUpdateSelectedIDs.entireMap = false;
                //SELECT ON THIS SPOT***
                triggerResultObjectHUp.triggerUpdateSelectedIDs.position = moduleSpawnPos;
                // Red flashing on enemy1 buildings within 10,000 of moduleSpawnPos, which is this
                // stage's transmitter.
                triggerResultObjectHUp.triggerUpdateSelectedIDs.radius = 10000;
                triggerResultObjectHUp.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectHUp.triggerUpdateSelectedIDs.matchType = false;
                triggerResultObjectHUp.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectHUp.triggerUpdateSelectedIDs.excludeNonBuildings = true;
                triggerResultObjectHUp.maxHighlightAlpha = .75f;
                triggerResultObjectHUp.flashPeriod = .5f;
                triggerResultObjectHUp.flashMin = .5f;
                triggerResultObjectHUp.highlightColor = new Vector3(1f, .5f, .5f);
                triggerResultObjectHUp.highlightGlass = true;
                triggerObject2c.results.Add(triggerResultObjectHUp);

                triggers.Add(triggerObject2c);


                //C!!!
                Trigger triggerObject5 = new Trigger();
                // Runs once the transmitter at moduleSpawnPos is destroyed. It satisfies
                // highlightOutpost i, stops restartIntroWeapons i from repeating and strips
                // armorBuff from enemy1 units around outpost i.
                triggerObject5.idString = "dropOutpostShields" + i.ToString();
                triggerObject5.triggerSets.Add(1);

                TriggerConditionUnitsDestroyed triggerConditionObjectUD = new TriggerConditionUnitsDestroyed();
                triggerConditionObjectUD.updateSelectedIDs = true;
                triggerConditionObjectUD.triggerUpdateSelectedIDs.entireMap = false;
                //use dynamic module spawn position
                triggerConditionObjectUD.triggerUpdateSelectedIDs.position = moduleSpawnPos;
                triggerConditionObjectUD.triggerUpdateSelectedIDs.radius = 10000;
                triggerConditionObjectUD.triggerUpdateSelectedIDs.matchType = true;
                triggerConditionObjectUD.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerConditionObjectUD.triggerUpdateSelectedIDs.unitTypes.Add("microwaveTransmitter");
                triggerConditionObjectUD.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerObject5.conditions.Add(triggerConditionObjectUD);



                TriggerResultSatisfyTrigger diaTriggerControlObject2_3 = new TriggerResultSatisfyTrigger();
                diaTriggerControlObject2_3.triggerStrings.Add("highlightOutpost" + i.ToString());
                triggerObject5.results.Add(diaTriggerControlObject2_3);

                TriggerResultSatisfyTrigger removeTriggerConditionObject2_7 = new TriggerResultSatisfyTrigger();
                removeTriggerConditionObject2_7.triggerStrings.Add("restartIntroWeapons" + i.ToString());
                // Only the continuing flag changes, to false. The trigger is neither satisfied nor
                // reset, so the laser ring is simply no longer rearmed.
                removeTriggerConditionObject2_7.changeContinuingStatus = true;
                removeTriggerConditionObject2_7.newContinuingStatus = false;
                triggerObject5.results.Add(removeTriggerConditionObject2_7);

                //REMOVE SHIELDS!!!!
                TriggerResultBuffUnits triggerResultObjectBU5c= new TriggerResultBuffUnits();
                triggerResultObjectBU5c.updateSelectedIDs = true;
                triggerResultObjectBU5c.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectBU5c.triggerUpdateSelectedIDs.position = centerPosToUse;
                // The 200,000 radius reaches the outpost's superLaser, about 70,711 away, and its
                // turrets, about 14,142 away. It is twice the 100,000 used when highlightOutpost
                // applied the buff.
                triggerResultObjectBU5c.triggerUpdateSelectedIDs.radius = 200000;
                triggerResultObjectBU5c.triggerUpdateSelectedIDs.matchType = false;
                triggerResultObjectBU5c.triggerUpdateSelectedIDs.matchPlayer = true;
            
                triggerResultObjectBU5c.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectBU5c.buffType = "armorBuff";
                // removeAllBuffsOfType clears every armorBuff, not only one.
                triggerResultObjectBU5c.removeBuff = true;
                triggerResultObjectBU5c.removeAllBuffsOfType = true;
                triggerObject5.results.Add(triggerResultObjectBU5c);
                triggers.Add(triggerObject5);




                //HEALTHCHECK half life!!!!
                Trigger triggerObject6 = new Trigger();
                // Continuing trigger that keeps firing the stage outpost's wide laser at the
                // player. Nothing in this method clears its continuing status, unlike
                // restartIntroWeapons.
                triggerObject6.idString = "fireSWContinuously" + i.ToString();
                triggerObject6.triggerSets.Add(1);
                triggerObject6.isContinuing = true;

                TriggerConditionTriggersCompleted tempTriggerControlObject2_4c = new TriggerConditionTriggersCompleted();
                tempTriggerControlObject2_4c.triggerStrings.Add(thisIDtoUse);
                triggerObject6.conditions.Add(tempTriggerControlObject2_4c);
                TriggerConditionTimer triggerObjectTc_5c = new TriggerConditionTimer();
                // The timer defaults to 70. Easy keeps 70, normal uses 45 and hard 30, and an
                // unknown difficulty also gets 70.
                triggerObjectTc_5c.timeRemaining = 70f;
                //Easy Difficulty
                if (inGame.campaignData.difficulty == "easy")
                {
                    triggerObjectTc_5c.timeRemaining = 70f;
                }
                //Normal Difficulty
                if (inGame.campaignData.difficulty == "normal")
                {
                    triggerObjectTc_5c.timeRemaining = 45f;
                }
                //HARD!!
                if (inGame.campaignData.difficulty == "hard")
                {
                    triggerObjectTc_5c.timeRemaining = 30f;
                }
                triggerObjectTc_5c.tiedToSystem = true;
                triggerObject6.conditions.Add(triggerObjectTc_5c); //complete at end of defense period

                TriggerResultSetSWTimer triggerResultObjectT = new TriggerResultSetSWTimer();
                triggerResultObjectT.Init(inGame);
                triggerResultObjectT.superWeaponCountdown = 0f;
                triggerResultObjectT.updateSelectedIDs = true;
                // This countdown reset covers every enemy1 superLaser on the map, while the fire
                // result selects only this stage's outpost.
                triggerResultObjectT.triggerUpdateSelectedIDs.entireMap = true;
                triggerResultObjectT.triggerUpdateSelectedIDs.matchType = true;
                triggerResultObjectT.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectT.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
                triggerResultObjectT.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerObject6.results.Add(triggerResultObjectT);


                //FIREPLANETARYLASER Let TriggerType - SW FIRING #1!!!
                TriggerResultFireSW triggerResultObjectHL = new TriggerResultFireSW();
                triggerResultObjectHL.Init(inGame);
                // The wide laser targets "player" units, choosing the nearest significant group
                // and prioritizing by strength rather than distance. targetPosition (500,000, 0,
                // 500,000) is also set.
                triggerResultObjectHL.firingWideLaser = true;
                triggerResultObjectHL.targetPosition = new Vector3(500000f, 0, 500000f);
                triggerResultObjectHL.targetPlayers.Add("player");
                triggerResultObjectHL.targetNearestSignificantGroup = true;
                triggerResultObjectHL.prioritizeByDist = false;
                triggerResultObjectHL.prioritizeByStrength = true;
                triggerResultObjectHL.updateSelectedIDs = true;
                triggerResultObjectHL.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectHL.triggerUpdateSelectedIDs.position = centerPosToUse;
                triggerResultObjectHL.triggerUpdateSelectedIDs.radius = 200000;
                triggerResultObjectHL.triggerUpdateSelectedIDs.matchType = true;
                triggerResultObjectHL.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectHL.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
                triggerResultObjectHL.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerObject6.results.Add(triggerResultObjectHL);

                triggers.Add(triggerObject6);



                //HEALTHCHECK!!!!
                Trigger triggerObject6b = new Trigger();
                // One message, not continuing, shown 25 seconds into the stage. Both panels stay
                // up for 15.
                triggerObject6b.idString = "fireSWMessage" + i.ToString();
                triggerObject6b.triggerSets.Add(1);

                TriggerConditionTriggersCompleted tempTriggerControlObject2_4c3 = new TriggerConditionTriggersCompleted();
                tempTriggerControlObject2_4c3.triggerStrings.Add(thisIDtoUse);
                triggerObject6b.conditions.Add(tempTriggerControlObject2_4c3);
                TriggerConditionTimer triggerObjectTc_5c3 = new TriggerConditionTimer();
                triggerObjectTc_5c3.timeRemaining = 25;
                triggerObjectTc_5c3.tiedToSystem = true;
                triggerObject6b.conditions.Add(triggerObjectTc_5c3); //complete at end of defense period


                TriggerResultDisplayMessagePanel dispMessagePanel1d = new TriggerResultDisplayMessagePanel();
                dispMessagePanel1d.Init(inGame);
                dispMessagePanel1d.titleString = "Corporate Boss";
                dispMessagePanel1d.messageString = "";
                dispMessagePanel1d.imageString = "[image][18][7.0][Corp1][n][L][.025]\n ";
                dispMessagePanel1d.buttonString = "Close";
                dispMessagePanel1d.scale = 1f;
                dispMessagePanel1d.typeText = false;
                dispMessagePanel1d.typingSpeed = 90f;
                dispMessagePanel1d.timeRemaining = 15f;
                dispMessagePanel1d.fontSize = .9f;
                dispMessagePanel1d.fontType = 2;
                dispMessagePanel1d.infiniteTime = false;
                dispMessagePanel1d.heightScale = .575f;
                dispMessagePanel1d.widthScale = .5f;
                dispMessagePanel1d.textColor = new Color(241, 227, 159, 255);
                dispMessagePanel1d.bottomMargin = .0f;
                dispMessagePanel1d.bottomMargin2 = .025f;
                dispMessagePanel1d.topMargin = .085f;
                dispMessagePanel1d.topMargin2 = 0f;
                dispMessagePanel1d.textUsesBorders = false;
                triggerObject6b.results.Add(dispMessagePanel1d);


                TriggerResultDisplayMessagePanel dispMessagePanel2d = new TriggerResultDisplayMessagePanel();
                dispMessagePanel2d.Init(inGame);
                dispMessagePanel2d.titleString = "";
                dispMessagePanel2d.messageString = "Mining operations commencing.\nSuperweapon firing at will.";
                dispMessagePanel2d.buttonString = "Close";
                dispMessagePanel2d.scale = 1f;
                dispMessagePanel2d.typeText = false;
                dispMessagePanel2d.typingSpeed = 90f;
                dispMessagePanel2d.timeRemaining = 15f;
                dispMessagePanel2d.fontSize = 1f;
                dispMessagePanel2d.fontType = 2;
                dispMessagePanel2d.infiniteTime = false;
                dispMessagePanel2d.heightScale = .2f;
                dispMessagePanel2d.widthScale = .75f;
                dispMessagePanel2d.textColor = new Color(241, 227, 159, 255);
                dispMessagePanel2d.bottomMargin = .0f;
                dispMessagePanel2d.topMargin = 0f;
                dispMessagePanel2d.backgroundOffset = new Vector2(.1375f, .1875f - .000f);
                dispMessagePanel2d.textUsesBorders = false;
                dispMessagePanel2d.textScrollArrowScale = 0f;
                triggerObject6b.results.Add(dispMessagePanel2d);


                triggers.Add(triggerObject6b);






                //HEALTHCHECK!!!!
                Trigger triggerObject7 = new Trigger();
                // Forty seconds into the stage, shows the hint naming the transmitter to destroy.
                // infiniteTime leaves the panel up until the player presses Next.
                triggerObject7.idString = "destroyOutpostHint" + i.ToString();
                triggerObject7.triggerSets.Add(1);

                TriggerConditionTriggersCompleted tempTriggerControlObject2_4d = new TriggerConditionTriggersCompleted();
                tempTriggerControlObject2_4d.triggerStrings.Add(thisIDtoUse);
                triggerObject7.conditions.Add(tempTriggerControlObject2_4d);
                TriggerConditionTimer triggerObjectTc_5d = new TriggerConditionTimer();
                triggerObjectTc_5d.timeRemaining = 40;
                triggerObjectTc_5d.tiedToSystem = true;
                triggerObject7.conditions.Add(triggerObjectTc_5d); //complete at end of defense period


                TriggerResultDisplayMessagePanel dispMessagePanelDh = new TriggerResultDisplayMessagePanel();
                dispMessagePanelDh.Init(inGame);
                dispMessagePanelDh.titleString = "Hint:";
                // The hint text changes by stage: i = 1, 2 and 3 name the southern, eastern and
                // northern transmitter in turn.
                if(i == 1)
                {
                    dispMessagePanelDh.messageString = "Destroy the southern power transmitter on the central base to disable the shields protecting the active superweapon";
                }
                if (i == 2)
                {
                    dispMessagePanelDh.messageString = "Destroy the eastern power transmitter on the central base to disable the shields protecting the active superweapon";
                }
                if (i == 3)
                {
                    dispMessagePanelDh.messageString = "Destroy the northern power transmitter on the central base to disable the shields protecting the active superweapon";
                }
                dispMessagePanelDh.imageString = "[image][6.4524][7.5][Union1][n][L][.025]\n ";
                dispMessagePanelDh.buttonString = "Next";
                dispMessagePanelDh.scale = 1.15f;
                dispMessagePanelDh.typeText = false;
                dispMessagePanelDh.typingSpeed = 90f;
                dispMessagePanelDh.timeRemaining = 10f;//10s
                dispMessagePanelDh.fontSize = .9f;
                dispMessagePanelDh.fontType = 2;
                dispMessagePanelDh.infiniteTime = true;
                dispMessagePanelDh.heightScale = .75f;
                dispMessagePanelDh.widthScale = 1.25f;
                dispMessagePanelDh.textColor = new Color(241, 227, 159, 255);
                triggerObject7.results.Add(dispMessagePanelDh);
                triggers.Add(triggerObject7);





                //C!!!
                Trigger triggerObject8 = new Trigger();
                // Thirty seconds into the stage, fighterShipyards build 10 units of type 1 on
                // every difficulty without clearing their queue, and some shipyard AI is unpaused.
                triggerObject8.idString = "buildMoreUnits" + i.ToString();
                triggerObject8.triggerSets.Add(1);

                TriggerConditionTriggersCompleted tempTriggerControlObject2_4e = new TriggerConditionTriggersCompleted();
                tempTriggerControlObject2_4e.triggerStrings.Add(thisIDtoUse);
                triggerObject8.conditions.Add(tempTriggerControlObject2_4e);
                TriggerConditionTimer triggerObjectTc_5e = new TriggerConditionTimer();
                triggerObjectTc_5e.timeRemaining = 30f; //time it meant to destroy the attack wing
                triggerObjectTc_5e.tiedToSystem = true;
                triggerObject8.conditions.Add(triggerObjectTc_5e); //complete at end of defense period


                TriggerResultBuildUnit triggerResultObjectwBU3 = new TriggerResultBuildUnit();
                triggerResultObjectwBU3.updateSelectedIDs = true;
                triggerResultObjectwBU3.triggerUpdateSelectedIDs.entireMap = true;
                triggerResultObjectwBU3.triggerUpdateSelectedIDs.matchType = true;
                triggerResultObjectwBU3.triggerUpdateSelectedIDs.matchPlayer = true;

                triggerResultObjectwBU3.triggerUpdateSelectedIDs.unitTypes.Add("fighterShipyard");
                triggerResultObjectwBU3.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectwBU3.unitTypeToBuild = 1;
                triggerResultObjectwBU3.numberToBuild = 10;
                triggerObject8.results.Add(triggerResultObjectwBU3);


                //BUILD BUILD UNIT!!! TriggerResultBuildUnit
                if (inGame.campaignData.difficulty == "normal" && i == 3)
                {
                    //INTRODUCE TRIGGERS HERE!!! - need to define these separately from BuildCap triggers
                    TriggerResultIgnoreUnitAI ignoreAIResult2 = new TriggerResultIgnoreUnitAI();
                    // ignoreUnit false reverses the pause that introMessages and ignoreUnits1 set
                    // on fighterShipyards within 200,000 of the origin. Normal does this only in
                    // stage 3. Hard does it from stage 2 and adds frigateShipyards in stage 3.
                    // Easy never does it.
                    ignoreAIResult2.Init(inGame);
                    ignoreAIResult2.ignoreUnit = false;
                    ignoreAIResult2.updateSelectedIDs = true;
                    ignoreAIResult2.triggerUpdateSelectedIDs.entireMap = false;
                    ignoreAIResult2.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                    ignoreAIResult2.triggerUpdateSelectedIDs.radius = 200000;
                    ignoreAIResult2.triggerUpdateSelectedIDs.matchType = true;
                    ignoreAIResult2.triggerUpdateSelectedIDs.matchPlayer = true;
                    // SPECIFIC BOSS+COMMAND CENTER
                    ignoreAIResult2.triggerUpdateSelectedIDs.unitTypes.Add("fighterShipyard");
                    ignoreAIResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
                    triggerObject8.results.Add(ignoreAIResult2);
                }

                if (inGame.campaignData.difficulty == "hard" && i >= 2)
                {
                    //INTRODUCE TRIGGERS HERE!!! - need to define these separately from BuildCap triggers
                    TriggerResultIgnoreUnitAI ignoreAIResult2 = new TriggerResultIgnoreUnitAI();
                    // Hard, stages 2 and 3: fighterShipyard AI.
                    ignoreAIResult2.Init(inGame);
                    ignoreAIResult2.ignoreUnit = false;
                    ignoreAIResult2.updateSelectedIDs = true;
                    ignoreAIResult2.triggerUpdateSelectedIDs.entireMap = false;
                    ignoreAIResult2.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                    ignoreAIResult2.triggerUpdateSelectedIDs.radius = 200000;
                    ignoreAIResult2.triggerUpdateSelectedIDs.matchType = true;
                    ignoreAIResult2.triggerUpdateSelectedIDs.matchPlayer = true;
                    // SPECIFIC BOSS+COMMAND CENTER
                    ignoreAIResult2.triggerUpdateSelectedIDs.unitTypes.Add("fighterShipyard");
                    ignoreAIResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
                    triggerObject8.results.Add(ignoreAIResult2);
                }

                if (inGame.campaignData.difficulty == "hard" && i >= 3)
                {
                    //INTRODUCE TRIGGERS HERE!!! - need to define these separately from BuildCap triggers
                    TriggerResultIgnoreUnitAI ignoreAIResult2 = new TriggerResultIgnoreUnitAI();
                    // Hard, stage 3 only: frigateShipyard AI, which ignoreUnits1 never paused but
                    // introMessages did.
                    ignoreAIResult2.Init(inGame);
                    ignoreAIResult2.ignoreUnit = false;
                    ignoreAIResult2.updateSelectedIDs = true;
                    ignoreAIResult2.triggerUpdateSelectedIDs.entireMap = false;
                    ignoreAIResult2.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                    ignoreAIResult2.triggerUpdateSelectedIDs.radius = 200000;
                    ignoreAIResult2.triggerUpdateSelectedIDs.matchType = true;
                    ignoreAIResult2.triggerUpdateSelectedIDs.matchPlayer = true;
                    // SPECIFIC BOSS+COMMAND CENTER
                    ignoreAIResult2.triggerUpdateSelectedIDs.unitTypes.Add("frigateShipyard");
                    ignoreAIResult2.triggerUpdateSelectedIDs.owners.Add("enemy1");
                    triggerObject8.results.Add(ignoreAIResult2);
                }


                triggers.Add(triggerObject8);








                //INTRODUCE TRIGGERS HERE!!!
                Trigger triggerObject9 = new Trigger();
                // Runs when the stage's transmitter is destroyed and its 30-second timer has run.
                // It ends the previous changeHighlights trigger and strips armorBuff and all
                // transferDamage near the base. It then puts the routing and highlights back on
                // the command center, as in highlightBoss0.
                triggerObject9.idString = "highlightBoss" + i.ToString();
                triggerObject9.triggerSets.Add(1);

                TriggerConditionUnitsDestroyed triggerConditionObjectUD2 = new TriggerConditionUnitsDestroyed();
                triggerConditionObjectUD2.updateSelectedIDs = true;
                triggerConditionObjectUD2.triggerUpdateSelectedIDs.entireMap = false;
                //EAST SOUTH AND NORTH!!!
                triggerConditionObjectUD2.triggerUpdateSelectedIDs.position = moduleSpawnPos;
                triggerConditionObjectUD2.triggerUpdateSelectedIDs.radius = 10000;
                triggerConditionObjectUD2.triggerUpdateSelectedIDs.matchType = true;
                triggerConditionObjectUD2.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerConditionObjectUD2.triggerUpdateSelectedIDs.unitTypes.Add("microwaveTransmitter");
                triggerConditionObjectUD2.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerObject9.conditions.Add(triggerConditionObjectUD2);

                TriggerConditionTimer triggerObjectTc_5b2 = new TriggerConditionTimer();
                triggerObjectTc_5b2.timeRemaining = 30;
                triggerObjectTc_5b2.tiedToSystem = true;
                triggerObject9.conditions.Add(triggerObjectTc_5b2); //complete at end of defense period


                TriggerResultSatisfyTrigger rst3 = new TriggerResultSatisfyTrigger();
                // For i = 1 the list stays empty, because there is no changeHighlights0. i = 2
                // names changeHighlights1 and i = 3 names changeHighlights2.
                if (i != 1)
                {
                    rst3.triggerStrings.Add("changeHighlights" + (i - 1).ToString()); //ASSUME META GETS MCS TOO!!!
                }
                triggerObject9.results.Add(rst3);


                //***REMOVE!!!
                triggerResultObjectBU5 = new TriggerResultBuffUnits();
                // Uses removeBuff without removeAllBuffsOfType, unlike the transferDamage removal
                // that follows, for enemy1 units within 200,000 of the origin.
                triggerResultObjectBU5.updateSelectedIDs = true;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectBU5.triggerUpdateSelectedIDs.radius = 200000;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.matchType = false;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectBU5.buffType = "armorBuff";
                triggerResultObjectBU5.buffStrength = 0f;
                triggerResultObjectBU5.removeBuff = true;
                triggerObject9.results.Add(triggerResultObjectBU5);


                triggerResultObjectBU5 = new TriggerResultBuffUnits();
                triggerResultObjectBU5.updateSelectedIDs = true;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectBU5.triggerUpdateSelectedIDs.radius = 200000;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.matchType = false;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectBU5.buffType = "transferDamage";
                triggerResultObjectBU5.removeBuff = true;
                triggerResultObjectBU5.removeAllBuffsOfType = true;
                triggerObject9.results.Add(triggerResultObjectBU5);


                ////ADD!!!!
                triggerResultObjectBU5 = new TriggerResultBuffUnits();
                // The second selector is the CommandCenter again, which undoes the transmitter
                // routing that changeHighlights set.
                triggerResultObjectBU5.updateSelectedIDs = true;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectBU5.triggerUpdateSelectedIDs.radius = 10000;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.matchType = true;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                triggerResultObjectBU5.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectBU5.triggerUpdateSelectedIDs.excludeNonBuildings = true;
                triggerResultObjectBU5.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
                triggerResultObjectBU5.updateSelectedIDs2 = true;
                triggerResultObjectBU5.triggerUpdateSelectedIDs2.entireMap = false;
                triggerResultObjectBU5.triggerUpdateSelectedIDs2.position = new Vector3(0, 0, 0);
                triggerResultObjectBU5.triggerUpdateSelectedIDs2.radius = 10000;
                triggerResultObjectBU5.triggerUpdateSelectedIDs2.matchType = true;
                triggerResultObjectBU5.triggerUpdateSelectedIDs2.matchPlayer = true;
                triggerResultObjectBU5.triggerUpdateSelectedIDs2.owners.Add("enemy1");
                triggerResultObjectBU5.triggerUpdateSelectedIDs2.unitTypes.Add("CommandCenter");
                triggerResultObjectBU5.buffType = "transferDamage";
                triggerResultObjectBU5.buffStrength = 0f;
                triggerResultObjectBU5.buffStrength2 = 1f;
                triggerResultObjectBU5.buffInfiniteTime = true;
                triggerObject9.results.Add(triggerResultObjectBU5);


                //HIGHLIGHT BOSS!!!***
                triggerResultObjectHU2 = new TriggerResultHighlightUnits();
                // Highlights as in highlightBoss0: white on connected modules except the central
                // one, then a red flash on the command center.
                triggerResultObjectHU2.updateSelectedIDs = true;
                triggerResultObjectHU2.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectHU2.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectHU2.triggerUpdateSelectedIDs.radius = 10000;
                triggerResultObjectHU2.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectHU2.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectHU2.triggerUpdateSelectedIDs.matchType = true;
                triggerResultObjectHU2.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
                triggerResultObjectHU2.triggerUpdateSelectedIDs.includeAllConnectedModules = true;
                triggerResultObjectHU2.triggerUpdateSelectedIDs.excludeCentralModule = true;//exclude central
                triggerResultObjectHU2.triggerUpdateSelectedIDs.excludeNonBuildings = true;
                triggerResultObjectHU2.maxHighlightAlpha = .75f;
                triggerResultObjectHU2.flashPeriod = 0f;
                triggerResultObjectHU2.flashMin = 0f;
                triggerResultObjectHU2.highlightColor = new Vector3(1f, 1f, 1f);
                triggerResultObjectHU2.highlightGlass = true;
                triggerObject9.results.Add(triggerResultObjectHU2);


                triggerResultObjectHU2 = new TriggerResultHighlightUnits();
                triggerResultObjectHU2.updateSelectedIDs = true;
                triggerResultObjectHU2.triggerUpdateSelectedIDs.entireMap = false;
                triggerResultObjectHU2.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
                triggerResultObjectHU2.triggerUpdateSelectedIDs.radius = 10000;
                triggerResultObjectHU2.triggerUpdateSelectedIDs.matchPlayer = true;
                triggerResultObjectHU2.triggerUpdateSelectedIDs.matchType = false;
                triggerResultObjectHU2.triggerUpdateSelectedIDs.owners.Add("enemy1");
                triggerResultObjectHU2.triggerUpdateSelectedIDs.excludeNonBuildings = true;
                triggerResultObjectHU2.maxHighlightAlpha = .75f;
                triggerResultObjectHU2.flashPeriod = .5f;
                triggerResultObjectHU2.flashMin = .5f;
                triggerResultObjectHU2.highlightColor = new Vector3(1f, .5f, .5f);
                triggerResultObjectHU2.highlightGlass = true;
                triggerObject9.results.Add(triggerResultObjectHU2);





                triggers.Add(triggerObject9);





            }




            //INTRODUCE TRIGGERS HERE!!! - destroyCommand Check
            Trigger triggerObject_7 = new Trigger();
            // When the command center reaches 1 percent health, destroys every other enemy1 unit
            // within 500,000 of the origin. The outposts at 1,500,000 lie beyond that radius and
            // survive.
            triggerObject_7.idString = "bossDestroyModules";
            triggerObject_7.triggerSets.Add(1);
            triggerObject_7.triggerSets.Add(2);
            triggerObject_7.triggerSets.Add(3);
            TriggerConditionUnitHealthCheck triggerConditionObject_UH = new TriggerConditionUnitHealthCheck();
            triggerConditionObject_UH.updateSelectedIDs = true;
            triggerConditionObject_UH.triggerUpdateSelectedIDs.entireMap = false;
            triggerConditionObject_UH.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            triggerConditionObject_UH.triggerUpdateSelectedIDs.radius = 100000;
            triggerConditionObject_UH.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionObject_UH.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionObject_UH.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            triggerConditionObject_UH.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerConditionObject_UH.healthPercent = .01f;
            triggerObject_7.conditions.Add(triggerConditionObject_UH);
            TriggerResultDestroyUnits triggerResultObjectDU = new TriggerResultDestroyUnits();
            triggerResultObjectDU.updateSelectedIDs = true;
            triggerResultObjectDU.triggerUpdateSelectedIDs.entireMap = false;
            triggerResultObjectDU.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            triggerResultObjectDU.triggerUpdateSelectedIDs.radius = 500000;
            triggerResultObjectDU.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultObjectDU.triggerUpdateSelectedIDs.matchType = false;
            triggerResultObjectDU.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerResultObjectDU.triggerUpdateSelectedIDs.excludeType = true;
            triggerResultObjectDU.triggerUpdateSelectedIDs.excludedTypes.Add("CommandCenter");
            triggerObject_7.results.Add(triggerResultObjectDU);
            triggers.Add(triggerObject_7);





            Trigger triggerObject_8a = new Trigger();
            // Completes when the CommandCenter within 10,000 of the origin is destroyed.
            triggerObject_8a.idString = "victoryPreConditions";
            triggerObject_8a.triggerSets.Add(1);
            TriggerConditionUnitsDestroyed triggerConditionObjectUD_8 = new TriggerConditionUnitsDestroyed();
            triggerConditionObjectUD_8.updateSelectedIDs = true;
            triggerConditionObjectUD_8.triggerUpdateSelectedIDs.entireMap = false;
            triggerConditionObjectUD_8.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            triggerConditionObjectUD_8.triggerUpdateSelectedIDs.radius = 10000;
            triggerConditionObjectUD_8.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionObjectUD_8.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionObjectUD_8.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            triggerConditionObjectUD_8.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerObject_8a.conditions.Add(triggerConditionObjectUD_8);
            triggers.Add(triggerObject_8a);



            //VICTORY CONDITIONS!!
            Trigger victoryTrigger = new Trigger();
            // Needs victoryPreConditions complete plus a 1-second timer that, unlike the other
            // timers here, is not tied to the system. AddVictoryTriggerResults attaches the
            // results before the trigger is added. The id must match the victory outcome's
            // outcomeConditionTriggers entry.
            victoryTrigger.idString = "victoryConditions";
            victoryTrigger.triggerSets.Add(1);

            TriggerConditionTriggersCompleted victoryTC1 = new TriggerConditionTriggersCompleted();
            victoryTC1.triggerStrings.Add("victoryPreConditions");
            victoryTrigger.conditions.Add(victoryTC1);
            TriggerConditionTimer victoryTimer = new TriggerConditionTimer();
            victoryTimer.timeRemaining = 1f;
            victoryTimer.tiedToSystem = false;
            victoryTimer.waitForOtherConditions = true;
            victoryTrigger.conditions.Add(victoryTimer);
            AddVictoryTriggerResults(inGame, victoryTrigger);


            triggers.Add(victoryTrigger);




        }







    }
}
