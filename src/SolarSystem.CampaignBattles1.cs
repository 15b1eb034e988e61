/*
 * Builds the scenery and starting fleets for six campaign skirmish maps as extra methods of the
 * partial SolarSystem class. Each method follows the same order: it places a sun billboard and
 * sets the key and ambient light from systemWidth, may add cloud, fog, nebula clusters or a moon,
 * fills the system through the level's asteroid generator, and sets every non-neutral player to
 * tech level 1. It then walks the player list and passes each faction that is neither neutral nor
 * an observer to AddRogueFleetUnits with its start positions and angle. Five of the six point
 * systemGame.lookAtPoint at the start of the faction named "player". All read systemWidth, so it
 * must already hold the system's size before any of them runs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public partial class SolarSystem
    {
        /// <summary>
        /// Spreads every fighting faction evenly around one ring at a third of systemWidth from the
        /// center, passing the same point as both positions to AddRogueFleetUnits; unlike the other
        /// maps it leaves the camera target alone.
        /// </summary>
        public void InitCampaignSkirmishAsteroidBattle1(Game1 game1, string owner)
        {
            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            Vector3 sunVector = new Vector3(0.8f, 0.05f, -0.5f);
            sunVector.Normalize();

            // This assignment replaces the Sun created just above, so these values are the ones
            // that remain. The direction (0.8, 0.05, -0.5) has length about 0.945 before
            // normalizing, so the sun sits exactly distanceToSun from the origin, and its size
            // argument works out to 5e9 × 2000 / 150,000,000 ≈ 66,667.
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunVector, 5000000000.0f * (2000f / distanceToSun), 0);

            // Brightness grows with system size and is capped at 1. With systemWidth 3,000,000
            // this gives 6,000,000 / 15,000,000 = 0.4; any systemWidth of 7,500,000 or more
            // reaches the cap.
            float lightScale = systemWidth * 2 / (distanceToSun * 0.1f);
            if (lightScale > 1f)
            {
                lightScale = 1f;
            }
            // The fixed term keeps a floor of light in small systems. At lightScale 0.4 the key
            // light is (0.43, 0.41, 0.35) and the ambient light 0.14; at the cap they reach
            // (0.745, 0.71, 0.575) and 0.2.
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = Vector3.One * 0.1f * lightScale + Vector3.One * 0.1f;

            // Five asteroid layers are generated into this system; from call to call the first
            // argument falls from 0.04 to 0.001 while the third rises from 2 to 30, and the second
            // stays 10000.
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.04f, 10000f, 2f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.03f, 10000f, 5f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.015f, 10000f, 15f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.002f, 10000f, 25f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.001f, 10000f, 30f, this);

            // Neutral players are skipped, so only factions that can hold fleets get tech level 1
            // before any units are added below.
            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionName != "neutral")
                {
                    game1.level1.players[m].techLevel = 1;
                }
            }

            Random rank1 = new Random(game1.RandomSeed());
            Vector3 spawnPosition = new Vector3(1250000f, 0f, 0f);
            float fleetAngle = MathHelper.PiOver4;

            // Starts from the full player count and removes one only when the entry at index 1 is
            // an observer; observers at any other index stay counted, and the result sets the
            // angular step between fleets.
            int realAIs5 = game1.level1.players.Count;
            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionType == "observer" && m == 1)
                {
                    realAIs5--;
                }
            }

            // Neutral and observer entries neither spawn nor advance the angle, so only fighting
            // factions use up ring slots.
            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionName != "neutral" && game1.level1.players[m].factionType != "observer")
                {
                    // The position is a unit vector at fleetAngle in the XZ plane, scaled out to a
                    // third of systemWidth; the first faction always lands at 45 degrees.
                    spawnPosition.X = (float)Math.Cos(fleetAngle);
                    spawnPosition.Y = 0;
                    spawnPosition.Z = (float)Math.Sin(fleetAngle);
                    spawnPosition.Normalize();
                    spawnPosition = spawnPosition * (float)(systemWidth / 3);

                    AddRogueFleetUnits(game1.level1.players[m], spawnPosition, spawnPosition, fleetAngle);
                    // This checks the raw player count, not realAIs5, so the step is skipped only
                    // for a one-entry list.
                    if (game1.level1.players.Count - 1 != 0)
                    {
                        // Example: three players with no observer at index 1 give a step of 2π / 2
                        // = π, so fleets sit at 45° and 225°, directly opposite; four players give
                        // 120° steps, at 45°, 165° and 285°.
                        fleetAngle = fleetAngle + MathHelper.TwoPi / (realAIs5 - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Same ring layout as the first asteroid battle, except that the "player" faction's first
        /// position is the origin while its second stays on the ring, and the camera is aimed at
        /// the origin.
        /// </summary>
        public void InitCampaignSkirmishAsteroidBattle2(Game1 game1, string owner)
        {
            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            Vector3 sunVector = new Vector3(0.8f, 0.05f, -0.5f);
            sunVector.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunVector, 5000000000.0f * (2000f / distanceToSun), 0);

            float lightScale = systemWidth * 2 / (distanceToSun * 0.1f);
            if (lightScale > 1f)
            {
                lightScale = 1f;
            }
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = Vector3.One * 0.1f * lightScale + Vector3.One * 0.1f;

            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.04f, 10000f, 2f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.03f, 10000f, 5f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.015f, 10000f, 15f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.002f, 10000f, 25f, this);
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.001f, 10000f, 30f, this);

            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionName != "neutral")
                {
                    game1.level1.players[m].techLevel = 1;
                }
            }

            Random rank1 = new Random(game1.RandomSeed());
            Vector3 spawnPosition = new Vector3(1250000f, 0f, 0f);
            float fleetAngle = MathHelper.PiOver4;

            int realAIs5 = game1.level1.players.Count;
            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionType == "observer" && m == 1)
                {
                    realAIs5--;
                }
            }

            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionName != "neutral" && game1.level1.players[m].factionType != "observer")
                {
                    spawnPosition.X = (float)Math.Cos(fleetAngle);
                    spawnPosition.Y = 0;
                    spawnPosition.Z = (float)Math.Sin(fleetAngle);
                    spawnPosition.Normalize();
                    spawnPosition = spawnPosition * (float)(systemWidth / 3);

                    // Only the first position argument differs here; the ring point is still
                    // passed second, and the angle still advances for this faction, so enemy slots
                    // are unchanged.
                    if (game1.level1.players[m].factionName == "player")
                    {
                        AddRogueFleetUnits(game1.level1.players[m], new Vector3(0, 0, 0), spawnPosition, fleetAngle);
                    }
                    else
                    {
                        AddRogueFleetUnits(game1.level1.players[m], spawnPosition, spawnPosition, fleetAngle);
                    }

                    if (game1.level1.players.Count - 1 != 0)
                    {
                        fleetAngle = fleetAngle + MathHelper.TwoPi / (realAIs5 - 1);
                    }


                    if (game1.level1.players[m].factionName == "player")
                    {
                        // Fixed to the origin, matching the first position given to the "player"
                        // faction above.
                        systemGame.lookAtPoint = new Vector3(0, 0, 0);
                    }
                }
            }
        }

        /// <summary>
        /// A reddish nebula map: fog, cloud and 18 nebula clusters fill the background, light is
        /// reset to fixed values, and the "player" faction starts at (+w/3, 0, +w/3) while every
        /// other fighting faction starts at the opposite corner (-w/3, 0, -w/3), w being
        /// systemWidth.
        /// </summary>
        public void InitCampaignSkirmishNebulaBattle1(Game1 game1, string owner)
        {
            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            Vector3 sunVector = new Vector3(0.8f, 0.05f, -0.5f);
            sunVector.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunVector, 5000000000.0f * (2000f / distanceToSun), 0);

            float lightScale = systemWidth * 2 / (distanceToSun * 0.1f);
            if (lightScale > 1f)
            {
                lightScale = 1f;
            }
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = Vector3.One * 0.1f * lightScale + Vector3.One * 0.1f;

            // Both cloud and fog give their first component twice the weight of the other two,
            // each at strength 0.5.
            systemCloudColor = new Vector3(0.25f, 0.125f, 0.125f);
            systemCloudStrength = 0.5f;
            systemFogColor = new Vector3(0.5f, 0.25f, 0.25f);
            systemFogStrength = 0.5f;

            // A 2 × 2 grid with ±150000 offsets in X and Z around the base point; for m = 0, k = 0
            // the cluster lands at (0, -50000, -500000) and for m = 1, k = 1 at (300000, -50000,
            // -200000).
            for (int m = 0; m < 2; m++)
            {
                for (int k = 0; k < 2; k++)
                {
                    Vector3 temp = new Vector3(150000, -50000, -350000);
                    Vector3 temp2 = new Vector3(300000 * m - 150000, 0, 300000 * k - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(200000, 100000, 200000), new Vector2(3000, 3500), 12, 1, 1);
                }
            }
            // The outer loop runs once, so this adds two tall clusters only 10000 apart in Z, at
            // (300000, 50000, 200000) and (300000, 50000, 210000).
            for (int m = 0; m < 1; m++)
            {
                for (int k = 0; k < 2; k++)
                {
                    Vector3 temp = new Vector3(350000, 50000, 250000);
                    Vector3 temp2 = new Vector3(10000 * m - 50000, 0, 10000 * k - 50000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(50000, 250000, 50000), new Vector2(2000, 2500), 12, 1, 1);
                }
            }
            // Two spots, (-700000, -450000, -200000) and (-700000, -450000, 100000), each receive
            // two identical clusters that differ only in the last argument, 1 then 0.
            for (int m = 0; m < 1; m++)
            {
                for (int k = 0; k < 2; k++)
                {
                    Vector3 temp = new Vector3(-550000, -450000, -50000);
                    Vector3 temp2 = new Vector3(300000 * m - 150000, 0, 300000 * k - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                }
            }
            // Same paired pattern as the block above, at (-800000, -450000, 600000) and (-800000,
            // -450000, 900000).
            for (int m = 0; m < 1; m++)
            {
                for (int k = 0; k < 2; k++)
                {
                    Vector3 temp = new Vector3(-650000, -450000, 750000);
                    Vector3 temp2 = new Vector3(300000 * m - 150000, 0, 300000 * k - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                }
            }
            // Here the inner loop runs once, so the two clusters step along X instead: (-200000,
            // -50000, -700000) and (100000, -50000, -700000), both with last argument 0.
            for (int m = 0; m < 2; m++)
            {
                for (int k = 0; k < 1; k++)
                {
                    Vector3 temp = new Vector3(-50000, -50000, -550000);
                    Vector3 temp2 = new Vector3(300000 * m - 150000, 0, 300000 * k - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(100000, 50000, 100000), new Vector2(3000, 3500), 6, 1, 0);
                }
            }
            // Two clusters at (500000, -150000, -100000) and (800000, -150000, -100000).
            for (int m = 0; m < 2; m++)
            {
                for (int k = 0; k < 1; k++)
                {
                    Vector3 temp = new Vector3(650000, -150000, 50000);
                    Vector3 temp2 = new Vector3(300000 * m - 150000, 0, 300000 * k - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(200000, 50000, 200000), new Vector2(4000, 4500), 6, 1, 1);
                }
            }

            // These fixed values replace the ones computed from lightScale above, so the lighting
            // of this map does not depend on systemWidth.
            systemLight = new Vector3(0.55f, 0.525f, 0.5f);
            systemLightA = new Vector3(0.15f, 0.15f, 0.15f);

            // A single sparser asteroid layer, far less than the five layers of the asteroid maps.
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10000f, 2f, this);

            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionName != "neutral")
                {
                    game1.level1.players[m].techLevel = 1;
                }
            }

            Random rank1 = new Random(game1.RandomSeed());
            Vector3 spawnPosition = new Vector3(1250000f, 0f, 0f);
            float fleetAngle = MathHelper.PiOver4;

            int realAIs5 = game1.level1.players.Count;
            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionType == "observer" && m == 1)
                {
                    realAIs5--;
                }
            }

            // Both vectors are reused across iterations and only X and Z are written, so Y stays 0
            // and each faction fully overwrites the values of the one before.
            Vector3 mainFleetVector = new Vector3(0, 0, 0);
            Vector3 nebulaFleetVector = new Vector3(0, 0, 0);
            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionName != "neutral" && game1.level1.players[m].factionType != "observer")
                {
                    if (game1.level1.players[m].factionName == "player")
                    {
                        mainFleetVector.X = systemWidth / 3;
                        mainFleetVector.Z = systemWidth / 3;

                        nebulaFleetVector.X = systemWidth / 3;
                        nebulaFleetVector.Z = systemWidth / 3;

                        // Vector3 is a struct, so the camera target receives a copy; later writes
                        // to mainFleetVector for enemy factions do not move it.
                        systemGame.lookAtPoint = mainFleetVector;
                    }
                    else
                    {
                        // Every non-player fighting faction receives the same corner, so several
                        // enemies would start on top of one another.
                        mainFleetVector.X = -systemWidth / 3;
                        mainFleetVector.Z = -systemWidth / 3;

                        nebulaFleetVector.X = -systemWidth / 3;
                        nebulaFleetVector.Z = -systemWidth / 3;
                    }
                    // The angle passed here stays at 45 degrees for every faction, because this
                    // method never advances fleetAngle.
                    AddRogueFleetUnits(game1.level1.players[m], mainFleetVector, nebulaFleetVector, fleetAngle);
                }
            }
        }

        /// <summary>
        /// Same scenery and lighting as the first nebula battle; the difference is that the
        /// "player" faction's main position is the origin while its second position stays at (+w/3,
        /// 0, +w/3), and the camera looks at the origin.
        /// </summary>
        public void InitCampaignSkirmishNebulaBattle2(Game1 game1, string owner)
        {
            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            Vector3 sunVector = new Vector3(0.8f, 0.05f, -0.5f);
            sunVector.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunVector, 5000000000.0f * (2000f / distanceToSun), 0);

            float lightScale = systemWidth * 2 / (distanceToSun * 0.1f);
            if (lightScale > 1f)
            {
                lightScale = 1f;
            }
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = Vector3.One * 0.1f * lightScale + Vector3.One * 0.1f;

            systemCloudColor = new Vector3(0.25f, 0.125f, 0.125f);
            systemCloudStrength = 0.5f;
            systemFogColor = new Vector3(0.5f, 0.25f, 0.25f);
            systemFogStrength = 0.5f;

            for (int m = 0; m < 2; m++)
            {
                for (int k = 0; k < 2; k++)
                {
                    Vector3 temp = new Vector3(150000, -50000, -350000);
                    Vector3 temp2 = new Vector3(300000 * m - 150000, 0, 300000 * k - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(200000, 100000, 200000), new Vector2(3000, 3500), 12, 1, 1);
                }
            }
            for (int m = 0; m < 1; m++)
            {
                for (int k = 0; k < 2; k++)
                {
                    Vector3 temp = new Vector3(350000, 50000, 250000);
                    Vector3 temp2 = new Vector3(10000 * m - 50000, 0, 10000 * k - 50000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(50000, 250000, 50000), new Vector2(2000, 2500), 12, 1, 1);
                }
            }
            for (int m = 0; m < 1; m++)
            {
                for (int k = 0; k < 2; k++)
                {
                    Vector3 temp = new Vector3(-550000, -450000, -50000);
                    Vector3 temp2 = new Vector3(300000 * m - 150000, 0, 300000 * k - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                }
            }
            for (int m = 0; m < 1; m++)
            {
                for (int k = 0; k < 2; k++)
                {
                    Vector3 temp = new Vector3(-650000, -450000, 750000);
                    Vector3 temp2 = new Vector3(300000 * m - 150000, 0, 300000 * k - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 1);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(600000, 100000, 600000), new Vector2(7000, 7500), 6, 1, 0);
                }
            }
            for (int m = 0; m < 2; m++)
            {
                for (int k = 0; k < 1; k++)
                {
                    Vector3 temp = new Vector3(-50000, -50000, -550000);
                    Vector3 temp2 = new Vector3(300000 * m - 150000, 0, 300000 * k - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(100000, 50000, 100000), new Vector2(3000, 3500), 6, 1, 0);
                }
            }
            for (int m = 0; m < 2; m++)
            {
                for (int k = 0; k < 1; k++)
                {
                    Vector3 temp = new Vector3(650000, -150000, 50000);
                    Vector3 temp2 = new Vector3(300000 * m - 150000, 0, 300000 * k - 150000);
                    BackgroundPlane2.AddNebulaCluster(systemGame, systemGame.Content, systemGame.GraphicsDevice, temp + temp2, new Vector3(0, 0, 0), new Vector3(200000, 50000, 200000), new Vector2(4000, 4500), 6, 1, 1);
                }
            }

            // Replaces the lightScale-based values set earlier in this method with fixed light.
            systemLight = new Vector3(0.55f, 0.525f, 0.5f);
            systemLightA = new Vector3(0.15f, 0.15f, 0.15f);

            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10000f, 2f, this);

            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionName != "neutral")
                {
                    game1.level1.players[m].techLevel = 1;
                }
            }

            Random rank1 = new Random(game1.RandomSeed());
            Vector3 spawnPosition = new Vector3(1250000f, 0f, 0f);
            float fleetAngle = MathHelper.PiOver4;

            int realAIs5 = game1.level1.players.Count;
            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionType == "observer" && m == 1)
                {
                    realAIs5--;
                }
            }

            Vector3 mainFleetVector = new Vector3(0, 0, 0);
            Vector3 nebulaFleetVector = new Vector3(0, 0, 0);
            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionName != "neutral" && game1.level1.players[m].factionType != "observer")
                {
                    // The main position is pinned to the origin while the second position keeps
                    // the corner used in the first nebula map.
                    if (game1.level1.players[m].factionName == "player")
                    {
                        mainFleetVector.X = 0;
                        mainFleetVector.Z = 0;

                        nebulaFleetVector.X = systemWidth / 3;
                        nebulaFleetVector.Z = systemWidth / 3;

                        // Receives a copy of (0, 0, 0), since Vector3 is a value type.
                        systemGame.lookAtPoint = mainFleetVector;
                    }
                    else
                    {
                        mainFleetVector.X = -systemWidth / 3;
                        mainFleetVector.Z = -systemWidth / 3;

                        nebulaFleetVector.X = -systemWidth / 3;
                        nebulaFleetVector.Z = -systemWidth / 3;
                    }
                    // The angle passed is the 45-degree start value for every faction, as nothing
                    // here changes fleetAngle.
                    AddRogueFleetUnits(game1.level1.players[m], mainFleetVector, nebulaFleetVector, fleetAngle);
                }
            }
        }

        /// <summary>
        /// A green-tinted map built around a moon at the origin: the "player" faction starts on the
        /// ring at a third of systemWidth, "enemy1" starts one unit from the center next to the
        /// moon, and the camera is aimed at the player's start.
        /// </summary>
        public void InitCampaignSkirmishBastion1(Game1 game1, string owner)
        {
            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            Vector3 sunVector = new Vector3(0.8f, 0.05f, -0.5f);
            sunVector.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunVector, 5000000000.0f * (2000f / distanceToSun), 0);

            float lightScale = systemWidth * 2 / (distanceToSun * 0.1f);
            if (lightScale > 1f)
            {
                lightScale = 1f;
            }
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = Vector3.One * 0.1f * lightScale + Vector3.One * 0.1f;

            // Cloud and fog share one value, with the middle component twice the other two.
            systemCloudColor = new Vector3(0.125f, 0.25f, 0.125f);
            systemCloudStrength = 0.5f;
            systemFogColor = new Vector3(0.125f, 0.25f, 0.125f);
            systemFogStrength = 0.5f;

            // The moon takes the method's owner argument; this is the only map in this class that
            // uses it.
            Moon moon1 = new Moon();
            moon1 = new Moon();
            moon1.planetType = 0;
            moon1.owner = owner;
            moon1.atmosphereStrength = 0.2f;
            moon1.size = 15f;
            // Placed at the origin with a fresh object index from game1.FindNextNewIndex, so it
            // does not collide with other active objects.
            moon1.Initialize(game1, game1.Content, game1.GraphicsDevice, new Vector3(0, 0f, 0), new Vector3(0, 1.57075f, 0), game1.FindNextNewIndex());
            moon1.objectName = "moon1";
            // The moon is registered in four places: the game's active objects, its current
            // system, this system's object grid and celestialBodies; the grid and body list only
            // see it after currentSystem points here.
            game1.ActiveObjects.Add(moon1);
            moon1.currentSystem = this;
            objectGrid.AddID(moon1);
            this.celestialBodies.Add(moon1);

            // One asteroid layer, with a third argument of 5 rather than the 2 used by the other
            // single-layer maps.
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10000f, 5f, this);

            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionName != "neutral")
                {
                    game1.level1.players[m].techLevel = 1;
                }
            }
            Random rank1 = new Random(game1.RandomSeed());
            Vector3 spawnPosition = new Vector3(1250000f, 0f, 0f);
            float fleetAngle = MathHelper.PiOver4;

            int realAIs5 = game1.level1.players.Count;
            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionType == "observer" && m == 1)
                {
                    realAIs5--;
                }
            }

            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionName != "neutral" && game1.level1.players[m].factionType != "observer")
                {
                    if (game1.level1.players[m].factionName == "player")
                    {
                        // Ring placement for the "player" faction, as in the asteroid maps.
                        spawnPosition.X = (float)Math.Cos(fleetAngle);
                        spawnPosition.Y = 0;
                        spawnPosition.Z = (float)Math.Sin(fleetAngle);
                        spawnPosition.Normalize();
                        spawnPosition = spawnPosition * (float)(systemWidth / 3);
                    }

                    // Same direction as the ring, but scaling by 1 keeps the start a single unit
                    // from the origin, at the moon's position; with three players and none at
                    // index 1 an observer, enemy1 comes second at 225°, near (-0.71, 0, -0.71).
                    if (game1.level1.players[m].factionName == "enemy1")
                    {
                        spawnPosition.X = (float)Math.Cos(fleetAngle);
                        spawnPosition.Y = 0;
                        spawnPosition.Z = (float)Math.Sin(fleetAngle);
                        spawnPosition.Normalize();
                        spawnPosition = spawnPosition * 1f;
                    }

                    // Factions named neither "player" nor "enemy1" reuse whatever spawnPosition
                    // the previous faction left, or (1250000, 0, 0) if they come first.
                    AddRogueFleetUnits(game1.level1.players[m], spawnPosition, spawnPosition, fleetAngle);
                    if (game1.level1.players.Count - 1 != 0)
                    {
                        fleetAngle = fleetAngle + MathHelper.TwoPi / (realAIs5 - 1);
                    }

                    if (game1.level1.players[m].factionName == "player")
                    {
                        // spawnPosition is not touched by the angle step above, so this is still
                        // the player's own start.
                        systemGame.lookAtPoint = spawnPosition;
                    }
                }
            }
        }

        /// <summary>
        /// An arena map: fog of war is turned off, 50 shielded fighter groups owned by "enemy2"
        /// ring the field, and the "player" faction faces every other fighting faction across the
        /// center at a quarter of systemWidth.
        /// </summary>
        public void InitCampaignSkirmishGladiator1(Game1 game1, string owner)
        {
            // Turning fog of war off on game1 applies to the whole game, not only to this system.
            game1.fogOfWarOn = false;
            distanceToSun = 150000000f;
            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * new Vector3(0.8f, 0.05f, -0.5f), 5000000000.0f / distanceToSun, 0);

            Vector3 sunVector = new Vector3(0.8f, 0.05f, -0.5f);
            sunVector.Normalize();

            Sun = new SunBillboardEffect();
            Sun.Initialize(game1, distanceToSun * sunVector, 5000000000.0f * (2000f / distanceToSun), 0);

            float lightScale = systemWidth * 2 / (distanceToSun * 0.1f);
            if (lightScale > 1f)
            {
                lightScale = 1f;
            }
            systemLight = new Vector3(0.525f, 0.5f, 0.375f) * lightScale + new Vector3(0.22f, 0.21f, 0.2f);
            systemLightA = Vector3.One * 0.1f * lightScale + Vector3.One * 0.1f;

            // A single asteroid layer with the same arguments as the nebula maps.
            systemGame.level1.asteroidGenerator.CreateAsteroidMap(0.01f, 10000f, 2f, this);

            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionName != "neutral")
                {
                    game1.level1.players[m].techLevel = 1;
                }
            }

            Random rank1 = new Random(game1.RandomSeed());
            Vector3 spawnPosition = new Vector3(1250000f, 0f, 0f);
            float fleetAngle = MathHelper.PiOver4;

            int realAIs5 = game1.level1.players.Count;
            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionType == "observer" && m == 1)
                {
                    realAIs5--;
                }
            }

            // The ring is added before any faction fleet, so these groups take object indices
            // ahead of the fleets.
            for (int m = 0; m < 50; m++)
            {
                // Angles step by 2π / 50, 7.2 degrees, from 0 up to 352.8, so the ring never
                // repeats its first slot.
                float itr = (float)(m * (Math.PI * 2 / 50));
                spawnPosition.X = (float)Math.Cos(itr);
                spawnPosition.Y = 0;
                spawnPosition.Z = (float)Math.Sin(itr);
                spawnPosition.Normalize();
                // The ring radius is systemWidth / 2.5, or 0.4 of the width, which lies outside
                // the 0.25 radius used for the fleets below.
                spawnPosition = spawnPosition * (systemWidth / 2.5f);

                UFighterGroup fighterGroup = new UFighterGroup();
                fighterGroup.owner = "enemy2";
                // The Y component of the second vector is set to the slot's angle, so each group
                // gets a different value that follows its place on the ring.
                fighterGroup.Initialize(game1, game1.Content, game1.GraphicsDevice, spawnPosition, new Vector3(0, itr, 0), game1.FindNextNewIndex());
                fighterGroup.unitStance = "holdFire";
                // Hold fire, no damage taken and a shielded flag are all set before the group is
                // added to the active objects.
                fighterGroup.isAttackable = false;
                fighterGroup.isShieldedFighter = true;
                game1.ActiveObjects.Add(fighterGroup);
                fighterGroup.currentSystem = this;
                // Unlike the moon, these groups go only into the active objects and the object
                // grid, not into celestialBodies.
                objectGrid.AddID(fighterGroup);
            }

            for (int m = 0; m < game1.level1.players.Count; m++)
            {
                if (game1.level1.players[m].factionName != "neutral" && game1.level1.players[m].factionType != "observer")
                {
                    // The angle is chosen here per faction, so the counter-based step below has no
                    // effect on placement: "player" always gets angle 0, giving (w/4, 0, 0).
                    if (game1.level1.players[m].factionName == "player")
                    {
                        fleetAngle = 0;
                    }
                    else
                    {
                        // Every other fighting faction gets π, near (-w/4, 0, 0), so with more
                        // than one opponent they all share this start.
                        fleetAngle = MathHelper.Pi;
                    }

                    spawnPosition.X = (float)Math.Cos(fleetAngle);
                    spawnPosition.Y = 0;
                    spawnPosition.Z = (float)Math.Sin(fleetAngle);
                    spawnPosition.Normalize();
                    spawnPosition = spawnPosition * (float)(systemWidth / 4);

                    AddRogueFleetUnits(game1.level1.players[m], spawnPosition, spawnPosition, fleetAngle);
                    if (game1.level1.players.Count - 1 != 0)
                    {
                        fleetAngle = fleetAngle + MathHelper.TwoPi / (realAIs5 - 1);
                    }

                    if (game1.level1.players[m].factionName == "player")
                    {
                        // Aims the camera at (w/4, 0, 0), the player's start inside the fighter
                        // ring.
                        systemGame.lookAtPoint = spawnPosition;
                    }
                }
            }
        }
    }
}
