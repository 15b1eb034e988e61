/*
 * Builds one fixed two-sided starting map inside a solar system. It places a sun with its
 * billboard, four asteroid belts, a home planet for each of the first two active factions (each
 * given a free, instantly finished shipyard), mirrored neutral planets and nebula clusters. It
 * then spawns two starting fleets for every active faction at points on a ring around the centre
 * and finally initializes the background star. Every spawned object is added to
 * game1.ActiveObjects and to a system's objectGrid, so the two collections stay in step. After
 * each CreatePlanet call the code treats celestialBodies.Last() as the planet it just created, so
 * nothing may be appended between those steps.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using System.Linq;
using System;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// Called once for this system. It reads faction data from game1.level1.players and writes
        /// into that list's influence points, metal, credits and (briefly) tech level.
        /// </summary>
        public void InitSolarSystemPreset1(Game1 game1)
        {
            // Every listed player gets 2000 influence points, including neutral and observer
            // entries, because no faction filter is applied here.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                game1.level1.players[i].influencePoints += 2000;
            }
            this.isSolarSystem = true;
            Random ranGen;
            ranGen = new Random(game1.RandomSeed());
            SunModel sun;
            sun = new SunModel();
            sun.owner = "neutral";
            sun.planetType = 0;
            sun.size = 150f;
            // The sun sits 5000 units below the plane (y = -5000) that holds the planets and
            // fleets. It takes a fresh index from FindNextNewIndex, like every object spawned
            // later.
            sun.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, -5000, 0), new Vector3(0, 0, 0), game1.FindNextNewIndex());
            Sun = new SunBillboardEffect();
            // The billboard uses the sun's position and planetType. Its size scales with the
            // model: for size 150 it gets 150 × displayScale × 34 = 5100 × displayScale.
            Sun.Initialize(game1, new Vector3(0, -5000, 0), sun.size * sun.displayScale * 34f, sun.planetType);
            sun.currentSystem = this;
            sun.hasSubSystem = false;
            // The sun is registered in three places (active objects, the spatial grid and
            // celestialBodies), so a later lookup through any of them finds it.
            game1.ActiveObjects.Add(sun);
            this.objectGrid.AddID(sun);
            this.celestialBodies.Add(sun);
            // All four belts are centred on the origin. Three share the first argument 1.25e6 with
            // different second, third and fifth arguments, and the fourth uses 2.3e6.
            this.systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1.25e6f, 250000, 0.075f, new Vector3(0, 0, 0), 1f, this);
            this.systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1.25e6f, 150000, 0.025f, new Vector3(0, 0, 0), 3f, this);
            this.systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1.25e6f, 50000, 0.005f, new Vector3(0, 0, 0), 4f, this);
            this.systemGame.level1.asteroidGenerator.CreateAsteroidBelt(2.3e6f, 100000, 0.05f, new Vector3(0, 0, 0), 1f, this);
            // n counts the eligible factions (not neutral, not observer) in list order. The first
            // one found names the "player" side and the second the "enemy0" side. Any third or
            // later faction gets no home planet.
            int n;
            n = 0;
            // These literals stay in use when fewer than one or two eligible factions exist. The
            // home planets are then owned by factions named "player" or "enemy0" even if no such
            // player is listed.
            var player = "player";
            var enemy0 = "enemy0";
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    if (n == 0)
                    {
                        player = game1.level1.players[i].factionName;
                    }
                    if (n == 1)
                    {
                        enemy0 = game1.level1.players[i].factionName;
                    }
                    n++;
                }
            }
            // The system camera starts on the first home planet, which is created on the next line
            // at the same point.
            this.systemGame.lookAtPoint = new Vector3(1.75e6f, 0, 0);
            // Home planet of the first eligible faction, type 0 and size 25, on the +X axis 1.75e6
            // units from the centre.
            this.CreatePlanet(game1, 0, new Vector3(1.75e6f, 0, 0), 25f, player);
            int nearestBuildSlot;
            nearestBuildSlot = -1;
            float shortestDistance;
            shortestDistance = -1;
            // Linear search for the build node closest to the origin (the centre of the map). The
            // -1 sentinel makes the first node win. Because the comparison is strict (<), a tie
            // keeps the earlier node. With no nodes the index stays -1 and no shipyard is built.
            for (int i = 0; i < this.celestialBodies.Last().buildingNodes.Count; i++)
            {
                var distanceToNode = Vector3.Distance(this.celestialBodies.Last().buildingNodes[i].position, new Vector3(0, 0, 0));
                if ((nearestBuildSlot == -1) || (distanceToNode < shortestDistance))
                {
                    nearestBuildSlot = i;
                    shortestDistance = distanceToNode;
                }
            }
            // The shipyard is placed only if that single nearest node is free. No other node is
            // tried when it is occupied.
            if (nearestBuildSlot != -1 && (!this.celestialBodies.Last().buildingNodes[nearestBuildSlot].occupied))
            {
                // objectToBuild must be set before BuildStructure, which takes only the node.
                // Afterwards the cooldown and the first queue entry's build time and all three
                // influence-point cost fields are zeroed. This makes the code-placed shipyard
                // complete without delay or cost, on the assumption that entry 0 is the one just
                // queued.
                this.celestialBodies.Last().objectToBuild = "shipyardBase";
                this.celestialBodies.Last().BuildStructure(this.celestialBodies.Last().buildingNodes[nearestBuildSlot]);
                this.celestialBodies.Last().buildingMaxCooldown = 0;
                this.celestialBodies.Last().buildingQueue[0].buildTime = 0;
                this.celestialBodies.Last().buildingQueue[0].initialCostIP = 0;
                this.celestialBodies.Last().buildingQueue[0].remainingCostIP = 0;
                this.celestialBodies.Last().buildingQueue[0].remainingCostIPInt = 0;
            }
            // Mirror of the first home planet for the second eligible faction at -X. The same
            // nearest-node search and free-shipyard steps follow.
            this.CreatePlanet(game1, 0, new Vector3(-1.75e6f, 0, 0), 25f, enemy0);
            nearestBuildSlot = -1;
            shortestDistance = -1;
            for (int i = 0; i < this.celestialBodies.Last().buildingNodes.Count; i++)
            {
                var distanceToNode = Vector3.Distance(this.celestialBodies.Last().buildingNodes[i].position, new Vector3(0, 0, 0));
                if ((nearestBuildSlot == -1) || (distanceToNode < shortestDistance))
                {
                    nearestBuildSlot = i;
                    shortestDistance = distanceToNode;
                }
            }
            if (nearestBuildSlot != -1 && (!this.celestialBodies.Last().buildingNodes[nearestBuildSlot].occupied))
            {
                this.celestialBodies.Last().objectToBuild = "shipyardBase";
                this.celestialBodies.Last().BuildStructure(this.celestialBodies.Last().buildingNodes[nearestBuildSlot]);
                this.celestialBodies.Last().buildingMaxCooldown = 0;
                this.celestialBodies.Last().buildingQueue[0].buildTime = 0;
                this.celestialBodies.Last().buildingQueue[0].initialCostIP = 0;
                this.celestialBodies.Last().buildingQueue[0].remainingCostIP = 0;
                this.celestialBodies.Last().buildingQueue[0].remainingCostIPInt = 0;
            }
            // Neutral planets come in point-symmetric pairs: each (x, 0, z) is matched by (-x, 0,
            // -z). This gives both home planets the same surroundings. For example, the type-2
            // size-40 planet at (1.4e6, 0, 9.5e5) faces its twin at (-1.4e6, 0, -9.5e5).
            this.CreatePlanet(game1, 2, new Vector3(1.4e6f, 0, 9.5e5f), 40f, "neutral");
            this.CreatePlanet(game1, 2, new Vector3(-1.4e6f, 0, -9.5e5f), 40f, "neutral");

            // This small pair lies close to the centre, about 412,000 units out: sqrt(1e5² + 4e5²)
            // ≈ 4.12e5.
            this.CreatePlanet(game1, 1, new Vector3(1.0e5f, 0, -4.0e5f), 15f, "neutral");
            this.CreatePlanet(game1, 1, new Vector3(-1.0e5f, 0, 4.0e5f), 15f, "neutral");

            this.CreatePlanet(game1, 1, new Vector3(7.0e5f, 0, 3.0e5f), 16f, "neutral");
            this.CreatePlanet(game1, 1, new Vector3(-7.0e5f, 0, -3.0e5f), 16f, "neutral");

            // The outermost small pair, about 2.09e6 units from the centre, lies beyond both home
            // planets.
            this.CreatePlanet(game1, 1, new Vector3(2.0e6f, 0, -6.0e5f), 20f, "neutral");
            this.CreatePlanet(game1, 1, new Vector3(-2.0e6f, 0, 6.0e5f), 20f, "neutral");

            this.CreatePlanet(game1, 2, new Vector3(1e6f, 0, -1.5e6f), 35f, "neutral");
            this.CreatePlanet(game1, 2, new Vector3(-1e6f, 0, 1.5e6f), 35f, "neutral");

            this.CreatePlanet(game1, 1, new Vector3(1.2e6f, 0, -9.0e5f), 15f, "neutral");
            this.CreatePlanet(game1, 1, new Vector3(-1.2e6f, 0, 9.0e5f), 15f, "neutral");

            // Four nebula clusters on a 2×2 grid around (1.05e6, -50000, 0) on the first player's
            // side. The offset is 300000·k − 150000 for k in {0, 1}, so each axis gets −150000 or
            // +150000. For example, i = 0, j = 1 gives (900000, -50000, 150000).
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    var startPos = new Vector3(1.05e6f, -50000f, 0);
                    var clusterOffset = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, startPos + clusterOffset, new Vector3(0, 0, 0), new Vector3(200000f, 50000f, 200000f), new Vector2(4000f, 4500f), 12, 1f, 1);
                }
            }
            // Mirror set for the other side. The whole position is negated, so the height flips as
            // well. For example, i = 0, j = 1 gives −(900000, −50000, 150000) = (−900000, 50000,
            // −150000), above the plane rather than below it.
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    var startPos = new Vector3(1.05e6f, -50000f, 0);
                    var clusterOffset = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, -startPos + -clusterOffset, new Vector3(0, 0, 0), new Vector3(200000f, 50000f, 200000f), new Vector2(4000f, 4500f), 12, 1f, 1);
                }
            }

            // A second generator, seeded anew from RandomSeed, drives every fleet and ship scatter
            // below.
            var ranGen2 = new Random(game1.RandomSeed());
            var startingPos = new Vector3(1.75e6f, 0, 0);
            float startingAnglePos = 0;
            // The faction count used for ring spacing starts at the full player count, neutral
            // included. It is lowered by one only when the entry at index 1 is an observer.
            // Observers at other indices are not subtracted.
            int numberOfFactions = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                {
                    numberOfFactions -= 1;
                }
            }
            // Each eligible faction gets a spawn point on a ring of radius 1.55e6 around the
            // centre, at the current startingAnglePos, which starts at 0.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    // At angle 0 the point is (1.55e6, 0, 0), 200,000 units inside the first home
                    // planet. With numberOfFactions = 3, the step further down is π, so the second
                    // faction spawns near (−1.55e6, 0, 0), next to its own home planet.
                    startingPos.X = 1.55e6f * (float)Math.Cos(startingAnglePos);
                    startingPos.Y = 0;
                    startingPos.Z = 1.55e6f * (float)Math.Sin(startingAnglePos);

                    // This compares against the literal "player", not the variable player, so the
                    // global camera moves only for a faction actually named that.
                    if (game1.level1.players[i].factionName == "player")
                    {
                        game1.lookAtPoint = startingPos;
                    }


                    // The faction owning the first home planet spawns both fleets within ±10000 of
                    // its ring point (Random.Next excludes the upper bound, so −10000 to 9999).
                    // Other factions use ±30000.
                    if (game1.level1.players[i].factionName == player)
                    {
                        // Two fleets are spawned. Fleet j = 0 carries one lead ship, and fleet j =
                        // 1 carries the escort groups.
                        for (int j = 0; j < 2; j++)
                        {
                            var startPos = startingPos + new Vector3(ranGen2.Next(-10000, 10000), 0, ranGen2.Next(-10000, 10000));
                            Fleet fleet1;
                            fleet1 = new Fleet();
                            fleet1.owner = game1.level1.players[i].factionName;
                            // The fleet is placed in this system's grid. The ships added to it
                            // below are placed in the system returned by
                            // FindSolarSystemWithIndex(0).
                            fleet1.Initialize(game1, game1.Content, game1.GraphicsDevice, startPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                            fleet1.currentSystem = this;
                            game1.ActiveObjects.Add(fleet1);
                            this.objectGrid.AddID(fleet1);
                            // The "empire" faction type gets MCS and
                            // Frigate1Group/HeavyFighterGroup units. Every other type gets the
                            // CommandShip or MCS and U-variant units in the else branches.
                            if (game1.level1.players[i].factionType == "empire")
                            {
                                if (j == 0)
                                {
                                    for (int a = 0; a < 1; a++)
                                    {
                                        // Each ship is scattered a further ±10000 around its
                                        // fleet's start point, so a ship can end up to about 20000
                                        // units off its fleet on each axis.
                                        var startingPos2 = startPos + new Vector3(ranGen2.Next(-10000, 10000), 0, ranGen2.Next(-10000, 10000));
                                        MCS Ship2;
                                        Ship2 = new MCS();
                                        Ship2.owner = game1.level1.players[i].factionName;
                                        Ship2.Initialize(game1, game1.Content, game1.GraphicsDevice, startingPos2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                                        // Each ship is linked both ways: parentFleet points to the
                                        // fleet, and the fleet's containedObjectIDs holds the ship
                                        // id. Both links are set before the next ship is created.
                                        Ship2.parentFleet = fleet1;
                                        game1.ActiveObjects.Add(Ship2);
                                        Ship2.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                        game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(Ship2);
                                        fleet1.containedObjectIDs.Add(Ship2.id);
                                    }
                                }
                                else
                                {
                                    // Escort fleet for an empire faction: 5 Frigate1Group units,
                                    // then 10 HeavyFighterGroup units, drawn from the generator in
                                    // that order.
                                    for (int a = 0; a < 5; a++)
                                    {
                                        var startingPos2 = startPos + new Vector3(ranGen2.Next(-10000, 10000), 0, ranGen2.Next(-10000, 10000));
                                        Frigate1Group Ship2;
                                        Ship2 = new Frigate1Group();
                                        Ship2.owner = game1.level1.players[i].factionName;
                                        Ship2.Initialize(game1, game1.Content, game1.GraphicsDevice, startingPos2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                                        Ship2.parentFleet = fleet1;
                                        game1.ActiveObjects.Add(Ship2);
                                        Ship2.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                        game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(Ship2);
                                        fleet1.containedObjectIDs.Add(Ship2.id);
                                    }
                                    for (int a = 0; a < 10; a++)
                                    {
                                        var startingPos2 = startPos + new Vector3(ranGen2.Next(-10000, 10000), 0, ranGen2.Next(-10000, 10000));
                                        HeavyFighterGroup Ship2;
                                        Ship2 = new HeavyFighterGroup();
                                        Ship2.owner = game1.level1.players[i].factionName;
                                        Ship2.Initialize(game1, game1.Content, game1.GraphicsDevice, startingPos2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                                        Ship2.parentFleet = fleet1;
                                        game1.ActiveObjects.Add(Ship2);
                                        Ship2.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                        game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(Ship2);
                                        fleet1.containedObjectIDs.Add(Ship2.id);
                                    }
                                }
                            }
                            else
                            {
                                if (j == 0)
                                {
                                    // A non-empire first faction leads with a CommandShip. Right
                                    // after it is registered, the ship is used to place a
                                    // structure at spawn.
                                    for (int a = 0; a < 1; a++)
                                    {
                                        var startingPos2 = startPos + new Vector3(ranGen2.Next(-10000, 10000), 0, ranGen2.Next(-10000, 10000));
                                        CommandShip Ship2;
                                        Ship2 = new CommandShip();
                                        Ship2.owner = game1.level1.players[i].factionName;
                                        Ship2.Initialize(game1, game1.Content, game1.GraphicsDevice, startingPos2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                                        Ship2.parentFleet = fleet1;
                                        game1.ActiveObjects.Add(Ship2);
                                        Ship2.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                        game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(Ship2);
                                        fleet1.containedObjectIDs.Add(Ship2.id);

                                        // Instant building and tech level 2 are switched on only
                                        // around a single Update call. That call handles an AI
                                        // build request for "SCruiserShipyard" aimed 1000 units
                                        // along −Z from the ship. The original tech level and
                                        // buildsInstantly are restored right after, so the higher
                                        // tech level never outlasts this setup step.
                                        Ship2.buildsInstantly = true;
                                        var origTechLevel = game1.level1.players[i].techLevel;
                                        game1.level1.players[i].techLevel = 2;
                                        Ship2.objectToBuild = "SCruiserShipyard";
                                        Ship2.objectToBuildChanged = true;
                                        Ship2.cursorPos = Ship2.position + new Vector3(0f, 0f, -1000f);
                                        Ship2.buildAI = true;
                                        Ship2.Update(systemGame.time);
                                        game1.level1.players[i].techLevel = origTechLevel;
                                        Ship2.buildsInstantly = false;
                                        // The same faction also gets 40000 metal and 30000
                                        // credits. This is applied once, since this branch runs
                                        // only for j = 0 and a = 0.
                                        game1.level1.players[i].metal += 40000f;
                                        game1.level1.players[i].credits += 30000f;
                                    }
                                }
                                else
                                {
                                    // Escort fleet for a non-empire first faction: 10
                                    // UHeavyFighterGroup units, then 5 Frigate1GroupU units, in
                                    // the reverse order to the empire branch.
                                    for (int a = 0; a < 10; a++)
                                    {
                                        var startingPos2 = startPos + new Vector3(ranGen2.Next(-10000, 10000), 0, ranGen2.Next(-10000, 10000));
                                        UHeavyFighterGroup Ship2;
                                        Ship2 = new UHeavyFighterGroup();
                                        Ship2.owner = game1.level1.players[i].factionName;
                                        Ship2.Initialize(game1, game1.Content, game1.GraphicsDevice, startingPos2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                                        Ship2.parentFleet = fleet1;
                                        game1.ActiveObjects.Add(Ship2);
                                        Ship2.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                        game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(Ship2);
                                        fleet1.containedObjectIDs.Add(Ship2.id);
                                    }
                                    for (int a = 0; a < 5; a++)
                                    {
                                        var startingPos2 = startPos + new Vector3(ranGen2.Next(-10000, 10000), 0, ranGen2.Next(-10000, 10000));
                                        Frigate1GroupU Ship2;
                                        Ship2 = new Frigate1GroupU();
                                        Ship2.owner = game1.level1.players[i].factionName;
                                        Ship2.Initialize(game1, game1.Content, game1.GraphicsDevice, startingPos2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                                        Ship2.parentFleet = fleet1;
                                        game1.ActiveObjects.Add(Ship2);
                                        Ship2.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                        game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(Ship2);
                                        fleet1.containedObjectIDs.Add(Ship2.id);
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        // All other eligible factions get the wider ±30000 fleet scatter and no
                        // bonus resources or pre-built structure.
                        for (int j = 0; j < 2; j++)
                        {
                            var startPos = startingPos + new Vector3(ranGen2.Next(-30000, 30000), 0, ranGen2.Next(-30000, 30000));
                            Fleet fleet1;
                            fleet1 = new Fleet();
                            fleet1.owner = game1.level1.players[i].factionName;
                            fleet1.Initialize(game1, game1.Content, game1.GraphicsDevice, startPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                            fleet1.currentSystem = this;
                            game1.ActiveObjects.Add(fleet1);
                            this.objectGrid.AddID(fleet1);
                            if (game1.level1.players[i].factionType == "empire")
                            {
                                if (j == 0)
                                {
                                    for (int a = 0; a < 1; a++)
                                    {
                                        var startingPos2 = startPos + new Vector3(ranGen2.Next(-10000, 10000), 0, ranGen2.Next(-10000, 10000));
                                        MCS Ship2;
                                        Ship2 = new MCS();
                                        Ship2.owner = game1.level1.players[i].factionName;
                                        Ship2.Initialize(game1, game1.Content, game1.GraphicsDevice, startingPos2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                                        Ship2.parentFleet = fleet1;
                                        game1.ActiveObjects.Add(Ship2);
                                        Ship2.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                        game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(Ship2);
                                        fleet1.containedObjectIDs.Add(Ship2.id);
                                    }
                                }
                                else
                                {
                                    for (int a = 0; a < 5; a++)
                                    {
                                        var startingPos2 = startPos + new Vector3(ranGen2.Next(-10000, 10000), 0, ranGen2.Next(-10000, 10000));
                                        Frigate1Group Ship2;
                                        Ship2 = new Frigate1Group();
                                        Ship2.owner = game1.level1.players[i].factionName;
                                        Ship2.Initialize(game1, game1.Content, game1.GraphicsDevice, startingPos2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                                        Ship2.parentFleet = fleet1;
                                        game1.ActiveObjects.Add(Ship2);
                                        Ship2.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                        game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(Ship2);
                                        fleet1.containedObjectIDs.Add(Ship2.id);
                                    }
                                    for (int a = 0; a < 10; a++)
                                    {
                                        var startingPos2 = startPos + new Vector3(ranGen2.Next(-10000, 10000), 0, ranGen2.Next(-10000, 10000));
                                        HeavyFighterGroup Ship2;
                                        Ship2 = new HeavyFighterGroup();
                                        Ship2.owner = game1.level1.players[i].factionName;
                                        Ship2.Initialize(game1, game1.Content, game1.GraphicsDevice, startingPos2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                                        Ship2.parentFleet = fleet1;
                                        game1.ActiveObjects.Add(Ship2);
                                        Ship2.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                        game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(Ship2);
                                        fleet1.containedObjectIDs.Add(Ship2.id);
                                    }
                                }
                            }
                            else
                            {
                                // A non-empire faction here leads with an MCS, not the CommandShip
                                // the first faction gets. Its escort fleet matches the first
                                // faction's U-variant mix.
                                if (j == 0)
                                {
                                    for (int a = 0; a < 1; a++)
                                    {
                                        var startingPos2 = startPos + new Vector3(ranGen2.Next(-10000, 10000), 0, ranGen2.Next(-10000, 10000));
                                        MCS Ship2;
                                        Ship2 = new MCS();
                                        Ship2.owner = game1.level1.players[i].factionName;
                                        Ship2.Initialize(game1, game1.Content, game1.GraphicsDevice, startingPos2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                                        Ship2.parentFleet = fleet1;
                                        game1.ActiveObjects.Add(Ship2);
                                        Ship2.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                        game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(Ship2);
                                        fleet1.containedObjectIDs.Add(Ship2.id);
                                    }
                                }
                                else
                                {
                                    for (int a = 0; a < 10; a++)
                                    {
                                        var startingPos2 = startPos + new Vector3(ranGen2.Next(-10000, 10000), 0, ranGen2.Next(-10000, 10000));
                                        UHeavyFighterGroup Ship2;
                                        Ship2 = new UHeavyFighterGroup();
                                        Ship2.owner = game1.level1.players[i].factionName;
                                        Ship2.Initialize(game1, game1.Content, game1.GraphicsDevice, startingPos2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                                        Ship2.parentFleet = fleet1;
                                        game1.ActiveObjects.Add(Ship2);
                                        Ship2.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                        game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(Ship2);
                                        fleet1.containedObjectIDs.Add(Ship2.id);
                                    }
                                    for (int a = 0; a < 5; a++)
                                    {
                                        var startingPos2 = startPos + new Vector3(ranGen2.Next(-10000, 10000), 0, ranGen2.Next(-10000, 10000));
                                        Frigate1GroupU Ship2;
                                        Ship2 = new Frigate1GroupU();
                                        Ship2.owner = game1.level1.players[i].factionName;
                                        Ship2.Initialize(game1, game1.Content, game1.GraphicsDevice, startingPos2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                                        Ship2.parentFleet = fleet1;
                                        game1.ActiveObjects.Add(Ship2);
                                        Ship2.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                                        game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)].objectGrid.AddID(Ship2);
                                        fleet1.containedObjectIDs.Add(Ship2.id);
                                    }
                                }
                            }

                        }
                    }
                    // The ring angle advances only after an eligible faction is placed, and only
                    // when more than one player is listed. The step is a full turn divided by
                    // numberOfFactions − 1. For example, with 5 counted players the step is 2π/4,
                    // so the factions sit at 0, π/2, π and 3π/2.
                    if (game1.level1.players.Count - 1 != 0)
                    {
                        startingAnglePos += (float)(Math.PI * 2) / (numberOfFactions - 1);
                    }
                }

                // This runs for every list entry, but for eligible factions X is recomputed from
                // the angle at the top of the next pass before it is read.
                startingPos += new Vector3(10000, 0, 0);
            }
            // The star is set up last, 1000 units below the plane and centred on the axis, with
            // the value 7.5e5 and a final argument of 0.
            game1.Star1.Initialize(game1.Content, game1.GraphicsDevice, new Vector3(0, -1000f, 0), 7.5e5f, 0);

        }
    }
}
