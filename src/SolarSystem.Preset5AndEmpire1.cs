/*
 * Builds the starting contents of three map setups on the partial SolarSystem class: a
 * cloud-and-platform map with scrap belts and ringed start positions, a planet-centred system with
 * moons, belts, trade traffic and a player fleet, and a single-planet scenario with a fixed player
 * fleet facing enemy groups. Each method sets visual parameters, creates a sun billboard and then
 * spawns objects. Spawned objects follow a shared order: create, set owner, Initialize with
 * game1.FindNextNewIndex(), add to game1.ActiveObjects, set currentSystem, then add to objectGrid;
 * planets and moons also go into celestialBodies. Random layouts use generators seeded from
 * game1.RandomSeed(), so they depend on that seed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{  
    public partial class SolarSystem
    {
        #region Methods

        /// <summary>
        /// Sets up a terrestrial-style map. It adds cloud layers and nebulae, places platforms with
        /// scrap belts in positions mirrored through the origin, lights the scene from a distant
        /// sun, and gives each active faction starting units on a ring of radius 1,800,000. The
        /// owner argument is not read here.
        /// </summary>
        public void InitPreset5(Game1 game1, string owner)
        {

        isTerrestrialMap = true;

        // Cloud, fog and light colours are RGB vectors in the 0 to 1 range. The strengths scale
        // them.
        systemCloudColor = new Vector3(0.5f, 0.5f, 1f);
        systemCloudStrength = 1f;

        systemFogColor = new Vector3(0.25f, 0.25f, 1f);
        systemFogStrength = 0.5f;

        systemLight = new Vector3(0.55f, 0.525f, 0.5f);
        systemLightA = new Vector3(0.15f, 0.15f, 0.15f);

        // One generator feeds both cloud loops, so cloud positions and sizes follow from the seed
        // and from the order of the Next calls.
        Random rng = new Random(game1.RandomSeed());
        Vector3 spawnVector = new Vector3(0, 0, 0);

        // Four cloud columns are placed at random X/Z positions. Each column gets three stacked
        // layers.
        for (int i = 0; i < 4; i++)
            {
                    spawnVector = new Vector3(systemWidth / 2, 0, 0);
                    // systemWidth is an int, so -systemWidth / 2 and systemWidth / 2 use integer
                    // division. Random.Next excludes the upper bound, so X and Z fall in
                    // [-systemWidth/2, systemWidth/2).
                    spawnVector.X = (float)rng.Next(-systemWidth / 2, systemWidth / 2);
                    spawnVector.Z = (float)rng.Next(-systemWidth / 2, systemWidth / 2);

            for (int j= -1; j < 2; j++)
            {
                        // Radius is drawn from 14000 to 23999, because the upper bound is
                        // exclusive.
                        float rX = (float)rng.Next(14000, 24000);
            // Because of the minus sign, j = -1, 0, 1 gives Y = 150000, 0 and -150000. The three
            // layers sit above, at and below the plane.
            spawnVector.Y = -j*150000;
            float opacity = (float)0.35f;
            Vector3 partialCloudColor = new Vector3(1, 1, 1) ;
            partialCloudColor *= 0.75f;
            BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, spawnVector, 0f, rX, 4, partialCloudColor, opacity);

            }

        }

        spawnVector = new Vector3(0, 0, 0);

        // Ten layers are stacked straight down through the origin, at Y = 0, -100000, …, -900000.
        // Each layer has a radius from 40000 to 59999.
        for (int j = 0; j < 10; j++)
        {
            float rX = (float)rng.Next(40000, 60000);
            spawnVector.Y = -j * 100000;
            float opacity = 1f;
            Vector3 partialCloudColor = new Vector3(0.35f, 0.35f, 0.6f);
            // The five upper layers (Y from 0 to -400000) are drawn at half opacity, and the five
            // lower ones are fully opaque. Both branches use the same colour.
            if (j < 5)
            {
                opacity = 0.5f;
                partialCloudColor = new Vector3(0.35f, 0.35f, 0.6f); ;
            }
            BackgroundPlane2.AddClouds(systemGame, systemGame.Content, systemGame.GraphicsDevice, spawnVector, 0f, rX, 4, partialCloudColor, opacity);

        }

        // Central platform at the origin, 50000 below the plane. Its scale argument, 300, is the
        // largest of the seven platforms.
        BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(0, -50000, 0), new Vector3(0, 0, 0), 300f, 1);

        // Platforms come in pairs whose X/Z coordinates are mirrored through the origin, for
        // example (1300000, 1300000) and (-1300000, -1300000). Each pair gets identical belt
        // calls, so the two sides of the map match.
        BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(1300000f, -50000, 1300000), new Vector3(0, 0, 0), 200.0f, 2);
        // The belt centre is set 150000 closer to the origin on both axes than this platform. The
        // three belts share their first two arguments and differ only in the third (0.0025, 0.005,
        // 0.01).
        spawnVector = new Vector3(1150000f, -50000, 1150000f);
        systemGame.level1.asteroidGenerator.CreateScrapBelt(125000.0f, 150000, 0.0025f, 0.001f, spawnVector, this);
        systemGame.level1.asteroidGenerator.CreateScrapBelt(125000.0f, 150000, 0.005f, 0.001f, spawnVector, this);
        systemGame.level1.asteroidGenerator.CreateScrapBelt(125000.0f, 150000, 0.01f, 0.001f, spawnVector, this);

        BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-1300000f, -50000, -1300000), new Vector3(0, 0, 0), 200.0f, 2);
        spawnVector = new Vector3(-1150000f, -50000, -1150000f);
        systemGame.level1.asteroidGenerator.CreateScrapBelt(125000.0f, 150000, 0.0025f, 0.001f, spawnVector, this);
        systemGame.level1.asteroidGenerator.CreateScrapBelt(125000.0f, 150000, 0.005f, 0.001f, spawnVector, this);
        systemGame.level1.asteroidGenerator.CreateScrapBelt(125000.0f, 150000, 0.01f, 0.001f, spawnVector, this);

        // This pair is centred on its platforms. It gets two belts with smaller first arguments
        // than the corner pair.
        BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(1300000f, -50000, -300000), new Vector3(0, 0, 0), 200.0f, 1);
        spawnVector = new Vector3(1300000f, -50000, -300000);
        systemGame.level1.asteroidGenerator.CreateScrapBelt(100000.0f, 100000, 0.005f, 0.001f, spawnVector, this);
        systemGame.level1.asteroidGenerator.CreateScrapBelt(75000.0f, 100000, 0.01f, 0.001f, spawnVector, this);

        BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-1300000f, -50000, 300000), new Vector3(0, 0, 0), 200.0f, 1);
        spawnVector = new Vector3(-1300000f, -50000, 300000);
        systemGame.level1.asteroidGenerator.CreateScrapBelt(100000.0f, 100000, 0.005f, 0.001f, spawnVector, this);
        systemGame.level1.asteroidGenerator.CreateScrapBelt(75000.0f, 100000, 0.01f, 0.001f, spawnVector, this);

        // The smallest pair of platforms (scale 125), each with two belts centred on the platform.
        BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(1300000f, -50000, -1400000), new Vector3(0, 0, 0), 125.0f, 1);
        spawnVector = new Vector3(1300000f, -50000, -1400000);
        systemGame.level1.asteroidGenerator.CreateScrapBelt(75000.0f, 75000, 0.01f, 0.001f, spawnVector, this);
        systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.015f, 0.001f, spawnVector, this);

        BackgroundPlane2.AddPlatform(systemGame, systemGame.Content, systemGame.GraphicsDevice, new Vector3(-1300000f, -50000, 1400000), new Vector3(0, 0, 0), 125.0f, 1);
        spawnVector = new Vector3(-1300000f, -50000, 1400000);
        systemGame.level1.asteroidGenerator.CreateScrapBelt(75000.0f, 75000, 0.01f, 0.001f, spawnVector, this);
        systemGame.level1.asteroidGenerator.CreateScrapBelt(50000.0f, 75000, 0.015f, 0.001f, spawnVector, this);

    
        distanceToSun = 150e6f;
        Sun = new SunBillboardEffect();
        Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), (5e9f / distanceToSun), 0);

        // The length of (0.8, 0.05, -0.5) is about 0.945. Normalising it puts the sun exactly
        // distanceToSun (150,000,000) from the origin, in that direction.
        Vector3 norm5 = new Vector3(0.8f, 0.05f, -0.5f);
        norm5.Normalize();

        Sun = new SunBillboardEffect();
        // Billboard size is 5e9 * 2000 / 150e6, about 66,667, so it depends on the chosen
        // distance.
        Sun.Initialize(game1, distanceToSun * norm5, (5e9f * (2000f/ distanceToSun)), 0);

        // The light factor grows with map width relative to a tenth of the sun distance and is
        // capped at 1. For example, systemWidth 3,000,000 gives 6e6 / 15e6 = 0.4.
        float yab = (float)systemWidth*2 / (distanceToSun * 0.1f);
        if (yab > 1.0f) { yab = 1.0f;};
        // With the factor at 0.4 the diffuse light is about (0.43, 0.41, 0.35) and the ambient
        // light is 0.14 per channel. These values take the place of the ones set at the start of
        // the method.
        systemLight = new Vector3(0.525f, 0.5f, 0.375f) * (yab) + new Vector3(0.22f, 0.21f, 0.20f);
        systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * (yab) + new Vector3(0.1f, 0.1f, 0.1f);

        for (int i = 0; i < 1; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                Vector3 nebulaPosition1 = new Vector3(0.0f, -250000f, -300000);
                // With i = 0 and j = 0 or 1, the clusters sit at (-150000, -250000, -300000) and
                // (-150000, -250000, 300000).
                Vector3 nebulaPosition2 = new Vector3(-150000f+i*300000, 0f, 600000f*j);
                BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaPosition1 + nebulaPosition2, new Vector3(0, 0, 0), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1f, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaPosition1 + nebulaPosition2, new Vector3(0, 0, 0), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1f, 0);
            }
        }

        for (int i = 0; i < 1; i++)
        {
            for (int j = 0; j < 1; j++)
            {
                // With i = 0, this cluster is centred at (850000, -450000, -200000).
                Vector3 nebulaPosition1 = new Vector3(1000000f, -450000f, -200000);
                Vector3 nebulaPosition2 = new Vector3(-150000f+i*300000, 0f, 0f);
                BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaPosition1 + nebulaPosition2, new Vector3(0, 0, 0), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1f, 0);
            }
        }

        for (int i = 0; i < 1; i++)
        {
            for (int j = 0; j < 1; j++)
            {
                // With i = 0, this cluster is centred at (-1150000, -450000, 200000), the mirror
                // image of the previous one on X and Z except for the 150000 X shift.
                Vector3 nebulaPosition1 = new Vector3(-1000000f, -450000f, 200000);
                Vector3 nebulaPosition2 = new Vector3(-150000f+i*300000, 0f, 0f);
                BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, nebulaPosition1 + nebulaPosition2, new Vector3(0, 0, 0), new Vector3(600000.0f, 100000.0f, 600000.0f), new Vector2(7000.0f, 7500.0f), 6, 1f, 0);
            }
        }

        // Every player whose faction name is not "neutral" starts at tech level 1, observers
        // included.
        for (int i = 0; i < game1.level1.players.Count; i++)
        {
            if (game1.level1.players[i].factionName != "neutral") { game1.level1.players[i].techLevel = 1; }          
        }

            // This is the camera target when no faction named "player" gets a start position
            // below.
            Vector3 Startpoint = new Vector3(1250000f, 0f, 0f);
            systemGame.lookAtPoint = Startpoint;

                // The first active faction starts at 45 degrees. On the 1,800,000 ring that is
                // about (1272792, 0, 1272792), next to the corner platform at (1300000, 1300000).
                float angle = MathHelper.Pi / 4;

                int factionSize = game1.level1.players.Count;

                // The angular step divides by factionSize - 1. An observer at index 1 is taken out
                // of that count. An observer at any other index is not.
                for (int x = 0; x < game1.level1.players.Count; x++)
                {
                    if (game1.level1.players[x].factionType == "observer" && x == 1) { factionSize--; }
                }

                for (int i = 0; i < game1.level1.players.Count; i++)
                {
                    // Neutral players and observers get no start position. The angle only advances
                    // for factions that are placed.
                    if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                    {
                        Startpoint.X = ((float)(1800000f) * (float)Math.Cos(angle));
                        Startpoint.Y = 0;
                        Startpoint.Z = ((float)(1800000f) * (float)Math.Sin(angle));

                        AddStartingUnits(game1.level1.players[i], Startpoint, angle);
                        // Example: three players, one neutral, no observer. factionSize is 3, the
                        // step is 2π / 2 = π, and the two factions start at 45 and 225 degrees,
                        // near the two corner platforms. The check uses players.Count, not
                        // factionSize.
                        if ((game1.level1.players.Count - 1) != 0) { angle += (6.2831855f / (factionSize - 1)); }
                        // The camera follows the faction named "player". If it comes after other
                        // factions, its start point is computed before this line, so the camera
                        // gets its own point.
                        if (game1.level1.players[i].factionName == "player") { systemGame.lookAtPoint = Startpoint; }
                    }

                    Startpoint += new Vector3(100000f, 0f, 0f);
                }

        }

        #region Developed Planetary System
        /// <summary>
        /// Builds a system around one central planet of the given type. It adds moons and two
        /// asteroid belts, puts one MCS per non-neutral player on a ring of radius 1,250,000, and
        /// fills the space with 100 neutral trade ships and a fixed set of ships owned by "player"
        /// near angle 0.
        /// </summary>
        public void InitDevelopedPlanetarySystem(Game1 game1, int pType, string owner)
        {
            Random r = new Random(game1.RandomSeed());

            Planet p = new Planet();
            p.planetType = pType;
            p.atmosphereStrength = 0.5f;
            p.owner = owner;
            // Types 0 and 1 draw a size from 125 to 174, and type 2 from 200 to 249. Any other
            // pType keeps planetSize and an atmosphere of 0.5.
            p.size = planetSize;
            if (pType == 0) { p.size = r.Next(125, 175); p.atmosphereStrength = 0.5f; }
            if (pType == 1) { p.size = r.Next(125, 175); p.atmosphereStrength = 0.75f; }
            if (pType == 2) { p.size = r.Next(200, 250); p.atmosphereStrength = 0.75f; }

            p.Initialize(game1, game1.Content, game1.GraphicsDevice, Vector3.Zero, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(p);
            p.currentSystem = this;
            objectGrid.AddID(p);
            celestialBodies.Add(p);

            // Moon counts depend on type: 14 for types 0 and 1, 10 for type 2. Other types get no
            // moons. The two integer arguments, 1300000 and 2250000, are the same in every case.
            if (pType == 0) { CreateMoons(game1, 14, (int)1300000, (int)2250000, owner); }
            if (pType == 1) { CreateMoons(game1, 14, (int)1300000, (int)2250000, owner); }
            if (pType == 2) { CreateMoons(game1, 10, (int)1300000, (int)2250000, owner); }
            // Both belts are centred on the origin. Their first arguments, 1,000,000 and
            // 2,700,000, fall inside and outside the moon band given to CreateMoons.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(1000000f, (int)200000, 0.1f, new Vector3(0, 0, 0), 1f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(2700000f, (int)100000, 0.075f, new Vector3(0, 0, 0), 1f, this);

            Sun = new SunBillboardEffect();
            // The sun sits at (4e6, 0, 4e6). Its size divides by the current distanceToSun field,
            // which this method does not assign.
            Sun.Initialize(game1, 4e6f * new Vector3(1f, 0f, 1f), (10e8f / distanceToSun), 0);

            Vector3 Startpoint = new Vector3(1250000f, 0f, 0f);
            systemGame.lookAtPoint = Startpoint;

            // Here the ring starts at angle 0, not 45 degrees, and every non-neutral player is
            // placed, observers included.
            float angle = 0;

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    Startpoint.X = ((float)(1250000f) * (float)Math.Cos(angle));
                    Startpoint.Y = 0;
                    Startpoint.Z = ((float)(1250000f) * (float)Math.Sin(angle));


                    MCS mcsObject = new MCS();
                    mcsObject.owner = game1.level1.players[i].factionName;
                    mcsObject.Initialize(game1, game1.Content, game1.GraphicsDevice, Startpoint, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                    game1.ActiveObjects.Add(mcsObject);
                    mcsObject.currentSystem = this;
                    objectGrid.AddID(mcsObject);

                    // The step is 2π / (players.Count - 1). Example: three players with one
                    // neutral gives a step of π, so the MCS units land at (1250000, 0, 0) and
                    // (-1250000, 0, 0).
                    if ((game1.level1.players.Count - 1) != 0) { angle += (6.2831855f / (game1.level1.players.Count - 1)); }
                }
                Startpoint += new Vector3(100000f, 0f, 0f);
            }

            Startpoint.X = ((float)(1250000f) * (float)Math.Cos(0));
            Startpoint.Y = 0;
            Startpoint.Z = ((float)(1250000f) * (float)Math.Sin(0));

            // The two loops below draw positions that nothing reads. They still advance
            // randomPoint, so for a given seed the trade-ship positions depend on these 30 draws
            // coming first.
            Random randomPoint = new Random(game1.RandomSeed());
            for (int i = 0; i < 5; i++)
            {
                Vector3 spawnVector = new Vector3(0, 0f, 0) + new Vector3(randomPoint.Next(-800000, 800000), 0, randomPoint.Next(-800000, 800000));
            }

            for (int i = 0; i < 10; i++)
            {
                Vector3 spawnVector = new Vector3(0, 0f, 0) + new Vector3(randomPoint.Next(-1500000, 1500000), 0, randomPoint.Next(-1500000, 1500000));
            }

            // Trade ships are spread over the square ±2,250,000 on X and Z in the plane Y = 0, all
            // owned by "neutral".
            for (int i = 0; i < 100; i++)
            {
                Vector3 spawnVector = new Vector3(0, 0f, 0) + new Vector3(randomPoint.Next(-2250000, 2250000), 0, randomPoint.Next(-2250000, 2250000));

                TradeShip ts = new TradeShip();
                ts.owner = "neutral";
                ts.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnVector, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(ts);
                ts.currentSystem = this;
                objectGrid.AddID(ts);

            }

            // The fleet gathers at angle 0 on the 1,250,000 ring, where the first MCS is placed.
            // The ships are owned by the literal "player", not by the owner argument.
            Startpoint = new Vector3(1250000f * (float)Math.Cos(0), 0f, 1250000f * (float)Math.Sin(0));

            for (int i = 0; i < 7; i++)
            {
                ColonyShip cs = new ColonyShip();
                cs.owner = "player";
                cs.Initialize(game1, game1.Content, game1.GraphicsDevice, Startpoint, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(cs);
                cs.currentSystem = this;
                objectGrid.AddID(cs);
            }

            for (int i = 0; i < 3; i++)
            {
                ColonyShip2 cs = new ColonyShip2();
                cs.owner = "player";
                cs.Initialize(game1, game1.Content, game1.GraphicsDevice, Startpoint, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(cs);
                cs.currentSystem = this;
                objectGrid.AddID(cs);
            }

            for (int i = 0; i < 10; i++)
            {
                ColonyShip3 cs = new ColonyShip3();
                cs.owner = "player";
                // ColonyShip3 and ColonyShip4 are offset 50000 along Z so they do not spawn on top
                // of the other ships.
                cs.Initialize(game1, game1.Content, game1.GraphicsDevice, Startpoint + new Vector3(0,0,50000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(cs);
                cs.currentSystem = this;
                objectGrid.AddID(cs);
            }

            for (int i = 0; i < 2; i++)
            {
                ColonyShip4 cs = new ColonyShip4();
                cs.owner = "player";
                cs.Initialize(game1, game1.Content, game1.GraphicsDevice, Startpoint + new Vector3(0, 0, 50000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(cs);
                cs.currentSystem = this;
                objectGrid.AddID(cs);
            }

            // Five cruisers finish the fleet. All of them spawn at the same point as the first two
            // colony ship types.
            for (int i = 0; i < 5; i++)
            {
                Cruiser1 cs = new Cruiser1();
                cs.owner = "player";
                cs.Initialize(game1, game1.Content, game1.GraphicsDevice, Startpoint, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(cs);
                cs.currentSystem = this;
                objectGrid.AddID(cs);
            }

        }

        #endregion

        #region Initiate Empire 1

        /// <summary>
        /// Sets up a fixed scenario: a large planet and three moons with mines, a close sun, six
        /// fully upgraded defensive cruisers for "player", and ten spawn points that each get one
        /// Frigate4Group and one HeavyFighterGroup for "enemy". Fog of war is switched off for the
        /// whole game.
        /// </summary>
        public void InitEmpire1(Game1 game1, string owner)
        {
            
            game1.fogOfWarOn = false;

            Random r = new Random(game1.RandomSeed());

            Planet p = new Planet();
            p.planetType = 0;
            p.atmosphereStrength = 0.95f;
            p.owner = owner;
            p.size = 250;
            // Initialize must run before the mine loop below, which reads buildingNodes and
            // position from the initialised planet.
            p.Initialize(game1, game1.Content, game1.GraphicsDevice, Vector3.Zero, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            p.objectName = "Planet";
            game1.ActiveObjects.Add(p);
            p.currentSystem = this;
            // Makes one BuildAtClosestNode("mine") call per building node, each aimed at the
            // planet's own position.
            for (int i = 0; i < p.buildingNodes.Count; i++) { p.BuildAtClosestNode("mine", p.position, -1); }
            objectGrid.AddID(p);
            celestialBodies.Add(p);

            #region Moons

            // The first two moons each get one mine. The third is registered without any building.
            Moon m = new Moon();
             m = new Moon();
             m.planetType = 0;
             m.owner = owner;
             m.atmosphereStrength = 0.1f;
             m.size = 50;
             m.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(250000, 50000, -750000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
             game1.ActiveObjects.Add(m);
             m.currentSystem = this;
             m.BuildAtClosestNode("mine", m.position, -1);
             objectGrid.AddID(m);
             celestialBodies.Add(m);

             m = new Moon();
             m.planetType = 0;
             m.owner = owner;
             m.atmosphereStrength = 0.1f;
             m.size = 40;
             m.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-150000, -25000, -750000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
             game1.ActiveObjects.Add(m);
             m.currentSystem = this;
             m.BuildAtClosestNode("mine", m.position, -1);
             objectGrid.AddID(m);
             celestialBodies.Add(m);

             m = new Moon();
             m.planetType = 0;
             m.owner = owner;
             m.atmosphereStrength = 0.1f;
             m.size = 25;
             m.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(50000, 15000, -1000000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
             game1.ActiveObjects.Add(m);
             m.currentSystem = this;
             objectGrid.AddID(m);
             celestialBodies.Add(m);

             #endregion

            // Putting the sun at (4e6, 0, 4e6) gives a billboard size of 7e9 / 4e6 = 1750.
            distanceToSun = 4e6f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(1f, 0f, 1f), (7e9f * (1f/distanceToSun)), 0);

            Random randomPoint = new Random(game1.RandomSeed());

            // The cruisers form two rows of three, 50000 apart on X. The first row is at Z =
            // -1,300,000 and the second is 100000 further out.
            Vector3 spawnPos = new Vector3(0, 0, -1300000);

            Cruiser1 cr1 = new Cruiser1();
            cr1 = new Cruiser1();
            cr1.owner = "player";
            cr1.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos + new Vector3(50000, 0, 0), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(cr1);
            cr1.currentSystem = this;
            // upgradeWith is set before the loop. Each pass makes one node the active node and
            // then calls UpgradeWeaponNode, so every entry in shipUpgradeNodes gets upgraded.
            cr1.upgradeWith = 2;
            for (int i = 0; i < cr1.shipUpgradeNodes.Count; i++) { cr1.activeUpgradeNode = cr1.shipUpgradeNodes[i]; cr1.UpgradeWeaponNode(); }
            // A stance of "defensive" is set on all six cruisers.
            cr1.unitStance = "defensive";
            objectGrid.AddID(cr1);
            
            cr1 = new Cruiser1();
            cr1.owner = "player";
            cr1.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos + new Vector3(0, 0, 0), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(cr1);
            cr1.currentSystem = this;
            cr1.upgradeWith = 2;
            for (int i = 0; i < cr1.shipUpgradeNodes.Count; i++) { cr1.activeUpgradeNode = cr1.shipUpgradeNodes[i]; cr1.UpgradeWeaponNode(); }
            cr1.unitStance = "defensive";
            objectGrid.AddID(cr1);

            cr1 = new Cruiser1();
            cr1.owner = "player";
            cr1.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos + new Vector3(-50000, 0, 0), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(cr1);
            cr1.currentSystem = this;
            cr1.upgradeWith = 2;
            for (int i = 0; i < cr1.shipUpgradeNodes.Count; i++) { cr1.activeUpgradeNode = cr1.shipUpgradeNodes[i]; cr1.UpgradeWeaponNode(); }
            cr1.unitStance = "defensive";
            objectGrid.AddID(cr1);

            cr1 = new Cruiser1();
            cr1.owner = "player";
            cr1.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos + new Vector3(50000, 0, -100000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(cr1);
            cr1.currentSystem = this;
            cr1.upgradeWith = 2;
            for (int i = 0; i < cr1.shipUpgradeNodes.Count; i++) { cr1.activeUpgradeNode = cr1.shipUpgradeNodes[i]; cr1.UpgradeWeaponNode(); }
            cr1.unitStance = "defensive";
            objectGrid.AddID(cr1);

            cr1 = new Cruiser1();
            cr1.owner = "player";
            cr1.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos + new Vector3(0, 0, -100000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(cr1);
            cr1.currentSystem = this;
            cr1.upgradeWith = 2;
            for (int i = 0; i < cr1.shipUpgradeNodes.Count; i++) { cr1.activeUpgradeNode = cr1.shipUpgradeNodes[i]; cr1.UpgradeWeaponNode(); }
            cr1.unitStance = "defensive";
            objectGrid.AddID(cr1);

            cr1 = new Cruiser1();
            cr1.owner = "player";
            cr1.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos + new Vector3(-50000, 0, -100000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(cr1);
            cr1.currentSystem = this;
            cr1.upgradeWith = 2;
            for (int i = 0; i < cr1.shipUpgradeNodes.Count; i++) { cr1.activeUpgradeNode = cr1.shipUpgradeNodes[i]; cr1.UpgradeWeaponNode(); }
            cr1.unitStance = "defensive";
            objectGrid.AddID(cr1);

            for (int i = 0; i < 10; i++)
            {
                // X and Y jitter by up to ±10000. Z falls in [-1,950,000, -1,650,000), so the
                // enemies start 250,000 to 650,000 beyond the first cruiser row.
                spawnPos = new Vector3(0, 0, -1750000) + new Vector3(randomPoint.Next(-10000, 10000), randomPoint.Next(-10000, 10000), randomPoint.Next(-200000, 100000));

                // Each pass places a Frigate4Group and a HeavyFighterGroup at the same point,
                // giving 20 enemy groups in total.
                Frigate4Group fg = new Frigate4Group();
                fg.owner = "enemy";
                fg.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(fg);
                fg.currentSystem = this;
                objectGrid.AddID(fg);

                HeavyFighterGroup fg3 = new HeavyFighterGroup();
                fg3.owner = "enemy";
                fg3.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPos, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(fg3);
                fg3.currentSystem = this;
                objectGrid.AddID(fg3);

            }
        }

        #endregion

        #endregion

    }
}
