/*
 * Runs per-frame collision handling for a movable, collidable unit and picks a push response for
 * each overlap. About twice a second it refreshes a neighbour list from the system's object grid;
 * command centers also search around each building module. It runs the shared collision detector
 * on that list and records each hit on both objects, so a pair is handled only once. Hits are
 * processed nearest first and sorted into cases by owner, move state, buffs, time in level,
 * heading angle and push strength. Ignore ids on each unit's first move order let linked units
 * pass through each other, and the ignore helpers keep those lists in step and follow them
 * transitively for formation offsets.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
	public partial class Unit:GameObject
	{
		/// <summary>
		/// Every frame it clears collidedObjects and nearbyObjectsSorted and walks the response
		/// cases. The grid search and the main narrow-phase test run only on ticks when the timer
		/// passes updateCounterTMax. Between ticks nearbyObjects keeps its last contents for the
		/// ram-damage pass, and a command center keeps testing its stored module neighbours. A unit
		/// that is not both movable and collidable only advances the timer.
		/// </summary>
		public override void UpdateCollisions(AdjustedGameTime gameTime)
		{
            // Elapsed milliseconds from game.time are converted to seconds, so at 60 frames per
            // second about 0.0167 is added per frame.
            updateCounterT += (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000.0);

            if (movable && collidable)
            {
                // Stays false on frames between search ticks, which limits the main narrow-phase
                // test to the frames that also refresh the neighbour list.
                bool doCollisionUpdate = false;
                if (updateCounterT > updateCounterTMax)
                {
                    doCollisionUpdate = true;

                    //find all game objects that are within a certain distance of this one.
                    float rangeToCheck = 200f * 1000f;
                    // The default search box reaches 200,000 units from the position along each
                    // axis. A command center instead uses its farthest module's distance plus
                    // 100,000, so a module 50,000 away gives 150,000. With no modules, or all
                    // modules at the center, the maximum stays 0 and the default is kept.
                    if (typeOfObject == "CommandCenter")
                    {
                        CommandCenter thisCommandCenter = (CommandCenter)this;
                        float maxDistFromCenter = 0f;
                        for (int i = 0; i < thisCommandCenter.buildingModules.Count; i++)
                        {
                            float dist = Vector3.Distance(thisCommandCenter.position, thisCommandCenter.buildingModules[i].position);
                            if (dist > maxDistFromCenter)
                            {
                                maxDistFromCenter = dist;
                            }
                        }
                        if (maxDistFromCenter > 0f)
                        {
                            rangeToCheck = maxDistFromCenter + 100f * 1000f;
                        }
                    }
                    // The region is an axis-aligned cube with half-width rangeToCheck centred on
                    // the unit, so along diagonals it reaches farther than rangeToCheck.
                    BoundingBox searchBounds = new BoundingBox(position - new Vector3(rangeToCheck, rangeToCheck, rangeToCheck),
                                                            position + new Vector3(rangeToCheck, rangeToCheck, rangeToCheck));

                    // Restarting the timer here means the next search waits a full new interval,
                    // however late this frame was.
                    updateCounterT = 0f;
                    // Random.Next excludes its upper bound, so the next interval is 0.40 to 0.59
                    // seconds. The jitter keeps units created together from all searching on the
                    // same frame.
                    updateCounterTMax = (float)(unitRand.Next(40, 60)) / 100f;
                    // For a unit in a group this clear is the only change made to its list here.
                    // For other units the list is replaced by the grid result just below.
                    if (nearbyObjects == null)
                    {
                        nearbyObjects = new List<GameObject>();
                    }
                    else
                    {
                        nearbyObjects.Clear();
                    }
                    // A unit that is in a group gets no grid query of its own. A group unit
                    // (isGroup) replaces each member's list with its own list reference, at the
                    // assignment below.
                    if (!isInGroup)
                    {
                        // The grid returns a fresh list. The unit lies inside its own box, so
                        // every entry with its id is removed. The loop runs backwards so RemoveAt
                        // does not skip the element that shifts into index i.
                        nearbyObjects = currentSystem.objectGrid.FindObjectsInRange(searchBounds);
                        for (int i = nearbyObjects.Count - 1; i >= 0; i--)
                        {
                            if (nearbyObjects[i].id == this.id)
                            {
                                nearbyObjects.RemoveAt(i);
                            }
                        }
                    }

                    // Members receive the same List object, not a copy, so a change made through
                    // any member's nearbyObjects is seen by the group and by every other member.
                    if (isGroup)
                    {
                        for (int i = 0; i < selectionObjects.Count; i++)
                        {
                            selectionObjects[i].nearbyObjects = nearbyObjects;
                        }
                    }

                    // nearbyCCModuleObjects is rebuilt only on search ticks and reused every frame
                    // by the module test further down. After each module's query, every entry with
                    // that module's id is stripped from the accumulated list. The command center's
                    // own id is stripped once all queries are done.
                    if (typeOfObject == "CommandCenter")
                    {
                        nearbyCCModuleObjects = new List<GameObject>();
                        CommandCenter thisCommandCenter = (CommandCenter)this;
                        for (int i = 0; i < thisCommandCenter.buildingModules.Count; i++)
                        {
                            BoundingBox moduleSearchBounds = new BoundingBox(thisCommandCenter.buildingModules[i].position - new Vector3(rangeToCheck, rangeToCheck, rangeToCheck),
                                                                                   position + new Vector3(rangeToCheck, rangeToCheck, rangeToCheck));
                            nearbyCCModuleObjects.AddRange(currentSystem.objectGrid.FindObjectsInRange(moduleSearchBounds));
                            for (int j = nearbyCCModuleObjects.Count - 1; j >= 0; j--)
                            {
                                if (nearbyCCModuleObjects[j].id == thisCommandCenter.buildingModules[i].id)
                                {
                                    nearbyCCModuleObjects.RemoveAt(j);
                                }
                            }
                        }
                        for (int j = nearbyCCModuleObjects.Count - 1; j >= 0; j--)
                        {
                            if (nearbyCCModuleObjects[j].id == this.id)
                            {
                                nearbyCCModuleObjects.RemoveAt(j);
                            }
                        }
                    }
                }
                // Both lists are reused when they already exist and hold only this frame's
                // results. The search-tick branch above has already run, so a tick's neighbours
                // are in place before the tests below.
                if (collidedObjects == null)
                {
                    collidedObjects = new List<GameObject>();
                }
                else
                {
                    collidedObjects.Clear();
                }
                if (nearbyObjectsSorted == null)
                {
                    nearbyObjectsSorted = new List<GameObject>();
                }
                else
                {
                    nearbyObjectsSorted.Clear();
                }
                // Only on search ticks. A pair is skipped when either side already lists the
                // other's id in collidedObjectIDs. On a hit both ids are recorded, so when the
                // neighbour runs its own update while those entries remain, it finds this unit's
                // id and does not test the pair again. Between ticks no ordinary neighbour reaches
                // collidedObjects, so non-command-center units respond only on ticks.
                if (doCollisionUpdate)
                {
                    for (int i = 0; i < nearbyObjects.Count; i++)
                    {
                        bool alreadyCollided = false;
                        // Two passes: this unit's record of ids it has hit, then the neighbour's
                        // record. Either one is enough to mark the pair as already handled.
                        for (int j = 0; j < collidedObjectIDs.Count; j++)
                        {
                            if (nearbyObjects[i].id == collidedObjectIDs[j])
                            {
                                alreadyCollided = true;
                            }
                        }
                        for (int j = 0; j < nearbyObjects[i].collidedObjectIDs.Count; j++)
                        {
                            if (id == nearbyObjects[i].collidedObjectIDs[j])
                            {
                                alreadyCollided = true;
                            }
                        }
                        if (alreadyCollided == false)
                        {
                            // CollidesWith takes the neighbour first and this unit second. Hits
                            // are collected unordered here and sorted by distance below.
                            if (game.collisionDetector.CollidesWith(nearbyObjects[i], this))
                            {
                                collidedObjectIDs.Add(nearbyObjects[i].id);
                                nearbyObjects[i].collidedObjectIDs.Add(id);
                                if (nearbyObjects[i].id != this.id)
                                {
                                    nearbyObjectsSorted.Add(nearbyObjects[i]);
                                }
                            }
                        }
                    }
                }

                // The module test runs every frame whenever a stored list exists. It tests each
                // stored neighbour against each building module with CollidesWithCC, and a hit is
                // recorded on both objects just as in the ordinary test. An object found by
                // several module queries appears more than once. Once one copy has collided, later
                // copies are skipped by the collidedObjectIDs check.
                if (typeOfObject == "CommandCenter" && nearbyCCModuleObjects != null)
                {
                    CommandCenter thisCommandCenter = (CommandCenter)this;
                    for (int i = 0; i < nearbyCCModuleObjects.Count; i++)
                    {
                        bool alreadyCollided = false;
                        for (int j = 0; j < collidedObjectIDs.Count; j++)
                        {
                            if (nearbyCCModuleObjects[i].id == collidedObjectIDs[j])
                            {
                                alreadyCollided = true;
                            }
                        }
                        for (int j = 0; j < nearbyCCModuleObjects[i].collidedObjectIDs.Count; j++)
                        {
                            if (id == nearbyCCModuleObjects[i].collidedObjectIDs[j])
                            {
                                alreadyCollided = true;
                            }
                        }
                        // The inner k loop turns doCollisions off when the neighbour is itself one
                        // of this command center's modules. As a result, the center's own modules
                        // never enter its hit list.
                        for (int j = 0; j < thisCommandCenter.buildingModules.Count; j++)
                        {
                            bool doCollisions = true;
                            for (int k = 0; k < thisCommandCenter.buildingModules.Count; k++)
                            {
                                if (thisCommandCenter.buildingModules[k].id == nearbyCCModuleObjects[i].id)
                                {
                                    doCollisions = false;
                                }
                            }
                            if (alreadyCollided == false)
                            {
                                if (doCollisions)
                                {
                                    if (game.collisionDetector.CollidesWithCC(nearbyCCModuleObjects[i], thisCommandCenter.buildingModules[j]))
                                    {
                                        collidedObjectIDs.Add(nearbyCCModuleObjects[i].id);
                                        nearbyCCModuleObjects[i].collidedObjectIDs.Add(id);
                                        if (nearbyCCModuleObjects[i].id != this.id)
                                        {
                                            nearbyObjectsSorted.Add(nearbyCCModuleObjects[i]);
                                        }
                                    }
                                }
                            }
                        }
                    }


                }

                // Created fresh each frame for command centers. It receives a module only in an
                // iteration where that module, not the center, is nearest to the object picked, so
                // it need not line up entry for entry with collidedObjects. A non-null list is
                // also what the response code checks, on this or another object, before choosing
                // MoveCommandCenterAway.
                if (typeOfObject == "CommandCenter")
                {
                    collidedCCModuleObjects = new List<GameObject>();
                }
                // Sorts hits by repeated extraction. Each pass finds the entry nearest this unit,
                // moves it to collidedObjects and removes it, so collidedObjects ends in
                // increasing distance. Hits at 300, 100 and 200 units are handled as 100, 200,
                // then 300. The -1 marks "no candidate yet", since real distances are never
                // negative.
                while (nearbyObjectsSorted.Count > 0)
                {
                    float smallestDist = -1f;
                    float currentDist = -1f;
                    int objectIndex = 0;
                    for (int k = 0; k < nearbyObjectsSorted.Count; k++)
                    {
                        currentDist = Vector3.Distance(position, nearbyObjectsSorted[k].position);
                        if (currentDist < smallestDist || smallestDist == -1f)
                        {
                            smallestDist = currentDist;
                            objectIndex = k;
                        }
                    }
                    //if we are command center, we also need to check distance between all of our modules and closest game object to find out if the closest object we found to the command center
                    //is actually closest to one of our modules.

                    //this is kinda clunky and janky
                    bool foundCloserModuleObject = false;
                    GameObject closestModuleObject = null;
                    // smallestDist still holds the center's best distance, so a module wins only
                    // if it is strictly nearer to some entry. In that case objectIndex switches to
                    // that entry, which may differ from the one nearest the center.
                    if (typeOfObject == "CommandCenter")
                    {
                        closestModuleObject = null;
                        CommandCenter thisCommandCenter = (CommandCenter)this;
                        for (int j = 0; j < thisCommandCenter.buildingModules.Count; j++)
                        {
                            for (int i = 0; i < nearbyObjectsSorted.Count; i++)
                            {
                                currentDist = Vector3.Distance(thisCommandCenter.buildingModules[j].position, nearbyObjectsSorted[i].position);
                                if (currentDist < smallestDist || smallestDist == -1f)
                                {
                                    smallestDist = currentDist;
                                    objectIndex = i;
                                    foundCloserModuleObject = true;
                                    closestModuleObject = thisCommandCenter.buildingModules[j];
                                }
                            }
                        }
                        if (foundCloserModuleObject)
                        {
                            collidedCCModuleObjects.Add(closestModuleObject);
                        }
                    }
                    // Extracting exactly one entry per pass keeps the loop finite: it runs once
                    // per hit, and the list is empty afterwards.
                    collidedObjects.Add(nearbyObjectsSorted[objectIndex]);
                    nearbyObjectsSorted.RemoveAt(objectIndex);
                }
				Vector3 groupPosition = position;
                if (isGroup && selectionObjects.Count > 0)
                {
                    groupPosition = new Vector3(0f, 0f, 0f);
                    for (int i = 0; i < selectionObjects.Count; i++)
                    {
                        groupPosition += selectionObjects[i].position;
                    }
                    groupPosition /= (float)selectionObjects.Count;
                }
                // A "ramDamage" buff makes this unit test every collidable neighbour every frame,
                // whether or not the pair was already recorded in collidedObjectIDs.
                bool hasRamBuff = false;
                for (int j = 0; j < buffs.Count; j++)
                {
                    if (buffs[j].type == "ramDamage")
                    {
                        hasRamBuff = true;
                    }
                }
                if (hasRamBuff)
                {
                    // Uses the last neighbour list even on frames that are not search ticks, so
                    // ram contact is checked every frame against slightly stale neighbours.
                    for (int i = nearbyObjects.Count - 1; i >= 0; i--)
                    {
                        if (nearbyObjects[i].collidable)
                        {
                            // ignoresExemptions is a flag on the shared detector. It is set only
                            // around this one call and reset straight after; if left set, every
                            // later CollidesWith call by any unit would run with it on.
                            game.collisionDetector.ignoresExemptions = true;
                            // The relationship string must be exactly "enemies"; any other value
                            // means no ram damage.
                            if (game.collisionDetector.CollidesWith(nearbyObjects[i], this) && game.level1.getPlayersRelationship(owner, nearbyObjects[i].owner) == "enemies")
                            {
                                ApplyRamDamage(this, nearbyObjects[i]);
                            }
                            game.collisionDetector.ignoresExemptions = false;
                        }
                    }
                }


                if (collidedObjects.Count > 0)
				{
					for (int i = 0; i < collidedObjects.Count; i++)
					{
                        
                        bool playersAreEnemies = false;
                        if (game.level1.getPlayersRelationship(owner, collidedObjects[i].owner) == "enemies") {playersAreEnemies = true;}

                        // ignoreMyself is set when the hit's id is in this unit's first move
                        // order's ignore list, or in the ignore list of any of that order's
                        // intermediate orders. Ignored pairs get no push response.
                        bool ignoreMyself = false;
                        if (moveOrders.Count > 0)
                        {
							for (int j = 0; j < moveOrders[0].intermediateMoveOrders.Count; j++) {for (int k = 0; k < moveOrders[0].intermediateMoveOrders[j].ignoreIDs.Count; k++) {if (moveOrders[0].intermediateMoveOrders[j].ignoreIDs[k] == collidedObjects[i].id) {ignoreMyself=true;}}}
							for (int j = 0; j < moveOrders[0].ignoreIDs.Count; j++) if (moveOrders[0].ignoreIDs[j] == collidedObjects[i].id) {ignoreMyself=true;}
						}
                        // Same-owner pairs whose centres are closer than 0.85 times their summed
                        // model radii get a pass-through check. Radii of 100 and 60 give 136, so
                        // centres closer than 136 qualify.
                        if (owner == collidedObjects[i].owner)
                        {
                            if (Vector3.Distance(position, collidedObjects[i].position) < (modelRadius + collidedObjects[i].modelRadius) * .85f)
                            {
                                //first look at special cases - moving away from me + away from command ship = command ship needs to get outta the way.
                                Vector3 rawDestinationDirection = destination - position;
                                // The first move order's destination takes precedence over the
                                // destination field when an order exists.
                                if (moveOrders.Count > 0)
                                {
                                    rawDestinationDirection = moveOrders[0].destination - position;
                                }
                                float destDist = rawDestinationDirection.Length();
                                rawDestinationDirection.Normalize();

                                Vector3 rawOtherPositionDirection = collidedObjects[i].position - position;
                                float otherDist = rawOtherPositionDirection.Length();
                                rawOtherPositionDirection.Normalize();

                                // A dot product above 0.7 means the other object lies within about
                                // 45.6 degrees of this unit's way ahead. The other must also be
                                // nearer than the destination, and the destination within 150,000
                                // units. If so, both units add each other's ids, and both first
                                // orders lose their intermediate and offset orders.
                                float dotMove = Vector3.Dot(rawDestinationDirection, rawOtherPositionDirection);
                                if (dotMove > .7f && destDist > otherDist && destDist < 150f * 1000f)
                                {
                                    ignoreMyself = true;
                                    // AddIgnoreID changes nothing on a unit with no move orders.
                                    // The pass-through then relies on ignoreMyself for this frame
                                    // only.
                                    AddIgnoreID(this, collidedObjects[i].id);
                                    AddIgnoreID(collidedObjects[i], this.id);
                                    //cancel out destination.
                                    if (moveOrders.Count > 0)
                                    {
        							    moveOrders[0].intermediateMoveOrders.Clear();
                                        moveOrders[0].offsetMoveOrders.Clear();
                                    }
                                    if (collidedObjects[i].moveOrders.Count > 0)
                                    {
        							    collidedObjects[i].moveOrders[0].intermediateMoveOrders.Clear();
                                        collidedObjects[i].moveOrders[0].offsetMoveOrders.Clear();
                                    }
                                }

                                // Mirror test from the other unit's side, using its destination
                                // and the direction from it toward this unit. Either unit heading
                                // through the other is enough to make the pair pass through.
                                Vector3 rawOtherDestinationDirection = collidedObjects[i].destination - collidedObjects[i].position;
                                if (collidedObjects[i].moveOrders.Count > 0)
                                {
                                    rawOtherDestinationDirection = collidedObjects[i].moveOrders[0].destination - collidedObjects[i].position;
                                }
                                float destOtherDist = rawOtherDestinationDirection.Length();
                                rawOtherDestinationDirection.Normalize();

                                Vector3 rawPositionDirection = position - collidedObjects[i].position;
                                float otherObjectDist = rawPositionDirection.Length();
                                rawPositionDirection.Normalize();

                                float dotOtherMove = Vector3.Dot(rawOtherDestinationDirection, rawPositionDirection);
                                if (dotOtherMove > .7f && destOtherDist > otherObjectDist && destOtherDist < 150f * 1000f)
                                {
                                    ignoreMyself = true;
                                    AddIgnoreID(this, collidedObjects[i].id);
                                    AddIgnoreID(collidedObjects[i], this.id);
                                    //cancel out destination.
                                    if (moveOrders.Count > 0)
                                    {
        							    moveOrders[0].intermediateMoveOrders.Clear();
                                        moveOrders[0].offsetMoveOrders.Clear();
                                    }
                                    if (collidedObjects[i].moveOrders.Count > 0)
                                    {
        							    collidedObjects[i].moveOrders[0].intermediateMoveOrders.Clear();
                                        collidedObjects[i].moveOrders[0].offsetMoveOrders.Clear();
                                    }
                                }
                            }
                        }
                        if (ignoreMyself == false)
                        {
							collidedThisUpdate = true;
                            // A unit counts as moving only with a player-issued first order. An
                            // order whose target is still found by FindObjectWithIndex and lies
                            // within maxRange does not count as moving. No orders, or a non-player
                            // order, also means not moving.
                            bool myselfMoving = true;
                            bool collidedObjectMoving = true;
                            // angle compares the two units' headings, or one unit's heading with
                            // the direction between them. It is 0 when neither unit has a move
                            // order.
                            float angle = this.FindAngleBetweenDirections(this, collidedObjects[i]);
                            bool myselfIsImportant = false;
                            // A unit less than 5 seconds into the level is "important". When a
                            // command ship or shipyard overlaps such a unit, the newcomer is
                            // passed first to MoveSingleUnitAway, and continue skips the rest of
                            // that pair's handling.
                            if (timeInLevel < 5f)
                            {
                                myselfIsImportant = true;
                            }
                            bool collidedObjectIsImportant = false;
                            if (collidedObjects[i].timeInLevel < 5f)
                            {
                                collidedObjectIsImportant = true;
                            }

                            //Can we determine if either units are moving or not?
                            if (moveOrders.Count == 0)
                            {
                                myselfMoving = false;
                            }
                            else if (moveOrders[0].isPlayerOrder == false)
                            {
                                myselfMoving = false;
                            }
                            else if (moveOrders[0].hasTarget == true)
                            {
                                // A target no longer found (index -1) leaves the unit counted as
                                // moving.
                                int index = game.FindObjectWithIndex(moveOrders[0].targetID);
                                if (index != -1)
                                {
                                    float targetDist = Vector3.Distance(position, game.ActiveObjects[index].position);
                                    if (targetDist < maxRange)
                                    {
                                        myselfMoving = false;
                                    }
                                }
                            }
                            if (collidedObjects[i].moveOrders.Count == 0)
                            {
                                collidedObjectMoving = false;
                            }
                            else if (collidedObjects[i].moveOrders[0].isPlayerOrder == false)
                            {
                                collidedObjectMoving = false;
                            }
                            else if (collidedObjects[i].moveOrders[0].hasTarget == true)
                            {
                                int index = game.FindObjectWithIndex(collidedObjects[i].moveOrders[0].targetID);
                                if (index != -1)
                                {
                                    float targetDist = Vector3.Distance(collidedObjects[i].position, game.ActiveObjects[index].position);
                                    if (targetDist < collidedObjects[i].maxRange)
                                    {
                                        collidedObjectMoving = false;
                                    }
                                }
                            }

                            // Set when this unit's first order has a found target within maxRange,
                            // whether or not the order is a player order. It is used only in the
                            // both-moving case, to send the pair to the push-apart branch.
                            bool attackingSomethingIMightSee = false;
                            if (moveOrders.Count > 0 && moveOrders[0].hasTarget)
                            {
                                int index = game.FindObjectWithIndex(moveOrders[0].targetID);
                                if (index != -1)
                                {
                                    if (Vector3.Distance(position, game.ActiveObjects[index].position) < maxRange)
                                    {
                                        attackingSomethingIMightSee = true;
                                    }
                                }
                            }
                            bool collidedAttackingSomethingIMightSee = false;
                            if (collidedObjects[i].moveOrders.Count > 0 && collidedObjects[i].moveOrders[0].hasTarget)
                            {
                                int index = game.FindObjectWithIndex(collidedObjects[i].moveOrders[0].targetID);
                                if (index != -1)
                                {
                                    if (Vector3.Distance(collidedObjects[i].position, game.ActiveObjects[index].position) < collidedObjects[i].maxRange)
                                    {
                                        collidedAttackingSomethingIMightSee = true;
                                    }
                                }
                            }

                            //determine if either unit "ignores collisions"
                            bool selfIgnoresCollisions = false;
                            bool collidedObjectIgnoresCollisions = false;
                            // Only the "ignoresCollisions" buff type counts; any other buff leaves
                            // collision handling unchanged.
                            for (int j = 0; j < buffs.Count; j++)
                            {
                                if (buffs[j].type == "ignoresCollisions")
                                {
                                    selfIgnoresCollisions = true;
                                }
                            }
                            for (int j = 0; j < collidedObjects[i].buffs.Count; j++)
                            {
                                if (collidedObjects[i].buffs[j].type == "ignoresCollisions")
                                {
                                    collidedObjectIgnoresCollisions = true;
                                }
                            }
                            //no one should ignore collisions with celestialBodies.
                            if (isCelestialBody || collidedObjects[i].isCelestialBody)
                            {
                                selfIgnoresCollisions = false;
                                collidedObjectIgnoresCollisions = false;
                            }

                            // When exactly one side ignores collisions, the response is called
                            // with the other side first: MoveCommandCenterAway if that side is a
                            // command center with a module list, otherwise MoveSingleUnitAway.
                            // When both ignore collisions, the chain falls through to the
                            // move-state cases.
                            if (selfIgnoresCollisions && collidedObjectIgnoresCollisions == false)
                            {
                                if (collidedObjects[i].typeOfObject == "CommandCenter" && collidedObjects[i].collidedCCModuleObjects != null)
                                {
                                    MoveCommandCenterAway(collidedObjects[i], this, angle);
                                }
                                else
                                {
                                    MoveSingleUnitAway(collidedObjects[i], this, angle);
                                }
                            }
                            else if (selfIgnoresCollisions == false && collidedObjectIgnoresCollisions == true)
                            {
                                if (typeOfObject == "CommandCenter" && collidedCCModuleObjects != null)
                                {
                                    MoveCommandCenterAway(this, collidedObjects[i], angle);
                                }
                                else
                                {
                                    MoveSingleUnitAway(this, collidedObjects[i], angle);
                                }
                            }
                            else if (typeOfObject == "CommandCenter" && collidedCCModuleObjects != null)
                            {
                                // This command center branch tests the moving field, not
                                // myselfMoving computed above. Its four checks are separate ifs,
                                // so more than one can run; when both are moving,
                                // MoveCommandCenterAway is called with both argument orders.
                                if (moving && collidedObjectMoving == false)
                                {
                                    MoveCommandCenterAway(this, collidedObjects[i], angle);
                                }
                                if (moving == false)
                                {
                                    if (collidedObjectMoving)
                                    {
                                        MoveCommandCenterAway(collidedObjects[i], this, angle);
                                    }
                                }
                                if (moving)
                                {
                                    if (collidedObjectMoving)
                                    {
                                        MoveCommandCenterAway(this, collidedObjects[i], angle);
                                        MoveCommandCenterAway(collidedObjects[i], this, angle);
                                    }
                                }
                                if (moving == false && collidedObjects[i].movable == false)
                                {
                                    MoveCommandCenterAway(this, collidedObjects[i], angle);
                                }
                            }
                            else if (myselfMoving == false && collidedObjectMoving == true)
							{
                                // This unit is stopped and the other is moving. Apart from the
                                // time-in-level exceptions, nothing happens when the headings
                                // differ by less than pi/8 (22.5 degrees).
                                if (typeOfObject == "CommandShip" || typeOfObject == "SCruiserShipyard")
                                {
                                    if (collidedObjectIsImportant)
                                    {
                                        MoveSingleUnitAway(collidedObjects[i], this, angle);
                                        continue;
                                    }
                                }
                                if (collidedObjects[i].typeOfObject == "CommandShip" || collidedObjects[i].typeOfObject == "SCruiserShipyard")
                                {
                                    if (myselfIsImportant)
                                    {
                                        MoveSingleUnitAway(this, collidedObjects[i], angle);
                                        continue;
                                    }
                                }
								if (Math.Abs (angle) >= Math.PI / 8.0) 
								{
                                    // strengthRatio is twice the other's push strength divided by
                                    // the sum of both. It is below 0.5 only when the other's
                                    // strength is under a third of this unit's. Other 1 and self 7
                                    // give 2/8 = 0.25, so MoveUnitsApart runs; other 3 and self 1
                                    // give 6/4 = 1.5, so this unit goes first to
                                    // MoveSingleUnitAway. Two zero strengths give 0/0 = NaN, which
                                    // fails the comparison and takes the else branch.
                                    float strengthRatio = ((float)collidedObjects[i].pushStrength * 2f) / ((float)collidedObjects[i].pushStrength + (float)pushStrength);
                                    if (strengthRatio < .5f)
                                    {
                                        MoveUnitsApart(this, collidedObjects[i], angle);
                                    }
                                    else
                                    {
                                        MoveSingleUnitAway(this, collidedObjects[i], angle);
                                    }
								} 
							}
							else if (myselfMoving == true && collidedObjectMoving == false)
							{
                                // This unit is moving and the other is stopped; the same
                                // time-in-level exceptions come first.
                                if (typeOfObject == "CommandShip" || typeOfObject == "SCruiserShipyard")
                                {
                                    if (collidedObjectIsImportant)
                                    {
                                        MoveSingleUnitAway(collidedObjects[i], this, angle);
                                        continue;
                                    }
                                }
                                if (collidedObjects[i].typeOfObject == "CommandShip" || collidedObjects[i].typeOfObject == "SCruiserShipyard")
                                {
                                    if (myselfIsImportant)
                                    {
                                        MoveSingleUnitAway(this, collidedObjects[i], angle);
                                        continue;
                                    }
                                }
								if (Math.Abs (angle) >= Math.PI / 8.0) 
								{
                                    // Mirror of the earlier ratio, with this unit's strength in
                                    // the numerator. Self 1 and other 7 give 0.25 and
                                    // MoveUnitsApart; otherwise the other is passed first to
                                    // MoveSingleUnitAway.
                                    float strengthRatio = ((float)pushStrength * 2f) / ((float)collidedObjects[i].pushStrength + (float)pushStrength);
                                    if (strengthRatio < .5f)
                                    {
                                        MoveUnitsApart(this, collidedObjects[i], angle);
                                    }
                                    else
                                    {
                                        MoveSingleUnitAway(collidedObjects[i], this, angle);
                                    }
								}
                                else if (typeOfObject == "CommandCenter")
								{
                                    // With a heading difference under pi/8, a command center
                                    // always goes to MoveUnitsApart, whether or not the other
                                    // object is movable.
                                    if (collidedObjects[i].movable == false)
                                    {
                                        MoveUnitsApart(this, collidedObjects[i], angle);
                                    }
                                    else
                                    {
                                        MoveUnitsApart(this, collidedObjects[i], angle);
                                    }
								}
								else 
								{
                                    // Other units with a heading difference under pi/8 are pushed
                                    // only if they have multiple hit spheres, using the same
                                    // strength rule; otherwise the pair is left alone.
                                    if (hasMultipleHitSpheres)
                                    {
                                        float strengthRatio = ((float)pushStrength * 2f) / ((float)collidedObjects[i].pushStrength + (float)pushStrength);
                                        if (strengthRatio < .5f)
                                        {
                                            MoveUnitsApart(this, collidedObjects[i], angle);
                                        }
                                        else
                                        {
                                            MoveSingleUnitAway(collidedObjects[i], this, angle);
                                        }
                                    }
								}
							}
							else if (myselfMoving == true && collidedObjectMoving == true)
							{
                                // Both moving. Headings within pi/4 (45 degrees), or either unit
                                // engaging a target within range, send the pair to MoveUnitsApart;
                                // larger differences go to MoveUnitsHeadOn.
                                if (Math.Abs(angle) <= Math.PI / 4.0 || attackingSomethingIMightSee || collidedAttackingSomethingIMightSee)
                                {
                                    if (typeOfObject == "CommandShip" || typeOfObject == "SCruiserShipyard")
                                    {
                                        if (collidedObjectIsImportant)
                                        {
                                            MoveSingleUnitAway(collidedObjects[i], this, angle);
                                            continue;
                                        }
                                    }
                                    if (collidedObjects[i].typeOfObject == "CommandShip" || collidedObjects[i].typeOfObject == "SCruiserShipyard")
                                    {
                                        if (myselfIsImportant)
                                        {
                                            MoveSingleUnitAway(this, collidedObjects[i], angle);
                                            continue;
                                        }
                                    }
                                    MoveUnitsApart(this, collidedObjects[i], angle);
                                    // After the push, a player-ordered unit also passes the pair
                                    // to OffsetMovingUnits. That method shifts the ignore-linked
                                    // units of both objects onto offset intermediate points.
                                    if (moveOrders.Count > 0)
                                    {
                                        if (moveOrders[0].isPlayerOrder)
                                        {
                                            OffsetMovingUnits(this, collidedObjects[i], angle);
                                        }

                                    }
                                }
                                else
                                {
                                    MoveUnitsHeadOn (this, collidedObjects[i], angle);
                                }
							}

                            else if (myselfMoving == false && collidedObjectMoving == false)
                            {
                                // Both stopped. Apart from the time-in-level exceptions, the pair
                                // always goes to MoveUnitsApart, whatever the angle or push
                                // strength.
                                if (typeOfObject == "CommandShip" || typeOfObject == "SCruiserShipyard")
                                {
                                    if (collidedObjectIsImportant)
                                    {
                                        MoveSingleUnitAway(collidedObjects[i], this, angle);
                                        continue;
                                    }
                                }
                                if (collidedObjects[i].typeOfObject == "CommandShip" || collidedObjects[i].typeOfObject == "SCruiserShipyard")
                                {
                                    if (myselfIsImportant)
                                    {
                                        MoveSingleUnitAway(this, collidedObjects[i], angle);
                                        continue;
                                    }
                                }
                                MoveUnitsApart(this, collidedObjects[i], angle);
                            }
						}
					}
				}
			}
		}

        /// <summary>
        /// Returns a signed heading difference in radians. Each heading is Atan2(z, -x) of position
        /// minus destination, plus pi, folded into [0, 2pi). With both objects under orders it
        /// compares their two headings. With one, it compares that object's heading with the
        /// direction from the other object toward it. With neither, it returns 0.
        /// </summary>
        public override float FindAngleBetweenDirections(GameObject object1, GameObject object2)
        {
            float angle = 0f;
            if (object1.moveOrders.Count > 0 && object2.moveOrders.Count > 0)
            {
                Vector3 direction1 = Vector3.Subtract (object1.position, object1.moveOrders [0].destination);
                direction1.Normalize ();
                // Atan2 returns values in (-pi, pi], so adding pi gives (0, 2pi]. The loops map
                // exactly 2pi to 0.
                float angle1 = (float)Math.Atan2 (direction1.Z, -direction1.X) + (float)Math.PI;
                while (angle1 >= 2*Math.PI) {angle1 -= 2f*(float)Math.PI;}
                while (angle1 < 0) {angle1 += 2f*(float)Math.PI;}

                Vector3 direction2 = Vector3.Subtract (object2.position, object2.moveOrders [0].destination);
                direction2.Normalize ();
                float angle2 = (float)Math.Atan2 (direction2.Z, -direction2.X) + (float)Math.PI;
                while (angle2 >= 2*Math.PI) {angle2 -= 2f*(float)Math.PI;}
                while (angle2 < 0) {angle2 += 2f*(float)Math.PI;}
                // This branch returns before the ±pi adjustment below, so its difference of two
                // [0, 2pi) headings is wrapped here into [-pi, pi].
                angle = angle1 - angle2;
                // Example: headings 6.1 and 0.2 give 5.9, which exceeds pi and becomes about
                // -0.38.
                if (angle > Math.PI) {angle -= 2f*(float)Math.PI;}
                if (angle < -Math.PI) {angle += 2f*(float)Math.PI;}
                return angle;
            }
            else if (object1.moveOrders.Count > 0)
            {
                Vector3 direction1 = Vector3.Subtract(object1.position, object1.moveOrders[0].destination);
                direction1.Normalize();
                float angle1 = (float)Math.Atan2 (direction1.Z, -direction1.X) + (float)Math.PI;
                while (angle1 >= 2*Math.PI) {angle1 -= 2f*(float)Math.PI;}
                while (angle1 < 0) {angle1 += 2f*(float)Math.PI;}

                // Points from object2 toward object1, matching the first vector's sense of
                // destination toward position, so aligned vectors give a difference near 0.
                Vector3 direction2 = Vector3.Subtract(object1.position, object2.position);
                direction2.Normalize();
                float angle2 = (float)Math.Atan2 (direction2.Z, -direction2.X) + (float)Math.PI;
                while (angle2 >= 2*Math.PI) {angle2 -= 2f*(float)Math.PI;}
                while (angle2 < 0) {angle2 += 2f*(float)Math.PI;}

                angle = angle1 - angle2;
            }
            else if (object2.moveOrders.Count > 0)
            {
                Vector3 direction1 = Vector3.Subtract (object2.position, object2.moveOrders [0].destination);
                direction1.Normalize ();
                float angle1 = (float)Math.Atan2 (direction1.Z, -direction1.X) + (float)Math.PI;
                while (angle1 >= 2*Math.PI) {angle1 -= 2f*(float)Math.PI;}
                while (angle1 < 0) {angle1 += 2f*(float)Math.PI;}

                // Points from object1 toward object2, the ordered object in this branch, so both
                // vectors again share the same sense.
                Vector3 direction2 = Vector3.Subtract (object2.position, object1.position);
                direction2.Normalize();
                float angle2 = (float)Math.Atan2 (direction2.Z, -direction2.X) + (float)Math.PI;
                while (angle2 >= 2*Math.PI) {angle2 -= 2f*(float)Math.PI;}
                while (angle2 < 0) {angle2 += 2f*(float)Math.PI;}
                angle = angle1 - angle2;
            }
            // In the single-order branches the raw difference lies in (-2pi, 2pi), and it is
            // shifted by pi when it reaches ±pi. A difference of 3.5 becomes about 0.36, and -3.5
            // becomes about -0.36.
            if (angle >= Math.PI)
            {
                angle -= (float)Math.PI;
            }
            if (angle <= -Math.PI)
            {
                angle += (float)Math.PI;
            }
            return angle;
        }

        /// <summary>
        /// Lines up the ignore-linked units of two colliding objects. It gathers both objects'
        /// transitive ignore sets, each including the object itself, and drops flagship entries. It
        /// then clears the remaining units' intermediate orders and gives each one an intermediate
        /// point that keeps its offset from the set's average position, placed around the set's
        /// average destination.
        /// </summary>
        public void OffsetMovingUnits(GameObject object1, GameObject object2, float angleDifference)
        {
            //first check ignored units - if a flagship is moving we won't offset any of its ignored units because they aren't my responsibility - we'll just stay still.
            List<int> allIgnored = GetIgnored(object1, object2);
            for (int i = allIgnored.Count - 1; i >= 0; i--)
            {
                int ignoredObjectIndex = game.FindObjectWithIndex(allIgnored[i]);
                if (ignoredObjectIndex != -1)
                {
                    if (game.ActiveObjects[ignoredObjectIndex].typeOfObject == "flagship")
                    {
                        allIgnored.RemoveAt(i);
                    }
                }
            }
            //cancel out intermediate moveOrders on all ignored units so that they don't start got get weird
            for (int i = 0; i < allIgnored.Count; i++)
            {
                int ignoredObjectIndex = game.FindObjectWithIndex(allIgnored[i]);
                if (ignoredObjectIndex != -1)
                {
                    if (game.ActiveObjects[ignoredObjectIndex].moveOrders.Count > 0)
                    {
                        game.ActiveObjects[ignoredObjectIndex].moveOrders[0].intermediateMoveOrders.Clear();
                        // Resetting destination to the order's destination means the average
                        // destination below is built from final destinations, not from the
                        // intermediate points just cleared.
                        game.ActiveObjects[ignoredObjectIndex].destination = game.ActiveObjects[ignoredObjectIndex].moveOrders[0].destination;
                    }
                }
            }

            Vector3 averageIgnoredPosition = new Vector3(0f, 0f, 0f);
            for (int i = 0; i < allIgnored.Count; i++)
            {
                int ignoredObjectIndex = game.FindObjectWithIndex(allIgnored[i]);
                if (ignoredObjectIndex != -1)
                {
                    averageIgnoredPosition += game.ActiveObjects[ignoredObjectIndex].position;
                }
            }
            averageIgnoredPosition /= allIgnored.Count;
            Vector3 averageIgnoredDestination = new Vector3(0f, 0f, 0f);
            for (int i = 0; i < allIgnored.Count; i++)
            {
                int ignoredObjectIndex = game.FindObjectWithIndex(allIgnored[i]);
                if (ignoredObjectIndex != -1)
                {
                    averageIgnoredDestination += game.ActiveObjects[ignoredObjectIndex].destination;
                }
            }
            averageIgnoredDestination /= allIgnored.Count;
            for (int i = 0; i < allIgnored.Count; i++)
            {
                int ignoredObjectIndex = game.FindObjectWithIndex(allIgnored[i]);
                if (ignoredObjectIndex != -1)
                {
                    if (game.ActiveObjects[ignoredObjectIndex].moveOrders.Count > 0)
                    {
                        if (game.ActiveObjects[ignoredObjectIndex].moveOrders[0].intermediateMoveOrders.Count == 0)
                        {
                            // The intermediate point is avgDest - (avgPos - pos), that is avgDest
                            // + (pos - avgPos). With average position (0,0,0), a unit at (10,0,0)
                            // and average destination (100,0,0), the point is (110,0,0). startPos
                            // records where this leg begins.
                            Vector3 moveDirection = averageIgnoredPosition - game.ActiveObjects[ignoredObjectIndex].position;
                            MoveOrderIntermediate intermediateMoveOrder = new MoveOrderIntermediate();
                            intermediateMoveOrder.destination = averageIgnoredDestination - moveDirection;
                            intermediateMoveOrder.hasStartPos = true;
                            intermediateMoveOrder.startPos = game.ActiveObjects[ignoredObjectIndex].position;
                            // The point is kept only if it is nearer the unit's final destination
                            // than the unit is now, so the offset leg never ends farther from the
                            // goal. When it is kept, object1 and object2 ignore each other, and
                            // later updates skip that pair's push responses.
                            if (Vector3.Distance(intermediateMoveOrder.destination, game.ActiveObjects[ignoredObjectIndex].moveOrders[0].destination) < Vector3.Distance(game.ActiveObjects[ignoredObjectIndex].position, game.ActiveObjects[ignoredObjectIndex].moveOrders[0].destination))
                            {
                                game.ActiveObjects[ignoredObjectIndex].moveOrders[0].intermediateMoveOrders.Add(intermediateMoveOrder);
                                AddIgnoreID(object1, object2.id);
                                AddIgnoreID(object2, object1.id);
                            }
                        }
                        else
                        {
                            Vector3 moveDirection = averageIgnoredPosition - game.ActiveObjects[ignoredObjectIndex].position;
                            Vector3 intermediateDestination = averageIgnoredDestination - moveDirection;
                            if (Vector3.Distance(intermediateDestination, game.ActiveObjects[ignoredObjectIndex].moveOrders[0].destination) < Vector3.Distance(game.ActiveObjects[ignoredObjectIndex].position, game.ActiveObjects[ignoredObjectIndex].moveOrders[0].destination))
                            {
                                game.ActiveObjects[ignoredObjectIndex].moveOrders[0].intermediateMoveOrders[0].destination = averageIgnoredDestination - moveDirection;
                                AddIgnoreID(object1, object2.id);
                                AddIgnoreID(object2, object1.id);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds this object's id to the shared ignoredList, then calls the same method on each
        /// object in its first move order's ignore list that is not already listed. ignoredList
        /// ends up holding the object and everything reachable through ignore links, collected
        /// depth first. Skipping ids already listed stops the walk on cycles: if A ignores B and B
        /// ignores A, A adds itself and visits B; B adds itself, finds A already listed and
        /// returns.
        /// </summary>
        public override List<int> GetIgnoredRecursive(List<int> ignoredList)
        {
            ignoredList.Add(id);
            List<int> allIgnoredToAdd = new List<int>();
            if (moveOrders.Count > 0)
			{
				for (int i = 0; i < moveOrders [0].ignoreIDs.Count; i++)
				{
                    bool ignoreThisID = false;
                    // The membership test scans the list as it grows during the walk, so an id
                    // added by a deeper call is not visited twice.
                    for (int j = 0; j < ignoredList.Count; j++)
                    {
                        if (ignoredList[j] == moveOrders[0].ignoreIDs[i])
                        {
                            ignoreThisID = true;
                        }
                    }
                    if (ignoreThisID == false)
                    {
                        // Ids whose objects FindObjectWithIndex no longer finds are passed over
                        // and do not join the list.
                        int index = game.FindObjectWithIndex(moveOrders[0].ignoreIDs[i]);
                        if (index != -1)
                        {
                            allIgnoredToAdd.AddRange(game.ActiveObjects[index].GetIgnoredRecursive(ignoredList));
                        }
                    }
				}
			}
            // GetIgnored discards this return value and reads ignoredList instead.
            return allIgnoredToAdd;
        }

        /// <summary>
        /// Returns the union of both objects' transitive ignore sets: object2's set in its visiting
        /// order, followed by object1's ids not already present. Each set starts with its own
        /// object's id, so both objects are always in the result, and no id appears twice.
        /// </summary>
        public List<int> GetIgnored(GameObject object1, GameObject object2)
        {
            List<int> allIgnoredObject1 = new List<int>();
            object1.GetIgnoredRecursive(allIgnoredObject1);
            List<int> allIgnoredObject2 = new List<int>();
            object2.GetIgnoredRecursive(allIgnoredObject2);
            for (int i = 0; i < allIgnoredObject1.Count; i++)
            {
                bool objectInSecondGroup = false;
                for (int j = 0; j < allIgnoredObject2.Count; j++)
                {
                    if (allIgnoredObject2[j] == allIgnoredObject1[i])
                    {
                        objectInSecondGroup = true;
                    }
                }
                if (objectInSecondGroup == false)
                {
                    allIgnoredObject2.Add(allIgnoredObject1[i]);
                }
            }
            return allIgnoredObject2;
        }

        /// <summary>
        /// Adds the id in one direction only and never adds it twice. An object with no move orders
        /// has nowhere to store the id and is left unchanged. Callers call it twice to make a pair
        /// ignore each other.
        /// </summary>
        public void AddIgnoreID(GameObject mainObject, int ignoredID)
        {
            if (mainObject.moveOrders.Count > 0)
            {
                bool ignoreThisID = false;
                for (int i = 0; i < mainObject.moveOrders[0].ignoreIDs.Count; i++)
                {
                    if (ignoredID == mainObject.moveOrders[0].ignoreIDs[i])
                    {
                        ignoreThisID = true;
                    }
                }
                if (ignoreThisID == false)
                {
					mainObject.moveOrders [0].ignoreIDs.Add (ignoredID);
                }
            }
        }

        /// <summary>
        /// Loops until the first order's ignore list is empty. Each RemoveIgnoreID call deletes
        /// every copy of the head id from this list, so each pass shrinks it and the loop ends. The
        /// same call also deletes this object's id from the other object's list, so links are
        /// removed in both directions.
        /// </summary>
        public override void RemoveAllIgnoreIDs(GameObject object1)
        {
            if (object1.moveOrders.Count > 0)
            {
                while (object1.moveOrders[0].ignoreIDs.Count > 0)
                {
                    RemoveIgnoreID(object1, object1.moveOrders[0].ignoreIDs[0]);
                }
            }
        }

        /// <summary>
        /// Removes the link in both directions. First it removes this object's id from the other
        /// object's first-order list, if FindObjectWithIndex still finds the other and it has
        /// orders. Then it removes removeID from this object's list. Both loops run backwards so
        /// RemoveAt skips nothing, and every duplicate is removed.
        /// </summary>
        public override void RemoveIgnoreID(GameObject object1, int removeID)
        {
            int ignoredObjectIndex = game.FindObjectWithIndex(removeID);
            if (ignoredObjectIndex != -1 && game.ActiveObjects[ignoredObjectIndex].moveOrders.Count > 0)
            {
                for (int j = game.ActiveObjects[ignoredObjectIndex].moveOrders[0].ignoreIDs.Count - 1; j >= 0; j--)
                {
                    if (game.ActiveObjects[ignoredObjectIndex].moveOrders[0].ignoreIDs[j] == object1.id)
                    {
                        game.ActiveObjects[ignoredObjectIndex].moveOrders[0].ignoreIDs.RemoveAt(j);
                    }
                }
            }
            // Runs even when the other object is no longer found, so this side's link is always
            // cleared.
            if (object1.moveOrders.Count > 0)
            {
				for (int j = object1.moveOrders [0].ignoreIDs.Count - 1; j >= 0; j--)
				{
					if (object1.moveOrders [0].ignoreIDs [j] == removeID)
					{
						object1.moveOrders [0].ignoreIDs.RemoveAt (j);
					}
				}
			}
        }
    }
}
