using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    // Main Game-Play Class
    public partial class Unit : GameObject
    {
        /*
         * When there is a generated offset due an object being in the way, the unit will look at the two offsets and compare which one is better
         * If considered accurate, the distance between the object and the offset is multiplied by how many object IDs are in the way
         * This essentially causes units to care about units directly in the way of their offset more compared to one 1+ units behind the offset
         */

        /*
         * A Command Center Unit will be offset one M times, due to it being one unit
         */
        public void MoveCommandCenterAway(GameObject object1, GameObject object2, float angleBetween)
        {
            // Making sure both objects are alive
            if (object1.currentHealth <= 0 || object2.currentHealth <= 0) { return; }
            // Set a copy for the original object since we want to modify.
            GameObject copyObject = object1;

            // Find out if the collision is between a CommandCenter module, and change the object to one of the command center's modules
            bool isCCUnit = false;
            // Pushes object1 away from object2. When object1 is a Command Center, the push uses
            // whichever collided module touches object2. If several match, the last one found is
            // used.
            if (object1.typeOfObject == "CommandCenter" && object1.collidedCCModuleObjects != null)
            {
                // This object is a CommandCenter
                CommandCenter ccObject = (CommandCenter)object1;
                for (int i = 0; i < ccObject.collidedCCModuleObjects.Count; i++)
                {
                    // Check to see which module is being collided on
                    if (game.collisionDetector.CollidesWithCC(ccObject.collidedCCModuleObjects[i], object2))
                    {
                        isCCUnit = true;
                        object1 = ccObject.collidedCCModuleObjects[i];
                    }
                }
            }

            Vector3 midPointPos = object1.position - object2.position;                              //Finding midpoint between objects
            midPointPos = object2.position + (midPointPos / 2);                                     //Finding midpoint between objects

            Vector3 pushAwayVector = object1.position - object2.position;                           //Find vector
            Vector3 originalPushAwayVector = object1.position - object2.position;                   //Save original vector
            Vector3 originalPos = object1.position;                                                 //Save original position
            float originalModelRadius = object1.modelRadius;                                        //Save original model radius in case the module changes the way the unit is being pushed
            if (isCCUnit)
            {
                // Half the module-to-object distance sets how far the push reaches along the
                // parent's direction.
                float distance = pushAwayVector.Length() * 0.5f;                                    // Make the distance the push should be from the unit
                // Restore the parent object. The module only supplies the push distance, and the
                // order is placed on the parent.
                object1 = copyObject;                                                               // Reassign the path for the object pathfinding
                pushAwayVector = object1.position - object2.position;                               // Get new module information
                pushAwayVector.Normalize();                                                         // Normalize the path
                pushAwayVector *= distance;                                                         // Make the path the m distance from the unit it is being pushed away from
                // Make sure the path doesnt make them move towards it while pushing away when it is normalized.
                if (Vector3.Distance(object1.position + pushAwayVector, object2.position) < Vector3.Distance(object1.position, object2.position))
                {
                    pushAwayVector *= -1;
                }
                // Make sure the midpoint is in the right place, as we changed the object1 position above
                midPointPos = object1.position;
            }
            Vector3 cResultantForce = new Vector3(0, 0, 0);                     // Command Center all modules resultant force
            Vector3 ccOtherResultant = new Vector3(0, 0, 0);                    // Command Center all modules resultant force

            if (object1.typeOfObject == "CommandCenter" && object1.collidedCCModuleObjects != null)
            {
                CommandCenter commandCenter = (CommandCenter)object1;
                float totalDistance = 0;
                float totalDistance2 = 0;

                // Go through all the modules of the command center, add up the distances between the Command Center's modules, and the object that is being pushed away
                for (int i = 0; i < commandCenter.buildingModules.Count; i++)
                {
                    // Distance between the other object and the current iterated module
                    totalDistance += Vector3.Distance(object2.position, commandCenter.buildingModules[i].position);

                    // Distance between the command center "Parent" object and the iterated module
                    totalDistance2 += Vector3.Distance(commandCenter.position, commandCenter.buildingModules[i].position);
                }

                // Go through all modules, adding to the resultant forces according to the ratio between the current module, and all other module points
                for (int i = 0; i < commandCenter.buildingModules.Count; i++)
                {
                    // Find prortionate distance for module
                    cResultantForce += object2.position - commandCenter.buildingModules[i].position;

                    // Find prortionate distance for Parent
                    ccOtherResultant += commandCenter.position - commandCenter.buildingModules[i].position;
                }

                // Find the average distance according to how many modules there are
                if (totalDistance > 0) { cResultantForce /= totalDistance; }
                // The totals are zero when there are no modules or all of them sit on the same
                // point, so division is skipped then.
                if (totalDistance2 > 0) { ccOtherResultant /= totalDistance2; }
            }

            // Stays zero unless the Command Center sidestep below is computed, and only a non-zero
            // sidestep triggers the blended push.
            Vector3 otherMovementPath = new Vector3(0.0f, 0.0f, 0.0f);                      // Original Offset Path
            // && binds tighter than ||, so this runs when a Command Center module was hit, or when
            // object2 cannot move.
            if (object1.typeOfObject == "CommandCenter" && isCCUnit != false || object1.typeOfObject == "CommandCenter" && !object2.movable)
            {
                if (object1.moveOrders.Count > 0)
                {
                    bool ignoreObject2 = false;
                    for (int k = 0; k < object1.moveOrders[0].ignoreIDs.Count; k++)
                    {
                        if (object1.moveOrders[0].ignoreIDs[k] == object2.id) { ignoreObject2 = true; }
                    }
                    if (!ignoreObject2)
                    {
                        // Cross product in the XZ plane of the direction to the destination and
                        // the direction to object2. Its sign tells which side of the travel line
                        // object2 is on. When it is negative, the collision vector below is
                        // flipped.
                        float side = (object1.moveOrders[0].destination.X - object1.position.X) * (object2.position.Z - object1.position.Z) - (object1.moveOrders[0].destination.Z - object1.position.Z) * (object2.position.X - object1.position.X);

                        MoveOrder newOrder = new MoveOrder();
                        MoveOrderOffset newOrderOffset1 = new MoveOrderOffset();
                        MoveOrderIntermediate newOrderOffset2 = new MoveOrderIntermediate();

                        Vector3 collisionVector = object2.position - object1.position;
                        if (side < 0)
                        {
                            collisionVector = object1.position - object2.position;
                        }
                        Vector3 collisionVectorCopy = object2.position - object1.position;
                        collisionVectorCopy.Normalize();
                        Vector3 destinationVector = object1.moveOrders[0].destination - object1.position;
                        destinationVector.Normalize();

                        // Some of the move finish for reasons unknown.  Not sure how to fix it, but this is a hotfix
                        float dotResult = Vector3.Dot(destinationVector, collisionVectorCopy);
                        // A negative dot product means object2 lies against the direction of
                        // travel, so any pending offsets for this order are dropped.
                        if (dotResult < 0)
                        { object1.moveOrders[0].offsetMoveOrders.Clear(); }
                        // Rotates the collision vector 90 degrees in the XZ plane and scales it to
                        // a quarter of its length, keeping Y as it is. For example, (4,0,0)
                        // becomes (0,0,-1).
                        Vector3 commandCenterOtherMovementPath = new Vector3(collisionVector.Z * (1 * 0.25f), collisionVector.Y, collisionVector.X * (1 * -0.25f));
                        // A sidestep that would bring the object closer to object2 is reversed so
                        // it always leads away.
                        if (Vector3.Distance(object1.position + commandCenterOtherMovementPath, object2.position) < Vector3.Distance(object1.position, object2.position))
                        {
                            commandCenterOtherMovementPath *= -1;
                        }
                        otherMovementPath = commandCenterOtherMovementPath;
                    }
                }
            }
            bool midResultant = false;
            if (otherMovementPath.Length() > 0)
            {
                pushAwayVector += cResultantForce * 1;
                pushAwayVector += ccOtherResultant * 2;
                pushAwayVector += otherMovementPath;
                // Weighted blend: push vector 1, module resultant 1, parent resultant 2 and
                // sidestep 1, for a total weight of 5.
                pushAwayVector /= 5.0f;

                // If After the offsets, it is still not away time to print
                if (Vector3.Distance(originalPos + pushAwayVector, object2.position) < object2.modelRadius + originalModelRadius)
                {
                    // If the blend still leaves the bodies overlapping, fall back to the original
                    // push, weighted 1, plus the module resultant, weighted 2, divided by 3.
                    pushAwayVector = new Vector3(0, 0, 0);
                    pushAwayVector += cResultantForce * 2;
                    pushAwayVector += originalPushAwayVector;
                    pushAwayVector /= 3.0f;
                    midResultant = true;
                }
            }
            // Y is zeroed so the offset point stays on the ground plane.
            midPointPos.Y = 0;                                                              // Make it so units dont go up or down cliffs, dont move in the y direction
            Vector3 newObjectMovement = midPointPos + pushAwayVector;                       // Move in the direction away from the object
            Vector3 newObjectMovementCopy = midPointPos - pushAwayVector;                   // Move in the direction away from the object

            // Check to see if the object already has an offset move waiting that can be considered when they move and an average offset can be taken
            if(object1.moveOrders.Count > 0 && object1.moveOrders[0].offsetMoveOrders.Count > 0)
            {
                // Weighted average with the pending offset, which counts once per ID in its ignore
                // list. For example, a pending offset at (10,0,0) with 2 ignore IDs and a new
                // offset at (4,0,0) give (4 + 20) / 3 = (8,0,0).
                newObjectMovement = (newObjectMovement + (object1.moveOrders[0].offsetMoveOrders[0].destination * (object1.moveOrders[0].offsetMoveOrders[0].ignoreIDs.Count))) / (object1.moveOrders[0].offsetMoveOrders[0].ignoreIDs.Count + 1);
            }
            if (object2.moveOrders.Count > 0 && object2.moveOrders[0].offsetMoveOrders.Count > 0)
            {
                newObjectMovementCopy = (newObjectMovementCopy + (object2.moveOrders[0].offsetMoveOrders[0].destination * (object2.moveOrders[0].offsetMoveOrders[0].ignoreIDs.Count))) / (object2.moveOrders[0].offsetMoveOrders[0].ignoreIDs.Count + 1);
            }
            float distanceToOffset = (newObjectMovement - object1.position).Length();                                         // Get the distance to the attempt offset
            float disValueFactor = object1.modelRadius / 6;                                       // The distance in which a unit must be to the wanted offset before it accepts the attempt value
            float distanceToOffset2 = (newObjectMovementCopy - object2.position).Length();                                    // Get the distance to the attempt offset
            float disValueFactor2 = object2.modelRadius / 6;                                      // The distance in which a unit must be to the wanted offset before it accepts the attempt value

            // Add move order with the offset
            if (object1.moveOrders.Count == 0)
            {
                MoveOrder newMoveOrder = new MoveOrder();
                MoveOrderOffset newMoveOrderOffset = new MoveOrderOffset();

                newMoveOrder.destination = object1.position;
                newMoveOrder.isPlayerOrder = false;

                newMoveOrderOffset.destination = newObjectMovement;

                newMoveOrder.ignoreIDs.Add(object2.id);
                newMoveOrderOffset.ignoreIDs.Add(object2.id);
                newMoveOrder.offsetMoveOrders.Add(newMoveOrderOffset);

                // Inserted first so the offset runs before any other order. Its destination is the
                // unit's current position, so after the offset the unit heads back to where it
                // was.
                object1.moveOrders.Insert(0, newMoveOrder);
            }
            else if (object1.moveOrders[0].isPlayerOrder)
            {
                // Check to see if past offset value
                MoveOrderOffset newMoveOrderOffset = new MoveOrderOffset();
                newMoveOrderOffset.destination = newObjectMovement;
                newMoveOrderOffset.ignoreIDs.Add(object2.id);

                bool inIntermediate = false;
                for (int k = 0; k < object1.moveOrders[0].intermediateMoveOrders.Count; k++)
                {
                    for (int j = 0; j < object1.moveOrders[0].intermediateMoveOrders[k].ignoreIDs.Count; j++)
                    {
                        // break only leaves the inner loop. The outer loop keeps scanning, but the
                        // result stays true.
                        if (object2.id == object1.moveOrders[0].intermediateMoveOrders[k].ignoreIDs[j]) { inIntermediate = true; break; }
                    }
                }

                // Skipped when object2 is already listed on an intermediate waypoint, so the same
                // object is not avoided twice.
                if (!inIntermediate)
                {
                    // Only one offset is kept. It goes at index 0, with an optional mid-spot after
                    // it at index 1.
                    object1.moveOrders[0].offsetMoveOrders.Clear();
                    object1.moveOrders[0].ignoreIDs.Add(object2.id);
                    object1.moveOrders[0].offsetMoveOrders.Insert(0, newMoveOrderOffset);

                    if (midResultant && ccOtherResultant.Length() > 0)
                    {
                        MoveOrderOffset midSpotOffset = new MoveOrderOffset();
                        midSpotOffset.destination = midPointPos + (ccOtherResultant * (object1.modelRadius) / 2);
                        object1.moveOrders[0].offsetMoveOrders.Insert(1, midSpotOffset);
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether the unit may treat its current waypoint as reached. The tolerance grows
        /// with crowding near the goal.
        /// </summary>
        public bool UnitCloseEnoughToDestination()
        {
            List<int> boidIDs = new List<int>();
            for (int i = 0; i < nearbyObjects.Count; i++)
            {
                boidIDs.Add(nearbyObjects[i].id);
            }
            // Radii are combined as a root of the sum of squares. For example, an own radius of 3
            // and one neighbour of radius 4 give sqrt(9 + 16) = 5.
            float distanceAway = (modelRadius * modelRadius);
            for (int i = 0; i < boidIDs.Count; i++)
            {
                // FindObjectWithIndex returns -1 for IDs no longer active, and those neighbours
                // are skipped.
                if (game.FindObjectWithIndex(boidIDs[i]) != -1)
                {
                    GameObject otherObject = game.ActiveObjects[game.FindObjectWithIndex(boidIDs[i])];
                    distanceAway += (otherObject.modelRadius * otherObject.modelRadius);
                }
            }
            float distanceToCrossed = (float)Math.Sqrt(distanceAway);
            float distanceAway2 = (modelRadius * modelRadius);
            for (int i = 0; i < boidIDs.Count; i++)
            {
                if (game.FindObjectWithIndex(boidIDs[i]) != -1)
                {
                    GameObject otherObject = game.ActiveObjects[game.FindObjectWithIndex(boidIDs[i])];
                    bool canCross = false;
                    if (moveOrders.Count > 0)
                    {

                        if (otherObject.moveOrders.Count > 0)
                        {
                            // A neighbour counts as occupying the goal when it is nearer the
                            // destination by more than our radius and its own destination, or its
                            // position if it has no order, is within half the crowd radius.
                            if (Vector3.Distance(otherObject.position, moveOrders[0].destination) < Vector3.Distance(position, moveOrders[0].destination) - modelRadius && Vector3.Distance(otherObject.moveOrders[0].destination, moveOrders[0].destination) < distanceToCrossed * 0.5f)
                            {
                                canCross = true;
                            }
                        }
                        else
                        {
                            if (Vector3.Distance(otherObject.position, moveOrders[0].destination) < Vector3.Distance(position, moveOrders[0].destination) - modelRadius && Vector3.Distance(otherObject.position, moveOrders[0].destination) < distanceToCrossed * 0.5f)
                            {
                                canCross = true;
                            }
                        }
                    }
                    if (canCross)
                    {
                        // Times 4 equals (2r)^2, so each crowding neighbour widens the tolerance
                        // as if it were twice its radius.
                        distanceAway2 += (otherObject.modelRadius * otherObject.modelRadius * 4);
                    }
                }
            }
            float distanceToCrossed2 = (float)Math.Sqrt(distanceAway2);
            if (moveOrders.Count > 0)
            {
                if (moveOrders[0].isFormationOrder)
                {
                    // Formation orders use half the tolerance. With no intermediate waypoint it is
                    // halved again below, leaving a quarter.
                    distanceToCrossed2 /= 2;
                }
                if (moveOrders[0].intermediateMoveOrders.Count > 0)
                {
                    if (Vector3.Distance(position, moveOrders[0].intermediateMoveOrders[0].destination) < distanceToCrossed2)
                    {
                        return true;
                    }
                }
                else
                {
                    if (moveOrders[0].isFormationOrder)
                    {
                        distanceToCrossed2 /= 2;
                    }
                    if (Vector3.Distance(position, moveOrders[0].destination) < distanceToCrossed2)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// After collisions, drops rally segments and waypoints the unit has reached or cannot
        /// usefully reach.
        /// </summary>
        public override void UpdateAfterCollisions(AdjustedGameTime gameTime)
        {
            if (rallyLines.path.Count > 0)
            {
                if (currentTimeStep != 0)
                {
                    float speedMultiplier = 1;
                    if (collidedWithAsteroid) { speedMultiplier = asteroidSpeedModifier; }
                    // The first rally segment is dropped when the unit moved less than 90% of its
                    // expected step, meaning it is blocked, while within three radii of the
                    // segment's end.
                    if (Vector3.Distance(position, lastPosition) < currentTimeStep * speedMultiplier * speed * 0.9 &&
                        Vector3.Distance(position, rallyLines.path[0].endPos) < modelRadius * 3)
                    {
                        rallyLines.path.RemoveAt(0);
                    }
                    // It is also dropped when the unit moved more than 120% of the expected step,
                    // meaning it was pushed, near that end.
                    if (Vector3.Distance(position, lastPosition) > currentTimeStep * speedMultiplier * speed * 1.2 &&
                        Vector3.Distance(position, rallyLines.path[0].endPos) < modelRadius * 3)
                    {
                        rallyLines.path.RemoveAt(0);
                    }
                }
            }

            if (moveOrders.Count > 0)
            {
                if (currentTimeStep != 0)
                {
                    int collisionSafe = 0;
                    if (moveOrders[0].isPlayerOrder)
                    {
                        if (moveOrders[0].offsetMoveOrders.Count == 0)
                        {
                            if (moveOrders[0].intermediateMoveOrders.Count > 0)
                            {
                                for (int i = 0; i < moveOrders[0].intermediateMoveOrders[0].ignoreIDs.Count; i++)               // Go through the ignore list
                                {
                                    int objectCheck = game.FindObjectWithIndex(moveOrders[0].intermediateMoveOrders[0].ignoreIDs[i]);     // Find the object's index that is in the game

                                    if (objectCheck != -1)
                                    {
                                        GameObject gameObjectInIgnore = game.ActiveObjects[objectCheck];
                                        // Counts ignored objects already closer to the waypoint
                                        // than this unit by more than its radius, which is a sign
                                        // the goal area is crowded.
                                        if (Vector3.Distance(gameObjectInIgnore.position, moveOrders[0].intermediateMoveOrders[0].destination) < Vector3.Distance(position, moveOrders[0].intermediateMoveOrders[0].destination) - modelRadius)
                                        { collisionSafe += 1; }
                                    }
                                }
                                if (collisionSafe > 0)
                                {
                                    if (UnitCloseEnoughToDestination())
                                    {
                                        moveOrders[0].intermediateMoveOrders.RemoveAt(0);
                                    }
                                }
                                else if (moveOrders[0].hasTarget)
                                {
                                    // Counts down in seconds. The check below runs at most once
                                    // every 0.5 s.
                                    moveOrders[0].intermediateMoveTimer -= (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                                    if (moveOrders[0].intermediateMoveTimer <= 0)
                                    {
                                        moveOrders[0].intermediateMoveTimer = 0.50f;
                                        // For a targeted order, a long intermediate leg is
                                        // abandoned once the final destination is within 75% of
                                        // max range.
                                        if (Vector3.Distance(moveOrders[0].intermediateMoveOrders[0].startPos, moveOrders[0].intermediateMoveOrders[0].destination) > modelRadius * 0.5f  && Vector3.Distance(position, moveOrders[0].destination) < maxRange * 0.75f)
                                        {
                                            moveOrders[0].intermediateMoveOrders.RemoveAt(0);
                                        }
                                    }
                                }
                            }

                            if (moveOrders[0].intermediateMoveOrders.Count == 0)
                            {
                                collisionSafe = 0;
                                // Check how many there are, decrease the speed accordingly
                                for (int i = 0; i < moveOrders[0].ignoreIDs.Count; i++)               // Go through the ignore list
                                {
                                    int objectCheck = game.FindObjectWithIndex(moveOrders[0].ignoreIDs[i]);     // Find the object's index that is in the game

                                    if (objectCheck != -1)
                                    {
                                        GameObject gameObjectInIgnore = game.ActiveObjects[objectCheck];
                                        if (Vector3.Distance(gameObjectInIgnore.position, moveOrders[0].destination) < Vector3.Distance(position, moveOrders[0].destination) - modelRadius)
                                        { collisionSafe += 1; }
                                    }
                                }
                                if (collisionSafe > 0)
                                {
                                    if (UnitCloseEnoughToDestination())
                                    {
                                        if (!moveOrders[0].isWaitOrder || moveOrders[0].waitTimer <= 0)
                                        {
                                            if (timeSinceMoveReset <= 0)
                                            {
                                                // timeSinceMoveReset limits clearing the ignore
                                                // lists to once every 0.5 s.
                                                RemoveAllIgnoreIDs(this);
                                                timeSinceMoveReset = 0.5f;
                                            }
                                            else
                                            {
                                                timeSinceMoveReset -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                                            }

                                            // Orders with a target are kept after arrival. Only
                                            // untargeted orders are removed here.
                                            if (!moveOrders[0].hasTarget)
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
            }

            if (moveOrders.Count > 0)
            {
                if (currentTimeStep != 0 && moveOrders[0].isPlayerOrder && moveOrders[0].offsetMoveOrders.Count == 0 && moveOrders[0].intermediateMoveOrders.Count > 0)
                {
                    float bestValue = 0;
                    Vector3 vectorBetween = Vector3.Subtract(position, moveOrders[0].destination);
                    vectorBetween.Normalize();
                    // Atan2 with X negated, plus pi, gives a heading in the 0 to 2pi range. The
                    // loops below wrap any edge values.
                    float attemptAngle = (float)Math.Atan2(vectorBetween.Z, -vectorBetween.X) + (float)Math.PI;

                    while (attemptAngle >= (float)Math.PI * 2) { attemptAngle -= (float)Math.PI * 2; }
                    while (attemptAngle < 0) { attemptAngle += (float)Math.PI * 2; }

                    Vector3 vectorBetweenIntermediate = Vector3.Subtract(position, moveOrders[0].intermediateMoveOrders[0].destination);
                    vectorBetweenIntermediate.Normalize();
                    float attemptAngle2 = (float)Math.Atan2(vectorBetweenIntermediate.Z, -vectorBetweenIntermediate.X) + (float)Math.PI;

                    while (attemptAngle2 >= (float)Math.PI * 2) { attemptAngle2 -= (float)Math.PI * 2; }
                    while (attemptAngle2 < 0) { attemptAngle2 += (float)Math.PI * 2; }

                    bestValue = attemptAngle - attemptAngle2;
                    bestValue = (float)Math.Abs(bestValue);
                    // Takes the smaller arc between the two headings. For example, 350 and 10
                    // degrees give 20 degrees, not 340.
                    if (bestValue > Math.PI) { bestValue = (float)(Math.PI * 2 - bestValue); }

                    // Reacts only when the waypoint direction differs from the destination
                    // direction by more than 45 degrees.
                    if (bestValue > Math.PI / 4)
                    {
                        // The threshold grows with avoided and nearby objects. For example, 3
                        // ignore IDs and 9 nearby objects give 2 + 3 + 6 = 11, so the waypoint
                        // must be over 7.26 radii away.
                        int countingUnitValue = 2 + moveOrders[0].ignoreIDs.Count + (int)(Math.Sqrt(nearbyObjects.Count) * 2);
                        if (Vector3.Distance(position, moveOrders[0].intermediateMoveOrders[0].destination) > modelRadius * countingUnitValue * 0.66f)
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

                            if (!moveOrders[0].hasTarget)
                            {
                                RemoveAllIgnoreIDs(this);
                                // Untargeted orders drop all intermediate waypoints and head
                                // straight for the destination.
                                moveOrders[0].intermediateMoveOrders.Clear();
                            }
                        }
                    }
                }
            }
        }
    }
}
