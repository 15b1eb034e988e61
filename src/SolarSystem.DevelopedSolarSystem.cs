/*
 * Builds the populated starting state of this solar system and answers platform queries for
 * positions in it. InitDevelopedSolarSystem makes the sun, two asteroid belts and planets for the
 * "player" and "enemy0" owners. It then places a player starter object and, in four seeded rounds,
 * one player fleet and one enemy fleet, each filled with ships. Every spawned object follows the
 * same sequence: take an id from FindNextNewIndex during Initialize, add to game1.ActiveObjects,
 * set currentSystem, then register in an object grid. The platform methods test positions against
 * the square X/Z footprints in BackgroundPlane2.platforms, and DrawWeapons hands drawing to the
 * object grid.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        public void InitDevelopedSolarSystem(Game1 game1)
        {
            // The sun is created and initialized before anything else in the system.
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, new Vector3(0, -5000, 0), 2500, 0);

            // Both belts are passed the origin and this system, so they are attached to the system
            // being built.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1000000, 200000, 0.25f, new Vector3(0, 0, 0), 1, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(2500000, 100000, 0.1f, new Vector3(0, 0, 0), 1, this);

            // The owner strings passed here are the same ones assigned to the fleets and ships
            // below.
            CreatePlanets(game1, 4, 300000, 700000, "enemy0");
            CreatePlanets(game1, 6, 1250000, 2300000, "player");

            MCS MCStarter = new MCS();
            MCStarter.owner = "player";
            // FindNextNewIndex is called once per Initialize, so each object gets its own id;
            // fleets later record these ids in containedObjectIDs.
            MCStarter.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(830000, 0, -280000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(MCStarter);
            MCStarter.currentSystem = this;
            objectGrid.AddID(MCStarter);
            // The look-at point takes the starter's position as it stands right after Initialize.
            game1.lookAtPoint = MCStarter.position;
            // All spawn offsets below come from this one Random, so the layout depends on
            // game1.RandomSeed() and on the exact order of the Next calls.
            Random rand = new Random(game1.RandomSeed());
            // Each of the four rounds creates one player fleet with 25 ships and one enemy fleet
            // with 20. That makes 100 player ships and 80 enemy ships in total.
            for (int i = 0; i < 4; i++)
            {
                // Next's upper bound is exclusive, so each X and Z offset lies in [-1000000,
                // 999999]. With offsets 0 and 0 the fleet sits at (830000, 0, -380000).
                Vector3 fleetSpawnPos = new Vector3(830000, 0, -380000) + new Vector3(rand.Next(-1000000, 1000000), 0, rand.Next(-1000000, 1000000));
                Fleet newFleet;

                newFleet = new Fleet();
                newFleet.owner = "player";
                // The fleet is initialized at its spawn point, and ships are then scattered around
                // that same point.
                newFleet.Initialize(game1, game1.Content, game1.GraphicsDevice, fleetSpawnPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(newFleet);
                newFleet.currentSystem = this;
                objectGrid.AddID(newFleet);

                // Each pass adds one Cruiser1, one Frigate1, one Fighter and one Frigate3, so five
                // passes give 20 ships.
                for (int x = 0; x < 5; x++)
                {
                    // Ships get offsets in [-10000, 9999] on X and Z around the fleet point, with
                    // Y unchanged.
                    Vector3 shipSpawnPos = fleetSpawnPos + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-10000, 10000));
                    Unit newShip;
                    newShip = new Cruiser1();
                    newShip.owner = "player";
                    newShip.Initialize(game1, game1.Content, game1.GraphicsDevice, shipSpawnPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    // The fleet link is set in both directions: here the ship points to its fleet,
                    // and below the fleet lists the ship's id.
                    newShip.parentFleet = newFleet;
                    game1.ActiveObjects.Add(newShip);
                    // Ships take their currentSystem and grid from the solar system found by
                    // FindSolarSystemWithIndex(0), not from this. Fleets, by contrast, use this.
                    newShip.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                    game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(newShip);
                    newFleet.containedObjectIDs.Add(newShip.id);

                    shipSpawnPos = fleetSpawnPos + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-10000, 10000));
                    
                    newShip = new Frigate1();
                    newShip.owner = "player";
                    newShip.Initialize(game1, game1.Content, game1.GraphicsDevice, shipSpawnPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    newShip.parentFleet = newFleet;
                    game1.ActiveObjects.Add(newShip);
                    newShip.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                    game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(newShip);
                    newFleet.containedObjectIDs.Add(newShip.id);

                    shipSpawnPos = fleetSpawnPos + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-10000, 10000));
                    
                    newShip = new Fighter();
                    newShip.owner = "player";
                    newShip.Initialize(game1, game1.Content, game1.GraphicsDevice, shipSpawnPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    newShip.parentFleet = newFleet;
                    game1.ActiveObjects.Add(newShip);
                    newShip.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                    game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(newShip);
                    newFleet.containedObjectIDs.Add(newShip.id);

                    shipSpawnPos = fleetSpawnPos + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-10000, 10000));

                    newShip = new Frigate3();
                    newShip.owner = "player";
                    newShip.Initialize(game1, game1.Content, game1.GraphicsDevice, shipSpawnPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    newShip.parentFleet = newFleet;
                    game1.ActiveObjects.Add(newShip);
                    newShip.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                    game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(newShip);
                    newFleet.containedObjectIDs.Add(newShip.id);
                }
                
                // This loop adds five more Fighters, bringing the player fleet from 20 to 25
                // ships.
                for (int x = 0; x < 5; x++)
                {
                    Vector3 shipSpawnPos = fleetSpawnPos + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-10000, 10000));
                    Fighter secondFighter = new Fighter();
                    secondFighter.owner = "player";
                    secondFighter.Initialize(game1, game1.Content, game1.GraphicsDevice, shipSpawnPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    secondFighter.parentFleet = newFleet;
                    game1.ActiveObjects.Add(secondFighter);
                    secondFighter.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                    game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(secondFighter);
                    newFleet.containedObjectIDs.Add(secondFighter.id);
                }

                //Enemy fleets:
                Vector3 enemyFleetSpawnPos = new Vector3(330000, 0, -280000) + new Vector3(rand.Next(-1000000, 1000000), 0, rand.Next(-1000000, 1000000));
                // The enemy fleet's spawn point is centered on (330000, 0, -280000) with the same
                // ±1000000 spread on X and Z. It is drawn from the same Random after all of this
                // round's player ship offsets.
                Fleet newEnemyFleet;
                newEnemyFleet = new Fleet();
                newEnemyFleet.owner = "enemy0";
                newEnemyFleet.Initialize(game1, game1.Content, game1.GraphicsDevice, enemyFleetSpawnPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(newEnemyFleet);
                newEnemyFleet.currentSystem = this;
                objectGrid.AddID(newEnemyFleet);
                // The enemy fleet gets the same four ship types per pass as the player fleet, but
                // has no extra Fighter loop, so it ends with 20 ships.
                for (int x = 0; x < 5; x++)
                {
                    Vector3 shipSpawnPos = enemyFleetSpawnPos + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-10000, 10000));
                    Unit newShip;
                    newShip = new Cruiser1();
                    newShip.owner = "enemy0";
                    newShip.Initialize(game1, game1.Content, game1.GraphicsDevice, shipSpawnPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    newShip.parentFleet = newEnemyFleet;
                    game1.ActiveObjects.Add(newShip);
                    newShip.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                    game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(newShip);
                    newEnemyFleet.containedObjectIDs.Add(newShip.id);

                    shipSpawnPos = enemyFleetSpawnPos + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-10000, 10000));

                    newShip = new Frigate1();
                    newShip.owner = "enemy0";
                    newShip.Initialize(game1, game1.Content, game1.GraphicsDevice, shipSpawnPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    newShip.parentFleet = newEnemyFleet;
                    game1.ActiveObjects.Add(newShip);
                    newShip.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                    game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(newShip);
                    newEnemyFleet.containedObjectIDs.Add(newShip.id);

                    shipSpawnPos = enemyFleetSpawnPos + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-10000, 10000));
                    
                    newShip = new Fighter();
                    newShip.owner = "enemy0";
                    newShip.Initialize(game1, game1.Content, game1.GraphicsDevice, shipSpawnPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    newShip.parentFleet = newEnemyFleet;
                    game1.ActiveObjects.Add(newShip);
                    newShip.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                    game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(newShip);
                    newEnemyFleet.containedObjectIDs.Add(newShip.id);

                    shipSpawnPos = enemyFleetSpawnPos + new Vector3(rand.Next(-10000, 10000), 0, rand.Next(-10000, 10000));
                    newShip = new Frigate3();
                    newShip.owner = "enemy0";
                    newShip.Initialize(game1, game1.Content, game1.GraphicsDevice, shipSpawnPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    newShip.parentFleet = newEnemyFleet;
                    game1.ActiveObjects.Add(newShip);
                    newShip.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                    game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(newShip);
                    newEnemyFleet.containedObjectIDs.Add(newShip.id);
                }
            }

            new TradeShip();

            // Star1 is initialized last, after every fleet and ship has been created.
            game1.Star1.Initialize(game1.Content, game1.GraphicsDevice, new Vector3(0, -1000, 0), 750000, 0);
        }

        /// <summary>
        /// Returns true as soon as any platform's square footprint contains the point in X and Z;
        /// the point's Y is ignored.
        /// </summary>
        public bool isOverPlatform(Vector3 inPosition)
        {
            for (int i = 0; i < BackgroundPlane2.platforms.Count; i++)
            {
                // Half the side length of the footprint is size times 2000. A platform of size 1
                // at X=0, Z=0 covers X and Z strictly between -2000 and 2000.
                float realSize = (BackgroundPlane2.platforms[i].size * 2000);
                // The comparisons are strict, so a point exactly on an edge, such as X = 2000 in
                // the size-1 example, does not count as over the platform.
                if (inPosition.X > BackgroundPlane2.platforms[i].position.X - realSize && inPosition.Z > BackgroundPlane2.platforms[i].position.Z - realSize)
                {
                    if (inPosition.X < BackgroundPlane2.platforms[i].position.X + realSize && inPosition.Z < BackgroundPlane2.platforms[i].position.Z + realSize)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Uses the same footprint test as isOverPlatform, but returns the highest Y among all
        /// platforms covering the point. If no platform covers it, the input Y comes back
        /// unchanged.
        /// </summary>
        public float isOverPlatformHeight(Vector3 inPosition)
        {
            float height = inPosition.Y;
            // switched makes the first covering platform replace the input Y even when it is
            // lower. After that, only higher platforms win. For example, with input Y = 50 and
            // covering platforms at Y = 10 and Y = 30, the result is 30, not 50.
            bool switched = false;
            for (int i = 0; i < BackgroundPlane2.platforms.Count; i++)
            {
                float realSize = (BackgroundPlane2.platforms[i].size * 2000);
                if (inPosition.X > BackgroundPlane2.platforms[i].position.X - realSize && inPosition.Z > BackgroundPlane2.platforms[i].position.Z - realSize)
                {
                    if (inPosition.X < BackgroundPlane2.platforms[i].position.X + realSize && inPosition.Z < BackgroundPlane2.platforms[i].position.Z + realSize)
                    {
                        // With overlapping platforms, order does not change the result, because
                        // the highest covering Y is kept.
                        if (!switched)
                        {
                            height = BackgroundPlane2.platforms[i].position.Y;
                            switched = true;
                        }
                        else
                        {
                            if (BackgroundPlane2.platforms[i].position.Y > height)
                            {
                                height = BackgroundPlane2.platforms[i].position.Y;
                            }
                        }
                    }
                }
            }

            return height;
        }

        /// <summary>
        /// Only game.GraphicsDevice is taken from game; all weapon drawing is done by this system's
        /// objectGrid.
        /// </summary>
        public void DrawWeapons(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            objectGrid.DrawWeapons(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
        }

    }
}
