/*
 * Builds two campaign skirmish maps inside the partial SolarSystem class. Each method first sets
 * fog, cloud and light values and a sun billboard, then scatters background nebula clusters. It
 * then sets the tech level of every non-neutral player to 1, creates moons owned by the given
 * owner, and lays down scrap and asteroid belts. Last, it places a fleet for each non-neutral,
 * non-observer player and aims the camera at the human player's fleet. Both methods write the
 * system's shared fields (Sun, systemLight, celestialBodies, objectGrid) and game-wide state such
 * as game1.fogOfWarOn and systemGame.lookAtPoint. New moons and fleets take object indexes from
 * game1.FindNextNewIndex in the order they are created.
 */
#region Using Directives

using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


#endregion

namespace EmpyreanFrontier
{
    /// <summary>
    /// This is a game component that describes a solar system   
    /// </summary>
    public partial class SolarSystem
    {
        /// <summary>
        /// Sets up the mining boss skirmish: three small moons owned by owner, four scrap fields
        /// near X 1.4 to 1.475 million, three asteroid belts centred on the origin, and a starting
        /// fleet for each active player. The owner string is copied onto each moon unchanged, while
        /// fleets take their owner from each entry in game1.level1.players.
        /// </summary>
        public void InitCampaignSkirmishMiningBoss1(Game1 game1, string owner)
        {
            // This flag lives on the game object, not on the system, so fog of war stays off for
            // the whole match.
            game1.fogOfWarOn = false;

            // Clouds and fog share a blue tint and a strength of 0.15. distanceToSun is used below
            // both to place the sun billboard and to scale the light.
            systemCloudColor = new Vector3(0.05f, 0.05f, 0.25f);
            systemCloudStrength = 0.15f;
            systemFogColor = new Vector3(0.1f, 0.1f, 0.5f);
            systemFogStrength = 0.15f;
            distanceToSun = 150000000f;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            Vector3 distantSun = new Vector3(0.8f, 0.05f, -0.5f);
            distantSun.Normalize();

            // Sun keeps this second billboard. It sits along the normalized direction (0.8, 0.05,
            // -0.5) at distanceToSun, and its size is 5e9 × 2000 / 1.5e8, about 66,667.
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * distantSun, 5000000000.0f * (2000f / distanceToSun), 0);

            // lightmod2 grows with systemWidth and is capped at 1. For example, a systemWidth of
            // 3,750,000 gives 7,500,000 / 15,000,000 = 0.5.
            float lightmod2 = systemWidth * 2 / (distanceToSun * 0.1f);
            if (lightmod2 > 1.0f) { lightmod2 = 1.0f; }
            // The sunlight is a fixed floor plus a part scaled by lightmod2. With lightmod2 = 0.5,
            // systemLight is about (0.4825, 0.46, 0.3875) and systemLightA is 0.15 on each
            // channel. At the cap they reach (0.745, 0.71, 0.575) and 0.2.
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightmod2 + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightmod2 + new Vector3(0.1f, 0.1f, 0.1f);

            // i stays 0 and j runs 0 and 1, so centerOverall is (-150000, 0, 0) and then (-150000,
            // 0, 600000). The clusters therefore land at (-150000, -250000, -300000) and (-150000,
            // -250000, 300000), with two identical calls stacked at each centre.
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 center1 = new Vector3(0, -250000, -300000);
                    Vector3 centerOverall = new Vector3(300000 * i - 150000, 0, 600000 * j);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, center1 + centerOverall,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, center1 + centerOverall,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }

            for (int i = 0; i < 0; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Vector3 center1 = new Vector3(0, -50000, -300000);
                    Vector3 centerOverall = new Vector3(300000 * (i * 1), 0, 300000 * j);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, center1 + centerOverall,
                        new Vector3(0, 0, 0), new Vector3(100000, 50000, 100000),
                        new Vector2(3000, 3500), 6, 1.0f, 2);
                }
            }

            // One pass that puts a pair of clusters at (850000, -450000, -200000). The pair
            // differs only in the last argument, 2 and then 0.
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 center1 = new Vector3(1000000, -450000, -200000);
                    Vector3 centerOverall = new Vector3(300000 * i - 150000, 0, 0);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, center1 + centerOverall,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, center1 + centerOverall,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }

            // The mirror of the previous block, placing a pair of clusters at (-1150000, -450000,
            // 200000).
            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 center1 = new Vector3(-1000000, -450000, 200000);
                    Vector3 centerOverall = new Vector3(300000 * i - 150000, 0, 0);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, center1 + centerOverall,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, center1 + centerOverall,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }

            // Every player except the neutral faction starts at tech level 1, including observers,
            // whatever level they held before.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            Random random10 = new Random(game1.RandomSeed());

            // Each moon follows the same steps: set its type, owner, atmosphere and size, call
            // Initialize with a position and a fresh index, then name it and register it. The
            // three moons sit at (500000, 0, 500000), (750000, 0, -750000) and (-600000, 0,
            // -600000).
            Moon newMoon = new Moon();
            newMoon = new Moon();
            newMoon.planetType = 0;
            newMoon.owner = owner;
            newMoon.atmosphereStrength = 0.01f;
            newMoon.size = 40;
            newMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(500000, 0, 500000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            newMoon.objectName = "moon 1";
            game1.ActiveObjects.Add(newMoon);
            newMoon.currentSystem = this;
            // A moon is registered in three places: the game's ActiveObjects, this system's
            // objectGrid through AddID, and celestialBodies. Leaving one out would give a moon
            // that is missing from that collection.
            objectGrid.AddID(newMoon);
            celestialBodies.Add(newMoon);

            newMoon = new Moon();
            newMoon.planetType = 0;
            newMoon.owner = owner;
            newMoon.atmosphereStrength = 0.01f;
            newMoon.size = 40;
            newMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(750000, 0, -750000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            newMoon.objectName = "moon 2";
            game1.ActiveObjects.Add(newMoon);
            newMoon.currentSystem = this;
            objectGrid.AddID(newMoon);
            celestialBodies.Add(newMoon);

            newMoon = new Moon();
            newMoon.planetType = 0;
            newMoon.owner = owner;
            newMoon.atmosphereStrength = 0.01f;
            newMoon.size = 40;
            newMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-600000, 0, -600000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            newMoon.objectName = "moon 3";
            game1.ActiveObjects.Add(newMoon);
            newMoon.currentSystem = this;
            objectGrid.AddID(newMoon);
            celestialBodies.Add(newMoon);

            // Four scrap fields in two pairs near X 1.4 million and 1.475 million, one of each
            // pair on either side of Z = 0. The outer pair uses 0.01 for the third argument
            // instead of 0.005.
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f,
                                      new Vector3(1400000, -35000, 450000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f,
                                      new Vector3(1400000, -35000, -550000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1.0f,
                                      new Vector3(1475000, -35000, 550000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1.0f,
                                      new Vector3(1475000, -35000, -650000), this);

            // Three asteroid belts, all centred on Vector3.Zero and all taking 250000 as the first
            // argument. They differ in the second argument (75000, 55000, 15000), the third and
            // the last (1, 2, 3).
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(250000, 75000, 0.0075f,
                                      Vector3.Zero, 1.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(250000, 55000,
                                     0.0025f, Vector3.Zero, 2.0f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(250000, 15000,
                                      0.00125f, Vector3.Zero, 3.0f, this);

            // The camera target defaults to this point. It only moves if a player whose
            // factionName is "player" is placed below.
            Vector3 createHere = new Vector3(1250000, 0, 0);

            systemGame.lookAtPoint = createHere;
                                                                                        
            // startMod is the angle in radians at which the next fleet goes on the starting
            // circle.
            float startMod = 0;
            int playersWithoutObservers = game1.level1.players.Count;
            // Only an observer at index 1 lowers the count. An observer anywhere else stays in
            // playersWithoutObservers, which changes the angle step below.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                { playersWithoutObservers--; }
            }

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    // Fleets sit on a circle of radius 1,700,000 in the XZ plane. With startMod 0
                    // the first fleet lands at (1700000, 0, 0).
                    createHere.X = 1700000 * (float)Math.Cos((double)startMod);
                    createHere.Y = 0;
                    createHere.Z = 1700000 * (float)Math.Sin((double)startMod);

                    // These faction overrides end with enemy2 at (-10, 0, -10) and enemy1 at (10,
                    // 0, 10), both next to the origin instead of on the circle.
                    if (game1.level1.players[i].factionName == "enemy2")
                    {
                        createHere.X = -500000;
                        createHere.Z = -500000;
                        createHere.X = -10;
                        createHere.Z = -10;
                    }
                    if (game1.level1.players[i].factionName == "enemy1")
                    {
                        createHere.X = -1250000;
                        createHere.Z = 1250000;
                        createHere.X = 10;
                        createHere.Z = 10;
                    }
                    // The same point is passed for both position arguments, together with the
                    // angle used for this fleet. startMod only advances after this call, so the
                    // fleet gets the angle that produced its own position.
                    AddRogueFleetUnits(game1.level1.players[i], createHere, createHere, startMod);
                    if (game1.level1.players.Count - 1 != 0) {
                        // The 2π circle is split by playersWithoutObservers - 1. For example, four
                        // players with no observer at index 1 give a step of 2π / 3, about 2.094,
                        // so the fleets fall at 0, 2.094, 4.189 and 6.283 radians. The last of
                        // these coincides with the first.
                        startMod += 6.2831855f / (playersWithoutObservers - 1); }

                    if (game1.level1.players[i].factionName == "player")
                    {
                        // The camera starts on the human player's fleet, replacing the default set
                        // above.
                        systemGame.lookAtPoint = createHere;
                    }
                }
                createHere += new Vector3(100000, 0, 0);
            }
        }

        /// <summary>
        /// Sets up the tech boss skirmish. It uses the same environment, nebulae, tech reset and
        /// fleet placement as the mining setup. The differences are four larger, spinning moons in
        /// a cross, six weakened neutral frigate groups at random spots, and only one asteroid belt
        /// besides the scrap fields.
        /// </summary>
        public void InitCampaignSkirmishTechBoss1(Game1 game1, string owner)
        {
            game1.fogOfWarOn = false;

            systemCloudColor = new Vector3(0.05f, 0.05f, 0.25f);
            systemCloudStrength = 0.15f;
            systemFogColor = new Vector3(0.1f, 0.1f, 0.5f);
            systemFogStrength = 0.15f;
            distanceToSun = 150000000f;

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            Vector3 distantSun = new Vector3(0.8f, 0.05f, -0.5f);
            distantSun.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * distantSun, 5000000000.0f * (2000f / distanceToSun), 0);

            float lightmod2 = systemWidth * 2 / (distanceToSun * 0.1f);
            if (lightmod2 > 1.0f) { lightmod2 = 1.0f; }
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightmod2 + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * lightmod2 + new Vector3(0.1f, 0.1f, 0.1f);

            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Vector3 center1 = new Vector3(0, -250000, -300000);
                    Vector3 centerOverall = new Vector3(300000 * i - 150000, 0, 600000 * j);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, center1 + centerOverall,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, center1 + centerOverall,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }

            for (int i = 0; i < 0; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Vector3 center1 = new Vector3(0, -50000, -300000);
                    Vector3 centerOverall = new Vector3(300000 * (i * 1), 0, 300000 * j);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, center1 + centerOverall,
                        new Vector3(0, 0, 0), new Vector3(100000, 50000, 100000),
                        new Vector2(3000, 3500), 6, 1.0f, 2);
                }
            }

            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 center1 = new Vector3(1000000, -450000, -200000);
                    Vector3 centerOverall = new Vector3(300000 * i - 150000, 0, 0);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, center1 + centerOverall,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, center1 + centerOverall,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }

            for (int i = 0; i < 1; i++)
            {
                for (int j = 0; j < 1; j++)
                {
                    Vector3 center1 = new Vector3(-1000000, -450000, 200000);
                    Vector3 centerOverall = new Vector3(300000 * i - 150000, 0, 0);

                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, center1 + centerOverall,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 2);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, center1 + centerOverall,
                        new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000),
                        new Vector2(7000, 7500), 6, 1.0f, 0);
                }
            }

            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral")
                {
                    game1.level1.players[i].techLevel = 1;
                }
            }

            // Seeding from game1.RandomSeed lets the frigate layout below repeat whenever the same
            // seed is returned.
            Random random10 = new Random(game1.RandomSeed());

            // Moons here are size 75 with rotationSpeed 3. They are set on the X and Z axes at
            // ±600000 to form a cross around the origin, and are registered the same three ways as
            // in the mining setup.
            Moon newMoon = new Moon();
            newMoon = new Moon();
            newMoon.planetType = 0;
            newMoon.owner = owner;
            newMoon.atmosphereStrength = 0.01f;
            newMoon.size = 75;
            newMoon.rotationSpeed = 3.0f;
            newMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(600000, 0, 0),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            newMoon.objectName = "moon 1";
            game1.ActiveObjects.Add(newMoon);
            newMoon.currentSystem = this;
            objectGrid.AddID(newMoon);
            celestialBodies.Add(newMoon);

            newMoon = new Moon();
            newMoon.planetType = 0;
            newMoon.owner = owner;
            newMoon.atmosphereStrength = 0.01f;
            newMoon.size = 75;
            newMoon.rotationSpeed = 3.0f;
            newMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, 0, -600000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            newMoon.objectName = "moon 2";
            game1.ActiveObjects.Add(newMoon);
            newMoon.currentSystem = this;
            objectGrid.AddID(newMoon);
            celestialBodies.Add(newMoon);

            newMoon = new Moon();
            newMoon.planetType = 0;
            newMoon.owner = owner;
            newMoon.atmosphereStrength = 0.01f;
            newMoon.size = 75;
            newMoon.rotationSpeed = 3.0f;
            newMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(-600000, 0, 0),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            newMoon.objectName = "moon 3";
            game1.ActiveObjects.Add(newMoon);
            newMoon.currentSystem = this;
            objectGrid.AddID(newMoon);
            celestialBodies.Add(newMoon);

            newMoon = new Moon();
            newMoon.planetType = 0;
            newMoon.owner = owner;
            newMoon.atmosphereStrength = 0.01f;
            newMoon.size = 75;
            newMoon.rotationSpeed = 3.0f;
            newMoon.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, 0, 600000),
                new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            newMoon.objectName = "moon 4";
            game1.ActiveObjects.Add(newMoon);
            newMoon.currentSystem = this;
            objectGrid.AddID(newMoon);
            celestialBodies.Add(newMoon);

            Vector3 tempSpot;
            Frigate1Group frigateGroup1;
            // Six neutral frigate groups are scattered around (450000, 0, -500000).
            for (int i = 0; i < 6; i++)
            {
                // Random.Next excludes its upper bound, so the X offset lies in [-100000, 100000)
                // and the Z offset in [-200000, 200000). That keeps every group inside a 200,000
                // by 400,000 rectangle centred on (450000, 0, -500000).
                tempSpot = new Vector3(0, 0, 0) + new Vector3(random10.Next(-100000, 100000), 0, random10.Next(-200000, 200000));

                frigateGroup1 = new Frigate1Group();
                // The owner is set before Initialize, so the group is neutral from the moment it
                // is set up.
                frigateGroup1.owner = "neutral";


                frigateGroup1.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(450000, 0, -500000) + tempSpot,
                    new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
                game1.ActiveObjects.Add(frigateGroup1);
                frigateGroup1.currentSystem = this;

                // This cuts the group to a tenth of the health and shields it has after
                // Initialize. The multiply has to come after Initialize, which is what produces
                // the values being scaled.
                frigateGroup1.currentHealth *= 0.1f;
                frigateGroup1.currentShields *= 0.1f;

                // Each selectable member is cut to a tenth as well, so the group totals and the
                // individual ships agree.
                for (int j = 0; j < frigateGroup1.selectionObjects.Count; j++)
                {
                    frigateGroup1.selectionObjects[j].currentHealth *= 0.1f;
                    frigateGroup1.selectionObjects[j].currentShields *= 0.1f;
                }

                // Frigate groups go into ActiveObjects and objectGrid but not into
                // celestialBodies, which holds only the moons here.
                objectGrid.AddID(frigateGroup1);
            }

            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f,
                                      new Vector3(1400000, -35000, 450000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.005f, 1.0f,
                                      new Vector3(1400000, -35000, -550000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1.0f,
                                      new Vector3(1475000, -35000, 550000), this);
            systemGame.level1.asteroidGenerator.CreateScrapBelt(50000, 75000, 0.01f, 1.0f,
                                      new Vector3(1475000, -35000, -650000), this);

            // This map has only the middle belt of the mining setup's three, with the same
            // arguments as that belt.
            systemGame.level1.asteroidGenerator.CreateAsteroidBelt(250000, 55000,
                                     0.0025f, Vector3.Zero, 2.0f, this);

            Vector3 createHere = new Vector3(1250000, 0, 0);

            systemGame.lookAtPoint = createHere;
                                                                                        
            float startMod = 0;
            int playersWithoutObservers = game1.level1.players.Count;
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionType == "observer" && i == 1)
                { playersWithoutObservers--; }
            }

            // Fleet placement matches the mining setup: a circle of radius 1.7 million stepped by
            // 2π over the non-observer count, enemy1 and enemy2 moved next to the origin, and the
            // camera set to the human player's fleet.
            for (int i = 0; i < game1.level1.players.Count; i++)
            {
                if (game1.level1.players[i].factionName != "neutral" && game1.level1.players[i].factionType != "observer")
                {
                    createHere.X = 1700000 * (float)Math.Cos((double)startMod);
                    createHere.Y = 0;
                    createHere.Z = 1700000 * (float)Math.Sin((double)startMod);

                    if (game1.level1.players[i].factionName == "enemy2")
                    {
                        createHere.X = -500000;
                        createHere.Z = -500000;
                        createHere.X = -10;
                        createHere.Z = -10;
                    }
                    if (game1.level1.players[i].factionName == "enemy1")
                    {
                        createHere.X = -1250000;
                        createHere.Z = 1250000;
                        createHere.X = 10;
                        createHere.Z = 10;
                    }
                    AddRogueFleetUnits(game1.level1.players[i], createHere, createHere, startMod);
                    if (game1.level1.players.Count - 1 != 0) {
                        startMod += 6.2831855f / (playersWithoutObservers - 1); }

                    if (game1.level1.players[i].factionName == "player")
                    {
                        systemGame.lookAtPoint = createHere;
                    }
                }
                createHere += new Vector3(100000, 0, 0);
            }
        }
    }
}
