/*
 * Maintains a frigate engine's exhaust trail as a chain of segments in exhaustTrails, with the
 * newest at index 0. SpawnProjectile either stretches the head segment to the engine's world
 * position or closes it and opens a new one, and it closes segments early when the heading turns.
 * eDirectionList, engineSkipTimer and newDirectionActive carry the heading history between calls.
 * Update ages and fades the segments, clamps trail length to the owner's speed, carries trails
 * along with a hidden owner, sets engineTrailActive, and picks resetTime from the engine trail
 * quality setting.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class EngineFrigate : Weapon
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
            resetTime = 0.075f;
            firingCone = 360;
            hasFiringSound = false;
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            typeOfObject = "engine2";
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }


        public override void Update(AdjustedGameTime gameTime)
        {
            //pre-check
            if (timeSinceWeaponUpdate > 1 && ownerObject != null)
            {
                //find the max distance between exhaust antries and this engine
                //see if it is longer than the ships max velocity
                //if it is, move each exhaust entry a bit towards the engine
                float currentEngineTrailLength = 0;
                for (int i = 0; i < exhaustTrails.Count; i++)
                {
                    if (exhaustTrails[i].isActive)
                    {
                        float distance = Vector3.Distance(position, exhaustTrails[i].endPosition);
                        if (distance > currentEngineTrailLength) currentEngineTrailLength = distance;
                    }
                }
                // This clamp runs once timeSinceWeaponUpdate exceeds 1. A trail longer than the
                // owner's speed * 0.9 * 2500 is scaled toward the engine: speed 8 caps it at
                // 18,000, so a trail 36,000 long is halved.
                float maxEngineTrailLength = ownerObject.speed * 0.9f * 2500;
                if (currentEngineTrailLength > maxEngineTrailLength && maxEngineTrailLength > 0)
                {
                    for (int i = 0; i < exhaustTrails.Count; i++)
                    {
                        exhaustTrails[i].startPosition = position + (exhaustTrails[i].startPosition - position) / currentEngineTrailLength * maxEngineTrailLength;
                        exhaustTrails[i].endPosition = position + (exhaustTrails[i].endPosition - position) / currentEngineTrailLength * maxEngineTrailLength;
                    }
                }
            }




            isFiring = true;
            // Lower quality spaces spawns further apart: 5, 0.175, 0.125 or 0.05 for qualities 0
            // to 3 and above. A hidden owner adds 0.25 and then doubles the value, so quality 3
            // becomes (0.05 + 0.25) * 2 = 0.6.
            if (game.gameSettings.engineTrailQuality == 0)
            {
                resetTime = 5f;
            }
            else if (game.gameSettings.engineTrailQuality == 1)
            {
                resetTime = 0.175f;
            }
            else if (game.gameSettings.engineTrailQuality == 2)
            {
                resetTime = 0.125f;
            }
            else
            {
                resetTime = 0.050f;
            }
            if (ownerObject != null) if (ownerObject.visible == false) resetTime += 0.25f;
            if (ownerObject != null && ownerObject.visible == false) resetTime *= 2;

            //move exhaust trails along with the engine if the object is invisible
            if (ownerObject != null && ownerObject.visible == false)
            {
                isFiring = false; //turn off exhaust here so the trail doesn't add more in update

                // While the owner is hidden, every segment's end and each detached segment's start
                // are shifted by position - lastPosition, so the trail moves with the engine.
                for (int i = exhaustTrails.Count - 1; i >= 0; i--)
                {
                    if (exhaustTrails[i].stillConnected == false)
                    {
                        exhaustTrails[i].startPosition += position - lastPosition;
                    }
                    exhaustTrails[i].endPosition += position - lastPosition;
                }
                // In this hidden-owner pass, expired active entries are removed outright instead
                // of being parked for reuse.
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
            // This pass runs on every update, so a hidden owner's trails lose twice the elapsed
            // time per update. Expired active entries are parked at the tail for SpawnProjectile
            // to reuse.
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
            // engineTrailActive becomes false only when the second entry is inactive and the owner
            // did not move on its last step; with one entry or no owner it stays true.
            if (exhaustTrails.Count > 1 && ownerObject != null)
            {
                if (exhaustTrails[1].isActive == false && ownerObject.lastDistanceMoved == 0)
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


        public override void SpawnProjectile()
        {
            bool moveForwardAnimation = false;
            // Movement is read from the owner's selection group when it has one, and from the
            // owner otherwise.
            if (ownerObject != null)
            {
                if (ownerObject.ownerSelectionGroup != null)
                {
                    if (ownerObject.ownerSelectionGroup.moving == true)
                    {
                        moveForwardAnimation = true;
                    }
                }
                else if (ownerObject.moving == true)
                {
                    moveForwardAnimation = true;
                }
            }
            if (exhaustTrails.Count == 0)
            {
                exhaustTrails.Add(new ExhaustTrail());
                exhaustTrails[0].stillConnected = true;
                exhaustTrails[0].startPosition = worldPosition;
                return;
            }
            bool newCheck = false;
            // The current heading is the last step's movement, or the way to the first move order
            // when there is one; a zero vector falls back to direction.
            Vector3 currentDirection = position - lastPosition;
            if (ownerObject != null && ownerObject.moveOrders.Count > 0) currentDirection = ownerObject.moveOrders[0].destination - position;
            if (currentDirection.Length() > 0)
            {
                currentDirection.Normalize();
            }
            else
            {
                currentDirection = direction;
            }
            // eDirectionList holds the headings sampled since the head segment opened, and entry 0
            // is the reference heading.
            if (eDirectionList.Count == 0)
            {
                newCheck = true;
                eDirectionList.Add(currentDirection);
            }
            // After a turn, every call closes a segment until newDirectionCount passes
            // engineSkipTimerMax * 0.25 seconds. The window then ends and the counter resets.
            if (newDirectionActive == true)
            {
                if (newDirectionCount <= this.engineSkipTimerMax * 0.25f)
                {
                    newDirectionCount += (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000); //if the direction changes, set this trail to start at 0
                    newCheck = true;
                    engineSkipTimer = 0;
                    eDirectionList.Clear();
                }
                else
                {
                    newDirectionActive = false;
                    newDirectionCount = 0;
                }
            }

            if (newCheck == false)
            {
                // For unit vectors the dot product is the cosine of the turn, so a value below
                // 0.966 means more than about 15 degrees from the reference heading. That, or
                // engineSkipTimer passing engineSkipTimerMax, closes the segment; only a turn
                // opens the short-segment window.
                float distance = Vector3.Dot(currentDirection, eDirectionList[0]);
                float min = 0.966f;
                if (distance < min || engineSkipTimer > engineSkipTimerMax)
                {
                    if (distance < min)
                    {
                        newDirectionActive = true;
                        newDirectionCount = 0;
                    }

                    engineSkipTimer = 0;
                    eDirectionList.Clear();
                    newCheck = true;
                }
            }

            // The head segment is also closed while there are at most two entries, or once it has
            // used half its lifetime. Otherwise only its end follows the engine.
            if (newCheck == true || exhaustTrails.Count <= 2 || exhaustTrails[0].timeRemaining < exhaustTrails[0].maxTime * 0.5)
            {
                if (newCheck == false)
                {
                    engineSkipTimer = 0;
                    eDirectionList.Clear();
                }
                float viewDistancePercent = 1;
                if (ownerObject != null)
                {
                    if (ownerObject.visible == false) viewDistancePercent = 0.3f;
                }
                exhaustTrails[0].stillConnected = false;
                // While moving, a closed segment lasts 1.125 seconds, or 0.3375 with a hidden
                // owner. While still, its lifetime is 0, so the next update expires it.
                if (moveForwardAnimation == true)
                {
                    exhaustTrails[0].timeRemaining = 1.125f * viewDistancePercent; //1.25 * unit size unit size is set to 0.9 currently
                    exhaustTrails[0].maxTime = 1.125f * viewDistancePercent; //should match above
                }
                else
                {
                    exhaustTrails[0].timeRemaining = 0 * viewDistancePercent;
                    exhaustTrails[0].maxTime = 0 * viewDistancePercent;
                }
                exhaustTrails[0].endPosition = worldPosition;
                // A parked tail entry is reused when available, reset to a 1-second active segment
                // and moved to the front; otherwise a new entry is inserted.
                if (exhaustTrails[exhaustTrails.Count - 1].isActive == false)
                {
                    exhaustTrails[exhaustTrails.Count - 1].stillConnected = true;
                    exhaustTrails[exhaustTrails.Count - 1].startPosition = worldPosition;
                    exhaustTrails[exhaustTrails.Count - 1].isActive = true;
                    exhaustTrails[exhaustTrails.Count - 1].maxTime = 1f;
                    exhaustTrails[exhaustTrails.Count - 1].timeRemaining = 1;
                    exhaustTrails[exhaustTrails.Count - 1].needsMatrix = true;
                    exhaustTrails.Insert(0, exhaustTrails[exhaustTrails.Count - 1]);
                    exhaustTrails.RemoveAt(exhaustTrails.Count - 1);
                }
                else
                {
                    exhaustTrails.Insert(0, new ExhaustTrail());
                    exhaustTrails[0].stillConnected = true;
                    exhaustTrails[0].startPosition = worldPosition;
                }
            }
            else
            {
                exhaustTrails[0].endPosition = worldPosition;
            }


            // The timer and heading sample are updated on every call, after any reset above, so a
            // newly opened segment takes this heading as its reference.
            engineSkipTimer += (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000);
            eDirectionList.Add(currentDirection);
        }


        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
