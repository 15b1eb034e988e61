/*
 * Sets up one campaign node in which the player defends three remote outposts and two command
 * centers against four enemy fleets that arrive on fixed spawn timers. The method fills fields of
 * this CampaignNodeData instance: level settings, an allied base fleet, four hostile fleets, the
 * dialogue screens with their battle outcomes, and a chain of triggers. The enemy fleets send
 * groups out of their own portals at set timeToSpawn values. Wave-info triggers, each waiting for
 * the one before it, put markers on the portal that spawns next. Per-outpost destruction triggers
 * feed combined triggers for one or two losses, and the battle outcomes name those trigger ids in
 * outcomeConditionTriggers. Triggers, conditions and outcomes all refer to each other by id
 * string, so renaming an id means changing every place in this method that uses it.
 */
using System.Linq;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {


        /// <summary>
        /// Fills this node's level fields and adds to enemyPlayers, dialogueScreens and triggers.
        /// Nothing in this method clears those lists first, so entries already present would stay
        /// alongside the new ones. inGame goes to SetupStore, to InitDialogue and to every Init
        /// call on a trigger result. inSeed is used only by the InitDialogue calls that build the
        /// first screen of each battle outcome.
        /// </summary>
        public void NodeBuildUpOutposts(Game1 inGame, int inSeed)
        {
            // The type strings, levelType and the system extent describe the level. Every position
            // placed below lies within ±1,500,000 on x and z, with z always zero for height. If
            // the extent is shrunk, check those coordinates against it.
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "buildUpOutposts1";
            levelSystemWidth = 3600000;
            levelSystemLength = 3600000;
            levelType = 1;
            // SetupStore runs before the supply cap and the starting resources are assigned. If it
            // writes any of those fields, the values assigned below win.
            SetupStore(inGame);
            // The supply flag and its cap of 200 are set together. The flag is what marks
            // limitedSupplyAmount as in force for this battle.
            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 200;
            
            // Starting credits and ore for this level are 100,000 and 50,000. That is far above
            // the 5,000 of each given to the allied base fleet below.
            levelStartingCredits = 100000;
            levelStartingOre = 50000;

            // The player portal at (1,500,000, 0, -1,500,000) lies 300,000 beyond the first
            // command center on each axis, so the player enters in the same corner as the two
            // bases. hasCustomPortalPosition is set alongside it, so the fixed position is flagged
            // for use.
            portalPosition = new Vector3(1500000, 0, -1500000);
            hasCustomPortalPosition = true;

            // Allied base fleet. It is owned by player2 on team 1, while all four hostile fleets
            // use team 2. It holds both command centers and the three outposts the battle is
            // about, and it has no fleet portal of its own.
            CampaignFleetData tempFleet = new CampaignFleetData();
            tempFleet.owner = "player2";
            tempFleet.faction = "empire";
            tempFleet.color = Color.Yellow;
            tempFleet.team = 1;
            tempFleet.hasFleetPortal = false;
            // Normal AI behaviours are turned off for this fleet, but production stays enabled.
            // The two behaviour floors, minimumDefense and minimumConfrontation, are both set to
            // 20.
            tempFleet.useNormalBehaviors = false;

            tempFleet.productionEnabled = true;

            // Explicit starting resources of 5,000 credits and 5,000 ore are given, and
            // usesDefaultStartingResources is cleared with them. Setting the amounts while leaving
            // that flag true would point back to the defaults.
            tempFleet.startingCredits = 5000;
            tempFleet.startingOre = 5000;
            tempFleet.usesDefaultStartingResources = false;

            // This fleet starts at tech level 2.
            tempFleet.startingTechLevel = 2;

            tempFleet.minimumDefense = 20;
            tempFleet.minimumConfrontation = 20;

            // First command center, placed by count (number 1, percent 0) at a fixed start
            // position of (1,200,000, 0, -1,200,000). Because hasSpecialStartPos is true,
            // specialStartPos is the position in force rather than any generated one.
            CampaignFleetMakeup tempMakeup = new CampaignFleetMakeup();
            tempMakeup.type = "CommandCenter";
            tempMakeup.percent = 0.0f;
            tempMakeup.number = 1;
            tempMakeup.hasSpecialStartPos = true;
            tempMakeup.specialStartPos = new Vector3(1200000, 0, -1200000);


            // Sub-system buildings carry an offset from the base they belong to. The same reactor
            // tempBuilding is added four times, so this base lists four reactor entries at
            // (-20,000, 0, 50,000). For the first base that works out to (1,180,000, 0,
            // -1,150,000).
            SubSystemBuilding tempBuilding;
            tempBuilding = new SubSystemBuilding();
            tempBuilding.type = "reactor";
            tempBuilding.offset = new Vector3(-20000, 0, 50000);
            tempMakeup.subSystemBuildings.Add(tempBuilding);
            tempMakeup.subSystemBuildings.Add(tempBuilding);
            tempMakeup.subSystemBuildings.Add(tempBuilding);
            tempMakeup.subSystemBuildings.Add(tempBuilding);
            // A single microwaveTransmitter entry sits at (-50,000, 0, 0) from the base, on the
            // same x offset as the refineries below.
            tempBuilding = new SubSystemBuilding();
            tempBuilding.type = "microwaveTransmitter";
            tempBuilding.offset = new Vector3(-50000, 0, 0);
            tempMakeup.subSystemBuildings.Add(tempBuilding);
            // The refinery object is added three times at (-50,000, 0, -50,000). That gives three
            // refinery entries, and only this first command center has them.
            tempBuilding = new SubSystemBuilding();
            tempBuilding.type = "refinery";
            tempBuilding.offset = new Vector3(-50000, 0, -50000);
            tempMakeup.subSystemBuildings.Add(tempBuilding);
            tempMakeup.subSystemBuildings.Add(tempBuilding);
            tempMakeup.subSystemBuildings.Add(tempBuilding);

            // The makeup is added to the fleet before tempMakeup is pointed at a new object. As a
            // result each base keeps its own subSystemBuildings list.
            tempFleet.fleetMakeup.Add(tempMakeup);


            // Second command center at (1,300,000, 0, -1,100,000), which is 100,000 from the first
            // on both axes. It uses the same four-reactor and transmitter layout but has no
            // refineries.
            tempMakeup = new CampaignFleetMakeup();
            tempMakeup.type = "CommandCenter";
            tempMakeup.percent = 0.0f;
            tempMakeup.number = 1;
            tempMakeup.hasSpecialStartPos = true;
            tempMakeup.specialStartPos = new Vector3(1300000, 0, -1100000);

            tempBuilding = new SubSystemBuilding();
            tempBuilding.type = "reactor";
            tempBuilding.offset = new Vector3(-20000, 0, 50000);
            tempMakeup.subSystemBuildings.Add(tempBuilding);
            tempMakeup.subSystemBuildings.Add(tempBuilding);
            tempMakeup.subSystemBuildings.Add(tempBuilding);
            tempMakeup.subSystemBuildings.Add(tempBuilding);
            tempBuilding = new SubSystemBuilding();
            tempBuilding.type = "microwaveTransmitter";
            tempBuilding.offset = new Vector3(-50000, 0, 0);
            tempMakeup.subSystemBuildings.Add(tempBuilding);
            tempBuilding = new SubSystemBuilding();

            // Both command centers are now in fleetMakeup. The three outposts follow.
            tempFleet.fleetMakeup.Add(tempMakeup);

            // The three CommandOutposts take the other three corners at ±1,200,000. Each has one
            // gatlingTurret offset 20,000 on each axis toward the origin: the outpost at
            // (1,200,000, 1,200,000) gets (-20,000, 0, -20,000). The same three centres are used
            // by the outpost-destroyed and defeat triggers, so moving an outpost here means moving
            // those trigger positions too.
            tempMakeup = new CampaignFleetMakeup();
            tempMakeup.type = "CommandOutpost";
            tempMakeup.percent = 0.0f;
            tempMakeup.number = 1;
            tempMakeup.hasSpecialStartPos = true;
            tempMakeup.specialStartPos = new Vector3(1200000, 0, 1200000);
            tempBuilding = new SubSystemBuilding();
            tempBuilding.type = "gatlingTurret";
            tempBuilding.offset = new Vector3(-20000, 0, -20000);
            tempMakeup.subSystemBuildings.Add(tempBuilding);
            tempFleet.fleetMakeup.Add(tempMakeup);

            // Outpost in the opposite corner at (-1,200,000, 0, -1,200,000). Its turret offset is
            // (+20,000, 0, +20,000), again toward the origin.
            tempMakeup = new CampaignFleetMakeup();
            tempMakeup.type = "CommandOutpost";
            tempMakeup.percent = 0.0f;
            tempMakeup.number = 1;
            tempMakeup.hasSpecialStartPos = true;
            tempMakeup.specialStartPos = new Vector3(-1200000, 0, -1200000);
            tempBuilding = new SubSystemBuilding();
            tempBuilding.type = "gatlingTurret";
            tempBuilding.offset = new Vector3(20000, 0, 20000);
            tempMakeup.subSystemBuildings.Add(tempBuilding);
            tempFleet.fleetMakeup.Add(tempMakeup);

            // Third outpost at (-1,200,000, 0, 1,200,000). Its turret offset is (20,000, 0,
            // -20,000), pointing toward the map centre on both axes.
            tempMakeup = new CampaignFleetMakeup();
            tempMakeup.type = "CommandOutpost";
            tempMakeup.percent = 0.0f;
            tempMakeup.number = 1;
            tempMakeup.hasSpecialStartPos = true;
            tempMakeup.specialStartPos = new Vector3(-1200000, 0, 1200000);
            tempBuilding = new SubSystemBuilding();
            tempBuilding.type = "gatlingTurret";
            tempBuilding.offset = new Vector3(20000, 0, -20000);
            tempMakeup.subSystemBuildings.Add(tempBuilding);

            tempFleet.fleetMakeup.Add(tempMakeup);

            // The base fleet goes into the same enemyPlayers list as the four hostile fleets.
            // Within this method, only its owner string and its team of 1 (against their 2) set it
            // apart.
            enemyPlayers.Add(tempFleet);

            

            //enemy1
            tempFleet = new CampaignFleetData();
            // First hostile fleet, enemy1: union faction, team 2, red. The other three hostile
            // fleets repeat these settings and differ only in portal position and spawn list.
            tempFleet.owner = "enemy1";
            tempFleet.faction = "union";
            tempFleet.team = 2;
            tempFleet.color = Color.Red;

            tempFleet.useNormalBehaviors = false;
            tempFleet.minimumAggression = 20;
            tempFleet.minimumConfrontation = 20;
            // Each hostile fleet has its own portal in one quadrant at ±400,000 on x and z.
            // enemy1's portal at (400,000, 0, -400,000) is the spot the firstMarkers trigger rings
            // at the start of the battle.
            tempFleet.hasCustomPortalPosition = true;
            tempFleet.customPortalPosition = new Vector3(400000, 0, -400000);
            // portalRetreatTime is 0 and campaignRushOverride is set on every hostile fleet in
            // this method, so all four share these two values.
            tempFleet.portalRetreatTime = 0;

            tempFleet.campaignRushOverride = true;

            // Opening groups: five UHeavyFighterGroups start in enemy1's portal (portalToStartIn
            // 0), two time units apart. timeToSpawn = 10 + i*2 gives 10, 12, 14, 16 and 18, which
            // makes enemy1 the first fleet to appear.
            for (int i = 0; i < 5; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UHeavyFighterGroup";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = 10 + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }


            // At 320 every hostile fleet sends its last groups. For enemy1 that is four
            // UHeavyFighterGroups at 320, 322, 324 and 326.
            for (int i = 0; i < 4; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UHeavyFighterGroup";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = 320 + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }


            // This loop restarts i at 0, so three UFighterGroups come out at 320, 322 and 324,
            // alongside the heavy groups above. enemy1 ends with twelve makeup entries.
            for (int i = 0; i < 3; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UFighterGroup";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = 320 + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }


            // Spawn order across the fleets steps from one portal to the next. First groups appear
            // at 10 for enemy1, 80 for enemy2, 160 for enemy3 and 240 for enemy4, and then all
            // four portals spawn again from 320.
            enemyPlayers.Add(tempFleet);

            //enemy2
            tempFleet = new CampaignFleetData();
            // enemy2 uses the same team and behaviour settings. Its portal is at (400,000, 0,
            // 400,000), the position ringed by the wave1Info markers.
            tempFleet.owner = "enemy2";
            tempFleet.faction = "union";
            tempFleet.team = 2;
            tempFleet.color = Color.Red;

            tempFleet.useNormalBehaviors = false;
            tempFleet.minimumAggression = 20;
            tempFleet.minimumConfrontation = 20;
            tempFleet.hasCustomPortalPosition = true;
            tempFleet.customPortalPosition = new Vector3(400000, 0, 400000);
            tempFleet.portalRetreatTime = 0;

            tempFleet.campaignRushOverride = true;

            // Five UFighterGroups at 80 + i*2, which gives 80, 82, 84, 86 and 88.
            for (int i = 0; i < 5; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UFighterGroup";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = 80 + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }


            // Three UHeavyFighterGroups at 320, 322 and 324, joining the final all-portal wave.
            for (int i = 0; i < 3; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UHeavyFighterGroup";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = 320 + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }


            // Two frigate1GroupU at 320 and 322, so enemy2 ends with ten entries.
            for (int i = 0; i < 2; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate1GroupU";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = 320 + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }


            enemyPlayers.Add(tempFleet);


            //enemy3
            tempFleet = new CampaignFleetData();
            // enemy3's portal is at (-400,000, 0, 400,000), the position ringed by the wave2Info
            // markers.
            tempFleet.owner = "enemy3";
            tempFleet.faction = "union";
            tempFleet.team = 2;
            tempFleet.color = Color.Red;

            tempFleet.useNormalBehaviors = false;
            tempFleet.minimumAggression = 20;
            tempFleet.minimumConfrontation = 20;
            tempFleet.hasCustomPortalPosition = true;
            tempFleet.customPortalPosition = new Vector3(-400000, 0, 400000);
            tempFleet.portalRetreatTime = 0;

            tempFleet.campaignRushOverride = true;

            // Two UHeavyFighterGroups at 160 and 162.
            for (int i = 0; i < 2; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UHeavyFighterGroup";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = 160 + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }

            // A loop of one iteration only runs with i = 0, so the spawn time is exactly 160. Each
            // single-group loop below gets its time the same way.
            for (int i = 0; i < 1; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UFighterGroup";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = 160 + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }

            // A frigate1GroupU also spawns at 160, giving enemy3 four groups in its first
            // appearance.
            for (int i = 0; i < 1; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate1GroupU";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = 160 + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }

            // Final groups for enemy3 at 320: three UHeavyFighterGroups at 320, 322 and 324.
            for (int i = 0; i < 3; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UHeavyFighterGroup";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = 320 + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }

            // Three UFighterGroups at 320, 322 and 324.
            for (int i = 0; i < 3; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UFighterGroup";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = 320 + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }

            // One frigate4GroupU at 320 ends enemy3's list at twelve entries.
            for (int i = 0; i < 1; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate4GroupU";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = 320 + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }


            enemyPlayers.Add(tempFleet);


            //enemy4
            tempFleet = new CampaignFleetData();
            // enemy4's portal is at (-400,000, 0, -400,000), the position ringed by the wave3Info
            // markers.
            tempFleet.owner = "enemy4";
            tempFleet.faction = "union";
            tempFleet.team = 2;
            tempFleet.color = Color.Red;

            tempFleet.useNormalBehaviors = false;
            tempFleet.minimumAggression = 20;
            tempFleet.minimumConfrontation = 20;
            tempFleet.hasCustomPortalPosition = true;
            tempFleet.customPortalPosition = new Vector3(-400000, 0, -400000);
            tempFleet.portalRetreatTime = 0;


            tempFleet.campaignRushOverride = true;
            // (60 * 4) + (i * 2) is 240 for the only iteration. The four single-group loops
            // together put out one UFighterGroup, one UHeavyFighterGroup, one frigate4GroupU and
            // one frigate1GroupU, all at 240.
            for (int i = 0; i < 1; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UFighterGroup";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = (60 * 4) + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }

            for (int i = 0; i < 1; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UHeavyFighterGroup";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = (60 * 4) + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }

            for (int i = 0; i < 1; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate4GroupU";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = (60 * 4) + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }

            for (int i = 0; i < 1; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate1GroupU";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = (60 * 4) + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }

            // Five frigate1GroupU at 320, 322, 324, 326 and 328, so enemy4's last groups are all
            // frigates. enemy4 ends with nine entries.
            for (int i = 0; i < 5; i++)
            {
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate1GroupU";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                tempMakeup.timeToSpawn = 320 + (i * 2);
                tempFleet.fleetMakeup.Add(tempMakeup);
            }


            enemyPlayers.Add(tempFleet);

            // Main event screen. It carries the description and image string shown on arrival, and
            // its two options choose between fighting and leaving.
            CampaignDialogueData tempDialogueData = new CampaignDialogueData();
            tempDialogueData.eventDescription = "A nearby Interstellar Union fleet has managed to capture a system-wide Imperial defensive installation consisting of a Command Center and 3 Outposts. The local commander has requested our help in holding the system against Imperial counter-attacks. If you accept, you'll assume control of the captured bases to build up defensive outposts, and we'll also be able to send in our flagship and a small group of ships as well.";
            tempDialogueData.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]";
            // Option 1 starts the battle with triggerSet 1. Every trigger below that lists set 1
            // belongs to this fight, and each battle outcome copies this set number.
            CampaignDialogueOption tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Take Control of the Outposts";
            tempDialogueOption.resultType = "battle";
            tempDialogueOption.triggerSet = 1;
            // The enemies and allies lists name fleets by owner string: the four hostile fleets
            // and player1. The base fleet owner player2 appears in neither list.
            tempDialogueOption.enemiesList.Add("enemy1");
            tempDialogueOption.enemiesList.Add("enemy2");
            tempDialogueOption.enemiesList.Add("enemy3");
            tempDialogueOption.enemiesList.Add("enemy4");
            tempDialogueOption.conditionsDefeat = 0;
            tempDialogueOption.conditionsVictory = 0;
            tempDialogueOption.alliesList.Add("player1");
            // Salvage multipliers for this battle: 0.25 for ore and 0.5 for credits.
            tempDialogueOption.salvagesOreMultiplier = 0.25f;
            tempDialogueOption.salvagesCreditsMultiplier = 0.5f;

            // Outcome for holding only one outpost. It lists victoryConditions and
            // 2outpostsDestroyed. Two losses also complete 1outpostDestroyed, and
            // victoryConditions alone covers any win, so the three victory outcomes overlap. They
            // are added from most losses to fewest.
            CampaignBattleOutcome tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "A neutral base is located in this sector.";

            tempBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            tempBattleOutcome.outcomeConditionTriggers.Add("2outpostsDestroyed");
           
            // The first results screen is built by InitDialogue from the battleResultsStore1
            // template, using inSeed and 4. The hand-built screens follow it in
            // resultDialogueData.
            CampaignDialogueData tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.InitDialogue(inGame, inSeed, "battleResultsStore1", 4);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            // screenIndex is the base for the store screens' next-screen indices. Going by the
            // option texts, screenIndex reaches the purchase screen, screenIndex + 1 the repair
            // screen, and screenIndex + 2 the allied-station hub. That matches the order those
            // three screens are added after the summary.
            int screenIndex = 5;

            // Summary for one outpost held. Its only option goes to screenIndex + 2, the station
            // hub, and unlike the two better outcomes it grants no credits.
            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.eventDescription = "You managed to defend 1 out of the 3 Outposts.";
            CampaignDialogueOption tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "1. Continue to Store";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            // Purchase screen, identified by specialType purchaseShips1. Confirm (specialType
            // purchase) and cancel (cancelPurchase) both return to the hub at screenIndex + 2, so
            // the player can then repair or leave.
            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.eventDescription = "";
            tempBattleOutcomeScreen.specialType = "purchaseShips1";
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "1. Confirm Purchases";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.specialType = "purchase";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "2. Cancel";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.specialType = "cancelPurchase";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            // Repair screen, identified by specialType repairShips1. Confirm carries specialType
            // repair, while cancel sets no specialType; both return to the hub.
            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.eventDescription = "";
            tempBattleOutcomeScreen.specialType = "repairShips1";
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "1. Confirm Repair";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.specialType = "repair";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "2. Cancel";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            // Station hub. Option 1 goes to screenIndex (purchase), option 2 to screenIndex + 1
            // (repair), and option 3 leaves with resultType continue, the only exit from this
            // store loop.
            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.eventDescription = "You have encountered an allied station.";
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "1. Purchase Ships";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "2. Repair Ships";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 1, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "3. Continue";
            tempBattleOutcomeOption.resultType = "continue";
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            tempDialogueData.battleOutcomes.Add(tempBattleOutcome);


            // Outcome for holding two outposts. It uses the same screen chain, but its extra
            // trigger is 1outpostDestroyed and its summary adds a credit bonus.
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "A neutral base is located in this sector.";

            tempBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            tempBattleOutcome.outcomeConditionTriggers.Add("1outpostDestroyed");

            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.InitDialogue(inGame, inSeed, "battleResultsStore1", 4);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            // screenIndex is reset to the same base, so the offsets again reach this outcome's
            // purchase, repair and hub screens in the same order.
            screenIndex = 5;

            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.eventDescription = "You managed to defend 2 out of the 3 Outposts.";
            tempBattleOutcomeOption = new CampaignDialogueOption();
            // creditsToGive pays the 200 bonus that this option's text promises. If one changes,
            // change the other to match.
            tempBattleOutcomeOption.optionText = "1. Continue to Store (Bonus 200 credits)";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.creditsToGive = 200;
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.eventDescription = "";
            tempBattleOutcomeScreen.specialType = "purchaseShips1";
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "1. Confirm Purchases";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.specialType = "purchase";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "2. Cancel";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.specialType = "cancelPurchase";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.eventDescription = "";
            tempBattleOutcomeScreen.specialType = "repairShips1";
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "1. Confirm Repair";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.specialType = "repair";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "2. Cancel";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.eventDescription = "You have encountered an allied station.";
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "1. Purchase Ships";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "2. Repair Ships";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 1, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "3. Continue";
            tempBattleOutcomeOption.resultType = "continue";
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            tempDialogueData.battleOutcomes.Add(tempBattleOutcome);


            // Outcome for holding all three outposts. It needs only victoryConditions, so it also
            // fits every win with losses, and it is placed after the two outcomes that require
            // them.
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "A neutral base is located in this sector.";

            tempBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");

            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.InitDialogue(inGame, inSeed, "battleResultsStore1", 4);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            screenIndex = 5;

            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.eventDescription = "You were able to defend all 3 outposts against the pirate fleets.";
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "1. Continue to Store (Bonus 500 credits)";
            tempBattleOutcomeOption.resultType = "changeScreen";
            // A 500-credit bonus is paid here, against 200 for two outposts held and none for one.
            tempBattleOutcomeOption.creditsToGive = 500;
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.eventDescription = "";
            tempBattleOutcomeScreen.specialType = "purchaseShips1";
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "1. Confirm Purchases";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.specialType = "purchase";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "2. Cancel";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.specialType = "cancelPurchase";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.eventDescription = "";
            tempBattleOutcomeScreen.specialType = "repairShips1";
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "1. Confirm Repair";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.specialType = "repair";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "2. Cancel";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 2, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.eventDescription = "You have encountered an allied station.";
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "1. Purchase Ships";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "2. Repair Ships";
            tempBattleOutcomeOption.resultType = "changeScreen";
            tempBattleOutcomeOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(screenIndex + 1, 1f));
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "3. Continue";
            tempBattleOutcomeOption.resultType = "continue";
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            tempDialogueData.battleOutcomes.Add(tempBattleOutcome);


            // Defeat outcome, keyed on defeatConditions alone. Its first screen comes from the
            // battleResultsMessage1 template, and no store follows: both remaining screens only
            // continue.
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";

            tempBattleOutcome.outcomeConditionTriggers.Add("defeatConditions");

            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            

            tempBattleOutcomeScreen = new CampaignDialogueData();
            // The defeat summary screen, followed by an empty-sector screen. Each has a single
            // continue option and no credits.
            tempBattleOutcomeScreen.eventDescription = "You failed to defend the 3 outposts. The Interstellar Union is forced to withdraw from this sector.";
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "1. Continue";
            tempBattleOutcomeOption.resultType = "continue";
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.eventDescription = "Empty sector";
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "1. Continue";
            tempBattleOutcomeOption.resultType = "continue";
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            tempDialogueData.battleOutcomes.Add(tempBattleOutcome);

            // Option 1 is attached to the main screen only now, after all four outcomes have been
            // added to tempDialogueData.
            tempDialogueData.dialogueOptions.Add(tempDialogueOption);

            // Option 2 declines the battle and changes to screen index 1 with a single candidate
            // at weight 1f. Index 1 is the second entry added to dialogueScreens, the "avoids this
            // sector" screen built next.
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2.  Move on and let the local commander deal with it.";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1f));
            tempDialogueData.dialogueOptions.Add(tempDialogueOption);

            // The main screen becomes index 0 of dialogueScreens, which makes the next screen
            // added index 1.
            dialogueScreens.Add(tempDialogueData);


            // Screen reached by declining. Its continue option carries an outcome whose only
            // screen reports an empty sector.
            tempDialogueData = new CampaignDialogueData();
            tempDialogueData.eventDescription = "Your fleet avoids this sector.";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";

            tempBattleOutcome = new CampaignBattleOutcome();
            // This triggerSet is read from a freshly created option that never assigns one, so it
            // holds that field's default rather than 1.
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";

            tempBattleOutcomeScreen = new CampaignDialogueData();
            tempBattleOutcomeScreen.eventDescription = "Empty Sector.";
            tempBattleOutcomeOption = new CampaignDialogueOption();
            tempBattleOutcomeOption.optionText = "1. Continue";
            tempBattleOutcomeOption.resultType = "continue";
            tempBattleOutcomeScreen.dialogueOptions.Add(tempBattleOutcomeOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleOutcomeScreen);

            tempDialogueData.battleOutcomes.Add(tempBattleOutcome);

            tempDialogueData.dialogueOptions.Add(tempDialogueOption);
            dialogueScreens.Add(tempDialogueData);

            // Third screen, at index 2 of dialogueScreens. It has a single continue option and no
            // battle outcome.
            tempDialogueData = new CampaignDialogueData();
            tempDialogueData.eventDescription = "Your fleet successfully sneaks past while the pirates are distracted.";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";
            tempDialogueData.dialogueOptions.Add(tempDialogueOption);
            dialogueScreens.Add(tempDialogueData);

            // Triggers refer to each other by idString through TriggerConditionTriggersCompleted,
            // and the outcomes refer to them through outcomeConditionTriggers. Most triggers here
            // list sets 1, 2 and 3, while the victory triggers list only set 1.
            Trigger tempTrigger;
            TriggerCondition tempTriggerCondition;







            // firstMarkers adds no conditions. It draws three rings at enemy1's portal, where the
            // first groups spawn at 10. Sizes 120, 150 and 180 expire at 4, 7 and 10, so the rings
            // vanish from the smallest outward.
            tempTrigger = new Trigger();
            tempTrigger.idString = "firstMarkers";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            TriggerResultDisplayAreaMarker tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(400000, 0, -400000);
            tempTriggerMarker.size = 120;
            // The rotation is 20 degrees about the y axis, converted to radians: 20 × 3.1415 / 180
            // ≈ 0.349. Every marker in this method uses the same value.
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 4;
            // Init is called after position, size and timing are set. Every marker and panel in
            // this method follows that same order.
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(400000, 0, -400000);
            tempTriggerMarker.size = 150;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 7;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(400000, 0, -400000);
            tempTriggerMarker.size = 180;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 10;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);



            triggers.Add(tempTrigger);

            // pauseSystem waits on a 2.5 timer and then sets pauseState true. The pause is undone
            // by wave1Info, which sets pauseState false.
            tempTrigger = new Trigger();
            tempTrigger.idString = "pauseSystem";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            TriggerConditionTimer tempTriggerTimer = new TriggerConditionTimer();
            tempTriggerTimer.timeRemaining = 2.5f;
            tempTriggerTimer.tiedToSystem = false;
            tempTrigger.conditions.Add(tempTriggerTimer);

            TriggerResultTogglePause tempTriggerPause = new TriggerResultTogglePause();
            tempTriggerPause.pauseState = true;

            tempTrigger.results.Add(tempTriggerPause);

            triggers.Add(tempTrigger);


            // introMessage uses the same 2.5 timer as pauseSystem, so the objectives panel opens
            // together with the pause. Its completion is what wave1Info waits for.
            tempTrigger = new Trigger();
            tempTrigger.idString = "introMessage";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            tempTriggerTimer = new TriggerConditionTimer();
            tempTriggerTimer.timeRemaining = 2.5f;
            tempTriggerTimer.tiedToSystem = false;
            tempTrigger.conditions.Add(tempTriggerTimer);

            TriggerResultDisplayMessagePanel tempTriggerMessagePanel = new TriggerResultDisplayMessagePanel();
            tempTriggerMessagePanel.Init(inGame);
            tempTriggerMessagePanel.titleString = "Objectives:";
            tempTriggerMessagePanel.messageString = "Command Centers are able to build modules on any Outpost, no matter the distance. Additionally, the Power Transmitter Modules will allow any Outpost to use excess power supplied by our Command Center bases.\n\nUse the Command Centers to build defenses on the 3 remote Outposts. Use your strike force to defend the two Command Centers.";

            // The panel uses a Next button, and infiniteTime is true. The wave screens below
            // instead set infiniteTime false and show a timer.
            tempTriggerMessagePanel.buttonString = "Next";
            tempTriggerMessagePanel.scale = 1.15f;
            tempTriggerMessagePanel.typeText = false;
            tempTriggerMessagePanel.typingSpeed = 90;
            tempTriggerMessagePanel.timeRemaining = 10;
            tempTriggerMessagePanel.fontSize = 0.9f;
            tempTriggerMessagePanel.fontType = 2;
            tempTriggerMessagePanel.infiniteTime = true;
            tempTriggerMessagePanel.heightScale = 1f;
            // All panels and wave screens here share this text colour, (241, 227, 159, 255).
            tempTriggerMessagePanel.textColor = new Color(241, 227, 159, 255);
            tempTrigger.results.Add(tempTriggerMessagePanel);

            triggers.Add(tempTrigger);




            // WAVE
            tempTrigger = new Trigger();
            // wave1Info waits until introMessage completes. It then lifts the pause and opens the
            // "Wave 1" screen, with showTimer on and timeRemaining 75.
            tempTrigger.idString = "wave1Info";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            tempTriggerCondition = new TriggerConditionTriggersCompleted();
            ((TriggerConditionTriggersCompleted)(tempTriggerCondition)).triggerStrings.Add("introMessage");
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerPause = new TriggerResultTogglePause();
            tempTriggerPause.pauseState = false;
            tempTrigger.results.Add(tempTriggerPause);

            TriggerResultDisplayWaveInfo tempTriggerScreen = new TriggerResultDisplayWaveInfo();
            tempTriggerScreen.Init(inGame);
            tempTriggerScreen.titleString = "Wave 1:";
            tempTriggerScreen.messageString = "";

            tempTriggerScreen.buttonString = "Close";
            tempTriggerScreen.scale = 1.15f;
            tempTriggerScreen.typeText = false;
            tempTriggerScreen.typingSpeed = 90;
            tempTriggerScreen.timeRemaining = 75;
            tempTriggerScreen.fontSize = 0.85f;
            tempTriggerScreen.fontType = 2;
            tempTriggerScreen.infiniteTime = false;
            tempTriggerScreen.heightScale = .2f;
            tempTriggerScreen.showTimer = true;
            tempTriggerScreen.textColor = new Color(241, 227, 159, 255);
            tempTrigger.results.Add(tempTriggerScreen);



            // These three rings mark enemy2's portal at (400,000, 0, 400,000), whose first groups
            // spawn at 80. They expire at 35, 55 and 75, so the largest lasts as long as the wave
            // screen.
            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(400000, 0, 400000);
            tempTriggerMarker.size = 120;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 35;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(400000, 0, 400000);
            tempTriggerMarker.size = 150;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 55;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(400000, 0, 400000);
            tempTriggerMarker.size = 180;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 75;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            triggers.Add(tempTrigger);


            tempTrigger = new Trigger();
            // wave2Info waits for wave1Info, so the wave screens open strictly one after another.
            // It shows no markers for its own wave but for the next one.
            tempTrigger.idString = "wave2Info";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            tempTriggerCondition = new TriggerConditionTriggersCompleted();
            ((TriggerConditionTriggersCompleted)(tempTriggerCondition)).triggerStrings.Add("wave1Info");
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerScreen = new TriggerResultDisplayWaveInfo();
            tempTriggerScreen.Init(inGame);
            tempTriggerScreen.titleString = "Wave 2:";
            tempTriggerScreen.messageString = "";

            tempTriggerScreen.buttonString = "Close";
            tempTriggerScreen.scale = 1.15f;
            tempTriggerScreen.typeText = false;
            tempTriggerScreen.typingSpeed = 90;
            tempTriggerScreen.timeRemaining = 75;
            tempTriggerScreen.fontSize = 0.85f;
            tempTriggerScreen.fontType = 2;
            tempTriggerScreen.infiniteTime = false;
            tempTriggerScreen.heightScale = .2f;
            tempTriggerScreen.showTimer = true;
            tempTriggerScreen.textColor = new Color(241, 227, 159, 255);
            tempTrigger.results.Add(tempTriggerScreen);


            // The wave 2 rings mark enemy3's portal at (-400,000, 0, 400,000), whose first groups
            // spawn at 160.
            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(-400000, 0, 400000);
            tempTriggerMarker.size = 120;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 35;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(-400000, 0, 400000);
            tempTriggerMarker.size = 150;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 55;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(-400000, 0, 400000);
            tempTriggerMarker.size = 180;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 75;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            triggers.Add(tempTrigger);


            tempTrigger = new Trigger();
            // wave3Info follows wave2Info and uses the same 75 screen timer.
            tempTrigger.idString = "wave3Info";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            tempTriggerCondition = new TriggerConditionTriggersCompleted();
            ((TriggerConditionTriggersCompleted)(tempTriggerCondition)).triggerStrings.Add("wave2Info");
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerScreen = new TriggerResultDisplayWaveInfo();
            tempTriggerScreen.Init(inGame);
            tempTriggerScreen.titleString = "Wave 3:";
            tempTriggerScreen.messageString = "";

            tempTriggerScreen.buttonString = "Close";
            tempTriggerScreen.scale = 1.15f;
            tempTriggerScreen.typeText = false;
            tempTriggerScreen.typingSpeed = 90;
            tempTriggerScreen.timeRemaining = 75;
            tempTriggerScreen.fontSize = 0.85f;
            tempTriggerScreen.fontType = 2;
            tempTriggerScreen.infiniteTime = false;
            tempTriggerScreen.heightScale = .2f;
            tempTriggerScreen.showTimer = true;
            tempTriggerScreen.textColor = new Color(241, 227, 159, 255);
            tempTrigger.results.Add(tempTriggerScreen);


            // The wave 3 rings mark enemy4's portal at (-400,000, 0, -400,000), whose first groups
            // spawn at 240.
            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(-400000, 0, -400000);
            tempTriggerMarker.size = 120;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 35;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(-400000, 0, -400000);
            tempTriggerMarker.size = 150;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 55;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(-400000, 0, -400000);
            tempTriggerMarker.size = 180;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 75;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);


            triggers.Add(tempTrigger);


            tempTrigger = new Trigger();
            // wave4Info follows wave3Info. Because every fleet spawns again from 320, this trigger
            // rings all four portals.
            tempTrigger.idString = "wave4Info";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            tempTriggerCondition = new TriggerConditionTriggersCompleted();
            ((TriggerConditionTriggersCompleted)(tempTriggerCondition)).triggerStrings.Add("wave3Info");
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerScreen = new TriggerResultDisplayWaveInfo();
            tempTriggerScreen.Init(inGame);
            tempTriggerScreen.titleString = "Wave 4:";
            tempTriggerScreen.messageString = "";

            tempTriggerScreen.buttonString = "Close";
            tempTriggerScreen.scale = 1.15f;
            tempTriggerScreen.typeText = false;
            tempTriggerScreen.typingSpeed = 90;
            tempTriggerScreen.timeRemaining = 75;
            tempTriggerScreen.fontSize = 0.85f;
            tempTriggerScreen.fontType = 2;
            tempTriggerScreen.infiniteTime = false;
            tempTriggerScreen.heightScale = .2f;
            tempTriggerScreen.showTimer = true;
            tempTriggerScreen.textColor = new Color(241, 227, 159, 255);
            tempTrigger.results.Add(tempTriggerScreen);



            // Twelve markers in total: three rings of 120, 150 and 180 at each of the four portal
            // positions, expiring at 35, 55 and 75.
            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(-400000, 0, -400000);
            tempTriggerMarker.size = 120;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 35;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(-400000, 0, -400000);
            tempTriggerMarker.size = 150;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 55;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(-400000, 0, -400000);
            tempTriggerMarker.size = 180;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 75;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(400000, 0, -400000);
            tempTriggerMarker.size = 120;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 35;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(400000, 0, -400000);
            tempTriggerMarker.size = 150;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 55;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(400000, 0, -400000);
            tempTriggerMarker.size = 180;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 75;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(-400000, 0, 400000);
            tempTriggerMarker.size = 120;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 35;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(-400000, 0, 400000);
            tempTriggerMarker.size = 150;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 55;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(-400000, 0, 400000);
            tempTriggerMarker.size = 180;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 75;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(400000, 0, 400000);
            tempTriggerMarker.size = 120;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 35;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(400000, 0, 400000);
            tempTriggerMarker.size = 150;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 55;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            tempTriggerMarker = new TriggerResultDisplayAreaMarker();
            tempTriggerMarker.position = new Vector3(400000, 0, 400000);
            tempTriggerMarker.size = 180;
            tempTriggerMarker.rotation = new Vector3(0, 20f * (float)(3.1415 / 180f), 0); ;
            tempTriggerMarker.infiniteTime = false;
            tempTriggerMarker.timeRemaining = 75;
            tempTriggerMarker.Init(inGame);
            tempTrigger.results.Add(tempTriggerMarker);

            triggers.Add(tempTrigger);


            tempTrigger = new Trigger();
            // wave5Info shows a "Time Remaining:" screen of 210 with no markers. Its completion is
            // one of the two routes into victoryPreConditions.
            tempTrigger.idString = "wave5Info";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            tempTriggerCondition = new TriggerConditionTriggersCompleted();
            ((TriggerConditionTriggersCompleted)(tempTriggerCondition)).triggerStrings.Add("wave4Info");
            tempTrigger.conditions.Add(tempTriggerCondition);

            tempTriggerScreen = new TriggerResultDisplayWaveInfo();
            tempTriggerScreen.Init(inGame);
            tempTriggerScreen.titleString = "Time Remaining:";
            tempTriggerScreen.messageString = "";

            tempTriggerScreen.buttonString = "Close";
            tempTriggerScreen.scale = 1.15f;
            tempTriggerScreen.typeText = false;
            tempTriggerScreen.typingSpeed = 90;
            tempTriggerScreen.timeRemaining = 210;
            tempTriggerScreen.fontSize = 0.85f;
            tempTriggerScreen.fontType = 2;
            tempTriggerScreen.infiniteTime = false;
            tempTriggerScreen.heightScale = .2f;
            tempTriggerScreen.showTimer = true;
            tempTriggerScreen.textColor = new Color(241, 227, 159, 255);
            tempTrigger.results.Add(tempTriggerScreen);

            triggers.Add(tempTrigger);

            // all aggressive.
            tempTrigger = new Trigger();
            // setAggressive is the only trigger here with isContinuing set. It is also the only
            // one whose timer has tiedToSystem true; the other timers set it false.
            tempTrigger.idString = "setAggressive";
            tempTrigger.isContinuing = true;
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            tempTriggerTimer = new TriggerConditionTimer();
            tempTriggerTimer.timeRemaining = 2.5f;
            tempTriggerTimer.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggerTimer);

            // Each of the four results selects units across the whole map by owner only
            // (matchPlayer true, matchType false) and sets their stance to aggressive. There is
            // one result per hostile owner.
            TriggerResultSetUnitStance tempTriggerSetUnitStance = new TriggerResultSetUnitStance();
            tempTriggerSetUnitStance.updateSelectedIDs = true;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.matchType = false;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTriggerSetUnitStance.stance = "aggressive";
            tempTrigger.results.Add(tempTriggerSetUnitStance);

            tempTriggerSetUnitStance = new TriggerResultSetUnitStance();
            tempTriggerSetUnitStance.updateSelectedIDs = true;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.matchType = false;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tempTriggerSetUnitStance.stance = "aggressive";
            tempTrigger.results.Add(tempTriggerSetUnitStance);

            tempTriggerSetUnitStance = new TriggerResultSetUnitStance();
            tempTriggerSetUnitStance.updateSelectedIDs = true;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.matchType = false;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.owners.Add("enemy3");
            tempTriggerSetUnitStance.stance = "aggressive";
            tempTrigger.results.Add(tempTriggerSetUnitStance);
            tempTriggerSetUnitStance = new TriggerResultSetUnitStance();
            tempTriggerSetUnitStance.updateSelectedIDs = true;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.entireMap = true;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.matchType = false;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.matchPlayer = true;
            tempTriggerSetUnitStance.triggerUpdateSelectedIDs.owners.Add("enemy4");
            tempTriggerSetUnitStance.stance = "aggressive";
            tempTrigger.results.Add(tempTriggerSetUnitStance);
            triggers.Add(tempTrigger);


            //conditions for victory
            tempTrigger = new Trigger();
            // victoryPreConditions is listed for set 1 only, the set the battle option uses. It
            // completes on either branch of an OR: wave5Info completed, or all four hostile owners
            // having no units.
            tempTrigger.idString = "victoryPreConditions";
            tempTrigger.triggerSets.Add(1);

            TriggerConditionOrConditions tempTriggerConditionOr = new TriggerConditionOrConditions();

            TriggerConditionTriggersCompleted tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("wave5Info");
            tempTriggerConditionOr.orConditions.Add(tempTriggerConditionTriggersCompleted);

            // The AND branch needs all four hostile owners to have no units at the same time. If
            // any one of them still has units, this branch stays false.
            TriggerConditionAndConditions tempTriggerConditionAnd = new TriggerConditionAndConditions();
            TriggerConditionPlayerHasNoUnits tempTriggerConditionPlayerHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempTriggerConditionPlayerHasNoUnits.playerName = "enemy1";
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionPlayerHasNoUnits);

            tempTriggerConditionPlayerHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempTriggerConditionPlayerHasNoUnits.playerName = "enemy2";
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionPlayerHasNoUnits);

            tempTriggerConditionPlayerHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempTriggerConditionPlayerHasNoUnits.playerName = "enemy3";
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionPlayerHasNoUnits);

            tempTriggerConditionPlayerHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempTriggerConditionPlayerHasNoUnits.playerName = "enemy4";
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionPlayerHasNoUnits);

            tempTriggerConditionOr.orConditions.Add(tempTriggerConditionAnd);

            tempTrigger.conditions.Add(tempTriggerConditionOr);

            triggers.Add(tempTrigger);





            tempTrigger = new Trigger();
            // victoryConditions is the id the three victory outcomes list. It needs
            // victoryPreConditions completed plus a 1 timer, and this timer sets
            // waitForOtherConditions, which the defeat timer does not.
            tempTrigger.idString = "victoryConditions";
            tempTrigger.triggerSets.Add(1);

            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("victoryPreConditions");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted);

            tempTriggerTimer = new TriggerConditionTimer();
            tempTriggerTimer.timeRemaining = 1f;
            tempTriggerTimer.tiedToSystem = false;
            tempTriggerTimer.waitForOtherConditions = true;
            tempTrigger.conditions.Add(tempTriggerTimer);

            // The results of this trigger come from AddVictoryTriggerResults and are not built in
            // this method.
            AddVictoryTriggerResults(inGame, tempTrigger);

            triggers.Add(tempTrigger);


            

            tempTrigger = new Trigger();
            // outpost1Destroyed watches a 100,000 radius around the outpost at (1,200,000, 0,
            // 1,200,000) for destroyed CommandOutpost units of any owner (matchPlayer false). The
            // outposts are 2,400,000 apart along each edge, so each radius covers only one of
            // them.
            tempTrigger.idString = "outpost1Destroyed";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionUnitsDestroyed2 tempTriggerConditionUnitsDestroyed2 = new TriggerConditionUnitsDestroyed2();
            tempTriggerConditionUnitsDestroyed2.updateSelectedIDs = true;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.entireMap = false;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.position = new Vector3(1200000, 0, 1200000);
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.radius = 100000;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.matchPlayer = false;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.unitTypes.Add("CommandOutpost");
            tempTrigger.conditions.Add(tempTriggerConditionUnitsDestroyed2);
            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Same check around (-1,200,000, 0, 1,200,000), the third outpost added to the base
            // fleet.
            tempTrigger.idString = "outpost2Destroyed";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerConditionUnitsDestroyed2 = new TriggerConditionUnitsDestroyed2();
            tempTriggerConditionUnitsDestroyed2.updateSelectedIDs = true;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.entireMap = false;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.position = new Vector3(-1200000, 0, 1200000);
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.radius = 100000;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.matchPlayer = false;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.unitTypes.Add("CommandOutpost");
            tempTrigger.conditions.Add(tempTriggerConditionUnitsDestroyed2);
            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Same check around (-1,200,000, 0, -1,200,000), the second outpost added to the base
            // fleet.
            tempTrigger.idString = "outpost3Destroyed";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerConditionUnitsDestroyed2 = new TriggerConditionUnitsDestroyed2();
            tempTriggerConditionUnitsDestroyed2.updateSelectedIDs = true;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.entireMap = false;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.position = new Vector3(-1200000, 0, -1200000);
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.radius = 100000;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.matchPlayer = false;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.unitTypes.Add("CommandOutpost");
            tempTrigger.conditions.Add(tempTriggerConditionUnitsDestroyed2);
            triggers.Add(tempTrigger);




            tempTrigger = new Trigger();
            // 2outpostsDestroyed ORs three AND pairs: 1 and 2, 2 and 3, 1 and 3. Those are all the
            // ways to lose two of three, and losing all three satisfies it as well.
            tempTrigger.idString = "2outpostsDestroyed";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerConditionOr = new TriggerConditionOrConditions();

            tempTriggerConditionAnd = new TriggerConditionAndConditions();
            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("outpost1Destroyed");
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionTriggersCompleted);
            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("outpost2Destroyed");
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionTriggersCompleted);
            tempTriggerConditionOr.orConditions.Add(tempTriggerConditionAnd);

            tempTriggerConditionAnd = new TriggerConditionAndConditions();
            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("outpost2Destroyed");
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionTriggersCompleted);
            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("outpost3Destroyed");
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionTriggersCompleted);
            tempTriggerConditionOr.orConditions.Add(tempTriggerConditionAnd);

            tempTriggerConditionAnd = new TriggerConditionAndConditions();
            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("outpost1Destroyed");
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionTriggersCompleted);
            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("outpost3Destroyed");
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionTriggersCompleted);
            tempTriggerConditionOr.orConditions.Add(tempTriggerConditionAnd);

            tempTrigger.conditions.Add(tempTriggerConditionOr);


            triggers.Add(tempTrigger);



            tempTrigger = new Trigger();
            // 1outpostDestroyed ORs three single-condition ANDs, so any one loss completes it.
            // After two or three losses it is also true, which is why the outcomes overlap.
            tempTrigger.idString = "1outpostDestroyed";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerConditionOr = new TriggerConditionOrConditions();

            tempTriggerConditionAnd = new TriggerConditionAndConditions();
            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("outpost1Destroyed");
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionTriggersCompleted);
            tempTriggerConditionOr.orConditions.Add(tempTriggerConditionAnd);

            tempTriggerConditionAnd = new TriggerConditionAndConditions();
            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("outpost2Destroyed");
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionTriggersCompleted);
            tempTriggerConditionOr.orConditions.Add(tempTriggerConditionAnd);


            tempTriggerConditionAnd = new TriggerConditionAndConditions();
            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("outpost3Destroyed");
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionTriggersCompleted);
            tempTriggerConditionOr.orConditions.Add(tempTriggerConditionAnd);

            tempTrigger.conditions.Add(tempTriggerConditionOr);


            triggers.Add(tempTrigger);




            tempTrigger = new Trigger();
            // defeatPreConditions for sets 1 and 2 builds its own three area conditions rather
            // than reusing the outpostNDestroyed triggers. All three outposts must be destroyed
            // together, or else the owner "player" must have no units.
            tempTrigger.idString = "defeatPreConditions";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);

            tempTriggerConditionOr = new TriggerConditionOrConditions();

            tempTriggerConditionAnd = new TriggerConditionAndConditions();
            tempTriggerConditionUnitsDestroyed2 = new TriggerConditionUnitsDestroyed2();
            tempTriggerConditionUnitsDestroyed2.updateSelectedIDs = true;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.entireMap = false;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.position = new Vector3(1200000, 0, 1200000);
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.radius = 100000;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.matchPlayer = false;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.unitTypes.Add("CommandOutpost");
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionUnitsDestroyed2);
            tempTriggerConditionUnitsDestroyed2 = new TriggerConditionUnitsDestroyed2();
            tempTriggerConditionUnitsDestroyed2.updateSelectedIDs = true;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.entireMap = false;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.position = new Vector3(-1200000, 0, 1200000);
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.radius = 100000;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.matchPlayer = false;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.unitTypes.Add("CommandOutpost");
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionUnitsDestroyed2);
            tempTriggerConditionUnitsDestroyed2 = new TriggerConditionUnitsDestroyed2();
            tempTriggerConditionUnitsDestroyed2.updateSelectedIDs = true;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.entireMap = false;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.position = new Vector3(-1200000, 0, -1200000);
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.radius = 100000;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.matchType = true;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.matchPlayer = false;
            tempTriggerConditionUnitsDestroyed2.triggerUpdateSelectedIDs.unitTypes.Add("CommandOutpost");
            tempTriggerConditionAnd.andConditions.Add(tempTriggerConditionUnitsDestroyed2);
            tempTriggerConditionOr.orConditions.Add(tempTriggerConditionAnd);


            tempTriggerConditionPlayerHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempTriggerConditionPlayerHasNoUnits.playerName = "player";
            tempTriggerConditionOr.orConditions.Add(tempTriggerConditionPlayerHasNoUnits);


            tempTrigger.conditions.Add(tempTriggerConditionOr);


            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // A second trigger with the same id covers set 3 only and checks only for "player"
            // having no units. The two share an id but have disjoint trigger sets.
            tempTrigger.idString = "defeatPreConditions";
            tempTrigger.triggerSets.Add(3);

            tempTriggerConditionPlayerHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempTriggerConditionPlayerHasNoUnits.playerName = "player";
            

            tempTrigger.conditions.Add(tempTriggerConditionPlayerHasNoUnits);


            triggers.Add(tempTrigger);



            tempTrigger = new Trigger();
            // defeatConditions, listed for sets 1 to 3, is the id the defeat outcome names. It
            // waits for defeatPreConditions plus a 1 timer, without waitForOtherConditions, and
            // takes its results from AddDefeatTriggerResults.
            tempTrigger.idString = "defeatConditions";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("defeatPreConditions");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted);

            tempTriggerTimer = new TriggerConditionTimer();
            tempTriggerTimer.timeRemaining = 1f;
            tempTriggerTimer.tiedToSystem = false;
            tempTrigger.conditions.Add(tempTriggerTimer);

            AddDefeatTriggerResults(inGame, tempTrigger);

            triggers.Add(tempTrigger);
            
        }
    }
}
