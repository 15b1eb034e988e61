/*
 * Runs a capturable, stationary scrap-harvesting building. Initialize fits it with a scrap
 * collector, which becomes Weapons[0], and a tractor beam. It copies the collector's range into
 * the mining and search distances and rings the building with six building nodes. Each Update
 * rescans for capturing units and pins the building in place. While a non-neutral faction owns it,
 * HarvestAsteroids uses FindNearestScrap to pick a target, mines it and drags it inward. Mined ore
 * and credits are paid to every player whose factionName equals owner, and the tractor beam is
 * aimed at the target or idled.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class CapScrapTurret : MainBuildingModule
    {
        //Scrap
        public float scrapSearchRange = 200000;

        /// <summary>
        /// Ore and credits mined but not yet paid. Update pays any remainder to the owner near the
        /// end of every frame, so these are zero again before base.Update runs.
        /// </summary>
        public float remainingLoadCredits = 0;
        public float remainingLoadOre = 0;

        /// <summary>
        /// Caps on what one HarvestAsteroids call can leave in each load; reaching the ore cap
        /// clamps the load and skips damaging the asteroid.
        /// </summary>
        public float maxLoadCredits = 500000;
        public float maxLoadOre = 1000000;

        /// <summary>
        /// Units mined per elapsed millisecond in HarvestAsteroids; Update's separate drip uses
        /// 15000 times this per second.
        /// </summary>
        public float miningRate = 0.15f;
        public float pullSpeed = 2.0f;

        public bool fullLoad = false;
        public float currentLoad = 0;
        public bool docked;

        /// <summary>
        /// Fractional parts of mined credits and ore carried between frames, so truncation to whole
        /// units loses nothing over time.
        /// </summary>
        private float lastCreditsAddedFloat;
        private float lastOreAddedFloat;

        public ModuleRefinery homeRefinery = new ModuleRefinery();
        //REFINERY
        Vector3 refineryOffset = new Vector3(0, -17000, 0);
        /// <summary>
        /// Object currently being worked; null means none, and Update sets it to null whenever the
        /// owner is neutral.
        /// </summary>
        public GameObject targetAsteroid = new GameObject();
        public float maxLoad = 1000000;
        /// <summary>
        /// Half-width of FindNearestScrap's query box. Initialize sets it to the collector's range,
        /// and each empty search doubles it up to scrapSearchRange. It is not reset after a hit, so
        /// later searches start from the widened size.
        /// </summary>
        private float searchRange = 1000;
        float miningDistance = 1000;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            //BUILDING STUFF

            alwaysDraws = true;

            valueCredits = 10000;
            valueMetal = 0;
            powerGenerated = 5;
            powerNeeded = 5;
            currentPowerGenerated = 5;
            currentPowerNeeded = 5;
            isBuilding = true;
            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>("M\\B\\E\\scrapTower");
            glassModel = content.Load<Model>("M\\B\\E\\scrapTowerGlass");

            maxHealth = 400000;
            currentHealth = 400000;
            speed = 1;
            size = 12.5f;
            modelRadius = 8000;
            selectionSize = 0.25f;
            healthBarSize = 1.5f;

            // Only an initial value; Update overwrites rallyPoint with position every frame.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);

            typeOfObject = "capScrapTurret";
            isCapturable = true;
            //INITIALIZE
            destination = rallyPoint;

            // Added first, so it is Weapons[0], which Update toggles by index.
            TDScrapCollector scrapCollecter = new TDScrapCollector();

            scrapCollecter.currentSystem = currentSystem;
            scrapCollecter.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            scrapCollecter.position = initPosition;
            scrapCollecter.relativePosition = new Vector3(0, 530, 0) * size;
            scrapCollecter.weaponDirection = new Vector3(1, 0, 0);
            scrapCollecter.owner = owner;

            Weapons.Add(scrapCollecter);

            maxRange = scrapCollecter.range;
            miningDistance = scrapCollecter.range;
            searchRange = scrapCollecter.range;

            ScrapBeam tractorBeam = new ScrapBeam();

            tractorBeam.currentSystem = currentSystem;
            tractorBeam.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tractorBeam.position = initPosition;
            tractorBeam.relativePosition = new Vector3(0, 530, 0) * size;
            tractorBeam.weaponDirection = new Vector3(1, 0, 0);
            tractorBeam.owner = owner;
            Weapons.Add(tractorBeam);


            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            //END INITIALIZE

            float angleStep;
            angleStep = 0;
            for (int i = 0, ilen = 6; i < ilen; i++)
            {
                BuildingNode newBuildingNode = new BuildingNode();

                // Six evenly spaced angles; i = 1 gives 2π/6 ≈ 1.047 rad (60°). Nodes sit at 0°,
                // 60° … 300° on a flat circle of buildingRadius around the building, each rotated
                // about Y by its angle.
                angleStep = (float)(2 * Math.PI / (float)ilen * i);

                Vector3 position = new Vector3(0, 0, 0);
                float radius = buildingRadius;

                Random rand = new Random(game.RandomSeed());
                position.X = (float)(radius * Math.Cos(angleStep));
                position.Y = 0;
                position.Z = (float)(radius * Math.Sin(angleStep));

                position += this.position;

                newBuildingNode.Initialize(game, content, graphicsDevice, position, new Vector3(0, angleStep, 0));
                newBuildingNode.nodeOwner = this;
                buildingNodes.Add(newBuildingNode);
            }
        }
        public override void Update(AdjustedGameTime gameTime)
        {
            // Capture scanning runs on a jittered timer counted in seconds, not every frame.
            captureScanTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
            if (captureScanTimer <= 0)
            {
                captureScanRange.Max = position + new Vector3(captureRange, captureRange, captureRange);
                captureScanRange.Min = position + new Vector3(-captureRange, -captureRange, -captureRange);

                // The grid query is box-shaped; the loop below trims the result to a sphere of
                // captureRange and drops the building itself.
                capturingUnits = currentSystem.objectGrid.FindObjectsInRange(captureScanRange);
                for (int i = capturingUnits.Count - 1; i >= 0; i--)
                {
                    if (capturingUnits[i].id == this.id || Vector3.Distance(capturingUnits[i].position, position) > captureRange)
                    {
                        capturingUnits.RemoveAt(i);
                    }
                }

                isCapturing = false;
                if (capturingUnits.Count > 0)
                {
                    // The first non-neutral unit not allied with the owner becomes the would-be
                    // captor; setting i to Count ends the loop.
                    bool enemyNear = false;
                    for (int i = 0; i < capturingUnits.Count; i++)
                    {
                        if (capturingUnits[i].owner != "neutral" && game.level1.getPlayersRelationship(capturingUnits[i].owner, owner) != "allies")
                        {
                            enemyNear = true;
                            capturingPlayer = capturingUnits[i].owner;
                            i = capturingUnits.Count;
                        }
                    }
                    // If any unit in range is an enemy of that captor, the point is contested and
                    // capture does not go ahead.
                    for (int i = 0; i < capturingUnits.Count; i++)
                    {
                        if (game.level1.getPlayersRelationship(capturingUnits[i].owner, capturingPlayer) == "enemies")
                        {
                            enemyNear = false;
                        }
                    }
                    if (enemyNear)
                    {
                        isCapturing = true;
                    }
                    else
                    {
                        // Uncontested or empty: the captor is cleared and the countdown restarts
                        // from captureTimerMax, so partial progress is lost.
                        capturingPlayer = "neutral";
                        captureTimer = captureTimerMax;
                    }
                }
                else
                {
                    capturingPlayer = "neutral";
                    captureTimer = captureTimerMax;
                }
                // Next scan in 0.5 to 0.7475 s, because Next(0, 100) returns 0–99 and 99 / 400 =
                // 0.2475.
                captureScanTimer = .5f + game.gameRand.Next(0, 100) / 400f;
            }
            if (capturingPlayer == owner)
            {
                isCapturing = false;
            }
            if (isCapturing && captureTimer >= 0 && capturingPlayer != owner && capturingPlayer != "neurtal")
            {
                captureTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                if (captureTimer <= 0)
                {
                    ChangeOwner(capturingPlayer);
                    isCapturing = false;
                    captureTimer = captureTimerMax;
                }
            }


            // Pins the building: any rally point, destination or move order is overwritten each
            // frame.
            rallyPoint = position;
            destination = position;
            moveOrders.Clear();

            // Drip rate is 15000 × 0.15 = 2250 per second, e.g. 36 in a 16 ms frame; it applies
            // only while a load exceeds that amount.
            float amountCollected = 15000 * miningRate * (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;

            if (remainingLoadOre > amountCollected)
            {
                remainingLoadOre -= amountCollected;
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner)
                    {
                        game.level1.players[i].metal += amountCollected;
                    }
                }
            }
            if (remainingLoadCredits > amountCollected)
            {
                remainingLoadCredits -= amountCollected;
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner)
                    {
                        game.level1.players[i].credits += amountCollected;
                    }
                }
            }

            if (owner != "neutral")
            {
                HarvestAsteroids();
            }
            else
            {
                targetAsteroid = null;
            }


            if (targetAsteroid != null)
            {
                Weapons[0].firesWithoutTarget = false;
                if (Vector3.Distance(position, targetAsteroid.position) < miningDistance)
                {
                    Weapons[0].firesWithoutTarget = true;
                }
                // The target becomes non-collidable and moves straight toward the building by
                // pullSpeed × elapsed ms × 25000 / (modelRadius + 10000). A radius of 15000 gives
                // factor 1, so 2 × 16 = 32 units in a 16 ms frame; larger asteroids move slower.
                targetAsteroid.collidable = false;
                Vector3 directionToMorph = position - targetAsteroid.position;
                directionToMorph.Normalize();
                targetAsteroid.position += 1.0f * pullSpeed * directionToMorph * (float)game.time.ElapsedGameTime.TotalMilliseconds * (25000 / (targetAsteroid.modelRadius + 10000));
            }
            else
            {
                // With no target, any leftover load is paid out at once.
                if (remainingLoadOre > 0)
                {
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].metal += remainingLoadOre;
                        }
                    }
                    remainingLoadOre = 0;
                }
                if (remainingLoadCredits > 0)
                {
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == owner)
                        {
                            game.level1.players[i].credits += remainingLoadCredits;
                        }
                    }
                    remainingLoadCredits = 0;
                }
            }


            // Runs whether or not there is a target, so everything HarvestAsteroids added this
            // frame reaches the owner in the same frame.
            if (remainingLoadOre > 0)
            {
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner)
                    {
                        game.level1.players[i].metal += remainingLoadOre;
                    }
                }
                remainingLoadOre = 0;
            }
            if (remainingLoadCredits > 0)
            {
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner)
                    {
                        game.level1.players[i].credits += remainingLoadCredits;
                    }
                }
                remainingLoadCredits = 0;
            }


            base.Update(gameTime);

            // Tractor beams fire at the target's position, or stop and aim at their own world
            // position when there is none.
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].typeOfObject == "tractorBeam")
                {
                    if (targetAsteroid != null)
                    {
                        Weapons[i].isFiring = true;
                        Weapons[i].weaponTargetPos = targetAsteroid.position;
                    }
                    else
                    {
                        Weapons[i].isFiring = false;
                        Weapons[i].weaponTargetPos = Weapons[i].worldPosition;
                    }
                }
            }
        }
        /// <summary>
        /// Mines the current target, picking one through FindNearestScrap if there is none. Setting
        /// beingMined keeps other searches from choosing it. Mining only happens within
        /// miningDistance: each frame yields elapsed ms × miningRate credits and twice that in ore,
        /// truncated to whole units, with the fractions carried forward.
        /// </summary>
        public void HarvestAsteroids()
        {
            if (targetAsteroid == null)
            {
                targetAsteroid = FindNearestScrap(this);
            }
            if (targetAsteroid != null && !fullLoad)
            {
                docked = false;
                destination = targetAsteroid.position;
                targetAsteroid.beingMined = true;
                if (Vector3.Distance(targetAsteroid.position, position) < miningDistance)
                {
                    destination = position;
                    float timePassed = (float)game.time.ElapsedGameTime.TotalMilliseconds;

                    // E.g. 16 ms × 0.15 = 2.4 gives newCredits 2 and newOre 4, carrying 0.4 and
                    // 0.8. On the third such frame the credit carry reaches 1.2, adding 1 and
                    // keeping 0.2.
                    float newCredits = (int)((timePassed) * miningRate);
                    float newOre = (int)((timePassed) * miningRate) * 2;
                    lastCreditsAddedFloat += ((timePassed) * miningRate) - newCredits;
                    lastOreAddedFloat += ((timePassed) * miningRate * 2) - newOre;
                    if (lastCreditsAddedFloat >= 1)
                    {
                        newCredits += (int)lastCreditsAddedFloat;
                        lastCreditsAddedFloat -= (int)lastCreditsAddedFloat;
                    }
                    if (lastOreAddedFloat >= 1)
                    {
                        newOre += (int)lastOreAddedFloat;
                        lastOreAddedFloat -= (int)lastOreAddedFloat;
                    }

                    // Credits come only from objects typed "scrap"; ore comes from any target.
                    if (targetAsteroid.typeOfObject == "scrap")
                    {
                        if (remainingLoadCredits + newCredits <= maxLoadCredits)
                        {
                            remainingLoadCredits += newCredits;
                        }
                        else
                        {
                            remainingLoadCredits = maxLoadCredits;
                        }
                    }
                    // Ore also wears the target down: its health drops by the ore gained and its
                    // size becomes the cube root of remaining health (8,000,000 gives about 200).
                    if (remainingLoadOre + newOre <= maxLoadOre)
                    {
                        remainingLoadOre += newOre;
                        targetAsteroid.currentHealth -= newOre * 1.0f;
                        targetAsteroid.size = (float)Math.Pow(targetAsteroid.currentHealth, 0.333333f);
                    }
                    else
                    {
                        remainingLoadOre = maxLoadOre;
                    }
                }

                // A spent target is replaced at once; the search may return null.
                if (targetAsteroid.currentHealth <= 0)
                {
                    targetAsteroid = FindNearestScrap(this);
                }
            }
        }
        /// <summary>
        /// Queries the current system's quad tree for unmined scrap in a box around the building,
        /// with a fixed vertical half-height of 100000. Each empty result doubles the box until
        /// something is found or scrapSearchRange is reached; it returns the nearest hit, or null.
        /// E.g. from 25000 the box grows to 50000, 100000, 200000, then gives up.
        /// </summary>
        public GameObject FindNearestScrap(GameObject hOwner)
        {
            float closest = scrapSearchRange;
            int closestIndex = 0;
            List<GameObject> ObjectsInRange = new List<GameObject>();
            BoundingBox scrapScan = new BoundingBox(position - new Vector3(searchRange, 100000, searchRange), hOwner.position + new Vector3(searchRange, 100000, searchRange));
            ObjectsInRange = game.level1.solarSystems[game.FindSolarSystemWithIndex(this.currentSystem.systemID)].objectQuadTree.QueryRange(scrapScan);
            for (int i = ObjectsInRange.Count - 1; i >= 0; i--)
            {
                if (ObjectsInRange[i].beingMined || ObjectsInRange[i].typeOfObject != "scrap")
                {
                    ObjectsInRange.RemoveAt(i);
                }
            }
            if (ObjectsInRange.Count > 0)
            {
                closestIndex = 0;
                // The first candidate seeds the nearest-distance test; a later one replaces it
                // only if strictly closer.
                closest = Vector3.Distance(position, ObjectsInRange[0].position);
            }
            else
            {
                if (searchRange < scrapSearchRange)
                {
                    searchRange *= 2;
                    if (searchRange > scrapSearchRange)
                    {
                        searchRange = scrapSearchRange;
                    }
                    return FindNearestScrap(hOwner);
                }
                return null;
            }
            for (int i = 0; i < ObjectsInRange.Count; i++)
            {
                if (Vector3.Distance(position, ObjectsInRange[i].position) < closest && !ObjectsInRange[i].beingMined)
                {
                    closestIndex = i;
                    closest = Vector3.Distance(position, ObjectsInRange[i].position);
                }
            }
            return ObjectsInRange[closestIndex];
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
