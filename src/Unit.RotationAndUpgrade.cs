/*
 * Part of the Unit class that turns a unit's yaw (directionRadians.Y) toward a destination or its
 * first target a little each frame. It also buys damage, range and armor upgrades from the owner's
 * money pool, and draws a fading forcefield after the unit is hit. RotateToDestination hands the
 * work to GetShortestRotationDirection, which wraps the current yaw, works out the desired
 * heading, picks the shorter turn and caps the step so it cannot overshoot. oldRotateToDestination
 * is a separate degree-based routine that never changes directionRadians. Instead it sets rotating
 * and rotatedTowardsTarget and keeps a short history of signed steps in previousRotations.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class Unit : GameObject
    {
        #region Properties
        public float buildingBuildSpeed = 1f;

        //Unit Updates
        public float updateCounterT = 1f;
        public float updateCounterTMax = 1f;

        public bool alive = true;
        public bool exists = true;

        /// <summary>
        /// UpgradeUnit decides whose money to spend from the owner string, not from this flag.
        /// </summary>
        public bool isPlayer = true;

        public bool canMove = true;
        #endregion

        #region Constructors
        #endregion


        #region Types
        #endregion

        BoundingBox tempScanRange = new BoundingBox();
        List<Unit> tempSortedTargets = new List<Unit>();
       
        #region Methods
        /// <summary>
        /// Moves yaw by at most elapsed milliseconds times turningSpeed radians toward the heading
        /// taken from the vector between position and inDestination. When the unit already sits on
        /// inDestination, it turns toward its first target instead. Setting inIsRotationOrder
        /// forces the cruiser front offset onto the desired heading.
        /// </summary>
        public override void GetShortestRotationDirection(Vector3 inDestination, bool inIsRotationOrder)
        {
            // Wraps yaw into [0, 2π) so the turn comparison below works on one range; for example,
            // -0.5 becomes about 5.78.
            while (directionRadians.Y >= MathHelper.TwoPi)
            {
                directionRadians.Y = directionRadians.Y - (float)MathHelper.TwoPi;
            }
            while (directionRadians.Y < 0)
            {
                directionRadians.Y = directionRadians.Y + (float)MathHelper.TwoPi;
            }

            //desired
            Vector3 difference = Vector3.Subtract(position, inDestination);
            
            bool collinear = false;
            // A zero-length difference means the unit is on the point. Normalizing it would give
            // NaN, so collinear skips the whole turn step.
            if (difference.Length() == 0)
            {
                collinear = true;
            }
            
            float angleDif = 0f;
            float angle = 0f;
            bool leftTurn = true;

            float front = 0f;

            // Standing on the destination gives no heading, so the first target is used.
            // targetObjects holds ids, FindObjectWithIndex maps one to an index into
            // game.ActiveObjects, and -1 means not found. A unit targeting itself is ignored.
            if (position == inDestination)
            {
                if (targetObjects.Count > 0)
                {
                    int target = game.FindObjectWithIndex(targetObjects[0]);
                    if (target != -1 && targetObjects[0] != id)
                    {
                        difference = Vector3.Subtract(position, game.ActiveObjects[target].position);

                        if (difference.Length() == 0)
                        {
                            collinear = true;
                            // A target at the same position also stops any active rotation order.
                            rotationOrderActive = false;
                        }
                        else
                        {
                            collinear = false;
                        }

                        if (typeOfObject == "cruiser1" || typeOfObject == "uCruiser1")
                        {
                            float comparisonDistance = Vector3.Distance(game.ActiveObjects[target].position, position);

                            // && binds tighter than ||, so this reads: within 90% of maxRange, or
                            // (stationary and within maxRange). With maxRange 1000, a distance of
                            // 850 qualifies; 950 qualifies only when not moving or
                            // lastDistanceMoved is 0.
                            if(comparisonDistance < maxRange * 0.9f || ((lastDistanceMoved == 0 || !moving)) && comparisonDistance < maxRange)
                            {
                                // Shifts the desired heading by frontRotationOffset, so the
                                // cruiser ends up angled by that offset from the target rather
                                // than pointing straight at it.
                                front = -frontRotationOffset;
                            }
                        }
                    }
                }
            }

            if (inIsRotationOrder)
            {
                if (typeOfObject == "cruiser1" || typeOfObject == "uCruiser1")
                {
                    front = -frontRotationOffset;
                }
            }
            
            if (!collinear)
            {   
                //current

                difference.Normalize();
                //NOTE: changed 12/21/2012 2:51AM - added negative in front of z
                float angle1 = (float)Math.Atan2(difference.Z, -difference.X) + (float)(Math.PI) + front;

                // Wraps the desired heading into range. The upper loop uses > rather than >=, so
                // exactly 2π is kept as is.
                while (angle1 < 0)
                {
                    angle1 = angle1 + (float)MathHelper.TwoPi;
                }

                while (angle1 > MathHelper.TwoPi)
                {
                    angle1 = angle1 - (float)MathHelper.TwoPi;
                }

                if (angle1 != directionRadians.Y)
                {

                    // The raw difference is always positive; leftTurn records which side is larger
                    // before the short-way check below.
                    if (angle1 < directionRadians.Y)
                    {
                        angleDif = directionRadians.Y - angle1;
                        leftTurn = true;
                    }
                    else
                    {
                        angleDif = angle1 - directionRadians.Y;
                        leftTurn = false;
                    }

                    //new turning
                    angle = angleDif;
                    // Takes the shorter way round. Example: yaw 0.2, desired 6.0 gives angleDif
                    // 5.8 and leftTurn false. Since 5.8 > π, the turn becomes 2π - 5.8 ≈ 0.48 and
                    // flips to a left turn, so yaw drops below 0 and gets wrapped on the next
                    // call.
                    if (angleDif > MathHelper.Pi)
                    {
                        angle = (float)(MathHelper.TwoPi) - angleDif;
                        leftTurn = !leftTurn;
                    }

                    float applySpin = 0;

                    // Timing comes from game.time, not from a passed game time, so turningSpeed is
                    // radians per millisecond here.
                    float elapsedTime = (float)game.time.ElapsedGameTime.TotalMilliseconds;

                    applySpin = (elapsedTime * turningSpeed);
                    bool stopRotating = false;
                    // Clamps the step to the remaining angle. For example, 16 ms at 0.005 gives
                    // 0.08, but if only 0.05 remains, 0.05 is applied and this is the last step.
                    if(applySpin > angle)
                    {
                        stopRotating = true;
                        applySpin = angle;
                    }

                    if(!stopRotating)
                    {
                        // Non-fighter groups turn at half rate, and at a further quarter when the
                        // first target is within maxRange. For example, 0.08 becomes 0.04, then
                        // 0.01.
                        if (isGroup)
                        {
                            if (typeOfObject != "fighterGroup" && typeOfObject != "heavyFighterGroup" && typeOfObject != "UFighterGroup" && typeOfObject != "UHeavyFighterGroup"
                                && typeOfObject != "advancedFighterGroup1" && typeOfObject != "UAdvancedFighterGroup1")
                            {
                                applySpin *= 0.5f;

                                //slow down rotation when anywhere near the target if not one of the weird ships
                                if (targetObjects.Count > 0)
                                {
                                    int target = game.FindObjectWithIndex(targetObjects[0]);
                                    if (target != -1)
                                    {
                                        float comparisonDistance = Vector3.Distance(game.ActiveObjects[target].position, position);

                                        if (comparisonDistance < maxRange)
                                        {
                                            applySpin *= 0.25f;
                                        }
                                    }
                                }
                                
                            }
                        }
                        else
                        {
                            // Non-fighter members of a group turn at half rate only when their
                            // first target is within maxRange.
                            if (isInGroup)
                            {
                                if (typeOfObject != "fighter" && typeOfObject != "heavyFighter" && typeOfObject != "UFighter" && typeOfObject != "UHeavyFighter"
                                   && typeOfObject != "advancedFighter1" && typeOfObject != "UAdvancedFighter1")
                                {
                                    if (targetObjects.Count > 0)
                                    {
                                        int target = game.FindObjectWithIndex(targetObjects[0]);
                                        if (target != -1)
                                        {
                                            float comparisonDistance = Vector3.Distance(game.ActiveObjects[target].position, position);

                                            if (comparisonDistance < maxRange)
                                            {
                                                applySpin *= 0.5f;
                                            }
                                        }
                                    }
                                }
                                
                            }
                        }
                    }

                    // rotating is set true for any nonzero step. stopRotating then overrides it,
                    // so the step that finishes a turn reports false.
                    if (applySpin != 0 || Math.Abs(angle) < 0.000001f)
                    {
                        rotating = true;
                    }


                    if(stopRotating)
                    {
                        rotating = false;
                    }

                    // A left turn lowers yaw. lastRotationStep keeps the signed amount actually
                    // applied this frame.
                    if (leftTurn)
                    {
                        directionRadians.Y -= applySpin;
                        lastRotationStep = -applySpin;
                    }
                    else
                    {
                        directionRadians.Y += applySpin;
                        lastRotationStep = applySpin;
                    }
                }
            }
        }

        /// <summary>
        /// The gameTime argument is not used; the turn is always toward destination with no
        /// rotation-order offset.
        /// </summary>
        public override void RotateToDestination(AdjustedGameTime gameTime)
        {
            GetShortestRotationDirection(destination, false);
        }
        /// <summary>
        /// Works in degrees and keeps a dead zone, minRotation, inside which the unit counts as
        /// facing its goal. The method's outputs are rotating, rotatedTowardsTarget,
        /// previousRotations, rotateTimer, lastDestinationR and, on the collision exit,
        /// turningAccelerationFactor.
        /// </summary>
        public void oldRotateToDestination(AdjustedGameTime gameTime)
        {
            #region RotateToDestination

            #region RotateTowardsDestination

            //Rotate to destination
            //turning effects look also- for now at least
            Vector3 h = destination;

            // For the listed cruiser types with offset move orders, destination is temporarily
            // swapped for the first intermediate or main move-order destination. The original,
            // saved in h, is restored on both the early return and the normal exit.
            bool specialReset = false;
            if (moveOrders.Count > 0)
            {
                if (typeOfObject == "cruiser1" || typeOfObject == "uCruiser1" || typeOfObject == "uAssaultCruiser" || typeOfObject == "uArtilleryCruiser")
                {
                    if (moveOrders[0].offsetMoveOrders.Count > 0)
                    {
                        specialReset = true;
                        if (moveOrders[0].intermediateMoveOrders.Count > 0)
                        {
                            destination = moveOrders[0].intermediateMoveOrders[0].destination;
                        }
                        else
                        {
                            destination = moveOrders[0].destination;
                        }
                    }
                }
            }

            //desired
            Vector3 difference = Vector3.Subtract(position, destination);



            bool collinear = false;
            if (difference.Length() == 0)
            {
                collinear = true;
            }

            difference.Normalize();
            float currAngle = directionRadians.Y;

            #region cruiserLock
            if (position == destination)
            {
                if (targetObjects.Count > 0)
                {
                    int target = game.FindObjectWithIndex(targetObjects[0]);
                    if (target != -1 && targetObjects[0] != id)
                    {
                        difference = Vector3.Subtract(position, game.ActiveObjects[target].position);

                        if (difference.Length() == 0)
                        {
                            collinear = true;
                        }
                        else
                        {
                            collinear = false;
                        }

                        float distance1 = Vector3.Distance(position, game.ActiveObjects[target].position);

                        if (typeOfObject == "cruiser1" || typeOfObject == "uCruiser1")
                        {
                            // Unlike the newer routine, the offset here is added to the current
                            // angle, and the range limit is 1.1 times maxRange.
                            if (Vector3.Distance(position, game.ActiveObjects[target].position) < maxRange * 1.1f)
                            {
                                currAngle += frontRotationOffset;
                            }
                        }
                    }
                }
            }


            #endregion

            // The heading and the current angle are both wrapped into [0, 2π) before converting to
            // degrees, so GetRelativeAngle gets degree values; its sign selects the turn direction
            // below.
            float angle = (float)Math.Atan2(difference.Z, -difference.X) + (float)(Math.PI);

            while (angle >= MathHelper.TwoPi)
            {
                angle -= (float)MathHelper.TwoPi;
            }

            while (angle < 0)
            {
                angle += (float)MathHelper.TwoPi;
            }

            while (currAngle >= MathHelper.TwoPi)
            {
                currAngle -= (float)MathHelper.TwoPi;
            }

            while (currAngle < 0)
            {
                currAngle += (float)MathHelper.TwoPi;
            }

            //new degrees equivalents for resistance stuff- now that we are using quaternions
            angle *= (float)(180 / Math.PI);
            currAngle *= (float)(180 / Math.PI);

            float turn = 0;

            turn = GetRelativeAngle(angle, currAngle);

            float applySpin = 0;
            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalMilliseconds;



            applySpin = (elapsedTime * turningSpeed);

            rotatedTowardsTarget = false;

            // The 5 is overwritten at once; the dead zone scales with turning speed. Example:
            // turningSpeed 0.005 gives 2.5 degrees, which is ×10 (25) for a unit outside a group
            // and ×0.25 (0.625) for a fighter inside one.
            float minRotation = 5f;
            minRotation = (500) * turningSpeed;




            if(isGroup)
            {
                // A group near the end of its first rally path gets a fixed 20, which the
                // multipliers below still scale.
                if(rallyLines.path.Count > 0)
                {
                    if(Vector3.Distance(position, rallyLines.path[0].endPos) < maxRange)
                    {
                        minRotation = 20;
                    }
                }
            }

            if (!isInGroup)
            {
                minRotation *= 10;
            }
            else
            {
                if (typeOfObject == "fighter" || typeOfObject == "heavyFighter" || typeOfObject == "UFighter" || typeOfObject == "UHeavyFighter" || typeOfObject == "advancedFighter1" || typeOfObject == "UAdvancedFighter1")
                {
                    minRotation *= 0.25f;
                }
                else
                {
                    minRotation *= 10;
                }
            }

            // rotateTimer counts seconds since the last accepted turn check. The resets below
            // decide whether the collision gate can trigger.
            rotateTimer += (float)((double)game.time.ElapsedGameTime.TotalMilliseconds / 1000d);

            if (isInGroup)
            {
                int myID = game.FindObjectWithIndex(this.id);
                if (myID != -1)
                {
                    // An unchanged destination since the last accepted call pushes the timer to
                    // 0.5, which keeps the collision gate's rotateTimer < 0.5 test false.
                    if (game.ActiveObjects[myID].destination == game.ActiveObjects[myID].lastDestinationR)
                    {
                        rotateTimer = 0.5f;
                    }
                }
            }

            if (this.destination == lastDestinationR)
            {
                rotateTimer = 0.5f;
            }

            float distance = Vector3.Distance(this.destination, lastDestination);

            // A destination that moved more than half the model radius while the unit is stopped
            // restarts the timer at 0, and so does a stationary unit outside a group.
            if (distance > this.modelRadius * 0.5f && !moving)
            {
                rotateTimer = 0;
            }

            if (this.position == lastPosition && !isInGroup)
            {
                rotateTimer = 0;
            }

            // Colliding non-fighter group ships within 0.5 s of a new destination skip turning
            // entirely. They zero the turn acceleration, clear the history and leave before
            // lastDestinationR is updated.
            if (this.collidedObjectIDs.Count > 0)
            {
                if (this.isInGroup || this.isGroup)
                {
                    if (typeOfObject != "fighterGroup" && typeOfObject != "heavyFighterGroup" && typeOfObject != "UFighterGroup" && typeOfObject != "UHeavyFighterGroup"
                        && typeOfObject != "fighter" && typeOfObject != "heavyFighter" && typeOfObject != "UFighter" && typeOfObject != "UHeavyFighter"
                        && typeOfObject != "artilleryFrigate" && typeOfObject != "advancedFighterGroup1" && typeOfObject != "UAdvancedFighterGroup1" && typeOfObject != "advancedFighter1" && typeOfObject != "UAdvancedFighter1"
                        && rotateTimer < 0.5f && typeOfObject != "artilleryFrigate" && !rotationOrderActive)
                    {
                        this.turningAccelerationFactor = 0;
                        this.previousRotations.Clear();
                        if (specialReset)
                        {
                            destination = h;
                        }
                        return;
                    }
                }
            }

            // Past the gate, the timer restarts and this destination becomes the one later calls
            // compare against.
            rotateTimer = 0;
            lastDestinationR = this.destination;

            if (!collinear)
            {
                if (turn > minRotation)
                {
                    // previousRotations is newest-first and holds the signed step for each frame
                    // spent outside the dead zone.
                    previousRotations.Insert(0, applySpin);

                    rotating = true;
                }
                else if (turn < -minRotation)
                {
                    previousRotations.Insert(0, -applySpin);
                    rotating = true;
                }
                else
                {
                    rotatedTowardsTarget = true;
                    previousRotations.Clear();
                }

                // Trims the history to its newest four entries, indices 0 to 3.
                for (int i = previousRotations.Count - 1; i >= 0; i--)
                {
                    if (i > 3)
                    {
                        previousRotations.RemoveAt(i);
                    }
                }

                //catches it switching back and forth

                if (previousRotations.Count > 1)
                {
                    // A sign change between the two newest steps empties the history.
                    if ((previousRotations[0] < 0 && previousRotations[1] > 0) || (previousRotations[0] > 0 && previousRotations[1] < 0))
                    {
                        previousRotations.Clear();
                    }
                }
            }
            else
            {
                previousRotations.Clear();
            }

            if (specialReset)
            {
                destination = h;
            }

            #endregion

            #endregion
        }
        public void RotateWeaponsToDestination(AdjustedGameTime gameTime)
        {
        }

        public void Build()
        {
        }

        /// <summary>
        /// bType 0 raises weapon damage 20%, 1 raises weapon range 15%, and 2 raises health 10%.
        /// Each costs 5000 and can be bought once. An already-bought upgrade or any other bType
        /// leaves cost at 0, which blocks the purchase below.
        /// </summary>
        public void UpgradeUnit(int bType)
        {
            bool upgraded = false;
            float cost = 0;

            if (bType == 0 && plasmaUpgraded == false)
            {
                cost = 5000;
            }

            if (bType == 1 && rangeUpgraded == false)
            {
                cost = 5000;
            }

            if (bType == 2 && armorUpgraded == false)
            {
                cost = 5000;
            }

            // The owner "player" spends game.playerMoney; any other owner spends game.enemyMoney.
            // An exact balance is enough.
            if (owner == "player")
            {
                if (game.playerMoney >= cost)
                {
                    upgraded = true;
                }
            }
            if (owner != "player")
            {
                if (game.enemyMoney >= cost)
                {
                    upgraded = true;
                }
            }

            if (upgraded == true && cost != 0)
            {
                if (owner == "player")
                {
                    game.playerMoney -= cost;
                }
                if (owner != "player")
                {
                    game.enemyMoney -= cost;
                }

                if (bType == 0)
                {
                    plasmaUpgraded = true;
                    for (int i = 0; i < this.Weapons.Count; i++)
                    {
                        // Each weapon's damage is increased in place; for example, 50 becomes 60.
                        this.Weapons[i].baseDamage += this.Weapons[i].baseDamage * 0.2f;
                        this.Weapons[i].isUpgraded = true;
                    }
                }
                if (bType == 1)
                {
                    rangeUpgraded = true;
                    for (int i = 0; i < this.Weapons.Count; i++)
                    {
                        // For example, a range of 400 becomes 460.
                        this.Weapons[i].range += this.Weapons[i].range * 0.15f;
                    }
                }
                if (bType == 2)
                {
                    armorUpgraded = true;

                    // Current health must be raised before max health so both gain 10% of the old
                    // maximum. For example, 600/1000 becomes 700/1100; swapping the two steps
                    // would add 110 to current health.
                    this.currentHealth = this.currentHealth + this.maxHealth * 0.1f;
                    this.maxHealth = this.maxHealth + this.maxHealth * 0.1f;
                }
            }
        }
        #endregion

        /// <summary>
        /// The base object is drawn first. The forcefield is then hidden each frame and drawn only
        /// while a hit is still fading.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);

            if (!isProjectile)
            {
                forcefield.alpha = 0;
            }

            if (!isProjectile)
            {
                // Cruisers and the flagship never show the forcefield, and their hitDuration is
                // not decayed here.
                if (hitDuration > 0 && typeOfObject != "cruiser1" && typeOfObject != "uCruiser1" && typeOfObject != "flagship")
                {
                    //Hit persist time
                    hitDuration -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 50;

                    // hitDuration falls by 50 per second and is clamped at 0. The alpha is
                    // hitDuration/10, so a hit of 10 starts fully opaque, reaches 0.5 after 0.1 s
                    // and is gone after 0.2 s.
                    if (hitDuration < 0)
                    {
                        hitDuration = 0;
                    }

                    forcefield.alpha = hitDuration / 10;
                    forcefield.position = this.position;

                    // The forcefield follows the unit and scales with its model radius, at 1/100
                    // of it.
                    forcefield.size = modelRadius / 100;

                    forcefield.Draw(gameTime, graphicsDevice, View, Projection);
                }
            }
        }
    }
}
