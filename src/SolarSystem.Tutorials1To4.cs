/*
 * Builds the starting scene for the empire and tutorial levels by filling this solar system with
 * celestial bodies, asteroid and scrap belts, nebula clusters, lighting and fog values, a sun
 * billboard and starting units. Every spawned object goes through the same sequence: Initialize
 * with a fresh index from game1.FindNextNewIndex(), add to game1.ActiveObjects, set currentSystem
 * to this system, then objectGrid.AddID. Planets and moons are also added to celestialBodies. Unit
 * positions get a small offset from a Random seeded by game1.RandomSeed(). The methods also write
 * shared state: distanceToSun, Sun, the system fog, cloud and light fields, and game1.lookAtPoint.
 */
using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// Initializes the empire 2 tutorial.
        /// </summary>
        /// <param name="game1">The game1.</param>
        /// <param name="owner">The owner.</param>
        public void InitEmpire2(Game1 game1, string owner)
        {
            Random randomSeed = new Random(game1.RandomSeed());

            // The belt is centered on the origin and receives this system as its last argument;
            // the other arguments are fixed literals.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(250000, 750000, 0.15f, new Vector3(0), 1, this);

            // distanceToSun must be set before the sun is built, because the next call derives
            // both the sun's position and its third argument from it.
            distanceToSun = 4000000f;

            Sun = new SunBillboardEffect();
            // The direction (1,0,1) is not normalized, so the sun sits at (4000000,0,4000000),
            // about 5.66 million units from the origin. The third argument shrinks as distance
            // grows: 7000000000 / 4000000 = 1750.
            Sun.Initialize(game1, distanceToSun * new Vector3(1, 0, 1), 7000000000 * (1f / distanceToSun), 0);

            Random ranNum = new Random(game1.RandomSeed());
            // Random.Next(-10000, 10000) returns -10000 through 9999, so x and z each land in
            // 1290000..1309999 and y stays 0.
            Vector3 position = new Vector3(1300000, 0, 1300000) + new Vector3((float)ranNum.Next(-10000, 10000), 0, (float)ranNum.Next(-10000, 10000));

            MCS mcs1a = new MCS();
            mcs1a.owner = "player";
            // The object is initialized before it is added anywhere. The three steps after this
            // register it with the game's active list, with this system and with the spatial grid.
            // New spawns should repeat all four steps.
            mcs1a.Initialize(game1, game1.Content, game1.GraphicsDevice, position, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(mcs1a);
            mcs1a.currentSystem = this;
            objectGrid.AddID(mcs1a);

            // The three frigate groups each draw their own offset around the same center as the
            // MCS, so their positions can fall close to each other and to the MCS.
            for (int i = 0; i < 3; i++)
            {
                Vector3 position2 = new Vector3(1300000, 0, 1300000) + new Vector3((float)ranNum.Next(-10000, 10000), 0, (float)ranNum.Next(-10000, 10000));
                Frigate4Group frigateGroup = new Frigate4Group();
                frigateGroup.owner = "player";
                frigateGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(frigateGroup);
                frigateGroup.currentSystem = this;
                objectGrid.AddID(frigateGroup);
            }
        }

        /// <summary>
        /// Initializes the empire 3 tutorial.
        /// </summary>
        /// <param name="game1">The game1.</param>
        /// <param name="owner">The owner.</param>
        public void InitEmpire3(Game1 game1, string owner)
        {
            Random randomSeed = new Random(game1.RandomSeed());

            Planet planet1 = new Planet();
            planet1.planetType = 1;
            planet1.atmosphereStrength = 0.5f;
            // The planet takes its owner from the parameter, while every unit in this method is
            // hardcoded to "player".
            planet1.owner = owner;
            planet1.size = planetSize;
            // The size that takes effect is the random draw: 75 through 124, because the upper
            // bound of Next is exclusive.
            planet1.size = randomSeed.Next(75, 125);
            planet1.atmosphereStrength = 0.5f;
            planet1.Initialize(game1, game1.Content, game1.GraphicsDevice, Vector3.Zero, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(planet1);
            planet1.currentSystem = this;
            objectGrid.AddID(planet1);
            // Only planets and moons go into celestialBodies; ships and stations are registered in
            // ActiveObjects and objectGrid alone.
            celestialBodies.Add(planet1);

            distanceToSun = 10000000f;

            Sun = new SunBillboardEffect();
            // With distanceToSun at 10000000, the sun sits at (10000000,0,10000000) and the third
            // argument is 7000000000 / 10000000 = 700.
            Sun.Initialize(game1, distanceToSun * new Vector3(1, 0, 1), 7000000000 * (1f / distanceToSun), 0);

            // The command center uses a fixed position with no random offset.
            Vector3 position = new Vector3(930000, 0f, -480000);
            CommandCenter commandCenter1a = new CommandCenter();
            commandCenter1a.owner = "player";
            commandCenter1a.Initialize(game1, game1.Content, game1.GraphicsDevice, position, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(commandCenter1a);
            commandCenter1a.currentSystem = this;
            objectGrid.AddID(commandCenter1a);

            Random ranNum = new Random(game1.RandomSeed());

            // The ten heavy fighter groups land with x in 790000..809999 and z in
            // -810000..-790001.
            for (int i = 0; i < 10; i++)
            {
                Vector3 position2 = new Vector3(800000, 0f, -800000) + new Vector3((float)ranNum.Next(-10000, 10000), 0, (float)ranNum.Next(-10000, 10000));

                HeavyFighterGroup fighterGroup = new HeavyFighterGroup();
                fighterGroup.owner = "player";
                fighterGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(fighterGroup);
                fighterGroup.currentSystem = this;
                objectGrid.AddID(fighterGroup);
            }
        }

        /// <summary>
        /// Initializes the tutorial 1 tutorial.
        /// </summary>
        /// <param name="game1">The game1.</param>
        /// <param name="owner">The owner.</param>
        public void InitTutorial1(Game1 game1, string owner)
        {
            Random randomSeed = new Random(game1.RandomSeed());

            Moon moon1 = new Moon();
            moon1.planetType = 0;
            moon1.owner = owner;
            moon1.atmosphereStrength = 0.1f;
            moon1.size = 100f;
            moon1.objectName = "moon";
            // The moon is placed at the origin, which is also the center of the three belts
            // created next.
            moon1.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, 0f, 0), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(moon1);
            moon1.currentSystem = this;
            objectGrid.AddID(moon1);
            celestialBodies.Add(moon1);

            // The three belts share the first value and the origin center and differ only in the
            // second, third and fifth arguments.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(700000, 200000, 0.15f, new Vector3(0), 1, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(700000, 100000, 0.015f, new Vector3(0), 5, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(700000, 50000, 0.0025f, new Vector3(0), 7, this);

            distanceToSun = 10000000f;

            Sun = new SunBillboardEffect();
            // This is the same sun setup as InitEmpire3: position (10000000,0,10000000), third
            // argument 700.
            Sun.Initialize(game1, distanceToSun * new Vector3(1, 0, 1), 7000000000 * (1f / distanceToSun), 0);

            // One generator feeds both loops. Each fighter group uses two draws, so the five
            // groups consume ten values before the first frigate offset is drawn. Changing the
            // fighter count shifts every frigate position.
            Random ranNum = new Random(game1.RandomSeed());

            for (int i = 0; i < 5; i++)
            {
                Vector3 position2 = new Vector3(750000, 0f, -750000) + new Vector3((float)ranNum.Next(-10000, 10000), 0, (float)ranNum.Next(-10000, 10000));

                FighterGroup fighterGroup = new FighterGroup();
                fighterGroup.owner = "player";
                fighterGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(fighterGroup);
                fighterGroup.currentSystem = this;
                objectGrid.AddID(fighterGroup);
            }

            // The frigates center 100000 units further along z than the fighters. Each box spans
            // under 20000 on z, so the two groups cannot overlap.
            for (int i = 0; i < 5; i++)
            {
                Vector3 position = new Vector3(750000, 0f, -650000) + new Vector3((float)ranNum.Next(-10000, 10000), 0, (float)ranNum.Next(-10000, 10000));

                Frigate1Group cruiserGroup = new Frigate1Group();
                cruiserGroup.owner = "player";
                cruiserGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, position, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(cruiserGroup);
                cruiserGroup.currentSystem = this;
                objectGrid.AddID(cruiserGroup);
            }

            for (int i = 0; i < 0; i++)
            {
                Vector3 position = new Vector3(200000, 0f, -200000) + new Vector3((float)ranNum.Next(-10000, 10000), 0, (float)ranNum.Next(-10000, 10000));

                HeavyFighterGroup cruiserGroup = new HeavyFighterGroup();
                cruiserGroup.owner = "enemy";
                cruiserGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, position, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(cruiserGroup);
                cruiserGroup.currentSystem = this;
                objectGrid.AddID(cruiserGroup);
            }
        }

        /// <summary>
        /// Initializes the tutorial 2 tutorial.
        /// </summary>
        /// <param name="game1">The game1.</param>
        /// <param name="owner">The owner.</param>
        public void InitTutorial2(Game1 game1, string owner)
        {
            Random randomSeED = new Random(game1.RandomSeed());

            // Nothing later in this method changes lookAtPoint, so this value stands.
            game1.lookAtPoint = new Vector3(1100000, 0, -300000);

            Moon moon1 = new Moon();
            moon1.objectName = "Moon 1";
            moon1.planetType = 0;
            moon1.owner = owner;
            moon1.atmosphereStrength = 0.1f;
            moon1.size = 75f;
            // Both moons get fixed positions. Their names are assigned before Initialize is
            // called.
            moon1.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(800000, 0f, -600000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(moon1);
            moon1.currentSystem = this;
            objectGrid.AddID(moon1);
            celestialBodies.Add(moon1);

            Moon moon2 = new Moon();
            moon2.objectName = "Moon 2";
            moon2.planetType = 0;
            moon2.owner = owner;
            moon2.atmosphereStrength = 0.1f;
            moon2.size = 50f;
            moon2.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(1000000, 0f, 600000), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            game1.ActiveObjects.Add(moon2);
            moon2.currentSystem = this;
            objectGrid.AddID(moon2);
            celestialBodies.Add(moon2);

            Planet planet1 = new Planet();
            planet1.planetType = 2;
            planet1.atmosphereStrength = 0.5f;
            planet1.owner = owner;
            planet1.size = 300f;
            planet1.Initialize(game1, game1.Content, game1.GraphicsDevice, Vector3.Zero, new Vector3(0, 1.57075f, 200000), game1.FindNextNewIndex());
            planet1.objectName = "Gas Giant";
            game1.ActiveObjects.Add(planet1);
            planet1.currentSystem = this;
            objectGrid.AddID(planet1);
            celestialBodies.Add(planet1);

            // These belts are centered at the origin, where the gas giant was just placed.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(623000, 200000, 0.075f, new Vector3(0), 1, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(623000, 100000, 0.01f, new Vector3(0), 5, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(623000, 50000, 0.005f, new Vector3(0), 7, this);

            // The three scrap belts sit on the line z = -1000000, 50000 apart along x. The MCS
            // created below is placed on that same line at x = 875000.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(25000, 100000, 0.01f, 1f, new Vector3(700000, 0, -1000000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(35000, 100000, 0.01f, 1f, new Vector3(650000, 0, -1000000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(30000, 100000, 0.005f, 1f, new Vector3(600000, 0, -1000000), this);

            distanceToSun = 6000000f;

            Sun = new SunBillboardEffect();
            // The direction (0.8,0.25,-0.5) has length about 0.976, so the sun ends up at
            // (4800000,1500000,-3000000), roughly 5.86 million units out. Here the third argument
            // uses 5000000000 rather than 7000000000: 5000000000 / 6000000 ≈ 833.3.
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, .25f, -.5f), 5000000000f / distanceToSun, 0);

            Random rNum = new Random(game1.RandomSeed());

            for (int i = 0; i < 0; i++)
            {
                Vector3 position2 = new Vector3(1000000, 0f, -1000000) + new Vector3((float)rNum.Next(-10000, 10000), 0, (float)rNum.Next(-10000, 10000));

                FighterGroup cruiserGroup = new FighterGroup();
                cruiserGroup.owner = "player";
                cruiserGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0, 0f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(cruiserGroup);
                cruiserGroup.currentSystem = this;
                objectGrid.AddID(cruiserGroup);
            }

            // The loop runs once and places a single MCS at a fixed point without drawing from
            // rNum. Its rotation is the zero vector, unlike the other spawns.
            for (int i = 0; i < 1; i++)
            {
                Vector3 position = new Vector3(875000, 0f, -1000000);

                MCS cruiserGroup = new MCS();
                cruiserGroup.owner = "player";
                cruiserGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, position, new Vector3(0, 0f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(cruiserGroup);
                cruiserGroup.currentSystem = this;
                objectGrid.AddID(cruiserGroup);
            }

            for (int i = 0; i < 0; i++)
            {
                Vector3 position = new Vector3(200000, 0f, -200000) + new Vector3((float)rNum.Next(-10000, 10000), 0, (float)rNum.Next(-10000, 10000));

                HeavyFighterGroup cruiserGroup = new HeavyFighterGroup();
                cruiserGroup.owner = "enemy";
                cruiserGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, position, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(cruiserGroup);
                cruiserGroup.currentSystem = this;
                objectGrid.AddID(cruiserGroup);
            }
        }

        /// <summary>
        /// Initializes the tutorial 3 tutorial.
        /// </summary>
        /// <param name="game1">The game1.</param>
        /// <param name="owner">The owner.</param>
        public void InitTutorial3(Game1 game1, string owner)
        {
            Random randomSeed = new Random(game1.RandomSeed());

            // This value is replaced near the end of the method, so the camera target that remains
            // is (550000,0,-550000).
            game1.lookAtPoint = new Vector3(500000, 0, -500000);

            systemCloudColor = new Vector3(0.25f, 0.125f, 0.125f);
            systemCloudStrength = 0.5f;
            // Each fog color component is twice the matching cloud color component; both strengths
            // are 0.5.
            systemFogColor = new Vector3(0.5f, 0.25f, 0.25f);
            systemFogStrength = 0.5f;

            // The three belts share the first value and an off-origin center, (2100000,0,2500000).
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(3000000, 500000, 0.175f, new Vector3(2100000, 0, 2500000), 1, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(3000000, 250000, 0.05f, new Vector3(2100000, 0, 2500000), 5, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(3000000, 150000, 0.01f, new Vector3(2100000, 0, 2500000), 10, this);

            // This 2×2 loop places four clusters. With treePos (150000,-50000,-350000) they land
            // at x of 0 or 300000 and z of -500000 or -200000, with y at -50000.
            for (int x = 0; x < 2; x++)
            {
                for (int z = 0; z < 2; z++)
                {
                    Vector3 treePos = new Vector3(150000, -50000, -350000);
                    // Despite its name, randomLoc is deterministic: each of x and z becomes
                    // -150000 for index 0 and +150000 for index 1.
                    Vector3 randomLoc = new Vector3(300000 * x - 150000, 0, 300000 * z - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, treePos + randomLoc, new Vector3(0), new Vector3(200000, 100000, 200000), new Vector2(3000, 3500), 12, 1f, 1);
                }
            }

            for (int x = 0; x < 1; x++)
            {
                for (int z = 0; z < 2; z++)
                {
                    Vector3 treePos = new Vector3(350000, 50000, 250000);
                    // The step here is 10000 and only x = 0 runs, so the two clusters land at
                    // (300000,50000,200000) and (300000,50000,210000).
                    Vector3 randomLoc = new Vector3(10000 * x - 50000, 0, 10000 * z - 50000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, treePos + randomLoc, new Vector3(0), new Vector3(50000, 250000, 50000), new Vector2(2000, 2500), 12, 1f, 1);
                }
            }

            for (int x = 0; x < 1; x++)
            {
                for (int z = 0; z < 2; z++)
                {
                    Vector3 treePos = new Vector3(-550000, -450000, -50000);
                    Vector3 randomLoc = new Vector3(300000 * x - 150000, 0, 300000 * z - 150000);
                    // Each spot gets two clusters with identical arguments except the final one (1
                    // and then 0).
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, treePos + randomLoc, new Vector3(0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, treePos + randomLoc, new Vector3(0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1f, 0);
                }
            }

            for (int x = 0; x < 1; x++)
            {
                for (int z = 0; z < 2; z++)
                {
                    Vector3 treePos = new Vector3(-650000, -450000, 750000);
                    Vector3 randomLoc = new Vector3(300000 * x - 150000, 0, 300000 * z - 150000);
                    // These clusters use the same layout as the loop above, with the center moved
                    // to (-650000,-450000,750000): z lands at 600000 or 900000 and x at -800000.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, treePos + randomLoc, new Vector3(0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, treePos + randomLoc, new Vector3(0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1f, 0);
                }
            }

            // Two x values and one z value give clusters at (-200000,-50000,-700000) and
            // (100000,-50000,-700000).
            for (int x = 0; x < 2; x++)
            {
                for (int z = 0; z < 1; z++)
                {
                    Vector3 treePos = new Vector3(-50000, -50000, -550000);
                    Vector3 randomLoc = new Vector3(300000 * x - 150000, 0, 300000 * z - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, treePos + randomLoc, new Vector3(0), new Vector3(100000, 50000, 100000), new Vector2(3000, 3500), 6, 1f, 0);
                }
            }

            for (int x = 0; x < 2; x++)
            {
                for (int z = 0; z < 1; z++)
                {
                    Vector3 treePos = new Vector3(650000, -150000, 50000);
                    Vector3 randomLoc = new Vector3(300000 * x - 150000, 0, 300000 * z - 150000);
                    // This pair lands at (500000,-150000,-100000) and (800000,-150000,-100000).
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, treePos + randomLoc, new Vector3(0), new Vector3(200000, 50000, 200000), new Vector2(4000, 4500), 6, 1f, 1);
                }
            }
            // This method creates no units or celestial bodies. Besides the environment, it only
            // sets these two light vectors, the sun and the camera target.
            systemLight = new Vector3(0.55f, 0.525f, 0.5f);
            systemLightA = new Vector3(0.15f, 0.15f, 0.15f);

            distanceToSun = 6000000f;

            Sun = new SunBillboardEffect();
            // The x direction is negated compared with InitTutorial2, so the sun sits at
            // (-4800000,1500000,-3000000) with the same 833.3 third argument.
            Sun.Initialize(game1, distanceToSun * new Vector3(-0.8f, .25f, -.5f), 5000000000f / distanceToSun, 0);

            Random rNum = new Random(game1.RandomSeed());
            // Because this is the last assignment, it replaces the camera target set at the start
            // of the method.
            game1.lookAtPoint = new Vector3(550000, 0, -550000);
        }

        /// <summary>
        /// Initializes the tutorial 4 tutorial.
        /// </summary>
        /// <param name="game1">The game1.</param>
        /// <param name="owner">The owner.</param>
        public void InitTutorial4(Game1 game1, string owner)
        {
            Random randomSeed = new Random(game1.RandomSeed());

            game1.lookAtPoint = new Vector3(500000, 0, -500000);

            // The four belts share the center (2500000,0,2500000). Two use 4000000 and two use
            // 4500000 as the first value, each pair pairing 1 with 5 as the fifth argument.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(4000000, 450000, 0.0025f, new Vector3(2500000, 0, 2500000), 1, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(4000000, 350000, 0.005f, new Vector3(2500000, 0, 2500000), 5, this);

            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(4500000, 450000, 0.0025f, new Vector3(2500000, 0, 2500000), 1, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(4500000, 350000, 0.005f, new Vector3(2500000, 0, 2500000), 5, this);

            systemCloudColor = new Vector3(0.5f, 0.25f, 0.35f);
            systemCloudStrength = 0.5f;
            // As in InitTutorial3, each fog component is twice the matching cloud component.
            systemFogColor = new Vector3(1.0f, 0.5f, 0.7f);
            systemFogStrength = 0.5f;

            for (int x = 0; x < 1; x++)
            {
                for (int z = 0; z < 2; z++)
                {
                    Vector3 treePos = new Vector3(200000, -50000, -350000);
                    Vector3 randomLoc = new Vector3(300000 * x - 150000, 0, 300000 * z - 150000);
                    // The two clusters land at (50000,-50000,-500000) and (50000,-50000,-200000).
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, treePos + randomLoc, new Vector3(0), new Vector3(400000, 100000, 400000), new Vector2(4000, 4500), 6, 1f, 0);
                }
            }

            for (int x = 0; x < 1; x++)
            {
                for (int z = 0; z < 2; z++)
                {
                    Vector3 treePos = new Vector3(-150000, -450000, -50000);
                    Vector3 randomLoc = new Vector3(300000 * x - 150000, 0, 300000 * z - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, treePos + randomLoc, new Vector3(0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 8, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, treePos + randomLoc, new Vector3(0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 8, 1f, 0);
                }
            }

            for (int x = 0; x < 1; x++)
            {
                for (int z = 0; z < 2; z++)
                {
                    Vector3 treePos = new Vector3(-250000, -450000, 750000);
                    Vector3 randomLoc = new Vector3(300000 * x - 150000, 0, 300000 * z - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, treePos + randomLoc, new Vector3(0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 8, 1f, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, treePos + randomLoc, new Vector3(0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 8, 1f, 0);
                }
            }

            for (int x = 0; x < 1; x++)
            {
                for (int z = 0; z < 1; z++)
                {
                    Vector3 treePos = new Vector3(150000, -50000, -550000);
                    Vector3 randomLoc = new Vector3(300000 * x - 150000, 0, 300000 * z - 150000);
                    // This single iteration places one cluster at (0,-50000,-700000).
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, treePos + randomLoc, new Vector3(0), new Vector3(300000, 50000, 300000), new Vector2(3000, 3500), 6, 1f, 1);
                }
            }

            float al = 10;
            // The first argument evaluates to 10 / 1000 = 0.01.
            systemGame.level1.asteroidGenerator.CreateAsteroidMap((al / 1000f), 10000, 2f, this);
            systemLight = new Vector3(0.55f, 0.525f, 0.5f);
            systemLightA = new Vector3(0.15f, 0.15f, 0.15f);

            distanceToSun = 6000000f;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(-0.8f, .25f, -.5f), 5000000000f / distanceToSun, 0);

            Random rNum = new Random(game1.RandomSeed());
            // The final camera target is the origin, where the command ship is placed below.
            game1.lookAtPoint = new Vector3(0, 0, 0);

            // The loop body runs exactly once.
            for (int i = 0; i < 1; i++)
            {
                Vector3 position2 = new Vector3(0, 0, 0);

                CommandShip comm1 = new CommandShip();
                comm1.owner = "player";
                comm1.Initialize(game1, game1.Content, game1.GraphicsDevice, position2, new Vector3(0), game1.FindNextNewIndex());
                // percentBuilt is set after Initialize.
                comm1.percentBuilt = 100;
                game1.ActiveObjects.Add(comm1);
                comm1.currentSystem = this;
                objectGrid.AddID(comm1);

                // buildsInstantly is set to true only around the build step and cleared again at
                // the end of the loop body.
                comm1.buildsInstantly = true;

                for (int j = 0; j < game1.level1.players.Count; j++)
                {
                    // Players are matched by the exact factionName string "player"; entries with
                    // any other name keep their tech level.
                    if (game1.level1.players[j].factionName == "player")
                        game1.level1.players[j].techLevel = 2;
                }
                // These fields describe a build request. The single Update call below, using the
                // game's current time, is the only step between setting them and restoring the
                // tech level.
                comm1.objectToBuild = "SCruiserShipyard";
                comm1.objectToBuildChanged = true;
                // With the ship at the origin, the cursor is at (0,0,-1000), 1000 units along
                // negative z.
                comm1.cursorPos = comm1.position + new Vector3(0, 0, -1000);
                comm1.buildAI = true;
                comm1.Update(game1.time);

                for (int j = 0; j < game1.level1.players.Count; j++)
                {
                    // Matching players are set to 1 rather than restored to an earlier value, so
                    // any player that had another level before this method ends at 1.
                    if (game1.level1.players[j].factionName == "player")
                        game1.level1.players[j].techLevel = 1;
                }
                // The loop runs after Update, so it marks every module the list holds at that
                // point as unsellable.
                for (int j = 0; j < comm1.shipBuildingModules.Count; j++)
                {
                    comm1.shipBuildingModules[j].unsellable = true;
                }


                // Clearing the flag here means later build requests for this ship no longer
                // complete instantly.
                comm1.buildsInstantly = false;
            }
        }
    }
}
