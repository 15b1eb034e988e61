/*
 * Advances one unit by one frame of game time. A single Update override runs its steps in a fixed
 * order and finishes with the base GameObject update. The order is: stance and order cleanup,
 * distance-based weapon visibility, shield regeneration and cosmetic timers, move-order upkeep and
 * movement, then weapon placement and turret aiming. After that comes a randomly timed periodic
 * block that issues defensive, return-home and aggressive orders and rescans targets, then
 * per-weapon full or simple updates, then production spending. The unit shares state through its
 * move-order list, its Weapons list, the attack timers and its owning selection group, whose
 * leader and members are read and written from here. Flags such as rotating and
 * hasUpdatedWeaponOnce are read before they are reset or set later in the same pass, so reordering
 * the steps changes behavior.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public partial class Unit : GameObject
    {
        /// <summary>
        /// This method updates the unit
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            //activates hold position stanced
            if (isProjectile == false)
            {
                // Non-combat units are pinned to holdPosition every frame, so any other stance
                // they are given is overwritten here. holdFire is the only stance they keep, and
                // projectiles are exempt from this rule.
                if (isNonCombat == true && unitStance != "holdFire")
                {
                    unitStance = "holdPosition";
                }
            }

            //clears move orders when selcting some objects
            if (isBuilding == true && movable == false && isSelectable == true && isProductionBuilding == false
                && isNonCombat == true && isBaseDefense == false && isSelected == true && moveOrders.Count > 0)
            {
                // Queued move orders are wiped only for a building that is immovable, selectable,
                // selected and non-combat, and is neither a production building nor a base
                // defense. This repeats every frame while the building stays selected.
                moveOrders.Clear();
            }

            // The visibility refresh runs for non-weapon objects, or weapon objects that are also
            // buildings, while simpleUnitUpdateTimer is at or below zero; this method only reads
            // that timer. Projectiles and group members skip the block because a group sets its
            // members' visibility flags itself.
            if ((isWeapon == false || isBuilding == true) && simpleUnitUpdateTimer <= 0)
            {
                if (isProjectile == false)
                {
                    if (isInGroup == false)
                    {
                        if (visible == true)
                        {
                            if (Weapons.Count > 0 || isGroup == true)
                            {
                                float unitDistance = Vector3.Distance(game.cameraPosition, position);

                                // Weapons show only when the camera is closer than the
                                // unitsViewSlider setting, and a slider value of 4000000 or more
                                // turns the distance cut off. With the slider at 50000, a unit
                                // 60000 away hides its weapons and one 40000 away shows them.
                                if (unitDistance < game.gameSettings.unitsViewSlider
                                    || game.gameSettings.unitsViewSlider >= 4000000)
                                {
                                    weaponsVisible = true;
                                }
                                else
                                {
                                    weaponsVisible = false;
                                }

                                // UpdateWeaponVisibility is called after weaponsVisible is
                                // assigned, so it acts on this frame's value rather than the
                                // previous one.
                                UpdateWeaponVisibility();

                                if (isGroup == true)
                                {
                                    // A group pushes its own visibility to every member: it sets
                                    // weaponsVisible and groupMemberVisible and refreshes each
                                    // member's weapons, since members skip this block themselves.
                                    groupObjetMembersVisible = weaponsVisible;
                                    for (int i = 0; i < selectionObjects.Count; i++ )
                                    {
                                        selectionObjects[i].weaponsVisible = weaponsVisible;
                                        selectionObjects[i].groupMemberVisible = weaponsVisible;
                                        selectionObjects[i].UpdateWeaponVisibility();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An invisible unit hides its weapons whatever the camera distance,
                            // and a group hides all of its members the same way.
                            weaponsVisible = false;
                            UpdateWeaponVisibility();

                            if (isGroup == true)
                            {
                                groupObjetMembersVisible = weaponsVisible;
                                for (int i = 0; i < selectionObjects.Count; i++)
                                {
                                    selectionObjects[i].weaponsVisible = weaponsVisible;
                                    selectionObjects[i].groupMemberVisible = weaponsVisible;
                                    selectionObjects[i].UpdateWeaponVisibility();
                                }
                            }
                        }
                        // This runs after both branches, so with hideUnitIcons on,
                        // groupObjetMembersVisible ends the frame true even if the group was just
                        // hidden above.
                        if (game.gameSettings.hideUnitIcons == true)
                        {
                            groupObjetMembersVisible = true;
                        }
                    }
                }
            }

            //do shield regen
            float shieldRegen = 0;
            // Shields regenerate only for non-group units with a positive maximum, and only once
            // shieldsAttackedTimer has run out. That timer is decremented further down, so
            // regeneration resumes on the frame after it reaches zero.
            if (maxShields > 0 && shieldsAttackedTimer <= 0 && isGroup == false)
            {
                // Regeneration per frame is elapsed ms / 10000 times (maxShields / 60 + 20) / 2,
                // then multiplied by 5. For maxShields 600 and a 16 ms frame: 0.0016 × (10 + 20) /
                // 2 = 0.024, times 5 = 0.12 shields, about 7.5 per second.
                shieldRegen = (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 10000) * 
                    (((1) * (maxShields / 60) + 20) / 2);

                shieldRegen = shieldRegen * 5;
                currentShields += shieldRegen;

                // Clamping after the add keeps currentShields from passing maxShields when the
                // last step overshoots.
                if (currentShields >= maxShields)
                {
                    currentShields = maxShields;
                }
            }

            //update pulse of a shielded fighter
            if (isShieldedFighter == true)
            {
                // The pulse advances by fighterShieldPulseRate per second: at a rate of 0.5 it
                // climbs 0.008 in a 16 ms frame and wraps after about two seconds. On wrapping it
                // restarts at 0 with a fresh random rate between 0.5 and 0.55, so fighters drift
                // out of step with each other.
                fighterShieldPulse += fighterShieldPulseRate * (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                if (fighterShieldPulse >= 1)
                {
                    fighterShieldPulse = 0f;
                    fighterShieldPulseRate = (float)(unitRand.NextDouble() * (0.05f) + (0.5f));
                }
            }

            // previousRotations is created lazily so the Count check below never sees null.
            if (previousRotations == null)
            {
                previousRotations = new List<float>();
            }

            // rotating still holds the previous frame's value here, because it is reset to false
            // further down before movement runs. The rotation history is dropped whenever the unit
            // was not both rotating and moving.
            if (rotating == false || moving == false)
            {
                if (previousRotations.Count > 0)
                {
                    previousRotations.Clear();
                }
            }

            //increases speed if commander is entering combat
            if (moveOrders.Count > 0)
            {
                // Only groups and group members take this path. If the first order targets an
                // enemy-owned object within maxRange, both acceleration factors are set to 0.01.
                // artilleryFrigate units and units with an active rotation order are excluded.
                if (isGroup || isInGroup)
                {
                    if (moveOrders[0].hasTarget == true)
                    {
                        // The result of FindObjectWithIndex is used as an index into
                        // game.ActiveObjects, and -1 is treated as not found; it is checked before
                        // any indexing.
                        int tempIndex = game.FindObjectWithIndex(moveOrders[0].targetID);
                        if (tempIndex != -1
                            && game.level1.getPlayersRelationship(game.ActiveObjects[tempIndex].owner, owner) == "enemies")
                        {
                            float tempDistance = Vector3.Distance(position, game.ActiveObjects[tempIndex].position);

                            if (tempDistance < maxRange && typeOfObject != "artilleryFrigate" 
                                && rotationOrderActive == false)
                            {
                                accelerationFactor = 0.01f;
                                turningAccelerationFactor = 0.01f;
                            }
                        }
                    }
                }
            }

            //removes move order targeting own ID
            if (moveOrders.Count > 0)
            {
                // A group or group member whose front order targets its own id drops that order.
                // Only the front order is checked, once per frame.
                if (isGroup || isInGroup)
                {
                    if (moveOrders[0].hasTarget && moveOrders[0].targetID == id)
                    {
                        moveOrders.RemoveAt(0);
                    }
                }
            }

            //levels the angle for cruisers
            if (typeOfObject == "cruiser1" || typeOfObject == "uCruiser1")
            {
                // Cruiser roll (directionRadians.Z) is eased back to level. A negative roll grows
                // by elapsed ms × turningSpeed each frame, and any positive value, including an
                // overshoot from that step, snaps to zero. With turningSpeed 0.001 and 16 ms
                // frames, a roll of -0.1 levels in about seven frames.
                float elapsedTime = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (directionRadians.Z < 0)
                {
                    directionRadians.Z += elapsedTime * turningSpeed;
                }

                if (directionRadians.Z > 0)
                {
                    directionRadians.Z = 0;
                }
            }

            //sets rally point when there are no move orders
            if (moveOrders.Count == 0)
            {
                // With no orders the rally point sits 10000 units along +X from the current
                // position, so it follows the unit until an order is queued.
                rallyPoint = position + new Vector3(10000f, 0f, 0f);
            }

            //updates production for units in production
            if (isProjectile == false)
            {
                if (isInGroup == false && isGroup == false)
                {
                    // Production advances only for standalone units; groups, group members and
                    // projectiles never call UpdateProductionFirst.
                    UpdateProductionFirst(gameTime);
                }
            }

            //removes destroyed objects
            for (int i = containedObjectIDs.Count - 1; i >= 0; i--)
            {
                // Contained ids are walked from the end so that RemoveAt never shifts entries not
                // yet checked. Any id that no longer maps to an active object is dropped.
                if (game.FindObjectWithIndex(containedObjectIDs[i]) == -1)
                {
                    containedObjectIDs.RemoveAt(i);
                }
            }

            //removes overheal
            if (currentHealth > maxHealth)
            {
                // Health above maxHealth is cut back each frame, so an overheal never lasts past
                // this point.
                currentHealth = maxHealth;
            }

            // The position is saved before any movement, so lastDistanceMoved later measures only
            // the distance moved during this frame's movement step.
            lastMovementPosition = position;

            //removes invalid move orders for AI controlled units
            //needed for instant target ability can be used
            if (movable == true && isDisabled == false)
            {
                // This applies to movable, enabled units not owned by "player" and not a
                // tradeShip. Player-issued orders targeting an allied object are dropped unless
                // that object is a fleetPortal or TDPortal. Orders whose target no longer exists
                // are left for the movement pass below, which removes them.
                if (owner != "player" && typeOfObject != "tradeShip")
                {
                    for (int i = 0; i < moveOrders.Count; i++)
                    {
                        if (moveOrders[i].isPlayerOrder == true && moveOrders[i].hasTarget == true)
                        {
                            int indexOfTargetShip = game.FindObjectWithIndex(moveOrders[i].targetID);
                            if (indexOfTargetShip != -1)
                            {
                                if (game.level1.getPlayersRelationship(game.ActiveObjects[indexOfTargetShip].owner, owner) == "allies")
                                {
                                    if (game.ActiveObjects[indexOfTargetShip].typeOfObject != "fleetPortal"
                                    && game.ActiveObjects[indexOfTargetShip].typeOfObject != "TDPortal")
                                    {
                                        moveOrders.RemoveAt(i);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //update movement
            rotating = false;
            if (movable == true && isDisabled == false)
            {
                // Only the first order with an armed targeting ability is considered each frame.
                // Once such an order is reached, whether in range or not, this flag goes false and
                // later orders wait for a following frame.
                bool isOkayToUseInstantTargetAbilityForMoveOrders = true;

                for (int i = 0; i < moveOrders.Count; i++)
                {
                    if (moveOrders[i].hasTarget == true)
                    {
                        int targetedUnitIndex = game.FindObjectWithIndex(moveOrders[i].targetID);
                        if (targetedUnitIndex != -1)
                        {
                            float tempDistanceFromTarget = Vector3.Distance(position,
                                game.ActiveObjects[targetedUnitIndex].position);

                            // Targeted orders chase their target. Beyond maxRange the destination
                            // tracks the target's current position. Within range, an enemy target
                            // pins the destination to the unit's own position so it stops closing
                            // in, while a non-enemy target leaves the destination unchanged.
                            if (tempDistanceFromTarget > maxRange)
                            {
                                moveOrders[i].destination = game.ActiveObjects[targetedUnitIndex].position;
                            }
                            else
                            {
                                if (game.level1.getPlayersRelationship(owner, game.ActiveObjects[targetedUnitIndex].owner)
                                    == "enemies")
                                {
                                    moveOrders[i].destination = position;
                                }
                            }

                            //activates target movement abilities for group members
                            if (moveOrders[i].targetingMoveAbilityActive == true)
                            {
                                if (isOkayToUseInstantTargetAbilityForMoveOrders == true)
                                {
                                    if (tempDistanceFromTarget < moveOrders[i].targetingMoveAbilityRange)
                                    {
                                        moveOrders[i].targetingMoveAbilityActive = false;
                                        // The ability flag is cleared before activation, so a
                                        // failed attempt is not retried. If an ability fires, the
                                        // order is removed only when other orders remain, so a
                                        // lone order stays as a plain chase order. If none fires,
                                        // every order still armed with an ability is purged from
                                        // the end of the list; this one survives because its flag
                                        // is already off.
                                        bool isTargetingMoveAbilityUsed = ActivateTargetableAbilities(moveOrders[i].targetID);
                                        if (isTargetingMoveAbilityUsed == true)
                                        {
                                            if (moveOrders.Count > 1)
                                            {
                                                moveOrders.RemoveAt(i);
                                            }

                                        }
                                        else
                                        {
                                            for (int j = moveOrders.Count - 1; j >= 0; j--)
                                            {
                                                if (moveOrders[j].targetingMoveAbilityActive == true)
                                                {
                                                    moveOrders.RemoveAt(j);
                                                }
                                            }
                                        }
                                    }
                                    isOkayToUseInstantTargetAbilityForMoveOrders = false;
                                }
                            }
                        }
                        else
                        {
                            // A targeted order whose target no longer exists is removed.
                            moveOrders.RemoveAt(i);
                        }
                    }
                    else
                    {
                        // Ground-targeted orders measure range to their stored destination rather
                        // than to an object.
                        float tempDistanceFromTarget = Vector3.Distance(position, moveOrders[i].destination);

                        //activates target movement abilities for group members
                        if (moveOrders[i].targetingMoveAbilityActive == true)
                        {
                            if (isOkayToUseInstantTargetAbilityForMoveOrders == true)
                            {
                                if (tempDistanceFromTarget < moveOrders[i].targetingMoveAbilityRange)
                                {
                                    moveOrders[i].targetingMoveAbilityActive = false;
                                    // A ground ability that fires removes its order and resets
                                    // destination to the current position, stopping travel toward
                                    // that point. A failure purges every order still armed with an
                                    // ability, as in the targeted case.
                                    bool isTargetingMoveAbilityUsed = ActivateGroundTargetableAbilities(moveOrders[i].destination);
                                    if (isTargetingMoveAbilityUsed == true)
                                    {
                                        if (moveOrders.Count > 0)
                                        {
                                            moveOrders.RemoveAt(i);
                                            destination = position;
                                        }
                                    }
                                    else
                                    {
                                        for (int j = moveOrders.Count - 1; j >= 0; j--)
                                        {
                                            if (moveOrders[j].targetingMoveAbilityActive == true)
                                            {
                                                moveOrders.RemoveAt(j);
                                            }
                                        }
                                    }
                                }
                                isOkayToUseInstantTargetAbilityForMoveOrders = false;
                            }
                        }
                    }
                }

                // A pending rotation order is served when the unit is stationary and is either not
                // a fighter group or is a shielded fighter; CommandCenter and CommandOutpost are
                // always served. For every other type, serving it sets isRotationOrderMoveOrder,
                // so MoveToDestination is skipped this frame.
                bool isRotationOrderMoveOrder = false;
                if (rotationOrderActive == true)
                {
                    if ((moving == false && (isFighterGroup == false
                        || isShieldedFighter == true)) ||
                        (typeOfObject == "CommandCenter" || typeOfObject == "CommandOutpost"))
                    {
                        RotateToRotationOrder(gameTime);
                        if (typeOfObject != "CommandCenter" && typeOfObject != "CommandOutpost")
                        {
                            isRotationOrderMoveOrder = true;
                        }
                    }
                }

                // BoundsCheckMoveOrder runs before the formation refill below, so on this frame it
                // sees the order list as it stands before that refill.
                BoundsCheckMoveOrder();

                // When the unit has no orders, one order is moved per frame from the front of
                // formationCheckMoveOrders into moveOrders.
                if (formationCheckMoveOrders.Count > 0 && moveOrders.Count == 0)
                {
                    moveOrders.Add(formationCheckMoveOrders[0]);
                    formationCheckMoveOrders.RemoveAt(0);
                }

                //removes extra or previous wait orders
                bool isOkayToSetWaitOrders = false;
                // Leading wait orders are dropped once a real order is queued behind them.
                // endingIndToRemove holds the index just before the first non-wait order: for
                // [wait, wait, move, wait] it is 1, so indices 1 then 0 are removed, leaving
                // [move, wait]. A list made only of wait orders is left untouched.
                bool isOkayToRemoveMO = false;
                int endingIndToRemove = 0;
                if (moveOrders.Count > 0)
                {
                    if (moveOrders[0].isWaitOrder == true)
                    {
                        isOkayToSetWaitOrders = true;
                        for (int i = 0; i < moveOrders.Count; i++)
                        {
                            if (moveOrders[i].isWaitOrder == false)
                            {
                                if (isOkayToRemoveMO == false)
                                {
                                    endingIndToRemove = i - 1;
                                }

                                isOkayToRemoveMO = true;
                            }
                        }
                    }
                }

                if (isOkayToSetWaitOrders == true)
                {
                    if (isOkayToRemoveMO == true && endingIndToRemove >= 0)
                    {
                        // Removing from endingIndToRemove down to 0 keeps the lower indices stable
                        // while the loop runs.
                        for (int i = endingIndToRemove; i >= 0; i--)
                        {
                            moveOrders.RemoveAt(i);
                        }
                    }
                }

                // Regular units move toward their destination unless a rotation order took this
                // frame. Projectiles use MoveToDestination when they have targets and are not
                // group members, or when the front order is a formation order; otherwise they use
                // MoveInDirectionOfDestination.
                if (isProjectile == false)
                {
                    if (isRotationOrderMoveOrder == false)
                    {
                        MoveToDestination(gameTime);
                    }
                }
                else
                {
                    bool isAFormationOrder = false;

                    if (moveOrders.Count > 0 && moveOrders[0].isFormationOrder == true)
                    {
                        isAFormationOrder = true;
                    }

                    if ((targetObjects.Count > 0 && isInGroup == false) || (isAFormationOrder == true))
                    {
                        MoveToDestination(gameTime);
                    }
                    else
                    {
                        MoveInDirectionOfDestination(gameTime);
                    }
                }

                // Measured against the position saved before movement. Immobile or disabled units
                // report 0, which later lets most of their weapons keep their last placement.
                lastDistanceMoved = Vector3.Distance(lastMovementPosition, position);

            }
            else
            {
                lastDistanceMoved = 0;
            }

            //update offsets of weapon positions
            weaponUpdateCounterT += (float)((game.time.ElapsedGameTime.TotalMilliseconds) / 1000);
            // weaponUpdateCounterT, accumulated just above in seconds from game.time, drives the
            // periodic block further down. This loop places each weapon in world space. A
            // non-leader group member skips a modelless weapon when the leader's weapon at the
            // same index is idle with a 360 degree cone. It also skips any modelless non-engine
            // weapon while the group has no potential targets. The leader's Weapons list is
            // indexed by i, so it must have at least as many entries as the member's.
            for (int i = 0; i < Weapons.Count; i++)
            {
                bool okayToUpdateWeapon = true;
                if (isInGroup == true && Weapons[i].isFiring == false)
                {
                    if (isLeader == false && Weapons[i].hasModel == false
                        && ownerSelectionGroup.selectionObjects.Count > leaderToFollow
                        && ownerSelectionGroup.selectionObjects[leaderToFollow].Weapons[i].isFiring == false
                        && ownerSelectionGroup.selectionObjects[leaderToFollow].Weapons[i].firingCone >= 360)
                    {
                        okayToUpdateWeapon = false;
                    }

                    if (Weapons[i].hasModel == false && Weapons[i].isEngine == false
                        && ownerSelectionGroup.PotentialTargets.Count == 0)
                    {
                        okayToUpdateWeapon = false;
                    }
                }

                // Pulled units, SCruiserShipyard and the very first update always reposition every
                // weapon, overriding the group skips above.
                if (isPulled == true)
                {
                    okayToUpdateWeapon = true;
                }

                if (typeOfObject == "SCruiserShipyard")
                {
                    okayToUpdateWeapon = true;
                }

                if (hasUpdatedWeaponOnce == false)
                {
                    okayToUpdateWeapon = true;
                }

                if (okayToUpdateWeapon == true)
                {
                    // okayToMaterializeWeapon is true only for non-building, non-projectile units
                    // that did not move this frame (not moving, or zero distance) and are not
                    // rotating, or took a zero rotation step. When it is true, most weapons skip
                    // the recompute below.
                    bool okayToMaterializeWeapon = false;
                    if (isBuilding == false && isProjectile == false)
                    {
                        if (moving == false || lastDistanceMoved == 0)
                        {
                            if (rotating == false || lastRotationStep == 0)
                            {
                                okayToMaterializeWeapon = true;
                            }
                            else
                            {
                                okayToMaterializeWeapon = false;
                            }
                        }
                        else
                        {
                            okayToMaterializeWeapon = false;
                        }
                    }
                    else
                    {
                        okayToMaterializeWeapon = false;
                    }

                    // Placement is recomputed on the first pass, and always for projectiles,
                    // pEngine weapons, pulled units, firing beams and SCruiserShipyard. Otherwise
                    // it is recomputed only while okayToMaterializeWeapon is false, and only for
                    // weapons that have a model, are engines or need a target, and are not fully
                    // transparent (drawTransparent with alpha 0). A parked ship therefore keeps
                    // its weapons' last placement.
                    if (Weapons[i].hasSetInitialMatricies == false
                        || isProjectile == true || Weapons[i].typeOfObject == "pEngine"
                        || isPulled || (Weapons[i].isBeam == true && Weapons[i].isFiring == true)
                        || (typeOfObject == "SCruiserShipyard") ||
                        (okayToMaterializeWeapon == false && (Weapons[i].hasModel == true
                        || Weapons[i].isEngine == true || Weapons[i].firesWithoutTarget == false)
                        && (Weapons[i].drawTransparent == false || Weapons[i].objectAlpla != 0f)))
                    {
                        // Each weapon starts at the unit's origin with the scaled relative offset,
                        // and that offset is used unrotated when the rotation below does not
                        // apply.
                        Weapons[i].position = position;
                        Weapons[i].worldPosition = position;
                        Weapons[i].transformedRelativePosition = Weapons[i].relativePosition * buildingScale;

                        if (isProjectile == false)
                        {
                            // The offset is rotated by hull yaw (Y), pitch (X) and roll (Z) only
                            // when it has an X or Z component, so a purely vertical offset stays
                            // unrotated. For relativePosition (10, 0, 0), buildingScale 2 and a
                            // yaw of π/2, the scaled (20, 0, 0) becomes about (0, 0, -20). Engines
                            // of invisible group members skip the rotation.
                            if (Weapons[i].relativePosition.X != 0
                                || Weapons[i].relativePosition.Z != 0)
                            {
                                if (Weapons[i].isEngine == false || visible == true || isInGroup == false)
                                {
                                    Matrix tempMat = Matrix.CreateFromYawPitchRoll(directionRadians.Y,
                                            directionRadians.X, directionRadians.Z);
                                    Weapons[i].transformedRelativePosition = Vector3.Transform(Weapons[i].relativePosition * buildingScale, tempMat);
                                }
                                
                            }
                        }

                        // warpOffset is added only to worldPosition, so the weapon's position
                        // stays at the unit origin while worldPosition carries both the offset and
                        // the shift. Copying directionRadians gives the aiming loop below the hull
                        // yaw to work from.
                        Weapons[i].worldPosition = position + Weapons[i].transformedRelativePosition + warpOffset;
                        Weapons[i].directionRadians = directionRadians;
                        // hasSetInitialMatricies marks the weapon as placed, which lets later
                        // frames skip this block while the unit stays still.
                        Weapons[i].hasSetInitialMatricies = true;
                    }
                }
            }

            //weapon model rotations
            for (int i = 0; i < Weapons.Count; i++)
            {
                // Aiming uses the same group skip rules as placement, plus low power, which stops
                // every weapon except on a reactor. The first pass, and visible weapons that fire
                // without a target, are always aimed.
                bool okayToUpdateWeapon = true;
                if (isInGroup == true && Weapons[i].isFiring == false)
                {
                    if (isLeader == false && Weapons[i].hasModel == false
                        && ownerSelectionGroup.selectionObjects.Count > leaderToFollow
                        && ownerSelectionGroup.selectionObjects[leaderToFollow].Weapons[i].isFiring == false
                        && ownerSelectionGroup.selectionObjects[leaderToFollow].Weapons[i].firingCone >= 360)
                    {
                        okayToUpdateWeapon = false;
                    }

                    if (Weapons[i].hasModel == false && Weapons[i].isEngine == false
                        && ownerSelectionGroup.PotentialTargets.Count == 0)
                    {
                        okayToUpdateWeapon = false;
                    }
                }

                if (lowPower == true && typeOfObject != "reactor")
                {
                    okayToUpdateWeapon = false;
                }

                if (hasUpdatedWeaponOnce == false)
                {
                    okayToUpdateWeapon = true;
                }

                if (visible == true && Weapons[i].firesWithoutTarget == true)
                {
                    okayToUpdateWeapon = true;
                }

                // refineryWeapon spin advances 2 radians per second on Z and wraps to 0 once it
                // reaches 2π, about 3.1 seconds per turn. It runs whether or not the weapon is
                // otherwise updated this frame.
                if (Weapons[i].typeOfObject == "refineryWeapon")
                {
                    if (Weapons[i].wSpin.Z < 2 * Math.PI)
                    {
                        Weapons[i].wSpin.Z += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 2;
                    }
                    else
                    {
                        Weapons[i].wSpin.Z = 0;
                    }
                }

                if (okayToUpdateWeapon == true && Weapons[i].hasModel == true)
                {
                    // Fully transparent weapons (drawTransparent with alpha 0) and weapons below
                    // 100 percent built are not aimed.
                    if (Weapons[i].drawTransparent == false || Weapons[i].objectAlpla != 0)
                    {
                        if (Weapons[i].percentBuilt >= 100)
                        {
                            Vector3 temp = Weapons[i].weaponDirection;
                            float angle = 0;
                            if (Weapons[i].canRotate == true)
                            {
                                // With a target, turret yaw comes from the vector pointing from
                                // the target to the weapon: Atan2(-Z, X) wrapped into [0, 2π),
                                // minus the hull yaw copied onto the weapon. For a weapon at the
                                // origin and a target at (0, 0, -10), the vector is (0, 0, 1) and
                                // Atan2(-1, 0) is -π/2, which wraps to 3π/2.
                                if (Weapons[i].weaponTarget != null)
                                {
                                    Vector3 tempDirection = Vector3.Subtract(Weapons[i].position,
                                        Weapons[i].weaponTarget.position);
                                    tempDirection.Normalize();
                                    Weapons[i].direction.Normalize();
                                    angle = (float)Math.Atan2(-tempDirection.Z,
                                            tempDirection.X);
                                    // The two while loops wrap the angle into [0, 2π) before the
                                    // hull yaw is subtracted, so the result always starts from the
                                    // same range.
                                    while (angle >= (2 * Math.PI))
                                    {
                                        angle -= (2 * MathHelper.Pi);
                                    }
                                    while (angle < 0)
                                    {
                                        angle += (2 * MathHelper.Pi);
                                    }
                                    Weapons[i].weapondDirectionRadians.Y = angle - Weapons[i].directionRadians.Y;
                                }
                                else //if facing forward
                                {
                                    // Without a target, a turret with a full 360 degree cone keeps
                                    // sweeping at weaponTurningSpeed radians per second unless it
                                    // is on low power; reactors always sweep. A limited-cone
                                    // turret instead takes its weaponDirection angle plus π/2,
                                    // with no hull yaw subtracted.
                                    if (Weapons[i].firingCone == 360)
                                    {
                                        if (Weapons[i].lowPower == false || typeOfObject == "reactor")
                                        {
                                            Weapons[i].weapondDirectionRadians.Y = Weapons[i].weapondDirectionRadians.Y + 
                                                (float)(Weapons[i].weaponTurningSpeed * (game.time.ElapsedGameTime.TotalMilliseconds / 1000));
                                        }
                                    }
                                    else
                                    {
                                        angle = (float)Math.Atan2(-temp.Z,
                                            temp.X);
                                        while (angle >= (2 * Math.PI))
                                        {
                                            angle -= (2 * MathHelper.Pi);
                                        }
                                        while (angle < 0)
                                        {
                                            angle += (2 * MathHelper.Pi);
                                        }
                                        Weapons[i].weapondDirectionRadians.Y = angle + (float)(Math.PI / 2);
                                    }
                                }
                            }
                            else
                            {
                                // A fixed weapon points along weaponDirection, using the same
                                // Atan2 wrap, offset by π minus the weapon's stored yaw.
                                Vector3 tempDirection = Weapons[i].weaponDirection;
                                tempDirection.Normalize();
                                Weapons[i].direction.Normalize();
                                angle = (float)Math.Atan2(-tempDirection.Z,
                                        tempDirection.X);
                                while (angle >= (2 * Math.PI))
                                {
                                    angle -= (2 * MathHelper.Pi);
                                }
                                while (angle < 0)
                                {
                                    angle += (2 * MathHelper.Pi);
                                }
                                Weapons[i].weapondDirectionRadians.Y = angle
                                - Weapons[i].directionRadians.Y + (float)(Math.PI);
                            }

                            // Fixed weapons then have pitch and roll zeroed and yaw set to the
                            // weaponDirection angle, minus the weapon's stored yaw, plus the
                            // hull's current yaw. This is the value left on the weapon for this
                            // frame.
                            if (Weapons[i].canRotate == false)
                            {
                                Weapons[i].weapondDirectionRadians = new Vector3(0, 0, 0);

                                Vector3 tempDirection = Weapons[i].weaponDirection;
                                tempDirection.Normalize();
                                Weapons[i].direction.Normalize();
                                angle = (float)Math.Atan2(-tempDirection.Z,
                                        tempDirection.X);
                                while (angle >= (2 * Math.PI))
                                {
                                    angle -= (2 * MathHelper.Pi);
                                }
                                while (angle < 0)
                                {
                                    angle += (2 * MathHelper.Pi);
                                }
                                Weapons[i].weapondDirectionRadians.Y = angle - Weapons[i].directionRadians.Y + directionRadians.Y;
                            }
                        }
                    }
                }
            }

            // updateCounterForUnit decides whether the periodic block below may run. It is set
            // when any weapon needs a target, for every group, and for a flagship carrying a
            // weapon module. A unit that is none of these, and whose weapons all fire without
            // targets, never rescans or takes automatic orders.
            bool updateCounterForUnit = false;
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].firesWithoutTarget == false)
                {
                    updateCounterForUnit = true;
                }
            }

            if (isGroup == true)
            {
                updateCounterForUnit = true;
            }

            if (typeOfObject == "flagship")
            {
                // The cast assumes every object typed "flagship" is a Flagship instance; any other
                // object with that type string makes the cast throw InvalidCastException.
                Flagship tempDS = (Flagship)this;

                for (int i = 0; i < tempDS.shipBuildingModules.Count; i++)
                {
                    if (tempDS.shipBuildingModules[i].isWeapon)
                    {
                        updateCounterForUnit = true;
                    }
                }
            }

            // The three attack timers count down in seconds and are clamped at zero. A
            // neighborAttackedTimer of 10 set on a neighbor below therefore lasts ten seconds of
            // game time.
            if (attackedTimer > 0)
            {
                attackedTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
            }
            if (attackedTimer < 0)
            {
                attackedTimer = 0;
            }

            if (neighborAttackedTimer > 0)
            {
                neighborAttackedTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
            }
            if (neighborAttackedTimer < 0)
            {
                neighborAttackedTimer = 0;
            }

            if (shieldsAttackedTimer > 0)
            {
                shieldsAttackedTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
            }
            if (shieldsAttackedTimer < 0)
            {
                shieldsAttackedTimer = 0;
            }

            // While a group has no potential targets, its members' counters are zeroed every
            // frame, so members never reach their own periodic block until the group finds
            // something.
            if (isGroup == true && PotentialTargets.Count == 0)
            {
                for (int gsO = 0; gsO < selectionObjects.Count; gsO++)
                {
                    selectionObjects[gsO].weaponUpdateCounterT = 0;
                }
            }

            // The periodic block runs once weaponUpdateCounterT passes a random threshold.
            // Random.Next excludes its upper bound, so the next threshold is 0.30 to 0.49 seconds
            // while targets are known and 0.50 to 0.79 seconds otherwise, which spreads the work
            // of many units across frames.
            if (weaponUpdateCounterT > weaponUpdateCounterTMax)
            {
                if (updateCounterForUnit == true)
                {
                    weaponUpdateCounterT = 0;

                    if (PotentialTargets.Count > 0)
                    {
                        weaponUpdateCounterTMax = unitRand.Next(30, 50) / 100f;
                    }
                    else
                    {
                        weaponUpdateCounterTMax = unitRand.Next(50, 80) / 100f;
                    }

                    //forces defensive unit with his back to the aggressor to return home
                    if (moveOrders.Count > 0 && moveOrders[0].isDefensiveAttack == true)
                    {
                        // A defensive attack at the front of the queue is abandoned once both
                        // attack timers have run out. While they still run, it is abandoned if the
                        // attacker is too far from home. distFromHome is the attacker's distance
                        // to the destination of the last return-home order in the queue, and the
                        // limit is twice the attacker's maxRange plus 175000. For range 50000 the
                        // limit is 275000, so an attacker 300000 from home is given up on.
                        float preferredEngagementRange = -1;
                        float distFromHome = -1;
                        // A vanished attacker resets attacker to -1. Both distances then stay -1,
                        // the far-away test (-1 > 174998) fails, and the order lasts until the
                        // timers expire.
                        int indexOfAttacker = game.FindObjectWithIndex(attacker);
                        if (indexOfAttacker == -1)
                        {
                            attacker = -1;
                        }

                        if (indexOfAttacker != -1)
                        {
                            for (int i = 0; i < moveOrders.Count; i++)
                            {
                                if (moveOrders[i].isReturnHome == true)
                                {
                                    distFromHome = Vector3.Distance(game.ActiveObjects[indexOfAttacker].position,
                                        moveOrders[i].destination);

                                    preferredEngagementRange = game.ActiveObjects[indexOfAttacker].maxRange;
                                }
                            }
                        }

                        if (attackedTimer <= 0 && neighborAttackedTimer <= 0)
                        {
                            moveOrders.RemoveAt(0);
                            attackedTimer = 0;
                            neighborAttackedTimer = 0;
                        }
                        else
                        {
                            if (distFromHome > preferredEngagementRange * 2 + 175000)
                            {
                                moveOrders.RemoveAt(0);
                                attackedTimer = 0;
                                neighborAttackedTimer = 0;
                            }
                        }
                    }

                    //forces returning right home after defending against attackers
                    if (moveOrders.Count > 0 && moveOrders[0].isReturnHome == true)
                    {
                        // A defensive, combat, movable unit heading home turns back when it is hit
                        // itself. It also turns back when a neighbor was hit, the attacker is
                        // known, and no non-combat potential target lies within maxRange.
                        // isPCNearby looks only at PotentialTargets flagged isNonCombat.
                        if (unitStance == "defensive" && isNonCombat == false && movable == true)
                        {
                            bool isPCNearby = false;
                            for (int i = 0; i < PotentialTargets.Count; i++)
                            {
                                if (PotentialTargets[i].isNonCombat)
                                {
                                    if (Vector3.Distance(position, PotentialTargets[i].position) <= maxRange)
                                    {
                                        isPCNearby = true;
                                    }
                                }
                            }

                            if (attackedTimer > 0 || (neighborAttackedTimer > 0 && attacker != -1
                                && !isPCNearby))
                            {
                                int indexOfAttacker = game.FindObjectWithIndex(attacker);
                                if (indexOfAttacker == -1)
                                {
                                    attacker = -1;
                                }

                                if (indexOfAttacker != -1)
                                {
                                    // The current home destination is saved before the return-home
                                    // order is removed, so the replacement pair can restore it.
                                    // The pair is an attack order aimed at the attacker's
                                    // position, then a new return-home order to the same home,
                                    // both appended after any orders still queued.
                                    Vector3 tempOldDest = moveOrders[0].destination;
                                    moveOrders.RemoveAt(0);

                                    MoveOrder tempMoveOrder = new MoveOrder();
                                    // Shielded fighters instead get a rotation-only order facing
                                    // the attacker, with their destination pinned to their own
                                    // position, and no return-home order.
                                    if (isShieldedFighter == true)
                                    {
                                        tempMoveOrder.hasRotationTarget = true;
                                        tempMoveOrder.isRotationOrderOnly = true;
                                        tempMoveOrder.rotationTarget = game.ActiveObjects[indexOfAttacker].position;
                                        tempMoveOrder.isDefensiveAttack = true;
                                        tempMoveOrder.destination = position;
                                    }
                                    else
                                    {
                                        tempMoveOrder.hasTarget = true;
                                        tempMoveOrder.targetID = attacker;
                                        tempMoveOrder.isDefensiveAttack = true;
                                        tempMoveOrder.destination = game.ActiveObjects[indexOfAttacker].position;
                                    }
                                    moveOrders.Add(tempMoveOrder);

                                    if (isShieldedFighter == false)
                                    {
                                        tempMoveOrder = new MoveOrder();
                                        tempMoveOrder.isReturnHome = true;
                                        tempMoveOrder.destination = tempOldDest;
                                        moveOrders.Add(tempMoveOrder);
                                    }

                                    // Nearby units are recruited if they are movable, in
                                    // aggressive or defensive stance, not a fleetPortal, within
                                    // 200000 and have both attack timers idle. Recruitment happens
                                    // only when they share this unit's owner and their own front
                                    // order is a return-home order; every other nearby unit is
                                    // left unchanged.
                                    for (int i = 0; i < nearbyObjects.Count; i++)
                                    {
                                        if (nearbyObjects[i].movable == true &&
                                        (nearbyObjects[i].unitStance == "aggressive"
                                        || nearbyObjects[i].unitStance == "defensive"))
                                        {
                                            if (nearbyObjects[i].typeOfObject != "fleetPortal"
                                                && Vector3.Distance(position, nearbyObjects[i].position) < 200000
                                                && nearbyObjects[i].attackedTimer <= 0
                                                && nearbyObjects[i].neighborAttackedTimer <= 0)
                                            {
                                                Vector3 tempOldDest2 = nearbyObjects[i].position;

                                                bool isToAddNewDest = true;
                                                if (nearbyObjects[i].moveOrders.Count > 0
                                                    && nearbyObjects[i].moveOrders[0].isReturnHome == true
                                                    && owner == nearbyObjects[i].owner)
                                                {
                                                    tempOldDest2 = nearbyObjects[i].moveOrders[0].destination;

                                                    nearbyObjects[i].moveOrders.RemoveAt(0);
                                                    isToAddNewDest = false;
                                                }

                                                if (isToAddNewDest == false && owner == nearbyObjects[i].owner)
                                                {
                                                    // A recruit gets a 10 second neighborAttackedTimer
                                                    // and this unit's attacker, which its own update
                                                    // then reads in the check above. Its new orders
                                                    // follow this unit's isShieldedFighter, not the
                                                    // recruit's, and its saved home is restored in its
                                                    // new return-home order.
                                                    nearbyObjects[i].neighborAttackedTimer = 10;
                                                    nearbyObjects[i].attacker = attacker;

                                                    tempMoveOrder = new MoveOrder();
                                                    if (isShieldedFighter == true)
                                                    {
                                                        tempMoveOrder.hasRotationTarget = true;
                                                        tempMoveOrder.isRotationOrderOnly = true;
                                                        tempMoveOrder.rotationTarget = game.ActiveObjects[indexOfAttacker].position;
                                                        tempMoveOrder.isDefensiveAttack = true;
                                                        tempMoveOrder.destination = position;
                                                    }
                                                    else
                                                    {
                                                        tempMoveOrder.hasTarget = true;
                                                        tempMoveOrder.targetID = attacker;
                                                        tempMoveOrder.isDefensiveAttack = true;
                                                        tempMoveOrder.destination = game.ActiveObjects[indexOfAttacker].position;
                                                    }
                                                    nearbyObjects[i].moveOrders.Add(tempMoveOrder);

                                                    if (isShieldedFighter == false)
                                                    {
                                                        tempMoveOrder = new MoveOrder();
                                                        tempMoveOrder.isReturnHome = true;
                                                        tempMoveOrder.destination = tempOldDest2;
                                                        nearbyObjects[i].moveOrders.Add(tempMoveOrder);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //forces creeping back to area
                    //forces defending allies if he is attacked
                    if (isInGroup == false && moveOrders.Count == 0 && isProjectile == false && isUnit == true)
                    {
                        // Only standalone, idle, non-projectile units take this path, and only if
                        // they have weapons, own selection objects or are a flagship, and are
                        // movable and combat capable.
                        if (Weapons.Count > 0 || selectionObjects.Count > 0 || typeOfObject == "flagship")
                        {
                            if (isNonCombat == false && movable == true)
                            {
                                int targetedObjectIndex = -1;
                                if (unitStance == "aggressive" && isShieldedFighter == false)
                                {
                                    // Aggressive units other than shielded fighters look up the
                                    // nearest enemy id. Defensive units and aggressive shielded
                                    // fighters instead react to being attacked.
                                    targetedObjectIndex = FindNearestEnemyObjectID();
                                }

                                if (unitStance == "defensive" || (unitStance == "aggressive" && isShieldedFighter == true))
                                {
                                    bool isPCNearby = false;
                                    for (int i = 0; i < PotentialTargets.Count; i++)
                                    {
                                        if (PotentialTargets[i].isNonCombat)
                                        {
                                            if (Vector3.Distance(position, PotentialTargets[i].position) <= maxRange)
                                            {
                                                isPCNearby = true;
                                            }
                                        }
                                    }

                                    if (attackedTimer > 0 || (neighborAttackedTimer > 0 && attacker != -1
                                        && !isPCNearby))
                                    {
                                        int indexOfAttacker = game.FindObjectWithIndex(attacker);
                                        if (indexOfAttacker == -1)
                                        {
                                            attacker = -1;
                                        }

                                        // The response is issued only against an enemy-owned
                                        // attacker, and only while the queue is still empty.
                                        // Unlike the return-home case, the new return-home order
                                        // points at the unit's current position, which becomes its
                                        // home. Nearby same-owner units already heading home are
                                        // recruited exactly as above.
                                        if (indexOfAttacker != -1 && moveOrders.Count == 0 &&
                                            game.level1.getPlayersRelationship(owner, game.ActiveObjects[indexOfAttacker].owner)
                                            == "enemies")
                                        {
                                            MoveOrder tempMoveOrder = new MoveOrder();
                                            if (isShieldedFighter == true)
                                            {
                                                tempMoveOrder.hasRotationTarget = true;
                                                tempMoveOrder.isRotationOrderOnly = true;
                                                tempMoveOrder.rotationTarget = game.ActiveObjects[indexOfAttacker].position;
                                                tempMoveOrder.isDefensiveAttack = true;
                                                tempMoveOrder.destination = position;
                                            }
                                            else
                                            {
                                                tempMoveOrder.hasTarget = true;
                                                tempMoveOrder.targetID = attacker;
                                                tempMoveOrder.isDefensiveAttack = true;
                                                tempMoveOrder.destination = game.ActiveObjects[indexOfAttacker].position;
                                            }
                                            moveOrders.Add(tempMoveOrder);

                                            if (isShieldedFighter == false)
                                            {
                                                tempMoveOrder = new MoveOrder();
                                                tempMoveOrder.isReturnHome = true;
                                                tempMoveOrder.destination = position;
                                                moveOrders.Add(tempMoveOrder);
                                            }

                                            for (int i = 0; i < nearbyObjects.Count; i++)
                                            {
                                                if (nearbyObjects[i].movable == true &&
                                                (nearbyObjects[i].unitStance == "aggressive"
                                                || nearbyObjects[i].unitStance == "defensive"))
                                                {
                                                    if (nearbyObjects[i].typeOfObject != "fleetPortal"
                                                        && Vector3.Distance(position, nearbyObjects[i].position) < 200000
                                                        && nearbyObjects[i].attackedTimer <= 0
                                                        && nearbyObjects[i].neighborAttackedTimer <= 0)
                                                    {
                                                        Vector3 tempOldDest = nearbyObjects[i].position;

                                                        bool isToAddNewDest = true;
                                                        if (nearbyObjects[i].moveOrders.Count > 0
                                                            && nearbyObjects[i].moveOrders[0].isReturnHome == true
                                                            && owner == nearbyObjects[i].owner)
                                                        {
                                                            tempOldDest = nearbyObjects[i].moveOrders[0].destination;

                                                            nearbyObjects[i].moveOrders.RemoveAt(0);
                                                            isToAddNewDest = false;
                                                        }

                                                        if (isToAddNewDest == false && owner == nearbyObjects[i].owner)
                                                        {
                                                            nearbyObjects[i].neighborAttackedTimer = 10;
                                                            nearbyObjects[i].attacker = attacker;

                                                            tempMoveOrder = new MoveOrder();
                                                            if (isShieldedFighter == true)
                                                            {
                                                                tempMoveOrder.hasRotationTarget = true;
                                                                tempMoveOrder.isRotationOrderOnly = true;
                                                                tempMoveOrder.rotationTarget = game.ActiveObjects[indexOfAttacker].position;
                                                                tempMoveOrder.isDefensiveAttack = true;
                                                                tempMoveOrder.destination = position;
                                                            }
                                                            else
                                                            {
                                                                tempMoveOrder.hasTarget = true;
                                                                tempMoveOrder.targetID = attacker;
                                                                tempMoveOrder.isDefensiveAttack = true;
                                                                tempMoveOrder.destination = game.ActiveObjects[indexOfAttacker].position;
                                                            }
                                                            nearbyObjects[i].moveOrders.Add(tempMoveOrder);

                                                            if (isShieldedFighter == false)
                                                            {
                                                                tempMoveOrder = new MoveOrder();
                                                                tempMoveOrder.isReturnHome = true;
                                                                tempMoveOrder.destination = tempOldDest;
                                                                nearbyObjects[i].moveOrders.Add(tempMoveOrder);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // FindNearestEnemyObjectID returns an id, which
                                // FindObjectWithIndex turns into an ActiveObjects index; the id
                                // itself is what goes into targetID.
                                if (targetedObjectIndex != -1)
                                {
                                    int actualTargetedObjectIndex =
                                    game.FindObjectWithIndex(targetedObjectIndex);

                                    if (actualTargetedObjectIndex != -1)
                                    {
                                        bool isTargetedInRadiusObject = false;

                                        // An aggressive unit engages only something within
                                        // sightRange that is not a fleetPortal and whose owner is
                                        // an enemy, and units typed "fleet" never add the order.
                                        // The order starts at the target's current position, and
                                        // the movement pass above keeps its destination updated
                                        // afterwards.
                                        if (unitStance == "aggressive" && 
                                            game.ActiveObjects[actualTargetedObjectIndex].typeOfObject != "fleetPortal"
                                            && Vector3.Distance(position, game.ActiveObjects[actualTargetedObjectIndex].position)
                                            <= sightRange)
                                        {
                                            isTargetedInRadiusObject = true;
                                        }

                                        if (isTargetedInRadiusObject == true)
                                        {
                                            bool isARealTarget = false;
                                            if (targetedObjectIndex != -1 &&
                                                game.level1.getPlayersRelationship(owner,
                                                game.ActiveObjects[actualTargetedObjectIndex].owner) == "enemies")
                                            {
                                                isARealTarget = true;
                                            }

                                            if (targetedObjectIndex != -1 && typeOfObject != "fleet")
                                            {
                                                if (isARealTarget == true && isInGroup == false)
                                                {
                                                    MoveOrder tempMoveOrder = new MoveOrder();
                                                    tempMoveOrder.destination = game.ActiveObjects[actualTargetedObjectIndex].position;
                                                    tempMoveOrder.hasTarget = true;
                                                    tempMoveOrder.targetID = targetedObjectIndex;
                                                    moveOrders.Add(tempMoveOrder);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Target scanning runs for combat units, and for non-combat units when any
                    // weapon can target friendlies. Standalone units and groups call
                    // ScanForTargets, and a group then hands its PotentialTargets list object to
                    // every member, so members share one list rather than holding copies. Group
                    // members call GroupScanForTargets instead.
                    bool doPotentialTargetScan = false;
                    for (int i = 0; i < Weapons.Count; i++)
                    {
                        if (Weapons[i].targetsFriendly == true)
                        {
                            doPotentialTargetScan = true;
                        }
                    }

                    if (isNonCombat == false || doPotentialTargetScan == true)
                    {
                        if (isInGroup == false)
                        {
                            ScanForTargets();

                            if (isGroup == true)
                            {
                                for (int i = 0; i < selectionObjects.Count; i++)
                                {
                                    selectionObjects[i].PotentialTargets = PotentialTargets;
                                }
                            }
                        }
                        else
                        {
                            GroupScanForTargets();
                        }
                    }
                }
            }

            // simpleWeaponUpdateTimer counts down in seconds. A full weapon Update resets it to
            // 0.2, and the conditions below zero it to demand a full update right away.
            simpleWeaponUpdateTimer -= (0.001f) * (float)game.time.ElapsedGameTime.TotalMilliseconds;

            for (int i = 0; i < Weapons.Count; i++)
            {
                if (PotentialTargets.Count > 0 || Weapons[i].firesWithoutTarget == true)
                {
                    // In holdFire stance, a fully built unit clears isFiring on each weapon that
                    // has potential targets or fires without a target. This happens every frame,
                    // before the weapon's own update runs.
                    if (percentBuilt >= 100 && unitStance == "holdFire")
                    {
                        Weapons[i].isFiring = false;
                    }
                }

                if (percentBuilt >= 100)
                {
                    bool okayToUpdateWeapon = true;
                    // Group members apply the leader-follow skip from above; a skipped engine
                    // loses its exhaust trails and a skipped beam loses its target. Standalone
                    // units skip weapons that are not firing and need a target while the unit is
                    // invisible, again clearing engine trails.
                    if (isInGroup == true && Weapons[i].isFiring == false)
                    {
                        if (isLeader == false && Weapons[i].hasModel == false
                            && ownerSelectionGroup.selectionObjects.Count > leaderToFollow
                            && ownerSelectionGroup.selectionObjects[leaderToFollow].Weapons[i].isFiring == false
                            && ownerSelectionGroup.selectionObjects[leaderToFollow].Weapons[i].firingCone >= 360)
                        {
                            okayToUpdateWeapon = false;
                        }

                        if (hasUpdatedWeaponOnce == false)
                        {
                            okayToUpdateWeapon = true;
                        }

                        if (okayToUpdateWeapon == false)
                        {
                            if (Weapons[i].isEngine == true && Weapons[i].exhaustTrails.Count > 0)
                            {
                                Weapons[i].exhaustTrails.Clear();
                            }
                        }

                        //clears weapon target for beams
                        if (okayToUpdateWeapon == false && Weapons[i].isBeam == true)
                        {
                            Weapons[i].weaponTarget = null;
                        }
                    }
                    else
                    {
                        if (visible == false && Weapons[i].isFiring == false && Weapons[i].firesWithoutTarget == false)
                        {
                            okayToUpdateWeapon = false;

                            if (okayToUpdateWeapon == false)
                            {
                                if (Weapons[i].isEngine == true && Weapons[i].exhaustTrails.Count > 0)
                                {
                                    Weapons[i].exhaustTrails.Clear();
                                }
                            }
                        }
                    }

                    // Each of the following forces a full update this frame by zeroing the shared
                    // timer: a firing weapon, known targets, queued production, projectiles, the
                    // listed special types, weapon objects, pulled units or group members,
                    // hasUnitFarFromCenter, a moving or visible owning group, a moving visible
                    // standalone unit, or a visible engine with trails.
                    if (Weapons[i].isFiring == true)
                    {
                        simpleWeaponUpdateTimer = 0;
                    }

                    if (PotentialTargets.Count > 0)
                    {
                        simpleWeaponUpdateTimer = 0;
                    }

                    if (buildQueue.Count > 0)
                    {
                        simpleWeaponUpdateTimer = 0;
                    }

                    if (buildingQueue.Count > 0)
                    {
                        simpleWeaponUpdateTimer = 0;
                    }

                    if (isProjectile == true)
                    {
                        simpleWeaponUpdateTimer = 0;
                    }

                    if (typeOfObject == "SSuperMissile")
                    {
                        simpleWeaponUpdateTimer = 0;
                    }

                    if (typeOfObject == "superLaser")
                    {
                        simpleWeaponUpdateTimer = 0;
                    }

                    if (typeOfObject == "repairBay")
                    {
                        simpleWeaponUpdateTimer = 0;
                    }

                    if (typeOfObject == "SCruiserShipyard")
                    {
                        simpleWeaponUpdateTimer = 0;
                    }

                    if (isWeapon == true)
                    {
                        simpleWeaponUpdateTimer = 0;
                    }

                    if (isPulled == true)
                    {
                        simpleWeaponUpdateTimer = 0;
                    }

                    if (groupMemberPulled == true)
                    {
                        simpleWeaponUpdateTimer = 0;
                    }

                    if (hasUnitFarFromCenter == true)
                    {
                        simpleWeaponUpdateTimer = 0;
                    }

                    if (isInGroup == true)
                    {
                        if (ownerSelectionGroup != null && (ownerSelectionGroup.moving || ownerSelectionGroup.visible))
                        {
                            simpleWeaponUpdateTimer = 0;
                        }
                    }
                    else
                    {
                        if (moving == true && visible == true)
                        {
                            simpleWeaponUpdateTimer = 0;
                        }
                    }

                    // A visible standalone unit's engine with exhaust trails always gets the full
                    // update.
                    if (visible == true && isInGroup == false)
                    {
                        if (Weapons[i].isEngine == true && Weapons[i].exhaustTrails.Count > 0)
                        {
                            simpleWeaponUpdateTimer = 0;
                            okayToUpdateWeapon = true;
                        }
                    }

                    // The timer is shared by all of the unit's weapons. After one weapon takes a
                    // full Update the timer becomes 0.2, so later weapons in the same frame get
                    // WeaponSimpleUpdate unless a condition above zeroes the timer again for them.
                    // timeSinceWeaponUpdate counts seconds since each weapon's last full update,
                    // and skipped weapons keep accumulating it with no update at all.
                    if (simpleWeaponUpdateTimer <= 0)
                    {
                        if (okayToUpdateWeapon == true)
                        {
                            Weapons[i].Update(gameTime);
                            simpleWeaponUpdateTimer = 0.2f;
                            Weapons[i].timeSinceWeaponUpdate = 0;
                        }
                        else
                        {
                            Weapons[i].timeSinceWeaponUpdate += (0.001f) * (float)game.time.ElapsedGameTime.TotalMilliseconds;
                        }
                    }
                    else
                    {
                        Weapons[i].timeSinceWeaponUpdate += (0.001f) * (float)game.time.ElapsedGameTime.TotalMilliseconds;

                        if (okayToUpdateWeapon == true)
                        {
                            Weapons[i].WeaponSimpleUpdate(gameTime);
                        }
                    }
                }
            }
            // Set only after every weapon loop above has run once, so the first-pass overrides
            // apply to exactly one frame.
            if (hasUpdatedWeaponOnce == false)
            {
                hasUpdatedWeaponOnce = true;
            }


            //update credits spent
            creditsSpentThisUpdate = 0;
            // Ore and influence spending are reset with credits each frame, so all three describe
            // only the current frame, including frames with nothing in production.
            oreSpentThisUpdate = 0;
            influencePointsSpentThisUpdate = 0;
            
            if (buildingQueue.Count > 0)
            {
                // While production is on hold nothing is charged, but the item stays at the front
                // of the queue.
                if (productionOnHold == false)
                {
                    // A queued item with zero credit cost and zero ore cost is paid in influence
                    // points instead.
                    bool isIPUnit = false;
                    if (buildingQueue[0].initialCostCredits == 0
                        && buildingQueue[0].initialCostOre == 0)
                    {
                        isIPUnit = true;
                    }

                    if (isIPUnit == false)
                    {
                        // Cost is charged gradually: each frame spends the fraction elapsed ms /
                        // (1000 × buildTime). For 300 credits over a 30 second build time, a 16 ms
                        // frame spends 300 × 16 / 30000 = 0.16 credits, which sums to 300 over 30
                        // seconds. A build time of 0 or less leaves the fraction at 1, charging
                        // the full cost every frame.
                        float elapsedTime = (float)(game.time.ElapsedGameTime.TotalMilliseconds);

                        float bQuotient = 1;
                        if (buildingQueue[0].buildTime > 0)
                        {
                            bQuotient = elapsedTime / (1000 * buildingQueue[0].buildTime);
                        }

                        creditsSpentThisUpdate = buildingQueue[0].initialCostCredits * bQuotient;
                        oreSpentThisUpdate = buildingQueue[0].initialCostOre * bQuotient;

                        // The spend is added to every player entry whose factionName equals this
                        // unit's owner.
                        for (int i = 0; i < game.level1.players.Count; i++)
                        {
                            if (game.level1.players[i].factionName == owner)
                            {
                                game.level1.players[i].currentCreditsSpent += creditsSpentThisUpdate;
                                game.level1.players[i].currentOreSpent += oreSpentThisUpdate;
                            }
                        }
                    }

                    if (isIPUnit == true)
                    {
                        float elapsedTime = (float)(game.time.ElapsedGameTime.TotalMilliseconds);

                        float bQuotient = 1;
                        if (buildingQueue[0].buildTime > 0)
                        {
                            bQuotient = elapsedTime / (1000 * buildingQueue[0].buildTime);
                        }

                        // Influence-point items use the same per-frame fraction applied to
                        // initialCostIP.
                        influencePointsSpentThisUpdate = buildingQueue[0].initialCostIP * bQuotient;

                        for (int i = 0; i < game.level1.players.Count; i++)
                        {
                            if (game.level1.players[i].factionName == owner)
                            {
                                game.level1.players[i].currentIPSpent += influencePointsSpentThisUpdate;
                            }
                        }
                    }
                }
            }
            else
            {
                // An empty building queue clears productionOnHold, so a hold never carries over to
                // the next item queued.
                productionOnHold = false;
            }

            // The base GameObject update runs last, after all of this unit's changes for the
            // frame.
            base.Update(gameTime);
        }

    }
}
