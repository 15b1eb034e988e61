/*
 * Runs a model-less engine that, instead of shooting, keeps laying exhaust trail segments behind
 * its owner and fading them out. Initialize marks it as an engine that fires without a target in a
 * full 360-degree cone. Update forces firing on, trims over-long trails to match the owner's speed
 * and ages each segment. SpawnProjectile closes the open segment at the current world position and
 * opens the next one. exhaustTrails keeps the open segment at index 0, fading segments after it,
 * and expired inactive ones at the end for reuse.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class EngineSuperMissile: Weapon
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
            typeOfObject = "pEngine";            
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Trail trimming runs only when more than a second has passed since the last weapon
            // update and an owner is attached.
            if (timeSinceWeaponUpdate > 1.0f && ownerObject != null)
            {
                float longestTrail = 0;
                for (int i = 0; i < exhaustTrails.Count; i++)
                {
                    if (exhaustTrails[i].isActive)
                    {
                        float trail = Vector3.Distance(position, exhaustTrails[i].endPosition);
                        if (trail > longestTrail)
                        {
                            longestTrail = trail;
                        }
                    }
                }
                // The allowed length is owner speed × 0.9 × 1000 × 2.5, which is 90000 at speed
                // 40. If the farthest active end is 120000 away, every start and end point is
                // pulled toward the engine by 90000/120000 = 0.75, which keeps the shape while
                // capping the longest at the limit. The expectedLongestTrail > 0 test skips a
                // stopped owner and also keeps longestTrail above zero before it is divided by.
                float expectedLongestTrail = ownerObject.speed * 0.9f * 1000 * 2.5f;
                if (longestTrail > expectedLongestTrail && expectedLongestTrail > 0)
                {                    
                    for (int i = 0; i < exhaustTrails.Count; i++)
                    {
                        exhaustTrails[i].startPosition = position + (exhaustTrails[i].startPosition - position) / longestTrail * (expectedLongestTrail);
                        exhaustTrails[i].endPosition = position + (exhaustTrails[i].endPosition - position) / longestTrail * (expectedLongestTrail);
                    }
                }                
            }
            // Firing is switched on every frame, whatever the target state.
            isFiring = true;
            if (game.gameSettings.engineTrailQuality == 0)
            {
                resetTime = 10;
            }
            else if (game.gameSettings.engineTrailQuality == 1)
            {
                resetTime = 0.5f;
            }
            else if (game.gameSettings.engineTrailQuality == 2)
            {
                resetTime = 0.25f;
            }
            else
            {
                resetTime = 0.10f;
            }
            resetTime = 0.10f;

            // Walking backwards lets an expired segment be appended and then removed from its old
            // index without revisiting it or skipping a neighbour.
            for (int i = exhaustTrails.Count - 1; i >= 0; i--)
            {
                exhaustTrails[i].timeRemaining -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                if (exhaustTrails[i].timeRemaining != 1)
                {
                    // Opacity is the remaining fraction of the segment's lifetime.
                    exhaustTrails[i].alpha = exhaustTrails[i].timeRemaining / exhaustTrails[i].maxTime;
                }
                if (exhaustTrails[i].timeRemaining <= 0)
                {
                    if (exhaustTrails[i].isActive)
                    {
                        exhaustTrails[i].isActive = false;
                        // Expired segments move to the end as inactive, where SpawnProjectile
                        // looks for one to reuse.
                        exhaustTrails.Add(exhaustTrails[i]);
                        exhaustTrails.RemoveAt(i);
                    }
                }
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
            SuperMissileEngineEffect superM1engine = new SuperMissileEngineEffect();
            superM1engine.Initialize(game, game.Content, game.GraphicsDevice, ownerObject);
            bool isMoving = false;
            if (ownerObject != null && ownerObject.moving)
            {
                isMoving = true;
            }
            // On the first call there is no open segment yet, so one is started at the current
            // world position.
            if (exhaustTrails.Count == 0)
            {
                ExhaustTrail subTrail1 = new ExhaustTrail();                
                subTrail1.stillConnected = true;                
                subTrail1.startPosition = worldPosition;
                exhaustTrails.Add(subTrail1);
            }
            else
            {
                float multi = 1.0f;
                if (ownerObject != null && !ownerObject.visible)
                {
                    multi = 0.25f;
                }
                exhaustTrails[0].stillConnected = false;
                if (isMoving)
                {
                    // While moving, a visible owner gives a 1.125-second fade that starts at full
                    // opacity. A hidden owner uses multi 0.25, so the segment lasts 0.28125
                    // seconds against a maxTime of 4.5, and its opacity starts at 0.0625.
                    exhaustTrails[0].timeRemaining = 1.125f * multi;
                    exhaustTrails[0].maxTime = 1.125f / multi;
                }
                else
                {
                    // A stationary owner's segment fades over 0.4 seconds whether or not the owner
                    // is visible.
                    exhaustTrails[0].timeRemaining = 0.4f;
                    exhaustTrails[0].maxTime = 0.4f;
                }                
                // The open segment is closed here, ending at the engine's current world position.
                exhaustTrails[0].endPosition = worldPosition;
                // If the last segment has expired, it is reset as a fresh connected segment
                // starting here and moved to the front. Otherwise a new segment is allocated at
                // the front.
                if (!exhaustTrails[exhaustTrails.Count - 1].isActive)
                {                    
                    exhaustTrails[exhaustTrails.Count - 1].stillConnected = true;
                    exhaustTrails[exhaustTrails.Count - 1].startPosition = worldPosition;
                    exhaustTrails[exhaustTrails.Count - 1].isActive = true;
                    exhaustTrails[exhaustTrails.Count - 1].maxTime = 1.0f;
                    exhaustTrails[exhaustTrails.Count - 1].timeRemaining = 1.0f;
                    exhaustTrails[exhaustTrails.Count - 1].needsMatrix = true;
                    exhaustTrails.Insert(0, exhaustTrails[exhaustTrails.Count - 1]);
                    exhaustTrails.RemoveAt(exhaustTrails.Count - 1);                    
                }
                else
                {
                    ExhaustTrail subTrail1 = new ExhaustTrail();
                    subTrail1.stillConnected = true;
                    subTrail1.startPosition = worldPosition;
                    exhaustTrails.Insert(0, subTrail1);
                }
            }
        }        
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }        
    }
}
