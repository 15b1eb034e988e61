/*
 * Runs a computer player's economy and army production from the owning CompAI's data. Init stores
 * the game and AI references. InitSkirmish1AI then seeds per-faction building priorities and one
 * build order made of initial entries plus timer-gated secondary ones. UpdateAI picks the skirmish
 * or system update, which refreshes desiredArmy about once a second and rebuilds
 * currentProductionData on every call. UpdateProductionAI walks each owned building and hands it
 * to the method for its type. That method reads those targets and the build order, queues
 * structures or units, and records them in playerUnitsInProduction or playerBuildingsInProduction
 * so later counts include them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class CompProductionAI
    {
        /// <summary>
        /// Owning game. Every lookup goes through game.FindObjectWithIndex, whose -1 result each
        /// loop treats as a missing object and skips, and then indexes game.ActiveObjects.
        /// game.level1 supplies the solar systems, visibleSystem and per-faction player data.
        /// Assigned only in Init.
        /// </summary>
        public Game1 game;
        /// <summary>
        /// Owning AI. It supplies difficulty, typeOfAI, faction, owner, systemID, the enemy
        /// strength figures used to split the army, and thisPlayerData, whose id and name lists
        /// nearly every method scans. Assigned only in Init, so Init has to run before any other
        /// member is called.
        /// </summary>
        public CompAI playerAI;

        /// <summary>
        /// Target mix of unit types, each with a fractional share. The ChooseDesired methods clear
        /// and refill it. ProduceToMatchDesiredArmy, the shipyard methods and
        /// UpdateCelestialShipyardAI read it. Shares are multiplied by a unit count and truncated,
        /// so a small count can round a type down to zero.
        /// </summary>
        public CompDesiredArmyData desiredArmy = new CompDesiredArmyData();
        /// <summary>
        /// Target army size in units. UpdateSkirmish1AI sets it from difficulty and system time,
        /// and UpdateSystem1AI pins it at 15. It is truncated to int in ProduceToMatchDesiredArmy
        /// and in every shipyard method, where existing and queued units of desired types are
        /// subtracted from it to decide whether any more may be queued.
        /// </summary>
        public float desiredArmyStrength = 10;
        /// <summary>
        /// Set alongside desiredArmyStrength in UpdateSkirmish1AI, using the same difficulty and
        /// system-time bands.
        /// </summary>
        public float desiredAttackStrength = 10;

        /// <summary>
        /// Per-type production targets for the current update. ProduceToMatchDesiredArmy clears and
        /// refills it on every call. Each structure method then zeroes numberExisting and
        /// numberInProduction on every entry and recounts them before comparing with number, so
        /// those two counters only hold the most recent recount.
        /// </summary>
        public List<CompCurrentProductionData> currentProductionData = new List<CompCurrentProductionData>();

        /// <summary>
        /// Standing requests for defensePlatform1 or CommandShip, filed by CheckForCSSpace when no
        /// command ship has enough free nodes. Unlike currentProductionData it is not cleared on
        /// each rebuild. ProduceToMatchDesiredArmy copies its entries in first, and
        /// UpdateUCruiserShipyardAI removes one request once it queues that type.
        /// </summary>
        public List<CompCurrentProductionData> currentUCruiserProductionData = new List<CompCurrentProductionData>();

        /// <summary>
        /// Build orders. Each has an initialBuildOrder worked through by the command center and
        /// command ship methods, and a secondaryBuildOrder of condition-gated entries that get
        /// promoted into it. Only an order whose buildOrderID equals currentBuildOrder is
        /// processed.
        /// </summary>
        public List<CompBuildOrder> buildOrders = new List<CompBuildOrder>();
        /// <summary>
        /// Matched against buildOrderID in every build-order loop. 1 matches the only order
        /// InitSkirmish1AI creates, and nothing in this class changes it.
        /// </summary>
        public int currentBuildOrder = 1;

        /// <summary>
        /// Building priorities filled once by InitSkirmish1AI. A lower number means a building is
        /// favoured by HaltProduction when resources run short.
        /// </summary>
        public List<CompProductionPriority> defaultProductionBuildingPriorities = new List<CompProductionPriority>();
        /// <summary>
        /// Nothing in this class adds to it; UpdateSkirmish1AI copies its reference into
        /// currentProductionPriorities.
        /// </summary>
        public List<CompProductionPriority> defaultProductionPriorities = new List<CompProductionPriority>();

        /// <summary>
        /// Priorities that HaltProduction and the confrontation branch of UpdateProductionAI use.
        /// UpdateSkirmish1AI assigns the default list object itself to this field, so while both
        /// fields refer to it, entries edited through one are the entries of the other.
        /// </summary>
        public List<CompProductionPriority> currentProductionBuildingPriorities = new List<CompProductionPriority>();
        public List<CompProductionPriority> currentProductionPriorities = new List<CompProductionPriority>();

        /// <summary>
        /// Seconds since the last shipyard order was reopened or added. UpdateSkirmish1AI adds
        /// frame time; UpdateCommandShipAI and UpdateProductionAI reset it to 0. UpdateProductionAI
        /// adds shipyard orders only once it exceeds 10, which keeps those additions at least 10
        /// seconds apart.
        /// </summary>
        public float timeSinceProductionAdded;

        /// <summary>
        /// String sentinel, not a null reference. UpdateProductionAI resets it to the text "null"
        /// on each call and sets "defense" when the behavior AI reports a confrontation value of -1
        /// or lower, so compare it as a string.
        /// </summary>
        public string buildingTypeNeeded = "null";

        /// <summary>
        /// Cap on defenses for a union command ship's defensive override, and on new
        /// defensePlatform1 requests filed by CheckForCSSpace.
        /// </summary>
        public int maxDefensePlatforms = 3;
        /// <summary>
        /// Cap on defenses counted for the empire defensive override; at this count or more, the
        /// override leaves the build order priorities alone.
        /// </summary>
        public int maxTurrets = 3;
        /// <summary>
        /// Refinery count at which refinery entries are marked completed and stop being rebuilt.
        /// InitSkirmish1AI overwrites this 4 with 3 on easy and 5 on any other difficulty.
        /// </summary>
        public int maxRefs = 4;

        /// <summary>
        /// Recomputed on every UpdateCelestialShipyardAI call from system time and capped by the
        /// planets still open to this owner; the 3 here applies only until the first such call.
        /// </summary>
        public int desiredPlanetCount = 3;

        /// <summary>
        /// Caps on how many shipyards of each class the expansion logic in UpdateProductionAI will
        /// order. The counts include finished yards, yards a command center or command ship is
        /// building, and ids in playerBuildingsInProduction.
        /// </summary>
        public int maxFighterShipyards = 2;
        public int maxFrigateShipyards = 2;
        public int maxCruiserShipyards = 1;

        /// <summary>
        /// Countdown in seconds to the next composition refresh. Starting at 0 makes the first
        /// update refresh at once, and each refresh resets it to compositionUpdateTimeMax, so
        /// desiredArmy is rebuilt about once a second.
        /// </summary>
        float compositionUpdateTime = 0f;
        float compositionUpdateTimeMax = 1f;

        /// <summary>
        /// Gate for the threat response in UpdateProductionAI. When false, threats and empty
        /// defense platforms never move defense entries to the front of the build order.
        /// </summary>
        public bool allowDefensiveBuildOverride = true;

        /// <summary>
        /// Rotation counter that picks which shipyard class UpdateProductionAI serves this update:
        /// values 1–2 serve fighter yards, 3–4 frigate yards, 5–6 cruiser yards. It is incremented
        /// before use and wraps to 1 at 6 on easy and normal, at 7 otherwise. Easy and normal
        /// therefore see 2,3,4,5,1, a cruiser turn once in five updates. Hard sees 2 through 6 then
        /// 1, two cruiser turns in six.
        /// </summary>
        public int shipyardToUpdateFirst = 1;

        /// <summary>
        /// Leaves game and playerAI null. Init, and InitSkirmish1AI for skirmish games, must run
        /// before any update method, since nearly every member dereferences both.
        /// </summary>
        public CompProductionAI()
        {
        }

        /// <summary>
        /// Only stores the two references. Build orders and priorities come from InitSkirmish1AI,
        /// which reads playerAI.playerData and so has to be called after this.
        /// </summary>
        public void Init(Game1 game1, CompAI tempPlayerAI)
        {
            game = game1;
            playerAI = tempPlayerAI;
        }

        /// <summary>
        /// Seeds the skirmish plan for this AI's faction and difficulty: a default
        /// building-priority list and one build order (id 1). Initial entries are worked in list
        /// order; secondary entries are each gated by a countdown and an optional tech level. The
        /// lists are appended to, not cleared, so a second call would add a second order with the
        /// same id, and the build-order loops would process both.
        /// </summary>
        public void InitSkirmish1AI()
        {
            // Easy stops building refineries at three, any other difficulty string at five; see
            // maxRefs.
            if (playerAI.difficulty == "easy")
            {
                maxRefs = 3;
            }
            else
            {
                maxRefs = 5;
            }

            // Only the exact strings "empire" and "union" add entries. Any other factionType
            // leaves the priority list empty and produces a build order with no entries, which is
            // still added to buildOrders.
            if (playerAI.playerData.factionType == "empire")
            {
                // Priority numbers rank producing buildings in HaltProduction, where the smallest
                // number wins. With both a CommandCenter (1) and a refinery (2) producing while
                // resources are short, only the CommandCenter keeps running.
                CompProductionPriority tempPriority = new CompProductionPriority();
                tempPriority.objectType = "CommandCenter";
                tempPriority.priority = 1;

                defaultProductionBuildingPriorities.Add(tempPriority);

                tempPriority = new CompProductionPriority();
                tempPriority.objectType = "refinery";
                tempPriority.priority = 2;

                defaultProductionBuildingPriorities.Add(tempPriority);

                tempPriority = new CompProductionPriority();
                tempPriority.objectType = "fighterShipyard";
                tempPriority.priority = 3;

                defaultProductionBuildingPriorities.Add(tempPriority);

                tempPriority = new CompProductionPriority();
                tempPriority.objectType = "frigateShipyard";
                tempPriority.priority = 3;

                defaultProductionBuildingPriorities.Add(tempPriority);

                tempPriority = new CompProductionPriority();
                tempPriority.objectType = "cruiserShipyard";
                tempPriority.priority = 3;

                defaultProductionBuildingPriorities.Add(tempPriority);
            }

            // Union numbers differ from the empire ones: SCruiserShipyard ranks right after
            // CommandShip, and every entry has its own number, so no two union building types tie
            // in HaltProduction.
            if (playerAI.playerData.factionType == "union")
            {
                CompProductionPriority tempPriority = new CompProductionPriority();
                tempPriority.objectType = "CommandShip";
                tempPriority.priority = 1;

                defaultProductionBuildingPriorities.Add(tempPriority);

                tempPriority = new CompProductionPriority();
                tempPriority.objectType = "SCruiserShipyard";
                tempPriority.priority = 2;

                defaultProductionBuildingPriorities.Add(tempPriority);

                tempPriority = new CompProductionPriority();
                tempPriority.objectType = "SRefinery";
                tempPriority.priority = 3;

                defaultProductionBuildingPriorities.Add(tempPriority);

                tempPriority = new CompProductionPriority();
                tempPriority.objectType = "SFighterShipyard";
                tempPriority.priority = 4;

                defaultProductionBuildingPriorities.Add(tempPriority);

                tempPriority = new CompProductionPriority();
                tempPriority.objectType = "SFrigateShipyard";
                tempPriority.priority = 5;

                defaultProductionBuildingPriorities.Add(tempPriority);
            }

            // Id 1 matches the default currentBuildOrder, which is what makes the update loops
            // pick this order up.
            CompBuildOrder tempBuildOrder = new CompBuildOrder();
            tempBuildOrder.buildOrderID = 1;

            CompBuildOrderObject tempBuildOrderObject = new CompBuildOrderObject();
            CompBuildOrderObjectCondition tempCondition = new CompBuildOrderObjectCondition();

            // Empire entries are placed by command centers. UpdateCommandCenterAI adds each
            // entry's offset to the command center position and checks power headroom with
            // CheckForCCPower before placing.
            if (playerAI.playerData.factionType == "empire")
            {
                tempBuildOrderObject = new CompBuildOrderObject();
                tempBuildOrderObject.objectToBuild = "reactor";
                tempBuildOrderObject.buildPosition = new Vector3(0, 0, 10000);
                tempBuildOrderObject.buildAtEachBase = true;

                // An offset of (10000, 0, 0) puts the refinery 10000 units along +x from the
                // command center. buildAtEachBase makes the maintenance pass in
                // UpdateCommandCenterAI count only refineries in the buildingModules of the center
                // being updated, so each base rebuilds its own.
                tempBuildOrderObject = new CompBuildOrderObject();
                tempBuildOrderObject.objectToBuild = "refinery";
                tempBuildOrderObject.buildPosition = new Vector3(10000, 0, 0);
                tempBuildOrderObject.buildAtEachBase = true;

                tempBuildOrder.initialBuildOrder.Add(tempBuildOrderObject);

                // Easy opens with one refinery and then a fighter shipyard; other difficulties
                // list a second refinery first. Two refinery entries make numOnList 2 in the
                // maintenance pass, so each base keeps two refineries until maxRefs is reached.
                // They are also what the third-refinery check in UpdateProductionAI looks for.
                if (playerAI.difficulty == "easy")
                {
                    tempBuildOrderObject = new CompBuildOrderObject();
                    // No buildAtEachBase here, so the maintenance pass counts fighter shipyards
                    // among all the player's units, not only this base's modules, and one shipyard
                    // anywhere satisfies the entry.
                    tempBuildOrderObject.objectToBuild = "fighterShipyard";
                    tempBuildOrderObject.buildPosition = new Vector3(-10000, 0, 0);

                    tempBuildOrder.initialBuildOrder.Add(tempBuildOrderObject);
                }
                else
                {
                    //second refinery
                    tempBuildOrderObject = new CompBuildOrderObject();
                    tempBuildOrderObject.objectToBuild = "refinery";
                    tempBuildOrderObject.buildPosition = new Vector3(10000, 0, 0);
                    tempBuildOrderObject.buildAtEachBase = true;

                    tempBuildOrder.initialBuildOrder.Add(tempBuildOrderObject);

                    tempBuildOrderObject = new CompBuildOrderObject();
                    tempBuildOrderObject.objectToBuild = "fighterShipyard";
                    tempBuildOrderObject.buildPosition = new Vector3(-10000, 0, 0);

                    tempBuildOrder.initialBuildOrder.Add(tempBuildOrderObject);
                }

                tempBuildOrderObject = new CompBuildOrderObject();
                tempBuildOrderObject.objectToBuild = "reactor";
                tempBuildOrderObject.buildPosition = new Vector3(0, 0, 10000);

                //offensive base
                tempBuildOrderObject = new CompBuildOrderObject();
                // Turret placed 20000 units along +x from each base's command center. It is one of
                // the three defense types that the threat override in UpdateProductionAI reopens
                // with completed false and priority 0.
                tempBuildOrderObject.objectToBuild = "gatlingTurret";
                tempBuildOrderObject.buildPosition = new Vector3(20000, 0, 0);
                tempBuildOrderObject.buildAtEachBase = true;
                tempBuildOrder.initialBuildOrder.Add(tempBuildOrderObject);
                
                tempBuildOrderObject = new CompBuildOrderObject();
                // Tier entries are not placed; the command center starts the named research
                // instead. isContinuing false keeps the maintenance pass from re-issuing it after
                // it completes.
                tempBuildOrderObject.objectToBuild = "Tier2";
                tempBuildOrderObject.buildPosition = new Vector3(0, 0, 0);
                tempBuildOrderObject.isContinuing = false;

                // The condition's timer counts down in UpdateSkirmish1AI while the entry sits in
                // secondaryBuildOrder. Once CheckBuildOrderConditions passes, the entry is
                // appended to initialBuildOrder, but only in an update where no initial entry is
                // still open.
                tempCondition = new CompBuildOrderObjectCondition();
                tempCondition.timer = 100;

                tempBuildOrderObject.conditions.Add(tempCondition);

                tempBuildOrder.secondaryBuildOrder.Add(tempBuildOrderObject);

                //expansion
                if (playerAI.difficulty == "easy")
                {
                    tempBuildOrderObject = new CompBuildOrderObject();
                    tempBuildOrderObject.objectToBuild = "colonyStation";
                    tempBuildOrderObject.buildPosition = new Vector3(0, 0, 0);

                    tempCondition = new CompBuildOrderObjectCondition();
                    tempCondition.timer = 160;
                    tempCondition.techLevelRequired = 2;

                    tempBuildOrderObject.conditions.Add(tempCondition);

                    tempBuildOrder.secondaryBuildOrder.Add(tempBuildOrderObject);
                }
                else
                {
                    tempBuildOrderObject = new CompBuildOrderObject();
                    tempBuildOrderObject.objectToBuild = "colonyStation";
                    tempBuildOrderObject.buildPosition = new Vector3(0, 0, 0);

                    tempCondition = new CompBuildOrderObjectCondition();
                    tempCondition.timer = 130;
                    tempCondition.techLevelRequired = 2;

                    tempBuildOrderObject.conditions.Add(tempCondition);

                    tempBuildOrder.secondaryBuildOrder.Add(tempBuildOrderObject);
                }

                //mcs
                tempBuildOrderObject = new CompBuildOrderObject();
                tempBuildOrderObject.objectToBuild = "MCSModule";
                tempBuildOrderObject.buildPosition = new Vector3(0, 0, 0);

                tempBuildOrderObject.isContinuing = false;

                tempCondition = new CompBuildOrderObjectCondition();
                tempCondition.timer = 240;
                tempCondition.techLevelRequired = 2;

                tempBuildOrderObject.conditions.Add(tempCondition);

                tempBuildOrder.secondaryBuildOrder.Add(tempBuildOrderObject);

                //second offensive base
                if (playerAI.difficulty == "easy")
                {
                    tempBuildOrderObject = new CompBuildOrderObject();
                    tempBuildOrderObject.objectToBuild = "plasmaTurret";
                    tempBuildOrderObject.buildPosition = new Vector3(0, 0, 0);
                    tempBuildOrderObject.buildAtEachBase = true;

                    tempCondition = new CompBuildOrderObjectCondition();
                    tempCondition.timer = 280;
                    tempCondition.techLevelRequired = 2;

                    tempBuildOrderObject.conditions.Add(tempCondition);

                    tempBuildOrder.secondaryBuildOrder.Add(tempBuildOrderObject);

                    tempBuildOrderObject = new CompBuildOrderObject();
                    tempBuildOrderObject.objectToBuild = "frigateShipyard";
                    tempBuildOrderObject.buildPosition = new Vector3(0, 0, 0);

                    tempCondition = new CompBuildOrderObjectCondition();
                    tempCondition.timer = 320;
                    tempCondition.techLevelRequired = 2;

                    tempBuildOrderObject.conditions.Add(tempCondition);

                    tempBuildOrder.secondaryBuildOrder.Add(tempBuildOrderObject);
                }

                //tier 3
                if (playerAI.difficulty != "easy")
                {
                    tempBuildOrderObject = new CompBuildOrderObject();
                    tempBuildOrderObject.objectToBuild = "Tier3";
                    tempBuildOrderObject.buildPosition = new Vector3(0, 0, 0);
                    tempBuildOrderObject.isContinuing = false;
                    tempCondition = new CompBuildOrderObjectCondition();
                    tempCondition.timer = 420;

                    tempBuildOrderObject.conditions.Add(tempCondition);

                    tempBuildOrder.secondaryBuildOrder.Add(tempBuildOrderObject);

                    tempBuildOrderObject = new CompBuildOrderObject();
                    tempBuildOrderObject.objectToBuild = "cruiserShipyard";
                    tempBuildOrderObject.buildPosition = new Vector3(0, 0, 0);
                    tempCondition = new CompBuildOrderObjectCondition();
                    tempCondition.timer = 480;
                    tempCondition.techLevelRequired = 3;

                    tempBuildOrderObject.conditions.Add(tempCondition);

                    tempBuildOrder.secondaryBuildOrder.Add(tempBuildOrderObject);
                }
            }

            // Union entries are placed by command ships. UpdateCommandShipAI also requires a long
            // enough run of free nodes, from CheckForCSSpace, before placing any of them.
            if (playerAI.playerData.factionType == "union")
            {
                tempBuildOrderObject = new CompBuildOrderObject();
                tempBuildOrderObject.objectToBuild = "SRefinery";
                // Union offsets are rotated by the command ship's yaw, pitch and roll before being
                // added to its position. (100000, 0, 10000) is therefore relative to the ship's
                // heading, not to world axes.
                tempBuildOrderObject.buildPosition = new Vector3(100000, 0, 10000);
                tempBuildOrderObject.buildAtEachBase = true;

                tempBuildOrder.initialBuildOrder.Add(tempBuildOrderObject);
                
                // Same easy versus non-easy split as the empire order: easy gets one SRefinery
                // then an SFighterShipyard, the others two SRefinery entries first.
                if (playerAI.difficulty == "easy")
                {
                    tempBuildOrderObject = new CompBuildOrderObject();
                    tempBuildOrderObject.objectToBuild = "SFighterShipyard";
                    tempBuildOrderObject.buildPosition = new Vector3(-100000, 0, 10000);

                    tempBuildOrder.initialBuildOrder.Add(tempBuildOrderObject);
                }
                else
                {
                    //second refinery
                    tempBuildOrderObject = new CompBuildOrderObject();
                    tempBuildOrderObject.objectToBuild = "SRefinery";
                    tempBuildOrderObject.buildPosition = new Vector3(100000, 0, 10000);
                    tempBuildOrderObject.buildAtEachBase = true;

                    tempBuildOrder.initialBuildOrder.Add(tempBuildOrderObject);

                    tempBuildOrderObject = new CompBuildOrderObject();
                    tempBuildOrderObject.objectToBuild = "SFighterShipyard";
                    tempBuildOrderObject.buildPosition = new Vector3(-100000, 0, 10000);

                    tempBuildOrder.initialBuildOrder.Add(tempBuildOrderObject);
                }

                //offensive base
                tempBuildOrderObject = new CompBuildOrderObject();
                // UpdateCommandShipAI places this only when a command ship has seven consecutive
                // free nodes. Before placing it, that method makes sure an SCruiserShipyard is
                // built or open on the list, inserting one if not.
                tempBuildOrderObject.objectToBuild = "defensePlatform1";
                tempBuildOrderObject.buildPosition = new Vector3(20000, 0, 10000);
                tempBuildOrderObject.buildAtEachBase = true;

                tempBuildOrder.initialBuildOrder.Add(tempBuildOrderObject);

                // Union reaches Tier2 at 90 s against the empire's 100 s. On command ships a Tier
                // entry starts the research whenever the tech exists, without checking whether the
                // level is already reached.
                tempBuildOrderObject = new CompBuildOrderObject();
                tempBuildOrderObject.objectToBuild = "Tier2";
                tempBuildOrderObject.buildPosition = new Vector3(0, 0, 0);
                tempBuildOrderObject.isContinuing = false;

                tempCondition = new CompBuildOrderObjectCondition();
                tempCondition.timer = 90;

                tempBuildOrderObject.conditions.Add(tempCondition);

                tempBuildOrder.secondaryBuildOrder.Add(tempBuildOrderObject);

                //expansion
                if (playerAI.difficulty == "easy")
                {
                    tempBuildOrderObject = new CompBuildOrderObject();
                    tempBuildOrderObject.objectToBuild = "SColonyStation";
                    tempBuildOrderObject.buildPosition = new Vector3(-200000, 0, 10000);

                    tempCondition = new CompBuildOrderObjectCondition();
                    tempCondition.timer = 160;

                    tempBuildOrderObject.conditions.Add(tempCondition);

                    tempBuildOrder.secondaryBuildOrder.Add(tempBuildOrderObject);
                }
                else
                {
                    tempBuildOrderObject = new CompBuildOrderObject();
                    tempBuildOrderObject.objectToBuild = "SColonyStation";
                    tempBuildOrderObject.buildPosition = new Vector3(-200000, 0, 10000);

                    tempCondition = new CompBuildOrderObjectCondition();
                    tempCondition.timer = 120;
                    tempCondition.techLevelRequired = 2;

                    tempBuildOrderObject.conditions.Add(tempCondition);

                    tempBuildOrder.secondaryBuildOrder.Add(tempBuildOrderObject);
                }

                //tier 3
                if (playerAI.difficulty != "easy")
                {
                    tempBuildOrderObject = new CompBuildOrderObject();
                    tempBuildOrderObject.objectToBuild = "Tier3";
                    tempBuildOrderObject.buildPosition = new Vector3(0, 0, 0);
                    tempBuildOrderObject.isContinuing = false;

                    tempCondition = new CompBuildOrderObjectCondition();
                    tempCondition.timer = 420;

                    tempBuildOrderObject.conditions.Add(tempCondition);

                    tempBuildOrder.secondaryBuildOrder.Add(tempBuildOrderObject);
                }
            }

            // Added even when neither faction branch matched.
            buildOrders.Add(tempBuildOrder);
        }

        /// <summary>
        /// Dispatches on the exact typeOfAI string. Any other value makes this a no-op, so neither
        /// composition nor production targets are refreshed.
        /// </summary>
        public void UpdateAI()
        {
            if (playerAI.typeOfAI == "skirmish1")
            {
                UpdateSkirmish1AI();
            }

            if (playerAI.typeOfAI == "system1")
            {
                UpdateSystem1AI();
            }
        }

        /// <summary>
        /// System-mode update. Army strength is pinned at 15 and composition refreshed about once a
        /// second. Unlike the skirmish path it ticks no build-order timers, advances no
        /// timeSinceProductionAdded and never calls UpdateCruiserNodes.
        /// </summary>
        public void UpdateSystem1AI()
        {
            // ElapsedGameTime milliseconds divided by 1000 gives seconds; the d suffix keeps the
            // division in double before the cast to float.
            compositionUpdateTime -= (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000d);

            if (compositionUpdateTime <= 0)
            {
                desiredArmyStrength = 15f;

                if (playerAI.playerData.factionType == "empire")
                {
                    ChooseDesiredArmyComposition();
                }

                if (playerAI.playerData.factionType == "union")
                {
                    ChooseDesiredUArmyComposition();
                }

                compositionUpdateTime = compositionUpdateTimeMax;
            }
            // Runs on every call, not only on refresh ticks, so currentProductionData is rebuilt
            // each time from the latest desiredArmy and unit counts.
            ProduceToMatchDesiredArmy();
        }

        /// <summary>
        /// Skirmish update. It sets army and attack strength from difficulty and how long the
        /// visible system has run, and ticks down every secondary build-order condition. About once
        /// a second it refreshes composition and cruiser upgrades, and on every call it rebuilds
        /// production targets.
        /// </summary>
        public void UpdateSkirmish1AI()
        {
            if (playerAI.difficulty == "easy")
            {
                float systemTime = 0;

                // Time comes from the system the player is viewing. If FindSolarSystemWithIndex
                // returns -1 the time stays 0, so the earliest band applies.
                if (game.FindSolarSystemWithIndex(game.level1.visibleSystem) != -1)
                {
                    systemTime = game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].systemTime;
                }

                // Easy: 7 units before 300 s and 10 after; attack strength 4, then 7.
                if (systemTime < 300)
                {
                    desiredArmyStrength = 7;
                    desiredAttackStrength = 4;
                }
                else
                {
                    desiredArmyStrength = 10;
                    desiredAttackStrength = 7;
                }
            }

            if (playerAI.difficulty == "normal")
            {
                float systemTime = 0;

                if (game.FindSolarSystemWithIndex(game.level1.visibleSystem) != -1)
                {
                    systemTime = game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].systemTime;
                }

                // Normal: 12 units before 300 s, then 20. The 300–600 s band and the later band
                // set the same values.
                if (systemTime < 300)
                {
                    desiredArmyStrength = 12;
                    desiredAttackStrength = 7;
                }
                else if (systemTime < 600)
                {
                    desiredArmyStrength = 20;
                    desiredAttackStrength = 10;
                }
                else
                {
                    desiredArmyStrength = 20;
                    desiredAttackStrength = 10;
                }
            }

            if (playerAI.difficulty == "hard")
            {
                float systemTime = 0;

                if (game.FindSolarSystemWithIndex(game.level1.visibleSystem) != -1)
                {
                    systemTime = game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].systemTime;
                }

                // Hard: 20 units before 300 s, 25 until 600 s, 35 after. At 450 s, for example, it
                // aims for 25 units and attack strength 15. Difficulty strings other than easy,
                // normal and hard leave both strengths at their previous values.
                if (systemTime < 300)
                {
                    desiredArmyStrength = 20;
                    desiredAttackStrength = 10;
                }
                else if (systemTime < 600)
                {
                    desiredArmyStrength = 25;
                    desiredAttackStrength = 15;
                }
                else
                {
                    desiredArmyStrength = 35;
                    desiredAttackStrength = 15;
                }
            }

            // Reference assignments, not copies: from here on, edits to the current priority
            // objects are edits to the default ones.
            currentProductionBuildingPriorities = defaultProductionBuildingPriorities;
            currentProductionPriorities = defaultProductionPriorities;

            // Only the current order's secondary entries tick. Every secondary timer counts from
            // the first update at the same time, so the 240 s MCSModule timer runs alongside the
            // 100 s Tier2 timer rather than after it. Timers keep going below zero;
            // CheckBuildOrderConditions only tests for greater than 0.
            for (int i = 0; i < buildOrders.Count; i++)
            {
                if (buildOrders[i].buildOrderID == currentBuildOrder)
                {
                    //update condition timers
                    for (int ii = 0; ii < buildOrders[i].secondaryBuildOrder.Count; ii++)
                    {
                        for (int iii = 0; iii < buildOrders[i].secondaryBuildOrder[ii].conditions.Count; iii++)
                        {
                            buildOrders[i].secondaryBuildOrder[ii].conditions[iii].timer -= (float)game.time.ElapsedGameTime.TotalMilliseconds / 1000f;
                        }
                    }
                }
            }

            // Advances the spacing timer that gates shipyard additions in UpdateProductionAI.
            timeSinceProductionAdded += (float)game.time.ElapsedGameTime.TotalMilliseconds / 1000f;

            compositionUpdateTime -= (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000d);

            // Refresh block, about once a second of game time: it rebuilds desiredArmy for the
            // faction and re-applies cruiser upgrades. An unrecognized faction leaves desiredArmy
            // as it was.
            if (compositionUpdateTime <= 0)
            {
                if (playerAI.playerData.factionType == "empire")
                {
                    ChooseDesiredArmyComposition();
                }

                if (playerAI.playerData.factionType == "union")
                {
                    ChooseDesiredUArmyComposition();
                }

                compositionUpdateTime = compositionUpdateTimeMax;

                // Cruiser upgrades are re-applied on every refresh; UpgradeSpecificCruiser only
                // considers nodes whose occupied flag is false.
                UpdateCruiserNodes();
            }
            ProduceToMatchDesiredArmy();
        }

        /// <summary>
        /// Applies weapon upgrades to every owned cruiser1 or uCruiser1 with timeInLevel of at
        /// least 5. Each call gives a target point in the ship's local space (+z or -z 100000), an
        /// upgrade type, a node type and a maximum count. Easy empire cruisers, for example, get up
        /// to 4 type-0 nodes nearest +z upgraded with type 1 and up to 4 nearest -z with type 2.
        /// </summary>
        public void UpdateCruiserNodes()
        {
            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "cruiser1" && game.ActiveObjects[tempIndex].timeInLevel >= 5)
                    {
                        if (playerAI.difficulty == "easy")
                        {
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, 100000), 1, 0, 4);
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, -100000), 2, 0, 4);
                        }

                        // Normal gives the nodes nearest +z to types 1 and 2, up to two each, and
                        // up to four nodes nearest -z to type 3.
                        if (playerAI.difficulty == "normal")
                        {
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, 100000), 1, 0, 2);
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, 100000), 2, 0, 2);
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, -100000), 3, 0, 4);
                        }

                        if (playerAI.difficulty == "hard")
                        {
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, 100000), 1, 0, 2);
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, 100000), 2, 0, 2);
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, -100000), 3, 0, 4);
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, 100000), 4, 1, 1);
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, 100000), 9, 2, 1);
                        }
                    }

                    // uCruiser1 follows the same pattern with larger counts, for example up to 5
                    // per side on easy.
                    if (game.ActiveObjects[tempIndex].typeOfObject == "uCruiser1" && game.ActiveObjects[tempIndex].timeInLevel >= 5)
                    {
                        if (playerAI.difficulty == "easy")
                        {
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, 100000), 1, 0, 5);
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, -100000), 2, 0, 5);
                        }

                        if (playerAI.difficulty == "normal")
                        {
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, 100000), 1, 0, 3);
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, 100000), 2, 0, 2);
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, -100000), 3, 0, 5);
                        }

                        if (playerAI.difficulty == "hard")
                        {
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, 100000), 1, 0, 2);
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, 100000), 2, 0, 3);
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, -100000), 3, 0, 5);
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, 100000), 4, 1, 1);
                            UpgradeSpecificCruiser(tempIndex, new Vector3(0, 0, 100000), 9, 2, 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the ship's unoccupied upgrade nodes by distance from upgradePosition, nearest
        /// first, then applies upgradeType to the first upgradeCount nodes whose nodeType matches.
        /// Only upgrade types below 4 are applied. Example: with nodes at local z 90000, 130000 and
        /// -90000 and a target of (0, 0, 100000), the order is 90000 (10000 away), 130000 (30000),
        /// -90000 (190000); an upgradeCount of 2 takes the first two that match.
        /// </summary>
        public void UpgradeSpecificCruiser(int tempIndex, Vector3 upgradePosition, int upgradeType, int nodeType, int upgradeCount)
        {
            List<ShipUpgradeNode> openUpgradeNodes = new List<ShipUpgradeNode>();
            List<ShipUpgradeNode> orderedOpenUpgradeNodes = new List<ShipUpgradeNode>();

            // Only nodes whose occupied flag is false become candidates.
            for (int i = 0; i < game.ActiveObjects[tempIndex].shipUpgradeNodes.Count; i++)
            {
                if (game.ActiveObjects[tempIndex].shipUpgradeNodes[i].occupied == false)
                {
                    openUpgradeNodes.Add(game.ActiveObjects[tempIndex].shipUpgradeNodes[i]);
                }
            }
            // relative is true, so distances below are taken between upgradePosition and each
            // node's offsetPosition, both in the ship's own frame, rather than in world space.
            bool relative = true;

            // Selection sort: each pass moves the closest remaining node into
            // orderedOpenUpgradeNodes, so the loop runs once per free node and ends when the
            // candidate list is empty. Ties keep the earlier node because the comparison is
            // strict.
            while (openUpgradeNodes.Count > 0)
            {
                int tempClosestIndex = -1;
                float tempClosestDistance = -1;
                float tempDistance = 0;

                for (int i = 0; i < openUpgradeNodes.Count; i++)
                {
                    if (relative)
                    {
                        tempDistance = Vector3.Distance(upgradePosition, openUpgradeNodes[i].offsetPosition);
                    }
                    else
                    {
                        tempDistance = Vector3.Distance(game.ActiveObjects[tempIndex].position + upgradePosition, openUpgradeNodes[i].position);
                    }

                    if (tempClosestIndex == -1 || tempDistance < tempClosestDistance)
                    {
                        tempClosestIndex = i;
                        tempClosestDistance = tempDistance;
                    }
                }

                orderedOpenUpgradeNodes.Add(openUpgradeNodes[tempClosestIndex]);
                openUpgradeNodes.RemoveAt(tempClosestIndex);
            }

            int numUpgradesCompleted = 0;

            for (int i = 0; i < orderedOpenUpgradeNodes.Count; i++)
            {
                // occupied is checked again for each pick, and numUpgradesCompleted stops the walk
                // after upgradeCount upgrades.
                if (upgradeType < 4 && orderedOpenUpgradeNodes[i].occupied == false && orderedOpenUpgradeNodes[i].nodeType == nodeType &&
                        numUpgradesCompleted < upgradeCount)
                {
                    // The chosen node and upgrade type are stored on the ship right before
                    // UpgradeWeaponNode is called. The defense-platform arming in
                    // UpdateProductionAI follows the same two-step pattern.
                    game.ActiveObjects[tempIndex].activeUpgradeNode = orderedOpenUpgradeNodes[i];
                    game.ActiveObjects[tempIndex].upgradeWith = upgradeType;
                    game.ActiveObjects[tempIndex].UpgradeWeaponNode();
                    numUpgradesCompleted++;
                }
            }
        }

        /// <summary>
        /// Rebuilds desiredArmy for the empire side. It first decides an effective tech tier, held
        /// at 1 until a frigate shipyard exists or is in production. It then splits the army
        /// between unit types by the enemy's fighter/frigate and anti-fighter/anti-frigate
        /// strengths. Tier 3 adds cruiser1 only when a cruiser shipyard is built or in production.
        /// </summary>
        public void ChooseDesiredArmyComposition()
        {
            desiredArmy.unitTypes.Clear();

            PlayerData tempPlayerData = new PlayerData();
            tempPlayerData = game.level1.getPlayerData(playerAI.owner);

            // A frigate shipyard counts if one is among the player's buildings or its name is in
            // playerUnitsInProduction. For system AIs, a systemTechLevel of 2 or more also counts.
            bool hasFrigateShipyard = false;

            for (int j = 0; j < playerAI.thisPlayerData.playerBuildings.Count; j++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[j]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "frigateShipyard")
                    {
                        hasFrigateShipyard = true;
                    }
                }
            }

            for (int j = 0; j < playerAI.thisPlayerData.playerUnitsInProduction.Count; j++)
            {
                if (playerAI.thisPlayerData.playerUnitsInProduction[j] == "frigateShipyard")
                {
                    hasFrigateShipyard = true;
                }
            }

            if (playerAI.playerData.systemTechLevel >= 2 && playerAI.typeOfAI == "system1")
            {
                hasFrigateShipyard = true;
            }

            // Cruiser shipyard detection follows the same two sources: built buildings and names
            // in playerUnitsInProduction.
            bool hasCruiserShipyard = false;

            for (int j = 0; j < playerAI.thisPlayerData.playerBuildings.Count; j++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[j]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "cruiserShipyard")
                    {
                        hasCruiserShipyard = true;
                    }
                }
            }

            for (int j = 0; j < playerAI.thisPlayerData.playerUnitsInProduction.Count; j++)
            {
                if (playerAI.thisPlayerData.playerUnitsInProduction[j] == "cruiserShipyard" ||
                    (playerAI.playerData.techLevel >= 3 && playerAI.typeOfAI == "system1"))
                {
                    hasCruiserShipyard = true;
                }
            }

            // System AIs use systemTechLevel, others techLevel. Without a frigate shipyard the
            // tier drops to 1 whatever the level, so techLevel 3 with no frigate yard still yields
            // the two-type tier-1 mix.
            int tempTechLevel = 1;

            if (playerAI.typeOfAI == "system1")
            {
                if (tempPlayerData.systemTechLevel == 1 || hasFrigateShipyard == false)
                {
                    tempTechLevel = 1;
                }
                else
                {
                    tempTechLevel = tempPlayerData.systemTechLevel;
                }
            }
            else
            {
                if (tempPlayerData.techLevel == 1 || hasFrigateShipyard == false)
                {
                    tempTechLevel = 1;
                }
                else
                {
                    tempTechLevel = tempPlayerData.techLevel;
                }
            }

            // Tier 1 builds only fighterGroup and heavyFighterGroup, with shares that mirror the
            // enemy's mix. Enemy fighter strength 30 and frigate strength 10 give shares of 0.75
            // and 0.25.
            if (tempTechLevel == 1)
            {
                // create ships

                //fighters vs frigates

                float fighterPercent = 0.5f;
                float frigatePercent = 0.5f;

                // Edge cases: no enemy fighters and no enemy frigates makes the army all
                // fighterGroup; frigates but no fighters make it all heavyFighterGroup. Dividing
                // only when enemyFighterStrength is positive keeps the denominator nonzero as long
                // as strengths are not negative.
                if (playerAI.enemyFighterStrength > 0)
                {
                    frigatePercent = playerAI.enemyFrigateStrength / (playerAI.enemyFighterStrength + playerAI.enemyFrigateStrength);
                    fighterPercent = playerAI.enemyFighterStrength / (playerAI.enemyFighterStrength + playerAI.enemyFrigateStrength);
                }
                else if (playerAI.enemyFrigateStrength == 0)
                {
                    fighterPercent = 1;
                    frigatePercent = 0;
                }
                else
                {
                    fighterPercent = 0;
                    frigatePercent = 1;
                }

                // Same visible-system time as in UpdateSkirmish1AI, defaulting to 0 when the
                // system is not found.
                float systemTime = 0;

                if (game.FindSolarSystemWithIndex(game.level1.visibleSystem) != -1)
                {
                    systemTime = game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].systemTime;
                }

                // Opening overrides: non-easy AIs keep an even split for the first 150 s, and easy
                // skirmish AIs (not system ones) build only fighterGroup for the first 300 s.
                if (playerAI.difficulty != "easy")
                {
                    if (systemTime < 150)
                    {
                        fighterPercent = 0.5f;
                        frigatePercent = 0.5f;
                    }
                }
                if (playerAI.difficulty == "easy")
                {
                    if (systemTime < 300)
                    {
                        if (playerAI.typeOfAI != "system1")
                        {
                            fighterPercent = 1f;
                            frigatePercent = 0f;
                        }
                    }
                }

                // Shares are appended in a fixed order. ProduceToMatchDesiredArmy multiplies each
                // by the number of units still wanted.
                CompDesiredUnitTypePercent tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "fighterGroup";
                tempUnitType.percent = fighterPercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "heavyFighterGroup";
                tempUnitType.percent = frigatePercent;

                desiredArmy.unitTypes.Add(tempUnitType);
            }
            else if (tempTechLevel == 2)
            {
                // create ships

                //fighters vs frigates

                float fighterMissilePercent = 0.25f;
                float fighterEnergyPercent = 0.25f;
                float frigateMissilePercent = 0.25f;
                float frigateEnergyPercent = 0.25f;
                float fighterPercent = 1.0f;

                // Tier 2 splits twice. missilePercent is the enemy's fighter share, or 1 when the
                // enemy has no frigates. antiShipPercent is the enemy's anti-fighter share, or 1
                // when it has no anti-frigate strength. energyPercent is 1 minus antiShipPercent.
                if (playerAI.enemyFrigateStrength > 0)
                {
                    fighterPercent = playerAI.enemyFighterStrength / (playerAI.enemyFighterStrength + playerAI.enemyFrigateStrength);
                }
                else
                {
                    fighterPercent = 1.0f;
                }

                float antiShipPercent = 1;
                if (playerAI.enemyAntiFrigateStrength > 0)
                {
                    antiShipPercent = playerAI.enemyAntiFighterStrength / (playerAI.enemyAntiFighterStrength + playerAI.enemyAntiFrigateStrength);
                }
                else
                {
                    antiShipPercent = 1.0f;
                }

                float energyPercent = 1.0f - antiShipPercent;
                float missilePercent = fighterPercent;

                // Four products that always sum to 1. Example: enemy fighters 20 and frigates 20
                // give missile 0.5; anti-fighter 10 and anti-frigate 30 give antiShip 0.25 and
                // energy 0.75. Shares are then fighterGroup 0.375, heavyFighterGroup 0.375,
                // frigate1Group 0.125, frigate4Group 0.125. With no enemy anti-frigate strength,
                // energy is 0 and both fighter types get nothing.
                fighterMissilePercent = energyPercent * missilePercent;
                fighterEnergyPercent = energyPercent * (1 - missilePercent);
                frigateMissilePercent = (1 - energyPercent) * missilePercent;
                frigateEnergyPercent = (1 - energyPercent) * (1 - missilePercent);

                CompDesiredUnitTypePercent tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "fighterGroup";
                tempUnitType.percent = fighterMissilePercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "heavyFighterGroup";
                tempUnitType.percent = fighterEnergyPercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "frigate1Group";
                tempUnitType.percent = frigateMissilePercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "frigate4Group";
                tempUnitType.percent = frigateEnergyPercent;

                desiredArmy.unitTypes.Add(tempUnitType);
            }
            else if (tempTechLevel >= 3)
            {
                // create ships

                //fighters vs frigates

                float fighterMissilePercent = 0.25f;
                float fighterEnergyPercent = 0.25f;
                float frigateMissilePercent = 0.25f;
                float frigateEnergyPercent = 0.25f;
                float fighterPercent = 1.0f;

                // Tier 3 and above repeat the tier-2 split unchanged.
                if (playerAI.enemyFrigateStrength > 0)
                {
                    fighterPercent = playerAI.enemyFighterStrength / (playerAI.enemyFighterStrength + playerAI.enemyFrigateStrength);
                }
                else
                {
                    fighterPercent = 1.0f;
                }

                float antiShipPercent = 1;
                if (playerAI.enemyAntiFrigateStrength > 0)
                {
                    antiShipPercent = playerAI.enemyAntiFighterStrength / (playerAI.enemyAntiFighterStrength + playerAI.enemyAntiFrigateStrength);
                }
                else
                {
                    antiShipPercent = 1.0f;
                }

                float energyPercent = 1.0f - antiShipPercent;
                float missilePercent = fighterPercent;

                fighterMissilePercent = energyPercent * missilePercent;
                fighterEnergyPercent = energyPercent * (1 - missilePercent);
                frigateMissilePercent = (1 - energyPercent) * missilePercent;
                frigateEnergyPercent = (1 - energyPercent) * (1 - missilePercent);

                CompDesiredUnitTypePercent tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "fighterGroup";
                tempUnitType.percent = fighterMissilePercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "heavyFighterGroup";
                tempUnitType.percent = fighterEnergyPercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "frigate1Group";
                tempUnitType.percent = frigateMissilePercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "frigate4Group";
                tempUnitType.percent = frigateEnergyPercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                // The cruiser share is half of the two frigate shares together and is added on
                // top, so shares then total more than 1. In the tier-2 example, 0.125 + 0.125
                // gives cruiser1 a share of 0.125 and a total of 1.125.
                if (hasCruiserShipyard)
                {
                    tempUnitType = new CompDesiredUnitTypePercent();
                    tempUnitType.type = "cruiser1";
                    tempUnitType.percent = (frigateEnergyPercent + frigateMissilePercent) * 0.5f;

                    desiredArmy.unitTypes.Add(tempUnitType);
                }
            }
        }

        /// <summary>
        /// Union counterpart of ChooseDesiredArmyComposition with the same tier and share
        /// arithmetic. It looks for SFrigateShipyard and SCruiserShipyard and writes UFighterGroup,
        /// UHeavyFighterGroup, frigate1GroupU, frigate4GroupU and uCruiser1.
        /// </summary>
        public void ChooseDesiredUArmyComposition()
        {
            desiredArmy.unitTypes.Clear();

            PlayerData tempPlayerData = new PlayerData();
            tempPlayerData = game.level1.getPlayerData(playerAI.owner);

            bool hasFrigateShipyard = false;

            for (int j = 0; j < playerAI.thisPlayerData.playerBuildings.Count; j++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[j]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "SFrigateShipyard")
                    {
                        hasFrigateShipyard = true;
                    }
                }
            }

            // Besides a queued SFrigateShipyard name, a system AI with playerData.techLevel of 2
            // or more also counts as having a frigate shipyard.
            for (int j = 0; j < playerAI.thisPlayerData.playerUnitsInProduction.Count; j++)
            {
                if (playerAI.thisPlayerData.playerUnitsInProduction[j] == "SFrigateShipyard" || 
                    (playerAI.playerData.techLevel >= 2 && playerAI.typeOfAI == "system1"))
                {
                    hasFrigateShipyard = true;
                }
            }
            
            if (playerAI.playerData.systemTechLevel >= 2 && playerAI.typeOfAI == "system1")
            {
                hasFrigateShipyard = true;
            }

            bool hasCruiserShipyard = false;

            for (int j = 0; j < playerAI.thisPlayerData.playerBuildings.Count; j++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[j]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "SCruiserShipyard")
                    {
                        hasCruiserShipyard = true;
                    }
                }
            }

            for (int j = 0; j < playerAI.thisPlayerData.playerUnitsInProduction.Count; j++)
            {
                if (playerAI.thisPlayerData.playerUnitsInProduction[j] == "SCruiserShipyard" ||
                    (playerAI.playerData.techLevel >= 3 && playerAI.typeOfAI == "system1"))
                {
                    hasCruiserShipyard = true;
                }
            }

            int tempTechLevel = 1;

            if (playerAI.typeOfAI == "system1")
            {
                if (tempPlayerData.systemTechLevel == 1 || hasFrigateShipyard == false)
                {
                    tempTechLevel = 1;
                }
                else
                {
                    tempTechLevel = tempPlayerData.systemTechLevel;
                }
            }
            else
            {
                if (tempPlayerData.techLevel == 1 || hasFrigateShipyard == false)
                {
                    tempTechLevel = 1;
                }
                else
                {
                    tempTechLevel = tempPlayerData.techLevel;
                }
            }

            // Same tier-1 split and opening overrides as the empire version, written under the
            // union fighter type names.
            if (tempTechLevel == 1)
            {
                // create ships

                //fighters vs frigates

                float fighterPercent = 0.5f;
                float frigatePercent = 0.5f;

                if (playerAI.enemyFighterStrength > 0)
                {
                    frigatePercent = playerAI.enemyFrigateStrength / (playerAI.enemyFighterStrength + playerAI.enemyFrigateStrength);
                    fighterPercent = playerAI.enemyFighterStrength / (playerAI.enemyFighterStrength + playerAI.enemyFrigateStrength);
                }
                else if (playerAI.enemyFrigateStrength == 0)
                {
                    fighterPercent = 1;
                    frigatePercent = 0;
                }
                else
                {
                    fighterPercent = 0;
                    frigatePercent = 1;
                }

                float systemTime = 0;

                if (game.FindSolarSystemWithIndex(game.level1.visibleSystem) != -1)
                {
                    systemTime = game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].systemTime;
                }

                if (playerAI.difficulty != "easy")
                {
                    if (systemTime < 150)
                    {
                        fighterPercent = 0.5f;
                        frigatePercent = 0.5f;
                    }
                }
                if (playerAI.difficulty == "easy")
                {
                    if (systemTime < 300)
                    {
                        if (playerAI.typeOfAI != "system1")
                        {
                            fighterPercent = 1f;
                            frigatePercent = 0f;
                        }
                    }
                }

                CompDesiredUnitTypePercent tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "UFighterGroup";
                tempUnitType.percent = fighterPercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "UHeavyFighterGroup";
                tempUnitType.percent = frigatePercent;

                desiredArmy.unitTypes.Add(tempUnitType);
            }
            else if (tempTechLevel == 2)
            {
                // create ships

                //fighters vs frigates

                float fighterMissilePercent = 0.25f;
                float fighterEnergyPercent = 0.25f;
                float frigateMissilePercent = 0.25f;
                float frigateEnergyPercent = 0.25f;
                float fighterPercent = 1.0f;

                if (playerAI.enemyFrigateStrength > 0)
                {
                    fighterPercent = playerAI.enemyFighterStrength / (playerAI.enemyFighterStrength + playerAI.enemyFrigateStrength);
                }
                else
                {
                    fighterPercent = 1.0f;
                }

                float antiShipPercent = 1;
                if (playerAI.enemyAntiFrigateStrength > 0)
                {
                    antiShipPercent = playerAI.enemyAntiFighterStrength / (playerAI.enemyAntiFighterStrength + playerAI.enemyAntiFrigateStrength);
                }
                else
                {
                    antiShipPercent = 1.0f;
                }

                // Same four-way products as the empire tier-2 branch, summing to 1.
                float energyPercent = 1.0f - antiShipPercent;
                float missilePercent = fighterPercent;

                fighterMissilePercent = energyPercent * missilePercent;
                fighterEnergyPercent = energyPercent * (1 - missilePercent);
                frigateMissilePercent = (1 - energyPercent) * missilePercent;
                frigateEnergyPercent = (1 - energyPercent) * (1 - missilePercent);

                CompDesiredUnitTypePercent tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "UFighterGroup";
                tempUnitType.percent = fighterMissilePercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "UHeavyFighterGroup";
                tempUnitType.percent = fighterEnergyPercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "frigate1GroupU";
                tempUnitType.percent = frigateMissilePercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "frigate4GroupU";
                tempUnitType.percent = frigateEnergyPercent;

                desiredArmy.unitTypes.Add(tempUnitType);
            }
            else if (tempTechLevel >= 3)
            {
                // create ships

                //fighters vs frigates

                float fighterMissilePercent = 0.25f;
                float fighterEnergyPercent = 0.25f;
                float frigateMissilePercent = 0.25f;
                float frigateEnergyPercent = 0.25f;
                float fighterPercent = 1.0f;

                if (playerAI.enemyFrigateStrength > 0)
                {
                    fighterPercent = playerAI.enemyFighterStrength / (playerAI.enemyFighterStrength + playerAI.enemyFrigateStrength);
                }
                else
                {
                    fighterPercent = 1.0f;
                }
                float antiShipPercent = 1;
                if (playerAI.enemyAntiFrigateStrength > 0)
                {
                    antiShipPercent = playerAI.enemyAntiFighterStrength / (playerAI.enemyAntiFighterStrength + playerAI.enemyAntiFrigateStrength);
                }
                else
                {
                    antiShipPercent = 1.0f;
                }

                float energyPercent = 1.0f - antiShipPercent;
                float missilePercent = fighterPercent;

                fighterMissilePercent = energyPercent * missilePercent;
                fighterEnergyPercent = energyPercent * (1 - missilePercent);
                frigateMissilePercent = (1 - energyPercent) * missilePercent;
                frigateEnergyPercent = (1 - energyPercent) * (1 - missilePercent);

                CompDesiredUnitTypePercent tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "UFighterGroup";
                tempUnitType.percent = fighterMissilePercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "UHeavyFighterGroup";
                tempUnitType.percent = fighterEnergyPercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "frigate1GroupU";
                tempUnitType.percent = frigateMissilePercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                tempUnitType = new CompDesiredUnitTypePercent();
                tempUnitType.type = "frigate4GroupU";
                tempUnitType.percent = frigateEnergyPercent;

                desiredArmy.unitTypes.Add(tempUnitType);

                // uCruiser1 share is half the two frigate shares, added on top as on the empire
                // side.
                if (hasCruiserShipyard)
                {
                    tempUnitType = new CompDesiredUnitTypePercent();
                    tempUnitType.type = "uCruiser1";
                    tempUnitType.percent = (frigateEnergyPercent + frigateMissilePercent) * 0.5f;

                    desiredArmy.unitTypes.Add(tempUnitType);
                }
            }
        }

        /// <summary>
        /// Rebuilds currentProductionData from scratch in this order: pending cruiser-shipyard
        /// requests, one entry per desiredArmy type sized by its share of the units still wanted,
        /// harvesters at three per refinery, and at most one colonyShip1 and one colonyShip4
        /// request. The number fields are shares of the shortfall left after subtracting existing
        /// units. The structure methods later compare them with existing plus in-production counts.
        /// </summary>
        public void ProduceToMatchDesiredArmy()
        {
            //reset production data
            currentProductionData.Clear();

            // Pending platform and command ship requests are added first, walking from the last
            // request to the first.
            for (int i = currentUCruiserProductionData.Count - 1; i >= 0; i--)
            {
                currentProductionData.Add(currentUCruiserProductionData[i]);
            }

            // Skirmish starting point: desiredArmyStrength truncated, for example 20 for a normal
            // AI past 300 s.
            int desiredProductionAmount = (int)desiredArmyStrength;

            // System AIs instead count units of desired types, including those inside fleets, and
            // aim for that count plus 15 (system time under 60 s) or plus 20. The subtraction pass
            // below removes the same units again, so the amount left is 15 or 20 whenever the
            // system is found. Example: 8 units at 90 s gives 28, minus 8, which is 20.
            if (playerAI.typeOfAI == "system1")
            {
                int numUnitsAccountedFor = 0;

                for (int j = 0; j < playerAI.thisPlayerData.playerUnits.Count; j++)
                {
                    int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[j]);

                    if (tempIndex != -1)
                    {
                        if (game.ActiveObjects[tempIndex].typeOfObject == "fleet")
                        {
                            for (int jj = 0; jj < game.ActiveObjects[tempIndex].containedObjectIDs.Count; jj++)
                            {
                                int tempIndex2 = game.FindObjectWithIndex(game.ActiveObjects[tempIndex].containedObjectIDs[jj]);

                                if (tempIndex2 != -1)
                                {
                                    for (int jjj = 0; jjj < desiredArmy.unitTypes.Count; jjj++)
                                    {
                                        if (game.ActiveObjects[tempIndex2].typeOfObject == desiredArmy.unitTypes[jjj].type)
                                        {
                                            numUnitsAccountedFor++;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int jj = 0; jj < desiredArmy.unitTypes.Count; jj++)
                            {
                                if (game.ActiveObjects[tempIndex].typeOfObject == desiredArmy.unitTypes[jj].type)
                                {
                                    numUnitsAccountedFor++;
                                }
                            }
                        }
                    }
                }

                int systemIndex = game.FindSolarSystemWithIndex(playerAI.systemID);
                if (systemIndex != -1)
                {
                    if (game.level1.solarSystems[systemIndex].systemTime < 60)
                    {
                        desiredProductionAmount = numUnitsAccountedFor + 15;
                    }
                    else
                    {
                        desiredProductionAmount = numUnitsAccountedFor + 20;
                    }
                }
            }

            // Subtracts one per owned unit whose type is in desiredArmy, looking inside fleets
            // through containedObjectIDs. Strength 20 with 6 matching units leaves 14.
            for (int j = 0; j < playerAI.thisPlayerData.playerUnits.Count; j++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[j]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "fleet")
                    {
                        for (int jj = 0; jj < game.ActiveObjects[tempIndex].containedObjectIDs.Count; jj++)
                        {
                            int tempIndex2 = game.FindObjectWithIndex(game.ActiveObjects[tempIndex].containedObjectIDs[jj]);

                            if (tempIndex2 != -1)
                            {
                                for (int jjj = 0; jjj < desiredArmy.unitTypes.Count; jjj++)
                                {
                                    if (game.ActiveObjects[tempIndex2].typeOfObject == desiredArmy.unitTypes[jjj].type)
                                    {
                                        desiredProductionAmount--;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int jj = 0; jj < desiredArmy.unitTypes.Count; jj++)
                        {
                            if (game.ActiveObjects[tempIndex].typeOfObject == desiredArmy.unitTypes[jj].type)
                            {
                                desiredProductionAmount--;
                            }
                        }
                    }
                }
            }

            // Clamped, so a surplus army produces zero targets rather than negative ones.
            if (desiredProductionAmount < 0)
            {
                desiredProductionAmount = 0;
            }

            //production for basic military units
            for (int j = 0; j < desiredArmy.unitTypes.Count; j++)
            {
                // Truncation: with 14 units wanted and a share of 0.375, 5.25 becomes 5. Small
                // shares of small totals become 0, and the per-type numbers can add up to less
                // than the total.
                int tempDesiredAmount = (int)(desiredArmy.unitTypes[j].percent * desiredProductionAmount);

                CompCurrentProductionData tempEmpireCPD = new CompCurrentProductionData();
                tempEmpireCPD.type = desiredArmy.unitTypes[j].type;
                tempEmpireCPD.number = tempDesiredAmount;
                currentProductionData.Add(tempEmpireCPD);
            }

            //add harvester production
            int refCount = 0;

            // Refineries of both names count.
            for (int j = 0; j < playerAI.thisPlayerData.playerBuildings.Count; j++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[j]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "refinery" ||
                        game.ActiveObjects[tempIndex].typeOfObject == "SRefinery")
                    {
                        refCount++;
                    }
                }
            }

            // Harvesters are requested at three per refinery, so 2 refineries give a target of 6;
            // with no refinery no harvester entry is added at all.
            if (refCount > 0)
            {
                if (playerAI.playerData.factionType == "empire")
                {
                    CompCurrentProductionData tempEmpireCPD = new CompCurrentProductionData();
                    tempEmpireCPD.type = "harvester";
                    tempEmpireCPD.number = refCount * 3;
                    currentProductionData.Add(tempEmpireCPD);
                }

                if (playerAI.playerData.factionType == "union")
                {
                    CompCurrentProductionData tempUECPD = new CompCurrentProductionData();
                    tempUECPD.type = "UHarvester";
                    tempUECPD.number = refCount * 3;
                    currentProductionData.Add(tempUECPD);
                }
            }

            //add colony ships
            int colonyStnCount = 0;

            // Colony stations of both names are counted among the player's buildings; requests
            // below are made only when at least one exists.
            for (int j = 0; j < playerAI.thisPlayerData.playerBuildings.Count; j++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[j]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "colonyStation" ||
                        game.ActiveObjects[tempIndex].typeOfObject == "SColonyStation")
                    {
                        colonyStnCount++;
                    }
                }
            }

            int colonyShip1Count = 0;
            int colonyShip1ProdCount = 0;
            int colonyShip2Count = 0;
            int colonyShip2ProdCount = 0;
            int colonyShip3Count = 0;
            int colonyShip3ProdCount = 0;
            int colonyShip4Count = 0;
            int colonyShip4ProdCount = 0;
            int mineCount = 0;
            int atmosphereFactoryCount = 0;
            int planetCannonCount = 0;
            int tradeStationCount = 0;

            // Counts colony ships and the related structures among the player's units. Each type
            // is matched together with its alternate name (UColonyShip1, mineU and so on).
            for (int j = 0; j < playerAI.thisPlayerData.playerUnits.Count; j++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[j]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "colonyShip1" ||
                        game.ActiveObjects[tempIndex].typeOfObject == "UColonyShip1")
                    {
                        colonyShip1Count++;
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "mine" ||
                        game.ActiveObjects[tempIndex].typeOfObject == "mineU")
                    {
                        mineCount++;
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "colonyShip2" ||
                        game.ActiveObjects[tempIndex].typeOfObject == "UColonyShip2")
                    {
                        colonyShip2Count++;
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "atmosphereFactory" ||
                        game.ActiveObjects[tempIndex].typeOfObject == "atmosphereFactoryU")
                    {
                        atmosphereFactoryCount++;
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "colonyShip3" ||
                        game.ActiveObjects[tempIndex].typeOfObject == "UColonyShip3")
                    {
                        colonyShip3Count++;
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "planetCannon" ||
                        game.ActiveObjects[tempIndex].typeOfObject == "planetCannonU")
                    {
                        planetCannonCount++;
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "colonyShip4" ||
                        game.ActiveObjects[tempIndex].typeOfObject == "UColonyShip4")
                    {
                        colonyShip4Count++;
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "tradeStation" ||
                        game.ActiveObjects[tempIndex].typeOfObject == "tradeStationU")
                    {
                        tradeStationCount++;
                    }
                }
            }

            // Counts colony ships already queued at colony stations found in playerUnits. Each
            // station's buildingQueue is read through a cast to ModuleColonyStation or
            // SModuleColonyStation, chosen by typeOfObject.
            for (int j = 0; j < playerAI.thisPlayerData.playerUnits.Count; j++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[j]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "colonyStation")
                    {
                        ModuleColonyStation tempColonyStation = (ModuleColonyStation)game.ActiveObjects[tempIndex];

                        for (int jj = 0; jj < tempColonyStation.buildingQueue.Count; jj++)
                        {
                            if (tempColonyStation.buildingQueue[jj].objectType == "colonyShip1" ||
                                tempColonyStation.buildingQueue[jj].objectType == "UColonyShip1")
                            {
                                colonyShip1ProdCount++;
                            }
                            if (tempColonyStation.buildingQueue[jj].objectType == "colonyShip2" ||
                                tempColonyStation.buildingQueue[jj].objectType == "UColonyShip2")
                            {
                                colonyShip2ProdCount++;
                            }
                            if (tempColonyStation.buildingQueue[jj].objectType == "colonyShip3" ||
                                tempColonyStation.buildingQueue[jj].objectType == "UColonyShip3")
                            {
                                colonyShip3ProdCount++;
                            }
                            if (tempColonyStation.buildingQueue[jj].objectType == "colonyShip4" ||
                                tempColonyStation.buildingQueue[jj].objectType == "UColonyShip4")
                            {
                                colonyShip4ProdCount++;
                            }
                        }
                    }
                    if (game.ActiveObjects[tempIndex].typeOfObject == "SColonyStation")
                    {
                        SModuleColonyStation tempColonyStation = (SModuleColonyStation)game.ActiveObjects[tempIndex];

                        for (int jj = 0; jj < tempColonyStation.buildingQueue.Count; jj++)
                        {
                            if (tempColonyStation.buildingQueue[jj].objectType == "colonyShip1" ||
                                tempColonyStation.buildingQueue[jj].objectType == "UColonyShip1")
                            {
                                colonyShip1ProdCount++;
                            }
                            if (tempColonyStation.buildingQueue[jj].objectType == "colonyShip2" ||
                                tempColonyStation.buildingQueue[jj].objectType == "UColonyShip2")
                            {
                                colonyShip2ProdCount++;
                            }
                            if (tempColonyStation.buildingQueue[jj].objectType == "colonyShip3" ||
                                tempColonyStation.buildingQueue[jj].objectType == "UColonyShip3")
                            {
                                colonyShip3ProdCount++;
                            }
                            if (tempColonyStation.buildingQueue[jj].objectType == "colonyShip4" ||
                                tempColonyStation.buildingQueue[jj].objectType == "UColonyShip4")
                            {
                                colonyShip4ProdCount++;
                            }
                        }
                    }
                }
            }

            int numCSNeeded = 0;
            int numColonyTarget = 0;

            // One colonyShip1 is wanted whenever the map has any moon at all.
            if (playerAI.mapData.moonList.Count > 0)
            {
                numCSNeeded = 1;
            }
            // A colonyShip1 is requested only when a colony station exists and colonyShip1 units,
            // mines and queued colonyShip1s together fall short of that one. A single mine
            // therefore satisfies it.
            if (colonyStnCount > 0 && colonyShip1Count + mineCount + colonyShip1ProdCount < numCSNeeded)
            {
                if (playerAI.playerData.factionType == "empire")
                {
                    CompCurrentProductionData tempEmpireCPD = new CompCurrentProductionData();
                    tempEmpireCPD.type = "colonyShip1";
                    tempEmpireCPD.number = 1;
                    currentProductionData.Add(tempEmpireCPD);
                }

                if (playerAI.playerData.factionType == "union")
                {
                    CompCurrentProductionData tempUECPD = new CompCurrentProductionData();
                    tempUECPD.type = "UColonyShip1";
                    tempUECPD.number = 1;
                    currentProductionData.Add(tempUECPD);
                }
            }

            // Moons are divided among this player and the others with integer division: 7 moons
            // and 2 other players give 7 / 3 = 2. With otherPlayersData empty the divisor is 1.
            numColonyTarget = playerAI.mapData.moonList.Count / (playerAI.otherPlayersData.Count + 1);
            // A colonyShip4 is requested while trade stations, colonyShip4 units and queued
            // colonyShip4s together are below that target. Each request is for one ship.
            if (colonyStnCount > 0 && tradeStationCount + colonyShip4Count + colonyShip4ProdCount < numColonyTarget)
            {
                if (playerAI.playerData.factionType == "empire")
                {
                    CompCurrentProductionData tempEmpireCPD = new CompCurrentProductionData();
                    tempEmpireCPD.type = "colonyShip4";
                    tempEmpireCPD.number = 1;
                    currentProductionData.Add(tempEmpireCPD);
                }

                if (playerAI.playerData.factionType == "union")
                {
                    CompCurrentProductionData tempUECPD = new CompCurrentProductionData();
                    tempUECPD.type = "UColonyShip4";
                    tempUECPD.number = 1;
                    currentProductionData.Add(tempUECPD);
                }
            }
        }

        /// <summary>
        /// Returns true only when every requirement of one condition holds: timer at or below 0,
        /// the owner's techLevel at least techLevelRequired, metal at least hasAmountOre and
        /// credits at least hasAmountCredits. The timer is tested first, so no player data is
        /// fetched while it is still running.
        /// </summary>
        public bool CheckBuildOrderConditions(CompBuildOrderObjectCondition buildOrderCondition)
        {
            if (buildOrderCondition.timer > 0)
            {
                return false;
            }

            PlayerData tempPlayerData = new PlayerData();
            tempPlayerData = game.level1.getPlayerData(playerAI.owner);

            if (buildOrderCondition.techLevelRequired > tempPlayerData.techLevel)
            {
                return false;
            }
            // hasAmountOre is compared with the player's metal field.
            if (tempPlayerData.metal < buildOrderCondition.hasAmountOre)
            {
                return false;
            }
            if (tempPlayerData.credits < buildOrderCondition.hasAmountCredits)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Drives one command center through the current build order. Returns true if it handed the
        /// center a new build target (objectToBuild, cursorPos and buildAI set). Steps: register
        /// the building in progress, close refinery entries at maxRefs, start the first open entry,
        /// promote secondary entries once none is open, top up power, then re-issue a completed
        /// continuing entry that has fallen short. UpdateProductionAI skips later command centers
        /// in the same update once one returns true.
        /// </summary>
        public bool UpdateCommandCenterAI(CommandCenter commandCenter)
        {
            bool result = false;

            // A structure this center is building, other than another CommandCenter, is added to
            // playerBuildingsInProduction. The duplicate scan keeps repeated calls from adding the
            // same id twice; UpdateProductionAI drops it when it is finished.
            if (commandCenter.buildingBeingBuilt != null &&
                commandCenter.buildingBeingBuilt.typeOfObject != "CommandCenter" &&
                commandCenter.buildingBeingBuilt.percentBuilt < 100)
            {
                bool foundObject = false;

                for (int i = 0; i < playerAI.thisPlayerData.playerBuildingsInProduction.Count; i++)
                {
                    if (playerAI.thisPlayerData.playerBuildingsInProduction[i] == commandCenter.buildingBeingBuilt.id)
                    {
                        foundObject = true;
                    }
                }

                if (foundObject == false)
                {
                    playerAI.thisPlayerData.playerBuildingsInProduction.Add(commandCenter.buildingBeingBuilt.id);
                }
            }

            for (int i = 0; i < buildOrders.Count; i++)
            {
                if (buildOrders[i].buildOrderID == currentBuildOrder)
                {
                    // Becomes false as soon as any initial entry is still open, so secondary
                    // entries are promoted only once every initial entry is completed.
                    bool placeSecondaryBuildOrders = true;

                    // numBuiltThisUpdate is zeroed at the start of each call, so the per-entry
                    // limit starts fresh every time.
                    for (int ii = 0; ii < buildOrders[i].initialBuildOrder.Count; ii++)
                    {
                        buildOrders[i].initialBuildOrder[ii].numBuiltThisUpdate = 0;
                    }

                    // tempMaxRefs records whether the player already owns maxRefs refineries. If
                    // so, every refinery entry is marked completed, and the maintenance pass below
                    // stops counting empire refinery entries. The refinery count is redone for
                    // each entry and gives the same result each time.
                    bool tempMaxRefs = false;

                    for (int ii = 0; ii < buildOrders[i].initialBuildOrder.Count; ii++)
                    {
                        int tempNumRefineries = 0;

                        for (int iii = 0; iii < playerAI.thisPlayerData.playerBuildings.Count; iii++)
                        {
                            int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[iii]);

                            if (tempIndex != -1)
                            {
                                if (game.ActiveObjects[tempIndex].typeOfObject == "refinery" ||
                                    game.ActiveObjects[tempIndex].typeOfObject == "SRefinery")
                                {
                                    tempNumRefineries++;
                                }
                            }
                        }
                        if (tempNumRefineries >= maxRefs)
                        {
                            tempMaxRefs = true;
                            if (buildOrders[i].initialBuildOrder[ii].objectToBuild == "refinery" ||
                                buildOrders[i].initialBuildOrder[ii].objectToBuild == "SRefinery")
                            {
                                buildOrders[i].initialBuildOrder[ii].completed = true;
                            }
                        }
                    }

                    for (int ii = 0; ii < buildOrders[i].initialBuildOrder.Count; ii++)
                    {
                        // The loop ends at the first open entry that actually starts something. An
                        // entry that cannot start lets later open entries be tried, although a
                        // center that was just given a reactor target fails their idle check.
                        if (buildOrders[i].initialBuildOrder[ii].completed == false)
                        {
                            bool tempSpawned = false;

                            placeSecondaryBuildOrders = false;

                            // The center must be idle: empty buildingQueue, zero buildingCooldown,
                            // and neither buildAI nor buildAI2 set. An entry with a negative
                            // priority, set by the defensive override in UpdateProductionAI, is
                            // held back here.
                            if (commandCenter.buildingQueue.Count == 0 && commandCenter.buildingCooldown == 0 && commandCenter.buildAI == false &&
                                commandCenter.buildAI2 == false && buildOrders[i].initialBuildOrder[ii].priority >= 0)
                            {
                                if (buildOrders[i].initialBuildOrder[ii].numBuiltThisUpdate == 0 || buildOrders[i].initialBuildOrder[ii].buildAtEachBase == true)
                                {
                                    // Tier2 needs techLevel 1 or more. At 2 or above the entry
                                    // completes at once; otherwise the player tech named "T2" gets
                                    // currentTime reset and isResearching set. If no tech has that
                                    // name, the entry stays open and is retried on the next call.
                                    if (buildOrders[i].initialBuildOrder[ii].objectToBuild == "Tier2")
                                    {
                                        PlayerData tempPlayerData = commandCenter.game.level1.getPlayerData(commandCenter.owner);

                                        if (tempPlayerData.techLevel >= 1)
                                        {
                                            if (tempPlayerData.techLevel >= 2)
                                            {
                                                tempSpawned = true;
                                            }
                                            else
                                            {
                                                for (int t = 0; t < tempPlayerData.playerTechs.Count; t++)
                                                {
                                                    if (tempPlayerData.playerTechs[t].name == "T2")
                                                    {
                                                        tempPlayerData.playerTechs[t].currentTime = 0;
                                                        tempPlayerData.playerTechs[t].isResearching = true;
                                                        tempSpawned = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (buildOrders[i].initialBuildOrder[ii].objectToBuild == "Tier3")
                                    {
                                        // Tier3 and Tier4 follow the Tier2 pattern one level up:
                                        // the previous level is required, the entry completes if
                                        // the level is already reached, otherwise "T3" or "T4"
                                        // research is started.
                                        PlayerData tempPlayerData = commandCenter.game.level1.getPlayerData(commandCenter.owner);

                                        if (tempPlayerData.techLevel >= 2)
                                        {
                                            if (tempPlayerData.techLevel >= 3)
                                            {
                                                tempSpawned = true;
                                            }
                                            else
                                            {
                                                for (int t = 0; t < tempPlayerData.playerTechs.Count; t++)
                                                {
                                                    if (tempPlayerData.playerTechs[t].name == "T3")
                                                    {
                                                        tempPlayerData.playerTechs[t].currentTime = 0;
                                                        tempPlayerData.playerTechs[t].isResearching = true;
                                                        tempSpawned = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (buildOrders[i].initialBuildOrder[ii].objectToBuild == "Tier4")
                                    {
                                        PlayerData tempPlayerData = commandCenter.game.level1.getPlayerData(commandCenter.owner);

                                        if (tempPlayerData.techLevel >= 3)
                                        {
                                            if (tempPlayerData.techLevel >= 4)
                                            {
                                                tempSpawned = true;
                                            }
                                            else
                                            {
                                                for (int t = 0; t < tempPlayerData.playerTechs.Count; t++)
                                                {
                                                    if (tempPlayerData.playerTechs[t].name == "T4")
                                                    {
                                                        tempPlayerData.playerTechs[t].currentTime = 0;
                                                        tempPlayerData.playerTechs[t].isResearching = true;
                                                        tempSpawned = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //check power level
                                        bool tempPowerFine = CheckForCCPower(commandCenter, buildOrders[i].initialBuildOrder[ii].objectToBuild);

                                        // Structures need power headroom from CheckForCCPower.
                                        // With enough power, the entry's type, offset and rotation
                                        // become the center's build target. Without it, a reactor
                                        // is targeted 10000 units along +z instead and the entry
                                        // stays open, to be tried again on a later call.
                                        if (tempPowerFine)
                                        {
                                            commandCenter.objectToBuild = buildOrders[i].initialBuildOrder[ii].objectToBuild;
                                            commandCenter.objectToBuildChanged = true;
                                            commandCenter.cursorPos = commandCenter.position + buildOrders[i].initialBuildOrder[ii].buildPosition;
                                            commandCenter.ghostRotation = buildOrders[i].initialBuildOrder[ii].buildingRotation;
                                            commandCenter.buildAI = true;
                                            tempSpawned = true;
                                            result = true;
                                        }
                                        else
                                        {
                                            commandCenter.objectToBuild = "reactor";
                                            commandCenter.objectToBuildChanged = true;
                                            commandCenter.cursorPos = commandCenter.position + new Vector3(0, 0, 10000);
                                            commandCenter.buildAI = true;
                                            result = true;
                                        }
                                    }

                                    // numBuiltThisUpdate and completed change only when something
                                    // started. Starting research, or finding the tier already
                                    // reached, counts as started.
                                    if (tempSpawned)
                                    {
                                        buildOrders[i].initialBuildOrder[ii].numBuiltThisUpdate++;
                                    }
                                }

                                if (tempSpawned)
                                {
                                    buildOrders[i].initialBuildOrder[ii].completed = true;
                                }
                            }

                            //end update if we have not yet started this preprogrammed build order
                            //but initiate it
                            if (tempSpawned)
                            {
                                // Setting ii to Count ends the loop after the first entry that
                                // started.
                                ii = buildOrders[i].initialBuildOrder.Count;
                            }
                        }
                    }

                    // Promotion happens only when no initial entry was open during this call.
                    if (placeSecondaryBuildOrders)
                    {
                        // Walks backwards so RemoveAt does not shift entries not yet visited. An
                        // entry passes only if all its conditions pass, and one with no conditions
                        // passes at once. Promoted entries are appended, so they start after
                        // everything already on the initial list.
                        for (int ii = buildOrders[i].secondaryBuildOrder.Count - 1; ii >= 0; ii--)
                        {
                            bool conditionsMet = true;

                            for (int iii = 0; iii < buildOrders[i].secondaryBuildOrder[ii].conditions.Count; iii++)
                            {
                                if (CheckBuildOrderConditions(buildOrders[i].secondaryBuildOrder[ii].conditions[iii]) == false)
                                {
                                    conditionsMet = false;
                                }
                            }

                            if (conditionsMet)
                            {
                                buildOrders[i].initialBuildOrder.Add(buildOrders[i].secondaryBuildOrder[ii]);
                                buildOrders[i].secondaryBuildOrder.RemoveAt(ii);
                            }
                        }
                    }

                    // Runs only if nothing above gave the center a build target. A "checkPower"
                    // request tests the center's current power balance without adding any new
                    // load; if it fails, a reactor is targeted. Otherwise, at techLevelCC 3 or
                    // more, a microwaveTransmitter is targeted when ShouldBuildMicrowavePower
                    // reports an outpost short of power.
                    if (commandCenter.buildingQueue.Count == 0 && commandCenter.buildingCooldown == 0 && commandCenter.buildAI == false && commandCenter.buildAI2 == false)
                    {
                        bool tempPowerFine = CheckForCCPower(commandCenter, "checkPower"); //does the command center have enough power?

                        if (tempPowerFine == false)
                        {
                            commandCenter.objectToBuild = "reactor";
                            commandCenter.objectToBuildChanged = true;
                            commandCenter.cursorPos = commandCenter.position + new Vector3(0, 0, 10000);
                            commandCenter.buildAI = true;
                            result = true;
                        }
                        else if (commandCenter.techLevelCC >= 3)
                        {
                            bool tempPowerReallyNeeded = ShouldBuildMicrowavePower(commandCenter);

                            if (tempPowerReallyNeeded)
                            {
                                commandCenter.objectToBuild = "microwaveTransmitter";
                                commandCenter.objectToBuildChanged = true;
                                commandCenter.cursorPos = commandCenter.position + new Vector3(0, 0, 10000);
                                commandCenter.buildAI = true;
                                result = true;
                            }
                        }
                    }

                    // Maintenance pass. For each completed entry it compares how many entries of
                    // that type are on the list (numOnList) with how many exist plus how many are
                    // in production. The first continuing entry that falls short ends the pass; it
                    // is re-issued only if the center is idle and the type is not a Tier. Example:
                    // two refinery entries, one refinery among this center's modules and none in
                    // production give 2 > 1, so a refinery is targeted at the entry's offset.
                    for (int ii = 0; ii < buildOrders[i].initialBuildOrder.Count; ii++)
                    {
                        if (buildOrders[i].initialBuildOrder[ii].completed)
                        {
                            int numOnList = 0;
                            int numSpawned = 0;
                            int numInProduction = 0;
                            int numOnCBModules = 0;

                            for (int iii = 0; iii < buildOrders[i].initialBuildOrder.Count; iii++)
                            {
                                if (buildOrders[i].initialBuildOrder[ii].objectToBuild == buildOrders[i].initialBuildOrder[iii].objectToBuild)
                                {
                                    numOnList++;
                                }
                            }

                            // At maxRefs, empire refinery entries count as zero wanted and so are
                            // never re-issued here.
                            if (tempMaxRefs == true && buildOrders[i].initialBuildOrder[ii].objectToBuild == "refinery")
                            {
                                numOnList = 0;
                            }

                            // numSpawned counts every owned unit of this type; those whose id also
                            // appears in this center's buildingModules are counted again in
                            // numOnCBModules.
                            for (int iii = 0; iii < playerAI.thisPlayerData.playerUnits.Count; iii++)
                            {
                                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[iii]);

                                if (tempIndex != -1)
                                {
                                    if (buildOrders[i].initialBuildOrder[ii].objectToBuild == game.ActiveObjects[tempIndex].typeOfObject)
                                    {
                                        numSpawned++;

                                        for (int iv = 0; iv < commandCenter.buildingModules.Count; iv++)
                                        {
                                            if (commandCenter.buildingModules[iv].id == game.ActiveObjects[tempIndex].id)
                                            {
                                                numOnCBModules++;
                                            }
                                        }
                                    }
                                }
                            }

                            // numInProduction counts name matches in playerUnitsInProduction,
                            // which the structure methods append to when they queue units.
                            for (int iii = 0; iii < playerAI.thisPlayerData.playerUnitsInProduction.Count; iii++)
                            {
                                if (buildOrders[i].initialBuildOrder[ii].objectToBuild == playerAI.thisPlayerData.playerUnitsInProduction[iii])
                                {
                                    numInProduction++;
                                }
                            }
                            
                            // For buildAtEachBase entries only this center's own modules count, so
                            // each base keeps its own set. A second base with no refinery module
                            // re-issues refineries even if the first base already has two.
                            if (buildOrders[i].initialBuildOrder[ii].buildAtEachBase)
                            {
                                numSpawned = numOnCBModules;
                            }
                           
                            // Re-issuing also needs isContinuing set and buildAI3 false.
                            if ((numOnList > numSpawned + numInProduction) && commandCenter.buildAI3 == false && buildOrders[i].initialBuildOrder[ii].isContinuing)
                            {
                                placeSecondaryBuildOrders = false;

                                if (commandCenter.buildingQueue.Count == 0 && commandCenter.buildingCooldown == 0 &&
                                    commandCenter.buildAI == false && commandCenter.buildAI2 == false &&
                                    (buildOrders[i].initialBuildOrder[ii].objectToBuild == "Tier2" == false) &&
                                    (buildOrders[i].initialBuildOrder[ii].objectToBuild == "Tier3" == false) &&
                                    (buildOrders[i].initialBuildOrder[ii].objectToBuild == "Tier4" == false))
                                {
                                    commandCenter.objectToBuild = buildOrders[i].initialBuildOrder[ii].objectToBuild;
                                    commandCenter.objectToBuildChanged = true;
                                    commandCenter.cursorPos = commandCenter.position + buildOrders[i].initialBuildOrder[ii].buildPosition;
                                    commandCenter.ghostRotation = buildOrders[i].initialBuildOrder[ii].buildingRotation;
                                    commandCenter.buildAI = true;
                                    result = true;
                                }

                                // The pass stops at the first short entry even when the center was
                                // busy and nothing was targeted, so at most one re-issue is
                                // considered per call.
                                ii = buildOrders[i].initialBuildOrder.Count;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true if any owned CommandShip has tempNumNodes consecutive free activeNodes. A
        /// run that starts in the first six nodes may not be longer than six, so a seven-node run
        /// can only start at node 6 or later; nodes 6–12 free on a ship with at least 13 nodes
        /// qualifies. With tempNumNodes 0, any ship with at least one active node qualifies.
        /// </summary>
        public bool SpaceAtAnyCS(int tempNumNodes)
        {
            bool result = false;

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1 && ("CommandShip" == game.ActiveObjects[tempIndex].typeOfObject))
                {
                    CommandShip tempCommandShip = (CommandShip)game.ActiveObjects[tempIndex];

                    for (int j = 0; j < tempCommandShip.activeNodes.Count; j++)
                    {
                        bool tempSpaceContinuous = true;

                        // A run that would pass the end of activeNodes fails, like one that meets
                        // an occupied node.
                        for (int jj = 0; jj < tempNumNodes; jj++)
                        {
                            if (j + jj < tempCommandShip.activeNodes.Count)
                            {
                                if (tempCommandShip.activeNodes[j + jj].occupied == true)
                                {
                                    tempSpaceContinuous = false;
                                }
                            }
                            else
                            {
                                tempSpaceContinuous = false;
                            }
                            // jj counts from the run's start, so jj of 6 or more means a seventh
                            // node; that is refused for runs starting below node 6.
                            if (j < 6 && jj >= 6)
                            {
                                tempSpaceContinuous = false;
                            }
                        }

                        if (tempSpaceContinuous)
                        {
                            result = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when the named structure's power cost fits. The summed powerNeeded of the
        /// center's buildingModules plus the new cost must not exceed their summed powerGenerated.
        /// When the center has a microwave transmitter, no owned CommandOutpost may be flagged
        /// lowPower. Example: modules needing 12 and generating 15, plus a frigateShipyard costing
        /// 5, give 17 &gt; 15, so false.
        /// </summary>
        public bool CheckForCCPower(CommandCenter inCommandCenter, string inObjectToBuild)
        {
            float powerNeeded = 0;

            bool justChecking = false;
            // "checkPower" asks only about the current balance; it costs 0 but does not take the
            // zero-cost shortcut below.
            if (inObjectToBuild == "checkPower")
            {
                justChecking = true;
            }

            // Per-type power costs. Types not listed cost 0.
            if (inObjectToBuild == "refinery")
            {
                powerNeeded = 4;
            }
            else if (inObjectToBuild == "fighterShipyard")
            {
                powerNeeded = 3;
            }
            else if (inObjectToBuild == "colonyStation")
            {
                powerNeeded = 4;
            }
            else if (inObjectToBuild == "frigateShipyard")
            {
                powerNeeded = 5;
            }
            else if (inObjectToBuild == "repairBay")
            {
                powerNeeded = 4;
            }
            else if (inObjectToBuild == "cruiserShipyard")
            {
                powerNeeded = 10;
            }
            else if (inObjectToBuild == "gatlingTurret")
            {
                powerNeeded = 5;
            }
            else if (inObjectToBuild == "plasmaTurret")
            {
                powerNeeded = 5;
            }
            else if (inObjectToBuild == "waveTurret")
            {
                powerNeeded = 5;
            }
            else if (inObjectToBuild == "superLaser")
            {
                powerNeeded = 15;
            }

            // Zero-cost types return true before any totals are summed.
            if (powerNeeded == 0 && justChecking == false)
            {
                //no power needed
                return true;
            }

            float totalPowerNeeded = 0;
            float totalPowerGenerated = 0;

            for (int i = 0; i < inCommandCenter.buildingModules.Count; i++)
            {
                totalPowerNeeded += inCommandCenter.buildingModules[i].powerNeeded;
                totalPowerGenerated += inCommandCenter.buildingModules[i].powerGenerated;
            }

            bool microwaveExists = false;

            for (int i = 0; i < inCommandCenter.buildingModules.Count; i++)
            {
                if (inCommandCenter.buildingModules[i].typeOfObject == "microwaveTransmitter")
                {
                    microwaveExists = true;
                }
            }

            // With a microwave transmitter among this center's modules, any owned CommandOutpost
            // flagged lowPower makes every check fail, so the caller targets a reactor.
            if (microwaveExists)
            {
                for (int i = 0; i < playerAI.thisPlayerData.playerBuildings.Count; i++)
                {
                    int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[i]);

                    if (tempIndex != -1)
                    {
                        if (game.ActiveObjects[tempIndex].typeOfObject == "CommandOutpost")
                        {
                            if (game.ActiveObjects[tempIndex].lowPower == true)
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            // Usage exactly equal to generation still passes; only exceeding it fails.
            if (totalPowerNeeded + powerNeeded > totalPowerGenerated)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only when the player has no microwaveTransmitter, built or among
        /// playerBuildingsInProduction, and at least one owned CommandOutpost is flagged lowPower.
        /// </summary>
        public bool ShouldBuildMicrowavePower(CommandCenter inCommandCenter)
        {
            float totalPowerNeeded = 0;
            float totalPowerGenerated = 0;

            for (int i = 0; i < inCommandCenter.buildingModules.Count; i++)
            {
                totalPowerNeeded += inCommandCenter.buildingModules[i].powerNeeded;
                totalPowerGenerated += inCommandCenter.buildingModules[i].powerGenerated;
            }

            bool passed = false;

            for (int i = 0; i < playerAI.thisPlayerData.playerBuildings.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[i]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "microwaveTransmitter")
                    {
                        passed = true;
                    }
                }
            }

            // Ids still under construction are checked too, so a transmitter already ordered stops
            // a second one.
            for (int i = 0; i < playerAI.thisPlayerData.playerBuildingsInProduction.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildingsInProduction[i]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "microwaveTransmitter")
                    {
                        passed = true;
                    }
                }
            }

            if (passed == false)
            {
                for (int i = 0; i < playerAI.thisPlayerData.playerBuildings.Count; i++)
                {
                    int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[i]);

                    if (tempIndex != -1)
                    {
                        if (game.ActiveObjects[tempIndex].typeOfObject == "CommandOutpost")
                        {
                            if (game.ActiveObjects[tempIndex].lowPower == true)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reports whether this command ship has a run of free nodes long enough for
        /// inObjectToBuild. Separately, if no command ship at all has such a run, it files a
        /// request in currentUCruiserProductionData: another defensePlatform1 for platforms,
        /// otherwise another CommandShip. The return value reflects only the given ship.
        /// </summary>
        public bool CheckForCSSpace(CommandShip inCommandShip, string inObjectToBuild)
        {
            bool result = false;

            // Nodes each type needs. Unknown types need 0, which any ship with active nodes
            // satisfies.
            int medNumNodes = 0;

            if (inObjectToBuild == "SRefinery")
            {
                medNumNodes = 1;
            }
            else if (inObjectToBuild == "SFighterShipyard")
            {
                medNumNodes = 2;
            }
            else if (inObjectToBuild == "SColonyStation")
            {
                medNumNodes = 3;
            }
            else if (inObjectToBuild == "SFrigateShipyard")
            {
                medNumNodes = 4;
            }
            else if (inObjectToBuild == "SCruiserShipyard")
            {
                medNumNodes = 6;
            }
            else if (inObjectToBuild == "defensePlatform1")
            {
                medNumNodes = 7;
            }

            // Same run rule as SpaceAtAnyCS, applied to this ship only.
            if (("CommandShip" == inCommandShip.typeOfObject))
            {
                CommandShip tempCommandShip = (CommandShip)inCommandShip;

                for (int j = 0; j < tempCommandShip.activeNodes.Count; j++)
                {
                    bool tempSpaceContinuous = true;

                    for (int jj = 0; jj < medNumNodes; jj++)
                    {
                        if (j + jj < tempCommandShip.activeNodes.Count)
                        {
                            if (tempCommandShip.activeNodes[j + jj].occupied == true)
                            {
                                tempSpaceContinuous = false;
                            }
                        }
                        else
                        {
                            tempSpaceContinuous = false;
                        }
                        if (j < 6 && jj >= 6)
                        {
                            tempSpaceContinuous = false;
                        }
                    }

                    if (tempSpaceContinuous)
                    {
                        result = true;
                    }
                }
            }

            // Fleet-wide test, independent of result. A request is filed only when no command ship
            // has room anywhere.
            bool tempSpaceAvailable = SpaceAtAnyCS(medNumNodes);

            if (tempSpaceAvailable == false)
            {
                // Platform requests: an existing request gets number set to platforms in play plus
                // one. A new request for one platform is added only while fewer than
                // maxDefensePlatforms are in play. Example: 2 platforms and an existing request
                // give number 3.
                if (inObjectToBuild == "defensePlatform1")
                {
                    int numDPInPlay = 0;

                    for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
                    {
                        int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                        if (tempIndex != -1 && ("defensePlatform1" == game.ActiveObjects[tempIndex].typeOfObject))
                        {
                            numDPInPlay++;
                        }
                    }

                    bool foundDPObject = false;

                    for (int i = 0; i < currentUCruiserProductionData.Count; i++)
                    {
                        if (currentUCruiserProductionData[i].type == "defensePlatform1")
                        {
                            currentUCruiserProductionData[i].number = numDPInPlay + 1;
                            foundDPObject = true;
                        }
                    }

                    if (foundDPObject == false && numDPInPlay < maxDefensePlatforms)
                    {
                        CompCurrentProductionData tempCPD = new CompCurrentProductionData();
                        tempCPD.type = "defensePlatform1";
                        tempCPD.number = 1;
                        currentUCruiserProductionData.Add(tempCPD);
                    }
                }
                else
                {
                    // Other types request a further command ship, with number set to command ships
                    // in play plus one; 2 ships give 3. An existing request keeps its number while
                    // its numberInProduction is nonzero.
                    int numCSInPlay = 0;

                    for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
                    {
                        int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                        if (tempIndex != -1 && ("CommandShip" == game.ActiveObjects[tempIndex].typeOfObject))
                        {
                            numCSInPlay++;
                        }
                    }

                    bool foundCSObject = false;

                    for (int i = 0; i < currentUCruiserProductionData.Count; i++)
                    {
                        if (currentUCruiserProductionData[i].type == "CommandShip")
                        {
                            foundCSObject = true;
                            if (currentUCruiserProductionData[i].numberInProduction == 0)
                            {
                                currentUCruiserProductionData[i].number = numCSInPlay + 1;
                            }
                        }
                    }

                    if (foundCSObject == false)
                    {
                        CompCurrentProductionData tempCPD = new CompCurrentProductionData();
                        tempCPD.type = "CommandShip";
                        tempCPD.number = numCSInPlay + 1;
                        currentUCruiserProductionData.Add(tempCPD);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Command-ship counterpart of UpdateCommandCenterAI over the same build order.
        /// Differences: the idle test ignores buildAI2 and there is no power step; placement needs
        /// free nodes from CheckForCSSpace; offsets are rotated by the ship's heading; a
        /// defensePlatform1 entry pulls in an SCruiserShipyard, and Tier2 if needed; Tier entries
        /// start research without checking the current level. It returns nothing.
        /// </summary>
        public void UpdateCommandShipAI(CommandShip commandShip)
        {
            // Registers this ship's building in progress in playerBuildingsInProduction once, as
            // the command center method does.
            if (commandShip.buildingBeingBuilt != null &&
                commandShip.buildingBeingBuilt.typeOfObject != "CommandShip" &&
                commandShip.buildingBeingBuilt.percentBuilt < 100)
            {
                bool foundObject = false;

                for (int i = 0; i < playerAI.thisPlayerData.playerBuildingsInProduction.Count; i++)
                {
                    if (playerAI.thisPlayerData.playerBuildingsInProduction[i] == commandShip.buildingBeingBuilt.id)
                    {
                        foundObject = true;
                    }
                }

                if (foundObject == false)
                {
                    playerAI.thisPlayerData.playerBuildingsInProduction.Add(commandShip.buildingBeingBuilt.id);
                }
            }

            for (int i = 0; i < buildOrders.Count; i++)
            {
                if (buildOrders[i].buildOrderID == currentBuildOrder)
                {
                    bool placeSecondaryBuildOrders = true;

                    for (int ii = 0; ii < buildOrders[i].initialBuildOrder.Count; ii++)
                    {
                        buildOrders[i].initialBuildOrder[ii].numBuiltThisUpdate = 0;
                    }

                    bool tempMaxRefs = false;

                    for (int ii = 0; ii < buildOrders[i].initialBuildOrder.Count; ii++)
                    {
                        int tempNumRefineries = 0;

                        for (int iii = 0; iii < playerAI.thisPlayerData.playerBuildings.Count; iii++)
                        {
                            int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[iii]);

                            if (tempIndex != -1)
                            {
                                if (game.ActiveObjects[tempIndex].typeOfObject == "refinery" ||
                                    game.ActiveObjects[tempIndex].typeOfObject == "SRefinery")
                                {
                                    tempNumRefineries++;
                                }
                            }
                        }
                        if (tempNumRefineries >= maxRefs)
                        {
                            tempMaxRefs = true;
                            if (buildOrders[i].initialBuildOrder[ii].objectToBuild == "refinery" ||
                                buildOrders[i].initialBuildOrder[ii].objectToBuild == "SRefinery")
                            {
                                buildOrders[i].initialBuildOrder[ii].completed = true;
                            }
                        }
                    }

                    for (int ii = 0; ii < buildOrders[i].initialBuildOrder.Count; ii++)
                    {
                        if (buildOrders[i].initialBuildOrder[ii].completed == false)
                        {
                            bool tempSpawned = false;

                            placeSecondaryBuildOrders = false;

                            // Same idle and priority gate as for command centers, without the
                            // buildAI2 test.
                            if (commandShip.buildingQueue.Count == 0 && commandShip.buildingCooldown == 0 && commandShip.buildAI == false &&
                                buildOrders[i].initialBuildOrder[ii].priority >= 0)
                            {
                                if (buildOrders[i].initialBuildOrder[ii].numBuiltThisUpdate == 0 || buildOrders[i].initialBuildOrder[ii].buildAtEachBase == true)
                                {
                                    // Tier2 needs techLevel 1 or more and then restarts the "T2"
                                    // tech, even if the level is already reached. The entry
                                    // completes only if a tech with that name exists.
                                    if (buildOrders[i].initialBuildOrder[ii].objectToBuild == "Tier2")
                                    {
                                        PlayerData tempPlayerData = commandShip.game.level1.getPlayerData(commandShip.owner);

                                        if (tempPlayerData.techLevel >= 1)
                                        {
                                            for (int t = 0; t < tempPlayerData.playerTechs.Count; t++)
                                            {
                                                if (tempPlayerData.playerTechs[t].name == "T2")
                                                {
                                                    tempPlayerData.playerTechs[t].currentTime = 0;
                                                    tempPlayerData.playerTechs[t].isResearching = true;
                                                    tempSpawned = true;
                                                }
                                            }
                                        }
                                    }
                                    else if (buildOrders[i].initialBuildOrder[ii].objectToBuild == "Tier3")
                                    {
                                        PlayerData tempPlayerData = commandShip.game.level1.getPlayerData(commandShip.owner);

                                        if (tempPlayerData.techLevel >= 2)
                                        {
                                            for (int t = 0; t < tempPlayerData.playerTechs.Count; t++)
                                            {
                                                if (tempPlayerData.playerTechs[t].name == "T3")
                                                {
                                                    tempPlayerData.playerTechs[t].currentTime = 0;
                                                    tempPlayerData.playerTechs[t].isResearching = true;
                                                    tempSpawned = true;
                                                }
                                            }
                                        }
                                    }
                                    else if (buildOrders[i].initialBuildOrder[ii].objectToBuild == "Tier4")
                                    {
                                        PlayerData tempPlayerData = commandShip.game.level1.getPlayerData(commandShip.owner);

                                        if (tempPlayerData.techLevel >= 3)
                                        {
                                            for (int t = 0; t < tempPlayerData.playerTechs.Count; t++)
                                            {
                                                if (tempPlayerData.playerTechs[t].name == "T4")
                                                {
                                                    tempPlayerData.playerTechs[t].currentTime = 0;
                                                    tempPlayerData.playerTechs[t].isResearching = true;
                                                    tempSpawned = true;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // are there enough open nodes?
                                        tempSpawned = CheckForCSSpace(commandShip, buildOrders[i].initialBuildOrder[ii].objectToBuild);

                                        //defense platforms need a cruiser shipyard, so make sure
                                        //one is on the build order
                                        if (buildOrders[i].initialBuildOrder[ii].objectToBuild == "defensePlatform1")
                                        {
                                            // tempSpawned now holds whether this ship has room;
                                            // CheckForCSSpace may also have filed a request. A
                                            // platform also needs an SCruiserShipyard: if none is
                                            // built, completed shipyard entries are reopened, and
                                            // if none is open after that either, one is inserted
                                            // at the front of the list.
                                            bool hasCruiserYard = false;

                                            for (int iii = 0; iii < playerAI.thisPlayerData.playerBuildings.Count; iii++)
                                            {
                                                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[iii]);

                                                if (tempIndex != -1)
                                                {
                                                    if (game.ActiveObjects[tempIndex].typeOfObject == "SCruiserShipyard")
                                                    {
                                                        hasCruiserYard = true;
                                                    }
                                                }
                                            }

                                            if (hasCruiserYard == false)
                                            {
                                                for (int iii = 0; iii < buildOrders[i].initialBuildOrder.Count; iii++)
                                                {
                                                    if (buildOrders[i].initialBuildOrder[iii].objectToBuild == "SCruiserShipyard")
                                                    {
                                                        if (buildOrders[i].initialBuildOrder[iii].completed == true)
                                                        {
                                                            buildOrders[i].initialBuildOrder[iii].completed = false;
                                                        }
                                                    }
                                                }
                                            }

                                            // After the reopen, any open SCruiserShipyard entry
                                            // counts as a shipyard on its way.
                                            for (int iii = 0; iii < buildOrders[i].initialBuildOrder.Count; iii++)
                                            {
                                                if (buildOrders[i].initialBuildOrder[iii].objectToBuild == "SCruiserShipyard")
                                                {
                                                    if (buildOrders[i].initialBuildOrder[iii].completed == false)
                                                    {
                                                        hasCruiserYard = true;
                                                    }
                                                }
                                            }

                                            if (hasCruiserYard == false)
                                            {
                                                //add a cruiser shipyard to build order
                                                CompBuildOrderObject tempBuildOrderObject = new CompBuildOrderObject();
                                                tempBuildOrderObject.objectToBuild = "SCruiserShipyard";
                                                tempBuildOrderObject.buildPosition = new Vector3(-100000, 0, -10000);
                                                tempBuildOrderObject.buildAtEachBase = false;
                                                tempBuildOrderObject.priority = 1;

                                                // Inserted at index 0, so it is the first open entry
                                                // the next call meets. Each insert shifts the
                                                // current entry up by one, and ii++ keeps ii on the
                                                // defensePlatform1 entry; 3 becomes 5 after both
                                                // inserts.
                                                buildOrders[i].initialBuildOrder.Insert(0, tempBuildOrderObject);
                                                ii++;

                                                PlayerData tempPlayerData = new PlayerData();
                                                tempPlayerData = game.level1.getPlayerData(playerAI.owner);

                                                // Below techLevel 2 a Tier2 entry also goes in
                                                // front, ahead of the shipyard entry, so research is
                                                // started first.
                                                if (tempPlayerData.techLevel < 2)
                                                {
                                                    //add a tier 2 check
                                                    tempBuildOrderObject = new CompBuildOrderObject();
                                                    tempBuildOrderObject.objectToBuild = "Tier2";
                                                    tempBuildOrderObject.buildPosition = new Vector3(-100000, 0, 0);
                                                    tempBuildOrderObject.buildAtEachBase = false;
                                                    tempBuildOrderObject.priority = 1;

                                                    buildOrders[i].initialBuildOrder.Insert(0, tempBuildOrderObject);
                                                    ii++;
                                                }

                                                // Resets the spacing timer, which also keeps
                                                // UpdateProductionAI from adding shipyard orders for
                                                // the next 10 seconds.
                                                timeSinceProductionAdded = 0;
                                            }
                                        }

                                        //order is complete, switch to ordering new object
                                        if (tempSpawned)
                                        {
                                            // This entry is now started: its type becomes the
                                            // ship's build target.
                                            commandShip.objectToBuild = buildOrders[i].initialBuildOrder[ii].objectToBuild;
                                            commandShip.objectToBuildChanged = true;

                                            // The entry offset is rotated by a matrix built from
                                            // directionRadians (Y as yaw, X as pitch, Z as roll)
                                            // and added to the ship position, so the entry lands
                                            // in the same spot relative to the ship whichever way
                                            // it faces.
                                            Matrix yRotate = Matrix.CreateFromYawPitchRoll(commandShip.directionRadians.Y,
                                                commandShip.directionRadians.X,
                                                commandShip.directionRadians.Z);
                                            Vector3 placeDistance = Vector3.Transform(buildOrders[i].initialBuildOrder[ii].buildPosition, yRotate);

                                            commandShip.cursorPos = commandShip.position + placeDistance;
                                            commandShip.buildAI = true;
                                        }
                                        else if (buildOrders[i].initialBuildOrder[ii].objectToBuild == "defensePlatform1")
                                        {
                                            // A platform with no room is marked completed anyway
                                            // so it does not block later entries. CheckForCSSpace
                                            // has already filed a defensePlatform1 request when no
                                            // ship has room.
                                            buildOrders[i].initialBuildOrder[ii].completed = true;
                                        }
                                    }
                                    if (tempSpawned)
                                    {
                                        buildOrders[i].initialBuildOrder[ii].numBuiltThisUpdate++;
                                    }
                                }

                                if (tempSpawned)
                                {
                                    buildOrders[i].initialBuildOrder[ii].completed = true;
                                }
                            }

                            //end update if we have not yet started this preprogrammed build order
                            //but initiate it
                            if (tempSpawned)
                            {
                                // Ends the loop after the first entry that started.
                                ii = buildOrders[i].initialBuildOrder.Count;
                            }
                        }
                    }

                    // Secondary promotion works exactly as in UpdateCommandCenterAI.
                    if (placeSecondaryBuildOrders)
                    {
                        for (int ii = buildOrders[i].secondaryBuildOrder.Count - 1; ii >= 0; ii--)
                        {
                            bool conditionsMet = true;

                            for (int iii = 0; iii < buildOrders[i].secondaryBuildOrder[ii].conditions.Count; iii++)
                            {
                                if (CheckBuildOrderConditions(buildOrders[i].secondaryBuildOrder[ii].conditions[iii]) == false)
                                {
                                    conditionsMet = false;
                                }
                            }

                            if (conditionsMet)
                            {
                                buildOrders[i].initialBuildOrder.Add(buildOrders[i].secondaryBuildOrder[ii]);
                                buildOrders[i].secondaryBuildOrder.RemoveAt(ii);
                            }
                        }
                    }

                    // Maintenance pass as for command centers, but counting this ship's
                    // shipBuildingModules and zeroing SRefinery entries at maxRefs. Re-issuing
                    // also needs free nodes.
                    for (int ii = 0; ii < buildOrders[i].initialBuildOrder.Count; ii++)
                    {
                        if (buildOrders[i].initialBuildOrder[ii].completed)
                        {
                            int numOnList = 0;
                            int numSpawned = 0;
                            int numInProduction = 0;
                            int numOnCSModules = 0;

                            for (int iii = 0; iii < buildOrders[i].initialBuildOrder.Count; iii++)
                            {
                                if (buildOrders[i].initialBuildOrder[ii].objectToBuild == buildOrders[i].initialBuildOrder[iii].objectToBuild)
                                {
                                    numOnList++;
                                }
                            }

                            // At maxRefs, SRefinery entries count as zero wanted.
                            if (tempMaxRefs == true && buildOrders[i].initialBuildOrder[ii].objectToBuild == "SRefinery")
                            {
                                numOnList = 0;
                            }

                            for (int iii = 0; iii < playerAI.thisPlayerData.playerUnits.Count; iii++)
                            {
                                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[iii]);

                                if (tempIndex != -1)
                                {
                                    if (buildOrders[i].initialBuildOrder[ii].objectToBuild == game.ActiveObjects[tempIndex].typeOfObject)
                                    {
                                        numSpawned++;

                                        for (int iv = 0; iv < commandShip.shipBuildingModules.Count; iv++)
                                        {
                                            if (commandShip.shipBuildingModules[iv].id == game.ActiveObjects[tempIndex].id)
                                            {
                                                numOnCSModules++;
                                            }
                                        }
                                    }
                                }
                            }

                            for (int iii = 0; iii < playerAI.thisPlayerData.playerUnitsInProduction.Count; iii++)
                            {
                                if (buildOrders[i].initialBuildOrder[ii].objectToBuild == playerAI.thisPlayerData.playerUnitsInProduction[iii])
                                {
                                    numInProduction++;
                                }
                            }

                            // buildAtEachBase entries count only modules on this command ship.
                            if (buildOrders[i].initialBuildOrder[ii].buildAtEachBase)
                            {
                                numSpawned = numOnCSModules;
                            }

                            if ((numOnList > numSpawned + numInProduction) && buildOrders[i].initialBuildOrder[ii].isContinuing)
                            {
                                placeSecondaryBuildOrders = false;

                                if (commandShip.buildingQueue.Count == 0 && commandShip.buildingCooldown == 0 && commandShip.buildAI == false &&
                                    (buildOrders[i].initialBuildOrder[ii].objectToBuild == "Tier2" == false) &&
                                    (buildOrders[i].initialBuildOrder[ii].objectToBuild == "Tier3" == false) &&
                                    (buildOrders[i].initialBuildOrder[ii].objectToBuild == "Tier4" == false))
                                {
                                    // are there enough open nodes?
                                    bool spaceAvailable = false;

                                    // The space check is skipped only for a completed
                                    // defensePlatform1. Without it, spaceAvailable stays false and
                                    // the platform branch below runs.
                                    if ((buildOrders[i].initialBuildOrder[ii].objectToBuild == "defensePlatform1") == false ||
                                        (buildOrders[i].initialBuildOrder[ii].completed == false))
                                    {
                                        spaceAvailable = CheckForCSSpace(commandShip, buildOrders[i].initialBuildOrder[ii].objectToBuild);
                                    }

                                    if (spaceAvailable == true)
                                    {
                                        commandShip.objectToBuild = buildOrders[i].initialBuildOrder[ii].objectToBuild;
                                        commandShip.objectToBuildChanged = true;

                                        Matrix yRotate = Matrix.CreateFromYawPitchRoll(commandShip.directionRadians.Y,
                                            commandShip.directionRadians.X,
                                            commandShip.directionRadians.Z);
                                        Vector3 placeDistance = Vector3.Transform(buildOrders[i].initialBuildOrder[ii].buildPosition, yRotate);

                                        commandShip.cursorPos = commandShip.position + placeDistance;
                                        commandShip.buildAI = true;
                                    }
                                    else if (buildOrders[i].initialBuildOrder[ii].objectToBuild == "defensePlatform1")
                                    {
                                        // Marks the platform completed when no room was found,
                                        // matching the first-entry step.
                                        buildOrders[i].initialBuildOrder[ii].completed = true;
                                    }
                                }

                                // Only the first short continuing entry is considered per call.
                                ii = buildOrders[i].initialBuildOrder.Count;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Evens out the queues of every owned building of buildingType. Each building keeps its
        /// first queued item; every later item moves to a shared pool, which is dealt back in
        /// rounds. Round r gives one item to each building whose queue length is r, visiting
        /// buildings by least remaining build time first. Example: A with four items and B empty;
        /// three go to the pool, round 0 gives B one, round 1 gives A and B one each, leaving two
        /// apiece.
        /// </summary>
        public void ReOrganizeQueues(string buildingType)
        {
            List<UnitQueueObject> sharedUnitQueue = new List<UnitQueueObject>();
            float totalItems = 0;
            float totalTime = 0;
            int averageItemCount = 2;
            int numBuildingsOnQueue = 0;

            bool totalAmountCutOff = false;

            // The strip loop runs twice whenever anything moves. The first pass leaves at most one
            // item per queue, so the second finds no queue longer than one and cutOff stays false.
            while (totalAmountCutOff == false)
            {
                bool cutOff = false;

                //detect items in queue over count limit, remove them and add them to shared list
                for (int i = 0; i < playerAI.thisPlayerData.playerBuildings.Count; i++)
                {
                    int tempObjectIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[i]);

                    if (tempObjectIndex != -1)
                    {
                        if (game.ActiveObjects[tempObjectIndex].typeOfObject == buildingType &&
                            game.ActiveObjects[tempObjectIndex].buildingQueue.Count > 1)
                        {
                            if (game.ActiveObjects[tempObjectIndex].buildingQueue.Count >= averageItemCount)
                            {
                                cutOff = true;
                            }

                            // j-- after RemoveAt keeps j at 1, so every item after the first is
                            // taken in order.
                            for (int j = 1; j < game.ActiveObjects[tempObjectIndex].buildingQueue.Count; j++)
                            {
                                totalItems += 1;
                                totalTime += game.ActiveObjects[tempObjectIndex].buildingQueue[j].buildTime;
                                sharedUnitQueue.Add(game.ActiveObjects[tempObjectIndex].buildingQueue[j]);
                                game.ActiveObjects[tempObjectIndex].buildingQueue.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                }

                if (cutOff == false)
                {
                    totalAmountCutOff = true;
                }

                averageItemCount++;
            }

            // Number of buildings of this type; each deal round ranks all of them.
            for (int i = 0; i < playerAI.thisPlayerData.playerBuildings.Count; i++)
            {
                int tempObjectIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[i]);

                if (tempObjectIndex != -1)
                {
                    if (game.ActiveObjects[tempObjectIndex].typeOfObject == buildingType)
                    {
                        numBuildingsOnQueue++;
                    }
                }
            }

            List<int> takenBuildings = new List<int>();

            // averageItemCount is reused as the queue length served in each deal round, starting
            // at 0.
            averageItemCount = 0;

            // Deal rounds continue until the pool is empty.
            while (sharedUnitQueue.Count > 0)
            {
                takenBuildings.Clear();

                // Builds takenBuildings as a full ranking. Each inner pass picks the building not
                // yet taken with the least remaining time, the sum of buildTime minus
                // currentBuildTime over its queue, with ties going to the later building.
                while (takenBuildings.Count < numBuildingsOnQueue)
                {
                    int tempIndex = -1;
                    float tempTimeTotal = 0;

                    for (int i = 0; i < playerAI.thisPlayerData.playerBuildings.Count; i++)
                    {
                        int tempObjectIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[i]);

                        if (tempObjectIndex != -1)
                        {
                            if (game.ActiveObjects[tempObjectIndex].typeOfObject == buildingType)
                            {
                                float tempBuildTime = 0;

                                for (int j = 0; j < game.ActiveObjects[tempObjectIndex].buildingQueue.Count; j++)
                                {
                                    tempBuildTime += game.ActiveObjects[tempObjectIndex].buildingQueue[j].buildTime - game.ActiveObjects[tempObjectIndex].buildingQueue[j].currentBuildTime;
                                }

                                bool takenAlready = false;

                                for (int j = 0; j < takenBuildings.Count; j++)
                                {
                                    if (takenBuildings[j] == playerAI.thisPlayerData.playerBuildings[i])
                                    {
                                        takenAlready = true;
                                    }
                                }

                                if (tempBuildTime <= tempTimeTotal || tempIndex == -1)
                                {
                                    if (takenAlready == false)
                                    {
                                        tempTimeTotal = tempBuildTime;
                                        tempIndex = playerAI.thisPlayerData.playerBuildings[i];
                                    }
                                }
                            }
                        }
                    }

                    if (tempIndex != -1)
                    {
                        takenBuildings.Add(tempIndex);
                    }
                }

                for (int j = 0; j < takenBuildings.Count; j++)
                {
                    int tempIndex = game.FindObjectWithIndex(takenBuildings[j]);

                    if (tempIndex != -1)
                    {
                        if (game.ActiveObjects[tempIndex].typeOfObject == buildingType)
                        {
                            // Only buildings whose queue length equals the round number get an
                            // item, so shorter queues are filled before longer ones get more.
                            if (game.ActiveObjects[tempIndex].buildingQueue.Count == averageItemCount)
                            {
                                if (sharedUnitQueue.Count > 0)
                                {
                                    game.ActiveObjects[tempIndex].buildingQueue.Add(sharedUnitQueue[0]);
                                    sharedUnitQueue.RemoveAt(0);
                                }
                            }
                        }
                    }
                }

                averageItemCount++;
            }
        }

        /// <summary>
        /// Serves the standing defensePlatform1 and CommandShip requests with one SCruiserShipyard.
        /// It recounts existing units and queued items for every production entry and applies the
        /// hold rule. It then queues each requested type that falls short and removes one matching
        /// request.
        /// </summary>
        public void UpdateUCruiserShipyardAI(SModuleCruiserShipyard cruiserShipyard)
        {
            bool productionOnHold = false;
            bool noProduction = true;

            // Counters on every entry are zeroed and recounted here, including entries another
            // method recounted earlier in the same update.
            for (int j = 0; j < currentProductionData.Count; j++)
            {
                currentProductionData[j].numberExisting = 0;
                currentProductionData[j].numberInProduction = 0;
            }

            int numCruiserShipyards = 0;

            // numberExisting counts units in playerUnits whose type matches; fleets are not opened
            // here.
            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < currentProductionData.Count; j++)
                    {
                        if (currentProductionData[j].type == game.ActiveObjects[tempIndex].typeOfObject)
                        {
                            currentProductionData[j].numberExisting++;
                        }
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "SCruiserShipyard")
                    {
                        if (game.ActiveObjects[tempIndex].percentBuilt >= 100)
                        {
                            MoveOrder tempMO = new MoveOrder();
                            // Each finished SCruiserShipyard gets its move orders replaced by a
                            // single order to a point 50000 units along +x from where it is now.
                            tempMO.destination = game.ActiveObjects[tempIndex].position + new Vector3(50000, 0, 0);

                            game.ActiveObjects[tempIndex].moveOrders.Clear();

                            if (game.ActiveObjects[tempIndex].moveOrders.Count == 0)
                            {
                                game.ActiveObjects[tempIndex].moveOrders.Add(tempMO);
                            }

                            numCruiserShipyards++;

                            // Hold rule shared by every structure method: this structure holds off
                            // while another finished structure of its type sits idle, so work goes
                            // to the idle one. If all of them are idle (noProduction), the hold is
                            // lifted. Example: A (this one, idle) and B (idle) means B sets the
                            // hold but noProduction clears it, so A queues. A idle and B busy
                            // means no hold.
                            if (playerAI.thisPlayerData.playerUnits[i] != cruiserShipyard.id && game.ActiveObjects[tempIndex].buildingQueue.Count == 0)
                            {
                                productionOnHold = true;
                            }

                            if (game.ActiveObjects[tempIndex].buildingQueue.Count != 0)
                            {
                                noProduction = false;
                            }
                        }
                    }
                }
            }

            if (noProduction)
            {
                productionOnHold = false;
            }

            // In-production counts here come from the queues of SCruiserShipyard buildings,
            // matched by objectType; playerUnitsInProduction is not consulted.
            for (int i = 0; i < playerAI.thisPlayerData.playerBuildings.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[i]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "SCruiserShipyard")
                    {
                        SModuleCruiserShipyard tempCruiserShipyard = (SModuleCruiserShipyard)game.ActiveObjects[tempIndex];

                        for (int j = 0; j < tempCruiserShipyard.buildingQueue.Count; j++)
                        {
                            for (int jj = 0; jj < currentProductionData.Count; jj++)
                            {
                                if (currentProductionData[jj].type == tempCruiserShipyard.buildingQueue[j].objectType)
                                {
                                    currentProductionData[jj].numberInProduction++;
                                }
                            }
                        }
                    }
                }
            }

            for (int j = 0; j < currentProductionData.Count; j++)
            {
                // Each requested type that falls short gets one SpawnUnit call. Several types can
                // be queued in one call.
                if (currentProductionData[j].numberExisting + currentProductionData[j].numberInProduction < currentProductionData[j].number && productionOnHold == false)
                {
                    // Argument 0 is paired here with the name defensePlatform1 and argument 1 with
                    // CommandShip. The name recorded must match what is spawned for later counts
                    // to stay right.
                    if (currentProductionData[j].type == "defensePlatform1")
                    {
                        cruiserShipyard.SpawnUnit(0);
                        playerAI.thisPlayerData.playerUnitsInProduction.Add("defensePlatform1");
                    }
                    if (currentProductionData[j].type == "CommandShip")
                    {
                        cruiserShipyard.SpawnUnit(1);
                        playerAI.thisPlayerData.playerUnitsInProduction.Add("CommandShip");
                    }

                    // remove the request that has now been queued
                    for (int jj = currentUCruiserProductionData.Count - 1; jj >= 0; jj--)
                    {
                        // Scans requests from the end and removes the first match. Setting jj to 0
                        // makes it the last iteration, so only one request per type goes per call;
                        // the entry already in currentProductionData stays until the next rebuild.
                        if (currentUCruiserProductionData[jj].type == currentProductionData[j].type)
                        {
                            currentUCruiserProductionData.RemoveAt(jj);
                            jj = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues UHarvester at this SRefinery when harvesters existing plus in production fall
        /// below the target set in ProduceToMatchDesiredArmy. In-production counts combine
        /// playerUnitsInProduction names and UHarvester items in every SRefinery queue.
        /// </summary>
        public void UpdateURefineryAI(SModuleRefinery refinery)
        {
            bool productionOnHold = false;
            bool noProduction = true;

            for (int j = 0; j < currentProductionData.Count; j++)
            {
                currentProductionData[j].numberExisting = 0;
                currentProductionData[j].numberInProduction = 0;
            }

            int numRefineries = 0;

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < currentProductionData.Count; j++)
                    {
                        if (currentProductionData[j].type == game.ActiveObjects[tempIndex].typeOfObject)
                        {
                            currentProductionData[j].numberExisting++;
                        }
                    }

                    // Finished SRefineries get a move order to 10000 units along +x and take part
                    // in the hold rule.
                    if (game.ActiveObjects[tempIndex].typeOfObject == "SRefinery")
                    {
                        if (game.ActiveObjects[tempIndex].percentBuilt >= 100)
                        {
                            MoveOrder tempMO = new MoveOrder();
                            tempMO.destination = game.ActiveObjects[tempIndex].position + new Vector3(10000, 0, 0);

                            game.ActiveObjects[tempIndex].moveOrders.Clear();

                            if (game.ActiveObjects[tempIndex].moveOrders.Count == 0)
                            {
                                game.ActiveObjects[tempIndex].moveOrders.Add(tempMO);
                            }

                            numRefineries++;

                            if (playerAI.thisPlayerData.playerUnits[i] != refinery.id && game.ActiveObjects[tempIndex].buildingQueue.Count == 0)
                            {
                                productionOnHold = true;
                            }

                            if (game.ActiveObjects[tempIndex].buildingQueue.Count != 0)
                            {
                                noProduction = false;
                            }
                        }
                    }
                }
            }

            if (noProduction)
            {
                productionOnHold = false;
            }

            // Names appended by the structure methods count as in production for every matching
            // entry.
            for (int i = 0; i < playerAI.thisPlayerData.playerUnitsInProduction.Count; i++)
            {
                for (int j = 0; j < currentProductionData.Count; j++)
                {
                    if (currentProductionData[j].type == playerAI.thisPlayerData.playerUnitsInProduction[i])
                    {
                        currentProductionData[j].numberInProduction++;
                    }
                }
            }

            for (int i = 0; i < playerAI.thisPlayerData.playerBuildings.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[i]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "SRefinery")
                    {
                        SModuleRefinery tempRefinery = (SModuleRefinery)game.ActiveObjects[tempIndex];

                        for (int j = 0; j < tempRefinery.buildingQueue.Count; j++)
                        {
                            if (tempRefinery.buildingQueue[j].objectType == "UHarvester")
                            {
                                for (int jj = 0; jj < currentProductionData.Count; jj++)
                                {
                                    if (currentProductionData[jj].type == "UHarvester")
                                    {
                                        currentProductionData[jj].numberInProduction++;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            for (int j = 0; j < currentProductionData.Count; j++)
            {
                if (currentProductionData[j].type == "UHarvester" && currentProductionData[j].numberExisting + currentProductionData[j].numberInProduction < currentProductionData[j].number && productionOnHold == false)
                {
                    // Nothing is queued while topScrapLocations is empty; only the UHarvester
                    // entry can match, so at most one harvester is queued per call.
                    if (playerAI.thisPlayerData.topScrapLocations.Count > 0)
                    {
                        refinery.SpawnUnit(0);
                        playerAI.thisPlayerData.playerUnitsInProduction.Add("UHarvester");
                    }
                }
            }
        }

        /// <summary>
        /// Empire counterpart of UpdateURefineryAI, for refinery buildings and harvester units.
        /// </summary>
        public void UpdateRefineryAI(ModuleRefinery refinery)
        {
            bool productionOnHold = false;
            bool noProduction = true;

            for (int j = 0; j < currentProductionData.Count; j++)
            {
                currentProductionData[j].numberExisting = 0;
                currentProductionData[j].numberInProduction = 0;
            }

            int numRefineries = 0;

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < currentProductionData.Count; j++)
                    {
                        if (currentProductionData[j].type == game.ActiveObjects[tempIndex].typeOfObject)
                        {
                            currentProductionData[j].numberExisting++;
                        }
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "refinery")
                    {
                        if (game.ActiveObjects[tempIndex].percentBuilt >= 100)
                        {
                            MoveOrder tempMO = new MoveOrder();
                            tempMO.destination = game.ActiveObjects[tempIndex].position + new Vector3(10000, 0, 0);

                            game.ActiveObjects[tempIndex].moveOrders.Clear();

                            if (game.ActiveObjects[tempIndex].moveOrders.Count == 0)
                            {
                                game.ActiveObjects[tempIndex].moveOrders.Add(tempMO);
                            }

                            numRefineries++;

                            if (playerAI.thisPlayerData.playerUnits[i] != refinery.id && game.ActiveObjects[tempIndex].buildingQueue.Count == 0)
                            {
                                productionOnHold = true;
                            }

                            if (game.ActiveObjects[tempIndex].buildingQueue.Count != 0)
                            {
                                noProduction = false;
                            }
                        }
                    }
                }
            }

            if (noProduction)
            {
                productionOnHold = false;
            }

            for (int i = 0; i < playerAI.thisPlayerData.playerUnitsInProduction.Count; i++)
            {
                for (int j = 0; j < currentProductionData.Count; j++)
                {
                    if (currentProductionData[j].type == playerAI.thisPlayerData.playerUnitsInProduction[i])
                    {
                        currentProductionData[j].numberInProduction++;
                    }
                }
            }

            for (int i = 0; i < playerAI.thisPlayerData.playerBuildings.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[i]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "refinery")
                    {
                        ModuleRefinery tempRefinery = (ModuleRefinery)game.ActiveObjects[tempIndex];

                        for (int j = 0; j < tempRefinery.buildingQueue.Count; j++)
                        {
                            if (tempRefinery.buildingQueue[j].objectType == "harvester")
                            {
                                for (int jj = 0; jj < currentProductionData.Count; jj++)
                                {
                                    if (currentProductionData[jj].type == "harvester")
                                    {
                                        currentProductionData[jj].numberInProduction++;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            for (int j = 0; j < currentProductionData.Count; j++)
            {
                if (currentProductionData[j].type == "harvester" && currentProductionData[j].numberExisting + currentProductionData[j].numberInProduction < currentProductionData[j].number && productionOnHold == false)
                {
                    if (playerAI.thisPlayerData.topScrapLocations.Count > 0)
                    {
                        refinery.SpawnUnit(0);
                        playerAI.thisPlayerData.playerUnitsInProduction.Add("harvester");
                    }
                }
            }
        }

        /// <summary>
        /// Queues one UFighterGroup or UHeavyFighterGroup at this SFighterShipyard. After the
        /// recount and hold rule, changeAmount measures how many units of desired types may still
        /// be added, and the type picked is the one least filled relative to its number. The ratio
        /// decides which type, not whether: a unit is queued whenever changeAmount is positive,
        /// either type is listed and production is not on hold.
        /// </summary>
        public void UpdateUFighterShipyardAI(SModuleFighterShipyard fighterShipyard)
        {
            bool productionOnHold = false;
            bool noProduction = true;

            for (int j = 0; j < currentProductionData.Count; j++)
            {
                currentProductionData[j].numberExisting = 0;
                currentProductionData[j].numberInProduction = 0;
            }

            int numFighterShipyards = 0;

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < currentProductionData.Count; j++)
                    {
                        if (currentProductionData[j].type == game.ActiveObjects[tempIndex].typeOfObject)
                        {
                            currentProductionData[j].numberExisting++;
                        }
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "SFighterShipyard")
                    {
                        if (game.ActiveObjects[tempIndex].percentBuilt >= 100)
                        {
                            MoveOrder tempMO = new MoveOrder();
                            tempMO.destination = game.ActiveObjects[tempIndex].position + new Vector3(50000, 0, 0);

                            game.ActiveObjects[tempIndex].moveOrders.Clear();

                            if (game.ActiveObjects[tempIndex].moveOrders.Count == 0)
                            {
                                game.ActiveObjects[tempIndex].moveOrders.Add(tempMO);
                            }

                            numFighterShipyards++;

                            if (playerAI.thisPlayerData.playerUnits[i] != fighterShipyard.id && game.ActiveObjects[tempIndex].buildingQueue.Count == 0)
                            {
                                productionOnHold = true;
                            }

                            if (game.ActiveObjects[tempIndex].buildingQueue.Count != 0)
                            {
                                noProduction = false;
                            }
                        }
                    }
                }
            }

            if (noProduction)
            {
                productionOnHold = false;
            }

            for (int i = 0; i < playerAI.thisPlayerData.playerUnitsInProduction.Count; i++)
            {
                for (int j = 0; j < currentProductionData.Count; j++)
                {
                    if (currentProductionData[j].type == playerAI.thisPlayerData.playerUnitsInProduction[i])
                    {
                        currentProductionData[j].numberInProduction++;
                    }
                }
            }

            //trim down desired count to what is existing and being produced
            int changeAmount = (int)(desiredArmyStrength);

            // changeAmount is desiredArmyStrength minus owned units of desired types (fleet
            // contents not opened) minus their in-production counts. Strength 12 with 7 owned and
            // 3 queued leaves 2.
            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < desiredArmy.unitTypes.Count; j++)
                    {
                        if (game.ActiveObjects[tempIndex].typeOfObject == desiredArmy.unitTypes[j].type)
                        {
                            changeAmount--;
                        }
                    }
                }
            }

            for (int i = 0; i < currentProductionData.Count; i++)
            {
                for (int j = 0; j < desiredArmy.unitTypes.Count; j++)
                {
                    if (currentProductionData[i].type == desiredArmy.unitTypes[j].type)
                    {
                        changeAmount -= currentProductionData[i].numberInProduction;
                    }
                }
            }

            if (changeAmount < 0)
            {
                changeAmount = 0;
            }

            // Fill ratio per type is (existing + in production) / number, and types with number 0
            // get 1. UFighterGroup at 3 of 4 gives 0.75 and UHeavyFighterGroup at 0 of 2 gives 0,
            // so the heavy group is picked.
            string tempPriorityType = "UFighterGroup";
            float tempPriority = -1;
            bool allZeroNumber = true;

            for (int i = 0; i < currentProductionData.Count; i++)
            {
                if (currentProductionData[i].type == "UFighterGroup" ||
                    currentProductionData[i].type == "UHeavyFighterGroup")
                {
                    float iPriority = 1;

                    if (currentProductionData[i].number > 0)
                    {
                        allZeroNumber = false;
                        iPriority = (float)(currentProductionData[i].numberExisting + currentProductionData[i].numberInProduction) /
                            (float)currentProductionData[i].number;
                    }

                    // tempPriority stays -1 only when neither type is listed, which blocks queuing
                    // below.
                    if (tempPriority == -1 || iPriority < tempPriority)
                    {
                        tempPriority = iPriority;
                        tempPriorityType = currentProductionData[i].type;
                    }
                }
            }

            // If every listed fighter type has number 0, the choice is random: Next(0, 100) below
            // 40, a 40% chance, picks UFighterGroup, otherwise UHeavyFighterGroup. This also runs
            // when neither type is listed, but nothing is queued then.
            if (allZeroNumber)
            {
                int tempRand = playerAI.game.gameRand.Next(0, 100);

                if (tempRand < 40)
                {
                    tempPriorityType = "UFighterGroup";
                }
                else
                {
                    tempPriorityType = "UHeavyFighterGroup";
                }
            }

            if (tempPriority != -1 && changeAmount > 0)
            {
                if (productionOnHold == false && tempPriorityType == "UFighterGroup")
                {
                    // Argument 1 goes with UFighterGroup and 2 with UHeavyFighterGroup; the name
                    // recorded in playerUnitsInProduction is what later counts see.
                    fighterShipyard.SpawnUnit(1);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("UFighterGroup");
                }
                if (productionOnHold == false && tempPriorityType == "UHeavyFighterGroup")
                {
                    fighterShipyard.SpawnUnit(2);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("UHeavyFighterGroup");
                }
            }
        }

        /// <summary>
        /// Empire version of UpdateUFighterShipyardAI for fighterShipyard buildings. It chooses
        /// between fighterGroup and heavyFighterGroup with the same ratio, random fallback and
        /// changeAmount gate.
        /// </summary>
        public void UpdateFighterShipyardAI(ModuleFighterShipyard fighterShipyard)
        {
            bool productionOnHold = false;
            bool noProduction = true;

            for (int j = 0; j < currentProductionData.Count; j++)
            {
                currentProductionData[j].numberExisting = 0;
                currentProductionData[j].numberInProduction = 0;
            }

            int numFighterShipyards = 0;

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < currentProductionData.Count; j++)
                    {
                        if (currentProductionData[j].type == game.ActiveObjects[tempIndex].typeOfObject)
                        {
                            currentProductionData[j].numberExisting++;
                        }
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "fighterShipyard")
                    {
                        if (game.ActiveObjects[tempIndex].percentBuilt >= 100)
                        {
                            MoveOrder tempMO = new MoveOrder();
                            tempMO.destination = game.ActiveObjects[tempIndex].position + new Vector3(50000, 0, 0);

                            game.ActiveObjects[tempIndex].moveOrders.Clear();

                            if (game.ActiveObjects[tempIndex].moveOrders.Count == 0)
                            {
                                game.ActiveObjects[tempIndex].moveOrders.Add(tempMO);
                            }

                            numFighterShipyards++;

                            if (playerAI.thisPlayerData.playerUnits[i] != fighterShipyard.id && game.ActiveObjects[tempIndex].buildingQueue.Count == 0)
                            {
                                productionOnHold = true;
                            }

                            if (game.ActiveObjects[tempIndex].buildingQueue.Count != 0)
                            {
                                noProduction = false;
                            }
                        }
                    }
                }
            }

            if (noProduction)
            {
                productionOnHold = false;
            }

            for (int i = 0; i < playerAI.thisPlayerData.playerUnitsInProduction.Count; i++)
            {
                for (int j = 0; j < currentProductionData.Count; j++)
                {
                    if (currentProductionData[j].type == playerAI.thisPlayerData.playerUnitsInProduction[i])
                    {
                        currentProductionData[j].numberInProduction++;
                    }
                }
            }

            //trim down desired count to what is existing and being produced
            int changeAmount = (int)(desiredArmyStrength);

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < desiredArmy.unitTypes.Count; j++)
                    {
                        if (game.ActiveObjects[tempIndex].typeOfObject == desiredArmy.unitTypes[j].type)
                        {
                            changeAmount--;
                        }
                    }
                }
            }

            for (int i = 0; i < currentProductionData.Count; i++)
            {
                for (int j = 0; j < desiredArmy.unitTypes.Count; j++)
                {
                    if (currentProductionData[i].type == desiredArmy.unitTypes[j].type)
                    {
                        changeAmount -= currentProductionData[i].numberInProduction;
                    }
                }
            }

            if (changeAmount < 0)
            {
                changeAmount = 0;
            }

            string tempPriorityType = "fighterGroup";
            float tempPriority = -1;
            bool allZeroNumber = true;

            for (int i = 0; i < currentProductionData.Count; i++)
            {
                if (currentProductionData[i].type == "fighterGroup" ||
                    currentProductionData[i].type == "heavyFighterGroup")
                {
                    float iPriority = 1;

                    if (currentProductionData[i].number > 0)
                    {
                        allZeroNumber = false;
                        iPriority = (float)(currentProductionData[i].numberExisting + currentProductionData[i].numberInProduction) /
                            (float)currentProductionData[i].number;
                    }

                    if (tempPriority == -1 || iPriority < tempPriority)
                    {
                        tempPriority = iPriority;
                        tempPriorityType = currentProductionData[i].type;
                    }
                }
            }

            if (allZeroNumber)
            {
                int tempRand = playerAI.game.gameRand.Next(0, 100);

                if (tempRand < 40)
                {
                    tempPriorityType = "fighterGroup";
                }
                else
                {
                    tempPriorityType = "heavyFighterGroup";
                }
            }

            if (tempPriority != -1 && changeAmount > 0)
            {
                if (productionOnHold == false && tempPriorityType == "fighterGroup")
                {
                    fighterShipyard.SpawnUnit(1);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("fighterGroup");
                }
                if (productionOnHold == false && tempPriorityType == "heavyFighterGroup")
                {
                    fighterShipyard.SpawnUnit(2);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("heavyFighterGroup");
                }
            }
        }

        /// <summary>
        /// Queues one frigate group at this SFrigateShipyard, chosen among frigate1GroupU,
        /// frigate3GroupU and frigate4GroupU by lowest fill ratio, and gated by changeAmount and
        /// the hold rule like the fighter yards. There is no random fallback: when every listed
        /// number is 0 each ratio is 1 and the first listed type wins, since ties keep the earlier
        /// entry.
        /// </summary>
        public void UpdateUFrigateShipyardAI(SModuleFrigateShipyard frigateShipyard)
        {
            bool productionOnHold = false;
            bool noProduction = true;

            for (int j = 0; j < currentProductionData.Count; j++)
            {
                currentProductionData[j].numberExisting = 0;
                currentProductionData[j].numberInProduction = 0;
            }

            int numFrigateShipyards = 0;

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < currentProductionData.Count; j++)
                    {
                        if (currentProductionData[j].type == game.ActiveObjects[tempIndex].typeOfObject)
                        {
                            currentProductionData[j].numberExisting++;
                        }
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "SFrigateShipyard")
                    {
                        if (game.ActiveObjects[tempIndex].percentBuilt >= 100)
                        {
                            MoveOrder tempMO = new MoveOrder();
                            tempMO.destination = game.ActiveObjects[tempIndex].position + new Vector3(50000, 0, 0);

                            game.ActiveObjects[tempIndex].moveOrders.Clear();

                            if (game.ActiveObjects[tempIndex].moveOrders.Count == 0)
                            {
                                game.ActiveObjects[tempIndex].moveOrders.Add(tempMO);
                            }

                            numFrigateShipyards++;

                            if (playerAI.thisPlayerData.playerUnits[i] != frigateShipyard.id && game.ActiveObjects[tempIndex].buildingQueue.Count == 0)
                            {
                                productionOnHold = true;
                            }

                            if (game.ActiveObjects[tempIndex].buildingQueue.Count != 0)
                            {
                                noProduction = false;
                            }
                        }
                    }
                }
            }

            if (noProduction)
            {
                productionOnHold = false;
            }

            for (int i = 0; i < playerAI.thisPlayerData.playerUnitsInProduction.Count; i++)
            {
                for (int j = 0; j < currentProductionData.Count; j++)
                {
                    if (currentProductionData[j].type == playerAI.thisPlayerData.playerUnitsInProduction[i])
                    {
                        currentProductionData[j].numberInProduction++;
                    }
                }
            }

            //trim down desired count to what is existing and being produced
            int changeAmount = (int)(desiredArmyStrength);

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < desiredArmy.unitTypes.Count; j++)
                    {
                        if (game.ActiveObjects[tempIndex].typeOfObject == desiredArmy.unitTypes[j].type)
                        {
                            changeAmount--;
                        }
                    }
                }
            }

            for (int i = 0; i < currentProductionData.Count; i++)
            {
                for (int j = 0; j < desiredArmy.unitTypes.Count; j++)
                {
                    if (currentProductionData[i].type == desiredArmy.unitTypes[j].type)
                    {
                        changeAmount -= currentProductionData[i].numberInProduction;
                    }
                }
            }

            if (changeAmount < 0)
            {
                changeAmount = 0;
            }

            string tempPriorityType = "frigate1GroupU";
            float tempPriority = -1;

            for (int i = 0; i < currentProductionData.Count; i++)
            {
                if (currentProductionData[i].type == "frigate1GroupU" ||
                    currentProductionData[i].type == "frigate3GroupU" ||
                    currentProductionData[i].type == "frigate4GroupU")
                {
                    float iPriority = 1;

                    if (currentProductionData[i].number > 0)
                    {
                        iPriority = (float)(currentProductionData[i].numberExisting + currentProductionData[i].numberInProduction) /
                            (float)currentProductionData[i].number;
                    }

                    if (tempPriority == -1 || iPriority < tempPriority)
                    {
                        tempPriority = iPriority;
                        tempPriorityType = currentProductionData[i].type;
                    }
                }
            }

            // Arguments 1, 3 and 4 go with frigate1GroupU, frigate3GroupU and frigate4GroupU.
            if (tempPriority != -1 && changeAmount > 0)
            {
                if (productionOnHold == false && tempPriorityType == "frigate1GroupU")
                {
                    frigateShipyard.SpawnUnit(1);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("frigate1GroupU");
                }
                if (productionOnHold == false && tempPriorityType == "frigate3GroupU")
                {
                    frigateShipyard.SpawnUnit(3);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("frigate3GroupU");
                }
                if (productionOnHold == false && tempPriorityType == "frigate4GroupU")
                {
                    frigateShipyard.SpawnUnit(4);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("frigate4GroupU");
                }
            }
        }

        /// <summary>
        /// Empire counterpart for frigateShipyard buildings, choosing among frigate1Group through
        /// frigate4Group, paired with arguments 1 to 4.
        /// </summary>
        public void UpdateFrigateShipyardAI(ModuleFrigateShipyard frigateShipyard)
        {
            bool productionOnHold = false;
            bool noProduction = true;

            for (int j = 0; j < currentProductionData.Count; j++)
            {
                currentProductionData[j].numberExisting = 0;
                currentProductionData[j].numberInProduction = 0;
            }

            int numFrigateShipyards = 0;

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < currentProductionData.Count; j++)
                    {
                        if (currentProductionData[j].type == game.ActiveObjects[tempIndex].typeOfObject)
                        {
                            currentProductionData[j].numberExisting++;
                        }
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "frigateShipyard")
                    {
                        if (game.ActiveObjects[tempIndex].percentBuilt >= 100)
                        {
                            MoveOrder tempMO = new MoveOrder();
                            tempMO.destination = game.ActiveObjects[tempIndex].position + new Vector3(50000, 0, 0);

                            game.ActiveObjects[tempIndex].moveOrders.Clear();

                            if (game.ActiveObjects[tempIndex].moveOrders.Count == 0)
                            {
                                game.ActiveObjects[tempIndex].moveOrders.Add(tempMO);
                            }

                            numFrigateShipyards++;

                            if (playerAI.thisPlayerData.playerUnits[i] != frigateShipyard.id && game.ActiveObjects[tempIndex].buildingQueue.Count == 0)
                            {
                                productionOnHold = true;
                            }

                            if (game.ActiveObjects[tempIndex].buildingQueue.Count != 0)
                            {
                                noProduction = false;
                            }
                        }
                    }
                }
            }

            if (noProduction)
            {
                productionOnHold = false;
            }

            for (int i = 0; i < playerAI.thisPlayerData.playerUnitsInProduction.Count; i++)
            {
                for (int j = 0; j < currentProductionData.Count; j++)
                {
                    if (currentProductionData[j].type == playerAI.thisPlayerData.playerUnitsInProduction[i])
                    {
                        currentProductionData[j].numberInProduction++;
                    }
                }
            }

            //trim down desired count to what is existing and being produced
            int changeAmount = (int)(desiredArmyStrength);

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < desiredArmy.unitTypes.Count; j++)
                    {
                        if (game.ActiveObjects[tempIndex].typeOfObject == desiredArmy.unitTypes[j].type)
                        {
                            changeAmount--;
                        }
                    }
                }
            }

            for (int i = 0; i < currentProductionData.Count; i++)
            {
                for (int j = 0; j < desiredArmy.unitTypes.Count; j++)
                {
                    if (currentProductionData[i].type == desiredArmy.unitTypes[j].type)
                    {
                        changeAmount -= currentProductionData[i].numberInProduction;
                    }
                }
            }

            if (changeAmount < 0)
            {
                changeAmount = 0;
            }

            string tempPriorityType = "frigate1Group";
            float tempPriority = -1;

            for (int i = 0; i < currentProductionData.Count; i++)
            {
                if (currentProductionData[i].type == "frigate1Group" ||
                    currentProductionData[i].type == "frigate2Group" ||
                    currentProductionData[i].type == "frigate3Group" ||
                    currentProductionData[i].type == "frigate4Group")
                {
                    float iPriority = 1;

                    if (currentProductionData[i].number > 0)
                    {
                        iPriority = (float)(currentProductionData[i].numberExisting + currentProductionData[i].numberInProduction) /
                            (float)currentProductionData[i].number;
                    }

                    if (tempPriority == -1 || iPriority < tempPriority)
                    {
                        tempPriority = iPriority;
                        tempPriorityType = currentProductionData[i].type;
                    }
                }
            }

            if (tempPriority != -1 && changeAmount > 0)
            {
                if (productionOnHold == false && tempPriorityType == "frigate1Group")
                {
                    frigateShipyard.SpawnUnit(1);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("frigate1Group");
                }
                if (productionOnHold == false && tempPriorityType == "frigate2Group")
                {
                    frigateShipyard.SpawnUnit(2);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("frigate2Group");
                }
                if (productionOnHold == false && tempPriorityType == "frigate3Group")
                {
                    frigateShipyard.SpawnUnit(3);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("frigate3Group");
                }
                if (productionOnHold == false && tempPriorityType == "frigate4Group")
                {
                    frigateShipyard.SpawnUnit(4);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("frigate4Group");
                }
            }
        }

        /// <summary>
        /// Queues cruiser1 (argument 1) at this cruiserShipyard whenever a cruiser1 entry exists,
        /// changeAmount is positive and production is not on hold. With a single candidate type,
        /// the fill ratio has nothing to choose between.
        /// </summary>
        public void UpdateCruiserShipyardAI(ModuleCruiserShipyard cruiserShipyard)
        {
            bool productionOnHold = false;
            bool noProduction = true;

            for (int j = 0; j < currentProductionData.Count; j++)
            {
                currentProductionData[j].numberExisting = 0;
                currentProductionData[j].numberInProduction = 0;
            }

            int numCruiserShipyards = 0;

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < currentProductionData.Count; j++)
                    {
                        if (currentProductionData[j].type == game.ActiveObjects[tempIndex].typeOfObject)
                        {
                            currentProductionData[j].numberExisting++;
                        }
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "cruiserShipyard")
                    {
                        if (game.ActiveObjects[tempIndex].percentBuilt >= 100)
                        {
                            MoveOrder tempMO = new MoveOrder();
                            tempMO.destination = game.ActiveObjects[tempIndex].position + new Vector3(50000, 0, 0);

                            game.ActiveObjects[tempIndex].moveOrders.Clear();

                            if (game.ActiveObjects[tempIndex].moveOrders.Count == 0)
                            {
                                game.ActiveObjects[tempIndex].moveOrders.Add(tempMO);
                            }

                            numCruiserShipyards++;

                            if (playerAI.thisPlayerData.playerUnits[i] != cruiserShipyard.id && game.ActiveObjects[tempIndex].buildingQueue.Count == 0)
                            {
                                productionOnHold = true;
                            }

                            if (game.ActiveObjects[tempIndex].buildingQueue.Count != 0)
                            {
                                noProduction = false;
                            }
                        }
                    }
                }
            }

            if (noProduction)
            {
                productionOnHold = false;
            }

            for (int i = 0; i < playerAI.thisPlayerData.playerUnitsInProduction.Count; i++)
            {
                for (int j = 0; j < currentProductionData.Count; j++)
                {
                    if (currentProductionData[j].type == playerAI.thisPlayerData.playerUnitsInProduction[i])
                    {
                        currentProductionData[j].numberInProduction++;
                    }
                }
            }

            //trim down desired count to what is existing and being produced
            int changeAmount = (int)(desiredArmyStrength);

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < desiredArmy.unitTypes.Count; j++)
                    {
                        if (game.ActiveObjects[tempIndex].typeOfObject == desiredArmy.unitTypes[j].type)
                        {
                            changeAmount--;
                        }
                    }
                }
            }

            for (int i = 0; i < currentProductionData.Count; i++)
            {
                for (int j = 0; j < desiredArmy.unitTypes.Count; j++)
                {
                    if (currentProductionData[i].type == desiredArmy.unitTypes[j].type)
                    {
                        changeAmount -= currentProductionData[i].numberInProduction;
                    }
                }
            }

            if (changeAmount < 0)
            {
                changeAmount = 0;
            }

            string tempPriorityType = "cruiser1";
            float tempPriority = -1;

            for (int i = 0; i < currentProductionData.Count; i++)
            {
                if (currentProductionData[i].type == "cruiser1")
                {
                    float iPriority = 1;

                    if (currentProductionData[i].number > 0)
                    {
                        iPriority = (float)(currentProductionData[i].numberExisting + currentProductionData[i].numberInProduction) /
                            (float)currentProductionData[i].number;
                    }

                    if (tempPriority == -1 || iPriority < tempPriority)
                    {
                        tempPriority = iPriority;
                        tempPriorityType = currentProductionData[i].type;
                    }
                }
            }

            if (tempPriority != -1 && changeAmount > 0)
            {
                if (productionOnHold == false && tempPriorityType == "cruiser1")
                {
                    cruiserShipyard.SpawnUnit(1);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("cruiser1");
                }
            }
        }

        /// <summary>
        /// Union counterpart queuing uCruiser1 with argument 5. It runs only on cruiser turns of
        /// the rotation, while UpdateUCruiserShipyardAI runs for the same yard on every update.
        /// </summary>
        public void UpdateUCruiserShipyardAI2(SModuleCruiserShipyard cruiserShipyard)
        {
            bool productionOnHold = false;
            bool noProduction = true;

            for (int j = 0; j < currentProductionData.Count; j++)
            {
                currentProductionData[j].numberExisting = 0;
                currentProductionData[j].numberInProduction = 0;
            }

            int numCruiserShipyards = 0;

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < currentProductionData.Count; j++)
                    {
                        if (currentProductionData[j].type == game.ActiveObjects[tempIndex].typeOfObject)
                        {
                            currentProductionData[j].numberExisting++;
                        }
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "SCruiserShipyard")
                    {
                        if (game.ActiveObjects[tempIndex].percentBuilt >= 100)
                        {
                            MoveOrder tempMO = new MoveOrder();
                            tempMO.destination = game.ActiveObjects[tempIndex].position + new Vector3(50000, 0, 0);

                            game.ActiveObjects[tempIndex].moveOrders.Clear();

                            if (game.ActiveObjects[tempIndex].moveOrders.Count == 0)
                            {
                                game.ActiveObjects[tempIndex].moveOrders.Add(tempMO);
                            }

                            numCruiserShipyards++;

                            if (playerAI.thisPlayerData.playerUnits[i] != cruiserShipyard.id && game.ActiveObjects[tempIndex].buildingQueue.Count == 0)
                            {
                                productionOnHold = true;
                            }

                            if (game.ActiveObjects[tempIndex].buildingQueue.Count != 0)
                            {
                                noProduction = false;
                            }
                        }
                    }
                }
            }

            if (noProduction)
            {
                productionOnHold = false;
            }

            for (int i = 0; i < playerAI.thisPlayerData.playerUnitsInProduction.Count; i++)
            {
                for (int j = 0; j < currentProductionData.Count; j++)
                {
                    if (currentProductionData[j].type == playerAI.thisPlayerData.playerUnitsInProduction[i])
                    {
                        currentProductionData[j].numberInProduction++;
                    }
                }
            }

            //trim down desired count to what is existing and being produced
            int changeAmount = (int)(desiredArmyStrength);

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < desiredArmy.unitTypes.Count; j++)
                    {
                        if (game.ActiveObjects[tempIndex].typeOfObject == desiredArmy.unitTypes[j].type)
                        {
                            changeAmount--;
                        }
                    }
                }
            }

            for (int i = 0; i < currentProductionData.Count; i++)
            {
                for (int j = 0; j < desiredArmy.unitTypes.Count; j++)
                {
                    if (currentProductionData[i].type == desiredArmy.unitTypes[j].type)
                    {
                        changeAmount -= currentProductionData[i].numberInProduction;
                    }
                }
            }

            if (changeAmount < 0)
            {
                changeAmount = 0;
            }

            string tempPriorityType = "uCruiser1";
            float tempPriority = -1;

            for (int i = 0; i < currentProductionData.Count; i++)
            {
                if (currentProductionData[i].type == "uCruiser1")
                {
                    float iPriority = 1;

                    if (currentProductionData[i].number > 0)
                    {
                        iPriority = (float)(currentProductionData[i].numberExisting + currentProductionData[i].numberInProduction) /
                            (float)currentProductionData[i].number;
                    }

                    if (tempPriority == -1 || iPriority < tempPriority)
                    {
                        tempPriority = iPriority;
                        tempPriorityType = currentProductionData[i].type;
                    }
                }
            }

            if (tempPriority != -1 && changeAmount > 0)
            {
                if (productionOnHold == false && tempPriorityType == "uCruiser1")
                {
                    cruiserShipyard.SpawnUnit(5);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("uCruiser1");
                }
            }
        }

        /// <summary>
        /// Queues one of UColonyShip1–4, paired with arguments 2 to 5, at this SColonyStation,
        /// chosen by lowest fill ratio. There is no changeAmount gate. ProduceToMatchDesiredArmy
        /// lists a colony ship only while it is short, so an entry existing is what triggers a new
        /// ship, subject to the hold rule.
        /// </summary>
        public void UpdateUColonyStationAI(SModuleColonyStation colonyStation)
        {
            bool productionOnHold = false;
            bool noProduction = true;

            for (int j = 0; j < currentProductionData.Count; j++)
            {
                currentProductionData[j].numberExisting = 0;
                currentProductionData[j].numberInProduction = 0;
            }

            int numColonyStations = 0;

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < currentProductionData.Count; j++)
                    {
                        if (currentProductionData[j].type == game.ActiveObjects[tempIndex].typeOfObject)
                        {
                            currentProductionData[j].numberExisting++;
                        }
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "SColonyStation")
                    {
                        if (game.ActiveObjects[tempIndex].percentBuilt >= 100)
                        {
                            MoveOrder tempMO = new MoveOrder();
                            tempMO.destination = game.ActiveObjects[tempIndex].position + new Vector3(50000, 0, 0);

                            game.ActiveObjects[tempIndex].moveOrders.Clear();

                            if (game.ActiveObjects[tempIndex].moveOrders.Count == 0)
                            {
                                game.ActiveObjects[tempIndex].moveOrders.Add(tempMO);
                            }

                            numColonyStations++;

                            if (playerAI.thisPlayerData.playerUnits[i] != colonyStation.id && game.ActiveObjects[tempIndex].buildingQueue.Count == 0)
                            {
                                productionOnHold = true;
                            }

                            if (game.ActiveObjects[tempIndex].buildingQueue.Count != 0)
                            {
                                noProduction = false;
                            }
                        }
                    }
                }
            }

            if (noProduction)
            {
                productionOnHold = false;
            }

            for (int i = 0; i < playerAI.thisPlayerData.playerUnitsInProduction.Count; i++)
            {
                for (int j = 0; j < currentProductionData.Count; j++)
                {
                    if (currentProductionData[j].type == playerAI.thisPlayerData.playerUnitsInProduction[i])
                    {
                        currentProductionData[j].numberInProduction++;
                    }
                }
            }

            // Only the four colony ship types compete; ties keep the earlier entry.
            string tempPriorityType = "UColonyShip1";
            float tempPriority = -1;

            for (int i = 0; i < currentProductionData.Count; i++)
            {
                if (currentProductionData[i].type == "UColonyShip1" ||
                    currentProductionData[i].type == "UColonyShip2" ||
                    currentProductionData[i].type == "UColonyShip3" ||
                    currentProductionData[i].type == "UColonyShip4")
                {
                    float iPriority = 1;

                    if (currentProductionData[i].number > 0)
                    {
                        iPriority = (float)(currentProductionData[i].numberExisting + currentProductionData[i].numberInProduction) /
                            (float)currentProductionData[i].number;
                    }

                    if (tempPriority == -1 || iPriority < tempPriority)
                    {
                        tempPriority = iPriority;
                        tempPriorityType = currentProductionData[i].type;
                    }
                }
            }

            if (tempPriority != -1)
            {
                if (productionOnHold == false && tempPriorityType == "UColonyShip1")
                {
                    colonyStation.SpawnUnit(2);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("UColonyShip1");
                }
                if (productionOnHold == false && tempPriorityType == "UColonyShip2")
                {
                    colonyStation.SpawnUnit(3);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("UColonyShip2");
                }
                if (productionOnHold == false && tempPriorityType == "UColonyShip3")
                {
                    colonyStation.SpawnUnit(4);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("UColonyShip3");
                }
                if (productionOnHold == false && tempPriorityType == "UColonyShip4")
                {
                    colonyStation.SpawnUnit(5);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("UColonyShip4");
                }
            }
        }

        /// <summary>
        /// Empire counterpart for colonyStation buildings and colonyShip1–4.
        /// </summary>
        public void UpdateColonyStationAI(ModuleColonyStation colonyStation)
        {
            bool productionOnHold = false;
            bool noProduction = true;

            for (int j = 0; j < currentProductionData.Count; j++)
            {
                currentProductionData[j].numberExisting = 0;
                currentProductionData[j].numberInProduction = 0;
            }

            int numColonyStations = 0;

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    for (int j = 0; j < currentProductionData.Count; j++)
                    {
                        if (currentProductionData[j].type == game.ActiveObjects[tempIndex].typeOfObject)
                        {
                            currentProductionData[j].numberExisting++;
                        }
                    }

                    if (game.ActiveObjects[tempIndex].typeOfObject == "colonyStation")
                    {
                        if (game.ActiveObjects[tempIndex].percentBuilt >= 100)
                        {
                            MoveOrder tempMO = new MoveOrder();
                            tempMO.destination = game.ActiveObjects[tempIndex].position + new Vector3(50000, 0, 0);

                            game.ActiveObjects[tempIndex].moveOrders.Clear();

                            if (game.ActiveObjects[tempIndex].moveOrders.Count == 0)
                            {
                                game.ActiveObjects[tempIndex].moveOrders.Add(tempMO);
                            }

                            numColonyStations++;

                            if (playerAI.thisPlayerData.playerUnits[i] != colonyStation.id && game.ActiveObjects[tempIndex].buildingQueue.Count == 0)
                            {
                                productionOnHold = true;
                            }

                            if (game.ActiveObjects[tempIndex].buildingQueue.Count != 0)
                            {
                                noProduction = false;
                            }
                        }
                    }
                }
            }

            if (noProduction)
            {
                productionOnHold = false;
            }

            for (int i = 0; i < playerAI.thisPlayerData.playerUnitsInProduction.Count; i++)
            {
                for (int j = 0; j < currentProductionData.Count; j++)
                {
                    if (currentProductionData[j].type == playerAI.thisPlayerData.playerUnitsInProduction[i])
                    {
                        currentProductionData[j].numberInProduction++;
                    }
                }
            }

            string tempPriorityType = "colonyShip1";
            float tempPriority = -1;

            for (int i = 0; i < currentProductionData.Count; i++)
            {
                if (currentProductionData[i].type == "colonyShip1" ||
                    currentProductionData[i].type == "colonyShip2" ||
                    currentProductionData[i].type == "colonyShip3" ||
                    currentProductionData[i].type == "colonyShip4")
                {
                    float iPriority = 1;

                    if (currentProductionData[i].number > 0)
                    {
                        iPriority = (float)(currentProductionData[i].numberExisting + currentProductionData[i].numberInProduction) /
                            (float)currentProductionData[i].number;
                    }

                    if (tempPriority == -1 || iPriority < tempPriority)
                    {
                        tempPriority = iPriority;
                        tempPriorityType = currentProductionData[i].type;
                    }
                }
            }

            if (tempPriority != -1)
            {
                if (productionOnHold == false && tempPriorityType == "colonyShip1")
                {
                    colonyStation.SpawnUnit(2);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("colonyShip1");
                }
                if (productionOnHold == false && tempPriorityType == "colonyShip2")
                {
                    colonyStation.SpawnUnit(3);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("colonyShip2");
                }
                if (productionOnHold == false && tempPriorityType == "colonyShip3")
                {
                    colonyStation.SpawnUnit(4);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("colonyShip3");
                }
                if (productionOnHold == false && tempPriorityType == "colonyShip4")
                {
                    colonyStation.SpawnUnit(5);
                    playerAI.thisPlayerData.playerUnitsInProduction.Add("colonyShip4");
                }
            }
        }

        /// <summary>
        /// Builds a celestial base on this planet only while none of the AI's planets in its system
        /// has a CBShipyard module. The type from ChooseNextCelestialBase goes on the first free
        /// building node, and the loop stops after one.
        /// </summary>
        public void UpdatePlanetAI(CelestialBody celestialBody)
        {
            int cbShipyardCount = 0;

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    // Planets count only when in the AI's own system, that is when
                    // currentSystem.systemID equals playerAI.systemID.
                    if (game.ActiveObjects[tempIndex].currentSystem.systemID == playerAI.systemID &&
                        game.ActiveObjects[tempIndex].typeOfObject == "planet")
                    {
                        CelestialBody tempCelestialBody = (CelestialBody)game.ActiveObjects[tempIndex];

                        for (int j = 0; j < tempCelestialBody.connectingModules.Count; j++)
                        {
                            if (tempCelestialBody.connectingModules[j].typeOfObject == "CBShipyard")
                            {
                                cbShipyardCount++;
                            }
                        }
                    }
                }
            }

            if (cbShipyardCount == 0)
            {
                for (int i = 0; i < celestialBody.buildingNodes.Count; i++)
                {
                    if (celestialBody.buildingNodes[i].occupied == false)
                    {
                        string tempNextType = ChooseNextCelestialBase(celestialBody);

                        if (tempNextType != "null")
                        {
                            celestialBody.objectToBuild = tempNextType;
                            celestialBody.BuildStructure(celestialBody.buildingNodes[i]);
                            i = celestialBody.buildingNodes.Count;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An idle blank module gets one upgrade item. The base type from ChooseNextCelestialBase
        /// becomes an Upgrade… objectType, with buildTime 6 and initialCostIP, remainingCostIP and
        /// remainingCostIPInt all 250. The module's centerNode.nodeOwner is cast to CelestialBody
        /// for that choice.
        /// </summary>
        public void UpdateCelestialBlankAI(CelestialModuleBlank celestialBlank)
        {
            if (celestialBlank.buildingQueue.Count == 0)
            {
                string tempNextType = ChooseNextCelestialBase((CelestialBody)celestialBlank.centerNode.nodeOwner);

                if (tempNextType != "null")
                {
                    UnitQueueObject tempUnitQueueItem = new UnitQueueObject();
                    tempUnitQueueItem.gameObject = new UFighterGroup();

                    if (tempNextType == "shipyardBase")
                    {
                        tempUnitQueueItem.objectType = "UpgradeToShipyard";
                    }
                    else if (tempNextType == "tradeBase")
                    {
                        tempUnitQueueItem.objectType = "UpgradeToTrade";
                    }
                    else if (tempNextType == "researchBase")
                    {
                        tempUnitQueueItem.objectType = "UpgradeToResearch";
                    }
                    else if (tempNextType == "fortressBase")
                    {
                        tempUnitQueueItem.objectType = "UpgradeToFortress";
                    }

                    tempUnitQueueItem.buildTime = 6;
                    tempUnitQueueItem.initialCostIP = 250;
                    tempUnitQueueItem.remainingCostIP = 250;
                    tempUnitQueueItem.remainingCostIPInt = 250;

                    celestialBlank.buildingQueue.Add(tempUnitQueueItem);
                }
            }
        }

        /// <summary>
        /// Chooses the next base type from the modules on the AI's planets in its own system:
        /// shipyardBase while there is no CBShipyard, then researchBase while there is no
        /// CBResearch, then fortressBase.
        /// </summary>
        public string ChooseNextCelestialBase(CelestialBody celestialBody)
        {
            int numShipyards = 0;
            int numTrade = 0;
            int numResearch = 0;
            int numFortress = 0;

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].currentSystem.systemID == playerAI.systemID &&
                        game.ActiveObjects[tempIndex].typeOfObject == "planet")
                    {
                        CelestialBody tempCelestialBody = (CelestialBody)game.ActiveObjects[tempIndex];

                        for (int j = 0; j < tempCelestialBody.connectingModules.Count; j++)
                        {
                            if (tempCelestialBody.connectingModules[j].typeOfObject == "CBShipyard")
                            {
                                numShipyards++;
                            }
                            else if (tempCelestialBody.connectingModules[j].typeOfObject == "CBTrade")
                            {
                                numTrade++;
                            }
                            else if (tempCelestialBody.connectingModules[j].typeOfObject == "CBResearch")
                            {
                                numResearch++;
                            }
                            else if (tempCelestialBody.connectingModules[j].typeOfObject == "CBFortress")
                            {
                                numFortress++;
                            }
                        }
                    }
                }
            }

            if (numShipyards == 0)
            {
                return "shipyardBase";
            }
            else if (numResearch == 0)
            {
                return "researchBase";
            }
            else
            {
                return "fortressBase";
            }
        }

        /// <summary>
        /// Plans a fleet at this celestial shipyard once the player holds at least 1500
        /// influencePoints. The fleet is either one command ship to claim planets or warships for
        /// every production shortfall; the list goes to ConstructFleet and is then cleared.
        /// </summary>
        public void UpdateCelestialShipyardAI(CelestialModuleShipyard celestialShipyard)
        {
            int systemIndex = game.FindSolarSystemWithIndex(playerAI.systemID);

            // The planet goal grows with system time: 3 plus one per 120 s on easy or per 90 s
            // otherwise, truncated. 400 s on normal gives 3 + 4 = 7, and 250 s on easy gives 3 + 2
            // = 5.
            if (playerAI.difficulty == "easy")
            {
                desiredPlanetCount = 3 + (int)(game.level1.solarSystems[systemIndex].systemTime / 120);
            }
            else
            {
                desiredPlanetCount = 3 + (int)(game.level1.solarSystems[systemIndex].systemTime / 90);
            }

            int numPlanetSpotsAvailable = 0;

            // Capped by the planets that are free of modules or already owned by this shipyard's
            // owner.
            for (int i = 0; i < game.level1.solarSystems[systemIndex].celestialBodies.Count; i++)
            {
                if (game.level1.solarSystems[systemIndex].celestialBodies[i].connectingModules.Count == 0 ||
                    game.level1.solarSystems[systemIndex].celestialBodies[i].owner == celestialShipyard.owner)
                {
                    if (game.level1.solarSystems[systemIndex].celestialBodies[i].typeOfObject == "planet")
                    {
                        numPlanetSpotsAvailable++;
                    }
                }
            }

            if (desiredPlanetCount > numPlanetSpotsAvailable)
            {
                desiredPlanetCount = numPlanetSpotsAvailable;
            }

            int numCSLog = 0;
            int numCSInProduction = 0;

            // Command ships already on order at CBShipyards in this system (mcs or CommandShip in
            // fleetShipyardShipsToBuild) count as in production; numCSLog counts those shipyards.
            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].currentSystem.systemID == playerAI.systemID &&
                        game.ActiveObjects[tempIndex].typeOfObject == "CBShipyard")
                    {
                        for (int j = 0; j < game.ActiveObjects[tempIndex].fleetShipyardShipsToBuild.Count; j++)
                        {
                            if (game.ActiveObjects[tempIndex].fleetShipyardShipsToBuild[j] == "mcs" ||
                                game.ActiveObjects[tempIndex].fleetShipyardShipsToBuild[j] == "CommandShip")
                            {
                                numCSInProduction++;
                            }
                        }
                        numCSLog++;
                    }
                }
            }

            // Fills numberExisting for production entries from owned units, including fleet
            // contents. An mcs or CommandShip inside a fleet also adds to numCSInProduction, so
            // one travelling in a fleet blocks another claim order.
            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "fleet")
                    {
                        for (int j = 0; j < game.ActiveObjects[tempIndex].containedObjectIDs.Count; j++)
                        {
                            int tempIndex2 = game.FindObjectWithIndex(game.ActiveObjects[tempIndex].containedObjectIDs[j]);

                            if (tempIndex2 != -1)
                            {
                                if (game.ActiveObjects[tempIndex2].typeOfObject == "mcs" ||
                                    game.ActiveObjects[tempIndex2].typeOfObject == "CommandShip")
                                {
                                    numCSInProduction++;
                                }

                                for (int jj = 0; jj < currentProductionData.Count; jj++)
                                {
                                    if (game.ActiveObjects[tempIndex2].typeOfObject == currentProductionData[jj].type)
                                    {
                                        currentProductionData[jj].numberExisting++;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        for (int jj = 0; jj < currentProductionData.Count; jj++)
                        {
                            if (currentProductionData[jj].type == game.ActiveObjects[tempIndex].typeOfObject)
                            {
                                currentProductionData[jj].numberExisting++;
                            }
                        }
                    }
                }
            }

            // Ships queued at every CBShipyard building add to numCSInProduction and to
            // numberInProduction of the matching entries.
            for (int i = 0; i < playerAI.thisPlayerData.playerBuildings.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[i]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].typeOfObject == "CBShipyard")
                    {
                        CelestialModuleShipyard tempCelestialModuleShipyard = (CelestialModuleShipyard)game.ActiveObjects[tempIndex];

                        for (int j = 0; j < tempCelestialModuleShipyard.fleetShipyardShipsToBuild.Count; j++)
                        {
                            if (tempCelestialModuleShipyard.fleetShipyardShipsToBuild[j] == "mcs" ||
                                tempCelestialModuleShipyard.fleetShipyardShipsToBuild[j] == "CommandShip")
                            {
                                numCSInProduction++;
                            }

                            for (int jj = 0; jj < currentProductionData.Count; jj++)
                            {
                                if (currentProductionData[jj].type == tempCelestialModuleShipyard.fleetShipyardShipsToBuild[j])
                                {
                                    currentProductionData[jj].numberInProduction++;
                                }
                            }
                        }
                    }
                }
            }

            if (playerAI.thisPlayerData.influencePoints >= 1500)
            {
                //check system for mines and planets
                celestialShipyard.isPlanningFleet = true;
                // isPlanningFleet is raised around the planning and lowered right after
                // ConstructFleet.
                bool fleetObjectiveClaimPlanets = false;

                if (systemIndex != -1)
                {
                    int numMinesInSystem = 0;
                    int numPlanetsInSystem = 0;

                    // Bodies owned by "neutral" that are not a sun count as numMinesInSystem;
                    // bodies owned by this AI count toward numPlanetsInSystem.
                    for (int i = 0; i < game.level1.solarSystems[systemIndex].celestialBodies.Count; i++)
                    {
                        if (game.level1.solarSystems[systemIndex].celestialBodies[i].owner == "neutral" &&
                            game.level1.solarSystems[systemIndex].celestialBodies[i].typeOfObject != "sun")
                        {
                            numMinesInSystem++;
                        }
                        else if (game.level1.solarSystems[systemIndex].celestialBodies[i].owner == playerAI.owner)
                        {
                            numPlanetsInSystem++;
                        }
                    }

                    // A claim fleet is chosen only when free bodies remain, no command ship is
                    // ordered or in a fleet, and the AI owns fewer bodies than desiredPlanetCount.
                    if (numMinesInSystem > 0 && numCSInProduction == 0 && numPlanetsInSystem < desiredPlanetCount)
                    {
                        fleetObjectiveClaimPlanets = true;
                    }
                }

                // Claim fleets hold exactly one ship: mcs for the empire and CommandShip for any
                // other faction.
                if (fleetObjectiveClaimPlanets)
                {
                    //claiming planets, just build one command ship
                    if (playerAI.playerData.factionType == "empire")
                    {
                        celestialShipyard.fleetShipyardShipsToBuild.Add("mcs");
                    }
                    else
                    {
                        celestialShipyard.fleetShipyardShipsToBuild.Add("CommandShip");
                    }
                }
                else
                {
                    //building warships
                    int desiredProductionAmount = 0;

                    // Warship fleets first add each entry's shortfall, number minus existing and
                    // in production, as that many copies. Number 5 with 2 existing and 1 queued
                    // adds 2.
                    for (int i = 0; i < currentProductionData.Count; i++)
                    {
                        desiredProductionAmount += currentProductionData[i].number;

                        if (currentProductionData[i].numberExisting + currentProductionData[i].numberInProduction < currentProductionData[i].number)
                        {
                            int tempDesiredAmount = currentProductionData[i].number -
                                (currentProductionData[i].numberExisting + currentProductionData[i].numberInProduction);

                            if (tempDesiredAmount > 0)
                            {
                                for (int j = 0; j < tempDesiredAmount; j++)
                                {
                                    celestialShipyard.fleetShipyardShipsToBuild.Add(currentProductionData[i].type);
                                }
                            }
                        }
                    }

                    // If the list is still shorter than the summed numbers, the remainder is split
                    // by desiredArmy shares and truncated. Numbers summing to 10 with 6 listed
                    // leave 4, which shares of 0.5 and 0.5 turn into 2 of each.
                    if (celestialShipyard.fleetShipyardShipsToBuild.Count < desiredProductionAmount)
                    {
                        desiredProductionAmount = desiredProductionAmount - celestialShipyard.fleetShipyardShipsToBuild.Count;

                        for (int i = 0; i < desiredArmy.unitTypes.Count; i++)
                        {
                            int tempDesiredAmount = (int)(desiredArmy.unitTypes[i].percent * desiredProductionAmount);

                            if (tempDesiredAmount > 0)
                            {
                                for (int j = 0; j < tempDesiredAmount; j++)
                                {
                                    celestialShipyard.fleetShipyardShipsToBuild.Add(desiredArmy.unitTypes[i].type);
                                } //end for adding desired amounts
                            }
                        }
                    }

                }

                // The ship list is cleared after ConstructFleet, so each planning pass starts
                // empty.
                celestialShipyard.ConstructFleet();
                celestialShipyard.isPlanningFleet = false;
                celestialShipyard.fleetShipyardShipsToBuild.Clear();
            }
        }

        /// <summary>
        /// When credits or ore drop below 100 and more than one owned unit has something queued,
        /// puts all but one of them on hold. The one kept is the first producing unit, replaced by
        /// any later one whose type has a strictly smaller priority, or by any listed type if the
        /// first is unlisted. Example: a refinery (2) found before a CommandCenter (1) leaves only
        /// the CommandCenter running.
        /// </summary>
        public void HaltProduction()
        {
            bool notEnoughResources = false;

            // Reads the copies of credits and metal that UpdateProductionAI makes just before
            // calling this method.
            if (playerAI.thisPlayerData.credits < 100 || playerAI.thisPlayerData.ore < 100)
            {
                notEnoughResources = true;
            }

            int numFoundInProduction = 0;
            int indexToPrioritize = -1;
            float tempGreaterPriority = -1;

            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1 && game.ActiveObjects[tempIndex].buildingQueue.Count > 0)
                {
                    numFoundInProduction++;

                    // indexToPrioritize holds an ActiveObjects index, not an id, and is compared
                    // with tempIndex below.
                    if (indexToPrioritize == -1)
                    {
                        indexToPrioritize = tempIndex;

                        for (int j = 0; j < currentProductionBuildingPriorities.Count; j++)
                        {
                            if (game.ActiveObjects[tempIndex].typeOfObject == currentProductionBuildingPriorities[j].objectType)
                            {
                                tempGreaterPriority = currentProductionBuildingPriorities[j].priority;
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < currentProductionBuildingPriorities.Count; j++)
                        {
                            if (game.ActiveObjects[tempIndex].typeOfObject == currentProductionBuildingPriorities[j].objectType)
                            {
                                if (currentProductionBuildingPriorities[j].priority < tempGreaterPriority || tempGreaterPriority == -1)
                                {
                                    indexToPrioritize = tempIndex;
                                    tempGreaterPriority = currentProductionBuildingPriorities[j].priority;
                                }
                            }
                        }
                    }
                }
            }

            // Every hold is lifted first, so holds last only until the next call.
            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1 && game.ActiveObjects[tempIndex].buildingQueue.Count > 0)
                {
                    game.ActiveObjects[tempIndex].productionOnHold = false;
                }
            }

            // With ample resources, or only one producer, nothing is held.
            if (notEnoughResources && numFoundInProduction > 1)
            {
                for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
                {
                    int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                    if (tempIndex != -1 && game.ActiveObjects[tempIndex].buildingQueue.Count > 0 &&
                        tempIndex != indexToPrioritize)
                    {
                        game.ActiveObjects[tempIndex].productionOnHold = true;
                    }
                }
            }
        }

        /// <summary>
        /// Main production pass. It deploys mcs units, copies the faction's resources, raises
        /// defense priorities during a confrontation, rotates the shipyard turn and applies
        /// HaltProduction. Then, for each owned building not on ignoreFromAIList, it applies the
        /// threat override to the build order, may append a third refinery or a new shipyard order,
        /// and hands the building to its update method. System AIs also update planets and
        /// celestial modules, and finished buildings have their type's queues redistributed.
        /// </summary>
        public void UpdateProductionAI()
        {
            if (playerAI.thisPlayerData.playerBuildings.Count == 0)
            {
                for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
                {
                    int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                    if (tempIndex != -1 && game.ActiveObjects[tempIndex].typeOfObject == "mcs")
                    {
                        MCS tempMCS = (MCS)game.ActiveObjects[tempIndex];
                        tempMCS.SpawnBuilding(0);
                    }
                }
            }

            // Every owned mcs gets SpawnBuilding(0) on each update.
            for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
            {
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                if (tempIndex != -1 && game.ActiveObjects[tempIndex].typeOfObject == "mcs")
                {
                    MCS tempMCS = (MCS)game.ActiveObjects[tempIndex];
                    tempMCS.SpawnBuilding(0);
                }
            }

            //copy current resources
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == playerAI.owner)
                {
                    playerAI.thisPlayerData.credits = game.level1.players[i].credits;
                    playerAI.thisPlayerData.ore = game.level1.players[i].metal;
                    playerAI.thisPlayerData.influencePoints = game.level1.players[i].influencePoints;
                }
            }

            bool defenseNeeded = false;
            buildingTypeNeeded = "null";

            // A currentConfrontation of -1 or below sets defense priorities for HaltProduction.
            // Empire: command centers first, fighter and frigate shipyards second, refineries
            // third. Union: SCruiserShipyard and CommandShip first, SFighterShipyard second,
            // SFrigateShipyard and SRefinery third. They are written into the shared priority
            // objects, so they persist.
            if (playerAI.behaviorAI.currentConfrontation <= -1)
            {
                defenseNeeded = true;
                buildingTypeNeeded = "defense";
            }

            if (defenseNeeded)
            {
                for (int i = 0; i < currentProductionBuildingPriorities.Count; i++)
                {
                    if (playerAI.playerData.factionType == "empire")
                    {
                        if (currentProductionBuildingPriorities[i].objectType == "CommandCenter")
                        {
                            currentProductionBuildingPriorities[i].priority = 1;
                        }
                        if (currentProductionBuildingPriorities[i].objectType == "fighterShipyard")
                        {
                            currentProductionBuildingPriorities[i].priority = 2;
                        }
                        if (currentProductionBuildingPriorities[i].objectType == "frigateShipyard")
                        {
                            currentProductionBuildingPriorities[i].priority = 2;
                        }
                        if (currentProductionBuildingPriorities[i].objectType == "refinery")
                        {
                            currentProductionBuildingPriorities[i].priority = 3;
                        }
                    }

                    if (playerAI.playerData.factionType == "union")
                    {
                        if (currentProductionBuildingPriorities[i].objectType == "SCruiserShipyard")
                        {
                            currentProductionBuildingPriorities[i].priority = 1;
                        }
                        if (currentProductionBuildingPriorities[i].objectType == "CommandShip")
                        {
                            currentProductionBuildingPriorities[i].priority = 1;
                        }
                        if (currentProductionBuildingPriorities[i].objectType == "SFighterShipyard")
                        {
                            currentProductionBuildingPriorities[i].priority = 2;
                        }
                        if (currentProductionBuildingPriorities[i].objectType == "SFrigateShipyard")
                        {
                            currentProductionBuildingPriorities[i].priority = 3;
                        }
                        if (currentProductionBuildingPriorities[i].objectType == "SRefinery")
                        {
                            currentProductionBuildingPriorities[i].priority = 3;
                        }
                    }
                }
            }

            //rotate which kind of shipyard gets updated
            shipyardToUpdateFirst++;

            // Wraps at 6 for easy and normal and otherwise at 7; see shipyardToUpdateFirst.
            if (playerAI.playerData.difficulty == "easy" || playerAI.playerData.difficulty == "normal")
            {
                if (shipyardToUpdateFirst >= 6)
                {
                    shipyardToUpdateFirst = 1;
                }
            }

            if (shipyardToUpdateFirst >= 7)
            {
                shipyardToUpdateFirst = 1;
            }

            // Called after the resource copy, so the hold decision uses this update's balance.
            HaltProduction();

            // productionAdded limits shipyard expansion to one building's pass per update.
            // commandCenterUpdated stops later command centers once one has taken a build target.
            bool productionAdded = false;
            bool commandCenterUpdated = false;

            for (int i = 0; i < playerAI.thisPlayerData.playerBuildings.Count; i++)
            {
                bool ignoredByAI = false;

                for (int j = 0; j < playerAI.ignoreFromAIList.Count; j++)
                {
                    if (playerAI.thisPlayerData.playerBuildings[i] == playerAI.ignoreFromAIList[j])
                    {
                        ignoredByAI = true;
                        j = playerAI.ignoreFromAIList.Count;
                    }
                }

                // Missing or ignored buildings are skipped entirely.
                int buildingIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[i]);

                if (buildingIndex == -1 || ignoredByAI)
                {
                    continue;
                }

                // Every entry's priority is reset to 0 for each building, so the override below
                // lasts only while this building is handled; its own command center or command
                // ship sees the result later in the same iteration.
                for (int j = 0; j < buildOrders.Count; j++)
                {
                    if (buildOrders[j].buildOrderID == currentBuildOrder)
                    {
                        for (int k = 0; k < buildOrders[j].initialBuildOrder.Count; k++)
                        {
                            buildOrders[j].initialBuildOrder[k].priority = 0;
                        }
                    }
                }

                //is this base threatened?
                defenseNeeded = false;

                // The base commanded by this building needs defense when it has a threat and
                // either threatResult exceeds 1.15, or threatLevel is above 1 and threatAmount
                // exceeds defenseAmount. A threatResult of 1.2 qualifies on its own.
                for (int j = 0; j < playerAI.thisPlayerData.bases.Count; j++)
                {
                    if (playerAI.thisPlayerData.bases[j].commandUnit.id == playerAI.thisPlayerData.playerBuildings[i] &&
                        playerAI.thisPlayerData.bases[j].threatAmount > 0)
                    {
                        if (playerAI.thisPlayerData.bases[j].threatResult > 1.15f ||
                            (playerAI.thisPlayerData.bases[j].threatLevel > 1 &&
                             playerAI.thisPlayerData.bases[j].threatAmount > playerAI.thisPlayerData.bases[j].defenseAmount))
                        {
                            defenseNeeded = true;
                        }
                    }
                }

                // Any owned defensePlatform1 with an emptyWeapon slot also triggers the override,
                // with or without a threat.
                bool emptyPlatformFound = false;

                for (int j = 0; j < playerAI.thisPlayerData.playerBuildings.Count; j++)
                {
                    int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[j]);

                    if (tempIndex != -1 && game.ActiveObjects[tempIndex].typeOfObject == "defensePlatform1")
                    {
                        for (int k = 0; k < game.ActiveObjects[tempIndex].Weapons.Count; k++)
                        {
                            if (game.ActiveObjects[tempIndex].Weapons[k].typeOfObject == "emptyWeapon")
                            {
                                emptyPlatformFound = true;
                            }
                        }
                    }
                }

                if ((defenseNeeded || emptyPlatformFound) && allowDefensiveBuildOverride)
                {
                    // Defenses counted are built defensePlatform1, gatlingTurret and plasmaTurret;
                    // union AIs also add those names found in playerUnitsInProduction.
                    int numDefenses = 0;

                    for (int j = 0; j < playerAI.thisPlayerData.playerBuildings.Count; j++)
                    {
                        int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[j]);

                        if (tempIndex != -1)
                        {
                            if (game.ActiveObjects[tempIndex].typeOfObject == "defensePlatform1" ||
                                game.ActiveObjects[tempIndex].typeOfObject == "gatlingTurret" ||
                                game.ActiveObjects[tempIndex].typeOfObject == "plasmaTurret")
                            {
                                numDefenses++;
                            }
                        }
                    }

                    if (playerAI.playerData.factionType == "union")
                    {
                        for (int j = 0; j < playerAI.thisPlayerData.playerUnitsInProduction.Count; j++)
                        {
                            if (playerAI.thisPlayerData.playerUnitsInProduction[j] == "defensePlatform1" ||
                                playerAI.thisPlayerData.playerUnitsInProduction[j] == "gatlingTurret" ||
                                playerAI.thisPlayerData.playerUnitsInProduction[j] == "plasmaTurret")
                            {
                                numDefenses++;
                            }
                        }
                    }

                    bool skipDefenses = false;

                    // Empire AIs stop adding defenses at maxTurrets.
                    if (playerAI.playerData.factionType == "empire" && numDefenses >= maxTurrets)
                    {
                        skipDefenses = true;
                    }

                    // For a union command ship, owned platforms within 200000 units get each empty
                    // weapon slot upgraded with type 1. Arming any platform, or already having
                    // maxDefensePlatforms defenses, skips ordering more this update.
                    if (playerAI.playerData.factionType == "union" && game.ActiveObjects[buildingIndex].typeOfObject == "CommandShip")
                    {
                        //arm nearby platforms that still have empty weapon slots
                        bool platformUpgraded = false;

                        for (int j = 0; j < playerAI.thisPlayerData.playerBuildings.Count; j++)
                        {
                            int platformIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[j]);

                            if (platformIndex != -1 && game.ActiveObjects[platformIndex].typeOfObject == "defensePlatform1")
                            {
                                float tempDistance = Vector3.Distance(game.ActiveObjects[platformIndex].position, game.ActiveObjects[buildingIndex].position);

                                if (tempDistance < 200000)
                                {
                                    DefensePlatform1 tempPlatform = (DefensePlatform1)game.ActiveObjects[platformIndex];

                                    for (int k = 0; k < tempPlatform.Weapons.Count; k++)
                                    {
                                        if (tempPlatform.Weapons[k].typeOfObject == "emptyWeapon")
                                        {
                                            platformUpgraded = true;
                                            tempPlatform.upgradeWith = 1;

                                            // The loop keeps overwriting activeUpgradeNode, so the
                                            // last unoccupied node is the one used.
                                            for (int n = 0; n < tempPlatform.shipUpgradeNodes.Count; n++)
                                            {
                                                if (tempPlatform.shipUpgradeNodes[n].occupied == false)
                                                {
                                                    tempPlatform.activeUpgradeNode = tempPlatform.shipUpgradeNodes[n];
                                                }
                                            }

                                            tempPlatform.UpgradeWeaponNode();
                                        }
                                    }
                                }
                            }
                        }

                        if (platformUpgraded)
                        {
                            skipDefenses = true;
                        }

                        if (numDefenses >= maxDefensePlatforms)
                        {
                            skipDefenses = true;
                        }
                    }

                    // Override: defense entries are reopened with priority 0 and other entries get
                    // priority -1, which the first-open-entry step in the command center and
                    // command ship methods refuses. Without a built SCruiserShipyard,
                    // SCruiserShipyard and Tier2 entries keep priority 0, so the platform
                    // prerequisites can still go ahead.
                    if (skipDefenses == false)
                    {
                        //put defenses first and hold everything else
                        for (int j = 0; j < buildOrders.Count; j++)
                        {
                            if (buildOrders[j].buildOrderID == currentBuildOrder)
                            {
                                for (int k = 0; k < buildOrders[j].initialBuildOrder.Count; k++)
                                {
                                    string tempType = buildOrders[j].initialBuildOrder[k].objectToBuild;

                                    if (tempType == "defensePlatform1" || tempType == "gatlingTurret" || tempType == "plasmaTurret")
                                    {
                                        buildOrders[j].initialBuildOrder[k].priority = 0;
                                        buildOrders[j].initialBuildOrder[k].completed = false;
                                    }
                                    else
                                    {
                                        bool hasCruiserYard = false;

                                        for (int n = 0; n < playerAI.thisPlayerData.playerBuildings.Count; n++)
                                        {
                                            int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[n]);

                                            if (tempIndex != -1 && game.ActiveObjects[tempIndex].typeOfObject == "SCruiserShipyard")
                                            {
                                                hasCruiserYard = true;
                                            }
                                        }

                                        if (hasCruiserYard || (tempType != "SCruiserShipyard" && tempType != "Tier2"))
                                        {
                                            buildOrders[j].initialBuildOrder[k].priority = -1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                int systemIndex = game.FindSolarSystemWithIndex(playerAI.systemID);
                // The order counts as finished when every initial entry is completed and no
                // secondary entry remains.
                bool buildOrderFinished = true;

                for (int j = 0; j < buildOrders.Count; j++)
                {
                    if (buildOrders[j].buildOrderID == currentBuildOrder)
                    {
                        for (int k = 0; k < buildOrders[j].initialBuildOrder.Count; k++)
                        {
                            if (buildOrders[j].initialBuildOrder[k].completed == false)
                            {
                                buildOrderFinished = false;
                            }
                        }

                        if (buildOrders[j].secondaryBuildOrder.Count > 0)
                        {
                            buildOrderFinished = false;
                        }
                    }
                }

                float systemTime = game.level1.solarSystems[systemIndex].systemTime;

                //add a third refinery later in the game
                if ((playerAI.playerData.factionType == "empire" && (systemTime > 180 || buildOrderFinished)) ||
                    (playerAI.playerData.factionType == "union" && playerAI.playerData.difficulty != "easy" && (systemTime > 240 || buildOrderFinished)))
                {
                    // Third refinery: empire after 180 s of system time or a finished order; union
                    // only off easy, after 240 s or a finished order. One is appended when exactly
                    // two refinery entries with isContinuing set exist, so it happens once. An
                    // easy empire order has one refinery entry and never gets it.
                    for (int j = 0; j < buildOrders.Count; j++)
                    {
                        if (buildOrders[j].buildOrderID == currentBuildOrder)
                        {
                            int numRefineryOrders = 0;

                            for (int k = 0; k < buildOrders[j].initialBuildOrder.Count; k++)
                            {
                                if (buildOrders[j].initialBuildOrder[k].objectToBuild == "refinery" ||
                                    buildOrders[j].initialBuildOrder[k].objectToBuild == "SRefinery")
                                {
                                    if (buildOrders[j].initialBuildOrder[k].isContinuing)
                                    {
                                        numRefineryOrders++;
                                    }
                                }
                            }

                            if (numRefineryOrders == 2)
                            {
                                if (playerAI.playerData.factionType == "empire")
                                {
                                    CompBuildOrderObject tempBuildOrderObject = new CompBuildOrderObject();
                                    tempBuildOrderObject.objectToBuild = "refinery";
                                    tempBuildOrderObject.buildPosition = new Vector3(10000, 0, 0);
                                    tempBuildOrderObject.buildAtEachBase = true;

                                    buildOrders[j].initialBuildOrder.Add(tempBuildOrderObject);
                                }

                                if (playerAI.playerData.factionType == "union")
                                {
                                    CompBuildOrderObject tempBuildOrderObject = new CompBuildOrderObject();
                                    tempBuildOrderObject.objectToBuild = "SRefinery";
                                    tempBuildOrderObject.buildPosition = new Vector3(10000, 0, 10000);
                                    tempBuildOrderObject.buildAtEachBase = true;

                                    buildOrders[j].initialBuildOrder.Add(tempBuildOrderObject);
                                }
                            }
                        }
                    }
                }

                // Shipyard expansion runs after 180 s or once the order is finished, and for only
                // one building per update.
                if ((systemTime > 180 || buildOrderFinished) && productionAdded == false)
                {
                    bool commandShipInProduction = false;

                    for (int j = 0; j < playerAI.thisPlayerData.playerUnitsInProduction.Count; j++)
                    {
                        if (playerAI.thisPlayerData.playerUnitsInProduction[j] == "CommandShip")
                        {
                            commandShipInProduction = true;
                        }
                    }

                    // basesReady needs every owned building fully built. With buildings still
                    // listed as in production, union AIs are never ready, and empire AIs are not
                    // ready when buildings at 50% or less are at least as many as finished command
                    // centers.
                    bool basesReady = true;

                    for (int j = 0; j < playerAI.thisPlayerData.playerBuildings.Count; j++)
                    {
                        int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[j]);

                        if (tempIndex != -1 && game.ActiveObjects[tempIndex].percentBuilt < 100)
                        {
                            basesReady = false;
                        }
                    }

                    if (playerAI.thisPlayerData.playerBuildingsInProduction.Count > 0)
                    {
                        if (playerAI.playerData.factionType == "union")
                        {
                            basesReady = false;
                        }
                        else
                        {
                            int numCommandCenters = 0;

                            for (int j = 0; j < playerAI.thisPlayerData.playerBuildings.Count; j++)
                            {
                                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[j]);

                                if (tempIndex != -1 && game.ActiveObjects[tempIndex].percentBuilt >= 100 &&
                                    game.ActiveObjects[tempIndex].typeOfObject == "CommandCenter")
                                {
                                    numCommandCenters++;
                                }
                            }

                            int numHalfBuilt = 0;

                            for (int j = 0; j < playerAI.thisPlayerData.playerBuildings.Count; j++)
                            {
                                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[j]);

                                if (tempIndex != -1 && game.ActiveObjects[tempIndex].percentBuilt <= 50)
                                {
                                    numHalfBuilt++;
                                }
                            }

                            if (numHalfBuilt >= numCommandCenters)
                            {
                                basesReady = false;
                            }
                        }
                    }

                    // Above 70000 credits and metal the readiness test is overridden.
                    if (playerAI.playerData.credits > 70000 && playerAI.playerData.metal > 70000)
                    {
                        basesReady = true;
                    }

                    // Expansion also needs more than 30000 credits and metal, no CommandShip in
                    // production and more than 10 s since the last addition; otherwise the else
                    // branch closes pending shipyard orders.
                    if (playerAI.playerData.credits > 30000 && playerAI.playerData.metal > 30000 && basesReady &&
                        commandShipInProduction == false && timeSinceProductionAdded > 10)
                    {
                        productionAdded = true;

                        for (int j = 0; j < buildOrders.Count; j++)
                        {
                            if (buildOrders[j].buildOrderID == currentBuildOrder)
                            {
                                for (int k = 0; k < buildOrders[j].initialBuildOrder.Count; k++)
                                {
                                    // Each entry re-checks the spacing timer; once an addition
                                    // resets it to 0, the remaining entries do nothing in this
                                    // pass.
                                    if (timeSinceProductionAdded > 10)
                                    {
                                        // Enemy anti-fighter and anti-frigate strength are summed
                                        // over all other players. With none, both are 0 and the
                                        // fighter strength comparison below passes.
                                        float antiFighterStrength = 0;
                                        float antiFrigateStrength = 0;

                                        for (int n = 0; n < playerAI.otherPlayersData.Count; n++)
                                        {
                                            antiFighterStrength += playerAI.otherPlayersData[n].enemyAntiFighterStrength;
                                            antiFrigateStrength += playerAI.otherPlayersData[n].enemyAntiFrigateStrength;
                                        }

                                        // Busy flags start true and turn false if any built
                                        // shipyard of that class has an empty queue, so a class
                                        // with no yard stays busy.
                                        bool fighterShipyardsBusy = true;
                                        bool frigateShipyardsBusy = true;
                                        bool cruiserShipyardsBusy = true;

                                        //count fighter shipyards
                                        int numFighterShipyards = 0;

                                        // Fighter yards counted: built ones, one a command center
                                        // or command ship has in progress below 100%, and ids in
                                        // playerBuildingsInProduction.
                                        for (int n = 0; n < playerAI.thisPlayerData.playerBuildings.Count; n++)
                                        {
                                            int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[n]);

                                            if (tempIndex != -1)
                                            {
                                                if (game.ActiveObjects[tempIndex].typeOfObject == "fighterShipyard" ||
                                                    game.ActiveObjects[tempIndex].typeOfObject == "SFighterShipyard")
                                                {
                                                    numFighterShipyards++;

                                                    if (game.ActiveObjects[tempIndex].buildingQueue.Count == 0)
                                                    {
                                                        fighterShipyardsBusy = false;
                                                    }
                                                }

                                                if (game.ActiveObjects[tempIndex].typeOfObject == "CommandCenter")
                                                {
                                                    CommandCenter tempCommandCenter = (CommandCenter)game.ActiveObjects[tempIndex];

                                                    if (tempCommandCenter.buildingInProgress != null &&
                                                        tempCommandCenter.buildingInProgress.percentBuilt < 100 &&
                                                        tempCommandCenter.buildingInProgress.typeOfObject == "fighterShipyard")
                                                    {
                                                        numFighterShipyards++;
                                                    }
                                                }

                                                if (game.ActiveObjects[tempIndex].typeOfObject == "CommandShip")
                                                {
                                                    CommandShip tempCommandShip = (CommandShip)game.ActiveObjects[tempIndex];

                                                    if (tempCommandShip.buildingInProgress != null &&
                                                        tempCommandShip.buildingInProgress.percentBuilt < 100 &&
                                                        tempCommandShip.buildingInProgress.typeOfObject == "SFighterShipyard")
                                                    {
                                                        numFighterShipyards++;
                                                    }
                                                }
                                            }
                                        }

                                        for (int n = 0; n < playerAI.thisPlayerData.playerBuildingsInProduction.Count; n++)
                                        {
                                            int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildingsInProduction[n]);

                                            if (tempIndex != -1)
                                            {
                                                if (game.ActiveObjects[tempIndex].typeOfObject == "fighterShipyard" ||
                                                    game.ActiveObjects[tempIndex].typeOfObject == "SFighterShipyard")
                                                {
                                                    numFighterShipyards++;
                                                }
                                            }
                                        }

                                        //count frigate shipyards
                                        int numFrigateShipyards = 0;

                                        for (int n = 0; n < playerAI.thisPlayerData.playerBuildings.Count; n++)
                                        {
                                            int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[n]);

                                            if (tempIndex != -1)
                                            {
                                                if (game.ActiveObjects[tempIndex].typeOfObject == "frigateShipyard" ||
                                                    game.ActiveObjects[tempIndex].typeOfObject == "SFrigateShipyard")
                                                {
                                                    numFrigateShipyards++;

                                                    if (game.ActiveObjects[tempIndex].buildingQueue.Count == 0)
                                                    {
                                                        frigateShipyardsBusy = false;
                                                    }
                                                }

                                                if (game.ActiveObjects[tempIndex].typeOfObject == "CommandCenter")
                                                {
                                                    CommandCenter tempCommandCenter = (CommandCenter)game.ActiveObjects[tempIndex];

                                                    if (tempCommandCenter.buildingInProgress != null &&
                                                        tempCommandCenter.buildingInProgress.percentBuilt < 100 &&
                                                        tempCommandCenter.buildingInProgress.typeOfObject == "frigateShipyard")
                                                    {
                                                        numFrigateShipyards++;
                                                    }
                                                }

                                                if (game.ActiveObjects[tempIndex].typeOfObject == "CommandShip")
                                                {
                                                    CommandShip tempCommandShip = (CommandShip)game.ActiveObjects[tempIndex];

                                                    if (tempCommandShip.buildingInProgress != null &&
                                                        tempCommandShip.buildingInProgress.percentBuilt < 100 &&
                                                        tempCommandShip.buildingInProgress.typeOfObject == "SFrigateShipyard")
                                                    {
                                                        numFrigateShipyards++;
                                                    }
                                                }
                                            }
                                        }

                                        for (int n = 0; n < playerAI.thisPlayerData.playerBuildingsInProduction.Count; n++)
                                        {
                                            int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildingsInProduction[n]);

                                            if (tempIndex != -1)
                                            {
                                                if (game.ActiveObjects[tempIndex].typeOfObject == "frigateShipyard" ||
                                                    game.ActiveObjects[tempIndex].typeOfObject == "SFrigateShipyard")
                                                {
                                                    numFrigateShipyards++;
                                                }
                                            }
                                        }

                                        //count cruiser shipyards
                                        int numCruiserShipyards = 0;

                                        for (int n = 0; n < playerAI.thisPlayerData.playerBuildings.Count; n++)
                                        {
                                            int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[n]);

                                            if (tempIndex != -1)
                                            {
                                                if (game.ActiveObjects[tempIndex].typeOfObject == "cruiserShipyard" ||
                                                    game.ActiveObjects[tempIndex].typeOfObject == "SCruiserShipyard")
                                                {
                                                    numCruiserShipyards++;

                                                    if (game.ActiveObjects[tempIndex].buildingQueue.Count == 0)
                                                    {
                                                        cruiserShipyardsBusy = false;
                                                    }
                                                }

                                                // Cruiser yards also count a command center or
                                                // command ship whose objectToBuild already names
                                                // one.
                                                if (game.ActiveObjects[tempIndex].typeOfObject == "CommandCenter" ||
                                                    game.ActiveObjects[tempIndex].typeOfObject == "CommandShip")
                                                {
                                                    if (game.ActiveObjects[tempIndex].objectToBuild == "cruiserShipyard" ||
                                                        game.ActiveObjects[tempIndex].objectToBuild == "SCruiserShipyard")
                                                    {
                                                        numCruiserShipyards++;
                                                    }
                                                }

                                                if (game.ActiveObjects[tempIndex].typeOfObject == "CommandCenter")
                                                {
                                                    CommandCenter tempCommandCenter = (CommandCenter)game.ActiveObjects[tempIndex];

                                                    if (tempCommandCenter.buildingInProgress != null &&
                                                        tempCommandCenter.buildingInProgress.percentBuilt < 100 &&
                                                        tempCommandCenter.buildingInProgress.typeOfObject == "cruiserShipyard")
                                                    {
                                                        numCruiserShipyards++;
                                                    }
                                                }

                                                if (game.ActiveObjects[tempIndex].typeOfObject == "CommandShip")
                                                {
                                                    CommandShip tempCommandShip = (CommandShip)game.ActiveObjects[tempIndex];

                                                    if (tempCommandShip.buildingInProgress != null &&
                                                        tempCommandShip.buildingInProgress.percentBuilt < 100 &&
                                                        tempCommandShip.buildingInProgress.typeOfObject == "SCruiserShipyard")
                                                    {
                                                        numCruiserShipyards++;
                                                    }
                                                }
                                            }
                                        }

                                        for (int n = 0; n < playerAI.thisPlayerData.playerBuildingsInProduction.Count; n++)
                                        {
                                            int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildingsInProduction[n]);

                                            if (tempIndex != -1)
                                            {
                                                if (game.ActiveObjects[tempIndex].typeOfObject == "cruiserShipyard" ||
                                                    game.ActiveObjects[tempIndex].typeOfObject == "SCruiserShipyard")
                                                {
                                                    numCruiserShipyards++;
                                                }
                                            }
                                        }

                                        string tempOrderType = buildOrders[j].initialBuildOrder[k].objectToBuild;

                                        // Fighter yards come first when enemy anti-fighter
                                        // strength is at least its anti-frigate strength, the cap
                                        // is not reached and every yard is busy or none exists.
                                        // Example: 40 against 30, one busy fighter yard, cap 2
                                        // reopens fighter entries, or adds a new entry if none is
                                        // listed. continue skips the frigate and cruiser tests for
                                        // this entry.
                                        if (antiFighterStrength >= antiFrigateStrength && numFighterShipyards < maxFighterShipyards &&
                                            (fighterShipyardsBusy || numFighterShipyards == 0))
                                        {
                                            // Reopening with completed false and priority 0 makes
                                            // the first-open-entry step build it again.
                                            if (tempOrderType == "fighterShipyard" || tempOrderType == "SFighterShipyard")
                                            {
                                                buildOrders[j].initialBuildOrder[k].priority = 0;
                                                buildOrders[j].initialBuildOrder[k].completed = false;
                                                timeSinceProductionAdded = 0;
                                            }

                                            bool foundOnList = false;

                                            for (int n = 0; n < buildOrders[j].initialBuildOrder.Count; n++)
                                            {
                                                if (buildOrders[j].initialBuildOrder[n].objectToBuild == "fighterShipyard" ||
                                                    buildOrders[j].initialBuildOrder[n].objectToBuild == "SFighterShipyard")
                                                {
                                                    foundOnList = true;
                                                }
                                            }

                                            // New entries go at (-100000, 0, 0), or (-100000, 0,
                                            // 10000) for the union, appended after the existing
                                            // entries.
                                            if (foundOnList == false)
                                            {
                                                if (playerAI.playerData.factionType == "empire")
                                                {
                                                    CompBuildOrderObject tempBuildOrderObject = new CompBuildOrderObject();
                                                    tempBuildOrderObject.objectToBuild = "fighterShipyard";
                                                    tempBuildOrderObject.buildPosition = new Vector3(-100000, 0, 0);

                                                    buildOrders[j].initialBuildOrder.Add(tempBuildOrderObject);
                                                    timeSinceProductionAdded = 0;
                                                }

                                                if (playerAI.playerData.factionType == "union")
                                                {
                                                    CompBuildOrderObject tempBuildOrderObject = new CompBuildOrderObject();
                                                    tempBuildOrderObject.objectToBuild = "SFighterShipyard";
                                                    tempBuildOrderObject.buildPosition = new Vector3(-100000, 0, 10000);

                                                    buildOrders[j].initialBuildOrder.Add(tempBuildOrderObject);
                                                    timeSinceProductionAdded = 0;
                                                }
                                            }

                                            continue;
                                        }

                                        // Frigate yards come next, under maxFrigateShipyards and
                                        // when every yard is busy or none exists; no strength
                                        // comparison applies.
                                        if (numFrigateShipyards < maxFrigateShipyards &&
                                            (frigateShipyardsBusy || numFrigateShipyards == 0))
                                        {
                                            if (tempOrderType == "frigateShipyard" || tempOrderType == "SFrigateShipyard")
                                            {
                                                buildOrders[j].initialBuildOrder[k].priority = 0;
                                                buildOrders[j].initialBuildOrder[k].completed = false;
                                                timeSinceProductionAdded = 0;
                                            }

                                            bool foundOnList = false;

                                            for (int n = 0; n < buildOrders[j].initialBuildOrder.Count; n++)
                                            {
                                                if (buildOrders[j].initialBuildOrder[n].objectToBuild == "frigateShipyard" ||
                                                    buildOrders[j].initialBuildOrder[n].objectToBuild == "SFrigateShipyard")
                                                {
                                                    foundOnList = true;
                                                }
                                            }

                                            if (foundOnList == false)
                                            {
                                                if (playerAI.playerData.factionType == "empire")
                                                {
                                                    CompBuildOrderObject tempBuildOrderObject = new CompBuildOrderObject();
                                                    tempBuildOrderObject.objectToBuild = "frigateShipyard";
                                                    tempBuildOrderObject.buildPosition = new Vector3(-100000, 0, 0);

                                                    buildOrders[j].initialBuildOrder.Add(tempBuildOrderObject);
                                                    timeSinceProductionAdded = 0;
                                                }

                                                if (playerAI.playerData.factionType == "union")
                                                {
                                                    CompBuildOrderObject tempBuildOrderObject = new CompBuildOrderObject();
                                                    tempBuildOrderObject.objectToBuild = "SFrigateShipyard";
                                                    tempBuildOrderObject.buildPosition = new Vector3(-100000, 0, 10000);

                                                    buildOrders[j].initialBuildOrder.Add(tempBuildOrderObject);
                                                    timeSinceProductionAdded = 0;
                                                }
                                            }

                                            continue;
                                        }

                                        // Cruiser yards come last, with the same rule and
                                        // maxCruiserShipyards.
                                        if (numCruiserShipyards < maxCruiserShipyards &&
                                            (cruiserShipyardsBusy || numCruiserShipyards == 0))
                                        {
                                            if (tempOrderType == "cruiserShipyard" || tempOrderType == "SCruiserShipyard")
                                            {
                                                buildOrders[j].initialBuildOrder[k].priority = 0;
                                                buildOrders[j].initialBuildOrder[k].completed = false;
                                                timeSinceProductionAdded = 0;
                                            }

                                            bool foundOnList = false;

                                            for (int n = 0; n < buildOrders[j].initialBuildOrder.Count; n++)
                                            {
                                                if (buildOrders[j].initialBuildOrder[n].objectToBuild == "cruiserShipyard" ||
                                                    buildOrders[j].initialBuildOrder[n].objectToBuild == "SCruiserShipyard")
                                                {
                                                    foundOnList = true;
                                                }
                                            }

                                            if (foundOnList == false)
                                            {
                                                if (playerAI.playerData.factionType == "empire")
                                                {
                                                    CompBuildOrderObject tempBuildOrderObject = new CompBuildOrderObject();
                                                    tempBuildOrderObject.objectToBuild = "cruiserShipyard";
                                                    tempBuildOrderObject.buildPosition = new Vector3(-100000, 0, 0);

                                                    buildOrders[j].initialBuildOrder.Add(tempBuildOrderObject);
                                                    timeSinceProductionAdded = 0;
                                                }

                                                if (playerAI.playerData.factionType == "union")
                                                {
                                                    CompBuildOrderObject tempBuildOrderObject = new CompBuildOrderObject();
                                                    tempBuildOrderObject.objectToBuild = "SCruiserShipyard";
                                                    tempBuildOrderObject.buildPosition = new Vector3(-100000, 0, -10000);

                                                    buildOrders[j].initialBuildOrder.Add(tempBuildOrderObject);
                                                    timeSinceProductionAdded = 0;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        //not enough resources, stop repeating shipyard orders
                        for (int j = 0; j < buildOrders.Count; j++)
                        {
                            // When expansion is not allowed, shipyard entries without
                            // buildAtEachBase are closed: completed true and isContinuing false,
                            // so neither step re-issues them. Cruiser entries of either name are
                            // closed only once an SCruiserShipyard is among the buildings.
                            if (buildOrders[j].buildOrderID == currentBuildOrder)
                            {
                                for (int k = 0; k < buildOrders[j].initialBuildOrder.Count; k++)
                                {
                                    if (buildOrders[j].initialBuildOrder[k].buildAtEachBase == false)
                                    {
                                        string tempOrderType = buildOrders[j].initialBuildOrder[k].objectToBuild;

                                        if (tempOrderType == "fighterShipyard" || tempOrderType == "SFighterShipyard")
                                        {
                                            buildOrders[j].initialBuildOrder[k].completed = true;
                                            buildOrders[j].initialBuildOrder[k].isContinuing = false;
                                        }
                                        else if (tempOrderType == "frigateShipyard" || tempOrderType == "SFrigateShipyard")
                                        {
                                            buildOrders[j].initialBuildOrder[k].completed = true;
                                            buildOrders[j].initialBuildOrder[k].isContinuing = false;
                                        }
                                        else if (tempOrderType == "cruiserShipyard" || tempOrderType == "SCruiserShipyard")
                                        {
                                            bool hasCruiserYard = false;

                                            for (int n = 0; n < playerAI.thisPlayerData.playerBuildings.Count; n++)
                                            {
                                                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildings[n]);

                                                if (tempIndex != -1 && game.ActiveObjects[tempIndex].typeOfObject == "SCruiserShipyard")
                                                {
                                                    hasCruiserYard = true;
                                                }
                                            }

                                            if (hasCruiserYard)
                                            {
                                                buildOrders[j].initialBuildOrder[k].completed = true;
                                                buildOrders[j].initialBuildOrder[k].isContinuing = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Command centers and command ships place structures only when
                // baseBuildingEnabled. A command center also has to be fully built, and no earlier
                // center may have taken a target in this update.
                if (playerAI.baseBuildingEnabled)
                {
                    if (game.ActiveObjects[buildingIndex].typeOfObject == "CommandCenter" &&
                        game.ActiveObjects[buildingIndex].percentBuilt >= 100 && commandCenterUpdated == false)
                    {
                        CommandCenter tempCommandCenter = (CommandCenter)game.ActiveObjects[buildingIndex];

                        if (UpdateCommandCenterAI(tempCommandCenter))
                        {
                            commandCenterUpdated = true;
                        }
                    }

                    if (game.ActiveObjects[buildingIndex].typeOfObject == "CommandShip" &&
                        game.ActiveObjects[buildingIndex].percentBuilt >= 100)
                    {
                        CommandShip tempCommandShip = (CommandShip)game.ActiveObjects[buildingIndex];
                        UpdateCommandShipAI(tempCommandShip);
                    }
                }

                // A finished SCruiserShipyard serves platform and command ship requests on every
                // update, apart from the rotation below.
                if (game.ActiveObjects[buildingIndex].typeOfObject == "SCruiserShipyard" &&
                    game.ActiveObjects[buildingIndex].percentBuilt >= 100)
                {
                    SModuleCruiserShipyard tempCruiserShipyard = (SModuleCruiserShipyard)game.ActiveObjects[buildingIndex];
                    UpdateUCruiserShipyardAI(tempCruiserShipyard);
                }

                // Refineries of both names are served on every update.
                if (game.ActiveObjects[buildingIndex].typeOfObject == "refinery" &&
                    game.ActiveObjects[buildingIndex].percentBuilt >= 100)
                {
                    ModuleRefinery tempRefinery = (ModuleRefinery)game.ActiveObjects[buildingIndex];
                    UpdateRefineryAI(tempRefinery);
                }

                if (game.ActiveObjects[buildingIndex].typeOfObject == "SRefinery" &&
                    game.ActiveObjects[buildingIndex].percentBuilt >= 100)
                {
                    SModuleRefinery tempRefinery = (SModuleRefinery)game.ActiveObjects[buildingIndex];
                    UpdateURefineryAI(tempRefinery);
                }

                //shipyards keep only the unit being built
                if (shipyardToUpdateFirst <= 2)
                {
                    // Fighter yards are served on turns 1–2, frigate yards on 3–4 and cruiser
                    // yards on 5–6. Each served yard first has its queue cut back to its first
                    // item (RemoveRange from index 1) before its method may queue another.
                    if (game.ActiveObjects[buildingIndex].typeOfObject == "fighterShipyard" &&
                        game.ActiveObjects[buildingIndex].percentBuilt >= 100)
                    {
                        ModuleFighterShipyard tempFighterShipyard = (ModuleFighterShipyard)game.ActiveObjects[buildingIndex];

                        if (tempFighterShipyard.buildingQueue.Count > 1)
                        {
                            tempFighterShipyard.buildingQueue.RemoveRange(1, tempFighterShipyard.buildingQueue.Count - 1);
                        }

                        UpdateFighterShipyardAI(tempFighterShipyard);
                    }

                    if (game.ActiveObjects[buildingIndex].typeOfObject == "SFighterShipyard" &&
                        game.ActiveObjects[buildingIndex].percentBuilt >= 100)
                    {
                        SModuleFighterShipyard tempFighterShipyard = (SModuleFighterShipyard)game.ActiveObjects[buildingIndex];

                        if (tempFighterShipyard.buildingQueue.Count > 1)
                        {
                            tempFighterShipyard.buildingQueue.RemoveRange(1, tempFighterShipyard.buildingQueue.Count - 1);
                        }

                        UpdateUFighterShipyardAI(tempFighterShipyard);
                    }
                }
                else if (shipyardToUpdateFirst <= 4)
                {
                    // Frigate turn: queues trimmed to their first item as on fighter turns.
                    if (game.ActiveObjects[buildingIndex].typeOfObject == "frigateShipyard" &&
                        game.ActiveObjects[buildingIndex].percentBuilt >= 100)
                    {
                        ModuleFrigateShipyard tempFrigateShipyard = (ModuleFrigateShipyard)game.ActiveObjects[buildingIndex];

                        if (tempFrigateShipyard.buildingQueue.Count > 1)
                        {
                            tempFrigateShipyard.buildingQueue.RemoveRange(1, tempFrigateShipyard.buildingQueue.Count - 1);
                        }

                        UpdateFrigateShipyardAI(tempFrigateShipyard);
                    }

                    if (game.ActiveObjects[buildingIndex].typeOfObject == "SFrigateShipyard" &&
                        game.ActiveObjects[buildingIndex].percentBuilt >= 100)
                    {
                        SModuleFrigateShipyard tempFrigateShipyard = (SModuleFrigateShipyard)game.ActiveObjects[buildingIndex];

                        if (tempFrigateShipyard.buildingQueue.Count > 1)
                        {
                            tempFrigateShipyard.buildingQueue.RemoveRange(1, tempFrigateShipyard.buildingQueue.Count - 1);
                        }

                        UpdateUFrigateShipyardAI(tempFrigateShipyard);
                    }
                }
                else if (shipyardToUpdateFirst <= 6)
                {
                    // Cruiser turn: each cruiser yard is trimmed to its first item and then served
                    // by its faction's cruiser method.
                    if (game.ActiveObjects[buildingIndex].typeOfObject == "cruiserShipyard" &&
                        game.ActiveObjects[buildingIndex].percentBuilt >= 100)
                    {
                        ModuleCruiserShipyard tempCruiserShipyard = (ModuleCruiserShipyard)game.ActiveObjects[buildingIndex];

                        if (tempCruiserShipyard.buildingQueue.Count > 1)
                        {
                            tempCruiserShipyard.buildingQueue.RemoveRange(1, tempCruiserShipyard.buildingQueue.Count - 1);
                        }

                        UpdateCruiserShipyardAI(tempCruiserShipyard);
                    }

                    if (game.ActiveObjects[buildingIndex].typeOfObject == "SCruiserShipyard" &&
                        game.ActiveObjects[buildingIndex].percentBuilt >= 100)
                    {
                        SModuleCruiserShipyard tempCruiserShipyard = (SModuleCruiserShipyard)game.ActiveObjects[buildingIndex];

                        if (tempCruiserShipyard.buildingQueue.Count > 1)
                        {
                            tempCruiserShipyard.buildingQueue.RemoveRange(1, tempCruiserShipyard.buildingQueue.Count - 1);
                        }

                        UpdateUCruiserShipyardAI2(tempCruiserShipyard);
                    }
                }

                // Colony stations are served on every update, also trimmed to their first item.
                if (game.ActiveObjects[buildingIndex].typeOfObject == "colonyStation" &&
                    game.ActiveObjects[buildingIndex].percentBuilt >= 100)
                {
                    ModuleColonyStation tempColonyStation = (ModuleColonyStation)game.ActiveObjects[buildingIndex];

                    if (tempColonyStation.buildingQueue.Count > 1)
                    {
                        tempColonyStation.buildingQueue.RemoveRange(1, tempColonyStation.buildingQueue.Count - 1);
                    }

                    UpdateColonyStationAI(tempColonyStation);
                }

                if (game.ActiveObjects[buildingIndex].typeOfObject == "SColonyStation" &&
                    game.ActiveObjects[buildingIndex].percentBuilt >= 100)
                {
                    SModuleColonyStation tempColonyStation = (SModuleColonyStation)game.ActiveObjects[buildingIndex];

                    if (tempColonyStation.buildingQueue.Count > 1)
                    {
                        tempColonyStation.buildingQueue.RemoveRange(1, tempColonyStation.buildingQueue.Count - 1);
                    }

                    UpdateUColonyStationAI(tempColonyStation);
                }
            }

            // System AIs also run the planet, blank-module and celestial-shipyard logic for owned,
            // fully built objects in their own system that are not ignored.
            if (playerAI.typeOfAI == "system1")
            {
                for (int i = 0; i < playerAI.thisPlayerData.playerUnits.Count; i++)
                {
                    bool ignoredByAI = false;

                    for (int j = 0; j < playerAI.ignoreFromAIList.Count; j++)
                    {
                        if (playerAI.thisPlayerData.playerUnits[i] == playerAI.ignoreFromAIList[j])
                        {
                            ignoredByAI = true;
                            j = playerAI.ignoreFromAIList.Count;
                        }
                    }

                    int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerUnits[i]);

                    if (tempIndex != -1 && ignoredByAI == false &&
                        game.ActiveObjects[tempIndex].currentSystem.systemID == playerAI.systemID &&
                        game.ActiveObjects[tempIndex].percentBuilt >= 100)
                    {
                        if (game.ActiveObjects[tempIndex].typeOfObject == "planet")
                        {
                            CelestialBody tempCelestialBody = (CelestialBody)game.ActiveObjects[tempIndex];
                            UpdatePlanetAI(tempCelestialBody);
                        }

                        if (game.ActiveObjects[tempIndex].typeOfObject == "CBBlank")
                        {
                            CelestialModuleBlank tempCelestialBlank = (CelestialModuleBlank)game.ActiveObjects[tempIndex];
                            UpdateCelestialBlankAI(tempCelestialBlank);
                        }

                        if (game.ActiveObjects[tempIndex].typeOfObject == "CBShipyard")
                        {
                            CelestialModuleShipyard tempCelestialShipyard = (CelestialModuleShipyard)game.ActiveObjects[tempIndex];
                            UpdateCelestialShipyardAI(tempCelestialShipyard);
                        }
                    }
                }
            }

            //spread queues over finished buildings and drop them from the in-production list
            for (int i = playerAI.thisPlayerData.playerBuildingsInProduction.Count - 1; i >= 0; i--)
            {
                // Walks playerBuildingsInProduction backwards so RemoveAt is safe. A finished
                // building triggers ReOrganizeQueues for its type and leaves the list; an id that
                // no longer resolves is dropped.
                int tempIndex = game.FindObjectWithIndex(playerAI.thisPlayerData.playerBuildingsInProduction[i]);

                if (tempIndex != -1)
                {
                    if (game.ActiveObjects[tempIndex].percentBuilt >= 100)
                    {
                        ReOrganizeQueues(game.ActiveObjects[tempIndex].typeOfObject);
                        playerAI.thisPlayerData.playerBuildingsInProduction.RemoveAt(i);
                    }
                }
                else
                {
                    playerAI.thisPlayerData.playerBuildingsInProduction.RemoveAt(i);
                }
            }
        }
    }
}
