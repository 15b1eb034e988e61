/*
 * Seeds three cinematic scenes into a SolarSystem. Each method sets lighting and a sun from
 * distanceToSun and systemWidth, adds scenery through the level's asteroid generator or
 * BackgroundPlane2, and places bodies and fleets at fixed coordinates. Every object goes through
 * the same steps: Initialize with an index from game1.FindNextNewIndex, append to
 * game1.ActiveObjects, set currentSystem to this system, then add to objectGrid. Planets and moons
 * also go into celestialBodies. Jitter comes from generators seeded by game1.RandomSeed, so a
 * repeated seed repeats the layout.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Steamworks;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// Builds the fifth cinematic: blue-tinted fog and clouds, two scrap belts, five nebula
        /// groups, an asteroid map, a moon at the origin and a player fleet massed near (550000, 0,
        /// -550000). The owner argument reaches only the moon; every ship is hard-coded to
        /// "player".
        /// </summary>
        public void InitCinematic5(Game1 game1, string owner)
        {
            // Both the cloud and fog tints have a blue channel twice their red and green.
            systemCloudColor = new Vector3(0.25f, 0.25f, 0.50f);
            systemCloudStrength = 0.15f;
            systemFogColor = new Vector3(0.5f, 0.5f, 1.0f);
            systemFogStrength = 0.15f;
            game1.fogOfWarOn = false;
            Random random = new Random(game1.RandomSeed());
            // The camera target is 50000 units off the fleet's centre on both x and z.
            game1.lookAtPoint = new Vector3(500000, 0, -500000);

            // The two scrap belts are identical and mirrored through the origin, both 35000 below
            // the plane.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1.0f,
                new Vector3(550000, -35000, +250000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1.0f,
                new Vector3(-550000, -35000, -250000), this);

            // In this group, i takes only 0 and j takes 0 and 1, so v2 is (-150000, 0, -150000)
            // and then (-150000, 0, 150000). That puts the clusters at (400000, -450000, -200000)
            // and (400000, -450000, 100000).
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 v1 = new Vector3(550000, -450000, -50000);
                    Vector3 v2 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);

                    // Each position gets two clusters that differ only in the last argument, 0 and
                    // 2. The three large groups share the 600000 x 100000 x 600000 extent and
                    // sizes of 7000 to 7500.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        v1 + v2,
                        new Vector3(0, 0, 0),
                        new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        v1 + v2,
                        new Vector3(0, 0, 0),
                        new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 2);
                }
            }

            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    // Centres here are (-300000, -450000, 600000) and (-300000, -450000, 900000),
                    // and the calls come in the order 2 then 0.
                    Vector3 v1 = new Vector3(-150000, -450000, 750000);
                    Vector3 v2 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        v1 + v2,
                        new Vector3(0, 0, 0),
                        new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        v1 + v2,
                        new Vector3(0, 0, 0),
                        new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }

            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    // Centres here are (100000, -450000, 300000) and (100000, -450000, 600000).
                    Vector3 v1 = new Vector3(250000, -450000, 450000);
                    Vector3 v2 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        v1 + v2,
                        new Vector3(0, 0, 0),
                        new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        v1 + v2,
                        new Vector3(0, 0, 0),
                        new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 2);
                }
            }

            // The two small groups swap the loop bounds, so v2 varies along x instead: (-150000,
            // 0, -150000) and then (150000, 0, -150000).
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 v1 = new Vector3(-350000, -50000, -550000);
                    Vector3 v2 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);

                    // Centres are (-500000, -50000, -700000) and (-200000, -50000, -700000), with
                    // a 100000 x 50000 x 100000 extent, sizes of 3000 to 3500, and one call per
                    // position.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        v1 + v2,
                        new Vector3(0, 0, 0),
                        new Vector3(100000, 50000, 100000),
                        new Vector2(3000, 3500), 6, 1.0f, 2);
                }
            }

            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 v1 = new Vector3(-550000, -50000, -750000);
                    Vector3 v2 = new Vector3(300000 * i - 150000, 0, 300000 * j - 150000);

                    // Centres are (-700000, -50000, -900000) and (-400000, -50000, -900000), with
                    // last argument 1.
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice,
                        v1 + v2,
                        new Vector3(0, 0, 0),
                        new Vector3(100000, 50000, 100000),
                        new Vector2(3000, 3500), 6, 1.0f, 1);
                }
            }

            // The first argument is 0.01, against 0.05 in InitCinematic6 and 0.02 in
            // InitCinematic7; the arguments 10000 and 2 match in all three.
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10000, 2, this);

            distanceToSun = 150000000;

            Sun = new SunBillboardEffect();
            // The direction (0.8, 0.05, -0.5) is not normalized; its length is about 0.945. Sun is
            // assigned again below, so the billboard kept is the one along the normalized
            // direction.
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000 / distanceToSun, 0);
            Vector3 directionToSun1 = new Vector3(0.8f, 0.05f, -0.5f);
            directionToSun1.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * directionToSun1,
                5000000000 * (2000 / distanceToSun), 0);
            // With distanceToSun at 150000000, this is systemWidth / 7500000, capped at 1. For
            // example, a systemWidth of 1500000 gives 0.2.
            float inverseDistance2 = systemWidth * 2 / (distanceToSun * 0.1f);
            if (inverseDistance2 > 1)
            {
                inverseDistance2 = 1;
            }
            // Each light is a fixed floor plus a scaled part. At 0.2, systemLight is (0.105, 0.1,
            // 0.075) + (0.22, 0.21, 0.20) = (0.325, 0.31, 0.275) and systemLightA is 0.12 per
            // channel. At the cap of 1 they reach (0.745, 0.71, 0.575) and 0.2.
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * inverseDistance2 +
                          new Vector3(0.22f, 0.21f, 0.20f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * inverseDistance2 +
                          new Vector3(0.1f, 0.1f, 0.1f);

            Vector3 pos = new Vector3(930000, 0, -480000);

            Random random2 = new Random(game1.RandomSeed());

            Moon moon = new Moon();
            moon.planetType = (int)Game1.planetTypes.Moon;
            moon.owner = owner;
            moon.atmosphereStrength = 0.1f;
            moon.size = 50;
            // The Y component of 1.57075 is about π/2, the orientation most objects here use.
            moon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 1.57075f, 0),
                game1.FindNextNewIndex());
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);

            // Four cruisers land within -1000 to 999 of (550000, 0, -750000) on x and z, because
            // Random.Next excludes its upper bound. Each starts at half health.
            for (int k = 0; k < 4; k++)
            {
                Vector3 v = new Vector3(550000, 0, -750000) + new Vector3(random2.Next(-1000, 1000), 0, random2.Next(-1000, 1000));
                Cruiser1 cruiser = new Cruiser1();
                cruiser.owner = "player";
                cruiser.Initialize(game1, game1.Content, game1.GraphicsDevice, v, new Vector3(0, 1.57075f, 0),
                    game1.FindNextNewIndex());
                game1.ActiveObjects.Add(cruiser);
                cruiser.currentSystem = this;
                cruiser.upgradeWith = (int)Game1.upgradeTypes.PlusRateTurrets;
                cruiser.currentHealth *= 0.5f;
                // The first pass makes each node in turn the activeUpgradeNode and calls
                // UpgradeWeaponNode once with PlusRateTurrets.
                for (int j = 0; j < cruiser.shipUpgradeNodes.Count; j++)
                {
                    cruiser.activeUpgradeNode = cruiser.shipUpgradeNodes[j];
                    cruiser.UpgradeWeaponNode();
                }

                // The second pass starts with PlusRange. From j = 6 on, upgradeWith becomes
                // PlusDamage and stays there, so nodes 0 to 5 get PlusRange and later nodes get
                // PlusDamage. A cruiser with at most six nodes never sees PlusDamage.
                cruiser.upgradeWith = (int)Game1.upgradeTypes.PlusRange;
                for (int j = 0; j < cruiser.shipUpgradeNodes.Count; j++)
                {
                    if (j > 5)
                    {
                        cruiser.upgradeWith = (int)Game1.upgradeTypes.PlusDamage;
                    }
                    cruiser.activeUpgradeNode = cruiser.shipUpgradeNodes[j];
                    cruiser.UpgradeWeaponNode();
                }
                // Cruisers join objectGrid only after both upgrade passes.
                objectGrid.AddID(cruiser);
            }

            // The remaining squads scatter within -10000 to 9999 of (550000, 0, -550000), 200000
            // along z from the cruisers. There are 56 groups across the seven loops.
            for (int k = 0; k < 6; k++)
            {
                // Each unit draws two values from random2 in turn, so changing a count or the loop
                // order moves every unit placed after it.
                Vector3 v = new Vector3(550000, 0, -550000) + new Vector3(random2.Next(-10000, 10000), 0, random2.Next(-10000, 10000));
                Frigate1Group frigate1 = new Frigate1Group();
                frigate1.owner = "player";
                frigate1.Initialize(game1, game1.Content, game1.GraphicsDevice, v, new Vector3(0, 1.57075f, 0),
                    game1.FindNextNewIndex());
                game1.ActiveObjects.Add(frigate1);
                frigate1.currentSystem = this;
                objectGrid.AddID(frigate1);
            }

            for (int k = 0; k < 5; k++)
            {
                Vector3 v = new Vector3(550000, 0, -550000) + new Vector3(random2.Next(-10000, 10000), 0, random2.Next(-10000, 10000));
                Frigate2Group frigate2 = new Frigate2Group();
                frigate2.owner = "player";
                frigate2.Initialize(game1, game1.Content, game1.GraphicsDevice, v, new Vector3(0, 1.57075f, 0),
                    game1.FindNextNewIndex());
                game1.ActiveObjects.Add(frigate2);
                frigate2.currentSystem = this;
                objectGrid.AddID(frigate2);
            }

            for (int k = 0; k < 6; k++)
            {
                Vector3 v = new Vector3(550000, 0, -550000) + new Vector3(random2.Next(-10000, 10000), 0, random2.Next(-10000, 10000));
                Frigate4Group frigate4 = new Frigate4Group();
                frigate4.owner = "player";
                frigate4.Initialize(game1, game1.Content, game1.GraphicsDevice, v,
                    new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(frigate4);
                frigate4.currentSystem = this;
                objectGrid.AddID(frigate4);
            }

            for (int k = 0; k < 4; k++)
            {
                Vector3 v = new Vector3(550000, 0, -550000) + new Vector3(random2.Next(-10000, 10000), 0, random2.Next(-10000, 10000));
                Frigate5Group frigate5 = new Frigate5Group();
                frigate5.owner = "player";
                frigate5.Initialize(game1, game1.Content, game1.GraphicsDevice, v, new Vector3(0, 1.57075f, 0),
                    game1.FindNextNewIndex());
                game1.ActiveObjects.Add(frigate5);
                frigate5.currentSystem = this;
                objectGrid.AddID(frigate5);
            }

            for (int k = 0; k < 4; k++)
            {
                Vector3 v = new Vector3(550000, 0, -550000) + new Vector3(random2.Next(-10000, 10000), 0, random2.Next(-10000, 10000));
                Frigate3Group frigate3 = new Frigate3Group();
                frigate3.owner = "player";
                frigate3.Initialize(game1, game1.Content, game1.GraphicsDevice, v, new Vector3(0, 1.57075f, 0),
                    game1.FindNextNewIndex());
                game1.ActiveObjects.Add(frigate3);
                frigate3.currentSystem = this;
                objectGrid.AddID(frigate3);
            }

            for (int k = 0; k < 14; k++)
            {
                Vector3 v = new Vector3(550000, 0, -550000) + new Vector3(random2.Next(-10000, 10000), 0, random2.Next(-10000, 10000));
                HeavyFighterGroup heavyFighter = new HeavyFighterGroup();
                heavyFighter.owner = "player";
                heavyFighter.Initialize(game1, game1.Content, game1.GraphicsDevice, v,
                    new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(heavyFighter);
                heavyFighter.currentSystem = this;
                objectGrid.AddID(heavyFighter);
            }

            for (int k = 0; k < 17; k++)
            {
                Vector3 v = new Vector3(550000, 0, -550000) + new Vector3(random2.Next(-10000, 10000), 0, random2.Next(-10000, 10000));
                FighterGroup fighter = new FighterGroup();
                fighter.owner = "player";
                fighter.Initialize(game1, game1.Content, game1.GraphicsDevice, v, new Vector3(0, 1.57075f, 0),
                    game1.FindNextNewIndex());
                game1.ActiveObjects.Add(fighter);
                fighter.currentSystem = this;
                objectGrid.AddID(fighter);
            }
        }

        /// <summary>
        /// Builds the sixth cinematic: the same sun and lighting as InitCinematic5, one command
        /// ship for each player of faction "player" given a single instant-build update toward
        /// SSuperMissile, a denser asteroid map, and fifteen enemy frigate groups.
        /// </summary>
        public void InitCinematic6(Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;
            Random random = new Random(game1.RandomSeed());

            distanceToSun = 150000000;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000 / distanceToSun, 0);
            Vector3 directionToSun1 = new Vector3(0.8f, 0.05f, -0.5f);
            directionToSun1.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * directionToSun1,
                5000000000 * (2000 / distanceToSun), 0);
            float inverseDistance2 = systemWidth * 2 / (distanceToSun * 0.1f);
            if (inverseDistance2 > 1)
            {
                inverseDistance2 = 1;
            }
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * inverseDistance2 +
                          new Vector3(0.22f, 0.21f, 0.20f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * inverseDistance2 +
                          new Vector3(0.1f, 0.1f, 0.1f);

            Vector3 v2 = new Vector3(430000, 0, 480000);

            // The faction name must match exactly. With no matching player no command ship is
            // made; with several, each gets its own ship at v2.
            for (int p = 0; p < game1.level1.players.Count; p++)
            {
                if (game1.level1.players[p].factionName == "player")
                {
                    CommandShip commandShip = new CommandShip();
                    commandShip.owner = game1.level1.players[p].factionName;
                    // The command ship uses systemGame rather than game1 for its setup and index.
                    // The Y component of 2.3561945 is 3π/4.
                    commandShip.Initialize(systemGame, systemGame.Content, systemGame.GraphicsDevice, v2, new Vector3(0, 2.3561945f, 0),
                        systemGame.FindNextNewIndex());
                    systemGame.ActiveObjects.Add(commandShip);
                    commandShip.currentSystem = this;
                    objectGrid.AddID(commandShip);

                    // buildsInstantly is true only for the single Update below and is cleared
                    // right after it.
                    commandShip.buildsInstantly = true;
                    int techLevel = game1.level1.players[p].techLevel;
                    // The tech level is raised to 4 before the build request and is still 4 when
                    // the method returns.
                    game1.level1.players[p].techLevel = 4;
                    commandShip.objectToBuild = "SSuperMissile";
                    commandShip.objectToBuildChanged = true;
                    // The build point is 1000 units toward -Z from the ship; buildAI and
                    // objectToBuildChanged are both set before Update runs.
                    commandShip.cursorPos = commandShip.position +
                        new Vector3(0,0,-1000);
                    commandShip.buildAI = true;
                    commandShip.Update(systemGame.time);
                    commandShip.buildsInstantly = false; 
                }
            }


            Random random2 = new Random(game1.RandomSeed());

            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.05f, 10000, 2, this);

            game1.lookAtPoint = new Vector3(100000, 0, -500000);
            for (int k = 0; k < 5; k++)
            {
                // Enemy groups centre on (-750000, 0, -750000). Here the z offset is Next(-10000,
                // 100000) * 3, from -30000 to 299997. The next two loops use Next(-10000, 10000) *
                // 3, from -30000 to 29997.
                Vector3 v = new Vector3(-750000, 0, -750000) + new Vector3(random2.Next(-10000, 10000), 0, random2.Next(-10000, 100000) * 3);
                Frigate1GroupU frigate1 = new Frigate1GroupU();
                frigate1.owner = "enemy";
                frigate1.Initialize(game1, game1.Content, game1.GraphicsDevice, v, new Vector3(0, 1.57075f, 0),
                    game1.FindNextNewIndex());
                game1.ActiveObjects.Add(frigate1);
                frigate1.currentSystem = this;
                objectGrid.AddID(frigate1);
            }

            for (int k = 0; k < 5; k++)
            {
                // Each loop makes five groups, all owned by "enemy".
                Vector3 v = new Vector3(-750000, 0, -750000) + new Vector3(random2.Next(-10000, 10000), 0, random2.Next(-10000, 10000) * 3);
                Frigate4GroupU frigate4 = new Frigate4GroupU();
                frigate4.owner = "enemy";
                frigate4.Initialize(game1, game1.Content, game1.GraphicsDevice, v,
                    new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(frigate4);
                frigate4.currentSystem = this;
                objectGrid.AddID(frigate4);
            }

            for (int k = 0; k < 5; k++)
            {
                Vector3 v = new Vector3(-750000, 0, -750000) + new Vector3(random2.Next(-10000, 10000), 0, random2.Next(-10000, 10000) * 3);
                Frigate3GroupU frigate3 = new Frigate3GroupU();
                frigate3.owner = "enemy";
                frigate3.Initialize(game1, game1.Content, game1.GraphicsDevice, v, new Vector3(0, 1.57075f, 0),
                    game1.FindNextNewIndex());
                game1.ActiveObjects.Add(frigate3);
                frigate3.currentSystem = this;
                objectGrid.AddID(frigate3);
            }
        }

        /// <summary>
        /// Builds the seventh cinematic around a gas giant at the origin: a moon, three belts, two
        /// scrap belts, tech level 4 for all players, and a player MCS with twelve colony ships.
        /// </summary>
        public void InitCinematic7(Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;
            Random random = new Random(game1.RandomSeed());
            // The gas giant is size 325 against the moon's 50, and it is named after Initialize
            // runs.
            Planet planet1 = new Planet();
            planet1.planetType = (int)Game1.planetTypes.GasGiant;
            planet1.atmosphereStrength = 0.5f;
            planet1.owner = owner;
            planet1.size = 325;
            planet1.Initialize(game1, game1.Content,
                game1.GraphicsDevice, Vector3.Zero, new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            planet1.objectName = "Gas Giant";
            game1.ActiveObjects.Add(planet1);
            planet1.currentSystem = this;
            objectGrid.AddID(planet1);
            celestialBodies.Add(planet1);

            // The moon sits about 1005000 units from the gas giant.
            Moon moon = new Moon();
            moon.planetType = (int)Game1.planetTypes.Moon;
            moon.owner = owner;
            moon.atmosphereStrength = 0.1f;
            moon.size = 50;
            moon.Initialize(game1, game1.Content, game1.GraphicsDevice,
                new Vector3(1000000, 0, -100000),
                new Vector3(0, 1.57075f, 0),
                game1.FindNextNewIndex());
            game1.ActiveObjects.Add(moon);
            moon.currentSystem = this;
            objectGrid.AddID(moon);
            celestialBodies.Add(moon);

            // The three belts share their centre and the first argument, 700000. The second and
            // third arguments fall together (250000 with 0.075, then 150000 with 0.025, then 50000
            // with 0.005), while the last rises through 1, 3 and 4.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(700000, 250000, 0.075f,
                new Vector3(0, 0, 0), 1.0f, this);

            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(700000, 150000, 0.025f,
                new Vector3(0, 0, 0), 3.0f, this);

            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(700000, 50000, 0.005f,
                new Vector3(0, 0, 0), 4.0f, this);

            // These scrap belts sit at (±750000, -35000, ±750000) and use 65000, 105000 and 0.015,
            // against 50000, 75000 and 0.01 in InitCinematic5.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(65000, 105000, 0.015f, 1.0f,
                new Vector3(+750000, -35000, +750000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(65000, 105000, 0.015f, 1.0f,
                new Vector3(-750000, -35000, -750000), this);

            // Every player, not only "player", reaches tech level 4 before any unit is created
            // here.
            for (int p = 0; p < game1.level1.players.Count; p++)
            {
                game1.level1.players[p].techLevel = 4;
            }

            distanceToSun = 150000000;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000 / distanceToSun, 0);
            Vector3 directionToSun1 = new Vector3(0.8f, 0.05f, -0.5f);
            directionToSun1.Normalize();
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * directionToSun1,
                5000000000 * (2000 / distanceToSun), 0);
            float inverseDistance2 = systemWidth * 2 / (distanceToSun * 0.1f);
            if (inverseDistance2 > 1)
            {
                inverseDistance2 = 1;
            }
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * inverseDistance2 +
                          new Vector3(0.22f, 0.21f, 0.20f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * inverseDistance2 +
                          new Vector3(0.1f, 0.1f, 0.1f);

                // The MCS and all colony ships share v2 with no random offset, so they all start
                // on exactly one point.
                Vector3 v2 = new Vector3(600000, 0, 400000);

                MCS mobileConstructionYard = new MCS();
                mobileConstructionYard.owner = "player";
                mobileConstructionYard.Initialize(game1, game1.Content, game1.GraphicsDevice, v2,
                    new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(mobileConstructionYard);
                mobileConstructionYard.currentSystem = this;
                objectGrid.AddID(mobileConstructionYard);
                
            // There are seven ColonyShip, two ColonyShip2 and three ColonyShip3, all owned by
            // "player".
            for (int d = 0; d < 7; d++)
            {
                ColonyShip colonyShip = new ColonyShip();
                colonyShip.owner = "player";
                colonyShip.Initialize(game1, game1.Content, game1.GraphicsDevice, v2, new Vector3(0, 1.57075f, 0),
                    game1.FindNextNewIndex());
                game1.ActiveObjects.Add(colonyShip);
                colonyShip.currentSystem = this;
                objectGrid.AddID(colonyShip);
            }

            for (int d = 0; d < 2; d++)
            {
                ColonyShip2 colonyShip = new ColonyShip2();
                colonyShip.owner = "player";
                colonyShip.Initialize(game1, game1.Content, game1.GraphicsDevice, v2, new Vector3(0, 1.57075f, 0),
                    game1.FindNextNewIndex());
                game1.ActiveObjects.Add(colonyShip);
                colonyShip.currentSystem = this;
                objectGrid.AddID(colonyShip);
            }

            for (int d = 0; d < 3; d++)
            {
                ColonyShip3 colonyShip = new ColonyShip3();
                colonyShip.owner = "player";
                colonyShip.Initialize(game1, game1.Content, game1.GraphicsDevice, v2, new Vector3(0, 1.57075f, 0),
                    game1.FindNextNewIndex());
                game1.ActiveObjects.Add(colonyShip);
                colonyShip.currentSystem = this;
                objectGrid.AddID(colonyShip);
            }
            Random random2 = new Random(game1.RandomSeed());

            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.02f, 10000, 2, this);

            // This is the same camera target as InitCinematic6, set after every object exists.
            game1.lookAtPoint = new Vector3(100000, 0, -500000);
        }

    }
}
