/*
 * Keeps a stationary, indestructible scrap tower topping up scrap around itself. On its first
 * Update it places a permanent neutral wormhole exit at its own position. After that, two
 * countdown timers drive the work. The scan timer periodically sums the currentHealth of every
 * object the system quadtree returns in a box around the tower into currentScrapValue. The spawn
 * timer, once expired, launches a batch of scrap-metal sprite effects in random directions while
 * that sum is below scrapValueThreshold. When the tower is visible and the camera is near enough,
 * each batch also gets flash and fire effects.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class ScrapSpawner : Unit
    {
        /// <summary>
        /// Sum of currentHealth over everything found by the last scan. It is refreshed only when
        /// the scan timer expires, so spawn decisions between scans use the previous total.
        /// </summary>
        public float currentScrapValue = 0;
        /// <summary>
        /// Half-width of the scan box on X and Z; the half-height on Y is fixed at 100000 in
        /// Update.
        /// </summary>
        public float scrapScanRange = 200000;
        /// <summary>
        /// Spawning stops while currentScrapValue is at or above this value; with the defaults, no
        /// new batch appears once the objects in range hold 1,000,000 total health.
        /// </summary>
        public float scrapValueThreshold = 1000000;
        /// <summary>
        /// Seconds until the next scan, counted down by elapsed game time and reset to
        /// scrapScanTimerMax after each scan.
        /// </summary>
        public float scrapScanTimer = 1f;
        public float scrapScanTimerMax = 1f;
        /// <summary>
        /// Seconds until a batch may spawn. It is reset only inside the spawn branch, so while the
        /// area is over the threshold it keeps going negative, and a batch fires on the first
        /// Update after the total drops below the threshold.
        /// </summary>
        public float scrapSpawnTimer = 1f;
        public float scrapSpawnTimerMax = 1f;
        /// <summary>
        /// Guards the one-time wormhole creation in Update.
        /// </summary>
        public bool hasSetupWormhole = false;
        /// <summary>
        /// Number of scrap effects launched in each batch.
        /// </summary>
        public int numScrapToSpawn = 3;
        /// <summary>
        /// Wormhole exit created on the first Update and held for the rest of the tower's life.
        /// </summary>
        private WormholeScrap wExit;

        /// <summary>
        /// Sets this unit's economy, power, model and behaviour fields before calling
        /// base.Initialize, so the base setup runs with these values. The rally point and
        /// destination are placed 50000 units along negative Z from the start position, and the
        /// tower is neither movable nor collidable.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            valueCredits = 10000;
            valueMetal = 0;

            powerGenerated = 5;
            powerNeeded = 5;
            currentPowerGenerated = powerGenerated;
            currentPowerNeeded = powerNeeded;

            isTargetable = false;
            isSelectable = false;
            canBuild = true;

            objectModel = content.Load<Model>("M\\B\\E\\scrapTower");
            maxHealth = 400000f;
            currentHealth = 400000f;
            speed = 0.0f;
            size = 0;
            modelRadius = 8000;
            selectionSize = 0.25f;
            healthBarSize = 1.5f;
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "scrapSpawner";
            isIndestructible = true;

            destination = rallyPoint;
            movable = false;
            collidable = false;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Assigned after base.Initialize, so this is the final value whatever the base call
            // sets.
            hasHealthBar = false;
        }

        /// <summary>
        /// Each frame this makes sure the wormhole exists, advances both timers, refreshes the
        /// scrap total when the scan timer expires, spawns a batch when allowed, and then calls
        /// base.Update.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            // Runs once, on the first Update. The exit takes the spawner's position, joins the
            // global active objects and is registered in the current system's object grid, so
            // currentSystem must already be set by this point.
            if (hasSetupWormhole == false)
            {
                wExit = new WormholeScrap();
                Vector3 offsetPos = position;
                wExit.owner = "neutral";
                wExit.Initialize(game, game.Content, game.GraphicsDevice, offsetPos, new Vector3(0, 1.57075f, 0), game.FindNextNewIndex());
                wExit.displayScale = 0.5f;
                // Marked fully built, permanent and indestructible before it is added to the
                // active objects.
                wExit.percentBuilt = 100;
                wExit.wormholePermanent = true;
                wExit.isIndestructible = true;
                game.ActiveObjects.Add(wExit);
                wExit.currentSystem = currentSystem;
                currentSystem.objectGrid.AddID(wExit);
                hasSetupWormhole = true;
            }

            // Both timers count down in seconds, using elapsed milliseconds divided by 1000; for
            // example, a 16 ms frame takes 0.016 off each timer.
            scrapSpawnTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
            scrapScanTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
            if (scrapScanTimer <= 0)
            {
                List<GameObject> returnedObjects = new List<GameObject>();
                // The box extends scrapScanRange on either side along X and Z and 100000 on either
                // side along Y. With the defaults that is 400000 by 200000 by 400000, centred on
                // the tower.
                BoundingBox scanBox = new BoundingBox(position - new Vector3(scrapScanRange, 100000, scrapScanRange), position + new Vector3(scrapScanRange, 100000, scrapScanRange));
                // Finds this system's entry in the level's solarSystems by systemID and asks its
                // quadtree for every object inside the box.
                returnedObjects = game.level1.solarSystems[game.FindSolarSystemWithIndex(currentSystem.systemID)].objectQuadTree.QueryRange(scanBox);
                // Reset before summing so the total reflects only this scan. The health of every
                // returned object is added, whatever its type.
                currentScrapValue = 0;
                for (int i = returnedObjects.Count - 1; i >= 0; i--)
                {
                    currentScrapValue += returnedObjects[i].currentHealth;
                }
                scrapScanTimer = scrapScanTimerMax;
            }

            // A batch spawns only when the spawn timer has run out and the last scan total is
            // below the threshold.
            if (scrapSpawnTimer <= 0 && currentScrapValue < scrapValueThreshold)
            {
                // A new Random, seeded from the game for each batch, drives the scrap speeds,
                // directions, rotations and timings, and also the fire effects' rotations and spin
                // axes.
                Random rand = new Random(game.RandomSeed());
                Vector3 randRot = new Vector3(0, 0, 0);
                Vector3 randVector = new Vector3(1, 0, 0);
                float speed = rand.Next(10, 40);

                for (int i = 0; i < numScrapToSpawn; i++)
                {
                    float speedLimit = 100;
                    // Speed is drawn from 25 to 99, because Random.Next excludes its upper bound.
                    speed = rand.Next(25, (int)speedLimit);
                    // The direction is built in two passes. First a random horizontal heading is
                    // made from X and Z in the range -360 to 359 and normalized; then a vertical
                    // tilt is added and the vector is normalized again.
                    randVector.X = rand.Next(-360, 360);
                    randVector.Y = 0;
                    randVector.Z = rand.Next(-360, 360);
                    randVector.Normalize();
                    // The tilt shrinks as speed rises, using the factor (100 - speed) / 100. At
                    // speed 25, Y reaches about ±0.5 × 0.75 = ±0.375 before renormalizing; at
                    // speed 99 it is at most about ±0.005, so fast scrap flies nearly level.
                    randVector.Y = rand.Next(-100, 100) * 0.005f * ((speedLimit - speed) /speedLimit);
                    randVector.Normalize();
                    randRot = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                    SpriteEffectScrapMetal1 effect = new SpriteEffectScrapMetal1();
                    // Each effect is added first and then configured through the list's last
                    // element, so this relies on nothing else appending to ActiveSpriteEffects in
                    // between.
                    game.ActiveSpriteEffects.Add(effect);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, randRot, 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                    // The explode time ranges from 0.25 + 1/80 = 0.2625 to 0.25 + 19/80 = 0.4875.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f + rand.Next(1, 20) / 80f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // Scales whatever lifespan the effect already holds by 1 + n/20, with n from 1
                    // to 19, which is 1.05 to 1.95. The size below is scaled to two thirds.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1 + rand.Next(1, 20) / 20f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].speed = speed;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].direction = randVector;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size *= 0.666f;
                }

                // The visual burst needs the tower to be visible and the camera to be closer than
                // the effects view setting; the scrap itself spawns either way.
                if (visibleToPlayer == true)
                {
                    float dist = Vector3.Distance(position, game.cameraPosition);
                    if (dist < game.gameSettings.effectsViewSlider)
                    {
                        // Ten flashes at the tower. The lifespan multiplier rises from 2.0 to 2.9
                        // and the explodeRate multiplier from 15 to 24 as j increases.
                        for (int j = 0; j < 10; j++)
                        {
                            Vector3 randRotation = new Vector3(unitRand.Next(0, 360), unitRand.Next(0, 360), unitRand.Next(0, 360));
                            randRotation = new Vector3(0, 0, 0);
                            SpriteEffectWarpFlash1 effect = new SpriteEffectWarpFlash1();
                            game.ActiveSpriteEffects.Add(effect);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, randRotation, 0);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.6f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2 + j * 0.1f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 15 + j;
                        }

                        // Five more flashes with random rotations, lifespan ×1.5 and explodeRate
                        // ×30.
                        for (int j = 0; j < 5; j++)
                        {
                            Vector3 randRotation = new Vector3(unitRand.Next(0, 360), unitRand.Next(0, 360), unitRand.Next(0, 360));
                            SpriteEffectWarpFlash1 effect = new SpriteEffectWarpFlash1();
                            game.ActiveSpriteEffects.Add(effect);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, randRotation, 0);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = 0.6f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 30;
                        }
                        // Fifty orange fire effects with lifespans from 2700 to 3190, 10 more for
                        // each index. Each fades in over the first half of its life, starts fading
                        // out at 60% and spins about a random axis.
                        for (int j = 0; j < 50; j++)
                        {
                            Vector3 randomRotate = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));

                            SpriteEffectFire1 effect = new SpriteEffectFire1();
                            game.ActiveSpriteEffects.Add(effect);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, randomRotate, 0);
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = 50;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan = 2700 + j * 10;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate = 3;

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeInEnd = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * 0.5f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeOut = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeOutStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * 0.6f;

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 0.75f;

                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = 1.5f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fractionScrollRateIncrease = 0.25f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].spins = true;
                            // Each component is drawn from 0 to 359, so after normalizing the spin
                            // axis lies in the non-negative octant.
                            Vector3 randSpinAxis = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                            randSpinAxis.Normalize();
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].spinDirection = randSpinAxis;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].spinSpeed = 0.25f;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].reColor = true;
                            game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 128, 0);
                        }
                    }
                }
                // Reset to a fixed one second after each batch.
                scrapSpawnTimer = 1;
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Adds nothing to the base Unit drawing.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
