using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using Color = Microsoft.Xna.Framework.Color;

namespace EmpyreanFrontier
{
    public partial class Unit : GameObject
    {
        /// <summary>
        /// Called once per frame with the frame's adjusted time and returns nothing; callers see
        /// the result through position, moving, destination, moveOrders, targetObjects and the warp
        /// flags. The step length and timeSinceMoveReset use the gameTime argument, while the wait,
        /// attack-move and asteroid timers read game.time instead. Any block may remove the front
        /// order, and later blocks re-read moveOrders[0] and targetObjects[0], so the counts are
        /// checked again before each access rather than carried over.
        /// </summary>
        public void MoveToDestination(AdjustedGameTime gameTime)
        {


            // Becomes true only for a group member that has a tractorBeamEffect buff with time
            // left. It is read in the arrival branch further down, where it blocks the snap onto
            // the destination and the waypoint bookkeeping, so a member being pulled is not placed
            // onto its waypoint.
            bool ignoreCollisionCheck = false;
            int z0;
            if (isInGroup)
            {
                // The loop scans every buff without breaking; any one matching buff with a
                // positive time is enough to set the flag.
                for (z0 = 0; z0 < buffs.Count; z0++)
                {
                    if (buffs[z0].time > 0 && buffs[z0].type == "tractorBeamEffect")
                    {
                        ignoreCollisionCheck = true;
                    }
                }
            }

            // Prunes leading orders the unit has already passed. An order with a start position is
            // dropped once the unit is farther from that start than the start was from the order's
            // destination. Example: startPos (0,0,0) and destination (100,0,0) give startDist 100;
            // at (120,0,0) the unit is 120 away, which is more than 100, so the order goes unless
            // it is a wait order whose timer is still running. The loop then tests the next front
            // order.
            bool okay = true;
            int z1 = 0;
            while (okay)
            {
                if (moveOrders.Count > 0)
                {
                    if (moveOrders[0].hasStartPos)
                    {
                        float distFromOriginalStart = Vector3.Distance(this.position, moveOrders[0].startPos);

                        // startDist is computed on first use and cached on the order; a value of
                        // zero or less means it has not been set yet. If the destination equals
                        // the start it stays zero and is recomputed on every pass.
                        if (moveOrders[0].startDist <= 0)
                        {
                            moveOrders[0].startDist = Vector3.Distance(moveOrders[0].destination, moveOrders[0].startPos);
                        }

                        float origStartDist = moveOrders[0].startDist;
                        if (distFromOriginalStart > origStartDist)
                        {
                            // An overshot wait order whose timer has not run out is neither
                            // removed nor stops the loop, so it is met again on the next pass; the
                            // iteration cap below is what ends the loop in that case.
                            if (moveOrders[0].isWaitOrder == false || moveOrders[0].waitTimer <= 0)
                            {
                                moveOrders.RemoveAt(0);
                            }
                        }
                        else
                        {
                            okay = false;
                        }
                    }
                    else
                    {
                        okay = false;
                    }

                }
                else
                {
                    okay = false;
                }
                z1++;
                // z1 is bumped after every pass and the loop stops once it exceeds 50, so at most
                // 51 passes run per frame however many orders are queued.
                if (z1 > 50)
                {
                    okay = false;
                }
            }


            // Set when an attack-move scan pushes a new attack order in front. The position step
            // below skips its translation while this is true, so the unit does not move toward the
            // old destination in the frame it switches to attacking.
            bool attackMoveCancel = false;

            if (moveOrders.Count > 0)
            {
                if (moveOrders[0].isWaitOrder == true)
                {
                    // Wait timers count down in seconds: the elapsed milliseconds of game.time are
                    // divided by 1000.
                    moveOrders[0].waitTimer -= (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                }

                // A rotation-only order has its destination pinned to the current position each
                // frame, so no translation happens and only the facing changes.
                if (moveOrders[0].isRotationOrderOnly == true)
                {
                    moveOrders[0].destination = position;
                }

                // When the rotation target differs from the position, the flags are copied onto
                // the unit for rotation. rotationOrderActive is not cleared here; the removal
                // logic further down reads it when deciding whether a finished order may be
                // dropped.
                if (moveOrders[0].hasRotationTarget == true)
                {
                    if (moveOrders[0].rotationTarget != position)
                    {
                        rotationOrderActive = true;
                        rotationOrder = moveOrders[0].rotationTarget;
                    }
                }

                if (moveOrders[0].isAttackMove == true)
                {
                    // The attack-move scan is throttled. The timer counts down in seconds and, on
                    // reaching zero, is reset to 0.5, so a scan runs about twice per second of
                    // game time while the order is at the front.
                    moveOrders[0].attackMoveTimer -= (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                    if (moveOrders[0].attackMoveTimer <= 0)
                    {
                        moveOrders[0].attackMoveTimer = 0.5f;
                        // Only non-projectile units with weapons, with group members
                        // (selectionObjects), or of type flagship look for enemies during an
                        // attack-move.
                        if (isProjectile == false && isUnit == true && (Weapons.Count > 0 || selectionObjects.Count > 0 || typeOfObject == "flagship"))
                        {
                            //find nearest enemy object here
                            int nearest = -1;
                            nearest = FindNearestEnemyObjectIDSameDir();
                            // nearest is an object id, and FindObjectWithIndex turns it into a
                            // position in game.ActiveObjects. The code treats -1 from either call
                            // as "nothing found".
                            int nearestIndex = game.FindObjectWithIndex(nearest);

                            if (nearestIndex != -1)
                            {
                                if (nearest != -1)
                                {
                                    float nearestDist = Vector3.Distance(position, game.ActiveObjects[nearestIndex].position);
                                    // A candidate is kept when it lies within maxRange.
                                    // frigate2Group and fleet units use a fixed reach of 100000
                                    // instead, whatever their maxRange. Anything farther has
                                    // nearest reset to -1, which skips the attack.
                                    if (nearestDist < maxRange || (typeOfObject == "frigate2Group" && nearestDist < 100000 || typeOfObject == "fleet" && nearestDist < 100000))
                                    {
                                        // A battle marker with a sub-system counts as a target
                                        // only while that sub-system has docked fleets; an empty
                                        // marker is ignored.
                                        if (game.ActiveObjects[nearestIndex].typeOfObject == "battleMarker")
                                        {
                                            BattleMarker battleMarker = (BattleMarker)game.ActiveObjects[nearestIndex];
                                            if (battleMarker.hasSubSystem == true)
                                            {
                                                int markerSystemIndex = game.FindSolarSystemWithIndex(battleMarker.subSystem);
                                                if (game.level1.solarSystems[markerSystemIndex].dockedFleets.Count == 0)
                                                {
                                                    nearest = -1;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        nearest = -1;
                                    }
                                }

                                if (nearest != -1)
                                {
                                    bool isEnemy = false;
                                    if (nearest != -1 && game.level1.getPlayersRelationship(owner, game.ActiveObjects[nearestIndex].owner) == "enemies")
                                    {
                                        isEnemy = true;
                                    }

                                    if (nearest != -1)
                                    {
                                        // Only units outside a group push an attack order; group
                                        // members keep following their group. The new order is a
                                        // player order that carries the enemy's id as its target,
                                        // so the arrival logic below does not remove it, since
                                        // those removals require hasTarget to be false. It is
                                        // inserted at index 0, which leaves the attack-move order
                                        // queued behind it.
                                        if (isEnemy == true && isInGroup == false)
                                        {
                                            attackMoveCancel = true;
                                            MoveOrder newOrder = new MoveOrder();
                                            newOrder.destination = game.ActiveObjects[nearestIndex].position;
                                            newOrder.hasTarget = true;
                                            newOrder.targetID = nearest;
                                            newOrder.isPlayerOrder = true;
                                            newOrder.isResultOfAttackMove = true;
                                            moveOrders.Insert(0, newOrder);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When the front order is not an attack-move, every queued order's attack-move
                    // timer is zeroed. A later attack-move order therefore scans on the first
                    // frame it reaches the front instead of waiting up to half a second.
                    for (int v = 0; v < moveOrders.Count; v++)
                    {
                        moveOrders[v].attackMoveTimer = 0;
                    }
                }


                //used to look at the size of the intermediate path, shortify it if an enemy is close to shoot at
                if (moveOrders.Count > 0)
                {
                    // Drops the planned intermediate path when the unit already has a live target
                    // within maxRange and the next intermediate waypoint is still more than 2.5
                    // model radii away, so the unit heads straight for the order's destination and
                    // its target. Example: modelRadius 400 gives a threshold of 1000.
                    if (moveOrders[0].intermediateMoveOrders.Count > 0)
                    {
                        if (targetObjects.Count > 0)
                        {
                            int targetIndex = game.FindObjectWithIndex(targetObjects[0]);
                            if (targetIndex != -1)
                            {
                                if (Vector3.Distance(position, game.ActiveObjects[targetIndex].position) < maxRange)
                                {
                                    if (Vector3.Distance(position, moveOrders[0].intermediateMoveOrders[0].destination) > modelRadius * 2.5f)
                                    {
                                        moveOrders[0].intermediateMoveOrders.Clear();
                                    }
                                }
                            }
                        }
                    }
                }


            }

            {
                int z = 0;
                // Removes ids whose objects can no longer be found. The loop runs backwards so
                // that RemoveAt does not shift an entry that has not been checked yet.
                for (z = targetObjects.Count - 1; z >= 0; z--)
                {
                    bool targetObjectExists = false;
                    if (game.FindObjectWithIndex(targetObjects[z]) != -1)
                    {
                        targetObjectExists = true;
                    }
                    if (targetObjectExists == false)
                    {
                        targetObjects.RemoveAt(z);
                    }
                }
            }

            // The step length below is currentTimeStep times speed, so speed is a distance per
            // millisecond of the frame's adjusted time.
            currentTimeStep = (float)(gameTime.ElapsedGameTime.TotalMilliseconds);

            // Chooses the point to steer toward, in this priority: the first offset waypoint, then
            // the first intermediate waypoint, then the order's own destination. A non-player
            // order with no waypoints left is removed instead, together with its ignore ids, and
            // destination keeps its previous value for this frame.
            if (moveOrders.Count > 0)
            {
                if (moveOrders[0].offsetMoveOrders.Count > 0)
                {
                    destination = moveOrders[0].offsetMoveOrders[0].destination;
                }
                else
                {
                    if (moveOrders[0].intermediateMoveOrders.Count > 0)
                    {
                        destination = moveOrders[0].intermediateMoveOrders[0].destination;
                    }
                    else
                    {
                        if (moveOrders[0].isPlayerOrder == false)
                        {
                            RemoveAllIgnoreIDs(this);
                            moveOrders.RemoveAt(0);
                        }
                        else
                        {
                            destination = moveOrders[0].destination;
                        }
                    }
                }
            }

            bool runRotate = true;
            // CommandCenter and CommandOutpost units never rotate here. A shielded fighter does
            // not rotate while its front order is not a player order. Group members rotate only
            // while groupMemberVisible is set, except artilleryFrigate units, which always do.
            if (typeOfObject == "CommandCenter" || typeOfObject == "CommandOutpost")
            {
                runRotate = false;
            }
            if (runRotate)
            {
                runRotate = true;
                if (isShieldedFighter == true && moveOrders.Count > 0)
                {
                    if (moveOrders[0].isPlayerOrder == false)//has no player movement order
                    {
                        runRotate = false;
                    }
                }
                if (runRotate == true)
                {
                    if (this.isInGroup == false || this.groupMemberVisible == true || this.typeOfObject == "artilleryFrigate")
                    {
                        RotateToDestination(gameTime);
                    }
                }
            }

            // The asteroid check runs only for ungrouped non-projectiles, and not for the
            // fighter-group, harvester and trade ship types listed below.
            if (this.isInGroup == false && this.isProjectile == false)
            {
                if (typeOfObject != "fighterGroup" && typeOfObject != "heavyFighterGroup" && typeOfObject != "UFighterGroup" && typeOfObject != "UHeavyFighterGroup" 
                    && typeOfObject != "harvester" && typeOfObject != "tradeShip" && typeOfObject != "advancedFighterGroup1" && typeOfObject != "UAdvancedFighterGroup1")
                {
                    // The query box reaches 50000 units from the position along every axis, so it
                    // is a cube 100000 units on a side.
                    float asteroidCheckRange = 50000;
                    BoundingBox box = new BoundingBox(position - new Vector3(asteroidCheckRange, asteroidCheckRange, asteroidCheckRange),
                        position + new Vector3(asteroidCheckRange, asteroidCheckRange, asteroidCheckRange));
                    asteroidUpdateCounter++;
                    // nearbyAsteroids is refreshed from the system's quadtree only while the unit
                    // is moving and after a randomized interval. unitRand.Next(40, 60) yields 40
                    // to 59, so the next interval is 0.40 to 0.59 seconds, and different units
                    // refresh on different frames. Between refreshes the cached list from the last
                    // query is reused.
                    asteroidUpdateCounterT += (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                    if (asteroidUpdateCounterT > asteroidUpdateCounterTMax && this.moving == true)
                    {
                        asteroidUpdateCounter = 0;
                        asteroidUpdateCounterT = 0;
                        asteroidUpdateCounterTMax = this.unitRand.Next(40, 60) / 100.0f;
                        if (this.isInGroup == false)
                        {
                            this.nearbyAsteroids = game.level1.solarSystems[game.FindSolarSystemWithIndex(currentSystem.systemID)].objectQuadTree.QueryRange(box);
                        }
                    }

                    // collidedWithAsteroid is recomputed every frame and stays false while the
                    // unit is not moving, so the speed penalty below lasts only while contact
                    // persists.
                    collidedWithAsteroid = false;
                    int m1;
                    if (this.moving == true)
                    {
                        for (m1 = 0; m1 < nearbyAsteroids.Count; m1++)
                        {
                            
                            // On the first hit the asteroid is moved to the front of the list, so
                            // the next frame tests it first. Example: a hit at index 3 inserts a
                            // copy at 0, which shifts the original to index 4, and RemoveAt(4)
                            // deletes it. Setting m1 to Count ends the loop after that first hit.
                            if (game.collisionDetector.CollidesWith(nearbyAsteroids[m1], this))
                            {
                                this.collidedWithAsteroid = true;                                
                                if(m1 > 0)
                                {
                                    nearbyAsteroids.Insert(0, nearbyAsteroids[m1]);
                                    nearbyAsteroids.RemoveAt(m1 + 1);
                                }

                                m1 = nearbyAsteroids.Count;
                            }
                            
                        }
                    }
                }

            }

            // A front order with a target keeps the movement branch running even when the unit
            // sits on its destination, so targeted orders are not treated as finished by the idle
            // branch further down.
            bool hasTarget = false;
            if (this.moveOrders.Count > 0)
            {
                if (moveOrders[0].hasTarget == true)
                {
                    hasTarget = true;
                }
            }

            // A projectile that has reached its destination gets a new destination 10000 units
            // farther along its last direction of travel, so it keeps flying instead of stopping.
            if(this.position == destination)
            {
                if(this.isProjectile == true)
                {
                    Vector3 direction = this.position - this.lastPosition;
                    direction.Normalize();
                    destination = this.position + direction * 10000.0f;
                }
            }

            if (this.position != destination || hasTarget == true)
            {
               
                Vector3 lastTimestepPos = this.position;
                Vector3 romVector = Vector3.Subtract(destination, position);
                Vector3 forwardDirect = Vector3.Subtract(destination, position);
                forwardDirect.Normalize();

                // Compares the heading to the destination now with the heading from last frame's
                // position. A positive dot product means the unit has not passed the destination.
                // A dot product of zero or less, with the destination unchanged since last frame,
                // means the last step carried it past, and the else branch handles that arrival.
                Vector3 lastForwardDirect = Vector3.Subtract(destination, lastPosition);
                lastForwardDirect.Normalize();


                if (Vector3.Dot(forwardDirect, lastForwardDirect) > 0 || this.destination != this.lastDestination)
                {
                    // A step is taken when the unit moved last frame, is marked as not moving, or
                    // was temporarily stopped. A unit flagged as moving that did not move since
                    // lastPosition takes no step and is stopped by the check after this branch.
                    if (this.position != lastPosition || this.moving == false || tempStop == true)
                    {
                        romVector.Normalize();
                        // Step length is the frame time in milliseconds times speed. Example: 16
                        // ms at speed 2 moves the unit 32 units toward the destination.
                        romVector = Vector3.Multiply(romVector, (float)(currentTimeStep * speed));


                        bool hAsteroidResult = false;
                        tempStop = false;
                        if (hAsteroidResult == false)
                        {

                        }
                        else
                        {
                            tempStop = true;
                            moving = true;
                        }
                        
                        if (tempStop == false)
                        {
                            if (romVector.Length() > 0)
                            {
                                // lastPosition receives the position from before the step. The
                                // next frame's overshoot test and the moving check below compare
                                // against it.
                                lastPosition = lastTimestepPos;
                                if(collidedWithAsteroid == true)
                                {
                                    // While the unit touches an asteroid its step is scaled by
                                    // asteroidSpeedModifier.
                                    romVector = romVector * asteroidSpeedModifier;
                                }
                                if (attackMoveCancel == false)
                                {
                                    position = position + romVector;
                                    if (isProjectile == false)
                                    {
                                        // Non-projectiles are clamped onto the destination when
                                        // the step would carry them past it, but only once
                                        // timeInLevel exceeds 1. Example: 20 units left and a
                                        // 32-unit step puts the unit exactly on the destination.
                                        // Projectiles are not clamped and carry straight through.
                                        if (timeInLevel > 1)
                                        {
                                            float distToMove = Vector3.Distance(lastPosition, destination);
                                            float distAhead = Vector3.Distance(lastPosition, position);
                                            if (distAhead > distToMove)
                                            {
                                                position = destination;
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

                    // Arrival after passing the destination: the unit is placed on the
                    // destination, stopped, and the first rally line point is consumed. Whichever
                    // waypoint list is active is then advanced.
                    if (ignoreCollisionCheck == false)
                    {
                        position = destination;
                        moving = false;
                        if (rallyLines.path.Count > 0)
                        {
                            rallyLines.path.RemoveAt(0);
                        }

                        if (moveOrders.Count > 0)
                        {
                            // An offset waypoint was reached. The ignore ids and the remaining
                            // intermediate path are cleared and the offset waypoint is removed.
                            // When no waypoints are left, the order itself is a candidate for
                            // removal only if the unit is within two model radii of the order's
                            // destination and any wait has finished. Example: modelRadius 300
                            // allows 600 units.
                            if (moveOrders[0].offsetMoveOrders.Count > 0)
                            {
                                RemoveAllIgnoreIDs(this);
                                moveOrders[0].ignoreIDs.Clear();
                                moveOrders[0].intermediateMoveOrders.Clear();
                                moveOrders[0].offsetMoveOrders.RemoveAt(0);
                                if (moveOrders[0].intermediateMoveOrders.Count == 0 
                                    && moveOrders[0].offsetMoveOrders.Count == 0)
                                {
                                    bool remove = false;
                                    if (Vector3.Distance(position, moveOrders[0].destination) <= this.modelRadius * 2.0f)
                                    {
                                        if (moveOrders[0].isWaitOrder == false || moveOrders[0].waitTimer <= 0)
                                        {
                                            remove = true;
                                        }
                                    }
                                    if (remove == true)
                                    {
                                        // timeSinceMoveReset throttles the extra
                                        // RemoveAllIgnoreIDs call. When it has run out the ids are
                                        // cleared and the timer restarts at 0.5 seconds; otherwise
                                        // it counts down by this frame's time. An order that has a
                                        // target is kept even here.
                                        if (timeSinceMoveReset <= 0)
                                        {
                                            RemoveAllIgnoreIDs(this);
                                            timeSinceMoveReset = 0.5f;
                                        }
                                        else
                                        {
                                            timeSinceMoveReset -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                                        }

                                        if (moveOrders[0].hasTarget == false)
                                        {
                                            RemoveAllIgnoreIDs(this);
                                            moveOrders.RemoveAt(0);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An intermediate waypoint was reached. It is removed, and once
                                // the list is empty the same two-radius distance and wait test
                                // decides whether the order may go.
                                if (moveOrders[0].intermediateMoveOrders.Count > 0)
                                {
                                    moveOrders[0].intermediateMoveOrders.RemoveAt(0);
                                    if (moveOrders[0].intermediateMoveOrders.Count == 0)
                                    {
                                        bool remove = false;
                                        if (Vector3.Distance(position, moveOrders[0].destination) <= this.modelRadius * 2.0f)
                                        {
                                            if (moveOrders[0].isWaitOrder == false || moveOrders[0].waitTimer <= 0)
                                            {
                                                remove = true;
                                            }
                                        }
                                        if (remove == true)
                                        {
                                            if (timeSinceMoveReset <= 0)
                                            {
                                                RemoveAllIgnoreIDs(this);
                                                timeSinceMoveReset = 0.5f;
                                            }
                                            else
                                            {
                                                timeSinceMoveReset -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                                            }
                                            if (moveOrders[0].hasTarget == false)
                                            {
                                                RemoveAllIgnoreIDs(this);
                                                moveOrders.RemoveAt(0);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // There were no waypoints, so the order's own destination was
                                    // reached. The order is removed only when it has no target and
                                    // any wait has finished; there is no distance test in this
                                    // case.
                                    if (timeSinceMoveReset <= 0)
                                    {
                                        RemoveAllIgnoreIDs(this);
                                        timeSinceMoveReset = 0.5f;
                                    }
                                    else
                                    {
                                        timeSinceMoveReset -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                                    }

                                    if (moveOrders[0].hasTarget == false)
                                    {
                                        if (moveOrders[0].isWaitOrder == false || moveOrders[0].waitTimer <= 0)
                                        {
                                            RemoveAllIgnoreIDs(this);
                                            moveOrders.RemoveAt(0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // If the unit did not step this frame and is not temporarily stopped, it is marked
                // as stopped and its destination is pinned to its position. The next frame then
                // takes the idle branch below instead of trying to move.
                if (this.lastPosition == this.position)
                {
                    if (tempStop == false)
                    {
                        moving = false;
                        destination = position;
                    }
                    else
                    {
                        this.moving = true;
                    }
                }
                else
                {
                    this.moving = true;
                }
            }
            else
            {
                // Idle branch: the unit is on its destination and its front order has no target.
                // lastPosition is synced, and the first offset waypoint, else the first
                // intermediate waypoint, is consumed. With neither left, the order is removed once
                // the wait has finished and the rotation conditions allow it.
                lastPosition = position;
                if (moveOrders.Count > 0)
                {
                    if (moveOrders[0].offsetMoveOrders.Count > 0)
                    {
                        moveOrders[0].offsetMoveOrders.RemoveAt(0);
                    }
                    else
                    {
                        if (moveOrders[0].intermediateMoveOrders.Count > 0)
                        {
                            moveOrders[0].intermediateMoveOrders.RemoveAt(0);
                        }
                        else
                        {
                            if (moveOrders[0].hasTarget == false)
                            {
                                if (moveOrders[0].isWaitOrder == false || moveOrders[0].waitTimer <= 0)
                                {
                                    // An order with a rotation target is not removed while
                                    // game.time.timeFactor is zero, which keeps it at the front
                                    // while game time is stopped.
                                    if (moveOrders[0].hasRotationTarget == false || game.time.timeFactor != 0)
                                    {
                                        if(moveOrders[0].isRotationOrderOnly == true || this.rotationOrderActive == false)
                                        {
                                            RemoveAllIgnoreIDs(this);
                                            moveOrders.RemoveAt(0);
                                        }
                                        else
                                        {
                                            if (rotationOrderActive == true && moveOrders[0].isRotationOrderOnly == false && position == destination)
                                            {
                                                RemoveAllIgnoreIDs(this);
                                                moveOrders.RemoveAt(0);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                moving = false;
            }

            //checks the front of the queue/first order in move orders
            this.lastDestination = destination;
            // For non-projectiles targetObjects is rebuilt from the front order every frame, so
            // the checks below see at most that one target id. Projectiles keep whatever list they
            // had.
            if (this.isProjectile == false)
            {
                this.targetObjects.Clear();
                if (moveOrders.Count > 0)
                {
                    if (moveOrders[0].hasTarget == true)
                    {
                        targetObjects.Add(moveOrders[0].targetID);
                    }
                }
            }



            // The system is centred on the origin, with its width along X and its length along Z.
            // Crossing an edge clears every order and puts the unit 10 units back inside. Example:
            // systemWidth 200000 caps X at 99990.
            if (this.position.X > currentSystem.systemWidth / 2)
            {
                moveOrders.Clear();
                position.X = currentSystem.systemWidth / 2 - 10;
            }
            if (this.position.Z > currentSystem.systemLength / 2)
            {
                moveOrders.Clear();
                position.Z = currentSystem.systemLength / 2 - 10;
            }
            if (this.position.X < -currentSystem.systemWidth / 2)
            {
                moveOrders.Clear();
                position.X = -currentSystem.systemWidth / 2 + 10;
            }
            if (this.position.Z < -currentSystem.systemLength / 2)
            {
                moveOrders.Clear();
                position.Z = -currentSystem.systemLength / 2 + 10;
            }

            // When the system has extra grids, the unit must lie inside one of their rectangles.
            // Each rectangle is centred on its offsetPosition X and Z and is mapW by mapL in size.
            // For each rectangle the unit is outside of, a point 10 units inside its edge is
            // computed on the offending axes, and the nearest such point is kept.
            int z2 = 0;
            if (currentSystem.extraObjectGrids.Count > 0)
            {
                bool positionInSysmap = false;
                float closestdist = -1;
                Vector2 closestPos = new Vector2(position.X, position.Z);
                for (z2 = 0; z2 < currentSystem.extraObjectGrids.Count; z2++)
                {
                    Rectangle sysmap = new Rectangle((int)(currentSystem.extraObjectGrids[z2].offsetPosition.X) - currentSystem.extraObjectGrids[z2].mapW / 2,
                       (int)(currentSystem.extraObjectGrids[z2].offsetPosition.Z) - currentSystem.extraObjectGrids[z2].mapL / 2,
                       currentSystem.extraObjectGrids[z2].mapW, currentSystem.extraObjectGrids[z2].mapL);

                    Point posUnit = new Point((int)(position.X), (int)(position.Z));
                    // The rectangle's Y axis stands for world Z, and the position is truncated to
                    // integers before the containment test.
                    if (sysmap.Contains(posUnit))
                    {
                        positionInSysmap = true;
                    }
                    else
                    {
                        Vector2 possiblePos = new Vector2(position.X, position.Z);
                        float minx = sysmap.X;
                        float miny = sysmap.Y;
                        float maxx = sysmap.X + sysmap.Width;
                        float maxy = sysmap.Y + sysmap.Height;
                        // Example: for a rectangle spanning X from -500 to 500 with the unit at X
                        // 700 and inside on Z, possiblePos.X becomes 490 and the distance is 210.
                        if (posUnit.X < minx)
                        {
                            possiblePos.X = minx + 10;
                        }
                        else if (posUnit.X > maxx)
                        {
                            possiblePos.X = maxx - 10;
                        }
                        if (posUnit.Y < miny)
                        {
                            possiblePos.Y = miny + 10;
                        }
                        else if (posUnit.Y > maxy)
                        {
                            possiblePos.Y = maxy - 10;
                        }

                        float dist = Vector2.Distance(possiblePos, new Vector2(position.X, position.Z));
                        if (dist < closestdist || closestdist < 0)
                        {
                            closestdist = dist;
                            closestPos = possiblePos;
                        }
                    }
                }

                // When the unit is inside no grid, it is moved to the nearest clamped point.
                // lastPosition's X and Z are moved too, so the next frame's overshoot and moving
                // checks start from the clamped spot rather than treating the jump as travel.
                if (positionInSysmap == false)
                {
                    position.X = closestPos.X;
                    position.Z = closestPos.Y;
                    lastPosition.X = position.X;
                    lastPosition.Z = position.Z;
                }             
            }


            // Wormhole use: the target must be a wormholeEntrance owned by this unit's owner or
            // neutral. Contact is tested on the unit itself or, for a CommandCenter, on any of its
            // collided modules. On contact the warp flags are set, the target, rally path and
            // front order are dropped, and a WarpEffect is spawned when it is in view.
            if (this.targetObjects.Count > 0)
            {
                int targetIndex = game.FindObjectWithIndex(targetObjects[0]);
                if (targetIndex != -1)
                {
                    if (game.ActiveObjects[targetIndex].typeOfObject == "wormholeEntrance" && (this.owner == game.ActiveObjects[targetIndex].owner || game.ActiveObjects[targetIndex].owner == "neutral"))
                    {
                        bool collideEntrance = false;
                        if (game.collisionDetector.CollidesWith(this, game.ActiveObjects[targetIndex]) == true)
                        {
                            collideEntrance = true;
                        }
                        else
                        {
                            if(typeOfObject == "CommandCenter")
                            {
                                for(int z = 0; z < collidedCCModuleObjects.Count; z++)
                                {
                                    if (game.collisionDetector.CollidesWithCC(collidedCCModuleObjects[z], game.ActiveObjects[targetIndex]) == true)
                                    {
                                        collideEntrance = true;
                                    }
                                }
                            }
                        }

                        if (collideEntrance == true)
                        {
                            bool warpAlreadyActive = false;

                            // For a group the warp flags are set on every member rather than on
                            // the group object. A warp already active on any member suppresses the
                            // new effect.
                            if (this.isGroup == true)
                            {
                                for (int z = 0; z < this.selectionObjects.Count; z++)
                                {
                                    if (this.selectionObjects[z].warpActive == true)
                                    {
                                        warpAlreadyActive = true;
                                    }
                                    this.selectionObjects[z].warpActive = true;
                                    this.selectionObjects[z].warpTarget = (WormholeEntrance)game.ActiveObjects[targetIndex];
                                }
                            }
                            else
                            {
                                if (this.warpActive == true)
                                {
                                    warpAlreadyActive = true;
                                }
                                this.warpActive = true;
                                this.warpTarget = (WormholeEntrance)game.ActiveObjects[targetIndex];
                            }

                            this.targetObjects.Clear();
                            this.rallyLines.path.Clear();
                            if (this.moveOrders.Count > 0)
                                moveOrders.RemoveAt(0);

                            // The effect is created only for a visible unit closer to the camera
                            // than effectsViewSlider, and only when no warp was already in
                            // progress, so a repeated contact on later frames does not spawn it
                            // again.
                            if (this.visible == true && warpAlreadyActive == false)
                            {
                                float distFromCam = Vector3.Distance(position, game.cameraPosition);

                                if (distFromCam < game.gameSettings.effectsViewSlider)
                                {
                                    WarpEffect warpEffect = new WarpEffect();
                                    warpEffect.Initialize(game, game.Content, game.GraphicsDevice, game.ActiveObjects[targetIndex]);
                                }
                            }
                        }
                    }
                }
            }


            // Fleet portal entry: the target must be a fleetPortal with the same owner and the
            // unit not an mcs. Buildings are excluded unless they are flagships. The portal must
            // be an entrance and the unit must touch it. In campaignSkirmish and
            // campaignSkirmishBase systems only units with isFromFleet set may travel.
            if (this.targetObjects.Count > 0)
            {
                int targetIndex = game.FindObjectWithIndex(targetObjects[0]);
                if (targetIndex != -1)
                {
                    if (game.ActiveObjects[targetIndex].typeOfObject == "fleetPortal"
                         && this.owner == game.ActiveObjects[targetIndex].owner && typeOfObject != "mcs")
                    {
                        if(isBuilding == false || typeOfObject == "flagship")
                        {
                            if (game.collisionDetector.CollidesWith(this, game.ActiveObjects[targetIndex]) == true)
                            {
                                FleetPortal fleetPortal = (FleetPortal)game.ActiveObjects[targetIndex];
                                if (fleetPortal.isEntrance == true)
                                {
                                    bool allowFPTravel = true;
                                    if (currentSystem.systemTypeString == "campaignSkirmish" || currentSystem.systemTypeString == "campaignSkirmishBase")
                                    {
                                        if (isFromFleet == false)
                                        {
                                            allowFPTravel = false;
                                        }
                                    }
                                    if (allowFPTravel == true)
                                    {
                                        // Both positions are read from the same portal object, so
                                        // every flash below is spawned at the portal itself.
                                        Vector3 entrancePos = game.ActiveObjects[targetIndex].position;
                                        Vector3 exitPos = game.ActiveObjects[targetIndex].position;
                                        // Setting fleetWarpActive and fleetWarpTarget hands the
                                        // unit over to the warp, and its whole order queue,
                                        // targets and rally path are cleared.
                                        this.fleetWarpActive = true;
                                        this.fleetWarpTarget = (Portal)game.ActiveObjects[targetIndex];

                                        this.targetObjects.Clear();
                                        this.rallyLines.path.Clear();
                                        this.moveOrders.Clear();

                                        // A flagship passes the same warp target to each of its
                                        // ship-building modules and clears their orders too, so
                                        // the modules travel with it.
                                        if (typeOfObject == "flagship")
                                        {
                                            Flagship flagship = (Flagship)this;

                                            for (int i = 0; i < flagship.shipBuildingModules.Count; i++)
                                            {
                                                flagship.shipBuildingModules[i].fleetWarpActive = true;
                                                flagship.shipBuildingModules[i].fleetWarpTarget = (Portal)game.ActiveObjects[targetIndex];

                                                flagship.shipBuildingModules[i].targetObjects.Clear();
                                                flagship.shipBuildingModules[i].rallyLines.path.Clear();
                                                flagship.shipBuildingModules[i].moveOrders.Clear();
                                            }



                                        }

                                        if (this.visible == true)
                                        {
                                            float distFromCam = Vector3.Distance(position, game.cameraPosition);

                                            if (distFromCam < game.gameSettings.effectsViewSlider)
                                            {
                                                // Each flash is added to game.ActiveSpriteEffects
                                                // first and then configured through the last index.
                                                // Lifespan is scaled by 2.0 plus 0.1 per index, so
                                                // from 2.0 up to 2.9 over the ten flashes, and
                                                // explodeRate is multiplied by 15 up to 24.
                                                for (int i = 0; i < 10; i++)
                                                {
                                                    Vector3 fpRotation = new Vector3(unitRand.Next(0, 360), unitRand.Next(0, 360), unitRand.Next(0, 360));
                                                    fpRotation = new Vector3(0, 0, 0);
                                                    SpriteEffectWarpFlash1 sewf1 = new SpriteEffectWarpFlash1();
                                                    game.ActiveSpriteEffects.Add(sewf1);
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, entrancePos, fpRotation, 0);
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.6f;
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * (2f + i * 0.1f);
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (15 + i);
                                                }

                                                // Five more flashes use random rotation components
                                                // from 0 to 359, a lifespan scaled by 1.5 and an
                                                // explodeRate multiplied by 30.
                                                for (int i = 0; i < 5; i++)
                                                {
                                                    Vector3 fpRotation = new Vector3(unitRand.Next(0, 360), unitRand.Next(0, 360), unitRand.Next(0, 360));
                                                    SpriteEffectWarpFlash1 sewf1 = new SpriteEffectWarpFlash1();
                                                    game.ActiveSpriteEffects.Add(sewf1);
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, exitPos, fpRotation, 0);
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.6f;
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * (1.5f);
                                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (2.0f * 15);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // TDPortal entry: the target must be a TDPortal with the same owner and the unit must
            // touch it. The warp and effects match the fleet portal case but without its entrance,
            // skirmish, building and flagship checks.
            if (targetObjects.Count > 0)
            {
                int targetIndex = game.FindObjectWithIndex(targetObjects[0]);
                if (targetIndex != -1)
                {
                    if (game.ActiveObjects[targetIndex].typeOfObject == "TDPortal"
                         && this.owner == game.ActiveObjects[targetIndex].owner
                        )
                    {
                        {
                            if (game.collisionDetector.CollidesWith(this, game.ActiveObjects[targetIndex]) == true)
                            {
                                Vector3 entrancePos = game.ActiveObjects[targetIndex].position;
                                Vector3 exitPos = game.ActiveObjects[targetIndex].position;
                                this.fleetWarpActive = true;
                                this.fleetWarpTarget = (Portal)game.ActiveObjects[targetIndex];

                                this.targetObjects.Clear();
                                this.rallyLines.path.Clear();
                                this.moveOrders.Clear();

                                if (visible == true)
                                {
                                    float distFromCam = Vector3.Distance(position, game.cameraPosition);

                                    if (distFromCam < game.gameSettings.effectsViewSlider)
                                    {
                                        for (int i = 0; i < 10; i++)
                                        {
                                            Vector3 fpRotation = new Vector3(unitRand.Next(0, 360), unitRand.Next(0, 360), unitRand.Next(0, 360));
                                            fpRotation = new Vector3(0, 0, 0);
                                            SpriteEffectWarpFlash1 sewf1 = new SpriteEffectWarpFlash1();
                                            game.ActiveSpriteEffects.Add(sewf1);
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, entrancePos, fpRotation, 0);
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.6f;
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * (2f + i * 0.1f);
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (15 + i);

                                        }

                                        for (int i = 0; i < 5; i++)
                                        {
                                            Vector3 fpRotation = new Vector3(unitRand.Next(0, 360), unitRand.Next(0, 360), unitRand.Next(0, 360));
                                            SpriteEffectWarpFlash1 sewf1 = new SpriteEffectWarpFlash1();
                                            game.ActiveSpriteEffects.Add(sewf1);
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, exitPos, fpRotation, 0);
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.6f;
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * (1.5f);
                                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= (2.0f * 15);

                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }

            // A fleet that holds no objects and is not waiting for any has its health set to zero
            // and everything it was doing cleared.
            if (typeOfObject == "fleet")
            {
                if (containedObjectIDs.Count == 0 && waitingForContainedObjects == false)
                {
                    this.currentHealth = 0;
                    targetObjects.Clear();
                    rallyLines.path.Clear();
                    moveOrders.Clear();
                }
            }

            // Touching a battle marker that has a sub-system adds this fleet to the marker, unless
            // the fleet is already waiting for its contained objects.
            if (this.targetObjects.Count > 0)
            {
                int targetIndex = game.FindObjectWithIndex(targetObjects[0]);
                if (targetIndex != -1)
                {
                    if (game.ActiveObjects[targetIndex].typeOfObject == "battleMarker")
                    {
                        if (game.collisionDetector.CollidesWith(this, game.ActiveObjects[targetIndex]) == true)
                        {
                            if (game.ActiveObjects[targetIndex].hasSubSystem == true)
                            {
                                if (this.waitingForContainedObjects == false)
                                {
                                    AddThisFleetToBattleMarker(targetIndex);
                                }
                            }
                        }
                    }
                }
            }

            // For a fleet aiming at a planet, docked becomes true when any fleet docked in the
            // planet's sub-system belongs to another owner. Without such a fleet, a planet of its
            // own owner simply ends the rally path.
            if (this.typeOfObject == "fleet")
            {
                if (this.targetObjects.Count > 0)
                {
                    int targetIndex = game.FindObjectWithIndex(targetObjects[0]);
                    if (targetIndex != -1)
                    {
                        bool docked = false;
                        if (game.ActiveObjects[targetIndex].typeOfObject == "planet")
                        {
                            if (game.ActiveObjects[targetIndex].hasSubSystem == true)
                            {
                                Planet planet = (Planet)game.ActiveObjects[targetIndex];
                                for (int x = 0; x < game.level1.solarSystems[game.FindSolarSystemWithIndex(planet.subSystem)].dockedFleets.Count; x++)
                                {
                                    if (game.level1.solarSystems[game.FindSolarSystemWithIndex(planet.subSystem)].dockedFleets[x].owner != owner)
                                    {
                                        docked = true;
                                    }
                                }
                            }
                        }

                        if (game.ActiveObjects[targetIndex].owner == owner && docked == false)
                        {
                            if (game.ActiveObjects[targetIndex].typeOfObject == "planet")
                            {
                                this.rallyLines.path.Clear();

                            }
                        }
                    }
                }
            }


            // Arrival at a planet with a sub-system while not already waiting for contained
            // objects. colonize is true when the planet owner and this owner are not allies. An
            // unfinished battle on this body gets this owner added once, or a new battle is
            // created when the arrival is hostile. Then ownership may transfer, and the contained
            // ships may be moved into the sub-system through a new fleet portal.
            if (this.targetObjects.Count > 0)
            {
                int targetIndex = game.FindObjectWithIndex(targetObjects[0]);
                if (targetIndex != -1)
                {
                    if (game.ActiveObjects[targetIndex].typeOfObject == "planet")
                    {
                        if (game.collisionDetector.CollidesWith(this, game.ActiveObjects[targetIndex]) == true)
                        {
                            if (game.ActiveObjects[targetIndex].hasSubSystem == true && waitingForContainedObjects == false)
                            {
                                bool colonize = false;
                                if (game.level1.getPlayersRelationship(game.ActiveObjects[targetIndex].owner, owner) != "allies")
                                {
                                    colonize = true;
                                }
                                bool battleExists = false;
                                for (int i = 0; i < currentSystem.battleEvents.Count; i++)
                                {                                    
                                    if (currentSystem.battleEvents[i].celestialBody != null)
                                    {
                                        if (currentSystem.battleEvents[i].battleFinished == false)
                                        {
                                            // Battles are matched to the target by comparing the
                                            // celestial body's id with the target id. Only
                                            // unfinished battles whose body is set are considered.
                                            if (currentSystem.battleEvents[i].celestialBody.id == targetObjects[0])
                                            {
                                                battleExists = true;
                                                bool containsPlayerAlready = false;
                                                for (int z = 0; z < currentSystem.battleEvents[i].players.Count; z++)
                                                {
                                                    if (currentSystem.battleEvents[i].players[z] == owner)
                                                    {
                                                        containsPlayerAlready = true;
                                                    }
                                                }

                                                if (containsPlayerAlready == false)
                                                {
                                                    currentSystem.battleEvents[i].players.Add(owner);
                                                }

                                            }
                                        }
                                    }
                                }

                                // A new battle lists the planet's owner first and this owner
                                // second, and it restarts the territory change timer of the
                                // current system. It is registered with the sub-system's
                                // associatedBattleEvents only when that sub-system can be found.
                                if (colonize == true && battleExists == false)
                                {
                                    currentSystem.objectGrid.territoryChangeTimer = currentSystem.objectGrid.territoryChangeTimerMax;

                                    BattleEvent newBattleEvent = new BattleEvent();
                                    newBattleEvent.isBattleMarker = false;
                                    newBattleEvent.celestialBody = (CelestialBody)game.ActiveObjects[targetIndex];
                                    newBattleEvent.players.Add(game.ActiveObjects[targetIndex].owner);
                                    newBattleEvent.players.Add(owner);
                                    currentSystem.battleEvents.Add(newBattleEvent);
                                    if (game.FindSolarSystemWithIndex(newBattleEvent.celestialBody.subSystem) != -1)
                                    {
                                        game.level1.solarSystems[game.FindSolarSystemWithIndex(newBattleEvent.celestialBody.subSystem)].associatedBattleEvents.Add(newBattleEvent);
                                    }
                                }

                                bool isOwner = false;
                                if (game.ActiveObjects[targetIndex].owner == this.owner)
                                {
                                    isOwner = true;
                                }
                                // Transfer of a planet this owner does not hold but is allied
                                // with, which is possible only when colonize is false. It happens
                                // when the fleet carries an mcs or a CommandShip, and the planet
                                // and all its connecting modules take this owner.
                                if (isOwner == false)
                                {
                                    bool containsSpecialUnit = false;
                                    for (int i = 0; i < containedObjectIDs.Count; i++)
                                    {
                                        if (game.ActiveObjects[game.FindObjectWithIndex(containedObjectIDs[i])].typeOfObject == "mcs"
                                           || game.ActiveObjects[game.FindObjectWithIndex(containedObjectIDs[i])].typeOfObject == "CommandShip")
                                        {
                                            containsSpecialUnit = true;
                                        }
                                    }

                                    if (containsSpecialUnit == true && colonize == false)
                                    {
                                        game.ActiveObjects[targetIndex].owner = this.owner;
                                        CelestialBody cBody = (CelestialBody)game.ActiveObjects[targetIndex];
                                        for (int i = 0; i < cBody.connectingModules.Count; i++)
                                        {
                                            cBody.connectingModules[i].owner = this.owner;
                                        }

                                        // When the body has more building nodes than connecting
                                        // modules, a blank module is placed on the nearest
                                        // unoccupied node. The first free node seeds the search
                                        // and later nodes replace it only when strictly closer, so
                                        // on a tie the earlier node wins.
                                        if (cBody.connectingModules.Count < cBody.buildingNodes.Count)
                                        {
                                            int nodeIndex = -1;
                                            float dist = -1;
                                            for (int i = 0; i < cBody.buildingNodes.Count; i++)
                                            {
                                                if (cBody.buildingNodes[i].occupied == false)
                                                {
                                                    if (nodeIndex == -1)
                                                    {
                                                        nodeIndex = i;
                                                        dist = Vector3.Distance(this.position, cBody.buildingNodes[i].position);
                                                    }
                                                    else
                                                    {
                                                        float currentDist = Vector3.Distance(this.position, cBody.buildingNodes[i].position);
                                                        if (currentDist < dist)
                                                        {
                                                            nodeIndex = i;
                                                            dist = currentDist;
                                                        }


                                                    }
                                                }
                                            }

                                            if (nodeIndex != -1)
                                            {
                                                // The blank takes the body's owner, which has
                                                // already been transferred, a size 1.3 times the
                                                // body's, and a fresh id from FindNextNewIndex. Its
                                                // own building nodes lying within 1 unit of the
                                                // position of the node's owner are marked occupied
                                                // and linked to that owner. It is then registered in
                                                // ActiveObjects, the system grid and the body's
                                                // connectingModules.
                                                CelestialModuleBlank blank = new CelestialModuleBlank();
                                                blank.owner = cBody.owner;
                                                blank.Initialize(game, game.Content, game.GraphicsDevice, cBody.buildingNodes[nodeIndex].position, new Vector3(0, 0, 0), game.FindNextNewIndex());
                                                blank.size = cBody.size * 1.3f;
                                                blank.currentSystem = cBody.currentSystem;

                                                cBody.buildingNodes[nodeIndex].occupied = true;
                                                blank.centerNode = cBody.buildingNodes[nodeIndex];
                                                for (int i = 0; i < blank.buildingNodes.Count; i++)
                                                {
                                                    if (Vector3.Distance(blank.buildingNodes[i].position, cBody.buildingNodes[nodeIndex].nodeOwner.position) < 1)
                                                    {
                                                        blank.buildingNodes[i].occupied = true;
                                                        blank.connectingModules.Add(cBody.buildingNodes[nodeIndex].nodeOwner);
                                                    }
                                                }
                                                game.ActiveObjects.Add(blank);
                                                currentSystem.objectGrid.AddID(blank);
                                                cBody.connectingModules.Add(blank);
                                            }
                                        }



                                        bool specialUnitDestroyed = false;
                                        for (int i = 0; i < this.containedObjectIDs.Count; i++)
                                        {
                                            if (specialUnitDestroyed == false)
                                            {
                                                if (game.ActiveObjects[game.FindObjectWithIndex(containedObjectIDs[i])].typeOfObject == "mcs"
                                                   || game.ActiveObjects[game.FindObjectWithIndex(containedObjectIDs[i])].typeOfObject != "CommandShip")
                                                {
                                                    game.ActiveObjects[game.FindObjectWithIndex(containedObjectIDs[i])].currentHealth = 0;
                                                    this.containedObjectIDs.RemoveAt(i);
                                                    specialUnitDestroyed = true;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Ships go into the sub-system when it exists and it already holds
                                // docked fleets, a battle is under way on the body, or the arrival
                                // is hostile. A fleet portal is spawned in the sub-system and the
                                // fleet's ships are placed around it.
                                if (game.FindSolarSystemWithIndex(game.ActiveObjects[targetIndex].subSystem) != -1)
                                {
                                    if (game.level1.solarSystems[game.FindSolarSystemWithIndex(game.ActiveObjects[targetIndex].subSystem)].dockedFleets.Count != 0 || battleExists == true || colonize == true)
                                    {

                                        Vector3 fleetPortalOffset = new Vector3(0, 0, 0);
                                        Vector3 shipOffset = new Vector3(0, 0, 0);
                                        // portalRand is seeded from game.RandomSeed, so the
                                        // scatter of ships follows that seed. rad grows with the
                                        // square root of the ship count: 4 ships give 20000 and 9
                                        // ships give 30000.
                                        System.Random portalRand = new System.Random(game.RandomSeed());
                                        int rad = 1000;
                                        rad = (int)(Math.Sqrt(containedObjectIDs.Count) * 10000);
                                        Vector3 portalPos2 = game.ActiveObjects[targetIndex].position;
                                        int sys = game.ActiveObjects[targetIndex].subSystem;
                                        // By default the portal is placed width/2.5 from the
                                        // sub-system centre plus 75000. When this owner is the
                                        // first non-neutral player listed in the body's unfinished
                                        // battle, it is placed at width/4.5 minus 200000 instead.
                                        float extraDist = game.level1.solarSystems[game.FindSolarSystemWithIndex(sys)].systemWidth / 2.5f;
                                        float extraDist2 = 75000;

                                        bool playerAttacking = false;
                                        for (int i = 0; i < currentSystem.battleEvents.Count; i++)
                                        {
                                            if (currentSystem.battleEvents[i].celestialBody != null)
                                            {
                                                if (currentSystem.battleEvents[i].battleFinished == false)
                                                {
                                                    if (currentSystem.battleEvents[i].celestialBody.id == targetObjects[0])
                                                    {
                                                        bool foundFirstPlayer = false;
                                                        for (int z = 0; z < currentSystem.battleEvents[i].players.Count; z++)
                                                        {
                                                            if (currentSystem.battleEvents[i].players[z] != "neutral")
                                                            {
                                                                if (foundFirstPlayer == false)
                                                                {
                                                                    if (currentSystem.battleEvents[i].players[z] == owner)
                                                                    {
                                                                        playerAttacking = true;
                                                                    }
                                                                    foundFirstPlayer = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        if (playerAttacking == true)
                                        {
                                            extraDist = game.level1.solarSystems[game.FindSolarSystemWithIndex(sys)].systemWidth / 4.5f;
                                            extraDist2 = -200000;
                                        }

                                        fleetPortalOffset = new Vector3(0, 0, 0);
                                        // The portal's position in the sub-system is the
                                        // horizontal direction from the planet to the fleet in the
                                        // parent system, scaled by both distances and capped at
                                        // width/2.25. Example: width 900000 gives 360000 plus
                                        // 75000, that is 435000, which is capped at 400000. The
                                        // portal therefore appears on the side the fleet
                                        // approached from.
                                        fleetPortalOffset = this.position - portalPos2;
                                        fleetPortalOffset.Y = 0;
                                        fleetPortalOffset.Normalize();
                                        Vector3 fleetPortalOffset2 = fleetPortalOffset;
                                        fleetPortalOffset = fleetPortalOffset * extraDist;
                                        fleetPortalOffset = fleetPortalOffset + fleetPortalOffset2 * (extraDist2);
                                        if (fleetPortalOffset.Length() > game.level1.solarSystems[game.FindSolarSystemWithIndex(sys)].systemWidth / 2.25f)
                                        {
                                            fleetPortalOffset.Normalize();
                                            fleetPortalOffset = fleetPortalOffset * game.level1.solarSystems[game.FindSolarSystemWithIndex(sys)].systemWidth / 2.25f;

                                        }

                                        // A point closer than 1.5 planet radii to a celestial body
                                        // is pushed straight out to exactly that distance.
                                        // Example: radius 10000 sets the limit at 15000, and a
                                        // point 12000 away moves 3000 outward. The bodies are
                                        // checked once each, in list order.
                                        int asteroidC = 0;
                                        for (asteroidC = 0; asteroidC < game.level1.solarSystems[game.FindSolarSystemWithIndex(sys)].celestialBodies.Count; asteroidC++)
                                        {
                                            float currentDist = Vector3.Distance(fleetPortalOffset, game.level1.solarSystems[game.FindSolarSystemWithIndex(sys)].celestialBodies[asteroidC].position);
                                            if (currentDist < game.level1.solarSystems[game.FindSolarSystemWithIndex(sys)].celestialBodies[asteroidC].planetRadius * 1.5f)
                                            {
                                                Vector3 direction = fleetPortalOffset - game.level1.solarSystems[game.FindSolarSystemWithIndex(sys)].celestialBodies[asteroidC].position;
                                                direction.Normalize();
                                                float extraDist3 = game.level1.solarSystems[game.FindSolarSystemWithIndex(sys)].celestialBodies[asteroidC].planetRadius * 1.5f - currentDist;
                                                direction = direction * extraDist3;
                                                fleetPortalOffset = fleetPortalOffset + direction;
                                            }
                                        }

                                        this.fleetPortalPosition = fleetPortalOffset;
                                        FleetPortal fleetPortal = new FleetPortal();
                                        fleetPortal.owner = this.owner;
                                        fleetPortal.parentFleet = (Fleet)this;

                                        fleetPortal.Initialize(game, game.Content, game.GraphicsDevice, fleetPortalOffset,
                                           new Vector3(0, 1.57075f, 0), (int)(game.FindNextNewIndex()));
                                        game.ActiveObjects.Add(fleetPortal);
                                        fleetPortal.currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(sys)];
                                        game.level1.solarSystems[game.FindSolarSystemWithIndex(sys)].objectGrid.AddID(fleetPortal);




                                        // onlyCarrierUnits is true when every contained object
                                        // that can be found is an mcs or a CommandShip. Normally
                                        // those two types stay with the fleet; in that case the
                                        // transfer loop moves just the first one it finds, because
                                        // it resets the flag after one pass.
                                        bool onlyCarrierUnits = false;
                                        if (containedObjectIDs.Count > 0)
                                        {
                                            onlyCarrierUnits = true;
                                        }
                                        for (int i = 0; i < containedObjectIDs.Count; i++)
                                        {
                                            int objectIndex = game.FindObjectWithIndex(containedObjectIDs[i]);
                                            if (objectIndex != -1)
                                            {
                                                if (game.ActiveObjects[objectIndex].typeOfObject != "mcs"
                                                   && game.ActiveObjects[objectIndex].typeOfObject != "CommandShip")
                                                {
                                                    onlyCarrierUnits = false;
                                                }
                                            }
                                        }


                                        for (int i = 0; i < containedObjectIDs.Count; i++)
                                        {
                                            int objectIndex = game.FindObjectWithIndex(containedObjectIDs[i]);
                                            if (objectIndex != -1)
                                            {
                                                if ((game.ActiveObjects[objectIndex].typeOfObject != "mcs"
                                                   && game.ActiveObjects[objectIndex].typeOfObject != "CommandShip")
                                                    || onlyCarrierUnits == true)
                                                {
                                                    onlyCarrierUnits = false;

                                                    // Each ship gets a random X and Z offset from -rad
                                                    // up to rad, plus 2*rad along the direction from the
                                                    // portal toward the sub-system centre. Example: rad
                                                    // 20000 gives a spread of ±20000 shifted 40000
                                                    // inward. The base point is the approach direction
                                                    // times extraDist, without extraDist2 or the cap,
                                                    // and is then pushed out of any body.
                                                    shipOffset = new Vector3(portalRand.Next(-rad, rad), 0, portalRand.Next(-rad, rad));
                                                    Vector3 dir = -fleetPortalOffset;
                                                    dir.Normalize();
                                                    dir = dir * (rad * 2);
                                                    shipOffset = shipOffset + dir;

                                                    // The ship is removed from its old system's grid
                                                    // before currentSystem changes and added to the new
                                                    // grid only after its position is set; the grids are
                                                    // looked up through currentSystem, so this order
                                                    // must be kept.
                                                    game.level1.solarSystems[game.FindSolarSystemWithIndex(game.ActiveObjects[objectIndex].currentSystem.systemID)].objectGrid.RemoveID(game.ActiveObjects[objectIndex]);
                                                    game.ActiveObjects[objectIndex].currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(sys)];
                                                    fleetPortalOffset = new Vector3(0, 0, 0);
                                                    fleetPortalOffset = this.position - portalPos2;
                                                    fleetPortalOffset.Y = 0;
                                                    fleetPortalOffset.Normalize();
                                                    fleetPortalOffset = fleetPortalOffset * extraDist;
                                                    Vector3 combFPAndOffset = fleetPortalOffset + shipOffset;
                                                    for (asteroidC = 0; asteroidC < game.ActiveObjects[objectIndex].currentSystem.celestialBodies.Count; asteroidC++)
                                                    {
                                                        float currentDist = Vector3.Distance(combFPAndOffset, game.ActiveObjects[objectIndex].currentSystem.celestialBodies[asteroidC].position);
                                                        if (currentDist < game.ActiveObjects[objectIndex].currentSystem.celestialBodies[asteroidC].planetRadius * 1.5f)
                                                        {
                                                            Vector3 direction = combFPAndOffset - game.ActiveObjects[objectIndex].currentSystem.celestialBodies[asteroidC].position;
                                                            direction.Normalize();
                                                            float extraDist3 = game.ActiveObjects[objectIndex].currentSystem.celestialBodies[asteroidC].planetRadius * 1.5f - currentDist;
                                                            direction = direction * extraDist3;
                                                            combFPAndOffset = combFPAndOffset + direction;
                                                        }
                                                    }
                                                    // Orders and targets are reset, and a player order
                                                    // to the ship's own position holds it in place.
                                                    // Engine exhaust trails are cleared so no trail
                                                    // spans the jump. Group members are placed on the
                                                    // same point and reset the same way.
                                                    game.ActiveObjects[objectIndex].position = combFPAndOffset;
                                                    game.ActiveObjects[objectIndex].lastPosition = combFPAndOffset;
                                                    game.ActiveObjects[objectIndex].targetObjects.Clear();
                                                    game.ActiveObjects[objectIndex].moveOrders.Clear();
                                                    game.ActiveObjects[objectIndex].isFromFleet = true;
                                                    MoveOrder newMoveOrder = new MoveOrder();
                                                    newMoveOrder.destination = game.ActiveObjects[objectIndex].position;
                                                    newMoveOrder.hasTarget = false;
                                                    newMoveOrder.isPlayerOrder = true;
                                                    game.ActiveObjects[objectIndex].moveOrders.Add(newMoveOrder);
                                                    for (int x = 0; x < game.ActiveObjects[objectIndex].Weapons.Count; x++)
                                                    {
                                                        if (game.ActiveObjects[objectIndex].Weapons[x].isEngine == true)
                                                        {
                                                            game.ActiveObjects[objectIndex].Weapons[x].exhaustTrails.Clear();
                                                        }
                                                    }



                                                    if (game.ActiveObjects[objectIndex].isGroup == true)
                                                    {
                                                        for (int u = 0; u < game.ActiveObjects[objectIndex].selectionObjects.Count; u++)
                                                        {
                                                            game.ActiveObjects[objectIndex].selectionObjects[u].position = combFPAndOffset;
                                                            game.ActiveObjects[objectIndex].selectionObjects[u].lastPosition = combFPAndOffset;
                                                            game.ActiveObjects[objectIndex].selectionObjects[u].targetObjects.Clear();
                                                            game.ActiveObjects[objectIndex].selectionObjects[u].moveOrders.Clear();
                                                            for (int x = 0; x < game.ActiveObjects[objectIndex].selectionObjects[u].Weapons.Count; x++)
                                                            {
                                                                if (game.ActiveObjects[objectIndex].selectionObjects[u].Weapons[x].isEngine == true)
                                                                {
                                                                    game.ActiveObjects[objectIndex].selectionObjects[u].Weapons[x].exhaustTrails.Clear();
                                                                }
                                                            }
                                                        }
                                                    }

                                                    game.level1.solarSystems[game.FindSolarSystemWithIndex(sys)].objectGrid.AddID(game.ActiveObjects[objectIndex]);




                                                    // The ship's weapons are switched to the new system
                                                    // as well.
                                                    for (int x = 0; x < game.ActiveObjects[game.FindObjectWithIndex(containedObjectIDs[i])].Weapons.Count; x++)
                                                    {
                                                        game.ActiveObjects[game.FindObjectWithIndex(containedObjectIDs[i])].Weapons[x].currentSystem = game.ActiveObjects[objectIndex].currentSystem;

                                                    }
                                                }
                                            }
                                        }

                                        // The fleet is listed as docked in the sub-system and
                                        // marked as waiting for its contained objects. That mark
                                        // blocks this block, battle marker joining, fleet battles
                                        // and the empty-fleet removal above on later frames. Its
                                        // own orders and targets are cleared.
                                        if (this.typeOfObject == "fleet")
                                        {
                                            game.level1.solarSystems[game.FindSolarSystemWithIndex(sys)].dockedFleets.Add(this);
                                        }
                                        this.waitingForContainedObjects = true;

                                        this.targetObjects.Clear();
                                        this.moveOrders.Clear();
                                    }
                                }
                                // After any planet contact of this kind the front target and front
                                // order are dropped. The count checks matter because the portal
                                // path may already have cleared both lists.
                                if (targetObjects.Count > 0)
                                {
                                    targetObjects.RemoveAt(0);
                                }

                                if (moveOrders.Count > 0)
                                {
                                    moveOrders.RemoveAt(0);
                                }
                            }
                        }
                    }
                }
            }

            // Colony ships arriving at their own or a neutral planet or moon that has no
            // sub-system. The nearest unoccupied upgrade node is chosen. The ship must be within
            // 0.4 planet radii of that node, but never less than 50000. Example: radius 200000
            // gives 80000, while radius 60000 gives 24000, which is raised to 50000.
            if (this.targetObjects.Count > 0)
            {
                if (this.isInGroup == false && this.isGroup == false)
                {
                    int targetIndex = game.FindObjectWithIndex(targetObjects[0]);
                    if (targetIndex != -1)
                    {
                        if (game.ActiveObjects[targetIndex].typeOfObject == "planet" || game.ActiveObjects[targetIndex].typeOfObject == "moon")
                        {
                            if (game.ActiveObjects[targetIndex].owner == this.owner || game.ActiveObjects[targetIndex].owner == "neutral")
                            {
                                if (game.ActiveObjects[targetIndex].typeOfObject == "planet" || game.ActiveObjects[targetIndex].typeOfObject == "moon")
                                {
                                    if (game.collisionDetector.CollidesWith(this, game.ActiveObjects[targetIndex]) == true)
                                    {
                                        if (game.ActiveObjects[targetIndex].hasSubSystem == false)
                                        {
                                            if (typeOfObject == "colonyShip1" || typeOfObject == "colonyShip2" || typeOfObject == "colonyShip3" || typeOfObject == "colonyShip4"
                                                || typeOfObject == "UColonyShip1" || typeOfObject == "UColonyShip2" || typeOfObject == "UColonyShip3" || typeOfObject == "UColonyShip4")
                                            {
                                                bool freeNodeExists = false;
                                                int closestNode = -1;
                                                float closestDist = -1;
                                                CelestialBody cBody = (CelestialBody)game.ActiveObjects[targetIndex];
                                                for (int i = 0; i < cBody.upgradeNodes.Count; i++)
                                                {
                                                    if (cBody.upgradeNodes[i].occupied == false)
                                                    {
                                                        freeNodeExists = true;
                                                        if (closestDist == -1 || Vector3.Distance(this.position, cBody.upgradeNodes[i].position) < closestDist)
                                                        {
                                                            closestNode = i;
                                                            closestDist = Vector3.Distance(this.position, cBody.upgradeNodes[i].position);
                                                        }
                                                    }
                                                }


                                                if (freeNodeExists == true)
                                                {
                                                    float planetNodeDist = cBody.planetRadius * 0.4f;
                                                    if (planetNodeDist < 50000)
                                                    {
                                                        planetNodeDist = 50000;
                                                    }
                                                    if (Vector3.Distance(this.position, cBody.upgradeNodes[closestNode].position) < planetNodeDist)
                                                    {


                                                        // Within range the body takes this owner, and the
                                                        // ship removes itself by dropping to zero health
                                                        // without an explosion. It then builds the structure
                                                        // that matches its type at the node nearest to it.
                                                        // Of the two type chains below, the one that matches
                                                        // its type does the building.
                                                        game.ActiveObjects[targetIndex].owner = this.owner;
                                                        currentHealth = 0;
                                                        causeExplosion = false;



                                                        if (typeOfObject == "colonyShip1")
                                                        {
                                                            cBody.BuildAtClosestNode("mine", position, -1);
                                                        }
                                                        else
                                                        {
                                                            if (typeOfObject == "colonyShip2")
                                                            {
                                                                cBody.BuildAtClosestNode("atmosphereFactory", position, -1);
                                                            }
                                                            else
                                                            {
                                                                if (typeOfObject == "colonyShip3")
                                                                {
                                                                    cBody.BuildAtClosestNode("planetCannon", position, -1);
                                                                }
                                                                else
                                                                {
                                                                    if (typeOfObject == "colonyShip4")
                                                                    {
                                                                        cBody.BuildAtClosestNode("tradeStation", position, -1);
                                                                    }
                                                                }
                                                            }
                                                        }



                                                        if (typeOfObject == "UColonyShip1")
                                                        {
                                                            cBody.BuildAtClosestNode("mineU", position, -1);
                                                        }
                                                        else
                                                        {
                                                            if (typeOfObject == "UColonyShip2")
                                                            {
                                                                cBody.BuildAtClosestNode("atmosphereFactoryU", position, -1);
                                                            }
                                                            else
                                                            {
                                                                if (typeOfObject == "UColonyShip3")
                                                                {
                                                                    cBody.BuildAtClosestNode("planetCannonU", position, -1);
                                                                }
                                                                else
                                                                {
                                                                    if (typeOfObject == "UColonyShip4")
                                                                    {
                                                                        cBody.BuildAtClosestNode("tradeStationU", position, -1);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Out of range, the front order is redirected to the
                                                        // chosen node so the ship keeps approaching it.
                                                        if (moveOrders.Count > 0)
                                                        {
                                                            moveOrders[0].destination = cBody.upgradeNodes[closestNode].position;
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }




            if (this.targetObjects.Count > 0)
            {
                int targetIndex = game.FindObjectWithIndex(targetObjects[0]);
                if (targetIndex != -1)
                {
                    {
                        // A harvester whose target is neither a refinery nor an SRefinery of its
                        // own owner drops the front order. Every targetObjects entry equal to that
                        // order's target id is removed first, and the destination is set to the
                        // current position so the harvester stops.
                        bool isHarvester = false;
                        if (typeOfObject == "harvester" || typeOfObject == "UHarvester")
                        {
                            isHarvester = true;
                        }
                        if (isHarvester)
                        {
                            if ((!(game.ActiveObjects[targetIndex].typeOfObject == "refinery")
                                && !(game.ActiveObjects[targetIndex].typeOfObject == "SRefinery"))
                                || this.owner != game.ActiveObjects[targetIndex].owner)
                            {
                                if (moveOrders.Count > 0)
                                {

                                    for (int x = targetObjects.Count - 1; x >= 0; x--)
                                    {
                                        if (targetObjects[x] == moveOrders[0].targetID)
                                        {
                                            targetObjects.RemoveAt(x);
                                        }
                                    }
                                    moveOrders.RemoveAt(0);
                                    destination = this.position;
                                }

                            }
                        }

                    }
                }
            }

            {
                // Harvesters also reject attack-move orders in the same way, dropping the order
                // and its target entries and stopping in place.
                bool isHarvester = false;
                if (typeOfObject == "harvester" || typeOfObject == "UHarvester")
                {
                    isHarvester = true;
                }
                if (isHarvester)
                {
                    if (moveOrders.Count > 0 && moveOrders[0].isAttackMove == true)
                    {
                        if (moveOrders[0].isAttackMove == true)
                        {
                            for (int x = targetObjects.Count - 1; x >= 0; x--)
                            {
                                if (targetObjects[x] == moveOrders[0].targetID)
                                {
                                    targetObjects.RemoveAt(x);
                                }
                            }
                            moveOrders.RemoveAt(0);
                            destination = this.position;
                        }
                    }
                }
            }




            // Units other than colony ships and fleets that aim at a non-enemy planet or moon
            // without a sub-system are sent to a point beside the body instead. The targeted order
            // becomes a plain move: hasTarget is cleared, targetID becomes -1 and the matching
            // target entries are removed. The arrival logic above can then finish it normally.
            if (targetObjects.Count > 0)
            {
                //finds the offset
                int targetIndex = game.FindObjectWithIndex(targetObjects[0]);
                if (targetIndex != -1)
                {
                    if (game.ActiveObjects[targetIndex].typeOfObject == "planet" || game.ActiveObjects[targetIndex].typeOfObject == "moon")
                    {

                        if (game.ActiveObjects[targetIndex].hasSubSystem == false)
                        {
                            if (!(typeOfObject == "colonyShip1") && !(typeOfObject == "colonyShip2") && !(typeOfObject == "colonyShip3") && !(typeOfObject == "colonyShip4")
                                && !(typeOfObject == "UColonyShip1") && !(typeOfObject == "UColonyShip2") && !(typeOfObject == "UColonyShip3") && !(typeOfObject == "UColonyShip4")
                                && !(typeOfObject == "fleet"))
                            {

                                bool doCalc = false;
                                if (game.level1.getPlayersRelationship(this.owner, game.ActiveObjects[targetIndex].owner) != "enemies")
                                {
                                    doCalc = true;
                                }
                                if (doCalc == true)
                                {
                                    // The code compares this value with π/4 and 7π/4: a value
                                    // below the first or above the second selects the first hit
                                    // sphere of a multi-sphere object, doubled, instead of the
                                    // model radius.
                                    float directionSign = FindAngleBetweenDirections(this, game.ActiveObjects[targetIndex]);
                                    Vector3 dirVector = game.ActiveObjects[targetIndex].position - this.position;
                                    Vector3 newDir = dirVector;
                                    // When the unit is within 1 unit of the body's centre, a
                                    // random direction is used instead. Each component is from
                                    // -0.50 to 0.49 before normalising.
                                    if (newDir.Length() < 1)
                                    {
                                        newDir = new Vector3((this.unitRand.Next(0, 100) - 50) / 100.0f, 0,
                                                            (this.unitRand.Next(0, 100) - 50) / 100.0f);
                                    }
                                    newDir.Normalize();
                                    float hitRadius = 0;

                                    if (game.ActiveObjects[targetIndex].hasMultipleHitSpheres == true)
                                    {
                                        if (Math.Abs(directionSign) < Math.PI / 4.0f || Math.Abs(directionSign) > Math.PI * 7 / 4.0f)
                                        {
                                            hitRadius = hitRadius + game.ActiveObjects[targetIndex].multipleHitSpheres[0].Radius * 2.0f;
                                        }
                                        else
                                        {
                                            hitRadius = hitRadius + game.ActiveObjects[targetIndex].modelRadius * 1.2f;
                                        }
                                    }
                                    else
                                    {
                                        hitRadius = hitRadius + game.ActiveObjects[targetIndex].modelRadius * 1.2f;
                                    }

                                    if (this.hasMultipleHitSpheres == true)
                                    {
                                        if (Math.Abs(directionSign) < Math.PI / 4.0f || Math.Abs(directionSign) > Math.PI * 7 / 4.0f)
                                        {
                                            hitRadius = hitRadius + multipleHitSpheres[0].Radius * 2.0f;
                                        }
                                        else
                                        {
                                            hitRadius = hitRadius + this.modelRadius * 1.00f;
                                        }
                                    }
                                    else
                                    {
                                        hitRadius = hitRadius + this.modelRadius * 1.00f;
                                    }

                                    // The stop point lies hitRadius times 2/1.9 back from the
                                    // body's centre, along the line from the unit. Example: a
                                    // target radius of 1000, times 1.2, plus an own radius of 100
                                    // gives 1300, so the point is about 1368 units out.
                                    Vector3 offsetVector = (newDir * hitRadius);
                                    Vector3 radOrbitPos = offsetVector / 1.9f;

                                    Vector3 destination2 = game.ActiveObjects[targetIndex].position - (radOrbitPos * 2.0f);

                                    if (moveOrders.Count > 0)
                                    {
                                        
                                        moveOrders[0].hasTarget = false;
                                        for (int x = targetObjects.Count - 1; x >= 0; x--)
                                        {
                                            if (targetObjects[x] == moveOrders[0].targetID)
                                            {
                                                targetObjects.RemoveAt(x);
                                            }
                                        }
                                        moveOrders[0].targetID = -1;
                                        moveOrders[0].destination = destination2;
                                    }
                                }
                            }
                        }
                    }

                }
            }





            // Fleet contact: a fleet or tradeFleet touching another fleet or tradeFleet starts a
            // fleet battle. The other fleet's fleetImmuneTimer must be exactly zero and neither
            // side may be waiting for contained objects. This fleet must hold ships, and the other
            // one must hold ships unless it is a tradeFleet. Their owners must be enemies.
            if (targetObjects.Count > 0)
            {
                if (this.typeOfObject == "fleet" || this.typeOfObject == "tradeFleet")
                {
                    int targetIndex = game.FindObjectWithIndex(targetObjects[0]);
                    if (targetIndex != -1)
                    {
                        if (game.ActiveObjects[targetIndex].typeOfObject == "fleet" || game.ActiveObjects[targetIndex].typeOfObject == "tradeFleet")
                        {
                            if (game.ActiveObjects[targetIndex].fleetImmuneTimer == 0)
                            {
                                if (game.collisionDetector.CollidesWith(this, game.ActiveObjects[targetIndex]) == true)
                                {
                                    if (this.waitingForContainedObjects == false &&
                                        game.ActiveObjects[targetIndex].waitingForContainedObjects == false)
                                    {
                                        if (containedObjectIDs.Count > 0)
                                        {
                                            if (game.ActiveObjects[targetIndex].containedObjectIDs.Count > 0 || game.ActiveObjects[targetIndex].typeOfObject == "tradeFleet")
                                            {
                                                if (game.level1.getPlayersRelationship(owner, game.ActiveObjects[targetIndex].owner) == "enemies")
                                                {
                                                    CreateFleetBattleEvent(targetIndex, false, 0);
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }


    }
}
