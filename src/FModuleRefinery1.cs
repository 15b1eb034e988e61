/*
 * Runs a stationary refinery module that finds nearby scrap, holds one piece as its target, drags
 * it inward and turns mining yield into metal and credits for the owning faction. Update keeps the
 * module in place and pays out any load gathered on the previous frame. It then calls
 * HarvestAsteroids, which drops a target that has moved beyond mining distance, asks
 * FindNearestScrap for a new one and accrues ore and credits from elapsed time. After that, Update
 * pulls the target toward the module and aims tractor-beam weapons at it. The methods share
 * targetAsteroid, the two pending loads, the fractional carries and searchRange, and Initialize
 * must run first because it sets the ranges and adds the weapons that Update reaches by index.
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
    /// <summary>
    /// Building module whose own movement is cancelled every frame; its reach comes from
    /// scrapSearchRange, which Initialize copies into the weapon ranges, maxRange, miningDistance
    /// and searchRange.
    /// </summary>
    public class FModuleRefinery1 : ShipBuildingModule
    {
        /// <summary>
        /// Upper bound for the scrap search and the range given to both weapons; FindNearestScrap
        /// stops widening its query box at this value and returns null.
        /// </summary>
        public float scrapSearchRange = 150000;
        /// <summary>
        /// Credits gathered but not yet paid to the owning faction; mining caps it at
        /// maxLoadCredits and Update empties it.
        /// </summary>
        public float remainingLoadCredits;
        public float maxLoadCredits = 500000;
        /// <summary>
        /// Ore gathered but not yet paid as metal; it is capped at maxLoadOre, and reaching that
        /// cap is what makes HarvestAsteroids head for a refinery.
        /// </summary>
        public float remainingLoadOre;
        public float maxLoadOre = 1000000;
        /// <summary>
        /// Yield per elapsed millisecond: credits accrue at this rate and ore at twice it, so 0.15
        /// gives about 2.4 credits and 4.8 ore in a 16 ms frame.
        /// </summary>
        public float miningRate = .15f;

        /// <summary>
        /// Refinery used when the ore load is full; it is replaced by the nearest refinery with the
        /// same owner when one exists, and kept as is otherwise.
        /// </summary>
        public ModuleRefinery homeRefinery = new ModuleRefinery();
        /// <summary>
        /// Current scrap target; null means none, and both Update and HarvestAsteroids check for
        /// null before using it.
        /// </summary>
        public GameObject targetAsteroid = new GameObject();

        /// <summary>
        /// Base pull in world units per millisecond, scaled in Update by the target's model radius.
        /// </summary>
        public float pullSpeed = 2;
        public float maxLoad = 1000000;
        /// <summary>
        /// Half-width of the query box in FindNearestScrap; because it is a field, any widening
        /// carries over to later calls.
        /// </summary>
        private float searchRange = 1000;
        /// <summary>
        /// Radius around the module: inside it a target is mined and outside it the target is
        /// dropped.
        /// </summary>
        private float miningDistance = 1000;
        public bool fullLoad = false;

        /// <summary>
        /// Fractional credit carry: each frame adds only whole credits, and the leftover fraction
        /// builds up here until it reaches 1.
        /// </summary>
        private float lastCreditsAddedFloat = 0;
        private float lastOreAddedFloat = 0;

        public float currentLoad = 0;

        public bool docked = false;

        /// <summary>
        /// Docking point relative to a refinery's position, 17000 units along -Y.
        /// </summary>
        Vector3 refineryOffset = new Vector3(0, -17000, 0);

        /// <summary>
        /// Sets fixed stats and models, takes health from the unit-type table, then creates both
        /// weapons before calling base.Initialize, so the weapons are already in Weapons when the
        /// base runs.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            valueCredits = 20000;
            valueMetal = 40000;
            powerGenerated = 0;
            powerNeeded = 0;
            currentPowerGenerated = 0;
            currentPowerNeeded = 0;
            isBuilding = true;

            isSelectable = true;
            canBuild = true;

            objectModel = content.Load<Model>("M\\B\\U\\FRefinery1");
            glassModel = content.Load<Model>("M\\B\\U\\FRefinery1Glass");
            objectGlassTextureString = "u1";

            // These health values are replaced a few lines below by the table lookup for
            // typeOfObject.
            maxHealth = 225000;
            currentHealth = 225000;
            speed = 1.0f;
            size = 10.0f;
            modelRadius = 8000;
            selectionSize = .25f;
            healthBarSize = 1.0f;
            // Rally point 50000 units along -Z; Update resets rallyPoint and destination to the
            // current position every frame.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "FRefinery1";

            UnitTypeInfo info = game1.LookupUnitTypeInfo(typeOfObject);
            maxHealth = info.maxHealth;
            currentHealth = info.maxHealth;

            destination = rallyPoint;

            //scrap collector weapon
            FScrapCollector fScrapCollector = new FScrapCollector();
            fScrapCollector.currentSystem = currentSystem;
            // Position, offset, direction, owner and range are assigned after the weapon's own
            // Initialize, so these values are the ones in effect, whatever Initialize set.
            fScrapCollector.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            fScrapCollector.position = initPosition;
            // The offset is scaled by size (10), which places the collector 9000 units along -X.
            fScrapCollector.relativePosition = new Vector3(-900, 0, 0) * size;
            fScrapCollector.weaponDirection = new Vector3(1, 0, 0);
            fScrapCollector.owner = owner;
            fScrapCollector.range = scrapSearchRange;
            this.Weapons.Add(fScrapCollector);

            // All three ranges follow the collector's range, which was just set to
            // scrapSearchRange, so the module searches, mines and targets within the same 150000
            // radius.
            maxRange = fScrapCollector.range;
            miningDistance = fScrapCollector.range;
            searchRange = fScrapCollector.range;

            //beam weapon
            ScrapBeam beamWeapon = new ScrapBeam();
            beamWeapon.currentSystem = currentSystem;
            beamWeapon.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            beamWeapon.position = initPosition;
            // The beam sits 10035 units along -X, slightly further out than the collector.
            beamWeapon.relativePosition = new Vector3(-1003.5f, 0, 0) * size;
            beamWeapon.weaponDirection = new Vector3(1, 0, 0);
            beamWeapon.owner = owner;
            beamWeapon.range = scrapSearchRange;
            this.Weapons.Add(beamWeapon);

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// Runs each frame: keeps the module stationary, pays out pending loads, runs harvesting,
        /// pulls the target in, updates the base, then aims any tractor beams.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            // Overwriting the rally point, destination and move orders every frame cancels any
            // order from elsewhere, including the ones HarvestAsteroids issued on the previous
            // frame.
            rallyPoint = position;
            destination = position;
            moveOrders.Clear();

            // Pays the ore gathered on the previous frame to the player whose faction matches
            // owner; the load is zeroed only when such a player is found, so with no match it
            // stays pending.
            if (remainingLoadOre > 0)
            {
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == this.owner)
                    {
                        game.level1.players[i].metal += remainingLoadOre;
                        remainingLoadOre = 0;
                    }
                }
            }
            // Same payout for credits, added to the matching player's credits.
            if (remainingLoadCredits > 0)
            {
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == this.owner)
                    {
                        game.level1.players[i].credits += remainingLoadCredits;
                        remainingLoadCredits = 0;
                    }
                }
            }

            // Harvesting runs after the payout, so whatever it gathers this frame is paid at the
            // start of the next Update.
            HarvestAsteroids();

            if (targetAsteroid != null)
            {   //pull the targeted asteroid closer
                // The first weapon fires without a target only while the current target is within
                // miningDistance.
                Weapons[0].firesWithoutTarget = false;
                if (Vector3.Distance(this.position, targetAsteroid.position) < miningDistance)
                {
                    Weapons[0].firesWithoutTarget = true;
                }

                targetAsteroid.collidable = false;
                Vector3 pullVec = (this.position - targetAsteroid.position);
                pullVec.Normalize();
                // Step = pullSpeed × elapsed ms × 25000/(modelRadius + 10000) along the unit
                // vector toward the module. A radius of 15000 gives a factor of 1, so a 16 ms
                // frame moves the target 2 × 16 = 32 units, and larger radii move more slowly.
                targetAsteroid.position += 1f * pullSpeed * pullVec * (float)game.time.ElapsedGameTime.TotalMilliseconds * (25000 / (targetAsteroid.modelRadius + 10000));

            }
            else
            {
                // With no target, any pending load is paid out. Unlike the earlier payout, it is
                // zeroed after the loop even when no player matches owner, so in that case the
                // load is dropped.
                if (remainingLoadOre > 0)
                {
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == this.owner)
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
                        if (game.level1.players[i].factionName == this.owner)
                        {
                            game.level1.players[i].credits += remainingLoadCredits;
                        }
                    }
                    remainingLoadCredits = 0;
                }
            }

            // base.Update runs after the target and the weapon flag are set and before the tractor
            // beams are aimed.
            base.Update(gameTime);

            // Each weapon typed tractorBeam fires at the current target, or stops firing and aims
            // at its own position when there is none.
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
                        Weapons[i].weaponTargetPos = Weapons[i].position;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses and holds a scrap target, issues move orders, and accrues ore and credits from
        /// elapsed time while the target is within miningDistance.
        /// </summary>
        public void HarvestAsteroids()
        {
            if (targetAsteroid != null)
            {
                // A target that has moved beyond mining distance is released so that a nearer one
                // can be picked below.
                if (Vector3.Distance(targetAsteroid.position, position) > miningDistance)
                {
                    targetAsteroid = null;
                }
            }

            if (targetAsteroid == null)
            {
                // This can still be null when FindNearestScrap finds nothing in range, and the
                // rest of the method is then skipped.
                targetAsteroid = FindNearestScrap(this);
            }
            if (targetAsteroid != null)
            {
                if (fullLoad == false)        //mine
                {
                    docked = false;

                    destination = targetAsteroid.position;
                    MoveOrder order = new MoveOrder();
                    order.destination = targetAsteroid.position;
                    order.isPlayerOrder = false;
                    moveOrders.Clear();
                    moveOrders.Add(order);
                    // Marks the target so that FindNearestScrap skips it in any later search.
                    targetAsteroid.beingMined = true;

                    // Within reach, the module holds its position instead of approaching.
                    if (Vector3.Distance(targetAsteroid.position, this.position) < miningDistance)
                    {
                        destination = this.position;
                        //increment load
                        float elapsedMS = (float)game.time.ElapsedGameTime.TotalMilliseconds;
                        // Only whole units are added: credits = floor(ms × rate) and ore = twice
                        // that, and the fractions go to the carries below. For example, 16 ms at
                        // 0.15 gives 2.4, so 2 credits and 4 ore, carrying 0.4 and 0.8.
                        float credits = (int)(elapsedMS * this.miningRate);
                        float ore = (int)(elapsedMS * this.miningRate) * 2;

                        lastCreditsAddedFloat += (elapsedMS * this.miningRate) - (int)(elapsedMS * this.miningRate);
                        lastOreAddedFloat += (elapsedMS * this.miningRate * 2) - ((int)(elapsedMS * this.miningRate) * 2);

                        // When a carry reaches 1, its whole part is added and subtracted.
                        // Continuing the example, the second frame lifts the ore carry to 1.6,
                        // adding 1 ore (5 in all) and leaving 0.6, and the third frame lifts the
                        // credit carry to 1.2.
                        if (lastCreditsAddedFloat >= 1)
                        {
                            credits += (int)lastCreditsAddedFloat;
                            lastCreditsAddedFloat -= (int)(lastCreditsAddedFloat);
                        }
                        if (lastOreAddedFloat >= 1)
                        {
                            ore += (int)lastOreAddedFloat;
                            lastOreAddedFloat -= (int)(lastOreAddedFloat);
                        }

                        order = new MoveOrder();
                        order.destination = this.position;
                        order.isPlayerOrder = false;
                        moveOrders.Clear();
                        moveOrders.Add(order);

                        // Credits accrue only for targets typed scrap, capped at maxLoadCredits.
                        if (targetAsteroid.typeOfObject == "scrap")
                        {
                            if (remainingLoadCredits + credits <= maxLoadCredits)
                            {
                                remainingLoadCredits += credits;
                            }
                            else
                            {
                                remainingLoadCredits = maxLoadCredits;
                            }
                        }

                        //ore
                        if (remainingLoadOre + ore <= maxLoadOre)
                        {
                            // When the ore fits, the target loses that much health and its size
                            // becomes the cube root of its health, so 1000000 health gives a size
                            // of about 100.
                            remainingLoadOre += ore;

                            targetAsteroid.currentHealth -= ore * 1.0f;
                            targetAsteroid.size = (float)Math.Pow(targetAsteroid.currentHealth, .3333333f);
                        }
                        else
                        {
                            // On overflow the load is clamped to the cap and the target takes no
                            // damage this frame.
                            remainingLoadOre = maxLoadOre;
                        }
                    }
                    // A full ore load picks the nearest refinery with the same owner from
                    // ActiveObjects, sets fullLoad, orders a move to that refinery's docking point
                    // and releases the target.
                    if (remainingLoadOre >= maxLoadOre)
                    {
                        ModuleRefinery refinery = null;
                        float dist = -1;
                        float smallestDist = -1;
                        for (int j = 0; j < game.ActiveObjects.Count; j++)
                        {
                            if (game.ActiveObjects[j].typeOfObject == "refinery" && game.ActiveObjects[j].owner == owner)
                            {
                                dist = Vector3.Distance(game.ActiveObjects[j].position, position);
                                // -1 means no distance has been recorded yet, so the first match
                                // always wins, and later matches must be strictly closer.
                                if (smallestDist == -1 || dist < smallestDist)
                                {
                                    smallestDist = dist;
                                    refinery = (ModuleRefinery)game.ActiveObjects[j];
                                }
                            }
                        }
                        // If no refinery is found, the previous homeRefinery is kept.
                        if (refinery != null)
                        {
                            homeRefinery = refinery;
                        }

                        
                        fullLoad = true;
                        destination = homeRefinery.position;

                        order = new MoveOrder();
                        order.destination = homeRefinery.position + refineryOffset;
                        order.isPlayerOrder = false;
                        moveOrders.Clear();
                        moveOrders.Add(order);

                        targetAsteroid.beingMined = false;
                    }
                    // A target drained to zero health or below is replaced by the nearest unmined
                    // scrap.
                    if (targetAsteroid.currentHealth <= 0)
                    {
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

                    if (Vector3.Distance((homeRefinery.position + refineryOffset), this.position) < miningDistance)
                    {
                        //if there is nothing in the refinery, start offloading loot
                        if (homeRefinery.harvesterIsDocked == false || homeRefinery.harvesterDocked.id == this.id)
                        {
                            //move loot to bank and set internal loot to 0
                            homeRefinery.harvesterDocked = this;
                            homeRefinery.harvesterIsDocked = true;

                            position = homeRefinery.position + refineryOffset;

                            docked = true;

                            destination = position;
                            MoveOrder order = new MoveOrder();
                            order.destination = position;
                            order.isPlayerOrder = false;
                            moveOrders.Clear();
                            moveOrders.Add(order);

                            float elapsedMS = (float)game.time.ElapsedGameTime.TotalMilliseconds;
                            float ore = (int)(elapsedMS * miningRate * 2);
                            float credits = (int)(elapsedMS * miningRate * 2);

                            if (remainingLoadOre - 2 * ore >= 0)
                            {
                                remainingLoadOre -= 2 * ore;
                                for (int j = 0; j < game.level1.players.Count; j++)
                                {
                                    if (game.level1.players[j].factionName == owner)
                                    {
                                        game.level1.players[j].metal += ore * 2;
                                    }
                                }
                            }
                            else
                            {
                                for (int j = 0; j < game.level1.players.Count; j++)
                                {
                                    if (game.level1.players[j].factionName == owner)
                                    {
                                        game.level1.players[j].metal += remainingLoadOre;
                                        remainingLoadOre = 0;
                                    }
                                }
                            }

                            if (remainingLoadCredits - credits >= 0)
                            {
                                remainingLoadCredits -= credits;
                                for (int j = 0; j < game.level1.players.Count; j++)
                                {
                                    if (game.level1.players[j].factionName == owner)
                                    {
                                        game.level1.players[j].credits += credits;
                                    }
                                }
                            }
                            else
                            {
                                for (int j = 0; j < game.level1.players.Count; j++)
                                {
                                    if (game.level1.players[j].factionName == owner)
                                    {
                                        game.level1.players[j].credits += remainingLoadCredits;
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
                            //else, move to next refinery

                            ModuleRefinery refinery = null;
                            float dist = -1;
                            float smallestDist = -1;
                            for (int j = 0; j < game.ActiveObjects.Count; j++)
                            {
                                if (game.ActiveObjects[j].typeOfObject == "refinery" && game.ActiveObjects[j].owner == owner)
                                {
                                    dist = Vector3.Distance(game.ActiveObjects[j].position, position);
                                    if (smallestDist == -1 || dist < smallestDist)
                                    {
                                        ModuleRefinery tempRefinery = (ModuleRefinery)game.ActiveObjects[j];
                                        if (tempRefinery.harvesterIsDocked == false)
                                        {
                                            smallestDist = dist;
                                            refinery = (ModuleRefinery)game.ActiveObjects[j];
                                        }
                                    }
                                }
                            }

                            //set home ref
                            if (refinery != null)
                            {
                                if (Vector3.Distance(position, refinery.position) < 500000)
                                {
                                    homeRefinery = refinery;
                                }
                            }
                            else
                            {
                                MoveOrder order = new MoveOrder();
                                order.destination = homeRefinery.position + refineryOffset;
                                order.isPlayerOrder = false;
                                moveOrders.Clear();
                                moveOrders.Add(order);
                            }

                        }
                    }
                    else
                    {
                        //if not there, move there
                        if (moving == false)
                        {
                            destination = homeRefinery.position + refineryOffset;
                            MoveOrder order = new MoveOrder();
                            order.destination = homeRefinery.position + refineryOffset;
                            order.isPlayerOrder = false;
                            moveOrders.Clear();
                            moveOrders.Add(order);
                        }
                    }
                    //stay nearby and tractor beam until loot is exhausted
                    if (remainingLoadOre <= 0)
                    {
                        fullLoad = false;
                        targetAsteroid = FindNearestScrap(homeRefinery);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the nearest unmined scrap within miningDistance of this module, or null. It
        /// queries the current system's quad tree with a box running from this module's position
        /// minus searchRange to hOwner's position plus searchRange, with 100000 vertically, so
        /// passing this gives a box centred on the module.
        /// </summary>
        public GameObject FindNearestScrap(GameObject hOwner)
        {
            // Display models never search.
            if (isDisplayModel == true)
            { return null; }

            float miniDist = scrapSearchRange;
            int mini = 0;


            List<GameObject> NearbyObjects = new List<GameObject>();

            BoundingBox db2 = new BoundingBox(
                this.position - new Vector3(searchRange, 100000, searchRange),
                hOwner.position + new Vector3(searchRange, 100000, searchRange));


            NearbyObjects = game.level1.solarSystems[game.FindSolarSystemWithIndex(currentSystem.systemID)].objectQuadTree.QueryRange(db2);

            // Walks backwards so that RemoveAt does not shift entries not yet visited. It removes
            // anything being mined, anything not typed scrap, and anything farther than
            // miningDistance from this module, even when the box reached further.
            for (int i = NearbyObjects.Count - 1; i >= 0; i--)
            {
                if (NearbyObjects[i].beingMined == true)
                {
                    NearbyObjects.RemoveAt(i);
                    continue;
                }
                if (NearbyObjects[i].typeOfObject != "scrap")
                {
                    NearbyObjects.RemoveAt(i);
                    continue;
                }
                if (Vector3.Distance(NearbyObjects[i].position, this.position) > miningDistance)
                {
                    NearbyObjects.RemoveAt(i);
                }
            }

            if (NearbyObjects.Count > 0)
            {
                // The first remaining entry seeds the minimum.
                mini = 0;
                miniDist = Vector3.Distance(position, NearbyObjects[0].position);
            }
            else
            {
                // With nothing found, searchRange doubles, is clamped to scrapSearchRange and the
                // search recurses; once it is at the cap the method returns null, which ends the
                // recursion. Starting from 1000 the widths would be 2000, 4000, … 128000, then
                // 150000, and the widened range is kept for later calls.
                if (searchRange < scrapSearchRange)
                {
                    searchRange *= 2;

                    if (searchRange > scrapSearchRange)
                    {
                        searchRange = scrapSearchRange;
                    }

                    return FindNearestScrap(hOwner);
                }
                else
                {
                    return null;
                }

            }

            // The strictly-closer comparison keeps the earlier index on ties, and the beingMined
            // test repeats the filter above.
            for (int i = 0; i < NearbyObjects.Count; i++)
            {
                if (Vector3.Distance(position, NearbyObjects[i].position) < miniDist)
                {
                    if (NearbyObjects[i].beingMined == false)
                    {
                        mini = i;
                        miniDist = Vector3.Distance(position, NearbyObjects[i].position);
                    }
                }
            }

            return NearbyObjects[mini];

        }

        /// <summary>
        /// Glass pass, which only forwards to the base renderer.
        /// </summary>
        public override void DrawGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

            base.DrawGlass(gameTime, graphicsDevice, View, Projection);

        }

        /// <summary>
        /// Main model pass, which also only forwards to the base.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }



    }
}
