using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Collision steering for units: queues detour, sidestep and intermediate move orders and push
    /// buffs when two objects touch. Every order added here carries the other object's id in
    /// ignoreIDs, so the pair is not handled again while that order is active.
    /// </summary>
    public partial class Unit : GameObject
    {
        /// <summary>
        /// Applies a push effect to a unit that is pushed by a moving unit.
        /// </summary>
        /// <param name="unitPushing"></param>
        /// <param name="unitToPush"></param>
        /// <param name="inPushStrength"></param>
        public void pushUnitAway(GameObject unitPushing, GameObject unitToPush, float inPushStrength)
        {
            //If unit pushing is smaller, don't affect unitToPush.
            if (unitPushing.modelRadius < unitToPush.modelRadius)
            {
                return; 
            }
            //If unit pushing is not moving, don't affect unitToPush
            if (unitPushing.moving == false )
            {
                return;
            }
            //If pushing unit has no move orders, and unit to push had no move orders, don't do anything.
            if (unitPushing.moveOrders.Count == 0 && unitToPush.moveOrders.Count == 0)
            {
                return;
            }

            float pushEffectTime = 0.0f;

            Vector3 pushForce;
            float distance;
            // This points from the pusher to the target's destination, not to the target's
            // position. Normalize is called without a length check.
            pushForce = unitToPush.destination - unitPushing.position;
            distance = pushForce.Length();
            pushForce.Normalize();


            //Calculate angle between destination of pushing unit.

            Vector3 facing1 = unitPushing.destination - unitPushing.position;
            float distance1 = facing1.Length();
            facing1.Normalize();

            // Both vectors are normalised, so this is a cosine in [-1, 1]. Below 0 means the
            // pusher is heading away from where the target wants to go.
            float angleBetween1 = Vector3.Dot(pushForce, facing1);



            bool pushedDueToPath = false;


            //If unit to push is directly infront of pusher, and units are close to the radius, push unit.
            if (Vector3.Distance(unitPushing.position, unitToPush.position) < (unitPushing.modelRadius + unitToPush.modelRadius) * 0.9f && angleBetween1 < 0.0f)
            {
                //Affect force, if the distance to unit is great than units sizes
                //Magic number of 2 here is a test to see if this will fix congestion.
                if (distance > (unitPushing.modelRadius + unitToPush.modelRadius)*2)
                {
                    //Apply pushEffect:
                    pushEffectTime = 0.5f;
                    pushedDueToPath = true;
                }
            }
            else if ( unitPushing.isGroup == false)
            {
                pushEffectTime = 0.5f;

                //Check to see if unitToPush's destination is not zero.
                if (unitToPush.destination != unitToPush.position)
                {
                    string rel2 = game.level1.getPlayersRelationship(unitPushing.owner, unitToPush.owner);
                    if ( rel2 == "enemies")
                    {
                        pushEffectTime = 0.75f;
                    }
                    
                    else if (angleBetween1 > 0.75f)
                    {
                        //If unit to push's destination is further than the current unitPushing's destination, ignore push.
                        if (Vector3.Distance(unitToPush.position, unitToPush.destination) > Vector3.Distance(unitToPush.position, unitPushing.position))
                        {
                            return;
                        }
                    }
                    
                    //Weaken push if direction of push is not forward and unit is moving in same direction.
                    else if (angleBetween1 < 0.50f || distance < unitToPush.modelRadius * 2)
                    {
                            pushEffectTime = 0.1f;
                    }
                    else
                    {
                        pushEffectTime = 0.25f;
                    }
                }
            }
            // A push buff is only added when the pusher's pushStrength is at least the pushed
            // unit's. A stronger unit to push cancels whatever pushEffectTime was chosen above.
            if (unitToPush.pushStrength > unitPushing.pushStrength)
            {
                pushEffectTime = 0.0f;
            }
            if (pushEffectTime != 0.0f)
            {
                Buff newPushBuff = new Buff();
                newPushBuff.type = "pushEffect";
                // The buff lasts pushEffectTime scaled by the caller's strength factor. For
                // example, an enemy push gives 0.75, times 1.0 = 0.75 s of both maxTime and time.
                newPushBuff.maxTime = pushEffectTime * inPushStrength;
                newPushBuff.time = pushEffectTime * inPushStrength;
                newPushBuff.infiniteTime = false;
                // Faster targets get a stronger shove. Speed 5 gives 10 + 5 * 1.2 = 16.
                newPushBuff.strength = 10.0f + unitToPush.speed * 1.2f;
                newPushBuff.direction = unitToPush.position - unitPushing.position;
                if (pushedDueToPath)
                {
                    Vector3 pushDirection = unitToPush.destination - unitToPush.position;
                    pushDirection.Normalize();

                    // For a path push, the target's own heading is added at twice the weight of
                    // the separation vector, so the shove mostly carries it along its route rather
                    // than straight sideways.
                    newPushBuff.direction += pushDirection * 2.0f;
                    
                }

                // Y is dropped so the push never moves a unit vertically.
                newPushBuff.direction = new Vector3(newPushBuff.direction.X, 0.0f, newPushBuff.direction.Z);
                //Check if direction is valid before adding.
                if (newPushBuff.direction.Length() != 0.0f)
                {
                    newPushBuff.direction.Normalize();
                    unitToPush.buffs.Add(newPushBuff);
                }
                
            }
        }


        /// <summary>
        /// Head-on meeting: each unit gets a sidestep intermediate order in front of its current
        /// order, then both are pushed and set to ignore each other.
        /// </summary>
        public void MoveUnitsHeadOn(GameObject object1, GameObject object2, float angleDifference)
        {
            //Special case - If flagships hit units move units first
            if (object1.typeOfObject == "flagship" || object1.owner != object2.owner)
            {
                if (object2.timeInLevel < 5.0f)
                {
                    MoveSingleUnitAway(object2, object1, angleDifference);
                    return;
                }
            }

            //Special case - If flagships hit units move units first
            if (object2.typeOfObject == "flagship" || object1.owner != object2.owner )
            {
                if (object1.timeInLevel < 5.0f)
                {
                    MoveSingleUnitAway(object1, object2, angleDifference);
                    return;
                }
            }

            // Both units need at least one move order, because the sidesteps are inserted into
            // moveOrders[0].
            if (object1.moveOrders.Count > 0 && object2.moveOrders.Count > 0)
            {
                MoveOrderIntermediate mo1 = new MoveOrderIntermediate();
                MoveOrderIntermediate mo2 = new MoveOrderIntermediate();
                float halfOffsetDist = angleDifference / 2.0f;

                Matrix rotationMatrix = new Matrix();

                //Figure out what angle the units are to travel around each other. (3d coord sys)
                Vector3 angleVector1 = object1.position - object2.position;

                //If the angle vector is zero, return.
                if (angleVector1.Length() == 0.0f)
                {
                    return;
                }

                angleVector1.Normalize();

                //Get unit's normalized movement vector
                Vector3 angleMoveVector = object1.destination - object1.position;

                //If angle move vector is zero return.
                if (angleMoveVector.Length() == 0.0f)
                {
                    return;
                }
                angleMoveVector.Normalize();

                //Rotate 90 degrees away from travel direction.
                rotationMatrix = Matrix.CreateRotationY(-1.5707964f);
                angleMoveVector = Vector3.Transform(angleMoveVector, rotationMatrix);

                //Get unit's normalized movement vector
                Vector3 angleMoveVector2 = object2.destination - object2.position;

                //If angle move vector is zero return.
                if (angleMoveVector2.Length() == 0.0f)
                {
                    return;
                }
                angleMoveVector2.Normalize();

                //Rotate 90 degrees away from travel direction.
                rotationMatrix = Matrix.CreateRotationY(-1.5707964f);
                angleMoveVector2 = Vector3.Transform(angleMoveVector2, rotationMatrix);


                // These are strength shares. They are object2.push*2/sum for object1 and
                // object1.push*2/sum for object2, and the two always add to 2. With strengths 1
                // and 3, object1 gets 1.5 and object2 gets 0.5.
                float modelRadius1 = object2.pushStrength * 2 / (object1.pushStrength + object2.pushStrength);
                // The sidestep blends the other unit's sideways vector with the direction away
                // from it. It is scaled by object1's radius and its share.
                mo1.destination = ((angleMoveVector2 - angleVector1) / 2.0f * (object1.modelRadius) * 2.0f * modelRadius1) + object1.position;

                //Force weaker unit to go desintation if push is too weak.
                if (modelRadius1 < 0.5f)
                {
                    Vector3 tempAngleMove;
                    tempAngleMove = object1.destination - object1.position;
                    tempAngleMove.Normalize();
                    tempAngleMove *= object1.modelRadius * 2.0f;
                    if (Vector3.Distance(object1.position, object1.destination) > tempAngleMove.Length())
                    {
                        mo1.destination = object1.position + tempAngleMove;
                    }
                    else
                    {
                        mo1.destination = object1.destination;
                    }

                }

                mo1.ignoreIDs.Add(object2.id);
                // Inserted at index 0 so the sidestep is taken before any earlier intermediate
                // orders.
                object1.moveOrders[0].intermediateMoveOrders.Insert(0, mo1);



                float modelRadius2 = object1.pushStrength * 2 / (object1.pushStrength + object2.pushStrength);
                mo2.destination = ((angleMoveVector + angleVector1) / 2.0f * (object2.modelRadius) * 2.0f * modelRadius2) + object2.position;


                //Force weaker unit to go desintation if push is too weak.
                if (modelRadius2 < 0.5f)
                {
                    Vector3 tempAngleMove;
                    tempAngleMove = object2.destination - object2.position;
                    tempAngleMove.Normalize();
                    tempAngleMove *= object2.modelRadius * 2.0f;
                    if (Vector3.Distance(object2.position, object2.destination) > tempAngleMove.Length())
                    {
                        mo2.destination = object2.position + tempAngleMove;
                    }
                    else
                    {
                        mo2.destination = object2.destination;
                    }

                }

                

                mo2.ignoreIDs.Add(object1.id);
                object2.moveOrders[0].intermediateMoveOrders.Insert(0, mo2);

                // Pushes are attempted in both directions. pushUnitAway itself decides which one,
                // if either, takes effect.
                pushUnitAway(object2, object1, 1.0f);
                pushUnitAway(object1, object2, 1.0f );

                AddIgnoreID(object1, object2.id);
                AddIgnoreID(object2, object1.id);
            }
        }

        /// <summary>
        /// Moves stopped object away from moving object using angles.
        /// </summary>
        /// <param name="stoppedObject"></param>
        /// <param name="movingObject"></param>
        /// <param name="angleBetween"></param>
        public override void MoveSingleUnitAwayFromPlanet(GameObject stoppedObject, GameObject movingObject, float angleBetween)
        {

            Vector3 angleVector1 = stoppedObject.position - movingObject.position;
            float distance = angleVector1.Length();

            Vector3 midPoint = movingObject.position + (angleVector1 / 2.0f);


            //Figure out what angle the object 1 is. Stopped object
            Vector3 angleMovement = angleVector1;

            // Objects closer than 1 unit have no usable separation direction. A random XZ
            // direction is drawn with components in [-0.5, 0.49].
            if (angleMovement.Length() < 1)
            {
                angleMovement = new Vector3((unitRand.Next(0, 100) - 50) / 100.0f, 0.0f, (unitRand.Next(0, 100) - 50) / 100.0f);
            }
            angleMovement.Normalize();

            //Get sum of radii of both objects.
            float modelRadii = 0.0f;

            //If the unit has multiple hit spheres offset move orders multiple times, otherwise use model radius.
            if (stoppedObject.hasMultipleHitSpheres == true)
            {
                // angleBetween is read as radians. Within pi/4 of 0 or 2pi, the first hit sphere's
                // diameter replaces the model radius.
                if (Math.Abs(angleBetween) < 0.25 * Math.PI || Math.Abs(angleBetween) > 1.75 * Math.PI)
                {
                    modelRadii += stoppedObject.multipleHitSpheres[0].Radius * 2.0f;
                }
                else
                {
                    modelRadii += stoppedObject.modelRadius * 1.2f;
                }
            }
            else
            {
                modelRadii += stoppedObject.modelRadius * 1.2f;

            }

            if (movingObject.hasMultipleHitSpheres == true)
            {
                if (Math.Abs(angleBetween) < 0.25 * Math.PI || Math.Abs(angleBetween) > 1.75 * Math.PI)
                {
                    modelRadii += movingObject.multipleHitSpheres[0].Radius * 2.0f;
                }
                else
                {
                    modelRadii += movingObject.modelRadius;
                }
            }
            else
            {
                modelRadii += movingObject.modelRadius;
            }


            //Move both position to 3rd angle based on movement vector ofp 1.
            Vector3 angleMove = angleMovement * modelRadii;

            //Calculate offsetMoveOrder destinations.
            Vector3 twoThirdspoint = (angleMove / 1.9f);
            // Offsets are placed on the Y = 0 plane.
            midPoint.Y = 0;

            Vector3 offsetMoveDestination1 = (midPoint + twoThirdspoint);
            Vector3 offsetMoveDestination2 = (midPoint - twoThirdspoint);



            float goalDistance1 = (offsetMoveDestination1 - stoppedObject.position).Length();
            float rangeOfGoal1 = stoppedObject.modelRadius / 6;

            float goalDistance2 = (offsetMoveDestination2 - movingObject.position).Length();
            float rangeOfGoal2 = movingObject.modelRadius / 6;



            //If can't pick a random vector, pick to change lane for stopped object:
            //Add first offset if stopped object.
            if (stoppedObject.owner == movingObject.owner)
            {
                if (stoppedObject.moveOrders.Count == 0)
                {
                    // A stopped unit gets a non-player order to its current spot. Its offset runs
                    // first and then it returns there.
                    MoveOrder mo1 = new MoveOrder();
                    mo1.destination = stoppedObject.position;
                    mo1.isPlayerOrder = false;
                    mo1.ignoreIDs.Add(movingObject.id);
                    MoveOrderOffset mos1 = new MoveOrderOffset();
                    mos1.destination = offsetMoveDestination1;
                    mos1.ignoreIDs.Add(movingObject.id);
                    mo1.offsetMoveOrders.Add(mos1);

                    stoppedObject.moveOrders.Add(mo1);
                }
                else
                {
                    // An existing offset is never replaced, so repeated collisions don't stack
                    // detours.
                    if (stoppedObject.moveOrders[0].offsetMoveOrders.Count < 1)
                    {
                        //Insert offset for stop object.
                        MoveOrderOffset offsetMoveOrder1 = new MoveOrderOffset();
                        offsetMoveOrder1.destination = offsetMoveDestination1;
                        offsetMoveOrder1.ignoreIDs.Add(movingObject.id);

                        AddIgnoreID(stoppedObject, movingObject.id);
                        stoppedObject.moveOrders[0].offsetMoveOrders.Add(offsetMoveOrder1);

                    }
                }
            }
            //Else add offset for one that's moving only
            else
            {
                if (movingObject.moveOrders.Count > 0 && movingObject.moveOrders[0].offsetMoveOrders.Count < 1)
                {
                    MoveOrderOffset offsetMoveOrder2 = new MoveOrderOffset();
                    offsetMoveOrder2.destination = offsetMoveDestination2;
                    offsetMoveOrder2.ignoreIDs.Add(stoppedObject.id);

                    AddIgnoreID(movingObject, stoppedObject.id);


                    movingObject.moveOrders[0].offsetMoveOrders.Add(offsetMoveOrder2);
                }
                
            }
        }



        //This function uses angle difference to determine how to move units away from each other.
        public void MoveSingleUnitAway(GameObject stoppedObject, GameObject movingObject, float angleBetween)
        {
            //Special case: If 1 object is a flagship and is stationary, allow movement of units at less pusthStrength.
            if ((stoppedObject.typeOfObject == "flagship" && stoppedObject.position == stoppedObject.lastPosition)
                && movingObject.pushStrength < stoppedObject.pushStrength * 0.5f
                && movingObject.moveOrders.Count > 0
                && Vector3.Distance(movingObject.moveOrders[0].destination, stoppedObject.position) < stoppedObject.modelRadius
            )
            
            {
                movingObject.moveOrders.RemoveAt(0);
                return;
            }

            //Special case: If 1 object is a flagship and is stationary, allow movement of units at less pusthStrength.
            if ((movingObject.typeOfObject == "flagship" && movingObject.position == movingObject.lastPosition)
                && stoppedObject.pushStrength < movingObject.pushStrength * 0.5f
                && stoppedObject.moveOrders.Count > 0
                && Vector3.Distance(stoppedObject.moveOrders[0].destination, movingObject.position) < movingObject.modelRadius
                )
            {
                stoppedObject.moveOrders.RemoveAt(0);
                return;
            }

            //Change stopped object and moving ojbect if one or both is a command center.
            GameObject oldStoppedObject = stoppedObject;
            bool changedStopped = false;
            if (stoppedObject.typeOfObject == "CommandCenter" && stoppedObject.collidedCCModuleObjects != null )
            {
                CommandCenter CCobject = (CommandCenter)stoppedObject;
                for (int i = 0; i < CCobject.collidedCCModuleObjects.Count; i++)
                {
                    if (game.collisionDetector.CollidesWithCC(CCobject.collidedCCModuleObjects[i], movingObject) == true)
                    {
                        changedStopped = true;
                        stoppedObject = CCobject.collidedCCModuleObjects[i];
                    }
                }
            }

            GameObject oldMovingObject = movingObject;
            bool changedMoving = false;
            if (movingObject.typeOfObject == "CommandCenter" && movingObject.collidedCCModuleObjects != null)
            {
                CommandCenter CCobject = (CommandCenter)movingObject;
                for (int i = 0; i < CCobject.collidedCCModuleObjects.Count; i++)
                {
                    if (game.collisionDetector.CollidesWithCC(CCobject.collidedCCModuleObjects[i], stoppedObject) == true)
                    {
                        changedMoving = true;
                        movingObject = CCobject.collidedCCModuleObjects[i];
                    }
                }
            }
            



            Vector3 angleVector1 = stoppedObject.position - movingObject.position;
            float distance = angleVector1.Length();

            Vector3 midPoint = movingObject.position + (angleVector1 / 2.0f);


            //Figure out what angle the object 1 is. Stopped object
            Vector3 angleMovement = angleVector1;

            // Objects closer than 1 unit have no usable separation direction. A random XZ
            // direction is drawn instead.
            if (angleMovement.Length() < 1)
            {
                angleMovement = new Vector3((unitRand.Next(0, 100) - 50) / 100.0f, 0.0f, (unitRand.Next(0, 100) - 50) / 100.0f);
            }
            angleMovement.Normalize();

            //Get sum of radii of both objects.
            float modelRadii = 0.0f;

            //If the unit has multiple hit spheres offset move orders multiple times, otherwise use model radius.
            if (stoppedObject.hasMultipleHitSpheres == true)
            {
                // angleBetween is read as radians. Within pi/4 of 0 or 2pi, the first hit sphere's
                // diameter replaces the model radius.
                if (Math.Abs(angleBetween) < 0.25 * Math.PI || Math.Abs(angleBetween) > 1.75 * Math.PI)
                {
                    modelRadii += stoppedObject.multipleHitSpheres[0].Radius*2.0f;
                }
                else
                {
                    modelRadii += stoppedObject.modelRadius;
                }
            }
            else
            {
                modelRadii += stoppedObject.modelRadius;
            }

            if (movingObject.hasMultipleHitSpheres == true)
            {
                if (Math.Abs(angleBetween) < 0.25 * Math.PI || Math.Abs(angleBetween) > 1.75 * Math.PI)
                {
                    modelRadii += movingObject.multipleHitSpheres[0].Radius*2.0f;
                }
                else
                {
                    modelRadii += movingObject.modelRadius;
                }
            }
            else
            {
                modelRadii += movingObject.modelRadius;
            }

            
            //Move both position to 3rd angle based on movement vector ofp 1.
            Vector3 angleMove = angleMovement * modelRadii;
            // Dividing by 1.9 puts each offset just over half the summed radii from the midpoint.
            angleMove /= 1.9f;

            //Extra Special case for Command Centers Only - If either collide with another object, offset the offset to middle a little bit. for command centers only.
            if (movingObject.hasMultipleHitSpheres == true || stoppedObject.hasMultipleHitSpheres == true)
            {
                //Get angle of both objects and dot product to detect if they're hitting from either sides or perpendiculary
                Vector3 av1 = movingObject.destination - stoppedObject.position;
                float dist1 = av1.Length();
                av1.Normalize();

                Vector3 av2 = stoppedObject.destination - stoppedObject.position;
                float dist2 = av2.Length();
                av2.Normalize();


                float DPangle = Vector3.Dot(av1, av2);

                //Check against dot product to detect whether to move point a little closer to them based on if objects are perpendicular or from the sides.
                if (DPangle < 0.5f || dist1 < movingObject.modelRadius * 2)
                {
                    angleMove *= 1.25f;
                }
            }

            //If one of the objects is a command center, move the new destination a little further out from the object startighting the angle formed from the destination to 90.
            if (changedStopped == true)
            {
                //Expand angleMove length by factor of half.
                float angleMoveDistance = angleMove.Length();
                angleMoveDistance *= 0.5f;

                //Move both point to right of the movingObject from the center of angle vector, based on distance.
                stoppedObject = oldStoppedObject;
                angleMove = stoppedObject.position - movingObject.position;
                angleMove.Normalize();
                angleMove *= angleMoveDistance;

                //Check to see if the angle turnded out wrong, then invert.
                if (Vector3.Distance(stoppedObject.position + angleMove, movingObject.position) < Vector3.Distance(stoppedObject.position, movingObject.position))
                {
                    angleMove *= -1.0f;
                }
                
                //Change midpoint angle to new angle based on angle between the centers of object.
                midPoint = stoppedObject.position;
            }

            //If one of the objects is a command center, move the new destination a little further out from the object startighting the angle formed from the destination to 90.
            if (changedMoving == true)
            {
                //Expand angleMove length by factor of half.
                float angleMoveDistance = angleMove.Length();
                angleMoveDistance *= 0.5f;

                //Move both point to right of the movingObject from the center of angle vector, based on distance.
                movingObject = oldMovingObject;
                angleMove = movingObject.position - stoppedObject.position;
                angleMove.Normalize();
                angleMove *= angleMoveDistance;

                //Check to see if the angle turnded out wrong, then invert.
                if (Vector3.Distance(movingObject.position + angleMove, stoppedObject.position) < Vector3.Distance(movingObject.position, stoppedObject.position))
                {
                    angleMove *= -1.0f;
                }

                //Change midpoint angle to new angle based on angle between the centers of object.
                midPoint = movingObject.position;
            }



            //Calculate new offset positions based on the midpoint, use the tangent vector to get a perpendicular vector. (90)
            if (midPoint.Y > -250000)
            {
                midPoint.Y = 0;
            }
            Vector3 offsetMoveDestination1 = (midPoint + angleMove);

            Vector3 offsetMoveDestination2 = (midPoint - angleMove);



            float goalDistance1 = (offsetMoveDestination1 - stoppedObject.position).Length();
            float rangeOfGoal1 = stoppedObject.modelRadius/6;

            float goalDistance2 = (offsetMoveDestination2 - movingObject.position).Length();
            float rangeOfGoal2 = movingObject.modelRadius/6;


          


            //If can't pick a random vector, pick to change lane for stopped object:
            //Add first offset if stopped object.
            if (stoppedObject.owner == movingObject.owner || movingObject.pushStrength > stoppedObject.pushStrength)
            {
                if (stoppedObject.moveOrders.Count == 0)
                {
                    MoveOrder mo1 = new MoveOrder();
                    mo1.destination = stoppedObject.position;
                    mo1.isPlayerOrder = false;
                    mo1.ignoreIDs.Add(movingObject.id);
                    MoveOrderOffset mos1 = new MoveOrderOffset();
                    mos1.destination = offsetMoveDestination1;
                    mos1.ignoreIDs.Add(movingObject.id);
                    mo1.offsetMoveOrders.Add(mos1);

                    stoppedObject.moveOrders.Add(mo1);

                    // Cached rotations are dropped so the unit turns toward the new offset right
                    // away.
                    stoppedObject.previousRotations.Clear();
                    pushUnitAway(movingObject, stoppedObject, 1.0f);

                    return;
                }
                else
                {
                    
                    // An existing offset is never replaced. If one is present, this branch falls
                    // through and nothing is added.
                    if (stoppedObject.moveOrders[0].offsetMoveOrders.Count < 1)
                    {

                        //Insert offset for stop object.
                        MoveOrderOffset offsetMoveOrder1 = new MoveOrderOffset();
                        offsetMoveOrder1.destination = offsetMoveDestination1;
                        offsetMoveOrder1.ignoreIDs.Add(movingObject.id);

                        AddIgnoreID(stoppedObject, movingObject.id);
                        stoppedObject.moveOrders[0].offsetMoveOrders.Add(offsetMoveOrder1);


                        stoppedObject.previousRotations.Clear();
                        pushUnitAway(movingObject, stoppedObject, 1.0f);
                        return;
                    }

                }
            }
            //Else add offset for one that's moving only
            else
            {
                if (movingObject.moveOrders.Count > 0 && movingObject.moveOrders[0].offsetMoveOrders.Count < 1)
                {
                    MoveOrderOffset offsetMoveOrder2 = new MoveOrderOffset();
                    offsetMoveOrder2.destination = offsetMoveDestination2;
                    offsetMoveOrder2.ignoreIDs.Add(stoppedObject.id);

                    AddIgnoreID(movingObject, stoppedObject.id);

                    movingObject.moveOrders[0].offsetMoveOrders.Add(offsetMoveOrder2);
                    movingObject.previousRotations.Clear();
                    pushUnitAway(stoppedObject, movingObject, 1.0f);
                }
                return;
            }
        }


        //This function uses angle difference to determine how to move units away from each other if one of the units is stopped.
        //Sort of like MoveOnlySingleUnitAway except a specific destination is made for the stopped unit.
        public void MoveUnitsApart(GameObject object1, GameObject object2, float angleBetween)
        {
            // object2's strength share. Below 0.1 means object2 is far weaker, so only it is
            // moved. With strengths 39 and 1, the share is 2/40 = 0.05.
            float modelRadius = object2.pushStrength * 2 / (object1.pushStrength + object2.pushStrength);
            if (modelRadius < 0.1f)
            {
                MoveSingleUnitAway(object2, object1, angleBetween);
                return;
            }

            

            //Special case - If flagships hit units move units first
            if (object1.typeOfObject == "flagship")
            {
                // A flagship moves a unit that has just arrived or belongs to another owner
                // instead of splitting the move.
                if (object2.timeInLevel < 5.0f || object1.owner != object2.owner)
                {
                    MoveSingleUnitAway(object2, object1, angleBetween);
                    return;
                }
            }

            //Special case - If flagships hit units move units first
            if (object2.typeOfObject == "flagship")
            {
                if (object1.timeInLevel < 5.0f || object1.owner != object2.owner)
                {
                    MoveSingleUnitAway(object1, object2, angleBetween);
                    return;
                }
            }

            //Change stopped object and moving ojbect if one or both is a command center.
            GameObject oldStoppedObject = object1;
            bool changedStopped = false;
            if (object1.typeOfObject == "CommandCenter" && object1.collidedCCModuleObjects != null)
            {
                CommandCenter CCobject = (CommandCenter)object1;
                for (int i = 0; i < CCobject.collidedCCModuleObjects.Count; i++)
                {
                    if (game.collisionDetector.CollidesWithCC(CCobject.collidedCCModuleObjects[i], object2) == true)
                    {
                        changedStopped = true;
                        object1 = CCobject.collidedCCModuleObjects[i];
                    }
                }
            }


            Vector3 angleVector1 = object1.position - object2.position;
            float distance = angleVector1.Length();

            Vector3 midPoint = object2.position + (angleVector1 / 2.0f);


            //Figure out what angle the object 1 is. Stopped object
            Vector3 angleMovement = angleVector1;

            if (angleMovement.Length() < 1)
            {
                angleMovement = new Vector3((unitRand.Next(0, 100) - 50) / 100.0f, 0.0f, (unitRand.Next(0, 100) - 50) / 100.0f);
            }
            angleMovement.Normalize();

            //Get sum of radii of both objects.
            float modelRadii = 0.0f;
            if (object1.hasMultipleHitSpheres == true)
            {
                if (Math.Abs(angleBetween) < 0.25 * Math.PI || Math.Abs(angleBetween) > 1.75 * Math.PI)
                {
                    modelRadii += object1.multipleHitSpheres[0].Radius * 2.0f;
                }
                else
                {
                    modelRadii += object1.modelRadius;
                }
            }
            else
            {
                modelRadii += object1.modelRadius;
            }

            if (object2.hasMultipleHitSpheres == true)
            {
                if (Math.Abs(angleBetween) < 0.25 * Math.PI || Math.Abs(angleBetween) > 1.75 * Math.PI)
                {
                    modelRadii += object2.multipleHitSpheres[0].Radius * 2.0f;
                }
                else
                {
                    modelRadii += object2.modelRadius;
                }
            }
            else
            {
                modelRadii += object2.modelRadius;
            }

            //Move both position to 3rd angle based on movement vector ofp 1.
            Vector3 angleMove = angleMovement * modelRadii;
            angleMove /= 1.9f;

            //Extra Special case for Command Centers Only - If either collide with another object, offset the offset to middle a little bit. for command centers only.
            if (object1.hasMultipleHitSpheres == true || object2.hasMultipleHitSpheres == true)
            {
                //Get angle of both objects and dot product to detect if they're hitting from either sides or perpendiculary
                Vector3 av1 = object1.destination - object1.position;
                float dist1 = av1.Length();
                av1.Normalize();

                Vector3 av2 = object2.destination - object2.position;
                float dist2 = av2.Length();
                av2.Normalize();


                float DPangle = Vector3.Dot(av1, av2);

                //Check against dot product to detect whether to move point a little closer to them based on if objects are perpendicular or from the sides.
                if (DPangle < 0.5f || dist1 < object1.modelRadius * 2 || dist2 < object2.modelRadius * 2)
                {
                    angleMove *= 1.25f;
                }
            }

            

            


            //If one of the objects is a command center, move the new destination a little further out from the object startighting the angle formed from the destination to 90.
            if (changedStopped == true)
            {
                //Expand angleMove length by factor of half.
                float angleMoveDistance = angleMove.Length();
                angleMoveDistance *= 0.5f;

                //Move both point to right of the movingObject from the center of angle vector, based on distance.
                object1 = oldStoppedObject;
                angleMove = object1.position - object2.position;
                angleMove.Normalize();
                angleMove *= angleMoveDistance;

                //Check to see if the angle turnded out wrong, then invert.
                if (Vector3.Distance(object1.position + angleMove, object2.position) < Vector3.Distance(object1.position, object2.position))
                {
                    angleMove *= -1.0f;
                }

                //Change midpoint angle to new angle based on angle between the centers of object.
                midPoint = object1.position;
            }


            //Calculate new offset positions based on the midpoint, use the tangent vector to get a perpendicular vector. (90)
            if (midPoint.Y > -250000)
            {
                midPoint.Y = 0;
            }
            Vector3 offsetMoveDestination1 = (midPoint + angleMove);

            Vector3 offsetMoveDestination2 = (midPoint - angleMove);

            //Calculate how far apart the units should be based on strength.
            //Unit 1 tries to go to position
            if (modelRadius < 0.5f)
            {
                Vector3 angleMove1;
                if (object1.moveOrders.Count > 0)
                {
                    //If destination is further than allowed distance apart, use allowed distance apart.
                    angleMove1 = object1.destination - object1.position;
                    angleMove1.Normalize();
                    angleMove1 *= object1.modelRadius * 2.0f;
                    if (Vector3.Distance(object1.position, object1.destination) > angleMove1.Length())
                    {
                        offsetMoveDestination1 = object1.position + angleMove1;
                    }
                    else
                    {
                        offsetMoveDestination1 = object1.destination;
                    }

                    offsetMoveDestination2 = midPoint - angleMove * 2.0f;
                }
                else
                {
                    // Without orders, a weak object1 moves only the fraction of the offset given
                    // by its share.
                    offsetMoveDestination1 = object1.position + angleMove * modelRadius;
                }
            }

            //Unit 2 tries to push away based on strength
            float modelRadius2 = object1.pushStrength * 2 / (object1.pushStrength + object2.pushStrength);
            if (modelRadius2 < 0.5f)
            {
                Vector3 angleMove1;
                if (object2.moveOrders.Count > 0)
                {
                    angleMove1 = object2.destination - object2.position;
                    angleMove1.Normalize();
                    angleMove1 *= object2.modelRadius * 2.0f;
                    if (Vector3.Distance(object2.position, object2.destination) > angleMove1.Length())
                    {
                        offsetMoveDestination2 = object2.position + angleMove1;
                    }
                    else
                    {
                        offsetMoveDestination2 = object2.destination;
                    }

                    offsetMoveDestination1 = midPoint + angleMove * 2.0f;
                }
                else
                {
                    offsetMoveDestination2 = object2.position - angleMove * modelRadius2;
                }
            }

            //if one of the objects has an offset in their move order in the index [0] then change their location to the sum of that quantity and the order quantities.
            if (object1.moveOrders.Count > 0 && object1.moveOrders[0].offsetMoveOrders.Count > 0)
            {
                //Slowly move towards the destination, the amount of objects already pushed from.
                offsetMoveDestination1 = (offsetMoveDestination1 + object1.moveOrders[0].offsetMoveOrders[0].destination * object1.moveOrders[0].offsetMoveOrders[0].ignoreIDs.Count) / (object1.moveOrders[0].offsetMoveOrders[0].ignoreIDs.Count + 1);
            }


            if (object2.moveOrders.Count > 0 && object2.moveOrders[0].offsetMoveOrders.Count > 0)
            {
                //Slowly move towards the destination, the amount of objects already pushed from.
                offsetMoveDestination2 = (offsetMoveDestination2 + object2.moveOrders[0].offsetMoveOrders[0].destination * object2.moveOrders[0].offsetMoveOrders[0].ignoreIDs.Count) / (object2.moveOrders[0].offsetMoveOrders[0].ignoreIDs.Count + 1);
                

            }



            float goalDistance1 = (offsetMoveDestination1 - object1.position).Length();
            //Prevent units from jittering back and forth by checking to see if they're within a small range of their goal
            float rangeOfGoal1 = object1.modelRadius/6;
            // If either target is within a sixth of its radius and both units have orders, nothing
            // is queued. This stops back-and-forth jitter.
            if (goalDistance1 < rangeOfGoal1 && object1.moveOrders.Count > 0 && object2.moveOrders.Count > 0)
            {

                return;
            }

            float goalDistance2 = (offsetMoveDestination2 - object2.position).Length();
            //Prevent units from jittering back and forth by checking to see if they're within a small range of their goal
            float rangeOfGoal2 = object2.modelRadius/6;
            if (goalDistance2 < rangeOfGoal2 && object1.moveOrders.Count > 0 && object2.moveOrders.Count > 0)
            {
                return;
            }


            if (object1.moveOrders.Count == 0)
            {
                MoveOrder mo1 = new MoveOrder();
                MoveOrderOffset mos1 = new MoveOrderOffset();
                mo1.destination = object1.position;
                mo1.isPlayerOrder = false;
                mos1.destination = offsetMoveDestination1;
                mo1.ignoreIDs.Add(object2.id);
                mos1.ignoreIDs.Add(object2.id);
                mo1.offsetMoveOrders.Add(mos1);


                // An idle unit gets a non-player order to its own spot, inserted first. It detours
                // and then returns.
                object1.moveOrders.Insert(0, mo1);
                object1.previousRotations.Clear();
            }
            
            
            //Add offset to unit moving order for first move.
            else if (object1.moveOrders[0].isPlayerOrder == true)
            {
                
                MoveOrderOffset offsetMoveOrder1 = new MoveOrderOffset();
                offsetMoveOrder1.destination = offsetMoveDestination1;
                offsetMoveOrder1.ignoreIDs.Add(object2.id);

                //make sure this unit is not in criss cross intermediate movement order.
                bool isCriss = false;
                // No offset is added while an intermediate head-on sidestep already ignores the
                // other unit.
                for (int i = 0; i < object1.moveOrders[0].intermediateMoveOrders.Count; i++)
                {
                    for (int j = 0; j < object1.moveOrders[0].intermediateMoveOrders[i].ignoreIDs.Count; j++)
                    {
                        if (object2.id == object1.moveOrders[0].intermediateMoveOrders[i].ignoreIDs[j])
                        {
                            isCriss = true;
                        }
                    }
                }

                if (isCriss == false)
                {
                    // At most one offset is kept: the old one is dropped before the new one goes
                    // in.
                    object1.moveOrders[0].offsetMoveOrders.Clear();

                    object1.moveOrders[0].ignoreIDs.Add(object2.id);
                    object1.moveOrders[0].offsetMoveOrders.Insert(0, offsetMoveOrder1);

                    object1.previousRotations.Clear();
                }
            } 
            
            if (object2.moveOrders.Count == 0)
            {
                MoveOrder mo1 = new MoveOrder();
                MoveOrderOffset mos1 = new MoveOrderOffset();
                mo1.destination = object2.position;
                mo1.isPlayerOrder = false;
                mos1.destination = offsetMoveDestination2;
                mo1.ignoreIDs.Add(object1.id);
                mos1.ignoreIDs.Add(object1.id);
                mo1.offsetMoveOrders.Add(mos1);

                object2.moveOrders.Insert(0, mo1);
                object2.previousRotations.Clear();
            }
            else if (object2.moveOrders[0].isPlayerOrder == true)
            {
                MoveOrderOffset offsetMoveOrder1 = new MoveOrderOffset();
                offsetMoveOrder1.destination = offsetMoveDestination2;
                offsetMoveOrder1.ignoreIDs.Add(object1.id);



                //make sure this unit is not in criss cross intermediate movement order.
                bool isCriss = false;
                for (int i = 0; i < object2.moveOrders[0].intermediateMoveOrders.Count; i++)
                {
                    for (int j = 0; j < object2.moveOrders[0].intermediateMoveOrders[i].ignoreIDs.Count; j++)
                    {
                        if (object1.id == object2.moveOrders[0].intermediateMoveOrders[i].ignoreIDs[j])
                        {
                            isCriss = true;
                        }
                    }
                }

                if (isCriss == false)
                {
                    object2.moveOrders[0].offsetMoveOrders.Clear();

                    object2.moveOrders[0].ignoreIDs.Add(object1.id);
                    object2.moveOrders[0].offsetMoveOrders.Insert(0, offsetMoveOrder1);

                    object2.previousRotations.Clear();
                }
            }


            pushUnitAway(object2, object1, 1.0f);
            pushUnitAway(object1, object2, 1.0f);


            // A command center that collided through a module, or against an immovable object, may
            // get an extra escape order.
            if (object1.typeOfObject == "CommandCenter" && changedStopped != false
                || object1.typeOfObject == "CommandCenter" && object2.movable == false)
            {
                if (object1.moveOrders.Count > 0)
                {
                    //If unit mover is not already creating an emergency move, create one.
                    bool ignored = false;

                    // The escape is skipped when the first order already ignores the other object.
                    for (int ii = 0; ii < object1.moveOrders[0].ignoreIDs.Count; ii++)
                    {
                        if (object1.moveOrders[0].ignoreIDs[ii] == object2.id)
                        {
                            ignored = true;
                        }

                    }

                    if (ignored == false)
                    {
                        // This is the 2D cross product in XZ of the order direction and the
                        // direction to object2. Its sign tells which side object2 is on.
                        float isRightOrLeft = (object1.moveOrders[0].destination.X - object1.position.X) * (object2.position.Z - object1.position.Z)
                            - (object1.moveOrders[0].destination.Z - object1.position.Z) * (object2.position.X - object1.position.X);
                        

                        MoveOrder tempMoveOrder = new MoveOrder();
                        MoveOrderOffset tempOffsetMoveOrder = new MoveOrderOffset();
                        MoveOrderIntermediate tempMoveOrderIntermediate = new MoveOrderIntermediate();
                        
                        Vector3 directionPerpendicular = object2.position - object1.position;
                        if (isRightOrLeft < 0)
                        {
                            directionPerpendicular = object1.position - object2.position;
                        }
                        Vector3 collidedObjectDirection = object2.position - object1.position; //Need this to determine angle.
                        collidedObjectDirection.Normalize();

                        Vector3 movingObjectDirection = object1.moveOrders[0].destination - object1.position;
                        movingObjectDirection.Normalize();

                        //Don't do it if angle is more than 90 degrees.
                        bool angleBetweenDesirable = true;
                        float dpAngle = Vector3.Dot(movingObjectDirection, collidedObjectDirection);
                        
                        // If object2 lies behind the travel direction (over 90 degrees away), the
                        // current offsets are cleared.
                        if (dpAngle < 0.0f)

                        {
                            angleBetweenDesirable = false;
                            object1.moveOrders[0].offsetMoveOrders.Clear();
                        }



                        //Get direction pointing 90 degres to the left of collided object, This is done by transpose the 3 array.
                        Vector3 perpendicularVec = new Vector3(directionPerpendicular.Z * 0.25f, directionPerpendicular.Y, -directionPerpendicular.X * 0.25f);

                        //Get new destination, if the computer destination is closer to the other units, use a negative parpandicular.
                        if (Vector3.Distance(object1.position + perpendicularVec, object2.position) < Vector3.Distance(object1.position, object2.position) )
                        {
                            perpendicularVec *= -1;
                        }



                        //Insert ad emergency move order to see if its destination is closer to the positon of collided object. Insert it at index[0]
                        tempMoveOrderIntermediate.destination = object1.position + perpendicularVec;
                        tempMoveOrder.destination = object1.position + perpendicularVec;

                        tempMoveOrder.isPlayerOrder = false;
                        tempMoveOrder.ignoreIDs.Add(object2.id);


                        //Insert an offset emergency move order to see if its destination is closer to the positon of collided object. Insert it at index[0].offsetMoveOrder[0]
                        tempOffsetMoveOrder.ignoreIDs.Add(object2.id);
                        tempOffsetMoveOrder.destination = object1.position + perpendicularVec;

                        tempMoveOrder.offsetMoveOrders.Add(tempOffsetMoveOrder);


                        //Add move order to list
                        object1.moveOrders.Insert(0, tempMoveOrder);

                    }
                }
            }
        }
    }
}
