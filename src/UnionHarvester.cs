/*
 * Drives a mining ship through a loop: pick a target, fly to it, mine until the ore hold is full,
 * fly to a refinery dock point, unload into the owning player's totals, then pick a new target.
 * Update refreshes the energy readout and dock offset, handles player orders (which release the
 * reserved target and dock slot), and calls HarvestAsteroids only when no move orders remain.
 * HarvestAsteroids is a state machine keyed on fullLoad and uses FindNearestScrap and
 * FindNearestAsteroid. These finders grow searchRange, which Update resets each frame. Other
 * harvesters see shared state through each target's beingMined flag and each refinery's
 * harvesterDocked and harvesterIsDocked.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Color = Microsoft.Xna.Framework.Color;
using Steamworks;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Union harvester: the Harvester's mining and docking, with an SRefinery ship module as its
    /// home refinery. It mines scrap and asteroids until its ore hold is full, then docks beside its
    /// home refinery and pays ore and credits to the owning faction. Credits are loaded only from
    /// objects typed "scrap"; ore comes from both.
    /// </summary>
    class UnionHarvester : Unit
    {
        /// <summary>
        /// If the nearest scrap lies farther than this from the harvester, the search falls back to
        /// the nearest object of any type.
        /// </summary>
        public float scrapSearchRange = 200000;
        /// <summary>
        /// Upper bound for remainingLoadCredits while mining.
        /// </summary>
        public float maxLoadCredits = 5000;
        /// <summary>
        /// The hold counts as full once remainingLoadOre reaches this. It is also the denominator
        /// of the energy readout.
        /// </summary>
        public float maxLoadOre = 10000;
        /// <summary>
        /// Set when the hold fills or a player sends the ship to a refinery, and cleared only when
        /// remainingLoadOre drops to zero. While set, mining is skipped and the unloading steps
        /// run.
        /// </summary>
        public bool fullLoad;
        public float currentLoad;

        /// <summary>
        /// Units per millisecond of game time. Mining yields this many credits and twice as many
        /// ore, and unloading runs at double this rate.
        /// </summary>
        public float miningRate = 0.225f; //default is 0.225
        /// <summary>
        /// Half-width of the quadtree query box. The finders double it on an empty result, and
        /// Update puts it back to 1000 every frame.
        /// </summary>
        private float searchRange = 1000;
        /// <summary>
        /// Reach for both mining a target and docking at the refinery offset point.
        /// </summary>
        private float miningDistance = 1000;

        /// <summary>
        /// Refinery whose dock point the ship unloads at. It is replaced with the nearest finished
        /// one when destroyed, when the hold fills, or when its dock is taken.
        /// </summary>
        public SModuleRefinery homeRefinery = new SModuleRefinery();
        /// <summary>
        /// Current mining target, scrap or asteroid. Its beingMined flag keeps both finders from
        /// handing it to another caller.
        /// </summary>
        public GameObject targetAsteroid = new GameObject();

        /// <summary>
        /// Dock point relative to the refinery. Y stays at -17000, and X and Z are recomputed each
        /// Update.
        /// </summary>
        private Vector3 refineryOffset = new Vector3(0, -17000, 0);
        /// <summary>
        /// True once the ship has snapped to its dock point.
        /// </summary>
        public bool docked;

        public float maxLoad = 10000;

        /// <summary>
        /// Fractional mining amounts carried between frames, so truncating to whole units loses
        /// nothing over time.
        /// </summary>
        private float lastCreditsAddedFloat;
        private float lastOreAddedFloat;
        /// <summary>
        /// The same carry for unloading, kept separate from the mining carry.
        /// </summary>
        private float lastCreditsAddedFloat2;
        private float lastOreAddedFloat2;
        
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "UHarvester";
            // Assigned before base.Initialize.
            isHarvester = true;
            isNonCombat = true;

            valueCredits = 5000;
            valueMetal = 10000;

            objectModel = content.Load<Model>("M\\Ships\\unionHarvester1");
            glassModel = content.Load<Model>("M\\Ships\\unionHarvester1Glass");
            
            //base
            maxHealth = 30000;
            currentHealth = 30000;
            maxEnergy = 100;
            // Starts at zero, and Update recomputes it from the ore hold every frame.
            currentEnergy = 0;
            speed = 20;
            size = 2.5f;
            isSelectable = true;
            hasRangeCircle = false;
            selectionSize = 0.5f;
            healthBarSize = 1.5f;
            modelRadius = 4000;
            // Cleared so the first HarvestAsteroids call picks a target itself.
            targetAsteroid = null;

            movable = true;

            // Must stay the first entry in Weapons, because Update switches
            // Weapons[0].firesWithoutTarget by distance to the target.
            HarvesterWeapon m3 = new HarvesterWeapon();
            m3.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            m3.position = initPosition;
            m3.relativePosition = new Vector3(0, 0, 0)*size;
            m3.weaponDirection = new Vector3(0, 0, 1);
            m3.owner = owner;
            m3.ownerObject = this;
            m3.currentSystem = currentSystem;
            this.Weapons.Add(m3);

            EngineCruiser m5 = new EngineCruiser();
            m5.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            m5.position = initPosition;
            // Offsets are scaled by size 2.5, so this engine sits at (6000, 0, -3500).
            m5.relativePosition = new Vector3(2400, 0f, -1400)*size;
            m5.weaponDirection = new Vector3(1, 0, 0);
            m5.owner = owner;
            this.Weapons.Add(m5);
            m5 = new EngineCruiser();
            m5.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            m5.position = initPosition;
            m5.relativePosition = new Vector3(2400, 0f, 1400)*size;
            m5.weaponDirection = new Vector3(1, 0, 0);
            m5.owner = owner;
            this.Weapons.Add(m5);

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            
            // Set after base.Initialize, so this is the value in effect once setup ends.
            collidable = true;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Shows the ore hold as a percentage. For example, 2500 of 10000 ore gives 25.
            currentEnergy = (remainingLoadOre / maxLoadOre) * 100;
            if (homeRefinery != null)
            {
                // Puts the dock point 15000 units from the refinery along the negated Y heading.
                // At heading 0 the offset is (15000, -17000, 0).
                refineryOffset.X = (float)(15000 * Math.Cos(-homeRefinery.directionRadians.Y));
                refineryOffset.Z = (float)(15000 * Math.Sin(-homeRefinery.directionRadians.Y));
            }

            if (unitStance == "holdFire")
            {
                // Hold fire drops the target, and the check below then skips automatic harvesting.
                targetAsteroid = null;
            }

            // Each frame's first search starts small again, since the finders leave searchRange
            // enlarged.
            searchRange = 1000;

            if (moveOrders.Count == 0)
            {
                if (unitStance != "holdFire")
                {
                    HarvestAsteroids();
                }
            }
            else
            {

                // A player order frees the reserved target and, if this ship holds it, the
                // refinery's dock slot.
                if (moveOrders[0].isPlayerOrder == true)
                {
                    if (targetAsteroid != null)
                    {
                        targetAsteroid.beingMined = false;
                        targetAsteroid = null;
                    }
                    if (homeRefinery != null && homeRefinery.harvesterIsDocked && homeRefinery.harvesterDocked != null && homeRefinery.harvesterDocked.id == this.id)
                    {
                        homeRefinery.harvesterDocked = null;
                        homeRefinery.harvesterIsDocked = false;
                    }
                    docked = false;
                }
                // Ordering the ship onto one of its owner's finished refineries sends it to unload
                // there. The clicked refinery itself passes the filter at distance 0, so it is
                // chosen unless an earlier entry sits at exactly the same spot.
                if (moveOrders[0].hasTarget == true)
                {
                    int targetIndex = this.game.FindObjectWithIndex(moveOrders[0].targetID);
                    if (targetIndex != -1)
                    {
                        if (this.game.ActiveObjects[targetIndex].typeOfObject == "SRefinery" && this.game.ActiveObjects[targetIndex].owner == owner && this.game.ActiveObjects[targetIndex].percentBuilt >= 100)
                        {
                            SModuleRefinery nearestRefinery = null;
                            float distance = -1;
                            float shortestDistance = -1;

                            for (int q = 0; q < this.game.ActiveObjects.Count; q++)
                            {
                                if (this.game.ActiveObjects[q].typeOfObject == "SRefinery" && this.game.ActiveObjects[q].owner == owner && this.game.ActiveObjects[q].percentBuilt >= 100)
                                {
                                    distance = Vector3.Distance(this.game.ActiveObjects[q].position, this.game.ActiveObjects[targetIndex].position);

                                    if (shortestDistance == -1 || distance < shortestDistance)
                                    {
                                        shortestDistance = distance;
                                        nearestRefinery = (SModuleRefinery)this.game.ActiveObjects[q];
                                    }

                                }
                            }

                            if (nearestRefinery != null)
                            {
                                homeRefinery = nearestRefinery;
                            }

                            // fullLoad is forced on, so unloading starts even with a partial hold.
                            fullLoad = true;
                            if (nearestRefinery != null)
                            {
                                destination = homeRefinery.position;
                            }
                            // Replaces the player order with a non-player one, so the release step
                            // above does not run again for it.
                            MoveOrder q2 = new MoveOrder();
                            q2.destination = destination + refineryOffset;
                            q2.isPlayerOrder = false;
                            this.moveOrders.Clear();
                            this.moveOrders.Add(q2);

                            if (targetAsteroid != null)
                            {
                                targetAsteroid.beingMined = false;
                            }
                        }
                    }
                }

            }

            if (targetAsteroid != null)
            {
                // The mining weapon fires without a target only while within miningDistance of the
                // target.
                Weapons[0].firesWithoutTarget = false;
                if (Vector3.Distance(position, targetAsteroid.position) < miningDistance)
                {
                    Weapons[0].firesWithoutTarget = true;
                }
            }

            base.Update(gameTime);
        }

        public void HarvestAsteroids()
        {
            // Prefers scrap near the home refinery, or near the ship if there is none. With a home
            // refinery, missing scrap or scrap beyond scrapSearchRange falls back to any nearby
            // object. Without a home refinery, no scrap means no target.
            if (targetAsteroid == null)
            {
                if (homeRefinery != null)
                {
                    targetAsteroid = FindNearestScrap(homeRefinery);
                }
                else
                {
                    targetAsteroid = FindNearestScrap(this);
                }

                if (homeRefinery != null)
                {
                    if (targetAsteroid != null)
                    {
                        if (Vector3.Distance(targetAsteroid.position, position) > scrapSearchRange)
                        {
                            targetAsteroid = FindNearestAsteroid(homeRefinery);
                        }
                    }
                    else
                    {
                        targetAsteroid = FindNearestAsteroid(homeRefinery);
                    }
                }
 
            }

            // Everything below, unloading included, runs only while targetAsteroid is set. When
            // the hold fills, the target is released but kept, so these steps keep running.
            if (targetAsteroid != null)
            {

                if (fullLoad == false)
                {

                    docked = false;

                    // The order to the target is reissued and the target re-reserved every frame
                    // while mining.
                    destination = targetAsteroid.position;
                    MoveOrder m = new MoveOrder();
                    m.destination = targetAsteroid.position;
                    m.isPlayerOrder = false;
                    this.moveOrders.Clear();
                    this.moveOrders.Add(m);

                    targetAsteroid.beingMined = true;

                    // Within reach: the ship stops and takes whole units this frame. At 16.667 ms
                    // and rate 0.225, 3.75 gives 3 credits and 6 ore. The carries become 0.75 and
                    // 1.5, so ore gets 1 more (7) and keeps 0.5. The next frame the credit carry
                    // of 1.5 adds 1 credit.
                    if (Vector3.Distance(targetAsteroid.position, position) < miningDistance)
                    {
                        destination = position;
                        float elapsedmS = (float)game.time.ElapsedGameTime.TotalMilliseconds;
                        float creditsAdded = (int)(elapsedmS * miningRate);
                        float oreAdded = (int)(elapsedmS * miningRate) * 2;

                        // A nearly spent target yields only its remaining health, and no carry
                        // builds up that frame.
                        if (targetAsteroid.currentHealth < oreAdded)
                        {
                            oreAdded = targetAsteroid.currentHealth;
                        }
                        else
                        {
                            lastCreditsAddedFloat += elapsedmS * miningRate - creditsAdded;
                            lastOreAddedFloat += elapsedmS * miningRate * 2 - oreAdded;

                            if (lastCreditsAddedFloat >= 1)
                            {
                                creditsAdded += (int)lastCreditsAddedFloat;
                                lastCreditsAddedFloat -= (int)lastCreditsAddedFloat;
                            }

                            if (lastOreAddedFloat >= 1)
                            {
                                oreAdded += (int)lastOreAddedFloat;
                                lastOreAddedFloat -= (int)lastOreAddedFloat;
                            }
                        }

                        m = new MoveOrder();
                        m.destination = position;
                        m.isPlayerOrder = false;
                        this.moveOrders.Clear();
                        this.moveOrders.Add(m);

                        // Only scrap pays credits, capped at maxLoadCredits.
                        if (targetAsteroid.typeOfObject == "scrap")
                        {
                            if (remainingLoadCredits + creditsAdded <= maxLoadCredits)
                            {
                                remainingLoadCredits += creditsAdded;
                            }
                            else
                            {
                                remainingLoadCredits = maxLoadCredits;
                            }
                        }
                        
                        // Ore moves and the target shrinks only if the amount fits. The size is
                        // the cube root of the remaining health, so health 1000 gives size about
                        // 10. If the amount would overflow, the hold is set to full and the target
                        // is left untouched.
                        if (remainingLoadOre + oreAdded <= maxLoadOre)
                        {
                            remainingLoadOre = remainingLoadOre + oreAdded;
                            targetAsteroid.currentHealth = targetAsteroid.currentHealth - (oreAdded * 1.0f);
                            targetAsteroid.size = (float)Math.Pow(targetAsteroid.currentHealth, 0.333333f);
                        }
                        else
                        {
                            remainingLoadOre = maxLoadOre;
                        }

                    }

                    // Full hold: the nearest finished refinery to the ship becomes home, fullLoad
                    // is set, the ship heads for its dock point and the target's reservation is
                    // released.
                    if (remainingLoadOre >= maxLoadOre)
                    {
                        SModuleRefinery nearestRefinery = null;
                        float distance = -1;
                        float shortestDistance = -1;

                        for (int q = 0; q < this.game.ActiveObjects.Count; q++)
                        {
                            if (this.game.ActiveObjects[q].typeOfObject == "SRefinery" && this.game.ActiveObjects[q].owner == owner && this.game.ActiveObjects[q].percentBuilt >= 100)
                            {
                                distance = Vector3.Distance(this.game.ActiveObjects[q].position, this.position);

                                if (shortestDistance == -1 || distance < shortestDistance)
                                {
                                    shortestDistance = distance;
                                    nearestRefinery = (SModuleRefinery)this.game.ActiveObjects[q];
                                }

                            }
                        }

                        if (nearestRefinery != null)
                        {
                            homeRefinery = nearestRefinery;
                        }

                        fullLoad = true;
                        if (nearestRefinery != null)
                        {
                            destination = homeRefinery.position;
                        }
                        m = new MoveOrder();
                        m.destination = destination + refineryOffset;
                        m.isPlayerOrder = false;
                        this.moveOrders.Clear();
                        this.moveOrders.Add(m);

                        targetAsteroid.beingMined = false;
                        
                    }

                    // An exhausted target is replaced. Unlike the first pick, the fallback search
                    // here is centred on the ship and runs with or without a home refinery.
                    if (targetAsteroid.currentHealth <= 0)
                    {
                        if (homeRefinery != null)
                        {
                            targetAsteroid = FindNearestScrap(homeRefinery);
                        }
                        else
                        {
                            targetAsteroid = FindNearestScrap(this);
                        }

                        if (targetAsteroid != null)
                        {
                            if (Vector3.Distance(targetAsteroid.position, position) > scrapSearchRange / 1)
                            {
                                targetAsteroid = FindNearestAsteroid(this);
                            }
                        }
                        else
                        {
                            targetAsteroid = FindNearestAsteroid(this);
                        }
                    }
               
                }

                if (homeRefinery != null)
                {
                    // A destroyed home refinery is dropped and replaced below with the nearest
                    // finished one the owner has, if any.
                    if (homeRefinery.currentHealth <= 0)
                    {
                        homeRefinery = null;
                    }
                }

                if (homeRefinery == null)
                {
                    SModuleRefinery nearestRefinery = null;
                    float distance = -1;
                    float shortestDistance = -1;

                    for (int q = 0; q < this.game.ActiveObjects.Count; q++)
                    {
                        if (this.game.ActiveObjects[q].typeOfObject == "SRefinery" && this.game.ActiveObjects[q].owner == owner && this.game.ActiveObjects[q].percentBuilt >= 100)
                        {
                            distance = Vector3.Distance(this.game.ActiveObjects[q].position, this.position);

                            if (shortestDistance == -1 || distance < shortestDistance)
                            {
                                shortestDistance = distance;
                                nearestRefinery = (SModuleRefinery)this.game.ActiveObjects[q];
                            }

                        }
                    }

                    if (nearestRefinery != null)
                    {
                        homeRefinery = nearestRefinery;
                    }
                }

                // Unloading phase. The first rally line is pointed at the dock point.
                if (fullLoad == true && homeRefinery != null)
                {
                    if (rallyLines.path.Count > 0)
                    {
                        rallyLines.path[0].endPos = homeRefinery.position + refineryOffset;
                    }
                    if (Vector3.Distance(homeRefinery.position + refineryOffset, this.position) < miningDistance)
                    {
                        // The slot is taken if it is free or already held by this ship.
                        if (homeRefinery.harvesterIsDocked == false || homeRefinery.harvesterDocked.id == this.id)
                        {
                            homeRefinery.harvesterDocked = this;
                            homeRefinery.harvesterIsDocked = true;
                            // The ship snaps to the dock point and holds there with a fresh order
                            // every frame.
                            position = homeRefinery.position + refineryOffset;
                            docked = true;
                            destination = position;
                            MoveOrder m = new MoveOrder();
                            m.destination = position;
                            m.isPlayerOrder = false;
                            this.moveOrders.Clear();
                            this.moveOrders.Add(m);

                            // Unloads at double the mining rate. At 16.667 ms, 7.5 gives 7 credits
                            // and 14 ore. The ore carry reaches 1.0 at once, making 15 ore, and
                            // 0.5 credits are carried.
                            float elapsedmS = (float)game.time.ElapsedGameTime.TotalMilliseconds;
                            float creditsAdded = (int)(elapsedmS * miningRate * 2f);
                            float oreAdded = (int)(elapsedmS * miningRate * 2f) * 2;

                            lastCreditsAddedFloat2 += elapsedmS * miningRate * 2f - creditsAdded;
                            lastOreAddedFloat2 += elapsedmS * miningRate * 2f * 2f - oreAdded;

                            if (lastCreditsAddedFloat2 >= 1)
                            {
                                creditsAdded += (int)lastCreditsAddedFloat2;
                                lastCreditsAddedFloat2 -= (int)lastCreditsAddedFloat2;
                            }

                            if (lastOreAddedFloat2 >= 1)
                            {
                                oreAdded += (int)lastOreAddedFloat2;
                                lastOreAddedFloat2 -= (int)lastOreAddedFloat2;
                            }

                            // Each player whose factionName matches owner is paid. When less than
                            // a full step is left, the remainder is paid, the hold is zeroed and
                            // the carry is cleared.
                            if (remainingLoadOre - oreAdded >= 0)
                            {
                                remainingLoadOre -= oreAdded;


                                for (int q = 0; q < this.game.level1.players.Count; q++)
                                {
                                    if (this.game.level1.players[q].factionName == owner)
                                    {
                                        this.game.level1.players[q].metal += oreAdded;
                                        this.game.level1.players[q].totalOreHarvested += oreAdded;

                                    }
                                }
                            }
                            else
                            {
                                for (int q = 0; q < this.game.level1.players.Count; q++)
                                {
                                    if (this.game.level1.players[q].factionName == owner)
                                    {
                                        this.game.level1.players[q].metal += remainingLoadOre;
                                        this.game.level1.players[q].totalOreHarvested += remainingLoadOre;
                                        remainingLoadOre = 0;
                                        lastOreAddedFloat2 = 0;

                                    }
                                }
                            }

                            // Credits follow the same rule as ore. Only the ore hold decides when
                            // unloading ends, so credits may remain aboard afterwards.
                            if (remainingLoadCredits - creditsAdded >= 0)
                            {
                                remainingLoadCredits = remainingLoadCredits - creditsAdded;

                                for (int q = 0; q < this.game.level1.players.Count; q++)
                                {
                                    if (this.game.level1.players[q].factionName == owner)
                                    {
                                        this.game.level1.players[q].credits += creditsAdded;
                                        this.game.level1.players[q].totalCreditsHarvested += creditsAdded;
                                    }
                                }
                            }
                            else
                            {
                                for (int q = 0; q < this.game.level1.players.Count; q++)
                                {
                                    if (this.game.level1.players[q].factionName == owner)
                                    {
                                        this.game.level1.players[q].credits += remainingLoadCredits;
                                        this.game.level1.players[q].totalCreditsHarvested += remainingLoadCredits;
                                        remainingLoadCredits = 0;
                                        lastCreditsAddedFloat2 = 0;

                                    }
                                }
                            }

                            // An empty ore hold frees the dock slot for other harvesters.
                            if (remainingLoadOre <= 0)
                            {
                                homeRefinery.harvesterDocked = null;
                                homeRefinery.harvesterIsDocked = false;
                            }
                        }
                        else
                        {
                            // The slot is held by another ship, so it looks for the nearest free
                            // refinery the owner has. Busy refineries are skipped without blocking
                            // nearer free ones, and here percentBuilt is not checked. A free one
                            // within 500000 becomes home. If none is free, the ship keeps heading
                            // for the current dock point.
                            SModuleRefinery nearestRefinery = null;
                            float distance = -1;
                            float shortestDistance = -1;

                            for (int q = 0; q < this.game.ActiveObjects.Count; q++)
                            {
                                if (this.game.ActiveObjects[q].typeOfObject == "SRefinery" && this.game.ActiveObjects[q].owner == owner)
                                {
                                    distance = Vector3.Distance(this.game.ActiveObjects[q].position, this.position);

                                    if (shortestDistance == -1 || distance < shortestDistance)
                                    {
                                        SModuleRefinery newRefinery = (SModuleRefinery)this.game.ActiveObjects[q];
                                        if (newRefinery.harvesterIsDocked == false)
                                        {
                                            shortestDistance = distance;
                                            nearestRefinery = (SModuleRefinery)this.game.ActiveObjects[q];
                                        }
                                    }

                                }
                            }

                            if (nearestRefinery != null)
                            {
                                if (Vector3.Distance(this.position, nearestRefinery.position) < 500000)
                                {
                                    homeRefinery = nearestRefinery;
                                }
                            }
                            else
                            {
                                MoveOrder m = new MoveOrder();
                                m.destination = homeRefinery.position + refineryOffset;
                                m.isPlayerOrder = false;
                                this.moveOrders.Clear();
                                this.moveOrders.Add(m);
                            }
                            
                        }
                    }
                    else
                    {
                        // Out of reach and stopped, so the order to the dock point is reissued.
                        if (moving == false)
                        {
                            destination = homeRefinery.position + refineryOffset;
                            MoveOrder m = new MoveOrder();
                            m.destination = homeRefinery.position + refineryOffset;
                            m.isPlayerOrder = false;
                            this.moveOrders.Clear();
                            this.moveOrders.Add(m);
                        }
                    }

                    // Empty hold: unloading ends and a new target is picked. The fallback asteroid
                    // search is centred on the ship.
                    if (remainingLoadOre <= 0)
                    {
                        fullLoad = false;
                        if (homeRefinery != null)
                        {
                            targetAsteroid = FindNearestScrap(homeRefinery);
                        }
                        else
                        {
                            targetAsteroid = FindNearestScrap(this);
                        }

                        if (targetAsteroid != null)
                        {
                            if (Vector3.Distance(targetAsteroid.position, position) > scrapSearchRange / 1)
                            {
                                targetAsteroid = FindNearestAsteroid(this);
                            }
                        }
                        else
                        {
                            targetAsteroid = FindNearestAsteroid(this);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the nearest unreserved scrap to the ship, or null. Distances are measured from
        /// the ship, not from hOwner.
        /// </summary>
        public GameObject FindNearestScrap(GameObject hOwner)
        {
            float shortestDistance = 1000000;
            int nearestAsteroidID = 0;

            List<GameObject> asteroids = new List<GameObject>();

            // The box takes its low corner from the ship and its high corner from hOwner, widened
            // by searchRange, and spans ±100000 on Y. With hOwner as the ship, it is centred on
            // the ship.
            BoundingBox queryBox = new BoundingBox(this.position - new Vector3(searchRange, 100000, searchRange), hOwner.position + new Vector3(searchRange, 100000, searchRange));
            // Only objects in the quadtree of the ship's current solar system are considered.
            asteroids = this.game.level1.solarSystems[this.game.FindSolarSystemWithIndex(this.currentSystem.systemID)].objectQuadTree.QueryRange(queryBox);

            // Walks backwards so RemoveAt does not skip the entry that shifts into the freed
            // index.
            for (int i = asteroids.Count - 1; i >= 0; i--)
            {
                if (asteroids[i].beingMined == true || asteroids[i].typeOfObject != "scrap")
                {
                    asteroids.RemoveAt(i);
                }
            }

            if (asteroids.Count > 0)
            {
                nearestAsteroidID = 0;
                shortestDistance = Vector3.Distance(this.position, asteroids[0].position);
            }
            else
            {
                // An empty result doubles searchRange and retries: 1000, 2000, … up to 1024000,
                // which is 11 queries at most before returning null. The enlarged value stays for
                // any later search in the same frame.
                if (searchRange < 1000000)
                {
                    searchRange *= 2;
                    return FindNearestScrap(hOwner);
                }
                else
                {
                    return null;
                }
            }

            for (int i = 0; i < asteroids.Count; i++)
            {
                if (Vector3.Distance(this.position, asteroids[i].position) < shortestDistance && asteroids[i].beingMined == false)
                {
                    nearestAsteroidID = i;
                    shortestDistance = Vector3.Distance(this.position, asteroids[i].position);
                }
            }

            return asteroids[nearestAsteroidID];
        }

        /// <summary>
        /// Same search as FindNearestScrap, except it keeps every unreserved object of any type.
        /// </summary>
        public GameObject FindNearestAsteroid(GameObject hOwner)
        {
            float shortestDistance = 1000000;
            int nearestAsteroidID = 0;

            List<GameObject> asteroids = new List<GameObject>();

            BoundingBox queryBox = new BoundingBox(this.position - new Vector3(searchRange, 100000, searchRange), hOwner.position + new Vector3(searchRange, 100000, searchRange));
            asteroids = this.game.level1.solarSystems[this.game.FindSolarSystemWithIndex(this.currentSystem.systemID)].objectQuadTree.QueryRange(queryBox);

            // Only reserved objects are dropped, so scrap can be returned here too.
            for (int i =asteroids.Count - 1; i >= 0; i--)
            {
                if (asteroids[i].beingMined == true)
                {
                    asteroids.RemoveAt(i);
                }
            }

            if (asteroids.Count > 0)
            {
                nearestAsteroidID = 0;
                shortestDistance = Vector3.Distance(this.position, asteroids[0].position);
            }
            else
            {
                // Same doubling from the current searchRange as FindNearestScrap, ending with null
                // after 1024000.
                if (searchRange < 1000000)
                {
                    searchRange *= 2;
                    return FindNearestAsteroid(hOwner);
                }
                else
                {
                    return null;
                }
            }

            for (int i = 0; i < asteroids.Count; i++)
            {
                if (Vector3.Distance(this.position, asteroids[i].position) < shortestDistance && asteroids[i].beingMined == false)
                {
                    nearestAsteroidID = i;
                    shortestDistance = Vector3.Distance(this.position, asteroids[i].position);
                }
            }

            return asteroids[nearestAsteroidID];
        }

        /// <summary>
        /// Declared without override, so it runs only when called through a UnionHarvester
        /// reference. Either way the base drawing is what draws the ship.
        /// </summary>
        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

    }
}
