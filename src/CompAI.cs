/*
 * Runs one computer player's AI for a single solar system and owns the sub-AIs for player data,
 * map data, tactics, strategy, behavior and production. Init records starting positions, creates
 * each sub-AI and links it back to this object, reads the owner's difficulty, applies the no-rush
 * rule, runs the setup for the AI type and creates map markers; it must run before UpdateAI.
 * UpdateAI is the per-frame entry point: it skips disabled, neutral, paused or tutorial7 systems,
 * ages strength comparisons, shifts confrontation and supply limits, and then dispatches by
 * typeOfAI. The dispatched update refreshes player data first, sums enemy strengths and runs
 * behavior, targeting and production on their own timers.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class CompAI
    {

        public List<CompObjective> objectives = new List<CompObjective>();

        public List<CompStrengthComparison> recentComparisons = new List<CompStrengthComparison>(); //recent comparison means between two AI groups

        /// <summary>
        /// Only "skirmish1" and "system1" run any setup in Init or any update in UpdateAI; any
        /// other value leaves both idle.
        /// </summary>
        public string typeOfAI = "skirmish1";

        /// <summary>
        /// Must be set before Init; Init and the setup methods only consider objects whose
        /// currentSystem.systemID equals this, and UpdateAI looks the system up by it.
        /// </summary>
        public int systemID = -1;

        /// <summary>
        /// An owner of "neutral" makes UpdateAI and both per-type updates do nothing.
        /// </summary>
        public string owner = "null";
        public List<int> ignoreFromAIList = new List<int>();

        public bool noRetreat = false;
        public bool noRush = false;
        public bool campaignRushOverride = false;
        /// <summary>
        /// UpdateAI compares it with the system's systemTime. Init replaces it with 420 on easy
        /// difficulty unless campaignRushOverride is set.
        /// </summary>
        public float noRushTimer = 240f; //time during which a noRush AI does not change its mind, 4 minutes

        public bool alwaysReforms = true;

        public string difficulty = "easy";

        public bool enableAI = true;

        public bool overrideMaxDefensePlatforms = false;
        public int maxDefensePlatforms = 3;

        public bool useNormalBehaviors = true;

        public bool productionEnabled = true;

        public bool baseBuildingEnabled = true;

        /// <summary>
        /// Of these bounds, only minimumConfrontation is changed in this class, drifting by
        /// confrontationIncrease in UpdateAI.
        /// </summary>
        public float minimumAggression = -20f;
        public float minimumDefense = -20f;
        public float minimumConfrontation = -20f;
        public float minimumMapControl = -20f;

        public float maximumAggression = 30f;
        public float maximumDefense = 30f;
        public float maximumConfrontation = 30f;
        public float maximumMapControl = 30f;

        /// <summary>
        /// Set in UpdateAI from the current army size compared with
        /// productionAI.desiredArmyStrength.
        /// </summary>
        public float maxSupplyMinConfrontation = -20f;
        public float maxSupplyMinAggression = -20f;

        /// <summary>
        /// minimumConfrontation drifts only up to these limits: down to the lower cap when
        /// confrontationIncrease is negative, up to the higher cap when it is positive.
        /// </summary>
        public float confrontationIncreaseLowerCap = -20f;
        public float confrontationIncreaseHigherCap = 20f;

        /// <summary>
        /// Rate per minute: UpdateAI multiplies elapsed seconds by this value over 60, so 6 moves
        /// minimumConfrontation by 0.1 per second.
        /// </summary>
        public float confrontationIncrease = 0f;

        public float battleAggressionActivationTime = 40f;

        public float armyStrength = 0f;

        public bool scoutsEnabled = false;

        public List<CompOtherPlayerData> otherPlayersData = new List<CompOtherPlayerData>();

        public List<EnemyScoutedLocation> allScoutedEnemies = new List<EnemyScoutedLocation>();

        public bool isActive = true;

        /// <summary>
        /// Recomputed on every per-type update as sums over otherPlayersData.
        /// </summary>
        public float enemyFighterStrength;
        public float enemyFrigateStrength;
        public float enemyBuildingStrength;

        public float enemyAntiFighterStrength;
        public float enemyAntiFrigateStrength;

        /// <summary>
        /// Each counter/max pair counts seconds upward, and its action runs once the counter
        /// reaches the max.
        /// </summary>
        public float behaviorUpdateCounterT = 0;
        public float behaviorUpdateCounterTMax = 2; //timer delay between updating behaviors

        public float unitsUpdateCounterT = 0;
        public float unitsUpdateCounterTMax = 5; //timer delay between making more units

        public float productionUpdateCounterT = 0;
        public float productionUpdateCounterTMax = 2; //timer delay between checking if units in production are done

        public float CGTargetCounterT = 0;
        public float CGTargetCounterTMax = .25f; //timer delay between checking control group targets

        public CompThisPlayerData thisPlayerData;
        public CompMapData mapData;
        public CompTacticalAI tacticalAI;
        public CompBehaviorAI behaviorAI;
        public CompStrategicAI strategicAI;
        public Game1 game;
        public PlayerData playerData;

        /// <summary>
        /// Built when the field is initialized rather than in Init, so Init can call its Init and
        /// write maxDefensePlatforms to it directly.
        /// </summary>
        public CompProductionAI productionAI = new CompProductionAI();

        public ResourceScrapMarker resourceMarker;
        public EnemyScoutedMarker enemyMarker;
        public CompAIGroupMarker armyGroupMarker;
        public CompAIMarker armyTargetMarker;

        public Vector3 thisStartingPosition = new Vector3(0, 0, 0);
        public List<Vector3> otherStartingPositions = new List<Vector3>();

        public float planetBaseValue = 1000000f; //it costs over 1 million to build the MCS ship at gamespeed = 1
        public float planetModuleValue = 500000f;

        public void Init(Game1 game1, string ownerName)
        {
            game = game1;
            owner = ownerName;

            for (int i = 0; i < game.level1.players.Count; i++)
            {
                for (int j = 0; j < game.ActiveObjects.Count; j++)
                {
                    // Only buildings and "mcs" objects in this AI's system count as starting
                    // positions; foreign ones are appended to otherStartingPositions and own ones
                    // overwrite thisStartingPosition, so the last match wins.
                    if (game.ActiveObjects[j].currentSystem.systemID == systemID)
                    {
                        if (game.ActiveObjects[j].isBuilding || game.ActiveObjects[j].typeOfObject == "mcs")
                        {
                            if (game.ActiveObjects[j].owner != owner)
                            {
                                otherStartingPositions.Add(game.ActiveObjects[j].position);
                            }
                            else
                            {
                                thisStartingPosition = game.ActiveObjects[j].position;
                            }
                        }
                    }
                }
            }

            // Each sub-AI gets its compAI link before its Init runs, so that Init can reach this
            // object. mapData has no Init call here.
            thisPlayerData = new CompThisPlayerData();
            thisPlayerData.compAI = this;
            thisPlayerData.Init();

            mapData = new CompMapData();
            mapData.compAI = this;

            tacticalAI = new CompTacticalAI();
            tacticalAI.compAI = this;
            tacticalAI.Init();

            strategicAI = new CompStrategicAI();
            strategicAI.compAI = this;
            strategicAI.Init();

            behaviorAI = new CompBehaviorAI();
            behaviorAI.compAI = this;
            behaviorAI.Init();

            productionAI.Init(game, this);

            // If no player matches owner, playerData stays null and difficulty keeps its default
            // "easy".
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == owner)
                {
                    playerData = game.level1.players[i];
                    difficulty = game.level1.players[i].difficulty;
                }
            }

            // With campaignRushOverride set, the preset noRush and noRushTimer are kept. Otherwise
            // easy turns noRush on with a 420-second timer, and any other difficulty turns it off.
            if (!campaignRushOverride)
            {
                if (difficulty == "easy")
                {
                    noRush = true;
                    noRushTimer = 420f; //7 minutes,to time for the champion AI to fight one battle, seek new resources, and then fight another battle
                }
                else
                {
                    noRush = false;
                }
            }

            // Without the override flag, productionAI keeps its own limit.
            if (overrideMaxDefensePlatforms)
            {
                productionAI.maxDefensePlatforms = maxDefensePlatforms;
            }

            // Type setup runs after difficulty is read, because both setup methods choose
            // desiredArmyStrength from it.
            if (typeOfAI == "skirmish1")
            {
                InitSkirmish1AI();
            }

            if (typeOfAI == "system1")
            {
                InitSolarSystemAI();
            }

            // Markers start at the origin with id 0.
            resourceMarker = new ResourceScrapMarker();
            resourceMarker.Initialize(game, game.Content, game.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), 0);

            enemyMarker = new EnemyScoutedMarker();
            enemyMarker.Initialize(game, game.Content, game.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), 0);

            armyGroupMarker = new CompAIGroupMarker();
            armyGroupMarker.Initialize(game, game.Content, game.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), 0);
            // Scaled after Initialize, so the tripled size is not reset by it.
            armyGroupMarker.size = armyGroupMarker.size * 3;
            
            armyTargetMarker = new CompAIMarker();
            armyTargetMarker.Initialize(game, game.Content, game.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), 0);
        }

        /// <summary>
        /// On "easy", desiredArmyStrength keeps productionAI's own value. Every other player that
        /// is not neutral and not an observer gets an entry, allies included; unlike
        /// InitSkirmish1AI, no enemy bases are seeded.
        /// </summary>
        public void InitSolarSystemAI() //standard intitializing when compAI is created upon creation of a solar system
        {
            //check difficulty to set desired army strength
            if (difficulty == "normal")
            {
                productionAI.desiredArmyStrength = 15f;
            }
            if (difficulty == "hard")
            {
                productionAI.desiredArmyStrength = 20f;
            }

            CompObjective newObjective1 = new CompObjective();
            newObjective1.type = "build";
            newObjective1.importance = 1f;
            objectives.Add(newObjective1);

            productionAI.InitSkirmish1AI();

            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName != owner && game.level1.players[i].factionName != "neutral" && game.level1.players[i].factionType != "observer")
                {
                    CompOtherPlayerData newOtherPlayerData = new CompOtherPlayerData();
                    newOtherPlayerData.compAI = this;
                    newOtherPlayerData.playerName = game.level1.players[i].factionName;
                    otherPlayersData.Add(newOtherPlayerData);
                }
            }

        }

        /// <summary>
        /// Same as InitSolarSystemAI, plus it seeds each opponent's known locations with the
        /// buildings and "mcs" objects it owns in this system.
        /// </summary>
        public void InitSkirmish1AI() //standard intitializing when compAI is created upon creation of a solar system
        {
            //check difficulty to set desired army strength
            if (difficulty == "normal")
            {
                productionAI.desiredArmyStrength = 15f;
            }
            if (difficulty == "hard")
            {
                productionAI.desiredArmyStrength = 20f;
            }

            CompObjective newObjective1 = new CompObjective();
            newObjective1.type = "build";
            newObjective1.importance = 1f;
            objectives.Add(newObjective1);

            productionAI.InitSkirmish1AI();

            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName != owner && game.level1.players[i].factionName != "neutral" && game.level1.players[i].factionType != "observer")
                {
                    CompOtherPlayerData newOtherPlayerData = new CompOtherPlayerData();
                    newOtherPlayerData.compAI = this;
                    newOtherPlayerData.playerName = game.level1.players[i].factionName;
                    otherPlayersData.Add(newOtherPlayerData);
                }
            }

            for (int j = 0; j < game.ActiveObjects.Count; j++)
            {
                if (game.ActiveObjects[j].currentSystem.systemID == systemID)
                {
                    if (game.ActiveObjects[j].owner != owner)
                    {
                        // Each enemy building becomes a one-unit grouping flagged as a base. The
                        // unit is stored by object id, not by reference.
                        if (game.ActiveObjects[j].isBuilding || game.ActiveObjects[j].typeOfObject == "mcs")
                        {
                            EnemyScoutedLocation newEnemy = new EnemyScoutedLocation();
                            newEnemy.position = game.ActiveObjects[j].position;
                            newEnemy.lastPosition = game.ActiveObjects[j].position;
                            newEnemy.estimatedPosition = game.ActiveObjects[j].position;
                            newEnemy.owner = game.ActiveObjects[j].owner;
                            newEnemy.isBase = true;
                            newEnemy.unit = game.ActiveObjects[j].id;

                            EnemyScoutedGrouping newGrouping = new EnemyScoutedGrouping();
                            newGrouping.position = game.ActiveObjects[j].position;
                            newGrouping.lastPosition = game.ActiveObjects[j].position;
                            newGrouping.estimatedPosition = game.ActiveObjects[j].position;
                            newGrouping.owner = game.ActiveObjects[j].owner;
                            newGrouping.isBase = true;
                            newGrouping.units.Add(newEnemy);


                            for (int k = 0; k < otherPlayersData.Count; k++)
                            {
                                // Neutral objects pass the owner test above but have no
                                // otherPlayersData entry, so they are never recorded; allied
                                // owners are skipped by the relationship check.
                                if (otherPlayersData[k].playerName == game.ActiveObjects[j].owner && game.level1.getPlayersRelationship(owner, game.ActiveObjects[j].owner) != "allies")
                                {
                                    otherPlayersData[k].enemyLocations.Add(newGrouping);
                                }
                            }
                        }
                    }
                }
            }
        }

        public void UpdateAI()
        {
            if (enableAI)
            {
                if (owner != "neutral")
                {
                    bool isPaused = true;
                    // If the system is not found, isPaused stays true and nothing below runs.
                    int systemIndex = game.FindSolarSystemWithIndex(systemID);
                    if (systemIndex != -1)
                    {
                        if (!game.level1.solarSystems[systemIndex].systemPaused)
                        {
                            isPaused = false;
                        }
                        if (game.level1.solarSystems[systemIndex].systemTypeString2 == "tutorial7")
                        {
                            return;
                        }
                    }

                    if (isActive && !isPaused)
                    {
                        //decrement strength comparison timer
                        for (int i = recentComparisons.Count - 1; i >= 0; i--)
                        {
                            // Walking backward lets RemoveAt drop expired comparisons without
                            // skipping the element after each removal.
                            recentComparisons[i].countdownTimer -= (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                            if (recentComparisons[i].countdownTimer <= 0)
                            {
                                recentComparisons.RemoveAt(i);
                            }
                        }

                        if (confrontationIncrease != 0)
                        {
                            // Drift happens only toward the cap matching the sign and is clamped
                            // there; a value already past that cap is left unchanged.
                            if (minimumConfrontation > confrontationIncreaseLowerCap && confrontationIncrease < 0)
                            {
                                minimumConfrontation = minimumConfrontation + (float)((game.time.ElapsedGameTime.TotalMilliseconds / 1000) * (confrontationIncrease / 60));
                                if (minimumConfrontation < confrontationIncreaseLowerCap)
                                {
                                    minimumConfrontation = confrontationIncreaseLowerCap;
                                }
                            }
                            if (minimumConfrontation < confrontationIncreaseHigherCap && confrontationIncrease > 0)
                            {
                                minimumConfrontation = minimumConfrontation + (float)((game.time.ElapsedGameTime.TotalMilliseconds / 1000) * (confrontationIncrease / 60));
                                if (minimumConfrontation > confrontationIncreaseHigherCap)
                                {
                                    minimumConfrontation = confrontationIncreaseHigherCap;
                                }
                            }
                        }

                        bool NORUSH = true;
                        // Cannot be -1 here, because reaching this branch requires isPaused to be
                        // false, which only happens when the lookup succeeded.
                        int noRushSystemIndex = game.FindSolarSystemWithIndex(systemID);
                        // The check uses difficulty directly rather than the noRush field. On
                        // easy, the army-size rule below stays off until systemTime reaches
                        // noRushTimer.
                        if (difficulty == "easy" && game.level1.solarSystems[noRushSystemIndex].systemTime < noRushTimer)
                        {
                            NORUSH = false;
                        }

                        if (NORUSH)
                        {
                            //while not enough units, don't "rush"
                            int strengthOfExistingArmy = 0;
                            // Starts at index 1, so control group 0 is not counted. Strength here
                            // is a plain unit count.
                            for (int i = 1; i < thisPlayerData.controlGroups.Count; i++)
                            {
                                strengthOfExistingArmy += thisPlayerData.controlGroups[i].units.Count;
                            }

                            // With desiredArmyStrength 15: 14 or more units (at least 13.5) sets
                            // the limits to 20 and 10; 9 to 13 units (at least 9) lets aggression
                            // decay; fewer than 9 drops both to -20.
                            if (strengthOfExistingArmy >= productionAI.desiredArmyStrength * (9d / 10d))
                            {
                                maxSupplyMinConfrontation = 20f;
                                maxSupplyMinAggression = 10f;
                            }
                            else if (strengthOfExistingArmy >= productionAI.desiredArmyStrength * (3d / 5d))
                            {
                                maxSupplyMinConfrontation = maxSupplyMinConfrontation - (float)((game.time.ElapsedGameTime.TotalMilliseconds / 1000) * ((0d) / 1)); //decreasing by zero
                                // A rate of 5/120 per second lowers aggression by 2.5 a minute, so
                                // it falls from 10 to the -20 floor in 12 minutes.
                                maxSupplyMinAggression = maxSupplyMinAggression - (float)((game.time.ElapsedGameTime.TotalMilliseconds / 1000) * ((5d / 120) / 1));
                                if (maxSupplyMinConfrontation < -20)
                                {
                                    maxSupplyMinConfrontation = -20f;
                                }
                                if (maxSupplyMinAggression < -20)
                                {
                                    maxSupplyMinAggression = -20f;
                                }
                            }
                            else
                            {
                                maxSupplyMinConfrontation = -20f;
                                maxSupplyMinAggression = -20f;
                            }
                        }

                        for (int i = 0; i < thisPlayerData.controlGroups.Count; i++)
                        {
                            // Every control group ages, group 0 included.
                            thisPlayerData.controlGroups[i].timeSinceReformed += (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                        }

                        if (typeOfAI == "skirmish1")
                        {
                            UpdateSkirmish1AI();
                        }

                        if (typeOfAI == "system1")
                        {
                            UpdateSystem1AI();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as UpdateSkirmish1AI, except production always runs because productionEnabled
        /// is not checked.
        /// </summary>
        public void UpdateSystem1AI()
        {
            if (owner != "neutral")
            {
                thisPlayerData.Update(); //update this player data FIRST, so that later methods (e.g. mapData) which use thisPlayerData has updated info

                // Totals are cleared and then summed, so they reflect only the current frame's
                // player data.
                enemyFighterStrength = 0;
                enemyFrigateStrength = 0;
                enemyBuildingStrength = 0;
                enemyAntiFighterStrength = 0;
                enemyAntiFrigateStrength = 0;

                for (int i = 0; i < otherPlayersData.Count; i++)
                {
                    // Each opponent is updated before its strengths are read.
                    otherPlayersData[i].Update();
                    enemyFighterStrength += otherPlayersData[i].enemyFighterStrength;
                    enemyFrigateStrength += otherPlayersData[i].enemyFrigateStrength;
                    enemyBuildingStrength += otherPlayersData[i].enemyBuildingStrength;

                    enemyAntiFighterStrength += otherPlayersData[i].enemyAntiFighterStrength;
                    enemyAntiFrigateStrength += otherPlayersData[i].enemyAntiFrigateStrength;
                }

                mapData.Update();

                // The check comes before the increment and the counter is reset to 0, so behavior
                // runs about every 2 seconds, first after 2 seconds have passed.
                if (behaviorUpdateCounterT >= behaviorUpdateCounterTMax)
                {
                    behaviorAI.Update();
                    behaviorUpdateCounterT = 0;
                }
                behaviorUpdateCounterT = behaviorUpdateCounterT + (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);

                {
                    strategicAI.SetControlGroupTargets();
                    CGTargetCounterT = 0;
                }
                CGTargetCounterT = CGTargetCounterT + (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);

                // With no units, the AI re-plans and produces on every frame, regardless of the
                // timer.
                if (thisPlayerData.playerUnits.Count == 0 || unitsUpdateCounterT >= unitsUpdateCounterTMax)
                {
                    productionAI.ChooseDesiredArmyComposition();

                    productionAI.ProduceToMatchDesiredArmy();
                    unitsUpdateCounterT = 0;
                }
                unitsUpdateCounterT = unitsUpdateCounterT + (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);

                // productionAI.UpdateAI runs every frame; UpdateProductionAI runs only on the
                // 2-second timer.
                productionAI.UpdateAI();
                if (productionUpdateCounterT >= productionUpdateCounterTMax)
                {
                    productionAI.UpdateProductionAI();
                    productionUpdateCounterT = 0;
                }
                productionUpdateCounterT = productionUpdateCounterT + (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);
            }
        }

        public void UpdateSkirmish1AI()
        {
            if (owner != "neutral")
            {
                thisPlayerData.Update(); //update this player data FIRST, so that later methods (e.g. mapData) which use thisPlayerData have updated info

                enemyFighterStrength = 0;
                enemyFrigateStrength = 0;
                enemyBuildingStrength = 0;
                enemyAntiFighterStrength = 0;
                enemyAntiFrigateStrength = 0;

                for (int i = 0; i < otherPlayersData.Count; i++)
                {
                    otherPlayersData[i].Update();
                    enemyFighterStrength += otherPlayersData[i].enemyFighterStrength;
                    enemyFrigateStrength += otherPlayersData[i].enemyFrigateStrength;
                    enemyBuildingStrength += otherPlayersData[i].enemyBuildingStrength;

                    enemyAntiFighterStrength += otherPlayersData[i].enemyAntiFighterStrength;
                    enemyAntiFrigateStrength += otherPlayersData[i].enemyAntiFrigateStrength;
                }

                mapData.Update();

                if (behaviorUpdateCounterT >= behaviorUpdateCounterTMax)
                {
                    behaviorAI.Update();
                    behaviorUpdateCounterT = 0;
                }
                behaviorUpdateCounterT = behaviorUpdateCounterT + (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);

                {
                    strategicAI.SetControlGroupTargets();
                    CGTargetCounterT = 0;
                }
                CGTargetCounterT = CGTargetCounterT + (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);

                // While production is disabled, its timers stop advancing too, so they pick up
                // where they left off when it is re-enabled.
                if (productionEnabled)
                {
                    if (thisPlayerData.playerUnits.Count == 0 || unitsUpdateCounterT >= unitsUpdateCounterTMax)
                    {
                        productionAI.ChooseDesiredArmyComposition();

                        productionAI.ProduceToMatchDesiredArmy();
                        unitsUpdateCounterT = 0;
                    }
                    unitsUpdateCounterT = unitsUpdateCounterT + (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);

                    productionAI.UpdateAI();
                    if (productionUpdateCounterT >= productionUpdateCounterTMax)
                    {
                        productionAI.UpdateProductionAI();
                        productionUpdateCounterT = 0;
                    }
                    productionUpdateCounterT = productionUpdateCounterT + (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                }
            }
        }

        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
