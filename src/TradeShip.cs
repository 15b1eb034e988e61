/*
 * Drives a non-combat trade ship that heads for a trade station and, once within 15000 of it,
 * removes itself and pays currentLoad to the owning player. Update works only for a ship outside
 * any fleet and counts down two timers in seconds. The 10-second one re-picks the nearest trade
 * station, and the other spaces out the arrival check by the time left to travel. FindTradeRoute,
 * run at spawn, orders the grid's trade stations into a greedy route that followRoute walks stop
 * by stop, paying each stop's owner. FindNearestAsteroid widens its search box until an unmined
 * asteroid turns up or its limit is passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    class TradeShip : Unit
    {
        /// <summary>
        /// Seconds between re-checks of the target station. Update resets stationSearchTimer to
        /// this after checking a known target.
        /// </summary>
        private float stationSearchTimerMax = 10.0f;

        private float maxLoad = 10000.0f;
        public float currentLoad;

        /// <summary>
        /// Starting half-width of the asteroid search box. FindNearestAsteroid doubles it on each
        /// empty search, and Update puts it back to 1000 every frame.
        /// </summary>
        private float searchRange = 1000.0f;

        private float miningRate = 0.50f;
        private float miningDistance = 1000.0f;
        /// <summary>
        /// Both timers start at 0 and count down by elapsed seconds in Update, and their check runs
        /// once they reach 0 or below.
        /// </summary>
        private float stationSearchTimer;
        private float stationCollideTimer;

        /// <summary>
        /// tradeRoute is ordered by FindTradeRoute and indexed by currentNode. visitedStations
        /// holds the stops already paid in the current lap of followRoute.
        /// </summary>
        public List<GameObject> tradeRoute = new List<GameObject>();
        public List<GameObject> visitedStations = new List<GameObject>();
        public GameObject targetStation = new GameObject();
        public bool fullLoad = false;

        public int currentNode = 0;


        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {

            typeOfObject = "tradeShip";


            valueMetal = 5000;
            valueCredits = 5000;
            // Experience value is the sum of both costs: 5000 + 5000 = 10000.
            expValue = valueMetal + valueCredits;

            isNonCombat = true;
            isHarvester = true;

            if (owner == "player")
            {
                objectModel = content.Load<Model>("M\\Ships\\neutralTradeShip1");
            }
            else
            {
                objectModel = content.Load<Model>("M\\Ships\\neutralTradeShip1");
            }

            maxHealth = 30000f;
            currentHealth = maxHealth;

            Random rnd = new Random(game1.RandomSeed());

            speed = 33f;
            turningSpeed = 0.01f;
            size = 1.5f;
            displayScale = 0.66f;
            isSelectable = true;
            selectionSize = 0.75f;
            healthBarSize = 1.0f;
            modelRadius = 4000.0f;

            movable = true;

            collidable = true;


            EngineCruiser engine1 = new EngineCruiser();
            engine1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            engine1.position = initPosition;
            engine1.relativePosition = new Vector3(4500, 100, 0) * size * 0.66f;
            engine1.weaponDirection = new Vector3(1, 0, 0);
            engine1.owner = owner;

            engine1 = new EngineCruiser();
            engine1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            engine1.position = initPosition;
            // Engine offsets are scaled by 1.5 * 0.66 = 0.99, so (4500, -100, 1000) becomes (4455,
            // -99, 990).
            engine1.relativePosition = new Vector3(4500, -100, 1000) * size * 0.66f;
            engine1.weaponDirection = new Vector3(1, 0, 0);
            engine1.owner = owner;

            Weapons.Add(engine1);

            engine1 = new EngineCruiser();
            engine1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            engine1.position = initPosition;
            engine1.relativePosition = new Vector3(4500, -100, -1000) * size * 0.66f;
            engine1.weaponDirection = new Vector3(1, 0, 0);
            engine1.owner = owner;

            Weapons.Add(engine1);

 
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            creditsGranted = 10000;



            maxRange = 0f; 


            // The route is built at spawn, in greedy order starting from the spawn position.
            FindTradeRoute();


        }
        public override void Update(AdjustedGameTime gameTime)
        {

            // Reset every frame, so any widening done by FindNearestAsteroid lasts only until the
            // next update.
            searchRange = 1000;


            base.Update(gameTime);

            // Forced to false after base.Update, so the ship stays hidden from the player whatever
            // the base set.
            visibleToPlayer = false;

            if (parentFleet == null)
            {

                // Milliseconds / 1000 gives seconds; at 60 frames per second, about 0.0167 is
                // taken each frame.
                stationSearchTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;

                if (stationSearchTimer <= 0)
                {
                    
                    // The target counts as unset while its typeOfObject is "unknown".
                    if (targetStation.typeOfObject != "unknown")
                    {

                        // This branch requires targetStation to be a BuildingModule with an
                        // attachedPlanet; otherwise the cast or the lookup throws.
                        BuildingModule bMod = (BuildingModule)targetStation;
                        int oldID = targetStation.id;
                        int bestID = -1;
                        float bestDistance = -1f;

                        // Picks the nearest "tradeStation" or "tradeStationU" among the planet's
                        // upgradeConnectingModules. A bestID of -1 means none matched, and the
                        // target is left unchanged.
                        for (int b = 0; b < bMod.attachedPlanet.upgradeConnectingModules.Count; b++)
                        {
                            if (bMod.attachedPlanet.upgradeConnectingModules[b].typeOfObject == "tradeStation" || bMod.attachedPlanet.upgradeConnectingModules[b].typeOfObject == "tradeStationU")
                            {
                                float newDistance = Vector3.Distance(bMod.attachedPlanet.upgradeConnectingModules[b].position, position);

                                if (bestID == -1 || newDistance < bestDistance)
                                {
                                    bestID = b;
                                    bestDistance = newDistance;
                                }
                            }
                        }
                        if (bestID != -1)
                        {
                            targetStation = bMod.attachedPlanet.upgradeConnectingModules[bestID];
                            // Zeroing the collide timer lets the distance check run in this same
                            // update against the new target.
                            stationCollideTimer = 0f;
                        }
                        stationSearchTimer = stationSearchTimerMax;

                        // Orders aimed at the old station's id are pointed at the new station's id
                        // and position.
                        for (int m = 0; m < moveOrders.Count; m++)
                        {
                            if (moveOrders[m].targetID == oldID)
                            {
                                moveOrders[m].targetID = targetStation.id;
                                moveOrders[m].destination = targetStation.position;
                            }
                        }

                        bool found = false;
                        // found ends up true only if some active object still carries the target's
                        // id.
                        for (int q = 0; q < game.ActiveObjects.Count; q++)
                        {
                            if (game.ActiveObjects[q].id == targetStation.id)
                            {
                                found = true;
                            }
                        }

                        // This fallback runs only when the target is gone and the ship has
                        // stopped, meaning its position matches last frame's and it is not moving.
                        // It then takes the nearest trade station that has the same owner as the
                        // ship.
                        if (found == false && position == lastPosition && moving == false)
                        {
                            int closestTradeStation = -1;
                            float distanceT = -1f;
                            for (int r = 0; r < game.ActiveObjects.Count; r++)
                            {
                                if ((game.ActiveObjects[r].typeOfObject == "tradeStation" || game.ActiveObjects[r].typeOfObject == "tradeStationU"))
                                {
                                    if (owner == game.ActiveObjects[r].owner)
                                    {
                                        float newDist = Vector3.Distance(game.ActiveObjects[r].position, position);
                                        if (closestTradeStation == -1 || newDist < distanceT)
                                        {
                                            closestTradeStation = r;
                                            distanceT = newDist;
                                        }
                                    }
                                }
                            }

                            if (closestTradeStation != -1)
                            {
                                targetStation = game.ActiveObjects[closestTradeStation];
                            }
                            stationCollideTimer = 0f;

                        }

                    }
                    else
                    {
                        // With no target set, a stopped ship takes the nearest same-owner trade
                        // station. stationSearchTimer is not reset on this path, so the check
                        // repeats every update until a target is set.
                        if (position == lastPosition && moving == false)
                        {
                            int closestTradeStation = -1;
                            float distanceT = -1f;
                            for (int r = 0; r < game.ActiveObjects.Count; r++)
                            {
                                if ((game.ActiveObjects[r].typeOfObject == "tradeStation" || game.ActiveObjects[r].typeOfObject == "tradeStationU"))
                                {
                                    if (owner == game.ActiveObjects[r].owner)
                                    {
                                        float newDist = Vector3.Distance(game.ActiveObjects[r].position, position);
                                        if (closestTradeStation == -1 || newDist < distanceT)
                                        {
                                            closestTradeStation = r;
                                            distanceT = newDist;
                                        }
                                    }
                                }
                            }

                            if (closestTradeStation != -1)
                            {
                                targetStation = game.ActiveObjects[closestTradeStation];
                            }
                            stationCollideTimer = 0f;

                        }
                    
                    }


                }

                // When the queue is empty, one order is added: move to the target station, tracked
                // by its id.
                if (moveOrders.Count == 0)
                {
                    MoveOrder mOrder = new MoveOrder();
                    mOrder.destination = targetStation.position;
                    mOrder.hasTarget = true;
                    mOrder.targetID = targetStation.id;
                    moveOrders.Add(mOrder);
                    stationCollideTimer = 0f;
                }

                stationCollideTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;

                if (stationCollideTimer <= 0)
                {

                    // Distance minus 15000, so a negative value means the ship is within 15000 of
                    // the station.
                    float distance = Vector3.Distance(position, targetStation.position) - 15000.0f;

                    if (distance < 0)
                    {
                        // Arrival sets health to 0 with no explosion. It credits currentLoad to
                        // every player whose factionName equals the ship's owner.
                        currentHealth = 0;
                        causeExplosion = false;
                        for (int p = 0; p < game.level1.players.Count; p++)
                        {
                            if (game.level1.players[p].factionName == owner)
                            {
                                game.level1.players[p].credits += currentLoad;
                            }
                        }
                        
                    }
                    // The next check waits for the travel time: a gap of 66000 gives 66000 / (33 *
                    // 1000) = 2 seconds. On arrival the value is negative, so the check repeats on
                    // the next update.
                    stationCollideTimer = distance / (speed * 1000.0f);

                }

            }

        }

        /// <summary>
        /// Walks tradeRoute in order, keeping targetObjects[0] on the current stop. Within 1000 of
        /// that stop, it pays the stop owner's player and advances. Once every stop in a lap is
        /// visited, the route is rebuilt from the current position.
        /// </summary>
        public void followRoute()
        {
            for (int v = 0; v < tradeRoute.Count; v++)
            {
                if (tradeRoute[v] == null)
                {
                    tradeRoute.RemoveAt(v);
                }
                if (tradeRoute[v].currentHealth < 0)
                {
                    tradeRoute.RemoveAt(v);
                }
            }

            // An empty route is rebuilt first; if it stays empty, nothing further happens.
            if (tradeRoute.Count == 0)
            {
                FindTradeRoute();
            }

            // Wraps back to the first stop after the last one, or when removals have shortened the
            // route.
            if (currentNode >= tradeRoute.Count)
            {
                currentNode = 0;

            }
            if (tradeRoute.Count > 0)
            {
                if (targetObjects.Count == 0)
                {
                    targetObjects.Add(tradeRoute[currentNode].id);
                }
                else
                {
                    targetObjects[0] = tradeRoute[currentNode].id;
                }
                
                if (Vector3.Distance(tradeRoute[currentNode].position, position) < 1000f)
                {
                    // A full lap, with as many distinct stops visited as the route holds, clears
                    // both lists and rebuilds the route. If no station is found, the method
                    // returns here.
                    if (visitedStations.Count >= tradeRoute.Count)
                    {
                        visitedStations.Clear();
                        tradeRoute.Clear();
                        FindTradeRoute();
                        currentNode = 0;
                        if (tradeRoute.Count == 0)
                        {
                            return;
                        }
                    }
                    for (int p = 0; p < game.level1.players.Count; p++)
                    {
                        if (game.level1.players[p].factionName == tradeRoute[currentNode].owner)
                        {
                            float distance = 0f;
                            if (visitedStations.Count > 0)
                            {
                                // Pay is a hundredth of the distance from the last visited stop
                                // plus 10 per stop already visited. For example, 50000 away after
                                // 2 stops gives 500 + 20 = 520. The first stop of a lap pays 0.
                                distance = Vector3.Distance(tradeRoute[currentNode].position, visitedStations.Last().position) / 100;
                            }
                            game.level1.players[p].credits += distance + (visitedStations.Count * 10);
                        }
                    }
                    // A stop is recorded once by id, so returning to it in the same lap does not
                    // grow visitedStations.
                    bool found = false;
                    for (int f = 0; f < visitedStations.Count; f++)
                    {
                        if (visitedStations[f].id == tradeRoute[currentNode].id)
                        {
                            found = true;
                        }
                    }
                    if (found == false)
                    {
                        visitedStations.Add(tradeRoute[currentNode]);
                    }
                    currentNode++;
                }
            }

        }

        /// <summary>
        /// Greedy nearest-neighbour ordering: starting from the ship's position, it repeatedly
        /// appends the closest remaining trade station and moves on from there, so each station
        /// found appears once.
        /// </summary>
        public void FindTradeRoute()
        {
            tradeRoute.Clear();
            List<GameObject> tradeList = new List<GameObject>();

            BoundingBox queryBox2;

            // The box runs from -mapW to mapW on X, from -mapW to mapL on Z, and ±1000000 on Y.
            queryBox2 = new BoundingBox(new Vector3(-(float)currentSystem.objectGrid.mapW,
                      -1000000,
                     -(float)currentSystem.objectGrid.mapW),
                new Vector3(currentSystem.objectGrid.mapW,
                    1000000,
                    currentSystem.objectGrid.mapL));

            List<GameObject> tempTracky = currentSystem.objectGrid.FindObjectsInRange(queryBox2);

            for (int q = 0; q < tempTracky.Count; q++)
            {
                if (tempTracky[q].typeOfObject == "tradeStation" || tempTracky[q].typeOfObject == "tradeStationU")
                {
                    tradeList.Add(tempTracky[q]);
                }
            }



            Vector3 currentPos = position;

            while (tradeList.Count > 0)
            {
                GameObject closestStation = null;
                float bestDist = -1.0f;
                int bestInt = 0;
                for (int w = 0; w < tradeList.Count; w++)
                {
                    float newDist = Vector3.Distance(currentPos, tradeList[w].position);
                    // A bestDist of -1 marks that there is no candidate yet, so the first station
                    // is taken before any comparison.
                    if (newDist < bestDist || bestDist == -1.0f)
                    {
                        closestStation = tradeList[w];
                        bestDist = newDist;
                        bestInt = w;
                    }

                }
                currentPos = tradeList[bestInt].position;
                tradeRoute.Add(closestStation);
                tradeList.RemoveAt(bestInt);

            }

        }

        /// <summary>
        /// Returns the nearest asteroid not being mined inside a square of half-width searchRange
        /// around hOwner, taken from the visible solar system's quadtree.
        /// </summary>
        public Asteroid FindNearestAsteroid(GameObject hOwner)
        {
            float bestDist = 1000000;
            int bestID = 0;
            List<GameObject> asteroids = new List<GameObject>();

            BoundingBox queryBox2;
            queryBox2 = new BoundingBox(hOwner.position + new Vector3(-searchRange, -100000f, -searchRange),
                hOwner.position + new Vector3(searchRange, 100000f, searchRange));
            asteroids = game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].objectQuadTree.QueryRange(queryBox2);
            // Entries are removed back to front so that RemoveAt does not shift entries still to
            // be checked.
            for (int j = asteroids.Count - 1; j >= 0; j--)
            {
                if (asteroids[j].beingMined == true)
                {
                    asteroids.RemoveAt(j);
                }
            }

            if (asteroids.Count > 0)
            {
                bestID = 0;
                bestDist = Vector3.Distance(hOwner.position, asteroids[0].position);
            }
            else
            {
                // Each empty search doubles searchRange and retries. From 1000, the tries run
                // 1000, 2000, up to 1024000, eleven queries in all, and null comes back when
                // 1024000 finds nothing. The widened value stays until Update resets it.
                if (searchRange < 1000000)
                {
                    searchRange = searchRange * 2;
                    return FindNearestAsteroid(hOwner);
                }
                else
                {
                    return null;
                }

            }


            // The search starts from the first asteroid's distance, so that asteroid stays chosen
            // unless a closer one is found.
            for (int i = 0; i < asteroids.Count; i++)
            {
                if (Vector3.Distance(hOwner.position, asteroids[i].position) < bestDist && asteroids[i].beingMined == false)
                {
                    bestID = i;
                    bestDist = Vector3.Distance(hOwner.position, asteroids[i].position);
                }
            }

            // The cast requires the quadtree results to be Asteroid objects.
            return (Asteroid)asteroids[bestID];

        }
        /// <summary>
        /// Declared without override, so it hides the inherited Draw. Only calls made through a
        /// TradeShip-typed reference reach it, and it just forwards to the base.
        /// </summary>
        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {


            base.Draw(gameTime, graphicsDevice, View, Projection);

        }
    }
}
