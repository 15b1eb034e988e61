/*
 * Defines three game objects that add effects or projectiles to the game's shared lists.
 * FighterScrapEffect spawns one randomized scrap-metal sprite at a source object's position.
 * EngineProjectile fires continuously: Update ages its exhaust trail segments and moves expired
 * ones to the back of exhaustTrails. SpawnProjectile then stretches the newest segment, kept at
 * index 0, or closes it and opens a new one when the heading turns or a timer runs out, reusing a
 * segment from the back when one is inactive. CruiserUBooster carries a booster model and fires
 * laser bolts toward targetLocation with random spread that grows with distance.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class FighterScrapEffect : ExplosionEffects
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
            // One generator seeded from the game, so every random value below comes from the same
            // sequence.
            Random seedRandom = new Random(game1.RandomSeed());

            Vector3 newRotation = new Vector3(0f, 0f, 0f);
            Vector3 offsetPosition = new Vector3(0f, 0f, 0f);

            Vector3 randomDirection = new Vector3(1f, 0f, 0f);

            float travelSpeed = (float)seedRandom.Next(10, 40);

            // The body runs once, so a single piece of scrap is spawned per call.
            for (int i = 0; i < 1; i++)
            {
                travelSpeed = seedRandom.Next(5, 20);
                // Next(-360, 360) yields -360 to 359 per axis. Halving Y flattens the spread
                // toward the horizontal plane before the vector is normalized to unit length.
                randomDirection.X = seedRandom.Next(-360, 360);
                randomDirection.Y = seedRandom.Next(-360, 360) * 0.5f;
                randomDirection.Z = seedRandom.Next(-360, 360);
                randomDirection.Normalize();                

                newRotation = new Vector3(seedRandom.Next(0, 360), seedRandom.Next(0, 360), seedRandom.Next(0, 360));
                SpriteEffectScrapMetal2 debug = new SpriteEffectScrapMetal2();
                
                // The effect is added first and then configured through the last list index. The
                // fields assigned after Initialize take precedence over anything Initialize sets.
                game1.ActiveSpriteEffects.Add(debug);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + offsetPosition, newRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;

                //momentum
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                // n ranges from 1 to 19, so the delay runs from 0.25 + 1/80 = 0.2625 up to 0.25 +
                // 19/80 = 0.4875.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f + (((float)seedRandom.Next(1, 20)) / 80f);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                // This scales the default lifespan by a factor from 1.05 (n = 1) to 1.95 (n = 19).
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1f + (((float)seedRandom.Next(1, 20)) / 20f);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = travelSpeed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = randomDirection;

                // Shrinks the scrap to about two thirds of its default size.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size *= 0.666f;
            }
        }
    }

    public class EngineProjectile : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // The engine has no model and ignores targets. With a 360 degree cone and a range of
            // 500 * 402 = 201000, it can fire at any time.
            canRotate = false;
            hasModel = false;
            isEngine = true;

            firesWithoutTarget = true;
            range = 500f * 402f;

            chargeTime = 0f;
            reloadTime = 0f;
            // This value is overwritten every frame in Update by the trail-quality setting.
            resetTime = 0.15f;
            firingCone = 360f;

            hasFiringSound = false;
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            typeOfObject = "pEngine";

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Once the weapon has run for over a second, trails stretched too far from the engine
            // are pulled back in. The farthest active endpoint is scaled onto a radius of owner
            // speed * 0.9 * 2500.
            if (timeSinceWeaponUpdate > 1f && ownerObject != null)
            {
                float maxExhaustPositionError = 0f;
                for (int i = 0; i < exhaustTrails.Count; i++)
                {
                    if (exhaustTrails[i].isActive)
                    {
                        float thisMax = Vector3.Distance(position, exhaustTrails[i].endPosition);
                        if (thisMax > maxExhaustPositionError)
                            maxExhaustPositionError = thisMax;
                    }
                }
                // Example: at owner speed 10 the threshold is 22500. A farthest endpoint at 45000
                // scales every start and end offset by 22500 / 45000 = 0.5. A stationary owner
                // gives a threshold of 0, which skips the clamp.
                float minimumPositionThreshold = ownerObject.speed * 0.9f * 2500f;
                if (maxExhaustPositionError > minimumPositionThreshold && minimumPositionThreshold > 0f)
                {
                    for (int i = 0; i < exhaustTrails.Count; i++)
                    {
                        // The division is safe here because maxExhaustPositionError is larger than
                        // a positive threshold.
                        exhaustTrails[i].startPosition = position + ((exhaustTrails[i].startPosition - position) / maxExhaustPositionError)
                            * minimumPositionThreshold;
                        exhaustTrails[i].endPosition = position + ((exhaustTrails[i].endPosition - position) / maxExhaustPositionError)
                            * minimumPositionThreshold;
                    }
                }
            }

            // Set on every frame so the engine always keeps firing.
            isFiring = true;

            // Quality 0 gives 10 s between segment spawns, 1 gives 0.5 s, 2 gives 0.25 s, and any
            // other value gives 0.1 s.
            if (game.gameSettings.engineTrailQuality == 0)
                resetTime = 10f;
            else if (game.gameSettings.engineTrailQuality == 1)
                resetTime = 0.5f;
            else if (game.gameSettings.engineTrailQuality == 2)
                resetTime = 0.25f;
            else
                resetTime = 0.1f;

            if (ownerObject != null)
            {
                // An invisible owner spawns less often. For example, 0.1 becomes (0.1 + 0.25) * 2
                // = 0.7 s.
                if (ownerObject.visible == false)
                {
                    resetTime += 0.25f;
                    resetTime *= 2f;
                }
            }

            // The loop walks backward because expired entries move to the end. Entries below i
            // never shift, so each one is visited once.
            for (int i = exhaustTrails.Count - 1; i >= 0; i--)
            {
                exhaustTrails[i].timeRemaining -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
                
                // Alpha fades linearly with remaining time. For example, 0.5 s left of 1.125 gives
                // about 0.44.
                if (exhaustTrails[i].timeRemaining != 1f)
                    exhaustTrails[i].alpha = exhaustTrails[i].timeRemaining / exhaustTrails[i].maxTime;

                // An expired segment is deactivated and parked at the back, where SpawnProjectile
                // can reuse it.
                if (exhaustTrails[i].timeRemaining <= 0f && exhaustTrails[i].isActive == true)
                {
                    exhaustTrails[i].isActive = false;

                    exhaustTrails.Add(exhaustTrails[i]);
                    exhaustTrails.RemoveAt(i);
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
            bool makeSecondTrail = true;
            // The first call only opens a segment at the current world position; there is nothing
            // to close yet.
            if ((exhaustTrails.Count == 0))
            {
                ExhaustTrail exhaustTrail1 = new ExhaustTrail();
                exhaustTrail1.stillConnected = true;
                exhaustTrail1.startPosition = worldPosition;
                exhaustTrails.Add(exhaustTrail1);
                return;
            }

            bool newSegment = false;

            //DIRECTION CHECK
            Vector3 thisDirection = position - lastPosition;
            // If the engine has not moved since the last call, the facing direction stands in for
            // the travel direction.
            if (thisDirection.Length() > 0f)
            {
                thisDirection.Normalize();
            }
            else
            {
                thisDirection = direction;
            }

            // An empty history means no reference heading exists yet. A new segment is started,
            // and this direction becomes the reference.
            if (eDirectionList.Count == 0)
            {
                newSegment = true;
                eDirectionList.Add(thisDirection);
            }

            // After a sharp turn, every call splits for up to half of engineSkipTimerMax. The
            // short segments let the trail follow the curve; after that the flag is cleared.
            if (newDirectionActive == true)
            {
                if (newDirectionCount <= engineSkipTimerMax* 0.5f)
                {
                    newDirectionCount += (float)game.time.ElapsedGameTime.TotalMilliseconds * 0.001f;
                    newSegment = true;
                    engineSkipTimer = 0f;
                    eDirectionList.Clear();
                }
				else
					{
					newDirectionActive = false;
					newDirectionCount = 0f;
				}
				
            }

            if (newSegment != true)
            {
                // This compares the heading to the first recorded direction. A dot product below
                // 0.966 (about 15 degrees) counts as a turn.
                float dp = Vector3.Dot(thisDirection, eDirectionList[0]);
                float minDot = 0.966f;
                // A segment is also split on a straight course once engineSkipTimer exceeds
                // engineSkipTimerMax. Only a real turn arms the burst of short segments.
                if ((dp < minDot) || engineSkipTimer > engineSkipTimerMax)
                {
                    if (dp < minDot)
                    {
                        newDirectionActive = true;
                        newDirectionCount = 0;
                    }
                    engineSkipTimer = 0f;
                    eDirectionList.Clear();
                    newSegment = true;
                }
            }

            // Splitting also happens when three or fewer segments exist, or when the head has used
            // a quarter of its life. A reused head (1 s of 1 s) therefore splits after 0.25 s.
            if (newSegment == true || exhaustTrails.Count <= 2 || exhaustTrails[0].timeRemaining < exhaustTrails[0].maxTime * 0.75)
            {
                // A split forced by count or age rather than by direction still restarts the
                // heading history.
                if (newSegment != true)
                {
                    engineSkipTimer = 0f;
                    eDirectionList.Clear();
                }

                    float qualityAdjustment = 1f;
                    // A hidden owner keeps closed segments for a quarter of the time: 1.125 * 0.25
                    // = 0.28125 s.
                    if (ownerObject != null && ownerObject.visible == false)
                        qualityAdjustment = 0.25f;


                    // Closing the head detaches it, gives it its fade time, and fixes its end at
                    // the current position.
                    exhaustTrails[0].stillConnected = false;
                    if (makeSecondTrail == true)
                    {
                        exhaustTrails[0].timeRemaining = 1.125f * qualityAdjustment;
                        exhaustTrails[0].maxTime = 1.125f * qualityAdjustment;
                    }
                    else
                    {
                        exhaustTrails[0].timeRemaining = 0.4f * qualityAdjustment;
                        exhaustTrails[0].maxTime = 0.4f * qualityAdjustment;
                    }
                    exhaustTrails[0].endPosition = worldPosition;

                    // If the last segment is inactive, it is recycled as the new open head at
                    // index 0 with a 1 s timer. Otherwise a fresh segment is allocated.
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
                        ExhaustTrail exhaustTrail1 = new ExhaustTrail();
                        exhaustTrail1.stillConnected = true;
                        exhaustTrail1.startPosition = worldPosition;
                        exhaustTrails.Insert(0, exhaustTrail1);
                    }
                
                }
                else
                {
                    // With no split, the open head's end simply follows the engine.
                    exhaustTrails[0].endPosition = worldPosition;
                }


            // The timer advances in seconds. The direction is appended, while eDirectionList[0]
            // stays the reference until the next clear.
            engineSkipTimer += (float)game.time.ElapsedGameTime.TotalMilliseconds * 0.001f;
            eDirectionList.Add(thisDirection);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    } //end class EngineProjectile

    public class CruiserUBooster : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // The booster draws a model plus a separate glass model, and its cone is narrowed to
            // 15 degrees.
            hasModel = true;
            canRotate = false;
            objectModel = content.Load<Model>("M\\Ships\\unionCruiser1Booster");
            glassModel = content.Load<Model>("M\\Ships\\unionCruiser1BoosterGlass");

            size = 12.5f;
            modelRadius = 4000f;
            selectionSize = 0.5f;
            typeOfObject = "boostersU";

            baseDamage = 100f;
            range = 0f;
            chargeTime = 0f;
            reloadTime = 0f;
            resetTime = 0.333f;
            firingCone = 15f;

            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            bool returnBool = base.CheckTarget(checkTarget, overrideCurrent);

            return returnBool;
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }

        public override void SpawnProjectile()
        {
            // damage is assigned again after Initialize so the weapon's value wins over anything
            // Initialize sets.
            LaserBolt1 debug = new LaserBolt1();
            debug.owner = owner;
            debug.damage = damage;

            debug.Initialize(game, goContent, goGraphics, worldPosition, projectileDirection, id);

            debug.damage = damage;
            debug.currentSystem = currentSystem;

            // With accuracy 0.997, each spread step is 0.3% of the distance to the target, and
            // Next(0, 10) - 5 gives steps from -5 to 4. At distance 10000, X lands between -150
            // and 120, and Y, scaled by 0.75, between -112.5 and 90.
            accuracy = 0.997f;
            Vector3 vectorTickDispersion = Vector3.Zero;
            // A new generator is seeded from the game on every shot.
            rand = new Random(game.RandomSeed());

            // This reads weaponTarget.position, so a target must be assigned before a bolt spawns.
            vectorTickDispersion.X = Vector3.Distance(weaponTarget.position, position) * (1f - accuracy) * (rand.Next(0, 10) - 5);
            vectorTickDispersion.Y = Vector3.Distance(weaponTarget.position, position) * (1f - accuracy) * 0.75f * (rand.Next(0, 10) - 5);
            vectorTickDispersion.Z = Vector3.Distance(weaponTarget.position, position) * (1f - accuracy) * (rand.Next(0, 10) - 5);

            debug.size *= 3f;
            debug.displaySize *= 3f;
            debug.destination = targetLocation + vectorTickDispersion;
            debug.speed = 100f;
            // Lifespan is range divided by speed * 1000, taken from the weapon's own range field.
            debug.lifespan = range / (debug.speed * 1000f);
            // Called after destination and speed are assigned, so it works from their final
            // values.
            debug.SetMovementDirection();

            // Buffs are applied before the bolt joins the active projectile list.
            AddBuffsToProjectile(debug);

            game.ActiveProjectiles.Add(debug);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

        
    }
}
