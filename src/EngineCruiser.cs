/*
 * Turns an engine into a weapon that fires without stopping: each projectile is an ExhaustTrail
 * segment rather than a shot. SpawnProjectile keeps stretching the front segment (index 0) to the
 * engine's world position. When the heading turns sharply, a skip timer runs out, or the front
 * segment ages, it closes that segment and opens a new one, reusing a spare from the end of the
 * list when it can. Update ages and fades segments and parks expired ones at the list end as
 * spares. It also caps the trail's length by the owner's speed and picks the emit interval from
 * the trail-quality setting, then calls the base Update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace EmpyreanFrontier
{
    public class EngineCruiser : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            canRotate = false;
            hasModel = false;
            isEngine = true;

            firesWithoutTarget = true;

            range = 201000;

            chargeTime = 0;
            reloadTime = 0;
            
            resetTime = 0.15f;

            firingCone = 360;

            hasFiringSound = false;
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            typeOfObject = "engine3";

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Caps the trail length once timeSinceWeaponUpdate passes 1. For example, at owner
            // speed 10 the cap is 10*0.9*2500 = 22500. If the farthest active end is 45000 away,
            // every segment, active or not, is pulled halfway toward the engine.
            if (timeSinceWeaponUpdate > 1 && ownerObject != null)
            {
                float max = 0;
                for (int i = 0; i < exhaustTrails.Count; i++)
                {
                    if (exhaustTrails[i].isActive)
                    {
                        float dist = Vector3.Distance(position, exhaustTrails[i].endPosition);
                        if (dist > max)
                        {
                            max = dist;
                        }
                    }
                }

                float tempMax = ownerObject.speed*0.9f*2500;
                // Requiring max above a positive cap also keeps max above zero, so the division
                // cannot be by zero; a stationary owner (speed 0) leaves the trail unscaled.
                if (max > tempMax && tempMax > 0)
                {
                    for (int i = 0; i < exhaustTrails.Count; i++)
                    {
                        exhaustTrails[i].startPosition = position + (exhaustTrails[i].startPosition - position) / max * tempMax;
                        exhaustTrails[i].endPosition = position + (exhaustTrails[i].endPosition - position) / max * tempMax;
                    }
                }
            }

            // Set on every frame; a hidden owner turns it back off below.
            isFiring = true;

            // Maps quality 0, 1 and 2 to 5, 0.15 and 0.1; any other value gives 0.033. A smaller
            // resetTime means more frequent, shorter segments.
            if (game.gameSettings.engineTrailQuality == 0)
            {
                resetTime = 5;
            }
            else if (game.gameSettings.engineTrailQuality == 1)
            {
                resetTime = 0.15f;
            }
            else if (game.gameSettings.engineTrailQuality == 2)
            {
                resetTime = 0.1f;
            }
            else
            {
                resetTime = 0.033f;//60 fps
            }

            // A hidden owner gets a longer interval: (r + 0.25) * 2, so quality 1 gives (0.15 +
            // 0.25) * 2 = 0.8.
            if (ownerObject != null)
            {
                if (!ownerObject.visible)
                {
                    resetTime += 0.25f;
                    resetTime *= 2f;
                }
            }

            // For a hidden owner no new segments are emitted, and the existing ones are carried
            // along by the frame's movement. Detached segments move whole, but the connected front
            // segment keeps its start and only its end follows.
            if (ownerObject != null && !ownerObject.visible)
            {
                isFiring = false;
                Vector3 lastChange = position - lastPosition;

                for (int i = exhaustTrails.Count - 1;  i >= 0; i--)
                {
                    if (!exhaustTrails[i].stillConnected)
                    {
                        exhaustTrails[i].startPosition += lastChange;
                    }
                    exhaustTrails[i].endPosition += lastChange;
                }

                // These segments are aged here and again in the loop below, so a hidden owner's
                // trail fades at twice the rate. Expired segments here are deleted outright rather
                // than kept as spares.
                for (int i = exhaustTrails.Count - 1; i >= 0; i--)
                {
                    exhaustTrails[i].timeRemaining -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                    if (exhaustTrails[i].timeRemaining != 1)
                    {
                        exhaustTrails[i].alpha = exhaustTrails[i].timeRemaining / exhaustTrails[i].maxTime;
                    }
                    if (exhaustTrails[i].timeRemaining <= 0 && exhaustTrails[i].isActive)
                    {
                        exhaustTrails[i].isActive = false;
                        exhaustTrails.RemoveAt(i);
                    }

                }
            }

            // Runs for every owner. It counts down each segment's life in seconds and sets alpha
            // to the fraction of life left. An expired segment is marked inactive and moved to the
            // list end as a spare. The backward walk never revisits the moved item, because it
            // lands past i.
            for (int i = exhaustTrails.Count - 1; i >= 0; i--)
            {
                exhaustTrails[i].timeRemaining -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                if (exhaustTrails[i].timeRemaining != 1)
                {
                    exhaustTrails[i].alpha = exhaustTrails[i].timeRemaining / exhaustTrails[i].maxTime;
                }
                if (exhaustTrails[i].timeRemaining <= 0 && exhaustTrails[i].isActive)
                {
                    exhaustTrails[i].isActive = false;
                    exhaustTrails.Add(exhaustTrails[i]);
                    exhaustTrails.RemoveAt(i);
                }
                
            }

            // The trail reports inactive only when the second segment is a spare and the owner is
            // not moving. With fewer than two segments, or with no owner, it stays active.
            if (exhaustTrails.Count > 1 && ownerObject != null)
            {
                if (!exhaustTrails[1].isActive && !ownerObject.moving)
                {
                    engineTrailActive = false;
                }
                else
                {
                    engineTrailActive = true;
                }
            }
            else
            {
                engineTrailActive = true;
            }

            base.Update(gameTime);



        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }


        /// <summary>
        /// Called for each emission. The owner's selection group decides whether the engine counts
        /// as moving; the ship's own flag is used only when it has no group.
        /// </summary>
        public override void SpawnProjectile()
        {
            bool movingCheck = false;
            if (ownerObject != null)
            {
                if (ownerObject.ownerSelectionGroup != null)
                {
                    if (ownerObject.ownerSelectionGroup.moving)
                    {
                        movingCheck = true;
                    }
                }
                else if (ownerObject.moving)
                {
                    movingCheck = true;
                }
            }

            ExhaustTrail temp;

            // The first call only seeds one connected segment anchored at the engine's world
            // position.
            if (exhaustTrails.Count == 0)
            {
                temp = new ExhaustTrail();
                temp.stillConnected = true;
                temp.startPosition = worldPosition;
                exhaustTrails.Add(temp);
            }
            else
            {
                bool newDirection = false;
                // The heading points toward the first move order's destination if there is one,
                // and otherwise along the engine's last-frame displacement. A zero-length heading
                // falls back to the weapon's direction, so Normalize is never called on a zero
                // vector.
                Vector3 tempDirection = position - lastPosition;
                if (ownerObject != null)
                {
                    if (ownerObject.moveOrders.Count > 0)
                    {
                        tempDirection = ownerObject.moveOrders[0].destination - position;
                    }
                }
                if (tempDirection.Length() > 0)
                {
                    tempDirection.Normalize();
                }
                else
                {
                    tempDirection = direction;
                }


                // eDirectionList[0] is the reference heading of the current segment; an empty list
                // forces a new segment.
                if (eDirectionList.Count == 0)
                {
                    newDirection = true;
                    eDirectionList.Add(tempDirection);
                }

                // After a sharp turn, a new segment is forced on every call for engineSkipTimerMax
                // * 0.25 seconds, so the bend is drawn as short pieces. After that the burst flag
                // resets.
                if (newDirectionActive)
                {
                    if (newDirectionCount <= engineSkipTimerMax * 0.25f)
                    {
                        newDirectionCount += (float)game.time.ElapsedGameTime.TotalMilliseconds / 1000;
                        newDirection = true;
                        engineSkipTimer = 0;
                        eDirectionList.Clear();
                    }
                    else
                    {
                        newDirectionActive = false;
                        newDirectionCount = 0;
                    }
                    
                }

                if (!newDirection)
                {
                    float dirDist = Vector3.Dot(eDirectionList[0], tempDirection);

                    // 0.966 is about cos 15 degrees. A 20 degree turn gives a dot of about 0.94,
                    // which starts a new segment and a burst. A segment also closes once
                    // engineSkipTimer passes engineSkipTimerMax, even on a straight path.
                    float threshold = 0.966f;
                    if (dirDist < threshold || engineSkipTimer > engineSkipTimerMax)
                    {
                        if (dirDist < threshold)
                        {
                            newDirectionActive = true;
                            newDirectionCount = 0;
                        }
                        engineSkipTimer = 0;
                        eDirectionList.Clear();
                        newDirection = true;
                    }
                }

                // The front segment also closes when there are fewer than three segments, or when
                // it has used more than half its maxTime.
                if (newDirection || (exhaustTrails.Count <= 2) ||
                    (exhaustTrails[0].timeRemaining < exhaustTrails[0].maxTime*0.5f))
                {
                    
                    // When only the count or age rule closed the segment, the heading history
                    // still has to be reset here.
                    if (!newDirection)
                    {
                        engineSkipTimer = 0;
                        eDirectionList.Clear();
                    }

                    // Segments closed while the owner is hidden get a quarter of the normal life.
                    float tempReset = 1;
                    if (ownerObject != null)
                    {
                        if (!ownerObject.visible)
                        {
                            tempReset = 0.25f;
                        }
                    }

                    exhaustTrails[0].stillConnected = false;
                    // A moving engine gives the closed segment 0.9 s to fade (0.225 s when
                    // hidden). A stationary one gives it 0, so it expires on the next Update and
                    // becomes a spare.
                    if (movingCheck)
                    {
                        exhaustTrails[0].timeRemaining = 0.9f * tempReset;
                        exhaustTrails[0].maxTime = 0.9f * tempReset;
                    }
                    else
                    {
                        exhaustTrails[0].timeRemaining = 0.0f * tempReset;
                        exhaustTrails[0].maxTime = 0.0f * tempReset;
                    }
                    exhaustTrails[0].endPosition = worldPosition;

                    // Reuses the spare at the list end. Insert(0, ...) leaves the same object in
                    // the list twice, so RemoveAt(Count - 1) drops the trailing copy, and the list
                    // length stays the same.
                    if (exhaustTrails[exhaustTrails.Count - 1].isActive == false)
                    {
                        exhaustTrails[exhaustTrails.Count - 1].stillConnected = true;
                        exhaustTrails[exhaustTrails.Count - 1].startPosition = worldPosition;
                        exhaustTrails[exhaustTrails.Count - 1].isActive = true;
                        exhaustTrails[exhaustTrails.Count - 1].maxTime = 1f;
                        exhaustTrails[exhaustTrails.Count - 1].timeRemaining = 1f;
                        exhaustTrails[exhaustTrails.Count - 1].needsMatrix = true;
                        exhaustTrails.Insert(0, exhaustTrails[exhaustTrails.Count - 1]);
                        exhaustTrails.RemoveAt(exhaustTrails.Count - 1);
                    }
                    else
                    {
                        // With no spare available the list grows by one segment.
                        ExhaustTrail newTrail = new ExhaustTrail();
                        newTrail.stillConnected = true;
                        newTrail.startPosition = worldPosition;
                        exhaustTrails.Insert(0, newTrail);
                    }
                }
                else
                {
                    // Same heading and still young: the front segment simply stretches to the
                    // engine.
                    exhaustTrails[0].endPosition = worldPosition;
                }
                // Only element 0 of eDirectionList is ever compared; later samples accumulate
                // until the next Clear.
                engineSkipTimer += (float)game.time.ElapsedGameTime.TotalMilliseconds / 1000;
                eDirectionList.Add(tempDirection);
            }
            
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
