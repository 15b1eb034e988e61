/*
 * Runs a scrap-harvesting building that finds unclaimed "scrap" objects in its solar system, pulls
 * the chosen one toward itself each frame, and turns mining within range into buffered ore and
 * credit loads. Initialize attaches a TDScrapCollector and a ScrapBeam as its weapons, takes its
 * mining and search distances from the collector's range, and places six building nodes in a ring
 * around it. Each Update pays 10 from each buffer to the owning faction when more than 10 is held,
 * calls HarvestAsteroids to keep or pick a target and fill the buffers, and then aims any
 * "tractorBeam" weapon at the target. FindNearestScrap widens its search box by doubling the
 * searchRange field, which keeps its widened value between calls, until it reaches
 * scrapSearchRange. When no target remains, whatever is left in both buffers is paid out at once.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Building module that also steers itself: HarvestAsteroids replaces its move-order queue with
    /// its own orders, toward the target or to hold position.
    /// </summary>
    public class TDScrapTurret : MainBuildingModule
    {
        /// <summary>
        /// Upper limit for the widening search in FindNearestScrap; searchRange is doubled until it
        /// reaches this value and is never raised past it.
        /// </summary>
        public float scrapSearchRange = 200000;
        /// <summary>
        /// Cap on remainingLoadCredits; once the cap would be passed, the buffer is pinned to this
        /// value instead of growing.
        /// </summary>
        public float maxLoadCredits = 500000;
        /// <summary>
        /// Cap on remainingLoadOre; reaching it starts the refinery lookup in HarvestAsteroids.
        /// </summary>
        public float maxLoadOre = 1000000;
        /// <summary>
        /// Credits mined but not yet paid to players; Update drains it by 10 per frame, or all at
        /// once when the target is lost.
        /// </summary>
        public float remainingLoadCredits = 0;
        public float remainingLoadOre = 0;
        /// <summary>
        /// Multiplied by the frame's elapsed milliseconds to get the mining yield per frame.
        /// </summary>
        public float miningRate = 0.25f;
        /// <summary>
        /// Starts as a fresh ModuleRefinery and is replaced only when an owned refinery is found,
        /// so code that reads its position before then sees the default object's position.
        /// </summary>
        public ModuleRefinery homeRefinery = new ModuleRefinery();
        /// <summary>
        /// Holds the object being pulled and mined; Update acts on it whenever it is non-null.
        /// </summary>
        public GameObject targetAsteroid = new GameObject();
        public float maxLoad = 1000000.0f;
        public bool fullLoad = false;
        public float currentLoad;
        public bool docked = false;

        /// <summary>
        /// Replaced by the collector's range in Initialize, and doubled in place by
        /// FindNearestScrap when a search finds nothing.
        /// </summary>
        float searchRange = 1000;
        float miningDistance = 1000;

        

        /// <summary>
        /// Point 17000 units below the refinery on the Y axis; the full-load move order targets the
        /// refinery position plus this offset.
        /// </summary>
        Vector3 refineryOffset = new Vector3(0, -17000, 0);

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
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
            speed = 1.0f;
            size = 12.5f;
            modelRadius = 8000;
            selectionSize = 0.25f;
            healthBarSize = 1.5f;
            // Rally point lies 50000 units along negative Z from the spawn point, and the initial
            // destination is set to it.
            rallyPoint = initPosition + new Vector3(0,0,-50000);
            typeOfObject = "scrapTurret";
            destination = rallyPoint;
            

            // Weapons are added before base.Initialize runs; the collector must be Weapons[0],
            // because Update toggles firesWithoutTarget on index 0.
            TDScrapCollector scrap1 = new TDScrapCollector();
            scrap1.currentSystem = currentSystem;
            scrap1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            scrap1.position = initPosition;
            // Offset scales with size, so it must follow the size assignment above: (0, 530, 0) *
            // 12.5 gives (0, 6625, 0).
            scrap1.relativePosition = new Vector3(0.0f, 530, 0.0f) * size;
            scrap1.weaponDirection = new Vector3(1.0f, 0.0f, 0.0f);
            scrap1.owner = owner;
            Weapons.Add(scrap1);
            // Reads the collector's range after its Initialize call, so all three distances match
            // whatever range that call set.
            maxRange = scrap1.range;
            miningDistance = scrap1.range;
            searchRange = scrap1.range;

            ScrapBeam scrap2 = new ScrapBeam();
            scrap2.currentSystem = currentSystem;
            scrap2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            scrap2.position = initPosition;
            scrap2.relativePosition = new Vector3(0.0f, 530, 0.0f) * size;
            scrap2.weaponDirection = new Vector3(1.0f, 0.0f, 0.0f);
            scrap2.owner = owner;
            Weapons.Add(scrap2);

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Places six nodes evenly on a circle in the XZ plane: angles step by 2π/6, giving 0°,
            // 60°, 120°, 180°, 240° and 300°.
            float nodeAngle = 0;
            int nodeCount = 6;
            for (int i = 0; i < nodeCount; i++)
            {
                
                BuildingNode node = new BuildingNode();
                nodeAngle = (float)(Math.PI * 2.0f / nodeCount) * i;
                Vector3 nodePos = new Vector3(0, 0, 0);
                // Runs after base.Initialize and reads buildingRadius and position, so any values
                // that call sets for them apply to the ring.
                float distance = buildingRadius;
                Random rand = new Random(game.RandomSeed());
                nodePos.X = distance * (float)Math.Cos(nodeAngle);
                nodePos.Y = 0;
                nodePos.Z = distance * (float)Math.Sin(nodeAngle);


                // Node offsets are relative; adding position moves the ring to the building, and
                // the Y rotation matches each node's angle.
                nodePos = nodePos + position;
                node.Initialize(game, content, graphicsDevice, nodePos, new Vector3(0, nodeAngle, 0));
                node.nodeOwner = this;
                buildingNodes.Add(node);
            }

        }
        /// <summary>
        /// Pays out buffers, runs the harvesting logic, applies the pull to the target, and only
        /// then aims the tractor beams.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            // Strictly greater than 10, so a remainder of 10 or less stays buffered until the
            // target is lost: 25 becomes 15, then 5, and 5 is kept.
            if (remainingLoadOre > 10)
            {
                remainingLoadOre -= 10;

                // Every player whose factionName equals owner receives the full 10; the 10 leaves
                // the buffer even if no player matches.
                for (int p = 0; p < game.level1.players.Count; p++)
                {
                    if (game.level1.players[p].factionName == owner)
                    {
                        game.level1.players[p].metal += 10;
                    }
                }

            }
            // Same flat per-frame payout as the ore buffer, not scaled by elapsed time.
            if (remainingLoadCredits > 10)
            {
                remainingLoadCredits -= 10;

                for (int p = 0; p < game.level1.players.Count; p++)
                {
                    if (game.level1.players[p].factionName == owner)
                    {
                        game.level1.players[p].credits += 10;
                    }
                }
            }
            // HarvestAsteroids can replace the target or set it to null, so the null check below
            // sees its result from this frame.
            HarvestAsteroids();
            if (targetAsteroid != null)
            {
                // Reset each frame so the collector fires untargeted only while the target is
                // inside miningDistance.
                Weapons[0].firesWithoutTarget = false;
                if (Vector3.Distance(position, targetAsteroid.position) < miningDistance)
                {
                    Weapons[0].firesWithoutTarget = true;
                }

                // The target is marked non-collidable for as long as it is pulled; nothing in this
                // class sets it back.
                targetAsteroid.collidable = false;
                // Direction points from the target toward the turret, so adding it moves the
                // target inward.
                Vector3 dir = position - targetAsteroid.position;
                dir.Normalize();
                float pullSpeed = 15;
                // Step is 15 * elapsed ms * 25000 / (modelRadius + 10000): a target with
                // modelRadius 15000 gives a factor of 1, so it moves 15 units per millisecond, and
                // larger targets move more slowly.
                targetAsteroid.position += 1 *pullSpeed * dir * (float)game.time.ElapsedGameTime.TotalMilliseconds * (25000 / (targetAsteroid.modelRadius+10000));
            }
            else
            {
                // With no target, everything left in both buffers goes to matching players in this
                // same frame and the buffers are zeroed.
                if (remainingLoadOre > 0)
                {
                    for (int p = 0; p < game.level1.players.Count; p++)
                    {
                        if (game.level1.players[p].factionName == owner)
                        {
                            game.level1.players[p].metal += remainingLoadOre;
                        }
                    }
                    remainingLoadOre = 0;
                }
                if (remainingLoadCredits > 0)
                {
                    for (int p = 0; p < game.level1.players.Count; p++)
                    {
                        if (game.level1.players[p].factionName == owner)
                        {
                            game.level1.players[p].credits += remainingLoadCredits;
                        }
                    }
                    remainingLoadCredits = 0;
                }
            }
            base.Update(gameTime);
            for (int i = 0; i < Weapons.Count; i++)
            {
                // Only weapons typed "tractorBeam" are aimed here; with no target the beam stops
                // firing and points at its own position.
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
                        Weapons[i].weaponTargetPos = Weapons[i].position;
                    }
                }
            }
        }
        /// <summary>
        /// Picks a target when there is none, moves to it, mines it inside miningDistance, fills
        /// the two buffers up to their caps, and releases the target once the ore buffer is full.
        /// </summary>
        public void HarvestAsteroids()
        {
            // Searches only when the target is null; any non-null target, including the one
            // assigned at construction, is kept.
            if (targetAsteroid == null)
            {
                targetAsteroid = FindNearestScrap(this);
            }
            if (targetAsteroid != null)
            {
                // The mining branch runs whenever fullLoad is false when the method is entered.
                if (fullLoad == false)
                {
                    docked = false;
                    
                    destination = targetAsteroid.position;

                    // Each call clears the whole move-order queue and queues one non-player order,
                    // so earlier orders, player orders included, are dropped.
                    MoveOrder mOrder = new MoveOrder();
                    mOrder.destination = targetAsteroid.position;
                    mOrder.isPlayerOrder = false;
                    moveOrders.Clear();
                    moveOrders.Add(mOrder);

                    // Claims the target, so the beingMined filter in FindNearestScrap makes other
                    // searches skip it.
                    targetAsteroid.beingMined = true;
                    // Inside mining range, the turret stops and mines; outside it keeps moving
                    // toward the target.
                    if (Vector3.Distance(targetAsteroid.position, position) < miningDistance)
                    {

                        destination = position;
                        // Example: 16.67 ms at miningRate 0.25 gives 4.1675, truncated to 4, so
                        // ore is 4 and credits is 8; the truncation happens before the doubling.
                        float multSpeed = (float)game.time.ElapsedGameTime.TotalMilliseconds;
                        float ore = (int)(multSpeed * miningRate);
                        float credits = (int)(multSpeed * miningRate) * 2;
                        

                        // Replaces the approach order with a hold-position order while mining.
                        mOrder = new MoveOrder();
                        mOrder.destination = position;
                        mOrder.isPlayerOrder = false;
                        moveOrders.Clear();
                        moveOrders.Add(mOrder);
                        // Only "scrap" targets add to the credit buffer, and they add the ore
                        // value: 4 in the example above.
                        if (targetAsteroid.typeOfObject == "scrap")
                        {
                            // When the sum would pass the cap, the buffer is set to the cap rather
                            // than partly filled.
                            if (remainingLoadCredits + ore <= maxLoadCredits)
                            {
                                remainingLoadCredits += ore;
                            }
                            else
                            {
                                remainingLoadCredits = maxLoadCredits;
                            }
                        }

                        // The ore buffer grows by the credits value, 8 in the example, and the
                        // target loses the same amount of health.
                        if (remainingLoadOre + credits <= maxLoadOre)
                        {

                            remainingLoadOre += credits;
                            targetAsteroid.currentHealth -= credits * 1.0f;
                            // Size follows the cube root of remaining health: 8000 health gives
                            // size 20, and 1000 gives size 10.
                            targetAsteroid.size = (float)Math.Pow(targetAsteroid.currentHealth, (1.0f/3.0f));
                        }
                        else
                        {
                            // When the ore cap would be passed, the target is not damaged this
                            // frame and the buffer is pinned at the cap, which makes the check
                            // below true.
                            remainingLoadOre = maxLoadOre;
                        }
                    }
                    if (remainingLoadOre >= maxLoadOre)
                    {
                        ModuleRefinery nearestFullRefinery = null;
                        // -1 marks "none found yet"; real distances are never negative, so the
                        // first owned refinery always becomes the starting candidate.
                        float distance = -1;
                        float nearestDistance = -1;
                        for (int i = 0; i < game.ActiveObjects.Count; i++)
                        {
                            // Any object typed "refinery" is cast to ModuleRefinery, so such an
                            // object of another type would throw InvalidCastException.
                            if (game.ActiveObjects[i].typeOfObject == "refinery")
                            {
                                if (game.ActiveObjects[i].owner == owner)
                                {
                                    distance = Vector3.Distance(game.ActiveObjects[i].position, position);
                                    if (nearestDistance == -1)
                                    {
                                        nearestDistance = distance;
                                        nearestFullRefinery = (ModuleRefinery)game.ActiveObjects[i];
                                    }
                                    else
                                    {
                                        // Strict less-than keeps the earlier refinery in
                                        // ActiveObjects when two are equally far.
                                        if (distance < nearestDistance)
                                        {
                                            nearestDistance = distance;
                                            nearestFullRefinery = (ModuleRefinery)game.ActiveObjects[i];
                                        }
                                    }
                                }
                            }
                        }
                        // With no owned refinery found, homeRefinery keeps its previous value.
                        if (nearestFullRefinery != null)
                        {
                            homeRefinery = nearestFullRefinery;
                        }
                        fullLoad = true;
                        // Destination is the refinery itself, while the move order targets the
                        // offset point below it.
                        destination = homeRefinery.position;

                        mOrder = new MoveOrder();
                        mOrder.destination = homeRefinery.position + refineryOffset;
                        mOrder.isPlayerOrder = false;
                        moveOrders.Clear();
                        moveOrders.Add(mOrder);

                        // Releases the claim, so this target can be picked again by any search.
                        targetAsteroid.beingMined = false;
                    }
                    //Checks if asteroid is fully mined, if so then seeks a new one.
                    if (targetAsteroid.currentHealth <= 0)
                    {
                        // FindNearestScrap may return null; Update then sees no target and pays
                        // out both buffers in the same frame.
                        targetAsteroid = FindNearestScrap(this);
                    }

                }
                fullLoad = false;
                if (fullLoad == true)
                {
                    if (rallyLines.path.Count > 0)
                    {
                        rallyLines.path[0].endPos = homeRefinery.position + refineryOffset;
                    }
                    if (Vector3.Distance(homeRefinery.position + refineryOffset, position) < miningDistance)
                    {
                        
                        if (homeRefinery.harvesterIsDocked == false || homeRefinery.harvesterDocked.id == id)
                        {
                            
                            homeRefinery.harvesterDocked = this;
                            homeRefinery.harvesterIsDocked = true;
                            position = homeRefinery.position + refineryOffset;
                            docked = true;
                            destination = position;

                            MoveOrder mOrder = new MoveOrder();
                            mOrder.destination = position;
                            mOrder.isPlayerOrder = false;
                            moveOrders.Clear();
                            moveOrders.Add(mOrder);

                            float multSpeed = (float)game.time.ElapsedGameTime.TotalMilliseconds;
                            float ore = (int)(multSpeed * miningRate*(float)(2.0));
                            float credits = (int)(multSpeed * miningRate*(float)(2.0)) * 2;
                            if (remainingLoadOre - credits >= 0)
                            {
                                remainingLoadOre -= credits;
                                for (int p = 0; p < game.level1.players.Count; p++)
                                {
                                    if (game.level1.players[p].factionName == owner)
                                    {
                                        game.level1.players[p].metal += credits;
                                    }
                                }
                            }
                            else
                            {
                                for (int p = 0; p < game.level1.players.Count; p++)
                                {
                                    if (game.level1.players[p].factionName == owner)
                                    {
                                        game.level1.players[p].metal += remainingLoadOre;
                                        remainingLoadOre = 0;
                                    }
                                }
                            }

                            if (remainingLoadCredits - ore >= 0)
                            {
                                remainingLoadCredits -= ore;
                                for (int p = 0; p < game.level1.players.Count; p++)
                                {
                                    if (game.level1.players[p].factionName == owner)
                                    {
                                        game.level1.players[p].credits += ore;
                                    }
                                }
                            }
                            else
                            {
                                for (int p = 0; p < game.level1.players.Count; p++)
                                {
                                    if (game.level1.players[p].factionName == owner)
                                    {
                                        game.level1.players[p].credits += remainingLoadCredits;
                                        remainingLoadCredits = 0;
                                    }
                                }
                            }

                            if (remainingLoadOre <= 0)
                            {
                                homeRefinery.harvesterDocked = null;
                                homeRefinery.harvesterIsDocked = false;
                            }
                        }
                        else
                        {
                            ModuleRefinery nearestRefinery = null;
                            float distance = -1;
                            float nearestDistance = -1;
                            for (int i = 0; i < game.ActiveObjects.Count; i++)
                            {
                                if (game.ActiveObjects[i].typeOfObject == "refinery")
                                {
                                    if (game.ActiveObjects[i].owner == owner)
                                    {
                                        distance = Vector3.Distance(game.ActiveObjects[i].position, position);
                                        if (nearestDistance == -1)
                                        {
                                            ModuleRefinery refTest = (ModuleRefinery)game.ActiveObjects[i];
                                            if (refTest.harvesterIsDocked == false)
                                            {
                                                nearestDistance = distance;
                                                nearestRefinery = refTest;
                                            }
                                        }
                                        else
                                        {
                                            if (distance < nearestDistance)
                                            {
                                                ModuleRefinery refTestAlt = (ModuleRefinery)game.ActiveObjects[i];
                                                if (refTestAlt.harvesterIsDocked == false)
                                                {
                                                    nearestDistance = distance;
                                                    nearestRefinery = (ModuleRefinery)game.ActiveObjects[i];
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (nearestRefinery != null)
                            {
                                if (Vector3.Distance(position, nearestRefinery.position) < 500000)
                                {
                                    homeRefinery = nearestRefinery;
                                }
                            }
                            else
                            {
                                MoveOrder mOrder = new MoveOrder();
                                mOrder.destination = homeRefinery.position + refineryOffset;
                                mOrder.isPlayerOrder = false;
                                moveOrders.Clear();
                                moveOrders.Add(mOrder);
                            }
                        }
                    }
                    else
                    {
                        if (moving == false)
                        {
                            destination = homeRefinery.position + refineryOffset;

                            MoveOrder mOrder = new MoveOrder();
                            mOrder.destination = homeRefinery.position + refineryOffset;
                            mOrder.isPlayerOrder = false;
                            moveOrders.Clear();
                            moveOrders.Add(mOrder);
                        }
                    }
                    if (remainingLoadOre <= 0)
                    {
                        fullLoad = false;
                        targetAsteroid = FindNearestScrap(this);
                    }
                }
            }
        }
        /// <summary>
        /// Queries the current system's quad tree around the turret, drops claimed and non-"scrap"
        /// objects, and returns the nearest one left, widening the box and retrying when nothing is
        /// found.
        /// </summary>
        public GameObject FindNearestScrap(GameObject hOwner)
        {
            // Starting value is replaced by the first candidate's distance whenever at least one
            // candidate exists.
            float nearestDistance = scrapSearchRange;
            int nearestIndex = 0;
            List<GameObject> potentialTargets = new List<GameObject>();
            // The box runs from this.position minus the extents to hOwner.position plus them,
            // searchRange wide in X and Z and 100000 in Y; every call here passes this, so the box
            // is centred on the turret.
            BoundingBox queryArea = new BoundingBox(this.position - new Vector3(searchRange, 100000, searchRange), hOwner.position + new Vector3(searchRange, 100000, searchRange));
            // Only objects in the turret's current solar system are searched, found through the
            // system matching currentSystem.systemID.
            potentialTargets = game.level1.solarSystems[game.FindSolarSystemWithIndex(currentSystem.systemID)].objectQuadTree.QueryRange(queryArea);

            // Iterates backward so RemoveAt does not shift entries that are still to be checked.
            for (int i = potentialTargets.Count - 1; i >= 0; i--)
            {
                if (potentialTargets[i].beingMined == true || potentialTargets[i].typeOfObject != "scrap")
                {
                    potentialTargets.RemoveAt(i);
                }
            }

            if (potentialTargets.Count > 0)
            {
                nearestIndex = 0;
                nearestDistance = Vector3.Distance(position, potentialTargets[0].position);
            }

            else
            {
                // Example with searchRange 1000: it doubles to 2000, 4000 and so on up to 128000,
                // then 256000 is clamped to 200000; after a failed search at 200000 the method
                // returns null.
                if (searchRange < scrapSearchRange)
                {
                    // searchRange is a field, so the widened value stays for later searches and is
                    // never reduced.
                    searchRange *= 2;

                    if (searchRange > scrapSearchRange)
                    {
                        searchRange = scrapSearchRange;
                    }

                    // Recursion ends because the clamp lets searchRange reach scrapSearchRange,
                    // where the guard above fails.
                    return FindNearestScrap(hOwner);
                }
                return null;
            }

            // Distances are measured from this.position, not hOwner; strict less-than keeps the
            // earliest candidate on ties.
            for (int i = 0; i < potentialTargets.Count; i++)
            {
                if (Vector3.Distance(position, potentialTargets[i].position) < nearestDistance)
                {
                    // Candidates were already filtered on beingMined, so this check only repeats
                    // that filter.
                    if (potentialTargets[i].beingMined == false)
                    {
                        nearestIndex = i;
                        nearestDistance = Vector3.Distance(position, potentialTargets[i].position);
                    }
                }
            }
            return potentialTargets[nearestIndex];
        }
        /// <summary>
        /// Adds nothing of its own; drawing is left entirely to the base class.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);

        }

    }
}
