/*
 * Runs a projectile unit each frame: it ages the shot, steers it or flies it straight, and ends
 * its life early by setting currentLife to lifespan once it overshoots a target point or a warp
 * target. Initialize looks up the owner in the game's active objects and can give upgraded shots a
 * random tint, then hands off to Unit. Update works in a fixed order: age, size and alpha changes,
 * optional retargeting, warp motion, normal movement, the target-distance check, and base Update
 * last. SpawnSecondaryProjectile reads secondaryProjectiles, hasCollided, damage, owner and
 * hitColor. It adds child explosions to game.explosionProjectiles and visual effects to
 * game.ActiveSpriteEffects. Draw renders the model with a depth-read blend state and refreshes the
 * on-screen visibility flag.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A Unit marked as a projectile. Its lifetime is measured in seconds through currentLife
    /// against lifespan, and several paths here end it by setting currentLife equal to lifespan.
    /// </summary>
    public class Projectile : Unit
    {
        public float multiplierVSFighters = 1;
        public float multiplierVSFrigates = 1;
        public List<GameObject> astNearProjectile = new List<GameObject>();
        public float astNearPTimer = 0;
        public float astNearPTimeMax = 0.25f;
        public float uncollidableUntilTime = 0;
        public bool ignoreViewSliderLimit = false;
        public bool currentlyVisible = false;
        public bool usesProjectileColor = false;
        public bool explodesAtTargetLocation = false;
        /// <summary>
        /// Set by the spawner. Only read when explodesAtTargetLocation is true, where it fixes the
        /// travel distance.
        /// </summary>
        public Vector3 targetPosition = new Vector3(0, 0, 0);
        /// <summary>
        /// Recorded in Initialize from the spawn position. The target-distance check measures from
        /// here, not from the current target.
        /// </summary>
        public Vector3 startPosition = new Vector3(0, 0, 0);
        /// <summary>
        /// A negative value means the distance is not yet computed. Update fills it once from
        /// startPosition and targetPosition, and because the result is never negative it is not
        /// computed again.
        /// </summary>
        public float targetDist = -1;
        public bool hasEngineTrail = false;
        public bool hitsAsteroids = true;
        /// <summary>
        /// Child explosions spawned by SpawnSecondaryProjectile set this to false.
        /// </summary>
        public bool usesRay = true;
        public List<GameObject> rayCollisions = new List<GameObject>();
        public List<GameObject> rayCollisionsScrap = new List<GameObject>();
        public float rayCountdown = 0;
        public float rayCountdownScrap = 0;
        /// <summary>
        /// When true, Update moves the projectile toward warpProjectileTarget on top of the normal
        /// movement call for that frame.
        /// </summary>
        public bool warpProjectileActive = false;
        public Vector3 warpProjectileTarget = new Vector3(0, 0, 0);
        /// <summary>
        /// Scales a step that Update multiplies by elapsed milliseconds, not seconds. Update also
        /// raises it by 20 per second while warp is active.
        /// </summary>
        public float warpProjectileSpeed = 10;
        /// <summary>
        /// The previous frame's normalized heading toward warpProjectileTarget. It starts at zero,
        /// so the first dot product is 0 and cannot trigger the overshoot check.
        /// </summary>
        public Vector3 warpProjectileDir = new Vector3(0, 0, 0);
        public bool hitForcefield = false;
        
        public bool isAoE = false;
        /// <summary>
        /// Seconds lived so far. Update adds elapsed milliseconds divided by 1000; for example, a
        /// 16 ms frame adds 0.016.
        /// </summary>
        public float currentLife = 0;

        /// <summary>
        /// Tracking projectiles only move through MoveToDestination while they have a target.
        /// Otherwise they get no movement call from Update.
        /// </summary>
        public bool tracking = false;
        /// <summary>
        /// Used only with tracking. When targetObjects is empty, Update picks the nearest object it
        /// can find.
        /// </summary>
        public bool changesTarget = false;

        /// <summary>
        /// Uses the 0 to 255 scale and defaults to white. It colours every sprite effect spawned by
        /// the "plasma1" secondary.
        /// </summary>
        public Vector3 hitColor = new Vector3(255, 255, 255);

        public string projectileType;        
        
        /// <summary>
        /// "plasma1" and "explosive1" take fractions of this value for their child explosions.
        /// "explosive1" also uses it to choose an effect scale.
        /// </summary>
        public float damage = 0;
        /// <summary>
        /// Read inside Initialize, so it must be set before Initialize is called for the random
        /// tint to apply.
        /// </summary>
        public bool isUpgraded;

        /// <summary>
        /// Assigned only when objectID is found among game1.ActiveObjects. Otherwise it keeps its
        /// previous value, which is null on a fresh object.
        /// </summary>
        public GameObject ownerObject;

        /// <summary>
        /// Per-axis scale applied in Draw before rotation, so it stretches the model along its own
        /// axes.
        /// </summary>
        public Vector3 displayShape = new Vector3(1, 1, 1);

        /// <summary>
        /// Alpha gained per second until alpha reaches 1. Zero turns fading off. For example, a
        /// rate of 2 takes alpha from 0 to 1 in half a second.
        /// </summary>
        public float alphaFadeInRate = 0;
        /// <summary>
        /// Seconds of life. A value of 0 turns off both life-based size interpolations in Update.
        /// </summary>
        public float lifespan = 5;
        /// <summary>
        /// Uniform scale applied in Draw after rotation.
        /// </summary>
        public float displaySize = 0.5f;

        /// <summary>
        /// Names are matched exactly by SpawnSecondaryProjectile. Unknown names are ignored, and a
        /// name listed twice spawns its effects twice.
        /// </summary>
        public List<string> secondaryProjectiles = new List<string>();

        /// <summary>
        /// When set, Update interpolates size linearly from minLifeSize toward maxLifeSize over the
        /// lifespan. Because the fraction is not clamped, size keeps growing if currentLife passes
        /// lifespan.
        /// </summary>
        public bool sizeIsPercentOfLife = false;
        public float minLifeSize = 0;
        public float maxLifeSize = 1;
        /// <summary>
        /// The same interpolation as for size, applied to displaySize. For example, with min 0, max
        /// 1 and lifespan 2, displaySize is 0.5 at one second.
        /// </summary>
        public bool displaySizeIsPercentOfLife = false;
        public float minLifeDisplaySize = 0;
        public float maxLifeDisplaySize = 1;

        public float projectileAlphaMultiplier = 1;

        public int intendedTargetID = -1;

        /// <summary>
        /// Records the spawn position, resolves the owner object, marks the unit as a projectile
        /// and picks an upgrade tint. It does all of this before calling the base initializer.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // Kept so the target-distance check in Update measures from where the shot was fired.
            startPosition = initPosition;
            hasShields = false;

            // The lookup returns -1 when the ID is not active. Only a found index is used to read
            // ActiveObjects.
            if (game1.FindObjectWithIndex(objectID) != -1)
            {
                ownerObject = game1.ActiveObjects[game1.FindObjectWithIndex(objectID)];
            }

            isProjectile = true;
            id = objectID;

            if (isUpgraded)
            {
                // Seeded from game1.RandomSeed(), so the tint depends on whatever seed that call
                // returns.
                Random lastPositionRand = new Random(game1.RandomSeed());

                // Each channel comes from Next(20, 100) / 100. The upper bound is exclusive, so
                // every channel falls between 0.20 and 0.99.
                color = new Vector3((float)(lastPositionRand.Next(20, 100))/100, (float)(lastPositionRand.Next(20, 100)) / 100, (float)(lastPositionRand.Next(20, 100)) / 100);
            }

            // Called last, so the base initializer sees isProjectile, id and any upgrade colour
            // already set.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// Advances one frame. Everything here runs before base.Update, so a life ended here is
        /// already visible to the base update in the same frame.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            // Aging happens first, so the size and display-size interpolations below use this
            // frame's time.
            currentLife += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;

            // Linear interpolation. With min 0, max 10 and lifespan 5, size is 4 at two seconds.
            if (sizeIsPercentOfLife && lifespan != 0)
            {
                size = minLifeSize + ((maxLifeSize - minLifeSize) * (currentLife / lifespan));
            }

            if (displaySizeIsPercentOfLife && lifespan != 0)
            {
                displaySize = minLifeDisplaySize + ((maxLifeDisplaySize - minLifeDisplaySize) * (currentLife / lifespan));
            }

            // Fades alpha in, then clamps it to 1. Alpha is not touched once it reaches 1 or when
            // the rate is zero.
            if (objectAlpla < 1 && alphaFadeInRate > 0)
            {
                objectAlpla += ((float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * alphaFadeInRate;

                if (objectAlpla > 1)
                {
                    objectAlpla = 1;
                }
            }

            // The projectile steers itself only while no move orders are queued.
            if (moveOrders.Count == 0)
            {
                // A retargeting tracker with no target searches again every frame until it finds
                // something.
                if (targetObjects.Count == 0 && tracking && changesTarget)
                {
                    List<GameObject> proximityObjects = new List<GameObject>();

                    // Queries the system's object grid for a cube that reaches 50,000 units from
                    // the projectile along each axis. This loop does no filtering by owner or
                    // type.
                    proximityObjects = currentSystem.objectGrid.FindObjectsInRange(new BoundingBox(position - new Vector3(50000, 50000, 50000), position + new Vector3(50000, 50000, 50000)));

                    int closestObjectIndex = -1;
                    float closestObjectDist = -1;

                    for (int i = 0; i < proximityObjects.Count; i++)
                    {
                        // The first candidate seeds the search, so the result can never stay at -1
                        // when the list is not empty.
                        if (closestObjectIndex == -1)
                        {
                            closestObjectIndex = i;
                            closestObjectDist = Vector3.Distance(proximityObjects[i].position, position);
                        } 
                        else 
                        {
                            float possibleNearestObjectDist = Vector3.Distance(proximityObjects[i].position, position);

                            // A strict comparison, so on equal distances the earlier entry in the
                            // list wins.
                            if (possibleNearestObjectDist < closestObjectDist)
                            {
                                closestObjectIndex = i;
                                closestObjectDist = possibleNearestObjectDist;
                            }
                        }
                    }

                    // An empty query leaves targetObjects empty, and the search runs again next
                    // frame.
                    if (closestObjectIndex != -1)
                    {
                        targetObjects.Add(proximityObjects[closestObjectIndex].id);
                    }
                }

                if (warpProjectileActive)
                {
                    // Heading from the current position to the warp target, normalized to unit
                    // length.
                    Vector3 updatedDir = Vector3.Subtract(warpProjectileTarget, position);
                    updatedDir.Normalize();

                    // A negative dot product means the heading turned by more than 90 degrees
                    // since last frame, which means the projectile passed the target. Its life is
                    // then ended.
                    if (Vector3.Dot(updatedDir, warpProjectileDir) < 0)
                    {
                        currentLife = lifespan;
                    }

                    warpProjectileDir = updatedDir;

                    Vector3 warpProjectilePos = new Vector3();

                    // The step is the heading times elapsed milliseconds times
                    // warpProjectileSpeed. For example, a speed of 10 over a 16 ms frame moves 160
                    // units.
                    warpProjectilePos = Vector3.Multiply(updatedDir, (float)(gameTime.ElapsedGameTime.TotalMilliseconds * warpProjectileSpeed));
                        
                    // lastPosition is saved before the move so it holds the position from the
                    // start of this frame.
                    lastPosition = position;
                    position += warpProjectilePos;

                    warpProjectileSpeed += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 20;
                    // The unit's own speed falls by 30 per second and is held at no less than 5.
                    // For example, one second takes 40 down to 10.
                    speed -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 30;

                    if (speed < 5)
                    {
                        speed = 5;
                    }
                }

                // Three cases follow. A tracking shot with a target homes in on it. A tracking
                // shot without a target gets no movement call. A non-tracking shot flies along its
                // destination direction.
                if (tracking && targetObjects.Count > 0)
                {
                    MoveToDestination(gameTime);
                }
                else if (!tracking)
                {
                    MoveInDirectionOfDestination(gameTime);
                }
                    
                    
            }

            // Ends the life once the straight-line distance from the start exceeds the
            // start-to-target distance. For example, a target 300 units away expires the shot at
            // 301 units from startPosition, whichever way it went.
            if (explodesAtTargetLocation)
            {
                if (targetDist < 0)
                {
                    targetDist = Vector3.Distance(targetPosition, startPosition);
                }

                if (Vector3.Distance(position, startPosition) > targetDist)
                {
                    currentLife = lifespan;
                }
            }

            // Runs last, after any early expiry set above.
            base.Update(gameTime);
        }

        /// <summary>
        /// Spawns the effects named in secondaryProjectiles at the current position. "plasma1" and
        /// "explosive1" run only after hasCollided is set; the EMP entries do not check it. Each
        /// name is handled separately, so one list can fire several kinds.
        /// </summary>
        public void SpawnSecondaryProjectile()
        {
            for (int secProj = 0; secProj < secondaryProjectiles.Count; secProj++)
            {
                // A zero-damage, neutral-owned explosion of size 250 that carries the EMP debuff,
                // plus a purple ring-and-sphere effect sequence.
                if (secondaryProjectiles[secProj] == "EMP1")
                {
                    PlasmaExplosion severResultProjectile = new PlasmaExplosion();

                    severResultProjectile = new PlasmaExplosion();
                    severResultProjectile.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), id);
                    severResultProjectile.owner = "neutral";
                    severResultProjectile.currentSystem = currentSystem;

                    severResultProjectile.size = 250;
                    severResultProjectile.damage = 0;
                    severResultProjectile.usesRay = false;

                    // The debuff is carried by the explosion, not by this projectile: 5 seconds at
                    // strength 10.
                    Buff buff = new Buff();
                    buff.type = "givesDebuffEMP";
                    buff.time = 5;
                    buff.maxTime = 5;
                    buff.strength = 10;

                    severResultProjectile.buffs.Add(buff);

                    game.explosionProjectiles.Add(severResultProjectile);

                    // These three values carry over across the loops below, so each loop continues
                    // where the previous one left off.
                    Vector3 sequenceRot = new Vector3(0, 0, 0);
                    Vector3 tempSeqPos = new Vector3();
                    tempSeqPos = position;
                    float sequenceSize = 2;

                    // The first rings stack upward from the hit point in 500-unit steps, with
                    // sizes 4, 6 and 8.
                    for (int ring = 0; ring < 3; ring++)
                    {
                        // Yaw accumulates a random 0 to 359 degrees per ring, so each ring is
                        // turned relative to the one before.
                        sequenceRot.Y += game.gameRand.Next(0, 360);

                        tempSeqPos.Y += 500;

                        sequenceSize += 2;

                        SpriteEffectRingExplosion1 rExplosionSlow = new SpriteEffectRingExplosion1();
                        rExplosionSlow.damage = 0;

                        rExplosionSlow.Initialize(game, game.Content, game.GraphicsDevice, tempSeqPos, sequenceRot, 0);

                        rExplosionSlow.currentSystem = currentSystem;
                        rExplosionSlow.size = sequenceSize;
                        rExplosionSlow.explode = false;
                        rExplosionSlow.timeToExplode = 0;
                        rExplosionSlow.counter = 0;
                        rExplosionSlow.currentLife = 0;
                        // Both ring loops stretch the effect's default lifespan by 1.75.
                        rExplosionSlow.lifespan *= 1.75f;
                        // explodeRate is scaled by 0.5, 0.525 and 0.55 across the three rings.
                        rExplosionSlow.explodeRate *= 0.5f + ((float)ring * (0.025f));
                        rExplosionSlow.typeOfExpansion = 0;
                        rExplosionSlow.baseAlpha *= 1.0f;
                        rExplosionSlow.reColor = true;
                        rExplosionSlow.color = new Vector3(175, 150, 255);

                        game.ActiveSpriteEffects.Add(rExplosionSlow);
                    }

                    // Continues upward from the earlier rings, at 2000, 2500 and 3000 units above,
                    // with shrinking sizes 6, 4 and 2.
                    for (int ring = 0; ring < 3; ring++)
                    {
                        sequenceRot.Y += game.gameRand.Next(0, 360);

                        tempSeqPos.Y += 500;

                        sequenceSize -= 2;

                        SpriteEffectRingExplosion1 rExplosionSlow = new SpriteEffectRingExplosion1();
                        rExplosionSlow.damage = 0;

                        rExplosionSlow.Initialize(game, game.Content, game.GraphicsDevice, tempSeqPos, sequenceRot, 0);

                        rExplosionSlow.currentSystem = currentSystem;
                        rExplosionSlow.size = sequenceSize;
                        rExplosionSlow.explode = false;
                        rExplosionSlow.timeToExplode = 0;
                        rExplosionSlow.counter = 0;
                        rExplosionSlow.currentLife = 0;
                        rExplosionSlow.lifespan *= 1.75f;
                        rExplosionSlow.explodeRate *= 0.5f + ((float)ring * (0.025f));
                        rExplosionSlow.typeOfExpansion = 0;
                        rExplosionSlow.baseAlpha *= 1.0f;
                        rExplosionSlow.reColor = true;
                        rExplosionSlow.color = new Vector3(175, 150, 255);

                        game.ActiveSpriteEffects.Add(rExplosionSlow);
                    }

                    // Sets Y to 0 in world space, not relative to the hit point. The spheres
                    // therefore sit at height 0 with sizes 3, 4 and 5.
                    for (int ring = 0; ring < 3; ring++)
                    {
                        sequenceRot.Y += game.gameRand.Next(0, 360);

                        tempSeqPos.Y = 0;

                        sequenceSize+= 1;

                        SpriteEffectSphereExplosion1 sExplosionMid = new SpriteEffectSphereExplosion1();
                        sExplosionMid.damage = 0;

                        sExplosionMid.Initialize(game, game.Content, game.GraphicsDevice, tempSeqPos, sequenceRot, 0);

                        sExplosionMid.currentSystem = currentSystem;
                        sExplosionMid.size = sequenceSize;
                        sExplosionMid.explode = false;
                        sExplosionMid.timeToExplode = 0;
                        sExplosionMid.counter = 0;
                        sExplosionMid.currentLife = 0;
                        sExplosionMid.lifespan *= 1.75f;
                        // Spheres expand more slowly than rings, with factors of 0.25, 0.275 and
                        // 0.3.
                        sExplosionMid.explodeRate *= 0.25f + ((float)ring * (0.025f));
                        sExplosionMid.baseAlpha *= 1.0f;
                        sExplosionMid.reColor = true;
                        sExplosionMid.color = new Vector3(175, 150, 255);

                        game.ActiveSpriteEffects.Add(sExplosionMid);
                    }

                    // Three bursts plus three dark cloud effects, all at the height-0 point left
                    // in tempSeqPos. Each burst gets a fully random rotation.
                    for (int bb = 0; bb < 3; bb++)
                    {
                        sequenceRot = new Vector3(game.gameRand.Next(0, 360), game.gameRand.Next(0, 360), game.gameRand.Next(0, 360));

                        SpriteEffectExplosion5 sExplosionMid = new SpriteEffectExplosion5();
                        sExplosionMid.Initialize(game, game.Content, game.GraphicsDevice, tempSeqPos, sequenceRot, 0);

                        sExplosionMid.currentSystem = currentSystem;
                        sExplosionMid.explode = true;
                        sExplosionMid.counter = 0;
                        sExplosionMid.explodeRate *= 20;
                        sExplosionMid.lifespan *= 1.5f;
                        // The burst starts fading halfway through its stretched lifespan.
                        sExplosionMid.fadeStart = sExplosionMid.lifespan / 2;
                        sExplosionMid.baseAlpha = 0.75f;
                        sExplosionMid.color = new Vector3(175, 150, 255);

                        game.ActiveSpriteEffects.Add(sExplosionMid);

                        SpriteEffectDarkClouds blackClouds = new SpriteEffectDarkClouds();

                        blackClouds.Initialize(game, game.Content, game.GraphicsDevice, tempSeqPos, new Vector3(0, 0, 0), 0);
                        blackClouds.currentSystem = currentSystem;
                        blackClouds.explode = true;
                        blackClouds.counter = 0;
                        blackClouds.explodeRate *= 3;
                        blackClouds.lifespan *= 5.5f;
                        // Red set to 255. Green and blue are each 0.1 plus (n - 50) / 1000 for n
                        // from 0 to 99, which gives 0.05 to 0.149.
                        blackClouds.color = new Vector3(255, 0.1f + ((float)(game.gameRand.Next(0, 100) - 50)/1000), 0.1f + ((float)(game.gameRand.Next(0, 100) - 50) / 1000));

                        game.ActiveSpriteEffects.Add(blackClouds);
                    }
                }

                // Two explosions owned by the shooter. The first is 3.25 times the default size
                // with half the damage; the second is 3.75 times the size with a tenth. For
                // example, damage 800 gives 400 and 80.
                if (secondaryProjectiles[secProj] == "plasma1" && hasCollided == true)
                {
                    PlasmaExplosion severResultProjectile = new PlasmaExplosion();

                    severResultProjectile = new PlasmaExplosion();
                    severResultProjectile.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), id);
                    severResultProjectile.owner = owner;
                    severResultProjectile.currentSystem = currentSystem;

                    severResultProjectile.size *= 3.25f;
                    severResultProjectile.damage = damage * 0.5f;
                    severResultProjectile.usesRay = false;

                    game.explosionProjectiles.Add(severResultProjectile);

                    severResultProjectile = new PlasmaExplosion();
                    severResultProjectile.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), id);
                    severResultProjectile.owner = owner;
                    severResultProjectile.currentSystem = currentSystem;

                    severResultProjectile.size *= 3.75f;
                    severResultProjectile.damage = damage / 10f;
                    severResultProjectile.usesRay = false;

                    game.explosionProjectiles.Add(severResultProjectile);

                    //Sprite Effects

                    Vector3 sequenceRot = new Vector3(0, 0, 0);
                    Vector3 tempSeqPos = new Vector3();
                    tempSeqPos = position;
                    float sequenceSize = 2;

                    for (int ring = 0; ring < 3; ring++)
                    {
                        sequenceRot.Y += game.gameRand.Next(0, 360);

                        tempSeqPos.Y += 500;

                        sequenceSize += 2;

                        SpriteEffectRingExplosion1 rExplosionSlow = new SpriteEffectRingExplosion1();
                        rExplosionSlow.damage = 0;

                        rExplosionSlow.Initialize(game, game.Content, game.GraphicsDevice, tempSeqPos, sequenceRot, 0);

                        rExplosionSlow.currentSystem = currentSystem;
                        rExplosionSlow.size = sequenceSize;
                        rExplosionSlow.explode = false;
                        rExplosionSlow.timeToExplode = 0;
                        rExplosionSlow.counter = 0;
                        rExplosionSlow.currentLife = 0;
                        rExplosionSlow.lifespan *= 1.25f;
                        rExplosionSlow.explodeRate *= 0.5f + ((float)ring * (0.025f));
                        rExplosionSlow.typeOfExpansion = 0;
                        rExplosionSlow.baseAlpha *= 1.0f;
                        rExplosionSlow.reColor = true;
                        rExplosionSlow.color = hitColor;

                        game.ActiveSpriteEffects.Add(rExplosionSlow);
                    }

                    for (int ring = 0; ring < 3; ring++)
                    {
                        sequenceRot.Y += game.gameRand.Next(0, 360);

                        tempSeqPos.Y += 500;

                        sequenceSize -= 2;

                        SpriteEffectRingExplosion1 rExplosionSlow = new SpriteEffectRingExplosion1();
                        rExplosionSlow.damage = 0;

                        rExplosionSlow.Initialize(game, game.Content, game.GraphicsDevice, tempSeqPos, sequenceRot, 0);

                        rExplosionSlow.currentSystem = currentSystem;
                        rExplosionSlow.size = sequenceSize;
                        rExplosionSlow.explode = false;
                        rExplosionSlow.timeToExplode = 0;
                        rExplosionSlow.counter = 0;
                        rExplosionSlow.currentLife = 0;
                        rExplosionSlow.lifespan *= 1.25f;
                        rExplosionSlow.explodeRate *= 0.5f + ((float)ring * (0.025f));
                        rExplosionSlow.typeOfExpansion = 0;
                        rExplosionSlow.baseAlpha *= 1.0f;
                        rExplosionSlow.reColor = true;
                        rExplosionSlow.color = hitColor;

                        game.ActiveSpriteEffects.Add(rExplosionSlow);
                    }

                    for (int ring = 0; ring < 3; ring++)
                    {
                        sequenceRot.Y += game.gameRand.Next(0, 360);

                        // The spheres drop to world height 0, as in "EMP1". Their sizes continue
                        // from 2 to 3, 4 and 5.
                        tempSeqPos.Y = 0;

                        sequenceSize++;

                        SpriteEffectSphereExplosion1 sExplosionMid = new SpriteEffectSphereExplosion1();
                        sExplosionMid.damage = 0;

                        sExplosionMid.Initialize(game, game.Content, game.GraphicsDevice, tempSeqPos, sequenceRot, 0);

                        sExplosionMid.currentSystem = currentSystem;
                        sExplosionMid.size = sequenceSize;
                        sExplosionMid.explode = false;
                        sExplosionMid.timeToExplode = 0;
                        sExplosionMid.counter = 0;
                        sExplosionMid.currentLife = 0;
                        sExplosionMid.lifespan *= 1.25f;
                        sExplosionMid.explodeRate *= 0.25f + ((float)ring * (0.025f));
                        sExplosionMid.baseAlpha *= 1.0f;
                        sExplosionMid.reColor = true;
                        sExplosionMid.color = hitColor;

                        game.ActiveSpriteEffects.Add(sExplosionMid);
                    }

                    for (int bb = 0; bb < 3; bb++)
                    {
                        sequenceRot = new Vector3(game.gameRand.Next(0, 360), game.gameRand.Next(0, 360), game.gameRand.Next(0, 360));

                        SpriteEffectExplosion5 sExplosionMid = new SpriteEffectExplosion5();
                        sExplosionMid.Initialize(game, game.Content, game.GraphicsDevice, tempSeqPos, sequenceRot, 0);

                        sExplosionMid.currentSystem = currentSystem;
                        sExplosionMid.explode = true;
                        sExplosionMid.counter = 0;
                        sExplosionMid.explodeRate *= 20;
                        // Leaves the burst lifespan at its default, unlike the 1.5 stretch used
                        // for "EMP1".
                        sExplosionMid.lifespan *= 1f;
                        sExplosionMid.fadeStart = sExplosionMid.lifespan / 2;
                        sExplosionMid.baseAlpha = 0.75f;
                        sExplosionMid.color = hitColor;

                        game.ActiveSpriteEffects.Add(sExplosionMid);

                        SpriteEffectDarkClouds blackClouds = new SpriteEffectDarkClouds();

                        blackClouds.Initialize(game, game.Content, game.GraphicsDevice, tempSeqPos, new Vector3(0, 0, 0), 0);
                        blackClouds.currentSystem = currentSystem;
                        blackClouds.explode = true;
                        blackClouds.counter = 0;
                        // These clouds expand at twice their default rate, against three times for
                        // "EMP1".
                        blackClouds.explodeRate *= 2;
                        blackClouds.lifespan *= 5.5f;
                        blackClouds.color = hitColor;

                        game.ActiveSpriteEffects.Add(blackClouds);
                    }
                }

                // Two shooter-owned explosions and a fiery particle burst. All of it is scaled by
                // sizeMulti, which is chosen from this projectile's damage.
                if (secondaryProjectiles[secProj] == "explosive1" && hasCollided == true)
                {
                    float sizeMulti = 0.8f;

                    // Both checks run in order. Damage of 1000 or more keeps 0.8, 500 to 999 gives
                    // 0.6, and below 500 ends at 0.3.
                    if (damage < 1000)
                    {
                        sizeMulti = 0.6f;
                    }
                    if (damage < 500)
                    {
                        sizeMulti = 0.3f;
                    }

                    PlasmaExplosion severResultProjectile = new PlasmaExplosion();

                    severResultProjectile = new PlasmaExplosion();
                    severResultProjectile.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), id);
                    severResultProjectile.owner = owner;
                    severResultProjectile.currentSystem = currentSystem;

                    // With sizeMulti 0.8 and damage 1200, the explosions scale default size by 1.6
                    // and 2.4 and deal 240 and 60.
                    severResultProjectile.size *= 2f * sizeMulti;
                    severResultProjectile.damage = damage * 0.2f;
                    severResultProjectile.usesRay = false;

                    game.explosionProjectiles.Add(severResultProjectile);

                    severResultProjectile = new PlasmaExplosion();
                    severResultProjectile.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), id);
                    severResultProjectile.owner = owner;
                    severResultProjectile.currentSystem = currentSystem;

                    severResultProjectile.size *= 3f * sizeMulti;
                    severResultProjectile.damage = damage * 0.05f;
                    severResultProjectile.usesRay = false;

                    game.explosionProjectiles.Add(severResultProjectile);

                    // Camera distance used to skip far-off particles in the distance-gated loops
                    // below.
                    float explosionDistance = Vector3.Distance(position, game.cameraPosition);

                    Random explosionRand = new Random(game.RandomSeed());

                    // Particle quality 0 to 3 maps to count multipliers 1 to 4. The size
                    // multipliers are 1.1, 1.41, 1.73 and 2, close to the square root of the count
                    // from quality 1 upward. Any other quality keeps 1 and 1.
                    float explosionQualMulti = 1;
                    float sizeMultiplier = 1;

                    if (game.gameSettings.particleQuality == 0)
                    {
                        explosionQualMulti = 1;
                        sizeMultiplier = 1.1f;
                    }

                    if (game.gameSettings.particleQuality == 1)
                    {
                        explosionQualMulti = 2;
                        sizeMultiplier = 1.41f;
                    }

                    if (game.gameSettings.particleQuality == 2)
                    {
                        explosionQualMulti = 3;
                        sizeMultiplier = 1.73f;
                    }

                    if (game.gameSettings.particleQuality == 3)
                    {
                        explosionQualMulti = 4;
                        sizeMultiplier = 2;
                    }

                    Vector3 rotation = new Vector3(0, 0, 0);

                    // Runs only within effectsViewSlider of the camera. A slider value of
                    // 4,000,000 or more turns off this cutoff.
                    if (explosionDistance < game.gameSettings.effectsViewSlider || game.gameSettings.effectsViewSlider >= 4000000)
                    {
                        // Spawns three particles per quality step. For example, quality 2 spawns
                        // 9.
                        for (int i = 0; i < 3 * explosionQualMulti; i++)
                        {
                            rotation = new Vector3(explosionRand.Next(0, 360), explosionRand.Next(0, 360), explosionRand.Next(0, 360));

                            // Writes into this projectile's own direction and speed fields, which
                            // stay changed after the call.
                            direction.X = explosionRand.Next(-360, 360);
                            direction.Y = explosionRand.Next(-360, 360);
                            direction.Z = explosionRand.Next(-360, 360);

                            direction.Normalize();

                            // speed = sizeMultiplier times n times 0.25 times sizeMulti, for n
                            // from 0 to 29. For example, quality 3, sizeMulti 0.8 and n 20 give 8.
                            speed = sizeMultiplier * ((float)explosionRand.Next(0, 30) * 0.25f * sizeMulti);

                            SpriteEffectExplosion2 shipExplosion2 = new SpriteEffectExplosion2();
                            // The effect is added first and then set up through the last list
                            // index, so Initialize runs on the entry already in the list.
                            game.ActiveSpriteEffects.Add(shipExplosion2);

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, rotation, 0);

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 0.9375f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10 * sizeMulti;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = speed;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = direction;
                            // Alpha drops as quality rises, to 0.5 at quality 3, so denser bursts
                            // are not brighter.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / sizeMultiplier;
                        }
                    }

                    // Not distance-gated. All particles in this block share one random direction
                    // and differ in rotation and speed.
                    for (int i = 0; i < 1; i++)
                    {
                        direction.X = explosionRand.Next(-360, 360);
                        direction.Y = explosionRand.Next(-360, 360);
                        direction.Z = explosionRand.Next(-360, 360);

                        direction.Normalize();

                        for (int i1 = 0; i1 < explosionQualMulti; i1++)
                        {
                            rotation = new Vector3(explosionRand.Next(0, 360), explosionRand.Next(0, 360), explosionRand.Next(0, 360));

                            // speed = quality multiplier times n times 0.33 times sizeMulti.
                            speed = explosionQualMulti * ((float)explosionRand.Next(0, 30) * 0.33f * sizeMulti);

                            SpriteEffectExplosion5 shipExplosion2 = new SpriteEffectExplosion5();

                            game.ActiveSpriteEffects.Add(shipExplosion2);

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, rotation, 0);

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 0.75f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 12 * sizeMulti;

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = speed;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = direction;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = (0.75f) / sizeMultiplier;

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 50, 50);

                            // Above the lowest quality, each particle gets a second copy with the
                            // same rotation, speed and direction. The copy expands faster, at 15
                            // times instead of 12.
                            if (game.gameSettings.particleQuality > 0)
                            {
                                shipExplosion2 = new SpriteEffectExplosion5();

                                game.ActiveSpriteEffects.Add(shipExplosion2);

                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;

                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, rotation, 0);

                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;

                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 0.75f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 15 * sizeMulti;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = speed;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = direction;

                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = (0.75f) / sizeMultiplier;

                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 50, 50);
                            }
                        }
                    }

                    // The orange layer, also not distance-gated. Its particles wait 0.25 before
                    // exploding.
                    for (int i = 0; i < 1; i++)
                    {
                        //Add randomness to direction
                        direction.X = explosionRand.Next(-360, 360);
                        direction.Y = explosionRand.Next(-360, 360);
                        direction.Z = explosionRand.Next(-360, 360);

                        direction.Normalize();

                        for (int i1 = 0; i1 < explosionQualMulti; i1++)
                        {
                            rotation = new Vector3(explosionRand.Next(0, 360), explosionRand.Next(0, 360), explosionRand.Next(0, 360));

                            // The spread here is larger than in the red layer, using a factor of
                            // 0.45 instead of 0.33.
                            speed = explosionQualMulti * ((float)explosionRand.Next(0, 30) * 0.45f * sizeMulti);

                            SpriteEffectExplosion3 shipExplosion3 = new SpriteEffectExplosion3();
                            game.ActiveSpriteEffects.Add(shipExplosion3);

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, rotation, 0);

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            // The first particle lives 1.3125 times its default lifespan and the
                            // optional copy 0.75 times, so the copy fades first.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.3125f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10 * sizeMulti;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = speed;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = direction;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = (0.75f) / sizeMultiplier;

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 100, 50);

                            if (game.gameSettings.particleQuality > 0)
                            {
                                shipExplosion3 = new SpriteEffectExplosion3();
                                game.ActiveSpriteEffects.Add(shipExplosion3);

                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;

                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, rotation, 0);

                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;

                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 0.75f;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 8 * sizeMulti;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = speed;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = direction;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = (0.75f) / sizeMultiplier;

                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 100, 50);
                            }
                        }
                    }

                    // A central sphere per quality step, gated by the same view distance as the
                    // first burst and drawn with no rotation.
                    if (explosionDistance < game.gameSettings.effectsViewSlider || game.gameSettings.effectsViewSlider >= 4000000)
                    {
                        rotation = new Vector3(0, 0, 0);

                        for (int i1 = 0; i1 < explosionQualMulti; i1++)
                        {
                            SpriteEffectSphereExplosion1 sExplosionMid = new SpriteEffectSphereExplosion1();
                            game.ActiveSpriteEffects.Add(sExplosionMid);

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, rotation, 0);

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                            // A short-lived, slowly expanding sphere: about half the default
                            // lifespan, with explodeRate scaled by 0.45 times sizeMulti.
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 0.495f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.45f * sizeMulti;                            
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f / sizeMultiplier;
                        }
                    }
                }

                // A zero-damage stun explosion of size 150 with owner "none". It spawns no sprite
                // effects of its own.
                if (secondaryProjectiles[secProj] == "EMP2")
                {
                    StunExplosion severResultProjectile = new StunExplosion();

                    severResultProjectile.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), id);
                    severResultProjectile.owner = "none";
                    severResultProjectile.currentSystem = currentSystem;

                    severResultProjectile.size = 150;
                    severResultProjectile.damage = 0;

                    game.explosionProjectiles.Add(severResultProjectile);
                }

                // Three neutral-owned explosions that grow in size as their damage falls: 2, 4 and
                // 7 times the default size, with fixed damage of 6000, 2000 and 200. This
                // projectile's damage value does not affect them.
                if (secondaryProjectiles[secProj] == "EMP3")
                {
                    PlasmaExplosion severResultProjectile = new PlasmaExplosion();

                    severResultProjectile = new PlasmaExplosion();
                    severResultProjectile.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), id);
                    severResultProjectile.owner = "neutral";
                    severResultProjectile.currentSystem = currentSystem;

                    severResultProjectile.size *= 2f;
                    severResultProjectile.damage = 6000;
                    severResultProjectile.usesRay = false;

                    game.explosionProjectiles.Add(severResultProjectile);

                    severResultProjectile = new PlasmaExplosion();
                    severResultProjectile.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), id);
                    severResultProjectile.owner = "neutral";
                    severResultProjectile.currentSystem = currentSystem;

                    severResultProjectile.size *= 4f;
                    severResultProjectile.damage = 2000;
                    severResultProjectile.usesRay = false;

                    game.explosionProjectiles.Add(severResultProjectile);

                    severResultProjectile = new PlasmaExplosion();
                    severResultProjectile.Initialize(game, game.Content, game.GraphicsDevice, position, new Vector3(0, 0, 0), id);
                    severResultProjectile.owner = "neutral";
                    severResultProjectile.currentSystem = currentSystem;

                    severResultProjectile.size *= 7f;
                    severResultProjectile.damage = 200;
                    severResultProjectile.usesRay = false;

                    game.explosionProjectiles.Add(severResultProjectile);

                    // Handed this projectile's rotation, and the projectile itself instead of a
                    // position.
                    BombFrigateExplosionEffect bombFrigateSpriteEffect = new BombFrigateExplosionEffect();
                    bombFrigateSpriteEffect.unitRotation = directionRadians;
                    bombFrigateSpriteEffect.Initialize(game, game.Content, game.GraphicsDevice, this);

                }

            }
        }

        /// <summary>
        /// For each engine weapon, sets lifespan to the longest time remaining on any of its
        /// exhaust trails and resets currentLife. When several engines exist, the last one in
        /// Weapons wins. An engine with no trails leaves lifespan at 0, which also turns off the
        /// size interpolations in Update.
        /// </summary>
        public void UpdateForEngineTrails()
        {
            for (int weaponIndex = 0; weaponIndex < Weapons.Count; weaponIndex++)
            {
                if (Weapons[weaponIndex].isEngine == true)
                {
                    float maxEngineTrailLife = 0;

                    for (int exhaustTrailIndex = 0; exhaustTrailIndex < Weapons[weaponIndex].exhaustTrails.Count; exhaustTrailIndex++)
                    {
                        if (Weapons[weaponIndex].exhaustTrails[exhaustTrailIndex].timeRemaining > maxEngineTrailLife)
                        {
                            maxEngineTrailLife = Weapons[weaponIndex].exhaustTrails[exhaustTrailIndex].timeRemaining;
                        }
                    }

                    currentLife = 0;
                    lifespan = maxEngineTrailLife;
                }
            }
        }

        /// <summary>
        /// Draws the model and its weapons, and refreshes screenPosition and visible along the way.
        /// The blend and depth states set here stay on the device after the method returns.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            BlendState blendstate = new BlendState();

            blendstate.ColorSourceBlend = Blend.SourceAlpha;

            // With destination blend Zero, each pixel is replaced by the source colour times its
            // alpha. Lowering objectAlpla therefore darkens the projectile instead of showing the
            // background through it.
            blendstate.ColorDestinationBlend = Blend.Zero;

            blendstate.AlphaSourceBlend = Blend.SourceAlpha;

            blendstate.AlphaDestinationBlend = Blend.Zero;

            blendstate.ColorBlendFunction = BlendFunction.Add;
            
            graphicsDevice.BlendState = blendstate;

            DepthStencilState depthStencilState = new DepthStencilState();

            // Depth is tested but not written, so projectiles are hidden behind solid geometry
            // without hiding anything drawn later.
            depthStencilState = DepthStencilState.DepthRead;

            graphicsDevice.DepthStencilState = depthStencilState;

            // Absolute bone transforms place each mesh within the model before the per-object
            // world transform is applied.
            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);

            foreach (ModelMesh modelMesh in objectModel.Meshes)
            {
                foreach (BasicEffect modelEffect in modelMesh.Effects)
                {
                    modelEffect.EnableDefaultLighting();
                    
                    // The order is bone transform, then per-axis displayShape, then rotation (Y as
                    // yaw, X as pitch, Z as roll), then uniform displaySize, then translation.
                    // Swapping the two scales would stretch along world axes instead of model
                    // axes.
                    modelEffect.World = transforms[modelMesh.ParentBone.Index] * Matrix.CreateScale(displayShape) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateScale(displaySize) * Matrix.CreateTranslation(position);
                    modelEffect.View = View;
                    modelEffect.Projection = Projection;

                    // Upgraded shots use the 0.2 to 0.99 tint chosen in Initialize.
                    modelEffect.DiffuseColor = color;
                    modelEffect.Alpha = objectAlpla;

                    Vector3 origin = graphicsDevice.Viewport.Project(position, Projection, View, modelEffect.World);
                    Vector3 aimPos = Vector3.Zero;
                    aimPos.Y = 50;

                    // The screen point used for visibility is 50 units above the projectile in
                    // world space.
                    origin = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, Matrix.CreateTranslation(position + aimPos));

                    screenPosition.X = origin.X;
                    screenPosition.Y = origin.Y;

                    // Counts as visible only when the point is strictly inside the viewport. The
                    // flag is rewritten for every effect, so the last effect's result stands.
                    if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width && screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
                    {
                        visible = true;
                    }
                    else
                    {
                        visible = false;
                    }
                }
                modelMesh.Draw();
            }

            // Weapons draw after the model. They call both Draw and DrawBeam, and they inherit the
            // blend and depth states set above.
            for (int wep = 0; wep < Weapons.Count; wep++)
            {
                Weapons[wep].Draw(gameTime, graphicsDevice, View, Projection);
                Weapons[wep].DrawBeam(gameTime, graphicsDevice, View, Projection);
            }
        }
    }
}
