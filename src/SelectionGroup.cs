/*
 * Combines several Unit members into one selectable unit that is ordered as a whole. Initialize
 * lines the members up across the group's heading and builds the group's health and shield totals
 * from theirs. Each Update refreshes shared state from the members (energy, leader links, buffs,
 * centroid) and decides whether the group is fighting. It then gives every member a move order:
 * fighter groups orbit or skirmish around the group anchor, and other groups send members to slots
 * in a grid of columns and rows. Members are updated from inside that loop on a shared throttle,
 * and the anchor is pulled toward them when they drift away. Draw renders a translucent group
 * marker, an optional selection ring and height cylinders, and then each member.
 */
namespace EmpyreanFrontier
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Media;
    /// <summary>
    /// A group is itself a Unit with isGroup set, so it can take orders, buffs and targets. Its
    /// members live in the inherited selectionObjects list. Most per-member state (orders, leader
    /// links, movable, buffs) is rewritten every frame from the group's state, so changes made
    /// directly on a member may not last past the next Update.
    /// </summary>
    public class SelectionGroup : EmpyreanFrontier.Unit
    {
        // fields
        public bool isFirstSelectionGroupUpdate = true;
        /// <summary>
        /// Throttle shared by all members during one Update. It counts down once per member
        /// iteration and is forced to zero by several conditions. Each time it reaches zero, the
        /// current member is updated and the timer restarts at 0.2, so in an idle group only some
        /// members are updated each frame.
        /// </summary>
        public float selectionGroupUpdateTimer;
        /// <summary>
        /// Number of columns in the formation grid. Update lowers it to the member count when there
        /// are fewer members, and nothing here raises it again, so a group that once had two
        /// members keeps two columns.
        /// </summary>
        public float formationWidth = 3;
        public BoundingBox boundingBox;
        /// <summary>
        /// Distance between neighbouring members, in world units. It sets the initial line-up, the
        /// column and row offsets of formation slots, the vertical stagger (spacing / 4) and how
        /// far the anchor can move toward the members in one frame.
        /// </summary>
        public float spacing = 5000;
        /// <summary>
        /// Recomputed every Update. It is true while a leader member is firing and the group's
        /// current order, if it has one, targets an enemy within maxRange. It selects between the
        /// orbit, skirmish and slot behaviours below.
        /// </summary>
        private bool fightingFormation;
        /// <summary>
        /// Counts down in seconds. When it falls below zero, the check for members far from the
        /// centre runs and the timer is reset to 0.5, so that check runs about twice a second.
        /// </summary>
        private float specialCheckTimer;

        // methods
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // The totals are zeroed both before and after base.Initialize, so the group's health
            // and shields end up as the sum over its members only, whatever the base call sets
            // them to.
            this.isGroup = true;
            this.currentHealth = 0f;
            this.maxHealth = 0f;
            this.currentShields = 0f;
            this.maxShields = 0f;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            this.currentHealth = 0f;
            this.maxHealth = 0f;
            this.currentShields = 0f;
            this.maxShields = 0f;
            // These six type names mark fighter groups. The flag selects the orbiting and skirmish
            // movement in Update and makes members fighters on the first Update.
            if (((this.typeOfObject == "fighterGroup") || (this.typeOfObject == "heavyFighterGroup")) || (((this.typeOfObject == "UFighterGroup") || (this.typeOfObject == "UHeavyFighterGroup")) || ((this.typeOfObject == "advancedFighterGroup1") || (this.typeOfObject == "UAdvancedFighterGroup1"))))
            {
                this.isFighterGroup = true;
            }
            int h = 0;
            while (h < this.selectionObjects.Count)
            {
                this.selectionObjects[h].isInGroup = true;
                // Members are spread along the yaw direction, centred on the middle index by
                // integer division. With 3 members and spacing 5000, h - 3/2 gives -1, 0 and 1, so
                // offsets are -5000, 0 and +5000 along (sin yaw, cos yaw) before the group
                // position is added.
                this.selectionObjects[h].position.X = ((float) (0f + (this.spacing * (h - (this.selectionObjects.Count / 2))))) * ((float) System.Math.Sin((double) this.directionRadians.Y));
                this.selectionObjects[h].position.Y = 0f;
                this.selectionObjects[h].position.Z = ((float) (0f + (this.spacing * (h - (this.selectionObjects.Count / 2))))) * ((float) System.Math.Cos((double) this.directionRadians.Y));
                this.selectionObjects[h].position += this.position;
                // Experience is split evenly, so destroying every member grants the group's
                // experience in total.
                this.selectionObjects[h].experienceGranted = this.experienceGranted / this.selectionObjects.Count;
                this.currentHealth += this.selectionObjects[h].currentHealth;
                this.maxHealth += this.selectionObjects[h].maxHealth;
                this.currentShields += this.selectionObjects[h].currentShields;
                this.maxShields += this.selectionObjects[h].maxShields;
                h++;
            }
        }

        public override void UpdateCollisions(AdjustedGameTime gameTime)
        {
            base.UpdateCollisions(gameTime);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Pulled state is recomputed from the members each frame, so the flag clears as soon
            // as no member is pulled.
            this.groupMemberPulled = false;
            int i;
            for (i = 0; i < this.selectionObjects.Count; i++)
            {
                if (this.selectionObjects[i].isPulled)
                {
                    this.groupMemberPulled = true;
                }
            }
            if (this.groupMemberPulled || this.hasUnitFarFromCenter)
            {
                // This only runs while a member is pulled or flagged as far from the centre. When
                // a member's distance exceeds the running value, the radius becomes four times
                // that distance. With distances 100 and 300, the radius becomes 400 after the
                // first member, and 300 does not exceed 400, so the radius stays 400.
                this.pulledModelRadius = 0f;
                for (i = 0; i < this.selectionObjects.Count; i++)
                {
                    float memberDistance = Vector3.Distance(this.position, this.selectionObjects[i].position);
                    if (memberDistance > this.pulledModelRadius)
                    {
                        this.pulledModelRadius = memberDistance * 4f;
                    }
                }
            }
            // This runs once, on the first Update, not in Initialize. Each member gets a reference
            // back to this group, and members of fighter groups are marked as fighters.
            if (this.isFirstSelectionGroupUpdate)
            {
                for (i = 0; i < this.selectionObjects.Count; i++)
                {
                    this.selectionObjects[i].ownerSelectionGroup = this;
                }
                if (this.isFighterGroup)
                {
                    for (i = 0; i < this.selectionObjects.Count; i++)
                    {
                        this.selectionObjects[i].isFighter = true;
                    }
                }
                this.isFirstSelectionGroupUpdate = false;
            }
            // For fighter groups, if any member is movable this frame, all members are made
            // movable so the group moves as one.
            if (this.isFighterGroup)
            {
                bool anyMovable = false;
                for (i = 0; i < this.selectionObjects.Count; i++)
                {
                    if (this.selectionObjects[i].movable)
                    {
                        anyMovable = true;
                    }
                }
                if (anyMovable)
                {
                    for (i = 0; i < this.selectionObjects.Count; i++)
                    {
                        this.selectionObjects[i].movable = true;
                    }
                }
            }
            // Fighter groups rebuild their energy totals from the members every frame and force
            // each member's recharge rate to 0.1. The energy sharing below compares these totals.
            if (this.isFighterGroup)
            {
                this.currentEnergy = 0f;
                this.maxEnergy = 0f;
                for (i = 0; i < this.selectionObjects.Count; i++)
                {
                    this.selectionObjects[i].energyRechargeRate = 0.1f;
                    this.currentEnergy += this.selectionObjects[i].currentEnergy;
                    this.maxEnergy += this.selectionObjects[i].maxEnergy;
                }
            }
            // Ids are renumbered from list positions every frame, so they stay contiguous when
            // members leave the list. The group's shielded flag is copied down to every member.
            for (i = 0; i < this.selectionObjects.Count; i++)
            {
                this.selectionObjects[i].groupMemberID = i;
                this.selectionObjects[i].isShieldedFighter = this.isShieldedFighter;
            }
            // Energy flows from nearby shielded groups of the same owner that hold more total
            // energy. The rate is 0.1 energy per second for each donor member. At 16 ms, elapsed
            // is 0.0016. A donor with three members that each hold more than that gives 0.0048,
            // and if this group has two members, each gains 0.0024.
            if (this.isShieldedFighter && (this.currentEnergy < this.maxEnergy))
            {
                float elapsed = (0.1f * ((float) gameTime.ElapsedGameTime.TotalMilliseconds)) / 1000f;
                for (i = 0; i < this.activeObjectsNear.Count; i++)
                {
                    if ((this.activeObjectsNear[i].isShieldedFighter && (this.activeObjectsNear[i].currentEnergy > this.currentEnergy)) && (this.owner == this.activeObjectsNear[i].owner))
                    {
                        float transferred = 0f;
                        for (int j = 0; j < this.activeObjectsNear[i].selectionObjects.Count; j++)
                        {
                            if (this.activeObjectsNear[i].selectionObjects[j].currentEnergy > elapsed)
                            {
                                transferred += elapsed;
                            }
                        }
                        // The transfer happens only if the donor would still hold more energy than
                        // this group afterwards, so energy moves toward equal totals and does not
                        // overshoot. Any member whose share would take it above maxEnergy receives
                        // nothing.
                        if ((this.activeObjectsNear[i].currentEnergy - transferred) > this.currentEnergy)
                        {
                            for (int j = 0; j < this.activeObjectsNear[i].selectionObjects.Count; j++)
                            {
                                if (this.activeObjectsNear[i].selectionObjects[j].currentEnergy > elapsed)
                                {
                                    this.activeObjectsNear[i].selectionObjects[j].currentEnergy -= elapsed;
                                }
                            }
                            if (this.selectionObjects.Count > 0)
                            {
                                float share = transferred / ((float) this.selectionObjects.Count);
                                for (int j = 0; j < this.selectionObjects.Count; j++)
                                {
                                    if ((this.selectionObjects[j].currentEnergy + share) <= this.selectionObjects[j].maxEnergy)
                                    {
                                        this.selectionObjects[j].currentEnergy += share;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Engine trail quality sets what fraction of members lead: quality 0 means only member
            // 0 leads, quality 1 means about half lead, and any higher value means every member
            // leads. The same fraction is later used to average the cannon charge timers over the
            // leaders.
            float invertSpacing = 0.5f;
            if (this.game.gameSettings.engineTrailQuality == 0)
            {
                invertSpacing = 0f;
            }
            else if (this.game.gameSettings.engineTrailQuality == 1)
            {
                invertSpacing = 0.5f;
            }
            else
            {
                invertSpacing = 1f;
            }
            for (i = 0; i < this.selectionObjects.Count; i++)
            {
                int leaderVal;
                if (i == 0)
                {
                    this.selectionObjects[i].isLeader = true;
                    this.selectionObjects[i].leaderToFollow = 0;
                    continue;
                }
                // Members past Count * invertSpacing become followers, each paired with a member a
                // fixed distance earlier in the list. With 6 members at 0.5, members 1 to 3 lead,
                // member 4 follows 4 - 3 = 1, and member 5 follows 2. Lower indices are processed
                // first, so their leader flag is already set for this frame when it is checked
                // here.
                if (i > (this.selectionObjects.Count * invertSpacing))
                {
                    this.selectionObjects[i].isLeader = false;
                    leaderVal = i - ((int) (this.selectionObjects.Count * (1f - invertSpacing)));
                    // When every non-first member is a follower (fraction 0), leaderVal is
                    // negative and the follower falls back to member 0. If the paired member is
                    // not a leader, the follower also falls back to member 0.
                    if ((leaderVal < this.selectionObjects.Count) && (leaderVal >= 0))
                    {
                        if (this.selectionObjects[leaderVal].isLeader)
                        {
                            this.selectionObjects[i].leaderToFollow = leaderVal;
                        }
                        else
                        {
                            this.selectionObjects[i].leaderToFollow = 0;
                        }
                    }
                    else
                    {
                        this.selectionObjects[i].leaderToFollow = 0;
                    }
                    continue;
                }
                this.selectionObjects[i].isLeader = true;
                this.selectionObjects[i].leaderToFollow = 0;
            }
            // Every group buff is pushed to every member. A member buff of the same type has all
            // its fields overwritten, and if there is none, a copy is added. Member buffs whose
            // type the group lacks are left alone, so removing a buff from the group does not
            // remove it from members here.
            for (i = 0; i < this.buffs.Count; i++)
            {
                for (int unitIndex = 0; unitIndex < this.selectionObjects.Count; unitIndex++)
                {
                    bool buffFound = false;
                    for (int buffIndex = 0; buffIndex < this.selectionObjects[unitIndex].buffs.Count; buffIndex++)
                    {
                        if (this.buffs[i].type == this.selectionObjects[unitIndex].buffs[buffIndex].type)
                        {
                            buffFound = true;
                            this.selectionObjects[unitIndex].buffs[buffIndex].maxTime = this.buffs[i].maxTime;
                            this.selectionObjects[unitIndex].buffs[buffIndex].time = this.buffs[i].time;
                            this.selectionObjects[unitIndex].buffs[buffIndex].strength = this.buffs[i].strength;
                            this.selectionObjects[unitIndex].buffs[buffIndex].strength2 = this.buffs[i].strength2;
                            this.selectionObjects[unitIndex].buffs[buffIndex].infiniteTime = this.buffs[i].infiniteTime;
                            this.selectionObjects[unitIndex].buffs[buffIndex].maxTime = this.buffs[i].maxTime;
                            this.selectionObjects[unitIndex].buffs[buffIndex].direction = this.buffs[i].direction;
                            this.selectionObjects[unitIndex].buffs[buffIndex].cooldownTimerMax = this.buffs[i].cooldownTimerMax;
                            this.selectionObjects[unitIndex].buffs[buffIndex].firesProjectile = this.buffs[i].firesProjectile;
                            this.selectionObjects[unitIndex].buffs[buffIndex].grantsAbility = this.buffs[i].grantsAbility;
                            this.selectionObjects[unitIndex].buffs[buffIndex].groundCursorSize = this.buffs[i].groundCursorSize;
                            this.selectionObjects[unitIndex].buffs[buffIndex].groundCursorFilename = this.buffs[i].groundCursorFilename;
                            this.selectionObjects[unitIndex].buffs[buffIndex].useUnitMaxRange = this.buffs[i].useUnitMaxRange;
                            this.selectionObjects[unitIndex].buffs[buffIndex].abilityMaxRangeMultiplier = this.buffs[i].abilityMaxRangeMultiplier;
                            this.selectionObjects[unitIndex].buffs[buffIndex].abilityRange = this.buffs[i].abilityRange;
                            this.selectionObjects[unitIndex].buffs[buffIndex].abilityEnergyCost = this.buffs[i].abilityEnergyCost;
                            this.selectionObjects[unitIndex].buffs[buffIndex].displayInBuffList = this.buffs[i].displayInBuffList;
                            this.selectionObjects[unitIndex].buffs[buffIndex].isTechBuff = this.buffs[i].isTechBuff;
                            this.selectionObjects[unitIndex].buffs[buffIndex].appliesToWeapons = this.buffs[i].appliesToWeapons;
                            this.selectionObjects[unitIndex].buffs[buffIndex].sourceObjectID = this.buffs[i].sourceObjectID;
                        }
                    }
                    if (!buffFound)
                    {
                        Buff item = new Buff();
                        item.type = this.buffs[i].type;
                        item.time = this.buffs[i].time;
                        item.maxTime = this.buffs[i].maxTime;
                        item.strength = this.buffs[i].strength;
                        item.strength2 = this.buffs[i].strength2;
                        item.infiniteTime = this.buffs[i].infiniteTime;
                        item.maxTime = this.buffs[i].maxTime;
                        item.direction = this.buffs[i].direction;
                        item.cooldownTimerMax = this.buffs[i].cooldownTimerMax;
                        item.firesProjectile = this.buffs[i].firesProjectile;
                        item.grantsAbility = this.buffs[i].grantsAbility;
                        item.groundCursorSize = this.buffs[i].groundCursorSize;
                        item.groundCursorFilename = this.buffs[i].groundCursorFilename;
                        item.useUnitMaxRange = this.buffs[i].useUnitMaxRange;
                        item.abilityMaxRangeMultiplier = this.buffs[i].abilityMaxRangeMultiplier;
                        item.abilityRange = this.buffs[i].abilityRange;
                        item.abilityEnergyCost = this.buffs[i].abilityEnergyCost;
                        item.displayInBuffList = this.buffs[i].displayInBuffList;
                        item.isTechBuff = this.buffs[i].isTechBuff;
                        item.appliesToWeapons = this.buffs[i].appliesToWeapons;
                        item.sourceObjectID = this.buffs[i].sourceObjectID;
                        this.selectionObjects[unitIndex].buffs.Add(item);
                    }
                }
            }
            // visiblePosition is the average member position. The group's own position is an
            // anchor that can lag behind the members, as the correction near the end of Update
            // shows.
            if (this.selectionObjects.Count > 0)
            {
                this.visiblePosition = new Vector3(0f, 0f, 0f);
                for (i = 0; i < this.selectionObjects.Count; i++)
                {
                    this.visiblePosition += this.selectionObjects[i].position;
                }
                this.visiblePosition /= (float) this.selectionObjects.Count;
            }
            // The group counts as fighting only while a leader member is firing. Followers firing
            // on their own do not switch the formation.
            this.fightingFormation = false;
            for (i = 0; i < this.selectionObjects.Count; i++)
            {
                for (int weaponIndex = 0; weaponIndex < this.selectionObjects[i].Weapons.Count; weaponIndex++)
                {
                    if (this.selectionObjects[i].Weapons[weaponIndex].isFiring && this.selectionObjects[i].isLeader)
                    {
                        this.fightingFormation = true;
                    }
                }
            }
            // A current order without a target always ends fighting. A targeted order ends
            // fighting if the target is not an enemy or is farther than maxRange. A target that
            // cannot be found (index -1) leaves the flag unchanged.
            if (this.moveOrders.Count > 0)
            {
                if (this.moveOrders[0].hasTarget)
                {
                    int index = this.game.FindObjectWithIndex(this.moveOrders[0].targetID);
                    if (index != -1)
                    {
                        if (this.game.level1.getPlayersRelationship(this.game.ActiveObjects[index].owner, this.owner) != "enemies")
                        {
                            this.fightingFormation = false;
                        }
                        else if (Vector3.Distance(this.game.ActiveObjects[index].position, this.position) > this.maxRange)
                        {
                            this.fightingFormation = false;
                        }
                    }
                }
                else
                {
                    this.fightingFormation = false;
                }
            }
            // These values track the laserBurstCannon1 weapons on leaders. cannonChargeTime and
            // cannonCycleTime come from the last such weapon found, while chargeTime sums the
            // weapon timers of all of them. The division below turns that sum into an average over
            // the expected number of leaders.
            float cannonChargeTime = 0f;
            float cannonCycleTime = 0f;
            float chargeTime = 0f;
            for (i = 0; i < this.selectionObjects.Count; i++)
            {
                if (this.selectionObjects[i].isLeader)
                {
                    for (int weaponIndex = 0; weaponIndex < this.selectionObjects[i].Weapons.Count; weaponIndex++)
                    {
                        if (this.selectionObjects[i].Weapons[weaponIndex].typeOfObject == "laserBurstCannon1")
                        {
                            cannonChargeTime = this.selectionObjects[i].Weapons[weaponIndex].chargeTime;
                            cannonCycleTime = this.selectionObjects[i].Weapons[weaponIndex].reloadTime + this.selectionObjects[i].Weapons[weaponIndex].resetTime;
                            chargeTime += this.selectionObjects[i].Weapons[weaponIndex].weaponTimer;
                        }
                    }
                }
            }
            if (this.selectionObjects.Count > 0)
            {
                // With fraction 0 only member 0 leads, so the sum is already a single timer and is
                // divided by 1 instead of by zero.
                if (invertSpacing == 0f)
                {
                    chargeTime /= 1f;
                }
                else
                {
                    chargeTime /= ((float) this.selectionObjects.Count) * invertSpacing;
                }
            }
            // Twice a second, unless group movement is disabled, any member with an order that is
            // more than 2 * modelRadius from the anchor has its orders dropped, and the group is
            // flagged. The flag enables the pulled radius above and forces member updates every
            // frame.
            if ((this.specialCheckTimer < 0f) && !this.disableSelectionGroupMovement)
            {
                this.hasUnitFarFromCenter = false;
                for (i = 0; i < this.selectionObjects.Count; i++)
                {
                    if (this.selectionObjects[i].moveOrders.Count > 0)
                    {
                        float distanceFromCenter = Vector3.Distance(this.position, this.selectionObjects[i].position);
                        Vector3 toDestination = this.selectionObjects[i].position - this.selectionObjects[i].moveOrders[0].destination;
                        toDestination.Normalize();
                        Vector3.Dot(this.direction, toDestination);
                        if (distanceFromCenter > (this.modelRadius * 2f))
                        {
                            this.selectionObjects[i].moveOrders.Clear();
                            this.hasUnitFarFromCenter = true;
                        }
                    }
                }
                this.specialCheckTimer = 0.5f;
            }
            // This countdown uses the game's own clock rather than the gameTime argument.
            this.specialCheckTimer -= ((float) this.game.time.ElapsedGameTime.TotalMilliseconds) / 1000f;
            // Current health and shields are rebuilt from the members each frame. Maximum values
            // come only from Initialize.
            this.currentHealth = 0f;
            this.currentShields = 0f;
            for (i = 0; i < this.selectionObjects.Count; i++)
            {
                this.selectionObjects[i].targetObjects = this.targetObjects;
                if (this.isSelected)
                {
                    this.selectionObjects[i].groupSelected = true;
                }
                this.currentHealth += this.selectionObjects[i].currentHealth;
                this.currentShields += this.selectionObjects[i].currentShields;
                // Member index i is turned into a grid cell: the column is i modulo
                // formationWidth, and each full row adds 1.5 to the lateral value, which starts at
                // -0.75. With width 3, member 4 lands in column 1 with a lateral value of 0.75.
                float formationColumn = i;
                float lateralDisplacement = -0.75f;
                if (this.selectionObjects.Count < this.formationWidth)
                {
                    this.formationWidth = this.selectionObjects.Count;
                }
                while (formationColumn >= this.formationWidth)
                {
                    formationColumn -= this.formationWidth;
                    lateralDisplacement += 1.5f;
                }
                this.selectionObjects[i].currentSystem = this.currentSystem;
                // This converts frame time to seconds and scales it by 20000. In skirmish mode, a
                // member's step is its speed times this value.
                float formationPlacementTimeMultipler = (((float) gameTime.ElapsedGameTime.TotalMilliseconds) / 1000f) * 20000f;
                // The disable timer is decremented inside the per-member loop, so it counts down
                // once per member each frame. Movement is re-enabled once it reaches zero.
                if ((this.disableSelectionGroupMovementTimer > 0f) && this.disableSelectionGroupMovement)
                {
                    this.disableSelectionGroupMovementTimer -= ((float) gameTime.ElapsedGameTime.TotalMilliseconds) / 1000f;
                }
                if (this.disableSelectionGroupMovementTimer <= 0f)
                {
                    this.disableSelectionGroupMovement = false;
                }
                bool isWaiting = false;
                // A wait order on a fighter group always lifts the movement lock and sends the
                // members into the idle orbit below.
                if ((this.isFighterGroup && (this.moveOrders.Count > 0)) && this.moveOrders[0].isWaitOrder)
                {
                    this.disableSelectionGroupMovement = false;
                    isWaiting = true;
                }
                if (!this.disableSelectionGroupMovement)
                {
                    // Fighter groups move in one of three ways. Heavy types may skirmish around
                    // the cannon cycle. Otherwise members orbit the anchor while the group is
                    // idle, waiting, in range or fighting as a light type. In all other cases
                    // members fly to formation slots.
                    if (this.isFighterGroup)
                    {
                        this.selectionObjects[i].circlingSpeed = 1f;
                        bool targetInRange = false;
                        // A target out of range leaves targetInRange false. A targeted order whose
                        // target has vanished is measured from its stored destination instead.
                        if (this.moveOrders.Count > 0)
                        {
                            float targetDistance = Vector3.Distance(this.moveOrders[0].destination, this.position);
                            if (this.moveOrders[0].hasTarget)
                            {
                                int targetIndex = this.game.FindObjectWithIndex(this.moveOrders[0].targetID);
                                if (targetIndex != -1)
                                {
                                    targetDistance = Vector3.Distance(this.game.ActiveObjects[targetIndex].position, this.position);
                                }
                                if (targetDistance < this.maxRange)
                                {
                                    targetInRange = true;
                                }
                                else
                                {
                                    targetInRange = false;
                                }
                            }
                        }
                        float cycleEnd = 0.8f;
                        float cycleHalf = 0.5f;
                        float cycleStart = 0.33f;
                        bool skirmishHandled = false;
                        // Heavy, unshielded groups that are fighting a target in range skirmish
                        // except during part of the cannon cycle. With charge 1 and cycle 2 (total
                        // 3), a timer below 1 or at least 2.4 skirmishes. So do timers of 0.99 or
                        // less, 0.99 being 0.33 of the total. A timer of 2 does not skirmish and
                        // falls through to the orbit logic.
                        if ((!this.isShieldedFighter && (((this.typeOfObject == "heavyFighterGroup") || (this.typeOfObject == "UHeavyFighterGroup")) || (this.typeOfObject == "UAdvancedFighterGroup1"))) && (this.fightingFormation && targetInRange) && (((chargeTime < cannonChargeTime) || !(chargeTime < ((cannonChargeTime + cannonCycleTime) * cycleEnd))) || !(chargeTime > ((cannonChargeTime + cannonCycleTime) * cycleStart))))
                        {
                            skirmishHandled = true;
                            bool approach = true;
                            // A new skirmish order is issued only once the member has used up its
                            // previous one, so each member moves in whole steps.
                            if (this.selectionObjects[i].moveOrders.Count == 0)
                            {
                                Vector3 offset = new Vector3(0f, 0f, 0f);
                                float orbitRadius = 10000 + (500 * i);
                                bool isEngaged = false;
                                for (int weaponIndex = 0; weaponIndex < this.selectionObjects[i].Weapons.Count; weaponIndex++)
                                {
                                    // Followers outside fighting formation take their engaged
                                    // state from their leader's weapons. Other members use their
                                    // own weapons.
                                    if (!this.selectionObjects[i].isLeader && !this.fightingFormation)
                                    {
                                        if (((this.selectionObjects.Count > this.selectionObjects[i].leaderToFollow) && this.selectionObjects[this.leaderToFollow].Weapons[weaponIndex].isFiring) && (this.selectionObjects[this.leaderToFollow].Weapons[weaponIndex].weaponTarget != null))
                                        {
                                            isEngaged = true;
                                        }
                                    }
                                    else if (this.selectionObjects[i].Weapons[weaponIndex].isFiring && (this.selectionObjects[i].Weapons[weaponIndex].weaponTarget != null))
                                    {
                                        isEngaged = true;
                                    }
                                }
                                // While engaged, the orbit direction flips whenever timeUntilTurn
                                // runs out. The reset value is 40 to 59 divided by 10, which is
                                // 4.0 to 5.9. It is decremented by milliseconds / 100, and once
                                // per engaged member each frame.
                                if (isEngaged)
                                {
                                    if (this.timeUntilTurn <= 0f)
                                    {
                                        this.selectionObjects[i].fighterOrbitDir *= -1;
                                        this.timeUntilTurn = ((float) this.unitRand.Next(40, 60)) / 10f;
                                    }
                                    else
                                    {
                                        this.timeUntilTurn -= ((float) gameTime.ElapsedGameTime.TotalMilliseconds) / 100f;
                                    }
                                }
                                // The orbit angle advances by a random amount plus more for
                                // earlier members, so members drift apart. With 4 members, member
                                // 0 and a roll of 50 advance (50 + 40) / 300 = 0.3 rad in
                                // fighterOrbitDir's direction.
                                this.selectionObjects[i].fighterOrbit += ((this.unitRand.Next(0, 100) + ((this.selectionObjects.Count - i) * 10)) / 300f) * this.selectionObjects[i].fighterOrbitDir;
                                Vector3 heading = new Vector3(1f, 0f, 0f);
                                // With targets known, the member steps toward the group's first
                                // potential target. Its height difference counts only a quarter,
                                // which keeps the motion mostly level. Without targets, the member
                                // is given a point on its orbit circle relative to its own
                                // position.
                                if ((this.selectionObjects[i].PotentialTargets.Count > 0) && (this.PotentialTargets.Count > 0))
                                {
                                    Vector3 toTarget = this.PotentialTargets[0].position - this.position;
                                    toTarget.Y *= 0.25f;
                                    // The member pulls away during the first half of the cycle
                                    // after charging, or when closer than a third of maxRange.
                                    // With charge 1 and total 3, it retreats while the timer is in
                                    // (1, 1.5]. Reversing toTarget here makes the heading below
                                    // point away.
                                    if (((chargeTime > cannonChargeTime) && (chargeTime <= ((cannonChargeTime + cannonCycleTime) * cycleHalf))) || (toTarget.Length() < (this.maxRange * 0.33)))
                                    {
                                        toTarget *= -1f;
                                        approach = false;
                                    }
                                    // If the member is almost on top of the target, there is no
                                    // usable direction. A random level vector with components of 1
                                    // to 9 and random signs is used instead.
                                    if (toTarget.Length() < 1f)
                                    {
                                        toTarget = new Vector3((float) this.unitRand.Next(1, 10), 0f, (float) this.unitRand.Next(1, 10));
                                        if (this.unitRand.Next(0, 10) > 5)
                                        {
                                            toTarget.X *= -1f;
                                        }
                                        if (this.unitRand.Next(0, 10) > 5)
                                        {
                                            toTarget.Z *= -1f;
                                        }
                                    }
                                    heading = toTarget;
                                    heading.Normalize();
                                    if (approach)
                                    {
                                        offset = (heading * this.selectionObjects[i].speed) * formationPlacementTimeMultipler;
                                    }
                                    else
                                    {
                                        offset = (heading * this.selectionObjects[i].speed) * formationPlacementTimeMultipler;
                                    }
                                }
                                else
                                {
                                    offset.X = (float) (orbitRadius * System.Math.Cos((double) this.selectionObjects[i].fighterOrbit));
                                    offset.Y = 0f;
                                    offset.Z = (float) (orbitRadius * System.Math.Sin((double) this.selectionObjects[i].fighterOrbit));
                                }
                                this.selectionObjects[i].moveOrders.Clear();
                                MoveOrder order = new MoveOrder();
                                order.destination = this.selectionObjects[i].position + offset;
                                this.selectionObjects[i].moveOrders.Add(order);
                            }
                        }
                        if (!skirmishHandled)
                        {
                            // Members orbit when the group has no orders, is waiting or has a
                            // target in range, or when a light fighter type is fighting. Otherwise
                            // they fly to formation slots in the else branch.
                            if (((this.moveOrders.Count == 0) || isWaiting) || targetInRange || ((((this.typeOfObject == "fighterGroup") || (this.typeOfObject == "UFighterGroup")) || ((this.typeOfObject == "advancedFighterGroup1") || (this.typeOfObject == "UAdvancedFighterGroup1"))) && this.fightingFormation))
                            {
                                // Orbit speed factor: 0.66 when not fighting and always for the
                                // heavy types, 0.85 for the light types while fighting.
                                if (!this.fightingFormation || ((this.typeOfObject == "heavyFighterGroup") || (this.typeOfObject == "UHeavyFighterGroup")) || (this.typeOfObject == "UAdvancedFighterGroup1"))
                                {
                                    this.selectionObjects[i].circlingSpeed = 0.66f;
                                }
                                else
                                {
                                    this.selectionObjects[i].circlingSpeed = 0.85f;
                                }
                                if (this.selectionObjects[i].moveOrders.Count > 0)
                                {
                                    if (((this.typeOfObject == "fighterGroup") || (this.typeOfObject == "UFighterGroup")) || ((this.typeOfObject == "advancedFighterGroup1") || (this.typeOfObject == "UAdvancedFighterGroup1")))
                                    {
                                        // While fighting, light fighters drop an order they are
                                        // about to reach, within half a frame's travel. A new
                                        // orbit is then built this same frame instead of the
                                        // member stalling at the waypoint.
                                        if (this.fightingFormation)
                                        {
                                            float orderDistance = Vector3.Distance(this.selectionObjects[i].moveOrders[0].destination, this.selectionObjects[i].position);
                                            float stepDistance = (((float) gameTime.ElapsedGameTime.TotalMilliseconds) / 1000f) * this.selectionObjects[i].circlingSpeed;
                                            stepDistance *= this.selectionObjects[i].speed;
                                            if (orderDistance < (stepDistance * 0.5f))
                                            {
                                                this.selectionObjects[i].moveOrders.Clear();
                                            }
                                        }
                                    }
                                }
                                if (this.selectionObjects[i].moveOrders.Count == 0)
                                {
                                    Vector3 offset = new Vector3(0f, 0f, 0f);
                                    float orbitRadius = 10000 + (500 * i);
                                    bool isEngaged = false;
                                    for (int weaponIndex = 0; weaponIndex < this.selectionObjects[i].Weapons.Count; weaponIndex++)
                                    {
                                        if (this.selectionObjects[i].isLeader)
                                        {
                                            if (this.selectionObjects[i].Weapons[weaponIndex].isFiring && (this.selectionObjects[i].Weapons[weaponIndex].weaponTarget != null))
                                            {
                                                isEngaged = true;
                                            }
                                            continue;
                                        }
                                        if (((this.selectionObjects.Count > this.selectionObjects[i].leaderToFollow) && this.selectionObjects[this.leaderToFollow].Weapons[weaponIndex].isFiring) && (this.selectionObjects[this.leaderToFollow].Weapons[weaponIndex].weaponTarget != null))
                                        {
                                            isEngaged = true;
                                        }
                                    }
                                    if (isEngaged)
                                    {
                                        if (this.timeUntilTurn <= 0f)
                                        {
                                            this.selectionObjects[i].fighterOrbitDir *= -1;
                                            this.timeUntilTurn = ((float) this.unitRand.Next(40, 60)) / 10f;
                                        }
                                        else
                                        {
                                            this.timeUntilTurn -= ((float) gameTime.ElapsedGameTime.TotalMilliseconds) / 100f;
                                        }
                                    }
                                    // Vertical weaving: a member above the anchor and beyond
                                    // maxFighterVertical that is still climbing is turned down,
                                    // and likewise at the bottom. The timeUntilVerticalTurn values
                                    // set here are 0.3 to about 0.6 s.
                                    this.selectionObjects[i].timeUntilVerticalTurn -= ((float) gameTime.ElapsedGameTime.TotalMilliseconds) / 1000f;
                                    if (((this.selectionObjects[i].position.Y > this.position.Y) && (this.selectionObjects[i].position.Y > this.selectionObjects[i].maxFighterVertical)) && (this.selectionObjects[i].fighterVerticalDir > 0))
                                    {
                                        this.selectionObjects[i].fighterVerticalDir = -1;
                                        this.selectionObjects[i].timeUntilVerticalTurn = (((float) this.unitRand.Next(100, 200)) / 1000f) * 3f;
                                    }
                                    else if (((this.selectionObjects[i].position.Y < this.position.Y) && (this.selectionObjects[i].position.Y < -this.selectionObjects[i].maxFighterVertical)) && (this.selectionObjects[i].fighterVerticalDir < 0))
                                    {
                                        this.selectionObjects[i].fighterVerticalDir = 1;
                                        this.selectionObjects[i].timeUntilVerticalTurn = (((float) this.unitRand.Next(100, 200)) / 1000f) * 3f;
                                    }
                                    // Nine waypoints are queued, each 0.25 rad further round a
                                    // circle of radius 10000 + 500 * i about the anchor, so the
                                    // path covers 2.25 rad. Each waypoint climbs or dives 200 more
                                    // units, up to 1800, from the member's current height.
                                    this.selectionObjects[i].moveOrders.Clear();
                                    int waypoint = 1;
                                    while (waypoint < 10)
                                    {
                                        this.selectionObjects[i].fighterOrbit += 0.25f;
                                        offset.X = (float) (orbitRadius * System.Math.Cos((double) this.selectionObjects[i].fighterOrbit));
                                        offset.Y = (this.selectionObjects[i].fighterVerticalDir * 200) * waypoint;
                                        offset.Z = (float) (orbitRadius * System.Math.Sin((double) this.selectionObjects[i].fighterOrbit));
                                        float targetHeight = offset.Y + this.selectionObjects[i].position.Y;
                                        // A waypoint beyond 1.25 times maxFighterVertical above or
                                        // below zero is flattened to the current height, and the
                                        // climb direction is reversed for the rest of the path.
                                        if (targetHeight > (this.selectionObjects[i].maxFighterVertical * 1.25f))
                                        {
                                            if (this.selectionObjects[i].fighterVerticalDir > 0)
                                            {
                                                offset.Y = 0f;
                                                this.selectionObjects[i].fighterVerticalDir = -1;
                                                this.selectionObjects[i].timeUntilVerticalTurn = (((float) this.unitRand.Next(100, 200)) / 1000f) * 3f;
                                            }
                                        }
                                        else if ((targetHeight < (-this.selectionObjects[i].maxFighterVertical * 1.25f)) && (this.selectionObjects[i].fighterVerticalDir < 0))
                                        {
                                            offset.Y = 0f;
                                            this.selectionObjects[i].fighterVerticalDir = 1;
                                            this.selectionObjects[i].timeUntilVerticalTurn = (((float) this.unitRand.Next(100, 200)) / 1000f) * 3f;
                                        }
                                        offset.Y += this.selectionObjects[i].position.Y;
                                        MoveOrder order3 = new MoveOrder();
                                        // Only the anchor's X and Z are used. The waypoint height
                                        // comes entirely from the offset, which already includes
                                        // the member's own Y.
                                        order3.destination = this.position;
                                        order3.destination.Y = 0f;
                                        order3.destination += offset;
                                        this.selectionObjects[i].moveOrders.Add(order3);
                                        waypoint++;
                                    }
                                }
                            }
                            else
                            {
                                // Formation slot: the column offsets along the yaw direction,
                                // centred on the grid. With width 3 and spacing 5000, columns 0, 1
                                // and 2 sit at -5000, 0 and +5000. Rows offset along yaw + pi/2 by
                                // lateral * spacing, and rows on the negative side sit spacing / 4
                                // lower, the others spacing / 4 higher.
                                Vector3 slot = this.position;
                                slot.X += (((float) (0f + (this.spacing * ((formationColumn - (this.formationWidth / 2f)) + 0.5f))))) * ((float) System.Math.Sin((double) this.directionRadians.Y));
                                slot.Y += 0f;
                                slot.Z += (((float) (0f + (this.spacing * ((formationColumn - (this.formationWidth / 2f)) + 0.5f))))) * ((float) System.Math.Cos((double) this.directionRadians.Y));
                                slot.X += (((float) (0f + (this.spacing * (lateralDisplacement - 0f))))) * ((float) System.Math.Sin(this.directionRadians.Y + 1.5707963267948966));
                                slot.Y += 0f;
                                slot.Z += (((float) (0f + (this.spacing * (lateralDisplacement - 0f))))) * ((float) System.Math.Cos(this.directionRadians.Y + 1.5707963267948966));
                                if (lateralDisplacement < 0f)
                                {
                                    slot.Y -= this.spacing / 4f;
                                }
                                else
                                {
                                    slot.Y += this.spacing / 4f;
                                }
                                this.selectionObjects[i].moveOrders.Clear();
                                MoveOrder order4 = new MoveOrder();
                                order4.destination = slot;
                                // The slot order is marked as a player order, unlike the orbit
                                // waypoints above.
                                order4.isPlayerOrder = true;
                                this.selectionObjects[i].moveOrders.Add(order4);
                            }
                        }
                        // When the group has no orders and the member is not engaged, the orbit
                        // direction returns to 1, so idle groups circle the same way.
                        if (this.moveOrders.Count == 0)
                        {
                            bool isEngaged = false;
                            for (int weaponIndex = 0; weaponIndex < this.selectionObjects[i].Weapons.Count; weaponIndex++)
                            {
                                if (this.selectionObjects[i].isLeader)
                                {
                                    if (this.selectionObjects[i].Weapons[weaponIndex].isFiring && (this.selectionObjects[i].Weapons[weaponIndex].weaponTarget != null))
                                    {
                                        isEngaged = true;
                                    }
                                }
                                else if (((this.selectionObjects.Count > this.selectionObjects[i].leaderToFollow) && this.selectionObjects[this.leaderToFollow].Weapons[weaponIndex].isFiring) && (this.selectionObjects[this.leaderToFollow].Weapons[weaponIndex].weaponTarget != null))
                                {
                                    isEngaged = true;
                                }
                            }
                            if (!isEngaged)
                            {
                                this.selectionObjects[i].fighterOrbitDir = 1;
                            }
                        }
                    }
                    else
                    {
                        // Non-fighter groups use the same grid slot as above.
                        Vector3 slot = this.position;
                        slot.X += (((float) (0f + (this.spacing * ((formationColumn - (this.formationWidth / 2f)) + 0.5f))))) * ((float) System.Math.Sin((double) this.directionRadians.Y));
                        slot.Y += 0f;
                        slot.Z += (((float) (0f + (this.spacing * ((formationColumn - (this.formationWidth / 2f)) + 0.5f))))) * ((float) System.Math.Cos((double) this.directionRadians.Y));
                        slot.X += (((float) (0f + (this.spacing * (lateralDisplacement - 0f))))) * ((float) System.Math.Sin(this.directionRadians.Y + 1.5707963267948966));
                        slot.Y += 0f;
                        slot.Z += (((float) (0f + (this.spacing * (lateralDisplacement - 0f))))) * ((float) System.Math.Cos(this.directionRadians.Y + 1.5707963267948966));
                        if (lateralDisplacement < 0f)
                        {
                            slot.Y -= this.spacing / 4f;
                        }
                        else
                        {
                            slot.Y += this.spacing / 4f;
                        }
                        // Shielded fighters stack rows vertically: the row value moves the slot up
                        // or down by lateral * spacing rather than sideways.
                        if (this.isShieldedFighter)
                        {
                            slot = this.position;
                            slot.X += (((float) (0f + (this.spacing * ((formationColumn - (this.formationWidth / 2f)) + 0.5f))))) * ((float) System.Math.Sin((double) this.directionRadians.Y));
                            slot.Y += 0f;
                            slot.Z += (((float) (0f + (this.spacing * ((formationColumn - (this.formationWidth / 2f)) + 0.5f))))) * ((float) System.Math.Cos((double) this.directionRadians.Y));
                            slot.X += (((float) (0f + (this.spacing * 0f)))) * ((float) System.Math.Sin(this.directionRadians.Y + 1.5707963267948966));
                            slot.Y += ((float) (0f + (this.spacing * (lateralDisplacement - 0f))));
                            slot.Z += (((float) (0f + (this.spacing * 0f)))) * ((float) System.Math.Cos(this.directionRadians.Y + 1.5707963267948966));
                        }
                        // A member that is pulled, or more than 500 units from its slot, is
                        // actively moved. The same happens for these two type names when
                        // unshielded. Otherwise the member is parked at its slot and only turns
                        // toward targets.
                        if ((((this.typeOfObject == "fighterGroup") || (this.typeOfObject == "heavyFighterGroup")) && !this.isShieldedFighter) || (this.selectionObjects[i].isPulled || (Vector3.Distance(this.selectionObjects[i].position, slot) > 500f)))
                        {
                            this.selectionObjects[i].circlingSpeed = 1f;
                            bool targetClose = false;
                            // The group's target counts as close when its order destination is
                            // within 5000 of the anchor.
                            if ((this.moveOrders.Count > 0) && this.moveOrders[0].hasTarget && (Vector3.Distance(this.moveOrders[0].destination, this.position) < 5000f))
                            {
                                targetClose = true;
                            }
                            this.fightingFormation = true;
                            if ((((this.typeOfObject == "fighterGroup") || (this.typeOfObject == "heavyFighterGroup")) && (!this.isShieldedFighter && this.fightingFormation)) && ((this.moveOrders.Count == 0) || targetClose))
                            {
                                this.selectionObjects[i].circlingSpeed = 0.66f;
                                if (this.selectionObjects[i].moveOrders.Count == 0)
                                {
                                    Vector3 offset = new Vector3(0f, 0f, 0f);
                                    float orbitRadius = 10000 + (500 * i);
                                    bool isEngaged = false;
                                    for (int weaponIndex = 0; weaponIndex < this.selectionObjects[i].Weapons.Count; weaponIndex++)
                                    {
                                        if (this.selectionObjects[i].isLeader)
                                        {
                                            if (this.selectionObjects[i].Weapons[weaponIndex].isFiring && (this.selectionObjects[i].Weapons[weaponIndex].weaponTarget != null))
                                            {
                                                isEngaged = true;
                                            }
                                            continue;
                                        }
                                        if (((this.selectionObjects.Count > this.selectionObjects[i].leaderToFollow) && this.selectionObjects[this.leaderToFollow].Weapons[weaponIndex].isFiring) && (this.selectionObjects[this.leaderToFollow].Weapons[weaponIndex].weaponTarget != null))
                                        {
                                            isEngaged = true;
                                        }
                                    }
                                    if (isEngaged)
                                    {
                                        if (this.timeUntilTurn <= 0f)
                                        {
                                            this.selectionObjects[i].fighterOrbitDir *= -1;
                                            this.timeUntilTurn = ((float) this.unitRand.Next(40, 60)) / 10f;
                                        }
                                        else
                                        {
                                            this.timeUntilTurn -= ((float) gameTime.ElapsedGameTime.TotalMilliseconds) / 100f;
                                        }
                                    }
                                    // The orbit angle is advanced as in the skirmish case, and the
                                    // member's yaw is set from the angle and direction. The
                                    // destination adds random jitter of about ±50 in X and Z and
                                    // about ±1250 in Y.
                                    this.selectionObjects[i].fighterOrbit += ((this.unitRand.Next(0, 100) + ((this.selectionObjects.Count - i) * 10)) / 300f) * this.selectionObjects[i].fighterOrbitDir;
                                    offset.X = (float) (orbitRadius * System.Math.Cos((double) this.selectionObjects[i].fighterOrbit));
                                    offset.Y = 0f;
                                    offset.Z = (float) (orbitRadius * System.Math.Sin((double) this.selectionObjects[i].fighterOrbit));
                                    this.selectionObjects[i].directionRadians.Y = (-this.selectionObjects[i].fighterOrbit + 1.5707964f) * this.selectionObjects[i].fighterOrbitDir;
                                    MoveOrder order = new MoveOrder();
                                    order.destination = this.position + offset + new Vector3((this.unitRand.Next(0, 1000) - 500) / 10f, (this.unitRand.Next(0, 1000) - 500) * 2.5f, (this.unitRand.Next(0, 1000) - 500) / 10f);
                                    this.selectionObjects[i].moveOrders.Add(order);
                                }
                            }
                            else
                            {
                                this.selectionObjects[i].moveOrders.Clear();
                                MoveOrder order5 = new MoveOrder();
                                order5.destination = slot;
                                this.selectionObjects[i].moveOrders.Add(order5);
                                // For a turn-only group order, members turn at twice their base
                                // turning speed toward the group's rotation target.
                                if ((this.moveOrders.Count > 0) && this.moveOrders[0].isRotationOrderOnly)
                                {
                                    this.selectionObjects[i].turningAccelerationFactor = 2f;
                                    this.selectionObjects[i].turningSpeed = this.selectionObjects[i].baseTurningSpeed * this.selectionObjects[i].turningAccelerationFactor;
                                    this.selectionObjects[i].GetShortestRotationDirection(this.moveOrders[0].rotationTarget, false);
                                }
                            }
                            if (this.moveOrders.Count == 0)
                            {
                                bool isEngaged = false;
                                for (int weaponIndex = 0; weaponIndex < this.selectionObjects[i].Weapons.Count; weaponIndex++)
                                {
                                    if (this.selectionObjects[i].isLeader)
                                    {
                                        if (this.selectionObjects[i].Weapons[weaponIndex].isFiring && (this.selectionObjects[i].Weapons[weaponIndex].weaponTarget != null))
                                        {
                                            isEngaged = true;
                                        }
                                    }
                                    else if (((this.selectionObjects.Count > this.selectionObjects[i].leaderToFollow) && this.selectionObjects[this.leaderToFollow].Weapons[weaponIndex].isFiring) && (this.selectionObjects[this.leaderToFollow].Weapons[weaponIndex].weaponTarget != null))
                                    {
                                        isEngaged = true;
                                    }
                                }
                                if (!isEngaged)
                                {
                                    this.selectionObjects[i].fighterOrbitDir = 1;
                                }
                            }
                        }
                        else
                        {
                            // A parked member gets its slot as its destination and is made
                            // immobile for this frame's member Update. Movement is restored after
                            // that update, below, so the lock never lasts past this frame.
                            this.selectionObjects[i].destination = slot;
                            this.selectionObjects[i].movable = false;
                            if (this.selectionObjects[i].Weapons.Count > 0)
                            {
                                if (this.selectionObjects[i].Weapons[0].weaponTarget != null)
                                {
                                    // A parked member faces its first weapon's target. Otherwise
                                    // it faces the first potential target that is not allied,
                                    // using its own first target object when it has one. The loop
                                    // ends by setting the index past the list.
                                    this.selectionObjects[i].destination = this.selectionObjects[i].Weapons[0].weaponTarget.position;
                                    this.selectionObjects[i].RotateToDestination(gameTime);
                                }
                                else if (this.PotentialTargets.Count > 0)
                                {
                                    for (int targetIndex = 0; targetIndex < this.PotentialTargets.Count; targetIndex++)
                                    {
                                        if (this.game.level1.getPlayersRelationship(this.PotentialTargets[targetIndex].owner, this.owner) != "allies")
                                        {
                                            if (this.selectionObjects[i].targetObjects.Count == 0)
                                            {
                                                this.selectionObjects[i].destination = this.PotentialTargets[0].position;
                                            }
                                            else
                                            {
                                                int objectIndex = this.game.FindObjectWithIndex(this.selectionObjects[i].targetObjects[0]);
                                                if (objectIndex != -1)
                                                {
                                                    this.selectionObjects[i].destination = this.game.ActiveObjects[objectIndex].position;
                                                }
                                            }
                                            this.selectionObjects[i].RotateToDestination(gameTime);
                                            targetIndex = this.PotentialTargets.Count;
                                        }
                                    }
                                }
                                else if (this.isShieldedFighter)
                                {
                                    this.selectionObjects[i].directionRadians = this.directionRadians;
                                }
                            }
                        }
                    }
                }
                // Any of these conditions makes every member update this frame: the group has
                // potential targets, is moving or visible, has a member far from the centre, or is
                // selected. Visibility comes from Draw's screen projection. Otherwise roughly one
                // member is updated every 0.2 s.
                this.selectionGroupUpdateTimer -= 0.001f * ((float) this.game.time.ElapsedGameTime.TotalMilliseconds);
                if (this.PotentialTargets.Count > 0)
                {
                    this.selectionGroupUpdateTimer = 0f;
                }
                if (this.moving || this.visible)
                {
                    this.selectionGroupUpdateTimer = 0f;
                }
                if (this.hasUnitFarFromCenter)
                {
                    this.selectionGroupUpdateTimer = 0f;
                }
                if (this.isSelected)
                {
                    this.selectionGroupUpdateTimer = 0f;
                }
                if (this.selectionGroupUpdateTimer <= 0f)
                {
                    this.selectionObjects[i].Update(gameTime);
                    this.selectionGroupUpdateTimer = 0.2f;
                }
                // movable is restored only after the member has been updated, so the lock set for
                // parked members applies to exactly one member Update.
                if (!this.selectionObjects[i].movable)
                {
                    this.selectionObjects[i].movable = true;
                }
            }
            // With no members left, health is zeroed explicitly. The members' own health is no
            // longer summed.
            if (this.selectionObjects.Count == 0)
            {
                this.currentHealth = 0f;
            }
            // If even the nearest member is more than 2 * spacing (10000) from the anchor, the
            // anchor moves spacing units toward the members' centroid. This repeats each frame
            // until a member is close. With no members, nearestDistance stays -1 and nothing
            // moves, so there is no division by zero.
            Vector3 zero = Vector3.Zero;
            float nearestDistance = -1f;
            float mathVal = 0f;
            for (int j = 0; j < this.selectionObjects.Count; j++)
            {
                zero += this.selectionObjects[j].position;
                mathVal = Vector3.Distance(this.position, this.selectionObjects[j].position);
                if ((mathVal < nearestDistance) || (nearestDistance == -1f))
                {
                    nearestDistance = mathVal;
                }
            }
            if (nearestDistance > (this.spacing * 2f))
            {
                zero /= (float) this.selectionObjects.Count;
                Vector3 v = zero - this.position;
                v.Normalize();
                v *= this.spacing;
                this.position = v + this.position;
            }
            // The base Update runs after the members have been given their orders and updated.
            base.Update(gameTime);
            for (int k = 0; k < this.selectionObjects.Count; k++)
            {
                // Stationary non-fighter groups without orders mark every member as not moving.
                if (!this.moving && !this.isFighterGroup)
                {
                    if (this.moveOrders.Count == 0)
                    {
                        this.selectionObjects[k].moving = false;
                    }
                }
            }
        }

        /// <summary>
        /// Weapons belong to the members, so this only forwards the call to each of them.
        /// </summary>
        public override void DrawWeapons(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            for (int i = 0; i < this.selectionObjects.Count; i++)
            {
                this.selectionObjects[i].DrawWeapons(gameTime, graphicsDevice, View, Projection);
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // All group overlays draw with additive blending (SourceAlpha, One) and with depth
            // testing off. They brighten what is behind them rather than hiding it.
            DepthStencilState zs = new DepthStencilState();
            BlendState bStateOpaque = new BlendState();
            bStateOpaque.ColorSourceBlend = Blend.SourceAlpha;
            bStateOpaque.ColorDestinationBlend = Blend.One;
            bStateOpaque.AlphaSourceBlend = Blend.SourceAlpha;
            bStateOpaque.AlphaDestinationBlend = Blend.One;
            bStateOpaque.ColorBlendFunction = BlendFunction.Add;
            graphicsDevice.BlendState = bStateOpaque;
            zs = new DepthStencilState();
            zs = DepthStencilState.None;
            graphicsDevice.DepthStencilState = zs;
            Matrix[] boneTransforms = new Matrix[this.objectModel.Bones.Count];
            this.objectModel.CopyAbsoluteBoneTransformsTo(boneTransforms);
            foreach (ModelMesh mesh in this.objectModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    PlayerData data = new PlayerData();
                    data = this.game.level1.getPlayerData(this.owner);
                    // Owner colour bytes (0 to 255) are scaled by alpha / 128. Alpha grows with
                    // camera distance as 0.1 + distance / 1500000, capped at 0.75: at 600000
                    // units, alpha is 0.5 and a channel of 255 becomes about 1.0. The marker is
                    // faint near the camera and stronger far away.
                    effect.DiffuseColor = new Vector3((float) data.color.R, (float) data.color.G, (float) data.color.B);
                    effect.Alpha = 0.1f + (Vector3.Distance(this.position, this.game.cameraPosition) / 1500000f);
                    if (effect.Alpha > 0.75)
                    {
                        effect.Alpha = 0.75f;
                    }
                    effect.DiffuseColor *= effect.Alpha / 128f;
                    effect.World = ((boneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(this.size * 0.75f)) * Matrix.CreateFromYawPitchRoll(this.directionRadians.Y, this.directionRadians.X, this.directionRadians.Z)) * Matrix.CreateTranslation(new Vector3(this.position.X, this.position.Y, this.position.Z));
                    effect.View = View;
                    effect.Projection = Projection;
                    // Projecting the model origin decides visible. On screen, visible also keeps
                    // every member updating each frame in Update.
                    Vector3 screenPos = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, effect.World);
                    this.screenPosition.X = screenPos.X;
                    this.screenPosition.Y = screenPos.Y;
                    if ((((this.screenPosition.X > 0f) && (this.screenPosition.X < ((float) graphicsDevice.Viewport.Width))) && (this.screenPosition.Y > 0f)) && (this.screenPosition.Y < ((float) graphicsDevice.Viewport.Height)))
                    {
                        this.visible = true;
                    }
                    else
                    {
                        this.visible = false;
                    }
                }
                mesh.Draw();
            }
            // While selected, all member weapons are drawn and then a selection ring at 20 * size
            // * selectionSize, with alpha capped at 0.75.
            if (this.isSelected && this.isSelectable)
            {
                for (int j = 0; j < this.selectionObjects.Count; j++)
                {
                    for (int k = 0; k < this.selectionObjects[j].Weapons.Count; k++)
                    {
                        this.selectionObjects[j].Weapons[k].Draw(gameTime, graphicsDevice, View, Projection);
                    }
                }
            }
            if (this.isSelected && this.isSelectable)
            {
                bStateOpaque = new BlendState();
                bStateOpaque.ColorSourceBlend = Blend.SourceAlpha;
                bStateOpaque.ColorDestinationBlend = Blend.One;
                bStateOpaque.AlphaSourceBlend = Blend.SourceAlpha;
                bStateOpaque.AlphaDestinationBlend = Blend.One;
                bStateOpaque.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = bStateOpaque;
                zs = new DepthStencilState();
                zs = DepthStencilState.None;
                graphicsDevice.DepthStencilState = zs;
                foreach (ModelMesh mesh in this.game.selectionModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        PlayerData data = new PlayerData();
                        data = this.game.level1.getPlayerData(this.owner);
                        effect.DiffuseColor = new Vector3((float) data.color.R, (float) data.color.G, (float) data.color.B);
                        effect.Alpha = 1f;
                        if (effect.Alpha > 0.75)
                        {
                            effect.Alpha = 0.75f;
                        }
                        effect.DiffuseColor *= effect.Alpha / 128f;
                        effect.World = ((boneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale((20f * this.size) * this.selectionSize)) * Matrix.CreateFromYawPitchRoll(this.directionRadians.Y, this.directionRadians.X, this.directionRadians.Z)) * Matrix.CreateTranslation(new Vector3(this.position.X, this.position.Y, this.position.Z));
                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    mesh.Draw();
                }
            }
            float distanceToCamera = 0f;
            if (this.game != null)
            {
                distanceToCamera = Vector3.Distance(this.position, this.game.cameraPosition);
            }
            // Height cylinders show when the option is on and the group is selected. They also
            // show when it is farther than 500000 from the camera, selectable and not inside
            // another group. Unselected alpha is (distance - 250000) / 1000000 * 0.25, so at
            // 650000 it is 0.1, and it is capped at 0.35.
            if (this.game.displayObjectCylinders && ((this.isSelected && this.isSelectable) || (((distanceToCamera > 500000f) && this.isSelectable) && !this.isInGroup)))
            {
                bStateOpaque = new BlendState();
                bStateOpaque.ColorSourceBlend = Blend.SourceAlpha;
                bStateOpaque.ColorDestinationBlend = Blend.One;
                bStateOpaque.AlphaSourceBlend = Blend.SourceAlpha;
                bStateOpaque.AlphaDestinationBlend = Blend.One;
                bStateOpaque.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = bStateOpaque;
                zs = new DepthStencilState();
                zs = DepthStencilState.None;
                graphicsDevice.DepthStencilState = zs;
                foreach (ModelMesh mesh in this.game.selectionCylinderUp.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        PlayerData data = new PlayerData();
                        data = this.game.level1.getPlayerData(this.owner);
                        effect.DiffuseColor = new Vector3((float) data.color.R, (float) data.color.G, (float) data.color.B);
                        effect.Alpha = 1f;
                        if (!this.isSelected)
                        {
                            effect.Alpha = (distanceToCamera - 250000f) / 1000000f;
                            effect.Alpha *= 0.25f;
                        }
                        if (effect.Alpha > 0.35)
                        {
                            effect.Alpha = 0.35f;
                        }
                        effect.DiffuseColor *= effect.Alpha / 128f;
                        float scale = (10f * this.size) * this.selectionSize;
                        Vector3 effectScale = new Vector3(scale, scale, scale);
                        // The up cylinder's height scales with the gap to the top layer: 5 at Y =
                        // 0, shrinking to 0 at Y = layerSpacing.
                        effectScale.Y *= 5f * ((this.currentSystem.layerSpacing - this.position.Y) / this.currentSystem.layerSpacing);
                        effect.World = ((boneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(effectScale)) * Matrix.CreateRotationY(this.directionRadians.Y)) * Matrix.CreateTranslation(this.position);
                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    mesh.Draw();
                }
                foreach (ModelMesh mesh in this.game.selectionCylinderDown.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        PlayerData data = new PlayerData();
                        data = this.game.level1.getPlayerData(this.owner);
                        effect.DiffuseColor = new Vector3((float) data.color.R, (float) data.color.G, (float) data.color.B);
                        effect.Alpha = 1f;
                        if (!this.isSelected)
                        {
                            effect.Alpha = (distanceToCamera - 250000f) / 1000000f;
                            effect.Alpha *= 0.25f;
                        }
                        if (effect.Alpha > 0.35)
                        {
                            effect.Alpha = 0.35f;
                        }
                        effect.DiffuseColor *= effect.Alpha / 128f;
                        float scale = (10f * this.size) * this.selectionSize;
                        Vector3 effectScale = new Vector3(scale, scale, scale);
                        // The down cylinder mirrors the up one: 5 at Y = 0, shrinking to 0 at Y =
                        // -layerSpacing.
                        effectScale.Y *= 5f * ((this.position.Y - (-this.currentSystem.layerSpacing)) / this.currentSystem.layerSpacing);
                        effect.World = ((boneTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(effectScale)) * Matrix.CreateRotationY(this.directionRadians.Y)) * Matrix.CreateTranslation(this.position);
                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    mesh.Draw();
                }
            }
            // Members are drawn last, each as shields, then body, then glass, so they appear over
            // the additive group overlays.
            for (int i = 0; i < this.selectionObjects.Count; i++)
            {
                this.selectionObjects[i].DrawShields(gameTime, graphicsDevice, View, Projection);
                this.selectionObjects[i].Draw(gameTime, graphicsDevice, View, Projection);
                this.selectionObjects[i].DrawGlass(gameTime, graphicsDevice, View, Projection);
            }
        }
    }
}
